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
    }
}
