using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Xml.Serialization;
using QlmLicenseLib;
using System.Drawing.Drawing2D;
#pragma warning disable 1591

namespace QlmControls.v10
{
    public partial class QlmWizardControl : UserControl, ISupportInitialize
    {
        #region Properties
        /// <summary>
        /// Caption of the User Registration page.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration")]
        [Description("Caption of the User Registration page")]
        [DefaultValue(typeof(string), "Enter your contact information below to register your license.")]
        public string QlmUserRegistrationCaption
        {
            // The caption lives only in the label. There is no backing field, so the value depends
            // on the registration page existing.
            get { return registerUserPage.QlmUserRegistrationCaptionLabel.Text; }
            set
            {
                // Failures are ignored so that a missing page does not break designer
                // deserialization.
                try { registerUserPage.QlmUserRegistrationCaptionLabel.Text = value; }
                catch { }
            }
        }

        /// <summary>
        /// Title of the User Registration page.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration")]
        [Description("Title of the User Registration page")]
        [DefaultValue(typeof(string), "User Registration")]
        public string QlmUserRegistrationTitle
        {
            get { return registerUserPage.QlmUserRegistrationTitleLabel.Text; }
            set
            {
                try { registerUserPage.QlmUserRegistrationTitleLabel.Text = value; }
                catch { }
            }
        }

        /// <summary>
        /// Caption of the Register button
        /// </summary>
        [Category("4. QLM License Wizard - User Registration")]
        [Description("Caption of the Register button")]
        [DefaultValue(typeof(string), "&Register")]
        public string QlmRegisterUserCaption
        {
            get { return registerUserPage.RegisterButton.Text; }
            set
            {
                registerUserPage.RegisterButton.Text = value;
                // The button is resized after the text changes, so a longer caption still fits.
                // This setter has no try/catch, unlike the label setters.
                AdjustButtonWidth(registerUserPage.RegisterButton, 1.25);
            }
        }

        [Category("5. QLM License Properties")]
        [Description("Creation date of the settings file")]
        [XmlAttribute]
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public DateTime QlmCreationDateUtc
        {
            // Hidden from the designer and stored only through XML serialization.
            get { return creationDateUtc; }
            set { creationDateUtc = value; }
        }

        /// <summary>
        /// Defines the activation methods that the wizard should allow.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Defines the activation methods that the wizard should allow.")]
        [DefaultValue(typeof(int), "3")]
        public int QlmAllowedActivationMethods
        {
            // This is a bit mask, and bit 2 is the authorization code method (see
            // QlmEnableActivationByAuthorizationCode). The default 3 enables bits 1 and 2. No
            // range check is done, so any int is stored.
            get { return allowedActivationMethods; }
            set
            {
                // The equality check skips redundant writes, but nothing else happens on a change.
                if (allowedActivationMethods != value)
                {
                    allowedActivationMethods = value;
                }
            }
        }

        /// <summary>
        /// Allow offline activation of a trial license. This is only available as of QLM Engine Version 6.0.00.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Allow offline activation of a trial license. This is only available as of QLM Engine Version 6.0.00.")]
        [DefaultValue(typeof(bool), "true")]
        public bool QlmAllowOfflineActivationOfTrialLicense
        {
            get { return allowOfflineActivationOfTrialLicense; }
            set
            {
                if (allowOfflineActivationOfTrialLicense != value)
                {
                    allowOfflineActivationOfTrialLicense = value;
                }
            }
        }

        /// <summary>
        /// Determines whether the wizard increments the activation count when a user activates a license.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Determines whether the wizard increments the activation count when a user activates a license.")]
        [XmlAttribute]
        [DefaultValue(typeof(EIncrementActivationCount), "2")]
        public EIncrementActivationCount QlmIncrementActivationCount
        {
            // The default 2 refers to the enum's underlying value, not its declaration position.
            get { return incrementActivationCount; }
            set
            {
                incrementActivationCount = value;
            }
        }

