using System;
using System.Windows.Forms;

namespace QlmControls.v10
{

    public partial class QlmWizardControl : global::System.Windows.Forms.UserControl, global::System.ComponentModel.ISupportInitialize
    {
        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Foreground color of all titles."),
           global::System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "White")]
        public global::System.Drawing.Color QlmTitlesForeColor
        {
            get
            {
                // The getter reads back only the welcome page's title color. With no welcome page
                // it reports Black instead of the White declared as the default.
                if (welcomePage != null)
                {
                    return welcomePage.labelStepTitle.ForeColor;
                }
                else return System.Drawing.Color.Black;
            }
            set
            {
                try
                {
                    // Of the pages, only welcomePage is null-checked. If any other page is null,
                    // the exception ends the sequence and is discarded. Labels after the failing
                    // one keep their old color and the setter never throws.
                    if (welcomePage != null)
                        welcomePage.labelStepTitle.ForeColor = value;

                    registerUserPage.QlmUserRegistrationTitleLabel.ForeColor = value;
                    activationMethodPage.titleLabel.ForeColor = value;
                    deactivationPage.titleLabel.ForeColor = value;
                    floatingLicensePage._lblTitle.ForeColor = value;
                    offlineActivationPage.TitleLabel.ForeColor = value;
                    onlineActivationPage.lblActivationHeading.ForeColor = value;
                    registerUserPage.QlmUserRegistrationTitleLabel.ForeColor = value;
                    floatingLicensePage._lblTitle.ForeColor = value;
                    eulaPage.lblTitle.ForeColor = value;
                    privacyPolicyPage.titleLabel.ForeColor = value;
                }
                catch (Exception err)
                {
                }
            }
        }

        /// <summary>
        /// Forwards directly to the UserControl's own Font. It is hidden from the property grid, so
        /// it can only be set from code.
        /// </summary>
        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Font of all titles."),
           global::System.ComponentModel.DefaultValue(typeof(System.Drawing.Font), "Calibri, 20pt"),
           global::System.ComponentModel.Browsable(false)]
        public global::System.Drawing.Font QlmProductFont { get => base.Font; set => base.Font = value; }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Font of all titles."),
           global::System.ComponentModel.DefaultValue(typeof(System.Drawing.Font), "Calibri, 20pt")]
        public global::System.Drawing.Font QlmTitlesFont { 
            get
            {
                // Returns null when there is no welcome page, so callers of the getter must handle
                // a null Font.
                if (welcomePage != null)
                {
                    return welcomePage.labelStepTitle.Font;
                }
                else return null;
            }
            set
            {
                try
                {
                    // Same rule as the color setter: a null page other than welcomePage stops the
                    // remaining assignments silently, and Refresh is then skipped.
                    if (welcomePage != null)
                        welcomePage.labelStepTitle.Font = value;

                    registerUserPage.QlmUserRegistrationTitleLabel.Font = value;
                    activationMethodPage.titleLabel.Font = value;
                    deactivationPage.titleLabel.Font = value;
                    floatingLicensePage._lblTitle.Font = value;
                    offlineActivationPage.TitleLabel.Font = value;
                    onlineActivationPage.lblActivationHeading.Font = value;
                    eulaPage.lblTitle.Font = value;
                    privacyPolicyPage.titleLabel.Font = value;
                    // Repaints once, after every title font has been assigned.
                    Refresh();
                }
                catch (Exception err)
                {
                }
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Language Code. Set the value to one of the following language codes then translate the messages as needed: en, de, es, fr, it, ja, pt, sv."),
            global::System.ComponentModel.DefaultValue(typeof(ESupportedLocales), "none")]
        public ESupportedLocales QlmLanguageCode
        {
            // Returns the recorded locale, whether or not a translation file was actually applied.
            get { return workingLocale; }
            set
            {
                // Translation files are touched only when a translation path is set and the
                // control is not between BeginInit and EndInit. While properties are being
                // restored during initialization, or when no path is set, the locale is only
                // recorded.
                if (!string.IsNullOrEmpty(translationFilePath) && !isInitializing)
                {
                    // Only the designer saves the current strings and shows the "none" prompt. At
                    // run time the new locale is applied directly, including "none", which goes
                    // through the file lookup below.
                    if (DesignMode || IsDesignMode)
                    {
                        // Picking "none" in the designer asks for confirmation. Answering Yes
                        // records the locale and restores the default strings. Either answer
                        // returns here, so on No the previous locale and texts stay as they are.
                        if (value == ESupportedLocales.none)
                        {
                            DialogResult result = v9.AboutDialog.MessageBoxShow(this, SupportedLocales.QlmStringsSupport, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (result == DialogResult.Yes)
                            {
                                this.workingLocale = value;
                                BratelorQlmCore.BratelorQlmFunctions.RestoreDefaultStrings(this);
                            }
                            return;
                        }

                        // This must run before the workingLocale assignment below. At this point
                        // it still holds the outgoing locale, so the texts edited for that
                        // language are written to its file before the switch replaces them.
                        string filePath = BratelorQlmCore.BratelorQlmFunctions.LoadTranslationString(this, translationFilePath, workingLocale.ToString(), true);
                        BratelorQlmCore.BratelorQlmFunctions.SaveTranslationString(this, filePath, this);
                    }

                    this.workingLocale = value;
                    string path = BratelorQlmCore.BratelorQlmFunctions.LoadTranslationString(this, translationFilePath, value.ToString(), false);
                    // If no file exists for the new locale, the texts currently on the controls
                    // stay as they are, while QlmLanguageCode already reports the new value.
                    if (System.IO.File.Exists(path))
                    {
                        BratelorQlmCore.BratelorQlmFunctions.RestoreTranslationString(this, path, this);
                    }
                }
                else
                {
                    this.workingLocale = value;
                }
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Title of the Activation Method page"),
           global::System.ComponentModel.DefaultValue(typeof(System.String), "Activation Method")]
        public global::System.String QlmActivationMethodTitle
        {
            // No backing field; the label itself holds the value, so the getter depends on
            // activationMethodPage existing.
            get { return activationMethodPage.titleLabel.Text; }
            set
            {
                try
                {
                    activationMethodPage.titleLabel.Text = value;
                }
                catch (Exception err)
                {
                }
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Obsolete property. Superseded by QlmTitlesForeColor. Foreground color of the Activation Method title."),
           global::System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "White"),
           global::System.ComponentModel.Browsable(false)]
        public global::System.Drawing.Color QlmActivationMethodTitleForeColor
        {
            // Hidden, single-page variant of QlmTitlesForeColor. A later QlmTitlesForeColor
            // assignment overwrites this label too.
            get { return activationMethodPage.titleLabel.ForeColor; }
            set
            {
                try
                {
                    activationMethodPage.titleLabel.ForeColor = value;
                    Refresh();
                }
                catch (Exception err)
                {
                }
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Obsolete property. Superseded by QlmTitlesFont. Font of the Activation Method title."),
           global::System.ComponentModel.DefaultValue(typeof(System.Drawing.Font), "Calibri, 20pt"),
            global::System.ComponentModel.Browsable(false)]
        public global::System.Drawing.Font QlmActivationMethodTitleFont
        {
            // Hidden, single-page variant of QlmTitlesFont. A later QlmTitlesFont assignment
            // overwrites this label too.
            get { return activationMethodPage.titleLabel.Font; }
            set
            {
                try
                {
                    activationMethodPage.titleLabel.Font = value;
                    Refresh();
                }
                catch (Exception err)
                {
                }
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Caption of the Activation Method page"),
           global::System.ComponentModel.DefaultValue(typeof(System.String), "Select the operation you want to perform. If you are connected to the internet, you can activate your license automatically online. Otherwise, select to Activate Offline.")]
        public global::System.String QlmActivationMethodCaption
        {
            // No backing field; the description label holds the caption text.
            get { return activationMethodPage.descriptionLabel.Text; }
            set
            {
                try
                {
                    activationMethodPage.descriptionLabel.Text = value;
                }
                catch (Exception err)
                {
                }
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Obsolete property. Superseded by QlmForeColorControls. Foreground color of the Activation Method caption."),
           global::System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "255,220,232,245"),
            global::System.ComponentModel.Browsable(false)]
        public global::System.Drawing.Color QlmActivationMethodCaptionForeColor
        {
            // Hidden property that colors only the Activation Method description label.
            get { return activationMethodPage.descriptionLabel.ForeColor; }
            set
            {
                try
                {
                    activationMethodPage.descriptionLabel.ForeColor = value;
                    Refresh();
                }
                catch (Exception err)
                {
                }
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
           global::System.ComponentModel.Description("Obsolete property. Superseded by QlmFontLabels. Font of the Activation Method title."),
          global::System.ComponentModel.DefaultValue(typeof(System.Drawing.Font), "Calibri, 12pt"),
           global::System.ComponentModel.Browsable(false)]
        public global::System.Drawing.Font QlmActivationMethodCaptionFont
        {
            // Hidden property that sets only the Activation Method description label's font.
            get { return activationMethodPage.descriptionLabel.Font; }
            set
            {
                try
                {
                    activationMethodPage.descriptionLabel.Font = value;
                    Refresh();
                }
                catch (Exception err)
                {
                }
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("Try Button Caption"),
           global::System.ComponentModel.DefaultValue(typeof(System.String), "Try")]
        public global::System.String QlmTryButtonCaption
        {
            // The getter returns the stored field, not ButtonCancel.Text, so other code changing
            // the button text is not reflected here.
            get { return tryButtonCaption; }
            set
            {
                tryButtonCaption = value;
                // The Try caption is displayed on ButtonCancel.
                ButtonCancel.Text = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("Scan QR Code Caption"),
           global::System.ComponentModel.DefaultValue(typeof(System.String), "Scan QR Code")]
        public global::System.String QlmScanQRCodeCaption
        {
            get { return scanQRCodeCaption; }
            set
            {
                scanQRCodeCaption = value;
                offlineActivationPage.ScanQrCodeLink.Text = value;
                // Re-runs the page layout so the link is placed for the new text length.
                offlineActivationPage.PerformLayout();
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("Buy Now Button Caption"),
           global::System.ComponentModel.DefaultValue(typeof(System.String), "Buy Now")]
        public global::System.String QlmBuyNowCaption
        {
            get { return buyNowCaption; }
            set
            {
                buyNowCaption = value;
                // The Buy Now caption is displayed on ButtonFinish, and the wizard's layout is
                // recomputed for the new text.
                ButtonFinish.Text = value;
                PerformLayout();
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("Buy Now Button InApp Close Caption"),
           global::System.ComponentModel.DefaultValue(typeof(System.String), "Next >")]
        public global::System.String QlmBuyNowInAppCloseCaption
        {
            get { return buyNowInAppCloseCaption; }
            set
            {
                // Only stored here; no control text is changed by this setter.
                buyNowInAppCloseCaption = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("Buy Now Url"),
            global::System.ComponentModel.DefaultValue(typeof(System.String), "https://bratelor.co")]
        public global::System.String QlmBuyNowUrl
        {
            get { return buyNowUrl; }
            set
            {
                // Only stored; nothing is opened or validated when the value is set.
                buyNowUrl = value;
            }
        }
        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
  global::System.ComponentModel.Description("When true, the Buy Now URL is loaded in an embedded browser instead of the customer's default browser."),
          global::System.ComponentModel.DefaultValue(typeof(System.Boolean), "False")]
        public global::System.Boolean QlmBuyNowInApp
        {
            get { return buyNowInApp; }
            set
            {
                // Only stored; this setter does not open any browser.
                buyNowInApp = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
  global::System.ComponentModel.Description("When using an inapp browser, attempt to retrieve the Activation Key created after purchase by appending a unique identifier to the purchase URL."),
         global::System.ComponentModel.DefaultValue(typeof(System.Boolean), "True")]
        public global::System.Boolean QlmBuyNowInAppRetrieveActivationKey
        {
            get { return buyNowInAppRetrieveActivationKey; }
            set
            {
                buyNowInAppRetrieveActivationKey = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("Specify the initial size of the InApp browser window."),
         global::System.ComponentModel.DefaultValue(typeof(System.Drawing.Size), "768,1280")]
        public global::System.Drawing.Size QlmBuyNowInAppWindowSize
        {
            get { return buyNowInAppWindowSize; }
            set
            {
                // Only stored; no window exists or is resized when this is set.
                buyNowInAppWindowSize = value;
            }
        }

        [global::System.ComponentModel.Category("5. QLM License Properties"),
         global::System.ComponentModel.Description("When true, the license file is downloaded during the activation process. If QlmLicenseFilePath is not set, the license file is stored in a QLM cookie on the system. You can retrieve it by calling ReadCookie(\"LF\", 0, out string lf); If QlmLicenseFilePath is set, the license file is stored in the specified path."),
            global::System.ComponentModel.DefaultValue(typeof(global::System.Boolean), "False")]
        public global::System.Boolean QlmDownloadLicenseFile
        {
            get { return downloadLicenseFile; }
            set
            {
                // The field keeps the value even while license is null; it is forwarded only to an
                // existing license object.
                downloadLicenseFile = value;
                if (license != null)
                    license.DownloadLicenseFile = value;
            }
        }

        [global::System.ComponentModel.Category("5. QLM License Properties"),
          global::System.ComponentModel.Description("If downloadLicenseFile is true, specify the path of the license file. If this field is empty, the license file is stored based on the StoreKeysLocation property. The path can include Windows Environment Variables. Example: %localappdata%\\yourapp\\license.xml"),
          global::System.ComponentModel.DefaultValue(typeof(global::System.String), "")]
        public global::System.String QlmLicenseFilePath
        {
            get { return licenseFilePath; }
            set
            {
                // Stored unconditionally and copied to license only when one exists. Environment
                // variables are not expanded here.
                licenseFilePath = value;
                if (license != null)
                    license.LicenseFilePath = value;
            }
        }

        [global::System.ComponentModel.Category("5. QLM License Properties"),
         global::System.ComponentModel.Description("When true, the product properties are downloaded during the activation process. If QlmProductPropertiesPath is not set, the product properties are stored in a QLM cookie on the system. You can retrieve them by calling ReadCookie(\"PP\", 0, out string pps); If QlmProductPropertiesPath is set, the product properties file is stored in the specified path."),
            global::System.ComponentModel.DefaultValue(typeof(global::System.Boolean), "False")]
        public global::System.Boolean QlmDownloadProductProperties
        {
            get { return downloadProductProperties; }
            set
            {
                // Same pattern as QlmDownloadLicenseFile: the field always updates, the license
                // object only if present.
                downloadProductProperties = value;
                if (license != null)
                    license.DownloadProductProperties = value;
            }
        }

        [global::System.ComponentModel.Category("5. QLM License Properties"),
          global::System.ComponentModel.Description("If downloadProductProperties is true, specify the path of the product properties file. If this field is empty, the product properties are stored based on the StoreKeysLocation property. The path can include Windows Environment Variables. Example: %localappdata%\\yourapp\\prod_props.xml"),
         global::System.ComponentModel.DefaultValue(typeof(global::System.String), "")]
        public global::System.String QlmProductPropertiesPath
        {
            get { return productPropertiesPath; }
            set
            {
                // Stored unconditionally and copied to license only when one exists. The path is
                // passed on unchanged.
                productPropertiesPath = value;
                if (license != null)
                    license.ProductPropertiesFilePath = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("How to get the Computer Key Caption"),
           global::System.ComponentModel.DefaultValue(typeof(string), "How to get your Computer Key")]
        public global::System.String QlmHowToGetComputerKeyCaption
        {
            get { return howToGetComputerKeyCaption; }
            set
            {
                // Updates the offline page's link text. The getter returns the field, not the link
                // text.
                this.offlineActivationPage.OpenUrlLink.Text = value;
                this.howToGetComputerKeyCaption = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("URL to a document that describes how to get a Computer Key. If the document is local, use the following syntax: file://<path to document>. Example: file://c:\\doc.pdf. Environment variables can be used in the path."),
            global::System.ComponentModel.DefaultValue(typeof(System.String), "https://docs.bratelor.co/docs/how-to/how-to-get-a-computer-key-in-offline-mode")]
        public global::System.String QlmHowToGetComputerKeyUrl
        {
            get { return howToGetComputerKeyUrl; }
            set
            {
                // Only stored; the URL is not opened or checked here.
                howToGetComputerKeyUrl = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("End User License Agreement Url"),
            global::System.ComponentModel.DefaultValue(typeof(System.String), "https://bratelor.co/wp-content/uploads/bratelor/products/qlm/QlmLicense.pdf")]
        public global::System.String QlmEULAUrl
        {
            get { return eulaUrl; }
            set
            {
                // Only stored; the document is not loaded when this is set.
                eulaUrl = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("End User License Agreement"),
            global::System.ComponentModel.DefaultValue(typeof(System.String), "EULA")]
        public global::System.String QlmEULACaption
        {
            get { return eulaCaption; }
            set
            {
                // One caption drives both the EULA page title and the linkEULA link.
                this.eulaPage.lblTitle.Text = value;
                this.linkEULA.Text = value;
                eulaCaption = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
        global::System.ComponentModel.Description("Privacy Policy Caption"),
           global::System.ComponentModel.DefaultValue(typeof(System.String), "Privacy Policy")]
        public global::System.String QlmPrivacyPolicyCaption
        {
            get { return privacyPolicyCaption; }
            set
            {
                // The field is updated even when the label is null, so the getter still returns
                // the new caption.
                if (privacyPolicyPage.titleLabel != null)
                    privacyPolicyPage.titleLabel.Text = value;
                privacyPolicyCaption = value;
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
        global::System.ComponentModel.Description("Privacy policy in HTML format."),
           global::System.ComponentModel.DefaultValue(typeof(System.String), "Enter your privacy policy in HTML format.")]
        public global::System.String QlmPrivacyPolicy
        {
            get { return privacyPolicy; }
            set {
                // The HTML is kept in the field first, so it is still returned when no browser
                // control exists.
                privacyPolicy = value;
                if (privacyPolicyPage.webBrowserPrivacyStatement != null)
                {
                    privacyPolicyPage.webBrowserPrivacyStatement.AllowWebBrowserDrop = true;
                    // Assigning DocumentText loads the HTML string into the browser.
                    privacyPolicyPage.webBrowserPrivacyStatement.DocumentText = value;
                }
            }
        }

        [global::System.ComponentModel.Category("1. QLM License Wizard - GUI Properties"),
         global::System.ComponentModel.Description("End User License Agreement"),
            global::System.ComponentModel.DefaultValue(typeof(System.String), "Enter your end user license agreement in HTML format.")]
        public global::System.String QlmEULA
        {
            get { return eula; }
            set
            {
                // The HTML is kept in the field even when eulaBrowser is null. The browser is
                // updated only when it exists.
                eula = value;
                if (eulaPage.eulaBrowser != null)
                    eulaPage.eulaBrowser.DocumentText = value;
            }
        }
    }
}
