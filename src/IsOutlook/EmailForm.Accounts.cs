/*
 * Fills the email form's provider, account and template drop-downs and keeps the To, Cc and body
 * editors in step with what is selected. RefreshAccountView drives the setup: it adds each mail
 * provider whose settings pass their check, selects the default provider, loads that provider's
 * accounts, builds the To list from the mailer's rows and then lists the template files.
 * ShowMessagePreview loads the chosen template into the body editor and then either rebuilds To or
 * restores the saved recipients and bcc flag that RefreshAccountView stored. OnAccountSelected
 * records the chosen account's provider in defaultProvider, which SelectMatchingProvider reads on
 * the next refresh.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using QlmUtils;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace IsOutlook
{
    public partial class EmailForm : RibbonForm
    {
        /// <summary>
        /// This method will check if the default email provider exists in the drop down list box of the
        /// email providers, if it does, then it will set it as the selected item, to reduce potential misconfiguration
        /// </summary>
        private void SelectMatchingProvider()
        {
            // The items are strings made by calling ToString on provider values in the
            // Add*Provider methods, so the match is an exact text comparison against
            // defaultProvider's text.
            foreach (string item in providerCombo.Properties.Items)
            {
                if (item == defaultProvider.ToString()) { providerCombo.Text = item; return; }
            }

            // Reached only when no item's text equals the default provider, so the first listed
            // provider is used instead.
            providerCombo.SelectedIndex = 0;
        }

        private void LoadAccountsIntoCombo()
        {
            OutlookAccountData[] emailServers = default;

            try
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(10195), 170, StringTable.GetString2(10157));

                // Clearing first keeps accounts from a previously selected provider out of the
                // list.
                accountCombo.Properties.Items.Clear();

                // Accounts are looked up by the provider's display text, so the provider combo
                // must already hold its selection before this runs.
                emailServers = OutlookAccountData.GetAccounts(providerCombo.Text);

                if (emailServers != null)
                {
                    accountCombo.Properties.Items.AddRange(emailServers);

                    // Only the first account is selected; an empty array leaves the combo empty
                    // with no selection.
                    if (accountCombo.Properties.Items.Count > 0) { accountCombo.SelectedIndex = 0; }
                }
                else
                {
                    PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(10100), 80, StringTable.GetString2(10157));
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation(ex, StringTable.GetString2(9656), 105, StringTable.GetString2(10157));
            }
        }

        private int AddSmtpProvider()
        {
            // -1 is returned when the provider is not added: it is missing, disabled, or the check
            // threw.
            int index = -1;
            try
            {
                // A missing SMTP object and a disabled one write the same log entry, so the log
                // does not tell them apart.
                if (mQlmMailer.SoSmtp != null)
                {
                    if (mQlmMailer.SoSmtp.Enabled)
                    {
                        PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(9508), 175, StringTable.GetString2(8945));

                        // Add returns the new item's position, which becomes the method's result.
                        index = providerCombo.Properties.Items.Add(PelreBex.EmailAccountProvider.Smtp.ToString());
                    }
                    else
                    {
                        PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(8902), 180, StringTable.GetString2(8945));
                    }
                }
                else
                {
                    PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(8902), 180, StringTable.GetString2(8945));
                }

            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation(ex, StringTable.GetString2(9104), 165, StringTable.GetString2(8945));
            }

            return index;
        }

        private int AddMicrosoftGraphProvider()
        {
            // Same pattern as AddSmtpProvider, except that the gate is ValidateSettings rather
            // than an Enabled flag.
            int index = -1;
            try
            {
                if (mQlmMailer.SoGraphMail != null)
                {
                    if (mQlmMailer.SoGraphMail.ValidateSettings())
                    {
                        PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(8968), 176, StringTable.GetString2(8385));

                        index = providerCombo.Properties.Items.Add(PelreBex.EmailAccountProvider.MicrosoftGraphApi.ToString());
                    }
                    else
                    {
                        PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(8638), 181, StringTable.GetString2(8385));
                    }
                }
                else
                {
                    PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(8638), 181, StringTable.GetString2(8385));
                }

            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation(ex, StringTable.GetString2(8586), 166, StringTable.GetString2(8385));
            }

            return index;
        }

        private int AddGmailProvider()
        {
            // Same pattern as AddMicrosoftGraphProvider, applied to the Gmail settings object.
            int index = -1;
            try
            {
                if (mQlmMailer.SoGmail != null)
                {
                    if (mQlmMailer.SoGmail.ValidateSettings())
                    {
                        PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(8486), 177, StringTable.GetString2(15947));

                        index = providerCombo.Properties.Items.Add(PelreBex.EmailAccountProvider.GmailApi.ToString());
                    }
                    else
                    {
                        PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(15921), 182, StringTable.GetString2(15947));
                    }
                }
                else
                {
                    PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(15921), 182, StringTable.GetString2(15947));
                }

            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation(ex, StringTable.GetString2(15885), 178, StringTable.GetString2(15947));
            }

            return index;
        }

        private void RefreshAccountView(object sender, EventArgs e)
        {
            try
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(16289), 115, StringTable.GetString2(16261));

                // The finally block restores the default cursor even when a step below throws.
                this.Cursor = Cursors.WaitCursor;

                // Order matters: providers must be listed before one is selected, and accounts are
                // loaded from the selected provider's text.
                AddSmtpProvider();
                AddMicrosoftGraphProvider();
                AddGmailProvider();
                SelectMatchingProvider();
                LoadAccountsIntoCombo();

                if (mQlmMailer.Dgvrows != null)
                {
                    string to = string.Empty;

                    string cc = string.Empty;

                    // A row that throws is logged and skipped, so the rows that do succeed still
                    // reach To.
                    foreach (DataRow dr in mQlmMailer.Dgvrows)
                    {
                        try
                        {
                            string toAddress = mQlmMailer.GetDataRowValue(dr, StringTable.GetString2(16243));

                            to = string.Concat(to, toAddress);

                            // The separator follows every address, including the last one, so rows
                            // "a" and "b" give "a", separator, "b", separator.
                            to = string.Concat(to, StringTable.GetString2(16223));

                            // Cc is overwritten on each row rather than appended, so only the last
                            // successful row's value remains.
                            cc = mQlmMailer.GetDataRowValue(dr, StringTable.GetString2(16233));
                        }
                        catch (Exception subLoopEx)
                        {
                            PelreBex.TelroNex.m_evtLog.WriteInformation(subLoopEx, StringTable.GetString2(15563), 60, StringTable.GetString2(16261));
                        }
                    }

                    // Saved so that ShowMessagePreview can put this list back when a template has
                    // no special tags.
                    mRecipients = to;

                    toEdit.Text = to;

                    // This snapshot is the value that ShowMessagePreview restores to the mailer
                    // after a template without special tags clears the flag.
                    savedBccUserGroupOwner = BccUserGroupOwner;

                    mQlmMailer.BccUserGroupOwner = savedBccUserGroupOwner;

                    // When the flag is set, the gathered Cc is not shown and To becomes read-only.
                    if (mQlmMailer.BccUserGroupOwner == false)
                    {
                        ccEdit.Text = cc;
                    }

                    toEdit.Properties.ReadOnly = mQlmMailer.BccUserGroupOwner;
                }

                LoadTemplatesIntoCombo();

                #region toolip setup

                // All seven labels get the same tooltip text.
                toolTipController.SetToolTip(subjectLabel, StringTable.GetString2(15530));
                toolTipController.SetToolTip(toLabel, StringTable.GetString2(15530));
                toolTipController.SetToolTip(bccLabel, StringTable.GetString2(15530));
                toolTipController.SetToolTip(ccLabel, StringTable.GetString2(15530));
                toolTipController.SetToolTip(attachmentLabel, StringTable.GetString2(15530));
                toolTipController.SetToolTip(accountLabel, StringTable.GetString2(15530));
                toolTipController.SetToolTip(providerLabel, StringTable.GetString2(15530));

                #endregion toolip setup
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation(ex, StringTable.GetString2(15486), 115, StringTable.GetString2(16261));
            }
            finally { this.Cursor = Cursors.Default; }

            return;
        }

        private void LoadTemplatesIntoCombo()
        {
            FileInfo[] templateFiles = default;

            EmailForm.EmailAccountEntry templateEntry;

            try
            {
                // A null folder is turned into an empty string before the throw, so the error
                // message formatted in the catch never receives null.
                if (string.IsNullOrEmpty(mQlmMailer.TemplatesFolder))
                {
                    mQlmMailer.TemplatesFolder = string.Empty;

                    throw new Exception(StringTable.GetString2(15048));
                }

                // An entry with an empty name goes first as the "no template" choice;
                // ShowMessagePreview opens a blank document for it.
                templateEntry = new EmailForm.EmailAccountEntry();

                templateEntry.name = String.Empty;

                accountCombo2.Properties.Items.Add(templateEntry);

                // The blank entry is already in the list, so if the folder cannot be read it stays
                // as the only choice.
                templateFiles = new DirectoryInfo(mQlmMailer.TemplatesFolder).GetFiles(StringTable.GetString2(15273));

                if (templateFiles != null)
                {
                    foreach (var f in templateFiles)
                    {
                        templateEntry = new EmailForm.EmailAccountEntry();

                        // The full path is stored so that the preview can load the file and find
                        // its companion file in the same directory.
                        templateEntry.name = f.FullName;

                        accountCombo2.Properties.Items.Add(templateEntry);
                    }

                    // Index 0 is always the blank entry, so no template is preselected.
                    if (accountCombo2.Properties.Items.Count > 0) { accountCombo2.SelectedIndex = 0; }
                }
            }
            catch (Exception ex)
            {
                string errMessage = string.Format(StringTable.GetString2(15264), mQlmMailer.TemplatesFolder);

                PelreBex.TelroNex.m_evtLog.WriteInformation(ex, errMessage, 5, StringTable.GetString2(15231));
            }

        }

        private void OnAccountChanged(object sender, EventArgs e)
        {
        }

        private void OnFolderChanged(object sender, EventArgs e)
        {
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
        }

        private void ShowMessagePreview(object sender, EventArgs e)
        {
            string logMessage = default;

            string subject = default;

            DateTime lastUpdated = default;

            string details = default;

            try
            {
                EmailForm.EmailAccountEntry emailAccount = (EmailForm.EmailAccountEntry)accountCombo2.SelectedItem;

                string htmlFile = string.Empty;

                // The companion file path keeps the template's directory and base name and
                // replaces the extension with a string-table suffix; for example, C:\T\welcome.x
                // gives C:\T\welcome plus that suffix.
                if (!string.IsNullOrEmpty(emailAccount.name))
                {
                    htmlFile = Path.Combine(Path.GetDirectoryName(emailAccount.name), string.Concat(Path.GetFileNameWithoutExtension(emailAccount.name), StringTable.GetString2(14438)));
                }
                else
                {
                    // For the blank entry the method returns here, leaving the subject, To and bcc
                    // state as they were.
                    bodyEditor.CreateNewDocument(false);

                    return;
                }

                string sourceUri = string.Empty;

                // The companion path gets a string-table prefix and is passed to LoadDocument as
                // the base source.
                if (!string.IsNullOrEmpty(htmlFile)) { sourceUri = string.Concat(StringTable.GetString2(14842), htmlFile); }

                bodyEditor.CreateNewDocument();

                logMessage = string.Format(StringTable.GetString2(20035), emailAccount.name, sourceUri);

                PelreBex.TelroNex.m_evtLog.WriteInformation(logMessage, 85, StringTable.GetString2(20053));

                bodyEditor.Document.LoadDocument(emailAccount.name, DevExpress.XtraRichEdit.DocumentFormat.Html, sourceUri);

                // The template's read-only status is stored in useTemplateFile and also locks the
                // body editor.
                useTemplateFile = QlmServerUtils.QlmEmailTemplatesMgr.IsReadOnly(emailAccount.name);

                bodyEditor.ReadOnly = useTemplateFile;

                // A failed subject load is only logged; subjectEdit still receives whatever value
                // LoadSubject wrote to subject.
                if (QlmServerUtils.QlmEmailTemplatesMgr.LoadSubject(emailAccount.name, out subject, out lastUpdated, out details) == false)
                {
                    PelreBex.TelroNex.m_evtLog.WriteInformation(string.Concat(StringTable.GetString2(20004), emailAccount.name, StringTable.GetString2(19968), details), 240, StringTable.GetString2(20053));
                }

                subjectEdit.Text = subject;

                // When the loaded body passes this check, To is rebuilt from the current text and
                // the mailer's bcc flag is cleared; otherwise the saved prefilled To and earlier
                // flags are restored.
                if (mQlmMailer.EmailContainsSpecialTags(bodyEditor.Document.HtmlText))
                {
                    toEdit.Properties.ReadOnly = false;

                    toEdit.Text = ParseRecipients(toEdit.Text);

                    mQlmMailer.BccUserGroupOwner = false;
                }
                else
                {
                    toEdit.Text = mRecipients;

                    mQlmMailer.BccUserGroupOwner = savedBccUserGroupOwner;

                    toEdit.Properties.ReadOnly = mQlmMailer.BccUserGroupOwner;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a SelectedItem that is not an EmailAccountEntry, is
                // logged, and the editors keep whatever state they had reached.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 90, StringTable.GetString2(20053));
            }
        }

        private void OnAccountSelected(object sender, EventArgs e)
        {
            try
            {
                // A null selection casts to null and then throws on Provider; that exception is
                // caught and logged, and defaultProvider is left unchanged.
                SoEmailAccount emailAccount = (SoEmailAccount)accountCombo.SelectedItem;

                // The stored provider is what SelectMatchingProvider selects the next time the
                // account view is refreshed.
                defaultProvider = emailAccount.Provider;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 91, StringTable.GetString2(19615));
            }

        }

        public static void SetStyleTooltip(DevExpress.Utils.ToolTipController toolTipController1, Control ctrl, string footprint)
        {
            DevExpress.Utils.SuperToolTip toolTip = default;

            DevExpress.Utils.ToolTipItem toolTipTitleItem1 = default;

            // Switching the whole controller to super tips affects every control it serves, not
            // only ctrl.
            toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;

            toolTip = new DevExpress.Utils.SuperToolTip();

            toolTipTitleItem1 = new DevExpress.Utils.ToolTipItem();

            // The title and the plain text are read from the controller's existing settings for
            // ctrl before the super tip replaces them.
            toolTipTitleItem1.Text = toolTipController1.GetTitle(ctrl);

            toolTipTitleItem1.ImageOptions.Image = null; // the title's image is hidden in the sources: none

            // Item order is: existing text, title item, separator, then footprint.
            toolTip.Items.Add(toolTipController1.GetText(ctrl));

            toolTip.Items.Add(toolTipTitleItem1);

            toolTip.Items.AddSeparator();

            toolTip.Items.Add(footprint);

            // This replaces any super tip that ctrl already had.
            toolTipController1.SetSuperTip(ctrl, toolTip);
        }

        private void OnRibbonItemClicked(object sender, ItemClickEventArgs e)
        {
            // Starts whatever the string-table entry names through the shell, with no error
            // handling in this method.
            System.Diagnostics.Process.Start(StringTable.GetString2(19540));
        }
    }
}
