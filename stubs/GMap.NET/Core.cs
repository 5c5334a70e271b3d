// Stand-in for GMap.NET core types (position, settings, geocoder status): only the members AsDim calls.
using System;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public double Lat { get; set; }
        public double Lng { get; set; }

        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }
    }

    public enum AccessMode { ServerAndCache }

    public enum GeoCoderStatusCode { Unknow, G_GEO_SUCCESS }

    public interface GeocodingProvider
    {
        PointLatLng? GetPoint(string keywords, out GeoCoderStatusCode status);
    }

    /// <summary>Settings are kept values: the stand-in loads no tiles and keeps no cache.</summary>
    public class GMaps
    {
        public static GMaps Instance { get; } = new GMaps();

        public AccessMode Mode { get; set; }
        public bool UseDirectionsCache { get; set; }
        public bool UseGeocoderCache { get; set; }
        public bool UseMemoryCache { get; set; }
        public bool UsePlacemarkCache { get; set; }
        public bool UseRouteCache { get; set; }
        public bool UseUrlCache { get; set; }

        public void CancelTileCaching()
        {
        }
    }
}
