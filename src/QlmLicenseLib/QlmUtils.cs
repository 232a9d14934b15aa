using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace QlmLicenseLib
{
    internal static partial class QlmUtils
    {
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int length);

        /// <summary>
        /// The UNC form of a path on a mapped network drive (\\server\share\rest), or an empty string
        /// when the drive is not mapped or the system cannot tell.
        /// </summary>
        internal static string GetUnc(string path)
        {
            try
            {
                string root = Path.GetPathRoot(path).TrimEnd('\\', '/');
                int length = 260;
                StringBuilder remoteName = new StringBuilder(length);
                if (WNetGetConnection(root, remoteName, ref length) == 0)
                    return remoteName.ToString().TrimEnd('\\') + path.Substring(root.Length);
            }
            catch (Exception ex)
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 0, nameof(GetUnc), Utils.GetExMessage(ex));
            }
            return string.Empty;
        }
    }
}
