using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace QlmLicenseLib
{
    /// <summary>
    /// Order and customer counts for the dashboard, read from the server's reply: each count is
    /// the element (or attribute) of its own name.
    /// </summary>
    public class DashboardInfo : IDashboardInfo
    {
        public int TotalOrders { get; set; }
        public int TotalCustomers { get; set; }
        public int TodaysOrders { get; set; }
        public int YesterdaysOrders { get; set; }
        public int RecentOrders { get; set; }
        public int UpcomingRenewals { get; set; }
        public int NonActivatedOrders { get; set; }
        public int RecentActivations { get; set; }
        public int RecentDeactivations { get; set; }
        public int ActiveLicensesCount { get; set; }
        public int PendingVerificationCount { get; set; }
        public int TrialLicensesCount { get; set; }
        public int TrialLicensesProductCount { get; set; }
        public int ActiveComputersCount { get; set; }
        /// <summary>The orders that are activated: all orders less the non-activated ones.</summary>
        public int ActivatedOrdersCount => TotalOrders - NonActivatedOrders;

        public static DashboardInfo Create()
        {
            return new DashboardInfo();
        }

        /// <summary>
        /// Fills the given info in place and returns the result of ParseResults.
        /// </summary>
        public static bool ParseDashboardInfo(DashboardInfo info, string results, ref string message)
        {
            return info.ParseResults(results, ref message);
        }

        /// <summary>
        /// Returns false when the reply is empty, is not XML or carries error_message. In that case
        /// message holds the reason and every count keeps its earlier value. On success message is
        /// untouched and every count is overwritten.
        /// </summary>
        public bool ParseResults(string results, ref string message)
        {
            XElement root = DashboardReply.Parse(results, ref message);
            if (root == null)
                return false;
            // A missing or non-integer count reads as 0, so a partial reply still succeeds.
            TotalOrders = DashboardReply.ReadInt(root, nameof(TotalOrders));
            TotalCustomers = DashboardReply.ReadInt(root, nameof(TotalCustomers));
            TodaysOrders = DashboardReply.ReadInt(root, nameof(TodaysOrders));
            YesterdaysOrders = DashboardReply.ReadInt(root, nameof(YesterdaysOrders));
            RecentOrders = DashboardReply.ReadInt(root, nameof(RecentOrders));
            UpcomingRenewals = DashboardReply.ReadInt(root, nameof(UpcomingRenewals));
            NonActivatedOrders = DashboardReply.ReadInt(root, nameof(NonActivatedOrders));
            RecentActivations = DashboardReply.ReadInt(root, nameof(RecentActivations));
            RecentDeactivations = DashboardReply.ReadInt(root, nameof(RecentDeactivations));
            ActiveLicensesCount = DashboardReply.ReadInt(root, nameof(ActiveLicensesCount));
            PendingVerificationCount = DashboardReply.ReadInt(root, nameof(PendingVerificationCount));
            TrialLicensesCount = DashboardReply.ReadInt(root, nameof(TrialLicensesCount));
            TrialLicensesProductCount = DashboardReply.ReadInt(root, nameof(TrialLicensesProductCount));
            ActiveComputersCount = DashboardReply.ReadInt(root, nameof(ActiveComputersCount));
            return true;
        }
    }

    /// <summary>
    /// The product's own license and news for the dashboard, read from the server's reply in the
    /// same way; each news article is an element NewsArticle.
    /// </summary>
    public class DashboardLicenseInfo : IDashboardLicenseInfo
    {
        public int TotalLicenses { get; set; }
        public int UsedLicenses { get; set; }
        public string LatestVersion { get; set; } = string.Empty;
        public string FraudDetectionMessage { get; set; } = string.Empty;
        public bool ValidLicense { get; set; }
        public string RegisteredComputers { get; set; } = string.Empty;
        public List<QlmNewsArticle> News { get; set; } = new List<QlmNewsArticle>();
        public bool InternetConnection { get; set; } = true;

        /// <summary>
        /// Same failure rule as ParseResults: on false, message holds the reason and no property
        /// changes.
        /// </summary>
        public bool ParseLicenseInfo(string results, ref string message)
        {
            XElement root = DashboardReply.Parse(results, ref message);
            if (root == null)
                return false;
            TotalLicenses = DashboardReply.ReadInt(root, nameof(TotalLicenses));
            UsedLicenses = DashboardReply.ReadInt(root, nameof(UsedLicenses));
            LatestVersion = DashboardReply.Read(root, nameof(LatestVersion));
            FraudDetectionMessage = DashboardReply.Read(root, nameof(FraudDetectionMessage));
            // A missing or unreadable ValidLicense reads as false.
            bool.TryParse(DashboardReply.Read(root, nameof(ValidLicense)), out bool valid);
            ValidLicense = valid;
            RegisteredComputers = DashboardReply.Read(root, nameof(RegisteredComputers));
            // Articles must be named exactly "NewsArticle", at any depth, unlike the
            // case-insensitive field reads. With no articles the list becomes empty, never null.
            News = root.Descendants().Where(e => e.Name.LocalName == "NewsArticle").Select(e => new QlmNewsArticle
            {
                Title = DashboardReply.Read(e, nameof(QlmNewsArticle.Title)),
                Body = DashboardReply.Read(e, nameof(QlmNewsArticle.Body)),
                Url = DashboardReply.Read(e, nameof(QlmNewsArticle.Url)),
                ImageUrl = DashboardReply.Read(e, nameof(QlmNewsArticle.ImageUrl)),
                PublishedDate = DashboardReply.ReadDate(e, nameof(QlmNewsArticle.PublishedDate)),
                ExpiryDate = DashboardReply.ReadDate(e, nameof(QlmNewsArticle.ExpiryDate)),
                ViewOrder = DashboardReply.ReadInt(e, nameof(QlmNewsArticle.ViewOrder)),
            }).ToList();
            return true;
        }
    }

    /// <summary>
    /// Reply reading shared by both dashboard classes. Name lookups ignore namespaces and case.
    /// </summary>
    internal static class DashboardReply
    {
        /// <summary>The reply's root element; null, with the reason, for an error reply or unreadable text.</summary>
        internal static XElement Parse(string results, ref string message)
        {
            if (string.IsNullOrEmpty(results))
            {
                message = Res.GetString("EmptyResponse");
                return null;
            }
            // Only malformed XML is caught; any other exception reaches the caller.
            try
            {
                XElement root = XElement.Parse(results);
                // An error_message attribute on the root, or an element of that name at any depth,
                // turns the whole reply into a failure.
                string error = Read(root, "error_message");
                if (!string.IsNullOrEmpty(error))
                {
                    message = error;
                    return null;
                }
                return root;
            }
            catch (System.Xml.XmlException ex)
            {
                message = ex.Message;
                return null;
            }
        }

        internal static string Read(XElement root, string name)
        {
            // Only the root's own attributes are checked, and before any element. After that the
            // first matching descendant in document order wins, even one nested inside another
            // element, and its Value joins all the text beneath it. If nothing matches, the result
            // is an empty string.
            XAttribute attribute = root.Attributes().FirstOrDefault(a => string.Equals(a.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
            if (attribute != null)
                return attribute.Value;
            XElement element = root.Descendants().FirstOrDefault(e => string.Equals(e.Name.LocalName, name, StringComparison.OrdinalIgnoreCase));
            return element != null ? element.Value : string.Empty;
        }

        internal static int ReadInt(XElement root, string name)
        {
            // Current-culture integer parse with no thousands separator or decimal point. "1,024",
            // "12.0" or a value beyond the int range all read as 0.
            int.TryParse(Read(root, name), out int value);
            return value;
        }

        internal static DateTime ReadDate(XElement root, string name)
        {
            // Invariant culture keeps the read independent of the machine's locale, so
            // slash-separated dates are taken month first. A missing or unreadable date gives
            // DateTime.MinValue.
            DateTime.TryParse(Read(root, name), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime value);
            return value;
        }
    }
}
