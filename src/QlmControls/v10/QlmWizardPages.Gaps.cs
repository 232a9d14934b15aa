using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QlmLicenseLib;

namespace QlmControls.v10
{
    // Members the welcome, EULA, privacy and floating-licence pages call on their wizard and on themselves and no piece
    // declared, written plainly from their callers; each points at the wizard's own page, setting or method where one
    // does the work. The pages' navigation targets of other names are this wizard's pages.
    public partial class QlmWizardControl
    {
        // EULA page (wizardPageEula.Designer.cs NextPage): its targets are this wizard's pages.
        /// <summary>A trial with the floating choice (checked or hidden) goes on to the floating-licence page, as on the welcome page.</summary>
        internal QlmWizardPage trialPage { get { return floatingLicensePage; } }
        internal QlmWizardPage activationPage { get { return activationMethodPage; } }
        /// <summary>An expired licence needs a new key: the activation-method page.</summary>
        internal QlmWizardPage expiredPage { get { return activationMethodPage; } }
        internal QlmWizardPage offlinePage { get { return offlineActivationPage; } }
        internal QlmWizardPage reactivatePage { get { return onlineActivationPage; } }
        /// <summary>What the wizard holds of the licence: its keys and seats.</summary>
        internal ILicenseInfo licenseInfo
        {
            get
            {
                if (license == null) return null;
                return new LicenseInfo { ActivationKey = activationKey, ComputerKey = computerKey, NumLicenses = license.NumberOfLicenses };
            }
        }

        // Privacy page (wizardPagePrivacyPolicy.cs NextPage).
        /// <summary>A new install confirms its user on the registration page; the SaaS sign-up is the activation-method page.</summary>
        internal QlmWizardPage wizardPageNewInstallConfirm { get { return registerUserPage; } }
        internal QlmWizardPage wizardPageSaasSignup { get { return activationMethodPage; } }
        /// <summary>The consent the privacy page records.</summary>
        internal EPrivacyConsentStatus Source { get { return PrivacyConsent; } }

        // Welcome page.
        /// <summary>No key is held on this computer (never activated, or deactivated).</summary>
        internal bool IsDeactivated { get { return !HasLicenseKey; } }
        /// <summary>The welcome page asks the licence server for a newer version when it opens; off unless the host sets it.</summary>
        internal bool CheckForUpdatesOnStart { get; set; }
        /// <summary>The picture the welcome page shows beside its text: the wizard's logo.</summary>
        internal PictureBox picWizardImage { get { return pictureBoxLogo; } }
        internal bool AlwaysShowReleaseNotes { get; set; }
        /// <summary>A subscription goes to online activation (its user and password); the Download button to the welcome page's update section.</summary>
        internal int StatusSubscription { get { return OnlineActivationTabNum; } }
        internal int StatusUpdate { get { return WelcomeTabNum; } }
        internal bool AutoRunUpdateReleaseNotes { get; set; }
        internal bool SupressUpdateReleaseNotes { get; set; }
        /// <summary>The More info button: the licence details.</summary>
        internal void ShowMoreInfo() { DisplayLicenseDetails(); }
        /// <summary>The check-for-updates pop-up's promotion texts, fonts and colour: the host sets them; none by default.</summary>
        internal string PromotionPluralResultsTitle { get; set; }
        internal string PromotionPluralResultsReleaseNoteText { get; set; }
        internal string PromotionSpecificResultTitle { get; set; }
        internal string PromotionPluralResultsSupportRenewalText { get; set; }
        internal string PromotionPluralResultsNewProductText { get; set; }
        internal string PromotionPluralResultPromotinalText { get; set; }
        internal string PromotionSpecificResultCongratulationsText { get; set; }
        internal string PromotionSpecificResultPromotionalText { get; set; }
        internal string PromotionSpecificResultPriceText { get; set; }
        internal string PromotionSpecificResultBuyAtText { get; set; }
        internal string PromotionNoneResultsTitle { get; set; }
        internal string PromotionNoneResultsPromotionalText { get; set; }
        internal string PromotionNoneResultsPriceText { get; set; }
        internal string PromotionNoneResultsBuyAtText { get; set; }
        internal Font PromotionSuccessMessageFont { get; set; }
        internal Font PromotionSpecificResultTitleFont { get; set; }
        internal Font PromotionSpecificResultDetailFont { get; set; }
        internal Font PromotionNoneResultsTitleFont { get; set; }
        internal Color PromotionAccentColor { get; set; }
        internal float PromotionFontSize { get; set; }
        internal float PromotionDetailFontSize { get; set; }

