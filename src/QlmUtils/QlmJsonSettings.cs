/*
 * Holds persisted settings as plain data with defaults. QlmJsonSettings is the root object: it
 * carries a version number, a modification timestamp and one section each for the application and
 * the web side, and QlmAppJsonSettings is the application section. No member does any work beyond
 * storing a value, so every default comes from an initializer that runs when an instance is
 * constructed. A reader that builds these objects with their parameterless constructors and then
 * assigns only the properties it finds keeps these defaults for everything else. Several string
 * defaults are fetched from StringTable at construction time rather than written as literals.
 */
using System;

namespace QlmUtils
{
    /// <summary>
    /// The parameterless constructor fills both sections with fresh instances, so a new root object
    /// has no null section until a caller assigns null, which the setters accept without a check.
    /// </summary>
    public class QlmJsonSettings
    {
        /// <summary>
        /// Being a const, this value is copied into calling code at compile time, so code in
        /// another assembly keeps the old number until it is rebuilt; SettingsVersion starts from
        /// it, so every new root object reports 2.
        /// </summary>
        public const int CurrentVersion = 2;

        /// <summary>
        /// Each root object gets its own section instances, so two settings objects share a QlmApp
        /// only if a caller assigns the same instance to both.
        /// </summary>
        public QlmAppJsonSettings QlmApp { get; set; } = new QlmAppJsonSettings();
        public QlmWebJsonSettings QlmWeb { get; set; } = new QlmWebJsonSettings();
        /// <summary>
        /// Only the default comes from CurrentVersion; any assigned value, such as 1, is stored
        /// unchanged and this class never raises it to the current number.
        /// </summary>
        public int SettingsVersion { get; set; } = CurrentVersion;
        /// <summary>
        /// DateTime.Now is read once per construction and gives local time, so a fresh object is
        /// stamped with the moment it was built; changing other properties leaves this value alone,
        /// so it moves only when a caller assigns it.
        /// </summary>
        public DateTime LastModified { get; set; } = DateTime.Now;        
    }

    /// <summary>
    /// Every setting here is a read-write property with a default; the ones with explicit backing
    /// fields behave exactly like the auto-properties, since their accessors only read and write
    /// the field.
    /// </summary>
    public class QlmAppJsonSettings
    {
        /// <summary>
        /// Field initializers run in declaration order on every construction, before any
        /// constructor body, so the StringTable lookups below also run each time this section is
        /// created just to be overwritten by loaded values.
        /// </summary>
        private bool _showStartupWizard                      = true;
        private int _startupWizardLicenseModel               = 1;
        private string _licenseKey                           = String.Empty;
        private int _startupWizardLanguage                   = 1;
        private int _starupWizardAppType                     = 1;
        private string _webServiceProfile                    = StringTable.GetString2(430482);
        private string _mainWindowGeometry                   = String.Empty;
        private string _logFilename                          = String.Empty;
        private bool   _connectToWSAtStartup                 = true;
        private bool _logToFile                              = false;
        private int  _logMaxSize                             = 512;
        private bool _logClearLogFile                        = false;
        private bool _logToEventLog                          = true;
        private bool _logErrors                              = true;
        private bool _logWarnings                            = true;
        private bool _logInformation                         = false;
        private string _proxyUser                            = String.Empty;
        private string _proxyDomain                          = String.Empty;
        private string _proxyPwd                             = String.Empty;
        private bool _useProxyHost                           = false;
        private string _proxyHost                            = String.Empty;
        private string _proxyPort                            = String.Empty;
        private string _colorTheme                           = StringTable.GetString2(436052);
        private string _colorPalette                         = StringTable.GetString2(436047);
        private string _systemFont                           = StringTable.GetString2(436011);
        private string _navBarSkin                           = StringTable.GetString2(440668);
        /// <summary>
        /// This uses the same lookup key as _navBarSkin above, so both skins start with the same
        /// string.
        /// </summary>
        private string _ribbonSkin                           = StringTable.GetString2(440668);
        private int _rsaBitStrength                          = 1024;
        private bool _showCodeGeneratorWarning               = true;
        private int _releaseNotesFormat                      = 1;
        private bool _showGenerateKeysTab                    = false;        
        private bool _enableVisualStudioIntegration          = true;
        /// <summary>
        /// Both analytics day filters start at -1 rather than 0; the class does not interpret the
        /// number, it only stores it.
        /// </summary>
        private int _analyticsLastDayFilter                  = -1;
        private string _analyticsLastDateFieldFilter         = StringTable.GetString2(440663);
        private string _analyticsLastLicenseModel            = StringTable.GetString2(440614);
        private int _trialAnalyticsLastDayFilter             = -1;
        private string _trialAnalyticsLastDateFieldFilter    = StringTable.GetString2(438638);
        private string _trialAnalyticsProductFilter          = string.Empty;
        private string _lastWrappedAppFile                   = string.Empty;
        private string _lastWrappedAppIconFile               = string.Empty;
        private string _lastWrappedDigitalCertificate        = string.Empty;
        private string _protectedAppWizardTargetFolder       = string.Empty;
        private string _protectedAppWizardSourceFolder       = string.Empty;
        private string _lastWrappedDigitalCertificateTimestampUrl = string.Empty;
        private string _lastWrappedBitness                   = StringTable.GetString2(445526);
        private string _signToolPath                         = StringTable.GetString2(451673);
        private bool _preventUserAccountsForMsAccess         = true;
        private int _splitterVerticalWizardPreviewPosition   = 700;
        private bool _enableClientLanguageDetection          = true;                  

        
        /// <summary>
        /// None of these setters validate input: a null string, a negative number or an
        /// out-of-range int is stored as given, so any checks must happen in the code that assigns
        /// or reads them.
        /// </summary>
        public bool ShowStartupWizard                        { get => _showStartupWizard; set => _showStartupWizard = value; }
        public int StartupWizardLicenseModel                 { get => _startupWizardLicenseModel; set => _startupWizardLicenseModel = value; }
        public string LicenseKey                             { get => _licenseKey; set => _licenseKey = value; }
        public int StartupWizardLanguage                     { get => _startupWizardLanguage; set => _startupWizardLanguage = value; }
        public int StarupWizardAppType                       { get => _starupWizardAppType; set => _starupWizardAppType = value; }
        public string WebServiceProfile                      { get => _webServiceProfile; set => _webServiceProfile = value; }

