using System;
using System.Windows.Forms;

namespace DrameTix
{
    public partial class QlmMainFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Each handler acts only when the check on qlmWebUtils passes. The call with true runs before the
        /// action and the call with false runs after it, so the frame state brackets the action.
        /// </summary>
        private void OnManageKeysClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { ShowForm(manageKeysFrm, true); ActivateChildForm(manageKeysFrm); UpdateBarItemVisibility(manageKeysFrm, false); } }
        private void OnManageKeysRefreshClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { ShowForm(manageKeysFrm, true); manageKeysFrm.RefreshKeyList(sender, a); UpdateBarItemVisibility(manageKeysFrm, false); } }
        private void OnManageKeysExportClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { ShowForm(manageKeysFrm, true); manageKeysFrm.barBtnLicensePrint_ItemClick(sender, a); UpdateBarItemVisibility(manageKeysFrm, false); } }
        /// <summary>
        /// Unlike the other key actions, saving does not make the state call with true first; it
        /// only resets afterwards.
        /// </summary>
        private void OnManageKeysSaveClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { manageKeysFrm.statusBarButtonSaveView_ItemClick(sender, a); UpdateBarItemVisibility(manageKeysFrm, false); } }
        /// <summary>
        /// The customers dialog reports through refreshNeeded whether data changed. The key list
        /// and any open customers form are refreshed, and the frame state reset, only in that case;
        /// otherwise the reset call at the end does not run.
        /// </summary>
        private void OnCustomersClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { bool refreshNeeded = default; if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { ShowForm(manageKeysFrm, true); if (!qlmWebUtils.LoadWebServiceOptions(false, out refreshNeeded)) { DevExpress.XtraEditors.XtraMessageBox.Show(this, StringTable.GetString2(63358), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand); } if (refreshNeeded) { if (manageKeysFrm != null) { manageKeysFrm.Initialize(true); } if (customersForm != null) { customersForm.Initialize(); } UpdateBarItemVisibility(manageKeysFrm, false); } } }
        /// <summary>
        /// A single event-log form is kept. It is rebuilt when missing or when the check on it
        /// passes, and otherwise a minimized window is restored before it is brought forward.
        /// </summary>
        private void OnEventLogsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { ShowForm(manageKeysFrm, true); if (eventLogsFrm == null || eventLogsFrm.IsDisposed) { eventLogsFrm = new QlmWeb.EventLogsFrm(qlmWebUtils.CurrentWebServiceProfile, dataConnection.queriesMgr); eventLogsFrm.Show(this); } else { if (eventLogsFrm.WindowState == FormWindowState.Minimized) { eventLogsFrm.WindowState = FormWindowState.Normal; } eventLogsFrm.Activate(); } UpdateBarItemVisibility(manageKeysFrm, false); } }
        /// <summary>
        /// Follows the same single-instance rule as the event-log form, but for the audit-trail
        /// form.
        /// </summary>
        private void OnAuditTrailClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { ShowForm(manageKeysFrm, true); if (auditTrailFrm == null || auditTrailFrm.IsDisposed) { auditTrailFrm = new QlmWeb.AuditTrailFrm(qlmWebUtils.CurrentWebServiceProfile, dataConnection.queriesMgr); auditTrailFrm.Show(this); } else { if (auditTrailFrm.WindowState == FormWindowState.Minimized) { auditTrailFrm.WindowState = FormWindowState.Normal; } auditTrailFrm.Activate(); } UpdateBarItemVisibility(manageKeysFrm, false); } }
        private void OnSupportClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { qlmWebUtils.LoadOptions(StringTable.GetString2(62481)); } }
        /// <summary>
        /// The scheduled-tasks screen is started without the state calls around it.
        /// </summary>
        private void OnScheduledTasksClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { new QlmWeb.ScheduledTasksFrm(qlmWebUtils.scheduledTasksMgr, dataConnection.queriesMgr, qlmWebUtils).ShowDialog(this); } }
        /// <summary>
        /// Providers are loaded before the dialog opens and saved only when it returns OK, so
        /// cancelling leaves the stored providers unchanged. A failed load shows the error only
        /// when the message is non-empty; otherwise it returns quietly. A failed save reports its
        /// own error instead.
        /// </summary>
        private void OnProvidersClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { QlmServerUtils.QlmProvidersMgr providersMgr = default; string errorMessage = default; if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { ShowForm(manageKeysFrm, true); providersMgr = new QlmServerUtils.QlmProvidersMgr(); errorMessage = string.Empty; if (providersMgr.DownloadFromServer(qlmWebUtils.CurrentWebServiceProfile.ActiveUrl, qlmWebUtils.CurrentWebServiceProfile.AdminEncryptionKey, ref errorMessage)) { if (new QlmWeb.EditProvidersFrm(providersMgr, qlmWebUtils).ShowDialog() == DialogResult.OK) { string saveError = string.Empty; if (!providersMgr.UploadToServer(qlmWebUtils.CurrentWebServiceProfile.ActiveUrl, qlmWebUtils.CurrentWebServiceProfile.AdminEncryptionKey, out saveError)) { DevExpress.XtraEditors.XtraMessageBox.Show(this, saveError, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1); } } } else if (errorMessage.Length > 0) { DevExpress.XtraEditors.XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1); } UpdateBarItemVisibility(manageKeysFrm, false); } }
        // The user-account activation and vendor-list commands below have no ribbon item among the declared fields, and
        // their dialogs (the account picker, the vendor editor) and the account operation are not in the code: left out of the build.
