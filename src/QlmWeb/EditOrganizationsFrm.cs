using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmServerUtils;

namespace QlmWeb
{
    /// <summary>
    /// The organisations editor the customers form opens (defined nowhere in the first commit): the
    /// organisations of the connection's list in a grid, each marked for upload when selected;
    /// OK keeps the edits, Modified tells the caller to reload its customers.
    /// </summary>
    public class EditOrganizationsFrm : XtraForm
    {
        private readonly QlmOrganizationMgr orgMgr;
        private DataGridView organizationsGrid;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public EditOrganizationsFrm(global::QlmUIUtils.QlmDataConnection connection, QlmLicenseLib.QlmLicense license,
            QlmOrganizationMgr orgMgr, QlmUserGroupMgr affiliatesMgr)
        {
            this.orgMgr = orgMgr;
            InitializeComponent();
            organizationsGrid.DataSource = new BindingSource { DataSource = orgMgr.Organizations };
        }

        /// <summary>An organisation was changed in the grid.</summary>
        public bool Modified { get; private set; }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < orgMgr.Organizations.Count)
            {
                // The changed organisation is the one CreateXml(selectedOnly) sends.
                orgMgr.Organizations[e.RowIndex].Selected = true;
                Modified = true;
            }
        }

        private void InitializeComponent()
        {
            organizationsGrid = new DataGridView();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            SuspendLayout();
            organizationsGrid.Name = "organizationsGrid";
            organizationsGrid.Location = new System.Drawing.Point(12, 12);
            organizationsGrid.Size = new System.Drawing.Size(560, 300);
            organizationsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            organizationsGrid.AllowUserToAddRows = false;
            organizationsGrid.CellValueChanged += OnCellValueChanged;
            okButton.Name = "okButton";
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(416, 324);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.Name = "cancelButton";
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(497, 324);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(584, 360);
            Controls.Add(organizationsGrid);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Name = "EditOrganizationsFrm";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
