using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using QlmLicenseLib;
using PelreBex;

namespace QlmControls.v10
{
    // Members the wizard's pieces call by these names and no piece declared, written plainly from their callers; each
    // points at the wizard's, the licence's or the floating manager's own member where one does the work.
    public partial class QlmWizardControl
    {
        /// <summary>
        /// Creating the control registers its pages (AddPages, which nothing called) when none are registered yet: the
        /// constructor ends in OnCreateControl, and PostInitialize "creates the control again" for the same reason.
        /// </summary>
        protected override void OnCreateControl()
        {
            if (wizardPages.Count == 0 && welcomePage != null) AddPages();
            base.OnCreateControl();
        }

        /// <summary>Text shown in place of the version in the licence-details pop-up; none by default.</summary>
        private string CustomData { get; set; }
        /// <summary>The id the licence-details pop-up shows for the bundle: the licensed product's.</summary>
        private int LicenseId { get { return license != null ? license.ProductID : QlmProductID; } }

        /// <summary>The Close button closes the host form when the wizard is set to (QlmCloseFormOnFinish) and is on one.</summary>
        private bool CanCloseParentForm() { return closeFormOnFinish && FindForm() != null; }
        private bool IsFloatingLicenseEnabled() { return IsFloating; }
        /// <summary>A floating database given as a path (not a server address).</summary>
        private bool IsFileDatabase(string floatingLicenseDb)
        {
            Uri uri;
            return !Uri.TryCreate(floatingLicenseDb, UriKind.Absolute, out uri) || uri.IsFile;
        }
        /// <summary>A hub that answers without a shared licence: the licence is checked again (online when asked).</summary>
        private void CheckForSAAS(bool online)
        {
            if (license != null && !string.IsNullOrEmpty(activationKey)) ValidateLicense(license, activationKey, !online, false);
        }
        private void RegisterFloatingSeat()
        {
            if (floatingLicense != null) floatingLicense.RegisterLicense(activationKey, computerKey, GetLicenseIdentifier(computerKey));
        }
        /// <summary>The Back button (its Click handler is HandleBackClick): one page back.</summary>
        private void GoBackOnePage() { OnBack(this, EventArgs.Empty); }

