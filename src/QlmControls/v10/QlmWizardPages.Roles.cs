using System;
using System.Drawing;
using System.Windows.Forms;
using QlmLicenseLib;

namespace QlmControls.v10
{
    // The members the online and offline activation pages call on the wizard and on themselves, and the role-named helpers
    // they call, written plainly from their names and call sites; each points at the wizard's own member where one does the work.
    public partial class wizardPageOnlineActivation
    {
        /// <summary>Whether the box holds text to activate with (an e-mail or a key); an empty box is refused.</summary>
        private bool IsEmailValid() { return !string.IsNullOrWhiteSpace(emailTextBox.Text); }
        private void MoveToNextPage() { if (wizardParent != null && wizardParent.activationCompleted) wizardParent.SelectPage(wizardParent.welcomePage); }
        private void RefreshPage() { PerformLayout(); Invalidate(true); }
    }

    public partial class QlmWizardControl
    {
        internal bool isTrialPreview;
        internal bool keyAccepted;
        internal bool EmailActivationEnabled { get { return QlmShowOnlineActivationPage; } }
        internal bool OnlineActivationEnabled { get { return QlmShowOnlineActivationPage; } }
        internal bool ValidActivationCode { get { return activationCompleted; } }
        internal Image SuccessImage { get { return QlmResultSuccessImage24; } }
        internal bool IsKeyValid { get { return keyAccepted; } }
        /// <summary>The activate button with text in the box: the online activation of that key on the licence server.</summary>
        internal void UpdateActivationState(string key) { ActivateOnline(); }
        /// <summary>The activate button with nothing to activate: the state is cleared and a key is asked for.</summary>
        internal void ClearActivationState()
        {
            ActivationStateResetter.Reset(this);
            activationCompleted = false;
            ShowResultMessage(Properties.Resources.LicenseKeyRequired, true);
            SetResultImages(QlmResultErrorImage48, true);
        }
        internal void NotifyWizardPageHandlers(object sender, EventArgs e) { UpdateNavigationButtons(); }
        internal EPrivacyConsentStatus GetProductPrivacyConsentStatus() { return privacyConsentStatus; }
        internal void UpgradePrivacySettings() { privacyConsentStatus = EPrivacyConsentStatus.Published; }
        internal bool SomePagesAreValid(QlmWizardPage page) { return activationCompleted; }
        internal void OperationBackClicked() { StepBack(); }
        /// <summary>A typed key is validated by the licence; keyAccepted tells whether it passed.</summary>
        internal void ProcessActivationKey(string key, bool allowInvalidVersion, bool updateStatus, bool allPages, ref bool showWizard, ref string message, ref bool versionInvalid)
        {
            keyAccepted = ValidateLicenseKey(key, allowInvalidVersion, updateStatus, allPages, out showWizard, out message, out versionInvalid);
        }
        internal void StoreActivationKey()
        {
            bool userLevel, machineLevel;
            string message;
            license.StoreKeysEx(activationKey, computerKey, out userLevel, out machineLevel, out message);
        }
        internal void UpdateLicenseInfo() { UpdateRemainingDays(license); }
        internal string GetOnlineActivationText() { return QlmOnlineActivationCaption; }
        internal Image ApplyThemeColor(Image image) { return image; }
        internal void ScaleButton(QlmButton button, double factor) { AdjustButtonWidth(button, factor); }
        internal void RequestOnlineActivationFocus() { onlineActivationPage.emailTextBox.Focus(); }
    }

    internal static class QlmImages
    {
        internal static Image OnlineActivation { get { return QlmControlResourceBitmaps.cloud_check_48x48; } }
        internal static Image Info { get { return QlmControlResourceBitmaps.user1_information; } }
        internal static Image Error { get { return QlmControlResourceBitmaps.shield_error_24x24; } }
    }

