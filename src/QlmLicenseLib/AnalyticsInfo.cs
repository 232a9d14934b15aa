using System;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
    /// <summary>
    /// One install record of the analytics service, as QlmAnalytics hands it to COM clients.
    /// </summary>
    [ComVisible(true)]
    public class AnalyticsInfo : IAnalyticsInfo
    {
        /// <summary>
        /// Strings start empty rather than null, so a record that is never filled still hands COM
        /// clients empty text. LicenseInfo is the exception and starts null.
        /// </summary>
        public string WarningMessage { get; set; } = string.Empty;
        public string ErrorMessage { get; set; } = string.Empty;
        public string InfoMessage { get; set; } = string.Empty;
        public string ActivationKey { get; set; } = string.Empty;
        public string ComputerKey { get; set; } = string.Empty;
        /// <summary>
        /// Unset dates stay DateTime.MinValue, and unset counts and versions stay 0.
        /// </summary>
        public DateTime ExpiryDate { get; set; }
        public DateTime InstallDate { get; set; }
        public DateTime UninstallDate { get; set; }
        public DateTime LastAccessedDate { get; set; }
        public string InstallID { get; set; } = string.Empty;
        public string CustomData1 { get; set; } = string.Empty;
        public string CustomData2 { get; set; } = string.Empty;
        public string CustomData3 { get; set; } = string.Empty;
        public string ComputerName { get; set; } = string.Empty;
        public string ComputerID { get; set; } = string.Empty;
        public int IdleDays { get; set; }
        public int DaysInstalled { get; set; }
        public int DaysUsed { get; set; }
        public string SwVersion { get; set; } = string.Empty;
        public string OsVersion { get; set; } = string.Empty;
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public LicenseInfo LicenseInfo { get; set; }
    }
}
