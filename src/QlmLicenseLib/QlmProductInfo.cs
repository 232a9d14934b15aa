using System;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
    /// <summary>
    /// Product information returned by the server.
    /// </summary>
    [ComVisible(true)]
    public interface IQlmProductInfo
    {
        /// <summary>
        /// Numeric id; ProductId below holds it as text.
        /// </summary>
        int ProductID { get; set; }
        string ProductId { get; set; }
        string ProductName { get; set; }
        string ProductCode { get; set; }
        string CompanyName { get; set; }
        string ProductVersion { get; set; }
        int MajorVersion { get; set; }
        int MinorVersion { get; set; }
        string Description { get; set; }
        string ProductNotes { get; set; }
        string Url { get; set; }
        string DownloadUrl { get; set; }
        string IconUrl { get; set; }
        DateTime ReleaseDate { get; set; }
        DateTime OriginalReleaseDate { get; set; }
    }

    [ComVisible(true)]
    public class QlmProductInfo : IQlmProductInfo
    {
        public QlmProductInfo()
        {
        }

        /// <summary>
        /// Sets ProductID and ProductId together. The property setters do not keep the two in step
        /// afterwards.
        /// </summary>
        public QlmProductInfo(string productName, int productID, int majorVersion, int minorVersion)
        {
            ProductName = productName;
            ProductID = productID;
            ProductId = productID.ToString();
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
        }

        public int ProductID { get; set; }
        public string ProductId { get; set; } = string.Empty;
        public string ProductName { get; set; } = string.Empty;
        public string ProductCode { get; set; } = string.Empty;
        public string CompanyName { get; set; } = string.Empty;
        public string ProductVersion { get; set; } = string.Empty;
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public string Description { get; set; } = string.Empty;
        public string ProductNotes { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
        public string DownloadUrl { get; set; } = string.Empty;
        public string IconUrl { get; set; } = string.Empty;
        /// <summary>
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime ReleaseDate { get; set; }
        public DateTime OriginalReleaseDate { get; set; }
    }
}
