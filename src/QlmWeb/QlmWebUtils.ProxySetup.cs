using System;
using System.Windows.Forms;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;

namespace QlmWeb
{
    public partial class QlmWebUtils
    {
        /// <summary>
        /// Connects the console to the profile's server through the configured proxy: the data
        /// connection every form reads (DataConnection) is created for the profile, or pointed at it
        /// when it already exists. On failure the reason is logged, put in label and, with showError,
        /// shown; the connection test itself follows in Initialize.
        /// </summary>
        private bool InitProxySetup(WebServiceProfile wsp, bool showError, ref string label)
        {
            if (wsp == null)
            {
                return false;
            }
            try
            {
                if (DataConnection == null)
                {
                    DataConnection = new QlmDataConnection(wsp, QlmProxyData.proxyData);
                }
                else
                {
                    DataConnection.CurrentWebServiceProfile = wsp;
                }
                label = wsp.Url;
                return true;
            }
            catch (Exception ex)
            {
                label = ex.Message;
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 400, ClassName);
                if (showError)
                {
                    ShowMessageBox(parentForm, ex.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }
    }
}
