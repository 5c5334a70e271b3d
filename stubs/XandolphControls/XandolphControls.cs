// Stand-in for XandolphControls: a double-buffered TableLayoutPanel, a DataGridView and a SuperGridControl with the members AsDim uses.
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace XandolphControls
{
    public class TableLayoutPanelFlickerFree : TableLayoutPanel
    {
        public TableLayoutPanelFlickerFree()
        {
            DoubleBuffered = true;
        }
    }

    public class XandolphDGV : DataGridView
    {
        /// <summary>Kept value (style only).</summary>
        public bool HighlightSelectedColumnHeaders { get; set; }
        /// <summary>True hides the focus rectangle of the current cell.</summary>
        public bool DisableFocusCues { get; set; }

        protected override bool ShowFocusCues => !DisableFocusCues && base.ShowFocusCues;
    }

    public class XandolphSuperGrid : SuperGridControl
    {
    }
}
