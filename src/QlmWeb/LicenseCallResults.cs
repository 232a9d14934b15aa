using System;
using QlmLicenseLib;

namespace QlmWeb
{
    /// <summary>
    /// The forms call the server's delete operations as `bool X(url, filter, ref response)`; the
    /// licence library writes them as `string X(url, filter)` returning the server's response. These
    /// run the library call and judge its response as every admin call does (ParseResults).
    /// </summary>
    internal static class LicenseCallResults
    {
        private static bool Succeeded(QlmLicense license, string response)
        {
            ILicenseInfo licenseInfo = new LicenseInfo();
            string message = string.Empty;
            return license.ParseResults(response, ref licenseInfo, ref message);
        }

        internal static bool DeleteActivationAttempts(this QlmLicense license, string webServiceUrl, string filter, ref string response)
        {
            response = license.DeleteActivationAttempts(webServiceUrl, filter);
            return Succeeded(license, response);
        }

        internal static bool DeleteActivationAttempt(this QlmLicense license, string webServiceUrl, int id, ref string response)
        {
            response = license.DeleteActivationAttempt(webServiceUrl, id.ToString());
            return Succeeded(license, response);
        }

        internal static bool DeleteAuditTrail(this QlmLicense license, string webServiceUrl, string filter, ref string response)
        {
            response = license.DeleteAuditTrail(webServiceUrl, filter);
            return Succeeded(license, response);
        }

        /// <summary>The server event log's delete is the library's DeleteEvents.</summary>
        internal static bool DeleteEventLogs(this QlmLicense license, string webServiceUrl, string filter, ref string response)
        {
            response = license.DeleteEvents(webServiceUrl, filter);
            return Succeeded(license, response);
        }

        private static bool Succeeded(QlmLicense license, string response, out string message)
        {
            ILicenseInfo licenseInfo = new LicenseInfo();
            message = string.Empty;
            return license.ParseResults(response, ref licenseInfo, ref message);
        }

        /// <summary>The connection test's products check is the server's ValidateProductsXml.</summary>
        internal static bool VerifyProductsFileSync(this QlmLicense license, string webServiceUrl, out string message)
        {
            return Succeeded(license, license.ValidateProductsXml(webServiceUrl), out message);
        }

        /// <summary>The connection test's key check is the server's ValidateEncryption.</summary>
        internal static bool VerifyVendorCredentials(this QlmLicense license, string webServiceUrl,
            string communicationEncryptionKey, string adminEncryptionKey, out string message)
        {
            return Succeeded(license, license.ValidateEncryption(webServiceUrl, communicationEncryptionKey, adminEncryptionKey), out message);
        }
            private static bool ServerInfo(QlmLicense license, string webServiceUrl, out string dbVersion, out string productVersion, out string webServiceVersion)
        {
            DateTime productLastUpdate, affiliatesLastUpdate, customersLastUpdate, organizationsLastUpdate, templatesLastUpdate;
            string serverLicenseKey, portalLicenseKey, portalLicenseKeys;
            return license.GetServerInfoEx2(webServiceUrl, out dbVersion, out productVersion, out productLastUpdate, out affiliatesLastUpdate,
                out serverLicenseKey, out portalLicenseKey, out webServiceVersion, out portalLicenseKeys,
                out customersLastUpdate, out organizationsLastUpdate, out templatesLastUpdate);
        }

        /// <summary>
        /// The connection test's server version check: the server answers its information and gives a
        /// web-service version; the message is that version (or the server's database version).
        /// </summary>
        internal static bool VerifyWindowsServerVersion(this QlmLicense license, string webServiceUrl, out string message)
        {
            string dbVersion, productVersion, webServiceVersion;
            bool ok = ServerInfo(license, webServiceUrl, out dbVersion, out productVersion, out webServiceVersion);
            message = string.IsNullOrEmpty(webServiceVersion) ? (dbVersion ?? string.Empty) : webServiceVersion;
            return ok && !string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// The connection test's products check: the products version the server holds is the one of
        /// the console's products file (QlmApp.productMgr).
        /// </summary>
        internal static bool VerifyProductsVersion(this QlmLicense license, string webServiceUrl, out string message)
        {
            string dbVersion, productVersion, webServiceVersion;
            bool ok = ServerInfo(license, webServiceUrl, out dbVersion, out productVersion, out webServiceVersion);
            message = productVersion ?? string.Empty;
            return ok && string.Equals(message, QlmServerUtils.QlmApp.productMgr.ProductVersion, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// The server licence the server holds, from its information: the server licence key and the
        /// portal licence keys (the other fields are not sent by the server and stay as given).
        /// </summary>
        internal static void GetServerLicenseInfo(this QlmLicense license, string webServiceUrl, ref string userName, ref string email,
            ref DateTime activationDate, ref DateTime expirationDate, ref string activationKey, ref string computerKey, ref string orderID, ref string activationKeys)
        {
            string dbVersion, productVersion, serverLicenseKey, portalLicenseKey, webServiceVersion, portalLicenseKeys;
            DateTime productLastUpdate, affiliatesLastUpdate, customersLastUpdate, organizationsLastUpdate, templatesLastUpdate;
            if (license.GetServerInfoEx2(webServiceUrl, out dbVersion, out productVersion, out productLastUpdate, out affiliatesLastUpdate,
                out serverLicenseKey, out portalLicenseKey, out webServiceVersion, out portalLicenseKeys,
                out customersLastUpdate, out organizationsLastUpdate, out templatesLastUpdate))
            {
                activationKey = serverLicenseKey ?? string.Empty;
                activationKeys = portalLicenseKeys ?? string.Empty;
            }
        }
    }
}
