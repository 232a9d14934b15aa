using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
    /// <summary>
    /// COM interface of QlmLicense; its callers cast it back to QlmLicense.
    /// </summary>
    [ComVisible(true)]
    public interface IQlmLicense
    {
        string ProductName { get; set; }
        int MajorVersion { get; }
        int MinorVersion { get; }
    }
}
