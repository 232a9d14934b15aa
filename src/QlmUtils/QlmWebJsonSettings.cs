/*
 * Holds a large, flat set of configuration values as public read-write properties, with no
 * methods, validation or events of its own. The first group stores values in private fields behind
 * expression-bodied accessors, so strings there start as null, nullable dates as null, lists as
 * null, numbers as zero and flags as false. The second group uses auto-properties, and their
 * strings start as String.Empty instead. Callers can fill and read the object in any order,
 * because no property reads or changes another. The two groups keep separate storage, so a value
 * set on one property never shows up on a similarly named property elsewhere in the class.
 */
using System;

namespace QlmUtils
{
    /// <summary>
    /// Only the implicit public parameterless constructor exists, so a new instance has every
    /// member at its default until a caller assigns it. There is no base class, interface, clone or
    /// merge member. Copying settings from one instance to another therefore means assigning each
    /// property in turn. A list or collection copied that way is shared by both instances, not
    /// duplicated.
    /// </summary>
    public class QlmWebJsonSettings
    {
        /// <summary>
        /// None of the backing fields has an initializer, so each starts at the CLR default: a
        /// string here is null, not empty. For example, on a new instance LastField.Length throws
        /// NullReferenceException, while ActAttemptsColumns.Length, from the auto-property group,
        /// returns 0. Code that reads both groups has to handle the two kinds of "unset"
        /// differently.
        /// </summary>
        private string lastField;
        private string lastOperator;
        private string productsXmlFile;
        private string queriesXmlFile;
        /// <summary>
        /// Nullable, so a new instance reports HasValue == false rather than holding a real date.
        /// Reading .Value before any assignment throws InvalidOperationException, so readers test
        /// HasValue or use GetValueOrDefault(). The non-nullable DateTime properties in the
        /// auto-property group cannot express "unset" this way.
        /// </summary>
        private DateTime? lastSynchronizationDate;
        private string sqlDateFieldFormat;
        private string sqlDateValueFormat;
        private string sqlDateTimeFormat;
        /// <summary>
        /// Like every bool field here, this starts as false. A reader cannot tell "explicitly
        /// turned off" apart from "never assigned".
        /// </summary>
        private bool createLicenseXml;
        private string sqlDateQuote;
        private string dbEngine;
        private string sqlCustomDateQuote;
        /// <summary>
        /// Stored exactly as assigned: the setter does not trim it, check its length or transform
        /// it. A new instance holds null here, so any code that derives key bytes from this value
        /// must handle null before encoding it.
        /// </summary>
        private string communicationEncryptionKey;
        private bool showQueryDetails;
        private bool upgradeConfig;
        private bool upgradeDb;
        private bool enableBeta;
        private string lastCustomersField;
        private bool lastCustomersSearchAll;
        /// <summary>
        /// A double rather than an int, so fractional periods survive a round trip: assigning 0.5
        /// reads back 0.5. The int day counts elsewhere in the class hold only whole days. The
        /// value defaults to 0.0, and negative values are stored as given.
        /// </summary>
        private double maintenancePlanPeriodInDays;
        private bool startQLMAgent;
        private string skinSearches;
        private bool upgradeUserData;
        private string currentView;
        private string lastCustomersOperator;
        /// <summary>
        /// Independent of communicationEncryptionKey. Assigning one key leaves the other unchanged,
        /// and both start as null.
        /// </summary>
        private string adminEncryptionKey;
        private string currentViewType;
        /// <summary>
        /// Plain int counts with no range check. They are zero on a new instance, and negative
        /// numbers are stored and returned unchanged.
        /// </summary>
        private int recentOrders;
        private int upcomingMaintenanceRenewals;
        private string issueLicenseDefaultProduct;
        private bool issueLicenseDefaultGeneric;
        private bool issueLicenseDefaultMaintenancePlan;
        private string issueLicenseDefaultFeatures;
        /// <summary>
        /// The issue-license numeric defaults all start at 0. A form that copies them straight into
        /// its controls would therefore show zero activations, keys and floating seats until they
        /// are assigned.
        /// </summary>
        private int issueLicenseDefaultActivations;
        private int issueLicenseDefaultNumberOfKeys;
        private int issueLicenseDefaultFloating;
        private string issueLicenseDefaultAffiliate;
        private string issueLicenseDefaultDuration;
        /// <summary>
        /// Nullable here, while ExpiryDate, LicExpiryDate and TrialExpDate in the auto-property
        /// group are plain DateTime. Only this one can report "no expiry chosen" through HasValue
        /// == false.
        /// </summary>
        private DateTime? issueLicenseDefaultExpiryDate;
        private string issueLicenseDefaultUserData;
        private string issueLicenseDefaultComment;
        private string issueLicenseDefaultEmail;
        private bool issueLicenseDefaultEmailCheck;
        private bool skipLicenseValidationForHostedServers;
        private string issueLicenseDefaultLicenseModel;
        private string issueLicenseDefaultCustomProperties;
        private string issueLicenseDefaultOrganization;
        private string issueLicenseDefaultEngine;
        private int issueLicenseDefaultSettingsTemplateID;
        private string smtpUserName;
        private string smtpUserEmail;
        private string smtpServer;
        /// <summary>
        /// The setter stores any int, including the default 0 and numbers outside the 0–65535 span
        /// that TCP ports use. For example, assigning 70000 reads back 70000.
        /// </summary>
        private int smtpPort;
        private string smtpLogonUser;
        /// <summary>
        /// Held as an ordinary string, like every other field, and returned unchanged by its
        /// getter. It is independent of SmtpPassword in the auto-property group.
        /// </summary>
        private string smtpLogonPassword;
        private bool smtpRequiresSSL;
        private bool smtpEnabled;
        private bool applySMTPSettingsToServer;
        private string currentQuery;
        /// <summary>
        /// This flag and enableAllBackupsPreviousState are two separate fields. Nothing in this
        /// class copies one into the other, so saving and restoring the earlier state is left to
        /// whatever code sets both.
        /// </summary>
        private bool enableAllBackups;
        private bool enableAllBackupsPreviousState;
        private string backupFolder;
        private int backupErrorThreshold;
        private string backupAdminEmails;
        private bool backupSaveCompressed;
        private bool backupEnableBatchBackup;
        /// <summary>
        /// Defaults to 0. Arithmetic such as dividing a row total by this batch size raises
        /// DivideByZeroException until a positive value has been assigned.
        /// </summary>
        private int backupBatchSize;
        /// <summary>
        /// Bare ints whose names carry no unit; this class neither scales nor checks them.
        /// </summary>
        private int delayBetweenBackups;
        private int delayBetweenCompares;
        /// <summary>
        /// Window position and size are kept as strings in this group. The auto-property group
        /// holds EmailFormLocation and EmailFormSize as Point and Size structs, so any parsing or
        /// formatting between the two shapes happens outside this class.
        /// </summary>
        private string eventLogFormLocation;
        private string eventLogFormSize;
        private string issueLicenseFormLocation;
        private string issueLicenseFormSize;
        private string editLicenseFormLocation;
        private string editLicenseFormSize;
        private string optionsWebServiceFrmClientSize;
        private string illegalComputersLocation;
        private string illegalComputersFormSize;
        private string activationAttemptsLocation;
        private string activationAttemptsFormSize;
        private string scheduledTasksFormSize;
        private string scheduledTasksFormLocation;
        /// <summary>
        /// Nullable, unlike the int generateKeyDuration next to it. The date and the duration are
        /// separate values, and neither is derived from the other.
        /// </summary>
        private DateTime? generateKeyDate;
        private int generateKeyDuration;
        private string generateKeyFeatures;
        private string generateKeyLicenseType;
        private int generateKeyNumKeys;
        private string generateKeyProduct;
        private int generateKeySeats;
        private string generateKeyEngine;
        private string emailTemplatesFolder;
        private string emailDateFormat;
        private string featuresSeparatorInEmails;
        /// <summary>
        /// An int of milliseconds tops out at 2,147,483,647, which is a little under 25 days.
        /// Passing it to TimeSpan.FromMilliseconds(1500), for example, yields 1.5 seconds.
        /// </summary>
        private int delayBetweenBatchEmailSendsInMilliseconds;
        private bool doNotSendEmptyEmails;
        private string htmlEditor;
        private bool overwriteLocalEmailTemplate;
        private bool showReadOnlyEmailTemplates;
        private bool mailBccUserGroupOwner;
        private bool mailSendOnePerCustomer;
        /// <summary>
        /// Independent of EmailAccountProvider and BackupEmailAccountProvider in the auto-property
        /// group. The three ints share no storage, and all three start at 0.
        /// </summary>
        private int emailProvider;
        private string emailFrmGeometry;
        private string defaultLicenseModelWithExpiry;
        private string defaultLicenseFileName;
        private string defaultProductPropertiesFileName;
        private string defaultOrderStatus;
        private bool showNoneUserGroupInUserAccounts;
        private int tableBackupTimeout;
        private bool printShowDetails;
        private bool printAutoExpandDetails;
        /// <summary>
        /// Separate from ActiveUserThreshold in the auto-property group, and starts at 0.
        /// </summary>
        private int analyticsActiveCustomerThreshold;
        /// <summary>
        /// Null on a new instance, so calling Add through the getter throws NullReferenceException
        /// until a list is assigned. After assignment, the getter returns that same List instance.
        /// Changes made through it, or by the caller that passed it in, are changes to the stored
        /// setting.
        /// </summary>
        private System.Collections.Generic.List<string> filterCommonFields;
        private System.Collections.Generic.List<string> filterCommonFieldsCustomer;
        private bool internalUse;
        private int lastEventLogFilter;
        private int lastAuditTrailFilter;
        private int lastAuditTrailCategoryFilter;
        private int lastIllegalComputersFilter;
        private int lastActivationAttemptsFilter;
        /// <summary>
        /// Both ends of this range are nullable, and no check relates them. From may be later than
        /// To, and either one may be missing, so a caller building a date filter has to handle each
        /// case.
        /// </summary>
        private DateTime? archiveLicenseFrom;
        private DateTime? archiveLicenseTo;
        private bool archiveLicenseRevoked;
        private bool archiveLicenseExpiredTrials;
        /// <summary>
        /// Day count as a plain int, 0 by default. It is stored without any lower or upper bound.
        /// </summary>
        private int archiveLicenseExpiredDays;
        private bool archiveLicenseLimitDateRange;
        private bool archiveLicenseSelectedRows;
        private bool useAgentAsService;
        private bool doNotShowAgentServiceWarningAgain;
        private bool enableCloudFloatingLicenseReclamation;
        /// <summary>
        /// Minutes as an int. TimeSpan.FromMinutes(15), for example, is 900 seconds. Neither this
        /// threshold nor the timer frequency below is checked against the other.
        /// </summary>
        private int cloudFloatingLicenseInactivityThresholdInMinutes;
        private string defaultLicenseServerProfile;
        private int cloudFloatingLicenseTimerFrequencyInMinutes;
        private bool allowExpiryDateOnPermanentLicense;
        /// <summary>
        /// A string rather than a number, so a reader must parse values such as "9" or "9.75".
        /// Calling float.Parse on the null default throws ArgumentNullException.
        /// </summary>
        private string systemFontSize;
        private string lastSavedLicenseFilename;

