using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using QlmLicenseLib;
using PelreBex;
using QlmSvcLib;
using Qlmsvc;

namespace QlmServerUtils
{
    /// <summary>
    /// Holds server settings in two forms: serverPropertiesDataTable, a cached copy of the database
    /// table used by the GetServerProperty overloads, and ServerProperties, a list filled by
    /// LoadXml or LoadFromDb and used by FindPropery and the instance SetServerProperty.
    /// </summary>
    public class QlmServerPropertyMgr
    {

        // Class variables

        private const string SourceName = "QlmServerPropertyMgr";

        /// <summary>
        /// Public cache of the settings table. Reads reload it whenever it is null or has no rows,
        /// so an empty table is fetched again from the database on every call.
        /// </summary>
        public QlmSvcLib.ServerPropertiesDs.ServerPropertiesDataTable serverPropertiesDataTable = null;

        /// <summary>
        /// A List of those strings that are considered to be property names whose type is "Password am prefer to be case sensitive
        /// </summary>
        private static string[] PasswordStr = new string[] { "FromEmailPassword"};

        /// <summary>
        /// Bit mask read by LogEvent. An event is written only when every bit of its type value is
        /// also set here; the default of 3 passes types whose value uses only bits 1 and 2.
        /// </summary>
        private int eLoggingLevel = 3;

        private string Key = string.Empty;
        private string callerID = string.Empty;
        private QlmServerHelper.QlmContext mContext = null;
        private QlmAuditTrailMgr AuditMgr = null;
        private List<QlmServerProperty> _ServerProperties = new List<QlmServerProperty>();

        public List<QlmServerProperty> ServerProperties
        {
            get { return _ServerProperties; }
            set { _ServerProperties = value; }
        }

        public int LoggingLevel
        {
            get { return this.eLoggingLevel; }
            set { this.eLoggingLevel = value; }
        }

        public QlmServerPropertyMgr(QlmServerHelper.QlmContext qlmContext, string ek)
        {
            init(ek, qlmContext, string.Empty);
        }

        public QlmServerPropertyMgr(QlmServerHelper.QlmContext qlmContext, string ek, string caller)
        {
            init(ek, qlmContext, caller);
        }

        /// <summary>
        /// This constructor sets only the context, so Key stays empty and AuditMgr stays null. Any
        /// failure in WriteAuditTrail is caught there and written to the event log.
        /// </summary>
        public QlmServerPropertyMgr(QlmServerHelper.QlmContext qlmContext)
        {
            this.mContext = qlmContext;
        }

        private void init(string ek, QlmServerHelper.QlmContext a, string caller)
        {
            this.Key = ek;
            if (string.IsNullOrEmpty(ek))
            {
                ek = this.Key;
            }
            this.mContext = a;

            // AuditMgr gets the logging level that applies at this point; a later change to
            // LoggingLevel is not passed on to it.
            AuditMgr = new QlmAuditTrailMgr(this.mContext, this.eLoggingLevel);
            this.callerID = caller;
        }

        /// <summary>
        /// Encrypt the value if the property name is empty
        /// </summary>
        /// <param name="property"></param>
        /// <param name="val"></param>
        /// <param name="encKey"></param>
        /// <returns></returns>
        public static string EncryptProperty(string property, string val, string encKey)
        {
            string value = val;
            if (string.Equals(property, string.Empty))
            {
                value = IsCrypt.Encrypt(val, encKey);
            }
            return value;
        }

        /// <summary>
        /// Encrypt the value if it is a password property (IsPasswordProperty)
        /// </summary>
        /// <param name="property"></param>
        /// <param name="type"></param>
        /// <param name="val"></param>
        /// <param name="encKey"></param>
        /// <returns></returns>
        public static string EncryptProperty(string property, string val, string type, string encKey)
        {
            string value = val;
            if (IsPasswordProperty(property, type))
            {
                value = IsCrypt.Encrypt(val, encKey);
            }
            return value;
        }

        /// <summary>
        /// Decrypt the value if the property name is empty
        /// </summary>
        /// <param name="property"></param>
        /// <param name="val"></param>
        /// <param name="encKey"></param>
        /// <returns></returns>
        public static string DecryptProperty(string property, string val, string encKey)
        {
            string value = val;
            if (string.Equals(property, string.Empty))
            {
                value = IsCrypt.Decrypt(val, encKey);
            }
            return value;
        }

        /// <summary>
        /// Decrypt the value if it is a password property (IsPasswordProperty)
        /// </summary>
        /// <param name="property"></param>
        /// <param name="type"></param>
        /// <param name="val"></param>
        /// <param name="encKey"></param>
        /// <returns></returns>
        public static string DecryptProperty(string property, string type, string val, string encKey)
        {
            string value = val;
            if (IsPasswordProperty(property, type))
            {
                value = IsCrypt.Decrypt(val, encKey);
            }
            return value;
        }

        /// <summary>
        /// Decypt password type properties back to the original clear text
        /// </summary>
        /// <param name="property"></param>
        /// <param name="val"></param>
        /// <param name="encKey"></param>
        /// <returns></returns>
        public static string DecryptPasswordProperty(string property, string val, string encKey)
        {
              // When decryption throws, the input comes back unchanged, so a value that was never
              // encrypted reads as itself.
              string value = string.Empty;
            try
            {
                
                value = IsCrypt.Decrypt(val, encKey);
                
            }
            catch
            {
                value = val;
            }
            return value;
        }

        /// <summary>
        /// Determine whether "propertyType" represents a property that is meant to be a password i.e. entry in database is of type
        /// varchar(255) and cannot be retrieved in clear text
        /// </summary>
        /// <param name="property"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsNonRetrievablePasswordProperty(string property, string type)
        {
            // An exact match on "password", ignoring case, is needed here; a type such as
            // "PasswordHash" does not match. A null type throws.
            if (string.Equals(type.ToLower(), "password"))
                return true;

            foreach (string s in PasswordStr)
            {
                if (0 == string.Compare(property, s, true))
                {
                    return true; //it is one of the password strings
                }
            }
            return false;
        }

