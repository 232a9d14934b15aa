using System.ComponentModel;
using System.Windows.Forms;

namespace DrameTix
{
    public partial class QlmSkinSelection
    {
        private IContainer components = null;
        private Panel panelMessage;
        private Panel panelBodyLeftEdge;
        private Panel panelBodyRightEdge;
        private DevExpress.XtraEditors.ComboBoxEdit cmbUIColorTheme;
        private DevExpress.XtraEditors.LabelControl labelColor1;
        private DevExpress.XtraEditors.SimpleButton btnSkinCancel;
        private DevExpress.XtraEditors.SimpleButton btnSkinSelect;
        private DevExpress.XtraEditors.CheckEdit chkDontAskAgain;
        private DevExpress.XtraEditors.LabelControl labelColor2;
        private Panel panelBodyBottomEdge;
        private DevExpress.XtraEditors.LabelControl labelOK;
        protected override void Dispose(bool disposing)
        {
            if ((disposing))
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new QlmControls.PlaceholderComponentResourceManager(typeof(QlmSkinSelection));
            panelBodyLeftEdge = new Panel();
            panelBodyBottomEdge = new Panel();
            chkDontAskAgain = new DevExpress.XtraEditors.CheckEdit();
            btnSkinCancel = new DevExpress.XtraEditors.SimpleButton();
            btnSkinSelect = new DevExpress.XtraEditors.SimpleButton();
            panelBodyRightEdge = new Panel();
            cmbUIColorTheme = new DevExpress.XtraEditors.ComboBoxEdit();
            labelColor1 = new DevExpress.XtraEditors.LabelControl();
            labelOK = new DevExpress.XtraEditors.LabelControl();
            panelMessage = new Panel();
            labelColor2 = new DevExpress.XtraEditors.LabelControl();
            panelBodyBottomEdge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkDontAskAgain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbUIColorTheme.Properties)).BeginInit();
            panelMessage.SuspendLayout();
            SuspendLayout();
            panelBodyLeftEdge.BackColor = System.Drawing.Color.Gray;
            panelBodyLeftEdge.Dock = System.Windows.Forms.DockStyle.Left;
            panelBodyLeftEdge.Location = new System.Drawing.Point(0, 38);
            panelBodyLeftEdge.Name = "panelBodyLeftEdge";
            panelBodyLeftEdge.Size = new System.Drawing.Size(5, 164);
            panelBodyLeftEdge.TabIndex = 0;
            panelBodyBottomEdge.BackColor = System.Drawing.Color.DimGray;
            panelBodyBottomEdge.Controls.Add(chkDontAskAgain);
            panelBodyBottomEdge.Controls.Add(btnSkinCancel);
            panelBodyBottomEdge.Controls.Add(btnSkinSelect);
            panelBodyBottomEdge.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelBodyBottomEdge.Location = new System.Drawing.Point(0, 202);
            panelBodyBottomEdge.Name = "panelBodyBottomEdge";
            panelBodyBottomEdge.Size = new System.Drawing.Size(450, 38);
            panelBodyBottomEdge.TabIndex = 7;
            chkDontAskAgain.Location = new System.Drawing.Point(10, 10);
            chkDontAskAgain.Name = "chkDontAskAgain";
            chkDontAskAgain.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            chkDontAskAgain.Properties.Appearance.Options.UseForeColor = true;
            chkDontAskAgain.Properties.Caption = "Don't ask me about this again";
            chkDontAskAgain.Size = new System.Drawing.Size(228, 20);
            chkDontAskAgain.TabIndex = 62;
            btnSkinCancel.Location = new System.Drawing.Point(277, 7);
            btnSkinCancel.Name = "btnSkinCancel";
            btnSkinCancel.Size = new System.Drawing.Size(75, 23);
            btnSkinCancel.TabIndex = 61;
            btnSkinCancel.Text = "Cancel";
            btnSkinCancel.Click += new System.EventHandler(ButtonCancelClickHandler);
            btnSkinSelect.Location = new System.Drawing.Point(368, 7);
            btnSkinSelect.Name = "btnSkinSelect";
            btnSkinSelect.Size = new System.Drawing.Size(75, 23);
            btnSkinSelect.TabIndex = 60;
            btnSkinSelect.Text = "Select";
            btnSkinSelect.Click += new System.EventHandler(ButtonSelectClickHandler);
            panelBodyRightEdge.BackColor = System.Drawing.Color.Gray;
            panelBodyRightEdge.Dock = System.Windows.Forms.DockStyle.Right;
            panelBodyRightEdge.Location = new System.Drawing.Point(445, 38);
            panelBodyRightEdge.Name = "panelBodyRightEdge";
            panelBodyRightEdge.Size = new System.Drawing.Size(5, 164);
            panelBodyRightEdge.TabIndex = 79;
            cmbUIColorTheme.Location = new System.Drawing.Point(159, 166);
            cmbUIColorTheme.Name = "cmbUIColorTheme";
            cmbUIColorTheme.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbUIColorTheme.Properties.ImmediatePopup = true;
            cmbUIColorTheme.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cmbUIColorTheme.Size = new System.Drawing.Size(181, 20);
            cmbUIColorTheme.TabIndex = 87;
            labelColor1.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            labelColor1.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            labelColor1.Appearance.Options.UseFont = true;
            labelColor1.Appearance.Options.UseForeColor = true;
            labelColor1.Location = new System.Drawing.Point(53, 166);
            labelColor1.Name = "labelColor1";
            labelColor1.Size = new System.Drawing.Size(83, 18);
            labelColor1.TabIndex = 89;
            labelColor1.Text = "&UI color theme:";
            labelOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            labelOK.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            labelOK.Appearance.Options.UseFont = true;
            labelOK.Appearance.Options.UseForeColor = true;
            labelOK.Appearance.Options.UseTextOptions = true;
            labelOK.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            labelOK.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelOK.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelOK.Location = new System.Drawing.Point(14, 43);
            labelOK.Name = "labelOK";
            labelOK.Size = new System.Drawing.Size(418, 109);
            labelOK.TabIndex = 91;
            labelOK.Text = resources.GetString("labelOK.Text");
            panelMessage.BackColor = System.Drawing.Color.DimGray;
            panelMessage.Controls.Add(labelColor2);
            panelMessage.Dock = System.Windows.Forms.DockStyle.Top;
            panelMessage.ForeColor = System.Drawing.Color.White;
            panelMessage.Location = new System.Drawing.Point(0, 0);
            panelMessage.Name = "panelMessage";
            panelMessage.Size = new System.Drawing.Size(450, 38);
            panelMessage.TabIndex = 76;
            labelColor2.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            labelColor2.Appearance.Options.UseFont = true;
            labelColor2.Location = new System.Drawing.Point(12, 9);
            labelColor2.Name = "labelColor2";
            labelColor2.Size = new System.Drawing.Size(317, 18);
            labelColor2.TabIndex = 0;
            labelColor2.Text = "   Change UI skin   ";
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            ClientSize = new System.Drawing.Size(450, 240);
            Controls.Add(labelOK);
            Controls.Add(labelColor1);
            Controls.Add(cmbUIColorTheme);
            Controls.Add(panelBodyRightEdge);
            Controls.Add(panelBodyLeftEdge);
            Controls.Add(panelMessage);
            Controls.Add(panelBodyBottomEdge);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "QlmSkinSelection";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Admin Console - Change UI Skin";
            panelBodyBottomEdge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkDontAskAgain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbUIColorTheme.Properties)).EndInit();
            panelMessage.ResumeLayout(false);
            panelMessage.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
