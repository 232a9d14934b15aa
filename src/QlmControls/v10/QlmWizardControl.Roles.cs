using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QlmLicenseLib;

namespace QlmControls.v9
{
    /// <summary>The wizard's question box (the locale reset asks before the default texts return).</summary>
    internal static class AboutDialog
    {
        internal static DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // The box is owned by the given window, and the default button is the one the caller
            // names.
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}

namespace QlmControls.v10
{
    // The helpers the wizard's pieces call by their role (WelcomeRestriction.IsActive(this), PageTitleSetter.SetTitle(...)),
    // written plainly from their names, arguments and call sites; each points at the wizard's own member where one does the work.
    public partial class QlmWizardControl
    {
        /// <summary>
        /// -1 is the "no step yet" marker. Initialize(int) skips the work only for this exact
        /// value; every other number, zero included, initializes at once.
        /// </summary>
        internal const int UNSETVALUE = -1;

        private readonly Dictionary<string, string> languageTexts = new Dictionary<string, string>();
        private bool oemActivation, exceptionEnabled, userConsentRequired, showCopyrightNotice, showLicenseLabel, showProductVersion;

        /// <summary>Initialize with a step: UNSETVALUE leaves the initialization for later (LoadSettings with delayInitialization).</summary>
        public void Initialize(int step) { if (step != UNSETVALUE) Initialize(); }

        // LoadSettings: layout is suspended while the pages are filled from the settings file and resumed after.
        private void ResetControlPanels() { SuspendLayout(); }
        /// <summary>
        /// The true argument runs the layout that piled up while it was suspended.
        /// </summary>
        private void ResetControlPanelOptions() { ResumeLayout(true); }

        /// <summary>
        /// With no registration page the key reads as empty.
        /// </summary>
        private string GetProductKey() { return registerUserPage != null ? registerUserPage.tbxProductLicenseKey.Text : string.Empty; }
        /// <summary>
        /// With no registration page the key is dropped, and a null key clears the box.
        /// </summary>
        private void SetProductKey(string key) { if (registerUserPage != null) registerUserPage.tbxProductLicenseKey.Text = key ?? string.Empty; }
        /// <summary>
        /// This reads and writes the same value as QlmComputerKey.
        /// </summary>
        internal string ComputerKey { get { return QlmComputerKey; } set { QlmComputerKey = value; } }
        private string GetProductName() { return QlmProductName; }
        private void SetDelayInitialization(bool value) { QlmDelayInitialization = value; }
        private bool GetOemActivation() { return oemActivation; }
        private void SetOemActivation(bool value) { oemActivation = value; }
        private bool GetExceptionEnabled() { return exceptionEnabled; }
        private void SetExceptionEnabled(bool value) { exceptionEnabled = value; }
        private bool GetUserConsentRequired() { return userConsentRequired; }
        private void SetUserConsentRequired(bool value) { userConsentRequired = value; }
        private bool GetShowCopyrightNotice() { return showCopyrightNotice; }
        private void SetShowCopyrightNotice(bool value) { showCopyrightNotice = value; }
        private bool GetShowLicenseLabel() { return showLicenseLabel; }
        private void SetShowLicenseLabel(bool value) { showLicenseLabel = value; }
        private bool GetShowProductVersion() { return showProductVersion; }
        private void SetShowProductVersion(bool value) { showProductVersion = value; }

        // The per-language texts WriteSettingsFile/ReadSettingsFile keep in the language file, by element name.
        internal Version Version { get { return GetType().Assembly.GetName().Version; } }
        /// <summary>
        /// A name that was never set reads as an empty string, never null. Names are matched
        /// exactly, with case.
        /// </summary>
        private string GetText(string name) { string value; return languageTexts.TryGetValue(name, out value) ? value : string.Empty; }
        /// <summary>
        /// A null text is stored as an empty string, which keeps GetText free of nulls. Setting a
        /// name again overwrites the earlier text.
        /// </summary>
        private void SetText(string name, string value) { languageTexts[name] = value ?? string.Empty; }
        internal string GetImage() { return GetText("Icon"); }
        internal void SetImage(string value) { SetText("Icon", value); }
        internal string GetProductNameText() { return GetText("ProductName"); }
        internal void SetProductNameText(string value) { SetText("ProductName", value); }
        internal string GetActivationKeyText() { return GetText("ActivationKey"); }
        internal void SetActivationKeyText(string value) { SetText("ActivationKey", value); }
        internal string GetComputerKeyText() { return GetText("ComputerKey"); }
        internal void SetComputerKeyText(string value) { SetText("ComputerKey", value); }
        internal string GetProductIDText() { return GetText("ProductID"); }
        internal void SetProductIDText(string value) { SetText("ProductID", value); }
        internal string GetActivationPageUrlText() { return GetText("ActivationPageUrl"); }
        internal void SetActivationPageUrlText(string value) { SetText("ActivationPageUrl", value); }
        internal string GetOrderNoText() { return GetText("OrderNo"); }
        internal void SetOrderNoText(string value) { SetText("OrderNo", value); }
        internal string GetLastNameText() { return GetText("LastName"); }
        internal void SetLastNameText(string value) { SetText("LastName", value); }
        internal string GetFirstNameText() { return GetText("FirstName"); }
        internal void SetFirstNameText(string value) { SetText("FirstName", value); }
        internal string GetCompanyNameText() { return GetText("CompanyName"); }
        internal void SetCompanyNameText(string value) { SetText("CompanyName", value); }
        internal string GetEmailAddressText() { return GetText("EmailAddress"); }
        internal void SetEmailAddressText(string value) { SetText("EmailAddress", value); }
        internal string GetUsernameText() { return GetText("Username"); }
        internal void SetUsernameText(string value) { SetText("Username", value); }
        internal string GetBusinessPhoneText() { return GetText("BusinessPhone"); }
        internal void SetBusinessPhoneText(string value) { SetText("BusinessPhone", value); }
        internal string GetMobilePhoneText() { return GetText("MobilePhone"); }
        internal void SetMobilePhoneText(string value) { SetText("MobilePhone", value); }
        internal string GetAddressLine1Text() { return GetText("AddressLine1"); }
        internal void SetAddressLine1Text(string value) { SetText("AddressLine1", value); }
        internal string GetAddressLine2Text() { return GetText("AddressLine2"); }
        internal void SetAddressLine2Text(string value) { SetText("AddressLine2", value); }
        internal string GetAddressLine3Text() { return GetText("AddressLine3"); }
        internal void SetAddressLine3Text(string value) { SetText("AddressLine3", value); }
        internal string GetAddressLine4Text() { return GetText("AddressLine4"); }
        internal void SetAddressLine4Text(string value) { SetText("AddressLine4", value); }
        internal string GetAddressLine5Text() { return GetText("AddressLine5"); }
        internal void SetAddressLine5Text(string value) { SetText("AddressLine5", value); }
        internal string GetAddressLine6Text() { return GetText("AddressLine6"); }
        internal void SetAddressLine6Text(string value) { SetText("AddressLine6", value); }
        internal string GetAddressLine7Text() { return GetText("AddressLine7"); }
        internal void SetAddressLine7Text(string value) { SetText("AddressLine7", value); }
        internal string GetAddressLine8Text() { return GetText("AddressLine8"); }
        internal void SetAddressLine8Text(string value) { SetText("AddressLine8", value); }
        internal string GetAddressLine9Text() { return GetText("AddressLine9"); }
        internal void SetAddressLine9Text(string value) { SetText("AddressLine9", value); }
        internal string GetAddressLine10Text() { return GetText("AddressLine10"); }
        internal void SetAddressLine10Text(string value) { SetText("AddressLine10", value); }
        internal string GetAddressLine11Text() { return GetText("AddressLine11"); }
        internal void SetAddressLine11Text(string value) { SetText("AddressLine11", value); }
        internal string GetAddressLine12Text() { return GetText("AddressLine12"); }
        internal void SetAddressLine12Text(string value) { SetText("AddressLine12", value); }
        internal string GetActivateLicenseButtonText() { return GetText("ActivateLicenseButtonText"); }
        internal void SetActivateLicenseButtonText(string value) { SetText("ActivateLicenseButtonText", value); }
        internal string GetLicenseRequestButtonText() { return GetText("LicenseRequestButtonText"); }
        internal void SetLicenseRequestButtonText(string value) { SetText("LicenseRequestButtonText", value); }
        internal string GetGotoPurchaseUrlButtonText() { return GetText("GotoPurchaseUrlButtonText"); }
        internal void SetGotoPurchaseUrlButtonText(string value) { SetText("GotoPurchaseUrlButtonText", value); }
        internal string GetManualActivationButtonText() { return GetText("ManualActivationButtonText"); }
        internal void SetManualActivationButtonText(string value) { SetText("ManualActivationButtonText", value); }
        internal string GetCheckActivationStatusButtonText() { return GetText("CheckActivationStatusButtonText"); }
        internal void SetCheckActivationStatusButtonText(string value) { SetText("CheckActivationStatusButtonText", value); }
        internal string GetPrimaryButtonLabel() { return GetText("PrimaryButtonLabel"); }
        internal void SetPrimaryButtonLabel(string value) { SetText("PrimaryButtonLabel", value); }

