using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;

namespace DrameTix;

public partial class AnalyticsFrm : XtraForm
{
    /// <summary>
    /// Uses only the first table of the DataSet. The value column is read as numbers.
    /// </summary>
    private void BindSeries(ChartControl cha, Series series, string xAxisField, string yAxisField, DataSet ds)
    {
        series.ArgumentDataMember = xAxisField;
        series.ValueDataMembers.AddRange(new string[] { yAxisField });
        series.ValueScaleType = ScaleType.Numerical;
        series.DataSource = ds.Tables[0];
    }

    private void OnPlaceholderEvent(object sender, EventArgs e)
    {
    }

    private bool CheckActivated()
    {
        if (isHelhubWithRestrictedAccess)
        {
            XtraMessageBox.Show(this, ResourceAnalytics.NOT_PRODUCT_OWNER, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Setup runs only when the form is alive and has a handle. The event hooks below are added on
    /// every run, so running it twice makes each handler fire twice.
    /// </summary>
    private void OnLoadAnalytics(object sender, EventArgs e)
    {
        if (this.IsDisposed)
        {
            return;
        }
        if (!IsHandleCreated)
        {
            return;
        }
        try
        {
            // Match against the last day filter used. If nothing matches, the combo
            // shows the all-products entry and SelectedPeriod is left as it was.
            SearchItem lastPeriod = (from p in PeriodPresets
                where p.DaysFilter == DrameTix.Properties.Settings.Default.analyticsLastDayFilter
                orderby p.name
                select p).FirstOrDefault();
            if (lastPeriod != null)
            {
                SelectedPeriod = lastPeriod;
                IsThreadHelperClass.SafeObjText(this, periodCombo, lastPeriod.name);
            }
            else
            {
                IsThreadHelperClass.SafeObjText(this, periodCombo, ResourceAnalytics.ALL_PRODUCTS);
            }
            periodCombo.SelectedIndexChanged += OnPeriodChanged;
            periodCombo.QueryPopUp += OnPeriodPopUp;
            periodCombo.CloseUp += OnPeriodCloseUp;
            ProductFilter.EditValueChanged += OnProductFilterChanged;
            // If the oldest or latest licence date can't be read, the current StartDate and
            // EndDate are kept.
            try
            {
                StartDate = DrameTix.Properties.Settings.Default.analyticsCustomDateFilterFrom;
                EndDate = DrameTix.Properties.Settings.Default.analyticsCustomDateFilterTo;
            }
            catch
            {
            }
            SetChartTitles(UsageChart, ResourceAnalytics.EDITIONS_BY_CUSTOMER_USAGE, string.Empty);
            SetChartTitles(SecondaryChart, ResourceAnalytics.EDITIONS_BY_USAGE, string.Empty);
            SetChartTitles(BreakdownChart, ResourceAnalytics.MAINTENANCE, string.Empty);
            IsThreadHelperClass.SafeWebCallBegin(this);
            // A tab saved under a name that no longer exists only logs a warning; loading goes on.
            try
            {
                ResultTabs.SelectedTabPageIndex = DrameTix.Properties.Settings.Default.analyticsStartupTabPage;
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteWarning(ex, ResourceAnalytics.ERR_RESTORE_MINMIZE_SIZE, 105, ex.ToString());
            }
            ReloadData();
        }
        catch (Exception ex2)
        {
            TelroNex.m_evtLog.WriteWarning(ex2, ResourceAnalytics.ERR_LOAD_ANALYTICS, 110, ex2.ToString());
            XtraMessageBox.Show(this, ex2.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void OnProductFilterChanged(object sender, EventArgs e)
    {
        ReloadData();
    }

    /// <summary>
    /// Selects the first item whose text matches, ignoring case. If nothing matches, the selection
    /// stays the same. Items must be strings. Errors, including a null text, are only logged.
    /// </summary>
    private void SelectComboItem(ComboBoxEdit oComboBox, string strComboBoxTextToSelect)
    {
        try
        {
            ComboBoxItemCollection items = oComboBox.Properties.Items;
            int index = 0;
            strComboBoxTextToSelect = strComboBoxTextToSelect.ToUpper();
            IEnumerator enumerator = items.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    if (((string)enumerator.Current).ToUpper() == strComboBoxTextToSelect)
                    {
                        IsThreadHelperClass.SafeSetInt(oComboBox, index);
                        return;
                    }
                    index++;
                }
            }
            finally
            {
                if (enumerator is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            TelroNex.m_evtLog.WriteWarning(ex, ResourceAnalytics.CANNOT_LOAD_PRODUCT_CBO, 95, ex.ToString());
        }
    }

    private void FilterCheckedItems(CheckedComboBoxEdit ccbo, string strComboBoxTextToSelect)
    {
        ccbo.SetEditValue(strComboBoxTextToSelect);
    }

    /// <summary>
    /// Writes the main, page grid and detail grid layouts to XML files under the user's Undo
    /// folder, then saves the active tab name. LoadGridLayout reads back only the page grid file.
    /// </summary>
    public void SaveLayout()
    {
        if (!IsHandleCreated)
        {
            return;
        }
        string extension = ".xml";
        string pathWrite2 = Path.Combine(TelroNex.UserDir, "QuickLicenseMgr\\Undo");
        string pathWrite3 = Path.Combine(pathWrite2, "AnalyticsXmlUndo") + extension;
        MainLayout.SaveLayoutToXml(pathWrite3);
        string pathWrite4 = Path.Combine(pathWrite2, "AnalyticsGridUndo") + extension;
        PageGrid.SaveLayoutToXml(pathWrite4, DevExpress.Utils.OptionsLayoutBase.FullLayout);
        string pathWrite5 = Path.Combine(pathWrite2, "AnalyticsSrvSolGridUndo") + extension;
        DetailGrid.SaveLayoutToXml(pathWrite5, DevExpress.Utils.OptionsLayoutBase.FullLayout);
        DrameTix.Properties.Settings.Default.analyticsStartupTabPage = ResultTabs.SelectedTabPageIndex;
        DrameTix.Properties.Settings.Default.Save();
    }

    /// <summary>
    /// A missing file keeps the default layout. A corrupt file is logged and ignored.
    /// </summary>
    private void LoadGridLayout()
    {
        try
        {
            string extension = ".xml";
            string path = Path.Combine(Path.Combine(TelroNex.UserDir, "QuickLicenseMgr\\Undo"), "AnalyticsGridUndo") + extension;
            if (File.Exists(path))
            {
                PageGrid.RestoreLayoutFromXml(path);
            }
        }
        catch (Exception ex)
        {
            TelroNex.m_evtLog.WriteWarning(ex, ResourceAnalytics.ERR_LOAD_GUI_LAYOUT_FAIL, 100, ex.ToString());
        }
    }

    private void OnUsageLinkClick(object sender, OpenLinkEventArgs e)
    {
        MakeChartUndoable(UsageChart);
        e.Handled = true;
    }

    private void OnUsageLinkOpen(object sender, OpenLinkEventArgs e)
    {
        SaveCurrentChartLayoutAsXml(UsageChart, "AnalyticsXml.txt");
        e.Handled = true;
    }

    private void OnTrendLinkClick(object sender, OpenLinkEventArgs e)
    {
        MakeChartUndoable(SecondaryChart);
        e.Handled = true;
    }

    private void OnTrendLinkOpen(object sender, OpenLinkEventArgs e)
    {
        SaveCurrentChartLayoutAsXml(SecondaryChart, "AnalyticsXml.txt");
        e.Handled = true;
    }

    private void OnBreakdownLinkClick(object sender, OpenLinkEventArgs e)
    {
        MakeChartUndoable(BreakdownChart);
        e.Handled = true;
    }

    /// <summary>
    /// Zooms by a step of 2. Zooming out uses -2 with the matching zoom kind.
    /// </summary>
    private void OnBreakdownZoomIn(object sender, OpenLinkEventArgs e)
    {
        PanChart(GetChartDiagram(BreakdownChart), 2, DevExpress.Charts.Native.ZoomingKind.ZoomIn, BreakdownChart);
        e.Handled = true;
    }

    private void OnBreakdownZoomOut(object sender, OpenLinkEventArgs e)
    {
        PanChart(GetChartDiagram(BreakdownChart), -2, DevExpress.Charts.Native.ZoomingKind.ZoomOut, BreakdownChart);
        e.Handled = true;
    }

    private void OnBreakdownLinkOpen(object sender, OpenLinkEventArgs e)
    {
        SaveCurrentChartLayoutAsXml(BreakdownChart, "AnalyticsXml.txt");
        FillTiles(ReportDataSet);
        e.Handled = true;
    }

    private void ConfigureLink(HyperLinkEdit oEdit)
    {
        if (oEdit != null)
        {
            oEdit.ForeColor = Color.FromArgb(0, 151, 251);
            oEdit.Properties.Appearance.Options.UseForeColor = true;
            oEdit.Cursor = Cursors.Hand;
        }
    }

    private void ResetLink(HyperLinkEdit oEdit)
    {
        if (oEdit != null)
        {
            oEdit.ForeColor = SystemColors.ControlText;
            oEdit.Properties.Appearance.Options.UseForeColor = false;
        }
    }

    /// <summary>
    /// Does nothing until the form has a handle. Any error is logged and not shown, and the wait
    /// form is always closed.
    /// </summary>
    public void ReloadData()
    {
        if (!IsHandleCreated)
        {
            return;
        }
        // Places the wait form near the centre of this form. The 123 and 36 offsets move its
        // top-left corner up and to the left.
        Point location = new Point(IsThreadHelperClass.SafeGetLocationX(this) + IsThreadHelperClass.SafeGetWidth(this) / 2 - 123, IsThreadHelperClass.SafeGetLocationY(this) + IsThreadHelperClass.SafeGetHeight(this) / 2 - 36);
        Point start = Parent != null ? Parent.PointToScreen(location) : location;
        using (SplashScreenManager splashScreenManager = CommonUI.ShowWaitForm(this, typeof(WaitForm1), true, true, SplashFormStartPosition.Manual, start))
        {
            try
            {
                // Order matters: the charts and grids are filled from the same DataSet, and grid
                // layouts are restored only after LoadGrids has set the columns.
                BeginReload();
                DataSet data = GetData();
                FillTiles(data);
                RefreshCharts();
                LoadGrids(data);
                RestoreGridLayouts();
                RefreshTitles();
                EndReload();
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteWarning(ex, ResourceAnalytics.ERR_LOAD_ANALYTICS_FROM_CACHE, 45, ex.ToString());
            }
            finally
            {
                splashScreenManager.CloseWaitForm();
                // Cleared even when loading fails, so a failed reload still counts as done.
                hasUpdated = false;
            }
        }
    }

    private QlmLicense CreateLicense()
    {
        QlmLicense qlmLicense = new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
        qlmLicense.DefaultWebServiceUrl = ServiceProfile.ActiveUrl;
        qlmLicense.WSCredentials = ServiceProfile.WSCredentials;
        qlmLicense.AdminEncryptionKey = ServiceProfile.AdminEncryptionKey;
        return qlmLicense;
    }

    /// <summary>
    /// Builds filter text from the checked items. Each item's Value must be a QlmProduct, or the
    /// cast throws. Returns empty when every item is checked, since that means no restriction.
    /// </summary>
    private string BuildProductFilterText(CheckedComboBoxEdit oCcbo)
    {
        // Stays true only while no item has been seen unchecked. Any unchecked item clears it in
        // the second pass, so the text is kept.
        bool allChecked = true;
        string text = string.Empty;
        // Names that have at least one unchecked item. For such a product only some editions are
        // chosen, so each checked edition is written out on its own.
        Hashtable partlyCheckedNames = new Hashtable();
        IEnumerator enumerator = oCcbo.Properties.Items.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                CheckedListBoxItem checkedListBoxItem = (CheckedListBoxItem)enumerator.Current;
                var val = (QlmProduct)checkedListBoxItem.Value;
                if (checkedListBoxItem.CheckState != CheckState.Checked)
                {
                    if (!partlyCheckedNames.ContainsKey(val.Name))
                    {
                        partlyCheckedNames.Add(val.Name, val);
                    }
                }
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
        // Names already written as a whole product, so later checked items of the same name add
        // nothing more.
        Hashtable writtenNames = new Hashtable();
        enumerator = oCcbo.Properties.Items.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                CheckedListBoxItem checkedListBoxItem2 = (CheckedListBoxItem)enumerator.Current;
                if (checkedListBoxItem2.CheckState == CheckState.Checked)
                {
                    var val2 = (QlmProduct)checkedListBoxItem2.Value;
                    if (writtenNames.ContainsKey(val2.Name))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(text))
                    {
                        text += ResourceAnalytics.FILTER_SEPARATOR;
                    }
                    // Partly checked product: one clause per checked item, with name, edition and
                    // major version. For example, if only one of two editions of a product is
                    // checked, only that edition is named.
                    if (partlyCheckedNames.ContainsKey(val2.Name))
                    {
                        text += string.Format(ResourceAnalytics.EDITION_MOST_PRODUCT, val2.Name, val2.MinorVersion, val2.MajorVersion);
                    }
                    else
                    {
                        text += string.Format(ResourceAnalytics.EDITION_MOST_EDITION, val2.Name);
                        writtenNames.Add(val2.Name, val2);
                    }
                    continue;
                }
                allChecked = false;
            }
        }
        finally
        {
            if (enumerator is IDisposable disposable2)
            {
                disposable2.Dispose();
            }
        }
        // With all items checked, or with no items at all, the text is thrown away and the result
        // is empty.
        if (allChecked)
        {
            text = string.Empty;
        }
        return text;
    }

#if VERSION_FILTER_TEXT
    // Nothing calls this, and the minor-version and server-solution clauses it joins are not in the code: left out of the build.
    /// <summary>
    /// Joins the minor-version clause with the server solution clause. The format used depends on
    /// whether a version clause already exists.
    /// </summary>
    private string BuildVersionFilterText()
    {
        string text = MinorVersionsToWhereClause(this, SelectedTrialPeriod, ResourceAnalytics.ALL_MINOR_VERSIONS, bMultipleSelect: false, bSolution: false);
        string text2 = GetSrvSolutionsFromUi(this, actionFilter);
        if (!string.IsNullOrEmpty(text2))
        {
            text += ((!string.IsNullOrEmpty(text)) ? string.Format(ResourceAnalytics.BOTH_MINOR_VERSIONS_WITH_SERVE_SOLUTIONS, text2) : string.Format(ResourceAnalytics.ONLY_SERVE_SOLUTIONS, text2));
        }
        return text;
    }
#endif

    /// <summary>
    /// Removes the handlers. Call it before changing the filter controls from
    /// code, so the changes don't start handlers, then call AttachFilterHandlers to attach them
    /// again.
    /// </summary>
    private void DetachFilterHandlers()
    {
        actionFilter.EditValueChanged -= OnLicenseModelFilterChanged;
        VersionCombo.SelectedIndexChanged -= ApplyTrialPeriodSelection;
    }

    /// <summary>
    /// Attaches the handlers again. Pair each call with one call to
    /// DetachFilterHandlers, or the handlers are attached twice and run twice.
    /// </summary>
    private void AttachFilterHandlers()
    {
        VersionCombo.SelectedIndexChanged += ApplyTrialPeriodSelection;
        actionFilter.EditValueChanged += OnLicenseModelFilterChanged;
    }
}
