/*
 * Loads key records from an XML result into the key grid, and supplies cell tooltips when the
 * mouse is over a layout view of that grid. LoadKeyGrid parses the XML into a DataSet and adds a
 * computed status column, filled row by row from GetKeyStatusCode, plus an "exists" column. It
 * then either merges the data into the bound DataSet or rebinds the grid, reapplies the selected
 * view layout, formats the columns and writes a status-bar summary. The wait cursor and
 * m_bUpdating are set for the length of the load and reset in finally. ShowGridTooltip answers the
 * tooltip controller's request: a status cell gets a text that matches its code, and a key cell
 * gets an HTML super tip of license details built from the row's cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using PelreBex;
using QlmServerUtils;
using QlmLicenseLib;

namespace QlmWeb
{
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {
        /// <summary>
        /// Returns the row count of the first loaded table, or -1 when the XML yields no tables or
        /// an exception is caught and logged. searchHistoricalData only changes the status-bar
        /// filter text. mergeData folds the rows into an already bound DataSet instead of rebinding
        /// the grid.
        /// </summary>
        private int LoadKeyGrid(string dataResult, bool searchHistoricalData, bool mergeData)
        {
            // -1 stays the result on the early return and on the catch path, because the count is
            // assigned only as the last step of the try block.
            int nKeysFound = -1;

            this.Cursor = Cursors.WaitCursor;
            string viewname = string.Empty;

            try
            {
                // m_bUpdating stays true for the whole load, and finally clears it even when the
                // method returns early because there are no tables.
                m_bUpdating = true;
                DataSet ds;
                ds = QlmXmlUtils.LoadDataSetFromXml(dataResult);
                // An empty DataSet leaves here, but finally still restores the cursor and the
                // flag.
                if (ds.Tables.Count <= 0)
                    return nKeysFound;

                // gv stays null when the default view is not a GridView. Column formatting is then
                // skipped, and the else-if branch further down resets the view and reapplies the
                // layout instead.
                var gridViewController = gridControl.DefaultView;
                GridView gv;
                if (!(gridViewController is GridView))
                    gv = null;
                else
                    gv = (GridView)gridViewController;

                // per-key status column
                DataColumn dc = new DataColumn("_monthSeed", typeof(int));
                // The default of 0 matches none of the codes that GetKeyStatusCode returns (5, 12,
                // 13, 14, 15). The loop below overwrites it for every loaded row.
                dc.DefaultValue = 0;
                ds.Tables[0].Columns.Add(dc);

                foreach (DataRow drProduct in ds.Tables[0].Rows)
                {
                    drProduct["_monthSeed"] = GetKeyStatusCode(drProduct);
                }

                string keepDollars = string.Empty;

                DataColumn dExists = new DataColumn("exists", typeof(string));
                dExists.DefaultValue = string.Empty;
                ds.Tables[0].Columns.Add(dExists);

                // The helper is given the table and the name of the new "exists" column.
                // keepDollars receives whatever the helper writes back by ref.
                kits4license.ContainsDollarMarkForExists(null, ds.Tables[0], "exists", ref keepDollars);

                if (dataResult.Length > 0)
                    gridControl.DataMember = StringTable.GetString2(598878);

                // The cast expects the current DataSource to be a DataSet or null. A merge happens
                // only when one is already bound and the caller asked for it.
                DataSet dsHost = (DataSet)gridControl.DataSource;
                if (mergeData && dsHost != null)
                {
                    // Merging adds the new rows to the bound DataSet, matching on a primary key
                    // where the tables define one. Grid columns are not repopulated on this path.
                    dsHost.Merge(ds);
                }
                else
                {
                    // Column counts are compared before rebinding. For example, 20 grid columns
                    // against a table of 22 (counting the two added columns) triggers
                    // PopulateColumns. Equal counts keep the existing columns and their settings.
                    int currentColumnCount = gv != null ? gv.Columns.Count : 0;
                    int columnCount = ds.Tables[0].Columns.Count;
                    gridControl.DataSource = ds;
                    if (gv != null && currentColumnCount != columnCount)
                    {
                        gv.PopulateColumns(ds.Tables[0]);
                    }
                }

                if (QlmServerUtils.QlmApp.qlmEntEnabled)
                {
                    if (kits4license.Instance.psExists())
                    {
                        ShowServerEcmBtn();
                    }
                }

                gridControl.RefreshDataSource();

                // The layout named in the status-bar view combo is reapplied after the data
                // changes, so the chosen view survives a reload.
                if (!(statusBarItems.statusBarCboViews.EditValue is null))
                {
                    viewname = Convert.ToString(statusBarItems.statusBarCboViews.EditValue);

                    if (!string.IsNullOrEmpty(viewname))
                        ApplyViewLayout(viewname);
                }

                if (gv is not null)
                {
                    // The computed status column is moved to the first visible position when it
                    // exists in the view.
                    GridColumn gcKeys = gv.Columns.ColumnByFieldName("_monthSeed");
                    if (gcKeys is not null)
                        gcKeys.VisibleIndex = 0;

                    foreach (GridColumn gc in gv.Columns)
                    {
                        // Columns whose type equals DataTypeRef get a DateTime format. The two
                        // named fields get their own format string and keep their editor. All
                        // other such columns use minute precision and the shared date editor.
                        if (gc.ColumnType == DataTypeRef)
                        {
                            gc.DisplayFormat.FormatType = FormatType.DateTime;
                            if (gc.FieldName == StringTable.GetString2(598863)
                                || gc.FieldName == StringTable.GetString2(598353))
                            {
                                gc.DisplayFormat.FormatString = StringTable.GetString2(604207);
                            }
                            else
                            {
                                gc.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                                gc.ColumnEdit = dateEditRepository;
                            }
                        }

                        // Every column, whatever its type, gets a looked-up caption and is made
                        // read-only.
                        gc.Caption = GetColumnCaption(gc.FieldName);
                        gc.OptionsColumn.ReadOnly = true;
                    }

                    // Best-fit sizing looks at no more than 100 rows.
                    gv.BestFitMaxRowCount = 100;

                    if (!string.IsNullOrEmpty(kits4license.Instance.GetWorkgroupName()))
                    {
                        kits4license.EnableWaterMarkIf(gv);
                    }
                }
                else if (!string.IsNullOrEmpty(viewname))
                {
                    // Without a GridView, the view is reset before the selected layout is applied
                    // again.
                    ResetView();
                    ApplyViewLayout(viewname);
                }

                // The filter text is built from a base text, with a historical suffix and an
                // offline suffix appended when they apply; both can be present at once.
                string keyFilter = StringTable.GetString2(603459);

                if (searchHistoricalData)
                    keyFilter += StringTable.GetString2(603404);

                if (ActivateOffline)
                    keyFilter += StringTable.GetString2(602826);

                // currentQuery takes precedence over pendingQuery, and when neither is set the
                // status bar is left unchanged. The count shown is the newly loaded table's rows,
                // not the merged total.
                if (currentQuery is not null)
                {
                    string statusLine = string.Format(StringTable.GetString2(602775), keyFilter, currentQuery.Tooltip, ds.Tables[0].Rows.Count);
                    statusBarItems.statusBarStaticTotal.Caption = statusLine;
                    statusText = statusLine;
                    // The super tip is expected to hold a title item followed by a plain item. Any
                    // failure here is swallowed, so the caption set above still stands.
                    try
                    {
                        SuperToolTip superTip = statusBarItems.statusBarStaticTotal.SuperTip;
                        ((ToolTipTitleItem)superTip.Items[0]).Text = currentQuery.Tooltip;
                        ((ToolTipItem)superTip.Items[1]).Text = currentQuery.Sql;
                    }
                    catch
                    {
                    }
                }
                else if (pendingQuery is not null)
                {
                    // For a pending query only its SQL is available, so the caption comes from
                    // GetQueryCaption.
                    string queryCaption = GetQueryCaption(pendingQuery.Sql);
                    string statusLine = string.Format(StringTable.GetString2(602775), keyFilter, queryCaption, ds.Tables[0].Rows.Count);
                    statusBarItems.statusBarStaticTotal.Caption = statusLine;
                    statusText = statusLine;
                    try
                    {
                        SuperToolTip superTip = statusBarItems.statusBarStaticTotal.SuperTip;
                        ((ToolTipTitleItem)superTip.Items[0]).Text = queryCaption;
                        ((ToolTipItem)superTip.Items[1]).Text = pendingQuery.Sql;
                    }
                    catch
                    {
                    }
                }

                // return count
                nKeysFound = ds.Tables[0].Rows.Count;
            }
            catch (System.Exception ex)
            {
                // The error is logged and the method returns -1, because nKeysFound is only set as
                // the last step of the try block.
                TelroNex.m_evtLog.WriteException(ex, "Trouble in ManageKeysFrm::LoadKeyGrid", 50, StringTable.GetString2(609439));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                m_bUpdating = false;
            }

            return nKeysFound;
        }

        /// <summary>
        /// Derives a status code from the row's activation info. With more than one license the
        /// code is 12 when there are no activations and 14 otherwise. With zero or one license it
        /// is 15 when activated and 13 otherwise. A disabled key overrides all of these with 5. For
        /// example, 3 licenses and 0 activations give 12, and 1 activated but disabled license
        /// gives 5.
        /// </summary>
        private int GetKeyStatusCode(DataRow dr)
        {
            int numLicenses = 0;
            int numActivations = 0;
            bool isActivated = false;
            bool isDisabled = false;
            string details = string.Empty;

            GetKeyActivationInfo(dr, ref numLicenses, ref numActivations, ref isActivated, ref isDisabled, ref details);

            int status;
            // A license count of 0 or 1 falls through to the single-license branch.
            if (numLicenses > 1)
            {
                if (numActivations <= 0)
                    status = 12;
                else
                    status = 14;
            }
            else
            {
                if (isActivated)
                    status = 15;
                else
                    status = 13;
            }

            if (isDisabled)
                status = 5;

            return status;
        }

        private void ShowGridTooltip(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Tooltips come only from the key grid; other controls are ignored.
            if (e.SelectedControl != gridControl)
                return;

            // c starts as null, and finally assigns it to e.Info on every exit. Early returns and
            // caught exceptions before c is built therefore show no tooltip.
            ToolTipControlInfo c = null;
            try
            {
                // Only a layout view under the mouse produces tooltips; any other view returns
                // with none.
                LayoutView vlv = gridControl.GetViewAt(e.ControlMousePosition) as LayoutView;
                if (vlv == null)
                    return;

                LayoutViewHitInfo vhi = vlv.CalcHitInfo(e.ControlMousePosition);
                if (vhi.InFieldValue)
                {
                    GridColumn gc = vhi.Column;
                    if (gc.FieldName == StringTable.GetString2(607327))
                    {
                        // The status cell value is cast straight to int. A value of any other type
                        // lands in the catch, which logs it and leaves no tooltip.
                        int status = (int)vlv.GetRowCellValue(vhi.RowHandle, vhi.Column);
                        string statusText;
                        switch (status)
                        {
                            // Code 14 and any unknown code share the default text below.
                            case 15:
                                statusText = StringTable.GetString2(607713);
                                break;
                            case 13:
                                statusText = StringTable.GetString2(607695);
                                break;
                            case 12:
                                statusText = StringTable.GetString2(606926);
                                break;
                            case 5:
                                statusText = StringTable.GetString2(607263);
                                break;
                            case 14:
                            default:
                                statusText = StringTable.GetString2(606911);
                                break;
                        }

                        c = new ToolTipControlInfo(new CellToolTipInfo(vhi.RowHandle, vhi.Column, StringTable.GetString2(607285)), statusText);
                        // Returning here still runs finally, which hands the status tooltip to
                        // e.Info.
                        return;
                    }

                    // Key fields are matched ignoring case, unlike the status field check above.
                    if (string.Compare(gc.FieldName, StringTable.GetString2(607146), ignoreCase: true) == 0
                        || string.Compare(gc.FieldName, StringTable.GetString2(607133), ignoreCase: true) == 0)
                    {
                        string keyText = Convert.ToString(vlv.GetRowCellValue(vhi.RowHandle, vhi.Column));
                        string secondaryText = GetRowCellText(vlv, vhi.RowHandle, StringTable.GetString2(607097));
                        string keyFieldText = GetRowCellText(vlv, vhi.RowHandle, StringTable.GetString2(607146));

                        // number1 and number2 fall back to -1 and number3 to 0 when their cells
                        // are empty. Non-numeric text makes int.Parse throw, so the handler logs
                        // and shows no tooltip.
                        int number1 = -1;
                        string number1Text = GetRowCellText(vlv, vhi.RowHandle, StringTable.GetString2(611879));
                        if (!string.IsNullOrEmpty(number1Text))
                            number1 = int.Parse(number1Text);

                        int number2 = -1;
                        string number2Text = GetRowCellText(vlv, vhi.RowHandle, StringTable.GetString2(611840));
                        if (!string.IsNullOrEmpty(number2Text))
                            number2 = int.Parse(number2Text);

                        int number3 = 0;
                        string number3Text = GetRowCellText(vlv, vhi.RowHandle, StringTable.GetString2(612323));
                        if (!string.IsNullOrEmpty(number3Text))
                            number3 = int.Parse(number3Text);

                        int cellValue1 = GetRowCellInt(vlv, vhi.RowHandle, StringTable.GetString2(612237), -1);
                        int cellValue2 = GetRowCellInt(vlv, vhi.RowHandle, StringTable.GetString2(612206), -1);
                        int cellValue3 = GetRowCellInt(vlv, vhi.RowHandle, StringTable.GetString2(612231), -1);
                        bool useRowDate = true;
                        DateTime rowDate = DateTime.MinValue;

                        // For a view with this name, the date comes from gridView at the focused
                        // row rather than the hovered row, and useRowDate is false.
                        if (vlv.Name == StringTable.GetString2(612187))
                        {
                            useRowDate = false;
                            rowDate = GetRowCellDate(gridView, vlv.FocusedRowHandle, StringTable.GetString2(612175));
                        }
                        else
                        {
                            rowDate = GetRowCellDate(vlv, vhi.RowHandle, StringTable.GetString2(612175));
                        }

                        // The license model comes from activeView at the focused row, not the
                        // hovered row. Text that does not parse as an ELicenseModel leaves it as
                        // none.
                        string licenseModelText = GetRowCellText(activeView, vlv.FocusedRowHandle, StringTable.GetString2(611668));
                        ELicenseModel licenseModel = ELicenseModel.none;
                        if (!string.IsNullOrEmpty(licenseModelText))
                        {
                            try
                            {
                                licenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), licenseModelText);
                            }
                            catch
                            {
                            }
                        }

                        string tooltipText = string.Empty;
                        string tooltipFooter = string.Empty;

                        // All of the gathered values go to GetLicenseDetails, which returns the
                        // HTML body and footer through out parameters.
                        QlmServerUtils.QlmApp.productMgr.GetLicenseDetails(webUtils.DataConnection.GetLicenseObject(), keyText, keyFieldText, secondaryText,
                            number1, number2, number3, QlmProductMgr.DisplayFormat.SimplifiedHtml,
                            cellValue1, cellValue2, cellValue3, useRowDate, rowDate,
                            QlmServerUtils.QlmApp.qlmEntEnabled, licenseModel, out tooltipText, out tooltipFooter);

                        c = new ToolTipControlInfo(new CellToolTipInfo(vhi.RowHandle, vhi.Column, StringTable.GetString2(607285)), tooltipText);
                        // HTML is enabled on both the info and the controller, and the super tip
                        // is then replaced by one built from the body and footer.
                        c.ToolTipType = ToolTipType.SuperTip;
                        c.AllowHtmlText = DefaultBoolean.True;
                        toolTipController.AllowHtmlText = true;

                        List<SoTooltipItem> tooltipItems = QlmWebUtils.BuildTooltip(tooltipText, tooltipFooter);
                        c.SuperTip = QlmWebUtils.CreateTooltip(tooltipItems);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the failure comes after c was created, the partly configured tooltip is still
                // passed on by finally.
                TelroNex.m_evtLog.WriteException(ex, 205, StringTable.GetString2(611653));
            }
            finally
            {
                e.Info = c;
            }
        }
    }
}
