/*
 * Runs a wizard page where the user types an e-mail address or an activation key into one text
 * box. Each text change recomputes a validity flag. When that fails and online activation is on,
 * the trimmed text goes to the parent wizard's key processing, and an accepted key is copied into
 * the offline and deactivation pages. The Reactivate button updates or clears the parent's
 * activation state and notifies page handlers. Almost all state lives in wizardParent, so
 * PostInitialize must run after the parent is attached for the theming to apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace QlmControls.v10;

/// <summary>
/// Wizard page for online license activation.
/// </summary>
[ToolboxItem(false)]
public partial class wizardPageOnlineActivation : QlmWizardPage
{
    public wizardPageOnlineActivation()
    {
        // InitializeComponent must run first because it creates the controls; the resource texts
        // assigned next replace the designer texts.
        InitializeComponent();

        // Set resource strings for UI elements.
        hintLabel.Text = Properties.Resources.lblEmailHint;
        btnActivationBack.Text = Properties.Resources.btnBack;
        lblActivationHeading.Text = Properties.Resources.PublishedLicenseNoticeHeading;
    }

    /// <summary>
    /// True only when the parent has e-mail activation enabled and IsEmailValid succeeds;
    /// recomputed on validating, on text change and on a Reactivate click.
    /// </summary>
    private bool fValidActivationCode;

    private IContainer components;
    internal ActivationTextBox emailTextBox;
    internal Label lblPasswordMessage;
    internal PictureBox infoIcon;
    internal QlmButton btnActivationReactivate;
    internal Label lblActivationTop;
    internal QlmButton btnActivationBack;
    internal PictureBox picActivationErrorIcon;
    internal PictureBox picActivation;
    internal Label hintLabel;
    internal Label lblActivationHeading;
    internal TableLayoutPanel layoutPanelActivation;

    /// <summary>
    /// Regular expression for matching an e-mail address.
    /// </summary>
    public const string MATCH_EMAIL_REGEXP = @"[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[A-Za-z0-9](?:[A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z0-9](?:[A-Z-a-z0-9-]*[A-Za-z0-9])?";

    /// <summary>
    /// Holds the untrimmed text last handed to key processing; it is set only on the
    /// online-activation path.
    /// </summary>
    private string strActivationCode = string.Empty;

    protected override Control CardContentControl
    {
        get
        {
            return layoutPanelActivation;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if ((components != null))
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    internal void OnPageEnter(object sender, EventArgs e)
    {
    }

    internal void ClearDefaultEmail(object sender, EventArgs e)
    {
        // Runs on Enter and clears the box only when its text starts with the table's default
        // prefix, so typed text is kept; clearing also raises TextChanged.
        if (emailTextBox.Text.StartsWith(StringTable.GetString2(188568)))
        {
            emailTextBox.Text = string.Empty;
        }
    }

    internal void OnEmailLeave(object sender, EventArgs e)
    {
    }

    internal void OnEmailValidating(object sender, CancelEventArgs e)
    {
        if (wizardParent.EmailActivationEnabled)
        {
            // Only refreshes the flag; e.Cancel is never set, so focus can always leave the box.
            fValidActivationCode = IsEmailValid();
        }
        else
        {
            fValidActivationCode = false;
        }
    }

    internal void OnEmailKeyDown(object sender, KeyEventArgs e)
    {
    }

    internal void OnEmailKeyPress(object sender, KeyPressEventArgs e)
    {
    }

    internal void OnEmailKeyUp(object sender, KeyEventArgs e)
    {
    }

    private void btnActivationReactivate_Click(object sender, EventArgs e)
    {
        // The && short-circuits, so IsEmailValid is not called when e-mail activation is disabled.
        fValidActivationCode = wizardParent.EmailActivationEnabled && IsEmailValid();
        if (fValidActivationCode)
        {
            wizardParent.UpdateActivationState(emailTextBox.Text);
        }
        else
        {
            wizardParent.ClearActivationState();
        }
        // Handlers are notified after the state update or clear, whichever branch ran.
        wizardParent.NotifyWizardPageHandlers(sender, e);
        if (wizardParent.isTrialPreview)
        {
            // The upgrade is skipped when consent is already Published, so repeated clicks do not
            // upgrade twice.
            if (wizardParent.ValidActivationCode && (wizardParent.GetProductPrivacyConsentStatus() != QlmWizardControl.EPrivacyConsentStatus.Published))
            {
                // If the user has an ActivationCode for the license then automatically upgrade 
                // the privacy settings to Published.
                wizardParent.UpgradePrivacySettings();
            }

            // Specify whether any of the pages are valid.
            bool fPageValid = wizardParent.SomePagesAreValid(this);
            // Finish is shown if any page is valid; otherwise Next.
            wizardParent.SetPageButton(this, (fPageValid ? Properties.Resources.btnFinish : Properties.Resources.btnNext), true);
        }
    }

    public override void NextPage()
    {
        MoveToNextPage();
    }

    public override void SetFinishButton()
    {
        // There are three outcomes: trial preview with some valid page gives Finish, trial preview
        // with none gives Next, and outside trial preview the page gets Cancel.
        if (wizardParent.isTrialPreview)
        {
            if (wizardParent.SomePagesAreValid(this))
            {
                wizardParent.SetPageButton(this, Properties.Resources.btnFinish, true);
                // Display the Finish button.
                this.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
            }
            else
            {
                wizardParent.SetPageButton(this, Properties.Resources.btnNext, true);
                // Display the Next button.
                this.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Next;
            }
        }
        else
        {
            wizardParent.SetPageButton(this, Properties.Resources.btnCancel, true);
            // Display the Cancel button.
            this.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Cancel;
        }
    }

    private void wizardPageOnlineActivation_Load(object sender, EventArgs e)
    {
        RefreshPage();
    }

    public override void PositionControls()
    {
        btnActivationReactivate.Anchor = AnchorStyles.Right;
    }

    private void btnActivationBack_Click(object sender, EventArgs e)
    {
        wizardParent.OperationBackClicked();
    }

    private void OnEmailTextChanged(object sender, EventArgs e)
    {
        if (wizardParent.EmailActivationEnabled)
        {
            fValidActivationCode = IsEmailValid();
        }
        else
        {
            fValidActivationCode = false;
        }
        // A valid e-mail clears the message and error icon, shows the success image and returns
        // before any key processing.
        if (fValidActivationCode)
        {
            lblPasswordMessage.Text = string.Empty;
            picActivationErrorIcon.Image = null;
            infoIcon.Image = wizardParent.SuccessImage;
            return;
        }

        if (wizardParent.OnlineActivationEnabled)
        {
            this.strActivationCode = emailTextBox.Text;

            string strEnterText = this.strActivationCode.Trim();
            bool fEmailLicenseKey = false;
            string strErrorMessage = string.Empty;
            // Clearing trial preview here means a later Reactivate click skips its trial branch.
            wizardParent.isTrialPreview = false;
            bool fUpgradePrivacySettings = false;
            // The error message and the two flags come back by ref.
            wizardParent.ProcessActivationKey(strEnterText, true, true, true, ref fEmailLicenseKey, ref strErrorMessage, ref fUpgradePrivacySettings);

            // On acceptance the key is stored and the trimmed text is copied to both sibling
            // pages. UpdateLicenseInfo runs before QlmComputerKey is read, so the secondary box
            // gets the refreshed value.
            if (wizardParent.keyAccepted)
            {
                wizardParent.StoreActivationKey();
                wizardParent.offlineActivationPage.ActivationKeyBox.Text = strEnterText;
                wizardParent.deactivationPage.codeTextBox.Text = strEnterText;
                wizardParent.QlmActivationKey = strEnterText;
                wizardParent.UpdateLicenseInfo();
                wizardParent.offlineActivationPage.SecondaryCodeBox.Text = wizardParent.QlmComputerKey;
            }
        }
    }

    private void wizardPageOnlineActivation_SizeChanged(object sender, EventArgs e)
    {
        RefreshPage();
    }

    public override void PostInitialize()
    {
        // Theming and the button scaling need wizardParent; RefreshPage still runs without it.
        if (wizardParent != null)
        {
            lblActivationTop.Text = wizardParent.GetOnlineActivationText();
            infoIcon.Image = wizardParent.ApplyThemeColor(infoIcon.Image);
            picActivation.Image = wizardParent.ApplyThemeColor(picActivation.Image);
            picActivationErrorIcon.Image = wizardParent.ApplyThemeColor(picActivationErrorIcon.Image);
            wizardParent.ScaleButton(btnActivationReactivate, 1.2);
        }
        RefreshPage();
    }

    private void infoIcon_Click(object sender, EventArgs e)
    {
        // Both icons send clicks to the same parent request.
        wizardParent.RequestOnlineActivationFocus();
    }

    private void picActivationErrorIcon_Click(object sender, EventArgs e)
    {
        wizardParent.RequestOnlineActivationFocus();
    }

    /// <summary>
    /// Builds the controls inside BeginInit/SuspendLayout so properties apply in one batch. The
    /// table has 5 columns: 52 px, three percentage columns, and 66 px. It has 6 rows: the first is
    /// 52 px and the rest are auto-sized. Placement by row is icon and heading in row 0, intro text
    /// in row 1, hint in row 2, text box in row 3 with the info icon in column 4, buttons in row 4,
    /// and error icon and message in row 5.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(wizardPageOnlineActivation));
        picActivation = new PictureBox();
        hintLabel = new Label();
        emailTextBox = new ActivationTextBox();
        btnActivationBack = new QlmButton();
        infoIcon = new PictureBox();
        picActivationErrorIcon = new PictureBox();
        lblPasswordMessage = new Label();
        btnActivationReactivate = new QlmButton();
        lblActivationTop = new Label();
        lblActivationHeading = new Label();
        layoutPanelActivation = new TableLayoutPanel();
        ((ISupportInitialize)picActivation).BeginInit();
        ((ISupportInitialize)btnActivationBack).BeginInit();
        ((ISupportInitialize)infoIcon).BeginInit();
        ((ISupportInitialize)picActivationErrorIcon).BeginInit();
        ((ISupportInitialize)btnActivationReactivate).BeginInit();
        layoutPanelActivation.SuspendLayout();
        SuspendLayout();

        picActivation.Enabled = false;
        picActivation.Image = QlmImages.OnlineActivation;
        picActivation.Location = new Point(13, 12);
        picActivation.Margin = new Padding(8, 12, 8, 8);
        picActivation.MinimumSize = new Size(32, 32);
        picActivation.Name = StringTable.GetString2(192645);
        picActivation.Size = new Size(32, 32);
        picActivation.SizeMode = PictureBoxSizeMode.StretchImage;
        picActivation.TabIndex = 53;
        picActivation.TabStop = false;

        hintLabel.AutoSize = true;
        layoutPanelActivation.SetColumnSpan(hintLabel, 3);
        hintLabel.Font = new Font(StringTable.GetString2(192700), 12f);
        hintLabel.ForeColor = QlmColors.Light;
        hintLabel.Location = new Point(8, 133);
        hintLabel.Name = StringTable.GetString2(188747);
        hintLabel.Size = new Size(214, 19);
        hintLabel.TabIndex = 2;
        hintLabel.Text = StringTable.GetString2(188732);

        emailTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        emailTextBox.BackColor = QlmColors.Light;
        emailTextBox.NormalColor = QlmColors.Accent;
        emailTextBox.InnerBackColor = QlmColors.Light;
        emailTextBox.HighlightColor = QlmColors.Accent;
        emailTextBox.BorderWidth = 1;
        emailTextBox.ForeColor = QlmColors.TextBoxFore;
        layoutPanelActivation.SetColumnSpan(emailTextBox, 4);
        emailTextBox.HasError = false;
        emailTextBox.IsPassword = false;
        emailTextBox.Location = new Point(7, 154);
        emailTextBox.Mask = "";
        emailTextBox.Name = StringTable.GetString2(192670);
        emailTextBox.ReadOnly = false;
        emailTextBox.Size = new Size(522, 32);
        emailTextBox.TabIndex = 3;
        emailTextBox.TextAlign = HorizontalAlignment.Left;
        emailTextBox.ForeColor = QlmColors.TextBoxText;
        emailTextBox.InnerBorderStyle = BorderStyle.None;
        emailTextBox.ControlHeight = 32;
        emailTextBox.ControlSize = new Size(522, 32);
        emailTextBox.TextChanged += new EventHandler(OnEmailTextChanged);
        emailTextBox.KeyDown += new KeyEventHandler(OnEmailKeyDown);
        emailTextBox.KeyUp += new KeyEventHandler(OnEmailKeyUp);
        emailTextBox.KeyPress += new KeyPressEventHandler(OnEmailKeyPress);
        emailTextBox.Enter += new EventHandler(ClearDefaultEmail);
        emailTextBox.Validating += new CancelEventHandler(OnEmailValidating);
        emailTextBox.Leave += new EventHandler(OnEmailLeave);

        btnActivationBack.Active = false;
        btnActivationBack.Activecolor = QlmColors.ButtonBack;
        btnActivationBack.AutoSize = true;
        btnActivationBack.AutoValidate = AutoValidate.Disable;
        btnActivationBack.BackColor = QlmColors.ButtonBack;
        btnActivationBack.BackgroundImageLayout = ImageLayout.Stretch;
        btnActivationBack.BorderColor = QlmColors.Light;
        btnActivationBack.BorderRadius = 25;
        btnActivationBack.ButtonText = StringTable.GetString2(134401);
        layoutPanelActivation.SetColumnSpan(btnActivationBack, 2);
        btnActivationBack.Cursor = Cursors.Hand;
        btnActivationBack.DisabledColor = QlmColors.Light;
        btnActivationBack.FlatStyle = FlatStyle.Flat;
        btnActivationBack.Font = new Font(StringTable.GetString2(192700), 12f);
        btnActivationBack.ForeColor = QlmColors.ButtonFore;
        btnActivationBack.OnHovercolor = QlmColors.ButtonHover;
        btnActivationBack.IconDisabled = null;
        btnActivationBack.Iconimage_Selected = null;
        btnActivationBack.Iconimage = null;
        btnActivationBack.Iconimage_Selected = null;
        btnActivationBack.IconOffsetX = 0;
        btnActivationBack.IconOffsetY = 0;
        btnActivationBack.IconVisible = true;
        btnActivationBack.Angle = 0d;
        btnActivationBack.Rounded = true;
        btnActivationBack.Transparency = 50d;
        btnActivationBack.Image = null;
        btnActivationBack.ImageAlign = ContentAlignment.MiddleLeft;
        btnActivationBack.ImeMode = ImeMode.Off;
        btnActivationBack.IsDefault = false;
        btnActivationBack.Location = new Point(9, 194);
        btnActivationBack.Margin = new Padding(4, 5, 4, 5);
        btnActivationBack.MaximumSize = new Size(0, 31);
        btnActivationBack.MinimumSize = new Size(109, 31);
        btnActivationBack.Name = StringTable.GetString2(134496);
        btnActivationBack.Normalcolor = QlmColors.ButtonBack;
        btnActivationBack.BorderColor = QlmColors.Accent;
        btnActivationBack.Textcolor = QlmColors.ButtonFore;
        btnActivationBack.ShowFocusBorder = false;
        btnActivationBack.Size = new Size(124, 31);
        btnActivationBack.SizeMode = PictureBoxSizeMode.Normal;
        btnActivationBack.TabIndex = 4;
        btnActivationBack.Text = StringTable.GetString2(134401);
        btnActivationBack.Textcolor = QlmColors.ButtonFore;
        btnActivationBack.TextFont = new Font(StringTable.GetString2(192700), 12f);
        btnActivationBack.TextImageRelation = TextImageRelation.ImageBeforeText;
        btnActivationBack.UseVisualStyleBackColor = false;
        btnActivationBack.VerticalOffset = 0;
        btnActivationBack.Click += new EventHandler(btnActivationBack_Click);

        infoIcon.Cursor = Cursors.Hand;
        infoIcon.Image = QlmImages.Info;
        infoIcon.Location = new Point(534, 162);
        infoIcon.Margin = new Padding(3, 10, 3, 3);
        infoIcon.MinimumSize = new Size(24, 24);
        infoIcon.Name = StringTable.GetString2(133547);
        infoIcon.Size = new Size(24, 24);
        infoIcon.SizeMode = PictureBoxSizeMode.StretchImage;
        infoIcon.TabIndex = 35;
        infoIcon.TabStop = false;
        infoIcon.Click += new EventHandler(infoIcon_Click);

        picActivationErrorIcon.Cursor = Cursors.Hand;
        picActivationErrorIcon.Image = QlmImages.Error;
        picActivationErrorIcon.Location = new Point(5, 250);
        picActivationErrorIcon.Margin = new Padding(0, 20, 0, 3);
        picActivationErrorIcon.MinimumSize = new Size(45, 45);
        picActivationErrorIcon.Name = StringTable.GetString2(133870);
        picActivationErrorIcon.Size = new Size(48, 48);
        picActivationErrorIcon.SizeMode = PictureBoxSizeMode.StretchImage;
        picActivationErrorIcon.TabIndex = 34;
        picActivationErrorIcon.TabStop = false;
        picActivationErrorIcon.Click += new EventHandler(picActivationErrorIcon_Click);

        lblPasswordMessage.AutoSize = true;
        layoutPanelActivation.SetColumnSpan(lblPasswordMessage, 3);
        lblPasswordMessage.Font = new Font(StringTable.GetString2(192700), 12f);
        lblPasswordMessage.ForeColor = QlmColors.Light;
        lblPasswordMessage.Location = new Point(60, 255);
        lblPasswordMessage.Margin = new Padding(3, 25, 3, 0);
        lblPasswordMessage.Name = StringTable.GetString2(133523);
        lblPasswordMessage.Size = new Size(0, 19);
        lblPasswordMessage.TabIndex = 6;

        btnActivationReactivate.Active = false;
        btnActivationReactivate.Activecolor = QlmColors.ButtonBack;
        btnActivationReactivate.AutoSize = true;
        btnActivationReactivate.AutoValidate = AutoValidate.Disable;
        btnActivationReactivate.BackColor = QlmColors.ButtonBack;
        btnActivationReactivate.BackgroundImageLayout = ImageLayout.Stretch;
        btnActivationReactivate.BorderColor = QlmColors.Light;
        btnActivationReactivate.BorderRadius = 25;
        btnActivationReactivate.ButtonText = StringTable.GetString2(193382);
        layoutPanelActivation.SetColumnSpan(btnActivationReactivate, 2);
        btnActivationReactivate.Cursor = Cursors.Hand;
        btnActivationReactivate.DisabledColor = QlmColors.Light;
        btnActivationReactivate.FlatStyle = FlatStyle.Flat;
        btnActivationReactivate.Font = new Font(StringTable.GetString2(192700), 12f);
        btnActivationReactivate.ForeColor = QlmColors.ButtonFore;
        btnActivationReactivate.OnHovercolor = QlmColors.ButtonHover;
        btnActivationReactivate.IconDisabled = null;
        btnActivationReactivate.Iconimage_Selected = null;
        btnActivationReactivate.Iconimage = null;
        btnActivationReactivate.Iconimage_Selected = null;
        btnActivationReactivate.IconOffsetX = 0;
        btnActivationReactivate.IconOffsetY = 0;
        btnActivationReactivate.IconVisible = true;
        btnActivationReactivate.Angle = 0d;
        btnActivationReactivate.Rounded = true;
        btnActivationReactivate.Transparency = 50d;
        btnActivationReactivate.Image = null;
        btnActivationReactivate.ImageAlign = ContentAlignment.MiddleLeft;
        btnActivationReactivate.ImeMode = ImeMode.Off;
        btnActivationReactivate.IsDefault = false;
        btnActivationReactivate.Location = new Point(170, 194);
        btnActivationReactivate.Margin = new Padding(4, 5, 4, 5);
        btnActivationReactivate.MaximumSize = new Size(0, 31);
        btnActivationReactivate.MinimumSize = new Size(109, 31);
        btnActivationReactivate.Name = StringTable.GetString2(193464);
        btnActivationReactivate.Normalcolor = QlmColors.ButtonBack;
        btnActivationReactivate.BorderColor = QlmColors.Accent;
        btnActivationReactivate.Textcolor = QlmColors.ButtonFore;
        btnActivationReactivate.ShowFocusBorder = false;
        btnActivationReactivate.Size = new Size(109, 31);
        btnActivationReactivate.SizeMode = PictureBoxSizeMode.Normal;
        btnActivationReactivate.TabIndex = 5;
        btnActivationReactivate.Text = StringTable.GetString2(193382);
        btnActivationReactivate.Textcolor = QlmColors.ButtonFore;
        btnActivationReactivate.TextFont = new Font(StringTable.GetString2(192700), 12f);
        btnActivationReactivate.TextImageRelation = TextImageRelation.ImageBeforeText;
        btnActivationReactivate.UseVisualStyleBackColor = false;
        btnActivationReactivate.VerticalOffset = 0;
        btnActivationReactivate.Click += new EventHandler(btnActivationReactivate_Click);

        lblActivationTop.AutoSize = true;
        layoutPanelActivation.SetColumnSpan(lblActivationTop, 5);
        lblActivationTop.Font = new Font(StringTable.GetString2(192700), 12f);
        lblActivationTop.ForeColor = QlmColors.Light;
        lblActivationTop.Location = new Point(8, 60);
        lblActivationTop.Margin = new Padding(3, 8, 3, 16);
        lblActivationTop.Name = StringTable.GetString2(134747);
        lblActivationTop.Size = new Size(585, 57);
        lblActivationTop.TabIndex = 1;
        lblActivationTop.Text = resources.GetString(StringTable.GetString2(134726));

        lblActivationHeading.AutoSize = true;
        layoutPanelActivation.SetColumnSpan(lblActivationHeading, 2);
        lblActivationHeading.Font = new Font(StringTable.GetString2(192700), 20f);
        lblActivationHeading.ForeColor = QlmColors.Light;
        lblActivationHeading.Location = new Point(65, 8);
        lblActivationHeading.Margin = new Padding(8, 8, 8, 8);
        lblActivationHeading.Name = StringTable.GetString2(133608);
        lblActivationHeading.Size = new Size(202, 33);
        lblActivationHeading.TabIndex = 0;
        lblActivationHeading.Text = StringTable.GetString2(133844);

        layoutPanelActivation.ColumnCount = 5;
        layoutPanelActivation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52f));
        layoutPanelActivation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 23.14005f));
        layoutPanelActivation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 53.27011f));
        layoutPanelActivation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 23.58983f));
        layoutPanelActivation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 66f));
        layoutPanelActivation.Controls.Add(picActivation, 0, 0);
        layoutPanelActivation.Controls.Add(lblPasswordMessage, 1, 5);
        layoutPanelActivation.Controls.Add(picActivationErrorIcon, 0, 5);
        layoutPanelActivation.Controls.Add(btnActivationBack, 0, 4);
        layoutPanelActivation.Controls.Add(emailTextBox, 0, 3);
        layoutPanelActivation.Controls.Add(btnActivationReactivate, 2, 4);
        layoutPanelActivation.Controls.Add(infoIcon, 4, 3);
        layoutPanelActivation.Controls.Add(hintLabel, 0, 2);
        layoutPanelActivation.Controls.Add(lblActivationHeading, 1, 0);
        layoutPanelActivation.Controls.Add(lblActivationTop, 0, 1);
        layoutPanelActivation.Dock = DockStyle.Fill;
        layoutPanelActivation.Location = new Point(0, 0);
        layoutPanelActivation.Name = StringTable.GetString2(192550);
        layoutPanelActivation.Padding = new Padding(5, 0, 0, 0);
        layoutPanelActivation.RowCount = 6;
        layoutPanelActivation.RowStyles.Add(new RowStyle(SizeType.Absolute, 52f));
        layoutPanelActivation.RowStyles.Add(new RowStyle());
        layoutPanelActivation.RowStyles.Add(new RowStyle());
        layoutPanelActivation.RowStyles.Add(new RowStyle());
        layoutPanelActivation.RowStyles.Add(new RowStyle());
        layoutPanelActivation.RowStyles.Add(new RowStyle());
        layoutPanelActivation.Size = new Size(598, 452);
        layoutPanelActivation.TabIndex = 54;

        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = QlmColors.PageBack;
        Controls.Add(layoutPanelActivation);
        Name = StringTable.GetString2(192791);
        Padding = new Padding(24, 20, 24, 56);
        Size = new Size(598, 452);
        Load += new EventHandler(wizardPageOnlineActivation_Load);
        SizeChanged += new EventHandler(wizardPageOnlineActivation_SizeChanged);
        ((ISupportInitialize)picActivation).EndInit();
        ((ISupportInitialize)btnActivationBack).EndInit();
        ((ISupportInitialize)infoIcon).EndInit();
        ((ISupportInitialize)picActivationErrorIcon).EndInit();
        ((ISupportInitialize)btnActivationReactivate).EndInit();
        layoutPanelActivation.ResumeLayout(false);
        layoutPanelActivation.PerformLayout();
        ResumeLayout(false);
    }
}
