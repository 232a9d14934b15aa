using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;
using IsLicenseNet;
using PelreBex;

namespace QlmLicenseLib
{
    /// <summary>
    /// Exposes methods, properties and events used to get information on the license keys.
    /// </summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Internal Functions

        #region Encryption

        string DecodeText(string s)
        {
            // With multibyte support off, the text is always returned as is.
            if (enableMultibyte == false) return s;

            byte[] uB = System.Text.Encoding.UTF8.GetBytes(s);

            // If the UTF-8 byte count equals the character count, every character is single-byte
            // and the text is returned unchanged. Only text containing multibyte characters is
            // converted to Base64 of its UTF-8 bytes. For example, "abc" gives 3 bytes and is
            // unchanged.
            if (uB.Length == s.Length) return s;

            return Convert.ToBase64String(uB);
        }

        #endregion Encryption

        #endregion Internal Functions

        #region Public Methods

        bool HasValidRuntime => true;
        bool HasValidHost => true;

        bool AllowsActivation()
        {
            return true;
        }

        bool AllowsValidation()
        {
            return true;
        }

        /// <summary>
        /// A license status of 8 is the only value treated as not active. Every other status counts
        /// as active.
        /// </summary>
        bool IsNetLicenseActive => netLicenseMgr.LicenseStatus != 8;

        #region IQlmLicense members

        /// <summary>
        /// Specifies the engine used to get the license key information.
        /// </summary>
        public ELicenseEngineLibrary LicenseEngineLibrary
        {
            get { return licenseEngineLibrary; }

            // The setter ignores the assigned value and always stores DotNet.
            set { licenseEngineLibrary = ELicenseEngineLibrary.DotNet; }
        }        

        /// <summary>
        /// Name of the product as defined in your Quick License Manager account.
        /// The product name is not case sensitive.
        /// </summary>
        public string ProductName
        {
            get
            {
                return productName;
            }

            set
            {
                productName = value;
            }
        }

        /// <summary>
        /// This property is obsolete and should no longer be used. Use GetSDKLicense() instead.
        /// The license is returned by Quick License Manager after a successful product activation 
        /// if the Product Property > Metadata > License Model is set to SDK Mode.
        /// </summary>
        public string SdkLicense
        {
            set
            {
                // A null or empty value is stored unchanged. Otherwise one fixed substring is
                // removed from every position where it occurs before storing.
                if (string.IsNullOrEmpty(value) == false)
                    sdkLicense = value.Replace(StringTable.GetString2(778381), "");
                else
                    sdkLicense = value;
            }
        }

        /// <summary>
        /// Unique identifier of the computer. If not set, the
        /// identifier will be automatically computed.
        /// </summary>
        public string ComputerIdentifier
        {
            get
            {
                return computerID;
            }

            set
            {
                computerID = value;
            }
        }

        /// <summary>
        /// Set/Get the maximum number of days the application can stay offline since last successful online 
        /// activation or validation. If set to 0 then the off-line mode is disabled. If set to -1 then the 
        /// off-line mode is unlimited (Web-cache expiration in hours : 36500*24*60). 
        /// </summary>
        public int MaxDaysOffline
        {
            get
            {
                return maxDaysOffline;
            }

            set
            {
                maxDaysOffline = value;
            }
        }

        /// <summary>
        /// This property may be used if the main license is not Trial and a Trial License is installed. This 
        /// property overrides the Max Days Offline property when a Trial License is installed.
        /// This property should be used if the main license installed on a computer is a Trial License with a 
        /// very long trial period (I.e 1 year) and the MaxDaysOffline property has not been changed. The 
        /// property ValidateOnServer should be set to True. 
        /// </summary>
        public int MaxDaysOfflineDuringTrial
        {
            get
            {
                return maxDaysOfflineDuringTrial;
            }

            set
            {
                maxDaysOfflineDuringTrial = value;
            }
        }

        /// <summary>
        /// Enables/disables the timer. Set to True to control the maximum number of days the application 
        /// can stay offline. Set to False to disable the period control. 
        /// </summary>
        public bool MaxDaysOfflineTimerEnabled
        {
            get
            {
                return maxDaysOfflineTimerEnabled;
            }
            set
            {
                maxDaysOfflineTimerEnabled = value;
            }
        }

