using System.Drawing;

namespace qualeMex.Properties
{
    /// <summary>The images the forms show on their buttons, and the texts of the export progress.
    /// The program's own art is not part of this repository: each image is a blank placeholder.</summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap R1w2ml0ajj()
        {
            return Blank();
        }

        internal static Bitmap mdr2FTjGji()
        {
            return Blank();
        }

        internal static Bitmap convert
        {
            get { return Blank(); }
        }

        internal static Bitmap cancel
        {
            get { return Blank(); }
        }

        internal static Bitmap StartImage
        {
            get { return Blank(); }
        }

        internal static Bitmap CancelImage
        {
            get { return Blank(); }
        }

        internal static Bitmap im
        {
            get { return Blank(); }
        }

        internal static string strTotalNum
        {
            get { return "Item "; }
        }

        internal static string strProcessingMessage
        {
            get { return ": "; }
        }
    }
}
