using System;
using System.Configuration;

namespace QlmWeb.Properties {
    /// <summary>
    /// Settings facade whose members all read and write the shared JSON configuration object; it
    /// keeps no values of its own, so every change lands in that object until Save writes it out.
    /// </summary>
    public sealed class Settings {
        
        private static readonly Settings defaultInstance = new Settings();
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Resolved again on every access, so each property reads whatever object
        /// QlmWebJsonConfig.Current returns for Program.qlmPath at that moment; after Reload, later
        /// reads see the refreshed values without this class holding a stale copy.
        /// </summary>
        private QlmUtils.QlmWebJsonSettings _WebJsonSettings => QlmWeb.QlmWebJsonConfig.Current(Program.qlmPath);

        /// <summary>
        /// Whatever it is given, this always returns the one shared instance; the argument is never
        /// read.
        /// </summary>
        public static Settings Synchronized(System.Configuration.SettingsBase settings) {
            return defaultInstance;
        }
        
        /// <summary>
        /// Returns the shared instance no matter which Settings is passed in.
        /// </summary>
        public static Settings Synchronized(Settings settings) {
            return defaultInstance;
        }
        
        /// <summary>
        /// This conversion always gives null, so code that casts to SettingsBase and then uses the
        /// result gets a NullReferenceException.
        /// </summary>
        public static explicit operator System.Configuration.SettingsBase(Settings s) {
            return null;
        }
        
        /// <summary>
        /// Always null, the same as the SettingsBase conversion.
        /// </summary>
        public static explicit operator System.Configuration.ApplicationSettingsBase(Settings s) {
            return null;
        }
        
        /// <summary>
        /// Does nothing. Values live in the JSON configuration, so there is no earlier per-user
        /// store to carry forward.
        /// </summary>
        public void Upgrade() {
        }
        
        public string lastField {
            get {
                return _WebJsonSettings.LastField;
            }
            set {
                _WebJsonSettings.LastField = value;
            }
        }
        
        public string lastOperator {
            get {
                return _WebJsonSettings.LastOperator;
            }
            set {
                _WebJsonSettings.LastOperator = value;
            }
        }
        
        public string productsXmlFile {
            get {
                return _WebJsonSettings.ProductsXmlFile;
            }
            set {
                _WebJsonSettings.ProductsXmlFile = value;
            }
        }
        
        public string queriesXmlFile {
            get {
                return _WebJsonSettings.QueriesXmlFile;
            }
            set {
                _WebJsonSettings.QueriesXmlFile = value;
            }
        }
        
        /// <summary>
        /// A null stored date reads as DateTime.MinValue, so callers must treat MinValue as "never
        /// set"; assigning MinValue stores MinValue itself, not null.
        /// </summary>
        public System.DateTime lastSynchronizationDate {
            get {
                System.DateTime? date = _WebJsonSettings.LastSynchronizationDate;
                if (!date.HasValue) {
                    return System.DateTime.MinValue;
                }
                return date.Value;
            }
            set {
                _WebJsonSettings.LastSynchronizationDate = value;
            }
        }
        
        public string sqlDateFieldFormat {
            get {
                return _WebJsonSettings.SqlDateFieldFormat;
            }
            set {
                _WebJsonSettings.SqlDateFieldFormat = value;
            }
        }
        
        public string sqlDateValueFormat {
            get {
                return _WebJsonSettings.SqlDateValueFormat;
            }
            set {
                _WebJsonSettings.SqlDateValueFormat = value;
            }
        }
        
        public string sqlDateTimeFormat {
            get {
                return _WebJsonSettings.SqlDateTimeFormat;
            }
            set {
                _WebJsonSettings.SqlDateTimeFormat = value;
            }
        }
        
        public bool createLicenseXml {
            get {
                return _WebJsonSettings.CreateLicenseXml;
            }
            set {
                _WebJsonSettings.CreateLicenseXml = value;
            }
        }
        
        public string sqlDateQuote {
            get {
                return _WebJsonSettings.SqlDateQuote;
            }
            set {
                _WebJsonSettings.SqlDateQuote = value;
            }
        }
        
        public string dbEngine {
            get {
                return _WebJsonSettings.DbEngine;
            }
            set {
                _WebJsonSettings.DbEngine = value;
            }
        }
        
        public string sqlCustomDateQuote {
            get {
                return _WebJsonSettings.SqlCustomDateQuote;
            }
            set {
                _WebJsonSettings.SqlCustomDateQuote = value;
            }
        }
        
        public string communicationEncryptionKey {
            get {
                return _WebJsonSettings.CommunicationEncryptionKey;
            }
            set {
                _WebJsonSettings.CommunicationEncryptionKey = value;
            }
        }
        
        public bool showQueryDetails {
            get {
                return _WebJsonSettings.ShowQueryDetails;
            }
            set {
                _WebJsonSettings.ShowQueryDetails = value;
            }
        }
        
        public bool upgradeConfig {
            get {
                return _WebJsonSettings.UpgradeConfig;
            }
            set {
                _WebJsonSettings.UpgradeConfig = value;
            }
        }
        
        public bool upgradeDb {
            get {
                return _WebJsonSettings.UpgradeDb;
            }
            set {
                _WebJsonSettings.UpgradeDb = value;
            }
        }
        
        public bool enableBeta {
            get {
                return _WebJsonSettings.EnableBeta;
            }
            set {
                _WebJsonSettings.EnableBeta = value;
            }
        }
        
        public string lastCustomersField {
            get {
                return _WebJsonSettings.LastCustomersField;
            }
            set {
                _WebJsonSettings.LastCustomersField = value;
            }
        }
        
        public bool lastCustomersSearchAll {
            get {
                return _WebJsonSettings.LastCustomersSearchAll;
            }
            set {
                _WebJsonSettings.LastCustomersSearchAll = value;
            }
        }
        
        /// <summary>
        /// A double, so fractional days are kept as they are; this class does not check the range.
        /// </summary>
        public double maintenancePlanPeriodInDays {
            get {
                return _WebJsonSettings.MaintenancePlanPeriodInDays;
            }
            set {
                _WebJsonSettings.MaintenancePlanPeriodInDays = value;
            }
        }
        
        public bool startQLMAgent {
            get {
                return _WebJsonSettings.StartQLMAgent;
            }
            set {
                _WebJsonSettings.StartQLMAgent = value;
            }
        }
        
        public string skinSearches {
            get {
                return _WebJsonSettings.SkinSearches;
            }
            set {
                _WebJsonSettings.SkinSearches = value;
            }
        }
        
        public bool upgradeUserData {
            get {
                return _WebJsonSettings.UpgradeUserData;
            }
            set {
                _WebJsonSettings.UpgradeUserData = value;
            }
        }
        
