using QlmControls;

namespace QlmControls.v10;

public partial class wizardPageActivationMethod
{

    private void InitializeComponent()
    {
        offlineButton = new QlmButton();
        onlineButton = new QlmButton();
        descriptionLabel = new System.Windows.Forms.Label();
        titleLabel = new System.Windows.Forms.Label();
        iconPictureBox = new System.Windows.Forms.PictureBox();
        tableCardContainer = new System.Windows.Forms.TableLayoutPanel();
        ((System.ComponentModel.ISupportInitialize)this.iconPictureBox).BeginInit();
        tableCardContainer.SuspendLayout();
        SuspendLayout();
        // 
        // offlineButton
        // 
        this.offlineButton.TabStop = false;
        this.offlineButton.Activecolor = QlmTheme.ButtonBackColor;
        this.offlineButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.offlineButton.AutoSize = false;
        this.offlineButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.offlineButton.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
        this.offlineButton.BackColor = QlmTheme.ButtonBackColor;
        this.offlineButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.offlineButton.BorderRadius = 60;
        this.offlineButton.Text = "(optOffline)";
        this.offlineButton.Cursor = QlmTheme.ButtonCursor;
        this.offlineButton.DisabledColor = QlmTheme.TitleForeColor;
        this.offlineButton.Font = new System.Drawing.Font(QlmTheme.FontName, 12f);
        this.offlineButton.ForeColor = QlmTheme.ButtonForeColor;
        this.offlineButton.OnHovercolor = QlmTheme.ButtonHoverColor;
        this.offlineButton.Iconimage = QlmTheme.OfflineImage;
        this.offlineButton.IconVisible = true;
        this.offlineButton.ImageDisabled = null;
        this.offlineButton.Iconimage_Selected = null;
        this.offlineButton.ImageNormal = null;
        this.offlineButton.ImageOffsetX = 0;
        this.offlineButton.ImageOffsetY = 0;
        this.offlineButton.ImageScaleEnabled = true;
        this.offlineButton.ImageScalePercent = 35d;
        this.offlineButton.ImageSpacingEnabled = true;
        this.offlineButton.ImageSpacingPercent = 50d;
        this.offlineButton.IsToggle = false;
        this.offlineButton.Location = new System.Drawing.Point(329, 163);
        this.offlineButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.offlineButton.Name = "optOffline";
        this.offlineButton.Normalcolor = QlmTheme.ButtonBackColor;
        this.offlineButton.Activecolor = QlmTheme.ButtonPressedColor;
        this.offlineButton.PressedForeColor = QlmTheme.ButtonForeColor;
        this.offlineButton.ShowFocusBorder = false;
        this.offlineButton.Size = new System.Drawing.Size(216, 69);
        this.offlineButton.TabIndex = 3;
        this.offlineButton.Text = "(optOffline)";
        this.offlineButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.offlineButton.Textcolor = QlmTheme.ButtonForeColor;
        this.offlineButton.TextFont = new System.Drawing.Font(QlmTheme.FontName, 12f);
        this.offlineButton.Click += optOffline_Click;
        // 
        // onlineButton
        // 
        this.onlineButton.TabStop = false;
        this.onlineButton.Activecolor = QlmTheme.ButtonBackColor;
        this.onlineButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.onlineButton.AutoSize = false;
        this.onlineButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.onlineButton.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
        this.onlineButton.BackColor = QlmTheme.ButtonBackColor;
        this.onlineButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.onlineButton.BorderRadius = 60;
        this.onlineButton.Text = "(optOnline)";
        this.onlineButton.Cursor = QlmTheme.ButtonCursor;
        this.onlineButton.DisabledColor = QlmTheme.TitleForeColor;
        this.onlineButton.Font = new System.Drawing.Font(QlmTheme.FontName, 12f);
        this.onlineButton.ForeColor = QlmTheme.ButtonForeColor;
        this.onlineButton.OnHovercolor = QlmTheme.ButtonHoverColor;
        this.onlineButton.Iconimage = QlmTheme.OnlineImage;
        this.onlineButton.IconVisible = true;
        this.onlineButton.ImageDisabled = null;
        this.onlineButton.Iconimage_Selected = null;
        this.onlineButton.ImageNormal = null;
        this.onlineButton.ImageOffsetX = 0;
        this.onlineButton.ImageOffsetY = 0;
        this.onlineButton.ImageScaleEnabled = true;
        this.onlineButton.ImageScalePercent = 35d;
        this.onlineButton.ImageSpacingEnabled = true;
        this.onlineButton.ImageSpacingPercent = 50d;
        this.onlineButton.IsToggle = false;
        this.onlineButton.Location = new System.Drawing.Point(57, 163);
        this.onlineButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.onlineButton.Name = "optOnline";
        this.onlineButton.Normalcolor = QlmTheme.ButtonBackColor;
        this.onlineButton.Activecolor = QlmTheme.ButtonPressedColor;
        this.onlineButton.PressedForeColor = QlmTheme.ButtonForeColor;
        this.onlineButton.ShowFocusBorder = false;
        this.onlineButton.Size = new System.Drawing.Size(216, 69);
        this.onlineButton.TabIndex = 2;
        this.onlineButton.Text = "(optOnline)";
        this.onlineButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.onlineButton.Textcolor = QlmTheme.ButtonForeColor;
        this.onlineButton.TextFont = new System.Drawing.Font(QlmTheme.FontName, 12f);
        this.onlineButton.Click += optOnline_Click;
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.AutoSize = true;
        this.tableCardContainer.SetColumnSpan(this.descriptionLabel, 5);
        this.descriptionLabel.Font = new System.Drawing.Font(QlmTheme.FontName, 12f);
        this.descriptionLabel.ForeColor = QlmTheme.TextForeColor;
        this.descriptionLabel.Location = new System.Drawing.Point(8, 60);
        this.descriptionLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 60);
        this.descriptionLabel.MaximumSize = new System.Drawing.Size(571, 0);
        this.descriptionLabel.Name = "lblMessage";
        this.descriptionLabel.Size = new System.Drawing.Size(569, 38);
        this.descriptionLabel.TabIndex = 1;
        this.descriptionLabel.Text = "Finally, we need to determine the delivery method.  Select one of the options below to proceed.";
        // 
        // titleLabel
        // 
        this.titleLabel.AutoSize = true;
        this.tableCardContainer.SetColumnSpan(this.titleLabel, 3);
        this.titleLabel.Font = new System.Drawing.Font(QlmTheme.FontName, 20f);
        this.titleLabel.ForeColor = QlmTheme.TitleForeColor;
        this.titleLabel.Location = new System.Drawing.Point(61, 8);
        this.titleLabel.Margin = new System.Windows.Forms.Padding(8);
        this.titleLabel.Name = "lblTitle";
        this.titleLabel.Size = new System.Drawing.Size(218, 33);
        this.titleLabel.TabIndex = 0;
        this.titleLabel.Text = "Select the delivery method";
        // 
        // iconPictureBox
        // 
        this.iconPictureBox.CausesValidation = false;
        this.iconPictureBox.Image = QlmTheme.ActivationMethodImage;
        this.iconPictureBox.Location = new System.Drawing.Point(13, 12);
        this.iconPictureBox.Margin = new System.Windows.Forms.Padding(8, 12, 8, 8);
        this.iconPictureBox.MinimumSize = new System.Drawing.Size(32, 32);
        this.iconPictureBox.Name = "PictureBox1";
        this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
        this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.iconPictureBox.TabIndex = 35;
        this.iconPictureBox.TabStop = false;
        // 
        // tableCardContainer
        // 
        this.tableCardContainer.ColumnCount = 5;
        this.tableCardContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48f));
        this.tableCardContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
        this.tableCardContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48f));
        this.tableCardContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
        this.tableCardContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 49f));
        this.tableCardContainer.Controls.Add(this.iconPictureBox, 0, 0);
        this.tableCardContainer.Controls.Add(this.offlineButton, 3, 2);
        this.tableCardContainer.Controls.Add(this.titleLabel, 1, 0);
        this.tableCardContainer.Controls.Add(this.onlineButton, 1, 2);
        this.tableCardContainer.Controls.Add(this.descriptionLabel, 0, 1);
        this.tableCardContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableCardContainer.Location = new System.Drawing.Point(0, 0);
        this.tableCardContainer.Name = "tableCardContainer";
        this.tableCardContainer.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.tableCardContainer.RowCount = 3;
        this.tableCardContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52f));
        this.tableCardContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableCardContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableCardContainer.Size = new System.Drawing.Size(598, 452);
        this.tableCardContainer.TabIndex = 36;
        // 
        // wizardPageActivationMethod
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = QlmTheme.PageBackColor;
        this.Controls.Add(this.tableCardContainer);
        this.Name = "wizardPageActivationMethod";
        this.Padding = new System.Windows.Forms.Padding(24, 20, 24, 56);
        this.Size = new System.Drawing.Size(598, 452);
        this.Load += QlmStatement_Load;
        this.Resize += QlmStatement_Resize;
        ((System.ComponentModel.ISupportInitialize)this.iconPictureBox).EndInit();
        tableCardContainer.ResumeLayout(false);
        tableCardContainer.PerformLayout();
        ResumeLayout(false);
    }
}
