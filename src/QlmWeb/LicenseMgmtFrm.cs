using DevExpress.XtraEditors;
using QlmLicenseLib;
using System.ComponentModel;
using System.Windows.Forms;
using static QlmLicenseLib.ResultData;
using static QlmServerUtils.WebServiceProfile;

namespace QlmWeb
{
    /// <summary>
    /// Summary description for LicenseMgmtFrm
    /// </summary>
    public class LicenseMgmtFrm : Form
    {
        /// <summary>
        /// Required designer variable
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The designer container is created in InitializeComponent, so it exists as soon as the
        /// constructor returns.
        /// </summary>
        public LicenseMgmtFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose call; on the finalizer
            // path the designer container is left alone.
            if( disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            // The base Form must always be disposed, whichever path got here, so its handle and
            // child controls are released.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "License Management";
        }
        #endregion
    }
}
