using QlmLicenseLib;
using Qlmsvc;

namespace QlmWeb
{
    public partial class EditProvidersFrm
    {
        /// <summary>
        /// The licence server's answer to the last provider licence check, shown when the check fails.
        /// </summary>
        private string _licenseResponse = string.Empty;

        /// <summary>
        /// Looks up the provider's licence (its activation key) on the licence server at the given
        /// address; true when the server returned the licence.
        /// </summary>
        private bool ValidateProviderLicense(string url, ECommerceProvider provider, out ILicenseInfo lic)
        {
            QlmLicense license = _webUtils.DataConnection.GetLicenseObject();
            lic = license.GetLicenseInfo(url, provider.QlmActivationKey, false, out string dataSet, out _licenseResponse);
            return lic != null;
        }
    }
}
