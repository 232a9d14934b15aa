/*
 * Shows a license deactivation page inside a wizard. The constructor builds a five-column table of
 * icons, labels, a code text box and two buttons, then replaces some designer text with resource
 * strings. PostInitialize copies the deactivation message and themed icons from the parent wizard,
 * if one is attached. Button clicks go to the parent: confirm sends an email, and the clipboard
 * button copies to the license clipboard.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace QlmControls.v10
{
    [ToolboxItem(false)]
    public class wizardPageDeactivation : QlmWizardPage, IDisposable
    {
        private string wizardVariant;
        private System.ComponentModel.IContainer components = null;
        internal PictureBox checkIcon;
        internal Label noteLabel;
        internal ActivationTextBox codeTextBox;
        internal QlmButton confirmButton;
        internal Label messageLabel;
        internal PictureBox footerIcon;
        internal PictureBox headerIcon;
        internal Label titleLabel;
        internal Label captionLabel;
        private TableLayoutPanel tableLayoutPanelMain;
        internal QlmButton returnClipboardButton;

        protected override Control CardContentControl => this.tableLayoutPanelMain;

        public wizardPageDeactivation()
        {
            // InitializeComponent must run first, because the lines below overwrite the
            // placeholder text it sets, for example "Date of Deactivation:".
            this.InitializeComponent();
            this.noteLabel.Text = string.Empty;
            this.captionLabel.Text = Properties.Resources.DeactivationCaption;
            this.confirmButton.Text = Properties.Resources.DeactivateButtonText;
            this.titleLabel.Text = Properties.Resources.DeactivationTitle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public override void PostInitialize()
        {
            // Without a parent wizard, the designer message and images stay as they are and only a
            // repaint happens.
            if (this.wizardParent != null)
            {
                this.messageLabel.Text = this.wizardParent.deactivationMessage;
                this.checkIcon.Image = this.wizardParent.GetThemedImage(this.checkIcon.Image);
                this.headerIcon.Image = this.wizardParent.GetThemedImage(this.headerIcon.Image);
                // The footer logo set in InitializeComponent is removed, so that cell renders
                // empty.
                this.footerIcon.Image = null;
            }
            this.Refresh();
        }

        private void returnClipboardButton_Click(object sender, EventArgs e)
        {
            this.wizardParent.CopyToLicenseClipboard(sender, e);
            // The copy always runs, but Next is enabled only when the parent allows embedding.
            if (this.wizardParent.AllowEmbed)
            {
                this.wizardParent.SetPageButton(this, "NEXT", true);
            }
        }

        public override void NextPage()
        {
            base.NextPage();
        }

        public override void SetFinishButton()
        {
            this.wizardParent.SetPageButton(this, "FINISH", true);
            // With the Cancel action, pressing Finish on this page cancels instead of completing.
            this.FinishButtonAction = QlmWizardPage.EFinishButtonAction.Cancel;
        }

        private void wizardPageDeactivation_Load(object sender, EventArgs e)
        {
            this.Refresh();
        }

        public override void PositionControls()
        {
            // With only a right anchor, the button keeps its size and sits against the right edge
            // of its cell.
            this.returnClipboardButton.Anchor = AnchorStyles.Right;
        }

        private void codeTextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void confirmButton_Click(object sender, EventArgs e)
        {
            this.wizardParent.SendEmail();
        }

        private void wizardPageDeactivation_Resize(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Columns are 52 px fixed, three percentage columns, then 74 px fixed; controls are placed
        /// by column and row, for example the code box at (0,3) spanning four columns and its check
        /// icon at (4,3).
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new PlaceholderComponentResourceManager(typeof(wizardPageDeactivation));
            this.headerIcon = new PictureBox();
            this.captionLabel = new Label();
            this.confirmButton = new QlmButton();
            this.codeTextBox = new ActivationTextBox();
            this.checkIcon = new PictureBox();
            this.footerIcon = new PictureBox();
            this.noteLabel = new Label();
            this.messageLabel = new Label();
            this.titleLabel = new Label();
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.returnClipboardButton = new QlmButton();
            ((System.ComponentModel.ISupportInitialize)this.headerIcon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.checkIcon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.footerIcon).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            this.headerIcon.Enabled = false;
            this.headerIcon.Image = Properties.Resources.DeactivationIcon;
            this.headerIcon.Location = new System.Drawing.Point(13, 12);
            this.headerIcon.Margin = new Padding(8, 12, 8, 8);
            this.headerIcon.MinimumSize = new System.Drawing.Size(32, 32);
            this.headerIcon.Name = "pictureBoxIcon";
            this.headerIcon.Size = new System.Drawing.Size(32, 32);
            this.headerIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.headerIcon.TabIndex = 53;
            this.headerIcon.TabStop = false;
            this.captionLabel.AutoSize = true;
            this.tableLayoutPanelMain.SetColumnSpan(this.captionLabel, 3);
            this.captionLabel.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12F);
            this.captionLabel.ForeColor = QlmTheme.TextForeColor;
            this.captionLabel.Location = new System.Drawing.Point(8, 133);
            this.captionLabel.Name = "titleLabel";
            this.captionLabel.Size = new System.Drawing.Size(101, 19);
            this.captionLabel.TabIndex = 2;
            this.captionLabel.Text = "License Expired";
            this.confirmButton.AnimateOnHover = false;
            this.confirmButton.Activecolor = QlmTheme.ButtonBackColor;
            this.confirmButton.AutoSize = true;
            this.confirmButton.BackColor = QlmTheme.ButtonBackColor;
            this.confirmButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.confirmButton.BorderRadius = 25;
            this.confirmButton.ButtonText = "Validate";
            this.tableLayoutPanelMain.SetColumnSpan(this.confirmButton, 2);
            this.confirmButton.Cursor = Cursors.Default;
            this.confirmButton.DisabledColor = QlmTheme.TextForeColor;
            this.confirmButton.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12F);
            this.confirmButton.Textcolor = QlmTheme.ButtonForeColor;
            this.confirmButton.Iconimage_Selected = null;
            this.confirmButton.DisabledImage = null;
            this.confirmButton.Iconimage_Selected = null;
            this.confirmButton.Iconimage = null;
            this.confirmButton.ImageOffsetX = 0;
            this.confirmButton.ImageOffsetY = 0;
            this.confirmButton.UseGradient = true;
            this.confirmButton.GradientAngle = 0D;
            this.confirmButton.UseHoverEffect = true;
            this.confirmButton.HoverEffectPercent = 50D;
            this.confirmButton.ImeMode = ImeMode.Off;
            this.confirmButton.IsDefault = false;
            this.confirmButton.Location = new System.Drawing.Point(9, 198);
            this.confirmButton.Margin = new Padding(4, 5, 4, 5);
            this.confirmButton.MaximumSize = new System.Drawing.Size(0, 31);
            this.confirmButton.MinimumSize = new System.Drawing.Size(109, 31);
            this.confirmButton.Name = "validateButton";
            this.confirmButton.Normalcolor = QlmTheme.ButtonBackColor;
            this.confirmButton.BorderColor = QlmTheme.BorderColor;
            this.confirmButton.Activecolor = QlmTheme.ButtonHoverColor;
            this.confirmButton.ShowBorder = false;
            this.confirmButton.Size = new System.Drawing.Size(139, 31);
            this.confirmButton.TabIndex = 4;
            this.confirmButton.Text = "Validate";
            this.confirmButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.confirmButton.OnHoverTextColor = QlmTheme.ButtonHoverColor;
            this.confirmButton.HoverFont = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12F);
            this.confirmButton.Click += new EventHandler(this.confirmButton_Click);
            this.codeTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.codeTextBox.BackColor = QlmTheme.TextForeColor;
            this.codeTextBox.NormalColor = QlmTheme.BorderColor;
            this.codeTextBox.DisabledBackColor = QlmTheme.TextForeColor;
            this.codeTextBox.HighlightColor = QlmTheme.BorderColor;
            this.codeTextBox.BorderWidth = 1;
            this.tableLayoutPanelMain.SetColumnSpan(this.codeTextBox, 4);
            this.codeTextBox.Cursor = Cursors.IBeam;
            this.codeTextBox.IsPassword = false;
            this.codeTextBox.UnderlinedStyle = false;
            this.codeTextBox.Location = new System.Drawing.Point(8, 155);
            this.codeTextBox.Mask = "";
            this.codeTextBox.Name = "labelDeactivationKey";
            this.codeTextBox.ReadOnly = false;
            this.codeTextBox.Size = new System.Drawing.Size(512, 32);
            this.codeTextBox.TabIndex = 3;
            this.codeTextBox.TextAlign = HorizontalAlignment.Left;
            this.codeTextBox.ForeColor = QlmTheme.TextForeColor;
            this.codeTextBox.BorderStyle = BorderStyle.None;
            this.codeTextBox.CornerRadius = 32;
            this.codeTextBox.ControlSize = new System.Drawing.Size(512, 32);
            this.codeTextBox.TextChanged += new EventHandler(this.codeTextBox_TextChanged);
            this.checkIcon.Enabled = false;
            this.checkIcon.Image = Properties.Resources.CheckMark;
            this.checkIcon.Location = new System.Drawing.Point(526, 160);
            this.checkIcon.Margin = new Padding(3, 8, 3, 3);
            this.checkIcon.MinimumSize = new System.Drawing.Size(24, 24);
            this.checkIcon.Name = "pictureBoxValidation";
            this.checkIcon.Size = new System.Drawing.Size(24, 24);
            this.checkIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.checkIcon.TabIndex = 44;
            this.checkIcon.TabStop = false;
            this.footerIcon.Enabled = false;
            this.footerIcon.Image = Properties.Resources.FooterLogo;
            this.footerIcon.Location = new System.Drawing.Point(5, 254);
            this.footerIcon.Margin = new Padding(0, 20, 0, 3);
            this.footerIcon.Name = "pictureBoxHeaderIcon";
            this.footerIcon.Size = new System.Drawing.Size(45, 45);
            this.footerIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.footerIcon.TabIndex = 43;
            this.footerIcon.TabStop = false;
            this.noteLabel.AutoSize = true;
            this.tableLayoutPanelMain.SetColumnSpan(this.noteLabel, 3);
            this.noteLabel.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12F);
            this.noteLabel.ForeColor = QlmTheme.TextForeColor;
            this.noteLabel.Location = new System.Drawing.Point(60, 259);
            this.noteLabel.Margin = new Padding(3, 25, 3, 0);
            this.noteLabel.Name = "labelDateOfDeactivation";
            this.noteLabel.Size = new System.Drawing.Size(119, 19);
            this.noteLabel.TabIndex = 6;
            this.noteLabel.Text = "Date of Deactivation:";
            this.messageLabel.AutoSize = true;
            this.tableLayoutPanelMain.SetColumnSpan(this.messageLabel, 5);
            this.messageLabel.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12F);
            this.messageLabel.ForeColor = QlmTheme.TextForeColor;
            this.messageLabel.Location = new System.Drawing.Point(8, 60);
            this.messageLabel.Margin = new Padding(3, 8, 3, 16);
            this.messageLabel.Name = "descriptionLabel";
            this.messageLabel.Size = new System.Drawing.Size(586, 57);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.Text = resources.GetString("labelDescription.Text");
            this.titleLabel.AutoSize = true;
            this.tableLayoutPanelMain.SetColumnSpan(this.titleLabel, 2);
            this.titleLabel.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 20F);
            this.titleLabel.ForeColor = QlmTheme.TextForeColor;
            this.titleLabel.Location = new System.Drawing.Point(65, 8);
            this.titleLabel.Margin = new Padding(8);
            this.titleLabel.Name = "validateResultsLabel";
            this.titleLabel.Size = new System.Drawing.Size(216, 33);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "License validation was successful";
            this.tableLayoutPanelMain.ColumnCount = 5;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 52F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 23.14F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 53.27F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 23.59F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 74F));
            this.tableLayoutPanelMain.Controls.Add(this.headerIcon, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.noteLabel, 1, 5);
            this.tableLayoutPanelMain.Controls.Add(this.footerIcon, 0, 5);
            this.tableLayoutPanelMain.Controls.Add(this.titleLabel, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.checkIcon, 4, 3);
            this.tableLayoutPanelMain.Controls.Add(this.messageLabel, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.captionLabel, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.codeTextBox, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.confirmButton, 0, 4);
            this.tableLayoutPanelMain.Controls.Add(this.returnClipboardButton, 2, 4);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.Padding = new Padding(5, 0, 0, 0);
            this.tableLayoutPanelMain.RowCount = 6;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(598, 452);
            this.tableLayoutPanelMain.TabIndex = 54;
            this.returnClipboardButton.AnimateOnHover = false;
            this.returnClipboardButton.Activecolor = QlmTheme.ButtonBackColor;
            this.returnClipboardButton.AutoSize = true;
            this.returnClipboardButton.BackColor = QlmTheme.ButtonBackColor;
            this.returnClipboardButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.returnClipboardButton.BorderRadius = 25;
            this.returnClipboardButton.ButtonText = "Return to License Clipboard";
            this.tableLayoutPanelMain.SetColumnSpan(this.returnClipboardButton, 2);
            this.returnClipboardButton.Cursor = Cursors.Default;
            this.returnClipboardButton.DisabledColor = QlmTheme.TextForeColor;
            this.returnClipboardButton.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12F);
            this.returnClipboardButton.Textcolor = QlmTheme.ButtonForeColor;
            this.returnClipboardButton.Iconimage_Selected = null;
            this.returnClipboardButton.DisabledImage = null;
            this.returnClipboardButton.Iconimage_Selected = null;
            this.returnClipboardButton.Iconimage = null;
            this.returnClipboardButton.ImageOffsetX = 0;
            this.returnClipboardButton.ImageOffsetY = 0;
            this.returnClipboardButton.UseGradient = true;
            this.returnClipboardButton.GradientAngle = 0D;
            this.returnClipboardButton.UseHoverEffect = true;
            this.returnClipboardButton.HoverEffectPercent = 50D;
            this.returnClipboardButton.ImeMode = ImeMode.Off;
            this.returnClipboardButton.IsDefault = false;
            this.returnClipboardButton.Location = new System.Drawing.Point(169, 198);
            this.returnClipboardButton.Margin = new Padding(4, 5, 4, 5);
            this.returnClipboardButton.MaximumSize = new System.Drawing.Size(0, 31);
            this.returnClipboardButton.MinimumSize = new System.Drawing.Size(109, 31);
            this.returnClipboardButton.Name = "returnClipboardButton";
            this.returnClipboardButton.Normalcolor = QlmTheme.ButtonBackColor;
            this.returnClipboardButton.BorderColor = QlmTheme.BorderColor;
            this.returnClipboardButton.Activecolor = QlmTheme.ButtonHoverColor;
            this.returnClipboardButton.ShowBorder = false;
            this.returnClipboardButton.Size = new System.Drawing.Size(139, 31);
            this.returnClipboardButton.TabIndex = 54;
            this.returnClipboardButton.Text = "Return to License Clipboard";
            this.returnClipboardButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.returnClipboardButton.OnHoverTextColor = QlmTheme.ButtonHoverColor;
            this.returnClipboardButton.HoverFont = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12F);
            this.returnClipboardButton.Click += new EventHandler(this.returnClipboardButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Text = "Cannot Validate License";
            this.Padding = new Padding(24, 20, 24, 56);
            this.Size = new System.Drawing.Size(598, 452);
            this.Load += new EventHandler(this.wizardPageDeactivation_Load);
            this.Resize += new EventHandler(this.wizardPageDeactivation_Resize);
            ((System.ComponentModel.ISupportInitialize)this.headerIcon).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.checkIcon).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.footerIcon).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
