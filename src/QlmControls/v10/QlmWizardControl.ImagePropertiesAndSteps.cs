/*
 * Exposes designer properties of the wizard control for page images, result images, the floating
 * license caption and runtime state, and sets up step numbering, the page list and back
 * navigation. Most image setters write straight into a control on one wizard page, use a built-in
 * blue resource bitmap when given null, and swallow any exception. The result-image setters
 * instead store the image in a field and then call one of two helpers that copy stored fields onto
 * page controls. Whether the bundle file path is set and exists on disk decides both the page
 * order built by AddPages and the numbers chosen by InitializeStepIndices. Back navigation reads
 * pageHistory: going back shows the second-to-last entry and removes the last one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;

namespace QlmControls.v10
{
    public partial class QlmWizardControl
    {
        /// <summary>
        /// There is no backing field: the getter reads the picture box on activationMethodPage. The
        /// setter uses activate_method_blue when given null, so the icon is never cleared. Any
        /// exception is swallowed, including one from a page that is still null, and the old image
        /// then stays. Unlike the other page-icon setters in this file, this one also refreshes the
        /// page so the new icon repaints at once.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed next to the Activation Method title (32x32)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.activate_method_blue")]
        public Image QlmActivationMethodTitleImage
        {
            // Nothing catches an error here, so reading this property requires
            // activationMethodPage to exist.
            get
            {
                return activationMethodPage.iconPictureBox.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        activationMethodPage.iconPictureBox.Image = QlmControlResourceBitmaps.activate_method_blue;
                    }
                    else
                    {
                        activationMethodPage.iconPictureBox.Image = value;
                    }
                    activationMethodPage.Refresh();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The value is only stored in authSendCodeImage. The setter touches no control, so a
        /// change shows only where that field is next read.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed on the 'Send me a code' button of the Activation by Email popup (24x24)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.send_blue")]
        public Image QlmAuthSendCodeImage
        {
            get
            {
                return authSendCodeImage;
            }
            set
            {
                // Null stores send_blue, so the field is not null after any set.
                authSendCodeImage = value ?? QlmControlResourceBitmaps.send_blue;
            }
        }

        /// <summary>
        /// Works the same way as the send-code image, with authUserPasswordImage as the backing
        /// field and user_auth_blue as the fallback.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed on the 'User/Password' button of the Activation by Email popup (24x24)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.user_auth_blue")]
        public Image QlmAuthUserPasswordImage
        {
            get
            {
                return authUserPasswordImage;
            }
            set
            {
                authUserPasswordImage = value ?? QlmControlResourceBitmaps.user_auth_blue;
            }
        }

        /// <summary>
        /// Reads and writes the onlineButton image directly. Null uses activate_48x48_blue. Unlike
        /// the title image, no Refresh is called after the assignment.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed in the Activate Online button on the Activation Method page (48x48)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.activate_48x48_blue")]
        public Image QlmActivationMethodActivateOnlineImage
        {
            get
            {
                return activationMethodPage.onlineButton.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        activationMethodPage.onlineButton.Image = QlmControlResourceBitmaps.activate_48x48_blue;
                    }
                    else
                    {
                        activationMethodPage.onlineButton.Image = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Mirrors the online button property for offlineButton, with cloud_offline_48x48_blue as
        /// the null fallback.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed in the Activate Offline button on the Activation Method page (48x48)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.cloud_offline_48x48_blue")]
        public Image QlmActivationMethodActivateOfflineImage
        {
            get
            {
                return activationMethodPage.offlineButton.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        activationMethodPage.offlineButton.Image = QlmControlResourceBitmaps.cloud_offline_48x48_blue;
                    }
                    else
                    {
                        activationMethodPage.offlineButton.Image = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the title icon of the online activation page, picActivation. This is a different
        /// control from the infoIcon and picActivationErrorIcon that ApplyResultImagesToPages
        /// writes on the same page.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed next to the title of the Online Activation page (32x32)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.activate_32x32_blue")]
        public Image QlmActivateOnlinePageTitleImage
        {
            get
            {
                return onlineActivationPage.picActivation.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        onlineActivationPage.picActivation.Image = QlmControlResourceBitmaps.activate_32x32_blue;
                    }
                    else
                    {
                        onlineActivationPage.picActivation.Image = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the title icon of the offline activation page through PageIcon. KeyImage and
        /// BrandImage on that page are set separately, by ApplyResultImagesToPages.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed next to the title of the Offline Activation page (32x32)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.cloud_offline_32x32_blue")]
        public Image QlmActivateOfflinePageTitleImage
        {
            get
            {
                return offlineActivationPage.PageIcon.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        offlineActivationPage.PageIcon.Image = QlmControlResourceBitmaps.cloud_offline_32x32_blue;
                    }
                    else
                    {
                        offlineActivationPage.PageIcon.Image = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the deactivation page headerIcon. Null uses deactivate_32x32_blue, and a failed
        /// assignment keeps the previous image.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed next to the title of the Deactivation page (32x32)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.deactivate_32x32_blue")]
        public Image QlmDeactivatePageTitleImage
        {
            get
            {
                return deactivationPage.headerIcon.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        deactivationPage.headerIcon.Image = QlmControlResourceBitmaps.deactivate_32x32_blue;
                    }
                    else
                    {
                        deactivationPage.headerIcon.Image = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the EULA page icon, picWizard, using eula_blue when given null.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed next to the title of the EULA page (32x32)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.eula_blue")]
        public Image QlmEULAPageTitleImage
        {
            get
            {
                return eulaPage.picWizard.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        eulaPage.picWizard.Image = QlmControlResourceBitmaps.eula_blue;
                    }
                    else
                    {
                        eulaPage.picWizard.Image = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the privacy policy page icon, pictureBoxIcon, using shield_lock_blue when given
        /// null.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed next to the title of the Privacy Policy page (32x32)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.shield_lock_blue")]
        public Image QlmPrivacyPolicyPageTitleImage
        {
            get
            {
                return privacyPolicyPage.pictureBoxIcon.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        privacyPolicyPage.pictureBoxIcon.Image = QlmControlResourceBitmaps.shield_lock_blue;
                    }
                    else
                    {
                        privacyPolicyPage.pictureBoxIcon.Image = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// An alias that forwards both get and set to QlmUserRegistrationPageTitleImage, so null
        /// handling and errors follow that property. It is hidden from the property grid and from
        /// XML serialization, so only the target property is shown and persisted.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed next to the title of the User Registration page (32x32)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResources.user")]
        [Browsable(false)]
        [XmlIgnore]
        public Image QlmUserRegistrationPageTitle
        {
            get
            {
                return QlmUserRegistrationPageTitleImage;
            }
            set
            {
                QlmUserRegistrationPageTitleImage = value;
            }
        }

        /// <summary>
        /// Sets the registration page iconPictureBox, using user_registration_blue when given null.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed next to the title of the User Registration page (32x32)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.user_registration_blue")]
        public Image QlmUserRegistrationPageTitleImage
        {
            get
            {
                return registerUserPage.iconPictureBox.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        registerUserPage.iconPictureBox.Image = QlmControlResourceBitmaps.user_registration_blue;
                    }
                    else
                    {
                        registerUserPage.iconPictureBox.Image = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the floating license page picMainIcon, using floating_license_blue when given null.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed next to the title of the Floating License page (32x32)")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.floating_license_blue")]
        public Image QlmFloatingLicensePageTitleImage
        {
            get
            {
                return floatingLicensePage.picMainIcon.Image;
            }
            set
            {
                try
                {
                    if (value == null)
                    {
                        floatingLicensePage.picMainIcon.Image = QlmControlResourceBitmaps.floating_license_blue;
                    }
                    else
                    {
                        floatingLicensePage.picMainIcon.Image = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Stores the 48x48 error image with a built-in fallback. The helper it calls copies only
        /// resultSuccessImage48, to the welcome page, so this setter puts no image on any control
        /// itself.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image to display when an operation results in an error. The image should be 48x48.")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.shield_error_48x48_blue")]
        public Image QlmResultErrorImage48
        {
            get
            {
                return resultErrorImage48;
            }
            set
            {
                resultErrorImage48 = value ?? QlmControlResourceBitmaps.shield_error_48x48_blue;
                // Re-applies the current 48x48 success image to the welcome page after the field
                // is stored.
                ApplySuccessImageToWelcome();
            }
        }

        /// <summary>
        /// Same pattern as the 48x48 error image, with resultWarningImage48 and
        /// cloud_alert_48x48_blue.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image to display when an operation results in a warning. The image should be 48x48.")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.cloud_alert_48x48_blue")]
        public Image QlmResultWarningImage48
        {
            get
            {
                return resultWarningImage48;
            }
            set
            {
                resultWarningImage48 = value ?? QlmControlResourceBitmaps.cloud_alert_48x48_blue;
                ApplySuccessImageToWelcome();
            }
        }

        /// <summary>
        /// This is the field that ApplySuccessImageToWelcome copies to the welcome page.
        /// ApplyResultImagesToPages also copies it to picActivationErrorIcon and BrandImage.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image to display when an operation results in success. The image should be 48x48.")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.cloud_check_48x48_blue")]
        public Image QlmResultSuccessImage48
        {
            get
            {
                return resultSuccessImage48;
            }
            set
            {
                resultSuccessImage48 = value ?? QlmControlResourceBitmaps.cloud_check_48x48_blue;
                // The helper copies the field just set, so the welcome page icon updates at once
                // when that page exists.
                ApplySuccessImageToWelcome();
            }
        }

        /// <summary>
        /// Stores the 24x24 error image, then re-applies the page result images. That helper copies
        /// deactivationImage and resultSuccessImage48, not this field.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image to display when an operation results in an error. The image should be 24x24.")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.shield_error_24x24_blue")]
        public Image QlmResultErrorImage24
        {
            get
            {
                return resultErrorImage24;
            }
            set
            {
                resultErrorImage24 = value ?? QlmControlResourceBitmaps.shield_error_24x24_blue;
                ApplyResultImagesToPages();
            }
        }

        /// <summary>
        /// Same pattern as the 24x24 error image, with resultWarningImage24 and
        /// cloud_alert_24x24_blue.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image to display when an operation results in a warning. The image should be 24x24.")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.cloud_alert_24x24_blue")]
        public Image QlmResultWarningImage24
        {
            get
            {
                return resultWarningImage24;
            }
            set
            {
                resultWarningImage24 = value ?? QlmControlResourceBitmaps.cloud_alert_24x24_blue;
                ApplyResultImagesToPages();
            }
        }

        /// <summary>
        /// Backed by the deactivationImage field rather than a field named after the property.
        /// ApplyResultImagesToPages copies that field to infoIcon and KeyImage.
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image to display when an operation results in success. The image should be 24x24.")]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.cloud_check_24x24_blue")]
        public Image QlmResultSuccessImage24
        {
            get
            {
                return deactivationImage;
            }
            set
            {
                // Storing before the helper runs lets the controls receive the new value. For
                // example, setting null stores cloud_check_24x24_blue, and that image then appears
                // on both controls.
                deactivationImage = value ?? QlmControlResourceBitmaps.cloud_check_24x24_blue;
                ApplyResultImagesToPages();
            }
        }

        /// <summary>
        /// Copies resultSuccessImage48 to the welcome page picUpToDate. The nested checks make this
        /// do nothing while the page or its picture box is null. A value set that early appears
        /// only after a later setter calls this helper again.
        /// </summary>
        private void ApplySuccessImageToWelcome()
        {
            if ((welcomePage != null))
            {
                if ((welcomePage.picUpToDate != null))
                {
                    welcomePage.picUpToDate.Image = resultSuccessImage48;
                }
            }
        }

        /// <summary>
        /// Like the welcome helper, this checks every page and control for null, because designer
        /// property setters may run before initialization. The success 24x24 image goes to two
        /// controls; resultSuccessImage48, the 48x48 success image, goes to the other two.
        /// </summary>
        private void ApplyResultImagesToPages()
        {
            if ((onlineActivationPage != null))
            {
                if ((onlineActivationPage.infoIcon != null))
                {
                    onlineActivationPage.infoIcon.Image = deactivationImage;
                }
            }
            if ((offlineActivationPage != null))
            {
                if ((offlineActivationPage.KeyImage != null))
                {
                    offlineActivationPage.KeyImage.Image = deactivationImage;
                }
            }
            // The second check of onlineActivationPage assigns the 48x48 field. Each control gets
            // exactly one image, so the order of these blocks does not matter.
            if ((onlineActivationPage != null))
            {
                if ((onlineActivationPage.picActivationErrorIcon != null))
                {
                    onlineActivationPage.picActivationErrorIcon.Image = resultSuccessImage48;
                }
            }
            if ((offlineActivationPage != null))
            {
                if ((offlineActivationPage.BrandImage != null))
                {
                    offlineActivationPage.BrandImage.Image = resultSuccessImage48;
                }
            }
        }

        /// <summary>
        /// Reads and writes the Text of _pnlInstructions directly. There is no null fallback and no
        /// try/catch, so a null string is passed through and a null page throws. The default is a
        /// multi-line set of examples separated by \r\n.
        /// </summary>
        [Category("6. QLM License Properties - On Premise Floating Licenses")]
        [Description("Caption of the Floating License Page")]
        [DefaultValue(typeof(string), "Xml example: \\\\yourserver\\yourshare\\floatlicense.xml\r\nMs-Access example: \\\\yourserver\\yourshare\\floatlicense.mdb\r\nSQL Server example: Data Source=localhost;Initial Catalog=qlmFloating")]
        public string QlmFloatingLicensePageCaption2
        {
            get
            {
                return floatingLicensePage._pnlInstructions.Text;
            }
            set
            {
                floatingLicensePage._pnlInstructions.Text = value;
            }
        }

        /// <summary>
        /// The default string is parsed as alpha, red, green, blue.
        /// </summary>
        [Category("6. QLM License Properties - On Premise Floating Licenses")]
        [Description("Foreground color of the Floating License caption.")]
        [DefaultValue(typeof(Color), "255,220,232,245")]
        public Color QlmFloatingLicenseCaptionForeColor
        {
          get
          {
            return this.floatingLicensePage.captionGroup.AppearanceHeader.ForeColor;
          }

          set
          {
            try
            {
              // UseForeColor is set before the color so the DevExpress appearance applies the
              // assigned color instead of its default. Refresh then repaints the whole wizard
              // control, not just the page.
              this.floatingLicensePage.captionGroup.AppearanceHeader.Options.UseForeColor = true;
              this.floatingLicensePage.captionGroup.AppearanceHeader.ForeColor = value;
              this.Refresh();
            }
            catch
            {
            }
          }
        }

        /// <summary>
        /// Same pattern as the caption fore color, using the UseFont option and the header Font.
        /// </summary>
        [Category("6. QLM License Properties - On Premise Floating Licenses")]
        [Description("Font of the Floating License caption.")]
        [DefaultValue(typeof(Font), "Calibri, 12pt")]
        public Font QlmFloatingLicenseCaptionFont
        {
          get
          {
            return this.floatingLicensePage.captionGroup.AppearanceHeader.Font;
          }

          set
          {
            try
            {
              // Without UseFont set to true, the DevExpress header would keep its default font
              // even after Font is assigned.
              this.floatingLicensePage.captionGroup.AppearanceHeader.Options.UseFont = true;
              this.floatingLicensePage.captionGroup.AppearanceHeader.Font = value;
              this.Refresh();
            }
            catch
            {
            }
          }
        }

        /// <summary>
        /// Forwards both get and set to IsDeactivationRequested. Hidden visibility keeps the
        /// designer from writing this value into form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Verbose
        {
            get
            {
                return IsDeactivationRequested;
            }
            set
            {
                IsDeactivationRequested = value;
            }
        }

        /// <summary>
        /// Exposes the dpiScale field without checks, so any decimal, including zero, is stored as
        /// given.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal ScaleFactor
        {
            get
            {
                return dpiScale;
            }
            set
            {
                dpiScale = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid and XML, so the path is set from code. Each set reruns
        /// InitializeStepIndices, even when the value is unchanged, which renumbers the steps and
        /// resets navigation to the first step.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Full path to the license bundle file. The bundle file contains a list of associated licenses installed on one system.")]
        [DefaultValue(typeof(string), "")]
        [XmlIgnore]
        [Browsable(false)]
        public string QlmBundleFile
        {
            get
            {
                return bundleFile;
            }
            set
            {
                bundleFile = value;
                InitializeStepIndices();
            }
        }

        /// <summary>
        /// Plain pass-through to privacyConsentStatus, excluded from designer serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EPrivacyConsentStatus PrivacyConsent
        {
            get
            {
                return privacyConsentStatus;
            }
            set
            {
                privacyConsentStatus = value;
            }
        }

        /// <summary>
        /// CheckConnection writes this property as well as returning the same value, so it holds
        /// the outcome of the last check.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EConnectionStatus ConnectionStatus
        {
            get
            {
                return connectionStatus;
            }
            set
            {
                connectionStatus = value;
            }
        }

        /// <summary>
        /// Internal pass-through to isBusy. The setter only stores the flag and does nothing else.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
            }
        }

        /// <summary>
        /// The setter only stores the page. Unlike the back-navigation methods, it neither calls
        /// PageShow nor brings the page to the front.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QlmWizardPage CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                currentPage = value;
            }
        }

        /// <summary>
        /// Assigns every step number in one place. The bundle branch is taken only when the path is
        /// non-empty and File.Exists is true, so a path to a missing file counts as no bundle.
        /// </summary>
        private void InitializeStepIndices()
        {
            if (!string.IsNullOrEmpty(QlmBundleFile) && File.Exists(QlmBundleFile))
            {
                // With a bundle, the bundle step is 0 and every other step moves up by one. For
                // example, WelcomeTabNum is 1 and DeactivationTabNum is 9.
                BundleTabNum = 0;
                WelcomeTabNum = 1;
                StatusValidated = 2;
                FloatingLicenseTabNum = 3;
                ActivationMethodTabNum = 4;
                IdPrivacyPolicyTabNum = 5;
                TabNumbAnalyticConsentNumb = 6;
                OnlineActivationTabNum = 7;
                StatusDeactivated = 8;
                DeactivationTabNum = 9;
                // SummaryStepIndex 99 and LastStepIndex 100 are the same in both branches and lie
                // above the highest page step, 9.
                SummaryStepIndex = 99;
                LastStepIndex = 100;
            }
            else
            {
                // A BundleTabNum of -1 marks that there is no bundle step, and numbering starts
                // from the welcome step at 0. For example, OnlineActivationTabNum becomes 6
                // instead of 7.
                BundleTabNum = -1;
                WelcomeTabNum = 0;
                StatusValidated = 1;
                FloatingLicenseTabNum = 2;
                ActivationMethodTabNum = 3;
                IdPrivacyPolicyTabNum = 4;
                TabNumbAnalyticConsentNumb = 5;
                OnlineActivationTabNum = 6;
                StatusDeactivated = 7;
                DeactivationTabNum = 8;
                SummaryStepIndex = 99;
                LastStepIndex = 100;
            }
            // After renumbering, the history is emptied and the position returns to 0. At that
            // index, GoToPreviousPage and StepBack return immediately.
            pageHistory.Clear();
            currentPageIndex = 0;
        }

        /// <summary>
        /// Calls FeedbackStart, then asks IsOnline about QlmLicense with an empty second argument.
        /// The result message comes from IsOnline, and the returned DateTime is not used.
        /// </summary>
        public QlmWizardControl.EConnectionStatus CheckConnection(out string result)
        {
            FeedbackStart();
            // The out parameter is cleared first, but IsOnline's own out argument overwrites it
            // before this method returns.
            result = string.Empty;
            DateTime dt;
            // A true result maps to Online and anything else maps to Offline. The value is stored
            // in ConnectionStatus and then returned.
            if (IsOnline(QlmLicense, string.Empty, out result, out dt))
                ConnectionStatus = EConnectionStatus.Online;
            else
                ConnectionStatus = EConnectionStatus.Offline;
            return ConnectionStatus;
        }

        /// <summary>
        /// Clearing first means repeated calls rebuild the list instead of adding duplicates. Each
        /// page gets WizardParent set to this control.
        /// </summary>
        protected void AddPages()
        {
            wizardPages.Clear();
            // Uses the same bundle test as InitializeStepIndices, so the bundle page is first
            // exactly when the step numbers include the bundle offset.
            if (!string.IsNullOrEmpty(QlmBundleFile) && File.Exists(QlmBundleFile))
            {
                wizardPages.Add(this.bundlePage);
                this.bundlePage.WizardParent = this;
            }
            // welcomePage is added even when it is null; only its WizardParent assignment is
            // skipped. The other pages are not checked and must already exist.
            wizardPages.Add(this.welcomePage);
            if ((this.welcomePage != null))
            {
                this.welcomePage.WizardParent = this;
            }
            wizardPages.Add(this.eulaPage);
            this.eulaPage.WizardParent = this;
            wizardPages.Add(this.floatingLicensePage);
            this.floatingLicensePage.WizardParent = this;
            wizardPages.Add(this.activationMethodPage);
            this.activationMethodPage.WizardParent = this;
            wizardPages.Add(this.privacyPolicyPage);
            this.privacyPolicyPage.WizardParent = this;
            wizardPages.Add(this.registerUserPage);
            this.registerUserPage.WizardParent = this;
            wizardPages.Add(this.onlineActivationPage);
            this.onlineActivationPage.WizardParent = this;
            wizardPages.Add(this.offlineActivationPage);
            this.offlineActivationPage.WizardParent = this;
            wizardPages.Add(this.deactivationPage);
            this.deactivationPage.WizardParent = this;
        }

        /// <summary>
        /// Only the visibility of the back button is changed. LabelHeader is refreshed so the
        /// header repaints with the new button state.
        /// </summary>
        internal void SetNavigationButtons(bool showPrev)
        {
            backButton.Visible = showPrev;
            LabelHeader.Refresh();
        }

        /// <summary>
        /// At index 0 this hides the back button and returns without touching the history. Note
        /// that currentPageIndex is not changed anywhere in this method.
        /// </summary>
        internal void GoToPreviousPage()
        {
            if (currentPageIndex == 0)
            {
                SetNavigationButtons(false);
                return;
            }
            // Drops the last history entry, so this returns to the previous recorded page. With a
            // single entry the history is left as it is.
            if (pageHistory.Count > 1)
            {
                // For example, history [A, B, C] makes B current and leaves [A, B] with the back
                // button shown. A second call makes A current and leaves [A] with the back button
                // hidden.
                currentPage = pageHistory[pageHistory.Count - 2];
                if (pageHistory.Count > 1) pageHistory.RemoveAt(pageHistory.Count - 1);
            }
            // The back button stays shown while more than one entry remains.
            SetNavigationButtons((pageHistory.Count > 1));
            // With a single history entry, currentPage is not reassigned, so the page already
            // current is shown again.
            currentPage.PageShow();
            currentPage.BringToFront();
        }

        /// <summary>
        /// At index 0 this disables the back button instead of hiding it, unlike GoToPreviousPage.
        /// The history must hold at least one entry, or the index lookup below throws.
        /// </summary>
        internal void StepBack()
        {
            if (currentPageIndex == 0)
            {
                backButton.Enabled = false;
                return;
            }
            // With two or more entries the second-to-last entry becomes current. With exactly one,
            // that single entry becomes current, so the page recorded there is shown.
            if (pageHistory.Count > 1)
            {
                currentPage = pageHistory[pageHistory.Count - 2];
            }
            else
            {
                currentPage = pageHistory[pageHistory.Count - 1];
            }
            // PageShow runs before the last entry is removed, so the history still includes the
            // page being left while the target page initializes.
            currentPage.PageShow();
            if (pageHistory.Count > 1)
            {
                pageHistory.RemoveAt(pageHistory.Count - 1);
            }
            // For example, [A, B] becomes [A] with A shown, and the back button is hidden because
            // only one entry remains.
            SetNavigationButtons((pageHistory.Count > 1));
            currentPage.BringToFront();
        }
    }
}
