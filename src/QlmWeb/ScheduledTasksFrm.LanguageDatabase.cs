namespace QlmStandardLang
{
    /// <summary>
    /// The LanguageDatabase resource class the scheduled tasks form reads. Its .resx is not in the
    /// sources, so each string is read through the placeholder manager and is its own resource name
    /// when not embedded.
    /// </summary>
    internal class LanguageDatabase
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::QlmControls.PlaceholderResourceManager("QlmStandardLang.LanguageDatabase", typeof(LanguageDatabase).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string PstrAlways => ResourceManager.GetString("PstrAlways");
        internal static string PstrErrorInvalidValue => ResourceManager.GetString("PstrErrorInvalidValue");
    }
}

namespace QlmWeb
{
    /// <summary>The machine's removable storage: an SD card (or other removable drive) is present and ready.</summary>
    internal static class PhysicalAccess
    {
        internal static bool IsSDCardPresent()
        {
            foreach (System.IO.DriveInfo drive in System.IO.DriveInfo.GetDrives())
            {
                if (drive.DriveType == System.IO.DriveType.Removable && drive.IsReady)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
