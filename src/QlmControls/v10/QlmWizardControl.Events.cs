/*
 * Exposes six public events on the wizard control that host code can subscribe to, covering try,
 * computer-key help, EULA, cancel, activate and deactivate.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;
using QlmLicenseLib;
using System.Drawing.Design;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;

namespace QlmControls.v10
{
    public partial class QlmWizardControl : UserControl, ISupportInitialize
    {
        #region Events

        /// <summary>
        /// Each field-like event is null until a handler subscribes, so code raising it must check
        /// for null first.
        /// </summary>
        public event QlmTryHandler QlmTry;
        public event QlmHowToGetComputerKeyHandler QlmHowToGetComputerKey;
        public event QlmEULAHandler QlmEULAEvent;
        public event QlmCancelHandler QlmCancel;
        public event QlmActivateHandler QlmActivate;
        public event QlmDeactivateHandler QlmDeactivate;

        #endregion
    }
}
