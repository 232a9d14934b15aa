/*
 * Sends mail through one of four paths picked by the provider combo's value, removes duplicate
 * addresses from a comma- or semicolon-separated recipient list, and handles a copy shortcut in
 * the body editor. The send and key handlers read the form's combo boxes and pass the form itself
 * to helpers, so those helpers see its current state. ParseRecipients logs and swallows any
 * exception and returns whatever it had joined by then.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using PelreBex;
using QlmUtils;

namespace IsOutlook
{
    public partial class EmailForm : RibbonForm
    {
        private void SendWithSelectedProvider(object sender, EventArgs e)
        {
            TelroNex.m_evtLog.WriteInformation("@EmailForm::SendEmail(): OnSend.", 190, "EmailForm");

            // With nothing selected, no mail is sent and only an information entry is logged.
            if (providerCombo.SelectedItem != null)
            {
                // Provider values are matched case-insensitively against the enum member names.
                // Any value other than Smtp, MicrosoftGraphApi or GmailApi falls through to
                // MailKit.
                if (string.Compare(providerCombo.EditValue.ToString(), EmailAccountProvider.Smtp.ToString(), true) == 0)
                {
                    Outlook.SmtpClientSendMail(this);
                }
                else if (string.Compare(providerCombo.EditValue.ToString(), EmailAccountProvider.MicrosoftGraphApi.ToString(), true) == 0)
                {
                    Outlook.MSGraphSendMail(this);
                }
                else if (string.Compare(providerCombo.EditValue.ToString(), EmailAccountProvider.GmailApi.ToString(), true) == 0)
                {
                    Outlook.GmailApiSendMail(this);
                }
                else
                {
                    Outlook.MailKitSendMail(this);
                }
            }
            else
            {
                TelroNex.m_evtLog.WriteInformation("@EmailForm::SendEmail(): No mail accounts found!", 195, "EmailForm");
            }
        }

        private bool ValidateSelectedAccount()
        {
            // Returns true only when a template file is in use, after showing an information box
            // with the account name. Otherwise it returns false with no prompt.
            if (useTemplateFile)
            {
                // This cast assumes a selected EmailAccountEntry whenever useTemplateFile is set.
                EmailAccountEntry item = (EmailAccountEntry)accountCombo2.SelectedItem;

                string msg = string.Format("ActivationMsg1", (string)item.name.Clone());
                MessageBox.Show(this, msg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return true;
            }

            return false;
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            EmailAccountEntry item = (EmailAccountEntry)accountCombo2.SelectedItem;

            // Ctrl+C copies only the editor's current selection as plain text and marks the key as
            // handled.
            if (e.Control && e.KeyCode == Keys.C)
            {
                Clipboard.SetText(bodyEditor.Document.GetText(bodyEditor.Document.Selection));
                e.Handled = true;
            }

            // This runs on every key press, not just Ctrl+C, and uses the selected account's name.
            QlmSupport.PrintApp(this, item.name, htmlEditorName, useTemplateFile);
        }

        public QlmEmailer EmailHelper => mQlmMailer;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmailAccountProvider DefaultEmailProvider
        {
            get => defaultProvider;
            set => defaultProvider = value;
        }

        private string ParseRecipients(string recipients)
        {
            Hashtable table = null;
            string[] strArray = null;
            int index = 0;
            string key = string.Empty;
            string joined = string.Empty;

            try
            {
                char[] separator = new char[] { ',', ';' };
                // RemoveEmptyEntries drops gaps such as ";;" or a trailing separator. An entry
                // made only of spaces still survives and becomes an empty key after trimming.
                strArray = recipients.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                table = new Hashtable(strArray.Length);
                for (index = 0; index < strArray.Length; index++)
                {
                    key = strArray[index];
                    if (table.Contains(key.Trim()))
                    {
                        continue;
                    }
                    table.Add(key.Trim(), 1);
                }

                foreach (DictionaryEntry entry in table)
                {
                    joined = joined + (entry.Key == null ? null : entry.Key.ToString());
                    joined = joined + "; ";
                }
            }
            catch (Exception exception)
            {
                // A null input fails at Split and ends up here, so the method returns an empty
                // string.
                string msg = string.Format("##error: ", exception.Message);
                TelroNex.m_evtLog.WriteError(msg, 15, "EmailForm");
            }

            return joined;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs whether or not disposing is set.
            base.Dispose(disposing);
        }
    }
}
