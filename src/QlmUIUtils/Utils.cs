using System;
using System.IO;
using System.Xml;
using PelreBex;

namespace QlmUIUtils
{
    /// <summary>
    /// XML and event-log helpers of the scheduled-task manager: reading a child element's text
    /// with a default, attributes, the backup copy of a file before it is rewritten, and logging.
    /// </summary>
    internal static class Utils
    {
        /// <summary>The text of the named child element, or an empty string when it is missing.</summary>
        public static string GetXmlElement(XmlNode node, string name)
        {
            XmlNode child = node == null ? null : node.SelectSingleNode(name);
            return child == null ? string.Empty : child.InnerText;
        }

        public static int GetXmlElement(XmlNode node, string name, int defaultValue)
        {
            int value;
            return int.TryParse(GetXmlElement(node, name), out value) ? value : defaultValue;
        }

        public static bool GetXmlElement(XmlNode node, string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetXmlElement(node, name), out value) ? value : defaultValue;
        }

        public static string GetXmlAttribute(XmlNode node, string name, string defaultValue)
        {
            XmlAttribute attribute = node == null || node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? defaultValue : attribute.Value;
        }

        public static void SetXmlAttribute(XmlDocument doc, XmlNode node, string name, string value)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (attribute == null)
            {
                attribute = doc.CreateAttribute(name);
                node.Attributes.Append(attribute);
            }
            attribute.Value = value;
        }

        /// <summary>
        /// Copies an existing file to the same name with the extension appended, replacing an
        /// earlier copy; backupFilename receives that name.
        /// </summary>
        public static bool createBackupName(string filename, string extension, out string backupFilename)
        {
            backupFilename = filename + extension;
            if (!File.Exists(filename))
            {
                return false;
            }
            File.Copy(filename, backupFilename, true);
            return true;
        }

        public static void logToEventLog(IsEventLog evtLog, string message, int eventID, string module)
        {
            if (evtLog != null)
            {
                evtLog.WriteInformation(message, eventID, module);
            }
        }

        public static void logToEventLog(IsEventLog evtLog, Exception ex, string message, int eventID, string module)
        {
            if (evtLog != null)
            {
                evtLog.WriteException(ex, message, eventID, module);
            }
        }

        public static void logWarningToEventLog(IsEventLog evtLog, string message, int eventID, string module)
        {
            if (evtLog != null)
            {
                evtLog.WriteWarning(message, eventID, module);
            }
        }

        public static void logErrorToEventLog(IsEventLog evtLog, string message, int eventID, string module)
        {
            if (evtLog != null)
            {
                evtLog.WriteError(message, eventID, module);
            }
        }
    }
}
