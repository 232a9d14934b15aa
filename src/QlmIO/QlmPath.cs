using System;
using System.IO;
using QlmLicenseLib;

namespace QlmIO
{
    public class QlmPath
    {
        /// <summary>
        /// A null folder or an existing folder does nothing. Parents are handled first through
        /// recursion, which stops at a root because GetDirectoryName returns null there.
        /// </summary>
        public static void CreateFolderTree(string folder, ref string logMessage)
        {
            if(folder != null)
            {
                if(!Directory.Exists(folder))
                {
                    logMessage += string.Format("Creating folder {0}", folder);

                    // Create the parent folders first, one level at a time
                    string parentFolder = Path.GetDirectoryName(folder);

                    if(!Directory.Exists(parentFolder))
                    {
                        CreateFolderTree(parentFolder, ref logMessage);
                    }

                    logMessage += string.Format("Created Folder {0}", folder);
                    // Directory.CreateDirectory creates missing parents itself. The recursion only
                    // adds one log entry per level.
                    Directory.CreateDirectory(folder);
                }
            }
        }

        public static string GetHome()
        {
            // Unix, macOS and Windows NT resolve to the user profile. Any other platform falls
            // back to the current directory.
            if(Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX || Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            }
            else
            {
                return Environment.CurrentDirectory;
            }
        }
    }
}
