using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmLicenseLib;

namespace QlmWeb
{
    /// <summary>
    /// The web-service authentication dialog the web-service options open (defined nowhere in the
    /// first commit): the credentials of a profile (authentication kind, domain, user, password);
    /// OK hands back an edited copy in WebAuthentication.
    /// </summary>
    public class WebServiceAuthenticationFrm : XtraForm
    {
        private ComboBoxEdit authenticationCombo;
        private TextEdit domainEdit;
        private TextEdit userNameEdit;
        private TextEdit passwordEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public WebServiceAuthenticationFrm(WebServiceCredentials credentials)
        {
            InitializeComponent();
            // The dialog edits the object built here, never the one passed in. A null argument
            // gives new credentials.
            WebAuthentication = credentials == null ? new WebServiceCredentials() : new WebServiceCredentials(credentials);
            // Every enum value is offered, boxed for the item list.
            authenticationCombo.Properties.Items.AddRange((object[])Array.ConvertAll(
                (EWebAuthentication[])Enum.GetValues(typeof(EWebAuthentication)), value => (object)value));
            authenticationCombo.EditValue = WebAuthentication.Authentication;
            domainEdit.Text = WebAuthentication.Domain;
            userNameEdit.Text = WebAuthentication.UserName;
            passwordEdit.Text = WebAuthentication.Password;
        }

        /// <summary>The credentials as edited (a copy of those given).</summary>
        public WebServiceCredentials WebAuthentication { get; }

        private void OnOkClick(object sender, EventArgs e)
        {
            // If the combo holds no enum value, the authentication kind keeps its prior value.
            if (authenticationCombo.EditValue is EWebAuthentication authentication)
            {
                WebAuthentication.Authentication = authentication;
            }
            // Domain and user name are trimmed. The password is kept exactly as typed, since
            // spaces may be part of it.
            WebAuthentication.Domain = domainEdit.Text.Trim();
            WebAuthentication.UserName = userNameEdit.Text.Trim();
            WebAuthentication.Password = passwordEdit.Text;
            DialogResult = DialogResult.OK;
            // Close also ends the dialog when it was shown modelessly.
            Close();
        }

        private void InitializeComponent()
        {
            authenticationCombo = new ComboBoxEdit();
            domainEdit = new TextEdit();
            userNameEdit = new TextEdit();
            passwordEdit = new TextEdit();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            SuspendLayout();
            authenticationCombo.Name = "authenticationCombo";
            authenticationCombo.Bounds = new System.Drawing.Rectangle(12, 12, 300, 22);
            domainEdit.Name = "domainEdit";
            domainEdit.Bounds = new System.Drawing.Rectangle(12, 40, 300, 22);
            userNameEdit.Name = "userNameEdit";
            userNameEdit.Bounds = new System.Drawing.Rectangle(12, 68, 300, 22);
            passwordEdit.Name = "passwordEdit";
            passwordEdit.Bounds = new System.Drawing.Rectangle(12, 96, 300, 22);
            passwordEdit.Properties.PasswordChar = '*';
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.Location = new System.Drawing.Point(156, 132);
            okButton.Click += OnOkClick;
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(237, 132);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(324, 168);
            Controls.Add(authenticationCombo);
            Controls.Add(domainEdit);
            Controls.Add(userNameEdit);
            Controls.Add(passwordEdit);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Name = "WebServiceAuthenticationFrm";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
