using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace QlmWeb
{
    /// <summary>
    /// Writes the web-service options into the server's configuration files: the sections of its
    /// JSON settings files and the appSettings of a web.config held as text.
    /// </summary>
    internal static class ConfigUtils
    {
        /// <summary>
        /// True when the form's database engine is MS Access (the engine name holds "msaccess", the
        /// test the data layer's factory makes).
        /// </summary>
        internal static bool IsMsAccessDatabase(OptionsWebServiceFrm form)
        {
            return QlmServerUtils.DbUtils.GetDbEngineString(form.DbEngine).Contains("msaccess");
        }

        /// <summary>
        /// Sets each key of settings to its value in the named section of a JSON settings file; the
        /// section is created when missing, other keys are kept.
        /// </summary>
        internal static void UpdateJsonSection(string settingsFile, string sectionName, Dictionary<string, string> settings)
        {
            JObject root = JObject.Parse(File.ReadAllText(settingsFile, Encoding.UTF8));
            JObject section = root[sectionName] as JObject;
            if (section == null)
            {
                section = new JObject();
                root[sectionName] = section;
            }
            foreach (KeyValuePair<string, string> setting in settings)
            {
                section[setting.Key] = setting.Value;
            }
            File.WriteAllText(settingsFile, root.ToString(Newtonsoft.Json.Formatting.Indented), Encoding.UTF8);
        }

        /// <summary>
        /// Sets one appSettings entry of a web.config given as text (added when missing, as
        /// IsMiscPT.UpdateWebAppSettings does for a file) and returns the new text.
        /// </summary>
        internal static string UpdateWebConfigAppSetting(string content, string key, string value)
        {
            XmlDocument webConfig = new XmlDocument();
            webConfig.PreserveWhitespace = true;
            webConfig.LoadXml(content);
            XmlElement entry = null;
            foreach (XmlElement node in webConfig.SelectNodes("configuration/appSettings/add"))
            {
                if (node.GetAttribute("key") == key)
                {
                    entry = node;
                    break;
                }
            }
            if (entry == null)
            {
                entry = webConfig.CreateElement("add");
                webConfig.SelectSingleNode("configuration/appSettings").AppendChild(entry);
                entry.SetAttribute("key", key);
            }
            entry.SetAttribute("value", value);
            return webConfig.OuterXml;
        }
    }
}

namespace QlmWeb
{
    /// <summary>The web-service options' error texts (no .resx: a string is its own name).</summary>
    internal static class ErrorMsg
    {
        internal static string ConfigurationsNotSaved => nameof(ConfigurationsNotSaved);
    }
}
