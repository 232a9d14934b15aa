/*
 * Event handlers for the options form: they send a test mail through Microsoft Graph or the Gmail
 * API using the values typed in the form, mask and unmask client secrets, read Google client
 * credentials from a JSON file, and run key, license and update checks through webUtils. Each
 * status check first saves its own group of options, so the check sees what the user just typed.
 * The mail test handlers replace the shared TelroNex.soGraphMail and TelroNex.soGmail objects. The
 * reload handlers do not touch those objects; they write stored settings back through webUtils and
 * then copy them into the fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Google.Apis.Auth.OAuth2;
using PelreBex;
using Newtonsoft.Json;
using QlmControls;

namespace QlmWeb
{
	public partial class OptionsFrm : XtraForm
	{
		/// <summary>
		/// The outer catch covers building the settings, for example when the lookup's EditValue is
		/// null or not an ImagesEmbedding and the unboxing cast throws. The inner catch covers the
		/// send itself.
		/// </summary>
		private void SendGraphMailClick(object sender, EventArgs e)
		{
			try
			{
				// The settings built from the form replace TelroNex.soGraphMail before the send is
				// tried, so they stay in effect even if the test fails.
				ImagesEmbedding @enum = (ImagesEmbedding)graphImageHandlingLookUp.EditValue;
				// graphClientSecretText is passed as the client secret; LoadGraphSettings fills it from ClientSecret.
				TelroNex.soGraphMail = new SoGraphMail(graphClientIdText.Text, graphTenantIdText.Text, graphClientSecretText.Text, graphSenderText.Text, @enum);
				try
				{
					// graphSenderText is both sender and recipient, so the test mail goes back to the same
					// mailbox.
					SoSendMailResult soSendMailResult = TelroNex.soGraphMail.SendMail(graphSenderText.Text, graphSenderText.Text, null, null, "#THIS_IS_A_TEST_MESSAGE", "#GRAPH_TEST_MESSAGE", null);
					// A send that returns result false has not thrown, so its errorMessage is
					// shown with the information icon rather than the error icon.
					if (!soSendMailResult.result)
					{
						XtraMessageBox.Show(this, soSendMailResult.errorMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						XtraMessageBox.Show(this, "#MESSAGE_HAS_BEEN_SENT_CORRECTLY", TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				catch (Exception ex)
				{
					// InnerException?.ToString() is null when there is no inner exception, and the
					// concatenation then adds nothing. When there is one, its type and stack trace
					// are appended straight after the outer message.
					XtraMessageBox.Show(this, ex.Message + ex.InnerException?.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(this, ex.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Follows the same two-level error handling as the Graph test. gmailCheck2.Checked is
		/// passed as the fourth constructor argument, the value LoadGmailSettings fills from
		/// UseServiceAccount.
		/// </summary>
		private void SendGmailClick(object sender, EventArgs e)
		{
			try
			{
				ImagesEmbedding @enum = (ImagesEmbedding)gmailImageHandlingLookUp.EditValue;
				// The settings built from the form replace TelroNex.soGmail before sending.
				// gmailSenderText is both sender and recipient of the test.
				TelroNex.soGmail = new SoGmailApi(gmailClientIdText.Text, gmailClientSecretText.Text, gmailSenderText.Text, gmailCheck2.Checked, @enum);
				try
				{
					SoSendMailResult soSendMailResult = TelroNex.soGmail.SendMail(gmailSenderText.Text, gmailSenderText.Text, null, null, "#THIS_IS_A_TEST_MESSAGE", "#GMAIL_TEST_MESSAGE", null);
					if (!soSendMailResult.result)
					{
						XtraMessageBox.Show(this, soSendMailResult.errorMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						XtraMessageBox.Show(this, "#MESSAGE_HAS_BEEN_SENT_CORRECTLY", TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				catch (Exception ex)
				{
					XtraMessageBox.Show(this, ex.Message + ex.InnerException?.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(this, ex.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// A PasswordChar of '\0' means no masking character, so the text is shown in the clear.
		/// Each click flips between '*' and '\0', and the return stops the method from undoing the
		/// switch it just made.
		/// </summary>
		private void ToggleGraphSecretMask(object sender, EventArgs e)
		{
			if (graphClientSecretText.Properties.PasswordChar == '\0')
			{
				graphClientSecretText.Properties.PasswordChar = '*';
				return;
			}
			graphClientSecretText.Properties.PasswordChar = '\0';
		}

		/// <summary>
		/// Same flip between masked and clear text as the Graph secret, applied to the Gmail client
		/// secret.
		/// </summary>
		private void ToggleGmailSecretMask(object sender, EventArgs e)
		{
			if (gmailClientSecretText.Properties.PasswordChar == '\0')
			{
				gmailClientSecretText.Properties.PasswordChar = '*';
				return;
			}
			gmailClientSecretText.Properties.PasswordChar = '\0';
		}

		/// <summary>
		/// The link event data is ignored; a fixed address is always opened in the default browser.
		/// </summary>
		private void OpenHelpLink(object sender, OpenLinkEventArgs e)
		{
			IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams("https://console.cloud.google.com/apis/credentials", "", false, ProcessWindowStyle.Normal, true);
		}

		/// <summary>
		/// Each path through the loop body ends in break or an exception, so the dialog is shown at
		/// most once per click. Cancel, or a name that does not exist, leaves the fields unchanged.
		/// </summary>
		private void LoadCredentialsFile(object sender, EventArgs e)
		{
			openFileDialog.Filter = "Google Api Credentials (*.json)|*.json";
			while (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				string fileName = openFileDialog.FileName;
				if (!File.Exists(fileName))
				{
					break;
				}
				// The finally block releases the file handle even when deserialization throws.
				// There is no catch here, so that exception reaches the caller.
				StreamReader streamReader = new StreamReader(fileName);
				try
				{
					string text = streamReader.ReadToEnd();
					// A flat file with client_id and client_secret at the top is tried first. If
					// it yields no client_id, the text is read again as Google client secrets and
					// its "installed" section, else its "web" section, is used.
					GmailCredentials gmailCredentials = JsonConvert.DeserializeObject<GmailCredentials>(text);
					if (gmailCredentials == null || string.IsNullOrEmpty(gmailCredentials.client_id))
					{
						GoogleClientSecrets googleClientSecrets = JsonConvert.DeserializeObject<GoogleClientSecrets>(text);
						gmailClientIdText.Text = googleClientSecrets.Secrets.ClientId;
						gmailClientSecretText.Text = googleClientSecrets.Secrets.ClientSecret;
					}
					else
					{
						gmailClientIdText.Text = gmailCredentials.client_id;
						gmailClientSecretText.Text = gmailCredentials.client_secret;
					}
					break;
				}
				finally
				{
					if (streamReader != null)
					{
						streamReader.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// When the check reports success, a fixed string is shown with the information icon.
		/// Otherwise the text the check returned through ref is shown with the error icon.
		/// </summary>
		private void CheckKeyStatus(object sender, EventArgs e)
		{
			SaveKeyOptions();
			string text = null;
			if (webUtils.CheckKeyStatus(ref text))
			{
				XtraMessageBox.Show(this, "#OPTION_REGISTRY_UPDATE_ERROR", TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			XtraMessageBox.Show(this, text, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Same save-then-check pattern as CheckKeyStatus, applied to license options. The success
		/// text comes from StringTable by its numeric id.
		/// </summary>
		private void CheckLicenseStatus(object sender, EventArgs e)
		{
			SaveLicenseOptions();
			string text = null;
			if (webUtils.CheckLicenseStatus(ref text))
			{
				XtraMessageBox.Show(this, StringTable.GetString2(587674), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			XtraMessageBox.Show(this, text, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Same save-then-check pattern, applied to update options.
		/// </summary>
		private void CheckUpdateStatus(object sender, EventArgs e)
		{
			SaveUpdateOptions();
			string text = null;
			if (webUtils.CheckUpdateStatus(ref text))
			{
				XtraMessageBox.Show(this, StringTable.GetString2(587584), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			XtraMessageBox.Show(this, text, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// The loaded settings are saved back through webUtils before the fields are filled.
		/// TelroNex.soGmail is not replaced here; only SendGmailClick does that.
		/// </summary>
		private void LoadGmailSettings(object sender, EventArgs e)
		{
			SoGmailApi soGmailApi = QlmWebUtils.LoadSoGmailSettings(string.Empty, false);
			webUtils.SaveSoGmailSettings(soGmailApi);
			gmailClientIdText.Text = soGmailApi.ClientID;
			gmailClientSecretText.Text = soGmailApi.ClientSecret;
			gmailSenderText.Text = soGmailApi.SenderEmail;
			gmailCheck2.Checked = soGmailApi.UseServiceAccount;
			gmailImageHandlingLookUp.EditValue = soGmailApi.ImageHandling;
		}

		/// <summary>
		/// graphSenderText is not set from the loaded settings, so it keeps whatever it held
		/// before.
		/// </summary>
		private void LoadGraphSettings(object sender, EventArgs e)
		{
			SoGraphMail soGraphMail = QlmWebUtils.LoadSoGraphSettings();
			webUtils.SaveSoGraphSettings(soGraphMail);
			graphTenantIdText.Text = soGraphMail.TenantID;
			graphClientIdText.Text = soGraphMail.ClientID;
			graphClientSecretText.Text = soGraphMail.ClientSecret;
			graphImageHandlingLookUp.EditValue = soGraphMail.ImageHandling;
		}

		private void LoadSmtpSettings(object sender, EventArgs e)
		{
			SmtpSender smtpSender = QlmWebUtils.LoadSoSmtpSettings();
			webUtils.SaveSoSmtpSettings(smtpSender);
			smtpSenderAliasText.Text = smtpSender.UserName;
			smtpUserText.Text = smtpSender.LogonUser;
			smtpSenderEmailText.Text = smtpSender.UserEmail;
			// The numeric port is turned into text for the field, so a port of 587 shows as "587".
			smtpPortText.Text = smtpSender.SmtpPort.ToString();
			smtpPasswordText.Text = smtpSender.LogonPassword;
			smtpServerText.Text = smtpSender.SmtpServer;
			smtpEncryptedCheck.Checked = smtpSender.SmtpRequiresSSL;
		}

		/// <summary>
		/// Each trim handler rewrites a field with its leading and trailing whitespace removed, so
		/// typed spaces do not reach the saved or tested values.
		/// </summary>
		private void TrimSmtpUser(object sender, EventArgs e)
		{
			smtpUserText.Text = smtpUserText.Text.Trim();
		}

		private void TrimSmtpFrom(object sender, EventArgs e)
		{
			smtpSenderEmailText.Text = smtpSenderEmailText.Text.Trim();
		}

		private void TrimSmtpPassword(object sender, EventArgs e)
		{
			// Trimming the password means leading or trailing spaces can never be part of a stored
			// SMTP password.
			smtpPasswordText.Text = smtpPasswordText.Text.Trim();
		}

		private void TrimSmtpServer(object sender, EventArgs e)
		{
			smtpServerText.Text = smtpServerText.Text.Trim();
		}

		private void TrimGraphClientSecret(object sender, EventArgs e)
		{
			graphClientSecretText.Text = graphClientSecretText.Text.Trim();
		}

		/// <summary>
		/// This handler trims graphClientIdText.
		/// </summary>
		private void TrimGraphMailbox(object sender, EventArgs e)
		{
			graphClientIdText.Text = graphClientIdText.Text.Trim();
		}

		/// <summary>
		/// This handler trims graphTenantIdText.
		/// </summary>
		private void TrimGraphClientId(object sender, EventArgs e)
		{
			graphTenantIdText.Text = graphTenantIdText.Text.Trim();
		}

		/// <summary>
		/// This handler trims graphSenderText, the address used as both sender and recipient of the
		/// Graph test.
		/// </summary>
		private void TrimGraphRecipient(object sender, EventArgs e)
		{
			graphSenderText.Text = graphSenderText.Text.Trim();
		}

		/// <summary>
		/// As with the SMTP password, trimming means edge spaces can never be part of a stored
		/// Gmail client secret.
		/// </summary>
		private void TrimGmailClientSecret(object sender, EventArgs e)
		{
			gmailClientSecretText.Text = gmailClientSecretText.Text.Trim();
		}

		private void TrimGmailClientId(object sender, EventArgs e)
		{
			gmailClientIdText.Text = gmailClientIdText.Text.Trim();
		}

		private void TrimGmailSender(object sender, EventArgs e)
		{
			gmailSenderText.Text = gmailSenderText.Text.Trim();
		}

		/// <summary>
		/// The designer's components container is disposed only on an explicit dispose. The base
		/// form is always given the call, so its own cleanup still runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
