/*
 * Sends an email through one of three providers chosen by a server setting: plain SMTP, Microsoft
 * Graph API or Gmail API. SendMail reads the provider name, stores the property manager in the
 * spMgr field and dispatches to the matching sender. Each sender reads its own credentials and
 * options through that field, validates or logs what it is about to do, and reports failures
 * through a SoSendMailResult with result false and an error message. Every log entry goes through
 * LogEvent, which forwards it to the database logger with the shared context and this instance's
 * logging level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QlmLicenseLib;
using QlmSvcLib;
using Microsoft.Extensions.Primitives;
using System.Runtime.Versioning;
using System.Net.Mail;
using System.IO.Compression;
using Microsoft.AspNetCore.Http;
using PelreBex;
using QlmServerHelper;

namespace QlmServerUtils
{
    public class QlmSendMailUtils
    {
        #region private variables and methods

        /// <summary>
        /// Source name written with each log entry from this class.
        /// </summary>
        private const string classname = "QlmSendMailUtils";

        public static ServerPropertiesDs.ServerPropertiesDataTable serverPropertiesDataTable = null;
        public static bool refreshServerProperties = true;

        /// <summary>
        /// Property manager the provider-specific senders read their settings from. It is null
        /// after the one-argument constructor until SendMail assigns it, so the Send*Mail methods
        /// need it set before they are called directly.
        /// </summary>
        private QlmServerPropertyMgr spMgr;

        private QlmServerHelper.QlmContext qlmContext;
        public QlmServerHelper.QlmContext QlmContext
        {
            get
            {
                return this.qlmContext;
            }
            set
            {
                this.qlmContext = value;
            }
        }

        /// <summary>
        /// Logging level handed to QlmDbUtils.LogEvent with every entry. It stays 3 unless the
        /// three-argument constructor or the LoggingLevel property sets it.
        /// </summary>
        private int loggingLevel = 3;
        public int LoggingLevel
        {
            get
            {
                return this.loggingLevel;
            }
            set
            {
                this.loggingLevel = value;
            }
        }

        #endregion

        #region constructor       
        /// <summary>
        /// Constructor
        /// </summary>
        public QlmSendMailUtils(QlmServerHelper.QlmContext qlmContext)
        {
            // Leaves spMgr null and loggingLevel at 3; SendMail supplies the manager later.
            this.qlmContext = qlmContext;
        }

        /// <summary>
        /// Supplies everything the senders need, so the Send*Mail methods can be called directly
        /// after this constructor.
        /// </summary>
        public QlmSendMailUtils(QlmServerHelper.QlmContext qlmContext, QlmServerPropertyMgr spMgr, int loggingLevel)
        {
            this.spMgr = spMgr;
            this.loggingLevel = loggingLevel;
            this.qlmContext = qlmContext;

        }

        #endregion

        #region Emails functions
        /// <summary>
        /// Sending an email
        /// </summary>
        public PelreBex.SoSendMailResult SendMail(QlmServerPropertyMgr spMgr, HttpContext context, string from, string fromDisplayName, string to, string cc, string bcc, string subject, string body, List<string> attachments)
        {
            var sendMailResult = new PelreBex.SoSendMailResult();
            sendMailResult.result = false;

            // Stored so the sender methods below, which take no manager parameter, read settings
            // from the same manager.
            this.spMgr = spMgr;

            // Falls back to "smtp" when the emailProvider option is not set.
            string emailProviderStr = spMgr.GetServerPropertyNow(context, "options", "emailProvider", "smtp");

            // Smtp is kept whenever the stored text fails to parse, because the empty catch below
            // swallows the parse exception. Enum.Parse without an ignoreCase flag is
            // case-sensitive, so the default text "smtp" does not match the member Smtp and also
            // ends up here as Smtp.
            PelreBex.EmailAccountProvider emailProvider = PelreBex.EmailAccountProvider.Smtp;
            try
            {
                emailProvider = (PelreBex.EmailAccountProvider)Enum.Parse(typeof(PelreBex.EmailAccountProvider), emailProviderStr);
            }
            catch
            {           
            }

            try
            {
                // A value that parses but matches none of these three branches leaves the initial
                // result: result false with no error message.
                if (emailProvider == PelreBex.EmailAccountProvider.Smtp)
                {
                    sendMailResult = SendSmtpMail(context, from, fromDisplayName, to, cc, bcc, subject, body, attachments);
                }
                else if (emailProvider == PelreBex.EmailAccountProvider.MicrosoftGraphApi)
                {
                    // Microsoft Graph API
                    sendMailResult = SendGraphApiMail(context, from, fromDisplayName, to, cc, bcc, subject, body, attachments);
                }
                else if (emailProvider == PelreBex.EmailAccountProvider.GmailApi)
                {
                    sendMailResult = SendGmailApiMail(context, from, fromDisplayName, to, cc, bcc, subject, body, attachments);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions that escape a sender reach here. The assignment never completed
                // in that case, so result is still false from the initialization above.
                sendMailResult.errorMessage = ex.Message;
            }

            return sendMailResult;
        }

        public PelreBex.SoSendMailResult SendSmtpMail(HttpContext context, string from, string fromDisplayName, string to, string cc, string bcc, string subject, string body, List<string> attachments)
        {
            var sendMailResult = new PelreBex.SoSendMailResult();
            sendMailResult.errorMessage = string.Empty;
            sendMailResult.result = false;
            sendMailResult.protocolLog = string.Empty;


            try
            {
                // An empty from address is replaced by the configured smtpFrom. It is resolved
                // before the display name so that the display name default below can use it.
                if (string.IsNullOrEmpty(from))
                    from = spMgr.GetServerPropertyNow(context, "smtp", "smtpFrom", string.Empty);

                if (string.IsNullOrEmpty(fromDisplayName))
                    fromDisplayName = spMgr.GetServerPropertyNow(context, "smtp", "smtpFromDisplayName", from);

                // With no stored smtp settings this uses no server, port 25, SSL off and an empty
                // user and password.
                string smtpServer = spMgr.GetServerPropertyNow(context, "smtp", "smtpServer", string.Empty);
                int smtpPort = spMgr.GetServerPropertyNow(context, "smtp", "smtpPort", 25);
                bool smtpEnableSSL = spMgr.GetServerPropertyNow(context, "smtp", "smtpEnableSSL", false);
                string account = spMgr.GetServerPropertyNow(context, "smtp", "smtpUser", string.Empty);
                string password = spMgr.GetServerPropertyNow(context, "smtp", "smtpPassword", string.Empty);

                var smtp = new PelreBex.SmtpSender(fromDisplayName, from, smtpServer, smtpPort, smtpEnableSSL, account, password, true);

                // The account name is logged here, but the password is not.
                string log = string.Format("Sending mail to: {0} from {1} using SMTP server {2}, port {3} with account {4}, SSL enabled: {5}", to, from, smtpServer, smtpPort, account, smtpEnableSSL);
                LogEvent(classname, 10, QlmLicenseLib.QlmEventType.Information, "SendMail", string.Empty, log);

                string errorMessage;
                string protocolLog;
                string strProtocolLog;
                // The sender reports success as a bool and returns its error text and two protocol
                // logs through out parameters.
                if (smtp.SendMail(from, fromDisplayName, to, cc, bcc, subject, body, true, attachments, out errorMessage, out protocolLog, out strProtocolLog))
                {
                    LogEvent(classname, 15, QlmLicenseLib.QlmEventType.Information, "SendMail", string.Empty, "Mail sent successfully.");
                    LogEvent(classname, 16, QlmLicenseLib.QlmEventType.Verbose, "SendMail", string.Empty, protocolLog);
                    LogEvent(classname, 17, QlmLicenseLib.QlmEventType.Verbose, "SendMail", string.Empty, strProtocolLog);

                    // On success the sender's error text is still copied, and the string protocol
                    // log becomes the result's protocolLog. The other log is only written to the
                    // event log.
                    sendMailResult.result = true;
                    sendMailResult.errorMessage = errorMessage;
                    sendMailResult.protocolLog = strProtocolLog;
                }
                else
                {
                    LogEvent(classname, 34, QlmLicenseLib.QlmEventType.Error, "SendMail", string.Empty, protocolLog);
                    LogEvent(classname, 35, QlmLicenseLib.QlmEventType.Error, "SendMail", string.Empty, errorMessage);
                    LogEvent(classname, 36, QlmLicenseLib.QlmEventType.Error, "SendMail", string.Empty, strProtocolLog);

                    // The failure becomes an exception with a hint to check the SMTP settings
                    // appended. The catch below then builds the result and logs the failure once
                    // more as event 20.
                    errorMessage = errorMessage + " " + QlmServerUtilsResources.Res_EmailCheckSmtpServerSettings;
                    throw new Exception(errorMessage);
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here with result false and the exception text as errorMessage.
                // This includes the exception thrown above and a failing property read.
                sendMailResult.result = false;
                sendMailResult.errorMessage = ex.Message;

                LogEvent(classname, 20, QlmLicenseLib.QlmEventType.Error, "SendMail", string.Empty, ex.Message);
            }

            return sendMailResult;
        }
        /// <summary>
        /// Sends through Microsoft Graph API using the client ID, tenant ID, client secret and
        /// sender address from the Graph settings category. The configured sender address is used
        /// as From.
        /// </summary>
        public PelreBex.SoSendMailResult SendGraphApiMail(HttpContext context, string from, string fromDisplayName, string to, string cc, string bcc, string subject, string body, List<string> attachments)
        {
            var sendMailResult = new PelreBex.SoSendMailResult();
            sendMailResult.errorMessage = string.Empty;
            sendMailResult.result = false;

            try
            {
                string clientIdImport = spMgr.GetServerPropertyNow(context, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API_CLIENT_ID, string.Empty);
                string tenantIdImport = spMgr.GetServerPropertyNow(context, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API_TENANT_ID, string.Empty);
                string clientSecretImport = spMgr.GetServerPropertyNow(context, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API_CLIENT_SECRET, string.Empty);

                string msSenderEmailImport = spMgr.GetServerPropertyNow(context, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API_SENDER_EMAIL, string.Empty);
                // The image handling setting defaults to 1 and is cast directly to
                // ImagesEmbedding.
                PelreBex.ImagesEmbedding imageEmbbeddingImport = (PelreBex.ImagesEmbedding)spMgr.GetServerPropertyNow(context, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API, PelreBex.SoGraphMail.MICROSOFT_GRAPH_API_IMAGE_HANLDING, 1);

                PelreBex.SoGraphMail gm = new PelreBex.SoGraphMail(clientIdImport, tenantIdImport, clientSecretImport, msSenderEmailImport, imageEmbbeddingImport);

                // When validation fails, event 60 is logged and an exception is thrown, so the
                // outer catch also logs it as event 55 and returns result false.
                if (!gm.ValidateSettings())
                {
                    LogEvent(classname, 60, QlmLicenseLib.QlmEventType.Error, "SendGraphApiMail", string.Empty, "Invalid Microsoft Graph API settings.");
                    throw new Exception("Invalid Microsoft Graph API settings.");
                }

                // The client secret is left out of this log entry.
                string log = string.Format("Sending mail to: {0} from {1} using Microsoft Graph AI clientID {2} with tenant ID {3}", to, msSenderEmailImport, clientIdImport, tenantIdImport);
                LogEvent(classname, 45, QlmLicenseLib.QlmEventType.Information, "SendGraphApiMail", string.Empty, log);


                try
                {
                    // The Graph client's own result object replaces the local one, so its result
                    // and errorMessage are returned as they are.
                    sendMailResult = gm.SendMail(
                        msSenderEmailImport, // From
                        to,
                        cc,
                        bcc,
                        subject,
                        body,
                        null);

                    if (!sendMailResult.result)
                    {
                        LogEvent(classname, 51, QlmLicenseLib.QlmEventType.Error, "SendGraphApiMail", string.Empty, sendMailResult.errorMessage);

                    }

                }
                catch (Exception ex)
                {
                    // If SendMail throws, sendMailResult is still the local object created at the
                    // top, so setting its fields here fills in the returned result.
                    sendMailResult.result = false;
                    sendMailResult.errorMessage = ex.Message;

                    LogEvent(classname, 50, QlmLicenseLib.QlmEventType.Error, "SendGraphApiMail", string.Empty, ex.Message);
                }



            }
            catch (Exception ex)
            {
                sendMailResult.result = false;
                sendMailResult.errorMessage = ex.Message;

                LogEvent(classname, 55, QlmLicenseLib.QlmEventType.Error, "SendGraphApiMail", string.Empty, ex.Message);
            }

            return sendMailResult;
        }

        /// <summary>
        /// Sends through Gmail API using the client ID, secret, sender address and image handling
        /// from the Gmail settings category. It follows the same validate, log and send sequence as
        /// the Graph sender.
        /// </summary>
        public PelreBex.SoSendMailResult SendGmailApiMail(HttpContext context, string from, string fromDisplayName, string to, string cc, string bcc, string subject, string body, List<string> attachments)
        {
            var sendMailResult = new PelreBex.SoSendMailResult();

            sendMailResult.result = false;
            try
            {
                string clientId = spMgr.GetServerPropertyNow(context, PelreBex.SoGmailApi.GMAIL_API, PelreBex.SoGmailApi.GMAIL_API_CLIENT_ID, string.Empty);
                string clientSecret = spMgr.GetServerPropertyNow(context, PelreBex.SoGmailApi.GMAIL_API, PelreBex.SoGmailApi.GMAIL_API_CLIENT_SECRET, string.Empty);
                
                string senderEmail = spMgr.GetServerPropertyNow(context, PelreBex.SoGmailApi.GMAIL_API, PelreBex.SoGmailApi.GMAIL_API_SENDER_EMAIL, string.Empty);
                PelreBex.ImagesEmbedding imageEmbbedingImport = (PelreBex.ImagesEmbedding)spMgr.GetServerPropertyNow(context, PelreBex.SoGmailApi.GMAIL_API, PelreBex.SoGmailApi.GMAIL_API_IMAGE_HANLDING, 1);
                
                // Service-account mode is on unless the setting is stored as false.
                bool useServiceAccount = spMgr.GetServerPropertyNow(context, PelreBex.SoGmailApi.GMAIL_API, PelreBex.SoGmailApi.GMAIL_API_USE_SERVICE_ACCOUNT, true);


                PelreBex.SoGmailApi gmailApi = new PelreBex.SoGmailApi(clientId, clientSecret, senderEmail, useServiceAccount, imageEmbbedingImport);

                // Invalid settings are logged as event 65, and then again as event 85 by the outer
                // catch.
                if (!gmailApi.ValidateSettings())
                {
                    LogEvent(classname, 65, QlmLicenseLib.QlmEventType.Error, "SendGmailApiMail", string.Empty, "Invalid Gmail API settings.");
                    throw new Exception("Invalid Gmail API settings.");
                }

                string log = $"Sending mail to: {to} from {from} using Gmail AI clientID {clientId}, useServiceAccount: {useServiceAccount}";
                LogEvent(classname, 70, QlmLicenseLib.QlmEventType.Information, "SendGmailApiMail", string.Empty, log);


                try
                {
                    // As with Graph, a returned result replaces the local one, and a thrown
                    // exception leaves the local one to be filled in below.
                    sendMailResult = gmailApi.SendMail(
                        senderEmail, // From
                        to,
                        cc,
                        bcc,
                        subject,
                        body,
                        null);

                    if (!sendMailResult.result)
                    {
                        LogEvent(classname, 75, QlmLicenseLib.QlmEventType.Error, "SendGmailApiMail", string.Empty, sendMailResult.errorMessage);

                    }
                }
                catch (Exception ex)
                {
                    sendMailResult.result = false;
                    sendMailResult.errorMessage = ex.Message;

                    LogEvent(classname, 80, QlmLicenseLib.QlmEventType.Error, "SendGmailApiMail", string.Empty, ex.Message);
                }
            }
            catch (Exception ex)
            {
                LogEvent(classname, 85, QlmLicenseLib.QlmEventType.Error, "SendGmailApiMail", string.Empty, ex.Message);

                sendMailResult.result = false;
                sendMailResult.errorMessage = ex.Message;
            }

            return sendMailResult;

        }

        #endregion


        #region Logging
        /// <summary>        
        /// Logging method
        /// </summary>
        public void LogEvent(string source, int eventID, QlmEventType type, string category, string user, string details)
        {
            // Adds the shared context and this instance's logging level to every entry, together
            // with the caller's event ID, type, category, user and details.
            QlmDbUtils.LogEvent(qlmContext, source, loggingLevel, eventID, type, category, user, details);
        }
        #endregion

    }
}
