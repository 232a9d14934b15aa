/*
 * Fills the form's combos with email accounts, queries, interval units and template files, loads
 * the scheduled-task list from a file under the user directory into the grid, and copies editor
 * values back into the current task. FillTaskDetails is the main write-back path: SaveTask and
 * RunTaskNow call it first, and it runs only when taskModified is set and LoadingTask is clear. It
 * sets pendingSave, which RunTaskNow reads to decide whether to write the task file. The send-to
 * and aggregate-email settings are stored as integer bit masks, spread into checked combo items on
 * display and summed back on apply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace QlmWeb
{
    public partial class ScheduledTasksFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Fills the provider combo with the accounts returned for the given Outlook profile. The
        /// combo is cleared first, so a null result or an exception leaves it empty or partly
        /// filled. Errors are logged with code 20 and are not rethrown.
        /// </summary>
        private void LoadOutlookAccounts(string outlookProfile)
        {
            try
            {
                this.emailProviderCombo.Properties.Items.Clear();
                System.Collections.ArrayList dataAccounts = IsOutlook.IsOutlookUtils.GetOutlookAccounts(outlookProfile);
                if ((dataAccounts != null))
                {
                    this.emailProviderCombo.Properties.Items.AddRange(dataAccounts);
                }
            }
            catch (Exception qlmErrex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(qlmErrex, 20, StringTable.GetString2(592076));
            }
        }

        /// <summary>
        /// AddSmtpAccount, AddGraphMailAccount and AddGmailAccount each clear the list and add one
        /// account of that sender, so only the last usable sender called remains in the list.
        /// </summary>
        private void AddSmtpAccount()
        {
            if ((PelreBex.TelroNex.smtpSender != null))
            {
                // A null sender or an empty SmtpServer skips the clear, so whatever the combo
                // already holds, such as Outlook accounts, stays in place. The Graph and Gmail
                // variants below do the same when their sender is null or ValidateSettings returns
                // false.
                if ((!string.IsNullOrEmpty(PelreBex.TelroNex.smtpSender.SmtpServer)))
                {
                    this.emailProviderCombo.Properties.Items.Clear();
                    this.emailProviderCombo.Properties.Items.Add(new QlmUtils.SoSmtpEmailAccount(PelreBex.TelroNex.smtpSender));
                }
            }
        }

        private void AddGraphMailAccount()
        {
            if ((PelreBex.TelroNex.soGraphMail != null))
            {
                if ((PelreBex.TelroNex.soGraphMail.ValidateSettings()))
                {
                    this.emailProviderCombo.Properties.Items.Clear();
                    this.emailProviderCombo.Properties.Items.Add(new QlmUtils.SoGraphApiEmailAccount(PelreBex.TelroNex.soGraphMail));
                }
            }
        }

        private void AddGmailAccount()
        {
            if ((PelreBex.TelroNex.soGmail != null))
            {
                if ((PelreBex.TelroNex.soGmail.ValidateSettings()))
                {
                    this.emailProviderCombo.Properties.Items.Clear();
                    this.emailProviderCombo.Properties.Items.Add(new QlmUtils.SoGmailApiEmailAccount(PelreBex.TelroNex.soGmail));
                }
            }
        }

        /// <summary>
        /// Lists only the queries that are not separators. A null manager or a null query list
        /// leaves the combo empty.
        /// </summary>
        private void AddQueries(QlmServerUtils.IsQueriesMgr qm)
        {
            try
            {
                this.timingCombo.Properties.Items.Clear();
                if (((qm != null) && (qm.Queries != null)))
                {
                    foreach (QlmServerUtils.IsQuery qry in qm.Queries)
                    {
                        if (!qry.Separator)
                        {
                            this.timingCombo.Properties.Items.Add(qry);
                        }
                    }
                }
            }
            catch (Exception qlmErrex)
            {
                // Errors while listing queries are logged with code 25 and swallowed, so the
                // timing combo keeps whatever items were added before the failure.
                PelreBex.TelroNex.m_evtLog.WriteException(qlmErrex, 25, StringTable.GetString2(592046));
            }
        }

        /// <summary>
        /// Prepares the form for task editing: refreshes the query list, fills the interval units
        /// once, loads the tasks file and binds the grid. Any failure is logged with code 25 and
        /// the form stays open with whatever was loaded up to that point.
        /// </summary>
        private void LoadScheduledTask()
        {
            string tasksFile;
            QlmUIUtils.ScheduledTask.ActionType actionType;
            try
            {
                this.AddQueries(this.queriesManager);
                // The units are added only when the combo is empty, so repeated calls do not
                // duplicate Days, Hours and Minutes. Days is selected by default because it is the
                // first item added.
                if ((this.intervalUnitCombo.Properties.Items.Count == 0))
                {
                    var runUnit = new ScheduledTasksFrm.RunUnitData();
                    runUnit.Name = WebResources.Days;
                    runUnit.runUnits = QlmUIUtils.ScheduledTask.RunUnits.Days;
                    this.intervalUnitCombo.Properties.Items.Add(runUnit);
                    this.intervalUnitCombo.SelectedItem = runUnit;

                    runUnit = new ScheduledTasksFrm.RunUnitData();
                    runUnit.Name = WebResources.Hours;
                    runUnit.runUnits = QlmUIUtils.ScheduledTask.RunUnits.Hours;
                    this.intervalUnitCombo.Properties.Items.Add(runUnit);

                    runUnit = new ScheduledTasksFrm.RunUnitData();
                    runUnit.Name = WebResources.Minutes;
                    runUnit.runUnits = QlmUIUtils.ScheduledTask.RunUnits.Minutes;
                    this.intervalUnitCombo.Properties.Items.Add(runUnit);
                }
                tasksFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(592335));
                // The ServerTasks setting picks the action type passed to the loader: Background
                // when it is true, UI when it is false.
                actionType = Properties.Settings.Default.ServerTasks ? QlmUIUtils.ScheduledTask.ActionType.Background : QlmUIUtils.ScheduledTask.ActionType.UI;
                this.taskManager.Load(tasksFile, actionType);
                // Binding happens after taskManager.Load so the grid shows the loaded list.
                this.taskGrid.DataSource = this.taskManager.scheduledTasks;
                this.taskGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(OnFocusedTaskChanged);
            }
            catch (Exception exc)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(exc, 25, StringTable.GetString2(592285));
            }
        }

        /// <summary>
        /// Rebuilds the template combo from the files in one folder and clears its text, so no
        /// earlier selection survives. The folder is chosen in order: the EmailTemplatesFolder of
        /// the profile named by the current task, then the EmailTemplatesFolder setting, then a
        /// fixed subfolder of UserDir.
        /// </summary>
        private void LoadEmailTemplateFiles()
        {
            string templatesFolder;
            QlmUIUtils.ScheduledTask task = this.CurrentTask;
            this.emailCombo3.Properties.Items.Clear();
            this.emailCombo3.Text = "";
            templatesFolder = string.Empty;
            if ((task != null))
            {
                QlmServerUtils.WebServiceProfile profile = this.profileManager.Find(task.WebServiceProfile);
                if ((profile != null))
                {
                    templatesFolder = profile.EmailTemplatesFolder;
                }
            }
            if (string.IsNullOrEmpty(templatesFolder))
            {
                templatesFolder = Properties.Settings.Default.EmailTemplatesFolder;
                if (string.IsNullOrEmpty(templatesFolder))
                {
                    templatesFolder = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(591565));
                }
            }
            // A folder that does not exist leaves the combo empty. Otherwise each file matching
            // the pattern becomes one EmailTemplateData item holding its full path.
            if (Directory.Exists(templatesFolder))
            {
                FileInfo[] templateFiles = new DirectoryInfo(templatesFolder).GetFiles(StringTable.GetString2(591526));
                if ((templateFiles != null))
                {
                    foreach (FileInfo templateFile in templateFiles)
                    {
                        EmailTemplateData template = new EmailTemplateData();
                        template.FilePath = templateFile.FullName;
                        this.emailCombo3.Properties.Items.Add(template);
                    }
                }
            }
        }

        /// <summary>
        /// Commits pending edits to the current task, then adds a new task through taskManager and
        /// resets the editors for it: the subject is cleared, the first template and query are
        /// selected and the task is enabled.
        /// </summary>
        private void SaveTask(object sender, EventArgs e)
        {
            this.FillTaskDetails(this.CurrentTask);
            // While LoadingTask is true, any FillTaskDetails call made during the control resets
            // does nothing, so the reset values are not written into a task. The finally block
            // clears the flag even when a step throws.
            this.LoadingTask = true;
            try
            {
                QlmUIUtils.ScheduledTask task = this.taskManager.AddScheduledTask();
                this.taskNameText.Text = task.Name;
                this.emailSubjectText.Text = string.Empty;
                if ((this.emailCombo3.Properties.Items.Count > 0))
                {
                    this.emailCombo3.SelectedIndex = 0;
                }
                if ((this.timingCombo.Properties.Items.Count > 0))
                {
                    this.timingCombo.SelectedIndex = 0;
                }
                this.taskEnabledCheck.Checked = true;
                this.ShowTask(task);
                this.taskGrid.RefreshDataSource();
                // Looks up the new task's name in a grid column. int.MinValue means no row was
                // found, and in that case the focused row is left unchanged.
                int rowHandle = this.FindRowHandle(StringTable.GetString2(591742), task.Name);
                if ((rowHandle != int.MinValue))
                {
                    this.taskGridView.FocusedRowHandle = rowHandle;
                }
                this.ShowTask(this.GetFocusedTask());
            }
            catch
            {
            }
            finally
            {
                this.LoadingTask = false;
            }
            // dirty is set after the try block, so it is set even when adding or showing the task
            // fails.
            this.dirty = true;
        }

        /// <summary>
        /// Writes the name, subject, template path, query, enabled state and both bit masks
        /// straight into the current task. Unlike FillTaskDetails, it does not check taskModified
        /// or LoadingTask and does not call RenameScheduledTask. Buttons are updated even when
        /// there is no current task.
        /// </summary>
        private void ApplyEmailAction(object sender, EventArgs e)
        {
            QlmUIUtils.ScheduledTask task = this.CurrentTask;
            if ((task != null))
            {
                task.Name = this.taskNameText.Text;
                QlmUIUtils.ActionEmail actionEmail = task.GetEmailAction();
                actionEmail.Subject = this.emailSubjectText.Text;
                if ((this.emailCombo3.SelectedIndex != -1))
                {
                    EmailTemplateData template = (EmailTemplateData)this.emailCombo3.SelectedItem;
                    actionEmail.EmailTemplate = template.FilePath;
                }
                if ((this.timingCombo.SelectedIndex != -1))
                {
                    task.Query = this.timingCombo.SelectedItem.ToString();
                }
                task.Enabled = this.taskEnabledCheck.Checked;
                this.ApplySentEmailCount(task);
                this.ApplyAggregateEmailCount(task);
            }
            this.UpdateButtons();
        }

        /// <summary>
        /// Commits pending edits and writes the tasks file only when FillTaskDetails has set
        /// pendingSave. pendingSave is cleared only after Save returns, so a save that throws
        /// leaves it set and the next call tries again. Errors are shown to the user in a message
        /// box.
        /// </summary>
        private void RunTaskNow()
        {
            string tasksFile;
            try
            {
                this.FillTaskDetails(this.CurrentTask);
                if (this.pendingSave)
                {
                    tasksFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(590998));
                    this.taskManager.Save(tasksFile, true);
                    this.pendingSave = false;
                }
            }
            catch (Exception exc)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, exc.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns the SendMailTo mask into a list of enum values for the checked combo. Each enum
        /// value that shares at least one bit with the mask is included. For example, a mask of 5
        /// selects the values 1 and 4. A mask of 0 skips the loop and clears every check.
        /// </summary>
        private void FillSendToOptions(QlmUIUtils.ScheduledTask task)
        {
            List<QlmServerUtils.QlmApp.ESendMailTo> sendTo = new List<QlmServerUtils.QlmApp.ESendMailTo>();
            if ((task.SendMailTo != 0))
            {
                foreach (int value in Enum.GetValues(typeof(QlmServerUtils.QlmApp.ESendMailTo)))
                {
                    if (((task.SendMailTo & value) != 0))
                    {
                        sendTo.Add((QlmServerUtils.QlmApp.ESendMailTo)value);
                    }
                }
            }
            this.sendToCombo.SetEditValue(sendTo);
        }

        /// <summary>
        /// Adds up the checked values to rebuild SendMailTo. For example, checking 1 and 4 gives 5.
        /// The sum matches the bitwise OR only when the checked values share no bits. With nothing
        /// checked the result is 0.
        /// </summary>
        private void ApplySentEmailCount(QlmUIUtils.ScheduledTask task)
        {
            int total = 0;
            foreach (object value in this.sendToCombo.Properties.Items.GetCheckedValues())
            {
                total += (int)value;
            }
            task.SendMailTo = total;
        }

        /// <summary>
        /// Same mask-to-list conversion as FillSendToOptions, applied to AggregateEmails and the
        /// log combo.
        /// </summary>
        private void FillAggregateEmailOptions(QlmUIUtils.ScheduledTask task)
        {
            List<QlmServerUtils.QlmApp.EAggregateEmails> aggregateEmails = new List<QlmServerUtils.QlmApp.EAggregateEmails>();
            if ((task.AggregateEmails != 0))
            {
                foreach (int value in Enum.GetValues(typeof(QlmServerUtils.QlmApp.EAggregateEmails)))
                {
                    if (((task.AggregateEmails & value) != 0))
                    {
                        aggregateEmails.Add((QlmServerUtils.QlmApp.EAggregateEmails)value);
                    }
                }
            }
            this.logCombo.SetEditValue(aggregateEmails);
        }

        /// <summary>
        /// Rebuilds AggregateEmails as the sum of the checked log-combo values, so no checks gives
        /// 0.
        /// </summary>
        private void ApplyAggregateEmailCount(QlmUIUtils.ScheduledTask task)
        {
            int total = 0;
            foreach (object value in this.logCombo.Properties.Items.GetCheckedValues())
            {
                total += (int)value;
            }
            task.AggregateEmails = total;
        }

        /// <summary>
        /// Copies the editor controls into the given task, but only when the form is marked
        /// modified and not in the middle of a programmatic load. It sets pendingSave so RunTaskNow
        /// knows the task file must be written. It clears taskModified at the end only when a task
        /// was given, so a null task leaves the modified flag set.
        /// </summary>
        private void FillTaskDetails(QlmUIUtils.ScheduledTask task)
        {
            char[] separators = new char[] { ':', ' ' };
            if (this.taskModified)
            {
                if (!this.LoadingTask)
                {
                    this.pendingSave = true;
                    if ((task != null))
                    {
                        // The rename goes through taskManager while task.Name still holds the old
                        // name, so the manager can find the entry it is renaming before Name is
                        // overwritten.
                        if ((task.Name != this.taskNameText.Text))
                        {
                            this.taskManager.RenameScheduledTask(task, this.taskNameText.Text);
                        }
                        task.Name = this.taskNameText.Text;
                        if ((this.timingCombo.SelectedIndex != -1))
                        {
                            task.Query = this.timingCombo.SelectedItem.ToString();
                        }
                        task.Enabled = this.taskEnabledCheck.Checked;
                        this.ApplySentEmailCount(task);
                        this.ApplyAggregateEmailCount(task);
                        task.RunEvery = (int)this.intervalSpin.Value;

                        // Splits the time text on colons and spaces and drops empty entries. For
                        // example, "14:30" gives hour 14 and minute 30, and "9 : 05" gives hour 9
                        // and minute 5. Text with fewer than two parts, non-numeric parts or an
                        // out-of-range hour or minute throws, and the catch assigns a fixed
                        // fallback value.
                        string[] timeParts = this.dateText.Text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            task.StartingAt = new DateTime(1789, 1, 1, Convert.ToInt32(timeParts[0]), Convert.ToInt32(timeParts[1]), 0);
                        }
                        catch
                        {
                            task.StartingAt = new DateTime(2013, 12, 31, 0, 0, 0);
                        }
                        // A value in the date picker replaces StartingAt entirely, so the hour and
                        // minute parsed above are discarded whenever a date is chosen.
                        if ((this.startDate.EditValue != null))
                        {
                            task.StartingAt = (DateTime)this.startDate.EditValue;
                        }
                        // The selected unit is cast back to the RunUnitData that LoadScheduledTask
                        // put in the combo, and its enum value is copied into the task.
                        var objRunUnitData = (ScheduledTasksFrm.RunUnitData)this.intervalUnitCombo.SelectedItem;
                        task.RunTimeUnit = objRunUnitData.runUnits;
                        if ((this.profileCombo.SelectedItem != null))
                        {
                            task.WebServiceProfile = this.profileCombo.SelectedItem.ToString();
                        }
                        task.ForceStartTime = this.nameCheck.Checked;
                        task.Notes = this.commandMemo.Text;

                        QlmUIUtils.ActionEmail actionEmail = task.GetEmailAction();
                        // The checkbox decides whether the email action exists: when checked, the
                        // action is created if missing and then filled; when unchecked, an
                        // existing action is removed from the task.
                        if (this.emailEnabledCheck.Checked)
                        {
                            if ((actionEmail == null))
                            {
                                actionEmail = new QlmUIUtils.ActionEmail();
                                task.AddAction(actionEmail);
                            }
                            actionEmail.Subject = this.emailSubjectText.Text;
                            if ((this.emailCombo3.SelectedIndex != -1))
                            {
                                EmailTemplateData template = (EmailTemplateData)this.emailCombo3.SelectedItem;
                                actionEmail.EmailTemplate = template.ToString();
                            }
                            if ((this.emailCombo2.SelectedItem != null))
                            {
                                actionEmail.OutlookProfile = this.emailCombo2.SelectedItem.ToString();
                            }
                            if ((this.emailProviderCombo.SelectedItem != null))
                            {
                                actionEmail.OutlookAccount = this.emailProviderCombo.SelectedItem.ToString();
                            }
                            actionEmail.CcRecipients = this.emailText1.Text;
                            actionEmail.BccRecipients = this.emailText2.Text;
                            // This runs after the template assignment above, so when the email
                            // action is enabled EmailTemplate ends up holding the body text.
                            actionEmail.EmailTemplate = this.emailBodyText.Text;
                        }
                        else if ((actionEmail != null))
                        {
                            task.RemoveAction(actionEmail);
                        }

                        QlmUIUtils.ActionAlert actionAlert = task.GetAlertAction();
                        // The alert action follows the same rule as email: it is created and
                        // filled when the box is checked and removed when it is cleared.
                        if (this.alertEnabledCheck.Checked)
                        {
                            if ((actionAlert == null))
                            {
                                actionAlert = new QlmUIUtils.ActionAlert();
                                task.AddAction(actionAlert);
                            }
                            actionAlert.Message = this.alertMessageMemo.Text;
                        }
                        else if ((actionAlert != null))
                        {
                            task.RemoveAction(actionAlert);
                        }

                        QlmUIUtils.ActionWebhook actionWebhook = task.GetWebhookAction();
                        // Unlike email and alert, the webhook action is never removed here.
                        // Clearing the box only sets Enabled to false, so its URL, user data and
                        // key stay on the task and come back if the box is checked again.
                        if (this.webhookEnabledCheck.Checked)
                        {
                            if ((actionWebhook == null))
                            {
                                actionWebhook = new QlmUIUtils.ActionWebhook();
                                task.AddAction(actionWebhook);
                            }
                            actionWebhook.WebhookUrl = this.proxyText.Text;
                            actionWebhook.UserData = this.authText.Text;
                            actionWebhook.SecretKey = this.notesMemo.Text;
                            actionWebhook.Enabled = true;
                        }
                        else if ((actionWebhook != null))
                        {
                            actionWebhook.Enabled = false;
                        }
                        // taskModified is reset only at the end of a full copy into a non-null
                        // task, so a later call does nothing until the editors are marked modified
                        // again.
                        this.taskModified = false;
                    }
                }
            }
        }
    }
}
