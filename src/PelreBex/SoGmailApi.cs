using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using MimeKit;
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace PelreBex
{
    public class SoGmailApi
    {
        #region Properties
        public static string GMAIL_API = "gmailApi";
        public static string GMAIL_API_CLIENT_ID = "clientID";
        public static string GMAIL_API_CLIENT_SECRET = "clientSecret";
        public static string GMAIL_API_SENDER_EMAIL = "senderEmail";
        public static string GMAIL_API_IMAGE_HANLDING = "imageHandling";
        public static string GMAIL_API_USE_SERVICE_ACCOUNT = "useServiceAccount";

        private string _credentialsFile;                        // File with client credentials
        private bool _useServiceAccount;                        // Whether to use service acccount & guest based access
        private ClientSecrets secrets;                          // Client ID and Client Secret from Json typically
        private GmailCredentials credentials;                   // Specific version of json data structure used by
                                                                // the service account access
        private string[] _scopes = { GmailService.Scope.GmailSend };
        private string _applicationName = "SoGmailApi";

        private string _clientID = "";
        private string _clientSecret = "";
        private string _senderEmail = "";
        private ImagesEmbedding _imageHandling = ImagesEmbedding.InlineContentId;

        #endregion

        #region ConstructorsAndDestructors
        /// <summary>
        /// This constructor uses authorization from a google credentials file.
        /// </summary>
        /// <param name="credentialsFile"></param>
        /// <param name="useServiceAccount"></param>
        public SoGmailApi(string credentialsFile, bool useServiceAccount)
        {
            _credentialsFile = credentialsFile;
            _useServiceAccount = useServiceAccount;
            if (File.Exists(credentialsFile))
            {
                if (useServiceAccount)
                {
                    using (var f = File.OpenText(credentialsFile))
                    {
                        var text = f.ReadToEnd();
                        credentials = JsonConvert.DeserializeObject<GmailCredentials>(text);
                    }
                }
                else
                {
                    using (var f = System.IO.File.Open(credentialsFile, FileMode.Open, FileAccess.Read))
                    {
                        secrets = GoogleClientSecrets.FromStream(f).Secrets;
                    }
                }
            }
        }

        /// <summary>
        /// Constructor that sets internal clientID and clientSecret instead of using a credentials json file
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="clientSecret"></param>
        /// <param name="senderAddress"></param>
        /// <param name="useServiceAccount"></param>
        /// <param name="imageHandling"></param>
        public SoGmailApi(string clientID, string clientSecret, string senderAddress, bool useServiceAccount, ImagesEmbedding imageHandling)
        {
            _useServiceAccount = useServiceAccount;
            _clientID = clientID.Trim();
            _clientSecret = clientSecret.Trim();
            _senderEmail = senderAddress.Trim();
            _imageHandling = imageHandling;
            if (useServiceAccount)
            {
                credentials = new GmailCredentials();
                credentials.client_email = _clientID;
                credentials.private_key = _clientSecret;
            }

            ClientSecrets s = new ClientSecrets();
            s.ClientId = _clientID;
            s.ClientSecret = _clientSecret;
            secrets = s;
        }
        #endregion

        /// <summary>
        /// Send mail using either oauth2 or serviceaccount access based on how the api was setup.
        /// oauth2 is the older approach used by versions of google api using credentials.json files.
        /// 
        /// service account is the newer approach that requires more services enabled
        /// and domains to be whitelisted.
        /// </summary>
        /// <param name="fromEmail">email address to display in from, if provided</param>
        /// <param name="recipients">semi-colon or comma separated list of recipients</param>
        /// <param name="ccRecipients"></param>
        /// <param name="bccRecipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="attachments"></param>
        /// <returns></returns>
        public SoSendMailResult SendMail(string fromEmail, string recipients, string ccRecipients, string bccRecipients, string subject, string body, List<string> attachments)
        {
            if (!_useServiceAccount)
                return this.SendMailOAuth(fromEmail, recipients, ccRecipients, bccRecipients, subject, body, attachments).Result;
            else
                return this.SendMailFromService(fromEmail, recipients, ccRecipients, bccRecipients, subject, body, attachments);
        }



        #region Helper methods

        /// <summary>
        /// Some applications insert a UTF8 byte order mark as a marker.  This removes that marker
        /// if present.
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        public static string RemoveBom(string body)
        {
            byte[] preamble = Encoding.UTF8.GetPreamble();
            byte[] inputBytes = Encoding.UTF8.GetBytes(body);
            if (inputBytes.Length >= preamble.Length &&
                inputBytes[0] == preamble[0] &&
                inputBytes[1] == preamble[1] &&
                inputBytes[2] == preamble[2])
            {
                body = Encoding.UTF8.GetString(inputBytes, 3, inputBytes.Length - 3);
            }
            return body;
        }

        /// <summary>
        /// Handle "serviceAccount" approach required on newer google services setup
        /// </summary>
        /// <param name="fromEmail"></param>
        /// <param name="recipients"></param>
        /// <param name="ccRecipients"></param>
        /// <param name="bccRecipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="attachments"></param>
        /// <returns></returns>
        public SoSendMailResult SendMailFromService(string fromEmail, string recipients, string ccRecipients, string bccRecipients, string subject, string body, List<string> attachments)
        {
            SoSendMailResult result = new SoSendMailResult();
            result.errorMessage = string.Empty;
            result.result = false;

            // Remove UTF8 BOM marker used as prefix by some (so we can detect HTML starting table? or something)
            body = RemoveBom(body);

            // Create MailMessage with base text & attachments
            MailMessage mailmessage = new MailMessage();
            mailmessage.Subject = subject;
            mailmessage.Body = body;
            mailmessage.From = new MailAddress(fromEmail);
            mailmessage.IsBodyHtml = true;

            // Add inline parameter values & attachments
            if (attachments != null)
            {
                foreach (string a in attachments)
                {
                    // Create attachment item
                    var file = new Attachment(a);
                    mailmessage.Attachments.Add(file);
                }
            }
            char[] spliton = new char[] { ';', ',' };
            string[] emails;

            emails = recipients.Split(spliton, StringSplitOptions.RemoveEmptyEntries);
            for (int x = 0; x < emails.Length; x++)
            {
                if (string.Compare(emails[x], "null", true) != 0)
                    mailmessage.To.Add(new MailAddress(emails[x]));
            }
            if (ccRecipients != null && ccRecipients != "")
            {
                emails = ccRecipients.Split(spliton, StringSplitOptions.RemoveEmptyEntries);
                for (int x = 0; x < (emails.Length); x++)
                {
                    if (string.Compare(emails[x], "null", true) != 0)
                        mailmessage.CC.Add(new MailAddress(emails[x]));
                }
            }

            if (bccRecipients != null && bccRecipients != "")
            {
                emails = bccRecipients.Split(spliton, StringSplitOptions.RemoveEmptyEntries);
                for (int x = 0; x < (emails.Length); x++)
                {
                    if (string.Compare(emails[x], "null", true) != 0)
                        mailmessage.Bcc.Add(new MailAddress(emails[x]));
                }
            }

            // Encode the message and base64encode the messageBody
            MimeMessage msg = MimeKit.MimeMessage.CreateFromMailMessage(mailmessage);

            // USed gmail api message as this has a Raw variable
            Message message = new Message();
            message.Raw = Encode(msg.ToString());

            try
            {
                var initializer = new ServiceAccountCredential.Initializer(credentials.client_email)
                {
                    User = _senderEmail,
                    Scopes = new[] { GmailService.Scope.GmailSend },
                };

                var credential = new ServiceAccountCredential(initializer.FromPrivateKey(credentials.private_key));
                if (!credential.RequestAccessTokenAsync(CancellationToken.None).Result)
                {
                    throw new InvalidOperationException("Access token failed.");
                }

                var service = new GmailService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = credential,
                    ApplicationName = _applicationName
                });

                Message r = service.Users.Messages.Send(message, "me").Execute();
                string sMessage = string.Empty;

                if (r.LabelIds.Count > 0)
                {
                    foreach (string message2 in r.LabelIds)
                    {
                        if (string.Compare(message2, "SENT") == 0)
                        {
                            result.errorMessage = string.Empty;
                            result.result = true;
                            break;
                        }
                        else
                        {
                            sMessage += message2 + Environment.NewLine;
                        }
                    }
                }
                if (!result.result)
                {
                    result.errorMessage = sMessage;
                    result.result = false;
                }
            }
            catch (Exception ex)
            {
                result.errorMessage = ex.Message;

                Exception e = ex.InnerException;

                string detail = (e == null) ? null : e.Message;

                if (!string.IsNullOrEmpty(detail))
                {
                    result.errorMessage = String.Concat(result.errorMessage,
                            Environment.NewLine, ex.InnerException.Message);
                }
            }

            return result;
        }


        /// <summary>
        /// On new server, mail was timing out and breaking other things.
        /// Using async
        /// </summary>
        /// <param name="fromEmail"></param>
        /// <param name="recipients"></param>
        /// <param name="ccRecipients"></param>
        /// <param name="bccRecipients"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="attachments"></param>
        /// <returns></returns>
        public async Task<SoSendMailResult> SendMailOAuth(string fromEmail, string recipients, string ccRecipients, string bccRecipients, string subject, string body, List<string> attachments)
        {
            SoSendMailResult result = new SoSendMailResult();

            result.errorMessage = string.Empty;
            result.result = false;

            // Remove UTF8 BOM marker used as prefix by some (so we can detect HTML starting table? or something)
            if (body.StartsWith("﻿", StringComparison.Ordinal))
            {
                body = body.Substring(1);
            }

            MailMessage mailmessage = new MailMessage();
            mailmessage.IsBodyHtml = true;
            mailmessage.Subject = subject;
            mailmessage.Body = body;
            mailmessage.From = new System.Net.Mail.MailAddress(fromEmail);

            // Add inline parameter values & attachments
            if (attachments != null)
            {
                foreach (string a in attachments)
                {
                    // Create attachment item
                    var file = new Attachment(a);
                    mailmessage.Attachments.Add(file);
                }
            }


            char[] spliton = new char[]{';',','};
            string[] emails;
            
            emails = recipients.Split(spliton, StringSplitOptions.RemoveEmptyEntries);

            for (int x = 0; x < emails.Length; x++)
            {
                if (string.Compare(emails[x], "null", true) != 0)
                    mailmessage.To.Add(new System.Net.Mail.MailAddress(emails[x]));
            }

            if (!string.IsNullOrEmpty(ccRecipients))
            {
                emails = ccRecipients.Split(spliton, StringSplitOptions.RemoveEmptyEntries);
                for (int x = 0; x < (emails.Length); x++)
                {
                    if (string.Compare(emails[x], "null", true) != 0)
                        mailmessage.CC.Add(new System.Net.Mail.MailAddress(emails[x]));
                }
            }

            if (!string.IsNullOrEmpty(bccRecipients))
            {
                emails = bccRecipients.Split(spliton, StringSplitOptions.RemoveEmptyEntries);
                for (int x = 0; x < (emails.Length); x++)
                {
                    if (string.Compare(emails[x], "null", true) != 0)
                        mailmessage.Bcc.Add(new System.Net.Mail.MailAddress(emails[x]));
                }
            }


            MimeMessage msg = MimeMessage.CreateFromMailMessage(mailmessage);

            // USed gmail api message as this has a Raw variable
            Message message = new Message();
            message.Raw = Encode(msg.ToString());

            try
            {
                var userCredential = await AuthorizeWithTimeoutAsync(secrets, _scopes, TimeSpan.FromSeconds(60)).ConfigureAwait(false);
                if (userCredential == null)
                    throw new Exception("UserCredential was not created and is null.");

                var service = new GmailService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = userCredential,
                    ApplicationName = _applicationName
                });
                Message r = service.Users.Messages.Send(message, "me").Execute();

                string sMessage = string.Empty;
                if (r.LabelIds.Count > 0)
                {
                    foreach (var message2 in r.LabelIds)
                    {
                        if (string.Compare(message2, "SENT") == 0)
                        {
                            result.errorMessage = string.Empty;
                            result.result = true;
                            break;
                        }
                        else
                        {
                            sMessage += message2 + Environment.NewLine;
                        }
                    }
                }

                if (!result.result)
                {
                    result.errorMessage = sMessage;
                    result.result = false;
                }
            }
            catch (Exception ex)
            {
                result.errorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Helper for async calls that sets up timeout
        /// </summary>
        /// <param name="secrets"></param>
        /// <param name="scopes"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        static async Task<UserCredential> AuthorizeWithTimeoutAsync(ClientSecrets secrets, string[] scopes, TimeSpan timeout)
        {
            var source = new CancellationTokenSource();
            source.CancelAfter(timeout);
            string credPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            credPath = Path.Combine(credPath, ".credentials/sofutuer");

            try
            {
                var credTask = await GoogleWebAuthorizationBroker.AuthorizeAsync(secrets, scopes, "user", source.Token, new FileDataStore(credPath, true)).ConfigureAwait(false);
                return credTask;
            }
            catch (OperationCanceledException)
            {
                Debug.WriteLine("Sendmail timed out - no response");
                return null;
            }

        }

        #endregion

        #region Setters & Getters
        public string ClientID
        {
            get { return _clientID; }
            set { _clientID = value.Trim();
                ClientSecrets s = new ClientSecrets();
                s.ClientId = _clientID;
                s.ClientSecret = _clientSecret;
                secrets = s;
            }
        }

        public string ClientSecret
        {
            get { return _clientSecret; }
            set { _clientSecret = value.Trim();
                ClientSecrets s = new ClientSecrets();
                s.ClientId = _clientID;
                s.ClientSecret = _clientSecret;
                secrets = s;
            }
        }

        public string SenderEmail
        {
            get { return _senderEmail; }
            set { _senderEmail = value.Trim(); }
        }

        public ImagesEmbedding ImageHandling
        {
            get { return _imageHandling; }
            set { _imageHandling = value; }
        }

        public string CredentialsFile
        {
            get
            {
                return _credentialsFile;
            }
            set
            {
                _credentialsFile = value;
                if (File.Exists(_credentialsFile))
                {
                    using (var f = System.IO.File.Open(_credentialsFile, FileMode.Open, FileAccess.Read))
                    {
                        secrets = GoogleClientSecrets.FromStream(f).Secrets;
                    }
                }
            }
        }

        /// <summary>
        /// Tell mailer to use service account (service based, newer) vs oauth (gmailapi based, older) 
        /// </summary>
        public bool UseServiceAccount
        {
            get { return _useServiceAccount; }
            set { _useServiceAccount = value; }
        }

        /// <summary>Whether mail goes through this Gmail API sender (the server's mail settings keep it).</summary>
        public bool Enabled { get; set; }

        /// <summary>The sender's display name, subject and copy-to-sender switch of the server's mail settings.</summary>
        public string SenderName { get; set; } = string.Empty;
        public string EmailSubject { get; set; } = string.Empty;
        public bool SendCopyToSender { get; set; }
        #endregion

        /// <summary>
        /// Confirms BOTH Client Id and SecretToken are populated.
        /// </summary>
        public bool ValidateSettings()
        {
            return (!string.IsNullOrEmpty(_clientID) && !string.IsNullOrEmpty(_clientSecret));
        }

        #region Encodings
        private string Encode(string input)
        {
            byte[] encbuff = System.Text.Encoding.UTF8.GetBytes(input);
            var result = Convert.ToBase64String(encbuff);
            var result4 = result.Replace("+", "-");
            result4 = result4.Replace("/", "_");
            result4 = result4.Replace("=", "");
            return result4;
        }
        #endregion
    }
}
