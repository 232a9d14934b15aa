using System;
using System.Windows.Forms;

namespace DrameTix
{
    /// <summary>
    /// The startup wizard: carries the saved language, application type and licence model, and
    /// lets the user choose whether it opens at the next start.
    /// </summary>
    public class StartupWizardFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// These enums have no members, so default(...) is 0 and any other value has to be a cast
        /// integer.
        /// </summary>
        public enum QlmLanguage { }
        public enum QlmAppType { }
        public enum QlmLicenseModel { }

        private CheckBox chkShowAtStartup;
        private Button btnFinish;

        public StartupWizardFrm(QlmLanguage language, QlmAppType appType, QlmLicenseModel licenseModel, bool showAtStartup)
        {
            InitializeComponent();
            Language = language;
            AppType = appType;
            LicenseModel = licenseModel;
            // This must come after InitializeComponent, which creates the check box. Before that
            // call the field is null.
            chkShowAtStartup.Checked = showAtStartup;
        }

        public QlmLanguage Language { get; set; }
        public QlmAppType AppType { get; set; }
        public QlmLicenseModel LicenseModel { get; set; }

        /// <summary>
        /// This reads the check box live, so it gives the user's last choice rather than the
        /// constructor argument.
        /// </summary>
        public bool ShowAtStartup
        {
            get { return chkShowAtStartup.Checked; }
        }

        private void InitializeComponent()
        {
            chkShowAtStartup = new CheckBox();
            btnFinish = new Button();
            SuspendLayout();
            chkShowAtStartup.Name = "chkShowAtStartup";
            chkShowAtStartup.Text = "chkShowAtStartup";
            chkShowAtStartup.SetBounds(12, 12, 250, 20);
            btnFinish.Name = "btnFinish";
            btnFinish.Text = "btnFinish";
            btnFinish.DialogResult = DialogResult.OK;
            btnFinish.SetBounds(197, 45, 75, 23);
            AcceptButton = btnFinish;
            ClientSize = new System.Drawing.Size(284, 80);
            Controls.AddRange(new Control[] { chkShowAtStartup, btnFinish });
            StartPosition = FormStartPosition.CenterParent;
            Name = "StartupWizardFrm";
            ResumeLayout(false);
        }
    }
}
