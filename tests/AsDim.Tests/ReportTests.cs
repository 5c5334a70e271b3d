using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AsDim.Tests
{
    public class ReportTests
    {
        // Bericht opens the project data dialog; OK asks for the file and writes the PDF:
        // two pages with the project data, the result and its icon, the version footer and the
        // DEMOVERSION watermark on each page; the project data are saved.
        [Fact]
        public void ReportWritesTwoPagePdfWithResultIconFooterAndWatermark()
        {
            string pdf = Path.Combine(Path.GetTempPath(), "AsDimBericht_" + Guid.NewGuid().ToString("N") + ".pdf");
            using (MainForm main = TestDatabase.StartMainForm())
            {
                TestDatabase.WithDialogs(() => TestDatabase.Click(main, "Bericht"), f =>
                {
                    if (f is Report.GenerateReportForm rep)
                    {
                        TestDatabase.Field<Control>(rep, "tbProjekt").Text = "Prüfprojekt Süd";
                        TestDatabase.Field<SaveFileDialog>(rep, "saveFileDialog").FileName = pdf;
                        rep.BeginInvoke((Action)(() => TestDatabase.Click(rep, "OK")));
                        return true;
                    }
                    // Mono's file dialog, its name box filled from FileName above.
                    f.BeginInvoke((Action)f.AcceptButton.PerformClick);
                    return true;
                });
            }

            Assert.Matches(@"Pages:\s+2\n", Run("pdfinfo", pdf));
            // In content order the rotated watermark comes out one letter a line, unlike the
            // footer's program name.
            string watermark = string.Join("\n", "DEMOVERSION".ToCharArray());
            string page1 = Run("pdftotext", "-raw -f 1 -l 1 " + pdf + " -"), page2 = Run("pdftotext", "-raw -f 2 -l 2 " + pdf + " -");
            Assert.Contains("Prüfprojekt Süd", page1);
            Assert.Contains(0.909091.ToString("F2"), page1);
            Assert.Contains("Version: " + typeof(MainForm).Assembly.GetName().Version.ToString(4), page1);
            Assert.Contains(watermark, page1);
            Assert.Contains(watermark, page2);
            Assert.Matches(@"\n\s+1\s+\d+\s+image\s+128\s+128\s", Run("pdfimages", "-list -f 1 -l 1 " + pdf));
            using (SQLiteConnection con = new SQLiteConnection(Utils.AsDimConnString))
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT Projektname FROM Projektdaten", con))
            {
                con.Open();
                Assert.Equal("Prüfprojekt Süd", cmd.ExecuteScalar());
            }
            File.Delete(pdf);
        }

        private static string Run(string tool, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
