/*
 * Runs a scheduled email action: it asks the license server for the rows of a query, sends email
 * for them through QlmEmailer, and records how the run ended. Execute stores the web service
 * profile and recipient flags, then calls Process. Process pings the server and fetches the query
 * result as dataset text into the dataSet field. LaunchMailClient reads that field, picks a
 * template and a mail account, sends, and writes an audit entry. MailProcessorCallback is handed
 * to the emailer's mail processor and edits a message's text, attachments and recipients with data
 * from the server. Save writes the settings as XML and Clone copies them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using QlmLicenseLib;

using QlmServerUtils;
using PelreBex;
using QlmUtils;
using System.ComponentModel;
using System.Text.Json;
using static QlmUIUtils.ActionLogger;
using MimeKit;

namespace QlmUIUtils
{
    public class ActionEmail : Action
    {
        /// <summary>
        /// Module tag passed with every event log entry this class writes.
        /// </summary>
        private const string THIS_MODULE = "ActionMail";

        /// <summary>
        /// Recipient flags tested against sendMailTo. They are distinct powers of two, so they can
        /// be combined: 6 asks for both the affiliate (2) and the organization contact (4).
        /// </summary>
        private const int SendToAffiliate = 2;
        private const int SendToOrganizationContact = 4;
        private const int SendToOrganizationSalesContact = 8;
        private const int SendToDistributionList = 16;

        /// <summary>
        /// Name of the temp file the license file is written to before it is attached. It is
        /// static, so one setting serves all instances.
        /// </summary>
        private static  string licenseFileName = @"QlmLicense.xml";
        public static string LicenseFileName
        {
            get { return licenseFileName; }
            set { licenseFileName = value; }
        }
        /// <summary>
        /// Name of the temp file the product properties JSON is written to before it is attached.
        /// It is also shared by all instances.
        /// </summary>
        private static string productPropertiesFileName = @"QlmProductProperties.xml";
        public static string ProductPropertiesFileName
        {
            get { return productPropertiesFileName; }
            set { productPropertiesFileName = value; }
        }

        /// <summary>
        /// Pause that Execute passes through LaunchMailClient to QlmEmailer.SendMail between batch
        /// sends. It is shared by all instances.
        /// </summary>
        public static int delayBetweenBatchEmailSendsInMilliseconds = 10 ;
        /// <summary>
        /// Template folder Execute uses when the profile has no EmailTemplatesFolder. If this is
        /// also empty, LaunchMailClient falls back to the Templates folder under TelroNex.UserDir.
        /// </summary>
        public   static string defaultEmailTemplateFolder = string.Empty;
        /// <summary>
        /// Leaves every setting unset and the date format at its default "d".
        /// </summary>
        public ActionEmail()
        {
        }

        //
        // Constructor
        //
        public ActionEmail(string name)
            : base(name)
        {
        }

        //
        // Constructor
        //
        public ActionEmail(string name, string subject, string emailTemplate, string outlookProfile, string outlookAccount, string ccRecipients, string bccRecipients, int sendMailTo, string emailFrom, string emailFromDisplayName, string emailDateFormat)
            : base(name)
        {
            this.name = name;
            this.subject = subject;
            this.emailTemplate = emailTemplate;
            this.outlookAccount = outlookAccount;
            this.outlookProfile = outlookProfile;
            this.ccRecipients = ccRecipients;
            this.bccRecipients = bccRecipients;
            this.sendMailTo = sendMailTo;
            this.emailFrom = emailFrom;
            this.emailFromDisplayName = emailFromDisplayName;
            // A null or empty format keeps the field's default "d", the standard .NET short date
            // pattern.
            if (!string.IsNullOrEmpty(emailDateFormat))
            {
                this.emailDateFormat = emailDateFormat;
            }
        }


        //
        // "Clone" this object
        //
        public override object Clone()
        {
            // The date format has no property, so the field itself is passed to carry it into the
            // copy.
            return new ActionEmail(this.Name, this.Subject, this.EmailTemplate, this.OutlookProfile, this.OutlookAccount, this.CcRecipients, this.BccRecipients
                                   , this.SendMailTo, this.EmailFrom, this.EmailFromDisplayName, this.emailDateFormat);
        }

        //
        // Serialize this action
        //
        public override void Save(XmlTextWriter xwriter)
        {
            // Writes one <email> element with a child element for each setting.
            // WriteFullEndElement always emits an explicit closing tag, so an empty value is
            // written as <subject></subject> rather than as a self-closing tag.
            xwriter.WriteStartElement("email");
            xwriter.WriteStartElement("subject");
            xwriter.WriteString(this.Subject);
            xwriter.WriteFullEndElement();
            xwriter.WriteStartElement("emailTemplate");
            xwriter.WriteString(this.EmailTemplate);
            xwriter.WriteFullEndElement();
            xwriter.WriteStartElement("outlookProfile");
            xwriter.WriteString(this.OutlookProfile);
            xwriter.WriteFullEndElement();
            xwriter.WriteStartElement("outlookAccount");
            xwriter.WriteString(this.OutlookAccount);
            xwriter.WriteFullEndElement();
            xwriter.WriteStartElement("ccRecipients");
            xwriter.WriteString(this.CcRecipients);
            xwriter.WriteFullEndElement();
            xwriter.WriteStartElement("bccRecipients");
            xwriter.WriteString(this.BccRecipients);
            xwriter.WriteFullEndElement();
            xwriter.WriteStartElement("sendMailTo");
            // The flag set is stored as decimal text, for example 6 when the affiliate and
            // organization contact flags are combined.
            xwriter.WriteString(this.SendMailTo.ToString());
            xwriter.WriteFullEndElement();
            xwriter.WriteStartElement("emailFrom");
            xwriter.WriteString(this.EmailFrom);
            xwriter.WriteFullEndElement();
            xwriter.WriteStartElement("emailFromDisplayName");
            xwriter.WriteString(this.EmailFromDisplayName);
            xwriter.WriteFullEndElement();
            // Closes the outer <email> element opened at the start.
            xwriter.WriteFullEndElement();
        }

        /// <summary>
        /// Fetches the query result for this action into the dataSet field and reports whether the
        /// returned JSON parsed. It reads the wsp field, so Execute must set that first. Any
        /// exception, including a failed ping, is logged and turns the result false.
        /// </summary>
        public bool Process(IsQuery query, System.DateTime lastRunUtc)
        {
            bool rc = false;
            // Reset at the start of each run; GetDataSetEx2 fills it again by reference.
            this.dataSet = string.Empty;

            try
            {
                this.table = query.Table;
                // A new license client is made for each run and given the profile's proxy settings
                // and encryption keys before any server call.
                QlmLicenseLib.QlmLicense license = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                QlmDataConnection.SetupProxyServer(license, QlmProxyData.proxyData, wsp.WSCredentials);
                license.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
                license.AdminEncryptionKey = wsp.AdminEncryptionKey;
                // An empty table name, or "<Default>" in any case, falls back to qryLicenseInfo.
                // That is one of the tables LaunchMailClient adds an EnabledFeatures column for.
                if (string.IsNullOrEmpty(this.table) || string.Compare(this.table, "<Default>", true) == 0)
                {
                    this.table = "qryLicenseInfo";
                }
                string errMsg;
                DateTime serverTime;
                // A failed ping throws with the server's message, which the catch below logs, and
                // nothing is fetched.
                if (!license.PingEx(wsp.ActiveUrl, out errMsg, out serverTime))
                {
                    throw new Exception(errMsg);
                }

                IsQueriesMgr iqm = new IsQueriesMgr();

                // The engine and date format are set before ParseSql, which receives lastRunUtc
                // along with the query's SQL.
                iqm.InitializeSqlSettings(wsp.DbEngine, wsp.SQLSettings.sqlDateTimeFormat);
                string sqlx = iqm.ParseSql( query.Sql, lastRunUtc);

                string jsonResults = string.Empty;
                // The dataset text comes back in the dataSet field by reference. A JSON form of
                // the result comes back in jsonResults and decides the return value below.
                license.GetDataSetEx2(wsp.ActiveUrl, this.table, sqlx, -1, query.DistinctField, query.UniqueIDField, ref this.dataSet, out jsonResults);

                //
                // parse the query result
                //
                ILicenseInfo Lic = new LicenseInfo();
                string Message = string.Empty;
                // rc stays false unless ParseResults succeeds, so Execute sends nothing when the
                // result cannot be parsed.
                if (license.ParseResults(jsonResults, ref Lic, ref Message))
                {
                    rc = true;
                }
            }
            catch (Exception ex)
            {
                // The failure is only logged here; the false result makes Execute record the task
                // as failed.
                TelroNex.m_evtLog.WriteException(ex, string.Format("Action Email: Exception processing action {0}", this.Name), 5, THIS_MODULE);
            }

            return rc;
        }

        /// <summary>
        /// Runs the action for a scheduled task and records the outcome on both the task's logger
        /// and its email logger. The profile and the task's SendMailTo are stored first, replacing
        /// the constructor's value, because Process and LaunchMailClient read them from fields. The
        /// run ends one of three ways: success, a send failure carrying the emailer's error text,
        /// or a Process failure that is also written to the event log.
        /// </summary>
        public override bool Execute(BackgroundWorker worker, ScheduledTask scheduledTask, WebServiceProfile wsp, IsQuery query, System.DateTime lastRunUtc)
        {
            this.wsp = wsp;
            this.SendMailTo = scheduledTask.SendMailTo;
            // Taken before any server work, so LastRun and LastError record when the run began.
            DateTime start = DateTime.Now;
            string errorMessage = string.Empty;
            string returnMessage;
            if (Process(query, lastRunUtc))
            {
                // The status text is stored on the instance and reported with progress 0; the
                // worker's progress handler receives this action as the user state.
                this.progressStatus = string.Format("Processing email task {0}", scheduledTask.Name);
                worker.ReportProgress(0, this);
                string emailTemplatesFolder = Wsp.EmailTemplatesFolder;
                // The profile's folder takes priority; otherwise the static default is used, which
                // may also be empty.
                if (string.IsNullOrEmpty(emailTemplatesFolder))
                {
                    emailTemplatesFolder = defaultEmailTemplateFolder;
                }
                // The task's AggregateEmails value is passed through to QlmEmailer.SendMail.
                bool ok = LaunchMailClient(scheduledTask, delayBetweenBatchEmailSendsInMilliseconds, emailTemplatesFolder, scheduledTask.AggregateEmails, out errorMessage);
                if (ok)
                {
                    scheduledTask.ScheduledTaskLogger.LastRun = scheduledTask.ScheduledTaskLogger.EmailLogger.LastRun = start;
                    scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.EmailLogger.LastRunStatus = ActionLogger.TaskStatus.Succeeded;
                    returnMessage = string.Format("Successfully processed email {0}", scheduledTask.Name);
                    // errorMessage can be set even on success, for example by the skip notice for
                    // an empty dataset, and is then appended to the success message.
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        returnMessage += errorMessage;
                    }
                    scheduledTask.ScheduledTaskLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.EmailLogger.LastRunMessage = returnMessage;

                    return ok;
                }
                // Send failure: LastRun and LastError both get the start time, and the emailer's
                // error text goes into the message.
                scheduledTask.ScheduledTaskLogger.LastRun =
                    scheduledTask.ScheduledTaskLogger.EmailLogger.LastRun =
                    scheduledTask.ScheduledTaskLogger.EmailLogger.LastError = start;
                scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.EmailLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
                scheduledTask.ScheduledTaskLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.EmailLogger.LastErrorMessage = string.Format("Error processing email {0}. Error: {1}", scheduledTask.Name, errorMessage);
                return ok;
            }
            // Process failed, so no mail was attempted. The message has no detail; the detail is
            // in the exception Process logged.
            scheduledTask.ScheduledTaskLogger.LastRun = 
                scheduledTask.ScheduledTaskLogger.EmailLogger.LastRun = 
                scheduledTask.ScheduledTaskLogger.EmailLogger.LastError = start;
            scheduledTask.ScheduledTaskLogger.LastRunStatus = scheduledTask.ScheduledTaskLogger.EmailLogger.LastRunStatus = ActionLogger.TaskStatus.Failed;
            scheduledTask.ScheduledTaskLogger.LastRunMessage = scheduledTask.ScheduledTaskLogger.EmailLogger.LastErrorMessage = string.Format("Error processing email {0}", scheduledTask.Name);
            TelroNex.m_evtLog.WriteError(string.Format("Action Email: Error executing scheduled task: {0}.", scheduledTask.Name), 30 , THIS_MODULE);
            return false;
        }

        /// <summary>
        /// Edits one outgoing message and returns its text. It is static because it is handed to
        /// MailProcessor as a callback, with the profile passed in as an object and cast back. It
        /// builds a license client and calls the server only when the message has a license-file or
        /// product-property placeholder, or when sendMailTo asks for affiliate, organization or
        /// distribution-list recipients. Otherwise the text comes back unchanged. Attachments, CC
        /// recipients and userGroupEmail are changed on cbargs in place.
        /// </summary>
        public static string MailProcessorCallback(System.Object webServiceProfile, QlmUtils.MailProcessorCallbackArgs cbargs)
        {
            ILicenseInfo licenseInfo = null;
            // These are case-sensitive substring tests. %Properties% attaches the whole property
            // set, while the prefix %Properties. marks individual property placeholders.
            bool hasLicenseFilePlaceholder = cbargs.message.Contains("%LicenseFile%");
            bool hasPropertiesPlaceholder = cbargs.message.Contains("%Properties%");
            bool hasPropertyPlaceholders = cbargs.message.Contains("%Properties.");

            if (hasLicenseFilePlaceholder | hasPropertiesPlaceholder | hasPropertyPlaceholders 
                || IsMisc.IsTrue(cbargs.sendMailTo, SendToAffiliate)
                || IsMisc.IsTrue(cbargs.sendMailTo, SendToOrganizationContact)
                || IsMisc.IsTrue(cbargs.sendMailTo, SendToOrganizationSalesContact)
                || IsMisc.IsTrue(cbargs.sendMailTo, SendToDistributionList)
              )
            {
                WebServiceProfile wsp = (WebServiceProfile)webServiceProfile;
                QlmLicenseLib.QlmLicense license = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                license.DefineProduct(-1, "", -1, -1, "", "");
                license.DefaultWebServiceUrl = wsp.ActiveUrl;
                license.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
                license.AdminEncryptionKey = wsp.AdminEncryptionKey;
                QlmDataConnection.SetupProxyServer(license, QlmProxyData.proxyData, wsp.WSCredentials);

                string licenseFile;
                // The license file is fetched only when its placeholder is present. If the fetch
                // fails, the placeholder stays in the text.
                if (hasLicenseFilePlaceholder && license.GetLicenseFile(wsp.ActiveUrl, cbargs.activationKey, cbargs.computerKey, cbargs.computerID, out licenseFile))
                {
                    // The file goes into the system temp folder under the fixed LicenseFileName,
                    // replacing any copy left by an earlier call, and is attached by path.
                    string licenseFilepath = Path.Combine(System.IO.Path.GetTempPath(), LicenseFileName);
                    // clean up any existing file
                    if (System.IO.File.Exists(licenseFilepath))
                    {
                        System.IO.File.Delete(licenseFilepath);
                    }

                    System.IO.File.WriteAllText(licenseFilepath, licenseFile, System.Text.Encoding.UTF8);
                    cbargs.attachments.Add(licenseFilepath);

                    // The placeholder only triggers the attachment, so it is removed from the
                    // body.
                    cbargs.message = cbargs.message.Replace("%LicenseFile%", "");
                }

                if (hasPropertiesPlaceholder | hasPropertyPlaceholders)
                {
                    string productPropertiesStr;
                    // Both kinds of property placeholder share this one server call, and only the
                    // JSON it returns is used.
                    string productPropertiesJSonStr = license.GetProductProperties(wsp.ActiveUrl, cbargs.activationKey, out productPropertiesStr);
                    if (!string.IsNullOrEmpty(productPropertiesJSonStr))
                    {
                        if (hasPropertiesPlaceholder)
                        {
                            // Uses the same fixed-name temp file approach as the license file,
                            // with ProductPropertiesFileName.
                            string productPropertiesFilepath = Path.Combine(System.IO.Path.GetTempPath(), ProductPropertiesFileName);
                            // clean up any existing file
                            if (System.IO.File.Exists(productPropertiesFilepath))
                            {
                                System.IO.File.Delete(productPropertiesFilepath);
                            }
                            System.IO.File.WriteAllText(productPropertiesFilepath, productPropertiesJSonStr, System.Text.Encoding.UTF8);
                            cbargs.attachments.Add(productPropertiesFilepath);

                            cbargs.message = cbargs.message.Replace("%Properties%", "");
                        }

                        if (hasPropertyPlaceholders)
                        {
                            QlmProductProperties productProperties = new QlmProductProperties(productPropertiesJSonStr);

                            foreach (QlmProductProperty property in productProperties.Properties)
                            {
                                // Each property's placeholder has the form
                                // %Properties.<Category>.<Name>%; category General and name Seats
                                // match %Properties.General.Seats%.
                                string placeholderXRef = string.Format("%Properties.{0}.{1}%", property.Category, property.Name);

                                // If this property is set, use it.
                                // Otherwise, use default value
                                string propValue = string.Empty;
                                // If neither a value nor a default is set, the placeholder becomes
                                // empty text. With Value null and DefaultValue 5, "5" goes into
                                // the message.
                                if (property.Value == null)
                                {
                                    if (property.DefaultValue != null)
                                    {
                                        propValue = property.DefaultValue.ToString();
                                    }
                                    else { propValue = string.Empty; }
                                }
                                else
                                {
                                    propValue = property.Value.ToString();
                                }
                                cbargs.message = cbargs.message.Replace(placeholderXRef, propValue);
                            }
                        }

                    }

                    // Runs even when no property JSON came back. The message, including any
                    // %Properties.…% tokens the loop did not replace, is passed to
                    // ClearUnsetProductProperties with '%' as both delimiters.
                    if (hasPropertyPlaceholders)
                    {
                        cbargs.message = QlmLicenseLib.QlmProductProperties.ClearUnsetProductProperties('%', '%', cbargs.message);
                    }
                }

                // Affiliate recipient: the affiliate list is downloaded as XML and written to a
                // file so QlmUserGroupMgr can load it. The affiliate matching cbargs.userGroupID
                // leads to a customer record, whose email becomes userGroupEmail.
                if (IsMisc.IsTrue(cbargs.sendMailTo, SendToAffiliate))
                {
                    DateTime serverTime = DateTime.MinValue;
                    string errorMessage;
                    string xmlStr = string.Empty;
                    QlmServerUtils.QlmUserGroupMgr qlmUserGroupMgr = new QlmUserGroupMgr(null);

                    // A name of the form <ticks>.affilates.xml in TelroNex.UserDir keeps this
                    // temporary file apart from other files there.
                    string fileName = string.Concat(DateTime.Now.Ticks.ToString(), ".affilates", ".xml");
                    string affilatesPath = System.IO.Path.Combine(TelroNex.UserDir, fileName);
                    license.DownloadAffiliates(string.Empty, ref serverTime, ref xmlStr, out errorMessage);
                    qlmUserGroupMgr.SaveToXml(affilatesPath, xmlStr);

                    if (qlmUserGroupMgr.LoadFromXml(affilatesPath))
                    {
                        int customerId = qlmUserGroupMgr.FindAffiliateByID(cbargs.userGroupID).CustomerID;
                        IQlmCustomerInfo[] qlmCustomerInfo = license.GetCustomersInfoEx(string.Empty, "CustomerID", "=", customerId.ToString());
                        if (qlmCustomerInfo.Length > 0)
                        {
                            string custEmail = qlmCustomerInfo[0].Email;
                            // An empty email, or the literal "none" in any case, leaves
                            // userGroupEmail unchanged.
                            if (!string.IsNullOrEmpty(custEmail) && string.Compare(custEmail, "none", true) != 0)
                            {
                                cbargs.userGroupEmail = qlmCustomerInfo[0].Email;
                            }
                        }
                    }
                    // The file is deleted whether or not loading worked. A failed delete is
                    // ignored so it cannot stop the message.
                    try
                    {
                        //
                        // cleanup file
                        //
                        if (System.IO.File.Exists(affilatesPath))
                        {
                            System.IO.File.Delete(affilatesPath);
                        }
                    }
                    catch
                    {
                    }
                }

                // Organization contacts: the license info for the activation key gives the
                // organization. Its primary and secondary contact emails are appended to
                // ccRecipients, each according to its own flag.
                if (IsMisc.IsTrue(cbargs.sendMailTo, SendToOrganizationContact) || IsMisc.IsTrue(cbargs.sendMailTo, SendToOrganizationSalesContact))
                {
                    string licsXml = string.Empty;
                    string errMsg = string.Empty;
                    // Kept in licenseInfo so the distribution-list branch below can reuse it
                    // instead of fetching it again.
                    licenseInfo = license.GetLicenseInfo(string.Empty, cbargs.activationKey, false, out errMsg, out licsXml);
                    QlmServerUtils.QlmOrganization org = GetOrganization(license, licenseInfo);
                    if (org != null)
                    {
                        if (IsMisc.IsTrue(cbargs.sendMailTo, SendToOrganizationContact))
                        {
                            // Skipped when the email is empty or "none". A ';' is added only when
                            // ccRecipients already has text: "a@x" plus "b@y" gives "a@x;b@y", and
                            // an empty list gives just "b@y".
                            if (!string.IsNullOrEmpty(org.PrimaryContactEmail) && string.Compare(org.PrimaryContactEmail, "none", true) != 0)
                            {
                                if (!string.IsNullOrEmpty(cbargs.ccRecipients))
                                {
                                    cbargs.ccRecipients += ";";
                                }
                                cbargs.ccRecipients += org.PrimaryContactEmail;
                            }
                        }
                        if (IsMisc.IsTrue(cbargs.sendMailTo, SendToOrganizationSalesContact))
                        {
                            // The secondary contact follows the same rules and is appended after
                            // the primary when both flags are set.
                            if (!string.IsNullOrEmpty(org.SecondaryContactEmail) && string.Compare(org.SecondaryContactEmail, "none", true) != 0)
                            {
                                if (!string.IsNullOrEmpty(cbargs.ccRecipients))
                                {
                                    cbargs.ccRecipients += ";";
                                }
                                cbargs.ccRecipients += org.SecondaryContactEmail;
                            }
                        }
                    }
                }

                //
                // Organization's Distribution List
                //
                if (IsMisc.IsTrue(cbargs.sendMailTo, SendToDistributionList))
                {
                    string licsXml = string.Empty;
                    string errMsg = string.Empty;
                    // Fetched here only if the organization branch did not already do it.
                    if (licenseInfo == null)
                    {
                        licenseInfo = license.GetLicenseInfo(string.Empty, cbargs.activationKey, false, out errMsg, out licsXml);
                    }

                    if (!string.IsNullOrEmpty(licenseInfo.EmailDistributionList))
                    {
                        // clean up the list of "CC Recipients"
                        cbargs.ccRecipients = cbargs.ccRecipients.Trim(';');
                        // The trim leaves a single separator before the list, so "a@x;" plus
                        // distribution list d@z becomes "a@x;d@z".
                        cbargs.ccRecipients = cbargs.ccRecipients + ";" + licenseInfo.EmailDistributionList;
                    }
                }
            }

            // Returns the message text, with the placeholders handled above removed or replaced.
            return cbargs.message;
        }

        /// <summary>
        /// Builds and sends the emails from the dataSet field that Process filled, and returns
        /// whether sending succeeded. An empty result counts as success, with a skip notice in
        /// errorMessage. Exceptions are logged and not rethrown; the method then returns whatever
        /// ok held at that point.
        /// </summary>
        public bool LaunchMailClient(ScheduledTask scheduledTask, int delayBetweenBatchEmailSendsInMilliseconds, string emailTemplatesFolder, int aggregateEmails, out string errorMessage)
        {
            bool ok = false;
            errorMessage = string.Empty;
            try
            {
                TelroNex.m_evtLog.WriteInformation(string.Format("Action Email: emailTemplatesFolder: {0}, emailTemplate: {1}", emailTemplatesFolder, this.EmailTemplate), 25 , THIS_MODULE);
                string fileName;
                string emailTemplatesDirectory;
                // A rooted EmailTemplate is used as it is. Otherwise ".html" is added and the name
                // is looked up in the given folder, or in Templates under TelroNex.UserDir when no
                // folder is given. For example, folder C:\T and template Renewal give
                // C:\T\Renewal.html.
                if (Path.IsPathRooted(this.EmailTemplate))
                {
                    fileName = this.EmailTemplate;
                    emailTemplatesDirectory = Path.GetDirectoryName(fileName);
                }
                else
                    if (!string.IsNullOrEmpty(emailTemplatesFolder))
                {
                    emailTemplatesDirectory = emailTemplatesFolder;
                    fileName = string.Format("{0}.html", System.IO.Path.Combine(emailTemplatesFolder, this.EmailTemplate));
                }
                else
                {
                    emailTemplatesDirectory = System.IO.Path.Combine(TelroNex.UserDir, "Templates");
                    fileName = string.Format("{0}.html", System.IO.Path.Combine(emailTemplatesDirectory, this.EmailTemplate));
                }

                // With no dataset text at all, nothing is sent. True is still returned, so Execute
                // records success with this notice appended.
                if (this.dataSet.Length == 0)
                {
                    errorMessage = string.Format("Action Email {0}: Skipping sending email because dataSet is empty.", Name);
                    TelroNex.m_evtLog.WriteWarning( errorMessage, 35, THIS_MODULE);
                    return true;
                }
                if (!this.OutlookProfile.Contains("SMTP"))
                {
                    IsOutlookInstalled();
                }


                System.Data.DataSet ds = QlmLicenseLib.QlmXmlUtils.LoadDataSetFromXml(this.dataSet);
                // When the global DoNotSendEmptyEmails setting is on, a dataset with no tables or
                // no rows is skipped the same way. Any exception in this check is swallowed and
                // sending goes on.
                if (ScheduledTasksMgr.DoNotSendEmptyEmails)
                {
                    try
                    {
                        if (ds != null && ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                        {
                            errorMessage = string.Format("Action Email {0}: Skipping sending email because dataSet is empty.", Name);
                            TelroNex.m_evtLog.WriteInformation(errorMessage, 40 , THIS_MODULE);
                            return true;
                        }
                    }
                    catch
                    {
                    }
                }

                // QlmApp.productMgr is shared. It is created on first use and reloaded only when
                // its file differs, ignoring case, from the profile's ProductsFile, so repeated
                // runs on one profile reuse it.
                if (QlmApp.productMgr == null)
                {
                    QlmApp.productMgr = new QlmProductMgr();
                }

                if (string.Compare(QlmApp.productMgr.Filename, wsp.ProductsFile, true) != 0)
                {
                    QlmApp.productMgr.Load(wsp.ProductsFile);
                }

                // Only these license tables get the EnabledFeatures column. It is filled for each
                // row from ProductID, MajorVersion, MinorVersion and Features.
                if (string.Compare(table, "qryLicenseInfo", true) == 0
                    || string.Compare(table, "LicenseKeys", true) == 0
                    || string.Compare(table, "qryLicenseHistoryInfo", true) == 0
                    || string.Compare(table, "LicenseKeysHistory", true) == 0
                    || string.Compare(table, "<Default>", true) == 0
                )
                {
                    //
                    // Add a column that holds the names of the 
                    // enabled features
                    //
                    string strTemp = string.Empty;
                    DataColumn dc = new DataColumn("EnabledFeatures", strTemp.GetType());
                    dc.DefaultValue = string.Empty;
                    ds.Tables[0].Columns.Add(dc);

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        try
                        {
                            // ProductID is cast directly while the versions go through Convert. A
                            // row that fails either step is logged and keeps the column's empty
                            // default.
                            int productId = (int)dr["ProductID"];
                            int majorVer = Convert.ToInt32(dr["MajorVersion"]);
                            int minorVer = Convert.ToInt32(dr["MinorVersion"]);
                            string plist = dr["Features"].ToString();
                            dr["EnabledFeatures"] = QlmProduct.GetEnabledFeatures(productId, majorVer, minorVer, plist, ",");
                        }
                        catch (System.Exception ex)
                        {
                            TelroNex.m_evtLog.WriteException(ex, "Action Email: LaunchMailClient", 20, THIS_MODULE);
                        }
                    }
                }
                //
                // copy the Datarows from a DataRowCollection to a List so the Email can be aggregated
                //
                List<DataRow> dataRows = new List<DataRow>();
                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    dataRows.Add(row);
                }
                List<DataColumn> dataColumns = new List<DataColumn>();
                foreach (System.Data.DataColumn column in ds.Tables[0].Columns)
                {
                    dataColumns.Add(column);
                }

                // The profile is stored on the mail processor next to MailProcessorCallback, which
                // casts its first argument back to WebServiceProfile.
                QlmUtils.MailProcessor mailProcessor = new QlmUtils.MailProcessor();
                mailProcessor.webServiceProfile = wsp;
                mailProcessor.callback = MailProcessorCallback;
                // The three sender arguments are passed as null; SendMail is given the account
                // chosen below instead.
                QlmUtils.QlmEmailer qlmEmailer = new QlmUtils.QlmEmailer(dataRows, dataColumns, emailTemplatesDirectory, (SmtpSender)null, (SoGraphMail)null, (SoGmailApi)null, mailProcessor, true, false, emailDateFormat);

                // Message boxes are turned off; this code runs under the BackgroundWorker passed
                // to Execute.
                qlmEmailer.ShowMessageBoxes = false;
                QlmUtils.SoEmailAccount strOutlookAccount = null;
                // The account is chosen by OutlookProfile, compared ignoring case. The Graph API,
                // SMTP and Gmail API names select wrappers around TelroNex's shared senders. Any
                // other value is looked up as an Outlook profile and account, and a null result
                // ends the method with false.
                if (string.Compare(OutlookProfile, SoGraphMail.MICROSOFT_GRAPH_API, true) == 0)
                {
                    strOutlookAccount = new QlmUtils.SoGraphApiEmailAccount(TelroNex.soGraphMail);
                }
                else if (string.Compare(OutlookProfile, "SMTP", true) == 0)
                {
                    strOutlookAccount = new QlmUtils.SoSmtpEmailAccount(TelroNex.smtpSender);
                }
                else 
                if (string.Compare(OutlookProfile, SoGmailApi.GMAIL_API, true) == 0)
                {
                    strOutlookAccount = new QlmUtils.SoGmailApiEmailAccount(TelroNex.soGmail);
                }
                else {
                    strOutlookAccount = QlmUtils.OutlookAccountData.GetAccountData(OutlookProfile, OutlookAccount);
                }
                if (strOutlookAccount == null)
                {
                    errorMessage = string.Format("Action Email {0}: Could not retrieve account data.", Name);
                    TelroNex.m_evtLog.WriteError( errorMessage, 45, THIS_MODULE);
                    return false;
                }
                // Key formatting comes from the profile; the property file name and feature
                // separator come from ScheduledTasksMgr settings.
                qlmEmailer.LicenseKeyFormatGroupSize = wsp.LicenseKeyFormatGroupSize;
                qlmEmailer.LicenseKeyFormatMaxGroupSize = wsp.LicenseKeyFormatMaxGroupSize;
                qlmEmailer.ProductPropertiesFileName = ScheduledTasksMgr.ProductPropertiesFileName;
                qlmEmailer.FeaturesSeparator = ScheduledTasksMgr.FeaturesSeparatorInEmails;
                // The template file is loaded here. sendResults holds the recipient text used in
                // the audit messages below.
                ok = qlmEmailer.SendMail(Subject, qlmEmailer.LoadTemplate(fileName), strOutlookAccount, CcRecipients, BccRecipients,
                                            delayBetweenBatchEmailSendsInMilliseconds, SendMailTo, EmailFrom, EmailFromDisplayName, aggregateEmails, out errorMessage, out string sendResults);

                //
                // Write entry to audit trail
                //
                QlmLicenseLib.AdminLicenseClient qlmAudit = new QlmLicenseLib.AdminLicenseClient();
                qlmAudit.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
                qlmAudit.AdminEncryptionKey = wsp.AdminEncryptionKey;
                qlmAudit.DefaultWebServiceUrl = wsp.ActiveUrl;
                string outMessage;
                // An audit event goes to the server only when sendResults has text: EmailSent on
                // success, or EmailFailed with the error. When there are no recipients, only a
                // local warning is written.
                if (!string.IsNullOrEmpty(sendResults))
                {
                    if (ok)
                    {
                        string msg = string.Format("Scheduled task {0} successfully sent emails to {1}."
                            , scheduledTask.Name, sendResults);
                        qlmAudit.LogServerEvent(string.Empty, "ScheduledTask.EmailSent", msg, string.Empty, 1101, out outMessage);
                    }
                    else
                    {
                        string msg = string.Format("Scheduled task {0} failed to send emails to {1}. Error: {2}"
                            , scheduledTask.Name, sendResults, errorMessage);
                        qlmAudit.LogServerEvent(string.Empty, "ScheduledTask.EmailFailed", msg, string.Empty, 1102, out outMessage);
                    }
                }
                else
                {
                    string szMessage = string.Format("Scheduled task {0}. Status: {1}. No actual recipients."
                                    , scheduledTask.Name, ok );
                    TelroNex.m_evtLog.WriteWarning(szMessage, 50, THIS_MODULE);
                }
            }
            catch (System.ComponentModel.Win32Exception win32Ex)
            {
                // Win32Exception is logged with its own message, apart from other exceptions;
                // neither kind is rethrown.
                TelroNex.m_evtLog.WriteException(win32Ex, "Action Email: Launching Email Tool", 15, THIS_MODULE);
            }
            catch (System.Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, "Action Email: Launching Email Tool. ", 10, THIS_MODULE);
            }
            return ok;
        }

        /// <summary>
        /// Looks up the organization named by the license's OrganizationID; id 42 gives the filter
        /// "OrganizationID=42". Returns the first organization loaded, or null when licenseInfo is
        /// null or nothing matches.
        /// </summary>
        private static QlmServerUtils.QlmOrganization GetOrganization(QlmLicenseLib.QlmLicense license, ILicenseInfo licenseInfo)
        {
            if (licenseInfo != null)
            {
                string licenseOrgId = licenseInfo.OrganizationID.ToString();
                string organizationFilter = string.Format("OrganizationID={0}", licenseOrgId);
                string organizations = string.Empty;
                string errorMessage = string.Empty;
                license.GetOrganizations(string.Empty, organizationFilter, ref organizations, out errorMessage);

                QlmServerUtils.QlmOrganizationMgr organizationMgr = new QlmOrganizationMgr(null);
                organizationMgr.LoadFromDataSet(organizations);
                if (organizationMgr.Organizations.Count > 0)
                {
                    return organizationMgr.Organizations[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Checks the versions in the list in order. For each one, the key under HKLM is tried
        /// first and HKCU only when HKLM lacks it. The first key that has a Path value returns
        /// true; if none does, the result is false.
        /// </summary>
        private static bool IsOutlookInstalled()
        {
            string[] versions = { "16.0", "15.0", "14.0", "12.0", "11.0" };
            string baseKey = @"SOFTWARE\Microsoft\Office\";

            foreach (string version in versions)
            {
                string outlookKey = baseKey + version + @"\Outlook";

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(outlookKey) ??
                                         Registry.CurrentUser.OpenSubKey(outlookKey))
                {
                    if (key != null && key.GetValue("Path") != null)
                    {
                        return true; // Outlook is installed
                    }
                }
            }
            return false;
        }

        string subject;
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        /// <summary>
        /// Either a rooted path to the template file, or a name without extension that
        /// LaunchMailClient looks up in a templates folder.
        /// </summary>
        string emailTemplate;
        public string EmailTemplate
        {
            get { return emailTemplate; }
            set { emailTemplate = value; }
        }

        /// <summary>
        /// Chooses the sending route in LaunchMailClient: the Graph API, SMTP or Gmail API name, or
        /// else an Outlook profile name used together with OutlookAccount.
        /// </summary>
        string outlookProfile;
        public string OutlookProfile
        {
            get { return outlookProfile; }
            set { outlookProfile = value; }
        }

        string outlookAccount;
        public string OutlookAccount
        {
            get { return outlookAccount; }
            set { outlookAccount = value; }
        }

        string ccRecipients;
        public string CcRecipients
        {
            get { return ccRecipients; }
            set { ccRecipients = value; }
        }

        string bccRecipients;
        public string BccRecipients
        {
            get { return bccRecipients; }
            set { bccRecipients = value; }
        }

        /// <summary>
        /// Combination of the SendTo flag constants; Execute overwrites it from the scheduled task.
        /// </summary>
        int sendMailTo;
        public int SendMailTo
        {
            get { return sendMailTo; }
            set { sendMailTo = value; }
        }

        /// <summary>
        /// Set by Execute before Process runs; Process and LaunchMailClient read the field
        /// directly.
        /// </summary>
        QlmServerUtils.WebServiceProfile wsp;
        public QlmServerUtils.WebServiceProfile Wsp
        {
            get { return wsp; }
            set { wsp = value; }
        }
        string emailFrom;
        public string EmailFrom
        {
            get { return emailFrom; }
            set { emailFrom = value; }
        }
        string emailFromDisplayName;
        public string EmailFromDisplayName
        {
            get { return emailFromDisplayName; }
            set { emailFromDisplayName = value; }
        }

        /// <summary>
        /// Dataset text filled by Process through GetDataSetEx2 and parsed by LaunchMailClient;
        /// empty means no result.
        /// </summary>
        string dataSet;
        string emailDateFormat = "d";
        /// <summary>
        /// Table or query name from the last Process run. LaunchMailClient uses it to decide
        /// whether to add the EnabledFeatures column.
        /// </summary>
        string table;


    }
}
