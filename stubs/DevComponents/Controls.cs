// Stand-in for the DotNetBar control suite: combo box, text box with button, check box, slider, progress bar, grid and grid columns.
using System;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A combo box; when its bound list fills later, the selection follows the list position.</summary>
    public class ComboBoxEx : ComboBox
    {
        CurrencyManager manager;

        public eDotNetBarStyle Style { get; set; }
        /// <summary>Kept value; the list is drawn the normal way.</summary>
        public new DrawMode DrawMode { get; set; }

        protected override void OnDataSourceChanged(EventArgs e) { base.OnDataSourceChanged(e); Hook(); }
        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); Hook(); }

        void Hook()
        {
            if (manager != null) manager.ListChanged -= FollowPosition;
            manager = DataSource != null && BindingContext != null ? BindingContext[DataSource] as CurrencyManager : null;
            if (manager != null) manager.ListChanged += FollowPosition;
        }

        void FollowPosition(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (SelectedIndex == -1 && manager.Position >= 0 && manager.Position < Items.Count) SelectedIndex = manager.Position;
        }
    }

    /// <summary>A text box with an optional button at its right (ButtonCustom) raising ButtonCustomClick.</summary>
    public class TextBoxX : TextBox
    {
        readonly Label btn = new Label { Dock = DockStyle.Right, Width = 24, Visible = false, Cursor = Cursors.Default, BorderStyle = BorderStyle.FixedSingle, BackColor = System.Drawing.SystemColors.Control, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public TextBoxX()
        {
            ButtonCustom = new InputButtonSettings(b =>
            {
                btn.Visible = b.Visible; btn.Text = b.Text; btn.Image = b.Image;
                btn.Width = Math.Max(24, TextRenderer.MeasureText(b.Text ?? "", Font).Width + 8);
            });
            btn.Click += (s, e) => ButtonCustomClick?.Invoke(this, e);
            Controls.Add(btn);
        }
        public InputButtonSettings ButtonCustom { get; }
        public event EventHandler ButtonCustomClick;
        public ElementStyle Border { get; } = new ElementStyle();
        public System.Drawing.Color DisabledBackColor { get; set; }
        public bool PreventEnterBeep { get; set; }
    }

    public class CheckBoxX : CheckBox { }

    public class Slider : TrackBar
    {
        public Slider() { Maximum = 100; TickStyle = TickStyle.None; }
    }

    public class ProgressBarX : ProgressBar
    {
        eProgressItemType type;
        public bool TextVisible { get; set; }
        public eProgressItemType ProgressType
        {
            get { return type; }
            set { type = value; Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
        }
    }

    public class DataGridViewX : DataGridView { }

    /// <summary>A text column whose cells hold doubles, shown with DisplayFormat.</summary>
    public class DataGridViewDoubleInputColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewDoubleInputColumn() { ValueType = typeof(double); }
        public string DisplayFormat { get { return DefaultCellStyle.Format; } set { DefaultCellStyle.Format = value; } }
    }

    public class DataGridViewButtonXColumn : DataGridViewButtonColumn { }
}
