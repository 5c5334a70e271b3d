// Stand-in for the DotNetBar control suite: enums, styles, labels, buttons, panels, forms, message box, tooltips, highlighter.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square, Rounded }
    public enum eDotNetBarStyle { Office2010, StyleManagerControlled }
    public enum eHorizontalItemsAlignment { Left, Center }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eImagePosition { Left, Top }
    public enum eShortcut { None, F2, AltDown }
    public enum eOrientation { Horizontal, Vertical }
    public enum eMenuVisibility { VisibleAlways }
    public enum eStyleBorderType { None, Solid }
    public enum eColorSchemePart { None, BarBackground, BarBackground2, BarDockedBorder, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eBorderType { None, SingleLine }
    [Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eTooltipColor { System, Lime }
    public enum eProgressItemType { Standard, Marquee }

    /// <summary>Style values are kept only.</summary>
    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public string Class { get; set; }
        public Color BackColor { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
    }

    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Style of a PanelEx: background, border and text colour are painted.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public ColorEx BorderColor { get; } = new ColorEx();
        public eBorderSide BorderSide { get; set; } = eBorderSide.All;
        public ColorEx ForeColor { get; } = new ColorEx();
        public int GradientAngle { get; set; }
    }

    public class LabelX : Label
    {
        StringAlignment align;
        public LabelX() { TextAlign = ContentAlignment.MiddleLeft; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public StringAlignment TextAlignment
        {
            get { return align; }
            set { align = value; TextAlign = value == StringAlignment.Near ? ContentAlignment.MiddleLeft : value == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight; }
        }
    }

    public class ButtonX : Button { }

    public class PanelEx : Panel
    {
        public PanelEx() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
        public ItemStyle Style { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (!Style.BackColor1.Color.IsEmpty)
                using (var b = new SolidBrush(Style.BackColor1.Color)) e.Graphics.FillRectangle(b, r);
            if (Style.Border != eBorderType.None)
                using (var p = new Pen(Style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : Style.BorderColor.Color))
                {
                    int x = r.Right - 1, y = r.Bottom - 1;
                    if ((Style.BorderSide & eBorderSide.Left) != 0) e.Graphics.DrawLine(p, 0, 0, 0, y);
                    if ((Style.BorderSide & eBorderSide.Right) != 0) e.Graphics.DrawLine(p, x, 0, x, y);
                    if ((Style.BorderSide & eBorderSide.Top) != 0) e.Graphics.DrawLine(p, 0, 0, x, 0);
                    if ((Style.BorderSide & eBorderSide.Bottom) != 0) e.Graphics.DrawLine(p, 0, y, x, y);
                }
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | (Style.Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : Style.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Style.ForeColor.Color.IsEmpty ? ForeColor : Style.ForeColor.Color, flags);
        }
    }

    public class RibbonForm : Form { }
    public class OfficeForm : Form { }

    public class LocalizeEventArgs : EventArgs
    {
        public string Key { get; set; }
        public string LocalizedValue { get; set; }
        public bool Handled { get; set; }
    }

    public static class LocalizationKeys
    {
        public const string MessageBoxYesButton = "messageboxyesbutton";
        public const string MessageBoxNoButton = "messageboxnobutton";
        public const string MessageBoxCancelButton = "messageboxcancelbutton";
        public static event EventHandler<LocalizeEventArgs> LocalizeString;

        internal static string Localize(string key, string text)
        {
            var e = new LocalizeEventArgs { Key = key, LocalizedValue = text };
            LocalizeString?.Invoke(null, e);
            return e.Handled ? e.LocalizedValue : text;
        }
    }

    /// <summary>A plain message box whose Yes, No and Cancel texts come from LocalizationKeys.LocalizeString.</summary>
    public static class MessageBoxEx
    {
        public static bool EnableGlass { get; set; } = true;

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            var results = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
                : buttons == MessageBoxButtons.YesNoCancel ? new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }
                : new[] { DialogResult.OK };
            using (var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent })
            {
                var buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(6) };
                foreach (DialogResult result in results.Reverse())
                    buttonPanel.Controls.Add(new Button { DialogResult = result, Text = ButtonText(result) });
                var label = new Label { Text = text, Location = new Point(12, 12) };
                label.Size = TextRenderer.MeasureText(text, label.Font, new Size(480, 0), TextFormatFlags.WordBreak) + new Size(10, 4);
                form.ClientSize = new Size(Math.Max(label.Width + 24, 90 * results.Length + 24), label.Height + 24 + buttonPanel.Height);
                form.Controls.Add(label);
                form.Controls.Add(buttonPanel);
                form.AcceptButton = (IButtonControl)buttonPanel.Controls[results.Length - 1];
                return form.ShowDialog(owner);
            }
        }

        private static string ButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Yes: return LocalizationKeys.Localize(LocalizationKeys.MessageBoxYesButton, "Yes");
                case DialogResult.No: return LocalizationKeys.Localize(LocalizationKeys.MessageBoxNoButton, "No");
                case DialogResult.Cancel: return LocalizationKeys.Localize(LocalizationKeys.MessageBoxCancelButton, "Cancel");
                default: return result.ToString();
            }
        }
    }

    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText; FooterText = footerText; BodyText = bodyText; Color = color;
        }
        public string HeaderText { get; set; }
        public string BodyText { get; set; }
        public string FooterText { get; set; }
        public eTooltipColor Color { get; set; }
    }

    /// <summary>Shows the header and body text of a SuperTooltipInfo in a ToolTip.</summary>
    public class SuperTooltip : Component
    {
        readonly ToolTip tip = new ToolTip();
        public SuperTooltip() { }
        public SuperTooltip(IContainer container) { container.Add(this); }

        public void SetSuperTooltip(Control control, SuperTooltipInfo info)
        {
            tip.SetToolTip(control, info == null ? null : (info.HeaderText + "\r\n" + info.BodyText).Trim());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
        public SuperTabStripSelectedTabChangedEventArgs(BaseItem oldValue, BaseItem newValue) { OldValue = oldValue; NewValue = newValue; }
        public BaseItem OldValue { get; }
        public BaseItem NewValue { get; }
    }
}

