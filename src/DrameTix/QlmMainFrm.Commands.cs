using QlmUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

using QlmLicenseLib;
using QlmUIUtils;
using QlmWeb;
using PelreBex;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.Skins;
using DevExpress.XtraSplashScreen;
using IsBrowserUtils;

namespace DrameTix
{
    public partial class QlmMainFrm : RibbonForm
    {
        #region Inits

        internal static void RunStartupWizard(Control parent)
        {
            // The wizard opens with the saved values, cast to its own enums, so each stored short
            // must match a member of the matching enum.
            var startupWizardFrm = new StartupWizardFrm(
                (StartupWizardFrm.QlmLanguage)Properties.Settings.Default.startupWizardLanguage,
                (StartupWizardFrm.QlmAppType)Properties.Settings.Default.starupWizardAppType,
                (StartupWizardFrm.QlmLicenseModel)Properties.Settings.Default.startupWizardLicenseModel,
                Properties.Settings.Default.showStartupWizard);

            startupWizardFrm.ShowDialog(parent);

            // Whatever the dialog result, the wizard's values are always copied back, including
            // the show-at-startup flag that decides whether it runs again.
            Properties.Settings.Default.startupWizardLanguage = (short)startupWizardFrm.Language;
            Properties.Settings.Default.starupWizardAppType = (short)startupWizardFrm.AppType;
            Properties.Settings.Default.startupWizardLicenseModel = (short)startupWizardFrm.LicenseModel;
            Properties.Settings.Default.showStartupWizard = startupWizardFrm.ShowAtStartup;
        }
        #endregion

        void ShowStartupWizardIfNecessary(object sender, EventArgs e)
        {
            // The wizard runs only while the saved flag is set, and the wizard itself can clear
            // it.
            if (Properties.Settings.Default.showStartupWizard)
                RunStartupWizard(this);
        }

#if COMMUNITY_DATA_EXPORT
        // Nothing starts this worker and QlmLicenseHandler is not in the code: left out of the build.
        void bwExportCommunityData_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // This runs on the BackgroundWorker's thread, so it must not touch controls of this
            // form.
            QlmLicenseHandler.EmitLicenseData(TelroNex.InstallDir);
        }
#endif

        private void RefreshProductVendors()
        {
            // The view is reset first. Vendors are loaded only when the data check succeeds and
            // defineProductsForm exists.
            CommonUI.ResetContent(this, manageKeysFrm, true);

            string connectionError = string.Empty;
            if (dataConnection.InitializeVendors(false, ref connectionError))
            {
                if (defineProductsForm != null)
                {
                    defineProductsForm.VendorsMgr = dataConnection.vendorsMgr;
                }
            }
        }

        private void OnProtectAppStartClicked(object sender, ItemClickEventArgs a)
        {
            protectAppWizard.TestLicenseWizard();
        }

        private void OnProtectAppResetClicked(object sender, ItemClickEventArgs a)
        {
            protectAppWizard.ResetWizard();
        }

        private void ShowDashboard(object sender, ItemClickEventArgs a)
        {
            // The page is selected before the content is shown, so the ribbon and the view stay in
            // step.
            RibbonControl.SelectedPage = ribbonPageView;
            ActivateChildForm(dashboardForm);
        }

        #region Community Actions

        private void osrClicked(object sender, ItemClickEventArgs a)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(11774), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }
        private void OnDemosClicked(object sender, ItemClickEventArgs a)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(11687), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }

        private void OnLibrariesClicked(object sender, ItemClickEventArgs a)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(11589), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }

        private void DownloadToolsClicked(object sender, ItemClickEventArgs a)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(11239), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }

        private void OnCommunityClicked(object sender, ItemClickEventArgs a)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(11084), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }

        private void OnForumClicked(object sender, ItemClickEventArgs a)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(10484), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }
        #endregion

        private void OnAnalyticsRefreshClicked(object sender, ItemClickEventArgs a)
        {
            analyticsForm.ReloadData();
        }

        private void OnAnalyticsPrintClicked(object sender, ItemClickEventArgs a)
        {
            analyticsForm.PrintPreview();
        }

