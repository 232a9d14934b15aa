/*
 * Lets a wizard page hold a settable reference to the QlmWizardControl that owns it.
 */
using System.Windows.Forms;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Drawing.Design;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPdfViewer;
using QlmLicenseLib;
using QlmControls;

namespace QlmControls.v10
{
    public interface IQlmWizardPage
    {
        QlmWizardControl WizardParent { get; set;  }
    }
}