        /// <summary>ProcessLocaleFiles: a copy of the file beside it (name.ext.backup) before the file is deleted.</summary>
        internal static class IsFile
        {
            internal static void Backup(string filename, string extension, ref string backupFilename)
            {
                // The backup name is the file name with "." and the extension appended. For
                // example, "de.xml" with "backup" gives "de.xml.backup".
                backupFilename = string.Concat(filename, ".", extension);
                // Overwrite is on, so an existing backup of the same name is replaced. The copy
                // must finish before the caller deletes the original. A failed copy throws here,
                // before any delete.
                File.Copy(filename, backupFilename, true);
            }
        }

        // CanMoveToPage: a restriction is active when the wizard does not show that step.
        internal static class WelcomeRestriction { internal static bool IsActive(QlmWizardControl w) { return !w.QlmShowWelcomePage; } }
        internal static class EulaRestriction { internal static bool IsActive(QlmWizardControl w) { return !w.QlmShowEULAPage; } }
        internal static class RegistrationRestriction { internal static bool IsActive(QlmWizardControl w) { return !w.QlmShowUserRegistrationPage; } }
        internal static class ActivationMethodRestriction { internal static bool IsActive(QlmWizardControl w) { return !w.QlmShowActivationMethodPage; } }
        internal static class PrivacyRestriction { internal static bool IsActive(QlmWizardControl w) { return !w.QlmShowPrivacyPolicyPage; } }
        internal static class FloatingLicenseRestriction { internal static bool IsActive(QlmWizardControl w) { return !w.QlmShowFloatingLicensePage; } }
        internal static class WelcomeLayoutRestriction { internal static bool IsActive(QlmWizardControl w) { return w.welcomePage == null; } }
        // Once the activation completed, or while the licence is in error, the steps before it are not returned to.
        internal static class SharedRestriction { internal static bool IsActive(QlmWizardControl w) { return w.activationCompleted; } }
        internal static class SharedStatusRestriction { internal static bool IsActive(QlmWizardControl w) { return w.licenseError; } }

