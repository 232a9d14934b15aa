using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmWeb.Properties;

namespace QlmWeb
{
    public partial class EditLicenseFrm : XtraForm
    {
        public string ComputerID => txtComputerId.Text;

        public string Email => searchLookupCustomers.Text;

        public QlmServerUtils.QlmOrganization Organization => searchLookUpOrgs.GetSelectedDataRow() as QlmServerUtils.QlmOrganization;

        /// <summary>True once the user picked an organization in the dialog.</summary>
        public bool OrganizationModified => organizationWasExplicitlySet;

        // The form has no editors for the modifier or the output folder: the update is made under the
        // console's own name, and an activation written for a logged computer goes to the user folder.
        public bool UseDefaultModifier => true;

        public string ModifiedBy => string.Empty;

        public string OutputFolder => PelreBex.TelroNex.UserDir;

        /// <summary>
        /// Shows the user data as plain text or as a JSON tree. Text that is not JSON is shown as
        /// plain text.
        /// </summary>
        private void DisplayUserData(EUserDataEditor editor)
        {
            treeListUserData.Nodes.Clear();
            jsonUserdata = null;
            if (editor == EUserDataEditor.Json)
            {
                try
                {
                    jsonUserdata = Newtonsoft.Json.Linq.JToken.Parse(txtUserData1.Text);
                    AddNodes(jsonUserdata, null);
                }
                catch (Newtonsoft.Json.JsonException)
                {
                    editor = EUserDataEditor.Text;
                }
            }
            txtUserData1.Visible = editor == EUserDataEditor.Text;
            treeListUserData.Visible = editor == EUserDataEditor.Json;
        }

        /// <summary>
        /// The activation key is required and the license counts must agree.
        /// </summary>
        private bool ValidateData(out string errorMessage)
        {
            errorMessage = string.Empty;
            if (string.IsNullOrEmpty(txtActivationKey.Text))
            {
                errorMessage = "The Activation Key is required.";
                return false;
            }
            bool cancel = false;
            ValidateNumLicenses(ref cancel);
            if (cancel)
            {
                errorMessage = errorProvider1.GetError(spinAvailableLicenses);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A permanent key carries no expiry, so a model that needs expiry criteria is refused.
        /// </summary>
        private bool ValidateLicenseModel(QlmServerUtils.QlmLicenseModel licenseModel)
        {
            if (licenseModel != null && licenseModel.Id != -1 && licenseModel.LicenseModelRequiresExpiryCriteria()
                && QlmLicenseLib.QlmLicense.IsLicenseKeyPermanentLicense(txtActivationKey.Text))
            {
                XtraMessageBox.Show(this, "This license model requires an expiry date but the license key is permanent.", PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        private void searchLookUpOrgs_EditValueChanged(object sender, EventArgs e)
        {
            organizationWasExplicitlySet = true;
        }

        private void searchLookupCustomers_EditValueChanged(object sender, EventArgs e)
        {
            // A customer picked from the list is a known email, so it is saved even when empty.
            emailFoundInCache = true;
        }

        private void cboLicenseModel_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtComment_TextChanged(object sender, EventArgs e)
        {
        }

        private void radioGroupUserData_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.Default.userDataEditor = radioGroupUserData.SelectedIndex;
            DisplayUserData((EUserDataEditor)radioGroupUserData.SelectedIndex);
        }

        /// <summary>
        /// While checked, the number of licenses and the available licenses change together.
        /// </summary>
        private void chkSyncLicenses_EditValueChanged(object sender, EventArgs e)
        {
            originalNumLicenses = (int)spinNumberOfLicenses.Value;
            originalAvailableLicenses = (int)spinAvailableLicenses.Value;
        }

        private void spinNumberOfLicenses_EditValueChanged(object sender, EventArgs e)
        {
            if (ignoreValueChangedEvent || !chkSyncLicenses.Checked)
                return;
            ignoreValueChangedEvent = true;
            spinAvailableLicenses.Value = Math.Max(0, originalAvailableLicenses + (int)spinNumberOfLicenses.Value - originalNumLicenses);
            ignoreValueChangedEvent = false;
        }

        private void spinAvailableLicenses_EditValueChanged(object sender, EventArgs e)
        {
            if (ignoreValueChangedEvent || !chkSyncLicenses.Checked)
                return;
            ignoreValueChangedEvent = true;
            spinNumberOfLicenses.Value = Math.Max(0, originalNumLicenses + (int)spinAvailableLicenses.Value - originalAvailableLicenses);
            ignoreValueChangedEvent = false;
        }

        private void btnBrowseLicenseFile_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = txtLicenseFile.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtLicenseFile.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Asks the server for the key's license file and writes it to the chosen path.
        /// </summary>
        private void btnCreateLicenseFile_Click(object sender, EventArgs e)
        {
            string response;
            QlmLicenseLib.QlmLicense license = dataConnection.GetLicenseObject();
            if (!license.GetLicenseFile(string.Empty, txtActivationKey.Text, txtComputerBoundKey.Text, txtComputerId.Text, out response))
            {
                XtraMessageBox.Show(this, response, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            File.WriteAllText(txtLicenseFile.Text, response);
            Settings.Default.lastSavedLicenseFilename = txtLicenseFile.Text;
        }

        private void btnCreateProductPropertiesFile_Click(object sender, EventArgs e)
        {
            if (productProperties == null)
                return;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "XML files (*.xml)|*.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    File.WriteAllText(dialog.FileName, productProperties.Serialize());
                }
            }
        }

        private void btnDeleteComputer_Click(object sender, EventArgs e)
        {
            if (gridViewComputerProperties.GetFocusedRow() is QlmServerUtils.QlmComputerProperty computerProperty)
            {
                computerProperty.Deleted = true;
                computerPropertiesModified = true;
                gridControlComputerProperties.RefreshDataSource();
            }
        }

        private void btnClearComputerProperties_Click(object sender, EventArgs e)
        {
            foreach (QlmServerUtils.QlmComputerProperty computerProperty in computerPropertyMgr.ComputerProperties)
            {
                computerProperty.Deleted = true;
            }
            computerPropertiesModified = true;
            gridControlComputerProperties.RefreshDataSource();
        }

        private void radioGroupComputerProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            computerPropertiesModified = true;
        }

        private void gridViewComputerProperties_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            computerPropertiesModified = true;
        }
    }
}
