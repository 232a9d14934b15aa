/*
 * Cancels maintenance plans on the license server for the records matched by a scheduled task's
 * query, then writes the outcome to the task's loggers. Execute builds a QlmLicense client from
 * the web service profile's encryption keys and proxy settings. It turns the query's SQL into a
 * where clause with IsQueriesMgr and passes that clause to CancelMaintenancePlanByFilter. The
 * overall ScheduledTaskLogger and its ClearMaintenancePlanLogger get the same time, status and
 * server message; a failure also sets LastError and LastErrorMessage.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using QlmLicenseLib;
using QlmServerUtils;
using PelreBex;
using QlmUIUtils;

namespace QlmUIUtils
{
	public class ActionClearMaintenancePlan : Action
	{
		#region Class Constructors
		public ActionClearMaintenancePlan() : base() { }
		public ActionClearMaintenancePlan(string name) : base(name) { }
		/// <summary>
		/// Only the name is copied, because this class keeps no other state.
		/// </summary>
		public override object Clone()
		{
			return new ActionClearMaintenancePlan(this.Name);
		}
		#endregion

		#region IXmlNodeFactory
		/// <summary>
		/// The element is empty because the class has no fields of its own to persist.
		/// </summary>
		public override void Save(XmlTextWriter xwriter)
		{
			xwriter.WriteStartElement("clearMaintenancePlan");
			xwriter.WriteFullEndElement();
		}
		#endregion

		#region Execute
		public override bool Execute(BackgroundWorker worker, ScheduledTask scheduledTask, WebServiceProfile wsp, IsQuery query, DateTime lastRunUtc)
		{
			string message = string.Empty;
			// Captured once so that every logger field set below gets the same timestamp.
			DateTime now = DateTime.Now;

			QlmLicenseLib.QlmLicense qlmLicense = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false)
			{
				CommunicationEncryptionKey = wsp.CommunicationEncryptionKey,
				AdminEncryptionKey = wsp.AdminEncryptionKey,
			};
			// The proxy and credentials must be in place before the server call further down.
			QlmDataConnection.SetupProxyServer(qlmLicense, QlmProxyData.proxyData, wsp.WSCredentials);

			IsQueriesMgr mgr = new IsQueriesMgr();
			mgr.InitializeSqlSettings(wsp.DbEngine, wsp.SQLSettings.sqlDateTimeFormat);
			// ParseSql receives lastRunUtc together with the SQL, so the filter can depend on the
			// previous run time.
			string whereClause = mgr.ParseSql(query.Sql, lastRunUtc);

			// The server's message is kept whether the call succeeds or fails, and it becomes the
			// run message in both branches.
			if (qlmLicense.CancelMaintenancePlanByFilter(wsp.ActiveUrl, whereClause, out message))
			{
				scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.ClearMaintenancePlanLogger.LastRun = now;
				scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.ClearMaintenancePlanLogger.LastRunStatus = ActionLogger.TaskStatus.Succeeded;
				scheduledTask.ScheduledTaskLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.ClearMaintenancePlanLogger.LastRunMessage = message;
				return true;
			}
			else // failure
			{
				// The chained assignment stores the same time as the task's last run, the action's
				// last run and the action's last error.
				scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.ClearMaintenancePlanLogger.LastRun = scheduledTask.ScheduledTaskLogger.ClearMaintenancePlanLogger.LastError = now;
				scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.ClearMaintenancePlanLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
				scheduledTask.ScheduledTaskLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.ClearMaintenancePlanLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.ClearMaintenancePlanLogger.LastErrorMessage = message;
				return false;
			}
		}
		#endregion
	}
}