        /// <summary>
        /// Automatically close the form when the user clicks the Finish or Cancel button
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Automatically close the form when the user clicks the Finish or Cancel button")]
        [XmlAttribute]
        [DefaultValue(typeof(bool), "True")]
        public bool QlmCloseFormOnFinish
        {
            get { return closeFormOnFinish; }
            set
            {
                // The stored value is set before the form is reconfigured. SetFormDialog is
                // skipped at design time, so the designer never touches a host form.
                closeFormOnFinish = value;
                if (!IsDesignMode)
                    ActivationChecker.SetFormDialog(this);
            }
        }
        /// <summary>
        /// Enables online activation with an authorization code. To receive an authorization code, 
        /// the user must enter his email address instead of the activation key. An email will then be
        /// sent to the email address with an authorization code.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Enables online activation with an authorization code. To receive an authorization code, the user must enter his email address instead of the activation key. An email will then be sent to the email address with an authorization code.")]
        [XmlIgnore]
        [DefaultValue(typeof(bool), "True")]
        public bool QlmEnableActivationByAuthorizationCode
        {
            // Bit 2 of QlmAllowedActivationMethods is the authorization code flag. This property
            // and QlmAllowedActivationMethods share one field, so setting either one changes the
            // other. It is marked XmlIgnore so the bit is not saved twice.
            get { return (allowedActivationMethods & 2) == 2; }
            set
            {
                if (value)
                {
                    // Sets only bit 2 and leaves the other method bits as they are.
                    allowedActivationMethods |= 2;
                }
                else
                {
                    // Clears only bit 2. With the default of 3, turning this off leaves 1.
                    allowedActivationMethods &= ~2;
                }
            }
        }
        /// <summary>
        /// When deactivating a license, determine whether the wizard should delete the activation key from the local system.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("When deactivating a license, determine whether the wizard should delete the activation key from the local system.")]
        [XmlAttribute]
        [DefaultValue(typeof(bool), "True")]
        public bool QlmDeleteActivationKeyWhenDeactivating
        {
            get { return deleteActivationKeyWhenDeactivating; }
            // Only the stored flag changes here. Deactivation reads it later.
            set { deleteActivationKeyWhenDeactivating = value; }
        }
        /// <summary>
        /// If the license was activated by email, display the email address  instead of the Activation Key on the Activation Page.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("If the license was activated by email, display the email address instead of the Activation Key on the Activation Page.")]
        [XmlAttribute]
        [DefaultValue(typeof(bool), "False")]
        public bool QlmShowCustomerEmailInsteadOfActivationKey
        {
            get { return showCustomerEmailInsteadOfActivationKey; }
            set
            {
                showCustomerEmailInsteadOfActivationKey = value;
            }
        }

        /// <summary>
        /// Delays the intialization of the QLM Wizard control. You must explicitly
        /// call LoadSettings and PostInitialize after the wizard control is created.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Delays the intialization of the QLM Wizard control. You must explicitly call LoadSettings and PostInitialize after the wizard control is created.")]
        [XmlAttribute]
        [DefaultValue(typeof(bool), "False")]
        public bool QlmDelayInitialization
        {
            // This returns IsInitialized directly, so setting it to true marks the control as
            // already initialized. The caller must then run LoadSettings and PostInitialize.
            get { return IsInitialized; }
            set { IsInitialized = value; }
        }

        /// <summary>
        /// Verify the digital signature of a downloaded application update 
        /// before installing it. It is strongly recommended to leave this
        /// enabled.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Verify the digital signature of a downloaded application update before installing it. It is strongly recommended to leave this enabled.")]
        [DefaultValue(typeof(bool), "True")]
        public bool QlmCheckForUpdatesVerifyTrust
        {
            get { return this.checkForUpdatesVerifyTrust; }
            set
            {
                if (this.checkForUpdatesVerifyTrust != value)
                {
                    this.checkForUpdatesVerifyTrust = value;
                    // Only a real change marks the license definition dirty. Setting the same
                    // value again does not force it to be saved again.
                    this.licenseDefinitionDirty = true;
                }
            }
        }

