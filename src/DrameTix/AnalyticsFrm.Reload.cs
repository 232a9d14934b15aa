using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Charts.Native;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using PelreBex;
using QlmLicenseLib;

namespace DrameTix
{
    /// <summary>
    /// The steps ReloadData runs, made of the loaders the other pieces hold, and the chart helpers
    /// the link handlers call.
    /// </summary>
    public partial class AnalyticsFrm
    {
        /// <summary>Installs matching the grid's count filter (LoadGridData).</summary>
        int m_rows;

        /// <summary>Users counted at the funnel's first stage besides the installs (nothing in the console adds any).</summary>
        int m_AddAppsOnlineUsers;

        /// <summary>Folder of the layout snapshots SaveLayout writes.</summary>
        static string UndoFolder => Path.Combine(TelroNex.UserDir, "QuickLicenseMgr\\Undo");

        /// <summary>The filter handlers are detached while the reload sets the filter controls from code.</summary>
        void BeginReload()
        {
            DetachFilterHandlers();
            ProductFilter.EditValueChanged -= OnProductFilterChanged;
        }

        void EndReload()
        {
            ProductFilter.EditValueChanged += OnProductFilterChanged;
            AttachFilterHandlers();
        }

        /// <summary>The installs of the selected period and products, read from the server of the form's profile.</summary>
        DataSet GetData()
        {
            string errorMessage;
            analytics = new QlmAnalytics(CreateLicense());
            string filter = BuildDateFilter(SelectedPeriod, InstalledDate, false, true);
            DataSet data = analytics.GetInstalls(filter, out errorMessage);
            if (data == null && !string.IsNullOrEmpty(errorMessage))
            {
                TelroNex.m_evtLog.WriteError(errorMessage, 45, string.Empty);
            }
            return data;
        }

        void RefreshCharts()
        {
            LoadInstalledSystems();
        }

        /// <summary>The usage charts of the installs, then the page grid and the active trials.</summary>
        void LoadGrids(DataSet data)
        {
            LoadUsageData(data);
            LoadGridData();
            LoadActiveTrials();
        }

        void RestoreGridLayouts()
        {
            LoadGridLayout();
        }

        void RefreshTitles()
        {
            BuildSummaryText();
            UpdateStatusBarTotal();
        }

        /// <summary>The administration client of the form's profile, set up as CreateLicense sets the licence.</summary>
        AdminLicenseClient CreateAdminClient()
        {
            AdminLicenseClient client = new AdminLicenseClient();
            client.DefaultWebServiceUrl = ServiceProfile.ActiveUrl;
            client.WSCredentials = ServiceProfile.WSCredentials;
            client.AdminEncryptionKey = ServiceProfile.AdminEncryptionKey;
            return client;
        }

        XYDiagram GetChartDiagram(ChartControl chart)
        {
            return chart.Diagram as XYDiagram;
        }

        /// <summary>
        /// Zooms the x axis about the centre of what it shows: ZoomIn divides the shown range by the
        /// step's size, ZoomOut multiplies it, never beyond the axis' whole range.
        /// </summary>
        void PanChart(XYDiagram diagram, int step, ZoomingKind kind, ChartControl chart)
        {
            if (diagram == null || step == 0)
            {
                return;
            }
            double min = diagram.AxisX.VisualRange.MinValueInternal;
            double max = diagram.AxisX.VisualRange.MaxValueInternal;
            double centre = (min + max) / 2;
            double half = (max - min) / 2;
            half = kind == ZoomingKind.ZoomIn ? half / Math.Abs(step) : half * Math.Abs(step);
            double newMin = Math.Max(diagram.AxisX.WholeRange.MinValueInternal, centre - half);
            double newMax = Math.Min(diagram.AxisX.WholeRange.MaxValueInternal, centre + half);
            if (newMax > newMin)
            {
                diagram.AxisX.VisualRange.SetMinMaxValues(newMin, newMax);
            }
            chart.Refresh();
        }

        /// <summary>Keeps the chart's current series and points in the undo folder, under the chart's name.</summary>
        void MakeChartUndoable(ChartControl chart)
        {
            WriteChartXml(chart, Path.Combine(UndoFolder, chart.Name + "Undo.xml"));
        }

        /// <summary>Writes the chart's current series and points to the named file of the undo folder.</summary>
        void SaveCurrentChartLayoutAsXml(ChartControl chart, string fileName)
        {
            WriteChartXml(chart, Path.Combine(UndoFolder, fileName));
        }

        void WriteChartXml(ChartControl chart, string path)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
                {
                    writer.WriteStartElement("Chart");
                    writer.WriteAttributeString("Name", chart.Name);
                    foreach (Series series in chart.Series)
                    {
                        writer.WriteStartElement("Series");
                        writer.WriteAttributeString("Name", series.Name ?? string.Empty);
                        foreach (SeriesPoint point in series.Points)
                        {
                            writer.WriteStartElement("Point");
                            writer.WriteAttributeString("Argument", point.Argument ?? string.Empty);
                            writer.WriteAttributeString("Values", string.Join(";", Array.ConvertAll(point.Values, v => v.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, "WriteChartXml", 100, path);
            }
        }

        /// <summary>The index of the first item at or after startIndex whose value, trimmed, is the text (case ignored); -1 when none.</summary>
        int IndexOfWithTrim(CheckedComboBoxEdit combo, string text, int startIndex)
        {
            for (int i = Math.Max(0, startIndex); i < combo.Properties.Items.Count; i++)
            {
                if (string.Compare(Convert.ToString(combo.Properties.Items[i].Value).Trim(), text, true) == 0)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    /// <summary>Table helpers of the analytics grid.</summary>
    internal static class AnalyticsFrmUtils
    {
        /// <summary>
        /// Writes into the target column of each row the first non-empty value among the three source
        /// columns (those the table has); a row with none keeps its value. A failure is handed back in result.
        /// </summary>
        public static void FillColumnValues(object owner, DataTable table, string targetColumn, string firstColumn, string secondColumn, string thirdColumn, ref string result)
        {
            try
            {
                string[] sources = { firstColumn, secondColumn, thirdColumn };
                foreach (DataRow row in table.Rows)
                {
                    foreach (string source in sources)
                    {
                        if (table.Columns.Contains(source) && !string.IsNullOrEmpty(Convert.ToString(row[source])))
                        {
                            row[targetColumn] = Convert.ToString(row[source]);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
        }
    }

    /// <summary>The console's look given to a window it opens.</summary>
    internal static class FormAppearance
    {
        /// <summary>The application font the skin settings chose (QlmGlobals.SkinAppFont), when one is set.</summary>
        public static void Apply(Form form)
        {
            if (QlmUI.QlmGlobals.SkinAppFont != null)
            {
                form.Font = QlmUI.QlmGlobals.SkinAppFont;
            }
        }
    }
}
