/*
 * Posts each license row returned by a scheduled task's query to a webhook URL as a signed JSON
 * request, then records the result on the task's loggers. Execute stores the web service profile
 * in wsp and then calls Process. Process pings the server, resolves the query into a where clause
 * and fetches the rows as XML text into dataSet. Execute loads that text into a DataSet and, only
 * for license tables, builds one WebhookData per row and hands it to Invoke. Invoke serializes and
 * signs the payload, posts it, and appends any failure to an error string that is shared across
 * rows. Process reads wsp, so Execute must assign it first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using System.Runtime.Serialization;

using QlmLicenseLib;
using QlmServerUtils;
using PelreBex;
using QlmUIUtils;
using Newtonsoft.Json;

namespace QlmUIUtils
{
	/// <summary>
	/// The JSON payload for one row: the action name, the configured user data and the row's
	/// license details.
	/// </summary>
	public class WebhookData
	{
		private string name;
		private string webHookUserData;
		private LicenseInfo licenseInfo;
		public string Name { get => name; set => name = value; }
		public string WebHookUserData { get => webHookUserData; set => webHookUserData = value; }
		public LicenseInfo LicenseInfo { get => licenseInfo; set => licenseInfo = value; }
	}
	public class ActionWebhook : Action
	{
		private const string THIS_MODULE = "ActionWebhook";

		private string webhookUrl;
		/// <summary>
		/// Holds the XML text from GetDataSetEx2. Process resets it to empty on every call so rows
		/// from an earlier run are never reused.
		/// </summary>
		private string dataSet;
		private string secretKey = string.Empty;
		private string userData = string.Empty;
		/// <summary>
		/// Set by Execute on each run; a fresh instance or a clone has none until then.
		/// </summary>
		private WebServiceProfile wsp;

		public static int delayBetweenBatchEmailSendsInMilliseconds = 10;

		public static string defaultEmailTemplateFolder = string.Empty;
		/// <summary>
		/// Resolved in Process and read by Execute to decide whether the rows are license rows.
		/// </summary>
		private string table;
		private static string licenseFileName = "QlmLicense.xml";
		private static string productPropertiesFileName = "QlmProductProperties.xml";

		#region Class Constructors
		public ActionWebhook() : base() { }

		public ActionWebhook(string name) : base(name) { }

		public ActionWebhook(string name, string webhookUrl, string secretKey, string userData, bool enabled)
			: base(name)
		{
			this.name = name;
			this.webhookUrl = webhookUrl;
			this.secretKey = secretKey;
			this.userData = userData;
			this.enabled = enabled;
		}

		/// <summary>
		/// The profile and the fetched data are not copied, so a clone picks them up only when it
		/// runs.
		/// </summary>
		public override object Clone()
		{
			return new ActionWebhook(this.Name, this.WebhookUrl, this.SecretKey, this.UserData, this.Enabled);
		}
		#endregion
		#region IXmlNodeFactory

		[IgnoreDataMember]
		public WebServiceProfile Wsp
		{
			get { return wsp; }
			set { wsp = value; }
		}

		/// <summary>
		/// Static, so a change made through any instance applies to every ActionWebhook.
		/// </summary>
		[IgnoreDataMember]
		public static string LicenseFileName
		{
			get { return licenseFileName; }
			set { licenseFileName = value; }
		}

		[IgnoreDataMember]
		public static string ProductPropertiesFileName
		{
			get { return productPropertiesFileName; }
			set { productPropertiesFileName = value; }
		}

		public string WebhookUrl { get => webhookUrl; set => webhookUrl = value; }
		/// <summary>A webhook without a URL has nowhere to post and is not run.</summary>
		public bool IsValid() { return !string.IsNullOrEmpty(webhookUrl); }
		public string SecretKey { get => secretKey; set => secretKey = value; }
		public string UserData { get => userData; set => userData = value; }
		public override bool Enabled { get => enabled; set => enabled = value; }

		/// <summary>
		/// Each setting is written as a child element of webhook. Enabled goes through
		/// bool.ToString, which gives True or False.
		/// </summary>
		public override void Save(XmlTextWriter xwriter)
		{
			xwriter.WriteStartElement("webhook");
			xwriter.WriteStartElement("webhookUrl");
			xwriter.WriteString(WebhookUrl);
			xwriter.WriteFullEndElement();
			xwriter.WriteStartElement("secretKey");
			xwriter.WriteString(this.secretKey);
			xwriter.WriteFullEndElement();
			xwriter.WriteStartElement("userData");
			xwriter.WriteString(this.userData);
			xwriter.WriteFullEndElement();
			xwriter.WriteStartElement("enabed");
			xwriter.WriteString(this.enabled.ToString());
			xwriter.WriteFullEndElement();
			xwriter.WriteFullEndElement();
		}
		#endregion

		/// <summary>
		/// Returns true only when ParseResults accepts the server's message and dataSet is not
		/// empty. An exception thrown before that point, such as a failed ping, is logged and
		/// results in false.
		/// </summary>
		public bool Process(IsQuery query, DateTime lastRunUtc)
		{
			bool success = false;
			this.dataSet = string.Empty;
			string errorMessage = string.Empty;

			try
			{
				this.table = query.Table;

				QlmLicenseLib.QlmLicense qlmLicense = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
				QlmDataConnection.SetupProxyServer(qlmLicense, QlmProxyData.proxyData, wsp.WSCredentials);
				qlmLicense.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
				qlmLicense.AdminEncryptionKey = wsp.AdminEncryptionKey;

				// An empty table name, or "<Default>" in any letter case, falls back to
				// qryLicenseInfo.
				if (string.IsNullOrEmpty(this.table) || string.Compare(this.table, "<Default>", true) == 0)
				{
					this.table = "qryLicenseInfo";
				}

				DateTime serverDate;
				// A failed ping throws with the server's message and the catch below handles it,
				// so no data fetch is attempted.
				if (!qlmLicense.PingEx(wsp.ActiveUrl, out errorMessage, out serverDate))
				{
					throw new Exception(errorMessage);
				}

				IsQueriesMgr mgr = new IsQueriesMgr();
				mgr.InitializeSqlSettings(wsp.DbEngine, wsp.SQLSettings.sqlDateTimeFormat);
				string whereClause = mgr.ParseSql(query.Sql, lastRunUtc);

				string message = string.Empty;
				// dataSet receives the rows as XML, which Execute reads later. message carries the
				// server's status, which is parsed next.
				qlmLicense.GetDataSetEx2(wsp.ActiveUrl, this.table, whereClause, -1, query.DistinctField, query.UniqueIDField, ref this.dataSet, out message);

				ILicenseInfo licenseInfo = new LicenseInfo();
				string result = string.Empty;
				if (qlmLicense.ParseResults(message, ref licenseInfo, ref result))
				{
					success = true;
				}

				// With no rows the method returns false even if ParseResults succeeded, and a
				// warning is logged.
				if (this.dataSet.Length == 0)
				{
					errorMessage = string.Format("Action Webhook {0}: Skipping because dataSet is empty.", Name);
					TelroNex.m_evtLog.WriteWarning(errorMessage, (int)EventLogEntry.POST_PROCESS_NOTIFICATION_NO_INFO, THIS_MODULE);
					return false;
				}
			}
			catch (Exception e)
			{
				TelroNex.m_evtLog.WriteException(e, string.Format("Action Email: Exception processing action {0}", this.Name), (int)EventLogEntry.POST_PROCESS_EXCEPTION, THIS_MODULE);
			}
			return success;
		}
		#region Execute
		public override bool Execute(BackgroundWorker worker, ScheduledTask scheduledTask, WebServiceProfile wsp, IsQuery query, DateTime lastRunUtc)
		{
			this.wsp = wsp;

			// Starts true and is combined with each post's result. If a table yields no rows, the
			// run therefore counts as successful.
			bool success = true;
			string error = string.Empty;

			DateTime now = DateTime.Now;

			if (this.Process(query, lastRunUtc))
			{
				{
					DataSet tableDataSet = null;

					// If the XML cannot be loaded, the method returns without updating the
					// loggers.
					tableDataSet = QlmXmlUtils.LoadDataSetFromXml(this.dataSet);
					if (tableDataSet == null)
					{
						return false;
					}

					// The product manager is shared and created on first use. It is reloaded only
					// when the profile names a different products file (compared
					// case-insensitively).
					if (QlmApp.productMgr == null)
					{
						QlmApp.productMgr = new QlmProductMgr();
					}

					if (string.Compare(QlmApp.productMgr.Filename, wsp.ProductsFile, true) != 0)
					{
						QlmApp.productMgr.Load(wsp.ProductsFile);
					}

					// Only these table names lead to posts. For any other table nothing is sent
					// and success stays true.
					if (string.Compare(this.table, "qryLicenseInfo", true) == 0 ||
						string.Compare(this.table, "LicenseKeys", true) == 0 ||
						string.Compare(this.table, "qryLicenseHistoryInfo", true) == 0 ||
						string.Compare(this.table, "LicenseKeysHistory", true) == 0 ||
						string.Compare(this.table, "<Default>", true) == 0)
					{
						// colName is used only to supply the string type for the new column.
						string colName = string.Empty;
						// Add enabled features column
						DataColumn col = new DataColumn("EnabledFeatures", colName.GetType());
						// Every row gets an EnabledFeatures value that defaults to empty.
						col.DefaultValue = string.Empty;
						tableDataSet.Tables[0].Columns.Add(col);

						foreach (DataRow row in tableDataSet.Tables[0].Rows)
						{
							try
							{
								// Add enabled features
								LicenseInfo li = new LicenseInfo(); 
								li.Initialize(row);
								// The row's Features value is replaced by the enabled features for
								// its product ID and version, joined with commas.
								li.Features = QlmServerUtils.QlmProduct.GetEnabledFeatures(li.ProductID, li.MajorVersion, li.MinorVersion, li.Features, ",");
								WebhookData whd = new WebhookData();
								whd.LicenseInfo = li;
								whd.Name = this.Name;
								whd.WebHookUserData = this.UserData;
								TelroNex.m_evtLog.WriteInformation(string.Format("Action Webhook: Created WebHookData for Activation Key: {0}, Order ID: {1}.", whd.LicenseInfo.ActivationKey, whd.LicenseInfo.OrderID), 
									(int)EventLogEntry.POST_PROCESS_WEBHOOK_CREATE_WEBHOOKDATA, 
									THIS_MODULE);
								// progressStatus is set before ReportProgress so that a handler
								// reading this action sees the current text.
								progressStatus = string.Format("Processing webhook task {0}", scheduledTask.Name);
								worker.ReportProgress(0, this);

								// &= evaluates both sides, so Invoke runs for every row even after
								// an earlier post has failed.
								success &= Invoke(this.webhookUrl, whd, ref error);
							}
							catch (Exception e)
							{
								// An exception on one row is logged and the loop moves on; that
								// row leaves success unchanged.
								TelroNex.m_evtLog.WriteException(e, "Action Webhook: Execute failed.",
									(int)EventLogEntry.POST_PROCESS_WEBHOOK_EXECUTE_FAILED,
									THIS_MODULE);
							}

						}
					}
				}
				if (success)
				{
					scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastRun = now;
					scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastRunStatus = ActionLogger.TaskStatus.Succeeded;
					string message = string.Format("Successfully processed webhook {0}", scheduledTask.Name);
					if (!string.IsNullOrEmpty(error))
					{
						message += error;
					}
					scheduledTask.ScheduledTaskLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastRunMessage = message;
				}
				else // failed
				{
					scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastRun = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastError = now;
					scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
					// The failure message includes the text that Invoke accumulated for each
					// failed post.
					scheduledTask.ScheduledTaskLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastErrorMessage = string.Format("Error processing webhook {0}. Error: {1}", scheduledTask.Name, error);
				}
				return success;
			}
			else // failed
			{
				scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastRun = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastError = now;
				scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
				// Process returned false, so this message is generic and an event log error is
				// written as well.
				scheduledTask.ScheduledTaskLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.WebhookLogger.LastErrorMessage = string.Format("Error processing webhook {0}", scheduledTask.Name);
				TelroNex.m_evtLog.WriteError(string.Format("Action Webhook: Error executing scheduled task: {0}.", scheduledTask.Name),
					(int)EventLogEntry.POST_PROCESS_EXEC_FAILED,
					THIS_MODULE);
				return false;
			}



		}
		#endregion

		/// <summary>
		/// Returns true only when a response is received. GetResponse throws for error HTTP
		/// statuses, and that path lands in the catch. Failures are appended to errorMessage so the
		/// caller collects them across rows.
		/// </summary>
		protected bool Invoke(string whUrl, WebhookData whd, ref string errorMessage)
		{
			bool success = false;
			try
			{
				// handle a WebHook
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(whUrl);
				request.Method = "POST";

				// Null and default-valued members are left out of the body.
				string body = JsonConvert.SerializeObject(whd, new JsonSerializerSettings
				{
					NullValueHandling = NullValueHandling.Ignore,
					DefaultValueHandling = DefaultValueHandling.Ignore,
					MaxDepth = 1
				});

				TelroNex.m_evtLog.WriteInformation(string.Format("Action Webhook: Serialized WebHookData object: {0}.", body),
					(int)EventLogEntry.POST_PROCESS_WEBHOOK_WEBHOOK_SERIALIZE,
					THIS_MODULE);

				// ContentLength must be the byte count, not the character count. For example, "é"
				// is one character but two UTF-8 bytes.
				byte[] data = new System.Text.UTF8Encoding().GetBytes(body);

				request.ContentLength = data.Length;
				request.ContentType = "application/json";
				// The header is computed from the exact body string with secretKey appended, so
				// changing body after this line would make the header disagree with the payload.
				request.Headers["X-QLM-Signature"] = QlmWebHook.getHashSha256(body + secretKey);

				// The request stream is written and closed before GetResponse sends the request.
				using (Stream sw = request.GetRequestStream())
				{
					sw.Write(data, 0, data.Length);
				}

				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				{
					using (StreamReader sr = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
					{
						// The response text is only logged. Any readable response counts as
						// success.
						string responseText = sr.ReadToEnd();
						TelroNex.m_evtLog.WriteInformation(string.Format("Action Webhook: Response: {0}.", responseText),
							(int)EventLogEntry.POST_PROCESS_WEBHOOK_WEBHOOK_RESPONSE,
							THIS_MODULE);

					}
					success = true;
				}
			}
			catch (Exception e)
			{
				string message;

				// The activation key is added to the message only when license details are
				// present.
				if (whd.LicenseInfo != null)
				{
					message = string.Format("Action Webhook: failed invoking {0} for Activation Key: {1}. Error: {2}.", whUrl, whd.LicenseInfo.ActivationKey, e.Message);
				}
				else
				{
					message = string.Format("Action Webhook: failed invoking {0}. Error: {1}.", whUrl, e.Message);
				}
				// Appended rather than assigned, so messages from several failed rows end up in a
				// single string.
				errorMessage += message;
				TelroNex.m_evtLog.WriteError(message,
					(int)EventLogEntry.POST_PROCESS_WEBHOOK_FAILED,
					THIS_MODULE);
			}

			return success;
		}
	}
}
