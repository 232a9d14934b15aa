using System;

namespace QlmLicenseLib
{
    public partial class QlmLicense
    {
        /// <summary>
        /// A license with the settings and product definition of another one, to validate on
        /// without changing the other license's validation state.
        /// </summary>
        public QlmLicense(QlmLicense fromLicense, bool copyTimerSettings) : this()
        {
            CopySettingsFrom(fromLicense, copyTimerSettings);
            netLicenseMgr = fromLicense.netLicenseMgr.CloneDefinition();
            productDefinedWithDotNetLib = fromLicense.productDefinedWithDotNetLib;
        }

        /// <summary>
        /// Re-reads the application's appSettings section from its configuration file, so that
        /// settings changed on disk apply to this validation.
        /// </summary>
        private void ReadAppSettingsConfigurationSection()
        {
            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            }
            catch (System.Configuration.ConfigurationErrorsException)
            {
            }
        }

        /// <summary>
        /// The earlier (v5) key scheme: the license manager tries it itself in backward compatible
        /// mode, so this reports whether that attempt accepted the key.
        /// </summary>
        private bool ValidateBackwardCompatible()
        {
            return netLicenseMgr.BackwardCompatible && netLicenseMgr.IsValid();
        }

        /// <summary>
        /// As ValidateBackwardCompatible, for generic keys of the earlier scheme: accepted only
        /// when the manager allows generic keys and its status is valid.
        /// </summary>
        private bool ValidateBackwardCompatibleEx()
        {
            return netLicenseMgr.BackwardCompatible && netLicenseMgr.AllowGenericKeys && netLicenseMgr.IsValid();
        }

        /// <summary>
        /// Validation text to append to the last validation message; none is kept by this
        /// library, so nothing is appended.
        /// </summary>
        private bool GetCombinedValidation(ref string combinedValidation)
        {
            return !string.IsNullOrEmpty(combinedValidation);
        }

        /// <summary>
        /// Checks the RSA signature of a signed license document with the given public key.
        /// </summary>
        private bool ValidateSignature(string licenseXml, string rsaPublicKey, out string errorMessage)
        {
            errorMessage = string.Empty;
            using (QlmRsaSigner signer = new QlmRsaSigner())
            {
                signer.LicenseName = rsaPublicKey;
                if (signer.VerifySignature(licenseXml))
                    return true;
            }
            errorMessage = Resources.TamperedLicenseKey;
            return false;
        }

        /// <summary>
        /// The offline period of the key on this computer: false, with the reason, once the
        /// license has run offline longer than its maximum number of offline days.
        /// </summary>
        private bool ValidateOfflineGrace(string webServiceUrl, string activationKey, string computerKey, out string returnMsg, out EServerErrorCode errorCode)
        {
            returnMsg = string.Empty;
            errorCode = EServerErrorCode.NoError;
            if (ExceededOfflineDurationEx(activationKey, computerKey, ref returnMsg))
            {
                errorCode = EServerErrorCode.ConnectionToServer_MaxDaysOfflineExceeded;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The error reply for any exception of a server call: a web exception gives its status,
        /// any other its message.
        /// </summary>
        protected string ConstructErrorResponse(string message, Exception ex, string webServiceUrl)
        {
            if (ex is System.Net.WebException webException || ex == null)
                return ConstructErrorResponse(message, ex as System.Net.WebException, webServiceUrl, false);
            return ConstructErrorResponse(message + NormalizeMessage(GetBestMessage(ex)) + " -- ", (System.Net.WebException)null, webServiceUrl, false);
        }
    }
}
