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
        /// <summary>
        /// Profile manager is created with the form instance; no member shown here reads it.
        /// </summary>
        WebServiceProfileMgr webServiceProfileMgr = new WebServiceProfileMgr();
        string affiliatesPortalUrl = string.Empty;
        bool isInitialized;
        string m_UserDir = string.Empty;
        string m_QueriesFile = string.Empty;
        string m_BackupFolder = string.Empty;
        string m_EmailTemplatesFolder = string.Empty;
        string emptyString2 = string.Empty;
        string m_StartPage = string.Empty;
        string emptyString3 = string.Empty;
        /// <summary>
        /// Default culture string, kept as is; nothing shown here replaces it from a constructor
        /// argument.
        /// </summary>
        string m_Culture = StringTable.GetString2(485098);
        bool startQlmAgent = true;
        int recentOrders = 20;
        int m_UpcomingRenewals = 20;
        int activeUserThreshold = 5;
        SmtpSender smtpSettings;
        SoGraphMail graphMailSettings;
        SoGmailApi gmailApiSettings;
        StringCollection commonFieldKeys;
        StringCollection m_commonFieldsCustomers;
        /// <summary>
        /// Default date format, used only when the caller passes a null or empty format.
        /// </summary>
        string dateFormat = StringTable.GetString2(485092);
        bool useAgentAsService;
        bool overwriteLocalEmailTemplates = true;
        bool doNotSendEmptyEmails;
        bool skipSpecialDailyTasks;
        bool allowExpiryDateOnPermanentLicense;
        /// <summary>
        /// Image handling choices start at 1 and are bound as the EditValue of the lookups, so they
        /// must match a ValueMember value in the embedding list or the lookup shows no selection.
        /// </summary>
        int graphApiImageHandling = 1;
        int gmailApiImageHandling = 1;
        bool displayProductPropertiesInColumns; // Used by ConsultLicenses webpage
        Form webForm;
        QlmWebUtils webUtils;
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

        /// <summary>
        /// Only copies the arguments into fields and builds the controls; the controls are filled
        /// later by LoadOptions, so no field set here reaches the UI before that handler runs.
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
            // An empty or null format keeps the built-in default instead of blanking the date
            // format box.
            if (!string.IsNullOrEmpty(dateFormat))
                this.dateFormat = dateFormat;
            // The two collections are kept by reference, not copied; LoadOptions enumerates them,
            // so null here ends up as an exception logged by LoadOptions.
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

            // Runs after all fields are set so that any handler wired by the designer sees the
            // caller's values rather than the defaults.
            InitializeComponent();
        }

        // GUI initialization
        void LoadOptions(object sender, System.EventArgs e)
        {
            // Any failure while filling controls is written to the event log and the form still
            // opens, possibly with only part of its controls filled.
            try
            {
                // A bare file name with no directory is resolved against the user folder; a path
                // that already has a directory is left unchanged.
                if (string.IsNullOrEmpty(Path.GetDirectoryName(m_QueriesFile)))
                    m_QueriesFile = Path.Combine(PelreBex.TelroNex.UserDir, m_QueriesFile);
                // Empty backup and template folders fall back to fixed subfolders of the user
                // folder, so the boxes never show an empty path on load.
                if (string.IsNullOrEmpty(m_BackupFolder))
                    m_BackupFolder = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(484899));
                if (string.IsNullOrEmpty(m_EmailTemplatesFolder))
                    m_EmailTemplatesFolder = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(485285));

                // Limit size of text to maximum size.
                QlmPasswordTextBox.LimitPasswordText(this);

                queriesFileText.Text = m_QueriesFile;
                backupFolderText.Text = m_BackupFolder;
                emailTemplatesText.Text = m_EmailTemplatesFolder;
                affiliatesPortalText.Text = affiliatesPortalUrl;
                startQlmAgentOnLoadCheck.Checked = startQlmAgent;
                recentOrdersSpin.Value = recentOrders;
                upcomingRenewalsSpin.Value = m_UpcomingRenewals;
                activeUserThresholdSpin.Value = activeUserThreshold;

                // Email Alerts
                smtpServerText.Text = smtpSettings.Server;
                smtpUserText.Text = smtpSettings.UserName;
                smtpSenderAliasText.Text = smtpSettings.SenderAlias;
                // Port is shown as text; whatever code saves it must parse it back into a number.
                smtpPortText.Text = smtpSettings.Port.ToString();
                smtpSenderEmailText.Text = smtpSettings.SenderEmail;
                graphAuthWithoutBrowserCheck.Checked = Properties.Settings.Default.GraphAuthWithoutBrowser;
                gmailCheck2.Checked = Properties.Settings.Default.GmailOption2;
                gmailCheck3.Checked = Properties.Settings.Default.GmailOption3;
                smtpCharsetText.Text = smtpSettings.Charset;
                smtpEncryptedCheck.Checked = smtpSettings.Encrypted;
                smtpAuthCheck.Checked = smtpSettings.Authenticate;
                // The credentials panel is only editable when SMTP authentication is on; it
                // mirrors the stored flag at load.
                smtpPanel.Enabled = smtpSettings.Authenticate;

                // Graph API
                graphClientSecretText.Text = graphMailSettings.clientSecret;
                graphClientIdText.Text = graphMailSettings.clientId;
                graphTenantIdText.Text = graphMailSettings.tenantId;
                graphSenderText.Text = graphMailSettings.sender;

                // Gmail API
                gmailClientSecretText.Text = gmailApiSettings.clientSecret;
                gmailClientIdText.Text = gmailApiSettings.clientId;
                gmailSenderText.Text = gmailApiSettings.sender;
                gmailCheck1.Checked = gmailApiSettings.enabled;

                inlineImageCheck.Checked = Properties.Settings.Default.InlineImageOption1;
                inlineImageCheck2.Checked = Properties.Settings.Default.InlineImageOption2;
                imagesText.Text = Properties.Settings.Default.ImagesText;
                // The stored setting is converted to decimal because SpinEdit.EditValue is
                // decimal-based.
                imagesSpin1.EditValue = Convert.ToDecimal(Properties.Settings.Default.ImagesValue1);

                // Reset before the field boxes are filled so that loading them is not counted as a
                // user edit.
                fieldListUpdated = false;
                string commonFieldsSer = string.Empty;
                // Each key is followed by the separator, including the last one, so the text ends
                // with a trailing separator. For example, keys A and B with separator ";" give
                // "A;B;".
                foreach (string s in commonFieldKeys)
                {
                    commonFieldsSer = commonFieldsSer + s;
                    commonFieldsSer = commonFieldsSer + StringTable.GetString2(485252);
                }
                commonFieldKeysText.Text = commonFieldsSer;

                // The same buffer is reused for the customer fields, so it must be cleared first
                // or the customer box would repeat the key list.
                commonFieldsSer = string.Empty;
                foreach (string s in m_commonFieldsCustomers)
                {
                    commonFieldsSer = commonFieldsSer + s;
                    commonFieldsSer = commonFieldsSer + StringTable.GetString2(485252);
                }
                commonFieldsText.Text = commonFieldsSer;

                dateFormatText.Text = dateFormat;
                skipDailyTasksCheck.Checked = useAgentAsService;
                // The handler is attached after Checked is set, so loading the stored value does
                // not raise it; moving this line above the assignment would make loading look like
                // a user change.
                skipDailyTasksCheck.EditValueChanging += new ChangingEventHandler(OnServiceCheckChanging);
                imagesCheck2.Checked = overwriteLocalEmailTemplates;
                doNotSendEmptyEmailsCheck.Checked = doNotSendEmptyEmails;
                skipSpecialDailyTasksCheck.Checked = skipSpecialDailyTasks;
                allowExpiryCheck.Checked = allowExpiryDateOnPermanentLicense;
                displayProductPropertiesCheck.Checked = displayProductPropertiesInColumns;

                // Email templates
                graphImageHandlingLookUp.EditValue = graphApiImageHandling;
                gmailImageHandlingLookUp.EditValue = gmailApiImageHandling;

                updateText.Text = Properties.Settings.Default.UpdateLocation;
                imagesSpin2.Value = Properties.Settings.Default.ImagesValue2;
                imagesSpin3.Value = Properties.Settings.Default.ImagesValue3;
                imagesSpin4.Value = Properties.Settings.Default.ImagesValue4;
                imagesSpin5.Value = Properties.Settings.Default.ImagesValue5;
                // The box is left as the designer set it when the list is empty; otherwise the
                // items are joined with the same separator as the field lists, without a trailing
                // one.
                if (Properties.Settings.Default.ImagesList.Count > 0)
                    imagesListText.Text = string.Join(StringTable.GetString2(485252), Properties.Settings.Default.ImagesList.Cast<string>());

                startQlmAgentCheck.Checked = Properties.Settings.Default.StartQlmAgent;
                agentPortSpin.Value = Properties.Settings.Default.AgentPort;
                SelectLicenseType(Properties.Settings.Default.LicenseType);
                licenseSpin.Value = Properties.Settings.Default.LicenseValue;
                // Attached last, after the checkbox already holds the stored value, so loading
                // does not raise OnFormLoad.
                startQlmAgentCheck.CheckedChanged += new EventHandler(OnFormLoad);
            }
            catch (Exception ex) { EventLog.WriteEntry(PelreBex.TelroNex.m_evtLog, ex, EventLogEntryType.Error, StringTable.GetString2(490704)); }
        }

        /// <summary>
        /// Both lookups share one list of the two embedding modes, so adding a mode here offers it
        /// for Graph and Gmail alike.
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
            // Removing the handler before adding it keeps it attached only once if this method
            // runs more than once.
            graphImageHandlingLookUp.QueryPopUp -= new CancelEventHandler(ValidateLookUpEdit);
            graphImageHandlingLookUp.QueryPopUp += new CancelEventHandler(ValidateLookUpEdit);

            // Gmail API
            gmailImageHandlingLookUp.Properties.ShowHeader = false;
            gmailImageHandlingLookUp.Properties.DataSource = imagesEmbeddingList;
            gmailImageHandlingLookUp.Properties.DisplayMember = StringTable.GetString2(489699);
            gmailImageHandlingLookUp.Properties.ValueMember = StringTable.GetString2(489674);
            gmailImageHandlingLookUp.QueryPopUp -= new CancelEventHandler(ValidateLookUpEdit);
            gmailImageHandlingLookUp.QueryPopUp += new CancelEventHandler(ValidateLookUpEdit);
        }

        /// <summary>
        /// Columns are generated on every popup from the bound wrapper type, and one generated
        /// column is then hidden; the sender must be a LookUpEdit bound to a source that has that
        /// column, or the lookup fails.
        /// </summary>
        void ValidateLookUpEdit(object sender, CancelEventArgs e)
        {
            LookUpEdit lookUpEdit = sender as LookUpEdit;
            lookUpEdit.Properties.PopulateColumns();
            lookUpEdit.Properties.Columns[StringTable.GetString2(568669)].Visible = false;
        }
    }
}
