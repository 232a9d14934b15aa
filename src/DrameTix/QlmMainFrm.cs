/*
 * Builds and runs the main ribbon window of the license manager and handles its start-up, logging
 * set-up and links to help and web pages. The constructor builds the designer controls, checks the
 * configuration state, shows a splash screen and hands the status-bar controls to a shared
 * StatusBarItems holder. It then loads the stored configuration, copies the product and enterprise
 * GUIDs into the static TelroNex settings, loads preferences and writes a start-up log entry.
 * UpdateLoggingOptions routes the shared TelroNex event log to the stored directories and
 * subscribes OnEventLogWritten, which refreshes the web panel's error list when an error entry is
 * written. The shared methods resolve page names to local HTML files or company URLs, then open
 * them either in the default browser or in the embedded help browser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using DevExpress.LookAndFeel;

using QLM.Internal;
using System.Runtime.InteropServices;
using QlmUIUtils;
using PelreBex;
using QlmConfigLib;

using QlmWeb;
using IsBrowserUtils;
using QlmLicenseLib;
using QlmServerUtils;
using QuickLicenseMgr;
using System.Security.Cryptography;
using System.Net.Http;
using System.IO.Compression;
using Qlmsvc;

namespace DrameTix
{
	public partial class QlmMainFrm : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		#region
		/// <summary>
		/// Class name held as a constant string, kept apart from the runtime type name.
		/// </summary>
		const string ClassName = "QlmMainFrm"; 
		#endregion

		#region Globals
        /// <summary>
        /// Form-level state shared by the handlers: database settings, child forms that are opened
        /// on demand, and helpers for the status bar and web panel.
        /// </summary>
        QlmUIUtils.QlmDataConnection dataConnection;
        /// <summary>
        /// Created empty in the constructor before InitializeComponent, so it is never null once
        /// construction starts.
        /// </summary>
        QlmServerUtils.QlmDbUtils.SqlSettings DatabaseSettings;
        GenerateKeysFrm generateKeysForm;
        ProtectAppWizard protectAppWizard;
        ValidateKeyFrm ValidateKeyForm;
        IsWebBrowserFrm HelpBrowserForm;
        IsWebBrowserFrm SecondBrowserForm;
        DashboardFrm dashboardForm;
        DefineProductsFrm defineProductsForm;
        QuickLicenseMgr.PreferencesFrm preferencesFrm;
        QlmWeb.ManageKeysFrm manageKeysFrm;
        QlmWeb.CustomersFrm customersForm;
        AnalyticsFrm analyticsForm;
        QlmWeb.BackupRestoreFrm backupRestoreForm;
        LicenseActivationFrm LicenseForm;
        Form ActiveForm;
        /// <summary>
        /// Filled in the constructor with this form's status-bar controls, so other forms can drive
        /// the print, selection, view and progress items through one object.
        /// </summary>
        QlmWeb.StatusBarItems StatusItems;
        /// <summary>
        /// Read by OnEventLogWritten, which checks it for null because nothing in the constructor
        /// assigns it.
        /// </summary>
        QlmWeb.QlmWebUtils qlmWebUtils;
        QlmWeb.EventLogsFrm eventLogsFrm;
        private QlmWeb.AuditTrailFrm auditTrailFrm;
        private bool fUpgradeButton;
        /// <summary>
        /// Timestamps paired with the file watchers on the recent-products and recent-customers
        /// lists, both starting at DateTime.MinValue.
        /// </summary>
        private bool is_historyon;
        private FileSystemWatcher recentProductsFW;
        private DateTime recentProductsChanged;
        private FileSystemWatcher recentCustomersFW;
        private DateTime recentCustomersChanged;
        /// <summary>
        /// Integer IDs set once in the constructor; the shown code only stores the list.
        /// </summary>
        private System.Collections.Generic.List<int> hidePageCategorySelectActions;
        private System.ComponentModel.IContainer components;
		DevExpress.XtraBars.BarButtonItem barBtnDefineProductsAction;
		ImageList imageList24x24;
		DevExpress.XtraBars.BarButtonItem barBtnManageKeysAction;
		DevExpress.XtraBars.BarButtonItem barBtnPreferencesAction;
		DevExpress.XtraBars.BarButtonItem barBtnProtectAppAction;
		DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupLicenseInfo;
		DevExpress.XtraBars.BarButtonItem barBtnLicenseInfo;
		DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageView;
		DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgView;
		DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgExportView;
		DevExpress.XtraBars.BarButtonItem barBtnRefreshView;
		DevExpress.XtraBars.BarButtonItem barBtnChartView;
		DevExpress.XtraBars.BarButtonItem barBtnGridView;
		DevExpress.XtraBars.BarButtonItem barBtnCardView;
		DevExpress.XtraBars.BarButtonItem barBtnExcelSheet;
		DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSelect;
		DevExpress.XtraBars.BarButtonItem barBtnSelectAll;
		DevExpress.XtraBars.BarButtonItem barBtnUnselectAll;
		DevExpress.XtraBars.BarButtonItem barBtnDeselectAll;
		DevExpress.XtraBars.Ribbon.RibbonPage rpgHome;
		DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupOperations;
        DevExpress.XtraBars.BarButtonItem barBtnCustomersAction;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup EntPageGroup;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupKeys;
        DevExpress.XtraBars.BarButtonItem barBtnGenerateKey;
        DevExpress.XtraBars.BarButtonItem barBtnValidateKey;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageKeyTools;
        DevExpress.XtraBars.BarButtonItem barBtnGenerateKeyPair;
        DevExpress.XtraBars.BarButtonItem barBtnDecryptActivationKey;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAnalytics;
        DevExpress.XtraBars.BarButtonItem barBtnAnalytics;
        ImageList imageList16x16;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageActions;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonConnectOperations;
        DevExpress.XtraBars.BarButtonItem barBtnAddComputer;
        DevExpress.XtraBars.BarButtonItem barBtnAddUserLicense;
        DevExpress.XtraBars.BarButtonItem barBtnAddServerLicense;
        DevExpress.XtraBars.BarButtonItem barBtnAddApprovalCode;
        DevExpress.XtraBars.BarButtonItem barBtnExtendLicense;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageKeyAction;
        DevExpress.XtraBars.BarButtonItem barBtnLogRequestedTransactions;
        DevExpress.XtraBars.BarButtonItem barBtnLoggingKeyActivations;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupLogging;
        DevExpress.XtraBars.BarButtonItem barBtnLoggingKeyActivationFailures;
        DevExpress.XtraBars.BarButtonItem barBtnLoggingLogRenewals;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupBackup;
        DevExpress.XtraBars.BarButtonItem barBtnBackup;
        DevExpress.XtraBars.BarButtonItem barBtnRestore;
        DevExpress.XtraBars.BarButtonItem barBtnLoggingDailyLogging;
        DevExpress.XtraBars.BarButtonItem barBtnRenderDownloads;
        DevExpress.XtraBars.BarButtonItem barBtnDownloadQlmLib;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage4;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupRenderDownloads;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage5;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage6;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
		DevExpress.XtraBars.BarStaticItem StatusBarCustomer;
		DevExpress.XtraBars.BarStaticItem StatusBarVersion;
        ImageList ImageList3;
        System.Diagnostics.EventLog EventLog;
		DevExpress.XtraBars.Ribbon.RibbonControl RibbonControl;
        DevExpress.XtraBars.BarStaticItem StatusBarLicense;
        DevExpress.XtraBars.BarStaticItem staticInfoItem;
		HelpProvider helpProvider;
		DevExpress.XtraBars.BarButtonItem barBtnExit;
		DevExpress.XtraBars.BarButtonItem barBtnAbout;
		DevExpress.XtraBars.Ribbon.RibbonStatusBar RibbonStatusBar;
        Panel MainPanel;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageViewTools;
		DevExpress.XtraBars.BarButtonItem barBtnFilterResults;
		DevExpress.XtraBars.BarButtonItem barBtnStatusSelectAll;
		DevExpress.XtraBars.BarButtonItem barBtnStatusUnselectAll;
		DevExpress.XtraBars.BarButtonItem barBtnStatusPrint;
		DevExpress.XtraBars.BarEditItem barEdofRecentFiles;
		DevExpress.XtraBars.BarButtonItem barBtnToggleFilter;
		DevExpress.Utils.ImageCollection imageCollection32x32;
        DevExpress.Utils.ImageCollection imageCollection24x24;
        DevExpress.XtraBars.Ribbon.ApplicationMenu ribbonAppMenu;
		DevExpress.XtraBars.BarButtonItem barBtnOpenFile;
		DevExpress.XtraBars.BarButtonItem barBtnSaveFile;
		DevExpress.XtraBars.BarEditItem barEditStatusProgress;
		DevExpress.XtraBars.DefaultBarAndDockingController barAndDockingController;
		DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        DevExpress.XtraBars.BarEditItem barEditStatusViews;
        DevExpress.XtraBars.BarButtonItem barBtnStatusSaveView;
        DevExpress.XtraBars.BarStaticItem statusBarStaticRecords;
        DevExpress.XtraBars.BarButtonItem barButtonCompanyUrl;
        DevExpress.XtraBars.BarButtonItem barButtonCompanyWebsite;
        DevExpress.XtraBars.BarButtonItem barButtonSupportUrl;
        DevExpress.XtraBars.BarButtonItem barButtonSupportWebsite;
        DevExpress.XtraBars.BarButtonItem barButtonHomepage;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCheckUpgrade;
        DevExpress.XtraBars.BarButtonItem barButtonAppNotes;
        DevExpress.XtraBars.BarButtonItem barButtonFaq;
        DevExpress.XtraBars.BarButtonItem InitialBarItem;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageView2;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgView2;
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxRepository;
        DevExpress.XtraBars.BarButtonItem barBtnResetLayout;
        DevExpress.XtraBars.BarEditItem barEditColumnChooser;
        DevExpress.XtraBars.BarEditItem barEditStatusViewType;
        DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxRepository2;
        DevExpress.XtraBars.BarButtonItem barBtnRunSQL;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRunSQL;
        DevExpress.XtraBars.BarButtonItem barBtnWebBrowser;
        DevExpress.XtraBars.BarButtonItem barBtnHTMLEditor;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgCasings;
        DevExpress.XtraBars.BarButtonItem barBtnActionCasings;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOptions;
        DevExpress.XtraBars.BarButtonItem barBtnLayout;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgViewsOperations;
        DevExpress.XtraBars.BarButtonItem barBtnViewAsWeb;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRunSQLSave;
        DevExpress.XtraBars.BarButtonItem barBtnSearchQuery;
        DevExpress.XtraBars.BarButtonItem barBtnSaveView;
        DevExpress.XtraBars.BarButtonItem barBtnImportData;
        DevExpress.XtraBars.BarButtonItem barBtnApprovalCenter;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageLogging;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgRunSQLOperations;
        DevExpress.XtraBars.BarButtonItem barBtnClearQuery;
        DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageEventLog;
        DevExpress.XtraBars.BarButtonItem barBtnEventLogViewSetup;
        DevExpress.XtraBars.BarButtonItem barBtnLoggingExportEventLog;
        DevExpress.XtraBars.BarButtonItem barBtnCheckLatestVersion;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgLoggingSetup;
        private DevExpress.XtraBars.BarButtonItem barBtnExportXLSX;
        private DevExpress.XtraBars.BarButtonItem barBtnExportCSV;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDataOperations;
        private DevExpress.XtraBars.BarButtonItem barBtnExportEventLogXLSX;
        private DevExpress.XtraBars.BarButtonItem barBtnExportEventLogCSV;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategoryViews;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupExportEventLogs;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.BarButtonItem barBtnExportAuditTrailXLSX;
        private DevExpress.XtraBars.BarButtonItem barBtnExportAuditTrailCSV;
        DevExpress.XtraBars.BarButtonItem barBtnChooseColorScheme;
        DevExpress.Utils.ImageCollection imageCollection16x16;
        DevExpress.Utils.ImageCollection imageCollection32x32Large;
        DevExpress.XtraBars.BarButtonItem barBtnAddColors;
        DevExpress.XtraBars.BarButtonItem barBtnResetColors;
        DevExpress.XtraBars.BarButtonItem barBtnSaveColorScheme;
        DevExpress.XtraBars.BarButtonItem barBtnResetApplicationLayout;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgColorScheme;
        DevExpress.XtraBars.BarButtonItem barBtnAppSplashScreen;
        DevExpress.XtraBars.BarButtonItem barBtnViewMainFormInTaskBar;
        DevExpress.XtraBars.BarButtonItem barBtnViewLogInTaskBar;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPreferences;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgLayoutSetup;
        DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgApplicationLayout;
        DevExpress.XtraBars.BarButtonItem barBtnViewPrintPreviewInTaskBar;
        DevExpress.XtraBars.BarButtonItem barBtnViewLicensingGuide;
        DevExpress.XtraBars.BarButtonItem ExportBarItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        DevExpress.Utils.ImageCollection imageCollectionSmall;
        DevExpress.Utils.ImageCollection imageCollectionLarge;
        DevExpress.XtraBars.BarButtonItem barBtnStatusSaveAsView;
        DevExpress.XtraBars.BarButtonItem barButtonWhatsNew;
        private DevExpress.XtraBars.BarButtonItem barBtnBrowseNewKey;
        private DevExpress.XtraBars.BarButtonItem barBtnRunNewKey;
        DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraBars.BarButtonItem barBtnValidateSampleKey;
        private DevExpress.XtraBars.BarButtonItem barBtnGenerateTrialKeySingle;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgApiSettings;
        private DevExpress.XtraBars.BarButtonItem barBtnGenerateTrialKeyMulti;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgServerSettings;
        private DevExpress.XtraBars.BarButtonItem barBtnApiEnableDisable;
        private DevExpress.XtraBars.BarButtonItem barBtnHttpsEnableDisable;
        private DevExpress.XtraBars.BarButtonItem barBtnRestartDatabaseServer;
        private DevExpress.XtraBars.BarButtonItem barBtnRestartWebServer;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgApiKey;
        private DevExpress.XtraBars.BarButtonItem barBtnAPIKey;
        private DevExpress.XtraBars.BarButtonItem ToolsBarItem;
        private DevExpress.XtraBars.BarButtonItem barBtnCopyToClipboard;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgCertificates;
        private DevExpress.XtraBars.BarButtonItem ActivateBarItem;
        private DevExpress.XtraBars.BarButtonItem WebPanelItem;
        private DevExpress.XtraBars.BarButtonItem WebRefreshItem;
        private DevExpress.XtraBars.BarButtonItem barBtnInstallCertificateIIS;
        private DevExpress.XtraBars.PopupControlContainer PopupContainer;
        private DevExpress.XtraBars.BarButtonItem ConfigBarItem;
		#endregion

        /// <summary>
        /// Native export from IsLicense50.dll called with the cdecl convention. The native side
        /// writes the private and public keys into the two StringBuilder buffers, so callers must
        /// give them enough capacity first. The uint return is the native result code.
        /// </summary>
        [DllImport("IsLicense50.dll", EntryPoint = "QlmGenerateKeyPair", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint QlmGenerateKeyPair(nint obj, StringBuilder privateKey, StringBuilder publicKey);

		#region Methods - Setup
		public QlmMainFrm()
		{
            // Database settings and the recent-list timestamps are set before the try block, so
            // they hold values even if InitializeComponent throws.
            DatabaseSettings = new QlmServerUtils.QlmDbUtils.SqlSettings();
            recentProductsChanged = DateTime.MinValue;
            recentCustomersChanged = DateTime.MinValue;

			// Fixed set of numeric IDs stored for later use; the constructor itself does not act
			// on them.
			List<int> n = new List<int>();
            n.Add(21030);
            n.Add(20185);
            n.Add(20195);
            n.Add(20065);
            n.Add(20045);
            hidePageCategorySelectActions = n;

			// The first block builds the UI. A failure here is shown as an error but does not stop
			// construction, so the configuration block below still runs.
			try
			{
				InitializeComponent();

                // Runs after InitializeComponent, so the designer controls already exist, and
                // before the splash screen appears.
                CheckConfigState();

                DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(this, typeof(SplashScreen1), true, true, false);

                // Each status-bar control is attached to the shared holder only after
                // InitializeComponent has created it; if that call throws first, this step is
                // skipped along with it.
                StatusItems = new StatusBarItems();
                StatusItems.statusBarButtonPrint = barBtnStatusPrint;
                StatusItems.statusBarButtonSelectAll = barBtnStatusSelectAll;
                StatusItems.statusBarButtonUnselectAll = barBtnStatusUnselectAll;
                StatusItems.statusBarStaticTotal = staticInfoItem;
                StatusItems.statusBarCboViews = barEditStatusViews;
                StatusItems.statusBarCboViewType = barEditStatusViewType;
                StatusItems.statusBarProgress = barEditStatusProgress;
                StatusItems.statusBarButtonSaveView = barBtnStatusSaveView;
                StatusItems.statusBarButtonSaveAsView = barBtnStatusSaveAsView;
			}
			catch (Exception ex)
			{
                string strMessage = "Failed to initialize main form." + "\r\n" + ex.ToString();
                // A new TopMost form is used as the message box owner so the error appears above
                // the splash screen and any other windows.
                Form topMostForm = new Form();
                topMostForm.TopMost = true;
				MessageBox.Show(topMostForm, strMessage, MsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

            try
            {
                string strConfigMessage = String.Empty;
                // An error is shown only when loading fails and also returns a non-empty message.
                // A failed load with an empty message stays silent and construction continues.
                if (!QlmConfigLib.QlmConfig.LoadConfiguration(RegistrySection, ref strConfigMessage) && !String.IsNullOrEmpty(strConfigMessage))
                {
                    Form topMostForm = new Form();
                    topMostForm.TopMost = true;
                    MessageBox.Show(topMostForm, strConfigMessage, MsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Copies the configured GUIDs into the static TelroNex settings, so anything that
                // reads them later sees the values just loaded.
                PelreBex.TelroNex.ISGUIDP = QlmConfigLib.QlmConfig.PRODUCT_GUID;
                PelreBex.TelroNex.ISGUIDE = QlmConfigLib.QlmConfig.ENTERPRISE_GUID;

				// Preferences load after the configuration and GUIDs, so they are read with those
				// values already in place.
				LoadPreferences();

                // Records start-up in the shared event log with event ID 15. This only runs if the
                // configuration steps above did not throw.
                PelreBex.TelroNex.m_evtLog.WriteInformation(MsgBox_QuickLicenseMgr, 15, string.Empty);
			}
			catch (Exception ex)
			{
				string sMessage = "Failed to retrieve the current configuration during initialization." + "\r\n" + ex.ToString();
                Form topMostForm = new Form();
                topMostForm.TopMost = true;
                MessageBox.Show(topMostForm, sMessage, MsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

        /// <summary>
        /// Applies the stored logging preferences for RegistrySection to the shared TelroNex event
        /// log. Failures are passed to ExceptionThrown and not rethrown.
        /// </summary>
        public void UpdateLoggingOptions()
        {
            try
            {
                // Sets the log name first, before the file and level settings are applied to the
                // same log object.
                QlmConfigLib.QlmConfig.SetLogName(PelreBex.TelroNex.m_evtLog, RegistrySection);

                // String.Compare returns 0 for an empty string and a negative value for null, so
                // this check is true when no directory is stored. In that case the directory
                // defaults to the "eventlogs" folder under TelroNex.UserDir. The preference is
                // read again on the next line, so the default is the one used.
                if (String.Compare(GetEventsLogDirectoryPreference(RegistrySection), String.Empty) <= 0)
                    SetEventsLogDirectoryPreference(RegistrySection, Path.Combine(PelreBex.TelroNex.UserDir, "eventlogs"));

                // Each of these calls passes the same shared log object together with one stored
                // preference: log directory, event-viewer flag, audit trail directory, web service
                // log directory and log level.
                QlmConfigLib.QlmConfig.SetEnterpriseServerLogFile(PelreBex.TelroNex.m_evtLog, GetEventsLogDirectoryPreference(RegistrySection));

                QlmConfigLib.QlmConfig.SetEnterpriseServerLogToEventViewer(PelreBex.TelroNex.m_evtLog, GetLogToEventViewerPreference(RegistrySection));
                QlmConfigLib.QlmConfig.SetEnterpriseServerAuditFile(PelreBex.TelroNex.m_evtLog, GetAuditTrailDirectoryPreference(RegistrySection));
                QlmConfigLib.QlmConfig.SetEnterpriseServerWebServiceLogFile(PelreBex.TelroNex.m_evtLog, GetWebServiceLogDirectoryPreference(RegistrySection));
                QlmConfigLib.QlmConfig.SetEnterpriseServerLogToEventViewer(PelreBex.TelroNex.m_evtLog, GetLogToEventViewerPreference(RegistrySection));
                QlmConfigLib.QlmConfig.SetEnterpriseServerLogLevel(PelreBex.TelroNex.m_evtLog, GetLogLevelPreference(RegistrySection));

                // EntryWritten is raised only while EnableRaisingEvents is true, so this must be
                // set for OnEventLogWritten to be called.
                PelreBex.TelroNex.m_evtLog.WindowsEventLog.EnableRaisingEvents = true;
                // The handler is removed and then added again. Calling this method more than once
                // still leaves only one subscription, so each entry triggers one refresh.
                PelreBex.TelroNex.m_evtLog.WindowsEventLog.EntryWritten -= new EntryWrittenEventHandler(OnEventLogWritten);
                PelreBex.TelroNex.m_evtLog.WindowsEventLog.EntryWritten += new EntryWrittenEventHandler(OnEventLogWritten);
            }
            catch (Exception ex)
            {
                QlmConfigLib.QlmConfig.ExceptionThrown(PelreBex.TelroNex.m_evtLog, ex, "", 10, "");
            }
        }
        #endregion

        #region Event Members
        /// <summary>
        /// Reacts only to entries of type Error. Other entry types are ignored, and nothing happens
        /// while qlmWebUtils is still null.
        /// </summary>
        void OnEventLogWritten(object source, EntryWrittenEventArgs e)
        {
            if (e.Entry.EntryType == EventLogEntryType.Error)
            {
                if (qlmWebUtils != null)
                {
                    // Reloads the error list shown through WebRefreshItem, passing 10 as given.
                    qlmWebUtils.PopulateEventLogErrors(WebRefreshItem, 10);
                }
            }
        }
        #endregion

        #region Log to EventViewer options
        /// <summary>
        /// Builds a bit mask from three stored preferences: bit 0x1 for the events log, 0x2 for the
        /// audit trail and 0x4 for the web service log. For example, with only the audit trail and
        /// web service log enabled, the result is 0x2 | 0x4 = 6; with all three enabled it is 7;
        /// with none it is 0.
        /// </summary>
        int ComputeAccessFlags()
        {
            int nCode = 0;

            if (GetCreateEventsLogCheckPreference(RegistrySection))
                nCode |= 0x00000001;

            if (GetCreateAuditTrailCheckPreference(RegistrySection))
                nCode |= 0x00000002;

            if (GetCreateWebServiceLogCheckPreference(RegistrySection))
                nCode |= 0x00000004;

            return nCode;
        }
        #endregion

        #region Methods - Shared
        /// <summary>
        /// Resolves a page name and shows it, either in the default browser or in the embedded help
        /// browser.
        /// </summary>
        public void InvokeLoadUrl(string strUrl, bool openBrowser)
        {
            // A null or empty URL is left as it is and passed on unchanged.
            if (!String.IsNullOrEmpty(strUrl))
            {
                // The startup page constant is the only value kept as it is. Any other name is
                // joined under the install folder's HTML directory, so "help.html" becomes
                // InstallDir, then FOLDER_HTML, then "help.html".
                if (!String.Equals(strUrl, WEB_HTML_STARTUP_PAGE, StringComparison.InvariantCultureIgnoreCase))
                {
                    strUrl = Path.Combine(Path.Combine(PelreBex.TelroNex.InstallDir, PelreBex.TelroNex.FOLDER_HTML), strUrl);
                }
            }

            // When openBrowser is true, the URL goes to the default browser and the method returns
            // before the embedded browser is touched.
            if (openBrowser)
            {
                BrowserMethods.OpenDefaultBrowserWithUrlParams(strUrl, String.Empty, false, ProcessWindowStyle.Normal, true);
                return;
            }

            // HelpBrowserForm must already exist here, because the embedded path reads its browser
            // control before setting up the form.
            BrowserMethods.SetUrl(HelpBrowserForm.axWebBrowser2, strUrl);
            BrowserMethods.SetupBrowserWithUrl(this, HelpBrowserForm);
        }

        /// <summary>
        /// Only sets this window's caption: the product name, one space, then the subtitle. For
        /// example, the subtitle "Trial" gives "&lt;product name&gt; Trial".
        /// </summary>
        void ShowAboutDialog(string subtitle)
        {
            string sTitle = PelreBex.TelroNex.PRODUCT_NAME;
            sTitle = string.Concat(sTitle, " ");

            sTitle = string.Concat(sTitle, subtitle);

            this.Text = sTitle;
        }

        /// <summary>
        /// Chooses a license-info page, adds query parameters that describe this installation, and
        /// shows the result in the embedded browser.
        /// </summary>
        void DisplayLicenseInfo()
        {
            string strUrl = "http://licensing.example/qlmstartup8/qlmlicenseinfo.aspx";
            // The evaluation variant of the page is chosen only when the license state is exactly
            // LicenseEvalOK. Every other state uses the default page.
            if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseEvalOK)
            {
                strUrl = "http://licensing.example/qlmstartup8/qlmlicenseinfoeval.aspx";
            }

            QLM.Internal.LicenseCheck oLicense = new QLM.Internal.LicenseCheck();
            // Eight numbered placeholders, filled in order with: activation key, computer key,
            // machine name (twice), software version, product ID, major version and minor version.
            string strParms = "?is_avkey={0}&is_pckey={1}&is_pcid={2}&is_pcname={3}&is_qlmversion={4}&is_pid={5}&is_major={6}&is_minor={7}";
            string LicenseInfoParms = string.Format(strParms,
                oLicense.ActivationKey,
                oLicense.ComputerKey,
                Environment.MachineName,
                Environment.MachineName,
                PelreBex.TelroNex.SOFTWARE_VERSION,
                PelreBex.TelroNex.PRODUCT_ID,
                PelreBex.TelroNex.MAJOR_VERSION,
                PelreBex.TelroNex.MINOR_VERSION
            );


            string strResponse = String.Empty;
            // The chosen URL is fetched first. A non-empty response replaces the address with the
            // local "qlmstartup.html" page; an empty response keeps the remote URL.
            QlmLicenseLib.IsLicense.GetResponseFromURL(strUrl, out strResponse);
            if (strResponse.Length > 0)
            {
                strUrl = "qlmstartup.html";
            }

            // The query string is added to whichever address was kept. With openBrowser set to
            // false, InvokeLoadUrl joins it under the HTML folder and shows it in the embedded
            // help browser.
            InvokeLoadUrl(strUrl + LicenseInfoParms, false);
        }

        /// <summary>
        /// Builds a company page address and asks BrowserMethods to fetch it. If that fetch returns
        /// a URL, the page is only logged and not opened.
        /// </summary>
        internal void OpenCompanyPage(string page, bool openBrowser)
        {
            string WebsiteUrl = String.Empty;
            // The check is a plain prefix match on "https". Any other value, including one
            // starting with "http:", is treated as a relative page, so "faq.html" becomes
            // COMPANY_URL + "/faq.html". A null page throws here.
            if (page.StartsWith("https"))
                WebsiteUrl = page;
            else
                WebsiteUrl = string.Concat(PelreBex.TelroNex.COMPANY_URL, "/", page);

            string strUrl = string.Empty;

            // SendGETRequestUrl fills strUrl by reference; this method relies only on whether the
            // value comes back empty.
            IsBrowserUtils.BrowserMethods.SendGETRequestUrl(WebsiteUrl, ref strUrl);
            if (!String.IsNullOrEmpty(strUrl))
            {
                // A non-empty result is written to the log as information with event ID 30, using
                // the PRELOAD_URL_1 and MSG_QLM_INFO resource strings. The method then returns, so
                // the page is not opened.
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Concat(PelreBex.TelroNex.m_ResourceMgr.GetString("PRELOAD_URL_1"), strUrl), 30, PelreBex.TelroNex.m_ResourceMgr.GetString("MSG_QLM_INFO"));
                return;
            }

            // Reached only when no URL came back. openBrowser is passed through to choose how the
            // page is shown.
            BrowserMethods.InvokeLoadWebPageUrl(this, WebsiteUrl, openBrowser);
        }
		#endregion
	}
}
