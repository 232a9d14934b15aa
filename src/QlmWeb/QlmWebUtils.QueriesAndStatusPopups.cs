/*
 * Fetches stored queries from a license web service and refreshes the status buttons and popups
 * for failed scheduled tasks and event log errors. DownloadQueries parses the service reply,
 * stages the queries in a temporary file and asks the user before overwriting the local queries
 * file, then reloads the shared dataConnection.queriesMgr. The Populate methods gather failures,
 * set a bar button's icon and tooltip from how many were found, and return them.
 * DisplayFailedScheduledTasks then renders such a list into a popup built by PopulateCommandPopup,
 * whose links are routed through HandleLinkOpened.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;

namespace QlmWeb
{
	public partial class QlmWebUtils
	{
		/// <summary>
		/// Returns true both after a successful download and when the user declines to overwrite;
		/// only a completed load sets queriesDownloaded. If the reply has no query rows, both flags
		/// are true and no file is written. A null dataset yields false without touching
		/// errorMessage.
		/// </summary>
		public bool DownloadQueries(string webServiceUrl, string adminEncryptionKey, string queriesFilename, out bool queriesDownloaded, ref string errorMessage)
		{
			string queriesFilenameTemp = null;
			bool result = false;
			queriesDownloaded = false;
			try
			{
				bool useStoredCredentials = false;
				string userName = string.Empty;
				string password = string.Empty;
				string domain = string.Empty;
				bool impersonate = false;
				QlmLicense qlmLicense = dataConnection.GetLicenseObject();
				qlmLicense.AdminEncryptionKey = adminEncryptionKey;
				string storedQueries = string.Empty;
				string response = string.Empty;
				DateTime timestampUTC = DateTime.MinValue;
				// timestampUTC comes back from the service; it stays DateTime.MinValue when no
				// timestamp is known, which picks the prompt below.
				qlmLicense.DownloadQueries(webServiceUrl, ref timestampUTC, ref storedQueries, out response);
				ILicenseInfo storedLicenseInfo = new LicenseInfo();
				string errorMessage2 = string.Empty;
				if (qlmLicense.ParseResults(response, ref storedLicenseInfo, ref errorMessage2))
				{
					DataSet dataSet = QlmXmlUtils.LoadDataSetFromXml(storedQueries);
					if (dataSet != null)
					{
						if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
						{
							// A separate manager loads the staged copy so its query count can be
							// set against the currently loaded count in the prompt.
							QlmServerUtils.IsQueriesMgr queriesMgr = new QlmServerUtils.IsQueriesMgr();
							queriesFilenameTemp = Path.ChangeExtension(Path.GetTempFileName(), StringTable.GetString2(541343));
							queriesMgr.SaveQueries(queriesFilenameTemp, dataSet);
							queriesMgr.LoadQueries(queriesFilenameTemp);
							// With no server timestamp the user is always asked. With one, the
							// prompt appears only when the local file is missing or its write time
							// differs; a matching time overwrites without asking.
							if (timestampUTC == DateTime.MinValue)
							{
								string text2 = string.Format(StringTable.GetString2(541332), queriesMgr.Queries.Count, dataConnection.queriesMgr.Queries.Count);
								Form form = new Form();
								form.TopMost = true;
								form.StartPosition = FormStartPosition.CenterScreen;
								if (MessageBox.Show(form, text2, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									File.Delete(queriesFilenameTemp);
									// Declining deletes the staged file and leaves the local
									// queries file and the loaded queries unchanged.
									return true;
								}
							}
							else if (!File.Exists(queriesFilename) || File.GetLastWriteTimeUtc(queriesFilename) != timestampUTC)
							{
								string text3 = string.Format(StringTable.GetString2(541622), queriesMgr.Queries.Count, dataConnection.queriesMgr.Queries.Count);
								Form form2 = new Form();
								form2.TopMost = true;
								form2.StartPosition = FormStartPosition.CenterScreen;
								if (MessageBox.Show(form2, text3, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									File.Delete(queriesFilenameTemp);
									return true;
								}
							}
							File.Copy(queriesFilenameTemp, queriesFilename, true);
							File.Delete(queriesFilenameTemp);
							// Reloading the shared manager makes the downloaded queries active for
							// the rest of the application.
							dataConnection.queriesMgr.LoadQueries(queriesFilename);
							if (timestampUTC != DateTime.MinValue)
							{
								// Stamping the file with the server time means the next download
								// with the same timestamp takes the no-prompt path.
								File.SetLastWriteTimeUtc(queriesFilename, timestampUTC);
							}
						}
						queriesDownloaded = true;
						result = true;
					}
				}
				else
				{
					errorMessage = errorMessage2;
				}
			}
			catch (Exception ex)
			{
				// Any exception, including a failed file copy, is reported through errorMessage
				// and logged; result stays false.
				errorMessage = string.Format(StringTable.GetString2(540811), queriesFilename, ex.Message);
				PelreBex.TelroNex.WriteException(ex, errorMessage, 75, "DownloadQueries");
			}
			return result;
		}

		/// <summary>
		/// Reads background tasks from the user's failed-tasks file and keeps at most
		/// MaxFailedTasks errors from the last FailedTasksDays days, as applied by FindErrors. The
		/// button is always made visible, and its icon and tooltip show whether any failures were
		/// found.
		/// </summary>
		public List<ActionLogger> PopulateFailedScheduledTasks(BarButtonItem barBtnScheduledTasksStatus)
		{
			string fileName = Path.Combine(TelroNex.UserDir, "failedscheduledtasks.xml");
			ScheduledTask.ActionType actionType = ScheduledTask.ActionType.Background;
			ScheduledTasksMgr tasksMgr = new ScheduledTasksMgr(parentForm);
			tasksMgr.Load(fileName, actionType);
			List<ActionLogger> result = tasksMgr.FindErrors(true, Properties.Settings.Default.MaxFailedTasks, Properties.Settings.Default.FailedTasksDays);
			barBtnScheduledTasksStatus.Visibility = BarItemVisibility.Always;
			// The tooltip is created once and then cleared on each call so repeated refreshes do
			// not pile up lines.
			if (barBtnScheduledTasksStatus.SuperTip == null)
			{
				barBtnScheduledTasksStatus.SuperTip = new SuperToolTip();
				barBtnScheduledTasksStatus.SuperTip.AllowHtmlText = DefaultBoolean.True;
			}
			barBtnScheduledTasksStatus.SuperTip.Items.Clear();
			if (result != null && result.Count > 0)
			{
				barBtnScheduledTasksStatus.ImageOptions.Image = QlmWebImages.failedTasksPopup();
				barBtnScheduledTasksStatus.SuperTip.Items.Add(string.Format(StringTable.GetString2(541070), result.Count));
			}
			else
			{
				barBtnScheduledTasksStatus.ImageOptions.Image = QlmWebImages.noFailedTasks();
				barBtnScheduledTasksStatus.SuperTip.Items.Add(string.Format(StringTable.GetString2(540974)));
			}
			return result;
		}

		/// <summary>
		/// Each link's Tag holds the PopupCommand it was built from in PopulateCommandPopup. The
		/// command's scheduled action, if any, runs before the command text is matched against the
		/// known commands. All exceptions are swallowed so a failing command cannot break the
		/// popup.
		/// </summary>
		private void HandleLinkOpened(object sender, OpenLinkEventArgs e)
		{
			PopupCommand popupCommand = null;
			try
			{
				HyperLinkEdit hyperLinkEdit = (HyperLinkEdit)sender;
				popupCommand = (PopupCommand)hyperLinkEdit.Tag;
				if (popupCommand.scheduledAction != null)
				{
					popupCommand.scheduledAction.Execute();
				}
				if (popupCommand.Command == StringTable.GetString2(548579))
				{
					new ScheduledTasksFrm(scheduledTasksMgr, dataConnection.queriesMgr, this).ShowDialog(hyperLinkEdit);
				}
				else if (popupCommand.Command == StringTable.GetString2(548546))
				{
					QlmWebEngine.DisplayCompanyBlogWeb(new QlmLicense(false, string.Empty, string.Empty, string.Empty, false), StringTable.GetString2(548535), StringTable.GetString2(548504), false, true);
				}
				else if (popupCommand.Command == StringTable.GetString2(548483))
				{
					try
					{
						QlmWebEngine.DisplayCompanyBlogWeb(new QlmLicense(false, string.Empty, string.Empty, string.Empty, false), StringTable.GetString2(548457), StringTable.GetString2(547805), true, true);
						Pause(popupCommand.RefreshTimeInMilliseconds, 10);
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
			// Marking the event handled stops the HyperLinkEdit from trying to open its text as a
			// link.
			e.Handled = true;
		}

		/// <summary>
		/// Rebuilds the popup from scratch each time. The image list order fixes the ImageIndex
		/// values callers use: 0 error, 1 info, 2 no failed tasks, 3 failed tasks, 4 warning.
		/// </summary>
		private void PopulateCommandPopup(PopupControlContainer popupControl, List<PopupCommand> commands, out ImageListBoxControl imageListBoxControl)
		{
			ImageList imageList = null;
			HyperLinkEdit hyperLinkEdit = null;
			imageListBoxControl = null;
			popupControl.Controls.Clear();
			imageListBoxControl = new ImageListBoxControl();
			imageListBoxControl.AllowHtmlDraw = DefaultBoolean.True;
			imageListBoxControl.HotTrackItems = true;
			imageListBoxControl.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
			imageListBoxControl.Dock = DockStyle.Fill;
			imageList = new ImageList();
			imageList.Images.Add(QlmWebImages.errorImage());
			imageList.Images.Add(QlmWebImages.infoImage());
			imageList.Images.Add(QlmWebImages.noFailedTasks());
			imageList.Images.Add(QlmWebImages.failedTasks());
			imageList.Images.Add(QlmWebImages.warningImage());
			imageListBoxControl.ImageList = imageList;
			popupControl.Controls.Add(imageListBoxControl);
			// The separator and links are added only when there are commands; otherwise the list
			// box fills the whole popup.
			if (commands != null && commands.Count > 0)
			{
				SeparatorControl separatorControl = new SeparatorControl();
				separatorControl.Dock = DockStyle.Bottom;
				popupControl.Controls.Add(separatorControl);
				foreach (PopupCommand command in commands)
				{
					hyperLinkEdit = new HyperLinkEdit();
					hyperLinkEdit.Text = command.Caption;
					hyperLinkEdit.Tag = command;
					hyperLinkEdit.Dock = DockStyle.Bottom;
					hyperLinkEdit.OpenLink += HandleLinkOpened;
					popupControl.Controls.Add(hyperLinkEdit);
				}
			}
		}

		/// <summary>
		/// An event is suppressed if its ID is in IgnoredEventLogEntries, or if it is recent. With
		/// SendEventLogPopupAgainAfterDays set to 7, an event from 3 days ago is suppressed while
		/// one from 10 days ago is reported.
		/// </summary>
		private bool IsEventSuppressed(int eventID, DateTime eventDate)
		{
			bool result = false;
			try
			{
				StringEnumerator enumerator = Properties.Settings.Default.IgnoredEventLogEntries.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						string current = enumerator.Current;
						if (!string.IsNullOrEmpty(current))
						{
							// A non-numeric entry makes Convert.ToInt32 throw, which ends the ID
							// scan; the date check still runs.
							if (Convert.ToInt32(current) == eventID)
							{
								result = true;
								return result;
							}
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
			}
			catch
			{
			}
			try
			{
				DateTime dateTime = eventDate;
				DateTime dateTime2 = DateTime.Now;
				if (DateTime.Compare(dateTime, dateTime2.AddDays(-Properties.Settings.Default.SendEventLogPopupAgainAfterDays)) >= 0)
				{
					result = true;
					return result;
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Each failed action adds three rows: the action with the info image, then its last run
		/// time and last message with the error image. Two failures give six rows, and an empty or
		/// null list gives a single no-tasks row.
		/// </summary>
		public void DisplayFailedScheduledTasks(List<ActionLogger> failedActions, BarButtonItem btnStatusIcon, PopupControlContainer popupControl, Point location)
		{
			ImageListBoxControl imageListBoxControl = null;
			List<PopupCommand> list = new List<PopupCommand>();
			// One fixed command link is always shown under the list.
			list.Add(new PopupCommand("New Message", "test0", btnStatusIcon, popupControl));
			PopulateCommandPopup(popupControl, list, out imageListBoxControl);
			if (failedActions != null && failedActions.Count > 0)
			{
				foreach (ActionLogger e in failedActions)
				{
					ImageListBoxItem actionItem = new ImageListBoxItem();
					actionItem.Value = string.Format(StringTable.GetString2(545221), e.LoggerAction);
					actionItem.ImageIndex = 1;
					actionItem.Description = "";
					imageListBoxControl.Items.Add(actionItem);

					ImageListBoxItem timestampItem = new ImageListBoxItem();
					timestampItem.Value = string.Format(StringTable.GetString2(545452), e.LastRun);
					timestampItem.ImageIndex = 0;
					timestampItem.Description = "";
					imageListBoxControl.Items.Add(timestampItem);

					ImageListBoxItem messageItem = new ImageListBoxItem();
					messageItem.Value = string.Format(StringTable.GetString2(552888), e.LastRunMessage);
					messageItem.ImageIndex = 0;
					messageItem.Description = "";
					imageListBoxControl.Items.Add(messageItem);
				}
			}
			else
			{
				ImageListBoxItem noTasksItem = new ImageListBoxItem();
				noTasksItem.Value = StringTable.GetString2(552883);
				noTasksItem.ImageIndex = 2;
				noTasksItem.Description = "";
				imageListBoxControl.Items.Add(noTasksItem);
			}
			popupControl.ShowPopup(location);
		}

		/// <summary>
		/// Reads the log newest first because ReverseDirection is set, and skips suppressed events.
		/// TolerateQueryErrors lets the reader return what it can when part of the query fails.
		/// </summary>
		public List<EventRecord> PopulateEventLogErrors(BarButtonItem barBtnEventLogStatus, int maxErrors)
		{
			string query = null;
			EventLogQuery eventLogQuery = null;
			EventLogReader eventLogReader = null;
			EventRecord eventRecord = null;
			List<EventRecord> list = new List<EventRecord>();
			query = StringTable.GetString2(552772);
			eventLogQuery = new EventLogQuery(StringTable.GetString2(552716), PathType.LogName, query);
			eventLogQuery.ReverseDirection = true;
			eventLogQuery.TolerateQueryErrors = true;
			eventLogQuery.Session = new EventLogSession();
			try
			{
				barBtnEventLogStatus.Visibility = BarItemVisibility.Always;
				eventLogReader = new EventLogReader(eventLogQuery);
				eventRecord = eventLogReader.ReadEvent();
				while (eventRecord != null)
				{
					// The nullable TimeCreated is cast directly. A record without a time throws,
					// which ends the loop in the catch below, so the records gathered so far are
					// returned and the tooltip keeps its previous content.
					if (!IsEventSuppressed(eventRecord.Id, (DateTime)eventRecord.TimeCreated))
					{
						list.Add(eventRecord);
						// The check runs after adding, so reading stops once the list holds one
						// more than maxErrors: with maxErrors 10, up to 11 records are returned.
						if (list.Count > maxErrors)
						{
							break;
						}
					}
					eventRecord = eventLogReader.ReadEvent();
				}
				if (barBtnEventLogStatus.SuperTip == null)
				{
					barBtnEventLogStatus.SuperTip = new SuperToolTip();
					barBtnEventLogStatus.SuperTip.AllowHtmlText = DefaultBoolean.True;
				}
				barBtnEventLogStatus.SuperTip.Items.Clear();
				// The count shown in the tooltip is the number collected, so it is capped by the
				// limit above.
				if (list.Count > 0)
				{
					barBtnEventLogStatus.ImageOptions.Image = QlmWebImages.failedTasksPopup();
					barBtnEventLogStatus.SuperTip.Items.Add(string.Format(StringTable.GetString2(551642), list.Count));
				}
				else
				{
					barBtnEventLogStatus.ImageOptions.Image = QlmWebImages.failedTasks();
					barBtnEventLogStatus.SuperTip.Items.Add(string.Format(StringTable.GetString2(550688)));
				}
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.Message);
			}
			return list;
		}
	}
}
