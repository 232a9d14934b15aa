using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
	public partial class QlmWizardControl : UserControl, ISupportInitialize
	{
		/// <summary>
		/// This property has no backing field. The getter reads the colour back from ButtonFinish,
		/// so ButtonFinish must always get the value for the getter to round-trip.
		/// </summary>
		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Background color of all buttons and progress bar.")]
		[DefaultValue(typeof(Color), "Transparent")]
		public Color QlmBackColorButtons
		{
			get
			{
				return ButtonColorReader.brru(ButtonFinish);
			}
			set
			{
				// Any exception aborts the rest of this list without reporting it. Controls later
				// in the list than a failing one keep their old colour.
				try
				{
					// Each button gets the same value through both calls. Keep the pairs together
					// when adding a button.
					InstanceHolder299.bpdk(ButtonFinish, value);
					InstanceHolder300.bpdm(ButtonFinish, value);
					InstanceHolder299.bpdk(ButtonCancel, value);
					InstanceHolder300.bpdm(ButtonCancel, value);
					InstanceHolder299.bpdk(backButton, value);
					InstanceHolder300.bpdm(backButton, value);
					InstanceHolder299.bpdk(nextButton, value);
					InstanceHolder300.bpdm(nextButton, value);
					// Only the welcome page is null-checked here. A null on any other page throws
					// and is swallowed by the outer catch.
					if (welcomePage != null)
					{
						InstanceHolder299.bpdk(welcomePage.aits, value);
						InstanceHolder300.bpdm(welcomePage.aits, value);
						InstanceHolder299.bpdk(welcomePage.aitt, value);
						InstanceHolder300.bpdm(welcomePage.aitt, value);
						// The inner try keeps a failure on the welcome text from skipping the
						// remaining pages.
						try
						{
							// When the value matches the azes() colour, the welcome text takes the
							// DefaultLicenseSource colour instead of the value itself.
							if (SingletonHolder1762.bdhz(value, SingletonHolder056.azes()))
							{
								WelcomeTextWriter.brrq(welcomePage.aitm, DefaultLicenseSource.bqzc(this));
							}
							else
							{
								WelcomeTextWriter.brrq(welcomePage.aitm, value);
							}
						}
						catch
						{
						}
					}
					InstanceHolder299.bpdk(activationMethodPage.onlineButton, value);
					InstanceHolder300.bpdm(activationMethodPage.onlineButton, value);
					InstanceHolder299.bpdk(activationMethodPage.offlineButton, value);
					InstanceHolder300.bpdm(activationMethodPage.offlineButton, value);
					InstanceHolder299.bpdk(onlineActivationPage.btnActivationReactivate, value);
					InstanceHolder300.bpdm(onlineActivationPage.btnActivationReactivate, value);
					InstanceHolder299.bpdk(onlineActivationPage.btnActivationBack, value);
					InstanceHolder300.bpdm(onlineActivationPage.btnActivationBack, value);
					InstanceHolder299.bpdk(offlineActivationPage.ActivateButton, value);
					InstanceHolder300.bpdm(offlineActivationPage.ActivateButton, value);
					InstanceHolder299.bpdk(deactivationPage.confirmButton, value);
					InstanceHolder300.bpdm(deactivationPage.confirmButton, value);
					InstanceHolder299.bpdk(deactivationPage.confirmButton, value);
					InstanceHolder300.bpdm(deactivationPage.confirmButton, value);
					InstanceHolder299.bpdk(floatingLicensePage.BrowseButton, value);
					InstanceHolder300.bpdm(floatingLicensePage.BrowseButton, value);
					InstanceHolder299.bpdk(floatingLicensePage.aili, value);
					InstanceHolder300.bpdm(floatingLicensePage.aili, value);
					InstanceHolder299.bpdk(registerUserPage.btnNext, value);
					InstanceHolder300.bpdm(registerUserPage.btnNext, value);
					InstanceHolder299.bpdk(registerUserPage.btnCancel, value);
					InstanceHolder300.bpdm(registerUserPage.btnCancel, value);
					// privacyPolicyPage and eulaPage receive only the bpdm call, not bpdk.
					InstanceHolder300.bpdm(privacyPolicyPage.qlmButtonNext, value);
					InstanceHolder300.bpdm(privacyPolicyPage.qlmButtonPrev, value);
					InstanceHolder300.bpdm(eulaPage.btnOffline, value);
					// Runs only after every control has its colour, so one refresh covers all
					// pages.
					ControlLayoutRefresher.brrs(this);
					SingletonHolder166.azne(this);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Rewrites the welcome text only in two cases. The first is when the current source equals
		/// the secondary source and also equals azes(). The second is when the current source
		/// equals the default source. In every other case the text is left unchanged.
		/// </summary>
		private void RefreshWelcomePage()
		{
			if (welcomePage != null)
			{
				if (ValueEqualityChecker2.bkep(CurrentLicenseSource.bqyi(this), SecondaryLicenseSource.bqxs(this)))
				{
					if (ValueEqualityChecker2.bkep(CurrentLicenseSource.bqyi(this), SingletonHolder056.azes()))
					{
						WelcomeTextWriter.brrq(welcomePage.aitm, CurrentLicenseSource.bqyi(this));
						// Returning here stops the default-source branch from writing the text a
						// second time.
						return;
					}
				}
				if (ValueEqualityChecker2.bkep(CurrentLicenseSource.bqyi(this), DefaultLicenseSource.bqzc(this)))
				{
					try
					{
						WelcomeTextWriter.brrq(welcomePage.aitm, DefaultLicenseSource.bqzc(this));
					}
					catch
					{
					}
				}
			}
		}

		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Border color of all buttons and progress bar.")]
		[DefaultValue(typeof(Color), "255,137,196,253")]
		public Color QlmBorderColorButtons
		{
			get
			{
				// The getter returns the stored field rather than reading a button back.
				return borderColorButton;
			}
			set
			{
				try
				{
					// The field is stored first, so the getter returns the new value even if a
					// later call throws.
					borderColorButton = value;
					InstanceHolder305.bpdw(ButtonFinish, value);
					InstanceHolder305.bpdw(ButtonCancel, value);
					InstanceHolder305.bpdw(backButton, value);
					InstanceHolder305.bpdw(nextButton, value);
					if (welcomePage != null)
					{
						InstanceHolder305.bpdw(welcomePage.aits, value);
						InstanceHolder305.bpdw(welcomePage.aitt, value);
					}
					InstanceHolder305.bpdw(activationMethodPage.onlineButton, value);
					InstanceHolder305.bpdw(activationMethodPage.offlineButton, value);
					InstanceHolder305.bpdw(onlineActivationPage.btnActivationReactivate, value);
					InstanceHolder305.bpdw(onlineActivationPage.btnActivationBack, value);
					InstanceHolder305.bpdw(offlineActivationPage.ActivateButton, value);
					InstanceHolder305.bpdw(deactivationPage.confirmButton, value);
					InstanceHolder305.bpdw(deactivationPage.confirmButton, value);
					InstanceHolder305.bpdw(floatingLicensePage.BrowseButton, value);
					InstanceHolder305.bpdw(floatingLicensePage.aili, value);
					InstanceHolder305.bpdw(registerUserPage.btnNext, value);
					InstanceHolder305.bpdw(registerUserPage.btnCancel, value);
					InstanceHolder305.bpdw(privacyPolicyPage.qlmButtonNext, value);
					InstanceHolder305.bpdw(privacyPolicyPage.qlmButtonPrev, value);
					InstanceHolder305.bpdw(eulaPage.btnOffline, value);
					// welcomePage.aitm is reached here without a null check. This inner try keeps
					// such a failure from skipping the page bindings below.
					try
					{
						if (SingletonHolder1762.bdhz(value, SingletonHolder056.azes()))
						{
							welcomePage.aitm.BackColor = DefaultLicenseSource.bqzc(this);
						}
						else
						{
							welcomePage.aitm.BackColor = value;
						}
					}
					catch
					{
					}
					// The page bindings and the invalidation come after this refresh and the
					// per-button colours.
					ControlLayoutRefresher.brrs(this);
					// PageBindingWriter is called on the welcome page only when it exists. The
					// other pages are called unconditionally.
					if (welcomePage != null)
					{
						PageBindingWriter.brrw(welcomePage, value);
					}
					PageBindingWriter.brrw(activationMethodPage, value);
					PageBindingWriter.brrw(onlineActivationPage, value);
					PageBindingWriter.brrw(offlineActivationPage, value);
					PageBindingWriter.brrw(deactivationPage, value);
					PageBindingWriter.brrw(floatingLicensePage, value);
					PageBindingWriter.brrw(registerUserPage, value);
					PageBindingWriter.brrw(eulaPage, value);
					PageBindingWriter.brrw(privacyPolicyPage, value);
					// The invalidation runs once, after every page has been updated.
					ControlInvalidator.brrc(this);
					SingletonHolder166.azne(this);
				}
				catch
				{
				}
			}
		}

		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Background color of all text fields.")]
		[DefaultValue(typeof(Color), "255,14,25,50")]
		public Color QlmBackColorText
		{
			get
			{
				// The getter reads the emailTextBox colour, so that box must stay in the setter's
				// list.
				return TextColorReader.brry(onlineActivationPage.emailTextBox);
			}
			set
			{
				try
				{
					TextColorSetter.bpxw(onlineActivationPage.emailTextBox, value);
					TextColorSetter.bpxw(offlineActivationPage.aipi, value);
					TextColorSetter.bpxw(offlineActivationPage.ResponseBox, value);
					TextColorSetter.bpxw(offlineActivationPage.SecondaryCodeBox, value);
					TextColorSetter.bpxw(deactivationPage.codeTextBox, value);
					TextColorSetter.bpxw(floatingLicensePage._dbNameLabel, value);
					TextColorSetter.bpxw(registerUserPage.tbxLicenseAdminNameToUse, value);
					TextColorSetter.bpxw(registerUserPage.tbxBuyerLicenseKey, value);
					TextColorSetter.bpxw(registerUserPage.tbxLicenseAdminEmailToUse, value);
					TextColorSetter.bpxw(registerUserPage.tbxProductLicenseKey, value);
					// These two controls are set through azeg rather than bpxw.
					registerUserPage.userEmail.BackColor = value;
					floatingLicensePage._dbTypeComboBox.BackColor = value;
					SingletonHolder166.azne(this);
				}
				catch
				{
				}
			}
		}

		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Foreground color of all buttons and progress bar.")]
		[DefaultValue(typeof(Color), "255,220,232,245")]
		public Color QlmForeColorButtons
		{
			get
			{
				return ButtonForeColorReader.brsa(ButtonFinish);
			}
			set
			{
				try
				{
					InstanceHolder301.bpdo(ButtonFinish, value);
					InstanceHolder301.bpdo(ButtonCancel, value);
					InstanceHolder301.bpdo(backButton, value);
					InstanceHolder301.bpdo(nextButton, value);
					LinkColorSetter.bcor(linkEULA, value);
					// The header label and the EULA link also take the button foreground colour.
					LabelHeader.ForeColor = value;
					if (welcomePage != null)
					{
						InstanceHolder301.bpdo(welcomePage.aits, value);
						InstanceHolder301.bpdo(welcomePage.aitt, value);
						welcomePage.notesBox.ForeColor = value;
						welcomePage.aitm.ForeColor = value;
					}
					InstanceHolder301.bpdo(activationMethodPage.onlineButton, value);
					InstanceHolder301.bpdo(activationMethodPage.offlineButton, value);
					InstanceHolder301.bpdo(onlineActivationPage.btnActivationReactivate, value);
					InstanceHolder301.bpdo(onlineActivationPage.btnActivationBack, value);
					InstanceHolder301.bpdo(offlineActivationPage.ActivateButton, value);
					InstanceHolder301.bpdo(deactivationPage.confirmButton, value);
					InstanceHolder301.bpdo(deactivationPage.confirmButton, value);
					InstanceHolder301.bpdo(floatingLicensePage.BrowseButton, value);
					InstanceHolder301.bpdo(floatingLicensePage.aili, value);
					InstanceHolder301.bpdo(registerUserPage.btnCancel, value);
					InstanceHolder301.bpdo(registerUserPage.btnNext, value);
					InstanceHolder301.bpdo(privacyPolicyPage.qlmButtonNext, value);
					InstanceHolder301.bpdo(privacyPolicyPage.qlmButtonPrev, value);
					InstanceHolder301.bpdo(eulaPage.btnOffline, value);
					SingletonHolder166.azne(this);
				}
				catch
				{
				}
			}
		}

		[Category("1. QLM License Wizard - GUI Properties")]
		[Description("Font of all fields such as labels and hyperlinks.")]
		[DefaultValue(typeof(Font), "Calibri, 12pt")]
		public Font QlmFontLabels
		{
			get
			{
				// Returns null when the welcome page is absent, even though the default is Calibri
				// 12pt.
				if (welcomePage != null)
				{
					// The getter reads aitr, so that label must keep receiving the font in the
					// setter.
					return welcomePage.aitr.Font;
				}
				return null;
			}
			set
			{
				try
				{
					if (welcomePage != null)
					{
						welcomePage.aitr.Font = value;
						welcomePage.aitv.Font = value;
						welcomePage.aitn.Font = value;
						welcomePage.aitw.Font = value;
						welcomePage.aitx.Font = value;
						welcomePage.aity.Font = value;
					}
					activationMethodPage.descriptionLabel.Font = value;
					onlineActivationPage.aird.Font = value;
					offlineActivationPage.MessageLabel.Font = value;
					deactivationPage.messageLabel.Font = value;
					floatingLicensePage.aild.Font = value;
					registerUserPage.lblTitle.Font = value;
					LabelHeader.Font = value;
					linkEULA.Font = value;
					offlineActivationPage.aips.Font = value;
					offlineActivationPage.aipt.Font = value;
					// azne runs last in every setter here, after all controls have been updated.
					SingletonHolder166.azne(this);
				}
				catch
				{
				}
			}
		}
	}
}