        /// <summary>The floating-database helpers the floating pieces call (path, hub, seats), on QlmFloatingLicenseMgr.</summary>
        internal static class FloatingDb
        {
            internal static string GetDbFileName(string db) { return Environment.ExpandEnvironmentVariables(db ?? string.Empty).Trim(); }
            internal static string ExceptionMsg(Exception e) { return e.Message; }
            internal static string GetConfigurationFilePath(QlmWizardControl w, string db)
            {
                string path = db;
                var mgr = new QlmFloatingLicenseMgr(string.Empty, w.license);
                return mgr.ReadFloatingLicenseLocation(ref path) ? path : string.Empty;
            }
            /// <summary>A database reached through a server address (http/https) rather than a file.</summary>
            internal static bool IsOnQlmFloatingServer(QlmWizardControl w, string db) { return !w.IsFileDatabase(db); }
            internal static FloatingDbType GetFloatingConnectionType(QlmWizardControl w, string db) { return new QlmFloatingLicenseMgr(string.Empty, w.license).GuessFloatingDbType(db); }
            internal static QlmFloatingBase Create(string db, string password, FloatingDbType type, QlmLicense license, string computerID)
            {
                return new QlmFloatingLicenseMgr(computerID, db, password, license);
            }
            /// <summary>Whether this client takes a seat of the floating licence: the wizard uses floating licences.</summary>
            internal static bool GetQlmFloatingClientSeats(QlmWizardControl w) { return w.IsFloating; }
            /// <summary>An old floating database: one holding no registered node yet under this manager.</summary>
            internal static bool IsOldFloatingLicense(QlmFloatingBase mgr) { return mgr.GetNumberOfRegisteredNodes() == 0; }
            internal static void SetFloatingClientDbPath(string db)
            {
                bool user, machine; string error;
                new QlmFloatingLicenseMgr().StoreFloatingLicenseLocation(db, out user, out machine, out error);
            }
        }
        /// <summary>The floating pieces' trace lines (the wizard's event log); LoadFloatingLicense turns them off once its manager exists.</summary>
        internal static class QlmTrace
        {
            internal static bool Enabled = true;
            internal static void Info(int type, int id, string module, string message) { if (Enabled) QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)type, id, module, message); }
        }

        /// <summary>The signed licence file (InitFromLicenseFile): read through the licence, whose reader checks its signature.</summary>
        internal static class QlmUIHelper
        {
            internal static bool ValidateLicenseString(QlmLicense license, string licenseXml, string publicKey, ref string reason)
            {
                string error;
                ILicenseInfo info = license.ReadLicenseXml(licenseXml, string.Empty, out error);
                reason = error;
                return info != null && info.Status != ReturnStatus.Error;
            }
            internal static void UpdateIComputerKey(ILicenseInfo info, string licenseXml, string computerID) { info.LoadLicenseXml(licenseXml, computerID); }
        }

        /// <summary>The proxy settings kept in the licence's data folder, encrypted with the account or machine name and the key.</summary>
        internal static class Base64Encoder2 { internal static string Encrypt(string text, string salt, string key) { return IsCrypt.Encrypt(text, salt + key); } }
        internal static class CryptoHelper { internal static string Decrypt(string text, string salt, string key) { return IsCrypt.Decrypt(text, salt + key); } }
        /// <summary>The keys of those files are hidden in the sources: each reads as its own name (as a missing resource string does).</summary>
        private const string CookieEncryptionKey = nameof(CookieEncryptionKey);
        private const string ProxySettingsKey = nameof(ProxySettingsKey);
        internal static class CookieStoreWriter
        {
            internal static bool Write(string file, string data, EStoreKeysOptions options, ref bool handled, ref bool silent, ref string errorMessage)
            {
                try { File.WriteAllText(file, data); return true; }
                catch (Exception ex) { handled = true; silent = false; errorMessage = ex.Message; return false; }
            }
        }

        // Deactivation (QlmWizardControl.OfflineActivationAndDeactivation.cs).
        internal static class FloatingLicenseFileDeleter
        {
            internal static void Delete(QlmWizardControl w, string path, ref string message)
            {
                try { if (File.Exists(path)) File.Delete(path); } catch (Exception ex) { message = ex.Message; }
            }
        }
        /// <summary>A source tag (the QR pop-up's "Source:..." values) is dropped from the wizard's reference counts.</summary>
        internal static class SingletonHolderRnx { internal static void RemoveCommand(QlmWizardControl w, string source) { w.referenceCount.Remove(source); } }
        /// <summary>The deactivation request is made only when the licence's stored keys can be read.</summary>
        internal static class ComputerKeyReader
        {
            internal static bool TryRead(QlmLicense license, string url, ref string computerKey, ref DateTime requestDate)
            {
                string a = string.Empty, c = string.Empty;
                license.ReadKeys(ref a, ref c);
                computerKey = c;
                requestDate = DateTime.Now;
                return !string.IsNullOrEmpty(c);
            }
        }
        /// <summary>The manual path: the verification code in the authorization-code pop-up, to be read out to the vendor.</summary>
        internal static class VerificationFormFactory
        {
            internal static QlmAuthorizationCodeFrm Create(string key, string computerID, string verificationCode, bool editable)
            {
                var form = new QlmAuthorizationCodeFrm(string.Format("{0} {1}", key, computerID).Trim());
                form.authorizationCodeBox.InnerMaskedBox.MaxLength = 0;
                form.authorizationCodeBox.Text = verificationCode;
                form.authorizationCodeBox.Enabled = editable;
                return form;
            }
        }
        internal static class UserDataWriter
        {
            internal static void Write(QlmLicense license, string data, string name, int hive, ref bool written, ref bool updated, ref string message)
            {
                try { Microsoft.Win32.Registry.SetValue(UserDataKey, name, data); written = updated = true; }
                catch (Exception ex) { message = ex.Message; }
            }
        }
        private static string UserDataKey { get { return StringTable.GetString2(162497); } }

        /// <summary>The culture the licence's requests carry (CultureName): the user's.</summary>
        private string Locale { get { return System.Globalization.CultureInfo.CurrentUICulture.Name; } }
        /// <summary>Tokens of a hosted licence server (online / offline validation): none unless the host sets them.</summary>
        internal string WebServiceLicenseServerToken { get; set; }
        internal string OfflineValidationToken { get; set; }

        /// <summary>The buy-now window's settings (UseWebView2): its viewer profile, loader and action bar; none by default.</summary>
        internal string ContentViewer { get; set; }
        internal string LoaderId { get; set; }
        internal bool ShowActions { get; set; }

        // The privacy consent and analytics of QlmWizardControl.OnlineActivationAndAnalytics.cs, on the licence's and QlmAnalytics' own members.
        /// <summary>The consent can be read when the licence server answers (Ping).</summary>
        internal static class ConsentStatusReader
        {
            internal static bool GetStatus(QlmLicense license, string url, ref string response, ref DateTime serverDate)
            {
                string r; DateTime d;
                bool ok = IsOnline(license, url, out r, out d);
                response = r; serverDate = d;
                return ok;
            }
        }
        /// <summary>The install record (AddInstallEx/UpdateInstallEx); the product fields are the analytics' licence's, the campaign values its custom data.</summary>
        internal static class AnalyticsPublisher
        {
            internal static bool Publish(QlmAnalytics a, string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string campaign, string medium, string source, ref string installID)
            {
                var l = (QlmLicense)a.QlmLicenseObject;
                return a.AddInstallEx(softwareVersion, osVersion, computerName, computerID, activationKey, computerKey, trial, l.ProductName, l.MajorVersion, l.MinorVersion, campaign, medium, source, ref installID);
            }
        }
        internal static class AnalyticsUpdater
        {
            internal static bool Update(QlmAnalytics a, string installID, string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string campaign, string medium, string source)
            {
                var l = (QlmLicense)a.QlmLicenseObject;
                return a.UpdateInstallEx(installID, softwareVersion, osVersion, computerName, computerID, activationKey, computerKey, trial, l.ProductName, l.MajorVersion, l.MinorVersion, campaign, medium, source);
            }
        }
        /// <summary>The install record's software version (AddInstallEx's first value): the host application's version.</summary>
        internal static class LanguageReader { internal static string GetLanguage(QlmWizardControl w) { return w.QlmApplicationVersion; } }
        /// <summary>Where the install came from (campaign, medium, source): the host sets them; none by default.</summary>
        internal static class UtmCampaignReader { internal static string GetCampaign(QlmLicense license) { return UtmCampaign ?? string.Empty; } }
        internal static class UtmMediumReader { internal static string GetMedium(QlmLicense license) { return UtmMedium ?? string.Empty; } }
        internal static class UtmSourceReader { internal static string GetSource(QlmLicense license) { return UtmSource ?? string.Empty; } }
        internal static string UtmCampaign, UtmMedium, UtmSource;
    }

    /// <summary>
    /// Stand-in for the hosted licence server the wizard's validation fallback asks (IsLicenseActivated, IsLicenseValidOffline
    /// with a token set): that server is not in this code, so, as every stand-in for a licence server, it always refuses.
    /// </summary>
    internal static class HostedLicenseServer
    {
        internal static bool ValidateHostedActivation(this QlmLicense license, string token, ref int status, ref int error)
        {
            status = (int)ELicenseStatus.EKeyInvalid;
            error = (int)EServerErrorCode.License_Illegal;
            return false;
        }
        internal static bool FinalizeValidation(this QlmLicense license, int status, int error) { return false; }
    }

    /// <summary>The floating managers of this code have no hub server (its product, version and shared licence): none answers.</summary>
    internal static class FloatingHubInfo
    {
        internal static bool GetFloatingServerInfo(this QlmFloatingBase mgr, out string productName, out string serverVersion, out string shareLicenseID, out string shareLicenseSurrogate, out string computerID, out string licenseID)
        {
            productName = serverVersion = shareLicenseID = shareLicenseSurrogate = computerID = licenseID = string.Empty;
            return false;
        }
    }

    /// <summary>The buy-now page in a window of its own (UseWebView2); the framework's browser shows the address.</summary>
    public class QlmBrowserFrm : Form
    {
        private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };

        public QlmBrowserFrm(QlmWizardControl owner, string contentViewer, string url, string loaderId, bool showActions)
        {
            Text = owner != null ? owner.QlmProductName : string.Empty;
            Size = new Size(1000, 720);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(browser);
            browser.Navigate(url);
        }

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref int value, int size);

        /// <summary>The dark title bar of Windows' window manager (attribute 20); elsewhere nothing changes.</summary>
        public static void ApplyDarkTitleBar(Form form, bool dark)
        {
            try { int value = dark ? 1 : 0; DwmSetWindowAttribute(form.Handle, 20, ref value, sizeof(int)); } catch { }
        }
        public static bool IsDarkTheme(Form form) { return form != null && form.BackColor.GetBrightness() < 0.5f; }
    }
}
