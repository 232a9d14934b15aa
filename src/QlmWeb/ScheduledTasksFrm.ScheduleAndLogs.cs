/*
 * Drives the scheduled-task form's grid behaviour, task editing and persistence. It enables
 * buttons per tab, formats and filters task-log rows, and opens a log-details dialog for a clicked
 * row. It also applies the enabled state and start time to the focused task, computes its next run
 * time, and deletes tasks. The shared taskManager, dirty and taskModified state links these
 * handlers. Saving runs SaveLogs for each present action before SaveTasks writes the task list and
 * Scheduler.json's write time is bumped.
 */
using System;
using System.IO;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using PelreBex;
using QlmUIUtils;

namespace QlmWeb {
    public partial class ScheduledTasksFrm : XtraForm {

        /// <summary>
        /// Set components state.
        /// </summary>
        private void SetButtonsEnabled(bool enable) {
            // The new-task button and deleteTaskButton follow the argument, while refreshButtonItem is always set to the
            // opposite.
            newTaskButton.Enabled   = enable;
            deleteTaskButton.Enabled            = enable;
            refreshButtonItem.Enabled            = !enable;
        }

        /// <summary>
        /// Only the tasks tab turns on the new and delete buttons; any other tab turns them off and
        /// enables refresh instead. This matches UpdateButtons.
        /// </summary>
        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e) {
            if (mainTabs.SelectedTabPage == tasksTab) {
                SetButtonsEnabled(true);
                return;
            }
            SetButtonsEnabled(false);
        }
        /// <summary>
        /// Rewrites only the display text of the two date columns, leaving their values alone.
        /// Null, DBNull and DateTime.MinValue show as an empty cell, and any other date shows
        /// zero-padded, so 9:05 am appears as 09:05.
        /// </summary>
        private void OnDateCellCustomDraw(object sender, RowCellCustomDrawEventArgs e) {
            try {
                // Returning early on a disposed form leaves the cell's default display text.
                if (IsDisposed) {
                    return;
                }
                if (e.Column.FieldName == "NextRunTime" || e.Column.FieldName == "LogActionDateTime") {
                    if (e.CellValue != null && e.CellValue != DBNull.Value && (DateTime)e.CellValue != DateTime.MinValue) {
                        e.DisplayText = ((DateTime)e.CellValue).ToString(@"yyyy-MM-dd HH:mm");

                    } else {
                        e.DisplayText = string.Empty;
                    }
                }

            } catch (Exception ex) {
                // A bad cell value is logged here and not thrown out of the draw handler.
                TelroNex.m_evtLog.WriteException(ex, "ScheduledTasksFrm::cgdx", 350, "ScheduledTasksFrm::OnDateCellCustomDraw");
            }
        }
        /// <summary>
        /// Reads the row under the mouse from detailGridView, builds one labelled line per log
        /// field, and shows them in a modal TaskLogDetailsFrm. The hit test uses the sender view,
        /// but the values come from detailGridView.
        /// </summary>
        private void ShowTaskLogDetails(object sender, EventArgs e) {
            DXMouseEventArgs ea = e as DXMouseEventArgs;
            GridHitInfo info = (sender as GridView).CalcHitInfo(ea.Location);
            try {
                // Clicks on headers or empty grid space open nothing.
                if(!info.InRow && !info.InRowCell) {
                    return;
                }

                StringBuilder ldtip = new StringBuilder();
                ldtip.AppendFormat("Run#  {0}", (string)detailGridView.GetRowCellValue(info.RowHandle, "LogRunNumber"));
                ldtip.AppendLine();
                // DateTime.MinValue leaves the next-run text blank, the same rule the grid cells
                // use.
                DateTime lnextrun = (DateTime)detailGridView.GetRowCellValue(info.RowHandle, "NextRunTime");
                string strnextrun = string.Empty;
                if(lnextrun != DateTime.MinValue) {
                    strnextrun = lnextrun.ToString(@"yyyy-MM-dd HH:mm");

                }
                ldtip.AppendFormat("Next time{0}", strnextrun);
                ldtip.AppendLine();
                // The stored value is cast to the TaskStatus enum, so the status is formatted by
                // its enum name where one is defined.
                ldtip.AppendFormat("Status  {0}", (ActionLogger.TaskStatus)detailGridView.GetRowCellValue(info.RowHandle, "LogStatus"));
                ldtip.AppendLine();
                ldtip.AppendFormat("Message {0}", (string)detailGridView.GetRowCellValue(info.RowHandle, "LogDescription"));
                ldtip.AppendLine();
                DateTime ldt = (DateTime)detailGridView.GetRowCellValue(info.RowHandle, "LogActionDateTime");
                string stractiondatetime = string.Empty;
                if (ldt != DateTime.MinValue) {
                    stractiondatetime = ldt.ToString(@"yyyy-MM-dd HH:mm");

                }
                ldtip.AppendFormat("  Time{0}", stractiondatetime);
                ldtip.AppendLine();
                ldtip.AppendFormat("Details{0}", (string)detailGridView.GetRowCellValue(info.RowHandle, "LogDetailedDescription"));
                ldtip.AppendLine();
                new TaskLogDetailsFrm(ldtip.ToString(), true).ShowDialog(this);

            } catch { /* do nothing */ }
        }
        /// <summary>
        /// Enables the focused task and saves logs for each of its actions before saving all tasks.
        /// Alert and enabled webhook actions use ActionType.All when an SD card is present and
        /// Background otherwise. Email always uses UI.
        /// </summary>
        private void ApplyTaskChanges() {
            ScheduledTask t = GetFocusedTask();

            t.Enabled = true;

            ScheduledTask.ActionType atype = PhysicalAccess.IsSDCardPresent() ? ScheduledTask.ActionType.All : ScheduledTask.ActionType.Background;

            if (t.GetAlertAction() != null) {
                taskManager.SaveLogs(5, atype);
            }

            if (t.GetEmailAction() != null) {
                taskManager.SaveLogs(5, ScheduledTask.ActionType.UI);
            }

            ActionWebhook webhook = t.GetWebhookAction();
            if (webhook != null) {
                if (webhook.Enabled) {
                    taskManager.SaveLogs(5, atype);
                }
            }

            SaveTasks();

            // Only the file's timestamp changes; its contents are untouched, and a missing file is
            // not created.
            string schedulerFile = Path.Combine(TelroNex.UserDir, "Scheduler.json");
            if (File.Exists(schedulerFile)) {
                File.SetLastWriteTimeUtc(schedulerFile, DateTime.UtcNow);
            }
        }
        private void OnRefreshClick(object sender, EventArgs e) {
            // The event args are passed on as null.
            RefreshTaskList(sender, null);
        }
        private void OnTimeComboResize(object sender, EventArgs e) {
            // Stretches intervalUnitCombo so its right edge meets timingCombo's right edge. For
            // example, Right 300 and Left 220 give a width of 80.
            intervalUnitCombo.Width = timingCombo.Right - intervalUnitCombo.Left;
        }
        private void OnEditTaskClick(object sender, EventArgs e) {
            ShowTask(GetFocusedTask());
        }

