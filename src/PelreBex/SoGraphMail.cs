/*
 * Sends HTML mail through the Microsoft Graph sendMail endpoint on behalf of a given mailbox,
 * signing in as an application with a client ID, tenant ID and client secret. Both public SendMail
 * overloads block on _sendMail. It checks the settings, can turn base64 data-URI images in the
 * body into inline attachments through ProcessMessage, adds file attachments and builds the To, Cc
 * and Bcc lists. It then gets a token and posts through PostSendMailWithRetryAsync, which retries
 * throttling and unavailability responses with capped waits. Failures in image handling,
 * attachment loading, authentication and sending are reported in the returned SoSendMailResult
 * instead of being thrown.
 */
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Users.Item.SendMail;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading.Tasks;


namespace PelreBex
{
    public class SoGraphMail
    {
        /// <summary>
        /// Each of these six values is looked up from StringTable once, when the class is first
        /// used.
        /// </summary>
        public static string MICROSOFT_GRAPH_API = StringTable.GetString2(113722);
        public static string MICROSOFT_GRAPH_API_CLIENT_ID = StringTable.GetString2(114152);
        public static string MICROSOFT_GRAPH_API_TENANT_ID = StringTable.GetString2(113195);
        public static string MICROSOFT_GRAPH_API_CLIENT_SECRET = StringTable.GetString2(113173);
        public static string MICROSOFT_GRAPH_API_SENDER_EMAIL = StringTable.GetString2(113493);
        public static string MICROSOFT_GRAPH_API_IMAGE_HANLDING = StringTable.GetString2(113417);
        /// <summary>
        /// Total number of sendMail calls, the first one included, so at most four waits happen
        /// between them.
        /// </summary>
        private const int MaxAttempts = 5;
        /// <summary>
        /// Ceiling that CapRetryDelay puts on every wait between attempts, whether the wait comes
        /// from Retry-After or from back-off.
        /// </summary>
        private static readonly TimeSpan DefaultRetryDelay = TimeSpan.FromSeconds(60);
        private string clientId = "";
        private string tenantId = "";
        private string clientSecret = "";
        private string senderEmail = "";
        private ImagesEmbedding imageHandling = ImagesEmbedding.InlineContentId;

        public SoGraphMail()
        {
            // 如果使用預設建構子，請確保相關屬性已在其他地方設定
        }

        public SoGraphMail(string _clientId, string _tenantId, string _clientSecret, string _senderEmail, ImagesEmbedding imageHandling)
        {
            // Values are URL-decoded before they are stored, so "%40" becomes "@" and "+" becomes
            // a space; the property setters below decode in the same way.
            this.clientId = WebUtility.UrlDecode(_clientId);
            tenantId = WebUtility.UrlDecode(_tenantId);
            this.clientSecret = WebUtility.UrlDecode(_clientSecret);
            this.senderEmail = WebUtility.UrlDecode(_senderEmail);
            this.imageHandling = imageHandling;
        }

        public bool ValidateSettings()
        {
            // Only the four stored values are checked here, while _sendMail checks its fromEmail
            // argument in place of the stored sender.
            if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(tenantId) || string.IsNullOrEmpty(clientSecret) || string.IsNullOrEmpty(senderEmail))
                return false;

            return true;
        }

        public string ClientID
        {
            get { return clientId; }
            // The getter returns the decoded value, not the string that was assigned.
            set { clientId = WebUtility.UrlDecode(value); }
        }

        public string TenantID
        {
            get { return tenantId; }
            set { tenantId = WebUtility.UrlDecode(value); }
        }

        public string ClientSecret
        {
            get { return clientSecret; }
            set { clientSecret = WebUtility.UrlDecode(value); }
        }

        public string SenderEmail
        {
            get { return senderEmail; }
            set { senderEmail = WebUtility.UrlDecode(value); }
        }

