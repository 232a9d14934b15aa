using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmLicenseLib;

namespace QlmWeb
{
    /// <summary>
    /// The licence settings templates dialog the issue-licence form opens (defined nowhere in the
    /// first commit): the server's templates of the connection, listed by name, and Close.
    /// </summary>
    public class LicenseSettingsTemplatesFrm : XtraForm
    {
        private ListBox templatesList;
        private SimpleButton closeButton;

        /// <summary>
        /// Each template is listed by its ToString().
        /// </summary>
        public LicenseSettingsTemplatesFrm(global::QlmUIUtils.QlmDataConnection dataConnection, List<QlmLicenseSettingsTemplate> templates)
        {
            InitializeComponent();
            // A null list leaves the dialog empty.
            if (templates != null)
            {
                templatesList.Items.AddRange(templates.ToArray());
            }
        }

        private void InitializeComponent()
        {
            templatesList = new ListBox();
            closeButton = new SimpleButton();
            SuspendLayout();
            templatesList.Name = "templatesList";
            templatesList.Location = new System.Drawing.Point(12, 12);
            templatesList.Size = new System.Drawing.Size(360, 220);
            templatesList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            closeButton.Name = "closeButton";
            closeButton.Text = "Close";
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new System.Drawing.Point(297, 244);
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton = closeButton;
            ClientSize = new System.Drawing.Size(384, 280);
            Controls.Add(templatesList);
            Controls.Add(closeButton);
            Name = "LicenseSettingsTemplatesFrm";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
