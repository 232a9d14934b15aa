/*
 * Defines two settings classes. IsQuery is a named SQL query with display settings; AddQuery
 * appends clauses to its SQL, and ContainsField searches that SQL for field names.
 * WebServiceProfile holds one web service site's addresses, keys, database login and portal
 * settings, and its copy constructor clones another profile. Both classes sort by name through
 * IComparable. IsQuery's lowercase properties read and write the same fields as its display
 * properties, so a change through either set shows in the other.
 */
using System;
using System.Collections;

using static QlmServerUtils.QlmDbUtils;
using QlmLicenseLib;

namespace QlmServerUtils
{
  /// <summary>
  /// A saved query's SQL and display settings. ToString and CompareTo both use Name, so sorted
  /// lists and list boxes show and order queries by it.
  /// </summary>
  public class IsQuery : IComparable
  {
    private string name;
    private string sql;
    private string table;
    private string tooltip;
    private bool favorite;
    private bool separator;
    private string image;
    private string visibleToUserGroups;
    private string localizedCaptions;
    /// <summary>
    /// selected, distinctField and uniqueIDField are not constructor arguments, so a new query
    /// starts with false, null and null until their properties are set.
    /// </summary>
    private bool selected;

    private string distinctField;
    private string uniqueIDField;

    /// <summary>
    /// Passed to WriteException as the source tag when ContainsField logs a caught exception.
    /// </summary>
    private const string asCode = "IsQuery";

    /// <summary>
    /// The arguments take table before sql, the reverse of the field order. Both are strings, so
    /// swapped arguments still compile.
    /// </summary>
    public IsQuery(string name, string table, string sql, string tooltip, bool favorite, bool separator, string image, string visibleToUserGroups, string localizedCaptions)
    {
      this.name = name;

      this.sql = sql;
      this.table = table;
      this.tooltip = tooltip;
      this.favorite = favorite;
      this.separator = separator;
      this.image = image;
      this.visibleToUserGroups = visibleToUserGroups;
      this.localizedCaptions = localizedCaptions;
    }

    /// <summary>
    /// Extends the SQL text in place with no checks on the operator or the clause. For example, sql
    /// "A=1" with AddQuery("AND", "B=2") becomes "A=1 AND B=2".
    /// </summary>
    public void AddQuery(string sqlOperator, string query)
    {
      // string.Concat treats a null sql as empty, so the first call on a null query gives " AND
      // B=2" with a leading space.
      this.sql = string.Concat(this.sql, " " + sqlOperator + " " + query);
    }

    /// <summary>
    /// Returns true at the first field found in the SQL's upper-cased text and false when none
    /// match. It also returns false after logging any exception, such as a null sql, a null array
    /// or a null entry. A null entry ends the search, even if a later field would have matched.
    /// </summary>
    public bool ContainsField(string[] fields)
    {
      try
      {
        string s = this.sql.ToUpper();

        // Only the first " WHERE " with a space on both sides counts. The search then starts
        // there, so fields named only in the select list are skipped. With no WHERE, the whole
        // statement is searched.
        int pos = s.IndexOf(" WHERE ");
        if (pos != -1)
        {
          s = s.Substring(pos);
        }

        foreach (string field in fields)
        {
          // This is a substring test, not a whole-word test. Field "ID" matches " WHERE USERID=5",
          // and "name" matches " WHERE NAME='X'" once both are upper-cased.
          if (s.Contains(field.ToUpper()))
          {
            return true;
          }
        }
      }
      catch (Exception ex)
      {
        // The error is logged and swallowed, so callers get false rather than an exception.
        PelreBex.TelroNex.WriteException(ex, 50, asCode);
      }

      return false;
    }

    public override string ToString()
    {
      return this.Name;
    }

    public string Name
    {
      get { return this.name; }
      set { this.name = value; }
    }

    public string Table
    {
      get
      {
        // Null or empty falls back to a string-table default and stores it. Later reads return
        // that value until the setter replaces it, and setting it to empty brings the default back
        // on the next read.
        if (string.IsNullOrEmpty(this.table))
        {
          this.table = StringTable.GetString2(235870);
        }

        return this.table;
      }
      set { this.table = value; }
    }

    public string Sql
    {
      get { return this.sql; }
      set { this.sql = value; }
    }
    public string Tooltip
    {
      get { return this.tooltip;}
      set { this.tooltip = value; }
    }
    public string Image
    {
      get { return this.image; }
      set { this.image = value; }
    }

