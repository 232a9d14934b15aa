using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{
    public partial class IssueLicenseFrm
    {
        /// <summary>
        /// A licence model that needs no expiry (QlmLicenseModel.LicenseModelRequiresExpiryCriteria is
        /// false); no model chosen counts as none to check.
        /// </summary>
        private static bool IsPermanentModel(QlmLicenseModel model)
        {
            return model == null || model.Id == -1 || !model.LicenseModelRequiresExpiryCriteria();
        }

        /// <summary>The engine version the licence models are listed for is one of the versions offered.</summary>
        private void LoadVersions()
        {
            string engineVersion = Properties.Settings.Default.engineVersion;
            if (!string.IsNullOrEmpty(engineVersion) && GetComboIndex(engineVersion, VersionBox) == -1)
            {
                VersionBox.Properties.Items.Add(engineVersion);
            }
        }

        /// <summary>Each editor is enabled by its check box.</summary>
        private void UpdateControls()
        {
            DurationSpin.Enabled = DurationCheck.Checked;
            ExpiryDateEdit.Enabled = ExpiryCheck.Checked;
            ProductLookup.Enabled = IncludeExpiredCheck.Checked;
            IssueDatePicker.Enabled = MaintenancePlanCheck.Checked;
        }

        /// <summary>The selected features of the selected product (set:id;... as QlmProduct writes them).</summary>
        private string GetFeatures()
        {
            QlmProduct product = GetSelectedProduct();
            return product == null ? string.Empty : product.GetAllSelectedFeatures();
        }

        private void ClearFeatures()
        {
            QlmProduct product = GetSelectedProduct();
            if (product != null)
            {
                QlmFeatureInfo.UnselectAllFeatures(product.Features);
            }
        }

        private void SelectFeatures(QlmProduct product, List<QlmFeatureInfo> features)
        {
            if (product != null)
            {
                IssueFeatureLicenses(product, features);
            }
        }

        /// <summary>The customer (e-mail) picked in the customers list; empty when none.</summary>
        private string SelectCustomer(ref bool added)
        {
            added = false;
            return Convert.ToString(ProductLookup.EditValue) ?? string.Empty;
        }

        /// <summary>Shows the licence settings the form would issue (the settings as the templates keep them).</summary>
        private void ShowPreview()
        {
            XtraMessageBox.Show(this, BuildLicenseKey(), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>The form's settings as a template keeps them (licence info XML).</summary>
        private string GetDefaultSettingsTemplateParameters()
        {
            return BuildLicenseKey();
        }

        /// <summary>Reloads the templates from the server into the template combo.</summary>
        private void LoadTemplatesComboBox()
        {
            string errMsg;
            templates = LicenseData.GetLicenseSettingsTemplates(string.Empty, out errMsg);
            PopulateTemplates();
        }

        /// <summary>No licence model of this code signs the user in.</summary>
        private static bool IsSignInLicense(ELicenseModel model)
        {
            return false;
        }

        /// <summary>Subscription models run with a maintenance plan.</summary>
        private static bool RequiresMaintenancePlan(ELicenseModel model)
        {
            return model == ELicenseModel.subscription || model == ELicenseModel.subscription_floating || model == ELicenseModel.subscription_cloud;
        }
    }
}
