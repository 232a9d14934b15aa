/*
 * Builds the DevExpress charts and short text outputs for the analytics form. BuildInstallChart,
 * AddTrialSeries and AddInstallTrendSeries each set up the axes with ConfigureDiagram and set
 * titles with SetChartTitles. They then bind data in one of three ways: through a filtered
 * DataView, through BindSeries with a DataSet from QlmAnalytics, or by adding points directly.
 * BuildSummaryText writes _trialFilterSearchText, which ShowInfoDialog later shows in a read-only
 * modal dialog. Four methods log caught exceptions through TelroNex.m_evtLog, while
 * UpdateStatusBarTotal and ParseIntOrZero discard them silently.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using PelreBex;
using QlmLicenseLib;

namespace DrameTix
{
    public partial class AnalyticsFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Replaces the chart's series with two bar series that read the same filtered and sorted
        /// view of the first table, and differ only in their value column. Any exception, such as a
        /// dataset with no tables, is logged rather than thrown.
        /// </summary>
        void BuildInstallChart(DataSet allInstallsDS)
        {
            try
            {
                XYDiagram xdiag;
                Series series;
                Series seriesSecondary;
                string filterValue;
                ViewType viewType;
                DataView iv;

                // Returning here happens before the chart is touched, so a null dataset leaves the
                // previous series on screen.
                if (allInstallsDS == null) { return; }

                viewType = ViewType.Bar;

                //primary series
                series = new Series(StringTable.GetString2(65139), viewType);
                series.ShowInLegend = true;

                xdiag = ConfigureDiagram(chart, StringTable.GetString2(65079), StringTable.GetString2(65080), mediumFont, StringTable.GetString2(65056), StringTable.GetString2(62207));

                //secondary series
                seriesSecondary = new Series(StringTable.GetString2(65123), viewType);
                // Name is set after construction, so it replaces the name passed to the
                // constructor; the primary series gets its name only after it is added at the
                // lines below.
                seriesSecondary.Name = StringTable.GetString2(65174);
                seriesSecondary.ShowInLegend = true;

                // Clearing first means repeated calls swap the series instead of piling up extra
                // ones.
                chart.Series.Clear();
                chart.Series.Add(series);
                chart.Series.Add(seriesSecondary);
                series.LegendText = StringTable.GetString2(65116);
                series.Name = StringTable.GetString2(65080);

                // DefaultView is the table's shared view, so the RowFilter and Sort set here also
                // apply to anything else that reads the same DefaultView.
                iv = allInstallsDS.Tables[0].DefaultView;
                filterValue = BuildDateFilter(SelectedPeriod, StringTable.GetString2(65098), false, true);
                iv.RowFilter = filterValue;
                iv.Sort = StringTable.GetString2(65098);

                series.ArgumentDataMember = StringTable.GetString2(65133);
                series.ValueDataMembers.AddRange(new string[] { StringTable.GetString2(65116) });
                series.ValueScaleType = ScaleType.Numerical;

                // Manual scale mode with spacing 1.0 places X axis steps at fixed single-unit
                // intervals instead of letting the chart space them automatically.
                xdiag.AxisX.DateTimeScaleOptions.ScaleMode = ScaleMode.Manual;
                xdiag.AxisX.DateTimeScaleOptions.GridSpacing = 1.0;
                xdiag.AxisY.DateTimeScaleOptions.GridAlignment = DateTimeGridAlignment.Day;
                // Both series are bound to the same view instance, so a single filter and sort
                // drives both bars for each argument.
                series.DataSource = iv;

                seriesSecondary.ArgumentDataMember = StringTable.GetString2(65133);
                seriesSecondary.ValueDataMembers.AddRange(new string[] { StringTable.GetString2(65123) });
                seriesSecondary.ValueScaleType = ScaleType.Numerical;
                seriesSecondary.DataSource = iv;

                SetChartTitles(chart, StringTable.GetString2(62146), StringTable.GetString2(62116));
            }
            catch (Exception ex) { TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(61991), 85, StringTable.GetString2(62457)); }
        }

        /// <summary>
        /// Event handler that builds a modal dialog at runtime showing _trialFilterSearchText, or a
        /// fallback string when that text is null or empty. The using block disposes the form and
        /// its child controls once the dialog closes.
        /// </summary>
        private void ShowInfoDialog(object sender, EventArgs e)
        {
            MemoEdit tb;
            SimpleButton sButton;
            Size infoFormSize;

            using (XtraForm infoForm = new XtraForm())
            {
                infoForm.Text = StringTable.GetString2(62217);
                infoForm.StartPosition = FormStartPosition.CenterParent;
                infoForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                infoForm.MaximizeBox = false;
                infoForm.MinimizeBox = false;
                infoForm.ShowInTaskbar = false;
                infoForm.ClientSize = new Size(560, 200);
                // The 44-pixel bottom padding keeps the fill-docked memo above a strip reserved
                // for the button. With the 560x200 client area, the button sits at (460, 164) and
                // is 90x26, so it ends at 550 and 190: inside the strip that starts at 156, with a
                // 10-pixel margin.
                infoForm.Padding = new Padding(0, 0, 0, 44);

                tb = new MemoEdit();
                tb.Dock = DockStyle.Fill;
                tb.Properties.ReadOnly = true;
                tb.Properties.ScrollBars = ScrollBars.Vertical;
                tb.Text = string.IsNullOrEmpty(_trialFilterSearchText) ? StringTable.GetString2(61575) : _trialFilterSearchText;
                tb.ToolTip = "";

                sButton = new SimpleButton();
                sButton.Text = StringTable.GetString2(1613);
                sButton.Size = new Size(90, 26);
                infoFormSize = infoForm.ClientSize;
                sButton.Location = new Point(infoFormSize.Width - 100, infoFormSize.Height - 36);
                sButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                // Cancel closes the dialog when clicked, and making it both the Accept and Cancel
                // button lets Enter and Escape close it too.
                sButton.DialogResult = DialogResult.Cancel;

                tb.Size = new Size(infoFormSize.Width, infoFormSize.Height - 44);
                infoForm.Controls.Add(tb);
                infoForm.Controls.Add(sButton);
                infoForm.AcceptButton = sButton;
                infoForm.CancelButton = sButton;
                infoForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Produces the text that ShowInfoDialog displays, so it must run first for that dialog to
        /// be current. If anything throws, for example a null ProductFilter.EditValue or a grid
        /// source that is not a DataSet, the error is logged and the previous text stays.
        /// </summary>
        void BuildSummaryText()
        {
            int sInstalls = 0;
            string filterValue;
            string productName;
            string products;

            try
            {
                DataSet ds = (DataSet)pageGridControl.DataSource;
                // The count stays 0 when the grid has no DataSet or the DataSet has no tables.
                if (ds != null && ds.Tables.Count > 0) { sInstalls = ds.Tables[0].Rows.Count; }

                filterValue = BuildDateFilter(SelectedPeriod, StringTable.GetString2(2020), false, true);
                // Despite its name, productName holds the selected period's name, and is empty
                // when no period is selected.
                productName = (SelectedPeriod != null) ? SelectedPeriod.name : String.Empty;
                products = ProductFilter.EditValue.ToString();

                _trialFilterSearchText = $"{StringTable.GetString2(1969)}{products}{StringTable.GetString2(1953)}{productName}{StringTable.GetString2(7514)}{filterValue}{StringTable.GetString2(7481)}{sInstalls}";
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(7477), 125, StringTable.GetString2(7442));
            }
        }

        /// <summary>
        /// Writes a status bar caption from the trial period name, the detail grid's row count and
        /// the form title. A null source returns without changes. Any exception, including a
        /// non-DataTable source or a null SelectedTrialPeriod, is swallowed and the caption keeps
        /// its old value.
        /// </summary>
        void UpdateStatusBarTotal()
        {
            string sFormText = null;

            try
            {
                DataTable dt = (DataTable)detailGrid.DataSource;
                if (dt == null) { return; }

                sFormText = this.Text;
                statusBarItems.statusBarStaticTotal.Caption = string.Format(StringTable.GetString2(6757), SelectedTrialPeriod.name, dt.Rows.Count, sFormText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fetches per-day install data and binds it to the given series. The error message is not
        /// used, and a null DataSet leaves the series untouched. There is no catch here, so
        /// exceptions reach the caller.
        /// </summary>
        void FillSeriesFromAnalytics(QlmAnalytics analytics, ChartControl chartControl, string trialFilter, Series series, string dateField, string numField)
        {
            string errorMessage = null;
            DataSet ds = analytics.GetInstallsByDay(trialFilter, dateField, out errorMessage);
            if (ds != null)
            {
                BindSeries(chartControl, series, StringTable.GetString2(7121), numField, ds);
            }
        }

        /// <summary>
        /// Applies the axis settings shared by all the charts and returns the diagram. It returns
        /// null without changing anything when the chart's diagram is not an XYDiagram.
        /// </summary>
        XYDiagram ConfigureDiagram(ChartControl chartControl, string xTitle, string yTitle, Font font, string xFormat, string yFormat)
        {
            XYDiagram xdiag = chartControl.Diagram as XYDiagram;
            if (xdiag != null)
            {
                // A fixed Y spacing of 1.0 with AutoGrid off puts a step at every whole unit, so
                // an axis running 0 to 50 gets 51 steps no matter how large the range is.
                xdiag.AxisY.NumericScaleOptions.GridSpacing = 1.0;
                xdiag.AxisY.NumericScaleOptions.AutoGrid = false;
                xdiag.EnableAxisXScrolling = true;
                xdiag.EnableAxisXZooming = true;

                //X axis
                xdiag.AxisX.GridLines.Visible = false;
                xdiag.AxisX.Title.Font = font;
                // An empty format leaves the existing label pattern in place rather than clearing
                // it.
                if (!string.IsNullOrEmpty(xFormat))
                {
                    xdiag.AxisX.Label.TextPattern = xFormat;
                }
                xdiag.AxisX.Title.Visibility = DefaultBoolean.True;
                xdiag.AxisX.Title.Text = xTitle;
                xdiag.AxisX.Title.Alignment = StringAlignment.Center;
                xdiag.AxisX.Title.EnableAntialiasing = DefaultBoolean.True;

                //Y axis
                xdiag.AxisY.GridLines.Visible = false;
                xdiag.AxisY.Title.Font = font;
                if (!string.IsNullOrEmpty(yFormat))
                {
                    xdiag.AxisY.Label.TextPattern = yFormat;
                }
                xdiag.AxisY.Title.Visibility = DefaultBoolean.True;
                xdiag.AxisY.Title.Text = yTitle;
                xdiag.AxisY.Title.Alignment = StringAlignment.Center;
                xdiag.AxisY.Title.EnableAntialiasing = DefaultBoolean.True;
            }
            return xdiag;
        }

        /// <summary>
        /// Shows value labels, turns off the crosshair, and sorts points from largest to smallest
        /// first value. It also sets the chart titles.
        /// </summary>
        void ConfigureSeries(ChartControl chartControl, Series series, string title1, string title2, string textPattern, string legendPattern, bool showInLegend)
        {
            series.Label.TextPattern = textPattern;
            series.ShowInLegend = showInLegend;
            series.LabelsVisibility = DefaultBoolean.True;
            series.CrosshairEnabled = DefaultBoolean.False;
            series.CrosshairLabelVisibility = DefaultBoolean.False;
            series.LegendTextPattern = legendPattern;
            series.SeriesPointsSorting = SortingMode.Descending;
            series.SeriesPointsSortingKey = SeriesPointKey.Value_1;
            SetChartTitles(chartControl, title1, title2);
        }

        /// <summary>
        /// Reuses the chart's first series instead of creating one, so the chart must already hold
        /// at least one series; otherwise the indexer throws and the error is logged.
        /// </summary>
        void AddTrialSeries(QlmAnalytics analytics, ChartControl chartControl, string trialFilter, string seriesPrefix)
        {
            string errorMessage = null;
            string filterValue;
            string argField;
            string numField;
            Series series;
            DataSet ds;

            try
            {
                ConfigureDiagram(chartControl, StringTable.GetString2(6206), StringTable.GetString2(6147), mediumFont, StringTable.GetString2(6647), StringTable.GetString2(6638));

                filterValue = trialFilter;
                argField = StringTable.GetString2(6622);
                numField = StringTable.GetString2(6629);

                series = chartControl.Series[0];
                // The legend text is the prefix, a separator and the value column name, although
                // the series is hidden from the legend just below.
                series.LegendText = string.Concat(seriesPrefix, StringTable.GetString2(6604), numField);
                series.Name = StringTable.GetString2(6147);
                series.ShowInLegend = false;

                // The error message is not used, and a null DataSet keeps whatever the series was
                // bound to before.
                ds = analytics.GetUsersPerDay(filterValue, argField, out errorMessage);
                if (ds != null)
                {
                    BindSeries(chartControl, series, StringTable.GetString2(6622), numField, ds);
                }

                SetChartTitles(chartControl, StringTable.GetString2(6606), StringTable.GetString2(6577));
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(12224), 80, StringTable.GetString2(12116));
            }
        }

        /// <summary>
        /// Builds one bar series by computing points in memory rather than by data binding. It
        /// groups the first table's rows by the key from DelegateCache.Instance.GetDate and reduces
        /// each group with AverageUsageByDay to one date/value point. The chart's old series are
        /// replaced only after every point is built, so a failure during grouping keeps them,
        /// although the axes and titles have already changed.
        /// </summary>
        void AddInstallTrendSeries(DataSet allInstallsDS, ChartControl chartControl, string filter, string seriesPrefix)
        {
            Series series;

            try
            {
                ConfigureDiagram(chartControl, StringTable.GetString2(10075), StringTable.GetString2(16334), mediumFont, StringTable.GetString2(16279), StringTable.GetString2(16209));

                SetChartTitles(chartControl, StringTable.GetString2(16163), StringTable.GetString2(14944));

                series = new Series(StringTable.GetString2(16213), ViewType.Bar);
                series.LegendText = seriesPrefix + StringTable.GetString2(16169);
                series.Name = StringTable.GetString2(16334);
                series.ShowInLegend = false;
                series.ArgumentDataMember = StringTable.GetString2(16195);
                // A DateTime argument scale matches the DateTime values that come from pair.Date.
                series.ArgumentScaleType = ScaleType.DateTime;

                //average usage per day
                var rows = allInstallsDS.Tables[0].AsEnumerable();
                foreach (DateValuePair<DateTime, double> pair in rows.GroupBy(DelegateCache.Instance.GetDate).Select(AverageUsageByDay))
                {
                    series.Points.Add(new SeriesPoint(pair.Date, new double[] { pair.Value }));
                }

                chartControl.Series.Clear();
                chartControl.Series.Add(series);
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(12733), 30, StringTable.GetString2(12688));
            }
        }

        /// <summary>
        /// Returns 0 for null, empty, non-numeric or out-of-range input. For example, "42" gives
        /// 42, "abc" gives 0, and "3000000000" overflows int and also gives 0.
        /// </summary>
        int ParseIntOrZero(string s)
        {
            int result = 0;
            try
            {
                if (!string.IsNullOrEmpty(s))
                {
                    result = int.Parse(s);
                }
            }
            catch
            {
            }
            return result;
        }
    }
}
