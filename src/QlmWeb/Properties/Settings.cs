/*
 * Gives the console one typed settings object whose many properties hold no values of their own:
 * each reads or writes a field of the QlmWeb section of the single configuration kept by
 * QlmUtils.QlmJsonSettingsManager.Instance. Every accessor goes through _WebJsonSettings, which
 * asks QlmWebJsonConfig.Current for that section on each use. As a result, setters change only the
 * in-memory section, Save writes it out, and Reload or Reset change what later reads see. A few
 * properties convert values on the way: nullable dates read back as DateTime.MinValue, window
 * locations and sizes are kept as "X, Y" text and parsed by StringToPoint and StringToSize, string
 * lists are copied to and from StringCollection, and one char is kept as a one-character string.
 * Several properties are second names for a field or property already exposed, so writing one
 * changes what the other returns. QlmWebJsonConfig at the end is the bridge to the manager, and it
 * ignores the folder path it is passed.
 */
using System;
using System.Configuration;

namespace QlmWeb.Properties {
    /// <summary>
    /// The only state held per instance is UpgradeRequired; every other property of every instance,
    /// including ones made with the public constructor, reads and writes the same manager-held
    /// QlmWeb section, so two instances always see each other's changes to those properties.
    /// </summary>
    public sealed class Settings {
        
        /// <summary>
        /// Built once when the type is first used; Default and both Synchronized overloads all hand
        /// back this object, so code that goes through any of them shares one UpgradeRequired flag.
        /// </summary>
        private static readonly Settings defaultInstance = new Settings();
        
        /// <summary>
        /// Callers normally reach the settings through this instance; since the real values live in
        /// the manager's section, choosing this instance over a new one only matters for
        /// UpgradeRequired.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Expression-bodied, so it is evaluated afresh on every get and set rather than cached in
        /// a field: after Reset assigns a new QlmWeb object, or the manager reloads, the very next
        /// property access already uses whatever section the manager then holds. Program.qlmPath is
        /// handed on, but QlmWebJsonConfig.Current does not use it.
        /// </summary>
        private QlmUtils.QlmWebJsonSettings _WebJsonSettings => QlmWeb.QlmWebJsonConfig.Current(Program.qlmPath);

        /// <summary>
        /// Ignores its argument, null included, and returns the shared instance; no wrapper object
        /// of any kind is created here.
        /// </summary>
        public static Settings Synchronized(System.Configuration.SettingsBase settings) {
            return defaultInstance;
        }
        
        /// <summary>
        /// Behaves like the other overload: whatever Settings object is passed, even null,
        /// defaultInstance comes back unchanged.
        /// </summary>
        public static Settings Synchronized(Settings settings) {
            return defaultInstance;
        }
        
        /// <summary>
        /// Returns null for every input, since Settings does not derive from SettingsBase and no
        /// conversion is attempted; a caller that casts must be ready to receive null.
        /// </summary>
        public static explicit operator System.Configuration.SettingsBase(Settings s) {
            return null;
        }
        
        /// <summary>
        /// Same as the SettingsBase cast: the result is null whatever instance is passed.
        /// </summary>
        public static explicit operator System.Configuration.ApplicationSettingsBase(Settings s) {
            return null;
        }
        
        /// <summary>
        /// Does nothing and leaves both UpgradeRequired and the upgradeConfig, upgradeDb and
        /// upgradeUserData fields as they were, so callers that expect a flag to be cleared after
        /// calling this must clear it themselves.
        /// </summary>
        public void Upgrade() {
        }

        /// <summary>Puts the console's settings back to their defaults (in memory until Save).</summary>
        public void Reset() {
            // Replaces the whole QlmWeb section with a newly constructed QlmWebJsonSettings, whose
            // values come from that type's own initialisers; other sections of the manager's
            // configuration are left untouched. Because _WebJsonSettings is looked up on each
            // access, reads right after this already return the new object's values.
            // UpgradeRequired, held on this instance, is not reset.
            QlmUtils.QlmJsonSettingsManager.Instance.Settings.QlmWeb = new QlmUtils.QlmWebJsonSettings();
        }

        /// <summary>Kept for the settings' upgrade flag; the JSON settings need no upgrade.</summary>
        public bool UpgradeRequired { get; set; }
        
        /// <summary>
        /// This property and the plain ones that follow copy the value to or from the section field
        /// of the same name with no check or conversion: a set changes memory only, and a get
        /// returns whatever the section holds at that moment, null included for a string field
        /// holding null.
        /// </summary>
        public string lastField {
            get {
                return _WebJsonSettings.LastField;
            }
            set {
                _WebJsonSettings.LastField = value;
            }
        }
        
        /// <summary>
        /// Kept as a free string; nothing here checks it against any list of known operators, so an
        /// unknown value is stored and returned as given.
        /// </summary>
        public string lastOperator {
            get {
                return _WebJsonSettings.LastOperator;
            }
            set {
                _WebJsonSettings.LastOperator = value;
            }
        }
        
        /// <summary>
        /// A stored file path string; this accessor does not check that the path exists or is well
        /// formed, and an empty or null value passes straight through.
        /// </summary>
        public string productsXmlFile {
            get {
                return _WebJsonSettings.ProductsXmlFile;
            }
            set {
                _WebJsonSettings.ProductsXmlFile = value;
            }
        }
        
        /// <summary>
        /// Like productsXmlFile, a plain path string held in its own field; the two are
        /// independent, so setting one never changes the other.
        /// </summary>
        public string queriesXmlFile {
            get {
                return _WebJsonSettings.QueriesXmlFile;
            }
            set {
                _WebJsonSettings.QueriesXmlFile = value;
            }
        }
        
        /// <summary>
        /// The section holds this date as a nullable DateTime; an unset value reads back as
        /// DateTime.MinValue, so callers test for MinValue to mean never set. Setting MinValue
        /// stores a real MinValue rather than null, which then reads back the same way, so the two
        /// states cannot be told apart through this property.
        /// </summary>
        public System.DateTime lastSynchronizationDate {
            get {
                System.DateTime? date = _WebJsonSettings.LastSynchronizationDate;
                // Example: with the section holding null, HasValue is false and the getter returns
                // DateTime.MinValue instead of throwing from date.Value.
                if (!date.HasValue) {
                    return System.DateTime.MinValue;
                }
                return date.Value;
            }
            set {
                // The DateTime converts implicitly to DateTime?, so any value assigned here,
                // MinValue included, is stored as non-null; there is no way to clear the field
                // back to null through this setter.
                _WebJsonSettings.LastSynchronizationDate = value;
            }
        }
        
        /// <summary>
        /// Format strings such as this one and the two below are stored verbatim; nothing in this
        /// class parses or validates them, so a malformed format is kept and returned unchanged.
        /// </summary>
        public string sqlDateFieldFormat {
            get {
                return _WebJsonSettings.SqlDateFieldFormat;
            }
            set {
                _WebJsonSettings.SqlDateFieldFormat = value;
            }
        }
        
        /// <summary>
        /// Independent of sqlDateFieldFormat and sqlDateTimeFormat; each of the three format
        /// strings has its own field, and setting one leaves the others as they were.
        /// </summary>
        public string sqlDateValueFormat {
            get {
                return _WebJsonSettings.SqlDateValueFormat;
            }
            set {
                _WebJsonSettings.SqlDateValueFormat = value;
            }
        }
        
        /// <summary>
        /// A third separate format string; like the other two it is passed through without trimming
        /// or checking.
        /// </summary>
        public string sqlDateTimeFormat {
            get {
                return _WebJsonSettings.SqlDateTimeFormat;
            }
            set {
                _WebJsonSettings.SqlDateTimeFormat = value;
            }
        }
        
        /// <summary>
        /// A plain flag in the section; false is whatever the section's default or last assignment
        /// gives, and this class adds no default of its own.
        /// </summary>
        public bool createLicenseXml {
            get {
                return _WebJsonSettings.CreateLicenseXml;
            }
            set {
                _WebJsonSettings.CreateLicenseXml = value;
            }
        }
        
        /// <summary>
        /// A quote string kept as given; an empty string is stored as empty, not replaced with any
        /// fallback.
        /// </summary>
        public string sqlDateQuote {
            get {
                return _WebJsonSettings.SqlDateQuote;
            }
            set {
                _WebJsonSettings.SqlDateQuote = value;
            }
        }
        
        /// <summary>
        /// Free string, not an enum, so any name can be stored; nothing here checks it against the
        /// engines the program supports.
        /// </summary>
        public string dbEngine {
            get {
                return _WebJsonSettings.DbEngine;
            }
            set {
                _WebJsonSettings.DbEngine = value;
            }
        }
        
        /// <summary>
        /// A second quote string with its own field, separate from sqlDateQuote; nothing here keeps
        /// the two in step.
        /// </summary>
        public string sqlCustomDateQuote {
            get {
                return _WebJsonSettings.SqlCustomDateQuote;
            }
            set {
                _WebJsonSettings.SqlCustomDateQuote = value;
            }
        }
        
        /// <summary>
        /// Key strings pass through untouched in both directions: this accessor does not encode,
        /// trim, check the length of or mask the value, and the same holds for adminEncryptionKey
        /// and the password, secret and connection-string properties further down.
        /// </summary>
        public string communicationEncryptionKey {
            get {
                return _WebJsonSettings.CommunicationEncryptionKey;
            }
            set {
                _WebJsonSettings.CommunicationEncryptionKey = value;
            }
        }
        
        /// <summary>
        /// A plain flag; reading it when nothing has been set returns whatever the section's own
        /// default is.
        /// </summary>
        public bool showQueryDetails {
            get {
                return _WebJsonSettings.ShowQueryDetails;
            }
            set {
                _WebJsonSettings.ShowQueryDetails = value;
            }
        }
        
        /// <summary>
        /// upgradeConfig, upgradeDb and upgradeUserData are stored flags in the section, separate
        /// from UpgradeRequired, which lives on the Settings instance and is never saved with them;
        /// Upgrade changes none of the four.
        /// </summary>
        public bool upgradeConfig {
            get {
                return _WebJsonSettings.UpgradeConfig;
            }
            set {
                _WebJsonSettings.UpgradeConfig = value;
            }
        }
        
        /// <summary>
        /// Independent of upgradeConfig; nothing here sets one when the other changes.
        /// </summary>
        public bool upgradeDb {
            get {
                return _WebJsonSettings.UpgradeDb;
            }
            set {
                _WebJsonSettings.UpgradeDb = value;
            }
        }
        
        /// <summary>
        /// Plain flag with no side effects when set; anything that reacts to it must read it again.
        /// </summary>
        public bool enableBeta {
            get {
                return _WebJsonSettings.EnableBeta;
            }
            set {
                _WebJsonSettings.EnableBeta = value;
            }
        }
        
        /// <summary>
        /// The customer-list counterparts of lastField and lastOperator have fields of their own,
        /// so the license and customer searches each remember their own choices.
        /// </summary>
        public string lastCustomersField {
            get {
                return _WebJsonSettings.LastCustomersField;
            }
            set {
                _WebJsonSettings.LastCustomersField = value;
            }
        }
        
        /// <summary>
        /// A flag stored next to lastCustomersField; the two are independent, and setting one does
        /// not clear the other.
        /// </summary>
        public bool lastCustomersSearchAll {
            get {
                return _WebJsonSettings.LastCustomersSearchAll;
            }
            set {
                _WebJsonSettings.LastCustomersSearchAll = value;
            }
        }
        
        /// <summary>
        /// A double, so fractional day counts such as 0.5 survive the round trip; there is no range
        /// check, so zero or negative periods are stored and returned as given.
        /// </summary>
        public double maintenancePlanPeriodInDays {
            get {
                return _WebJsonSettings.MaintenancePlanPeriodInDays;
            }
            set {
                _WebJsonSettings.MaintenancePlanPeriodInDays = value;
            }
        }
        
        /// <summary>
        /// Plain flag passed through to the section; setting it does not start or stop anything by
        /// itself.
        /// </summary>
        public bool startQLMAgent {
            get {
                return _WebJsonSettings.StartQLMAgent;
            }
            set {
                _WebJsonSettings.StartQLMAgent = value;
            }
        }
        
        /// <summary>
        /// Stored as free text; this class does not parse or check its contents.
        /// </summary>
        public string skinSearches {
            get {
                return _WebJsonSettings.SkinSearches;
            }
            set {
                _WebJsonSettings.SkinSearches = value;
            }
        }
        
        /// <summary>
        /// Third of the upgrade flags; see upgradeConfig for how they relate to UpgradeRequired.
        /// </summary>
        public bool upgradeUserData {
            get {
                return _WebJsonSettings.UpgradeUserData;
            }
            set {
                _WebJsonSettings.UpgradeUserData = value;
            }
        }
        
        /// <summary>
        /// currentView and currentViewType are two separate fields; nothing here keeps them
        /// consistent, so setting one leaves the other as it was.
        /// </summary>
        public string currentView {
            get {
                return _WebJsonSettings.CurrentView;
            }
            set {
                _WebJsonSettings.CurrentView = value;
            }
        }
        
        /// <summary>
        /// Pairs with lastCustomersField; like it, kept as a free string with no check against
        /// known operators.
        /// </summary>
        public string lastCustomersOperator {
            get {
                return _WebJsonSettings.LastCustomersOperator;
            }
            set {
                _WebJsonSettings.LastCustomersOperator = value;
            }
        }
        
        /// <summary>
        /// Passed through exactly as set, in the same way as communicationEncryptionKey; the two
        /// keys are separate fields.
        /// </summary>
        public string adminEncryptionKey {
            get {
                return _WebJsonSettings.AdminEncryptionKey;
            }
            set {
                _WebJsonSettings.AdminEncryptionKey = value;
            }
        }
        
        /// <summary>
        /// See currentView; the type string is stored on its own and not derived from the view.
        /// </summary>
        public string currentViewType {
            get {
                return _WebJsonSettings.CurrentViewType;
            }
            set {
                _WebJsonSettings.CurrentViewType = value;
            }
        }
        
        /// <summary>
        /// Shares the section's RecentOrders field with the RecentOrders property further down, so
        /// setting either one changes what both return; no range check is made, so zero or negative
        /// counts are kept.
        /// </summary>
        public int recentOrders {
            get {
                return _WebJsonSettings.RecentOrders;
            }
            set {
                _WebJsonSettings.RecentOrders = value;
            }
        }
        
        /// <summary>
        /// Shares the UpcomingMaintenanceRenewals field with the property of the same name further
        /// down; an assignment through either is seen by both.
        /// </summary>
        public int upcomingMaintenanceRenewals {
            get {
                return _WebJsonSettings.UpcomingMaintenanceRenewals;
            }
            set {
                _WebJsonSettings.UpcomingMaintenanceRenewals = value;
            }
        }
        
        /// <summary>
        /// A query string kept as given; it is separate from LastQuery and DefaultQueryName further
        /// down, which have fields of their own.
        /// </summary>
        public string currentQuery {
            get {
                return _WebJsonSettings.CurrentQuery;
            }
            set {
                _WebJsonSettings.CurrentQuery = value;
            }
        }
        
        /// <summary>
        /// The issueLicenseDefault properties below are independent stored fields; nothing here
        /// keeps them consistent with one another, for example a default product with the features
        /// or license model chosen for it.
        /// </summary>
        public string issueLicenseDefaultProduct {
            get {
                return _WebJsonSettings.IssueLicenseDefaultProduct;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultProduct = value;
            }
        }
        
        /// <summary>
        /// Plain flag; it has no link to issueLicenseDefaultMaintenancePlan or any other default.
        /// </summary>
        public bool issueLicenseDefaultGeneric {
            get {
                return _WebJsonSettings.IssueLicenseDefaultGeneric;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultGeneric = value;
            }
        }
        
        /// <summary>
        /// Separate flag; setting it does not change issueLicenseDefaultDuration or
        /// issueLicenseDefaultExpiryDate.
        /// </summary>
        public bool issueLicenseDefaultMaintenancePlan {
            get {
                return _WebJsonSettings.IssueLicenseDefaultMaintenancePlan;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultMaintenancePlan = value;
            }
        }
        