        private string microsoftGraphApiClientID;
        private string microsoftGraphApiTenantID;
        /// <summary>
        /// Kept as a plain string field and returned unchanged. It is independent of
        /// GraphMailAccessSecret in the auto-property group.
        /// </summary>
        private string microsoftGraphApiClientSecret;
        private string microsoftGraphApiSenderEmail;
        private int microsoftGraphApiImageHandling;
        private bool applyMicrosoftGraphApiSettingsToServer;

        private string gmailApiClientID;
        /// <summary>
        /// Independent of GmailAccessSecret in the auto-property group. Assigning one does not
        /// change the other.
        /// </summary>
        private string gmailApiClientSecret;
        private string gmailApiSenderEmail;
        private int gmailApiImageHandling;
        private bool gmailApiUseServiceAccount;
        private bool applyGmailApiSettingsToServer;

        private bool skipSpecialDailyTasks;
        private int userDataEditor;
        /// <summary>
        /// No Uri parsing or format check happens on assignment. Any text, including null, is
        /// stored.
        /// </summary>
        private string qlmPortalUrl;
        private string qlmConnectionString;
        /// <summary>
        /// Kept as text. An ordinal string comparison orders "10.0" before "9.0", whereas
        /// System.Version comparison orders them the other way.
        /// </summary>
        private string engineVersion;

        private string editLicenseFrmGeometry;
        private string createLicenseFrmGeometry;
        private string siteFrmGeometry;
        private string globalSearchFormGeometry;
        private string bulkUpdateFrmGeometry;
        private string auditTrailFrmGeometry;

        private string serverUpgradeRequestTicketVersion;

        /// <summary>
        /// The last-value, checked and match-type sets below do not line up one to one. Comment and
        /// UserData have a flag and a match type but no last-value string. The match types also
        /// name Customer where the other two sets name Email.
        /// </summary>
        private string globalSearchLastEmail;
        private string globalSearchLastIPAddress;
        private string globalSearchLastActivationKey;
        private string globalSearchLastInstallID;
        private string globalSearchLastComputerID;
        private string globalSearchLastComputerName;
        private string globalSearchLastFullName;
        private string globalSearchLastCompany;

        private bool globalSearchEmailChecked;
        private bool globalSearchFullNameChecked;
        private bool globalSearchCompanyChecked;
        private bool globalSearchActivationKeyChecked;
        private bool globalSearchComputerIDChecked;
        private bool globalSearchComputerNameChecked;
        private bool globalSearchIPAddressChecked;
        private bool globalSearchInstallIDChecked;
        private bool globalSearchCommentChecked;
        private bool globalSearchUserDataChecked;

        /// <summary>
        /// Match types are bare ints, 0 by default. Any int is stored, including values that no
        /// search mode uses.
        /// </summary>
        private int globalSearchMatchTypeCustomer;
        private int globalSearchMatchTypeCompany;
        private int globalSearchMatchTypeComputerID;
        private int globalSearchMatchTypeIPAddress;
        private int globalSearchMatchTypeComment;
        private int globalSearchMatchTypeFullName;
        private int globalSearchMatchTypeActivationKey;
        private int globalSearchMatchTypeComputerName;
        private int globalSearchMatchTypeInstallID;
        private int globalSearchMatchTypeUserData;