    // wizardPageOfflineActivation
    internal static class TextBoxFlagSetter { internal static void Set(ActivationTextBox box, bool value) { box.EnableValidation = value; } }
    internal static class OfflineMessageProvider { internal static string GetMessage(QlmWizardControl w) { return w.QlmOfflineActivationCaption; } }
    internal static class ThemedImageProvider { internal static Image GetImage(QlmWizardControl w, Image image) { return image; } }
    /// <summary>The text the user hands to the licence server for an offline activation: the key and this computer's id.</summary>
    internal static class ResponseTextProvider
    {
        internal static string GetResponse(QlmWizardControl w) { return w == null ? string.Empty : w.GetLicenseIdentifier(w.QlmActivationKey); }
    }
    internal static class PageLayoutRefresher { internal static void Refresh(QlmWizardPage page) { page.PerformLayout(); } }
    internal static class OfflineActivationHandler { internal static void Activate(QlmWizardControl w, object sender, EventArgs e) { w.ActivateOffline(sender, e); } }
    internal static class FinishChecker { internal static bool CanFinish(QlmWizardControl w, QlmWizardPage page) { return w.activationCompleted; } }
    internal static class InstanceHolder151 { internal static void SetActivationKey(QlmWizardControl w, string key) { w.QlmActivationKey = key; } }
    internal static class ActivationKeyChecker { internal static bool IsValid(QlmWizardControl w) { return !string.IsNullOrWhiteSpace(w.QlmActivationKey); } }
    internal static class LicenseValidator
    {
        internal static void Validate(QlmWizardControl w, string key, bool allowInvalidVersion, bool updateStatus, bool allPages, ref bool showWizard, ref string message, ref bool versionInvalid)
        {
            w.ProcessActivationKey(key, allowInvalidVersion, updateStatus, allPages, ref showWizard, ref message, ref versionInvalid);
        }
    }
    internal static class KeyUpdateStarter { internal static void Run(QlmWizardControl w) { w.SuspendLayout(); } }
    internal static class KeyUpdateFinisher { internal static void Run(QlmWizardControl w) { w.ResumeLayout(true); } }
    internal static class OfflineRequestBuilder { internal static void Build(QlmWizardControl w, string key, string computerKey) { w.QlmActivationKey = key; } }
    internal static class MessageCaptionProvider { internal static string Get(QlmWizardControl w) { return w.QlmProductName; } }
    internal static class QrCodeTextProvider { internal static string Get(QlmWizardControl w) { return w.QlmCustomerSiteUrl; } }
    internal static class QrCodeOptionA { internal static bool Get(QlmWizardControl w) { return w.IsFloating; } }
    internal static class QrCodeOptionB { internal static bool Get(QlmWizardControl w) { return w.license != null && w.license.IsLicenseTypeACloudLicense(w.license.LicenseType); } }
    internal static class UrlProvider { internal static string GetUrl(QlmWizardControl w) { return w.QlmLicenseSiteUrl; } }
    internal static class SingletonHolder4952 { internal static string Prepare(string url) { return url.Trim(); } }
    internal static class LinkClickNotifier { internal static void Notify(QlmWizardControl w, object sender, EventArgs e) { w.OnQlmHowToGetComputerKey(sender, e); } }
    internal static class ImageClickHandler { internal static void Handle(QlmWizardControl w) { w.offlineActivationPage.ActivationKeyBox.Focus(); } }
    internal static class PageEventBinder { internal static void Bind(Control page, EventHandler handler) { page.VisibleChanged += handler; } }
    internal static class Holder137
    {
        internal static void Bind(Control page, EventHandler handler) { page.SizeChanged += handler; }
    }