        /// <summary>
        /// Features are held as one string; this class does not split or check the entries it
        /// contains.
        /// </summary>
        public string issueLicenseDefaultFeatures {
            get {
                return _WebJsonSettings.IssueLicenseDefaultFeatures;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultFeatures = value;
            }
        }
        
        /// <summary>
        /// Count fields such as this one and the two below are ints with no range check, so zero or
        /// negative values are stored and returned as given.
        /// </summary>
        public int issueLicenseDefaultActivations {
            get {
                return _WebJsonSettings.IssueLicenseDefaultActivations;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultActivations = value;
            }
        }
        
        /// <summary>
        /// No link to issueLicenseDefaultActivations is enforced here; each count is set on its
        /// own.
        /// </summary>
        public int issueLicenseDefaultNumberOfKeys {
            get {
                return _WebJsonSettings.IssueLicenseDefaultNumberOfKeys;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultNumberOfKeys = value;
            }
        }
        
        /// <summary>
        /// Held as an int rather than a flag; any value, not only zero or one, passes through.
        /// </summary>
        public int issueLicenseDefaultFloating {
            get {
                return _WebJsonSettings.IssueLicenseDefaultFloating;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultFloating = value;
            }
        }
        
        /// <summary>
        /// A free string; an empty value is stored as empty.
        /// </summary>
        public string issueLicenseDefaultAffiliate {
            get {
                return _WebJsonSettings.IssueLicenseDefaultAffiliate;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultAffiliate = value;
            }
        }
        
        /// <summary>
        /// Kept as a string, not a number, so nothing here parses it or checks that it is a valid
        /// duration.
        /// </summary>
        public string issueLicenseDefaultDuration {
            get {
                return _WebJsonSettings.IssueLicenseDefaultDuration;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultDuration = value;
            }
        }
        
        /// <summary>
        /// Same nullable mapping as lastSynchronizationDate: an unset date reads as
        /// DateTime.MinValue, and any assigned value, MinValue included, is stored as non-null.
        /// </summary>
        public System.DateTime issueLicenseDefaultExpiryDate {
            get {
                System.DateTime? date = _WebJsonSettings.IssueLicenseDefaultExpiryDate;
                // With the section holding null this branch returns MinValue, so a caller filling
                // a date field from it must treat MinValue as no default.
                if (!date.HasValue) {
                    return System.DateTime.MinValue;
                }
                return date.Value;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultExpiryDate = value;
            }
        }
        
        /// <summary>
        /// User data is stored as one opaque string and is not split or checked here.
        /// </summary>
        public string issueLicenseDefaultUserData {
            get {
                return _WebJsonSettings.IssueLicenseDefaultUserData;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultUserData = value;
            }
        }
        
        /// <summary>
        /// A plain comment string; the value is kept as set, empty or null included.
        /// </summary>
        public string issueLicenseDefaultComment {
            get {
                return _WebJsonSettings.IssueLicenseDefaultComment;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultComment = value;
            }
        }
        
        /// <summary>
        /// The default address is held as given; this class does not check that it is a valid
        /// address.
        /// </summary>
        public string issueLicenseDefaultEmail {
            get {
                return _WebJsonSettings.IssueLicenseDefaultEmail;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultEmail = value;
            }
        }
        
        /// <summary>
        /// Independent of issueLicenseDefaultEmail; the flag can be true while the address is
        /// empty.
        /// </summary>
        public bool issueLicenseDefaultEmailCheck {
            get {
                return _WebJsonSettings.IssueLicenseDefaultEmailCheck;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultEmailCheck = value;
            }
        }
        
        /// <summary>
        /// Plain flag; this class only stores it and does not act on it.
        /// </summary>
        public bool skipLicenseValidationForHostedServers {
            get {
                return _WebJsonSettings.SkipLicenseValidationForHostedServers;
            }
            set {
                _WebJsonSettings.SkipLicenseValidationForHostedServers = value;
            }
        }
        
        /// <summary>
        /// A string rather than an enum, so any model name is kept; it has no link to
        /// defaultLicenseModelWithExpiry further down.
        /// </summary>
        public string issueLicenseDefaultLicenseModel {
            get {
                return _WebJsonSettings.IssueLicenseDefaultLicenseModel;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultLicenseModel = value;
            }
        }
        
        /// <summary>
        /// Custom properties are stored as one opaque string; nothing here parses them.
        /// </summary>
        public string issueLicenseDefaultCustomProperties {
            get {
                return _WebJsonSettings.IssueLicenseDefaultCustomProperties;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultCustomProperties = value;
            }
        }
        
        /// <summary>
        /// Kept as a free string, separate from OrganizationId and LicOrganization further down.
        /// </summary>
        public string issueLicenseDefaultOrganization {
            get {
                return _WebJsonSettings.IssueLicenseDefaultOrganization;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultOrganization = value;
            }
        }
        
        /// <summary>
        /// Separate from dbEngine and generateKeyEngine; each engine string has its own field.
        /// </summary>
        public string issueLicenseDefaultEngine {
            get {
                return _WebJsonSettings.IssueLicenseDefaultEngine;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultEngine = value;
            }
        }
        
        /// <summary>
        /// An int ID stored as given; nothing here checks that a template with that ID exists.
        /// </summary>
        public int issueLicenseDefaultSettingsTemplateID {
            get {
                return _WebJsonSettings.IssueLicenseDefaultSettingsTemplateID;
            }
            set {
                _WebJsonSettings.IssueLicenseDefaultSettingsTemplateID = value;
            }
        }
        
        /// <summary>
        /// These smtp properties map to fields separate from SmtpHost, SmtpFrom, SmtpPassword and
        /// the other Smtp properties near the end; only smtpPort and SmtpPort share a field.
        /// </summary>
        public string smtpUserName {
            get {
                return _WebJsonSettings.SmtpUserName;
            }
            set {
                _WebJsonSettings.SmtpUserName = value;
            }
        }
        
        /// <summary>
        /// The sender address is kept as given and not validated here.
        /// </summary>
        public string smtpUserEmail {
            get {
                return _WebJsonSettings.SmtpUserEmail;
            }
            set {
                _WebJsonSettings.SmtpUserEmail = value;
            }
        }
        
        /// <summary>
        /// Its own field, separate from SmtpHost further down; setting this server does not change
        /// SmtpHost.
        /// </summary>
        public string smtpServer {
            get {
                return _WebJsonSettings.SmtpServer;
            }
            set {
                _WebJsonSettings.SmtpServer = value;
            }
        }
        
        /// <summary>
        /// Same field as SmtpPort further down; an int with no range check, so zero or values above
        /// 65535 are stored as given.
        /// </summary>
        public int smtpPort {
            get {
                return _WebJsonSettings.SmtpPort;
            }
            set {
                _WebJsonSettings.SmtpPort = value;
            }
        }
        
        /// <summary>
        /// The logon user is held apart from smtpUserName and SmtpUserId; three separate fields.
        /// </summary>
        public string smtpLogonUser {
            get {
                return _WebJsonSettings.SmtpLogonUser;
            }
            set {
                _WebJsonSettings.SmtpLogonUser = value;
            }
        }
        
        /// <summary>
        /// Passed through exactly as set, like the keys above; it is a different field from
        /// SmtpPassword further down.
        /// </summary>
        public string smtpLogonPassword {
            get {
                return _WebJsonSettings.SmtpLogonPassword;
            }
            set {
                _WebJsonSettings.SmtpLogonPassword = value;
            }
        }
        
        /// <summary>
        /// Separate from SmtpSslEnabled further down; each flag has its own field, so they can
        /// disagree.
        /// </summary>
        public bool smtpRequiresSSL {
            get {
                return _WebJsonSettings.SmtpRequiresSSL;
            }
            set {
                _WebJsonSettings.SmtpRequiresSSL = value;
            }
        }
        
        /// <summary>
        /// Plain flag; setting it does not check that the server, port or logon fields are filled
        /// in.
        /// </summary>
        public bool smtpEnabled {
            get {
                return _WebJsonSettings.SmtpEnabled;
            }
            set {
                _WebJsonSettings.SmtpEnabled = value;
            }
        }
        
        /// <summary>
        /// A flag stored with the other SMTP values; this class does not push anything anywhere
        /// when it is set.
        /// </summary>
        public bool applySMTPSettingsToServer {
            get {
                return _WebJsonSettings.ApplySMTPSettingsToServer;
            }
            set {
                _WebJsonSettings.ApplySMTPSettingsToServer = value;
            }
        }
        
        /// <summary>
        /// enableAllBackups and enableAllBackupsPreviousState are two fields; nothing here copies
        /// the current value into the previous one, so any caller that wants that must do both
        /// assignments.
        /// </summary>
        public bool enableAllBackups {
            get {
                return _WebJsonSettings.EnableAllBackups;
            }
            set {
                _WebJsonSettings.EnableAllBackups = value;
            }
        }
        
        /// <summary>
        /// Written only when a caller assigns it; reading it never changes enableAllBackups.
        /// </summary>
        public bool enableAllBackupsPreviousState {
            get {
                return _WebJsonSettings.EnableAllBackupsPreviousState;
            }
            set {
                _WebJsonSettings.EnableAllBackupsPreviousState = value;
            }
        }
        
        /// <summary>
        /// The folder path is stored as given; nothing here checks that it exists or can be
        /// written.
        /// </summary>
        public string backupFolder {
            get {
                return _WebJsonSettings.BackupFolder;
            }
            set {
                _WebJsonSettings.BackupFolder = value;
            }
        }
        
        /// <summary>
        /// An int threshold with no range check; zero or negative values are kept.
        /// </summary>
        public int backupErrorThreshold {
            get {
                return _WebJsonSettings.BackupErrorThreshold;
            }
            set {
                _WebJsonSettings.BackupErrorThreshold = value;
            }
        }
        
        /// <summary>
        /// All addresses are kept in one string; this class does not split or check them.
        /// </summary>
        public string backupAdminEmails {
            get {
                return _WebJsonSettings.BackupAdminEmails;
            }
            set {
                _WebJsonSettings.BackupAdminEmails = value;
            }
        }
        
        /// <summary>
        /// Plain flag, independent of the batch settings below.
        /// </summary>
        public bool backupSaveCompressed {
            get {
                return _WebJsonSettings.BackupSaveCompressed;
            }
            set {
                _WebJsonSettings.BackupSaveCompressed = value;
            }
        }
        
        /// <summary>
        /// backupEnableBatchBackup and backupBatchSize are separate fields; a size is kept even
        /// while batching is off.
        /// </summary>
        public bool backupEnableBatchBackup {
            get {
                return _WebJsonSettings.BackupEnableBatchBackup;
            }
            set {
                _WebJsonSettings.BackupEnableBatchBackup = value;
            }
        }
        
        /// <summary>
        /// No range check, so a zero or negative batch size is stored and returned as given.
        /// </summary>
        public int backupBatchSize {
            get {
                return _WebJsonSettings.BackupBatchSize;
            }
            set {
                _WebJsonSettings.BackupBatchSize = value;
            }
        }
        
        /// <summary>
        /// Delay values here and below are plain ints, stored without check; negatives pass
        /// through.
        /// </summary>
        public int delayBetweenBackups {
            get {
                return _WebJsonSettings.DelayBetweenBackups;
            }
            set {
                _WebJsonSettings.DelayBetweenBackups = value;
            }
        }
        
        /// <summary>
        /// Separate from delayBetweenBackups; each delay has its own field.
        /// </summary>
        public int delayBetweenCompares {
            get {
                return _WebJsonSettings.DelayBetweenCompares;
            }
            set {
                _WebJsonSettings.DelayBetweenCompares = value;
            }
        }
        
        /// <summary>
        /// Kept in the section as text "X, Y" rather than as a Point: for example Point(100, 200)
        /// is written as "100, 200", and StringToPoint turns that back into Point(100, 200). An
        /// unset or unreadable string reads as Point.Empty, which is 0, 0.
        /// </summary>
        public System.Drawing.Point EventLogFormLocation {
            get {
                return StringToPoint(_WebJsonSettings.EventLogFormLocation);
            }
            set {
                // The comma-and-space layout must stay matched with StringToPoint, which splits on
                // the comma and relies on Convert.ToInt32 accepting the leading space before the
                // second number.
                this._WebJsonSettings.EventLogFormLocation = $"{value.X}, {value.Y}";
            }
        }
        
