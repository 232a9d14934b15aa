/*
 * Wraps a managed license engine (IsLicenseNet.LicenceManager) in a COM-visible class that creates
 * license keys, validates them and reports their status. DefineProduct must run first: it records
 * the product, persistence key and encryption key locally and in the engine, and ValidateLicense
 * returns an empty string until it has. Before a key is created or validated, the computer ID is
 * reduced to one trimmed upper-case form, so both sides compare the same text. Validation can
 * first check the Authenticode signature of this library and, when the engine rejects a key, can
 * fall back to version rules. A log file path shared by all instances is resolved once from the
 * registry or from the executable's location. CopySettingsFrom and CloneLicense give a second
 * instance the same settings so it can validate without touching this one's state.
 */
using System;

using Microsoft.Win32;



using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;


using System.Text;
using System.Threading;

using System.IO;

using System.Management;
using System.Security.Cryptography;
using Newtonsoft.Json;
using IsLicenseNet;
using PelreBex;
using System.Net.Mail;


namespace QlmLicenseLib
{
    [Serializable]
    [ProgId("Bratelor.QlmLicense")]
    [Guid("767AB2C7-C527-42C4-9874-8FCABD40B755")]
    [ComVisible(true)]
    [ToolboxItem(false)]
    public partial class QlmLicense : IDisposable, IQlmLicense
    {
        public const uint DEF_BOXEDAPPSDK_OPTION__INHERIT_OPTIONS = 8;

        /// <summary>
        /// Engine version written into engineVersion and qlmVersions by the parameterless
        /// constructor.
        /// </summary>
        public const String QLM_ENGINE_VERSION = "6.0.00";

