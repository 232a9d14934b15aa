using System;

namespace QlmLicenseLib
{
    /// <summary>
    /// Names the floating licence managers use for their stored values and messages.
    /// </summary>
    internal static class QlmSDK
    {
        /// <summary>The cookie that keeps the floating licence location and the node's offline state (indexes 0-4).</summary>
        internal const string FLOATING_LICENSE_KEY = "FloatingLicenseLocation";

        /// <summary>What the messages call the floating licence database (its own name, as a missing resource string).</summary>
        internal const string CUST_DB = nameof(CUST_DB);

        /// <summary>The machine-wide data folder and the library's folder in it.</summary>
        internal static readonly string COMMON_APDATA_PATH = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        internal const string QLDIR = nameof(QlmLicenseLib);
    }
}