        /// <summary>
        /// When set, a downloaded application update must be signed by a
        /// certificate whose subject contains this value. Leave empty to
        /// accept any trusted Authenticode signature.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("When set, a downloaded application update must be signed by a certificate whose subject contains this value. Leave empty to accept any trusted Authenticode signature.")]
        [DefaultValue(typeof(string), "")]
        public string QlmCheckForUpdatesPinnedPublisher
        {
            get { return this.checkForUpdatesPinnedPublisher; }
            set
            {
                // The comparison is ordinal string equality, so null and empty count as different
                // values. Changing from one to the other still marks the definition dirty.
                if (this.checkForUpdatesPinnedPublisher != value)
                {
                    this.checkForUpdatesPinnedPublisher = value;
                    this.licenseDefinitionDirty = true;
                }
            }
        }

        /// <summary>
        /// Image displayed on the Download button of the Check For Updates popup (32x32)
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed on the Download button of the Check For Updates popup (32x32)")]
        [XmlIgnore]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.deactivate_32x32_blue")]
        public Image QlmCheckForUpdatesDownloadImage
        {
            get { return this.checkForUpdatesDownloadImage; }
            // A null value falls back to the built-in image, so the getter never returns null
            // after a set.
            set { this.checkForUpdatesDownloadImage = value ?? QlmControlResourceBitmaps.deactivate_32x32_blue; }
        }

