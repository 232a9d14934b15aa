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

            // A null customer list ends the send before anything goes out, including the single
            // typed-address message below.
            if (aead.customerList == null)
                return;

            // When the body template has no customer variables, one message goes to the typed To,
            // Cc and Bcc fields and the per-customer loop is skipped, so no progress, delay or
            // owner copies apply. This check comes after the null check but before any row is
            // read, so an empty customer list still sends that single message.
            if (aead.HasNoCustomerVariables(aead.emailContextDataMap.htmlText) == true)
            {
                aead.SendEmailViaAccount(toEdit.Text, ccEdit.Text, bccEdit.Text, subjectEdit.Text, aead.emailContextDataMap.htmlText, aead.emailContextDataMap.accountData, (aead.embedPdfButton ? 1 : 0), 0, ref errorMsg);

                return;
            }

            i = 0;
            foreach (DataRow item in aead.customerList)
            {
                try
                {
                    // The counter rises before the duplicate check, so skipped rows still count.
                    // For example, three rows with one duplicate still ends at "Sending email 3 of
                    // 3".
                    i++;

                    token = aead.cancellationToken;
                    // Cancellation is checked once per row, before anything is sent. A request
                    // made during a send takes effect at the next row. Only
                    // OperationCanceledException leaves the loop; every other exception is logged
                    // and the next row is tried.
                    token.ThrowIfCancellationRequested();

                    string toEmailAddress = string.Empty;
                    // Reset for each row so one customer's address is never copied onto the next
                    // message.
                    ccEmailAddress = string.Empty;

                    if (aead.embedPdfButton == true)
                    {
                        toEmailAddress = aead.GetCustomerProperty(item, "WorkEmailAddress");
                        ccEmailAddress = aead.GetCustomerProperty(item, "LastName");
                    }
                    else
                    {
                        toEmailAddress = toEdit.Text;
                    }

                    splashManager.SetWaitFormDescription(string.Format("Sending email {0} of {1}", i, aead.customerList.Count));

                    splashManager.SetWaitFormCaption("Sending to: " + toEmailAddress);

                    // Bcc is reloaded from the template for every row, so owner addresses appended
                    // for earlier rows do not pile up.
                    bccEmailAddress = aead.emailContextDataMap.bcc;

                    firstName = aead.GetCustomerProperty(item, "FirstName");

                    // The caption is already updated when a duplicate is skipped, so the skipped
                    // address is still shown briefly.
                    if (aead.IsDuplicateRecipient(toEmailAddress, firstName, sendOneEmailPerCustomer) == true)
                        continue;

                    // A fresh list for each row. Both the subject and body replacements receive
                    // it, so files added by either call go out together as this message's
                    // attachments.
                    List<string> pdfFileList = new List<string>();

                    // Only the body replacement gets these args. Its ccRecipients are merged into
                    // the Cc line further down.
                    additionalArgsFromCaller = new MailProcessorCallbackArgs();

                    //Replace variables with customer information, e.g. FirstName.
                    subject = aead.ReplaceCustomerVariablesWithValues(item, aead.emailContextDataMap.subject, pdfFileList, 0, null);

                    var body = aead.ReplaceCustomerVariablesWithValues(item, aead.emailContextDataMap.htmlText, pdfFileList, 0, additionalArgsFromCaller);

                    // The owner lookup sits in an empty catch, so a failure here only drops the
                    // owner copy and the message is still sent.
                    try
                    {
                        QlmServerUtils.QlmUserGroup emailUserGroup = null;

                        // Owner copies depend only on a Graph account object existing and the
                        // checkbox being ticked, not on which provider the selected account uses.
                        if (aead.graphApiEmailAccount != null && aead.emailContextDataMap.bccUserGroupOwner == true)
                        {
                            var userGroupEmailUID = Convert.ToString(item["UserGroupEmailUID"]);

                            if (string.IsNullOrEmpty(userGroupEmailUID) == false)
                            {
                                // Rows whose group UID is "ADMIN", in any letter case, get no
                                // owner copy.
                                if (string.Compare(userGroupEmailUID, "ADMIN", true) != 0)
                                {

                                    emailUserGroup = aead.graphApiEmailAccount.GetUserGroupByEmailUID(userGroupEmailUID);


                                    // A userId of -1 is treated as having no group.
                                    if (emailUserGroup != null && emailUserGroup.userId != -1)
                                    {
                                        //Find the user group in the spreadsheet.
                                        var userGroupRow = aead.userGroupsDataset.Tables[0].Select("Id = " + emailUserGroup.userId);

                                        if (userGroupRow != null && userGroupRow.Length > 0)
                                        {
                                            //Get the email UID value.
                                            var contactEmailAddress = aead.GetCustomerProperty(userGroupRow[0], "WorkEmailAddress");

                                            if (string.IsNullOrEmpty(contactEmailAddress) == false)
                                            {
                                                if (string.Compare(contactEmailAddress, "ADMIN", true) != 0)
                                                {
                                                    if (string.IsNullOrEmpty(bccEmailAddress) == false)
                                                    {
                                                        // The separator is added only when Bcc already holds
                                                        // an address. For example, "a@x" plus "b@y" gives
                                                        // "a@x;b@y", while an empty Bcc simply becomes
                                                        // "b@y".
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

                    // Cc is built in this order: template Cc, then addresses gathered during
                    // replacement, then the per-row address.
                    string ccList = aead.emailContextDataMap.cc;
                    ccList = MiscUtils.AddEmailAddresses(ccList, additionalArgsFromCaller.ccRecipients);
                    ccList = MiscUtils.AddEmailAddresses(ccList, ccEmailAddress);

                    aead.SendEmailViaAccount(toEmailAddress, ccList, bccEmailAddress, subject, body, pdfFileList, aead.emailContextDataMap.accountData, replyToEdit.Text, string.Empty, ref debugMsg);

                    // The pause is in milliseconds and runs only after a send returns. A row
                    // skipped as a duplicate, or one that throws, moves on without waiting.
                    if (aead.emailDelay > 0)
                        Thread.Sleep(aead.emailDelay);
                }
                catch (OperationCanceledException ex)
                {
                    QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, ex, "Sending emails was cancelled", 230, "EmailForm:SendEmails");
                    throw ex;
                }
                catch (Exception ex)
                {
                    QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, ex, "Error sending email", 40, "EmailForm:SendEmails");
                }
            }
        }

        private void OnSendClick(object sender, ItemClickEventArgs a)
        {
            EmailAccountEntry selectedEntry = default;
            try
            {
                // Each provider's settings are checked before the wait form opens. A missing
                // setting shows a warning and returns with the form left open.
                aead.emailContextDataMap.accountData = (SoEmailAccount)accountCombo.SelectedItem;

                if (aead.emailContextDataMap.accountData.provider == PelreBex.EmailAccountProvider.Smtp)
                {
                    if (aead.smtpEmailAccount == null || aead.smtpEmailAccount.IsConfigured() == false)
                    {
                        XtraMessageBox.Show(this, "Please configure the SMTP account before sending.", PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (aead.emailContextDataMap.accountData.provider == PelreBex.EmailAccountProvider.MicrosoftGraphApi)
                {
                    if (aead.graphApiEmailAccount == null || string.IsNullOrEmpty(aead.graphApiEmailAccount.clientId) == true)
                    {
                        XtraMessageBox.Show(this, "Please configure the Microsoft Graph account before sending.", PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (aead.emailContextDataMap.accountData.provider == PelreBex.EmailAccountProvider.GmailApi)
                {
                    if (aead.gmailApiEmailAccount == null || string.IsNullOrEmpty(aead.gmailApiEmailAccount.clientSecret) == true)
                    {
                        XtraMessageBox.Show(this, "Please configure the Gmail account before sending.", PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                HtmlDocumentExporterOptions options = new HtmlDocumentExporterOptions();
                // Images are embedded into the exported HTML so the message carries them inline.
                options.EmbedImages = true;

                selectedEntry = (EmailAccountEntry)accountCombo2.SelectedItem;

                if (aeac == true)
                {
                    // When aeac is set, the body is read from the file named by the second combo's
                    // entry instead of the editor.
                    aead.emailContextDataMap.htmlText = QlmUtils.FileUtils.GetTextFromFile(selectedEntry.name);
                }
                else
                {
                    aead.emailContextDataMap.htmlText = bodyEditor.Document.GetHtmlText(bodyEditor.Document.Range, new DataStringUriProvider(), options);
                }

                aead.emailContextDataMap.to = toEdit.Text;
                aead.emailContextDataMap.cc = ccEdit.Text;
                aead.emailContextDataMap.bcc = bccEdit.Text;
                aead.emailContextDataMap.subject = subjectEdit.Text;
                aead.emailContextDataMap.bccUserGroupOwner = bccCheckItem.Checked;

                // A new source for every send keeps an earlier cancellation from carrying over. It
                // is handed to the wait form so that form can cancel the loop.
                aead.tokenSrc = new CancellationTokenSource();
                aead.cancellationToken = aead.tokenSrc.Token;
                aead.tokenSrc.TryReset();

                splashManager = new SplashScreenManager(this, typeof(WaitForm1), true, true);
                splashManager.ShowWaitForm();
                splashManager.SendCommand(WaitForm1.WaitFormCommand.SendObject, aead.tokenSrc);
                splashManager.SetWaitFormDescription("Preparing to send emails");

                // This call catches its own errors, so the wait form always closes and the form
                // closes afterward. Exceptions raised earlier in this method are only logged, and
                // the form stays open.
                SendEmailsWithErrorReport(sendOnePerCustomerItem.Checked);

                splashManager.CloseWaitForm();

                // Validation errors are shown only after the wait form has closed.
                if (aead.emailValidationCheckInfo.result == false)
                {
                    XtraMessageBox.Show(this, aead.emailValidationCheckInfo.errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, aead.emailValidationCheckInfo.errorMessage, 25, "SendEmailButton_Click");
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, ex);
            }
        }

        private void SendEmailsWithErrorReport(bool sendOneEmailPerCustomer)
        {
            string errorMessage;
            try
            {
                SendEmails(sendOneEmailPerCustomer);
            }
            catch (Exception ex)
            {
                errorMessage = QlmUtils.StrUtils.Concatenate("EmailForm:btnSend_Click", ex.Message);

                if (aead.showErrorMessages == true)
                {
                    XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, errorMessage, 25, "EmailForm:btnSend_Click");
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
                // Addresses come from the Cc field, split on commas and semicolons with empty
                // entries dropped. For example, "a@x;;b@y," gives two addresses; surrounding
                // spaces are kept.
                addresses = ccEdit.Text.Split(separators, StringSplitOptions.RemoveEmptyEntries);

                for (index = 0; index < addresses.Length; index++)
                {
                    address = addresses[index];

                    if (aead.IsDuplicateRecipient(address, string.Empty, false) == false)
                    {
                        // Each address gets its own message with no Cc or Bcc. An exception stops
                        // all remaining addresses.
                        aead.SendEmailViaAccount(address, string.Empty, string.Empty, subjectEdit.Text, bodyEditor.Document.HtmlText, null, account, replyToEdit.Text, string.Empty, ref debugMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = QlmUtils.StrUtils.Concatenate("EmailForm:SendEmailToMyselfButton_Click", ex.Message);

                if (aead.showErrorMessages == true)
                {
                    XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, errorMessage, 30, "EmailForm:SendEmailToMyselfButton_Click");
            }

            // The form closes whether or not the sends succeeded.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void LoadContactGroups()
        {
            try
            {
                ArrayList contactGroups = QlmUtils.EmailUtils.GetContactGroups();

                // A null result means no groups were found and is logged as info, not as an error.
                if (contactGroups != null)
                {
                    providerCombo.Properties.Items.AddRange(contactGroups);
                }
                else
                {
                    QlmUtils.QlmLogFile.LogInfo(PelreBex.TelroNex.m_evtLog, "No contact groups were found", 75, "EmailForm:LoadContactGroups");
                }
            }
            catch (Exception ex)
            {
                QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, ex, "Error loading contact groups", 155, "EmailForm:LoadContactGroups");
            }
        }

        private void ApplyGraphApiAccount()
        {
            SoGraphApiEmailAccount account;
            try
            {
                QlmUtils.QlmLogFile.LogInfo(PelreBex.TelroNex.m_evtLog, "Applying the Microsoft Graph account", 186, "EmailForm:ApplyGraphApiAccount");

                // If the account object is null, this line throws before the combo is cleared, so
                // the previous items stay. Otherwise the combo holds only this account, and it is
                // selected.
                account = aead.graphApiEmailAccount.emailAccount;

                accountCombo.Properties.Items.Clear();
                accountCombo.Properties.Items.Add(account);
                accountCombo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, ex, "Error applying the Microsoft Graph account", 160, "EmailForm:ApplyGraphApiAccount");
            }
        }

        private void ApplyGmailAccount()
        {
            SoGmailApiEmailAccount account;
            try
            {
                QlmUtils.QlmLogFile.LogInfo(PelreBex.TelroNex.m_evtLog, "Applying the Gmail account", 187, "EmailForm:ApplyGmailAccount");

                account = aead.gmailApiEmailAccount.emailAccount;

                accountCombo.Properties.Items.Clear();
                accountCombo.Properties.Items.Add(account);
                accountCombo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, ex, "Error applying the Gmail account", 160, "EmailForm:ApplyGmailAccount");
            }
        }

        private void ApplySmtpAccount()
        {
            SoSmtpEmailAccount account;
            try
            {
                QlmUtils.QlmLogFile.LogInfo(PelreBex.TelroNex.m_evtLog, "Applying the SMTP account", 185, "EmailForm:ApplySmtpAccount");

                account = aead.smtpEmailAccount.emailAccount;

                accountCombo.Properties.Items.Clear();
                accountCombo.Properties.Items.Add(account);
                accountCombo.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                QlmUtils.QlmLogFile.LogWrite(PelreBex.TelroNex.m_evtLog, ex, "Error applying the SMTP account", 160, "EmailForm:ApplySmtpAccount");
            }
        }

    }
}
