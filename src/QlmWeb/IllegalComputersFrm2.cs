/*
 * Shows a read-only, multi-select grid of computer records fetched from a server through a
 * DataBatching object, limited to a day range picked from radio items on the ribbon.
 * PerformBatching stores the range on the batcher and in application settings, then calls
 * LoadData, which fetches a DataSet for DisplayApplication to bind, extend with a "key" column,
 * lay out and format. Load reapplies the saved range, size and window state, and FormClosing
 * writes them back along with the grid layout. Selected rows can be opened as license results, and
 * hovering some cells builds a rich license tooltip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QlmLicenseLib;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using PelreBex;
using DevExpress.XtraLayout.Utils;

namespace QlmWeb
{
    public class IllegalComputersFrm2 : DevExpress.XtraEditors.XtraForm
    {
        private const string sID = "IllegalComputersFrm";

        /// <summary>
        /// The file name is combined with the user directory each time it is used:
        /// DisplayApplication restores the grid from it and FormClosing saves to it.
        /// </summary>
        private const string kLayoutFileName = "IllegalComputersLayout.xml";

        private QlmLicense m_qlmLicense;
        /// <summary>
        /// Holds typeof(DateTime); DisplayApplication and CustomDrawCell compare each column's type
        /// with it to find date columns. The constructor sets it before Load can bind any data.
        /// </summary>
        private Type dtDateTo;
        /// <summary>
        /// Becomes true on every Layout event of the grid view, which the designer wires to
        /// IllegalComputersFrm_Activated, and is never reset. FormClosing therefore writes the XML
        /// layout file only if the grid has raised Layout at least once.
        /// </summary>
        private bool m_bApplicationClosing;
        /// <summary>
        /// Carries the current day filter and performs the server fetch: PerformBatching sets its
        /// filter and LoadData reads through it.
        /// </summary>
        private DataBatching m_batching;

        /// <summary>
        /// Grid customization helper object.
        /// </summary>
        private QlmGridCustomizationHelper m_gridCustomizationHelper;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource m_bindingSource;
        private DevExpress.XtraBars.BarAndDockingController m_barAndDockingController;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraBars.BarStaticItem m_barStaticItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPage m_ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar m_ribbonStatusBar;
        private DevExpress.XtraBars.Ribbon.RibbonControl m_ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage m_ribbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup m_ribbonPageGroupActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup m_ribbonPageGroupFilter;
        private DevExpress.XtraBars.BarButtonItem bbItemOpenSelectedComputer;
        private DevExpress.XtraBars.BarButtonItem bbItemRefresh;
        private DevExpress.XtraBars.BarButtonItem bbItemSelectAll;
        private DevExpress.XtraBars.BarButtonItem bbItemUnselectAll;
        private DevExpress.Utils.ImageCollection m_imageCollection;
        private DevExpress.Utils.ImageCollection m_imageCollectionLarge;
        private DevExpress.XtraBars.BarButtonItem bbItemOpenUrl;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup m_ribbonPageGroupHelp;
        private DevExpress.XtraBars.BarCheckItem bbItemBatch1;
        private DevExpress.XtraBars.BarCheckItem bbItemBatch2;
        private DevExpress.XtraBars.BarCheckItem bbItemBatch3;
        private DevExpress.XtraBars.BarCheckItem bbItemBatch4;
        private DevExpress.XtraBars.BarCheckItem bbItemBatch5;
        private DevExpress.XtraBars.BarCheckItem bbItemBatchAll;
        private DevExpress.XtraBars.BarStaticItem m_barLastDaysLoaded;
        private DevExpress.XtraBars.BarCheckItem bbItemBatch7;
        private DevExpress.XtraBars.BarCheckItem bbItemBatch8;
        private DevExpress.XtraBars.BarCheckItem bbItemBatch9;
        private DevExpress.Utils.ToolTipController m_toolTipController1;

        private string m_sActivationKey = string.Empty;


        public IllegalComputersFrm2(QlmLicense license, string activationKey, QlmServerUtils.WebServiceProfile webServiceProfile, QlmServerUtils.IsQueriesMgr queriesMgr)
        {

            // The controls must exist before the batcher and the customization helper are built,
            // because both are handed form controls below.
            InitializeComponent();

            // The batcher is keyed by sID and the "BatchFilter" and "IllegalComputers" names. The
            // helper gets the grid, the status bar and the layout string that FormClosing last
            // stored in settings, so a saved customization comes back on the next opening.
            m_batching = new DataBatching(this, webServiceProfile, queriesMgr,
                                                sID,
                                                "BatchFilter",
                                                "IllegalComputers");
            // attach grid customization helper
            m_gridCustomizationHelper = new QlmGridCustomizationHelper(
                m_gridControl, m_ribbonStatusBar, "GridLayouts", "IllegalComputers", Properties.Settings.Default.IllegalComputersGridLayout);

            dtDateTo = typeof(System.DateTime);
            // Initialize only stores the license and activation key, so it can be called again
            // later to swap them; nothing is fetched until Load.
            Initialize(license, activationKey);

        }

        #region ========== INITIALIZE ==========


        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize(QlmLicense license, string activationKey)
        {
            // The license is used later to fetch details for selected rows and to build cell
            // tooltips.
            m_qlmLicense = license;
            m_sActivationKey = activationKey;

        }

        private void IllegalComputersFrm_Load(object sender, System.EventArgs e)
        {
            // Until a size has been saved, the form keeps its designer size.
            if (!Properties.Settings.Default.IllegalComputersFrmSize.IsEmpty) Size = Properties.Settings.Default.IllegalComputersFrmSize;
            // WindowState is applied after Size, so the saved size is the one the form has in the
            // normal state. An empty saved size leaves the designer size in place.
            WindowState = Properties.Settings.Default.IllegalComputersFrmWindowState;

            // Runs the saved filter through the same path as a ribbon click. This sets the status
            // caption and loads the grid before the form is first shown.
            PerformBatching(Properties.Settings.Default.IllegalComputersBatchFilter);

            // The grid's geometry is set by hand after the data load. It is anchored on all sides
            // so it follows later resizing, placed just under the ribbon, and sized to the space
            // between the ribbon and the status bar.
            m_gridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_gridControl.Top = m_ribbonControl.Height;
            m_gridControl.Left = 0;
            m_gridControl.Width = this.Width - this.Padding.Horizontal - 10;
            // The height removes the ribbon and status bar heights, their paddings and margins,
            // the form padding, and a further 20. For example, with a form Height of 850, a ribbon
            // of 126, a status bar of 27 and no padding or margins, the grid gets 850 - 126 - 27 -
            // 20 = 677. Width and Height are the outer size of the form, borders included.
            m_gridControl.Height = this.Height - this.Padding.Top - this.Padding.Bottom - m_ribbonControl.Height - m_ribbonStatusBar.Height
                - m_ribbonStatusBar.Padding.Top - m_ribbonStatusBar.Padding.Bottom
                - m_ribbonControl.Margin.Bottom - m_ribbonStatusBar.Margin.Bottom
                - m_ribbonControl.Margin.Top - m_ribbonStatusBar.Margin.Top - 20;
        }

        //-----------------GRID MANAGEMENT-----------------

        /// <summary>
        /// Loads the illegal computers data.
        /// </summary>
        public void LoadData()
        {

            // There is no catch here, so a failed fetch propagates to the caller, while the
            // finally still restores the cursor.
            try
            {
                Cursor = Cursors.WaitCursor;

                // The batcher's CurrentFilter, set by PerformBatching, decides which day range is
                // requested.
                DataSet dataSet = m_batching.GetDataFromServer();

                // A null or table-less result clears the grid instead of keeping the previous
                // rows.
                DisplayApplication(dataSet);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void IllegalComputersFrm_VisibleChanged(object sender, System.EventArgs e)
        {

         }

        private void IllegalComputersFrm_Shown(object sender, System.EventArgs e)
        {
            LoadData();
        }

        private void DisplayApplication(string dataResult)
        {
            try
            {
                DataSet dataSet = QlmXmlUtils.LoadDataSetFromXml(dataResult);
                if (dataSet.Tables.Count > 0)
                {

                    if (dataSet.Tables[0].Columns["id"] != null)
                    {
                        DataColumn dataColumn = new DataColumn("key", typeof(System.String));
                        dataColumn.DefaultValue = string.Empty;
                        dataSet.Tables[0].Columns.Add(dataColumn);

                        string sError = string.Empty;
                        IllegalComputersUtils.AddColumnValues(null, dataSet.Tables[0], "key", ref sError);
                    }

                    m_gridControl.DataMember = "IllegalComputers";
                    m_gridControl.DataSource = dataSet;
                    m_gridControl.ForceInitialize();

                    string sLayoutFile = Path.Combine(PelreBex.TelroNex.UserDir, kLayoutFileName);

                    if (File.Exists(sLayoutFile))
                    {
                        m_gridView.RestoreLayoutFromXml(sLayoutFile);
                    }

                    m_gridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, string.Empty);

                    DateTime dtProduct2022ReleaseDate = new DateTime(2017, 6, 1);

                    if (File.GetLastWriteTime(sLayoutFile) < dtProduct2022ReleaseDate)
                    {
                        m_gridView.OptionsView.EnableAppearanceEvenRow = false;
                        m_gridView.OptionsView.EnableAppearanceOddRow = false;
                    }


                    foreach (DevExpress.XtraGrid.Columns.GridColumn dataColumn in m_gridView.Columns)
                    {
                        // NOTE: specify date format
                        if (dataColumn.ColumnType == dtDateTo)
                        {
                            dataColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            dataColumn.DisplayFormat.FormatString = "g";
                            dataColumn.OptionsFilter.ShowEmptyDateFilter = true;
                            dataColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
                        }
                     }

                    m_gridView.BestFitMaxRowCount = 100;
                    m_gridView.BestFitColumns();
                    m_barStaticItem1.Caption = string.Format("Rows: {0}", dataSet.Tables[0].Rows.Count);
                    Refresh();
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error retrieving data.", 50, "SoGetData");
            }
        }



        /// <summary>
        /// Binds a fetched DataSet to the grid and reapplies the presentation settings. Any failure
        /// inside is logged and swallowed, which leaves the grid in whatever state it had reached.
        /// </summary>
        private void DisplayApplication(DataSet dataSet)
        {
            try
            {
                if (dataSet == null || dataSet.Tables.Count == 0)
                {
                    // Clearing also blanks the row-count caption, so it does not describe rows
                    // that are gone.
                    m_gridControl.DataSource = null;
                    m_barStaticItem1.Caption = string.Empty;
                    return;
                }

                // Only tables with an "id" column get the derived "key" column. It defaults to an
                // empty string, and IllegalComputersUtils.AddColumnValues is asked to fill it for
                // the table. Adding a second "key" column to the same table throws
                // DuplicateNameException, which the catch below logs.
                if (dataSet.Tables[0].Columns["id"] != null)
                {
                    DataColumn dataColumn = new DataColumn("key", typeof(System.String));
                    dataColumn.DefaultValue = string.Empty;
                    dataSet.Tables[0].Columns.Add(dataColumn);

                    string sError = string.Empty;
                    IllegalComputersUtils.AddColumnValues(null, dataSet.Tables[0], "key", ref sError);
                }

                // DataMember selects the table by name, so the fetched table must be called
                // "IllegalComputers" for rows to appear. ForceInitialize builds the columns now,
                // so the layout restore and the column loop below have columns to work on.
                m_gridControl.DataMember = "IllegalComputers";
                m_gridControl.DataSource = dataSet;
                m_gridControl.ForceInitialize();

                string sLayoutFile = Path.Combine(PelreBex.TelroNex.UserDir, kLayoutFileName);

                if (File.Exists(sLayoutFile))
                {
                    m_gridView.RestoreLayoutFromXml(sLayoutFile);
                }


                // The count summary is added only when none came with the restored layout, so
                // repeated loads do not stack duplicate group counts.
                if (m_gridView.GroupSummary.Count == 0)
                {
                    m_gridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, string.Empty);
                }

                DateTime dtProduct2022ReleaseDate = new DateTime(2017, 6, 1);
                // File.GetLastWriteTime returns a far-past time for a missing file. With no saved
                // layout this branch therefore runs too and turns off the designer's even and odd
                // row shading; only a layout file written after the fixed cutoff keeps the
                // shading.
                if (File.GetLastWriteTime(sLayoutFile) < dtProduct2022ReleaseDate)
                {
                    m_gridView.OptionsView.EnableAppearanceEvenRow = false;
                    m_gridView.OptionsView.EnableAppearanceOddRow = false;
                }


                // For each date column, "g" gives the culture's short date plus short time. The
                // empty-date filter is offered, and the auto-filter row applies its value once
                // editing ends rather than on each keystroke.
                foreach (DevExpress.XtraGrid.Columns.GridColumn dataColumn in m_gridView.Columns)
                {
                    // NOTE: specify date format
                    if (dataColumn.ColumnType == dtDateTo)
                    {
                        dataColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        dataColumn.DisplayFormat.FormatString = "g";
                        dataColumn.OptionsFilter.ShowEmptyDateFilter = true;
                        dataColumn.OptionsFilter.ImmediateUpdateAutoFilter = false;
                    }
                }

                // Best fit measures at most the first 100 rows, which bounds its cost on large
                // result sets.
                m_gridView.BestFitMaxRowCount = 100;
                m_gridView.BestFitColumns();
                // The caption counts every row of the fetched table, not only the rows that grid
                // filters leave visible.
                m_barStaticItem1.Caption = string.Format("Rows: {0}", dataSet.Tables[0].Rows.Count);
                Refresh();
                // The customization helper's layout is applied last, after the XML layout file and
                // the column formatting.
                m_gridCustomizationHelper.RestoreLayout();
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error retrieving data.", 50, "SoGetData");
            }
        }


        private void m_dataGridView_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
        }


        private void IllegalComputersFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The XML layout is written only once the grid has raised its Layout event (see
            // m_bApplicationClosing). The helper's last layout and the window size and state go to
            // settings on every close, and Save persists them together.
            if (m_bApplicationClosing)
            {
                string sLayoutFile = Path.Combine(PelreBex.TelroNex.UserDir, kLayoutFileName);

                m_gridView.SaveLayoutToXml(sLayoutFile);
            }

            if (m_gridCustomizationHelper !=null)
            {
                Properties.Settings.Default.IllegalComputersGridLayout = m_gridCustomizationHelper.LastLayout;
            }

            // When the form closes maximized, Size here is the maximized size, which Load applies
            // before it restores the window state.
            Properties.Settings.Default.IllegalComputersFrmSize = Size;
            Properties.Settings.Default.IllegalComputersFrmWindowState = WindowState;
            Properties.Settings.Default.Save();

        }


        //-----------------RIBBON BUTTON EVENTS-----------------


        private void bbItemOpenSelectedComputer_ItemClick(object sender, ItemClickEventArgs e)
        {

            ResultsFrm frmAllResults = null;

            bool bOpenADialog = false;

            try
            {
                // The prompt's default button is No, so pressing Enter cancels.
                string sMsg = "This action will open the license details of each selected computer. Proceed?";

                if (MessageBox.Show(this, sMsg, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;

                frmAllResults = new ResultsFrm();

                // GetSelectedRows returns row handles. Each handle is processed on its own, and an
                // exception for one row is logged before the loop moves on to the next.
                var adValues = m_gridView.GetSelectedRows();

                foreach (int adValue in adValues)
                {
                    try
                    {
                        DataRowView dataRowView = (DataRowView)m_gridView.GetRow(adValue);

                        // An empty or non-numeric license_id makes Convert.ToInt32 throw
                        // FormatException, which the inner catch logs. A valid value is widened to
                        // long.
                        string sRowValue = Convert.ToString(m_gridView.GetRowCellValue(adValue, m_gridView.Columns["license_id"]));

                        string sActivationKey = string.Empty;
                        long nLicenseId = Convert.ToInt32(sRowValue); // license id

                        // GetLicenseDetails fills sActivationKey through ref from the license id.
                        // Its boolean result only picks the item type below (Information when
                        // true, Warning when false); it does not decide whether the row is
                        // reported.
                        bool bHasResults = IllegalComputersUtils.GetLicenseDetails(m_qlmLicense, nLicenseId, ref sActivationKey);

                        ILicenseInfo licenseInfo = new LicenseInfo();
                        string sResponse = string.Empty;

                        // A row is reported only when GetLicenseInfo returns an object for that
                        // key, and the server response text becomes the result item.
                        if ((licenseInfo = m_qlmLicense.GetLicenseInfo(string.Empty, sActivationKey, false, out string sDataSet, out sResponse)) != null)
                        {
                            QlmLicenseLib.ResultData.EItemType eItemType = bHasResults ? ResultData.EItemType.Information : ResultData.EItemType.Warning;

                            frmAllResults.ResultDataMgr.AddItem(sResponse, eItemType);

                            bOpenADialog = true;
                        }

                    }
                    catch (Exception ex)
                    {
                        PelreBex.TelroNex.m_evtLog.WriteException(ex, "Error getting license results.", 20, "GetLicenseResults");
                    }
                }

                // The results window opens non-modally only if at least one row produced an item.
                // After that the grid is reloaded with the current filter and its selection is
                // cleared.
                if (bOpenADialog)
                {
                    frmAllResults.Show(this);
                    this.LoadData();
                    this.UnselectAllRows();
                }
            }
            finally
            {
                // The cursor is also reset when the user cancels at the prompt, since that return
                // passes through this finally.
                Cursor = Cursors.Default;
            }
        } /// bbItemOpenSelected

        private void bbOpenSelectedLicenseType_ItemClick(object sender, ItemClickEventArgs e)
        {

        }


        private void bbAllSettings_ItemClick(object sender, ItemClickEventArgs e)
        {

        }


        private void bbItemRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Refresh fetches again with the current filter and leaves the settings unchanged.
            this.LoadData();
        }


        private void bbItemSelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The loop runs over row handles 0 to RowCount - 1. Selecting several rows relies on
            // the MultiSelect option set in the designer.
            for (int iRow = 0; iRow < m_gridView.RowCount; iRow++)
            {
                m_gridView.SelectRow(iRow);
            }
        }


        private void bbItemUnselectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            UnselectAllRows();
        }


        /// <summary>
        /// Shared by the Unselect All button and the open-selected action, which clears the
        /// selection after reloading.
        /// </summary>
        private void UnselectAllRows()
        {
            for (int iRow = 0; iRow < m_gridView.RowCount; iRow++)
            {
                m_gridView.UnselectRow(iRow);
            }
        }

        private void gridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs a)
        {
            try
            {
                // NOTE: display dates in local time
                if (a.Column.ColumnType == dtDateTo)
                {
                    // Null, DBNull and DateTime.MinValue cells keep the grid's own display text.
                    if (a.CellValue != null && a.CellValue != DBNull.Value)
                    {
                        if ((DateTime)a.CellValue != DateTime.MinValue)
                        {
                            DateTime dtDate = (DateTime)a.CellValue;
                            // ToLocalTime treats values of Unspecified kind as UTC. For example,
                            // 14:00 in the cell shows as 16:00 on a machine two hours ahead of
                            // UTC, while values already marked Local are not shifted. The "g"
                            // format matches the DisplayFormat set on date columns.
                            dtDate = dtDate.ToLocalTime();
                            a.DisplayText = dtDate.ToString("g");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failing cell is logged and keeps its default text, and drawing continues for
                // the other cells.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 25, "Rendering version.");
            }
        }


        private void IllegalComputersFrm_Activated(object sender, EventArgs e)
        {
            // Wired to the grid view's Layout event in InitializeComponent; see
            // m_bApplicationClosing.
            m_bApplicationClosing = true;
        }

        private void bbItemOpenUrl_ItemClick(object sender, ItemClickEventArgs e)
        {
           IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams("signup_nagscreens_for_versiondetail_url", "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
        }


        /// <summary>
        /// The filter items form a radio group wired to CheckedChanged, which also fires for the
        /// item being unchecked. Testing Checked lets only the newly checked item load data. The
        /// value 0 means today, a positive value is a day count, and -1 is shown as All.
        /// </summary>
        private void bbItemBatch1_ItemClick(object sender, ItemClickEventArgs e)
        { if (bbItemBatch1.Checked) PerformBatching(0); }


        private void bbItemBatch2_ItemClick(object sender, ItemClickEventArgs e)
        { if (bbItemBatch2.Checked) PerformBatching(1); }


        private void bbItemBatch3_ItemClick(object sender, ItemClickEventArgs e)
        { if (bbItemBatch3.Checked) PerformBatching(7); }


        private void bbItemBatch4_ItemClick(object sender, ItemClickEventArgs e)
        { if (bbItemBatch4.Checked) PerformBatching(30); }


        private void bbItemBatch5_ItemClick(object sender, ItemClickEventArgs e)
        { if (bbItemBatch5.Checked) PerformBatching(60); }

        private void bbItemBatchAll_ItemClick(object sender, ItemClickEventArgs e)
        { if (bbItemBatchAll.Checked) PerformBatching(-1); }


        private void bbItemBatch7_ItemClick(object sender, ItemClickEventArgs e)
        { if (bbItemBatch7.Checked) PerformBatching(90); }

        private void bbItemBatch8_ItemClick(object sender, ItemClickEventArgs e)
        { if (bbItemBatch8.Checked) PerformBatching(180); }

        private void bbItemBatch9_ItemClick(object sender, ItemClickEventArgs e)
        { if (bbItemBatch9.Checked) PerformBatching(360); }


        private void PerformBatching(int filter)
        {
            try
            {
                m_batching.CurrentFilter = filter;

                // Settings are saved only when the value changes, so reapplying the saved filter
                // from Load does not rewrite the settings file.
                if (filter != Properties.Settings.Default.IllegalComputersBatchFilter)
                {
                    Properties.Settings.Default.IllegalComputersBatchFilter = filter;
                    Properties.Settings.Default.Save();
                }

                // For example, a filter of 30 gives "Last 30 days", 0 gives "Today", and any
                // negative value gives "All".
                if (filter > 0)
                {
                    m_barLastDaysLoaded.Caption = $"Last {filter} days";
                }
                else if (filter == 0)
                {
                    m_barLastDaysLoaded.Caption = "Today";
                }
                else
                {
                    m_barLastDaysLoaded.Caption = "All";
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, $"Unable to batch process results for {filter}",25, "BatchGridDataValue");
            }

            // LoadData is outside the try, so it still runs after a failure above is logged, and
            // its own exceptions reach the caller.
            LoadData();

        }

        // is ribbon tooltip controller
        private void controller_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // This check comes before the try, so hovering another control returns without
            // touching e.Info. Later returns inside the try pass through the finally, which sets
            // e.Info to null, and no tooltip is shown.
            if (e.SelectedControl != m_gridControl) return;

            DevExpress.Utils.ToolTipControlInfo customToolTip = null;

            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView datagrid = m_gridControl.GetViewAt(e.ControlMousePosition) as DevExpress.XtraGrid.Views.Grid.GridView;

                if (datagrid == null) return;
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = datagrid.CalcHitInfo(e.ControlMousePosition);

                if (!hitInfo.InRowCell) return;

                // Only cells of the license_type and rmks columns get a tooltip. The hovered
                // cell's raw value, not its display text, is what goes to GetLicenseDetails below.
                if (hitInfo.Column.FieldName != "license_type" && hitInfo.Column.FieldName != "rmks")
                {
                  return;
                }

                bool bIsLicense = true;
                int iRowHandle = hitInfo.RowHandle;

                string sCellValue = Convert.ToString(datagrid.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column));
                string sLicenseType = datagrid.GetRowCellDisplayText(hitInfo.RowHandle, "license_type");
                string sProductName = datagrid.GetRowCellDisplayText(hitInfo.RowHandle, "product_name");

                // A missing product id or major version becomes -1 and a missing minor version
                // becomes 0. Missing features, license counts and activation counts become -1
                // through GetIntValue's default. Non-numeric display text makes Convert.ToInt32
                // throw, which ends in the catch with no tooltip.
                int iProductId = -1;
                string sProductId = datagrid.GetRowCellDisplayText(iRowHandle, "product_id");
                if (string.IsNullOrEmpty(sProductId) == false)
                {
                    iProductId = Convert.ToInt32(sProductId);
                }

                int iMajorVersion = -1;
                string sMajorVersion = datagrid.GetRowCellDisplayText(iRowHandle, "major_version");
                if (string.IsNullOrEmpty(sMajorVersion) == false)
                {
                    iMajorVersion = Convert.ToInt32(sMajorVersion);
                }

                int iMinorVersion = 0;
                string sMinorVersion = datagrid.GetRowCellDisplayText(iRowHandle, "minor_version");
                if (string.IsNullOrEmpty(sMinorVersion) == false)
                {
                    iMinorVersion = Convert.ToInt32(sMinorVersion);
                }

                int iFeatures = QlmDataSheets.XtraGridUtils.GetIntValue(datagrid, iRowHandle, "features", -1);
                int iNumLicenses = QlmDataSheets.XtraGridUtils.GetIntValue(datagrid, iRowHandle, "num_licenses", -1);
                int iNumActivations = QlmDataSheets.XtraGridUtils.GetIntValue(datagrid, iRowHandle, "num_activations", -1);

                DateTime dtExpiryDate = DateTime.MinValue;
                dtExpiryDate = QlmDataSheets.XtraGridUtils.GetDateValue(datagrid, iRowHandle, "expiry_date");

                string sLicenseModel = datagrid.GetRowCellDisplayText(iRowHandle, "license_model");
                QlmLicenseLib.ELicenseModel eLicenseModel = QlmLicenseLib.ELicenseModel.none;

                // A license_model value that does not parse leaves the model as none instead of
                // failing the tooltip; Enum.Parse here is case-sensitive.
                if (string.IsNullOrEmpty(sLicenseModel) == false)
                {
                    try
                    {
                        eLicenseModel = (QlmLicenseLib.ELicenseModel)Enum.Parse(typeof(QlmLicenseLib.ELicenseModel), sLicenseModel);
                    }
                    catch
                    {
                    }
                }

                string sToolTipHtml = string.Empty;
                string sToolTipHtmlJson = string.Empty;

                // GetLicenseDetails returns the details as simplified HTML and as JSON. The HTML
                // becomes the tooltip text, and both feed the SuperTip built below.
                QlmServerUtils.QlmApp.productMgr.GetLicenseDetails(m_qlmLicense, sCellValue, sLicenseType, sProductName, iNumLicenses, iNumActivations, -1,
                    QlmServerUtils.QlmProductMgr.DisplayFormat.SimplifiedHtml, iProductId, iMajorVersion, iMinorVersion, bIsLicense, dtExpiryDate,
                    QlmServerUtils.QlmApp.qlmEntEnabled, eLicenseModel, out sToolTipHtml, out sToolTipHtmlJson);

                customToolTip = new DevExpress.Utils.ToolTipControlInfo(
                    new DevExpress.XtraGrid.Views.Base.CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"), sToolTipHtml);
                customToolTip.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
                customToolTip.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
                m_toolTipController1.ShowBeak = true;

                List<SoTooltipItem> tooltipItems = QlmWebUtils.BuildTooltip(sToolTipHtml, sToolTipHtmlJson);
                customToolTip.SuperTip = QlmWebUtils.CreateTooltip(tooltipItems);
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 205, "Generating qlm prod details info.");
            }
            finally
            {
                // Assigned in finally so the controller always gets a result: the built tooltip on
                // success, or null after an exception or an early return.
                e.Info = customToolTip;
            }
        }


        /// <summary>
        /// components owns the bar controller, the image collections, the binding source and the
        /// tooltip controller created with it. The remaining controls are disposed through the
        /// form's Controls collection by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);


        }

        #endregion

        /// <summary>
        /// Designer-generated setup. The filter items share GroupIndex 1 with the radio check
        /// style, so checking one unchecks the others. On the form itself only Load and FormClosing
        /// are wired; the grid view's Layout event sets m_bApplicationClosing, and the tooltip
        /// controller's GetActiveObjectInfo builds the cell tooltips.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IllegalComputersFrm2));
            this.m_barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.m_ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.bbItemSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbItemUnselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.m_barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.m_barLastDaysLoaded = new DevExpress.XtraBars.BarStaticItem();
            this.m_ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.m_imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.bbItemOpenSelectedComputer = new DevExpress.XtraBars.BarButtonItem();
            this.bbItemRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bbItemOpenUrl = new DevExpress.XtraBars.BarButtonItem();
            this.bbItemBatch1 = new DevExpress.XtraBars.BarCheckItem();
            this.bbItemBatch2 = new DevExpress.XtraBars.BarCheckItem();
            this.bbItemBatch3 = new DevExpress.XtraBars.BarCheckItem();
            this.bbItemBatch4 = new DevExpress.XtraBars.BarCheckItem();
            this.bbItemBatch5 = new DevExpress.XtraBars.BarCheckItem();
            this.bbItemBatchAll = new DevExpress.XtraBars.BarCheckItem();
            this.bbItemBatch7 = new DevExpress.XtraBars.BarCheckItem();
            this.bbItemBatch8 = new DevExpress.XtraBars.BarCheckItem();
            this.bbItemBatch9 = new DevExpress.XtraBars.BarCheckItem();
            this.m_imageCollectionLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.m_ribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.m_ribbonPageGroupActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.m_ribbonPageGroupFilter = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.m_ribbonPageGroupHelp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.m_bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.m_ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ((System.ComponentModel.ISupportInitialize)(this.m_barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageCollectionLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barAndDockingController
            // 
            this.m_barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            this.m_barAndDockingController.PropertiesBar.MenuAnimationType = DevExpress.XtraBars.AnimationType.Fade;
            this.m_barAndDockingController.PropertiesDocking.ViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
            // 
            // m_ribbonStatusBar
            // 
            this.m_ribbonStatusBar.ItemLinks.Add(this.bbItemSelectAll);
            this.m_ribbonStatusBar.ItemLinks.Add(this.bbItemUnselectAll);
            this.m_ribbonStatusBar.ItemLinks.Add(this.m_barStaticItem1);
            this.m_ribbonStatusBar.ItemLinks.Add(this.m_barLastDaysLoaded);
            this.m_ribbonStatusBar.Location = new System.Drawing.Point(0, 781);
            this.m_ribbonStatusBar.Name = "m_ribbonStatusBar";
            this.m_ribbonStatusBar.Ribbon = this.m_ribbonControl;
            this.m_ribbonStatusBar.Size = new System.Drawing.Size(1198, 27);
            // 
            // bbItemSelectAll
            // 
            this.bbItemSelectAll.Id = 2;
            this.bbItemSelectAll.ImageOptions.ImageIndex = 4;
            this.bbItemSelectAll.ImageOptions.LargeImageIndex = 1;
            this.bbItemSelectAll.Name = "bbItemSelectAll";
            toolTipTitleItem1.Text = "Select all rows";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.bbItemSelectAll.SuperTip = superToolTip1;
            this.bbItemSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemSelectAll_ItemClick);
            // 
            // bbItemUnselectAll
            // 
            this.bbItemUnselectAll.Id = 3;
            this.bbItemUnselectAll.ImageOptions.ImageIndex = 3;
            this.bbItemUnselectAll.ImageOptions.LargeImageIndex = 0;
            this.bbItemUnselectAll.Name = "bbItemUnselectAll";
            toolTipTitleItem2.Text = "Unselect all rows";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.bbItemUnselectAll.SuperTip = superToolTip2;
            this.bbItemUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemUnselectAll_ItemClick);
            // 
            // m_barStaticItem1
            // 
            this.m_barStaticItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.m_barStaticItem1.Caption = "Ready";
            this.m_barStaticItem1.Id = 8;
            this.m_barStaticItem1.LeftIndent = 20;
            this.m_barStaticItem1.Name = "m_barStaticItem1";
            this.m_barStaticItem1.Size = new System.Drawing.Size(100, 0);
            this.m_barStaticItem1.Width = 100;
            // 
            // m_barLastDaysLoaded
            // 
            this.m_barLastDaysLoaded.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.m_barLastDaysLoaded.Caption = "All";
            this.m_barLastDaysLoaded.Id = 13;
            this.m_barLastDaysLoaded.Name = "m_barLastDaysLoaded";
            // 
            // m_ribbonControl
            // 
            this.m_ribbonControl.Controller = this.m_barAndDockingController;
            this.m_ribbonControl.ExpandCollapseItem.Id = 0;
            this.m_ribbonControl.Images = this.m_imageCollection;
            this.m_ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_ribbonControl.ExpandCollapseItem,
            this.bbItemOpenSelectedComputer,
            this.bbItemRefresh,
            this.bbItemSelectAll,
            this.bbItemUnselectAll,
            this.bbItemOpenUrl,
            this.bbItemBatch1,
            this.bbItemBatch2,
            this.bbItemBatch3,
            this.bbItemBatch4,
            this.bbItemBatch5,
            this.bbItemBatchAll,
            this.m_barLastDaysLoaded,
            this.bbItemBatch7,
            this.bbItemBatch8,
            this.bbItemBatch9});
            this.m_ribbonControl.LargeImages = this.m_imageCollectionLarge;
            this.m_ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.m_ribbonControl.MaxItemId = 6;
            this.m_ribbonControl.Name = "m_ribbonControl";
            this.m_ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.m_ribbonPage});
            this.m_ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.m_ribbonControl.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.m_ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.m_ribbonControl.ShowMoreCommandsButton = DevExpress.Utils.DefaultBoolean.False;
            this.m_ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.m_ribbonControl.ShowToolbarCustomizeItem = false;
            this.m_ribbonControl.Size = new System.Drawing.Size(1198, 126);
            this.m_ribbonControl.StatusBar = this.m_ribbonStatusBar;
            this.m_ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.m_ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // m_imageCollection
            // 
            this.m_imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("m_imageCollection.ImageStream")));
            this.m_imageCollection.Images.SetKeyName(0, "OpenComputer");
            this.m_imageCollection.Images.SetKeyName(1, "Refresh");
            this.m_imageCollection.Images.SetKeyName(2, "Web");
            this.m_imageCollection.Images.SetKeyName(3, "UnselectAll");
            this.m_imageCollection.Images.SetKeyName(4, "SelectAll");
            // 
            // bbItemOpenSelectedComputer
            // 
            this.bbItemOpenSelectedComputer.Caption = "Open Selected";
            this.bbItemOpenSelectedComputer.Id = 0;
            this.bbItemOpenSelectedComputer.ImageOptions.ImageIndex = 0;
            this.bbItemOpenSelectedComputer.ImageOptions.LargeImageIndex = 0;
            this.bbItemOpenSelectedComputer.Name = "bbItemOpenSelectedComputer";
            this.bbItemOpenSelectedComputer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemOpenSelectedComputer_ItemClick);
            // 
            // bbItemRefresh
            // 
            this.bbItemRefresh.Caption = "Refresh";
            this.bbItemRefresh.Id = 1;
            this.bbItemRefresh.ImageOptions.ImageIndex = 1;
            this.bbItemRefresh.ImageOptions.LargeImageIndex = 1;
            this.bbItemRefresh.Name = "bbItemRefresh";
            this.bbItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemRefresh_ItemClick);
            // 
            // bbItemOpenUrl
            // 
            this.bbItemOpenUrl.Caption = "Learn More";
            this.bbItemOpenUrl.Id = 5;
            this.bbItemOpenUrl.ImageOptions.ImageIndex = 2;
            this.bbItemOpenUrl.ImageOptions.LargeImageIndex = 2;
            this.bbItemOpenUrl.LargeWidth = 80;
            this.bbItemOpenUrl.Name = "bbItemOpenUrl";
            this.bbItemOpenUrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemOpenUrl_ItemClick);
            // 
            // bbItemBatch1
            // 
            this.bbItemBatch1.Caption = "Today";
            this.bbItemBatch1.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.bbItemBatch1.GroupIndex = 1;
            this.bbItemBatch1.Id = 7;
            this.bbItemBatch1.ItemAppearance.Pressed.BackColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.bbItemBatch1.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.bbItemBatch1.Name = "bbItemBatch1";
            this.bbItemBatch1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemBatch1_ItemClick);
            // 
            // bbItemBatch2
            // 
            this.bbItemBatch2.Caption = "Last Day";
            this.bbItemBatch2.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.bbItemBatch2.GroupIndex = 1;
            this.bbItemBatch2.Id = 8;
            this.bbItemBatch2.ItemAppearance.Pressed.BackColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.bbItemBatch2.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.bbItemBatch2.Name = "bbItemBatch2";
            this.bbItemBatch2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemBatch2_ItemClick);
            // 
            // bbItemBatch3
            // 
            this.bbItemBatch3.Caption = "Last 7 Days";
            this.bbItemBatch3.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.bbItemBatch3.GroupIndex = 1;
            this.bbItemBatch3.Id = 9;
            this.bbItemBatch3.ItemAppearance.Pressed.BackColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.bbItemBatch3.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.bbItemBatch3.Name = "bbItemBatch3";
            this.bbItemBatch3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemBatch3_ItemClick);
            // 
            // bbItemBatch4
            // 
            this.bbItemBatch4.Caption = "Last 30 Days";
            this.bbItemBatch4.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.bbItemBatch4.GroupIndex = 1;
            this.bbItemBatch4.Id = 10;
            this.bbItemBatch4.ItemAppearance.Pressed.BackColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.bbItemBatch4.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.bbItemBatch4.Name = "bbItemBatch4";
            this.bbItemBatch4.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemBatch4_ItemClick);
            // 
            // bbItemBatch5
            // 
            this.bbItemBatch5.Caption = "Last 60 Days";
            this.bbItemBatch5.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.bbItemBatch5.GroupIndex = 1;
            this.bbItemBatch5.Id = 11;
            this.bbItemBatch5.ItemAppearance.Pressed.BackColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.bbItemBatch5.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.bbItemBatch5.Name = "bbItemBatch5";
            this.bbItemBatch5.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemBatch5_ItemClick);
            // 
            // bbItemBatchAll
            // 
            this.bbItemBatchAll.Caption = "All";
            this.bbItemBatchAll.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.bbItemBatchAll.GroupIndex = 1;
            this.bbItemBatchAll.Id = 12;
            this.bbItemBatchAll.ItemAppearance.Pressed.BackColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.bbItemBatchAll.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.bbItemBatchAll.Name = "bbItemBatchAll";
            this.bbItemBatchAll.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemBatchAll_ItemClick);
            // 
            // bbItemBatch7
            // 
            this.bbItemBatch7.Caption = "Last 90 Days";
            this.bbItemBatch7.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.bbItemBatch7.GroupIndex = 1;
            this.bbItemBatch7.Id = 15;
            this.bbItemBatch7.ItemAppearance.Pressed.BackColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.bbItemBatch7.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.bbItemBatch7.Name = "bbItemBatch7";
            this.bbItemBatch7.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemBatch7_ItemClick);
            // 
            // bbItemBatch8
            // 
            this.bbItemBatch8.Caption = "Last 180 Days";
            this.bbItemBatch8.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.bbItemBatch8.GroupIndex = 1;
            this.bbItemBatch8.Id = 16;
            this.bbItemBatch8.ItemAppearance.Pressed.BackColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.bbItemBatch8.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.bbItemBatch8.Name = "bbItemBatch8";
            this.bbItemBatch8.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemBatch8_ItemClick);
            // 
            // bbItemBatch9
            // 
            this.bbItemBatch9.Caption = "Last 360 Days";
            this.bbItemBatch9.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.bbItemBatch9.GroupIndex = 1;
            this.bbItemBatch9.Id = 17;
            this.bbItemBatch9.ItemAppearance.Pressed.BackColor = System.Drawing.Color.FromArgb(77, 130, 184);
            this.bbItemBatch9.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.bbItemBatch9.Name = "bbItemBatch9";
            this.bbItemBatch9.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bbItemBatch9_ItemClick);
            // 
            // m_imageCollectionLarge
            // 
            this.m_imageCollectionLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.m_imageCollectionLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("m_imageCollectionLarge.ImageStream")));
            this.m_imageCollectionLarge.Images.SetKeyName(0, "OpenComputer");
            this.m_imageCollectionLarge.Images.SetKeyName(1, "Refresh");
            this.m_imageCollectionLarge.Images.SetKeyName(2, "Web");
            // 
            // m_ribbonPage
            // 
            this.m_ribbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.m_ribbonPageGroupActions,
            this.m_ribbonPageGroupFilter,
            this.m_ribbonPageGroupHelp});
            this.m_ribbonPage.Name = "m_ribbonPage";
            this.m_ribbonPage.Text = "Illegal Computers";
            // 
            // m_ribbonPageGroupActions
            // 
            this.m_ribbonPageGroupActions.ItemLinks.Add(this.bbItemOpenSelectedComputer);
            this.m_ribbonPageGroupActions.ItemLinks.Add(this.bbItemRefresh);
            this.m_ribbonPageGroupActions.Name = "m_ribbonPageGroupActions";
            this.m_ribbonPageGroupActions.Text = "Actions";
            // 
            // m_ribbonPageGroupFilter
            // 
            this.m_ribbonPageGroupFilter.ItemLinks.Add(this.bbItemBatch1);
            this.m_ribbonPageGroupFilter.ItemLinks.Add(this.bbItemBatch2);
            this.m_ribbonPageGroupFilter.ItemLinks.Add(this.bbItemBatch3);
            this.m_ribbonPageGroupFilter.ItemLinks.Add(this.bbItemBatch4);
            this.m_ribbonPageGroupFilter.ItemLinks.Add(this.bbItemBatch5);
            this.m_ribbonPageGroupFilter.ItemLinks.Add(this.bbItemBatch7);
            this.m_ribbonPageGroupFilter.ItemLinks.Add(this.bbItemBatch8);
            this.m_ribbonPageGroupFilter.ItemLinks.Add(this.bbItemBatch9);
            this.m_ribbonPageGroupFilter.ItemLinks.Add(this.bbItemBatchAll);
            this.m_ribbonPageGroupFilter.Name = "m_ribbonPageGroupFilter";
            this.m_ribbonPageGroupFilter.Text = "Filter";
            // 
            // m_ribbonPageGroupHelp
            // 
            this.m_ribbonPageGroupHelp.ItemLinks.Add(this.bbItemOpenUrl);
            this.m_ribbonPageGroupHelp.Name = "m_ribbonPageGroupHelp";
            this.m_ribbonPageGroupHelp.Text = "Help";
            // 
            // m_gridControl
            // 
            this.m_gridControl.Location = new System.Drawing.Point(0, 129);
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.Size = new System.Drawing.Size(784, 363);
            this.m_gridControl.TabIndex = 37;
            this.m_gridControl.ToolTipController = this.m_toolTipController1;
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            // 
            // m_gridView
            // 
            this.m_gridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.m_gridView.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_gridView.Appearance.FocusedRow.Options.UseTextOptions = true;
            this.m_gridView.Appearance.FocusedRow.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.m_gridView.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.m_gridView.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.m_gridView.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_gridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(79, 101, 125);
            this.m_gridView.Appearance.Row.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.m_gridView.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.m_gridView.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_gridView.DetailTabHeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.m_gridView.GridControl = this.m_gridControl;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.ReadOnly = true;
            this.m_gridView.OptionsDetail.EnableMasterViewMode = false;
            this.m_gridView.OptionsSelection.MultiSelect = true;
            this.m_gridView.OptionsView.ColumnAutoWidth = false;
            this.m_gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.m_gridView.OptionsView.EnableAppearanceOddRow = true;
            this.m_gridView.OptionsView.ShowFooter = true;
            this.m_gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
            this.m_gridView.Layout += new System.EventHandler(this.IllegalComputersFrm_Activated);
            // 
            // m_toolTipController1
            // 
            this.m_toolTipController1.AllowHtmlText = true;
            this.m_toolTipController1.KeepWhileHovered = true;
            this.m_toolTipController1.Rounded = true;
            this.m_toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.m_toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.controller_GetActiveObjectInfo);
            // 
            // m_ribbonPage2
            // 
            this.m_ribbonPage2.Name = "m_ribbonPage2";
            this.m_ribbonPage2.Text = "ribbonPage2";
            // 
            // IllegalComputersFrm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1198, 808);
            this.Controls.Add(this.m_ribbonControl);
            this.Controls.Add(this.m_ribbonStatusBar);
            this.Controls.Add(this.m_gridControl);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.Name = "IllegalComputersFrm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Illegal Computers";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IllegalComputersFrm_FormClosing);
            this.Load += new System.EventHandler(this.IllegalComputersFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageCollectionLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
} ///============EOF======================