        public string MainWindowGeometry                     { get => _mainWindowGeometry; set => _mainWindowGeometry = value; }
       
        public string LogFilename                            { get => _logFilename; set => _logFilename = value; }
        public bool ConnectToWSAtStartup                     { get => _connectToWSAtStartup; set => _connectToWSAtStartup = value; }
        public bool LogToFile                                { get => _logToFile; set => _logToFile = value; }
        public int LogMaxSize                                { get => _logMaxSize; set => _logMaxSize = value; }
        public bool LogClearLogFile                          { get => _logClearLogFile; set => _logClearLogFile = value; }
        public bool LogToEventLog                            { get => _logToEventLog; set => _logToEventLog = value; }
        public bool LogErrors                                { get => _logErrors; set => _logErrors = value; }
        public bool LogWarnings                              { get => _logWarnings; set => _logWarnings = value; }
        public bool LogInformation                           { get => _logInformation; set => _logInformation = value; }
        /// <summary>
        /// UseProxy is a separate auto-property from UseProxyHost; both start false and nothing
        /// here keeps them consistent, so setting one leaves the other unchanged.
        /// </summary>
        public bool UseProxy { get; set; } = false;
        public string ProxyUser { get => _proxyUser; set => _proxyUser = value; }
        public string ProxyDomain { get => _proxyDomain; set => _proxyDomain = value; }
        public string ProxyPwd { get => _proxyPwd; set => _proxyPwd = value; }
        public bool UseProxyHost { get => _useProxyHost; set => _useProxyHost = value; }
        public string ProxyHost { get => _proxyHost; set => _proxyHost = value; }
        public string ProxyPort { get => _proxyPort; set => _proxyPort = value; }        
        public string ColorTheme { get => _colorTheme; set => _colorTheme = value; }
        public string ColorPalette { get => _colorPalette; set => _colorPalette = value; }
        /// <summary>
        /// This flag starts false independently of ColorTheme and ColorPalette, which already hold
        /// looked-up defaults; assigning a theme or palette does not change it.
        /// </summary>
        public bool ColorThemeSelected { get; set; } = false;
       
        public string SystemFont { get => _systemFont; set => _systemFont = value; }

        public string NavBarSkin { get => _navBarSkin; set => _navBarSkin = value; }
        public string RibbonSkin { get => _ribbonSkin; set => _ribbonSkin = value; }               
        public bool EnableMultiByte { get; set; } = false;
        public bool AllowEditEncryptionKeys                 { get; set; } = false;
        public int RsaBitStrength                           { get => _rsaBitStrength; set => _rsaBitStrength = value; }
        public bool ShowCodeGeneratorWarning                { get => _showCodeGeneratorWarning; set => _showCodeGeneratorWarning = value; }
        public int ReleaseNotesFormat                       { get => _releaseNotesFormat; set => _releaseNotesFormat = value; }
        public bool ShowGenerateKeysTab                     { get => _showGenerateKeysTab; set => _showGenerateKeysTab = value; }
        public bool DoNotShowGenerateKeysWarning            { get; set; } = false;
        public bool EnableVisualStudioIntegration           { get => _enableVisualStudioIntegration; set => _enableVisualStudioIntegration = value; }
        public int AnalyticsLastDayFilter                   { get => _analyticsLastDayFilter; set => _analyticsLastDayFilter = value; }
        public string AnalyticsLastDateFieldFilter          { get => _analyticsLastDateFieldFilter; set => _analyticsLastDateFieldFilter = value; }
        public string AnalyticsLastLicenseModel             { get => _analyticsLastLicenseModel; set => _analyticsLastLicenseModel = value; }
        /// <summary>
        /// new DateTime?() is a nullable with no value, so both bounds start as null and HasValue
        /// stays false until a date is assigned.
        /// </summary>
        public DateTime? AnalyticsCustomDateFilterFrom      { get; set; } = new DateTime?();
        public DateTime? AnalyticsCustomDateFilterTo        { get; set; } = new DateTime?();
        public int AnalyticsStartupTabPage                  { get; set; } = 0;
        public int TrialAnalyticsLastDayFilter              { get => _trialAnalyticsLastDayFilter; set => _trialAnalyticsLastDayFilter = value; }
        public string TrialAnalyticsLastDateFieldFilter     { get => _trialAnalyticsLastDateFieldFilter; set => _trialAnalyticsLastDateFieldFilter = value; }
        public string TrialAnalyticsProductFilter           { get => _trialAnalyticsProductFilter; set => _trialAnalyticsProductFilter = value; }
        public string LastWrappedAppFile                    { get => _lastWrappedAppFile; set => _lastWrappedAppFile = value; }
        public string LastWrappedAppIconFile                { get => _lastWrappedAppIconFile; set => _lastWrappedAppIconFile = value; }
        public string LastWrappedDigitalCertificate         { get => _lastWrappedDigitalCertificate; set => _lastWrappedDigitalCertificate = value; }        
        public string ProtectedAppWizardTargetFolder        { get => _protectedAppWizardTargetFolder; set => _protectedAppWizardTargetFolder = value; }
        public string ProtectedAppWizardSourceFolder        { get => _protectedAppWizardSourceFolder; set => _protectedAppWizardSourceFolder = value; }

