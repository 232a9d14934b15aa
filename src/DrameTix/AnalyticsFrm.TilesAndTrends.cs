using System;
using System.Data;
using System.Linq;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using QlmLicenseLib;
using QlmServerUtils;
using PelreBex;
using DrameTix.Properties;

namespace DrameTix
{
    public partial class AnalyticsFrm : DevExpress.XtraEditors.XtraForm
    {
        // The following event is raised when a custom-drawing this SeriesPoint object.
        private void OnCustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
        }

        /// <summary>
        /// This syncs the version combo and the product filter checks with the current global
        /// filter. SelectedTrialPeriod is looked up only once and then kept for later calls.
        /// </summary>
        void UpdateSelectionState()
        {
            if (SelectedTrialPeriod == null)
            {
                SelectedTrialPeriod = SearchItem.FindByDaysFilter(PeriodPresets, Settings.Default.trialAnalyticsLastDayFilter);
            }
            if (SelectedTrialPeriod != null)
            {
                SelectComboItem(VersionCombo, SelectedTrialPeriod.name);
            }
            else
            {
                SelectComboItem(VersionCombo, Properties.Resources.AllProducts);
            }
            // Checks are restored only when every product named in the filter exists in the list.
            // Otherwise all checks are cleared, so the box never shows a partial match.
            if (!string.IsNullOrEmpty(Settings.Default.trialAnalyticsProductFilter) && MatchesProductSelection(Settings.Default.trialAnalyticsProductFilter, ProductFilter))
            {
                // Both branches set the same property, so only the check state differs between
                // them.
                ProductFilter.Properties.AllowMultiSelect = true;
                FilterCheckedItems(ProductFilter, Settings.Default.trialAnalyticsProductFilter);
            }
            else
            {
                ProductFilter.Properties.AllowMultiSelect = true;
                FilterCheckedItems(ProductFilter, string.Empty);
            }
        }

