/*
 * Controls which wizard pages may be shown, runs online activation of a typed license key, and
 * registers or removes this install for analytics according to privacy consent. CanMoveToPage
 * checks a set of restriction objects against the control for each page. ActivateOnline turns the
 * typed key into license info through GetLicenseInfo, which tries a legacy-key conversion when the
 * first lookup fails. It then tries online activation and stores the keys, or falls back to
 * ActivateLicense when the license type is valid. PublishAnalytics and UnpublishAnalytics act only
 * when analytics is enabled and ConsentStatusReader succeeds, and they share the install ID that
 * QlmAnalytics reads and writes.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using PelreBex;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Net.Mail;

using QlmLicenseLib;


namespace QlmControls.v10
{
    public partial class QlmWizardControl : System.Windows.Forms.UserControl, ISupportInitialize
    {
        #region CanMoveToPage

        /// <summary>
        /// Returns true only when the given page may be shown. Each page has its own list of
        /// restrictions, and any active one hides the page. The online and offline activation pages
        /// are always allowed, and a page that matches none of the branches returns false.
        /// </summary>
        internal bool CanMoveToPage(QlmWizardPage pg)
        {
            bool bShow = false;

            if (pg == welcomePage)
            {
                // Earlier pages are also hidden by restrictions that belong to later pages. For
                // example, an active PrivacyRestriction alone hides the welcome, EULA, activation
                // method and privacy pages, but not the registration page.
                if (!(WelcomeRestriction.IsActive(this) ||
                    EulaRestriction.IsActive(this) ||
                    RegistrationRestriction.IsActive(this) ||
                    SharedRestriction.IsActive(this) ||
                    ActivationMethodRestriction.IsActive(this) ||
                    PrivacyRestriction.IsActive(this) ||
                    WelcomeLayoutRestriction.IsActive(this) ||
                    SharedStatusRestriction.IsActive(this)))
                    bShow = true;
            }
            else if (pg == eulaPage)
            {
                if (!(EulaRestriction.IsActive(this) ||
                    RegistrationRestriction.IsActive(this) ||
                    SharedRestriction.IsActive(this) ||
                    ActivationMethodRestriction.IsActive(this) ||
                    PrivacyRestriction.IsActive(this) ||
                    SharedStatusRestriction.IsActive(this)))
                    bShow = true;
            }
            else if (pg == activationMethodPage)
            {
                if (!(RegistrationRestriction.IsActive(this) ||
                    SharedRestriction.IsActive(this) ||
                    ActivationMethodRestriction.IsActive(this) ||
                    PrivacyRestriction.IsActive(this) ||
                    SharedStatusRestriction.IsActive(this)))
                    bShow = true;
            }
            else if (pg == offlineActivationPage)
            {
                bShow = true;
            }
            else if (pg == privacyPolicyPage)
            {
                if (!(SharedRestriction.IsActive(this) ||
                    PrivacyRestriction.IsActive(this) ||
                    SharedStatusRestriction.IsActive(this)))
                    bShow = true;
            }
            else if (pg == registerUserPage)
            {
                if (!(SharedRestriction.IsActive(this) ||
                    SharedStatusRestriction.IsActive(this) ||
                    RegistrationRestriction.IsActive(this)))
                    bShow = true;
            }
            else if (pg == onlineActivationPage)
            {
                bShow = true;
            }
            else if (pg == floatingLicensePage)
            {
                // The floating license page also needs IsTrialAvailable. ActivateOnline clears
                // that flag, so after an online activation attempt this page is refused until
                // something sets the flag again.
                if (IsTrialAvailable)
                {
                    if (!FloatingLicenseRestriction.IsActive(this))
                        bShow = true;
                }
            }
            return bShow;
        }

        #endregion

        #region GetLicenseInfo

        /// <summary>
        /// Returns license info for the key, or null when both the direct lookup and the legacy-key
        /// retry fail. On failure, errorMessage holds whatever ParseResults produced, and
        /// exceptions reach the caller.
        /// </summary>
        private ILicenseInfo GetLicenseInfo(string ak, out string errorMessage)
        {
            errorMessage = string.Empty;
            ILicenseInfo licinfo = null;
            try
            {
                string validationStatus, errcode;
                licinfo = license.GetLicenseInfo(string.Empty, ak, false, out validationStatus, out errcode);
                if (licinfo == null)
                {
                    ILicenseInfo li = new LicenseInfo();
                    errorMessage = string.Empty;
                    // The message from li is used only when ParseResults reports failure and li
                    // has a non-empty ErrorMessage. Otherwise errorMessage stays empty.
                    if (!license.ParseResults(errcode, ref li, ref errorMessage) &&
                        (li != null && !string.IsNullOrEmpty(li.ErrorMessage)))
                        errorMessage = li.ErrorMessage;

                    //Second round for legacy key
                    string newkey = license.GetActivationKeyFromLegacyKey(string.Empty, ak, out errcode);
                    // When the key converts to a new-format key, the lookup is repeated with it,
                    // and that result is returned even if it is null. errorMessage is passed by
                    // ref to ParseResults again, so the retry may replace it.
                    if (!string.IsNullOrEmpty(newkey))
                    {
                        licinfo = license.GetLicenseInfo(string.Empty, newkey, false, out validationStatus, out errcode);

                        license.ParseResults(errcode, ref li, ref errorMessage);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return licinfo;
        }

        #endregion

        #region ActivateOnline
        /// <summary>
        /// Clears the results of any earlier attempt first, so a failed attempt never shows an old
        /// authorization code, old log text or a stale completion flag.
        /// </summary>
        public virtual void ActivateOnline()
        {
            string erm = string.Empty;
            string tco, response, computerId;
            bool keysStored = false, keysPreserved = false;
            string storeMessage = null;

            try
            {
                IsTrialAvailable = false;
                authorizationCode = string.Empty;
                activationInfo = string.Empty;
                ActivationStateResetter.Reset(this);
                // The key is read, trimmed, from the text box named emailTextBox on the online
                // activation page.
                activationKey = onlineActivationPage.emailTextBox.Text.Trim();
                activationCompleted = false;

                // An empty key shows a failure message and returns straight away. This early
                // return, like the null-license return below, skips the log write at the end of
                // the method.
                if (string.IsNullOrEmpty(activationKey))
                {
                    ShowResultMessage(Properties.Resources.LicenseKeyRequired, true);
                    PageTitleSetter.SetTitle(this, PageContentProvider.GetFailureTitle(this), true);
                    PageTextSetter.SetText(this, FailureTextProvider.GetFailureText(this), true);
                    return;
                }

                ILicenseInfo licinfo = GetLicenseInfo(activationKey, out erm);
                if (licinfo == null)
                {
                    ShowResultMessage(erm, true);
                    PageTitleSetter.SetTitle(this, PageContentProvider.GetFailureTitle(this), true);
                    PageTextSetter.SetText(this, FailureTextProvider.GetFailureText(this), true);
                    return;
                }

                // The license's own key is compared with the typed key after the string-table
                // characters are removed from the typed key. When they differ, QlmActivationKey is
                // set to the license's form.
                if (StringComparer2.Compare(licinfo.ActivationKey, activationKey.Replace(StringTable.GetString2(153936), ""), true) != 0)
                {
                    this.QlmActivationKey = licinfo.ActivationKey;
                }
                activationKey = licinfo.ActivationKey;     //Save our activation key in standard form

                computerId = ComputerIdProvider.GetComputerId(this);
                tco = string.Empty;

                if (VerboseLogOption.IsEnabled(this))
                    activationInfo = string.Concat(activationInfo, StringTable.GetString2(153175));

                offlineActivationPage.SecondaryCodeBox.Text = string.Empty;
                response = string.Empty;

                // tco is still empty when it is passed here, and response receives the server
                // reply. On success the keys are stored and computerKey is set to tco.
                if (OnlineActivator.Activate(license, activationKey, tco, computerId, ref response))
                {
                    activationInfo = string.Concat(activationInfo, string.Format(StringTable.GetString2(153114), tco, response));
                    ShowResultMessage(response, true);
                    PageTitleSetter.SetTitle(this, SuccessTitleProvider.GetSuccessTitle(this), true);
                    PageTextSetter.SetText(this, SuccessTextProvider.GetSuccessText(this), true);
                    activationCompleted = true;

                    if (!LicenseKeyStore.StoreKeys(license, activationKey, tco, ref keysStored, ref keysPreserved, ref storeMessage))
                    {
                        // An error box appears only when the keys were not stored, or when they
                        // were not preserved and KeyStoreOption says storage is required. A
                        // StoreKeys failure where the keys were stored and preservation is not
                        // required stays silent.
                        if (!keysStored || (!keysPreserved && KeyStoreOption.IsRequired(license)))
                            MessageBox.Show(this, StoreKeysFailedMessageProvider.GetMessage(), InstanceHolder558.GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    computerKey = tco;
                }
                else if (license.IsLicenseTypeValid(license.LicenseType))
                {
                    // When online activation fails but the license type is valid, the key is
                    // activated through ActivateLicense. activationCompleted is set only if that
                    // call returns true.
                    activationInfo = string.Concat(activationInfo, MessageFormatter2.Format(StringTable.GetString2(153579), activationKey));
                    if (ActivateLicense(EActivationMethod.ActivationKey, string.Empty, string.Empty, null))
                        activationCompleted = true;
                }
                else
                {
                    // In every other case, the failure text combines the general error text with
                    // the server response, and the same response is added to the activation log.
                    string emess = string.Format(StringTable.GetString2(153543), ErrorTextProvider.GetErrorText(), response);
                    ShowResultMessage(emess, true);
                    PageTitleSetter.SetTitle(this, PageContentProvider.GetFailureTitle(this), true);
                    PageTextSetter.SetText(this, FailureTextProvider.GetFailureText(this), true);
                    activationInfo = string.Concat(activationInfo, string.Format(StringTable.GetString2(153506), tco, response));
                }
            }
            catch (Exception ex)
            {
                string emess = string.Format(StringTable.GetString2(153543), ErrorTextProvider.GetErrorText(), ex.ToString());
                ShowResultMessage(emess, true);
                PageTitleSetter.SetTitle(this, PageContentProvider.GetFailureTitle(this), true);
                PageTextSetter.SetText(this, FailureTextProvider.GetFailureText(this), true);
            }
            // Runs for every path that reaches this point, including caught exceptions, but not
            // for the two early returns.
            ActivationLogWriter.WriteLog(this, activationInfo);
        }

        #endregion

        #region LoadPrivacyConsent

        /// <summary>
        /// Sets the status to Accepted first. It becomes Published only when a key exists, the
        /// consent reader succeeds, the customer info has an email, and the license info read with
        /// the dateissued value from UpdatePrivacyConsent succeeds. Any failing step leaves the
        /// status at Accepted.
        /// </summary>
        internal void LoadPrivacyConsent()
        {
            string dateissued = null;
            DateTime validuntil = default(DateTime);

            privacyConsentStatus = EPrivacyConsentStatus.Accepted;
            if (!string.IsNullOrEmpty(ActivationKeyReader2.GetKey(this)))
            {
                if (ConsentStatusReader.GetStatus(license, string.Empty, ref dateissued, ref validuntil))
                {
                    IQlmCustomerInfo privacyconsent = license.GetCustomerInfo(string.Empty, ActivationKeyReader2.GetKey(this));
                    if (privacyconsent != null)
                    {
                        if (!string.IsNullOrEmpty(privacyconsent.Email))
                        {
                            license.UpdatePrivacyConsent(string.Empty, privacyconsent.Email, true, out dateissued);

                            ILicenseInfo licinfo = new LicenseInfo();
                            string errCode = string.Empty;
                            if (LicenseReader.ReadLicenseInfo(license, dateissued, ref licinfo, ref errCode))
                            {
                                privacyConsentStatus = EPrivacyConsentStatus.Published;
                            }
                        }
                    }
                }
            }
        }

        #endregion LoadPrivacyConsent

        #region PublishAnalytics

        /// <summary>
        /// When no install ID is stored, the install is published and the returned ID is saved only
        /// if publishing succeeds. When an ID exists, that install is updated instead.
        /// QlmExceptionDebugger is rethrown, and any other exception is ignored, so analytics
        /// failures do not reach the caller.
        /// </summary>
        public void PublishAnalytics()
        {
            string keyInfo = null;
            string dateissued = null;
            DateTime validuntil = default(DateTime);

            if (QlmEnableAnalytics)
            {
                try
                {
                    QlmAnalytics analytics = new QlmAnalytics(license);
                    string key = analytics.ReadInstallID(out keyInfo);

                    // The trial check uses QlmComputerKey. When that key is empty, it uses
                    // activationKey instead.
                    bool lkp = QlmLicense.IsLicenseKeyTrialLicense(string.IsNullOrEmpty(QlmComputerKey) ? activationKey : QlmComputerKey);
                    if (ConsentStatusReader.GetStatus(license, string.Empty, ref dateissued, ref validuntil))
                    {
                        if (string.IsNullOrEmpty(key))
                        {
                            if (AnalyticsPublisher.Publish(analytics, LanguageReader.GetLanguage(this), analytics.GetOperatingSystem(), Environment.MachineName, QlmComputerID, activationKey, QlmComputerKey, lkp,
                                UtmCampaignReader.GetCampaign(license), UtmMediumReader.GetMedium(license), UtmSourceReader.GetSource(license), ref key))
                            {
                                analytics.WriteInstallID(key, out keyInfo);
                            }
                        }
                        else
                        {
                            AnalyticsUpdater.Update(analytics, key, LanguageReader.GetLanguage(this), analytics.GetOperatingSystem(), Environment.MachineName, QlmComputerID, activationKey, QlmComputerKey, lkp,
                                UtmCampaignReader.GetCampaign(license), UtmMediumReader.GetMedium(license), UtmSourceReader.GetSource(license));
                        }
                    }
                }
                catch (QlmExceptionDebugger qex)
                {
                    throw qex;
                }
                catch
                {
                }
            }
        }

        #endregion

        #region UnpublishAnalytics

        /// <summary>
        /// Removes the stored install from analytics. Nothing happens when analytics is disabled,
        /// the consent reader fails, or no install ID is stored. Exceptions are handled the same
        /// way as in PublishAnalytics.
        /// </summary>
        protected void UnpublishAnalytics()
        {
            string dateissued = null;
            DateTime validuntil = default(DateTime);
            QlmAnalytics analytics = null;
            string keyInfo = null;
            string k = null;

            if (QlmEnableAnalytics)
            {
                try
                {
                    if (ConsentStatusReader.GetStatus(license, string.Empty, ref dateissued, ref validuntil))
                    {
                        analytics = new QlmAnalytics(license);
                        k = analytics.ReadInstallID(out keyInfo);
                        if (!string.IsNullOrEmpty(k))
                        {
                            analytics.RemoveInstall(k, out keyInfo);
                        }
                    }
                }
                catch (QlmExceptionDebugger qex)
                {
                    throw qex;
                }
                catch
                {
                }
            }
        }

        #endregion

        #region MatchesExistingKey

        /// <summary>
        /// Returns true when the cleaned key equals one entry of the semicolon-separated list in
        /// the stored setting. Any exception, such as a null newkey, is caught and gives false.
        /// </summary>
        private bool MatchesExistingKey(string newkey)
        {
            string regsetting = null;
            try
            {
                // The string-table characters are removed and the result is trimmed before
                // comparing, so spacing typed by the user does not stop a match.
                newkey = (newkey.Replace(StringTable.GetString2(152842), "")).Trim();

                RegistrySettingReader.Read(license, StringTable.GetString2(159659), StringTable.GetString2(158818), 0, ref regsetting);

                if (!string.IsNullOrEmpty(regsetting))
                {
                    // The split is given RemoveEmptyEntries, so with a setting such as
                    // "AB12;;CD34;" the loop compares only against "AB12" and "CD34".
                    string[] legacykeys = StringSplitter3.Split(regsetting, new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < legacykeys.Length; i++)
                    {
                        if (StringComparer2.Compare(legacykeys[i], newkey, true) == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion
    }
}