    public bool Favorite
    {
      get { return this.favorite; }
      set { this.favorite = value; }
    }
    public bool Separator
    {
      get { return this.separator; }
      set { this.separator = value; }
    }
    public string VisibleToUserGroups
    {
      get { return this.visibleToUserGroups; }
      set { this.visibleToUserGroups = value; }
    }
    public string LocalizedCaptions
    {
      get { return this.localizedCaptions; }
      set { this.localizedCaptions = value; }
    }

    public bool Selected
    {
      get { return this.selected; }
      set { this.selected = value; }
    }

    public string DistinctField
    {
      get { return this.distinctField; }
      set { this.distinctField = value; }
    }

    public string UniqueIDField
    {
      get { return this.uniqueIDField; }
      set { this.uniqueIDField = value; }
    }

    /// <summary>
    /// Compares Names with the culture-sensitive string.Compare. A null or non-IsQuery argument
    /// leaves x2 null, so x2.ToString() throws NullReferenceException.
    /// </summary>
    public int CompareTo(object x)
    {
      IsQuery x2 = x as IsQuery;

      return string.Compare(this.Name, x2.ToString());
    }

    // The names IsQueriesMgr reads and writes a saved query's parts under; they are the values the
    // constructor stores, in its argument order (name, source, where, order, case, gross, kind, join, from).
    public const string QrySrc_Reg = "Reg";
    /// <summary>
    /// These lowercase properties have no fields of their own. Each one reads and writes a field
    /// above, so sqlWhere is Sql, queryDesc is Table's field (without its default), kindOfQry is
    /// Image, and so on.
    /// </summary>
    public string queryName { get => this.name; set => this.name = value; }
    public string queryDesc { get => this.table; set => this.table = value; }
    public string sqlWhere { get => this.sql; set => this.sql = value; }
    public string sqlOrder { get => this.tooltip; set => this.tooltip = value; }
    public bool caseSensitive { get => this.favorite; set => this.favorite = value; }
    public bool showGross { get => this.separator; set => this.separator = value; }
    public string kindOfQry { get => this.image; set => this.image = value; }
    public string sqlJoin { get => this.visibleToUserGroups; set => this.visibleToUserGroups = value; }
    public string sqlFrom { get => this.localizedCaptions; set => this.localizedCaptions = value; }
    /// <summary>
    /// defaultSort and defaultSortOrder are auto-properties with their own storage. The constructor
    /// does not set them, so they start null.
    /// </summary>
    public string defaultSort { get; set; }
    public string defaultSortOrder { get; set; }

  }

    public partial class WebServiceProfile : IComparable
    {
    private const string asCode = "WebServiceProfile";

    /// <summary>
    /// Each level's value adds one bit to the level below (1, 3, 7, 15). A level's bits therefore
    /// contain those of every lower level, and a bitwise AND test passes for it and all levels
    /// beneath.
    /// </summary>
    public enum ELoggingLevel
    {
        None = 0,
        Error = 1,
        Warning = 3,
        Informational = 7,
        Verbose = 15,
    };

    /// <summary>
    /// Creates only the credentials object. Every other value comes from the field initializers at
    /// the end of the class.
    /// </summary>
    public WebServiceProfile()
    {
      this.wsCredentials = new WebServiceCredentials();
    }

    /// <summary>
    /// A null source throws at the first read. LoggingLevel, both key group sizes, the reCAPTCHA
    /// keys, the Google, Facebook and Azure IDs and QlmVersion are not assigned here, so the copy
    /// keeps their initializer defaults.
    /// </summary>
    public WebServiceProfile(WebServiceProfile source)
    {
      this.name = source.name;
      this.guid = source.guid;
      this.url = source.url;
      this.disasterRecoveryUrl = source.disasterRecoveryUrl;
      this.communicationEncryptionKey = source.communicationEncryptionKey;
      this.adminEncryptionKey = source.adminEncryptionKey;
      this.dataEncryptionKey = source.dataEncryptionKey;
      // This assigns the field directly, not through DbEngine, so the engine is not written into
      // sqlSettings here.
      this.dbEngine = source.dbEngine;
      // The copy gets its own credentials object built from the source's, while the other members
      // take the source's values directly.
      this.wsCredentials = new WebServiceCredentials(source.wsCredentials);
      this.productsFile = source.productsFile;
      this.affiliatesFile = source.affiliatesFile;
      this.queriesFile = source.queriesFile;
      this.sqlSettings = source.sqlSettings;
      this.vendorID = source.VendorID;
      this.portalLicenseKey = source.portalLicenseKey;
      this.portalLicenseKeys = source.portalLicenseKeys;
      this.usePrimarySite = source.usePrimarySite;
      this.dbServer = source.DbServer;
      this.dbName = source.dbName;
      this.dbUser = source.DbUser;
      this.dbPassword = source.DbPassword;
      this.enabled = source.enabled;
      this.EmailTemplatesFolder = source.emailTemplatesFolder;
      this.deleteLogsAfterXDays = source.DeleteLogsAfterXDays;
      this.customerPortalAPIUrl = source.customerPortalAPIUrl;
      this.customerPortalAppUrl = source.customerPortalAppUrl;
      this.customerSiteUrl = source.customerSiteUrl;
      this.Category = source.Category;
      this.IsMain = source.IsMain;
      this.CustomerGroup = source.CustomerGroup;
      this.HostName = source.HostName;
      this.InstallDir = source.InstallDir;
      this.ConfigFolder = source.ConfigFolder;
      this.ProductVersion = source.ProductVersion;
    }

