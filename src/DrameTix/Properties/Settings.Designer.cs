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
            get { return global::QlmUtils.QlmJsonSettingsManager.Instance.Settings.QlmApp; }
        }

        private QlmUtils.QlmWebJsonSettings QlmWebServiceSettings
        {
            get { return global::QlmUtils.QlmJsonSettingsManager.Instance.Settings.QlmWeb; }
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
                return this.QlmApplicationSettings.ShowStartupWizard;
            }
            set {
                this.QlmApplicationSettings.ShowStartupWizard = value;
            }
        }
        
        public int startupWizardLicenseModel {
            get {
                return this.QlmApplicationSettings.StartupWizardLicenseModel;
            }
            set {
                this.QlmApplicationSettings.StartupWizardLicenseModel = value;
            }
        }
        
        public string licenseKey {
            get {
                return this.QlmApplicationSettings.LicenseKey;
            }
            set {
                this.QlmApplicationSettings.LicenseKey = value;
            }
        }
        
        public int startupWizardLanguage {
            get {
                return this.QlmApplicationSettings.StartupWizardLanguage;
            }
            set {
                this.QlmApplicationSettings.StartupWizardLanguage = value;
            }
        }
        
        public int starupWizardAppType {
            get {
                return this.QlmApplicationSettings.StarupWizardAppType;
            }
            set {
                this.QlmApplicationSettings.StarupWizardAppType = value;
            }
        }
        
        public string webServiceProfile {
            get {
                return this.QlmApplicationSettings.WebServiceProfile;
            }
            set {
                this.QlmApplicationSettings.WebServiceProfile = value;
            }
        }
        
        public bool connectToWSAtStartup {
            get {
                return this.QlmApplicationSettings.ConnectToWSAtStartup;
            }
            set {
                this.QlmApplicationSettings.ConnectToWSAtStartup = value;
            }
        }
        
        public string mainWindowGeometry {
            get {
                return this.QlmApplicationSettings.MainWindowGeometry;
            }
            set {
                this.QlmApplicationSettings.MainWindowGeometry = value;
            }
        }
        
        public string logFilename {
            get {
                return this.QlmApplicationSettings.LogFilename;
            }
            set {
                this.QlmApplicationSettings.LogFilename = value;
            }
        }
        
        public bool logToFile {
            get {
                return this.QlmApplicationSettings.LogToFile;
            }
            set {
                this.QlmApplicationSettings.LogToFile = value;
            }
        }
        
        public int logMaxSize {
            get {
                return this.QlmApplicationSettings.LogMaxSize;
            }
            set {
                this.QlmApplicationSettings.LogMaxSize = value;
            }
        }
        
        public bool logClearLogFile {
            get {
                return this.QlmApplicationSettings.LogClearLogFile;
            }
            set {
                this.QlmApplicationSettings.LogClearLogFile = value;
            }
        }
        
        public bool logToEventLog {
            get {
                return this.QlmApplicationSettings.LogToEventLog;
            }
            set {
                this.QlmApplicationSettings.LogToEventLog = value;
            }
        }
        
        public bool logErrors {
            get {
                return this.QlmApplicationSettings.LogErrors;
            }
            set {
                this.QlmApplicationSettings.LogErrors = value;
            }
        }
        
        public bool logWarnings {
            get {
                return this.QlmApplicationSettings.LogWarnings;
            }
            set {
                this.QlmApplicationSettings.LogWarnings = value;
            }
        }
        
        public bool logInformation {
            get {
                return this.QlmApplicationSettings.LogInformation;
            }
            set {
                this.QlmApplicationSettings.LogInformation = value;
            }
        }
        
        public bool useProxy {
            get {
                return this.QlmApplicationSettings.UseProxy;
            }
            set {
                this.QlmApplicationSettings.UseProxy = value;
            }
        }
        
        public string proxyUser {
            get {
                return this.QlmApplicationSettings.ProxyUser;
            }
            set {
                this.QlmApplicationSettings.ProxyUser = value;
            }
        }
        
        public string proxyDomain {
            get {
                return this.QlmApplicationSettings.ProxyDomain;
            }
            set {
                this.QlmApplicationSettings.ProxyDomain = value;
            }
        }
        
        public string proxyPwd {
            get {
                return this.QlmApplicationSettings.ProxyPwd;
            }
            set {
                this.QlmApplicationSettings.ProxyPwd = value;
            }
        }
        
        public bool useProxyHost {
            get {
                return this.QlmApplicationSettings.UseProxyHost;
            }
            set {
                this.QlmApplicationSettings.UseProxyHost = value;
            }
        }
        
        public string proxyHost {
            get {
                return this.QlmApplicationSettings.ProxyHost;
            }
            set {
                this.QlmApplicationSettings.ProxyHost = value;
            }
        }
        
        public string proxyPort {
            get {
                return this.QlmApplicationSettings.ProxyPort;
            }
            set {
                this.QlmApplicationSettings.ProxyPort = value;
            }
        }
        
        public string colorTheme {
            get {
                return this.QlmApplicationSettings.ColorTheme;
            }
            set {
                this.QlmApplicationSettings.ColorTheme = value;
            }
        }

        public string colorPalette
        {
            get {
                return this.QlmApplicationSettings.ColorPalette;
            }
            set {
                this.QlmApplicationSettings.ColorPalette = value;
            }
        }
        
        public bool colorThemeSelected {
            get {
                return this.QlmApplicationSettings.ColorThemeSelected;
            }
            set {
                this.QlmApplicationSettings.ColorThemeSelected = value;
            }
        }
        
        public string systemFontSize {
            get {
                return this.QlmWebServiceSettings.SystemFontSize;
            }
            set {
                this.QlmWebServiceSettings.SystemFontSize = value;
            }
        }
		
        public string systemFont {
            get {
                return this.QlmApplicationSettings.SystemFont;
            }
            set {
                this.QlmApplicationSettings.SystemFont = value;
            }
        }
		
        public string navBarSkin {
            get {
                return this.QlmApplicationSettings.NavBarSkin;
            }
            set {
                this.QlmApplicationSettings.NavBarSkin = value;
            }
        }
        
        public string ribbonSkin {
            get {
                return this.QlmApplicationSettings.RibbonSkin;
            }
            set {
                this.QlmApplicationSettings.RibbonSkin = value;
            }
        }
        
        public bool upgradeConfig {
            get {
                return this.QlmWebServiceSettings.UpgradeConfig;
            }
            set {
                this.QlmWebServiceSettings.UpgradeConfig = value;
            }
        }
        
        public bool upgradeDb {
            get {
                return this.QlmWebServiceSettings.UpgradeDb;
            }
            set {
                this.QlmWebServiceSettings.UpgradeDb = value;
            }
        }
        
        public bool enableBeta {
            get {
                return this.QlmWebServiceSettings.EnableBeta;
            }
            set {
                this.QlmWebServiceSettings.EnableBeta = value;
            }
        }
        
        public string engineVersion {
            get {
                return this.QlmWebServiceSettings.EngineVersion;
            }
            set {
                this.QlmWebServiceSettings.EngineVersion = value;
            }
        }
        
        public bool enableMultiByte {
            get {
                return this.QlmApplicationSettings.EnableMultiByte;
            }
            set {
                this.QlmApplicationSettings.EnableMultiByte = value;
            }
        }
        
        public string productsXmlFile {
            get {
                return this.QlmWebServiceSettings.ProductsXmlFile;
            }
            set {
                this.QlmWebServiceSettings.ProductsXmlFile = value;
            }
        }
        
        public bool allowEditEncryptionKeys {
            get {
                return this.QlmApplicationSettings.AllowEditEncryptionKeys;
            }
            set {
                this.QlmApplicationSettings.AllowEditEncryptionKeys = value;
            }
        }
        
        public int rsaBitStrength {
            get {
                return this.QlmApplicationSettings.RsaBitStrength;
            }
            set {
                this.QlmApplicationSettings.RsaBitStrength = value;
            }
        }
        
        public bool showCodeGeneratorWarning {
            get {
                return this.QlmApplicationSettings.ShowCodeGeneratorWarning;
            }
            set {
                this.QlmApplicationSettings.ShowCodeGeneratorWarning = value;
            }
        }
        
        public int releaseNotesFormat {
            get {
                return this.QlmApplicationSettings.ReleaseNotesFormat;
            }
            set {
                this.QlmApplicationSettings.ReleaseNotesFormat = value;
            }
        }
        
        public System.DateTime generateKeyDate {
            get {
                System.Nullable<System.DateTime> setting = this.QlmWebServiceSettings.GenerateKeyDate;
                return setting.HasValue ? setting.Value : System.DateTime.MinValue;
            }
            set {
                this.QlmWebServiceSettings.GenerateKeyDate = new System.Nullable<System.DateTime>(value);
            }
        }
        
        public int generateKeyDuration {
            get {
                return this.QlmWebServiceSettings.GenerateKeyDuration;
            }
            set {
                this.QlmWebServiceSettings.GenerateKeyDuration = value;
            }
        }
        
        public string generateKeyFeatures {
            get {
                return this.QlmWebServiceSettings.GenerateKeyFeatures;
            }
            set {
                this.QlmWebServiceSettings.GenerateKeyFeatures = value;
            }
        }
        
        public char generateKeyLicenseType {
            get {
                string value = this.QlmWebServiceSettings.GenerateKeyLicenseType;
                return (!string.IsNullOrEmpty(value) ? value[0] : 'T');
            }
            set {
                this.QlmWebServiceSettings.GenerateKeyLicenseType = value.ToString();
            }
        }
        
        public int generateKeyNumKeys {
            get {
                return this.QlmWebServiceSettings.GenerateKeyNumKeys;
            }
            set {
                this.QlmWebServiceSettings.GenerateKeyNumKeys = value;
            }
        }
        
        public string generateKeyProduct {
            get {
                return this.QlmWebServiceSettings.GenerateKeyProduct;
            }
            set {
                this.QlmWebServiceSettings.GenerateKeyProduct = value;
            }
        }
        
        public int generateKeySeats {
            get {
                return this.QlmWebServiceSettings.GenerateKeySeats;
            }
            set {
                this.QlmWebServiceSettings.GenerateKeySeats = value;
            }
        }
        
        public string generateKeyEngine {
            get {
                return this.QlmWebServiceSettings.GenerateKeyEngine;
            }
            set {
                this.QlmWebServiceSettings.GenerateKeyEngine = value;
            }
        }
        
        public bool showGenerateKeysTab {
            get {
                return this.QlmApplicationSettings.ShowGenerateKeysTab;
            }
            set {
                this.QlmApplicationSettings.ShowGenerateKeysTab = value;
            }
        }
        
        public bool doNotShowGenerateKeysWarning {
            get {
                return this.QlmApplicationSettings.DoNotShowGenerateKeysWarning;
            }
            set {
                this.QlmApplicationSettings.DoNotShowGenerateKeysWarning = value;
            }
        }
        
        public int splitterVerticalWizardPreviewPosition {
            get {
                return this.QlmApplicationSettings.SplitterVerticalWizardPreviewPosition;
            }
            set {
                this.QlmApplicationSettings.SplitterVerticalWizardPreviewPosition = value;
            }
        }
        
        public bool enableVisualStudioIntegration {
            get {
                return this.QlmApplicationSettings.EnableVisualStudioIntegration;
            }
            set {
                this.QlmApplicationSettings.EnableVisualStudioIntegration = value;
            }
        }
        
        public int analyticsLastDayFilter {
            get {
                return this.QlmApplicationSettings.AnalyticsLastDayFilter;
            }
            set {
                this.QlmApplicationSettings.AnalyticsLastDayFilter = value;
            }
        }
        
        public string analyticsLastDateFieldFilter {
            get {
                return this.QlmApplicationSettings.AnalyticsLastDateFieldFilter;
            }
            set {
                this.QlmApplicationSettings.AnalyticsLastDateFieldFilter = value;
            }
        }
        
        public string analyticsLastLicenseModel {
            get {
                return this.QlmApplicationSettings.AnalyticsLastLicenseModel;
            }
            set {
                this.QlmApplicationSettings.AnalyticsLastLicenseModel = value;
            }
        }
        
        public System.DateTime analyticsCustomDateFilterFrom {
            get {
                System.Nullable<System.DateTime> value = this.QlmApplicationSettings.AnalyticsCustomDateFilterFrom;
                return value.HasValue? value.Value : System.DateTime.MinValue;
            }
            set {
                this.QlmApplicationSettings.AnalyticsCustomDateFilterFrom = new System.Nullable<System.DateTime>(value);
            }
        }
        
        public System.DateTime analyticsCustomDateFilterTo {
            get {
                System.Nullable<System.DateTime> value = this.QlmApplicationSettings.AnalyticsCustomDateFilterTo;
                return value.HasValue? value.Value : System.DateTime.MinValue;
            }
            set {
                this.QlmApplicationSettings.AnalyticsCustomDateFilterTo = new System.Nullable<System.DateTime>(value);
            }
        }
        
        public int analyticsStartupTabPage {
            get {
                return this.QlmApplicationSettings.AnalyticsStartupTabPage;
            }
            set {
                this.QlmApplicationSettings.AnalyticsStartupTabPage = value;
            }
        }
        
        public int trialAnalyticsLastDayFilter {
            get {
                return this.QlmApplicationSettings.TrialAnalyticsLastDayFilter;
            }
            set {
                this.QlmApplicationSettings.TrialAnalyticsLastDayFilter = value;
            }
        }
        
        public string trialAnalyticsLastDateFieldFilter {
            get {
                return this.QlmApplicationSettings.TrialAnalyticsLastDateFieldFilter;
            }
            set {
                this.QlmApplicationSettings.TrialAnalyticsLastDateFieldFilter = value;
            }
        }
        
        public string trialAnalyticsProductFilter {
            get {
                return this.QlmApplicationSettings.TrialAnalyticsProductFilter;
            }
            set {
                this.QlmApplicationSettings.TrialAnalyticsProductFilter = value;
            }
        }
        
        public string lastWrappedAppFile {
            get {
                return this.QlmApplicationSettings.LastWrappedAppFile;
            }
            set {
                this.QlmApplicationSettings.LastWrappedAppFile = value;
            }
        }
        
        public string lastWrappedAppIconFile {
            get {
                return this.QlmApplicationSettings.LastWrappedAppIconFile;
            }
            set {
                this.QlmApplicationSettings.LastWrappedAppIconFile = value;
            }
        }
        
        public string lastWrappedDigitalCertificate {
            get {
                return this.QlmApplicationSettings.LastWrappedDigitalCertificate;
            }
            set {
                this.QlmApplicationSettings.LastWrappedDigitalCertificate = value;
            }
        }
        
        public string protectedAppWizardTargetFolder {
            get {
                return this.QlmApplicationSettings.ProtectedAppWizardTargetFolder;
            }
            set {
                this.QlmApplicationSettings.ProtectedAppWizardTargetFolder = value;
            }
        }
        
        public string protectedAppWizardSourceFolder {
            get {
                return this.QlmApplicationSettings.ProtectedAppWizardSourceFolder;
            }
            set {
                this.QlmApplicationSettings.ProtectedAppWizardSourceFolder = value;
            }
        }
        
        public string lastWrappedDigitalCertificateTimestampUrl {
            get {
                return this.QlmApplicationSettings.LastWrappedDigitalCertificateTimestampUrl;
            }
            set {
                this.QlmApplicationSettings.LastWrappedDigitalCertificateTimestampUrl = value;
            }
        }
        
        public string lastWrappedBitness {
            get {
                return this.QlmApplicationSettings.LastWrappedBitness;
            }
            set {
                this.QlmApplicationSettings.LastWrappedBitness = value;
            }
        }
        
        public string signToolPath {
            get {
                return this.QlmApplicationSettings.SignToolPath;
            }
            set {
                this.QlmApplicationSettings.SignToolPath = value;
            }
        }
        
        public bool enableClientLanguageDetection {
            get {
                return this.QlmApplicationSettings.EnableClientLanguageDetection;
            }
            set {
                this.QlmApplicationSettings.EnableClientLanguageDetection = value;
            }
        }
        
        public bool preventUserAccountsForMsAccess {
            get {
                return this.QlmApplicationSettings.PreventUserAccountsForMsAccess;
            }
            set {
                this.QlmApplicationSettings.PreventUserAccountsForMsAccess = value;
            }
        }
        
        public bool showNoneUserGroupInUserAccounts {
            get {
                return this.QlmWebServiceSettings.ShowNoneUserGroupInUserAccounts;
            }
            set {
                this.QlmWebServiceSettings.ShowNoneUserGroupInUserAccounts = value;
            }
        }
        
        public string AnalyticsReportOptions {
            get {
                return this.QlmApplicationSettings.AnalyticsReportOptions;
            }
            set {
                this.QlmApplicationSettings.AnalyticsReportOptions = value;
            }
        }
        
        public bool AskUserInfo {
            get {
                return this.QlmApplicationSettings.AskUserInfo;
            }
            set {
                this.QlmApplicationSettings.AskUserInfo = value;
            }
        }
        
        public bool AskUserLogging {
            get {
                return this.QlmApplicationSettings.AskUserLogging;
            }
            set {
                this.QlmApplicationSettings.AskUserLogging = value;
            }
        }
        
        public bool AskUserReason {
            get {
                return this.QlmApplicationSettings.AskUserReason;
            }
            set {
                this.QlmApplicationSettings.AskUserReason = value;
            }
        }
        
        public bool AssociateFiles {
            get {
                return this.QlmApplicationSettings.AssociateFiles;
            }
            set {
                this.QlmApplicationSettings.AssociateFiles = value;
            }
        }
        
        public int CommunicationTimeout {
            get {
                return this.QlmApplicationSettings.CommunicationTimeout;
            }
            set {
                this.QlmApplicationSettings.CommunicationTimeout = value;
            }
        }
        
        public string ConfigurationFile {
            get {
                return this.QlmApplicationSettings.ConfigurationFile;
            }
            set {
                this.QlmApplicationSettings.ConfigurationFile = value;
            }
        }
        
        public string DataPath {
            get {
                return this.QlmApplicationSettings.DataPath;
            }
            set {
                this.QlmApplicationSettings.DataPath = value;
            }
        }
        
        public int DefaultProductId {
            get {
                return this.QlmApplicationSettings.DefaultProductId;
            }
            set {
                this.QlmApplicationSettings.DefaultProductId = value;
            }
        }
        
        public string DefaultSkinName {
            get {
                return this.QlmApplicationSettings.DefaultSkinName;
            }
            set {
                this.QlmApplicationSettings.DefaultSkinName = value;
            }
        }
        
        public string DisplayMode {
            get {
                return this.QlmApplicationSettings.DisplayMode;
            }
            set {
                this.QlmApplicationSettings.DisplayMode = value;
            }
        }
        
        public int DisplayScale {
            get {
                return this.QlmApplicationSettings.DisplayScale;
            }
            set {
                this.QlmApplicationSettings.DisplayScale = value;
            }
        }
        
        public bool GeneralOption1 {
            get {
                return this.QlmApplicationSettings.GeneralOption1;
            }
            set {
                this.QlmApplicationSettings.GeneralOption1 = value;
            }
        }
        
        public bool GeneralOption2 {
            get {
                return this.QlmApplicationSettings.GeneralOption2;
            }
            set {
                this.QlmApplicationSettings.GeneralOption2 = value;
            }
        }
        
        public bool GeneralOption3 {
            get {
                return this.QlmApplicationSettings.GeneralOption3;
            }
            set {
                this.QlmApplicationSettings.GeneralOption3 = value;
            }
        }
        
        public bool GeneralOption4 {
            get {
                return this.QlmApplicationSettings.GeneralOption4;
            }
            set {
                this.QlmApplicationSettings.GeneralOption4 = value;
            }
        }
        
        public string LastSkinName {
            get {
                return this.QlmApplicationSettings.LastSkinName;
            }
            set {
                this.QlmApplicationSettings.LastSkinName = value;
            }
        }
        
        public string LegacySettings {
            get {
                return this.QlmApplicationSettings.LegacySettings;
            }
            set {
                this.QlmApplicationSettings.LegacySettings = value;
            }
        }
        
        public string LicenseServerUrl {
            get {
                return this.QlmApplicationSettings.LicenseServerUrl;
            }
            set {
                this.QlmApplicationSettings.LicenseServerUrl = value;
            }
        }
        
        public bool LimitLogSize {
            get {
                return this.QlmApplicationSettings.LimitLogSize;
            }
            set {
                this.QlmApplicationSettings.LimitLogSize = value;
            }
        }
        
        public string NoProxyHosts {
            get {
                return this.QlmApplicationSettings.NoProxyHosts;
            }
            set {
                this.QlmApplicationSettings.NoProxyHosts = value;
            }
        }
        
        public bool ShowActivationPage {
            get {
                return this.QlmApplicationSettings.ShowActivationPage;
            }
            set {
                this.QlmApplicationSettings.ShowActivationPage = value;
            }
        }
        
        public bool ShowReleaseNotes {
            get {
                return this.QlmApplicationSettings.ShowReleaseNotes;
            }
            set {
                this.QlmApplicationSettings.ShowReleaseNotes = value;
            }
        }
        
        public string SkinPalette {
            get {
                return this.QlmApplicationSettings.SkinPalette;
            }
            set {
                this.QlmApplicationSettings.SkinPalette = value;
            }
        }
        
        public bool UpgradeRequired {
            get {
                return this.QlmApplicationSettings.UpgradeRequired;
            }
            set {
                this.QlmApplicationSettings.UpgradeRequired = value;
            }
        }
        
        public bool UseCustomServer {
            get {
                return this.QlmApplicationSettings.UseCustomServer;
            }
            set {
                this.QlmApplicationSettings.UseCustomServer = value;
            }
        }
        
        public string ProxyTimeout {
            get {
                return this.QlmApplicationSettings.ProxyTimeout;
            }
            set {
                this.QlmApplicationSettings.ProxyTimeout = value;
            }
        }
        
        public string ProxyMode {
            get {
                return this.QlmApplicationSettings.ProxyMode;
            }
            set {
                this.QlmApplicationSettings.ProxyMode = value;
            }
        }
        
        /// <summary>Throws when a value entered on the preferences page cannot be used.</summary>
        public void Validate()
        {
            int port;
            if (!string.IsNullOrEmpty(this.proxyPort) && !(int.TryParse(this.proxyPort, out port) && port > 0 && port <= 65535))
            {
                throw new global::System.ArgumentException(nameof(this.proxyPort));
            }
        }
        
        public void Save()
        {
            global::QlmUtils.QlmJsonSettingsManager.Instance.Save();
        }

        public void Reload()
        {
            global::QlmUtils.QlmJsonSettingsManager.Instance.Reload();
        }

        public Settings() {
        }
    }
}