        /// <summary>
        /// Starts as a one-element array holding QLM_ENGINE_VERSION; CopySettingsFrom assigns the
        /// same array reference to the copy, so both instances share it.
        /// </summary>
        private string[] qlmVersions;
        private const string THIS_MODULE = "QlmLicenseLib";
        /// <summary>
        /// Set by Dispose(bool) so a second Dispose call does nothing.
        /// </summary>
        private bool disposed;
        private IntPtr licenseMgr;
        /// <summary>
        /// Does the work behind every create, validate and status call here; the constructor
        /// creates it and CloneLicense replaces it on the clone with a copy of the product
        /// definition.
        /// </summary>
        private IsLicenseNet.LicenceManager netLicenseMgr;
        private IntPtr islicensedll;
        private bool readKeysTryDecryptFirst;
        private bool debugMode;
        /// <summary>
        /// Set only by DefineProduct and read through IsProductDefined; while false,
        /// ValidateLicense returns an empty string without asking the engine.
        /// </summary>
        private bool productDefinedWithDotNetLib;
        private ELicenseEngineLibrary licenseEngineLibrary;
        protected EComputerType myComputerType;
        /// <summary>
        /// When true, ValidateLicense runs VerifyIntegrity before anything else and stops with its
        /// status text on failure.
        /// </summary>
        private bool validateIntegrity;
        private bool write32bitRegistryEntries;
        /// <summary>
        /// Holds the persistence key passed to DefineProduct.
        /// </summary>
        private string guid;
        private string encryptionKey;
        private string defaultWebServiceUrl;
        private string engineVersion;
        private string overrideEncryptionKey;
        private DateTime dtMin;
        private bool verifyTrust;
        /// <summary>
        /// When true, a key the engine rejects goes through the engine-version and previous-version
        /// checks in ValidateLicense.
        /// </summary>
        private bool backwardCompatible;
        private bool limitTerminalServerInstances;
        private bool favorMachineLevelLicenseKey;
        /// <summary>
        /// Returned by IsQlmRequestLicenseKeyForVersions.
        /// </summary>
        private bool readPreviousVersionKeys;
        private bool readIsLicensePathFromRegistry;
        private EStoreKeysTo storeKeysTo;
        private EStoreKeysOptions storeKeysOption;
        private string storeKeysCommonDataFolder;
        private string storeKeysCommonDataFilename;
        /// <summary>
        /// Static, so the path and the writer below are shared by every instance in the process;
        /// Dispose on any instance closes and clears the writer for all of them.
        /// </summary>
        private static string qlmLogFile;
        private static StreamWriter qlmLogWriter;
        private bool serverLicenseValid;
        private bool throwExceptionOnMissingDll;
        private bool enableMultibyte;
        private int maxDaysOffline;
        private int maxDaysOfflineDuringTrial;
        private bool maxDaysOfflineTimerEnabled;
        private int maxServerSideValidationFrequency;
        private bool enforceServerSideValidationFrequency;
        private DateTime lastSuccessfulServerSideValidation;
        private EOfflinePeriodExceededAction offlinePeriodExceededAction;
        private bool validateOnServer;
        private bool publishAnalytics;
        private string rsaPublicKey;
        private string previousRsaPublicKeys;
        private string previousPublicKeys;
        private string applicationVersion;
        private bool downloadLicenseFile;
        private bool downloadProductProperties;
        private string pingDateFormat;
        private string overrideKeyStoreRegistry;
        private string licenseFilePath;
        private string productPropertiesFilePath;
        private int[] FEATURES;
        private System.Security.SecureString ssLanguageEncoding;
        private QlmEncryptionAlgorigthm encryptionAlgorithm;
        private int exeWrapperShowWizardBeforeExpiry;
        private bool loadDllFromMemory;
        private bool registrationFreeAssembly;
        private bool favorLoadDllFromMemory;
        private bool disableExtractDllToDisk;
        private bool enableFastPing;
        private int floatingLicenseMaxOfflineDuration;
        private string floatingLicenseDbPath;
        private bool simulateNoConnectivity;
        private string sdkLicense;
        private QlmHardware qlmHardware;
        /// <summary>
        /// Always stored in the UnifyHardwareID form by SetMachineID; GetValidationComputerID falls
        /// back to it when no computer ID is passed.
        /// </summary>
        private string computerID;
        private string licenseBindingPerFeature;
        /// <summary>
        /// Sortable date and time layouts; for example, 5 past 2 in the afternoon on 3 March 2021
        /// is "2021-03-03 14:05:00" in DATE_FORMAT and "2021-03-03 14:05" in RETURN_DATE_FORMAT.
        /// </summary>
        public const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
        public const string DATE_ONLY_FORMAT = "yyyy-MM-dd";
        public const string TIME_ONLY_FORMAT = "HH:mm:ss";
        public const string RETURN_DATE_FORMAT = "yyyy-MM-dd HH:mm";
        private System.Threading.Timer qlmTimer;
        private static bool inTimerCallback;
        private int qlmTimerFrequency;
        private int qlmTimerDelayStart;
        private int minTimerFrequencyHostedServers;
        private int maxServerSideValidationFrequencyHostedServers;
        private int communicationProtocolType;
        protected bool unicodeEncryptionEncoding;
        /// <summary>
        /// Backing delegate of OfflinePeriodExceeded_Event, changed only by the compare-and-swap
        /// loops in its accessors.
        /// </summary>
        private OfflinePeriodExceeded_EventHandler offlinePeriodExceededHandler;
        private ELicenseBinding licenseBinding;
        private string evaluationLicenseKey;
        private int maxCompressedDataChunk;
        private ulong[] fileSignatures;
        private string[] IDE_ENVIRONMENTS;
        private string[] ALLLOWED_IDE_ENVIRONMENTS;
        private static ELicenseModel[] v6LicenseModels;
        private static string[] hostedServers = new string[0];
        private QlmOfflinePeriodExceededCallback offlinePeriodExceededCallack;

        /// <summary>
        /// Win32 imports: IsDebuggerPresent reports whether a debugger is attached to this process,
        /// and CheckRemoteDebuggerPresent writes the same answer for the given process handle into
        /// its ref argument.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "IsDebuggerPresent", ExactSpelling = true, CharSet = CharSet.Auto)]
        internal static extern bool IsDebuggerPresent();

        [DllImport("kernel32.dll", EntryPoint = "CheckRemoteDebuggerPresent", ExactSpelling = true, SetLastError = true)]
        private static extern bool CheckRemoteDebuggerPresent(IntPtr hProcess, ref bool isDebuggerPresent);

