// Stand-in for GMap.NET.WindowsForms: a map control drawing its overlays on a plain longitude/latitude projection (no tiles, no network).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET.WindowsForms
{
    /// <summary>A list that tells each added item who holds it.</summary>
    public class ItemList<T> : Collection<T>
    {
        private readonly Action<T> onAdd;

        internal ItemList(Action<T> onAdd) { this.onAdd = onAdd; }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            onAdd(item);
        }
    }

    public class GMapRoute
    {
        public List<PointLatLng> Points { get; }
        public string Name { get; set; }

        public GMapRoute(IEnumerable<PointLatLng> points, string name)
        {
            Points = new List<PointLatLng>(points);
            Name = name;
        }
    }

    public class GMapPolygon
    {
        public List<PointLatLng> Points { get; }
        public string Name { get; set; }
        public Brush Fill { get; set; } = new SolidBrush(Color.FromArgb(155, Color.MidnightBlue));
        public Pen Stroke { get; set; } = new Pen(Color.MidnightBlue, 1);

        public GMapPolygon(IEnumerable<PointLatLng> points, string name)
        {
            Points = new List<PointLatLng>(points);
            Name = name;
        }
    }

    public abstract class GMapMarker
    {
        private PointLatLng position;
        private bool isVisible = true;
        internal GMapOverlay Overlay;

        protected GMapMarker(PointLatLng pos) { position = pos; }

        public PointLatLng Position { get => position; set { position = value; Overlay?.Control?.Changed(); } }
        public bool IsVisible { get => isVisible; set { isVisible = value; Overlay?.Control?.Changed(); } }
        public bool IsHitTestVisible { get; set; } = true;

        /// <summary>Draws the marker with its tip at p.</summary>
        public abstract void OnRender(Graphics g, Point p);
    }

    public class GMapOverlay
    {
        internal GMapControl Control;

        public List<GMapPolygon> Polygons { get; } = new List<GMapPolygon>();
        public ItemList<GMapMarker> Markers { get; }
        /// <summary>
        /// These flags are only stored here, because this stub does no hit testing of polygons or
        /// routes; GMap.NET uses them to raise click and mouse-over events.
        /// </summary>
        public bool PerformPolygonHitTest { get; set; }
        public bool PerformRouteHitTest { get; set; }

        public GMapOverlay()
        {
            Markers = new ItemList<GMapMarker>(m => m.Overlay = this);
        }
    }

    /// <summary>
    /// Shows the view (a centre and a latitude/longitude span fitted into the client area) on an
    /// equirectangular projection; the left mouse button drags the map, the wheel zooms.
    /// </summary>
    public class GMapControl : UserControl
    {
        private double cLat, cLng, spanLat = 180, spanLng = 360;
        private Point dragFrom;

        public ItemList<GMapOverlay> Overlays { get; }
        public GMapProvider MapProvider { get; set; }
        public string CacheLocation { get; set; }
        /// <summary>
        /// MinZoom and MaxZoom are only stored here, and this stub's wheel zoom has no limit;
        /// GMap.NET keeps its zoom level between them.
        /// </summary>
        public int MinZoom { get; set; }
        public int MaxZoom { get; set; }
        public int LevelsKeepInMemmory { get; set; }
        public bool CanDragMap { get; set; } = true;
        public bool AllowMouseWheelZoom { get; set; } = true;
        public bool MapScaleInfoEnabled { get; set; }
        public string EmptyTileText { get; set; }
        public bool RenderTooltipsOnTop { get; set; }
        /// <summary>While true, changes of markers do not repaint; Refresh ends it.</summary>
        public bool HoldInvalidation { get; set; }

        public GMapControl()
        {
            Overlays = new ItemList<GMapOverlay>(o => { o.Control = this; Changed(); });
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.FromArgb(232, 238, 244);
        }

        internal void Changed()
        {
            if (!HoldInvalidation)
            {
                Invalidate();
            }
        }

        public override void Refresh()
        {
            HoldInvalidation = false;
            base.Refresh();
        }

        /// <summary>Fits the view to the bounding box of the route's points.</summary>
        public void ZoomAndCenterRoute(GMapRoute route)
        {
            double n = route.Points.Max(p => p.Lat), s = route.Points.Min(p => p.Lat);
            double e = route.Points.Max(p => p.Lng), w = route.Points.Min(p => p.Lng);
            cLat = (n + s) / 2;
            cLng = (e + w) / 2;
            // GMap.NET picks a whole zoom level that fits the box. This stub instead widens the
            // box by 5% and uses at least 0.01 degrees, so a route with a single point still gets
            // a small view.
            spanLat = Math.Max(n - s, 0.01) * 1.05;
            spanLng = Math.Max(e - w, 0.01) * 1.05;
            Changed();
        }

        // Pixels per degree of latitude, and the shrink of longitude degrees at the view's centre.
        private double Scale(out double k)
        {
            k = Math.Cos(cLat * Math.PI / 180);
            return Math.Max(Math.Min(Width / (spanLng * k), Height / spanLat), 1e-6);
        }

        public Point FromLatLngToLocal(PointLatLng p)
        {
            double s = Scale(out double k);
            return new Point((int)Math.Round(Width / 2.0 + (p.Lng - cLng) * k * s), (int)Math.Round(Height / 2.0 - (p.Lat - cLat) * s));
        }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            double s = Scale(out double k);
            return new PointLatLng(cLat - (y - Height / 2.0) / s, cLng + (x - Width / 2.0) / (k * s));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (GMapOverlay o in Overlays)
            {
                foreach (GMapPolygon poly in o.Polygons.Where(p => p.Points.Count > 2))
                {
                    Point[] pts = poly.Points.Select(FromLatLngToLocal).ToArray();
                    g.FillPolygon(poly.Fill, pts);
                    g.DrawPolygon(poly.Stroke, pts);
                }
            }

            foreach (GMapOverlay o in Overlays)
            {
                foreach (GMapMarker m in o.Markers.Where(m => m.IsVisible))
                {
                    m.OnRender(g, FromLatLngToLocal(m.Position));
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            dragFrom = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (CanDragMap && e.Button == MouseButtons.Left)
            {
                double s = Scale(out double k);
                cLng -= (e.X - dragFrom.X) / (k * s);
                cLat += (e.Y - dragFrom.Y) / s;
                dragFrom = e.Location;
                Invalidate();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (AllowMouseWheelZoom)
            {
                // The point under the cursor stays in place.
                PointLatLng p = FromLocalToLatLng(e.X, e.Y);
                // Each wheel step scales the spans by a fixed factor, where GMap.NET changes its
                // zoom level.
                double f = e.Delta > 0 ? 0.8 : 1.25;
                spanLat *= f;
                spanLng *= f;
                cLat = p.Lat + (cLat - p.Lat) * f;
                cLng = p.Lng + (cLng - p.Lng) * f;
                Invalidate();
            }
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    public enum GMarkerGoogleType { red_big_stop }

    /// <summary>A drawn red pin.</summary>
    public class GMarkerGoogle : GMapMarker
    {
        public GMarkerGoogleType Type { get; }

        public GMarkerGoogle(PointLatLng p, GMarkerGoogleType type) : base(p) { Type = type; }

        /// <summary>
        /// This stub draws the pin from shapes, while GMap.NET draws a bitmap chosen by the marker
        /// type; here Type is stored but does not change the drawing.
        /// </summary>
        public override void OnRender(Graphics g, Point p)
        {
            Point[] tip = { p, new Point(p.X - 7, p.Y - 16), new Point(p.X + 7, p.Y - 16) };
            g.FillPolygon(Brushes.Red, tip);
            g.FillEllipse(Brushes.Red, p.X - 9, p.Y - 28, 18, 18);
            g.DrawEllipse(Pens.DarkRed, p.X - 9, p.Y - 28, 18, 18);
            g.FillEllipse(Brushes.White, p.X - 3, p.Y - 22, 6, 6);
        }
    }
}
