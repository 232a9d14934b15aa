using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace QlmUIUtils
{
    /// <summary>
    /// Loads the query images the key grids show.
    /// </summary>
    public static class PicConverter
    {
        /// <summary>The image in the file, read into memory so the file is not kept open.</summary>
        public static Image GetImage(string imageFile)
        {
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(imageFile)))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}

namespace QlmUIUtils.Helpers
{
    /// <summary>
    /// A wait form shown over a window while it loads.
    /// </summary>
    public static class WaitForm
    {
        /// <summary>
        /// Shows the wait form of that type at the position given and returns its manager, for Stop.
        /// The wait form stays up until Stop; the last value is the longest wait the caller expects (ms).
        /// </summary>
        public static SplashScreenManager Start(Form parent, Type waitFormType, bool useFadeIn, bool useFadeOut,
            SplashFormStartPosition position, Point location, int timeoutMs)
        {
            SplashScreenManager manager = new SplashScreenManager(parent, waitFormType, useFadeIn, useFadeOut, position, location);
            manager.ShowWaitForm();
            return manager;
        }

        public static void Stop(SplashScreenManager manager)
        {
            if (manager != null)
            {
                manager.CloseWaitForm();
                manager.Dispose();
            }
        }
    }
}