        /// <summary>
        /// Determine whether "propertyType" is one of those items that are meant to contain a password
        /// </summary>
        /// <param name="property"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsPasswordProperty(string property, string type)
        {
            // Unlike IsNonRetrievablePasswordProperty, any type that starts with "password" after
            // lower-casing counts, so "PasswordHash" counts here but not there.
            if (type.ToLower().StartsWith("password"))
                return true;

            foreach (string s in PasswordStr)
            {
                if (0 == string.Compare(property, s, true))
                {
                    return true; //it is one of the password strings
                }
            }
            return false;
        }

        /// <summary>
        /// The QuickBooks settings: the server properties of category "quickbooks" as name=value pairs.
        /// </summary>
        public void ReadQuickBooksSettings(bool forceRefresh, ref string settings)
        {
            string statusMessage;
            if (forceRefresh || serverPropertiesDataTable == null)
                InitServerProperties(true, out statusMessage);
            settings = serverPropertiesDataTable == null ? string.Empty : string.Join(";", serverPropertiesDataTable.Rows.Cast<QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow>()
                .Where(r => string.Compare(r.Category, "quickbooks", true) == 0).Select(r => r.PropertyName + "=" + r.PropertyValue));
        }

        public bool ServerPropertyExists(string property)
        {
            return this.ServerPropertyExists(string.Empty, property);
        }

        public bool ServerPropertyExists(string category, string property)
        {
            // Each call reloads the whole table from the database before searching.
            InitServerProperties();
            if (serverPropertiesDataTable != null && !string.IsNullOrEmpty(property))
            {

                try
                {
                    // Name and category go into a DataTable.Select expression in single quotes,
                    // and the match is on both when a category is given.
                    string filter = string.Format("PropertyName='{0}'", property);

                    if (!string.IsNullOrEmpty(category))
                    {
                        filter = string.Concat(filter, string.Format(" AND Category='{0}'", category));
                    }

                    QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow[] rows = (QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow[])serverPropertiesDataTable.Select(filter);
                    if (rows.Length > 0)
                        return true;
                }
                catch (Exception e)
                {
                    LogEvent("QlmServerPropertyMgr", 5, QlmApp.EventType.Error, "Exception while searching for ServerProperties", string.Empty, e.Message);
                }
            }
            else
            {
                // Reached when the table could not be loaded or the property name is empty; false
                // is returned in both cases.
                LogEvent("QlmServerPropertyMgr", 10, QlmApp.EventType.Error, "Exception while searching for ServerProperties", string.Empty, "This is a major error; try re-initializing QLM18 Service");
            }

            return false;
        }

        /// <summary>
        /// Loads from the database table.  This method will return the property from Table if QLM has been fully setup.
        /// This version should be used when Server Is NOT RUNNING
        /// </summary>
        /// <param name="callingUser"></param>
        /// <param name="property"></param>
        /// <param name="configValue">default config value</param>
        /// <returns>Server Property</returns>
        public string GetServerProperty(string callingUser, string category, string property, string configValue)
        {
            return GetServerPropertyEx(callingUser, category, property, configValue);
        }

        /// <summary>
        /// Loads from the database table.  This method will return the property from Table if QLM has been fully setup.
        /// This version should be used when Server Is RUNNING when we can obtain context information
        /// </summary>
        /// <param name="context">HttpContext of current Server Request</param>
        /// <param name="property">Property name</param>
        /// <param name="configValue">default config value</param>
        /// <returns>Server Property</returns>
        public string GetServerProperty(Microsoft.AspNetCore.Http.HttpContext context, string category, string property, string configValue)
        {
            string token = CallingUser(context);
            return GetServerPropertyEx(token, category, property, configValue);
        }

        public string GetServerPropertyEx(string callingUser, string category, string property, string configValue)
        {
            string value = configValue;

            // if server propertie were not load set the DB
            if (serverPropertiesDataTable == null || serverPropertiesDataTable.Rows.Count == 0)
                InitServerProperties();

            // If server propertiesn were loaded from the database
            if (serverPropertiesDataTable != null && !string.IsNullOrEmpty(property))
            {
                try
                {
                    // Single quotes are doubled for the Select expression, so "O'Neil" becomes
                    // "O''Neil". The doubled text is also what IsPasswordProperty is given
                    // below.
                    property = property.Replace("'", "''");
                    string filter = string.Format("PropertyName='{0}'", property);

                    if (!string.IsNullOrEmpty(category))
                    {
                        filter = string.Concat(filter, string.Format(" AND Category='{0}'", category));
                    }

                    QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow[] rows = (QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow[])serverPropertiesDataTable.Select(filter);
                    // If several rows match, only the first is used.
                    if (rows != null && rows.Length > 0)
                    {

                        // Load from Table by default
                        value = rows[0].PropertyValue;
                        string propertyType = rows[0].PropertyType;

                        // The stored value is decrypted only for a password property
                        // (IsPasswordProperty); in every other case the raw stored text is
                        // used.
                        if (IsPasswordProperty(property, propertyType))
                        {
                            value = IsCrypt.Decrypt(value, this.Key);
                        }
                        else
                        {
                            LogEvent("QlmServerPropertyMgr", 15, QlmApp.EventType.Information, "Unable to load ServerProperties", callingUser, string.Format("{0} for property '{1}' of type 'Password'", "***", property));
                        }

                        // A null or empty stored value falls back to configValue; any other value
                        // is returned with surrounding whitespace trimmed.
                        if (!string.IsNullOrEmpty(value))
                        {
                            value = value.Trim();
                        }
                        else
                        {
                            value = configValue;
                        }
                    }
                    else
                    {
                        LogEvent("QlmServerPropertyMgr", 20, QlmApp.EventType.Warning, "Unable to load ServerProperties", callingUser, string.Format("Name ='{0}' not found in Category '{1}", property, filter));
                    }
                }
                catch (Exception)
                {
                    // Any failure in filtering or decrypting leaves value as it stood before the
                    // step that failed, which starts as configValue.
                    LogEvent("QlmServerPropertyMgr", 25, QlmApp.EventType.Error, "Unable to load ServerProperties", callingUser, string.Format("Property='{0}' ,Category='{1}'", property, category));
                }
            }
            else // failed to initialize have to use default
            {
                LogEvent("QlmServerPropertyMgr", 30, QlmApp.EventType.Error, "Unable to load ServerProperties", callingUser, "QLM is not properly initialized");
            }

			return value;
        }

