/*
 * Keeps an in-memory list of backup jobs, loads and saves it as an XML settings file under the
 * TelroNex user directory, and keeps a second XML file with each job's last run time, status and
 * message. PerformBackups is the scheduling pass: it saves the run logs, reloads web service
 * profiles, runs each job whose time window is open and whose interval has elapsed, and returns
 * through nextRunTask how many seconds to wait before the next pass, capped at one day. Each run
 * goes through PerformBackup, which guards itself with a running-file holding the job name and
 * start time, reloads the logs, then backs up and restores to the DR site. Results from every run
 * are gathered into one text report that is emailed to the admin addresses when at least one job
 * ran in the pass. The static lock object is shared by every instance and is taken by Add,
 * RemoveBackupJob and FindBackupJob.
 */
using QlmServerUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using PelreBex;
using System.Threading;

namespace QlmUIUtils
{
    //-----------------------------------BackupJobMgr impl----------------------------
    public class BackupJobMgr
    {
        #region Private Members

        private const string m_evtCat = "BackupJobMgr";
        /// <summary>
        /// Static, so one lock object is shared by all BackupJobMgr instances in the process; it is
        /// taken around list adds, removals and name lookups.
        /// </summary>
        private static object m_hostedBackupsFileLockObj = new object();
        /// <summary>
        /// Jobs in insertion order; AddBackupJob keeps names unique without regard to case by
        /// checking FindBackupJob first.
        /// </summary>
        private List<BackupJob> m_backupJobList = new List<BackupJob>();
        /// <summary>
        /// Source of the web service profiles looked up by name when jobs are created; loaded in
        /// the constructor, by AddBackupJob when it holds none, and at the start of each
        /// PerformBackups pass.
        /// </summary>
        private WebServiceProfileMgr m_webServiceProfileMgr = new WebServiceProfileMgr();
        /// <summary>
        /// Path of the running-file that acts as a lock between runs; CreateMutex writes it,
        /// BackupDone deletes it and IsBackupRunning reads it.
        /// </summary>
        private string m_backupRunningFilePath;
        private string m_backupFolder;
        private string m_adminEmails;
        /// <summary>
        /// Default date format for report emails; Initialize replaces it only with a non-empty
        /// value.
        /// </summary>
        private string m_emailDateFormat = StringTable.GetString2(426759);
        /// <summary>
        /// Timeout passed to PerformBackup for every scheduled run started by
        /// PerformRunnableBackup.
        /// </summary>
        private int m_tableBackupTimeout = 60;
        private bool m_saveCompressed;
        private bool m_enableBatchBackup = true;
        /// <summary>
        /// Rows per batch passed to jobs on backup and DR restore; the constructor overwrites this
        /// default with its batchSize argument.
        /// </summary>
        private int m_batchSize = 15000;
        private PelreBex.EmailAccountProvider m_emailProvider =
            PelreBex.EmailAccountProvider.Smtp;
        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Settings go through Initialize, which is public and can be called again later on a live
        /// instance with new values.
        /// </summary>
        public BackupJobMgr(string _backupFolder, string adminEmails,
            string emailDateFormat, bool saveCompressed, bool enableBatchBackup,
            PelreBex.EmailAccountProvider emailProvider, int batchSize)

        {
            Initialize(_backupFolder, adminEmails, emailDateFormat, saveCompressed,
                enableBatchBackup, emailProvider, batchSize);
            // Loading the profiles here lets AddBackupJob resolve profile names without reloading
            // them itself.
            m_webServiceProfileMgr.Load();
            // This assignment runs after Initialize, so the running-file path set here replaces
            // the one Initialize chose; a later call to Initialize sets that other path again.
            m_backupRunningFilePath = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(452991));
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Applies settings without touching the job list; jobs created earlier are not updated,
        /// since only AddBackupJob passes the folder, compression and batch flags on to new jobs.
        /// </summary>
        public void Initialize(string _backupFolder, string adminEmails,
            string emailDateFormat, bool saveCompressed, bool enableBatchBackup,
            PelreBex.EmailAccountProvider emailProvider, int batchSize)
        {
            m_adminEmails = adminEmails;
            m_enableBatchBackup = enableBatchBackup;
            m_batchSize = batchSize;
            m_backupRunningFilePath = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(452927));
            m_saveCompressed = saveCompressed;

