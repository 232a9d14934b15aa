using QlmLicenseLib;

namespace QlmServerUtils
{
    /// <summary>
    /// Common license validator.
    /// </summary>
    public partial class LicenseValidator
    {
        public QlmLicense license = new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);

        public LicenseValidator(QlmProduct product, bool allowGenericKeys)
        {
            license = new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);

            // Copies the product identity into the license before generic-key permission is written.
            license.DefineProduct(product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID);
            license.AllowGenericKeys = allowGenericKeys;
        }

        string activationKeyDummy;
        string computerKeyDummy;
        /// <summary>
        /// Validate licensing at software startup
        /// </summary>
        /// <param name="computerID">computer id</param>
        /// <param name="errorMsg">error message</param>
        public bool ValidateLicenseAtStartup(string computerID, ref bool needsActivation, ref string errorMsg)
        {
            errorMsg = string.Empty;	//Cleanup any error messages local to this method

            activationKeyDummy = string.Empty;
            computerKeyDummy = string.Empty;
            // Keys read from the stored license are kept in fields, so concurrent calls on one
            // instance overwrite each other.
            license.ReadKeys(ref activationKeyDummy, ref computerKeyDummy);

            needsActivation = false;
            return IsLicensingOk(activationKeyDummy, computerKeyDummy, computerID, ref needsActivation, ref errorMsg);
        }

        /// <summary>
        /// Validate licensing.
        /// </summary>
        public bool ValidateLicense(string activationKey, string computerKey, string computerID, ref bool needsActivation, ref string message)
        {
            return IsLicensingOk(activationKey, computerKey, computerID, ref needsActivation, ref message);
        }

        /// <summary>
        /// Validate licensing only if license nStatus is acceptable.
        /// </summary>
        /// <param name="ignoreExpiredLicense">ignore the fact that maintenance license is expired.</param>
        public bool ValidateLicense(string activationKey, string computerKey, string computerID, bool ignoreExpiredLicense, bool blockOlderVersion, ref bool needsActivation, ref string message, out int nStatus)
        {
            string key = string.Empty;
            // A computer-bound key takes priority; the activation key is used only when no
            // computer key is supplied.
            if (string.IsNullOrEmpty(computerKey))
                key = activationKey;
            else
                key = computerKey;

            needsActivation = false;
            // Holds 8 only until GetLicenseStatus returns; the status read from the license always
            // replaces it.
            nStatus = 8;
            message = license.ValidateLicenseEx2(key, computerID, true, true);
            nStatus = (int)(license.GetStatus());
            // Any of these flags rejects outright; flag 32 rejects only when blockOlderVersion is
            // set.
            if (nVal1StartsWithnVal2(nStatus, 8) ||
                nVal1StartsWithnVal2(nStatus, 16) ||
                nVal1StartsWithnVal2(nStatus, 256) ||
                nVal1StartsWithnVal2(nStatus, 128) ||
                (nVal1StartsWithnVal2(nStatus, 32) && blockOlderVersion) )
                return false;
            // With flag 4 set, flag 64 rejects unless ignoreExpiredLicense is true.
            if (nVal1StartsWithnVal2(nStatus, 4))
            {
                if (!ignoreExpiredLicense
                    && nVal1StartsWithnVal2(nStatus, 64)
                    )
                    return false;
                return true;
            }
            // Without flag 4, either flag 2 or 512 accepts; any other status rejects.
            if (nVal1StartsWithnVal2(nStatus, 2)
                || nVal1StartsWithnVal2(nStatus, 512))
                return true;
            return false;
        }
        /// <summary>
        /// A key is needed, and it must validate; an activation key without a computer key that
        /// does not validate needs activation.
        /// </summary>
        private bool IsLicensingOk(string activationKey, string computerKey, string computerID, ref bool needsActivation, ref string message)
        {
            if (string.IsNullOrEmpty(activationKey) && string.IsNullOrEmpty(computerKey))
            {
                message = "No license key.";
                return false;
            }
            bool ok = ValidateLicense(activationKey, computerKey, computerID, false, false, ref needsActivation, ref message, out int nStatus);
            needsActivation = !ok && string.IsNullOrEmpty(computerKey);
            return ok;
        }

        /// <summary>
        /// True when one value is a bit-subset of the other, not only when nVal2's bits are set.
        /// For example nStatus 0 matches every flag because 0 &amp; n equals 0, and nStatus 4
        /// matches flag 6 since 4 &amp; 6 equals 4.
        /// </summary>
        private bool nVal1StartsWithnVal2(int nVal1, int nVal2)
        {
            if ((nVal1 & nVal2) == nVal1 || (nVal1 & nVal2) == nVal2)
                return true;
            return false;
        }
    }
}
