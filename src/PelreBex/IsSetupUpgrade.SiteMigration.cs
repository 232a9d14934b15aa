/*
 * Copies settings from an XML configuration file into named sections of a JSON settings file and
 * saves the JSON back to disk. Each of the three public methods runs the same sequence: check that
 * both files exist, load the XML and the JSON, ensure a target section and the logging section
 * exist, stop if the target section's UpgradeFromWeb is explicitly false, copy mapped attributes
 * of the forms node, copy a log directory, then write the file only when something changed. Two of
 * them can also copy a connection string. They differ in target section, mapped attributes and
 * value typing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PelreBex
{
    public partial class IsSetupUpgrade
    {
        /// <summary>
        /// Fills the ConstPortalJsonSetting section from the forms node and the logging section
        /// from the trace node, then writes the JSON file. Returns true only when at least one
        /// SetJsonValue call returned true and the write succeeded. Returns false for a missing
        /// file, an UpgradeFromWeb opt-out, nothing found or any exception, and message says which
        /// case occurred.
        /// </summary>
        public static bool MigratePortalWebConfigToAppSettings(string webConfigFile, string appSettingsFile, ref string message)
        {
            // Collects the results of every SetJsonValue call with OR. It decides both whether the
            // file is written and what the method returns.
            bool changed = false;

            // Both files must already exist before anything is read, because the JSON file is
            // updated in place and never created here.
            if (!File.Exists(webConfigFile))
            {
                message = $"没有找到文件 {webConfigFile}！";
                return false;
            }
            if (!File.Exists(appSettingsFile))
            {
                message = $"没有找到文件 {appSettingsFile}！";
                return false;
            }

            try
            {
                XmlDocument xmlDoc = new();
                xmlDoc.Load(webConfigFile);

                // The whole JSON document is held in memory and serialized at the end. Sections
                // added below therefore reach disk only if that final write happens.
                JObject appSettings = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(appSettingsFile));
                // A missing section is created empty so later lookups and writes have a target.
                // The cast on the next line throws if the key holds a non-object such as a string,
                // and the catch turns that into a false return.
                if (appSettings[ObmeNia.ConstPortalJsonSetting] == null)
                {
                    appSettings.Add(ObmeNia.ConstPortalJsonSetting, new JObject());
                }
                JObject portalSettings = (JObject)appSettings[ObmeNia.ConstPortalJsonSetting];
                // Only an explicit false opts out; an absent key lets the migration proceed. A
                // value that Value<bool>() cannot convert throws into the catch. Example:
                // "UpgradeFromWeb": false returns false here and leaves the file untouched.
                if (portalSettings["UpgradeFromWeb"] != null && portalSettings["UpgradeFromWeb"].Value<bool>() == false)
                {
                    message = $"升级配置文件 {appSettingsFile} 的{ObmeNia.ConstPortalJsonSetting}-UpgradeFromWeb为false，未覆盖文件夹{appSettingsFile}！";
                    return false;
                }
                if (appSettings[ObmeNia.ConstJsonLoggingSetting] == null)
                {
                    appSettings.Add(ObmeNia.ConstJsonLoggingSetting, new JObject());
                }
                // Created the same way as the portal section; it only ever receives the log
                // directory.
                JObject logSettings = (JObject)appSettings[ObmeNia.ConstJsonLoggingSetting];

                XmlNode forms = xmlDoc.SelectSingleNode(ObmeNia.ConstPortalFormsPath);
                if (forms != null)
                {
                    // Keys are attribute names on the forms node, values are the JSON keys they
                    // are written to inside the portal section.
                    Dictionary<string, string> settingMap = [];
                    settingMap.Add("appName", ObmeNia.ConstPortalJsonAppName);
                    settingMap.Add("sysName", ObmeNia.ConstAppSettingSysName);
                    settingMap.Add("language", ObmeNia.ConstPortalJsonLanguage);
                    settingMap.Add("isNewTab", ObmeNia.ConstPortalJsonNewTab);
                    settingMap.Add("isCaptcha", ObmeNia.ConstPortalJsonCaptcha);
                    foreach (KeyValuePair<string, string> kv in settingMap)
                    {
                        string v = string.Empty;
                        // Keys beginning with "is" in any letter case, such as isNewTab and
                        // isCaptcha, are read through the bool helper. appName, sysName and
                        // language are read as plain text. Either way the result is a string, and
                        // it is stored as a string.
                        if (kv.Key.StartsWith("is", StringComparison.CurrentCultureIgnoreCase))
                        {
                            v = XmlUtils.GetBoolXmlAttributeValue(forms, kv.Key);
                        }
                        else
                        {
                            v = XmlUtils.GetXmlAttributeValue(forms, kv.Key);
                        }
                        // Blank or whitespace-only attribute values are skipped, so an existing
                        // JSON value is kept rather than cleared.
                        if (!string.IsNullOrWhiteSpace(v))
                        {
                            changed |= JsonHelper.SetJsonValue(portalSettings, kv.Value, v);
                        }
                    }
                }
                //log 位置
                XmlNode trace = xmlDoc.SelectSingleNode(ObmeNia.ConstPortalLogPath);
                if (trace != null)
                {
                    // Looks for the ConstPortalLogWeb child first and uses ConstPortalLogPool only
                    // when the first is absent.
                    XmlNode webAppsTrace = trace.SelectSingleNode(ObmeNia.ConstPortalLogWeb);
                    if (webAppsTrace == null)
                    {
                        webAppsTrace = trace.SelectSingleNode(ObmeNia.ConstPortalLogPool);
                    }
                    if (webAppsTrace != null)
                    {
                        // ConstPortalLogAttrDir is evaluated as an XPath. OfType drops any matches
                        // that are not attributes, and the first remaining attribute is used.
                        XmlAttribute webAppsLogAttr = webAppsTrace.SelectNodes(ObmeNia.ConstPortalLogAttrDir).OfType<XmlAttribute>().FirstOrDefault();
                        if (webAppsLogAttr != null)
                        {
                            string webAppsLog = webAppsLogAttr.Value;
                            if (!string.IsNullOrWhiteSpace(webAppsLog))
                            {
                                // Stored under the ConstPortalLogWeb key whichever of the two
                                // nodes supplied it.
                                changed |= JsonHelper.SetJsonValue(logSettings, ObmeNia.ConstPortalLogWeb, webAppsLog);
                            }
                        }
                    }
                }

                // Nothing is written unless a change was recorded, so a run that finds no matching
                // settings leaves the JSON file exactly as it was on disk.
                if (changed)
                {
                    //清理
                    JsonHelper.SetJsonValueTrue(portalSettings, ObmeNia.ConstAppSettingRemoveWebConfig);

                    // The entire document is serialized again with indentation, so the file's
                    // original layout is not kept.
                    File.WriteAllText(appSettingsFile, JsonConvert.SerializeObject(appSettings, Newtonsoft.Json.Formatting.Indented));
                    message = $"从配置文件 {webConfigFile} 成功导入数据到配置文件 {appSettingsFile}!";
                }
                else
                {
                    message = "未找到旧配置文件中的相关配置！";
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from loading, parsing, casting or writing returns false, even if
                // changed was already true before the failure.
                message = $"导入配置出错：出错原因为：{ex.ToMessage()}！";
                return false;
            }
            return changed;
        }

        /// <summary>
        /// Follows the portal migration's flow but targets the ConstCustomerJsonSetting section. It
        /// adds a larger attribute map, integer and strict-bool attributes, and a connection string
        /// that is copied only when includeConnectionSettings is true.
        /// </summary>
        public static bool MigrateCustomerSiteWebConfigToAppSettings(string webConfigFile, string appSettingsFile, bool includeConnectionSettings, ref string message)
        {
            bool changed = false;

            if (!File.Exists(webConfigFile))
            {
                message = $"没有找到文件 {webConfigFile}！";
                return false;
            }
            if (!File.Exists(appSettingsFile))
            {
                message = $"没有找到文件 {appSettingsFile}！";
                return false;
            }

            try
            {
                XmlDocument xmlDoc = new();
                xmlDoc.Load(webConfigFile);

                JObject appSettings = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(appSettingsFile));
                if (appSettings[ObmeNia.ConstCustomerJsonSetting] == null)
                {
                    appSettings.Add(ObmeNia.ConstCustomerJsonSetting, new JObject());
                }
                // Despite its name, portalSettings here holds the ConstCustomerJsonSetting
                // section, and every form value below is written into it.
                JObject portalSettings = (JObject)appSettings[ObmeNia.ConstCustomerJsonSetting];
                if (portalSettings["UpgradeFromWeb"] != null && portalSettings["UpgradeFromWeb"].Value<bool>() == false)
                {
                    message = $"升级配置文件 {appSettingsFile} 的{ObmeNia.ConstCustomerJsonSetting}-UpgradeFromWeb为false，未覆盖文件夹{appSettingsFile}！";
                    return false;
                }
                if (appSettings[ObmeNia.ConstJsonLoggingSetting] == null)
                {
                    appSettings.Add(ObmeNia.ConstJsonLoggingSetting, new JObject());
                }
                JObject logSettings = (JObject)appSettings[ObmeNia.ConstJsonLoggingSetting];

                XmlNode forms = xmlDoc.SelectSingleNode(ObmeNia.ConstPortalFormsPath);
                if (forms != null)
                {
                    // Uses the same "is" prefix rule as the portal method. URL prefixes,
                    // sessionMinutes, formRights and the field lists are stored as strings.
                    // insertField starts with "in", not "is", so it is read as plain text.
                    Dictionary<string, string> settingMap = [];
                    settingMap.Add("appName", ObmeNia.ConstPortalJsonAppName);
                    settingMap.Add("sysName", ObmeNia.ConstAppSettingSysName);
                    settingMap.Add("pageUrlPrefix", ObmeNia.ConstPortalJsonListUrl);
                    settingMap.Add("detailUrlPrefix", ObmeNia.ConstPortalJsonDetailUrl);
                    settingMap.Add("sessionMinutes", ObmeNia.ConstPortalJsonSessionMinutes);
                    settingMap.Add("language", ObmeNia.ConstPortalJsonLanguage);
                    settingMap.Add("isNewTab", ObmeNia.ConstPortalJsonNewTab);
                    settingMap.Add("isNetMsgNewTab", ObmeNia.ConstPortalJsonMsgNewTab);
                    settingMap.Add("isNewWindowByDetailUrl", ObmeNia.ConstPortalJsonUrlNewTab);
                    settingMap.Add("isCaptcha", ObmeNia.ConstPortalJsonCaptcha);
                    settingMap.Add("isPhoneReg", ObmeNia.ConstPortalJsonPhoneReg);
                    settingMap.Add("isPhoneLogin", ObmeNia.ConstPortalJsonPhoneLogin);
                    settingMap.Add("isEmailLogin", ObmeNia.ConstPortalJsonEmailLogin);
                    settingMap.Add("isWexinMenu", ObmeNia.ConstPortalJsonWexinMenu);
                    settingMap.Add("isPwDialog", ObmeNia.ConstPortalJsonPwDialog);
                    settingMap.Add("isCloseBtn", ObmeNia.ConstPortalJsonCloseBtn);
                    settingMap.Add("isWebEditor", ObmeNia.ConstPortalJsonWebEditor);
                    settingMap.Add("formRights", ObmeNia.ConstPortalJsonFormRights);
                    settingMap.Add("insertField", ObmeNia.ConstPortalJsonInsertField);
                    settingMap.Add("updateField", ObmeNia.ConstPortalJsonUpdateField);
                    settingMap.Add("searchField", ObmeNia.ConstPortalJsonSearchField);
                    settingMap.Add("resetUrl", ObmeNia.ConstPortalJsonResetUrl);
                    settingMap.Add("homeUrl", ObmeNia.ConstPortalJsonHomeUrl);
                    settingMap.Add("loginUrl", ObmeNia.ConstPortalJsonLoginUrl);
                    //登录重置专用
                    Dictionary<string, string> idMap = [];
                    idMap.Add("resetFlowInstanceId", ObmeNia.ConstPortalJsonResetFlowInStanceId);
                    // These attributes are read as raw text rather than through the bool helper,
                    // even though some start with "is". The loop below keeps only text that
                    // bool.TryParse accepts.
                    Dictionary<string, string> boolMap = [];
                    boolMap.Add("isResetEmailRule", ObmeNia.ConstPortalJsonResetIsEmailRule);
                    boolMap.Add("isResetEmailVerCodeRule", ObmeNia.ConstPortalJsonResetEmailVerCodeRule);
                    boolMap.Add("enableUserNameCheck", ObmeNia.ConstPortalJsonResetUserNameCheck);
                    boolMap.Add("useWebServiceForFlow", ObmeNia.ConstPortalJsonResetUseWebService);
                    boolMap.Add("passwordResetUseCode", ObmeNia.ConstPortalJsonResetUseCode);
                    boolMap.Add("isResetByEmail", ObmeNia.ConstPortalJsonResetEnableEmail);
                    boolMap.Add("isResetByMobile", ObmeNia.ConstPortalJsonResetEnablePhone);
                    boolMap.Add("isResetPortalSession", ObmeNia.ConstPortalJsonResetSaveLogin);
                    boolMap.Add("isResetPortalCookie", ObmeNia.ConstPortalJsonResetSetCookie);
                    boolMap.Add("sendResetWithoutTaskUserName", ObmeNia.ConstPortalJsonResetUserNameSendNext);
                    boolMap.Add("sendResetWithoutTaskMobile", ObmeNia.ConstPortalJsonResetPhoneSendNext);
                    boolMap.Add("sendResetWithoutTaskEmail", ObmeNia.ConstPortalJsonResetEmailSendNext);

                    foreach (KeyValuePair<string, string> kv in settingMap)
                    {
                        string v = string.Empty;
                        if (kv.Key.StartsWith("is", StringComparison.CurrentCultureIgnoreCase))
                        {
                            v = XmlUtils.GetBoolXmlAttributeValue(forms, kv.Key);
                        }
                        else
                        {
                            v = XmlUtils.GetXmlAttributeValue(forms, kv.Key);
                        }
                        if (!string.IsNullOrWhiteSpace(v))
                        {
                            changed |= JsonHelper.SetJsonValue(portalSettings, kv.Value, v);
                        }
                    }
                    foreach (KeyValuePair<string, string> kv in idMap)
                    {
                        string v = XmlUtils.GetXmlAttributeValue(forms, kv.Key);
                        if (!string.IsNullOrWhiteSpace(v))
                        {
                            // Example: resetFlowInstanceId="42" stores the number 42. Values such
                            // as "abc", or "3000000000" which is beyond int range, fail TryParse
                            // and are skipped without touching changed.
                            int v1 = 0;
                            if (int.TryParse(v, out v1))
                            {
                                changed |= JsonHelper.SetJsonValue(portalSettings, kv.Value, v1);
                            }
                        }
                    }
                    foreach (KeyValuePair<string, string> kv in boolMap)
                    {
                        string v = XmlUtils.GetXmlAttributeValue(forms, kv.Key);
                        bool v2;
                        // bool.TryParse accepts true or false in any letter case, with surrounding
                        // whitespace allowed. Example: isResetByEmail="True" stores true, while
                        // "1" or "yes" is skipped.
                        if (!string.IsNullOrWhiteSpace(v) && bool.TryParse(v, out v2))
                        {
                            changed |= JsonHelper.SetJsonValue(portalSettings, kv.Value, v2);
                        }
                    }
                }
                //log 位置
                XmlNode trace = xmlDoc.SelectSingleNode(ObmeNia.ConstPortalLogPath);
                if (trace != null)
                {
                    // Uses the same log-directory lookup and fallback as the portal method.
                    XmlNode webAppsTrace = trace.SelectSingleNode(ObmeNia.ConstPortalLogWeb);
                    if (webAppsTrace == null)
                    {
                        webAppsTrace = trace.SelectSingleNode(ObmeNia.ConstPortalLogPool);
                    }
                    if (webAppsTrace != null)
                    {
                        XmlAttribute webAppsLogAttr = webAppsTrace.SelectNodes(ObmeNia.ConstPortalLogAttrDir).OfType<XmlAttribute>().FirstOrDefault();
                        if (webAppsLogAttr != null)
                        {
                            string webAppsLog = webAppsLogAttr.Value;
                            if (!string.IsNullOrWhiteSpace(webAppsLog))
                            {
                                changed |= JsonHelper.SetJsonValue(logSettings, ObmeNia.ConstPortalLogWeb, webAppsLog);
                            }
                        }
                    }
                }

                //connectionStrings
                if (includeConnectionSettings)
                {
                    // Runs only when the caller asks for it; otherwise any connection string in
                    // the XML is ignored.
                    XmlNode dbSetting = xmlDoc.SelectSingleNode(ObmeNia.ConstPortalDbPath);
                    if (dbSetting != null)
                    {
                        // Four XPaths are tried in order, and the first node found supplies the
                        // connection string. The last fallback here is ConstPortalDbKcClient,
                        // whereas the API method uses ConstPortalDbDrClient.
                        XmlNode ipt = dbSetting.SelectSingleNode(ObmeNia.ConstPortalDbCusId);
                        if (ipt == null)
                        {
                            ipt = dbSetting.SelectSingleNode(ObmeNia.ConstPortalDbIpt);
                        }
                        if (ipt == null)
                        {
                            ipt = dbSetting.SelectSingleNode(ObmeNia.ConstPortalDbItClient);
                        }
                        if (ipt == null)
                        {
                            ipt = dbSetting.SelectSingleNode(ObmeNia.ConstPortalDbKcClient);
                        }
                        if (ipt != null)
                        {
                            // The attribute name must match ConstPortalXmlConStr exactly,
                            // including case. Attributes is null for a non-element node, which
                            // would throw into the catch.
                            XmlAttribute cString = ipt.Attributes.OfType<XmlAttribute>().FirstOrDefault(q => q.Name == ObmeNia.ConstPortalXmlConStr);
                            string cStringValue = cString?.Value;
                            if (!string.IsNullOrWhiteSpace(cStringValue))
                            {
                                // The raw value is passed through ObmeNia.GetEncDbConStr, and that
                                // result, not the original text, is stored under
                                // ConstPortalJsonDbClient.
                                cStringValue = ObmeNia.GetEncDbConStr(cStringValue);
                                changed |= JsonHelper.SetJsonValue(portalSettings, ObmeNia.ConstPortalJsonDbClient, cStringValue);
                            }
                        }
                    }
                }

                // Same write rule as before: the marker is set and the file is written only after
                // at least one value reported a change.
                if (changed)
                {
                    //清理
                    JsonHelper.SetJsonValueTrue(portalSettings, ObmeNia.ConstAppSettingRemoveWebConfig);

                    File.WriteAllText(appSettingsFile, JsonConvert.SerializeObject(appSettings, Newtonsoft.Json.Formatting.Indented));
                    message = $"从配置文件 {webConfigFile} 成功导入数据到配置文件 {appSettingsFile}!";
                }
                else
                {
                    message = "未找到旧配置文件中的相关配置！";
                }
            }
            catch (System.Exception ex)
            {
                message = $"导入配置出错：出错原因为：{ex.ToMessage()}！";
                return false;
            }
            return changed;
        }

        /// <summary>
        /// Runs the same flow again for the ConstCustomerApiJsonSetting section with a short
        /// attribute map. Its typing rule differs from the other two methods: any non-blank value
        /// that parses as an int is stored as a number.
        /// </summary>
        public static bool MigrateCustomerPortalApiWebConfigToAppSettings(string webConfigFile, string appSettingsFile, bool includeConnectionSettings, ref string message)
        {
            bool changed = false;

            if (!File.Exists(webConfigFile))
            {
                message = $"没有找到文件 {webConfigFile}！";
                return false;
            }
            if (!File.Exists(appSettingsFile))
            {
                message = $"没有找到文件 {appSettingsFile}！";
                return false;
            }

            try
            {
                XmlDocument xmlDoc = new();
                xmlDoc.Load(webConfigFile);

                JObject appSettings = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(appSettingsFile));
                if (appSettings[ObmeNia.ConstCustomerApiJsonSetting] == null)
                {
                    appSettings.Add(ObmeNia.ConstCustomerApiJsonSetting, new JObject());
                }
                JObject apiSettings = (JObject)appSettings[ObmeNia.ConstCustomerApiJsonSetting];
                if (apiSettings["UpgradeFromWeb"] != null && apiSettings["UpgradeFromWeb"].Value<bool>() == false)
                {
                    message = $"升级配置文件 {appSettingsFile} 的{ObmeNia.ConstCustomerApiJsonSetting}-UpgradeFromWeb为false，未覆盖文件夹{appSettingsFile}！";
                    return false;
                }
                if (appSettings[ObmeNia.ConstJsonLoggingSetting] == null)
                {
                    appSettings.Add(ObmeNia.ConstJsonLoggingSetting, new JObject());
                }
                JObject logSettings = (JObject)appSettings[ObmeNia.ConstJsonLoggingSetting];

                XmlNode forms = xmlDoc.SelectSingleNode(ObmeNia.ConstPortalFormsPath);
                if (forms != null)
                {
                    Dictionary<string, string> settingMap = [];
                    settingMap.Add("sysName", ObmeNia.ConstAppSettingSysName);
                    settingMap.Add("sessionMinutes", ObmeNia.ConstPortalJsonSessionMinutes);
                    settingMap.Add("formRights", ObmeNia.ConstPortalJsonFormRights);
                    settingMap.Add("isWebEditor", ObmeNia.ConstPortalJsonWebEditor);
                    settingMap.Add("insertField", ObmeNia.ConstPortalJsonInsertField);
                    settingMap.Add("searchField", ObmeNia.ConstPortalJsonSearchField);

                    foreach (KeyValuePair<string, string> kv in settingMap)
                    {
                        string v = string.Empty;
                        // The "is" prefix only selects which reader is used. Typing is decided
                        // afterwards by int.TryParse, not by the prefix.
                        if (kv.Key.StartsWith("is", StringComparison.CurrentCultureIgnoreCase))
                        {
                            v = XmlUtils.GetBoolXmlAttributeValue(forms, kv.Key);
                        }
                        else
                        {
                            v = XmlUtils.GetXmlAttributeValue(forms, kv.Key);
                        }
                        if (!string.IsNullOrWhiteSpace(v))
                        {
                            int iv;
                            // Example: sessionMinutes="30" is stored as the number 30 and
                            // sysName="Demo" stays a string, but a sysName of "123" would also
                            // become a number. Whatever the bool helper returns for isWebEditor is
                            // stored as a string unless it parses as an int.
                            if (int.TryParse(v, out iv))
                            {
                                changed |= JsonHelper.SetJsonValue(apiSettings, kv.Value, iv);
                            }
                            else
                            {
                                changed |= JsonHelper.SetJsonValue(apiSettings, kv.Value, v);
                            }
                        }
                    }
                }
                //log 位置
                XmlNode trace = xmlDoc.SelectSingleNode(ObmeNia.ConstPortalLogPath);
                if (trace != null)
                {
                    // Uses the same log-node fallback, with the directory written into the shared
                    // logging section.
                    XmlNode webAppsTrace = trace.SelectSingleNode(ObmeNia.ConstPortalLogWeb);
                    if (webAppsTrace == null)
                    {
                        webAppsTrace = trace.SelectSingleNode(ObmeNia.ConstPortalLogPool);
                    }
                    if (webAppsTrace != null)
                    {
                        XmlAttribute webAppsLogAttr = webAppsTrace.SelectNodes(ObmeNia.ConstPortalLogAttrDir).OfType<XmlAttribute>().FirstOrDefault();
                        if (webAppsLogAttr != null)
                        {
                            string webAppsLog = webAppsLogAttr.Value;
                            if (!string.IsNullOrWhiteSpace(webAppsLog))
                            {
                                changed |= JsonHelper.SetJsonValue(logSettings, ObmeNia.ConstPortalLogWeb, webAppsLog);
                            }
                        }
                    }
                }

                //connectionStrings
                if (includeConnectionSettings)
                {
                    XmlNode dbSetting = xmlDoc.SelectSingleNode(ObmeNia.ConstPortalDbPath);
                    if (dbSetting != null)
                    {
                        // Uses the same fallback chain as the customer site method, except that
                        // the fourth candidate is ConstPortalDbDrClient.
                        XmlNode ipt = dbSetting.SelectSingleNode(ObmeNia.ConstPortalDbCusId);
                        if (ipt == null)
                        {
                            ipt = dbSetting.SelectSingleNode(ObmeNia.ConstPortalDbIpt);
                        }
                        if (ipt == null)
                        {
                            ipt = dbSetting.SelectSingleNode(ObmeNia.ConstPortalDbItClient);
                        }
                        if (ipt == null)
                        {
                            ipt = dbSetting.SelectSingleNode(ObmeNia.ConstPortalDbDrClient);
                        }
                        if (ipt != null)
                        {
                            XmlAttribute cString = ipt.Attributes.OfType<XmlAttribute>().FirstOrDefault(q => q.Name == ObmeNia.ConstPortalXmlConStr);
                            string cStringValue = cString?.Value;
                            if (!string.IsNullOrWhiteSpace(cStringValue))
                            {
                                cStringValue = ObmeNia.GetEncDbConStr(cStringValue);
                                // Written into the API section under ConstPortalJsonDbClient,
                                // after the same GetEncDbConStr transformation.
                                changed |= JsonHelper.SetJsonValue(apiSettings, ObmeNia.ConstPortalJsonDbClient, cStringValue);
                            }
                        }
                    }
                }

                // As in the other methods, an unchanged run neither sets the marker nor writes the
                // file.
                if (changed)
                {
                    //清理
                    JsonHelper.SetJsonValueTrue(apiSettings, ObmeNia.ConstAppSettingRemoveWebConfig);

                    File.WriteAllText(appSettingsFile, JsonConvert.SerializeObject(appSettings, Newtonsoft.Json.Formatting.Indented));
                    message = $"从配置文件 {webConfigFile} 成功导入数据到配置文件 {appSettingsFile}!";
                }
                else
                {
                    message = "未找到旧配置文件中的相关配置！";
                }
            }
            catch (System.Exception ex)
            {
                message = $"导入配置出错：出错原因为：{ex.ToMessage()}！";
                return false;
            }
            // True only when the file was written; the message distinguishes "nothing found" from
            // the earlier failures.
            return changed;
        }
        /// <summary>
        /// Reads the value attribute of an add element under the given node. It returns null when
        /// there is no match, so callers must handle null separately from an empty value.
        /// </summary>
        private static string GetAppSettingValue(XmlNode appSettingsNode, string key)
        {
            // Only direct children named add are searched, and the first one whose key attribute
            // equals key exactly is used. The key is placed inside single quotes, so a key
            // containing an apostrophe yields an invalid XPath that throws.
            XmlNode item = appSettingsNode.SelectSingleNode($"add[@key='{key}']");
            if (item == null) { return null; }
            // The attribute name must be exactly "value". An add element without one returns null,
            // while an empty value attribute returns an empty string.
            XmlAttribute valueAttr = item.Attributes.OfType<XmlAttribute>().FirstOrDefault(q => q.Name == "value");
            if (valueAttr == null) { return null; }
            return valueAttr.Value;
        }
    }
}