        /// <summary>
        /// Defines the operation to perform when the maximum offline number of days is reached: A Time-out event
        /// is triggered, and automatically when the OfflinePeriodExceededAction is set to start a trial period and
        /// a Trial License is installed on a computer. 
        /// </summary>
        public EOfflinePeriodExceededAction OfflinePeriodExceededAction
        {
            get
            {
                return offlinePeriodExceededAction;
            }
            set
            {
                offlinePeriodExceededAction = value;
            }
        }

        /// <summary>
        /// Set the value True to verify the uniqueness of the license key during the validation process. 
        /// Quick License Manager checks if the product was activated on more than one computer
        /// with the same license key. If the Quick License Manager does not allow the product to be 
        /// activated more than once with the key then the value MUST be set to True.
        /// </summary>
        public bool ValidateOnServer
        {
            get
            {
                return validateOnServer;
            }

            set
            {
                // The cached license info is reset only on a real change of this flag. Assigning
                // the current value again does nothing.
                if (validateOnServer != value)
                {
                    validateOnServer = value;
                    ClearValidationResults();
                }                
            }
        }

        /// <summary>
        /// Set PublishAnalytics to True to collect analytics data about product usage and publish it to 
        /// Quick License Manager.
        /// </summary>
        public bool PublishAnalytics
        {
            get
            {
                return publishAnalytics;
            }
            set
            {
                publishAnalytics = value;
            }
        }

        /// <summary>
        /// Set Download License File to True to allow downloading the license file
        /// when the product is activated or validated. The license file is stored in 
        /// AppData\Bratelor\Quick License Manager folder. 
        /// </summary>
        public bool DownloadLicenseFile
        {
            get
            {
                return downloadLicenseFile;
            }
            set
            {
                downloadLicenseFile = value;
            }
        }

        /// <summary>
        /// Set Download Product Properties to True to cache the product property values which 
        /// are not encrypted.
        /// </summary>
        public bool DownloadProductProperties
        {
            get
            {
                return downloadProductProperties;
            }
            set
            {
                downloadProductProperties = value;
            }
        }

        /// <summary>
        /// Set this property to define the signing authority (RSA public key) to use when validating 
        /// signed data returned from Quick License Manager. Typically, there is no need to use this 
        /// property since the RSA public key defined in the Quick License Manager Production account 
        /// Settings tab is used. However, the property must be used when working with an older Qlm Server.
        /// </summary>
        public string RsaPublicKey
        {
            get
            {
                return rsaPublicKey;
            }
            set
            {
                rsaPublicKey = value;
            }
        }

        /// <summary>
        /// Use this property to set the old Rsa public keys that need to be used to validate the signature 
        /// of the data returned by Qlm.
        /// </summary>
        public string PreviousRsaPublicKeys
        {
            get
            {
                return previousRsaPublicKeys;
            }
            set
            {
                previousRsaPublicKeys = value;
            }
        }

        /// <summary>
        /// This property is obsolete. Use previousRsaPublicKeys instead.
        /// </summary>
        public string PreviousPublicKeys
        {
            get
            {
                return previousPublicKeys;
            }
            set
            {
                previousPublicKeys = value;
            }
        }

        /// <summary>
        /// For licensing libraries which actually shipped as DLL (i.e AxLicense-Qlm.DLL, QlmLicense.DLL), calculates 
        /// and validates the CRC of the file on a process attach event. Ensures that the code has been tampered by a 
        /// patch or a change on the code that compute this CRC. 
        /// </summary>
        public bool ValidateDllIntegrity
        {
            get
            {
                return validateIntegrity;
            }
            set
            {
                validateIntegrity = value;                
            }
        }

