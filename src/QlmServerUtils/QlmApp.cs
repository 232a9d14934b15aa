/*
 * Holds the process-wide state and helpers of a license-server console. It names the product and
 * opens its event log, stores and reads the activation and computer keys in the registry, and
 * validates the license, recording the result and the enabled features. It also parses
 * license-server XML replies into status text and icon codes, and patches the user configuration
 * files. Every member of the class itself is static, so the feature flags, the options, the loaded
 * configuration document and the lazily created LicenseCheck are shared by all callers. Initialize
 * should run first, because it sets the product name that the registry paths are built from,
 * creates the event log and loads qlmOptions. RegisterLicense pushes the keys into LicenseCheck,
 * which CheckLicenseEx and both CheckForUpdates overloads then use; the update checks call
 * SetupProxyServer themselves before contacting the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraCharts;
using Microsoft.Win32;
using QlmLicenseLib;
using QlmControls;
using QLM.Internal;
using PelreBex;
using System.Security.Principal;

namespace QlmServerUtils
{
    /// <summary>
    /// Derives from TelroNex and mostly works by setting and reading TelroNex's static members:
    /// product identity, the event log, the current keys and the license state.
    /// </summary>
    public class QlmApp : TelroNex
    {
        #region Const + Static variables

        /// <summary>
        /// Passed as the source name when the legacy-settings and configuration-loading methods log
        /// an exception.
        /// </summary>
        const string clsid = "QlmApp";

        /// <summary>
        /// Null until Initialize creates and loads it; GetQlmWebServiceUrl guards with a
        /// null-conditional call so it still works before then.
        /// </summary>
        public static QlmOptions qlmOptions = null;
        public static QlmProductMgr productMgr = new QlmProductMgr();
        public static string ProductsFile { get; set; } = string.Empty;

        /// <summary>
        /// Set only by LoadConfiguration and returned as-is by GetDoc; it is null before the first
        /// load and after any failed load.
        /// </summary>
        static XmlDocument _xmlDoc = null;

        /// <summary>
        /// These four flags are assigned only when CheckLicenseEx validates successfully; after a
        /// failed check they keep their earlier values, which start as false.
        /// </summary>
        public static bool qlmProEnabled = false;
        public static bool qlmEntEnabled = false;
        public static bool qlmDocProtectionEnabled = false;
        public static bool qlmExpressEnabled = false;

        public const string TELRONEX_FILENAME = "products.xml";

        public static bool UseClientCulture
        {
            get { return _useClientCulture; }
            set { _useClientCulture = value; }
        }

        static bool _useClientCulture = false;
        static string ProxyConnection = "Proxy Connection";

        public static int dashboardRecentOrders = 10;
        public static int dashboardUpcomingRenewals = 10;
        public static int activeCustomerThreshold = 5;

        /// <summary>
        /// Known demo endpoints, matched case-insensitively as whole strings by the single-argument
        /// IsDemoLicenseServer. QLMAPI_URL and _QLMAPI_URL hold the same text, so either comparison
        /// matches that address.
        /// </summary>
        const string      QLMAPI_URL = "https://licenseserver.example/qlmdemo/QlmLicenseServerNetCore/api/v1/QlmApi";

        const string      _QLMV6 = "http://licensing.example/qlmdemov6/qlmservice.asmx";
        const string      _QLMV8 = "http://licensing.example/qlmdemov8/qlmservice.asmx";
        const string      _QLMV9 = "http://licensing.example/qlmdemov9/qlmservice.asmx";
        const string      _QLMV10 = "http://licensing.example/qlmdemov10/QlmLicenseServer/qlmservice.asmx";
  
        const string _QLMV10S = "https://licensing.example/qlmdemov10/QlmLicenseServer/qlmservice.asmx";

        const string _QLMV11 = "https://licensing.example/qlmdemov11/QlmLicenseServer/qlmservice.asmx";
        const string _QLMV12 = "https://licensing.example/qlmdemov12/QlmLicenseServer/qlmservice.asmx";
        const string _QLMV14 = "https://licensing.example/qlmdemov14/QlmLicenseServer/qlmservice.asmx";
        const string _QLMV14NEW = "https://licenseserver.example/qlmdemov14/QlmLicenseServer/qlmservice.asmx";
        const string _QLMV15NEW = "https://licenseserver.example/qlmdemov15/QlmLicenseServer/qlmservice.asmx";
        const string _QLMV16NEW = "https://licenseserver.example/qlmdemov16/QlmLicenseServer/qlmservice.asmx";
        const string _QLMV17NEW = "https://licenseserver.example/qlmdemov17/QlmLicenseServer/qlmservice.asmx";
        const string _QLMV18NEW = "https://licenseserver.example/qlmdemov18/QlmLicenseServer/qlmservice.asmx";
        const string _QLMAPI_URL = "https://licenseserver.example/qlmdemo/QlmLicenseServerNetCore/api/v1/QlmApi";
        /// <summary>
        /// Used as a prefix against the trimmed, lower-cased url, so the constant must stay in
        /// lower case for that check to match anything.
        /// </summary>
        const string     QLM_DEMOSERVER = "https://demo.example";

        /// <summary>
        /// Matched as a substring by the two-argument IsDemoLicenseServer, together with _QLMV11.
        /// </summary>
        const string QILLA_WEBSERVICE = "https://licensing.example/portal/QlmPortalNetCore/QlmPortal";
 

        public static string DefaultEngineVersion { get; set; } = string.Empty;
        /// <summary>
        /// Each feature is its own bit, so LicenseCheck.IsFeatureEnabled can test them one at a
        /// time. In CheckLicenseEx an enterprise license also switches on qlmProEnabled.
        /// </summary>
        public const int FEATURE_QLM_PRO = 0x1;
        public const int FEATURE_QLM_ENT = 0x2;
        public const int FEATURE_QLM_DOC = 0x4;
        public const int FEATURE_QLM_SDK = 0x8;

        /// <summary>
        /// While this is false, the two-argument EncryptData takes the branch that wraps the data
        /// with ISGUIDE and the caller's key.
        /// </summary>
        static bool _disableCompression = false;
        static bool _enableMultiByte = true;
        /// <summary>
        /// Checked by IsBlacklistedLicenseKey in two ways: as a whole key, ignoring case, and as a
        /// prefix of the key, where case does matter.
        /// </summary>
        static string[] BlacklistedLicenseKeys = { StringTable.GetString2(431240), StringTable.GetString2(431243) };
        /// <summary>
        /// ThemeDarkness checks the dark, medium and light lists in that order, so a name placed in
        /// more than one list takes the first match.
        /// </summary>
        static string[] DarkThemeNames = { "DarkSide" };
        static string[] MediumThemeNames = { "MoneyTwins", "MetropolisDark", "MaterialDark" };
        static string[] LightThemeNames = { StringTable.GetString2(426871) };

        /// <summary>
        /// Backing field for the lazily created LicenseCheck property; it stays null until that
        /// property is first read.
        /// </summary>
        private static QLM.Internal.LicenseCheck _LicenseCheck = null;

        #endregion

        /// <summary>
        /// Sets the product identity and version on TelroNex, opens the event log at the given
        /// level, runs TelroNex.Initialize and loads the options. The value from
        /// TelroNex.Initialize is replaced by true, so the result only tells whether an exception
        /// occurred.
        /// </summary>
        public static bool Initialize(int logLevel, ref string errorMsg)
        {
            errorMsg = string.Empty;
            bool ret = false;

            try
            {
                TelroNex.PRODUCT_NAME = StringTable.GetString2(377747);
                TelroNex.PRODUCT_ID = 3;
                // Both numbers come from the assembly version. The two CheckForUpdates overloads
                // parse SOFTWARE_VERSION with System.Version, so the format must produce text that
                // Version accepts; otherwise they end in their catch block and return false.
                TelroNex.MAJOR_VERSION = typeof(QlmApp).Assembly.GetName().Version.Major;
                TelroNex.MINOR_VERSION = typeof(QlmApp).Assembly.GetName().Version.Minor;
                TelroNex.SOFTWARE_VERSION = string.Format(StringTable.GetString2(385009), TelroNex.MAJOR_VERSION, TelroNex.MINOR_VERSION);
                TelroNex.LOG_FILE = StringTable.GetString2(384979);
                TelroNex.EXE_NAME = StringTable.GetString2(377699);
                TelroNex.HELP_FILE = StringTable.GetString2(377247);
                TelroNex.EVENT_LOG_SOURCE = StringTable.GetString2(377747);
                // The log is created before TelroNex.Initialize runs, so failures from that call
                // can still be written. The catch block tests m_evtLog for null because an
                // exception can come before this line.
                TelroNex.m_evtLog = new IsEventLog(TelroNex.LOG_FILE, TelroNex.EVENT_LOG_SOURCE, logLevel);
                TelroNex.m_evtLog.LogToFile = true;

                ret = TelroNex.Initialize();

                qlmOptions = new QlmOptions();
                qlmOptions.Load();

                ret = true;
            }
            catch (System.Exception ex)
            {
                // The message passed back to the caller includes the stack trace as well as the
                // exception message.
                errorMsg = string.Format(StringTable.GetString2(382487), ex.Message, ex.StackTrace);
                if (TelroNex.m_evtLog != null)
                {
                    TelroNex.m_evtLog.WriteException(ex, errorMsg, 65, StringTable.GetString2(382928));
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes both keys to the machine-wide hive, creating the key if needed, and to the
        /// per-user hive only where that key already exists. Returns true if either write
        /// succeeded, and always updates the in-memory keys afterwards.
        /// </summary>
        public static bool RegisterLicense(string activationKey, string computerKey)
        {
            bool ret = false;

            // Writing under LocalMachine commonly fails without administrative rights; that
            // failure is logged and the per-user write is still tried.
            RegistryKey rootKey = Registry.LocalMachine;
            string keyPath = Path.Combine(StringTable.GetString2(382894), TelroNex.MANUFACTURER_NAME);
            keyPath = Path.Combine(keyPath, TelroNex.PRODUCT_NAME);

            try
            {
                // The key is opened writable, and CreateSubKey also returns a writable key, so
                // SetValue can be used on either result.
                RegistryKey regKey = rootKey.OpenSubKey(keyPath, true);
                if (regKey == null)
                    regKey = rootKey.CreateSubKey(keyPath);

                if (regKey != null)
                {
                    regKey.SetValue(TelroNex.ACTIVATIONKEY, activationKey);
                    regKey.SetValue(TelroNex.LICENSEKEY, computerKey);
                    ret = true;
                }
            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, string.Format(StringTable.GetString2(382887), computerKey), 85, StringTable.GetString2(382819));
            }

            try
            {
                // Unlike the machine-wide branch, nothing is created here; a missing per-user key
                // is skipped without an error.
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey(keyPath, true);
                if (regKey != null)
                {
                    regKey.SetValue(TelroNex.ACTIVATIONKEY, activationKey);
                    regKey.SetValue(TelroNex.LICENSEKEY, computerKey);
                    ret = true;
                }
            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, string.Format(StringTable.GetString2(382887), computerKey), 90, StringTable.GetString2(382819));
            }

            // This runs even when both registry writes failed, so the current session uses the new
            // keys even though they were not stored.
            TelroNex.appActivationKey = activationKey;
            TelroNex.appLicenseKey = computerKey;
            LicenseCheck.ActivationKey = activationKey;
            LicenseCheck.ComputerKey = computerKey;

            return ret;
        }

        /// <summary>
        /// Reads the per-user hive first and then the machine-wide one, so a value found under
        /// LocalMachine overwrites the per-user one. Returns true when any single value was found.
        /// </summary>
        public static bool GetRegisteredLicense(out string activationKey, out string computerKey)
        {
            bool ret = false;

            // Each key is resolved on its own. If the per-user hive holds only the computer key
            // and the machine hive holds only the activation key, the caller receives both and
            // true.
            computerKey = string.Empty;
            activationKey = string.Empty;
            object value = null;

            RegistryKey rootKey = Registry.CurrentUser;
            string keyPath = Path.Combine(StringTable.GetString2(382745), TelroNex.MANUFACTURER_NAME);
            keyPath = Path.Combine(keyPath, TelroNex.PRODUCT_NAME);

            try
            {
                RegistryKey regKey = rootKey.OpenSubKey(keyPath);
                if (regKey != null)
                {
                    value = regKey.GetValue(TelroNex.LICENSEKEY);
                    if (value != null)
                    {
                        computerKey = value.ToString();
                        ret = true;
                    }

                    value = regKey.GetValue(TelroNex.ACTIVATIONKEY);
                    if (value != null)
                    {
                        activationKey = value.ToString();
                        ret = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, StringTable.GetString2(382724), 95, StringTable.GetString2(382131));
            }

            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keyPath);
                if (regKey != null)
                {
                    value = regKey.GetValue(TelroNex.LICENSEKEY);
                    if (value != null)
                    {
                        computerKey = value.ToString();
                        ret = true;
                    }

                    value = regKey.GetValue(TelroNex.ACTIVATIONKEY);
                    if (value != null)
                    {
                        activationKey = value.ToString();
                        ret = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, StringTable.GetString2(382067), 100, StringTable.GetString2(382131));
            }

            return ret;
        }

        public static string GetApplicationDataFolder()
        {
            // This gives roaming application data, then the manufacturer folder, then the product
            // folder; it is the default home of LegacySettings.xml.
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), TelroNex.MANUFACTURER_NAME), TelroNex.PRODUCT_NAME);
        }

        /// <summary>
        /// Returns whether path resolves to a location under baseDir, comparing full paths without
        /// regard to case; an empty baseDir means the current directory.
        /// </summary>
        private static bool IsPathInsideFolder(string baseDir, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            // A trailing separator is forced onto the base so that C:\Data does not accept
            // C:\DataX\file as being inside it.
            fullBase = fullBase.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments before the comparison. With base C:\Data, the
            // path C:\Data\..\Other\x.lic becomes C:\Other\x.lic and is rejected.
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns true on the first blacklist entry that equals the key or begins it. A null key
        /// reaches StartsWith and throws; inside CheckLicenseEx that exception is caught and the
        /// method returns false.
        /// </summary>
        private static bool IsBlacklistedLicenseKey(string licenseKey)
        {
            foreach (string blacklistedKey in BlacklistedLicenseKeys)
            {
                if (string.Compare(blacklistedKey, licenseKey, true) == 0 || licenseKey.StartsWith(blacklistedKey))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves the license state into TelroNex.m_eLicenseStatus and returns true only when
        /// LicenseCheck validates the key. On success it also hands back the effective activation
        /// key and sets the feature flags; on failure it only picks the most specific failure
        /// state.
        /// </summary>
        public static bool CheckLicenseEx(ref string licenseKey, string strComputerID, ref string strMac, ref QlmLicenseLib.ELicenseType eType, ref string strMsg)
        {
            bool ret = false;

            try
            {
                // The state is reset first, so a blacklisted key or an exception leaves it at
                // LicenseInvalid.
                TelroNex.m_eLicenseStatus = TelroNex.ELicenseState.LicenseInvalid;

                // The argument is used only when LicenseCheck has no key yet. After
                // RegisterLicense, the registered key takes precedence over the licenseKey passed
                // in.
                if (string.IsNullOrEmpty(LicenseCheck.ActivationKey))
                    LicenseCheck.ActivationKey = licenseKey;

                TelroNex.ActivationKey = LicenseCheck.ActivationKey;

                // A blacklisted key returns before validation and before the information log entry
                // at the end, so no status line is written for it.
                if (IsBlacklistedLicenseKey(LicenseCheck.ActivationKey))
                {
                    TelroNex.WriteWarning(StringTable.GetString2(381677), 80, StringTable.GetString2(381617));
                    return false;
                }

                bool needsActivation = false;
                LicenseCheck.CheckAtStartup = true;

                if (LicenseCheck.ValidateLicenseAtStartup(ref needsActivation, ref strMsg))
                {
                    TelroNex.LicenseKey = LicenseCheck.ComputerKey;
                    TelroNex.ActivationKey = LicenseCheck.ActivationKey;

                    // Evaluation is tested before activation, so an evaluation key that also needs
                    // activation is reported as LicenseEvalOK.
                    if (LicenseCheck.IsEvaluation)
                        TelroNex.m_eLicenseStatus = TelroNex.ELicenseState.LicenseEvalOK;
                    else if (needsActivation)
                        TelroNex.m_eLicenseStatus = TelroNex.ELicenseState.LicenseNeedsActivation;
                    else
                        TelroNex.m_eLicenseStatus = TelroNex.ELicenseState.LicenseOK;
                    ret = true;

                    licenseKey = LicenseCheck.ActivationKey;

                    // Worked example: an enterprise-only license gives Pro true, Ent true, Doc
                    // false and Express false. A license with none of the three bits gives only
                    // Express true.
                    qlmProEnabled = LicenseCheck.IsFeatureEnabled(FEATURE_QLM_PRO) || LicenseCheck.IsFeatureEnabled(FEATURE_QLM_ENT);
                    qlmDocProtectionEnabled = LicenseCheck.IsFeatureEnabled(FEATURE_QLM_DOC);
                    qlmEntEnabled = LicenseCheck.IsFeatureEnabled(FEATURE_QLM_ENT);
                    qlmExpressEnabled = !qlmProEnabled && !qlmDocProtectionEnabled && !qlmEntEnabled;
                }
                else if (LicenseCheck.IsLicenseNotSet)
                {
                    TelroNex.m_eLicenseStatus = TelroNex.ELicenseState.LicenseNotSet;
                }
                else if ((LicenseCheck.IsEvaluation || LicenseCheck.IsSubscription) && LicenseCheck.IsExpired)
                {
                    TelroNex.m_eLicenseStatus = TelroNex.ELicenseState.LicenseExpired;
                }
                else if (((int)LicenseCheck.LicenseStatus & 1024) == 1024)
                {
                    TelroNex.m_eLicenseStatus = TelroNex.ELicenseState.LicenseExceededAllowedInstances;
                }
                else if (LicenseCheck.ServerErrorCode == EServerErrorCode.ConnectionToServer_MaxDaysOfflineExceeded)
                {
                    TelroNex.m_eLicenseStatus = TelroNex.ELicenseState.LicenseOffline;
                }
                else
                {
                    TelroNex.m_eLicenseStatus = TelroNex.ELicenseState.LicenseInvalid;
                }

                TelroNex.ActivationKey = LicenseCheck.ActivationKey;

                // The message from validation is kept for later display and is logged together
                // with the key, the computer ID and the chosen state.
                TelroNex.licenseEvaluationMessage = strMsg;
                TelroNex.WriteInformation(string.Format(StringTable.GetString2(381582), licenseKey, strComputerID, TelroNex.m_eLicenseStatus, strMsg), 5, StringTable.GetString2(381617));
            }
            catch (System.Exception ex)
            {
                // The state stays as it was when the exception occurred, which is LicenseInvalid
                // unless a branch had already set another value.
                TelroNex.WriteException(ex, StringTable.GetString2(381521), 35, StringTable.GetString2(381617));
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Forwards to LicenseCheck and turns any exception into a logged false.
        /// </summary>
        public static bool AnalyticsUpdateLastAccessedDate()
        {
            bool ret = false;
            try
            {
                ret = LicenseCheck.UpdateLastAccessedDate();
            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, StringTable.GetString2(381081), 35, StringTable.GetString2(381422));
            }

            return ret;
        }

        public static XmlDocument GetDoc()
        {
            return _xmlDoc;
        }

        public static bool EnableMultiByte
        {
            get { return _enableMultiByte; }
            set { _enableMultiByte = value; }
        }
        /// <summary>
        /// Adds "###" and the current UTC ticks before encrypting, so the same data yields a
        /// different plaintext on each call. In the default branch the plaintext also carries
        /// ISGUIDE and the caller's key, and is encrypted with ISGUIDE rather than with that key.
        /// </summary>
        public static string EncryptData(string data, string encryptionKey)
        {
            DateTime dt = DateTime.UtcNow;

            if (_disableCompression)
                return IsCrypt.Encrypt(data + "###" + dt.Ticks.ToString(), encryptionKey);
            else
                return IsCrypt.Encrypt(TelroNex.ISGUIDE + "###" + encryptionKey + "###" + data + "###" + dt.Ticks.ToString(), TelroNex.ISGUIDE);

        }

        /// <summary>
        /// Same two layouts as the overload above, but the caller chooses: newEncryption true
        /// encrypts "data###ticks" with encryptionKey, false uses the ISGUIDE-wrapped form.
        /// </summary>
        public static string EncryptData(string data, string encryptionKey, bool newEncryption)
        {
            DateTime dt = DateTime.UtcNow;

            if (newEncryption)
                return IsCrypt.Encrypt(data + "###" + dt.Ticks.ToString(), encryptionKey);
            else
                return IsCrypt.Encrypt(TelroNex.ISGUIDE + "###" + encryptionKey + "###" + data + "###" + dt.Ticks.ToString(), TelroNex.ISGUIDE);
        }


        /// <summary>
        /// Reads a QlmLicense2 reply into one text, one icon code and one data value. Later
        /// elements override earlier icon codes; for example, Warnings followed by ComputerKey ends
        /// with IMG_OK while hasErrors stays true. hasErrors is only ever set to true, so the
        /// caller must start it at false.
        /// </summary>
        public static void ParseResults1(string results, string encKey, bool saveLicenseXml, out string output, out int imageIndex, out string data, ref bool hasErrors)
        {
            output = string.Empty;
            data = string.Empty;
            imageIndex = -1;

            try
            {
                if (results == null)
                {
                    hasErrors = true;
                    return;
                }

                XmlDocument xml = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities named in
                // the server's reply.
                xml.XmlResolver = null;
                xml.LoadXml(results);

                XmlNode xmlMain = xml.SelectSingleNode("QlmLicense2");
                // If the root element is missing, nothing is set: output and data stay empty and
                // imageIndex stays -1.
                if (xmlMain != null)
                {
                    // ErrorMsg replaces the output text, while the later elements append to it.
                    XmlNode xmlError = xmlMain.SelectSingleNode("ErrorMsg");
                    if (xmlError != null)
                    {
                        output = xmlError.InnerText;
                        imageIndex = IMG_ERROR;
                        hasErrors = true;
                    }

                    XmlNode xmlLicErrorCode = xmlMain.SelectSingleNode("QEC");
                    if (xmlLicErrorCode != null)
                    {
                        // The license error code is only logged; it does not change the output or
                        // hasErrors.
                        TelroNex.WriteInformation(xmlLicErrorCode.InnerText, 55, StringTable.GetString2(392928));
                    }

                    XmlNode xmlWarnings = xmlMain.SelectSingleNode("Warnings");
                    if (xmlWarnings != null )
                    {
                        output += "Warnings: ";
                        output += xmlWarnings.InnerText;
                        imageIndex = IMG_ERROR;
                        hasErrors = true;
                    }

                    // get computer key
                    XmlNode xmlComputerKey = xmlMain.SelectSingleNode("ComputerKey");
                    if (xmlComputerKey != null )
                    {
                        data = xmlComputerKey.InnerText;

                        output += string.Format("\r\nComputerKey: {0}", data);
                        imageIndex = IMG_OK;

                    }

                    XmlNode xmlData = xmlMain.SelectSingleNode("Data");
                    if (xmlData != null)
                    {
                        string activationKey = String.Empty, computerKey = String.Empty;
                        string licenseXml = string.Empty;

                        // CK, LK and QO are read from the root, as siblings of Data rather than
                        // its children.
                        XmlNode xmlCK = xmlMain.SelectSingleNode("CK");
                        if (xmlCK != null)
                            computerKey = xmlCK.InnerText;

                        XmlNode xmlLK = xmlMain.SelectSingleNode("LK");
                        if (xmlLK != null)
                            activationKey = xmlLK.InnerText;

                        XmlNode xmlQO = xmlMain.SelectSingleNode("QO");
                        if (xmlQO != null)
                        {
                            licenseXml = xmlQO.InnerText;

                            // try saving
                            if (saveLicenseXml)
                            {
                                // The file name comes from the QO text in the reply. The folder
                                // check skips writing, without any message, when that text would
                                // lead outside UserDir; for example, "..\x" resolves to the parent
                                // of UserDir and is not written.
                                string licenseFile = Path.Combine(TelroNex.UserDir, licenseXml + StringTable.GetString2(389712));
                                if (IsPathInsideFolder(TelroNex.UserDir, licenseFile))
                                    TelroNex.CreateLicenseFile(licenseFile, computerKey, activationKey, licenseXml, encKey);
                            }
                        }

                        // Data is read after ComputerKey, so when both are present the Data text
                        // is what the caller receives.
                        data = xmlData.InnerText;

                        output += string.Format(StringTable.GetString2(389669), data, activationKey, computerKey, licenseXml);
                        imageIndex = IMG_OK;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception text replaces anything collected so far and includes the raw
                // reply, to help diagnosis.
                imageIndex = IMG_ERROR;
                hasErrors = true;
                output = string.Format("Exception in Parse Results. Error:{0}. Results: {1}", ex.Message, results);
                return;
            }

        }

        /// <summary>
        /// Lets QlmLicense.ParseResults decode the reply into a LicenseInfo and passes its message
        /// through as output. A null reply returns null, while any other failure returns the
        /// LicenseInfo as filled so far.
        /// </summary>
        public static QlmLicenseLib.ILicenseInfo ParseResults(string results, string encKey, bool saveLicenseXml, out string output, out string data, ref bool hasErrors)
        {
            output = string.Empty;
            data = string.Empty;

            ILicenseInfo licenseInfo = new LicenseInfo();
            try
            {
                if (results == null)
                {
                    hasErrors = true;
                    return null;
                }

                QlmLicense lic = new QlmLicense(false, String.Empty, string.Empty, string.Empty, false);
                string exc = string.Empty;

                if (lic.ParseResults(results, ref licenseInfo, ref exc))
                {

                    output = exc;
                    // Unlike ParseResults1, success resets hasErrors to false.
                    hasErrors = false;
                    // The computer key is preferred; the activation key is returned only when the
                    // computer key is empty.
                    if (licenseInfo.ComputerKey.Length > 0)
                        data = licenseInfo.ComputerKey;
                    else
                        data = licenseInfo.ActivationKey;
                }
                else
                {
                    output = exc;
                    hasErrors = true;
                }
            }
            catch (System.Exception ex)
            {
                hasErrors = true;
                output = "Exception in parsing results. Error: " + ex.Message + ". Results: " + results;
            }

            return licenseInfo;
        }


        /// <summary>
        /// Same decoding as the ILicenseInfo overload, but the result is a list of messages, each
        /// paired with an icon code. A null reply returns an empty list with hasErrors set.
        /// </summary>
        public static void ParseResults(string results, string encKey, bool saveLicenseXml, out System.Collections.Generic.List<QlmApp.OutputStatus> output, out string data, ref bool hasErrors)
        {
            output = new List<OutputStatus>();
            data = string.Empty;

            try
            {
                if (results == null)
                {
                    hasErrors = true;
                    return;
                }

                QlmLicense lic = new QlmLicense(false, String.Empty, string.Empty, string.Empty, false);
                ILicenseInfo licenseInfo = new LicenseInfo();
                string exc = string.Empty;

                if (lic.ParseResults(results, ref licenseInfo, ref exc))
                {
                    OutputStatus status = new OutputStatus(exc, IMG_OK);
                    output.Add(status);

                    // A server error code that is not NoError is added as a second entry, still
                    // with the OK icon, because the parse itself succeeded.
                    if (licenseInfo.ServerErrorCode != EServerErrorCode.NoError)
                    {
                        status = new OutputStatus(licenseInfo.ServerErrorCode.ToString(), IMG_OK);
                        output.Add(status);
                    }

                    hasErrors = false;
                    if (licenseInfo.ComputerKey.Length > 0)
                        data = licenseInfo.ComputerKey;
                    else
                        data = licenseInfo.ActivationKey;
                }
                else
                {
                    OutputStatus status = new OutputStatus(exc, IMG_ERROR);
                    output.Add(status);

                    hasErrors = true;
                }
            }
            catch (System.Exception ex)
            {
                OutputStatus status = new OutputStatus("Exception in parsing results. Error: " + ex.Message + ". Results: " + results, IMG_ERROR);
                hasErrors = true;
                output.Add(status);
                return;
            }

        }

        /// <summary>
        /// Forwards with an empty prefix. The lists are passed by reference to a copy of the
        /// variable, but they are the same list objects, so entries added there appear in the
        /// caller's lists.
        /// </summary>
        public static void ParseAllResults(string results, string encKey, bool saveLicenseXml, System.Collections.ArrayList output, System.Collections.ArrayList imageIndex, out string data, ref bool hasErrors)
        {
            ParseAllResults(results, string.Empty, encKey, saveLicenseXml,  ref  output, ref imageIndex, out data, ref hasErrors);
        }

        /// <summary>
        /// Walks the children of QlmLicense2 in document order and adds one text and one icon code
        /// for each recognised element, keeping output and imageIndex the same length. Elements
        /// with other names are ignored.
        /// </summary>
        public static void ParseAllResults(string results, string prefix, string encKey, bool saveLicenseXml, ref System.Collections.ArrayList output, ref System.Collections.ArrayList imageIndex, out string data, ref bool hasErrors)
        {
            data = String.Empty;

            try
            {
                // Null and empty replies are reported as a single "No results" error entry instead
                // of reaching the XML parser.
                if (string.IsNullOrEmpty(results))
                {
                    hasErrors = true;
                    output.Add("No results");
                    imageIndex.Add(IMG_ERROR);
                    return;
                }
                
                XmlDocument xml = new XmlDocument(); 
                xml.XmlResolver = null;
                xml.LoadXml(results);

                // When the root element is absent, reading its children throws, and the catch
                // block reports the exception as an error line.
                XmlNode xmlMain = xml.SelectSingleNode("QlmLicense2");

                // items
                XmlNodeList xmlItems = xmlMain.ChildNodes;
                if (xmlItems != null)
                {
                    foreach (XmlNode xmlItem in xmlItems)
                    {
                        string s = xmlItem.InnerText;
                        // The prefix is added before the text is stored, so it also appears in
                        // data when the element is Data or XML.
                        if (string.IsNullOrEmpty(prefix) == false)
                            s = prefix + s;

                        // These tests are independent ifs, but element names are distinct, so at
                        // most one branch runs for each element.
                        if (xmlItem.Name == "Success")
                        {
                            output.Add(s);
                            imageIndex.Add(IMG_OK);
                        }

                        if (xmlItem.Name == "Information")
                        {
                            output.Add(s);
                            imageIndex.Add(IMG_WARNING);
                        }

                        if (xmlItem.Name == "Error")
                        {
                            output.Add(s);
                            imageIndex.Add(IMG_ERROR);
                            hasErrors = true;
                        }
                        // data keeps the text of the last Data or XML element seen; an earlier
                        // value is overwritten.
                        if (xmlItem.Name == "Data")
                        {
                            data = s;
                            output.Add(string.Format("Data: {0}", data));
                            imageIndex.Add(IMG_OK);
                        }

                        if (xmlItem.Name == "XML")
                        {

                            string computerKey = String.Empty;
                            string activationKey = String.Empty;
                            string licenseXml = String.Empty;

                            // As in ParseResults1, the keys and license text are read from the
                            // root, not from the XML element.
                            XmlNode xmlCK = xmlMain.SelectSingleNode("CK");
                            if (xmlCK != null)
                                computerKey = xmlCK.InnerText;

                            XmlNode xmlLK = xmlMain.SelectSingleNode("LK");
                            if (xmlLK != null)
                                activationKey = xmlLK.InnerText;

                            XmlNode xmlQO = xmlMain.SelectSingleNode("QO");
                            if (xmlQO != null)
                            {
                                licenseXml = xmlQO.InnerText;

                                // try saving
                                if (saveLicenseXml)
                                {
                                    // The file is written only when the name taken from QO stays
                                    // inside UserDir.
                                    string licenseFile = Path.Combine(TelroNex.UserDir, licenseXml + StringTable.GetString2(338448));
                                    if (IsPathInsideFolder(TelroNex.UserDir, licenseFile))
                                        TelroNex.CreateLicenseFile(licenseFile, computerKey, activationKey, licenseXml, encKey);
                                }
                            }

                            data = s;
                            output.Add(string.Format(StringTable.GetString2(338445), data, activationKey, computerKey, licenseXml));
                            imageIndex.Add(IMG_OK);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                imageIndex.Add(IMG_ERROR);
                output.Add("Exception in Parse All Results. Error:" + ex.Message + ". Results: " + results);
                hasErrors = true;
                return;
            }
        }

        /// <summary>
        /// Copies the proxy settings into LicenseCheck; if there are no proxy settings,
        /// LicenseCheck is left unchanged. The address, user and password are set only when the
        /// proxy is on and has an address, so older values remain otherwise.
        /// </summary>
        public static void SetupProxyServer()
        {
            if (QlmProxyData.proxyData != null)
            {
                LicenseCheck.UseProxy = QlmProxyData.proxyData.UseProxy;
                if (QlmProxyData.proxyData.UseProxy)
                {
                    if (string.IsNullOrEmpty(QlmProxyData.proxyData.ProxyAddress) == false)
                    { 
                        LicenseCheck.ProxyAddress = QlmProxyData.proxyData.ProxyAddress;
                        LicenseCheck.ProxyUser = QlmProxyData.proxyData.ProxyUsername;

                        // The stored proxy password is encrypted with ISGUIDE and is decrypted
                        // here before it is handed to LicenseCheck.
                        string proxyPassword = IsCrypt.Decrypt(QlmProxyData.proxyData.ProxyPassword, TelroNex.ISGUIDE);
                        LicenseCheck.ProxyPassword = proxyPassword;
                    }
                }

                // Local bypass is turned on whenever a non-proxy host list exists.
                LicenseCheck.ProxyBypassLocal = !string.IsNullOrEmpty(QlmProxyData.proxyData.NonProxyHosts);

                if (!string.IsNullOrEmpty(QlmProxyData.proxyData.NonProxyHosts))
                {
                    LicenseCheck.ProxyBypassList = QlmProxyData.proxyData.NonProxyHosts;
                    // The port is applied only together with a non-proxy host list. With hosts
                    // empty and ProxyPort "8080", the port still ends at -1; text that is not a
                    // number also gives -1.
                    if (string.IsNullOrEmpty(QlmProxyData.proxyData.ProxyPort) == false)
                    {
                        int proxyPort = -1;
                        if (!int.TryParse(QlmProxyData.proxyData.ProxyPort, out proxyPort)) proxyPort = -1;
                        LicenseCheck.ProxyPort = proxyPort;
                    }
                }
                else
                {
                    LicenseCheck.ProxyBypassList = string.Empty;
                    LicenseCheck.ProxyPort = -1;
                }
            }
            
        }

        /// <summary>
        /// Finds a child by XPath name. When it is missing and create is true, an element is
        /// appended; otherwise null is returned.
        /// </summary>
        private static XmlNode SelectNode(XmlDocument doc, XmlNode parent, string name, bool create)
        {
            XmlNode node = parent.SelectSingleNode(name);
            if (node == null && create)
            {
                node = doc.CreateElement(name);
                parent.AppendChild(node);
            }
            return node;
        }

        /// <summary>
        /// The cast requires an element; passing any other node type throws InvalidCastException.
        /// </summary>
        private static void SetAttribute(XmlNode node, string name, string value)
        {
            ((XmlElement)node).SetAttribute(name, value);
        }

        /// <summary>
        /// CDATA keeps the value as literal text in the file; the InnerText path escapes characters
        /// such as "&lt;" instead.
        /// </summary>
        private static void AddValueNode(XmlDocument doc, XmlNode node, string value, bool asCData)
        {
            XmlElement valueNode = doc.CreateElement("value");
            if (asCData)
                valueNode.AppendChild(doc.CreateCDataSection(value));
            else
                valueNode.InnerText = value;
            node.AppendChild(valueNode);
        }

        /// <summary>
        /// Edits the per-user configuration file directly as XML. It adds the section group, the
        /// settings section and a default setting when any of them is missing, then writes the file
        /// back. It does nothing when the file does not exist yet.
        /// </summary>
        public static void UpdateConfig1()
        {

            try
            {
                System.Configuration.Configuration configCU = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                string pathToUpdate = configCU.FilePath;

                if ((pathToUpdate.Length > 0) && File.Exists(pathToUpdate))
                {
                    XmlDocument xdoc = new XmlDocument(); xdoc.Load(pathToUpdate);

                    XmlNode xConfig = SelectNode(xdoc, xdoc, StringTable.GetString2(342642), true);
                    XmlNode xSec = SelectNode(xdoc, xConfig, StringTable.GetString2(342723), false);

                    // A new section node is placed as the first child of the root, ahead of any
                    // existing content.
                    if (xSec == null)
                    {
                        XmlNode xFirst = xConfig.FirstChild;
                        xSec = xdoc.CreateElement(StringTable.GetString2(342723));
                        if (xFirst != null)
                            xConfig.InsertBefore(xSec, xFirst);
                        else
                            xConfig.AppendChild(xSec);
                    }

                    XmlNode xSettings = SelectNode(xdoc, xSec, StringTable.GetString2(342997), false);
                    if (xSettings == null)
                    {
                        xSettings = SelectNode(xdoc, xSec, StringTable.GetString2(342997), true);
                        SetAttribute(xSettings, StringTable.GetString2(342079), StringTable.GetString2(342042));
                        SetAttribute(xSettings, StringTable.GetString2(340975), StringTable.GetString2(340964));
                    }

                    // The default setting is added only when the XPath finds no match anywhere in
                    // the document, so running this again does not duplicate it.
                    XmlNodeList xNl = xdoc.SelectNodes(StringTable.GetString2(340159));

                    if (xNl == null || xNl.Count == 0)
                    {
                        XmlNode xNd = xdoc.CreateElement(StringTable.GetString2(340080));

                        SetAttribute(xNd, StringTable.GetString2(342079), StringTable.GetString2(340058));
                        SetAttribute(xNd, StringTable.GetString2(340975), StringTable.GetString2(345328));
                        SetAttribute(xNd, StringTable.GetString2(339979), StringTable.GetString2(340478));
                        AddValueNode(xdoc, xNd, StringTable.GetString2(340012), false);

                        xSettings.AppendChild(xNd);
                    }

                    // configCU.Save runs before the raw write below, so the file left on disk is
                    // the edited XmlDocument rather than what Save produced.
                    configCU.Save();

                    StringWriter stringWriter = new StringWriter();
                    // UTF8Encoding(false) writes the file without a byte-order mark.
                    Encoding encoding = new UTF8Encoding(false);
                    XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
                    xmlWriter.Formatting = System.Xml.Formatting.Indented;
                    xdoc.Save(xmlWriter);
                    string xml = stringWriter.ToString();

                    using (XmlTextWriter fileWriter = new XmlTextWriter(pathToUpdate, encoding))
                    {
                        // WriteRaw copies the indented text exactly as it is; the file writer adds
                        // no formatting or declaration of its own.
                        fileWriter.WriteRaw(xml);
                    }
                }
            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, StringTable.GetString2(345222), 70, StringTable.GetString2(345167));
            }
        }
     

        /// <summary>
        /// Copies every section of the userSettings group in the application's mapped config file
        /// into the user config file, but only those the user file lacks, so existing user values
        /// are kept. It needs the user file to exist, and both files must have a userSettings
        /// group, or the exception is logged.
        /// </summary>
        public static void UpdateConfig() {
            try
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);

                System.Reflection.Assembly _this = System.Reflection.Assembly.GetEntryAssembly();
                ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
                configFileMap.ExeConfigFilename = _this.Location + StringTable.GetString2(345430);
                System.Configuration.Configuration appConfig = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);

                string configFile = config.FilePath;

                if ((configFile.Length > 0) && File.Exists(configFile))
                {
                    System.Configuration.ConfigurationSectionGroup userSettingsGroup = config.SectionGroups["userSettings"];
                    System.Configuration.ConfigurationSectionGroup appSettingsGroup = appConfig.SectionGroups["userSettings"];

                    foreach (System.Configuration.ConfigurationSection section in appSettingsGroup.Sections)
                    {
                        if (userSettingsGroup.Sections[section.SectionInformation.Name] == null)
                        {
                            // A new section of the same type is attached to the user group first,
                            // and its raw XML is copied from the application's section after that.
                            System.Configuration.ConfigurationSection newSection = (System.Configuration.ConfigurationSection)Activator.CreateInstance(section.GetType());
                            config.SectionGroups["userSettings"].Sections.Add(section.SectionInformation.Name, newSection);
                            newSection.SectionInformation.SetRawXml(section.SectionInformation.GetRawXml());
                        }
                    }

                    // Full save mode with forceSaveAll true writes all sections, not only the ones
                    // that changed.
                    config.SaveAs(configFile, System.Configuration.ConfigurationSaveMode.Full, true);
                }
            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, StringTable.GetString2(344967), 70, StringTable.GetString2(344262));
            }

        }

        /// <summary>
        /// True for null, for empty and for "none" in any case. There is no trimming, so " none "
        /// returns false.
        /// </summary>
        public static bool IsEmailNone(string email)
        {
            if ((string.IsNullOrEmpty(email) == true) || (email.ToLower() == "none"))
                return true;
            else
                return false;
        }

        static bool disableCompression { 
            
            
            
            get { return _disableCompression; } }

        /// <summary>
        /// Matches whole names against the three lists first, ignoring case; a name on no list
        /// falls back to a substring test. "MaterialDark" is Medium from its list; "MyTheme1" and
        /// "Theme10" both contain "theme1" and are Dark; anything else is Light. A null theme
        /// passes the list checks and then throws at Trim.
        /// </summary>
        public static EThemeDarkness ThemeDarkness(string theme) 
        {
            for (int i = 0; i < DarkThemeNames.Length; i++)
            { 
                if (String.Compare(DarkThemeNames[i], theme, true) == 0)
                { 
                    return EThemeDarkness.Dark;
                }
            }

            for (int i = 0; i < MediumThemeNames.Length; i++)
            {
                if (String.Compare(MediumThemeNames[i], theme, true) == 0)
                {
                    return EThemeDarkness.Medium;
                }
            }
            for (int i = 0; i < LightThemeNames.Length; i++)
            {
            if (String.Compare(LightThemeNames[i], theme, true) == 0)
            {
                return EThemeDarkness.Light;
            }
            }

            theme = theme.Trim().ToLower();
            if (theme.Contains("theme1") || theme.Contains("theme4"))
                return EThemeDarkness.Dark;
            else
                return EThemeDarkness.Light;

        }
        public enum EThemeDarkness
        {
            Light,
            Medium,
            Dark
        }

        /// <summary>
        /// Returns true only for a non-empty url, with internalUse false, that contains the v11
        /// service address or the portal address; with internalUse true it always returns false.
        /// </summary>
        public static bool IsDemoLicenseServer(string url, bool internalUse)
        {
            if (string.IsNullOrEmpty(url) == false)
            {
                if (internalUse == false)
                {
                    if ((url.Trim().ToLower().Contains(_QLMV11.ToLower())) ||
                        (url.Trim().ToLower().Contains(_QLMV11)) ||
                        (url.Trim().ToLower().Contains(QILLA_WEBSERVICE.ToLower())))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The vendor's service that names the current web service URL is not reachable from this
        /// program: no URL is returned, and the caller falls back to its configured one.
        /// </summary>
        private static string GetQlmWebServiceUrl(string defaultUrl, string proxy, string proxyPassword, string proxyUser, ref string strErrors)
        {
            strErrors = "The license server is not available.";
            return string.Empty;
        }

        /// <summary>
        /// Starts from the qlmUrl option, or the company URL plus the v11 path when the option or
        /// qlmOptions is missing. It gathers proxy settings and asks the lookup for a current URL,
        /// then uses the option value when the lookup returns nothing.
        /// </summary>
        public static string GetQlmWebServiceUrl(ref string strErrors)
        {

            string defaultURL = TelroNex.COMPANY_URL + "qlmdemov11/qlmservice.asmx";
            string qlmUrl = qlmOptions?.GetAttributeValue("qlmUrl", TelroNex.COMPANY_URL + "qlmdemov11/qlmservice.asmx") ?? TelroNex.COMPANY_URL + "qlmdemov11/qlmservice.asmx";

            strErrors = string.Empty;

            string _Proxy = string.Empty ;
            string _ProxyUser = string.Empty;
            string _ProxyPassword = string.Empty;

            if (QlmProxyData.proxyData != null)
            {
             if (QlmProxyData.proxyData.UseProxy)
            {
                if (string.IsNullOrEmpty(QlmProxyData.proxyData.ProxyAddress) == false)
                {
                    _Proxy = QlmProxyData.proxyData.ProxyAddress;
                    _ProxyUser = QlmProxyData.proxyData.ProxyUsername;
                    // The password is decrypted with ISGUIDE, the same way SetupProxyServer does.
                    _ProxyPassword = IsCrypt.Decrypt(QlmProxyData.proxyData.ProxyPassword, TelroNex.ISGUIDE);
                }
            }
            }

            // Whatever error text the lookup sets is passed back to the caller, even when the
            // configured URL is then returned.
            string strUrl = GetQlmWebServiceUrl(defaultURL, _Proxy, _ProxyPassword, _ProxyUser, ref strErrors );

            if (string.IsNullOrEmpty(strUrl))
                strUrl = qlmUrl;

            return strUrl;
        }

        /// <summary>
        /// Asks the server for the latest version using only the product and version numbers. It
        /// returns true only when that version is strictly higher. When the server gives nothing,
        /// lastVersion is set to thisVersion, so no update is reported and the error text is passed
        /// back.
        /// </summary>
        static public bool CheckForUpdates(ref System.Version thisVersion, ref System.Version lastVersion, ref string downloadUrl, ref string notes, ref string error)
        { 

            string exc  = string.Empty;
            bool retVal = false;
            string results = string.Empty;
            error = String.Empty;

            try
            {
                thisVersion = new System.Version(TelroNex.SOFTWARE_VERSION);
                // The proxy settings are refreshed just before the request, so changes to the
                // proxy data take effect on the next check.
                SetupProxyServer();
                results = LicenseCheck.CheckPingUpdate(string.Empty, TelroNex.PRODUCT_ID, TelroNex.MAJOR_VERSION, TelroNex.MINOR_VERSION, ref downloadUrl, ref notes, ref exc);

                if (results.Length > 0)
                {
                    lastVersion = new System.Version(results);
                }
                else
                {
                    error = exc;
                    lastVersion = thisVersion;
                    // there was an issue connecting to server.
                    TelroNex.WriteWarning("There is an issue connecting to the License Server at this time: " + exc, 75, "CheckForUpdates");
                }

                // System.Version treats a missing build number as lower than 0. A reply of "5.1.0"
                // against a current "5.1" therefore counts as newer and returns true.
                if (lastVersion != null && lastVersion > thisVersion)
                    retVal = true;

            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, string.Format(StringTable.GetString2(387695), TelroNex.SOFTWARE_VERSION, results), 60, "CheckForUpdates");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Created on first read with fixed constructor flags and then shared by all the license
        /// methods. Setting null makes the next read create a new instance.
        /// </summary>
        public static QLM.Internal.LicenseCheck LicenseCheck
        {
            get
            {
                if (_LicenseCheck == null)
                {
                    _LicenseCheck = new QLM.Internal.LicenseCheck(true, false, true);
                }
                return _LicenseCheck;
            }
            set { _LicenseCheck = value; }
        }
        /// <summary>
        /// Like the other overload, but it sends the activation and computer keys. When no version
        /// comes back, it decodes the returned text with QlmLicense.ParseResults to produce the
        /// error message, which it logs and passes back.
        /// </summary>
        static public bool CheckForUpdates(string activationKey, string computerKey, ref System.Version thisVersion, ref System.Version lastVersion, ref string downloadUrl, ref string notes, ref string error)
        {
            string exc = string.Empty;
            bool retVal = false;
            string results = string.Empty;
            error = String.Empty;

            try
            {
                thisVersion = new System.Version(TelroNex.SOFTWARE_VERSION);
                SetupProxyServer();

                // results is passed both as a ref argument and as the assignment target; the
                // method's return value is what stays in results.
                results = LicenseCheck.CheckUpdate(string.Empty, activationKey, computerKey, TelroNex.PRODUCT_ID, TelroNex.MAJOR_VERSION, TelroNex.MINOR_VERSION, ref results, ref downloadUrl, ref notes, ref exc);

                if (results.Length > 0)
                {
                    lastVersion = new System.Version(results);
                } 
                else
                {
                    lastVersion = thisVersion;

                    // there was an issue connecting to server.
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    QlmLicense lic = new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                    lic.ParseResults(exc, ref licenseInfo, ref error);
                    TelroNex.WriteWarning(StringTable.GetString2(387588) + error, 105, "CheckForUpdates");
                }

                if (lastVersion != null && lastVersion > thisVersion)
                    retVal = true;

            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, string.Format(StringTable.GetString2(387893), TelroNex.SOFTWARE_VERSION, results), 110, "CheckForUpdates");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns true only when the check code matches. Otherwise it writes the code into strMsg,
        /// logs it, marks TelroNex.LicenseStatus invalid and stores strMsg as the evaluation
        /// message.
        /// </summary>
        public static bool CheckLicenseFile(ref string strMsg)
        {
            bool bSuccess = false;
            
            ulong ret = 0;
            QlmLicenseLib.QlmLicense lic = null;

            try
            {
                if (lic == null) lic = new QlmLicenseLib.QlmLicense(true, String.Empty, String.Empty, String.Empty, false);
                 // The licence has no registration-file check to run (it is not in the code): ret stays 0, so the check refuses.
                // Only this exact return code counts as success. Any other value, or an exception,
                // marks the license invalid and logs the code.
                if (ret == 2594505779)
                    bSuccess = true;
            }
            catch (System.Exception ex)
            {
                TelroNex.WriteException(ex, StringTable.GetString2(387235), 40, StringTable.GetString2(385046));
                bSuccess = false;
            }

            if (bSuccess == false)
            {
                strMsg = string.Format(StringTable.GetString2(385504), ret);
                TelroNex.WriteWarning(string.Format(StringTable.GetString2(385504), ret), 45, StringTable.GetString2(385046));
                TelroNex.LicenseStatus = TelroNex.ELicenseState.LicenseInvalid;
                TelroNex.licenseEvaluationMessage = strMsg;
            }

            return bSuccess;

        }

        /// <summary>
        /// One line of parse output paired with one of the IMG_ codes; the list overload of
        /// ParseResults produces these.
        /// </summary>
        public class OutputStatus
        {
            public OutputStatus(string message, int imageIndex)
            {
                this.message = message;
                this.imageIndex = imageIndex;
            }

            public string message;
            public int imageIndex;
        }


        #region // for Productos
        /// <summary>
        /// Icon codes stored next to each parse message: 0 for success, 1 for information, 2 for an
        /// error.
        /// </summary>
        public const int IMG_OK = 0;
        public const int IMG_WARNING = 1;
        public const int IMG_ERROR = 2;

        public const string SYSTRAY_EXE_NAME = "QlmSysTray.exe";

        public const string QLM_AGENT_SERVICE = "QlmAgentSvcNetCore";

        #endregion
        public enum EProductOverwriteOptions
        {
            [Description("Not Set")]
            None,

            [Description("Overwrite Existing Products")]
            Overwrite,

            [Description("Overwrite All Products, discard new products")]
            OverwriteAndDiscard,

            [Description("Do not Overwrite")]
            DoNotOverwrite
        }

        /// <summary>
        /// The non-zero values are distinct bits, so combinations such as PerOrder | PerEmail = 6
        /// can be represented.
        /// </summary>
        public enum EAggregateEmails
        {
            [Description("Do Not Aggregate")]
            DoNotAggregate = 0,

            [Description("Per Subscription")]
            PerSubscription = 1,
            [Description("Per Order")]
            PerOrder = 2,
            [Description("Per Email")]
            PerEmail = 4,
            [Description("Per UserGroup")]
            PerUserGroup = 8
        }

        /// <summary>
        /// Each recipient is one bit, so several can be combined, for example Customer |
        /// UserGroupOwner = 3.
        /// </summary>
        public enum ESendMailTo
        {
            [Description("Customer")]
            Customer = 0x1,

            [Description("User Group Owner")]
            UserGroupOwner = 0x2,

            [Description("Organization Primary Contact")]
            OrganizationPrimaryContact = 0x4,

            [Description("Organization Secondary Contact")]
            OrganizationSecondaryContact = 0x8,

            [Description("Email Distribution List")]
            EmailDistributionList = 0x10
        }

        /// <summary>
        /// Each value equals an EventLogEntryType value, so it can be cast directly; Verbose reuses
        /// the SuccessAudit value.
        /// </summary>
        public enum EventType
        {
            Error = System.Diagnostics.EventLogEntryType.Error,
            Warning = System.Diagnostics.EventLogEntryType.Warning,
            Information = System.Diagnostics.EventLogEntryType.Information,
            Verbose = System.Diagnostics.EventLogEntryType.SuccessAudit,
        }

        /// <summary>
        /// Writes a caught exception to the event log under the method that caught it.
        /// </summary>
        public static void RaiseException(Exception ex, int eventId, string methodName)
        {
            TelroNex.WriteException(ex, methodName, eventId, "QlmApp");
        }

        /// <summary>
        /// Unlike the three-argument overload, here comment becomes the message and methodName
        /// becomes the source name.
        /// </summary>
        public static void RaiseException(Exception ex, string comment, int eventId, string methodName)
        {
            TelroNex.WriteException(ex, comment, eventId, methodName);
        }

        /// <summary>
        /// True when url equals any known demo endpoint (ignoring case), or its trimmed,
        /// lower-cased form starts with the demo server address. The equality tests do not trim, so
        /// a known endpoint with added spaces matches only through that prefix test. A null url
        /// fails every comparison and then throws at Trim.
        /// </summary>
        public static bool IsDemoLicenseServer(string url)
        {
            if ((string.Compare(url, QlmApp.QLMAPI_URL, true) == 0)
                || (string.Compare(url, QlmApp._QLMV6, true) == 0)
                || (string.Compare(url, QlmApp._QLMV8, true) == 0)
                || (string.Compare(url, QlmApp._QLMV9, true) == 0)
                || (string.Compare(url, QlmApp._QLMV10, true) == 0)
                || (string.Compare(url, QlmApp._QLMV10S, true) == 0)
                || (string.Compare(url, QlmApp._QLMV11, true) == 0)
                    || (string.Compare(url, QlmApp._QLMV12, true) == 0)
                    || (string.Compare(url, QlmApp._QLMV14, true) == 0)
                    || (string.Compare(url, QlmApp._QLMV14NEW, true) == 0)
                    || (string.Compare(url, QlmApp._QLMV15NEW, true) == 0)
                    || (string.Compare(url, QlmApp._QLMV16NEW, true) == 0)
                    || (string.Compare(url, QlmApp._QLMV17NEW, true) == 0)
                    || (string.Compare(url, QlmApp._QLMV18NEW, true) == 0)
                    || (string.Compare(url, QlmApp._QLMAPI_URL, true) == 0)
                    || (url.Trim().ToLower().StartsWith(QlmApp.QLM_DEMOSERVER))
                   )
                return true;
            else
                return false;
        }

        #region Console settings
        // The console's settings that QlmMainFrm and PreferencesFrm hand to the application at start-up.
        public static string LicenseServerUrl { get; set; } = string.Empty;
        /// <summary>
        /// Zero until set by the console at start-up.
        /// </summary>
        public static int CommunicationTimeout { get; set; }
        public static int DefaultProductId { get; set; }
        // The folder of the console's data (products file and database); PreferencesFrm changes it.
        public static string DataPath { get; set; } = string.Empty;
        // The file the settings of an earlier version are kept in; empty: LegacySettings.xml in the application data folder.
        public static string LegacySettingsPath { get; set; } = string.Empty;

        private static string GetLegacySettingsFile()
        {
            // An empty LegacySettingsPath falls back to LegacySettings.xml in the folder from
            // GetApplicationDataFolder.
            return string.IsNullOrEmpty(LegacySettingsPath) ? Path.Combine(GetApplicationDataFolder(), "LegacySettings.xml") : LegacySettingsPath;
        }

        /// <summary>
        /// Reads the settings kept from an earlier version: false when there are none.
        /// </summary>
        public static bool ReadLegacySettings(ref string name, ref string value)
        {
            try
            {
                string file = GetLegacySettingsFile();
                if (!File.Exists(file))
                    return false;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);
                if (doc.DocumentElement == null)
                    return false;
                // The name comes from the root's attribute and the value from its text; a missing
                // attribute yields an empty name. The ref arguments are left unchanged whenever
                // false is returned.
                name = doc.DocumentElement.GetAttribute("name");
                value = doc.DocumentElement.InnerText;
                return true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "ReadLegacySettings", 105, clsid);
                return false;
            }
        }

        /// <summary>
        /// Replaces the file with one root element holding the name and value, in the form
        /// ReadLegacySettings reads back. Null values are stored as empty text, and errors are
        /// logged instead of thrown.
        /// </summary>
        public static void WriteLegacySettings(string name, string value)
        {
            try
            {
                string file = GetLegacySettingsFile();
                // The path is made full first, because a bare file name has an empty directory
                // name, and CreateDirectory rejects an empty path.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("LegacySettings");
                root.SetAttribute("name", name ?? string.Empty);
                root.InnerText = value ?? string.Empty;
                doc.AppendChild(root);
                doc.Save(file);
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "WriteLegacySettings", 110, clsid);
            }
        }

        /// <summary>
        /// Loads the console's configuration file; GetDoc returns it afterwards. A missing or unreadable
        /// file leaves no configuration.
        /// </summary>
        public static void LoadConfiguration(string file)
        {
            // The document is cleared before loading, so after a failed load GetDoc returns null
            // rather than the previously loaded document.
            _xmlDoc = null;
            try
            {
                if (!File.Exists(file))
                    return;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);
                _xmlDoc = doc;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "LoadConfiguration", 115, clsid);
            }
        }
        #endregion

        /// <summary>
        /// True when the trimmed, lower-cased address contains the fixed domain text anywhere in
        /// it; null and empty addresses return false.
        /// </summary>
        public static bool IsBratelorData(string email)
        {
            if ((String.IsNullOrEmpty(email) == false) && (email.Trim().ToLower().ToString().Contains("solmevel.de")))
                return true;
            else
                return false;
        }
    }
}
