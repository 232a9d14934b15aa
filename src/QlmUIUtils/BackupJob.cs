/*
 * Keeps one backup job that copies tables from a license server's web service into timestamped
 * folders, restores saved files to the primary or disaster-recovery (DR) server, and compares
 * order counts between the two sites. PerformBackup first reads the server versions, then walks
 * the table list; for each included, version-compatible table, DoBackupTable either pages through
 * it with TryBackupTableInBatches or fetches it in one request, then writes a .gzip, .xml or .html
 * file. Outcomes go into a caller-supplied BackupResult list, and the BackupLogger keeps the last
 * run's time, status and message. Restores go table by table through UpdateDataSet, and
 * RestoreToDRSite rescans a folder a backup has just written. Each server-facing method builds its
 * own QlmLicense from m_qprx, so ProxyServerData has to be set before those calls for a proxy to
 * apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.IO.Compression;
using System.Reflection;

using QlmLicenseLib;
using QlmServerUtils;


namespace QlmUIUtils
{
    /// <summary>
    /// One job's settings plus its cached backup sets. ToString returns the name, and that name is
    /// also the subfolder under backupFolder where every set of this job is written and looked for.
    /// </summary>
    public class BackupJob
    {
        /// <summary>
        /// Source tag passed to most log calls here; SaveTable and SaveTableZip pass their own tags
        /// instead.
        /// </summary>
        private const string LOGCLASSNAME = "BackupJob";
        private string name;
        /// <summary>
        /// LastRun, LastRunStatus and LastRunMessage read straight through this object, so it must
        /// not be null. Both constructors create it, and the BackupLogger setter can replace it.
        /// </summary>
        private BackupLogger backupLogger = null;
        private bool enabled = false;
        private WebServiceProfile webSvcProfile;
        private int runEvery;
        private RunUnits runTimeUnit;
        /// <summary>
        /// Filled by GetDefaultBackupTables in both constructors. PerformBackup walks it in list
        /// order, so this order is the backup order.
        /// </summary>
        private List<BackupTable> backupTables = new List<BackupTable>();
        private bool autoRestoreToDR = false;
        private bool alwaysBackupPrimary = true;
        /// <summary>
        /// Defaults match the values the full constructor substitutes when it is given a null or
        /// empty window end.
        /// </summary>
        private string runBetweenStart = "00:00";
        private string runBetweenEnd = "23:59";
        private string backupFolder;
        /// <summary>
        /// Largest TotalOrders difference between primary and DR that CompareSites still reports as
        /// a Warning; any larger gap becomes an Error status.
        /// </summary>
        private int syncErrorThreshold = 50;
        /// <summary>
        /// Only stored and exposed here. The timeouts used by the backup and restore methods come
        /// in as their tableBackupTimeout argument, in minutes.
        /// </summary>
        private int backupTimeout = 60;
        /// <summary>
        /// In the batched path this chooses .gzip over .xml output. In the single-request path it
        /// decides whether the received bytes are decompressed to XML text before saving.
        /// </summary>
        private bool saveCompressed = true;
        /// <summary>
        /// Batching also needs server support and a per-table setting; this flag is the job-level
        /// switch DoBackupTable checks last.
        /// </summary>
        private bool enableBatchBackup = true;
        /// <summary>
        /// Start as empty objects and are replaced by CompareSites with the dashboards read from
        /// each site.
        /// </summary>
        private IDashboardInfo primarySiteInfo = new DashboardInfo();
        private IDashboardInfo drSiteInfo = new DashboardInfo();
        /// <summary>
        /// Supplies proxy address and port to every QlmLicense built inside this class.
        /// </summary>
        private QlmProxyData m_qprx = new QlmProxyData();
        /// <summary>
        /// Holds its default, None, until CompareSites runs with a DR URL configured.
        /// </summary>
        private ESyncStatus syncStatus;
        /// <summary>
        /// Cache filled by GetBackupSets; an empty list makes the next call rescan the disk.
        /// </summary>
        private List<BackupSet> backupSets = new List<BackupSet>();
        private string adminEmails = null;

        /// <summary>
        /// Short form: leaves runEvery at 0, runTimeUnit at its first value and webSvcProfile null,
        /// so CompareSites returns false until a profile is assigned.
        /// </summary>
        public BackupJob(string name, String backupFolder)
        {
            this.name = name;
            this.enabled = true;
            this.autoRestoreToDR = false;
            this.alwaysBackupPrimary = true;
            this.backupFolder = backupFolder;
            // The logger gets a reference to this job before the table list is filled.
            this.backupLogger = new BackupLogger(this);
            GetDefaultBackupTables();
        }

        /// <summary>
        /// Full form. Each window end that is null or empty is replaced with the whole-day default
        /// before it is stored.
        /// </summary>
        public BackupJob(string name,
                         bool enabled,
                         int runEvery, RunUnits runTimeUnit,
                         WebServiceProfile webServiceProfile,
                         bool autoRestoreToDR,
                         bool alwaysBackupPrimary,
                         string backupFolder,
                         bool saveCompressed,
                         bool enableBatchBackup,
                         string runBetweenStart,
                         string runBetweenEnd)
        {
            this.name = name;
            this.enabled = enabled;
            this.runEvery = runEvery;
            this.runTimeUnit = runTimeUnit;
            this.webSvcProfile = webServiceProfile;
            this.autoRestoreToDR = autoRestoreToDR;
            this.alwaysBackupPrimary = alwaysBackupPrimary;
            // Folder, compression and batching go through Initialize, the same path a caller uses
            // to change them later.
            Initialize(backupFolder, saveCompressed, enableBatchBackup);
            if (string.IsNullOrEmpty(runBetweenStart))
            {
                runBetweenStart = "00:00";
            }
            this.runBetweenStart = runBetweenStart;
            if (string.IsNullOrEmpty(runBetweenEnd))
            {
                runBetweenEnd = "23:59";
            }
            this.runBetweenEnd = runBetweenEnd;
            // Created after every field is set; the default table list is added last.
            this.backupLogger = new BackupLogger(this);
            GetDefaultBackupTables();
        }

        /// <summary>
        /// Replaces the three storage settings together. It does not clear the backupSets cache, so
        /// sets already loaded from the old folder stay listed until GetBackupSets(true) runs.
        /// </summary>
        public void Initialize(string _backupFolder, bool _saveCompressed,
                               bool _enableBatchBackup)
        {
            this.backupFolder = _backupFolder;
            this.saveCompressed = _saveCompressed;
            this.enableBatchBackup = _enableBatchBackup;
        }

        /// <summary>
        /// Returns the cached list unless reload is true or the cache is empty; otherwise it scans
        /// backupFolder/name for one subfolder per set. Folder names must match the timestamp
        /// format PerformBackup writes, so sets it created can be read back here. The same list
        /// instance is returned each time, so callers share and can change the cache.
        /// </summary>
        public List<BackupSet> GetBackupSets(bool reload)
        {
            try
            {
                if (reload)
                {
                    this.backupSets.Clear();
                }

                // A job with no sets on disk leaves the cache empty, so every call without reload
                // rescans the folder.
                if (this.backupSets.Count > 0)
                {
                    return this.backupSets;
                }

                // else, need to reload
                string backupFolder = Path.Combine(this.backupFolder, this.ToString());
                if (Directory.Exists(backupFolder))
                {
                    string[] backupSetDirs = Directory.GetDirectories(backupFolder);
                    foreach (string backupSetDir in backupSetDirs)
                    {
                        try
                        {
                            BackupSet bs = new BackupSet();
                            bs.BackupLocation = backupSetDir;
                            bs.BackupsetName = Path.GetFileName(backupSetDir);
                            bs.BackupJob = this;
                            // The pattern matches PerformBackup's folder name, where colons became
                            // dashes. A folder with any other name throws here; the inner catch
                            // logs it and skips that folder, so the rest still load.
                            bs.BackupTime = DateTime.ParseExact(bs.BackupsetName, "yyyy-MM-dd HH-mm-ss", CultureInfo.InvariantCulture);
                            // Only the BackupLog.xml entry is added for a set found this way; its
                            // table files are not listed here.
                            BackupFile backupFile = new BackupFile();
                            backupFile.Filename = "BackupLog.xml";
                            bs.BackupFiles.Add(backupFile);
                            // LastRun moves forward to the newest set on disk, so loading sets can
                            // change the time the logger reports even when no backup ran in this
                            // session.
                            if (this.LastRun < bs.BackupTime)
                            {
                                this.backupLogger.LastRun = bs.BackupTime;
                            }
                            this.backupSets.Add(bs);
                        }
                        catch (Exception exc)
                        {
                            PelreBex.TelroNex.m_evtLog.WriteException(exc, "Error loading backup set from folder.", 5730, LOGCLASSNAME);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exc, "Error loading backup sets.", 5705, LOGCLASSNAME);
            }
            // Reached after either catch too, so a scan that failed partway returns the sets read
            // before the failure.
            return this.backupSets;
        }

        /// <summary>
        /// Batching needs a web-service version at or above the fixed version below. Any exception
        /// from the comparison is logged and treated as no support.
        /// </summary>
        private bool SupportsBatching(System.Version serverWebServiceVersion)
        {
            try
            {
                System.Version enhancedResultVersion = new Version(11, 1, 19032, 2);
                return (serverWebServiceVersion >= enhancedResultVersion);
            }
            catch (Exception exc)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exc, string.Format("Version: {0}", serverWebServiceVersion), 5800, LOGCLASSNAME);
            }
            return false;
        }

        /// <summary>
        /// Backs up every included table that fits the server version into a new timestamped folder
        /// and returns false if any required table failed. tgtBackupFolder receives the path of
        /// that folder, so the caller can pass it on to RestoreToDRSite. Messages are added to
        /// results and never cleared from it.
        /// </summary>
        public bool PerformBackup(WebServiceProfile wsp, ref string tgtBackupFolder,
                                  int tableBackupTimeout, int batchSize,
                                  List<BackupResult> results)
        {
            bool subResult = false, result = true, hasSuccess = false;
            string errorMessage = string.Empty, tableError = string.Empty;
            System.Version version = null, webServiceVersion = null;
            try
            {
                // If the server cannot be reached or its versions cannot be read, one Error result
                // is added and nothing is written; the logger keeps its earlier run status.
                if (!GetServerVersions(wsp, out version, out webServiceVersion, out errorMessage))
                {
                    PelreBex.TelroNex.m_evtLog.WriteError(string.Format("Unable to evaluate backup set due to response error. Skipping. {0}", errorMessage), 5790, LOGCLASSNAME);
                    results.Add(new BackupResult(this.ToString(), string.Empty, errorMessage, BackupResult.BackupResultType.Error));
                    return false;
                }

                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Evaluating backup set from server. version: {0}", webServiceVersion), 5795, LOGCLASSNAME);

                // Layout is backupFolder/name/timestamp. Colons are swapped for dashes so the name
                // is a valid folder name and matches what GetBackupSets parses back.
                tgtBackupFolder = Path.Combine(this.backupFolder, this.ToString());
                DateTime startBackupTime = DateTime.Now;
                string timeStamp = startBackupTime.ToString("yyyy-MM-dd HH:mm:ss");
                timeStamp = timeStamp.Replace(':', '-'); // not a valid filepath character
                tgtBackupFolder = Path.Combine(tgtBackupFolder, timeStamp);
                // Worked out once per run from the web-service version and passed to every table,
                // rather than asked for again per table.
                bool supportsBatching = SupportsBatching(webServiceVersion);
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Batch backup supported: {0}", supportsBatching), 5810, LOGCLASSNAME);

                foreach (BackupTable backupTable in this.backupTables)
                {
                    try
                    {
                        // Excluded or incompatible tables are skipped silently: they add no result
                        // and do not change the overall result.
                        if (backupTable.Included)
                        {
                            if (backupTable.IsVersionCompatibleWithServer(version))
                            {
                                // tableError holds the table's failure text and is appended to the
                                // message only on the failure branches.
                                subResult = DoBackupTable(wsp, backupTable, tgtBackupFolder,
                                                          tableBackupTimeout, batchSize,
                                                          supportsBatching, version,
                                                          out tableError);
                                if (subResult)
                                {
                                    string message = string.Format("Table {1} on site {0} backed up at {2}.", wsp.ToString(), backupTable.TableName, DateTime.Now);
                                    results.Add(new BackupResult(this.ToString(), backupTable.TableName, message, BackupResult.BackupResultType.Information));
                                    // Set only on a real success, not when a failure was excused
                                    // by IgnoreErrors; it decides whether a failed run still
                                    // counts as partial.
                                    hasSuccess = true;
                                }
                                else
                                {
                                    string message = string.Format("There was a problem processing the table: {1} on site: {0} at {2}. ", wsp.ToString(), backupTable.TableName, DateTime.Now);
                                    // Don't fail the backup for optional tables. We want to continue with a partial backup.
                                    if (backupTable.IgnoreErrors)
                                    {
                                        // An excused failure is turned into success here so the &=
                                        // below leaves the overall result untouched; it shows up
                                        // only as a Warning entry.
                                        subResult = true;
                                        results.Add(new BackupResult(this.ToString(), backupTable.TableName, string.Concat(message, tableError), BackupResult.BackupResultType.Warning));
                                    }
                                    else
                                    {
                                        results.Add(new BackupResult(this.ToString(), backupTable.TableName, string.Concat(message, tableError), BackupResult.BackupResultType.Error));
                                    }
                                }
                                // One required failure makes result false for the rest of the run;
                                // later successes do not undo it.
                                result &= subResult;
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // An exception from DoBackupTable fails the run whether or not the table
                        // has IgnoreErrors set.
                        result = false;
                        results.Add(new BackupResult(this.ToString(), backupTable.TableName, exc.ToString(), BackupResult.BackupResultType.Error));
                    }
                }
                // Collects errors from the whole results list, including any entries the caller
                // added before this run.
                string resultString = BackupResult.GetAllErrors(results);
                // Three outcomes. All tables fine, or only excused failures, gives Succeeded even
                // if no table was processed. A mix gives PartiallySucceeded. Nothing saved gives
                // Failed, and in that case LastRun is not advanced, so it keeps the time of the
                // last run that saved at least one table.
                if (result)
                {
                    this.backupLogger.LastRun = startBackupTime;
                    this.backupLogger.LastRunStatus = BackupLogger.BackupStatus.Succeeded;
                    this.backupLogger.LastRunMessage = "Backup completed successfully.";
                }
                else if (hasSuccess)
                {
                    this.backupLogger.LastRunMessage = resultString;
                    this.backupLogger.LastRun = startBackupTime;
                    this.backupLogger.LastRunStatus = BackupLogger.BackupStatus.PartiallySucceeded;
                }
                else
                {
                    this.backupLogger.LastRunMessage = resultString;
                    this.backupLogger.LastRunStatus = BackupLogger.BackupStatus.Failed;
                    PelreBex.TelroNex.m_evtLog.WriteError(resultString, 5730, LOGCLASSNAME);
                }
            }
            catch (Exception exc)
            {
                // An exception outside the table loop is logged only; result keeps whatever value
                // it had at that point.
                PelreBex.TelroNex.m_evtLog.WriteException(exc, 5731, LOGCLASSNAME);
            }
            return result;
        }

        /// <summary>
        /// Deletes the job's whole folder, every set included. A missing folder still returns true.
        /// The cached backupSets list is not touched, so GetBackupSets(true) is needed to see the
        /// change.
        /// </summary>
        public bool RemoveBackup()
        {
            bool result = false;
            try
            {
                string backupFolder = Path.Combine(this.backupFolder, this.ToString());
                if (Directory.Exists(backupFolder))
                {
                    Directory.Delete(backupFolder, true);
                }
                result = true;
            }
            catch (Exception exc)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exc, "Error removing backup.", 5715, LOGCLASSNAME);
            }
            return result;
        }

        /// <summary>
        /// Takes a full folder path, such as a BackupSet's BackupLocation, not a set name. The
        /// delete is recursive, and a missing folder throws, which is logged and returns false.
        /// </summary>
        public bool RemoveBackupSet(string backupSet)
        {
            bool result = false;
            try
            {
                Directory.Delete(backupSet, true);
                result = true;
            }
            catch (Exception exc)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exc, "Error removing backup set.", 5720, LOGCLASSNAME);
            }
            return result;
        }

        /// <summary>
        /// Restores each file of the set that IsBackupFile accepts, one table at a time, through
        /// the overload that returns a result type. Every file adds a result entry. A Warning
        /// counts as failure here as well as an Error, so the method returns true only when every
        /// restore came back Information. An exception stops the loop, is logged, and the method
        /// returns what result held at that moment.
        /// </summary>
        public bool RestoreBackup(WebServiceProfile wsp, bool restoreToDRSite,
                                  BackupSet backupSet, int tableBackupTimeout, 
                                  int batchSize, List<BackupResult> results)
        {
            BackupResult.BackupResultType subResult;
            bool result = true;
            string message;
            try
            {
                foreach (BackupFile backupFile in backupSet.BackupFiles)
                {
                    if (backupFile.IsBackupFile)
                    {
                        // Filename is used as the path handed to the restore, so it has to locate
                        // the file on its own.
                        string filePath = backupFile.Filename;
                        subResult = RestoreBackup(wsp, restoreToDRSite, backupFile.TableName, filePath,
                                                  tableBackupTimeout, batchSize, out message);
                        results.Add(new BackupResult(wsp.ToString(), backupFile.TableName, message, subResult));
                        if (subResult != BackupResult.BackupResultType.Information)
                        {
                            result = false;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exc, 5721, LOGCLASSNAME);
            }
            return result;
        }

        /// <summary>
        /// Boolean variant of the single-table restore. A missing file is logged and returns true,
        /// a zero-length file is still sent to the server, and a failure puts its text into result.
        /// </summary>
        public bool RestoreBackup_New(WebServiceProfile wsp, bool restoreToDRSite,
                                  string table, string dataSetFile,
                                  int tableBackupTimeout, int batchSize, out string result)
        {
            bool returnValue = true;
            result = string.Empty;
            try
            {
                if (!File.Exists(dataSetFile))
                {
                    PelreBex.TelroNex.m_evtLog.WriteError(string.Format("Error trying to read backup file '{0}'.", dataSetFile), 5760, LOGCLASSNAME);
                    return true; // not an error, just no backup for that particular backup
                }

                // Each call gets its own QlmLicense with the job's proxy settings and no other
                // shared state.
                QlmLicense lic = new QlmLicense(false, m_qprx.ProxyAddress,
                                                                                  m_qprx.ProxyPort,
                                                                                  string.Empty, false);
                lic.DefaultWebServiceUrl = wsp.Url;
                // The timeout argument is in minutes and the library takes milliseconds, so 60
                // becomes 60 * 60 * 1000 = 3,600,000.
                lic.Timeout = tableBackupTimeout * 60 * 1000;
                if (restoreToDRSite)
                {
                    lic.DefaultWebServiceUrl = wsp.DisasterRecoveryUrl;
                }
                else
                {
                    lic.DefaultWebServiceUrl = wsp.Url;
                }
                string restoreError = string.Empty;
                // The first argument is left empty, and the table name and batch size tell the
                // server where and how to apply the file.
                if (!lic.UpdateDataSet(string.Empty, dataSetFile,
                                            table, batchSize, out restoreError))
                {
                    result = string.Format("Error trying restore from file '{0}' for site: '{1}'. Error: {2}",
                                           Path.GetFileName(dataSetFile), wsp.ToString(), restoreError);
                    returnValue = false;
                }
            }
            catch (Exception exc)
            {
                result = string.Format("Error trying to restore table '{1}' for site ({0}). Error: {2}",
                                       wsp.ToString(), table, exc.ToString());
                PelreBex.TelroNex.m_evtLog.WriteError(result, 5754, LOGCLASSNAME);
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Restores one table file and grades the outcome. A missing or empty file gives
        /// Information, since there is nothing to restore. Success with no server message gives
        /// Information, success with a message gives Warning, and a failed import or any exception
        /// gives Error. The out string always describes what happened, and the caller stores it in
        /// its results.
        /// </summary>
        public BackupResult.BackupResultType RestoreBackup(WebServiceProfile wsp, bool restoreToDRSite,
                                  string table, string dataSetFile,
                                  int tableBackupTimeout, int batchSize, out string result)
        {
            result = string.Empty;
            BackupResult.BackupResultType returnValue = BackupResult.BackupResultType.Error;
            try
            {
                // not an error, just no backup for that backup
                if (!File.Exists(dataSetFile))
                {
                    return BackupResult.BackupResultType.Information; 
                }

                // An empty file is checked before any server is contacted, so a table that backed
                // up no rows costs no request.
                FileInfo fi = new FileInfo(dataSetFile);
                if (fi.Length == 0)
                {
                    // not an error, just no backup for that backup
                    return BackupResult.BackupResultType.Information;
                }

                QlmLicense lic = new QlmLicense(false, m_qprx.ProxyAddress,
                                                                                  m_qprx.ProxyPort,
                                                                                  string.Empty, false);
                // Minutes to milliseconds; 60 becomes 3,600,000.
                lic.Timeout = tableBackupTimeout * 60 * 1000;
                // The restore target is passed as the DR server: the DR URL when restoring to DR,
                // wsp.Url otherwise.
                if (restoreToDRSite)
                {
                    lic.DefaultWebServiceUrl = wsp.DisasterRecoveryUrl;
                }
                else
                {
                    lic.DefaultWebServiceUrl = wsp.Url;
                }


                // Start time and a readable file size are logged before the call so a slow or hung
                // import can be traced from the log.
                DateTime startTime = DateTime.Now;
                string fileSize = PelreBex.IsMiscPT.ConvertBytesToReadableFormat(fi.Length);
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Restore Start -> Website Profile: {0}, Table: {1}, start: {2}, timeout: {3}, size: {4}, DataSetFile: {5}",
                    wsp.ToString(), table, startTime.ToUniversalTime(), lic.Timeout, fileSize, dataSetFile), 5751, LOGCLASSNAME);

                string restoreMessage = string.Empty;
                // restoreMessage carries the server's text for both success and failure; the
                // branches below decide how to use it.
                bool importResult = lic.UpdateDataSet(string.Empty,
                                                dataSetFile, table, batchSize, out restoreMessage);
                DateTime endTime = DateTime.Now;
                TimeSpan runTime = endTime - startTime;

                if (importResult)
                {
                    result = string.Format("Table: '{0}' Restored from file '{1}' for site {2}.",
                                           table, Path.GetFileName(dataSetFile), wsp.ToString());
                    // A successful import that still returns text is marked Warning, and the
                    // caller RestoreBackup(set) then treats that table as not restored.
                    if (!string.IsNullOrEmpty(restoreMessage))
                    {
                        result = string.Concat(result, string.Format(" Result Message:{0}{1}", Environment.NewLine, restoreMessage));
                        returnValue = BackupResult.BackupResultType.Warning;
                    }
                    else
                    {
                        returnValue = BackupResult.BackupResultType.Information;
                    }

                    PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Restore Result -> Website Profile: {0}, Table: {1}, end: {2}, result: {3}, time: {4} ms",
                        wsp.ToString(), table, endTime.ToUniversalTime(), importResult, runTime.TotalMilliseconds), 5752, LOGCLASSNAME);
                }
                else
                {
                    // The server's failure text is kept inside the message so it reaches the
                    // results list and the error log.
                    result = string.Format("Error restoring from file '{0}' for site {1}. Failure: {2}", Path.GetFileName(dataSetFile), wsp.ToString(), restoreMessage);
                    PelreBex.TelroNex.m_evtLog.WriteError(string.Format("Restore Failed -> Website Profile: {0}, Table: {1}, end: {2}, error: {3}, time: {4} ms",
                        wsp.ToString(), table, endTime.ToUniversalTime(), result, runTime.TotalMilliseconds), 5753, LOGCLASSNAME);
                    returnValue = BackupResult.BackupResultType.Error;
                }
            }
            catch (Exception exc)
            {
                result = string.Format("Error trying to restore data for table '{1}' in website ({0}). Error: {2}", wsp.ToString(), table, exc.ToString());
                PelreBex.TelroNex.m_evtLog.WriteError(result, 5754, LOGCLASSNAME);
                returnValue = BackupResult.BackupResultType.Error;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns full paths of every file directly inside the set folder, with no filtering and
        /// no subfolders; a missing folder throws to the caller.
        /// </summary>
        public string[] GetBackupSetTables(string backupSet)
        {
            return Directory.GetFiles(backupSet);
        }

        /// <summary>
        /// Runs only when AutoRestoreToDR is on and a DR URL is set; otherwise it returns true
        /// without doing anything. A DR URL equal to wsp.Url, ignoring case, is treated as no DR
        /// and returns false with a warning, so the primary never gets its own backup restored onto
        /// it.
        /// </summary>
        public bool RestoreToDRSite(WebServiceProfile wsp, string thisBackupFolder,
                                    int tableBackupTimeout, int batchSize,
                                    List<BackupResult> results)
        {
            bool result = true;
            if (this.AutoRestoreToDR)
            {
                if (!string.IsNullOrEmpty(wsp.DisasterRecoveryUrl))
                {
                    if (string.Compare(wsp.Url, wsp.DisasterRecoveryUrl, true) == 0)
                    {
                        results.Add(new BackupResult(wsp.ToString(), string.Empty,
                                        string.Format("There is no DR configuration defined for site: {0}",
                                        this.ToString()), BackupResult.BackupResultType.Warning));
                        return false;
                    }
                    // A BackupSet built here only needs its location and owning job; LoadFiles
                    // fills its file list from the folder.
                    BackupSet bs = new BackupSet();

                    bs.BackupLocation = thisBackupFolder;
                    // LoadFiles rescans thisBackupFolder, so files written by the backup just
                    // finished are included.
                    bs.BackupJob = this;
                    bs.LoadFiles();

                    // Passing true makes each table restore target DisasterRecoveryUrl instead of
                    // the primary Url.
                    result = RestoreBackup(wsp, true, bs, tableBackupTimeout, 
                                           batchSize, results);
                                          
                    if (!result)
                    {
                        // The logged text covers every error in results, including those from the
                        // backup that ran before this restore.
                        PelreBex.TelroNex.m_evtLog.WriteError(BackupResult.GetAllErrors(results), 5735, LOGCLASSNAME);
                    }
                }
            }
            return result;
        }
            

        /// <summary>
        /// Reads dashboards from the primary and, if configured, the DR site and sets syncStatus
        /// from the difference in their TotalOrders. A disabled job returns true without any
        /// request, and a job with no profile returns false. errorMessage is appended to rather
        /// than replaced, so one string can collect errors from many jobs.
        /// </summary>
        public bool CompareSites(ref string errorMessage)
        {
            bool result = false;
            try
            {

                if (!this.Enabled)
                {
                    return true; // don't compare disabled sites, but don't complain, either
                }
                if (webSvcProfile == null)
                {
                    return false;
                }

                QlmLicense lic = new QlmLicense(false, m_qprx.ProxyAddress, m_qprx.ProxyPort,
                                                                           string.Empty, false);
                lic.DefaultWebServiceUrl = this.webSvcProfile.Url;

                try
                {
                    // result becomes true as soon as the primary dashboard is read; a later
                    // failure on the DR call only appends its error and leaves result true.
                    this.primarySiteInfo = lic.GetDashboardInfo(this.webSvcProfile.Url, 0, 0);
                    result = true;
                    // With no DR URL, drSiteInfo and syncStatus keep their earlier values.
                    if (!string.IsNullOrEmpty(this.webSvcProfile.DisasterRecoveryUrl))
                    {
                        this.drSiteInfo = lic.GetDashboardInfo(this.webSvcProfile.DisasterRecoveryUrl, 0, 0);
                        // Positive means the primary has more orders. With the default threshold
                        // of 50, primary 120 and DR 60 give 60, which is above 50 and so
                        // PrimaryExceedsDR_Error; a gap of exactly 50 stays a Warning because the
                        // test is strictly greater.
                        int dashboardCountDelta = this.primarySiteInfo.TotalOrders - this.drSiteInfo.TotalOrders;
                        if (dashboardCountDelta == 0)
                        {
                            this.syncStatus = ESyncStatus.InSync;
                        }
                        else if (dashboardCountDelta > 0)
                        {
                            this.syncStatus = ESyncStatus.PrimaryExceedsDR_Warning; // default to Warning
                            if (dashboardCountDelta > this.syncErrorThreshold)
                            {
                                this.syncStatus = ESyncStatus.PrimaryExceedsDR_Error;
                            }
                        }
                        else
                        {
                            // Negative delta is flipped before the compare; primary 100 and DR 130
                            // give 30, which is not above 50, so DRExceedsPrimary_Warning.
                            if (-dashboardCountDelta > this.syncErrorThreshold)
                            {
                                this.syncStatus = ESyncStatus.DRExceedsPrimary_Error;
                            }
                            else // default to Warning
                            {
                                this.syncStatus = ESyncStatus.DRExceedsPrimary_Warning;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    errorMessage = string.Concat(errorMessage, exc.ToString());
                }


            }
            catch (Exception exc)
            {
                errorMessage = string.Concat(errorMessage, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Appends the built-in table list in the order PerformBackup will process it; it does not
        /// clear first, so calling it twice would list each table twice. Each entry carries version
        /// information that IsVersionCompatibleWithServer and SetBackupVersionInformation compare
        /// with the server's version; an entry with a key column name pairs that column with the
        /// table.
        /// </summary>
        private void GetDefaultBackupTables()
        {
            backupTables.Add(new BackupTable("ActivationAttempts", true, true, new BackupTableVersionInformation("3.0.0.0", true, "ID", true)));
            backupTables.Add(new BackupTable("ActivationLog", true, false, new BackupTableVersionInformation("3.0.0.0", true, "ID", true)));
            backupTables.Add(new BackupTable("AffiliateKeys", true, false, new BackupTableVersionInformation("3.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("Affiliates", true, false, new BackupTableVersionInformation("3.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("CommerceProviders", true, false, new BackupTableVersionInformation("3.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("Customers", true, false, new BackupTableVersionInformation("3.0.0.0", true, "ID", true)));
            backupTables.Add(new BackupTable("DbInfo", true, false, new BackupTableVersionInformation("3.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("EventLog", false, true, new BackupTableVersionInformation("3.0.0.0", true, "ID", true)));
            backupTables.Add(new BackupTable("IllegalComputers", true, true, new BackupTableVersionInformation("3.0.0.0", true, "ID", true)));
            backupTables.Add(new BackupTable("LicenseKeys", true, false, new BackupTableVersionInformation("3.0.0.0", true, "ID", true)));
            backupTables.Add(new BackupTable("LicenseKeysHistory", true, true, new BackupTableVersionInformation("3.0.0.0", true, "ID", true)));
            backupTables.Add(new BackupTable("Products", true, false, new BackupTableVersionInformation("3.0.0.0", false, "", false)));

            List<BackupTableVersionInformation> analyticsInstallsVersions = new List<BackupTableVersionInformation>();
            // AnalyticsInstalls has two version entries. From 17.1.23279.1 it gains an InstallID
            // sortable column, and SetBackupVersionInformation picks the matching entry.
            analyticsInstallsVersions.Add(new BackupTableVersionInformation("7.0.13287.4", false, "", false));
            analyticsInstallsVersions.Add(new BackupTableVersionInformation("17.1.23279.1", true, "InstallID", false));
            backupTables.Add(new BackupTable("AnalyticsInstalls", true, true, analyticsInstallsVersions));

            backupTables.Add(new BackupTable("ServerProperties", true, true, new BackupTableVersionInformation("7.1.14222.1", false, "", false)));
            backupTables.Add(new BackupTable("Queries", true, true, new BackupTableVersionInformation("7.2.14306.1", false, "", false)));
            backupTables.Add(new BackupTable("EmailTemplates", true, true, new BackupTableVersionInformation("8.0.15354.1", false, "", false)));
            backupTables.Add(new BackupTable("AuditTrail", true, true, new BackupTableVersionInformation("11.0.18100.3", true, "ID", true)));
            backupTables.Add(new BackupTable("WebHooksLog", true, true, new BackupTableVersionInformation("11.0.18127.3", true, "ID", true)));
            backupTables.Add(new BackupTable("WebHooksQueue", true, true, new BackupTableVersionInformation("11.0.18127.3", false, "", false)));
            backupTables.Add(new BackupTable("CustomerOrganizations", true, true, new BackupTableVersionInformation("11.1.18279.1", true, "OrganizationID", true)));
            backupTables.Add(new BackupTable("ComputerProperties", true, true, new BackupTableVersionInformation("16.0.22205.1", false, "", false)));
            backupTables.Add(new BackupTable("News", true, true, new BackupTableVersionInformation("16.0.22205.1", false, "", false)));
            backupTables.Add(new BackupTable("AnalyticsInstallsHistory", true, true, new BackupTableVersionInformation("17.1.23279.1", true, "ID", true)));
            backupTables.Add(new BackupTable("LicenseSettingsTemplates", true, true, new BackupTableVersionInformation("18.0.24026.1", true, "TemplateID", true)));
            backupTables.Add(new BackupTable("AspNetRoleClaims", true, true, new BackupTableVersionInformation("20.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("AspNetRoles", true, true, new BackupTableVersionInformation("20.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("AspNetUserClaims", true, true, new BackupTableVersionInformation("20.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("AspNetUserLogins", true, true, new BackupTableVersionInformation("20.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("AspNetUserRoles", true, true, new BackupTableVersionInformation("20.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("AspNetUsers", true, true, new BackupTableVersionInformation("20.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("AspNetUserTokens", true, true, new BackupTableVersionInformation("20.0.0.0", false, "", false)));
            backupTables.Add(new BackupTable("AspNet_QlmProfile", true, true, new BackupTableVersionInformation("20.0.0.0", false, "", false)));

            // Second version value given to every lowercase aspnet_ entry; changing it changes the
            // upper version for all seven at once.
            string maxVersion = "19.9.0.0";
            backupTables.Add(new BackupTable("aspnet_Applications", true, true, new BackupTableVersionInformation("5.0.0.0", maxVersion, false, "", false)));
            backupTables.Add(new BackupTable("aspnet_Membership", true, true, new BackupTableVersionInformation("5.0.0.0", maxVersion, false, "", false)));
            backupTables.Add(new BackupTable("aspnet_Profile", true, true, new BackupTableVersionInformation("5.0.0.0", maxVersion, false, "", false)));
            backupTables.Add(new BackupTable("aspnet_Roles", true, true, new BackupTableVersionInformation("5.0.0.0", maxVersion, false, "", false)));
            backupTables.Add(new BackupTable("aspnet_SchemaVersions", true, true, new BackupTableVersionInformation("5.0.0.0", maxVersion, false, "", false)));
            backupTables.Add(new BackupTable("aspnet_Users", true, true, new BackupTableVersionInformation("5.0.0.0", maxVersion, false, "", false)));
            backupTables.Add(new BackupTable("aspnet_UsersInRoles", true, true, new BackupTableVersionInformation("5.0.0.0", maxVersion, false, "", false)));
        }

        /// <summary>
        /// Fetches one table and saves it under targetDir, returning whether the fetch and save
        /// succeeded. The batched path runs only when the table's version info, the server and this
        /// job all allow it; otherwise one full-table request is made. Any exception is logged and
        /// rethrown as a plain Exception holding only the message text, which PerformBackup records
        /// as an Error for the table.
        /// </summary>
        private bool DoBackupTable(WebServiceProfile wsp, BackupTable table, string targetDir,
                                   int tableBackupTimeout, int batchSize, bool batchBackup,
                                   System.Version serverVersion, out string errorMessage)
        {
            bool result = false;
            // If something throws before startTime is set, the elapsed time in the catch is
            // measured from DateTime.MinValue.
            DateTime startTime = DateTime.MinValue;
            DateTime endTime = DateTime.MaxValue;
            errorMessage = string.Empty;
            try
            {
                string xmlFragment = string.Empty;
                string response = string.Empty;
                QlmLicense lic = new QlmLicense(false, m_qprx.ProxyAddress,
                                                                          m_qprx.ProxyPort,
                                                                          string.Empty, false);
                lic.DefaultWebServiceUrl = wsp.Url;
                // Minutes to milliseconds, as in the restore methods.
                lic.Timeout = tableBackupTimeout * 60 * 1000;
                startTime = DateTime.Now;
                if (this.AlwaysBackupPrimary)
                {
                    lic.DefaultWebServiceUrl = wsp.Url;
                }
                else
                {
                    lic.DefaultWebServiceUrl = wsp.Url;
                }
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Backup Start -> Website Profile: {0}, Table: {1}, start: {2}, batch: {3}",
                    wsp.ToString(), table.TableName, startTime.ToUniversalTime(), batchBackup), 5741, LOGCLASSNAME);

                string errorText = string.Empty;
                // CurrentBackupVersionInformation depends on the server version, so it has to be set before
                // PerformBackupInBatches or TablePrimaryKey is read.
                table.SetBackupVersionInformation(serverVersion);
                // All three conditions are required; if any is false, control falls through to the
                // single-request path below.
                if (table.CurrentBackupVersionInformation.PerformBackupInBatches && batchBackup)
                {
                    if (this.enableBatchBackup)
                    {
                        DataSet dataSet = null;
                        // dataSet comes back null when the table had no rows or the fetch threw,
                        // so nothing is written in those cases.
                        if (!TryBackupTableInBatches(lic, table, batchSize, out dataSet, out errorText))
                        {
                            result = false;
                            errorMessage = string.Concat(errorMessage, errorText);
                            PelreBex.TelroNex.m_evtLog.WriteWarning(errorText, 5743, LOGCLASSNAME);
                        }
                        else
                        {
                            result = true;
                        }
                        endTime = DateTime.Now;
                        TimeSpan batchRunTime = endTime - startTime;
                        PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Backup Result -> Website Profile: {0}, Table: {1}, end: {2}, size: {3}, time: {4} ms",
                            wsp.ToString(), table.TableName, endTime.ToUniversalTime(), xmlFragment.Length, batchRunTime.TotalMilliseconds), 5742, LOGCLASSNAME);
                        // The save result replaces the fetch result, so the returned value
                        // reflects the write when there was data.
                        if (dataSet != null)
                        {
                            if (this.saveCompressed)
                            {
                                result = SaveTableZip(table.TableName, dataSet, targetDir);
                            }
                            else
                            {
                                result = SaveTable(table.TableName, dataSet, targetDir);
                            }
                        }
                        // Returning here keeps the single-request path below from fetching the
                        // same table again.
                        return result;
                    }
                }

                byte[] data = null;
                try
                {
                    // An empty filter and size -1 ask for the whole table as bytes. These bytes
                    // are gzip data, which is why DecompressByteArrayToString can read them. With
                    // SaveCompressed on they are kept as received.
                    lic.GetCompressedDataSetEx2(string.Empty, table.TableName, string.Empty, -1, out data, out response);
                    if (!this.SaveCompressed)
                    {
                        xmlFragment = DecompressByteArrayToString(data);
                    }
                }
                catch (Exception)
                {
                    lic.GetCompressedDataSet(string.Empty, table.TableName, string.Empty, ref xmlFragment, out response);
                }

                ILicenseInfo licenseInfo = new LicenseInfo();
                // Success of the fetch is judged only from the response text; the appended error
                // is licenseInfo.ErrorMessage, not errorText.
                if (!lic.ParseResults(response, ref licenseInfo, ref errorText))
                {
                    result = false;
                    errorMessage = string.Concat(errorMessage, licenseInfo.ErrorMessage);
                    PelreBex.TelroNex.m_evtLog.WriteWarning(licenseInfo.ErrorMessage, 5744, LOGCLASSNAME);
                }
                else
                {
                    result = true;
                }
                endTime = DateTime.Now;
                TimeSpan runTime = endTime - startTime;
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Backup Result -> Website Profile: {0}, Table: {1}, end: {2}, size: {3}, time: {4} ms",
                    wsp.ToString(), table.TableName, endTime.ToUniversalTime(), xmlFragment.Length, runTime.TotalMilliseconds), 5746, LOGCLASSNAME);

                // XML text takes precedence over raw bytes. With neither, nothing is written and
                // result stays as ParseResults left it.
                if (!string.IsNullOrEmpty(xmlFragment))
                {
                    result = SaveXmlFragment(table.TableName, xmlFragment, targetDir);
                }
                else if (data != null)
                {
                    // The .html file receives the bytes exactly as the server sent them.
                    result = SaveHtmlFragment(table.TableName, data, targetDir);
                }
            }
            catch (Exception exc)
            {
                endTime = DateTime.Now;
                TimeSpan runTime = endTime - startTime;
                string message = string.Format("Error backing up table {0} after {1} ms. Error: {2}", table, runTime.TotalMilliseconds, exc.ToString());
                PelreBex.TelroNex.m_evtLog.WriteError(message, 5747, LOGCLASSNAME);
                // The original exception type is not kept; only its text travels on inside the
                // message.
                throw new Exception(message);
            }
            return result;
        }

        /// <summary>
        /// Write-only; QlmLicense objects built after this assignment use the new proxy address and
        /// port.
        /// </summary>
        public QlmProxyData ProxyServerData
        {
            set
            {
                m_qprx = value;
            }
        }

        /// <summary>
        /// UTF-8 text is gzipped into memory. The gzip stream is disposed before ToArray because
        /// its final block and footer are written on close; reading the buffer earlier would give
        /// an incomplete archive.
        /// </summary>
        private byte[] CompressStringToByteArray(string str)
        {
            using (MemoryStream inputStream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            using (MemoryStream compressedStream = new System.IO.MemoryStream())
            {
                using (GZipStream gzipStream = new GZipStream(compressedStream, CompressionMode.Compress))
                {
                    StreamToStream(inputStream, gzipStream);
                }
                return compressedStream.ToArray();
            }
        }

        /// <summary>
        /// Reverses CompressStringToByteArray. Input that is not gzip data makes GZipStream throw
        /// InvalidDataException, which callers catch.
        /// </summary>
        private string DecompressByteArrayToString(byte[] bytes)
        {
            using (var compressedStream = new MemoryStream(bytes))
            using (var resultStream = new MemoryStream())
            {
                using (var gzipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                {
                    StreamToStream(gzipStream, resultStream);
                }
                return Encoding.UTF8.GetString(resultStream.ToArray());
            }
        }

        /// <summary>
        /// Copies in 4096-byte chunks until Read returns 0. It neither flushes nor closes dest; the
        /// callers' using blocks do that.
        /// </summary>
        private void StreamToStream(System.IO.Stream src, System.IO.Stream dest)
        {
            byte[] buffer = new byte[4096];
            int bytes;
            while ((bytes = src.Read(buffer, 0, 4096)) != 0)
            {
                dest.Write(buffer, 0, bytes);
            }
        }

        /// <summary>
        /// Gzips a file into another file. Despite its name, compressedStream is the plain input
        /// here. FileMode.Create overwrites any existing output.
        /// </summary>
        private void CompressFileToFile(string inputFile, string outputFile)
        {
            using (FileStream compressedStream = new FileStream(inputFile, FileMode.Open, FileAccess.Read))
            {
                using (FileStream fileStream = new FileStream(outputFile, FileMode.Create, FileAccess.Write))
                {
                    using (GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Compress))
                    {
                        StreamToStream(compressedStream, gzipStream);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the server for the largest value of key and returns it as a long, or -1 when the
        /// response fails to parse, no rows come back or anything throws. Errors are logged, never
        /// thrown. An empty table whose maximum comes back as DBNull makes Convert.ToInt64 throw,
        /// which also ends in -1.
        /// </summary>
        private long GetLastID(QlmLicense lic, string table, string key)
        {
            long lastID = -1;
            string filter = string.Empty;
            try
            {
                // For key "ID" the filter text is "MAX(ID)".
                filter = string.Format("MAX({0})", key, lastID);
                string xmlContent = string.Empty;
                string response;
                // Batch size 1, since only the one maximum row is wanted.
                lic.GetCompressedDataSetEx(string.Empty, table, filter,
                                        1, ref xmlContent, out response);
                ILicenseInfo licenseInfo = new LicenseInfo();
                string errMsg = string.Empty;
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("GetLastID response: {0}", response), 5765, LOGCLASSNAME);
                if (lic.ParseResults(response, ref licenseInfo, ref errMsg))
                {
                    DataSet ds = QlmXmlUtils.LoadDataSetFromXml(xmlContent);
                    if (ds != null &&
                        ds.Tables.Count > 0)
                    {
                        DataTable table2 = ds.Tables[0];
                        if (table2 != null &&
                            table2.Rows.Count > 0)
                        {
                            lastID = Convert.ToInt64(ds.Tables[0].Rows[0][key]);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                string message = String.Format("GetLastID() {0}-. Error {1}", filter, exc.ToString());
                PelreBex.TelroNex.m_evtLog.WriteError(message, 5770, LOGCLASSNAME);
            }
            return lastID;
        }

        /// <summary>
        /// Builds the filter text for one request. Key-paged tables send "MAX(key)" while
        /// batchLastID is 0, which happens on the first request and after a refetch reset.
        /// Otherwise they send "key-batchLastID-lastID", for example "ID-100-1200", and batchLastID
        /// goes back to 0 through the ref so the caller sees 0 unless the next batch sets it again.
        /// Other tables send "key-offset|TOP(size)", for example "-0|TOP(500)" for an entry with an
        /// empty key name at offset 0.
        /// </summary>
        private string GetTableBackupSQL(BackupTable table, long lastID, int batchSize, ref long batchLastID)
        {
            string sql = string.Empty;
            if (table.CurrentBackupVersionInformation.PerformBackupInBatches)
            {
                if (batchLastID == 0)
                {
                    sql = string.Format("MAX({0})", table.CurrentBackupVersionInformation.TablePrimaryKey, lastID);
                }
                else
                {
                    sql = string.Format("{0}-{1}-{2}", table.CurrentBackupVersionInformation.TablePrimaryKey, batchLastID, lastID);
                    batchLastID = 0; // reset
                }
            }
            else
            {
                sql = string.Format("{0}-{1}|TOP({2})", table.CurrentBackupVersionInformation.TablePrimaryKey, table.LastOffset, batchSize);
            }
            return sql;
        }
        
        /// <summary>
        /// Returns the key value of the last row in the batch as a long; TryBackupTableInBatches
        /// uses it to start the next request. It returns -1 when there are no tables or rows, or
        /// when thisBatchSize is -1 (a full-table fetch), and that -1 ends the paging loop.
        /// </summary>
        private long GetBatchLastID(BackupTable table, DataSet batchDs,
                                    int thisBatchSize, out bool refetchFullDataSet)
        {
            refetchFullDataSet = false;
            long result = -1L;
            DataTable dt = null;
            if (batchDs.Tables.Count > 0)
            {
                dt = batchDs.Tables[0];
                if (dt != null &&
                    dt.Rows.Count > 0 &&
                    thisBatchSize != -1)
                {
                    int lastRow = batchDs.Tables[0].Rows.Count - 1;
                    object o = batchDs.Tables[0].Rows[lastRow][table.CurrentBackupVersionInformation.TablePrimaryKey];
                    // A DBNull key is not null and passes this check; the unbox below then throws
                    // and asks for a full refetch.
                    if (o != null)
                    {
                        try
                        {
                            // Type.Name is "Int32" or "Int64": a boxed Int32 unboxes only as
                            // int, every other value goes through the (long) unbox below.
                            if (string.Compare(o.GetType().Name, "Int32", true) == 0)
                            {
                                result = (int)o;
                            }
                            else
                            {
                                result = (long)o;
                            }
                        }
                        catch
                        {
                            // Any key type other than Int32 or Int64 ends up here, so the caller
                            // drops the batches it has and fetches the whole table in one request
                            // instead.
                            refetchFullDataSet = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fetches a table in repeated requests and merges the batches into one DataSet. It returns
        /// true once a response parses and nothing throws, even with no rows, so dataSet may still be null
        /// on success. The loop ends when lastBatchID drops to zero or below, or when an empty
        /// batch is seen.
        /// </summary>
        private bool TryBackupTableInBatches(QlmLicense lic, BackupTable table, int batchSize,
                                             out DataSet dataSet, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            dataSet = null;
            DataSet completeDataSet = null;
            long lastBatchID = 0;
            long lastID = 0;
            // For ID-keyed tables the upper bound is the server's current MAX of the key, read
            // once before paging. Rows added after this point are not fetched. Other tables page
            // by LastOffset, which is kept on the BackupTable across calls.
            if (table.CurrentBackupVersionInformation.PerformBackupInBatches)
            {
                lastID = GetLastID(lic, table.TableName, table.CurrentBackupVersionInformation.TablePrimaryKey);
            }
            else
            {
                lastID = table.LastOffset;
            }
            string filter = string.Empty;
            int thisBatchSize = batchSize;
            bool refetchFullDataSet = false;
            string response = string.Empty;
            try
            {
                do
                {
                    // Because the ref argument can reset lastBatchID to 0 here, a response that
                    // fails to parse or comes back empty leaves it at 0 and ends the loop.
                    filter = GetTableBackupSQL(table, lastID, thisBatchSize, ref lastBatchID);
                    refetchFullDataSet = false;
                    string xmlContent = string.Empty;
                    byte[] byteArray = null;
                    lic.GetCompressedDataSetEx2(string.Empty, table.TableName,
                                            filter, thisBatchSize, out byteArray, out response);
                    // With no bytes, xmlContent stays empty and this pass adds nothing.
                    if (byteArray != null)
                    {
                        xmlContent = DecompressByteArrayToString(byteArray);
                    }
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Retrieving table {0}, response: {1}", table.TableName, response), 5775, LOGCLASSNAME);
                    // ParseResults writes its text into errorMessage; result turns true on the
                    // first response that parses and is not set back by later passes.
                    if (lic.ParseResults(response, ref licenseInfo, ref errorMessage))
                    {
                        result = true;
                        if (xmlContent.Length > 0)
                        {
                            DataSet batchDs = QlmXmlUtils.LoadDataSetFromXml(xmlContent);
                            if (batchDs != null)
                            {
                                // A DataSet with no tables makes Tables[0] throw; the outer catch
                                // turns that into a false result with no data.
                                DataTable dt = batchDs.Tables[0];
                                if (dt == null || dt.Rows.Count <= 0)
                                {
                                    // break leaves the loop without logging "Retrieved" for this
                                    // empty batch.
                                    break;
                                }
                                if (table.CurrentBackupVersionInformation.PerformBackupInBatches)
                                {
                                    // Trace with batch size 100 and a maximum of 1200: the first
                                    // request uses "MAX(ID)", the last row's ID, say 100, becomes
                                    // lastBatchID, the next request uses "ID-100-1200", and so on
                                    // until a batch comes back empty.
                                    lastBatchID = GetBatchLastID(table, batchDs, thisBatchSize, out refetchFullDataSet);
                                    if (refetchFullDataSet)
                                    {
                                        // Switches to one full-table request: size -1, merged rows
                                        // dropped, both IDs back to 0. continue jumps to the while
                                        // test, which passes on refetchFullDataSet; the next
                                        // request is "MAX(key)" with size -1, GetBatchLastID
                                        // returns -1 for that size, and the loop ends after that
                                        // one batch.
                                        thisBatchSize = -1;
                                        completeDataSet = null;
                                        lastID = 0;
                                        lastBatchID = 0;
                                        continue;
                                    }
                                }
                                else
                                {
                                    // Offset paging moves forward by the number of rows received.
                                    // For example, offset 200 plus 100 rows gives 300, which also
                                    // becomes lastBatchID so the loop keeps going. LastOffset is
                                    // not reset here, so a later run starts where this one
                                    // stopped.
                                    table.LastOffset = table.LastOffset + batchDs.Tables[0].Rows.Count;
                                    lastBatchID = table.LastOffset;
                                }
                                // The first batch becomes the accumulator and later batches are
                                // merged into it.
                                if (completeDataSet == null)
                                {
                                    completeDataSet = batchDs;
                                }
                                else
                                {
                                   completeDataSet.Merge(batchDs);
                                }
                            }
                        }
                        PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Retrieved table {0}, size: {1}", table.TableName, xmlContent.Length), 5780, LOGCLASSNAME);
                    }
                }
                while (lastBatchID > 0 || refetchFullDataSet);
                // dataSet is assigned only after the loop finishes without an exception; an
                // exception drops every batch gathered so far.
                if (completeDataSet != null)
                {
                    dataSet = completeDataSet;
                }
            }
            catch (Exception exc)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exc, string.Format("Error in TryBackupTableInBatches() table: {0}", table.TableName), 5785, LOGCLASSNAME);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes targetDir/table.xml, creating the folder or deleting an old file first. Base64
        /// cells are converted in place, so the caller's DataSet is changed, and the XML includes
        /// the schema. A write failure is logged under the "Backup" tag and not rethrown.
        /// </summary>
        private bool SaveTable(string table, DataSet dataSet, string targetDir)
        {
            string targetFile = Path.Combine(targetDir, table);
            targetFile = String.Concat(targetFile, ".xml");
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            else if (File.Exists(targetFile))
            {
                File.Delete(targetFile);
            }
            try
            {
                ConvertBase64StringsInDataSet(dataSet, table);
                dataSet.WriteXml(targetFile, System.Data.XmlWriteMode.WriteSchema);
            }
            catch (Exception exc)
            {
                string message = String.Format("Backup XML {0} Table {1} encountered a problem serializing data.", targetFile, table);
                PelreBex.TelroNex.m_evtLog.WriteException(exc, message, 5805, "Backup");
            }
            return true;
        }

        /// <summary>
        /// Writes targetDir/table.gzip. A first table with more than 100,000 rows is written to
        /// "BackupTable.xml" in the temp folder and gzipped file to file, which avoids building one
        /// large XML string in memory; smaller sets are gzipped from GetXml, which leaves out the
        /// schema. A DataSet with no tables writes nothing. Errors are logged under "BackupTable".
        /// </summary>
        private bool SaveTableZip(string table, DataSet dataSet, string targetDir)
        {
            string targetFile = Path.Combine(targetDir, table);
            targetFile = String.Concat(targetFile, ".gzip");
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            else if (File.Exists(targetFile))
            {
                File.Delete(targetFile);
            }
            byte[] bytes;
            try
            {
                if (dataSet.Tables.Count > 0)
                {
                    if (dataSet.Tables[0].Rows.Count > 100000)
                    {
                        string zipFile = Path.Combine(Path.GetTempPath(), "BackupTable.xml");
                        if (dataSet.ToXmlFile(zipFile))
                        {
                            CompressFileToFile(zipFile, targetFile);
                            File.Delete(zipFile);
                        }
                    }
                    else
                    {
                        // Only the first table's row count picks the path, but GetXml serializes
                        // every table in the set.
                        bytes = CompressStringToByteArray(dataSet.GetXml());
                        File.WriteAllBytes(targetFile, bytes);
                    }

                }
            }
            catch (Exception exc)
            {
                string message = String.Format("Backup ZIP {0} Table {1} encountered a problem.", targetFile, table);
                PelreBex.TelroNex.m_evtLog.WriteException(exc, message, 5806, "BackupTable");
            }
            return true;
        }

        /// <summary>
        /// Writes XML text to targetDir/table.xml as UTF-8 without a byte-order mark, after any
        /// Base64 conversion. The stream opens in append mode, but any existing file has already
        /// been deleted, so each call writes a fresh file ending in a newline.
        /// </summary>
        private bool SaveXmlFragment(string table, string xmlFragment, string targetDir)
        {
            string targetFile = Path.Combine(targetDir, table);
            targetFile = String.Concat(targetFile, ".xml");
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            else if (File.Exists(targetFile))
            {
                File.Delete(targetFile);
            }
            xmlFragment = ConvertBase64StringsInTable(xmlFragment, table);
            using (StreamWriter sw = new StreamWriter(targetFile, true, new UTF8Encoding(false)))
            {
                sw.WriteLine(xmlFragment);
            }
            return true;
        }

        /// <summary>
        /// Writes the given bytes unchanged to targetDir/table.html, replacing any earlier file.
        /// </summary>
        private bool SaveHtmlFragment(string table, byte[] data, string targetDir)
        {
            string targetFile = Path.Combine(targetDir, table);
            targetFile = String.Concat(targetFile, ".html");
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }
            else if (File.Exists(targetFile))
            {
                File.Delete(targetFile);
            }
            File.WriteAllBytes(targetFile, data);
            return true;
        }



        /// <summary>
        /// Passes every string cell of every table through ConvertBase64String and stores the
        /// values that come back changed, logging how many cells were updated. Non-string and
        /// DBNull cells are skipped. If an exception stops it partway, cells already changed stay
        /// changed and the error is logged.
        /// </summary>
        private void ConvertBase64StringsInDataSet(DataSet dataSet, string tableName)
        {
            if (dataSet == null) return;
            if (dataSet.Tables.Count == 0) return;
            try
            {
                int currentColIndex = 0;
                int changeCount = 0;
                foreach (DataTable dt in dataSet.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        currentColIndex = 0;
                        while (currentColIndex < dt.Columns.Count)
                        {
                            if (dr[currentColIndex] is string && dr[currentColIndex] != System.DBNull.Value)
                            {
                                string val = dr[currentColIndex] as string;
                                string newVal = ConvertBase64String(val);
                                if (newVal != val)
                                {
                                    dr[currentColIndex] = newVal;
                                    changeCount++;
                                }
                            }
                            currentColIndex++;
                        }
                    }
                }
                if (changeCount > 0)
                {
                    PelreBex.TelroNex.m_evtLog.WriteWarning(string.Format("Converted Base64 encoded column data in table {1} ({0} cells updated)", changeCount, tableName),
                                                5808, LOGCLASSNAME);
                }
            }
            catch (Exception exc)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exc, string.Format("Exception converting Base64 data in ConvertBase64StringsInDataSet() for table {0}", tableName), 5809, LOGCLASSNAME);
            }
        }

        /// <summary>
        /// Text-level version for the single-request path: the whole XML document goes through
        /// ConvertBase64String at once. Null or empty text comes back as is, and on an exception
        /// the original text is returned.
        /// </summary>
        private string ConvertBase64StringsInTable(string xmlContent, string tableName)
        {
            if (string.IsNullOrEmpty(xmlContent))
            {
                return xmlContent;
            }
            try
            {
                string result = ConvertBase64String(xmlContent);
                if (result != xmlContent)
                {
                    PelreBex.TelroNex.m_evtLog.WriteWarning(string.Format("Converted Base64 encoded column data in table {0}", tableName),
                                                5811, LOGCLASSNAME);
                }
                return result;
            }
            catch (Exception exc)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exc, string.Format("Exception converting Base64 data in ConvertStringsInTable() for table {0}", tableName), 5812, LOGCLASSNAME);
                return xmlContent;
            }
        }

        /// <summary>
        /// Both conversion paths call UIUtils.ConvertBase64String through this method, so the rule
        /// lives in one place.
        /// </summary>
        private string ConvertBase64String(string text)
        {
            return UIUtils.ConvertBase64String(text);
        }

        /// <summary>
        /// Pings the profile's Url and then asks for its product and web-service versions.
        /// serverVersion starts as this program's own entry assembly version, so it holds a value
        /// even when the server gives none. Returns false only when no URL is set or the ping
        /// fails. An exception after a good ping leaves result true and puts the exception text
        /// into errorMessage.
        /// </summary>
        private bool GetServerVersions(WebServiceProfile wsp, out System.Version serverVersion,
                                       out System.Version serverWebServiceVersion, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            serverVersion = Assembly.GetEntryAssembly().GetName().Version;
            serverWebServiceVersion = null;
            try
            {
                DateTime serverDate = DateTime.MinValue;
                QlmLicense lic = new QlmLicense(false, m_qprx.ProxyAddress,
                                                                          m_qprx.ProxyPort,
                                                                          string.Empty, false);
                lic.DefaultWebServiceUrl = wsp.Url;
                string serverUrl;
                if (this.AlwaysBackupPrimary)
                {
                    serverUrl = wsp.Url;
                }
                else
                {
                    serverUrl = wsp.Url;
                }
                if (string.IsNullOrEmpty(serverUrl))
                {
                    errorMessage = "No server URL is defined for the web service profile.";
                    return false;
                }
                // The ping decides the return value; the version lookups below only refine the two
                // versions.
                result = lic.Ping(serverUrl, out errorMessage, out serverDate);
                if (result)
                {
                    DateTime serverTime = DateTime.MinValue;
                    DateTime lastUpdate = DateTime.MinValue;
                    string versionText = string.Empty;
                    string serverInfo = string.Empty;
                    string extraInfo1 = string.Empty;
                    string extraInfo2 = string.Empty;
                    string extraInfo3 = string.Empty;
                    string webServiceVersionText = string.Empty;
                    if (lic.GetServerInfoEx(wsp.Url, out versionText, out serverInfo, out serverTime, out lastUpdate,
                                            out extraInfo1, out extraInfo2, out webServiceVersionText, out extraInfo3))
                    {
                        // Empty version text becomes 100.0, which is above every version listed in
                        // GetDefaultBackupTables and the batching version in SupportsBatching.
                        if (string.IsNullOrEmpty(versionText))
                        {
                            serverVersion = new System.Version(100, 0);
                        }
                        else
                        {
                            serverVersion = new System.Version(versionText);
                        }
                        if (string.IsNullOrEmpty(webServiceVersionText))
                        {
                            serverWebServiceVersion = new System.Version(100, 0);
                        }
                        else
                        {
                            // Malformed version text makes the Version constructor throw, which
                            // the catch turns into errorMessage.
                            serverWebServiceVersion = new System.Version(webServiceVersionText);
                        }
                    }
                    else if (lic.GetServerInfo(serverUrl, out versionText, out serverInfo, out serverTime, out lastUpdate))
                    {
                        serverVersion = new System.Version(versionText);
                        serverWebServiceVersion = serverVersion;
                    }
                }
            }
            catch (Exception exc)
            {
                errorMessage = exc.ToString();
            }
            return result;
        }

        /// <summary>
        /// The name is used as the job's folder name and as the label on backup results, so the
        /// folder path follows the name.
        /// </summary>
        public override string ToString()
        {
            return this.name;
        }

        /// <summary>
        /// Changing the name changes the folder GetBackupSets and RemoveBackup use, and sets saved
        /// under the old name are no longer found there.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Interval count, read together with RunTimeUnit.
        /// </summary>
        public int RunEvery
        {
            get
            {
                return runEvery;
            }
            set
            {
                runEvery = value;
            }
        }

        /// <summary>Send the backup report by e-mail when the job has run.</summary>
        public bool SendEmail { get; set; }

        /// <summary>Restore this job's backups without asking for confirmation.</summary>
        public bool SkipConfirmation { get; set; }

        /// <summary>The day the job starts running (its time of day is RunBetweenStart).</summary>
        public string StartDate { get; set; } = string.Empty;

        /// <summary>
        /// The setter stores any value, including empty, unlike the constructor, which replaces
        /// empty with the default.
        /// </summary>
        public string RunBetweenStart
        {
            get
            {
                return runBetweenStart;
            }
            set
            {
                runBetweenStart = value;
            }
        }

        public string RunBetweenEnd
        {
            get
            {
                return runBetweenEnd;
            }
            set
            {
                runBetweenEnd = value;
            }
        }

        public RunUnits RunTimeUnit
        {
            get
            {
                return runTimeUnit;
            }
            set
            {
                runTimeUnit = value;
            }
        }

        public WebServiceProfile WebSvcProfile
        {
            get
            {
                return webSvcProfile;
            }
            set
            {
                webSvcProfile = value;
            }
        }

        /// <summary>
        /// The setter replaces the whole list; PerformBackup walks whatever list is in place.
        /// </summary>
        public List<BackupTable> BackupTables
        {
            get
            {
                return this.backupTables;
            }
            set
            {
                this.backupTables = value;
            }
        }

        /// <summary>
        /// Uses the cache, so only the first read, or a read after the cache is empty, scans the
        /// disk.
        /// </summary>
        public List<BackupSet> BackupSets
        {
            get
            {
                return GetBackupSets(false);
            }
        }

        /// <summary>
        /// A null logger makes the LastRun, LastRunStatus and LastRunMessage getters throw.
        /// </summary>
        public BackupLogger BackupLogger
        {
            get
            {
                return backupLogger;
            }
            set
            {
                backupLogger = value;
            }
        }

        /// <summary>
        /// Advanced by PerformBackup after a run that saved data, and by GetBackupSets when it
        /// finds a newer set on disk.
        /// </summary>
        public DateTime LastRun
        {
            get
            {
                return this.backupLogger.LastRun;
            }
        }

        public BackupLogger.BackupStatus LastRunStatus
        {
            get
            {
                return this.backupLogger.LastRunStatus;
            }
        }

        public string LastRunMessage
        {
            get
            {
                return this.backupLogger.LastRunMessage;
            }
        }

        public bool AutoRestoreToDR
        {
            get
            {
                return this.autoRestoreToDR;
            }
            set
            {
                this.autoRestoreToDR = value;
            }
        }

        public bool AlwaysBackupPrimary
        {
            get
            {
                return this.alwaysBackupPrimary;
            }
            set
            {
                this.alwaysBackupPrimary = value;
            }
        }

        public int SyncErrorThreshold
        {
            get
            {
                return this.syncErrorThreshold;
            }
            set
            {
                this.syncErrorThreshold = value;
            }
        }

        /// <summary>
        /// Set by CompareSites when a DR URL exists; the setter lets callers reset it, for example
        /// to None.
        /// </summary>
        public ESyncStatus SyncStatus
        {
            get
            {
                return this.syncStatus;
            }
            set
            {
                this.syncStatus = value;
            }
        }

        /// <summary>
        /// Default 60.
        /// </summary>
        public int BackupTimeout
        {
            get
            {
                return this.backupTimeout;
            }
            set
            {
                this.backupTimeout = value;
            }
        }

        public string AdminEmails
        {
            get
            {
                return this.adminEmails;
            }
            set
            {
                this.adminEmails = value;
            }
        }

        public bool SaveCompressed
        {
            get
            {
                return this.saveCompressed;
            }
            set
            {
                this.saveCompressed = value;
            }
        }

        public bool EnableBatchBackup
        {
            get
            {
                return this.enableBatchBackup;
            }
            set
            {
                this.enableBatchBackup = value;
            }
        }

        /// <summary>
        /// Replaced with the primary site's dashboard on each successful CompareSites.
        /// </summary>
        public IDashboardInfo PrimarySiteInfo
        {
            get
            {
                return this.primarySiteInfo;
            }
            set
            {
                this.primarySiteInfo = value;
            }
        }

        /// <summary>
        /// Replaced only when a DR URL is configured and its dashboard is read.
        /// </summary>
        public IDashboardInfo DRSiteInfo
        {
            get
            {
                return this.drSiteInfo;
            }
            set
            {
                this.drSiteInfo = value;
            }
        }

        /// <summary>
        /// Unit for RunEvery.
        /// </summary>
        public enum RunUnits
        {
            Days,
            Hours,
            Minutes,
        }

        /// <summary>
        /// Warning or Error is chosen by comparing the order gap with SyncErrorThreshold; None
        /// stays until CompareSites sets a status.
        /// </summary>
        public enum ESyncStatus
        {
            None,
            InSync,
            PrimaryExceedsDR_Warning,
            PrimaryExceedsDR_Error,
            DRExceedsPrimary_Warning,
            DRExceedsPrimary_Error
        }


    }
}