namespace DevComponents.DotNetBar.Metro
{
    public class MetroForm : Form
    {
        public BorderColors[] BorderColors { get; set; }
    }

    public class BorderColors
    {
        public BorderColors(Color color) { Color = color; }
        public Color Color { get; }
    }
}

namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor { None, Red, Blue, Green, Orange }

    /// <summary>Draws a coloured frame around each highlighted control on its parent.</summary>
    public class Highlighter : Component
    {
        readonly Dictionary<Control, eHighlightColor> marks = new Dictionary<Control, eHighlightColor>();
        readonly HashSet<Control> hooked = new HashSet<Control>();

        public Highlighter() { }
        public Highlighter(IContainer container) { container.Add(this); }
        public Control ContainerControl { get; set; }

        public void SetHighlightColor(Control c, eHighlightColor color)
        {
            if (color == eHighlightColor.None) marks.Remove(c); else marks[c] = color;
            Control p = c.Parent;
            if (p == null) return;
            if (hooked.Add(p)) p.Paint += PaintMarks;
            p.Invalidate();
        }

        void PaintMarks(object sender, PaintEventArgs e)
        {
            foreach (var m in marks)
                if (m.Key.Parent == sender && m.Key.Visible)
                    using (var pen = new Pen(m.Value == eHighlightColor.Red ? Color.Red : m.Value == eHighlightColor.Green ? Color.Green : m.Value == eHighlightColor.Orange ? Color.Orange : Color.Blue, 2))
                        e.Graphics.DrawRectangle(pen, Rectangle.Inflate(m.Key.Bounds, 2, 2));
        }
    }
}

// Namespaces the program imports without using a type from them.
namespace DevComponents.DotNetBar.Rendering { internal static class NamespaceAnchor { } }
namespace DevComponents.AdvTree { internal static class NamespaceAnchor { } }
namespace DevComponents.Editors.ValueEditors { internal static class NamespaceAnchor { } }