        /// <summary>
        /// Counts and day windows for the status indicators are independent ints with no range
        /// check, all 0 on a new instance.
        /// </summary>
        private int statusIconScheduledTasks_MaxErrors;
        private int statusIconScheduledTasks_LastDays;

        private int statusIconWindowsEventLog_MaxErrors;
        private int statusIconWindowsEventLog_LastDays;
        /// <summary>
        /// Event IDs are held as text, so "7" and "07" are different entries. Comparing against a
        /// numeric ID needs a conversion. Like the other lists, this one is null until assigned and
        /// is shared by reference afterwards.
        /// </summary>
        private System.Collections.Generic.List<string> statusIconWindowsEventLog_SkipEventIDs;

        private string lastEventViewerLayout;
        private string lastAuditTrailLayout;
        private string lastActivationAttemptsLayout;
        private string lastIllegalComputersLayout;

        /// <summary>
        /// These flags and options are separate from AdvancedFilterByProduct,
        /// AdvancedFilterByMajorVersion, AdvancedFeatureMatchOption and the related properties in
        /// the auto-property group. Setting one group leaves the other at its own value.
        /// </summary>
        private bool advancedFilterFormEnforceProduct;
        private bool advancedFilterFormEnforceMajorVersion;
        private bool advancedFilterFormEnforceMinorVersion;
        private int advancedFilterFormFeatureMatchOptions;
        private string advancedFilterFormProduct;
        private int advancedFilterFormMergeResultOptions;
        private string advancedFilterFormSelectedFeatures;
        private string advancedFilterFormSelectedProductProperties;
        private bool advancedFilterFormUseCurrentActiveSearch;
        private int advancedFilterFormProductPropertyMatchOptions;

        private bool displayProductPropertiesInColumns;

        private bool enableClientLanguageDetection;

