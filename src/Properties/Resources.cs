using System.Drawing;

namespace PeCODPro.Properties
{
    /// <summary>
    /// Images used by the main window designer: blank placeholders drawn in code.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Tagline_Colour_RGB { get { return new Bitmap(240, 60); } }
        internal static Bitmap rightT { get { return new Bitmap(32, 32); } }
        internal static Bitmap LeftTsm2 { get { return new Bitmap(32, 32); } }
        internal static Bitmap downT { get { return new Bitmap(32, 32); } }
        internal static Bitmap upT { get { return new Bitmap(32, 32); } }
    }
}
