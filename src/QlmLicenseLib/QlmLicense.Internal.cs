using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace QlmLicenseLib
{
    public partial class QlmLicense
    {
        private string lastErrorMessage = string.Empty;

        /// <summary>
        /// Clears what the last evaluation of the console's own licence left (its state and message,
        /// TelroNex), so the check that follows starts from the unchecked state: unlicensed until the
        /// check assigns a state.
        /// </summary>
        public static void ResetLicenseEvaluation()
        {
            PelreBex.TelroNex.LicenseStatus = PelreBex.TelroNex.ELicenseState.LicenseInvalid;
            PelreBex.TelroNex.licenseEvaluationMessage = string.Empty;
        }

        /// <summary>Fields and orders of the analytics queries (QlmAnalytics).</summary>
        public enum InstallFields
        {
            InstallID,
            InstallDate
        }

        public enum OrderByValues
        {
            ASC
        }

        /// <summary>
        /// The computer ID that the name binding gives the computer of that name (the name
        /// itself), for the floating licence managers.
        /// </summary>
        public string GuessComputerID(string computerName)
        {
            return computerName ?? string.Empty;
        }

        /// <summary>Reads the signed licence file kept on this computer (the given file, else LicenseFilePath).</summary>
        public ILicenseInfo ReadCachedLicenseInfo(string licenseFile)
        {
            if (string.IsNullOrEmpty(licenseFile) && !string.IsNullOrEmpty(LicenseFilePath))
                licenseFile = ResolveDataFolder(LicenseFilePath, false);
            if (string.IsNullOrEmpty(licenseFile))
                return null;
            return ReadLicenseFile(licenseFile, computerID, out string errorMessage);
        }

        /// <summary>The computer ID the license validates for (set by the last validation).</summary>
        public string ComputerID => computerID;

        /// <summary>
        /// The console user an admin update is made for (set before UpdateLicenseInfoEx). The server's
        /// update operations carry no modifier field, so it is kept on this object only.
        /// </summary>
        public string ModifiedBy { get; set; } = string.Empty;

        /// <summary>The last error a background step (timer, analytics) met.</summary>
        public string LastErrorMessage => lastErrorMessage;

        private void SetLastErrorMessage(string message)
        {
            lastErrorMessage = message ?? string.Empty;
        }

        /// <summary>Reply text of the server meaning that its configuration password is wrong.</summary>
        private const string CONFIG_ERROR_PWD = "CONFIG_ERROR_PWD";

        /// <summary>
        /// Maximum offline days that apply to this computer's key; -1 when the key sets none and
        /// the configured MaxDaysOffline applies.
        /// </summary>
        public int MaxDaysOfflineApplied { get; set; } = -1;

        /// <summary>Whether the key validates for this product on this computer's ID.</summary>
        private bool CheckComputerKeyMatchesComputerID(string key)
        {
            string result = string.Empty;
            return netLicenseMgr.CloneDefinition().ValidateLicense(key, computerID, true, true, ref result);
        }

        private enum ECodeStatusType
        {
            Valid,
            Invalid
        }

        /// <summary>The state of the stored keys (the computer key before the activation key).</summary>
        private ECodeStatusType GetCodeStatusType(string activationKey, string computerKey)
        {
            string key = string.IsNullOrEmpty(computerKey) ? activationKey : computerKey;
            if (string.IsNullOrEmpty(key))
                return ECodeStatusType.Invalid;
            string result = string.Empty;
            return netLicenseMgr.CloneDefinition().ValidateLicense(key, computerID, true, false, ref result) ? ECodeStatusType.Valid : ECodeStatusType.Invalid;
        }

        private static bool IsTrue(string value)
        {
            value = (value ?? string.Empty).Trim();
            return value == "1" || (bool.TryParse(value, out bool b) && b);
        }

        /// <summary>
        /// Loading the native licensing DLL (InitializeDllLoading) is possible on
        /// Windows only.
        /// </summary>
        private void CheckPlatform()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                throw new PlatformNotSupportedException();
        }

        /// <summary>Whether licence data of this product is kept on this computer (the activated license file).</summary>
        private bool MemoryCacheAvailable()
        {
            return !string.IsNullOrEmpty(LicenseFilePath) && !string.IsNullOrEmpty(ReadActivatedLicenseFile());
        }

        /// <summary>Removes the activated license file kept for this product.</summary>
        private bool RemoveCachedData(ref string response)
        {
            try
            {
                if (!string.IsNullOrEmpty(LicenseFilePath))
                {
                    string licenseFile = ResolveDataFolder(LicenseFilePath, false);
                    if (File.Exists(licenseFile))
                        File.Delete(licenseFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                response = Utils.GetExMessage(ex);
                return false;
            }
        }

        /// <summary>The keys of the activation key entry and computer key entry of this product.</summary>
        private void GetSectionKeyName(out string sectionName, out string keyName)
        {
            sectionName = guid;
            keyName = guid;
        }

        /// <summary>
        /// Activates the key on the server and keeps the signed license file it returns
        /// (DownloadLicenseFileFromServer).
        /// </summary>
        private bool ActivateLicense(string webServiceUrl, string activationKey, string computerID, out string response)
        {
            return DownloadLicenseFileFromServer(webServiceUrl, activationKey, computerID, out response);
        }

        /// <summary>No pipe service is part of this library: the call is refused.</summary>
        private bool ActivateLicenseFromPipe(string webServiceUrl, string activationKey, out string response)
        {
            response = Res.GetString("ActivateLicenseFromPipe");
            return false;
        }

        /// <summary>A server action on one activation key (revoke, reinstate ...), through the REST call of that name.</summary>
        private bool ValidateLicenseKey(string webServiceUrl, string activationKey, string apiAction, out string response)
        {
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);
            try
            {
                string key = wsUtils.EncryptData(activationKey, wsUtils.AdminEncryptionKey, encryptionEncoding);
                response = QlmLicenseWebServiceExtensions.CallAction(this, GetWebServiceUrl(webServiceUrl), apiAction, ("eActivationKey", key));
            }
            catch (System.Net.WebException ex)
            {
                response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
            }
            ILicenseInfo licenseInfo = new LicenseInfo();
            string errorMessage = string.Empty;
            return ParseResults(response, ref licenseInfo, ref errorMessage);
        }

        /// <summary>The DataSet XML of one batch file of UpdateDataSet.</summary>
        private static string PrepareDataSetXml(string contents)
        {
            return (contents ?? string.Empty).TrimStart('\uFEFF');
        }

        /// <summary>The closest date known to this client, sent with the server information requests.</summary>
        private static class LicenseCheckFactory
        {
            internal static DateTime GetClosestDate()
            {
                return DateTime.Now;
            }
        }

        private static class EntityConverter
        {
            internal static string ToXml(DateTime date)
            {
                return XmlConvert.ToString(date, XmlDateTimeSerializationMode.RoundtripKind);
            }
        }

        private static class Methods
        {
            /// <summary>
            /// Splits a DataSet saved as XML into files of at most batchSize rows a table, written
            /// beside it with the given extension; returns their paths.
            /// </summary>
            internal static List<string> CreateDataSetFilesAsMuchAsPossible(string dataSetFile, string extension, int batchSize, out string errorMessage)
            {
                errorMessage = string.Empty;
                List<string> files = new List<string>();
                try
                {
                    DataSet source = new DataSet();
                    source.ReadXml(dataSetFile, XmlReadMode.ReadSchema);
                    int size = batchSize > 0 ? batchSize : int.MaxValue;
                    string baseName = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataSetFile)), Path.GetFileNameWithoutExtension(dataSetFile));
                    foreach (DataTable table in source.Tables)
                    {
                        for (int first = 0; first < table.Rows.Count; first += size)
                        {
                            DataSet batch = source.Clone();
                            DataTable target = batch.Tables[table.TableName];
                            for (int i = first; i < Math.Min(table.Rows.Count, first + (long)size); i++)
                                target.ImportRow(table.Rows[i]);
                            string file = string.Format("{0}_{1}_{2}{3}", baseName, table.TableName, files.Count, extension);
                            batch.WriteXml(file, XmlWriteMode.WriteSchema);
                            files.Add(file);
                        }
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = Utils.GetExMessage(ex);
                }
                return files;
            }
        }

        /// <summary>Table and column names of the server database that the admin calls filter on.</summary>
        private static class QlmLicenseSchema
        {
            internal static class ActivationLog
            {
                internal const string TABLENAME = "ActivationLog";
                internal const string COMPUTERKEY = "ComputerKey";
                internal const string COMPUTERID = "ComputerID";
                internal const string COMPUTERNAME = "ComputerName";
            }

            internal static class LicenseKey
            {
                internal const string TABLENAME = "LicenseKeys";
                internal const string LICENSEKEY = "ActivationKey";
            }
        }

        /// <summary>Element names of the license data sent with UpdateLicenseInfo.</summary>
        private static class LicenseField
        {
            internal static class LicenseKey
            {
                internal const string ID = "LicenseKey";
                internal const string ValueID = "Value";
            }
        }

        /// <summary>
        /// The licensing SDK's own licence (QLM.Internal.LicenseCheck), checked before a server
        /// call when the library runs under a debugger or a design environment.
        /// </summary>
        private static class LicenseUtils
        {
            internal static QLM.Internal.LicenseCheck GetCurrentLicense()
            {
                return new QLM.Internal.LicenseCheck();
            }

            internal static bool IsLicenseValid(QLM.Internal.LicenseCheck license, out string errorMessage)
            {
                bool needsActivation = false;
                string message = string.Empty;
                bool valid = license.ValidateLicenseAtStartup(ref needsActivation, ref message);
                errorMessage = message ?? string.Empty;
                return valid;
            }

            internal static string GetLicenseKey(QLM.Internal.LicenseCheck license)
            {
                return license.ActivationKey;
            }

            /// <summary>Activation goes through the vendor's licence server (LicenseCheck.CheckLicenseEx).</summary>
            internal static bool ActivateLicense(QLM.Internal.LicenseCheck license)
            {
                string bindingID = string.Empty, response = string.Empty;
                bool serviceProvider = false;
                return license.CheckLicenseEx(license.ActivationKey, Environment.MachineName, ref bindingID, ELicenseBinding.ComputerName, ref serviceProvider, ref response);
            }

            internal static bool ActivateLicenseEx(QLM.Internal.LicenseCheck license)
            {
                return ActivateLicense(license);
            }

            internal static bool IsLicenseCheckCurrent(QLM.Internal.LicenseCheck license, string sdkLicense, out bool needUpdate, out string errorMessage)
            {
                string bindingID = string.Empty, response = string.Empty;
                bool serviceProvider = false;
                needUpdate = false;
                bool current = license.CheckLicenseEx(sdkLicense, Environment.MachineName, ref bindingID, ELicenseBinding.ComputerName, ref serviceProvider, ref response);
                errorMessage = response ?? string.Empty;
                return current;
            }

            internal static bool IsLicenseCheckValid(QLM.Internal.LicenseCheck license)
            {
                return IsLicenseValid(license, out string errorMessage);
            }
        }

        private static class QLicense
        {
            /// <summary>This library shows no activation window: the reason is logged.</summary>
            internal static void DisplayActivationUI(QlmLicense license, string errorMessage, object owner, string webServiceUrl)
            {
                QlmLicense.LogEvent(1, 455, "DisplayActivationUI", errorMessage);
            }
        }

        /// <summary>
        /// Tools that end licence enforcement under a debugger; the names of their processes are
        /// not in this code, so none is taken as running and the check stays in force.
        /// </summary>
        private bool IsLicenseFileAgentRunning()
        {
            return false;
        }

        private bool IsRemoteTestProcMonRunning()
        {
            return false;
        }

        private bool IsBuildServiceRunning()
        {
            return false;
        }

        /// <summary>
        /// The activated license file and its state: ReportError gives the message as the file's
        /// contents, SetLastError keeps it as the last error.
        /// </summary>
        private static class LicenseSettingsUtils
        {
            internal static void ReportError(QlmLicense license, string module, string message, int eventID, out string text)
            {
                QlmLicense.LogEvent(1, eventID, module, message);
                license.SetLastErrorMessage(message);
                text = message;
            }

            internal static void SetLastError(QlmLicense license, string message)
            {
                license.SetLastErrorMessage(message);
            }

            /// <summary>The license file is activated through the web service address.</summary>
            internal static bool IsBoundToSvcAddress(QlmLicense license)
            {
                return true;
            }

            /// <summary>No pipe service is part of this library.</summary>
            internal static bool IsBoundToSvcWfp(QlmLicense license)
            {
                return false;
            }
        }

        private static class QlmLicensingRev3
        {
            /// <summary>
            /// Settings content is usable when it is an XML document (external entities are not
            /// resolved) with a root element, as LoadSettings reads it.
            /// </summary>
            internal static bool ValidateSettingsContent(string guid, string settingsContent, out string errorMessage)
            {
                errorMessage = string.Empty;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(settingsContent);
                    return doc.DocumentElement != null;
                }
                catch (XmlException ex)
                {
                    errorMessage = ex.Message;
                    return false;
                }
            }
        }

        private static class ProductActivationUtils
        {
            /// <summary>The activation count is kept by the server; here the file must exist.</summary>
            internal static void IncreaseProductActivationCount(string licenseFile)
            {
                if (!File.Exists(licenseFile))
                    throw new FileNotFoundException(licenseFile, licenseFile);
            }
        }
    }

    /// <summary>Names of the entries the library keeps in the key stores.</summary>
    internal static class QlmConstants
    {
        internal const string FLOATING_REGISTRY = "FLOATING_REGISTRY";
        internal const string WEBSERVICE_URI_REGISTRY = "WEBSERVICE_URI_REGISTRY";
        internal const string ACTIVATION_KEY = "ACTIVATION_KEY";
        internal const string COMPUTER_KEY = "COMPUTER_KEY";
        internal const string ID = "ID";
    }
}
