/*
 * Gives the edit dialogs a shared frame. The constructor creates an OK button, an Abbrechen
 * button, an error provider, a save dialog and its own empty AsDimDataSet, and wires the buttons
 * so that OK runs the overridable SaveData before closing with DialogResult.OK. Subclasses lay out
 * their fields at fixed coordinates with AddLabel and AddInput.
 */
using System;
using System.Windows.Forms;

namespace AsDim
{
    /// <summary>
    /// Base of the edit dialogs: OK saves (SaveData) and closes, Abbrechen closes without saving.
    /// Subclasses place the buttons in their InitializeComponent.
    /// </summary>
    public class AddEditBaseForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        protected DevComponents.DotNetBar.ButtonX btnOK;
        protected DevComponents.DotNetBar.ButtonX btnCancel;
        protected ErrorProvider errorProvider;
        /// <summary>
        /// Each dialog instance creates its own empty AsDimDataSet.
        /// </summary>
        protected AsDimDataSet ds;
        protected SaveFileDialog saveFileDialog;

        public AddEditBaseForm()
        {
            ds = new AsDimDataSet();
            errorProvider = new ErrorProvider();
            errorProvider.ContainerControl = this;
            saveFileDialog = new SaveFileDialog();
            btnOK = new DevComponents.DotNetBar.ButtonX();
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Size = new System.Drawing.Size(106, 25);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel = new DevComponents.DotNetBar.ButtonX();
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Size = new System.Drawing.Size(106, 25);
            btnCancel.Text = "Abbrechen";
            btnCancel.Click += btnCancel_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Setting CancelButton makes Escape raise btnCancel's click, so closing with Escape
            // also sets DialogResult.Cancel.
            CancelButton = btnCancel;
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            // SaveData runs first. If it throws, the following lines do not run, so the dialog
            // neither reports OK nor closes.
            SaveData();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected virtual void SaveData()
        {
        }

        /// <summary>Places a label of the dialog's input grid.</summary>
        protected void AddLabel(string text, int x, int y)
        {
            Controls.Add(new DevComponents.DotNetBar.LabelX { AutoSize = true, Location = new System.Drawing.Point(x, y), Text = text });
        }

        /// <summary>
        /// The height is fixed at 20 pixels and the width defaults to 80.
        /// </summary>
        protected void AddInput(Control input, int x, int y, int width = 80)
        {
            input.Location = new System.Drawing.Point(x, y);
            input.Size = new System.Drawing.Size(width, 20);
            Controls.Add(input);
        }
    }
}
