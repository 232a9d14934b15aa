/*
 * Sends email over SMTP with a plain-text or HTML body, optional file attachments and inline
 * images that arrive as base64 inside the HTML. Connection settings sit in private fields filled
 * by the constructor or the properties and are read at send time. SendMail builds a MimeKit
 * message, splits "Name <address>" strings with ExtractDisplayNameAndEmail, turns data-URI images
 * into linked resources through SetHtmlBody, and sends with a MailKit client whose protocol
 * transcript is captured in memory. SendMail_Old does the same job with System.Net.Mail, using
 * ProcessMessage and ProcessHtml to write embedded images to temporary files that it deletes after
 * sending. Failures come back through the bool result and out strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using System.Net;
using System.IO;

using QlmLicenseLib;

namespace PelreBex
{
    public class SmtpSender
    {
		//
		// Class used to extract image data for inline HTML images
		//
		public class ImageData
		{
			/// <summary>
			/// ProcessHtml fills imageFile and linkedResource for each image it extracts, and
			/// SendMail_Old deletes imageFile once the message has gone.
			/// </summary>
			public MemoryStream memoryStream;
			public StreamWriter writer;

			public LinkedResource linkedResource;
			public string imageFile;
		}

		//
		// Properties
		//
		private string _UserName;
		private string _UserEmail;
		private string _SmtpServer;
		private int _SmtpPort;
		private string _LogonUser;
		private string _LogonPassword;
		private bool _SmtpRequiresSSL;
		private bool _Enabled;

		//
		// Log constants
		//
		private const string cCLASS_NAME = "SoSmtp";

		/// <summary>
		/// Only SendMail_Old uses this client, and it replaces it with a new instance on every
		/// call; SendMail creates its own MailKit client instead.
		/// </summary>
		private SmtpClient smtpClient = new SmtpClient();

		//
		// Constructors
		//
		public SmtpSender()
		{
		}

		/// <summary>
		/// Stores the settings as given with no checks. After the parameterless constructor every
		/// field keeps its default (null, 0, false), so server, port and logon must be set through
		/// the properties before sending.
		/// </summary>
		public SmtpSender(string username,
						string userEmail,
						string smtpServer,
						int smtpPort,
						bool smtpRequiresSSL,
						string logonUser,
						string logonPassword,
						bool enabled)
		{
			_UserName = username;
			_UserEmail = userEmail;
			_SmtpServer = smtpServer;
			_SmtpPort = smtpPort;
			_SmtpRequiresSSL = smtpRequiresSSL;
			_LogonUser = logonUser;
			_LogonPassword = logonPassword;
			_Enabled = enabled;
		}

		public static (string DisplayName, string Email) ExtractDisplayNameAndEmail(string friendlyEmail)
		{
			try
			{
				// Group 1 takes everything before the final angle-bracketed part and group 2 the
				// text inside it, so "Name <address>" yields ("Name", "address") after trimming
				// the space left before the bracket.
				var match = System.Text.RegularExpressions.Regex.Match(friendlyEmail, @"^(.*)\s*<(.*)>$");

				if (match.Success)
				{
					return (match.Groups[1].Value.Trim(), match.Groups[2].Value.Trim());
				}
				else
				{
					// Text without angle brackets is treated as a bare address with no display
					// name.
					return (string.Empty, friendlyEmail);
				}
			}
			catch
			{
				// A null input makes Regex.Match throw ArgumentNullException, so the result is
				// (empty, null) instead of an exception.
				return (string.Empty, friendlyEmail);
			}
		}

		public bool SendMail(string from,
                           string fromDisplayName,
                           string to,
                           string cc,
                           string bcc,
                           string subject,
                           string body,
                           bool htmlBody,
                           List<string> attachments,
                           out string errorMessage,
                           out string logMessage)
		{
			// Same send with the SMTP protocol transcript discarded.
			return SendMail(from, fromDisplayName, to, cc, bcc, subject, body, htmlBody, attachments, out errorMessage, out logMessage, out var protocolLog);
		}

		/// <summary>
		/// Sends mail using the SMTP protocol from your client to an SMTP service host.
		/// </summary>
		/// <param name="from">Email report will be sent from</param>
		/// <param name="fromDisplayName">Display name to use for the from field</param>
		/// <param name="to">Email addresses of the folks to send the report to</param>
		/// <param name="cc">Email addresses of the folks to CC the report to</param>
		/// <param name="bcc">Email addresses of the folks to BCC the report to</param>
		/// <param name="subject">Email Subject line</param>
		/// <param name="body">Email Body</param>
		/// <param name="htmlBody">Send as type HTML</param>
		/// <param name="attachments">Attachments to send with email</param>
		/// <param name="errorMessage">If an error occurs, contains error message information</param>
		/// <param name="logMessage">Contains process info messages</param>
		/// <param name="protocolLog">Contains the SMTP protocol log</param>
		/// <returns>True if the message was sent</returns>
		public bool SendMail(string from,
						   string fromDisplayName,
						   string to,
						   string cc,
						   string bcc,
						   string subject,
						   string body,
						   bool htmlBody,
						   List<string> attachments,
						   out string errorMessage,
						   out string logMessage,
						   out string protocolLog)
		{
			bool result = false;

			logMessage = string.Empty;
			errorMessage = string.Empty;
			protocolLog = string.Empty;

			StringBuilder sbLog = new StringBuilder();
			StringBuilder sbError = new StringBuilder();

			try
			{
				// The password is left out of this text; only the logon user name is recorded.
				var infoString = $"Starting Email Process Email information: {from} {to} {SmtpServer} {SmtpPort} {SmtpRequiresSSL} {LogonUser}";
				sbLog.AppendFormat(infoString);
				sbLog.AppendLine();
				// Source tags passed to TelroNex are the class constant plus the method name, here
				// "SoSmtp.SendMail".
				TelroNex.WriteInformation(infoString, 0, cCLASS_NAME + ".SendMail");

				// Process display name & email address from picker textbox values, i.e. "Name <address>"
				var (parsedDisplayName, emailAddress) = ExtractDisplayNameAndEmail(from);
				// A display name embedded in from wins over the fromDisplayName argument; from
				// "Sales <address>" with fromDisplayName "Other" gives "Sales". Without brackets
				// the argument is kept and the whole from string becomes the address.
				if (!string.IsNullOrEmpty(parsedDisplayName))
				{
					fromDisplayName = parsedDisplayName;
				}

				var message = new MimeKit.MimeMessage();

				var fromMailbox = new MimeKit.MailboxAddress(fromDisplayName, emailAddress);
				message.From.Add(fromMailbox);

				message.Subject = subject;

				char[] delimiters = { ';', ',' };

				// Send to list
				to = to.Trim(delimiters);
				// Trimming first keeps stray leading or trailing separators from producing empty
				// entries; the empty-string check below still skips any empty entry, but
				// whitespace-only entries pass it. A null to throws here and ends in the outer
				// catch with false.
				var arrTo = to.Split(delimiters);
				foreach (var recipient in arrTo)
				{
					if (string.Compare(recipient, "", true) != 0)
					{
						var (displayName, email) = ExtractDisplayNameAndEmail(recipient);
						message.To.Add(new MimeKit.MailboxAddress(displayName, email));
					}
				}

				// CC list
				if (!string.IsNullOrEmpty(cc))
				{
					// Unlike the To list, cc is not trimmed first; empty pieces from doubled or
					// trailing separators are dropped by the check below.
					var arrCc = cc.Split(delimiters);
					foreach (var recipient in arrCc)
					{
						if (string.Compare(recipient, "", true) != 0)
						{
							var (displayName, email) = ExtractDisplayNameAndEmail(recipient);
							message.Cc.Add(new MimeKit.MailboxAddress(displayName, email));
						}
					}
				}

				// BCC list
				if (!string.IsNullOrEmpty(bcc))
				{
					var arrBcc = bcc.Split(delimiters);
					foreach (var recipient in arrBcc)
					{
						if (string.Compare(recipient, "", true) != 0)
						{
							var (displayName, email) = ExtractDisplayNameAndEmail(recipient);
							message.Bcc.Add(new MimeKit.MailboxAddress(displayName, email));
						}
					}
				}

				// Check for valid recipients
				if (message.To.Count == 0 &&
					message.Cc.Count == 0 && message.Bcc.Count == 0)
				{
					errorMessage = "Unable to send email. No Recipient was specified";

					sbError.Append(errorMessage);
					sbError.AppendLine();

					TelroNex.WriteError(errorMessage, 0, cCLASS_NAME + ".SendMail");

					// The finally block still runs on this return, so logMessage is filled while
					// protocolLog stays empty.
					return false;
				}

				var builder = new MimeKit.BodyBuilder();
				if (htmlBody)
				{
					// Use 'SetHtmlBody', because MailKit does not properly embed HTML images
					SetHtmlBody(builder, body);
				}
				else
				{
					builder.TextBody = body;
				}

				if (attachments != null)
				{
					foreach (string file in attachments)
					{
						sbLog.AppendFormat("Attachment: {0}", file);
						sbLog.AppendLine();

						// MimeKit reads the file from this path now, so a missing file throws into
						// the outer catch before any connection is made.
						builder.Attachments.Add(file);
					}
				}

				message.Body = builder.ToMessageBody();

				sbLog.AppendFormat("HTMLEmail: {0}", htmlBody);
				sbLog.AppendLine();

				sbLog.Append("Trying to connect to SMTP host");
				sbLog.AppendLine();

				MailKit.Net.Smtp.SmtpClient smtp;
				using (MemoryStream protocolStream = new MemoryStream())
				{
					using (smtp = new MailKit.Net.Smtp.SmtpClient(new MailKit.ProtocolLogger(protocolStream, false)))
					{
						try
						{
							// check if SSL is required to connect
							var option = SmtpRequiresSSL ? MailKit.Security.SecureSocketOptions.StartTls : MailKit.Security.SecureSocketOptions.Auto;

							smtp.Connect(SmtpServer, SmtpPort, option);
							// Authentication is skipped when no logon user is set, for servers
							// that accept mail without it.
							if (!string.IsNullOrEmpty(LogonUser))
							{
								smtp.Authenticate(LogonUser, LogonPassword);
							}

							smtp.Send(message);
							smtp.Disconnect(true);
							// result turns true only after Disconnect returns, so an exception
							// during disconnect reports failure even though Send completed.
							result = true;

							var sentInfo = $"Message sent with Addresses: {from} {to} {SmtpServer} {LogonUser}";
							sbLog.Append(sentInfo);
							sbLog.AppendLine();
							TelroNex.WriteInformation(sentInfo, 0, cCLASS_NAME + ".SendMail");
						}
						catch (Exception exPop)
						{
							// Errors in connect, authenticate, send or disconnect are handled here
							// so that the protocol transcript below is still read and returned.
							sbError.Append("Exception: " + exPop.Message);
							sbError.AppendLine();

							sbError.Append("Source: " + exPop.Source);
							sbError.AppendLine();

							sbError.Append("Stack Trace: " + exPop.StackTrace);
							sbError.AppendLine();

							errorMessage = sbError.ToString();

							TelroNex.WriteException(exPop, sbError.ToString(), 0, cCLASS_NAME + ".SendMail");
						}

						// The logger left the stream positioned at its end; without rewinding,
						// ReadToEnd would return an empty transcript.
						protocolStream.Position = 0;
						using (StreamReader reader = new StreamReader(protocolStream))
						{
							var protocolContent = reader.ReadToEnd();
							// The transcript is prefixed with the local time at which it was read.
							protocolLog = $"SMTP Protocol Log ({DateTime.Now}): {protocolContent}";
						}
					}
				}

			}
			catch (Exception exTop)
			{
				// Catches failures outside the SMTP session, such as a null to list or an
				// unreadable attachment; protocolLog then stays empty.
				sbError.Append("Exception: " + exTop.Message);
				sbError.AppendLine();

				sbError.Append("Source: " + exTop.Source);
				sbError.AppendLine();

				sbError.Append("Stack Trace: " + exTop.StackTrace);
				sbError.AppendLine();

				errorMessage = sbError.ToString();

				TelroNex.WriteException(exTop, sbError.ToString(), 0, cCLASS_NAME + ".SendMail");
			}
			finally
			{
				// Runs on every exit path, including the no-recipient return, so callers always
				// get the accumulated log.
				logMessage = sbLog.ToString();
			}

			return result;
		}

		public bool SendMail_Old(string from,
								string fromDisplayName,
								string to,
								string cc,
								string bcc,
								string subject,
								string body,
								bool htmlBody,
								List<string> attachments,
								out string errorMessage,
								out string logMessage)
		{
			var infoString = $"Starting Email Process Email Information: {from} {to} {SmtpServer} {SmtpPort} {SmtpRequiresSSL} {LogonUser}";
			bool result = false;

			logMessage = string.Empty;
			errorMessage = string.Empty;

			StringBuilder sbLog = new StringBuilder();

			MailMessage message = default;
			NetworkCredential smtpUserInfo = default;
			MailAddress fromAddress = default;
			string[] arrEmail = default;
			int index = default;
			string strEmail = default;

			try
			{
				sbLog.AppendFormat(infoString);
				sbLog.AppendLine();
				TelroNex.WriteInformation(infoString, 0, cCLASS_NAME + ".SendMail_Old");

				message = new MailMessage();

				fromAddress = new MailAddress(from, fromDisplayName);

				smtpUserInfo = new NetworkCredential(LogonUser, LogonPassword);

				message.From = fromAddress;
				// Entries are added without trimming or name parsing; MailAddressCollection.Add
				// parses each piece and throws on text it cannot read, which ends in the catch
				// below.
				arrEmail = to.Split(';', ',');

				for (index = 0; (index <= (arrEmail.Length - 1)); index++)
				{
					strEmail = arrEmail[index];
					if (string.Compare(strEmail, "", true) != 0)
					{
						message.To.Add(strEmail);
					}
				}

				if (!string.IsNullOrEmpty(cc))
				{
					arrEmail = cc.Split(';', ',');
					for (index = 0; (index <= (arrEmail.Length - 1)); index++)
					{
						strEmail = arrEmail[index];
						if (string.Compare(strEmail, "", true) != 0)
						{
							message.CC.Add(strEmail);
						}
					}
				}

				if (!string.IsNullOrEmpty(bcc))
				{
					arrEmail = bcc.Split(';', ',');
					for (index = 0; (index <= (arrEmail.Length - 1)); index++)
					{
						strEmail = arrEmail[index];
						if (string.Compare(strEmail, "", true) != 0)
						{
							message.Bcc.Add(strEmail);
						}
					}
				}

				message.Subject = subject;
				message.Body = "";

				List<ImageData> imagesData = null;

				sbLog.AppendFormat("HTMLEmail:{0}", htmlBody);
				sbLog.AppendLine();

				if (htmlBody == true)
				{
					imagesData = new List<ImageData>();
					// The HTML goes into an alternate view with linked images, while Body stays
					// the empty string set above.
					ProcessMessage(message, body, imagesData, sbLog);
				}
				else
				{
					message.BodyEncoding = Encoding.UTF8;
					message.Body = body;
				}

				sbLog.Append("Sent the message!");
				sbLog.AppendLine();

				if (attachments != null)
				{
					foreach (string file in attachments)
					{
						sbLog.AppendFormat("Attachment: {0}", file);
						sbLog.AppendLine();

						Attachment at = new Attachment(file);
						message.Attachments.Add(at);
					}
				}

				//
				// Create the SMTP service host
				//
				smtpClient = new SmtpClient();
				smtpClient.Host = SmtpServer;
				smtpClient.Port = SmtpPort;
				smtpClient.EnableSsl = SmtpRequiresSSL;

				smtpClient.UseDefaultCredentials = false;
				// Credentials are assigned even when LogonUser is empty, unlike SendMail, which
				// skips authentication in that case.
				smtpClient.Credentials = smtpUserInfo;

				smtpClient.Send(message);
				result = true;

				var sentInfo = string.Format("Message sent: {0} {1} {2} {3}", from, to, SmtpServer, LogonUser);
				sbLog.Append(sentInfo);
				sbLog.AppendLine();
				TelroNex.WriteInformation(sentInfo, 0, cCLASS_NAME + ".SendMail_Old");

				sbLog.Append("Releasing message resources");
				sbLog.AppendLine();

				// Disposing attachments and linked resources releases their file handles before
				// the temporary image files are deleted below.
				if (message.Attachments != null)
				{
					message.Attachments.Dispose();
				}

				if (message.AlternateViews != null && message.AlternateViews.Count > 0)
				{
					foreach (var av1 in message.AlternateViews)
					{
						if (av1.LinkedResources != null)
						{
							using (var e = av1.LinkedResources.GetEnumerator())
							{
								while (e.MoveNext())
								{
									e.Current.Dispose();
								}
							}
							av1.LinkedResources.Clear();
							av1.LinkedResources.Dispose();
						}
					}
					message.AlternateViews.Dispose();
				}

				sbLog.Append("Done...");
				sbLog.AppendLine();
				if (imagesData != null && imagesData.Count > 0)
				{
					foreach (var iData in imagesData)
					{
						try
						{
							// Each delete has its own try, so one locked or missing file does not
							// stop the rest from being removed.
							System.IO.File.Delete(iData.imageFile);
						}
						catch (Exception eX)
						{
							TelroNex.WriteException(eX, "Could not delete file: " + iData.imageFile, 0, cCLASS_NAME + ".SendMail_Old");
						}
					}
					imagesData.Clear();
				}

			}
			catch (Exception ex)
			{
				sbLog.Append("Exception: " + ex.Message);
				sbLog.AppendLine();

				sbLog.Append("Source: " + ex.Source);
				sbLog.AppendLine();

				// errorMessage is taken before the stack trace is appended, so it holds the whole
				// log so far plus message and source, while logMessage and the logged text also
				// include the stack trace.
				errorMessage = sbLog.ToString();

				sbLog.Append("Stack Trace: " + ex.StackTrace);
				sbLog.AppendLine();

				TelroNex.WriteException(ex, sbLog.ToString(), 0, cCLASS_NAME + ".SendMail_Old");
			}
			finally
			{
				logMessage = sbLog.ToString();
			}

			return result;
		}

		public void ProcessMessage(MailMessage mailMessage, string body, List<ImageData> imagesData, StringBuilder sbLog)
		{
			// Image extraction errors are only logged; sending goes on with whatever HTML
			// ProcessHtml returned.
			var processedHtml = ProcessHtml(body, imagesData, out var errorMessage);
			if (string.IsNullOrEmpty(errorMessage) == false)
			{
				sbLog.Append(errorMessage);
				sbLog.AppendLine();
			}

			try
			{
				// The processed HTML refers to images as cid:imageN, and each linked resource
				// added here carries the matching ContentId.
				var av1 = AlternateView.CreateAlternateViewFromString(processedHtml, Encoding.UTF8, "text/html");
				foreach (var id in imagesData)
				{
					av1.LinkedResources.Add(id.linkedResource);
				}
				mailMessage.AlternateViews.Add(av1);
			}
			catch (Exception e)
			{
				sbLog.AppendFormat("Error embedding images in email: {0}", e.Message);
			}
		}

		public LinkedResource ProcessImage(string imageFile, string contentID)
		{
			// This overload labels the file as JPEG; the ImageData overload labels it as PNG and
			// forces base64 transfer encoding.
			var image = new LinkedResource(imageFile, "image/jpeg");
			image.ContentId = contentID;
			return image;
		}

		public LinkedResource ProcessImage(ImageData id, string contentID)
		{
			var image = new LinkedResource(id.imageFile, "image/png");
			image.ContentId = contentID;
			image.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
			return image;
		}

		/// <summary>
		/// Expects each image as "&lt;img", then a file type, "&gt;", then base64 data ending at a
		/// double quote. Extracted images are written to the temp folder, added to imagesData, and
		/// the matched text is replaced by a cid reference.
		/// </summary>
		private string ProcessHtml(string htmlText, List<ImageData> imagesData, out string errorMessage)
		{
			errorMessage = string.Empty;

			var startScan = "<img";
			var endScan = ">";
			var strFileEnd = "\"";

			string imageType = null;
			string imageString = null;

			int index = 0;
			int imageIndex = 1;
			var iOffset = 0;

			try
			{
				while (index != -1)
				{
					// The search restarts from the start of the string each time; the replacement
					// below removes the "<img" just found, so the next pass finds the following
					// one and the loop ends when none remain.
					index = htmlText.IndexOf(startScan);
					if (index >= 0)
					{
						iOffset = htmlText.IndexOf(endScan, index + startScan.Length);
						// No closing ">" after the marker means the remaining text is left
						// unchanged.
						if (iOffset <= 0)
						{
							break;
						}

						imageType = htmlText.Substring(index + startScan.Length, iOffset - (index + startScan.Length));

						var iFileEnd = htmlText.IndexOf(strFileEnd, iOffset + endScan.Length);
						// With no closing quote, iFileEnd is -1 and Substring throws, which ends
						// processing in the catch below.
						imageString = htmlText.Substring(iOffset + endScan.Length, iFileEnd - (iOffset + endScan.Length));

						var imageBytes = Convert.FromBase64String(imageString);

						var imageData = new ImageData();
						imagesData.Add(imageData);

						// The GUID keeps names unique across calls, and the running index plus the
						// extracted type form the rest; for the first image of type png the name
						// ends in "1.png".
						var tempImageFile = Guid.NewGuid().ToString() + imageIndex + "." + imageType;
						imageData.imageFile = Path.Combine(Path.GetTempPath(), tempImageFile);

						using (var fs = new FileStream(imageData.imageFile, FileMode.Create))
						{
							fs.Write(imageBytes, 0, imageBytes.Length);
						}

						var contentId = "image" + imageIndex;

						var linkedResource = ProcessImage(imageData, contentId);
						if (linkedResource != null)
						{
							imageData.linkedResource = linkedResource;
						}

						// Rebuilds the exact matched text, for example "<imgpng>B64\"" becomes
						// "cid:image1\"", keeping the quote so the attribute stays closed.
						htmlText = htmlText.Replace(string.Concat(new string[] { startScan, imageType, endScan, imageString, strFileEnd }), "cid:" + contentId + strFileEnd);
						imageIndex++;
					}
				}
			}
			catch (Exception ex)
			{
				TelroNex.WriteException(ex, "Error processing HTML images", 0, cCLASS_NAME + ".ProcessHtml");
				// On failure the HTML is returned with the images replaced so far, and the partly
				// filled ImageData already added stays in the list.
				errorMessage += ex.Message;
			}

			return htmlText;
		}

		private void SetHtmlBody(MimeKit.BodyBuilder bodyBuilder, string htmlBody)
		{
			// Matches is evaluated on the original HTML, so the replacements below do not change
			// which tags are visited.
			var imgRegex = new System.Text.RegularExpressions.Regex("<img[^>]+src=\"([^\"]+)\"", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			var matches = imgRegex.Matches(htmlBody);

			foreach (System.Text.RegularExpressions.Match match in matches)
			{
				var base64Data = match.Groups[1].Value;

				// Only data URIs are embedded; src values that point elsewhere are left as they
				// are.
				if (base64Data.StartsWith("data:image"))
				{
					// The base64 payload is the text after the first comma, as in
					// "data:image/png;base64,B64".
					var imageData = System.Convert.FromBase64String(base64Data.Split(',')[1]);
					// The resource name comes from the tag's position in the original HTML and
					// always ends in .png, whatever the image type.
					var linkedResource = bodyBuilder.LinkedResources.Add($"image{match.Index}.png", imageData);
					linkedResource.ContentId = MimeKit.Utils.MimeUtils.GenerateMessageId();

					// Replace changes every copy of this data URI, so identical images written
					// more than once all point to this one resource.
					htmlBody = htmlBody.Replace(base64Data, "cid:" + linkedResource.ContentId);
				}
			}

			bodyBuilder.HtmlBody = htmlBody;
		}

		/// <summary>
		/// Indicates user name
		/// </summary>
		public string UserName { get => _UserName; set => _UserName = value; }
		/// <summary>
		/// Indicates user email
		/// </summary>
		public string UserEmail { get => _UserEmail; set => _UserEmail = value; }
		/// <summary>
		/// Indicates smtp Server
		/// </summary>
		public string SmtpServer { get => _SmtpServer; set => _SmtpServer = value; }
		/// <summary>
		/// Indicates smtp port
		/// </summary>
		public int SmtpPort { get => _SmtpPort; set => _SmtpPort = value; }
		/// <summary>
		/// Indicates logon user
		/// </summary>
		public string LogonUser { get => _LogonUser; set => _LogonUser = value; }
		/// <summary>
		/// Indicates logon password
		/// </summary>
		public string LogonPassword { get => _LogonPassword; set => _LogonPassword = value; }
		/// <summary>
		/// Indicates smtp requires ssl
		/// </summary>
		public bool SmtpRequiresSSL { get => _SmtpRequiresSSL; set => _SmtpRequiresSSL = value; }
		/// <summary>
		/// Indicates enablead
		/// </summary>
		public bool Enabled { get => _Enabled; set => _Enabled = value; }

		/// <summary>The character set the sender writes message bodies in (UTF-8, as SendMail sets BodyEncoding).</summary>
		public string Charset => Encoding.UTF8.WebName;
	}
}