        // ActivateOnline
        internal static class ActivationStateResetter
        {
            /// <summary>
            /// The error flag is cleared first, and then the result message is emptied on all
            /// pages.
            /// </summary>
            internal static void Reset(QlmWizardControl w) { w.licenseError = false; w.ShowResultMessage(string.Empty, true); }
        }
        internal static class PageTitleSetter
        {
            /// <summary>
            /// Only the online activation page's heading changes, whatever allPages says.
            /// </summary>
            internal static void SetTitle(QlmWizardControl w, string title, bool allPages) { w.onlineActivationPage.lblActivationHeading.Text = title; }
        }
        internal static class PageTextSetter
        {
            /// <summary>
            /// Only the online activation page's top text changes, whatever allPages says.
            /// </summary>
            internal static void SetText(QlmWizardControl w, string text, bool allPages) { w.onlineActivationPage.lblActivationTop.Text = text; }
        }
        internal static class SuccessTitleProvider { internal static string GetSuccessTitle(QlmWizardControl w) { return Properties.Resources.ActivationSucceeded; } }
        /// <summary>
        /// This is a fixed resource text that does not depend on the licence.
        /// </summary>
        internal static class SuccessTextProvider { internal static string GetSuccessText(QlmWizardControl w) { return Strings.Valid; } }
        /// <summary>
        /// This is a fixed resource text that does not depend on the result of the activation.
        /// </summary>
        internal static class FailureTextProvider { internal static string GetFailureText(QlmWizardControl w) { return Strings.ActivationFailed; } }
        internal static class StringComparer2 { internal static int Compare(string a, string b, bool ignoreCase) { return string.Compare(a, b, ignoreCase); } }
        internal static class StringSplitter3 { internal static string[] Split(string s, char[] separators, StringSplitOptions options) { return s.Split(separators, options); } }
        /// <summary>
        /// The ID is the wizard's QlmComputerID as it stands; nothing is computed here.
        /// </summary>
        internal static class ComputerIdProvider { internal static string GetComputerId(QlmWizardControl w) { return w.QlmComputerID; } }
        /// <summary>The activation log goes to trace output (LogInfo): it is detailed when a listener besides the default one takes it.</summary>
        internal static class VerboseLogOption
        {
            internal static bool IsEnabled(QlmWizardControl w)
            {
                // Trace.Listeners holds a DefaultTraceListener unless configuration removes it.
                // Any other listener, such as a file or console listener, turns on the detailed
                // log. An empty collection leaves it off.
                foreach (System.Diagnostics.TraceListener listener in System.Diagnostics.Trace.Listeners)
                    if (!(listener is System.Diagnostics.DefaultTraceListener)) return true;
                return false;
            }
        }
        /// <summary>Activates the key on the licence's server; true when the server's answer parses as a licence.</summary>
        internal static class OnlineActivator
        {
            internal static bool Activate(QlmLicense license, string activationKey, string computerKey, string computerId, ref string response)
            {
                // The server is the licence's default web service address, and this machine's DNS
                // host name is sent with the computer ID. The outcome is whether ParseResults
                // accepts the server's response, not the ActivateLicense call itself.
                license.ActivateLicense(license.DefaultWebServiceUrl, activationKey, computerId, System.Net.Dns.GetHostName(), string.Empty, string.Empty, out response);
                ILicenseInfo info = new LicenseInfo();
                string message = string.Empty;
                return license.ParseResults(response, ref info, ref message);
            }
        }
        internal static class LicenseKeyStore
        {
            internal static bool StoreKeys(QlmLicense license, string activationKey, string computerKey, ref bool userLevelStored, ref bool machineLevelStored, ref string message)
            {
                return license.StoreKeysEx(activationKey, computerKey, out userLevelStored, out machineLevelStored, out message);
            }
        }
        /// <summary>
        /// Every store option except per-user storage makes keys required, machine-wide options
        /// included.
        /// </summary>
        internal static class KeyStoreOption { internal static bool IsRequired(QlmLicense license) { return license.StoreKeysOptions != EStoreKeysOptions.EStoreKeysPerUser; } }
        /// <summary>
        /// A null format or a placeholder above {0} makes string.Format throw.
        /// </summary>
        internal static class MessageFormatter2 { internal static string Format(string format, object arg) { return string.Format(format, arg); } }
        internal static class ActivationLogWriter { internal static void WriteLog(QlmWizardControl w, string info) { w.LogInfo(info); } }

        // ValidateLicenseKey, CheckLicenseValidity, UpdateRemainingDays
        internal static class ErrorMessageSetter { internal static void SetMessage(QlmWizardControl w, string message, bool allPages) { w.ShowLicenseResult(message, allPages); } }
        internal static class InfoMessageSetter
        {
            /// <summary>
            /// The message goes into the welcome page's current version label. Without a welcome
            /// page it is dropped.
            /// </summary>
            internal static void SetMessage(QlmWizardControl w, string message, bool allPages) { if (w.welcomePage != null) w.welcomePage.lblCurrentVersionValue.Text = message; }
        }
        internal static class ValidationMessageSetter { internal static void Set(QlmWizardControl w, string message, bool allPages) { w.ShowLicenseResult(message, allPages); } }
        internal static class PageResetter
        {
            internal static void Reset(QlmWizardControl w) { w.ResetWizardPages(); }
            /// <summary>
            /// A null page is skipped.
            /// </summary>
            internal static void Reset(QlmWizardPage page) { if (page != null) page.Reset(); }
        }
        internal static class LicenseStatusDisplay { internal static void Update(QlmWizardControl w, ELicenseStatus status) { w.UpdateActivationButtons(status); } }
        internal static class PageStatusUpdater { internal static void Update(QlmWizardControl w, ELicenseStatus status) { w.UpdateTrialButton(status); } }
        internal static class LicenseClearer
        {
            /// <summary>
            /// Both the message and the result images are cleared on every page.
            /// </summary>
            internal static void Clear(QlmWizardControl w) { w.ShowResultMessage(string.Empty, true); w.SetResultImages((Image)null, true); }
        }
        internal static class LicenseInitializer { internal static void Initialize(QlmWizardControl w) { w.InitializeLicense(); } }
        internal static class LicenseKeyWriter { internal static void Write(QlmWizardControl w, string key) { w.SetLicenseKey(key); } }
        internal static class WizardRefresher { internal static void Refresh(QlmWizardControl w) { w.Refresh(); } }
        internal static class ProgressMaximumUpdater { internal static void Update(QlmWizardControl w, int max) { w.SetProgressMaximum(max); } }
        internal static class DaysLeftReader { internal static int GetDaysLeft(QlmLicense license) { return license.DaysLeft; } }
        internal static class DefaultDaysProvider { internal static int GetDefaultDays(QlmWizardControl w) { return w.QlmTrialKeyDuration; } }
        internal static class LicenseExpiryReader { internal static DateTime GetExpiryDate(QlmLicense license) { return license.ExpiryDate; } }
        internal static class LicenseDateReader { internal static DateTime GetReferenceDate(QlmLicense license) { return license.InstallationDate; } }
        /// <summary>
        /// Equal dates are not later.
        /// </summary>
        internal static class SingletonHolder185 { internal static bool IsLater(DateTime a, DateTime b) { return a > b; } }
        /// <summary>
        /// The result is negative when a is earlier than b.
        /// </summary>
        internal static class SingletonHolder208 { internal static TimeSpan Subtract(DateTime a, DateTime b) { return a - b; } }
        /// <summary>
        /// The days keep their fraction; for example, 36 hours gives 1.5.
        /// </summary>
        internal static class SingletonHolder209 { internal static double GetTotalDays(ref TimeSpan span) { return span.TotalDays; } }
        internal static class DateHelper { internal static bool AreEqual(DateTime a, DateTime b) { return a == b; } }
        internal static class RemainingDaysFormatProvider { internal static string GetFormat(QlmWizardControl w) { return w.QlmMessageRemainingDays; } }
        internal static class ExpiredMessageProvider { internal static string GetMessage(QlmWizardControl w) { return w.QlmMessageExpired; } }
        internal static class ErrorMessageProvider { internal static string GetErrorMessage(QlmWizardControl w) { return w.QlmMessageTrial; } }
        internal static class KeyDisplayFormatter { internal static string Format(QlmWizardControl w, string key) { return w.FormatKey(key); } }
        internal static class MessageBoxHelper
        {
            /// <summary>
            /// No owner is given, so the box is not tied to the wizard's window.
            /// </summary>
            internal static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        }
        /// <summary>
        /// The try button counts as allowed for every setting except Never.
        /// </summary>
        internal static class ButtonRuleChecker { internal static bool Check(QlmWizardControl w) { return w.showTryButton != EShowButton.Never; } }