        /// <summary>
        /// Image displayed on the Install button of the Check For Updates popup (32x32)
        /// </summary>
        [Category("2. QLM License Wizard - Image Properties")]
        [Description("Image displayed on the Install button of the Check For Updates popup (32x32)")]
        [XmlIgnore]
        [DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.install_monitor_blue")]
        public Image QlmCheckForUpdatesInstallImage
        {
            get { return this.checkForUpdatesInstallImage; }
            // Null falls back to the default install image, in the same way as the download image.
            set { this.checkForUpdatesInstallImage = value ?? QlmControlResourceBitmaps.install_monitor_blue; }
        }

        /// <summary>
        /// Message displayed when the license is a trial or a subscription license.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Message displayed when the license is a trial or a subscription license.")]
        [XmlAttribute]
        [DefaultValue(typeof(string), "")]
        public string QlmMessageTrialOrSubscription
        {
            get { return messageTrial; }
            set { messageTrial = value; }
        }

        /// <summary>
        /// Same message as <see cref="QlmMessageTrialOrSubscription"/>.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public string QlmMessageTrial
        {
            // This shares its field with QlmMessageTrialOrSubscription, so both names always
            // return the same text.
            get { return messageTrial; }
            set { messageTrial = value; }
        }

        /// <summary>
        /// Message displaying the number of remaining days.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Message displaying the number of remaining days.")]
        [DefaultValue(typeof(string), "{0} of {1} days remain for your license.")]
        [XmlAttribute]
        public string QlmMessageRemainingDays
        {
            get { return messageRemainingDays; }
            set { messageRemainingDays = value; }
        }

        /// <summary>
        /// Message displaying that a license has expired.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Message displaying that a license has expired.")]
        [DefaultValue(typeof(string), "")]
        [XmlAttribute]
        public string QlmMessageExpired
        {
            get { return messageExpired; }
            set { messageExpired = value; }
        }

        /// <summary>
        /// Specifies the license key to use when the evaluation option is selected
        /// </summary>
        [Category("5. QLM License Properties")]
        [Description("Specifies the license key to use when the evaluation option is selected")]
        [DefaultValue(typeof(string), "")]
        public string QlmEvaluationLicenseKey
        {
            get { return evaluationLicenseKey; }
            set
            {
                // The same key is copied into both the online and offline activation text boxes,
                // so whichever page the user opens is already filled in.
                evaluationLicenseKey = value; //Add the license key to the default text box when one is available
                try
                {
                    // Updates to the pages are batched between StartUpdate and EndUpdate. If a
                    // text assignment throws, EndUpdate is skipped, and the exception is swallowed
                    // after evaluationLicenseKey has already been stored.
                    this.SuspendLayout();
                    // A null or empty key clears both text boxes instead of writing null into
                    // them.
                    if (!string.IsNullOrEmpty(value))
                    {
                        // The online page's email box receives the license key, because that box
                        // accepts either a key or an email address.
                        onlineActivationPage.emailTextBox.Text = value;
                        offlineActivationPage.ActivationKeyBox.Text = value;
                    }
                    else
                    {
                        onlineActivationPage.emailTextBox.Text = string.Empty;
                        offlineActivationPage.ActivationKeyBox.Text = string.Empty;
                    }
                    this.ResumeLayout();
                }
                catch { }
            }
        }


        /// <summary>
        /// Features Defintion
        /// </summary>
        [Category("5. QLM License Properties")]
        [Description("Features Defintion")]
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public string QlmFeaturesDefinition
        {
            // The definition string is stored as given, with no validation.
            get { return featuresDefinition; }
            set { featuresDefinition = value; }
        }


        /// <summary>
        /// Background color of the control.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Background color of the control.")]
        [DefaultValue(typeof(Color), "255,18,32,62")]
        public Color QlmFormBackColor
        {
            get { 
                return formBackColor; 
            }
            set
            {
                try
                {
                    formBackColor = value;
                    // welcomePage can be null, for example when the page was never created. In
                    // that case only activationMethodPage and the other pages are recoloured.
                    if (null != welcomePage)
                    {
                        welcomePage.notesBox.BackColor = value;
                        welcomePage.ApplyPageBackColor(value);
                        activationMethodPage.ApplyPageBackColor(value);
                    }
                    else
                    {
                        activationMethodPage.ApplyPageBackColor(value);
                    }
                    // The pages after this point are dereferenced without null checks. If one of
                    // them is missing, the catch stops the remaining pages from being recoloured,
                    // but formBackColor has already been updated.
                    registerUserPage.ApplyPageBackColor(value);
                    deactivationPage.ApplyPageBackColor(value);
                    onlineActivationPage.ApplyPageBackColor(value);
                    offlineActivationPage.ApplyPageBackColor(value);
                    floatingLicensePage.ApplyPageBackColor(value);
                    privacyPolicyPage.ApplyPageBackColor(value);
                    eulaPage.ApplyPageBackColor(value);
                    // Refreshes once, after every page has been recoloured, rather than once per
                    // page.
                    this.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns <see cref="QlmFormBackColor"/>; setting it has no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [DefaultValue(typeof(Color), "255,18,32,62")]
        public Color QlmFormBackColor2 { get { return formBackColor; } set { } }

        /// <summary>
        /// Obsolete property, superseded by QlmFormHeaderBackColor.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Obsolete property, superseded by QlmFormHeaderBackColor.")]
        [DefaultValue(typeof(Color), "255,9,17,38")]
        [Browsable(false)]
        public Color QlmFormHeaderColor
        {
            // This reads through the same helper that the setter uses, so it stays in step with
            // QlmFormHeaderBackColor wherever the helper targets headerPanel.
            get { return QlmFormHeaderBackColor; }
            set
            {
                try
                {
                    QlmFormHeaderBackColor = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// Background color to display in the header of the wizard.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Background color to display in the header of the wizard.")]
        [DefaultValue(typeof(Color), "255,9,17,38")]
        public Color QlmFormHeaderBackColor
        {
            // Reads the header panel directly. The setter swallows failures, so the value can lag
            // behind what was assigned.
            get { return headerPanel.BackColor; }
            set { try { headerPanel.BackColor = value; } catch { } }
        }


        /// <summary>
        /// Foreground color to display in the header of the wizard.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Foreground color to display in the header of the wizard.")]
        [DefaultValue(typeof(Color), "255,220,232,245")]
        public Color QlmFormHeaderForeColor
        {
            get { return LabelHeader.ForeColor; }
            set { try { LabelHeader.ForeColor = value; } catch { } }
        }


        /// <summary>
        /// Background color to display in the left hand panel of the wizard.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Background color to display in the left hand panel of the wizard.")]
        [DefaultValue(typeof(Color), "255,14,25,50")]
        public Color QlmFormLeftPanelColor
        {
            get { return buttonPanel.BackColor; }
            set
            {

                try
                {
                    // The left panel colour is read back from buttonPanel. If a later page throws,
                    // the getter still reports the new colour.
                    buttonPanel.BackColor = value;
                    // This follows the same null handling for welcomePage as QlmFormBackColor, so
                    // the two colour setters recolour the same set of pages.
                    if (null != welcomePage)
                    {
                        welcomePage.ApplyCardBackColor(value);
                        activationMethodPage.ApplyCardBackColor(value);
                    }
                    else
                    {
                        activationMethodPage.ApplyCardBackColor(value);
                    }
                    registerUserPage.ApplyCardBackColor(value);
                    deactivationPage.ApplyCardBackColor(value);
                    onlineActivationPage.ApplyCardBackColor(value);
                    offlineActivationPage.ApplyCardBackColor(value);
                    floatingLicensePage.ApplyCardBackColor(value);
                    privacyPolicyPage.ApplyCardBackColor(value);
                    eulaPage.ApplyCardBackColor(value);
                    this.Refresh();
                }
                catch { }

            }
        }

        /// <summary>
        /// Background color to display in the footer panel of the wizard.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Background color to display in the footer panel of the wizard.")]
        [DefaultValue(typeof(Color), "255,9,17,38")]
        public Color QlmFormFooterColor
        {
            get { return bottomPanel.BackColor; }
            set
            {
                try
                {
                    // Changing the footer colour does not update the button strip by itself.
                    // UpdateButtonPanelColor reads this BackColor as its old colour.
                    bottomPanel.BackColor = value;
                    // Invalidates the control so the footer repaints with the new colour.
                    this.Invalidate();
                }
                catch { }
            }
        }

        private void UpdateButtonPanelColor()
        {
            try
            {
                // Returns without doing anything while the button strip has not been created. A
                // call that comes before the designer code has run is skipped.
                if (null == tableLayoutPanel) return;
                Color newColor = borderColorButton;
                Color oldColor = bottomPanel.BackColor;

                // Blends the border button colour with the current footer colour, about 55% new
                // and 45% old, to tint the button strip. For example, newColor.R = 200 and
                // oldColor.R = 100 give 200*0.55 + 100*0.45 = 155. The weights add to 1, so each
                // channel stays within 0..255 and Color.FromArgb does not throw. The cast
                // truncates rather than rounds.
                int newR = (int)(newColor.R * 0.55 + oldColor.R * 0.44999999999999996);
                int newG = (int)(newColor.G * 0.55 + oldColor.G * 0.44999999999999996);
                int newB = (int)(newColor.B * 0.55 + oldColor.B * 0.44999999999999996);

                // The alpha channel is not taken from either colour, so the strip is always fully
                // opaque.
                tableLayoutPanel.BackColor = Color.FromArgb(newR, newG, newB);
            }
            catch { }
        }

        /// <summary>
        /// Curvature of the wizard form.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Curvature of the wizard form.")]
        [DefaultValue(typeof(int), "5")]
        [XmlAttribute]
        public int QlmFormCurvature
        {
            // Always returns 0 and ignores any assignment. The designer default of 5 therefore
            // never matches, and the value has no effect.
            get { return 0; }
            set { }
        }
        #endregion
    }
}
