/*
 * Configures Windows Forms rendering and the DotNetBar library, routing its localized strings
 * through Utils.LocalizeString and turning off glass message boxes, then runs MainForm on a
 * single-threaded apartment.
 */
using System;
using System.Windows.Forms;

namespace AsDim
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            DevComponents.DotNetBar.LocalizationKeys.LocalizeString += Utils.LocalizeString;
            DevComponents.DotNetBar.MessageBoxEx.EnableGlass = false;
            Application.Run(new MainForm());
        }
    }
}