        /// <summary>
        /// This returns true for an empty or comma-only selection, because RemoveEmptyEntries
        /// leaves nothing to test. Each name is trimmed before lookup, so "A, B" matches "A" and
        /// "B".
        /// </summary>
        private bool MatchesProductSelection(string selection, CheckedComboBoxEdit productFilter)
        {
            string[] products = selection.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < products.Length; i++)
            {
                var product = products[i];
                if (IndexOfWithTrim(productFilter, product.Trim(), 0) == -1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Update all tiles and charts using the most recent dashboard information
        /// </summary>
        /// <param name="allInstallsDS"></param>
        private void FillTiles(DataSet allInstallsDS)
        {
            QlmLicenseLib.QlmLicense license = CreateLicense();
            // The selection state is updated before the dashboard info is fetched, and both read
            // the same global filter.
            UpdateSelectionState();
            QlmLicenseLib.IDashboardInfo info = license.GetDashboardInfoEx2(string.Empty, QlmServerUtils.QlmApp.dashboardRecentOrders, QlmServerUtils.QlmApp.dashboardUpcomingRenewals, Settings.Default.trialAnalyticsProductFilter, string.Empty);

            SetTileText(tileCustomersAll, StringTable.GetString2(121565), string.Format(StringTable.GetString2(122293), _trialFilterSearchText, info.RecentOrders));
            SetTileText(tileCustomersActive, StringTable.GetString2(122226), string.Format(StringTable.GetString2(122293), _trialFilterSearchText, info.ActiveLicensesCount));
            SetTileText(tileItemOne, StringTable.GetString2(122121), string.Format(StringTable.GetString2(122293), _trialFilterSearchText, info.PendingVerificationCount));
            SetTileText(tileItemTwo, StringTable.GetString2(122166), string.Format(StringTable.GetString2(122293), _trialFilterSearchText, info.NonActivatedOrders));
            SetTileText(tileInstallsTotal, StringTable.GetString2(121545), string.Format(StringTable.GetString2(122293), _trialFilterSearchText, info.TrialLicensesCount));
            SetTileText(tileActivatedOrders, StringTable.GetString2(121578), string.Format(StringTable.GetString2(122293), _trialFilterSearchText, info.ActivatedOrdersCount));
            SetTileText(tileProductCount, StringTable.GetString2(121910), string.Format(StringTable.GetString2(122293), _trialFilterSearchText, info.TrialLicensesProductCount));
            SetTileText(tileWindowsCount, StringTable.GetString2(122118), string.Format(StringTable.GetString2(122293), _trialFilterSearchText, info.ActiveComputersCount));

            // The tooltips are always refreshed. The charts are rebuilt only when install data was
            // supplied.
            if (allInstallsDS != null)
            {
                FillTrendChart(allInstallsDS, info.TotalOrders, info.ActivatedOrdersCount);
                FillRegionChart(allInstallsDS);
#if ORDER_CHARTS
                // The new-customers, orders, revenue, expirations and packages charts are not in the code: left out of the build.
                AddNewCustomersChart(allInstallsDS);
                FillOrdersChart(allInstallsDS);
                FillRevenueChart(allInstallsDS);
                FillExpirationsChart(allInstallsDS);
                FillPackagesChart(allInstallsDS);
#endif
                FillVersionChart(allInstallsDS, trendChart);
                BindChartSeries(allInstallsDS, editionChart, StringTable.GetString2(121530), editionTitle);
                BindChartSeries(allInstallsDS, regionsChartTwo, StringTable.GetString2(121526), endDateText);
                BindChartSeries(allInstallsDS, productChart, StringTable.GetString2(121506), StringTable.GetString2(121506));
            }
        }

        private int CountByWindowsVersion(System.Data.DataView dv, string filter, string windowsVersion)
        {
            // Each call replaces the view's RowFilter and leaves it set. A caller reusing the view
            // must reset it before counting again.
            filter = string.Concat(filter, string.Format(StringTable.GetString2(121444), windowsVersion));
            dv.RowFilter = filter;

            return dv.Count;
        }

        /// <summary>
        /// This has the same side effect as the method above: the view keeps the combined filter
        /// afterwards.
        /// </summary>
        private int CountByProductName(System.Data.DataView dv, string filter, string productName)
        {
            filter = string.Concat(filter, string.Format(StringTable.GetString2(121418), productName));
            dv.RowFilter = filter;

            return dv.Count;
        }

        /// <summary>
        /// Fill the activation chart with the count of installs at each stage
        /// </summary>
        /// <param name="allInstallsDS"></param>
        /// <param name="allOrders"></param>
        /// <param name="activatedOrders"></param>
        private void FillTrendChart(DataSet allInstallsDS, int allOrders, int activatedOrders)
        {
            try
            {
                // This builds a new view over the first table so that changing RowFilter here does
                // not affect other views of the data.
                DataView dv = new DataView(allInstallsDS.Tables[0]);
                // Clearing the filter makes the first stage count every row in the table.
                dv.RowFilter = null;

                DevExpress.XtraCharts.Series activationSeries = new DevExpress.XtraCharts.Series(StringTable.GetString2(121780), DevExpress.XtraCharts.ViewType.Funnel);
                activationSeries.ShowInLegend = true;
                // The first stage adds m_AddAppsOnlineUsers to the unfiltered row count, so it can
                // exceed the table size. For example, 100 rows plus 20 gives 120.
                activationSeries.Points.Add(new SeriesPoint(StringTable.GetString2(121814), new double[] { dv.Count + m_AddAppsOnlineUsers }));

                var text = string.Format(StringTable.GetString2(121748));
                dv.RowFilter = text;
                activationSeries.Points.Add(new SeriesPoint(StringTable.GetString2(121760), new double[] { dv.Count }));
                // The filter is reset between steps, and the next stage rebuilds the filter text
                // from the previous condition rather than reusing the view's current filter.
                dv.RowFilter = null;

                // The joining text is added only when there is an earlier condition. This keeps
                // the row filter from starting with a dangling connector.
                if (!string.IsNullOrEmpty(text))
                {
                    text = string.Concat(text, StringTable.GetString2(121717));
                }
                text = string.Concat(text, string.Format(StringTable.GetString2(121707)));
                dv.RowFilter = text;
                activationSeries.Points.Add(new SeriesPoint(StringTable.GetString2(121672), new double[] { dv.Count }));

                if (!string.IsNullOrEmpty(text))
                {
                    text = string.Concat(text, StringTable.GetString2(121717));
                }
                text = string.Concat(text, BuildDateFilter(StringTable.GetString2(120484), StringTable.GetString2(120459)));
                dv.RowFilter = text;
                // The count is taken before the next condition is appended, so it can be compared
                // with the narrower count below.
                var rangeCount = dv.Count;
                dv.RowFilter = null;

                if (!string.IsNullOrEmpty(text))
                {
                    text = string.Concat(text, StringTable.GetString2(121717));
                }
                // This filter extends the date range filter, so the last stage counts rows that
                // pass every earlier condition as well as the activity threshold.
                text = string.Concat(text, string.Format(StringTable.GetString2(120462), QlmServerUtils.QlmApp.activeCustomerThreshold));
                dv.RowFilter = text;
                var activeCount = dv.Count;

                // The funnel needs its stages in falling order, so the larger of the two counts
                // goes first. When they are equal, the date range stage comes first.
                if (activeCount > rangeCount)
                {
                    activationSeries.Points.Add(new SeriesPoint(StringTable.GetString2(120348), new double[] { activeCount }));
                    activationSeries.Points.Add(new SeriesPoint(StringTable.GetString2(120811), new double[] { rangeCount }));
                }
                else
                {
                    activationSeries.Points.Add(new SeriesPoint(StringTable.GetString2(120811), new double[] { rangeCount }));
                    activationSeries.Points.Add(new SeriesPoint(StringTable.GetString2(120348), new double[] { activeCount }));
                }

                ApplySeriesSettings(activationChart, StringTable.GetString2(120785));
                activationChart.Series.Clear();
                activationChart.Series.Add(activationSeries);
                ConfigureSeries(activationChart, activationSeries, StringTable.GetString2(120669), StringTable.GetString2(119872), StringTable.GetString2(120299), StringTable.GetString2(120232), true);
            }
            catch (Exception ex)
            {
                // A failure is logged and the chart keeps its previous series, because Clear
                // happens only after the whole series has been built.
                TelroNex.m_evtLog.WriteException(ex, Properties.Resources.DashboardFrmId, 65, Properties.Resources.DashboardFrmTitle);
            }
        }

        /// <summary>
        /// Add a chart that displays the count of installs by operating system
        /// </summary>
        /// <param name="allInstallsDS"></param>
        private void FillRegionChart(DataSet allInstallsDS)
        {
            try
            {
                DevExpress.XtraCharts.Series operatingSystemSeries = new DevExpress.XtraCharts.Series(StringTable.GetString2(118842), DevExpress.XtraCharts.ViewType.Pie);
                operatingSystemSeries.ShowInLegend = true;
                // Slices are shown largest first. The ascending key order in the query only sets
                // the order in which points are merged.
                operatingSystemSeries.SeriesPointsSorting = SortingMode.Descending;
                operatingSystemSeries.SeriesPointsSortingKey = SeriesPointKey.Value_1;

                var chardData = allInstallsDS.Tables[0];
                // Rows are grouped by the exact key string. Keys that differ only in case form
                // separate groups, which MergeMatchingPoint then folds into one slice.
                var chartEnumerable = from r in chardData.AsEnumerable()
                                      group r by r.Field<string>(StringTable.GetString2(35848)) into osChartGroup
                                      orderby osChartGroup.Key ascending
                                      select new
                                      {
                                          Item1 = osChartGroup.Key,
                                          Item2 = osChartGroup.Count()
                                      };

                foreach (var ce in chartEnumerable)
                {
                    var sp = new SeriesPoint(ce.Item1, new double[] { ce.Item2 });

                    // The first group with a given argument adds the point. Later groups with the
                    // same argument only add to its value.
                    if (!MergeMatchingPoint(operatingSystemSeries, sp))
                    {
                        operatingSystemSeries.Points.Add(sp);
                    }
                }

                ApplySeriesSettings(regionChart, StringTable.GetString2(123066));
                regionChart.Series.Clear();
                regionChart.Series.Add(operatingSystemSeries);
                ConfigureSeries(regionChart, operatingSystemSeries, StringTable.GetString2(123061), StringTable.GetString2(123018), StringTable.GetString2(123315), StringTable.GetString2(129268), true);
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, Properties.Resources.DashboardFrmId, 60, Properties.Resources.DashboardFrmTitle);
            }
        }

        /// <summary>
        /// Add a chart that displays the count of installs for each group
        /// </summary>
        /// <param name="allInstallsDS"></param>
        /// <param name="chartControl">chartControl</param>
        private void FillVersionChart(DataSet allInstallsDS, DevExpress.XtraCharts.ChartControl chartControl)
        {
            try
            {
                DevExpress.XtraCharts.Series versionSeries = new DevExpress.XtraCharts.Series(StringTable.GetString2(129326), DevExpress.XtraCharts.ViewType.Pie);
                versionSeries.ShowInLegend = true;
                versionSeries.SeriesPointsSorting = SortingMode.Descending;
                versionSeries.SeriesPointsSortingKey = SeriesPointKey.Value_1;

                var chardData = allInstallsDS.Tables[0];
                // Rows are grouped by the software version. Null keys form their own group.
                var chartEnumerable = from r in chardData.AsEnumerable()
                                      group r by r.Field<string>(QlmAnalytics.column_name_version) into countryChartGroup
                                      orderby countryChartGroup.Key ascending
                                      select new
                                      {
                                          Item1 = countryChartGroup.Key,
                                          Item2 = countryChartGroup.Count()
                                      };

                foreach (var ce in chartEnumerable)
                {
                    var sp = new SeriesPoint(ce.Item1, new double[] { ce.Item2 });

                    if (!MergeMatchingPoint(versionSeries, sp))
                    {
                        versionSeries.Points.Add(sp);
                    }
                }

                ApplySeriesSettings(chartControl, StringTable.GetString2(129288));
                chartControl.Series.Clear();
                chartControl.Series.Add(versionSeries);
                ConfigureSeries(chartControl, versionSeries, StringTable.GetString2(129326), StringTable.GetString2(129287), StringTable.GetString2(128604), StringTable.GetString2(69284), true);
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, Properties.Resources.DashboardFrmId, 61, Properties.Resources.DashboardFrmTitle);
            }
        }

        /// <summary>
        /// Add the values of a point to the point of the series with the same argument
        /// </summary>
        /// <param name="series"></param>
        /// <param name="point"></param>
        /// <returns>true if the series already held a point with that argument</returns>
        private bool MergeMatchingPoint(DevExpress.XtraCharts.Series series, SeriesPoint point)
        {
            bool found = false;
            foreach (SeriesPoint existing in series.Points)
            {
                // Arguments are compared ignoring case, so two points whose names differ only in
                // letter case are merged into one slice.
                if (string.Compare(existing.Argument, point.Argument, true) == 0)
                {
                    // A point with no values is still reported as found, so the caller drops the
                    // new point without adding anything to it.
                    if (existing.Values.Length != 0)
                    {
                        try
                        {
                            existing.Values[0] = existing.Values[0] + point.Values[0];
                            if (existing.Values.Length > 1)
                            {
                                // This assumes the incoming point has at least as many values as
                                // the existing one. An index error here is swallowed, and by then
                                // the first value has already been summed.
                                existing.Values[1] = existing.Values[1] + point.Values[1];
                            }
                        }
                        catch
                        {
                        }
                    }
                    found = true;
                    break;
                }
            }
            return found;
        }
    }
}
