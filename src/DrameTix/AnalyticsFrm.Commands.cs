/*
 * Builds and drives the analytics form's charts, tiles and grid. It fills a doughnut chart with
 * install counts grouped by product and version, and labels tiles through elements cached in
 * settingsTable. It also handles zoom links, the export preview, custom drawing of group rows and
 * date cells, saving the current filters to user settings, and deleting the selected installs.
 * StartDate, EndDate and SelectedPeriod are shared by the date-range picker, the period combo
 * handler, UpdateDurationDays and ApplyFilters. Most user actions end in this.Refresh(), and the
 * chart and draw handlers log exceptions through TelroNex.m_evtLog instead of letting them escape.
 */
using DevExpress.Charts.Native;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Printing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Frames;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using PelreBex;
using QlmLicenseLib;
using QlmWeb;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DrameTix
{
    public partial class AnalyticsFrm : DevExpress.XtraEditors.XtraForm
    {
        // -------------------------------------------------------
        void BuildInstallsChart2(DataSet allInstallsDS)
        {
            // If grouping throws, Series.Clear has not yet run, so the chart keeps whatever series
            // it showed before and the exception is only logged.
            try
            {
                Series series = new Series(StringTable.GetString2(88574), ViewType.Doughnut);
                series.ShowInLegend = true;
                // Rows of the first table are grouped by the pair of product name and version, and
                // each group's row count becomes its value. For example, three rows for version 1
                // and one row for version 2 of the same product give two entries with counts 3 and
                // 1.
                var installsPerVersion = allInstallsDS.Tables[0].AsEnumerable()
                    .GroupBy(r => new { family = r.Field<string>(QlmAnalytics.column_name_productName), version = r.Field<string>(QlmAnalytics.column_name_version) })
                    .Select(g => new { family = g.Key.family, version = g.Key.version, count = g.Count() });
                foreach (var item in installsPerVersion)
                {
                    // The point's argument is the product name, a separator string and the version
                    // joined together. Its single value is the row count for that pair.
                    SeriesPoint seriesPoint = new SeriesPoint(String.Concat(item.family, StringTable.GetString2(88550), item.version), new double[] { item.count });
                    // The point is appended only when MergeMatchingPoint returns false. A true
                    // result means this call does not add it.
                    if (!MergeMatchingPoint(series, seriesPoint))
                    {
                        series.Points.Add(seriesPoint);
                    }
                }
                // ApplySeriesSettings configures the chart and refreshes it before the new series
                // is attached below.
                ApplySeriesSettings(chartLicensesActivePeriods, StringTable.GetString2(87608));
                // Clearing first means repeated builds replace the chart's series rather than
                // stacking a new doughnut on top of the old ones.
                chartLicensesActivePeriods.Series.Clear();
                chartLicensesActivePeriods.Series.Add(series);
                ConfigureSeries(chartLicensesActivePeriods, series, StringTable.GetString2(92212), StringTable.GetString2(92199), StringTable.GetString2(92636), StringTable.GetString2(92600), true);
            }
            catch (Exception ex)
            {
                // Failures are logged with code 75, and the method returns normally to its caller.
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(92593), 75, StringTable.GetString2(92562));
            }
        }
        // -------------------------------------------------------
        // cfg tillitem
        void SetTileText(TileItem tileItem, string name, string text)
        {
            // The cache key joins tileNamePrefix and the given name with the same format string
            // that builds the display text below.
            name = string.Format(StringTable.GetString2(92429), tileNamePrefix, name);
            TileItemElement tileItemElement = (TileItemElement)settingsTable[name];
            // A missing cache entry means this tile text has not been shown yet. The new element
            // is centred, attached to the tile and cached, so later calls update that one element
            // instead of adding more.
            if (tileItemElement == null)
            {
                tileItemElement = new TileItemElement();
                tileItemElement.TextAlignment = TileItemContentAlignment.MiddleCenter;
                tileItem.Elements.Add(tileItemElement);
                settingsTable.Add(name, tileItemElement);
            }
            // The text is rebuilt on every call from captionText and the new value, overwriting
            // what the cached element showed before.
            tileItemElement.Text = string.Format(StringTable.GetString2(92429), captionText, text);
        }
        // -------------------------------------------------------
        // btn date range
        bool PickDateRange()
        {
            QlmDateRangePickerFrm qlmDateRangePickerFrm = default(QlmDateRangePickerFrm);
            bool result = false;
            // The picker opens with the current StartDate and EndDate as its initial range.
            qlmDateRangePickerFrm = new QlmDateRangePickerFrm(StartDate, EndDate);
            // Only an OK result writes the picked range back and returns true. Cancelling leaves
            // both dates unchanged and returns false, and OnInstallSelected then skips its
            // refresh.
            if (qlmDateRangePickerFrm.ShowDialog(this) == DialogResult.OK)
            {
                StartDate = qlmDateRangePickerFrm.From;
                EndDate = qlmDateRangePickerFrm.To;
                result = true;
            }
            return result;
        }
        // -------------------------------------------------------
        void ApplySeriesSettings(DevExpress.XtraCharts.ChartControl chart, string series)
        {
            ConfigureChart(chart, series);
            chart.Refresh();
        }
        // -------------------------------------------------------
        void ZoomInPrimaryChart(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // A step of 2 zooms in and -2 zooms out, and the same pattern is used for both charts.
            // Setting Handled marks the link event as handled by this code.
            PanChart(GetChartDiagram(UsageChart), 2, ZoomingKind.ZoomIn, UsageChart);
            e.Handled = true;
        }
        void ZoomOutPrimaryChart(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            PanChart(GetChartDiagram(UsageChart), -2, ZoomingKind.ZoomOut, UsageChart);
            e.Handled = true;
        }
        void ZoomInSecondaryChart(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            PanChart(GetChartDiagram(SecondaryChart), 2, ZoomingKind.ZoomIn, SecondaryChart);
            e.Handled = true;
        }
        void ZoomOutSecondaryChart(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            PanChart(GetChartDiagram(SecondaryChart), -2, ZoomingKind.ZoomOut, SecondaryChart);
            e.Handled = true;
        }
        public void barButtonExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Export first needs printing to be available and then needs CheckActivated to pass.
            // Only then is the document built and the landscape preview shown.
            if (!pageGridControl.IsPrintingAvailable)
            {
                XtraMessageBox.Show(StringTable.GetString2(91910), StringTable.GetString2(91180));
                return;
            }
            if (!CheckActivated())
            {
                return;
            }
            printLink.CreateDocument();
            printLink.Landscape = true;
            printLink.ShowPreview();
        }
        // -------------------------------------------------------
        void DrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            try
            {
                GridView gridView = sender as GridView;
                GridGroupRowInfo gridGroupRowInfo = e.Info as GridGroupRowInfo;
                // The group label uses the column caption, or the column's string conversion when
                // the caption is empty.
                string text = gridGroupRowInfo.Column.Caption;
                if (gridGroupRowInfo.Column.Caption == string.Empty)
                {
                    text = Convert.ToString(gridGroupRowInfo.Column);
                }
                int childRowCount = 0;
                // childRowCount is filled by the call for this group row and then shown in the label next to
                // the group text.
                childRowCount = gridView.GetChildRowCount(e.RowHandle);
                // The format string receives three values in order: the column text, the group
                // value text and the number of child rows.
                gridGroupRowInfo.GroupText = string.Format(StringTable.GetString2(97356), text, gridGroupRowInfo.GroupValueText, childRowCount);
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(97306), 15, StringTable.GetString2(97764));
            }
        }
        void DrawDateCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // In the designer the handler returns at once, so the default display text is kept.
            if (DesignMode)
            {
                return;
            }
            try
            {
                // Only columns whose type equals lastDropdownDateType are reformatted. Every other column keeps
                // its default display text.
                if (e.Column.ColumnType == lastDropdownDateType)
                {
                    // Null, DBNull and DateTime.MinValue all display as empty. A value that is not
                    // a DateTime makes the cast throw, and the catch logs it and leaves the
                    // default text.
                    if (e.CellValue != null && e.CellValue != DBNull.Value && (DateTime)e.CellValue > DateTime.MinValue)
                    {
                        DateTime value = (DateTime)e.CellValue;
                        // ToLocalTime treats a value whose Kind is Unspecified as UTC, so such
                        // stored values are shifted to the machine's time zone before formatting.
                        value = value.ToLocalTime();
                        // The column's own DisplayFormat string controls the output, so changing
                        // that format changes how these cells look.
                        e.DisplayText = value.ToString(e.Column.DisplayFormat.FormatString);
                    }
                    else
                    {
                        e.DisplayText = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(97745), 20, StringTable.GetString2(97726));
            }
        }
        // -------------------------------------------------------
        // apply
        void ApplyFilters()
        {
            // The day counts and date fields of both the regular period and the trial period are
            // stored, together with the license model and product selections.
            DrameTix.Properties.Settings.Default.analyticsLastDayFilter = SelectedPeriod.DaysFilter;
            DrameTix.Properties.Settings.Default.analyticsLastDateFieldFilter = SelectedPeriod.DateFieldFilter;
            DrameTix.Properties.Settings.Default.trialAnalyticsLastDayFilter = SelectedTrialPeriod.DaysFilter;
            DrameTix.Properties.Settings.Default.trialAnalyticsLastDateFieldFilter = SelectedTrialPeriod.DateFieldFilter;
            DrameTix.Properties.Settings.Default.analyticsLastLicenseModel = Convert.ToString(actionFilter.EditValue);
            DrameTix.Properties.Settings.Default.trialAnalyticsProductFilter = Convert.ToString(ProductFilter.EditValue);
            // A date is saved only when it has been set. A MinValue date never overwrites a custom
            // range saved earlier.
            if (StartDate != DateTime.MinValue)
            {
                DrameTix.Properties.Settings.Default.analyticsCustomDateFilterFrom = StartDate;
            }
            if (EndDate != DateTime.MinValue)
            {
                DrameTix.Properties.Settings.Default.analyticsCustomDateFilterTo = EndDate;
            }
            // Save writes the values to the user settings store, so they carry over to later runs.
            DrameTix.Properties.Settings.Default.Save();
        }
        // -------------------------------------------------------
        void HandleFormActivated(object sender, EventArgs e)
        {
            // The refresh runs only when every child control validates and hasUpdated is also set.
            if (ValidateChildren())
            {
                if (hasUpdated)
                {
                    this.Refresh();
                }
            }
        }
        // -------------------------------------------------------
        public void DeleteSelectedInstalls()
        {
            int rowHandle = 0;
            DataRow dataRow = null;
            string errorText = null;
            // The activation check comes before the confirmation, so an unactivated user is never
            // asked.
            if (!CheckActivated())
            {
                return;
            }
            DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(this, StringTable.GetString2(97688), TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No)
            {
                return;
            }
            // The selected row handles are taken once, before any delete runs.
            int[] array = PageGrid.GetSelectedRows();
            for (int i = 0; i < array.Length; i++)
            {
                rowHandle = array[i];
                dataRow = PageGrid.GetDataRow(rowHandle);
                // When analytics is null, nothing is deleted, but the form is still refreshed if rows
                // were selected.
                if (analytics != null)
                {
                    // The install key is read from the row under a column name taken from the
                    // string table.
                    string text = Convert.ToString(dataRow[StringTable.GetString2(97626)]);
                    // A failed delete is logged with the returned error text, and the loop goes on
                    // to the next selected row.
                    if (!analytics.DeleteInstall(text, out errorText))
                    {
                        TelroNex.m_evtLog.WriteError(string.Format(StringTable.GetString2(96139), errorText), 25, StringTable.GetString2(96057));
                    }
                }
            }
            // The form is refreshed once after all deletes, and only when at least one row was
            // selected.
            if (array.Length != 0)
            {
                this.Refresh();
            }
        }
        // -------------------------------------------------------
        // reset layout
        public void ResetLayout()
        {
            // Clearing the columns and repopulating them from the data source drops any user
            // column changes, and the data source is then refreshed.
            PageGrid.Columns.Clear();
            PageGrid.PopulateColumns();
            PageGrid.GridControl.RefreshDataSource();
        }
        // -------------------------------------------------------
        void OnInstallSelected(object sender, EventArgs e)
        {
            try
            {
                string text = Convert.ToString(periodCombo.SelectedItem);
                // The first product whose name matches the period combo text wins. If none
                // matches, SelectedPeriod keeps its previous value.
                foreach (SearchItem item in PeriodPresets)
                {
                    if (item.name == text)
                    {
                        SelectedPeriod = item;
                        break;
                    }
                }
                // A custom preset opens the range picker. Cancelling it returns without a refresh,
                // although SelectedPeriod has already switched to the custom item.
                if (SelectedPeriod.SearchKind == SearchItem.SearchKindType.Custom)
                {
                    if (!PickDateRange())
                    {
                        return;
                    }
                }
                // Any exception from the selection, the picker or the refresh is discarded without
                // logging.
                this.Refresh();
            }
            catch (Exception)
            {
            }
        }
        // -------------------------------------------------------
        void OnRefreshClick(object sender, EventArgs e)
        {
            this.Refresh();
        }
        // -------------------------------------------------------
        void UpdateDurationDays()
        {
            if (SelectedPeriod.SearchKind == SearchItem.SearchKindType.Custom)
            {
                // The day count is the whole-day part of the range, truncated toward zero. A range
                // of 2.5 days becomes 2, and an end before the start gives a negative count.
                TimeSpan timeSpan = EndDate - StartDate;
                SelectedPeriod.DaysFilter = (int)timeSpan.TotalDays;
            }
        }
        // -------------------------------------------------------
        void OpenLicensesTile(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            // The tile runs a fixed action string through mainForm.RunSqlAction.
            mainForm.RunSqlAction(StringTable.GetString2(95447));
        }
        /// <summary>
        /// This handler does nothing, so clicking this tile has no effect.
        /// </summary>
        void IgnoreTileClick(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
        }
        void OpenSummaryTile(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            mainForm.RunSqlAction(StringTable.GetString2(95383));
        }
        void OpenUpcomingRenewals(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            // Both renewal handlers fill their own format strings with the same
            // dashboardUpcomingRenewals setting before passing the result to RunSqlAction.
            string text = string.Format(StringTable.GetString2(95304), QlmServerUtils.QlmApp.dashboardUpcomingRenewals);
            mainForm.RunSqlAction(text);
        }
        void OpenRenewalsOverview(object sender, DevExpress.XtraEditors.TileItemEventArgs e)
        {
            string text = string.Format(StringTable.GetString2(95250), QlmServerUtils.QlmApp.dashboardUpcomingRenewals);
            mainForm.RunSqlAction(text);
        }
        // custom drawn crosshair
        void DrawCrosshairText(object sender, DevExpress.XtraCharts.CustomDrawCrosshairEventArgs e)
        {
            // The fonts are set on each group as the crosshair is drawn, so they apply every time
            // the crosshair appears.
            foreach (CrosshairElementGroup crosshairElementGroup in e.CrosshairElementGroups)
            {
                // Both the header and every label in each group get the same font, mediumFont.
                crosshairElementGroup.HeaderElement.Font = mediumFont;
                foreach (CrosshairElement crosshairElement in crosshairElementGroup.CrosshairElements)
                {
                    crosshairElement.LabelElement.Font = mediumFont;
                }
            }
        }
    }
}
