using System;
using System.Windows.Forms;

namespace QuickLicenseMgr
{
    /// <summary>
    /// Modal notice shown after keys are generated; the caller reads DoNotShowAgain after it
    /// closes and stores it in the settings.
    /// </summary>
    public class GenerateKeysWarning : DevExpress.XtraEditors.XtraForm
    {
        private Label lblWarning;
        private CheckBox chkNotShowWarn;
        private Button btnOK;

        public GenerateKeysWarning()
        {
            InitializeComponent();
        }

        /// <summary>
        /// It can be set so the box opens with the stored choice. Read it after the dialog closes.
        /// </summary>
        public bool DoNotShowAgain
        {
            get { return chkNotShowWarn.Checked; }
            set { chkNotShowWarn.Checked = value; }
        }

        private void InitializeComponent()
        {
            lblWarning = new Label();
            chkNotShowWarn = new CheckBox();
            btnOK = new Button();
            SuspendLayout();
            lblWarning.Name = "lblWarning";
            lblWarning.Text = StringTable.GetString2(38101);
            lblWarning.SetBounds(12, 12, 360, 60);
            chkNotShowWarn.Name = "chkNotShowWarn";
            chkNotShowWarn.SetBounds(12, 80, 250, 20);
            btnOK.Name = "btnOK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(297, 110, 75, 23);
            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(384, 145);
            Controls.AddRange(new Control[] { lblWarning, chkNotShowWarn, btnOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "GenerateKeysWarning";
            ResumeLayout(false);
        }
    }
}