    /// <summary>
    /// Compares the ToString text of both sides, which is the profile's name. Convert.ToString
    /// turns a null argument into an empty string, and any other object is compared by its own
    /// ToString.
    /// </summary>
    public int CompareTo(object other)
    {
      return Comparer.Default.Compare(Convert.ToString(this), Convert.ToString(other));
    }

    public override string ToString()
    {
      return this.name;
    }
    public string Name
    {
      get { return this.name; }
      set { this.name = value; }
    }
    public string Url
    {
      get { return this.url; }
      set { this.url = value; }
    }

    public string DisasterRecoveryUrl
    {
      get { return this.disasterRecoveryUrl; }
      set { this.disasterRecoveryUrl = value; }
    }

    public string ActiveUrl
    {
      // With UsePrimarySite true (the default) this returns Url. Otherwise it returns
      // DisasterRecoveryUrl even when that is empty; there is no fallback to Url.
      get { return this.usePrimarySite ? this.Url : this.disasterRecoveryUrl; }
    }

    public string CommunicationEncryptionKey
    {
      get { return this.communicationEncryptionKey; }
      set { this.communicationEncryptionKey = value; }
    }

    public string AdminEncryptionKey
    {
      get { return this.adminEncryptionKey; }
      set { this.adminEncryptionKey = value; }
    }

    public string DataEncryptionKey
    {
      get { return this.dataEncryptionKey; }
      set { this.dataEncryptionKey = value; }
    }

    // The connector file keeps the engine in the SQL settings (WebServiceProfileMgr.Save/Load): both stay the same.
    public string DbEngine
    {
      get { return this.dbEngine; }
      // The engine is pushed into whatever SqlSettings object is present when this runs. Assigning
      // a new SQLSettings afterwards does not copy the engine into it, so set SQLSettings before
      // DbEngine.
      set { this.dbEngine = value; if (this.sqlSettings != null) this.sqlSettings.dbEngine = value; }
    }
    public string ProductsFile
    {
      get { return this.productsFile; }
      set { this.productsFile = value; }
    }
    public string AffiliatesFile
    {
      get { return this.affiliatesFile; }
      set { this.affiliatesFile = value; }
    }
    public string QueriesFile
    {
      get { return this.queriesFile; }
      set { this.queriesFile = value; }
    }
    public string VendorID
    {
      get { return this.vendorID; }
      set { this.vendorID = value; }
    }
    public SqlSettings SQLSettings
    {
      get { return this.sqlSettings; }
      set { this.sqlSettings = value; }
    }
    public WebServiceCredentials WSCredentials
    {
      get { return this.wsCredentials; }
      set {  this.wsCredentials = value; }
    }
    public string PortalLicenseKey
    {
      get { return this.portalLicenseKey; }
      set { this.portalLicenseKey = value; }
    }
    public string PortalLicenseKeys
    {
      get { return this.portalLicenseKeys; }
      set { this.portalLicenseKeys = value; }
    }
    public bool UsePrimarySite
    {
      get { return this.usePrimarySite; }
      set { this.usePrimarySite = value; }
    }
    public string DbServer
    {
      get { return this.dbServer; }
      set { this.dbServer = value; }
    }
    public string DbName
    {
      get { return this.dbName; }
      set { this.dbName = value; }
    }
    public string DbUser
    {
      get { return this.dbUser; }
      set { this.dbUser = value; }
    }
    public string DbPassword
    {
      get { return this.dbPassword; }
      set { this.dbPassword = value; }
    }
    /// <summary>
    /// A plain int that holds ELoggingLevel values; the default of 3 equals Warning.
    /// </summary>
    public int LoggingLevel
    {
      get { return this.loggingLevel; }
      set { this.loggingLevel = value; }
    }
    public bool Enabled
    {
      get { return this.enabled; }
      set { this.enabled = value; }
    }
    public int LicenseKeyFormatGroupSize
    {
      get { return this.licenseKeyFormatGroupSize; }
      set { this.licenseKeyFormatGroupSize = value; }
    }
    public int LicenseKeyFormatMaxGroupSize
    {
      get { return this.licenseKeyFormatMaxGroupSize; }
      set { this.licenseKeyFormatMaxGroupSize = value; }
    }
    public int DeleteLogsAfterXDays
    {
      get { return this.deleteLogsAfterXDays; }
      set { this.deleteLogsAfterXDays = value; }
    }
    public string EmailTemplatesFolder
    {
      get { return this.emailTemplatesFolder; }
      set { this.emailTemplatesFolder = value; }
    }
    public string RecaptchaSiteKey
    {
      get { return this.recaptchaSiteKey; }
      set { this.recaptchaSiteKey = value; }
    }

