/*
 * Rewrites the installed app's appsettings.json files during an upgrade, and recovers settings
 * from an older installation's files. UpdateAppSettingsFiles builds one connection string and one
 * allowed-origin value, then passes them to UpdateAppSettingsFile for each of four fixed paths
 * under the root folder. That method parses the JSON, changes only keys whose values differ
 * through the case-insensitive property helpers, and writes the file back only when something
 * changed. The URL and path helpers derive the CustomerManagerUrl value from the web service URL
 * and the file's location. ExtractLegacySettings reads a chain of legacy files in a fixed order,
 * and later sources replace or fill in values from earlier ones.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PelreBex {
    public partial class IsSetupUpgrade {

        #region "Update App Setting Files"

        /// <summary>
        /// Update all app settings files with new values while maintaining the JSON structure.
        /// </summary>
        public static bool UpdateAppSettingsFiles(string rootFolder, string dbServer, string dbName, string dbUser, string dbPassword, string communicationEncryptionKey, string adminEncryptionKey, string webServiceUrl, bool azureService, string customerPortalAppUrl, out List<string> messages) {
            // One message is added per candidate file, so the list always has four entries,
            // whether each file was updated, unchanged, missing or failed.
            messages = new List<string>();
            bool retVal = false;
            // An empty result here means no server or database name was given, and
            // UpdateAppSettingsFile then leaves the DBGroup entry as it is.
            string connectionString = BuildConnectionString(dbServer, dbName, dbUser, dbPassword, azureService);
            string allowedOrigins = string.Empty;
            if(!string.IsNullOrWhiteSpace(customerPortalAppUrl)) {
                try {
                    allowedOrigins = new Uri(customerPortalAppUrl).GetLeftPart(UriPartial.Authority);
                } catch { }
            }
            // The paths use backslash separators, and the Scheduler checks in
            // UpdateAppSettingsFile match against these same backslash forms.
            string[] appSettingsFiles = new[] {
                Path.Combine(rootFolder, @"wwwroot\App_Data\appsettings.json"),
                Path.Combine(rootFolder, @"wwwroot\appsettings.json"),
                Path.Combine(rootFolder, @"Scheduler\appsettings.json"),
                Path.Combine(rootFolder, @"Scheduler\config\appsettings.json")
            };
            for(int i = 0; i < appSettingsFiles.Length; i++) {
                string message = string.Empty;
                bool updated = UpdateAppSettingsFile(appSettingsFiles[i], rootFolder, connectionString, communicationEncryptionKey, adminEncryptionKey, webServiceUrl, azureService, allowedOrigins, out message);
                // The overall result is true when at least one file was rewritten. A missing or
                // failing file does not stop the remaining files from being processed.
                retVal |= updated;
                messages.Add(message);
            }
            return retVal;
        }
        /// <summary>
        /// Updates the QLM app services in an appsettings.json file
        /// </summary>
        /// <returns>bool</returns>
        private static bool UpdateAppSettingsFile(string appSettingsFile, string rootFolder, string connectionString, string communicationEncryptionKey, string adminEncryptionKey, string webServiceUrl, bool azureService, string allowedOrigins, out string message) {
            message = string.Empty;
            bool retVal = false;
            // A missing file gets its own message and counts as not updated. It is not treated as
            // an error.
            if(!File.Exists(appSettingsFile)) {
                message = string.Format(MsgUtils.MSG662, appSettingsFile);
                return false;
            }
            try {
                // The whole document is loaded into a JObject and changed in memory. Nothing
                // reaches disk until the final write, so a failure partway leaves the file
                // untouched.
                JObject jsonObj = JObject.Parse(File.ReadAllText(appSettingsFile));
                // Update ConnectionStrings
                JProperty connectionStrings = GetPropertyCaseInsensitive(jsonObj, "ConnectionStrings");
                if(connectionStrings != null) {
                    if(!string.IsNullOrWhiteSpace(connectionString)) {
                        // Update specific connection strings that are primarily used by the QLM server
                        JProperty dbGroupconnectionString = GetPropertyCaseInsensitive((JObject)connectionStrings.Value, "DBGroup");
                        if(dbGroupconnectionString != null) {
                            // Unlike the AppSettings keys, DBGroup is only replaced when it
                            // already exists and differs. It is never added, so a file without it
                            // keeps its structure.
                            if(connectionString != dbGroupconnectionString.Value.Value<string>() ) {
                                dbGroupconnectionString.Value = new JValue(connectionString);
                                retVal = true;
                            }
                        }
                    }
                }
                // Update AppSettings
                JProperty appSettings = GetPropertyCaseInsensitive(jsonObj, "AppSettings");
                if(appSettings != null) {
                    // Each AppSettings key below is added when missing and replaced when
                    // different. Any single change sets retVal and causes the file to be
                    // rewritten.
                    JObject appSettingsObj = (JObject)appSettings.Value;
                    retVal |= UpdatePropertyValueCaseInsensitive(appSettingsObj, "CommKey", communicationEncryptionKey);
                    retVal |= UpdatePropertyValueCaseInsensitive(appSettingsObj, "AdminSettingsKey", adminEncryptionKey);
                    retVal |= UpdatePropertyValueCaseInsensitive(appSettingsObj, "WebService", webServiceUrl);
                    // The flag is stored as the string "True" or "False", because the string
                    // helper is used rather than the bool one.
                    retVal |= UpdatePropertyValueCaseInsensitive(appSettingsObj, "AzureService", azureService.ToString());
                    if (azureService){
                        retVal |= UpdatePropertyValueCaseInsensitive(appSettingsObj, "CustomerManagerUrl", "");
                    }
                    else {
                        // Use web service path to update the Customermanager path
                        string webServiceApplicationPath = ExtractFolderFromUrl(webServiceUrl);
                        // The root folder's own name is needed so that ExtractPathAfterFolder can
                        // locate it among the file's directory parts. Trailing separators are
                        // trimmed first, because Path.GetFileName would otherwise return an empty
                        // name.
                        string rootFolderName = Path.GetFileName(rootFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                        string pathAfterRoot = ExtractPathAfterFolder(appSettingsFile, rootFolderName);
                        // For example, a service URL ".../cust1/qlmsvc/..." and the file
                        // Root\Scheduler\config\appsettings.json give
                        // "Manager-cust1(Scheduler\config)". Without a customer folder the value
                        // is just "(Scheduler\config)".
                        string managerServiceApplicationPath = string.IsNullOrWhiteSpace(webServiceApplicationPath) ? pathAfterRoot : string.Concat("Manager", webServiceApplicationPath, pathAfterRoot); 
                        retVal |= UpdatePropertyValueCaseInsensitive(appSettingsObj, "CustomerManagerUrl", managerServiceApplicationPath);
                    }
                }
                if(!string.IsNullOrWhiteSpace(allowedOrigins)) {
                    // Both Contains tests must succeed before AllowedOrigins is written, and that
                    // write goes to the top level of the document rather than into AppSettings.
                    if(appSettingsFile.Contains("Scheduler\\appsettings.json")) {
                        if(appSettingsFile.Contains("Scheduler\\config\\appsettings.json")) {
                            retVal |= UpdatePropertyValueCaseInsensitive(jsonObj, "AllowedOrigins", allowedOrigins);
                        }
                    }

                }
                // Writing only on change keeps unchanged files byte-identical. The rewrite uses
                // indented formatting, so a changed file's original layout is not preserved.
                if(retVal) {
                    File.WriteAllText(appSettingsFile, jsonObj.ToString(Newtonsoft.Json.Formatting.Indented));
                    message = string.Format(MsgUtils.MSG663, appSettingsFile);
                } else {
                    message = string.Format(MsgUtils.MSG660, appSettingsFile);
                }
            } catch(Exception ex) {
                // Parse errors, invalid casts and IO errors all end up here. The method reports
                // failure even if some values had already been changed in memory.
                message = string.Format(MsgUtils.MSG664, appSettingsFile, LogUtils.GetExceptionMessage(ex));
                return false;
            }
            return retVal;
        }
        /// <summary>
        /// Utility method to get property from JObject case insensitively.
        /// </summary>
        private static JProperty GetPropertyCaseInsensitive(JObject obj, string propertyName) {
            // The first property whose name matches ignoring case wins, so "appsettings" and
            // "AppSettings" are treated as the same key.
            return obj.Properties().FirstOrDefault(p => string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        ///  Utility method to update property value case insensitively.
        /// </summary>
        private static bool UpdatePropertyValueCaseInsensitive(JObject obj, string propertyName, string newValue) {
            // The helper returns true only when the object was actually modified, which lets
            // callers accumulate changes with |=.
            JProperty property = GetPropertyCaseInsensitive(obj, propertyName);
            if(property != null) {
                // The existing value is compared as a string. An equal value leaves the token and
                // its type untouched, and the method returns false.
                if (property.Value.Value<string>() != newValue) {
                    property.Value = new JValue(newValue);
                    return true;
                }
            }
            else {
                // A missing key is added under the name given here, with the caller's casing, and
                // counts as a change even when the value is empty.
                obj.Add(propertyName, newValue);
                return true;
            }
            return false;
        }


        /// <summary>
        ///  Utility method to update property value case insensitively.
        /// </summary>
        private static bool UpdatePropertyValueCaseInsensitiveBool(JObject obj, string propertyName, bool newValue) {
            // The same pattern as the string helper, but the existing value is compared as a bool
            // and a missing key is added as a JSON boolean.
            JProperty property = GetPropertyCaseInsensitive(obj, propertyName);
            if(property != null) {
                if (property.Value.Value<bool>() != newValue) {
                    property.Value = new JValue(newValue);
                    return true;
                }
            }
            else {
                obj.Add(propertyName, newValue);
                return true;
            }
            return false;
        }

        /// <summary>
        ///  Utility method to update property value case insensitively.
        /// </summary>
        private static bool UpdatePropertyValueCaseInsensitiveInt(JObject obj, string propertyName, int newValue) {
            // The same pattern again, comparing the existing value as an int and adding a missing
            // key as a JSON number.
            JProperty property = GetPropertyCaseInsensitive(obj, propertyName);
            if(property != null) {
                if (property.Value.Value<int>() != newValue) {
                    property.Value = new JValue(newValue);
                    return true;
                }
            }
            else {
                obj.Add(propertyName, newValue);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Create a connection string based on server and database name
        /// </summary>
        private static string BuildConnectionString(string dbServer, string dbName, string dbUser, string dbPassword, bool azureService) {
            // Both server and database are required. When either is blank, callers receive an
            // empty string and no connection string is written.
            if(string.IsNullOrWhiteSpace(dbServer) || string.IsNullOrWhiteSpace(dbName)) {
                return string.Empty;
            }
            // Only the server keyword depends on the Azure flag. For example, server "SQL01" and
            // database "Qlm" give "Data Source=SQL01;Initial Catalog=Qlm;..." without Azure, and
            // "Server=SQL01;..." with it.
            string dbServerType = azureService ? "Server" : "Data Source";
            return $"{dbServerType}={dbServer};Initial Catalog={dbName};Persist Security Info=True;User ID={dbUser};Password={dbPassword};TrustServerCertificate=True"; 
        }

        private static string ExtractFolderFromUrl(string webServiceUrl) {
            if(string.IsNullOrWhiteSpace(webServiceUrl)) {
                return string.Empty;
            }
            try {
                var segments = new Uri(webServiceUrl).Segments;
                for(int i = 0; i < segments.Length; i++) {
                    if(segments[i].TrimEnd('/').Equals("qlmsvc", StringComparison.OrdinalIgnoreCase)) {
                        // Index 1 means qlmsvc sits directly under the root "/" segment, so there
                        // is no customer folder and an empty string is returned.
                        if(i > 1) {
                            // The result starts with a dash, e.g. "-cust1", so it can be appended
                            // directly to "Manager".
                            return string.Concat("-", segments[i - 1].TrimEnd('/'));
                        }
                        break;
                    }
                }
            } catch { }
            return string.Empty;
        }

        /// <summary>
        /// This does the same search as ExtractFolderFromUrl but returns the bare folder name, for
        /// example "cust1", without the leading dash. An invalid URL or one without qlmsvc gives an
        /// empty string.
        /// </summary>
        public static string ExtractCustomerFolderFromUrl(string webServiceUrl) {
            if(string.IsNullOrWhiteSpace(webServiceUrl)) {
                return string.Empty;
            }
            try {
                var segments = new Uri(webServiceUrl).Segments;
                for(int i = 0; i < segments.Length; i++) {
                    if(segments[i].TrimEnd('/').Equals("qlmsvc", StringComparison.OrdinalIgnoreCase)) {
                        if(i > 1) {
                            return segments[i - 1].TrimEnd('/');
                        }
                        break;
                    }
                }
            } catch { }
            return string.Empty;
        }
        /// <summary>
        /// Extracts the path after the specified folder name from the file path and returns it as a string in parentheses
        /// </summary>
        public static string ExtractPathAfterFolder(string filePath, string rootFolder) {
            if(string.IsNullOrWhiteSpace(filePath) || string.IsNullOrWhiteSpace(rootFolder)) {
                return string.Empty;
            }
            try {
                // Only the directory part is examined, so the file name never takes part in the
                // match.
                string? directory = Path.GetDirectoryName(filePath);
                if(string.IsNullOrWhiteSpace(directory)) {
                    return string.Empty;
                }
                // Both separator kinds are split on, and empty entries are dropped, so repeated or
                // trailing separators do not create blank parts.
                string[] pathParts = directory.Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
                int rootFolderIndex = -1;
                for(int i = 0; i < pathParts.Length; i++) {
                    if(pathParts[i].Equals(rootFolder, StringComparison.OrdinalIgnoreCase)) {
                        rootFolderIndex = i;
                        break;
                    }
                }
                // If the root name is absent, or the file sits directly in the root folder, only
                // the immediate directory name is returned, for example "(Root)" or "(config)".
                if(rootFolderIndex < 0 || rootFolderIndex >= pathParts.Length - 1) {
                    return string.Format("({0})", Path.GetFileName(directory));
                }
                List<string> pathAfterRoot = new List<string>();
                for(int i = rootFolderIndex + 1; i < pathParts.Length; i++) {
                    pathAfterRoot.Add(pathParts[i]);
                }
                // For example, "C:\Apps\Root\Scheduler\config\appsettings.json" with root "Root"
                // gives "(Scheduler\config)", and Root\wwwroot\appsettings.json gives "(wwwroot)".
                return string.Format("({0})", string.Join("\\", pathAfterRoot));
            } catch {
                return string.Empty;
            }
        }

        #endregion "Update App Setting Files"

        #region "QLM3 Support Methods"

        /// <summary>
        /// Extracts from best information source in QLM3 app
        /// Service info.txt file -> TelroNex.config -> QSettings registry entries
        /// </summary>
        public static bool ExtractLegacySettings(
            string mainDirectory,
            out string connectionString,
            out string communicationEncryptionKey,
            out string adminEncryptionKey,
            out string webServiceUrl,
            out List<string> messages) {
            // All outputs start empty, so a value that no source supplies stays empty and feeds
            // into the false result at the end.
            connectionString = string.Empty;
            communicationEncryptionKey = string.Empty;
            adminEncryptionKey = string.Empty;
            webServiceUrl = string.Empty;
            messages = new List<string>();

            // 1) Try service info file (highest priority).
            string sourcePath = Path.Combine(mainDirectory, @"Scheduler\config\service_info.txt");
            // The file is looked for first with a .txt extension and then without one. Only the
            // first of the two that exists is read.
            if(!File.Exists(sourcePath)) {
                sourcePath = Path.Combine(mainDirectory, @"Scheduler\config\service_info");
            }
            if(File.Exists(sourcePath)) {
                MsgUtils.LogAnyway(messages, string.Format("Reading legacy settings from {0}", sourcePath));
                if(TryReadLegacySettingsFromFile(
                    sourcePath,
                    out string fileCommunicationEncryptionKey,
                    out string fileAdminEncryptionKey,
                    out string fileConnectionString,
                    out string fileWebServiceUrl)) {

                    communicationEncryptionKey = fileCommunicationEncryptionKey;
                    adminEncryptionKey = fileAdminEncryptionKey;
                    connectionString = fileConnectionString;
                    webServiceUrl = fileWebServiceUrl;
                } else {
                    MsgUtils.LogAnyway(messages, string.Format("Unable to parse legacy settings file: {0}", sourcePath));
                }
            }

            // 2) Supplement/override from TelroNex.config if available.
            string telroNexConfigBasePath = mainDirectory;
            // TelroNex.config is looked for in the main directory first and then under bin.
            string telroNexConfigPath = Path.Combine(telroNexConfigBasePath, "TelroNex.config");
            string telroNexConfigRootElement = "TelroNex";
            if(!File.Exists(telroNexConfigPath)) {
                telroNexConfigPath = Path.Combine(telroNexConfigBasePath, @"bin\TelroNex.config");
                telroNexConfigRootElement = "TelroNex";
            }
            if(File.Exists(telroNexConfigPath)) {
                MsgUtils.LogAnyway(messages, string.Format("Reading TelroNex settings from {0}", telroNexConfigPath));
                if(TryReadTelroNexSettingsFromFile(
                    telroNexConfigPath,
                    telroNexConfigRootElement,
                    out string appCommunicationEncryptionKey,
                    out string appAdminEncryptionKey,
                    out string appConnectionString,
                    out string appWebServiceUrl,
                    out string appNotGranularMessage)) {

                    // When TelroNex.config parses, its keys replace those from the service info file
                    // even if they are empty. The connection string from this file is not used.
                    communicationEncryptionKey = appCommunicationEncryptionKey;
                    adminEncryptionKey = appAdminEncryptionKey;

                    // A blank URL from TelroNex.config does not erase a URL already taken from the
                    // service info file.
                    if(!string.IsNullOrWhiteSpace(appWebServiceUrl)) {
                        webServiceUrl = appWebServiceUrl;
                    }
                    MsgUtils.LogAnyway(messages, appNotGranularMessage);
                } else {
                    MsgUtils.LogAnyway(messages, string.Format("Unable to parse TelroNex settings file: {0}", telroNexConfigPath));
                }
            }
            // TelroNex.Settings.config is read only while no web service URL has been found, but when
            // it parses it also replaces both keys.
            if(string.IsNullOrWhiteSpace(webServiceUrl)) {
                // Note the different out order here: the admin key comes before the communication
                // key. The assignments below map each one to the matching variable.
                string telroNexSettingsPath = Path.Combine(mainDirectory, @"wwwroot\App_Data\TelroNex.Settings.config");
                if(File.Exists(telroNexSettingsPath)) {
                    MsgUtils.LogAnyway(messages, string.Format("Reading TelroNex.Settings from {0}", telroNexSettingsPath));
                    if(TryReadTelroNexUserSettingsFromFile(
                        telroNexSettingsPath,
                        out string appSettingsConnectionString,
                        out string appSettingsAdminEncryptionKey,
                        out string appSettingsCommunicationEncryptionKey,
                        out string appServiceUrl,
                        out string appSettingsNotGranularMessage)) {


                        communicationEncryptionKey = appSettingsCommunicationEncryptionKey;
                        adminEncryptionKey = appSettingsAdminEncryptionKey;
                        if(!string.IsNullOrWhiteSpace(appServiceUrl)) {
                            webServiceUrl = appServiceUrl;
                        }
                        MsgUtils.LogAnyway(messages, appSettingsNotGranularMessage);
                    } else {
                        MsgUtils.LogAnyway(messages, string.Format("Unable to parse TelroNex Settings file: {0}", telroNexSettingsPath));
                    }
                }
            }

            // 3) Fetch web service Url from Registry (Windows Only).
            if(string.IsNullOrWhiteSpace(webServiceUrl)) {
                // The QSettings values are read from an exported .reg file on disk, not from the
                // live registry. This is used only as the last source for the URL.
                string qSettingsRegistryPath = Path.Combine(mainDirectory, @"wwwroot\App_Data\QSettings.reg");
                if(File.Exists(qSettingsRegistryPath)) {
                    MsgUtils.LogAnyway(messages, string.Format("Reading QSettings from {0}", qSettingsRegistryPath));
                    if(TryReadQSettingsWebServiceUrlFromFile(qSettingsRegistryPath, out string registryWebServiceUrl, out string messageOut)) {
                        if(!string.IsNullOrWhiteSpace(registryWebServiceUrl)) {
                            webServiceUrl = registryWebServiceUrl;
                        }
                        MsgUtils.LogAnyway(messages, messageOut);
                    } else {
                        MsgUtils.LogAnyway(messages, string.Format("Unable to parse QSettings registry file: {0}", qSettingsRegistryPath));
                    }
                }
            }

            // Fix common legacy mistake: /deskweb (or similar folder name) is not where QMCustomer lives
            // if another folder (source) already points to this installation.
            if(!string.IsNullOrWhiteSpace(webServiceUrl)) {
                string legacyFolderName = "/deskweb/qlmsvc";
                if(webServiceUrl.IndexOf(legacyFolderName, StringComparison.OrdinalIgnoreCase) >= 0) {
                    webServiceUrl = System.Text.RegularExpressions.Regex.Replace(webServiceUrl, System.Text.RegularExpressions.Regex.Escape(legacyFolderName), "/qlmsvc", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    MsgUtils.LogAnyway(messages, string.Format("Converted legacy /deskwebb in url to {0}", webServiceUrl));
                }
            }
            // Success needs a connection string and both keys. Only the service info file sets the
            // connection string, so without that file the result is always false, even if the
            // other sources supply keys and a URL.
            return !(string.IsNullOrWhiteSpace(connectionString) || string.IsNullOrWhiteSpace(communicationEncryptionKey) || string.IsNullOrWhiteSpace(adminEncryptionKey));
        }

        #endregion "QLM3 Support Methods"
    }
}
