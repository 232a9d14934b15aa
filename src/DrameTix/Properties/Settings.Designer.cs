namespace DrameTix.Properties {
    
    
    public sealed class Settings {
        
        private static readonly Settings defaultInstance = new Settings();
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        private QlmUtils.QlmAppJsonSettings QlmApplicationSettings
        {
            get { return global::QlmUtils.BelnoToJsonSettings.Current.Settings.AppSettings; }
        }

        private QlmUtils.QlmWebJsonSettings QlmWebServiceSettings
        {
            get { return global::QlmUtils.BelnoToJsonSettings.Current.Settings.WebSettings; }
        }

        public static Settings Synchronized(global::System.Configuration.SettingsBase settings) {
            return defaultInstance;
        }

        public static explicit operator global::System.Configuration.ApplicationSettingsBase(Settings s) {
            return null;
        }

        public void Upgrade() {
        }

        public bool showStartupWizard {
            get {
                return this.QlmApplicationSettings.showStartupWizard;
            }
            set {
                this.QlmApplicationSettings.showStartupWizard = value;
            }
        }
        
        public int startupWizardLicenseModel {
            get {
                return this.QlmApplicationSettings.startupWizardLicenseModel;
            }
            set {
                this.QlmApplicationSettings.startupWizardLicenseModel = value;
            }
        }
        
        public string licenseKey {
            get {
                return this.QlmApplicationSettings.licenseKey;
            }
            set {
                this.QlmApplicationSettings.licenseKey = value;
            }
        }
        
        public int startupWizardLanguage {
            get {
                return this.QlmApplicationSettings.startupWizardLanguage;
            }
            set {
                this.QlmApplicationSettings.startupWizardLanguage = value;
            }
        }
        
        public int starupWizardAppType {
            get {
                return this.QlmApplicationSettings.starupWizardAppType;
            }
            set {
                this.QlmApplicationSettings.starupWizardAppType = value;
            }
        }
        
        public string webServiceProfile {
            get {
                return this.QlmApplicationSettings.webServiceProfile;
            }
            set {
                this.QlmApplicationSettings.webServiceProfile = value;
            }
        }
        
        public bool connectToWSAtStartup {
            get {
                return this.QlmApplicationSettings.connectToWSAtStartup;
            }
            set {
                this.QlmApplicationSettings.connectToWSAtStartup = value;
            }
        }
        
        public string mainWindowGeometry {
            get {
                return this.QlmApplicationSettings.mainWindowGeometry;
            }
            set {
                this.QlmApplicationSettings.mainWindowGeometry = value;
            }
        }
        
        public string logFilename {
            get {
                return this.QlmApplicationSettings.logFilename;
            }
            set {
                this.QlmApplicationSettings.logFilename = value;
            }
        }
        
        public bool logToFile {
            get {
                return this.QlmApplicationSettings.logToFile;
            }
            set {
                this.QlmApplicationSettings.logToFile = value;
            }
        }
        
        public int logMaxSize {
            get {
                return this.QlmApplicationSettings.logMaxSize;
            }
            set {
                this.QlmApplicationSettings.logMaxSize = value;
            }
        }
        
        public bool logClearLogFile {
            get {
                return this.QlmApplicationSettings.logClearLogFile;
            }
            set {
                this.QlmApplicationSettings.logClearLogFile = value;
            }
        }
        
        public bool logToEventLog {
            get {
                return this.QlmApplicationSettings.logToEventLog;
            }
            set {
                this.QlmApplicationSettings.logToEventLog = value;
            }
        }
        
        public bool logErrors {
            get {
                return this.QlmApplicationSettings.logErrors;
            }
            set {
                this.QlmApplicationSettings.logErrors = value;
            }
        }
        
        public bool logWarnings {
            get {
                return this.QlmApplicationSettings.logWarnings;
            }
            set {
                this.QlmApplicationSettings.logWarnings = value;
            }
        }
        
        public bool logInformation {
            get {
                return this.QlmApplicationSettings.logInformation;
            }
            set {
                this.QlmApplicationSettings.logInformation = value;
            }
        }
        
        public bool useProxy {
            get {
                return this.QlmApplicationSettings.useProxy;
            }
            set {
                this.QlmApplicationSettings.useProxy = value;
            }
        }
        
        public string proxyUser {
            get {
                return this.QlmApplicationSettings.proxyUser;
            }
            set {
                this.QlmApplicationSettings.proxyUser = value;
            }
        }
        
        public string proxyDomain {
            get {
                return this.QlmApplicationSettings.proxyDomain;
            }
            set {
                this.QlmApplicationSettings.proxyDomain = value;
            }
        }
        
        public string proxyPwd {
            get {
                return this.QlmApplicationSettings.proxyPwd;
            }
            set {
                this.QlmApplicationSettings.proxyPwd = value;
            }
        }
        
        public bool useProxyHost {
            get {
                return this.QlmApplicationSettings.useProxyHost;
            }
            set {
                this.QlmApplicationSettings.useProxyHost = value;
            }
        }
        
        public string proxyHost {
            get {
                return this.QlmApplicationSettings.proxyHost;
            }
            set {
                this.QlmApplicationSettings.proxyHost = value;
            }
        }
        
        public string proxyPort {
            get {
                return this.QlmApplicationSettings.proxyPort;
            }
            set {
                this.QlmApplicationSettings.proxyPort = value;
            }
        }
        
        public string colorTheme {
            get {
                return this.QlmApplicationSettings.colorTheme;
            }
            set {
                this.QlmApplicationSettings.colorTheme = value;
            }
        }

        public string colorPalette
        {
            get {
                return this.QlmApplicationSettings.colorPalette;
            }
            set {
                this.QlmApplicationSettings.colorPalette = value;
            }
        }
        
        public bool colorThemeSelected {
            get {
                return this.QlmApplicationSettings.colorThemeSelected;
            }
            set {
                this.QlmApplicationSettings.colorThemeSelected = value;
            }
        }
        
        public string systemFontSize {
            get {
                return this.QlmWebServiceSettings.systemFontSize;
            }
            set {
                this.QlmWebServiceSettings.systemFontSize = value;
            }
        }
		
        public string systemFont {
            get {
                return this.QlmApplicationSettings.systemFont;
            }
            set {
                this.QlmApplicationSettings.systemFont = value;
            }
        }
		
        public string navBarSkin {
            get {
                return this.QlmApplicationSettings.navBarSkin;
            }
            set {
                this.QlmApplicationSettings.navBarSkin = value;
            }
        }
        
        public string ribbonSkin {
            get {
                return this.QlmApplicationSettings.ribbonSkin;
            }
            set {
                this.QlmApplicationSettings.ribbonSkin = value;
            }
        }
        
        public bool upgradeConfig {
            get {
                return this.QlmWebServiceSettings.upgradeConfig;
            }
            set {
                this.QlmWebServiceSettings.upgradeConfig = value;
            }
        }
        
        public bool upgradeDb {
            get {
                return this.QlmWebServiceSettings.upgradeDb;
            }
            set {
                this.QlmWebServiceSettings.upgradeDb = value;
            }
        }
        
        public bool enableBeta {
            get {
                return this.QlmWebServiceSettings.enableBeta;
            }
            set {
                this.QlmWebServiceSettings.enableBeta = value;
            }
        }
        
        public string engineVersion {
            get {
                return this.QlmWebServiceSettings.engineVersion;
            }
            set {
                this.QlmWebServiceSettings.engineVersion = value;
            }
        }
        
        public bool enableMultiByte {
            get {
                return this.QlmApplicationSettings.enableMultiByte;
            }
            set {
                this.QlmApplicationSettings.enableMultiByte = value;
            }
        }
        
        public string productsXmlFile {
            get {
                return this.QlmWebServiceSettings.productsXmlFile;
            }
            set {
                this.QlmWebServiceSettings.productsXmlFile = value;
            }
        }
        
        public bool allowEditEncryptionKeys {
            get {
                return this.QlmApplicationSettings.allowEditEncryptionKeys;
            }
            set {
                this.QlmApplicationSettings.allowEditEncryptionKeys = value;
            }
        }
        
        public int rsaBitStrength {
            get {
                return this.QlmApplicationSettings.rsaBitStrength;
            }
            set {
                this.QlmApplicationSettings.rsaBitStrength = value;
            }
        }
        
        public bool showCodeGeneratorWarning {
            get {
                return this.QlmApplicationSettings.showCodeGeneratorWarning;
            }
            set {
                this.QlmApplicationSettings.showCodeGeneratorWarning = value;
            }
        }
        
        public int releaseNotesFormat {
            get {
                return this.QlmApplicationSettings.releaseNotesFormat;
            }
            set {
                this.QlmApplicationSettings.releaseNotesFormat = value;
            }
        }
        
        public System.DateTime generateKeyDate {
            get {
                System.Nullable<System.DateTime> setting = this.QlmWebServiceSettings.generateKeyDate;
                return setting.HasValue ? setting.Value : System.DateTime.MinValue;
            }
            set {
                this.QlmWebServiceSettings.generateKeyDate = new System.Nullable<System.DateTime>(value);
            }
        }
        
        public int generateKeyDuration {
            get {
                return this.QlmWebServiceSettings.generateKeyDuration;
            }
            set {
                this.QlmWebServiceSettings.generateKeyDuration = value;
            }
        }
        
        public string generateKeyFeatures {
            get {
                return this.QlmWebServiceSettings.generateKeyFeatures;
            }
            set {
                this.QlmWebServiceSettings.generateKeyFeatures = value;
            }
        }
        
        public char generateKeyLicenseType {
            get {
                string value = this.QlmWebServiceSettings.generateKeyLicenseType;
                return (!string.IsNullOrEmpty(value) ? value[0] : 'T');
            }
            set {
                this.QlmWebServiceSettings.generateKeyLicenseType = value.ToString();
            }
        }
        
        public int generateKeyNumKeys {
            get {
                return this.QlmWebServiceSettings.generateKeyNumKeys;
            }
            set {
                this.QlmWebServiceSettings.generateKeyNumKeys = value;
            }
        }
        
        public string generateKeyProduct {
            get {
                return this.QlmWebServiceSettings.generateKeyProduct;
            }
            set {
                this.QlmWebServiceSettings.generateKeyProduct = value;
            }
        }
        
        public int generateKeySeats {
            get {
                return this.QlmWebServiceSettings.generateKeySeats;
            }
            set {
                this.QlmWebServiceSettings.generateKeySeats = value;
            }
        }
        
        public string generateKeyEngine {
            get {
                return this.QlmWebServiceSettings.generateKeyEngine;
            }
            set {
                this.QlmWebServiceSettings.generateKeyEngine = value;
            }
        }
        
        public bool showGenerateKeysTab {
            get {
                return this.QlmApplicationSettings.showGenerateKeysTab;
            }
            set {
                this.QlmApplicationSettings.showGenerateKeysTab = value;
            }
        }
        
        public bool doNotShowGenerateKeysWarning {
            get {
                return this.QlmApplicationSettings.doNotShowGenerateKeysWarning;
            }
            set {
                this.QlmApplicationSettings.doNotShowGenerateKeysWarning = value;
            }
        }
        
        public int splitterVerticalWizardPreviewPosition {
            get {
                return this.QlmApplicationSettings.splitterVerticalWizardPreviewPosition;
            }
            set {
                this.QlmApplicationSettings.splitterVerticalWizardPreviewPosition = value;
            }
        }
        
        public bool enableVisualStudioIntegration {
            get {
                return this.QlmApplicationSettings.enableVisualStudioIntegration;
            }
            set {
                this.QlmApplicationSettings.enableVisualStudioIntegration = value;
            }
        }
        
        public int analyticsLastDayFilter {
            get {
                return this.QlmApplicationSettings.analyticsLastDayFilter;
            }
            set {
                this.QlmApplicationSettings.analyticsLastDayFilter = value;
            }
        }
        
        public string analyticsLastDateFieldFilter {
            get {
                return this.QlmApplicationSettings.analyticsLastDateFieldFilter;
            }
            set {
                this.QlmApplicationSettings.analyticsLastDateFieldFilter = value;
            }
        }
        
        public string analyticsLastLicenseModel {
            get {
                return this.QlmApplicationSettings.analyticsLastLicenseModel;
            }
            set {
                this.QlmApplicationSettings.analyticsLastLicenseModel = value;
            }
        }
        
        public System.DateTime analyticsCustomDateFilterFrom {
            get {
                System.Nullable<System.DateTime> value = this.QlmApplicationSettings.analyticsCustomDateFilterFrom;
                return value.HasValue? value.Value : System.DateTime.MinValue;
            }
            set {
                this.QlmApplicationSettings.analyticsCustomDateFilterFrom = new System.Nullable<System.DateTime>(value);
            }
        }
        
        public System.DateTime analyticsCustomDateFilterTo {
            get {
                System.Nullable<System.DateTime> value = this.QlmApplicationSettings.analyticsCustomDateFilterTo;
                return value.HasValue? value.Value : System.DateTime.MinValue;
            }
            set {
                this.QlmApplicationSettings.analyticsCustomDateFilterTo = new System.Nullable<System.DateTime>(value);
            }
        }
        
        public int analyticsStartupTabPage {
            get {
                return this.QlmApplicationSettings.analyticsStartupTabPage;
            }
            set {
                this.QlmApplicationSettings.analyticsStartupTabPage = value;
            }
        }
        
        public int trialAnalyticsLastDayFilter {
            get {
                return this.QlmApplicationSettings.trialAnalyticsLastDayFilter;
            }
            set {
                this.QlmApplicationSettings.trialAnalyticsLastDayFilter = value;
            }
        }
        
        public string trialAnalyticsLastDateFieldFilter {
            get {
                return this.QlmApplicationSettings.trialAnalyticsLastDateFieldFilter;
            }
            set {
                this.QlmApplicationSettings.trialAnalyticsLastDateFieldFilter = value;
            }
        }
        
        public string trialAnalyticsProductFilter {
            get {
                return this.QlmApplicationSettings.trialAnalyticsProductFilter;
            }
            set {
                this.QlmApplicationSettings.trialAnalyticsProductFilter = value;
            }
        }
        
        public string lastWrappedAppFile {
            get {
                return this.QlmApplicationSettings.lastWrappedAppFile;
            }
            set {
                this.QlmApplicationSettings.lastWrappedAppFile = value;
            }
        }
        
        public string lastWrappedAppIconFile {
            get {
                return this.QlmApplicationSettings.lastWrappedAppIconFile;
            }
            set {
                this.QlmApplicationSettings.lastWrappedAppIconFile = value;
            }
        }
        
        public string lastWrappedDigitalCertificate {
            get {
                return this.QlmApplicationSettings.lastWrappedDigitalCertificate;
            }
            set {
                this.QlmApplicationSettings.lastWrappedDigitalCertificate = value;
            }
        }
        
        public string protectedAppWizardTargetFolder {
            get {
                return this.QlmApplicationSettings.protectedAppWizardTargetFolder;
            }
            set {
                this.QlmApplicationSettings.protectedAppWizardTargetFolder = value;
            }
        }
        
        public string protectedAppWizardSourceFolder {
            get {
                return this.QlmApplicationSettings.protectedAppWizardSourceFolder;
            }
            set {
                this.QlmApplicationSettings.protectedAppWizardSourceFolder = value;
            }
        }
        
        public string lastWrappedDigitalCertificateTimestampUrl {
            get {
                return this.QlmApplicationSettings.lastWrappedDigitalCertificateTimestampUrl;
            }
            set {
                this.QlmApplicationSettings.lastWrappedDigitalCertificateTimestampUrl = value;
            }
        }
        
        public string lastWrappedBitness {
            get {
                return this.QlmApplicationSettings.lastWrappedBitness;
            }
            set {
                this.QlmApplicationSettings.lastWrappedBitness = value;
            }
        }
        
        public string signToolPath {
            get {
                return this.QlmApplicationSettings.signToolPath;
            }
            set {
                this.QlmApplicationSettings.signToolPath = value;
            }
        }
        
        public bool enableClientLanguageDetection {
            get {
                return this.QlmApplicationSettings.enableClientLanguageDetection;
            }
            set {
                this.QlmApplicationSettings.enableClientLanguageDetection = value;
            }
        }
        
        public bool preventUserAccountsForMsAccess {
            get {
                return this.QlmApplicationSettings.preventUserAccountsForMsAccess;
            }
            set {
                this.QlmApplicationSettings.preventUserAccountsForMsAccess = value;
            }
        }
        
        public bool showNoneUserGroupInUserAccounts {
            get {
                return this.QlmWebServiceSettings.showNoneUserGroupInUserAccounts;
            }
            set {
                this.QlmWebServiceSettings.showNoneUserGroupInUserAccounts = value;
            }
        }
        
        public void Save()
        {
            global::QlmUtils.BelnoToJsonSettings.Current.Save();
        }

        public void Reload()
        {
            global::QlmUtils.BelnoToJsonSettings.Current.Reload();
        }

        public Settings() {
        }
    }
}
