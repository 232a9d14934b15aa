/*
 * Keeps one process-wide, cached copy of a JSON settings file under the local application data
 * folder, or under the temp folder when that folder cannot be created. The first access to
 * Instance loads the file. Later reads of Settings reload it once the two-second throttle has
 * passed and the file's write time is newer than the last load or save. When no file exists,
 * legacy XML ".seas" files are searched newest first, and the first one that yields any value is
 * copied into the settings through reflection and saved. Loading also raises version-1 settings to
 * the current version, and load, save and reset all take the same file lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Xml.Linq;
using PelreBex;

namespace QlmUtils
{
    // ============================================================
    // QlmJsonSettingsManager  (Singleton)
    //
    // Manages the user's QlmConfig.settings JSON file.
    //
    // To save after changing:
    //   QlmJsonSettingsManager.Instance.Save();
    //
    // To force reload from disk:
    //   QlmJsonSettingsManager.Instance.Reload();
    // ============================================================
    public partial class QlmJsonSettingsManager
    {
        /// <summary>
        /// Passed as the source name on every event-log entry this class writes.
        /// </summary>
        private const string m_strModule = "QlmJsonSettingsManager";

        // ------------------------------------------------------------------
        // Singleton
        // ------------------------------------------------------------------
        private static QlmJsonSettingsManager m_instance;
        /// <summary>
        /// Guards only the creation of the single instance in Instance; file access uses the
        /// separate per-instance file lock.
        /// </summary>
        private static readonly object m_instLock   = new object();

        // File lock for reads/writes
        private readonly object m_fileLock = new object();

        // ------------------------------------------------------------------
        // Settings file path
        // ------------------------------------------------------------------
        private static readonly string m_strSettingsFolder;
        /// <summary>
        /// Set once by the static constructor to QlmConfig.settings inside whichever folder was
        /// chosen there.
        /// </summary>
        private static readonly string m_strSettingsPath;
        /// <summary>
        /// Has no extension of its own; MigrateFromFiles_Seas appends ".imported" to it to name the
        /// append-only import record.
        /// </summary>
        private static readonly string m_strLegacyLicStorageV1;

        // ------------------------------------------------------------------
        // Cache
        // ------------------------------------------------------------------
        private QlmJsonSettings     m_settings = null;
        /// <summary>
        /// Local time of the last load, save or unchanged-file check; NeedsReload skips every disk
        /// check while less than CACHE_TTL has passed since it.
        /// </summary>
        private DateTime            m_lastReadTime    = DateTime.MinValue;
        /// <summary>
        /// UTC write time of the settings file as of the last load or save, so a newer time on disk
        /// means the file was written elsewhere. MinValue makes any existing file count as newer.
        /// </summary>
        private DateTime            m_lastWrittenTime = DateTime.MinValue;
        /// <summary>
        /// Example: reads of Settings 0.5 s and 1.9 s after a load return the cached object without
        /// touching disk, while a read at 2.1 s checks the file's write time.
        /// </summary>
        private static readonly TimeSpan CACHE_TTL    = TimeSpan.FromSeconds(2);

        // ------------------------------------------------------------------
        // Static constructor
        // ------------------------------------------------------------------
        static QlmJsonSettingsManager()
        {
            m_instance      = null;

            string strLocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            m_strSettingsFolder = Path.Combine(strLocalAppData, "Apps", "QlmLicenses");
            if (!Directory.Exists(m_strSettingsFolder))
            {
                try
                {
                    Directory.CreateDirectory(m_strSettingsFolder);
                }
                catch (Exception e)
                {
                    try
                    {
                        // Logs straight to the shared event log, because the instance logging
                        // helpers cannot be called before an instance exists. A missing log or a
                        // logging failure is ignored so that the fallback below still runs.
                        IsEventLog evtLog = TelroNex.m_evtLog;
                        if (evtLog != null)
                            evtLog.WriteInformation($"QlmJsonSettingsManager: Unable to create Local AppData QlmLicenses folder [{m_strSettingsFolder}]. Exception: {e}", 101, m_strModule);
                    }
                    catch { }
                    // The fallback is a QlmLicenses folder under the temp path; an exception from
                    // this second create is not caught here.
                    m_strSettingsFolder = Path.Combine(Path.GetTempPath(), "QlmLicenses");
                    Directory.CreateDirectory(m_strSettingsFolder);
                }
            }
            m_strSettingsPath = Path.Combine(m_strSettingsFolder, "QlmConfig.settings");

            // Base path of the record written after a legacy import
            m_strLegacyLicStorageV1 = Path.Combine(m_strSettingsFolder, ".qstore");
        }

        // ------------------------------------------------------------------
        // Constructors
        // ------------------------------------------------------------------
        private QlmJsonSettingsManager()
        {
            // Force load on first access
            LoadSettings();
        }

        // ------------------------------------------------------------------
        // Public singleton instance
        // ------------------------------------------------------------------
        public static QlmJsonSettingsManager Instance
        {
            get
            {
                // The unlocked test avoids taking the lock on every access. The second test under
                // the lock stops two threads that both saw null from each building an instance and
                // loading the file twice.
                if (m_instance == null)
                {
                    lock (m_instLock)
                    {
                        if (m_instance == null)
                            m_instance = new QlmJsonSettingsManager();
                    }
                }
                return m_instance;
            }
        }

        // ==================================================================
        // PUBLIC PROPERTIES
        // ==================================================================

        /// <summary>
        /// Returns the current settings object. Reloads from disk if the
        /// file has changed since the last read.
        /// </summary>
        public QlmJsonSettings Settings
        {
            // A reload replaces m_settings with a new object, so callers should read this property
            // again rather than keep the result. Changes made to an older object are not written
            // by Save, and unsaved changes are dropped when a newer file is loaded.
            get
            {
                // Reload from disk if stale
                if (NeedsReload)
                    LoadSettings();
                return m_settings;
            }
        }

        /// <summary>Folder that contains the defined Settings file</summary>
        public static string SettingsFolder { get { return m_strSettingsFolder; } }

        /// <summary>Full path to the Settings file.</summary>
        public static string SettingsPath { get { return m_strSettingsPath; } }

        /// <summary>
        /// Returns True when the cache has expired AND the file on disk
        /// is newer than the in-memory copy.
        /// </summary>
        private bool NeedsReload
        {
            get
            {
                // Throttle: if last read was less than CACHE_TTL ago, skip
                if ((DateTime.Now - m_lastReadTime) < CACHE_TTL)
                    return false;

                try
                {
                    // Counts as changed only when the file exists and its write time is strictly
                    // later than m_lastWrittenTime; a missing file, or an error reading its time,
                    // keeps the cached copy.
                    if (File.Exists(m_strSettingsPath)
                        && File.GetLastWriteTimeUtc(m_strSettingsPath) > m_lastWrittenTime)
                        return true;
                }
                catch { }

                // Restarting the throttle here means an unchanged file is checked at most once per
                // CACHE_TTL; when true is returned, the timestamp is left for LoadSettings to
                // reset.
                m_lastReadTime = DateTime.Now;
                return false;
            }
        }

        // ==================================================================
        // LOAD
        // ==================================================================
        private void LoadSettings()
        {
            // Holding the file lock for the whole load keeps Save and Reset from writing while the
            // file is read and m_settings is replaced.
            lock (m_fileLock)
            {
                try
                {
                    // ---------- Normal load ----------
                    if (File.Exists(m_strSettingsPath))
                    {
                        string json = File.ReadAllText(m_strSettingsPath, System.Text.Encoding.UTF8);
                        // A file holding the JSON literal null deserializes to null, so defaults
                        // are used instead; invalid JSON throws and lands in the catch below.
                        m_settings  = JsonSerializer.Deserialize<QlmJsonSettings>(json, BuildJsonSerializeOptions())
                                      ?? new QlmJsonSettings();

                        // After load the in-memory object reflects disk; update timestamp
                        m_lastWrittenTime = File.GetLastWriteTimeUtc(m_strSettingsPath);

                        // Runs while the file lock is held; the Save it may call takes the same
                        // lock again, which a C# lock allows on the same thread.
                        UpgradeSettingsVersion();
                        LogInfo(
                           100,
                           m_strModule,
                           $"Settings loaded from: {m_strSettingsPath}");
                    }
                    else
                    {
                        // ---------- First-run: create defaults ----------
                        m_settings = new QlmJsonSettings();
                        // With no settings file, one is written only when a legacy import
                        // succeeds. Otherwise the defaults stay in memory and nothing reaches disk
                        // until Save or Reset is called.
                        if (MigrateFromFiles_Seas())
                        {
                            Save();
                            LogInfo(
                               105,
                               m_strModule,
                               "Created the settings file from legacy (V2) Config settings.");
                        }
                    }
                }
                catch (Exception e)
                {
                    LogEvent(
                       110,
                       m_strModule,
                       $"Could not read Settings file. Using defaults. Error: {e.Message}");
                    // m_lastWrittenTime is left as it was, so once the throttle expires, a file
                    // that is still newer than it causes another load attempt.
                    m_settings = new QlmJsonSettings();
                }

                // Reset cache time
                m_lastReadTime = DateTime.Now;
            }
        }

        // ==================================================================
        // SAVE
        // ==================================================================
        /// <summary>
        /// Saves the current settings object to the .settings file.
        /// Safe to call from any thread.
        /// </summary>
        public void Save()
        {
            lock (m_fileLock)
            {
                try
                {
                    // Stamped before serializing so the written file carries the time of this
                    // save.
                    m_settings.LastModified = DateTime.UtcNow;

                    string json = JsonSerializer.Serialize(m_settings, BuildJsonSerializeOptions());
                    File.WriteAllText(m_strSettingsPath, json, System.Text.Encoding.UTF8);

                    // Recording the new write time right after writing keeps NeedsReload from
                    // treating this process's own save as an outside change and reloading it.
                    m_lastWrittenTime = File.GetLastWriteTimeUtc(m_strSettingsPath);
                    m_lastReadTime    = DateTime.Now;
                }
                catch (Exception e)
                {
                    // A failed write is only logged; m_settings keeps the unsaved values and both
                    // timestamps keep their earlier values.
                    LogEvent(
                       115,
                       m_strModule,
                       $"Could not save settings file. Error: {e.Message}");
                }
            }
        }

        // ==================================================================
        // RELOAD  (force, ignores cache)
        // ==================================================================
        public void Reload()
        {
            // LoadSettings is called directly, so the throttle does not apply to this call. The
            // cleared time is replaced by the file's write time when the load succeeds.
            m_lastWrittenTime = DateTime.MinValue;
            LoadSettings();
        }

        // ==================================================================
        // SETTINGS VERSION UPGRADE
        // Brings version 1 settings up to version 2 and saves them.
        // ==================================================================
        private void UpgradeSettingsVersion()
        {
            // Version 2 or higher is left as read. A version of 0 or below passes this test but
            // matches no branch below, so nothing changes and nothing is saved.
            if (m_settings.SettingsVersion >= 2)
                return;

            bool bUpgraded = false;
            int nOldVersion = m_settings.SettingsVersion;
            if (m_settings.SettingsVersion == 1)
            {
                // Example: a file read with SettingsVersion 1 gets these two QlmApp values and its
                // version set to QlmJsonSettings.CurrentVersion, and is written back at once.
                m_settings.QlmApp.Language = "English";
                m_settings.QlmApp.Country = "United States";
                bUpgraded = true;
            }

            if (bUpgraded)
            {
                m_settings.SettingsVersion = QlmJsonSettings.CurrentVersion;
                Save();
                LogInfo(
                   116,
                   m_strModule,
                   $"Settings upgraded from version {nOldVersion} to 2");
            }
        }

        // ==================================================================
        // RESET
        // ==================================================================
        /// <summary>
        /// Replaces the current settings with defaults and saves them.
        /// </summary>
        public void Reset()
        {
            // Holding the lock across both steps keeps a concurrent load from replacing the fresh
            // defaults before they are written; Save re-enters the same lock.
            lock (m_fileLock)
            {
                m_settings = new QlmJsonSettings();
                Save();
            }
        }

        // ==================================================================
        // SEAS FILE MIGRATION  (legacy path only)
        // ==================================================================
        private bool MigrateFromFiles_Seas()
        {
            bool bImported = false;

            try
            {
                // Newest first; the first file that imports wins
                foreach (string strSeasPath in FindLegacyFiles_Seas())
                {
                    try
                    {
                        if (ParseLegacySeasFile(strSeasPath))
                        {
                            bImported = true;
                            LogInfo(
                              106, m_strModule,
                              $"Imported legacy (V2) Config file found at: {strSeasPath}");
                            try
                            {
                                // Appends a time-stamped line naming the imported file to a record
                                // beside the settings file; a failure to write it does not undo
                                // the import.
                                string strRecordPath = m_strLegacyLicStorageV1 + ".imported";
                                File.AppendAllText(strRecordPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} imported [{strSeasPath}]\r\n");
                            }
                            catch { }
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception from one file is logged, and the search goes on with the
                        // next candidate.
                        LogEvent(
                          107, m_strModule,
                          $"Could not import legacy (V2) Config file [{strSeasPath}]. Exception: {e.Message}");
                    }
                }
            }
            catch (Exception e)
            {
                LogEvent(
                  108, m_strModule,
                  $"This Module could not migrate legacy (V2) Config files. Exception: {e.Message}");
            }

            // True only when some candidate set at least one property.
            return bImported;
        }

        // ==================================================================
        // HELPERS
        // ==================================================================

        /// <summary>
        /// Finds the legacy .seas files, newest version first.
        /// </summary>
        private List<string> FindLegacyFiles_Seas()
        {
            List<string> qSeas = new List<string>();

            string strLocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Only the immediate subfolders of this folder are listed, but each is searched
            // recursively for *.seas files; any folder that cannot be read is skipped silently.
            string strDesktop      = Path.Combine(strLocalAppData, "Quality_Lisp_Interface_Software");
            if (!Directory.Exists(strDesktop))
                return qSeas;

            try
            {
                string[] arrDirs = Directory.GetDirectories(strDesktop, "*", SearchOption.TopDirectoryOnly);

                for (int j = 0; j < arrDirs.Length; j++)
                {
                    string strDirPath = arrDirs[j];

                    try
                    {
                        string[] files = Directory.GetFiles(strDirPath, "*.seas", SearchOption.AllDirectories);
                        qSeas.AddRange(files);
                    }
                    catch { }
                }
            }
            catch { }

            // Sorts in descending order. Example: "QlmConfig_v12.3" and "QlmConfig_v9.1" give the
            // keys 12.3 and 9.1, which parse as versions and put 12.3 first. A one-number key such
            // as "7" fails Version.TryParse, so that pair is compared as text in reverse, ignoring
            // case.
            qSeas.Sort((a, b) =>
            {
                try
                {
                    string aa = SemVerOrderKey(Path.GetFileNameWithoutExtension(a));
                    string bb = SemVerOrderKey(Path.GetFileNameWithoutExtension(b));
                    if (System.Version.TryParse(aa, out var va) && System.Version.TryParse(bb, out var vb))
                        return vb.CompareTo(va);
                    return string.Compare(bb, aa, StringComparison.OrdinalIgnoreCase);
                }
                catch { return 0; }
            });

            return qSeas;
        }

        /// <summary>
        /// The first run of digits and dots in a legacy file name ("QlmConfig_v12.3" gives
        /// "12.3"), or the name itself when it holds none.
        /// </summary>
        private static string SemVerOrderKey(string name)
        {
            // A null name is matched as an empty string and then returned as null; a name with no
            // digits, such as "cfg", is returned unchanged.
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(name ?? string.Empty, @"\d+(\.\d+)*");
            return match.Success ? match.Value : name;
        }

        /// <summary>
        /// Parses the UserSettings and UserDefaults sections of a .seas v2 file
        /// directly into the in-memory QlmJsonSettings object (never touches disk).
        /// </summary>
        private bool ParseLegacySeasFile(string configPath)
        {
            if (!File.Exists(configPath))
                return false;

            try
            {
                // Uses the first element named qualia at any depth of the document; without one,
                // the file is not imported. Malformed XML throws and is logged below as a failed
                // read.
                XElement root  = XDocument.Load(configPath).Descendants("qualia").FirstOrDefault();
                if (root == null)
                    return false;

                bool imported = false;
                var      srcSettings = root.Element("UserSettings");
                // UserSettings fill QlmApp and UserDefaults fill QlmWeb; the |= runs both sections
                // and reports success if either one set any property.
                if (srcSettings != null) imported |= ParseSeasSection(srcSettings, m_settings.QlmApp);
                var      srcDefaults = root.Element("UserDefaults");
                if (srcDefaults != null) imported |= ParseSeasSection(srcDefaults, m_settings.QlmWeb);
                return imported;
            }
            catch (Exception ex)
            {
                LogEvent(
                  109, m_strModule,
                  $"This Module could not read legacy (V2) Config file. Exception: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Parses a single section (UserSettings or UserDefaults) from a
        /// .seas v2 file, using reflection to map element names to properties.
        /// </summary>
        private bool ParseSeasSection(XElement section, object targetSettings)
        {
            bool bAdded = false;
            Type     t   = targetSettings.GetType();

            // Each Set element needs a Name attribute and a Value child. Type only chooses between
            // the List handling and conversion by the target property's own type.
            foreach (XElement element in section.Elements("Set"))
            {
                // Any exception inside, such as SetValue rejecting the value, skips only this
                // element.
                try
                {
                    string pName  = element.Attribute("Name")?.Value;
                    string pType  = element.Attribute("Type")?.Value;
                    XElement xValue = element.Element("Value");
                    if (string.IsNullOrEmpty(pName) || xValue == null)
                        continue;

                    // Map legacy name to new name if necessary
                    string strNewName = GetNewSettingName(pName);

                    // Tries the capitalised name first, then the name as written. Both lookups are
                    // case-sensitive and find only public properties.
                    PropertyInfo prop = t.GetProperty(strNewName);
                    if (prop == null)
                        prop = t.GetProperty(pName);    // try legacy name as fallback
                    if (prop == null || !prop.CanWrite)
                        continue;

                    object value = null;
                    if (pType == "List")
                    {
                        // A List value whose markup has no "val" text leaves value null, so the
                        // property is not set. Otherwise every descendant named val, at any depth,
                        // becomes one string in order.
                        if (xValue.ToString().Contains("val"))
                        {
                            List<string> qValues = new List<string>();
                            foreach (XElement xOne in xValue.Descendants().Where(x => x.Name.LocalName == "val"))
                            {
                                qValues.Add(xOne.Value);
                            }
                            value = qValues;
                        }
                    }
                    else
                    {
                        string pValue = xValue.Value;
                        // Properties of any type other than string, bool, int, DateTime and
                        // nullable DateTime get no value and are skipped. So are values that fail
                        // to parse, such as "yes" for a bool.
                        if (prop.PropertyType == typeof(string))
                        {
                            value = pValue;
                        }
                        else if (prop.PropertyType == typeof(bool))
                        {
                            if (bool.TryParse(pValue, out bool b))
                                value = b;
                        }
                        else if (prop.PropertyType == typeof(int))
                        {
                            if (int.TryParse(pValue, out int i))
                                value = i;
                        }
                        else if (prop.PropertyType == typeof(DateTime) ||
                                 prop.PropertyType == typeof(DateTime?))
                        {
                            // An empty value for a nullable DateTime yields null. The check below
                            // treats that the same as no value, so the property keeps what it had.
                            if (DateTime.TryParse(pValue, out DateTime dt))
                                value = dt;
                            else if (string.IsNullOrEmpty(pValue) && prop.PropertyType == typeof(DateTime?))
                                value = null;
                        }
                    }

                    // Only a non-null value is written and counted as imported.
                    if (value != null)
                    {
                        prop.SetValue(targetSettings, value);
                        bAdded = true;
                    }
                }
                catch (Exception)
                {
                }
            }
            return bAdded;
        }

        /// <summary>
        /// Capitalizes the first letter of a legacy setting name.
        /// </summary>
        private static string GetNewSettingName(string oldName)
        {
            if (string.IsNullOrEmpty(oldName))
                return oldName;
            // Example: "language" becomes "Language"; only the first character changes, and a name
            // that is already capitalised is returned as it was.
            return char.ToUpper(oldName[0]) + oldName.Substring(1);
        }

        /// <summary>
        /// Returns a standard serializer options object for writing the
        /// settings file with human-readable formatting.
        /// </summary>
        private static JsonSerializerOptions BuildJsonSerializeOptions()
        {
            // A new options object is built on each call. Null properties are left out of the
            // written file, so on load they keep whatever value a new QlmJsonSettings gives them.
            // Enums are written as names, and trailing commas are accepted on read.
            var opts = new JsonSerializerOptions();
            opts.WriteIndented      = true;
            opts.AllowTrailingCommas = true;
            opts.DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull;
            opts.Converters.Add(new System.Text.Json.Serialization.JsonStringEnumConverter());
            return opts;
        }

        /// <summary>
        /// Write qs_error.log entry
        /// </summary>
        private void LogEvent(int eventId, string method, string message)
        {
            // Does nothing when no shared log exists, and swallows any logging exception, so
            // callers inside catch blocks are not interrupted by it.
            try
            {
                IsEventLog evtLog = TelroNex.m_evtLog;
                if (evtLog == null)
                    return;
                evtLog.WriteError(message, eventId, m_strModule);
            }
            catch { }
        }

        /// <summary>
        /// Write qs_info.log entry
        /// </summary>
        private void LogInfo(int eventId, string method, string message)
        {
            // Works like LogEvent but writes an information entry instead of an error.
            try
            {
                IsEventLog evtLog = TelroNex.m_evtLog;
                if (evtLog == null)
                    return;
                evtLog.WriteInformation(message, eventId, m_strModule);
            }
            catch { }
        }
    }
}
