/*
 * Rewrites the appsettings.json files of an installed site so that they carry the given connection
 * string, encryption keys, path bases and web service addresses. UpdateAllAppSettings derives the
 * name of the install folder and runs the per-file updaters over the root, IsQlmAdminApi,
 * IsQlmAdmin and IsQlmAdmin.Vue files. Each updater reads and parses its file, changes the values
 * case-insensitively, and writes the file back indented only when it set something. Failures are
 * added to a shared message list as text and turned into a false result, so the caller sees every
 * step's outcome in one list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace PelreBex
{
    public partial class IsSetupUpgrade
    {
        private static string NormalizeWebServiceUrl(string webServiceUrl)
        {
            if (!string.IsNullOrEmpty(webServiceUrl)
                && webServiceUrl.IndexOf("/", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                webServiceUrl = Regex.Replace(
                    webServiceUrl,
                    @"/api/v\d+(?:\.\d+)*/gateway\.ashx$",
                    "/api",
                    RegexOptions.IgnoreCase);

                webServiceUrl = Regex.Replace(
                    webServiceUrl,
                    @"/gateway\.ashx$",
                    "/api",
                    RegexOptions.IgnoreCase);
            }

            return webServiceUrl;
        }

        /// <summary>
        /// Returns false if any file step failed, but it runs every step anyway so one broken file
        /// does not stop the others. The path bases use the last folder name of mainDirectory: for
        /// "C:\inetpub\Qlm" the root file gets "/Qlm/IsQlmGateway" and the Vue file gets "/Qlm".
        /// </summary>
        public static bool UpdateAllAppSettings(
            string mainDirectory,
            string connectionString,
            string communicationEncryptionKey,
            string adminEncryptionKey,
            string webServiceUrl,
            out List<string> messages)
        {
            messages = new List<string>();
            bool ret = true;

            try
            {
                // Only the last path segment is used, so the path bases stay relative to the site
                // root whatever the physical location is.
                string uploadDirPath = new DirectoryInfo(mainDirectory).Name;
                connectionString = IsSecurity.IsSecureString.RemoveWhiteSpaces(connectionString);

                string appSettingsPath = Path.Combine(mainDirectory, "appsettings.json");
                string pathBase = "/" + uploadDirPath + "/IsQlmGateway";
                // The root file is passed an empty web service URL, so its WebServiceUrl and
                // QlmLicenseAdmin values are left as they are.
                if (!UpdateAppSettingsJsonFile(appSettingsPath, pathBase, connectionString,
                        communicationEncryptionKey, adminEncryptionKey, string.Empty, messages))
                    ret = false;

                appSettingsPath = Path.Combine(mainDirectory, "IsQlmAdminApi", "appsettings.json");
                pathBase = "/" + uploadDirPath + "/IsQlmAdminApi";
                if (!UpdateAppSettingsJsonFile(appSettingsPath, pathBase, connectionString,
                        communicationEncryptionKey, adminEncryptionKey, webServiceUrl, messages))
                    ret = false;

                appSettingsPath = Path.Combine(mainDirectory, "IsQlmAdmin", "appsettings.json");
                pathBase = "/" + uploadDirPath + "/IsQlmAdmin";
                if (!UpdateAppSettingsJsonFile(appSettingsPath, pathBase, connectionString,
                        communicationEncryptionKey, adminEncryptionKey, webServiceUrl, messages))
                    ret = false;

                // The IsQlmAdmin file is read and written three times in a row. Each later step
                // parses what the earlier step saved, so this order keeps all three sets of
                // changes in the file.
                if (!UpdateJwtSecretKeyIfRequired(appSettingsPath, messages))
                    ret = false;

                if (!UpdateWebServiceEndpoints(Path.Combine(mainDirectory, "IsQlmAdmin", "appsettings.json"), webServiceUrl, messages))
                    ret = false;

                appSettingsPath = Path.Combine(mainDirectory, "IsQlmAdmin.Vue", "appsettings.json");
                pathBase = "/" + uploadDirPath;
                if (!UpdateAppSettingsJsonFile(appSettingsPath, pathBase, connectionString,
                        communicationEncryptionKey, adminEncryptionKey, webServiceUrl, messages))
                    ret = false;

                return ret;
            }
            catch (System.Exception ex)
            {
                // Reached only for errors outside the per-file methods, which catch their own, for
                // example a mainDirectory that DirectoryInfo rejects.
                messages.Add(
                    "UpdateAllAppSettings → appsettings.json dosyaları güncellenirken hata oluştu" +
                    "\r\n" + IsCommon.Util.Methods.GetExceptionInfo(ex));
                return false;
            }
        }

        /// <summary>
        /// A missing file counts as success and is only noted, so optional sub-applications can be
        /// absent. Only sections that already exist are changed: ConnectionStrings.AppDBContext,
        /// the AppSettings keys and the QlmLicenseAdmin value. An empty argument leaves its key
        /// untouched. Returns false only on a parse or I/O error.
        /// </summary>
        public static bool UpdateAppSettingsJsonFile(
            string appSettingsPath,
            string pathBase,
            string connectionString,
            string communicationEncryptionKey,
            string adminEncryptionKey,
            string webServiceUrl,
            List<string> messages)
        {
            if (!File.Exists(appSettingsPath))
            {
                if (messages != null)
                    IsCommon.Util.Methods.AddMessage(messages, "UpdateAppSettingsFile → appsettings.json dosyası bulunamadı → Path: " + appSettingsPath);
                return true;
            }
            else
            {
                if (messages != null)
                    IsCommon.Util.Methods.AddMessage(messages, "UpdateAppSettingsFile → appsettings.json dosyası güncelleniyor → Path: " + appSettingsPath);

                try
                {
                    string? jsonText = Methods.ReadAllTextWithAutoEncoding(appSettingsPath);
                    JsonDocumentOptions jsonDocumentOptions = new()
                    {
                        CommentHandling = JsonCommentHandling.Skip,
                        AllowTrailingCommas = true
                    };

                    // Comments and trailing commas are accepted when parsing, but the comments are
                    // not kept in the node tree, so a rewritten file loses them.
                    JsonNode? rootNode = JsonNode.Parse(jsonText, default, jsonDocumentOptions);

                    if (rootNode == null)
                    {
                        if (messages != null)
                            IsCommon.Util.Methods.AddMessage(messages, "UpdateAppSettingsFile → JSON dosyası ayrıştırılamadı veya root düğüm null → Path: " + appSettingsPath);
                        return false;
                    }

                    bool settingsChanged = false;

                    if (!string.IsNullOrEmpty(connectionString))
                    {
                        JsonObject? connectionStringsNode = JsonNodeHelpers.FindJsonNode(rootNode, "ConnectionStrings")?.AsObject();

                        if (connectionStringsNode != null)
                        {
                            // The connection string is normalised so that a password entry always
                            // appears, even an empty one.
                            string connStr = NormalizeConnectionString2(connectionString);
                            if (SetJsonPropertyValue(connectionStringsNode, "AppDBContext", connStr))
                                settingsChanged = true;
                        }
                    }

                    JsonObject? appSettings = JsonNodeHelpers.FindJsonNode(rootNode, "AppSettings")?.AsObject();

                    if (appSettings != null)
                    {
                        if (!string.IsNullOrEmpty(pathBase))
                        {
                            if (SetJsonPropertyValue(appSettings, "PathBase", pathBase))
                                settingsChanged = true;
                        }

                        if (!string.IsNullOrEmpty(communicationEncryptionKey))
                        {
                            if (SetJsonPropertyValue(appSettings, "CommunicationEncryptionKey", communicationEncryptionKey))
                                settingsChanged = true;
                        }

                        if (!string.IsNullOrEmpty(adminEncryptionKey))
                        {
                            if (SetJsonPropertyValue(appSettings, "AdminEncryptionKey", adminEncryptionKey))
                                settingsChanged = true;
                        }

                        if (!string.IsNullOrEmpty(webServiceUrl))
                        {
                            if (SetJsonPropertyValue(appSettings, "WebServiceUrl", webServiceUrl))
                                settingsChanged = true;
                        }
                    }

                    // QlmLicenseAdmin is written on the root object, and only when a
                    // QlmLicenseAdmin node already exists.
                    if (!string.IsNullOrEmpty(webServiceUrl)
                        && JsonNodeHelpers.FindJsonNode(rootNode, "QlmLicenseAdmin") != null)
                    {
                        try
                        {
                            System.Uri webSvcUri = new(webServiceUrl);
                            string webSvcPublicUrl = webSvcUri.Scheme + "://" + webSvcUri.Authority + "/" + webSvcUri.AbsolutePath.TrimStart('/');

                            if (SetJsonPropertyValue(rootNode.AsObject(), "QlmLicenseAdmin", webSvcPublicUrl))
                                settingsChanged = true;
                        }
                        catch { }
                    }

                    // SetJsonPropertyValue returns true on every call, so the file is rewritten
                    // whenever any value was applied, even if it was the same as before.
                    if (settingsChanged)
                    {
                        string oldText = Path.GetFileName(appSettingsPath);
                        if (messages != null)
                            IsCommon.Util.Methods.AddMessage(messages, "UpdateAppSettingsFile → appsettings.json dosyasındaki değerler güncelleniyor → Path: " + oldText);

                        JsonSerializerOptions jsonSerializerOptions = IsJson.IsJsonSerializerOptions.CreateJsonSerializerOptions();
                        IsJson.IsJsonSerializerOptions.SetIndent(jsonSerializerOptions, true);

                        string updatedJsonText = IsJson.IsJsonSerializerOptions.ToJsonText(rootNode, jsonSerializerOptions);

                        IsFile.IsPath.WriteAllText(appSettingsPath, updatedJsonText);

                        if (messages != null)
                            IsCommon.Util.Methods.AddMessage(messages, "UpdateAppSettingsFile → appsettings.json dosyasındaki değerler güncellendi → Path: " + appSettingsPath);
                    }

                    return true;
                }
                catch (System.Exception ex)
                {
                    if (messages != null)
                        IsCommon.Util.Methods.AddMessage(messages,
                            "UpdateAppSettingsFile → Sorun → Path: " + appSettingsPath +
                            " → Hata: " + IsCommon.Util.Methods.GetExceptionInfo(ex));
                    return false;
                }
            }
        }

        /// <summary>
        /// Puts a fresh random JWT secret into the top-level JwtSettings section, but only when
        /// SecretKey is missing, blank or exactly "CHANGE_ME__". An existing real key is kept, so
        /// running this again does not log out sessions signed with it. A missing file or a missing
        /// section returns true with no change.
        /// </summary>
        public static bool UpdateJwtSecretKeyIfRequired(
            string appSettingsPath,
            List<string> messages)
        {
            if (!File.Exists(appSettingsPath))
            {
                if (messages != null)
                    IsCommon.Util.Methods.AddMessage(messages, "UpdateJwtSecretKeyIfRequired → appsettings.json dosyası bulunamadı → Path: " + appSettingsPath);
                return true;
            }

            try
            {
                string? jsonText = Methods.ReadAllTextWithAutoEncoding(appSettingsPath);
                JsonDocumentOptions jsonDocumentOptions = new()
                {
                    CommentHandling = JsonCommentHandling.Skip,
                    AllowTrailingCommas = true
                };

                JsonNode? rootNode = JsonNode.Parse(jsonText, default, jsonDocumentOptions);
                if (rootNode == null)
                {
                    if (messages != null)
                        IsCommon.Util.Methods.AddMessage(messages, "UpdateJwtSecretKeyIfRequired → JSON dosyası ayrıştırılamadı veya root düğüm null → Path: " + appSettingsPath);
                    return false;
                }

                JsonObject? jwtSettings = FindJsonPropertyValue(rootNode.AsObject(), "JwtSettings")?.AsObject();
                if (jwtSettings == null)
                    return true;

                // GetValue<string> throws if SecretKey is not a JSON string. The catch below turns
                // that into a false result.
                string? currentSecretKey = FindJsonPropertyValue(jwtSettings, "SecretKey")?.GetValue<string>();
                if (!string.IsNullOrWhiteSpace(currentSecretKey) && !string.Equals(currentSecretKey, "CHANGE_ME__", System.StringComparison.Ordinal))
                    return true;

                // The new key is used as it is. No other file is told about it here.
                string newSecretKey = GenerateEncryptionKey();

                SetJsonPropertyValue(jwtSettings, "SecretKey", newSecretKey);

                string oldText = Path.GetFileName(appSettingsPath);
                if (messages != null)
                    IsCommon.Util.Methods.AddMessage(messages, "UpdateJwtSecretKeyIfRequired → appsettings.json dosyasındaki SecretKey güncelleniyor → Path: " + oldText);

                JsonSerializerOptions jsonSerializerOptions = IsJson.IsJsonSerializerOptions.CreateJsonSerializerOptions();
                IsJson.IsJsonSerializerOptions.SetIndent(jsonSerializerOptions, true);
                string updatedJsonText = IsJson.IsJsonSerializerOptions.ToJsonText(rootNode, jsonSerializerOptions);
                IsFile.IsPath.WriteAllText(appSettingsPath, updatedJsonText);

                if (messages != null)
                    IsCommon.Util.Methods.AddMessage(messages, "UpdateJwtSecretKeyIfRequired → appsettings.json dosyasındaki SecretKey güncellendi → Path: " + appSettingsPath);

                return true;
            }
            catch (System.Exception ex)
            {
                if (messages != null)
                    IsCommon.Util.Methods.AddMessage(messages,
                        "UpdateJwtSecretKeyIfRequired → Sorun → Path: " + appSettingsPath +
                        " → Hata: " + IsCommon.Util.Methods.GetExceptionInfo(ex));
                return false;
            }
        }

        /// <summary>
        /// 48 random bytes encode to exactly 64 base64 characters with no padding, because 48 is a
        /// multiple of 3. Swapping "+" and "/" for "-" and "_" gives a URL-safe key, and the
        /// TrimEnd only matters for lengths that would need padding.
        /// </summary>
        private static string GenerateEncryptionKey()
        {
            byte[] bytes = new byte[48];
            RandomNumberGenerator? rng = RandomNumberGenerator.Create();
            try
            {
                rng.GetBytes(bytes);
            }
            finally
            {
                if (rng != null)
                    rng.Dispose();
            }

            return System.Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').TrimEnd('=');
        }

        private static bool UpdateWebServiceEndpoints(string appSettingsPath, string webServiceUrl, List<string>? messages)
        {
            if (!File.Exists(appSettingsPath))
            {
                if (messages != null)
                    IsCommon.Util.Methods.AddMessage(messages, "UpdateWebServiceUrlForClientDownload → appsettings.json dosyası bulunamadı → Path: " + appSettingsPath);
                return true;
            }
            else
            {
                if (messages != null)
                    IsCommon.Util.Methods.AddMessage(messages, "UpdateWebServiceUrlForClientDownload → appsettings.json dosyası güncelleniyor → Path: " + appSettingsPath);

                try
                {
                    string webSvcPublicUrl = NormalizeWebServiceUrl(webServiceUrl);
                    // An empty web service URL means there is nothing to derive, so this is
                    // reported and counted as success.
                    if (string.IsNullOrEmpty(webSvcPublicUrl))
                    {
                        if (messages != null)
                            IsCommon.Util.Methods.AddMessage(messages, "UpdateWebServiceUrlForClientDownload → WebServiceUrl boş → " + webServiceUrl);
                        return true;
                    }

                    // Trailing slashes are removed so that the suffixes below never produce a
                    // double slash.
                    webSvcPublicUrl = webSvcPublicUrl.TrimEnd('/');

                    string? jsonText = Methods.ReadAllTextWithAutoEncoding(appSettingsPath);
                    // Unlike the other updaters, this parse uses default options, so a file with
                    // comments or trailing commas throws and the method returns false.
                    JsonNode? rootNode = JsonNode.Parse(jsonText);
                    if (rootNode == null)
                    {
                        if (messages != null)
                            IsCommon.Util.Methods.AddMessage(messages, "UpdateWebServiceUrlForClientDownload → JSON dosyası ayrıştırılamadı veya root düğüm null → Path: " + appSettingsPath);
                        return false;
                    }

                    JsonObject rootObject = rootNode.AsObject();
                    bool settingsChanged = false;

                    string webServiceUrlValue = webSvcPublicUrl + "/";
                    if (SetJsonPropertyValue(rootObject, "WebServiceUrl", webServiceUrlValue))
                        settingsChanged = true;

                    string gatewayUrl = webSvcPublicUrl + "/gateway";
                    if (SetJsonPropertyValue(rootObject, "GatewayUrl", gatewayUrl))
                        settingsChanged = true;

                    string adminApiUrl = webSvcPublicUrl + "/admin";
                    if (SetJsonPropertyValue(rootObject, "AdminApiUrl", adminApiUrl))
                        settingsChanged = true;

                    string licenseAdminUrl = webSvcPublicUrl + "/";
                    // This overrides the AppSettings.WebServiceUrl written earlier by
                    // UpdateAppSettingsJsonFile with the normalised base address.
                    JsonNode? clientSettingsNode = FindJsonPropertyValue(rootObject, "AppSettings");
                    if (clientSettingsNode != null)
                    {
                        JsonObject? clientSettings = clientSettingsNode.AsObject();
                        if (clientSettings != null)
                        {
                            if (SetJsonPropertyValue(clientSettings, "QlmLicenseAdmin", licenseAdminUrl))
                                settingsChanged = true;

                            if (SetJsonPropertyValue(clientSettings, "WebServiceUrl", licenseAdminUrl))
                                settingsChanged = true;
                        }
                    }

                    if (settingsChanged)
                    {
                        string oldText = Path.GetFileName(appSettingsPath);
                        if (messages != null)
                            IsCommon.Util.Methods.AddMessage(messages, "UpdateWebServiceUrlForClientDownload → appsettings.json dosyasındaki WebServiceUrl/QlmLicenseAdmin değerleri güncelleniyor → Path: " + oldText);

                        JsonSerializerOptions jsonSerializerOptions = IsJson.IsJsonSerializerOptions.CreateJsonSerializerOptions();
                        IsJson.IsJsonSerializerOptions.SetIndent(jsonSerializerOptions, true);

                        string updatedJsonText = IsJson.IsJsonSerializerOptions.ToJsonText(rootNode, jsonSerializerOptions);

                        IsFile.IsPath.WriteAllText(appSettingsPath, updatedJsonText);

                        if (messages != null)
                            IsCommon.Util.Methods.AddMessage(messages, "UpdateWebServiceUrlForClientDownload → appsettings.json dosyasındaki WebServiceUrl/QlmLicenseAdmin değerleri güncellendi → Path: " + appSettingsPath);
                    }

                    return true;
                }
                catch (System.Exception ex)
                {
                    if (messages != null)
                        IsCommon.Util.Methods.AddMessage(messages,
                            "UpdateWebServiceUrlForClientDownload → Sorun → Path: " + appSettingsPath +
                            " → Hata: " + IsCommon.Util.Methods.GetExceptionInfo(ex));
                    return false;
                }
            }
        }

        /// <summary>
        /// Matches keys case-insensitively and keeps the spelling already in the file, so
        /// "pathbase" is replaced in place rather than a second "PathBase" being added. When no key
        /// matches, keyName is added as given. Returns true in every case.
        /// </summary>
        private static bool SetJsonPropertyValue(JsonObject jsonObject, string keyName, string value)
        {
            string? realKeyName = null;

            foreach (KeyValuePair<string, JsonNode?> keyValuePair in jsonObject)
            {
                if (string.Equals(keyValuePair.Key, keyName, System.StringComparison.OrdinalIgnoreCase))
                {
                    realKeyName = keyValuePair.Key;
                    break;
                }
            }

            // A null value is stored as a JSON null.
            JsonValue newJsonValue = JsonValue.Create(value)!;

            // The assignment is made after the loop has ended, so the object is not modified while
            // it is being enumerated.
            if (realKeyName != null)
                jsonObject[realKeyName] = newJsonValue;
            else
                jsonObject[keyName] = newJsonValue;

            return true;
        }

        /// <summary>
        /// Returns the first value whose key matches case-insensitively, looking only at direct
        /// children. Null means the key is absent or its value is JSON null.
        /// </summary>
        private static JsonNode? FindJsonPropertyValue(JsonObject jsonObject, string keyName)
        {
            foreach (KeyValuePair<string, JsonNode?> keyValuePair in jsonObject)
            {
                if (string.Equals(keyValuePair.Key, keyName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return keyValuePair.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Makes sure the connection string has a password entry, adding ";Password=;" when neither
        /// "Password=" nor "Pwd=" appears. For example, "Server=x;User Id=u" becomes "Server=x;User
        /// Id=u;Password=;". A string with "Pwd=" but no "Password=" is returned unchanged.
        /// </summary>
        private static string NormalizeConnectionString2(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return connectionString;

            if (connectionString.IndexOf("Password=", System.StringComparison.OrdinalIgnoreCase) < 0)
            {
                if (connectionString.IndexOf("Pwd=", System.StringComparison.OrdinalIgnoreCase) < 0)
                {
                    connectionString = connectionString.TrimEnd(';') + ";Password=;";
                }
                return connectionString;
            }

            // When a password is present, the string is split into its entries, which are trimmed,
            // and blank entries are dropped. For example, "Server=x; ;Password=p;" becomes
            // "Server=x;Password=p", without the trailing semicolon.
            string[] connStrs = connectionString.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            List<string> newConnStrs = new List<string>();

            string newConnStr;
            for (int index = 0; index < connStrs.Length; index++)
            {
                newConnStr = connStrs[index].Trim();
                if (!string.IsNullOrWhiteSpace(newConnStr))
                {
                    newConnStrs.Add(newConnStr);
                }
            }

            newConnStr = string.Join(";", newConnStrs);
            // This check is repeated after the rebuild, so a password entry is still appended if
            // the joined string somehow lacks one.
            if (newConnStr.IndexOf("Pwd=", System.StringComparison.OrdinalIgnoreCase) < 0
                && newConnStr.IndexOf("Password=", System.StringComparison.OrdinalIgnoreCase) < 0)
            {
                newConnStr = newConnStr.TrimEnd(';') + ";Password=;";
            }

            return newConnStr;
        }
    }
}
