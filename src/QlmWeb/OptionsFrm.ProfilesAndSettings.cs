/*
 * Lists the web service profiles, limits the spin editors according to the selected profile's
 * database engine, reclaims inactive floating licenses through a chosen profile, and writes the
 * form's options back to application settings. RefreshProfileList reloads webServiceProfileMgr and
 * binds the sorted names to licenseLookUp. Its EditValueChanged handler and SaveSettings both run
 * ApplyProfileLimits, so the spin maximums follow the selected profile. ReclaimFloatingLicense and
 * SaveSettings read the same lookup value and agentPortSpin. SaveSettings calls the SMTP, Gmail
 * and Graph helpers in turn before saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace QlmWeb
{
	public partial class OptionsFrm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Reloads the profiles and binds their names. It selects selectedProfileName if that name
		/// is present, otherwise the first name; with no profiles, EditValue is left as it was. Any
		/// exception is logged, and the lookup keeps whatever state it had reached.
		/// </summary>
		private void RefreshProfileList(string selectedProfileName)
		{
			try
			{
				webServiceProfileMgr.Load();

				// The comparer ignores case, so the names "beta", "Alpha" and "gamma" are listed
				// as Alpha, beta, gamma.
				var orderedNames = webServiceProfileMgr.WebServiceProfiles
					.Cast<QlmServerUtils.WebServiceProfile>()
					.Select(profile => profile.Name)
					.OrderBy(name => name, StringComparer.OrdinalIgnoreCase)
					.ToList();

				BindingList<string> source = new BindingList<string>(orderedNames);

				licenseLookUp.Properties.DataSource = source;
				licenseLookUp.Properties.ShowHeader = false;
				licenseLookUp.Properties.NullText = string.Empty;
				// Removing the handler before adding it keeps exactly one subscription, so
				// repeated refreshes run ApplyProfileLimits only once per change.
				licenseLookUp.EditValueChanged -= OnProfileChanged;
				licenseLookUp.EditValueChanged += OnProfileChanged;

				// BindingList.Contains compares strings case-sensitively, unlike the sort, so a
				// saved "alpha" does not match "Alpha" and the first entry is selected instead.
				if (!string.IsNullOrEmpty(selectedProfileName)
					&& source.Contains(selectedProfileName))
				{
					licenseLookUp.EditValue = selectedProfileName;
				}
				else if (source.Count > 0)
				{
					licenseLookUp.EditValue = source[0];
				}

				// Runs even when nothing was selected, so the spin maximums match the current
				// EditValue after every refresh.
				ApplyProfileLimits();
				return;
			}
			catch (System.Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, 0x2E, "OptionsFrm.LoadProfileNames");
			}
		}

		private void OnProfileChanged(object sender, EventArgs e)
		{
			ApplyProfileLimits();
		}

		/// <summary>
		/// A found profile whose DbEngine passes IsLongRunningDatabase raises licenseSpin's ceiling
		/// to 360 and agentPortSpin's to 210, and pulls current values down to them. No selection,
		/// an unknown name or any other engine sets licenseSpin's maximum to 1 and leaves
		/// agentPortSpin unchanged.
		/// </summary>
		private void ApplyProfileLimits()
		{
			object editValue = licenseLookUp.EditValue;
			string selectedProfileName = editValue != null ? editValue.ToString() : null;
			if (selectedProfileName == null)
				selectedProfileName = string.Empty;

			QlmServerUtils.WebServiceProfile profile = webServiceProfileMgr.Find(selectedProfileName);
			if (profile != null && IsLongRunningDatabase(profile.DbEngine))
			{
				licenseSpin.Properties.MaxValue = 360;
				// Value is clamped explicitly after MaxValue is set, so a licenseSpin value of 500
				// becomes 360; agentPortSpin is handled the same way at 210.
				if (licenseSpin.Value > 360)
				{
					licenseSpin.Value = 360;
				}
				agentPortSpin.Properties.MaxValue = 210;
				if (agentPortSpin.Value > 210)
				{
					agentPortSpin.Value = 210;
				}
			}
			else
			{
				licenseSpin.Properties.MaxValue = 1;
			}
		}

		private void OnStartAgentChanged(object sender, EventArgs e)
		{
		}

		private void SetAgentControlsEnabled()
		{
			bool enabled = startQlmAgentCheck.Checked;
			licenseLabel2.Enabled = enabled;
			licenseLookUp.Enabled = enabled;
			licenseLabel1.Enabled = enabled;
			agentPortSpin.Enabled = enabled;
			licenseLabel3.Enabled = enabled;
			licenseSpin.Enabled = enabled;
		}

		/// <summary>
		/// Returns silently when there is no selection or when the user declines the prompt.
		/// Otherwise it builds a cloud floating license manager from the profile's URL, both keys,
		/// the agent port and a date quote. It then runs ReclaimInactiveLicenses behind a wait form
		/// and reports the reclaimed and failed counts.
		/// </summary>
		private void ReclaimFloatingLicense(object sender, EventArgs e)
		{
			object editValue = licenseLookUp.EditValue;
			string selectedProfileName = editValue != null ? editValue.ToString() : null;
			if (selectedProfileName == null)
				selectedProfileName = string.Empty;
			if (string.IsNullOrEmpty(selectedProfileName))
				return;

			// Convert.ToInt32 on a decimal rounds a tie to the even integer, so 8080.5 gives 8080.
			int agentPort = Convert.ToInt32(agentPortSpin.Value);
			string confirmation = StringTable.GetString2(567047) + selectedProfileName + StringTable.GetString2(567101)
				+ StringTable.GetString2(565270) + agentPort + StringTable.GetString2(566388)
				+ StringTable.GetString2(571826) + StringTable.GetString2(565649) + StringTable.GetString2(571859);
			if (XtraMessageBox.Show(this, confirmation, StringTable.GetString2(571997), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				return;

			// The profile is looked up only after the user agrees; an unknown name shows an error,
			// and no manager is created.
			QlmServerUtils.WebServiceProfile profile = webServiceProfileMgr.Find(selectedProfileName);
			if (profile == null)
			{
				XtraMessageBox.Show(this, "Profile '" + selectedProfileName + "' not found!", StringTable.GetString2(571997), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// A profile with no SQLSettings, or with a null sqlDateQuote, passes "[]" to the
			// manager.
			string dateQuote = profile.SQLSettings != null ? profile.SQLSettings.sqlDateQuote : null;
			if (dateQuote == null)
				dateQuote = "[]";
			QlmServerUtils.QlmCloudFloatingLicenseManager licenseManager = new QlmServerUtils.QlmCloudFloatingLicenseManager(profile.Url, profile.CommunicationEncryptionKey, profile.AdminEncryptionKey, agentPort, dateQuote);
			// The button stays disabled for the whole reclaim and is re-enabled in the outer
			// finally, whether the reclaim succeeds or fails.
			licenseButton.Enabled = false;
			try
			{
				// Shifts the form's midpoint left by 123 and up by 36; a form at Left 100, Width
				// 800, Top 50, Height 600 gives the point (377, 314).
				var place = new System.Drawing.Point(Left + Width / 2 - 123, Top + Height / 2 - 36);
				// If ReclaimInactiveLicenses throws, the default result is never shown, because the catch
				// block handles the error instead.
				QlmServerUtils.ReclaimResult reclaimResult = default(QlmServerUtils.ReclaimResult);
				using (var splashManager = new SplashScreenManager(this, typeof(WaitForm1), true, true, SplashFormStartPosition.Default, place))
				{
					try
					{
						splashManager.ShowWaitForm();
						splashManager.SetWaitFormCaption("Test Databases Connections");
						splashManager.SetWaitFormDescription("Please wait for '" + selectedProfileName + "' process to finish...");
						reclaimResult = licenseManager.ReclaimInactiveLicenses();
						splashManager.SendCommand(WaitForm1.WaitFormCommand.UpdateStatus, StringTable.GetString2(569481));
					}
					finally
					{
						// Closes the wait form even when ReclaimInactiveLicenses throws, so the
						// outer catch shows its error message without the wait form on top.
						if (splashManager.IsSplashFormVisible)
						{
							splashManager.CloseWaitForm();
						}
					}
				}
				XtraMessageBox.Show(this, StringTable.GetString2(569390) + StringTable.GetString2(575191) + reclaimResult.Reclaimed
					+ StringTable.GetString2(575145) + StringTable.GetString2(575037) + reclaimResult.Failed,
					StringTable.GetString2(571997), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			catch (System.Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, 0x2F, StringTable.GetString2(574981));
				XtraMessageBox.Show(this, StringTable.GetString2(575472) + ex.Message, StringTable.GetString2(571997), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			finally
			{
				licenseButton.Enabled = true;
			}
		}

		/// <summary>
		/// When authentication is unchecked, the logon user assigned first is cleared at the end,
		/// while the password is kept.
		/// </summary>
		private void SaveSmtpSettings()
		{
			smtpSettings.SmtpServer = smtpServerText.Text;
			smtpSettings.LogonUser = smtpUserText.Text;
			smtpSettings.LogonPassword = smtpPasswordText.Text;
			// int.Parse throws on an empty or non-numeric port. The exception reaches the catch in
			// SaveSettings, and the settings not yet saved are lost.
			smtpSettings.SmtpPort = int.Parse(smtpPortText.Text);
			smtpSettings.UserEmail = smtpSenderEmailText.Text;
			smtpSettings.SmtpRequiresSSL = smtpEncryptedCheck.Checked;
			smtpSettings.UserName = smtpSenderAliasText.Text;
			if (!smtpAuthCheck.Checked) smtpSettings.LogonUser = string.Empty;
		}

		private void SaveGmailSettings()
		{
			gmailApiSettings.ClientSecret = gmailClientSecretText.Text;
			gmailApiSettings.ClientID = gmailClientIdText.Text;
			gmailApiSettings.SenderEmail = gmailSenderText.Text;
			gmailApiSettings.Enabled = gmailCheck1.Checked;
			// The cast unboxes EditValue, so a null throws NullReferenceException and any other
			// type throws InvalidCastException; SaveSettings catches and logs either exception.
			gmailApiSettings.ImageHandling = (PelreBex.ImagesEmbedding)gmailImageHandlingLookUp.EditValue;
		}

		private void SaveGraphMailSettings()
		{
			graphMailSettings.ClientSecret = graphClientSecretText.Text;
			graphMailSettings.SenderEmail = graphSenderText.Text;
			graphMailSettings.ClientID = graphClientIdText.Text;
			graphMailSettings.ImageHandling = (PelreBex.ImagesEmbedding)graphImageHandlingLookUp.EditValue;
		}

		/// <summary>
		/// An exception is only logged. Fields assigned before it keep their new values, and later
		/// ones keep their old values. Settings are saved twice, once before and once after the
		/// agent, profile and license values are set.
		/// </summary>
		private void SaveSettings()
		{
			try
			{
				serverUrl = serverUrlText.Text;
				m_StartPage = customerSiteUrlText.Text;
				storeUrl = storeUrlText.Text;
				affiliatesPortalUrl = affiliatesPortalText.Text;
				startQlmAgent = startQlmAgentOnLoadCheck.Checked;
				recentOrders = Convert.ToInt32(recentOrdersSpin.Value);
				m_UpcomingRenewals = Convert.ToInt32(upcomingRenewalsSpin.Value);
				activeUserThreshold = Convert.ToInt32(activeUserThresholdSpin.Value);
				useAgentAsService = skipDailyTasksCheck.Checked;
				SaveSmtpSettings();
				SaveGmailSettings();
				SaveGraphMailSettings();
				global::QlmWeb.Properties.Settings.Default.GeneralOption1 = inlineImageCheck.Checked;
				global::QlmWeb.Properties.Settings.Default.GeneralOption2 = inlineImageCheck2.Checked;
				global::QlmWeb.Properties.Settings.Default.ImagesFolder = updateText.Text;
				global::QlmWeb.Properties.Settings.Default.ImagesValue1 = (int)imagesSpin1.Value;

				char[] separators = new char[] { ',', ';' };
				// Empty pieces are dropped but spaces are not trimmed, so "a,,b;" yields a and b,
				// and "a, b" yields "a" and " b".
				string[] fields = commonFieldKeysText.Text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
				StringCollection customFields = new StringCollection();
				// An empty or separator-only box stores a single StringTable default entry rather
				// than an empty collection.
				if (fields.Length == 0)
					customFields.Add(StringTable.GetString2(574956));
				else
					customFields.AddRange(fields);
				global::QlmWeb.Properties.Settings.Default.CustomFields = customFields;

				fields = commonFieldsText.Text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
				StringCollection commonFields = new StringCollection();
				if (fields.Length == 0)
					commonFields.Add(StringTable.GetString2(574956));
				else
					commonFields.AddRange(fields);
				global::QlmWeb.Properties.Settings.Default.CommonFields = commonFields;

				global::QlmWeb.Properties.Settings.Default.ImagesUrl = imagesText.Text;
				overwriteLocalEmailTemplates = imagesCheck2.Checked;
				doNotSendEmptyEmails = doNotSendEmptyEmailsCheck.Checked;
				skipSpecialDailyTasks = skipSpecialDailyTasksCheck.Checked;
				allowExpiryDateOnPermanentLicense = allowExpiryCheck.Checked;
				displayProductPropertiesInColumns = displayProductPropertiesCheck.Checked;
				global::QlmWeb.Properties.Settings.Default.LicenseOption = licenseOptionText.Text;
				global::QlmWeb.Properties.Settings.Default.ImagesValue2 = Convert.ToInt32(imagesSpin2.Value);
				global::QlmWeb.Properties.Settings.Default.ImagesValue3 = Convert.ToInt32(imagesSpin3.Value);
				global::QlmWeb.Properties.Settings.Default.ImagesValue4 = Convert.ToInt32(imagesSpin4.Value);
				global::QlmWeb.Properties.Settings.Default.DisplayValue = Convert.ToInt32(imagesSpin5.Value);

				StringCollection displayList = new StringCollection();
				if (!string.IsNullOrEmpty(imagesListText.Text))
					displayList.AddRange(imagesListText.Text.Split(new[] { ';' }, StringSplitOptions.None));
				global::QlmWeb.Properties.Settings.Default.DisplayList = displayList;

				global::QlmWeb.Properties.Settings.Default.Save();
				global::QlmWeb.Properties.Settings.Default.startQLMAgent = startQlmAgentCheck.Checked;
				global::QlmWeb.Properties.Settings.Default.AgentPort = Convert.ToInt32(agentPortSpin.Value);

				object editValue = licenseLookUp.EditValue;
				string profileName = editValue != null ? editValue.ToString() : null;
				if (profileName == null)
					profileName = string.Empty;
				global::QlmWeb.Properties.Settings.Default.ProfileName = profileName;

				// Running ApplyProfileLimits before reading licenseSpin clamps it to the selected
				// profile's ceiling, so for a long-running engine profile 500 is stored as 360.
				ApplyProfileLimits();
				global::QlmWeb.Properties.Settings.Default.LicenseValue = Convert.ToInt32(licenseSpin.Value);
				global::QlmWeb.Properties.Settings.Default.Save();
				return;
			}
			catch (System.Exception ex)
			{
				PelreBex.TelroNex.m_evtLog.WriteException(ex, 0x2D, "DLG_REC_OPTIONS.ApplyChanges");
			}
		}
	}
}
