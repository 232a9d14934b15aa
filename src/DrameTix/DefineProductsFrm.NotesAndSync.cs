/*
 * Supports a product-definition form. Two helpers split stored version notes around marker text.
 * Key-press handlers limit what can be typed into two named grid views. A change handler asks the
 * user before applying a new bit-strength value. A guarded step runs a server synchronization
 * while editing is still disallowed, then allows editing.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using PelreBex;
using DrameTix;
using QlmServerUtils;
using QlmWeb;

namespace DrameTix
{
    public partial class DefineProductsFrm : QlmForm
    {
        #region --- @Methods ----------------------

        private bool TryGetVersionNotesHtml(string latestVersionNotes, out string htmlNotes)
        {
            htmlNotes = string.Empty;

            // A null input leaves the result empty, and the method returns true in every case.
            if (latestVersionNotes != null)
            {
                // Only the text before the marker is kept, so "abc#QlmFolded xyz" gives "abc".
                // Because "#QlmFolded2" contains this marker, its first occurrence also ends the
                // kept part.
                int iFoldedSectionIdx = latestVersionNotes.IndexOf("#QlmFolded");

                if (iFoldedSectionIdx != -1)
                    htmlNotes = latestVersionNotes.Substring(0, iFoldedSectionIdx);

                else
                    htmlNotes = latestVersionNotes;
            }

            return true;
        } //TryGetVersionNotesHtml


        private bool TryParseReleaseNotes(string latestVersionNotes, out string htmlNotes)
        {
            htmlNotes = string.Empty;

            // Null and empty input both give an empty result.
            if (!string.IsNullOrEmpty(latestVersionNotes))
            {
                int iFoldedSectionIdx = latestVersionNotes.IndexOf("#QlmFolded2");

                if (iFoldedSectionIdx != -1)
                    htmlNotes = latestVersionNotes.Substring(iFoldedSectionIdx + "#QlmFolded2".Length);

                else
                    htmlNotes = latestVersionNotes;
            }

            return true;
        } //TryParseReleaseNotes



        //---------


        private void OnGridKeyPress(object sender, KeyPressEventArgs e)
        {
            GridView pView = sender as GridView;

            // The filter applies only when the grid's focused view has one of these two names;
            // other views accept any key.
            if (pView.GridControl.FocusedView.Name == "_vwQlmProdDistrib_UserImps" || pView.GridControl.FocusedView.Name == "_vwQlmProdDistrib_Oth")
            {
                // Accepted characters are digits, the decimal point, plus and minus signs, an
                // exponent letter e, and a comma.
                string s_DecPointAccepted = "0123456789.+-e,";

                // Any other printable key is marked handled. The grid then does not process that key.
                if (!char.IsControl(e.KeyChar) && s_DecPointAccepted.IndexOf(e.KeyChar) < 0)
                    e.Handled = true;
            }
        } //OnGridKeyPress


        private void OnGridControlKeyPress(object sender, KeyPressEventArgs e)
        {
            GridControl pCtrl = sender as GridControl;
            // The focused view is passed as the sender so the shared handler can read it as a
            // GridView.
            OnGridKeyPress(pCtrl.FocusedView, e);
        } //OnGridControlKeyPress


        private void OnProductChanging(object sender, ChangingEventArgs e)
        {
            string s_ErrMsg = string.Empty;

            if (e.NewValue != e.OldValue)
            {
                s_ErrMsg = string.Format("err_SuggRetChange");

                // The second button (No) is the default, and answering No cancels the change.
                if (MessageBox.Show(this, s_ErrMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    int f_SuggRetVal;

                    // Text that is not an integer falls back to the saved rsaBitStrength setting,
                    // so "2048" gives 2048 and "abc" gives the setting's value.
                    if (!int.TryParse(Convert.ToString(e.NewValue), out f_SuggRetVal))
                        f_SuggRetVal = DrameTix.Properties.Settings.Default.rsaBitStrength;

                    ApplyBitStrength(f_SuggRetVal);
                }

                else
                    e.Cancel = true;
            }
        } //OnProductChanging


        private void SyncProductsFromServer()
        {
            this.UseWaitCursor = true;

            try
            {
                if (allowEdit == false)
                {
                    if (_origProduct != null)
                    {
                        if (downloadChecked == false)
                        {
                            QlmProductMgr pProductsMgr = QlmApp.productMgr;

                            if (pProductsMgr != null)
                            {
                                // Synchronization is attempted only when the product manager knows
                                // the original product by ID and major and minor version.
                                if (pProductsMgr.FindProduct(_origProduct.ID,
                                        _origProduct.MajorVersion, _origProduct.MinorVersion) != null)
                                {
                                    System.Version pVersion = null;

                                    // The version returned through the out parameter is not used
                                    // here.
                                    m_webUtils.SynchronizeProductsWithServer(ProductsSynchronization.PromptDownload,
                                                                          true, out pVersion);
                                }
                            }

                            // Editing is allowed even when the product was not found or the
                            // manager is null. Later calls then skip the whole block.
                            allowEdit = true;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // The exception is logged and not rethrown. If it happens before allowEdit is set,
                // a later call tries again.
                TelroNex.m_evtLog.WriteException(ex, 0x4B/*75*/, "err_SynchroProdsPreg");
            }
        } //SyncProductsFromServer


        private void RefreshSecondaryGrid(object sender, EventArgs e)
        {
            // Only the focused row is refreshed, not the whole view.
            secondaryGridView.RefreshRow(secondaryGridView.FocusedRowHandle);
        } //RefreshSecondaryGrid


        private void RefreshPrimaryGrid(object sender, EventArgs e)
        {
            actionsGridView.RefreshRow(actionsGridView.FocusedRowHandle);
        } //RefreshPrimaryGrid


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only components is disposed here. Everything else is released by the base class.
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        } //Dispose
        #endregion
    } //DefineProductsFrm
} //DrameTix
