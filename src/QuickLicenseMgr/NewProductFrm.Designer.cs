using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;

using QlmLicenseLib;

using QuickLicenseMgr;
namespace QuickLicenseMgr
{
    partial class NewProductFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()

        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewProductFrm));
            SimpleButton_OK = new DevExpress.XtraEditors.SimpleButton();
            SimpleButton_Cancel = new DevExpress.XtraEditors.SimpleButton();
            CheckEdit_ClearData = new DevExpress.XtraEditors.CheckEdit();
            radioButton1 = new System.Windows.Forms.RadioButton();
            radioButton2 = new System.Windows.Forms.RadioButton();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CheckEdit_ClearData.Properties).BeginInit();
            SuspendLayout();
            // 
            // SimpleButton_OK
            // 
            SimpleButton_OK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            SimpleButton_OK.Location = new System.Drawing.Point(155, 358);
            SimpleButton_OK.Name = "SimpleButton_OK";
            SimpleButton_OK.Size = new System.Drawing.Size(75, 23);
            SimpleButton_OK.TabIndex = 6;
            SimpleButton_OK.Text = "OK";
            SimpleButton_OK.Click += new System.EventHandler(SimpleButton_OK_Click);
            // 
            // SimpleButton_Cancel
            // 
            SimpleButton_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            SimpleButton_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            SimpleButton_Cancel.Location = new System.Drawing.Point(236, 358);
            SimpleButton_Cancel.Name = "SimpleButton_Cancel";
            SimpleButton_Cancel.Size = new System.Drawing.Size(75, 23);
            SimpleButton_Cancel.TabIndex = 7;
            SimpleButton_Cancel.Text = "Cancel";
            SimpleButton_Cancel.Click += new System.EventHandler(SimpleButton_Cancel_Click);
            // 
            // CheckEdit_ClearData
            // 
            CheckEdit_ClearData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            CheckEdit_ClearData.EditValue = true;
            CheckEdit_ClearData.Location = new System.Drawing.Point(99, 114);
            CheckEdit_ClearData.Name = "CheckEdit_ClearData";
            CheckEdit_ClearData.Properties.Caption = "Clear all existing license data.";
            CheckEdit_ClearData.Size = new System.Drawing.Size(325, 19);
            CheckEdit_ClearData.TabIndex = 4;
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Checked = true;
            radioButton1.Location = new System.Drawing.Point(31, 22);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(130, 17);
            radioButton1.TabIndex = 0;
            radioButton1.TabStop = true;
            radioButton1.Text = "Create a new product\r\n";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Location = new System.Drawing.Point(31, 51);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(236, 17);
            radioButton2.TabIndex = 1;
            radioButton2.Text = "Use a different existing product for default license settings";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // labelControl1
            // 
            labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl1.Appearance.Options.UseTextOptions = true;
            labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            labelControl1.Location = new System.Drawing.Point(49, 82);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(37, 13);
            labelControl1.TabIndex = 2;
            labelControl1.Text = "Product";
            // 
            // comboBoxEdit1
            // 
            comboBoxEdit1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            comboBoxEdit1.Location = new System.Drawing.Point(101, 79);
            comboBoxEdit1.Name = "comboBoxEdit1";
            comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEdit1.Properties.Sorted = true;
            comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit1.Size = new System.Drawing.Size(323, 20);
            comboBoxEdit1.TabIndex = 3;
            // 
            // labelControl2
            // 
            labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelControl2.Appearance.Options.UseTextOptions = true;
            labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl2.Location = new System.Drawing.Point(101, 139);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(323, 210);
            labelControl2.TabIndex = 5;
            labelControl2.Text = resources.GetString("labelControl2.Text");
            // 
            // NewProductFrm
            // 
            AcceptButton = SimpleButton_OK;
            AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            CancelButton = SimpleButton_Cancel;
            ClientSize = new System.Drawing.Size(466, 385);
            Controls.Add(CheckEdit_ClearData);
            Controls.Add(SimpleButton_Cancel);
            Controls.Add(SimpleButton_OK);
            Controls.Add(labelControl2);
            Controls.Add(comboBoxEdit1);
            Controls.Add(labelControl1);
            Controls.Add(radioButton2);
            Controls.Add(radioButton1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NewProductFrm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Q-LM - Create New Product";
            Load += new System.EventHandler(NewProductFrm_Load);
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CheckEdit_ClearData.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