        /// <summary>
        /// Year and month come from NextRunDate, while day, hour and minute come from the
        /// arguments, all unpadded, so a 9:05 run logs as 9:5.
        /// </summary>
        private void WriteScheduleLog(ScheduledTask t, int day, int hour, int minute) {
            string strTrace = string.Format("Current task date is {0}-{1}-{2} {3}:{4}", t.ScheduledTaskLogger.NextRunDate.Year, t.ScheduledTaskLogger.NextRunDate.Month, day, hour, minute);
            TelroNex.m_evtLog.WriteInformation(strTrace, 30, "ScheduledTask::SetNextRunTime()");
        }

        /// <summary>
        /// Set the next run time from the time entered by the user.
        /// </summary>
        /// <param name="t"></param> ScheduledTask
        private void ApplyTaskSchedule(ScheduledTask t) {
            TimeSpan ts;
            char[] separators = new[] { ':', ' ' };

            // Splitting on colon and space with empty entries dropped turns 09:30 or 9 : 30 into
            // two parts; only the first two parts are read.
            string[] units = dateText.Text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            try {
                // Only the hour and minute of StartingAt are read later in this method.
                t.StartingAt = new DateTime(1789, 1, 1, Convert.ToInt32(units[0]), Convert.ToInt32(units[1]), 0);

            } catch {
                // A missing part, a non-number or an out-of-range hour or minute lands here and
                // gives midnight.
                t.StartingAt = new DateTime(2021, 12, 31, 0, 0, 0);
            }

            DateTime dNow = DateTime.Now;
            if (t.RunTimeUnit == ScheduledTask.RunUnits.Days) {
                // True once the start time has passed today. For example, now 10:00 against a
                // start of 09:30 takes this branch, and 08:00 does not.
                if (dNow.Hour > t.StartingAt.Hour || (dNow.Hour == t.StartingAt.Hour && dNow.Minute > t.StartingAt.Minute)) {
                    // With RunEvery 2, an old date 1.5 days back keeps its day with the new time,
                    // while one 3 days back moves to today. A future date gives a negative span
                    // and is kept.
                    ts = DateTime.Now - t.ScheduledTaskLogger.NextRunDate;
                    // The previous NextRunTime date is kept only when it lies no more than
                    // RunEvery days back.
                    if (ts.TotalDays <= t.RunEvery) {
                        t.ScheduledTaskLogger.NextRunDate = new DateTime(t.ScheduledTaskLogger.NextRunDate.Year, t.ScheduledTaskLogger.NextRunDate.Month, t.ScheduledTaskLogger.NextRunDate.Day, t.StartingAt.Hour, t.StartingAt.Minute, 0);
                    } else {
                        t.ScheduledTaskLogger.NextRunDate = new DateTime(dNow.Year, dNow.Month, dNow.Day, t.StartingAt.Hour, t.StartingAt.Minute, 0);
                    }

                } else {
                    // Run time not reached yet today, so the next run time is set to today at
                    // the entered hour and minute. For example, at 08:00 with a run time of 09:30
                    // the result is today 09:30.
                    t.ScheduledTaskLogger.NextRunDate = dNow.Date.AddHours(t.StartingAt.Hour).AddMinutes(t.StartingAt.Minute);
                }

            } else if (t.RunTimeUnit == ScheduledTask.RunUnits.Hours) {
                // Adds (current hour + RunEvery - mod) hours to midnight of NextRunDate's own day
                // at the start minute. With start 08:15, RunEvery 3 and current hour 13, mod is 5
                // % 3 = 2, so 14 hours are added, giving 14:15. Other run units leave NextRunDate
                // as it was.
                int mod = (dNow.Hour - t.StartingAt.Hour) % t.RunEvery;
                t.ScheduledTaskLogger.NextRunDate = new DateTime(t.ScheduledTaskLogger.NextRunDate.Year, t.ScheduledTaskLogger.NextRunDate.Month, t.ScheduledTaskLogger.NextRunDate.Day, 0, t.StartingAt.Minute, 0).AddHours(dNow.Hour + t.RunEvery - mod);
            }

            WriteScheduleLog(t, t.ScheduledTaskLogger.NextRunDate.Day, t.ScheduledTaskLogger.NextRunDate.Hour, t.ScheduledTaskLogger.NextRunDate.Minute);

            // We need appropriate action to deal with this new event
            if (t.GetAlertAction() != null) {
                taskManager.SaveLogs(5, ScheduledTask.ActionType.Background);
            }

            if (t.GetEmailAction() != null) {
                taskManager.SaveLogs(5, ScheduledTask.ActionType.UI);
            }

            ActionWebhook webhook = t.GetWebhookAction();
            if (webhook != null) {
                if (webhook.Enabled) {
                    taskManager.SaveLogs(5, ScheduledTask.ActionType.Background);
                }
            }

            string json = "Scheduler.json";
            string file = Path.Combine(TelroNex.UserDir, json);
            if (File.Exists(file)) {
                File.SetLastWriteTimeUtc(file, DateTime.UtcNow);
            }
        }
        /// <summary>
        /// Hides log rows whose action is missing or disabled. When an SD card is present, it also
        /// hides rows that ShouldHideLog selects. Setting Handled makes the grid use this decision,
        /// and rows left unhandled follow the grid's normal filtering.
        /// </summary>
        private void OnLogRowFilter(object sender, RowFilterEventArgs e) {
            GridView lv = sender as GridView;
            try {
                ActionLogger li = (ActionLogger)lv.GetRow(e.ListSourceRow);
                if (li == null) {
                    return;
                }
                if (li.LoggerAction == null || !li.LoggerAction.Enabled) {
                    e.Visible = false;
                    e.Handled = true;

                } else if (PhysicalAccess.IsSDCardPresent() && ShouldHideLog(li)) {
                    e.Visible = false;
                    e.Handled = true;
                }
            } catch (Exception ex) {
                // Exceptions are logged and the row keeps its default visibility.
                TelroNex.m_evtLog.WriteException(ex, 35, "ScheduledTasksFrm::cgdp");
            }
        }