        // Floating-licence page.
        /// <summary>The database format the floating page last checked successfully.</summary>
        internal FloatingDbFormat FloatingDbFormat { get; set; }
        /// <summary>The floating page is complete when the floating licence loaded (LoadFloatingLicense).</summary>
        internal bool CalcReturnStatus(QlmWizardPage page) { return floatingLicenseStatus; }
        /// <summary>The page's state on the navigation: complete only when nothing is asked of the user.</summary>
        internal void NavColorUpdateBtn(QlmWizardPage page, NavigateButton.ElevationLevel level, bool highlight)
        {
            SetPageCompleted(level == NavigateButton.ElevationLevel.None);
            if (highlight) UpdateNavigationButtons();
        }
        internal bool highlightNavButtons;
        /// <summary>Redirects of the floating page's Next to other steps (off unless a host sets them).</summary>
        internal bool evalAgain, showReasonForEvaluation, fillBackground;
        internal bool uactrl0, uactrl1, uactrl2, uactrl3, uactrl4, uactrlAll;
    }

    /// <summary>The levels the floating page gives its navigation.</summary>
    public static class NavigateButton
    {
        public enum ElevationLevel { None, RequiresUserInput, Error }
    }

    public partial class QlmWizardPage
    {
        /// <summary>The floating database's default file name: none (the folder dialog starts where it is).</summary>
        internal static readonly string FNAME_DEFAULT_FLOATING_LIC = string.Empty;
        /// <summary>The caption of the pages' message boxes: the product's name.</summary>
        protected string MsgBoxTitle { get { return wizardParent != null ? wizardParent.QlmProductName : Application.ProductName; } }
        /// <summary>Moves the wizard to the page (none: it stays).</summary>
        protected void RaiseChangeWizardPage(QlmWizardPage page) { if (page != null) page.ShowPage(); }
        protected void OnCollectDoD(QlmWizardPage page) { RaiseChangeWizardPage(page); }
        protected void wizardPage_NavActions(QlmWizardPage page, EFinishButtonAction action) { page.FinishButtonAction = action; }
    }

    internal static class WizardNavigation
    {
        internal static QlmWizardPage GetPage(QlmWizardControl w, QlmWizardPage page) { return page != null && w.ContainsPage(page) ? page : null; }
        internal static QlmWizardPage GetPage(QlmWizardControl w, int step) { return w.GetPage(step); }
    }
    internal static class ProductUtils
    {
        /// <summary>No key yet and the wizard registers its user: the new install's confirmation.</summary>
        internal static bool IsNewInstall(QlmWizardControl w) { return !w.HasLicenseKey && w.QlmShowUserRegistrationPage; }
        internal static bool IsLicenseAgreement(QlmWizardControl w) { return w.QlmShowEULAPage; }
        /// <summary>The wizard has no file-distribution agreement of its own.</summary>
        internal static bool IsFileDistributionAgreement(QlmWizardControl w) { return false; }
    }
    internal static class PrivacyAgreement
    {
        internal static bool IsAccepted(QlmWizardControl.EPrivacyConsentStatus status) { return status == QlmWizardControl.EPrivacyConsentStatus.Accepted || status == QlmWizardControl.EPrivacyConsentStatus.Published; }
    }

    // The EULA page's questions about the licence's state.
    internal static partial class Functions
    {
        /// <summary>The wizard is a dialog: it has no silent mode.</summary>
        internal static bool IsSilent(QlmWizardControl w) { return false; }
        /// <summary>The wizard runs over a licence already activated here.</summary>
        internal static bool IsReactivate(QlmWizardControl w) { return w.IsActivated(); }
        /// <summary>The wizard has no online re-host (moving an activation) of its own.</summary>
        internal static bool IsRehostOnline(QlmWizardControl w) { return false; }
        /// <summary>A licence of several seats re-hosts within them.</summary>
        internal static bool IsRehostUsingLimits(ILicenseInfo info) { return info != null && info.NumLicenses > 1; }
    }

    public partial class wizardPageWelcome
    {
        /// <summary>The Check for updates button: the same check the page makes when it opens.</summary>
        private void RunUpdateCheck()
        {
            if (wizardParent == null || wizardParent.license == null) return;
            string response;
            try
            {
                latestVersion = wizardParent.license.GetLatestVersion(string.Empty, wizardParent.QlmProductID, wizardParent.QlmMajorVersion, wizardParent.QlmMinorVersion, out latestVersionUrl, out latestVersionNotes, out response);
                CheckForUpdates(latestVersion, latestVersionUrl);
            }
            catch (Exception)
            {
                ResetUpdateLabels();
            }
        }
    }

    public partial class wizardPageFloatingLicense
    {
        /// <summary>What the page reads of its wizard and the floating database's connection settings.</summary>
        private FloatingProgramInfo programInfo { get { return new FloatingProgramInfo(wizardParent); } }
    }