        /// <summary>
        /// Same scheme for a size: Size(800, 600) is written as "800, 600" and read back by
        /// StringToSize; null, empty or unreadable text gives Size.Empty, which is 0, 0.
        /// </summary>
        public System.Drawing.Size EventLogFormSize {
            get {
                return StringToSize(_WebJsonSettings.EventLogFormSize);
            }
            set {
                // Width then height, matching the order StringToSize reads them in; swapping
                // either side would swap the dimensions on the next read.
                this._WebJsonSettings.EventLogFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        /// <summary>
        /// Location text for this form has its own field; the encoding is the same "X, Y" pair as
        /// EventLogFormLocation.
        /// </summary>
        public System.Drawing.Point IssueLicenseFormLocation {
            get {
                return StringToPoint(_WebJsonSettings.IssueLicenseFormLocation);
            }
            set {
                this._WebJsonSettings.IssueLicenseFormLocation = $"{value.X}, {value.Y}";
            }
        }
        
        /// <summary>
        /// IssueLicenseFrmSize further down reads and writes through this property, so both names
        /// share one stored string.
        /// </summary>
        public System.Drawing.Size IssueLicenseFormSize {
            get {
                return StringToSize(_WebJsonSettings.IssueLicenseFormSize);
            }
            set {
                this._WebJsonSettings.IssueLicenseFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        /// <summary>
        /// Same "X, Y" text scheme, with no second name pointing at it.
        /// </summary>
        public System.Drawing.Point EditLicenseFormLocation {
            get {
                return StringToPoint(_WebJsonSettings.EditLicenseFormLocation);
            }
            set {
                this._WebJsonSettings.EditLicenseFormLocation = $"{value.X}, {value.Y}";
            }
        }
        
        /// <summary>
        /// Stored as "Width, Height" text; an unreadable value reads back as 0, 0.
        /// </summary>
        public System.Drawing.Size EditLicenseFormSize {
            get {
                return StringToSize(_WebJsonSettings.EditLicenseFormSize);
            }
            set {
                this._WebJsonSettings.EditLicenseFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        /// <summary>
        /// Only a size is kept for this form; there is no matching location property.
        /// </summary>
        public System.Drawing.Size OptionsWebServiceFrmClientSize {
            get {
                return StringToSize(_WebJsonSettings.OptionsWebServiceFrmClientSize);
            }
            set {
                this._WebJsonSettings.OptionsWebServiceFrmClientSize = $"{value.Width}, {value.Height}";
            }
        }
        
        /// <summary>
        /// Location text for this form; an unset value reads as 0, 0 like the others.
        /// </summary>
        public System.Drawing.Point IllegalComputersLocation {
            get {
                return StringToPoint(_WebJsonSettings.IllegalComputersLocation);
            }
            set {
                this._WebJsonSettings.IllegalComputersLocation = $"{value.X}, {value.Y}";
            }
        }
        
        /// <summary>
        /// IllegalComputersFrmSize further down forwards to this property, so both names share the
        /// stored size string.
        /// </summary>
        public System.Drawing.Size IllegalComputersFormSize {
            get {
                return StringToSize(_WebJsonSettings.IllegalComputersFormSize);
            }
            set {
                this._WebJsonSettings.IllegalComputersFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        /// <summary>
        /// ActAttemptsLocation further down reads and writes through this property, so both names
        /// share one stored string.
        /// </summary>
        public System.Drawing.Point ActivationAttemptsLocation {
            get {
                return StringToPoint(_WebJsonSettings.ActivationAttemptsLocation);
            }
            set {
                this._WebJsonSettings.ActivationAttemptsLocation = $"{value.X}, {value.Y}";
            }
        }
        
        /// <summary>
        /// ActAttemptsSize further down forwards here; an assignment through either name is seen by
        /// both.
        /// </summary>
        public System.Drawing.Size ActivationAttemptsFormSize {
            get {
                return StringToSize(_WebJsonSettings.ActivationAttemptsFormSize);
            }
            set {
                this._WebJsonSettings.ActivationAttemptsFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        /// <summary>
        /// ScheduledTasksFrmSize further down is a second name for this property and goes through
        /// the same string encoding.
        /// </summary>
        public System.Drawing.Size ScheduledTasksFormSize {
            get {
                return StringToSize(_WebJsonSettings.ScheduledTasksFormSize);
            }
            set {
                this._WebJsonSettings.ScheduledTasksFormSize = $"{value.Width}, {value.Height}";
            }
        }
        
        /// <summary>
        /// ScheduledTasksFrmLocation further down forwards here; both names share the stored "X, Y"
        /// string.
        /// </summary>
        public System.Drawing.Point ScheduledTasksFormLocation {
            get {
                return StringToPoint(_WebJsonSettings.ScheduledTasksFormLocation);
            }
            set {
                this._WebJsonSettings.ScheduledTasksFormLocation = $"{value.X}, {value.Y}";
            }
        }
        
        /// <summary>
        /// Same nullable mapping as lastSynchronizationDate: null reads as DateTime.MinValue, and
        /// any assigned value is stored as non-null.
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

        /// <summary>
        /// An int with no range check; zero or negative durations are kept.
        /// </summary>
        public int generateKeyDuration {
            get {
                return _WebJsonSettings.GenerateKeyDuration;
            }
            set {
                _WebJsonSettings.GenerateKeyDuration = value;
            }
        }
        
        /// <summary>
        /// Features are held as one string and not split or checked here.
        /// </summary>
        public string generateKeyFeatures {
            get {
                return _WebJsonSettings.GenerateKeyFeatures;
            }
            set {
                _WebJsonSettings.GenerateKeyFeatures = value;
            }
        }
        
        /// <summary>
        /// Kept in the section as a string but exposed as one char: a stored "XYZ" gives 'X', while
        /// null or empty gives 'T'. Setting 'A' stores "A", so what is set always reads back
        /// unchanged.
        /// </summary>
        public char generateKeyLicenseType {
            get {
                // Only the first character counts; any further characters in the stored string are
                // ignored on read and dropped on the next set.
                if ((System.String.IsNullOrEmpty(_WebJsonSettings.GenerateKeyLicenseType) == false)) {
                    return _WebJsonSettings.GenerateKeyLicenseType[0];
                }
                else {
                    // The fallback is not written back, so the section stays null or empty until
                    // something assigns this property.
                    return 'T';
                }
            }
            set {
                // char.ToString gives a one-character string, so after any set the stored string
                // is exactly one character long.
                _WebJsonSettings.GenerateKeyLicenseType = value.ToString();
            }
        }
        
        /// <summary>
        /// Count stored with no range check; zero or negatives pass through.
        /// </summary>
        public int generateKeyNumKeys {
            get {
                return _WebJsonSettings.GenerateKeyNumKeys;
            }
            set {
                _WebJsonSettings.GenerateKeyNumKeys = value;
            }
        }
        
        /// <summary>
        /// Product name kept as given; nothing here checks it against a product list.
        /// </summary>
        public string generateKeyProduct {
            get {
                return _WebJsonSettings.GenerateKeyProduct;
            }
            set {
                _WebJsonSettings.GenerateKeyProduct = value;
            }
        }
        
        /// <summary>
        /// Another plain count; it is separate from generateKeyNumKeys.
        /// </summary>
        public int generateKeySeats {
            get {
                return _WebJsonSettings.GenerateKeySeats;
            }
            set {
                _WebJsonSettings.GenerateKeySeats = value;
            }
        }
        
        /// <summary>
        /// Separate from dbEngine and issueLicenseDefaultEngine; each engine string has its own
        /// field.
        /// </summary>
        public string generateKeyEngine {
            get {
                return _WebJsonSettings.GenerateKeyEngine;
            }
            set {
                _WebJsonSettings.GenerateKeyEngine = value;
            }
        }
        
        /// <summary>
        /// Same field as EmailTemplatesFolder further down, so setting either name changes both;
        /// EmailTemplatesPath is a different field.
        /// </summary>
        public string emailTemplatesFolder {
            get {
                return _WebJsonSettings.EmailTemplatesFolder;
            }
            set {
                _WebJsonSettings.EmailTemplatesFolder = value;
            }
        }
        
        /// <summary>
        /// A format string stored verbatim; nothing here validates it.
        /// </summary>
        public string emailDateFormat {
            get {
                return _WebJsonSettings.EmailDateFormat;
            }
            set {
                _WebJsonSettings.EmailDateFormat = value;
            }
        }
        
        /// <summary>
        /// The separator may be any string, longer than one character or empty; it is passed
        /// through unchecked.
        /// </summary>
        public string featuresSeparatorInEmails {
            get {
                return _WebJsonSettings.FeaturesSeparatorInEmails;
            }
            set {
                _WebJsonSettings.FeaturesSeparatorInEmails = value;
            }
        }
        
        /// <summary>
        /// Despite the unit in its name, the value is a plain int stored without check, so zero or
        /// negatives are kept.
        /// </summary>
        public int delayBetweenBatchEmailSendsInMilliseconds {
            get {
                return _WebJsonSettings.DelayBetweenBatchEmailSendsInMilliseconds;
            }
            set {
                _WebJsonSettings.DelayBetweenBatchEmailSendsInMilliseconds = value;
            }
        }
        
        /// <summary>
        /// Plain flag; this class only stores it.
        /// </summary>
        public bool doNotSendEmptyEmails {
            get {
                return _WebJsonSettings.DoNotSendEmptyEmails;
            }
            set {
                _WebJsonSettings.DoNotSendEmptyEmails = value;
            }
        }
        
        /// <summary>
        /// Kept as a free string; nothing here checks it names anything that exists.
        /// </summary>
        public string htmlEditor {
            get {
                return _WebJsonSettings.HtmlEditor;
            }
            set {
                _WebJsonSettings.HtmlEditor = value;
            }
        }
        
        /// <summary>
        /// Independent flag; setting it does not touch any template.
        /// </summary>
        public bool overwriteLocalEmailTemplate {
            get {
                return _WebJsonSettings.OverwriteLocalEmailTemplate;
            }
            set {
                _WebJsonSettings.OverwriteLocalEmailTemplate = value;
            }
        }
        
        /// <summary>
        /// Plain flag with no side effects when set.
        /// </summary>
        public bool showReadOnlyEmailTemplates {
            get {
                return _WebJsonSettings.ShowReadOnlyEmailTemplates;
            }
            set {
                _WebJsonSettings.ShowReadOnlyEmailTemplates = value;
            }
        }
        
        /// <summary>
        /// mailBccUserGroupOwner and mailSendOnePerCustomer are separate flags; both can be set at
        /// once.
        /// </summary>
        public bool mailBccUserGroupOwner {
            get {
                return _WebJsonSettings.MailBccUserGroupOwner;
            }
            set {
                _WebJsonSettings.MailBccUserGroupOwner = value;
            }
        }
        
        /// <summary>
        /// Independent of mailBccUserGroupOwner; nothing here keeps the two consistent.
        /// </summary>
        public bool mailSendOnePerCustomer {
            get {
                return _WebJsonSettings.MailSendOnePerCustomer;
            }
            set {
                _WebJsonSettings.MailSendOnePerCustomer = value;
            }
        }
        
        /// <summary>
        /// Held as an int with no range check; it is a different field from EmailAccountProvider
        /// further down.
        /// </summary>
        public int emailProvider {
            get {
                return _WebJsonSettings.EmailProvider;
            }
            set {
                _WebJsonSettings.EmailProvider = value;
            }
        }
        
        /// <summary>
        /// Unlike the Point and Size properties above, this geometry is an opaque string that this
        /// class neither builds nor parses.
        /// </summary>
        public string emailFrmGeometry {
            get {
                return _WebJsonSettings.EmailFrmGeometry;
            }
            set {
                _WebJsonSettings.EmailFrmGeometry = value;
            }
        }
        
        /// <summary>
        /// Kept as a free string, separate from issueLicenseDefaultLicenseModel and
        /// ExpiryLicenseModel.
        /// </summary>
        public string defaultLicenseModelWithExpiry {
            get {
                return _WebJsonSettings.DefaultLicenseModelWithExpiry;
            }
            set {
                _WebJsonSettings.DefaultLicenseModelWithExpiry = value;
            }
        }
        
        /// <summary>
        /// A file name string stored as given; nothing here checks its characters or extension.
        /// </summary>
        public string defaultLicenseFileName {
            get {
                return _WebJsonSettings.DefaultLicenseFileName;
            }
            set {
                _WebJsonSettings.DefaultLicenseFileName = value;
            }
        }
        
        /// <summary>
        /// Like defaultLicenseFileName, a plain string in its own field.
        /// </summary>
        public string defaultProductPropertiesFileName {
            get {
                return _WebJsonSettings.DefaultProductPropertiesFileName;
            }
            set {
                _WebJsonSettings.DefaultProductPropertiesFileName = value;
            }
        }
        
        /// <summary>
        /// Stored as text; it is separate from LicOrderStatus further down.
        /// </summary>
        public string defaultOrderStatus {
            get {
                return _WebJsonSettings.DefaultOrderStatus;
            }
            set {
                _WebJsonSettings.DefaultOrderStatus = value;
            }
        }
        
        /// <summary>
        /// Plain flag passed through to the section.
        /// </summary>
        public bool showNoneUserGroupInUserAccounts {
            get {
                return _WebJsonSettings.ShowNoneUserGroupInUserAccounts;
            }
            set {
                _WebJsonSettings.ShowNoneUserGroupInUserAccounts = value;
            }
        }
        
        /// <summary>
        /// An int with no range check; zero or negative timeouts are kept.
        /// </summary>
        public int tableBackupTimeout {
            get {
                return _WebJsonSettings.TableBackupTimeout;
            }
            set {
                _WebJsonSettings.TableBackupTimeout = value;
            }
        }
        
        /// <summary>
        /// printShowDetails and printAutoExpandDetails are independent flags; one can be true while
        /// the other is false.
        /// </summary>
        public bool printShowDetails {
            get {
                return _WebJsonSettings.PrintShowDetails;
            }
            set {
                _WebJsonSettings.PrintShowDetails = value;
            }
        }
        
        /// <summary>
        /// Separate flag; it does not depend on printShowDetails here.
        /// </summary>
        public bool printAutoExpandDetails {
            get {
                return _WebJsonSettings.PrintAutoExpandDetails;
            }
            set {
                _WebJsonSettings.PrintAutoExpandDetails = value;
            }
        }
        
        /// <summary>
        /// A plain int threshold; it is a separate field from ActiveUserThreshold further down.
        /// </summary>
        public int analyticsActiveCustomerThreshold {
            get {
                return _WebJsonSettings.AnalyticsActiveCustomerThreshold;
            }
            set {
                _WebJsonSettings.AnalyticsActiveCustomerThreshold = value;
            }
        }
        
        /// <summary>
        /// The section keeps a List&lt;string&gt; while callers see a StringCollection, so each get
        /// builds a new collection from the list. Changing the returned collection, for example
        /// calling Add on it, does not touch the stored list; the caller must assign the changed
        /// collection back through the setter for the change to count.
        /// </summary>
        public System.Collections.Specialized.StringCollection filterCommonFields {
            get {
                System.Collections.Specialized.StringCollection collection = new System.Collections.Specialized.StringCollection();
                // A null stored list reads as an empty collection, never as null, so callers can
                // enumerate the result without a null check.
                if ((_WebJsonSettings.FilterCommonFields != null)) {
                    // AddRange takes a string array, hence the ToArray copy; entries keep their
                    // stored order, with duplicates and nulls kept as they are.
                    collection.AddRange(System.Linq.Enumerable.ToArray(_WebJsonSettings.FilterCommonFields));
                }
                return collection;
            }
            set {
                // A fresh list replaces the stored one before copying, so old entries never mix
                // with new ones; a null value leaves an empty list rather than null, and the next
                // get returns an empty collection.
                _WebJsonSettings.FilterCommonFields = new System.Collections.Generic.List<string>();
                if ((value != null)) {
                    System.Collections.Specialized.StringEnumerator enumerator = value.GetEnumerator();
                    try {
                        // Example: a collection holding "A", "B", "A" is stored as a list of the
                        // same three entries in the same order; nothing here removes duplicates.
                        while (enumerator.MoveNext()) {
                            string item = enumerator.Current;
                            _WebJsonSettings.FilterCommonFields.Add(item);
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
        /// Same copy-in, copy-out scheme as filterCommonFields, against its own list: edits to a
        /// returned collection only count once it is assigned back, and a null assignment stores an
        /// empty list.
        /// </summary>
        public System.Collections.Specialized.StringCollection filterCommonFieldsCustomer {
            get {
                System.Collections.Specialized.StringCollection collection = new System.Collections.Specialized.StringCollection();
                // A null list reads as an empty collection here too.
                if ((_WebJsonSettings.FilterCommonFieldsCustomer != null)) {
                    collection.AddRange(System.Linq.Enumerable.ToArray(_WebJsonSettings.FilterCommonFieldsCustomer));
                }
                return collection;
            }
            set {
                // Replaces the stored list first, so a set always leaves exactly the given
                // entries, or none for null.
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
        /// Same scheme again; the IDs are kept as strings, so nothing here checks that they are
        /// numbers, and "5" and " 5" are stored as two different entries.
        /// </summary>
        public System.Collections.Specialized.StringCollection statusIconWindowsEventLog_SkipEventIDs {
            get {
                System.Collections.Specialized.StringCollection collection = new System.Collections.Specialized.StringCollection();
                // An absent list reads as an empty collection, so no IDs are skipped when nothing
                // has been stored.
                if ((_WebJsonSettings.StatusIconWindowsEventLog_SkipEventIDs != null)) {
                    collection.AddRange(System.Linq.Enumerable.ToArray(_WebJsonSettings.StatusIconWindowsEventLog_SkipEventIDs));
                }
                return collection;
            }
            set {
                // The new list replaces the old one entirely, so removing an ID means assigning a
                // collection without it.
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
        
        /// <summary>
        /// Plain flag; this class only stores it.
        /// </summary>
        public bool internalUse {
            get {
                return _WebJsonSettings.InternalUse;
            }
            set {
                _WebJsonSettings.InternalUse = value;
            }
        }
        
        /// <summary>
        /// The last-filter values here and below are ints stored with no range check; a value
        /// outside whatever a list expects is returned as given.
        /// </summary>
        public int lastEventLogFilter {
            get {
                return _WebJsonSettings.LastEventLogFilter;
            }
            set {
                _WebJsonSettings.LastEventLogFilter = value;
            }
        }
        
        /// <summary>
        /// Separate from lastAuditTrailCategoryFilter; each remembered filter has its own field.
        /// </summary>
        public int lastAuditTrailFilter {
            get {
                return _WebJsonSettings.LastAuditTrailFilter;
            }
            set {
                _WebJsonSettings.LastAuditTrailFilter = value;
            }
        }
        
        /// <summary>
        /// Independent of lastAuditTrailFilter; setting one leaves the other alone.
        /// </summary>
        public int lastAuditTrailCategoryFilter {
            get {
                return _WebJsonSettings.LastAuditTrailCategoryFilter;
            }
            set {
                _WebJsonSettings.LastAuditTrailCategoryFilter = value;
            }
        }
        
        /// <summary>
        /// Separate from IllegalComputersBatchFilter further down, which has its own field.
        /// </summary>
        public int lastIllegalComputersFilter {
            get {
                return _WebJsonSettings.LastIllegalComputersFilter;
            }
            set {
                _WebJsonSettings.LastIllegalComputersFilter = value;
            }
        }
        
        /// <summary>
        /// Separate from ActAttemptsFilter further down; the two fields can hold different values.
        /// </summary>
        public int lastActivationAttemptsFilter {
            get {
                return _WebJsonSettings.LastActivationAttemptsFilter;
            }
            set {
                _WebJsonSettings.LastActivationAttemptsFilter = value;
            }
        }
        
        /// <summary>
        /// Same nullable mapping as lastSynchronizationDate; an unset From date reads as
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime archiveLicenseFrom {
            get {
                System.DateTime? date = _WebJsonSettings.ArchiveLicenseFrom;
                // Nothing here checks that From comes before To; both dates are stored as given.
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
        /// Same mapping for the end of the range; an unset To date also reads as MinValue, so an
        /// unset range reads as MinValue to MinValue.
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
        
        /// <summary>
        /// The archive flags here and below are independent; nothing here requires at least one of
        /// them to be set.
        /// </summary>
        public bool archiveLicenseRevoked {
            get {
                return _WebJsonSettings.ArchiveLicenseRevoked;
            }
            set {
                _WebJsonSettings.ArchiveLicenseRevoked = value;
            }
        }
        
        /// <summary>
        /// Plain flag, separate from archiveLicenseRevoked.
        /// </summary>
        public bool archiveLicenseExpiredTrials {
            get {
                return _WebJsonSettings.ArchiveLicenseExpiredTrials;
            }
            set {
                _WebJsonSettings.ArchiveLicenseExpiredTrials = value;
            }
        }
        
        /// <summary>
        /// An int day count with no range check; zero or negatives pass through.
        /// </summary>
        public int archiveLicenseExpiredDays {
            get {
                return _WebJsonSettings.ArchiveLicenseExpiredDays;
            }
            set {
                _WebJsonSettings.ArchiveLicenseExpiredDays = value;
            }
        }
        
        /// <summary>
        /// Plain flag; archiveLicenseFrom and archiveLicenseTo keep their values whether it is true
        /// or false.
        /// </summary>
        public bool archiveLicenseLimitDateRange {
            get {
                return _WebJsonSettings.ArchiveLicenseLimitDateRange;
            }
            set {
                _WebJsonSettings.ArchiveLicenseLimitDateRange = value;
            }
        }
        
        /// <summary>
        /// Independent flag, stored as given.
        /// </summary>
        public bool archiveLicenseSelectedRows {
            get {
                return _WebJsonSettings.ArchiveLicenseSelectedRows;
            }
            set {
                _WebJsonSettings.ArchiveLicenseSelectedRows = value;
            }
        }
        
        /// <summary>
        /// Plain flag; setting it does not install or start anything by itself.
        /// </summary>
        public bool useAgentAsService {
            get {
                return _WebJsonSettings.UseAgentAsService;
            }
            set {
                _WebJsonSettings.UseAgentAsService = value;
            }
        }
        
        /// <summary>
        /// Separate from HideServiceWarning further down; each flag has its own field.
        /// </summary>
        public bool doNotShowAgentServiceWarningAgain {
            get {
                return _WebJsonSettings.DoNotShowAgentServiceWarningAgain;
            }
            set {
                _WebJsonSettings.DoNotShowAgentServiceWarningAgain = value;
            }
        }
        
        /// <summary>
        /// Plain flag, kept apart from the inactivity threshold and timer frequency below.
        /// </summary>
        public bool enableCloudFloatingLicenseReclamation {
            get {
                return _WebJsonSettings.EnableCloudFloatingLicenseReclamation;
            }
            set {
                _WebJsonSettings.EnableCloudFloatingLicenseReclamation = value;
            }
        }
        
        /// <summary>
        /// A minute count with no range check; zero or negatives are kept.
        /// </summary>
        public int cloudFloatingLicenseInactivityThresholdInMinutes {
            get {
                return _WebJsonSettings.CloudFloatingLicenseInactivityThresholdInMinutes;
            }
            set {
                _WebJsonSettings.CloudFloatingLicenseInactivityThresholdInMinutes = value;
            }
        }
        
        /// <summary>
        /// A profile name kept as free text; it is separate from ActiveProfile and ProfileName
        /// further down.
        /// </summary>
        public string defaultLicenseServerProfile {
            get {
                return _WebJsonSettings.DefaultLicenseServerProfile;
            }
            set {
                _WebJsonSettings.DefaultLicenseServerProfile = value;
            }
        }
        
        /// <summary>
        /// The property name lacks the unit, but it maps to the section's
        /// CloudFloatingLicenseTimerFrequencyInMinutes field; the int passes through with no range
        /// check.
        /// </summary>
        public int cloudFloatingLicenseTimerFrequency {
            get {
                return _WebJsonSettings.CloudFloatingLicenseTimerFrequencyInMinutes;
            }
            set {
                _WebJsonSettings.CloudFloatingLicenseTimerFrequencyInMinutes = value;
            }
        }
        
        /// <summary>
        /// Plain flag, stored as given.
        /// </summary>
        public bool allowExpiryDateOnPermanentLicense {
            get {
                return _WebJsonSettings.AllowExpiryDateOnPermanentLicense;
            }
            set {
                _WebJsonSettings.AllowExpiryDateOnPermanentLicense = value;
            }
        }
        
        /// <summary>
        /// The font size is held as a string, not a number, so nothing here parses or range-checks
        /// it.
        /// </summary>
        public string systemFontSize {
            get {
                return _WebJsonSettings.SystemFontSize;
            }
            set {
                _WebJsonSettings.SystemFontSize = value;
            }
        }
        
        /// <summary>
        /// A file name string, stored as given.
        /// </summary>
        public string lastSavedLicenseFilename {
            get {
                return _WebJsonSettings.LastSavedLicenseFilename;
            }
            set {
                _WebJsonSettings.LastSavedLicenseFilename = value;
            }
        }
        
        /// <summary>
        /// The microsoftGraphApi properties map to fields separate from the GraphMail properties
        /// further down; setting one group does not change the other.
        /// </summary>
        public string microsoftGraphApiClientID {
            get {
                return _WebJsonSettings.MicrosoftGraphApiClientID;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiClientID = value;
            }
        }
        
        /// <summary>
        /// Stored as given; nothing here checks its format.
        /// </summary>
        public string microsoftGraphApiTenantID {
            get {
                return _WebJsonSettings.MicrosoftGraphApiTenantID;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiTenantID = value;
            }
        }
        
        /// <summary>
        /// Passed through unchanged in both directions, like the other secret strings.
        /// </summary>
        public string microsoftGraphApiClientSecret {
            get {
                return _WebJsonSettings.MicrosoftGraphApiClientSecret;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiClientSecret = value;
            }
        }
        
        /// <summary>
        /// The sender address is kept as given and not checked here.
        /// </summary>
        public string microsoftGraphApiSenderEmail {
            get {
                return _WebJsonSettings.MicrosoftGraphApiSenderEmail;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiSenderEmail = value;
            }
        }
        
        /// <summary>
        /// An int with no range check; it is a different field from GraphMailImages further down.
        /// </summary>
        public int microsoftGraphApiImageHandling {
            get {
                return _WebJsonSettings.MicrosoftGraphApiImageHandling;
            }
            set {
                _WebJsonSettings.MicrosoftGraphApiImageHandling = value;
            }
        }

        /// <summary>
        /// Written with expression bodies, but it behaves exactly like the block-bodied accessors
        /// around it: a plain pass-through to the section field.
        /// </summary>
        public bool applyMicrosoftGraphApiSettingsToServer {
            get => _WebJsonSettings.ApplyMicrosoftGraphApiSettingsToServer;
            set => _WebJsonSettings.ApplyMicrosoftGraphApiSettingsToServer = value;
        }
        
        /// <summary>
        /// The gmailApi properties map to fields separate from the Gmail properties further down;
        /// the two groups are not kept in step here.
        /// </summary>
        public string gmailApiClientID {
            get {
                return _WebJsonSettings.GmailApiClientID;
            }
            set {
                _WebJsonSettings.GmailApiClientID = value;
            }
        }
        
        /// <summary>
        /// Passed through as set, like the other secret strings.
        /// </summary>
        public string gmailApiClientSecret {
            get {
                return _WebJsonSettings.GmailApiClientSecret;
            }
            set {
                _WebJsonSettings.GmailApiClientSecret = value;
            }
        }
        
        /// <summary>
        /// Sender address held as given; separate from GmailCredentialUserEmail further down.
        /// </summary>
        public string gmailApiSenderEmail {
            get {
                return _WebJsonSettings.GmailApiSenderEmail;
            }
            set {
                _WebJsonSettings.GmailApiSenderEmail = value;
            }
        }
        
        /// <summary>
        /// An int with no range check; separate from GmailImages further down.
        /// </summary>
        public int gmailApiImageHandling {
            get {
                return _WebJsonSettings.GmailApiImageHandling;
            }
            set {
                _WebJsonSettings.GmailApiImageHandling = value;
            }
        }
        
        /// <summary>
        /// Plain flag, stored as given.
        /// </summary>
        public bool gmailApiUseServiceAccount {
            get {
                return _WebJsonSettings.GmailApiUseServiceAccount;
            }
            set {
                _WebJsonSettings.GmailApiUseServiceAccount = value;
            }
        }
        
        /// <summary>
        /// Plain flag; this class does not push the Gmail values anywhere when it is set.
        /// </summary>
        public bool applyGmailApiSettingsToServer {
            get {
                return _WebJsonSettings.ApplyGmailApiSettingsToServer;
            }
            set {
                _WebJsonSettings.ApplyGmailApiSettingsToServer = value;
            }
        }
        
        /// <summary>
        /// Plain flag passed through to the section.
        /// </summary>
        public bool skipSpecialDailyTasks {
            get {
                return _WebJsonSettings.SkipSpecialDailyTasks;
            }
            set {
                _WebJsonSettings.SkipSpecialDailyTasks = value;
            }
        }
        
        /// <summary>
        /// Stored as an int with no range check.
        /// </summary>
        public int userDataEditor {
            get {
                return _WebJsonSettings.UserDataEditor;
            }
            set {
                _WebJsonSettings.UserDataEditor = value;
            }
        }
        
        /// <summary>
        /// Kept as a string; nothing here checks that it is a well-formed URL.
        /// </summary>
        public string qlmPortalUrl {
            get {
                return _WebJsonSettings.QlmPortalUrl;
            }
            set {
                _WebJsonSettings.QlmPortalUrl = value;
            }
        }
        
        /// <summary>
        /// The connection string passes through unparsed and unchecked, in the same way as the key
        /// and password properties.
        /// </summary>
        public string qlmConnectionString {
            get {
                return _WebJsonSettings.QlmConnectionString;
            }
            set {
                _WebJsonSettings.QlmConnectionString = value;
            }
        }
        
        /// <summary>
        /// A version string stored as given; nothing here parses or compares it.
        /// </summary>
        public string engineVersion {
            get {
                return _WebJsonSettings.EngineVersion;
            }
            set {
                _WebJsonSettings.EngineVersion = value;
            }
        }
        
        /// <summary>
        /// The geometry strings here and below are opaque to this class, unlike the "X, Y" Point
        /// and Size properties; each form has its own field.
        /// </summary>
        public string editLicenseFrmGeometry {
            get {
                return _WebJsonSettings.EditLicenseFrmGeometry;
            }
            set {
                _WebJsonSettings.EditLicenseFrmGeometry = value;
            }
        }
        
        /// <summary>
        /// Its own field, separate from the edit-form geometry.
        /// </summary>
        public string createLicenseFrmGeometry {
            get {
                return _WebJsonSettings.CreateLicenseFrmGeometry;
            }
            set {
                _WebJsonSettings.CreateLicenseFrmGeometry = value;
            }
        }
        
        /// <summary>
        /// Opaque string, stored as given.
        /// </summary>
        public string siteFrmGeometry {
            get {
                return _WebJsonSettings.SiteFrmGeometry;
            }
            set {
                _WebJsonSettings.SiteFrmGeometry = value;
            }
        }
        
        /// <summary>
        /// Opaque string in its own field, separate from the other geometry strings.
        /// </summary>
        public string globalSearchFormGeometry {
            get {
                return _WebJsonSettings.GlobalSearchFormGeometry;
            }
            set {
                _WebJsonSettings.GlobalSearchFormGeometry = value;
            }
        }
        
        /// <summary>
        /// Stored as given; this class does not parse it.
        /// </summary>
        public string bulkUpdateFrmGeometry {
            get {
                return _WebJsonSettings.BulkUpdateFrmGeometry;
            }
            set {
                _WebJsonSettings.BulkUpdateFrmGeometry = value;
            }
        }
        
        /// <summary>
        /// Opaque string, separate from the other geometry strings.
        /// </summary>
        public string auditTrailFrmGeometry {
            get {
                return _WebJsonSettings.AuditTrailFrmGeometry;
            }
            set {
                _WebJsonSettings.AuditTrailFrmGeometry = value;
            }
        }
        
        /// <summary>
        /// A version string stored as given, separate from LastUpgradeRequestVersion further down.
        /// </summary>
        public string serverUpgradeRequestTicketVersion {
            get {
                return _WebJsonSettings.ServerUpgradeRequestTicketVersion;
            }
            set {
                _WebJsonSettings.ServerUpgradeRequestTicketVersion = value;
            }
        }
        
        /// <summary>
        /// The globalSearchLast properties here and below remember one search value each in its own
        /// field; nothing here clears them when a search changes.
        /// </summary>
        public string globalSearchLastEmail {
            get {
                return _WebJsonSettings.GlobalSearchLastEmail;
            }
            set {
                _WebJsonSettings.GlobalSearchLastEmail = value;
            }
        }
        
        /// <summary>
        /// Kept as a string; nothing here checks the address format.
        /// </summary>
        public string globalSearchLastIPAddress {
            get {
                return _WebJsonSettings.GlobalSearchLastIPAddress;
            }
            set {
                _WebJsonSettings.GlobalSearchLastIPAddress = value;
            }
        }
        
        /// <summary>
        /// Stored as given, separate from the other remembered search values.
        /// </summary>
        public string globalSearchLastActivationKey {
            get {
                return _WebJsonSettings.GlobalSearchLastActivationKey;
            }
            set {
                _WebJsonSettings.GlobalSearchLastActivationKey = value;
            }
        }
        
        /// <summary>
        /// Plain remembered string.
        /// </summary>
        public string globalSearchLastInstallID {
            get {
                return _WebJsonSettings.GlobalSearchLastInstallID;
            }
            set {
                _WebJsonSettings.GlobalSearchLastInstallID = value;
            }
        }
        
        /// <summary>
        /// Plain remembered string, independent of globalSearchLastComputerName.
        /// </summary>
        public string globalSearchLastComputerID {
            get {
                return _WebJsonSettings.GlobalSearchLastComputerID;
            }
            set {
                _WebJsonSettings.GlobalSearchLastComputerID = value;
            }
        }
        
        /// <summary>
        /// Plain remembered string.
        /// </summary>
        public string globalSearchLastComputerName {
            get {
                return _WebJsonSettings.GlobalSearchLastComputerName;
            }
            set {
                _WebJsonSettings.GlobalSearchLastComputerName = value;
            }
        }
        
        /// <summary>
        /// Plain remembered string.
        /// </summary>
        public string globalSearchLastFullName {
            get {
                return _WebJsonSettings.GlobalSearchLastFullName;
            }
            set {
                _WebJsonSettings.GlobalSearchLastFullName = value;
            }
        }
        
        /// <summary>
        /// Plain remembered string.
        /// </summary>
        public string globalSearchLastCompany {
            get {
                return _WebJsonSettings.GlobalSearchLastCompany;
            }
            set {
                _WebJsonSettings.GlobalSearchLastCompany = value;
            }
        }
        
        /// <summary>
        /// The globalSearch Checked flags here and below are independent; nothing here requires at
        /// least one to be true.
        /// </summary>
        public bool globalSearchEmailChecked {
            get {
                return _WebJsonSettings.GlobalSearchEmailChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchEmailChecked = value;
            }
        }
        
        /// <summary>
        /// Plain flag, separate from the others.
        /// </summary>
        public bool globalSearchFullNameChecked {
            get {
                return _WebJsonSettings.GlobalSearchFullNameChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchFullNameChecked = value;
            }
        }
        
        /// <summary>
        /// Plain flag, separate from the others.
        /// </summary>
        public bool globalSearchCompanyChecked {
            get {
                return _WebJsonSettings.GlobalSearchCompanyChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchCompanyChecked = value;
            }
        }
        
        /// <summary>
        /// Plain flag, separate from the others.
        /// </summary>
        public bool globalSearchActivationKeyChecked {
            get {
                return _WebJsonSettings.GlobalSearchActivationKeyChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchActivationKeyChecked = value;
            }
        }
        
        /// <summary>
        /// Plain flag, separate from the others.
        /// </summary>
        public bool globalSearchComputerIDChecked {
            get {
                return _WebJsonSettings.GlobalSearchComputerIDChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchComputerIDChecked = value;
            }
        }
        
        /// <summary>
        /// Plain flag, separate from the others.
        /// </summary>
        public bool globalSearchComputerNameChecked {
            get {
                return _WebJsonSettings.GlobalSearchComputerNameChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchComputerNameChecked = value;
            }
        }
        
        /// <summary>
        /// Plain flag, separate from the others.
        /// </summary>
        public bool globalSearchIPAddressChecked {
            get {
                return _WebJsonSettings.GlobalSearchIPAddressChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchIPAddressChecked = value;
            }
        }
        
        /// <summary>
        /// Plain flag, separate from the others.
        /// </summary>
        public bool globalSearchInstallIDChecked {
            get {
                return _WebJsonSettings.GlobalSearchInstallIDChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchInstallIDChecked = value;
            }
        }
        
        /// <summary>
        /// Plain flag; there is no matching globalSearchLast string for comments.
        /// </summary>
        public bool globalSearchCommentChecked {
            get {
                return _WebJsonSettings.GlobalSearchCommentChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchCommentChecked = value;
            }
        }
        
        /// <summary>
        /// Plain flag; there is no matching globalSearchLast string for user data.
        /// </summary>
        public bool globalSearchUserDataChecked {
            get {
                return _WebJsonSettings.GlobalSearchUserDataChecked;
            }
            set {
                _WebJsonSettings.GlobalSearchUserDataChecked = value;
            }
        }
        
        /// <summary>
        /// The globalSearchMatchType values here and below are ints stored with no range check;
        /// this class does not define what each number selects.
        /// </summary>
        public int globalSearchMatchTypeCustomer {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeCustomer;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeCustomer = value;
            }
        }
        
        /// <summary>
        /// Stored as given, like the other match types.
        /// </summary>
        public int globalSearchMatchTypeCompany {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeCompany;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeCompany = value;
            }
        }
        
        /// <summary>
        /// Stored as given, like the other match types.
        /// </summary>
        public int globalSearchMatchTypeComputerID {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeComputerID;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeComputerID = value;
            }
        }
        
        /// <summary>
        /// Stored as given, like the other match types.
        /// </summary>
        public int globalSearchMatchTypeIPAddress {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeIPAddress;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeIPAddress = value;
            }
        }
        
        /// <summary>
        /// Stored as given, like the other match types.
        /// </summary>
        public int globalSearchMatchTypeComment {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeComment;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeComment = value;
            }
        }
        
        /// <summary>
        /// Stored as given, like the other match types.
        /// </summary>
        public int globalSearchMatchTypeFullName {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeFullName;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeFullName = value;
            }
        }
        
        /// <summary>
        /// Stored as given, like the other match types.
        /// </summary>
        public int globalSearchMatchTypeActivationKey {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeActivationKey;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeActivationKey = value;
            }
        }
        
        /// <summary>
        /// Stored as given, like the other match types.
        /// </summary>
        public int globalSearchMatchTypeComputerName {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeComputerName;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeComputerName = value;
            }
        }
        
        /// <summary>
        /// Stored as given, like the other match types.
        /// </summary>
        public int globalSearchMatchTypeInstallID {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeInstallID;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeInstallID = value;
            }
        }
        
        /// <summary>
        /// Stored as given, like the other match types.
        /// </summary>
        public int globalSearchMatchTypeUserData {
            get {
                return _WebJsonSettings.GlobalSearchMatchTypeUserData;
            }
            set {
                _WebJsonSettings.GlobalSearchMatchTypeUserData = value;
            }
        }
        
        /// <summary>
        /// The statusIcon counts here and below are ints with no range check; zero or negatives
        /// pass through.
        /// </summary>
        public int statusIconScheduledTasks_MaxErrors {
            get {
                return _WebJsonSettings.StatusIconScheduledTasks_MaxErrors;
            }
            set {
                _WebJsonSettings.StatusIconScheduledTasks_MaxErrors = value;
            }
        }
        
        /// <summary>
        /// Separate from statusIconWindowsEventLog_LastDays; each has its own field.
        /// </summary>
        public int statusIconScheduledTasks_LastDays {
            get {
                return _WebJsonSettings.StatusIconScheduledTasks_LastDays;
            }
            set {
                _WebJsonSettings.StatusIconScheduledTasks_LastDays = value;
            }
        }
        
        /// <summary>
        /// Separate from statusIconScheduledTasks_MaxErrors; each has its own field.
        /// </summary>
        public int statusIconWindowsEventLog_MaxErrors {
            get {
                return _WebJsonSettings.StatusIconWindowsEventLog_MaxErrors;
            }
            set {
                _WebJsonSettings.StatusIconWindowsEventLog_MaxErrors = value;
            }
        }
        
        /// <summary>
        /// Plain day count, stored as given.
        /// </summary>
        public int statusIconWindowsEventLog_LastDays {
            get {
                return _WebJsonSettings.StatusIconWindowsEventLog_LastDays;
            }
            set {
                _WebJsonSettings.StatusIconWindowsEventLog_LastDays = value;
            }
        }
        
        /// <summary>
        /// The layout strings here and below are opaque to this class and each has its own field.
        /// </summary>
        public string lastEventViewerLayout {
            get {
                return _WebJsonSettings.LastEventViewerLayout;
            }
            set {
                _WebJsonSettings.LastEventViewerLayout = value;
            }
        }
        
        /// <summary>
        /// Opaque layout string, stored as given.
        /// </summary>
        public string lastAuditTrailLayout {
            get {
                return _WebJsonSettings.LastAuditTrailLayout;
            }
            set {
                _WebJsonSettings.LastAuditTrailLayout = value;
            }
        }
        
        /// <summary>
        /// Opaque layout string, stored as given.
        /// </summary>
        public string lastActivationAttemptsLayout {
            get {
                return _WebJsonSettings.LastActivationAttemptsLayout;
            }
            set {
                _WebJsonSettings.LastActivationAttemptsLayout = value;
            }
        }
        
        /// <summary>
        /// Opaque layout string; it is separate from IllegalComputersGridLayout further down.
        /// </summary>
        public string lastIllegalComputersLayout {
            get {
                return _WebJsonSettings.LastIllegalComputersLayout;
            }
            set {
                _WebJsonSettings.LastIllegalComputersLayout = value;
            }
        }
        
        /// <summary>
        /// The advancedFilterForm properties map to fields separate from the Advanced properties
        /// further down, such as AdvancedFilterByProduct; setting one group leaves the other
        /// unchanged.
        /// </summary>
        public bool advancedFilterFormEnforceProduct {
            get {
                return _WebJsonSettings.AdvancedFilterFormEnforceProduct;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormEnforceProduct = value;
            }
        }
        
        /// <summary>
        /// Plain flag, independent of the product and minor-version flags.
        /// </summary>
        public bool advancedFilterFormEnforceMajorVersion {
            get {
                return _WebJsonSettings.AdvancedFilterFormEnforceMajorVersion;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormEnforceMajorVersion = value;
            }
        }
        
        /// <summary>
        /// Plain flag, independent of the others.
        /// </summary>
        public bool advancedFilterFormEnforceMinorVersion {
            get {
                return _WebJsonSettings.AdvancedFilterFormEnforceMinorVersion;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormEnforceMinorVersion = value;
            }
        }
        
        /// <summary>
        /// An int stored with no range check.
        /// </summary>
        public int advancedFilterFormFeatureMatchOptions {
            get {
                return _WebJsonSettings.AdvancedFilterFormFeatureMatchOptions;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormFeatureMatchOptions = value;
            }
        }
        
        /// <summary>
        /// Product name kept as given; separate from AdvancedFilterProduct further down.
        /// </summary>
        public string advancedFilterFormProduct {
            get {
                return _WebJsonSettings.AdvancedFilterFormProduct;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormProduct = value;
            }
        }
        
        /// <summary>
        /// An int stored with no range check; separate from AdvancedMergeResultsOption further
        /// down.
        /// </summary>
        public int advancedFilterFormMergeResultOptions {
            get {
                return _WebJsonSettings.AdvancedFilterFormMergeResultOptions;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormMergeResultOptions = value;
            }
        }
        
        /// <summary>
        /// Selected features are held as one string and not split here.
        /// </summary>
        public string advancedFilterFormSelectedFeatures {
            get {
                return _WebJsonSettings.AdvancedFilterFormSelectedFeatures;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormSelectedFeatures = value;
            }
        }
        
        /// <summary>
        /// Held as one opaque string, like the selected features.
        /// </summary>
        public string advancedFilterFormSelectedProductProperties {
            get {
                return _WebJsonSettings.AdvancedFilterFormSelectedProductProperties;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormSelectedProductProperties = value;
            }
        }
        
        /// <summary>
        /// Plain flag, stored as given.
        /// </summary>
        public bool advancedFilterFormUseCurrentActiveSearch {
            get {
                return _WebJsonSettings.AdvancedFilterFormUseCurrentActiveSearch;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormUseCurrentActiveSearch = value;
            }
        }
        
        /// <summary>
        /// An int stored with no range check; separate from AdvancedProductPropertyMatchOption
        /// further down.
        /// </summary>
        public int advancedFilterFormProductPropertyMatchOptions {
            get {
                return _WebJsonSettings.AdvancedFilterFormProductPropertyMatchOptions;
            }
            set {
                _WebJsonSettings.AdvancedFilterFormProductPropertyMatchOptions = value;
            }
        }
        
        /// <summary>
        /// Plain flag passed through to the section.
        /// </summary>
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
        /// <summary>The console's data folder (QlmWebJsonSettings.DataDirectory).</summary>
        public string DataDirectory {
            // Read from the section on each get, so a path read before Reset or Reload keeps its
            // old value in the caller while later reads return the new one.
            get {
                return _WebJsonSettings.DataDirectory;
            }
            set {
                _WebJsonSettings.DataDirectory = value;
            }
        }

        /// <summary>
        /// Goes through QlmWebJsonConfig.Save, which ignores the folder path and has the manager
        /// save its whole configuration, so changes pending in other sections are written along
        /// with QlmWeb. UpgradeRequired is not part of that configuration and is never saved by
        /// this call.
        /// </summary>
        public void Save() {
            // Save to json
            QlmWeb.QlmWebJsonConfig.Save(Program.qlmPath);
        }

        /// <summary>
        /// Goes through QlmWebJsonConfig.Refresh, which ignores the folder path and asks the
        /// manager to reload. Since _WebJsonSettings is looked up on every access, reads after this
        /// return whatever QlmWeb section the manager then holds. UpgradeRequired on this instance
        /// is left as it was.
        /// </summary>
        public void Reload() {
            // Reload from json
            QlmWeb.QlmWebJsonConfig.Refresh(Program.qlmPath);
        }

        /// <summary>
        /// Parses the "X, Y" text written by the Point setters. Example: "100, 200" splits into
        /// "100" and " 200", and Convert.ToInt32 accepts the leading space, giving Point(100, 200).
        /// Null or empty gives Point.Empty. "abc" fails with a FormatException, "5" has no second
        /// part, and "99999999999, 1" overflows; each of these is caught and also gives
        /// Point.Empty. "1, 2, 3" gives Point(1, 2), because parts after the second are ignored.
        /// </summary>
        private static System.Drawing.Point StringToPoint(string s) {
            // Handled before Split so that an unset field reads as 0, 0 without reaching the
            // exception path.
            if (System.String.IsNullOrEmpty(s)) return System.Drawing.Point.Empty;
            try {
                // Splits on the comma alone; the space that the setters add after it is left on
                // the second part and absorbed by Convert.ToInt32.
                string[] t = s.Split(',');
                return new System.Drawing.Point(
                    Convert.ToInt32(t[0]),
                    Convert.ToInt32(t[1])
                );
            }
            catch {
                // Any parse failure becomes 0, 0, so a corrupt stored location cannot be told
                // apart from an unset one or from a real location of 0, 0.
                return System.Drawing.Point.Empty;
            }
        }

        /// <summary>
        /// Same parsing as StringToPoint, but for width then height: "800, 600" gives Size(800,
        /// 600). Negatives such as "-1, 5" parse and are kept, because nothing here checks the
        /// range; null, empty, non-numeric, one-part or overflowing text gives Size.Empty.
        /// </summary>
        private static System.Drawing.Size StringToSize(string s) {
            // An unset size reads as 0, 0, the same value a failed parse gives.
            if (System.String.IsNullOrEmpty(s)) return System.Drawing.Size.Empty;
            try {
                // Only the first two parts are used; "800, 600, 1" gives Size(800, 600).
                string[] t = s.Split(',');
                return new System.Drawing.Size(
                    Convert.ToInt32(t[0]),
                    Convert.ToInt32(t[1])
                );
            }
            catch {
                // Failures become 0, 0, so callers restoring a window size should treat an empty
                // size as no saved size.
                return System.Drawing.Size.Empty;
            }
        }
        
        /// <summary>
        /// Plain flag passed through to the section.
        /// </summary>
        public bool enableClientLanguageDetection {
            get {
                return _WebJsonSettings.EnableClientLanguageDetection;
            }
            set {
                _WebJsonSettings.EnableClientLanguageDetection = value;
            }
        }

        /// <summary>
        /// Does nothing: a new instance stores no setting except UpgradeRequired and reads the same
        /// manager-held section as Default, so it sees the same values.
        /// </summary>
        public Settings() {
        }
        
        /// <summary>
        /// From here the properties go on with the same pass-through pattern against further
        /// fields; where one reuses a field or property already exposed above under another name,
        /// that is noted on it.
        /// </summary>
        public string ActAttemptsColumns {
            get {
                return _WebJsonSettings.ActAttemptsColumns;
            }
            set {
                _WebJsonSettings.ActAttemptsColumns = value;
            }
        }
        
        /// <summary>
        /// Separate from lastActivationAttemptsFilter above; the two fields can hold different
        /// values.
        /// </summary>
        public int ActAttemptsFilter {
            get {
                return _WebJsonSettings.ActAttemptsFilter;
            }
            set {
                _WebJsonSettings.ActAttemptsFilter = value;
            }
        }
        
        /// <summary>
        /// Forwards to ActivationAttemptsLocation, so it shares that stored "X, Y" string and its
        /// parsing: setting Point(10, 20) here makes ActivationAttemptsLocation return Point(10,
        /// 20) as well.
        /// </summary>
        public System.Drawing.Point ActAttemptsLocation {
            get {
                return ActivationAttemptsLocation;
            }
            set {
                ActivationAttemptsLocation = value;
            }
        }
        
        /// <summary>
        /// Forwards to ActivationAttemptsFormSize; both names read and write one stored size
        /// string.
        /// </summary>
        public System.Drawing.Size ActAttemptsSize {
            get {
                return ActivationAttemptsFormSize;
            }
            set {
                ActivationAttemptsFormSize = value;
            }
        }
        
        /// <summary>
        /// Kept as free text, separate from defaultLicenseServerProfile and ProfileName.
        /// </summary>
        public string ActiveProfile {
            get {
                return _WebJsonSettings.ActiveProfile;
            }
            set {
                _WebJsonSettings.ActiveProfile = value;
            }
        }
        
        /// <summary>
        /// Plain int threshold, separate from analyticsActiveCustomerThreshold above.
        /// </summary>
        public int ActiveUserThreshold {
            get {
                return _WebJsonSettings.ActiveUserThreshold;
            }
            set {
                _WebJsonSettings.ActiveUserThreshold = value;
            }
        }
        
        /// <summary>
        /// The MatchType ints in this part are stored with no range check, and this class does not
        /// define what each number selects.
        /// </summary>
        public int AddressMatchType {
            get {
                return _WebJsonSettings.AddressMatchType;
            }
            set {
                _WebJsonSettings.AddressMatchType = value;
            }
        }
        
        /// <summary>
        /// A filter held as one opaque string.
        /// </summary>
        public string AdvancedFeatureFilter {
            get {
                return _WebJsonSettings.AdvancedFeatureFilter;
            }
            set {
                _WebJsonSettings.AdvancedFeatureFilter = value;
            }
        }
        
        /// <summary>
        /// An int stored as given; separate from advancedFilterFormFeatureMatchOptions above.
        /// </summary>
        public int AdvancedFeatureMatchOption {
            get {
                return _WebJsonSettings.AdvancedFeatureMatchOption;
            }
            set {
                _WebJsonSettings.AdvancedFeatureMatchOption = value;
            }
        }
        
        /// <summary>
        /// Separate from advancedFilterFormEnforceMajorVersion above; the two flags can disagree.
        /// </summary>
        public bool AdvancedFilterByMajorVersion {
            get {
                return _WebJsonSettings.AdvancedFilterByMajorVersion;
            }
            set {
                _WebJsonSettings.AdvancedFilterByMajorVersion = value;
            }
        }
        
        /// <summary>
        /// Separate from advancedFilterFormEnforceMinorVersion above.
        /// </summary>
        public bool AdvancedFilterByMinorVersion {
            get {
                return _WebJsonSettings.AdvancedFilterByMinorVersion;
            }
            set {
                _WebJsonSettings.AdvancedFilterByMinorVersion = value;
            }
        }
        
        /// <summary>
        /// Separate from advancedFilterFormEnforceProduct above.
        /// </summary>
        public bool AdvancedFilterByProduct {
            get {
                return _WebJsonSettings.AdvancedFilterByProduct;
            }
            set {
                _WebJsonSettings.AdvancedFilterByProduct = value;
            }
        }
        
        /// <summary>
        /// Separate from advancedFilterFormProduct above; each product name has its own field.
        /// </summary>
        public string AdvancedFilterProduct {
            get {
                return _WebJsonSettings.AdvancedFilterProduct;
            }
            set {
                _WebJsonSettings.AdvancedFilterProduct = value;
            }
        }
        
        /// <summary>
        /// An opaque filter string, stored as given.
        /// </summary>
        public string AdvancedLicensesFilter {
            get {
                return _WebJsonSettings.AdvancedLicensesFilter;
            }
            set {
                _WebJsonSettings.AdvancedLicensesFilter = value;
            }
        }
        
        /// <summary>
        /// An int stored with no range check.
        /// </summary>
        public int AdvancedMergeResultsOption {
            get {
                return _WebJsonSettings.AdvancedMergeResultsOption;
            }
            set {
                _WebJsonSettings.AdvancedMergeResultsOption = value;
            }
        }
        
        /// <summary>
        /// An int stored with no range check.
        /// </summary>
        public int AdvancedProductPropertyMatchOption {
            get {
                return _WebJsonSettings.AdvancedProductPropertyMatchOption;
            }
            set {
                _WebJsonSettings.AdvancedProductPropertyMatchOption = value;
            }
        }
        
        /// <summary>
        /// Kept as a free string, separate from issueLicenseDefaultAffiliate above.
        /// </summary>
        public string AffiliateId {
            get {
                return _WebJsonSettings.AffiliateId;
            }
            set {
                _WebJsonSettings.AffiliateId = value;
            }
        }
        
        /// <summary>
        /// An int with no range check, so zero or values above 65535 are stored as given.
        /// </summary>
        public int AgentPort {
            get {
                return _WebJsonSettings.AgentPort;
            }
            set {
                _WebJsonSettings.AgentPort = value;
            }
        }
        
        /// <summary>
        /// Plain flag; setting it checks nothing by itself.
        /// </summary>
        public bool CheckServiceOnStartup {
            get {
                return _WebJsonSettings.CheckServiceOnStartup;
            }
            set {
                _WebJsonSettings.CheckServiceOnStartup = value;
            }
        }
        
        /// <summary>
        /// A match type stored as given, like the others in this part.
        /// </summary>
        public int CodeMatchType {
            get {
                return _WebJsonSettings.CodeMatchType;
            }
            set {
                _WebJsonSettings.CodeMatchType = value;
            }
        }
        
        /// <summary>
        /// Unlike filterCommonFields, which copies to and from a List&lt;string&gt;, this hands
        /// over the section's StringCollection property directly with no copy made here; null
        /// passes through as null in both directions.
        /// </summary>
        public System.Collections.Specialized.StringCollection CommonFields {
            get {
                return _WebJsonSettings.CommonFields;
            }
            set {
                _WebJsonSettings.CommonFields = value;
            }
        }
        
        /// <summary>
        /// A match type stored as given.
        /// </summary>
        public int CompanyMatchType {
            get {
                return _WebJsonSettings.CompanyMatchType;
            }
            set {
                _WebJsonSettings.CompanyMatchType = value;
            }
        }
        
        /// <summary>
        /// Unlike the nullable dates above, this date is passed straight through, with no mapping
        /// of an unset value to DateTime.MinValue.
        /// </summary>
        public System.DateTime CompanyProductsDefaultModifiedDate {
            get {
                return _WebJsonSettings.CompanyProductsDefaultModifiedDate;
            }
            set {
                _WebJsonSettings.CompanyProductsDefaultModifiedDate = value;
            }
        }
        
        /// <summary>
        /// Passed through directly like CommonFields, with no copy made here; separate from
        /// filterCommonFieldsCustomer above.
        /// </summary>
        public System.Collections.Specialized.StringCollection CustomerCommonFields {
            get {
                return _WebJsonSettings.CustomerCommonFields;
            }
            set {
                _WebJsonSettings.CustomerCommonFields = value;
            }
        }
        
        /// <summary>
        /// Kept as a free string, separate from lastCustomersField above.
        /// </summary>
        public string CustomerFilterColumn {
            get {
                return _WebJsonSettings.CustomerFilterColumn;
            }
            set {
                _WebJsonSettings.CustomerFilterColumn = value;
            }
        }
        
        /// <summary>
        /// Kept as a free string, separate from lastCustomersOperator above.
        /// </summary>
        public string CustomerFilterOperator {
            get {
                return _WebJsonSettings.CustomerFilterOperator;
            }
            set {
                _WebJsonSettings.CustomerFilterOperator = value;
            }
        }
        
        /// <summary>
        /// Passed through directly; this accessor makes no copy of the collection.
        /// </summary>
        public System.Collections.Specialized.StringCollection CustomFields {
            get {
                return _WebJsonSettings.CustomFields;
            }
            set {
                _WebJsonSettings.CustomFields = value;
            }
        }
        
        /// <summary>
        /// Stored as given; separate from ProductName and LastProduct further down.
        /// </summary>
        public string DefaultProductName {
            get {
                return _WebJsonSettings.DefaultProductName;
            }
            set {
                _WebJsonSettings.DefaultProductName = value;
            }
        }
        
        /// <summary>
        /// Stored as given; separate from currentQuery and LastQuery.
        /// </summary>
        public string DefaultQueryName {
            get {
                return _WebJsonSettings.DefaultQueryName;
            }
            set {
                _WebJsonSettings.DefaultQueryName = value;
            }
        }
        
        /// <summary>
        /// A double with no range check, so zero or negative scales are kept.
        /// </summary>
        public double DialogScale {
            get {
                return _WebJsonSettings.DialogScale;
            }
            set {
                _WebJsonSettings.DialogScale = value;
            }
        }
        
        /// <summary>
        /// Passed through directly, like the other StringCollection properties in this part.
        /// </summary>
        public System.Collections.Specialized.StringCollection DisplayList {
            get {
                return _WebJsonSettings.DisplayList;
            }
            set {
                _WebJsonSettings.DisplayList = value;
            }
        }
        
        /// <summary>
        /// An int stored as given.
        /// </summary>
        public int DisplayValue {
            get {
                return _WebJsonSettings.DisplayValue;
            }
            set {
                _WebJsonSettings.DisplayValue = value;
            }
        }
        
        /// <summary>
        /// Separate from emailProvider above; the two ints can hold different values.
        /// </summary>
        public int EmailAccountProvider {
            get {
                return _WebJsonSettings.EmailAccountProvider;
            }
            set {
                _WebJsonSettings.EmailAccountProvider = value;
            }
        }
        
        /// <summary>
        /// Address lists are held as one string and are not split or checked here.
        /// </summary>
        public string EmailBcc {
            get {
                return _WebJsonSettings.EmailBcc;
            }
            set {
                _WebJsonSettings.EmailBcc = value;
            }
        }
        
        /// <summary>
        /// Same as EmailBcc: one string, passed through unchecked.
        /// </summary>
        public string EmailCc {
            get {
                return _WebJsonSettings.EmailCc;
            }
            set {
                _WebJsonSettings.EmailCc = value;
            }
        }
        
        /// <summary>
        /// A folder path stored as given, separate from EmailTemplatesFolder and
        /// EmailTemplatesPath.
        /// </summary>
        public string EmailFolderPath {
            get {
                return _WebJsonSettings.EmailFolderPath;
            }
            set {
                _WebJsonSettings.EmailFolderPath = value;
            }
        }
        
        /// <summary>
        /// Kept as free text; nothing here checks it against known formats.
        /// </summary>
        public string EmailFormat {
            get {
                return _WebJsonSettings.EmailFormat;
            }
            set {
                _WebJsonSettings.EmailFormat = value;
            }
        }
        
        /// <summary>
        /// Stored as a Rectangle in the section, unlike the form locations above that are kept as
        /// "X, Y" text; no parsing happens here.
        /// </summary>
        public System.Drawing.Rectangle EmailFormBounds {
            get {
                return _WebJsonSettings.EmailFormBounds;
            }
            set {
                _WebJsonSettings.EmailFormBounds = value;
            }
        }
        
        /// <summary>
        /// An opaque layout string, stored as given.
        /// </summary>
        public string EmailFormLayout {
            get {
                return _WebJsonSettings.EmailFormLayout;
            }
            set {
                _WebJsonSettings.EmailFormLayout = value;
            }
        }
        
        /// <summary>
        /// Passed through as a Point with no string encoding, so StringToPoint is not involved and
        /// no 0, 0 fallback applies here.
        /// </summary>
        public System.Drawing.Point EmailFormLocation {
            get {
                return _WebJsonSettings.EmailFormLocation;
            }
            set {
                _WebJsonSettings.EmailFormLocation = value;
            }
        }
        
        /// <summary>
        /// Passed through as a Size directly, unlike the string-encoded sizes above.
        /// </summary>
        public System.Drawing.Size EmailFormSize {
            get {
                return _WebJsonSettings.EmailFormSize;
            }
            set {
                _WebJsonSettings.EmailFormSize = value;
            }
        }
        
        /// <summary>
        /// Held as an int, unlike IllegalComputersFrmWindowState further down, which uses the
        /// FormWindowState enum.
        /// </summary>
        public int EmailFormWindowState {
            get {
                return _WebJsonSettings.EmailFormWindowState;
            }
            set {
                _WebJsonSettings.EmailFormWindowState = value;
            }
        }
        
        /// <summary>
        /// A match type stored as given.
        /// </summary>
        public int EmailMatchType {
            get {
                return _WebJsonSettings.EmailMatchType;
            }
            set {
                _WebJsonSettings.EmailMatchType = value;
            }
        }
        
        /// <summary>
        /// A login string passed through unchanged.
        /// </summary>
        public string EmailNotificationLogin {
            get {
                return _WebJsonSettings.EmailNotificationLogin;
            }
            set {
                _WebJsonSettings.EmailNotificationLogin = value;
            }
        }
        
        /// <summary>
        /// The signature is kept as one string, empty or null included.
        /// </summary>
        public string EmailSignature {
            get {
                return _WebJsonSettings.EmailSignature;
            }
            set {
                _WebJsonSettings.EmailSignature = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string EmailSubject {
            get {
                return _WebJsonSettings.EmailSubject;
            }
            set {
                _WebJsonSettings.EmailSubject = value;
            }
        }
        
        /// <summary>
        /// Stored as given; it is separate from the folder and path settings.
        /// </summary>
        public string EmailTemplate {
            get {
                return _WebJsonSettings.EmailTemplate;
            }
            set {
                _WebJsonSettings.EmailTemplate = value;
            }
        }
        
        /// <summary>
        /// Same section field as emailTemplatesFolder above, so setting either name changes both.
        /// </summary>
        public string EmailTemplatesFolder {
            get {
                return _WebJsonSettings.EmailTemplatesFolder;
            }
            set {
                _WebJsonSettings.EmailTemplatesFolder = value;
            }
        }
        
        /// <summary>
        /// A different field from EmailTemplatesFolder; setting one leaves the other unchanged.
        /// </summary>
        public string EmailTemplatesPath {
            get {
                return _WebJsonSettings.EmailTemplatesPath;
            }
            set {
                _WebJsonSettings.EmailTemplatesPath = value;
            }
        }
        
        /// <summary>
        /// A day count with no range check.
        /// </summary>
        public int EventLogsDaysFilter {
            get {
                return _WebJsonSettings.EventLogsDaysFilter;
            }
            set {
                _WebJsonSettings.EventLogsDaysFilter = value;
            }
        }
        
        /// <summary>
        /// Forwards to EventLogFormLocation, so this Point is stored as "X, Y" text and an
        /// unreadable value reads back as 0, 0.
        /// </summary>
        public System.Drawing.Point EventLogsFrmLocation {
            get {
                return EventLogFormLocation;
            }
            set {
                EventLogFormLocation = value;
            }
        }
        
        /// <summary>
        /// Forwards to EventLogFormSize; both names share one stored size string.
        /// </summary>
        public System.Drawing.Size EventLogsFrmSize {
            get {
                return EventLogFormSize;
            }
            set {
                EventLogFormSize = value;
            }
        }
        
        /// <summary>
        /// An opaque customisation string, stored as given.
        /// </summary>
        public string EventLogsGridCustomization {
            get {
                return _WebJsonSettings.EventLogsGridCustomization;
            }
            set {
                _WebJsonSettings.EventLogsGridCustomization = value;
            }
        }
        
        /// <summary>
        /// Passed through directly, with no mapping of an unset value to DateTime.MinValue.
        /// </summary>
        public System.DateTime ExpiryDate {
            get {
                return _WebJsonSettings.ExpiryDate;
            }
            set {
                _WebJsonSettings.ExpiryDate = value;
            }
        }
        
        /// <summary>
        /// An int stored with no range check.
        /// </summary>
        public int ExpiryDuration {
            get {
                return _WebJsonSettings.ExpiryDuration;
            }
            set {
                _WebJsonSettings.ExpiryDuration = value;
            }
        }
        
        /// <summary>
        /// Kept as a free string, separate from the other license model fields.
        /// </summary>
        public string ExpiryLicenseModel {
            get {
                return _WebJsonSettings.ExpiryLicenseModel;
            }
            set {
                _WebJsonSettings.ExpiryLicenseModel = value;
            }
        }
        
        /// <summary>
        /// Separate from statusIconScheduledTasks_LastDays above; each has its own field.
        /// </summary>
        public int FailedTasksDays {
            get {
                return _WebJsonSettings.FailedTasksDays;
            }
            set {
                _WebJsonSettings.FailedTasksDays = value;
            }
        }
        
        /// <summary>
        /// Features held as one opaque string.
        /// </summary>
        public string Features {
            get {
                return _WebJsonSettings.Features;
            }
            set {
                _WebJsonSettings.Features = value;
            }
        }
        
        /// <summary>
        /// Plain flag; nothing here clears it after first use.
        /// </summary>
        public bool FirstRun {
            get {
                return _WebJsonSettings.FirstRun;
            }
            set {
                _WebJsonSettings.FirstRun = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool GeneralOption1 {
            get {
                return _WebJsonSettings.GeneralOption1;
            }
            set {
                _WebJsonSettings.GeneralOption1 = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool GeneralOption2 {
            get {
                return _WebJsonSettings.GeneralOption2;
            }
            set {
                _WebJsonSettings.GeneralOption2 = value;
            }
        }
        
        /// <summary>
        /// Passed through exactly as set, like the other secret strings.
        /// </summary>
        public string GmailAccessSecret {
            get {
                return _WebJsonSettings.GmailAccessSecret;
            }
            set {
                _WebJsonSettings.GmailAccessSecret = value;
            }
        }
        
        /// <summary>
        /// Separate from gmailApiSenderEmail above.
        /// </summary>
        public string GmailCredentialUserEmail {
            get {
                return _WebJsonSettings.GmailCredentialUserEmail;
            }
            set {
                _WebJsonSettings.GmailCredentialUserEmail = value;
            }
        }
        
        /// <summary>
        /// An int stored as given.
        /// </summary>
        public int GmailImages {
            get {
                return _WebJsonSettings.GmailImages;
            }
            set {
                _WebJsonSettings.GmailImages = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool GmailOption2 {
            get {
                return _WebJsonSettings.GmailOption2;
            }
            set {
                _WebJsonSettings.GmailOption2 = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool GmailOption3 {
            get {
                return _WebJsonSettings.GmailOption3;
            }
            set {
                _WebJsonSettings.GmailOption3 = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string GmailProjectId {
            get {
                return _WebJsonSettings.GmailProjectId;
            }
            set {
                _WebJsonSettings.GmailProjectId = value;
            }
        }
        
        /// <summary>
        /// Kept as one string; nothing here splits it.
        /// </summary>
        public string GmailScope {
            get {
                return _WebJsonSettings.GmailScope;
            }
            set {
                _WebJsonSettings.GmailScope = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool GraphAuthWithoutBrowser {
            get {
                return _WebJsonSettings.GraphAuthWithoutBrowser;
            }
            set {
                _WebJsonSettings.GraphAuthWithoutBrowser = value;
            }
        }
        
        /// <summary>
        /// Passed through unchanged, like the other secret strings; separate from
        /// microsoftGraphApiClientSecret above.
        /// </summary>
        public string GraphMailAccessSecret {
            get {
                return _WebJsonSettings.GraphMailAccessSecret;
            }
            set {
                _WebJsonSettings.GraphMailAccessSecret = value;
            }
        }
        
        /// <summary>
        /// Separate from microsoftGraphApiClientID above.
        /// </summary>
        public string GraphMailApplicationId {
            get {
                return _WebJsonSettings.GraphMailApplicationId;
            }
            set {
                _WebJsonSettings.GraphMailApplicationId = value;
            }
        }
        
        /// <summary>
        /// Separate from microsoftGraphApiTenantID above.
        /// </summary>
        public string GraphMailDirectoryId {
            get {
                return _WebJsonSettings.GraphMailDirectoryId;
            }
            set {
                _WebJsonSettings.GraphMailDirectoryId = value;
            }
        }
        
        /// <summary>
        /// Separate from microsoftGraphApiSenderEmail above.
        /// </summary>
        public string GraphMailEmailSender {
            get {
                return _WebJsonSettings.GraphMailEmailSender;
            }
            set {
                _WebJsonSettings.GraphMailEmailSender = value;
            }
        }
        
        /// <summary>
        /// Separate from microsoftGraphApiImageHandling above.
        /// </summary>
        public int GraphMailImages {
            get {
                return _WebJsonSettings.GraphMailImages;
            }
            set {
                _WebJsonSettings.GraphMailImages = value;
            }
        }
        
        /// <summary>
        /// Separate from doNotShowAgentServiceWarningAgain above.
        /// </summary>
        public bool HideServiceWarning {
            get {
                return _WebJsonSettings.HideServiceWarning;
            }
            set {
                _WebJsonSettings.HideServiceWarning = value;
            }
        }
        
        /// <summary>
        /// Kept as a string, not checked as a URL, and separate from qlmPortalUrl and
        /// WebServiceUrl.
        /// </summary>
        public string HostedServerUrl {
            get {
                return _WebJsonSettings.HostedServerUrl;
            }
            set {
                _WebJsonSettings.HostedServerUrl = value;
            }
        }
        
        /// <summary>
        /// Passed through directly; it is a different field from
        /// statusIconWindowsEventLog_SkipEventIDs, which copies through a list.
        /// </summary>
        public System.Collections.Specialized.StringCollection IgnoredEventLogEntries {
            get {
                return _WebJsonSettings.IgnoredEventLogEntries;
            }
            set {
                _WebJsonSettings.IgnoredEventLogEntries = value;
            }
        }
        
        /// <summary>
        /// Separate from lastIllegalComputersFilter above.
        /// </summary>
        public int IllegalComputersBatchFilter {
            get {
                return _WebJsonSettings.IllegalComputersBatchFilter;
            }
            set {
                _WebJsonSettings.IllegalComputersBatchFilter = value;
            }
        }
        
        /// <summary>
        /// Forwards to IllegalComputersFormSize, so it uses the same "Width, Height" text and its
        /// 0, 0 fallback.
        /// </summary>
        public System.Drawing.Size IllegalComputersFrmSize {
            get {
                return IllegalComputersFormSize;
            }
            set {
                IllegalComputersFormSize = value;
            }
        }
        
        /// <summary>
        /// Typed as FormWindowState, so the enum value is stored as given.
        /// </summary>
        public System.Windows.Forms.FormWindowState IllegalComputersFrmWindowState {
            get {
                return _WebJsonSettings.IllegalComputersFrmWindowState;
            }
            set {
                _WebJsonSettings.IllegalComputersFrmWindowState = value;
            }
        }
        
        /// <summary>
        /// Separate from lastIllegalComputersLayout above.
        /// </summary>
        public string IllegalComputersGridLayout {
            get {
                return _WebJsonSettings.IllegalComputersGridLayout;
            }
            set {
                _WebJsonSettings.IllegalComputersGridLayout = value;
            }
        }
        
        /// <summary>
        /// A folder path stored as given.
        /// </summary>
        public string ImagesFolder {
            get {
                return _WebJsonSettings.ImagesFolder;
            }
            set {
                _WebJsonSettings.ImagesFolder = value;
            }
        }
        
        /// <summary>
        /// Passed through directly, like the other StringCollection properties here.
        /// </summary>
        public System.Collections.Specialized.StringCollection ImagesList {
            get {
                return _WebJsonSettings.ImagesList;
            }
            set {
                _WebJsonSettings.ImagesList = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string ImagesText {
            get {
                return _WebJsonSettings.ImagesText;
            }
            set {
                _WebJsonSettings.ImagesText = value;
            }
        }
        
        /// <summary>
        /// Not checked as a URL.
        /// </summary>
        public string ImagesUrl {
            get {
                return _WebJsonSettings.ImagesUrl;
            }
            set {
                _WebJsonSettings.ImagesUrl = value;
            }
        }
        
        /// <summary>
        /// ImagesValue1 to ImagesValue5 are five independent ints, each stored with no range check.
        /// </summary>
        public int ImagesValue1 {
            get {
                return _WebJsonSettings.ImagesValue1;
            }
            set {
                _WebJsonSettings.ImagesValue1 = value;
            }
        }
        
        /// <summary>
        /// Independent int, stored as given.
        /// </summary>
        public int ImagesValue2 {
            get {
                return _WebJsonSettings.ImagesValue2;
            }
            set {
                _WebJsonSettings.ImagesValue2 = value;
            }
        }
        
        /// <summary>
        /// Independent int, stored as given.
        /// </summary>
        public int ImagesValue3 {
            get {
                return _WebJsonSettings.ImagesValue3;
            }
            set {
                _WebJsonSettings.ImagesValue3 = value;
            }
        }
        
        /// <summary>
        /// Independent int, stored as given.
        /// </summary>
        public int ImagesValue4 {
            get {
                return _WebJsonSettings.ImagesValue4;
            }
            set {
                _WebJsonSettings.ImagesValue4 = value;
            }
        }
        
        /// <summary>
        /// Independent int, stored as given.
        /// </summary>
        public int ImagesValue5 {
            get {
                return _WebJsonSettings.ImagesValue5;
            }
            set {
                _WebJsonSettings.ImagesValue5 = value;
            }
        }
        
        /// <summary>
        /// Plain flag; it does not change the stored features strings.
        /// </summary>
        public bool IncludeAllFeatures {
            get {
                return _WebJsonSettings.IncludeAllFeatures;
            }
            set {
                _WebJsonSettings.IncludeAllFeatures = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool InlineImageOption1 {
            get {
                return _WebJsonSettings.InlineImageOption1;
            }
            set {
                _WebJsonSettings.InlineImageOption1 = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool InlineImageOption2 {
            get {
                return _WebJsonSettings.InlineImageOption2;
            }
            set {
                _WebJsonSettings.InlineImageOption2 = value;
            }
        }
        
        /// <summary>
        /// Forwards to IssueLicenseFormSize, so both names share the stored size string and the 0,
        /// 0 fallback for unreadable text.
        /// </summary>
        public System.Drawing.Size IssueLicenseFrmSize {
            get {
                return IssueLicenseFormSize;
            }
            set {
                IssueLicenseFormSize = value;
            }
        }
        
        /// <summary>
        /// An opaque layout string, stored as given.
        /// </summary>
        public string IssueLicenseLayout {
            get {
                return _WebJsonSettings.IssueLicenseLayout;
            }
            set {
                _WebJsonSettings.IssueLicenseLayout = value;
            }
        }
        
        /// <summary>
        /// Held as a string, unlike generateKeyLicenseType, which is exposed as a char.
        /// </summary>
        public string KeyType {
            get {
                return _WebJsonSettings.KeyType;
            }
            set {
                _WebJsonSettings.KeyType = value;
            }
        }
        
        /// <summary>
        /// A match type stored as given.
        /// </summary>
        public int Keyword2MatchType {
            get {
                return _WebJsonSettings.Keyword2MatchType;
            }
            set {
                _WebJsonSettings.Keyword2MatchType = value;
            }
        }
        
        /// <summary>
        /// A match type stored as given.
        /// </summary>
        public int KeywordMatchType {
            get {
                return _WebJsonSettings.KeywordMatchType;
            }
            set {
                _WebJsonSettings.KeywordMatchType = value;
            }
        }
        
        /// <summary>
        /// Separate from locale further down; the two fields are not kept in step.
        /// </summary>
        public string Language {
            get {
                return _WebJsonSettings.Language;
            }
            set {
                _WebJsonSettings.Language = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string LastEdition {
            get {
                return _WebJsonSettings.LastEdition;
            }
            set {
                _WebJsonSettings.LastEdition = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string LastProduct {
            get {
                return _WebJsonSettings.LastProduct;
            }
            set {
                _WebJsonSettings.LastProduct = value;
            }
        }
        
        /// <summary>
        /// Separate from currentQuery and DefaultQueryName.
        /// </summary>
        public string LastQuery {
            get {
                return _WebJsonSettings.LastQuery;
            }
            set {
                _WebJsonSettings.LastQuery = value;
            }
        }
        
        /// <summary>
        /// Separate from issueLicenseDefaultSettingsTemplateID and LicTemplateId.
        /// </summary>
        public int LastSettingsTemplateID {
            get {
                return _WebJsonSettings.LastSettingsTemplateID;
            }
            set {
                _WebJsonSettings.LastSettingsTemplateID = value;
            }
        }
        
        /// <summary>
        /// A different field from lastSynchronizationDate above, and passed through directly with
        /// no MinValue mapping.
        /// </summary>
        public System.DateTime LastSyncTime {
            get {
                return _WebJsonSettings.LastSyncTime;
            }
            set {
                _WebJsonSettings.LastSyncTime = value;
            }
        }
        
        /// <summary>
        /// Separate from serverUpgradeRequestTicketVersion above.
        /// </summary>
        public string LastUpgradeRequestVersion {
            get {
                return _WebJsonSettings.LastUpgradeRequestVersion;
            }
            set {
                _WebJsonSettings.LastUpgradeRequestVersion = value;
            }
        }
        
        /// <summary>
        /// A version string stored as given; nothing here compares it.
        /// </summary>
        public string LastVersion {
            get {
                return _WebJsonSettings.LastVersion;
            }
            set {
                _WebJsonSettings.LastVersion = value;
            }
        }
        
        /// <summary>
        /// Plain flag; setting it changes no startup entry by itself.
        /// </summary>
        public bool LaunchAtStartup {
            get {
                return _WebJsonSettings.LaunchAtStartup;
            }
            set {
                _WebJsonSettings.LaunchAtStartup = value;
            }
        }
        
        /// <summary>
        /// Stored as given, separate from issueLicenseDefaultComment.
        /// </summary>
        public string LicComment {
            get {
                return _WebJsonSettings.LicComment;
            }
            set {
                _WebJsonSettings.LicComment = value;
            }
        }
        
        /// <summary>
        /// Separate from the other license model strings.
        /// </summary>
        public string LicenseModel {
            get {
                return _WebJsonSettings.LicenseModel;
            }
            set {
                _WebJsonSettings.LicenseModel = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string LicenseOption {
            get {
                return _WebJsonSettings.LicenseOption;
            }
            set {
                _WebJsonSettings.LicenseOption = value;
            }
        }
        
        /// <summary>
        /// Held as a string, unlike the char-typed license type properties.
        /// </summary>
        public string LicenseType {
            get {
                return _WebJsonSettings.LicenseType;
            }
            set {
                _WebJsonSettings.LicenseType = value;
            }
        }
        
        /// <summary>
        /// An int stored as given.
        /// </summary>
        public int LicenseValue {
            get {
                return _WebJsonSettings.LicenseValue;
            }
            set {
                _WebJsonSettings.LicenseValue = value;
            }
        }
        
        /// <summary>
        /// Passed through directly; no MinValue mapping applies.
        /// </summary>
        public System.DateTime LicExpiryDate {
            get {
                return _WebJsonSettings.LicExpiryDate;
            }
            set {
                _WebJsonSettings.LicExpiryDate = value;
            }
        }
        
        /// <summary>
        /// A string, not a number, so nothing here parses it.
        /// </summary>
        public string LicExpiryDuration {
            get {
                return _WebJsonSettings.LicExpiryDuration;
            }
            set {
                _WebJsonSettings.LicExpiryDuration = value;
            }
        }
        
        /// <summary>
        /// Features held as one opaque string.
        /// </summary>
        public string LicFeatures {
            get {
                return _WebJsonSettings.LicFeatures;
            }
            set {
                _WebJsonSettings.LicFeatures = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool LicIncludeMaintenance {
            get {
                return _WebJsonSettings.LicIncludeMaintenance;
            }
            set {
                _WebJsonSettings.LicIncludeMaintenance = value;
            }
        }
        
        /// <summary>
        /// A count with no range check.
        /// </summary>
        public int LicLicenseCount {
            get {
                return _WebJsonSettings.LicLicenseCount;
            }
            set {
                _WebJsonSettings.LicLicenseCount = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string LicLicenseMode {
            get {
                return _WebJsonSettings.LicLicenseMode;
            }
            set {
                _WebJsonSettings.LicLicenseMode = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string LicLookupValue {
            get {
                return _WebJsonSettings.LicLookupValue;
            }
            set {
                _WebJsonSettings.LicLookupValue = value;
            }
        }
        
        /// <summary>
        /// An int stored as given; nothing here compares it with LicVersion.
        /// </summary>
        public int LicMaxVersion {
            get {
                return _WebJsonSettings.LicMaxVersion;
            }
            set {
                _WebJsonSettings.LicMaxVersion = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool LicNoAutoGrantCRA {
            get {
                return _WebJsonSettings.LicNoAutoGrantCRA;
            }
            set {
                _WebJsonSettings.LicNoAutoGrantCRA = value;
            }
        }
        
        /// <summary>
        /// A count with no range check.
        /// </summary>
        public int LicNumKeys {
            get {
                return _WebJsonSettings.LicNumKeys;
            }
            set {
                _WebJsonSettings.LicNumKeys = value;
            }
        }
        
        /// <summary>
        /// Separate from defaultOrderStatus above.
        /// </summary>
        public string LicOrderStatus {
            get {
                return _WebJsonSettings.LicOrderStatus;
            }
            set {
                _WebJsonSettings.LicOrderStatus = value;
            }
        }
        
        /// <summary>
        /// Separate from issueLicenseDefaultOrganization and OrganizationId.
        /// </summary>
        public string LicOrganization {
            get {
                return _WebJsonSettings.LicOrganization;
            }
            set {
                _WebJsonSettings.LicOrganization = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string LicProductCode {
            get {
                return _WebJsonSettings.LicProductCode;
            }
            set {
                _WebJsonSettings.LicProductCode = value;
            }
        }
        
        /// <summary>
        /// Held as one opaque string.
        /// </summary>
        public string LicProductOptions {
            get {
                return _WebJsonSettings.LicProductOptions;
            }
            set {
                _WebJsonSettings.LicProductOptions = value;
            }
        }
        
        /// <summary>
        /// Separate from LastSettingsTemplateID.
        /// </summary>
        public int LicTemplateId {
            get {
                return _WebJsonSettings.LicTemplateId;
            }
            set {
                _WebJsonSettings.LicTemplateId = value;
            }
        }
        
        /// <summary>
        /// Plain flag; LicLookupValue keeps its value whichever way it is set.
        /// </summary>
        public bool LicUseLookup {
            get {
                return _WebJsonSettings.LicUseLookup;
            }
            set {
                _WebJsonSettings.LicUseLookup = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string LicUser {
            get {
                return _WebJsonSettings.LicUser;
            }
            set {
                _WebJsonSettings.LicUser = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string LicUserData1 {
            get {
                return _WebJsonSettings.LicUserData1;
            }
            set {
                _WebJsonSettings.LicUserData1 = value;
            }
        }
        
        /// <summary>
        /// A string version, not parsed here.
        /// </summary>
        public string LicVersion {
            get {
                return _WebJsonSettings.LicVersion;
            }
            set {
                _WebJsonSettings.LicVersion = value;
            }
        }
        
        /// <summary>
        /// The lower-case name maps to the section's Locale field, which is separate from Language.
        /// </summary>
        public string locale {
            get {
                return _WebJsonSettings.Locale;
            }
            set {
                _WebJsonSettings.Locale = value;
            }
        }
        
        /// <summary>
        /// ManageKeysView and ManageKeysViewType are separate fields, like currentView and
        /// currentViewType.
        /// </summary>
        public string ManageKeysView {
            get {
                return _WebJsonSettings.ManageKeysView;
            }
            set {
                _WebJsonSettings.ManageKeysView = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string ManageKeysViewType {
            get {
                return _WebJsonSettings.ManageKeysViewType;
            }
            set {
                _WebJsonSettings.ManageKeysViewType = value;
            }
        }
        
        /// <summary>
        /// A count with no range check.
        /// </summary>
        public int MaxActivations {
            get {
                return _WebJsonSettings.MaxActivations;
            }
            set {
                _WebJsonSettings.MaxActivations = value;
            }
        }
        
        /// <summary>
        /// Separate from statusIconScheduledTasks_MaxErrors.
        /// </summary>
        public int MaxFailedTasks {
            get {
                return _WebJsonSettings.MaxFailedTasks;
            }
            set {
                _WebJsonSettings.MaxFailedTasks = value;
            }
        }
        
        /// <summary>
        /// A match type stored as given.
        /// </summary>
        public int NameMatchType {
            get {
                return _WebJsonSettings.NameMatchType;
            }
            set {
                _WebJsonSettings.NameMatchType = value;
            }
        }
        
        /// <summary>
        /// A count with no range check.
        /// </summary>
        public int NumLicenses {
            get {
                return _WebJsonSettings.NumLicenses;
            }
            set {
                _WebJsonSettings.NumLicenses = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string OrganizationId {
            get {
                return _WebJsonSettings.OrganizationId;
            }
            set {
                _WebJsonSettings.OrganizationId = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string OutlookProfile {
            get {
                return _WebJsonSettings.OutlookProfile;
            }
            set {
                _WebJsonSettings.OutlookProfile = value;
            }
        }
        
        /// <summary>
        /// Stored as given; nothing here checks it against known formats.
        /// </summary>
        public string OutputFormat {
            get {
                return _WebJsonSettings.OutputFormat;
            }
            set {
                _WebJsonSettings.OutputFormat = value;
            }
        }
        
        /// <summary>
        /// A match type stored as given.
        /// </summary>
        public int OwnerMatchType {
            get {
                return _WebJsonSettings.OwnerMatchType;
            }
            set {
                _WebJsonSettings.OwnerMatchType = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool PrintAutoWidth {
            get {
                return _WebJsonSettings.PrintAutoWidth;
            }
            set {
                _WebJsonSettings.PrintAutoWidth = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool PrintHorzLines {
            get {
                return _WebJsonSettings.PrintHorzLines;
            }
            set {
                _WebJsonSettings.PrintHorzLines = value;
            }
        }
        
        /// <summary>
        /// Separate from DefaultProductName.
        /// </summary>
        public string ProductName {
            get {
                return _WebJsonSettings.ProductName;
            }
            set {
                _WebJsonSettings.ProductName = value;
            }
        }
        
        /// <summary>
        /// Separate from ActiveProfile and defaultLicenseServerProfile.
        /// </summary>
        public string ProfileName {
            get {
                return _WebJsonSettings.ProfileName;
            }
            set {
                _WebJsonSettings.ProfileName = value;
            }
        }
        
        /// <summary>
        /// Not checked as a URL.
        /// </summary>
        public string QlmWebSite {
            get {
                return _WebJsonSettings.QlmWebSite;
            }
            set {
                _WebJsonSettings.QlmWebSite = value;
            }
        }
        
        /// <summary>
        /// Separate from queriesXmlFile above.
        /// </summary>
        public string QueriesFile {
            get {
                return _WebJsonSettings.QueriesFile;
            }
            set {
                _WebJsonSettings.QueriesFile = value;
            }
        }
        
        /// <summary>
        /// Same section field as recentOrders above, so an assignment through either name is seen
        /// by both.
        /// </summary>
        public int RecentOrders {
            get {
                return _WebJsonSettings.RecentOrders;
            }
            set {
                _WebJsonSettings.RecentOrders = value;
            }
        }
        
        /// <summary>
        /// Forwards to ScheduledTasksFormLocation and its "X, Y" text encoding.
        /// </summary>
        public System.Drawing.Point ScheduledTasksFrmLocation {
            get {
                return ScheduledTasksFormLocation;
            }
            set {
                ScheduledTasksFormLocation = value;
            }
        }
        
        /// <summary>
        /// Forwards to ScheduledTasksFormSize; both names share one stored string.
        /// </summary>
        public System.Drawing.Size ScheduledTasksFrmSize {
            get {
                return ScheduledTasksFormSize;
            }
            set {
                ScheduledTasksFormSize = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string SearchBundle {
            get {
                return _WebJsonSettings.SearchBundle;
            }
            set {
                _WebJsonSettings.SearchBundle = value;
            }
        }
        
        /// <summary>
        /// A file path stored as given.
        /// </summary>
        public string TemplateFile {
            get {
                return _WebJsonSettings.TemplateFile;
            }
            set {
                _WebJsonSettings.TemplateFile = value;
            }
        }
        
        /// <summary>
        /// Separate from lastField above.
        /// </summary>
        public string SearchField {
            get {
                return _WebJsonSettings.SearchField;
            }
            set {
                _WebJsonSettings.SearchField = value;
            }
        }
        
        /// <summary>
        /// A day count with no range check.
        /// </summary>
        public int SendEventLogPopupAgainAfterDays {
            get {
                return _WebJsonSettings.SendEventLogPopupAgainAfterDays;
            }
            set {
                _WebJsonSettings.SendEventLogPopupAgainAfterDays = value;
            }
        }
        
        /// <summary>
        /// A match type stored as given.
        /// </summary>
        public int SerialMatchType {
            get {
                return _WebJsonSettings.SerialMatchType;
            }
            set {
                _WebJsonSettings.SerialMatchType = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool ServerTasks {
            get {
                return _WebJsonSettings.ServerTasks;
            }
            set {
                _WebJsonSettings.ServerTasks = value;
            }
        }
        
        /// <summary>
        /// Separate from lastCustomersSearchAll above.
        /// </summary>
        public bool ShowAllCustomers {
            get {
                return _WebJsonSettings.ShowAllCustomers;
            }
            set {
                _WebJsonSettings.ShowAllCustomers = value;
            }
        }
        
        /// <summary>
        /// Plain flag, separate from showQueryDetails above.
        /// </summary>
        public bool ShowQueryName {
            get {
                return _WebJsonSettings.ShowQueryName;
            }
            set {
                _WebJsonSettings.ShowQueryName = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string SmtpDomain {
            get {
                return _WebJsonSettings.SmtpDomain;
            }
            set {
                _WebJsonSettings.SmtpDomain = value;
            }
        }
        
        /// <summary>
        /// Separate from smtpUserEmail above.
        /// </summary>
        public string SmtpFrom {
            get {
                return _WebJsonSettings.SmtpFrom;
            }
            set {
                _WebJsonSettings.SmtpFrom = value;
            }
        }
        
        /// <summary>
        /// Separate from smtpServer above; the two host fields can differ.
        /// </summary>
        public string SmtpHost {
            get {
                return _WebJsonSettings.SmtpHost;
            }
            set {
                _WebJsonSettings.SmtpHost = value;
            }
        }
        
        /// <summary>
        /// Passed through unchanged, like the other secret strings; separate from smtpLogonPassword
        /// above.
        /// </summary>
        public string SmtpPassword {
            get {
                return _WebJsonSettings.SmtpPassword;
            }
            set {
                _WebJsonSettings.SmtpPassword = value;
            }
        }
        
        /// <summary>
        /// Same section field as smtpPort above; setting either name changes both, with no range
        /// check.
        /// </summary>
        public int SmtpPort {
            get {
                return _WebJsonSettings.SmtpPort;
            }
            set {
                _WebJsonSettings.SmtpPort = value;
            }
        }
        
        /// <summary>
        /// Separate from smtpRequiresSSL above.
        /// </summary>
        public bool SmtpSslEnabled {
            get {
                return _WebJsonSettings.SmtpSslEnabled;
            }
            set {
                _WebJsonSettings.SmtpSslEnabled = value;
            }
        }
        
        /// <summary>
        /// Address kept as one unchecked string.
        /// </summary>
        public string SmtpTo {
            get {
                return _WebJsonSettings.SmtpTo;
            }
            set {
                _WebJsonSettings.SmtpTo = value;
            }
        }
        
        /// <summary>
        /// Separate from smtpUserName and smtpLogonUser above.
        /// </summary>
        public string SmtpUserId {
            get {
                return _WebJsonSettings.SmtpUserId;
            }
            set {
                _WebJsonSettings.SmtpUserId = value;
            }
        }
        
        /// <summary>
        /// A match type stored as given.
        /// </summary>
        public int TagMatchType {
            get {
                return _WebJsonSettings.TagMatchType;
            }
            set {
                _WebJsonSettings.TagMatchType = value;
            }
        }
        
        /// <summary>
        /// A day count with no range check.
        /// </summary>
        public int TrialDays {
            get {
                return _WebJsonSettings.TrialDays;
            }
            set {
                _WebJsonSettings.TrialDays = value;
            }
        }
        
        /// <summary>
        /// Passed through directly; no MinValue mapping applies.
        /// </summary>
        public System.DateTime TrialExpDate {
            get {
                return _WebJsonSettings.TrialExpDate;
            }
            set {
                _WebJsonSettings.TrialExpDate = value;
            }
        }
        
        /// <summary>
        /// Features held as one opaque string.
        /// </summary>
        public string TrialFeatures {
            get {
                return _WebJsonSettings.TrialFeatures;
            }
            set {
                _WebJsonSettings.TrialFeatures = value;
            }
        }
        
        /// <summary>
        /// Unlike generateKeyLicenseType, the char goes straight through with no 'T' fallback and
        /// no string conversion.
        /// </summary>
        public char TrialLicenseType {
            get {
                return _WebJsonSettings.TrialLicenseType;
            }
            set {
                _WebJsonSettings.TrialLicenseType = value;
            }
        }
        
        /// <summary>
        /// A count with no range check.
        /// </summary>
        public int TrialNumKeys {
            get {
                return _WebJsonSettings.TrialNumKeys;
            }
            set {
                _WebJsonSettings.TrialNumKeys = value;
            }
        }
        
        /// <summary>
        /// A count with no range check.
        /// </summary>
        public int TrialNumLicenses {
            get {
                return _WebJsonSettings.TrialNumLicenses;
            }
            set {
                _WebJsonSettings.TrialNumLicenses = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string TrialProduct {
            get {
                return _WebJsonSettings.TrialProduct;
            }
            set {
                _WebJsonSettings.TrialProduct = value;
            }
        }
        
        /// <summary>
        /// A string version, not parsed here.
        /// </summary>
        public string TrialVersion {
            get {
                return _WebJsonSettings.TrialVersion;
            }
            set {
                _WebJsonSettings.TrialVersion = value;
            }
        }
        
        /// <summary>
        /// The lower-case name maps to the section's UcDateRangesRadioGroupIndex field; the index
        /// is stored with no range check.
        /// </summary>
        public int ucDateRangesRadioGroupIndex {
            get {
                return _WebJsonSettings.UcDateRangesRadioGroupIndex;
            }
            set {
                _WebJsonSettings.UcDateRangesRadioGroupIndex = value;
            }
        }
        
        /// <summary>
        /// Same section field as upcomingMaintenanceRenewals above, so both names read and write
        /// one value.
        /// </summary>
        public int UpcomingMaintenanceRenewals {
            get {
                return _WebJsonSettings.UpcomingMaintenanceRenewals;
            }
            set {
                _WebJsonSettings.UpcomingMaintenanceRenewals = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string UpdateLocation {
            get {
                return _WebJsonSettings.UpdateLocation;
            }
            set {
                _WebJsonSettings.UpdateLocation = value;
            }
        }
        
        /// <summary>
        /// Plain flag; the expiry dates keep their values whichever way it is set.
        /// </summary>
        public bool UseExpiry {
            get {
                return _WebJsonSettings.UseExpiry;
            }
            set {
                _WebJsonSettings.UseExpiry = value;
            }
        }
        
        /// <summary>
        /// Plain flag stored as given.
        /// </summary>
        public bool UseQuantity {
            get {
                return _WebJsonSettings.UseQuantity;
            }
            set {
                _WebJsonSettings.UseQuantity = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string UserName {
            get {
                return _WebJsonSettings.UserName;
            }
            set {
                _WebJsonSettings.UserName = value;
            }
        }
        
        /// <summary>
        /// A file path string stored as given.
        /// </summary>
        public string UserSettingsFile {
            get {
                return _WebJsonSettings.UserSettingsFile;
            }
            set {
                _WebJsonSettings.UserSettingsFile = value;
            }
        }
        
        /// <summary>
        /// Not checked as a URL; separate from HostedServerUrl and qlmPortalUrl.
        /// </summary>
        public string WebServiceUrl {
            get {
                return _WebJsonSettings.WebServiceUrl;
            }
            set {
                _WebJsonSettings.WebServiceUrl = value;
            }
        }
        
        /// <summary>
        /// Separate from smtpUserEmail and SmtpFrom.
        /// </summary>
        public string WebSiteEmailFromAddress {
            get {
                return _WebJsonSettings.WebSiteEmailFromAddress;
            }
            set {
                _WebJsonSettings.WebSiteEmailFromAddress = value;
            }
        }
        
        /// <summary>
        /// Stored as given.
        /// </summary>
        public string WebSiteEmailFromName {
            get {
                return _WebJsonSettings.WebSiteEmailFromName;
            }
            set {
                _WebJsonSettings.WebSiteEmailFromName = value;
            }
        }
    }
}

namespace QlmWeb {
    /// <summary>
    /// The console's JSON settings as QlmWeb's Settings facade sees them: the QlmWeb section of the
    /// one configuration that QlmUtils.QlmJsonSettingsManager keeps in its settings folder.
    /// </summary>
    internal static class QlmWebJsonConfig {
        
        /// <summary>
        /// Returns the manager's QlmWeb section; settingsFolder is not used, so every caller gets
        /// the same object whatever path it passes, and the Program.qlmPath handed in by Settings
        /// does not pick a file.
        /// </summary>
        public static QlmUtils.QlmWebJsonSettings Current(string settingsFolder) {
            return QlmUtils.QlmJsonSettingsManager.Instance.Settings.QlmWeb;
        }
        
        /// <summary>
        /// Saves the manager's whole configuration, not only the QlmWeb section; settingsFolder is
        /// ignored here as well.
        /// </summary>
        public static void Save(string settingsFolder) {
            QlmUtils.QlmJsonSettingsManager.Instance.Save();
        }
        
        /// <summary>
        /// Calls the manager's Reload and ignores settingsFolder. Settings works whether the QlmWeb
        /// object is replaced or updated in place, because it looks up the section again on each
        /// access.
        /// </summary>
        public static void Refresh(string settingsFolder) {
            QlmUtils.QlmJsonSettingsManager.Instance.Reload();
        }
    }
}
