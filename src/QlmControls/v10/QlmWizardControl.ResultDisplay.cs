/*
 * Pushes license results from the wizard into its pages (welcome, online activation, offline
 * activation, deactivation and floating license), and sets the Finish, Cancel and navigation
 * buttons from ELicenseStatus flags. The text and image setters are public. The button updaters
 * read the shared fields activationKey, licenseModel and license, and use external checker classes
 * to decide visibility. Every status-flag test goes through HasFlags. Most setters catch their
 * exceptions, and each image setter logs with its own event id (130, 135, 140, 145), so a log
 * entry shows which method failed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using QlmLicenseLib;

namespace QlmControls.v10 {

    public partial class QlmWizardControl : UserControl, ISupportInitialize {

        /// <summary>
        ///     Display a message in the status area of the wizard pages.
        /// </summary>
        /// <param name="msg">The message to be displayed</param>
        /// <param name="updateStatusOfAllPages">
        ///     Should the online and offline activation pages be updated as well. Only the welcome page is updated if false.
        /// </param>
        public void ShowLicenseResult(string msg, bool updateStatusOfAllPages)
        {
            // A null or empty message leaves every label unchanged, so this method cannot be used
            // to clear the status text; ShowResultMessage can.
            if (!string.IsNullOrEmpty(msg)) {
                // welcomePage is the only page checked for null here.
                if (welcomePage != null)
                    welcomePage.lbUpdateStatus.Text = msg;
                if (updateStatusOfAllPages) {
                    onlineActivationPage.lblPasswordMessage.Text = msg;
                    offlineActivationPage.StatusLabel.Text = msg;
                }
            }
        }

        /// <summary>
        /// Unlike ShowLicenseResult, this writes even an empty or null result, so it clears the
        /// labels. It also sets the same text as the tooltip on the two activation-page icons that
        /// SetActivationImages fills.
        /// </summary>
        private void ShowResultMessage(string result, bool updateStatusOfAllPages) {
            try {
                // The other pages are written before the welcome page. An exception on them lands
                // in the empty catch and silently skips the welcome-page update.
                if (updateStatusOfAllPages) {
                    onlineActivationPage.lblPasswordMessage.Text = result;
                    offlineActivationPage.StatusLabel.Text = result;
                    toolTip.SetToolTip(onlineActivationPage.infoIcon, result);
                    toolTip.SetToolTip(offlineActivationPage.PageIcon, result);
                }

                if (welcomePage != null)
                    welcomePage.lbUpdateStatus.Text = result;
            } catch {
                //  ignore exceptions
            }
        }

        /// <summary>
        ///     Set the result image that is displayed on the wizard pages. If updateStatusOfAllPages is set to false,
        ///     only the image on the welcome page is changed.
        /// </summary>
        /// <param name="image">The image to display, or null to clear the images</param>
        /// <param name="updateStatusOfAllPages">Only change the image on the welcome page (false), or on all pages (true)</param>
        public void SetResultImages(System.Drawing.Image image, bool updateStatusOfAllPages)
        {
            try {
                // A null image clears more controls than a non-null one sets: the deactivation
                // footer icon and the floatingLicensePage result image are cleared only on this path.
                if (image == null) {
                    if (updateStatusOfAllPages) {
                        onlineActivationPage.picActivationErrorIcon.Image = null;
                        offlineActivationPage.BrandImage.Image = null;
                        deactivationPage.footerIcon.Image = null;
                        floatingLicensePage.picValid.Image = null;
                    }

                    welcomePage.picUpToDate.Image = null;
                } else {
                    if (updateStatusOfAllPages) {
                        onlineActivationPage.picActivationErrorIcon.Image = image;
                        offlineActivationPage.BrandImage.Image = image;
                    }

                    if (welcomePage != null)
                        welcomePage.picUpToDate.Image = image;
                }
            } catch (Exception ex) {
                // Failures are logged rather than rethrown. The cast value 1 is
                // EventLogEntryType.Error, so the entry is written as an error.
                QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)1, 130, StringTable.GetString2(149700), ex.ToString());
            }
        }

        /// <summary>
        /// String overload of SetResultImages: an empty or null name clears the images the same way
        /// the Image overload does for null. Otherwise each picture box loads the image from that
        /// location.
        /// </summary>
        public void SetResultImages(string image, bool updateStatusOfAllPages)
        {
            try {
                if (string.IsNullOrEmpty(image)) {
                    if (updateStatusOfAllPages) {
                        onlineActivationPage.picActivationErrorIcon.Image = null;
                        offlineActivationPage.BrandImage.Image = null;
                        deactivationPage.footerIcon.Image = null;
                        floatingLicensePage.picValid.Image = null;
                    }

                    welcomePage.picUpToDate.Image = null;
                } else {
                    // On this path the deactivation footer icon and floatingLicensePage.picValid
                    // are not touched, the same as in the Image overload.
                    if (updateStatusOfAllPages) {
                        // Setting ImageLocation makes the PictureBox load the image from that path
                        // or URL. A bad location can then surface as an error image or an
                        // exception in the catch below.
                        onlineActivationPage.picActivationErrorIcon.ImageLocation = image;
                        offlineActivationPage.BrandImage.ImageLocation = image;
                    }

                    welcomePage.picUpToDate.ImageLocation = image;
                }
            } catch (Exception ex) {
                QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)1, 135, StringTable.GetString2(149601), ex.ToString());
            }
        }

        public void SetActivationImages(string image, bool updateStatusOfAllImages)
        {
            // When updateStatusOfAllImages is false this method changes nothing; the welcome page
            // has no activation image.
            try {
                if (updateStatusOfAllImages) {
                    if (string.IsNullOrEmpty(image)) {
                        onlineActivationPage.infoIcon.Image = null;
                        offlineActivationPage.PageIcon.Image = null;
                    } else {
                        onlineActivationPage.infoIcon.ImageLocation = image;
                        offlineActivationPage.PageIcon.ImageLocation = image;
                    }
                }
            } catch (Exception ex) {
                QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)1, 140, StringTable.GetString2(149909), ex.ToString());
            }
        }

        public void SetActivationImages(System.Drawing.Image image, bool updateStatusOfAllImages)
        {
            // This mirrors the string overload, using Image instead of ImageLocation. With the
            // flag false nothing changes.
            try {
                if (updateStatusOfAllImages) {
                    if (image == null) {
                        onlineActivationPage.infoIcon.Image = null;
                        offlineActivationPage.PageIcon.Image = null;
                    } else {
                        onlineActivationPage.infoIcon.Image = image;
                        offlineActivationPage.PageIcon.Image = image;
                    }
                }
            } catch (Exception ex) {
                QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)1, 145, StringTable.GetString2(149777), ex.ToString());
            }
        }

        private void UpdateTrialButton(ELicenseStatus A_1)
        {
            // Only the None, Always and Trial modes are handled. Any other mode leaves
            // ButtonFinish.Visible as it was.
            var mode = ButtonVisibilitySettings.GetFinishButtonMode(this);
            if (mode == EShowButton.None)
                ButtonFinish.Visible = false;
            else if (mode == EShowButton.Always)
                ButtonFinish.Visible = true;
            else if (mode == EShowButton.Trial) {
                // A passing trial or activation check shows Finish regardless of the status flags.
                if (TrialChecker.Check(this) || ActivationChecker.Check(this)) {
                    ButtonFinish.Visible = true;
                } else {
                    var isTrueLicenseStatus = LicenseStatusChecker.Check(this, A_1);
                    // With no activation key entered, Finish stays visible even when the status
                    // check fails.
                    ButtonFinish.Visible = isTrueLicenseStatus || string.IsNullOrEmpty(activationKey);
                }
            }
        }

        private void EnablePageButtons(bool enable)
        {
            // Only the welcome page buttons are toggled; with no welcome page this does nothing.
            if (welcomePage != null) {
                welcomePage.primaryButton.Visible = enable;
                welcomePage.secondaryButton.Visible = enable;
            }
        }

        /// <summary>
        /// A demo match on its own is not enough. A license object with an activation key is
        /// checked against that key; otherwise a nonzero licenseModel decides the result. If neither
        /// applies, the demo match stands.
        /// </summary>
        private bool IsFullLicense(ELicenseStatus A_1)
        {
            var flag = HasFlags(A_1, QlmLicenseLib.ELicenseStatus.EKeyDemo);
            if (flag) {
                // The key-validation result replaces the demo match, so a failing key turns a true
                // result into false.
                if (license != null && ActivationKeyChecker.Check(LicenseConverter.Convert(license)))
                    flag = LicenseKeyValidator.Validate(license, activationKey);
                else if (licenseModel != 0)
                    flag = QlmLicense.IsLicenseModelTrialLicense(licenseModel);
            }
            return flag;
        }

        /// <summary>
        /// A zero licenseModel skips the model check, so the status match alone decides the result.
        /// </summary>
        private bool IsLicenseValid(ELicenseStatus A_1)
        {
            var flag = HasFlags(A_1, QlmLicenseLib.ELicenseStatus.EKeyDemo);
            // With a nonzero licenseModel, the result becomes whether that model is a trial
            // license, whatever the demo match was.
            if (flag && licenseModel != 0)
                flag = QlmLicense.IsLicenseModelTrialLicense(licenseModel);
            return flag;
        }

        private bool IsDemoStatus(ELicenseStatus A_1)
        {
            return HasFlags(A_1, QlmLicenseLib.ELicenseStatus.EKeyDemo);
        }

        private void UpdateActivationButtons(ELicenseStatus A_1)
        {
            var flag1 = LicenseStatusChecker.Check(this, A_1);
            var flag4 = ActivationStatusChecker.Check(this, A_1);
            var flag2 = HasFlags(A_1, QlmLicenseLib.ELicenseStatus.EKeyExpired);
            var flag3 = HasFlags(A_1, QlmLicenseLib.ELicenseStatus.EKeyNeedsActivation);
            // Navigation is enabled only when the activation status check passes and the status
            // has neither the expired nor the needs-activation flag.
            SetNavigationEnabled(flag4 && !flag3 && !flag2);
            PageStatusUpdater.Update(this, A_1);
            // As in UpdateTrialButton, a passing trial or activation check forces Cancel visible
            // before the mode is consulted.
            if (TrialChecker.Check(this) || ActivationChecker.Check(this)) {
                ButtonCancel.Visible = true;
            } else {
                var mode = ButtonVisibilityProvider.GetCancelButtonMode(this);
                if (mode != EShowButton.None) {
                    if (mode == EShowButton.Always)
                        ButtonCancel.Visible = true;
                    else if (EvaluationChecker.Check(this)) {
                        // Example: under evaluation, with Cancel mode Trial, a key entered and the
                        // status expired, Cancel shows only if ButtonRuleChecker and
                        // LicenseStatusChecker both pass.
                        if (string.IsNullOrEmpty(activationKey) || (ButtonRuleChecker.Check(this) && flag2 && flag1))
                            ButtonCancel.Visible = true;
                        else
                            ButtonCancel.Visible = false;
                    } else {
                        // Outside evaluation, Cancel shows for a status that passes
                        // LicenseStatusChecker and is not expired.
                        ButtonCancel.Visible = flag1 && !flag2;
                    }
                } else
                    ButtonCancel.Visible = false;
            }

            // The refresh comes last so the wizard redraws with the final button states.
            WizardRefresher.Refresh(this);
        }

        /// <summary>Clear the license status and keys shown in the wizard.</summary>
        public void ClearLicenseStatus()
        {
            // The fields are reset before the page and license clearers run, so anything those
            // helpers read sees the emptied keys.
            activationKey = "";
            computerKey = "";
            licenseStatus = 1;
            offlineActivationPage.SecondaryCodeBox.Text = string.Empty;
            PageResetter.Reset(welcomePage);
            LicenseClearer.Clear(this);
            LicenseKeyWriter.Write(this, string.Empty);
        }

        private void ShowActivationMessage(string message)
        {
            // Finish is shown for any mode except None, with no trial or status test, unlike
            // UpdateTrialButton.
            ButtonFinish.Visible = ButtonVisibilitySettings.GetFinishButtonMode(this) != EShowButton.None;
            var cancelMode = ButtonVisibilityProvider.GetCancelButtonMode(this);
            bool flag;
            // Cancel is shown under evaluation when its mode is not None, and otherwise only when
            // the mode is Always.
            if (EvaluationChecker.Check(this) && cancelMode != EShowButton.None) {
                flag = true;
            } else {
                flag = cancelMode == EShowButton.Always;
            }

            ButtonCancel.Visible = flag;
            LicenseClearer.Clear(this);
            welcomePage.picUpToDate.Image = PageContentProvider.GetImage(this);
            welcomePage.primaryButton.Visible = false;
            welcomePage.secondaryButton.Visible = false;
            // The caller's message is shown only when an activation key is also present. Otherwise
            // the welcome label falls back to the default message.
            if (!string.IsNullOrEmpty(activationKey) && !string.IsNullOrEmpty(message))
                welcomePage.lbUpdateStatus.Text = message;
            else
                welcomePage.lbUpdateStatus.Text = DefaultMessageProvider.GetMessage();

            offlineActivationPage.SecondaryCodeBox.Text = string.Empty;
            // Navigation is disabled unconditionally here, whatever the status.
            SetNavigationEnabled(false);
            WizardRefresher.Refresh(this);
        }

        private string GetLocalizedText(string A_1)
        {
            // Text containing '@' skips formatting and is only trimmed. Otherwise, with
            // localization enabled, the trimmed text is formatted with the two arguments taken
            // from this control.
            return LocalizationEnabledCheck.IsEnabled(this) && !StringPredicates.Contains(A_1, '@')
                ? LocalizationFormatter.Format(A_1.Trim(), FormatArgumentOne.Get(this), FormatArgumentTwo.Get(this))
                : A_1.Trim();
        }

        private bool HasFlags(ELicenseStatus A_0, ELicenseStatus A_1) {
            // True when either flag set is contained in the other. A status carrying EKeyDemo plus
            // other bits matches EKeyDemo, because the AND result equals the tested flag.
            if ((A_0 & A_1) == A_0 || (A_0 & A_1) == A_1)
                return true;
            return false;
        }

        protected bool IsTrue(int nVal1, int nVal2) {
            // The same containment test on ints. For 6 and 2, 6&2=2 equals nVal2, so it is true.
            // For 5 and 6, 5&6=4 equals neither, so it is false.
            return (nVal1 & nVal2) == nVal1 || (nVal1 & nVal2) == nVal2;
        }

        internal string GetLicenseDescription()
        {
            // An empty argument is passed to GetLicenseIdentifier.
            return GetLicenseIdentifier(string.Empty);
        }
    }
}