        /// <summary>
        /// Standard dispose pattern: releases resources through Dispose(true), then removes the
        /// object from finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public event OfflinePeriodExceeded_EventHandler OfflinePeriodExceeded_Event
        {
            // Lock-free subscribe: combines the new handler with the list just read and stores the
            // result only if the field still holds that list; if another thread changed it first,
            // the loop retries with the newer list, so no concurrent subscription is lost.
            add
            {
                OfflinePeriodExceeded_EventHandler current = offlinePeriodExceededHandler;
                OfflinePeriodExceeded_EventHandler original;
                do
                {
                    original = current;
                    OfflinePeriodExceeded_EventHandler combined = (OfflinePeriodExceeded_EventHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref offlinePeriodExceededHandler, combined, original);
                }
                while (current != original);
            }
            // Same retry loop as add; Delegate.Remove with a handler that is not subscribed
            // returns the list unchanged, so removing twice does no harm.
            remove
            {
                OfflinePeriodExceeded_EventHandler current = offlinePeriodExceededHandler;
                OfflinePeriodExceeded_EventHandler original;
                do
                {
                    original = current;
                    OfflinePeriodExceeded_EventHandler reduced = (OfflinePeriodExceeded_EventHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref offlinePeriodExceededHandler, reduced, original);
                }
                while (current != original);
            }
        }

        /// <summary>
        /// Wraps a native function pointer, e.g. from a COM or C++ caller, as a delegate; the
        /// native function must stay valid for as long as the callback may be invoked, and
        /// IntPtr.Zero makes GetDelegateForFunctionPointer throw ArgumentNullException.
        /// </summary>
        public void SetOfflinePeriodExceededCallback(IntPtr function_pointer)
        {
            offlinePeriodExceededCallack = (QlmOfflinePeriodExceededCallback)Marshal.GetDelegateForFunctionPointer(function_pointer, typeof(QlmOfflinePeriodExceededCallback));
        }

        /// <summary>
        /// Returns this same object typed as IQlmLicense, for callers that need the interface
        /// rather than the class.
        /// </summary>
        public IQlmLicense GetInterface()
        {
            return (IQlmLicense)this;
        }

