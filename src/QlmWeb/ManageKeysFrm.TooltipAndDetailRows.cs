/*
 * Drives the tooltip and master-detail behaviour of the key grid. ShowKeyTooltip builds a per-cell
 * tooltip whose content depends on which column is hovered; for key columns it gathers license
 * counts and product data from the master row and asks the product manager for formatted details.
 * The master-row handlers for relation count, emptiness, relation name and child list all consult
 * TryGetLicenseInfo, which decides per row whether a detail level exists. When a row expands,
 * GetActivationLog fetches the activation dataset through the license object, and the detail view
 * restores a saved layout file. The remaining handlers suppress the context menu for certain
 * columns, enable editing in layout views and save the grid layout unless m_bUpdating is set.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace QlmWeb
{  
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {
        #region ShowKeyTooltip
        /// <summary>
        /// Tooltip-controller handler: e.Info is assigned in the finally block, so every exit path
        /// (early return, success or exception) hands the controller either the built tooltip or
        /// null, which means no tooltip.
        /// </summary>
        private void ShowKeyTooltip(
            object sender,
            DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // This return happens before the try, so requests coming from other controls served by
            // the same controller leave e.Info untouched.
            if (e.SelectedControl != gridControl)
                return;

            DevExpress.Utils.ToolTipControlInfo? ctrlInfo = null;
            try
            {
                // The view under the mouse may be the master view or an expanded detail view; a
                // layout view is not a GridView and gets no tooltip.
                GridView? gridView = gridControl.GetViewAt(e.ControlMousePosition) as GridView;
                if (gridView == null)
                    return;

                GridHitInfo info = gridView.CalcHitInfo(e.ControlMousePosition);
                // Only data cells get a tooltip; headers, indicators and empty space return with
                // ctrlInfo still null.
                if (!info.InRowCell)
                    return;

                string strCol = info.Column.FieldName;
                if (strCol.Equals(StringTable.GetString2(610527)))
                {
                    // The cell value is cast straight to int and mapped to a text: codes 5, 15, 13
                    // and 12 each have their own string, and any other code falls to the default
                    // string.
                    int status = (int)gridView.GetRowCellValue(info.RowHandle, info.Column);
                    string strText;
                    switch (status)
                    {
                        case 5:
                            strText = StringTable.GetString2(617166);
                            break;
                        case 15:
                            strText = StringTable.GetString2(617141);
                            break;
                        case 13:
                            strText = StringTable.GetString2(617125);
                            break;
                        case 12:
                            strText = StringTable.GetString2(617108);
                            break;
                        default:
                            strText = StringTable.GetString2(617093);
                            break;
                    }
                    // The row handle and column identify the cell that owns the tooltip.
                    ctrlInfo = new ToolTipControlInfo(
                        new CellToolTipInfo(info.RowHandle, info.Column, StringTable.GetString2(617179)),
                        strText);
                }
                else if (strCol.Equals(StringTable.GetString2(617746)) ||
                         strCol.Equals(StringTable.GetString2(617215)))
                {
                    // In a detail view, counts and product data are read from the owning master
                    // row: masterView becomes ParentView and rowHandle becomes SourceRowHandle,
                    // while the cell value, key text and other text still come from the hovered
                    // row.
                    bool isMasterRecord = true;
                    GridView masterView = gridView;
                    int rowHandle = info.RowHandle;
                    if (gridView.LevelName.Equals(StringTable.GetString2(617062)))
                    {
                        isMasterRecord = false;
                        masterView = (GridView)gridView.ParentView;
                        rowHandle = gridView.SourceRowHandle;
                    }
                    string cellValue = Convert.ToString(gridView.GetRowCellValue(info.RowHandle, info.Column)) ?? string.Empty;

                    string keyText = gridView.GetRowCellDisplayText(info.RowHandle, StringTable.GetString2(617746));
                    string otherText = gridView.GetRowCellDisplayText(info.RowHandle, StringTable.GetString2(616961));

                    // An empty display text leaves license and activation counts at -1 and the
                    // available count at 0; a non-numeric text makes Convert.ToInt32 throw, which
                    // ends in the catch below.
                    int licenseCount = -1;
                    string strCount = masterView.GetRowCellDisplayText(rowHandle, StringTable.GetString2(615904));
                    if (!string.IsNullOrEmpty(strCount))
                        licenseCount = Convert.ToInt32(strCount);

                    int activationCount = -1;
                    string strActivations = masterView.GetRowCellDisplayText(rowHandle, StringTable.GetString2(615221));
                    if (!string.IsNullOrEmpty(strActivations))
                        activationCount = Convert.ToInt32(strActivations);

                    int availableCount = 0;
                    string strAvailable = masterView.GetRowCellDisplayText(rowHandle, StringTable.GetString2(615183));
                    if (!string.IsNullOrEmpty(strAvailable))
                        availableCount = Convert.ToInt32(strAvailable);

                    // Product id and both version numbers fall back to -1 when GetIntValue cannot
                    // read them; expiryDate starts at MinValue but is always overwritten by
                    // GetDateValue.
                    int productId = QlmDataSheets.XtraGridUtils.GetIntValue(masterView, rowHandle, StringTable.GetString2(614646), -1);
                    int majorVersion = QlmDataSheets.XtraGridUtils.GetIntValue(masterView, rowHandle, StringTable.GetString2(622344), -1);
                    int minorVersion = QlmDataSheets.XtraGridUtils.GetIntValue(masterView, rowHandle, StringTable.GetString2(614626), -1);
                    DateTime expiryDate = DateTime.MinValue;
                    expiryDate = QlmDataSheets.XtraGridUtils.GetDateValue(masterView, rowHandle, StringTable.GetString2(622341));
                    string strLicenseModel = masterView.GetRowCellDisplayText(rowHandle, StringTable.GetString2(621914));
                    // The license model stays none when the text is empty or Enum.Parse fails
                    // because it names no ELicenseModel member; the empty catch swallows only that
                    // parse failure.
                    ELicenseModel licenseModel = ELicenseModel.none;
                    if (!string.IsNullOrEmpty(strLicenseModel))
                    {
                        try
                        {
                            licenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), strLicenseModel);
                        }
                        catch
                        {
                        }
                    }

                    string details = string.Empty;
                    string extraDetails = string.Empty;
                    // GetLicenseDetails fills two strings in simplified HTML: details becomes the
                    // base tooltip text, and both strings are later turned into supertip items.
                    QlmApp.productMgr.GetLicenseDetails(webUtils.DataConnection.GetLicenseObject(), cellValue, keyText, otherText,
                        licenseCount, activationCount, availableCount,
                        QlmProductMgr.DisplayFormat.SimplifiedHtml,
                        productId, majorVersion, minorVersion, isMasterRecord, expiryDate,
                        QlmApp.qlmEntEnabled, licenseModel, out details, out extraDetails);

                    ctrlInfo = new ToolTipControlInfo(
                        new CellToolTipInfo(info.RowHandle, info.Column, StringTable.GetString2(617179)),
                        details);
                    // HTML is enabled on this info and on the controller itself; the controller
                    // setting stays on for every later tooltip as well.
                    ctrlInfo.ToolTipType = ToolTipType.SuperTip;
                    ctrlInfo.AllowHtmlText = DefaultBoolean.True;
                    toolTipController.AllowHtmlText = true;
                    // The supertip built from details and extraDetails replaces the plain-text
                    // display; if building it throws, the catch leaves the plain details tooltip
                    // already assigned above.
                    List<SoTooltipItem> simpleTooltipItems = QlmWebUtils.BuildTooltip(details, extraDetails);
                    ctrlInfo.SuperTip = QlmWebUtils.CreateTooltip(simpleTooltipItems);
                }
                else if (strCol.Equals(StringTable.GetString2(617195)))
                {
                    // For this column the raw text is shown with a table-defined token turned into
                    // line breaks; a null or empty value produces no tooltip.
                    string? ss = Convert.ToString(gridView.GetRowCellValue(info.RowHandle, info.Column));
                    if (!string.IsNullOrEmpty(ss))
                    {
                        ss = ss.Replace(StringTable.GetString2(621911), Environment.NewLine);
                        ctrlInfo = new ToolTipControlInfo(
                            new CellToolTipInfo(info.RowHandle, info.Column, StringTable.GetString2(617179)),
                            ss);
                        ctrlInfo.ToolTipType = ToolTipType.SuperTip;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with code 205, and the finally still publishes ctrlInfo, which
                // is null if the failure came before it was assigned.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 205, StringTable.GetString2(621884));
            }
            finally
            {
                e.Info = ctrlInfo;
            }
        }
        #endregion ShowKeyTooltip

        #region GetActivationLog
        /// <summary>
        /// Requests the activation log for one key through the license object, passing a filter
        /// built from activationKey and a fixed second parameter; returns null when ParseResults
        /// rejects the response, otherwise the dataset parsed from the returned XML. Exceptions are
        /// not caught here.
        /// </summary>
        public DataSet? GetActivationLog(string activationKey)
        {
            string strDataSet = string.Empty,
                strResponse = string.Empty,
                params1 = string.Format(StringTable.GetString2(620740), activationKey),
                params2 = StringTable.GetString2(620719);

            DataSet? ds = null;
            QlmLicense license = webUtils.DataConnection.GetLicenseObject();
            license.GetDataSetEx(string.Empty, params2, params1, ref strDataSet, out strResponse);
            ILicenseInfo licenseInfo = new LicenseInfo();
            string msg = string.Empty;
            if (license.ParseResults(strResponse, ref licenseInfo, ref msg))
                ds = QlmXmlUtils.LoadDataSetFromXml(strDataSet);

            return ds;
        }
        #endregion

        #region OnMasterRowGetChildList
        /// <summary>
        /// Supplies the detail rows when a master row is expanded; a true result from
        /// TryGetLicenseInfo means the row has no detail level, so no ChildList is set.
        /// </summary>
        private void OnMasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            int numLicenses = 0, numAvailLicenses = 0;
            bool genericLicense = false, disabledLicense = false;

            try
            {
                string activationKey = string.Empty;
                if (TryGetLicenseInfo(
                        e.RowHandle, e.RelationIndex, out numLicenses, out numAvailLicenses,
                        out genericLicense, out disabledLicense, out activationKey))
                    return;

                DataSet? ds = GetActivationLog(activationKey);
                // A null dataset, no tables or an empty first table shows an information box
                // naming the key and leaves ChildList unset.
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    XtraMessageBox.Show(string.Format(StringTable.GetString2(620669), activationKey),
                        PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The first table's DefaultView becomes the detail data, and a saved detail
                    // layout from the user directory is applied afterwards only when that file
                    // exists.
                    e.ChildList = ds.Tables[0].DefaultView;

                    string strShareFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(619628));
                    if (File.Exists(strShareFile))
                        detailGridView.RestoreLayoutFromXml(strShareFile);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 305, StringTable.GetString2(619575));
            }
        }
        #endregion

        #region OnMasterRowGetRelationCount
        /// <summary>
        /// Every master row reports exactly one relation; whether it appears is decided by
        /// OnMasterRowEmpty and OnMasterRowGetRelationName.
        /// </summary>
        private void OnMasterRowGetRelationCount(object sender, MasterRowGetRelationCountEventArgs e)
        {
            e.RelationCount = 1;
        }
        #endregion

        #region OnMasterRowEmpty
        private void OnMasterRowEmpty(object sender, MasterRowEmptyEventArgs e)
        {
            int numLicenses = 0, numAvailLicenses = 0;
            bool genericLicense = false, disabledLicense = false;

            try
            {
                string activationKey = string.Empty;
                // The row counts as empty exactly when TryGetLicenseInfo returns true; if it
                // throws, IsEmpty keeps the grid's default.
                e.IsEmpty = TryGetLicenseInfo(
                        e.RowHandle, e.RelationIndex,
                        out numLicenses, out numAvailLicenses,
                        out genericLicense, out disabledLicense, out activationKey);
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 310, StringTable.GetString2(619022));
            }

        }
        #endregion

        #region TryGetLicenseInfo
        /// <summary>
        /// Returns true to mean the row has no detail level, and false only when activeView exists
        /// and GetKeyInfo reports more than one license: a key with 5 licenses gives false and can
        /// expand, a single-license key gives true. All outputs are reset first so early returns
        /// hand back defaults.
        /// </summary>
        private bool TryGetLicenseInfo(int rowHandle, int relationIndex,
            out int numLicenses, out int availableLicenses, out bool genericLicense,
            out bool disabledLicense, out string activationKey)
        {
            bool bRet = false;
            numLicenses = 0;
            genericLicense = false;
            disabledLicense = false;
            activationKey = string.Empty;
            availableLicenses = 0;
            string strInfo = string.Empty;
            try
            {
                // With ActivateOnline set, no row gets a detail level.
                if (ActivateOnline)
                {
                    bRet = true;
                    return bRet;
                }
                if (activeView != null)
                {
                    DataRowView row = (DataRowView)activeView.GetRow(rowHandle);
                    GetKeyInfo(activeView, rowHandle, ref numLicenses, ref availableLicenses,
                        ref genericLicense, ref disabledLicense, ref activationKey, ref strInfo);
                    // The row values are read from activeView, not from the view that raised the
                    // event.
                    bRet = numLicenses <= 1;
                    return bRet;
                }
            }
            catch (Exception ex)
            {
                // After an exception (logged with code 320), the method falls through to return
                // true, so a failing row shows no detail.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 320, StringTable.GetString2(619488));
            }

            return true;
        }
        #endregion

        #region OnMasterRowGetRelationName
        private void OnMasterRowGetRelationName(object sender, MasterRowGetRelationNameEventArgs e)
        {
            int numLicenses = 0, numAvailLicenses = 0;
            bool genericLicense = false, disabledLicense = false;
            try
            {
                // Negative handles belong to group and other special rows, which keep their
                // relation name unchanged.
                if (e.RowHandle >= 0)
                {
                    string activationKey = string.Empty;
                    if (TryGetLicenseInfo(e.RowHandle, e.RelationIndex,
                                        out numLicenses, out numAvailLicenses,
                                        out genericLicense, out disabledLicense, out activationKey))
                        e.RelationName = string.Empty;
                    else
                        e.RelationName = StringTable.GetString2(619398);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 315, StringTable.GetString2(689413));
            }
        }
        #endregion

        #region OnGridMenuShowing
        /// <summary>
        /// Cancels the grid context menu when the focused column's field matches one of three
        /// table-defined names; grid and layout views are both handled through their FocusedColumn.
        /// </summary>
        private void OnGridMenuShowing(object sender, CancelEventArgs e)
        {
            if (IsDisposed)
                return;

            BaseView? bai = sender as BaseView;
            GridColumn? gridCol = null;
            if (bai is GridView)
            {
                GridView? gridView = sender as GridView;
                if (gridView != null)
                    gridCol = gridView.FocusedColumn;
            }
            else
            {
                LayoutView? layoutView = sender as LayoutView;
                if (layoutView != null)
                    gridCol = layoutView.FocusedColumn;
            }
            if (gridCol!.FieldName.Equals(StringTable.GetString2(688854)) ||
                gridCol.FieldName.Equals(StringTable.GetString2(688823)) ||
                gridCol.FieldName.Equals(StringTable.GetString2(688800)))
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region OnLayoutViewChanged
        /// <summary>
        /// Whenever a layout view changes, its focused column is made editable; grid views are left
        /// as they are.
        /// </summary>
        private void OnLayoutViewChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;

            if (!(sender as BaseView is GridView))
            {
                LayoutView? layoutView = sender as LayoutView;
                layoutView!.FocusedColumn.OptionsColumn.AllowEdit = true;
            }
        }
        #endregion

        #region OnGridLayoutSaving
        /// <summary>
        /// Persists the grid layout to a file in the user directory on every save event, except
        /// while m_bUpdating is set, so layout changes made during updates are not written; only
        /// GridView senders are saved, and failures are logged with code 280.
        /// </summary>
        private void OnGridLayoutSaving(object sender, EventArgs e)
        {
            if (!m_bUpdating)
            {
                try
                {
                    string strLayoutFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(688744));
                    GridView? gridView = sender as GridView;
                    if (gridView != null)
                        gridView.SaveLayoutToXml(strLayoutFile);
                }
                catch (Exception ex)
                {
                    PelreBex.TelroNex.m_evtLog.WriteException(ex, 280, StringTable.GetString2(696243));
                }
            }
        }
        #endregion
    }
}
