using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace AsDim.Helpers
{
    /// <summary>
    /// Small modeless dialog with a label, a top and a bottom progress bar and a cancel button
    /// that cancels the BackgroundWorker in BGW.
    /// </summary>
    public class WaitDialog : DevComponents.DotNetBar.Metro.MetroForm
    {
        private Label lblTop = new Label { Dock = DockStyle.Top, Height = 30, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private Button btnCancel = new Button { Text = "Abbrechen", Dock = DockStyle.Bottom, Height = 28 };

        public ProgressBarX TopProgressBar { get; } = new ProgressBarX { Dock = DockStyle.Top, Height = 24, TextVisible = true };
        public ProgressBarX BottomProgressBar { get; } = new ProgressBarX { Dock = DockStyle.Top, Height = 24, TextVisible = true };
        public BackgroundWorker BGW { get; set; }

        public WaitDialog()
        {
            Text = Utils.SoftwareName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(400, 120);
            Padding = new Padding(10);
            Controls.Add(BottomProgressBar);
            Controls.Add(TopProgressBar);
            Controls.Add(lblTop);
            Controls.Add(btnCancel);
            btnCancel.Click += (s, e) =>
            {
                if (BGW != null && BGW.WorkerSupportsCancellation)
                    BGW.CancelAsync();
                btnCancel.Enabled = false;
            };
        }

        public bool ShowBottomProgressBar
        {
            get { return BottomProgressBar.Visible; }
            set { BottomProgressBar.Visible = value; }
        }

        public bool CancelButtonVisible
        {
            get { return btnCancel.Visible; }
            set { btnCancel.Visible = value; }
        }

        public void SetTopLabelText(string text) { lblTop.Text = text; }
        public void SetTopProgressBarValue(int value) { TopProgressBar.Value = value; }
        public void SetTopProgressBarText(string text) { TopProgressBar.Text = text; }
        public void SetBottomProgressBarValue(int value) { BottomProgressBar.Value = value; }
        public void SetBottomProgressBarText(string text) { BottomProgressBar.Text = text; }
    }
}
