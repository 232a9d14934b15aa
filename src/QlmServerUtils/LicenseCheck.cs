using System;
using PelreBex;
using QlmLicenseLib;

namespace QLM.Internal
{
    /// <summary>
    /// The console's own licence: the keys stored for it, their validation against the console's
    /// product (TelroNex.PRODUCT_ID, MAJOR_VERSION, MINOR_VERSION) and its status. A key that does
    /// not validate, or no key, leaves the console unlicensed; the calls that would reach the
    /// vendor's licence server are refused.
    /// </summary>
    public class LicenseCheck
    {
        private readonly QlmLicense license = new QlmLicense();
        private ELicenseStatus licenseStatus = ELicenseStatus.EKeyNotSet;

        public LicenseCheck() : this(false, false)
        {
        }

        public LicenseCheck(bool checkAtStartup, bool useProxy) : this(checkAtStartup, useProxy, false)
        {
        }

        public LicenseCheck(bool checkAtStartup, bool useProxy, bool reserved)
        {
            CheckAtStartup = checkAtStartup;
            UseProxy = useProxy;
            string activationKey = string.Empty, computerKey = string.Empty;
            try
            {
                license.DefineProduct(TelroNex.PRODUCT_ID, string.Empty, TelroNex.MAJOR_VERSION, TelroNex.MINOR_VERSION, string.Empty, string.Empty);
                // The console's product keys are not in the code: no older-format key (checked
                // with the empty encryption key) may pass.
                license.BackwardCompatible = false;
                license.ReadKeys(ref activationKey, ref computerKey);
            }
            catch (Exception ex)
            {
                // No stored key can be read: the console stays unlicensed.
                TelroNex.WriteException(ex, 5, "LicenseCheck");
            }
            ActivationKey = activationKey ?? string.Empty;
            ComputerKey = computerKey ?? string.Empty;
        }

        public QlmLicense License => license;
        public string ActivationKey { get; set; } = string.Empty;
        public string ComputerKey { get; set; } = string.Empty;
        public string UserKey { get; set; } = string.Empty;
        public string SerialKey { get; set; } = string.Empty;
        public bool CheckAtStartup { get; set; }
        public string DefaultWebServiceUrl { get => license.DefaultWebServiceUrl; set => license.DefaultWebServiceUrl = value; }

        public bool UseProxy { get; set; }
        public string ProxyAddress { get; set; } = string.Empty;
        public string ProxyUser { get; set; } = string.Empty;
        public string ProxyPassword { get; set; } = string.Empty;
        public bool ProxyBypassLocal { get; set; }
        public string ProxyBypassList { get; set; } = string.Empty;
        public int ProxyPort { get; set; } = -1;

        public ELicenseStatus LicenseStatus => licenseStatus;
        public EServerErrorCode ServerErrorCode { get; private set; }
        public bool IsLicenseNotSet => string.IsNullOrEmpty(ActivationKey) && string.IsNullOrEmpty(ComputerKey);
        public bool IsEvaluation => HasStatus(ELicenseStatus.EKeyDemo);
        public bool IsExpired => HasStatus(ELicenseStatus.EKeyExpired);
        public bool IsSubscription => false;
        public bool IsRestricted => !IsValid;

        private bool HasStatus(ELicenseStatus flag) => ((int)licenseStatus & (int)flag) == (int)flag;

        private bool IsValid =>
            (HasStatus(ELicenseStatus.EKeyPermanent) || HasStatus(ELicenseStatus.EKeyDemo))
            && ((int)licenseStatus & (int)(ELicenseStatus.EKeyInvalid | ELicenseStatus.EKeyProductInvalid | ELicenseStatus.EKeyVersionInvalid
                | ELicenseStatus.EKeyTampered | ELicenseStatus.EKeyMachineInvalid | ELicenseStatus.EKeyRevoked)) == 0;

        /// <summary>
        /// Validates the stored key (the computer key before the activation key) on this computer.
        /// </summary>
        public bool ValidateLicenseAtStartup(ref bool needsActivation, ref string message)
        {
            needsActivation = false;
            if (IsLicenseNotSet)
            {
                licenseStatus = ELicenseStatus.EKeyNotSet;
                message = "The license key is not set.";
                return false;
            }
            string key = string.IsNullOrEmpty(ComputerKey) ? ActivationKey : ComputerKey;
            message = license.ValidateLicenseEx2(key, Environment.MachineName, true, false);
            licenseStatus = license.GetStatus();
            needsActivation = string.IsNullOrEmpty(ComputerKey) || HasStatus(ELicenseStatus.EKeyNeedsActivation);
            bool valid = IsValid && !(IsExpired && IsEvaluation) && !HasStatus(ELicenseStatus.EKeyNeedsActivation);
            return valid;
        }

        public bool IsFeatureEnabled(int featureID)
        {
            return IsValid && license.IsFeatureEnabled(featureID);
        }

        public bool UpdateLastAccessedDate()
        {
            return false;
        }

        public string CheckPingUpdate(string webServiceUrl, int productID, int majorVersion, int minorVersion, ref string downloadUrl, ref string notes, ref string exception)
        {
            exception = "The license server is not available.";
            return string.Empty;
        }

        public string CheckUpdate(string webServiceUrl, string activationKey, string computerKey, int productID, int majorVersion, int minorVersion, ref string results, ref string downloadUrl, ref string notes, ref string exception)
        {
            exception = "The license server is not available.";
            return string.Empty;
        }

        public ILicenseInfo GetLicenseInfo(string webServiceUrl, string activationKey, ref string errorMessage)
        {
            errorMessage = "The license server is not available.";
            return null;
        }

        public IDashboardLicenseInfo GetDashboardLicenseInfo(string webServiceUrl, string activationKey, string computerKey, string computerID)
        {
            return null;
        }

        public bool CheckLicenseEx(string licenseKey, string computerID, ref string bindingID, ELicenseBinding binding, ref bool serviceProvider, ref string response)
        {
            serviceProvider = false;
            response = "The license server is not available.";
            return false;
        }
    }
}