            // A null or empty folder falls back to a folder under the TelroNex user directory.
            if (string.IsNullOrEmpty(_backupFolder))
                m_backupFolder = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(452911));
            else
                m_backupFolder = _backupFolder;
            m_emailProvider = emailProvider;
            if (!string.IsNullOrEmpty(emailDateFormat))
                this.m_emailDateFormat = emailDateFormat;
        }

        //List of backupJobs
        public List<BackupJob> BackupJobs
        {
            // Returns the list itself, not a copy; changes made through it do not take the lock
            // that Add and RemoveBackupJob use.
            get
            {
                return m_backupJobList;
            }
        }

        /// <summary>
        /// Read by PerformBackup at each run, so a change applies to the next backup and DR
        /// restore.
        /// </summary>
        public int BatchSize
        {
            get { return m_batchSize; }
            set { m_batchSize = value; }
        }

        /// <summary>
        /// Read by both AddBackupJob overloads and by PerformBackup, which passes this folder to
        /// each job's backup.
        /// </summary>
        public string BackupFolder
        {
            get
            {
                // Fills in a default folder under the user directory on first read when none is
                // set.
                if (string.IsNullOrEmpty(m_backupFolder))
                    m_backupFolder = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(452280));
                return m_backupFolder;
            }

            set
            {
                m_backupFolder = value;
            }
        }

        /// <summary>
        /// Used by PerformBackups for each scheduled run; callers of PerformBackup or RestoreBackup
        /// directly pass their own timeout.
        /// </summary>
        public int TableBackupTimeout
        {
            get
            {
                return m_tableBackupTimeout;
            }
            set
            {
                m_tableBackupTimeout = value;
            }
        }

        /// <summary>
        /// A null or empty value means PerformBackups sends no report email.
        /// </summary>
        public string AdminEmails
        {
            get
            {
                return m_adminEmails;
            }
            set
            {
                m_adminEmails = value;
            }
        }

        public string EmailDateFormat
        {
            get
            {
                return m_emailDateFormat;
            }
            set
            {
                m_emailDateFormat = value;
            }
        }

        /// <summary>
        /// Affects only jobs created after the change, because AddBackupJob passes it at creation
        /// and nothing else here reads it.
        /// </summary>
        public bool SaveCompressed
        {
            get
            {
                return m_saveCompressed;
            }
            set
            {
                m_saveCompressed = value;
            }
        }

        /// <summary>
        /// Like SaveCompressed, this reaches only jobs created after it is set.
        /// </summary>
        public bool EnableBatchBackup
        {
            get
            {
                return m_enableBatchBackup;
            }
            set
            {
                m_enableBatchBackup = value;
            }
        }

        /// <summary>
        /// Builds a job from string settings as read from the settings file and appends it; returns
        /// null without adding anything when a job of the same name, compared without case, already
        /// exists. Empty strings keep the defaults: enabled, run every 0, unit Days, no DR
        /// auto-restore, always back up primary.
        /// </summary>
        public BackupJob AddBackupJob(
            string name,
            string benabled,
            string srunEvery,
            string srunUnit,
            string webServiceProfile,
            string bautoRestoreToDR,
            string balwaysBackupPrimary,
            string runBetweenStart,
            string runBetweenEnd)
        {
            BackupJob retBackupJob = null;
            if (FindBackupJob(name) != null)
                return null;
            bool bEnabled = true;
            // Convert.ToBoolean accepts only true or false in any case; other text throws
            // FormatException, which during Load ends up in Load's catch.
            if (!string.IsNullOrEmpty(benabled))
                bEnabled = Convert.ToBoolean(benabled);

            int runEvery = 0;
            // A run interval of 0 means IsBackupEnabled never treats the job as runnable.
            if (srunEvery.Length > 0)
                runEvery = Convert.ToInt32(srunEvery);

            BackupJob.RunUnits runUnits = BackupJob.RunUnits.Days;
            // The unit is stored as the enum's integer value, which is what Save writes; an
            // integer outside the enum still casts and is later skipped by the switch in
            // PerformBackups.
            if (srunUnit.Length > 0)
                runUnits = (BackupJob.RunUnits)Convert.ToInt32(srunUnit);

            bool bAutoRestoreToDR = false;
            if (!string.IsNullOrEmpty(bautoRestoreToDR))
                bAutoRestoreToDR = Convert.ToBoolean(bautoRestoreToDR);

            bool balwaysBackupPrim = true;
            if (!string.IsNullOrEmpty(balwaysBackupPrimary))
                balwaysBackupPrim = Convert.ToBoolean(balwaysBackupPrimary);

            // Profiles are reloaded only when none are held, so during Load one loaded set serves
            // every job.
            if (m_webServiceProfileMgr.WebServiceProfiles.Count == 0)
                m_webServiceProfileMgr.Load();

            // An unknown or empty profile name is passed to the job as whatever Find
            // returns. PerformBackup then refuses to run a job with no profile.
            WebServiceProfile wsp = m_webServiceProfileMgr.Find(webServiceProfile);
            // The manager's current folder, compression and batch settings are handed to the new
            // job.
            retBackupJob = new BackupJob(
                name,
                bEnabled,
                runEvery,
                runUnits,
                wsp,
                bAutoRestoreToDR,
                balwaysBackupPrim,
                m_backupFolder,
                m_saveCompressed,
                m_enableBatchBackup,
                runBetweenStart,
                runBetweenEnd);
                Add(retBackupJob);
            return retBackupJob;
        }

        /// <summary>
        /// Takes the shared lock; unlike AddBackupJob it does no name check, so it accepts any job.
        /// </summary>
        public void Add(BackupJob bj)
        {
            lock (m_hostedBackupsFileLockObj)
                m_backupJobList.Add(bj);
        }

        /// <summary>
        /// Picks the first free name made of a fixed prefix and a counter starting at 1; with
        /// prefix1 and prefix2 taken it creates prefix3. The job gets only the name and the folder,
        /// with every other setting left to BackupJob's own constructor.
        /// </summary>
        public BackupJob AddBackupJob()
        {
            //generate some backup job name not currently in the list of backup jobs
            string prefix = StringTable.GetString2(458462);
            string potentialBackupName;
            int counter = 1;
            while (true)
            {
                potentialBackupName = prefix + counter;
                if (FindBackupJob(potentialBackupName) == null)
                    break;
                counter++;
            }

            BackupJob bj = new BackupJob(potentialBackupName,
                 m_backupFolder);
            Add(bj);
            return bj;
        }

        /// <summary>
        /// Returns true even when the job was not in the list, since the result of List.Remove is
        /// not checked.
        /// </summary>
        public bool RemoveBackupJob(BackupJob jobToRemove)
        {
            try
            {
                lock (m_hostedBackupsFileLockObj)
                {
                    // Any failure is logged and reported as false.
                    m_backupJobList.Remove(jobToRemove);
                }
                return true;
            }
            catch (Exception e)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(e,
                    StringTable.GetString2(457817),
                    5505, StringTable.GetString2(457784));
                return false;
            }
        }

        /// <summary>
        /// Delegates to the job; any exception it throws is logged and turned into false.
        /// </summary>
        public bool RemoveBackupSet(BackupJob jobToRemove, string setToRemove)
        {
            try
            {
                jobToRemove.RemoveBackupSet(setToRemove);
                return true;
            }
            catch (Exception e)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(e,
                    StringTable.GetString2(457764),
                    5510, StringTable.GetString2(458226));
                return false;
            }
        }

        /// <summary>
        /// Only sets Name; a name already used by another job is not rejected, and FindBackupJob
        /// would then return whichever of the two comes first in the list.
        /// </summary>
        public bool RenameBackupJob(BackupJob backupJob, string newName)
        {
            try
            {
                backupJob.Name = newName;
                return true;
            }
            catch (Exception exp)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exp, StringTable.GetString2(458223),
                    5515, StringTable.GetString2(457319));
                return false;
            }
        }

        /// <summary>
        /// A null target means restoring to the job's own web service profile.
        /// </summary>
        public bool RestoreBackup(
            BackupJob backupJob,
            WebServiceProfile targetWS,
            bool restoreToDrSite,
            BackupSet backupSet,
            int tableBackupTimeout,
            int batchSize,
            List<BackupResult> results)
        {
            if (targetWS == null)
                targetWS = backupJob.WebSvcProfile;
            return backupJob.RestoreBackup(
                targetWS,
                restoreToDrSite,
                backupSet,
                tableBackupTimeout,
                batchSize,
                results);
        }

        /// <summary>
        /// Single-table variant: restores one table from one data set file, returns the result type
        /// and passes the message back through result.
        /// </summary>
        public BackupResult.BackupResultType RestoreBackup(
            BackupJob backupJob,
            WebServiceProfile targetWS,
            bool restoreToDRSite,
            string table,
            string dataSetFile,
            int tableBackupTimeout,
            int batchSize,
            ref string result)
        {
            if (targetWS == null)
                targetWS = backupJob.WebSvcProfile;
            return backupJob.RestoreBackup(
                targetWS,
                restoreToDRSite,
                table,
                dataSetFile,
                tableBackupTimeout,
                batchSize,
                out result);
        }

        /// <summary>
        /// Case-insensitive match on Name returning the first match in list order, or null. Null
        /// entries are skipped, and an exception is logged and also yields null.
        /// </summary>
        public BackupJob FindBackupJob(string jobName)
        {
            BackupJob retBj = null;
            try
            {
                lock (m_hostedBackupsFileLockObj)
                {
                    if (m_backupJobList == null || m_backupJobList.Count == 0)
                        return null;

                    foreach (BackupJob backupJob in m_backupJobList)
                    {
                        if (backupJob == null)
                            continue;

                        if (string.Compare(backupJob.Name, jobName, true) == 0)
                        {
                            retBj = backupJob;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(e,
                    string.Format(StringTable.GetString2(457290), jobName),
                    5520, StringTable.GetString2(456836));
            }
            return retBj;
        }

        public bool Load()
        {
            // Every loaded job gets a sync error threshold of 50.
            return Load(50);
        }

        /// <summary>
        /// Returns false when the settings file is missing or reading it fails; otherwise returns
        /// what LoadLogs returns.
        /// </summary>
        public bool Load(int syncErrorThreshold)
        {
            string errMsg = null;
            bool bLoaded = false;
            string backupJobsSettingFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(456793));
            if (!File.Exists(backupJobsSettingFile))
                return bLoaded;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(backupJobsSettingFile);
                XmlNodeList xmlBackupJobNodeList =
                    doc.SelectNodes(StringTable.GetString2(456769));

                // Clearing only after doc.Load succeeds means a file that fails to parse leaves
                // the current jobs in place, while an error in a later node leaves just the jobs
                // built so far.
                m_backupJobList.Clear();
                foreach (XmlNode xmlNode in xmlBackupJobNodeList)
                {
                    BackupJob bj = AddBackupJob(
                        Utils.GetXmlElement(xmlNode, StringTable.GetString2(456753)),
                        Utils.GetXmlElement(xmlNode, StringTable.GetString2(456736)),
                        Utils.GetXmlElement(xmlNode, StringTable.GetString2(456114)),
                        Utils.GetXmlElement(xmlNode, StringTable.GetString2(456076)),
                        Utils.GetXmlElement(xmlNode, StringTable.GetString2(456068)),
                        Utils.GetXmlElement(xmlNode, StringTable.GetString2(456030)),
                        Utils.GetXmlElement(xmlNode, StringTable.GetString2(456014)),
                        Utils.GetXmlElement(xmlNode, StringTable.GetString2(455986)),
                        Utils.GetXmlElement(xmlNode, StringTable.GetString2(455950)));

                    // A null job means the name was already taken, so a later node with a
                    // duplicate name is dropped.
                    if (bj == null)
                        continue;

                    bj.SyncErrorThreshold = syncErrorThreshold;
                    bj.SendEmail = Utils.GetXmlElement(xmlNode, "SendEmail", false);
                    bj.SkipConfirmation = Utils.GetXmlElement(xmlNode, "SkipConfirmation", false);
                    bj.StartDate = Utils.GetXmlElement(xmlNode, "StartDate");

                    // A hosted-server job scheduled more often than once a day is reset to every 1
                    // day and a warning is logged; the change is held in memory and written out on
                    // the next Save.
                    if (!ValidateHostedBackupFrequency(
                        bj.WebSvcProfile,
                        bj.RunTimeUnit,
                        bj.RunEvery,
                        out errMsg))
                    {
                        bj.RunEvery = 1;
                        bj.RunTimeUnit = BackupJob.RunUnits.Days;
                        PelreBex.TelroNex.m_evtLog.WriteWarning(errMsg,
                            5580, StringTable.GetString2(407853));
                    }
                }
                // Logs are loaded after the jobs because LoadLogs attaches each entry to a job
                // found by name.
                bLoaded = LoadLogs();
            }
            catch (Exception e)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(e,
                    string.Format(StringTable.GetString2(407077), backupJobsSettingFile),
                    5525, StringTable.GetString2(407853));
            }
            return bLoaded;
        }

        /// <summary>
        /// Writes every job in list order to the settings file. The method either returns true or
        /// rethrows after logging, so callers never see false.
        /// </summary>
        public bool Save()
        {
            String tempFile;
            Hashtable tableList;
            int int32;

            bool bSuccess = false;
            string fileName = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(412918));
            // The current file is copied beside it under another extension before being
            // overwritten, so the previous settings remain on disk if writing fails.
            tempFile = Path.ChangeExtension(fileName, StringTable.GetString2(412877)); if (File.Exists(fileName)) File.Copy(fileName, tempFile, true);
            try
            {
                using (XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8))
                {
                    writer.Formatting = Formatting.Indented;
                    writer.WriteProcessingInstruction(StringTable.GetString2(416969),
                        StringTable.GetString2(416952));
                    writer.WriteStartElement(StringTable.GetString2(411771));
                    {
                        //first save each backup job
                        tableList = new Hashtable();
                        foreach (BackupJob backupJob in m_backupJobList)
                        {
                            // Hashtable keys compare with case, unlike FindBackupJob; a repeated
                            // exact name is written once, first one wins, while names differing
                            // only in case are both written.
                            if (tableList.ContainsKey(
                                backupJob.Name) == true)
                            {
                                continue;
                            }
                            else
                                tableList.Add(backupJob.Name, backupJob);
                            writer.WriteStartElement(StringTable.GetString2(416935));
                            {
                                writer.WriteElementString(StringTable.GetString2(414279),
                                    backupJob.Name);
                                writer.WriteElementString(StringTable.GetString2(414390),
                                    backupJob.Enabled.ToString());
                                writer.WriteElementString(StringTable.GetString2(414288),
                                    backupJob.RunEvery.ToString());
                                int32 = (int)backupJob.RunTimeUnit;
                                writer.WriteElementString(StringTable.GetString2(414830),
                                    int32.ToString());
                                writer.WriteElementString(StringTable.GetString2(415125),
                                    backupJob.RunBetweenStart);
                                writer.WriteElementString(StringTable.GetString2(414281),
                                    backupJob.RunBetweenEnd);
                                // The profile element is omitted when the job has no profile.
                                if (backupJob.WebSvcProfile != null)
                                    writer.WriteElementString(StringTable.GetString2(414268),
                                        backupJob.WebSvcProfile.Name);
                                writer.WriteElementString(StringTable.GetString2(414254),
                                    backupJob.AutoRestoreToDR.ToString());
                                writer.WriteElementString(StringTable.GetString2(414238),
                                    backupJob.AlwaysBackupPrimary.ToString());
                                writer.WriteElementString("SendEmail", backupJob.SendEmail.ToString());
                                writer.WriteElementString("SkipConfirmation", backupJob.SkipConfirmation.ToString());
                                // A null StartDate is written as an empty element.
                                writer.WriteElementString("StartDate", backupJob.StartDate ?? string.Empty);
                                writer.WriteEndElement();
                            }
                        }
                    }
                    writer.WriteEndElement();
                    writer.Flush();
                    bSuccess = true;
                }
            }
            catch (Exception e)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(e,
                    string.Format(StringTable.GetString2(414210), fileName),
                    5530, StringTable.GetString2(414703));
                // Rethrows after logging, so callers such as PerformBackup see the exception.
                throw e;
            }
            return bSuccess;
        }

        /// <summary>
        /// delayBetweenBackups is in seconds; 5 blocks the thread for 5000 ms.
        /// </summary>
        private void Sleep(int delayBetweenBackups)
        {
            Thread.Sleep(delayBetweenBackups * 1000);
        }
        /// <summary>
        /// Runs one job and appends its report lines to sbFullReport only when
        /// CheckBackupResultsForSpecificTags wrote any; returns that flag, not whether the backup
        /// itself succeeded. Progress 0 is reported with the status text when the worker supports
        /// progress.
        /// </summary>
        private bool PerformRunnableBackup(
                    BackupJob backupJob,
                    BackgroundWorker worker,
                    StringBuilder sbFullReport)
        {
            List<BackupResult> backupResults;
            string runStatus;
            DateTime runStartTime;
            DateTime runEndTime;
            StringBuilder sbBackupLogs = new StringBuilder();
            backupResults = new List<BackupResult>();
            runStatus = string.Format(StringTable.GetString2(421623), backupJob.Name);
            if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress(0, runStatus);
            // Start and end times bracket the whole PerformBackup call and appear on every report
            // line for this run.
            runStartTime = DateTime.Now;
            PerformBackup(backupJob,
                m_tableBackupTimeout, backupResults);
            runEndTime = DateTime.Now;

            bool success = CheckBackupResultsForSpecificTags(backupJob, runStartTime,
                runEndTime, backupResults, sbBackupLogs);
            if (success)
                sbFullReport.Append(sbBackupLogs.ToString());
            return success;
        }

        /// <summary>
        /// Time from now until the next hour:minute, today if still ahead, else tomorrow. Example:
        /// at 22:30 with 01:00 the target is tomorrow 01:00, giving 2h30m. An out-of-range hour or
        /// minute throws in the DateTime constructor, which is logged and gives TimeSpan.Zero.
        /// </summary>
        private TimeSpan ComputeNextRuntime(DateTime now, int hour, int minute)
        {
            TimeSpan ts = TimeSpan.Zero;
            try
            {
                DateTime nextRunDate = new DateTime(now.Year,
                    now.Month,
                    now.Day,
                    hour,
                    minute, 0);
                // Equal times count as not yet passed and give a zero wait.
                if (now > nextRunDate)
                    nextRunDate = nextRunDate.AddDays(1.0);
                ts = nextRunDate - now;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex,
                    string.Format(StringTable.GetString2(421543), hour, minute),
                    5625, StringTable.GetString2(421844));
            }
            return ts;
        }

        /// <summary>
        /// End of the run window: today at endHour:endMinute, or tomorrow if that moment has
        /// passed. Invalid values are logged and give DateTime.MinValue.
        /// </summary>
        public static DateTime ComputeEndTime(DateTime now, int startHour, int startMinute,
            int endHour, int endMinute)
        {
            DateTime endDate = DateTime.MinValue;
            try
            {
                endDate = new DateTime(now.Year,
                    now.Month,
                    now.Day,
                    endHour,
                    endMinute, 0);
                if (now > endDate)
                    endDate = endDate.AddDays(1.0);
                return endDate;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex,
                    string.Format(StringTable.GetString2(420660), endHour, endMinute),
                    5625, StringTable.GetString2(420023));
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Places the window start before endDate and at most one day before it. Window 22:00 to
        /// 06:00 at 03:00: end is today 06:00, today 22:00 lies after it so start moves to
        /// yesterday 22:00, and 03:00 falls inside. Window 01:00 to 05:00 at 10:00: end is tomorrow
        /// 05:00, today 01:00 is 28 hours earlier, so start moves to tomorrow 01:00 and 10:00 is
        /// outside.
        /// </summary>
        public static DateTime ComputeStartTime(DateTime now, int hour, int minute, DateTime endDate)
        {
            DateTime startDate = DateTime.MinValue;
            try
            {
                startDate = new DateTime(now.Year,
                    now.Month,
                    now.Day,
                    hour,
                    minute, 0);
                // When start and end times are equal, the window works out to a full 24 hours.
                if (endDate <= startDate)
                    startDate = startDate.AddDays(-1.0);
                TimeSpan ts = endDate - startDate;
                if (ts.TotalDays > 1)
                    startDate = startDate.AddDays(1.0);
                return startDate;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex,
                    string.Format(StringTable.GetString2(420202), hour, minute),
                    5625, StringTable.GetString2(419575));
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Parses hm with a first format and, if that throws, with a second; if the second also
        /// throws, the exception reaches the caller. hour and minute change only when parsing
        /// succeeded, so the caller's values act as defaults.
        /// </summary>
        private void GetHourMinutesForDates(string hm, ref int hour, ref int minute)
        {
            DateTime dateTime = DateTime.MinValue;
            try
            {
                dateTime = DateTime.ParseExact(hm, StringTable.GetString2(417977), null,
                    DateTimeStyles.None);
            }
            catch
            {
                dateTime = DateTime.ParseExact(hm, StringTable.GetString2(417974), null,
                    DateTimeStyles.None);
            }
            if (dateTime != DateTime.MinValue)
            {
                hour = dateTime.Hour;
                minute = dateTime.Minute;
            }
        }

        /// <summary>
        /// Decides whether the job may run at now and how long until it could. Disabled jobs and
        /// jobs with RunEvery 0 or less return false with nextRuntime TimeSpan.MaxValue; jobs with
        /// no window start return true with zero. Any exception, including a window time neither
        /// format parses, is logged and also gives false with MaxValue.
        /// </summary>
        public bool IsBackupEnabled(BackupJob backupJob, DateTime now, out TimeSpan nextRuntime)
        {
            int startHr, startMin, endHr, endMin;
            DateTime runStart;
            DateTime runEnd;
            TimeSpan ts;
            bool success = false;

            nextRuntime = TimeSpan.MaxValue;
            try
            {
                if (backupJob.Enabled && backupJob.RunEvery > 0)
                {
                    if (!string.IsNullOrEmpty(backupJob.RunBetweenStart))
                    {
                        startHr = 0;
                        startMin = 0;
                        GetHourMinutesForDates(backupJob.RunBetweenStart, ref startHr, ref startMin);
                        endHr = 8;
                        endMin = 0;
                        GetHourMinutesForDates(backupJob.RunBetweenEnd, ref endHr, ref endMin);

                        // The end is computed first because the start is placed relative to it.
                        runEnd = ComputeEndTime(now, startHr, startMin, endHr, endMin);
                        runStart = ComputeStartTime(now, startHr, startMin, runEnd);
                        ts = runEnd - runStart;
                        PelreBex.TelroNex.m_evtLog.WriteInformation(
                            string.Format(StringTable.GetString2(417934),
                                runStart.ToString(StringTable.GetString2(417861)),
                                runEnd.ToString(StringTable.GetString2(417861)),
                                ts.TotalMinutes),
                            5631, StringTable.GetString2(417825));

                        // Both ends of the window are inclusive.
                        if (now >= runStart && now <= runEnd)
                        {
                            success = true;
                            nextRuntime = TimeSpan.Zero;
                        }
                        else
                        {
                            PelreBex.TelroNex.m_evtLog.WriteInformation(
                                string.Format(StringTable.GetString2(417804), now.Hour, now.Minute),
                                5635, StringTable.GetString2(417825));
                            // Outside the window the wait runs to the next window start; window
                            // 01:00 to 05:00 at 10:00 gives 15 hours.
                            nextRuntime = ComputeNextRuntime(now, startHr, startMin);
                        }
                    }
                    else
                    {
                        success = true;
                        nextRuntime = TimeSpan.Zero;
                    }
                }
            }
            catch(Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex,
                    string.Format(StringTable.GetString2(418240), backupJob.Name),
                    5620, StringTable.GetString2(417825));
            }
            return success;
        }

        /// <summary>
        /// One scheduling pass. The first loop runs each due job, pausing delayBetweenBackups
        /// seconds after each; the second finds the shortest wait in seconds until a job is next
        /// due, returned in nextRunTask and never above 86400. Errors are logged and not rethrown,
        /// so nextRunTask keeps its incoming value if the failure comes before it is set.
        /// </summary>
        public void PerformBackups(
            BackgroundWorker worker,
            int delayBetweenBackups,
            ref int nextRunTask)
        {
            int minWaitTime;
            long waitTime;
            DateTime now;
            DateTime nextRun;
            StringBuilder sbBackupLogs;
            TimeSpan ts, endts;
            string subject;

            // One day in seconds, the ceiling for the returned wait.
            minWaitTime = 86400;
            waitTime = minWaitTime;
            // now is taken once here, so elapsed times in the first loop are measured from the
            // start of the pass, even after earlier jobs and sleeps.
            now = DateTime.Now;
            nextRun = DateTime.MinValue;
            sbBackupLogs = new StringBuilder();
            AppendReportHeader(sbBackupLogs);
            bool bBackupIsDone = false;

            try
            {
                // Writes the in-memory run logs before any job runs; PerformBackup reloads them
                // from this file. If this throws, the catch below ends the pass with no backups
                // run.
                this.SaveLogs();
                m_webServiceProfileMgr.Load();
                // At least 5 seconds between jobs, and a fixed 120 seconds whenever there are more
                // than 10 jobs, whatever was passed in.
                if (delayBetweenBackups < 5)
                    delayBetweenBackups = 5;
                if (m_backupJobList.Count > 10)
                    delayBetweenBackups = 120;

                // Sorts a copy so the stored list keeps its order; the comparer decides the run
                // order.
                List<BackupJob> backupList = new List<BackupJob>(m_backupJobList);
                backupList.Sort(new BackupJobComparer());
                PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(425631),
                    5605, StringTable.GetString2(425571));

                //see if we should do backups now
                foreach (BackupJob k in backupList)
                {
                    // Only jobs whose window is open at this moment are considered.
                    if (IsBackupEnabled(k, DateTime.Now, out ts) == false)
                        continue;

                    endts = now - k.BackupLogger.LastRun;
                    switch (k.RunTimeUnit)
                    {
                        case BackupJob.RunUnits.Days:
                            // A job is due only when strictly more than RunEvery units have
                            // elapsed; RunEvery 1 Days with LastRun exactly 24 hours earlier is
                            // still skipped.
                            if (endts.TotalDays <= k.RunEvery)
                                continue;
                            break;
                        case BackupJob.RunUnits.Minutes:
                            if (endts.TotalMinutes <= k.RunEvery)
                                continue;
                            break;
                        case BackupJob.RunUnits.Hours:
                            if (endts.TotalHours <= k.RunEvery)
                                continue;
                            break;
                        // A unit other than Days, Minutes or Hours never runs.
                        default:
                            continue;
                    }
                    // The returned flag is ignored; bBackupIsDone is set for every attempted run,
                    // which is what allows the report email.
                    PerformRunnableBackup(k, worker, sbBackupLogs);
                    Sleep(delayBetweenBackups);
                    bBackupIsDone = true;
                }

                // The second pass uses the LastRun values updated by the runs above.
                now = DateTime.Now;
                foreach (BackupJob i in backupList)
                {
                    // For jobs in their window the wait runs until LastRun plus the interval; for
                    // others it is the time until their window opens. Disabled jobs report
                    // TimeSpan.MaxValue, which never lowers waitTime.
                    if (IsBackupEnabled(i, DateTime.Now, out ts))
                    {
                        // Look for nextRun first
                        if (i.RunTimeUnit == BackupJob.RunUnits.Days)
                            nextRun = i.BackupLogger.LastRun.AddDays(i.RunEvery);
                        else if (i.RunTimeUnit == BackupJob.RunUnits.Hours)
                            nextRun = i.BackupLogger.LastRun.AddHours(i.RunEvery);
                        else if (i.RunTimeUnit == BackupJob.RunUnits.Minutes)
                            nextRun = i.BackupLogger.LastRun.AddMinutes(i.RunEvery);
                        // Example: RunEvery 6 Hours with LastRun 4 hours ago gives about 7200
                        // seconds.
                        endts = nextRun - now;
                        if (waitTime > (long)endts.TotalSeconds)
                            waitTime = (long)endts.TotalSeconds;
                    }
                    else if (ts > TimeSpan.Zero && waitTime > (long)ts.TotalSeconds)
                    {
                        waitTime = (long)ts.TotalSeconds;
                    }
                }

                // Caps the returned wait at one day.
                if (waitTime > minWaitTime)
                    nextRunTask = minWaitTime;
                else
                    nextRunTask = (int)waitTime;

                // Email goes out only when admin addresses are set and at least one job was run in
                // this pass; the footer is added only in that case.
                if (!string.IsNullOrEmpty(m_adminEmails) && bBackupIsDone)
                {
                    AppendReportFooter(sbBackupLogs);
                    PelreBex.TelroNex.m_evtLog.WriteInformation(
                        string.Format(StringTable.GetString2(425504), m_adminEmails, m_emailProvider),
                        5566, StringTable.GetString2(425571));
                    subject = string.Format(StringTable.GetString2(425548), DateTime.Now.ToString());
                    QlmUtils.QlmEmailer.SendMail(m_adminEmails, subject,
                        sbBackupLogs.ToString(), m_emailDateFormat, m_emailProvider);
                }
                else
                {
                    PelreBex.TelroNex.m_evtLog.WriteInformation(
                        StringTable.GetString2(495755),
                        5565, StringTable.GetString2(425571));
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex,
                    StringTable.GetString2(495629),
                    5615, StringTable.GetString2(425571));

            }
        }

        /// <summary>
        /// Adds every backup result that is not informational to the backup job report.
        /// </summary>
        /// <param name="backupJob">BackupJob.</param>
        /// <param name="startTime">DateTime when Backup Job process has started.</param>
        /// <param name="endTime">DateTime when Backup Job process has finished.</param>
        /// <param name="backupResults">BackupResults list.</param>
        /// <param name="sb">Backup job report StringBuilder.</param>
        /// <returns>True if at least one entry is added to the report, otherwise false.</returns>
        private bool CheckBackupResultsForSpecificTags(BackupJob backupJob,
                    DateTime startTime,
                    DateTime endTime,
                    List<BackupResult> backupResults,
                    StringBuilder sb)
        {
            // When every result is informational and the list is not empty, one summary line with
            // the job name and a fixed message is written instead, so a run with only
            // informational results still appears; an empty list writes nothing and returns false.
            // Any exception is swallowed and the flag as set so far is returned.
            bool retVal = false;
            try
            {
                BackupResult result = null;

                #region Check Backup Results list.

                // Check backup process results.
                foreach (BackupResult br in backupResults)
                {
                    // result only records that at least one result was seen.
                    result = br;

                    if (br.ResultType != BackupResult.BackupResultType.Information)
                    {
                        LogBackupJobActivity(sb,
                            startTime,
                            endTime,
                            br.ResultType,
                            br.BackupJob,
                            br.Table,
                            br.Message);
                        retVal = true;
                    }
                }

                if (!retVal)
                {
                    if (result != null)
                    {
                        LogBackupJobActivity(sb,
                            startTime,
                            endTime,
                            BackupResult.BackupResultType.Information,
                            backupJob.Name,
                            string.Empty,
                            StringTable.GetString2(503508));

                        retVal = true;
                    }
                }
                #endregion Check Backup Results list.
            }
            catch { }

            return retVal;
        }

        /// <summary>
        /// Appends the Backup Job report header.
        /// </summary>
        /// <param name="sb"></param>
        private void AppendReportHeader(StringBuilder sb)
        {
            // Two header lines start every report, before any job's lines.
            sb.AppendFormat(StringTable.GetString2(502515));
            sb.AppendFormat(StringTable.GetString2(502483));
        }

        /// <summary>
        /// Appends the Backup Job report footer.
        /// </summary>
        /// <param name="sb"></param>
        private void AppendReportFooter(StringBuilder sb)
        {
            sb.AppendFormat(StringTable.GetString2(502586));
        }

        /// <summary>
        /// Appends a Backup Job message to the report and writes it to the event log.
        /// </summary>
        /// <param name="sb">StringBuilder where message is appended.</param>
        /// <param name="startTime">Backup job start time.</param>
        /// <param name="endTime">Backup job end time.</param>
        /// <param name="resultType">BackupResultType</param>
        /// <param name="job">Name of the Backup job.</param>
        /// <param name="table">Table name, which activity is being processed.</param>
        /// <param name="message">Description of the action.</param>
        private void LogBackupJobActivity(StringBuilder sb,
                    DateTime startTime,
                    DateTime endTime,
                    BackupResult.BackupResultType resultType,
                    string job,
                    string table,
                    string message)
        {
            // An empty table name is replaced with a fixed placeholder before formatting.
            if (string.IsNullOrEmpty(table))
                table = StringTable.GetString2(502546);

            // Start and end use the same time format; each line also carries the result type name,
            // job, table and message.
            sb.AppendFormat(StringTable.GetString2(502011),
                startTime.ToString(StringTable.GetString2(501918)),
                endTime.ToString(StringTable.GetString2(501918)),
                resultType.ToString(),
                job,
                table,
                message);

            // The event log entry carries job, table and message but not the times.
            PelreBex.TelroNex.m_evtLog.WriteInformation(
                string.Format(StringTable.GetString2(501877), job, table, message),
                5600, StringTable.GetString2(501834));
        }

        /// <summary>
        /// Runs one job under the file lock. It returns false when the job has no web service
        /// profile, when another backup holds the lock, or when the on-disk backup fails. The restore to
        /// the DR site (RestoreToDRSite) runs only after a successful on-disk backup and a Save.
        /// </summary>
        public bool PerformBackup(BackupJob backupJob, 
            int tableBackupTimeout,
            List<BackupResult> results)
        {
            bool bRet = false;
            bool mutexCreated = false;
            try
            {
                WebServiceProfile wsp = backupJob.WebSvcProfile;

                if (wsp == null)
                {
                    return false;
                }

                // backupFolder is a local copy passed by ref, so a folder set by the job's backup
                // is the one given to RestoreToDRSite, while m_backupFolder stays unchanged.
                string backupFolder = m_backupFolder;

                if (!CreateMutex(backupJob, results))
                {
                    return false;
                }
                mutexCreated = true;

                // Reloads run logs from disk so the job's logger starts from the saved LastRun and
                // status.
                LoadLogs();

                // Store On Disk Backup Job Database.
                bRet = backupJob.PerformBackup(wsp, ref backupFolder, tableBackupTimeout, m_batchSize, results);

                if (bRet)
                {
                    // Save persists the job settings; if it throws, the catch below logs it,
                    // RestoreToDRSite is skipped and bRet keeps the true from the backup.
                    Save();

                    // End of the backups.
                    bRet = backupJob.RestoreToDRSite(wsp, backupFolder, tableBackupTimeout, m_batchSize, results);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex,
                    string.Format(StringTable.GetString2(501805), backupJob.Name),
                    5575, StringTable.GetString2(502233));
            }
            finally
            {
                // The running-file is removed only when this run created it; an early return leaves
                // another run's file in place.
                if (mutexCreated)
                    BackupDone();
            }
            return bRet;
        }

        public bool GetBackups()
        {
            return true;
        }

        //
        // GetAllBackupSets() return *all* backup sets in all backup jobs
        // 
        public List<BackupSet> GetAllBackupSets(bool getOnlyLatestBackupSetInGivenDay,
            bool reload)
        {
            // Grouping is done per job, so two jobs with backups on the same day each contribute
            // their own latest set.
            List<BackupSet> retBackupSets = new List<BackupSet>();
            foreach (BackupJob backupJob in BackupJobs)
            {
                if (getOnlyLatestBackupSetInGivenDay)
                {
                    Hashtable backupSetForDays = new Hashtable(); // Date -> BackupSet
                    string day;
                    foreach (BackupSet backupSet in backupJob.GetBackupSets(reload))
                    {
                        // The day key is BackupTime formatted with a fixed pattern; sets whose
                        // formatted values match share one entry.
                        day = backupSet.BackupTime.ToString(StringTable.GetString2(502191));

                        // if we encounter the same day, keep the later backup set
                        if (backupSetForDays.ContainsKey(day))
                        {
                            BackupSet testOlder = (BackupSet)backupSetForDays[day];
                            // A later set replaces the stored one; on equal times the first one
                            // seen is kept.
                            if (backupSet.BackupTime > testOlder.BackupTime)
                            {
                                backupSetForDays.Remove(day);
                                backupSetForDays.Add(day, backupSet);
                            }
                        }
                        else
                            backupSetForDays.Add(day, backupSet);
                    }
                    // gather the latest only
                    foreach (DictionaryEntry aDay in backupSetForDays)
                    {
                        // Hashtable enumeration order is unspecified, so the per-day sets are not
                        // returned in date order.
                        BackupSet backupSet = (BackupSet)aDay.Value;
                        retBackupSets.Add(backupSet);
                    }
                }
                else
                {
                    retBackupSets.AddRange(backupJob.GetBackupSets(reload));
                }
            }
            return retBackupSets;
        }

        /// <summary>
        /// Applies the saved last-run time, status and message to jobs found by name; entries for
        /// unknown jobs are skipped. A missing file counts as success and returns true, unlike
        /// Load. A bad time or status string throws, which is logged, stops at that entry and
        /// returns false with earlier entries already applied.
        /// </summary>
        public bool LoadLogs()
        {
            bool bRet = false;
            string filePath = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(502113));
            if (!File.Exists(filePath))
                return true;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                {
                    XmlNodeList xmlChartData = doc.SelectNodes(StringTable.GetString2(502086));
                    foreach (XmlNode xmlNode in xmlChartData)
                    {
                        string jobName;
                        BackupJob job;
                        string recordedTime;
                        string statusStr;
                        string message;
                        BackupLogger bl;

                        // FindBackupJob matches without case, so an entry still reaches a job
                        // whose name differs only in case.
                        jobName = Utils.GetXmlElement(xmlNode, StringTable.GetString2(502062));
                        job = this.FindBackupJob(jobName);
                        if (job == null)
                            continue;

                        bl = job.BackupLogger;
                        recordedTime = Utils.GetXmlElement(xmlNode, StringTable.GetString2(501002));
                        statusStr = Utils.GetXmlElement(xmlNode, StringTable.GetString2(502029));
                        message = Utils.GetXmlElement(xmlNode, StringTable.GetString2(500994));

                        // An empty time leaves LastRun as is, which the due check in
                        // PerformBackups measures from.
                        if (recordedTime.Length > 0)
                            bl.LastRun = DateTime.ParseExact(recordedTime, StringTable.GetString2(500467), null);
                        if (!string.IsNullOrEmpty(statusStr))
                        {
                            // Enum.Parse here is case-sensitive and also accepts numeric strings.
                            BackupLogger.BackupStatus backupStatus = (BackupLogger.BackupStatus)Enum.Parse(typeof(BackupLogger.BackupStatus), statusStr);
                            bl.LastRunStatus = backupStatus;
                        }
                        bl.LastRunMessage = message;
                        job.BackupLogger = bl;
                    }
                }
                bRet = true;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex,
                    string.Format(StringTable.GetString2(500430), filePath),
                    5545, StringTable.GetString2(500399));

            }
            return bRet;
        }

        /// <summary>
        /// Overwrites the log file with one entry per job in list order, repeated names included,
        /// and without the backup copy Save makes. Errors are logged and rethrown, so the method
        /// returns true or throws.
        /// </summary>
        public bool SaveLogs()
        {
            bool bRet = false;
            string fileName = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(500338));
            try
            {
                using (XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8))
                {
                    writer.Formatting = Formatting.Indented;
                    writer.WriteProcessingInstruction(StringTable.GetString2(507442),
                        StringTable.GetString2(507405));
                    writer.WriteStartElement(StringTable.GetString2(507847));
                    {
                        foreach (BackupJob x in m_backupJobList)
                        {
                            writer.WriteStartElement(StringTable.GetString2(507839));
                            {
                                writer.WriteElementString(StringTable.GetString2(507820), x.Name);
                                // LoadLogs reads this value back with ParseExact, so the format
                                // written here and the one it parses with have to agree.
                                writer.WriteElementString(
                                    StringTable.GetString2(507784),
                                    x.BackupLogger.LastRun.ToString(StringTable.GetString2(507757)));
                                writer.WriteElementString(StringTable.GetString2(507775),
                                    x.BackupLogger.LastRunStatus.ToString());
                                writer.WriteElementString(StringTable.GetString2(507776), x.BackupLogger.LastRunMessage);
                                writer.WriteEndElement();
                            }
                        }
                    }
                    writer.WriteEndElement();
                    writer.Flush();
                    bRet = true;
                }
            }
            catch (Exception e)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(e,
                    string.Format(StringTable.GetString2(507717), fileName),
                    5555, StringTable.GetString2(507671));
                throw e;
            }
            return bRet;
        }

        #endregion Public Methods

        #region Static Methods

        /// <summary>
        /// Returns true without checks when there is no profile, no cloud server, or RunEvery is 0.
        /// Otherwise the lower-cased cloud server is matched by substring against each
        /// hosted-server entry, and the first match applies ValidateRunFrequency; no match returns
        /// true, and any exception is swallowed and also gives true.
        /// </summary>
        public static bool ValidateHostedBackupFrequency(WebServiceProfile wsp,
            BackupJob.RunUnits runTimeUnit, int runEvery, out string errorMessage)
        {
            bool bRet = true;
            errorMessage = string.Empty;
            if ((wsp == null) || (String.IsNullOrEmpty(wsp.CloudServer)) ||
                (runEvery == 0))
            {
                return true;
            }

            try
            {
                string[] kCloudServerPrefix = QlmLicenseLib.QlmLicense.HostedServers;
                int cnt;
                string prefix;

                for (cnt = 0; cnt < kCloudServerPrefix.Length; ++cnt)
                {
                    prefix = kCloudServerPrefix[cnt];
                    if (wsp.CloudServer.ToLower().Contains(prefix))
                    {
                        return ValidateRunFrequency(runTimeUnit, runEvery, out errorMessage);
                    }
                }
            }
            catch
            {
            }
            return bRet;
        }

        /// <summary>
        /// Requires an interval of at least one day, counted in minutes. Examples: 12 Hours is 720
        /// minutes and fails, 1 Days is 1440 and passes, 1500 Minutes passes. Units other than Days
        /// and Hours are taken as minutes.
        /// </summary>
        private static bool ValidateRunFrequency(BackupJob.RunUnits runTimeUnit,
            int runEvery, out string errorMessage)
        {
            bool bRet = true;
            errorMessage = string.Empty;

            // Convert Run frequency into minutes.
            int runFrequencyInMinutes = -1;
            if (runTimeUnit == BackupJob.RunUnits.Days)
                runFrequencyInMinutes = runEvery * 24 * 60;
            else if (runTimeUnit == BackupJob.RunUnits.Hours)
                runFrequencyInMinutes = runEvery * 60;
            else runFrequencyInMinutes = runEvery;

            // 24 hours
            int maxRunTimeFrequencyInMinutes = 24 * 60;
            if (runFrequencyInMinutes < maxRunTimeFrequencyInMinutes)
            {
                errorMessage = string.Format(StringTable.GetString2(507040));
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Reports whether the running-file exists, returning its first line as the name and its
        /// second, parsed, as the start time. Unlike CreateMutex it does not check the file's age,
        /// and a date that does not parse throws to the caller.
        /// </summary>
        public bool IsBackupRunning(out string backupName, out DateTime backupStartDate)
        {
            backupName = string.Empty;
            backupStartDate = DateTime.MinValue;
            if (File.Exists(m_backupRunningFilePath))
            {
                using (StreamReader sr = File.OpenText(m_backupRunningFilePath))
                {
                    backupName = sr.ReadLine();
                    string strDate = sr.ReadLine();
                    backupStartDate = DateTime.ParseExact(strDate,
                        StringTable.GetString2(506284), CultureInfo.CurrentCulture);
                }
                return true;
            }
            return false;
        }

        // create a file to basically mutex
        private bool CreateMutex(BackupJob backupJob,
            List<BackupResult> results)
        {
            // A running-file at most one hour old blocks the run with a warning naming the other
            // job; an older one is treated as abandoned and overwritten. A file stamped 10:00
            // blocks until 11:00 inclusive. Any error, such as an unparsable date, adds an Error
            // result and returns false.
            try
            {
                if (File.Exists(m_backupRunningFilePath))
                {
                    string backupName;
                    string strDate;
                    using (StreamReader sr = File.OpenText(m_backupRunningFilePath))
                    {
                        backupName = sr.ReadLine();
                        strDate = sr.ReadLine();
                    }
                    DateTime startTime = DateTime.ParseExact(strDate,
                        StringTable.GetString2(505572), CultureInfo.CurrentCulture);
                    if (DateTime.Now <= startTime.AddHours(1))
                    {
                        results.Add(new BackupResult(backupJob.Name, string.Empty,
                            string.Format(StringTable.GetString2(505538), backupName, strDate),
                            BackupResult.BackupResultType.Warning));
                        return false;
                    }
                    // otherwise the current job may have aborted, we'll start another
                }
                // Writes the job name, then the start time: the two lines that IsBackupRunning and
                // the check above read back.
                using (StreamWriter sw = File.CreateText(m_backupRunningFilePath))
                {
                    sw.WriteLine(backupJob.Name);
                    sw.WriteLine(DateTime.Now.ToString(StringTable.GetString2(505572)));
                }
                return true;
            }
            catch (Exception e)
            {
                results.Add(new BackupResult(backupJob.Name, string.Empty, e.Message,
                    BackupResult.BackupResultType.Error));
            }
            return false;
        }
        /// <summary>
        /// Deletes the running-file if present; errors are swallowed and it always returns true.
        /// PerformBackup calls it only when its own CreateMutex succeeded.
        /// </summary>
        public bool BackupDone()
        {
            try
            {
                if (File.Exists(m_backupRunningFilePath))
                    File.Delete(m_backupRunningFilePath);
            }
            catch (Exception)
            {
            }
            return true;
        }
        #endregion
    }
}
