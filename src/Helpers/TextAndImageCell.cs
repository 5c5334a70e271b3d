/*
 * A grid text cell that draws an image at its left edge, using its own image if one is set and
 * otherwise the image of its owning TextAndImageColumn. Setting an image widens the cell's left
 * padding so the text starts to the right of it. Paint then draws the normal cell first and the
 * image over that padded strip.
 */
using System.Windows.Forms;
using System.Drawing;

namespace AsDim.Helpers
{
    public class TextAndImageCell : DataGridViewTextBoxCell
    {
        private Image imageValue;
        private Size imageSize;

        /// <summary>
        /// DataGridView creates cells by cloning, so the image and its size must be copied here or
        /// the cloned cells would lose them.
        /// </summary>
        public override object Clone()
        {
            TextAndImageCell cell = base.Clone() as TextAndImageCell;
            cell.imageValue = this.imageValue;
            cell.imageSize = this.imageSize;
            return cell;
        }

        public Image Image
        {
            get
            {
                if (this.OwningColumn == null || this.OwningTextAndImageColumn == null)
                {
                    return this.imageValue;
                }

                if (this.imageValue != null)
                {
                    return imageValue;
                }

                return this.OwningTextAndImageColumn.Image;
            }
            set
            {
                if (this.imageValue != value)
                {
                    this.imageValue = value;
                    this.imageSize = value == null ? Size.Empty : value.Size;
                    Padding inheritedPadding = this.InheritedStyle.Padding;
                    // Left padding is the image width plus 5 pixels, so a 16-pixel image gives 21,
                    // while top, right and bottom keep the inherited values.
                    this.Style.Padding = new Padding(this.imageSize.Width + 5,
                        inheritedPadding.Top,
                        inheritedPadding.Right,
                        inheritedPadding.Bottom);
                }
            }
        }

        protected override void Paint(Graphics g, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Paint the base content
            base.Paint(g, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);

            if (this.Image != null)
            {
                // Draw the image at the left of the cell.
                Point p = cellBounds.Location;
                // The image sits 2 pixels from the left and is centred vertically, so a 30-pixel
                // cell with a 16-pixel image offsets it by (30-16)/2 = 7.
                Rectangle imageRectangle = new Rectangle(new Point(p.X + 2, cellBounds.Location.Y + (cellBounds.Height - this.Image.Height) / 2), this.Image.Size);

                g.DrawImage(this.Image, imageRectangle);
            }
        }

        private TextAndImageColumn OwningTextAndImageColumn
        {
            get
            {
                return this.OwningColumn as TextAndImageColumn;
            }
        }
    }
}
