/*
 * Sets up the wizard control and chooses which tab it opens on. The constructors store the delay
 * flag and run SetupControlStyles, which loads the designer layout, styles two controls and wires
 * mouse handlers so the user can drag the control or its parent form. Initialize links each page
 * back to this control. PostInitialize then loads settings, runs each page's own
 * post-initialization, applies the license status, picks the visible pages and opens the first tab
 * that matches the show flags. InitFromLicenseFile reads keys from a validated license file, and
 * SetBrowserDocument renders HTML whose links open through the shell only for http, https or
 * mailto addresses.
 */
using System;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Net.Mail;

using Microsoft.Win32;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using System.Text;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

using QlmLicenseLib;

namespace QlmControls.v10
{
    public partial class QlmWizardControl : System.Windows.Forms.UserControl, ISupportInitialize
    {
        public QlmWizardControl(bool delayInitialization)
        {
            LogMessage("x9pGq/1JVN8=" + delayInitialization);

            // The constructor argument goes straight into IsInitialized, so passing true marks the
            // control as initialized from construction.
            IsInitialized = delayInitialization;

            SetupControlStyles();
        }

        public QlmWizardControl(bool delayInitialization, bool verbose)
        {
            IsInitialized = delayInitialization;

            IsDeactivationRequested = verbose;

            LogMessage("x9pGq/1JVN8=" + delayInitialization);

            SetupControlStyles();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] CommandLineArgs
        {
            get { return commandLineArgs; }
            set { commandLineArgs = value; }
        }

