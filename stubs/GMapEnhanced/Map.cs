// Stand-in for GMapEnhanced: the map control with the switches AsDim sets, and a point-in-polygon test.
using GMap.NET;
using GMap.NET.WindowsForms;

namespace GMapEnhanced
{
    /// <summary>The map control; the extra switches are kept values.</summary>
    public class Map : GMapControl
    {
        public bool AllowMeasuring { get; set; }
        public bool AllowSelection { get; set; }
        public bool AllowPDFSelection { get; set; }
        public bool DisableFocusOnMouseEnter { get; set; }
        public bool OneMarkerInteraction { get; set; }
    }

    public static class GMapUtils
    {
        /// <summary>Even-odd ray test on latitude/longitude; the last argument is not used.</summary>
        public static bool IsPointInsidePolygon(PointLatLng p, GMapPolygon polygon, bool exact)
        {
            bool inside = false;
            for (int i = 0, j = polygon.Points.Count - 1; i < polygon.Points.Count; j = i++)
            {
                PointLatLng a = polygon.Points[i], b = polygon.Points[j];
                if ((a.Lat > p.Lat) != (b.Lat > p.Lat) && p.Lng < a.Lng + (p.Lat - a.Lat) * (b.Lng - a.Lng) / (b.Lat - a.Lat))
                {
                    inside = !inside;
                }
            }

            return inside;
        }
    }
}