        // UpdateTrialButton, UpdateActivationButtons, ShowActivationMessage, GetLocalizedText. ButtonFinish is the buy-now button
        // (its Click opens the buy-now address), ButtonCancel the try button (its Click raises QlmTry through OnNavigation).
        internal static class ButtonVisibilitySettings { internal static EShowButton GetFinishButtonMode(QlmWizardControl w) { return w.showBuyNowButton; } }
        internal static class ButtonVisibilityProvider { internal static EShowButton GetCancelButtonMode(QlmWizardControl w) { return w.showTryButton; } }
        /// <summary>
        /// TrialChecker and EvaluationChecker give the same answer.
        /// </summary>
        internal static class TrialChecker { internal static bool Check(QlmWizardControl w) { return w.IsEvaluation; } }
        internal static class EvaluationChecker { internal static bool Check(QlmWizardControl w) { return w.IsEvaluation; } }
        internal static class ActivationChecker
        {
            internal static bool Check(QlmWizardControl w) { return w.activationCompleted; }
            /// <summary>QlmCloseFormOnFinish: on a host form that the wizard closes on finish, Escape closes it too (its cancel button is the wizard's Close).</summary>
            internal static void SetFormDialog(QlmWizardControl w)
            {
                Form form = w.FindForm();
                // With no host form nothing changes. Otherwise Escape is tied to the next button
                // while QlmCloseFormOnFinish is on, and released when it is off.
                if (form != null) form.CancelButton = w.closeFormOnFinish ? w.nextButton : null;
            }
        }
        internal static class LicenseStatusChecker { internal static bool Check(QlmWizardControl w, ELicenseStatus status) { return w.IsLicenseValid(status); } }
        internal static class ActivationStatusChecker { internal static bool Check(QlmWizardControl w, ELicenseStatus status) { return w.IsFullLicense(status); } }
        internal static class LocalizationEnabledCheck { internal static bool IsEnabled(QlmWizardControl w) { return w.QlmEnableClientLanguageDetection; } }
        /// <summary>
        /// A null string contains nothing.
        /// </summary>
        internal static class StringPredicates { internal static bool Contains(string s, char c) { return s != null && s.IndexOf(c) >= 0; } }
        /// <summary>
        /// The format may use {0} and {1}, the product name and the major version, supplied by
        /// FormatArgumentOne and FormatArgumentTwo. A placeholder such as {2} makes string.Format
        /// throw FormatException.
        /// </summary>
        internal static class LocalizationFormatter { internal static string Format(string format, object a, object b) { return string.Format(format, a, b); } }
        internal static class FormatArgumentOne { internal static object Get(QlmWizardControl w) { return w.QlmProductName; } }
        internal static class FormatArgumentTwo { internal static object Get(QlmWizardControl w) { return w.QlmMajorVersion; } }
        // The welcome page's options after a validation: the product (buy/features) and activation buttons, and the page buttons.
        internal static class PageContentProvider
        {
            internal static string GetFailureTitle(QlmWizardControl w) { return Properties.Resources.ActivationFailed; }
            /// <summary>
            /// After a validation the product options show in the normal and expired cases and are
            /// hidden on error. Activation options show in all three cases.
            /// </summary>
            internal static bool GetProductOptions(QlmWizardControl w) { return true; }
            internal static Image GetImage(QlmWizardControl w) { return w.QlmResultWarningImage48; }
        }
        internal static class ExpiredProductOptionsProvider { internal static bool GetProductOptions(QlmWizardControl w) { return true; } }
        internal static class ErrorProductOptionsProvider { internal static bool GetProductOptions(QlmWizardControl w) { return false; } }
        internal static class ActivationOptionsProvider { internal static bool GetActivationOptions(QlmWizardControl w) { return true; } }
        internal static class ExpiredActivationOptionsProvider { internal static bool GetActivationOptions(QlmWizardControl w) { return true; } }
        internal static class ErrorActivationOptionsProvider { internal static bool GetActivationOptions(QlmWizardControl w) { return true; } }
        internal static class ProductOptionsUpdater
        {
            /// <summary>
            /// This shows or hides the features button; it does not enable or disable it.
            /// </summary>
            internal static void Update(QlmWizardControl w, bool enabled, bool allPages) { if (w.welcomePage != null) w.welcomePage.btnProductFeatures.Visible = enabled; }
        }
        internal static class ActivationOptionsUpdater
        {
            /// <summary>
            /// This enables or disables the activate button, which stays visible either way.
            /// </summary>
            internal static void Update(QlmWizardControl w, bool enabled, bool allPages) { if (w.welcomePage != null) w.welcomePage.btnActivate.Enabled = enabled; }
        }
        internal static class PageVisibilityUpdater { internal static void Update(QlmWizardControl w, bool visible) { w.EnablePageButtons(visible); } }
        internal static class ValidationMessageBuilder
        {
            internal static string GetValidationMessage(QlmLicense license, string key, int status) { return license.GetErrorMessage(key, status); }
        }
        internal static class LicenseKeyUpdater
        {
            internal static string UpdateLicenseKey(QlmWizardControl w, QlmLicense license, string key, bool skipWrites, bool skipExpiryValidation)
            {
                return w.ValidateLicense(license, key, skipWrites, skipExpiryValidation);
            }
        }
        internal static class ValidLicenseHandler
        {
            internal static void Handle(QlmWizardControl w, bool updateStatus, bool allPages, string key, ref string message)
            {
                // The file is marked saved before the remaining days are updated, so that update
                // sees it saved. It is marked even when the status is not updated.
                w.licenseFileSaved = true;
                if (updateStatus) w.UpdateRemainingDays(w.license);
            }
        }
        internal static class ExpiredLicenseHandler { internal static void Handle(QlmWizardControl w, QlmLicense license) { w.UpdateRemainingDays(license); } }
        // ActivateLicense (the evaluation days of the wizard's key): a licence of the wizard's product, validated with the key.
        internal static class WizardLicenseSource { internal static QlmLicense GetSource(QlmWizardControl w) { return w.license; } }
        /// <summary>
        /// The new licence takes none of the source's settings. Its GUID and version are set
        /// through SingletonHolder0062 before a key is validated against it.
        /// </summary>
        internal static class LicenseFactory { internal static QlmLicense Create(QlmLicense source) { return new QlmLicense(); } }
        internal static class ProductSettingProviderA { internal static string GetValue(QlmWizardControl w) { return w.QlmGUID; } }
        internal static class SingletonHolder0062
        {
            internal static void ApplySetting(QlmLicense license, string guid) { license.GUID = guid; }
            internal static void SetQlmVersion(QlmLicense license, string version) { license.Version = version; }
        }
        internal static class ActivationKeyValidator { internal static string Validate(QlmLicense license, string key) { return license.ValidateLicense(key); } }
        internal static class ActivationKeyReader2 { internal static string GetKey(QlmWizardControl w) { return w.activationKey; } }
        internal static class RegistrySettingReader
        {
            internal static void Read(QlmLicense license, string key, string name, int hive, ref string value)
            {
                // Registry.GetValue returns null when the key or the value name does not exist,
                // and Convert.ToString turns that null into an empty string. So a missing setting
                // reads as an empty string, never null. The key path must start with a registry
                // root name such as HKEY_CURRENT_USER, or GetValue throws ArgumentException.
                value = Convert.ToString(Microsoft.Win32.Registry.GetValue(key, name, null));
            }
        }
        // ActivateOffline: the key and the unlock code (computer key) are validated by the licence itself.
        internal static class WizardStateResetter { internal static void Reset(QlmWizardControl w) { ActivationStateResetter.Reset(w); } }
        internal static class ProductActivationChecker
        {
            /// <summary>
            /// With no licence this is false, not an exception.
            /// </summary>
            internal static bool IsProductActivation(QlmWizardControl w) { return w.license != null && w.license.IsActivationLicense(w.license.LicenseType); }
        }
        internal static class OfflineKeyRequirement { internal static bool Get(QlmWizardControl w) { return w.QlmShowOfflineActivationKey; } }
        internal static class ActivationKeyChecker { internal static bool Check(bool value) { return value; } }
        /// <summary>
        /// True when a stored activation key was found. The computer key is read but not looked at.
        /// </summary>
        internal static class LicenseConverter { internal static bool Convert(QlmLicense license) { return !string.IsNullOrEmpty(LicenseDataReader.GetData(license)); } }
        internal static class OfflineActivationSupport { internal static bool IsSupported(QlmWizardControl w) { return w.QlmShowOfflineActivationPage; } }
        /// <summary>True when the licence, validating the key, reports a permanent or evaluation key with no fault bit.</summary>
        internal static class LicenseKeyValidator
        {
            /// <summary>
            /// The string ValidateLicense returns is dropped. The verdict comes from the status the
            /// licence holds after that call, so the call must stay before IsGoodStatus.
            /// </summary>
            internal static bool Validate(QlmLicense license, string key) { license.ValidateLicense(key); return IsGoodStatus(license); }
            internal static bool IsGoodStatus(QlmLicense license)
            {
                int status = (int)license.GetStatus();
                int faults = (int)(ELicenseStatus.EKeyInvalid | ELicenseStatus.EKeyProductInvalid | ELicenseStatus.EKeyVersionInvalid | ELicenseStatus.EKeyExpired
                    | ELicenseStatus.EKeyTampered | ELicenseStatus.EKeyMachineInvalid | ELicenseStatus.EKeyNeedsActivation | ELicenseStatus.EKeyRevoked);
                // A key passes only when the licence's status has the permanent or the evaluation
                // bit and none of the fault bits. For example, EKeyDemo together with EKeyExpired
                // fails, and EKeyPermanent alone passes. A status with neither of the two good
                // bits fails even when it has no fault bit.
                return (status & (int)(ELicenseStatus.EKeyPermanent | ELicenseStatus.EKeyDemo)) != 0 && (status & faults) == 0;
            }
        }
        internal static class OfflineKeyEvaluator
        {
            internal static bool Evaluate(QlmLicense license, string activationKey, string computerKey, string computerId, ref string result)
            {
                // The computer key is validated against the computer ID, and the licence's answer
                // goes to result. The verdict is the status the licence holds after this call,
                // read by the same rule as LicenseKeyValidator.
                result = license.ValidateLicenseEx(computerKey, computerId);
                return LicenseKeyValidator.IsGoodStatus(license);
            }
        }
        internal static class UnlockCodeChecker
        {
            internal static bool IsInvalid(QlmWizardControl w, string code)
            {
                // Any character other than a letter, a digit or '-' marks the code invalid. An
                // empty code has no such character and counts as valid. char.IsLetterOrDigit also
                // accepts letters and digits outside ASCII.
                foreach (char c in code) if (!char.IsLetterOrDigit(c) && c != '-') return true;
                return false;
            }
        }
        internal static class ProductActivator
        {
            internal static bool Activate(QlmWizardControl w, string key, bool allowInvalidVersion, bool updateStatus, bool allPages, ref bool showWizard, ref string message, ref bool versionInvalid)
            {
                // The out results of ValidateLicenseKey are handed back through ref, so the
                // caller's variables are always overwritten.
                return w.ValidateLicenseKey(key, allowInvalidVersion, updateStatus, allPages, out showWizard, out message, out versionInvalid);
            }
        }
        internal static class LicenseStatusFlagChecker { internal static bool HasFlag(QlmWizardControl w, int status, int flag) { return w.IsTrue(status, flag); } }
        internal static class LicenseActivationMessageReader { internal static string GetMessage(QlmWizardControl w) { return w.QlmMessageTrial; } }
        internal static class ActivationStateUpdater { internal static void Update(QlmWizardControl w) { w.UpdateActivationButtons((ELicenseStatus)w.licenseStatus); } }
        internal static class LicenseKeyExtractor { internal static bool GetKeys(QlmLicense license, ref string activationKey, ref string computerKey) { return license.ReadKeys(ref activationKey, ref computerKey); } }
        internal static class LicenseKeyStorer
        {
            internal static bool Store(QlmLicense license, string activationKey, string computerKey, ref bool userLevelStored, ref bool machineLevelStored, ref string message)
            {
                return LicenseKeyStore.StoreKeys(license, activationKey, computerKey, ref userLevelStored, ref machineLevelStored, ref message);
            }
        }
        /// <summary>
        /// Errors are reported under the same condition, so the two follow the same store option.
        /// </summary>
        internal static class LicenseErrorPolicy { internal static bool ShouldReport(QlmLicense license) { return KeyStoreOption.IsRequired(license); } }
        internal static class ActivationModeReader { internal static int GetMode(QlmWizardControl w) { return (int)w.QlmLicenseBinding; } }
        /// <summary>
        /// Keys are compared ordinally, ignoring case, so "ab-12" equals "AB-12". Two nulls are
        /// equal; a null and an empty string are not.
        /// </summary>
        internal static class KeyComparer { internal static bool AreEqual(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); } }
        internal static class ActivationLog { internal static void Append(QlmWizardControl w, string text) { w.LogInfo(text); } }
        internal static class ActivationCompletedNotifier { internal static void Notify(QlmWizardControl w, object sender, EventArgs e) { w.OnQlmActivate(sender, e); } }
        internal static class DeactivationCompletedNotifier { internal static void Notify(QlmWizardControl w, object sender, EventArgs e) { w.OnQlmDeactivate(sender, e); } }

