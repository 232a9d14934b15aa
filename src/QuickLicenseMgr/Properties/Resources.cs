// Stand-in for the QuickLicenseMgr resources, which are not in the repo: each image is a blank
// placeholder bitmap.
using System.Drawing;

namespace QuickLicenseMgr.Properties
{
    public static class Resources
    {
        public static Bitmap Warning { get { return new Bitmap(16, 16); } }
    }
}
