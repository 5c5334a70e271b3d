// Stand-in for the DotNetBar control suite: the SuperGrid, shown with Windows Forms DataGridViews.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Alignment { NotSet, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum Tbool { NotSet, True, False }
    public enum StyleType { Default, MouseOver, ReadOnly, ReadOnlyMouseOver }

    public class Background { public Color Color1 { get; set; } }

    public class CellVisualStyle
    {
        public Background Background { get; set; } = new Background();
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public Alignment Alignment { get; set; }
        public Tbool AllowWrap { get; set; }
    }

    public class RowVisualStyle : CellVisualStyle { }
    public class VisualStyles { public CellVisualStyle Default { get; } = new CellVisualStyle(); }
    public class DefaultVisualStyles { public VisualStyles CaptionStyles { get; } = new VisualStyles(); }
}

namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnAutoSizeMode { NotSet, None, Fill }
    public enum ColumnResizeMode { None, MoveFollowingElements }
    public enum ProcessChildRelations { Never, Always, Conditional }
    public enum RelativeSelection { None, CurrentCellActive }
    public enum SelectionGranularity { Cell, Row }
    public enum SortDirection { None, Ascending, Descending }
    public enum SortIndicator { Auto, None }
    public enum ColumnHeaderClickBehavior { None, Select, SortAndReorder }
    [Flags] public enum RenderParts { Nothing = 0, Background = 1, Border = 2, Content = 4 }

    public class GridDoubleInputEditControl : DoubleInput { }
    public class GridDoubleIntInputEditControl : DoubleInput { }
    public class GridIntegerInputEditControl : IntegerInput { }
    public class GridTextBoxXEditControl : TextBoxX { }
    public class GridImageEditControl : PictureBox { }

    public class GridDataBindingStartEventArgs(GridPanel panel, GridRow row, string tableName) : CancelEventArgs
    {
        public GridPanel GridPanel { get; } = panel;
        public GridRow GridRow { get; } = row;
        public string TableName { get; } = tableName;
    }

    public class GridDataBindingCompleteEventArgs(GridPanel panel) : EventArgs
    {
        public GridPanel GridPanel { get; } = panel;
    }

    public class GridBeforeExpandEventArgs(GridPanel panel, GridContainer container) : CancelEventArgs
    {
        public GridPanel GridPanel { get; } = panel;
        public GridContainer GridContainer { get; } = container;
    }

    public class GridPreRenderCellEventArgs(Graphics g, GridPanel panel, GridCell cell, RenderParts parts, Rectangle bounds) : CancelEventArgs
    {
        public Graphics Graphics { get; } = g;
        public GridPanel GridPanel { get; } = panel;
        public GridCell GridCell { get; } = cell;
        public RenderParts RenderParts { get; } = parts;
        public Rectangle Bounds { get; } = bounds;
    }

    public class GridGetCellStyleEventArgs(GridPanel panel, GridCell cell, StyleType type, CellVisualStyle style) : EventArgs
    {
        public GridPanel GridPanel { get; } = panel;
        public GridCell GridCell { get; } = cell;
        public StyleType StyleType { get; } = type;
        public CellVisualStyle Style { get; } = style;
    }

    public class GridGetRowStyleEventArgs(GridPanel panel, GridContainer row, StyleType type, RowVisualStyle style) : EventArgs
    {
        public GridPanel GridPanel { get; } = panel;
        public GridContainer GridRow { get; } = row;
        public StyleType StyleType { get; } = type;
        public RowVisualStyle Style { get; } = style;
    }

    public abstract class GridElement { }
    public abstract class GridContainer : GridElement { }

    public class GridCell : GridElement
    {
        readonly GridPanel panel;
        readonly int row, col;
        internal GridCell(GridPanel panel, int row, int col) { this.panel = panel; this.row = row; this.col = col; }
        public GridRow GridRow => new GridRow(panel, row);
        public GridColumn GridColumn => (GridColumn)panel.Dgv.Columns[col].Tag;

        public CellVisualStyle GetEffectiveStyle()
        {
            var s = panel.Dgv[col, row].InheritedStyle;
            return new CellVisualStyle { Font = s.Font, TextColor = s.ForeColor };
        }
    }

    /// <summary>A data row of a panel; the current row of the primary grid is the expanded one.</summary>
    public class GridRow : GridContainer
    {
        readonly GridPanel panel;
        readonly int index;
        internal GridRow(GridPanel panel, int index) { this.panel = panel; this.index = index; }

        IEnumerable<DataGridViewCell> Cells => panel.Dgv.Rows[index].Cells.Cast<DataGridViewCell>().Where(c => c.Visible);
        public object DataItem => panel.Dgv.Rows[index].DataBoundItem;

        public bool Expanded
        {
            get { return panel == panel.Grid.PrimaryGrid && panel.Grid.ExpandedRow == index; }
            // Setting false does nothing in this stub; setting true only makes the row current in
            // its DataGridView, which for the primary grid rebuilds the child panels below the
            // grid rather than opening the row in place as SuperGrid does.
            set { if (value) panel.Dgv.CurrentCell = Cells.FirstOrDefault(); }
        }

        public bool IsSelected
        {
            get { return panel.Dgv.Rows[index].Selected || Cells.Any(c => c.Selected); }
            set { foreach (var c in Cells) c.Selected = value; }
        }

        /// <summary>
        /// Child panels are found only for the primary grid's expanded row, among the panels shown
        /// below the grid, not among rows nested in this one as in SuperGrid.
        /// </summary>
        public GridPanel FindGridPanel(string name) => Expanded ? panel.Grid.Children.FirstOrDefault(p => p.Name == name) : null;
    }

    public class ColumnGroupHeader
    {
        public string HeaderText { get; set; }
        public int MinRowHeight { get; set; }
        public int StartDisplayIndex { get; set; }
        public int EndDisplayIndex { get; set; }
    }

    public class GridColumnHeader
    {
        public int RowHeight { get; set; }
        public bool AllowSelection { get; set; } = true;
        public List<ColumnGroupHeader> GroupHeaders { get; } = new List<ColumnGroupHeader>();
    }

    public class GridCaption
    {
        public string Text { get; set; }
        public int RowHeight { get; set; }
    }

    public class FilterExprColors { public Color SysFunction { get; set; } }

    /// <summary>A column; RenderControl is an instance of EditorType whose DisplayFormat formats the cells.</summary>
    public class GridColumn
    {
        Control render;
        internal GridColumnCollection Owner;
        internal DataGridViewColumn Col;

        public string Name { get; set; }
        public string HeaderText { get; set; }
        public string DataPropertyName { get; set; }
        public string NullString { get; set; }
        public Type EditorType { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 100;
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public ColumnResizeMode ResizeMode { get; set; } = ColumnResizeMode.MoveFollowingElements;
        public SortIndicator SortIndicator { get; set; }
        public VisualStyles HeaderStyles { get; } = new VisualStyles();
        public int ColumnIndex => Owner == null ? -1 : Owner.IndexOf(this);
        /// <summary>
        /// The editor is created on first use and is only read for its DisplayFormat; it never
        /// draws or edits a cell in this stub, unlike SuperGrid, where the render control paints
        /// the cells.
        /// </summary>
        public Control RenderControl => render ?? (render = (Control)Activator.CreateInstance(EditorType ?? typeof(GridTextBoxXEditControl)));

        internal DataGridViewColumn Build()
        {
            // Only image editors get a different column type; any other EditorType gives a plain
            // text column edited as text, whereas SuperGrid edits with an instance of EditorType.
            Col = typeof(GridImageEditControl).IsAssignableFrom(EditorType)
                ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom }
                : (DataGridViewColumn)new DataGridViewTextBoxColumn();
            Col.Tag = this;
            Col.Name = Name;
            Col.DataPropertyName = DataPropertyName;
            if (Col is DataGridViewImageColumn) Col.DefaultCellStyle.NullValue = null;
            return Col;
        }

        internal void Sync(GridPanel panel)
        {
            Col.HeaderText = HeaderText ?? Name;
            Col.Visible = Visible;
            if (AutoSizeMode == ColumnAutoSizeMode.None || panel.ColumnAutoSizeMode != ColumnAutoSizeMode.Fill) Col.Width = Width;
            Col.AutoSizeMode = AutoSizeMode == ColumnAutoSizeMode.None ? DataGridViewAutoSizeColumnMode.None : AutoSizeMode == ColumnAutoSizeMode.Fill ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
            Col.Resizable = ResizeMode == ColumnResizeMode.None ? DataGridViewTriState.False : DataGridViewTriState.NotSet;
            Col.SortMode = panel.ColumnHeaderClickBehavior == ColumnHeaderClickBehavior.None ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
            var h = HeaderStyles.Default;
            if (h.Alignment != Alignment.NotSet) Col.HeaderCell.Style.Alignment = (DataGridViewContentAlignment)Enum.Parse(typeof(DataGridViewContentAlignment), h.Alignment.ToString());
            if (h.AllowWrap == Tbool.True) Col.HeaderCell.Style.WrapMode = DataGridViewTriState.True;
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        public GridColumn this[string name] => this.FirstOrDefault(c => c.Name == name);
        protected override void InsertItem(int index, GridColumn item) { item.Owner = this; base.InsertItem(index, item); }
    }

    internal class GridView : DataGridView
    {
        internal bool Cues = true;
        public GridView() { DoubleBuffered = true; }
        protected override bool ShowFocusCues => Cues && base.ShowFocusCues;
    }

    /// <summary>A bound list shown in a DataGridView; settings are applied when it binds.</summary>
    public class GridPanel : GridContainer
    {
        internal readonly SuperGridControl Grid;
        internal readonly GridView Dgv = new GridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false, BackgroundColor = SystemColors.Window };
        static readonly Image NoImage = new Bitmap(1, 1);
        readonly Dictionary<byte[], Image> images = new Dictionary<byte[], Image>();
        object source;
        IBindingList watched;
        string shape;

        internal GridPanel(SuperGridControl grid)
        {
            Grid = grid;
            Dgv.CellFormatting += FormatCell;
            Dgv.CellPainting += PaintCell;
            Dgv.Paint += PaintGroupHeaders;
            Dgv.DataError += (s, e) => { };
            Dgv.DataBindingComplete += (s, e) => { if (InitialSelection == RelativeSelection.None) Dgv.ClearSelection(); };
            Dgv.KeyUp += (s, e) => Grid.RaiseKeyUp(e);
            Dgv.MouseDown += (s, e) => Dgv.Focus();
            Dgv.CurrentCellChanged += (s, e) => { if (this == Grid.PrimaryGrid) Grid.ShowChildren(false); };
        }

        public string Name { get; set; }
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridColumnHeader ColumnHeader { get; } = new GridColumnHeader();
        public GridCaption Caption { get; } = new GridCaption();
        public bool AutoGenerateColumns { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool MultiSelect { get; set; } = true;
        public bool ShowRowHeaders { get; set; } = true;
        /// <summary>
        /// ShowTreeButtons and ShowTreeLines are only kept in this stub; no tree is drawn, because
        /// child rows appear in separate panels below the grid.
        /// </summary>
        public bool ShowTreeButtons { get; set; }
        public bool ShowTreeLines { get; set; }
        public bool FocusCuesEnabled { get; set; } = true;
        public bool AllowRowResize { get; set; } = true;
        public bool AllowSelection { get; set; } = true;
        /// <summary>
        /// EnableFiltering and EnableRowFiltering are only kept in this stub, so no filter row or
        /// filter menu is shown as in SuperGrid.
        /// </summary>
        public bool EnableFiltering { get; set; }
        public bool EnableRowFiltering { get; set; }
        public int DefaultRowHeight { get; set; }
        public SelectionGranularity SelectionGranularity { get; set; }
        public RelativeSelection InitialSelection { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public ProcessChildRelations ProcessChildRelations { get; set; } = ProcessChildRelations.Always;
        public ColumnHeaderClickBehavior ColumnHeaderClickBehavior { get; set; } = ColumnHeaderClickBehavior.SortAndReorder;
        public ColumnHeaderClickBehavior ColumnGroupHeaderClickBehavior { get; set; }

        public object DataSource
        {
            get { return source; }
            set { source = value; if (Grid.IsHandleCreated) Bind(); }
        }

        int GroupHeight => ColumnHeader.GroupHeaders.Count == 0 ? 0 : Math.Max(20, ColumnHeader.GroupHeaders.Max(g => g.MinRowHeight));

        static Type EditorFor(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(double) || t == typeof(float) || t == typeof(decimal)) return typeof(GridDoubleInputEditControl);
            if (t == typeof(int) || t == typeof(long) || t == typeof(short)) return typeof(GridIntegerInputEditControl);
            if (t == typeof(byte[]) || typeof(Image).IsAssignableFrom(t)) return typeof(GridImageEditControl);
            return typeof(GridTextBoxXEditControl);
        }

        static string Shape(object list) => string.Join(",", ListBindingHelper.GetListItemProperties(list).Cast<PropertyDescriptor>().Select(p => p.Name));

        // A reset that changes the item properties (a BindingSource given a new DataMember) needs a new binding.
        void SourceListChanged(object sender, ListChangedEventArgs e)
        {
            if ((e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) && Shape(source) != shape) Bind();
        }

        internal void Bind()
        {
            if (watched != null) watched.ListChanged -= SourceListChanged;
            watched = source as IBindingList;
            if (watched != null) watched.ListChanged += SourceListChanged;
            shape = source == null ? null : Shape(source);
            Dgv.DataSource = null;
            Dgv.Columns.Clear();
            if (AutoGenerateColumns && Columns.Count == 0 && source != null)
                foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(source))
                    if (!typeof(IBindingList).IsAssignableFrom(pd.PropertyType))
                        Columns.Add(new GridColumn { Name = pd.Name, DataPropertyName = pd.Name, EditorType = EditorFor(pd.PropertyType) });
            foreach (var c in Columns) Dgv.Columns.Add(c.Build());
            Dgv.DataSource = source;
            Grid.Fire(new GridDataBindingCompleteEventArgs(this));
            Apply();
        }

        void Apply()
        {
            Dgv.ReadOnly = ReadOnly;
            Dgv.MultiSelect = MultiSelect;
            Dgv.RowHeadersVisible = ShowRowHeaders;
            Dgv.SelectionMode = SelectionGranularity == SelectionGranularity.Cell ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            Dgv.AllowUserToResizeRows = AllowRowResize;
            Dgv.Cues = FocusCuesEnabled;
            // With AllowSelection false, cells can still be selected in this stub and
            // GetSelectedRows still lists them; only the selection colours are made to look like
            // normal cells, whereas SuperGrid does not allow selection.
            if (!AllowSelection)
            {
                Dgv.DefaultCellStyle.SelectionBackColor = SystemColors.Window;
                Dgv.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            }
            Dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            Dgv.ColumnHeadersHeight = (ColumnHeader.RowHeight > 0 ? ColumnHeader.RowHeight : 23) + GroupHeight;
            if (DefaultRowHeight > 0)
            {
                Dgv.RowTemplate.Height = DefaultRowHeight;
                foreach (DataGridViewRow r in Dgv.Rows) r.Height = DefaultRowHeight;
            }
            foreach (var c in Columns) if (c.Col != null) c.Sync(this);
            Dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            if (ColumnAutoSizeMode == ColumnAutoSizeMode.Fill) Dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            if (InitialSelection == RelativeSelection.None) Dgv.ClearSelection();
            Dgv.PerformLayout();
            Dgv.Invalidate();
        }

        /// <summary>
        /// Sorting works here only when the source is a DataView, BindingSource or DataTable; any
        /// other source is left unsorted and no sort glyph is set, whereas SuperGrid sorts its own
        /// rows.
        /// </summary>
        public void SetSort(GridColumn column, SortDirection direction)
        {
            string sort = direction == SortDirection.None ? "" : column.DataPropertyName + (direction == SortDirection.Descending ? " DESC" : " ASC");
            if (source is DataView v) v.Sort = sort;
            else if (source is BindingSource b) b.Sort = sort;
            else if (source is DataTable t) t.DefaultView.Sort = sort;
        }

        public List<GridElement> GetSelectedRows()
        {
            return Dgv.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)
                .Union(Dgv.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index))
                .OrderBy(i => i).Select(i => (GridElement)new GridRow(this, i)).ToList();
        }

        public List<GridElement> GetSelectedCells()
        {
            return Dgv.SelectedCells.Cast<DataGridViewCell>().Select(c => (GridElement)new GridCell(this, c.RowIndex, c.ColumnIndex)).ToList();
        }

        public int SelectedRowCount => GetSelectedRows().Count;
        public void ClearSelectedRows() { Dgv.ClearSelection(); }
        /// <summary>
        /// Does nothing in this stub, whereas SuperGrid holds back updates until EndDataUpdate;
        /// here EndDataUpdate only repaints and, for the primary grid, rebuilds the child panels.
        /// </summary>
        public void BeginDataUpdate() { }

        public void EndDataUpdate()
        {
            Dgv.Invalidate();
            if (this == Grid.PrimaryGrid) Grid.ShowChildren(true);
        }

        /// <summary>Copies the selected cells' shown texts, one line per row, optionally below the column headers.</summary>
        public void CopySelectedCellsToClipboard(bool includeColumnHeaders, bool includeRowHeaders, char separator, bool arg4, bool arg5)
        {
            var cells = Dgv.SelectedCells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible).ToList();
            if (cells.Count == 0) return;
            var cols = cells.Select(c => c.OwningColumn).Distinct().OrderBy(c => c.DisplayIndex).ToList();
            var lines = new List<string>();
            if (includeColumnHeaders) lines.Add(string.Join(separator.ToString(), cols.Select(c => c.HeaderText)));
            foreach (int r in cells.Select(c => c.RowIndex).Distinct().OrderBy(i => i))
                lines.Add(string.Join(separator.ToString(), cols.Select(c => Dgv[c.Index, r].Selected ? Convert.ToString(Dgv[c.Index, r].FormattedValue) : "")));
            Clipboard.SetText(string.Join("\r\n", lines));
        }

        void FormatCell(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var col = (GridColumn)Dgv.Columns[e.ColumnIndex].Tag;
            if (Dgv.Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                var bytes = e.Value as byte[];
                if (bytes != null && !images.ContainsKey(bytes))
                    images[bytes] = Image.FromStream(new System.IO.MemoryStream(bytes));
                e.Value = bytes == null ? e.Value as Image ?? NoImage : images[bytes];
                e.FormattingApplied = true;
            }
            else if (col != null)
            {
                if (e.Value == null || e.Value is DBNull)
                {
                    if (col.NullString != null) { e.Value = col.NullString; e.FormattingApplied = true; }
                }
                else if (col.RenderControl is NumericInputBase n && !string.IsNullOrEmpty(n.DisplayFormat) && e.Value is IFormattable f)
                {
                    e.Value = f.ToString(n.DisplayFormat, CultureInfo.CurrentCulture);
                    e.FormattingApplied = true;
                }
            }
            var cell = new GridCell(this, e.RowIndex, e.ColumnIndex);
            var rs = new RowVisualStyle();
            Grid.Fire(new GridGetRowStyleEventArgs(this, cell.GridRow, StyleType.Default, rs));
            var cs = new CellVisualStyle();
            // Only the Default or ReadOnly style types are requested, never a mouse-over type, and
            // only the background and text colours of the result are used; SuperGrid also asks for
            // mouse-over styles and applies font and alignment.
            Grid.Fire(new GridGetCellStyleEventArgs(this, cell, ReadOnly ? StyleType.ReadOnly : StyleType.Default, cs));
            Color bg = cs.Background.Color1.IsEmpty ? rs.Background.Color1 : cs.Background.Color1;
            if (!bg.IsEmpty) e.CellStyle.BackColor = bg;
            if (!cs.TextColor.IsEmpty) e.CellStyle.ForeColor = cs.TextColor;
        }

        void PaintCell(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0) return;
            if (e.RowIndex < 0)
            {
                int gh = GroupHeight;
                if (gh == 0) return;
                e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                var r = new Rectangle(e.CellBounds.X, e.CellBounds.Y + gh, e.CellBounds.Width, e.CellBounds.Height - gh);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font ?? Dgv.Font, r, e.CellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                e.Handled = true;
                return;
            }
            bool sel = (e.State & DataGridViewElementStates.Selected) != 0;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | (sel ? DataGridViewPaintParts.SelectionBackground : 0));
            var a = new GridPreRenderCellEventArgs(e.Graphics, this, new GridCell(this, e.RowIndex, e.ColumnIndex), RenderParts.Content, e.CellBounds);
            Grid.Fire(a);
            if (!a.Cancel) e.Paint(e.ClipBounds, DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon);
            e.Handled = true;
        }

        void PaintGroupHeaders(object sender, PaintEventArgs e)
        {
            int gh = GroupHeight;
            foreach (var g in ColumnHeader.GroupHeaders)
            {
                var r = Rectangle.Empty;
                foreach (DataGridViewColumn c in Dgv.Columns)
                    if (c.Visible && c.DisplayIndex >= g.StartDisplayIndex && c.DisplayIndex <= g.EndDisplayIndex)
                    {
                        var cr = Dgv.GetColumnDisplayRectangle(c.Index, false);
                        if (cr.Width > 0) r = r.IsEmpty ? cr : Rectangle.Union(r, cr);
                    }
                if (r.IsEmpty) continue;
                r = new Rectangle(r.X, r.Y, r.Width - 1, gh - 1);
                e.Graphics.FillRectangle(SystemBrushes.Control, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                TextRenderer.DrawText(e.Graphics, g.HeaderText, Dgv.ColumnHeadersDefaultCellStyle.Font ?? Dgv.Font, r, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }

    /// <summary>
    /// Shows PrimaryGrid's bound list; below it, for the current row, one panel per child relation
    /// of its DataRow (DataBindingStart may cancel one; DataBindingComplete names it after the child table).
    /// </summary>
    public class SuperGridControl : Control
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Visible = false };
        readonly Splitter split = new Splitter { Dock = DockStyle.Bottom, Visible = false };
        /// <summary>
        /// Child panels are laid out side by side in group boxes, each taking an equal share of the
        /// width, below the primary grid behind a splitter. SuperGrid instead nests child rows
        /// under their parent row.
        /// </summary>
        readonly TableLayoutPanel host = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 220, Visible = false, RowCount = 1 };
        internal readonly List<GridPanel> Children = new List<GridPanel>();
        internal int ExpandedRow = -1;

        public SuperGridControl()
        {
            PrimaryGrid = new GridPanel(this);
            host.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            Controls.AddRange(new Control[] { PrimaryGrid.Dgv, split, host, caption });
        }

        public GridPanel PrimaryGrid { get; }
        public DefaultVisualStyles DefaultVisualStyles { get; } = new DefaultVisualStyles();
        public FilterExprColors FilterExprColors { get; } = new FilterExprColors();
        public string LicenseKey { get; set; }
        public bool TouchEnabled { get; set; }

        public event EventHandler<GridDataBindingStartEventArgs> DataBindingStart;
        public event EventHandler<GridDataBindingCompleteEventArgs> DataBindingComplete;
        public event EventHandler<GridBeforeExpandEventArgs> BeforeExpand;
        public event EventHandler<GridPreRenderCellEventArgs> PreRenderCell;
        public event EventHandler<GridGetCellStyleEventArgs> GetCellStyle;
        public event EventHandler<GridGetRowStyleEventArgs> GetRowStyle;

        internal void Fire(GridDataBindingStartEventArgs e) { DataBindingStart?.Invoke(this, e); }
        internal void Fire(GridDataBindingCompleteEventArgs e) { DataBindingComplete?.Invoke(this, e); }
        internal void Fire(GridBeforeExpandEventArgs e) { BeforeExpand?.Invoke(this, e); }
        internal void Fire(GridPreRenderCellEventArgs e) { PreRenderCell?.Invoke(this, e); }
        internal void Fire(GridGetCellStyleEventArgs e) { GetCellStyle?.Invoke(this, e); }
        internal void Fire(GridGetRowStyleEventArgs e) { GetRowStyle?.Invoke(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { OnKeyUp(e); }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            var style = DefaultVisualStyles.CaptionStyles.Default;
            caption.Text = PrimaryGrid.Caption.Text;
            caption.Visible = !string.IsNullOrEmpty(caption.Text);
            caption.Height = PrimaryGrid.Caption.RowHeight > 0 ? PrimaryGrid.Caption.RowHeight : 24;
            caption.Font = style.Font ?? Font;
            caption.TextAlign = style.Alignment == Alignment.NotSet ? ContentAlignment.MiddleLeft : (ContentAlignment)Enum.Parse(typeof(ContentAlignment), style.Alignment.ToString());
            PrimaryGrid.Bind();
        }

        internal void ShowChildren(bool force)
        {
            var p = PrimaryGrid;
            int i = p.Dgv.CurrentCell?.RowIndex ?? -1;
            if (i == ExpandedRow && !force) return;
            foreach (var c in Children) c.Dgv.Parent.Dispose();
            Children.Clear();
            host.Controls.Clear();
            host.ColumnStyles.Clear();
            ExpandedRow = -1;
            var drv = i >= 0 && i < p.Dgv.Rows.Count ? p.Dgv.Rows[i].DataBoundItem as DataRowView : null;
            var rels = new List<DataRelation>();
            if (drv != null && p.ProcessChildRelations != ProcessChildRelations.Never)
            {
                var row = new GridRow(p, i);
                var be = new GridBeforeExpandEventArgs(p, row);
                Fire(be);
                if (!be.Cancel)
                {
                    ExpandedRow = i;
                    foreach (DataRelation rel in drv.Row.Table.ChildRelations)
                    {
                        var st = new GridDataBindingStartEventArgs(p, row, rel.ChildTable.TableName);
                        Fire(st);
                        if (!st.Cancel) rels.Add(rel);
                    }
                }
            }
            host.ColumnCount = Math.Max(1, rels.Count);
            host.Visible = split.Visible = rels.Count > 0;
            foreach (var rel in rels)
            {
                var c = new GridPanel(this) { Name = rel.ChildTable.TableName };
                var box = new GroupBox { Text = c.Name, Dock = DockStyle.Fill };
                box.Controls.Add(c.Dgv);
                host.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / rels.Count));
                host.Controls.Add(box, Children.Count, 0);
                Children.Add(c);
                c.DataSource = drv.CreateChildView(rel);
            }
        }
    }
}