        /// <summary>
        /// Loads from the database table.  This method will return the property from Table if QLM has been fully setup.
        /// This version should be used when Server Is RUNNING when we can obtain context information
        /// </summary>
        /// <param name="context">HttpContext of current Server Request</param>
        /// <param name="property">Property name</param>
        /// <param name="configValue">default config value</param>
        /// <returns>Server Property</returns>
        public bool GetServerProperty(Microsoft.AspNetCore.Http.HttpContext context, string category, string property, bool configValue)
        {
            string token = CallingUser(context);
            return GetServerProperty(token, category, property, configValue);

        }

        /// <summary>
        /// Loads from the database table.  This method will return the property from Table if QLM has been fully setup.
        /// This version should be used when Server Is NOT RUNNING
        /// </summary>
        /// <param name="callingUser"></param>
        /// <param name="property">Property name</param>
        /// <param name="configValue">default value</param>
        /// <returns>Server Property</returns>
        public bool GetServerProperty(string callingUser, string category, string property, bool configValue)
        {
            bool value = configValue;

            // if server propertie were not load set the DB
            if (serverPropertiesDataTable == null || serverPropertiesDataTable.Rows.Count == 0)
                InitServerProperties();

            // If server propertiesn were loaded from the database
            if (serverPropertiesDataTable != null)
            {
                try
                {
                    // A null property throws here. The catch below logs it and configValue is
                    // returned.
                    string filter = string.Format("PropertyName='{0}'", property.Trim());

                    if (!string.IsNullOrEmpty(category))
                    {
                        filter = string.Concat(filter, string.Format(" AND Category='{0}'", category.Trim()));
                    }

                    QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow[] rows = (QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow[])serverPropertiesDataTable.Select(filter);
                    if (rows.Length > 0)
                    {
                        // Convert.ToBoolean accepts only "True" or "False", in any case and with
                        // surrounding whitespace. Text such as "1" or "yes" throws, and the
                        // default is kept.
                        value = Convert.ToBoolean(rows[0].PropertyValue);
                        LogEvent("QlmServerPropertyMgr", 35, QlmApp.EventType.Information, "Unable to load ServerProperties", callingUser, string.Format("{0} = '{1}'", value, property));
                    }
                    else
                    {
                        LogEvent("QlmServerPropertyMgr", 40, QlmApp.EventType.Warning, "Unable to load ServerProperties", callingUser, string.Format("Name ='{0}' not found in Category '{1}", property, filter));
                    }
                }
                catch (Exception e)
                {

                    LogEvent("QlmServerPropertyMgr", 45, QlmApp.EventType.Error, "Unable to load ServerProperties", callingUser, e.Message);
                }
            }
            else // failed to initialize have to use default
            {
                LogEvent("QlmServerPropertyMgr", 50, QlmApp.EventType.Error, "Unable to load ServerProperties", callingUser, "QLM is not Initialized.");
            }

            return value;
        }

        /// <summary>
        ///  Loads from the database table.  This method will return the property from Table if QLM has been fully setup.
        /// This version should be used when Server Is RUNNING when we can obtain context information
        /// </summary>
        /// <param name="context">HttpContext of current Server Request</param>
        /// <param name="property">Property name</param>
        /// <param name="configValue">Default value</param>
        /// <returns>Server Property</returns>
        public int GetServerProperty(Microsoft.AspNetCore.Http.HttpContext context, string category, string property, int configValue)
        {
            string token = CallingUser(context);
            return GetServerProperty(token, category, property, configValue);
        }

        /// <summary>
        /// Loads from the database table.  This method will return the property from Table if QLM has been fully setup.
        /// This version should be used when Server Is NOT RUNNING
        /// </summary>
        /// <param name="callingUser"></param>
        /// <param name="property">Property name</param>
        /// <param name="configValue">default value</param>
        /// <returns>Server Property</returns>
        public int GetServerProperty(string callingUser, string category, string property, int configValue)
        {
            int value = configValue;

            // if server propertie were not load set the DB
            if (serverPropertiesDataTable == null || serverPropertiesDataTable.Rows.Count == 0)
                InitServerProperties();

            // If server propertiesn were loaded from the database
            if (serverPropertiesDataTable != null)
            {
                try
                {
                    string filter = string.Format("PropertyName='{0}'", property.Trim());

                    if (!string.IsNullOrEmpty(category))
                    {
                        filter = string.Concat(filter, string.Format(" AND Category='{0}'", category.Trim()));
                    }

                    QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow[] rows = (QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow[])serverPropertiesDataTable.Select(filter);
                    if (rows.Length > 0)
                    {
                        // Convert.ToInt32 parses culture-aware decimal text. Text that is not a
                        // number or is outside the Int32 range throws, and configValue is kept.
                        value = Convert.ToInt32(rows[0].PropertyValue);
                        LogEvent("QlmServerPropertyMgr", 55, QlmApp.EventType.Information, "Unable to load ServerProperties", callingUser, string.Format("{0} = '{1}'", property, value));
                    }
                    else
                    {
                        LogEvent("QlmServerPropertyMgr", 60, QlmApp.EventType.Error, "Unable to load ServerProperties", callingUser, string.Format("Name ='{0}' not found in Category '{1}", property, filter));
                    }
                }
                catch (Exception e)
                {
                    LogEvent("QlmServerPropertyMgr", 65, QlmApp.EventType.Error, "Unable to load ServerProperties", callingUser, e.Message);
                }
            }
            else // failed to initialize have to use default
            {
                LogEvent("QlmServerPropertyMgr", 70, QlmApp.EventType.Error, "Unable to load ServerProperties", callingUser, "QLM has not been properly initialized.");
            }

            return value;

        }

