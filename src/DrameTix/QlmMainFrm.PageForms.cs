/*
 * Hosts the main window's child pages inside MainPanel and keeps them in sync with the ribbon.
 * When the selected ribbon page changes, OpenPageForm matches the page Name against StringTable
 * strings, builds the matching form on its first visit, embeds it through LayoutChildForm, sets
 * the status-bar items and makes it the visible child through ActivateChildForm. Pages that depend
 * on the licensing web service first go through ShowForm or ConnectToService, which creates
 * qlmWebUtils and dataConnection when missing, builds the key and customer pages and runs the
 * version and expiry checks once connected. Child forms are held in fields and reused on later
 * visits, and ribbon buttons forward to methods on those stored forms. On close, the window
 * geometry and settings are saved and each existing child page gets the closing event.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using IsBrowserUtils;
using PelreBex;
using QlmControls;
using QlmUIUtils;
using QlmWeb;
using System;
using System.Threading;
using System.Windows.Forms;

namespace DrameTix
{
    public partial class QlmMainFrm : RibbonForm
    {
        /// <summary>
        /// Writes the geometry into the settings object first so the Save at the end persists it.
        /// The key and customer pages only get the event when qlmWebUtils exists, because
        /// ConnectToService creates them only after the helper.
        /// </summary>
        private void MainFormClosing(object sender, FormClosingEventArgs e)
        {
            DrameTix.Properties.Settings.Default.mainWindowGeometry = IsUIUtils.IsForm.GeometryToString(this);
            if (qlmWebUtils is object)
            {
                if (qlmWebUtils.CurrentWebServiceProfile is object)
                {
                    // Profile-specific settings are written only when the helper resolved a
                    // current web-service profile.
                    global::QlmUtils.QlmSettings.SaveSettings(DrameTix.Properties.Settings.Default);
                }

                if (manageKeysFrm is object)
                {
                    // The child handler receives the main form's own sender and event args, so any
                    // change it makes to e applies to this close.
                    manageKeysFrm.ManageKeysFrm_FormClosing(sender, e);
                }

                if (customersForm is object)
                {
                    customersForm.CustomersFrm_FormClosing(sender, e);
                }
            }

            // This runs even when no service login ever happened: the backup page can exist
            // without a login.
            if (backupRestoreForm is object)
            {
                backupRestoreForm.BackupRestoreFrm_FormClosing(sender, e);
            }

            // Runs last, so it stores the geometry and any settings the child closing handlers
            // changed.
            DrameTix.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Creates and lays out the license page once but does not show it; callers follow up with
        /// ActivateChildForm or their own display call.
        /// </summary>
        private void ShowLicenseForm(RibbonControl ribbon)
        {
            if (LicenseForm is null)
            {
                LicenseForm = new LicenseActivationFrm();
                LayoutChildForm(ribbon, LicenseForm);
            }
        }

        /// <summary>
        /// Connects with progress display on; frm only decides which status-bar items
        /// UpdateBarItemVisibility shows during the connection.
        /// </summary>
        private void ShowForm(Form frm, bool validateConnectivity)
        {
            ConnectToService(frm, validateConnectivity, showProgress: true);
        }

        /// <summary>
        /// Shows the status items for frm with the progress item visible, then pauses 100 ms,
        /// activates the window and repaints the progress item before any connection work starts.
        /// </summary>
        private void ConnectToService(Form frm, bool validateConnectivity, bool showProgress)
        {
            UpdateBarItemVisibility(frm, true);
            RepositoryItemProgressBar progressBarControl;
            Thread.Sleep(100);
            Activate();
            barEditStatusProgress.Refresh();

            // init
            progressBarControl = (RepositoryItemProgressBar)StatusItems.statusBarProgress.Edit;
            // Range is 0 to 100; the value is set to 100 once the key page has been initialized
            // below.
            progressBarControl.Maximum = 100;
            progressBarControl.Minimum = 0;
            progressBarControl.ProgressKind = ProgressKind.Horizontal;
            progressBarControl.ProgressViewStyle = ProgressViewStyle.Broken;
            // On the first call the helper is built from the saved profile name, passing
            // showProgress and validateConnectivity. From OpenPageForm's dashboard branch,
            // dashboardForm is still null here and gets dataConnection through its constructor
            // instead.
            if (qlmWebUtils is null)
            {
                qlmWebUtils = new QlmWebUtils(this, DrameTix.Properties.Settings.Default.webServiceProfile, null, StatusItems, showProgress, validateConnectivity);
                dataConnection = qlmWebUtils.DataConnection;
                if (dashboardForm is not null)
                {
                    dashboardForm.SetServiceInterface(dataConnection);
                }
            }
            else if (!qlmWebUtils.ConnectionOk & validateConnectivity)
            {
                string oper = DrameTix.Properties.Settings.Default.webServiceProfile;
                // Uses the resolved profile's name when there is one, otherwise the saved profile
                // name.
                if (qlmWebUtils.CurrentWebServiceProfile is not null)
                {
                    oper = qlmWebUtils.CurrentWebServiceProfile.Name;
                }

                QlmLogin.DisplayConnectionMessage(qlmWebUtils, oper, true, validateConnectivity);
                // Re-read after the message step so the field and the dashboard use the helper's
                // current connection.
                dataConnection = qlmWebUtils.DataConnection;
                if (dashboardForm is not null)
                {
                    dashboardForm.SetServiceInterface(dataConnection);
                }
            }

            // The key and customer pages are created only when validateConnectivity is true, so
            // with connectToWSAtStartup off they stay null until a branch calls ShowForm with
            // true.
            if (manageKeysFrm is null & validateConnectivity)
            {
                manageKeysFrm = new ManageKeysFrm(this, qlmWebUtils, StatusItems);
                LayoutChildForm(RibbonControl, manageKeysFrm);
                manageKeysFrm.Initialize(false);
                StatusItems.statusBarProgress.EditValue = 100;
            }

            if (customersForm is null & validateConnectivity)
            {
                customersForm = new CustomersFrm(this, qlmWebUtils, StatusItems);
                LayoutChildForm(RibbonControl, customersForm);
            }

            // opMessage is shared by both checks. A failed version check shows a box only if it
            // produced text, and the expiry check's result and message are not used here.
            string opMessage = string.Empty;
            if (qlmWebUtils.ConnectionOk & validateConnectivity)
            {
                // Server info is loaded from the current profile before the checks read it.
                qlmWebUtils.DataConnection.InitServerInfo(qlmWebUtils.CurrentWebServiceProfile);
                if (dataConnection.ValidateInstalledVersion(false, ref opMessage) == false)
                {
                    if (!string.IsNullOrEmpty(opMessage))
                    {
                        XtraMessageBox.Show(this, opMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }

                dataConnection.ValidateExpirationDate(false, ref opMessage);
            }

            // is_historyon turns true on the first successful connection and is never reset in
            // this class.
            if (qlmWebUtils.ConnectionOk)
            {
                // is_historyon marks the first successful login of the session (the startup-page
                // restore that ran here, QlmSession, is not in the code and nothing saves a page).
                if (is_historyon == false)
                {
                    is_historyon = true;
                }
            }
        }

        /// <summary>
        /// Sets toolbar items per page. The key page shows all of them, the customer page shows the
        /// common ones, analytics shows only the info item, and any other page or null hides them
        /// all. barEditStatusProgress appears only while a connection is in progress.
        /// </summary>
        private void UpdateBarItemVisibility(Form frm, bool showProgressBar)
        {
            if (ReferenceEquals(frm, manageKeysFrm))
            {
                barBtnStatusPrint.Visibility = BarItemVisibility.Always;
                barBtnStatusSelectAll.Visibility = BarItemVisibility.Always;
                barBtnStatusUnselectAll.Visibility = BarItemVisibility.Always;
                staticInfoItem.Visibility = BarItemVisibility.Always;
                barEditStatusViews.Visibility = BarItemVisibility.Always;
                barEditStatusViewType.Visibility = BarItemVisibility.Always;
                barBtnStatusSaveView.Visibility = BarItemVisibility.Always;
                barBtnStatusSaveAsView.Visibility = BarItemVisibility.Always;
                barButtonCompanyUrl.Visibility = BarItemVisibility.Always;
                barEditStatusProgress.Visibility = showProgressBar ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            else if (ReferenceEquals(frm, customersForm))
            {
                barBtnStatusPrint.Visibility = BarItemVisibility.Always;
                barBtnStatusSelectAll.Visibility = BarItemVisibility.Always;
                barBtnStatusUnselectAll.Visibility = BarItemVisibility.Always;
                staticInfoItem.Visibility = BarItemVisibility.Always;
                barEditStatusViews.Visibility = BarItemVisibility.Never;
                barEditStatusViewType.Visibility = BarItemVisibility.Never;
                barEditStatusProgress.Visibility = showProgressBar ? BarItemVisibility.Always : BarItemVisibility.Never;
                barBtnStatusSaveView.Visibility = BarItemVisibility.Never;
                barBtnStatusSaveAsView.Visibility = BarItemVisibility.Never;
                barButtonCompanyUrl.Visibility = BarItemVisibility.Never;
            }
            else if (ReferenceEquals(frm, analyticsForm))
            {
                barBtnStatusPrint.Visibility = BarItemVisibility.Never;
                barBtnStatusSelectAll.Visibility = BarItemVisibility.Never;
                barBtnStatusUnselectAll.Visibility = BarItemVisibility.Never;
                staticInfoItem.Visibility = BarItemVisibility.Always;
                barEditStatusViews.Visibility = BarItemVisibility.Never;
                barEditStatusViewType.Visibility = BarItemVisibility.Never;
                barEditStatusProgress.Visibility = BarItemVisibility.Never;
                barBtnStatusSaveView.Visibility = BarItemVisibility.Never;
                barBtnStatusSaveAsView.Visibility = BarItemVisibility.Never;
                barButtonCompanyUrl.Visibility = BarItemVisibility.Never;
            }
            else
            {
                barBtnStatusPrint.Visibility = BarItemVisibility.Never;
                barBtnStatusSelectAll.Visibility = BarItemVisibility.Never;
                barBtnStatusUnselectAll.Visibility = BarItemVisibility.Never;
                staticInfoItem.Visibility = BarItemVisibility.Never;
                barEditStatusViews.Visibility = BarItemVisibility.Never;
                barEditStatusViewType.Visibility = BarItemVisibility.Never;
                barEditStatusProgress.Visibility = BarItemVisibility.Never;
                barBtnStatusSaveView.Visibility = BarItemVisibility.Never;
                barBtnStatusSaveAsView.Visibility = BarItemVisibility.Never;
                barButtonCompanyUrl.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// The page's Name is compared with each StringTable string in turn, and only the first
        /// match runs. A name that matches none leaves formToDisplay null.
        /// </summary>
        private void OpenPageForm(RibbonControl ribbonControl, RibbonPage currPage)
        {
            Form formToDisplay = null;
            var selectedItemName = currPage.Name;
            if (selectedItemName is not null)
            {
                // Dashboard
                if (selectedItemName == StringTable.GetString2(52089))
                {
                    // The HelpBrowserForm null check guards the whole block, so the help browser,
                    // the startup connection and the dashboard are set up together only once.
                    if (HelpBrowserForm is null)
                    {
                        // The splash status is updated only while a splash screen manager is
                        // active.
                        if (SplashScreenManager.Default is not null)
                        {
                            SplashScreenManager.Default.SendCommand(SplashScreen1.SplashScreenCommand.UpdateStatus, StringTable.GetString2(61264) + DrameTix.Properties.Settings.Default.webServiceProfile);
                        }

                        HelpBrowserForm = new IsWebBrowserFrm();
                        LayoutChildForm(ribbonControl, HelpBrowserForm);
                        // Connects without a progress bar, using the connect-at-startup setting as
                        // validateConnectivity. The dashboard is created after this call so its
                        // constructor receives the resulting dataConnection.
                        ConnectToService(manageKeysFrm, DrameTix.Properties.Settings.Default.connectToWSAtStartup, false);
                        dashboardForm = new DashboardFrm(this, dataConnection, Environment.UserName);
                        LayoutChildForm(ribbonControl, dashboardForm);
                    }

                    formToDisplay = dashboardForm;
                }
                else if (selectedItemName == StringTable.GetString2(51561))
                {
                    if (defineProductsForm is null)
                    {
                        // ShowForm runs before the constructor so qlmWebUtils exists when it is
                        // passed in.
                        ShowForm(manageKeysFrm, DrameTix.Properties.Settings.Default.connectToWSAtStartup);
                        defineProductsForm = new DefineProductsFrm(qlmWebUtils);
                        LayoutChildForm(ribbonControl, defineProductsForm);
                    }

                    formToDisplay = defineProductsForm;
                }
                else if (selectedItemName == StringTable.GetString2(52073))
                {
                    if (protectAppWizard is null)
                    {
                        // Same order as the products page: connect first, then pass the helper to
                        // the wizard.
                        ShowForm(manageKeysFrm, DrameTix.Properties.Settings.Default.connectToWSAtStartup);
                        protectAppWizard = new ProtectAppWizard(this, qlmWebUtils);
                        LayoutChildForm(ribbonControl, protectAppWizard);
                    }

                    formToDisplay = protectAppWizard;
                }
                else if (selectedItemName == StringTable.GetString2(51543))
                {
                    // This page and the next are built without any web-service connection.
                    if (generateKeysForm is null)
                    {
                        generateKeysForm = new GenerateKeysFrm();
                        LayoutChildForm(ribbonControl, generateKeysForm);
                    }

                    formToDisplay = generateKeysForm;
                }
                else if (selectedItemName == StringTable.GetString2(49357))
                {
                    if (ValidateKeyForm is null)
                    {
                        ValidateKeyForm = new ValidateKeyFrm();
                        LayoutChildForm(ribbonControl, ValidateKeyForm);
                    }

                    formToDisplay = ValidateKeyForm;
                    // UpdateBarItemVisibility still runs at the end of this method, after this
                    // call.
                    ShowCommonBarItems(RibbonControl);
                }
                else if (selectedItemName == StringTable.GetString2(52061))
                {
                    // These two pages call ShowForm with true on every visit, so a failed
                    // connection is retried each time they are selected, and ConnectToService
                    // creates the page if it is still null.
                    ShowForm(manageKeysFrm, true);
                    formToDisplay = manageKeysFrm;
                }
                else if (selectedItemName == StringTable.GetString2(49310))
                {
                    ShowForm(customersForm, true);
                    formToDisplay = customersForm;
                }
                else if (selectedItemName == StringTable.GetString2(61302))
                {
                    // On later visits only the profile is reassigned, so a profile changed since
                    // the last visit reaches the existing analytics page.
                    if (analyticsForm is null)
                    {
                        analyticsForm = new AnalyticsFrm(this, qlmWebUtils.CurrentWebServiceProfile, StatusItems);
                        LayoutChildForm(ribbonControl, analyticsForm);
                    }
                    else
                    {
                        analyticsForm.WebService = qlmWebUtils.CurrentWebServiceProfile;
                    }

                    formToDisplay = analyticsForm;
                }
                else if (selectedItemName == StringTable.GetString2(61398))
                {
                    if (backupRestoreForm is null)
                    {
                        // The backup page takes the helper's profile manager rather than a
                        // connection.
                        backupRestoreForm = new BackupRestoreFrm(qlmWebUtils.WebServiceProfileManager);
                        LayoutChildForm(ribbonControl, backupRestoreForm);
                    }

                    formToDisplay = backupRestoreForm;
                }
                else if (selectedItemName == StringTable.GetString2(61285))
                {
                    ShowLicenseForm(ribbonControl);
                    formToDisplay = LicenseForm;
                }
            }

            // Passing false hides the progress item left visible by ConnectToService. With a null
            // formToDisplay, ActivateChildForm does nothing and the previous page stays visible.
            UpdateBarItemVisibility(formToDisplay, false);
            ActivateChildForm(formToDisplay);
        }

        public void SelectPageByName(string pageName)
        {
            // Looks the page up by its Name, the same property OpenPageForm matches on.
            RibbonControl.SelectedPage = RibbonControl.Pages[pageName];
        }

        /// <summary>
        /// ActiveForm tracks the child currently shown: the previous one is hidden unless it is the
        /// same form, then the new one is shown and recorded. A null form changes nothing.
        /// </summary>
        internal void ActivateChildForm(Form form)
        {
            if (form is object)
            {
                if (ActiveForm is object && !ReferenceEquals(ActiveForm, form))
                {
                    ActiveForm.Hide();
                }

                form.Show();
                ActiveForm = form;
            }
        }

        /// <summary>
        /// Recomputes MainPanel's bounds on every call with 5-pixel margins. For example, ribbon
        /// top 0 and height 150, window height 800 and status bar height 30 give panel top 155 and
        /// height 800 − 150 − 30 − 10 = 610. The form is docked but not shown here.
        /// </summary>
        private void LayoutChildForm(RibbonControl ctrlRibbon, Form frm)
        {
            MainPanel.Top = RibbonControl.Top + RibbonControl.Height + 5;
            MainPanel.Height = Height - RibbonControl.Height - RibbonStatusBar.Height - 10;
            MainPanel.Left = 5;
            MainPanel.Width = RibbonControl.Width - 10;
            // A Form must stop being top-level before WinForms lets it be given a parent control.
            frm.TopLevel = false;
            frm.Parent = MainPanel;
            frm.TopMost = false;
            frm.ControlBox = false;
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.ShowIcon = false;
            // Fill docking lets the borderless child follow MainPanel's size.
            frm.Dock = DockStyle.Fill;
        }

        private void OnPlaceholderClick(object sender, EventArgs e)
        {
        }

        private void OnToolbarClick(object sender, EventArgs e)
        {
            // Forwards the sender with null event args to the report opener.
            OpenRtbReport(sender, null);
        }

        private void barBtnLicenseInfo_ItemClick(object sender, ItemClickEventArgs a)
        {
            // Builds the license page if needed and shows its info through DisplayLicenseInfo
            // without activating the page.
            var ctrlRibbon = sender as RibbonControl;
            ShowLicenseForm(ctrlRibbon);
            DisplayLicenseInfo();
        }

        private void OnActivateLicenseClick(object sender, ItemClickEventArgs e)
        {
            // Builds the license page if needed and makes it the visible child.
            var ctrlRibbon = sender as RibbonControl;
            ShowLicenseForm(ctrlRibbon);
            ActivateChildForm(LicenseForm);
        }

        private void OnNavigationItemOneClick(object sender, ItemClickEventArgs e)
        {
            // These four handlers differ only in the StringTable string passed to OpenCompanyPage.
            OpenCompanyPage(StringTable.GetString2(60293), true);
        }

        private void OnNavigationItemTwoClick(object sender, ItemClickEventArgs e)
        {
            OpenCompanyPage(StringTable.GetString2(60195), true);
        }

        private void OnNavigationItemThreeClick(object sender, ItemClickEventArgs e)
        {
            OpenCompanyPage(StringTable.GetString2(59566), true);
        }

        private void OnNavigationItemFourClick(object sender, ItemClickEventArgs e)
        {
            OpenCompanyPage(StringTable.GetString2(63903), true);
        }

        /// <summary>
        /// Re-initializes whichever of the key and customer pages exist, then reruns both checks
        /// with their results and message discarded. dataConnection must already have been set by
        /// ConnectToService.
        /// </summary>
        public void ReconnectToService()
        {
            if (manageKeysFrm is object)
            {
                manageKeysFrm.Initialize(true);
            }

            if (customersForm is object)
            {
                customersForm.Initialize();
            }

            string oper = string.Empty;
            dataConnection.ValidateInstalledVersion(false, ref oper);
            dataConnection.ValidateExpirationDate(false, ref oper);
        }

        private void OnRibbonPageChanged(object sender, EventArgs e)
        {
            // Expects the sender to be the RibbonControl whose page changed and opens the form for
            // its selected page.
            var ctrlRibbon = sender as RibbonControl;
            OpenPageForm(ctrlRibbon, ctrlRibbon.SelectedPage);
        }

        private void OnProductAddClick(object sender, ItemClickEventArgs e)
        {
            // These product buttons forward to the stored products page, which exists only after
            // its ribbon page has been visited once.
            defineProductsForm.barBtnNew_ItemClick(sender, e);
        }

        private void OnProductEditClick(object sender, ItemClickEventArgs e)
        {
            defineProductsForm.barBtnSave_ItemClick(sender, e);
        }

        private void OnProductDeleteClick(object sender, ItemClickEventArgs e)
        {
            defineProductsForm.barBtnDelete_ItemClick(sender, e);
        }

        private void OnProtectAppClick(object sender, ItemClickEventArgs e)
        {
            // Opens a new modal wizard on each click, separate from the wizard embedded as a
            // ribbon page.
            new ProtectAppWizard(this, qlmWebUtils).ShowDialog();
        }

        private void OnGenerateKeysClick(object sender, ItemClickEventArgs e)
        {
            // Runs only when the helper reports the feature enabled. Both qlmWebUtils and
            // generateKeysForm must already exist.
            if (qlmWebUtils.IsFeatureEnabled())
            {
                generateKeysForm.barBtnGenerate_ItemClick(sender, e);
            }
        }

        private void OnValidateKeyClick(object sender, ItemClickEventArgs e)
        {
            // Same gate as key generation, and ValidateKeyForm must already have been created by
            // visiting its page.
            if (qlmWebUtils.IsFeatureEnabled())
            {
                ValidateKeyForm.ValidateKey();
            }
        }
    }
}
