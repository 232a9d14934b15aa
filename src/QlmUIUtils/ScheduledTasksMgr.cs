/*
 * Keeps the in-memory list of scheduled tasks and moves it between three XML stores. Load and Save
 * handle the task definition file, while LoadLog, LoadLogs and SaveLogs handle a UI or background
 * run log holding per-task and per-action last run, status and next run. ProcessScheduledTasks
 * drives each periodic pass: it reloads the run log and checks, for each enabled task, whether its
 * Days, Hours or Minutes interval has passed. It hands due tasks to ProcessScheduledTask to run
 * their actions, then recomputes NextRunDate and the seconds until the soonest task, capped at one
 * day. Each task's ScheduledTaskLogger is state shared by most of these methods, so Load, which
 * ends by calling LoadLogs, has to run before tasks are processed or logs saved.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using QlmControls;
using PelreBex;
using QlmServerUtils;
using QlmLicenseLib;

using System.ComponentModel;


namespace QlmUIUtils
{
    public partial class ScheduledTasksMgr
    {
        /// <summary>
        /// Source name passed with every event-log entry; the constructor appends a suffix that
        /// says whether a parent form was supplied.
        /// </summary>
        static string m_source = "QuickAlerts.ScheduledTasksMgr";
        /// <summary>
        /// Profile manager created with the instance. GetWSPmgr creates one if this is null and
        /// reloads it while it holds no profiles, and every profile lookup here goes through that
        /// method.
        /// </summary>
        WebServiceProfileMgr m_webServiceProfileMgr = QlmServerUtils.QlmUtils.getNewWebServiceProfileMgr();
        private IProgressMonitor m_ProgressManager = null;
        private Form m_parentCtrl = null;
        /// <summary>
        /// DateTime.MinValue means no simulated time. Any other value makes CurrentTime return it
        /// instead of the clock, which shifts the "now" ProcessScheduledTasks uses for each task.
        /// </summary>
        private DateTime m_simulatedTime = DateTime.MinValue;
        /// <summary>
        /// Set by ProcessSpecialDailyTasks when the daily pass starts; SaveLogs writes it as a
        /// LastRunSpecialTasks element only when it is not MinValue.
        /// </summary>
        private DateTime m_LastRunSpecialTasks = DateTime.MinValue;


        /// <summary>
        /// Tasks in insertion order, which is also the order Save and SaveLogs write them and
        /// ProcessScheduledTasks visits them. Names are matched case-insensitively by TaskExists
        /// and FindScheduledTask, and the AddScheduledTask overloads that take a name return null
        /// for a name already present.
        /// </summary>
        public List<ScheduledTask> scheduledTasks;

        static string m_communicationEncryptionKey = "3214214124";
        static string m_adminEncryptionKey = "3214214124";

        static string m_productPropertiesFileName = "QuickLicenseMgr.xml";
        static string m_licenseFileName = "server.qlf";
        /// <summary>
        /// Date format handed to every ActionEmail that Load builds; it is read at load time, so
        /// changing it afterwards only affects tasks loaded later.
        /// </summary>
        static string m_emailDateFormat = "";
        static string m_separatorInEmails = "";

        static bool m_doNotSendEmptyEmails = false;
        /// <summary>
        /// When SkipSpecialDailyTasks is true, ProcessSpecialDailyTasks returns at once and no
        /// profile is pinged.
        /// </summary>
        static bool m_SkipSpecialDailyTasks = false;

        public IProgressMonitor ProgressMonitor { set { m_ProgressManager = value; } }
        public static string CommunicationEncryptionKey { get { return m_communicationEncryptionKey; } set { m_communicationEncryptionKey = value; } }
        public static string AdminEncryptionKey { get { return m_adminEncryptionKey; } set { m_adminEncryptionKey = value; } }
        public static string LicenseFileName { get { return m_licenseFileName; } set { m_licenseFileName = value; } }
        public static string FeaturesSeparatorInEmails { get { return m_separatorInEmails; } set { m_separatorInEmails = value; } }
        public static string ProductPropertiesFileName { get { return m_productPropertiesFileName; } set { m_productPropertiesFileName = value; } }
        public static string EmailDateFormat { get { return m_emailDateFormat; } set { m_emailDateFormat = value; } }
        public static bool DoNotSendEmptyEmails { get { return m_doNotSendEmptyEmails; } set { m_doNotSendEmptyEmails = value; } }
        public static bool SkipSpecialDailyTasks { get { return m_SkipSpecialDailyTasks; } set { m_SkipSpecialDailyTasks = value; } }

        /// <summary>
        /// A null parent form marks this instance as the non-UI variant in the source suffix.
        /// Otherwise the form is only passed to each ScheduledTask created by name, and the task
        /// list starts empty.
        /// </summary>
        public ScheduledTasksMgr(Form parentControl)
        {
            m_parentCtrl = parentControl;
            if (parentControl == null)
            {
                m_source += ".WebSvc";
            }
            else
            {
                m_source += ".UI";
            }
            scheduledTasks = new List<ScheduledTask>();
        }

        /// <summary>
        /// Linear, case-insensitive scan, so "Report" and "REPORT" count as the same task; an empty
        /// list returns false.
        /// </summary>
        public bool TaskExists(string name)
        {
            foreach (ScheduledTask st in scheduledTasks)
            {
                if (String.Compare(st.Name, name, true) == 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns true as soon as any email action's sender display name contains the marker text
        /// below. Any exception during the scan, such as a null display name making Contains throw,
        /// is swallowed and reported as false.
        /// </summary>
        public bool TasksUsingOutlook()
        {
            try
            {
                foreach (ScheduledTask task in scheduledTasks)
                {
                    foreach (Action action in task.Actions)
                    {
                        if (action is ActionEmail)
                        {
                            if (((ActionEmail)action).EmailFromDisplayName.Contains("<<Windows Outlook>>"))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch { }

            return false;
        }
        /// <summary>
        /// Picks the first free name of the form "Scheduled Task N", counting from 1. With
        /// "Scheduled Task 1" and "scheduled task 2" already present, the loop tries 1 and 2 and
        /// stops at 3, because TaskExists ignores case. The loop ends because the list is finite.
        /// The new task gets one email action named after it.
        /// </summary>
        public ScheduledTask AddScheduledTask()
        {
            string newName = "Scheduled Task";
            for (int i = 1; ; i++)
            {
                newName = "Scheduled Task " + i;
                if (TaskExists(newName) == false)
                {
                    break;
                }
            }

            ScheduledTask task = new ScheduledTask(newName, m_parentCtrl);

            ActionEmail actEmail = new ActionEmail(newName);

            task.AddAction(actEmail);

            scheduledTasks.Add(task);

            return task;
        }
        /// <summary>
        /// Builds a new task from every setting of the given one, with " (copy)" added to the name,
        /// then gives it each action's own Duplicate result in the same order. The copy goes to the
        /// end of the list; a null argument adds nothing and returns null.
        /// </summary>
        public ScheduledTask Duplicate(ScheduledTask taskToDuplicate)
        {
            if (taskToDuplicate != null)
            {
                ScheduledTask task = new ScheduledTask(taskToDuplicate.Name + " (copy)", taskToDuplicate.Query, taskToDuplicate.Enabled, taskToDuplicate.RunEvery, taskToDuplicate.RunTimeUnit, taskToDuplicate.StartingAt, taskToDuplicate.StartingOn, taskToDuplicate.WebServiceProfile, taskToDuplicate.SendMailTo, taskToDuplicate.AggregateEmails, taskToDuplicate.WebHookUrl, taskToDuplicate.ForceStartTime, taskToDuplicate.Notes);
                foreach (Action action in taskToDuplicate.Actions)
                {
                    task.Actions.Add(action.Duplicate());
                }
                scheduledTasks.Add(task);
                return task;
            }

            return null;
        }
        /// <summary>
        /// Returns null without changing the list when the name is taken, compared
        /// case-insensitively. Otherwise it adds the task with a single email action named after
        /// it, like the unnamed overload.
        /// </summary>
        public ScheduledTask AddScheduledTask(string name)
        {
            if (TaskExists(name) == true)
            {
                return null;
            }

            ScheduledTask task = new ScheduledTask(name, m_parentCtrl);

            ActionEmail actEmail = new ActionEmail(name);

            task.AddAction(actEmail);

            scheduledTasks.Add(task);

            return task;
        }
        /// <summary>
        /// Builds a task from raw XML text as read by Load. Empty strings select defaults: enabled
        /// true, RunEvery 0, unit Days, and the current time for StartingAt and StartingOn. The
        /// strings are read through Length, so none may be null. Text that Boolean.Parse or
        /// int.Parse rejects throws to the caller, while bad dates fall back silently. Unlike the
        /// other overloads, no action is added here; Load attaches actions itself.
        /// </summary>
        public ScheduledTask AddScheduledTask(string name, string query, string benabled, string srunEvery, string srunUnit, string startingAt, string startingOn, string webServiceProfile, int sendMailTo, string emailFrom, string emailFromDisplayName, int aggregateEmails, bool forceStartTime, string notes)
        {
            if (TaskExists(name) == true)
            {
                return null;
            }

            bool enabled = true;
            if (benabled.Length > 0)
                enabled = Boolean.Parse(benabled);

            int runEvery = 0;
            if (srunEvery.Length > 0)
                runEvery = int.Parse(srunEvery);

            // The number is cast to RunUnits without a range check. A value matching no unit
            // reaches the default branch of ProcessScheduledTasks, so such a task never runs.
            ScheduledTask.RunUnits runUnit = ScheduledTask.RunUnits.Days;
            if (srunUnit.Length > 0)
                runUnit = (ScheduledTask.RunUnits)int.Parse(srunUnit);

            // Tries the ISO form that Save writes first, then a slash form with unpadded fields
            // such as H:m:s, where five past nine is written 9:5:0 after the date. If both fail,
            // the value stays DateTime.Now, so an unreadable start time becomes the load time.
            DateTime startingAtDT = DateTime.Now;
            if (startingAt.Length > 0)
            {
                try
                {
                    startingAtDT = DateTime.ParseExact(startingAt, "yyyy-MM-ddTHH:mm:ss", null, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                }
                catch
                {
                    try
                    {
                        startingAtDT = DateTime.ParseExact(startingAt, "yyyy/M/d H:m:s", null, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                    }
                    catch { }
                }
            }


            // Same two-format parse, and the same fallback to the current time, as StartingAt
            // above.
            DateTime startingOnDT = DateTime.Now;
            if (startingOn.Length > 0)
            {
                try
                {
                    startingOnDT = DateTime.ParseExact(startingOn, "yyyy-MM-ddTHH:mm:ss", null, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                }
                catch
                {
                    try
                    {
                        startingOnDT = DateTime.ParseExact(startingOn, "yyyy/M/d H:m:s", null, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
                    }
                    catch { }
                }
            }

            // The webhook URL passed to the task starts empty here.
            ScheduledTask task = new ScheduledTask(name, query, enabled, runEvery, runUnit, startingAtDT, startingOnDT, webServiceProfile, sendMailTo, aggregateEmails, string.Empty, forceStartTime, notes);

            scheduledTasks.Add(task);

            return task;
        }
        /// <summary>
        /// Only assigns Name; it does not consult TaskExists, so keeping names unique is up to the
        /// caller. Returns false only when the setter throws, which is logged.
        /// </summary>
        public bool RenameScheduledTask(ScheduledTask scheduledTask, string newName)
        {
            bool result = false;
            try
            {
                scheduledTask.Name = newName;
                result = true;
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, "An error occurred while attempting to rename a scheduled task.", 15, m_source);
            }
            return result;
        }
        /// <summary>
        /// The task's name must be found before the task is removed by reference. A null argument
        /// throws when Name is read; that is logged and the method returns false.
        /// </summary>
        public bool RemoveScheduledTask(ScheduledTask scheduledTaskToRemove)
        {
            bool result = false;
            try
            {
                if (TaskExists(scheduledTaskToRemove.Name) == true)
                {
                    scheduledTasks.Remove(scheduledTaskToRemove);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, "An error occurred while attempting to remove a scheduled task.", 15, m_source);
            }
            return result;
        }
        /// <summary>
        /// Replaces the task list with the contents of the task file, then merges the run log for
        /// the given action types. The list is cleared first, so a missing file leaves it empty and
        /// returns false. The result turns true once any Task element has been processed, so a file
        /// with no tasks returns false. An exception part way through is logged, keeps the tasks
        /// already read, and still returns true if one was reached.
        /// </summary>
        public bool Load(string filename, ScheduledTask.ActionType actionsToProcess)
        {
            bool IsOK = false;
            string sAttr;
            bool webhookEnabled = false;
            string sWebhookEnabled = null;
            try
            {
                this.scheduledTasks.Clear();
                if (File.Exists(filename) == false)
                {
                    return false;
                }

                XmlDocument tasksDoc = new XmlDocument();
                tasksDoc.Load(filename);
                // Set when a LastActivationRunTime element is copied into a task's logger; it
                // triggers rewriting both the run log and the task file after the loop.
                bool DocumentDirty = false;
                foreach (XmlNode node in tasksDoc.SelectNodes("/Tasks/Task"))
                {
                    int sendMailTo = 0;

                    // An empty SendMailTo means the recipient choice is stored as separate boolean
                    // elements, which are folded into the bit flags 1, 2 and 16. For example, true
                    // for the first and third and false for the second gives 1 | 16 = 17. A
                    // missing or unparsable element leaves its bit clear, because the parse
                    // exception is swallowed.
                    sAttr = Utils.GetXmlElement(node, "SendMailTo");
                    if (string.IsNullOrEmpty(sAttr))
                    {
                        sAttr = Utils.GetXmlElement(node, "SendMailToLastActiveReactiveOrExpire");
                        try
                        {
                            bool tmpMailToLastActiveReactiveOrExpire = Boolean.Parse(sAttr);
                            if (tmpMailToLastActiveReactiveOrExpire == true)
                            {
                                sendMailTo |= 1;
                            }
                        }
                        catch { }

                        sAttr = Utils.GetXmlElement(node, "SendMailToProductOwnerIsUserLicenseMatch");
                        try
                        {
                            bool tmpMailToProductOwnerIsUserLicenseMatch = Boolean.Parse(sAttr);
                            if (tmpMailToProductOwnerIsUserLicenseMatch == true)
                            {
                                sendMailTo |= 2;
                            }
                        }
                        catch { }

                        sAttr = Utils.GetXmlElement(node, "SendMailToProductOwnerIsUser");
                        try
                        {
                            bool tmpMailToProductOwnerIsUser = Boolean.Parse(sAttr);
                            if (tmpMailToProductOwnerIsUser == true)
                            {
                                sendMailTo |= 16;
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        //New version are numeric
                        try
                        {
                            // A numeric SendMailTo is used as the whole flag set; text that is not
                            // an integer leaves 0.
                            sendMailTo = Int32.Parse(sAttr);
                        }
                        catch { }
                    }

                    int aggregateEmails = Utils.GetXmlElement(node, "AggregateEmails", 0);

                    // A task whose name already exists, compared case-insensitively, makes
                    // AddScheduledTask return null. Its actions and run time are then skipped, so
                    // only the first of a set of duplicate names survives.
                    ScheduledTask task = AddScheduledTask(Utils.GetXmlElement(node, "TaskName"), Utils.GetXmlElement(node, "Query"), Utils.GetXmlElement(node, "Enabled"), Utils.GetXmlElement(node, "RunEvery"), Utils.GetXmlElement(node, "RunUnit"), Utils.GetXmlElement(node, "StartingAt"), Utils.GetXmlElement(node, "StartingOn"), Utils.GetXmlElement(node, "WebServiceProfileName"), sendMailTo, Utils.GetXmlElement(node, "EmailFrom"), Utils.GetXmlElement(node, "EmailFromDisplayName"), aggregateEmails, Utils.GetXmlElement(node, "ForceStartTime", false), Utils.GetXmlElement(node, "Notes"));

                    if (task != null)
                    {
                        // Each email action takes its name from the task, the task-level
                        // SendMailTo flags computed above and the static date format, alongside
                        // its own subject, template, recipient and sender elements.
                        foreach (XmlNode actionNode in node.SelectNodes("Actions/email"))
                        {
                            ActionEmail actEmail = new ActionEmail(Utils.GetXmlElement(node, "TaskName"), Utils.GetXmlElement(actionNode, "subject"), Utils.GetXmlElement(actionNode, "emailTemplate"), Utils.GetXmlElement(actionNode, "outlookProfile"), Utils.GetXmlElement(actionNode, "outlookAccount"), Utils.GetXmlElement(actionNode, "ccRecipients"), Utils.GetXmlElement(actionNode, "bccRecipients"), sendMailTo, Utils.GetXmlElement(actionNode, "emailFrom"), Utils.GetXmlElement(actionNode, "emailFromDisplayName"), m_emailDateFormat);

                            task.AddAction(actEmail);
                        }
                        foreach (XmlNode actionNode in node.SelectNodes("Actions/alert"))
                        {
                            // The alert is named after its task, like the other actions, and
                            // keeps the message its Save wrote.
                            ActionAlert actAlert = new ActionAlert(Utils.GetXmlElement(node, "TaskName"), Utils.GetXmlElement(actionNode, "message"));

                            task.AddAction(actAlert);
                        }
                        foreach (XmlNode actionNode in node.SelectNodes("Actions/clearMaintenancePlan"))
                        {
                            // Only the task name is read for this action; any child elements of
                            // the node are ignored.
                            ActionClearMaintenancePlan actClearMaintenancePlan = new ActionClearMaintenancePlan(Utils.GetXmlElement(node, "TaskName"));

                            task.AddAction(actClearMaintenancePlan);
                        }
                        foreach (XmlNode actionNode in node.SelectNodes("Actions/webhook"))
                        {
                            // Reset for each webhook so that one disabled webhook does not carry
                            // its false into the next. An absent or empty element means enabled;
                            // any text other than a boolean makes Boolean.Parse throw, which ends
                            // the rest of Load through the outer catch.
                            webhookEnabled = true;
                            sWebhookEnabled = Utils.GetXmlElement(actionNode, "enabed");
                            if (string.IsNullOrEmpty(sWebhookEnabled) == false)
                            {
                                webhookEnabled = Boolean.Parse(sWebhookEnabled);
                            }

                            ActionWebhook ah = new ActionWebhook(Utils.GetXmlElement(node, "TaskName"), Utils.GetXmlElement(actionNode, "webhookUrl"), Utils.GetXmlElement(actionNode, "secretKey"), Utils.GetXmlElement(actionNode, "userData"), webhookEnabled);

                            task.AddAction(ah);
                        }

                        // A LastActivationRunTime element, in the slash format, is copied into the
                        // task logger's LastRun when it parses and a logger exists. Save never
                        // writes this element, so the rewrite triggered by DocumentDirty drops it
                        // and the copy happens only once.
                        string sLoad = Utils.GetXmlElement(node, "LastActivationRunTime");
                        if (string.IsNullOrEmpty(sLoad) == false)
                        {
                            DateTime tmpLastActivationRunTime = DateTime.MinValue;
                            try
                            {
                                tmpLastActivationRunTime = DateTime.ParseExact(sLoad, "yyyy/M/d H:m:s", null);
                            }
                            catch { }

                            if (tmpLastActivationRunTime != DateTime.MinValue)
                            {
                                if (task.ScheduledTaskLogger != null)
                                {
                                    task.ScheduledTaskLogger.LastRun = tmpLastActivationRunTime;
                                    DocumentDirty = true;
                                }
                            }
                        }
                    }

                    IsOK = true;
                }
                // The run log is saved before the task file is rewritten, so the copied LastRun
                // values reach the log. SaveLogs reads every task's logger without a null check
                // and rethrows failures, which the outer catch logs. Passing 0 records a
                // NextRunTaskTime equal to the current time.
                if (DocumentDirty)
                {
                    SaveLogs(0, actionsToProcess);
                    Save(filename, true);
                }
                // Runs on every successful load, so the in-memory loggers reflect the run log even
                // when the task file was not rewritten.
                LoadLogs(actionsToProcess);
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, string.Format("An error occurred while attempting to load the scheduled tasks xml file '{0}'", filename), 5, m_source);
            }

            return IsOK;
        }
        /// <summary>
        /// Overwrites the task file with every task in list order. Dates use the ISO form that
        /// AddScheduledTask parses first, and RunUnit is stored as its integer value, which
        /// AddScheduledTask casts back. Each action serializes itself through writeToXML inside the
        /// Actions element. Any error is logged and returns false.
        /// </summary>
        public bool Save(string filename, bool backup)
        {
            bool IsOK = false;
            string backupFilename;
            try
            {
                // When backup is true, Utils.createBackupName is called with the ".old" extension
                // before the file is overwritten.
                if (backup)
                {
                    Utils.createBackupName(filename, ".old", out backupFilename);
                }

                XmlTextWriter strWriter = new XmlTextWriter(filename, Encoding.UTF8);

                strWriter.Formatting = Formatting.Indented;
                strWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
                strWriter.WriteStartElement("Tasks");

                foreach (ScheduledTask st in this.scheduledTasks)
                {
                    strWriter.WriteStartElement("Task");
                    strWriter.WriteElementString("TaskName", st.Name);
                    strWriter.WriteElementString("Query", st.Query);
                    strWriter.WriteElementString("Enabled", st.Enabled.ToString());
                    strWriter.WriteElementString("RunEvery", st.RunEvery.ToString());
                    strWriter.WriteElementString("RunUnit", ((int)st.RunTimeUnit).ToString());
                    strWriter.WriteElementString("StartingOn", st.StartingOn.ToString("yyyy-MM-ddTHH:mm:ss"));
                    strWriter.WriteElementString("StartingAt", st.StartingAt.ToString("yyyy-MM-ddTHH:mm:ss"));
                    strWriter.WriteElementString("WebServiceProfileName", st.WebServiceProfile);
                    strWriter.WriteElementString("SendMailTo", st.SendMailTo.ToString());
                    strWriter.WriteElementString("AggregateEmails", st.AggregateEmails.ToString());
                    strWriter.WriteElementString("ForceStartTime", st.ForceStartTime.ToString());
                    strWriter.WriteElementString("Notes", st.Notes);

                    strWriter.WriteStartElement("Actions");

                    foreach (Action action in st.Actions)
                    {
                        action.writeToXML(strWriter);
                    }

                    strWriter.WriteEndElement();//End Actions

                    strWriter.WriteEndElement();//End Task
                }

                strWriter.WriteEndElement();//End root
                strWriter.Close();
                IsOK = true;
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, string.Format("An error occurred while attempting to write the scheduled tasks xml file '{0}'", filename), 10, m_source);
            }
            return IsOK;
        }
        /// <summary>
        /// Chooses the run log for the action types. UI reads the UI log file and falls back to the
        /// background log file when the UI one does not exist; every other value reads the
        /// background file. A missing file returns null. Loading is retried up to five times with a
        /// pause after each failure. If all five fail, the last, empty XmlDocument is returned,
        /// which LoadLogs treats as a log with no entries.
        /// </summary>
        XmlDocument LoadLog(ScheduledTask.ActionType actionTypesToProcess)
        {
            XmlDocument doc = null;
            string filename = string.Empty;
            try
            {
                if (actionTypesToProcess == ScheduledTask.ActionType.UI)
                {
                    filename = Path.Combine(TelroNex.UserDir, QlmServerUtils.QlmUtils.m_taskLogsUIFileName);
                    if (File.Exists(filename) == false)
                    {
                        filename = Path.Combine(TelroNex.UserDir, QlmServerUtils.QlmUtils.m_taskLogsFileName);
                    }
                }
                else
                {
                    filename = Path.Combine(TelroNex.UserDir, QlmServerUtils.QlmUtils.m_taskLogsFileName);
                }


                Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Action: Load filename {0} ({1})", filename, actionTypesToProcess.ToString()), 125, m_source);

                if (File.Exists(filename) == false)
                {
                    Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task logs file {0} does not exist ({1}).", filename, actionTypesToProcess.ToString()), 130, m_source);
                    return null;
                }

                for (int attempt = 0; attempt < 5; attempt++)
                {
                    try
                    {
                        doc = new XmlDocument();
                        doc.Load(filename);
                        break;
                    }
                    catch
                    {
                        // Blocking 1 sec to waiting for log file not in use by another process
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, string.Format("Unable to load task logs file {0}.", filename), 45, m_source);
            }
            return doc;
        }

        /// <summary>
        /// Reads the LastRunSpecialTasks attribute of /Logs/ScheduledTasks, in the invariant slash
        /// format that SaveSpecialTaskToLogs writes. No log, no node, no attribute or any parse
        /// error gives MinValue, which ProcessSpecialDailyTasks treats as more than 24 hours ago.
        /// </summary>
        public DateTime GetLastRunSpecialTasks(ScheduledTask.ActionType actionTypesToProcess)
        {
            DateTime lastRun = DateTime.MinValue;
            try
            {
                XmlDocument doc = LoadLog(actionTypesToProcess);
                if (doc == null)
                {
                    return DateTime.MinValue;
                }

                XmlNode scheduledTasksNode = doc.SelectSingleNode("/Logs/ScheduledTasks");
                if (scheduledTasksNode != null)
                {
                    string sLastRun = Utils.GetXmlAttribute(scheduledTasksNode, "LastRunSpecialTasks", "");
                    if (string.IsNullOrEmpty(sLastRun) == false)
                    {
                        lastRun = DateTime.ParseExact(sLastRun, "yyyy/M/d H:m:s", System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            catch { }
            return lastRun;
        }

        /// <summary>
        /// Merges one run log document into the loggers of tasks that are already loaded; Log
        /// entries whose taskName matches no loaded task are ignored. A null document counts as
        /// success. A date or status that fails to parse throws; this is logged, the remaining
        /// entries are abandoned and the method returns false, and ProcessScheduledTasks then skips
        /// its whole pass.
        /// </summary>
        private bool LoadLogs(XmlDocument doc, ScheduledTask.ActionType actionTypesToProcess)
        {
            bool IsOK = false;

            string sAttr = null;
            ScheduledTask scheduledTask = null;
            ScheduledTaskLogger logger;

            try
            {
                if (doc == null)
                {
                    return true;
                }

                foreach (XmlNode node in doc.SelectNodes("/Logs/Log"))
                {
                    sAttr = Utils.GetXmlElement(node, "taskName");
                    scheduledTask = FindScheduledTask(sAttr);
                    if (scheduledTask != null)
                    {
                        Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Loading Logs for task {0}.", sAttr), 95, m_source);

                        logger = scheduledTask.ScheduledTaskLogger;

                        // A task without a logger gets one here, so every task named in the log
                        // can be updated below.
                        if (logger == null)
                        {
                            logger = new ScheduledTaskLogger(scheduledTask, false);
                            scheduledTask.ScheduledTaskLogger = logger;
                        }

                        logger.ForceRunNow = Utils.GetXmlElement(node, "ForceRun", false);

                        bool lastRunUpdated = false;
                        string sLastRun = Utils.GetXmlElement(node, "LastRun");
                        if (string.IsNullOrEmpty(sLastRun) == false)
                        {
                            // The log's LastRun is taken only if the logger has none or the log is
                            // newer. This stops a run already recorded in memory, such as one
                            // copied in by Load, from being rolled back by an older log.
                            // lastRunUpdated decides whether the status fields below are copied
                            // too.
                            DateTime tmpLastRun = DateTime.ParseExact(sLastRun, "yyyy-MM-ddTHH:mm:ss", null);
                            if (logger.LastRun == DateTime.MinValue || tmpLastRun > logger.LastRun)
                            {
                                logger.LastRun = tmpLastRun;
                                lastRunUpdated = true;
                            }
                            Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task {0} last ran at {1}.", sAttr, logger.LastRun.ToString("yyyy-MM-ddTHH:mm:ss")), 100, m_source);
                        }
                        else
                        {
                            Utils.logWarningToEventLog(TelroNex.m_evtLog, string.Format("Task {0} has no last run time in the task logs.", sAttr), 110, m_source);
                        }

                        string sNextRun = Utils.GetXmlElement(node, "NextRun");
                        if (string.IsNullOrEmpty(sNextRun) == false)
                        {
                            logger.NextRunDate = DateTime.ParseExact(sNextRun, "yyyy-MM-ddTHH:mm:ss", null);
                            // A stored next run that is already in the past counts as missed. The
                            // task recomputes its next run date from the current time, and the
                            // missed time is logged unless the task reports itself Modified.
                            if (logger.NextRunDate < DateTime.Now)
                            {
                                DateTime missedRun = logger.NextRunDate;
                                StringBuilder messageText = new StringBuilder();
                                scheduledTask.ComputeNextRunDate(DateTime.Now, messageText);
                                if (scheduledTask.Modified == false)
                                {
                                    Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task {0} should have run at {1}. {2}", sAttr, missedRun.ToString("yyyy-MM-ddTHH:mm:ss"), messageText.ToString()), 113, m_source);
                                }
                            }
                            else
                            {
                                Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task {0} will next run at {1}.", sAttr, logger.NextRunDate.ToString("yyyy-MM-ddTHH:mm:ss")), 111, m_source);
                            }
                        }
                        else
                        {
                            // With no stored next run, the task computes one from the current
                            // time, and the warning includes the message that computation
                            // produced.
                            StringBuilder messageText = new StringBuilder();
                            scheduledTask.ComputeNextRunDate(DateTime.Now, messageText);
                            Utils.logWarningToEventLog(TelroNex.m_evtLog, string.Format("Task {0} has no next run time in the task logs. {1}", sAttr, messageText.ToString()), 112, m_source);
                        }

                        // Status, messages and StatusTime come from the same entry as the accepted
                        // LastRun, so they are copied only when that LastRun won. StatusTime, when
                        // present, replaces LastRun, and an empty TaskStatus keeps the previous
                        // status.
                        if (lastRunUpdated)
                        {
                            string sStatus = Utils.GetXmlElement(node, "TaskStatus");
                            if (string.IsNullOrEmpty(sStatus) == false)
                            {
                                logger.LastRunStatus = (ActionLogger.TaskStatus)Enum.Parse(typeof(ActionLogger.TaskStatus), sStatus);
                            }
                            logger.LastRunMessage = Utils.GetXmlElement(node, "StatusMessage");
                            string sStatusTime = Utils.GetXmlElement(node, "StatusTime");
                            if (sStatusTime.Length > 0)
                            {
                                logger.LastRun = DateTime.ParseExact(sStatusTime, "yyyy-MM-ddTHH:mm:ss", null);
                            }
                            logger.LastErrorMessage = Utils.GetXmlElement(node, "LogMessage");
                        }

                        // When the Background bit is present, the first email action entry is
                        // merged into the email action logger, which is created first if needed;
                        // otherwise the email logger is removed from this task logger. The element
                        // name is the action's full type name, as SaveLogs writes it.
                        if ((actionTypesToProcess & ScheduledTask.ActionType.Background) != 0)
                        {
                            XmlNode emailNode = node.SelectSingleNode("Actions/QlmUIUtils.ActionEmail");
                            if (emailNode != null)
                            {
                                if (logger.EmailLogger == null)
                                {
                                    // The lines below go through logger.EmailLogger, so they
                                    // depend on that property returning the logger just added.
                                    logger.ActionLoggers.Add(new ActionLogger(new ActionEmail(scheduledTask.Name)));
                                }
                                else
                                {
                                    logger.EmailLogger.Name = scheduledTask.Name;
                                }
                                string sActionLastRun = Utils.GetXmlElement(emailNode, "LastRun");
                                if (string.IsNullOrEmpty(sActionLastRun) == false)
                                {
                                    logger.EmailLogger.LastRun = DateTime.ParseExact(sActionLastRun, "yyyy-MM-ddTHH:mm:ss", null);
                                }
                                string sActionStatus = Utils.GetXmlElement(emailNode, "TaskStatus");
                                if (string.IsNullOrEmpty(sActionStatus) == false)
                                {
                                    logger.EmailLogger.LastRunStatus = (ActionLogger.TaskStatus)Enum.Parse(typeof(ActionLogger.TaskStatus), sActionStatus);
                                }
                                logger.EmailLogger.LastRunMessage = Utils.GetXmlElement(emailNode, "StatusMessage");
                                string sActionStatusTime = Utils.GetXmlElement(emailNode, "StatusTime");
                                if (string.IsNullOrEmpty(sActionStatusTime) == false)
                                {
                                    logger.EmailLogger.LastRun = DateTime.ParseExact(sActionStatusTime, "yyyy-MM-ddTHH:mm:ss", null);
                                }
                                logger.EmailLogger.LastErrorMessage = Utils.GetXmlElement(emailNode, "LogMessage");
                            }
                        }
                        else
                        {
                            logger.DeleteActionLogger(typeof(ActionEmail));
                        }

                        // Same merge for the alert action logger under the UI bit, and the same
                        // removal when that bit is absent.
                        if ((actionTypesToProcess & ScheduledTask.ActionType.UI) != 0)
                        {
                            XmlNode alertNode = node.SelectSingleNode("Actions/QlmUIUtils.ActionAlert");
                            if (alertNode != null)
                            {
                                if (logger.AlertLogger == null)
                                {
                                    logger.ActionLoggers.Add(new ActionLogger(new ActionAlert(scheduledTask.Name)));
                                }
                                else
                                {
                                    logger.AlertLogger.Name = scheduledTask.Name;
                                }
                                string sActionLastRun = Utils.GetXmlElement(alertNode, "LastRun");
                                if (string.IsNullOrEmpty(sActionLastRun) == false)
                                {
                                    logger.AlertLogger.LastRun = DateTime.ParseExact(sActionLastRun, "yyyy-MM-ddTHH:mm:ss", null);
                                }
                                string sActionStatus = Utils.GetXmlElement(alertNode, "TaskStatus");
                                if (string.IsNullOrEmpty(sActionStatus) == false)
                                {
                                    logger.AlertLogger.LastRunStatus = (ActionLogger.TaskStatus)Enum.Parse(typeof(ActionLogger.TaskStatus), sActionStatus);
                                }
                                logger.AlertLogger.LastRunMessage = Utils.GetXmlElement(alertNode, "StatusMessage");
                                string sActionStatusTime = Utils.GetXmlElement(alertNode, "StatusTime");
                                if (string.IsNullOrEmpty(sActionStatusTime) == false)
                                {
                                    logger.AlertLogger.LastRun = DateTime.ParseExact(sActionStatusTime, "yyyy-MM-ddTHH:mm:ss", null);
                                }
                                logger.AlertLogger.LastErrorMessage = Utils.GetXmlElement(alertNode, "LogMessage");
                            }
                        }
                        else
                        {
                            logger.DeleteActionLogger(typeof(ActionAlert));
                        }
                    }
                }
                IsOK = true;
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, "An error occurred while attempting to load the task log file.", 96, m_source);
            }

            return IsOK;
        }

        /// <summary>
        /// All and UI both read the UI log file, with its fallback to the background file; any
        /// other value reads the log LoadLog picks for it. The original value, not UI, then decides
        /// which action loggers are merged or removed.
        /// </summary>
        public bool LoadLogs(ScheduledTask.ActionType actionTypesToProcess)
        {
            if (actionTypesToProcess == ScheduledTask.ActionType.All || actionTypesToProcess == ScheduledTask.ActionType.UI)
            {
                bool result = true;
                XmlDocument uiDoc = LoadLog(ScheduledTask.ActionType.UI);
                return result & LoadLogs(uiDoc, actionTypesToProcess);
            }
            else
            {
                XmlDocument doc = LoadLog(actionTypesToProcess);
                return LoadLogs(doc, actionTypesToProcess);
            }
        }

        /// <summary>
        /// Builds a new list on each read, holding the non-null loggers in task order, so adding to
        /// or removing from the returned list changes no task.
        /// </summary>
        public System.Collections.Generic.List<ScheduledTaskLogger> Loggers
        {
            get
            {
                List<ScheduledTaskLogger> sl = new List<ScheduledTaskLogger>(scheduledTasks.Count);
                foreach (ScheduledTask scheduledTask in this.scheduledTasks)
                {
                    if (scheduledTask.ScheduledTaskLogger != null)
                    {
                        sl.Add(scheduledTask.ScheduledTaskLogger);
                    }
                }
                return sl;
            }
        }

        /// <summary>
        /// Stamps the current time, in the invariant slash format that GetLastRunSpecialTasks
        /// parses, into the LastRunSpecialTasks attribute of the UI log file's /Logs/ScheduledTasks
        /// node. Nothing is written when the file cannot be loaded or the node is missing. Every
        /// error is ignored, so the special tasks can run again on the next pass.
        /// </summary>
        public void SaveSpecialTaskToLogs()
        {
            XmlNode scheduledTasksNode = null;
            string GlobalTimeString;
            DateTime GlobalTime;

            string logFilePath = Path.Combine(TelroNex.UserDir, QlmServerUtils.QlmUtils.m_taskLogsUIFileName);
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(logFilePath);
                scheduledTasksNode = doc.SelectSingleNode("/Logs/ScheduledTasks");
                if (scheduledTasksNode != null)
                {
                    XmlAttribute tempAttribute = scheduledTasksNode.Attributes["LastRunSpecialTasks"];
                    GlobalTime = DateTime.Now;
                    GlobalTimeString = GlobalTime.ToString("yyyy/M/d H:m:s", System.Globalization.CultureInfo.InvariantCulture);
                    if (tempAttribute == null)
                    {
                        Utils.SetXmlAttribute(doc, scheduledTasksNode, "LastRunSpecialTasks", GlobalTimeString);
                    }
                    else
                    {
                        tempAttribute.Value = GlobalTimeString;
                    }
                    doc.Save(logFilePath);
                }
            }
            catch { }
        }


        /// <summary>
        /// Rewrites the whole log file for the given action types. UI and All go to the UI log
        /// file; anything else goes to the background file. Every task must have a ScheduledTaskLogger, because
        /// its fields are read without a null check. Errors are logged and then rethrown to the
        /// caller.
        /// </summary>
        public bool SaveLogs(int nextRunTask, ScheduledTask.ActionType actionTypesToProcess)
        {
            bool IsOK = false;
            string filename = string.Empty;
            if (actionTypesToProcess == ScheduledTask.ActionType.UI || actionTypesToProcess == ScheduledTask.ActionType.All)
            {
                filename = Path.Combine(TelroNex.UserDir, QlmServerUtils.QlmUtils.m_taskLogsUIFileName);
            }
            else
            {
                filename = Path.Combine(TelroNex.UserDir, QlmServerUtils.QlmUtils.m_taskLogsFileName);
            }
            try
            {
                XmlTextWriter strWriter = new XmlTextWriter(filename, Encoding.UTF8);

                strWriter.Formatting = Formatting.Indented;
                strWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
                strWriter.WriteStartElement("Logs");
                // NextRunTask holds the timer interval in seconds, and NextRunTaskTime the moment
                // it ends. With nextRunTask 3600 at 10:00:00, the time written is 11:00:00.
                strWriter.WriteElementString("NextRunTask", nextRunTask.ToString());
                try
                {
                    DateTime tmpTime = DateTime.Now;
                    strWriter.WriteElementString("NextRunTaskTime", tmpTime.AddSeconds(nextRunTask).ToString("yyyy-MM-ddTHH:mm:ss"));
                }
                catch { }
                if (m_LastRunSpecialTasks != DateTime.MinValue)
                {
                    // Written only once the in-memory value has been set, as
                    // ProcessSpecialDailyTasks does.
                    strWriter.WriteElementString("LastRunSpecialTasks", this.LastRunSpecialTasks.ToString("yyyy/M/d H:m:s", System.Globalization.CultureInfo.InvariantCulture));
                }

                foreach (ScheduledTask st in this.scheduledTasks)
                {
                    strWriter.WriteStartElement("Log");
                    strWriter.WriteElementString("taskName", st.Name);
                    // LastRun is written both as LastRun and as StatusTime, and LoadLogs reads
                    // StatusTime back into LastRun, so both carry the same moment. NextRun is what
                    // LoadLogs later compares with the clock to spot missed runs.
                    strWriter.WriteElementString("LastRun", st.ScheduledTaskLogger.LastRun.ToString("yyyy-MM-ddTHH:mm:ss"));
                    strWriter.WriteElementString("TaskStatus", st.ScheduledTaskLogger.LastRunStatus.ToString());
                    strWriter.WriteElementString("StatusMessage", st.ScheduledTaskLogger.LastRunMessage);
                    strWriter.WriteElementString("StatusTime", st.ScheduledTaskLogger.LastRun.ToString("yyyy-MM-ddTHH:mm:ss"));
                    strWriter.WriteElementString("LogMessage", st.ScheduledTaskLogger.LastErrorMessage);
                    strWriter.WriteElementString("ForceRun", st.ScheduledTaskLogger.ForceRunNow.ToString());
                    strWriter.WriteElementString("NextRun", st.ScheduledTaskLogger.NextRunDate.ToString("yyyy-MM-ddTHH:mm:ss"));

                    strWriter.WriteStartElement("Actions");
                    foreach (ActionLogger actionTask in st.ScheduledTaskLogger.ActionLoggers)
                    {
                        bool isAlert = actionTask.LoggerAction is ActionAlert;
                        // Filters action entries by type: UI keeps only alert entries, Background
                        // keeps everything except alerts, and any other value, such as All, keeps
                        // every entry.
                        if (actionTypesToProcess == ScheduledTask.ActionType.UI)
                        {
                            if (!isAlert)
                            {
                                continue;
                            }
                        }

                        if (!(actionTypesToProcess == ScheduledTask.ActionType.Background && isAlert))
                        {
                            // The full type name becomes the element name, which is the name
                            // LoadLogs looks up, for example QlmUIUtils.ActionEmail.
                            strWriter.WriteStartElement(actionTask.LoggerAction.GetType().ToString());
                            strWriter.WriteElementString("LastRun", actionTask.LastRun.ToString("yyyy-MM-ddTHH:mm:ss"));
                            strWriter.WriteElementString("TaskStatus", actionTask.LastRunStatus.ToString());
                            strWriter.WriteElementString("StatusMessage", actionTask.LastRunMessage);
                            strWriter.WriteElementString("StatusTime", actionTask.LastRun.ToString("yyyy-MM-ddTHH:mm:ss"));
                            strWriter.WriteElementString("LogMessage", actionTask.LastErrorMessage);
                            strWriter.WriteEndElement();
                        }
                    }
                    strWriter.WriteEndElement();//End Actions
                    strWriter.WriteEndElement();//End Log
                }

                strWriter.WriteEndElement();//End root

                strWriter.Close();
                IsOK = true;
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, string.Format("An error occurred while attempting to write the task log file '{0}'.", filename), 55, m_source);
                throw ex;
            }
            return IsOK;
        }

        /// <summary>
        /// Collects action loggers whose last status is Failed across all task loggers. Entries
        /// with no run time are skipped, and so are runs older than lastXDays days before now,
        /// unless lastXDays is -1. The list is sorted newest first and, unless maxErrors is -1, cut
        /// to that many entries; maxErrors 0 gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<ActionLogger> FindErrors(bool useAgentAsService, int maxErrors, int lastXDays)
        {
            List<ActionLogger> sl = new List<ActionLogger>();
            DateTime d = DateTime.Now;
            foreach (ScheduledTaskLogger ts in Loggers)
            {
                foreach (ActionLogger au in ts.ActionLoggers)
                {
                    if (au.LastRunStatus == ActionLogger.TaskStatus.Failed)
                    {
                        if (au.LastRun != DateTime.MinValue)
                        {
                            if (lastXDays != -1)
                            {
                                // With lastXDays 7, the cutoff is now minus seven days, and
                                // anything strictly earlier is logged and dropped.
                                if (au.LastRun < d.AddDays(-lastXDays))
                                {
                                    Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task '{0}'. Ignoring error older than '{1}'", ts.ScheduledTask.Name, au.LastRun.ToString()), 135, m_source);
                                    continue;
                                }
                            }
                            sl.Add(au);
                        }
                        else
                        {
                            Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task '{0}'. Ignoring error with MinValue", ts.ScheduledTask.Name), 140, m_source);
                        }
                    }
                }
            }

            Utils.logToEventLog(TelroNex.m_evtLog, string.Format("FindErrors in sl={0}.", sl.Count), 145, m_source);
            // The lambda names its arguments in reverse order, so comparing a to b sorts in
            // descending order: runs at 12:00 and 10:00 come out with 12:00 first.
            sl.Sort((ActionLogger b, ActionLogger a) => a.LastRun.CompareTo(b.LastRun));
            if (maxErrors != -1 && sl.Count > maxErrors)
            {
                sl = sl.Take(maxErrors).ToList();
            }
            return sl;
        }

        /// <summary>
        /// Returns the first task whose name matches case-insensitively, or null when none does; a
        /// failure during the scan is logged and also gives null.
        /// </summary>
        public ScheduledTask FindScheduledTask(string taskName)
        {
            ScheduledTask foundTask = null;

            try
            {
                foreach (ScheduledTask task in scheduledTasks)
                {
                    if (String.Compare(task.Name, taskName, true) == 0)
                    {
                        foundTask = task;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, string.Format("An error occurred while attempting to find {0} scheduled task.", taskName), 20, m_source);
            }
            return foundTask;
        }

        /// <summary>
        /// Round-trips the file through XmlDocument. A file that is not well-formed XML throws to
        /// the caller before anything is written, and a readable one is saved back in place.
        /// </summary>
        public void ValidateFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            doc.Save(filename);
        }
        /// <summary>
        /// Converts RunEvery into one interval of the task's unit; RunEvery 6 with Hours gives six
        /// hours. A unit outside Days, Hours and Minutes keeps the 30-second retry.
        /// CalculateNextRuntime adds the result to LastRun.
        /// </summary>
        public TimeSpan CalculateNextIteration(ScheduledTask scheduledTask)
        {
            TimeSpan nextIteration = new TimeSpan(0, 0, 30);//Try again in 30 seconds if we cannot calculate the next interval

            switch (scheduledTask.RunTimeUnit)
            {
                case ScheduledTask.RunUnits.Days:
                    nextIteration = new TimeSpan(scheduledTask.RunEvery, 0, 0, 0);
                    break;
                case ScheduledTask.RunUnits.Hours:
                    nextIteration = new TimeSpan(0, scheduledTask.RunEvery, 0, 0);
                    break;
                case ScheduledTask.RunUnits.Minutes:
                    nextIteration = new TimeSpan(0, 0, scheduledTask.RunEvery, 0);
                    break;
            }

            return nextIteration;
        }

        /// <summary>
        /// Writes into nextTask the whole seconds from now until the earliest NextRunDate of all
        /// tasks, ignoring the value passed in; st is consulted only when the list is empty. For
        /// example, now 10:00:00 and earliest 10:05:20 gives 320. A result of zero or less, meaning
        /// a task is already due, becomes 30. With no tasks and no st the span runs to
        /// DateTime.MaxValue, which ProcessScheduledTasks caps at one day.
        /// </summary>
        public void CalculateNextTimerInterval(DateTime now, ScheduledTask st, ref long nextTask)
        {
            DateTime soonestTask = DateTime.MaxValue;

            if (this.scheduledTasks.Count == 0 && st != null)
            {
                soonestTask = st.ScheduledTaskLogger.NextRunDate;
            }
            else
            {
                foreach (ScheduledTask task in scheduledTasks)
                {
                    if (task.ScheduledTaskLogger.NextRunDate < soonestTask)
                    {
                        soonestTask = task.ScheduledTaskLogger.NextRunDate;
                    }
                }
            }
            TimeSpan tsFromNextEvent = soonestTask.Subtract(now);

            nextTask = (long)tsFromNextEvent.TotalSeconds;

            if (nextTask <= 0)
            {
                nextTask = 30;
            }
        }

        /// <summary>
        /// Sets ScheduledTaskLogger.NextRunDate and then refreshes nextTask from the soonest NextRunDate across all
        /// tasks. ForceStartTime applies only to hourly and minute tasks; for those the task
        /// recalculates its own schedule. A task that has never run is scheduled from StartingOn
        /// and StartingAt. Any other task is scheduled at LastRun plus one interval.
        /// </summary>
        public void CalculateNextRuntime(ScheduledTask scheduledTask, DateTime now, bool forceStartTimeJustRan, ref long nextTask)
        {
            try
            {
                // ForceStartTime with Hours or Minutes hands scheduling to the task's own
                // ComputeNextRunDate, and the explanatory text it produces is discarded.
                if (scheduledTask.ForceStartTime == true && scheduledTask.RunTimeUnit != ScheduledTask.RunUnits.Days)
                {
                    StringBuilder messageText = new StringBuilder();
                    scheduledTask.ComputeNextRunDate(now, messageText);
                }
                else if (scheduledTask.ScheduledTaskLogger.LastRun == DateTime.MinValue)
                {
                    DateTime startingOn = scheduledTask.StartingOn;
                    DateTime startingAt = scheduledTask.StartingAt;
                    // A start date after today schedules the first run on that date at
                    // StartingAt's hour and minute, with seconds dropped. For StartingAt 14:30,
                    // the run is at 14:30 on the StartingOn date.
                    if (startingOn.Date > now.Date)
                    {
                        scheduledTask.ScheduledTaskLogger.NextRunDate = new DateTime(startingOn.Year, startingOn.Month, startingOn.Day, startingAt.Hour, startingAt.Minute, 0);
                    }
                    else if (scheduledTask.RunTimeUnit == ScheduledTask.RunUnits.Days)
                    {
                        // For a daily task whose time of day has already passed today, the first
                        // run is set at StartingAt's minute in the next hour: now 15:10 and
                        // StartingAt 14:30 give 16:30 today. Otherwise it is today at StartingAt,
                        // for example 14:30 when now is 09:00.
                        if (now.Hour > startingAt.Hour || (now.Hour == startingAt.Hour && now.Minute > startingAt.Minute))
                        {
                            scheduledTask.ScheduledTaskLogger.NextRunDate = new DateTime(now.Year, now.Month, now.Day, now.Hour + 1, startingAt.Minute, 0);
                        }
                        else
                        {
                            scheduledTask.ScheduledTaskLogger.NextRunDate = new DateTime(now.Year, now.Month, now.Day, startingAt.Hour, startingAt.Minute, 0);
                        }
                    }
                    else if (scheduledTask.RunTimeUnit == ScheduledTask.RunUnits.Hours)
                    {
                        // An hourly task past StartingAt's minute moves to that minute in the next
                        // hour: now 15:40 with minute 30 gives 16:30. Otherwise it uses
                        // StartingAt's full hour and minute today, which can be earlier than now;
                        // CalculateNextTimerInterval then turns the negative wait into 30 seconds.
                        if (now.Minute > startingAt.Minute)
                        {
                            scheduledTask.ScheduledTaskLogger.NextRunDate = new DateTime(now.Year, now.Month, now.Day, now.Hour + 1, startingAt.Minute, 0);
                        }
                        else
                        {
                            scheduledTask.ScheduledTaskLogger.NextRunDate = new DateTime(now.Year, now.Month, now.Day, startingAt.Hour, startingAt.Minute, 0);
                        }
                    }
                    else if (scheduledTask.RunTimeUnit == ScheduledTask.RunUnits.Minutes)
                    {
                        // A minute task starts at the top of the next minute: 15:20:45 gives
                        // 15:21:00.
                        scheduledTask.ScheduledTaskLogger.NextRunDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute + 1, 0);
                    }
                }
                else
                {
                    // A task that has run is due one interval after its last run: LastRun 08:00
                    // with RunEvery 2 and Hours gives 10:00, which may already be past if the task
                    // ran late.
                    TimeSpan nextIteration = CalculateNextIteration(scheduledTask);
                    scheduledTask.ScheduledTaskLogger.NextRunDate = scheduledTask.ScheduledTaskLogger.LastRun.Add(nextIteration);
                }

                Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task {0} will next run at {1}", scheduledTask.Name, scheduledTask.ScheduledTaskLogger.NextRunDate.ToString("yyyy-MM-ddTHH:mm:ss")), 119, m_source);

                // nextTask is recomputed across every task after each update, so after the last
                // task is processed it holds the wait until the soonest one.
                CalculateNextTimerInterval(now, scheduledTask, ref nextTask);

                Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task {0}: next timer interval is {1} seconds ({2})", scheduledTask.Name, nextTask, now.AddSeconds(nextTask).ToString("yyyy-MM-ddTHH:mm:ss")), 120, m_source);
            }
            catch (Exception ex)
            {
                // An exception, such as a task without a logger, is logged and leaves nextTask as
                // it was.
                Utils.logToEventLog(TelroNex.m_evtLog, ex, string.Format("An error occurred while attempting to calculate the runtime for task {0}", scheduledTask.Name), 60, m_source);
            }
        }

        /// <summary>
        /// Returns the simulated time when one is set, otherwise the clock. ProcessScheduledTasks
        /// reads it once per task, so each task is judged at its own moment.
        /// </summary>
        public DateTime CurrentTime
        {
            get
            {
                if (SimulatedTime != DateTime.MinValue)
                {
                    return SimulatedTime;
                }
                return DateTime.Now;
            }
        }

        public DateTime SimulatedTime
        {
            get { return m_simulatedTime; }
            set { m_simulatedTime = value; }
        }

        public DateTime LastRunSpecialTasks
        {
            get { return m_LastRunSpecialTasks; }
            set { m_LastRunSpecialTasks = value; }
        }
        /// <summary>
        /// Lazily creates and loads the profile manager, and reloads an existing one whose profile
        /// list is empty, so a manager that found no profiles tries again on the next call. It
        /// never returns null.
        /// </summary>
        private WebServiceProfileMgr GetWSPmgr()
        {
            if (m_webServiceProfileMgr == null)
            {
                m_webServiceProfileMgr = new WebServiceProfileMgr();
                m_webServiceProfileMgr.Load();
            }
            else if (m_webServiceProfileMgr.WebServiceProfiles.Count == 0)
            {
                m_webServiceProfileMgr.Load();
            }
            return m_webServiceProfileMgr;
        }

        /// <summary>
        /// One scheduling pass for the given action types. None returns at once and leaves
        /// nextRunTask unchanged, and Background first runs the once-a-day special tasks. The run
        /// log is reloaded on every pass; if that fails, nothing is evaluated and nextRunTask is
        /// left as it was. Otherwise each due task runs, next run times are recomputed, and
        /// nextRunTask receives the seconds until the soonest task, capped at one day. The log is
        /// saved only when something ran or a first-run time was backdated.
        /// </summary>
        public void ProcessScheduledTasks(BackgroundWorker worker, ScheduledTask.ActionType actionTypesToProcess, ref int nextRunTask)
        {
            if (actionTypesToProcess == ScheduledTask.ActionType.None)
            {
                //Nothing to process
                return;
            }
            string filename = Path.Combine(TelroNex.UserDir, QlmServerUtils.QlmUtils.m_taskLogsFileName);
            // A fresh GUID tags the entry and exit log lines, so the two lines of one pass can be
            // matched.
            Guid isch_ProcessScheduledTasksGuid = Guid.NewGuid();
            string isch_ProcessScheduledTasksGuidString;
            isch_ProcessScheduledTasksGuidString = isch_ProcessScheduledTasksGuid.ToString();

            if (actionTypesToProcess == ScheduledTask.ActionType.Background)
            {
                ProcessSpecialDailyTasks();
            }

            Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Entering ProcessScheduledTasks token: {0}.", isch_ProcessScheduledTasksGuidString), 60, m_source);

            bool tasksRun;
            string reason = null;

            // 86,400 seconds. It is the starting wait, normally replaced by the first
            // CalculateNextRuntime call, and the ceiling applied to nextRunTask at the end.
            const int MAX_SECONDS_IN_DAY = 60 * 60 * 24;
            long nextTask = MAX_SECONDS_IN_DAY;

            if (LoadLogs(actionTypesToProcess))
            {
                Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Environment - Process scheduled tasks. Loaded {0}.", scheduledTasks.Count), 65, m_source);
                tasksRun = false;
                foreach (ScheduledTask task in this.scheduledTasks)
                {
                    DateTime now = CurrentTime;

                    // Applied before any check, so a minute interval below 5 on a hosted profile
                    // is already raised when the elapsed time is compared.
                    ApplyHostedMinimumInterval(task);

                    Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Environment - Process scheduled task {0}. Last run {1}.", task.Name, task.ScheduledTaskLogger.LastRun.ToString("yyyy-MM-ddTHH:mm:ss")), 70, m_source);

                    // Disabled tasks, tasks without actions and tasks with no action of the
                    // requested kind are skipped without recomputing their next run. Their stored
                    // NextRunDate still counts when other tasks compute the timer interval.
                    if (task.Enabled == false || task.Actions.Count == 0)
                    {
                        continue;
                    }

                    if (actionTypesToProcess == ScheduledTask.ActionType.UI && task.ContainsUIActions == false)
                    {
                        continue;
                    }
                    if (actionTypesToProcess == ScheduledTask.ActionType.Background && task.ContainsBackgroundActions == false)
                    {
                        continue;
                    }

                    bool forceStartTimeJustRan = false;
                    switch (task.RunTimeUnit)
                    {
                        case ScheduledTask.RunUnits.Days:
                            {
                                // A task that never ran has LastRun MinValue, so ts.Days is huge
                                // and the day test passes, leaving CheckStartCriteria to decide.
                                // For example, RunEvery 1 and a last run 26 hours ago give ts.Days
                                // 1, which meets the interval.
                                TimeSpan ts = now.Subtract(task.ScheduledTaskLogger.LastRun);
                                bool inTimeWindow = task.CheckForceStartTimeCriteria(now, out reason);

                                if (inTimeWindow)
                                {
                                    Utils.logToEventLog(TelroNex.m_evtLog, reason, 116, m_source);
                                }
                                else
                                {
                                    Utils.logToEventLog(TelroNex.m_evtLog, reason, 117, m_source);
                                }

                                // The non-short-circuit '|' means inTimeWindow alone is enough to
                                // reach CheckStartCriteria, whatever the day count or ForceRun
                                // say. The day count only matters when the task is outside its
                                // action-type time window.
                                if ((ts.Days >= task.RunEvery || task.ScheduledTaskLogger.ForceRunNow) | inTimeWindow)
                                {
                                    // CheckStartCriteria gets true for both flags here. A false
                                    // answer means the start time has not come yet, and the task
                                    // is still rescheduled below.
                                    if (task.CheckStartCriteria(now, true, true))
                                    {
                                        ProcessScheduledTask(worker, task, actionTypesToProcess);
                                        tasksRun = true;
                                    }
                                    else
                                    {
                                        Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task {0} is set to run at {1}, which has not arrived yet.", task.Name, task.StartingAt), 115, m_source);
                                    }
                                }
                                else
                                {
                                    Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task {0} will not run on day {1}.", task.Name, ts.Days), 71, m_source);
                                }
                                // inTimeWindow is passed as forceStartTimeJustRan. Whether the
                                // task ran or not, this branch refreshes NextRunDate and nextTask.
                                CalculateNextRuntime(task, now, inTimeWindow, ref nextTask);
                                continue;
                            }
                        case ScheduledTask.RunUnits.Hours:
                            {
                                // A never-run hourly task whose StartingAt hour and minute has
                                // already come today gets LastRun backdated by one interval, so
                                // the elapsed-hours test passes now. RunEvery 3, StartingAt 09:00
                                // and now 10:15 give LastRun 07:15 and 3 elapsed hours. tasksRun
                                // is set so this LastRun is saved even if nothing runs. Before the
                                // start time, LastRun stays MinValue, the elapsed test still
                                // passes, and CheckStartCriteria decides with
                                // forceStartTimeJustRan false.
                                if (task.ScheduledTaskLogger.LastRun == DateTime.MinValue)
                                {
                                    TimeSpan sinceStart = DateTime.Now.Subtract(new DateTime(now.Year, now.Month, now.Day, task.StartingAt.Hour, task.StartingAt.Minute, 0));
                                    if ((long)sinceStart.TotalMinutes >= 0)
                                    {
                                        task.ScheduledTaskLogger.LastRun = now.Subtract(new TimeSpan(0, task.RunEvery, 0, 0));
                                        tasksRun = true;
                                        forceStartTimeJustRan = true;
                                    }
                                }
                                TimeSpan ts = now.Subtract(task.ScheduledTaskLogger.LastRun);
                                // ForceRunNow bypasses the elapsed-hours test; CheckStartCriteria
                                // still has the final say.
                                if (ts.TotalHours >= task.RunEvery || task.ScheduledTaskLogger.ForceRunNow)
                                {
                                    if (task.CheckStartCriteria(now, forceStartTimeJustRan, true))
                                    {
                                        ProcessScheduledTask(worker, task, actionTypesToProcess);
                                        tasksRun = true;
                                    }
                                }
                                else
                                {
                                    Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task {0} will not run after {1} hours.", task.Name, ts.TotalHours), 72, m_source);
                                }

                                CalculateNextRuntime(task, now, false, ref nextTask);
                                continue;
                            }
                        case ScheduledTask.RunUnits.Minutes:
                            {
                                // A never-run minute task is always backdated by one interval,
                                // with no StartingAt check, so the first pass treats it as due:
                                // RunEvery 5 at 10:00 gives LastRun 09:55. tasksRun makes the
                                // backdated value persist.
                                if (task.ScheduledTaskLogger.LastRun == DateTime.MinValue)
                                {
                                    task.ScheduledTaskLogger.LastRun = now.Subtract(new TimeSpan(0, 0, task.RunEvery, 0));
                                    tasksRun = true;
                                    forceStartTimeJustRan = true;
                                }
                                TimeSpan ts = now.Subtract(task.ScheduledTaskLogger.LastRun);
                                if (ts.TotalMinutes >= task.RunEvery || task.ScheduledTaskLogger.ForceRunNow)
                                {
                                    // Both flags follow forceStartTimeJustRan, so they are true
                                    // only on the pass that backdated LastRun.
                                    if (task.CheckStartCriteria(now, forceStartTimeJustRan, forceStartTimeJustRan))
                                    {
                                        ProcessScheduledTask(worker, task, actionTypesToProcess);
                                        tasksRun = true;
                                    }
                                }
                                else
                                {
                                    Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Task {0} will not run after {1} minutes.", task.Name, ts.TotalMinutes), 73, m_source);
                                }

                                CalculateNextRuntime(task, now, false, ref nextTask);
                                continue;
                            }
                        // A RunTimeUnit outside the three known units is skipped and never
                        // rescheduled.
                        default:
                            continue;
                    }
                }
                // Caps the wait at one day: a soonest task 90,000 seconds away gives 86,400, so
                // the int conversion below stays in range.
                if (nextTask > MAX_SECONDS_IN_DAY)
                {
                    nextRunTask = MAX_SECONDS_IN_DAY;
                }
                else
                {
                    nextRunTask = (int)nextTask;
                }
                // The log is rewritten only when a task ran or a first run was backdated; that
                // write also stores the new nextRunTask.
                if (tasksRun)
                {
                    SaveLogs(nextRunTask, actionTypesToProcess);
                }
            }

            Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Leaving ProcessScheduledTasks token: {0}.", isch_ProcessScheduledTasksGuidString), 61, m_source);

        }
        /// <summary>
        /// For an enabled task whose profile URL IsBratelorHostedServer reports, raises a minute
        /// interval below 5 to 5 in memory. RunEvery 2 becomes 5, while 10, or any Hours or Days
        /// task, is untouched. The change reaches the task file only if Save runs later. A profile
        /// that cannot be found leaves the task as it is, and errors are logged.
        /// </summary>
        private void ApplyHostedMinimumInterval(ScheduledTask task)
        {
            try
            {
                if (task == null || task.Enabled == false)
                {
                    return;
                }
                WebServiceProfileMgr webServiceProfileMgr = GetWSPmgr();
                if (webServiceProfileMgr == null)
                {
                    return;
                }
                WebServiceProfile webServiceProfile = webServiceProfileMgr.Find(task.WebServiceProfile);
                if (webServiceProfile == null)
                {
                    return;
                }
                if (QlmLicense.IsBratelorHostedServer(webServiceProfile.Url))
                {
                    if (task.RunTimeUnit == ScheduledTask.RunUnits.Minutes && task.RunEvery < 5)
                    {
                        task.RunEvery = 5;
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, "An error occurred while attempting to read the message service for notes.example.", 150, m_source);
            }
        }
        /// <summary>
        /// Matches actions to the requested type with plain equality, not bit tests. Alerts run for
        /// UI and All; email, maintenance-plan and webhook actions run for Background and All. Any
        /// other action type, or any other requested value, is skipped.
        /// </summary>
        private bool CheckTask(Action action, ScheduledTask.ActionType actionType)
        {
            if (action is ActionAlert)
            {
                if (actionType == ScheduledTask.ActionType.UI || actionType == ScheduledTask.ActionType.All)
                {
                    return true;
                }
            }
            if (action is ActionEmail)
            {
                if (actionType == ScheduledTask.ActionType.Background || actionType == ScheduledTask.ActionType.All)
                {
                    return true;
                }
            }
            if (action is ActionClearMaintenancePlan)
            {
                if (actionType == ScheduledTask.ActionType.Background || actionType == ScheduledTask.ActionType.All)
                {
                    return true;
                }
            }
            if (action is ActionWebhook)
            {
                if (actionType == ScheduledTask.ActionType.Background || actionType == ScheduledTask.ActionType.All)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Copies the profile's two keys and URL into a new client, then applies the shared proxy
        /// settings and the profile's credentials, so each call goes to that profile's server.
        /// </summary>
        private AdminLicenseClient CreateAdminLicenseClient(WebServiceProfile webServiceProfile)
        {
            AdminLicenseClient client = new AdminLicenseClient();
            client.CommunicationEncryptionKey = webServiceProfile.CommunicationEncryptionKey;
            client.AdminEncryptionKey = webServiceProfile.AdminEncryptionKey;
            client.DefaultWebServiceUrl = webServiceProfile.Url;
            QlmDataConnection.SetupProxyServer(client, QlmLicenseLib.QlmProxyData.proxyData, webServiceProfile.WSCredentials);
            return client;
        }
        /// <summary>
        /// Runs at most once per 24 hours, measured from the stamp GetLastRunSpecialTasks reads
        /// from the log. It records the start in LastRunSpecialTasks. Then, for each enabled
        /// profile that answers PingEx with a server date, it sends a special-task request built by
        /// GetSpecialTaskQuery and logs the response as information or as an error. The stamp is
        /// saved only after all profiles are done, so an exception part way through is logged and
        /// the work is tried again on a later pass.
        /// </summary>
        private void ProcessSpecialDailyTasks()
        {
            TimeSpan sinceLastRun;
            WebServiceProfileMgr webServiceProfileMgr;
            int profileIndex;
            string serverInfo = null;
            DateTime serverDate = DateTime.MinValue;
            string query;
            string response = null;
            string header;

            if (m_SkipSpecialDailyTasks)
            {
                return;
            }
            try
            {
                DateTime lastRun = GetLastRunSpecialTasks(ScheduledTask.ActionType.Background);
                sinceLastRun = DateTime.Now.Subtract(lastRun);
                // No stored stamp gives MinValue, so the gap is far beyond 24 hours and the tasks
                // run.
                if (sinceLastRun.TotalHours >= 24d)
                {
                    LastRunSpecialTasks = DateTime.Now;
                    webServiceProfileMgr = GetWSPmgr();
                    profileIndex = 0;
                    foreach (WebServiceProfile webServiceProfile in webServiceProfileMgr.WebServiceProfiles)
                    {
                        profileIndex++;
                        if (webServiceProfile.Enabled)
                        {
                            AdminLicenseClient client = CreateAdminLicenseClient(webServiceProfile);
                            if (client.PingEx(webServiceProfile.Url, out serverInfo, out serverDate))
                            {
                                // A MinValue server date is treated as an unusable ping, and the
                                // profile is skipped.
                                if (serverDate != DateTime.MinValue)
                                {
                                    serverInfo = string.Empty;
                                    query = GetSpecialTaskQuery(webServiceProfile);
                                    // The header gives the profile's position and its configured
                                    // day count, for example "Profile 'Main' (2 of 3, 30 days): "
                                    // before the server's response.
                                    header = string.Format("Profile '{0}' ({1} of {2}, {3} days): ", webServiceProfile.Name, profileIndex, webServiceProfileMgr.WebServiceProfiles.Count, webServiceProfile.SpecialTasksDays);
                                    if (client.ProcessSpecialTask(string.Empty, query, ref response))
                                    {
                                        Utils.logToEventLog(TelroNex.m_evtLog, header + response, 76, m_source);
                                    }
                                    else
                                    {
                                        Utils.logErrorToEventLog(TelroNex.m_evtLog, string.Format("{0}{1}", header, response), 86, m_source);
                                    }
                                }
                            }
                        }
                    }
                    SaveSpecialTaskToLogs();
                }
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, "An error occurred while attempting to process the special daily tasks.", 80, m_source);
            }
        }
        /// <summary>
        /// When SpecialTasksDays is 0 or more, builds through FormatSql a
        /// LastAccessedDate-less-than condition on a cutoff that many days before now, written in
        /// the profile's SQL date format. A value of 30 gives a cutoff 30 days ago, and 0 gives the
        /// current time. A value below 0, or any error, gives an empty string, which
        /// ProcessSpecialTask then receives as the query.
        /// </summary>
        private string GetSpecialTaskQuery(WebServiceProfile webServiceProfile)
        {
            if (webServiceProfile.SpecialTasksDays > -1)
            {
                try
                {
                    QlmServerUtils.IsQueriesMgr queriesMgr = new QlmServerUtils.IsQueriesMgr();
                    queriesMgr.InitializeSqlSettings(webServiceProfile.DbEngine, webServiceProfile.SQLSettings.sqlDateTimeFormat);
                    DateTime date = DateTime.Now;
                    date = date.Subtract(new TimeSpan(webServiceProfile.SpecialTasksDays, 0, 0, 0));
                    string sDate = date.ToString(queriesMgr.sqlSettings.sqlDateTimeFormat);
                    return queriesMgr.FormatSql(DbUtils.SqlDateType, "LastAccessedDate", "<", sDate);
                }
                catch (Exception ex)
                {
                    Utils.logToEventLog(TelroNex.m_evtLog, ex, "An error occurred while attempting to build the special task query.", 30, m_source);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Runs those of a task's actions that CheckTask allows for actionType. It finds the task's
        /// profile, loads the queries stored in that profile's database, looks up the query the
        /// task names, and gives each action the last run time converted to UTC. A query that
        /// cannot be found is recorded on the task logger as Failed, stamped with the current time;
        /// a profile that cannot be found records nothing. ForceRunNow is cleared on every path
        /// that does not throw, so a forced run happens once.
        /// </summary>
        public bool ProcessScheduledTask(BackgroundWorker worker, ScheduledTask scheduledTask, ScheduledTask.ActionType actionType)
        {
            bool result = false;
            try
            {
                Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Processing scheduled task {0} (query {1}).", scheduledTask.Name, scheduledTask.Query), 45, m_source);
                string statusMessage = string.Empty;
                QlmServerUtils.WebServiceProfileMgr webServiceProfileMgr;
                webServiceProfileMgr = GetWSPmgr();
                if (webServiceProfileMgr != null)
                {
                    QlmServerUtils.WebServiceProfile webServiceProfile = webServiceProfileMgr.Find(scheduledTask.WebServiceProfile);
                    if (webServiceProfile != null)
                    {
                        QlmServerUtils.IsQueriesMgr queriesMgr = new QlmServerUtils.IsQueriesMgr(new QlmServerHelper.QlmContext(webServiceProfile.DBConnectionString));

                        queriesMgr.LoadQueriesFromDb(out statusMessage);
                        if (queriesMgr != null)
                        {
                            queriesMgr.InitializeSqlSettings(webServiceProfile.DbEngine, webServiceProfile.SQLSettings.sqlDateTimeFormat);
                            QlmServerUtils.IsQuery query = queriesMgr.GetQuery(scheduledTask.Query);
                            if (query != null)
                            {
                                // A task with no recorded run gets the current time, so ParseSql
                                // and the actions receive a real timestamp rather than
                                // DateTime.MinValue.
                                if (scheduledTask.ScheduledTaskLogger.LastRun == DateTime.MinValue)
                                {
                                    scheduledTask.ScheduledTaskLogger.LastRun = DateTime.Now;
                                }
                                DateTime lastRun = scheduledTask.ScheduledTaskLogger.LastRun;
                                DateTime lastRunGmt = lastRun.ToUniversalTime();
                                // sSource is the query text after ParseSql and is used here only
                                // in log lines; the actions receive the query object and the UTC
                                // time themselves.
                                string sSource = queriesMgr.ParseSql(query.Sql, lastRunGmt);
                                foreach (Action action in scheduledTask.Actions)
                                {
                                    if (CheckTask(action, actionType) == true)
                                    {
                                        Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Processing scheduled task {0} (using source {1}, query profile {2}).", scheduledTask.Name, sSource, webServiceProfile.Name), 50, m_source);

                                        result &= action.Execute(worker, scheduledTask, webServiceProfile, query, lastRunGmt);
                                    }
                                    else
                                    {
                                        Utils.logToEventLog(TelroNex.m_evtLog, string.Format("Processing scheduled task {0} (using source {1}, query profile {2}) - skipping action type {3} ({4}).", scheduledTask.Name, sSource, webServiceProfile.Name, action.GetType().ToString(), actionType.ToString()), 51, m_source);
                                    }
                                }
                            }
                            else
                            {
                                statusMessage = string.Format("Error while reading query '{1}' for task '{0}'.", scheduledTask.Name, scheduledTask.Query);
                                Utils.logErrorToEventLog(TelroNex.m_evtLog, statusMessage, 35, m_source);
                                scheduledTask.ScheduledTaskLogger.LastRun = DateTime.Now;
                                scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.LastRun;
                                scheduledTask.ScheduledTaskLogger.LastRunMessage = statusMessage;
                                scheduledTask.ScheduledTaskLogger.LastErrorMessage = statusMessage;
                                scheduledTask.ScheduledTaskLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
                            }
                        }
                        else
                        {
                            statusMessage = string.Format("Error while attempting to get a sql connection for task '{0}'.", scheduledTask.Name);
                            Utils.logErrorToEventLog(TelroNex.m_evtLog, statusMessage, 25, m_source);
                            scheduledTask.ScheduledTaskLogger.LastRun = DateTime.Now;
                            scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.LastRun;
                            scheduledTask.ScheduledTaskLogger.LastErrorMessage = statusMessage;
                            scheduledTask.ScheduledTaskLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
                        }
                    }
                }
                else
                {
                    statusMessage = string.Format("Error while attempting to retrieve the web service profile for task '{0}'.", scheduledTask.Name);
                    Utils.logErrorToEventLog(TelroNex.m_evtLog, statusMessage, 30, m_source);
                    scheduledTask.ScheduledTaskLogger.LastRun = DateTime.Now;
                    scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.LastRun;
                    scheduledTask.ScheduledTaskLogger.LastErrorMessage = statusMessage;
                    scheduledTask.ScheduledTaskLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
                }

                scheduledTask.ScheduledTaskLogger.ForceRunNow = false;
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, string.Format("An error occurred while attempting to process scheduled task '{0}'", scheduledTask.Name), 20, m_source);
            }

            return result;
        }

        /// <summary>
        /// Copies into the target task file each task from the source file whose name the target
        /// lacks, compared case-insensitively; tasks already in the target are left untouched. Both
        /// files must exist. Each Load also reads the run logs and may rewrite its file when it
        /// copies run times. The target is saved, with a backup, only when something was added. The
        /// result is true whenever no exception occurred, even if nothing changed.
        /// </summary>
        public static bool MergeTasks(string srcTaskFile, string tgtTaskFile)
        {
            bool result = false;

            try
            {
                if (File.Exists(srcTaskFile) == false || File.Exists(tgtTaskFile) == false)
                {
                    return false;
                }

                ScheduledTasksMgr stmSrc = new ScheduledTasksMgr(null);
                stmSrc.Load(srcTaskFile, ScheduledTask.ActionType.All);
                ScheduledTasksMgr stmTgt = new ScheduledTasksMgr(null);
                stmTgt.Load(tgtTaskFile, ScheduledTask.ActionType.All);

                bool tasksChanged = false;

                //Search for tasks to insert in our curr list       
                foreach (ScheduledTask task in stmSrc.scheduledTasks)
                {
                    if (stmTgt.TaskExists(task.Name) == false)
                    {
                        stmTgt.scheduledTasks.Add(task);
                        tasksChanged = true;

                    }

                }

                if (tasksChanged == true)
                {
                    stmTgt.Save(tgtTaskFile, true);
                }
                result = true;
            }
            catch (Exception ex)
            {
                Utils.logToEventLog(TelroNex.m_evtLog, ex, string.Format("An error occurred while attempting to merge task files '{0}' and '{1}'", srcTaskFile, tgtTaskFile), 255, m_source);
            }

            return result;
        }

        /// <summary>
        /// For each task whose profile URL IsDemoLicenseServer reports, stores newLicenseServer as
        /// the task's WebHookUrl; tasks whose profile cannot be found are skipped. When any task
        /// changed, the whole list is saved, with a backup, to the task file in the user directory.
        /// </summary>
        public void UpdateDemoLicenseServer(string newLicenseServer)
        {
            QlmServerUtils.WebServiceProfileMgr webServiceProfileMgr = GetWSPmgr();
            bool tasksChanged = false;

            foreach (ScheduledTask task in scheduledTasks)
            {
                QlmServerUtils.WebServiceProfile webServiceProfile = webServiceProfileMgr.Find(task.WebServiceProfile);
                if (webServiceProfile != null)
                {
                    if (QlmServerUtils.QlmApp.IsDemoLicenseServer(webServiceProfile.Url))
                    {
                        task.WebHookUrl = newLicenseServer;
                        tasksChanged = true;
                    }
                }

            }

            if (tasksChanged == true)
            {
                string taskFile = Path.Combine(TelroNex.UserDir, QlmServerUtils.QlmUtils.m_taskFileName);
                Save(taskFile, true);
            }
        }
    }
}
