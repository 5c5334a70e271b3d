// Stand-in for GMap.NET map providers: no tiles; the geocoder looks places up in GMapPlaces.csv beside this assembly.
using System;
using System.Globalization;
using System.IO;

namespace GMap.NET.MapProviders
{
    public class GMapProvider
    {
    }

    public class GoogleMapProvider : GMapProvider, GeocodingProvider
    {
        public PointLatLng? GetPoint(string keywords, out GeoCoderStatusCode status)
        {
            // GMap.NET asks Google's geocoding service over the network; this stub instead reads a
            // local semicolon-separated file.
            string file = Path.Combine(Path.GetDirectoryName(typeof(GoogleMapProvider).Assembly.Location), "GMapPlaces.csv");
            foreach (string line in File.ReadAllLines(file))
            {
                string[] f = line.Split(';');
                if (!line.StartsWith("#") && f.Length == 3 && string.Equals(f[0].Trim(), keywords.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    status = GeoCoderStatusCode.G_GEO_SUCCESS;
                    return new PointLatLng(double.Parse(f[1], CultureInfo.InvariantCulture), double.Parse(f[2], CultureInfo.InvariantCulture));
                }
            }

            status = GeoCoderStatusCode.Unknow;
            return null;
        }
    }

    public static class GMapProviders
    {
        public static GMapProvider BaseMapAT { get; } = new GMapProvider();
        public static GoogleMapProvider GoogleMap { get; } = new GoogleMapProvider();
    }
}
