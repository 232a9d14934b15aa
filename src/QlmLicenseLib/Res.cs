using System.Globalization;

namespace QlmLicenseLib
{
    /// <summary>
    /// The library's resource strings by name (a string the resources do not hold is its own name).
    /// </summary>
    public static class Res
    {
        public static string GetString(string name)
        {
            return Resources.ResourceManagerInstance.GetString(name, Resources.Culture);
        }

        public static string GetString(string name, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, GetString(name), args);
        }
    }
}