        public string currentView {
            get {
                return _WebJsonSettings.CurrentView;
            }
            set {
                _WebJsonSettings.CurrentView = value;
            }
        }
        
        public string lastCustomersOperator {
            get {
                return _WebJsonSettings.LastCustomersOperator;
            }
            set {
                _WebJsonSettings.LastCustomersOperator = value;
            }
        }
        
        public string adminEncryptionKey {
            get {
                return _WebJsonSettings.AdminEncryptionKey;
            }
            set {
                _WebJsonSettings.AdminEncryptionKey = value;
            }
        }
        
        public string currentViewType {
            get {
                return _WebJsonSettings.CurrentViewType;
            }
            set {
                _WebJsonSettings.CurrentViewType = value;
            }
        }
        
        public int recentOrders {
            get {
                return _WebJsonSettings.RecentOrders;
            }
            set {
                _WebJsonSettings.RecentOrders = value;
            }
        }
        
        public int upcomingMaintenanceRenewals {
            get {
                return _WebJsonSettings.UpcomingMaintenanceRenewals;
            }
            set {
                _WebJsonSettings.UpcomingMaintenanceRenewals = value;
            }
        }
        
        public string currentQuery {
            get {
                return _WebJsonSettings.CurrentQuery;
            }
            set {
                _WebJsonSettings.CurrentQuery = value;
            }
        }
        
        public string issueLicenseDefaultProduct {
            get {
                return _WebJsonSettings.IssueLicenseDefaultProduct;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultProduct = value;
            }
        }
        
        public bool issueLicenseDefaultGeneric {
            get {
                return _WebJsonSettings.IssueLicenseDefaultGeneric;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultGeneric = value;
            }
        }
        
        public bool issueLicenseDefaultMaintenancePlan {
            get {
                return _WebJsonSettings.IssueLicenseDefaultMaintenancePlan;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultMaintenancePlan = value;
            }
        }
        
        public string issueLicenseDefaultFeatures {
            get {
                return _WebJsonSettings.IssueLicenseDefaultFeatures;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultFeatures = value;
            }
        }
        
        public int issueLicenseDefaultActivations {
            get {
                return _WebJsonSettings.IssueLicenseDefaultActivations;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultActivations = value;
            }
        }
        
        public int issueLicenseDefaultNumberOfKeys {
            get {
                return _WebJsonSettings.IssueLicenseDefaultNumberOfKeys;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultNumberOfKeys = value;
            }
        }
        
        public int issueLicenseDefaultFloating {
            get {
                return _WebJsonSettings.IssueLicenseDefaultFloating;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultFloating = value;
            }
        }
        
        public string issueLicenseDefaultAffiliate {
            get {
                return _WebJsonSettings.IssueLicenseDefaultAffiliate;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultAffiliate = value;
            }
        }
        
        public string issueLicenseDefaultDuration {
            get {
                return _WebJsonSettings.IssueLicenseDefaultDuration;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultDuration = value;
            }
        }
        
        /// <summary>
        /// Null in the configuration reads as DateTime.MinValue, the same convention as
        /// lastSynchronizationDate.
        /// </summary>
        public System.DateTime issueLicenseDefaultExpiryDate {
            get {
                System.DateTime? date = _WebJsonSettings.IssueLicenseDefaultExpiryDate;
                if (!date.HasValue) {
                    return System.DateTime.MinValue;
                }
                return date.Value;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultExpiryDate = value;
            }
        }
        
        public string issueLicenseDefaultUserData {
            get {
                return _WebJsonSettings.IssueLicenseDefaultUserData;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultUserData = value;
            }
        }
        
        public string issueLicenseDefaultComment {
            get {
                return _WebJsonSettings.IssueLicenseDefaultComment;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultComment = value;
            }
        }
        
        public string issueLicenseDefaultEmail {
            get {
                return _WebJsonSettings.IssueLicenseDefaultEmail;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultEmail = value;
            }
        }
        
        public bool issueLicenseDefaultEmailCheck {
            get {
                return _WebJsonSettings.IssueLicenseDefaultEmailCheck;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultEmailCheck = value;
            }
        }
        
        public bool skipLicenseValidationForHostedServers {
            get {
                return _WebJsonSettings.SkipLicenseValidationForHostedServers;
            }
            set {
                _WebJsonSettings.SkipLicenseValidationForHostedServers = value;
            }
        }
        
        public string issueLicenseDefaultLicenseModel {
            get {
                return _WebJsonSettings.IssueLicenseDefaultLicenseModel;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultLicenseModel = value;
            }
        }
        
        public string issueLicenseDefaultCustomProperties {
            get {
                return _WebJsonSettings.IssueLicenseDefaultCustomProperties;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultCustomProperties = value;
            }
        }
        
        public string issueLicenseDefaultOrganization {
            get {
                return _WebJsonSettings.IssueLicenseDefaultOrganization;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultOrganization = value;
            }
        }
        
        public string issueLicenseDefaultEngine {
            get {
                return _WebJsonSettings.IssueLicenseDefaultEngine;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultEngine = value;
            }
        }
        
        public int issueLicenseDefaultSettingsTemplateID {
            get {
                return _WebJsonSettings.IssueLicenseDefaultSettingsTemplateID;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultSettingsTemplateID = value;
            }
        }
        
        public string smtpUserName {
            get {
                return _WebJsonSettings.SmtpUserName;
            }
            set {
                _WebJsonSettings.SmtpUserName = value;
            }
        }
        
        public string smtpUserEmail {
            get {
                return _WebJsonSettings.SmtpUserEmail;
            }
            set {
                _WebJsonSettings.SmtpUserEmail = value;
            }
        }
        
        public string smtpServer {
            get {
                return _WebJsonSettings.SmtpServer;
            }
            set {
                _WebJsonSettings.SmtpServer = value;
            }
        }
        
        public int smtpPort {
            get {
                return _WebJsonSettings.SmtpPort;
            }
            set {
                _WebJsonSettings.SmtpPort = value;
            }
        }
        
        public string smtpLogonUser {
            get {
                return _WebJsonSettings.SmtpLogonUser;
            }
            set {
                _WebJsonSettings.SmtpLogonUser = value;
            }
        }
        
        public string smtpLogonPassword {
            get {
                return _WebJsonSettings.SmtpLogonPassword;
            }
            set {
                _WebJsonSettings.SmtpLogonPassword = value;
            }
        }
        
