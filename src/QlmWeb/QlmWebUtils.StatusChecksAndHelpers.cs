using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{
    public partial class QlmWebUtils
    {
        /// <summary>
        /// The licence server's service path under a server's web address: the form every v10+ server
        /// address in QlmApp's own list ends with (QlmServerUtils/QlmApp.cs).
        /// </summary>
        public const string LICENSE_SERVER_1 = "QlmLicenseServer/qlmservice.asmx";

        /// <summary>The console works on a server the vendor hosts (virtual mode): its licence settings stay hidden.</summary>
        internal bool IsVirtualMode => CurrentWebServiceProfile != null && IsBratelorHostedServer(CurrentWebServiceProfile);

        /// <summary>The options dialog's key check: the profile's encryption keys against the server's.</summary>
        internal bool CheckKeyStatus(ref string message)
        {
            WebServiceProfile wsp = CurrentWebServiceProfile;
            string text = string.Empty;
            bool ok = wsp != null && CreateLicense(wsp).VerifyVendorCredentials(string.Empty, wsp.CommunicationEncryptionKey, wsp.AdminEncryptionKey, out text);
            message = ok ? string.Empty : text;
            return ok;
        }

        /// <summary>The options dialog's licence check: the server licence of the profile (ValidateServerLicense).</summary>
        internal bool CheckLicenseStatus(ref string message)
        {
            WebServiceProfile wsp = CurrentWebServiceProfile;
            return wsp != null && ValidateServerLicense(wsp, wsp.PortalLicenseKey, false, ref message);
        }

        /// <summary>The options dialog's update check: the console's own update check (the licence server's answer).</summary>
        internal bool CheckUpdateStatus(ref string message)
        {
            string downloadUrl = string.Empty, notes = string.Empty, exception = string.Empty;
            QLM.Internal.LicenseCheck licenseCheck = new QLM.Internal.LicenseCheck();
            licenseCheck.CheckPingUpdate(licenseCheck.DefaultWebServiceUrl, TelroNex.PRODUCT_ID, TelroNex.MAJOR_VERSION, TelroNex.MINOR_VERSION,
                ref downloadUrl, ref notes, ref exception);
            message = exception;
            return string.IsNullOrEmpty(exception);
        }

        /// <summary>The console's local stores: the state kept between runs (DataStore) and its data folder.</summary>
        private void LoadLocalStores()
        {
            DataStore store = DataStore.Instance;
            if (!string.IsNullOrEmpty(store.DataFolder))
            {
                DataDirectory = store.DataFolder;
            }
        }

        /// <summary>Loads a profile's products file into the shared product list (QlmApp.productMgr).</summary>
        private void LoadProducts(string productsFile)
        {
            QlmApp.ProductsFile = productsFile;
            InitProducts();
        }

        /// <summary>The last start-up step: the main window shows the profile now loaded.</summary>
        private void LoadDashboard()
        {
            RefreshUI();
        }

        /// <summary>Shows the current profile in the main window's title and repaints it.</summary>
        internal void RefreshUI()
        {
            SetWindowTitle();
            parentForm?.Refresh();
        }

        /// <summary>
        /// The offline key-lock check (no server reached): the server licence keys this console keeps
        /// for offline use. Nothing in this code stores such keys, so the check refuses and start-up
        /// stops with the caller's error, as it does for a lock that fails.
        /// </summary>
        private bool LicenseKeyLockManager(bool offline, ref bool warningShown)
        {
            return KeysMgr.HasValidKeys;
        }

        /// <summary>The offline key store LicenseKeyLockManager reads: no keys are kept in this code.</summary>
        private static class KeysMgr
        {
            internal static bool HasValidKeys { get; private set; }

            internal static void Load()
            {
                HasValidKeys = false;
            }
        }

        /// <summary>
        /// Resets the console's data folder (QlmApp.DataPath) to the default under the user folder,
        /// which the DataStore keeps; false when it cannot be created.
        /// </summary>
        private bool ResetDataFolder()
        {
            try
            {
                string folder = Path.Combine(TelroNex.UserDir, StringTable.GetString2(541772));
                Directory.CreateDirectory(folder);
                QlmApp.DataPath = folder;
                DataStore.Instance.DataFolder = folder;
                return true;
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 350, ClassName);
                return false;
            }
        }

        /// <summary>
        /// An upload is required when the local products file is newer than the server's last
        /// products update (the server's information); the second argument names the products store.
        /// </summary>
        private bool IsUploadRequired(WebServiceProfile wsp, string productsStore)
        {
            if (string.IsNullOrEmpty(wsp.ProductsFile) || !File.Exists(wsp.ProductsFile))
            {
                return false;
            }
            string dbVersion, productVersion, serverLicenseKey, portalLicenseKey, webServiceVersion, portalLicenseKeys;
            DateTime productLastUpdate, affiliatesLastUpdate, customersLastUpdate, organizationsLastUpdate, templatesLastUpdate;
            if (!CreateLicense(wsp).GetServerInfoEx2(wsp.Url, out dbVersion, out productVersion, out productLastUpdate, out affiliatesLastUpdate,
                out serverLicenseKey, out portalLicenseKey, out webServiceVersion, out portalLicenseKeys,
                out customersLastUpdate, out organizationsLastUpdate, out templatesLastUpdate))
            {
                return false;
            }
            return File.GetLastWriteTimeUtc(wsp.ProductsFile) > productLastUpdate.ToUniversalTime();
        }

        /// <summary>The product store changed since the last synchronization (its file is newer).</summary>
        private static bool IsProductStoreModified(QlmProductMgr productMgr)
        {
            string file = productMgr.Filename;
            return !string.IsNullOrEmpty(file) && File.Exists(file)
                && File.GetLastWriteTime(file) > Properties.Settings.Default.LastSyncTime;
        }

        /// <summary>Writes the products the server sent (its data set XML) to the file.</summary>
        private static bool SaveDownloadedProducts(string filename, string productsXml)
        {
            if (string.IsNullOrEmpty(productsXml))
            {
                return false;
            }
            File.WriteAllText(filename, productsXml);
            return true;
        }

        /// <summary>
        /// Downloads the server's products into the file (the primary site, then the disaster
        /// recovery site when the first fails); the count of products that differ comes back.
        /// </summary>
        private bool GetAllServerModifiedProducts(string url, string disasterRecoveryUrl, string filename, bool loadAfterDownload,
            QlmApp.EProductOverwriteOptions overwrite, ResultsFrm resultsFrm, ref string message, ref int productCount)
        {
            string adminKey = CurrentWebServiceProfile.AdminEncryptionKey;
            bool ok = DownloadProduct(url, adminKey, filename, loadAfterDownload, overwrite, resultsFrm, ref message, out productCount);
            if (!ok && !string.IsNullOrEmpty(disasterRecoveryUrl))
            {
                ok = DownloadProduct(disasterRecoveryUrl, adminKey, filename, loadAfterDownload, overwrite, resultsFrm, ref message, out productCount);
            }
            return ok;
        }

        /// <summary>No server kind in this code keeps its products apart from the console's: every server synchronizes.</summary>
        private bool IsServerML()
        {
            return false;
        }

        /// <summary>
        /// Merges the shipped default settings (JSON) into the user's: every setting the user file
        /// lacks is taken from the default, the user's own values stay.
        /// </summary>
        private void MergeUserSettings(string defaultSettingsFile, string userSettingsFile)
        {
            if (!File.Exists(defaultSettingsFile) || !File.Exists(userSettingsFile))
            {
                return;
            }
            try
            {
                JObject merged = JObject.Parse(File.ReadAllText(defaultSettingsFile));
                merged.Merge(JObject.Parse(File.ReadAllText(userSettingsFile)), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                File.WriteAllText(userSettingsFile, merged.ToString());
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 287, ClassName);
            }
        }

        /// <summary>
        /// Merges the shipped INI file into the user's: a key=value line of a section the user file
        /// lacks is added to that section; the user's values stay.
        /// </summary>
        private static void MergeIniFile(string defaultIniFile, string userIniFile)
        {
            if (!File.Exists(defaultIniFile))
            {
                return;
            }
            List<string> lines = new List<string>(File.ReadAllLines(userIniFile));
            string section = string.Empty;
            foreach (string line in File.ReadAllLines(defaultIniFile))
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    section = text;
                    if (!lines.Exists(l => string.Equals(l.Trim(), section, StringComparison.OrdinalIgnoreCase)))
                    {
                        lines.Add(section);
                    }
                    continue;
                }
                int eq = text.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                string key = text.Substring(0, eq).Trim();
                int start = section.Length == 0 ? 0 : lines.FindIndex(l => string.Equals(l.Trim(), section, StringComparison.OrdinalIgnoreCase)) + 1;
                int end = lines.FindIndex(start, l => l.Trim().StartsWith("["));
                if (end < 0)
                {
                    end = lines.Count;
                }
                bool found = false;
                for (int i = start; i < end && !found; i++)
                {
                    int e = lines[i].IndexOf('=');
                    found = e > 0 && string.Equals(lines[i].Substring(0, e).Trim(), key, StringComparison.OrdinalIgnoreCase);
                }
                if (!found)
                {
                    lines.Insert(end, text);
                }
            }
            File.WriteAllLines(userIniFile, lines);
        }

        /// <summary>Waits the time given, in that many steps, keeping the window responsive.</summary>
        private static void Pause(int milliseconds, int steps)
        {
            steps = Math.Max(1, steps);
            for (int i = 0; i < steps; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(Math.Max(0, milliseconds) / steps);
            }
        }
    }

    /// <summary>The web-server installation helpers: the virtual directory the profile's server answers under.</summary>
    internal static class WIZUtils
    {
        /// <summary>The first path segment of the profile's URL (empty for a site root or no URL).</summary>
        internal static string GetUniqueVirtualDirName(WebServiceProfile wsp)
        {
            Uri uri;
            if (wsp == null || !Uri.TryCreate(wsp.Url, UriKind.Absolute, out uri))
            {
                return string.Empty;
            }
            string[] segments = uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            return segments.Length > 1 ? segments[0] : string.Empty;
        }
    }

    /// <summary>The company's web pages the status popups open (blog, news): in the default browser.</summary>
    internal static class QlmWebEngine
    {
        internal static void DisplayCompanyBlogWeb(QlmLicense license, string url, string urlParams, bool appendParams, bool newWindow)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(url, appendParams ? urlParams : string.Empty, false,
                System.Diagnostics.ProcessWindowStyle.Normal, newWindow);
        }
    }

    /// <summary>The crypto set-up the server licence check starts with: the working folder and the admin key.</summary>
    internal static class ISCrypt
    {
        private static string workingDir = string.Empty;

        internal static string Key { get; private set; } = string.Empty;

        internal static string GetWorkingDir()
        {
            return workingDir;
        }

        internal static void Initialize(string folder, string key)
        {
            workingDir = folder ?? string.Empty;
            Key = key ?? string.Empty;
        }
    }

    /// <summary>
    /// The server licence check: the key the server holds is validated as the console's own licence
    /// (QLM.Internal.LicenseCheck, this console's product); a key that does not validate is refused.
    /// </summary>
    internal static class Utilities
    {
        internal static bool IsValidLicenseKey(QLM.Internal.LicenseCheck licenseCheck, string activationKey, string computerKey,
            ref string publicKeyBase64, ELicenseBinding binding, ref bool locked, ref string message)
        {
            locked = false;
            licenseCheck.ActivationKey = activationKey ?? string.Empty;
            licenseCheck.ComputerKey = computerKey ?? string.Empty;
            bool needsActivation = false;
            return licenseCheck.ValidateLicenseAtStartup(ref needsActivation, ref message);
        }
    }

    /// <summary>
    /// The key the mobile QR code's payload is encrypted with is hidden and not in this code: no key
    /// is made up for it, so the QR code cannot be built (GenerateMobileQRCode logs this and returns null).
    /// </summary>
    internal static class Obfuscate
    {
        internal static string getPassword()
        {
            throw new NotSupportedException("The QR code key is not in this code.");
        }

        internal static string GetKey(string password)
        {
            return password;
        }
    }

    /// <summary>The payload of the mobile QR code (JSON): the profile's addresses, its access code and the time.</summary>
    internal class QRCodeData
    {
        public string visURL { get; set; }
        public string accessCode { get; set; }
        public string cvURL { get; set; }
        public string timestamp { get; set; }
    }
}
