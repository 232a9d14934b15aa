/*
 * Backs an options dialog with data entry, an SMTP test send and control of a Windows service. The
 * OK and Cancel handlers close the form with a dialog result, and the browse handlers fill text
 * fields from file and folder dialogs. The read-only properties let the caller read the chosen
 * values. Most read controls directly, while others return form fields. The service handlers all
 * report through UpdateServiceStatus, which refreshes the controller, writes its status into a
 * label and enables the start or stop link from a registry check, a checkbox and the current
 * status. Start and stop first wait up to ten seconds through the controller. If the target state
 * is still not reached, they show a wait form, poll again for up to ten seconds and report failure
 * in a message box.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using PelreBex;

namespace QlmWeb
{
    /// <summary>
    /// 选项设置窗体。
    /// </summary>
    public partial class OptionsFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 确认并保存设置。
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            // SaveSettings runs before DialogResult is set. If it throws, the two lines after it
            // do not run and the form stays open without an OK result.
            SaveSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 取消设置。
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            // SaveSettings is not called on this path. The properties below still read the
            // controls, so the caller has to check DialogResult before trusting them.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// 选择查询定义文件。
        /// </summary>
        private void OnBrowseQueriesXmlClick(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringTable.GetString2(580622);
            // The text field changes only when the user confirms the dialog with OK.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                queriesFileText.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Getters such as this one return form fields. Others below read a control on every
        /// access, so they reflect whatever the control holds at the moment of reading.
        /// </summary>
        public bool FieldListUpdated
        {
            get { return fieldListUpdated; }
        }

        /// <summary>
        /// The path is returned as typed or browsed, with no check that the file exists.
        /// </summary>
        public string QueriesXmlFile
        {
            get { return queriesFileText.Text; }
        }

        public string BackupFolder
        {
            get { return backupFolderText.Text; }
        }

        public string EmailTemplatesFolder
        {
            get { return emailTemplatesText.Text; }
        }

        public string AffiliatesPortalUrl
        {
            get { return affiliatesPortalUrl; }
        }

        public bool StartQLMAgent
        {
            get { return startQlmAgentCheck.Checked; }
        }

        public bool UseAgentAsService
        {
            get { return skipDailyTasksCheck.Checked; }
        }

        public int RecentOrders
        {
            get { return recentOrders; }
        }

        public int UpcomingRenewals
        {
            get { return m_UpcomingRenewals; }
        }

        public int ActiveUserThreshold
        {
            get { return activeUserThreshold; }
        }

        public bool OverwriteLocalEmailTemplates
        {
            get { return overwriteLocalEmailTemplates; }
        }

        public bool DoNotSendEmptyEmails
        {
            get { return doNotSendEmptyEmails; }
        }

        public bool SkipSpecialDailyTasks
        {
            get { return skipSpecialDailyTasks; }
        }

        public bool AllowExpiryDateOnPermanentLicense
        {
            get { return allowExpiryDateOnPermanentLicense; }
        }

        public bool DisplayProductPropertiesInColumns
        {
            get { return displayProductPropertiesInColumns; }
        }

        /// <summary>
        /// Each of these three getters returns the live checked state of its own checkbox.
        /// </summary>
        public bool ApplySMTPSettingsToServer
        {
            get { return smtpApplyToServerCheck.Checked; }
        }

        public bool ApplyGraphApiSettingsToServer
        {
            get { return graphApplyToServerCheck.Checked; }
        }

        public bool ApplyGmailApiSettingsToServer
        {
            get { return gmailApplyToServerCheck.Checked; }
        }

        /// <summary>
        /// Reading this property also writes the checked choice into the shared TelroNex.soGraphMail
        /// settings before returning it as an int. The value returned is what the settings hold
        /// after that write.
        /// </summary>
        public int GraphApiImageHandling
        {
            get
            {
                // The unboxing cast needs EditValue to hold an ImagesEmbedding value. A null
                // EditValue throws NullReferenceException, and a value of another type throws
                // InvalidCastException.
                TelroNex.soGraphMail.ImageHandling = (ImagesEmbedding)graphImageHandlingLookUp.EditValue;
                return (int)TelroNex.soGraphMail.ImageHandling;
            }
        }

        /// <summary>
        /// Same write-then-read pattern as GraphApiImageHandling, applied to TelroNex.soGmail.
        /// </summary>
        public int GmailApiImageHandling
        {
            get
            {
                // Every read repeats the write into TelroNex.soGmail, so reading twice leaves the
                // shared settings unchanged after the first read.
                TelroNex.soGmail.ImageHandling = (ImagesEmbedding)gmailImageHandlingLookUp.EditValue;
                return (int)TelroNex.soGmail.ImageHandling;
            }
        }

        /// <summary>
        /// 测试数据库配置是否可用。
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        private void OnTestConnectionClick(object sender, EventArgs e)
        {
            string strMsgBoxInputData = null;
            // SendMail fills strCurPwd through an out parameter, and the failure branch shows it
            // as the error text.
            string strCurPwd = null;
            try
            {
                // The port is parsed with int.Parse. Empty or non-numeric text throws
                // FormatException, and values beyond the int range throw OverflowException; both
                // end in the catch below. For example, port text "abc" gives a message box with
                // the FormatException message. The test mail goes to the address in smtpUserText,
                // which also fills the next argument of that value.
                if (new SmtpSender(smtpSenderAliasText.Text, smtpSenderEmailText.Text, smtpServerText.Text, int.Parse(smtpPortText.Text), smtpEncryptedCheck.Checked, smtpUserText.Text, smtpPasswordText.Text, true).SendMail(
                    smtpUserText.Text, smtpSenderAliasText.Text, smtpUserText.Text, "", "", StringTable.GetString2(581043), StringTable.GetString2(581016), false, null, out strCurPwd, out strMsgBoxInputData))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, StringTable.GetString2(581004), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // A false result without an exception shows the text that SendMail returned
                    // through strCurPwd, with an error icon.
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, strCurPwd, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception h)
            {
                // This catch covers the port parse, the SmtpSender constructor and SendMail alike,
                // and shows only the exception message.
                DevExpress.XtraEditors.XtraMessageBox.Show(this, h.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 根据备份选项启用或禁用备份设置面板。
        /// </summary>
        private void OnBackupToggleChanged(object sender, EventArgs e)
        {
            smtpPanel.Enabled = smtpAuthCheck.Checked;
        }

        /// <summary>
        /// 选择目录。
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        private void OnBrowseBackupFolderClick(object sender, EventArgs e)
        {
            folderBrowserDialog.Description = StringTable.GetString2(580973);
            folderBrowserDialog.SelectedPath = emailTemplatesText.Text;
            // Cancelling the dialog leaves the text field unchanged.
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                emailTemplatesText.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// 选择目录。
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        private void OnBrowseEmailTemplatesClick(object sender, EventArgs e)
        {
            folderBrowserDialog.Description = StringTable.GetString2(580286);
            folderBrowserDialog.SelectedPath = backupFolderText.Text;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Only an OK result copies the selected path back into the text field.
                backupFolderText.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void OnOpenWebsiteLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // The URL comes from the string table and is handed to the browser helper together
            // with fixed flags.
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(580499), "", false, ProcessWindowStyle.Normal, true);
        }

        private void OnOpenSupportLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(579837), "", false, ProcessWindowStyle.Normal, true);
        }

        /// <summary>
        /// 打开所点击的链接。
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="i">包含链接数据的参数</param>
        private void OnHyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs i)
        {
            // With UseShellExecute set to true, the shell picks the handler for i.Link, so the
            // link can be a URL or a file path.
            Process ols = new Process();
            ols.StartInfo.FileName = i.Link;
            ols.StartInfo.Arguments = StringTable.GetString2(580052);
            ols.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            ols.StartInfo.UseShellExecute = true;
            try
            {
                // Any failure to start the process is swallowed, so a bad link shows nothing to
                // the user.
                ols.Start();
            }
            catch
            {
            }
        }

        private bool IsValidQueriesXmlFile()
        {
            // OpenSubKey returns null when the key is missing. The ?. operator then makes the
            // whole argument null, and Convert.ToString turns that null object into an empty
            // string.
            string value = Convert.ToString(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringTable.GetString2(580008))?.GetValue(string.Empty));
            // The comparison ignores case. A missing key or empty value gives false, as does a
            // value matching the string-table entry. Any other non-empty value gives true.
            if (string.IsNullOrEmpty(value) || string.Compare(value, StringTable.GetString2(578376), true) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 勾选服务选项前进行检查。
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        private void OnServiceCheckChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // The registry check runs only when the box is being turned on. Unchecking goes
            // through without a check.
            if ((bool)e.NewValue)
            {
                if (!IsValidQueriesXmlFile())
                {
                    // Setting Cancel keeps the checkbox at its old value. Any open wait form is
                    // closed before the message box appears.
                    e.Cancel = true;
                    DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, StringResources.ServiceQueriesFileNotValid, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 刷新服务的启动/停止链接。
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        private void RefreshServiceLinks(object sender, EventArgs e)
        {
            // Building a ServiceController does not touch the service. If the named service is not
            // installed, reading its status in UpdateServiceStatus throws
            // InvalidOperationException out of this handler.
            if (skipDailyTasksCheck.Checked)
            {
                ServiceController sc = new ServiceController(StringTable.GetString2(578372));
                UpdateServiceStatus(sc);
                return;
            }
            // With the checkbox off, both links are disabled without querying the service.
            licenseLinkLabel2.Enabled = false;
            licenseLinkLabel1.Enabled = false;
        }

        private void OnDocumentationLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(578312), "", false, ProcessWindowStyle.Normal, true);
        }

        private void OnStartServiceClick(object sender, EventArgs e)
        {
            // UpdateServiceStatus enables licenseLinkLabel1 only while the service reports
            // Running, so this handler acts only in that state. Any exception from the status
            // query is shown in a message box.
            if (licenseLinkLabel1.Enabled)
            {
                try
                {
                    ServiceController sc = new ServiceController(StringTable.GetString2(584955));
                    UpdateServiceStatus(sc);
                }
                catch (Exception f)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, f.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 显示服务状态并更新启动/停止链接。
        /// </summary>
        /// <param name="sc">服务控制器</param>
        private void UpdateServiceStatus(ServiceController sc)
        {
            // ServiceController caches its status, so Refresh is needed before reading Status.
            // Otherwise a reused controller would report a stale value.
            sc.Refresh();
            // The status text is written before the validity check, so the label shows the status
            // even when both links end up disabled.
            licenseLabel4.Text = string.Format(StringTable.GetString2(584942), sc.Status);
            if (!IsValidQueriesXmlFile() || !skipDailyTasksCheck.Checked)
            {
                licenseLinkLabel2.Enabled = false;
                licenseLinkLabel1.Enabled = false;
                return;
            }

            if (sc != null)
            {
                // Running enables licenseLinkLabel1 and disables licenseLinkLabel2, and Stopped
                // does the reverse. Pending or paused states leave both links as they were. For
                // example, StartPending after a slow start keeps the previous enablement.
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    licenseLinkLabel2.Enabled = false;
                    licenseLinkLabel1.Enabled = true;
                    return;
                }
                if (sc.Status == ServiceControllerStatus.Stopped)
                {
                    licenseLinkLabel2.Enabled = true;
                    licenseLinkLabel1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 启动服务。
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        private void OnStartServiceLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Start throws if the service cannot be started, and WaitForStatus throws a timeout
            // after ten seconds. Both failures are only traced, and the fallback below then takes
            // over.
            ServiceController sc = new ServiceController(StringTable.GetString2(584894));
            try
            {
                if (sc != null)
                {
                    sc.Start();
                    sc.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 10));
                    UpdateServiceStatus(sc);
                }
            }
            catch (Exception f)
            {
                Trace.WriteLine(f.Message);
            }

            // The fallback runs only when the first wait did not reach Running.
            if (sc.Status != ServiceControllerStatus.Running)
            {
                ShowWaitForm(StringTable.GetString2(584840), StringTable.GetString2(585044));
                // With a 1000 ms interval and a 10000 ms cap, the poll sleeps at most ten times.
                // That adds about ten seconds to the ten already spent in WaitForStatus.
                WaitForServiceStatus(sc, ServiceControllerStatus.Running, 1000, 10000);
                UpdateServiceStatus(sc);
                // Only a still-failed start closes the wait form here before the message box is
                // shown.
                if (sc.Status != ServiceControllerStatus.Running)
                {
                    DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, StringResources.ServiceStartFailed, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 执行命令。
        /// </summary>
        /// <param name="command">要执行的命令</param>
        /// <param name="args">命令参数</param>
        private void RunCommand(string command, string args)
        {
            // A new QlmLicense built from empty strings and false flags is passed to
            // QlmWebEngine.DisplayCompanyBlogWeb together with the command and its arguments.
            QlmWebEngine.DisplayCompanyBlogWeb(new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false), command, args, true, true);
        }

        /// <summary>Shows the wait form with its caption and description while the service changes state.</summary>
        private void ShowWaitForm(string caption, string description)
        {
            // SplashScreenManager.Default can be null, which the null-conditional calls below
            // allow for.
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(this, typeof(DevExpress.XtraWaitForm.WaitForm), false, false, false);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default?.SetWaitFormCaption(caption);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default?.SetWaitFormDescription(description);
        }

        /// <summary>
        /// 等待服务达到指定状态。
        /// </summary>
        /// <param name="sc">服务控制器</param>
        /// <param name="scStatus">期望的服务状态</param>
        /// <param name="retryInterval">重试间隔（毫秒）</param>
        /// <param name="maxWait">最长等待时间（毫秒）</param>
        private void WaitForServiceStatus(ServiceController sc, ServiceControllerStatus scStatus, int retryInterval, int maxWait)
        {
            // The status is checked before the first sleep, so a service already in the target
            // state returns at once. A maxWait of 0 skips waiting entirely. With a retryInterval
            // of 0, waitFor never grows, so the loop ends only when the status is reached.
            int waitFor = 0;
            while (sc.Status != scStatus && waitFor < maxWait)
            {
                // Thread.Sleep runs on the calling thread. When called from a UI handler, the form
                // does not respond between polls.
                Thread.Sleep(retryInterval);
                // Without Refresh, sc.Status would keep its cached value and the loop could not
                // see the change.
                sc.Refresh();
                waitFor += retryInterval;
            }
        }

        /// <summary>
        /// 停止服务。
        /// </summary>
        /// <param name="sender">事件源对象</param>
        /// <param name="e">事件参数</param>
        private void OnStopServiceLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Unlike the start handler, any exception from Stop or WaitForStatus is discarded
            // without tracing before the fallback check.
            ServiceController sc = new ServiceController(StringTable.GetString2(584443));
            try
            {
                if (sc != null)
                {
                    sc.Stop();
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 10));
                    UpdateServiceStatus(sc);
                }
            }
            catch { }

            if (sc.Status != ServiceControllerStatus.Stopped)
            {
                ShowWaitForm(StringTable.GetString2(583033), StringTable.GetString2(582951));
                WaitForServiceStatus(sc, ServiceControllerStatus.Stopped, 1000, 10000);
                UpdateServiceStatus(sc);
                // A service still not Stopped after the poll closes the wait form and reports the
                // failure in a message box.
                if (sc.Status != ServiceControllerStatus.Stopped)
                {
                    DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, StringResources.ServiceStopFailed, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 选择导入文件。
        /// </summary>
        private void OnBrowseImportFileClick(object sender, EventArgs e)
        {
            openFileDialog.Filter = StringTable.GetString2(582367);
            // As with the queries file, the field is updated only when the user confirms with OK.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                importFileText.Text = openFileDialog.FileName;
            }
        }
    }
}
