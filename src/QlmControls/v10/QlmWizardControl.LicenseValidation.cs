/*
 * Runs the wizard's license checks: it clears message and page state, loads a key into the shared
 * license object, reads its status, and pushes the outcome into product and activation options,
 * page visibility and result messages. ValidateLicenseKey and CheckLicenseValidity load the key
 * the same way and test the status values in the same order. The first also updates pages and logs
 * each step, while the second only returns a verdict and a message. Both write the shared
 * licenseStatus field, and ValidateLicenseKey and ShowLicenseError set licenseFileSaved. The
 * progress helpers and UpdateRemainingDays drive the welcome page's progress bar and its days-left
 * text.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Windows.Forms;
using QlmLicenseLib;

namespace QlmControls.v10
{
	#region QlmWizardControl

	public partial class QlmWizardControl : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
	{
		#region Methods

		#region ResetWizardPages2

		/// <summary>
		/// Clears the result, error and info messages and resets the pages through helpers, then
		/// clears the floating-license page's database-name error label and disables navigation
		/// last.
		/// </summary>
		private void ResetWizardPages2()
		{
			ShowResultMessage(string.Empty, true);
			ErrorMessageSetter.SetMessage(this, string.Empty, true);
			InfoMessageSetter.SetMessage(this, string.Empty, true);
			PageResetter.Reset(this);

			// The label is guarded against null before its text is cleared.
			if ( floatingLicensePage._dbNameErrorLabel != null )
			{
				floatingLicensePage._dbNameErrorLabel.Text = string.Empty;
			}

			SetNavigationEnabled(false);
		}

		#endregion ResetWizardPages2

		#region RunDeactivation

		/// <summary>
		/// Blanks the deactivation page's note text and both icons. Any exception, such as one from
		/// a null page or control, is swallowed, so this call never throws.
		/// </summary>
		private void RunDeactivation()
		{
			try
			{
				deactivationPage.noteLabel.Text = string.Empty;
				deactivationPage.checkIcon.Image = null;
				deactivationPage.footerIcon.Image = null;
			}
			catch
			{
			}
		}

		#endregion RunDeactivation

		#region SetNavigationEnabled

		private void SetNavigationEnabled(bool enable)
		{
		}

		#endregion SetNavigationEnabled

		#region SetProgressMaximum

		/// <summary>
		/// Pushes the bar's Value up to at least 1 and then up to val before setting Maximum. Each
		/// write has its own try, so a rejected write does not stop the next one. Example: Value 0,
		/// Maximum 100, val 30 gives Value 1, then 30, then Maximum 30. With val 200, setting Value
		/// to 200 throws because it exceeds Maximum, so Value stays 1 and Maximum becomes 200.
		/// </summary>
		private void SetProgressMaximum(int val)
		{
			try
			{
				if ( welcomePage != null )
				{
					if ( welcomePage.progressBar.Value <= 0 )
					{
						try
						{
							welcomePage.progressBar.Value = 1;
						}
						catch
						{
						}
					}

					if ( welcomePage.progressBar.Value < val )
					{
						try
						{
							welcomePage.progressBar.Value = val;
						}
						catch
						{
						}
					}

					welcomePage.progressBar.Maximum = val;
				}
			}
			catch
			{
			}
		}

		#endregion SetProgressMaximum

		#region SetProgressValue

		private void SetProgressValue(int val)
		{
			try
			{
				// Values at or below zero are raised to 1. A value above the bar's Maximum makes
				// the ProgressBar setter throw, and that exception is swallowed.
				if ( val <= 0 )
				{
					val = 1;
				}

				if ( welcomePage != null )
				{
					welcomePage.progressBar.Value = val;
				}
			}
			catch
			{
			}
		}

		#endregion SetProgressValue

		#region ValidateLicenseKey

		/// <summary>
		/// Returns the licenseFileSaved field rather than a local. It is reset to false on entry and each
		/// branch sets it, so an exception part-way through returns whatever value that branch had
		/// already written. An empty key returns false directly. showWizard starts true and is
		/// cleared only in the flag-2 branch.
		/// </summary>
		internal bool ValidateLicenseKey(string licenseKey, bool allowInvalidVersion, bool updateStatus, bool updateStatusOfAllPages, out bool showWizard, out string validationMessage, out bool versionInvalid)
		{
			showWizard = true;

			licenseError = false;

			licenseFileSaved = false;

			validationMessage = string.Empty;

			versionInvalid = false;

			// The status display is set to EKeyPermanent before any check, and later branches may
			// replace it.
			LicenseStatusDisplay.Update(this, QlmLicenseLib.ELicenseStatus.EKeyPermanent);

			// The numeric argument of the log calls rises from 15 to 90 in the order they run, so
			// the last number logged shows how far a run got.
			QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 15, StringTable.GetString2(139742), StringTable.GetString2(139668));

			try
			{
				if ( string.IsNullOrEmpty(licenseKey) )
				{
					QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 20, StringTable.GetString2(139742), StringTable.GetString2(139524));

					// A null or empty key clears the license through LicenseClearer and returns
					// false, with licenseFileSaved still false from the reset above.
					LicenseClearer.Clear(this);

					return false;
				}

				QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 25, StringTable.GetString2(139742), StringTable.GetString2(147152));

				// The license is prepared before the key is loaded and its status read. Here
				// UpdateLicenseKey gets false, false and its result is ignored, whereas
				// CheckLicenseValidity passes true, true and keeps the returned string.
				LicenseInitializer.Initialize(this);

				QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 30, StringTable.GetString2(139742), StringTable.GetString2(146605));

				LicenseKeyUpdater.UpdateLicenseKey(this, license, licenseKey, false, false);

				// The status is stored as an int in the licenseStatus field so IsTrue can test it
				// against single values. CheckLicenseValidity writes the same field.
				licenseStatus = (int)license.GetStatus();

				validationMessage = ValidationMessageBuilder.GetValidationMessage(license, licenseKey, licenseStatus);

				QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 35, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146517), licenseStatus, validationMessage));

				// Since 16 is excluded here and tested in the next branch, a status for which
				// IsTrue holds for both 32 and 16 lands in the next branch even when
				// allowInvalidVersion is set.
				if ( allowInvalidVersion
					&& IsTrue(licenseStatus, 32)
					&& !IsTrue(licenseStatus, 16)
					&& license.IsLicenseTypeValid(license.LicenseType) )
				{
					ValidLicenseHandler.Handle(this, updateStatus, updateStatusOfAllPages, licenseKey, ref validationMessage);

					QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 40, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146461)));
				}
				else if ( IsTrue(licenseStatus, 8)
						|| IsTrue(licenseStatus, 16)
						|| IsTrue(licenseStatus, 256)
						|| IsTrue(licenseStatus, 128) )
				{
					// Product options are refreshed only when updateStatus is set, while
					// activation options are refreshed either way. This branch is the only one
					// that passes false to PageVisibilityUpdater.
					if ( updateStatus )
					{
						ProductOptionsUpdater.Update(this, PageContentProvider.GetProductOptions(this), updateStatusOfAllPages);
						ActivationOptionsUpdater.Update(this, ActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
					}
					else
					{
						ActivationOptionsUpdater.Update(this, ActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
					}

					licenseFileSaved = false;

					PageVisibilityUpdater.Update(this, false);
				}
				else if ( IsTrue(licenseStatus, 32) )
				{
					// Reached for 32 when the first branch did not accept it. The options are
					// refreshed the same way, versionInvalid is reported and visibility gets true.
					if ( updateStatus )
					{
						ProductOptionsUpdater.Update(this, PageContentProvider.GetProductOptions(this), updateStatusOfAllPages);
						ActivationOptionsUpdater.Update(this, ActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
					}
					else
					{
						ActivationOptionsUpdater.Update(this, ActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
					}

					versionInvalid = true;

					licenseFileSaved = false;

					PageVisibilityUpdater.Update(this, true);
				}
				else
				{
					// Under 4, a match on 64 takes the expired path, where licenseFileSaved is
					// false. Otherwise the error path runs, where licenseFileSaved is true and
					// validationMessage is replaced.
					if ( IsTrue(licenseStatus, 4) )
					{
						QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 45, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146914)));

						ExpiredLicenseHandler.Handle(this, license);

						if ( IsTrue(licenseStatus, 64) )
						{
							QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 50, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146883)));

							// The value 0 is written directly here. Calling SetProgressValue
							// instead would raise it to 1.
							if ( welcomePage.progressBar.Value != 0 )
							{
								welcomePage.progressBar.Value = 0;
							}

							// ButtonRuleChecker decides whether the status display itself or only
							// the page status receives the current status.
							if ( ButtonRuleChecker.Check(this) )
							{
								LicenseStatusDisplay.Update(this, (QlmLicenseLib.ELicenseStatus)licenseStatus);
							}
							else
							{
								PageStatusUpdater.Update(this, (QlmLicenseLib.ELicenseStatus)licenseStatus);
							}

							if ( updateStatus )
							{
								ProductOptionsUpdater.Update(this, ExpiredProductOptionsProvider.GetProductOptions(this), updateStatusOfAllPages);
								ActivationOptionsUpdater.Update(this, ExpiredActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
							}
							else
							{
								ActivationOptionsUpdater.Update(this, ExpiredActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
							}

							// The expired message is fetched twice and replaces the label text
							// only when it is non-empty, so an empty message leaves the old text.
							if ( !string.IsNullOrEmpty(ExpiredMessageProvider.GetMessage(this)) )
							{
								welcomePage.lbUpdateStatus.Text = ExpiredMessageProvider.GetMessage(this);
							}

							licenseFileSaved = false;

							PageVisibilityUpdater.Update(this, true);

							QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 55, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146851)));
						}
						else
						{
							QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 60, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146170)));

							LicenseStatusDisplay.Update(this, (QlmLicenseLib.ELicenseStatus)licenseStatus);

							// The provider's error message wins when it is non-empty, and
							// otherwise the generic invalid-key message is used.
							if ( !string.IsNullOrEmpty(ErrorMessageProvider.GetErrorMessage(this)) )
							{
								validationMessage = ErrorMessageProvider.GetErrorMessage(this);
							}
							else
							{
								validationMessage = string.Format(ProductKeyMessages.GetInvalidKeyMessage());
							}

							if ( updateStatus )
							{
								ProductOptionsUpdater.Update(this, ErrorProductOptionsProvider.GetProductOptions(this), updateStatusOfAllPages);
								ActivationOptionsUpdater.Update(this, ErrorActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
							}
							else
							{
								ActivationOptionsUpdater.Update(this, ErrorActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
							}

							licenseFileSaved = true;

							PageVisibilityUpdater.Update(this, true);

							QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 65, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146156)));
						}
					}

					// This check runs after the 4 handling whatever that handling did. So an
					// expired or error path is still followed by ValidLicenseHandler when the type
					// is valid, and that handler may rewrite validationMessage through ref.
					if ( license.IsLicenseTypeValid(license.LicenseType) )
					{
						QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 70, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146135)));

						ValidLicenseHandler.Handle(this, updateStatus, updateStatusOfAllPages, licenseKey, ref validationMessage);
					}
					else if ( IsTrue(licenseStatus, 2) )
					{
						// Reached only when the type is invalid and 2 matches. The offline page's
						// secondary code box gets the formatted key unless the type is
						// PermanentGeneric.
						showWizard = false;

						QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 75, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146098)));

						if ( updateStatus )
						{
							ProductOptionsUpdater.Update(this, ErrorProductOptionsProvider.GetProductOptions(this), updateStatusOfAllPages);
							ActivationOptionsUpdater.Update(this, ErrorActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
						}
						else
						{
							ActivationOptionsUpdater.Update(this, ErrorActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
						}

						validationMessage = ProductKeyMessages.GetInvalidKeyMessage();

						if ( license.LicenseType != QlmLicenseLib.ELicenseType.PermanentGeneric )
						{
							offlineActivationPage.SecondaryCodeBox.Text = KeyDisplayFormatter.Format(this, licenseKey);
						}

						licenseFileSaved = true;

						PageVisibilityUpdater.Update(this, true);

						QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 80, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146064)));
					}
				}

				QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 85, StringTable.GetString2(139742), string.Format(StringTable.GetString2(146207)));

				// Unlike the branches above, this step checks welcomePage for null before using
				// the bar.
				if ( welcomePage != null )
				{
					welcomePage.progressBar.Refresh();
				}

				QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 90, StringTable.GetString2(139742), string.Format(StringTable.GetString2(143979)));

				// Every run passes the message to the pages. ShowResultMessage displays it only
				// when updateStatus is set, and otherwise the error and result messages are
				// cleared.
				ValidationMessageSetter.Set(this, validationMessage, updateStatusOfAllPages);

				if ( updateStatus )
				{
					ShowResultMessage(validationMessage, updateStatusOfAllPages);
				}
				else
				{
					ErrorMessageSetter.SetMessage(this, string.Empty, true);
					ShowResultMessage(string.Empty, true);
				}
			}
			catch (Exception exc)
			{
				// The box shows the exception's message followed by its stack trace. The method
				// then returns licenseFileSaved as last written, and the out values keep whatever
				// was set before the throw.
				MessageBoxHelper.Show(string.Concat(exc.Message, exc.StackTrace), StringTable.GetString2(143928), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return licenseFileSaved;
		}

		#endregion ValidateLicenseKey

		#region CheckLicenseValidity

		/// <summary>
		/// Returns a verdict without touching pages or logging, using the same order of status
		/// tests as ValidateLicenseKey. A status matching 4 and 64 is rejected only when
		/// allowExpiredLicense is false, and the final else accepts the rest, such as 4 without 64.
		/// Example: 4 and 64 with allowExpiredLicense true returns true.
		/// </summary>
		internal bool CheckLicenseValidity(string licenseKey, bool allowInvalidVersion, bool allowExpiredLicense, out string message)
		{
			bool retVal = false;

			message = string.Empty;

			try
			{
				if ( string.IsNullOrEmpty(licenseKey) )
				{
					// An empty key returns the provider's message without preparing the license or
					// reading a status.
					message = EmptyKeyMessageProvider.GetMessage();
					return false;
				}

				LicenseInitializer.Initialize(this);

				message = LicenseKeyUpdater.UpdateLicenseKey(this, license, licenseKey, true, true);

				licenseStatus = (int)license.GetStatus();

				if ( allowInvalidVersion
					&& IsTrue(licenseStatus, 32)
					&& !IsTrue(licenseStatus, 16)
					&& license.IsLicenseTypeValid(license.LicenseType) )
				{
					retVal = true;
				}
				else if ( IsTrue(licenseStatus, 8)
						|| IsTrue(licenseStatus, 16)
						|| IsTrue(licenseStatus, 256)
						|| IsTrue(licenseStatus, 128) )
				{
					retVal = false;
				}
				else if ( IsTrue(licenseStatus, 32) )
				{
					retVal = false;
				}
				else if ( IsTrue(licenseStatus, 4)
						&& IsTrue(licenseStatus, 64)
						&& !allowExpiredLicense )
				{
					retVal = false;
				}
				else
				{
					retVal = true;
				}
			}
			catch ( Exception exc )
			{
				// Every assignment to retVal comes after the calls that can throw, so an exception
				// returns false with the exception text as the message.
				message = exc.Message;
				MessageBoxHelper.Show(exc.Message, StringTable.GetString2(150172), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return retVal;
		}

		#endregion CheckLicenseValidity

		#region ShowLicenseError

		/// <summary>
		/// Marks the error state by setting both licenseFileSaved and licenseError. The message is built with status
		/// 512 rather than the stored licenseStatus.
		/// </summary>
		private void ShowLicenseError(bool updateStatus, bool updateStatusOfAllPages, string licenseKey, out string errorMsg)
		{
			errorMsg = string.Empty;

			if ( updateStatus )
			{
				// The option refresh mirrors the error branches of ValidateLicenseKey: product
				// options only with updateStatus, activation options always.
				ProductOptionsUpdater.Update(this, ErrorProductOptionsProvider.GetProductOptions(this), updateStatusOfAllPages);
				ActivationOptionsUpdater.Update(this, ErrorActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
			}
			else
			{
				ActivationOptionsUpdater.Update(this, ErrorActivationOptionsProvider.GetActivationOptions(this), updateStatusOfAllPages);
			}

			errorMsg = ValidationMessageBuilder.GetValidationMessage(license, licenseKey, 512);

			licenseFileSaved = true;

			licenseError = true;

			// Visibility gets true here, as it does on the error paths of ValidateLicenseKey.
			PageVisibilityUpdater.Update(this, true);
		}

		#endregion ShowLicenseError

		#region ActivateLicense

		/// <summary>
		/// Builds a new license object apart from the license field and defines the product with
		/// this control's id, name, versions and keys. It then sets the public key and the DotNet
		/// engine and validates the stored activationKey. The result is DaysLeft floored at 0, for
		/// example -3 gives 0 and 12 gives 12, and it is 0 when activationKey is empty.
		/// </summary>
		private int ActivateLicense()
		{
			QlmLicenseLib.QlmLicense lic = LicenseFactory.Create(WizardLicenseSource.GetSource(this));

			lic.DefineProduct(QlmProductID, QlmProductName, QlmMajorVersion, QlmMinorVersion, encryptionKey, persistenceKey);

			SingletonHolder0062.ApplySetting(lic, ProductSettingProviderA.GetValue(this));

			lic.PublicKey = QlmPublicKey;

			lic.LicenseEngineLibrary = QlmLicenseLib.ELicenseEngineLibrary.DotNet;

			if ( !string.IsNullOrEmpty(activationKey) )
			{
				ActivationKeyValidator.Validate(lic, activationKey);

				if ( lic.DaysLeft <= 0 )
				{
					return 0;
				}

				return lic.DaysLeft;
			}

			return 0;
		}

		#endregion ActivateLicense

		#region UpdateRemainingDays

		/// <summary>
		/// When the status matches EKeyNeedsActivation, the method returns before the bar or label
		/// change. Otherwise totalDays starts from a positive DaysLeft or falls back to
		/// DefaultDaysProvider.
		/// </summary>
		private void UpdateRemainingDays(QlmLicenseLib.QlmLicense lic)
		{
			int daysLeft = 0;

			QlmLicenseLib.ELicenseStatus status = lic.GetStatus();

			if ( HasFlags(status, QlmLicenseLib.ELicenseStatus.EKeyNeedsActivation) )
			{
				SetNavigationEnabled(false);
				return;
			}

			int totalDays = 0;

			if ( lic.DaysLeft > 0 )
			{
				totalDays = lic.DaysLeft;
			}
			else
			{
				totalDays = DefaultDaysProvider.GetDefaultDays(this);
			}

			// Only when the expiry is later than aidn is the span from the reference date
			// (DateTime.Now if it equals MinValue) to the expiry computed. totalDays takes that
			// span's days only if it is still 0, and then 0 becomes 1 and a negative value becomes
			// 0. Outside this block no such clamping happens.
			if ( SingletonHolder185.IsLater(LicenseExpiryReader.GetExpiryDate(lic), aidn) )
			{
				DateTime referenceDate = LicenseDateReader.GetReferenceDate(lic);

				if ( DateHelper.AreEqual(referenceDate, DateTime.MinValue) )
				{
					referenceDate = DateTime.Now;
				}

				TimeSpan tsLeft = SingletonHolder208.Subtract(LicenseExpiryReader.GetExpiryDate(lic), referenceDate);

				if ( totalDays == 0 )
				{
					totalDays = (int)SingletonHolder209.GetTotalDays(ref tsLeft);
				}

				if ( totalDays == 0 )
				{
					totalDays = 1;
				}
				else if ( totalDays < 0 )
				{
					totalDays = 0;
				}
			}

			// The maximum is updated from totalDays before the bar's Value is written below.
			ProgressMaximumUpdater.Update(this, totalDays);

			daysLeft = DaysLeftReader.GetDaysLeft(lic);

			// daysLeft is capped at totalDays and then floored at 0. Example: 40 with totalDays 30
			// gives 30.
			if ( daysLeft > totalDays )
			{
				daysLeft = totalDays;
			}

			if ( daysLeft < 0 )
			{
				daysLeft = 0;

				if ( welcomePage.progressBar.Value != 0 )
				{
					welcomePage.progressBar.Value = 0;
				}
			}
			else
			{
				welcomePage.progressBar.Value = daysLeft;
			}

			if ( welcomePage != null )
			{
				// The provider's format is used when non-empty, and otherwise the default one.
				// Both receive daysLeft as argument 0 and totalDays as argument 1, for example 12
				// and 30.
				if ( string.IsNullOrEmpty(RemainingDaysFormatProvider.GetFormat(this)) )
				{
					welcomePage.lbUpdateStatus.Text = string.Format(DefaultRemainingDaysFormat.Get(), daysLeft, totalDays);
					return;
				}

				welcomePage.lbUpdateStatus.Text = string.Format(RemainingDaysFormatProvider.GetFormat(this), daysLeft, totalDays);
			}
		}

		#endregion UpdateRemainingDays

		#endregion Methods
	}
    #endregion QlmWizardControl
}
