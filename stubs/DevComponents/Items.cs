// Stand-in for the DotNetBar control suite: items (buttons, labels, containers), the ribbon and the tab control.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>An item; those shown on a bar are backed by a Windows Forms control (Ctl).</summary>
    public class BaseItem : Component
    {
        string text;
        bool enabled = true;
        internal Control Ctl;

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// BeginGroup is only kept in this stub, so no separator is drawn before the item, unlike
        /// DotNetBar, which starts a new group with a separator.
        /// </summary>
        public bool BeginGroup { get; set; }
        /// <summary>
        /// Visible is only stored for items and the backing control stays shown; the tab strip of
        /// SuperTabControl is the one place that skips hidden items. In DotNetBar an item with
        /// Visible false is not shown.
        /// </summary>
        public bool Visible { get; set; } = true;
        public string Text { get { return text; } set { text = value; Sync(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Sync(); } }
        public event EventHandler Click;

        protected void OnClick(EventArgs e) { Click?.Invoke(this, e); }
        protected virtual void Sync() { if (Ctl != null) { Ctl.Text = text; Ctl.Enabled = enabled; } }
        public override string ToString() { return text; }
    }

    public class SubItemsCollection : Collection<BaseItem>
    {
        readonly Action<BaseItem> added;
        public SubItemsCollection(Action<BaseItem> added) { this.added = added; }
        public void AddRange(BaseItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, item); added?.Invoke(item); }
    }

    public class ComboBoxItem : BaseItem { }

    public class ButtonItem : BaseItem
    {
        eImagePosition pos;
        readonly Button btn = new Button { AutoSize = true, FlatStyle = FlatStyle.Flat, TextImageRelation = TextImageRelation.ImageBeforeText };

        public ButtonItem()
        {
            btn.FlatAppearance.BorderSize = 0;
            btn.Click += (s, e) => OnClick(e);
            Ctl = btn;
        }
        public Image Image { get { return btn.Image; } set { btn.Image = value; } }
        public eImagePosition ImagePosition
        {
            get { return pos; }
            set { pos = value; btn.TextImageRelation = value == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText; }
        }
        /// <summary>
        /// ButtonStyle is only kept in this stub, so the button always shows both its image and its
        /// text, unlike DotNetBar, where the style picks text only, image only or both.
        /// </summary>
        public eButtonStyle ButtonStyle { get; set; }
        public int SubItemsExpandWidth { get; set; }
    }

    public class LabelItem : BaseItem
    {
        int bottom;
        StringAlignment align;
        public LabelItem() { Ctl = new Label { AutoSize = true }; }
        public int PaddingBottom { get { return bottom; } set { bottom = value; Ctl.Padding = new Padding(0, 0, 0, value); } }
        public StringAlignment TextAlignment
        {
            get { return align; }
            set { align = value; ((Label)Ctl).TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft; }
        }
    }

    /// <summary>Lays its sub-items out in a row or, with LayoutOrientation Vertical, in a column.</summary>
    public class ItemContainer : BaseItem
    {
        eOrientation orientation;
        readonly FlowLayoutPanel flow = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = new Padding(0) };

        public ItemContainer()
        {
            Ctl = flow;
            SubItems = new SubItemsCollection(i => flow.Controls.Add(i.Ctl));
        }
        public SubItemsCollection SubItems { get; }
        public eOrientation LayoutOrientation
        {
            get { return orientation; }
            set { orientation = value; flow.FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
        }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        protected override void Sync() { }
    }

    /// <summary>Hosts any control among the items.</summary>
    public class ControlContainerItem : BaseItem
    {
        Control control;
        public ControlContainerItem() { Ctl = new Panel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink }; }
        public Control Control
        {
            get { return control; }
            set { control = value; Ctl.Controls.Clear(); if (value != null) { value.Location = Point.Empty; Ctl.Controls.Add(value); } }
        }
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        protected override void Sync() { }
    }

    public class RibbonTabItem : BaseItem
    {
        /// <summary>
        /// Checked and Panel are only stored in this stub, so checking a tab neither shows nor
        /// hides a ribbon panel, unlike DotNetBar, where the checked tab's panel is the one shown.
        /// </summary>
        public bool Checked { get; set; }
        public RibbonPanel Panel { get; set; }
    }

    public class RibbonLocalization
    {
        public string MaximizeRibbonText { get; set; }
        public string MinimizeRibbonText { get; set; }
        public string QatAddItemText { get; set; }
        public string QatCustomizeMenuLabel { get; set; }
        public string QatCustomizeText { get; set; }
        public string QatDialogAddButton { get; set; }
        public string QatDialogCancelButton { get; set; }
        public string QatDialogCaption { get; set; }
        public string QatDialogCategoriesLabel { get; set; }
        public string QatDialogOkButton { get; set; }
        public string QatDialogPlacementCheckbox { get; set; }
        public string QatDialogRemoveButton { get; set; }
        public string QatPlaceAboveRibbonText { get; set; }
        public string QatPlaceBelowRibbonText { get; set; }
        public string QatRemoveItemText { get; set; }
    }

    /// <summary>A strip with the tab titles above the ribbon panels.</summary>
    public class RibbonControl : Panel
    {
        /// <summary>
        /// The tab titles are joined into one label that does nothing when clicked, unlike the
        /// DotNetBar ribbon, whose tab strip selects a tab on click.
        /// </summary>
        readonly Label strip = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };

        public RibbonControl()
        {
            Controls.Add(strip);
            Items = new SubItemsCollection(null);
        }
        public SubItemsCollection Items { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public RibbonLocalization SystemText { get; } = new RibbonLocalization();
        public bool CanCustomize { get; set; }
        public bool CaptionVisible { get; set; }
        public bool EnableQatPlacement { get; set; }
        public Font KeyTipsFont { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int TabGroupHeight { get; set; }
        public bool UseCustomizeDialog { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != strip) strip.SendToBack();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            if (Items != null) strip.Text = string.Join("   ", Items.Select(t => t.Text));
            base.OnLayout(e);
        }
    }

    /// <summary>Places its ribbon bars side by side, each at least as wide as its items need.</summary>
    public class RibbonPanel : Panel
    {
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int x = Padding.Left;
            foreach (var b in Controls.OfType<RibbonBar>().OrderBy(c => c.Left).ToList())
            {
                b.Bounds = new Rectangle(x, b.Top, Math.Max(b.Width, b.PreferredWidth), b.Height);
                x = b.Right + 2;
            }
        }

        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
    }

    /// <summary>Shows its items left to right with its Text as the title below.</summary>
    public class RibbonBar : Panel
    {
        readonly FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        readonly Label title = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter, ForeColor = SystemColors.GrayText };

        public RibbonBar()
        {
            Controls.Add(flow);
            Controls.Add(title);
            Items = new SubItemsCollection(i => flow.Controls.Add(i.Ctl));
        }
        public SubItemsCollection Items { get; }
        /// <summary>
        /// AutoOverflowEnabled is only kept in this stub; RibbonPanel widens each bar to fit its
        /// items instead of collapsing bars that lack room into a drop-down button as DotNetBar
        /// does.
        /// </summary>
        public bool AutoOverflowEnabled { get; set; }
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }

        internal int PreferredWidth => flow.GetPreferredSize(Size.Empty).Width + Padding.Horizontal;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); title.Text = Text; }
    }

    public class SuperTabItem : BaseItem
    {
        internal SuperTabControl Owner;
        Control attached;
        public Control AttachedControl { get { return attached; } set { attached = value; Sync(); } }
        protected override void Sync() { Owner?.SyncTabs(); }
    }

    public class SuperTabControlPanel : Panel
    {
        SuperTabItem item;
        public SuperTabControlPanel() { Dock = DockStyle.Fill; }
        public SuperTabItem TabItem { get { return item; } set { item = value; (Parent as SuperTabControl)?.SyncTabs(); } }
    }

    /// <summary>Paints a strip of tab titles; the selected tab's panel fills the rest.</summary>
    public class SuperTabControl : Control
    {
        const int StripHeight = 26;
        SuperTabItem selected;
        int pendingIndex;

        public SuperTabControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Tabs = new SubItemsCollection(i => { ((SuperTabItem)i).Owner = this; SyncTabs(); });
        }

        public SubItemsCollection Tabs { get; }
        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        public override Rectangle DisplayRectangle => new Rectangle(0, StripHeight, Width, Math.Max(0, Height - StripHeight));

        public SuperTabItem SelectedTab
        {
            get
            {
                if (selected == null && pendingIndex >= 0 && pendingIndex < Tabs.Count) selected = (SuperTabItem)Tabs[pendingIndex];
                return selected;
            }
            set
            {
                var old = SelectedTab;
                if (value == old) return;
                bool hadFocus = old?.AttachedControl?.ContainsFocus == true;
                selected = value;
                SyncTabs();
                if (hadFocus) Focus();
                SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(old, value));
            }
        }

        public int SelectedTabIndex
        {
            get { return SelectedTab == null ? pendingIndex : Tabs.IndexOf(SelectedTab); }
            set { if (value >= 0 && value < Tabs.Count) SelectedTab = (SuperTabItem)Tabs[value]; else pendingIndex = value; }
        }

        public SuperTabControlPanel SelectedPanel
        {
            get { return SelectedTab?.AttachedControl as SuperTabControlPanel; }
            set { SelectedTab = value.TabItem ?? Tabs.OfType<SuperTabItem>().FirstOrDefault(t => t.AttachedControl == value); }
        }

        internal void SyncTabs()
        {
            var sel = SelectedTab;
            foreach (var p in Controls.OfType<SuperTabControlPanel>())
                p.Visible = sel != null && (p.TabItem ?? Tabs.OfType<SuperTabItem>().FirstOrDefault(t => t.AttachedControl == p)) == sel;
            Invalidate();
        }

        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); SyncTabs(); }

        Rectangle[] TabBounds(Graphics g)
        {
            int x = 2;
            return Tabs.Select(t =>
            {
                if (!t.Visible) return Rectangle.Empty;
                int w = TextRenderer.MeasureText(g, t.Text ?? "", Font).Width + 24;
                var r = new Rectangle(x, 2, w, StripHeight - 2);
                x += w + 2;
                return r;
            }).ToArray();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.Clear(BackColor);
            g.DrawLine(SystemPens.ControlDark, 0, StripHeight - 1, Width, StripHeight - 1);
            var rs = TabBounds(g);
            for (int i = 0; i < rs.Length; i++)
            {
                if (rs[i].IsEmpty) continue;
                bool sel = Tabs[i] == SelectedTab;
                g.FillRectangle(sel ? SystemBrushes.Window : SystemBrushes.Control, rs[i]);
                g.DrawRectangle(SystemPens.ControlDark, rs[i].X, rs[i].Y, rs[i].Width, rs[i].Height - (sel ? 0 : 1));
                using (var f = new Font(Font, sel ? FontStyle.Bold : FontStyle.Regular))
                    TextRenderer.DrawText(g, Tabs[i].Text, f, rs[i], ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            using (var g = CreateGraphics())
            {
                var rs = TabBounds(g);
                for (int i = 0; i < rs.Length; i++)
                    if (rs[i].Contains(e.Location)) SelectedTab = (SuperTabItem)Tabs[i];
            }
        }
    }
}
