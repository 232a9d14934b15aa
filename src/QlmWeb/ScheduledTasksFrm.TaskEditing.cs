/*
 * Loads a scheduled task into the form's editors and tracks edits to it. When the grid's focused
 * row changes, the task is passed to SetCurrentTask and then to ShowTask. ShowTask fills in the
 * name, schedule, profile and the email, webhook and alert actions inside a
 * SetLoading(true)/SetLoading(false) pair. Most editor change handlers call SetTaskModified(true),
 * and the enable checkboxes also switch groups of controls on or off. The email group is enabled
 * only when both the task checkbox and the email checkbox are checked. Combo values are matched by
 * case-insensitive text in FindComboIndex.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using QlmUIUtils;
using QlmLicenseLib;
using QlmServerUtils;
using Qlmsvc;
using QlmControls;

namespace QlmWeb
{
    public partial class ScheduledTasksFrm : DevExpress.XtraEditors.XtraForm
    {
        #region Private SendReportHelpers

        /// <summary>
        /// Chooses a branch from the combo's display text, not from the selected item object. The
        /// Graph and Gmail API names and one string-table entry each start their own account setup
        /// and return. Any other text is passed to LoadOutlookAccounts as the account name. Nothing
        /// happens when no item is selected.
        /// </summary>
        private void OnEmailProviderChanged(object sender, EventArgs e)
        {
            if (emailProviderCombo.SelectedItem != null)
            {
                if (string.Equals(emailProviderCombo.Text, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API))
                {
                    this.AddGraphMailAccount();
                    return;
                }

                if ((string.Equals(emailProviderCombo.Text, PelreBex.SoGmailApi.GMAIL_API) == true))
                {
                    this.AddGmailAccount();
                    return;
                }

                if ((string.Equals(emailProviderCombo.Text, StringTable.GetString2(592876)) == true))
                {
                    this.AddSmtpAccount();
                    return;
                }
                // Reached only when the text matched none of the three provider names above.
                this.LoadOutlookAccounts(emailProviderCombo.Text);
            }
        }

        #endregion

        #region ScheduledTasksMgr & view events

        /// <summary>
        /// Email editors need both checkboxes, so while the task checkbox is unchecked they stay
        /// disabled even if email is checked.
        /// </summary>
        private void OnEmailEnabledChanged(object sender, EventArgs e)
        {
            SetEmailControlsEnabled(emailEnabledCheck.Checked && taskEnabledCheck.Checked);
            SetTaskModified(true);
        }

        private void OnNameChanged(object sender, EventArgs e)
        {
            SetTaskModified(true);
        }

        private void OnDescriptionChanged(object sender, EventArgs e)
        {
            SetTaskModified(true);
        }

        private void OnAlertEnabledChanged(object sender, EventArgs e)
        {
            this.SetAlertMessageEnabled(alertEnabledCheck.Checked);
            this.SetTaskModified(true);
        }

        private void OnWebhookEnabledChanged(object sender, EventArgs e)
        {
            this.SetWebhookControlsEnabled(webhookEnabledCheck.Checked);
            SetTaskModified(true);
        }

        /// <summary>
        /// Applies the task checkbox state to the whole editor. The email group then follows the
        /// same two-checkbox rule as OnEmailEnabledChanged, so re-enabling a task does not enable
        /// its email controls unless email is also checked.
        /// </summary>
        private void SetTaskControlsEnabled(bool enable)
        {
            taskNameText.Enabled = enable;
            profileCombo.Enabled = enable;
            timingCombo.Enabled = enable;
            detailTabs.Enabled = enable;
            intervalSpin.Enabled = enable;
            dateText.Enabled = enable;
            intervalUnitCombo.Enabled = enable;
            detailTabs.Enabled = enable;
            lastRunDate.Enabled = enable;

            SetEmailControlsEnabled(enable && emailEnabledCheck.Checked);
        }

        /// <summary>
        /// Switches the email action editors as one group; every caller passes the combined
        /// task-and-email state.
        /// </summary>
        private void SetEmailControlsEnabled(bool enable)
        {
            emailText1.Enabled = enable;
            emailText2.Enabled = enable;
            emailSubjectText.Enabled = enable;
            emailCombo3.Enabled = enable;
            emailCombo2.Enabled = enable;
            emailProviderCombo.Enabled = enable;
            sendToCombo.Enabled = enable;
            logCombo.Enabled = enable;
        }

        private void SetAlertMessageEnabled(bool enable)
        {
            alertMessageMemo.Enabled = enable;
        }

        /// <summary>
        /// Webhook URL, user data and secret key editors follow the webhook checkbox alone, not the
        /// task checkbox.
        /// </summary>
        private void SetWebhookControlsEnabled(bool enable)
        {
            proxyText.Enabled = enable;
            authText.Enabled = enable;
            notesMemo.Enabled = enable;
        }

        /// <summary>
        /// A non-empty email body passes only when it equals the language database's PstrAlways
        /// string. Any other non-empty body cancels the close, if event args were given, and puts
        /// an error marker on the body editor. An empty or matching body clears the marker.
        /// </summary>
        private void ValidateOnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (emailBodyText.Text.Length > 0)
            {
                if (!emailBodyText.Text.Equals(QlmStandardLang.LanguageDatabase.PstrAlways))
                {
                    if (e != null)
                        e.Cancel = true;

                    validationProvider.SetError(emailBodyText, QlmStandardLang.LanguageDatabase.PstrErrorInvalidValue);
                    return;

                }
            }
            validationProvider.SetError(emailBodyText, "");
        }

        /// <summary>
        /// Copies a task into the editors, and a null task only disables them. The finally block
        /// resets SetLoading on every path, including the early return and any exception.
        /// Exceptions are swallowed, so a failure part-way leaves some editors showing the new task
        /// and others the previous one.
        /// </summary>
        private void ShowTask(ScheduledTask scheduledTask)
        {
            // Set when a stored email setting (server API, encryption or recipient) matches no
            // combo entry. The task is then passed to SetTaskModified as changed so the mismatch can be
            // saved over.
            bool unmatchedSetting = false;

            try
            {
                if (scheduledTask != null)
                {
                    SetLoading(true);

                    // The profile is looked up by its stored name. When it has an encryption key,
                    // a new queries manager is loaded from the profile's queries file and
                    // installed before the rest of the task is shown.
                    WebServiceProfile webServiceProfile = profileManager.Find(scheduledTask.WebServiceProfile);

                    if (webServiceProfile != null)
                    {
                        if (!string.IsNullOrEmpty(webServiceProfile.CommunicationEncryptionKey))
                        {
                            IsQueriesMgr queriesMgr = new IsQueriesMgr();
                            queriesMgr.LoadQueries(webServiceProfile.QueriesFile);
                            SetQueriesManager(queriesMgr);
                        }
                    }

                    taskNameText.Text = scheduledTask.Name;

                    // In server mode an undefined start date is shown as an empty editor;
                    // otherwise the stored time is converted to local time.
                    if (Properties.Settings.Default.ServerTasks && IsUndefinedDate(scheduledTask.StartingOn))
                        startDate.EditValue = "";
                    else
                        startDate.EditValue = scheduledTask.StartingOn.ToLocalTime();

                    // The task's Query is matched against the timing combo text. With no match the
                    // text is cleared, so the previous task's timing is not left on screen.
                    int index = FindComboIndex(scheduledTask.Query, timingCombo);

                    if (index != -1)
                        timingCombo.SelectedIndex = index;
                    else
                    {
                        timingCombo.Text = string.Empty;
                    }

                    taskEnabledCheck.Checked = scheduledTask.Enabled;

                    // Receives null when no profile has the stored name, since Find's result is
                    // assigned unchecked.
                    profileCombo.SelectedItem = webServiceProfile;
                    nameCheck.Checked = scheduledTask.ForceStartTime;
                    ShowTaskFilters(scheduledTask);
                    intervalSpin.Value = scheduledTask.RunEvery;
                    // The last run time is formatted with a format pattern taken from the string
                    // table.
                    dateText.Text = scheduledTask.ScheduledTaskLogger.LastRun.ToString(StringTable.GetString2(591322));
                    commandMemo.Text = scheduledTask.Notes;

                    // Selects the unit item whose runUnits equals the task's unit. If none
                    // matches, the previous selection stays.
                    foreach (RunUnitData runUnit in intervalUnitCombo.Properties.Items)
                        if (runUnit.runUnits == scheduledTask.RunTimeUnit)
                        {
                            intervalUnitCombo.SelectedItem = runUnit;
                            break;
                        }

                    lastRunDate.EditValue = scheduledTask.ScheduledTaskLogger.NextRunDate;

                    ActionEmail emailAction = scheduledTask.GetEmailAction();

                    if (emailAction != null)
                    {
                        emailSubjectText.Text = emailAction.Subject;

                        // A stored provider or template that is not in its combo sets
                        // unmatchedSetting, and that combo keeps its earlier selection.
                        index = FindComboIndex(emailAction.OutlookAccount, emailProviderCombo);
                        if (index != -1)
                            emailProviderCombo.SelectedIndex = index;
                        else
                            unmatchedSetting = true;

                        index = FindComboIndex(emailAction.EmailTemplate, emailCombo3);
                        if (index != -1)
                            emailCombo3.SelectedIndex = index;
                        else
                            unmatchedSetting = true;

                        // The Outlook profile is matched against the combo items.
                        string url = emailAction.OutlookProfile;

                        index = FindComboIndex(url, emailCombo2);

                        // An empty Outlook profile does not count as a mismatch, so a task without
                        // one can still load as unmodified.
                        if (index != -1)
                            emailCombo2.SelectedIndex = index;
                        else if (!string.IsNullOrEmpty(url))
                        {
                            unmatchedSetting = true;
                        }

                        emailText1.Text = emailAction.CcRecipients;
                        emailText2.Text = emailAction.BccRecipients;
                        emailEnabledCheck.Checked = true;
                        // The body editor receives the template value, the same one matched into
                        // emailCombo3 above, and ValidateOnClosing later checks it.
                        emailBodyText.Text = emailAction.EmailTemplate;
                    }
                    else
                        emailEnabledCheck.Checked = false;

                    var webhookAction = scheduledTask.GetWebhookAction();
                    if (webhookAction != null)
                    {
                        proxyText.Text = webhookAction.WebhookUrl;
                        authText.Text = webhookAction.UserData;
                        notesMemo.Text = webhookAction.SecretKey;
                        webhookEnabledCheck.Checked = webhookAction.Enabled;
                    }
                    else
                    {
                        webhookEnabledCheck.Checked = false;
                        proxyText.Text = string.Empty;
                        authText.Text = string.Empty;
                        notesMemo.Text = string.Empty;
                    }

                    // Runs after emailEnabledCheck has been set from the email action, because
                    // SetTaskControlsEnabled reads emailEnabledCheck.Checked to decide the email controls.
                    SetTaskControlsEnabled(taskEnabledCheck.Checked);

                    // An alert action checks the alert box and opens the alert tab. The tab choice
                    // below can still replace that tab.
                    ActionAlert alertAction = scheduledTask.GetAlertAction();
                    if (alertAction != null)
                    {
                        alertEnabledCheck.Checked = true;
                        alertMessageMemo.Text = alertAction.Message;
                        detailTabs.SelectedTabPage = alertTab;
                    }
                    else
                    {
                        alertEnabledCheck.Checked = false;
                        alertMessageMemo.Text = string.Empty;
                    }

                    // Tab priority is email, then alert, then an enabled webhook, and with none
                    // the current tab is kept. For example, a task with both email and alert
                    // actions opens on the email tab.
                    if (emailAction != null)
                        detailTabs.SelectedTabPage = emailTab;
                    else if (alertAction != null)
                    {
                        detailTabs.SelectedTabPage = alertTab;
                    }
                    else if (webhookAction != null)
                        if (webhookAction.Enabled)
                            detailTabs.SelectedTabPage = advancedTab;

                    // SetTaskModified(false) marks a clean load. True flags the form as changed because some
                    // stored value could not be shown.
                    SetTaskModified(unmatchedSetting);
                    return;
                }

                // Reached only for a null task, such as when the grid has no focused row.
                SetTaskControlsEnabled(false);
            }
            catch
            {
                return;
            }
            finally
            {
                SetLoading(false);
            }
        }

        #endregion

        #region View events

        private void OnTimingChanged(object sender, EventArgs e)
        {
            this.SetTaskModified(true);
        }

        /// <summary>
        /// The row read by handle goes to SetCurrentTask, and the task read back through
        /// GetFocusedTask is the one shown.
        /// </summary>
        private void OnFocusedTaskChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ScheduledTask scheduledTask = (ScheduledTask)taskGridView.GetRow(e.FocusedRowHandle);

            SetCurrentTask(scheduledTask);

            ScheduledTask focusedTask = GetFocusedTask();

            ShowTask(focusedTask);
        }

        /// <summary>
        /// Casts the focused row object to ScheduledTask; the result is null when the grid has no
        /// focused data row.
        /// </summary>
        private ScheduledTask GetFocusedTask()
        {
            return (ScheduledTask)taskGridView.GetFocusedRow();
        }

        private void OpenHelpPage(object sender, ItemClickEventArgs e)
        {
            // Opens the help address from the string table in the default browser.
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(590733), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }

        /// <summary>
        /// OnFocusedTaskChanged is detached while the data reloads and focus moves, so ShowTask
        /// runs once here instead of again from the event. The finally block reattaches it even
        /// when the refresh throws, and afterwards the form is flagged as modified.
        /// </summary>
        private void RefreshTaskList(object sender, ItemClickEventArgs e)
        {
            ScheduledTask scheduledTask = null;
            int selectedRow = 0;
            int taskCount = 0;
            ScheduledTask focusedTask = null;

            try
            {
                taskGridView.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedTaskChanged);

                scheduledTask = GetFocusedTask();

                selectedRow = taskGridView.FocusedRowHandle;

                // Warns when the focused task's name is no longer known to the task manager.
                if (!taskManager.TaskExists(scheduledTask.Name))
                    XtraMessageBox.Show(StringTable.GetString2(590645));

                taskGrid.RefreshDataSource();

                taskCount = taskManager.scheduledTasks.Count;

                // Restores the previous row position, clamped to the last row when the list has
                // shrunk. If handle 5 was focused and 5 tasks remain, focus moves to handle 4.
                if (selectedRow >= taskCount)
                    taskGridView.FocusedRowHandle = taskCount - 1;
                else
                    taskGridView.FocusedRowHandle = selectedRow;

                focusedTask = GetFocusedTask();

                ShowTask(focusedTask);
            }
            finally
            {
                taskGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedTaskChanged);
            }

            SetTaskModified(true);
        }

        /// <summary>
        /// Returns the zero-based position of the first item whose string form equals entry,
        /// ignoring case, or -1 when none does. A null item compares as an empty string, and a null
        /// entry matches nothing. With items "Daily" and "Weekly", the entry "weekly" gives 1.
        /// </summary>
        private int FindComboIndex(string entry, DevExpress.XtraEditors.ComboBoxEdit combo)
        {
            int result = 0;

            foreach (var item in combo.Properties.Items)
            {
                if (string.Compare(Convert.ToString(item), entry, true) == 0)
                    return result;
                result++;
            }

            return -1;
        }

        /// <summary>
        /// Searches the column named by field for value, passing rowHandle's initial int.MinValue
        /// as the start handle. That same value is returned when the column does not exist or the
        /// lookup throws.
        /// </summary>
        private int FindRowHandle(string field, string value)
        {
            int rowHandle = int.MinValue;

            try
            {
                DevExpress.XtraGrid.Columns.GridColumn col = taskGridView.Columns.ColumnByFieldName(field);

                if (col != null)
                {
                    rowHandle = taskGridView.LocateByValue(rowHandle, col, value);
                }
            }
            catch
            {
                // Do nothing
            }

            return rowHandle;
        }

        #endregion

        #region Proccess Events

        private void OnTaskEnabledChanged(object sender, EventArgs e)
        {
            SetTaskControlsEnabled(taskEnabledCheck.Checked);
            SetTaskModified(true);
        }

        /// <summary>
        /// Writes the chosen profile's name to the focused task. A profile with an encryption key
        /// gets a newly loaded queries manager first. AddQueries receives the queriesManager field
        /// in both cases, so a profile without a key reuses whichever manager the field already
        /// held.
        /// </summary>
        private void SaveProfile(object sender, EventArgs e)
        {
            IsQueriesMgr queriesMgr = null;

            if (profileCombo.SelectedItem != null)
            {
                WebServiceProfile webServiceProfile = (WebServiceProfile)profileCombo.SelectedItem;

                GetFocusedTask().WebServiceProfile = webServiceProfile.Name;

                if(!string.IsNullOrEmpty(webServiceProfile.CommunicationEncryptionKey))
                {
                    queriesMgr = new IsQueriesMgr();
                    queriesMgr.LoadQueries(webServiceProfile.QueriesFile);
                    SetQueriesManager(queriesMgr);
                }

                AddQueries(queriesManager);

                SetTaskModified(true);
            }
        }

        private void OnNotesChanged(object sender, EventArgs e)
        {
            SetTaskModified(true);
        }

        private void OnTabSelected(object sender, EventArgs e)
        {
            SetTaskModified(true);
        }

        private void OnPreviewChanged(object sender, EventArgs e)
        {
            SetTaskModified(true);
        }

        /// <summary>
        /// Background versus UI actions is decided by the ServerTasks setting at the moment of the
        /// click.
        /// </summary>
        private void RunTaskNow(object sender, ItemClickEventArgs e)
        {
            // Server mode runs the focused task's background actions and desktop mode its UI
            // actions. The form closes whether or not a task manager exists.
            if (taskManager != null)
                taskManager.ProcessScheduledTask(new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true }, GetFocusedTask(), Properties.Settings.Default.ServerTasks ? ScheduledTask.ActionType.Background : ScheduledTask.ActionType.UI);

            Close();
        }

        #endregion

        #region Export Grid View Data.
        /// <summary>
        /// Runs for each detail view the grid creates. Two date columns, both named from the string
        /// table, get DateTime formatting with one shared string-table pattern.
        /// </summary>
        private void FormatDetailGrid(object sender, CustomMasterRowEventArgs e)
        {
            GridView elementsView = detailGridView.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            elementsView.Columns.ColumnByFieldName(StringTable.GetString2(597753)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            elementsView.Columns.ColumnByFieldName(StringTable.GetString2(597753)).DisplayFormat.FormatString = StringTable.GetString2(597667);
            elementsView.Columns.ColumnByFieldName(StringTable.GetString2(597669)).DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            elementsView.Columns.ColumnByFieldName(StringTable.GetString2(597669)).DisplayFormat.FormatString = StringTable.GetString2(597667);
        }
        #endregion
    }
}
