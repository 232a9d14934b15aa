/*
 * Builds mail messages and sends them through one of several providers (SMTP, Microsoft Graph,
 * Gmail API, or an Outlook fallback), either as one message or as a batch driven by a list of
 * DataRows. Callers set up an instance through a constructor and properties, then call a public
 * SendMail overload. When rows are present, _SendMail sends one message per row with placeholders
 * filled from that row. If the body carries the content or table markers, it instead groups rows
 * and hands each group to the private SendMail, which builds one header/content/footer message.
 * Every send ends in SendSimpleMail, which picks the provider from the account's Provider value
 * and records the outcome in soSendMailResult. The htCustomersProcessed table is state shared
 * across calls that suppresses repeat sends; the per-row pass clears it before it starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Localization;
using DevExpress.XtraRichEdit.Model;
using PelreBex;
using MimeKit;
using Newtonsoft.Json;
using QlmServerUtils;


namespace QlmUtils
{
    // Summary:
    //      This class is used to create and send QLM activation mail.
    public partial class QlmEmailer
    {
        /// <summary>
        /// Marker strings searched for in a template body. Any of the first three makes
        /// EmailContainsSpecialTags route a batch through the grouped path. TableStart or Table
        /// makes EmailTemplateHasTable true.
        /// </summary>
        private const string ContentStart = "***qlm_content_start***";
        private const string ContentEnd = "***qlm_content_end***";
        private const string TableStart = "***qlm_table_start***";
        private const string Table = "***qlm_table***";
        /// <summary>
        /// Module name passed with every event log entry written by this class.
        /// </summary>
        private const string cs_module_name = "QlmEmailer";

        /// <summary>
        /// No constructor sets this, so it starts false. When true, each failure also opens a
        /// MessageBox owned by parent.
        /// </summary>
        private bool showMessageBoxes;
        /// <summary>
        /// Rows that drive batch sending. If this is null or empty, _SendMail sends nothing and
        /// returns true.
        /// </summary>
        private List<DataRow> dgvrows;
        /// <summary>
        /// Columns walked by ProcessVariables. It must be set before that method is called, because
        /// the foreach runs outside its try block.
        /// </summary>
        private List<DataColumn> dgvcols;
        private MailProcessor mp;
        private CancellationTokenSource cts;
        private CancellationToken ct;
        private PelreBex.SmtpSender soSmtp;
        private PelreBex.SoGraphMail soGraphMail;
        private PelreBex.SoGmailApi soGmail;
        private Control parent;
        private QlmUserGroupMgr userGroupMgr;
        private int delayBetweenBatchEmailSendsInMilliseconds;
        private DataSet dsCustomerEmails;
        /// <summary>
        /// These three are created here and created again in each non-default constructor, so every
        /// instance starts with an empty result, dedupe table and mail data.
        /// </summary>
        private SoSendMailResult soSendMailResult = new SoSendMailResult();
        /// <summary>
        /// Case-insensitive table of hash strings for sends already made. Only the keys matter;
        /// every value stored is 1.
        /// </summary>
        private Hashtable htCustomersProcessed = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();
        private MailData md = new MailData();
        private string templatesFolder = string.Empty;
        private string templateDocument = string.Empty;
        /// <summary>
        /// These defaults are repeated in the non-default constructors, so a change here must be
        /// mirrored there.
        /// </summary>
        private int licenseKeyFormatGroupSize = 5;
        private int licenseKeyFormatMaxGroupSize = 5;
        private bool recipientsFromData = true;
        private string emailDateFormat = "dd/mm/yyyy";
        private string featuresSeparator = string.Empty;
        private string productPropertiesFileName = "IsProductPropeties.xml";
        private DataRowKeyComparer rowKeyComparer = new DataRowKeyComparer();

        /// <summary>
        /// Leaves every field at its initializer. parent stays null, so any error dialog has no
        /// owner window.
        /// </summary>
        public QlmEmailer()
        {
        }

        /// <summary>
        /// Constructor for interactive use. parent becomes the owner of the error dialogs shown
        /// when ShowMessageBoxes is true.
        /// </summary>
        public QlmEmailer(Control parent)
        {
            soSendMailResult = new SoSendMailResult();
            htCustomersProcessed = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();
            md = new MailData();

            RecipientsFromData = true;
            FeaturesSeparator = string.Empty;
            EmailDateFormat = "dd/mm/yyyy";
            LicenseKeyFormatGroupSize = 5;
            LicenseKeyFormatMaxGroupSize = 5;
            ProductPropertiesFileName = "IsProductPropeties.xml";

            this.parent = parent;
        }

        /// <summary>
        /// Constructor for batch sending. It takes the rows and columns that placeholder processing
        /// reads, the provider objects, and the MailProcessor. bccUserGroupOwner is stored in md.
        /// </summary>
        public QlmEmailer(List<DataRow> dgvrows, List<DataColumn> dgvcols,
            string templatesFolder, PelreBex.SmtpSender soSmtp, PelreBex.SoGraphMail soGraphMail, PelreBex.SoGmailApi soGmail,
            MailProcessor mailProcessor, bool bccUserGroupOwner, bool sendOnePerCustomer, string emailDateFormat)
        {
            soSendMailResult = new SoSendMailResult();
            htCustomersProcessed = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();
            md = new MailData();

            RecipientsFromData = true;
            FeaturesSeparator = string.Empty;
            EmailDateFormat = "dd/mm/yyyy";
            LicenseKeyFormatGroupSize = 5;
            LicenseKeyFormatMaxGroupSize = 5;
            ProductPropertiesFileName = "IsProductPropeties.xml";
                        
            try
            {
                this.dgvrows = dgvrows;
                this.TemplatesFolder = templatesFolder;
                this.dgvcols = dgvcols;
                SoSmtp = soSmtp;
                SoGraphMail = soGraphMail;
                SoGmail = soGmail;
                mp = mailProcessor;
                // Stored on the shared MailData object rather than in a field of this class.
                md.bccUserGroupOwner = bccUserGroupOwner;

                // A blank format keeps the default set above, so callers may pass null or an empty
                // string.
                if (!string.IsNullOrWhiteSpace(emailDateFormat))
                {
                    EmailDateFormat = emailDateFormat;
                }
                
            }
            catch (Exception ex)
            {
                // Logs the failure under this module's name and rethrows it to the caller.
                TelroNex.m_evtLog.WriteException(ex, 5, cs_module_name);
                throw ex;
            }
        }

        /// <summary>
        /// Constructor for a single fixed recipient list, used by the static SendMail. The
        /// recipients go into md.to, and no rows are set.
        /// </summary>
        public QlmEmailer(string recipients, string templatesFolder, PelreBex.SmtpSender soSmtp, PelreBex.SoGraphMail soGraphMail, PelreBex.SoGmailApi soGmail, string emailDateFormat)
        {
            soSendMailResult = new SoSendMailResult();
            htCustomersProcessed = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();
            md = new MailData();
            
            RecipientsFromData = true;
            FeaturesSeparator = string.Empty;
            EmailDateFormat = "dd/mm/yyyy";
            LicenseKeyFormatGroupSize = 5;
            LicenseKeyFormatMaxGroupSize = 5;
            ProductPropertiesFileName = "IsProductPropeties.xml";
            try
            {
                this.TemplatesFolder = templatesFolder;
                md.to = recipients;
                SoSmtp = soSmtp;
                SoGraphMail = soGraphMail;
                SoGmail = soGmail;

                if (!string.IsNullOrWhiteSpace(emailDateFormat))
                {
                    EmailDateFormat = emailDateFormat;
                }

            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 10, cs_module_name);
                throw ex;
            }
        }

        /// <summary>
        /// Uses no delay, sendMailTo 1 (bit 1 set, so recipients come from each row) and
        /// aggregateEmails 0 (no grouping flags). Error text and the list of addresses actually
        /// sent to are discarded.
        /// </summary>
        public bool SendMail(string subject, string body, SoEmailAccount accountData, string ccRecipients,
            string bccRecipients)
        {
            string errorMessage = string.Empty;
            string actualRecipients = string.Empty;

            return _SendMail(ccRecipients, bccRecipients, subject, body, accountData, 0, 1, string.Empty, string.Empty, 0, out errorMessage, out actualRecipients);
        }

        /// <summary>
        /// Full overload. It passes every option straight to _SendMail and returns the error text
        /// and the addresses actually used.
        /// </summary>
        public bool SendMail(string subject, string body, SoEmailAccount accountData, string ccRecipients,
            string bccRecipients, int delayBetweenBatchEmailSendsInMilliseconds, int sendMailTo, string emailFrom, string emailFromDisplayName, int aggregateEmails, out string errorMessage, out string actualRecipients)
        {
            return _SendMail(ccRecipients, bccRecipients, subject, body, accountData, delayBetweenBatchEmailSendsInMilliseconds, sendMailTo, emailFrom, emailFromDisplayName, aggregateEmails, out errorMessage, out actualRecipients); 
        }

        /// <summary>
        /// Same as the first overload but with no cc or bcc.
        /// </summary>
        public bool SendMail(string subject, string body, SoEmailAccount accountData)
        {
            string errorMessage = string.Empty; 
            string actualRecipients = string.Empty;

            return _SendMail(string.Empty, string.Empty, subject, body, accountData, 0, 1, string.Empty, string.Empty, 0, out errorMessage, out actualRecipients);
        }

        /// <summary>
        /// Sends one message through the provider named by accountData.Provider and returns true on
        /// success. It reports through three channels: errorMessage, the soSendMailResult field,
        /// and an optional dialog. Callers that discard errorMessage can still read
        /// SoSendMailResult afterwards.
        /// </summary>
        public bool SendSimpleMail(string recipient, string ccRecipients, string bccRecipients, string subject, string body, 
            List<string> attachments, SoEmailAccount accountData, string emailFrom, string emailFromDisplayName, out string errorMessage)
        {
            string internetMessageId = string.Empty;
            bool result = false;
            errorMessage = string.Empty;

            // Reset on every call, so SoSendMailResult reflects only the latest send.
            soSendMailResult = new();

            try
            {
                TelroNex.m_evtLog.WriteInformation("Entered.", 15, cs_module_name);

                // An empty To promotes Cc to To. For example, recipient "" with cc "a@x;b@y" is
                // sent To "a@x;b@y" with an empty Cc. If both are blank, the method returns false
                // without contacting any provider.
                if (string.IsNullOrWhiteSpace(recipient))
                {
                    if (string.IsNullOrWhiteSpace(ccRecipients))
                    {
                        errorMessage = "Recipients cannot be empty.";
                        return false;
                    }
                    else
                    {
                        recipient = ccRecipients;
                        ccRecipients = string.Empty;
                    }
                }

                // Each branch casts accountData to the concrete account type for its provider. A
                // mismatched Provider value throws InvalidCastException, which the outer catch
                // turns into a false result.
                if (accountData.Provider == EmailAccountProvider.Smtp)
                {
                    TelroNex.m_evtLog.WriteInformation("Sending mail via SMTP.", 20, cs_module_name);
                    SoSmtpEmailAccount emailAccountData = (SoSmtpEmailAccount)accountData;

                    // A blank sender address or display name falls back to the SMTP account's own
                    // user email and user name.
                    if (string.IsNullOrWhiteSpace(emailFrom))
                    {
                        emailFrom = emailAccountData.soSmtp.UserEmail;
                    }

                    if (string.IsNullOrWhiteSpace(emailFromDisplayName))
                    {
                        emailFromDisplayName = emailAccountData.soSmtp.UserName;
                    }

                    result = emailAccountData.soSmtp.SendMail(emailFrom, emailFromDisplayName,
                            recipient, ccRecipients, bccRecipients,
                            subject, body, true, attachments, out errorMessage, out internetMessageId);

                    // The SMTP path fills the result object by hand. The Graph and Gmail paths
                    // replace it with the object the provider returns.
                    soSendMailResult.result = result;
                    soSendMailResult.errorMessage = errorMessage;

                    if (!result)
                    {
                        TelroNex.m_evtLog.WriteError(internetMessageId, 25, cs_module_name);

                        if (ShowMessageBoxes)
                        {
                            MessageBox.Show(parent, errorMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                        }
                    }
                }
                else if (accountData.Provider == EmailAccountProvider.MicrosoftGraphApi)
                {
                    TelroNex.m_evtLog.WriteInformation("Sending mail via Microsoft Graph Api.", 30, cs_module_name);
                    SoGraphApiEmailAccount emailAccountData = (SoGraphApiEmailAccount)accountData;        

                    try
                    {
                        // On the Graph path the sender is always the account's SenderEmail;
                        // emailFrom and emailFromDisplayName are not used here.
                        soSendMailResult = emailAccountData.soGraphMail.SendMail(emailAccountData.soGraphMail.SenderEmail,
                            recipient, ccRecipients, bccRecipients,
                            subject, body, attachments);

                        result = soSendMailResult.result;

                        if (!result)
                        {
                            errorMessage = soSendMailResult.errorMessage;
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        TelroNex.m_evtLog.WriteError(ex.Message, 206, cs_module_name);

                        if (ShowMessageBoxes)
                        {
                            MessageBox.Show(parent, ex.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else if (accountData.Provider == EmailAccountProvider.GmailApi)
                {
                    TelroNex.m_evtLog.WriteInformation("Sending mail via Gmail Api.", 31, cs_module_name);
                    SoGmailApiEmailAccount emailAccountData = (SoGmailApiEmailAccount)accountData;

                    try
                    {
                        // Same pattern as the Graph branch, using the Gmail API sender address.
                        soSendMailResult = emailAccountData.soGmail.SendMail(emailAccountData.soGmail.SenderEmail,
                            recipient, ccRecipients, bccRecipients,
                            subject, body, attachments);

                        result = soSendMailResult.result;

                        if (!result)
                        {
                            errorMessage = soSendMailResult.errorMessage;
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        TelroNex.m_evtLog.WriteError(ex.Message, 206, cs_module_name);

                        if (ShowMessageBoxes)
                        {
                            MessageBox.Show(parent, ex.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else
                {
                    // Any provider value not matched above falls through to the Outlook path.
                    TelroNex.m_evtLog.WriteInformation("Sending mail via Outlook.", 35, cs_module_name);
                    result = _SendSimpleMail_ViaOutlook(recipient, ccRecipients, bccRecipients,
                            subject, body, attachments, accountData, emailFrom, out errorMessage);

                    soSendMailResult.result = result;
                    soSendMailResult.errorMessage = errorMessage;
                }
            }
            catch (Exception ex)
            {
                soSendMailResult.result = false;
                soSendMailResult.errorMessage = ex.Message;
                errorMessage = FormatLibrary.Resources.Messages.m_failurewithparam1 + ex.Message;

                if (ShowMessageBoxes)
                {
                    MessageBox.Show(parent, errorMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                TelroNex.m_evtLog.WriteError(errorMessage, 40, cs_module_name);
            }

            return result;
        }

        /// <summary>
        /// Joins two recipient lists. The separator symbol is added only when the first list does
        /// not already end in ';'. For example, "a@x" and "b@y" give "a@x", the separator and
        /// "b@y"; "a@x;" and "b@y" give "a@x;b@y". A blank first list returns newrecipients
        /// unchanged. A null first list throws, because Trim is called on it.
        /// </summary>
        public static string AppendRecipients(string recipients, string newrecipients)
        {
            string result = recipients.Trim();

            if (string.IsNullOrWhiteSpace(result))
            {
                result = newrecipients;
            }
            else if (!string.IsNullOrWhiteSpace(newrecipients))
            {
                if (result[result.Length - 1] != ';')
                {
                    result = result + Symbols.m_outlook_recipients_separator;
                }

                result = result + newrecipients;
            }

            return result;
        }

        /// <summary>
        /// Batch entry point. It does nothing unless dgvrows holds rows, and then it picks the
        /// grouped path or the per-row path from the body markers. The return value is the AND of
        /// every per-row send result.
        /// </summary>
        bool _SendMail(string ccRecipients, string bccRecipients,
            string subject, string body, SoEmailAccount accountData, int delayBetweenBatchEmailSendsInMillisecond, int sendMailTo, string emailFrom, string emailFromDisplayName, int aggregateEmails, out string errorMessage, out string actualRecipients)
        {
            bool result = true; 
            errorMessage = string.Empty;
            actualRecipients = string.Empty;

            if (dgvrows != null && dgvrows.Count > 0)
            {
                // The grouped path passes an empty To list and returns no status, so result stays
                // true on this path whatever happens to individual sends.
                if (EmailContainsSpecialTags(body))
                {
                    AggregateEmails(string.Empty, ccRecipients, bccRecipients,
                       subject, body, accountData, sendMailTo, aggregateEmails, out actualRecipients);
                }
                else
                {
                    // Cleared so that duplicate suppression applies only within this one pass over
                    // the rows.
                    htCustomersProcessed.Clear();

                    foreach (DataRow dgvr in dgvrows)
                    {
                        string activationScreenURL = string.Empty;
                        string recipients = string.Empty;
                        string distributionList = string.Empty;

                        try
                        {
                            List<string> attachments = new();

                            activationScreenURL = GetDataRowValue(dgvr, MailProcessor.ACTIVATIONSCREENURL);

                            // Recipients and the distribution list are read from the row only when
                            // bit 1 of sendMailTo is set. Otherwise recipients stays empty, and
                            // SendSimpleMail promotes the cc list to To.
                            if ((sendMailTo & 1) != 0)
                            {
                                recipients = GetDataRowValue(dgvr, MailProcessor.RECIPIENT);
                                distributionList = GetDataRowValue(dgvr, MailProcessor.DISTRIBUTIONLIST);
                            }

                            // Passing false makes the dedupe key the recipient plus the activation
                            // screen URL. The same customer can still receive one message per
                            // distinct URL, while an exact repeat row is skipped.
                            if (!EmailAlreadySent(recipients, activationScreenURL, false))
                            {
                                MailProcessorCallbackArgs mailProcessorCallbackArgs = new();

                                TelroNex.m_evtLog.WriteInformation("Processing: " + activationScreenURL, 45, cs_module_name);

                                // The subject is processed with sendMailTo 0 and no callback
                                // arguments. Only the body pass receives
                                // mailProcessorCallbackArgs, whose contents PopulateRecipients
                                // reads next, so these two steps must stay in this order.
                                string processedSubject = ProcessVariables2(dgvr, subject, attachments, 0, null);

                                TelroNex.m_evtLog.WriteInformation("Processing body for: " + activationScreenURL, 50, cs_module_name);

                                string processedBody = ProcessVariables2(dgvr, body, attachments, sendMailTo, mailProcessorCallbackArgs);

                                string current_recipients = PopulateRecipients(ccRecipients, sendMailTo, mailProcessorCallbackArgs, distributionList);

                                TelroNex.m_evtLog.WriteInformation("Sending " + activationScreenURL + " to: " + recipients + ", cc: " + ccRecipients, 55, cs_module_name);

                                bool res = SendSimpleMail(recipients, current_recipients, bccRecipients,
                                                                 processedSubject, processedBody, attachments, accountData, emailFrom, emailFromDisplayName, out errorMessage);
                                // One failed row makes the overall result false, but the loop
                                // continues with the remaining rows.
                                result &= res;

                                actualRecipients = actualRecipients + recipients + Symbols.m_outlook_recipients_separator + current_recipients;

                                // Optional pause after each row actually sent; rows skipped as
                                // already sent do not wait.
                                if (delayBetweenBatchEmailSendsInMillisecond > 0)
                                {
                                    Thread.Sleep(delayBetweenBatchEmailSendsInMillisecond);
                                }
                            }
                            else
                            {
                                TelroNex.m_evtLog.WriteInformation("Already sent: " + activationScreenURL + " to: " + recipients, 60, cs_module_name);
                            }
                        }
                        catch (Exception ex)
                        {
                            TelroNex.m_evtLog.WriteException(ex, "Sending to: " + recipients + ", URL: " + activationScreenURL, 65, cs_module_name);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Joins two recipient strings for reporting. "; " is inserted only when the first string
        /// does not already end in ',' or ';'. For example, "a@x" and "b@y" give "a@x; b@y", while
        /// "a@x," and "b@y" give "a@x,b@y".
        /// </summary>
        string _ToggleRecipient(string recipient1, string recipient2)
        {
            if (!string.IsNullOrWhiteSpace(recipient1))
            {
                char c = recipient1[recipient1.Length - 1];
                if (c != ',' && c != ';')
                {
                    recipient1 = recipient1 + "; ";
                }
            }

            return recipient1 + recipient2;
        }

        /// <summary>
        /// Outlook fallback. It returns true once OutlookUtils.SendMail returns without throwing.
        /// An empty recipient returns false with an empty errorMessage.
        /// </summary>
        bool _SendSimpleMail_ViaOutlook(string recipient, string ccRecipients, string bccRecipients, string subject, string body, 
            List<string> attachments, SoEmailAccount emailAccountData, string emailFrom, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;

            try
            {
                TelroNex.m_evtLog.WriteInformation("Entered.", 70, cs_module_name);

                if (recipient.Length == 0)
                {
                    return false;
                }

                TelroNex.m_evtLog.WriteInformation("Using outlook server.", 75, cs_module_name);

                // Throws InvalidCastException if the account is not OutlookAccountData; the catch
                // below reports it like any other failure.
                OutlookAccountData outlookAccount = (OutlookAccountData)emailAccountData;
                TelroNex.m_evtLog.WriteInformation(string.Format("Sending email from: {0}, to: {1}, ccto: {2}, bccto: {3}.", emailFrom, recipient, ccRecipients, bccRecipients), 80, cs_module_name);
                OutlookUtils.SendMail(outlookAccount, emailFrom, recipient, ccRecipients, bccRecipients, subject, body, attachments);

                result = true;
            }
            catch (Exception ex)
            {

                // The exception's HResult is appended to help identify COM-level failures.
                errorMessage = FormatLibrary.Resources.Messages.m_failurewithparam2 + ex.Message + ", hr: " + ex.HResult;
                if (ShowMessageBoxes)
                {
                    MessageBox.Show(parent, errorMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                TelroNex.m_evtLog.WriteError(errorMessage, 85, cs_module_name);
            }
            return result;
        }

        /// <summary>
        /// Fire-and-forget helper for a single message. It chooses Graph or Gmail only when that
        /// provider was requested and its shared sender object exists with a non-blank SenderEmail.
        /// Otherwise it falls back to SMTP with the shared SMTP sender. Nothing is returned, and
        /// exceptions are only logged.
        /// </summary>
        public static void SendMail(string recipients, string subject, string content, string emailDateFormat, EmailAccountProvider emailProvider)
        {
            try
            {
                // An empty templates folder is passed because this path sends the given content as
                // is and never processes a template.
                QlmEmailer mailer = new QlmEmailer(recipients, string.Empty, TelroNex.smtpSender, TelroNex.soGraphMail, TelroNex.soGmail, emailDateFormat);
                mailer.ShowMessageBoxes = false;

                SoEmailAccount emailAccountData = null;

                if (emailProvider == EmailAccountProvider.MicrosoftGraphApi)
                {
                    if (TelroNex.soGraphMail != null)
                    {
                        if (!string.IsNullOrWhiteSpace(TelroNex.soGraphMail.SenderEmail))
                        {
                            emailAccountData = new SoGraphApiEmailAccount(TelroNex.soGraphMail);
                        }
                    }
                }
                else if (emailProvider == EmailAccountProvider.GmailApi)
                {
                    if (TelroNex.soGmail != null)
                    {
                        if (!string.IsNullOrWhiteSpace(TelroNex.soGmail.SenderEmail))
                        {
                            emailAccountData = new SoGmailApiEmailAccount(TelroNex.soGmail);
                        }
                    }
                }

                if (emailAccountData == null)
                {
                    emailAccountData = new SoSmtpEmailAccount(TelroNex.smtpSender);
                }

                // The error text is discarded; the outcome is left only in the mailer's
                // SoSendMailResult.
                mailer.SendSimpleMail(recipients, string.Empty, string.Empty, subject, content, null, emailAccountData, string.Empty, string.Empty, out _);
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, "Mail send fail (errors)", 5570, cs_module_name);
            }
        }

        /// <summary>
        /// Groups rows by their recipient field, case-insensitively. Rows that lack the column, or
        /// have no value, share the "" group because GetDataRowValue returns an empty string for
        /// them.
        /// </summary>
        public Hashtable AggregateEmailToSameCustomer(List<DataRow> dgvrows)
        {
            string recipients = string.Empty;

            Hashtable newHt = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();

            foreach (DataRow dgvr in dgvrows)
            {
                try
                {
                    recipients = GetDataRowValue(dgvr, MailProcessor.RECIPIENT);

                    // Each hashtable value is the List<DataRow> of rows for that key, in input
                    // order.
                    if (newHt.ContainsKey(recipients))
                    {
                        ((List<DataRow>)newHt[recipients]).Add(dgvr);
                    }
                    else
                    {
                        List<DataRow> drows = new();
                        drows.Add(dgvr);
                        newHt.Add(recipients, drows);
                    }
                }
                catch (Exception ex)
                {
                    TelroNex.m_evtLog.WriteException(ex, 90, cs_module_name);
                }
            }

            return newHt;
        }

        /// <summary>
        /// Groups rows by a key built from the values of fields chosen by aggregateEmails bits. For
        /// example, 8 alone keys on the URI host name value. A value of 1 keys on the batch id
        /// value followed by the transaction type value, because the final check also adds
        /// TRANSACTIONTYPE.
        /// </summary>
        public Hashtable AggregateEmails(List<DataRow> dgvrows, int aggregateEmails)
        {
            Hashtable newHt = null;
            List<String> aggregateByFields = new();

            string aggregateByFieldValues = string.Empty;

            if ((aggregateEmails & 8) != 0)
            {
                aggregateByFields.Add(MailProcessor.URIHOSTNAME); 
            }

            if ((aggregateEmails & 2) != 0)
            {
                aggregateByFields.Add(MailProcessor.TRANSACTIONTYPE);
            }

            if ((aggregateEmails & 1) != 0)
            {
                aggregateByFields.Add(MailProcessor.BATCHID);
            }
            
            if (((aggregateEmails & 4) != 0) || ((aggregateEmails & 2) != 0) ||
                ((aggregateEmails & 1) != 0))
            {
                aggregateByFields.Add(MailProcessor.TRANSACTIONTYPE);
            }

            newHt = System.Collections.Specialized.CollectionsUtil.CreateCaseInsensitiveHashtable();

            foreach (DataRow dgvr in dgvrows)
            {
                try
                {
                    aggregateByFieldValues = string.Empty;

                    foreach (String aggregateByField in aggregateByFields)
                    {
                        // Values are concatenated with no separator, in the order the fields were
                        // added.
                        aggregateByFieldValues = aggregateByFieldValues + GetDataRowValue(dgvr, aggregateByField);
                    }

                    if (newHt.ContainsKey(aggregateByFieldValues))
                    {
                        ((List<DataRow>)newHt[aggregateByFieldValues]).Add(dgvr);
                    }
                    else
                    {
                        List<DataRow> drows = new();
                        drows.Add(dgvr);
                        newHt.Add(aggregateByFieldValues, drows);
                    }
                }
                catch (Exception ex)
                {
                    // A row that fails while its key is being built is logged and left out of
                    // every group.
                    TelroNex.m_evtLog.WriteException(ex, 95, cs_module_name);
                }
            }

            return newHt;
        }

        // The criteria is set in aggregateEmails.
        public void AggregateEmails(string recipients, string ccRecipients, string bccRecipients,
            string subject, string body, SoEmailAccount accountData, int sendMailTo, int aggregateEmails, out string actualRecipients)
        {
            Hashtable ht = null;
            actualRecipients = string.Empty;

            if (aggregateEmails != 0)
            {
                ht = AggregateEmails(dgvrows, aggregateEmails);
            }
            else if ((sendMailTo & 1) != 0)
            {
                ht = AggregateEmailToSameCustomer(dgvrows);
            }

            // Without groups, every row in dgvrows is combined into a single message to the
            // recipients passed in.
            if (ht == null || ht.Count == 0)
            {
                SendMail(dgvrows, recipients, ccRecipients, bccRecipients, subject, body, accountData, sendMailTo, out actualRecipients);
                return;
            }

            // Hashtable enumeration order is unspecified, so groups are not sent in any guaranteed
            // order.
            IDictionaryEnumerator ie = ht.GetEnumerator();
            while (ie.MoveNext())
            {
                DictionaryEntry htEntry = (DictionaryEntry)ie.Current;

                List<DataRow> drows = (List<DataRow>)htEntry.Value;
                string distributionList = string.Empty;
                string current_ccRecipients = string.Empty;

                if (drows.Count > 0)
                {
                    // The recipient and distribution list come from the group's first row. The
                    // distribution list is added to the cc list for this group only, so
                    // ccRecipients is not changed between groups.
                    if ((sendMailTo & 1) != 0)
                    {
                        recipients = GetDataRowValue(drows[0], MailProcessor.RECIPIENT);
                        distributionList = GetDataRowValue(drows[0], MailProcessor.DISTRIBUTIONLIST);
                        current_ccRecipients = AppendRecipients(ccRecipients, distributionList);
                    }

                    string actualRecipients2 = string.Empty;
                    SendMail(drows, recipients, current_ccRecipients, bccRecipients, subject, body, accountData, sendMailTo, out actualRecipients2);

                    // Collects the addresses used by every group into one reporting string.
                    actualRecipients = _ToggleRecipient(actualRecipients, actualRecipients2);
                }
            }
        }

        /// <summary>
        /// Builds one message from several rows. The body is split into header, content and footer.
        /// Header, subject and footer are filled from the first row; the content block is filled
        /// once per row and appended in order. For example, three rows give header + content×3 +
        /// footer.
        /// </summary>
        void SendMail(List<DataRow> drows, string recipients, string ccRecipients, string bccRecipients,
            string subject, string body, SoEmailAccount emailAccountData, int sendMailTo, out string actualRecipients)
        {
            string bodyHeader = string.Empty;
            string bodyContent = string.Empty;
            string bodyFooter = string.Empty;
            string smtpErrMsg = string.Empty;
            actualRecipients = string.Empty;

            QlmEmailTemplatesMgr.DeconstructEmail(body, out bodyHeader, out bodyContent, out bodyFooter);

            DataRow dr = null;
            string procBody = string.Empty;
            string current_ccRecipients = ccRecipients;
            MailProcessorCallbackArgs mpcbArgs = null;
            
            // With no rows, the header is used unprocessed and dr stays null.
            if (drows.Count > 0)
            {
                dr = drows[0];

                mpcbArgs = new MailProcessorCallbackArgs();
                procBody = ProcessVariables2(dr, bodyHeader, null, sendMailTo, mpcbArgs);
                // The distribution list is passed empty here because the caller has already added
                // it to ccRecipients.
                current_ccRecipients = PopulateRecipients(current_ccRecipients, sendMailTo, mpcbArgs, string.Empty);
                subject = ProcessVariables2(dr, subject, null, 0, null);
            }
            else
            {
                procBody = bodyHeader;
            }

            List<string> attachments = new();

            foreach (DataRow drow in drows)
            {
                try
                {
                    // Attachments are collected across all rows into one list. A row that throws
                    // adds no content but does not stop the others.
                    procBody = procBody + ProcessVariables2(drow, bodyContent, attachments, sendMailTo, null);
                }
                catch (Exception ex)
                {
                    TelroNex.m_evtLog.WriteException(ex, 100, cs_module_name);
                }
            }

            // This branch only chooses the log text; the provider is picked again inside
            // SendSimpleMail.
            if (emailAccountData.Provider == EmailAccountProvider.Smtp)
            {
                TelroNex.m_evtLog.WriteInformation("Mail send attempt via SMTP.", 105, cs_module_name);
            }
            else if (emailAccountData.Provider == EmailAccountProvider.MicrosoftGraphApi)
            {
                TelroNex.m_evtLog.WriteInformation("Mail send attempt via Microsoft Graph Api.", 110, cs_module_name);
            }
            else
            {
                TelroNex.m_evtLog.WriteInformation("Mail send attempt.", 115, cs_module_name);
            }

            if (dgvrows.Count > 0)
            {
                // The footer is processed against the same first row dr as the header.
                procBody = procBody + ProcessVariables2(dr, bodyFooter, null, sendMailTo, null);
            }
            else
            {
                procBody = procBody + bodyFooter;
            }

            // The error text is not used here; the outcome can be read from SoSendMailResult after
            // the call.
            SendSimpleMail(recipients, current_ccRecipients, bccRecipients, subject, procBody, attachments, emailAccountData,
                string.Empty, string.Empty, out smtpErrMsg);

            // Reports the To and cc lists that were actually sent to.
            actualRecipients = actualRecipients + _ToggleRecipient(recipients, current_ccRecipients);
        }

        /// <summary>
        /// True when any of the content start, content end or table start markers appears. The
        /// Table marker alone does not count. A null body throws.
        /// </summary>
        public bool EmailContainsSpecialTags(string body)
        {
            if (body.IndexOf(ContentStart) != -1 || body.IndexOf(ContentEnd) != -1 || body.IndexOf(TableStart) != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when either table marker appears anywhere in the body.
        /// </summary>
        public bool EmailTemplateHasTable(string body)
        {
            if (body.IndexOf(TableStart) != -1 || body.IndexOf(Table) != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the column value as text. Any failure, such as a missing column or a null row,
        /// yields an empty string instead of an exception, so callers cannot tell a missing field
        /// from an empty one.
        /// </summary>
        public string GetDataRowValue(DataRow dr, string field)
        {
            try
            {
                return dr[field].ToString();
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the cc list. It starts from current_recipients, then appends the callback's user
        /// group email when bit 2 of sendMailTo is set, then the callback's cc list, then the
        /// distribution list. Each step goes through AppendRecipients, so blank parts add nothing.
        /// </summary>
        string PopulateRecipients(string current_recipients, int sendMailTo, MailProcessorCallbackArgs mailProcessorCallbackArgs, string distributionList)
        {
            string result = current_recipients;

            if (mailProcessorCallbackArgs != null)
            {
                if ((sendMailTo & 2) != 0)
                {
                    if (!string.IsNullOrWhiteSpace(mailProcessorCallbackArgs.userGroupEmail))
                    {
                        result = AppendRecipients(result, mailProcessorCallbackArgs.userGroupEmail);
                    }
                }

                if (!string.IsNullOrWhiteSpace(mailProcessorCallbackArgs.ccRecipients))
                {
                    result = AppendRecipients(result, mailProcessorCallbackArgs.ccRecipients);
                }
            }

            // The distribution list is added even when there are no callback arguments.
            result = AppendRecipients(result, distributionList);

            return result;
        }

        // can be made gridview independent
        public string ProcessVariables(DataGridViewRow dgvr, string message)
        {
            string processed = message;

            foreach (DataColumn dc in this.dgvcols)
            {
                string findText = string.Empty;
                string replaceText = string.Empty;

                try
                {
                    string metadata = MetaData.GetQueryStringPartName(dc);

                    findText = MetaData.SetMetaDataPlaceHolderName(dc);
                    replaceText = GetCurrentRowColumnValue(dgvr, metadata);

                    // The link type is read twice: first to check for null, then to compare it
                    // with the date constant.
                    if (MetaData.GetMetaDataLinktypeValue(dc) != null)
                    {
                        if (MetaData.GetMetaDataLinktypeValue(dc).ToString().Equals(IsConstants.LINKTYPE_DATE))
                        {
                            DateTime dt = AppUtils.GetDate(replaceText);
                            replaceText = dt.ToString(this.EmailDateFormat);
                        }
                    }

                    processed = processed.Replace(findText, replaceText);
                }
                catch (Exception e)
                {
                    TelroNex.m_evtLog.WriteException(e, "findText=" + findText + ", replaceText=" + replaceText, 120, cs_module_name);
                }
            }

            return processed;
        }
        
        /// <summary>
        /// Checks and records in one step. The first call for a key records it and returns false; a
        /// later call with the same key returns true. A blank recipient always returns false and is
        /// never recorded, so rows without recipients are never treated as duplicates.
        /// </summary>
        public bool EmailAlreadySent(string recipient, string activationKey, bool sendOneEmailPerCustomer)
        {
            bool result = false;

            string hashKey = string.Empty;

            if (string.IsNullOrWhiteSpace(recipient))
            {
                return false;
            }

            if (sendOneEmailPerCustomer)
            {
                // With sendOneEmailPerCustomer the key is the recipient's hash alone. Otherwise
                // the activation key's hash is appended, so each key value gets its own entry.
                hashKey = StringUtils.GetHashString(recipient);
            }
            else
            {
                hashKey = StringUtils.GetHashString(recipient) + StringUtils.GetHashString(activationKey);
            }

            try
            {
                if (string.IsNullOrWhiteSpace(hashKey))
                {
                    return false;
                }

                if (htCustomersProcessed.ContainsKey(hashKey))
                {
                    return true;
                }
                else
                {
                    htCustomersProcessed[hashKey] = 1;
                }
            }
            catch (Exception ex)
            {
                string errorMessage = FormatLibrary.Resources.Messages.m_failurewithparam1 + ex.Message;
                if (ShowMessageBoxes)
                {
                    MessageBox.Show(parent, errorMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                TelroNex.m_evtLog.WriteError(errorMessage, 130, cs_module_name);
            }

            return result;
        }

        // Return string is comma separated.
        string ExtractRecipientsFromDataSet(string recipients)
        {
            string errorMessage = string.Empty;
            string result = string.Empty;
            char[] splitter = { ',', ';' };

            try
            {
                string[] emailAddressToMatch = recipients.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                string emailAddress = string.Empty;

                htCustomersProcessed = new Hashtable(emailAddressToMatch.Length);

                for (int i = 0; i < emailAddressToMatch.Length; i++)
                {
                    emailAddress = emailAddressToMatch[i];

                    if (htCustomersProcessed.ContainsKey(StringUtils.GetHashString(emailAddress)) == false)
                    {
                        htCustomersProcessed[StringUtils.GetHashString(emailAddress)] = 1;
                    }
                }

                IDictionaryEnumerator ie = htCustomersProcessed.GetEnumerator();

                while (ie.MoveNext())
                {
                    result = result + ie.Key;
                    result = result + ",";
                }
            }
            catch (Exception ex)
            {
                errorMessage = FormatLibrary.Resources.Messages.m_failurewithparam1 + ex.Message;
                if (ShowMessageBoxes)
                {
                    MessageBox.Show(parent, errorMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

                TelroNex.m_evtLog.WriteError(errorMessage, 135, cs_module_name);
            }

            return result;
        }

        public QlmUserGroupMgr UserGroupMgr
        {
            get { return userGroupMgr; }
            set { userGroupMgr = value; }
        }

        /// <summary>
        /// When false, failures are reported only through return values, SoSendMailResult and the
        /// event log.
        /// </summary>
        public bool ShowMessageBoxes
        {
            get { return showMessageBoxes; }
            set { showMessageBoxes = value; }
        }

        public bool RecipientsFromData
        {
            get { return recipientsFromData; }
            set { recipientsFromData = value; }
        }

        public string FeaturesSeparator
        {
            get { return featuresSeparator; }
            set { featuresSeparator = value; }
        }

        public string EmailDateFormat
        {
            get { return emailDateFormat; }
            set { emailDateFormat = value; }
        }

        public int LicenseKeyFormatGroupSize
        {
            get { return licenseKeyFormatGroupSize; }
            set { licenseKeyFormatGroupSize = value; }
        }

        public int LicenseKeyFormatMaxGroupSize
        {
            get { return licenseKeyFormatMaxGroupSize; }
            set { licenseKeyFormatMaxGroupSize = value; }
        }

        public string ProductPropertiesFileName
        {
            get { return productPropertiesFileName; }
            set { productPropertiesFileName = value; }
        }

        public int DelayBetweenBatchEmailSendsInMilliseconds
        {
            get { return delayBetweenBatchEmailSendsInMilliseconds; }
            set { delayBetweenBatchEmailSendsInMilliseconds = value; }
        }

        public DataSet DsCustomerEmails
        {
            get { return dsCustomerEmails; }
            set { dsCustomerEmails = value; }
        }

        /// <summary>
        /// Result of the most recent SendSimpleMail call; each call replaces or resets it.
        /// </summary>
        public SoSendMailResult SoSendMailResult
        {
            get { return soSendMailResult; }
            set { soSendMailResult = value; }
        }

        public List<DataRow> Dgvrows
        {
            get { return dgvrows; }
            set { dgvrows = value; }
        }

        /// <summary>
        /// Must be set before ProcessVariables is called.
        /// </summary>
        public List<DataColumn> Dgvcols
        {
            get { return dgvcols; }
            set { dgvcols = value; }
        }

        public MailProcessor MailProcessor
        {
            get { return mp; }
            set { mp = value; }
        }

        /// <summary>
        /// Shared mail data. The constructors store the fixed recipients and the bcc-to-group-owner
        /// flag here.
        /// </summary>
        public MailData Md
        {
            get { return md; }
            set { md = value; }
        }

        public CancellationTokenSource Cts
        {
            get { return cts; }
            set { cts = value; }
        }

        public CancellationToken CancellationToken
        {
            get { return ct; }
            set { ct = value; }
        }

        public string TemplatesFolder
        {
            get { return templatesFolder; }
            set { templatesFolder = value; }
        }

        public string TemplateDocument
        {
            get { return templateDocument; }
            set { templateDocument = value; }
        }

        public PelreBex.SmtpSender SoSmtp
        {
            get { return soSmtp; }
            set { soSmtp = value; }
        }

        public PelreBex.SoGraphMail SoGraphMail
        {
            get { return soGraphMail; }
            set { soGraphMail = value; }
        }

        public PelreBex.SoGmailApi SoGmail
        {
            get { return soGmail; }
            set { soGmail = value; }
        }
    }
}