    /// <summary>
    /// The floating page's view of its wizard (licence, images, data folder, next steps) and the server database's connection
    /// settings the connection dialog starts from (empty until entered there).
    /// </summary>
    internal class FloatingProgramInfo
    {
        private readonly QlmWizardControl w;
        internal FloatingProgramInfo(QlmWizardControl wizard) { w = wizard; }
        internal QlmWizardControl Wizard { get { return w; } }
        internal QlmLicense license { get { return w.license; } }
        internal bool IsFloatingLicense { get { return w.IsFloating; } }
        internal Image GetImageAsWellSized(Image image) { return w.GetThemedImage(image); }
        internal string AppDataProgramDirectory { get { return w.license != null && !string.IsNullOrEmpty(w.license.DataFileLocation) ? w.license.DataFileLocation : Application.LocalUserAppDataPath; } }
        internal Image ErrorImage { get { return w.QlmResultErrorImage24; } }
        internal Image ValidImage { get { return w.QlmResultSuccessImage24; } }
        // The steps the uactrl redirects go to: activation method, online, offline, deactivation, validated.
        internal int ControlTitle0 { get { return w.ActivationMethodTabNum; } }
        internal int ControlTitle1 { get { return w.OnlineActivationTabNum; } }
        internal int ControlTitle2 { get { return w.StatusOffline; } }
        internal int ControlTitle3 { get { return w.DeactivationTabNum; } }
        internal int ControlTitle4 { get { return w.StatusValidated; } }
        internal string hSubAccount = string.Empty, hIpAddress = string.Empty, hDatabaseName = string.Empty, hUserName = string.Empty;
        internal string mFloatingPassword = string.Empty, mFloatingSiteID = string.Empty, mFloatingvendorname = string.Empty;
        internal string hSslType = string.Empty, hSslProtocol = string.Empty, floatLicSqlSvrConnectStr = string.Empty, hAPIKey = string.Empty, hDbProvider = string.Empty;
        internal int hPortNumber, hTcpTimeout, hconnectTimeout, hreadWriteTimeout;
        internal bool hUseSSL, hTransactionalDb, hDisableTransactions, hDisableOptimisticLock;
        internal Color hThemeColor { get { return w.QlmFormBackColor; } }
    }

    internal static class FloatingDB
    {
        internal static QlmFloatingLicenseMgr InitFloatingDbMgr(string nodeName, QlmLicense license) { return new QlmFloatingLicenseMgr(nodeName, license); }
        internal static bool IsRelativePath(string path) { return !Path.IsPathRooted(path); }
    }
    internal sealed class FileUtils
    {
        internal static readonly FileUtils Instance = new FileUtils();
        internal static string FormatAsAbsolutePath(string path, string folder) { return Path.IsPathRooted(path) ? path : Path.GetFullPath(Path.Combine(folder ?? string.Empty, path)); }
        internal void TouchFile(string path) { using (File.Open(path, FileMode.OpenOrCreate)) { } }
    }
    internal static class PathUtils
    {
        internal static string GetPath_AsAbsolute(string path) { return Path.GetDirectoryName(Path.GetFullPath(path)); }
    }
    /// <summary>The database holds a valid floating licence: the wizard loads it (LoadFloatingLicense).</summary>
    internal static class QlmActivationLicense
    {
        internal static bool CheckCurrentDbForValidLicense(FloatingProgramInfo info, string dbName, ref string message)
        {
            string m;
            bool ok = info.Wizard.LoadFloatingLicense(dbName, out m);
            message = m;
            return ok;
        }
    }

    /// <summary>
    /// The server database's connection dialog (the floating page's browse for a type other than XML and MS Access):
    /// server and database, started from the stored settings.
    /// </summary>
    internal class QlmConnectToDbFrm2 : Form
    {
        private readonly TextBox serverBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox databaseBox = new TextBox { Dock = DockStyle.Top };

        internal static QlmConnectToDbFrm2 New(string current)
        {
            var form = new QlmConnectToDbFrm2();
            string[] parts = (current ?? string.Empty).Split(new[] { ' ' }, 2);
            form.serverBox.Text = parts[0];
            if (parts.Length > 1) form.databaseBox.Text = parts[1];
            return form;
        }

        private QlmConnectToDbFrm2()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { databaseBox, serverBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 120);
        }

        internal string ServerName { get { return serverBox.Text.Trim(); } }
        internal string DatabaseName { get { return databaseBox.Text.Trim(); } }

        internal void InitConnection(string subAccount, string ipAddress, int port, string databaseName, string userName, string password, string siteID,
            string vendorName, int tcpTimeout, bool useSsl, string sslType, string sslProtocol, bool transactionalDb, bool disableTransactions,
            bool disableOptimisticLock, string connectionString, string apiKey, string dbProvider, Color themeColor, int connectTimeout, int readWriteTimeout)
        {
            if (string.IsNullOrEmpty(serverBox.Text)) serverBox.Text = port > 0 ? string.Format("{0},{1}", ipAddress, port) : ipAddress;
            if (string.IsNullOrEmpty(databaseBox.Text)) databaseBox.Text = databaseName;
            if (!themeColor.IsEmpty) BackColor = themeColor;
        }
    }
}
