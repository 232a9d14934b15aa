/*
 * Forwards the wizard's designer-visible appearance settings onto the child controls of its pages,
 * and keeps its behaviour settings in plain fields. Each styling setter writes one value onto a
 * fixed list of controls across the footer and the welcome, activation-method, online and offline
 * activation, deactivation, floating-license, registration, privacy-policy and EULA pages, then
 * calls Refresh so the control is redrawn. Each getter reads back from a single representative
 * control, so it reports that control's value even if another control in the list was changed
 * directly. The welcome page is null-checked before each use; the other pages are dereferenced
 * directly. Every styling setter swallows all exceptions, so a failure part way leaves the earlier
 * controls updated and the later ones unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    public partial class QlmWizardControl : UserControl, ISupportInitialize
    {
        #region Public Properties

        #region QlmFontButtons property
        /// <summary>
        /// Font of all buttons (QlmButtons and RadioButtons).
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Font of all buttons.")]
        [DefaultValue(typeof(Font), "Calibri, 12pt")]
        public Font QlmFontButtons
        {
            // Only the online-activation page's reactivate button is consulted, so this reports
            // that button's TextFont even when other buttons have been given a different font.
            get
            {
                return this.onlineActivationPage.btnActivationReactivate.TextFont;
            }

            // The same Font object is handed to every button's TextFont; there is no null check,
            // so a null value is passed on to each button unchanged.
            set
            {
                // The empty catch discards any exception, so if one page object is null the
                // assignments before it stay applied, those after it are skipped, and the closing
                // Refresh never runs.
                try
                {
                    // This also affects all current pages
                    this.ButtonFinish.TextFont = value;
                    this.ButtonCancel.TextFont = value;
                    this.backButton.TextFont = value;
                    this.nextButton.TextFont = value;

                    if (this.welcomePage != null) // The welcome page is optional - just in case it's not there
                        this.welcomePage.btnProductFeatures.TextFont = value;

                    if (this.welcomePage != null)
                        this.welcomePage.btnUpgradeKeyToSubscription.TextFont = value;

                    // From here on, pages are dereferenced without a null check, so each of these
                    // pages must exist when the setter runs; otherwise execution jumps to the
                    // catch at the first missing one.
                    this.activationMethodPage.offlineButton.TextFont = value;
                    this.activationMethodPage.onlineButton.TextFont = value;
                    this.onlineActivationPage.btnActivationReactivate.TextFont = value;
                    this.onlineActivationPage.btnActivationBack.TextFont = value;
                    this.offlineActivationPage.ActivateButton.TextFont = value;
                    this.deactivationPage.confirmButton.TextFont = value;
                    this.deactivationPage.confirmButton.TextFont = value;
                    this.floatingLicensePage.BrowseButton.TextFont = value;
                    this.registerUserPage.btnCancel.TextFont = value;
                    this.registerUserPage.btnNext.TextFont = value;
                    this.privacyPolicyPage.qlmButtonNext.TextFont = value;
                    this.privacyPolicyPage.qlmButtonPrev.TextFont = value;
                    this.eulaPage.btnOffline.TextFont = value;

                    // The notes box takes the font through its ordinary Font property rather than
                    // TextFont, so it receives the same font object as the buttons.
                    if (this.welcomePage != null)
                        this.welcomePage.notesBox.Font = value;

                    // Resize control including all controls at the end
                    this.Refresh();
                }
                catch { }
            }

        }

        /// <summary>
        /// Hidden from the Properties window and never written into designer code; the getter
        /// always returns null and the setter ignores its value, so no separate radio-button font
        /// is ever stored or applied.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font QlmFontRadioButtons
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        #endregion

        #region QlmForeColorText property
        /// <summary>
        /// Foreground color of all text fields.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Foreground color of all text fields.")]
        [DefaultValue(typeof(Color), "White")]
        public Color QlmForeColorText
        {
            // The text colour is read back from the online page's email box alone.
            get
            {
                return this.onlineActivationPage.emailTextBox.ForeColor;
            }

            // Sets ForeColor on the entry fields of the online, offline, deactivation and
            // registration pages, and on the floating-license page's database name and type
            // controls, then redraws.
            set
            {
                try
                {
                    // TextBox Controls
                    this.onlineActivationPage.emailTextBox.ForeColor = value;
                    this.offlineActivationPage.ActivationKeyBox.ForeColor = value;
                    this.deactivationPage.codeTextBox.ForeColor = value;
                    this.offlineActivationPage.ResponseBox.ForeColor = value;
                    this.offlineActivationPage.SecondaryCodeBox.ForeColor = value;
                    this.floatingLicensePage._dbNameLabel.ForeColor = value;
                    this.registerUserPage.tbxLicenseAdminNameToUse.ForeColor = value;
                    this.registerUserPage.tbxBuyerLicenseKey.ForeColor = value;
                    this.registerUserPage.tbxLicenseAdminEmailToUse.ForeColor = value;
                    this.registerUserPage.tbxProductLicenseKey.ForeColor = value;
                    this.registerUserPage.userEmail.ForeColor = value;
                    this.floatingLicensePage._dbTypeComboBox.ForeColor = value;
                    this.registerUserPage.userEmail.ForeColor = value;
                    // Resize control
                    this.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// Border color of all text fields.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Border color of all text fields.")]
        [DefaultValue(typeof(Color), "255,137,196,253")]
        public Color QlmBorderColorText
        {
            get
            {
                // The reported border colour is read from registerUserPage.tbxLicenseAdminNameToUse alone.
                return this.registerUserPage.tbxLicenseAdminNameToUse.NormalColor;
            }

            // Writes each text box's NormalColor. Because of the DefaultValue attribute, the
            // designer treats ARGB 255,137,196,253 as the reset value and writes an assignment
            // into generated code only when the chosen colour differs from it.
            set
            {
                try
                {
                    // TextBox Controls
                    this.onlineActivationPage.emailTextBox.NormalColor = value;
                    this.offlineActivationPage.ActivationKeyBox.NormalColor = value;
                    this.offlineActivationPage.ResponseBox.NormalColor = value;
                    this.offlineActivationPage.SecondaryCodeBox.NormalColor = value;
                    this.deactivationPage.codeTextBox.NormalColor = value;
                    this.floatingLicensePage._dbNameLabel.NormalColor = value;
                    this.registerUserPage.tbxLicenseAdminNameToUse.NormalColor = value;
                    this.registerUserPage.tbxBuyerLicenseKey.NormalColor = value;
                    this.registerUserPage.tbxLicenseAdminEmailToUse.NormalColor = value;
                    this.registerUserPage.tbxProductLicenseKey.NormalColor = value;
                    // The combo box, the last control here, takes the value as BorderColor rather than
                    // NormalColor, so it gets the border colour by a different route
                    // from the text boxes above.
                    this.registerUserPage.userEmail.NormalColor = value;
                    this.floatingLicensePage._dbTypeComboBox.BorderColor = value;
                    this.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// Font of all text fields.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Font of all text fields.")]
        [DefaultValue(typeof(Font), "Calibri, 12pt")]
        public Font QlmFontText
        {
            // The text font is read back from the online page's email box, the same control that
            // QlmForeColorText reads from.
            get
            {
                return this.onlineActivationPage.emailTextBox.Font;
            }

            // Applies the font to the same set of entry fields that the colour setters use; here
            // the combo box takes an ordinary Font like the text boxes, so no separate route is
            // needed.
            set
            {
                try
                {
                    // TextBox Controls
                    this.onlineActivationPage.emailTextBox.Font = value;
                    this.offlineActivationPage.ActivationKeyBox.Font = value;
                    this.offlineActivationPage.ResponseBox.Font = value;
                    this.offlineActivationPage.SecondaryCodeBox.Font = value;
                    this.deactivationPage.codeTextBox.Font = value;
                    this.floatingLicensePage._dbNameLabel.Font = value;
                    this.registerUserPage.tbxLicenseAdminNameToUse.Font = value;
                    this.registerUserPage.tbxBuyerLicenseKey.Font = value;
                    this.registerUserPage.tbxLicenseAdminEmailToUse.Font = value;
                    this.registerUserPage.tbxProductLicenseKey.Font = value;
                    this.floatingLicensePage._dbTypeComboBox.Font = value;
                    this.registerUserPage.userEmail.Font = value;
                    // Resize control
                    this.Refresh();
                }
                catch { }
            }
        }

        #endregion

        #region QlmForeColorResult property
        /// <summary>
        /// Foreground color of the result field that displays the status message.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Foreground color of the result field that displays the status message.")]
        [DefaultValue(typeof(Color), "White")]
        public Color QlmForeColorResult
        {
            // With a welcome page, the result colour comes from its update status label. Without
            // one, the value returned by SingletonHolder0772.bdaj() is used, so the colour just
            // assigned to the other pages' labels is not what this getter reports.
            get
            {
                if (this.welcomePage != null)
                    return this.welcomePage.lbUpdateStatus.ForeColor;
                else
                    return SingletonHolder0772.bdaj();
            }

            set
            {
                try
                {
                    // Only the welcome page's label depends on that page existing; the five labels
                    // after it are assigned whatever the welcome page's state.
                    if (this.welcomePage != null)
                        this.welcomePage.lbUpdateStatus.ForeColor = value;
                    this.onlineActivationPage.lblPasswordMessage.ForeColor = value;
                    this.offlineActivationPage.StatusLabel.ForeColor = value;
                    this.floatingLicensePage.ServerLabel.ForeColor = value;
                    this.deactivationPage.noteLabel.ForeColor = value;
                    this.registerUserPage.QlmUserRegistrationCaptionLabel.ForeColor = value;
                    // Resize control
                    this.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// Font of the result field that displays the status message.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Font of the result field that displays the status message.")]
        [DefaultValue(typeof(Font), "Calibri, 12pt")]
        public Font QlmFontResult
        {
            // Without a welcome page this returns null rather than a fallback font, unlike
            // QlmForeColorResult, so callers reading it must be prepared for null.
            get
            {
                if (this.welcomePage != null)
                    return this.welcomePage.lbUpdateStatus.Font;
                return null;
            }
            // Covers the same labels as QlmForeColorResult except the deactivation page's note
            // label, which keeps its own font while still taking the result colour.
            set
            {

                try
                {
                    if (this.welcomePage != null)
                        this.welcomePage.lbUpdateStatus.Font = value;
                    this.onlineActivationPage.lblPasswordMessage.Font = value;
                    this.offlineActivationPage.StatusLabel.Font = value;
                    this.floatingLicensePage.ServerLabel.Font = value;
                    this.registerUserPage.QlmUserRegistrationCaptionLabel.Font = value;
                    // Resize control
                    this.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// Color of the glow when rubbing over a QlmButton
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(typeof(Color), "255,137,196,253")]
        public Color QlmGlowColor
        {
            // The colour lives only in the glowColor field; nothing in this setter passes it to
            // any button. Both Browsable(false) and the Hidden serialization setting keep it out
            // of the Properties window and out of designer code.
            get
            {
                return this.glowColor;
            }

            set
            {
                try
                {
                    this.glowColor = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// Show the Proxy Settings button
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Show the Proxy Settings button")]
        [DefaultValue(typeof(bool), "True")]
        public bool QlmShowProxyButton
        {
            // Returns the stored flag rather than querying any button, so it reflects the last
            // assignment even if updating the buttons failed.
            get { return showProxyButton; }

            set
            {

                // The field is written before the try block, so the stored flag changes even when
                // a later Visible assignment throws.
                showProxyButton = value;
                try
                {
                    // One value shows or hides these three page buttons together; they stay on
                    // their pages, only their visibility changes, and no Refresh is issued.
                    this.onlineActivationPage.btnActivationBack.Visible = value;
                    this.deactivationPage.confirmButton.Visible = value;
                    this.registerUserPage.btnCancel.Visible = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// During a check for updates, exit the process after the user clicks the Install button.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("During a check for updates, exit the process after the user clicks the Install button.")]
        [DefaultValue(typeof(bool), "True")]
        public bool QlmExitProcessAfterInstall
        {
            // A plain field-backed flag; the setter touches no control and issues no Refresh.
            get { return exitProcessAfterInstall; }

            set { exitProcessAfterInstall = value; }
        }

        /// <summary>
        /// Cloud Floating License Feature ID. Specify which QLM feature identifies a license as a cloud based floating license. The syntax is: Feature Set:Feature ID. Example: 3:1
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Cloud Floating License Feature ID. Specify which QLM feature identifies a license as a cloud based floating license. The syntax is: Feature Set:Feature ID. Example: 3:1")]
        [DefaultValue(typeof(string), "")]
        public string QlmCloudFloatingLicenseFeature
        {
            // The text is stored exactly as given, with no parsing of the Feature Set:Feature ID
            // form, so "3:1" is kept as the string "3:1". The empty string is the designer default
            // and is never written into designer code.
            get { return cloudFloatingLicenseFeature; }

            set { cloudFloatingLicenseFeature = value; }
        }

        /// <summary>
        /// On Premise Floating License Feature ID. Specify which QLM feature identifies a license as an on premise floating license. The syntax is: Feature Set:Feature ID. Example: 3:1
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("On Premise Floating License Feature ID. Specify which QLM feature identifies a license as an on premise floating license. The syntax is: Feature Set:Feature ID. Example: 3:1")]
        [DefaultValue(typeof(string), "")]
        public string QlmOnPremiseFloatingLicenseFeature
        {
            // Stored exactly as given, like the cloud feature, with no check of the Feature
            // Set:Feature ID syntax.
            get { return onPremiseFloatingLicenseFeature; }

            set { onPremiseFloatingLicenseFeature = value; }
        }

        /// <summary>
        /// Send the computer name to the license server when activating licenses.
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Capture the computer name and send it to the License Server when activating a license.")]
        [DefaultValue(typeof(bool), "true")]
        public bool QlmCaptureComputerName
        {
            // Only stores the flag; nothing in this file reads it or changes any control.
            get { return captureComputerName; }

            set { captureComputerName = value; }
        }

        /// <summary>
        /// Enforced Product Properties
        /// </summary>
        [Category("3. QLM License Wizard - Behavior Properties")]
        [Description("Enforced Product Properties")]
        [DefaultValue(typeof(string), "")]
        public string QlmEnforcedProductProperties
        {
            // Stored verbatim with an empty default; no format is checked here.
            get { return enforcedProductProperties; }

            set { enforcedProductProperties = value; }
        }

        /// <summary>
        /// Title of the wizard control
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Title of the wizard control")]
        [DefaultValue(typeof(string), "LICENSE WIZARD")]
        public string QlmWizardTitle
        {
            // The title is read straight from the LabelHeader label's text, so it and the setter always
            // agree.
            get { return this.LabelHeader.Text; }

            // The header label's Text is replaced and the control is redrawn, so a longer title
            // can lay out again. Any exception is discarded like in the other styling setters.
            set
            {
                try
                {
                    this.LabelHeader.Text = value;
                    // Resize control and all controls at the end
                    this.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// Icon of the title of the wizard control
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Icon of the title of the wizard control")]
        [DefaultValue(typeof(Icon), "QlmControls.QlmControlResources.qlm")]
        [Browsable(false)]
        public Icon QlmWizardTitleIcon
        {
            // Browsable(false) hides this from the Properties window. The getter always returns
            // null and the setter discards its value, so the header icon is never changed through
            // this property.
            get
            {
                return null;
            }

            set
            {
            }
        }
        #endregion

        #region qlmProductTitle property

        /// <summary>
        /// Title of the product 
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Title of the product ")]
        [DefaultValue(typeof(string), "Demo")]
        public string QlmProductTitle
        {
            // The product title lives on the welcome page's step title label; with no welcome
            // page, the title reads as an empty string.
            get
            {
                if (this.welcomePage != null)
                    return this.welcomePage.labelStepTitle.Text;
                else
                    return String.Empty;
            }

            // With no welcome page, the assignment silently does nothing. Unlike the styling
            // setters, there is no try block and no Refresh here.
            set
            {
                if (this.welcomePage != null)
                    this.welcomePage.labelStepTitle.Text = value;
            }
        }
        #endregion

        /// <summary>
        /// Foreground color of the product title.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Foreground color of the product title.")]
        [DefaultValue(typeof(Color), "White")]
        [Browsable(false)]
        public Color QlmProductForeColor
        {
            // Maps directly onto the wizard's own ForeColor. In Windows Forms that colour is
            // ambient, so child controls without a ForeColor of their own inherit it, while the
            // text boxes given explicit colours above keep theirs.
            get
            {
                return this.ForeColor;
            }

            // Setting the control's ForeColor triggers the standard Windows Forms repaint; no
            // extra Refresh is called.
            set
            {
                this.ForeColor = value;
            }
        }
        #endregion

    }
}
