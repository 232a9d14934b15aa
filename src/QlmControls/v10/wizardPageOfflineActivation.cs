/*
 * Implements the offline activation page of a license wizard: the user enters an activation key,
 * the page checks it through the parent wizard, builds an offline request and shows the resulting
 * response text. The constructor builds a five-column, ten-row table layout and then replaces the
 * designer captions; PostInitialize later fills the message, the themed images and the response
 * from wizardParent. Key edits flow through ActivationKeyBox_Changed, which stores, validates and
 * mirrors the key into the online activation and deactivation pages before rebuilding the
 * response. The Activate button and SetFinishButton both read wizardParent.activationCompleted to
 * choose between Finish, Next and Cancel.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace QlmControls.v10
{
    /// <summary>
    /// Keeps the page out of the designer toolbox; it is only meant to be hosted by the wizard.
    /// </summary>
    [ToolboxItem(false)]
    public class wizardPageOfflineActivation : QlmWizardPage, IDisposable
    {
        /// <summary>
        /// Owns components created with it, such as the tooltip, so Dispose can release them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label StatusLabel;
        /// <summary>
        /// Editable key input; its ContentChanged event drives validation and rebuilding of the
        /// response.
        /// </summary>
        internal ActivationTextBox ActivationKeyBox;
        /// <summary>
        /// Read-only output holding the response text, refreshed whenever the key is accepted or
        /// re-entered unchanged.
        /// </summary>
        internal ActivationTextBox ResponseBox;
        internal ActivationTextBox SecondaryCodeBox;
        internal System.Windows.Forms.PictureBox KeyImage;
        internal QlmButton ActivateButton;
        internal System.Windows.Forms.Label MessageLabel;
        internal System.Windows.Forms.Label ResponseLabel;
        internal System.Windows.Forms.Label SecondaryCodeLabel;
        internal System.Windows.Forms.PictureBox BrandImage;
        internal System.Windows.Forms.PictureBox PageIcon;
        internal System.Windows.Forms.LinkLabel OpenUrlLink;
        internal System.Windows.Forms.LinkLabel ScanQrCodeLink;
        private System.Windows.Forms.ToolTip toolTip;
        internal QlmButton CopyButton;
        internal System.Windows.Forms.Label TitleLabel;
        internal System.Windows.Forms.Label CodeLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// Gives the base page the table panel as its content area, so the whole layout is treated
        /// as one card.
        /// </summary>
        protected override Control CardContentControl
        {
            get
            {
                return tableLayoutPanel;
            }
        }

        /// <summary>
        /// Holds the ActivationKeyBox text most recently accepted by ActivationKeyChecker.IsValid,
        /// untrimmed, so a repeat of the same text skips revalidation.
        /// </summary>
        string oldEmail = String.Empty;
        
        public wizardPageOfflineActivation()
        {
            // Must run first, because the caption and flag calls below use controls it creates.
            InitializeComponent();
            // Runtime captions overwrite the placeholder texts set in InitializeComponent.
            CodeLabel.Text = CodeLabelCaption.Get();
            ResponseLabel.Text = ResponseLabelCaption.Get();
            SecondaryCodeLabel.Text = SecondaryCodeCaption.Get();
            ScanQrCodeLink.Text = CaptionResources.GetScanQrCodeText();
            TitleLabel.Text = TitleCaption.Get();
            // Applied only to the two editable boxes; ResponseBox is read-only and gets no flag.
            TextBoxFlagSetter.Set(ActivationKeyBox, true);
            TextBoxFlagSetter.Set(SecondaryCodeBox, true);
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
        
        public override void Initialize(QlmWizardControl parent)
        {
            base.Initialize(parent);
        }
        
        public override void PostInitialize()
        {
            // The message needs a parent; without one the designer text is kept.
            if ((wizardParent != null))
            {
                MessageLabel.Text = OfflineMessageProvider.GetMessage(wizardParent);
            }
            // Each image is passed in as the current image, so the provider can return a themed
            // variant or fall back to it.
            KeyImage.Image = ThemedImageProvider.GetImage(wizardParent, KeyImage.Image);
            PageIcon.Image = ThemedImageProvider.GetImage(wizardParent, PageIcon.Image);
            BrandImage.Image = ThemedImageProvider.GetImage(wizardParent, BrandImage.Image);
            ResponseBox.Text = ResponseTextProvider.GetResponse(wizardParent);
            // Runs after all texts and images change, since their sizes affect the layout.
            PageLayoutRefresher.Refresh(this);
        }
        
        private void ActivateButton_Click(object sender, EventArgs e)
        {
            // After activation the button width is recomputed, as the button text may have changed
            // during activation.
            OfflineActivationHandler.Activate(wizardParent, sender, e);
            wizardParent.AdjustButtonWidth(ActivateButton, 1.2);
            if (wizardParent.activationCompleted)
            {
                // The button caption becomes Finish if the wizard can finish from here, otherwise
                // Next; an incomplete activation leaves it unchanged.
                bool canFinish = FinishChecker.CanFinish(wizardParent, this);
                wizardParent.SetPageButton(this, ((canFinish) ? WizardCaptions.Finish : WizardCaptions.Next), true);
            }
        }
        
        public override void NextPage()
        {
            base.NextPage();
        }
        
        /// <summary>
        /// Completed and finishable gives Finish. Completed but not finishable gives Next, with the
        /// WizardCaptions.Next caption. Not completed gives Cancel.
        /// </summary>
        public override void SetFinishButton()
        {
            if (wizardParent.activationCompleted)
            {
                if (FinishChecker.CanFinish(wizardParent, this))
                {
                    wizardParent.SetPageButton(this, WizardCaptions.Finish, true);
                    this.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Finish;
                }
                else
                {
                    wizardParent.SetPageButton(this, WizardCaptions.Next, true);
                    this.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Next;
                }
            }
            else
            {
                wizardParent.SetPageButton(this, Properties.Resources.CancelButtonText, true);
                this.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Cancel;
            }
        }
        
        private void Page_StateChanged(object sender, EventArgs e)
        {
            PageLayoutRefresher.Refresh(this);
        }
        
        public override void PositionControls()
        {
            // Called before the page is attached to a wizard, so there is nothing to size against
            // yet.
            if ((wizardParent == null))
            {
                return;
            }
            wizardParent.AdjustButtonWidth(ActivateButton, 1.2);
            ActivateButton.Anchor = AnchorStyles.Right;
        }
        
        private void ActivationKeyBox_Changed(object sender, EventArgs e)
        {
            // Same text as the last accepted key, for example "ABC" followed by "ABC" again: only
            // the response is refreshed.
            if (oldEmail == ActivationKeyBox.Text)
            {
                ResponseBox.Text = ResponseTextProvider.GetResponse(wizardParent);
            }
            else
            {
                // The key is stored on the wizard before validation, because IsValid reads it from
                // there rather than from the box.
                InstanceHolder151.SetActivationKey(wizardParent, ActivationKeyBox.Text);
                if (ActivationKeyChecker.IsValid(wizardParent))
                {
                    oldEmail = ActivationKeyBox.Text;
                    string emailAddr;
                    bool flag1;
                    string flag2;
                    bool flag3;
                    // Validation and the other pages get the trimmed key, so " ABC " is stored in
                    // oldEmail but "ABC" is validated and copied.
                    emailAddr = oldEmail.Trim();
                    flag1 = false;
                    flag2 = String.Empty;
                    // Reset before validating, so SetFinishButton shows Cancel until a new
                    // activation completes.
                    wizardParent.activationCompleted = false;
                    flag3 = false;
                    LicenseValidator.Validate(wizardParent, emailAddr, true, true, true, ref flag1, ref flag2, ref flag3);
                    if (wizardParent.IsKeyValid)
                    {
                        KeyUpdateStarter.Run(wizardParent);
                        // Keeps the online activation and deactivation pages showing the same key
                        // as this page.
                        wizardParent.onlineActivationPage.emailTextBox.Text = emailAddr;
                        wizardParent.deactivationPage.codeTextBox.Text = emailAddr;
                        KeyUpdateFinisher.Run(wizardParent);
                        // The offline request combines the trimmed key with whatever is currently
                        // in SecondaryCodeBox.
                        OfflineRequestBuilder.Build(wizardParent, emailAddr, SecondaryCodeBox.Text);
                        ResponseBox.Text = ResponseTextProvider.GetResponse(wizardParent);
                    }
                }
            }
        }
        
        private void SecondaryCodeBox_Changed(object sender, EventArgs e)
        {
            // Only an emptied box clears the status text and brand image; any other change leaves
            // them as they are.
            if (String.IsNullOrEmpty(SecondaryCodeBox.Text))
            {
                StatusLabel.Text = String.Empty;
                BrandImage.Image = null;
            }
        }
        
        private void ScanQrCodeLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A key must be available either on the wizard or in the box; with neither, an error
            // box is shown and no scanner opens.
            if (String.IsNullOrEmpty(wizardParent.QlmActivationKey))
            {
                if (String.IsNullOrEmpty(ActivationKeyBox.Text))
                {
                    MessageBox.Show(this, Properties.Resources.LicenseKeyRequired, MessageCaptionProvider.Get(wizardParent), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            QlmScanQrCodeFrm qrCodeScanner = new QlmScanQrCodeFrm(wizardParent, QrCodeTitle.Get(), QrCodeTextProvider.Get(wizardParent), StringTable.GetString2(168787), QrCodeOptionA.Get(wizardParent), QrCodeOptionB.Get(wizardParent));
            // Passes the wizard's full colour, font and border-radius theme so the modal dialog
            // matches the page.
            qrCodeScanner.InitSettings(wizardParent.QlmFormBackColor, wizardParent.QlmFormHeaderBackColor, wizardParent.QlmFormHeaderForeColor, wizardParent.QlmFormLeftPanelColor, wizardParent.QlmFormFooterColor, wizardParent.QlmForeColorControls, wizardParent.QlmForeColorText, wizardParent.QlmForeColorResult, wizardParent.QlmBackColorButtons, wizardParent.QlmForeColorButtons, wizardParent.QlmHoverBackColorButtons, wizardParent.QlmHoverForeColorButtons, wizardParent.QlmHoverColor, wizardParent.QlmBackColorText, wizardParent.QlmBorderColorText, wizardParent.QlmFontButtons, wizardParent.QlmFontLabels, wizardParent.QlmFontText, wizardParent.QlmBorderColorButtons, wizardParent.QlmButtonBorderRadius, wizardParent.QlmTextFieldBorderRadius);
            qrCodeScanner.ShowDialog(this);
        }
        
        private void OpenUrlLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!String.IsNullOrEmpty(UrlProvider.GetUrl(wizardParent)))
            {
                try
                {
                    // UrlProvider.GetUrl is read again here and prepared before being launched
                    // through the shell.
                    string url = SingletonHolder4952.Prepare(UrlProvider.GetUrl(wizardParent));
                    ProcessStartInfo sInfo = new ProcessStartInfo();
                    sInfo.FileName = url;
                    sInfo.UseShellExecute = true;
                    Process.Start(sInfo);
                }
                catch (Exception)
                {
                }
            }
            // Runs whether or not a URL was present or the launch succeeded, since any launch
            // exception is ignored.
            LinkClickNotifier.Notify(wizardParent, sender, e);
        }
        
        private void Page_LayoutChanged(object sender, EventArgs e)
        {
            PageLayoutRefresher.Refresh(this);
        }
        
        private void CopyButton_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();
            // Passing true asks Windows Forms to keep the text on the clipboard after the
            // application exits.
            Clipboard.SetDataObject(ResponseBox.Text, true);
        }
        
        private void KeyImage_Click(object sender, EventArgs e)
        {
            ImageClickHandler.Handle(wizardParent);
        }
        
        private void BrandImage_Click(object sender, EventArgs e)
        {
            ImageClickHandler.Handle(wizardParent);
        }
        
        /// <summary>
        /// Builds every control, places them in the 5x10 table by column and row, wires the click
        /// and ContentChanged handlers, and binds the page state and layout events that refresh the
        /// layout; layout is suspended until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(wizardPageOfflineActivation));
            this.PageIcon = new System.Windows.Forms.PictureBox();
            this.CodeLabel = new System.Windows.Forms.Label();
            this.ResponseLabel = new System.Windows.Forms.Label();
            this.SecondaryCodeLabel = new System.Windows.Forms.Label();
            this.ActivateButton = new QlmButton();
            this.SecondaryCodeBox = new ActivationTextBox();
            this.ResponseBox = new ActivationTextBox();
            this.ActivationKeyBox = new ActivationTextBox();
            this.KeyImage = new System.Windows.Forms.PictureBox();
            this.BrandImage = new System.Windows.Forms.PictureBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.ScanQrCodeLink = new System.Windows.Forms.LinkLabel();
            this.OpenUrlLink = new System.Windows.Forms.LinkLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.CopyButton = new QlmButton();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.PageIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivateButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrandImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyButton)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PageIcon
            // 
            this.PageIcon.Enabled = false;
            this.PageIcon.Image = PageIconResource.Get();
            this.PageIcon.Location = new System.Drawing.Point(13, 12);
            this.PageIcon.Margin = new System.Windows.Forms.Padding(8, 12, 8, 8);
            this.PageIcon.MinimumSize = new System.Drawing.Size(32, 32);
            this.PageIcon.Name = StringTable.GetString2(182717);
            this.PageIcon.Size = new System.Drawing.Size(32, 32);
            this.PageIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PageIcon.TabIndex = 52;
            this.PageIcon.TabStop = false;
            // 
            // CodeLabel
            // 
            this.CodeLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.CodeLabel, 4);
            this.CodeLabel.Font = new System.Drawing.Font(StringTable.GetString2(172790), 12F);
            this.CodeLabel.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.CodeLabel.Location = new System.Drawing.Point(8, 125);
            this.CodeLabel.Name = StringTable.GetString2(182640);
            this.CodeLabel.Size = new System.Drawing.Size(101, 19);
            this.CodeLabel.TabIndex = 2;
            this.CodeLabel.Text = StringTable.GetString2(180248);
            // 
            // ResponseLabel
            // 
            this.ResponseLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.ResponseLabel, 4);
            this.ResponseLabel.Font = new System.Drawing.Font(StringTable.GetString2(172790), 12F);
            this.ResponseLabel.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.ResponseLabel.Location = new System.Drawing.Point(8, 185);
            this.ResponseLabel.Name = StringTable.GetString2(183200);
            this.ResponseLabel.Size = new System.Drawing.Size(134, 19);
            this.ResponseLabel.TabIndex = 4;
            this.ResponseLabel.Text = StringTable.GetString2(183138);
            // 
            // SecondaryCodeLabel
            // 
            this.SecondaryCodeLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.SecondaryCodeLabel, 2);
            this.SecondaryCodeLabel.Font = new System.Drawing.Font(StringTable.GetString2(172790), 12F);
            this.SecondaryCodeLabel.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.SecondaryCodeLabel.Location = new System.Drawing.Point(8, 245);
            this.SecondaryCodeLabel.Name = StringTable.GetString2(183126);
            this.SecondaryCodeLabel.Size = new System.Drawing.Size(99, 19);
            this.SecondaryCodeLabel.TabIndex = 6;
            this.SecondaryCodeLabel.Text = StringTable.GetString2(168000);
            // 
            // ActivateButton
            // 
            this.ActivateButton.Active = false;
            this.ActivateButton.Activecolor = SingletonHolder339.GetColor();
            this.ActivateButton.AutoSize = true;
            this.ActivateButton.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ActivateButton.BackColor = SingletonHolder339.GetColor();
            this.ActivateButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ActivateButton.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.ActivateButton.BorderRadius = 25;
            this.ActivateButton.ButtonText = StringTable.GetString2(167945);
            this.tableLayoutPanel.SetColumnSpan(this.ActivateButton, 2);
            this.ActivateButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ActivateButton.DisabledColor = System.Drawing.Color.LightSteelBlue;
            this.ActivateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ActivateButton.Font = new System.Drawing.Font(StringTable.GetString2(172790), 12F);
            this.ActivateButton.ForeColor = System.Drawing.Color.Black;
            this.ActivateButton.Iconcolor = System.Drawing.Color.Transparent;
            this.ActivateButton.Iconimage = null;
            this.ActivateButton.Iconimage_right = null;
            this.ActivateButton.Iconimage_right_Selected = null;
            this.ActivateButton.Iconimage_Selected = null;
            this.ActivateButton.IconMarginLeft = 0;
            this.ActivateButton.IconMarginRight = 0;
            this.ActivateButton.IconRightVisible = true;
            this.ActivateButton.IconRightZoom = 0D;
            this.ActivateButton.IconVisible = true;
            this.ActivateButton.IconZoom = 50D;
            this.ActivateButton.Image = null;
            this.ActivateButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ActivateButton.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ActivateButton.IsTab = false;
            this.ActivateButton.Location = new System.Drawing.Point(193, 314);
            this.ActivateButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ActivateButton.MaximumSize = new System.Drawing.Size(0, 31);
            this.ActivateButton.MinimumSize = new System.Drawing.Size(109, 31);
            this.ActivateButton.Name = StringTable.GetString2(182832);
            this.ActivateButton.Normalcolor = SingletonHolder339.GetColor();
            this.ActivateButton.OnHovercolor = ButtonColorProvider.GetColor();
            this.ActivateButton.OnHoverTextColor = System.Drawing.Color.Black;
            this.ActivateButton.selected = false;
            this.ActivateButton.Size = new System.Drawing.Size(109, 31);
            this.ActivateButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.ActivateButton.TabIndex = 10;
            this.ActivateButton.Text = StringTable.GetString2(167945);
            this.ActivateButton.Textcolor = System.Drawing.Color.Black;
            this.ActivateButton.TextFont = new System.Drawing.Font(StringTable.GetString2(172790), 12F);
            this.ActivateButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ActivateButton.UseVisualStyleBackColor = false;
            this.ActivateButton.Zoom = 0;
            this.ActivateButton.Click += new System.EventHandler(this.ActivateButton_Click);
            // 
            // SecondaryCodeBox
            // 
            this.SecondaryCodeBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SecondaryCodeBox.BackColor = SingletonHolder339.GetColor();
            this.SecondaryCodeBox.HighlightColor = ButtonColorProvider.GetColor();
            this.SecondaryCodeBox.NormalColor = SingletonHolder339.GetColor();
            this.SecondaryCodeBox.HighlightColor = ButtonColorProvider.GetColor();
            this.SecondaryCodeBox.BorderWidth = 1;
            this.tableLayoutPanel.SetColumnSpan(this.SecondaryCodeBox, 4);
            this.SecondaryCodeBox.Cursor = InstanceHolder399.GetCursor();
            this.SecondaryCodeBox.IsHighlighted = false;
            this.SecondaryCodeBox.IsPassword = false;
            this.SecondaryCodeBox.Location = new System.Drawing.Point(8, 271);
            this.SecondaryCodeBox.Mask = "";
            this.SecondaryCodeBox.Name = StringTable.GetString2(187633);
            this.SecondaryCodeBox.ReadOnly = false;
            this.SecondaryCodeBox.Size = new System.Drawing.Size(518, 32);
            this.SecondaryCodeBox.TabIndex = 9;
            this.SecondaryCodeBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.SecondaryCodeBox.ForeColor = Holder46.GetColor();
            this.SecondaryCodeBox.InnerBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SecondaryCodeBox.ControlHeight = 32;
            this.SecondaryCodeBox.ControlSize = new System.Drawing.Size(518, 32);
            this.SecondaryCodeBox.ContentChanged += new System.EventHandler(this.SecondaryCodeBox_Changed);
            // 
            // ResponseBox
            // 
            this.ResponseBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ResponseBox.BackColor = SingletonHolder339.GetColor();
            this.ResponseBox.HighlightColor = ButtonColorProvider.GetColor();
            this.ResponseBox.NormalColor = SingletonHolder339.GetColor();
            this.ResponseBox.HighlightColor = ButtonColorProvider.GetColor();
            this.ResponseBox.BorderWidth = 1;
            this.tableLayoutPanel.SetColumnSpan(this.ResponseBox, 4);
            this.ResponseBox.Cursor = InstanceHolder399.GetCursor();
            this.ResponseBox.IsHighlighted = false;
            this.ResponseBox.IsPassword = false;
            this.ResponseBox.Location = new System.Drawing.Point(8, 207);
            this.ResponseBox.Mask = "";
            this.ResponseBox.Name = StringTable.GetString2(180661);
            this.ResponseBox.ReadOnly = true;
            this.ResponseBox.Size = new System.Drawing.Size(518, 32);
            this.ResponseBox.TabIndex = 5;
            this.ResponseBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ResponseBox.ForeColor = ReadOnlyTextColor.GetColor();
            this.ResponseBox.InnerBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ResponseBox.ControlHeight = 32;
            this.ResponseBox.ControlSize = new System.Drawing.Size(518, 32);
            // 
            // ActivationKeyBox
            // 
            this.ActivationKeyBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ActivationKeyBox.BackColor = SingletonHolder339.GetColor();
            this.ActivationKeyBox.HighlightColor = ButtonColorProvider.GetColor();
            this.ActivationKeyBox.NormalColor = SingletonHolder339.GetColor();
            this.ActivationKeyBox.HighlightColor = ButtonColorProvider.GetColor();
            this.ActivationKeyBox.BorderWidth = 1;
            this.tableLayoutPanel.SetColumnSpan(this.ActivationKeyBox, 4);
            this.ActivationKeyBox.Cursor = InstanceHolder399.GetCursor();
            this.ActivationKeyBox.IsHighlighted = false;
            this.ActivationKeyBox.IsPassword = false;
            this.ActivationKeyBox.Location = new System.Drawing.Point(8, 147);
            this.ActivationKeyBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ActivationKeyBox.Mask = "";
            this.ActivationKeyBox.Name = StringTable.GetString2(188169);
            this.ActivationKeyBox.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ActivationKeyBox.ReadOnly = false;
            this.ActivationKeyBox.Size = new System.Drawing.Size(518, 32);
            this.ActivationKeyBox.TabIndex = 3;
            this.ActivationKeyBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ActivationKeyBox.ForeColor = Holder46.GetColor();
            this.ActivationKeyBox.InnerBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ActivationKeyBox.ControlHeight = 32;
            this.ActivationKeyBox.ControlSize = new System.Drawing.Size(518, 32);
            this.ActivationKeyBox.ContentChanged += new System.EventHandler(this.ActivationKeyBox_Changed);
            // 
            // KeyImage
            // 
            this.KeyImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KeyImage.Image = KeyImageResource.Get();
            this.KeyImage.Location = new System.Drawing.Point(529, 154);
            this.KeyImage.Margin = new System.Windows.Forms.Padding(0, 10, 3, 3);
            this.KeyImage.MinimumSize = new System.Drawing.Size(24, 24);
            this.KeyImage.Name = StringTable.GetString2(182461);
            this.KeyImage.Size = new System.Drawing.Size(26, 25);
            this.KeyImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.KeyImage.TabIndex = 44;
            this.KeyImage.TabStop = false;
            this.KeyImage.Click += new System.EventHandler(this.KeyImage_Click);
            // 
            // BrandImage
            // 
            this.BrandImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BrandImage.Image = BrandImageResource.Get();
            this.BrandImage.Location = new System.Drawing.Point(8, 353);
            this.BrandImage.MinimumSize = new System.Drawing.Size(45, 45);
            this.BrandImage.Name = StringTable.GetString2(182411);
            this.BrandImage.Size = new System.Drawing.Size(47, 45);
            this.BrandImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BrandImage.TabIndex = 43;
            this.BrandImage.TabStop = false;
            this.BrandImage.Click += new System.EventHandler(this.BrandImage_Click);
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.StatusLabel, 3);
            this.StatusLabel.Font = new System.Drawing.Font(StringTable.GetString2(172790), 12F);
            this.StatusLabel.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.StatusLabel.Location = new System.Drawing.Point(72, 355);
            this.StatusLabel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.StatusLabel.Name = StringTable.GetString2(182883);
            this.StatusLabel.Size = new System.Drawing.Size(0, 19);
            this.StatusLabel.TabIndex = 11;
            // 
            // MessageLabel
            // 
            this.MessageLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.MessageLabel, 4);
            this.MessageLabel.Font = new System.Drawing.Font(StringTable.GetString2(172790), 12F);
            this.MessageLabel.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.MessageLabel.Location = new System.Drawing.Point(8, 60);
            this.MessageLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.MessageLabel.Name = StringTable.GetString2(183109);
            this.MessageLabel.Size = new System.Drawing.Size(518, 57);
            this.MessageLabel.TabIndex = 1;
            this.MessageLabel.Text = resources.GetString(StringTable.GetString2(182514));
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.TitleLabel, 3);
            this.TitleLabel.Font = new System.Drawing.Font(StringTable.GetString2(172790), 20F);
            this.TitleLabel.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.TitleLabel.Location = new System.Drawing.Point(77, 8);
            this.TitleLabel.Margin = new System.Windows.Forms.Padding(8);
            this.TitleLabel.Name = StringTable.GetString2(179413);
            this.TitleLabel.Size = new System.Drawing.Size(204, 33);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = StringTable.GetString2(178497);
            // 
            // ScanQrCodeLink
            // 
            this.ScanQrCodeLink.AutoSize = true;
            this.ScanQrCodeLink.Font = new System.Drawing.Font(StringTable.GetString2(172790), 11F);
            this.ScanQrCodeLink.LinkArea = new System.Windows.Forms.LinkArea(0, 99);
            this.ScanQrCodeLink.LinkColor = QrLinkColor.GetColor();
            this.ScanQrCodeLink.Location = new System.Drawing.Point(432, 245);
            this.ScanQrCodeLink.Name = StringTable.GetString2(183579);
            this.ScanQrCodeLink.Size = new System.Drawing.Size(94, 23);
            this.ScanQrCodeLink.TabIndex = 8;
            this.ScanQrCodeLink.TabStop = true;
            this.ScanQrCodeLink.Text = StringTable.GetString2(182943);
            this.ScanQrCodeLink.UseCompatibleTextRendering = true;
            this.ScanQrCodeLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScanQrCodeLink_LinkClicked);
            // 
            // OpenUrlLink
            // 
            this.OpenUrlLink.AutoSize = true;
            this.OpenUrlLink.Font = new System.Drawing.Font(StringTable.GetString2(172790), 11F);
            this.OpenUrlLink.LinkArea = new System.Windows.Forms.LinkArea(0, 99);
            this.OpenUrlLink.LinkColor = ButtonColorProvider.GetColor();
            this.OpenUrlLink.Location = new System.Drawing.Point(192, 245);
            this.OpenUrlLink.Name = StringTable.GetString2(182812);
            this.OpenUrlLink.Size = new System.Drawing.Size(194, 23);
            this.OpenUrlLink.TabIndex = 7;
            this.OpenUrlLink.TabStop = true;
            this.OpenUrlLink.Text = StringTable.GetString2(183293);
            this.OpenUrlLink.UseCompatibleTextRendering = true;
            this.OpenUrlLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenUrlLink_LinkClicked);
            // 
            // CopyButton
            // 
            this.CopyButton.Active = false;
            this.CopyButton.Activecolor = System.Drawing.Color.Transparent;
            this.CopyButton.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CopyButton.BackColor = System.Drawing.Color.Transparent;
            this.CopyButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CopyButton.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.CopyButton.BorderRadius = 12;
            this.CopyButton.ButtonText = "";
            this.CopyButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CopyButton.DisabledColor = System.Drawing.Color.Transparent;
            this.CopyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CopyButton.Font = new System.Drawing.Font(StringTable.GetString2(172790), 12F);
            this.CopyButton.ForeColor = System.Drawing.Color.Black;
            this.CopyButton.Iconcolor = System.Drawing.Color.Transparent;
            this.CopyButton.Iconimage = CopyButtonImage.Get();
            this.CopyButton.Iconimage_right = null;
            this.CopyButton.Iconimage_right_Selected = null;
            this.CopyButton.Iconimage_Selected = null;
            this.CopyButton.IconMarginLeft = 0;
            this.CopyButton.IconMarginRight = 0;
            this.CopyButton.IconRightVisible = true;
            this.CopyButton.IconRightZoom = 0D;
            this.CopyButton.IconVisible = true;
            this.CopyButton.IconZoom = 40D;
            this.CopyButton.ImageActive = CopyButtonImage.Get();
            this.CopyButton.Image = null;
            this.CopyButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CopyButton.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CopyButton.IsTab = false;
            this.CopyButton.Location = new System.Drawing.Point(529, 214);
            this.CopyButton.Margin = new System.Windows.Forms.Padding(0, 10, 4, 5);
            this.CopyButton.MinimumSize = new System.Drawing.Size(24, 24);
            this.CopyButton.Name = StringTable.GetString2(174722);
            this.CopyButton.Normalcolor = System.Drawing.Color.Transparent;
            this.CopyButton.OnHovercolor = System.Drawing.Color.Transparent;
            this.CopyButton.OnHoverTextColor = Holder46.GetColor();
            this.CopyButton.Padding = new System.Windows.Forms.Padding(5);
            this.CopyButton.selected = false;
            this.CopyButton.Size = new System.Drawing.Size(25, 25);
            this.CopyButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.CopyButton.TabIndex = 54;
            this.CopyButton.Textcolor = System.Drawing.Color.Black;
            this.CopyButton.TextFont = new System.Drawing.Font(StringTable.GetString2(172790), 12F);
            this.CopyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip.SetToolTip(this.CopyButton, StringTable.GetString2(172482));
            this.CopyButton.UseVisualStyleBackColor = false;
            this.CopyButton.Visible = false;
            this.CopyButton.Zoom = 0;
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 5;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.06882F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.13764F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.79353F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel.Controls.Add(this.PageIcon, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.ResponseBox, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.SecondaryCodeLabel, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.CopyButton, 4, 5);
            this.tableLayoutPanel.Controls.Add(this.ActivationKeyBox, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.TitleLabel, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.MessageLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.ResponseLabel, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.CodeLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.KeyImage, 4, 3);
            this.tableLayoutPanel.Controls.Add(this.SecondaryCodeBox, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.OpenUrlLink, 2, 6);
            this.tableLayoutPanel.Controls.Add(this.ScanQrCodeLink, 3, 6);
            this.tableLayoutPanel.Controls.Add(this.ActivateButton, 2, 8);
            this.tableLayoutPanel.Controls.Add(this.StatusLabel, 1, 9);
            this.tableLayoutPanel.Controls.Add(this.BrandImage, 0, 9);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = StringTable.GetString2(182473);
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tableLayoutPanel.RowCount = 10;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(598, 452);
            this.tableLayoutPanel.TabIndex = 55;
            // 
            // wizardPageOfflineActivation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = StringTable.GetString2(186653);
            this.Padding = new System.Windows.Forms.Padding(24, 20, 24, 56);
            this.Size = new System.Drawing.Size(598, 452);
            this.Text = "";
            PageEventBinder.Bind(this, new System.EventHandler(this.Page_StateChanged));
            Holder137.Bind(this, new System.EventHandler(this.Page_LayoutChanged));
            ((System.ComponentModel.ISupportInitialize)(this.PageIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ActivateButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrandImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CopyButton)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