        /// <summary>
        /// Shallow copy of configuration: reference fields such as wsUtils, qlmHardware,
        /// qlmVersions and ssLanguageEncoding end up pointing at the same objects as the source, so
        /// changing one of those objects shows in both instances. The engine, the product-defined
        /// flag, computerID and the offline handlers are not copied; CloneLicense sets the product
        /// definition itself.
        /// </summary>
        private void CopySettingsFrom(QlmLicense fromLicense, bool copyTimerSettings)
        {
            wsUtils = fromLicense.wsUtils;
            encryptionAlgorithm = fromLicense.encryptionAlgorithm;
            encryptionKey = fromLicense.encryptionKey;
            licenseEngineLibrary = fromLicense.licenseEngineLibrary;
            defaultWebServiceUrl = fromLicense.defaultWebServiceUrl;
            applicationVersion = fromLicense.applicationVersion;
            productName = fromLicense.productName;
            validateIntegrity = fromLicense.validateIntegrity;
            offlinePeriodExceededAction = fromLicense.offlinePeriodExceededAction;
            registrationFreeAssembly = fromLicense.registrationFreeAssembly;

            qlmVersions = fromLicense.qlmVersions;

            exeWrapperShowWizardBeforeExpiry = fromLicense.exeWrapperShowWizardBeforeExpiry;


            licenseBindingPerFeature = fromLicense.licenseBindingPerFeature;



            // Timer frequency and start delay are copied only when the caller asks; otherwise the
            // target keeps its own values.
            if (copyTimerSettings == true)
            {
                qlmTimerFrequency = fromLicense.qlmTimerFrequency;
                qlmTimerDelayStart = fromLicense.qlmTimerDelayStart;
            }


            write32bitRegistryEntries = fromLicense.write32bitRegistryEntries;
            backwardCompatible = fromLicense.backwardCompatible;
            enableFastPing = fromLicense.enableFastPing;
            enableMultibyte = fromLicense.enableMultibyte;
            loadDllFromMemory = fromLicense.loadDllFromMemory;
            favorLoadDllFromMemory = fromLicense.favorLoadDllFromMemory;
            disableExtractDllToDisk = fromLicense.disableExtractDllToDisk;
            verifyTrust = fromLicense.verifyTrust;
            guid = fromLicense.guid;
            readKeysTryDecryptFirst = fromLicense.readKeysTryDecryptFirst;
            readPreviousVersionKeys = fromLicense.readPreviousVersionKeys;
            readIsLicensePathFromRegistry = fromLicense.readIsLicensePathFromRegistry;
            favorMachineLevelLicenseKey = fromLicense.favorMachineLevelLicenseKey;
            storeKeysTo = fromLicense.storeKeysTo;
            storeKeysCommonDataFolder = fromLicense.storeKeysCommonDataFolder;
            storeKeysCommonDataFilename = fromLicense.storeKeysCommonDataFilename;
            storeKeysOption = fromLicense.storeKeysOption;
            qlmHardware = fromLicense.qlmHardware;
            comSetSecurityAttributes = fromLicense.comSetSecurityAttributes;
            simulateNoConnectivity = fromLicense.simulateNoConnectivity;
            throwExceptionOnMissingDll = fromLicense.throwExceptionOnMissingDll;
            maxServerSideValidationFrequency = fromLicense.maxServerSideValidationFrequency;
            enforceServerSideValidationFrequency = fromLicense.enforceServerSideValidationFrequency;
            maxDaysOffline = fromLicense.maxDaysOffline;
            maxDaysOfflineDuringTrial = fromLicense.maxDaysOfflineDuringTrial;
            overrideEncryptionKey = fromLicense.overrideEncryptionKey;
            overrideKeyStoreRegistry = fromLicense.overrideKeyStoreRegistry;
            encryptionEncoding = fromLicense.encryptionEncoding;
            licenseFilePath = fromLicense.licenseFilePath;
            productPropertiesFilePath = fromLicense.productPropertiesFilePath;
            pingDateFormat = fromLicense.pingDateFormat;
            downloadLicenseFile = fromLicense.downloadLicenseFile;
            downloadProductProperties = fromLicense.downloadProductProperties;
            ssLanguageEncoding = fromLicense.ssLanguageEncoding;
            lastSuccessfulServerSideValidation = fromLicense.lastSuccessfulServerSideValidation;
            validateOnServer = fromLicense.validateOnServer;
            publishAnalytics = fromLicense.publishAnalytics;
            floatingLicenseDbPath = fromLicense.floatingLicenseDbPath;
            floatingLicenseMaxOfflineDuration = fromLicense.floatingLicenseMaxOfflineDuration;
            rsaPublicKey = fromLicense.rsaPublicKey;
            previousRsaPublicKeys = fromLicense.previousRsaPublicKeys;
            previousPublicKeys = fromLicense.previousPublicKeys;
        }

        /// <summary>
        /// Log path sits next to the running executable with its extension changed, e.g.
        /// C:\App\Tool.exe gives C:\App\Tool.qlmlog. When no executable path is available, this
        /// assembly's file is used instead, e.g. C:\Lib\QlmLicenseLib.dll gives
        /// C:\Lib\QlmLicenseLib.qlmlog.
        /// </summary>
        private static string ResolveLogFilePath()
        {
            String path = System.Windows.Forms.Application.ExecutablePath;
            if (String.IsNullOrEmpty(path))
            {
                path = Assembly.GetExecutingAssembly().Location;
                return Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".qlmlog");
            }
            else
            {
                return Path.ChangeExtension(path, ".qlmlog");
            }
        }

        /// <summary>
        /// Returns null when the subkey does not exist or the value is missing or not a string; the
        /// using block closes the key handle either way.
        /// </summary>
        private static String ReadRegistryString(RegistryKey hive, String subKey, String valueName)
        {
            using (RegistryKey key = hive.OpenSubKey(subKey))
            {
                return key == null ? null : key.GetValue(valueName) as String;
            }
        }