        public bool smtpRequiresSSL {
            get {
                return _WebJsonSettings.SmtpRequiresSSL;
            }
            set {
                _WebJsonSettings.SmtpRequiresSSL = value;
            }
        }
        
        public bool smtpEnabled {
            get {
                return _WebJsonSettings.SmtpEnabled;
            }
            set {
                _WebJsonSettings.SmtpEnabled = value;
            }
        }
        
        public bool applySMTPSettingsToServer {
            get {
                return _WebJsonSettings.ApplySMTPSettingsToServer;
            }
            set {
                _WebJsonSettings.ApplySMTPSettingsToServer = value;
            }
        }
        
        public bool enableAllBackups {
            get {
                return _WebJsonSettings.EnableAllBackups;
            }
            set {
                _WebJsonSettings.EnableAllBackups = value;
            }
        }
        
        public bool enableAllBackupsPreviousState {
            get {
                return _WebJsonSettings.EnableAllBackupsPreviousState;
            }
            set {
                _WebJsonSettings.EnableAllBackupsPreviousState = value;
            }
        }
        
        public string backupFolder {
            get {
                return _WebJsonSettings.BackupFolder;
            }
            set {
                _WebJsonSettings.BackupFolder = value;
            }
        }
        
        public int backupErrorThreshold {
            get {
                return _WebJsonSettings.BackupErrorThreshold;
            }
            set {
                _WebJsonSettings.BackupErrorThreshold = value;
            }
        }
        
        public string backupAdminEmails {
            get {
                return _WebJsonSettings.BackupAdminEmails;
            }
            set {
                _WebJsonSettings.BackupAdminEmails = value;
            }
        }
        
        public bool backupSaveCompressed {
            get {
                return _WebJsonSettings.BackupSaveCompressed;
            }
            set {
                _WebJsonSettings.BackupSaveCompressed = value;
            }
        }
        
        public bool backupEnableBatchBackup {
            get {
                return _WebJsonSettings.BackupEnableBatchBackup;
            }
            set {
                _WebJsonSettings.BackupEnableBatchBackup = value;
            }
        }
        
        /// <summary>
        /// Passed through unchecked; zero or negative values reach callers as they are.
        /// </summary>
        public int backupBatchSize {
            get {
                return _WebJsonSettings.BackupBatchSize;
            }
            set {
                _WebJsonSettings.BackupBatchSize = value;
            }
        }
        
        public int delayBetweenBackups {
            get {
                return _WebJsonSettings.DelayBetweenBackups;
            }
            set {
                _WebJsonSettings.DelayBetweenBackups = value;
            }
        }
        
        public int delayBetweenCompares {
            get {
                return _WebJsonSettings.DelayBetweenCompares;
            }
            set {
                _WebJsonSettings.DelayBetweenCompares = value;
            }
        }
        
        /// <summary>
        /// Stored as "X, Y" text and read back by StringToPoint; a missing or unreadable value
        /// comes back as Point.Empty (0, 0), so callers see the origin rather than an error.
        /// </summary>
        public System.Drawing.Point EventLogFormLocation {
            get {
                return StringToPoint(_WebJsonSettings.EventLogFormLocation);
            }
            set {
                this._WebJsonSettings.EventLogFormLocation = $"{value.X}, {value.Y}";
            }
        }
        
