/*
 * Shows a fixed-size dialog with the current license state from PelreBex.TelroNex, a website link,
 * an email link and an OK button that closes it. On load it sets the message from the license
 * status and gives both link labels a target. Clicking the website link launches its stored target
 * through the shell. Clicking the email link opens a mail client addressed to the company email,
 * with a subject built from the product name and version.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Diagnostics;

namespace QuickLicenseMgr
{
    public class EvalFrm : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.LinkLabel lnkWebsite;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.LinkLabel lnkEmail;
        private System.Windows.Forms.Label lblContact;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.ComponentModel.Container components = null;

        #region You usually should not need to change anything between these region comment lines

        public EvalFrm()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Three outcomes: LicenseOK hides the message and website link, LicenseEvalOK shows them
        /// in black, and any other status shows them in red. The message text is replaced only when
        /// shown, so a hidden label keeps its earlier text.
        /// </summary>
        private void SetLicenseMessage()
        {
            if (PelreBex.TelroNex.LicenseStatus != PelreBex.TelroNex.ELicenseState.LicenseOK)
            {
                if (PelreBex.TelroNex.LicenseStatus == PelreBex.TelroNex.ELicenseState.LicenseEvalOK)
                    this.lblMessage.ForeColor = System.Drawing.Color.Black;
                else
                    this.lblMessage.ForeColor = System.Drawing.Color.Red;
                this.lblMessage.Visible = true;
                this.lnkWebsite.Visible = true;
                this.lblMessage.Text = PelreBex.TelroNex.licenseEvaluationMessage;
            }
            else
            {
                this.lblMessage.ForeColor = System.Drawing.Color.Black;
                this.lblMessage.Visible = false;
                this.lnkWebsite.Visible = false;
            }
        }

        private void EvalFrm_Load(object sender, System.EventArgs e)
        {
            SetLicenseMessage();
            // The website link spans characters 0 to 29 of the label text (start 0, length 30) and
            // the email link spans 17 characters. The third argument becomes the link's LinkData,
            // which the click handlers read back.
            this.lnkWebsite.Links.Add(0, 30, PelreBex.TelroNex.COMPANY_URL + StringTable.GetString2(36884));
            this.lnkEmail.Links.Add(0, 17, StringTable.GetString2(36898) + PelreBex.TelroNex.COMPANY_EMAIL);
        }

        private void lnkWebsite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Marks the clicked link as visited by looking it up in the collection. It then starts
            // its LinkData string with UseShellExecute, so the shell picks the handler, such as
            // the default browser for a URL.
            this.lnkWebsite.Links[this.lnkWebsite.Links.IndexOf(e.Link)].Visited = true;
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = Convert.ToString(e.Link.LinkData);
            startInfo.Arguments = "";
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
        }

        private void lnkEmail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string body = string.Empty;
            // The product name and version are joined with no separator, and the body is sent
            // empty.
            string subject = string.Concat(Application.ProductName, PelreBex.TelroNex.SOFTWARE_VERSION);
            IsBrowserUtils.BrowserMethods.OpenMailClient(PelreBex.TelroNex.COMPANY_EMAIL, subject, body);
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #region You usually should not need to change anything between these region comment lines

        protected override void Dispose(bool disposing)
        {
            if (disposing) { if (components != null) { components.Dispose(); } }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvalFrm));
            this.lblMessage = new System.Windows.Forms.Label();
            this.lnkWebsite = new System.Windows.Forms.LinkLabel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lnkEmail = new System.Windows.Forms.LinkLabel();
            this.lblContact = new System.Windows.Forms.Label();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.lblMessage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblMessage.ForeColor = System.Drawing.Color.Black;
            this.lblMessage.Location = new System.Drawing.Point(77, 68);
            this.lblMessage.Name = StringTable.GetString2(37770);
            this.lblMessage.Size = new System.Drawing.Size(439, 173);
            this.lblMessage.TabIndex = 11;
            this.lnkWebsite.AutoSize = true;
            this.lnkWebsite.ForeColor = System.Drawing.Color.Black;
            this.lnkWebsite.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.lnkWebsite.LinkColor = System.Drawing.Color.White;
            this.lnkWebsite.Location = new System.Drawing.Point(12, 377);
            this.lnkWebsite.Name = StringTable.GetString2(37739);
            this.lnkWebsite.Size = new System.Drawing.Size(184, 14);
            this.lnkWebsite.TabIndex = 13;
            this.lnkWebsite.Text = StringTable.GetString2(38381);
            this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
            this.lblTitle.Font = new System.Drawing.Font(StringTable.GetString2(38396), 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(74, 13);
            this.lblTitle.Name = StringTable.GetString2(37812);
            this.lblTitle.Size = new System.Drawing.Size(288, 49);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = StringTable.GetString2(38218);
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(37412))));
            this.picLogo.Location = new System.Drawing.Point(10, 6);
            this.picLogo.Name = StringTable.GetString2(37733);
            this.picLogo.Size = new System.Drawing.Size(56, 56);
            this.picLogo.TabIndex = 10;
            this.picLogo.TabStop = false;
            this.lnkEmail.AutoSize = true;
            this.lnkEmail.ForeColor = System.Drawing.Color.Black;
            this.lnkEmail.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.lnkEmail.LinkColor = System.Drawing.Color.White;
            this.lnkEmail.Location = new System.Drawing.Point(12, 356);
            this.lnkEmail.Name = StringTable.GetString2(38514);
            this.lnkEmail.Size = new System.Drawing.Size(103, 14);
            this.lnkEmail.TabIndex = 14;
            this.lnkEmail.Text = StringTable.GetString2(38263);
            this.lnkEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEmail_LinkClicked);
            this.lblContact.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblContact.BackColor = System.Drawing.Color.Transparent;
            this.lblContact.ForeColor = System.Drawing.Color.Black;
            this.lblContact.Location = new System.Drawing.Point(77, 263);
            this.lblContact.Name = StringTable.GetString2(37748);
            this.lblContact.Size = new System.Drawing.Size(453, 60);
            this.lblContact.TabIndex = 15;
            this.lblContact.Text = StringTable.GetString2(38046);
            this.pnlMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Controls.Add(this.lblContact);
            this.pnlMain.Controls.Add(this.lblTitle);
            this.pnlMain.Controls.Add(this.lblMessage);
            this.pnlMain.Controls.Add(this.picLogo);
            this.pnlMain.ForeColor = System.Drawing.Color.Black;
            this.pnlMain.Location = new System.Drawing.Point(12, 10);
            this.pnlMain.Name = StringTable.GetString2(37877);
            this.pnlMain.Size = new System.Drawing.Size(548, 340);
            this.pnlMain.TabIndex = 38;
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.Location = new System.Drawing.Point(485, 356);
            this.btnOK.Name = StringTable.GetString2(37859);
            this.btnOK.Size = new System.Drawing.Size(75, 35);
            this.btnOK.TabIndex = 39;
            this.btnOK.Text = StringTable.GetString2(37825);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(572, 400);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lnkEmail);
            this.Controls.Add(this.lnkWebsite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString2(37378))));
            this.Name = StringTable.GetString2(37885);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.GetString2(38492);
            this.Load += new System.EventHandler(this.EvalFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
