using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using DrameTix.Properties;
using PelreBex;
using QLM.Internal;
using QlmLicenseLib;
using static QlmServerUtils.QlmProductMgr;
using static QlmUIUtils.CodeGenerator;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text.Json;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using QlmControls;
using QlmServerUtils;

namespace DrameTix
{
    public partial class ProtectAppWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Copies srcFile to a target name built from a fixed prefix, the base name of fileToWrap
        /// and a fixed extension, runs the external tool on the copy, then wraps and optionally
        /// signs it. Returns true only if wrapping succeeded, and signing failures do not change
        /// that. Every error is logged and shown here, so callers only see the bool.
        /// </summary>
        private bool GenerateProtectedApp(string srcFile, string targetFolder, string settingsXml, string fileToWrap, out string targetFile) {
            targetFile = string.Empty;
            bool okToStartAgain = false;
            try {
                targetFile = Path.Combine(targetFolder, StringTable.GetString2(8011) + Path.GetFileNameWithoutExtension(fileToWrap))
                             + StringTable.GetString2(7351);

                // This assumes profileCombo has a selection. If SelectedItem is null, reading
                // webProfile.WebServiceUrl later throws, and the outer catch handles it.
                QlmServerUtils.WebServiceProfile webProfile = (QlmServerUtils.WebServiceProfile)profileCombo.SelectedItem;

                if (File.Exists(targetFile)) {
                    string msg = string.Format(Properties.Resources.MsgOverwriteFile, targetFile);
                    if (DialogResult.Yes != XtraMessageBox.Show(this,
                                                                msg, 
                                                                TelroNex.PRODUCT_NAME, 
                                                                MessageBoxButtons.YesNo, 
                                                                MessageBoxIcon.Question,
                                                                MessageBoxDefaultButton.Button2))
                        return okToStartAgain;

                    File.Delete(targetFile);
                }

                // File.Copy is called without overwrite, so this only works because an existing
                // target was deleted above. If the user declines the overwrite, the method returns
                // false and nothing on disk is touched.
                File.Copy(srcFile, targetFile);

                string modMgrExe = Path.Combine(TelroNex.InstallDir, StringTable.GetString2(4798));
                string cmdLine = string.Format(StringTable.GetString2(4751),
                                               targetFile,
                                               settingsFile,
                                               settingsFile,
                                               Convert.ToString(wizardControl2.license),
                                               Convert.ToString(wizardControl2.license),
                                               Path.GetFileName(fileToWrap)
                                               );
                // The third argument is passed as true, and the wrap step below works on the file
                // this process writes to. Do not move this call after the wrap loop.
                Utils.SetupStartProcess(modMgrExe, cmdLine, true, ProcessWindowStyle.Hidden);

                string userName = UserEdit.Text;
                // A failure to stamp the user name is ignored on purpose, so it never stops the
                // build.
                if (!string.IsNullOrEmpty(userName)) {
                    try {
                        ResourceStamper.Instance.SetUserName(targetFile, userName);
                    }
                    catch { }
                }

                bool evalLicense = (TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseEvalOK);
                string errMsg = string.Empty;
                int txion = 0;

                // Wrapping gets up to 5 attempts with a 500 ms pause after each failure, so a run
                // that never succeeds blocks the UI thread for about 2.5 seconds. errMsg keeps the
                // text from the last failed attempt, and that text is what gets logged and shown.
                while (txion < 5) {
                    if (this.WrapTargetFile(targetFile, evalLicense, fileToWrap, settingsXml, webProfile.Url, ref errMsg)) {
                        okToStartAgain = true;
                        break;
                    }
                    System.Threading.Thread.Sleep(500);
                    txion++;
                }

                if (okToStartAgain) {
                    string password = PasswordEdit.Text;
                    if (!string.IsNullOrEmpty(password)) {
                        // Signing only runs when a password was entered. A signing failure only
                        // logs and shows a warning, and the wrapped file is still reported as a
                        // success.
                        if (!Utils.SignFile(targetFile, password, urlEdit.Text, TimeoutEdit.Text, ref errMsg)) {
                            string warnMsg = string.Format(Properties.Resources.ErrSignFile, targetFile, errMsg);
                            TelroNex.m_evtLog.WriteError(warnMsg, 40, StringTable.GetString2(4658));
                            XtraMessageBox.Show(this, warnMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                if (!okToStartAgain) {
                    TelroNex.m_evtLog.WriteError(errMsg, 35, StringTable.GetString2(4658));
                    XtraMessageBox.Show(this, errMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch(Exception ex) {
                TelroNex.m_evtLog.WriteException(ex, 30, StringTable.GetString2(4658));
                XtraMessageBox.Show(this, Utils.BuildExceptionMessage(ex), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return okToStartAgain;
        }

		private void OnThemeSelectionChanged(object sender, EventArgs e)
		{
			if (IsWizardActive)
			{
				return;
			}
			ComboBoxEdit comboBoxEdit = sender as ComboBoxEdit;
			object value = ((comboBoxEdit != null) ? comboBoxEdit.EditValue : null) ?? comboBoxEdit?.EditValue ?? ((codeGenOutputCombo != null) ? codeGenOutputCombo.EditValue : null) ?? codeGenOutputCombo?.EditValue ?? productCombo.EditValue ?? productCombo.EditValue;
			if (value == null)
			{
				return;
			}
			string text = value.ToString();
			string message = "A transient copy of the selected product was created to keep the editor responsive while the full product definition refresh is still finishing.\r\n\r\nClick OK to open the Product Features dialog." + text;
			if (MessageBox.Show(this, message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
				return;
			}
			PelreBex.IsMixedLicense.OverrideProductFeatureEx(this, text);
			qlmProductProperties.SelectedObject = null;
			qlmProductProperties.SelectedObject = wizardControl2;
		}
    }
}
