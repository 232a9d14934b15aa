using System.Drawing;

namespace DrameTix
{
    // The dialog sizes the console's message boxes are shown at: the designed size scaled by the
    // display scale setting (percent; 100 keeps the size).
    internal static class DialogSizer
    {
        public static Size Fit(int displayScale, Size size)
        {
            if (displayScale <= 0)
                return size;
            return new Size(size.Width * displayScale / 100, size.Height * displayScale / 100);
        }
    }
}
