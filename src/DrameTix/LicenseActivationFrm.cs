/*
 * Drives the licence activation dialog around the hosted activation control, moving state between
 * that control and the shared TelroNex and QlmApp statics. On Load, Activate picks the stored key
 * into prefilledKey, and the control pulls it back through OnReadKeys. When the control reports an
 * activation result, OnActivate maps the key status onto TelroNex.LicenseStatus, registers demo
 * and permanent keys, refreshes the feature switches and tells the user the outcome in a message
 * box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using QlmLicenseLib;
using QlmControls;
using PelreBex;
using System.Reflection;
using System.IO;

using QlmServerHelper;
using QlmServerUtils;
using QlmWeb;

namespace DrameTix
{
    public partial class LicenseActivationFrm : QlmForm
    {

        public LicenseActivationFrm()
        {
            InitializeComponent();
        }

        private void ActivationControl1_OnPurchase()
        {
            _ = TelroNex.LicenseStatus;
        }

        /// <summary>
        /// Shrinking and then restoring the width by one pixel raises two resizes, so the form lays
        /// itself out again yet ends at its original width.
        /// </summary>
        private void LicenseActivationFrm_Enter(object sender, EventArgs e)
        {
            this.Refresh();
            this.Width = this.Width - 1;
            this.Width = this.Width + 1;
        }

        /// <summary>
        /// Returns true only when CheckLicenseEx accepts the key. On rejection, strMsg keeps the
        /// library's text unless the global state is LicenseMachineInvalid, in which case it is
        /// replaced by the resource format filled with the key. Any exception is logged and the
        /// result stays false.
        /// </summary>
        private bool IsValidLicenseKey(string strUKey, string strComputerID, ref string strMsg)
        {
            bool bRet = false;
            ELicenseType lcType = ELicenseType.PermanentComputerKey; 

            try
            {
                string strActivationCode = string.Empty;

                if (QlmServerUtils.QlmApp.CheckLicenseEx(ref strUKey, strComputerID, ref strActivationCode, ref lcType, ref strMsg))
                {
                    bRet = true;
                }
                else
                {
                    TelroNex.ELicenseState eState = TelroNex.LicenseStatus;
                    if (eState == TelroNex.ELicenseState.LicenseMachineInvalid)
                    {
                        string strMsgFormat = TelroNex.m_ResourceMgr.GetString("ERR_MSG_ACTIVATE_KEY_ON_ANOTHER_MACHINE");
                        strMsg = string.Format(strMsgFormat, strUKey);
                    }
                }
            }
            catch (System.Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex);
            }

            return bRet;

        }

        /// <summary>
        /// Opens the clicked link's LinkData in the default browser.
        /// </summary>
        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(e.Link.LinkData.ToString(), "", false, ProcessWindowStyle.Normal, true);
        }

        internal void Activate(object sender, EventArgs e)
        {
            // Skips the work if the form has no window handle yet.
            if (this.IsHandleCreated)
            {
                string strMsg = string.Empty;
                QLM.Internal.LicenseCheck lcChk = QlmServerUtils.QlmApp.LicenseCheck;
                if (string.IsNullOrEmpty(lcChk.UserKey) == false)
                {
                    strMsg = lcChk.UserKey;
                }
                // A serial key, when present, overrides the user key taken just above, so it wins
                // whenever both exist.
                if (string.IsNullOrEmpty(lcChk.SerialKey) == false)
                {
                    strMsg = lcChk.SerialKey; 
                }

                // The activation ID is always the machine name.
                this.robinActivation.QlmComputerID = Environment.MachineName;
                prefilledKey = strMsg;
            }
        }

        /// <summary>The key Activate prefilled from the stored licence check; the control reads it through QlmReadKeys.</summary>
        private string prefilledKey = string.Empty;

        /// <summary>
        /// Offers the prefilled key as the activation key and always an empty computer key, so the
        /// control can only activate online rather than from a stored computer key.
        /// </summary>
        private void ActivationControl1_OnReadKeys(object sender, QlmControls.QlmActivationControl.ReadKeysEventArgs args)
        {
            args.activationKey = prefilledKey;
            args.computerKey = string.Empty;
        }

        private void LinkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(e.Link.LinkData.ToString(), "", false, ProcessWindowStyle.Normal, true);
        }
 
        /// <summary>
        /// Masking out EKeyExpired lets one test cover both live and expired demo keys. For
        /// example, EKeyDemo|EKeyExpired masks to EKeyDemo and enters the demo branch.
        /// EKeyPermanent must match exactly, so a permanent status carrying any extra flag falls to
        /// the failure branch.
        /// </summary>
        private void ActivationControl1_OnActivate(object sender, QlmControls.QlmActivationControl.ActivateEventArgs a)
        {
        
            var status = a.status;
            string strMsg = string.Empty;

            if (status == QlmLicenseLib.ELicenseStatus.EKeyPermanent ||
                (status & ~QlmLicenseLib.ELicenseStatus.EKeyExpired) == QlmLicenseLib.ELicenseStatus.EKeyDemo)
            {
                string strKey = a.activationKey;
                if ((status & ~QlmLicenseLib.ELicenseStatus.EKeyExpired) == QlmLicenseLib.ELicenseStatus.EKeyDemo)
                {
                    // An expired demo is only recorded as LicenseExpired. It is not registered and
                    // the feature switches are left unchanged.
                    if (status.HasFlag(QlmLicenseLib.ELicenseStatus.EKeyExpired))
                    {
                        strMsg = a.message;
                        TelroNex.LicenseStatus = TelroNex.ELicenseState.LicenseExpired;
                    }
                    else
                    {
                        strMsg = TelroNex.m_ResourceMgr.GetString("MSG_ACTIVATE_SUCCEEDED");
                        strMsg = strMsg + "\n";
                        strMsg = strMsg + a.message;
                        strMsg = strMsg + TelroNex.m_ResourceMgr.GetString("MSG_ACTIVATE_EVALUATION");
                        TelroNex.LicenseStatus = TelroNex.ELicenseState.LicenseEvalOK;
                        TelroNex.LicenseKey = strKey;
                        // Registration must come before the feature switches below, which read
                        // LicenseCheck after it.
                        QlmServerUtils.QlmApp.RegisterLicense(strKey, a.computerKey);

                        // Pro mode turns on if feature 1 or feature 2 is enabled. Document
                        // protection follows feature 4 alone.
                        QlmServerUtils.QlmApp.qlmProEnabled = QlmServerUtils.QlmApp.LicenseCheck.IsFeatureEnabled(1) || QlmServerUtils.QlmApp.LicenseCheck.IsFeatureEnabled(2);
                        QlmServerUtils.QlmApp.qlmDocProtectionEnabled = QlmServerUtils.QlmApp.LicenseCheck.IsFeatureEnabled(4);
                    }
                }
                else 
                {
                    strMsg = TelroNex.m_ResourceMgr.GetString("MSG_ACTIVATE_SUCCEEDED");
                    TelroNex.LicenseStatus = TelroNex.ELicenseState.LicenseOK;
                    TelroNex.LicenseKey = strKey;
                    QlmServerUtils.QlmApp.RegisterLicense(strKey, a.computerKey);

                    QlmServerUtils.QlmApp.qlmProEnabled = QlmServerUtils.QlmApp.LicenseCheck.IsFeatureEnabled(1) || QlmServerUtils.QlmApp.LicenseCheck.IsFeatureEnabled(2);
                    QlmServerUtils.QlmApp.qlmDocProtectionEnabled = QlmServerUtils.QlmApp.LicenseCheck.IsFeatureEnabled(4);
                }


                QlmLicenseLib.ELicenseType eLicenseType = QlmLicenseLib.ELicenseType.Trial;
                string strComputerID = new QlmLicenseLib.QlmHardware().GetMachineName();
                string strActivationCode = string.Empty;
                string strMsgError = string.Empty;

                // Re-checks the key against this machine's name after every accepted or expired
                // key, including the expired demo. Its return value and outputs are not used here.
                QlmServerUtils.QlmApp.CheckLicenseEx(ref strKey, strComputerID, ref strActivationCode, ref eLicenseType, ref strMsgError);

                MessageBox.Show((IWin32Window)this, strMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else 
            {
                // Every failure marks the licence invalid. The control's own message is shown when
                // it supplies one, otherwise a resource message.
                if (!string.IsNullOrEmpty(a.message))
                {
                    TelroNex.LicenseStatus = TelroNex.ELicenseState.LicenseInvalid;
                    MessageBox.Show((IWin32Window)this, a.message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else 
                {
                    TelroNex.LicenseStatus = TelroNex.ELicenseState.LicenseInvalid;
                    strMsg = TelroNex.m_ResourceMgr.GetString("ERR_MSG_ACTIVATE_SW_NO_MORE_FUNC"); 
                    MessageBox.Show((IWin32Window)this, strMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Repaints the form once the outcome dialog has closed.
            this.Refresh();
        }
    }
}
