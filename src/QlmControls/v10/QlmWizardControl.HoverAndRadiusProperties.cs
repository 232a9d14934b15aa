/*
 * Exposes designer-visible appearance properties on the wizard control, each of which fans one
 * value out to matching controls on every wizard page. Each setter writes the value to a fixed
 * list of labels, buttons, text fields and links, then calls Invalidate to request a repaint;
 * getters read back from one representative control, a stored value or QlmColors. Button radii
 * pass through ScaleButtonRadius, which rescales the requested radius against each button's own
 * base radius. Setters wrap their assignments in a try with an empty catch, so a failure part-way
 * stops the remaining assignments silently while those already made stay in effect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using QlmControls.v10;
using QlmLicenseLib;

namespace QlmControls.v10
{
    public partial class QlmWizardControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Category and Description drive the property grid; the DefaultValue string is parsed by
        /// the Color type converter, and the designer serializes the property only when its value
        /// differs from that default.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Foreground color of all control fields such as labels and buttons.")]
        [DefaultValue(typeof(Color), "255,220,232,245")]
        public Color QlmForeColorControls
        {
            get
            {
                // welcomePage is the only page checked for null here; when it is null the getter
                // returns default(Color), which is Color.Empty, not the last value assigned.
                if (welcomePage != null)
                {
                    // Only lblRequestKey is read back, which matches the shared value as long as
                    // no other code has recoloured that label on its own.
                    return welcomePage.lblRequestKey.ForeColor;
                }
                return default(Color);
            }
            set
            {
                try
                {
                    if (welcomePage != null)
                    {
                        welcomePage.lblWizardTitle.ForeColor = value;
                        welcomePage.lblRequestKey.ForeColor = value;
                        welcomePage.lblCompanyName.ForeColor = value;
                        welcomePage.lblWizardDetails.ForeColor = value;
                        welcomePage.lblProductName.ForeColor = value;
                        welcomePage.lblCurrentVersionValue.ForeColor = value;
                    }

                    // The pages from here on are not null-checked; if one is null the exception
                    // lands in the empty catch, and every later assignment, including Invalidate,
                    // is skipped.
                    activationMethodPage.descriptionLabel.ForeColor = value;

                    onlineActivationPage.lblActivationHeading.ForeColor = value;
                    onlineActivationPage.hintLabel.ForeColor = value;

                    offlineActivationPage.MessageLabel.ForeColor = value;
                    offlineActivationPage.CodeLabel.ForeColor = value;
                    offlineActivationPage.ResponseLabel.ForeColor = value;
                    offlineActivationPage.SecondaryCodeLabel.ForeColor = value;

                    deactivationPage.messageLabel.ForeColor = value;
                    deactivationPage.captionLabel.ForeColor = value;

                    registerUserPage.lblName.ForeColor = value;
                    registerUserPage.lblEmail.ForeColor = value;
                    registerUserPage.lblCompany.ForeColor = value;
                    registerUserPage.lblLicenseKey.ForeColor = value;
                    registerUserPage.lblProductKey.ForeColor = value;
                    registerUserPage.lblTitle.ForeColor = value;

                    floatingLicensePage._lblTitle.ForeColor = value;
                    floatingLicensePage._dbNameErrorLabel.ForeColor = value;
                    // A panel's ForeColor is ambient in Windows Forms, so child controls that have
                    // no ForeColor of their own pick up this colour too.
                    floatingLicensePage._pnlInstructions.ForeColor = value;
                    floatingLicensePage.ServerLabel.ForeColor = value;

                    // Links take the value as LinkColor, their resting colour; their
                    // ActiveLinkColor is set by QlmHoverForeColor instead.
                    offlineActivationPage.ScanQrCodeLink.LinkColor = value;
                    offlineActivationPage.OpenUrlLink.LinkColor = value;

                    // Invalidate requests a repaint of the wizard control so the new colours show
                    // without waiting for another paint.
                    Invalidate();
                }
                catch
                {
                }
            }
        }

        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Border radius of all buttons across every wizard page. Buttons have different default/base radii depending on their shape (e.g. circular activation-method buttons vs. rounded action buttons), so the value set here is scaled proportionally to each button's default radius in order to preserve its intended shape.")]
        [DefaultValue(10)]
        public int QlmButtonBorderRadius
        {
            // The getter returns the requested radius as stored, not the scaled radius any single
            // button ended up with.
            get { return DefaultMaxTrialDays; }
            set
            {
                // The value is stored before the try, so it is kept even if applying it to a
                // button throws.
                DefaultMaxTrialDays = value;
                try
                {
                    // A base radius of 25 gives a scale of 1, so these buttons take the requested
                    // value unchanged, e.g. 10 stays 10.
                    ScaleButtonRadius(ButtonFinish, value, 25);
                    ScaleButtonRadius(ButtonCancel, value, 25);
                    ScaleButtonRadius(backButton, value, 25);
                    ScaleButtonRadius(nextButton, value, 25);

                    if (welcomePage != null)
                    {
                        // A base radius of 60 scales by 60 / 25 = 2.4, so a requested 10 becomes
                        // 24.
                        ScaleButtonRadius(welcomePage.btnProductFeatures, value, 60);
                        ScaleButtonRadius(welcomePage.btnUpgradeKeyToSubscription, value, 60);
                    }

                    ScaleButtonRadius(activationMethodPage.onlineButton, value, 60);
                    ScaleButtonRadius(activationMethodPage.offlineButton, value, 60);

                    ScaleButtonRadius(onlineActivationPage.btnActivationReactivate, value, 25);
                    ScaleButtonRadius(onlineActivationPage.btnActivationBack, value, 25);

                    ScaleButtonRadius(offlineActivationPage.ActivateButton, value, 25);
                    // A base radius of 16 scales by 16 / 25 = 0.64, so a requested 10 becomes 6.4,
                    // which rounds to 6.
                    ScaleButtonRadius(offlineActivationPage.CopyButton, value, 16);

                    ScaleButtonRadius(floatingLicensePage.BrowseButton, value, 16);
                    ScaleButtonRadius(floatingLicensePage.btnCheckLicense, value, 25);

                    ScaleButtonRadius(deactivationPage.confirmButton, value, 25);
                    ScaleButtonRadius(deactivationPage.confirmButton, value, 25);

                    ScaleButtonRadius(registerUserPage.btnNext, value, 25);
                    ScaleButtonRadius(registerUserPage.btnCancel, value, 25);

                    ScaleButtonRadius(privacyPolicyPage.qlmButtonNext, value, 25);
                    ScaleButtonRadius(privacyPolicyPage.qlmButtonPrev, value, 25);

                    ScaleButtonRadius(eulaPage.btnOffline, value, 25);

                    Invalidate();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Applies the requested border radius to a button, scaled proportionally to the button's
        /// own default radius so that each button keeps its intended shape.
        /// </summary>
        private static void ScaleButtonRadius(QlmButton button, int requestedRadius, int defaultRadius)
        {
            // A null button is skipped without error, unlike the page references the callers
            // dereference directly.
            if (button == null) return;

            // 25 is the reference base that requested radii are measured against; dividing by 25.0
            // keeps the scale fractional, whereas integer division would turn 60 / 25 into 2 and
            // 16 / 25 into 0.
            double scale = defaultRadius / 25.0;
            // Math.Round with no mode rounds midpoints to the nearest even integer before the cast
            // to int.
            int radius = (int)Math.Round(requestedRadius * scale);
            // Negative requests are clamped, e.g. -5 with a base of 25 gives -5 and is stored as
            // 0.
            button.BorderRadius = Math.Max(0, radius);
        }

        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Border radius of all text fields across every wizard page (e.g. activation key, computer ID/key, registration fields).")]
        [DefaultValue(10)]
        public int QlmTextFieldBorderRadius
        {
            // Unlike the button radius, this value is applied to every text field as-is, with no
            // per-control scaling.
            get { return textFieldBorderRadius; }
            set
            {
                // The value is stored before the try, so the getter reports it even if one of the
                // assignments below throws.
                textFieldBorderRadius = value;
                try
                {
                    registerUserPage.tbxLicenseAdminNameToUse.CornerRadius = value;
                    registerUserPage.tbxBuyerLicenseKey.CornerRadius = value;
                    registerUserPage.tbxLicenseAdminEmailToUse.CornerRadius = value;
                    registerUserPage.tbxProductLicenseKey.CornerRadius = value;

                    onlineActivationPage.emailTextBox.CornerRadius = value;

                    offlineActivationPage.ActivationKeyBox.CornerRadius = value;

                    deactivationPage.codeTextBox.CornerRadius = value;

                    offlineActivationPage.ResponseBox.CornerRadius = value;
                    offlineActivationPage.SecondaryCodeBox.CornerRadius = value;

                    floatingLicensePage._dbNameLabel.CornerRadius = value;

                    Invalidate();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization; the value is read from
        /// and written to QlmColors.HoverColorButtons, and this setter pushes nothing to child
        /// controls and does not call Invalidate.
        /// </summary>
        [DefaultValue(typeof(Color), "255,173,216,255")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color QlmHoverColorButtons
        {
            get { return QlmColors.HoverColorButtons; }
            set { QlmColors.HoverColorButtons = value; }
        }

        /// <summary>
        /// Although it has a Category and Description, Browsable(false) keeps it out of the
        /// property grid; like the property above, it only forwards to QlmColors.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Hover color of all buttons and progress bar.")]
        [DefaultValue(typeof(Color), "255,173,216,255")]
        [Browsable(false)]
        public Color QlmHoverBackColorButtons
        {
            get { return QlmColors.HoverBackColorButtons; }
            set { QlmColors.HoverBackColorButtons = value; }
        }

        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Hover color of all controls.")]
        [DefaultValue(typeof(Color), "255,173,216,255")]
        public Color QlmHoverColor
        {
            // The getter reads only ButtonFinish, so it reflects the shared hover colour as long
            // as nothing else has changed that button.
            get { return ButtonFinish.OnHovercolor; }
            set
            {
                try
                {
                    // Buttons expose hover colour under either OnHovercolor or HoverColor
                    // depending on the control, so each one is assigned through whichever property
                    // it has.
                    ButtonFinish.OnHovercolor = value;
                    ButtonCancel.OnHovercolor = value;
                    backButton.HoverColor = value;
                    nextButton.HoverColor = value;

                    if (welcomePage != null)
                    {
                        welcomePage.btnProductFeatures.HoverColor = value;
                        welcomePage.btnUpgradeKeyToSubscription.HoverColor = value;
                        // The progress bar's fill colour also follows this hover colour, not only
                        // the hover state of buttons.
                        welcomePage.progressBar.BarColor = value;
                        welcomePage.notesBox.HoverColor = value;
                    }

                    activationMethodPage.onlineButton.OnHovercolor = value;
                    activationMethodPage.offlineButton.OnHovercolor = value;

                    onlineActivationPage.btnActivationReactivate.OnHovercolor = value;
                    onlineActivationPage.btnActivationBack.OnHovercolor = value;

                    offlineActivationPage.ActivateButton.OnHovercolor = value;
                    offlineActivationPage.CopyButton.OnHovercolor = value;

                    floatingLicensePage.BrowseButton.OnHovercolor = value;
                    floatingLicensePage.btnCheckLicense.HoverColor = value;
                    // For these buttons only the border colour changes on hover.
                    floatingLicensePage.btnServerSettings.HoverBorderColor = value;

                    deactivationPage.confirmButton.OnHovercolor = value;
                    deactivationPage.confirmButton.OnHovercolor = value;

                    registerUserPage.btnNext.OnHovercolor = value;
                    registerUserPage.btnCancel.OnHovercolor = value;
                    // Text fields receive the hover colour as their HighlightColor.
                    registerUserPage.tbxLicenseAdminNameToUse.HighlightColor = value;
                    registerUserPage.tbxBuyerLicenseKey.HighlightColor = value;
                    registerUserPage.tbxLicenseAdminEmailToUse.HighlightColor = value;
                    registerUserPage.tbxProductLicenseKey.HighlightColor = value;
                    registerUserPage.btnViewPrivacyPolicy.HoverBorderColor = value;

                    onlineActivationPage.emailTextBox.HighlightColor = value;

                    offlineActivationPage.ActivationKeyBox.HighlightColor = value;
                    deactivationPage.codeTextBox.HighlightColor = value;
                    offlineActivationPage.ResponseBox.HighlightColor = value;
                    offlineActivationPage.SecondaryCodeBox.HighlightColor = value;

                    floatingLicensePage._dbNameLabel.HighlightColor = value;

                    privacyPolicyPage.qlmButtonNext.OnHovercolor = value;
                    privacyPolicyPage.qlmButtonPrev.OnHovercolor = value;

                    eulaPage.btnOffline.OnHovercolor = value;

                    Invalidate();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Like QlmHoverBackColorButtons, this is hidden from the grid and only forwards to
        /// QlmColors, without touching child controls.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Hover foreground color of all buttons.")]
        [DefaultValue(typeof(Color), "White")]
        [Browsable(false)]
        public Color QlmHoverForeColorButtons
        {
            get { return QlmColors.HoverForeColorButtons; }
            set { QlmColors.HoverForeColorButtons = value; }
        }

        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Hover foreground color of all control.")]
        [DefaultValue(typeof(Color), "White")]
        public Color QlmHoverForeColor
        {
            get
            {
                // Read back from ButtonFinish alone; the setter assigns the same value to all the
                // listed controls.
                return ButtonFinish.OnHoverTextColor;
            }
            set
            {
                try
                {
                    // Buttons expose hover text colour as either OnHoverTextColor or
                    // HoverForeColor, matching the split used by QlmHoverColor.
                    ButtonFinish.OnHoverTextColor = value;
                    ButtonCancel.OnHoverTextColor = value;
                    backButton.HoverForeColor = value;
                    nextButton.HoverForeColor = value;


                    if (welcomePage != null)
                    {
                        welcomePage.btnProductFeatures.HoverForeColor = value;
                        welcomePage.btnUpgradeKeyToSubscription.HoverForeColor = value;
                    }

                    activationMethodPage.onlineButton.OnHoverTextColor = value;
                    activationMethodPage.offlineButton.OnHoverTextColor = value;

                    onlineActivationPage.btnActivationReactivate.OnHoverTextColor = value;
                    onlineActivationPage.btnActivationBack.OnHoverTextColor = value;

                    offlineActivationPage.ActivateButton.OnHoverTextColor = value;

                    deactivationPage.confirmButton.OnHoverTextColor = value;
                    deactivationPage.confirmButton.OnHoverTextColor = value;

                    floatingLicensePage.BrowseButton.OnHoverTextColor = value;
                    floatingLicensePage.btnCheckLicense.HoverForeColor = value;

                    // On links this value becomes ActiveLinkColor, the colour a link shows while
                    // it is being clicked.
                    offlineActivationPage.ScanQrCodeLink.ActiveLinkColor = value;
                    offlineActivationPage.OpenUrlLink.ActiveLinkColor = value;

                    // linkEULA sits on the wizard control itself, not on one of its pages.
                    linkEULA.ActiveLinkColor = value;

                    registerUserPage.btnNext.OnHoverTextColor = value;
                    registerUserPage.btnCancel.OnHoverTextColor = value;

                    privacyPolicyPage.qlmButtonNext.OnHoverTextColor = value;
                    privacyPolicyPage.qlmButtonPrev.OnHoverTextColor = value;

                    eulaPage.btnOffline.OnHoverTextColor = value;

                    // Invalidate requests a repaint so the new hover text colour takes effect at
                    // once.
                    Invalidate();
                }
                catch
                {
                }
            }
        }
    }
}
