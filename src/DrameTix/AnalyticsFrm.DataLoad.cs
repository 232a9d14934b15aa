/*
 * Loads analytics data into the form's charts and grids. Each public loader returns early in
 * design mode and builds a fresh QlmAnalytics from CreateLicense. It turns SelectedPeriod into a
 * query filter with BuildDateFilter, which can append the ProductFilter selection through
 * BuildSelectedFilter, then fills chart series or binds a grid. The loaders write exceptions to
 * the event log instead of rethrowing them. The analytics field is replaced on every load, and
 * LoadGridData also keeps its result in ReportDataSet and a row count in m_rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PelreBex;
using QlmControls;
using QlmLicenseLib;
using QlmServerUtils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace DrameTix
{
    public partial class AnalyticsFrm : DevExpress.XtraEditors.XtraForm
    {
        #region Methods
        /// <summary>
        /// Builds the WHERE-style date condition for the chosen period on dateField, optionally
        /// followed by the product clause. The result is empty when the period is All and no
        /// product clause is added, and callers test for that empty string.
        /// </summary>
        private string BuildDateFilter(SearchItem ofrm, string dateField, bool useDataViewDateFormat, bool includeLicenseModel)
        {
            QlmServerUtils.IsQueriesMgr obj;
            obj = new QlmServerUtils.IsQueriesMgr();
            string sFilter = string.Empty;
            // Starts from the profile's database engine and date format, so the same period yields
            // SQL text matching the configured engine.
            obj.InitializeSqlSettings(ServiceProfile.DbEngine, ServiceProfile.SQLSettings.sqlDateTimeFormat);

            if (useDataViewDateFormat)
            {
                // Replaces the profile format with a fixed quoted yyyy-MM-dd pattern. The flag is
                // also passed to every ExpressionDate call below, so both the template and the
                // helper know which form is wanted.
                obj.sqlSettings.sqlDateTimeFormat = " '{0:yyyy-MM-dd}'";
            }

            switch (ofrm.SearchKind)
            {
                case SearchItem.SearchKindType.Today:
                    // Compares the field with today's date, formatted as a culture-dependent short
                    // date string.
                    sFilter = obj.Expression(StringTable.GetString2(48629), dateField, StringTable.GetString2(47554), DateTime.Now.ToString("d"));
                    break;
                case SearchItem.SearchKindType.Custom:
                    // Custom range gives two conditions joined by AND: one against StartDate and
                    // one against EndDate, each with its own operator from the string table.
                    sFilter = obj.ExpressionDate(StringTable.GetString2(48629), dateField, StringTable.GetString2(47496), StartDate.ToString("d"), true, useDataViewDateFormat) + " AND " +
                              obj.ExpressionDate(StringTable.GetString2(48629), dateField, StringTable.GetString2(47489), EndDate.ToString("d"), true, useDataViewDateFormat);
                    break;
                case SearchItem.SearchKindType.All:
                    // No date restriction at all; with includeLicenseModel the result can still be
                    // just the product clause.
                    sFilter = string.Empty;
                    break;
                default:
                    {
                        // Other kinds count DaysFilter whole days back from DateTime.Today, which
                        // is midnight. For example, DaysFilter 30 gives the date thirty days
                        // before today at midnight.
                        System.TimeSpan ts = new System.TimeSpan(ofrm.DaysFilter, 0, 0, 0);
                        // For these two operators a single bound is enough. Any other operator
                        // also gets a second condition against today, so the range is closed at
                        // the current date.
                        if (ofrm.SqlOperator.Equals(StringTable.GetString2(47479)) || ofrm.SqlOperator.Equals(StringTable.GetString2(47496)))
                        {
                            sFilter = obj.ExpressionDate(StringTable.GetString2(48629), dateField, ofrm.SqlOperator, (DateTime.Today.Subtract(ts)).ToString("d"), true, useDataViewDateFormat);
                        }
                        else
                        {
                            sFilter = obj.ExpressionDate(StringTable.GetString2(48629), dateField, ofrm.SqlOperator, (DateTime.Today.Subtract(ts)).ToString("d"), true, useDataViewDateFormat)
                               + " AND " + obj.ExpressionDate(StringTable.GetString2(48629), dateField, StringTable.GetString2(47496), DateTime.Today.ToString("d"), true, useDataViewDateFormat);
                        }
                        break;
                    }
            }

            // Appends the product selection only when asked. BuildSelectedFilter returns the date
            // filter unchanged when every product is checked.
            if (includeLicenseModel)
            {
                return BuildSelectedFilter(sFilter);
            }
            else
            {
                return sFilter;
            }
        }

        /// <summary>
        /// Fills UsageChart with two series and lastAccessChart with one, all from the same
        /// analytics object and selected period.
        /// </summary>
        public void LoadInstalledSystems()
        {
            if (DesignMode)
            {
                return;
            }

            try
            {
                analytics = new QlmAnalytics(CreateLicense());

                string arg_Between;
                arg_Between = BuildDateFilter(SelectedPeriod, StringTable.GetString2(51303), false, true);

                ConfigureDiagram(UsageChart, StringTable.GetString2(50101), StringTable.GetString2(50061), mediumFont, "", "");
                SetChartTitles(UsageChart, StringTable.GetString2(45114), StringTable.GetString2(45058));

                DevExpress.XtraCharts.Series instLineTypeSeries;
                // The first series comes from the chart itself and is renamed, not created, so the
                // chart must already hold at least one series.
                instLineTypeSeries = this.UsageChart.Series[0];
                instLineTypeSeries.Name = StringTable.GetString2(45397);
                instLineTypeSeries.LegendText = StringTable.GetString2(45397);

                FillSeriesFromAnalytics(analytics, UsageChart,
                    arg_Between, instLineTypeSeries, StringTable.GetString2(51303), StringTable.GetString2(49988));

                string arg_Model = string.Empty;
                // Picks the model clause by a case-insensitive match on the database engine name,
                // so the clause syntax follows the configured engine.
                if (string.Compare(ServiceProfile.DbEngine, StringTable.GetString2(49343), true) == 0)
                {
                    arg_Model = StringTable.GetString2(49179);
                }
                else
                {
                    arg_Model = StringTable.GetString2(49620);
                }
                // When the date filter is empty, the model clause stands alone. Otherwise it is
                // joined with the string-table connector, so no dangling connector is produced.
                if (string.IsNullOrEmpty(arg_Between))
                {
                    arg_Between = arg_Model;
                }
                else
                {
                    arg_Between = arg_Between + StringTable.GetString2(49568) + arg_Model;
                }

                DevExpress.XtraCharts.Series activationLineTypeSeries = null;
                // Reuses the second series on reload and creates a stacked-bar series only the
                // first time, so repeated loads do not keep adding series.
                if (this.UsageChart.Series.Count > 1)
                {
                    activationLineTypeSeries = this.UsageChart.Series[1];
                }
                else
                {
                    activationLineTypeSeries = new DevExpress.XtraCharts.Series(StringTable.GetString2(57245), DevExpress.XtraCharts.ViewType.StackedBar);
                    activationLineTypeSeries.LegendText = StringTable.GetString2(57245);
                    this.UsageChart.Series.Add(activationLineTypeSeries);
                }

                FillSeriesFromAnalytics(analytics, UsageChart,
                    arg_Between, activationLineTypeSeries, StringTable.GetString2(57120), StringTable.GetString2(57118));

                DevExpress.XtraCharts.Series instLicenseModelSeries;
                instLicenseModelSeries = this.lastAccessChart.Series[0];
                instLicenseModelSeries.Name = StringTable.GetString2(50061);
                instLicenseModelSeries.LegendText = StringTable.GetString2(50061);
                instLicenseModelSeries.ShowInLegend = false;

                // Drops the series at index 1 if present, so this chart shows only the renamed
                // first series.
                if (this.lastAccessChart.Series.Count > 1)
                {
                    this.lastAccessChart.Series.RemoveAt(1);
                }

                ConfigureDiagram(lastAccessChart, StringTable.GetString2(54511), StringTable.GetString2(50061), mediumFont, "", "");
                SetChartTitles(lastAccessChart, StringTable.GetString2(54474), StringTable.GetString2(54440));

                // Rebuilt because arg_Between now carries the model clause, which must not reach
                // this chart's query.
                arg_Between = BuildDateFilter(SelectedPeriod, StringTable.GetString2(51303), false, true);

                FillSeriesFromAnalytics(analytics, lastAccessChart,
                    arg_Between, instLicenseModelSeries, StringTable.GetString2(54367), StringTable.GetString2(49988));
            }
            catch (Exception e)
            {
                TelroNex.m_evtLog.WriteException(e, "LoadInstalledSystemsError", 5, "LoadInstalledSystemsError");
            }
        }

        /// <summary>
        /// A null dataset ends the call before any query is made.
        /// </summary>
        public void LoadUsageData(DataSet allInstallsDS)
        {
            if (DesignMode || allInstallsDS == null)
            {
                return;
            }

            try
            {
                analytics = new QlmAnalytics(CreateLicense());

                string filter;
                // Filters on a different date field from the one LoadInstalledSystems uses, with
                // the profile date format and the product clause.
                filter = BuildDateFilter(SelectedPeriod, StringTable.GetString2(61189), false, true);

                AddTrialSeries(analytics, BreakdownChart,
                    filter, StringTable.GetString2(61226));

                // Uses the caller's dataset rather than a new query; only the filter string is
                // shared with the trial series above.
                AddInstallTrendSeries(allInstallsDS, productChart, filter, StringTable.GetString2(61226));
            }
            catch (Exception e)
            {
                TelroNex.m_evtLog.WriteException(e, "LoadUsageDataError", 5, "LoadUsageDataError");
            }
        }

        /// <summary>
        /// Returns filter with a product clause appended for the checked ProductFilter items. On
        /// any exception it returns whatever resultFilter held at that point, which is normally the
        /// date filter unchanged.
        /// </summary>
        private string BuildSelectedFilter(string filter)
        {
            string resultFilter = filter;
            string resultFilterForTooltips = string.Empty;
            try
            {
                // A list with no items also matches here, because zero checked equals zero items.
                if (ProductFilter.Properties.Items.GetCheckedValues().Count == ProductFilter.Properties.Items.Count)
                {
                    // Means all the items are checked
                    return filter;
                }
                else
                {
                    // EditValue holds the checked values as a semicolon-separated string. A null
                    // EditValue throws here and ends in the catch below.
                    string checkedItems = ProductFilter.EditValue.ToString();
                    if (!string.IsNullOrEmpty(checkedItems))
                    {
                        // Empty entries are dropped, so "A;B;" yields two ids, and each id is
                        // trimmed before use.
                        var astrBusiness = checkedItems.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        bool bFirst = true;
                        for (int i = 0; i < astrBusiness.Length; i++)
                        {
                            string customFieldId = astrBusiness[i].Trim();
                            // The first id is preceded by the opening text and each later id by
                            // the separator, so the list reads opener, id, separator, id.
                            if (bFirst == false)
                            {
                                resultFilterForTooltips = resultFilterForTooltips + StringTable.GetString2(59804);
                            }
                            else
                            {
                                resultFilterForTooltips = resultFilterForTooltips + StringTable.GetString2(59614);
                                bFirst = false;
                            }
                            // One id, matched case-insensitively, is formatted with its own
                            // template; every other id uses the general template.
                            if (string.Compare(customFieldId, StringTable.GetString2(59793), true) == 0)
                            {
                                resultFilterForTooltips += string.Format(StringTable.GetString2(59756), customFieldId.Trim());
                            }
                            else
                            {
                                resultFilterForTooltips += string.Format(StringTable.GetString2(59041), customFieldId.Trim());
                            }
                        }

                        if (!string.IsNullOrEmpty(resultFilterForTooltips))
                        {
                            // Closes the clause, then joins it to the date filter with a connector
                            // only when a date filter exists. This keeps a bare product clause
                            // valid for the All period.
                            resultFilterForTooltips += StringTable.GetString2(59012);
                            if (!string.IsNullOrEmpty(resultFilter))
                            {
                                resultFilter += StringTable.GetString2(59278);
                            }
                            resultFilter += resultFilterForTooltips;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return resultFilter;
        }

        /// <summary>
        /// Queries the installs for the selected period, adds a derived column, binds the result to
        /// pageGridControl, and returns ReportDataSet.
        /// </summary>
        public DataSet LoadGridData()
        {
            if (DesignMode)
            {
                return null;
            }

            try
            {
                analytics = new QlmAnalytics(CreateLicense());

                string filter;
                // The grid query uses the fixed yyyy-MM-dd date format.
                filter = BuildDateFilter(SelectedPeriod, StringTable.GetString2(58485), true, true);

                string strFootNote;
                ReportDataSet = analytics.GetInstalls(filter, out strFootNote);

                if (ReportDataSet != null)
                {
                    try
                    {
                        // A second query with the profile date format supplies the row count. If
                        // it fails, the error is ignored and m_rows keeps its previous value.
                        string countFilter = BuildDateFilter(SelectedPeriod, StringTable.GetString2(58485), false, true);
                        m_rows = analytics.GetInstalls(countFilter, out strFootNote).Tables[0].Rows.Count;
                    }
                    catch
                    {
                    }

                    firstColumn.Caption = editionTitle;
                    secondColumn.Caption = endDateText;
                    thirdColumn.Caption = startDateText;

                    string columnValue = string.Empty;
                    // New string column whose default is empty, so rows that FillColumnValues does
                    // not set still read as empty rather than DBNull.
                    DataColumn column = new DataColumn(StringTable.GetString2(58433), columnValue.GetType());
                    column.DefaultValue = string.Empty;
                    ReportDataSet.Tables[0].Columns.Add(column);

                    string columnResult = string.Empty;
                    // Fills the new column in every row from three source columns named in the
                    // string table; columnResult is passed by ref as the method's signature needs.
                    AnalyticsFrmUtils.FillColumnValues(null, ReportDataSet.Tables[0], StringTable.GetString2(58433),
                        StringTable.GetString2(58872), StringTable.GetString2(58866), StringTable.GetString2(58790), ref columnResult);

                    BindGrid(ReportDataSet, filter);
                    PageGrid.OptionsSelection.EnableAppearanceFocusedRow = true;
                    PageGrid.OptionsSelection.EnableAppearanceFocusedCell = true;
                }
            }
            catch (Exception e)
            {
                TelroNex.m_evtLog.WriteException(e, "LoadGridDataError", 35, "LoadGridDataError");
            }

            // Returns the field, so after a failed query the caller may get the data set from an
            // earlier load.
            return ReportDataSet;
        }

        public void LoadActiveTrials()
        {
            if (DesignMode)
            {
                return;
            }

            try
            {
                analytics = new QlmAnalytics(CreateLicense());

                DataSet _active_trialsDS = null;

                string filter;
                // The active-trials query also uses the fixed date format and the product clause.
                filter = BuildDateFilter(SelectedPeriod, StringTable.GetString2(57632), true, true);

                string strFootNote;
                _active_trialsDS = analytics.GetInstalls(filter, out strFootNote);

                // Active Trials Grid
                usageGrid.DataSource = _active_trialsDS?.Tables[0];
            }
            catch (Exception e)
            {
                TelroNex.m_evtLog.WriteException(e, "LoadActiveTrialsError", 40, "LoadActiveTrialsError");
            }
        }

        /// <summary>
        /// Writes the data set as XML into memory and decodes the bytes as UTF-8, which matches
        /// StreamWriter's default encoding.
        /// </summary>
        private string SerializeDataSet(DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (TextWriter writer = new StreamWriter(ms))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(DataSet));
                    serializer.Serialize(writer, ds);
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Binds by setting DataMember before DataSource, then forces the grid to reread the data.
        /// The filter argument plays no part in the binding.
        /// </summary>
        private void BindGrid(DataSet allInstallsDS, string filter)
        {
            pageGridControl.DataMember = StringTable.GetString2(65222);
            pageGridControl.DataSource = allInstallsDS;
            pageGridControl.RefreshDataSource();
        }

        /// <summary>
        /// On the first call for a chart, adds a bold top title and a bottom subtitle that wraps to
        /// at most two lines.
        /// </summary>
        private void SetChartTitles(DevExpress.XtraCharts.ChartControl chart, string title1, string title2)
        {
            // Later calls only replace the first title's text. For example, a second call with new
            // title1 and title2 changes the heading, while the subtitle keeps its first text.
            if (chart.Titles.Count == 0)
            {
                DevExpress.XtraCharts.ChartTitle chartTitle1 = new ChartTitle();
                DevExpress.XtraCharts.ChartTitle chartTitle2 = new ChartTitle();
                chartTitle1.Text = title1;
                chartTitle2.Text = title2;
                chartTitle2.WordWrap = true;
                chartTitle2.MaxLineCount = 2;
                chartTitle1.Alignment = StringAlignment.Center;
                chartTitle2.Alignment = StringAlignment.Center;
                chartTitle1.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Top;
                chartTitle2.Dock = DevExpress.XtraCharts.ChartTitleDockStyle.Bottom;
                chartTitle1.Font = largeBoldFont;
                chartTitle1.Indent = 10;
                chartTitle2.Font = smallFont;

                chart.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle1, chartTitle2 });
            }
            else
            {
                // reset title
                chart.Titles[0].Text = title1;
            }
        }
        #endregion
    }
}
