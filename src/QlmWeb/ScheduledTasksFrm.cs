/*
 * Runs the form for managing scheduled tasks. The constructor stores the task manager, queries
 * manager and web utilities that the helpers use. The helpers fill the drop-down lists from enums,
 * saved web service profiles and the configured mail accounts. They also pick the saved mail
 * provider, bind the log grid to the task manager's loggers, and save or restore the window
 * placement and grid layouts under the user directory. Closing the form writes the layouts and
 * then saves the profile settings. Load failures in the profile and mail helpers are caught and
 * written to the event log, so the form stays open.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using QlmServerUtils;

using QlmUIUtils;

namespace QlmWeb
{
    /// <summary>
    /// The scheduled tasks management form.
    /// </summary>
    public partial class ScheduledTasksFrm : DevExpress.XtraEditors.XtraForm
    {
        const string HtmlExtension = ".html";
        const string FormName = "ScheduledTasksFrm";

        #region Private member variables...

        /// <summary>
        /// Designer-owned container for the form's non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label nameLabel;
        private Label emailLabel4;
        private Label emailLabel3;
        private Label alertLabel;
        private ToolTip toolTip;
        private Label emailLabel5;
        private Label emailLabel6;
        private PanelControl headerPanel;
        private PictureBox logoBox;
        private Label headerLabel;
        private Label emailLabel2;
        private DevExpress.XtraGrid.GridControl taskGrid;
        private GridView taskGridView;
        private DevExpress.XtraGrid.Columns.GridColumn nameColumn;
        private SpinEdit intervalSpin;
        private ComboBoxEdit intervalUnitCombo;
        private ComboBoxEdit timingCombo;
        private ComboBoxEdit profileCombo;
        private TextEdit dateText;
        private CheckEdit taskEnabledCheck;
        private XtraTabControl detailTabs;
        private XtraTabPage emailTab;
        private GroupControl emailGroup;
        private CheckEdit emailEnabledCheck;
        private ComboBoxEdit emailCombo3;
        private ComboBoxEdit emailCombo2;
        private TextEdit emailSubjectText;
        private TextEdit emailText2;
        private ComboBoxEdit emailProviderCombo;
        private TextEdit emailText1;
        private XtraTabPage alertTab;
        private GroupControl alertGroup;
        private MemoEdit alertMessageMemo;
        private CheckEdit alertEnabledCheck;
        private BarManager barManager;
        private Bar toolBar;
        private BarButtonItem newTaskButton;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection;
        private BarButtonItem refreshButtonItem;
        private BarButtonItem closeButton;
        private DevExpress.XtraLayout.LayoutControl mainLayout;
        private DevExpress.XtraLayout.LayoutControlGroup mainRoot;
        private DevExpress.XtraLayout.LayoutControlItem taskGridItem;
        private DevExpress.XtraLayout.LayoutControlItem detailTabsItem;
        private BarStaticItem statusItem;
        private TextEdit taskNameText;
        private DateEdit startDate;
        private DateEdit lastRunDate;
        private TextEdit emailBodyText;
        private Label warningLabel;
        private PictureEdit errorIcon;
        private PictureEdit warningIcon;
        private PictureEdit successIcon;
        private PictureEdit pendingIcon;
        private PictureEdit runIcon;
        private PictureEdit stopIcon;
        private PictureEdit editIcon;
        private System.Windows.Forms.ErrorProvider validationProvider;
        private PictureEdit deleteIcon;
        private PictureEdit addIcon;
        private PictureEdit timeIcon;
        private PictureEdit exportIcon;
        private PictureEdit nameIcon;
        private PictureEdit settingsIcon;
        private PictureEdit helpIcon;
        private PictureEdit logIcon;
        private CheckedComboBoxEdit sendToCombo;
        private Label sendToLabel;
        private XtraTabControl mainTabs;
        private XtraTabPage tasksTab;
        private XtraTabPage logTab;
        private DevExpress.XtraGrid.GridControl logGrid;
        private GridView detailGridView;
        private BarButtonItem runNowButton;
        private Label logLabel;
        private CheckedComboBoxEdit logCombo;
        private PictureEdit aggregateIcon;
        private DevExpress.XtraGrid.Columns.GridColumn logColumn;
        private DevExpress.XtraLayout.SplitterItem splitter;
        private SimpleButton refreshButton;
        private XtraTabPage advancedTab;
        private GroupControl webhookGroup;
        private PictureEdit advancedIcon;
        private CheckEdit webhookEnabledCheck;
        private Label proxyLabel;
        private TextEdit proxyText;
        private PictureEdit proxyIcon;
        private PictureEdit authIcon;
        private Label authLabel;
        private TextEdit authText;
        private MemoEdit notesMemo;
        private Label notesLabel;
        private CheckEdit nameCheck;
        private XtraTabPage commandTab;
        private GroupControl commandGroup;
        private MemoEdit commandMemo;
        private DevExpress.XtraLayout.LayoutControl detailLayout;
        private DevExpress.XtraLayout.LayoutControlGroup detailRoot;
        private DevExpress.XtraLayout.LayoutControlItem nameItem;
        private DevExpress.XtraLayout.LayoutControlItem nameIconItem;
        private DevExpress.XtraLayout.LayoutControlItem startItem;
        private DevExpress.XtraLayout.LayoutControlItem logIconItem;
        private DevExpress.XtraLayout.LayoutControlItem timingItem;
        private DevExpress.XtraLayout.LayoutControlItem exportIconItem;
        private DevExpress.XtraLayout.LayoutControlItem intervalItem;
        private DevExpress.XtraLayout.LayoutControlItem intervalUnitItem;
        private DevExpress.XtraLayout.LayoutControlItem timeIconItem;
        private DevExpress.XtraLayout.LayoutControlItem startDateItem;
        private DevExpress.XtraLayout.LayoutControlItem lastRunItem;
        private DevExpress.XtraLayout.LayoutControlItem helpIconItem;
        private DevExpress.XtraLayout.LayoutControlItem repeatItem;
        private DevExpress.XtraLayout.LayoutControlItem dateTextItem;
        private DevExpress.XtraLayout.LayoutControlItem nameCheckItem;
        private DevExpress.XtraLayout.LayoutControlItem refreshItem;
        private DevExpress.XtraLayout.LayoutControlItem settingsIconItem;
        private DevExpress.XtraLayout.LayoutControlItem taskEnabledItem;
        private DevExpress.XtraLayout.LayoutControlItem detailLayoutItem;
        private BarButtonItem deleteTaskButton;

        #endregion

        #region Public variables...

        /// <summary>
        /// The scheduled tasks manager
        /// </summary>
        private ScheduledTasksMgr taskManager;

        /// <summary>
        /// Queries manager handed in by the constructor and kept for the form's lifetime.
        /// </summary>
        private IsQueriesMgr queriesManager;

        /// <summary>
        /// Set to true while a task is being loaded into the form
        /// </summary>
        bool loadingTask = false;
        /// <summary>
        /// Set to true while a task is being loaded into the form
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LoadingTask
        {
            set { this.loadingTask = value; }
            get { return this.loadingTask; }
        }
        /// <summary>
        /// Set to true when the form is dirty
        /// </summary>
        bool dirty = false;
        /// <summary>
        /// Set to true when the form is dirty
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Dirty
        {
            set { this.dirty = value; }
            get { return this.dirty; }
        }

        /// <summary>
        /// Separate flag from Dirty; it starts false.
        /// </summary>
        bool taskModified = false;

        private QlmWebUtils webUtils;

        /// <summary>
        /// Created when the form is built, so LoadProfileSettings can call Load on it without extra
        /// setup.
        /// </summary>
        private WebServiceProfileMgr profileManager = new WebServiceProfileMgr();

        #endregion

        #region Constants...

        /// <summary>
        /// Regular expression used to check an email address format
        /// </summary>
        public const string MATCH_EMAIL_REGEXP1 =
            @"[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*" +
            @"@(?:[A-Za-z0-9](?:[A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z0-9](?:[A-Z-a-z0-9-]*[A-Za-z0-9])?";

#endregion

        #region Constructor / dispose...
        /// <summary>
        /// The task manager is stored before InitializeComponent, while the queries manager and web
        /// utilities are stored after it. The refresh button is forced visible whatever the
        /// designer set.
        /// </summary>
        public ScheduledTasksFrm(ScheduledTasksMgr scheduledTasksMgr, IsQueriesMgr queriesMgr, QlmWebUtils webUtils)
		{
            this.taskManager = scheduledTasksMgr;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.queriesManager = queriesMgr;

            this.webUtils = webUtils;

            refreshButton.Visible = true;
		}
        #endregion

        void PopulateSendMailTo()
        {
            // Each value of the send-to enum becomes one entry, in enum declaration order. Calling
            // this twice would add every value again, because the list is not cleared first.
            Array vals = Enum.GetValues(typeof(QlmServerUtils.QlmApp.ESendMailTo));
            foreach (var val in vals)
                this.sendToCombo.Properties.Items.Add(val);
        }

        void PopulateAggregateEmails()
        {
            // n stays 0 only when the enterprise flag is set; otherwise it becomes 1 and the
            // aggregate list is left empty.
            int n = 0;
            if (QlmServerUtils.QlmApp.qlmEntEnabled == false)
                n = 1;
            if (n == 0)
            {
            // Adds every aggregate-email enum value without clearing, so repeated calls duplicate
            // the entries.
            Array vals = Enum.GetValues(typeof(QlmServerUtils.QlmApp.EAggregateEmails));
            foreach (var val in vals)
                this.logCombo.Properties.Items.Add(val);
        }
        }

        void SelectEmailAccount()
        {
            // The saved setting is cast to the provider enum, and its name is compared with the
            // list text. It expects PopulateEmailAccounts to have filled the list first.
            PelreBex.EmailAccountProvider provider = (PelreBex.EmailAccountProvider)Properties.Settings.Default.EmailAccountProvider;
            String strProvider = provider.ToString();
            foreach (Object provider_ in emailProviderCombo.Properties.Items)
            {
                // Each item is cast to string, which holds for the entries PopulateEmailAccounts
                // adds.
                String strProvider_ = (String)provider_;
                if (strProvider_.Equals(strProvider))
                {
                    emailProviderCombo.Text = strProvider_;
                    // On the first exact, case-sensitive match, the text is set and the method
                    // stops, so the fallback below is skipped.
                    return;
                }
            }
            // No entry matched the saved provider, so the first list entry is chosen instead.
            emailProviderCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Binds the task log grid and formats its columns
        /// </summary>
        private void SetupGridColumns()
        {
            // The wait cursor is restored in the finally block, even if a column lookup throws.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Clearing the source first makes the grid rebind to the loggers collection, so
                // its columns are rebuilt from the current data.
                logGrid.DataSource = null;
                logGrid.DataSource = taskManager.Loggers;
                logGrid.UseEmbeddedNavigator = false;
                detailGridView.OptionsBehavior.Editable = false;
                detailGridView.OptionsView.ColumnAutoWidth = true;

                // Columns are looked up by name after binding, so each name must match a column
                // created from the loggers data. Three columns share one date display format.
                detailGridView.Columns[StringTable.GetString2(652925)].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                detailGridView.Columns[StringTable.GetString2(652925)].DisplayFormat.FormatString = StringTable.GetString2(652825);
                detailGridView.Columns[StringTable.GetString2(652848)].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                detailGridView.Columns[StringTable.GetString2(652848)].DisplayFormat.FormatString = StringTable.GetString2(652825);
                detailGridView.Columns[StringTable.GetString2(652845)].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                detailGridView.Columns[StringTable.GetString2(652845)].DisplayFormat.FormatString = StringTable.GetString2(652825);

                // One of the formatted date columns and one other column are hidden after
                // formatting, so their format still applies if a user shows them again.
                detailGridView.Columns[StringTable.GetString2(652845)].Visible = false;
                detailGridView.Columns[StringTable.GetString2(653263)].Visible = false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The layouts are written before the profile settings, and both run on every close
            // request.
            SaveGridLayout();
            SaveProfileSettings();
        }

        /// <summary>
        /// Saves the window placement and the grid layouts
        /// </summary>
        private void SaveGridLayout()
        {
            string layoutFile;

            // Size and Location go into the user settings object here; this method does not save
            // those settings itself.
            Properties.Settings.Default.ScheduledTasksFrmSize = this.Size;
            Properties.Settings.Default.ScheduledTasksFrmLocation = this.Location;

            layoutFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(653165));
            // The detail view writes its full layout to a file under the user directory, replacing
            // any earlier copy.
            detailGridView.SaveLayoutToXml(layoutFile, DevExpress.Utils.OptionsLayoutBase.FullLayout);

            layoutFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(653221));
            // The task view is saved with the default layout options, unlike the detail view
            // above.
            taskGridView.SaveLayoutToXml(layoutFile);
        }

        /// <summary>
        /// Restores the window placement and the grid layouts
        /// </summary>
        private void RestoreGridLayout()
        {
            string layoutFile;

            // Restores the stored size and location as they are; the values are not checked
            // against the screen.
            this.Size = Properties.Settings.Default.ScheduledTasksFrmSize;
            this.Location = Properties.Settings.Default.ScheduledTasksFrmLocation;

            layoutFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(653133));
            // Each view is restored only if its layout file exists, so the first run keeps the
            // designer layout.
            if (File.Exists(layoutFile))
                detailGridView.RestoreLayoutFromXml(layoutFile);

            layoutFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(652085));
            if (File.Exists(layoutFile))
                taskGridView.RestoreLayoutFromXml(layoutFile);
        }

        /// <summary>
        /// Loads the web service profiles into the profile list
        /// </summary>
        private void LoadProfileSettings()
        {
            try
            {
                // Load runs before Clear, so if Load throws, the list keeps its previous entries.
                // The error is logged with code 10.
                profileManager.Load();
                profileCombo.Properties.Items.Clear();
                // The profile objects themselves are added, so the list shows their string form.
                profileCombo.Properties.Items.AddRange(profileManager.WebServiceProfiles);
            }
            catch (Exception e)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(e, 10, StringTable.GetString2(651512));
            }
        }

        private void PopulateEmailAccounts()
        {
            try
            {
                // Entries are added in a fixed order: mail accounts, then SMTP, then the Graph
                // API, then the Gmail API. Because the list is cleared first, an exception partway
                // leaves only the entries added so far.
                emailProviderCombo.Properties.Items.Clear();
                // A null result is allowed and simply adds no account entries.
                ArrayList accounts = IsOutlook.IsOutlookUtils.GetOutlookExpressAccounts();
                if (accounts != null)
                {
                    // Each mail account is listed by its name.
                    foreach (IsOutlook.IsEmailAccount account in accounts)
                        emailProviderCombo.Properties.Items.Add(account.name);
                }
                // The SMTP entry appears only when a sender exists and has a non-empty server
                // name.
                if (PelreBex.TelroNex.smtpSender != null)
                {
                    if (!string.IsNullOrEmpty(PelreBex.TelroNex.smtpSender.SmtpServer))
                        emailProviderCombo.Properties.Items.Add(StringTable.GetString2(592876));
                }
                if (PelreBex.TelroNex.soGraphMail != null)
                {
                    // The Graph and Gmail entries are listed only when their sender objects exist
                    // and their settings validate.
                    if (PelreBex.TelroNex.soGraphMail.ValidateSettings())
                        emailProviderCombo.Properties.Items.Add(PelreBex.SoGraphMail.MICROSOFT_GRAPH_API);
                }
                if (PelreBex.TelroNex.soGmail != null)
                {
                    if (PelreBex.TelroNex.soGmail.ValidateSettings())
                        emailProviderCombo.Properties.Items.Add(PelreBex.SoGmailApi.GMAIL_API);
                }
            }
            catch (Exception e)
            {
                // Any failure while listing accounts is logged with code 15 rather than raised, so
                // the form still opens.
                PelreBex.TelroNex.m_evtLog.WriteException(e, 15, StringTable.GetString2(592674));
            }
        }
    }
}
