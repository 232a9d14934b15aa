/*
 * Runs a scheduled task's query against the license server and raises an alert for the rows it
 * returns. Execute calls Process first, and calls LaunchAlert only when Process succeeds. Process
 * pings the server, fetches the query results as an XML data set and records success or failure on
 * both the task's logger and its alert logger. LaunchAlert fills the alert message from each
 * returned row, up to five rows, writes it to the event log and reports progress for each row.
 * Save writes the message as XML, and Clone copies the name and message.
 */
using System;
using System.ComponentModel;

namespace QlmUIUtils
{
    public class ActionAlert : Action
    {
        /// <summary>
        /// Holds the alert text that may contain variables; LaunchAlert fills them from each row,
        /// and Save and Clone read it through Message.
        /// </summary>
        private string message;
        private const string THIS_MODULE = "ActionAlert";

        public ActionAlert()
            : base()
        {
        }

        public ActionAlert(string name)
            : base(name)
        {
        }

        public ActionAlert(string name, string message)
            : base(name)
        {
            this.name = name;
            this.message = message;
        }

        public override object Clone()
        {
            return new ActionAlert(this.Name, this.Message);
        }

        /// <summary>
        /// Writes the element alert holding the element message; WriteFullEndElement emits explicit
        /// closing tags even when the message is empty.
        /// </summary>
        public override void Save(System.Xml.XmlTextWriter xwriter)
        {
            xwriter.WriteStartElement("alert");
            xwriter.WriteStartElement("message");
            xwriter.WriteString(this.Message);
            xwriter.WriteFullEndElement();
            xwriter.WriteFullEndElement();
        }

        /// <summary>
        /// Returns true only when the ping succeeds with a real server time and ParseResults
        /// accepts the server's reply; dataSet then holds the results as XML. dataSet is cleared
        /// first, so a failed ping leaves it empty.
        /// </summary>
        public bool Process(QlmServerUtils.WebServiceProfile wsp, ScheduledTask scheduledTask,
            QlmServerUtils.IsQuery query, DateTime lastRunUtc, ref string dataSet)
        {
            var bResults = false;
            dataSet = string.Empty;
            try
            {
                // The keys and the proxy come from the profile and must be set before any call to
                // the server.
                var lic = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                lic.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
                lic.AdminEncryptionKey = wsp.AdminEncryptionKey;
                QlmDataConnection.SetupProxyServer(lic, QlmLicenseLib.QlmProxyData.proxyData, wsp.WSCredentials);
                // Taken once, so every logger field set in this run gets the same timestamp.
                var now = DateTime.Now;
                // A server time of DateTime.MinValue counts as failure even when the ping reports
                // success.
                if (lic.PingEx(wsp.ActiveUrl, out string errMsg, out DateTime currentServerTime) && currentServerTime != DateTime.MinValue)
                {
                    errMsg = string.Empty;
                    // ensure table is set to default if not defined.
                    var dsTable = query.Table;
                    // The check ignores case, so both an empty table and "<default>" map to
                    // qryLicenseInfo.
                    if (string.IsNullOrEmpty(dsTable) || string.Compare(dsTable, "<Default>", true) == 0)
                        dsTable = "qryLicenseInfo";
                    var isQHandler = new QlmServerUtils.IsQueriesMgr();
                    // The engine and date format must be set before ParseSql, which receives the
                    // last run time along with the query text.
                    isQHandler.InitializeSqlSettings(wsp.DbEngine, wsp.SQLSettings.sqlDateTimeFormat);
                    var sql = isQHandler.ParseSql(query.Sql, lastRunUtc);
                    lic.GetDataSetEx2(wsp.ActiveUrl, dsTable, sql, -1, query.DistinctField, query.UniqueIDField, ref dataSet, out errMsg);
                    QlmLicenseLib.ILicenseInfo li = new QlmLicenseLib.LicenseInfo();
                    var parseMsg = string.Empty;
                    // The reply left in errMsg by GetDataSetEx2 is parsed here, and on failure
                    // parseMsg carries the text that is logged.
                    if (lic.ParseResults(errMsg, ref li, ref parseMsg))
                    {
                        bResults = true;
                        // Each chained assignment writes the same value to the task logger and to
                        // its alert logger.
                        scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.AlertLogger.LastRun = now;
                        scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.AlertLogger.LastRunStatus = ActionLogger.TaskStatus.Succeeded;
                        scheduledTask.ScheduledTaskLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.AlertLogger.LastRunMessage = string.Format("Successfully processed alert {0}", scheduledTask.Name);
                    }
                    else
                    {
                        // A failure also stamps LastError, which a success leaves unchanged.
                        scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.AlertLogger.LastRun = scheduledTask.ScheduledTaskLogger.AlertLogger.LastError = now;
                        scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.AlertLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
                        scheduledTask.ScheduledTaskLogger.LastRunMessage
                            = scheduledTask.ScheduledTaskLogger.AlertLogger.LastErrorMessage = parseMsg;
                    }
                }
                else
                {
                    scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.AlertLogger.LastRun = scheduledTask.ScheduledTaskLogger.AlertLogger.LastError = now;
                    scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.AlertLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
                    scheduledTask.ScheduledTaskLogger.LastRunMessage
                        = scheduledTask.ScheduledTaskLogger.AlertLogger.LastErrorMessage = errMsg;
                }
            }
            catch (Exception ex)
            {
                // After an exception, none of the logger fields are updated and the method returns
                // false.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format("Exception processing alert action {0}", base.Name), (int)EventLogEntry.POST_PROCESS_EXCEPTION, THIS_MODULE);
            }
            return bResults;
        }