        void SetupControlStyles()
        {
            // Any exception from designer setup or styling is only written to debug output, so
            // construction goes on and OnCreateControl still runs even if the layout failed.
            try
            {
                InitializeComponent();

                nextButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                nextButton.BackColor = Color.Azure;

                linkEULA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                linkEULA.BackColor = Color.Azure;

                this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BeginDrag);
                this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DragWindow);
                this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EndDrag);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }

            OnCreateControl();
        }

        void BeginDrag(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            isDragging = true;
            // dragStart is kept in control coordinates and serves as the grab offset for every
            // move until the button is released.
            dragStart = e.Location;
        }

        void DragWindow(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (isDragging == true)
            {
                Point currentPoint = this.PointToScreen(e.Location);

                // When the control sits directly in a Form, the form moves so the grabbed point
                // stays under the cursor; grabbing at (10,5) with the cursor at screen (300,200)
                // puts the form at (290,195).
                if ((this.Parent != null) && typeof(Form).IsInstanceOfType(this.Parent))
                {
                    Parent.Location = new Point(currentPoint.X - dragStart.X, currentPoint.Y - dragStart.Y);
                    return;
                }

                // Otherwise the control moves inside its parent by the mouse offset from the grab
                // point; Left 50, e.X 30 and dragStart.X 10 give a new Left of 70.
                this.Location = new Point(this.Left + e.X - dragStart.X, this.Top + e.Y - dragStart.Y);
            }
        }

        void EndDrag(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            isDragging = false;
        }

        /// <summary>
        /// The ref arguments are written only on success; a missing path, a missing file or failed
        /// validation returns false and leaves them unchanged.
        /// </summary>
        public bool InitFromLicenseFile(string licenseFilePath, ref string activationKey, ref string computerKey, ref string customerEmail)
        {
            string reason = null;

            if (string.IsNullOrEmpty(licenseFilePath))
            {
                // license file not specified
                return false;
            }

            // A bare file name has an empty directory part, so it is resolved against the
            // executing assembly's folder.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(licenseFilePath)))
            {
                //full path not specified
                licenseFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), licenseFilePath);
            }

            if (File.Exists(licenseFilePath))
            {
                // load license file
                string license = File.ReadAllText(licenseFilePath, Encoding.UTF8);

                // verify CRC and signature
                if (QlmUIHelper.ValidateLicenseString(QlmLicenseObject, license, QlmLicenseObject.PublicKey, ref reason))
                {
                    // A new LicenseInfo is filled from the validated license text together with
                    // computerID, and the keys and email are then copied out of it.
                    ILicenseInfo info = new LicenseInfo();

                    QlmUIHelper.UpdateIComputerKey(info, license, computerID);

                    activationKey = info.ActivationKey;
                    computerKey = info.ComputerKey;
                    customerEmail = info.Email;

                    return true;
                }
            }

            return false;
        }

        private static void OnHtmlLinkClick(object sender, HtmlElementEventArgs e)
        {
            HtmlElement file = sender as HtmlElement;

            if (file != null)
            {
                string href = file.GetAttribute("href");

                Uri link;

                // Only absolute http, https or mailto hrefs are launched through the shell.
                // ReturnValue is set to false for every anchor, so the browser never navigates
                // itself, and links with other schemes do nothing.
                if (Uri.TryCreate(href, UriKind.Absolute, out link) &&
                    (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps || link.Scheme == Uri.UriSchemeMailto))
                {
                    ProcessStartInfo psi = new ProcessStartInfo(link.AbsoluteUri);

                    psi.WindowStyle = ProcessWindowStyle.Normal;

                    psi.UseShellExecute = true;

                    Process.Start(psi);
                }

                e.ReturnValue = false;
            }
        }

        public static void SetBrowserDocument(System.Windows.Forms.WebBrowser browser, string htmlContent)
        {
            if (browser == null || browser.IsDisposed)
            {
                return;
            }

            // On the first load there is no document yet, so the HTML goes through DocumentText
            // and the method returns without attaching click handlers; links from that load keep
            // the browser's default navigation.
            if (browser.Document == null)
            {
                browser.DocumentText = htmlContent;
                return;
            }

            // OpenNew(true) replaces the current document before writing, and the handlers are
            // then attached only to anchors in the new content.
            browser.Document.OpenNew(true);
            browser.Document.Write(htmlContent);

            foreach (HtmlElement a in browser.Document.GetElementsByTagName("A"))
            {
                a.Click += new HtmlElementEventHandler(OnHtmlLinkClick);
            }
        }

        public void Initialize()
        {

            // Null entries in wizardPages are skipped; every other page gets this control as its
            // WizardParent.
            foreach (QlmWizardPage page in wizardPages)
            {
                if (page != null)
                {
                    page.WizardParent = this;
                }
            }
        }

        public void PostInitialize()
        {
            this.PostInitialize(null);
        }

        public void PostInitialize(List<QlmWizardPage> pagesToSkip)
        {
            // With no pages, IsInitialized is cleared and OnCreateControl runs again, and setup
            // then continues as normal.
            if (wizardPages.Count == 0)
            {
                IsInitialized = false;
                OnCreateControl();
            }

            LoadSettings();

            foreach (QlmWizardPage page in wizardPages)
            {
                // A null pagesToSkip post-initializes every non-null page; membership uses
                // List.Contains, so matching goes by Equals.
                if (pagesToSkip == null || !pagesToSkip.Contains(page))
                {
                    if (page != null)
                    {
                        page.PostInitialize();
                    }
                }
            }

            // set license status to determine which pages are displayed
            SetLicenseStatus((ELicenseStatus)licenseStatus);

            UpdatePages(GetPagesToShow());

            // When the activation method page is hidden, its performOnlineActivation setting
            // follows showOnlineActivationPage.
            if (!showActivationMethodPage)
            {
                activationMethodPage.performOnlineActivation = showOnlineActivationPage;
            }

            // The checks below run in a fixed order, and the first match opens its tab through
            // HideAllTabs and returns; with both showWelcomePage and showEulaPage true, the
            // welcome tab wins. showWelcomeWindow is taken as a file path, and only an existing
            // file opens the wizard at SummaryStepIndex.
            if (!String.IsNullOrEmpty(showWelcomeWindow))
            {
                if (File.Exists(showWelcomeWindow))
                {
                    HideAllTabs(SummaryStepIndex);
                    return;
                }
            }

            if (showWelcomePage)
            {
                HideAllTabs(WelcomeTabNum);
                return;
            }

            if (showEulaPage)
            {                
                HideAllTabs(StatusValidated);
                return;
            }

            if (showFloatingLicencePage)
            {                
                HideAllTabs(FloatingLicenseTabNum);
                return;
            }

            // The activation method tab opens when it is asked for outright, or when both the
            // online and offline pages are enabled.
            if (showActivationMethodPage || (showOnlineActivationPage && showOfflineActivationPage))
            {
                HideAllTabs(ActivationMethodTabNum);
                return;
            }

            if (showPrivacyPolicyPage)
            {
                HideAllTabs(IdPrivacyPolicyTabNum);
                return;
            }

            if (AnalyticConsentNecessary())
            {
                HideAllTabs(TabNumbAnalyticConsentNumb);
                return;
            }

            if (showOnlineActivationPage)
            {
                HideAllTabs(OnlineActivationTabNum);
                return;
            }

            if (showOfflineActivationPage)
            {
                HideAllTabs(StatusDeactivated);
                return;
            }

            // Deactivation is the last choice; when no flag matches, PostInitialize returns
            // without calling HideAllTabs.
            if (showDeactivationPage)
            {
                HideAllTabs(DeactivationTabNum);
            }
        }
    }
}
