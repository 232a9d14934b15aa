using System;
using System.IO;
using Microsoft.Win32;
using PelreBex;
using QlmConfigLib;

namespace DrameTix
{
    /// <summary>The console's logging preferences, kept in its registry section.</summary>
    public partial class QlmMainFrm
    {
        // A missing resource string returns its own name.
        const string MsgBox_Error = nameof(MsgBox_Error);
        const string MsgBox_QuickLicenseMgr = nameof(MsgBox_QuickLicenseMgr);

        /// <summary>The local start page (the one DisplayLicenseInfo falls back to).</summary>
        const string WEB_HTML_STARTUP_PAGE = "qlmstartup.html";

        /// <summary>The console's registry section, as TelroNex.Initialize builds it.</summary>
        static string RegistrySection => Path.Combine(StringTable.GetString2(25734), TelroNex.MANUFACTURER_NAME) + "\\" + TelroNex.PRODUCT_NAME;

        /// <summary>Makes sure the registry section the configuration and preferences live in exists.</summary>
        void CheckConfigState()
        {
            QlmConfig.OpenSection(RegistrySection).Dispose();
        }

        /// <summary>Applies the stored preferences (the logging options).</summary>
        void LoadPreferences()
        {
            UpdateLoggingOptions();
        }

        static object ReadPreference(string section, string name, object defaultValue)
        {
            using (RegistryKey key = QlmConfig.OpenSection(section))
                return key.GetValue(name, defaultValue);
        }

        static void WritePreference(string section, string name, object value)
        {
            using (RegistryKey key = QlmConfig.OpenSection(section))
                key.SetValue(name, value);
        }

        static string GetEventsLogDirectoryPreference(string section) => (string)ReadPreference(section, "EventsLogDirectory", string.Empty);
        static void SetEventsLogDirectoryPreference(string section, string folder) => WritePreference(section, "EventsLogDirectory", folder);
        static string GetAuditTrailDirectoryPreference(string section) => (string)ReadPreference(section, "AuditTrailDirectory", Path.Combine(TelroNex.UserDir, "audittrail"));
        static string GetWebServiceLogDirectoryPreference(string section) => (string)ReadPreference(section, "WebServiceLogDirectory", Path.Combine(TelroNex.UserDir, "webservicelogs"));
        static bool GetLogToEventViewerPreference(string section) => Convert.ToInt32(ReadPreference(section, "LogToEventViewer", 0)) != 0;
        static int GetLogLevelPreference(string section) => Convert.ToInt32(ReadPreference(section, "LogLevel", (int)IsEventLog.ELogLevel.Error));
        static bool GetCreateEventsLogCheckPreference(string section) => Convert.ToInt32(ReadPreference(section, "CreateEventsLog", 1)) != 0;
        static bool GetCreateAuditTrailCheckPreference(string section) => Convert.ToInt32(ReadPreference(section, "CreateAuditTrail", 1)) != 0;
        static bool GetCreateWebServiceLogCheckPreference(string section) => Convert.ToInt32(ReadPreference(section, "CreateWebServiceLog", 1)) != 0;
    }
}
