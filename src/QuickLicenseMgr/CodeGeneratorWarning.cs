/*
 * Shows a fixed-size warning dialog with OK and Cancel tool-strip buttons and a checkbox. Both
 * buttons go to one click handler, which records the choice and closes the form. After it closes,
 * the caller reads RunWizard for the choice and DoNowShowAgain for the checkbox; neither can be
 * set from outside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QuickLicenseMgr
{
    public class CodeGeneratorWarning : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picWarning;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.ToolStrip toolStripCancel;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStrip toolStripOK;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.CheckBox chkNotShowWarn;
        private System.ComponentModel.Container components = null;

        #region You usually should not need to change anything between these region comment lines

        public CodeGeneratorWarning()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts true, so closing the form without either button, for example from the title bar,
        /// still reports true through RunWizard.
        /// </summary>
        private bool mReturnValue = true;
        private bool mNowShowAgain = true;
        #endregion

        #region You usually should not need to change anything between these region comment lines

        public bool RunWizard
        {
            get { return mReturnValue; }
        }

        public bool DoNowShowAgain
        {
            // Reads the checkbox itself rather than a stored field, so it gives the box's state at
            // the moment of reading.
            get { return this.chkNotShowWarn.Checked; }
        }
        private void Buttons_Click(object sender, System.EventArgs e)
        {
            // Any sender other than btnOK, which here means btnCancel, counts as declining.
            if (sender == this.btnOK)
                mReturnValue = true;
            else
                mReturnValue = false;
            mNowShowAgain = this.chkNotShowWarn.Checked;
            this.Close();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing) { if (components != null) { components.Dispose(); } }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeGeneratorWarning));
            this.lblTitle = new System.Windows.Forms.Label();
            this.picWarning = new System.Windows.Forms.PictureBox();
            this.lblWarning = new System.Windows.Forms.Label();
            this.toolStripCancel = new System.Windows.Forms.ToolStrip();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripOK = new System.Windows.Forms.ToolStrip();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.chkNotShowWarn = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).BeginInit();
            this.toolStripCancel.SuspendLayout();
            this.toolStripOK.SuspendLayout();
            this.SuspendLayout();
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font(StringTable.GetString2(40363), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(75, 15);
            this.lblTitle.Name = StringTable.GetString2(40266);
            this.lblTitle.Size = new System.Drawing.Size(152, 29);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = StringTable.GetString2(40257);
            this.picWarning.Image = Properties.Resources.Warning;
            this.picWarning.InitialImage = Properties.Resources.Warning;
            this.picWarning.Location = new System.Drawing.Point(12, 15);
            this.picWarning.Name = StringTable.GetString2(40309);
            this.picWarning.Size = new System.Drawing.Size(48, 48);
            this.picWarning.TabIndex = 10;
            this.picWarning.TabStop = false;
            this.lblWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblWarning.ForeColor = System.Drawing.Color.Black;
            this.lblWarning.Location = new System.Drawing.Point(76, 62);
            this.lblWarning.Name = StringTable.GetString2(40252);
            this.lblWarning.Size = new System.Drawing.Size(511, 283);
            this.lblWarning.TabIndex = 1;
            this.lblWarning.Text = resources.GetString(StringTable.GetString2(40238));
            this.toolStripCancel.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripCancel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnCancel });
            this.toolStripCancel.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripCancel.Location = new System.Drawing.Point(409, 166);
            this.toolStripCancel.Name = StringTable.GetString2(40430);
            this.toolStripCancel.Size = new System.Drawing.Size(1, 0);
            this.toolStripCancel.TabIndex = 2;
            this.toolStripCancel.Text = StringTable.GetString2(40430);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(40409))));
            this.btnCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = StringTable.GetString2(39936);
            this.btnCancel.Size = new System.Drawing.Size(61, 28);
            this.btnCancel.Text = StringTable.GetString2(40439);
            this.btnCancel.AutoToolTip = false;
            this.btnCancel.Click += new System.EventHandler(this.Buttons_Click);
            this.toolStripOK.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripOK.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnOK });
            this.toolStripOK.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripOK.Location = new System.Drawing.Point(251, 166);
            this.toolStripOK.Name = StringTable.GetString2(40355);
            this.toolStripOK.Size = new System.Drawing.Size(1, 0);
            this.toolStripOK.TabIndex = 1;
            this.toolStripOK.Text = StringTable.GetString2(40355);
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString2(40210))));
            this.btnOK.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = StringTable.GetString2(39492);
            this.btnOK.Size = new System.Drawing.Size(126, 28);
            this.btnOK.Text = StringTable.GetString2(39378);
            this.btnOK.AutoToolTip = false;
            this.btnOK.Click += new System.EventHandler(this.Buttons_Click);
            this.chkNotShowWarn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chkNotShowWarn.AutoSize = true;
            this.chkNotShowWarn.ForeColor = System.Drawing.Color.Black;
            this.chkNotShowWarn.Location = new System.Drawing.Point(80, 358);
            this.chkNotShowWarn.Name = StringTable.GetString2(39428);
            this.chkNotShowWarn.Size = new System.Drawing.Size(224, 21);
            this.chkNotShowWarn.TabIndex = 3;
            this.chkNotShowWarn.Text = StringTable.GetString2(39322);
            this.chkNotShowWarn.UseVisualStyleBackColor = true;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(607, 383);
            this.Controls.Add(this.picWarning);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.chkNotShowWarn);
            this.Controls.Add(this.toolStripOK);
            this.Controls.Add(this.toolStripCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString2(39888))));
            this.Name = StringTable.GetString2(38916);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(39401);
            this.TopMost = false;
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).EndInit();
            this.toolStripCancel.ResumeLayout(false);
            this.toolStripCancel.PerformLayout();
            this.toolStripOK.ResumeLayout(false);
            this.toolStripOK.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