#if ACCOUNT_AND_VENDOR_DIALOGS
        /// <summary>
        /// Activation stops with a warning before any server call when both checks in the first
        /// condition pass. The activation call's false result is not treated as failure: the
        /// returned activation data is then parsed, and that parse decides whether the message
        /// shows as information or as an error. Any exception is shown to the user and also written
        /// to the event log.
        /// </summary>
        private void OnActivateLicenseClick2(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { string userValue = default, activationData = default; QlmLicenseLib.QlmLicense license = default; try { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { string errorMessage = string.Empty; ShowForm(manageKeysFrm, true); if (Holder366.bfnj(DrameTix.Properties.Settings.Default) && dataConnection.CurrentWebServiceProfile.DbEngine.ToLower().Contains(StringTable.GetString2(62959))) { string message = string.Format(Holder367.bfnl()); DevExpress.XtraEditors.XtraMessageBox.Show(this, message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); return; } if (dataConnection.InitializeUserAccounts(true, ref errorMessage)) { int count = Holder369.bfnp(qlmWebUtils, qlmWebUtils.CurrentWebServiceProfile); if (Holder370.bfnr(dataConnection, count).ShowDialog() == DialogResult.OK) { userValue = string.Empty; Holder371.bfnt(dataConnection.userAccountsMgr, ref userValue); activationData = string.Empty; license = dataConnection.GetLicenseObject(); if (!Holder373.bfnx(license, qlmWebUtils.CurrentWebServiceProfile.ActiveUrl, userValue, ref activationData)) { QlmLicenseLib.ILicenseInfo licenseInfo = new QlmLicenseLib.LicenseInfo(); string resultMessage = string.Empty; if (license.ParseResults(activationData, ref licenseInfo, ref resultMessage)) { DevExpress.XtraEditors.XtraMessageBox.Show(this, resultMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1); } else { DevExpress.XtraEditors.XtraMessageBox.Show(this, resultMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1); } } } } else if (errorMessage.Length > 0) { DevExpress.XtraEditors.XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1); } UpdateBarItemVisibility(manageKeysFrm, false); } } catch (Exception ex) { DevExpress.XtraEditors.XtraMessageBox.Show(this, ex.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1); PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(7911), 25, StringTable.GetString2(7545)); } }
        /// <summary>
        /// The vendor list goes to a timestamped file in the user directory, is read back as XML
        /// and uploaded as text. The file is deleted after the upload whether it succeeded or not,
        /// but an exception before that step leaves it on disk. Exceptions here are only logged,
        /// never shown, and they skip restoring the frame state at the end.
        /// </summary>
        private void OnVendorsExportClick(object sender, DevExpress.XtraBars.ItemClickEventArgs a) { string fileName = default, filePath = default, xmlContent = default, errorMessage = default; long ticks = default; try { if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk)) { string checkError = string.Empty; ShowForm(manageKeysFrm, true); if (dataConnection.InitializeVendors(false, ref checkError)) { if (Holder375.bfob(dataConnection.vendorsMgr).ShowDialog() == DialogResult.OK) { DateTime now = DateTime.Now; ticks = now.Ticks; fileName = string.Concat(ticks.ToString(), StringTable.GetString2(4346), StringTable.GetString2(4332)); filePath = Path.Combine(PelreBex.TelroNex.UserDir, fileName); dataConnection.vendorsMgr.SaveToXml(filePath); System.Xml.XmlDocument document = new System.Xml.XmlDocument(); document.Load(filePath); xmlContent = document.OuterXml; errorMessage = string.Empty; if (dataConnection.GetLicenseObject().UploadVendors(qlmWebUtils.CurrentWebServiceProfile.ActiveUrl, xmlContent, DateTime.Now, out errorMessage)) { if (defineProductsForm != null) { defineProductsForm.VendorsMgr = dataConnection.vendorsMgr; } } else { DevExpress.XtraEditors.XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1); } File.Delete(filePath); } } else if (checkError.Length > 0) { DevExpress.XtraEditors.XtraMessageBox.Show(this, checkError, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1); } UpdateBarItemVisibility(manageKeysFrm, false); } } catch (Exception ex) { PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(4243), 25, StringTable.GetString2(11920)); } }
#endif
    }
}
