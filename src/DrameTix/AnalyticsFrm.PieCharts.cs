using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Resources;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;
using DevExpress.XtraEditors.Repository;
using System.Text.Json;
using QlmLicenseLib;

using PelreBex;
using QlmControls;
using DevExpress.XtraCharts;
using Qlmsvc;

namespace DrameTix
{
    public partial class AnalyticsFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Draws a pie of row counts for each distinct value of customDataField in the first table,
        /// titled with chartTitle.
        /// </summary>
        private void BindChartSeries(DataSet allInstallsDS, ChartControl chart, string customDataField, string chartTitle)
        {
            try
            {
                Series ser = new Series(customDataField, ViewType.Pie);
                ser.ShowInLegend = true;
                // Sorting by the first value orders the slices by count, largest first, whatever
                // order the groups arrive in.
                ser.SeriesPointsSorting = SortingMode.Descending;
                ser.SeriesPointsSortingKey = SeriesPointKey.Value_1;
                DataTable newDataTable1 = allInstallsDS.Tables[0];

                // Field<string> throws when the column is not a string column, and the catch below
                // then logs the error and leaves the chart as it was; rows with a null value form
                // their own group.
                var resultSet = from DataRow r in newDataTable1.AsEnumerable()
                                group r by r.Field<string>(customDataField) into g
                                orderby g.Key
                                select new { DataGroupName = g.Key, Value = g.Count() };
                foreach (var p in resultSet)
                {
                    SeriesPoint point = new SeriesPoint(p.DataGroupName, p.Value);
                    // A point is added here only when MergeMatchingPoint returns false, so
                    // every point it handles is left out by this loop.
                    if (!MergeMatchingPoint(ser, point))
                        ser.Points.Add(point);
                }

                ApplySeriesSettings(chart, "Pie Chart");
                // The old series is cleared before the new one is added, so rebuilding shows only
                // the current data and never stacks series on the chart.
                chart.Series.Clear();
                chart.Series.Add(ser);
                ConfigureSeries(chart, ser, chartTitle, chartTitle + " (GroupBy)", "Group", "Count", true);
            }
            catch (System.Exception ex)
            {
                // Errors are only written to the event log when a log exists, so failures
                // otherwise pass silently and the chart keeps its previous content.
                if (TelroNex.m_evtLog != null) TelroNex.m_evtLog.WriteError(ex.Message + "\n" + ex.StackTrace, 61, string.Empty);
            }
        }

        /// <summary>
        /// Returns one row per distinct value of the group column plus an int Count column; an
        /// empty source table gives an empty result with just those two columns.
        /// </summary>
        public DataTable GroupBy(string i_sGroupByColumn, string i_sAggregateColumn, DataTable i_dSourceTable)
        {
            DataView dv = new DataView(i_dSourceTable);
            //getting distinct values for group column
            DataTable dtGroup = dv.ToTable(true, new string[] { i_sGroupByColumn });
            //adding column for the row count
            dtGroup.Columns.Add("Count", typeof(int));
            //looping thru distinct values for the group, counting
            foreach (DataRow dr in dtGroup.Rows)
            {
                object? sGroupByColumn = dr[i_sGroupByColumn];
                // Doubling each single quote keeps a value such as O'Brien from ending the string
                // literal in the filter expression; a null cell is matched with IS NULL so its
                // group counts the rows holding null.
                string? sGroupValue = sGroupByColumn?.ToString()?.Replace("'", "''");
                string sGroupFilter = (sGroupByColumn == null || sGroupByColumn is DBNull)
                    ? i_sGroupByColumn + " IS NULL"
                    : i_sGroupByColumn + " = '" + sGroupValue + "'";
                // Compute with Count(column) counts only rows where the aggregate column is not
                // null, so a group can report fewer rows than it holds; a column name with spaces
                // or other special characters needs brackets in both expressions to parse.
                dr["Count"] = i_dSourceTable.Compute("Count(" + i_sAggregateColumn + ")", sGroupFilter);
            }
            //returning grouped/counted result
            return dtGroup;
        }

#if CREATION_TYPE_CHART
        // Nothing calls this, and the creation-type values it counts (IsConst.QlmConst) are not in the code: left out of the build.
        /// <summary>
        /// Counts all rows, trial rows and demo rows of the first table with one view, changing its
        /// filter in turn.
        /// </summary>
        private void BuildTrialsChart(DataSet allInstallsDS)
        {
            try
            {
                DataView dv = new DataView(allInstallsDS.Tables[0]);
                // Clears any existing filter so the first count is every row in the table.
                dv.RowFilter = null;
                int lValCount = dv.Count;
                dv.RowFilter = "CreationType = '" + IsConst.QlmConst.CREATION_TYPE_TRIAL + "'";
                int lTrialCount = dv.Count;
                dv.RowFilter = "CreationType = '" + IsConst.QlmConst.CREATION_TYPE_DEMO + "'";
                int lDemoCount = dv.Count;

                Series series = new Series("Trial & Purchase", ViewType.Doughnut);
                series.ShowInLegend = true;
                series.Points.AddRange(new SeriesPoint[] { new SeriesPoint("Trial", lTrialCount),
                                                               new SeriesPoint("Demo", lDemoCount),
                                                               new SeriesPoint("Purchase", lValCount - lTrialCount - lDemoCount)});
                ApplySeriesSettings(chartTrialsByDays, "Major Version Doughnut");
                chartTrialsByDays.Series.Clear();
                chartTrialsByDays.Series.Add(series);
                ConfigureSeries(chartTrialsByDays, series, "Trial / Commercial (Doughnut chart)", "(Count Creation Types)", "Creation Type", "Count", true);
            }
            catch (System.Exception ex)
            {
                if (TelroNex.m_evtLog != null) TelroNex.m_evtLog.WriteError(ex.Message + "\n" + ex.StackTrace, 55, string.Empty);
            }
        }

#endif
        /// <summary>
        /// Draws a doughnut of install counts per license model, ordered by model name before
        /// sorting is applied.
        /// </summary>
        private void BuildInstallsChart(DataSet allInstallsDS)
        {
            try
            {
                Series series = new Series("License Models", ViewType.Doughnut);
                series.ShowInLegend = true;
                series.CrosshairLabelPattern = "{A}: {V}";
                var resultSet = from DataRow r in allInstallsDS.Tables[0].AsEnumerable()
                                group r by r.Field<string>("LicenseModel") into g
                                orderby g.Key
                                select new { g.Key, Count = g.Count() };
                foreach (var p in resultSet)
                {
                    SeriesPoint s = new SeriesPoint(p.Key, p.Count);
                    if (!MergeMatchingPoint(series, s))
                        series.Points.Add(s);
                }

                ApplySeriesSettings(InstallsChart, "License Model Pie Chart");
                InstallsChart.Series.Clear();
                InstallsChart.Series.Add(series);
                ConfigureSeries(InstallsChart, series, "License Models", "(GroupBy LicenseModel)", "License Model", "Count", true);
            }
            catch (System.Exception ex)
            {
                if (TelroNex.m_evtLog != null) TelroNex.m_evtLog.WriteError(ex.Message + "\n" + ex.StackTrace, 70, string.Empty);
            }
        }

