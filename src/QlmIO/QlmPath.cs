using System;
using System.IO;
using QlmLicenseLib;

namespace QlmIO
{
    public class QlmPath
    {
        public static void CreateFolderTree(string folder, ref string logMessage)
        {
            if(folder != null)
            {
                if(!QlmDirectory.Exists(folder))
                {
                    logMessage += string.Format("Creating folder {0}", folder);

                    // Create the parent folders first, one level at a time
                    string parentFolder = Path.GetDirectoryName(folder);

                    if(!QlmDirectory.Exists(parentFolder))
                    {
                        CreateFolderTree(parentFolder, ref logMessage);
                    }

                    logMessage += string.Format("Created Folder {0}", folder);
                    QlmDirectory.CreateDirectory(folder);
                }
            }
        }

        public static string GetHome()
        {
            if(QlmStrings.IsUnixMacOrWindows)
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
