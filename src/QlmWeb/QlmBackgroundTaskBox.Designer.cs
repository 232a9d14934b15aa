namespace QlmWeb
{
    partial class QlmBackgroundTaskBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QlmBackgroundTaskBox));
            pictureBox1 = new System.Windows.Forms.PictureBox();
            ButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            RightButton = new DevExpress.XtraEditors.SimpleButton();
            StatusLabel = new DevExpress.XtraEditors.LabelControl();
            LabelCaption = new DevExpress.XtraEditors.LabelControl();
            ProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ProgressBar.Properties).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Image = QlmWeb.Properties.Resources.logo64;
            pictureBox1.Location = new System.Drawing.Point(13, 14);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(50, 54);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // ButtonCancel
            //
            ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            ButtonCancel.Location = new System.Drawing.Point(285, 134);
            ButtonCancel.Name = "butCancel";
            ButtonCancel.Size = new System.Drawing.Size(60, 22);
            ButtonCancel.TabIndex = 7;
            ButtonCancel.Text = "Cancel";
            ButtonCancel.Click += new System.EventHandler(butCancel_Click);
            //
            // RightButton
            // 
            RightButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            RightButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            RightButton.Location = new System.Drawing.Point(352, 134);
            RightButton.Name = "butOK";
            RightButton.Size = new System.Drawing.Size(60, 22);
            RightButton.TabIndex = 8;
            RightButton.Text = "OK";
            RightButton.Click += new System.EventHandler(butOK_Click);
            //
            // ProgressBar
            //
            ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            ProgressBar.Location = new System.Drawing.Point(69, 135);
            ProgressBar.Name = "progressControl1";
            ProgressBar.Properties.ShowTitle = true;
            ProgressBar.Properties.Minimum = 1;
            ProgressBar.ShowProgressInTaskBar = true;
            ProgressBar.Size = new System.Drawing.Size(199, 22);
            ProgressBar.TabIndex = 11;
            ProgressBar.Visible = false;
            //
            // StatusLabel
            //
            StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            StatusLabel.Appearance.Options.UseTextOptions = true;
            StatusLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            StatusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            StatusLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            StatusLabel.Location = new System.Drawing.Point(69, 109);
            StatusLabel.Name = "labelMessage";
            StatusLabel.Size = new System.Drawing.Size(343, 22);
            StatusLabel.TabIndex = 10;
            //
            // LabelCaption
            // 
            LabelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            LabelCaption.Appearance.Options.UseTextOptions = true;
            LabelCaption.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            LabelCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            LabelCaption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            LabelCaption.Location = new System.Drawing.Point(69, 5);
            LabelCaption.Name = "LabelCaption";
            LabelCaption.Size = new System.Drawing.Size(343, 96);
            LabelCaption.TabIndex = 9;
            // 
            // QlmBackgroundTaskBox
            // 
            AcceptButton = ButtonCancel;
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            CancelButton = RightButton;
            ClientSize = new System.Drawing.Size(424, 160);
            ControlBox = false;
            Controls.Add(ProgressBar);
            Controls.Add(StatusLabel);
            Controls.Add(LabelCaption);
            Controls.Add(RightButton);
            Controls.Add(ButtonCancel);
            Controls.Add(pictureBox1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "QlmBackgroundTaskBox";
            TopLevel = true;
            Shown += new System.EventHandler(ShowInformationForm);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)ProgressBar.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        internal DevExpress.XtraEditors.SimpleButton RightButton;
        private DevExpress.XtraEditors.SimpleButton ButtonCancel;
        private DevExpress.XtraEditors.LabelControl LabelCaption;
        internal DevExpress.XtraEditors.LabelControl StatusLabel;
        internal DevExpress.XtraEditors.ProgressBarControl ProgressBar;
    }
}
