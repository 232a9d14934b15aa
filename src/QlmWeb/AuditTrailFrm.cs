/*
 * Shows audit-trail records fetched from a web service in a grid and lets the user filter, export,
 * import and delete them. Each server refresh goes through RefreshAllQueries, which asks
 * BuildFilterString for a SQL filter built from the days-back value in m_nFilter and the checked
 * category boxes, fetches the matching rows as XML and hands the resulting DataSet to RunQuery for
 * binding. The ribbon radio items set the days value through ApplyDaysFilter, and each category
 * checkbox refreshes on every change. The three delete paths obtain a filter, send it through an
 * AdminLicenseClient and refresh only when the call succeeds. Window geometry, grid layout, the
 * days value and the category bits are kept in application settings between sessions.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using ZallaTra;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace QlmWeb
{
    public class AuditTrailFrm : XtraForm
    {
        private const string kModuleName = "AuditTrailFrm";
        /// <summary>
        /// Last DataSet loaded from the server; this, not whatever the grid currently shows, is
        /// what the export button writes.
        /// </summary>
        private DataSet m_dsAudit = null;
        private IsQueriesMgr m_queriesMgr = null;
        private WebServiceProfile m_webServiceProfile;
        private Type m_type;
        private bool m_bLoading = false;
        /// <summary>
        /// Days to look back from now; -1 adds no date condition, 0 keeps only rows from the
        /// current instant onward.
        /// </summary>
        private int m_nFilter = -1;
        /// <summary>
        /// Popup that RunQuery attaches to a grid column; it holds one read-only RichTextBox filled
        /// when the popup opens.
        /// </summary>
        private PopupContainerControl m_PopupContainerControl;
        /// <summary>
        /// Owns saving and restoring the grid layout; its LastLayout is written to settings on
        /// close.
        /// </summary>
        private QlmGridCustomizationHelper m_gridHelper = null;
        private int m_nAuditLogDays = 14;

        private IContainer components = null;
        private RibbonControl ribbonControl;
        private ImageCollection imageCollection;
        private BarButtonItem btnOpenDataExportFile;
        private BarButtonItem btnRefreshAllQueries;
        private BarButtonItem btnSaveCurrentDataExport;
        private BarButtonItem btnClearAuditTrail;
        private BarCheckItem btnClearFilter;
        private BarCheckItem btnTodayFilter;
        private BarCheckItem rbtnWeekFilter;
        private BarCheckItem btnMonthFilter;
        private BarCheckItem btnTwoMonthsFilter;
        private BarCheckItem btnAllFilter;
        private ImageCollection imageCollectionLarge;
        private RibbonPage ribbonPageAudit;
        private RibbonPageGroup ribbonPageGroupFile;
        private RibbonPageGroup ribbonPageGroupDays;
        private GridControl gridControlMain;
        private GridView gridMain;
        private GridColumn colCreationTime;
        private GridColumn colInfo3;
        private GridColumn colInfo1;
        private GridColumn colInfo2;
        private GridColumn colDescription;
        private ImageList imageList;
        private RibbonStatusBar ribbonStatusBar;
        private BarStaticItem lblDaysFilter;
        private BarStaticItem lblRecordCount;
        private GridColumn colID;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;
        private BarButtonItem btnDeleteAuditRecords;
        private RibbonPageGroup ribbonPageGroupActions;
        private BarCheckItem chkActionFilter1;
        private BarCheckItem chkActionFilter2;
        private BarCheckItem chkActionFilter3;
        private BarCheckItem chkActionFilter4;
        private BarCheckItem chkActionFilter5;
        private BarButtonItem btnDeleteSelected;

        /// <summary>
        /// Bit values match the masks the constructor tests on the saved category setting (1, 2, 4,
        /// 8, 16).
        /// </summary>
        private enum AuditFilterFlags
        {
            Category1 = 0x01,
            Category2 = 0x02,
            Category3 = 0x04,
            Category4 = 0x08,
            Category5 = 0x10
        }

        public AuditTrailFrm(WebServiceProfile webServiceProfile, IsQueriesMgr queriesMgr)
        {
            m_webServiceProfile = webServiceProfile;
            m_queriesMgr = queriesMgr;
            m_type = typeof(DateTime);

            // The grid and status bar must exist before the layout helper is created with them.
            InitializeComponent();
            m_gridHelper = new QlmGridCustomizationHelper(gridControlMain, ribbonStatusBar, StringTable.GetString2(585438), StringTable.GetString2(585417), Properties.Settings.Default.lastAuditTrailLayout);

            // Checkboxes are set from the saved bits before HookActionFilterEvents runs, so
            // restoring state here triggers no server refresh; for example, a saved value of 5
            // checks boxes 1 and 3 only.
            int nActionFilter = Properties.Settings.Default.lastAuditTrailCategoryFilter;
            chkActionFilter1.Checked = (nActionFilter & 1) != 0;
            chkActionFilter2.Checked = (nActionFilter & 2) != 0;
            chkActionFilter3.Checked = (nActionFilter & 4) != 0;
            chkActionFilter4.Checked = (nActionFilter & 8) != 0;
            chkActionFilter5.Checked = (nActionFilter & 16) != 0;

            HookActionFilterEvents();
            CreatePopupContainer();

            // Docking is fixed up in code because the designer leaves the status bar undocked;
            // bringing the grid to front makes Fill take the space left by the ribbon and status
            // bar.
            ribbonStatusBar.Dock = DockStyle.Bottom;
            gridControlMain.Dock = DockStyle.Fill;
            gridControlMain.BringToFront();
        }

        /// <summary>
        /// These handlers are attached here rather than in InitializeComponent so that the
        /// constructor can restore checkbox state without each change firing a refresh.
        /// </summary>
        private void HookActionFilterEvents()
        {
            chkActionFilter1.CheckedChanged += new ItemClickEventHandler(chkActionFilter1_CheckedChanged);
            chkActionFilter2.CheckedChanged += new ItemClickEventHandler(chkActionFilter2_CheckedChanged);
            chkActionFilter3.CheckedChanged += new ItemClickEventHandler(chkActionFilter3_CheckedChanged);
            chkActionFilter4.CheckedChanged += new ItemClickEventHandler(chkActionFilter4_CheckedChanged);
            chkActionFilter5.CheckedChanged += new ItemClickEventHandler(chkActionFilter5_CheckedChanged);
        }

        private void CreatePopupContainer()
        {
            RichTextBox richTextBox = new RichTextBox();
            richTextBox.Dock = DockStyle.Fill;
            richTextBox.Name = StringTable.GetString2(585717);
            richTextBox.ReadOnly = true;

            m_PopupContainerControl = new PopupContainerControl();
            m_PopupContainerControl.Name = StringTable.GetString2(585230);
            m_PopupContainerControl.Controls.Add(richTextBox);

            repositoryItemPopupContainerEdit.PopupControl = m_PopupContainerControl;
        }

        /// <summary>
        /// Combines an optional date condition and an optional category condition; either part
        /// alone is returned as is, both are joined with a separator string, and with neither the
        /// result is empty.
        /// </summary>
        private string BuildFilterString()
        {
            string sqlFilter = string.Empty;
            string sDateFilter = string.Empty;

            if (m_nFilter > -1)
            {
                // The cut-off is taken in UTC and formatted with the SQL settings' date format;
                // with m_nFilter at 7 it is now minus seven days, with 0 it is now itself.
                DateTime dtFrom = DateTime.UtcNow;
                dtFrom = dtFrom - new TimeSpan(m_nFilter, 0, 0, 0);
                string sFrom = dtFrom.ToString(m_queriesMgr.sqlSettings.sqlDateTimeFormat);
                sDateFilter = m_queriesMgr.FormatSql(StringTable.GetString2(585675), StringTable.GetString2(585653), StringTable.GetString2(583854), sFrom);
            }

            string sActionFilter = BuildActionFilter();

            if (!string.IsNullOrEmpty(sDateFilter))
                sqlFilter = sDateFilter;

            if (!string.IsNullOrEmpty(sActionFilter))
            {
                if (!string.IsNullOrEmpty(sqlFilter))
                    sqlFilter += StringTable.GetString2(583841);
                sqlFilter += sActionFilter;
            }

            return sqlFilter;
        }

        /// <summary>
        /// Any exception, including one from creating the wait form, lands in the outer catch and
        /// is only logged, so the grid keeps its previous data.
        /// </summary>
        private void RefreshAllQueries()
        {
            SplashScreenManager splashManager = null;
            string sResponse = null;
            try
            {
                // Positions the wait form at a fixed offset from the centre of this form.
                Point location = new Point(Left + Width / 2 - 123, Top + Height / 2 - 36);
                splashManager = new SplashScreenManager(this, typeof(WaitForm1), true, true, SplashFormStartPosition.Default, location);
                try
                {
                    splashManager.ShowWaitForm();

                    // A fresh license client is built for each refresh and pointed at the
                    // profile's URL, admin key and proxy settings.
                    QlmLicense lic = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                    lic.DefaultWebServiceUrl = m_webServiceProfile.Url;
                    lic.AdminEncryptionKey = m_webServiceProfile.AdminEncryptionKey;
                    global::QlmUIUtils.QlmDataConnection.SetupProxyServer(lic, QlmProxyData.proxyData, m_webServiceProfile.WSCredentials);

                    string sDataSet = string.Empty;
                    string sFilter = BuildFilterString();
                    // The data comes back as an XML string in sDataSet, while sResponse carries
                    // the status that ParseResults checks next.
                    lic.GetDataSetEx(string.Empty, StringTable.GetString2(583787), sFilter, ref sDataSet, out sResponse);

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string sMessage = string.Empty;
                    if (lic.ParseResults(sResponse, ref licenseInfo, ref sMessage))
                    {
                        m_dsAudit = QlmXmlUtils.LoadDataSetFromXml(sDataSet);
                        // Only a successful response replaces m_dsAudit; on failure the old
                        // DataSet and grid stay as they were.
                        RunQuery(m_dsAudit);
                    }
                    else
                    {
                        // The wait form is closed before the error box is shown; the finally block
                        // closes it only if it is still visible.
                        splashManager.CloseWaitForm();
                        XtraMessageBox.Show(this, sMessage, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    if (splashManager != null)
                    {
                        if (splashManager.IsSplashFormVisible)
                            splashManager.CloseWaitForm();
                        splashManager.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(583748), 5, StringTable.GetString2(584176));
            }
        }

        /// <summary>
        /// Binds a DataSet to the grid, whether it came from the server or from a file; a null or
        /// table-less set leaves the grid unchanged but still resets the cursor and m_bLoading.
        /// </summary>
        private void RunQuery(DataSet ds)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                if ((ds != null) && (ds.Tables.Count > 0))
                {
                    // DataMember names the table to show, so it is set before DataSource to bind
                    // that table directly.
                    gridControlMain.DataMember = StringTable.GetString2(583327);
                    gridControlMain.DataSource = ds;
                    gridControlMain.RefreshDataSource();

                    // The column is only present when the bound data has that field, so a missing
                    // column is skipped rather than treated as an error.
                    GridColumn colDateInUTC = gridMain.Columns["DateInUTC"];
                    if (colDateInUTC != null)
                    {
                        colDateInUTC.DisplayFormat.FormatType = FormatType.DateTime;
                        colDateInUTC.DisplayFormat.FormatString = StringTable.GetString2(583211);
                        colDateInUTC.OptionsColumn.ReadOnly = true;
                        colDateInUTC.OptionsColumn.AllowEdit = false;
                    }

                    // Gives the column the popup editor so a long value can be read in the
                    // RichTextBox.
                    gridMain.Columns[StringTable.GetString2(583213)].ColumnEdit = repositoryItemPopupContainerEdit;

                    // The count is taken from the first table, whichever table DataMember selects.
                    lblRecordCount.Caption = string.Format("Record Count : {0}", ds.Tables[0].Rows.Count);

                    // The layout is restored after binding so that it applies to columns that now
                    // exist.
                    m_gridHelper.RestoreLayout();
                }
                return;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, "RunQuery", 10, "DRS0071");
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
                // Clearing this after binding lets FormClosing tell whether a Layout event has
                // fired since the last load.
                m_bLoading = false;
            }
        }

        /// <summary>
        /// Rewrites the display text of creation-time cells into local time; other columns and
        /// empty cells keep their normal text.
        /// </summary>
        private void gridMain_CustomDrawCell(
            object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (IsDisposed)
                {
                    return;
                }

                // change displayed time to local time zone
                if ((e.Column.Name != "colCreationTime") ||
                    (e.CellValue == null) ||
                    (e.CellValue == DBNull.Value))
                {
                    return;
                }

                // DateTime.MinValue cells keep the column's normal formatting; a cell that is not
                // a DateTime throws on the cast and is only logged.
                if ((DateTime)e.CellValue != DateTime.MinValue)
                {
                    DateTime dt = ((DateTime)e.CellValue);
                    // ToLocalTime treats an Unspecified or UTC value as UTC, so a stored 12:00
                    // shows as 14:00 on a UTC+2 machine.
                    dt = dt.ToLocalTime();
                    e.DisplayText = dt.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(
                    ex, "ChangeDisplayTimeToLocalTimeZone", 20, "DRS125");
            }
        }

        private void AuditTrailFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_bLoading is true only if a grid Layout event happened after the last RunQuery, and
            // only then is the layout also written to an XML file in the user directory.
            if (m_bLoading)
            {
                string sLayoutFilePath = Path.Combine(TelroNex.UserDir, StringTable.GetString2(528012));
                gridMain.SaveLayoutToXml(sLayoutFilePath);
            }

            Properties.Settings.Default.auditTrailFrmGeometry = IsUIUtils.IsForm.GeometryToString(this);

            if (m_gridHelper != null)
            {
                Properties.Settings.Default.lastAuditTrailLayout = m_gridHelper.LastLayout;
            }

            try
            {
                // Each checked box adds the bits parsed from its Tag; for the value to read back
                // correctly, each Tag must parse to the same bit the constructor tests for that
                // box.
                int val = 0;
                if (chkActionFilter1.Checked)
                    val |= Convert.ToInt32(chkActionFilter1.Tag);
                if (chkActionFilter2.Checked)
                    val |= Convert.ToInt32(chkActionFilter2.Tag);
                if (chkActionFilter3.Checked)
                    val |= Convert.ToInt32(chkActionFilter3.Tag);
                if (chkActionFilter4.Checked)
                    val |= Convert.ToInt32(chkActionFilter4.Tag);
                if (chkActionFilter5.Checked)
                    val |= Convert.ToInt32(chkActionFilter5.Tag);

                // If any Tag fails to convert, the catch skips this assignment and the previously
                // saved category value stays.
                Properties.Settings.Default.lastAuditTrailCategoryFilter = val;
            }
            catch { }

            // All the settings above are persisted with this single Save call.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Any layout change, such as sorting, resizing or moving a column, marks the layout to be
        /// saved on close.
        /// </summary>
        private void gridMain_Layout(object sender, EventArgs e)
        {
            m_bLoading = true;
        }

        private void btnOpenDataExportFile_ItemClick(object sender,
            ItemClickEventArgs e)
        {
            // Opens a Data Export file from disk
            DataSet cds;
            OpenFileDialog dlg = new OpenFileDialog();
            try
            {
                dlg.Filter = StringTable.GetString2(527891);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                cds = new DataSet(StringTable.GetString2(528345));
                // Schema is read before data so that column types come from the file rather than
                // being inferred as strings.
                cds.ReadXmlSchema(dlg.FileName);
                cds.ReadXml(dlg.FileName);

                // The file's data is only displayed; m_dsAudit keeps the last server result.
                RunQuery(cds);
            }
            finally
            {
                if (dlg != null)
                    dlg.Dispose();
            }
        }

        private void btnSaveCurrentDataExport_ItemClick(object sender,
            ItemClickEventArgs e)
        {
            // Saves current query as a Data Export file to disk
            SaveFileDialog dlg = new SaveFileDialog();
            try
            {
                dlg.Filter = StringTable.GetString2(528328);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // With nothing fetched yet the dialog still opens but no file is written.
                    if (m_dsAudit != null)
                        m_dsAudit.WriteXml(dlg.FileName, XmlWriteMode.WriteSchema);
                }
            }
            finally
            {
                if (dlg != null)
                    dlg.Dispose();
            }
        }

        private void btnClearAuditTrail_ItemClick(object sender,
            ItemClickEventArgs e)
        {
            // Deletes all audit records that match the current filter
            string sQuestion = StringTable.GetString2(528289);
            if (XtraMessageBox.Show(this, sQuestion, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // With no days limit and all or none of the categories checked, this filter is empty
            // and is passed on unchanged.
            string sFilter = BuildFilterString();
            Util.ValidateSqlFilter(sFilter, m_webServiceProfile.AdminEncryptionKey);

            AdminLicenseClient adminClient = new AdminLicenseClient();
            adminClient.DefaultWebServiceUrl = m_webServiceProfile.Url;
            adminClient.AdminEncryptionKey = m_webServiceProfile.AdminEncryptionKey;
            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(adminClient, QlmProxyData.proxyData, m_webServiceProfile.WSCredentials);

            string sResponse = null;
            // The grid is refreshed only when the service reports success; a failure shows
            // nothing.
            if (adminClient.DeleteAuditTrail(string.Empty, sFilter, ref sResponse))
            {
                RefreshAllQueries();
            }
        }

        private void btnRefreshAllQueries_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshAllQueries();
        }

        /// <summary>
        /// Stores the days value, persists it only when it changed, updates the status-bar label
        /// and refreshes; any exception, including from settings, is swallowed.
        /// </summary>
        private void ApplyDaysFilter(int filter)
        {
            try
            {
                this.m_nFilter = filter;

                if (filter != Properties.Settings.Default.lastAuditTrailFilter)
                {
                    Properties.Settings.Default.lastAuditTrailFilter = filter;
                    Properties.Settings.Default.Save();
                }

                // Positive values show as a day count, 0 as a cleared filter and negatives as all
                // records.
                if (filter > 0)
                    lblDaysFilter.Caption = string.Format("Days: {0}", filter);
                else if (filter == 0)
                    lblDaysFilter.Caption = "Filters: Clear";
                else
                    lblDaysFilter.Caption = "Filters: All";

                RefreshAllQueries();
            }
            catch
            {
            }
        }

        private void btnClearFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The radio group raises CheckedChanged on both the item being checked and the one
            // being unchecked, so acting only when Checked avoids a second refresh.
            if (btnClearFilter.Checked)
                ApplyDaysFilter(0);
        }

        private void btnTodayFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (btnTodayFilter.Checked)
                ApplyDaysFilter(1);
        }

        private void rbtnWeekFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (rbtnWeekFilter.Checked)
                ApplyDaysFilter(7);
        }

        private void btnMonthFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (btnMonthFilter.Checked)
                ApplyDaysFilter(30);
        }

        private void btnTwoMonthsFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (btnTwoMonthsFilter.Checked)
                ApplyDaysFilter(60);
        }

        private void btnAllFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (btnAllFilter.Checked)
                ApplyDaysFilter(-1);
        }

        private void AuditTrailFrm_Load(object sender, EventArgs e)
        {
            IsUIUtils.IsForm.GeometryFromString(Properties.Settings.Default.auditTrailFrmGeometry, this, true);
            // Load applies the saved days value and refreshes once, after the saved window
            // geometry is restored.
            ApplyDaysFilter(Properties.Settings.Default.lastAuditTrailFilter);
        }

        /// <summary>
        /// Fills the popup's text box with a cell value from the first selected row; if nothing is
        /// selected, indexing rows[0] throws and the catch leaves the text box unchanged.
        /// </summary>
        private void repositoryItemPopupContainerEdit_Popup(object sender, EventArgs e)
        {
            try
            {
                if (m_PopupContainerControl == null)
                {
                    return;
                }

                // The string indexer returns null when no child has that name, which the check
                // below handles.
                RichTextBox richTextBox = (RichTextBox)m_PopupContainerControl.Controls[StringTable.GetString2(527563)];
                if (richTextBox == null)
                {
                    return;
                }

                int[] rows = gridMain.GetSelectedRows();
                richTextBox.Text = Convert.ToString(gridMain.GetRowCellValue(rows[0], gridMain.Columns[StringTable.GetString2(527538)]));
            }
            catch
            {
            }
        }

        private void btnDeleteAuditRecords_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog supplies its own delete filter, separate from the filter used by the
            // grid.
            AuditTrailDeleteFrm frm = new AuditTrailDeleteFrm(m_queriesMgr);
            if (frm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            string sFilter = frm.DeleteFilter;
            // An empty filter stops the call here, so this path never sends an empty delete
            // request.
            if (string.IsNullOrEmpty(sFilter))
            {
                XtraMessageBox.Show(this, StringTable.GetString2(527523), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Util.ValidateSqlFilter(sFilter, m_webServiceProfile.AdminEncryptionKey);

            AdminLicenseClient adminClient = new AdminLicenseClient();
            adminClient.DefaultWebServiceUrl = m_webServiceProfile.Url;
            adminClient.AdminEncryptionKey = m_webServiceProfile.AdminEncryptionKey;
            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(adminClient, QlmProxyData.proxyData, m_webServiceProfile.WSCredentials);

            string sResponse = null;
            if (adminClient.DeleteAuditTrail(string.Empty, sFilter, ref sResponse))
            {
                RefreshAllQueries();
            }
        }

        /// <summary>
        /// Returns a bracketed OR-style list of category conditions, one per checked box; when all
        /// five are checked there is no restriction, and when none are checked the fragment stays
        /// empty, so both cases return an empty string.
        /// </summary>
        private string BuildActionFilter()
        {
            string sqlFragment = string.Empty;

            if (chkActionFilter1.Checked && chkActionFilter2.Checked && chkActionFilter3.Checked &&
                chkActionFilter4.Checked && chkActionFilter5.Checked)
                return string.Empty;

            if (chkActionFilter1.Checked)
                sqlFragment += string.Format(StringTable.GetString2(527449));

            if (chkActionFilter2.Checked)
            {
                // The separator goes only between fragments; for example, boxes 1 and 3 give
                // fragment1 + separator + fragment3.
                if (!string.IsNullOrEmpty(sqlFragment))
                    sqlFragment += StringTable.GetString2(527412);
                // Category 2 is built from four concatenated pieces instead of one.
                sqlFragment += StringTable.GetString2(527401);
                sqlFragment += string.Format(StringTable.GetString2(527364));
                sqlFragment += string.Format(StringTable.GetString2(527405));
                sqlFragment += StringTable.GetString2(527033);
            }

            if (chkActionFilter3.Checked)
            {
                if (!string.IsNullOrEmpty(sqlFragment))
                    sqlFragment += StringTable.GetString2(527412);
                sqlFragment += string.Format(StringTable.GetString2(524405));
            }

            if (chkActionFilter4.Checked)
            {
                if (!string.IsNullOrEmpty(sqlFragment))
                    sqlFragment += StringTable.GetString2(527412);
                sqlFragment += string.Format(StringTable.GetString2(524358));
            }

            if (chkActionFilter5.Checked)
            {
                if (!string.IsNullOrEmpty(sqlFragment))
                    sqlFragment += StringTable.GetString2(527412);
                sqlFragment += string.Format(StringTable.GetString2(531011));
            }

            // Prefix and suffix wrap the whole list so that it joins with the date condition as a
            // single term.
            if (!string.IsNullOrEmpty(sqlFragment))
                sqlFragment = string.Concat(StringTable.GetString2(530967), sqlFragment, StringTable.GetString2(530306));

            return sqlFragment;
        }

        /// <summary>
        /// Every category change re-queries the server, because the category condition is part of
        /// the server-side filter rather than a grid filter.
        /// </summary>
        private void ApplyActionFilter()
        {
            RefreshAllQueries();
        }

        private void chkActionFilter1_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ApplyActionFilter();
        }

        private void chkActionFilter2_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ApplyActionFilter();
        }

        private void chkActionFilter3_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ApplyActionFilter();
        }

        private void chkActionFilter4_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ApplyActionFilter();
        }

        private void chkActionFilter5_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ApplyActionFilter();
        }

        /// <summary>
        /// Deletes the selected records by ID on the server, using a WHERE clause built from one
        /// entry per selected data row.
        /// </summary>
        private void btnDeleteSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            int[] rows = gridMain.GetSelectedRows();
            if (rows.Length == 0)
            {
                XtraMessageBox.Show(this, StringTable.GetString2(529131), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string sQuestion = string.Format(StringTable.GetString2(529003), rows.Length);
            if (XtraMessageBox.Show(this, sQuestion, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            IsSqlStatementBuilder sqlBuilder = new IsSqlStatementBuilder(ZallaTraFactory.SqlSyntax.Sql);
            for (int i = 0; i < rows.Length; i++)
            {
                int rowHandle = rows[i];
                // Group rows have no record behind them, so they are skipped; a selection made
                // only of group rows leads to the empty-clause message below.
                if (gridMain.IsGroupRow(rowHandle))
                    continue;

                // The cast requires the ID cell to hold a boxed int; any other type throws out of
                // the handler.
                int id = (int)gridMain.GetRowCellValue(rowHandle, StringTable.GetString2(534977));
                // Each ID is added as an integer comparison, and the last argument joins it to the
                // earlier entries; for example, three selected rows give three joined entries.
                sqlBuilder.AddWhereEntry(StringTable.GetString2(534977), id.ToString(), StringTable.GetString2(533383), IsSqlStatementBuilder.SqlType.SqlInt, true, StringTable.GetString2(539907));
            }

            string sFilter = sqlBuilder.GetWhereClause();
            if (string.IsNullOrEmpty(sFilter))
            {
                XtraMessageBox.Show(this, StringTable.GetString2(529131), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Util.ValidateSqlFilter(sFilter, m_webServiceProfile.AdminEncryptionKey);

            AdminLicenseClient adminClient = new AdminLicenseClient();
            adminClient.DefaultWebServiceUrl = m_webServiceProfile.Url;
            adminClient.AdminEncryptionKey = m_webServiceProfile.AdminEncryptionKey;
            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(adminClient, QlmProxyData.proxyData, m_webServiceProfile.WSCredentials);

            string sResponse = null;
            if (adminClient.DeleteAuditTrail(string.Empty, sFilter, ref sResponse))
            {
                RefreshAllQueries();
            }
        }

        /// <summary>
        /// Releases the components container, which owns the image collections and image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon with its file, days and category groups, the status bar and the grid
        /// with its columns and popup editor, and wires the button, radio and grid events; the
        /// category checkboxes get their handlers later in the constructor. The grid allows
        /// multiple selection for the delete-selected action and sorts by creation time, newest
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AuditTrailFrm));
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            SuperToolTip superToolTip2 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
            ToolTipItem toolTipItem2 = new ToolTipItem();
            SuperToolTip superToolTip3 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
            ToolTipItem toolTipItem3 = new ToolTipItem();
            SuperToolTip superToolTip4 = new SuperToolTip();
            ToolTipTitleItem toolTipTitleItem4 = new ToolTipTitleItem();
            ToolTipItem toolTipItem4 = new ToolTipItem();
            this.ribbonControl = new RibbonControl();
            this.imageCollection = new ImageCollection(this.components);
            this.btnOpenDataExportFile = new BarButtonItem();
            this.btnRefreshAllQueries = new BarButtonItem();
            this.btnSaveCurrentDataExport = new BarButtonItem();
            this.btnClearAuditTrail = new BarButtonItem();
            this.btnClearFilter = new BarCheckItem();
            this.btnTodayFilter = new BarCheckItem();
            this.rbtnWeekFilter = new BarCheckItem();
            this.btnMonthFilter = new BarCheckItem();
            this.btnTwoMonthsFilter = new BarCheckItem();
            this.btnAllFilter = new BarCheckItem();
            this.lblDaysFilter = new BarStaticItem();
            this.lblRecordCount = new BarStaticItem();
            this.btnDeleteAuditRecords = new BarButtonItem();
            this.chkActionFilter1 = new BarCheckItem();
            this.chkActionFilter2 = new BarCheckItem();
            this.chkActionFilter3 = new BarCheckItem();
            this.chkActionFilter4 = new BarCheckItem();
            this.chkActionFilter5 = new BarCheckItem();
            this.btnDeleteSelected = new BarButtonItem();
            this.imageCollectionLarge = new ImageCollection(this.components);
            this.ribbonPageAudit = new RibbonPage();
            this.ribbonPageGroupFile = new RibbonPageGroup();
            this.ribbonPageGroupDays = new RibbonPageGroup();
            this.ribbonPageGroupActions = new RibbonPageGroup();
            this.ribbonStatusBar = new RibbonStatusBar();
            this.gridControlMain = new GridControl();
            this.gridMain = new GridView();
            this.colDescription = new GridColumn();
            this.colID = new GridColumn();
            this.colCreationTime = new GridColumn();
            this.colInfo1 = new GridColumn();
            this.colInfo2 = new GridColumn();
            this.colInfo3 = new GridColumn();
            this.repositoryItemPopupContainerEdit = new RepositoryItemPopupContainerEdit();
            this.imageList = new ImageList(this.components);
            ((ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((ISupportInitialize)(this.imageCollection)).BeginInit();
            ((ISupportInitialize)(this.imageCollectionLarge)).BeginInit();
            ((ISupportInitialize)(this.gridControlMain)).BeginInit();
            ((ISupportInitialize)(this.gridMain)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemPopupContainerEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Images = this.imageCollection;
            this.ribbonControl.Items.AddRange(new BarItem[] {
                this.ribbonControl.ExpandCollapseItem,
                this.btnOpenDataExportFile,
                this.btnRefreshAllQueries,
                this.btnSaveCurrentDataExport,
                this.btnClearAuditTrail,
                this.btnClearFilter,
                this.btnTodayFilter,
                this.rbtnWeekFilter,
                this.btnMonthFilter,
                this.btnTwoMonthsFilter,
                this.btnAllFilter,
                this.lblDaysFilter,
                this.lblRecordCount,
                this.btnDeleteAuditRecords,
                this.chkActionFilter1,
                this.chkActionFilter2,
                this.chkActionFilter3,
                this.chkActionFilter4,
                this.chkActionFilter5,
                this.btnDeleteSelected});
            this.ribbonControl.LargeImages = this.imageCollectionLarge;
            this.ribbonControl.Location = new Point(0, 0);
            this.ribbonControl.MaxItemId = 24;
            this.ribbonControl.Name = StringTable.GetString2(551351);
            this.ribbonControl.Pages.AddRange(new RibbonPage[] {
                this.ribbonPageAudit});
            this.ribbonControl.ShowApplicationButton = DefaultBoolean.False;
            this.ribbonControl.ShowDisplayOptionsMenuButton = DefaultBoolean.False;
            this.ribbonControl.ShowExpandCollapseButton = DefaultBoolean.False;
            this.ribbonControl.ShowMoreCommandsButton = DefaultBoolean.False;
            this.ribbonControl.ShowPageHeadersMode = ShowPageHeadersMode.Show;
            this.ribbonControl.ShowQatLocationSelector = false;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new Size(1078, 126);
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(StringTable.GetString2(556321))));
            this.imageCollection.Images.SetKeyName(0, StringTable.GetString2(555775));
            this.imageCollection.Images.SetKeyName(1, StringTable.GetString2(555741));
            this.imageCollection.Images.SetKeyName(2, StringTable.GetString2(555560));
            this.imageCollection.Images.SetKeyName(3, StringTable.GetString2(548355));
            this.imageCollection.Images.SetKeyName(4, StringTable.GetString2(548863));
            this.imageCollection.Images.SetKeyName(5, StringTable.GetString2(547150));
            // 
            // btnOpenDataExportFile
            // 
            this.btnOpenDataExportFile.Caption = StringTable.GetString2(547122);
            this.btnOpenDataExportFile.Id = 0;
            this.btnOpenDataExportFile.ImageOptions.ImageIndex = 0;
            this.btnOpenDataExportFile.ImageOptions.LargeImageIndex = 0;
            this.btnOpenDataExportFile.Name = StringTable.GetString2(547112);
            toolTipTitleItem1.Text = StringTable.GetString2(547085);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = StringTable.GetString2(547074);
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnOpenDataExportFile.SuperTip = superToolTip1;
            this.btnOpenDataExportFile.ItemClick += new ItemClickEventHandler(this.btnOpenDataExportFile_ItemClick);
            // 
            // btnRefreshAllQueries
            // 
            this.btnRefreshAllQueries.Caption = StringTable.GetString2(546539);
            this.btnRefreshAllQueries.Id = 1;
            this.btnRefreshAllQueries.ImageOptions.ImageIndex = 3;
            this.btnRefreshAllQueries.ImageOptions.LargeImageIndex = 3;
            this.btnRefreshAllQueries.Name = StringTable.GetString2(551275);
            toolTipTitleItem2.Text = StringTable.GetString2(546539);
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = StringTable.GetString2(551257);
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnRefreshAllQueries.SuperTip = superToolTip2;
            this.btnRefreshAllQueries.ItemClick += new ItemClickEventHandler(this.btnRefreshAllQueries_ItemClick);
            // 
            // btnSaveCurrentDataExport
            // 
            this.btnSaveCurrentDataExport.Caption = StringTable.GetString2(549318);
            this.btnSaveCurrentDataExport.Id = 5;
            this.btnSaveCurrentDataExport.ImageOptions.ImageIndex = 1;
            this.btnSaveCurrentDataExport.ImageOptions.LargeImageIndex = 1;
            this.btnSaveCurrentDataExport.Name = StringTable.GetString2(549178);
            toolTipTitleItem3.Text = StringTable.GetString2(556903);
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = StringTable.GetString2(556848);
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnSaveCurrentDataExport.SuperTip = superToolTip3;
            this.btnSaveCurrentDataExport.ItemClick += new ItemClickEventHandler(this.btnSaveCurrentDataExport_ItemClick);
            // 
            // btnClearAuditTrail
            // 
            this.btnClearAuditTrail.Caption = StringTable.GetString2(556838);
            this.btnClearAuditTrail.Id = 6;
            this.btnClearAuditTrail.ImageOptions.ImageIndex = 2;
            this.btnClearAuditTrail.ImageOptions.LargeImageIndex = 2;
            this.btnClearAuditTrail.Name = StringTable.GetString2(556280);
            toolTipTitleItem4.Text = StringTable.GetString2(556264);
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = StringTable.GetString2(556202);
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnClearAuditTrail.SuperTip = superToolTip4;
            this.btnClearAuditTrail.ItemClick += new ItemClickEventHandler(this.btnClearAuditTrail_ItemClick);
            // 
            // btnClearFilter
            // 
            this.btnClearFilter.AllowAllUp = true;
            this.btnClearFilter.Caption = StringTable.GetString2(546531);
            this.btnClearFilter.CheckStyle = BarCheckStyles.Radio;
            this.btnClearFilter.GroupIndex = 1;
            this.btnClearFilter.Id = 7;
            this.btnClearFilter.ItemAppearance.Pressed.ForeColor = Color.FromArgb(77, 130, 184);
            this.btnClearFilter.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.btnClearFilter.Name = StringTable.GetString2(546521);
            this.btnClearFilter.CheckedChanged += new ItemClickEventHandler(this.btnClearFilter_ItemClick);
            // 
            // btnTodayFilter
            // 
            this.btnTodayFilter.AllowAllUp = true;
            this.btnTodayFilter.Caption = StringTable.GetString2(546517);
            this.btnTodayFilter.CheckStyle = BarCheckStyles.Radio;
            this.btnTodayFilter.GroupIndex = 1;
            this.btnTodayFilter.Id = 8;
            this.btnTodayFilter.ItemAppearance.Pressed.ForeColor = Color.FromArgb(77, 130, 184);
            this.btnTodayFilter.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.btnTodayFilter.Name = StringTable.GetString2(545026);
            this.btnTodayFilter.CheckedChanged += new ItemClickEventHandler(this.btnTodayFilter_ItemClick);
            // 
            // rbtnWeekFilter
            // 
            this.rbtnWeekFilter.AllowAllUp = true;
            this.rbtnWeekFilter.Caption = StringTable.GetString2(552694);
            this.rbtnWeekFilter.CheckStyle = BarCheckStyles.Radio;
            this.rbtnWeekFilter.GroupIndex = 1;
            this.rbtnWeekFilter.Id = 9;
            this.rbtnWeekFilter.ItemAppearance.Pressed.ForeColor = Color.FromArgb(77, 130, 184);
            this.rbtnWeekFilter.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.rbtnWeekFilter.Name = StringTable.GetString2(552529);
            this.rbtnWeekFilter.CheckedChanged += new ItemClickEventHandler(this.rbtnWeekFilter_ItemClick);
            // 
            // btnMonthFilter
            // 
            this.btnMonthFilter.AllowAllUp = true;
            this.btnMonthFilter.Caption = StringTable.GetString2(552502);
            this.btnMonthFilter.CheckStyle = BarCheckStyles.Radio;
            this.btnMonthFilter.GroupIndex = 1;
            this.btnMonthFilter.Id = 10;
            this.btnMonthFilter.ItemAppearance.Pressed.ForeColor = Color.FromArgb(77, 130, 184);
            this.btnMonthFilter.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.btnMonthFilter.Name = StringTable.GetString2(546511);
            this.btnMonthFilter.CheckedChanged += new ItemClickEventHandler(this.btnMonthFilter_ItemClick);
            // 
            // btnTwoMonthsFilter
            // 
            this.btnTwoMonthsFilter.AllowAllUp = true;
            this.btnTwoMonthsFilter.Caption = StringTable.GetString2(546480);
            this.btnTwoMonthsFilter.CheckStyle = BarCheckStyles.Radio;
            this.btnTwoMonthsFilter.GroupIndex = 1;
            this.btnTwoMonthsFilter.Id = 11;
            this.btnTwoMonthsFilter.ItemAppearance.Pressed.ForeColor = Color.FromArgb(77, 130, 184);
            this.btnTwoMonthsFilter.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.btnTwoMonthsFilter.Name = StringTable.GetString2(546477);
            this.btnTwoMonthsFilter.CheckedChanged += new ItemClickEventHandler(this.btnTwoMonthsFilter_ItemClick);
            // 
            // btnAllFilter
            // 
            this.btnAllFilter.AllowAllUp = true;
            this.btnAllFilter.Caption = StringTable.GetString2(552466);
            this.btnAllFilter.CheckStyle = BarCheckStyles.Radio;
            this.btnAllFilter.GroupIndex = 1;
            this.btnAllFilter.Id = 12;
            this.btnAllFilter.ItemAppearance.Pressed.ForeColor = Color.FromArgb(77, 130, 184);
            this.btnAllFilter.ItemAppearance.Pressed.Options.UseForeColor = true;
            this.btnAllFilter.Name = StringTable.GetString2(552470);
            this.btnAllFilter.CheckedChanged += new ItemClickEventHandler(this.btnAllFilter_ItemClick);
            // 
            // lblDaysFilter
            // 
            this.lblDaysFilter.Alignment = BarItemLinkAlignment.Right;
            this.lblDaysFilter.Caption = StringTable.GetString2(552944);
            this.lblDaysFilter.Id = 15;
            this.lblDaysFilter.Name = StringTable.GetString2(552927);
            // 
            // lblRecordCount
            // 
            this.lblRecordCount.Caption = StringTable.GetString2(552897);
            this.lblRecordCount.Id = 16;
            this.lblRecordCount.Name = StringTable.GetString2(551411);
            // 
            // btnDeleteAuditRecords
            // 
            this.btnDeleteAuditRecords.Caption = StringTable.GetString2(556704);
            this.btnDeleteAuditRecords.Id = 17;
            this.btnDeleteAuditRecords.ImageOptions.ImageIndex = 4;
            this.btnDeleteAuditRecords.ImageOptions.LargeImageIndex = 4;
            this.btnDeleteAuditRecords.Name = StringTable.GetString2(556695);
            this.btnDeleteAuditRecords.ItemClick += new ItemClickEventHandler(this.btnDeleteAuditRecords_ItemClick);
            // 
            // chkActionFilter1
            // 
            this.chkActionFilter1.Caption = StringTable.GetString2(556653);
            this.chkActionFilter1.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            this.chkActionFilter1.Id = 19;
            this.chkActionFilter1.Name = StringTable.GetString2(556609);
            this.chkActionFilter1.Tag = StringTable.GetString2(556576);
            // 
            // chkActionFilter2
            // 
            this.chkActionFilter2.Caption = StringTable.GetString2(556552);
            this.chkActionFilter2.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            this.chkActionFilter2.Id = 20;
            this.chkActionFilter2.Name = StringTable.GetString2(556550);
            this.chkActionFilter2.Tag = StringTable.GetString2(557016);
            // 
            // chkActionFilter3
            // 
            this.chkActionFilter3.Caption = StringTable.GetString2(623620);
            this.chkActionFilter3.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            this.chkActionFilter3.Id = 21;
            this.chkActionFilter3.Name = StringTable.GetString2(623971);
            this.chkActionFilter3.Tag = StringTable.GetString2(623954);
            // 
            // chkActionFilter4
            // 
            this.chkActionFilter4.Caption = StringTable.GetString2(623945);
            this.chkActionFilter4.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            this.chkActionFilter4.Id = 22;
            this.chkActionFilter4.Name = StringTable.GetString2(623900);
            this.chkActionFilter4.Tag = StringTable.GetString2(623359);
            // 
            // chkActionFilter5
            // 
            this.chkActionFilter5.Caption = StringTable.GetString2(623345);
            this.chkActionFilter5.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            this.chkActionFilter5.Id = 23;
            this.chkActionFilter5.Name = StringTable.GetString2(623333);
            this.chkActionFilter5.Tag = StringTable.GetString2(623262);
            // 
            // btnDeleteSelected
            // 
            this.btnDeleteSelected.Caption = StringTable.GetString2(623042);
            this.btnDeleteSelected.Id = 23;
            this.btnDeleteSelected.ImageOptions.ImageIndex = 5;
            this.btnDeleteSelected.ImageOptions.LargeImageIndex = 5;
            this.btnDeleteSelected.Name = StringTable.GetString2(624341);
            this.btnDeleteSelected.ItemClick += new ItemClickEventHandler(this.btnDeleteSelected_ItemClick);
            // 
            // imageCollectionLarge
            // 
            this.imageCollectionLarge.ImageSize = new Size(32, 32);
            this.imageCollectionLarge.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(StringTable.GetString2(624312))));
            this.imageCollectionLarge.Images.SetKeyName(0, StringTable.GetString2(555775));
            this.imageCollectionLarge.Images.SetKeyName(1, StringTable.GetString2(555741));
            this.imageCollectionLarge.Images.SetKeyName(2, StringTable.GetString2(555560));
            this.imageCollectionLarge.Images.SetKeyName(3, StringTable.GetString2(548355));
            this.imageCollectionLarge.Images.SetKeyName(4, StringTable.GetString2(548863));
            this.imageCollectionLarge.Images.SetKeyName(5, StringTable.GetString2(547150));
            // 
            // ribbonPageAudit
            // 
            this.ribbonPageAudit.Groups.AddRange(new RibbonPageGroup[] {
                this.ribbonPageGroupFile,
                this.ribbonPageGroupDays,
                this.ribbonPageGroupActions});
            this.ribbonPageAudit.Name = StringTable.GetString2(623667);
            this.ribbonPageAudit.Text = StringTable.GetString2(623634);
            // 
            // ribbonPageGroupFile
            // 
            this.ribbonPageGroupFile.ItemLinks.Add(this.btnOpenDataExportFile);
            this.ribbonPageGroupFile.ItemLinks.Add(this.btnSaveCurrentDataExport);
            this.ribbonPageGroupFile.ItemLinks.Add(this.btnClearAuditTrail);
            this.ribbonPageGroupFile.ItemLinks.Add(this.btnDeleteAuditRecords);
            this.ribbonPageGroupFile.ItemLinks.Add(this.btnDeleteSelected);
            this.ribbonPageGroupFile.ItemLinks.Add(this.btnRefreshAllQueries);
            this.ribbonPageGroupFile.Name = StringTable.GetString2(549156);
            this.ribbonPageGroupFile.Text = StringTable.GetString2(549123);
            // 
            // ribbonPageGroupDays
            // 
            this.ribbonPageGroupDays.ItemLinks.Add(this.btnClearFilter);
            this.ribbonPageGroupDays.ItemLinks.Add(this.btnTodayFilter);
            this.ribbonPageGroupDays.ItemLinks.Add(this.rbtnWeekFilter);
            this.ribbonPageGroupDays.ItemLinks.Add(this.btnMonthFilter);
            this.ribbonPageGroupDays.ItemLinks.Add(this.btnTwoMonthsFilter);
            this.ribbonPageGroupDays.ItemLinks.Add(this.btnAllFilter);
            this.ribbonPageGroupDays.Name = StringTable.GetString2(556771);
            this.ribbonPageGroupDays.Text = StringTable.GetString2(556738);
            // 
            // ribbonPageGroupActions
            // 
            this.ribbonPageGroupActions.ItemLinks.Add(this.chkActionFilter1);
            this.ribbonPageGroupActions.ItemLinks.Add(this.chkActionFilter2);
            this.ribbonPageGroupActions.ItemLinks.Add(this.chkActionFilter3);
            this.ribbonPageGroupActions.ItemLinks.Add(this.chkActionFilter4);
            this.ribbonPageGroupActions.ItemLinks.Add(this.chkActionFilter5);
            this.ribbonPageGroupActions.ItemsLayout = RibbonPageGroupItemsLayout.ThreeRows;
            this.ribbonPageGroupActions.Name = StringTable.GetString2(556386);
            this.ribbonPageGroupActions.Text = StringTable.GetString2(556352);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Dock = DockStyle.None;
            this.ribbonStatusBar.ItemLinks.Add(this.lblDaysFilter);
            this.ribbonStatusBar.ItemLinks.Add(this.lblRecordCount);
            this.ribbonStatusBar.Location = new Point(0, 707);
            this.ribbonStatusBar.Name = StringTable.GetString2(556336);
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Size = new Size(1078, 27);
            // 
            // gridControlMain
            // 
            this.gridControlMain.Location = new Point(0, 116);
            this.gridControlMain.MainView = this.gridMain;
            this.gridControlMain.Name = StringTable.GetString2(551333);
            this.gridControlMain.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryItemPopupContainerEdit});
            this.gridControlMain.Size = new Size(1078, 444);
            this.gridControlMain.TabIndex = 37;
            this.gridControlMain.ViewCollection.AddRange(new BaseView[] {
                this.gridMain});
            // 
            // gridMain
            // 
            this.gridMain.Appearance.ColumnFilterButton.GradientMode = LinearGradientMode.Vertical;
            this.gridMain.Appearance.ColumnFilterButtonActive.GradientMode = LinearGradientMode.ForwardDiagonal;
            this.gridMain.Appearance.Empty.GradientMode = LinearGradientMode.ForwardDiagonal;
            this.gridMain.Appearance.HeaderPanel.BackColor = SystemColors.Control;
            this.gridMain.Appearance.HeaderPanel.BackColor2 = SystemColors.ControlLightLight;
            this.gridMain.Appearance.HeaderPanel.ForeColor = SystemColors.ControlText;
            this.gridMain.Appearance.HeaderPanel.GradientMode = LinearGradientMode.Vertical;
            this.gridMain.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridMain.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridMain.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridMain.Appearance.HeaderPanel.TextOptions.Trimming = Trimming.None;
            this.gridMain.Appearance.HideSelectionRow.TextOptions.Trimming = Trimming.None;
            this.gridMain.Appearance.HorzLine.GradientMode = LinearGradientMode.Vertical;
            this.gridMain.Appearance.Preview.TextOptions.Trimming = Trimming.None;
            this.gridMain.Appearance.ViewCaption.BackColor = SystemColors.Control;
            this.gridMain.Appearance.ViewCaption.BackColor2 = SystemColors.ControlLightLight;
            this.gridMain.Appearance.ViewCaption.ForeColor = SystemColors.ControlText;
            this.gridMain.Appearance.ViewCaption.GradientMode = LinearGradientMode.Vertical;
            this.gridMain.Appearance.ViewCaption.Options.UseBackColor = true;
            this.gridMain.Appearance.ViewCaption.Options.UseForeColor = true;
            this.gridMain.FocusedColumn = this.colDescription;
            this.gridMain.Columns.AddRange(new GridColumn[] {
                this.colID,
                this.colCreationTime,
                this.colInfo1,
                this.colInfo2,
                this.colInfo3,
                this.colDescription});
            this.gridMain.DetailTabHeaderLocation = TabHeaderLocation.Top;
            this.gridMain.GridControl = this.gridControlMain;
            this.gridMain.GroupSummary.AddRange(new GridSummaryItem[] {
                new GridGroupSummaryItem(SummaryItemType.Count, StringTable.GetString2(537967), null, "")});
            this.gridMain.Name = StringTable.GetString2(548368);
            this.gridMain.OptionsClipboard.AllowCopy = DefaultBoolean.True;
            this.gridMain.OptionsDetail.EnableMasterViewMode = false;
            this.gridMain.OptionsFind.AlwaysVisible = true;
            this.gridMain.OptionsSelection.MultiSelect = true;
            this.gridMain.OptionsView.ColumnAutoWidth = false;
            this.gridMain.OptionsView.ShowAutoFilterRow = true;
            this.gridMain.SortInfo.AddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(this.colCreationTime, ColumnSortOrder.Descending)});
            this.gridMain.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridMain_CustomDrawCell);
            this.gridMain.Layout += new EventHandler(this.gridMain_Layout);
            // 
            // colDescription
            // 
            this.colDescription.Caption = StringTable.GetString2(546462);
            this.colDescription.DisplayFormat.FormatType = FormatType.Custom;
            this.colDescription.FieldName = StringTable.GetString2(546439);
            this.colDescription.Name = StringTable.GetString2(545050);
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 3;
            this.colDescription.Width = 509;
            // 
            // colID
            // 
            this.colID.Caption = StringTable.GetString2(537967);
            this.colID.FieldName = StringTable.GetString2(537967);
            this.colID.Name = StringTable.GetString2(624703);
            // 
            // colCreationTime
            // 
            this.colCreationTime.Caption = StringTable.GetString2(624662);
            this.colCreationTime.DisplayFormat.FormatString = StringTable.GetString2(625121);
            this.colCreationTime.DisplayFormat.FormatType = FormatType.DateTime;
            this.colCreationTime.FieldName = StringTable.GetString2(625038);
            this.colCreationTime.Name = StringTable.GetString2(625018);
            this.colCreationTime.SortMode = ColumnSortMode.Value;
            this.colCreationTime.Visible = true;
            this.colCreationTime.VisibleIndex = 0;
            this.colCreationTime.Width = 144;
            // 
            // colInfo1
            // 
            this.colInfo1.Caption = StringTable.GetString2(624911);
            this.colInfo1.FieldName = StringTable.GetString2(624375);
            this.colInfo1.Name = StringTable.GetString2(624357);
            this.colInfo1.Visible = true;
            this.colInfo1.VisibleIndex = 1;
            this.colInfo1.Width = 212;
            // 
            // colInfo2
            // 
            this.colInfo2.Caption = StringTable.GetString2(556143);
            this.colInfo2.FieldName = StringTable.GetString2(556120);
            this.colInfo2.Name = StringTable.GetString2(556522);
            this.colInfo2.Visible = true;
            this.colInfo2.VisibleIndex = 2;
            this.colInfo2.Width = 122;
            // 
            // colInfo3
            // 
            this.colInfo3.Caption = StringTable.GetString2(556508);
            this.colInfo3.FieldName = StringTable.GetString2(556489);
            this.colInfo3.Name = StringTable.GetString2(556481);
            this.colInfo3.Width = 70;
            // 
            // repositoryItemPopupContainerEdit
            // 
            this.repositoryItemPopupContainerEdit.AutoHeight = false;
            this.repositoryItemPopupContainerEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.DropDown)});
            this.repositoryItemPopupContainerEdit.Name = StringTable.GetString2(556429);
            this.repositoryItemPopupContainerEdit.Popup += new EventHandler(this.repositoryItemPopupContainerEdit_Popup);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject(StringTable.GetString2(622985))));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, StringTable.GetString2(629137));
            this.imageList.Images.SetKeyName(1, StringTable.GetString2(629132));
            this.imageList.Images.SetKeyName(2, StringTable.GetString2(629094));
            this.imageList.Images.SetKeyName(3, StringTable.GetString2(629057));
            // 
            // AuditTrailFrm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1078, 734);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.gridControlMain);
            this.Controls.Add(this.ribbonControl);
            this.IconOptions.Icon = ((Icon)(resources.GetObject(StringTable.GetString2(628472))));
            this.Name = StringTable.GetString2(628408);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringTable.GetString2(628308);
            this.FormClosing += new FormClosingEventHandler(this.AuditTrailFrm_FormClosing);
            this.Load += new EventHandler(this.AuditTrailFrm_Load);
            ((ISupportInitialize)(this.ribbonControl)).EndInit();
            ((ISupportInitialize)(this.imageCollection)).EndInit();
            ((ISupportInitialize)(this.imageCollectionLarge)).EndInit();
            ((ISupportInitialize)(this.gridControlMain)).EndInit();
            ((ISupportInitialize)(this.gridMain)).EndInit();
            ((ISupportInitialize)(this.repositoryItemPopupContainerEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
