using System;

namespace QlmLicenseLib
{
    /// <summary>
    /// The members the activation wizard (QlmControls/v10) calls to keep and re-check the keys it
    /// received. Each validates through the key core: nothing here makes a key usable that the
    /// validation refuses.
    /// </summary>
    public partial class QlmLicense
    {
        /// <summary>Whether the wizard shows the warnings a validation gives (errors are always shown).</summary>
        public bool ShowWarnings { get; set; } = true;

        /// <summary>Whether the wizard shows the error messages of a failed step.</summary>
        public bool ShowErrorMessages { get; set; } = true;

        /// <summary>
        /// Keeps the keys the server returned: they are validated for this computer first (the
        /// computer key, else the activation key) and stored only when that validation gives a
        /// usable licence. On failure message holds the reason.
        /// </summary>
        public bool SaveLicense(string activationKey, string computerKey, string computerID, ref string message)
        {
            if (!ValidateKeyPair(activationKey, computerKey, computerID, ref message))
            {
                return false;
            }
            if (!StoreKeysEx(activationKey, computerKey, out bool userLevelResult, out bool machineLevelResult, out string errorMessage))
            {
                message = errorMessage;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the saved keys again on this computer (the computer ID of the last validation).
        /// A refused key is an error, not a warning; the e-mail is the one the keys were activated for.
        /// </summary>
        public bool ValidateLicenseKeys(string activationKey, string computerKey, string email, ref bool isWarning, ref bool silent, ref string errorMessage)
        {
            isWarning = false;
            return ValidateKeyPair(activationKey, computerKey, computerID, ref errorMessage);
        }

        /// <summary>
        /// Validates the computer key, else the activation key, for the computer; on refusal message holds the reason.
        /// </summary>
        private bool ValidateKeyPair(string activationKey, string computerKey, string computerID, ref string message)
        {
            string key = string.IsNullOrEmpty(computerKey) ? activationKey : computerKey;
            if (string.IsNullOrEmpty(key))
            {
                message = Res.GetString("EmptyResponse");
                return false;
            }
            string validation = ValidateLicenseEx(key, computerID);
            if (!IsValid())
            {
                message = validation;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the last validation gave a usable licence (IsValid) of the given, defined type.
        /// </summary>
        public bool IsLicenseTypeValid(ELicenseType licenseType)
        {
            return licenseType != ELicenseType.Undefined
                && Enum.IsDefined(typeof(ELicenseType), licenseType)
                && LicenseType == licenseType
                && IsValid();
        }

        /// <summary>
        /// Validates the keys stored on this computer (the computer key, else the activation key)
        /// and tells whether they give a usable licence of the given type. The keys are checked
        /// locally: the server's own validation is ValidateLicenseOnServer's.
        /// </summary>
        public bool ValidateOffline(ELicenseType licenseType)
        {
            string activationKey = string.Empty, computerKey = string.Empty;
            if (!ReadKeys(ref activationKey, ref computerKey))
                return false;
            string key = string.IsNullOrEmpty(computerKey) ? activationKey : computerKey;
            if (string.IsNullOrEmpty(key))
                return false;
            ValidateLicenseEx(key, computerID);
            return IsLicenseTypeValid(licenseType);
        }

        /// <summary>The stored licence's validation for the wizard (the same local check as ValidateOffline).</summary>
        public bool Validate(ELicenseType licenseType)
        {
            return ValidateOffline(licenseType);
        }
    }
}
