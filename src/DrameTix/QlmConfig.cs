using System;
using System.IO;
using Microsoft.Win32;
using PelreBex;

namespace QlmConfigLib
{
    /// <summary>
    /// The console's configuration, kept as values of its registry section (HKCU\section): the
    /// product and enterprise GUIDs, and the event-log settings it pushes into an IsEventLog.
    /// </summary>
    public static class QlmConfig
    {
        public static string PRODUCT_GUID = string.Empty;
        public static string ENTERPRISE_GUID = string.Empty;

        /// <summary>Opens (creating it when missing) the registry key of a section.</summary>
        public static RegistryKey OpenSection(string registrySection)
        {
            return Registry.CurrentUser.CreateSubKey(registrySection);
        }

        /// <summary>
        /// Reads the GUIDs of the section; a section that has none gets new ones, stored for the
        /// next start. Returns false with the error in message when the section cannot be used.
        /// </summary>
        public static bool LoadConfiguration(string registrySection, ref string message)
        {
            try
            {
                using (RegistryKey key = OpenSection(registrySection))
                {
                    PRODUCT_GUID = ReadGuid(key, nameof(PRODUCT_GUID));
                    ENTERPRISE_GUID = ReadGuid(key, nameof(ENTERPRISE_GUID));
                }
                return true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return false;
            }
        }

        static string ReadGuid(RegistryKey key, string name)
        {
            string value = key.GetValue(name) as string;
            if (string.IsNullOrEmpty(value))
            {
                value = Guid.NewGuid().ToString();
                key.SetValue(name, value);
            }
            return value;
        }

        public static void SetLogName(IsEventLog log, string registrySection)
        {
            log.LogFilename = Path.Combine(TelroNex.UserDir, Path.GetFileName(registrySection) + ".log");
        }

        public static void SetEnterpriseServerLogFile(IsEventLog log, string folder)
        {
            if (string.IsNullOrEmpty(folder))
                return;
            Directory.CreateDirectory(folder);
            log.LogFilename = Path.Combine(folder, Path.GetFileName(log.LogFilename));
            log.LogToFile = log.LogToFile;
        }

        public static void SetEnterpriseServerLogToEventViewer(IsEventLog log, bool logToEventViewer)
        {
            log.LogToNTEventLog = logToEventViewer;
        }

        /// <summary>The audit trail is written by the server's own log; the folder is only created.</summary>
        public static void SetEnterpriseServerAuditFile(IsEventLog log, string folder)
        {
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
        }

        /// <summary>The web-service log is written by the server's own log; the folder is only created.</summary>
        public static void SetEnterpriseServerWebServiceLogFile(IsEventLog log, string folder)
        {
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
        }

        public static void SetEnterpriseServerLogLevel(IsEventLog log, int logLevel)
        {
            log.LogLevel = logLevel;
        }

        public static void ExceptionThrown(IsEventLog log, Exception ex, string comment, int eventId, string module)
        {
            log.WriteException(ex, comment, eventId, module);
        }
    }
}
