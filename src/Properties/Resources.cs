using System.Drawing;

namespace AsDim.Properties
{
    /// <summary>
    /// The program's images and icon, as blank placeholders of their size (the art is missing).
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int size) => new Bitmap(size, size);

        internal static Icon AsDimIcon => Icon.FromHandle(Blank(32).GetHicon());
        internal static Bitmap Settings48 => Blank(48);
        internal static Bitmap Klima48 => Blank(48);
        internal static Bitmap TruckAdd48 => Blank(48);
        internal static Bitmap TruckEdit48 => Blank(48);
        internal static Bitmap TruckDelete48 => Blank(48);
        internal static Bitmap Calculator24 => Blank(24);
        internal static Bitmap OK_128 => Blank(128);
        internal static Bitmap Fail_128 => Blank(128);
        internal static Bitmap UngebObereTragschichtU1 => Blank(16);
        internal static Bitmap UngebObereTragschichtU2 => Blank(16);
        internal static Bitmap UngebObereTragschichtU3U4 => Blank(16);
        internal static Bitmap Tragschicht => Blank(16);
        internal static Bitmap UngebUntereTS => Blank(16);
    }
}
