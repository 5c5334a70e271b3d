/*
 * A WinForms control that paints a vertical cross-section of stacked layers, each scaled to its
 * thickness. Callers fill LstSchichtDicke, LstSchichtBeschreibung and LstSchichtBrushes, set the
 * selection and display options, and then repaint. OnPaint draws the layers and labels, an
 * optional subsoil block and a formation-level marker, and rebuilds dictRectangles as it goes. The
 * mouse handlers hit-test against those rectangles, so after list changes the hit areas stay stale
 * until the next paint. Dispose releases the pens, fonts, BrushUntergrund and every brush in
 * LstSchichtBrushes, so the control owns them.
 */
#region Using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace AsDim.Controls
{
    public class OberbauSchichten : UserControl
    {
        private IContainer components;

        /// <summary>
        /// Maps a 1-based layer number to the rectangle it occupied in the last paint. The subsoil
        /// is stored under key 6.
        /// </summary>
        private Dictionary<int, Rectangle> dictRectangles;

        /// <summary>
        /// The brushes in LstSchichtBrushes and BrushUntergrund are disposed here along with the
        /// pens and fonts, so callers must not reuse them afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                foreach (var item in LstSchichtBrushes)
                {
                    item.Dispose();
                }

                PenRectangle.Dispose();
                PenRectangleSelected.Dispose();
                SelectedSchichtFont.Dispose();
                FontUnterbauPlanum.Dispose();

                if (BrushUntergrund != null)
                    BrushUntergrund.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OberbauSchichten
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(150, 200);
            this.Name = "OberbauSchichten";
            this.Size = new System.Drawing.Size(148, 198);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events
        /// <summary>
        /// Raised on a click inside a drawn area; the event args carry the same 1-based key used in
        /// dictRectangles.
        /// </summary>
        public event LayerSelectedEventHandler LayerSelected;
        #endregion

        #region Properties

        public bool DrawUntergrund { get; set; }
        public bool DrawUnterbauPlanum { get; set; }
        public Font FontUnterbauPlanum { get; set; }

        public string UnterbauPlanumText { get; set; }

        public string Einheit { get; set; }
        public string UntergrundText { get; set; }
        public Pen PenRectangle { get; set; }
        public Pen PenRectangleSelected { get; set; }
        public Brush BrushUntergrund { get; set; }
        /// <summary>
        /// Thicknesses run top to bottom, and LstSchichtBeschreibung and LstSchichtBrushes are
        /// matched to them by position. A zero entry is not drawn but still uses up its number.
        /// </summary>
        public List<double> LstSchichtDicke { get; private set; }
        public List<string> LstSchichtBeschreibung { get; private set; }
        public List<Brush> LstSchichtBrushes { get; private set; }
        public List<Brush> LstUKlassenSchichtBrushes { get; private set; }

        /// <summary>
        /// The depth represented by the whole frame when the subsoil is shown. If the layers add up
        /// to more than this, their sum is used instead and no subsoil is drawn.
        /// </summary>
        public double TotalHeight { get; set; }

        public Font SelectedSchichtFont { get; set; }

        /// <summary>
        /// 1-based layer number drawn with the thick pen and the bold underlined font; the value 6
        /// selects the subsoil.
        /// </summary>
        public int SelectedSchicht { get; set; }

        public bool ChangeMousePointer { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public OberbauSchichten()
        {
            InitializeComponent();
            // The scale depends on the control size, so ResizeRedraw forces a full repaint on
            // every resize, and double buffering keeps those repaints from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            ResizeRedraw = true;

            Einheit = "cm";
            ChangeMousePointer = true;

            PenRectangle = new Pen(Color.Black, 1f);
            PenRectangleSelected = new Pen(Color.Black, 2f);
            
            LstSchichtDicke = new List<double>();
            LstSchichtBrushes = new List<Brush>();
            LstUKlassenSchichtBrushes = new List<Brush>();

            LstSchichtBeschreibung = new List<string>();
            TotalHeight = 100;
            DrawUntergrund = false;
            DrawUnterbauPlanum = true;

            UnterbauPlanumText = "Eᵥ₁ ≥ 35 MN/m²";
            UntergrundText = "Untergrund";

            // Built from the font current at construction, so a later change to Font does not
            // carry over to these two fonts.
            SelectedSchichtFont = new Font(this.Font, FontStyle.Bold | FontStyle.Underline);
            FontUnterbauPlanum = new Font(Font.FontFamily, Font.Size + 2);

            SelectedSchicht = 1;

            dictRectangles = new Dictionary<int, Rectangle>();
            this.MouseMove += OberbauSchichten_MouseMove;
            this.MouseClick += OberbauSchichten_MouseClick;
        }
        
        #endregion

        /// <summary>
        /// Löschen/Reset
        /// </summary>
        public void Reset()
        {
            // Brushes are kept. Refresh paints at once, and that paint clears the layer hit areas.
            LstSchichtDicke.Clear();
            LstSchichtBeschreibung.Clear();
            Refresh();
        }

        void OberbauSchichten_MouseClick(object sender, MouseEventArgs e)
        {
            // Nothing is hit-tested without a subscriber. Drawn rectangles only touch and never
            // overlap, so at most one key matches a point.
            if (LayerSelected != null)
            {
                foreach (var item in dictRectangles)
                {
                    if (item.Value.Contains(e.Location))
                    {
                        LayerSelectedEventArgs eventArgs = new LayerSelectedEventArgs(item.Key);
                        LayerSelected(this, eventArgs);
                        break;
                    }
                }
            }
        }

        void OberbauSchichten_MouseMove(object sender, MouseEventArgs e)
        {
            // With ChangeMousePointer off, the cursor is left as it is.
            if (this.ChangeMousePointer)
            {
                bool found = false;
                foreach (var rect in dictRectangles.Values)
                {
                    if (rect.Contains(e.Location))
                    {
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Cleared first, so only areas drawn in this pass can be hit.
            dictRectangles.Clear();

            var g = e.Graphics;

            // The frame is the client size minus Padding; layer and subsoil rectangles span its
            // full width.
            var width = Width - (Padding.Left + Padding.Right);
            var height = Height - (Padding.Top + Padding.Bottom);
            var rect = new Rectangle(Padding.Left, Padding.Top, width, height);
            g.DrawRectangle(PenRectangle, rect);

            bool hasUntergrund = true;
            double bodenHoehe = TotalHeight;
            double schichtDickeSum = LstSchichtDicke.Sum();

            // Example: TotalHeight 100 with layers 20, 30 and 60 (sum 110) scales by 110 and turns
            // off the subsoil, because the layers already fill the frame.
            if (bodenHoehe < schichtDickeSum)
            {
                bodenHoehe = schichtDickeSum;
                hasUntergrund = false;
            }

            // Example: frame height 200 and bodenHoehe 100 give 2 pixels per unit, so a 15 cm
            // layer becomes 30 px.
            double ratio = rect.Height / bodenHoehe;

            // Without the subsoil the layers alone fill the frame, so the scale comes from their
            // sum.
            if (!this.DrawUntergrund)
            {
                hasUntergrund = false;
                ratio = rect.Height / schichtDickeSum;

            }

            int ypos = rect.Top;
            int schichtIndex = 0;
            foreach (double schichtDicke in LstSchichtDicke)
            {
                // Skipping with the index still advanced keeps each later layer's key equal to its
                // list position plus one.
                if (schichtDicke == 0)
                {
                    //Planumsschutzschicht nicht zeichnen, daher auch index-order back update
                    schichtIndex++;
                    continue;
                }

                // Ceiling rounds up, so a 4.2 unit layer at ratio 1.9 (7.98) takes 8 px. Rounding
                // up can push the stack a few pixels past the frame.
                int h = (int)Math.Ceiling(schichtDicke * ratio);
                Rectangle rectSchicht = new Rectangle(rect.Left, ypos, rect.Width, h);
                dictRectangles.Add(schichtIndex + 1, rectSchicht);
                // Equivalent to schichtIndex < Count; a layer without a brush at its position is
                // left unfilled.
                if (LstSchichtBrushes.Count > 0 && (LstSchichtBrushes.Count >= schichtIndex + 1))
                {
                    g.FillRectangle(LstSchichtBrushes[schichtIndex], rectSchicht);
                }

                // Vertical centre of the layer; the labels below are shifted up by half their
                // measured height to centre them on it.
                int ypos_label = ypos + rectSchicht.Height / 2;
                string schichtDickeText = schichtDicke.ToString("0.0") + " " + Einheit;
                if (SelectedSchicht == (schichtIndex + 1))
                {
                    g.DrawRectangle(PenRectangleSelected, rectSchicht);

                    SizeF sizeSchichtDicke = g.MeasureString(schichtDickeText, SelectedSchichtFont);
                    // The thickness label sits at the fixed x of 5, inside the left edge, while
                    // the description starts 5 px right of the frame. It shows only if
                    // Padding.Right leaves room.
                    g.DrawString(schichtDickeText, SelectedSchichtFont, Brushes.Black, new Point(5, ypos_label - (int)(sizeSchichtDicke.Height / 2f)));

                    if (LstSchichtBeschreibung.Count > 0 && (LstSchichtBeschreibung.Count >= schichtIndex + 1))
                    {
                        string schichtLabel = LstSchichtBeschreibung[schichtIndex];
                        sizeSchichtDicke = g.MeasureString(schichtLabel, SelectedSchichtFont);
                        g.DrawString(schichtLabel, SelectedSchichtFont, Brushes.Black, new Point(rect.Right + 5, ypos_label - (int)(sizeSchichtDicke.Height / 2f)));
                    }
                }
                else
                {
                    g.DrawRectangle(PenRectangle, rectSchicht);
                    SizeF sizeSchichtDicke = g.MeasureString(schichtDickeText, Font);
                    g.DrawString(schichtDickeText, Font, Brushes.Black, new Point(5, ypos_label - (int)(sizeSchichtDicke.Height / 2f)));

                    if (LstSchichtBeschreibung.Count > 0 && (LstSchichtBeschreibung.Count >= schichtIndex + 1))
                    {
                        string schichtLabel = LstSchichtBeschreibung[schichtIndex];
                        sizeSchichtDicke = g.MeasureString(schichtLabel, Font);
                        g.DrawString(schichtLabel, Font, Brushes.Black, new Point(rect.Right + 5, ypos_label - (int)(sizeSchichtDicke.Height / 2f)));
                    }
                }

                ypos = ypos + h;
                schichtIndex++;
            }

            if (hasUntergrund && BrushUntergrund != null)
            {
                // The height works out to rect.Bottom - ypos, so the subsoil fills from the last
                // drawn layer down to the bottom of the frame. Example: top 10, frame height 200,
                // ypos 130 gives 80 px.
                var rectUntergrund = new Rectangle(rect.Left, ypos, rect.Width, rect.Height - ypos + Padding.Top);
                g.FillRectangle(BrushUntergrund, rectUntergrund);

                // The subsoil is always reported under the fixed key 6, and SelectedSchicht == 6
                // highlights it. A drawn sixth layer already holds key 6; the subsoil replaces it.
                dictRectangles[6] = rectUntergrund;
                if (this.SelectedSchicht == 6)
                {
                    g.DrawRectangle(PenRectangleSelected, rectUntergrund);
                    SizeF sizeSchichtDicke = g.MeasureString(UntergrundText, SelectedSchichtFont);
                    int ypos_label = rectUntergrund.Top + rectUntergrund.Height / 2 - (int)(sizeSchichtDicke.Height / 2f);
                    g.DrawString(UntergrundText, SelectedSchichtFont, Brushes.Black, new Point(rect.Right + 5, ypos_label));
                }
                else
                {
                    g.DrawRectangle(PenRectangle, rectUntergrund);
                    SizeF sizeSchichtDicke = g.MeasureString(UntergrundText, Font);
                    int ypos_label = rectUntergrund.Top + rectUntergrund.Height / 2 - (int)(sizeSchichtDicke.Height / 2f);
                    g.DrawString(UntergrundText, Font, Brushes.Black, new Point(rect.Right + 5, ypos_label));
                }
            }

            // The formation line lies at ypos, the bottom of the last drawn layer. It spans the
            // control width minus 10 px on each side, not just the frame.
            if (DrawUnterbauPlanum)
            {
                using (Pen penUnterbauPlanum = new Pen(Brushes.Black, 2))
                {
                    g.DrawLine(penUnterbauPlanum, 10, ypos, this.Width - 10, ypos);
                }

                // The marker scales with the control. At Width 150 it is 130 × 0.065 = 8.45 px
                // wide and 5.63 px tall.
                var w = (this.Width - 20) * .065;
                var h = w / 1.5;

                // The base of the downward triangle sits 2 px plus its height above the line, and
                // its tip (p3) touches the line.
                var p1 = new Point(rect.Right + 5, ypos - 2 - (int)h);
                var p2 = new Point(rect.Right + 5 + (int)w, ypos - 2 - (int)h);
                var p3 = new Point((rect.Right + 5 + (int)(w / 2)), ypos);

                var p = new Point[3];
                p[0] = p1;
                p[1] = p2;
                p[2] = p3;
                g.FillPolygon(Brushes.Black, p);

                // "UP" is placed just above the triangle's base, and UnterbauPlanumText goes 5 px
                // below the line.
                var sizeUP = g.MeasureString("UP", FontUnterbauPlanum);

                g.DrawString("UP", FontUnterbauPlanum, Brushes.Black, rect.Right + 5, ypos - 2 - (int)h - sizeUP.Height);
                g.DrawString(this.UnterbauPlanumText, FontUnterbauPlanum, Brushes.Black, rect.Right + 5, ypos + 5);

            }

        }
    }
}