        /// <summary>
        /// With a non-blank name, only logs whose action is an ActionAlert are hidden. For example,
        /// an alert log named Backup is hidden, while a webhook log with that name stays visible.
        /// </summary>
        private bool ShouldHideLog(ActionLogger li) {
            // A blank name is treated as hidden. A log without an action shows a placeholder name,
            // so it is not hidden here.
            if (li == null || li.Name.Trim().Length == 0) {
                return true;
            }
            if (li.LoggerAction is ActionAlert
                && li.Name.Trim().Length != 0) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only the Enable column is handled. The task, the taskEnabledCheck box and the task
        /// controls are all brought to the new value.
        /// </summary>
        private void OnEnabledCellValueChanged(object sender, CellValueChangedEventArgs e) {
            if (e.Column.FieldName == "Enable") {
                bool enable = (bool)e.Value;
                ScheduledTask t = GetFocusedTask();

                // The comparison runs before the assignment, so re-setting the same value does not
                // mark the task modified.
                if (t.Enabled != enable) {
                    SetTaskModified(true);
                }

                t.Enabled = enable;
                taskEnabledCheck.Checked = enable;
                SetTaskControlsEnabled(enable);
            }
        }
        private void OnDeleteTaskClick(object sender, ItemClickEventArgs e) {
            int newIndex=0;

            ScheduledTask t = GetFocusedTask();
            if (t != null) {
                // The removed task is kept in task so its name can still be looked up after the
                // grid refreshes.
                ScheduledTask task = t; taskManager.RemoveScheduledTask(t);

                taskGrid.RefreshDataSource();
                // A remaining task with the same name takes focus. Otherwise int.MinValue selects
                // the last row, which is -1 when no tasks remain.
                newIndex = FindRowHandle("Scheduled Task", task.Name);
                if(newIndex == int.MinValue) {
                    taskGridView.FocusedRowHandle = taskManager.scheduledTasks.Count - 1;
                } else {
                    taskGridView.FocusedRowHandle = newIndex;
                }
                // Setting dirty directly marks the form changed without touching taskModified.
                dirty = true;
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, while the base class
        /// is called in both cases.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Form start-up: fills the profile, account, recipient and template lists, loads the
        /// tasks and restores the saved grid layouts.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e) {
            LoadProfileSettings();
            PopulateEmailAccounts();
            // SelectEmailAccount runs only when the provider combo has at least one item.
            if (emailProviderCombo.Properties.Items.Count > 0) {
                SelectEmailAccount();
            }
            PopulateSendMailTo();
            PopulateAggregateEmails();
            LoadEmailTemplateFiles();
            LoadScheduledTask();
            SetupGridColumns();
            RestoreGridLayout();
        }

        private void SaveProfileSettings() {
            Properties.Settings.Default.Save();
        }

        private void SaveTasks() {
            // The task list is written to a file in the user directory whose name comes from the
            // string table.
            taskManager.Save(Path.Combine(TelroNex.UserDir, StringTable.GetString2(590998)), true);
        }

        /// <summary>
        /// Read through CurrentTask and set only through SetCurrentTask.
        /// </summary>
        private ScheduledTask currentTask;

        private bool pendingSave;

        private ScheduledTask CurrentTask {
            get { return currentTask; }
        }

        private void SetCurrentTask(ScheduledTask task) {
            currentTask = task;
        }

        /// <summary>
        /// Marks the current task as changed (true) or as freshly loaded (false); a change also
        /// makes the form dirty.
        /// </summary>
        private void SetTaskModified(bool modified) {
            // Passing false clears taskModified but leaves dirty as it was.
            taskModified = modified;
            if (modified) {
                dirty = true;
            }
        }

        private void SetLoading(bool loading) {
            LoadingTask = loading;
        }

        private void SetQueriesManager(QlmServerUtils.IsQueriesMgr queriesMgr) {
            // The manager is stored before its queries are added.
            queriesManager = queriesMgr;
            AddQueries(queriesMgr);
        }

        /// <summary>
        /// DateTime.MinValue is the unset-date value, the same one that blanks dates in the grid
        /// and the details dialog.
        /// </summary>
        private static bool IsUndefinedDate(DateTime date) {
            return date == DateTime.MinValue;
        }

        private void ShowTaskFilters(ScheduledTask task) {
            FillSendToOptions(task);
            FillAggregateEmailOptions(task);
        }

        private void UpdateButtons() {
            // Gives the same button states as OnTabPageChanged for the currently selected tab.
            SetButtonsEnabled(mainTabs.SelectedTabPage == tasksTab);
        }
    }
}