#if BACKUP_CSV_COMMANDS
        // The licence/user database CSV import-export and per-database restore commands call QlmBackupRestoreFrm,
        // which is not in the code (BackupRestoreFrm has none of them): left out of the build.
        private void ExportLicenseDbToCsv(object sender, ItemClickEventArgs a)
        {
            // Each backup, restore and CSV action runs only when qlmWebUtils reports a signed-in user.
            // Otherwise the click does nothing.
            if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                QlmBackupRestoreFrm.ExportLicesnseDbtoCsv(backupRestoreForm, sender, a);
            }
        }
        private void ImportLicenseCsvToDb(object sender, ItemClickEventArgs a)
        {
            if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                QlmBackupRestoreFrm.ImportLicenseDbFromCsv(backupRestoreForm, sender, a);
            }
        }

        private void ImportUserDbFromCsv(object sender, ItemClickEventArgs a)
        {
            if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                QlmBackupRestoreFrm.ImportUserDbFromCsv(backupRestoreForm, sender, a);
            }
        }

        private void RestoreLicenseDbBackup(object sender, ItemClickEventArgs a)
        {
            if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                QlmBackupRestoreFrm.RestoreLicenseDbBackup(backupRestoreForm, sender, a);
            }
        }

        private void RestoreUsersDbBackup(object sender, ItemClickEventArgs a)
        {
            if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                QlmBackupRestoreFrm.RestoreUsersDbBackup(backupRestoreForm, sender, a);
            }
        }
