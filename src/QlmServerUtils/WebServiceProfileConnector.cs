namespace QlmServerUtils
{
    /// <summary>
    /// The web service connector settings of a profile, as WebServiceProfileMgr reads and writes
    /// them in the WSConnectors file: one WSConnector element a profile, one attribute a field.
    /// </summary>
    public partial class WebServiceProfile
    {
        public const string WSCONNECTORFILENAME = "WSConnectors.xml";
        public const string WSCONNECTOR_ELEMENT = "WSConnectors";
        public const string WSCONNECTORS_NAME = "WSConnector";
        /// <summary>
        /// Selects every connector element directly under the root, "/WSConnectors/WSConnector".
        /// The root takes WSCONNECTOR_ELEMENT ("WSConnectors") and each profile element takes
        /// WSCONNECTORS_NAME ("WSConnector"), the reverse of what the constant names suggest.
        /// </summary>
        public const string WSCONNECTORS_XPATH = "/" + WSCONNECTOR_ELEMENT + "/" + WSCONNECTORS_NAME;
        public const string WSCONNECTOR_XML_DECLARATION_NAME = "xml";
        /// <summary>
        /// Declaration body written at the head of the connectors file: XML 1.0 in UTF-8.
        /// </summary>
        public const string WSCONNECTOR_XML_DECLARATION_TEXT = "version=\"1.0\" encoding=\"utf-8\"";
        public const string WSCONNECTOR_UDATE_FIELD = "UDate";
        /// <summary>
        /// Uses a 24-hour clock to the second with no time zone. Because the widths are fixed, two
        /// values in this format sort as text in time order.
        /// </summary>
        public const string WSCONNECTOR_UDATE_FORMAT = "yyyy-MM-dd HH:mm:ss";
        public const string WSCONNECTORS_GLOBAL_FOLDER = "GlobalImagesFolder";
        public const string WSCONNECTORS_TABLE_EMBEDDED_RESOURCES_FOLDER = "TableEmbeddedResourcesFolder";

        /// <summary>
        /// Each value is an attribute name in the connectors file. Renaming one changes what is
        /// looked up, while files already written keep the old name.
        /// </summary>
        public const string WSCONNECTORS_FIELD_NAME = "Name";
        public const string WSCONNECTORS_FIELD_PROFILEID = "ProfileID";
        public const string WSCONNECTORS_FIELD_BASEURL = "BaseURL";
        public const string WSCONNECTORS_FIELD_EWSBASEURL = "EWSBaseURL";
        public const string WSCONNECTORS_FIELD_HIDERETAILID = "HideRetailID";
        public const string WSCONNECTORS_FIELD_DBCONNSTRING = "DBConnectionString";
        public const string WSCONNECTORS_FIELD_DBPROVIDERTYPE = "DBProviderType";
        public const string WSCONNECTORS_FIELD_DBLOFITABLE = "DBLofiTable";
        public const string WSCONNECTORS_FIELD_DBPASSWORD = "DBPassword";
        public const string WSCONNECTORS_FIELD_DBENGINE = "DBEngine";
        public const string WSCONNECTORS_FIELD_DBDATEFIELDFORMAT = "DBDateFieldFormat";
        public const string WSCONNECTORS_FIELD_DBDATETIMEFORMAT = "DBDateTimeFormat";
        public const string WSCONNECTORS_FIELD_DBDATEVALUEFORMAT = "DBDateValueFormat";
        public const string WSCONNECTORS_FIELD_DBCOMMANDTIMEOUT = "DBCommandTimeout";
        public const string WSCONNECTORS_FIELD_TABLE_IMAGE_FEATURE = "TableImageFeature";
        public const string WSCONNECTORS_FIELD_TABLE_IMAGE_FEATURE_VALUE = "TableImageFeatureValue";
        public const string WSCONNECTOR_FIELD_PRODUCTSFILEPATH = "ProductsFilePath";
        public const string WSCONNECTOR_FIELD_QUERIESFILEPATH = "QueriesFilePath";
        public const string WSCONNECTORS_FIELD_EMAILTEMPLATE_FOLDER = "EmailTemplateFolder";
        public const string WSCONNECTORS_FIELD_SMTPSERVER = "SmtpServer";
        public const string WSCONNECTORS_FIELD_SMTPFROM = "SmtpFrom";
        public const string WSCONNECTORS_FIELD_SMTPUSERNAME = "SmtpUsername";
        public const string WSCONNECTORS_FIELD_SMTPPASSWORD = "SmtpPassword";
        public const string WSCONNECTORS_FIELD_SMTPPORT = "SmtpPort";
        public const string WSCONNECTORS_FIELD_SMTPUSESSL = "SmtpUseSSL";
        public const string WSCONNECTORS_FIELD_PROFILEPATH = "ProfilePath";
        public const string WSCONNECTORS_FIELD_COMPANYNAME = "CompanyName";
        public const string WSCONNECTORS_FIELD_COMPANYEMAIL = "CompanyEmail";
        public const string WSCONNECTORS_FIELD_COMPANYURL = "CompanyURL";
        public const string WSCONNECTORS_FIELD_SUPPORTEMAIL = "SupportEmail";
        public const string WSCONNECTORS_FIELD_SALESEMAIL = "SalesEmail";
        public const string WSCONNECTORS_FIELD_WEBAUTHENTICATION = "WebAuthentication";
        public const string WSCONNECTORS_FIELD_WAUSERNAME = "WAUsername";
        public const string WSCONNECTORS_FIELD_WAPASSWORD = "WAPassword";
        public const string WSCONNECTORS_FIELD_WASECRETKEY = "WASecretKey";
        public const string WSCONNECTORS_FIELD_WALOGIN_TIME_WINDOW_IN_MINUTES = "WALoginTimeWindowInMinutes";
        public const string WSCONNECTORS_FIELD_WAAUTH_TICKET_TIMEOUT_IN_SECONDS = "WAAuthTicketTimeOutInSeconds";

        /// <summary>
        /// Default file names, given without a folder.
        /// </summary>
        public const string DEFAULT_PRODUCTS_FILEPATH = "products.xml";
        public const string DEFAULT_EMBEDED_QUERIES_FILEPATH = "queries.xml";
        public const string DEFAULT_QUERIES_FILE_PREFIX = "queries.";
        public const string DEFAULT_EMAIL_TEMPLATE_FOLDER = "EmailTemplates";
        /// <summary>
        /// Same text as DEFAULT_EMAIL_TEMPLATE_FOLDER, so the embedded folder and the default
        /// folder change together.
        /// </summary>
        public const string EmbeddedEmailTemplateFolder = DEFAULT_EMAIL_TEMPLATE_FOLDER;
        public const string APPDATA_FOLDER_TOKEN = "%APPDATA%";

        /// <summary>
        /// String settings start empty rather than null, so they can be compared and written
        /// without a null check. The int settings start at 0 and the bools at false.
        /// </summary>
        public string EWSBaseURL { get; set; } = string.Empty;
        public bool HideRetailID { get; set; }
        public string DBConnectionString { get; set; } = string.Empty;
        public string DBProviderType { get; set; } = string.Empty;
        public string DbLofiTable { get; set; } = string.Empty;
        public int DBCommandTimeout { get; set; }
        public string TableImageFeature { get; set; } = string.Empty;
        public string TableImageFeatureValue { get; set; } = string.Empty;
        public string SmtpServer { get; set; } = string.Empty;
        public string SmtpFrom { get; set; } = string.Empty;
        public string SmtpUsername { get; set; } = string.Empty;
        public string SmtpPassword { get; set; } = string.Empty;
        public int SmtpPort { get; set; }
        public bool SmtpUseSSL { get; set; }
        public string ProfilePath { get; set; } = string.Empty;
        public string CompanyName { get; set; } = string.Empty;
        public string CompanyEmail { get; set; } = string.Empty;
        public string CompanyURL { get; set; } = string.Empty;
        public string SupportEmail { get; set; } = string.Empty;
        public string SalesEmail { get; set; } = string.Empty;
        /// <summary>
        /// Units are as named: minutes for the login window, seconds for the ticket timeout.
        /// </summary>
        public int WALoginTimeWindowInMinutes { get; set; }
        public int WAAuthTicketTimeOutInSeconds { get; set; }
        public string GlobalImagesFolder { get; set; } = string.Empty;
        public string TableEmbeddedResourcesFolder { get; set; } = string.Empty;

        // Days after which the daily special task handles licences not accessed since (ScheduledTasksMgr); -1: no special task.
        public int SpecialTasksDays { get; set; } = -1;
        // The hosted server's name; BackupJobMgr limits the backup frequency of profiles on the cloud servers.
        public string CloudServer { get; set; } = string.Empty;
        // The profile's own file and the settings file beside it (OptionsWebServiceFrm).
        public string ProfileFile { get; set; } = string.Empty;
        public string SettingsFile { get; set; } = string.Empty;

        // The profile's place among the others, as OptionsWebServiceFrm lists, filters and deploys them; saved with the
        // connector fields (WebServiceProfileMgr.Save/Load).
        public const string WSCONNECTORS_FIELD_CATEGORY = "Category";
        public const string WSCONNECTORS_FIELD_ISMAIN = "IsMain";
        public const string WSCONNECTORS_FIELD_CUSTOMERGROUP = "CustomerGroup";
        public const string WSCONNECTORS_FIELD_HOSTNAME = "HostName";
        public const string WSCONNECTORS_FIELD_INSTALLDIR = "InstallDir";
        public const string WSCONNECTORS_FIELD_CONFIGFOLDER = "ConfigFolder";
        public const string WSCONNECTORS_FIELD_PRODUCTVERSION = "ProductVersion";
        public string Category { get; set; } = string.Empty;
        // The main profile of its customer group; the others of the group are listed under it.
        public bool IsMain { get; set; }
        public string CustomerGroup { get; set; } = string.Empty;
        public string HostName { get; set; } = string.Empty;
        // Where the profile's web service is installed, and the folder of its configuration.
        public string InstallDir { get; set; } = string.Empty;
        public string ConfigFolder { get; set; } = string.Empty;
        // The product version the profile's server runs (SelectProductVersionFrm preselects it).
        public string ProductVersion { get; set; } = string.Empty;

        // A new profile for the given product version, named name (OptionsWebServiceFrm.AddProfile).
        public WebServiceProfile(string productVersion, string name) : this()
        {
            // this() runs first, so these values replace whatever it sets. A null version becomes
            // empty, which keeps ProductVersion non-null; name is assigned as passed, null
            // included.
            this.ProductVersion = productVersion ?? string.Empty;
            this.Name = name;
        }

        // The profile's configuration is installed when its configuration folder exists.
        public bool IsConfigInstalled()
        {
            // The empty check keeps an unset folder from reaching the file system.
            // Directory.Exists also answers false when the path is invalid or cannot be accessed,
            // so such a folder counts as not installed.
            return !string.IsNullOrEmpty(this.ConfigFolder) && System.IO.Directory.Exists(this.ConfigFolder);
        }
    }
}
