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
        /// Dispatches on the provider's display text. Graph, Gmail and the default entry have their
        /// own handlers. Any other text is passed on as the OWA server name.
        /// </summary>
        private void OnEmailProviderChanged(object sender, EventArgs e)
        {
            if (cboEmailProvider.SelectedItem != null)
            {
                if (string.Equals(cboEmailProvider.Text, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API))
                {
                    this.ProcessGraphEmail();
                    return;
                }

                if ((string.Equals(cboEmailProvider.Text, PelreBex.SoGmailApi.GMAIL_API) == true))
                {
                    this.ProcessGmailEmail();
                    return;
                }

                if ((string.Equals(cboEmailProvider.Text, QlmStandardLang.LanguageDatabase.PstrEmailDefault) == true))
                {
                    this.ProcessDefaultEmail();
                    return;
                }
                this.ProcessOWAEmail(cboEmailProvider.Text);
            }
        }

        #endregion

        #region ScheduledTasksMgr & view events

        private void OnEmailEnabledChanged(object sender, EventArgs e)
        {
            // Email editors are usable only when email is checked and the task itself is active.
            SetEmailControlsEnabled(chDirCreateIfNotExist.Checked && chkDisplayErrors.Checked);
            State(true);
        }

        private void OnNameChanged(object sender, EventArgs e)
        {
            State(true);
        }

        private void OnDescriptionChanged(object sender, EventArgs e)
        {
            State(true);
        }

        private void OnAlertEnabledChanged(object sender, EventArgs e)
        {
            this.SetAlertMessageEnabled(chkWebDirPageRemote.Checked);
            this.State(true);
        }

        private void OnWebhookEnabledChanged(object sender, EventArgs e)
        {
            this.SetWebhookControlsEnabled(chkStoreWMLocally.Checked);
            State(true);
        }

        private void SetTaskControlsEnabled(bool enable)
        {
            txtTask.Enabled = enable;
            profileCombo.Enabled = enable;
            cboSchedule.Enabled = enable;
            xtraTabWebSite.Enabled = enable;
            spinNumber.Enabled = enable;
            txtMailSubject.Enabled = enable;
            cboDisplayWarning.Enabled = enable;
            xtraTabWebSite.Enabled = enable;
            dateEditTo.Enabled = enable;

            // Email editors also depend on the email checkbox, so enabling the task does not
            // unlock them on its own.
            SetEmailControlsEnabled(enable && chDirCreateIfNotExist.Checked);
        }

        private void SetEmailControlsEnabled(bool enable)
        {
            txtWebSubDirPageNo.Enabled = enable;
            txtWebDirRootName.Enabled = enable;
            emailSubjectText.Enabled = enable;
            cboWebIndexFilename.Enabled = enable;
            cboWebFileExt.Enabled = enable;
            cboEmailProvider.Enabled = enable;
            cboSendMailTo.Enabled = enable;
            cboAggregateEmails.Enabled = enable;
        }

        private void SetAlertMessageEnabled(bool enable)
        {
            alertMessageMemo.Enabled = enable;
        }

        private void SetWebhookControlsEnabled(bool enable)
        {
            txtStoreWMFolders.Enabled = enable;
            txtWMSubject.Enabled = enable;
            notesMemo.Enabled = enable;
        }

        /// <summary>
        /// Cancels closing while the body text is non-empty and differs from the PstrAlways string.
        /// Otherwise the error mark is cleared. A null e only sets the error mark.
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
        /// Loads a task's fields into the editors. A null task only disables the task controls. Any
        /// exception is swallowed, and the finally block always clears the loading flag, even on
        /// the early return.
        /// </summary>
        private void ShowTask(ScheduledTask scheduledTask)
        {
            // Set when a stored email setting (server API, encryption or recipient) matches no
            // combo entry. The task is then passed to State as changed so the mismatch can be
            // saved over.
            bool paramTravelReportError = false;

            try
            {
                if (scheduledTask != null)
                {
                    // Raised before the editors are filled so that the change handlers they fire
                    // can tell a load from a user edit. SetLoading(false) in the finally block
                    // undoes it.
                    SetLoading(true);

                    WebServiceProfile webServiceProfile = profileManager.GetProfile(scheduledTask.profileName);

                    if (webServiceProfile != null)
                    {
                        if (!string.IsNullOrEmpty(webServiceProfile.key))
                        {
                            IsQueriesMgr queriesMgr = new IsQueriesMgr();
                            queriesMgr.Set(webServiceProfile.key);
                            SetQueriesManager(queriesMgr);
                        }
                    }

                    txtTask.Text = scheduledTask.name;

                    // In server mode an undefined start date shows as an empty editor rather than
                    // being converted to local time.
                    if (StaticSelfHolder098.Instance.IsServerMode && IsUndefinedDate(scheduledTask.startDate))
                        dateEditFrom.EditValue = "";
                    else
                        dateEditFrom.EditValue = scheduledTask.startDate.ToLocalTime();

                    int index = FindComboIndex(scheduledTask.job, cboSchedule);

                    if (index != -1)
                        cboSchedule.SelectedIndex = index;
                    else
                    {
                        // An unknown job name leaves the combo blank instead of keeping the
                        // previous task's selection.
                        cboSchedule.Text = string.Empty;
                    }

                    chkDisplayErrors.Checked = scheduledTask.active;

                    profileCombo.SelectedItem = webServiceProfile;
                    chkSendWMByMail.Checked = scheduledTask.commandEnabled;
                    ShowTaskFilters(scheduledTask);
                    ShowTaskDays(scheduledTask);
                    spinNumber.Value = scheduledTask.interval;
                    txtMailSubject.Text = scheduledTask.lastRun.ToString(StringTable.GetString2(591322));
                    commandMemo.Text = scheduledTask.command;

                    foreach (RunUnitData runUnit in cboDisplayWarning.Properties.Items)
                        if (runUnit.runUnits == scheduledTask.runUnit)
                        {
                            cboDisplayWarning.SelectedItem = runUnit;
                            break;
                        }

                    dateEditTo.EditValue = scheduledTask.endDate;

                    ActionEmail emailAction = scheduledTask.GetAction<ActionEmail>();

                    if (emailAction != null)
                    {
                        emailSubjectText.Text = emailAction.Subject;

                        index = FindComboIndex(emailAction.ServerApi, cboEmailProvider);
                        if (index != -1)
                            cboEmailProvider.SelectedIndex = index;
                        else
                            paramTravelReportError = true;

                        index = FindComboIndex(emailAction.SmtpEncryption, cboWebIndexFilename);
                        if (index != -1)
                            cboWebIndexFilename.SelectedIndex = index;
                        else
                            paramTravelReportError = true;

                        // The recipient may be stored encrypted, so it is decrypted before
                        // matching against the combo items.
                        string url = emailAction.To;

                        if (SettingProfileMgr.IsEncrypted(url))
                            url = SettingProfileMgr.Decrypt(url);

                        index = FindComboIndex(url, cboWebFileExt);

                        if (index != -1)
                            cboWebFileExt.SelectedIndex = index;
                        else if (!string.IsNullOrEmpty(url))
                        {
                            paramTravelReportError = true;
                        }

                        txtWebSubDirPageNo.Text = emailAction.Cc;
                        txtWebDirRootName.Text = emailAction.Bcc;
                        chDirCreateIfNotExist.Checked = true;
                        emailBodyText.Text = emailAction.Body;
                    }
                    else
                        chDirCreateIfNotExist.Checked = false;

                    var webhookAction = scheduledTask.GetAction<ActionWebhook>();
                    if (webhookAction != null)
                    {
                        txtStoreWMFolders.Text = webhookAction.Url;
                        txtWMSubject.Text = webhookAction.Username;
                        notesMemo.Text = webhookAction.Password;
                        chkStoreWMLocally.Checked = webhookAction.Active;
                    }
                    else
                    {
                        chkStoreWMLocally.Checked = false;
                        txtStoreWMFolders.Text = string.Empty;
                        txtWMSubject.Text = string.Empty;
                        notesMemo.Text = string.Empty;
                    }

                    // Runs after asow has been set from the email action, because
                    // SetTaskControlsEnabled reads asow.Checked to decide the email controls.
                    SetTaskControlsEnabled(chkDisplayErrors.Checked);

                    ActionAlert alertAction = scheduledTask.GetAction<ActionAlert>();
                    if (alertAction != null)
                    {
                        chkWebDirPageRemote.Checked = true;
                        alertMessageMemo.Text = alertAction.Message;
                        xtraTabWebSite.SelectedTabPage = xtraTabWebSiteRemote;
                    }
                    else
                    {
                        chkWebDirPageRemote.Checked = false;
                        alertMessageMemo.Text = string.Empty;
                    }

                    // Tab priority when several actions exist is email, then alert, then an active
                    // webhook. With none of them the current tab is kept.
                    if (emailAction != null)
                        xtraTabWebSite.SelectedTabPage = xtraTabWebSiteLocal;
                    else if (alertAction != null)
                    {
                        xtraTabWebSite.SelectedTabPage = xtraTabWebSiteRemote;
                    }
                    else if (webhookAction != null)
                        if (webhookAction.Active)
                            xtraTabWebSite.SelectedTabPage = advancedTab;

                    // State(false) marks a clean load. True flags the form as changed because some
                    // stored value could not be shown.
                    State(paramTravelReportError ? true : false);
                    return;
                }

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
            this.State(true);
        }

        private void OnFocusedTaskChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The clicked row becomes the current task first. The editors are then filled from the
            // grid's focused row.
            ScheduledTask scheduledTask = (ScheduledTask)TaskGridView1.GetRow(e.FocusedRowHandle);

            SetCurrentTask(scheduledTask);

            ScheduledTask focusedTask = GetFocusedTask();

            ShowTask(focusedTask);
        }

        private ScheduledTask GetFocusedTask()
        {
            return (ScheduledTask)TaskGridView1.GetFocusedRow();
        }

        private void OpenHelpPage(object sender, ItemClickEventArgs e)
        {
            ProcessUtils.Run(StringTable.GetString2(590733), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }

        private void RefreshTaskList(object sender, ItemClickEventArgs e)
        {
            ScheduledTask scheduledTask = null;
            int selectedRow = 0;
            int taskCount = 0;
            ScheduledTask focusedTask = null;

            try
            {
                // The handler is detached so that changing the selection below does not run
                // ShowTask twice. The finally block always reattaches it.
                TaskGridView1.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedTaskChanged);

                scheduledTask = GetFocusedTask();

                selectedRow = GridViewUtils.GetSelectedRowIndex(TaskGridView1);

                // Adds the focused task back through the task manager. A false return is reported,
                // but the grid is still refreshed.
                if (!taskManager.Add(scheduledTask))
                    XtraMessageBox.Show(StringTable.GetString2(590645));

                TaskGrid1.RefreshDataSource();

                taskCount = taskManager.scheduledTasks.Count;

                // Keeps the same row selected after the refresh. If the list got shorter, the last
                // row is selected instead. For example, row 5 with 3 tasks selects row 2.
                if (selectedRow >= taskCount)
                    GridViewUtils.SetSelectedIndex(TaskGridView1, taskCount - 1);
                else
                    GridViewUtils.SetSelectedIndex(TaskGridView1, selectedRow);

                focusedTask = GetFocusedTask();

                ShowTask(focusedTask);
            }
            finally
            {
                TaskGridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedTaskChanged);
            }

            State(true);
        }

        /// <summary>
        /// Returns the zero-based position of the first item whose text equals entry, ignoring
        /// case, or -1 if none does. A null entry never matches a non-null item's text.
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

        private int FindRowHandle(string field, string value)
        {
            // int.MinValue serves as the not-found result and is also the start handle for the
            // search. Any exception, such as an unknown field, returns it unchanged.
            int rowHandle = int.MinValue;

            try
            {
                DevExpress.XtraGrid.Columns.GridColumn col = TaskGridView1.Columns.ColumnByFieldName(field);

                if (col != null)
                {
                    rowHandle = TaskGridView1.LocateByValue(rowHandle, col, value);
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
            SetTaskControlsEnabled(chkDisplayErrors.Checked);
            State(true);
        }

        /// <summary>
        /// Saves the chosen profile name on the focused task, then reloads the query list for that
        /// profile. The queries manager is only replaced when the profile has a key; otherwise the
        /// previous one stays in use.
        /// </summary>
        private void SaveProfile(object sender, EventArgs e)
        {
            IsQueriesMgr queriesMgr = null;

            if (profileCombo.SelectedItem != null)
            {
                WebServiceProfile webServiceProfile = (WebServiceProfile)profileCombo.SelectedItem;

                GetFocusedTask().profileName = webServiceProfile.name;

                if(!string.IsNullOrEmpty(webServiceProfile.key))
                {
                    queriesMgr = new IsQueriesMgr();
                    queriesMgr.Set(webServiceProfile.key);
                    SetQueriesManager(queriesMgr);
                }

                LoadQueries();

                OnProfileChanged(sender, e);
            }
        }

        private void OnNotesChanged(object sender, EventArgs e)
        {
            State(true);
        }

        private void OnTabSelected(object sender, EventArgs e)
        {
            State(true);
        }

        private void OnPreviewChanged(object sender, EventArgs e)
        {
            State(true);
        }

        private void RunTaskNow(object sender, ItemClickEventArgs e)
        {
            // Server mode sends the test run as Disabled and desktop mode as Enabled. The form
            // closes whether or not a task manager exists.
            if (taskManager != null)
                taskManager.SendTestScheduledTask(StaticSelfHolder098.Instance.IsServerMode ? ScheduledTask.ActionType.Disabled : ScheduledTask.ActionType.Enabled);

            Close();
        }

        #endregion

        #region Export Grid View Data.
        /// <summary>
        /// Sets both date columns of each expanded detail view to the same DateTime display format.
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
