/*
 * Keeps the maintenance plan checkbox in step with the license model picked in the key type box,
 * and releases the form's components on disposal. When the key type changes, the checkbox is
 * forced on for models that require a maintenance plan. Otherwise it follows the default license
 * settings.
 */
using System;
using DevExpress.XtraEditors;
using QlmLicenseLib;
using QlmServerUtils;
using PelreBex;

namespace QlmWeb
{
    public partial class IssueLicenseFrm : XtraForm
    {
        private void OnKeyTypeChanged(object sender, EventArgs e)
        {
            try
            {
                // A save in progress suppresses the update, so the checkbox keeps its value while
                // saving.
                if (IsSaving)
                {
                    return;
                }

                QlmLicenseModel curModel = (QlmLicenseModel)KeyTypeBox.EditValue;
                // Detaching the handler stops the programmatic Checked changes below from raising
                // OnLicenseModelChanged; it is reattached afterwards.
                MaintenancePlanCheck.CheckedChanged -= OnLicenseModelChanged;
                // Models accepted by RequiresMaintenancePlan always force the option on.
                if (RequiresMaintenancePlan((ELicenseModel)curModel.Id))
                {
                    MaintenancePlanCheck.Checked = true;
                    this.Refresh();
                }
                else
                {
                    // Without default settings the option defaults to off.
                    if (defaultLicenseSettings == null)
                    {
                        MaintenancePlanCheck.Checked = false;
                        this.Refresh();
                    }
                    else
                    {
                        // Checked only when the default settings carry a maintenance renewal date,
                        // meaning MaintenanceRenewalDate differs from DateTime.MinValue.
                        MaintenancePlanCheck.Checked = defaultLicenseSettings.MaintenanceRenewalDate != DateTime.MinValue;
                        this.Refresh();
                    }
                }

                MaintenancePlanCheck.CheckedChanged += OnLicenseModelChanged;
            }
            catch (Exception)
            {

            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components are released only on explicit disposal, not from a finalizer path.
            if (disposing && (Components != null))
            {
                Components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
