using QlmLicenseLib;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace QlmControls.v10;

[System.ComponentModel.ToolboxItem(false)]
public class wizardPageEula : QlmWizardPage, IDisposable
{
    private bool offlineSelected;

    private System.ComponentModel.IContainer components;

    internal PictureBox picWizard;

    private ToolTip toolTip;

    private ErrorProvider errorProvider;

    internal Label lblTitle;

    private TableLayoutPanel tableLayoutPanel;

    internal QlmButton btnOffline;

    internal WebBrowser eulaBrowser;

    protected override Control CardContentControl => tableLayoutPanel;

    public wizardPageEula()
    {
        InitializeComponent();
        this.DoubleBuffered = true;
        lblTitle.Text = WizardText.GetEulaTitle();
        btnOffline.Text = WizardText.GetOfflineButtonText();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    public override void Initialize(QlmWizardControl parent)
    {
        QlmWizardSupport.Initialize(this, parent);
    }

    public override void PostInitialize()
    {
        if (wizardParent != null)
        {
            lblTitle.Text = Functions.GetEulaTitle(wizardParent);
            eulaBrowser.ScriptErrorsSuppressed = true;
            eulaBrowser.Navigate(Functions.GetEulaUrl(wizardParent));
            picWizard.Image = Functions.GetWizardImage(wizardParent, picWizard.Image);
        }
        SetFinishButton();
    }

    private void wizardPageEula_Load(object sender, EventArgs e)
    {
        SetFinishButton();
    }

    public override void PositionControls()
    {
        btnOffline.Anchor = AnchorStyles.Right;
    }

    private void wizardPageEula_VisibleChanged(object sender, EventArgs e)
    {
        SetFinishButton();
    }

    private void btnOffline_Click(object sender, EventArgs e)
    {
        offlineSelected = true;
        SetFinishButton();
    }

    public override void NextPage()
    {
        if (Functions.IsTrial(wizardParent))
        {
            if ((wizardParent.floatingLicenseCheckBoxVisible && wizardParent.welcomePage.chkFloatingLicense.Checked) || !wizardParent.floatingLicenseCheckBoxVisible)
            {
                Functions.ShowPage(Functions.GetNextPage(wizardParent, wizardParent.trialPage));
                return;
            }
        }
        if (!Functions.IsSilent(wizardParent) && !Functions.IsRehostOnline(wizardParent) && !Functions.IsReactivate(wizardParent) && !Functions.HasLicenseKey(wizardParent))
        {
            Functions.ShowPage(Functions.GetNextPage(wizardParent, wizardParent.activationPage));
            return;
        }
        if (Functions.LicenseExpired(wizardParent))
        {
            Functions.ShowPage(Functions.GetNextPage(wizardParent, wizardParent.expiredPage));
            return;
        }
        if (Functions.IsOfflineMode(wizardParent))
        {
            Functions.ShowPage(Functions.GetNextPage(wizardParent, wizardParent.offlinePage));
            return;
        }
        if (Functions.IsReactivate(wizardParent) && Functions.IsRehostUsingLimits(wizardParent.licenseInfo))
        {
            Functions.ShowPage(Functions.GetNextPage(wizardParent, wizardParent.reactivatePage));
            return;
        }
        if (Functions.IsRehostOnline(wizardParent) && !Functions.IsRehostUsingLimits(wizardParent.licenseInfo))
        {
            Functions.ShowPage(Functions.GetNextPage(wizardParent, wizardParent.StatusDeactivated));
            return;
        }
        wizardParent.SelectPage(this);
    }

    public override void SetFinishButton()
    {
        if (offlineSelected)
        {
            if (wizardParent.IsLastPage(this))
            {
                wizardParent.SetPageButton(this, WizardCaptions.Finish, true);
                FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
                return;
            }
            wizardParent.SetPageButton(this, WizardCaptions.Next, true);
            FinishButtonAction = QlmWizardPage.EFinishButtonAction.Next;
            return;
        }
        wizardParent.SetPageButton(this, Properties.Resources.CancelButtonText, true);
        FinishButtonAction = QlmWizardPage.EFinishButtonAction.Cancel;
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.picWizard = new System.Windows.Forms.PictureBox();
        this.lblTitle = new System.Windows.Forms.Label();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
        this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.eulaBrowser = new System.Windows.Forms.WebBrowser();
        this.btnOffline = new QlmControls.QlmButton();
        ((System.ComponentModel.ISupportInitialize)this.picWizard).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this.errorProvider).BeginInit();
        this.tableLayoutPanel.SuspendLayout();
        base.SuspendLayout();
        this.picWizard.Enabled = false;
        this.picWizard.Image = Properties.Resources.WizardEula;
        this.picWizard.Location = new System.Drawing.Point(13, 12);
        this.picWizard.Margin = new System.Windows.Forms.Padding(8, 12, 8, 8);
        this.picWizard.MinimumSize = new System.Drawing.Size(32, 32);
        this.picWizard.Name = StringTable.GetString2(86771);
        this.picWizard.Size = new System.Drawing.Size(32, 32);
        this.picWizard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picWizard.TabIndex = 52;
        this.picWizard.TabStop = false;
        this.lblTitle.AutoSize = true;
        this.lblTitle.Font = new System.Drawing.Font(StringTable.GetString2(87509), 20f);
        this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lblTitle.Location = new System.Drawing.Point(61, 8);
        this.lblTitle.Margin = new System.Windows.Forms.Padding(8);
        this.lblTitle.Name = StringTable.GetString2(87065);
        this.lblTitle.Size = new System.Drawing.Size(325, 33);
        this.lblTitle.TabIndex = 0;
        this.lblTitle.Text = StringTable.GetString2(87537);
        this.errorProvider.ContainerControl = this;
        this.tableLayoutPanel.RowCount = 2;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48f));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
        this.tableLayoutPanel.Controls.Add(this.eulaBrowser, 1, 1);
        this.tableLayoutPanel.Controls.Add(this.picWizard, 0, 0);
        this.tableLayoutPanel.Controls.Add(this.lblTitle, 1, 0);
        this.tableLayoutPanel.Controls.Add(this.btnOffline, 1, 2);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel.Name = StringTable.GetString2(87455);
        this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.tableLayoutPanel.ColumnCount = 3;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52f));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51f));
        this.tableLayoutPanel.Size = new System.Drawing.Size(598, 452);
        this.tableLayoutPanel.TabIndex = 0;
        this.eulaBrowser.BackColor = System.Drawing.Color.White;
        this.eulaBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
        this.eulaBrowser.Location = new System.Drawing.Point(63, 62);
        this.eulaBrowser.Margin = new System.Windows.Forms.Padding(10);
        this.eulaBrowser.Name = StringTable.GetString2(87418);
        this.eulaBrowser.Padding = new System.Windows.Forms.Padding(10);
        this.eulaBrowser.Size = new System.Drawing.Size(525, 280);
        this.eulaBrowser.TabIndex = 100;
        if (System.Uri.TryCreate(StringTable.GetString2(87106), System.UriKind.Absolute, out System.Uri eulaStartUrl)) this.eulaBrowser.Url = eulaStartUrl;
        this.btnOffline.TabStop = false;
        this.btnOffline.AlternateBackColor = System.Drawing.Color.Transparent;
        this.btnOffline.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnOffline.AutoSize = true;
        this.btnOffline.BackColor = System.Drawing.Color.Transparent;
        this.btnOffline.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.btnOffline.BorderRadius = 25;
        this.btnOffline.ButtonText = StringTable.GetString2(87113);
        this.btnOffline.Cursor = System.Windows.Forms.Cursors.Hand;
        this.btnOffline.DisabledColor = System.Drawing.SystemColors.ControlText;
        this.btnOffline.Font = new System.Drawing.Font(StringTable.GetString2(87509), 12f);
        this.btnOffline.ForeColor = System.Drawing.Color.White;
        this.btnOffline.Iconimage_Selected = null;
        this.btnOffline.Iconimage = null;
        this.btnOffline.Iconimage_Selected = null;
        this.btnOffline.Iconimage_Selected = null;
        this.btnOffline.IconOffsetX = 0;
        this.btnOffline.IconOffsetY = 0;
        this.btnOffline.IconVisible = true;
        this.btnOffline.ImageAngle = 0d;
        this.btnOffline.ImageGlow = true;
        this.btnOffline.ImageOpacity = 50d;
        this.btnOffline.ImeMode = System.Windows.Forms.ImeMode.Off;
        this.btnOffline.IsDefault = false;
        this.btnOffline.Location = new System.Drawing.Point(431, 357);
        this.btnOffline.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.btnOffline.MaximumSize = new System.Drawing.Size(0, 31);
        this.btnOffline.MinimumSize = new System.Drawing.Size(109, 31);
        this.btnOffline.Name = StringTable.GetString2(86666);
        this.btnOffline.Normalcolor = System.Drawing.Color.Transparent;
        this.btnOffline.Activecolor = System.Drawing.Color.DarkGray;
        this.btnOffline.RippleColor = System.Drawing.Color.DimGray;
        this.btnOffline.ShowFocusBorder = false;
        this.btnOffline.Size = new System.Drawing.Size(140, 31);
        this.btnOffline.TabIndex = 11;
        this.btnOffline.Text = StringTable.GetString2(87113);
        this.btnOffline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.btnOffline.OnHoverTextColor = System.Drawing.Color.DimGray;
        this.btnOffline.TextHoverFont = new System.Drawing.Font(StringTable.GetString2(87509), 12f);
        this.btnOffline.Click += new System.EventHandler(this.btnOffline_Click);
        base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.White;
        base.Controls.Add(this.tableLayoutPanel);
        base.Name = StringTable.GetString2(87367);
        base.Padding = new System.Windows.Forms.Padding(24, 20, 24, 56);
        base.Size = new System.Drawing.Size(598, 452);
        this.Text = "";
        base.Load += new System.EventHandler(this.wizardPageEula_Load);
        base.VisibleChanged += new System.EventHandler(this.wizardPageEula_VisibleChanged);
        ((System.ComponentModel.ISupportInitialize)this.picWizard).EndInit();
        ((System.ComponentModel.ISupportInitialize)this.errorProvider).EndInit();
        this.tableLayoutPanel.ResumeLayout(false);
        this.tableLayoutPanel.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
