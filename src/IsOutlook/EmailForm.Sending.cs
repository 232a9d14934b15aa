/*
 * Sends the composed email, either as one plain message or as one personalised message per data
 * row. OnSendClick first checks that the chosen account's provider is configured. It then copies
 * the body HTML (from the editor or a template file) and the recipient fields into mQlmMailer.Md,
 * creates a cancellation source and shows the wait form. Next it calls SendEmailsWithErrorReport,
 * which wraps SendEmails. SendEmails reads Md, the data rows and the cancellation token back from
 * the mailer, and reports progress through the shared splashManager. SendToAddressList sends the
 * body to each cc address separately, and the Apply methods reset the account combo to a single
 * account.
 */
using DevExpress.Office.Services.Implementation;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraSplashScreen;
using QlmUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace IsOutlook
{
    public partial class EmailForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Reads the mailer state that OnSendClick set up, so it must run after Md, the token and
        /// splashManager are assigned.
        /// </summary>
        private void SendEmails(bool sendOneEmailPerCustomer)
        {
            string errorMsg = "";
            string ccEmailAddress = "";
            string bccEmailAddress = "";
            string firstName = "";
            CancellationToken token;
            MailProcessorCallbackArgs additionalArgsFromCaller = null;
            string subject = "";
            string debugMsg = "";
            int i = 0;

            // Without a row set nothing is sent at all, not even the plain mail below.
            if (mQlmMailer.Dgvrows == null)
                return;

            // Without special tags, one mail goes to the typed To, Cc and Bcc with no attachments
            // and no per-row processing. Its error text is not examined.
            if (mQlmMailer.EmailContainsSpecialTags(mQlmMailer.Md.htmlText) == false)
            {
                mQlmMailer.SendSimpleMail(toEdit.Text, ccEdit.Text, bccEdit.Text, subjectEdit.Text, mQlmMailer.Md.htmlText, new List<string>(), mQlmMailer.Md.accountData, replyToEdit.Text, string.Empty, out errorMsg);

                return;
            }

            // i counts every row reached, including rows skipped below, so the progress text shows
            // rows processed rather than mails sent.
            i = 0;
            foreach (DataRow item in mQlmMailer.Dgvrows)
            {
                try
                {
                    i++;

                    // The token is read from the mailer on every row. Cancelling the source handed
                    // to the wait form throws OperationCanceledException here, before this row is
                    // sent.
                    token = mQlmMailer.CancellationToken;
                    token.ThrowIfCancellationRequested();

                    string toEmailAddress = string.Empty;
                    // Reset per row so that one row's distribution list does not carry over to the
                    // next.
                    ccEmailAddress = string.Empty;

                    // With RecipientsFromData, To comes from the row's WorkEmailAddress and cc
                    // from its distribution-list column. Otherwise every row goes to the typed To
                    // address and only the content is personalised.
                    if (mQlmMailer.RecipientsFromData == true)
                    {
                        toEmailAddress = mQlmMailer.GetDataRowValue(item, "WorkEmailAddress");
                        ccEmailAddress = mQlmMailer.GetDataRowValue(item, MailProcessor.DISTRIBUTIONLIST);
                    }
                    else
                    {
                        toEmailAddress = toEdit.Text;
                    }

                    splashManager.SetWaitFormDescription(string.Format("Sending email {0} of {1}", i, mQlmMailer.Dgvrows.Count));

                    splashManager.SetWaitFormCaption("Sending to: " + toEmailAddress);

                    // bcc restarts from Md.bcc on each row because the group owner's address may
                    // be appended to it below.
                    bccEmailAddress = mQlmMailer.Md.bcc;

                    firstName = mQlmMailer.GetDataRowValue(item, "FirstName");

                    // Rows the mailer reports as already sent are skipped. The first name and the
                    // per-customer flag are passed so the mailer can apply its own rule.
                    if (mQlmMailer.EmailAlreadySent(toEmailAddress, firstName, sendOneEmailPerCustomer) == true)
                        continue;

                    // This list is passed to both ProcessVariables2 calls and then to
                    // SendSimpleMail, so any files that variable processing adds go out with this
                    // row's mail.
                    List<string> pdfFileList = new List<string>();

                    // Only the body call receives these args. Their ccRecipients are merged into
                    // the cc list below, while the subject call passes null.
                    additionalArgsFromCaller = new MailProcessorCallbackArgs();

                    //Replace variables with customer information, e.g. FirstName.
                    subject = mQlmMailer.ProcessVariables2(item, mQlmMailer.Md.subject, pdfFileList, 0, null);

                    var body = mQlmMailer.ProcessVariables2(item, mQlmMailer.Md.htmlText, pdfFileList, 0, additionalArgsFromCaller);

                    // Adds the row's user-group owner to bcc. This happens only when a Graph
                    // sender exists and the bcc-owner option is checked. Any failure here, such as
                    // a missing UserGroupEmailUID column, is swallowed, so the mail still goes
                    // without the owner copy.
                    try
                    {
                        QlmServerUtils.QlmUserGroup emailUserGroup = null;

                        if (mQlmMailer.SoGraphMail != null && mQlmMailer.Md.bccUserGroupOwner == true)
                        {
                            var userGroupEmailUID = Convert.ToString(item["UserGroupEmailUID"]);

                            if (string.IsNullOrEmpty(userGroupEmailUID) == false)
                            {
                                // A UID equal to ADMIN, compared case-insensitively, is never
                                // resolved to an affiliate.
                                if (string.Compare(userGroupEmailUID, "ADMIN", true) != 0)
                                {

                                    emailUserGroup = mQlmMailer.UserGroupMgr.FindAffiliate(userGroupEmailUID);


                                    // A CustomerID of -1 is treated as having no matching
                                    // affiliate row.
                                    if (emailUserGroup != null && emailUserGroup.CustomerID != -1)
                                    {
                                        //Find the user group in the spreadsheet.
                                        var userGroupRow = mQlmMailer.UserGroupMgr.DbGetAllAfilliates().Tables[0].Select("Id = " + emailUserGroup.CustomerID);

                                        if (userGroupRow != null && userGroupRow.Length > 0)
                                        {
                                            //Get the email UID value.
                                            var contactEmailAddress = mQlmMailer.GetDataRowValue(userGroupRow[0], "WorkEmailAddress");

                                            if (string.IsNullOrEmpty(contactEmailAddress) == false)
                                            {
                                                if (string.Compare(contactEmailAddress, "ADMIN", true) != 0)
                                                {
                                                    if (string.IsNullOrEmpty(bccEmailAddress) == false)
                                                    {
                                                        bccEmailAddress += ";";
                                                    }
                                                    bccEmailAddress += contactEmailAddress;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }

                    // cc is built from three parts in order: the typed cc, the recipients gathered
                    // during body processing, and the row's distribution list.
                    string ccList = mQlmMailer.Md.cc;
                    ccList = QlmEmailer.AppendRecipients(ccList, additionalArgsFromCaller.ccRecipients);
                    ccList = QlmEmailer.AppendRecipients(ccList, ccEmailAddress);

                    // debugMsg is not checked. Failures that throw are caught below, logged, and
                    // the loop moves on to the next row.
                    mQlmMailer.SendSimpleMail(toEmailAddress, ccList, bccEmailAddress, subject, body, pdfFileList, mQlmMailer.Md.accountData, replyToEdit.Text, string.Empty, out debugMsg);

                    // Runs synchronously from the click handler, so the sleep blocks the form's
                    // thread for the configured delay between sends.
                    if (mQlmMailer.DelayBetweenBatchEmailSendsInMilliseconds > 0)
                        Thread.Sleep(mQlmMailer.DelayBetweenBatchEmailSendsInMilliseconds);
                }
                catch (OperationCanceledException ex)
                {
                    // Cancellation is logged and rethrown, which ends the loop.
                    // SendEmailsWithErrorReport then catches it and reports it.
                    PelreBex.TelroNex.m_evtLog.WriteException(ex, "Sending emails was cancelled", 230, "EmailForm:SendEmails");
                    throw ex;
                }
                catch (Exception ex)
                {
                    // Any other error affects only this row; the following rows are still
                    // attempted.
                    PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error sending email", 40, "EmailForm:SendEmails");
                }
            }
        }

        private void OnSendClick(object sender, ItemClickEventArgs a)
        {
            EmailAccountEntry selectedEntry = default;
            try
            {
                // If no account is selected, the cast yields null, the Provider check throws, and
                // the outer catch only logs it. The form stays open.
                mQlmMailer.Md.accountData = (SoEmailAccount)accountCombo.SelectedItem;

                // Each provider needs its own settings: SMTP must exist and be enabled, Graph
                // needs a ClientID, and Gmail needs a ClientSecret. A missing setting shows a
                // warning and returns before anything is sent.
                if (mQlmMailer.Md.accountData.Provider == PelreBex.EmailAccountProvider.Smtp)
                {
                    if (mQlmMailer.SoSmtp == null || mQlmMailer.SoSmtp.Enabled == false)
                    {
                        XtraMessageBox.Show(this, "Please configure the SMTP account before sending.", PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (mQlmMailer.Md.accountData.Provider == PelreBex.EmailAccountProvider.MicrosoftGraphApi)
                {
                    if (mQlmMailer.SoGraphMail == null || string.IsNullOrEmpty(mQlmMailer.SoGraphMail.ClientID) == true)
                    {
                        XtraMessageBox.Show(this, "Please configure the Microsoft Graph account before sending.", PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (mQlmMailer.Md.accountData.Provider == PelreBex.EmailAccountProvider.GmailApi)
                {
                    if (mQlmMailer.SoGmail == null || string.IsNullOrEmpty(mQlmMailer.SoGmail.ClientSecret) == true)
                    {
                        XtraMessageBox.Show(this, "Please configure the Gmail account before sending.", PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Images are embedded in the exported HTML through DataStringUriProvider, so the
                // body carries them inline.
                HtmlDocumentExporterOptions options = new HtmlDocumentExporterOptions();
                options.EmbedImages = true;

                selectedEntry = (EmailAccountEntry)accountCombo2.SelectedItem;

                if (useTemplateFile == true)
                {
                    // When useTemplateFile is set, the body is read from the file named by the second combo's
                    // entry instead of the editor.
                    mQlmMailer.Md.htmlText = System.IO.File.ReadAllText(selectedEntry.name);
                }
                else
                {
                    mQlmMailer.Md.htmlText = bodyEditor.Document.GetHtmlText(bodyEditor.Document.Range, new DataStringUriProvider(), options);
                }

                // SendEmails reads these Md fields, but its plain-mail path still reads To, Cc and
                // Bcc directly from the edits.
                mQlmMailer.Md.to = toEdit.Text;
                mQlmMailer.Md.cc = ccEdit.Text;
                mQlmMailer.Md.bcc = bccEdit.Text;
                mQlmMailer.Md.subject = subjectEdit.Text;
                mQlmMailer.Md.bccUserGroupOwner = bccCheckItem.Checked;

                // A fresh source is created on every click. Its token is stored on the mailer for
                // SendEmails, and the source itself is sent to the wait form so that the form can
                // cancel it.
                mQlmMailer.Cts = new CancellationTokenSource();
                mQlmMailer.CancellationToken = mQlmMailer.Cts.Token;

                splashManager = new SplashScreenManager(this, typeof(WaitForm1), true, true);
                splashManager.ShowWaitForm();
                splashManager.SendCommand(WaitForm1.WaitFormCommand.SendObject, mQlmMailer.Cts);
                splashManager.SetWaitFormDescription("Preparing to send emails");

                // Blocks until every row is processed or sending is cancelled. Exceptions are
                // reported inside this call, so the code below still runs.
                SendEmailsWithErrorReport(sendOnePerCustomerItem.Checked);

                splashManager.CloseWaitForm();

                // The mailer's last send result is shown only after the wait form closes.
                if (mQlmMailer.SoSendMailResult.result == false)
                {
                    XtraMessageBox.Show(this, mQlmMailer.SoSendMailResult.errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    PelreBex.TelroNex.m_evtLog.WriteError(mQlmMailer.SoSendMailResult.errorMessage, 25, "SendEmailButton_Click");
                }

                // The form closes with OK after any completed attempt, even when the result
                // reported failure.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Turns any exception from SendEmails, including cancellation, into a message box (when
        /// enabled) and a log entry, so OnSendClick continues normally.
        /// </summary>
        private void SendEmailsWithErrorReport(bool sendOneEmailPerCustomer)
        {
            string errorMessage;
            try
            {
                SendEmails(sendOneEmailPerCustomer);
            }
            catch (Exception ex)
            {
                // The prefix is joined directly to the exception text with no separator.
                errorMessage = string.Concat("EmailForm:btnSend_Click", ex.Message);

                if (mQlmMailer.ShowMessageBoxes == true)
                {
                    XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                PelreBex.TelroNex.m_evtLog.WriteError(errorMessage, 25, "EmailForm:btnSend_Click");
            }
        }

        private void SendToAddressList()
        {
            char[] separators;
            string[] addresses;
            int index;
            string address;
            string debugMsg = "";
            SoEmailAccount account;
            string errorMessage;

            try
            {
                account = (SoEmailAccount)accountCombo.SelectedItem;

                separators = new char[] { ',', ';' };
                addresses = ccEdit.Text.Split(separators, StringSplitOptions.RemoveEmptyEntries);

                for (index = 0; index < addresses.Length; index++)
                {
                    address = addresses[index];

                    if (mQlmMailer.EmailAlreadySent(address, string.Empty, false) == false)
                    {
                        // This uses the document's HtmlText directly, not the embedded-image
                        // export used by OnSendClick. An exception here stops the remaining
                        // addresses.
                        mQlmMailer.SendSimpleMail(address, string.Empty, string.Empty, subjectEdit.Text, bodyEditor.Document.HtmlText, null, account, replyToEdit.Text, string.Empty, out debugMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = string.Concat("EmailForm:SendEmailToMyselfButton_Click", ex.Message);

                if (mQlmMailer.ShowMessageBoxes == true)
                {
                    XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                PelreBex.TelroNex.m_evtLog.WriteError(errorMessage, 30, "EmailForm:SendEmailToMyselfButton_Click");
            }

            // The form closes with OK whether or not sending failed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Adds the contact groups to providerCombo without clearing it first, so calling this
        /// twice would list the groups twice. A null result is only logged.
        /// </summary>
        private void LoadContactGroups()
        {
            try
            {
                ArrayList contactGroups = QlmUtils.EmailUtils.GetContactGroups();

                if (contactGroups != null)
                {
                    providerCombo.Properties.Items.AddRange(contactGroups);
                }
                else
                {
                    PelreBex.TelroNex.m_evtLog.WriteInformation("No contact groups were found", 75, "EmailForm:LoadContactGroups");
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error loading contact groups", 155, "EmailForm:LoadContactGroups");
            }
        }

        private void ApplyGraphApiAccount()
        {
            SoGraphApiEmailAccount account;
            try
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation("Applying the Microsoft Graph account", 186, "EmailForm:ApplyGraphApiAccount");

                // The account is built from the mailer's sender; the combo holds only this account, and it is
                // selected.
                account = new SoGraphApiEmailAccount(mQlmMailer.SoGraphMail);

                // Clearing first and selecting index 0 leaves this account as the combo's only
                // entry, so OnSendClick's cast of SelectedItem gets it.
                accountCombo.Properties.Items.Clear();
                accountCombo.Properties.Items.Add(account);
                accountCombo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error applying the Microsoft Graph account", 160, "EmailForm:ApplyGraphApiAccount");
            }
        }

        /// <summary>
        /// Works like ApplyGraphApiAccount, but wraps the mailer's Gmail sender, which OnSendClick
        /// checks for a ClientSecret.
        /// </summary>
        private void ApplyGmailAccount()
        {
            SoGmailApiEmailAccount account;
            try
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation("Applying the Gmail account", 187, "EmailForm:ApplyGmailAccount");

                account = new SoGmailApiEmailAccount(mQlmMailer.SoGmail);

                accountCombo.Properties.Items.Clear();
                accountCombo.Properties.Items.Add(account);
                accountCombo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error applying the Gmail account", 160, "EmailForm:ApplyGmailAccount");
            }
        }

        /// <summary>
        /// Works like the other Apply methods, but wraps the mailer's SMTP sender, which
        /// OnSendClick requires to be present and enabled.
        /// </summary>
        private void ApplySmtpAccount()
        {
            SoSmtpEmailAccount account;
            try
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation("Applying the SMTP account", 185, "EmailForm:ApplySmtpAccount");

                account = new SoSmtpEmailAccount(mQlmMailer.SoSmtp);

                accountCombo.Properties.Items.Clear();
                accountCombo.Properties.Items.Add(account);
                accountCombo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error applying the SMTP account", 160, "EmailForm:ApplySmtpAccount");
            }
        }

    }
}
