using System;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
    /// <summary>
    /// A news article the server sends with the dashboard information.
    /// </summary>
    [ComVisible(true)]
    public class QlmNewsArticle : INewsArticle
    {
        public string Title { get; set; } = string.Empty;
        public string Body { get; set; } = string.Empty;
        public DateTime PublishedDate { get; set; }
        public DateTime ExpiryDate { get; set; }
        public int ViewOrder { get; set; }
        public string ImageUrl { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
    }
}
