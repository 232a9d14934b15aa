using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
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

        /// <summary>
        /// Keys entered, read from the store or handed in by the host.
        /// </summary>
        protected string activationKey = string.Empty;
        protected string computerKey = string.Empty;

        /// <summary>
        /// User data sent with an online activation.
        /// </summary>
        protected string qlmUserData = string.Empty;

        protected bool proxyEnabled;
        protected string proxyUser = string.Empty;
        protected string proxyDomain = string.Empty;
        protected SecureString proxyPwd = new SecureString();
        protected string proxyHost = string.Empty;
        protected int proxyPort;

        public QlmBaseControl()
        {
            baseProps = new QlmBaseControlProperties(this);
        }

        /// <summary>
        /// The controls' Load handlers read the stored keys through baseProps.license, so the
        /// license is built from the settings before they run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
                baseProps.InitializeLicense();
            base.OnLoad(e);
        }

        /// <summary>
        /// True when the licence status holds the flag (ELicenseStatus values are bits).
        /// </summary>
        protected static bool IsStatusSet(int status, int flag)
        {
            return (status & flag) == flag;
        }

        /// <summary>
        /// Password of the saved proxy settings: one per Windows user, so a file saved under one
        /// user cannot be read under another.
        /// </summary>
        protected static string GetProxySettingsKey(string userName = null)
        {
            return string.Concat(typeof(QlmBaseControl).FullName, userName ?? Environment.UserName);
        }

        /// <summary>
        /// Shows the proxy settings dialog; on OK the settings go to the licence and are saved,
        /// encrypted, as enabled;user;domain;password;host;port in the licence's data folder,
        /// where LoadData reads them back.
        /// </summary>
        protected void ShowProxySettings(Color backColor, Color backColor2)
        {
            using (QlmProxySettingsFrm form = new QlmProxySettingsFrm(proxyEnabled, proxyUser, proxyDomain, proxyPwd, proxyHost, proxyPort))
            {
                form.ProxyBackColor = backColor;
                form.ProxyBackColor2 = backColor2;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;

                proxyEnabled = form.ProxyEnabled;
                proxyUser = form.ProxyUser;
                proxyDomain = form.ProxyDomain;
                proxyPwd = form.ProxyPwd;
                proxyHost = form.ProxyHost;
                proxyPort = form.ProxyPort;
            }

            baseProps.InitializeLicense();
            string password = new System.Net.NetworkCredential(string.Empty, proxyPwd).Password;
            baseProps.license.ProxyUser = proxyUser;
            baseProps.license.ProxyDomain = proxyDomain;
            baseProps.license.ProxyPassword = password;
            baseProps.license.ProxyHost = proxyHost;
            baseProps.license.ProxyPort = proxyPort;
            baseProps.license.UseProxyServer = proxyEnabled;

            string settings = string.Join(";", proxyEnabled.ToString(), proxyUser, proxyDomain, password, proxyHost, proxyPort.ToString());
            try
            {
                File.WriteAllText(string.Concat(baseProps.license.StoreKeysCommonDataFolder, StringTable.GetString2(71501)),
                                  PelreBex.IsCrypt.Encrypt(settings, GetProxySettingsKey()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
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
        public string EvaluationTrialHelpText = string.Empty;
        public string EvaluationTrialRadioButtonText = string.Empty;
        public string EvaluationHaveKeyRadioButtonText = string.Empty;
    }
}
