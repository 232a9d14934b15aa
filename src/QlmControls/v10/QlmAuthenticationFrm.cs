/*
 * Shows a borderless modal dialog in which the user proves ownership of an email address before
 * license activation. The user can ask the license server for a code, sign in with credentials
 * through the wizard control, or sign in with Google, Facebook or Azure AD. The host fills the
 * provider settings through the properties and then shows the form. Load hides each button whose
 * provider settings are empty or whose activation method is not allowed, then shrinks the form by
 * the hidden rows. The external sign-ins compare the signed-in email with the expected one,
 * ignoring case, and exchange the access token for an authorization code in AccountAuthentication.
 * Results return through Verified, AuthorizationCode, AuthProvider, AccessToken, LastStatus and
 * the DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using QlmControls;
using QlmLicenseLib;
using QlmAuthentication.Google;
using QlmAuthentication.Facebook;
using QlmAuthentication.Azure;

namespace QlmControls.v10
{
    /// <summary>
    /// Form to authenticate a user based on the configuration settings.
    /// </summary>
    public class QlmAuthenticationFrm : wizardPopupForm
    {
        /// <summary>
        /// Load reads this field: when it is null or empty the Google button is hidden, so it has
        /// to be set before the form is shown.
        /// </summary>
        private string googleClientID = null;
        /// <summary>
        /// Handed unchanged to GoogleAuth.Authenticate together with the client ID and endpoint.
        /// </summary>
        private System.Security.SecureString googleClientSecret = null;
        private string googleAuthorizationEndpoint = null;
        /// <summary>
        /// Load reads this field: when it is null or empty the Facebook button is hidden.
        /// </summary>
        private string facebookAppId = null;
        private System.Security.SecureString facebookAppSecret = null;
        /// <summary>
        /// Passed as the redirect argument to the Facebook authenticator.
        /// </summary>
        private string facebookOAuthRedirectUri = null;
        /// <summary>
        /// Load reads this field: when it is null or empty the Azure button is hidden. It is passed
        /// to the AzureAuth constructor together with azureTenant.
        /// </summary>
        private string azureClientID = null;
        private string azureTenant = null;
        /// <summary>
        /// Written directly by the Azure handler and through Verified by the other handlers.
        /// ResetStatus never clears it.
        /// </summary>
        private bool verified = false;
        private string email;
        private string machineID;
        /// <summary>
        /// Holds the code typed into the code dialog or returned by the server in
        /// AccountAuthentication. ResetStatus sets it to an empty string, not null.
        /// </summary>
        private string authorizationCode = null;
        private string webServiceUrl;
        private QlmLicense license;
        /// <summary>
        /// Must be set before AccountAuthentication runs, because that method sends it to the
        /// server with the access token.
        /// </summary>
        private EAuthProvider authProvider;
        private string accessToken;
        /// <summary>
        /// Holds the text of the last error or server message, so callers can read why the dialog
        /// ended as it did.
        /// </summary>
        private string lastStatus;
        /// <summary>
        /// Shared by all instances and passed as the permissions argument of the Facebook sign-in.
        /// </summary>
        public static string ExtendedPermissions = StringTable.GetString2(92084);
        private QlmWizardControl wizardControl1;

        private System.ComponentModel.IContainer components;
        private QlmButton btnCancelLogin;
        private QlmButton btnOk;
        internal System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label lblEmail1;
        private QlmButton btnCloseLogin;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        internal System.Windows.Forms.Panel contentPanel;
        private QlmButton btnGoogleAuth;
        private QlmButton btnBasicAuth;
        private QlmButton btnFacebookAuth;
        private QlmButton btnAzureAuth;
        private QlmButton btnQlmAuth;
        /// <summary>
        /// The wizard control supplies theme values, button images, the allowed activation methods
        /// and the credential login. The URL, email and machine ID are sent on every server request
        /// this form makes.
        /// </summary>
        public QlmAuthenticationFrm(QlmWizardControl wizardControl, QlmLicense license, string webServiceUrl, string email, string machineID)
        {
            // Must run first, because the labels and buttons used below are only created inside
            // InitializeComponent.
            InitializeComponent();

            this.wizardControl1 = wizardControl;
            this.webServiceUrl = webServiceUrl;
            this.email = email;
            this.machineID = machineID;
            this.license = license;

            lblEmail1.Text = QlmControlResources.AuthenticationHeader;
            titleLabel.Text = QlmControlResources.AuthenticationPrompt;
            btnOk.Text = QlmControlResources.OkText;
            btnCancelLogin.Text = QlmControlResources.CancelText;

            // Hands the header panel, footer panel, content panel and header label to the base
            // popup form. The second argument is passed as null.
            InitControls(panel6, null, panel1, contentPanel, lblEmail1);

            // The code and credential buttons get their images from the wizard control at
            // construction time, aligned to the right and stretched with an 8-pixel gap to the
            // text.
            btnQlmAuth.Image = wizardControl.QlmAuthSendCodeImage;
            btnQlmAuth.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnQlmAuth.ImageStretch = true;
            btnQlmAuth.IconTextGap = 8;
            btnBasicAuth.Image = wizardControl.QlmAuthUserPasswordImage;
            btnQlmAuth.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnBasicAuth.ImageStretch = true;
            btnBasicAuth.IconTextGap = 8;
        }

        /// <summary>
        /// Called at the start of every provider click so stale results from an earlier attempt are
        /// not returned. Verified, AuthProvider and AccessToken keep whatever they held before.
        /// </summary>
        private void ResetStatus()
        {
            lastStatus = string.Empty;
            authorizationCode = string.Empty;
        }

        private void EvaluateButtonState()
        {
        }

        /// <summary>
        /// Asks the license server to send an authorization code, then opens a second dialog in
        /// which the user enters it. The form stays open if the user cancels that dialog or if the
        /// server reply fails to parse.
        /// </summary>
        private void btnQlmAuth_Click(object sender, EventArgs e)
        {
            string status;
            ILicenseInfo userLicense;
            string message;
            try
            {
                // The button stays disabled while the synchronous server request runs, and the
                // finally block turns it back on.
                btnQlmAuth.Enabled = false;
                ResetStatus();
                // The empty third argument is sent as given. The reply is returned in status and
                // must go through ParseResults before it can be used.
                license.RequestAuthorizationCodeForActivation(webServiceUrl, email, "", machineID, out status);
                userLicense = new LicenseInfo();
                message = string.Empty;
                // On success, message holds the server text that the code dialog displays. On
                // failure it holds the error shown in the else branch.
                if (license.ParseResults(status, ref userLicense, ref message))
                {
                    QlmAuthorizationCodeFrm authorizationCodeFrm = new QlmAuthorizationCodeFrm(message);
                    // Passes the wizard's whole theme to the code dialog. The last three values
                    // are wrapped as nullable because the method takes them in that form.
                    authorizationCodeFrm.InitSettings(wizardControl1.QlmFormBackColor, wizardControl1.QlmFormHeaderBackColor, wizardControl1.QlmFormHeaderForeColor, wizardControl1.QlmFormLeftPanelColor, wizardControl1.QlmFormFooterColor, wizardControl1.QlmForeColorControls, wizardControl1.QlmForeColorText,
                        wizardControl1.QlmForeColorResult, wizardControl1.QlmBackColorButtons, wizardControl1.QlmForeColorButtons, wizardControl1.QlmHoverBackColorButtons, wizardControl1.QlmHoverForeColorButtons, wizardControl1.QlmHoverColor,
                        wizardControl1.QlmBackColorText, wizardControl1.QlmBorderColorText, wizardControl1.QlmFontButtons, wizardControl1.QlmFontLabels, wizardControl1.QlmFontText,
                        new Color?(wizardControl1.QlmBorderColorButtons), new int?(wizardControl1.QlmButtonBorderRadius), new int?(wizardControl1.QlmTextFieldBorderRadius));
                    if (authorizationCodeFrm.ShowDialog(this) == DialogResult.OK)
                    {
                        authorizationCode = authorizationCodeFrm.AuthorizationCode;
                        authProvider = EAuthProvider.Qlm;
                        // Verified is true only when a non-empty code was entered. An OK with an
                        // empty code still closes this form with OK but leaves Verified false.
                        Verified = !string.IsNullOrEmpty(authorizationCode);
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                else
                {
                    MessageBox.Show(this, message, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                lastStatus = ex.Message;
                MessageBox.Show(this, ex.Message, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The form may already be disposed when this runs, so the button is only touched
                // while the form is alive.
                if (!IsDisposed) btnQlmAuth.Enabled = true;
            }
        }

        /// <summary>
        /// Delegates the credential check to the wizard control. Unlike the other providers, it
        /// closes the dialog on failure too, returning Cancel; only an exception keeps the form
        /// open.
        /// </summary>
        private void btnBasicAuth_Click(object sender, EventArgs e)
        {
            try
            {
                btnBasicAuth.Enabled = false;
                ResetStatus();
                // Both the email and the machine ID from the constructor are handed to the
                // wizard's credential activation.
                if (wizardControl1.ActivateWithCredentials(email, machineID))
                {
                    Verified = true;
                    DialogResult = DialogResult.OK;
                    authProvider = EAuthProvider.QlmBasicAuthentication;
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
                Close();
            }
            catch (Exception ex)
            {
                lastStatus = ex.Message;
                MessageBox.Show(this, ex.Message, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (!IsDisposed) btnBasicAuth.Enabled = true;
            }
        }

        /// <summary>
        /// Runs the Google sign-in asynchronously. The UI stays responsive while the browser flow
        /// completes, so the user can still click other buttons during the await.
        /// </summary>
        private async void btnGoogleAuth_Click(object sender, EventArgs e)
        {
            try
            {
                ResetStatus();
                GoogleResponse googleResponse = await GoogleAuth.Authenticate(GoogleClientID, GoogleClientSecret, GoogleAuthorizationEndpoint);
                if (googleResponse.email_verified)
                {
                    Verified = string.Compare(email, googleResponse.email, true) == 0;
                    accessToken = googleResponse.access_token;
                    authProvider = EAuthProvider.Google;
                }
                if (Verified)
                {
                    // Exchanges the Google access token for an authorization code. If the server
                    // rejects it, an error box appears, but the dialog still closes with OK and
                    // AuthorizationCode stays empty.
                    AccountAuthentication();
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    lastStatus = QlmControlResources.LocalizedText008;
                    MessageBox.Show(this, QlmControlResources.LocalizedText008, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                lastStatus = ex.Message;
                // When GoogleAuth.outputResult has collected any text, it is appended to the
                // exception message so the error box shows both.
                if (GoogleAuth.outputResult.Length > 0)
                {
                    lastStatus += GoogleAuth.outputResult.ToString();
                }
                MessageBox.Show(this, lastStatus, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same pattern as the Google handler, with a null response treated as no
        /// sign-in. On an address mismatch the Facebook session is logged out before the error is
        /// shown.
        /// </summary>
        private async void btnFacebookAuth_Click(object sender, EventArgs e)
        {
            try
            {
                ResetStatus();
                // Only the app ID, the shared permissions string and the redirect address are
                // passed. The stored app secret is not part of this call.
                FacebookResponse facebookResponse = await QlmControls.Authentication.FacebookAuthenticatorFrm.AuthenticateAsync(FacebookAppId, ExtendedPermissions, facebookOAuthRedirectUri);
                if (facebookResponse != null)
                {
                    // The email comparison ignores case, as in the Google handler.
                    Verified = string.Compare(email, facebookResponse.Mail, true) == 0;
                }

                if (Verified)
                {
                    // The provider and token are assigned before AccountAuthentication, which
                    // sends both to the server.
                    authProvider = EAuthProvider.Facebook;
                    this.accessToken = facebookResponse.AccessToken;
                    AccountAuthentication();
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    lastStatus = QlmControlResources.LocalizedText008;
                    // The logout task is discarded rather than awaited, so the error box appears
                    // without waiting for the logout to finish.
                    _ = QlmControls.Authentication.FacebookAuthenticatorFrm.Logout();
                    MessageBox.Show(this, QlmControlResources.LocalizedText008, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                lastStatus = ex.Message;
                MessageBox.Show(this, lastStatus, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

       /// <summary>
       /// Signs in through AzureAD with the client ID and tenant. The signed-in username must equal
       /// the expected email, ignoring case. A failure shows an error and then awaits the Azure
       /// logout.
       /// </summary>
       private async void btnAzureAuth_Click(object sender, EventArgs e)
        {
           try
           {
               ResetStatus();
               AzureAuth azureAuth = new AzureAuth(this.AzureClientID, this.AzureTenant);
               AzureResponse azureResponse;
               // A null response skips the email check entirely and falls through to the failure
               // branch below.
               if ((azureResponse = await azureAuth.Authenticate()) != null)
               {
                   if (string.Compare(azureResponse.Username,this.email,true) == 0)
                   {
                       this.authProvider = EAuthProvider.AzureAD;
                       this.accessToken = azureResponse.AccessToken;
                       this.verified = true;
                       AccountAuthentication();
                   }
               }
               if (!this.Verified)
               {
                   this.lastStatus = QlmControlResources.LocalizedText008;
                   MessageBox.Show(this, QlmControlResources.LocalizedText008, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   // The logout runs only after the user dismisses the error box, because
                   // MessageBox.Show blocks until then.
                   await azureAuth.Logout();
               }
               else
               {
                   DialogResult = System.Windows.Forms.DialogResult.OK;
                   Close();
                   return;
               }
           }
           catch (Exception ex)
           {
               this.lastStatus = ex.Message;
               MessageBox.Show(this, ex.Message, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
           }
        }

        /// <summary>
        /// Cancel and the header close button do the same thing: they return Cancel without
        /// changing Verified or the codes.
        /// </summary>
        private void btnCancelLogin_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void btnCloseLogin_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns OK without running any check, so callers must read Verified instead of relying
        /// on the result alone.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnTwitterAuth_EnabledChanged(bool enable)
        {
        }

        private void btnLinkedInAuth_EnabledChanged(bool enable)
        {
        }

        /// <summary>
        /// Sends the provider and access token to the license server and stores the authorization
        /// code from the parsed reply. authProvider and accessToken must already be set when it is
        /// called.
        /// </summary>
        private void AccountAuthentication()
        {
            string status;
            ILicenseInfo userLicense;
            string message;
            license.RequestAuthorizationCodeForActivationEx(webServiceUrl, email, "", machineID, authProvider, accessToken, out status);
            userLicense = new LicenseInfo();
            message = string.Empty;
            // ParseResults fills userLicense and message. Only on success is the code taken from
            // userLicense.
            if (license.ParseResults(status, ref userLicense, ref message))
            {
                authorizationCode = userLicense.AuthorizationCode;
            }
            else
            {
                MessageBox.Show(this, message, QlmControlResources.LocalizedText070, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs on both paths, so LastStatus ends up holding either the server's success text
            // or its error.
            lastStatus = message;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color ForeColorControls
        {
            // Only the title label takes this colour. The header label and the buttons are styled
            // elsewhere.
            set { titleLabel.ForeColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color ForeColorText
        {
            // The form has no text input, so this value is accepted and ignored.
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color BackColorButtons
        {
            // Both the normal and active colours are set, so a button looks the same at rest and
            // while pressed. The header close button is included here.
            set { btnOk.Activecolor = btnOk.Normalcolor = value;
                  btnCancelLogin.Activecolor = btnCancelLogin.Normalcolor = value;
                  btnCloseLogin.Activecolor = btnCloseLogin.Normalcolor = value;
                  btnGoogleAuth.Activecolor = btnGoogleAuth.Normalcolor = value;
                  btnBasicAuth.Activecolor = btnBasicAuth.Normalcolor = value;
                  btnFacebookAuth.Activecolor = btnFacebookAuth.Normalcolor = value;
                  btnAzureAuth.Activecolor = btnAzureAuth.Normalcolor = value;
                  btnQlmAuth.Activecolor = btnQlmAuth.Normalcolor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color FormBackColor
        {
            // The close button's border is set to the form background colour, so its border blends
            // into the form.
            set { BackColor = value;
                  btnCloseLogin.BorderColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color BackColorText
        {
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color BorderColorText
        {
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color BorderColorButtons
        {
            // Sets the popup border from the base form as well as the border of each button except
            // the close button.
            set { PopupBorderColor = value;
                  btnOk.BorderColor = value;
                  btnCancelLogin.BorderColor = value;
                  btnGoogleAuth.BorderColor = value;
                  btnBasicAuth.BorderColor = value;
                  btnFacebookAuth.BorderColor = value;
                  btnAzureAuth.BorderColor = value;
                  btnQlmAuth.BorderColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int ButtonBorderRadius
        {
            // The OK and Cancel buttons pass 20 as the third argument and the provider buttons
            // pass 40.
            set { SetButtonBorderRadius(btnOk, value, 20);
                  SetButtonBorderRadius(btnCancelLogin, value, 20);
                  SetButtonBorderRadius(btnGoogleAuth, value, 40);
                  SetButtonBorderRadius(btnBasicAuth, value, 40);
                  SetButtonBorderRadius(btnFacebookAuth, value, 40);
                  SetButtonBorderRadius(btnAzureAuth, value, 40);
                  SetButtonBorderRadius(btnQlmAuth, value, 40);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color ForeColorButtons
        {
            // The close button is included here, unlike in the hover and font setters below.
            set { btnOk.Textcolor = value;
                  btnCancelLogin.Textcolor = value;
                  btnCloseLogin.Textcolor = value;
                  btnGoogleAuth.Textcolor = value;
                  btnBasicAuth.Textcolor = value;
                  btnFacebookAuth.Textcolor = value;
                  btnAzureAuth.Textcolor = value;
                  btnQlmAuth.Textcolor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color HoverBackColorButtons
        {
            // Writes the same OnHovercolor property as HoverColor further down, so whichever
            // setter runs last decides the hover background.
            set { btnOk.OnHovercolor = value;
                  btnCancelLogin.OnHovercolor = value;
                  btnGoogleAuth.OnHovercolor = value;
                  btnBasicAuth.OnHovercolor = value;
                  btnFacebookAuth.OnHovercolor = value;
                  btnAzureAuth.OnHovercolor = value;
                  btnQlmAuth.OnHovercolor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color HoverForeColorButtons
        {
            // The close button is not included and keeps its own hover text colour.
            set { btnOk.OnHoverTextColor = value;
                  btnCancelLogin.OnHoverTextColor = value;
                  btnGoogleAuth.OnHoverTextColor = value;
                  btnBasicAuth.OnHoverTextColor = value;
                  btnFacebookAuth.OnHoverTextColor = value;
                  btnAzureAuth.OnHoverTextColor = value;
                  btnQlmAuth.OnHoverTextColor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Color HoverColor
        {
            set { btnOk.OnHovercolor = value;
                  btnCancelLogin.OnHovercolor = value;
                  btnGoogleAuth.OnHovercolor = value;
                  btnBasicAuth.OnHovercolor = value;
                  btnFacebookAuth.OnHovercolor = value;
                  btnAzureAuth.OnHovercolor = value;
                  btnQlmAuth.OnHovercolor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Font ButtonsFont
        {
            // The close button is not included. The header label's font is also left as it is.
            set { btnOk.Font = value;
                  btnCancelLogin.Font = value;
                  btnGoogleAuth.Font = value;
                  btnBasicAuth.Font = value;
                  btnFacebookAuth.Font = value;
                  btnAzureAuth.Font = value;
                  btnQlmAuth.Font = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Font LabelsFont
        {
            // Only the title label changes; the header label keeps its 12-point font from
            // InitializeComponent.
            set { titleLabel.Font = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Font TextFont
        {
            set { }
        }

        /// <summary>
        /// Hidden from designer serialization, like the other settings here, so the designer never
        /// writes these values into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string GoogleClientID
        {
            get
            {
                return googleClientID;
            }
            set
            {
                googleClientID = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SecureString GoogleClientSecret
        {
            get
            {
                return googleClientSecret;
            }
            set
            {
                googleClientSecret = value;
            }
        }

        /// <summary>
        /// Passed as the third argument of GoogleAuth.Authenticate.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string GoogleAuthorizationEndpoint
        {
            get
            {
                return googleAuthorizationEndpoint;
            }
            set
            {
                googleAuthorizationEndpoint = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FacebookAppId
        {
            set
            {
                facebookAppId = value;
            }
            get
            {
                return facebookAppId;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SecureString FacebookAppSecret
        {
            set
            {
                facebookAppSecret = value;
            }
            get
            {
                return facebookAppSecret;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FacebookOAuthRedirectUri
        {
            set
            {
                facebookOAuthRedirectUri = value;
            }
            get
            {
                return facebookOAuthRedirectUri;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AzureClientID
        {
            set
            {
                azureClientID = value;
            }
            get
            {
                return azureClientID;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AzureTenant
        {
            set
            {
                azureTenant = value;
            }
            get
            {
                return azureTenant;
            }
        }

        /// <summary>
        /// Returns true if the authentication passed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Verified
        {
            // Set by a provider handler after the email check passes, and for the code flow only
            // when a non-empty code was entered.
            get
            {
                return verified;
            }
            set
            {
                verified = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AuthorizationCode
        {
            // Null until the first provider click, and an empty string after ResetStatus until a
            // code arrives.
            get
            {
                return authorizationCode;

            }
            set
            {
                authorizationCode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EAuthProvider AuthProvider
        {
            // Identifies which flow produced the result and is the provider value
            // AccountAuthentication sends to the server.
            get
            {
                return authProvider;
            }
            set
            {
                authProvider = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessToken
        {
            // Filled only by the Google, Facebook and Azure flows. The code and credential flows
            // leave it as it was.
            get
            {
                return accessToken;
            }
            set
            {
                accessToken = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LastStatus
        {
            // After a failed attempt this holds the error text shown to the user. For the Google
            // flow it can also include the collected diagnostic output.
            get
            {
                return lastStatus;
            }
            set
            {
                lastStatus = value;
            }
        }

        /// <summary>
        /// Hides the buttons whose providers are not configured or not allowed. Because each button
        /// row is 50 pixels tall, the form shrinks by 50 per hidden button.
        /// </summary>
        private void QlmAuthenticationFrm_Load(object sender, EventArgs e)
        {
            // adjust visible buttons
            int buttonHeight = 50;
            // Each hidden button adds one row height. For example, with no Google or Facebook ID
            // set and both activation flags allowed, totalHeight becomes 100 and the form loses
            // 100 pixels.
            int totalHeight = 0;

            if (string.IsNullOrEmpty(googleClientID))
            {
                btnGoogleAuth.Visible = false;
                totalHeight += buttonHeight;
            }

            if (string.IsNullOrEmpty(facebookAppId))
            {
                btnFacebookAuth.Visible = false;
                totalHeight += buttonHeight;
            }

            if (string.IsNullOrEmpty(azureClientID))
            {
                btnAzureAuth.Visible = false;
                totalHeight += buttonHeight;
            }

            // The bit with value 4 in the wizard's allowed methods controls the credential button,
            // and the bit with value 2 controls the code button.
            if ((wizardControl1.QlmAllowedActivationMethods & 4) != 4)
            {
                btnBasicAuth.Visible = false;
                totalHeight += buttonHeight;
            }

            if ((wizardControl1.QlmAllowedActivationMethods & 2) != 2)
            {
                btnQlmAuth.Visible = false;
                totalHeight += buttonHeight;
            }

            // Shrinking the form works because the table auto-sizes and the footer is docked to
            // the bottom, so the remaining rows close up.
            Height = Height - totalHeight;

        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The base class then disposes the
            // controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 501 by 388 borderless form: a 38-pixel header docked top, a 38-pixel footer
        /// docked bottom, and a 312-pixel content panel filling the middle. The content panel holds
        /// a three-column table whose title spans all columns, with the provider buttons in the
        /// middle column from row 2 to row 6. The form is centred on its parent, and Load is wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(QlmAuthenticationFrm));
            btnOk = new QlmButton();
            btnCancelLogin = new QlmButton();
            titleLabel = new Label();
            lblEmail1 = new Label();
            btnCloseLogin = new QlmButton();
            panel6 = new Panel();
            panel1 = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            btnQlmAuth = new QlmButton();
            btnAzureAuth = new QlmButton();
            btnFacebookAuth = new QlmButton();
            btnGoogleAuth = new QlmButton();
            btnBasicAuth = new QlmButton();
            contentPanel = new Panel();
            ((ISupportInitialize)btnOk).BeginInit();
            ((ISupportInitialize)btnCancelLogin).BeginInit();
            ((ISupportInitialize)btnCloseLogin).BeginInit();
            panel6.SuspendLayout();
            panel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.TabStop = false;
            btnOk.Normalcolor = System.Drawing.Color.White;
            btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOk.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            btnOk.BackColor = System.Drawing.Color.White;
            btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnOk.BorderColor = System.Drawing.Color.Silver;
            btnOk.BorderRadius = 20;
            btnOk.Text = StringTable.GetString2(86630);
            btnOk.Cursor = Cursors.Hand;
            btnOk.FocusBorderColor = System.Drawing.Color.Silver;
            btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOk.Font = new System.Drawing.Font(StringTable.GetString2(86617), 11F);
            btnOk.ForeColor = System.Drawing.Color.Black;
            btnOk.GlowColor = System.Drawing.Color.Transparent;
            btnOk.Image = null;
            btnOk.Iconimage_Selected = null;
            btnOk.Iconimage_Selected = null;
            btnOk.DisabledImage = null;
            btnOk.ImageOffsetX = 0;
            btnOk.ImageOffsetY = 0;
            btnOk.IconVisible = true;
            btnOk.GradientAngle = 0D;
            btnOk.UseGradient = true;
            btnOk.GradientMidPoint = 50D;
            btnOk.Iconimage_Selected = null;
            btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOk.ImeMode = System.Windows.Forms.ImeMode.Off;
            btnOk.IsToggle = false;
            btnOk.Location = new System.Drawing.Point(292, 5);
            btnOk.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            btnOk.Name = StringTable.GetString2(92443);
            btnOk.Activecolor = System.Drawing.Color.White;
            btnOk.OnHovercolor = System.Drawing.Color.LightGray;
            btnOk.OnHoverTextColor = System.Drawing.Color.Black;
            btnOk.ShowShadow = false;
            btnOk.Size = new System.Drawing.Size(94, 28);
            btnOk.SizeMode = PictureBoxSizeMode.Normal;
            btnOk.TabIndex = 0;
            btnOk.Text = StringTable.GetString2(86630);
            btnOk.Textcolor = System.Drawing.Color.Black;
            btnOk.TextFont = new System.Drawing.Font(StringTable.GetString2(86617), 11F);
            btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnOk.UseVisualStyleBackColor = false;
            btnOk.ImageMargin = 0;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancelLogin
            // 
            btnCancelLogin.TabStop = false;
            btnCancelLogin.Normalcolor = System.Drawing.Color.White;
            btnCancelLogin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancelLogin.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            btnCancelLogin.BackColor = System.Drawing.Color.White;
            btnCancelLogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnCancelLogin.BorderColor = System.Drawing.Color.Silver;
            btnCancelLogin.BorderRadius = 20;
            btnCancelLogin.Text = StringTable.GetString2(86639);
            btnCancelLogin.Cursor = Cursors.Hand;
            btnCancelLogin.FocusBorderColor = System.Drawing.Color.Silver;
            btnCancelLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancelLogin.Font = new System.Drawing.Font(StringTable.GetString2(86617), 11F);
            btnCancelLogin.ForeColor = System.Drawing.Color.Black;
            btnCancelLogin.GlowColor = System.Drawing.Color.Transparent;
            btnCancelLogin.Image = null;
            btnCancelLogin.Iconimage_Selected = null;
            btnCancelLogin.Iconimage_Selected = null;
            btnCancelLogin.DisabledImage = null;
            btnCancelLogin.ImageOffsetX = 0;
            btnCancelLogin.ImageOffsetY = 0;
            btnCancelLogin.IconVisible = true;
            btnCancelLogin.GradientAngle = 0D;
            btnCancelLogin.UseGradient = true;
            btnCancelLogin.GradientMidPoint = 50D;
            btnCancelLogin.Iconimage_Selected = null;
            btnCancelLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancelLogin.ImeMode = System.Windows.Forms.ImeMode.Off;
            btnCancelLogin.IsToggle = false;
            btnCancelLogin.Location = new System.Drawing.Point(394, 5);
            btnCancelLogin.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            btnCancelLogin.Name = StringTable.GetString2(86645);
            btnCancelLogin.Activecolor = System.Drawing.Color.White;
            btnCancelLogin.OnHovercolor = System.Drawing.Color.LightGray;
            btnCancelLogin.OnHoverTextColor = System.Drawing.Color.Black;
            btnCancelLogin.ShowShadow = false;
            btnCancelLogin.Size = new System.Drawing.Size(94, 28);
            btnCancelLogin.SizeMode = PictureBoxSizeMode.Normal;
            btnCancelLogin.TabIndex = 1;
            btnCancelLogin.Text = StringTable.GetString2(86639);
            btnCancelLogin.Textcolor = System.Drawing.Color.Black;
            btnCancelLogin.TextFont = new System.Drawing.Font(StringTable.GetString2(86617), 11F);
            btnCancelLogin.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnCancelLogin.UseVisualStyleBackColor = false;
            btnCancelLogin.ImageMargin = 0;
            btnCancelLogin.Click += new EventHandler(btnCancelLogin_Click);
            // 
            // titleLabel
            // 
            titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            titleLabel.AutoSize = true;
            titleLabel.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.SetColumnSpan(titleLabel, 3);
            titleLabel.Font = new System.Drawing.Font(StringTable.GetString2(86617), 11F);
            titleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            titleLabel.Location = new System.Drawing.Point(3, 2);
            titleLabel.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            titleLabel.Name = StringTable.GetString2(92757);
            titleLabel.Size = new System.Drawing.Size(495, 18);
            titleLabel.TabIndex = 1;
            titleLabel.Text = StringTable.GetString2(92731);
            // 
            // lblEmail1
            // 
            lblEmail1.AutoSize = true;
            lblEmail1.BackColor = System.Drawing.Color.Transparent;
            lblEmail1.Font = new System.Drawing.Font(StringTable.GetString2(86617), 12F);
            lblEmail1.ForeColor = System.Drawing.Color.Black;
            lblEmail1.Location = new System.Drawing.Point(6, 9);
            lblEmail1.Name = StringTable.GetString2(93170);
            lblEmail1.Size = new System.Drawing.Size(138, 19);
            lblEmail1.TabIndex = 58;
            lblEmail1.Text = StringTable.GetString2(93130);
            // 
            // btnCloseLogin
            // 
            btnCloseLogin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCloseLogin.BackColor = System.Drawing.Color.Transparent;
            btnCloseLogin.BackgroundImage = QlmControlResources.CloseImage;
            btnCloseLogin.Iconimage_Selected = null;
            btnCloseLogin.Location = new System.Drawing.Point(469, 4);
            btnCloseLogin.Name = StringTable.GetString2(92993);
            btnCloseLogin.Size = new System.Drawing.Size(32, 32);
            btnCloseLogin.SizeMode = PictureBoxSizeMode.Zoom;
            btnCloseLogin.TabIndex = 75;
            btnCloseLogin.TabStop = false;
            btnCloseLogin.ImageMargin = 10;
            btnCloseLogin.Click += new EventHandler(btnCloseLogin_Click);
            // 
            // panel6
            // 
            panel6.BackColor = System.Drawing.Color.WhiteSmoke;
            panel6.Controls.Add(btnCloseLogin);
            panel6.Controls.Add(lblEmail1);
            panel6.Dock = DockStyle.Top;
            panel6.Location = new System.Drawing.Point(0, 0);
            panel6.Name = StringTable.GetString2(86529);
            panel6.Size = new System.Drawing.Size(501, 38);
            panel6.TabIndex = 76;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            panel1.Controls.Add(btnOk);
            panel1.Controls.Add(btnCancelLogin);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 350);
            panel1.Name = StringTable.GetString2(92545);
            panel1.Size = new System.Drawing.Size(501, 38);
            panel1.TabIndex = 78;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.51351F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 72.97298F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.51351F));
            tableLayoutPanel1.Controls.Add(btnQlmAuth, 1, 2);
            tableLayoutPanel1.Controls.Add(btnAzureAuth, 1, 6);
            tableLayoutPanel1.Controls.Add(btnFacebookAuth, 1, 5);
            tableLayoutPanel1.Controls.Add(btnGoogleAuth, 1, 4);
            tableLayoutPanel1.Controls.Add(titleLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(btnBasicAuth, 1, 3);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Font = new System.Drawing.Font(StringTable.GetString2(86617), 12F);
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = StringTable.GetString2(92787);
            tableLayoutPanel1.RowCount = 7;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 47F));
            tableLayoutPanel1.Size = new System.Drawing.Size(501, 312);
            tableLayoutPanel1.TabIndex = 80;
            // 
            // btnQlmAuth
            // 
            btnQlmAuth.BorderRadius = 45;
            btnQlmAuth.Dock = System.Windows.Forms.DockStyle.Fill;
            btnQlmAuth.BackgroundImage = QlmControlResources.QlmAuthImage;
            btnQlmAuth.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnQlmAuth.Location = new System.Drawing.Point(70, 35);
            btnQlmAuth.Name = StringTable.GetString2(86609);
            btnQlmAuth.Size = new System.Drawing.Size(359, 50);
            btnQlmAuth.TabIndex = 27;
            btnQlmAuth.Text = StringTable.GetString2(86605);
            btnQlmAuth.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnQlmAuth.UseVisualStyleBackColor = true;
            btnQlmAuth.Click += new EventHandler(btnQlmAuth_Click);
            // 
            // btnAzureAuth
            // 
            btnAzureAuth.BorderRadius = 45;
            btnAzureAuth.Dock = System.Windows.Forms.DockStyle.Fill;
            btnAzureAuth.BackgroundImage = QlmControlResources.AzureAuthImage;
            btnAzureAuth.Location = new System.Drawing.Point(70, 259);
            btnAzureAuth.Name = StringTable.GetString2(86699);
            btnAzureAuth.Size = new System.Drawing.Size(359, 50);
            btnAzureAuth.TabIndex = 25;
            btnAzureAuth.UseVisualStyleBackColor = true;
            btnAzureAuth.Click += new EventHandler(btnAzureAuth_Click);
            // 
            // btnFacebookAuth
            // 
            btnFacebookAuth.BorderRadius = 45;
            btnFacebookAuth.Dock = System.Windows.Forms.DockStyle.Fill;
            btnFacebookAuth.BackgroundImage = QlmControlResources.FacebookAuthImage;
            btnFacebookAuth.Location = new System.Drawing.Point(70, 203);
            btnFacebookAuth.Name = StringTable.GetString2(86981);
            btnFacebookAuth.Size = new System.Drawing.Size(359, 50);
            btnFacebookAuth.TabIndex = 24;
            btnFacebookAuth.UseVisualStyleBackColor = true;
            btnFacebookAuth.Click += new EventHandler(btnFacebookAuth_Click);
            // 
            // btnGoogleAuth
            // 
            btnGoogleAuth.BorderRadius = 45;
            btnGoogleAuth.Dock = System.Windows.Forms.DockStyle.Fill;
            btnGoogleAuth.BackgroundImage = QlmControlResources.GoogleAuthImage;
            btnGoogleAuth.Location = new System.Drawing.Point(70, 147);
            btnGoogleAuth.Name = StringTable.GetString2(86663);
            btnGoogleAuth.Size = new System.Drawing.Size(359, 50);
            btnGoogleAuth.TabIndex = 23;
            btnGoogleAuth.UseVisualStyleBackColor = true;
            btnGoogleAuth.Click += new EventHandler(btnGoogleAuth_Click);
            // 
            // btnBasicAuth
            // 
            btnBasicAuth.BorderRadius = 45;
            btnBasicAuth.Dock = System.Windows.Forms.DockStyle.Fill;
            btnBasicAuth.BackgroundImage = QlmControlResources.EmailAuthImage;
            btnBasicAuth.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnBasicAuth.Location = new System.Drawing.Point(70, 91);
            btnBasicAuth.Name = StringTable.GetString2(88452);
            btnBasicAuth.Size = new System.Drawing.Size(359, 50);
            btnBasicAuth.TabIndex = 21;
            btnBasicAuth.Text = StringTable.GetString2(88447);
            btnBasicAuth.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnBasicAuth.UseVisualStyleBackColor = true;
            btnBasicAuth.Click += new EventHandler(btnBasicAuth_Click);
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(tableLayoutPanel1);
            contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            contentPanel.Location = new System.Drawing.Point(0, 38);
            contentPanel.Name = StringTable.GetString2(88558);
            contentPanel.Size = new System.Drawing.Size(501, 312);
            contentPanel.TabIndex = 81;
            // 
            // QlmAuthenticationFrm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(501, 388);
            Controls.Add(contentPanel);
            Controls.Add(panel6);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = StringTable.GetString2(88422);
            ControlBox = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = StringTable.GetString2(88395);
            Load += new EventHandler(QlmAuthenticationFrm_Load);
            ((ISupportInitialize)btnOk).EndInit();
            ((ISupportInitialize)btnCancelLogin).EndInit();
            ((ISupportInitialize)btnCloseLogin).EndInit();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            panel1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ResumeLayout(false);
        }

        // The sign-in providers' settings as the wizard's ActivateByEmail hands them on: the primary is the Azure (Microsoft)
        // sign-in with its redirect address, the secondary Facebook, the tertiary Google, the tenant Azure's.
        public string PrimaryClientId { get { return AzureClientID; } set { AzureClientID = value; } }
        /// <summary>
        /// This property has its own storage and does not forward to any field, unlike the aliases
        /// around it.
        /// </summary>
        public string PrimaryRedirectUri { get; set; }
        public string SecondaryClientId { get { return FacebookAppId; } set { FacebookAppId = value; } }
        /// <summary>
        /// Reads and writes the same field as FacebookAppSecret, so both names always agree.
        /// </summary>
        public SecureString SecondaryClientSecret { get { return FacebookAppSecret; } set { FacebookAppSecret = value; } }
        public string SecondaryRedirectUri { get { return FacebookOAuthRedirectUri; } set { FacebookOAuthRedirectUri = value; } }
        /// <summary>
        /// Setting this also decides whether the Google button stays visible, because Load checks
        /// the same field.
        /// </summary>
        public string TertiaryClientId { get { return GoogleClientID; } set { GoogleClientID = value; } }
        public SecureString TertiaryClientSecret { get { return GoogleClientSecret; } set { GoogleClientSecret = value; } }
        /// <summary>
        /// Forwards to AzureTenant, which the Azure handler passes to the AzureAuth constructor
        /// with the Azure client ID.
        /// </summary>
        public string TenantId { get { return AzureTenant; } set { AzureTenant = value; } }
    }
}
