/*
 * Handles four toolbar commands on the key-management grid: releasing activations, renewing
 * subscriptions, archiving keys and unarchiving keys. Each handler reads the selected rows of the
 * shared activeView through GetSelectedRows and GetRowCellText, calls the license object from
 * webUtils.DataConnection, and gathers per-key messages into a ResultsFrm. The results dialog
 * opens only once, after all keys are processed, and RefreshKeys reloads the grid afterwards.
 * Release also walks selected detail (activation) rows and may ask for a deactivation code per key
 * before calling the shared ReleaseKey helper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using QlmLicenseLib;
using QlmControls.v10;

namespace QlmWeb
{
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {

        #region EVENTS

        #region Release Modules (from the selected license)
        /// <summary>
        /// Releases activations for the selected master rows and then for the selected detail rows,
        /// collecting one result entry per attempted release. Per row, a Cancel answer in the
        /// deactivation dialog skips only that row. A Yes answer requires a deactivation code that
        /// passes QlmMisc.VerifyDeactivationCode. Any other answer releases without a code check.
        /// </summary>
        public void barBtnLicenseRelease_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Set once any release is attempted, so the results dialog is skipped when every row
            // was cancelled, rejected or had no computer data.
            bool bShowResults = false;
            bool hasErrors = false;
            ResultsFrm frm = new ResultsFrm();
            // When ActivateOnline is true, the handler refuses to run and shows the read-only
            // message.
            if (ActivateOnline)
            {
                MessageBox.Show("You are connected in Read Only.To perform this action, please connect using a full rights account.", PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            List<int> arrSelectedRows;
            List<GridCellRef> arrDetailRows;
            // GetSelectedRows fills both lists; a false result means nothing usable is selected,
            // so the handler stops before building any dialog.
            if (!GetSelectedRows(activeView, false, out arrSelectedRows, out arrDetailRows))
            {
                XtraMessageBox.Show(this, StringResources.AtLeastOneKeyShoudBeSelectedMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            for (int idx = 0; idx < arrSelectedRows.Count; idx++)
            {
                int iRow = arrSelectedRows[idx];

                int numLicenses = 0;
                int availableLicenses = 0;
                bool genericLicense = false;
                bool disabledLicense = false;
                string key = string.Empty;
                string computerId = string.Empty;
                // Fills the seat counts, flags, key and computer ID for this row; only
                // numLicenses, availableLicenses, key and computerId are used below.
                GetKeyInfo(activeView, iRow, ref numLicenses, ref availableLicenses, ref genericLicense, ref disabledLicense, ref key, ref computerId);

                // The dialog is built for this row's computer ID, so a code verified here applies
                // only to this key and machine.
                QlmDeactivationVerificationFrm actCtrl = CreateDeactivationForm(computerId);
                DialogResult modalResult = actCtrl.ShowDialog(this);
                if (modalResult == DialogResult.Cancel)
                {
                    continue;
                }

                if (modalResult == DialogResult.Yes)
                {
                    // The encryption key is looked up from the row's ProductID, MajorVersion and
                    // MinorVersion, with -1 passed as the fallback when a cell is missing.
                    if (!QlmMisc.VerifyDeactivationCode(key, computerId, GetProductEncryptionKey(GetRowCellInt(activeView, iRow, "ProductID", -1), GetRowCellInt(activeView, iRow, "MajorVersion", -1), GetRowCellInt(activeView, iRow, "MinorVersion", -1)), actCtrl.DeactivationCode))
                    {
                        XtraMessageBox.Show(this, ManageKeysMessages.GetInvalidCodeMessage(), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                }

                // When the key has more than one seat, the handler returns instead of
                // continuing, so the remaining selected rows, the detail rows, the results dialog
                // and the menu refresh are all skipped. The message depends on whether every
                // activation is already released.
                if (numLicenses > 1)
                {
                    if (numLicenses == availableLicenses)
                    {
                        MessageBox.Show(string.Format(StringTable.GetString2(642059), key), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    XtraMessageBox.Show(StringTable.GetString2(642479), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A release needs either a computer ID or a computer key; a row with both empty is
                // skipped silently and adds no result entry.
                string computerKey = GetRowCellText(activeView, iRow, StringTable.GetString2(642349));
                if (computerId.Length > 0 || computerKey.Length > 0)
                {
                    string outputResult = string.Empty;
                    // hasErrors is overwritten on each call, so it only reflects the most recent
                    // master-row release.
                    ReleaseKey(key, computerId, computerKey, out outputResult, out hasErrors);
                    frm.ResultDataMgr.AddItem(outputResult, hasErrors ? QlmLicenseLib.ResultData.EItemType.Error : QlmLicenseLib.ResultData.EItemType.Information);
                    bShowResults = true;
                }
            }

            // Detail rows are handled only when the active view is a GridView, because the
            // activation object is read from the nested detail view.
            if (arrDetailRows != null && activeView is GridView gridView)
            {
                bool detailHasErrors = false;
                foreach (GridCellRef cellRef in arrDetailRows)
                {
                    // cellRef.Start is the master row handle and cellRef.End is the row inside
                    // that master's first detail view (index 0). The row object is cast directly
                    // to LicenseInfo.
                    LicenseInfo activation = (LicenseInfo)((GridView)gridView.GetDetailView(cellRef.Start, 0)).GetRow(cellRef.End);

                    // Activations with neither a computer ID nor a computer key are skipped before
                    // any dialog is shown.
                    if (activation.ComputerID.Length <= 0 && activation.ComputerKey.Length <= 0)
                    {
                        continue;
                    }

                    QlmDeactivationVerificationFrm verifyFrm = CreateDeactivationForm(activation.ComputerID);
                    DialogResult detailResult = verifyFrm.ShowDialog(this);
                    if (detailResult == DialogResult.Cancel)
                    {
                        continue;
                    }

                    if (detailResult == DialogResult.Yes)
                    {
                        // Unlike master rows, the key, computer ID and product version come from
                        // the activation object instead of grid cells.
                        if (!QlmMisc.VerifyDeactivationCode(activation.ActivationKey, activation.ComputerID, GetProductEncryptionKey(activation.ProductID, activation.MajorVersion, activation.MinorVersion), verifyFrm.DeactivationCode))
                        {
                            XtraMessageBox.Show(this, ManageKeysMessages.GetInvalidCodeMessage(), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                    }

                    string detailOutput = string.Empty;
                    ReleaseKey(activation.ActivationKey, activation.ComputerID, activation.ComputerKey, out detailOutput, out detailHasErrors);
                    frm.ResultDataMgr.AddItem(detailOutput, detailHasErrors ? QlmLicenseLib.ResultData.EItemType.Error : QlmLicenseLib.ResultData.EItemType.Information);
                    bShowResults = true;
                }
            }

            if (bShowResults)
            {
                frm.ShowDialog(this);
            }
            // The grid is reloaded even when nothing was released, for example when every dialog
            // was cancelled.
            RefreshKeys();
        }
        #endregion

        /// <summary>
        /// Builds the deactivation-verification dialog for one computer ID and colours it from the
        /// active DevExpress skin. The window, highlight and control-text skin colours are the only
        /// three values passed to SetQlmSkin, each repeated across several colour slots. This keeps
        /// the dialog matched to the current skin.
        /// </summary>
        private QlmDeactivationVerificationFrm CreateDeactivationForm(string computerID)
        {
            QlmDeactivationVerificationFrm actCtrl = new QlmDeactivationVerificationFrm(computerID, string.Empty, true);
            actCtrl.ComputerCodeOpacity = 50f;
            actCtrl.ComputerCodeVertOffset = 0;
            Skin currentSkin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            Color pWindow = currentSkin.Colors.GetColor(CommonColors.Window);
            Color pHighlight = currentSkin.Colors.GetColor(CommonColors.Highlight);
            Color pText = currentSkin.Colors.GetColor(CommonColors.ControlText);
            actCtrl.SetQlmSkin(pWindow, pHighlight, pText, pHighlight, pWindow, pText, pText, pText, pWindow,
                pText, pWindow, pText, pWindow, pWindow, pText, pHighlight, pWindow, pHighlight, new Color?(pText), new int?(0), new int?(0));
            return actCtrl;
        }

        /// <summary>
        /// Releases one key on one machine and reports the outcome through output and hasErrors; it
        /// does not throw. ValidateKey runs first, so a key it rejects never reaches
        /// ReleaseLicense. The server response is parsed by QlmServerUtils.QlmApp.ParseResults,
        /// which fills output and may set hasErrors. Any exception from validation, the release
        /// call or parsing becomes an error with the exception message appended to a fixed prefix.
        /// </summary>
        private void ReleaseKey(string key, string computerId, string computerKey, out string output, out bool hasErrors)
        {
            string message = string.Empty;
            string response;

            output = string.Empty;
            // Both out values are set before the try so callers get defined results even when an
            // exception is caught.
            hasErrors = false;

            try
            {
                ValidateKey(key, computerId); //Check license key/

                webUtils.DataConnection.GetLicenseObject().ReleaseLicense(string.Empty, key, computerId, computerKey, true, false, out response);

                QlmServerUtils.QlmApp.ParseResults(response, string.Empty, false, out output, out message, ref hasErrors);
            }
            catch (Exception ex)
            {
                hasErrors = true;
                output = string.Format("License release failed. Additional information:{0}", ex.Message);
            }
        }

        #region Renew Subscription
        /// <summary>
        /// Asks for one new expiry date and applies it to every selected row through
        /// RenewSubscription. Each row is tried independently: a false return or an exception adds
        /// an error entry, and an exception is also written to the event log. Processing then
        /// continues with the next row.
        /// </summary>
        public void barBtnLicenseRenewSubscription_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool bShowResults = false;
            bool bHasErrors = false;
            string sLicenseKey = string.Empty;
            string outputResult = string.Empty;
            ResultsFrm frm = new ResultsFrm();

            List<int> arrSelectedRows;
            List<GridCellRef> arrDetailRows;
            if (!GetSelectedRows(activeView, true, out arrSelectedRows, out arrDetailRows))
            {
                XtraMessageBox.Show(this, ManageKeysMessages.GetRenewSelectionMessage(), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            QlmLicense qlmLicense = webUtils.DataConnection.GetLicenseObject();

            // The dialog's starting date is taken from the first selected row's expiry, even when
            // several rows are selected.
            DateTime dtAsOf = GetRowExpiryDate(arrSelectedRows, arrSelectedRows[0], qlmLicense);
            RenewSubscriptionFrm renSubFrm = new RenewSubscriptionFrm(dtAsOf);

            if (renSubFrm.ShowDialog(this) == DialogResult.OK)
            {
                // The date confirmed in the dialog replaces the initial one and is used for every
                // row, so all selected keys get the same new date.
                dtAsOf = renSubFrm.EstValue;

                for (int idx = 0; idx < arrSelectedRows.Count; idx++)
                {
                    try
                    {
                        int iRow = arrSelectedRows[idx];

                        // sLicenseKey keeps the key of the last row processed; that key is the one
                        // selected again after the refresh.
                        sLicenseKey = GetRowCellText(activeView, iRow, StringTable.GetString2(638290));
                        outputResult = string.Empty;

                        if (qlmLicense.RenewSubscription(string.Empty, sLicenseKey, dtAsOf, out outputResult))
                        {
                            frm.ResultDataMgr.AddItem(outputResult, QlmLicenseLib.ResultData.EItemType.Information);
                        }
                        else
                        {
                            frm.ResultDataMgr.AddItem(outputResult, QlmLicenseLib.ResultData.EItemType.Error);
                            bHasErrors = true;
                        }
                        bShowResults = true;
                    }
                    catch (Exception ex)
                    {
                        // An exception marks the results for display but does not set bHasErrors,
                        // so a run whose only failures were exceptions still refreshes and
                        // reselects.
                        bShowResults = true;
                        frm.ResultDataMgr.AddItem(ex.Message, QlmLicenseLib.ResultData.EItemType.Error);
                        PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format("{0} barBtnLicenseRenewSubscription_ItemClick", ex.Message), 85, "ITSTERROR_RENEWSUBSCRIPTION_EXCEPTION");
                    }
                }
            }

            if (bShowResults)
            {
                frm.ShowDialog(this);
                // Refresh and reselection happen only when no renewal returned false; if the renew
                // dialog was cancelled, nothing is shown or refreshed.
                if (!bHasErrors)
                {
                    RefreshKeys();
                    SelectKey(sLicenseKey);
                }
            }
        }
        #endregion

        #region Archive modules (from the selected product)

        /// <summary>
        /// Archives keys either by the archive filters alone or restricted to the selected rows,
        /// depending on the ArchiveKeysFrm choice. The key list is built before the dialog opens,
        /// so it always reflects the selection at click time.
        /// </summary>
        public void barBtnArchive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool hasErrors = false;
            string sLicenseKeys = string.Empty;
            List<int> arrSelectedRows;
            List<GridCellRef> arrDetailRows;
            ResultsFrm frm = new ResultsFrm();

            // The return value is not checked here; the handler continues with whatever rows were
            // returned.
            GetSelectedRows(activeView, true, out arrSelectedRows, out arrDetailRows);
            QlmLicense qlmLicense = webUtils.DataConnection.GetLicenseObject();

            for (int idx = 0; idx < arrSelectedRows.Count; idx++)
            {
                int iRow = arrSelectedRows[idx];
                // Each key is followed by the separator string, so the list also ends with one,
                // e.g. two keys give key1, separator, key2, separator.
                sLicenseKeys = sLicenseKeys + GetRowCellText(activeView, iRow, StringTable.GetString2(636822));
                sLicenseKeys = sLicenseKeys + StringTable.GetString2(636838);
            }

            ArchiveKeysFrm archiveFrm = new ArchiveKeysFrm(qlmLicense, sLicenseKeys);
            if (archiveFrm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The vendor check runs only after the user confirms the archive dialog, so a blocked
            // vendor sees the dialog before the warning.
            if (string.Equals(VendorName, PelreBex.TelroNex.PRODUCT_NAME, StringComparison.OrdinalIgnoreCase))
            {
                XtraMessageBox.Show(this, ManageKeysMessages.GetArchiveNotAllowedMessage(), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The wait form's position is computed from the form's Left, Top, Width and Height,
            // then passed through PointToScreen.
            Point splashLocation = new Point(Left + Width / 2 - 123, Top + Height / 2 - 36);
            Point screenLocation = PointToScreen(splashLocation);

            using (SplashScreenManager splashManager = new SplashScreenManager(this, typeof(WaitForm1), true, true, SplashFormStartPosition.Manual, screenLocation))
            {
                try
                {
                    splashManager.ShowWaitForm();

                    string response = string.Empty;
                    string archiveKeys = string.Empty;
                    // When SelectedRowsOnly is false, an empty key list is sent and only the
                    // revoked, expired-trial, expired-days and date-range options from the dialog
                    // are passed.
                    if (archiveFrm.SelectedRowsOnly)
                    {
                        archiveKeys = sLicenseKeys;
                    }

                    qlmLicense.ArchiveLicenses(string.Empty, archiveKeys,
                        archiveFrm.Revoked, archiveFrm.ExpiredTrials, archiveFrm.ExpiredDays,
                        archiveFrm.From, archiveFrm.To, false, out response);

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string message = string.Empty;

                    // ParseResults decides success; the message it returns becomes the single
                    // result entry either way.
                    if (qlmLicense.ParseResults(response, ref licenseInfo, ref message))
                    {
                        hasErrors = false;
                        frm.ResultDataMgr.AddItem(message, QlmLicenseLib.ResultData.EItemType.Information);
                    }
                    else
                    {
                        hasErrors = true;
                        frm.ResultDataMgr.AddItem(message, QlmLicenseLib.ResultData.EItemType.Error);
                    }

                    // The results dialog opens while the wait form is still up; the finally block
                    // closes the wait form even if archiving or parsing throws.
                    frm.ShowDialog(this);
                    if (!hasErrors)
                    {
                        RefreshKeys();
                    }
                }
                finally
                {
                    splashManager.CloseWaitForm();
                }
            }
        }

        #endregion

        #region Unarchive modules (from the selected product)
        /// <summary>
        /// Restores archived keys for the selected rows after a yes/no confirmation that shows the
        /// selected row count. It runs only when ActivateOnline is true, the reverse of the release
        /// handler's check. The grid is always reloaded after the results dialog, whether parsing
        /// succeeded or not.
        /// </summary>
        public void barBtnUnarchive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string sLicenseKeys = string.Empty;
            List<int> arrSelectedRows;
            List<GridCellRef> arrDetailRows;
            ResultsFrm frm = new ResultsFrm();

            if (!ActivateOnline)
            {
                XtraMessageBox.Show(this, ManageKeysMessages.GetUnarchiveRightsMessage(), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!GetSelectedRows(activeView, false, out arrSelectedRows, out arrDetailRows))
            {
                XtraMessageBox.Show(this, ManageKeysMessages.GetUnarchiveSelectionMessage(), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            QlmLicense qlmLicense = webUtils.DataConnection.GetLicenseObject();

            for (int idx = 0; idx < arrSelectedRows.Count; idx++)
            {
                int iRow = arrSelectedRows[idx];
                sLicenseKeys = sLicenseKeys + GetRowCellText(activeView, iRow, StringTable.GetString2(643046));
                // The separator is added only once the accumulated list is non-empty, so leading
                // empty cells add nothing. After the first non-empty key, every row adds a
                // separator, including the last.
                if (!string.IsNullOrEmpty(sLicenseKeys))
                {
                    sLicenseKeys = sLicenseKeys + StringTable.GetString2(643028);
                }
            }

            // Only an explicit No cancels; any other result proceeds with the unarchive call.
            if (XtraMessageBox.Show(this, string.Format(ManageKeysMessages.GetUnarchiveConfirmationFormat(), arrSelectedRows.Count), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            string response = string.Empty;
            // All selected keys go in one call, so there is one response and one result entry for
            // the whole batch.
            qlmLicense.UnarchiveLicenses(string.Empty, sLicenseKeys, out response);

            ILicenseInfo licenseInfo = new LicenseInfo();
            string message = string.Empty;

            if (qlmLicense.ParseResults(response, ref licenseInfo, ref message))
            {
                frm.ResultDataMgr.AddItem(message, QlmLicenseLib.ResultData.EItemType.Information);
            }
            else
            {
                frm.ResultDataMgr.AddItem(message, QlmLicenseLib.ResultData.EItemType.Error);
            }

            frm.ShowDialog(this);
            RefreshKeys();
        }

        #endregion

        #endregion
    }
}