        /// <summary>
        /// Draws a doughnut of install counts per HeardAbout answer.
        /// </summary>
        private void BuildActivationsChart(DataSet allInstallsDS)
        {
            try
            {
                Series series = new Series("Users", ViewType.Doughnut);
                series.ShowInLegend = true;
                var resultSet = from DataRow r in allInstallsDS.Tables[0].AsEnumerable()
                                group r by r.Field<string>("HeardAbout") into g
                                orderby g.Key
                                select new { g.Key, Count = g.Count() };
                foreach (var p in resultSet)
                {
                    SeriesPoint s = new SeriesPoint(p.Key, p.Count);
                    if (!MergeMatchingPoint(series, s))
                        series.Points.Add(s);
                }

                ApplySeriesSettings(chartOrderRegions, "Heard About Pie Chart");
                chartOrderRegions.Series.Clear();
                chartOrderRegions.Series.Add(series);
                ConfigureSeries(chartOrderRegions, series, "How did you hear about us? (Bar chart)", "(GroupBy HeardAbout)", "Source", "Count", true);
            }
            catch (System.Exception ex)
            {
                if (TelroNex.m_evtLog != null) TelroNex.m_evtLog.WriteError(ex.Message + "\n" + ex.StackTrace, 50, string.Empty);
            }
        }

        private void BuildLicensesChart(DataSet allInstallsDS)
        {
            try
            {
                Series series = new Series("Versions", ViewType.Doughnut);
                series.ShowInLegend = true;
                // Grouping by major and minor together keeps, for example, 2.1 and 12.1 apart;
                // there is no orderby, so points follow the order each pair first appears.
                var resultSet = from DataRow r in allInstallsDS.Tables[0].AsEnumerable()
                                group r by new { Major = r.Field<string>("VersionMajor"), Minor = r.Field<string>("VersionMinor") } into g
                                select new { g.Key.Major, g.Key.Minor, Count = g.Count() };
                foreach (var p in resultSet)
                {
                    // A null part prints as empty text, giving a label such as "3." for a missing
                    // minor.
                    SeriesPoint s = new SeriesPoint(p.Major + "." + p.Minor, p.Count);
                    if (!MergeMatchingPoint(series, s))
                        series.Points.Add(s);
                }
                ApplySeriesSettings(LicensesChart, "Version Major.Minor.Build Pie Chart");
                LicensesChart.Series.Clear();
                LicensesChart.Series.Add(series);
                ConfigureSeries(LicensesChart, series, "Full Version (Bar chart)", "(GroupBy VersionFull)", "Version", "Count", true);
            }
            catch (System.Exception ex)
            {
                if (TelroNex.m_evtLog != null) TelroNex.m_evtLog.WriteError(ex.Message + "\n" + ex.StackTrace, 76, string.Empty);
            }
        }

    }
}