        // DeactivateLicense, TryStoreKeyInAllLocations
        internal static class LicenseKeySource { internal static EStoreKeysTo GetStoreKeysTo(QlmLicense license) { return license.StoreKeysLocation; } }
        internal static class EncryptionAlgorithmFactory { internal static bool Create(QlmWizardControl w) { return w.QlmEncryptLicenseKeysInStore; } }
        internal static class KeyDeleter
        {
            internal static bool DeleteKeys(QlmLicense license, bool encrypted, bool activationKey, bool computerKey, bool proxySettings, ref string message)
            {
                // The store removes the activation key, the computer key and the proxy settings as
                // each flag asks. The fourth argument is always false here.
                return license.DeleteKeysEx(activationKey, computerKey, proxySettings, false, out message);
            }
        }
        /// <summary>
        /// Only a count above one counts as several computers; one or zero does not.
        /// </summary>
        internal static class MultipleComputerChecker { internal static bool HasMultipleComputers(QlmWizardControl w) { return w.license.NumberOfLicenses > 1; } }
        /// <summary>Releases the key's activation of this computer on the licence server.</summary>
        internal static class ProductDeactivator
        {
            internal static bool Deactivate(QlmWizardControl w, string key, bool logRelease, bool useActivationCount, ref string response)
            {
                // The release goes to the wizard's own web service address and carries the
                // wizard's stored computer ID and computer key. Success means the server's
                // response parses as a licence.
                w.license.ReleaseLicense(w.webServiceUrl, key, w.QlmComputerID, w.computerKey, logRelease, useActivationCount, out response);
                ILicenseInfo info = new LicenseInfo();
                string message = string.Empty;
                return w.license.ParseResults(response, ref info, ref message);
            }
        }
        internal static class FloatingLicenseChecker { internal static bool UsesFloatingLicense(QlmWizardControl w) { return w.IsFloating; } }
        internal static class SingletonHolderRnv { internal static bool DeactivateLicenseFile(QlmWizardControl w, ref string message) { return w.TryStoreKeyInAllLocations(out message); } }
        internal static class FloatingLicenseOption { internal static bool IsEnabled(QlmWizardControl w) { return w.IsFloating; } }
        internal static class InternetLicenseOption { internal static bool IsEnabled(QlmWizardControl w) { return w.license.IsLicenseTypeACloudLicense(w.license.LicenseType); } }
        internal static class InternetLicenseChecker { internal static bool IsInternetLicense(QlmWizardControl w) { return InternetLicenseOption.IsEnabled(w); } }
        /// <summary>
        /// Both keys are read, but only the activation key is returned. It stays empty when nothing
        /// is stored, and the ReadKeys result is not checked.
        /// </summary>
        internal static class LicenseDataReader { internal static string GetData(QlmLicense license) { string a = string.Empty, c = string.Empty; license.ReadKeys(ref a, ref c); return a; } }
        internal static class LicenseReader
        {
            internal static bool Read(QlmLicense license, string text, ref ILicenseInfo info, ref string message) { return license.ParseResults(text, ref info, ref message); }
            /// <summary>
            /// Read and ReadLicenseInfo give the same result from ParseResults.
            /// </summary>
            internal static bool ReadLicenseInfo(QlmLicense license, string text, ref ILicenseInfo info, ref string message) { return license.ParseResults(text, ref info, ref message); }
        }
        internal static class SingletonHolderBod { internal static void Refresh(QlmWizardControl w) { w.Refresh(); } }
        internal static class DeactivationCodeGenerator
        {
            internal static string Generate(QlmLicense license, string key, string computerId, ELicenseBinding binding) { return license.CreateDeactivationCode(key, computerId, binding); }
        }
        internal static class LicenseKeyProvider { internal static string GetLicenseKey(QlmWizardControl w) { return w.activationKey; } }
        internal static class ActivationSupportNotifier { internal static void Notify(QlmWizardControl w, string key) { w.ReportDeactivation(key); } }
        internal static class UserDataReader
        {
            internal static void Read(QlmLicense license, string key, string name, int hive, ref string value) { RegistrySettingReader.Read(license, key, name, hive, ref value); }
        }
        // Wizard members the pieces call by these names and no piece declared.
        private Image productImage;
        public void SetKeys(string activationKey) { QlmActivationKey = activationKey; }
        private void DisplaySerialKey(string computerKey) { QlmComputerKey = computerKey; }
        private void RefreshState(string activationKey, string computerKey, string email) { LoadKeys(activationKey, computerKey, email); }
        private void UpdateProxySettings() { LoadProxySettings(); }
        internal void RefreshWizard() { RefreshWelcomePage(); }
        private void UpdateWizardState() { UpdateNavigationButtons(); }
        private bool MultiByteEncoding { get { return QlmEnableMultiByte; } }
        /// <summary>Whether this platform gives the AES encryption the key store and trial file use.</summary>
        private static bool IsEncryptionSupported
        {
            // Any exception from Aes.Create counts as no support, and so does a null result. The
            // instance is disposed at once, because only its creation is being tested.
            get { try { using (var aes = System.Security.Cryptography.Aes.Create()) return aes != null; } catch { return false; } }
        }
        /// <summary>
        /// The definition is marked dirty first, so InitializeLicense sees it set.
        /// </summary>
        private void LoadCleanLicense() { licenseDefinitionDirty = true; InitializeLicense(); }
        /// <summary>
        /// Deactivation only means the deactivation page is shown and neither the online nor the
        /// offline activation page is.
        /// </summary>
        private bool DeactivationOnly { get { return QlmShowDeactivationPage && !QlmShowOnlineActivationPage && !QlmShowOfflineActivationPage; } }
        private bool ActivationKeyLocked { get { return activationCompleted; } }
        private string KeyDescription { get { return QlmMessageTrial; } }
        private void UpdateKeyValues() { SetLicenseKey(QlmActivationKey); }
        private void InstallWizardBar(string message, bool allPages) { ShowLicenseResult(message, allPages); }
        private void RefreshPages() { RefreshWelcomePage(); }
        /// <summary>
        /// The status is stored before the buttons are updated, so anything the button update reads
        /// sees the new status.
        /// </summary>
        private void UpdateLicenseStatus(ELicenseStatus status) { licenseStatus = (int)status; UpdateActivationButtons(status); }
        private void DisplayLicenseInfo(QlmLicense lic) { UpdateRemainingDays(lic); }
        private void LicenseModified() { OnQlmActivate(this, EventArgs.Empty); }
        internal bool IsActivated() { return HasStatus(ELicenseStatus.EKeyPermanent); }
        internal bool IsTrialActivation { get { return IsEvaluation; } }
        /// <summary>
        /// Both must hold: an evaluation that has also expired.
        /// </summary>
        internal bool IsTrialExpiredOrNonRefreshable { get { return IsEvaluation && IsExpired; } }
        internal bool IsTrialSelected { get { return IsEvaluation; } }
        /// <summary>
        /// True only when the expired flag is in the status, whatever other flags it has.
        /// </summary>
        private bool IsFormAvailableForExpiredOrNonRefreshable(ELicenseStatus status) { return HasFlags(status, ELicenseStatus.EKeyExpired); }
        /// <summary>
        /// This only acts when the hidden page is the current one; the wizard then moves to the
        /// activation method page.
        /// </summary>
        private void AdjustFirstPage(QlmWizardControl w, QlmWizardPage hiddenPage) { if (w.currentPage == hiddenPage) w.SelectPage(w.activationMethodPage); }
        private void AdjustWelcomeTitle(wizardPageWelcome page) { page.PerformLayout(); }
        private void AdjustDeactivationButtonWidth(QlmWizardControl w, Button button, double factor)
        {
            // The measured text width is scaled by the factor. For example, 80 px of text at a
            // factor of 1.25 gives 100 px.
            int width = (int)(TextRenderer.MeasureText(button.Text, button.Font).Width * factor);
            // The button only ever widens. A 90 px button becomes 100 px, while a 120 px button
            // keeps its width.
            if (width > button.Width) button.Width = width;
        }
        private Image GetProductImage() { return productImage; }
        /// <summary>
        /// The image is kept even without a welcome page. When the page exists, its title picture
        /// changes at once.
        /// </summary>
        private void SetProductImage(Image image) { productImage = image; if (welcomePage != null) welcomePage.pictureTitle.Image = image; }
        internal static class CenterControl
        {
            internal static void CenterHorizontally(QlmWizardControl w)
            {
                Control c = w.welcomePage?.pictureTitle;
                // Integer division rounds down. For example, a 301 px parent and a 100 px picture
                // give Left 100. A picture wider than its parent gets a negative Left. Without a
                // welcome page or a parent nothing moves.
                if (c != null && c.Parent != null) c.Left = (c.Parent.Width - c.Width) / 2;
            }
        }
        internal static class ComputerIdFactory { internal static string CreateComputerId(QlmWizardControl w, string identifier) { return w.GetLicenseIdentifier(identifier); } }
        internal static class LicenseSimulatedDateReader { internal static DateTime GetSimulatedDate(QlmLicense license) { return license.SimulatedDateTime; } }
        internal static class LicenseSimulatedDateWriter { internal static void SetSimulatedDate(QlmLicense license, DateTime value) { license.SimulatedDateTime = value; } }
        internal static class LicenseServerValidationWriter { internal static void SetValidateLicenseOnServer(QlmLicense license, bool value) { license.ValidateOnServer = value; } }
        internal static class ActivationKeySetter { internal static void brck(QlmWizardControl w, string key) { w.SetLicenseKey(key); } }
        // The constructor's startup, the connection check and the language files.
        internal static class ControlStartup { internal static void Run() { ResetStaticState(); } }
        internal QlmLicense QlmLicense { get { return license; } }
        private void FeedbackStart() { Cursor.Current = Cursors.WaitCursor; }
        private static bool IsOnline(QlmLicense license, string webServiceUrl, out string response, out DateTime serverDate)
        {
            // A null or empty address falls back to the licence's default web service address.
            return license.Ping(string.IsNullOrEmpty(webServiceUrl) ? license.DefaultWebServiceUrl : webServiceUrl, out response, out serverDate);
        }
        private void SetLicenseStatus(ELicenseStatus status) { UpdateLicenseStatus(status); }
        /// <summary>
        /// Consent is needed only when analytics are on, the privacy page is shown, and the consent
        /// status is anything but Published.
        /// </summary>
        private bool AnalyticConsentNecessary() { return QlmEnableAnalytics && QlmShowPrivacyPolicyPage && privacyConsentStatus != EPrivacyConsentStatus.Published; }
        /// <summary>The language file of a locale beside the settings file: its name, writing the wizard's texts to it, reading them back.</summary>
        internal static class BratelorQlmCore
        {
            internal static class BratelorQlmFunctions
            {
                internal static string LoadTranslationString(QlmWizardControl w, string filename, string locale, bool create)
                {
                    // A null or empty file name gives an empty string without asking the wizard
                    // for a localized name.
                    return string.IsNullOrEmpty(filename) ? string.Empty : w.GetLocalizedFilename(filename, locale, create);
                }
                internal static void SaveTranslationString(QlmWizardControl w, string path, QlmWizardControl control) { control.WriteSettingsFile(path, control); }
                internal static void RestoreTranslationString(QlmWizardControl w, string path, QlmWizardControl control) { control.ReadSettingsFile(path, control); }
                /// <summary>
                /// After this every language text reads as empty until the language file is read
                /// again.
                /// </summary>
                internal static void RestoreDefaultStrings(QlmWizardControl w) { w.languageTexts.Clear(); }
            }
        }
        /// <summary>
        /// The value is the literal property name, "QlmStringsSupport".
        /// </summary>
        internal static class SupportedLocales { internal static string QlmStringsSupport { get { return nameof(QlmStringsSupport); } } }
        // EndInit, the buy-now handler, the navigation and link handlers.
        private void InitializePages() { Initialize(); PostInitialize(); }
        /// <summary>
        /// Messages are shown unless this is turned off.
        /// </summary>
        internal bool DisplayMessages { get; set; } = true;
        internal bool Navigated { get; private set; }
        internal bool UseWebView2 { get; set; }
        internal bool UseSessionId { get; set; }
        private void OnActivateClicked(object sender, EventArgs e) { OnQlmBuyNow(sender, e); }
        private void SetInfoText(Control label) { label.Invalidate(); }
        private string LinkFreeURL { get { return QlmCustomerSiteUrl; } }
        private void OnNavigation(object sender, EventArgs e) { OnQlmTry(sender, e); }
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { OnQlmEULA(sender, e); }
        private void PrepareActivation() { ActivationStateResetter.Reset(this); }
        /// <summary>
        /// The tabs are hidden before the online activation starts.
        /// </summary>
        private void ProcessActivation(int stepIndex) { HideAllTabs(stepIndex); ActivateOnline(); }
        // PostInitialize: the pages the settings show stay enabled, the others are disabled.
        private List<QlmWizardPage> GetPagesToShow()
        {
            var pages = new List<QlmWizardPage>();
            // The list keeps the wizard's page order. A page whose flag is set but which was never
            // created is added as null.
            if (showWelcomePage) pages.Add(welcomePage);
            if (showEulaPage) pages.Add(eulaPage);
            if (showActivationMethodPage) pages.Add(activationMethodPage);
            if (showOnlineActivationPage) pages.Add(onlineActivationPage);
            if (showOfflineActivationPage) pages.Add(offlineActivationPage);
            if (showUserRegistrationPage) pages.Add(registerUserPage);
            if (showPrivacyPolicyPage) pages.Add(privacyPolicyPage);
            if (showFloatingLicencePage) pages.Add(floatingLicensePage);
            if (showDeactivationPage) pages.Add(deactivationPage);
            return pages;
        }
        private void UpdatePages(List<QlmWizardPage> pages)
        {
            // Every page missing from the list is disabled, including those whose show flag is
            // off. Null entries in the wizard's pages are skipped.
            foreach (QlmWizardPage page in wizardPages)
                if (page != null) page.Enabled = pages.Contains(page);
        }
        private void ResetOnlineActivationPage() { onlineActivationPage.Reset(); }
        private void ResetOfflineActivationPage() { offlineActivationPage.Reset(); }
        private void SetPageCompleted(bool completed) { activationCompleted = completed; }
        /// <summary>
        /// Only the ComputerName binding counts; any other binding gives false.
        /// </summary>
        private bool BindToComputerName { get { return QlmLicenseBinding == ELicenseBinding.ComputerName; } }
        internal bool ActivateByAuthorizationCodeEx(EActivationMethod method, string email, string username, System.Security.SecureString password)
        {
            return ActivateLicense(method, email, username, password);
        }
        internal static class Utility
        {
            internal static DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                // The box is owned by the given window, so it stays in front of it.
                return MessageBox.Show(owner, text, caption, buttons, icon);
            }
            internal static string GetMessageBoxTitle() { return PelreBex.TelroNex.PRODUCT_NAME; }
        }
        // The proxy dialog's look (ApplyProxySettings), taken from the wizard's own Qlm* colours and fonts.
        private Color FormBackColor { get { return QlmFormBackColor; } }
        private Color FormForeColor { get { return QlmForeColorControls; } }
        private Font FormFont { get { return QlmFontLabels; } }
        private Color LabelForeColor { get { return QlmForeColorControls; } }
        private Font LabelFont { get { return QlmFontLabels; } }
        private Color TextBoxBackColor { get { return QlmBackColorText; } }
        private Color TextBoxForeColor { get { return QlmForeColorText; } }
        private Font TextBoxFont { get { return QlmFontText; } }
        private Color ButtonBackColor { get { return QlmBackColorButtons; } }
        private Color ButtonForeColor { get { return QlmForeColorButtons; } }
        private Color ButtonHoverColor { get { return QlmHoverColorButtons; } }
        private Font ButtonFont { get { return QlmFontButtons; } }
        private Color ButtonHoverBackColor { get { return QlmHoverBackColorButtons; } }
        private Color ButtonBorderColor { get { return QlmBorderColorButtons; } }
        private Color PanelBackColor { get { return QlmFormLeftPanelColor; } }
        private Color TitleForeColor { get { return QlmFormHeaderForeColor; } }
        private Font TitleFont { get { return QlmFontLabels; } }
        private Color LinkColor { get { return QlmProductForeColor; } }
        private Color BorderColor { get { return QlmBorderColorText; } }
        /// <summary>
        /// The border is fixed at one pixel, while the corner radius follows QlmButtonBorderRadius.
        /// </summary>
        private int BorderSize { get { return 1; } }
        private int CornerRadius { get { return QlmButtonBorderRadius; } }
    }

    internal static class ExceptionExtensions
    {
        /// <summary>
        /// The text holds the exception type, the message, any inner exceptions and the stack
        /// trace. Calling this on a null exception throws NullReferenceException from ToString.
        /// </summary>
        internal static string ToMessageAndCompleteStacktrace(this Exception ex) { return ex.ToString(); }
    }
}
