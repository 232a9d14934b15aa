using QlmControls.Properties;

namespace QlmControls.v10
{
    /// <summary>
    /// Strongly typed resource strings of the wizard (floating licence and validation messages).
    /// The .resx is not in the sources: each string reads as its own resource name.
    /// </summary>
    internal static class Strings
    {
        private static string Get(string name) => Resources.ResourceManager.GetString(name, Resources.Culture);

        internal static string ActivationFailed => Get("ActivationFailed");
        internal static string FLEXLMCON_MSG1 => Get("FLEXLMCON_MSG1");
        internal static string FLEXLMCON_MSG3 => Get("FLEXLMCON_MSG3");
        internal static string FLEXLM_APPNAME => Get("FLEXLM_APPNAME");
        internal static string FLEXLM_BADKEY => Get("FLEXLM_BADKEY");
        internal static string FLEXLM_FLOATINGOK => Get("FLEXLM_FLOATINGOK");
        internal static string FLEXLM_FLOATPATH => Get("FLEXLM_FLOATPATH");
        internal static string Invalid => Get("Invalid");
        internal static string LicensedTo => Get("LicensedTo");
        internal static string Title => Get("Title");
        internal static string Valid => Get("Valid");
    }

    /// <summary>
    /// Captions of the wizard's Next button (resource strings; each reads as its own name).
    /// </summary>
    internal static class WizardCaptions
    {
        internal static string Continue => Resources.ResourceManager.GetString("Continue", Resources.Culture);
        internal static string Next => Resources.ResourceManager.GetString("Next", Resources.Culture);
        internal static string Finish => Resources.FinishButtonText;
    }

    /// <summary>
    /// Names of the floating licence database formats (resource strings; each reads as its own name).
    /// </summary>
    internal static class QlmLicenseResources
    {
        internal static string Format_1 => Resources.ResourceManager.GetString("Format_1", Resources.Culture);
        internal static string SqlServerFormat => Resources.ResourceManager.GetString("SqlServerFormat", Resources.Culture);
        internal static string XmlFormat => Resources.ResourceManager.GetString("XmlFormat", Resources.Culture);
    }
}