        /// <summary>
        /// The application version number in the xxx.xxx.xxx format used by Quick License Manager to reactivate all 
        /// of the application's online Activation and Trial License keys with the new version number.
        /// This property should only be used when the number of the application's version is no set in the properties 
        /// of the linker in Visual Studio.
        /// When this property is not set the version number of the application or dll calling the Qlm License Sdk is used.
        /// When a new application update is released with a new version number set in the properties of the linker, 
        /// the value of the property Current Version in your Quick License Manager Online account must be set to the 
        /// new application version number to reactivate all of your users application online activation key computer keys.
        /// </summary>
        public string ApplicationVersion
        {
            get
            {
                // When no version was set, the entry assembly's version is returned. The stored
                // value is returned only if that lookup yields nothing or throws.
                if (string.IsNullOrEmpty(applicationVersion))
                {
                    try
                    {
                        System.Reflection.Assembly a = System.Reflection.Assembly.GetEntryAssembly();
                        // GetEntryAssembly can return null, for example when called from unmanaged
                        // code. In that case the lookup falls through to the stored value.
                        if (a != null)
                        {
                            System.Reflection.AssemblyName asmName = a.GetName();
                            if (asmName != null)
                            {
                                if (asmName.Version != null)
                                {
                                    return asmName.Version.ToString();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed lookup is logged and not rethrown. The getter then returns the
                        // stored value, which may be null or empty.
                        LogEvent(1, 640, StringTable.GetString2(778304), StringTable.GetString2(778302) + ex.Message);
                    }
                }

                return applicationVersion;
            }
            set
            {
                applicationVersion = value;
            }
        }

        /// <summary>
        /// Period in minutes at which the value of the MaxDaysOffline property and when
        /// the offline timer, if enabled, is reset.
        /// </summary>
        public int QlmTimerFrequency
        {
            get
            {
                return qlmTimerFrequency;
            }
            set
            {
                // For non-cloud licenses without the Windows service offline reset, any value
                // below minTimerFrequencyHostedServers is raised to that minimum. The clamp runs
                // before the change check, so a too-small value that clamps to the current
                // frequency causes no reset.
                if (IsCloudBased == false && ResetWindowServiceOffline == false)
                {
                    if (value < minTimerFrequencyHostedServers) value = minTimerFrequencyHostedServers;
                }
                else
                {
                    // Cloud-based licenses and the Windows service offline reset use a floor of 60
                    // minutes, except that -1 passes through unchanged. For example, 15 becomes
                    // 60, while -1 stays -1.
                    if (value < 60 && value != -1 && ResetWindowServiceOffline == false) value = 60;                    
                }

                // ResetLicenseInfo is called only when the stored frequency actually changes.
                // Setting the same value again leaves the cached license info intact.
                if (value != qlmTimerFrequency)
                {
                    qlmTimerFrequency = value;
                    ClearValidationResults();
                }
            }
        }

        /// <summary>
        /// Period in minutes after which the server timer initiates a call to update the LicenseData.xml file located 
        /// in the Qlm folder of your Bratelor application.
        /// </summary>
        public int QlmTimerDelayStart
        {
            get { return qlmTimerDelayStart; }
            set
            {
                // ResetLicenseInfo runs only when the delay actually changes.
                if (value != qlmTimerDelayStart)
                {
                    qlmTimerDelayStart = value;
                    ClearValidationResults();
                }
            }
        }

        #endregion IQlmLicense members

        /// <summary>
        /// Disposes any running revalidation timer and, when allowed, starts a new one from the
        /// current delay and frequency settings.
        /// </summary>
        void RestartQlmTimer()
        {
            try
            {
                // Kill current timmer if any
                if (qlmTimer != null)
                {
                    // Disposal failures are swallowed so that a broken old timer cannot prevent a
                    // new one from being created.
                    try
                    {
                        qlmTimer.Dispose();
                    }
                    catch
                    {

                    }
                }

                // The timer is only created when server validation is on and the frequency is not
                // -1. Either condition leaving it off means the old timer is disposed and no new
                // one replaces it, so no periodic revalidation runs.
                if (qlmTimerFrequency != -1 && validateOnServer == true)
                {
                    // Minutes are converted to milliseconds with int arithmetic. For example, a
                    // delay of 5 minutes gives 300000 ms, and a frequency of 60 minutes gives
                    // 3600000 ms.
                    int qlmTimerDelayStartMs = qlmTimerDelayStart * 1000 * 60;
                    int qlmTimerFrequencyMs = 0;
                    qlmTimerFrequencyMs = qlmTimerFrequency * 1000 * 60;

                    LogEvent(4, 600, StringTable.GetString2(778741), string.Format(StringTable.GetString2(778723),
                        qlmTimerDelayStartMs, qlmTimerFrequencyMs, qlmTimerFrequency));

                    // The first tick fires after the delay and then repeats every frequency
                    // period. The timer reference is replaced here so the next restart disposes
                    // this one.
                    qlmTimer = new System.Threading.Timer(QlmTimerEvent, this,
                        qlmTimerDelayStartMs, qlmTimerFrequencyMs);
                }
            }
            catch (Exception ex)
            {
                LogEvent(1, 605, StringTable.GetString2(778741), string.Format(StringTable.GetString2(778626),
                    qlmTimerDelayStart, qlmTimerFrequency, ex.Message));
            }
        }

        #region Newly added methods

        /// <summary>
        /// Returns the activation license type.
        /// </summary>
        public ELicenseType GetActivationLicenseTypeFromLicenseModel(ELicenseModel licenseModel, string engineVersion)
        {            
            ELicenseType lt = ELicenseType.Undefined;

            // Only one engine version, compared case-insensitively using the current culture, gets
            // the specific activation types. Any other engine version, including null, falls back
            // to the coarse mapping below.
            if (System.String.Compare(engineVersion, StringTable.GetString2(778543), StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                switch (licenseModel)
                {
                    case ELicenseModel.permanent:
                        lt = ELicenseType.Activation;
                        break;

                    case ELicenseModel.permanent_cloud:
                        lt = ELicenseType.PermanentCloudActivation;
                        break;

                    case ELicenseModel.subscription:
                        lt = ELicenseType.SubscriptionActivation;
                        break;

                    case ELicenseModel.trial:
                        lt = ELicenseType.TrialActivation;
                        break;

                    case ELicenseModel.subscription_floating:
                        lt = ELicenseType.SubscriptionFloatingActivation;
                        break;
                        
                    case ELicenseModel.subscription_cloud:
                        lt = ELicenseType.SubscriptionCloudActivation;
                        break;

                    case ELicenseModel.trial_cloud:
                        lt = ELicenseType.TrialCloudActivation;
                        break;

                    case ELicenseModel.trial_floating:
                        lt = ELicenseType.TrialFloatingActivation;
                        break;

                    case ELicenseModel.permanent_floating:
                        lt = ELicenseType.PermanentFloatingActivation;
                        break;

                    // For the matching engine version, an unknown model maps to Activation, so the
                    // fallback switch below is skipped.
                    default:
                        lt = ELicenseType.Activation;
                        break;
                }
            }

            // This is the fallback for other engine versions. All permanent variants collapse to
            // Activation, and every trial or subscription variant collapses to TrialActivation.
            if (lt == ELicenseType.Undefined)
            {
                switch (licenseModel)
                {
                    case ELicenseModel.permanent:                            
                    case ELicenseModel.permanent_floating:
                    case ELicenseModel.permanent_cloud:
                        lt = ELicenseType.Activation;
                        break;

                    case ELicenseModel.trial:
                    case ELicenseModel.subscription:
                    case ELicenseModel.trial_floating:
                    case ELicenseModel.subscription_floating:
                    case ELicenseModel.trial_cloud:
                    case ELicenseModel.subscription_cloud:                            
                        lt = ELicenseType.TrialActivation;
                        break;
                }
            }

            // A model that neither switch recognises ends up as Activation, so the result is never
            // Undefined.
            if (lt == ELicenseType.Undefined)
                lt = ELicenseType.Activation;

            return lt;
        }

        /// <summary>
        /// Returns the computer key license type.
        /// </summary>
        public ELicenseType GetComputerKeyLicenseTypeFromLicenseModel(ELicenseModel licenseModel, string engineVersion)
        {            
            ELicenseType lt = ELicenseType.Undefined;

            // This compares against a different engine version string than the activation mapping
            // does. Only an exact case-insensitive match gets the specific computer key types.
            if (System.String.Compare(engineVersion, StringTable.GetString2(786148), StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                switch (licenseModel)
                {
                    case ELicenseModel.permanent:
                        lt = ELicenseType.PermanentComputerKey;
                        break;

                    case ELicenseModel.subscription:
                        lt = ELicenseType.SubscriptionComputerKey;
                        break;
                        
                    case ELicenseModel.subscription_cloud:
                        lt = ELicenseType.SubscriptionCloudComputerKey;
                        break;

                    case ELicenseModel.permanent_cloud:
                        lt = ELicenseType.PermanentCloudComputerKey;
                        break;

                    case ELicenseModel.trial_cloud:
                        lt = ELicenseType.TrialCloudComputerKey;
                        break;

                    case ELicenseModel.permanent_floating:
                        lt = ELicenseType.PermanentFloatingComputerKey;
                        break;

                    case ELicenseModel.trial_floating:
                        lt = ELicenseType.TrialFloatingComputerKey;
                        break;

                    case ELicenseModel.trial:
                        lt = ELicenseType.TrialComputerKey;
                        break;

                    case ELicenseModel.subscription_floating:
                        lt = ELicenseType.SubscriptionFloatingComputerKey;
                        break;

                    // For the matching engine version, an unknown model maps to
                    // PermanentComputerKey.
                    default:
                        lt = ELicenseType.PermanentComputerKey;
                        break;
                }
            }

            // This is the fallback for other engine versions. Permanent variants become
            // PermanentComputerKey, and trial or subscription variants become TrialComputerKey.
            if (lt == ELicenseType.Undefined)
            {
                switch (licenseModel)
                {
                    case ELicenseModel.permanent:
                    case ELicenseModel.permanent_floating:
                    case ELicenseModel.permanent_cloud:
                        lt = ELicenseType.PermanentComputerKey;
                        break;

                    case ELicenseModel.trial:
                    case ELicenseModel.subscription:
                    case ELicenseModel.trial_floating:
                    case ELicenseModel.subscription_floating:
                    case ELicenseModel.trial_cloud:
                    case ELicenseModel.subscription_cloud:
                        lt = ELicenseType.TrialComputerKey;
                        break;
                }
            }

            // Unlike the activation mapping, an unrecognised model here defaults to
            // TrialComputerKey rather than a permanent type.
            if (lt == ELicenseType.Undefined)
                lt = ELicenseType.TrialComputerKey;

            return lt;
        }

        /// <summary>
        /// Returns a value indicating if the license model only allows trial license keys.
        /// </summary>
        public bool IsLicenseModelATrialLicense(ELicenseModel licenseModel)
        {
            // This instance method only forwards to the static check, so both always agree.
            return QlmLicense.IsLicenseModelTrialLicense(licenseModel);
        }

        /// <summary>
        /// Returns a value indicating if the license model only allows trial license keys.
        /// </summary>
        public static bool IsLicenseModelTrialLicense(ELicenseModel licenseModel)
        {
            // Only the three trial variants return true. Subscription models count as not trial
            // here even though the fallback mappings treat them as trial.
            switch (licenseModel)
            {
                case ELicenseModel.trial:                
                case ELicenseModel.trial_cloud:
                case ELicenseModel.trial_floating:
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Returns a value indicating if the license model only allows subscription license keys.
        /// </summary>
        public bool IsLicenseModelASubscriptionLicense(ELicenseModel licenseModel)
        {
            // This instance method only forwards to the static check.
            return QlmLicense.IsLicenseModelSubscriptionLicense(licenseModel);
        }

        /// <summary>
        /// Returns a value indicating if the license model only allows subscription license keys.
        /// </summary>
        public static bool IsLicenseModelSubscriptionLicense(ELicenseModel licenseModel)
        {
            // Only the three subscription variants return true.
            switch (licenseModel)
            {
                case ELicenseModel.subscription:                
                case ELicenseModel.subscription_cloud:
                case ELicenseModel.subscription_floating:
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Returns a value indicating if the license model only allows permanent license keys.
        /// </summary>
        public bool IsLicenseModelAPermanentLicense(ELicenseModel licenseModel)
        {
            // This instance method only forwards to the static check.
            return QlmLicense.IsLicenseModelPermanentLicense(licenseModel);
        }

        /// <summary>
        /// Returns a value indicating if the license model only allows permanent license keys.
        /// </summary>
        public static bool IsLicenseModelPermanentLicense(ELicenseModel licenseModel)
        {
            // Only the three permanent variants return true. Any other value, including an
            // undefined one, returns false.
            switch (licenseModel)
            {                
                case ELicenseModel.permanent:
                case ELicenseModel.permanent_cloud:
                case ELicenseModel.permanent_floating:
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Returns a value indicating if the license model allows to activate and validate the product using cloud licenses.
        /// </summary>
        public bool IsLicenseModelACloudLicense(ELicenseModel licenseModel)
        {
            // This instance method only forwards to the static cloud check.
            return QlmLicense.IsLicenseModelCloudLicense(licenseModel);
        }

        #endregion Newly added methods

        #endregion Public Methods

    }
}
