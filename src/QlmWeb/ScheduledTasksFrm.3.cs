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
            if (aspb.SelectedItem != null)
            {
                if (string.Equals(aspb.Text, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API))
                {
                    this.ProcessGraphEmail();
                    return;
                }

                if ((string.Equals(aspb.Text, PelreBex.SoGmailApi.GMAIL_API) == true))
                {
                    this.ProcessGmailEmail();
                    return;
                }

                if ((string.Equals(aspb.Text, QlmStandardLang.LanguageDatabase.PstrEmailDefault) == true))
                {
                    this.ProcessDefaultEmail();
                    return;
                }
                this.ProcessOWAEmail(aspb.Text);
            }
        }

        #endregion

        #region ScheduledTasksMgr & view events

        private void OnEmailEnabledChanged(object sender, EventArgs e)
        {
            // Email editors are usable only when email is checked and the task itself is active.
            SetEmailControlsEnabled(asow.Checked && asos.Checked);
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
            this.SetAlertMessageEnabled(aspg.Checked);
            this.State(true);
        }

        private void OnWebhookEnabledChanged(object sender, EventArgs e)
        {
            this.SetWebhookControlsEnabled(asri.Checked);
            State(true);
        }

        private void SetTaskControlsEnabled(bool enable)
        {
            asor.Enabled = enable;
            profileCombo.Enabled = enable;
            asop.Enabled = enable;
            asot.Enabled = enable;
            ason.Enabled = enable;
            aspw.Enabled = enable;
            asoo.Enabled = enable;
            asot.Enabled = enable;
            aspy.Enabled = enable;

            // Email editors also depend on the email checkbox, so enabling the task does not
            // unlock them on its own.
            SetEmailControlsEnabled(enable && asow.Checked);
        }

        private void SetEmailControlsEnabled(bool enable)
        {
            aspc.Enabled = enable;
            aspa.Enabled = enable;
            emailSubjectText.Enabled = enable;
            asoy.Enabled = enable;
            asox.Enabled = enable;
            aspb.Enabled = enable;
            asqr.Enabled = enable;
            asra.Enabled = enable;
        }

        private void SetAlertMessageEnabled(bool enable)
        {
            alertMessageMemo.Enabled = enable;
        }

        private void SetWebhookControlsEnabled(bool enable)
        {
            asrk.Enabled = enable;
            asro.Enabled = enable;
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

                    asor.Text = scheduledTask.name;

                    // In server mode an undefined start date shows as an empty editor rather than
                    // being converted to local time.
                    if (StaticSelfHolder098.Instance.IsServerMode && IsUndefinedDate(scheduledTask.startDate))
                        aspx.EditValue = "";
                    else
                        aspx.EditValue = scheduledTask.startDate.ToLocalTime();

                    int index = FindComboIndex(scheduledTask.job, asop);

                    if (index != -1)
                        asop.SelectedIndex = index;
                    else
                    {
                        // An unknown job name leaves the combo blank instead of keeping the
                        // previous task's selection.
                        asop.Text = string.Empty;
                    }

                    asos.Checked = scheduledTask.active;

                    profileCombo.SelectedItem = webServiceProfile;
                    asrr.Checked = scheduledTask.commandEnabled;
                    ShowTaskFilters(scheduledTask);
                    ShowTaskDays(scheduledTask);
                    ason.Value = scheduledTask.interval;
                    aspw.Text = scheduledTask.lastRun.ToString(StringTable.GetString2(591322));
                    commandMemo.Text = scheduledTask.command;

                    foreach (RunUnitData runUnit in asoo.Properties.Items)
                        if (runUnit.runUnits == scheduledTask.runUnit)
                        {
                            asoo.SelectedItem = runUnit;
                            break;
                        }

                    aspy.EditValue = scheduledTask.endDate;

                    ActionEmail emailAction = scheduledTask.GetAction<ActionEmail>();

                    if (emailAction != null)
                    {
                        emailSubjectText.Text = emailAction.Subject;

                        index = FindComboIndex(emailAction.ServerApi, aspb);
                        if (index != -1)
                            aspb.SelectedIndex = index;
                        else
                            paramTravelReportError = true;

                        index = FindComboIndex(emailAction.SmtpEncryption, asoy);
                        if (index != -1)
                            asoy.SelectedIndex = index;
                        else
                            paramTravelReportError = true;

                        // The recipient may be stored encrypted, so it is decrypted before
                        // matching against the combo items.
                        string url = emailAction.To;

                        if (SettingProfileMgr.IsEncrypted(url))
                            url = SettingProfileMgr.Decrypt(url);

                        index = FindComboIndex(url, asox);

                        if (index != -1)
                            asox.SelectedIndex = index;
                        else if (!string.IsNullOrEmpty(url))
                        {
                            paramTravelReportError = true;
                        }

                        aspc.Text = emailAction.Cc;
                        aspa.Text = emailAction.Bcc;
                        asow.Checked = true;
                        emailBodyText.Text = emailAction.Body;
                    }
                    else
                        asow.Checked = false;

                    var webhookAction = scheduledTask.GetAction<ActionWebhook>();
                    if (webhookAction != null)
                    {
                        asrk.Text = webhookAction.Url;
                        asro.Text = webhookAction.Username;
                        notesMemo.Text = webhookAction.Password;
                        asri.Checked = webhookAction.Active;
                    }
                    else
                    {
                        asri.Checked = false;
                        asrk.Text = string.Empty;
                        asro.Text = string.Empty;
                        notesMemo.Text = string.Empty;
                    }

                    // Runs after asow has been set from the email action, because
                    // SetTaskControlsEnabled reads asow.Checked to decide the email controls.
                    SetTaskControlsEnabled(asos.Checked);

                    ActionAlert alertAction = scheduledTask.GetAction<ActionAlert>();
                    if (alertAction != null)
                    {
                        aspg.Checked = true;
                        alertMessageMemo.Text = alertAction.Message;
                        asot.SelectedTabPage = aspd;
                    }
                    else
                    {
                        aspg.Checked = false;
                        alertMessageMemo.Text = string.Empty;
                    }

                    // Tab priority when several actions exist is email, then alert, then an active
                    // webhook. With none of them the current tab is kept.
                    if (emailAction != null)
                        asot.SelectedTabPage = asou;
                    else if (alertAction != null)
                    {
                        asot.SelectedTabPage = aspd;
                    }
                    else if (webhookAction != null)
                        if (webhookAction.Active)
                            asot.SelectedTabPage = advancedTab;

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
            ScheduledTask scheduledTask = (ScheduledTask)asol.GetRow(e.FocusedRowHandle);

            SetCurrentTask(scheduledTask);

            ScheduledTask focusedTask = GetFocusedTask();

            ShowTask(focusedTask);
        }

        private ScheduledTask GetFocusedTask()
        {
            return (ScheduledTask)asol.GetFocusedRow();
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
                asol.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedTaskChanged);

                scheduledTask = GetFocusedTask();

                selectedRow = GridViewUtils.GetSelectedRowIndex(asol);

                // Adds the focused task back through the task manager. A false return is reported,
                // but the grid is still refreshed.
                if (!taskManager.Add(scheduledTask))
                    XtraMessageBox.Show(StringTable.GetString2(590645));

                asok.RefreshDataSource();

                taskCount = taskManager.scheduledTasks.Count;

                // Keeps the same row selected after the refresh. If the list got shorter, the last
                // row is selected instead. For example, row 5 with 3 tasks selects row 2.
                if (selectedRow >= taskCount)
                    GridViewUtils.SetSelectedIndex(asol, taskCount - 1);
                else
                    GridViewUtils.SetSelectedIndex(asol, selectedRow);

                focusedTask = GetFocusedTask();

                ShowTask(focusedTask);
            }
            finally
            {
                asol.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedTaskChanged);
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
                DevExpress.XtraGrid.Columns.GridColumn col = asol.Columns.ColumnByFieldName(field);

                if (col != null)
                {
                    rowHandle = asol.LocateByValue(rowHandle, col, value);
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
            SetTaskControlsEnabled(asos.Checked);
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
