/*
 * Shows a privacy statement in an embedded browser as one wizard page and decides where the wizard
 * goes once the user has responded. Initialize stores the parent wizard, and PostInitialize then
 * fills the title, document and icon from that parent. Clicking Next records acceptance in the
 * parent's PrivacyConsent, which SetFinishButton later reads to choose the button caption and
 * action. NextPage uses the install kind and the source's privacy agreement to pick the following
 * page. Load, VisibleChanged and the Next click all raise a page-changed notification.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qlmsvc;
using QlmLicenseLib;

namespace QlmControls.v10
{
	/// <summary>
	/// Summary description for wizardPagePrivacyPolicy.
	/// </summary>
	[ToolboxItem(false)]
	public class wizardPagePrivacyPolicy : QlmWizardPage
    {
		/// <summary>
		/// Owns toolTip1 and errorProvider1, which are created with it, so disposing it releases
		/// both.
		/// </summary>
		private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        internal System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPrivacyAgreement;
        internal QlmButton qlmButtonNext;
        internal QlmButton qlmButtonPrev;
        internal System.Windows.Forms.WebBrowser webBrowserPrivacyStatement;

		public wizardPagePrivacyPolicy()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // These runtime captions replace the text InitializeComponent set; PostInitialize
            // later replaces the title again with the parent's value.
            this.DoubleBuffered = true;
            titleLabel.Text = PrivacyPolicyTitleText.Get();
            qlmButtonNext.Text = WizardCaptions.Next;
            qlmButtonPrev.Text = PreviousButtonText.Get();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Every control on the page sits inside this table, so returning it exposes the whole page
        /// content.
        /// </summary>
        protected override Control CardContentControl
        {
            get { return tableLayoutPanelPrivacyAgreement; }
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanelPrivacyAgreement = new System.Windows.Forms.TableLayoutPanel();
            this.qlmButtonPrev = new QlmButton();
            this.webBrowserPrivacyStatement = new System.Windows.Forms.WebBrowser();
            this.qlmButtonNext = new QlmButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanelPrivacyAgreement.SuspendLayout();

            this.SuspendLayout();

            //
            // pictureBoxIcon
            //
            this.pictureBoxIcon.Enabled = false;
            this.pictureBoxIcon.Image = global::QlmControls.Properties.Resources.privacypolicy;
            this.pictureBoxIcon.Location = new System.Drawing.Point(13, 12);
            this.pictureBoxIcon.Margin = new System.Windows.Forms.Padding(8, 12, 8, 8);
            this.pictureBoxIcon.MinimumSize = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.Name = StringTable.GetString2(86371);
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxIcon.TabIndex = 52;
            this.pictureBoxIcon.TabStop = false;
            //
            // titleLabel
            //
            this.titleLabel.AutoSize = true;
            this.tableLayoutPanelPrivacyAgreement.SetColumnSpan(this.titleLabel, 2);
            this.titleLabel.Font = new System.Drawing.Font(StringTable.GetString2(86830), 20f);
            this.titleLabel.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.titleLabel.Location = new System.Drawing.Point(61, 8);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(8);
            this.titleLabel.Name = StringTable.GetString2(86035);
            this.titleLabel.Size = new System.Drawing.Size(160, 33);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = StringTable.GetString2(86525);
            //
            // errorProvider1
            //
            this.errorProvider1.ContainerControl = this;
            //
            // tableLayoutPanelPrivacyAgreement
            //
            this.tableLayoutPanelPrivacyAgreement.ColumnCount = 3;
            this.tableLayoutPanelPrivacyAgreement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelPrivacyAgreement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPrivacyAgreement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelPrivacyAgreement.Controls.Add(this.qlmButtonPrev, 1, 2);
            this.tableLayoutPanelPrivacyAgreement.Controls.Add(this.webBrowserPrivacyStatement, 1, 1);
            this.tableLayoutPanelPrivacyAgreement.Controls.Add(this.pictureBoxIcon, 0, 0);
            this.tableLayoutPanelPrivacyAgreement.Controls.Add(this.titleLabel, 1, 0);
            this.tableLayoutPanelPrivacyAgreement.Controls.Add(this.qlmButtonNext, 2, 2);
            this.tableLayoutPanelPrivacyAgreement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPrivacyAgreement.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelPrivacyAgreement.Name = StringTable.GetString2(86169);
            this.tableLayoutPanelPrivacyAgreement.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tableLayoutPanelPrivacyAgreement.RowCount = 3;
            this.tableLayoutPanelPrivacyAgreement.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanelPrivacyAgreement.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPrivacyAgreement.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanelPrivacyAgreement.Size = new System.Drawing.Size(598, 452);
            this.tableLayoutPanelPrivacyAgreement.TabIndex = 0;
            //
            // qlmButtonPrev
            //
            qlmButtonPrev.Active = false;
            qlmButtonPrev.Activecolor = SingletonHolder339.GetColor();
            qlmButtonPrev.AutoSize = true;
            qlmButtonPrev.BackColor = SingletonHolder339.GetColor();
            qlmButtonPrev.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            qlmButtonPrev.BorderRadius = 25;
            qlmButtonPrev.ButtonText = StringTable.GetString2(86199);
            qlmButtonPrev.Cursor = System.Windows.Forms.Cursors.Hand;
            qlmButtonPrev.DisabledColor = System.Drawing.Color.LightSteelBlue;
            qlmButtonPrev.Font = new System.Drawing.Font(StringTable.GetString2(86830), 12f);
            qlmButtonPrev.Iconcolor = Color.Transparent;
            qlmButtonPrev.Iconimage = null;
            qlmButtonPrev.Iconimage_right = null;
            qlmButtonPrev.Iconimage_right_Selected = null;
            qlmButtonPrev.Iconimage_Selected = null;
            qlmButtonPrev.IconMarginLeft = 0;
            qlmButtonPrev.IconMarginRight = 0;
            qlmButtonPrev.IconRightVisible = true;
            qlmButtonPrev.IconRightZoom = 0d;
            qlmButtonPrev.IconVisible = true;
            qlmButtonPrev.IconZoom = 50d;
            qlmButtonPrev.ImeMode = System.Windows.Forms.ImeMode.Off;
            qlmButtonPrev.IsTab = false;
            qlmButtonPrev.Location = new System.Drawing.Point(57, 377);
            qlmButtonPrev.Margin = new System.Windows.Forms.Padding((4), (5), (4), (5));
            qlmButtonPrev.MaximumSize = new System.Drawing.Size(0, 31);
            qlmButtonPrev.MinimumSize = new System.Drawing.Size(120, 31);
            qlmButtonPrev.Name = StringTable.GetString2(86786);
            qlmButtonPrev.Normalcolor = SingletonHolder339.GetColor();
            qlmButtonPrev.OnHovercolor = ButtonColorProvider.GetColor();
            qlmButtonPrev.OnHoverTextColor = System.Drawing.Color.Black;
            qlmButtonPrev.selected = false;
            qlmButtonPrev.Size = new System.Drawing.Size((140), (31));
            qlmButtonPrev.TabIndex = 101;
            qlmButtonPrev.Text = StringTable.GetString2(86199);
            qlmButtonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            qlmButtonPrev.Textcolor = System.Drawing.Color.Black;
            qlmButtonPrev.TextFont = new System.Drawing.Font(StringTable.GetString2(86830), 12f);
            qlmButtonPrev.Click += new System.EventHandler(qlmButtonPrev_Click);
            //
            // webBrowserPrivacyStatement
            //
            this.webBrowserPrivacyStatement.BackColor = System.Drawing.Color.Gainsboro;
            this.tableLayoutPanelPrivacyAgreement.SetColumnSpan(this.webBrowserPrivacyStatement, 2);
            this.webBrowserPrivacyStatement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserPrivacyStatement.Location = new System.Drawing.Point(63, 62);
            this.webBrowserPrivacyStatement.Margin = new System.Windows.Forms.Padding(10);
            this.webBrowserPrivacyStatement.Name = StringTable.GetString2(86097);
            this.webBrowserPrivacyStatement.Padding = new System.Windows.Forms.Padding(10);
            this.webBrowserPrivacyStatement.Size = new System.Drawing.Size(525, 300);
            this.webBrowserPrivacyStatement.TabIndex = 100;
            this.webBrowserPrivacyStatement.Tag = StringTable.GetString2(86097);
            //
            // qlmButtonNext
            //
            qlmButtonNext.Active = false;
            qlmButtonNext.Activecolor = SingletonHolder339.GetColor();
            qlmButtonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            qlmButtonNext.AutoSize = true;
            qlmButtonNext.BackColor = SingletonHolder339.GetColor();
            qlmButtonNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            qlmButtonNext.BorderRadius = 25;
            qlmButtonNext.ButtonText = StringTable.GetString2(86118);
            qlmButtonNext.Cursor = System.Windows.Forms.Cursors.Hand;
            qlmButtonNext.DisabledColor = System.Drawing.Color.LightSteelBlue;
            qlmButtonNext.Font = new System.Drawing.Font(StringTable.GetString2(86830), 12f);
            qlmButtonNext.Iconcolor = Color.Transparent;
            qlmButtonNext.Iconimage = null;
            qlmButtonNext.Iconimage_right = null;
            qlmButtonNext.Iconimage_right_Selected = null;
            qlmButtonNext.Iconimage_Selected = null;
            qlmButtonNext.IconMarginLeft = 0;
            qlmButtonNext.IconMarginRight = 0;
            qlmButtonNext.IconRightVisible = true;
            qlmButtonNext.IconRightZoom = 0d;
            qlmButtonNext.IconVisible = true;
            qlmButtonNext.IconZoom = 50d;
            qlmButtonNext.ImeMode = System.Windows.Forms.ImeMode.Off;
            qlmButtonNext.IsTab = false;
            qlmButtonNext.Location = new System.Drawing.Point(386, 377);

            qlmButtonNext.Margin = new System.Windows.Forms.Padding((4), (5), (8), (5));
            qlmButtonNext.MaximumSize = new System.Drawing.Size(0, 31);
            qlmButtonNext.MinimumSize = new System.Drawing.Size(120, 31);
            qlmButtonNext.Name = StringTable.GetString2(86495);
            qlmButtonNext.Normalcolor = SingletonHolder339.GetColor();
            qlmButtonNext.OnHovercolor = ButtonColorProvider.GetColor();
            qlmButtonNext.OnHoverTextColor = System.Drawing.Color.Black;
            qlmButtonNext.selected = false;
            qlmButtonNext.Size = new System.Drawing.Size((140), (31));
            qlmButtonNext.TabIndex = 11;
            qlmButtonNext.Text = StringTable.GetString2(86118);
            qlmButtonNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            qlmButtonNext.Textcolor = System.Drawing.Color.Black;
            qlmButtonNext.TextFont = new System.Drawing.Font(StringTable.GetString2(86830), 12f);

            qlmButtonNext.Click += ((System.EventHandler)(qlmButtonNext_Click));
            //
            // wizardPagePrivacyPolicy
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.tableLayoutPanelPrivacyAgreement);

            this.Name = StringTable.GetString2(86810);

            this.Padding = new System.Windows.Forms.Padding((24), (20), (24), (56));

            this.Size = new System.Drawing.Size(598, 452);
            this.Text = "";
            this.Load += new System.EventHandler(this.wizardPagePrivacyPolicy_Load);
            this.VisibleChanged += new System.EventHandler(this.wizardPagePrivacyPolicy_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanelPrivacyAgreement.ResumeLayout(false);
            this.tableLayoutPanelPrivacyAgreement.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        /// <summary>
        /// Only stores the parent; PostInitialize and the navigation methods read wizardParent, so
        /// this must run first.
        /// </summary>
        public override void Initialize(QlmWizardControl parent) {
			this.wizardParent = parent;
		}

		public override void PostInitialize() {
            if (wizardParent != null) {
                titleLabel.Text = PrivacyPolicyTitle.Get(wizardParent);

                // Set before any content is shown, so script errors in the statement raise no
                // dialog boxes.
                webBrowserPrivacyStatement.ScriptErrorsSuppressed = true;

                WebBrowserContent.Show(webBrowserPrivacyStatement, PrivacyPolicyDocument.Get(wizardParent));

                pictureBoxIcon.Image = PrivacyConsentProperties.GetIcon(wizardParent, pictureBoxIcon.Image);
            }

            // Raised after the title, document and icon are in place, so the notification sees the
            // loaded page.
            RaiseWizardPageChanged();

            wizardParent.SelectPage(this);
        }

        private void wizardPagePrivacyPolicy_Load(object sender, System.EventArgs e) {
            RaiseWizardPageChanged();
        }

        public override void PositionControls()
		{
		}

        private void wizardPagePrivacyPolicy_VisibleChanged(object sender, System.EventArgs e) {
            RaiseWizardPageChanged();
        }

        /// <summary>
        /// Accepting here is what lets SetFinishButton offer Next or Finish instead of Cancel; in
        /// update mode the consent is also published at once.
        /// </summary>
        private void qlmButtonNext_Click(object sender, System.EventArgs e) {
            wizardParent.PrivacyConsent = QlmWizardControl.EPrivacyConsentStatus.Accepted;

            if (wizardParent.IsInUpdateMode) {
                ProductConsentPublisher.Publish(wizardParent);
            }
            RaiseWizardPageChanged();
        }

		/// <summary>
		/// Checks run in order and the first match wins: a new install goes to the confirmation
		/// page whatever the consent. A license or file distribution agreement moves on only if the
		/// source's privacy agreement is accepted. For example, a license agreement that is not yet
		/// accepted falls through and returns this page, so the wizard stays here.
		/// </summary>
		public override void NextPage() {
            if (ProductUtils.IsNewInstall(wizardParent)) {
                RaiseChangeWizardPage(WizardNavigation.GetPage(wizardParent, wizardParent.wizardPageNewInstallConfirm));
                return;
            }
            if (ProductUtils.IsLicenseAgreement(wizardParent)) {
                if (PrivacyAgreement.IsAccepted(wizardParent.Source)) {
                    RaiseChangeWizardPage(WizardNavigation.GetPage(wizardParent, wizardParent.wizardPageSaasSignup));
                    return;
                }
            }
            if (ProductUtils.IsFileDistributionAgreement(wizardParent)) {
                if (PrivacyAgreement.IsAccepted(wizardParent.Source)) {
                    RaiseChangeWizardPage(WizardNavigation.GetPage(wizardParent, wizardParent.StatusDeactivated));
                    return;
                }
            }
            RaiseChangeWizardPage(this);
		}

        /// <summary>
        /// With consent Accepted or Published, the button reads Finish on the last page and Next
        /// elsewhere; without it, update mode offers Finish and any other mode offers Cancel.
        /// </summary>
        public override void SetFinishButton() {
            if ((wizardParent.PrivacyConsent == QlmWizardControl.EPrivacyConsentStatus.Accepted)
                || (wizardParent.PrivacyConsent == QlmWizardControl.EPrivacyConsentStatus.Published)) {
                if (wizardParent.IsLastPage(this)) {
                    wizardParent.SetPageButton(this, WizardCaptions.Finish, (true));
                    FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
                    // On the last page the wizard is finished straight away, with both extra
                    // arguments null.
                    WizardFinisher.Finish(wizardParent, null, null);
                }
                else {
                    wizardParent.SetPageButton(this, WizardCaptions.Next, (true));
                    FinishButtonAction = QlmWizardPage.EFinishButtonAction.Next;
                }
            }
            else {
                if (wizardParent.IsInUpdateMode) {
                    wizardParent.SetPageButton(this, WizardCaptions.Finish, (true));
                    FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
                }
                else {
                    wizardParent.SetPageButton(this, Properties.Resources.CancelButtonText, (true));
                    FinishButtonAction = QlmWizardPage.EFinishButtonAction.Cancel;
                }
            }
        }

        /// <summary>
        /// Going back leaves PrivacyConsent as it is.
        /// </summary>
        private void qlmButtonPrev_Click(object sender, System.EventArgs e) {
            wizardParent.StepBack();
        }
    }
}