        /// <summary>
        /// Stored as "Width, Height" text and read back by StringToSize; a missing or unreadable
        /// value comes back as Size.Empty, so callers get a 0 by 0 size rather than an error.
        /// </summary>
        public System.Drawing.Size EventLogFormSize {
            get {
                return StringToSize(_WebJsonSettings.EventLogFormSize);
            }
            set {
                this._WebJsonSettings.EventLogFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        public System.Drawing.Point IssueLicenseFormLocation {
            get {
                return StringToPoint(_WebJsonSettings.IssueLicenseFormLocation);
            }
            set {
                this._WebJsonSettings.IssueLicenseFormLocation = $"{value.X}, {value.Y}";
            }
        }
        
        public System.Drawing.Size IssueLicenseFormSize {
            get {
                return StringToSize(_WebJsonSettings.IssueLicenseFormSize);
            }
            set {
                this._WebJsonSettings.IssueLicenseFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        public System.Drawing.Point EditLicenseFormLocation {
            get {
                return StringToPoint(_WebJsonSettings.EditLicenseFormLocation);
            }
            set {
                this._WebJsonSettings.EditLicenseFormLocation = $"{value.X}, {value.Y}";
            }
        }
        
        public System.Drawing.Size EditLicenseFormSize {
            get {
                return StringToSize(_WebJsonSettings.EditLicenseFormSize);
            }
            set {
                this._WebJsonSettings.EditLicenseFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        public System.Drawing.Size OptionsWebServiceFrmClientSize {
            get {
                return StringToSize(_WebJsonSettings.OptionsWebServiceFrmClientSize);
            }
            set {
                this._WebJsonSettings.OptionsWebServiceFrmClientSize = $"{value.Width}, {value.Height}";
            }
        }
        
        public System.Drawing.Point IllegalComputersLocation {
            get {
                return StringToPoint(_WebJsonSettings.IllegalComputersLocation);
            }
            set {
                this._WebJsonSettings.IllegalComputersLocation = $"{value.X}, {value.Y}";
            }
        }
        
        public System.Drawing.Size IllegalComputersFormSize {
            get {
                return StringToSize(_WebJsonSettings.IllegalComputersFormSize);
            }
            set {
                this._WebJsonSettings.IllegalComputersFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        public System.Drawing.Point ActivationAttemptsLocation {
            get {
                return StringToPoint(_WebJsonSettings.ActivationAttemptsLocation);
            }
            set {
                this._WebJsonSettings.ActivationAttemptsLocation = $"{value.X}, {value.Y}";
            }
        }
        
        public System.Drawing.Size ActivationAttemptsFormSize {
            get {
                return StringToSize(_WebJsonSettings.ActivationAttemptsFormSize);
            }
            set {
                this._WebJsonSettings.ActivationAttemptsFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        public System.Drawing.Size ScheduledTasksFormSize {
            get {
                return StringToSize(_WebJsonSettings.ScheduledTasksFormSize);
            }
            set {
                this._WebJsonSettings.ScheduledTasksFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        public System.Drawing.Point ScheduledTasksFormLocation {
            get {
                return StringToPoint(_WebJsonSettings.ScheduledTasksFormLocation);
            }
            set {
                this._WebJsonSettings.ScheduledTasksFormLocation = $"{value.X}, {value.Y}";
            }
        }
        
        /// <summary>
        /// Null in the configuration reads as DateTime.MinValue.
        /// </summary>
        public System.DateTime generateKeyDate {
            get {
                System.DateTime? date = _WebJsonSettings.GenerateKeyDate;
                if (!date.HasValue) {
                    return System.DateTime.MinValue;
                }
                return date.Value;
            }
            set {
                _WebJsonSettings.GenerateKeyDate = value;
            }
        }

        public int generateKeyDuration {
            get {
                return _WebJsonSettings.GenerateKeyDuration;
            }
            set {
                _WebJsonSettings.GenerateKeyDuration = value;
            }
        }
        
        public string generateKeyFeatures {
            get {
                return _WebJsonSettings.GenerateKeyFeatures;
            }
            set {
                _WebJsonSettings.GenerateKeyFeatures = value;
            }
        }
        
        /// <summary>
        /// Stored as a one-character string. Reading returns only the first character, so a longer
        /// stored value such as "TX" reads as 'T'; null or empty reads as 'T'.
        /// </summary>
        public char generateKeyLicenseType {
            get {
                if ((System.String.IsNullOrEmpty(_WebJsonSettings.GenerateKeyLicenseType) == false)) {
                    return _WebJsonSettings.GenerateKeyLicenseType[0];
                }
                else {
                    return 'T';
                }
            }
            set {
                // Writes exactly one character, so a value set here always reads back unchanged.
                _WebJsonSettings.GenerateKeyLicenseType = value.ToString();
            }
        }
        
        public int generateKeyNumKeys {
            get {
                return _WebJsonSettings.GenerateKeyNumKeys;
            }
            set {
                _WebJsonSettings.GenerateKeyNumKeys = value;
            }
        }
        
        public string generateKeyProduct {
            get {
                return _WebJsonSettings.GenerateKeyProduct;
            }
            set {
                _WebJsonSettings.GenerateKeyProduct = value;
            }
        }
        
        public int generateKeySeats {
            get {
                return _WebJsonSettings.GenerateKeySeats;
            }
            set {
                _WebJsonSettings.GenerateKeySeats = value;
            }
        }
        
        public string generateKeyEngine {
            get {
                return _WebJsonSettings.GenerateKeyEngine;
            }
            set {
                _WebJsonSettings.GenerateKeyEngine = value;
            }
        }
        
        public string emailTemplatesFolder {
            get {
                return _WebJsonSettings.EmailTemplatesFolder;
            }
            set {
                _WebJsonSettings.EmailTemplatesFolder = value;
            }
        }
        
        public string emailDateFormat {
            get {
                return _WebJsonSettings.EmailDateFormat;
            }
            set {
                _WebJsonSettings.EmailDateFormat = value;
            }
        }
        
        public string featuresSeparatorInEmails {
            get {
                return _WebJsonSettings.FeaturesSeparatorInEmails;
            }
            set {
                _WebJsonSettings.FeaturesSeparatorInEmails = value;
            }
        }
        
        /// <summary>
        /// Passed through as stored; this class does not reject zero or negative values.
        /// </summary>
        public int delayBetweenBatchEmailSendsInMilliseconds {
            get {
                return _WebJsonSettings.DelayBetweenBatchEmailSendsInMilliseconds;
            }
            set {
                _WebJsonSettings.DelayBetweenBatchEmailSendsInMilliseconds = value;
            }
        }
        
        public bool doNotSendEmptyEmails {
            get {
                return _WebJsonSettings.DoNotSendEmptyEmails;
            }
            set {
                _WebJsonSettings.DoNotSendEmptyEmails = value;
            }
        }
        
        public string htmlEditor {
            get {
                return _WebJsonSettings.HtmlEditor;
            }
            set {
                _WebJsonSettings.HtmlEditor = value;
            }
        }
        
        public bool overwriteLocalEmailTemplate {
            get {
                return _WebJsonSettings.OverwriteLocalEmailTemplate;
            }
            set {
                _WebJsonSettings.OverwriteLocalEmailTemplate = value;
            }
        }
        
        public bool showReadOnlyEmailTemplates {
            get {
                return _WebJsonSettings.ShowReadOnlyEmailTemplates;
            }
            set {
                _WebJsonSettings.ShowReadOnlyEmailTemplates = value;
            }
        }
        
        public bool mailBccUserGroupOwner {
            get {
                return _WebJsonSettings.MailBccUserGroupOwner;
            }
            set {
                _WebJsonSettings.MailBccUserGroupOwner = value;
            }
        }
        
        public bool mailSendOnePerCustomer {
            get {
                return _WebJsonSettings.MailSendOnePerCustomer;
            }
            set {
                _WebJsonSettings.MailSendOnePerCustomer = value;
            }
        }
        
        public int emailProvider {
            get {
                return _WebJsonSettings.EmailProvider;
            }
            set {
                _WebJsonSettings.EmailProvider = value;
            }
        }
        
        /// <summary>
        /// Free-form geometry text, passed through unparsed, unlike the Point and Size properties
        /// above.
        /// </summary>
        public string emailFrmGeometry {
            get {
                return _WebJsonSettings.EmailFrmGeometry;
            }
            set {
                _WebJsonSettings.EmailFrmGeometry = value;
            }
        }
        
        public string defaultLicenseModelWithExpiry {
            get {
                return _WebJsonSettings.DefaultLicenseModelWithExpiry;
            }
            set {
                _WebJsonSettings.DefaultLicenseModelWithExpiry = value;
            }
        }
        
        public string defaultLicenseFileName {
            get {
                return _WebJsonSettings.DefaultLicenseFileName;
            }
            set {
                _WebJsonSettings.DefaultLicenseFileName = value;
            }
        }
        
        public string defaultProductPropertiesFileName {
            get {
                return _WebJsonSettings.DefaultProductPropertiesFileName;
            }
            set {
                _WebJsonSettings.DefaultProductPropertiesFileName = value;
            }
        }
        
        public string defaultOrderStatus {
            get {
                return _WebJsonSettings.DefaultOrderStatus;
            }
            set {
                _WebJsonSettings.DefaultOrderStatus = value;
            }
        }
        
        public bool showNoneUserGroupInUserAccounts {
            get {
                return _WebJsonSettings.ShowNoneUserGroupInUserAccounts;
            }
            set {
                _WebJsonSettings.ShowNoneUserGroupInUserAccounts = value;
            }
        }
        
        public int tableBackupTimeout {
            get {
                return _WebJsonSettings.TableBackupTimeout;
            }
            set {
                _WebJsonSettings.TableBackupTimeout = value;
            }
        }
        
        public bool printShowDetails {
            get {
                return _WebJsonSettings.PrintShowDetails;
            }
            set {
                _WebJsonSettings.PrintShowDetails = value;
            }
        }
        
        public bool printAutoExpandDetails {
            get {
                return _WebJsonSettings.PrintAutoExpandDetails;
            }
            set {
                _WebJsonSettings.PrintAutoExpandDetails = value;
            }
        }
        
        public int analyticsActiveCustomerThreshold {
            get {
                return _WebJsonSettings.AnalyticsActiveCustomerThreshold;
            }
            set {
                _WebJsonSettings.AnalyticsActiveCustomerThreshold = value;
            }
        }
        
        /// <summary>
        /// Each read returns a new StringCollection copied from the stored list, so editing the
        /// returned collection in place changes nothing stored; assign it back to keep the edits. A
        /// null stored list reads as an empty collection.
        /// </summary>
        public System.Collections.Specialized.StringCollection filterCommonFields {
            get {
                System.Collections.Specialized.StringCollection collection = new System.Collections.Specialized.StringCollection();
                if ((_WebJsonSettings.FilterCommonFields != null)) {
                    collection.AddRange(System.Linq.Enumerable.ToArray(_WebJsonSettings.FilterCommonFields));
                }
                return collection;
            }
            set {
                // The stored list is replaced before copying, so assigning null clears it to an
                // empty list rather than storing null, and the old items are never merged with the
                // new ones.
                _WebJsonSettings.FilterCommonFields = new System.Collections.Generic.List<string>();
                if ((value != null)) {
                    System.Collections.Specialized.StringEnumerator enumerator = value.GetEnumerator();
                    try {
                        while (enumerator.MoveNext()) {
                            string item = enumerator.Current;
                            _WebJsonSettings.FilterCommonFields.Add(item);
                        }
                    }
                    finally {
                        // StringEnumerator is not IDisposable, so this cast gives null and nothing
                        // is disposed; the check only keeps the loop in the same shape as a
                        // foreach.
                        System.IDisposable disposable = (enumerator as System.IDisposable);
                        if ((disposable != null)) {
                            disposable.Dispose();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same copy-on-read rule as filterCommonFields: edits to the returned collection are kept
        /// only when it is assigned back, and a null stored list reads as empty.
        /// </summary>
        public System.Collections.Specialized.StringCollection filterCommonFieldsCustomer {
            get {
                System.Collections.Specialized.StringCollection collection = new System.Collections.Specialized.StringCollection();
                if ((_WebJsonSettings.FilterCommonFieldsCustomer != null)) {
                    collection.AddRange(System.Linq.Enumerable.ToArray(_WebJsonSettings.FilterCommonFieldsCustomer));
                }
                return collection;
            }
            set {
                // Assigning null leaves an empty list stored, not null.
                _WebJsonSettings.FilterCommonFieldsCustomer = new System.Collections.Generic.List<string>();
                if ((value != null)) {
                    System.Collections.Specialized.StringEnumerator enumerator = value.GetEnumerator();
                    try {
                        while (enumerator.MoveNext()) {
                            string item = enumerator.Current;
                            _WebJsonSettings.FilterCommonFieldsCustomer.Add(item);
                        }
                    }
                    finally {
                        System.IDisposable disposable = (enumerator as System.IDisposable);
                        if ((disposable != null)) {
                            disposable.Dispose();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Copy-on-read like filterCommonFields. Event IDs are kept as strings, and nothing here
        /// checks that they are numeric.
        /// </summary>
        public System.Collections.Specialized.StringCollection statusIconWindowsEventLog_SkipEventIDs {
            get {
                System.Collections.Specialized.StringCollection collection = new System.Collections.Specialized.StringCollection();
                if ((_WebJsonSettings.StatusIconWindowsEventLog_SkipEventIDs != null)) {
                    collection.AddRange(System.Linq.Enumerable.ToArray(_WebJsonSettings.StatusIconWindowsEventLog_SkipEventIDs));
                }
                return collection;
            }
            set {
                // Assigning null leaves an empty list stored, not null; duplicate items are copied
                // as they are.
                _WebJsonSettings.StatusIconWindowsEventLog_SkipEventIDs = new System.Collections.Generic.List<string>();
                if ((value != null)) {
                    System.Collections.Specialized.StringEnumerator enumerator = value.GetEnumerator();
                    try {
                        while (enumerator.MoveNext()) {
                            string item = enumerator.Current;
                            _WebJsonSettings.StatusIconWindowsEventLog_SkipEventIDs.Add(item);
                        }
                    }
                    finally {
                        System.IDisposable disposable = (enumerator as System.IDisposable);
                        if ((disposable != null)) {
                            disposable.Dispose();
                        }
                    }
                }
            }
        }
        
        public bool internalUse {
            get {
                return _WebJsonSettings.InternalUse;
            }
            set {
                _WebJsonSettings.InternalUse = value;
            }
        }
        
        public int lastEventLogFilter {
            get {
                return _WebJsonSettings.LastEventLogFilter;
            }
            set {
                _WebJsonSettings.LastEventLogFilter = value;
            }
        }
        
        public int lastAuditTrailFilter {
            get {
                return _WebJsonSettings.LastAuditTrailFilter;
            }
            set {
                _WebJsonSettings.LastAuditTrailFilter = value;
            }
        }
        
        public int lastAuditTrailCategoryFilter {
            get {
                return _WebJsonSettings.LastAuditTrailCategoryFilter;
            }
            set {
                _WebJsonSettings.LastAuditTrailCategoryFilter = value;
            }
        }
        
        public int lastIllegalComputersFilter {
            get {
                return _WebJsonSettings.LastIllegalComputersFilter;
            }
            set {
                _WebJsonSettings.LastIllegalComputersFilter = value;
            }
        }
        
        public int lastActivationAttemptsFilter {
            get {
                return _WebJsonSettings.LastActivationAttemptsFilter;
            }
            set {
                _WebJsonSettings.LastActivationAttemptsFilter = value;
            }
        }
        
        /// <summary>
        /// Null reads as DateTime.MinValue. Nothing here checks that this date falls before
        /// archiveLicenseTo.
        /// </summary>
        public System.DateTime archiveLicenseFrom {
            get {
                System.DateTime? date = _WebJsonSettings.ArchiveLicenseFrom;
                if (!date.HasValue) {
                    return System.DateTime.MinValue;
                }
                return date.Value;
            }
            set {
                _WebJsonSettings.ArchiveLicenseFrom = value;
            }
        }
        
        /// <summary>
        /// Null reads as DateTime.MinValue, so an unset end of the range compares earlier than any
        /// real date.
        /// </summary>
        public System.DateTime archiveLicenseTo {
            get {
                System.DateTime? date = _WebJsonSettings.ArchiveLicenseTo;
                if (!date.HasValue) {
                    return System.DateTime.MinValue;
                }
                return date.Value;
            }
            set {
                _WebJsonSettings.ArchiveLicenseTo = value;
            }
        }
        
        public bool archiveLicenseRevoked {
            get {
                return _WebJsonSettings.ArchiveLicenseRevoked;
            }
            set {
                _WebJsonSettings.ArchiveLicenseRevoked = value;
            }
        }
        
        public bool archiveLicenseExpiredTrials {
            get {
                return _WebJsonSettings.ArchiveLicenseExpiredTrials;
            }
            set {
                _WebJsonSettings.ArchiveLicenseExpiredTrials = value;
            }
        }
        
        public int archiveLicenseExpiredDays {
            get {
                return _WebJsonSettings.ArchiveLicenseExpiredDays;
            }
            set {
                _WebJsonSettings.ArchiveLicenseExpiredDays = value;
            }
        }
        
        public bool archiveLicenseLimitDateRange {
            get {
                return _WebJsonSettings.ArchiveLicenseLimitDateRange;
            }
            set {
                _WebJsonSettings.ArchiveLicenseLimitDateRange = value;
            }
        }
        
        public bool archiveLicenseSelectedRows {
            get {
                return _WebJsonSettings.ArchiveLicenseSelectedRows;
            }
            set {
                _WebJsonSettings.ArchiveLicenseSelectedRows = value;
            }
        }
        
        public bool useAgentAsService {
            get {
                return _WebJsonSettings.UseAgentAsService;
            }
            set {
                _WebJsonSettings.UseAgentAsService = value;
            }
        }
        
        public bool doNotShowAgentServiceWarningAgain {
            get {
                return _WebJsonSettings.DoNotShowAgentServiceWarningAgain;
            }
            set {
                _WebJsonSettings.DoNotShowAgentServiceWarningAgain = value;
            }
        }
        
        public bool enableCloudFloatingLicenseReclamation {
            get {
                return _WebJsonSettings.EnableCloudFloatingLicenseReclamation;
            }
            set {
                _WebJsonSettings.EnableCloudFloatingLicenseReclamation = value;
            }
        }
        
        public int cloudFloatingLicenseInactivityThresholdInMinutes {
            get {
                return _WebJsonSettings.CloudFloatingLicenseInactivityThresholdInMinutes;
            }
            set {
                _WebJsonSettings.CloudFloatingLicenseInactivityThresholdInMinutes = value;
            }
        }
        
        public string defaultLicenseServerProfile {
            get {
                return _WebJsonSettings.DefaultLicenseServerProfile;
            }
            set {
                _WebJsonSettings.DefaultLicenseServerProfile = value;
            }
        }
        
        public int cloudFloatingLicenseTimerFrequency {
            get {
                return _WebJsonSettings.CloudFloatingLicenseTimerFrequency;
            }
            set {
                _WebJsonSettings.CloudFloatingLicenseTimerFrequency = value;
            }
        }
        
        public bool allowExpiryDateOnPermanentLicense {
            get {
                return _WebJsonSettings.AllowExpiryDateOnPermanentLicense;
            }
            set {
                _WebJsonSettings.AllowExpiryDateOnPermanentLicense = value;
            }
        }
        
        public string systemFontSize {
            get {
                return _WebJsonSettings.SystemFontSize;
            }
            set {
                _WebJsonSettings.SystemFontSize = value;
            }
        }
        
        public string lastSavedLicenseFilename {
            get {
                return _WebJsonSettings.LastSavedLicenseFilename;
            }
            set {
                _WebJsonSettings.LastSavedLicenseFilename = value;
            }
        }
        
        public string microsoftGraphApiClientID {
            get {
                return _WebJsonSettings.MicrosoftGraphApiClientID;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiClientID = value;
            }
        }
        
        public string microsoftGraphApiTenantID {
            get {
                return _WebJsonSettings.MicrosoftGraphApiTenantID;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiTenantID = value;
            }
        }
        
        public string microsoftGraphApiClientSecret {
            get {
                return _WebJsonSettings.MicrosoftGraphApiClientSecret;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiClientSecret = value;
            }
        }
        
        public string microsoftGraphApiSenderEmail {
            get {
                return _WebJsonSettings.MicrosoftGraphApiSenderEmail;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiSenderEmail = value;
            }
        }
        
        public int microsoftGraphApiImageHandling {
            get {
                return _WebJsonSettings.MicrosoftGraphApiImageHandling;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiImageHandling = value;
            }
        }

        public bool applyMicrosoftGraphApiSettingsToServer {
            get => _WebJsonSettings.ApplyMicrosoftGraphApiSettingsToServer;
            set => _WebJsonSettings.ApplyMicrosoftGraphApiSettingsToServer = value;
        }
        
        public string gmailApiClientID {
            get {
                return _WebJsonSettings.GmailApiClientID;
            }
            set {
                _WebJsonSettings.GmailApiClientID = value;
            }
        }
        
        public string gmailApiClientSecret {
            get {
                return _WebJsonSettings.GmailApiClientSecret;
            }
            set {
                _WebJsonSettings.GmailApiClientSecret = value;
            }
        }
        
        public string gmailApiSenderEmail {
            get {
                return _WebJsonSettings.GmailApiSenderEmail;
            }
            set {
                _WebJsonSettings.GmailApiSenderEmail = value;
            }
        }
        
        public int gmailApiImageHandling {
            get {
                return _WebJsonSettings.GmailApiImageHandling;
            }
            set {
                _WebJsonSettings.GmailApiImageHandling = value;
            }
        }
        
        public bool gmailApiUseServiceAccount {
            get {
                return _WebJsonSettings.GmailApiUseServiceAccount;
            }
            set {
                _WebJsonSettings.GmailApiUseServiceAccount = value;
            }
        }
        
        public bool applyGmailApiSettingsToServer {
            get {
                return _WebJsonSettings.ApplyGmailApiSettingsToServer;
            }
            set {
                _WebJsonSettings.ApplyGmailApiSettingsToServer = value;
            }
        }
        
        public bool skipSpecialDailyTasks {
            get {
                return _WebJsonSettings.SkipSpecialDailyTasks;
            }
            set {
                _WebJsonSettings.SkipSpecialDailyTasks = value;
            }
        }
        
        public int userDataEditor {
            get {
                return _WebJsonSettings.UserDataEditor;
            }
            set {
                _WebJsonSettings.UserDataEditor = value;
            }
        }
        
        public string qlmPortalUrl {
            get {
                return _WebJsonSettings.QlmPortalUrl;
            }
            set {
                _WebJsonSettings.QlmPortalUrl = value;
            }
        }
        
        public string qlmConnectionString {
            get {
                return _WebJsonSettings.QlmConnectionString;
            }
            set {
                _WebJsonSettings.QlmConnectionString = value;
            }
        }
        
        public string engineVersion {
            get {
                return _WebJsonSettings.EngineVersion;
            }
            set {
                _WebJsonSettings.EngineVersion = value;
            }
        }
        
        public string editLicenseFrmGeometry {
            get {
                return _WebJsonSettings.EditLicenseFrmGeometry;
            }
            set {
                _WebJsonSettings.EditLicenseFrmGeometry = value;
            }
        }
        
        public string createLicenseFrmGeometry {
            get {
                return _WebJsonSettings.CreateLicenseFrmGeometry;
            }
            set {
                _WebJsonSettings.CreateLicenseFrmGeometry = value;
            }
        }
        
        public string siteFrmGeometry {
            get {
                return _WebJsonSettings.SiteFrmGeometry;
            }
            set {
                _WebJsonSettings.SiteFrmGeometry = value;
            }
        }
        
        public string globalSearchFormGeometry {
            get {
                return _WebJsonSettings.GlobalSearchFormGeometry;
            }
            set {
                _WebJsonSettings.GlobalSearchFormGeometry = value;
            }
        }
        
        public string bulkUpdateFrmGeometry {
            get {
                return _WebJsonSettings.BulkUpdateFrmGeometry;
            }
            set {
                _WebJsonSettings.BulkUpdateFrmGeometry = value;
            }
        }
        
        public string auditTrailFrmGeometry {
            get {
                return _WebJsonSettings.AuditTrailFrmGeometry;
            }
            set {
                _WebJsonSettings.AuditTrailFrmGeometry = value;
            }
        }
        
        public string serverUpgradeRequestTicketVersion {
            get {
                return _WebJsonSettings.ServerUpgradeRequestTicketVersion;
            }
            set {
                _WebJsonSettings.ServerUpgradeRequestTicketVersion = value;
            }
        }
        
        public string globalSearchLastEmail {
            get {
                return _WebJsonSettings.GlobalSearchLastEmail;
            }
            set {
                _WebJsonSettings.GlobalSearchLastEmail = value;
            }
        }
        
        public string globalSearchLastIPAddress {
            get {
                return _WebJsonSettings.GlobalSearchLastIPAddress;
            }
            set {
                _WebJsonSettings.GlobalSearchLastIPAddress = value;
            }
        }
        
        public string globalSearchLastActivationKey {
            get {
                return _WebJsonSettings.GlobalSearchLastActivationKey;
            }
            set {
                _WebJsonSettings.GlobalSearchLastActivationKey = value;
            }
        }
        
        public string globalSearchLastInstallID {
            get {
                return _WebJsonSettings.GlobalSearchLastInstallID;
            }
            set {
                _WebJsonSettings.GlobalSearchLastInstallID = value;
            }
        }
        
        public string globalSearchLastComputerID {
            get {
                return _WebJsonSettings.GlobalSearchLastComputerID;
            }
            set {
                _WebJsonSettings.GlobalSearchLastComputerID = value;
            }
        }
        
        public string globalSearchLastComputerName {
            get {
                return _WebJsonSettings.GlobalSearchLastComputerName;
            }
            set {
                _WebJsonSettings.GlobalSearchLastComputerName = value;
            }
        }
        
        public string globalSearchLastFullName {
            get {
                return _WebJsonSettings.GlobalSearchLastFullName;
            }
            set {
                _WebJsonSettings.GlobalSearchLastFullName = value;
            }
        }
        
        public string globalSearchLastCompany {
            get {
                return _WebJsonSettings.GlobalSearchLastCompany;
            }
            set {
                _WebJsonSettings.GlobalSearchLastCompany = value;
            }
        }
        
        public bool globalSearchEmailChecked {
            get {
                return _WebJsonSettings.GlobalSearchEmailChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchEmailChecked = value;
            }
        }
        
        public bool globalSearchFullNameChecked {
            get {
                return _WebJsonSettings.GlobalSearchFullNameChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchFullNameChecked = value;
            }
        }
        
        public bool globalSearchCompanyChecked {
            get {
                return _WebJsonSettings.GlobalSearchCompanyChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchCompanyChecked = value;
            }
        }
        
        public bool globalSearchActivationKeyChecked {
            get {
                return _WebJsonSettings.GlobalSearchActivationKeyChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchActivationKeyChecked = value;
            }
        }
        
        public bool globalSearchComputerIDChecked {
            get {
                return _WebJsonSettings.GlobalSearchComputerIDChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchComputerIDChecked = value;
            }
        }
        
        public bool globalSearchComputerNameChecked {
            get {
                return _WebJsonSettings.GlobalSearchComputerNameChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchComputerNameChecked = value;
            }
        }
        
        public bool globalSearchIPAddressChecked {
            get {
                return _WebJsonSettings.GlobalSearchIPAddressChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchIPAddressChecked = value;
            }
        }
        
        public bool globalSearchInstallIDChecked {
            get {
                return _WebJsonSettings.GlobalSearchInstallIDChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchInstallIDChecked = value;
            }
        }
        
        public bool globalSearchCommentChecked {
            get {
                return _WebJsonSettings.GlobalSearchCommentChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchCommentChecked = value;
            }
        }
        
        public bool globalSearchUserDataChecked {
            get {
                return _WebJsonSettings.GlobalSearchUserDataChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchUserDataChecked = value;
            }
        }
        
        public int globalSearchMatchTypeCustomer {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeCustomer;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeCustomer = value;
            }
        }
        
        public int globalSearchMatchTypeCompany {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeCompany;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeCompany = value;
            }
        }
        
        public int globalSearchMatchTypeComputerID {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeComputerID;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeComputerID = value;
            }
        }
        
        public int globalSearchMatchTypeIPAddress {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeIPAddress;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeIPAddress = value;
            }
        }
        
        public int globalSearchMatchTypeComment {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeComment;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeComment = value;
            }
        }
        
        public int globalSearchMatchTypeFullName {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeFullName;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeFullName = value;
            }
        }
        
        public int globalSearchMatchTypeActivationKey {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeActivationKey;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeActivationKey = value;
            }
        }
        
        public int globalSearchMatchTypeComputerName {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeComputerName;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeComputerName = value;
            }
        }
        
        public int globalSearchMatchTypeInstallID {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeInstallID;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeInstallID = value;
            }
        }
        
        public int globalSearchMatchTypeUserData {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeUserData;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeUserData = value;
            }
        }
        
        public int statusIconScheduledTasks_MaxErrors {
            get {
                return _WebJsonSettings.StatusIconScheduledTasks_MaxErrors;
            }
            set {
                _WebJsonSettings.StatusIconScheduledTasks_MaxErrors = value;
            }
        }
        
        public int statusIconScheduledTasks_LastDays {
            get {
                return _WebJsonSettings.StatusIconScheduledTasks_LastDays;
            }
            set {
                _WebJsonSettings.StatusIconScheduledTasks_LastDays = value;
            }
        }
        
        public int statusIconWindowsEventLog_MaxErrors {
            get {
                return _WebJsonSettings.StatusIconWindowsEventLog_MaxErrors;
            }
            set {
                _WebJsonSettings.StatusIconWindowsEventLog_MaxErrors = value;
            }
        }
        
        public int statusIconWindowsEventLog_LastDays {
            get {
                return _WebJsonSettings.StatusIconWindowsEventLog_LastDays;
            }
            set {
                _WebJsonSettings.StatusIconWindowsEventLog_LastDays = value;
            }
        }
        
        public string lastEventViewerLayout {
            get {
                return _WebJsonSettings.LastEventViewerLayout;
            }
            set {
                _WebJsonSettings.LastEventViewerLayout = value;
            }
        }
        
        public string lastAuditTrailLayout {
            get {
                return _WebJsonSettings.LastAuditTrailLayout;
            }
            set {
                _WebJsonSettings.LastAuditTrailLayout = value;
            }
        }
        
        public string lastActivationAttemptsLayout {
            get {
                return _WebJsonSettings.LastActivationAttemptsLayout;
            }
            set {
                _WebJsonSettings.LastActivationAttemptsLayout = value;
            }
        }
        
        public string lastIllegalComputersLayout {
            get {
                return _WebJsonSettings.LastIllegalComputersLayout;
            }
            set {
                _WebJsonSettings.LastIllegalComputersLayout = value;
            }
        }
        
        public bool advancedFilterFormEnforceProduct {
            get {
                return _WebJsonSettings.AdvancedFilterFormEnforceProduct;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormEnforceProduct = value;
            }
        }
        
        public bool advancedFilterFormEnforceMajorVersion {
            get {
                return _WebJsonSettings.AdvancedFilterFormEnforceMajorVersion;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormEnforceMajorVersion = value;
            }
        }
        
        public bool advancedFilterFormEnforceMinorVersion {
            get {
                return _WebJsonSettings.AdvancedFilterFormEnforceMinorVersion;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormEnforceMinorVersion = value;
            }
        }
        
        public int advancedFilterFormFeatureMatchOptions {
            get {
                return _WebJsonSettings.AdvancedFilterFormFeatureMatchOptions;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormFeatureMatchOptions = value;
            }
        }
        
        public string advancedFilterFormProduct {
            get {
                return _WebJsonSettings.AdvancedFilterFormProduct;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormProduct = value;
            }
        }
        
        public int advancedFilterFormMergeResultOptions {
            get {
                return _WebJsonSettings.AdvancedFilterFormMergeResultOptions;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormMergeResultOptions = value;
            }
        }
        
        public string advancedFilterFormSelectedFeatures {
            get {
                return _WebJsonSettings.AdvancedFilterFormSelectedFeatures;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormSelectedFeatures = value;
            }
        }
        
        public string advancedFilterFormSelectedProductProperties {
            get {
                return _WebJsonSettings.AdvancedFilterFormSelectedProductProperties;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormSelectedProductProperties = value;
            }
        }
        
        public bool advancedFilterFormUseCurrentActiveSearch {
            get {
                return _WebJsonSettings.AdvancedFilterFormUseCurrentActiveSearch;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormUseCurrentActiveSearch = value;
            }
        }
        
        public int advancedFilterFormProductPropertyMatchOptions {
            get {
                return _WebJsonSettings.AdvancedFilterFormProductPropertyMatchOptions;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormProductPropertyMatchOptions = value;
            }
        }
        
        public bool displayProductPropertiesInColumns {
            get {
                return _WebJsonSettings.DisplayProductPropertiesInColumns;
            }
            set {
                _WebJsonSettings.DisplayProductPropertiesInColumns = value;
            }
        }

        /// <summary>
        /// Writes the current in-memory configuration for Program.qlmPath. Setters only change
        /// memory, so changes are lost unless this runs.
        /// </summary>
        public void Save() {
            // Save to json
            QlmWeb.QlmWebJsonConfig.Save(Program.qlmPath);
        }

        /// <summary>
        /// Reloads from storage, so any setter changes made since the last Save are dropped.
        /// Properties read the refreshed values because _WebJsonSettings is looked up again on
        /// every access.
        /// </summary>
        public void Reload() {
            // Reload from json
            QlmWeb.QlmWebJsonConfig.Refresh(Program.qlmPath);
        }

        /// <summary>
        /// Parses a "X, Y" string as written by the location setters, e.g. "120, 45" gives
        /// Point(120, 45). Null or empty input, a string without a comma, or a part that is not an
        /// integer all give Point.Empty instead of throwing.
        /// </summary>
        private static System.Drawing.Point StringToPoint(string s) {
            if (System.String.IsNullOrEmpty(s)) return System.Drawing.Point.Empty;
            try {
                // Split leaves the space after the comma on the second part; Convert.ToInt32
                // accepts the surrounding whitespace, so " 45" still parses as 45.
                string[] t = s.Split(',');
                return new System.Drawing.Point(
                    Convert.ToInt32(t[0]),
                    Convert.ToInt32(t[1])
                );
            }
            catch {
                return System.Drawing.Point.Empty;
            }
        }

        /// <summary>
        /// Same format and fallbacks as StringToPoint, for sizes written as "Width, Height", e.g.
        /// "800, 600" gives Size(800, 600). Bad or missing input gives Size.Empty, which is 0 by 0.
        /// </summary>
        private static System.Drawing.Size StringToSize(string s) {
            if (System.String.IsNullOrEmpty(s)) return System.Drawing.Size.Empty;
            try {
                string[] t = s.Split(',');
                return new System.Drawing.Size(
                    Convert.ToInt32(t[0]),
                    Convert.ToInt32(t[1])
                );
            }
            catch {
                return System.Drawing.Size.Empty;
            }
        }
        
        public bool enableClientLanguageDetection {
            get {
                return _WebJsonSettings.EnableClientLanguageDetection;
            }
            set {
                _WebJsonSettings.EnableClientLanguageDetection = value;
            }
        }

        /// <summary>
        /// Public, so other instances can be created, but they share state with Default because
        /// every member goes through QlmWebJsonConfig.Current.
        /// </summary>
        public Settings() {
        }
    }
}
