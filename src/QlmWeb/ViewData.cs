/*
 * Holds list items that display and sort by name, and a modal setup dialog that lets the user
 * choose between a built-in default web service profile and one picked from a list. The dialog
 * gets a profile manager from its caller and fills a sorted drop-down from it on load. When the
 * manager is empty, it first restores the profile file from the install folder. Two check boxes
 * are kept mutually exclusive, and the checked one decides which controls are enabled and what
 * WebServiceProfile returns. OK and Cancel set DialogResult to close the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelreBex;
using QlmControls;
using QlmLicenseLib;
using QlmUIUtils;

namespace QlmWeb
{
    public partial class ScheduledTasksFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Item whose ToString returns Name, so list controls show the name, and whose CompareTo
        /// lets Sort order items alphabetically by name.
        /// </summary>
        public class RunUnitData : IComparable
        {
            public QlmUIUtils.ScheduledTask.RunUnits runUnits;

            string name;
            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }

            public override string ToString()
            {
                return name;
            }

            public int CompareTo(Object x)
            {
                RunUnitData other = x as RunUnitData;
                // Expects x to be a RunUnitData and both Names to be non-null. The comparison is
                // the culture-sensitive string comparison, so "alpha" sorts before "Beta".
                return Name.CompareTo(other.Name);
            }
        }
    }
    /// <summary>
    /// Same name-based display and ordering as RunUnitData, with a FilePath carried alongside for
    /// the caller.
    /// </summary>
    public class EmailTemplateData : IComparable
    {
        public string FilePath { get; set; }

        string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public override string ToString()
        {
            return name;
        }

        public int CompareTo(Object x)
        {
            EmailTemplateData other = x as EmailTemplateData;
            // As above, x must be an EmailTemplateData with a non-null Name; for example,
            // "Welcome" compares after "Renewal".
            return Name.CompareTo(other.Name);
        }
    }
    public class InitialSetupFrm : DevExpress.XtraEditors.XtraForm
    {
        private const string m_sFrmName = "InitialSetupFrm";
        private QlmWebUtils m_WebUtils;
        /// <summary>
        /// Supplied by the caller and not copied: RefreshProfiles may reload it, so the caller's
        /// instance sees that change.
        /// </summary>
        private QlmServerUtils.WebServiceProfileMgr m_WebServiceProfileMgr;
        private const string m_sDemoProfile = "Demo";
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btEdit;
        private System.Windows.Forms.Panel panelTop;
        private DevExpress.XtraEditors.SimpleButton btOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btEditMyQlm;
        private System.Windows.Forms.ComboBox cbWebServiceProfiles;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PictureEdit pictureBox1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.CheckEdit ckbDefaultProfile;
        private DevExpress.XtraEditors.CheckEdit ckbOtherProfile;
        private DevExpress.XtraEditors.LabelControl slWebServiceProfile;
        private string m_sWebServiceProfile = string.Empty;
        /// <summary>
        /// Default profile name. InitialSetupFrm_Load replaces it with another string-table value
        /// when the list has no exact match for it.
        /// </summary>
        private string m_sMyQlmProfile = StringTable.GetString2(717048);

        public InitialSetupFrm(QlmWebUtils webUtils, QlmServerUtils.WebServiceProfileMgr webServiceProfileMgr)
        {
            m_WebUtils = webUtils;
            m_WebServiceProfileMgr = webServiceProfileMgr;

            InitializeComponent();
        }

        void btOk_Click(object sender, EventArgs e)
        {
            if (ckbDefaultProfile.Checked)
            {
                this.m_sWebServiceProfile = cbWebServiceProfiles.Text;
            }
            else
            {
                this.m_sWebServiceProfile = m_sMyQlmProfile;
            }
            // When the form is shown with ShowDialog, setting DialogResult closes it and returns
            // this value to the caller.
            DialogResult = DialogResult.OK;
        }

        void btEdit_Click(object sender, EventArgs e)
        {
            // The drop-down is a DropDownList, so its Text is the selected item's display text. A
            // name with no matching profile is only logged, and the method returns.
            QlmServerUtils.WebServiceProfile p = m_WebServiceProfileMgr.Find(cbWebServiceProfiles.Text);
            if (p == null)
            {
                string sLogString = string.Format(StringTable.GetString2(716976), cbWebServiceProfiles.Text);
                TelroNex.m_evtLog.WriteInformation(sLogString, 10, StringTable.GetString2(716930));
                return;
            }

            ResultsFrm resultsFrm = new ResultsFrm();
            OptionsWebServiceFrm databasesetupfrmF8 = new OptionsWebServiceFrm(this, m_WebUtils);
        }

        void btEditMyQlm_Click(object sender, EventArgs e)
        {            
            // Unlike btEdit_Click, a missing default profile is both shown to the user as an error
            // and logged.
            QlmServerUtils.WebServiceProfile p = m_WebServiceProfileMgr.Find(m_sMyQlmProfile);
            if (p == null)
            {
                string sLogString = string.Format(StringTable.GetString2(716819), m_sMyQlmProfile);
                MessageBox.Show(this, sLogString, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                TelroNex.m_evtLog.WriteInformation(sLogString, 5, StringTable.GetString2(717183));
                return;
            }

            ResultsFrm resultsFrm = new ResultsFrm();
            OptionsWebServiceFrm databasesetupfrmF8 = new OptionsWebServiceFrm(this, m_WebUtils);
        }

        void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reads the check box at call time. It returns the default profile name when
        /// ckbDefaultProfile is checked, otherwise the drop-down text, which is empty if nothing is
        /// selected.
        /// </summary>
        public string WebServiceProfile
        {
            get
            {
                if (ckbDefaultProfile.Checked)
                {
                    return m_sMyQlmProfile;
                }
                else
                {
                    return cbWebServiceProfiles.Text;
                }
            }
        }

        void InitialSetupFrm_Load(object sender, EventArgs e)
        {
            RefreshProfiles();

            // A selection is made only when the list is non-empty. FindStringExact ignores case,
            // and because the list is sorted, the fallback index 0 is the alphabetically first
            // entry. With entries A, B, C and no match, A is selected.
            if (cbWebServiceProfiles.Items.Count > 0)
            {
                int index = cbWebServiceProfiles.FindStringExact(m_sMyQlmProfile);
                if (index == -1)
                {
                    m_sMyQlmProfile = StringTable.GetString2(717073);
                    index = 0;
                }
                cbWebServiceProfiles.SelectedIndex = index;
            }

            // Checked is already true from the designer, in which case no CheckedChanged fires, so
            // UpdateControls is called directly to set the enabled states.
            ckbDefaultProfile.Checked = true;
            UpdateControls();
        }

        /// <summary>
        /// Rebuilds the drop-down from the manager; clearing first keeps repeated calls from
        /// duplicating items.
        /// </summary>
        void RefreshProfiles()
        {
            cbWebServiceProfiles.Items.Clear();

            // An empty manager triggers a restore: the install-folder file overwrites the user
            // copy and the manager reloads. Any failure is logged, and the list is still filled
            // with whatever profiles are present, possibly none.
            if (m_WebServiceProfileMgr.WebServiceProfiles.Count == 0)
            {
                try
                {
                    string sInstallFile = Path.Combine(TelroNex.InstallDir, StringTable.GetString2(717060));
                    string sUserFile = Path.Combine(TelroNex.UserDir, StringTable.GetString2(717060));
                    string sBackupFile = string.Empty;
                    global::QlmUIUtils.Utils.createBackupName(sUserFile, StringTable.GetString2(657923), out sBackupFile);
                    File.Copy(sInstallFile, sUserFile, true);
                    m_WebServiceProfileMgr.Load();
                }
                catch (Exception ex)
                {
                    TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(657927), 5, StringTable.GetString2(656841));
                }
            }

            foreach (QlmServerUtils.WebServiceProfile p in m_WebServiceProfileMgr.WebServiceProfiles)
            {
                cbWebServiceProfiles.Items.Add(p);
            }
        }

        /// <summary>
        /// Detaching first stops the change to ckbDefaultProfile from re-entering
        /// ChkbUseDefaultProfile_CheckedChanged, and finally re-attaches even if something throws.
        /// Only a change to checked clears the other box, so unchecking this one leaves both
        /// unchecked.
        /// </summary>
        void ckbOtherProfile_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DetachCheckHandlers();
                if (ckbOtherProfile.Checked)
                {
                    ckbDefaultProfile.Checked = false;
                    UpdateControls();
                }
            }
            catch { }
            finally
            {
                AttachCheckHandlers();
            }
        }

        /// <summary>
        /// Mirror of ckbOtherProfile_CheckedChanged for the default box, with the same detach,
        /// update and re-attach order.
        /// </summary>
        void ChkbUseDefaultProfile_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DetachCheckHandlers();
                if (ckbDefaultProfile.Checked)
                {
                    ckbOtherProfile.Checked = false;
                    UpdateControls();
                }
            }
            catch { }
            finally
            {
                AttachCheckHandlers();
            }
        }

        /// <summary>
        /// With the default box checked, only btEditMyQlm is enabled; otherwise the drop-down and
        /// btEdit are enabled and btEditMyQlm is disabled. Exceptions are swallowed.
        /// </summary>
        void UpdateControls()
        {
            try
            {
                if (ckbDefaultProfile.Checked)
                {
                    cbWebServiceProfiles.Enabled = false;
                    btEdit.Enabled = false;
                    btEditMyQlm.Enabled = true;
                }
                else
                {
                    cbWebServiceProfiles.Enabled = true;
                    btEdit.Enabled = true;
                    btEditMyQlm.Enabled = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Must follow DetachCheckHandlers. Calling it without a prior detach subscribes each
        /// handler a second time, so every check change would run its handler twice.
        /// </summary>
        void AttachCheckHandlers()
        {
            ckbDefaultProfile.CheckedChanged += new System.EventHandler(this.ChkbUseDefaultProfile_CheckedChanged);
            ckbOtherProfile.CheckedChanged += new System.EventHandler(this.ckbOtherProfile_CheckedChanged);
        }

        /// <summary>
        /// Removal matches delegates by target and method, so these new instances remove the ones
        /// added earlier. Removing a handler that is not subscribed does nothing.
        /// </summary>
        void DetachCheckHandlers()
        {
            ckbDefaultProfile.CheckedChanged -= new System.EventHandler(this.ChkbUseDefaultProfile_CheckedChanged);
            ckbOtherProfile.CheckedChanged -= new System.EventHandler(this.ckbOtherProfile_CheckedChanged);
        }

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose call, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a white header docked at the top, the OK/Cancel strip docked at the
        /// bottom, and the choice controls filling the rest. AcceptButton and CancelButton map
        /// Enter to btOk and Esc to btnCancel. The check box handlers are subscribed here exactly
        /// once, which the detach/attach pairing relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitialSetupFrm));
            this.btEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.slWebServiceProfile = new DevExpress.XtraEditors.LabelControl();
            this.pictureBox1 = new DevExpress.XtraEditors.PictureEdit();
            this.btOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btEditMyQlm = new DevExpress.XtraEditors.SimpleButton();
            this.cbWebServiceProfiles = new System.Windows.Forms.ComboBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.ckbDefaultProfile = new DevExpress.XtraEditors.CheckEdit();
            this.ckbOtherProfile = new DevExpress.XtraEditors.CheckEdit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckbDefaultProfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbOtherProfile.Properties)).BeginInit();
            this.SuspendLayout();

            this.btEdit.AutoSize = true;
            this.btEdit.Location = new System.Drawing.Point(468, 162);
            this.btEdit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btEdit.Name = StringTable.GetString2(656352);
            this.btEdit.Size = new System.Drawing.Size(47, 22);
            this.btEdit.TabIndex = 3;
            this.btEdit.Text = StringTable.GetString2(656217);
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);

            this.panelTop.BackColor = System.Drawing.Color.White;
            this.panelTop.Controls.Add(this.panelControl2);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = StringTable.GetString2(661021);
            this.panelTop.Size = new System.Drawing.Size(528, 55);
            this.panelTop.TabIndex = 0;

            this.panelControl2.Controls.Add(this.slWebServiceProfile);
            this.panelControl2.Controls.Add(this.pictureBox1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Padding = new System.Windows.Forms.Padding(2);
            this.panelControl2.Name = StringTable.GetString2(663502);
            this.panelControl2.Size = new System.Drawing.Size(528, 55);
            this.panelControl2.TabIndex = 53;

            this.slWebServiceProfile.Appearance.Font = new System.Drawing.Font(StringTable.GetString2(656185), 14F);
            this.slWebServiceProfile.Appearance.Options.UseFont = true;
            this.slWebServiceProfile.Appearance.Options.UseTextOptions = true;
            this.slWebServiceProfile.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.slWebServiceProfile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.slWebServiceProfile.Location = new System.Drawing.Point(67, 8);
            this.slWebServiceProfile.Name = StringTable.GetString2(656173);
            this.slWebServiceProfile.Size = new System.Drawing.Size(296, 29);
            this.slWebServiceProfile.TabIndex = 56;
            this.slWebServiceProfile.Text = StringTable.GetString2(661012);

            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox1.EditValue = WebResources.QlmLogo;
            this.pictureBox1.Location = new System.Drawing.Point(9, 8);
            this.pictureBox1.Name = StringTable.GetString2(661466);
            this.pictureBox1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBox1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBox1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureBox1.Size = new System.Drawing.Size(45, 33);
            this.pictureBox1.TabIndex = 8;

            this.btOk.Location = new System.Drawing.Point(177, 20);
            this.btOk.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btOk.Name = StringTable.GetString2(655533);
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 4;
            this.btOk.Text = StringTable.GetString2(655523);
            this.btOk.Click += new System.EventHandler(this.btOk_Click);

            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(277, 20);
            this.btnCancel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancel.Name = StringTable.GetString2(663528);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = StringTable.GetString2(655878);
            this.btnCancel.Click += new System.EventHandler(this.btCancel_Click);

            this.btEditMyQlm.AutoSize = true;
            this.btEditMyQlm.Location = new System.Drawing.Point(468, 204);
            this.btEditMyQlm.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btEditMyQlm.Name = StringTable.GetString2(656372);
            this.btEditMyQlm.Size = new System.Drawing.Size(47, 22);
            this.btEditMyQlm.TabIndex = 13;
            this.btEditMyQlm.Text = StringTable.GetString2(656217);
            this.btEditMyQlm.Click += new System.EventHandler(this.btEditMyQlm_Click);

            this.cbWebServiceProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWebServiceProfiles.FormattingEnabled = true;
            this.cbWebServiceProfiles.Location = new System.Drawing.Point(243, 162);
            this.cbWebServiceProfiles.Name = StringTable.GetString2(661789);
            this.cbWebServiceProfiles.Size = new System.Drawing.Size(208, 21);
            this.cbWebServiceProfiles.Sorted = true;
            this.cbWebServiceProfiles.TabIndex = 27;

            this.panelControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.panelControl1.Appearance.BorderColor = System.Drawing.Color.Silver;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            this.panelControl1.Controls.Add(this.btOk);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 292);
            this.panelControl1.Padding = new System.Windows.Forms.Padding(2);
            this.panelControl1.Name = StringTable.GetString2(661042);
            this.panelControl1.Size = new System.Drawing.Size(528, 55);
            this.panelControl1.TabIndex = 54;

            this.labelControl1.Appearance.Font = new System.Drawing.Font(StringTable.GetString2(656185), 10F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(8, 5);
            this.labelControl1.Name = StringTable.GetString2(661768);
            this.labelControl1.Size = new System.Drawing.Size(508, 135);
            this.labelControl1.TabIndex = 55;
            this.labelControl1.Text = resources.GetString(StringTable.GetString2(661175));

            this.panelControl3.Controls.Add(this.ckbDefaultProfile);
            this.panelControl3.Controls.Add(this.ckbOtherProfile);
            this.panelControl3.Controls.Add(this.labelControl1);
            this.panelControl3.Controls.Add(this.btEdit);
            this.panelControl3.Controls.Add(this.cbWebServiceProfiles);
            this.panelControl3.Controls.Add(this.btEditMyQlm);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 55);
            this.panelControl3.Name = StringTable.GetString2(656137);
            this.panelControl3.Size = new System.Drawing.Size(528, 237);
            this.panelControl3.TabIndex = 56;

            this.ckbDefaultProfile.EditValue = true;
            this.ckbDefaultProfile.Location = new System.Drawing.Point(12, 205);
            this.ckbDefaultProfile.Name = StringTable.GetString2(656135);
            this.ckbDefaultProfile.Properties.Caption = StringTable.GetString2(655586);
            this.ckbDefaultProfile.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.ckbDefaultProfile.Size = new System.Drawing.Size(323, 20);
            this.ckbDefaultProfile.TabIndex = 57;
            this.ckbDefaultProfile.CheckedChanged += new System.EventHandler(this.ChkbUseDefaultProfile_CheckedChanged);

            this.ckbOtherProfile.Location = new System.Drawing.Point(12, 162);
            this.ckbOtherProfile.Name = StringTable.GetString2(663400);
            this.ckbOtherProfile.Properties.Caption = StringTable.GetString2(661850);
            this.ckbOtherProfile.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
            this.ckbOtherProfile.Size = new System.Drawing.Size(207, 20);
            this.ckbOtherProfile.TabIndex = 56;
            this.ckbOtherProfile.CheckedChanged += new System.EventHandler(this.ckbOtherProfile_CheckedChanged);

            this.AcceptButton = this.btOk;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(528, 347);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString2(656796))));
            this.Name = StringTable.GetString2(655906);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(656155);
            this.Load += new System.EventHandler(this.InitialSetupFrm_Load);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckbDefaultProfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckbOtherProfile.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