        /// <summary>
        /// Chooses the shared log path once per process. Outside Windows NT there is no registry,
        /// so the executable-based path is used. On Windows the IsLicensePath value is read from
        /// the current user first and then the local machine, and the log goes beside that file,
        /// e.g. C:\Prog\Engine.dll gives C:\Prog\Engine.qlmlog. Any exception is swallowed, so a
        /// failed lookup never stops the caller.
        /// </summary>
        internal static void InitializeLogFile()
        {
            try
            {
                // Win32NT covers every NT-based Windows; any other platform skips the registry
                // entirely.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    qlmLogFile = ResolveLogFilePath();
                    return;
                }

                String path = ReadRegistryString(Registry.CurrentUser, licensekeyregistrykey, licensekeyregistryvalue);
                if (String.IsNullOrEmpty(path))
                {
                    path = ReadRegistryString(Registry.LocalMachine, licensekeyregistrykey, licensekeyregistryvalue);
                }

                if (String.IsNullOrEmpty(path) == false)
                {
                    qlmLogFile = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + ".qlmlog");
                }
                else
                {
                    path = ReadRegistryString(Registry.CurrentUser, licensekeyregistrykey, licensekeyregistrykey_notIs);
                    if (String.IsNullOrEmpty(path))
                    {
                        path = ReadRegistryString(Registry.LocalMachine, licensekeyregistrykey, licensekeyregistrykey_notIs);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even after a swallowed exception; with no path resolved, the logging sink
                // is left as it was, and because qlmLogFile is static, a path set by an earlier
                // call is pushed again.
                if (String.IsNullOrEmpty(qlmLogFile) == false)
                {
                    SetLogFilename(qlmLogFile);
                }
            }
        }

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes this run only once per instance; the timer is released and
            // the static log writer is closed.
            if (disposed != true)
            {
                if (qlmTimer != null)
                {
                    qlmTimer.Dispose();
                }

                if (qlmLogWriter != null)
                {
                    // An error while closing the writer is ignored so disposal still completes and
                    // the flag is set.
                    try
                    {
                        qlmLogWriter.Close();
                    }
                    catch
                    {
                    }
                    // Cleared even when Close threw, so a later Dispose on any instance finds null
                    // and skips the writer.
                    qlmLogWriter = null;
                }

                disposed = true;
            }
        }

        /// <summary>
        /// Defines the product.
        /// </summary>
        /// <param name="productID">The product ID.</param>
        /// <param name="productName">Name of the product.</param>        
        /// <param name="majorVersion">The major version of the product.</param>        
        /// <param name="minorVersion">The minor version of the product.</param>        
        /// <param name="encryptionKey">The encryption key. </param>
        /// <param name="persistenceKey">The persistence key. This key is used to write data to and read data from the storage device, either using the registry or the file system.</param>
        /// <returns>
        /// true if the product is defined; otherwise false.
        /// </returns>
        [System.Security.SecuritySafeCritical()]
        public bool DefineProduct(
            Int32 productID,
            String productName,
            Int32 majorVersion,
            Int32 minorVersion,
            String encryptionKey,
            String persistenceKey)
        {
            // Local copies are recorded and the product-defined flag is set before the engine
            // call, whatever that call returns.
            this.guid = persistenceKey;
            this.productName = productName;
            productDefinedWithDotNetLib = true;
            this.encryptionKey = encryptionKey;
            return netLicenseMgr.DefineProduct(productID, productName, majorVersion, minorVersion, encryptionKey, persistenceKey);
        }

        /// <summary>
        /// Steps, in order: an empty key marks the engine state and returns the invalid-key status
        /// number as text; optional integrity check; product must be defined; then the engine
        /// validates and writes its answer into result. When the engine rejects the key and
        /// backward compatibility is on, an unrecognised engine version with previous-version keys
        /// turned off yields an empty string; in all other cases the engine's result text is
        /// returned, even after a rejection.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        public String ValidateLicense(String licenseKey)
        {
            if (String.IsNullOrEmpty(licenseKey) == true)
            {
                netLicenseMgr.SetProperty(8);
                // The cached status text is stored as object, so it is cast back to String here.
                return (String)isLicenseBadKeyReturnString;
            }

            String info = string.Empty;

            if (validateIntegrity == true)
            {
                // On failure, info holds the signature check's status text, and that text is
                // returned to the caller instead of an engine result.
                if (VerifyIntegrity(ref info) == false)
                {
                    return info;
                }
            }

            String result = string.Empty;
            if (IsProductDefined() == false)
            {
                return string.Empty;
            }

            if (netLicenseMgr.ValidateLicense(licenseKey, ref result) == false)
            {
                if (backwardCompatible == true)
                {
                    if (IsValidVersion(engineVersion) == false)
                    {
                        if (IsQlmRequestLicenseKeyForVersions() == false)
                        {
                            return string.Empty;
                        }
                    }
                }
            }

            return result;
        }

        [System.Security.SecuritySafeCritical()]
        public ELicenseStatus GetStatus()
        {
            // The terminal-server instance check comes first, so exceeding the allowed instances
            // is reported whatever the engine's status.
            string info = null;
            if (CheckTerminalServerProcesses(out info) == true)
            {
                return ELicenseStatus.EKeyExceededAllowedInstances;
            }

            // Engine status is cast by its numeric value, so ELicenseStatus values must match the
            // engine's status values number for number.
            return (ELicenseStatus)netLicenseMgr.GetStatus();
        }

        [System.Security.SecuritySafeCritical()]
        public String CreateLicenseKey(DateTime expiryDate, Int32 ExpiryDuration)
        {
            return netLicenseMgr.CreateLicenseKey(expiryDate, ExpiryDuration);
        }

        [System.Security.SecuritySafeCritical()]
        public String CreateLicenseKeyEx(ELicenseType licenseType, String computerID)
        {
            // Normalised as at validation, e.g. " ab12-cd " becomes "AB12-CD", so a key built here
            // matches the ID later compared; the enum cast keeps the numeric value, so both
            // ELicenseType enums must use the same numbers.
            computerID = UnifyHardwareID(computerID);
            return netLicenseMgr.CreateLicenseKeyEx((IsLicenseNet.ELicenseType)licenseType, computerID);
        }

        [System.Security.SecuritySafeCritical()]
        public String CreateLicenseKeyEx2(System.DateTime expiryDate, int expiryDuration, int numberOfLicenses, ELicenseType licenseType, String computerID)
        {
            computerID = UnifyHardwareID(computerID);
            return netLicenseMgr.CreateLicenseKeyEx2(expiryDate, expiryDuration, numberOfLicenses, (IsLicenseNet.ELicenseType)licenseType, computerID);
        }

        [System.Security.SecuritySafeCritical()]
        public String CreateLicenseKeyEx3(DateTime expiryDate, Int32 expiryDuration, Int32 numberOfLicenses, ELicenseType licenseType, String computerID, Int32 features)
        {
            computerID = UnifyHardwareID(computerID);
            return netLicenseMgr.CreateLicenseKeyEx3(expiryDate, expiryDuration, numberOfLicenses, (IsLicenseNet.ELicenseType)licenseType, computerID, features);
        }

        [System.Security.SecuritySafeCritical()]
        public String CreateLicenseKeyEx4(DateTime expiryDate, Int32 expiryDuration, Int32 numberOfLicenses, ELicenseType licenseType, String computerID, Int32[] features)
        {
            // Same as CreateLicenseKeyEx3, but the features are passed as an array instead of a
            // single value.
            computerID = UnifyHardwareID(computerID);
            return netLicenseMgr.CreateLicenseKeyEx4(expiryDate, expiryDuration, numberOfLicenses, (IsLicenseNet.ELicenseType)licenseType, computerID, features);
        }

        [System.Security.SecuritySafeCritical()]
        public string CreateLicenseKeyEx5(DateTime expiryDate, Int32 expiryDuration, Int32 numberOfLicenses, ELicenseType licenseType, string computerID, string features)
        {
            computerID = UnifyHardwareID(computerID);
            return netLicenseMgr.CreateLicenseKeyEx5(expiryDate, expiryDuration, numberOfLicenses, (IsLicenseNet.ELicenseType)licenseType, computerID, features);
        }

        [System.Security.SecuritySafeCritical()]
        public Boolean IsEvaluation()
        {
            return netLicenseMgr.IsEvaluation();
        }

        [System.Security.SecuritySafeCritical()]
        public Boolean IsValid()
        {
            return netLicenseMgr.IsValid();
        }

        [System.Security.SecuritySafeCritical()]
        public String ValidateLicenseEx(String licenseKey, String computerID)
        {
            // Plain validation: engine writes are allowed and expiry is checked.
            return ValidateLicenseEx2(licenseKey, computerID, false, false);
        }

        [System.Security.SecuritySafeCritical()]
        public String ValidateLicenseEx3(string licenseKey, ELicenseBinding licenseBinding, bool skipWrites, bool skipExpiryValidation)
        {
            // Empty on purpose, so InternalValidateLicenseEx3 always derives the computer ID from
            // the requested binding.
            String computerID = string.Empty;
            return InternalValidateLicenseEx3(licenseKey, computerID, licenseBinding, skipWrites, skipExpiryValidation, false);
        }

        private bool comSetSecurityAttributes;
        /// <summary>
        /// Registry subkey read under both HKEY_CURRENT_USER and HKEY_LOCAL_MACHINE by
        /// InitializeLogFile, with the value names below.
        /// </summary>
        private const string licensekeyregistrykey = @"Software\Bratelor\QlmLicenseLib";
        private const string licensekeyregistryvalue = "IsLicensePath";
        private const string licensekeyregistrykey_notIs = "LicensePath";
        /// <summary>
        /// Numeric value of EKeyInvalid as text, computed once; ValidateLicense returns it for an
        /// empty key.
        /// </summary>
        private static readonly object isLicenseBadKeyReturnString = ((int)ELicenseStatus.EKeyInvalid).ToString();

        /// <summary>
        /// A license for the managed key engine; the product is defined next with DefineProduct.
        /// </summary>
        public QlmLicense()
        {
            netLicenseMgr = new IsLicenseNet.LicenceManager();
            wsUtils = new QlmWebServiceUtils();
            qlmHardware = new QlmHardware();
            licenseEngineLibrary = ELicenseEngineLibrary.DotNet;
            engineVersion = QLM_ENGINE_VERSION;
            qlmVersions = new string[] { QLM_ENGINE_VERSION };
            computerID = string.Empty;
        }

        /// <summary>
        /// A license that reaches the server at webServiceUrl, through the proxy proxyHost:proxyPort
        /// when useProxy is set.
        /// </summary>
        public QlmLicense(bool useProxy, string proxyHost, string proxyPort, string webServiceUrl, bool enableSoapExtension) : this()
        {
            int port;
            wsUtils.UseProxy = useProxy;
            wsUtils.ProxyHost = proxyHost;
            if (int.TryParse(proxyPort, out port))
                wsUtils.ProxyPort = port;
            if (!string.IsNullOrEmpty(webServiceUrl))
                defaultWebServiceUrl = webServiceUrl;
            this.enableSoapExtension = enableSoapExtension;
        }

        /// <summary>
        /// Keeps the static path and the logging sink's path in step; every path change should go
        /// through here.
        /// </summary>
        private static void SetLogFilename(string logFile)
        {
            qlmLogFile = logFile;
            QlmLogging.QlmLogEvent.QlmLogFile = logFile;
        }

        private bool IsLicenseManagerAvailable()
        {
            return netLicenseMgr != null;
        }

        private bool IsProductDefined()
        {
            return productDefinedWithDotNetLib;
        }

        /// <summary>
        /// Checks the Authenticode signature of this library; a failure marks the key tampered.
        /// </summary>
        private bool VerifyIntegrity(ref string info)
        {
            string status;
            // Checks the file this assembly was loaded from; on failure the engine is marked
            // tampered, so later status calls report it.
            if (PelreBex.IsVerifyTrust.IsAuthenticodeTrusted(Assembly.GetExecutingAssembly().Location, out status))
                return true;
            info = status;
            netLicenseMgr.SetProperty((int)ELicenseStatus.EKeyTampered);
            return false;
        }

        /// <summary>
        /// Keys of earlier versions are looked for when previous version keys are read.
        /// </summary>
        private bool IsQlmRequestLicenseKeyForVersions()
        {
            return readPreviousVersionKeys;
        }

        /// <summary>
        /// The one form of a computer ID that keys are created and validated with.
        /// </summary>
        private static string UnifyHardwareID(string computerID)
        {
            return string.IsNullOrEmpty(computerID) ? string.Empty : computerID.Trim().ToUpperInvariant();
        }

        private void SetMachineID(string computerID)
        {
            this.computerID = UnifyHardwareID(computerID);
        }

        private string GetValidationComputerID(string computerID)
        {
            // A non-empty argument wins over the stored ID: stored "PC-1" with argument "" gives
            // "PC-1", and argument " pc-2" gives "PC-2".
            return UnifyHardwareID(string.IsNullOrEmpty(computerID) ? this.computerID : computerID);
        }

        /// <summary>
        /// Validates the key against the computer ID of the binding; with perFeatureBinding the
        /// binding of a PerFeature license is read from the key.
        /// </summary>
        private string InternalValidateLicenseEx3(string licenseKey, string computerID, ELicenseBinding licenseBinding, bool skipWrites, bool skipExpiryValidation, bool perFeatureBinding)
        {
            // Only an empty computer ID is derived; one passed in is used as given, and the
            // perFeatureBinding flag chooses whether the key takes part in that derivation.
            if (string.IsNullOrEmpty(computerID))
                computerID = perFeatureBinding ? GetComputerIDEx1(licenseBinding, licenseKey) : GetComputerID(licenseBinding);
            return ValidateLicenseEx2(licenseKey, computerID, skipWrites, skipExpiryValidation);
        }

        /// <summary>
        /// Earlier encryption keys of the product, separated by ';', tried when a key does not
        /// validate with the current one.
        /// </summary>
        public string PreviousEncryptionKeys { get; set; }

        /// <summary>
        /// With LimitTerminalServerInstances, the number of instances of the application that may
        /// run in the other sessions of a terminal server.
        /// </summary>
        public int MaxInstancesPerSession { get; set; } = 1;

        /// <summary>
        /// A license with this instance's settings and product definition, to validate on
        /// without changing this instance's validation state.
        /// </summary>
        private QlmLicense CloneLicense()
        {
            QlmLicense license = new QlmLicense();
            license.CopySettingsFrom(this, true);
            license.netLicenseMgr = netLicenseMgr.CloneDefinition();
            license.productDefinedWithDotNetLib = productDefinedWithDotNetLib;
            return license;
        }

        /// <summary>
        /// Text shown to users; there are no translations, so the text is returned as it is.
        /// </summary>
        private static string _(string text)
        {
            // Identity function: user text passes through unchanged.
            return text;
        }

        /// <summary>
        /// True when the library runs inside an ASP.NET request.
        /// </summary>
        private bool IsWebService()
        {
            // HttpContext.Current is null on threads not serving a request, such as timer or
            // background threads, even inside an ASP.NET application.
            return System.Web.HttpContext.Current != null;
        }

        /// <summary>
        /// A data filter without a leading WHERE keyword, as the server adds its own.
        /// </summary>
        private static string StripFilterWordWhere(string filter)
        {
            // Example: "  where Name='x'" becomes "Name='x'" and "WHERE  a=1" becomes " a=1", with
            // one space kept. "where" with no space after it and "Wherever=1" do not match, and
            // then the original text comes back untrimmed.
            if (string.IsNullOrEmpty(filter))
                return filter;
            string trimmed = filter.TrimStart();
            return trimmed.StartsWith("where ", StringComparison.OrdinalIgnoreCase) ? trimmed.Substring(6) : filter;
        }

        /// <summary>
        /// Message text for an error reply: empty for null, on one line.
        /// </summary>
        private static string NormalizeMessage(string message)
        {
            return Utils.RemoveNewLines(message);
        }

        /// <summary>
        /// The message of the innermost exception, which names the cause (e.g. the refused connection).
        /// </summary>
        private static string GetBestMessage(Exception ex)
        {
            Exception inner = ex;
            while (inner.InnerException != null)
                inner = inner.InnerException;
            return inner.Message;
        }
    }
}