        public string LastWrappedDigitalCertificateTimestampUrl { get => _lastWrappedDigitalCertificateTimestampUrl; set => _lastWrappedDigitalCertificateTimestampUrl = value; }
        /// <summary>
        /// LastWrappedBitness and SignToolPath take StringTable defaults, while the other wrapping
        /// and certificate fields above start empty.
        /// </summary>
        public string LastWrappedBitness                    { get => _lastWrappedBitness; set => _lastWrappedBitness = value; }
        public string SignToolPath { get => _signToolPath; set => _signToolPath = value; }
        public bool PreventUserAccountsForMsAccess          { get => _preventUserAccountsForMsAccess; set => _preventUserAccountsForMsAccess = value; }
        public int SplitterVerticalWizardPreviewPosition    { get => _splitterVerticalWizardPreviewPosition; set => _splitterVerticalWizardPreviewPosition = value; }
        public bool EnableClientLanguageDetection { get => _enableClientLanguageDetection; set => _enableClientLanguageDetection = value; }
        /// <summary>The user's language and country, set by the settings upgrade from version 1.</summary>
        public string Language { get; set; } = String.Empty;
        /// <summary>
        /// Language and Country both start empty, so a reader sees an empty string, not null, for
        /// any section where neither has been assigned.
        /// </summary>
        public string Country { get; set; } = String.Empty;
        // Console settings read and written through DrameTix.Properties.Settings.
        public string ProxyTimeout { get; set; } = String.Empty;
        public string ProxyMode { get; set; } = String.Empty;
        public string AnalyticsReportOptions { get; set; } = String.Empty;
        public bool AskUserInfo { get; set; } = false;
        public bool AskUserLogging { get; set; } = false;
        public bool AskUserReason { get; set; } = false;
        public bool AssociateFiles { get; set; } = false;
        /// <summary>
        /// CommunicationTimeout and DisplayScale are the only ints in this block with nonzero
        /// defaults, 30 and 100; DefaultProductId starts at 0.
        /// </summary>
        public int CommunicationTimeout { get; set; } = 30;
        public string ConfigurationFile { get; set; } = String.Empty;
        public string DataPath { get; set; } = String.Empty;
        public int DefaultProductId { get; set; } = 0;
        /// <summary>
        /// DefaultSkinName, LastSkinName and SkinPalette start empty and are not linked to
        /// NavBarSkin, RibbonSkin or ColorPalette above, so changing one set leaves the other as it
        /// was.
        /// </summary>
        public string DefaultSkinName { get; set; } = String.Empty;
        public string DisplayMode { get; set; } = String.Empty;
        public int DisplayScale { get; set; } = 100;
        public bool GeneralOption1 { get; set; } = false;
        public bool GeneralOption2 { get; set; } = false;
        public bool GeneralOption3 { get; set; } = false;
        public bool GeneralOption4 { get; set; } = false;
        public string LastSkinName { get; set; } = String.Empty;
        public string LegacySettings { get; set; } = String.Empty;
        public string LicenseServerUrl { get; set; } = String.Empty;
        public bool LimitLogSize { get; set; } = false;
        public string NoProxyHosts { get; set; } = String.Empty;
        public bool ShowActivationPage { get; set; } = true;
        public bool ShowReleaseNotes { get; set; } = false;
        public string SkinPalette { get; set; } = String.Empty;
        /// <summary>
        /// UpgradeRequired and ShowActivationPage are the only flags in this block that start true,
        /// so a freshly constructed section reports both as set until a caller clears them.
        /// </summary>
        public bool UpgradeRequired { get; set; } = true;
        public bool UseCustomServer { get; set; } = false;
    }
}
