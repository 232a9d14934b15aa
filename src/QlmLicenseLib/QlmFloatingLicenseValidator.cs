using System;

namespace QlmLicenseLib
{
    /// <summary>
    /// Validates the key registered in a floating licence store with the node's QlmLicense
    /// (the product defined on it), as QlmFloatingBase and its managers call it.
    /// </summary>
    public class QlmFloatingLicenseValidator
    {
        public enum VersionHandling
        {
            AllowOlderVersion
        }

        private readonly Action<string> logError;
        private readonly Action<string> logMessage;

        public QlmFloatingLicenseValidator(QlmLicense license)
            : this(license, VersionHandling.AllowOlderVersion, null, null)
        {
        }

        public QlmFloatingLicenseValidator(QlmLicense license, VersionHandling versionHandling, Action<string> logError, Action<string> logMessage)
        {
            License = license;
            Handling = versionHandling;
            this.logError = logError;
            this.logMessage = logMessage;
            if (license != null)
            {
                MajorVersion = license.MajorVersion;
                MinorVersion = license.MinorVersion;
            }
        }

        /// <summary>
        /// A validator for the version registered in a floating licence database.
        /// </summary>
        public QlmFloatingLicenseValidator(QlmLicense license, VersionHandling versionHandling, int majorVersion, int minorVersion)
            : this(license, versionHandling, null, null)
        {
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
        }

        public QlmLicense License { get; set; }

        public VersionHandling Handling { get; set; }

        /// <summary>
        /// The version registered with the floating licence.
        /// </summary>
        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        public bool AllowDifferentVersions { get; set; }

        /// <summary>
        /// Reads the keys stored on this computer and validates them.
        /// </summary>
        public bool ValidateLicenseAtStartup(string computerID, ref bool needsActivation, ref string errorMessage)
        {
            string activationKey = string.Empty;
            string computerKey = string.Empty;
            License.ReadKeys(ref activationKey, ref computerKey);
            bool result = ValidateLicense(activationKey, computerKey, computerID, out needsActivation, out errorMessage);
            return result;
        }

        /// <summary>
        /// The computer key is validated when there is one, else the activation key; a key that is
        /// invalid, for another product, tampered, bound to another computer, revoked or expired
        /// is refused, and so is one for another version unless other versions are allowed.
        /// </summary>
        public bool ValidateLicense(string activationKey, string computerKey, string computerID, out bool needsActivation, out string errorMessage)
        {
            needsActivation = false;
            errorMessage = string.Empty;
            if (License == null)
            {
                errorMessage = Resources.Error_FloatingRegKeyNotFoundInDbFile;
                return false;
            }
            string key = string.IsNullOrEmpty(computerKey) ? activationKey : computerKey;
            if (string.IsNullOrEmpty(key))
            {
                errorMessage = Resources.Error_FloatingRegKeyNotFoundInDbFile;
                return false;
            }
            errorMessage = License.ValidateLicenseEx(key, computerID);
            ELicenseStatus status = License.GetStatus();
            const ELicenseStatus refused = ELicenseStatus.EKeyInvalid | ELicenseStatus.EKeyProductInvalid | ELicenseStatus.EKeyTampered |
                ELicenseStatus.EKeyMachineInvalid | ELicenseStatus.EKeyRevoked | ELicenseStatus.EKeyExpired;
            bool valid = (status & refused) == 0 && (status & (ELicenseStatus.EKeyPermanent | ELicenseStatus.EKeyDemo)) != 0;
            if (valid && (status & ELicenseStatus.EKeyVersionInvalid) != 0 && !AllowDifferentVersions && Handling != VersionHandling.AllowOlderVersion)
                valid = false;
            needsActivation = (status & ELicenseStatus.EKeyNeedsActivation) != 0 && string.IsNullOrEmpty(computerKey);
            if (valid)
                logMessage?.Invoke(errorMessage);
            else
                logError?.Invoke(errorMessage);
            return valid;
        }
    }
}