        public ImagesEmbedding ImageHandling
        {
            get { return imageHandling; }
            set { imageHandling = value; }
        }
        //自動解析 RecipientList
        private List<string> ParseRecipients(string recipients)
        {
            // A null or empty input gives null rather than an empty list, and GetRecipientsList
            // passes that null on to the message.
            if (string.IsNullOrEmpty(recipients)) return null;

            // Both ';' and ',' separate addresses, so a display name that contains either
            // character is split into two entries.
            string[] array = recipients.Split(new char[2] { ';', ',' });
            if (array != null && array.Length != 0)
            {
                List<string> result = array.ToList();
                // Blank or whitespace-only entries, such as the one after a trailing ';', are
                // dropped; the kept entries are not trimmed here, because GetRecipientsList trims
                // them later.
                result.RemoveAll((string item) => string.IsNullOrWhiteSpace(item));
                return result;
            }

            return null;
        }

        //舊版用法：傳入多個 RecipientList，字串分隔
        public SoSendMailResult SendMail(string fromEmail
                , string recipients
                , string ccRecipients
                , string bccRecipients
                , string subject
                , string body
                , List<string> attachments)
        {
            List<string> toRecipient = ParseRecipients(recipients);
            List<string> ccRecipient = ParseRecipients(ccRecipients);
            List<string> bccRecipient = ParseRecipients(bccRecipients);
            // Blocks on the async send, so the caller waits for authentication, the post and up to
            // four retry waits of at most 60 seconds each.
            return _sendMail(fromEmail, toRecipient, ccRecipient, bccRecipient, subject, body, attachments).Result;
        }
        //新版用法：分別傳入To、CC、BCC 的 List
        public SoSendMailResult SendMail(string fromEmail
                , List<string> toRecipient
                , List<string> ccRecipient
                , List<string> bccRecipient
                , string subject
                , string body
                , List<string> attachments)
        {
            return _sendMail(fromEmail, toRecipient, ccRecipient, bccRecipient, subject, body, attachments).Result;
        }

        private List<Recipient> GetRecipientsList(List<string> toRecipient)
        {
            if (toRecipient == null) return null;

            var recipientList = new List<Recipient>();

            foreach (var recipient in toRecipient)
            {
                // Entries in the form "Name <address>" are split at the first '<'; entries without
                // '<' are used whole as the address.
                string trimmed = recipient.Trim();
                int index = trimmed.IndexOf('<');

                string name = string.Empty;
                string address;

                if (index == -1)
                {
                    address = trimmed;
                }
                else
                {
                    try
                    {
                        name = trimmed.Substring(0, index).Trim();
                        // The length index+1 to Length-2 assumes a closing '>' as the last
                        // character; for an 11-character entry with '<' at index 4, this takes
                        // Substring(5, 5), the five characters between the brackets.
                        address = trimmed.Substring(index + 1, trimmed.Length - index - 2);
                    }
                    catch
                    {
                        // If the '<' is the last character, the length is negative and Substring
                        // throws; the untrimmed original entry then becomes the address, and the
                        // name already taken before the '<' is kept.
                        address = recipient;
                    }
                }

                var recipientEntry = new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = address
                    }
                };

                // A name is set only when text came before the '<', so plain addresses are sent
                // without a display name.
                if (!string.IsNullOrEmpty(name))
                {
                    recipientEntry.EmailAddress.Name = name;
                }