    public string RecaptchaSecretKey
    {
      get { return this.recaptchaSecretKey; }
      set { this.recaptchaSecretKey = value; }
    }

    public string Guid
    {
      get { return this.guid; }
      set { this.guid = value; }
    }

    public string CustomerPortalAPIUrl
    {
      get { return this.customerPortalAPIUrl; }
      set { this.customerPortalAPIUrl = value; }
    }
    public string CustomerPortalAppUrl
    {
      get { return this.customerPortalAppUrl; }
      set { this.customerPortalAppUrl = value; }
    }

    public string CustomerSiteUrl
    {
      get { return this.customerSiteUrl; }
      set { this.customerSiteUrl = value; }
    }

    public string GoogleClientID
    {
      get { return googleClientID; }
      set { googleClientID = value; }
    }

    public string FacebookAppID
    {
      get { return facebookAppID; }
      set { facebookAppID = value; }
    }
    public string AzureClientID
    {
      get { return azureClientID; }
      set { azureClientID = value; }
    }
    public string QlmVersion
    {
      get { return this.qlmVersion; }
      set { this.qlmVersion = value; }
    }

    private string name;

    private string guid;
    private string url;
    private string disasterRecoveryUrl;
    private string communicationEncryptionKey;
    private string adminEncryptionKey;
    private string dataEncryptionKey;
    private string dbEngine;
    private WebServiceCredentials wsCredentials;
    private string productsFile = string.Empty;
    private string affiliatesFile = string.Empty;
    private string queriesFile = string.Empty;
    private SqlSettings sqlSettings = new SqlSettings();
    private string vendorID = string.Empty;
    private string portalLicenseKey = string.Empty;
    private string portalLicenseKeys = string.Empty;
    /// <summary>
    /// The default of true makes ActiveUrl return the primary Url.
    /// </summary>
    private bool usePrimarySite = true;
    /// <summary>
    /// These database defaults come from the string table, and a new profile keeps them until they
    /// are replaced. The copy constructor overwrites them with the source's values.
    /// </summary>
    private string dbServer = StringTable.GetString2(233953);
    private string dbName = StringTable.GetString2(233921);
    private string dbUser = StringTable.GetString2(233921);
    private string dbPassword = StringTable.GetString2(233925);
    /// <summary>
    /// 3 is ELoggingLevel.Warning, which includes the Error bit.
    /// </summary>
    private int loggingLevel = 3;
    private bool enabled = true;
    private string emailTemplatesFolder = string.Empty;
    /// <summary>
    /// Both group sizes default to 5, and the copy constructor does not carry them over.
    /// </summary>
    private int licenseKeyFormatGroupSize = 5;
    private int licenseKeyFormatMaxGroupSize = 5;
    /// <summary>
    /// Holds the DeleteLogsAfterXDays setting, in days, and defaults to 30. The copy constructor
    /// copies it from the source.
    /// </summary>
    private int deleteLogsAfterXDays = 30;

    private string recaptchaSiteKey = string.Empty;
    private string recaptchaSecretKey = string.Empty;
    private string customerPortalAPIUrl = string.Empty;
    private string customerPortalAppUrl = string.Empty;
    private string customerSiteUrl = string.Empty;
    private string googleClientID = string.Empty;
    private string facebookAppID = string.Empty;
    private string azureClientID = string.Empty;
    /// <summary>
    /// Taken from the string table when the profile is built. The copy constructor leaves it at
    /// this default instead of taking the source's value.
    /// </summary>
    private string qlmVersion = StringTable.GetString2(240142);
  }
}
