using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    /// <summary>
    /// Wizard page where the user registers: name, e-mail, company and the licence keys. The
    /// wizard reads the e-mail (userEmail) for online activation.
    /// </summary>
    [ToolboxItem(false)]
    public class wizardPageRegisterUser : QlmWizardPage
    {
        internal Label QlmUserRegistrationTitleLabel;
        internal Label QlmUserRegistrationCaptionLabel;
        internal PictureBox iconPictureBox;
        internal Label lblTitle;
        internal Label lblName;
        internal Label lblEmail;
        internal Label lblCompany;
        internal Label lblLicenseKey;
        internal Label lblProductKey;
        internal ActivationTextBox tbxLicenseAdminNameToUse;
        internal ActivationTextBox userEmail;
        internal ActivationTextBox tbxLicenseAdminEmailToUse;
        internal ActivationTextBox tbxBuyerLicenseKey;
        internal ActivationTextBox tbxProductLicenseKey;
        internal QlmButton RegisterButton;
        internal QlmButton btnViewPrivacyPolicy;
        internal QlmButton btnNext;
        internal QlmButton btnCancel;
        private TableLayoutPanel fieldsPanel;

        public wizardPageRegisterUser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Register and Next both call NextPage, so either one advances the wizard. lblCompany is
        /// added to the panel after the paired fields and has no box, so it takes the first cell of
        /// the next row.
        /// </summary>
        private void InitializeComponent()
        {
            this.QlmUserRegistrationTitleLabel = new Label();
            this.QlmUserRegistrationCaptionLabel = new Label();
            this.iconPictureBox = new PictureBox();
            this.lblTitle = new Label();
            this.lblName = new Label();
            this.lblEmail = new Label();
            this.lblCompany = new Label();
            this.lblLicenseKey = new Label();
            this.lblProductKey = new Label();
            this.tbxLicenseAdminNameToUse = new ActivationTextBox();
            this.userEmail = new ActivationTextBox();
            this.tbxLicenseAdminEmailToUse = new ActivationTextBox();
            this.tbxBuyerLicenseKey = new ActivationTextBox();
            this.tbxProductLicenseKey = new ActivationTextBox();
            this.RegisterButton = new QlmButton();
            this.btnViewPrivacyPolicy = new QlmButton();
            this.btnNext = new QlmButton();
            this.btnCancel = new QlmButton();
            this.fieldsPanel = new TableLayoutPanel();
            this.SuspendLayout();

            this.QlmUserRegistrationTitleLabel.AutoSize = true;
            this.QlmUserRegistrationTitleLabel.Location = new Point(24, 16);
            this.QlmUserRegistrationTitleLabel.Name = "QlmUserRegistrationTitleLabel";
            this.QlmUserRegistrationCaptionLabel.AutoSize = true;
            this.QlmUserRegistrationCaptionLabel.Location = new Point(24, 56);
            this.QlmUserRegistrationCaptionLabel.Name = "QlmUserRegistrationCaptionLabel";
            this.iconPictureBox.Location = new Point(584, 16);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new Size(48, 48);
            this.iconPictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            this.fieldsPanel.ColumnCount = 2;
            this.fieldsPanel.Location = new Point(24, 96);
            this.fieldsPanel.Name = "fieldsPanel";
            this.fieldsPanel.Size = new Size(612, 300);
            AddField(this.lblName, "lblName", this.tbxLicenseAdminNameToUse, "tbxLicenseAdminNameToUse");
            AddField(this.lblEmail, "lblEmail", this.userEmail, "userEmail");
            AddField(this.lblTitle, "lblTitle", this.tbxLicenseAdminEmailToUse, "tbxLicenseAdminEmailToUse");
            AddField(this.lblLicenseKey, "lblLicenseKey", this.tbxBuyerLicenseKey, "tbxBuyerLicenseKey");
            AddField(this.lblProductKey, "lblProductKey", this.tbxProductLicenseKey, "tbxProductLicenseKey");
            this.lblCompany.AutoSize = true;
            this.lblCompany.Name = "lblCompany";
            this.fieldsPanel.Controls.Add(this.lblCompany);

            this.btnViewPrivacyPolicy.Location = new Point(24, 412);
            this.btnViewPrivacyPolicy.Name = "btnViewPrivacyPolicy";
            this.btnViewPrivacyPolicy.Size = new Size(160, 32);
            this.RegisterButton.Location = new Point(476, 412);
            this.RegisterButton.Name = "RegisterButton";
            this.RegisterButton.Size = new Size(160, 32);
            this.RegisterButton.Click += (s, e) => NextPage();
            this.btnCancel.Location = new Point(316, 460);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(150, 32);
            this.btnNext.Location = new Point(476, 460);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(160, 32);
            this.btnNext.Click += (s, e) => NextPage();

            this.Controls.Add(this.QlmUserRegistrationTitleLabel);
            this.Controls.Add(this.QlmUserRegistrationCaptionLabel);
            this.Controls.Add(this.iconPictureBox);
            this.Controls.Add(this.fieldsPanel);
            this.Controls.Add(this.btnViewPrivacyPolicy);
            this.Controls.Add(this.RegisterButton);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Name = "wizardPageRegisterUser";
            this.Size = new Size(660, 512);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The panel has two columns and fills its cells in order. Each call therefore puts the
        /// label on the left and the box on the right of one row, and the order of the calls sets
        /// the row order.
        /// </summary>
        private void AddField(Label label, string labelName, ActivationTextBox box, string boxName)
        {
            label.AutoSize = true;
            label.Name = labelName;
            box.Name = boxName;
            box.Size = new Size(360, 32);
            this.fieldsPanel.Controls.Add(label);
            this.fieldsPanel.Controls.Add(box);
        }
    }
}