                recipientList.Add(recipientEntry);
            }

            return recipientList;
        }

        private async Task<SoSendMailResult> _sendMail(string fromEmail
                              , List<string> toRecipient
                              , List<string> ccRecipient
                              , List<string> bccRecipient
                              , string subject
                              , string body
                              , List<string> attachments)
        {
            SoSendMailResult result = new SoSendMailResult();
            result.errorMessage = string.Empty;
            result.result = false;

            Message message = null;

            // The sender check uses the fromEmail argument, which then replaces the stored
            // senderEmail for this and later calls.
            if (string.IsNullOrEmpty(this.clientId) || string.IsNullOrEmpty(this.tenantId) || string.IsNullOrEmpty(this.clientSecret) || string.IsNullOrEmpty(fromEmail))
            {
                result.errorMessage = "需要先進行 Graph Web API 設定，才能提供寄送認證!";
                return result;
            }

            this.senderEmail = fromEmail;

            // The ".default" scope asks for the application permissions already granted to this
            // client, as the client-credentials flow requires.
            string[] scopes = new string[] { "https://graph.microsoft.com/.default" };

            List<Attachment> embedImageAttachs = null;
            if (this.imageHandling == ImagesEmbedding.InlineContentId)
            {
                try
                {
                    // ProcessMessage rewrites the body by reference; if it throws, for example on
                    // bad base64, the body stays as it was, no inline images are added, and
                    // sending goes on with the error text already recorded.
                    embedImageAttachs = this.ProcessMessage(ref body);
                }
                catch (Exception ex)
                {
                    result.errorMessage = ex.Message;
                }
            }

            message = new Message
            {
                Subject = subject,
                Body = new ItemBody
                {
                    ContentType = BodyType.Html,
                    Content = body
                },
                ToRecipients = GetRecipientsList(toRecipient),
                CcRecipients = GetRecipientsList(ccRecipient),
                BccRecipients = GetRecipientsList(bccRecipient)
            };

            if (attachments != null)
            {
                try
                {
                    var attach = new List<Attachment>();

                    foreach (var attachment in attachments)
                    {
                        // Paths that do not exist are skipped without any error message.
                        if (!File.Exists(attachment)) continue;

                        var aBytes = File.ReadAllBytes(attachment);

                        if (aBytes != null)
                        {
                            attach.Add(new FileAttachment
                            {
                                ContentBytes = aBytes,
                                Name = Path.GetFileName(attachment)
                            });
                        }
                    }

                    // The list is assigned only after every file has been read, so an exception
                    // while reading leaves the message with no file attachments at all.
                    message.Attachments = attach;
                }
                catch (Exception ex)
                {
                    result.errorMessage = string.Concat("設置附件時發生異常", ex.Message);
                }
            }


            // Inline images are added after the file attachments, and the list is created first
            // when there were no file attachments.
            if (embedImageAttachs != null)
            {
                if (message.Attachments == null)
                    message.Attachments = new List<Attachment>();

                foreach (var item in embedImageAttachs)
                {
                    message.Attachments.Add(item);
                }

            }

            try
            {
                // The authority URI is the StringTable prefix joined directly to the tenant ID.
                var authority = new Uri(string.Concat(StringTable.GetString2(112665), this.tenantId));

                var app = ConfidentialClientApplicationBuilder.Create(this.clientId)
                    .WithClientSecret(this.clientSecret)
                    .WithAuthority(authority, true)
                    .Build();

                var authentication = app.AcquireTokenForClient(scopes)
                    .ExecuteAsync()
                    .ConfigureAwait(false);

                // App-only token from the client-credentials flow; MSAL may return it from its
                // cache for the same application instance, and a new instance is built on each
                // send.
                string accessToken = (await authentication).AccessToken;

                var httpClient = new HttpClient();
                httpClient.BaseAddress = new Uri("https://graph.microsoft.com");
                // The bearer token is fixed on the HttpClient headers, so this GraphServiceClient
                // uses it for every retry without refreshing it.
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);

                var graphServiceClient = new GraphServiceClient(httpClient);

                await PostSendMailWithRetryAsync(graphServiceClient, fromEmail, message).ConfigureAwait(false);

                // Set only after the post succeeds, but an earlier image or attachment error
                // message may still be in errorMessage alongside a true result.
                result.result = true;
            }
            catch (Exception ex)
            {
                result.errorMessage = ex.Message;
            }

            return result;
        }

        private async Task PostSendMailWithRetryAsync(GraphServiceClient graphServiceClient, string fromEmail, Message message)
        {
            // On success the method returns at once; an ODataError with a status other than 429,
            // 503 or 504, or any other exception, goes straight to the caller without a retry.
            for (int attempt = 1; attempt <= MaxAttempts; attempt++)
            {
                try
                {
                    await graphServiceClient
                        .Users[fromEmail]
                        .SendMail
                        .PostAsync(new SendMailPostRequestBody { Message = message, SaveToSentItems = false })
                        .ConfigureAwait(false);

                    return;
                }
                catch (Microsoft.Graph.Models.ODataErrors.ODataError ex) when (IsRetryableStatusCode(ex.ResponseStatusCode))
                {
                    // On the fifth failed attempt the last retryable error is rethrown unchanged,
                    // so _sendMail records its message.
                    if (attempt == MaxAttempts)
                    {
                        throw;
                    }

                    TimeSpan delay = GetRetryDelay(ToResponseHeaders(ex.ResponseHeaders), attempt);
                    await Task.Delay(delay).ConfigureAwait(false);
                }
            }
        }

        private static HttpResponseHeaders ToResponseHeaders(IDictionary<string, IEnumerable<string>> headers)
        {
            if (headers == null) return null;

            // A throwaway HttpResponseMessage is used only so that its typed header collection can
            // parse Retry-After from the raw dictionary.
            var response = new HttpResponseMessage();
            foreach (var header in headers)
            {
                // TryAddWithoutValidation accepts the values as given; a Retry-After that cannot
                // be parsed leaves RetryAfter null, which falls back to back-off.
                response.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            return response.Headers;
        }

        private static bool IsRetryableStatusCode(int statusCode)
        {
            return statusCode == 429 || statusCode == 503 || statusCode == 504;
        }

        private static TimeSpan GetRetryDelay(HttpResponseHeaders responseHeaders, int attempt)
        {
            var retryAfter = responseHeaders?.RetryAfter;
            if (retryAfter != null)
            {
                // A positive delta-seconds value is used first; a zero delta falls through to the
                // date check and then to back-off.
                if (retryAfter.Delta.HasValue && retryAfter.Delta.Value > TimeSpan.Zero)
                {
                    return CapRetryDelay(retryAfter.Delta.Value);
                }

                if (retryAfter.Date.HasValue)
                {
                    // An HTTP-date form is turned into the time left from now; a date already in
                    // the past falls through to back-off.
                    var delay = retryAfter.Date.Value - DateTimeOffset.UtcNow;
                    if (delay > TimeSpan.Zero)
                    {
                        return CapRetryDelay(delay);
                    }
                }
            }

            // Back-off doubles from one second: attempts 1 to 4 wait 1, 2, 4 and 8 seconds.
            return CapRetryDelay(TimeSpan.FromSeconds(Math.Pow(2, attempt - 1)));
        }

        private static TimeSpan CapRetryDelay(TimeSpan delay)
        {
            if (delay > DefaultRetryDelay)
                return DefaultRetryDelay;

            return delay;
        }

        private List<Attachment> ProcessMessage(ref string htmlString)
        {
            var htmlDocument = new HtmlAgilityPack.HtmlDocument();
            htmlDocument.LoadHtml(htmlString);

            // An XPath query for every img element; the query returns null instead of an empty
            // collection when there are none.
            var imageNodes = htmlDocument.DocumentNode.SelectNodes("//img");
            var attachments = new List<Attachment>();

            // With no images the method returns null and the body is left as it was.
            if (imageNodes == null) return null;

            if (imageNodes != null)
            {
                foreach (var imageNode in imageNodes)
                {
                    if (imageNode.Attributes.Contains("src"))
                    {
                        string src = imageNode.Attributes["src"].Value;

                        // The data group is everything after the first comma, so
                        // "data:image/png;base64,AAAA" gives "AAAA"; a src that is not a data-URI
                        // image gives an empty string and stays unchanged.
                        string imageNodeString = Regex.Match(src, "data:image/(?<type>.+?),(?<data>.+)").Groups["data"].Value;
                        if (imageNodeString != "")
                        {
                            string uniqueId = System.Guid.NewGuid().ToString();
                            // Convert.FromBase64String throws FormatException on invalid base64,
                            // which ends the whole method before the body is rewritten.
                            var imageBytes = Convert.FromBase64String(imageNodeString);
                            // The type group is the text between "data:image/" and the first ';',
                            // giving "image/png" for the example above, or just "image/" if the
                            // URI has no ';'.
                            var imageType = "image/" + Regex.Match(src, "data:image/(?<type>.+?);(?<data>.+)").Groups["type"].Value;

                            if (imageBytes != null)
                            {
                                attachments.Add(new FileAttachment
                                {
                                    ContentBytes = imageBytes,
                                    ContentId = uniqueId,
                                    ContentType = imageType,
                                    Name = " ",
                                    IsInline = true,
                                    Size = imageBytes.Length
                                });
                            }

                            // The src now points at the attachment through its fresh GUID
                            // ContentId, so the mail client shows the inline attachment in its
                            // place.
                            imageNode.Attributes["src"].Value = $"cid:{uniqueId}";
                        }
                    }
                }

                // Writes the changed markup back through the ref parameter only after every image
                // has been processed.
                htmlString = htmlDocument.DocumentNode.InnerHtml;
            }

            return attachments;
        }
    }
}