#endif

        private void BackupAllDataToWebServer(object sender, ItemClickEventArgs a)
        {
            if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                backupRestoreForm.barBtnBackupAll_ItemClick(sender, a);
            }
        }

        private void RestoreAllDataFromWebServer(object sender, ItemClickEventArgs a)
        {
            if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                backupRestoreForm.tsbtnRestore_Click(sender, a);
            }
        }

        private void BackupLicenseDbBackupToFile(object sender, ItemClickEventArgs a)
        {
            if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk))
            {
                backupRestoreForm.barBtnCreateBackup_ItemClick(sender, a);
            }
        }

        public void ApplyLookAndFeelFonts()
        {
            try
            {
                // An empty font name is replaced with Tahoma and written back to the settings
                // before the size is chosen.
                if (string.IsNullOrEmpty(Properties.Settings.Default.systemFont))
                {
                    Properties.Settings.Default.systemFont = "Tahoma";
                }
                // Size names compare case-insensitively. Huge is 11pt, Large 10, Normal 9, Small
                // 8, and any other value falls back to 10.
                if (String.Compare(Properties.Settings.Default.systemFontSize, "Huge", true) == 0)
                {
                    Font font = new Font(Properties.Settings.Default.systemFont, 11);
                    AppearanceObject.DefaultFont = font;
                    QlmGlobals.SkinAppFont = font;//11
                }
                else if (String.Compare(Properties.Settings.Default.systemFontSize, "Large", true) == 0)
                {
                    Font font = new Font(Properties.Settings.Default.systemFont, 10);
                    AppearanceObject.DefaultFont = font;
                    QlmGlobals.SkinAppFont = font;//10
                }
                else if (String.Compare(Properties.Settings.Default.systemFontSize, "Normal", true) == 0)
                {
                    Font font = new Font(Properties.Settings.Default.systemFont, 9);
                    AppearanceObject.DefaultFont = font;
                    QlmGlobals.SkinAppFont = font;//9
                }
                else if (String.Compare(Properties.Settings.Default.systemFontSize, "Small", true) == 0)
                {
                    Font font = new Font(Properties.Settings.Default.systemFont, 8);
                    AppearanceObject.DefaultFont = font;
                    QlmGlobals.SkinAppFont = font;//8
                }
                else
                {
                    Font font = new Font(Properties.Settings.Default.systemFont, 10);
                    AppearanceObject.DefaultFont = font;
                    QlmGlobals.SkinAppFont = font;//10
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged. The default font and the shared font stay as they
                // were, but the Tahoma default may already be saved.
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(10063), 60, "ApplyLookAndFeelFonts");
            }
        }

        public void ApplyLookAndFeel(string skinName)
        {
            // The skin-changed handler is detached while the skin is switched, so this
            // programmatic change does not reach it. It is attached again afterwards.
            CommonUI.RemoveSkinChangedHandler(this);
            defaultLookAndFeel.LookAndFeel.SetSkinStyle(skinName);
            CommonUI.SetSkinChangedHandler(this);
        }
        /// <summary>
        /// Palette names match case-insensitively. An unknown skin, a skin without custom palettes,
        /// or any exception gives false.
        /// </summary>
        private bool HasSvgPalette(string skinName, string paletteName)
        {
            try
            {
                SkinContainer skinContainer = SkinManager.Default.Skins[skinName];
                if (skinContainer?.CommonSkin.CustomSvgPalettes.Count > 0)
                {
                    Dictionary<SvgPaletteKey, SvgPalette>.Enumerator enumerator = skinContainer.CommonSkin.CustomSvgPalettes.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<SvgPaletteKey, SvgPalette> current = enumerator.Current;
                        {
                            if (String.Compare(paletteName, current.Key.Name, true) == 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch { }

            return false;
        }

        public void ApplyLookAndFeel()
        {
            // The handler stays detached for every branch below and is attached again only at the
            // end.
            CommonUI.RemoveSkinChangedHandler(this);

            // These two theme ids map to fixed skin names and win over any saved palette.
            if (String.Compare(Properties.Settings.Default.colorTheme, StringTable.GetString2(9419), true) == 0)
            {
                defaultLookAndFeel.LookAndFeel.SetSkinStyle(StringTable.GetString2(9415));
            }
            else if (String.Compare(Properties.Settings.Default.colorTheme, StringTable.GetString2(9399), true) == 0)
            {
                defaultLookAndFeel.LookAndFeel.SetSkinStyle(StringTable.GetString2(9381));
            }
            else if (String.IsNullOrEmpty(Properties.Settings.Default.SkinPalette) || !HasSvgPalette(Properties.Settings.Default.colorTheme, Properties.Settings.Default.SkinPalette))
            {
                defaultLookAndFeel.LookAndFeel.SetSkinStyle(Properties.Settings.Default.colorTheme);
            }
            else
            {
                // Set the skin's svg palette
                defaultLookAndFeel.LookAndFeel.SetSkinStyle(Properties.Settings.Default.colorTheme, Properties.Settings.Default.SkinPalette);
            }

            CommonUI.SetSkinChangedHandler(this);
        }

        #region Generate License

        private void ResetActiveForm(object sender, ItemClickEventArgs a)
        {
            CommonUI.ResetActiveForm(generateKeysForm, sender, a);
        }
        private void OnClearTextboxeClicked(object sender, ItemClickEventArgs a)
        {
            generateKeysForm.ClearOutput();
        }
        private void OnClearFiltersClicked(object sender, ItemClickEventArgs a)
        {
            generateKeysForm.btnUnselectAll_Click(sender, a);
        }

        #endregion

        private void QlmMainFrm_Load(object sender, EventArgs e)
        {
        }

        internal void RunSqlAction(string sql)
        {
            // Keys are never shown while the license is invalid or expired. The call returns
            // before any wait form appears.
            if (TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseInvalid || TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseExpired)
                return;
            // The wait form is placed by hand rather than centred by the form. The offsets 123 and
            // 36 are taken off the main window's centre, so a 1000x700 window at 0,0 puts it at
            // 377,314.
            Point p = new Point(Left + Width / 2 - 123, Top + Height / 2 - 36);
            SplashScreenManager splash = CommonUI.ShowWaitForm(this, typeof(WaitForm1), true, true,
                    DevExpress.XtraSplashScreen.SplashFormStartPosition.Manual, (Point?)p);
            // The finally block closes the wait form even when showing keys throws. A null sql
            // throws here at sql.Length, inside the try.
            try
            {
                ActivateChildForm(manageKeysFrm);
                // An empty sql shows the key view without a query.
                if (sql.Length > 0)
                    manageKeysFrm.ShowKeys(sql);
                else ActivateChildForm(manageKeysFrm);
                CommonUI.SetSplashState(splash, QlmLanguageSupport.__("Ready"));
            }
            finally
            {
                if (splash != null)
                    splash.CloseWaitForm();
            }
        }

        internal void RefreshLicenseView()
        {
            CommonUI.ShowTab(this, RibbonControl);
            ActivateChildForm(LicenseForm);
        }

        private void MainFormFrm_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Help

        /// <summary>
        /// Every help entry opens the same chat form.
        /// </summary>
        private void OnHelpHelpClicked(object sender, ItemClickEventArgs e)
        {
            DisplayChatForm();
        }
        private void OnHelpDocClicked(object sender, ItemClickEventArgs e)
        {
            DisplayChatForm();
        }
        private void OnHelpTutorialsClicked(object sender, ItemClickEventArgs e)
        {
            DisplayChatForm();
        }
        private void OnHelpChatClicked(object sender, ItemClickEventArgs e)
        {
            DisplayChatForm();
        }
        private void OnHelpContactClicked(object sender, ItemClickEventArgs e)
        {
            DisplayChatForm();
        }
        private void OnHelpSupportClicked(object sender, ItemClickEventArgs e)
        {
            DisplayChatForm();
        }
        #endregion

        public void DisplayChatForm()
        {
            // The chat form is built once and reused until it is closed and disposed, so its page
            // is loaded only on creation.
            if (SecondBrowserForm == null || SecondBrowserForm.IsDisposed)
            {
                SecondBrowserForm = new IsWebBrowserFrm();
                SecondBrowserForm.Text = StringTable.GetString2(8679);
                SecondBrowserForm.Width = 400;
                SecondBrowserForm.Height = 500;
                SecondBrowserForm.TopMost = true;
                SecondBrowserForm.IsChatMode = true;
                SecondBrowserForm.AllowTransparency = true;
                SecondBrowserForm.ShowInTaskbar = true;
                SecondBrowserForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                SecondBrowserForm.HideToolbar = true;
                SecondBrowserForm.Dock = DockStyle.Fill;
                SecondBrowserForm.axWebBrowser2.Navigate(TelroNex.CHAT_URL);
            }

            SecondBrowserForm.StartPosition = FormStartPosition.CenterParent;
            // Each time it is shown, it is moved to the main window's bottom-right corner. A
            // window at Left 100 with Width 1200 puts its 400-wide form at Left 900.
            SecondBrowserForm.Left = Left + Width - SecondBrowserForm.Width;
            SecondBrowserForm.Top = Top + Height - SecondBrowserForm.Height;
            // Shown modeless with this form as owner, so it stays above the main window without
            // blocking it.
            SecondBrowserForm.Show(this);
        }

        private void OpenRtbReport(object sender, ItemClickEventArgs a)
        {
            analyticsForm.PrintPreview();
        }

        private void OnAnalyticsExportClicked(object sender, ItemClickEventArgs a)
        {
            analyticsForm.barButtonExport_ItemClick(sender, a);
        }

#if ANALYTICS_CHART_CUSTOMIZATION
        // Nothing wires this command and AnalyticsFrm holds no chart customization: left out of the build.
        private void OnAnalyticsCustomizeClicked(object sender, ItemClickEventArgs a)
        {
            analyticsForm.CustomizeCharts();
        }
#endif

        private void OnOpenLocalDocClicked(object sender, ItemClickEventArgs a)
        {
            CommonUI.OpenDocument(Path.Combine(TelroNex.InstallDir, StringTable.GetString2(8508)), false);
        }

        private void OnOpenOnlineDocClicked(object sender, ItemClickEventArgs a)
        {
            CommonUI.OpenDocument(StringTable.GetString2(16130), false);
        }

        private void OnCopyMachineIdClicked(object sender, ItemClickEventArgs a)
        {
            // Clipboard.SetText throws on a null or empty string.
            Clipboard.SetText(Program.MachineId);
        }

        private void OnActionLogClicked(object sender, ItemClickEventArgs a)
        {
            List<ActionLogger> actionLogs = qlmWebUtils.PopulateFailedScheduledTasks(WebPanelItem);

            // The popup opens just under the clicked ribbon link. Link coordinates are turned into
            // screen coordinates before use.
            Rectangle bounds = a.Link.Bounds;
            Point location = new Point(bounds.X, bounds.Y + bounds.Height);
            location = a.Link.LinkPointToScreen(location);

            // The shared popup PopupContainer is resized to 500x500 before every show, because the action
            // log, event log and backup-job popups all use it.
            PopupContainer.Width = 500;
            PopupContainer.Height = 500;
            qlmWebUtils.DisplayFailedScheduledTasks(actionLogs, WebPanelItem, PopupContainer, location);
        }

        private void OnEventLogClicked(object sender, ItemClickEventArgs a)
        {
            List<EventRecord> eventRecords = qlmWebUtils.PopulateEventLogErrors(WebRefreshItem, 10);

            Rectangle bounds = a.Link.Bounds;
            Point location = new Point(bounds.X, bounds.Y + bounds.Height);
            location = a.Link.LinkPointToScreen(location);

            PopupContainer.Width = 500;
            PopupContainer.Height = 500;
            qlmWebUtils.DisplayEventLogErrors(eventRecords, WebRefreshItem, PopupContainer, location);
        }

        private void OnBackupJobsClicked(object sender, ItemClickEventArgs a)
        {
            List<BackupJob> backupJobs = qlmWebUtils.PopulateBackupErrors(barBtnInstallCertificateIIS);

            Rectangle bounds = a.Link.Bounds;
            Point location = new Point(bounds.X, bounds.Y + bounds.Height);
            location = a.Link.LinkPointToScreen(location);

            PopupContainer.Width = 500;
            PopupContainer.Height = 500;
            qlmWebUtils.DisplayBackupErrors(backupJobs, barBtnInstallCertificateIIS, PopupContainer, location);
        }
    }

}