    public partial class QlmWizardControl
    {
        internal bool requireHardwareScan;
        /// <summary>Redirects of the activation-method page's Next to another step (off unless a host sets them).</summary>
        internal bool IsGlobalRedirect { get; set; }
        internal bool IsRedirect { get; set; }
        /// <summary>The page at a step (index in wizardPages); none for a step outside the list.</summary>
        internal QlmWizardPage GetPage(int step) { return step >= 0 && step < wizardPages.Count ? wizardPages[step] : null; }
        internal Image GetThemedImage(Image image) { return ApplyThemeColor(image); }
        internal bool AllowEmbed { get; set; }
        /// <summary>The deactivation page's copy button: its code goes to the clipboard.</summary>
        internal void CopyToLicenseClipboard(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(deactivationPage.codeTextBox.Text)) Clipboard.SetDataObject(deactivationPage.codeTextBox.Text, true);
        }
        /// <summary>The deactivation page's confirm button (captioned QlmDeactivateCaption): the key in its box is deactivated.</summary>
        internal void SendEmail() { DeactivateLicense(this, EventArgs.Empty, deactivationPage.codeTextBox.Text); }
    }

    public partial class wizardPageActivationMethod
    {
        /// <summary>The activation-method page's settings: its images by control name and its redirect steps.</summary>
        internal static class Settings
        {
            internal static int GlobalRedirectPage { get; set; } = -1;
            internal static int RedirectPage { get; set; } = -1;
            internal static Image GetImage(string name) { return QlmControlResourceBitmaps.ResourceManager.GetObject(name) as Image; }
        }
    }

    // Members the welcome page asks of the wizard.
    public partial class QlmWizardControl
    {
        /// <summary>The host application's version (the welcome page fills it from the entry assembly when empty).</summary>
        internal string CurrentAssemblyString { get; set; }
        internal bool ShowNewVersionButton { get { return QlmShowCheckForUpdates; } }
        internal bool AllowFloatingChoice { get { return QlmFloatingLicenseCheckBoxVisible; } }
        internal bool IsValidated { get { return IsActivated() && !IsInvalid && !IsExpired; } }
        internal bool RequiresOnlineActivation { get { return HasStatus(ELicenseStatus.EKeyNeedsActivation); } }
        internal bool HasLicenseKey { get { return !string.IsNullOrEmpty(activationKey); } }
        internal bool IsSubscription { get { return isSubscriptionLicense; } }
        internal int StatusOnlineActivation { get { return OnlineActivationTabNum; } }
        internal int StatusEvaluation { get { return StatusTrial; } }
        internal bool IsFinalPage(QlmWizardPage page) { return IsLastPage(page); }
        internal bool supressPrintButton;
        internal bool ConfirmationPending { get; set; }
        internal void SetFinishButtonText(QlmWizardPage page, string text, bool enabled) { SetPageButton(page, text, enabled); }
    }

    // The privacy-policy and EULA pages: their captions, documents and images are the wizard's own settings.
    public partial class QlmWizardControl
    {
        internal string PrivacyPolicyCaptionText { get { return privacyPolicyCaption; } }
        internal string PrivacyPolicyText { get { return privacyPolicy; } }
        internal string EulaCaptionText { get { return eulaCaption; } }
        internal string EulaUrlText { get { return eulaUrl; } }
        /// <summary>The wizard runs again over an activated licence: consent given on the privacy page is published at once.</summary>
        internal bool IsInUpdateMode { get { return IsActivated(); } }
    }
    internal static class PrivacyPolicyTitle { internal static string Get(QlmWizardControl w) { return w.PrivacyPolicyCaptionText; } }
    internal static class PrivacyPolicyDocument { internal static string Get(QlmWizardControl w) { return w.PrivacyPolicyText; } }
    internal static class WebBrowserContent { internal static void Show(WebBrowser browser, string html) { QlmWizardControl.SetBrowserDocument(browser, html); } }
    internal static class PrivacyConsentProperties { internal static Image GetIcon(QlmWizardControl w, Image image) { return w.QlmPrivacyPolicyPageTitleImage ?? image; } }
    internal static class ProductConsentPublisher { internal static void Publish(QlmWizardControl w) { w.LoadPrivacyConsent(); } }
    internal static class WizardFinisher { internal static void Finish(QlmWizardControl w, object sender, EventArgs e) { w.OnQlmClose(sender, e); } }
    internal static class QlmWizardSupport { internal static void Initialize(QlmWizardPage page, QlmWizardControl parent) { page.WizardParent = parent; page.Invalidate(); } }
    /// <summary>The EULA page's questions to its wizard.</summary>
    internal static partial class Functions
    {
        internal static string GetEulaTitle(QlmWizardControl w) { return w.EulaCaptionText; }
        internal static string GetEulaUrl(QlmWizardControl w) { return w.EulaUrlText; }
        internal static Image GetWizardImage(QlmWizardControl w, Image image) { return w.QlmEULAPageTitleImage ?? image; }
        internal static bool IsTrial(QlmWizardControl w) { return w.IsEvaluation; }
        internal static bool HasLicenseKey(QlmWizardControl w) { return w.HasLicenseKey; }
        internal static bool LicenseExpired(QlmWizardControl w) { return w.IsExpired; }
        internal static bool IsOfflineMode(QlmWizardControl w) { return !w.QlmShowOnlineActivationPage && w.QlmShowOfflineActivationPage; }
        internal static QlmWizardPage GetNextPage(QlmWizardControl w, QlmWizardPage page) { return w.ContainsPage(page) ? page : null; }
        internal static QlmWizardPage GetNextPage(QlmWizardControl w, int step) { return w.GetPage(step); }
        internal static void ShowPage(QlmWizardPage page) { if (page != null) page.ShowPage(); }
    }
}