        /// <summary>
        /// Loads from the database table.  This method will return the property from Table if QLM has been fully setup.
        /// This version should be used when Server Is RUNNING when we can obtain context information
        /// </summary>
        /// <param name="context">HttpContext of current Server Request</param>
        /// <param name="category"></param>
        /// <param name="name">Property's Name</param>
        /// <returns>Property's Datarow</returns>
        private QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow GetServerPropertyDataRow(Microsoft.AspNetCore.Http.HttpContext context, string category, string property)
        {
            string token = CallingUser(context);
            return GetServerPropertyDataRow(token, category, property);
        }

        /// <summary>
        /// Loads from the database table.  This method will return the property from Table if QLM has been fully setup.
        /// This version should be used when Server Is NOT RUNNING
        /// </summary>
        /// <param name="callingUser"></param>
        /// <param name="category"></param>
        /// <param name="name">Property Name (i.e. "FromEmail")</param>
        /// <returns>Property's DataRow</returns>
        private QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow GetServerPropertyDataRow(string callingUser, string category, string property)
        {
            // Queries the database directly each time, bypassing serverPropertiesDataTable, so it
            // sees changes made after the cache was loaded.
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    // Trimmed and with quotes doubled before being passed to the table adapter
                    // queries.
                    property = property.Trim().Replace("'", "''");
                    QlmSvcLib.ServerPropertiesDsTableAdapters.ServerPropertiesTableAdapter ta = new QlmSvcLib.ServerPropertiesDsTableAdapters.ServerPropertiesTableAdapter();
                    // Without a usable context connection string, the adapter keeps its own
                    // default connection.
                    if (this.mContext != null && !string.IsNullOrEmpty(this.mContext.ConnectionString))
                    {
                        ta.Connection.ConnectionString = this.mContext.ConnectionString;
                    }

                    QlmSvcLib.ServerPropertiesDs.ServerPropertiesDataTable dt = new QlmSvcLib.ServerPropertiesDs.ServerPropertiesDataTable();
                    if (string.IsNullOrEmpty(category))
                    {
                        dt = ta.GetServerPropertyByPropertyName(property);
                    }
                    else
                    {
                        dt = ta.GetServerPropertyByPropertyNameCategory(property, category.Trim());
                    }

                    DataRowCollection rows = dt.Rows;
                    if (rows != null && rows.Count > 0)
                    {
                        // With duplicate names, or a name shared by several categories when none
                        // is given, the first row returned wins.
                        return (QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow)rows[0];
                    }
                }
                catch (Exception)
                {
                    // Any exception returns null, just as when no row is found; callers cannot
                    // tell the two cases apart.
                    LogEvent(SourceName, 85, QlmApp.EventType.Error, "Exception while searching for ServerProperties", callingUser, string.Format("Category: {0}, Name: {1}", property, category));
                }
            }
            return null;
        }

        /// <summary>
        /// Loads from the database table.  This method returns the property from Table if QLM19 has been fully setup.
        /// This version should be used when Server Is RUNNING when we can obtain context information
        /// </summary>
        /// <param name="context">HttpContext of current Server Request</param>
        /// <param name="category"></param>
        /// <param name="property">Property's Name</param>
        /// <param name="configValue">default value</param>
        /// <returns>Server Property</returns>
        public string GetServerPropertyNow(Microsoft.AspNetCore.Http.HttpContext context, string category, string property, string configValue)
        {
            string token = CallingUser(context);
            return GetServerPropertyNow(token, category, property, configValue);
        }

        /// <summary>
        ///  Loads from the database table.  This method returns the property from Table if QLM19 has been fully setup.
        /// This version should be used when Server Is NOT RUNNING
        /// </summary>
        /// <param name="callingUser"></param>
        /// <param name="category"></param>
        /// <param name="property">Property Name</param>
        /// <param name="configValue">Default value</param>
        /// <returns>Server Property</returns>
        public string GetServerPropertyNow(string callingUser, string category, string property, string configValue)
        {
            string value = configValue;

            // if server propertie were not load set the DB
            if (serverPropertiesDataTable == null || serverPropertiesDataTable.Rows.Count == 0)
                InitServerProperties();

            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow rowServerProperty = GetServerPropertyDataRow(callingUser, category, property);
                    if (rowServerProperty != null)
                    {
                        
                        // Load from Table by default
                        value = rowServerProperty.PropertyValue;
                        string propertyType = rowServerProperty.PropertyType;

                        // Same rule as in GetServerPropertyEx: decryption happens only for a
                        // password property.
                        if (IsPasswordProperty(property, propertyType))
                        {
                            value = IsCrypt.Decrypt(value, Key);
                        }
                        else
                        {
                            LogEvent("QlmServerPropertyMgr", 75, QlmApp.EventType.Information, "Failed to Find Property ", callingUser, String.Format("{0} for property '{1}' of type 'Password'", "***", property));
                        }
                        
                        // An empty stored value falls back to configValue, as in
                        // GetServerPropertyEx.
                        if (!string.IsNullOrEmpty(value))
                        {
                            value = value.Trim();
                        }
                        else
                        {
                            value = configValue;
                        }
                    }
                    else
                    {
                        LogEvent("QlmServerPropertyMgr", 80, QlmApp.EventType.Information, "Failed to Find Property ", callingUser, String.Format("'{0}' in ServerProperties Table. Using Default Config Value", property ));

                    }
                }
                catch (Exception)
                {
                    LogEvent("QlmServerPropertyMgr", 85, QlmApp.EventType.Error, "Failed to Find Property ", callingUser, string.Format("Category: {0}, Name: {1}", property, category));
                }
            }
            else
            {
                LogEvent("QlmServerPropertyMgr", 90, QlmApp.EventType.Information, "Failed to Find Property ", callingUser, "Empty property!");

            }
            return value;
        }

        /// <summary>
        ///  Loads from the database table.  This method returns the property from Table if QLM19 has been fully setup.
        /// This version should be used when Server Is RUNNING when we can obtain context information
        /// </summary>
        /// <param name="context">HttpContext of current Server Request</param>
        /// <param name="category"></param>
        /// <param name="property">Property's Name</param>
        /// <param name="configValue">Default value</param>
        /// <returns>Server Property</returns>
        public bool GetServerPropertyNow(Microsoft.AspNetCore.Http.HttpContext context, string category, string property, bool configValue)
        {
            string token = CallingUser(context);
            return GetServerPropertyNow(token, category, property, configValue);
        }

        /// <summary>
        /// Loads from the database table.  This method returns the property from Table if QLM19 has been fully setup.
        /// This version should be used when Server Is NOT RUNNING
        /// </summary>
        /// <param name="callingUser"></param>
        /// <param name="category"></param>
        /// <param name="property">Property's Name</param>
        /// <param name="configValue">Default value</param>
        /// <returns>Server Property</returns>
        public bool GetServerPropertyNow(string callingUser, string category, string property, bool configValue)
        {
            bool value = configValue;
            if (!string.IsNullOrEmpty(property))
            {
                try
                {
                    QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow rowServerProperty = GetServerPropertyDataRow(callingUser, category, property);

                    if (rowServerProperty != null)
                    {
                        // Same parsing rule as the cached bool reader: anything but "True" or
                        // "False" throws, and the default is kept.
                        value = Convert.ToBoolean(rowServerProperty.PropertyValue);
                    }
                    else
                    {
                        LogEvent("QlmServerPropertyMgr", 105, QlmApp.EventType.Error, "Unable to Retrieve Server Property", callingUser, string.Concat("Couldn't Load DataRow for Property '", property, "' in Category '", category));

                        // These extra entries say why the row could not be read when the cause is
                        // a missing context or connection string.
                        if (mContext == null)
                        {
                            LogEvent("QlmServerPropertyMgr", 106, QlmApp.EventType.Error, "Unable to Retrieve Server Property", callingUser, "No context available.");
                        }
                        else if (string.IsNullOrEmpty(mContext.ConnectionString))
                        {
                            LogEvent("QlmServerPropertyMgr", 107, QlmApp.EventType.Error, "Unable to Retrieve Server Property", callingUser, "No connection string available.");
                        }
                    }
                }
                catch (Exception)
                {
                    LogEvent("QlmServerPropertyMgr", 110, QlmApp.EventType.Error, "Unable to Retrieve Server Property", callingUser, string.Format("Category: {0}, Name: {1}", property, category));
                }
            }
            else
            {
                LogEvent("QlmServerPropertyMgr", 115, QlmApp.EventType.Error, "Unable to Retrieve Server Property", callingUser, "Empty property!");

            }
            return value;
        }

        /// <summary>
        ///  Loads from the database table.  This method returns the property from Table if QLM19 has been fully setup.
        /// This version should be used when Server Is RUNNING when we can obtain context information
        /// </summary>
        /// <param name="context">HttpContext of current Server Request</param>
        /// <param name="category"></param>
        /// <param name="property">Property's Name</param>
        /// <param name="configValue">Default value</param>
        /// <returns>Server Property</returns>
        public int GetServerPropertyNow(Microsoft.AspNetCore.Http.HttpContext context, string category, string property, int configValue)
        {
            string token = CallingUser(context);
            return GetServerPropertyNow(token, category, property, configValue);
        }

        /// <summary>
        ///  Loads from the database table.  This method returns the property from Table if QLM19 has been fully setup.
        /// This version should be used when Server Is NOT RUNNING
        /// </summary>
        /// <param name="callingUser"></param>
        /// <param name="category"></param>
        /// <param name="property">Property's Name</param>
        /// <param name="configValue">Default value</param>
        /// <returns>Server Property</returns>
        public int GetServerPropertyNow(string callingUser, string category, string property, int configValue)
        {
            int value = configValue;

            if (!string.IsNullOrEmpty(property))
            {

                try
                {
                    QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow rowServerProperty = GetServerPropertyDataRow(callingUser, category, property);
                    if (rowServerProperty != null)
                    {
                        // set property to value in table
                        value = Convert.ToInt32(rowServerProperty.PropertyValue);
                    }
                    else
                    {
                        LogEvent("QlmServerPropertyMgr", 120, QlmApp.EventType.Error, "Unable to Retrieve Server Property", callingUser, String.Format("Couldn't Load DataRow for Property '{0}'", property));
                    }
                }
                catch (Exception)
                {
                    LogEvent("QlmServerPropertyMgr", 125, QlmApp.EventType.Error, "Unable to Retrieve Server Property", callingUser, String.Format("Category: {0}, Name: {1}", property, category));
                }
            }
            else
            {
                LogEvent("QlmServerPropertyMgr", 130, QlmApp.EventType.Error, "Unable to Retrieve Server Property", callingUser, "Empty property!");
            }
            return value;
        }



        /// <summary>
        /// Default Initialization method, always forces a fresh load of serverPropertiesDataTable
        /// </summary>
        public void InitServerProperties()
        {
            string statusMessage = string.Empty;
            // The status message is discarded. Failure shows only in the event log and in the
            // cache being left as it was.
            InitServerProperties(true, out statusMessage);
        }

        /// <summary>
        /// Used to initialize ServerProperties according to the respsective forceRefrsh flag
        /// </summary>
        /// <param name="forceRefresh"> if true, will force a 'fresh init' each time this method is called regardless of whether serverPropertiesDataTable has been previously initialized
        /// </param>
        /// <param name="statusMessage"> Error/Message with exceptions are trapped and displayed in this string.  It is recommended that
        /// the caller make use to this variable where appropriate</param>
        /// <returns></returns>
        public bool InitServerProperties(bool forceRefresh, out string statusMessage)
        {
            bool loadResult = true;
            statusMessage = string.Empty;

            // With forceRefresh false nothing is loaded, and the method returns true with an empty
            // message.
            if (forceRefresh == true)
            {
                try
                {
                    QlmSvcLib.ServerPropertiesDsTableAdapters.ServerPropertiesTableAdapter ta = new QlmSvcLib.ServerPropertiesDsTableAdapters.ServerPropertiesTableAdapter();
                    
                    if (this.mContext != null)
                    {
                        if (!string.IsNullOrEmpty(mContext.ConnectionString))
                        {
                            ta.Connection.ConnectionString = mContext.ConnectionString;
                        }
                    }
                    // On an exception this assignment is skipped, so the previously loaded table,
                    // or null, stays in place.
                    serverPropertiesDataTable = ta.GetData();

                    // A failure here, such as a null table from the adapter, is caught and
                    // reported through the catch below like a load failure.
                    LogEvent("QlmServerPropertyMgr", 95, QlmApp.EventType.Information, "Init Server Properties", string.Empty, String.Format("Completed Loading ServerPropertiesDataTable. Properties Loaded {0}", serverPropertiesDataTable.Rows.Count));
                }
                catch (Exception e)
                {

                    statusMessage = e.Message;

                    LogEvent("QlmServerPropertyMgr", 100, QlmApp.EventType.Error, "Init Server Properties", string.Empty, e.Message);
                    LogEvent("QlmServerPropertyMgr", 101, QlmApp.EventType.Error, "Init Server Properties", string.Empty, e.StackTrace);

                    loadResult = false;
                }

            }
            return loadResult;

        }


        /// <summary>
        /// Loads the server properties from an xml configuration
        /// </summary>
        /// <param name="xmlContent"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool LoadXml(string xmlContent, out string errorMessage)
        {
            bool loadResult = false;
            errorMessage = string.Empty;
            // The list is cleared before parsing, so XML that cannot be parsed leaves it empty and
            // returns false.
            ServerProperties.Clear(); // clear previous Server Proeprties

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities in the XML are not fetched.
                doc.XmlResolver = null;

                doc.LoadXml(xmlContent);

                // Only QlmServerProperty elements under /QlmServerConfiguration/ServerProperties
                // are read. A missing child element becomes an empty string.
                foreach (XmlNode node in doc.SelectNodes("/QlmServerConfiguration/ServerProperties/QlmServerProperty"))
                {
                    try
                    {
                        if (node != null)
                        {
                            QlmServerProperty property = new QlmServerProperty();
                            property.Name = (node["Name"]?.InnerText ?? "");
                            property.Description = (node["Description"]?.InnerText ?? "");
                            property.Value = (node["Value"]?.InnerText ?? "");
                            property.Type = (node["ValueType"]?.InnerText ?? "");
                            ServerProperties.Add(property);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing node is skipped and its message appended. Loading goes on, and
                        // the method can still return true with a non-empty errorMessage.
                        errorMessage = string.Concat(errorMessage, e.Message);
                    }
                }

                // True means the document was parsed, not that every node loaded.
                loadResult = true;
            }
            catch (Exception e)
            {
                errorMessage = string.Concat(errorMessage, e.Message);
            }
            return loadResult;

        }

        public QlmServerProperty FindPropery(string name)
        {
            return this.FindPropery(string.Empty, name);
        }
        /// <summary>
        /// Looks only in ServerProperties, not in the cached table or the database.
        /// </summary>
        public QlmServerProperty FindPropery(string category, string name)
        {
            QlmServerProperty ret = null;
            foreach (QlmServerProperty property in ServerProperties)
            {
                // An empty category matches every entry. Category and name are compared ignoring
                // case, and the first match in list order wins.
                if (string.IsNullOrEmpty(category) || string.Compare(property.Category, category, true) == 0)
                {
                    if (string.Compare(property.Name, name, true) == 0)
                    {
                        ret = property;
                        break;
                    }
                }
            }
            return ret;
        }


        public bool LoadFromDb(out string errorMessage)
        {
            bool loadResult = false;
            errorMessage = string.Empty;

            ServerProperties.Clear();

            try
            {
                // A table that is already loaded is reused as it is; the database is read only
                // when the cache is null.
                if (this.serverPropertiesDataTable == null)
                {
                    InitServerProperties();
                }
                if (this.serverPropertiesDataTable != null)
                {

                    foreach (DataRow dr in this.serverPropertiesDataTable.Rows)
                    {
                        try
                        {
                            QlmServerProperty property = new QlmServerProperty();

                            // Name, category, description, value and type are copied.
                            property.Name = Convert.ToString(dr[ServerPropertiesDs.ServerPropertiesRow.PropertyNameColumnName]);
                            property.Category = Convert.ToString(dr["Category"]);
                            property.Description = Convert.ToString(dr[ServerPropertiesDs.ServerPropertiesRow.DescriptionColumnName]);
                            property.Value = Convert.ToString(dr[ServerPropertiesDs.ServerPropertiesRow.PropertyValueColumnName]);
                            property.Type = Convert.ToString(dr[ServerPropertiesDs.ServerPropertiesRow.PropertyTypeColumnName]);

                            ServerProperties.Add(property);
                        }
                        catch (Exception e)
                        {
                            // A row that fails to convert is skipped, and its message is appended
                            // to errorMessage.
                            errorMessage = string.Concat(errorMessage, e.Message);
                        }
                    }
                }
                // True even when some rows failed, or when the table could not be loaded and
                // stayed null.
                loadResult = true;
            }
            catch (Exception e)
            {
                errorMessage = string.Concat(errorMessage, e.Message);
            }
            return loadResult;

        }

        /// <summary>
        /// Writes an event to the event log table when its level is enabled
        /// </summary>
        /// <param name="source"></param>
        /// <param name="eventID"></param>
        /// <param name="a"></param>
        /// <param name="category"></param>
        /// <param name="user"></param>
        /// <param name="details"></param>
        private void LogEvent(string source, int eventID, QlmApp.EventType a, string category, string user, string details)
        {
            try
            {
                // The event type's numeric value is both the bit tested against LoggingLevel and
                // the level stored with the entry.
                int iLogLevel = (int)a;
                QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter ta = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();

                // Example: a type value of 4 with LoggingLevel 3 gives 3 & 4 = 0, which is not 4,
                // so the event is dropped before any database work.
                if ((LoggingLevel & iLogLevel) != iLogLevel)
                    return;

                if (mContext != null)
                {
                    if (!string.IsNullOrEmpty(mContext.ConnectionString))
                    {
                        ta.Connection.ConnectionString = mContext.ConnectionString;
                    }
                }

                // Every failure in logging, including a null details, is swallowed so that logging
                // never throws into the caller.
                ta.Insert(source, eventID, (short)iLogLevel, DateTime.Now, category, user, details.Trim());
            }
            catch
            {
            }
        }

        private string CallingUser(Microsoft.AspNetCore.Http.HttpContext context)
        {
            // Obtain network id, USER_INFO from HTTP_REQUEST_HEADER, if supported
            string token = string.Empty;

            // Prefers the authenticated user name. Without a context or identity the result is an
            // empty string.
            if (context != null && context.User != null && context.User.Identity != null)
            {
                token = context.User.Identity.Name;

                if (string.IsNullOrEmpty(token))
                {
                    try
                    {
                        // Falls back to the remote IP address when the identity has no name. The
                        // result is null when the connection feature is missing, and a missing
                        // address throws and leaves the token as it was.
                        token = context.Features.Get<Microsoft.AspNetCore.Http.Features.IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
                    }
                    catch { }
                }
            }

            return token;
        }

        /// <summary>
        /// call only good initialized clases....
        /// </summary>
        /// <param name="category"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetServerProperty(string category, string name, string value, out string errorMessage)
        {
            bool ret = false;
            errorMessage = string.Empty;
            try
            {
                // The list is loaded lazily, only when it is empty. A failed load returns false
                // with the load's error message.
                if (ServerProperties.Count == 0)
                {
                    if (!LoadFromDb(out errorMessage))
                        return false;
                }
                QlmServerProperty property = FindPropery(category, name);
                if (property != null)
                {
                    string originalValue = string.Empty;
                    int AffectedRows = 0;

                    // Encypt Passwords, Save for later
                    string encryptedVal = QlmServerPropertyMgr.EncryptProperty(name, value, property.Type, Key);

                    QlmSvcLib.ServerPropertiesDsTableAdapters.ServerPropertiesTableAdapter ta = new QlmSvcLib.ServerPropertiesDsTableAdapters.ServerPropertiesTableAdapter();
                    // Depending on What value is VIA Conn Config, Local, Remote, we want to connect to that Conn String ALWAYS
                    if (mContext != null)
                    {
                        if (!string.IsNullOrEmpty(mContext.ConnectionString))
                        {
                           // Update and audit read use the context's connection when one is set,
                           // so both act on the same database.
                           ta.Connection.ConnectionString = mContext.ConnectionString;
                        }
                    }

                    // Read before the update so the audit entry can show the old value and so
                    // unchanged values can be skipped.
                    originalValue = GetValueOfServerProperty(ta, category, name);
                    if (string.IsNullOrEmpty(category))
                        AffectedRows = ta.UpdateServerProperty(encryptedVal, name);
                    else
                        AffectedRows = ta.UpdateServerPropertyCategory(encryptedVal, name, category);

                    if (AffectedRows > 0)
                    {
                        // Ordinal, case-sensitive comparison of the stored text. Rewriting the
                        // same value still counts as success but adds no audit entry.
                        if (string.Compare(originalValue, encryptedVal, false) != 0)
                        {
                            string desc = string.Empty;
                            // For a password property, the entry records only which property
                            // changed and leaves out both values.
                            if (IsPasswordProperty(name, property.Type))
                            {
                                desc = string.Format("Change {0}", name);
                            }
                            else
                            {
                                desc = string.Format("Change {0} from '{1}' to '{2}'", name, Convert.ToString(originalValue), encryptedVal);
                            }
                            WriteAuditTrail(desc, this.callerID, QlmAuditTrailMgr.EAuditTrailIdentifier.Server_Property_Modified);
                        }
                    }
                    // Success means at least one row was updated. Any exception is swallowed and
                    // gives false, possibly with an empty errorMessage.
                    ret = (AffectedRows > 0);
                }
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="license"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public static bool SetServerProperty(QlmLicense license, string property, object value, out string errorMessage)
        {
            return QlmServerPropertyMgr.SetServerProperty(license, string.Empty, property, value, out errorMessage);

        }

        /// <summary>
        /// Obtains the collection of server properties from the license server
        /// </summary>
        /// <param name="license"></param>
        /// <param name="filter"></param>
        public static DataRowCollection GetServerProperties(QlmLicense license, string filter)
        {
            ILicenseInfo li = null;
            string dataSetXml = string.Empty;
            string response = string.Empty;
            string parseMessage = string.Empty;

            try
            {
                li = new LicenseInfo();
                // A filter is passed through to the request. The dataset XML and the server
                // response come back through the ref arguments.
                response = license.GetServerProperties(string.Empty, filter, ref dataSetXml);

                if (license.ParseResults(response, ref li, ref parseMessage) == true)
                {
                    DataSet ds = ReadDataSet(dataSetXml);
                    // A dataset with no tables throws here and ends in the catch; null is returned
                    // both for that and for an empty table.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        return ds.Tables[0].Rows;
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "Unable to Read Target Server Properties", 90, "QlmServerPropertyMgr");
            }
            return null;

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="license"></param>
        /// <param name="category">Category to match; when empty any category matches</param>
        /// <param name="property">Locate a server property based on a category and name name</param>
        /// <param name="value">value to set</param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public static bool SetServerProperty(QlmLicense license, string category, string property, object value, out string errorMessage)
        {
            DataSet serverPropsDs = null;
            DataRowCollection serverProps = null;
            ILicenseInfo li = null;
            string dataSetXml = string.Empty;
            string response = string.Empty;
            errorMessage = string.Empty;
            bool executeResult = false;

            // Fetches every property, because the whole set is sent back in one request below.
            response = license.GetServerProperties(string.Empty, string.Empty, ref dataSetXml);

            if (QlmServerPropertyMgr.VerifyResults(license, response, out li) == true)
            {
                serverPropsDs = ReadDataSet(dataSetXml);

                if (serverPropsDs != null)
                {
                    if (serverPropsDs.Tables[0].Rows.Count > 0)
                    {
                        serverProps = serverPropsDs.Tables[0].Rows;
                        if (serverProps != null)
                        {
                            foreach (DataRow dr in serverProps)
                            {
                                string tmpName = Convert.ToString(dr["PropertyName"]);

                                if (!string.IsNullOrEmpty(category))
                                {
                                    string tmpCategory = Convert.ToString(dr["Category"]);
                                    // Category and name are compared ordinally and are
                                    // case-sensitive, unlike FindPropery.
                                    if (!string.Equals(category, tmpCategory))
                                    {
                                        continue;
                                    }
                                }
                                if (string.Equals(property, tmpName))
                                {
                                    // Only the first matching row is changed. If nothing matches,
                                    // the unchanged set is still sent and its result returned.
                                    dr["PropertyValue"] = value;
                                    break;
                                }
                            }
                        }

                        // Sends all rows, changed or not, as one XML document.
                        string xml = GetServerPropertiesXml(serverPropsDs);
                        executeResult = QlmServerPropertyMgr.VerifyResults(license, license.SetServerProperties(string.Empty, xml), out li);
                    }
                    else
                    {
                        errorMessage = "No server properties found";
                    }
                }
                else
                {
                    errorMessage = "Could not get server properties";
                }
            }
            else
            {
                errorMessage = "Failed to verify the server response";
            }
            return executeResult;
        }

        /// <summary>
        /// A data set from its XML form; an empty text gives an empty data set.
        /// </summary>
        internal static DataSet ReadDataSet(string dataSetXml)
        {
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(dataSetXml))
                ds.ReadXml(new System.IO.StringReader(dataSetXml));
            return ds;
        }

        private static string GetServerPropertiesXml(DataSet ds)
        {
            string propertyValue;
            string propertyType;
            string propertyName;
            DataRowCollection rows = ds.Tables[0].Rows;
            QlmLicenseLib.IsXmlArgument xmlWriter = new QlmLicenseLib.IsXmlArgument();

            if (rows != null)
            {
                Hashtable htAttrib = new Hashtable();
                xmlWriter.AddFullElement("ServerProperties");

                foreach (DataRow dr in rows)
                {
                    try
                    {
                        propertyValue = Convert.ToString(dr["PropertyValue"]);
                        propertyType = Convert.ToString(dr["PropertyType"]);
                        propertyName = Convert.ToString(dr["PropertyName"]);
                        // Spaces are not allowed in XML element names, so "Smtp Port" is written
                        // as "Smtp_Port".
                        propertyName = propertyName.Replace(" ", "_");

                        xmlWriter.AddElement(propertyName, propertyValue);

                        if (string.Compare(propertyType, "password", true) == 0)
                        {
                            try
                            {
                                // Hashtable.Add throws on a duplicate name; that is caught, so
                                // only the first password entry of a name is kept.
                                htAttrib.Add(propertyName, propertyValue);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                xmlWriter.EndFullElement();
            }
            return xmlWriter.GetStringFragment();
        }

        public static string GetServerProperty(QlmLicense license, string category, string property)
        {
            string errorMessage;
            // The error message from the license call is dropped; callers see only the returned
            // value.
            return license.GetServerProperty(string.Empty, category, property, out errorMessage);
        }

        public static bool VerifyResults(QlmLicense license, string response, out ILicenseInfo li)
        {
            li = new LicenseInfo();
            string message = string.Empty;
            // The parse message is dropped, and li is always replaced with a new LicenseInfo
            // before parsing.
            return license.ParseResults(response, ref li, ref message);
        }

        internal void WriteAuditTrail(string message, string userIP, QlmAuditTrailMgr.EAuditTrailIdentifier a)
        {
            try
            {
                // Turns the enum name into the event name, so Server_Property_Modified becomes
                // "Server.Property.Modified".
                string eventName = a.ToString().Replace('_', '.');
                AuditMgr.AddAuditTrailRecord((int)a, eventName, message, userIP);
            }
            catch (Exception e)
            {
                // A failed audit write is logged and does not undo or fail the setting change.
                LogEvent("QlmServerPropertyMgr", 9930, QlmApp.EventType.Error, "Audit Trail", string.Empty, e.Message);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ta"></param>
        /// <param name="category"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetValueOfServerProperty(QlmSvcLib.ServerPropertiesDsTableAdapters.ServerPropertiesTableAdapter ta, string category, string name)
        {

            object propertyValue = null;
            QlmSvcLib.ServerPropertiesDs.ServerPropertiesDataTable dt;
            if (string.IsNullOrEmpty(category))
            {
                dt = ta.GetServerPropertyByPropertyName(name);
            }
            else
            {
                dt = ta.GetServerPropertyByPropertyNameCategory(name, category);
            }
            // With several matches the first row is used. No match returns an empty string, never
            // null.
            if (dt.Rows.Count > 0)
            {
                propertyValue = ((QlmSvcLib.ServerPropertiesDs.ServerPropertiesRow)dt.Rows[0]).PropertyValue;
            }
            return (propertyValue != null ? Convert.ToString(propertyValue) : string.Empty);
        }

    }
}
