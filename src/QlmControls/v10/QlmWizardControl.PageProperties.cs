using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;


namespace QlmControls.v10
{
public partial class QlmWizardControl : UserControl, ISupportInitialize
	{
		#region Properties

		/// <summary>
		/// When true, show the wizard version
		/// </summary>
		[Description("When true, the wizard will display the version of the assembly running it")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowWizardVersion
		{
			get
			{
				return showWizardVersion;
			}
			set
			{
				showWizardVersion = value;
				if (LabelHeader != null)
				{
					LabelHeader.Visible = value;
					if (value)
					{
						// The version shown is that of the assembly holding this control, not that
						// of the host application.
						var executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
						if ((executingAssembly != null))
						{
							// The label is set only when showing; hiding leaves the old text in
							// place.
							LabelHeader.Text = executingAssembly.GetName().Version.ToString();
						}
					}
				}
			}
		}

		/// <summary>
		/// Control the visibility of the Try button. Set the value to Never to never show the button. Set the value to Always to always show the button. Set the value to Trial to show the button when a trial license has been activated.
		/// </summary>
		[Description("Control the visibility of the Try button. Set the value to Never to never show the button. Set the value to Always to always show the button. Set the value to Trial to show the button when a trial license has been activated.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(QlmControls.v10.QlmWizardControl.EShowButton), "Trial")]
		public EShowButton QlmTryButtonVisibility
		{
			get
			{
				return(showTryButton);
			}
			set
			{
				showTryButton = value;
				// Any value except Never makes the Try button visible; the Trial value is not
				// checked here, so Trial and Always look the same at this point.
				ButtonCancel.Visible = (showTryButton != EShowButton.Never);
				PerformLayout();
			}
		}

		/// <summary>
		/// Control the visibility of the User Page. Set the value to Never to never show the page. Set the value to Always to always show the page. Set the value to Trial to show the page for trials only. Set the value to TryButton to show the page when the user clicks on the Trial button.
		/// </summary>
		[Description("Control the visibility of the User Page. Set the value to Never to never show the page. Set the value to Always to always show the page. Set the value to Trial to show the page for trials only. Set the value to TryButton to show the page when the user clicks on the Trial button.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(QlmControls.v10.QlmWizardControl.EUserRegistrationPageVisibility), "Never")]
		public EUserRegistrationPageVisibility QlmUserRegistrationPageVisibility
		{
			get
			{
				return(userRegistrationPageVisibility);
			}
			set
			{
				// Only stored; the page's visibility is worked out when
				// QlmShowUserRegistrationPage is read.
				userRegistrationPageVisibility = value;
				
			}
		}
		
		/// <summary>
		/// Control the visibility of the Buy Now button. Set the value to Never to never show the button. Set the value to Always to always show the button. Set the value to Trial to show the button when a trial license has been activated.
		/// </summary>
		[Description("Control the visibility of the Buy Now button. Set the value to Never to never show the button. Set the value to Always to always show the button. Set the value to Trial to show the button when a trial license has been activated.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(QlmControls.v10.QlmWizardControl.EShowButton), "Trial")]
		public EShowButton QlmBuyNowButtonVisibility
		{
			get
			{
				return(showBuyNowButton);
			}
			set
			{
				showBuyNowButton = value;
				if (ButtonFinish != null)
				{
					// As with the Try button, only Never hides Buy Now. The null check lets the
					// value be stored before the button exists.
					ButtonFinish.Visible = (showBuyNowButton != EShowButton.Never);
					PerformLayout();
				}
			}
		}

		/// <summary>
		/// When true, shows the Try button
		/// </summary>
		[Description("When true, shows the Try button")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		[XmlIgnore()]
		[Browsable(false)]
		public bool QlmShowTryButton
		{
			get
			{
				return(showTryButton != EShowButton.Never);
			}
			set
			{
				// True maps to Trial, not Always, so setting true after Always was chosen changes
				// the stored mode.
				QlmTryButtonVisibility = (value? EShowButton.Trial : EShowButton.Never);
			}
		}

		/// <summary>
		/// When true, shows the Buy Now button
		/// </summary>
		[Description("When true, shows the Buy Now button")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		[XmlIgnore()]
		[Browsable(false)]
		public bool QlmShowBuyNowButton
		{
			get
			{
				return(showBuyNowButton != EShowButton.Never);
			}
			set
			{
				// True maps to Trial, not Always, as with QlmShowTryButton.
				QlmBuyNowButtonVisibility = (value? EShowButton.Trial : EShowButton.Never);
			}
		}

		/// <summary>
		/// When true, shows the Minimize button
		/// </summary>
		[Description("When true, shows the Minimize button")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowMinimizeButton
		{
			get
			{
				return(showMinimizeButton);
			}
			set
			{
				showMinimizeButton = value;
				if (ButtonMinimize != null)
				{
					ButtonMinimize.Visible = value;
				}
			}
		}

		/// <summary>
		/// When true, shows the Activation Key field on the Offline Activation Page. This property should always be set to true except for QLM Express.
		/// </summary>
		[Description("When true, shows the Activation Key field on the Offline Activation Page. This property should always be set to true except for QLM Express.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowOfflineActivationKey
		{
			get
			{
				return(showOfflineActivationKey);
			}
			set
			{
				showOfflineActivationKey = value;
				// The visibility of the offline key field is applied only once the online page's
				// activation panel exists; before that, only the stored flag changes.
				if (onlineActivationPage.layoutPanelActivation != null)
				{
					offlineActivationPage.CodeLabel.Visible = value;
					offlineActivationPage.ActivationKeyBox.Visible = value;
					offlineActivationPage.KeyImage.Visible = value;
				}
			}
		}

		/// <summary>
		/// When true, the Activation Key field is validated as the user types the Activation Key. To support Legacy Key activation, you should turn off this setting. 
		/// </summary>
		[Description("When true, the Activation Key field is validated as the user types the Activation Key. To support Legacy Key activation, you should turn off this setting.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmEnableActivationKeyValidation
		{
			get
			{
				return(enableActivationKeyValidation);
			}
			set
			{
				// Only stored here; nothing in this setter changes the text field.
				enableActivationKeyValidation = value;
			}
		}

		/// <summary>
		/// When true, shows the Welcome page.
		/// </summary>
		[Description("When true, shows the Welcome page.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowWelcomePage
		{
			get
			{
				return(showWelcomePage);
			}
			set
			{
				showWelcomePage = value;
				if (welcomePage != null)
				{
					welcomePage.Visible = value;
				}
				// When the welcome page is hidden, the first visible page must be adjusted,
				// otherwise the wizard would start on a hidden page. Turning it back on does not
				// re-adjust.
				if (!showWelcomePage)
				{
					AdjustFirstPage(this, welcomePage);
				}
				
			}
		}

		/// <summary>
		/// When true, shows the Check For Updates feature (current v/s latest version)
		/// </summary>
		[Description("When true, shows the Check For Updates feature (current v/s latest version)")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowCheckForUpdates
		{
			get
			{
				return(showCheckForUpdates);
			}
			set
			{
				showCheckForUpdates = value;
				// The welcome page's update check is changed only while activated; otherwise just
				// the flag is stored for later use.
				if (IsActivated())
				{
					welcomePage.ShowCheckForUpdates = value;
				}
			}
		}


		/// <summary>
		/// Designer-visible alias that reads and writes QlmShowActivationMethodPage, so it follows
		/// the same forced-on rule.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool QlmActivationMethodPage
		{
			get 
			{
				return(QlmShowActivationMethodPage);
			}
			set
			{
				QlmShowActivationMethodPage = value;
			}
		}

		/// <summary>
		/// When true, shows the Activation Method page. You cannot disable the Activation Method Page if QlmShowOnlineActivationPage and QlmShowOfflineActivationPage are enabled.
		/// </summary>
		[Description("When true, shows the Activation Method page. You cannot disable the Activation Method Page if QlmShowOnlineActivationPage and QlmShowOfflineActivationPage are enabled.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowActivationMethodPage
		{
			get
			{
				// Unless explicitly hidden, the page counts as shown; when hidden, it still counts
				// as shown whenever both online and offline activation are enabled, since the user
				// must then choose between them.
				if (!showActivationMethodPage)
				{
					return(showOnlineActivationPage && showOfflineActivationPage);
				}
				return(true);
			}
			set
			{
				showActivationMethodPage = value;
				activationMethodPage.Visible = value;
				if (!showActivationMethodPage)
				{
					// With the method page hidden there is no radio choice, so the activation path
					// is fixed here: online when the online page is shown, otherwise offline.
					activationMethodPage.performOnlineActivation = showOnlineActivationPage;
				}
			}
		}

		/// <summary>
		/// When true, shows the Online Activation page.
		/// </summary>
		[Description("When true, shows the Online Activation page.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowOnlineActivationPage
		{
			get
			{
				return(showOnlineActivationPage);
			}
			set
			{
				showOnlineActivationPage = value;
				onlineActivationPage.Visible = value;
				if (activationMethodPage.onlineButton != null)
				{
					activationMethodPage.onlineButton.Visible = showOnlineActivationPage;
				}
				// Enabling both activation pages forces the method page back on, so the user can
				// pick one; this runs after the field is stored so the check sees the new value.
				if (showOnlineActivationPage && showOfflineActivationPage)
				{
					QlmShowActivationMethodPage = true;
				}
			}
		}

		/// <summary>
		/// When true, shows the Offline Activation page.
		/// </summary>
		[Description("When true, shows the Offline Activation page.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowOfflineActivationPage
		{
			get
			{
				return(showOfflineActivationPage);
			}
			set
			{
				showOfflineActivationPage = value;
				offlineActivationPage.Visible = value;
				if (activationMethodPage.offlineButton != null)
				{
					activationMethodPage.offlineButton.Visible = showOfflineActivationPage;
				}
				// Same rule as the online setter: both activation paths enabled means the method
				// page must be shown, whatever was set before.
				if (showOnlineActivationPage && showOfflineActivationPage)
				{
					QlmShowActivationMethodPage = true;
				}
			}
		}

		/// <summary>
		/// When true, shows the Deactivation page.
		/// </summary>
		[Description("When true, shows the Deactivation page.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowDeactivationPage
		{
			get
			{
				return(showDeactivationPage);
			}
			set
			{
				// Setting this also sets QlmShowDeactivate, so the two flags always agree after
				// this setter runs; setting QlmShowDeactivate alone does not touch the page.
				this.QlmShowDeactivate = this.showDeactivationPage = value;
				if (welcomePage != null)
				{
					welcomePage.btnDeactivate.Visible = value;
					// Hiding or showing the Deactivate button changes the welcome page layout, so
					// the title is adjusted after the button's visibility is changed.
					AdjustWelcomeTitle(welcomePage);
				}
				deactivationPage.Visible = value;
			}
		}

		#region Floating License Properties


		/// <summary>
		/// When true, shows the Floating License DB selection page.
		/// </summary>
		[Description("When true, shows the Floating License DB selection page.")]
		[Category("6. QLM License Properties - On Premise Floating Licenses")]
		[DefaultValue(typeof(bool), "False")]
		public bool QlmShowFloatingLicensePage
		{
			get
			{
				return(showFloatingLicencePage);
			}
			set
			{
				showFloatingLicencePage = value;
				floatingLicensePage.Visible = value;
			}
		}
		/// <summary>
		/// Only stores the flag; nothing here acts on it.
		/// </summary>
		[DefaultValue(typeof(bool), "False")]
		public bool QlmRegisterFloatingLicenseDatabase
		{
			get
			{
				return(registerFloatingLicenseDatabase);
			}
			set
			{
				registerFloatingLicenseDatabase = value;
			}
		}

		/// <summary>
		/// Only stores the flag; nothing here acts on it.
		/// </summary>
		[DefaultValue(typeof(bool), "False")]
		public bool QlmRegisterFloatingLicenseKey
		{
			get
			{
				return(registerFloatingLicenseKey);
			}
			set
			{
				registerFloatingLicenseKey = value;
			}
		}

		#endregion

		/// <summary>
		/// When true, shows the User Registration page.
		/// </summary>
		[Description("When true, shows the User Registration page.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "False")]
		[XmlIgnore()]
		[Browsable(false)]
		public bool QlmShowUserRegistrationPage
		{
			get
			{
				// Derived from QlmUserRegistrationPageVisibility and the current license state, so
				// this is read-only. Never always gives false; Always always gives true.
				if (this.QlmUserRegistrationPageVisibility != EUserRegistrationPageVisibility.Never)
				{
					if (this.QlmUserRegistrationPageVisibility == EUserRegistrationPageVisibility.Always)
					{
						return(true);
					}
					else if (this.QlmUserRegistrationPageVisibility == EUserRegistrationPageVisibility.Trial)
					{
						// Trial mode shows the page for a trial activation or an expired or
						// non-refreshable trial, and also when the current license status passes
						// the expired-or-non-refreshable form check.
						if (this.IsTrialActivation ||
							this.IsTrialExpiredOrNonRefreshable)
						{
							return(true);
						}

						// The status check is made only when a license object exists; with no
						// license, Trial mode falls through to false.
						if (license != null)
						{
							if (IsFormAvailableForExpiredOrNonRefreshable((QlmLicenseLib.ELicenseStatus)this.licenseStatus))
							{
								return(true);
							}
						}
					}
					else if (this.QlmUserRegistrationPageVisibility == EUserRegistrationPageVisibility.TryButton)
					{
						// TryButton mode depends only on whether the user picked the trial path.
						return(this.IsTrialSelected);
					}
				}
				return(false);
			}
		}

		/// <summary>
		/// When true, shows the Privacy Policy page.
		/// </summary>
		[Description("When true, shows the Privacy Policy page.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "False")]
		public bool QlmShowPrivacyPolicyPage
		{
			get
			{
				return(showPrivacyPolicyPage);
			}
			set
			{
				showPrivacyPolicyPage = value;
				privacyPolicyPage.Visible = value;
			}
		}

		/// <summary>
		/// When true, shows the EULA page.
		/// </summary>
		[Description("When true, shows the EULA page.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "False")]
		public bool QlmShowEULAPage
		{
			get
			{
				return(showEulaPage);
			}
			set
			{
				showEulaPage = value;
				eulaPage.Visible = value;
			}
		}

		/// <summary>
		/// When true, shows the EULA link.
		/// </summary>
		[Description("When true, shows the EULA link.")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(bool), "True")]
		public bool QlmShowEULALink
		{
			get
			{
				return(showEulaLink);
			}
			set
			{
				showEulaLink = value;
				linkEULA.Visible = value;
			}
		}

		/// <summary>
		/// Plain flag. QlmShowDeactivationPage writes it, but setting it directly does not change
		/// any page or button.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool QlmShowDeactivate
		{
			get
			{
				return(showDeactivate);
			}
			set
			{
				showDeactivate = value;
			}
		}

		/// <summary>
		/// Caption of the Online Activation button
		/// </summary>
		[Description("Caption of the Online Activation button")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "Activate")]
		public string QlmOnlineActivationCaption
		{
			get
			{
				// Reads and writes the button text directly, so no copy is kept and the value only
				// lasts as long as the page.
				return(onlineActivationPage.btnActivationReactivate.Text);
			}
			set
			{
				onlineActivationPage.btnActivationReactivate.Text = value;
			}
		}

		/// <summary>
		/// Caption of the Online Activation text field
		/// </summary>
		[Description("Caption of the Online Activation text field")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "Activation Key or Email Address")]
		public string QlmOnlineActivationTextFieldCaption
		{
			get
			{
				return(onlineActivationPage.lblActivationTop.Text);
			}
			set
			{
				onlineActivationPage.lblActivationTop.Text = value;
			}
		}

		/// <summary>
		/// Caption of the Offline Activation button
		/// </summary>
		[Description("Caption of the Offline Activation button")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "Activate")]
		public string QlmOfflineActivationCaption
		{
			get
			{
				return(offlineActivationPage.ActivateButton.Text);
			}
			set
			{
				offlineActivationPage.ActivateButton.Text = value;
				return;
			}
		}

		/// <summary>
		/// Caption of the DeActivation button
		/// </summary>
		[Description("Caption of the DeActivation button")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "Deactivate")]
		public string QlmDeactivateCaption
		{
			get
			{
				return(deactivationPage.confirmButton.Text);
			}
			set
			{
				deactivationPage.confirmButton.Text = value;
				// The button is resized after the caption changes so longer text fits; 1.25 is the
				// factor passed to the width adjustment.
				AdjustDeactivationButtonWidth(this, deactivationPage.confirmButton, 1.25);
			}
		}

		/// <summary>
		/// Caption of the Deactivation Verification dialog
		/// </summary>
		[Description("Caption of the Deactivation Verification dialog")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "")]
		public string QlmDeactivateVerificationCaption
		{
			get
			{
				return m_deactivateVerificationCaption;
			}

			set
			{
				// Only stored; an empty string is the declared default.
				m_deactivateVerificationCaption = value;
			}
		}

		/// <summary>
		/// Caption of the DeActivation Page
		/// </summary>
		[Description("Caption of the DeActivation Page")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "To deactivate your license from this computer, enter your Activation Key in the field below and click Deactivate. After deactivating the license from this computer, you will be able to activate it on another computer.")]
		public string QlmDeactivatePageCaption 
		{
			get
			{
				return(deactivationPage.captionLabel.Text);
			}
			set
			{
				deactivationPage.captionLabel.Text = value;
			}
		}

		/// <summary>
		/// Caption of the Online Activation Page
		/// </summary>
		[Description("Caption of the Online Activation Page")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "Enter your Activation Key or Email Address below and click Activate. The License Wizard will then connect to the License Server to activate your license.")]
		public string QlmOnlineActivationPageCaption 
		{
			get
			{
				return(onlineActivationPage.lblActivationHeading.Text);
			}
			set
			{
				onlineActivationPage.lblActivationHeading.Text = value;
			}
		}

		/// <summary>
		/// Caption of the User Registration Page
		/// </summary>
		[Description("Caption of the User Registration Page")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "Enter your contact information below to register your license.")]
		public string QlmRegisterUserPageCaption 
		{
			get
			{
				return(registerUserPage.lblTitle.Text);
			}
			set
			{
				registerUserPage.lblTitle.Text = value;
			}
		}

		/// <summary>
		/// Caption of the Offline Activation Page
		/// </summary>
		[Description("Caption of the Offline Activation Page")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "To activate your license offline, enter your Activation Key and Computer Key then click Activate. If you have a smartphone with internet access, you can get your Computer Key by clicking the scan QR code below.")]
		public string QlmOfflineActivationPageCaption 
		{
			get
			{
				return(offlineActivationPage.TitleLabel.Text);
			}
			set
			{
				offlineActivationPage.TitleLabel.Text = value;
			}
		}

		/// <summary>
		/// Caption of the Welcome Page
		/// </summary>
		[Description("Caption of the Welcome Page")]
		[Category("1. QLM License Wizard - GUI Properties")]
		[DefaultValue(typeof(string), "This wizard guides you through the steps required to activate your license.")]
		public string QlmWelcomePageCaption 
		{
			get
			{
				// Before the welcome page exists, the getter returns an empty string and the
				// setter ignores the value.
				if (welcomePage != null)
				{
					return(welcomePage.labelStepTitle.Text);
				}
				return(String.Empty);
			}
			set
			{
				if (welcomePage != null)
				{
					welcomePage.labelStepTitle.Text = value;
				}
			}
		}

		/// <summary>
		/// Caption of the Floating License Page
		/// </summary>
		[Description("Caption of the Floating License Page")]
		[Category("6. QLM License Properties - On Premise Floating Licenses")]
		[DefaultValue(typeof(string), "Select the location of the Floating License database and click Register.\r\nThe location should be specified as a UNC path for MS-Access or XML.")]
		public string QlmFloatingLicensePageCaption 
		{
			get
			{
				return(floatingLicensePage._lblTitle.Text);
			}
			set
			{
				floatingLicensePage._lblTitle.Text = value;
			}
		}

		/// <summary>
		/// Default filename of the XML floating license file.
		/// </summary>
		[Description("Default filename of the XML floating license file.")]
		[Category("6. QLM License Properties - On Premise Floating Licenses")]
		[DefaultValue(typeof(string), "qlmFloating.xml")]
		public string QlmFloatingLicenseFilename
		{
			get
			{
				return(floatingLicenseFilename);
			}
			set
			{
				floatingLicenseFilename = value;
			}
		}

		/// <summary>
		/// Default state of the floating license checkbox.
		/// </summary>
		[Description("Default state of the floating license checkbox.")]
		[Category("6. QLM License Properties - On Premise Floating Licenses")]
		[DefaultValue(typeof(bool), "false")]
		public bool QlmFloatingLicenseCheckBoxDefaultState
		{
			get
			{
				return(floatingLicenseCheckBoxDefaultState);
			}
			set
			{
				floatingLicenseCheckBoxDefaultState = value;
				// The value is kept in the field even when the welcome page does not exist yet, so
				// the getter still returns it.
				if (welcomePage != null)
				{
					welcomePage.checkLicenseOptions.Checked = value;
				}
			}
		}

		/// <summary>
		/// Caption of the floating license checkbox.
		/// </summary>
		[Description("Caption of the floating license checkbox.")]
		[Category("6. QLM License Properties - On Premise Floating Licenses")]
		[DefaultValue(typeof(string), "Floating License")]
		public string QlmFloatingLicenseCheckBoxCaption
		{
			get
			{
				return(floatingLicenseCheckBoxCaption);
			}
			set
			{
				floatingLicenseCheckBoxCaption = value;
				// As with the checkbox state, the caption is stored even before the welcome page
				// exists.
				if (welcomePage != null)
				{
					welcomePage.checkLicenseOptions.Text = value;
				}
			}
		}

		/// <summary>
		/// Visibility of the floating license checkbox.
		/// </summary>
		[Description("Visibility of the floating license checkbox.")]
		[Category("6. QLM License Properties - On Premise Floating Licenses")]
		[DefaultValue(typeof(bool), "false")]
		public bool QlmFloatingLicenseCheckBoxVisible
		{
			get
			{
				return(floatingLicenseCheckBoxVisible);
			}
			set
			{
				floatingLicenseCheckBoxVisible = value;
				// The visibility flag is stored even if no welcome page exists to apply it to.
				if (welcomePage != null)
				{
 					welcomePage.checkLicenseOptions.Visible = value;
				}
			}
		}


		/// <summary>
		/// Logo of the wizard control (90x60)
		/// </summary>
		[Description("Logo of the wizard control (90x60)")]
		[Category("2. QLM License Wizard - Image Properties")]
		[DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.logo_90x60_gray_blue")]
		public Image QlmWizardLogo
		{
			get
			{
				return(wizardLogo);
			}
			set
			{
				try
				{
					// The field keeps the value passed in, even null, while the picture falls back
					// to the built-in logo; so the getter can return null while a logo is still
					// displayed.
					wizardLogo = value;
					if ((value != null))
					{
						this.pictureBoxLogo.Image = value;
					}
					else
					{
						pictureBoxLogo.Image = QlmControlResourceBitmaps.logo_90x60_gray_blue;
					}
					// The logo is re-centred after every change, since a new image can change its
					// size.
					CenterControl.CenterHorizontally(this);
				}
				catch (ObjectDisposedException exc)
				{
					// Errors are only reported in debug builds; in release, a failed assignment
					// leaves the earlier image and the setter still returns normally.
					System.Diagnostics.Debug.Fail(exc.ToString());
				}
				catch (Exception exc)
				{
					System.Diagnostics.Debug.Fail(exc.ToString());
				}
				return;
			}
		}

		/// <summary>
		/// Image displayed next to the welcome page title (32x32)
		/// </summary>
		[Description("Image displayed next to the welcome page title (32x32)")]
		[Category("2. QLM License Wizard - Image Properties")]
		[DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.qlm_logo_blue")]
		public Image QlmWelcomePageTitleImage
		{
			get
			{
				if (welcomePage != null)
				{
					return(welcomePage.pictureTitle.Image);
				}
				return(null);
			}
			set
			{
				try
				{
					if (welcomePage != null)
					{
						// Null puts back the built-in title image instead of clearing it, so the
						// getter never returns null once the welcome page exists.
						welcomePage.pictureTitle.Image = (value == null? QlmControlResourceBitmaps.qlm_logo_blue : value);
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Image displayed in the Activate button on the welcome page (48x48)
		/// </summary>
		[Description("Image displayed in the Activate button on the welcome page (48x48)")]
		[Category("2. QLM License Wizard - Image Properties")]
		[DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.activate_48x48_blue")]
		public Image QlmWelcomePageActivateImage
		{
			get
			{
				if (welcomePage != null)
				{
					return(welcomePage.btnActivate.Image);
				}
				return(null);
			}
			set
			{
				try
				{
					if (welcomePage != null)
					{
						// Null restores the built-in Activate image.
						welcomePage.btnActivate.Image = value == null? QlmControlResourceBitmaps.activate_48x48_blue : value;
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Image displayed in the Deactivate button on the welcome page (48x48)
		/// </summary>
		[Description("Image displayed in the Deactivate button on the welcome page (48x48)")]
		[Category("2. QLM License Wizard - Image Properties")]
		[DefaultValue(typeof(Image), "QlmControls.QlmControlResourceBitmaps.deactivate_48x48_blue")]
		public Image QlmWelcomePageDeactivateImage
		{
			get
			{
				if (welcomePage != null)
				{
					return(welcomePage.btnDeactivate.Image);
				}
				return(null);
			}
			set
			{
				try
				{
					if (welcomePage != null)
					{
						// Null restores the built-in Deactivate image.
						welcomePage.btnDeactivate.Image = value == null? QlmControlResourceBitmaps.deactivate_48x48_blue : value;
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Image displayed next to the product name (32x32)
		/// </summary>
		[Description("Image displayed next to the product name (32x32)")]
		[Category("2. QLM License Wizard - Image Properties")]
		[DefaultValue(typeof(Image), "QlmControlResources.activate_32x32_orange")]
		[Browsable(false)]
		public Image QlmProductImage
		{
			get
			{
				return(GetProductImage());
			}
			// The image is stored and read through the SetProductImage and GetProductImage helpers
			// rather than a field.
			set
			{
				SetProductImage(value);
				return;
			}
		}

		#endregion
		}
}
