/*
 * Builds the wizard's docked layout: a header bar, a hidden side panel, a full-size page area and
 * a bottom button row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls.v10
{
    public partial class QlmWizardControl : UserControl, ISupportInitialize
    {
        Label titleLabel;
        Panel bottomPanel;
        Panel separatorPanel;
        QlmButton continueButton;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(QlmWizardControl));
            this.headerPanel = new();
            this.ButtonMinimize = new();
            this.titleLabel = new();
            this.nextButton = new();
            this.backButton = new();
            this.pictureBoxLogo = new();
            this.buttonPanel = new();
            this.statusPanel = new();
            this.linkEULA = new();
            this.LabelHeader = new();
            this.footerPanel = new();
            this.welcomePage = new();
            this.bundlePage = new();
            this.activationMethodPage = new();
            this.registerUserPage = new();
            this.floatingLicensePage = new();
            this.privacyPolicyPage = new();
            this.eulaPage = new();
            this.deactivationPage = new();
            this.offlineActivationPage = new();
            this.onlineActivationPage = new();
            this.bottomPanel = new();
            this.separatorPanel = new();
            this.tableLayoutPanel = new();
            this.ButtonCancel = new();
            this.continueButton = new();
            this.ButtonFinish = new();
            this.folderBrowserDialog = new();
            this.imageListLarge = new(this.components);
            this.openFileDialog = new();
            this.imageListSmall = new(this.components);
            this.toolTip = new(this.components);
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMinimize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.continueButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonFinish)).BeginInit();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.headerPanel.Controls.Add(this.ButtonMinimize);
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Controls.Add(this.nextButton);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = StringTable.GetString2(261961);
            this.headerPanel.Size = new System.Drawing.Size(762, 38);
            this.headerPanel.TabIndex = 10;
            this.headerPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RaiseMouseMove);
            this.headerPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RaiseMouseUp);
            this.headerPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RaiseMouseWheel);
            // 
            // minimizeButton
            // 
            this.ButtonMinimize.Active = false;
            this.ButtonMinimize.Activecolor = System.Drawing.Color.Transparent;
            this.ButtonMinimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonMinimize.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ButtonMinimize.BackColor = System.Drawing.Color.Transparent;
            this.ButtonMinimize.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.ButtonMinimize.BorderRadius = 6;
            this.ButtonMinimize.ButtonText = null;
            this.ButtonMinimize.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.ButtonMinimize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonMinimize.Font = new System.Drawing.Font(StringTable.GetString2(257732), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ButtonMinimize.ForeColor = ecz.bgkz();
            this.ButtonMinimize.Iconcolor = System.Drawing.Color.Empty;
            this.ButtonMinimize.Iconimage = jyz.bsca();
            this.ButtonMinimize.Iconimage_right = null;
            this.ButtonMinimize.Iconimage_right_Selected = null;
            this.ButtonMinimize.Iconimage_Selected = null;
            this.ButtonMinimize.IconMarginLeft = 0;
            this.ButtonMinimize.IconMarginRight = 0;
            this.ButtonMinimize.IconRightVisible = false;
            this.ButtonMinimize.IconRightZoom = 0D;
            this.ButtonMinimize.IconVisible = false;
            this.ButtonMinimize.IconZoom = 0D;
            this.ButtonMinimize.ImageActive = jyz.bsca();
            this.ButtonMinimize.Image = null;
            this.ButtonMinimize.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonMinimize.IsTab = false;
            this.ButtonMinimize.Location = new System.Drawing.Point(686, 3);
            this.ButtonMinimize.Name = StringTable.GetString2(204231);
            this.ButtonMinimize.Normalcolor = System.Drawing.Color.Transparent;
            this.ButtonMinimize.OnHovercolor = System.Drawing.Color.LightSteelBlue;
            this.ButtonMinimize.OnHoverTextColor = System.Drawing.Color.Black;
            this.ButtonMinimize.Padding = new System.Windows.Forms.Padding(5);
            this.ButtonMinimize.selected = false;
            this.ButtonMinimize.Size = new System.Drawing.Size(28, 28);
            this.ButtonMinimize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ButtonMinimize.TabIndex = 22;
            this.ButtonMinimize.TabStop = false;
            this.ButtonMinimize.Textcolor = ecz.bgkz();
            this.ButtonMinimize.TextFont = new System.Drawing.Font(StringTable.GetString2(257732), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ButtonMinimize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonMinimize.UseVisualStyleBackColor = false;
            this.ButtonMinimize.Zoom = 10;
            this.ButtonMinimize.Click += new System.EventHandler(this.HandleMinimizeRequest);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font(StringTable.GetString2(240581), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.titleLabel.ForeColor = System.Drawing.Color.Black;
            this.titleLabel.Location = new System.Drawing.Point(3, 10);
            this.titleLabel.Name = StringTable.GetString2(203787);
            this.titleLabel.Size = new System.Drawing.Size(120, 19);
            this.titleLabel.TabIndex = 21;
            this.titleLabel.Text = StringTable.GetString2(204268);
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nextButton
            // 
            this.nextButton.Active = false;
            this.nextButton.Activecolor = System.Drawing.Color.Transparent;
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.nextButton.BackColor = System.Drawing.Color.Transparent;
            this.nextButton.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.nextButton.BorderRadius = 6;
            this.nextButton.ButtonText = null;
            this.nextButton.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.nextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nextButton.Font = new System.Drawing.Font(StringTable.GetString2(257732), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.nextButton.ForeColor = ecz.bgkz();
            this.nextButton.Iconcolor = System.Drawing.Color.Empty;
            this.nextButton.Iconimage = InstanceHolder537.bpvs();
            this.nextButton.Iconimage_right = null;
            this.nextButton.Iconimage_right_Selected = null;
            this.nextButton.Iconimage_Selected = null;
            this.nextButton.IconMarginLeft = 0;
            this.nextButton.IconMarginRight = 0;
            this.nextButton.IconRightVisible = false;
            this.nextButton.IconRightZoom = 0D;
            this.nextButton.IconVisible = false;
            this.nextButton.IconZoom = 0D;
            this.nextButton.ImageActive = InstanceHolder537.bpvs();
            this.nextButton.Image = null;
            this.nextButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nextButton.IsTab = false;
            this.nextButton.Location = new System.Drawing.Point(726, 3);
            this.nextButton.Name = StringTable.GetString2(260329);
            this.nextButton.Normalcolor = System.Drawing.Color.Transparent;
            this.nextButton.OnHovercolor = System.Drawing.Color.LightSteelBlue;
            this.nextButton.OnHoverTextColor = System.Drawing.Color.Black;
            this.nextButton.Padding = new System.Windows.Forms.Padding(5);
            this.nextButton.selected = false;
            this.nextButton.Size = new System.Drawing.Size(28, 28);
            this.nextButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.nextButton.TabIndex = 6;
            this.nextButton.TabStop = false;
            this.nextButton.Textcolor = ecz.bgkz();
            this.nextButton.TextFont = new System.Drawing.Font(StringTable.GetString2(257732), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.nextButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.nextButton.UseVisualStyleBackColor = false;
            this.nextButton.Zoom = 10;
            this.nextButton.Click += new System.EventHandler(this.HandleCloseRequested);
            // 
            // previousButton
            // 
            this.backButton.Active = true;
            this.backButton.Activecolor = SingletonHolder339.baam();
            this.backButton.AutoSize = true;
            this.backButton.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.backButton.BackColor = SingletonHolder339.baam();
            this.backButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.backButton.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.backButton.BorderRadius = 25;
            this.backButton.ButtonText = StringTable.GetString2(257710);
            this.backButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.backButton.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.backButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.backButton.Font = new System.Drawing.Font(StringTable.GetString2(240581), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.backButton.ForeColor = System.Drawing.Color.Black;
            this.backButton.Iconcolor = System.Drawing.Color.Transparent;
            this.backButton.Iconimage = null;
            this.backButton.Iconimage_right = null;
            this.backButton.Iconimage_right_Selected = null;
            this.backButton.Iconimage_Selected = null;
            this.backButton.IconMarginLeft = 0;
            this.backButton.IconMarginRight = 0;
            this.backButton.IconRightVisible = true;
            this.backButton.IconRightZoom = 0D;
            this.backButton.IconVisible = false;
            this.backButton.IconZoom = 1D;
            this.backButton.Image = null;
            this.backButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.backButton.IsTab = true;
            this.backButton.Location = new System.Drawing.Point(398, 4);
            this.backButton.Margin = new System.Windows.Forms.Padding(4);
            this.backButton.MaximumSize = new System.Drawing.Size(0, 29);
            this.backButton.MinimumSize = new System.Drawing.Size(100, 0);
            this.backButton.Name = StringTable.GetString2(199753);
            this.backButton.Normalcolor = SingletonHolder339.baam();
            this.backButton.OnHovercolor = ButtonColorProvider.bcop();
            this.backButton.OnHoverTextColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.backButton.selected = true;
            this.backButton.Size = new System.Drawing.Size(124, 29);
            this.backButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.backButton.TabIndex = 4;
            this.backButton.Text = StringTable.GetString2(257710);
            this.backButton.Textcolor = System.Drawing.Color.Black;
            this.backButton.TextFont = new System.Drawing.Font(StringTable.GetString2(240581), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.backButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.backButton.UseVisualStyleBackColor = false;
            this.backButton.Zoom = 0;
            this.backButton.MouseLeave += new System.EventHandler(this.HandleBackMouseLeave);
            this.backButton.Click += new System.EventHandler(this.HandleBackClick);
            // 
            // logoPictureBox
            // 
            this.pictureBoxLogo.Enabled = false;
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(237582))));
            this.pictureBoxLogo.Name = StringTable.GetString2(238077);
            this.pictureBoxLogo.Size = new System.Drawing.Size(90, 60);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.TabIndex = 1;
            this.pictureBoxLogo.TabStop = false;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = SingletonHolder339.baam();
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPanel.Location = new System.Drawing.Point(0, 38);
            this.buttonPanel.Name = StringTable.GetString2(249995);
            this.buttonPanel.Size = new System.Drawing.Size(102, 512);
            this.buttonPanel.TabIndex = 9;
            this.buttonPanel.Visible = false;
            // 
            // statusPanel
            // 
            this.statusPanel.AutoSize = true;
            this.statusPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.statusPanel.Controls.Add(this.linkEULA);
            this.statusPanel.Controls.Add(this.LabelHeader);
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.statusPanel.Location = new System.Drawing.Point(0, 0);
            this.statusPanel.Name = StringTable.GetString2(204159);
            this.statusPanel.Size = new System.Drawing.Size(160, 38);
            this.statusPanel.TabIndex = 13;
            // 
            // linkEULA
            // 
            this.linkEULA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkEULA.AutoSize = true;
            this.linkEULA.Font = new System.Drawing.Font(StringTable.GetString2(240581), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.linkEULA.Location = new System.Drawing.Point(24, 1);
            this.linkEULA.Name = StringTable.GetString2(202216);
            this.linkEULA.Size = new System.Drawing.Size(31, 15);
            this.linkEULA.TabIndex = 25;
            this.linkEULA.TabStop = true;
            this.linkEULA.Text = StringTable.GetString2(207886);
            this.linkEULA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkEULA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleLinkClicked);
            // 
            // LabelHeader
            // 
            this.LabelHeader.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LabelHeader.AutoSize = true;
            this.LabelHeader.Font = new System.Drawing.Font(StringTable.GetString2(240581), 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.LabelHeader.ForeColor = SingletonHolder0772.bdaj();
            this.LabelHeader.Location = new System.Drawing.Point(24, 18);
            this.LabelHeader.Name = StringTable.GetString2(208264);
            this.LabelHeader.Size = new System.Drawing.Size(51, 13);
            this.LabelHeader.TabIndex = 24;
            this.LabelHeader.Text = StringTable.GetString2(208173);
            this.LabelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.welcomePage);
            this.footerPanel.Controls.Add(this.bundlePage);
            this.footerPanel.Controls.Add(this.activationMethodPage);
            this.footerPanel.Controls.Add(this.registerUserPage);
            this.footerPanel.Controls.Add(this.floatingLicensePage);
            this.footerPanel.Controls.Add(this.privacyPolicyPage);
            this.footerPanel.Controls.Add(this.eulaPage);
            this.footerPanel.Controls.Add(this.deactivationPage);
            this.footerPanel.Controls.Add(this.offlineActivationPage);
            this.footerPanel.Controls.Add(this.onlineActivationPage);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerPanel.Location = new System.Drawing.Point(102, 38);
            this.footerPanel.Name = StringTable.GetString2(262056);
            this.footerPanel.Size = new System.Drawing.Size(660, 512);
            this.footerPanel.TabIndex = 11;
            // 
            // welcomePage
            // 
            this.welcomePage.BackColor = System.Drawing.Color.Gainsboro;
            this.welcomePage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.welcomePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welcomePage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.welcomePage.Location = new System.Drawing.Point(0, 0);
            this.welcomePage.Margin = new System.Windows.Forms.Padding(4);
            this.welcomePage.Name = StringTable.GetString2(262050);
            this.welcomePage.Size = new System.Drawing.Size(660, 512);
            this.welcomePage.TabIndex = 3;
            this.welcomePage.WizardParent = null;
            // 
            // bundlePage
            // 
            this.bundlePage.BackColor = System.Drawing.Color.Gainsboro;
            this.bundlePage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bundlePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bundlePage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.bundlePage.Location = new System.Drawing.Point(0, 0);
            this.bundlePage.Margin = new System.Windows.Forms.Padding(4);
            this.bundlePage.Name = StringTable.GetString2(257838);
            this.bundlePage.Size = new System.Drawing.Size(660, 512);
            this.bundlePage.TabIndex = 3;
            this.bundlePage.WizardParent = null;
            this.bundlePage.Visible = false;
            // 
            // activationMethodPage
            // 
            this.activationMethodPage.BackColor = System.Drawing.Color.Gainsboro;
            this.activationMethodPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activationMethodPage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.activationMethodPage.Location = new System.Drawing.Point(0, 0);
            this.activationMethodPage.Margin = new System.Windows.Forms.Padding(4);
            this.activationMethodPage.Name = StringTable.GetString2(257793);
            this.activationMethodPage.PerformOnlineActivation = true;
            this.activationMethodPage.Size = new System.Drawing.Size(660, 512);
            this.activationMethodPage.TabIndex = 2;
            this.activationMethodPage.WizardParent = null;
            // 
            // registerUserPage
            // 
            this.registerUserPage.BackColor = System.Drawing.Color.Gainsboro;
            this.registerUserPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registerUserPage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.registerUserPage.Location = new System.Drawing.Point(0, 0);
            this.registerUserPage.Margin = new System.Windows.Forms.Padding(4);
            this.registerUserPage.Name = StringTable.GetString2(239149);
            this.registerUserPage.Size = new System.Drawing.Size(660, 512);
            this.registerUserPage.TabIndex = 2;
            this.registerUserPage.Text = "";
            this.registerUserPage.WizardParent = null;
            // 
            // floatingLicensePage
            // 
            this.floatingLicensePage.BackColor = System.Drawing.Color.Gainsboro;
            this.floatingLicensePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.floatingLicensePage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.floatingLicensePage.Location = new System.Drawing.Point(0, 0);
            this.floatingLicensePage.Margin = new System.Windows.Forms.Padding(4);
            this.floatingLicensePage.Name = StringTable.GetString2(239509);
            this.floatingLicensePage.Size = new System.Drawing.Size(660, 512);
            this.floatingLicensePage.TabIndex = 2;
            this.floatingLicensePage.Text = "";
            this.floatingLicensePage.WizardParent = null;
            // 
            // privacyPolicyPage
            // 
            this.privacyPolicyPage.BackColor = System.Drawing.Color.Gainsboro;
            this.privacyPolicyPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.privacyPolicyPage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.privacyPolicyPage.Location = new System.Drawing.Point(0, 0);
            this.privacyPolicyPage.Margin = new System.Windows.Forms.Padding(4);
            this.privacyPolicyPage.Name = StringTable.GetString2(237606);
            this.privacyPolicyPage.Size = new System.Drawing.Size(660, 512);
            this.privacyPolicyPage.TabIndex = 2;
            this.privacyPolicyPage.Text = "";
            this.privacyPolicyPage.WizardParent = null;
            // 
            // eulaPage
            // 
            this.eulaPage.BackColor = System.Drawing.Color.Gainsboro;
            this.eulaPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eulaPage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.eulaPage.Location = new System.Drawing.Point(0, 0);
            this.eulaPage.Margin = new System.Windows.Forms.Padding(4);
            this.eulaPage.Name = StringTable.GetString2(260322);
            this.eulaPage.Size = new System.Drawing.Size(660, 512);
            this.eulaPage.TabIndex = 7;
            this.eulaPage.WizardParent = null;
            // 
            // deactivationPage
            // 
            this.deactivationPage.BackColor = System.Drawing.Color.Gainsboro;
            this.deactivationPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deactivationPage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.deactivationPage.Location = new System.Drawing.Point(0, 0);
            this.deactivationPage.Margin = new System.Windows.Forms.Padding(4);
            this.deactivationPage.Name = StringTable.GetString2(200374);
            this.deactivationPage.Size = new System.Drawing.Size(660, 512);
            this.deactivationPage.TabIndex = 6;
            this.deactivationPage.WizardParent = null;
            // 
            // offlineActivationPage
            // 
            this.offlineActivationPage.BackColor = System.Drawing.Color.Gainsboro;
            this.offlineActivationPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.offlineActivationPage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.offlineActivationPage.Location = new System.Drawing.Point(0, 0);
            this.offlineActivationPage.Margin = new System.Windows.Forms.Padding(4);
            this.offlineActivationPage.Name = StringTable.GetString2(199857);
            this.offlineActivationPage.Size = new System.Drawing.Size(660, 512);
            this.offlineActivationPage.TabIndex = 5;
            this.offlineActivationPage.Text = "";
            this.offlineActivationPage.WizardParent = null;
            // 
            // onlineActivationPage
            // 
            this.onlineActivationPage.BackColor = System.Drawing.Color.Gainsboro;
            this.onlineActivationPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.onlineActivationPage.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            this.onlineActivationPage.Location = new System.Drawing.Point(0, 0);
            this.onlineActivationPage.Margin = new System.Windows.Forms.Padding(4);
            this.onlineActivationPage.Name = StringTable.GetString2(240109);
            this.onlineActivationPage.Size = new System.Drawing.Size(660, 512);
            this.onlineActivationPage.TabIndex = 4;
            this.onlineActivationPage.WizardParent = null;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.bottomPanel.Controls.Add(this.tableLayoutPanel);
            this.bottomPanel.Controls.Add(this.statusPanel);
            this.bottomPanel.Controls.Add(this.separatorPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(102, 512);
            this.bottomPanel.Name = StringTable.GetString2(240073);
            this.bottomPanel.Size = new System.Drawing.Size(660, 38);
            this.bottomPanel.TabIndex = 12;
            // 
            // separatorPanel
            // 
            this.separatorPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.separatorPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorPanel.Location = new System.Drawing.Point(0, 0);
            this.separatorPanel.Name = StringTable.GetString2(240015);
            this.separatorPanel.Size = new System.Drawing.Size(660, 1);
            this.separatorPanel.TabIndex = 14;
            // 
            // buttonLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel.Controls.Add(this.ButtonCancel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.continueButton, 4, 0);
            this.tableLayoutPanel.Controls.Add(this.backButton, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.ButtonFinish, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Font = new System.Drawing.Font(StringTable.GetString2(240581), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel.Name = StringTable.GetString2(249977);
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(660, 38);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Active = true;
            this.ButtonCancel.Activecolor = SingletonHolder339.baam();
            this.ButtonCancel.AutoSize = true;
            this.ButtonCancel.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ButtonCancel.BackColor = SingletonHolder339.baam();
            this.ButtonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ButtonCancel.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.ButtonCancel.BorderRadius = 25;
            this.ButtonCancel.ButtonText = StringTable.GetString2(239275);
            this.ButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonCancel.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.ButtonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonCancel.Font = new System.Drawing.Font(StringTable.GetString2(240581), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ButtonCancel.ForeColor = System.Drawing.Color.Black;
            this.ButtonCancel.Iconcolor = System.Drawing.Color.Transparent;
            this.ButtonCancel.Iconimage = null;
            this.ButtonCancel.Iconimage_right = null;
            this.ButtonCancel.Iconimage_right_Selected = null;
            this.ButtonCancel.Iconimage_Selected = null;
            this.ButtonCancel.IconMarginLeft = 0;
            this.ButtonCancel.IconMarginRight = 0;
            this.ButtonCancel.IconRightVisible = true;
            this.ButtonCancel.IconRightZoom = 0D;
            this.ButtonCancel.IconVisible = false;
            this.ButtonCancel.IconZoom = 1D;
            this.ButtonCancel.Image = null;
            this.ButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonCancel.IsTab = true;
            this.ButtonCancel.Location = new System.Drawing.Point(188, 4);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonCancel.MaximumSize = new System.Drawing.Size(0, 29);
            this.ButtonCancel.MinimumSize = new System.Drawing.Size(100, 0);
            this.ButtonCancel.Name = StringTable.GetString2(199816);
            this.ButtonCancel.Normalcolor = SingletonHolder339.baam();
            this.ButtonCancel.OnHovercolor = ButtonColorProvider.bcop();
            this.ButtonCancel.OnHoverTextColor = System.Drawing.Color.Black;
            this.ButtonCancel.selected = true;
            this.ButtonCancel.Size = new System.Drawing.Size(170, 29);
            this.ButtonCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.ButtonCancel.TabIndex = 7;
            this.ButtonCancel.Text = StringTable.GetString2(239275);
            this.ButtonCancel.Textcolor = System.Drawing.Color.Black;
            this.ButtonCancel.TextFont = new System.Drawing.Font(StringTable.GetString2(240581), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ButtonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonCancel.UseVisualStyleBackColor = false;
            this.ButtonCancel.Zoom = 0;
            this.ButtonCancel.Click += new System.EventHandler(this.HandleNavigation);
            // 
            // continueButton
            // 
            this.continueButton.Active = true;
            this.continueButton.Activecolor = SingletonHolder339.baam();
            this.continueButton.AutoSize = true;
            this.continueButton.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.continueButton.BackColor = SingletonHolder339.baam();
            this.continueButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.continueButton.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.continueButton.BorderRadius = 25;
            this.continueButton.ButtonText = StringTable.GetString2(256192);
            this.continueButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.continueButton.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.continueButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.continueButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.continueButton.Font = new System.Drawing.Font(StringTable.GetString2(240581), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.continueButton.ForeColor = System.Drawing.Color.Black;
            this.continueButton.Iconcolor = System.Drawing.Color.Transparent;
            this.continueButton.Iconimage = null;
            this.continueButton.Iconimage_right = null;
            this.continueButton.Iconimage_right_Selected = null;
            this.continueButton.Iconimage_Selected = null;
            this.continueButton.IconMarginLeft = 0;
            this.continueButton.IconMarginRight = 0;
            this.continueButton.IconRightVisible = true;
            this.continueButton.IconRightZoom = 0D;
            this.continueButton.IconVisible = false;
            this.continueButton.IconZoom = 1D;
            this.continueButton.Image = null;
            this.continueButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.continueButton.IsTab = true;
            this.continueButton.Location = new System.Drawing.Point(530, 4);
            this.continueButton.Margin = new System.Windows.Forms.Padding(4);
            this.continueButton.MaximumSize = new System.Drawing.Size(0, 29);
            this.continueButton.MinimumSize = new System.Drawing.Size(100, 0);
            this.continueButton.Name = StringTable.GetString2(256237);
            this.continueButton.Normalcolor = SingletonHolder339.baam();
            this.continueButton.OnHovercolor = ButtonColorProvider.bcop();
            this.continueButton.OnHoverTextColor = System.Drawing.Color.Black;
            this.continueButton.selected = true;
            this.continueButton.Size = new System.Drawing.Size(126, 29);
            this.continueButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.continueButton.TabIndex = 5;
            this.continueButton.Text = StringTable.GetString2(256192);
            this.continueButton.Textcolor = System.Drawing.Color.Black;
            this.continueButton.TextFont = new System.Drawing.Font(StringTable.GetString2(240581), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.continueButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.continueButton.UseVisualStyleBackColor = false;
            this.continueButton.Zoom = 0;
            this.continueButton.Click += new System.EventHandler(this.HandleNavigationClick);
            // 
            // ButtonFinish
            // 
            this.ButtonFinish.Active = true;
            this.ButtonFinish.Activecolor = SingletonHolder339.baam();
            this.ButtonFinish.AutoSize = true;
            this.ButtonFinish.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ButtonFinish.BackColor = SingletonHolder339.baam();
            this.ButtonFinish.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ButtonFinish.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.ButtonFinish.BorderRadius = 25;
            this.ButtonFinish.ButtonText = StringTable.GetString2(240588);
            this.ButtonFinish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonFinish.DisabledColor = jzf.bscm();
            this.ButtonFinish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonFinish.Font = new System.Drawing.Font(StringTable.GetString2(240581), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ButtonFinish.ForeColor = System.Drawing.Color.Black;
            this.ButtonFinish.Iconcolor = System.Drawing.Color.Transparent;
            this.ButtonFinish.Iconimage = null;
            this.ButtonFinish.Iconimage_right = null;
            this.ButtonFinish.Iconimage_right_Selected = null;
            this.ButtonFinish.Iconimage_Selected = null;
            this.ButtonFinish.IconMarginLeft = 0;
            this.ButtonFinish.IconMarginRight = 0;
            this.ButtonFinish.IconRightVisible = true;
            this.ButtonFinish.IconRightZoom = 0D;
            this.ButtonFinish.IconVisible = false;
            this.ButtonFinish.IconZoom = 1D;
            this.ButtonFinish.Image = null;
            this.ButtonFinish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonFinish.IsTab = true;
            this.ButtonFinish.Location = new System.Drawing.Point(8, 4);
            this.ButtonFinish.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.ButtonFinish.MaximumSize = new System.Drawing.Size(0, 29);
            this.ButtonFinish.MinimumSize = new System.Drawing.Size(100, 0);
            this.ButtonFinish.Name = StringTable.GetString2(249928);
            this.ButtonFinish.Normalcolor = SingletonHolder339.baam();
            this.ButtonFinish.OnHovercolor = ButtonColorProvider.bcop();
            this.ButtonFinish.OnHoverTextColor = System.Drawing.Color.Black;
            this.ButtonFinish.selected = true;
            this.ButtonFinish.Size = new System.Drawing.Size(170, 29);
            this.ButtonFinish.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.ButtonFinish.TabIndex = 6;
            this.ButtonFinish.Text = StringTable.GetString2(240588);
            this.ButtonFinish.Textcolor = System.Drawing.Color.Black;
            this.ButtonFinish.TextFont = new System.Drawing.Font(StringTable.GetString2(240581), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ButtonFinish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonFinish.UseVisualStyleBackColor = false;
            this.ButtonFinish.Zoom = 0;
            this.ButtonFinish.Click += new System.EventHandler(this.HandleActivate);
            // 
            // imageList
            // 
            this.imageListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(249926))));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge.Images.SetKeyName(0, StringTable.GetString2(249869));
            this.imageListLarge.Images.SetKeyName(1, StringTable.GetString2(250320));
            this.imageListLarge.Images.SetKeyName(2, StringTable.GetString2(250262));
            this.imageListLarge.Images.SetKeyName(3, StringTable.GetString2(250214));
            this.imageListLarge.Images.SetKeyName(4, StringTable.GetString2(250178));
            this.imageListLarge.Images.SetKeyName(5, StringTable.GetString2(199733));
            this.imageListLarge.Images.SetKeyName(6, StringTable.GetString2(198934));
            this.imageListLarge.Images.SetKeyName(7, StringTable.GetString2(197153));
            this.imageListLarge.Images.SetKeyName(8, StringTable.GetString2(199286));
            this.imageListLarge.Images.SetKeyName(9, StringTable.GetString2(199248));
            this.imageListLarge.Images.SetKeyName(10, StringTable.GetString2(198863));
            this.imageListLarge.Images.SetKeyName(11, StringTable.GetString2(198810));
            this.imageListLarge.Images.SetKeyName(12, StringTable.GetString2(199649));
            this.imageListLarge.Images.SetKeyName(13, StringTable.GetString2(199432));
            this.imageListLarge.Images.SetKeyName(14, StringTable.GetString2(199374));
            this.imageListLarge.Images.SetKeyName(15, StringTable.GetString2(199342));
            this.imageListLarge.Images.SetKeyName(16, StringTable.GetString2(200183));
            this.imageListLarge.Images.SetKeyName(17, StringTable.GetString2(200011));
            this.imageListLarge.Images.SetKeyName(18, StringTable.GetString2(197020));
            // 
            // textComponent
            // 
            this.openFileDialog.FileName = StringTable.GetString2(196999);
            // 
            // imageListAlt
            // 
            this.imageListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.GetString2(199681))));
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSmall.Images.SetKeyName(0, StringTable.GetString2(249869));
            this.imageListSmall.Images.SetKeyName(1, StringTable.GetString2(250178));
            this.imageListSmall.Images.SetKeyName(2, StringTable.GetString2(250320));
            this.imageListSmall.Images.SetKeyName(3, StringTable.GetString2(199196));
            this.imageListSmall.Images.SetKeyName(4, StringTable.GetString2(250214));
            this.imageListSmall.Images.SetKeyName(5, StringTable.GetString2(199733));
            this.imageListSmall.Images.SetKeyName(6, StringTable.GetString2(199944));
            this.imageListSmall.Images.SetKeyName(7, StringTable.GetString2(240562));
            this.imageListSmall.Images.SetKeyName(8, StringTable.GetString2(240539));
            this.imageListSmall.Images.SetKeyName(9, StringTable.GetString2(240517));
            this.imageListSmall.Images.SetKeyName(10, StringTable.GetString2(240481));
            this.imageListSmall.Images.SetKeyName(11, StringTable.GetString2(240458));
            this.imageListSmall.Images.SetKeyName(12, StringTable.GetString2(240434));
            this.imageListSmall.Images.SetKeyName(13, StringTable.GetString2(240401));
            this.imageListSmall.Images.SetKeyName(14, StringTable.GetString2(239857));
            this.imageListSmall.Images.SetKeyName(15, StringTable.GetString2(239835));
            this.imageListSmall.Images.SetKeyName(16, StringTable.GetString2(239814));
            this.imageListSmall.Images.SetKeyName(17, StringTable.GetString2(239689));
            // 
            // QlmWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.headerPanel);
            this.Location = new System.Drawing.Point(200, 200);
            this.Name = StringTable.GetString2(239666);
            this.Size = new System.Drawing.Size(762, 550);
            this.Text = "";
            this.Load += new System.EventHandler(this.RefreshInfoLabel);
            this.SizeChanged += new System.EventHandler(this.HandleSizeChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RaiseMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleMouseEnter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleMouseLeave);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonMinimize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.footerPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.continueButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonFinish)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
