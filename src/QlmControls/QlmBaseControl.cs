using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QlmControls
{
    /// <summary>
    /// Base of the activation controls (QlmActivationControl, QlmWebBasicActivationControl,
    /// QlmExpressLicenseValidationControl): holds the licence settings (QlmBaseControlProperties)
    /// and the header, logo and evaluation settings the controls share.
    /// </summary>
    [ToolboxItem(false)]
    public class QlmBaseControl : UserControl
    {
        /// <summary>
        /// How the computer ID bound into a licence is obtained.
        /// </summary>
        public enum LicenseType
        {
            PermanentGeneric,
            ComputerDefined,
            UserDefined
        }

        /// <summary>
        /// -1 means no status was set, so QlmBaseControlProperties asks the licence engine.
        /// </summary>
        internal int licenseStatus = -1;

        [Browsable(false)]
        protected internal QlmBaseControlProperties baseProps;

        [Browsable(false)]
        protected internal QlmBaseControlUIProperties basePropsUI = new QlmBaseControlUIProperties();

        public QlmBaseControl()
        {
            baseProps = new QlmBaseControlProperties(this);
        }
    }

    /// <summary>
    /// Header, logo and evaluation settings shared by the activation controls.
    /// </summary>
    public class QlmBaseControlUIProperties
    {
        public string LogoText = string.Empty;
        public Image LogoImage;
        public Font LogoFont;
        public Color HeaderBackColor = Color.White;
        public Color HeaderBackColor2 = Color.White;
        public bool EvaluationVisible;
        public bool EvaluationTrialChecked;
        public string EvaluationLicenseKey = string.Empty;
        public string EvaluationTrialHelpText = string.Empty;
        public string EvaluationTrialRadioButtonText = string.Empty;
        public string EvaluationHaveKeyRadioButtonText = string.Empty;
    }
}
