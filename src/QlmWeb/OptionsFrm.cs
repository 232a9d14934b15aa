/*
 * Shows an options dialog. The constructor copies each value its caller passes into fields,
 * keeping the default date format when an empty one is given, and then builds the tab pages and
 * controls in code. When the form's Load event fires, LoadOptions fills the controls from those
 * fields and from Properties.Settings.Default, resolving bare or empty paths against
 * TelroNex.UserDir. It attaches the last change handlers only after the stored values are in
 * place. The two image-handling lookups share one binding list and rebuild their columns each time
 * they drop down. The order of constructor, InitializeComponent and then Load is what lets the
 * fields reach the controls.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using PelreBex;
using QlmControls;
using QlmServerUtils;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace QlmWeb
{
    public partial class OptionsFrm : XtraForm
    {
        // Variables
        const string m_TraceCtx = "OptionsFrm";
        WebServiceProfileMgr webServiceProfileMgr = new WebServiceProfileMgr();
        string affiliatesPortalUrl = string.Empty;
        bool isInitialized;
        string m_UserDir = string.Empty;
        string m_QueriesFile = string.Empty;
        string m_BackupFolder = string.Empty;
        string m_EmailTemplatesFolder = string.Empty;
        string serverUrl = string.Empty;
        string m_StartPage = string.Empty;
        string storeUrl = string.Empty;
        string m_Culture = StringTable.GetString2(485098);
        bool startQlmAgent = true;
        /// <summary>
        /// The default of 20 is always replaced by the constructor argument. This field,
        /// m_UpcomingRenewals and activeUserThreshold feed the three dashboard spin editors in
        /// LoadOptions, which convert the int to the decimal Value implicitly.
        /// </summary>
        int recentOrders = 20;
        int m_UpcomingRenewals = 20;
        int activeUserThreshold = 5;
        /// <summary>
        /// These three settings objects are dereferenced by LoadOptions without a null check. A
        /// null here throws inside its try block, so the email controls after that point stay empty
        /// and the error is logged.
        /// </summary>
        SmtpSender smtpSettings;
        SoGraphMail graphMailSettings;
        SoGmailApi gmailApiSettings;
        /// <summary>
        /// Serialized into commonFieldKeysText with the StringTable separator appended after each
        /// entry, and reset for display on every load.
        /// </summary>
        StringCollection commonFieldKeys;
        StringCollection m_commonFieldsCustomers;
        /// <summary>
        /// This initializer value survives only when the constructor receives a null or empty
        /// format.
        /// </summary>
        string dateFormat = StringTable.GetString2(485092);
        bool useAgentAsService;
        bool overwriteLocalEmailTemplates = true;
        bool doNotSendEmptyEmails;
        bool skipSpecialDailyTasks;
        bool allowExpiryDateOnPermanentLicense;
        /// <summary>
        /// Both values are assigned to a lookup's EditValue, so they must equal the ValueMember of
        /// one ImagesEmbeddingEnumWrapper in the lookup's data source to show as a selected item.
        /// </summary>
        int graphApiImageHandling = 1;
        int gmailApiImageHandling = 1;
        bool displayProductPropertiesInColumns; // Used by ConsultLicenses webpage
        Form webForm;
        QlmWebUtils webUtils;
        /// <summary>
        /// Cleared each time LoadOptions runs, just before the common-field boxes are refilled.
        /// </summary>
        bool fieldListUpdated;

        // Controls
        IContainer components;
        OpenFileDialog openFileDialog;
        ToolTip toolTip;
        Label generalHeaderLabel;
        Label generalNoteLabel;
        Label queriesFileLabel;
        Label backupFolderLabel;
        Label emailTemplatesLabel;
        Label generalLabel6;
        Label generalLabel7;
        Label generalLabel8;
        Label generalLabel9;
        PanelControl headerPanel;
        Label headerLabel;
        XtraTabControl tabControl;
        XtraTabPage generalPage;
        GroupControl generalGroup;
        XtraTabPage dashboardPage;
        LabelControl upcomingRenewalsLabel;
        SpinEdit upcomingRenewalsSpin;
        LabelControl recentOrdersLabel;
        SpinEdit recentOrdersSpin;
        GroupControl smtpGroup;
        CheckEdit smtpAuthCheck;
        SimpleButton smtpTestButton;
        CheckEdit smtpEncryptedCheck;
        TextEdit smtpCharsetText;
        TextEdit smtpSenderEmailText;
        TextEdit smtpPortText;
        TextEdit smtpSenderAliasText;
        TextEdit smtpUserText;
        TextEdit smtpServerText;
        SimpleButton smtpButton2;
        SimpleButton smtpButton3;
        XtraTabPage foldersPage;
        GroupControl backupFolderGroup;
        SimpleButton backupFolderButton;
        TextEdit backupFolderText;
        GroupControl queriesFileGroup;
        SimpleButton emailTemplatesButton;
        TextEdit emailTemplatesText;
        TextEdit queriesFileText;
        SimpleButton queriesFileButton;
        GroupControl foldersGroup;
        FolderBrowserDialog folderBrowserDialog;
        ToolTipController toolTipController;
        PictureEdit logoPicture1;
        PictureEdit logoPicture2;
        PictureEdit logoPicture3;
        PictureEdit logoPicture4;
        PictureEdit logoPicture5;
        PictureEdit logoPicture6;
        PictureEdit logoPicture7;
        PictureEdit logoPicture8;
        PictureEdit logoPicture9;
        PictureEdit logoPicture10;
        PictureEdit logoPicture11;
        PictureEdit logoPicture12;
        GroupControl inlineImageGroup;
        PictureEdit inlineImagePicture;
        CheckEdit inlineImageCheck;
        PictureEdit inlineImagePicture2;
        CheckEdit inlineImageCheck2;
        GroupControl affiliatesGroup;
        PictureEdit affiliatesPicture;
        TextEdit affiliatesPortalText;
        PictureEdit imageHandlingPicture2;
        LabelControl activeUserThresholdLabel;
        SpinEdit activeUserThresholdSpin;
        PictureEdit imageHandlingPicture3;
        TextEdit commonFieldKeysText;
        LabelControl commonFieldKeysLabel;
        /// <summary>
        /// Holds the SMTP user and password boxes, so enabling or disabling this panel switches
        /// both of them at once.
        /// </summary>
        PanelControl smtpPanel;
        HyperLinkEdit documentationLink;
        PictureEdit documentationPicture;
        TextEdit commonFieldsText;
        LabelControl commonFieldsLabel;
        XtraTabPage advancedPage;
        LinkLabel advancedLinkLabel;
        XtraTabPage agentPage;
        GroupControl agentGroup;
        CheckEdit startQlmAgentCheck;
        LabelControl licenseLabel1;
        SpinEdit agentPortSpin;
        LabelControl licenseLabel2;
        LookUpEdit licenseLookUp;
        LabelControl licenseLabel3;
        SpinEdit licenseSpin;
        SimpleButton licenseButton;
        PictureEdit licensePicture1;
        CheckEdit startQlmAgentOnLoadCheck;
        CheckEdit skipDailyTasksCheck;
        LabelControl licenseLabel4;
        PictureEdit licensePicture2;
        LabelControl licenseLabel5;
        LinkLabel licenseLinkLabel1;
        LinkLabel licenseLinkLabel2;
        GroupControl updateGroup;
        SimpleButton updateButton;
        PictureEdit updatePicture;
        TextEdit updateText;
        PictureEdit updatePicture2;
        CheckEdit allowExpiryCheck;
        XtraTabPage graphPage;
        PanelControl graphPanel;
        HyperLinkEdit graphLink;
        Label aboutLabel1;
        PictureEdit aboutPicture;
        Label aboutLabel2;
        SimpleButton aboutButton;
        TextEdit graphTenantIdText;
        TextEdit graphClientSecretText;
        Label graphLabel1;
        TextEdit graphClientIdText;
        PictureEdit graphPicture1;
        PictureEdit graphPicture2;
        PanelControl graphImagePanel;
        Label graphLabel2;
        PictureEdit graphPicture3;
        Label graphLabel3;
        TextEdit graphSenderText;
        PictureEdit graphPicture4;
        CheckEdit skipSpecialDailyTasksCheck;
        PictureEdit graphPicture5;
        Label graphLabel4;
        CheckEdit graphAuthWithoutBrowserCheck;
        Label graphLabel5;
        PictureEdit graphPicture6;
        LookUpEdit graphImageHandlingLookUp;
        XtraTabPage gmailPage;
        PanelControl gmailPanel;
        Label gmailLabel1;
        PanelControl gmailImagePanel;
        LookUpEdit gmailImageHandlingLookUp;
        Label gmailLabel2;
        PictureEdit gmailPicture1;
        PictureEdit gmailPicture2;
        PictureEdit gmailPicture3;
        Label gmailLabel3;
        TextEdit gmailSenderText;
        HyperLinkEdit gmailLink;
        Label gmailLabel4;
        PictureEdit gmailPicture4;
        SimpleButton gmailButton1;
        TextEdit gmailClientIdText;
        TextEdit gmailClientSecretText;
        Label gmailLabel5;
        PictureEdit gmailPicture5;
        PictureEdit gmailPicture6;
        SimpleButton gmailButton4;
        PictureEdit gmailPicture7;
        Label gmailLabel6;
        CheckEdit gmailCheck1;
        SimpleButton gmailCancelButton;
        Label gmailLabel7;
        CheckEdit gmailCheck2;
        Label gmailLabel8;
        CheckEdit gmailCheck3;
        SimpleButton gmailButton5;
        SimpleButton gmailButton2;
        SimpleButton gmailButton3;
        XtraTabPage imagesPage;
        GroupControl imagesGroup1;
        PictureEdit imagesPicture1;
        CheckEdit doNotSendEmptyEmailsCheck;
        PictureEdit imagesPicture2;
        CheckEdit imagesCheck2;
        PictureEdit imagesPicture3;
        TextEdit dateFormatText;
        LabelControl imagesLabel1;
        PictureEdit imagesPicture4;
        TextEdit imagesText;
        LabelControl imagesLabel2;
        SpinEdit imagesSpin1;
        LabelControl imagesLabel3;
        PictureEdit imagesPicture5;
        GroupControl imagesGroup3;
        LabelControl imagesLabel4;
        PictureEdit imagesPicture6;
        LabelControl imagesLabel5;
        SpinEdit imagesSpin2;
        PictureEdit imagesPicture7;
        LabelControl imagesLabel6;
        SpinEdit imagesSpin3;
        LabelControl imagesLabel7;
        LabelControl imagesLabel8;
        LabelControl imagesLabel9;
        PictureEdit imagesPicture8;
        LabelControl imagesLabel10;
        SpinEdit imagesSpin4;
        PictureEdit imagesPicture9;
        LabelControl imagesLabel11;
        SpinEdit imagesSpin5;
        PictureEdit imagesPicture10;
        TextEdit imagesListText;
        LabelControl imagesLabel12;
        SimpleButton imagesButton1;
        SimpleButton imagesButton2;
        SimpleButton imagesButton3;
        PictureEdit imagesPicture11;
        CheckEdit displayProductPropertiesCheck;
        Label imagesLabel13;
        PictureEdit imagesPicture12;
        PictureEdit imagesPicture13;
        PictureEdit imagesPicture14;
        Label imagesLabel14;
        Label imagesLabel15;
        TextEdit smtpPasswordText;
        CheckEdit smtpApplyToServerCheck;
        CheckEdit graphApplyToServerCheck;
        CheckEdit gmailApplyToServerCheck;
        TextEdit importFileText;
        TextEdit serverUrlText;
        TextEdit customerSiteUrlText;
        TextEdit storeUrlText;
        TextEdit licenseOptionText;
        SimpleButton okButton;
        SimpleButton cancelButton;

        /// <summary>
        /// Only stores arguments, then calls InitializeComponent last. The controls are filled
        /// later by LoadOptions on Load, so any field that changes between construction and showing
        /// still reaches the UI.
        /// </summary>
        public OptionsFrm(Form webFrm, QlmWebUtils webUtils, string queriesXmlFile, string backupFolder, string emailTemplatesFolder, string startPageName, string affiliatesPortalUrl, bool startQLMAgent, int recentOrders, int upcomingRenewals, int activeUserThreshold, SmtpSender soSmtp, SoGraphMail soGraphEmail, SoGmailApi soGmail, StringCollection commonFieldsKeys, StringCollection commonFieldsCustomers, string dateFormat, bool useAgentAsService, bool overwriteLocalEmailTemplates, bool doNotSendEmptyEmails, bool allowExpiryDateOnPermanentLicense, bool skipSpecialDailyTasks, int graphApiImageHandling, int gmailApiImageHandling, bool displayProductPropertiesInColumns)
        {
            webForm = webFrm;
            this.affiliatesPortalUrl = affiliatesPortalUrl;
            startQlmAgent = startQLMAgent;
            this.webUtils = webUtils;
            this.activeUserThreshold = activeUserThreshold;
            m_QueriesFile = queriesXmlFile;
            m_UpcomingRenewals = upcomingRenewals;
            this.recentOrders = recentOrders;
            m_BackupFolder = backupFolder;
            smtpSettings = soSmtp;
            graphMailSettings = soGraphEmail;
            gmailApiSettings = soGmail;
            // A null or empty argument keeps the format taken from StringTable in the field
            // initializer.
            if (!string.IsNullOrEmpty(dateFormat))
                this.dateFormat = dateFormat;
            commonFieldKeys = commonFieldsKeys;
            m_commonFieldsCustomers = commonFieldsCustomers;
            m_EmailTemplatesFolder = emailTemplatesFolder;
            m_StartPage = startPageName;
            this.useAgentAsService = useAgentAsService;
            this.overwriteLocalEmailTemplates = overwriteLocalEmailTemplates;
            this.doNotSendEmptyEmails = doNotSendEmptyEmails;
            this.allowExpiryDateOnPermanentLicense = allowExpiryDateOnPermanentLicense;
            this.skipSpecialDailyTasks = skipSpecialDailyTasks;
            this.graphApiImageHandling = graphApiImageHandling;
            this.gmailApiImageHandling = gmailApiImageHandling;
            this.displayProductPropertiesInColumns = displayProductPropertiesInColumns;

            InitializeComponent();
        }

        // GUI initialization
        void LoadOptions(object sender, System.EventArgs e)
        {
            // Everything runs in one try block. The first exception is written to the event log as
            // an Error and every later assignment is skipped, so the dialog still opens with only
            // the controls set before the failure.
            try
            {
                // Path.GetDirectoryName returns an empty string for a bare file name, so a value
                // such as queries.xml becomes UserDir joined with queries.xml. A path that already
                // names a folder is kept as given.
                if (string.IsNullOrEmpty(Path.GetDirectoryName(m_QueriesFile)))
                    m_QueriesFile = Path.Combine(PelreBex.TelroNex.UserDir, m_QueriesFile);
                // Empty folder settings fall back to subfolders of UserDir named by StringTable
                // entries. The resolved paths are written back to the fields before the text boxes
                // show them.
                if (string.IsNullOrEmpty(m_BackupFolder))
                    m_BackupFolder = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(484899));
                if (string.IsNullOrEmpty(m_EmailTemplatesFolder))
                    m_EmailTemplatesFolder = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(485285));


                queriesFileText.Text = m_QueriesFile;
                backupFolderText.Text = m_BackupFolder;
                emailTemplatesText.Text = m_EmailTemplatesFolder;
                affiliatesPortalText.Text = affiliatesPortalUrl;
                // This box is filled from the constructor flag, while startQlmAgentCheck further
                // down comes from application settings, so the two can differ.
                startQlmAgentOnLoadCheck.Checked = startQlmAgent;
                recentOrdersSpin.Value = recentOrders;
                upcomingRenewalsSpin.Value = m_UpcomingRenewals;
                activeUserThresholdSpin.Value = activeUserThreshold;

                // Email Alerts
                smtpServerText.Text = smtpSettings.SmtpServer;
                smtpUserText.Text = smtpSettings.LogonUser;
                smtpSenderAliasText.Text = smtpSettings.UserName;
                smtpPortText.Text = smtpSettings.SmtpPort.ToString();
                smtpSenderEmailText.Text = smtpSettings.UserEmail;
                // These three check boxes come from application settings rather than from the
                // Graph or Gmail settings objects, unlike the text boxes around them.
                graphAuthWithoutBrowserCheck.Checked = Properties.Settings.Default.GraphAuthWithoutBrowser;
                gmailCheck2.Checked = Properties.Settings.Default.GmailOption2;
                gmailCheck3.Checked = Properties.Settings.Default.GmailOption3;
                smtpCharsetText.Text = smtpSettings.Charset;
                smtpEncryptedCheck.Checked = smtpSettings.SmtpRequiresSSL;
                // Authentication shows as on exactly when a logon user is stored. Because
                // smtpAuthCheck's CheckedChanged handler is wired in InitializeComponent, this
                // assignment can raise OnBackupToggleChanged during loading. The next line then
                // sets the panel state explicitly from the same condition.
                smtpAuthCheck.Checked = !string.IsNullOrEmpty(smtpSettings.LogonUser);
                smtpPanel.Enabled = !string.IsNullOrEmpty(smtpSettings.LogonUser);

                // Graph API
                graphClientSecretText.Text = graphMailSettings.ClientSecret;
                graphClientIdText.Text = graphMailSettings.ClientID;
                graphTenantIdText.Text = graphMailSettings.TenantID;
                graphSenderText.Text = graphMailSettings.SenderEmail;

                // Gmail API
                gmailClientSecretText.Text = gmailApiSettings.ClientSecret;
                gmailClientIdText.Text = gmailApiSettings.ClientID;
                gmailSenderText.Text = gmailApiSettings.SenderEmail;
                // The Gmail enabled flag is read from the settings object, while the two other
                // Gmail check boxes above come from application settings.
                gmailCheck1.Checked = gmailApiSettings.Enabled;

                inlineImageCheck.Checked = Properties.Settings.Default.InlineImageOption1;
                inlineImageCheck2.Checked = Properties.Settings.Default.InlineImageOption2;
                imagesText.Text = Properties.Settings.Default.ImagesText;
                // EditValue is an object, so converting here gives the spin editor a decimal, the
                // type its Value uses.
                imagesSpin1.EditValue = Convert.ToDecimal(Properties.Settings.Default.ImagesValue1);

                fieldListUpdated = false;
                string commonFieldsSer = string.Empty;
                // Each key is followed by the separator, so keys Email and Company give Email,
                // separator, Company, separator, with a trailing separator. An empty collection
                // gives an empty box. A null collection throws in the foreach and lands in the
                // catch.
                foreach (string s in commonFieldKeys)
                {
                    commonFieldsSer = commonFieldsSer + s;
                    commonFieldsSer = commonFieldsSer + StringTable.GetString2(485252);
                }
                commonFieldKeysText.Text = commonFieldsSer;

                commonFieldsSer = string.Empty;
                // Built the same way as the key list above, and it also ends with a trailing
                // separator. The string is reset first so the two lists don't run together.
                foreach (string s in m_commonFieldsCustomers)
                {
                    commonFieldsSer = commonFieldsSer + s;
                    commonFieldsSer = commonFieldsSer + StringTable.GetString2(485252);
                }
                commonFieldsText.Text = commonFieldsSer;

                dateFormatText.Text = dateFormat;
                // The stored value is set before OnServiceCheckChanging is attached on the next
                // line, so loading does not go through that handler. RefreshServiceLinks, wired to
                // CheckedChanged in InitializeComponent, can still run here.
                skipDailyTasksCheck.Checked = useAgentAsService;
                skipDailyTasksCheck.EditValueChanging += new ChangingEventHandler(OnServiceCheckChanging);
                imagesCheck2.Checked = overwriteLocalEmailTemplates;
                doNotSendEmptyEmailsCheck.Checked = doNotSendEmptyEmails;
                skipSpecialDailyTasksCheck.Checked = skipSpecialDailyTasks;
                allowExpiryCheck.Checked = allowExpiryDateOnPermanentLicense;
                displayProductPropertiesCheck.Checked = displayProductPropertiesInColumns;

                // Email templates
                graphImageHandlingLookUp.EditValue = graphApiImageHandling;
                // The lookups match these ints against their data source, which
                // LoadImageHandlingOptions supplies. Without that binding the lookups have no
                // items to select.
                gmailImageHandlingLookUp.EditValue = gmailApiImageHandling;

                updateText.Text = Properties.Settings.Default.UpdateLocation;
                imagesSpin2.Value = Properties.Settings.Default.ImagesValue2;
                imagesSpin3.Value = Properties.Settings.Default.ImagesValue3;
                imagesSpin4.Value = Properties.Settings.Default.ImagesValue4;
                imagesSpin5.Value = Properties.Settings.Default.ImagesValue5;
                // string.Join puts the separator only between items, so this box has no trailing
                // separator, unlike the common-field boxes. An empty list leaves the text box
                // untouched.
                if (Properties.Settings.Default.ImagesList.Count > 0)
                    imagesListText.Text = string.Join(StringTable.GetString2(485252), Properties.Settings.Default.ImagesList.Cast<string>());

                // Read from application settings, separately from startQlmAgentOnLoadCheck, which
                // uses the constructor flag.
                startQlmAgentCheck.Checked = Properties.Settings.Default.startQLMAgent;
                agentPortSpin.Value = Properties.Settings.Default.AgentPort;
                RefreshProfileList(Properties.Settings.Default.ProfileName);
                licenseSpin.Value = Properties.Settings.Default.LicenseValue;
                // Attached last, after the checkbox already holds the stored value, so loading
                // does not raise OnStartAgentChanged.
                startQlmAgentCheck.CheckedChanged += new EventHandler(OnStartAgentChanged);
            }
            catch (Exception ex) { PelreBex.TelroNex.m_evtLog.WriteExceptionEvent(ex, StringTable.GetString2(490704), System.Diagnostics.EventLogEntryType.Error); }
        }

        /// <summary>
        /// Builds one list of two wrappers, InlineBase64 and InlineContentId, and binds that same
        /// list instance to both the Graph and the Gmail lookup with the display and value members
        /// named by StringTable. Removing PopulateLookUpColumns before adding it keeps exactly one
        /// subscription per lookup even if this method runs more than once, because removing a
        /// handler that isn't attached does nothing.
        /// </summary>
        void LoadImageHandlingOptions()
        {
            // Build the ImagesEmbeddingEnum Binding
            BindingList<ImagesEmbeddingEnumWrapper> imagesEmbeddingList = new BindingList<ImagesEmbeddingEnumWrapper>();
            imagesEmbeddingList.Add(new ImagesEmbeddingEnumWrapper(PelreBex.ImagesEmbedding.InlineBase64));
            imagesEmbeddingList.Add(new ImagesEmbeddingEnumWrapper(PelreBex.ImagesEmbedding.InlineContentId));

            // Microsoft Graph API
            graphImageHandlingLookUp.Properties.ShowHeader = false;
            graphImageHandlingLookUp.Properties.DataSource = imagesEmbeddingList;
            graphImageHandlingLookUp.Properties.DisplayMember = StringTable.GetString2(489699);
            graphImageHandlingLookUp.Properties.ValueMember = StringTable.GetString2(489674);
            graphImageHandlingLookUp.QueryPopUp -= new CancelEventHandler(PopulateLookUpColumns);
            graphImageHandlingLookUp.QueryPopUp += new CancelEventHandler(PopulateLookUpColumns);

            // Gmail API
            gmailImageHandlingLookUp.Properties.ShowHeader = false;
            gmailImageHandlingLookUp.Properties.DataSource = imagesEmbeddingList;
            gmailImageHandlingLookUp.Properties.DisplayMember = StringTable.GetString2(489699);
            gmailImageHandlingLookUp.Properties.ValueMember = StringTable.GetString2(489674);
            gmailImageHandlingLookUp.QueryPopUp -= new CancelEventHandler(PopulateLookUpColumns);
            gmailImageHandlingLookUp.QueryPopUp += new CancelEventHandler(PopulateLookUpColumns);
        }

        /// <summary>
        /// Runs on QueryPopUp, before a lookup's drop-down opens. Columns are regenerated from the
        /// data source on every opening, and the column named by the StringTable entry is hidden
        /// after each rebuild, so it never appears however often the list is opened.
        /// </summary>
        void PopulateLookUpColumns(object sender, CancelEventArgs e)
        {
            LookUpEdit lookUpEdit = sender as LookUpEdit;
            lookUpEdit.Properties.PopulateColumns();
            lookUpEdit.Properties.Columns[StringTable.GetString2(568669)].Visible = false;
        }

        /// <summary>
        /// Builds the form in code. It creates the controls, adds eight pages to tabControl in the
        /// order general, dashboard, folders, advanced, agent, graph, gmail and images, places each
        /// control with fixed Bounds and wires its handlers, and hooks Load to LoadOptions. The
        /// field name of a button does not tell what it does; the handler attached to it here
        /// decides that. Layout is suspended while controls are added and resumed without forcing a
        /// layout pass. The tab control spans y 0 to 600, OK sits at y 610 to 632 and Cancel at y
        /// 638 to 660, so both fit inside the client height of 686.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            openFileDialog = new OpenFileDialog();
            folderBrowserDialog = new FolderBrowserDialog();
            toolTip = new ToolTip(components);
            tabControl = new XtraTabControl();
            generalPage = new XtraTabPage();
            smtpGroup = new GroupControl();
            smtpServerText = new TextEdit();
            smtpPortText = new TextEdit();
            smtpSenderEmailText = new TextEdit();
            smtpSenderAliasText = new TextEdit();
            smtpCharsetText = new TextEdit();
            smtpEncryptedCheck = new CheckEdit();
            smtpAuthCheck = new CheckEdit();
            smtpPanel = new PanelControl();
            smtpUserText = new TextEdit();
            smtpPasswordText = new TextEdit();
            smtpApplyToServerCheck = new CheckEdit();
            smtpTestButton = new SimpleButton();
            smtpButton2 = new SimpleButton();
            dashboardPage = new XtraTabPage();
            recentOrdersSpin = new SpinEdit();
            upcomingRenewalsSpin = new SpinEdit();
            activeUserThresholdSpin = new SpinEdit();
            allowExpiryCheck = new CheckEdit();
            displayProductPropertiesCheck = new CheckEdit();
            doNotSendEmptyEmailsCheck = new CheckEdit();
            imagesCheck2 = new CheckEdit();
            skipSpecialDailyTasksCheck = new CheckEdit();
            foldersPage = new XtraTabPage();
            queriesFileText = new TextEdit();
            queriesFileButton = new SimpleButton();
            backupFolderText = new TextEdit();
            backupFolderButton = new SimpleButton();
            emailTemplatesText = new TextEdit();
            emailTemplatesButton = new SimpleButton();
            importFileText = new TextEdit();
            imagesButton3 = new SimpleButton();
            advancedPage = new XtraTabPage();
            affiliatesPortalText = new TextEdit();
            serverUrlText = new TextEdit();
            customerSiteUrlText = new TextEdit();
            storeUrlText = new TextEdit();
            commonFieldKeysText = new TextEdit();
            commonFieldsText = new TextEdit();
            dateFormatText = new TextEdit();
            advancedLinkLabel = new LinkLabel();
            documentationLink = new HyperLinkEdit();
            agentPage = new XtraTabPage();
            startQlmAgentCheck = new CheckEdit();
            startQlmAgentOnLoadCheck = new CheckEdit();
            skipDailyTasksCheck = new CheckEdit();
            licenseLabel1 = new LabelControl();
            agentPortSpin = new SpinEdit();
            licenseLabel2 = new LabelControl();
            licenseLookUp = new LookUpEdit();
            licenseLabel3 = new LabelControl();
            licenseSpin = new SpinEdit();
            licenseButton = new SimpleButton();
            licenseLabel4 = new LabelControl();
            licenseLinkLabel1 = new LinkLabel();
            licenseLinkLabel2 = new LinkLabel();
            licenseOptionText = new TextEdit();
            updateText = new TextEdit();
            updateButton = new SimpleButton();
            gmailCancelButton = new SimpleButton();
            graphPage = new XtraTabPage();
            graphTenantIdText = new TextEdit();
            graphClientIdText = new TextEdit();
            graphClientSecretText = new TextEdit();
            graphSenderText = new TextEdit();
            graphAuthWithoutBrowserCheck = new CheckEdit();
            graphImageHandlingLookUp = new LookUpEdit();
            graphApplyToServerCheck = new CheckEdit();
            aboutButton = new SimpleButton();
            gmailButton4 = new SimpleButton();
            smtpButton3 = new SimpleButton();
            graphLink = new HyperLinkEdit();
            gmailPage = new XtraTabPage();
            gmailClientIdText = new TextEdit();
            gmailClientSecretText = new TextEdit();
            gmailSenderText = new TextEdit();
            gmailCheck1 = new CheckEdit();
            gmailCheck2 = new CheckEdit();
            gmailCheck3 = new CheckEdit();
            gmailImageHandlingLookUp = new LookUpEdit();
            gmailApplyToServerCheck = new CheckEdit();
            gmailButton1 = new SimpleButton();
            gmailButton2 = new SimpleButton();
            gmailButton3 = new SimpleButton();
            gmailButton5 = new SimpleButton();
            gmailLink = new HyperLinkEdit();
            imagesPage = new XtraTabPage();
            inlineImageCheck = new CheckEdit();
            inlineImageCheck2 = new CheckEdit();
            imagesText = new TextEdit();
            imagesSpin1 = new SpinEdit();
            imagesSpin2 = new SpinEdit();
            imagesSpin3 = new SpinEdit();
            imagesSpin4 = new SpinEdit();
            imagesSpin5 = new SpinEdit();
            imagesListText = new TextEdit();
            imagesButton1 = new SimpleButton();
            imagesButton2 = new SimpleButton();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            SuspendLayout();
            tabControl.Name = "tabControl";
            tabControl.Bounds = new System.Drawing.Rectangle(0, 0, 660, 600);
            Controls.Add(tabControl);
            generalPage.Name = "generalPage";
            tabControl.TabPages.Add(generalPage);
            smtpGroup.Name = "smtpGroup";
            smtpGroup.Bounds = new System.Drawing.Rectangle(12, 12, 600, 348);
            generalPage.Controls.Add(smtpGroup);
            smtpServerText.Name = "smtpServerText";
            smtpServerText.Leave += TrimSmtpServer;
            smtpServerText.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            smtpGroup.Controls.Add(smtpServerText);
            smtpPortText.Name = "smtpPortText";
            smtpPortText.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            smtpGroup.Controls.Add(smtpPortText);
            smtpSenderEmailText.Name = "smtpSenderEmailText";
            smtpSenderEmailText.Leave += TrimSmtpFrom;
            smtpSenderEmailText.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            smtpGroup.Controls.Add(smtpSenderEmailText);
            smtpSenderAliasText.Name = "smtpSenderAliasText";
            smtpSenderAliasText.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            smtpGroup.Controls.Add(smtpSenderAliasText);
            smtpCharsetText.Name = "smtpCharsetText";
            smtpCharsetText.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            smtpGroup.Controls.Add(smtpCharsetText);
            smtpEncryptedCheck.Name = "smtpEncryptedCheck";
            smtpEncryptedCheck.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            smtpGroup.Controls.Add(smtpEncryptedCheck);
            smtpAuthCheck.Name = "smtpAuthCheck";
            smtpAuthCheck.CheckedChanged += OnBackupToggleChanged;
            smtpAuthCheck.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            smtpGroup.Controls.Add(smtpAuthCheck);
            smtpPanel.Name = "smtpPanel";
            smtpPanel.Bounds = new System.Drawing.Rectangle(12, 208, 600, 96);
            smtpGroup.Controls.Add(smtpPanel);
            smtpUserText.Name = "smtpUserText";
            smtpUserText.Leave += TrimSmtpUser;
            smtpUserText.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            smtpPanel.Controls.Add(smtpUserText);
            smtpPasswordText.Name = "smtpPasswordText";
            smtpPasswordText.Leave += TrimSmtpPassword;
            smtpPasswordText.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            smtpPanel.Controls.Add(smtpPasswordText);
            smtpApplyToServerCheck.Name = "smtpApplyToServerCheck";
            smtpApplyToServerCheck.Bounds = new System.Drawing.Rectangle(12, 312, 360, 22);
            smtpGroup.Controls.Add(smtpApplyToServerCheck);
            smtpTestButton.Name = "smtpTestButton";
            smtpTestButton.Click += OnTestConnectionClick;
            smtpTestButton.Bounds = new System.Drawing.Rectangle(12, 340, 360, 22);
            smtpGroup.Controls.Add(smtpTestButton);
            smtpButton2.Name = "smtpButton2";
            smtpButton2.Click += LoadSmtpSettings;
            smtpButton2.Bounds = new System.Drawing.Rectangle(12, 368, 360, 22);
            smtpGroup.Controls.Add(smtpButton2);
            dashboardPage.Name = "dashboardPage";
            tabControl.TabPages.Add(dashboardPage);
            recentOrdersSpin.Name = "recentOrdersSpin";
            recentOrdersSpin.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            dashboardPage.Controls.Add(recentOrdersSpin);
            upcomingRenewalsSpin.Name = "upcomingRenewalsSpin";
            upcomingRenewalsSpin.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            dashboardPage.Controls.Add(upcomingRenewalsSpin);
            activeUserThresholdSpin.Name = "activeUserThresholdSpin";
            activeUserThresholdSpin.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            dashboardPage.Controls.Add(activeUserThresholdSpin);
            allowExpiryCheck.Name = "allowExpiryCheck";
            allowExpiryCheck.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            dashboardPage.Controls.Add(allowExpiryCheck);
            displayProductPropertiesCheck.Name = "displayProductPropertiesCheck";
            displayProductPropertiesCheck.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            dashboardPage.Controls.Add(displayProductPropertiesCheck);
            doNotSendEmptyEmailsCheck.Name = "doNotSendEmptyEmailsCheck";
            doNotSendEmptyEmailsCheck.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            dashboardPage.Controls.Add(doNotSendEmptyEmailsCheck);
            imagesCheck2.Name = "imagesCheck2";
            imagesCheck2.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            dashboardPage.Controls.Add(imagesCheck2);
            skipSpecialDailyTasksCheck.Name = "skipSpecialDailyTasksCheck";
            skipSpecialDailyTasksCheck.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            dashboardPage.Controls.Add(skipSpecialDailyTasksCheck);
            foldersPage.Name = "foldersPage";
            tabControl.TabPages.Add(foldersPage);
            queriesFileText.Name = "queriesFileText";
            queriesFileText.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            foldersPage.Controls.Add(queriesFileText);
            queriesFileButton.Name = "queriesFileButton";
            queriesFileButton.Click += OnBrowseQueriesXmlClick;
            queriesFileButton.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            foldersPage.Controls.Add(queriesFileButton);
            backupFolderText.Name = "backupFolderText";
            backupFolderText.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            foldersPage.Controls.Add(backupFolderText);
            backupFolderButton.Name = "backupFolderButton";
            backupFolderButton.Click += OnBrowseBackupFolderClick;
            backupFolderButton.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            foldersPage.Controls.Add(backupFolderButton);
            emailTemplatesText.Name = "emailTemplatesText";
            emailTemplatesText.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            foldersPage.Controls.Add(emailTemplatesText);
            emailTemplatesButton.Name = "emailTemplatesButton";
            emailTemplatesButton.Click += OnBrowseEmailTemplatesClick;
            emailTemplatesButton.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            foldersPage.Controls.Add(emailTemplatesButton);
            importFileText.Name = "importFileText";
            importFileText.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            foldersPage.Controls.Add(importFileText);
            imagesButton3.Name = "imagesButton3";
            imagesButton3.Click += OnBrowseImportFileClick;
            imagesButton3.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            foldersPage.Controls.Add(imagesButton3);
            advancedPage.Name = "advancedPage";
            tabControl.TabPages.Add(advancedPage);
            affiliatesPortalText.Name = "affiliatesPortalText";
            affiliatesPortalText.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            advancedPage.Controls.Add(affiliatesPortalText);
            serverUrlText.Name = "serverUrlText";
            serverUrlText.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            advancedPage.Controls.Add(serverUrlText);
            customerSiteUrlText.Name = "customerSiteUrlText";
            customerSiteUrlText.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            advancedPage.Controls.Add(customerSiteUrlText);
            storeUrlText.Name = "storeUrlText";
            storeUrlText.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            advancedPage.Controls.Add(storeUrlText);
            commonFieldKeysText.Name = "commonFieldKeysText";
            commonFieldKeysText.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            advancedPage.Controls.Add(commonFieldKeysText);
            commonFieldsText.Name = "commonFieldsText";
            commonFieldsText.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            advancedPage.Controls.Add(commonFieldsText);
            dateFormatText.Name = "dateFormatText";
            dateFormatText.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            advancedPage.Controls.Add(dateFormatText);
            advancedLinkLabel.Name = "advancedLinkLabel";
            advancedLinkLabel.LinkClicked += OnDocumentationLinkClicked;
            advancedLinkLabel.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            advancedPage.Controls.Add(advancedLinkLabel);
            documentationLink.Name = "documentationLink";
            documentationLink.OpenLink += OnOpenWebsiteLink;
            documentationLink.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
            advancedPage.Controls.Add(documentationLink);
            agentPage.Name = "agentPage";
            tabControl.TabPages.Add(agentPage);
            startQlmAgentCheck.Name = "startQlmAgentCheck";
            startQlmAgentCheck.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            agentPage.Controls.Add(startQlmAgentCheck);
            startQlmAgentOnLoadCheck.Name = "startQlmAgentOnLoadCheck";
            startQlmAgentOnLoadCheck.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            agentPage.Controls.Add(startQlmAgentOnLoadCheck);
            skipDailyTasksCheck.Name = "skipDailyTasksCheck";
            skipDailyTasksCheck.CheckedChanged += RefreshServiceLinks;
            skipDailyTasksCheck.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            agentPage.Controls.Add(skipDailyTasksCheck);
            licenseLabel1.Name = "licenseLabel1";
            licenseLabel1.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            agentPage.Controls.Add(licenseLabel1);
            agentPortSpin.Name = "agentPortSpin";
            agentPortSpin.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            agentPage.Controls.Add(agentPortSpin);
            licenseLabel2.Name = "licenseLabel2";
            licenseLabel2.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            agentPage.Controls.Add(licenseLabel2);
            licenseLookUp.Name = "licenseLookUp";
            licenseLookUp.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            agentPage.Controls.Add(licenseLookUp);
            licenseLabel3.Name = "licenseLabel3";
            licenseLabel3.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            agentPage.Controls.Add(licenseLabel3);
            licenseSpin.Name = "licenseSpin";
            licenseSpin.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
            agentPage.Controls.Add(licenseSpin);
            licenseButton.Name = "licenseButton";
            licenseButton.Click += ReclaimFloatingLicense;
            licenseButton.Bounds = new System.Drawing.Rectangle(12, 264, 360, 22);
            agentPage.Controls.Add(licenseButton);
            licenseLabel4.Name = "licenseLabel4";
            licenseLabel4.Bounds = new System.Drawing.Rectangle(12, 292, 360, 22);
            agentPage.Controls.Add(licenseLabel4);
            licenseLinkLabel1.Name = "licenseLinkLabel1";
            licenseLinkLabel1.LinkClicked += OnStartServiceLinkClicked;
            licenseLinkLabel1.Bounds = new System.Drawing.Rectangle(12, 320, 360, 22);
            agentPage.Controls.Add(licenseLinkLabel1);
            licenseLinkLabel2.Name = "licenseLinkLabel2";
            licenseLinkLabel2.LinkClicked += OnStopServiceLinkClicked;
            licenseLinkLabel2.Bounds = new System.Drawing.Rectangle(12, 348, 360, 22);
            agentPage.Controls.Add(licenseLinkLabel2);
            licenseOptionText.Name = "licenseOptionText";
            licenseOptionText.Bounds = new System.Drawing.Rectangle(12, 376, 360, 22);
            agentPage.Controls.Add(licenseOptionText);
            updateText.Name = "updateText";
            updateText.Bounds = new System.Drawing.Rectangle(12, 404, 360, 22);
            agentPage.Controls.Add(updateText);
            updateButton.Name = "updateButton";
            updateButton.Click += CheckUpdateStatus;
            updateButton.Bounds = new System.Drawing.Rectangle(12, 432, 360, 22);
            agentPage.Controls.Add(updateButton);
            gmailCancelButton.Name = "gmailCancelButton";
            gmailCancelButton.Click += OnStartServiceClick;
            gmailCancelButton.Bounds = new System.Drawing.Rectangle(12, 460, 360, 22);
            agentPage.Controls.Add(gmailCancelButton);
            graphPage.Name = "graphPage";
            tabControl.TabPages.Add(graphPage);
            graphTenantIdText.Name = "graphTenantIdText";
            graphTenantIdText.Leave += TrimGraphClientId;
            graphTenantIdText.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            graphPage.Controls.Add(graphTenantIdText);
            graphClientIdText.Name = "graphClientIdText";
            graphClientIdText.Leave += TrimGraphMailbox;
            graphClientIdText.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            graphPage.Controls.Add(graphClientIdText);
            graphClientSecretText.Name = "graphClientSecretText";
            graphClientSecretText.Leave += TrimGraphClientSecret;
            graphClientSecretText.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            graphPage.Controls.Add(graphClientSecretText);
            graphSenderText.Name = "graphSenderText";
            graphSenderText.Leave += TrimGraphRecipient;
            graphSenderText.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            graphPage.Controls.Add(graphSenderText);
            graphAuthWithoutBrowserCheck.Name = "graphAuthWithoutBrowserCheck";
            graphAuthWithoutBrowserCheck.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            graphPage.Controls.Add(graphAuthWithoutBrowserCheck);
            graphImageHandlingLookUp.Name = "graphImageHandlingLookUp";
            graphImageHandlingLookUp.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            graphPage.Controls.Add(graphImageHandlingLookUp);
            graphApplyToServerCheck.Name = "graphApplyToServerCheck";
            graphApplyToServerCheck.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            graphPage.Controls.Add(graphApplyToServerCheck);
            aboutButton.Name = "aboutButton";
            aboutButton.Click += SendGraphMailClick;
            aboutButton.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            graphPage.Controls.Add(aboutButton);
            gmailButton4.Name = "gmailButton4";
            gmailButton4.Click += ToggleGraphSecretMask;
            gmailButton4.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
            graphPage.Controls.Add(gmailButton4);
            smtpButton3.Name = "smtpButton3";
            smtpButton3.Click += LoadGraphSettings;
            smtpButton3.Bounds = new System.Drawing.Rectangle(12, 264, 360, 22);
            graphPage.Controls.Add(smtpButton3);
            graphLink.Name = "graphLink";
            graphLink.OpenLink += OnOpenSupportLink;
            graphLink.Bounds = new System.Drawing.Rectangle(12, 292, 360, 22);
            graphPage.Controls.Add(graphLink);
            gmailPage.Name = "gmailPage";
            tabControl.TabPages.Add(gmailPage);
            gmailClientIdText.Name = "gmailClientIdText";
            gmailClientIdText.Leave += TrimGmailClientId;
            gmailClientIdText.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            gmailPage.Controls.Add(gmailClientIdText);
            gmailClientSecretText.Name = "gmailClientSecretText";
            gmailClientSecretText.Leave += TrimGmailClientSecret;
            gmailClientSecretText.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            gmailPage.Controls.Add(gmailClientSecretText);
            gmailSenderText.Name = "gmailSenderText";
            gmailSenderText.Leave += TrimGmailSender;
            gmailSenderText.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            gmailPage.Controls.Add(gmailSenderText);
            gmailCheck1.Name = "gmailCheck1";
            gmailCheck1.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            gmailPage.Controls.Add(gmailCheck1);
            gmailCheck2.Name = "gmailCheck2";
            gmailCheck2.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            gmailPage.Controls.Add(gmailCheck2);
            gmailCheck3.Name = "gmailCheck3";
            gmailCheck3.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            gmailPage.Controls.Add(gmailCheck3);
            gmailImageHandlingLookUp.Name = "gmailImageHandlingLookUp";
            gmailImageHandlingLookUp.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            gmailPage.Controls.Add(gmailImageHandlingLookUp);
            gmailApplyToServerCheck.Name = "gmailApplyToServerCheck";
            gmailApplyToServerCheck.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            gmailPage.Controls.Add(gmailApplyToServerCheck);
            gmailButton1.Name = "gmailButton1";
            gmailButton1.Click += SendGmailClick;
            gmailButton1.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
            gmailPage.Controls.Add(gmailButton1);
            gmailButton2.Name = "gmailButton2";
            gmailButton2.Click += LoadCredentialsFile;
            gmailButton2.Bounds = new System.Drawing.Rectangle(12, 264, 360, 22);
            gmailPage.Controls.Add(gmailButton2);
            gmailButton3.Name = "gmailButton3";
            gmailButton3.Click += ToggleGmailSecretMask;
            gmailButton3.Bounds = new System.Drawing.Rectangle(12, 292, 360, 22);
            gmailPage.Controls.Add(gmailButton3);
            gmailButton5.Name = "gmailButton5";
            gmailButton5.Click += LoadGmailSettings;
            gmailButton5.Bounds = new System.Drawing.Rectangle(12, 320, 360, 22);
            gmailPage.Controls.Add(gmailButton5);
            gmailLink.Name = "gmailLink";
            gmailLink.OpenLink += OpenHelpLink;
            gmailLink.Bounds = new System.Drawing.Rectangle(12, 348, 360, 22);
            gmailPage.Controls.Add(gmailLink);
            imagesPage.Name = "imagesPage";
            tabControl.TabPages.Add(imagesPage);
            inlineImageCheck.Name = "inlineImageCheck";
            inlineImageCheck.Bounds = new System.Drawing.Rectangle(12, 12, 360, 22);
            imagesPage.Controls.Add(inlineImageCheck);
            inlineImageCheck2.Name = "inlineImageCheck2";
            inlineImageCheck2.Bounds = new System.Drawing.Rectangle(12, 40, 360, 22);
            imagesPage.Controls.Add(inlineImageCheck2);
            imagesText.Name = "imagesText";
            imagesText.Bounds = new System.Drawing.Rectangle(12, 68, 360, 22);
            imagesPage.Controls.Add(imagesText);
            imagesSpin1.Name = "imagesSpin1";
            imagesSpin1.Bounds = new System.Drawing.Rectangle(12, 96, 360, 22);
            imagesPage.Controls.Add(imagesSpin1);
            imagesSpin2.Name = "imagesSpin2";
            imagesSpin2.Bounds = new System.Drawing.Rectangle(12, 124, 360, 22);
            imagesPage.Controls.Add(imagesSpin2);
            imagesSpin3.Name = "imagesSpin3";
            imagesSpin3.Bounds = new System.Drawing.Rectangle(12, 152, 360, 22);
            imagesPage.Controls.Add(imagesSpin3);
            imagesSpin4.Name = "imagesSpin4";
            imagesSpin4.Bounds = new System.Drawing.Rectangle(12, 180, 360, 22);
            imagesPage.Controls.Add(imagesSpin4);
            imagesSpin5.Name = "imagesSpin5";
            imagesSpin5.Bounds = new System.Drawing.Rectangle(12, 208, 360, 22);
            imagesPage.Controls.Add(imagesSpin5);
            imagesListText.Name = "imagesListText";
            imagesListText.Bounds = new System.Drawing.Rectangle(12, 236, 360, 22);
            imagesPage.Controls.Add(imagesListText);
            imagesButton1.Name = "imagesButton1";
            imagesButton1.Click += CheckKeyStatus;
            imagesButton1.Bounds = new System.Drawing.Rectangle(12, 264, 360, 22);
            imagesPage.Controls.Add(imagesButton1);
            imagesButton2.Name = "imagesButton2";
            imagesButton2.Click += CheckLicenseStatus;
            imagesButton2.Bounds = new System.Drawing.Rectangle(12, 292, 360, 22);
            imagesPage.Controls.Add(imagesButton2);
            okButton.Name = "okButton";
            okButton.Click += OnOkClick;
            okButton.Bounds = new System.Drawing.Rectangle(12, 610, 360, 22);
            Controls.Add(okButton);
            cancelButton.Name = "cancelButton";
            cancelButton.Click += OnCancelClick;
            cancelButton.Bounds = new System.Drawing.Rectangle(12, 638, 360, 22);
            Controls.Add(cancelButton);
            Load += LoadOptions;
            ClientSize = new System.Drawing.Size(680, 686);
            Name = "OptionsFrm";
            ResumeLayout(false);
        }
    }
}