        public override bool Execute(BackgroundWorker worker, ScheduledTask scheduledTask, QlmServerUtils.WebServiceProfile wsp, QlmServerUtils.IsQuery query, DateTime lastRunUtc)
        {
            var dataSet = string.Empty;
            if (Process(wsp, scheduledTask, query, lastRunUtc, ref dataSet))
            {
                LaunchAlert(worker, scheduledTask, dataSet);

                // Returns true even when LaunchAlert found no rows.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Logs and reports the alert message for up to five rows of the data processed by the ScheduledTask that ran this Action.
        /// </summary>
        /// <param name="dataSet">The data set returned by the query, as XML.</param>
        private void LaunchAlert(BackgroundWorker worker, ScheduledTask scheduledTask, string dataSet)
        {
            try
            {
                // An empty data set only writes an information entry and reports no progress.
                if (dataSet.Length == 0)
                {
                    PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Scheduled Task {0}, Sql: {1}. No data found", scheduledTask.Name, scheduledTask.Query), (int)EventLogEntry.POST_PROCESS_NOTIFICATION_NO_INFO, THIS_MODULE);
                    return;
                }
                System.Data.DataSet ds = QlmLicenseLib.QlmXmlUtils.LoadDataSetFromXml(dataSet);
                // Caps the alerts per run: with 8 rows, rows 0 to 4 are handled, and the loop
                // breaks once aCount reaches 5.
                var MaxNumberOfCalls = 5;
                var aCount = 0;
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                    {
                        // progressStatus is set before ReportProgress passes this action as the
                        // state, so the text for the current row is in place when progress is
                        // reported.
                        progressStatus = this.ReplaceVariables(dr, Message);
                        PelreBex.TelroNex.m_evtLog.WriteInformation(progressStatus, (int)EventLogEntry.POST_PROCESS_ALERT, THIS_MODULE);
                        worker.ReportProgress(0, this);
                        System.Threading.Thread.Sleep(50);
                        ++aCount;
                        if (aCount >= MaxNumberOfCalls)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error in loading or reporting is logged and not thrown, so Execute still
                // returns true.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "LaunchAlert", (int)EventLogEntry.POST_PROCESS_EXEC_FAILED, THIS_MODULE);
            }
        }
        #region Properties

        /// <summary>
        /// Message for the Alert
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
        #endregion
    }
}
