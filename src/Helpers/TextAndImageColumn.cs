using System.Windows.Forms;
using System.Drawing;

namespace AsDim.Helpers
{
    /// <summary>
    /// A text column whose cells are TextAndImageCells; Image is the fallback for cells without
    /// an image of their own.
    /// </summary>
    public class TextAndImageColumn : DataGridViewTextBoxColumn
    {
        public TextAndImageColumn()
        {
            this.CellTemplate = new TextAndImageCell();
        }

        public Image Image { get; set; }
    }
}