        /// <summary>
        /// Each accessor in this block reads or writes its field directly, with no validation,
        /// notification or side effect. A value read back always equals the last value written,
        /// including null.
        /// </summary>
        public string LastField { get => lastField; set => lastField = value; }
        public string LastOperator { get => lastOperator; set => lastOperator = value; }
        public string ProductsXmlFile { get => productsXmlFile; set => productsXmlFile = value; }
        public string QueriesXmlFile { get => queriesXmlFile; set => queriesXmlFile = value; }
        /// <summary>
        /// Separate from LastSyncTime in the auto-property group. That one is a non-nullable
        /// DateTime, while this one can report no value at all.
        /// </summary>
        public DateTime? LastSynchronizationDate { get => lastSynchronizationDate; set => lastSynchronizationDate = value; }
        public string SqlDateFieldFormat { get => sqlDateFieldFormat; set => sqlDateFieldFormat = value; }
        public string SqlDateValueFormat { get => sqlDateValueFormat; set => sqlDateValueFormat = value; }
        public string SqlDateTimeFormat { get => sqlDateTimeFormat; set => sqlDateTimeFormat = value; }
        public bool CreateLicenseXml { get => createLicenseXml; set => createLicenseXml = value; }
        public string SqlDateQuote { get => sqlDateQuote; set => sqlDateQuote = value; }
        public string DbEngine { get => dbEngine; set => dbEngine = value; }
        public string SqlCustomDateQuote { get => sqlCustomDateQuote; set => sqlCustomDateQuote = value; }
        public string CommunicationEncryptionKey { get => communicationEncryptionKey; set => communicationEncryptionKey = value; }
        public bool ShowQueryDetails { get => showQueryDetails; set => showQueryDetails = value; }
        public bool UpgradeConfig { get => upgradeConfig; set => upgradeConfig = value; }
        public bool UpgradeDb { get => upgradeDb; set => upgradeDb = value; }
        public bool EnableBeta { get => enableBeta; set => enableBeta = value; }
        public string LastCustomersField { get => lastCustomersField; set => lastCustomersField = value; }
        public bool LastCustomersSearchAll { get => lastCustomersSearchAll; set => lastCustomersSearchAll = value; }
        public double MaintenancePlanPeriodInDays { get => maintenancePlanPeriodInDays; set => maintenancePlanPeriodInDays = value; }
        public bool StartQLMAgent { get => startQLMAgent; set => startQLMAgent = value; }
        public string SkinSearches { get => skinSearches; set => skinSearches = value; }
        public bool UpgradeUserData { get => upgradeUserData; set => upgradeUserData = value; }
        public string CurrentView { get => currentView; set => currentView = value; }
        public string LastCustomersOperator { get => lastCustomersOperator; set => lastCustomersOperator = value; }
        public string AdminEncryptionKey { get => adminEncryptionKey; set => adminEncryptionKey = value; }
        public string CurrentViewType { get => currentViewType; set => currentViewType = value; }
        public int RecentOrders { get => recentOrders; set => recentOrders = value; }
        public int UpcomingMaintenanceRenewals { get => upcomingMaintenanceRenewals; set => upcomingMaintenanceRenewals = value; }
        public string IssueLicenseDefaultProduct { get => issueLicenseDefaultProduct; set => issueLicenseDefaultProduct = value; }
        public bool IssueLicenseDefaultGeneric { get => issueLicenseDefaultGeneric; set => issueLicenseDefaultGeneric = value; }
        public bool IssueLicenseDefaultMaintenancePlan { get => issueLicenseDefaultMaintenancePlan; set => issueLicenseDefaultMaintenancePlan = value; }
        public string IssueLicenseDefaultFeatures { get => issueLicenseDefaultFeatures; set => issueLicenseDefaultFeatures = value; }
        public int IssueLicenseDefaultActivations { get => issueLicenseDefaultActivations; set => issueLicenseDefaultActivations = value; }
        public int IssueLicenseDefaultNumberOfKeys { get => issueLicenseDefaultNumberOfKeys; set => issueLicenseDefaultNumberOfKeys = value; }
        public int IssueLicenseDefaultFloating { get => issueLicenseDefaultFloating; set => issueLicenseDefaultFloating = value; }
        public string IssueLicenseDefaultAffiliate { get => issueLicenseDefaultAffiliate; set => issueLicenseDefaultAffiliate = value; }
        /// <summary>
        /// The duration is text here, while GenerateKeyDuration and ExpiryDuration are ints and
        /// LicExpiryDuration is text again. Each one is stored independently.
        /// </summary>
        public string IssueLicenseDefaultDuration { get => issueLicenseDefaultDuration; set => issueLicenseDefaultDuration = value; }
        public DateTime? IssueLicenseDefaultExpiryDate { get => issueLicenseDefaultExpiryDate; set => issueLicenseDefaultExpiryDate = value; }
        public string IssueLicenseDefaultUserData { get => issueLicenseDefaultUserData; set => issueLicenseDefaultUserData = value; }
        public string IssueLicenseDefaultComment { get => issueLicenseDefaultComment; set => issueLicenseDefaultComment = value; }
        public string IssueLicenseDefaultEmail { get => issueLicenseDefaultEmail; set => issueLicenseDefaultEmail = value; }
        public bool IssueLicenseDefaultEmailCheck { get => issueLicenseDefaultEmailCheck; set => issueLicenseDefaultEmailCheck = value; }
        public bool SkipLicenseValidationForHostedServers { get => skipLicenseValidationForHostedServers; set => skipLicenseValidationForHostedServers = value; }
        public string IssueLicenseDefaultLicenseModel { get => issueLicenseDefaultLicenseModel; set => issueLicenseDefaultLicenseModel = value; }
        public string IssueLicenseDefaultCustomProperties { get => issueLicenseDefaultCustomProperties; set => issueLicenseDefaultCustomProperties = value; }
        public string IssueLicenseDefaultOrganization { get => issueLicenseDefaultOrganization; set => issueLicenseDefaultOrganization = value; }
        public string IssueLicenseDefaultEngine { get => issueLicenseDefaultEngine; set => issueLicenseDefaultEngine = value; }
        public int IssueLicenseDefaultSettingsTemplateID { get => issueLicenseDefaultSettingsTemplateID; set => issueLicenseDefaultSettingsTemplateID = value; }
        public string SmtpUserName { get => smtpUserName; set => smtpUserName = value; }
        public string SmtpUserEmail { get => smtpUserEmail; set => smtpUserEmail = value; }
        public string SmtpServer { get => smtpServer; set => smtpServer = value; }
        public int SmtpPort { get => smtpPort; set => smtpPort = value; }
        public string SmtpLogonUser { get => smtpLogonUser; set => smtpLogonUser = value; }
        public string SmtpLogonPassword { get => smtpLogonPassword; set => smtpLogonPassword = value; }
        public bool SmtpRequiresSSL { get => smtpRequiresSSL; set => smtpRequiresSSL = value; }
        public bool SmtpEnabled { get => smtpEnabled; set => smtpEnabled = value; }
        public bool ApplySMTPSettingsToServer { get => applySMTPSettingsToServer; set => applySMTPSettingsToServer = value; }
        public string CurrentQuery { get => currentQuery; set => currentQuery = value; }
        public bool EnableAllBackups { get => enableAllBackups; set => enableAllBackups = value; }
        public bool EnableAllBackupsPreviousState { get => enableAllBackupsPreviousState; set => enableAllBackupsPreviousState = value; }
        public string BackupFolder { get => backupFolder; set => backupFolder = value; }
        public int BackupErrorThreshold { get => backupErrorThreshold; set => backupErrorThreshold = value; }
        public string BackupAdminEmails { get => backupAdminEmails; set => backupAdminEmails = value; }
        public bool BackupSaveCompressed { get => backupSaveCompressed; set => backupSaveCompressed = value; }
        public bool BackupEnableBatchBackup { get => backupEnableBatchBackup; set => backupEnableBatchBackup = value; }
        public int BackupBatchSize { get => backupBatchSize; set => backupBatchSize = value; }
        public int DelayBetweenBackups { get => delayBetweenBackups; set => delayBetweenBackups = value; }
        public int DelayBetweenCompares { get => delayBetweenCompares; set => delayBetweenCompares = value; }
        public string EventLogFormLocation { get => eventLogFormLocation; set => eventLogFormLocation = value; }
        public string EventLogFormSize { get => eventLogFormSize; set => eventLogFormSize = value; }
        public string IssueLicenseFormLocation { get => issueLicenseFormLocation; set => issueLicenseFormLocation = value; }
        public string IssueLicenseFormSize { get => issueLicenseFormSize; set => issueLicenseFormSize = value; }
        public string EditLicenseFormLocation { get => editLicenseFormLocation; set => editLicenseFormLocation = value; }
        public string EditLicenseFormSize { get => editLicenseFormSize; set => editLicenseFormSize = value; }
        public string OptionsWebServiceFrmClientSize { get => optionsWebServiceFrmClientSize; set => optionsWebServiceFrmClientSize = value; }
        public string IllegalComputersLocation { get => illegalComputersLocation; set => illegalComputersLocation = value; }
        public string IllegalComputersFormSize { get => illegalComputersFormSize; set => illegalComputersFormSize = value; }
        public string ActivationAttemptsLocation { get => activationAttemptsLocation; set => activationAttemptsLocation = value; }
        public string ActivationAttemptsFormSize { get => activationAttemptsFormSize; set => activationAttemptsFormSize = value; }
        public string ScheduledTasksFormSize { get => scheduledTasksFormSize; set => scheduledTasksFormSize = value; }
        public string ScheduledTasksFormLocation { get => scheduledTasksFormLocation; set => scheduledTasksFormLocation = value; }
        public DateTime? GenerateKeyDate { get => generateKeyDate; set => generateKeyDate = value; }
        public int GenerateKeyDuration { get => generateKeyDuration; set => generateKeyDuration = value; }
        public string GenerateKeyFeatures { get => generateKeyFeatures; set => generateKeyFeatures = value; }
        public string GenerateKeyLicenseType { get => generateKeyLicenseType; set => generateKeyLicenseType = value; }
        public int GenerateKeyNumKeys { get => generateKeyNumKeys; set => generateKeyNumKeys = value; }
        public string GenerateKeyProduct { get => generateKeyProduct; set => generateKeyProduct = value; }
        public int GenerateKeySeats { get => generateKeySeats; set => generateKeySeats = value; }
        public string GenerateKeyEngine { get => generateKeyEngine; set => generateKeyEngine = value; }
        public string EmailTemplatesFolder { get => emailTemplatesFolder; set => emailTemplatesFolder = value; }
        public string EmailDateFormat { get => emailDateFormat; set => emailDateFormat = value; }
        public string FeaturesSeparatorInEmails { get => featuresSeparatorInEmails; set => featuresSeparatorInEmails = value; }
        public int DelayBetweenBatchEmailSendsInMilliseconds { get => delayBetweenBatchEmailSendsInMilliseconds; set => delayBetweenBatchEmailSendsInMilliseconds = value; }
        public bool DoNotSendEmptyEmails { get => doNotSendEmptyEmails; set => doNotSendEmptyEmails = value; }
        public string HtmlEditor { get => htmlEditor; set => htmlEditor = value; }
        public bool OverwriteLocalEmailTemplate { get => overwriteLocalEmailTemplate; set => overwriteLocalEmailTemplate = value; }
        public bool ShowReadOnlyEmailTemplates { get => showReadOnlyEmailTemplates; set => showReadOnlyEmailTemplates = value; }
        public bool MailBccUserGroupOwner { get => mailBccUserGroupOwner; set => mailBccUserGroupOwner = value; }
        public bool MailSendOnePerCustomer { get => mailSendOnePerCustomer; set => mailSendOnePerCustomer = value; }
        public int EmailProvider { get => emailProvider; set => emailProvider = value; }
        public string EmailFrmGeometry { get => emailFrmGeometry; set => emailFrmGeometry = value; }
        public string DefaultLicenseModelWithExpiry { get => defaultLicenseModelWithExpiry; set => defaultLicenseModelWithExpiry = value; }
        public string DefaultLicenseFileName { get => defaultLicenseFileName; set => defaultLicenseFileName = value; }
        public string DefaultProductPropertiesFileName { get => defaultProductPropertiesFileName; set => defaultProductPropertiesFileName = value; }
        public string DefaultOrderStatus { get => defaultOrderStatus; set => defaultOrderStatus = value; }
        public bool ShowNoneUserGroupInUserAccounts { get => showNoneUserGroupInUserAccounts; set => showNoneUserGroupInUserAccounts = value; }
        public int TableBackupTimeout { get => tableBackupTimeout; set => tableBackupTimeout = value; }
        public bool PrintShowDetails { get => printShowDetails; set => printShowDetails = value; }
        public bool PrintAutoExpandDetails { get => printAutoExpandDetails; set => printAutoExpandDetails = value; }
        public int AnalyticsActiveCustomerThreshold { get => analyticsActiveCustomerThreshold; set => analyticsActiveCustomerThreshold = value; }
        /// <summary>
        /// A List&lt;string&gt;, while CommonFields and CustomerCommonFields in the auto-property
        /// group are StringCollection. Moving values between them means copying element by element,
        /// because the types are not assignable to each other.
        /// </summary>
        public System.Collections.Generic.List<string> FilterCommonFields { get => filterCommonFields; set => filterCommonFields = value; }
        public System.Collections.Generic.List<string> FilterCommonFieldsCustomer { get => filterCommonFieldsCustomer; set => filterCommonFieldsCustomer = value; }
        public bool InternalUse { get => internalUse; set => internalUse = value; }
        public int LastEventLogFilter { get => lastEventLogFilter; set => lastEventLogFilter = value; }
        public int LastAuditTrailFilter { get => lastAuditTrailFilter; set => lastAuditTrailFilter = value; }
        public int LastAuditTrailCategoryFilter { get => lastAuditTrailCategoryFilter; set => lastAuditTrailCategoryFilter = value; }
        public int LastIllegalComputersFilter { get => lastIllegalComputersFilter; set => lastIllegalComputersFilter = value; }
        public int LastActivationAttemptsFilter { get => lastActivationAttemptsFilter; set => lastActivationAttemptsFilter = value; }
        public DateTime? ArchiveLicenseFrom { get => archiveLicenseFrom; set => archiveLicenseFrom = value; }
        public DateTime? ArchiveLicenseTo { get => archiveLicenseTo; set => archiveLicenseTo = value; }
        public bool ArchiveLicenseRevoked { get => archiveLicenseRevoked; set => archiveLicenseRevoked = value; }
        public bool ArchiveLicenseExpiredTrials { get => archiveLicenseExpiredTrials; set => archiveLicenseExpiredTrials = value; }
        public int ArchiveLicenseExpiredDays { get => archiveLicenseExpiredDays; set => archiveLicenseExpiredDays = value; }
        public bool ArchiveLicenseLimitDateRange { get => archiveLicenseLimitDateRange; set => archiveLicenseLimitDateRange = value; }
        public bool ArchiveLicenseSelectedRows { get => archiveLicenseSelectedRows; set => archiveLicenseSelectedRows = value; }
        public bool UseAgentAsService { get => useAgentAsService; set => useAgentAsService = value; }
        public bool DoNotShowAgentServiceWarningAgain { get => doNotShowAgentServiceWarningAgain; set => doNotShowAgentServiceWarningAgain = value; }
        public bool EnableCloudFloatingLicenseReclamation { get => enableCloudFloatingLicenseReclamation; set => enableCloudFloatingLicenseReclamation = value; }
        public int CloudFloatingLicenseInactivityThresholdInMinutes { get => cloudFloatingLicenseInactivityThresholdInMinutes; set => cloudFloatingLicenseInactivityThresholdInMinutes = value; }
        public string DefaultLicenseServerProfile { get => defaultLicenseServerProfile; set => defaultLicenseServerProfile = value; }
        public int CloudFloatingLicenseTimerFrequencyInMinutes { get => cloudFloatingLicenseTimerFrequencyInMinutes; set => cloudFloatingLicenseTimerFrequencyInMinutes = value; }
        public bool AllowExpiryDateOnPermanentLicense { get => allowExpiryDateOnPermanentLicense; set => allowExpiryDateOnPermanentLicense = value; }
        public string SystemFontSize { get => systemFontSize; set => systemFontSize = value; }
        public string LastSavedLicenseFilename { get => lastSavedLicenseFilename; set => lastSavedLicenseFilename = value; }
        public string MicrosoftGraphApiClientID { get => microsoftGraphApiClientID; set => microsoftGraphApiClientID = value; }
        public string MicrosoftGraphApiTenantID { get => microsoftGraphApiTenantID; set => microsoftGraphApiTenantID = value; }
        public string MicrosoftGraphApiClientSecret { get => microsoftGraphApiClientSecret; set => microsoftGraphApiClientSecret = value; }
        public string MicrosoftGraphApiSenderEmail { get => microsoftGraphApiSenderEmail; set => microsoftGraphApiSenderEmail = value; }
        public int MicrosoftGraphApiImageHandling { get => microsoftGraphApiImageHandling; set => microsoftGraphApiImageHandling = value; }
        public bool ApplyMicrosoftGraphApiSettingsToServer { get => applyMicrosoftGraphApiSettingsToServer; set => applyMicrosoftGraphApiSettingsToServer = value; }
        public string GmailApiClientID { get => gmailApiClientID; set => gmailApiClientID = value; }
        public string GmailApiClientSecret { get => gmailApiClientSecret; set => gmailApiClientSecret = value; }
        public string GmailApiSenderEmail { get => gmailApiSenderEmail; set => gmailApiSenderEmail = value; }
        public int GmailApiImageHandling { get => gmailApiImageHandling; set => gmailApiImageHandling = value; }
        public bool GmailApiUseServiceAccount { get => gmailApiUseServiceAccount; set => gmailApiUseServiceAccount = value; }
        public bool ApplyGmailApiSettingsToServer { get => applyGmailApiSettingsToServer; set => applyGmailApiSettingsToServer = value; }
        public bool SkipSpecialDailyTasks { get => skipSpecialDailyTasks; set => skipSpecialDailyTasks = value; }
        public int UserDataEditor { get => userDataEditor; set => userDataEditor = value; }
        public string QlmPortalUrl { get => qlmPortalUrl; set => qlmPortalUrl = value; }
        public string QlmConnectionString { get => qlmConnectionString; set => qlmConnectionString = value; }
        public string EngineVersion { get => engineVersion; set => engineVersion = value; }
        public string EditLicenseFrmGeometry { get => editLicenseFrmGeometry; set => editLicenseFrmGeometry = value; }
        public string CreateLicenseFrmGeometry { get => createLicenseFrmGeometry; set => createLicenseFrmGeometry = value; }
        public string SiteFrmGeometry { get => siteFrmGeometry; set => siteFrmGeometry = value; }
        public string GlobalSearchFormGeometry { get => globalSearchFormGeometry; set => globalSearchFormGeometry = value; }
        public string BulkUpdateFrmGeometry { get => bulkUpdateFrmGeometry; set => bulkUpdateFrmGeometry = value; }
        public string AuditTrailFrmGeometry { get => auditTrailFrmGeometry; set => auditTrailFrmGeometry = value; }
        public string ServerUpgradeRequestTicketVersion { get => serverUpgradeRequestTicketVersion; set => serverUpgradeRequestTicketVersion = value; }
        public string GlobalSearchLastEmail { get => globalSearchLastEmail; set => globalSearchLastEmail = value; }
        public string GlobalSearchLastIPAddress { get => globalSearchLastIPAddress; set => globalSearchLastIPAddress = value; }
        public string GlobalSearchLastActivationKey { get => globalSearchLastActivationKey; set => globalSearchLastActivationKey = value; }
        public string GlobalSearchLastInstallID { get => globalSearchLastInstallID; set => globalSearchLastInstallID = value; }
        public string GlobalSearchLastComputerID { get => globalSearchLastComputerID; set => globalSearchLastComputerID = value; }
        public string GlobalSearchLastComputerName { get => globalSearchLastComputerName; set => globalSearchLastComputerName = value; }
        public string GlobalSearchLastFullName { get => globalSearchLastFullName; set => globalSearchLastFullName = value; }
        public string GlobalSearchLastCompany { get => globalSearchLastCompany; set => globalSearchLastCompany = value; }
        public bool GlobalSearchEmailChecked { get => globalSearchEmailChecked; set => globalSearchEmailChecked = value; }
        public bool GlobalSearchFullNameChecked { get => globalSearchFullNameChecked; set => globalSearchFullNameChecked = value; }
        public bool GlobalSearchCompanyChecked { get => globalSearchCompanyChecked; set => globalSearchCompanyChecked = value; }
        public bool GlobalSearchActivationKeyChecked { get => globalSearchActivationKeyChecked; set => globalSearchActivationKeyChecked = value; }
        public bool GlobalSearchComputerIDChecked { get => globalSearchComputerIDChecked; set => globalSearchComputerIDChecked = value; }
        public bool GlobalSearchComputerNameChecked { get => globalSearchComputerNameChecked; set => globalSearchComputerNameChecked = value; }
        public bool GlobalSearchIPAddressChecked { get => globalSearchIPAddressChecked; set => globalSearchIPAddressChecked = value; }
        public bool GlobalSearchInstallIDChecked { get => globalSearchInstallIDChecked; set => globalSearchInstallIDChecked = value; }
        public bool GlobalSearchCommentChecked { get => globalSearchCommentChecked; set => globalSearchCommentChecked = value; }
        public bool GlobalSearchUserDataChecked { get => globalSearchUserDataChecked; set => globalSearchUserDataChecked = value; }
        public int GlobalSearchMatchTypeCustomer { get => globalSearchMatchTypeCustomer; set => globalSearchMatchTypeCustomer = value; }
        public int GlobalSearchMatchTypeCompany { get => globalSearchMatchTypeCompany; set => globalSearchMatchTypeCompany = value; }
        public int GlobalSearchMatchTypeComputerID { get => globalSearchMatchTypeComputerID; set => globalSearchMatchTypeComputerID = value; }
        public int GlobalSearchMatchTypeIPAddress { get => globalSearchMatchTypeIPAddress; set => globalSearchMatchTypeIPAddress = value; }
        public int GlobalSearchMatchTypeComment { get => globalSearchMatchTypeComment; set => globalSearchMatchTypeComment = value; }
        public int GlobalSearchMatchTypeFullName { get => globalSearchMatchTypeFullName; set => globalSearchMatchTypeFullName = value; }
        public int GlobalSearchMatchTypeActivationKey { get => globalSearchMatchTypeActivationKey; set => globalSearchMatchTypeActivationKey = value; }
        public int GlobalSearchMatchTypeComputerName { get => globalSearchMatchTypeComputerName; set => globalSearchMatchTypeComputerName = value; }
        public int GlobalSearchMatchTypeInstallID { get => globalSearchMatchTypeInstallID; set => globalSearchMatchTypeInstallID = value; }
        public int GlobalSearchMatchTypeUserData { get => globalSearchMatchTypeUserData; set => globalSearchMatchTypeUserData = value; }
        public int StatusIconScheduledTasks_MaxErrors { get => statusIconScheduledTasks_MaxErrors; set => statusIconScheduledTasks_MaxErrors = value; }
        public int StatusIconScheduledTasks_LastDays { get => statusIconScheduledTasks_LastDays; set => statusIconScheduledTasks_LastDays = value; }
        public int StatusIconWindowsEventLog_MaxErrors { get => statusIconWindowsEventLog_MaxErrors; set => statusIconWindowsEventLog_MaxErrors = value; }
        public int StatusIconWindowsEventLog_LastDays { get => statusIconWindowsEventLog_LastDays; set => statusIconWindowsEventLog_LastDays = value; }
        /// <summary>
        /// Separate from IgnoredEventLogEntries, a StringCollection in the auto-property group.
        /// Both start as null.
        /// </summary>
        public System.Collections.Generic.List<string> StatusIconWindowsEventLog_SkipEventIDs { get => statusIconWindowsEventLog_SkipEventIDs; set => statusIconWindowsEventLog_SkipEventIDs = value; }
        public string LastEventViewerLayout { get => lastEventViewerLayout; set => lastEventViewerLayout = value; }
        public string LastAuditTrailLayout { get => lastAuditTrailLayout; set => lastAuditTrailLayout = value; }
        public string LastActivationAttemptsLayout { get => lastActivationAttemptsLayout; set => lastActivationAttemptsLayout = value; }
        public string LastIllegalComputersLayout { get => lastIllegalComputersLayout; set => lastIllegalComputersLayout = value; }
        public bool AdvancedFilterFormEnforceProduct { get => advancedFilterFormEnforceProduct; set => advancedFilterFormEnforceProduct = value; }
        public bool AdvancedFilterFormEnforceMajorVersion { get => advancedFilterFormEnforceMajorVersion; set => advancedFilterFormEnforceMajorVersion = value; }
        public bool AdvancedFilterFormEnforceMinorVersion { get => advancedFilterFormEnforceMinorVersion; set => advancedFilterFormEnforceMinorVersion = value; }
        public int AdvancedFilterFormFeatureMatchOptions { get => advancedFilterFormFeatureMatchOptions; set => advancedFilterFormFeatureMatchOptions = value; }
        public string AdvancedFilterFormProduct { get => advancedFilterFormProduct; set => advancedFilterFormProduct = value; }
        public int AdvancedFilterFormMergeResultOptions { get => advancedFilterFormMergeResultOptions; set => advancedFilterFormMergeResultOptions = value; }
        public string AdvancedFilterFormSelectedFeatures { get => advancedFilterFormSelectedFeatures; set => advancedFilterFormSelectedFeatures = value; }
        public string AdvancedFilterFormSelectedProductProperties { get => advancedFilterFormSelectedProductProperties; set => advancedFilterFormSelectedProductProperties = value; }
        public bool AdvancedFilterFormUseCurrentActiveSearch { get => advancedFilterFormUseCurrentActiveSearch; set => advancedFilterFormUseCurrentActiveSearch = value; }
        public int AdvancedFilterFormProductPropertyMatchOptions { get => advancedFilterFormProductPropertyMatchOptions; set => advancedFilterFormProductPropertyMatchOptions = value; }
        public bool DisplayProductPropertiesInColumns { get => displayProductPropertiesInColumns; set => displayProductPropertiesInColumns = value; }
        public bool EnableClientLanguageDetection { get => enableClientLanguageDetection; set => enableClientLanguageDetection = value; }
        // Settings of the QlmWeb forms (read and written through QlmWeb.Properties.Settings).
        public string ActAttemptsColumns { get; set; } = String.Empty;
        /// <summary>
        /// Independent of LastActivationAttemptsFilter above, and starts at 0.
        /// </summary>
        public int ActAttemptsFilter { get; set; }
        public string ActiveProfile { get; set; } = String.Empty;
        public int ActiveUserThreshold { get; set; }
        public int AddressMatchType { get; set; }
        public string AdvancedFeatureFilter { get; set; } = String.Empty;
        public int AdvancedFeatureMatchOption { get; set; }
        public bool AdvancedFilterByMajorVersion { get; set; }
        public bool AdvancedFilterByMinorVersion { get; set; }
        public bool AdvancedFilterByProduct { get; set; }
        public string AdvancedFilterProduct { get; set; } = String.Empty;
        public string AdvancedLicensesFilter { get; set; } = String.Empty;
        public int AdvancedMergeResultsOption { get; set; }
        public int AdvancedProductPropertyMatchOption { get; set; }
        public string AffiliateId { get; set; } = String.Empty;
        public int AgentPort { get; set; }
        public bool CheckServiceOnStartup { get; set; }
        public int CodeMatchType { get; set; }
        /// <summary>
        /// A reference type with no initializer, so it starts as null even though the strings in
        /// this group start as String.Empty. Calling Add before assigning a collection throws
        /// NullReferenceException.
        /// </summary>
        public System.Collections.Specialized.StringCollection CommonFields { get; set; }
        public int CompanyMatchType { get; set; }
        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue. A reader cannot distinguish
        /// "never set" from an explicit DateTime.MinValue, which makes that value the only
        /// available unset marker.
        /// </summary>
        public System.DateTime CompanyProductsDefaultModifiedDate { get; set; }
        public System.Collections.Specialized.StringCollection CustomerCommonFields { get; set; }
        public string CustomerFilterColumn { get; set; } = String.Empty;
        public string CustomerFilterOperator { get; set; } = String.Empty;
        public System.Collections.Specialized.StringCollection CustomFields { get; set; }
        public string DefaultProductName { get; set; } = String.Empty;
        public string DefaultQueryName { get; set; } = String.Empty;
        /// <summary>
        /// Defaults to 0.0, so scaling by it gives 0 until a value is assigned. For example, 800 ×
        /// 0.0 = 0, whereas 800 × 1.25 = 1000.
        /// </summary>
        public double DialogScale { get; set; }
        public System.Collections.Specialized.StringCollection DisplayList { get; set; }
        public int DisplayValue { get; set; }
        public int EmailAccountProvider { get; set; }
        public string EmailBcc { get; set; } = String.Empty;
        public string EmailCc { get; set; } = String.Empty;
        public string EmailFolderPath { get; set; } = String.Empty;
        public string EmailFormat { get; set; } = String.Empty;
        /// <summary>
        /// Rectangle is a struct, so the getter returns a copy. The default is Rectangle.Empty,
        /// whose IsEmpty is true, and changing a member of the returned copy does not update the
        /// stored bounds.
        /// </summary>
        public System.Drawing.Rectangle EmailFormBounds { get; set; }
        public string EmailFormLayout { get; set; } = String.Empty;
        /// <summary>
        /// Point is a struct. Writing settings.EmailFormLocation.X = 5 does not compile (CS1612); a
        /// new Point must be assigned as a whole. The same applies to EmailFormSize below.
        /// </summary>
        public System.Drawing.Point EmailFormLocation { get; set; }
        public System.Drawing.Size EmailFormSize { get; set; }
        /// <summary>
        /// Held as an int, unlike IllegalComputersFrmWindowState, which is typed as
        /// FormWindowState. Any int is stored here, and casting 5 to FormWindowState yields a value
        /// that names no defined member.
        /// </summary>
        public int EmailFormWindowState { get; set; }
        public int EmailMatchType { get; set; }
        public string EmailNotificationLogin { get; set; } = String.Empty;
        public string EmailSignature { get; set; } = String.Empty;
        public string EmailSubject { get; set; } = String.Empty;
        public string EmailTemplate { get; set; } = String.Empty;
        public string EmailTemplatesPath { get; set; } = String.Empty;
        /// <summary>The settings file copied for a new web service profile.</summary>
        public string TemplateFile { get; set; } = String.Empty;
        public string DataDirectory { get; set; } = String.Empty;
        public int EventLogsDaysFilter { get; set; }
        public string EventLogsGridCustomization { get; set; } = String.Empty;
        /// <summary>
        /// Plain DateTime, so it starts as DateTime.MinValue rather than null. ExpiryDuration next
        /// to it is a separate int, and neither is computed from the other.
        /// </summary>
        public System.DateTime ExpiryDate { get; set; }
        public int ExpiryDuration { get; set; }
        public string ExpiryLicenseModel { get; set; } = String.Empty;
        public int FailedTasksDays { get; set; }
        public string Features { get; set; } = String.Empty;
        public bool FirstRun { get; set; }
        public bool GeneralOption1 { get; set; }
        public bool GeneralOption2 { get; set; }
        public string GmailAccessSecret { get; set; } = String.Empty;
        public string GmailCredentialUserEmail { get; set; } = String.Empty;
        public int GmailImages { get; set; }
        public bool GmailOption2 { get; set; }
        public bool GmailOption3 { get; set; }
        public string GmailProjectId { get; set; } = String.Empty;
        public string GmailScope { get; set; } = String.Empty;
        public bool GraphAuthWithoutBrowser { get; set; }
        public string GraphMailAccessSecret { get; set; } = String.Empty;
        public string GraphMailApplicationId { get; set; } = String.Empty;
        public string GraphMailDirectoryId { get; set; } = String.Empty;
        public string GraphMailEmailSender { get; set; } = String.Empty;
        public int GraphMailImages { get; set; }
        public bool HideServiceWarning { get; set; }
        public string HostedServerUrl { get; set; } = String.Empty;
        public System.Collections.Specialized.StringCollection IgnoredEventLogEntries { get; set; }
        public int IllegalComputersBatchFilter { get; set; }
        /// <summary>
        /// An enum property with no initializer starts at its zero member, which for
        /// FormWindowState is Normal. Minimized and Maximized are 1 and 2.
        /// </summary>
        public System.Windows.Forms.FormWindowState IllegalComputersFrmWindowState { get; set; }
        public string IllegalComputersGridLayout { get; set; } = String.Empty;
        public string ImagesFolder { get; set; } = String.Empty;
        /// <summary>
        /// Null until assigned, like the other StringCollection properties. Its getter returns the
        /// stored instance, so edits through it change the setting in place.
        /// </summary>
        public System.Collections.Specialized.StringCollection ImagesList { get; set; }
        public string ImagesText { get; set; } = String.Empty;
        public string ImagesUrl { get; set; } = String.Empty;
        public int ImagesValue1 { get; set; }
        public int ImagesValue2 { get; set; }
        public int ImagesValue3 { get; set; }
        public int ImagesValue4 { get; set; }
        public int ImagesValue5 { get; set; }
        public bool IncludeAllFeatures { get; set; }
        public bool InlineImageOption1 { get; set; }
        public bool InlineImageOption2 { get; set; }
        public string IssueLicenseLayout { get; set; } = String.Empty;
        public string KeyType { get; set; } = String.Empty;
        public int Keyword2MatchType { get; set; }
        public int KeywordMatchType { get; set; }
        public string Language { get; set; } = String.Empty;
        public string LastEdition { get; set; } = String.Empty;
        public string LastProduct { get; set; } = String.Empty;
        public string LastQuery { get; set; } = String.Empty;
        public int LastSettingsTemplateID { get; set; }
        /// <summary>
        /// Non-nullable DateTime, defaulting to DateTime.MinValue. It is kept apart from the
        /// nullable LastSynchronizationDate.
        /// </summary>
        public System.DateTime LastSyncTime { get; set; }
        public string LastUpgradeRequestVersion { get; set; } = String.Empty;
        public string LastVersion { get; set; } = String.Empty;
        public bool LaunchAtStartup { get; set; }
        public string LicComment { get; set; } = String.Empty;
        public string LicenseModel { get; set; } = String.Empty;
        public string LicenseOption { get; set; } = String.Empty;
        public string LicenseType { get; set; } = String.Empty;
        public int LicenseValue { get; set; }
        /// <summary>
        /// Expiry is held twice in different shapes: a DateTime here and free text in
        /// LicExpiryDuration. Neither setter updates the other.
        /// </summary>
        public System.DateTime LicExpiryDate { get; set; }
        public string LicExpiryDuration { get; set; } = String.Empty;
        public string LicFeatures { get; set; } = String.Empty;
        public bool LicIncludeMaintenance { get; set; }
        public int LicLicenseCount { get; set; }
        public string LicLicenseMode { get; set; } = String.Empty;
        public string LicLookupValue { get; set; } = String.Empty;
        public int LicMaxVersion { get; set; }
        public bool LicNoAutoGrantCRA { get; set; }
        public int LicNumKeys { get; set; }
        public string LicOrderStatus { get; set; } = String.Empty;
        public string LicOrganization { get; set; } = String.Empty;
        public string LicProductCode { get; set; } = String.Empty;
        public string LicProductOptions { get; set; } = String.Empty;
        public int LicTemplateId { get; set; }
        public bool LicUseLookup { get; set; }
        public string LicUser { get; set; } = String.Empty;
        public string LicUserData1 { get; set; } = String.Empty;
        public string LicVersion { get; set; } = String.Empty;
        public string Locale { get; set; } = String.Empty;
        public string ManageKeysView { get; set; } = String.Empty;
        public string ManageKeysViewType { get; set; } = String.Empty;
        public int MaxActivations { get; set; }
        public int MaxFailedTasks { get; set; }
        public int NameMatchType { get; set; }
        public int NumLicenses { get; set; }
        public string OrganizationId { get; set; } = String.Empty;
        public string OutlookProfile { get; set; } = String.Empty;
        public string OutputFormat { get; set; } = String.Empty;
        public int OwnerMatchType { get; set; }
        public bool PrintAutoWidth { get; set; }
        public bool PrintHorzLines { get; set; }
        public string ProductName { get; set; } = String.Empty;
        public string ProfileName { get; set; } = String.Empty;
        public string QlmWebSite { get; set; } = String.Empty;
        public string QueriesFile { get; set; } = String.Empty;
        public string SearchBundle { get; set; } = String.Empty;
        public string SearchField { get; set; } = String.Empty;
        public int SendEventLogPopupAgainAfterDays { get; set; }
        public int SerialMatchType { get; set; }
        public bool ServerTasks { get; set; }
        public bool ShowAllCustomers { get; set; }
        public bool ShowQueryName { get; set; }
        public string SmtpDomain { get; set; } = String.Empty;
        public string SmtpFrom { get; set; } = String.Empty;
        public string SmtpHost { get; set; } = String.Empty;
        /// <summary>
        /// Independent of SmtpLogonPassword in the first group. This one starts as String.Empty,
        /// while that one starts as null.
        /// </summary>
        public string SmtpPassword { get; set; } = String.Empty;
        public bool SmtpSslEnabled { get; set; }
        public string SmtpTo { get; set; } = String.Empty;
        public string SmtpUserId { get; set; } = String.Empty;
        public int TagMatchType { get; set; }
        public int TrialDays { get; set; }
        public System.DateTime TrialExpDate { get; set; }
        public string TrialFeatures { get; set; } = String.Empty;
        /// <summary>
        /// A char, so it defaults to '\0', not to an empty string. Detecting "unset" means
        /// comparing with '\0', and string helpers such as IsNullOrEmpty do not apply.
        /// </summary>
        public char TrialLicenseType { get; set; }
        public int TrialNumKeys { get; set; }
        public int TrialNumLicenses { get; set; }
        public string TrialProduct { get; set; } = String.Empty;
        public string TrialVersion { get; set; } = String.Empty;
        public int UcDateRangesRadioGroupIndex { get; set; }
        public string UpdateLocation { get; set; } = String.Empty;
        public bool UseExpiry { get; set; }
        public bool UseQuantity { get; set; }
        public string UserName { get; set; } = String.Empty;
        public string UserSettingsFile { get; set; } = String.Empty;
        public string WebServiceUrl { get; set; } = String.Empty;
        public string WebSiteEmailFromAddress { get; set; } = String.Empty;
        public string WebSiteEmailFromName { get; set; } = String.Empty;
        /// <summary>
        /// Seconds as an int, 0 by default. For example, TimeSpan.FromSeconds(90) is one minute and
        /// thirty seconds.
        /// </summary>
        public int RestoreDelaySec { get; set; }
        /// <summary>
        /// Like EnableAllBackups and EnableAllBackupsPreviousState, these two flags are separate.
        /// Nothing here copies BackupAutomatic into BackupAutomaticSaved or back.
        /// </summary>
        public bool BackupAutomatic { get; set; }
        public bool BackupAutomaticSaved { get; set; }
        public bool BackupSilent { get; set; }
        /// <summary>
        /// Starts as String.Empty, unlike CommunicationEncryptionKey and AdminEncryptionKey, which
        /// start as null. The setter stores the value unchanged.
        /// </summary>
        public string BackupEncryptionKey { get; set; } = String.Empty;
        public int BackupRetentionDays { get; set; }
        public int BackupCoefficientDays { get; set; }
        /// <summary>
        /// A third independent provider int, alongside EmailProvider and EmailAccountProvider. All
        /// three start at 0 and share no storage.
        /// </summary>
        public int BackupEmailAccountProvider { get; set; }
        /// <summary>
        /// A long, so sizes above int.MaxValue fit. For example, 3 GiB is 3,221,225,472 bytes,
        /// which an int could not hold. No check keeps the minimum at or below
        /// BackupMaxFileSizeBytes: assigning 10 and 5 stores both as given.
        /// </summary>
        public long BackupMinFileSizeBytes { get; set; }
        public long BackupMaxFileSizeBytes { get; set; }
    }
}
