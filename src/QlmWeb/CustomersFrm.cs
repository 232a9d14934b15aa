/*
 * Shows customer records from a license web service in a DevExpress grid, and lets the user
 * filter, edit, delete, email, print and assign customers to organizations. Initialize runs on
 * Load and fills the filter-column combo from the server's field list. LoadCustomers turns the
 * filter controls into SQL text and hands it to Load_gvOrganizations, which reads the cached
 * customer list or queries the server through GetSql, then binds the result through Load_GridView.
 * Toolbar handlers act on the selected row handles, collect outcomes in a ResultsFrm and reload
 * the grid. Company-to-organization migration runs on a static BackgroundWorker whose handlers
 * share the static _migrateArgs, which must be filled before StartMigration runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{		
    public class CustomersFrm : DevExpress.XtraEditors.XtraForm
    {		
        private const string Tag = "CustomersFrm";
        private const string CommonFieldsEntry = "<Common Fields>";

        /// <summary>
        /// True while Load_GridView binds data and restores the saved layout.
        /// gvOrganizations_Layout checks it so the layout file is not rewritten by Layout events
        /// raised during loading.
        /// </summary>
        private bool mShowingForm;
        /// <summary>
        /// Supplies the ConnectionOk checks, the data connection and the current web service
        /// profile. The constructor accepts null here, in which case _qlmActivationMgr stays null
        /// and Initialize returns early.
        /// </summary>
        private QlmWebUtils mQlmWebUtils;
        /// <summary>
        /// Holds the same object as mQlmWebUtils.DataConnection when one was given; the code
        /// reaches that connection through both names.
        /// </summary>
        private global::QlmUIUtils.QlmDataConnection _qlmActivationMgr;

        /// <summary>
        /// Query text that Initialize loads into the grid when it is non-empty; it starts empty.
        /// </summary>
        private string mFilterEntry = string.Empty;

        /// <summary>
        /// Status bar shared with the parent form; only its total caption is written here.
        /// </summary>
        private StatusBarItems mStatusBarItems;
        /// <summary>
        /// Last row-count caption built by Load_GridView, kept so CustomersFrm_Activated can put it
        /// back on the shared status bar each time this form becomes active.
        /// </summary>
        private string mStatusBarItemsMessage = string.Empty;

        /// <summary>
        /// Parent form whose AcceptButton is pointed at btnSearch on activation, so pressing Enter
        /// in the parent runs a search.
        /// </summary>
        private Form mParent;

        /// <summary>
        /// Static, so it is shared by every instance and by the static worker handlers.
        /// barBtnMigrateCompany_ItemClick replaces it before each migration; DoWork,
        /// ProgressChanged and RunWorkerCompleted all read from it, and DoWork writes
        /// progressMessage into it.
        /// </summary>
        private static MigrateOrgsArgs _migrateArgs;
        /// <summary>
        /// StartMigration replaces this with a fresh worker on every run.
        /// barBtnMigrateCompany_ItemClick checks IsBusy on whichever instance is current when the
        /// task box closes.
        /// </summary>
        private static BackgroundWorker _backgroundWorker = new BackgroundWorker();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private DevExpress.XtraGrid.GridControl gcOrganizations;
        private DevExpress.XtraGrid.Views.Grid.GridView gvOrganizations;
        private System.Windows.Forms.RadioButton rbSelectedFilterOnly;
        private System.Windows.Forms.RadioButton rbAllOrganizations;
        private DevExpress.XtraEditors.ComboBoxEdit cmbOrgFilters;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFilterOperator;
        private DevExpress.XtraEditors.TextEdit txtFilterValue;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemAll;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemFilter;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemColumn;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemOperator;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemValue;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSearch;

        /// <summary>
        /// Stores the collaborators before InitializeComponent wires the event handlers, so they
        /// are in place when Load, Activated or Resize first fire.
        /// </summary>
        public CustomersFrm(Form _parent, QlmWebUtils webUtils, StatusBarItems statusBarItems)
        {
            mParent = _parent;
            mQlmWebUtils = webUtils;

            if (mQlmWebUtils != null)
                _qlmActivationMgr = webUtils.DataConnection;

            mStatusBarItems = statusBarItems;

            InitializeComponent();
        }

        /// <summary>
        /// Loads the filter-column list from the server and restores the saved filter choices. It
        /// runs from CustomersFrm_Load and may be called again by the owner. It needs a data
        /// connection, a current profile and a working connection.
        /// </summary>
        public void Initialize()
        {
            string result = string.Empty;

            if (_qlmActivationMgr != null)
            {
                if (_qlmActivationMgr.CurrentWebServiceProfile != null)
                {
                    // Each missing prerequisite ends the method silently. No message is shown, and
                    // the combo stays as it was.
                    if (mQlmWebUtils.ConnectionOk == false) return;
                }
                else return;
            }
            else return;

            // The reply is dataset XML; only the columns of its first table are used, as
            // filterable field names. On failure, result receives the error text.
            string dataSet = _qlmActivationMgr.GetCustomersFieldList(_qlmActivationMgr.CurrentWebServiceProfile, ref result);

            // Update the UI if there is an error...
            if (result.Length > 0)
            {
                // The error is reported, but loading still goes on with whatever dataSet holds;
                // Load_cmbOrgFilters leaves the combo alone when that is empty.
                XtraMessageBox.Show(this, result, PelreBex.TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Fills the column combo and also selects the saved column and operator.
            Load_cmbOrgFilters(dataSet);

            if (mFilterEntry.Length > 0)
            {
                // Runs the stored query through the same path the Search button uses.
                Load_gvOrganizations(mFilterEntry);
            }
        }

        /// <summary>
        /// Rebuilds the column combo from the schema of the first table in the given dataset XML.
        /// It adds one SortableEntry per column, carrying the column's .NET type, plus one entry
        /// with a null type for the combined common-fields search. It then reselects the column and
        /// operator saved in settings, writing defaults into settings first when they are empty.
        /// Null, empty or unparsable XML, or a dataset with no tables, changes nothing. Any
        /// exception is swallowed, so a failure partway through can leave the combo partly filled.
        /// </summary>
        private void Load_cmbOrgFilters(string dataResult)
        {
            int SelectedIndex;
            try
            {
                if (!string.IsNullOrEmpty(dataResult))
                {
                    DataSet ds = QlmXmlUtils.LoadDataSetFromXml(dataResult);

                    if (ds != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            // The list is cleared only after a usable table is found, so a failed
                            // reload keeps the previous entries. Clearing also stops repeated
                            // calls from adding duplicates.
                            cmbOrgFilters.Properties.Items.Clear();

                            // Only the column definitions are read, never the rows. Each column's
                            // DataType is later turned into a type name for FormatSql, which
                            // decides how the filter value is written into SQL.
                            foreach (DataColumn dc in ds.Tables[0].Columns)
                            {
                                SortableEntry entry = new SortableEntry();
                                entry.ColumnType = dc.DataType;
                                entry.DisplayText = dc.ColumnName;
                                cmbOrgFilters.Properties.Items.Add(entry);
                            }

                            // A null ColumnType marks the combined entry; in LoadCustomers it
                            // leaves columnType empty.
                            SortableEntry commonEntry = new SortableEntry();
                            commonEntry.DisplayText = StringTable.GetString2(516470);
                            commonEntry.ColumnType = null;
                            cmbOrgFilters.Properties.Items.Add(commonEntry);

                            // Defaults are written into the settings object in memory;
                            // CustomersFrm_FormClosing saves them to disk.
                            if (string.IsNullOrEmpty(Properties.Settings.Default.CustomerFilterColumn))
                            {
                                Properties.Settings.Default.CustomerFilterColumn = StringTable.GetString2(516470);
                            }

                            // FindComboBoxItem matches on ToString, which for SortableEntry is the
                            // display text. When it finds nothing (-1), the selection is left
                            // unchanged.
                            SelectedIndex = FindComboBoxItem(Properties.Settings.Default.CustomerFilterColumn, cmbOrgFilters);
                            if (SelectedIndex != -1)
                            {
                                cmbOrgFilters.SelectedIndex = SelectedIndex;
                            }

                            // The operator combo's items are fixed in InitializeComponent and are
                            // not rebuilt here; only its selection is restored.
                            if (string.IsNullOrEmpty(Properties.Settings.Default.CustomerFilterOperator))
                            {
                                Properties.Settings.Default.CustomerFilterOperator = StringTable.GetString2(516436);
                            }

                            SelectedIndex = FindComboBoxItem(Properties.Settings.Default.CustomerFilterOperator, cmbFilterOperator);
                            if (SelectedIndex != -1)
                            {
                                cmbFilterOperator.SelectedIndex = SelectedIndex;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs a SQL statement on the current profile's web service and returns the reply XML in
        /// dataSet. It builds a one-off QlmLicense client with the profile URL, communication key
        /// and proxy settings, then calls AdminLicenseClient.QueryDataSetBySql. It returns the
        /// first call's success flag, so a false result means the grid should not be reloaded.
        /// dataSet is cleared first, so callers never see data from an earlier call. Exceptions are
        /// shown to the user, logged, and give false.
        /// </summary>
        private bool GetSql(string table, string query, ref string dataSet)
        {
            string Statement;
            bool PostResult = false;

            string Message = string.Empty;

            dataSet = string.Empty;
            
            try
            {
                QlmLicenseLib.QlmLicense qlmLicenseObj = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                qlmLicenseObj.DefaultWebServiceUrl = _qlmActivationMgr.CurrentWebServiceProfile.Url;
                qlmLicenseObj.CommunicationEncryptionKey = _qlmActivationMgr.CurrentWebServiceProfile.CommunicationEncryptionKey;
                global::QlmUIUtils.QlmDataConnection.SetupProxyServer(qlmLicenseObj, QlmLicenseLib.QlmProxyData.proxyData, _qlmActivationMgr.CurrentWebServiceProfile.WSCredentials);

                // With no filter text a fixed statement is used. Otherwise the caller's text goes
                // between two fixed pieces unchanged, so it must already be valid for the server;
                // FormatSql builds it in LoadCustomers.
                if (string.IsNullOrEmpty(query))
                {
                    Statement = StringTable.GetString2(524122);
                }
                else
                {
                    Statement = string.Concat(StringTable.GetString2(524241), query, StringTable.GetString2(524161));
                }

                // Message carries the server's reply text, which the catch block also puts into
                // its report.
                PostResult = new AdminLicenseClient(qlmLicenseObj).QueryDataSetBySql(_qlmActivationMgr.CurrentWebServiceProfile.Url, Statement, out dataSet, out Message);

                if (PostResult == false)
                {
                    // Only for one table name, the query is sent again with an empty URL argument
                    // and the reply message is parsed. PostResult still holds the first call's
                    // result, so the method reports failure either way.
                    if (string.Equals(table, StringTable.GetString2(524051)))
                    {
                        string resultMessage = string.Empty;
                        string resultData = string.Empty;
                        bool hasError = false;

                        new AdminLicenseClient(qlmLicenseObj).QueryDataSetBySql(string.Empty, Statement, out dataSet, out Message);
                        QlmServerUtils.QlmApp.ParseResults(Message, string.Empty, false, out resultMessage, out resultData, ref hasError);

                        if (hasError && resultMessage.Length > 0)
                        {
                            // Parsed errors appear in a non-modal results window; no other failure
                            // of the first call is shown to the user.
                            ResultsFrm Frm = new ResultsFrm();
                            Frm.ResultDataMgr.AddItem(resultMessage, hasError ? QlmLicenseLib.ResultData.EItemType.Error : QlmLicenseLib.ResultData.EItemType.Information);
                            Frm.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The report combines the query, the exception, the server message and any partial
                // reply, in that order. It is shown and also written to the event log with ID 115.
                string str = string.Format(StringTable.GetString2(523517), query, ex.ToString(), Message, dataSet);
                XtraMessageBox.Show(this, str, PelreBex.TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                PelreBex.TelroNex.m_evtLog.WriteError(str, 115, StringTable.GetString2(523443));
            }

            return PostResult;
        }

        /// <summary>
        /// Fills the grid for a query. An empty or null query loads the data connection's full
        /// customer list without a server query; otherwise GetSql runs the filter, and the grid is
        /// left untouched when GetSql returns false. Exceptions are shown and logged with ID 30.
        /// </summary>
        private void Load_gvOrganizations(string Query)
        {
            try
            {
                string Result = string.Empty;

                if (string.IsNullOrEmpty(Query))
                {
                    Load_GridView(gvOrganizations, mQlmWebUtils.DataConnection.GetCustomersInfo());
                }
                else if (GetSql(StringTable.GetString2(461552), Query, ref Result))
                {
                    Load_GridView(gvOrganizations, Result);
                }
            }
            catch (Exception ex)
            {                                                                                               
                string str = string.Format(StringTable.GetString2(461800), ex.ToString());
                XtraMessageBox.Show(this, str, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                PelreBex.TelroNex.m_evtLog.WriteError(str, 30, StringTable.GetString2(461746));
            }
        }

        /// <summary>
        /// Builds SQL filter text from the filter controls and loads the grid with it. With
        /// allCustomers true, or when no column is selected, query stays empty, and
        /// Load_gvOrganizations then loads every customer. An exception while building the filter
        /// is reported, and loading still goes ahead with whatever query holds at that point.
        /// </summary>
        private void LoadCustomers(bool allCustomers)
        {
            QlmServerUtils.IsQuery commonQuery = null;
            int index = 0;
            string fieldQuery = null;
            string query = string.Empty;

            if (!allCustomers)
            {
                string filterValue = string.Empty;
                string columnName = string.Empty;

                try
                {
                    if (cmbOrgFilters.SelectedItem != null)
                    {
                        // Combo items are SortableEntry values added in Load_cmbOrgFilters; the
                        // cast unboxes the struct.
                        SortableEntry entry = (SortableEntry)cmbOrgFilters.SelectedItem;
                        string columnType = string.Empty;
                        if (entry.ColumnType != null)
                        {
                            columnType = entry.ColumnType.ToString();
                        }

                        columnName = entry.DisplayText;
                        filterValue = txtFilterValue.Text;

                        // Combined search: one condition per field in CustomerCommonFields, all
                        // with the same operator and value. For fields [A, B, C], operator op and
                        // value v, the query starts as FormatSql(type, A, op, v), and B and C are
                        // each added through AddQuery with a fixed connector; commonQuery.Sql
                        // returns the joined text. columnType is empty here because this entry has
                        // no type.
                        if (string.Equals(columnName, StringTable.GetString2(461659)))
                        {
                            // Index 0 is read without a count check, so the settings list needs at
                            // least one field; otherwise the catch block below runs and query
                            // stays empty, which loads all customers.
                            string firstField = Properties.Settings.Default.CustomerCommonFields[0];

                            query = mQlmWebUtils.DataConnection.queriesMgr.FormatSql(columnType, firstField, cmbFilterOperator.Text, filterValue);
                            commonQuery = new QlmServerUtils.IsQuery(StringTable.GetString2(461570), StringTable.GetString2(460964), query, "", false, false, "", "", "");

                            // Starts at 1 because the first field already seeded commonQuery. If
                            // an exception stops the loop, query still holds the first field's
                            // condition only, and that is what gets loaded.
                            for (index = 1; index < Properties.Settings.Default.CustomerCommonFields.Count; index++)
                            {
                                fieldQuery = mQlmWebUtils.DataConnection.queriesMgr.FormatSql(columnType, Properties.Settings.Default.CustomerCommonFields[index], cmbFilterOperator.Text, filterValue);
                                commonQuery.AddQuery(StringTable.GetString2(461586), fieldQuery);
                            }

                            query = commonQuery.Sql;
                        }
                        else
                        {
                            // Single-column filter: the column's type name, such as System.String,
                            // tells FormatSql how to quote or convert filterValue for the operator
                            // chosen.
                            query = _qlmActivationMgr.queriesMgr.FormatSql(entry.ColumnType.ToString(), columnName, cmbFilterOperator.Text, filterValue);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string str = string.Format(StringTable.GetString2(460946), columnName, cmbFilterOperator.Text, filterValue, ex.ToString());
                    XtraMessageBox.Show(this, str, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    PelreBex.TelroNex.m_evtLog.WriteError(str, 35, StringTable.GetString2(466744));
                }
            }

            // Reached after a caught exception as well, so a failed build still reloads the grid
            // with the query text as it stands.
            Load_gvOrganizations(query);
        }

        /// <summary>
        /// Parses dataset XML and binds it; when parsing gives null, the grid, cursor and status
        /// caption stay as they were.
        /// </summary>
        private void Load_GridView(GridView Grid, string dataResult)
        {
            DataSet ds = QlmXmlUtils.LoadDataSetFromXml(dataResult);
            if (ds == null) return;
            Load_GridView(Grid, ds);
        }

        /// <summary>
        /// Binds a dataset to the grid and refreshes what depends on it. Columns are made
        /// read-only, widths are fitted over the first 100 rows, the row count goes to the status
        /// bar, and the user's saved layout XML is restored from the user folder. mShowingForm
        /// stays true for the whole method, so Layout events raised by binding or restoring do not
        /// save a layout. The finally block resets the cursor and the flag even on the early return
        /// for a dataset with no tables.
        /// </summary>
        private void Load_GridView(GridView Grid, DataSet ds)
        {
            string OrgFilePath = null;

            Cursor = Cursors.WaitCursor;

            try
            {
                mShowingForm = true;

                // This return still runs the finally block, which restores the cursor and clears
                // mShowingForm.
                if (ds.Tables.Count <= 0) return;

                // DataMember is set before DataSource so the grid binds directly to that named
                // table of the dataset.
                gcOrganizations.DataMember = StringTable.GetString2(466174);
                gcOrganizations.DataSource = ds;
                gcOrganizations.RefreshDataSource();

                // Binding can recreate the columns, so read-only is set again on every load; cells
                // can't be edited in place in the grid.
                foreach (GridColumn column in gvOrganizations.Columns)
                {
                    column.OptionsColumn.ReadOnly = true;
                }

                // Best-fit measures at most 100 rows, so fitting stays quick on large customer
                // lists.
                gvOrganizations.BestFitMaxRowCount = 100;
                gvOrganizations.BestFitColumns();

                // Counts rows of the dataset's first table; with 250 rows the format string
                // receives 250.
                mStatusBarItemsMessage = string.Format(StringTable.GetString2(465943), ds.Tables[0].Rows.Count);

                mStatusBarItems.statusBarStaticTotal.Caption = mStatusBarItemsMessage;

                OrgFilePath = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(466405));

                // A saved layout replaces column order, widths and view options set by the
                // designer code and by the best-fit above.
                if (File.Exists(OrgFilePath))
                {
                    gvOrganizations.RestoreLayoutFromXml(OrgFilePath);
                }

                DateTime newDate = new DateTime(2017, 06, 01);

                // When the layout file's creation time is before a fixed cutoff, the auto-filter
                // row and automatic column width are switched off after the restore. A path that
                // doesn't exist also takes this branch, since File.GetCreationTime returns a very
                // early time for a missing file.
                if (File.GetCreationTime(OrgFilePath) < newDate)
                {
                    gvOrganizations.OptionsView.ShowAutoFilterRow = false;
                    gvOrganizations.OptionsView.ColumnAutoWidth = false;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged here; the user sees no message.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(466382), 55, StringTable.GetString2(466367));
            }
            finally
            {
                Cursor = Cursors.Default;
                mShowingForm = false;
            }
        }

        /// <summary>
        /// Returns true only when the grid reports at least one selected row handle; selectedRows
        /// may then be null or empty on false. Exceptions are logged and give false. Callers use
        /// false to show the "select a row" warning and stop.
        /// </summary>
        private bool GetSelectedRows(GridView Grid, out int[] selectedRows)
        {
            bool result = false;

            selectedRows = null;

            try
            {
                selectedRows = Grid.GetSelectedRows();

                if (selectedRows != null)
                {
                    if (selectedRows.Length > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 235, StringTable.GetString2(465658));
            }

            return result;
        }

        private void CustomersFrm_Load(object sender, EventArgs e)
        {
            // Fills the filter combo as the form first loads; the grid itself is filled later, by
            // the radio buttons, the Search button or a toolbar action.
            Initialize();
        }

        internal void btnSearch_Click(object sender, EventArgs e)
        {
            // Nothing happens without a working connection; Search always applies the filter
            // controls, never the all-customers mode.
            if (mQlmWebUtils.ConnectionOk == false) return;

            LoadCustomers(false);
        }

        /// <summary>
        /// Enables the filter row in filter mode and disables it in all-customers mode.
        /// ShowAllCustomers stores the opposite of enable; it is saved to disk in
        /// CustomersFrm_FormClosing.
        /// </summary>
        private void EnableFilterControls(bool enable)
        {
            cmbOrgFilters.Enabled = enable;
            cmbFilterOperator.Enabled = enable;
            txtFilterValue.Enabled = enable;
            btnSearch.Enabled = enable;
            Properties.Settings.Default.ShowAllCustomers = !enable;
        }

        /// <summary>
        /// CheckedChanged fires on rbAllOrganizations both when it becomes checked and when
        /// choosing the other radio button unchecks it. Only the checked case loads all customers;
        /// switching to filter mode just enables the filter row and waits for Search. Without a
        /// connection, even the controls are not toggled.
        /// </summary>
        private void rbAllOrganizations_CheckedChanged(object sender, EventArgs e)
        {
            if (mQlmWebUtils.ConnectionOk == false) return;

            EnableFilterControls(rbSelectedFilterOnly.Checked);

            if (rbAllOrganizations.Checked)
            {
                LoadCustomers(rbAllOrganizations.Checked);
            }
        }

        private void gvOrganizations_Layout(object sender, EventArgs e)
        {
            // Skips the save while Load_GridView is binding or restoring, so loading a layout
            // doesn't immediately overwrite the saved file.
            if (mShowingForm) return;

            string layoutFile = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(465618));
            // Each user change to columns or sorting rewrites this XML file in the user folder.
            gvOrganizations.SaveLayoutToXml(layoutFile);
        }

        /// <summary>
        /// Edits each selected customer in turn. It copies the row's cells into a QlmCustomerInfo
        /// and passes it to QlmWebUIUtils.UpdateCustomer, which records outcomes in one shared
        /// ResultsFrm and may ask to email the customer. After the loop, any results trigger a
        /// non-blocking cache refresh and a modal results window, and the grid is then reloaded in
        /// the current mode. A protected row ends the handler at once.
        /// </summary>
        public void barBtnCustomerEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            int[] selectedRows;
            string email, productId;
            bool sendEmail = false;
            ResultsFrm Frm = new ResultsFrm();
            int rowHandle;
            int row;
            
            if (GetSelectedRows(gvOrganizations, out selectedRows) == false)
            {
                XtraMessageBox.Show(this, CustomersFrmUtils.GetSelectOrgMsgText(), PelreBex.TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            for (row = 0; row < selectedRows.Length; row++)
            {
                rowHandle = selectedRows[row];

                email = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(465515)));
                productId = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(465520)));

                // The email is compared ignoring case, and the product id exactly. A match stops
                // the handler with a warning: rows before it have already been updated, and rows
                // after it are never processed.
                if (string.Compare(email, StringTable.GetString2(465551), true) == 0 ||
                    string.Equals(productId, StringTable.GetString2(465505)))
                {
                    XtraMessageBox.Show(this, StringTable.GetString2(464419), PelreBex.TelroNex.PRODUCT_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A new object is filled from the grid cells on each pass, so no values carry over
                // between rows.
                QlmLicenseLib.QlmCustomerInfo customer = new QlmLicenseLib.QlmCustomerInfo();

                customer.FullName = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(464892)));
                customer.FirstName = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(464885)));
                customer.LastName = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(464874)));
                customer.Company = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(464878)));
                customer.CreatedByAffiliate = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(464868)));
                customer.Address1 = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(464851)));
                customer.Address2 = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(464825)));
                customer.City = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(464811)));
                customer.State = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(464797)));
                customer.Zip = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(470345)));
                customer.Country = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(468730)));
                customer.Phone = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(468679)));
                customer.Fax = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(467089)));
                customer.Mobile = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(466972)));
                customer.CreationDate = Convert.ToDateTime(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(467357)));
                customer.Notes = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(473619)));
                customer.Title = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(479873)));
                customer.Email = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(465515)));
                customer.UserData1 = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(479863)));
                customer.UserData2 = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(479840)));
                customer.ModifiedDate = Convert.ToDateTime(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(479834)));
                customer.UserData3 = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(479831)));
                customer.LastAccessedDate = DateTime.MaxValue;

                // When the cell can't be converted to a boolean, for example an empty or
                // non-boolean value, the customer defaults to being included in the mail list.
                try
                {
                    customer.IncludeInMailList = Convert.ToBoolean(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(486771)));
                }
                catch
                {
                    customer.IncludeInMailList = true;
                }

                // This form is passed as owner for any dialog UpdateCustomer shows; its outcome
                // goes into Frm, and sendEmail reports whether the customer should get an email.
                QlmWebUIUtils.UpdateCustomer(this, customer, _qlmActivationMgr.CurrentWebServiceProfile, _qlmActivationMgr.affiliatesMgr, _qlmActivationMgr.orgMgr, Frm, out sendEmail);

                if (sendEmail)
                {
                    string message = string.Format(StringTable.GetString2(486757), email);
                    if (XtraMessageBox.Show(this, message, PelreBex.TelroNex.PRODUCT_NAME,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The row handle lets SendCustomerEmail read the full data row for
                        // template variables; customer.Email comes from the same row as email.
                        SendCustomerEmail(rowHandle, customer.Email);
                    }
                }
            }

            if (Frm.HasRows)
            {
                // DoNotWait starts the cache refresh without waiting for it.
                _qlmActivationMgr.RefreshCustomerCache(global::QlmUIUtils.QlmDataConnection.EWaitForProcess.DoNotWait);
                Frm.ShowDialog(this);
            }

            // The reload runs whether or not any result was recorded.
            LoadCustomers(rbAllOrganizations.Checked);
        }

        /// <summary>
        /// Deletes the selected customers after one confirmation, which is asked before the
        /// selection is checked. Each row is checked and deleted on its own. The owner id and
        /// hosted customers on the hosted server are skipped with a warning, and every server reply
        /// is parsed into a shared ResultsFrm. A per-row exception is swallowed, so one failing row
        /// doesn't stop the rest. With any results, the cache is refreshed, the results are shown
        /// and the grid reloads; otherwise the user is told nothing was deleted.
        /// </summary>
        public void barBtnCustomerDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            string deleteResult = null, resultMessage = null, resultData = null;
            bool hasError = false;

            if (XtraMessageBox.Show(this, CustomersFrmUtils.GetDeleteMsgText(), PelreBex.TelroNex.PRODUCT_NAME,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            ResultsFrm Frm = new ResultsFrm();

            int[] selectedRows;
            if (GetSelectedRows(gvOrganizations, out selectedRows) == false)
            {
                XtraMessageBox.Show(this, CustomersFrmUtils.GetSelectOrgMsgText(), PelreBex.TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int rowHandle = 0;
            int row = 0;

            for (row = 0; row < selectedRows.Length; row++)
            {
                try
                {
                    rowHandle = selectedRows[row];

                    string customerId = Convert.ToString(gvOrganizations.GetRowCellValue(
                        rowHandle, StringTable.GetString2(485420)));

                    // Case-insensitive match against the owner's id; that row is skipped and the
                    // loop goes on.
                    if (string.Compare(customerId, StringTable.GetString2(485410), true) == 0)
                    {
                        XtraMessageBox.Show(this, CustomersFrmUtils.GetOwnerCantBeDeletedText(), PelreBex.TelroNex.PRODUCT_NAME,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        continue;
                    }

                    // A hosted customer is protected only when the current profile URL and the
                    // hosted server URL from settings count as the same server; on other servers
                    // it is deleted normally.
                    if (CustomersFrmUtils.IsHostedCustomer(customerId))
                    {
                        if (CustomersFrmUtils.IsSameServer(_qlmActivationMgr.CurrentWebServiceProfile.Url, Properties.Settings.Default.HostedServerUrl))
                        {
                            XtraMessageBox.Show(this, CustomersFrmUtils.GetCantDeleteText(), PelreBex.TelroNex.PRODUCT_NAME,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            continue;
                        }
                    }

                    // A fresh client is built for each row from the current profile: URL,
                    // communication key and proxy.
                    QlmLicenseLib.QlmLicense qlmLicenseObj = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                    qlmLicenseObj.DefaultWebServiceUrl = _qlmActivationMgr.CurrentWebServiceProfile.Url;
                    qlmLicenseObj.CommunicationEncryptionKey = _qlmActivationMgr.CurrentWebServiceProfile.CommunicationEncryptionKey;
                    global::QlmUIUtils.QlmDataConnection.SetupProxyServer(qlmLicenseObj, QlmLicenseLib.QlmProxyData.proxyData, _qlmActivationMgr.CurrentWebServiceProfile.WSCredentials);

                    qlmLicenseObj.DeleteUser(string.Empty, customerId, out deleteResult);

                    // Reset before each parse so a message or error flag from the previous row is
                    // not carried into this one.
                    resultMessage = string.Empty;
                    resultData = string.Empty;
                    hasError = false;

                    QlmServerUtils.QlmApp.ParseResults(deleteResult, string.Empty, false, out resultMessage, out resultData, ref hasError);
                    
                    if (resultMessage.Length > 0)
                    {
                        // Empty messages add nothing, so a row whose delete returned no text
                        // doesn't count towards HasRows.
                        Frm.ResultDataMgr.AddItem(resultMessage, hasError ? QlmLicenseLib.ResultData.EItemType.Error : QlmLicenseLib.ResultData.EItemType.Information);
                    }
                }
                catch
                {
                }
            }

            // HasRows is true even when every entry is an error, so error-only runs still refresh
            // and reload.
            if (Frm.HasRows)
            {
                _qlmActivationMgr.RefreshCustomerCache(global::QlmUIUtils.QlmDataConnection.EWaitForProcess.DoNotWait);
                Frm.ShowDialog(this);
                LoadCustomers(rbAllOrganizations.Checked);
                return;
            }

            // Reached when every row was skipped, threw an exception, or gave an empty reply
            // message.
            XtraMessageBox.Show(this, CustomersFrmUtils.GetNoCustomersDeletedText(), PelreBex.TelroNex.PRODUCT_NAME,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Opens the organization editor on a fresh copy of the server's organizations and uploads
        /// any changes. While the download runs a splash screen is shown. ProductVersion from the
        /// download is parsed to decide success, and only then is orgMgr reloaded and the editor
        /// shown modally. After OK with changes, the organizations are uploaded, then downloaded
        /// again so orgMgr matches the server. splashShown makes sure the splash is closed once:
        /// before the dialog, in the error branch, or in finally after an exception.
        /// </summary>
        public void barBtnEditOrganizations_ItemClick(object sender, ItemClickEventArgs e)
        {
            QlmLicenseLib.QlmLicense qlmLicenseObj = null;
            DateTime LastOrgSyncConnection = DateTime.MinValue;
            string organizationsXml = null, ProductVersion = null;
            QlmLicenseLib.ILicenseInfo licenseInfo = null;
            string errorMessage = null;
            EditOrganizationsFrm frm = null;
            bool modified = false;
            string postMessage = null;
            bool splashShown = true;

            try
            {
                IsUIUtils.SplashScreen.ShowSplashScreen();

                global::QlmUIUtils.QlmDataConnection connection = mQlmWebUtils.DataConnection;

                qlmLicenseObj = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                qlmLicenseObj.DefaultWebServiceUrl = connection.CurrentWebServiceProfile.Url;
                qlmLicenseObj.CommunicationEncryptionKey = connection.CurrentWebServiceProfile.CommunicationEncryptionKey;
                global::QlmUIUtils.QlmDataConnection.SetupProxyServer(qlmLicenseObj, QlmLicenseLib.QlmProxyData.proxyData, connection.CurrentWebServiceProfile.WSCredentials);

                // Passed by ref, so whatever the first download leaves in it is sent with the
                // second download after an upload.
                LastOrgSyncConnection = DateTime.MinValue;
                organizationsXml = string.Empty;
                qlmLicenseObj.DownloadOrganizations(string.Empty, ref LastOrgSyncConnection, ref organizationsXml, out ProductVersion);

                licenseInfo = new QlmLicenseLib.LicenseInfo();
                errorMessage = string.Empty;

                // The download's result string decides success; on failure errorMessage holds the
                // text shown in the else branch.
                if (qlmLicenseObj.ParseResults(ProductVersion, ref licenseInfo, ref errorMessage))
                {
                    // Cleared first so organizations deleted on the server don't stay in the
                    // shared manager.
                    mQlmWebUtils.DataConnection.orgMgr.Organizations.Clear();
                    mQlmWebUtils.DataConnection.orgMgr.LoadFromDataSet(organizationsXml);
                    frm = new EditOrganizationsFrm(mQlmWebUtils.DataConnection, qlmLicenseObj, mQlmWebUtils.DataConnection.orgMgr, mQlmWebUtils.DataConnection.affiliatesMgr);

                    // The splash is closed before the modal editor opens, so it doesn't stay over
                    // the dialog.
                    if (splashShown)
                    {
                        IsUIUtils.SplashScreen.CloseSplashScreen();
                        splashShown = false;
                    }

                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // modified tells whether the manager holds changes; without any, nothing
                        // is uploaded and the grid isn't reloaded.
                        string orgsXml = mQlmWebUtils.DataConnection.orgMgr.CreateXml(true, out modified);

                        if (modified)
                        {
                            if (qlmLicenseObj.UploadOrganizations(string.Empty, orgsXml, DateTime.Now, out postMessage) == false)
                            {
                                // On a failed upload the server's message is shown and orgMgr
                                // keeps the local edits, with no re-download.
                                XtraMessageBox.Show(this, postMessage, PelreBex.TelroNex.PRODUCT_NAME,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                organizationsXml = string.Empty;
                                qlmLicenseObj.DownloadOrganizations(string.Empty, ref LastOrgSyncConnection, ref organizationsXml, out ProductVersion);

                                licenseInfo = new QlmLicenseLib.LicenseInfo();
                                errorMessage = string.Empty;

                                // orgMgr is replaced only when the second download parses as a
                                // success; otherwise it keeps the local state that was just
                                // uploaded.
                                if (qlmLicenseObj.ParseResults(ProductVersion, ref licenseInfo, ref errorMessage))
                                {
                                    mQlmWebUtils.DataConnection.orgMgr.Organizations.Clear();
                                    mQlmWebUtils.DataConnection.orgMgr.LoadFromDataSet(organizationsXml);
                                }
                            }

                            // Checked only inside the modified branch, so the grid is reloaded
                            // only when the editor flagged changes and the manager had changes to
                            // upload.
                            if (frm.Modified)
                            {
                                EnableFilterControls(rbSelectedFilterOnly.Checked);
                                LoadCustomers(rbAllOrganizations.Checked);
                            }
                        }
                    }
                }
                else
                {
                    if (splashShown)
                    {
                        IsUIUtils.SplashScreen.CloseSplashScreen();
                        splashShown = false;
                    }

                    XtraMessageBox.Show(this, errorMessage, PelreBex.TelroNex.PRODUCT_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only with ID 355; finally still closes the splash if it is
                // open.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(485812), 355, StringTable.GetString2(485688));
            }
            finally
            {
                if (splashShown)
                {
                    IsUIUtils.SplashScreen.CloseSplashScreen();
                }
            }
        }

        /// <summary>
        /// Reloads the grid after a full cache refresh. WaitSync blocks until the refresh finishes,
        /// unlike the DoNotWait refreshes after edits and deletes, so the reload below sees fresh
        /// data.
        /// </summary>
        public void barBtnCustomerRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            _qlmActivationMgr.RefreshCustomerCache(
                global::QlmUIUtils.QlmDataConnection.EWaitForProcess.WaitSync);

            EnableFilterControls(rbSelectedFilterOnly.Checked);
            LoadCustomers(rbAllOrganizations.Checked);
        }

        public void barBtnCustomerPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When printing isn't available a message box is shown and no preview opens.
            if (!gcOrganizations.IsPrintingAvailable)
            {
                XtraMessageBox.Show(StringTable.GetString2(485041), StringTable.GetString2(484996));
                return;
            }

            ((GridView)gcOrganizations.MainView).OptionsPrint.AutoWidth = false;
            // AutoWidth off keeps the grid's column widths in print instead of squeezing the
            // columns to the page width.
            gcOrganizations.ShowPrintPreview();
        }

        /// <summary>
        /// Emails one customer using a template. The data row for the grid row handle, together
        /// with a column list built from the grid columns, feeds QlmEmailer. The email account is
        /// chosen by the provider setting. Two placeholders in the template are replaced with links
        /// built from a server property and the customer's email, and the row's variables are then
        /// filled in before sending.
        /// </summary>
        private void SendCustomerEmail(int rowIndex, string email)
        {
            List<DataColumn> dcl = null;
            DataRow drCustomer = null;
            string licenseMessage = null, sendResult = null;

            List<DataRow> drl = new List<DataRow>();
            dcl = new List<DataColumn>();
            drCustomer = gvOrganizations.GetDataRow(rowIndex);
            drl.Add(drCustomer); 

            // New DataColumn objects carry only each grid column's field name and type; they
            // describe the schema to the emailer and are not part of any table.
            foreach (GridColumn gc in gvOrganizations.Columns)
            {
                DataColumn dc = new DataColumn(gc.FieldName, gc.ColumnType);
                dcl.Add(dc);
            }

            string templatesFolder = mQlmWebUtils.CurrentWebServiceProfile.EmailTemplatesFolder;

            QlmUtils.QlmEmailer emailer = new QlmUtils.QlmEmailer(drl, dcl, templatesFolder, PelreBex.TelroNex.smtpSender, PelreBex.TelroNex.soGraphMail, PelreBex.TelroNex.soGmail,
                null, false, true, Properties.Settings.Default.EmailSignature);

            string subject = string.Format(StringTable.GetString2(484972), email);

            // The base account keeps the setting's provider; each of the three known providers
            // replaces it with a matching account and sender address. For any other value the base
            // account is used with an empty from address.
            QlmUtils.SoEmailAccount emailAccount = new QlmUtils.SoEmailAccount();
            emailAccount.Provider = (PelreBex.EmailAccountProvider)Properties.Settings.Default.EmailAccountProvider;

            string fromAddress = string.Empty;
            if (Properties.Settings.Default.EmailAccountProvider == (int)PelreBex.EmailAccountProvider.MicrosoftGraphApi)
            {
                emailAccount = new QlmUtils.SoGraphApiEmailAccount(PelreBex.TelroNex.soGraphMail);
                fromAddress = PelreBex.TelroNex.soGraphMail.SenderEmail;
            }
            else if (Properties.Settings.Default.EmailAccountProvider == (int)PelreBex.EmailAccountProvider.Smtp)
            {
                emailAccount = new QlmUtils.SoSmtpEmailAccount(PelreBex.TelroNex.smtpSender);
                fromAddress = PelreBex.TelroNex.smtpSender.UserEmail;
            }
            else if (Properties.Settings.Default.EmailAccountProvider == (int)PelreBex.EmailAccountProvider.GmailApi)
            {
                emailAccount = new QlmUtils.SoGmailApiEmailAccount(PelreBex.TelroNex.soGmail);
                fromAddress = PelreBex.TelroNex.soGmail.SenderEmail;
            }

            string body = emailer.LoadTemplate(Path.Combine(templatesFolder, StringTable.GetString2(484928)));

            // GetLicense also sets the admin encryption key. An empty result skips both link
            // replacements and leaves the placeholders in the body.
            string serverValue = GetLicense().GetServerProperty(string.Empty, StringTable.GetString2(485345), StringTable.GetString2(485334), out licenseMessage);

            if (!string.IsNullOrEmpty(serverValue))
            {
                string link = string.Format(StringTable.GetString2(491434), serverValue, email);
                if (!string.IsNullOrEmpty(fromAddress))
                {
                    // The same optional from-address suffix is appended to both links when a
                    // sender address is known.
                    link = string.Concat(link, string.Format(StringTable.GetString2(491265), fromAddress));
                }

                // The first placeholder is replaced with String.Replace, which matches case.
                body = body.Replace(StringTable.GetString2(490907), link);

                string secondLink = string.Format(StringTable.GetString2(490894), serverValue, email);
                if (!string.IsNullOrEmpty(fromAddress))
                {
                    secondLink = string.Concat(secondLink, string.Format(StringTable.GetString2(491265), fromAddress));
                }

                // The second placeholder is matched ignoring case. Regex.Escape makes it literal,
                // and "$" is doubled because a replacement string treats "$" as a group reference:
                // a link with "a$1" would otherwise insert group 1.
                body = System.Text.RegularExpressions.Regex.Replace(body, System.Text.RegularExpressions.Regex.Escape(StringTable.GetString2(560391)), secondLink.Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
            }

            // Variable substitution runs after the links are inserted, on the finished body, using
            // the customer's data row.
            body = emailer.ProcessVariables2(drCustomer, body, null, 1, null);

            emailer.SendSimpleMail(email, string.Empty, string.Empty, subject, body, null, emailAccount, fromAddress, string.Empty, out sendResult);
        }

        /// <summary>
        /// Adds a customer through a dialog, then shows that customer in the grid. The dialog
        /// returns the new email, or an empty string when nothing was added, which skips the rest.
        /// The grid is then loaded with an email-equals filter, and a non-blocking cache refresh
        /// starts. When requested, the welcome email is sent using grid row 0, the first row of
        /// that filtered result.
        /// </summary>
        public void barBtnCustomerCreate_ItemClick(object sender, ItemClickEventArgs e)
        {
            bool sendEmail = false;
            string query = null;
            string email = QlmWebUIUtils.AddCustomer(this, _qlmActivationMgr.CurrentWebServiceProfile, _qlmActivationMgr.affiliatesMgr, _qlmActivationMgr.orgMgr, out sendEmail);

            if (email.Length > 0)
            {
                // email.GetType().ToString() gives "System.String", the same kind of type name
                // LoadCustomers passes from a column's DataType.
                query = _qlmActivationMgr.queriesMgr.FormatSql(email.GetType().ToString(),
                    StringTable.GetString2(558817), StringTable.GetString2(559099), email);

                Load_gvOrganizations(query);

                _qlmActivationMgr.RefreshCustomerCache(global::QlmUIUtils.QlmDataConnection.EWaitForProcess.DoNotWait);

                if (sendEmail)
                {
                    string msg = string.Format(StringTable.GetString2(559039), email);
                    if (XtraMessageBox.Show(this, msg, PelreBex.TelroNex.PRODUCT_NAME,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SendCustomerEmail(0, email);
                    }
                }
            }
        }

        /// <summary>
        /// Restores this form's state on the shared parent each time it is activated while visible:
        /// the status caption, Enter for search, and the search button position.
        /// </summary>
        private void CustomersFrm_Activated(object sender, EventArgs e)
        {
            if (Visible)
            {
                mStatusBarItems.statusBarStaticTotal.Caption = mStatusBarItemsMessage;
                mParent.AcceptButton = btnSearch;
                AdjustSearchButton();
            }
        }

        public void barBtnSelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Selects from row 0 to the last row handle; with an empty grid the range ends at
                // -1.
                gvOrganizations.SelectRange(0, gvOrganizations.RowCount - 1);
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(558890), 135, StringTable.GetString2(558096));
            }
        }

        public void barBtnUnselectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                gvOrganizations.ClearSelection();
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(564757), 140, StringTable.GetString2(567910));
            }
        }

        /// <summary>
        /// Sends the grid straight to the printer with the same column-width setting as the
        /// preview.
        /// </summary>
        public void barBtnLicensePrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!gcOrganizations.IsPrintingAvailable)
            {
                XtraMessageBox.Show(StringTable.GetString2(567891), StringTable.GetString2(567862));
                return;
            }

            ((GridView)gcOrganizations.MainView).OptionsPrint.AutoWidth = false;

            if (gcOrganizations.IsPrintingAvailable)
            {
                gcOrganizations.Print();
            }
        }

        /// <summary>
        /// Opens the bulk email form for the selected rows. The column schema is built from the
        /// grid columns once, then each selected row handle adds its data row. A row that throws is
        /// skipped silently, and the email form opens only when at least one row was collected.
        /// </summary>
        public void barBtCustomerMail_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<DataRow> drl = null;
            List<DataColumn> dcl = null;
            DataRow dr = null;

            int[] selectedRows;
            if (GetSelectedRows(gvOrganizations, out selectedRows) == false)
            {
                XtraMessageBox.Show(this, CustomersFrmUtils.GetSelectOrgMsgText(), PelreBex.TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int rowHandle = 0;

            drl = new List<DataRow>();
            dcl = new List<DataColumn>();

            foreach (GridColumn gc in gvOrganizations.Columns)
            {
                DataColumn dc = new DataColumn(gc.FieldName, gc.ColumnType);
                dcl.Add(dc);
            }

            int row;
            for (row = 0; row < selectedRows.Length; row++)
            {
                try
                {
                    rowHandle = selectedRows[row];
                    dr = gvOrganizations.GetDataRow(rowHandle);
                    drl.Add(dr);
                }
                catch
                {
                }
            }
                
            if (drl.Count > 0)
            {
                SendRowsByEmail(drl, dcl);
            }
        }

        /// <summary>
        /// Saves the visible combo texts as the next session's filter choices. Save writes every
        /// pending setting, including ShowAllCustomers and the email form geometry; a failed save
        /// is ignored.
        /// </summary>
        public void CustomersFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.CustomerFilterColumn = cmbOrgFilters.Text;
            Properties.Settings.Default.CustomerFilterOperator = cmbFilterOperator.Text;

            try
            {
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Linear search comparing each item's ToString with entry, case-sensitive. It returns the
        /// position in Items order, or -1. For items [Company, Email], "Email" gives 1 and "email"
        /// gives -1.
        /// </summary>
        private int FindComboBoxItem(string entry, ComboBoxEdit comboBox)
        {
            int index = 0;
            foreach (object item in comboBox.Properties.Items)
            {
                if (string.Compare(item.ToString(), entry, false) == 0)
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        private void AdjustSearchButton()
        {
            // Keeps the search button 10 pixels to the right of the value box; called on
            // activation and on every resize.
            btnSearch.Left = txtFilterValue.Right + 10;
        }

        private void CustomersFrm_Resize(object sender, EventArgs e)
        {
            AdjustSearchButton();
        }

        /// <summary>
        /// Opens the bulk email form for the given rows and waits for it to close. Null or empty
        /// input is reported and nothing opens. The form receives the profile's template folder,
        /// the mail senders, and the mail options from settings. Its window geometry is restored
        /// from settings before it is shown and stored back afterwards. Exceptions are shown to the
        /// user and logged with ID 145.
        /// </summary>
        internal void SendRowsByEmail(List<DataRow> drl, List<DataColumn> dcl)
        {
            string templatesFolder = null;
            IsOutlook.EmailForm emailForm = null;

            try
            {
                if (drl == null || drl.Count == 0)
                {
                    XtraMessageBox.Show(this, CustomersFrmUtils.GetNoRowsToEmailText(), PelreBex.TelroNex.PRODUCT_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                templatesFolder = mQlmWebUtils.CurrentWebServiceProfile.EmailTemplatesFolder;

                PelreBex.TelroNex.m_evtLog.WriteInformation(StringTable.GetString2(568245), 290, StringTable.GetString2(568169));

                emailForm = new IsOutlook.EmailForm(drl, dcl, templatesFolder, PelreBex.TelroNex.smtpSender, PelreBex.TelroNex.soGraphMail, PelreBex.TelroNex.soGmail, null,
                    Properties.Settings.Default.mailBccUserGroupOwner, Properties.Settings.Default.mailSendOnePerCustomer, Properties.Settings.Default.emailDateFormat,
                    (PelreBex.EmailAccountProvider)Properties.Settings.Default.EmailAccountProvider, Properties.Settings.Default.EmailFormat);

                // Geometry is applied before ShowDialog so the window opens at its last saved size
                // and position.
                IsUIUtils.IsForm.GeometryFromString(Properties.Settings.Default.EmailFormLayout, emailForm, true);

                emailForm.ShowDialog(this);

                Properties.Settings.Default.EmailFormLayout = IsUIUtils.IsForm.GeometryToString(emailForm);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this,
                    CustomersFrmUtils.GetCustomersFrmUtilsLoadCustomerMailText(),
                    PelreBex.TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(568129), 145, StringTable.GetString2(568169));
            }
        }

        /// <summary>
        /// Runs for every painted cell; the drawing is done by CustomersFrmUtils.OnCustomDrawCell,
        /// which receives only this form, not the cell event arguments. An exception is logged for
        /// each failing cell, and painting goes on.
        /// </summary>
        private void gvOrganizations_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            try
            {
                CustomersFrmUtils.OnCustomDrawCell(this);
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(567545), 250, StringTable.GetString2(567530));
            }
        }

        /// <summary>
        /// Builds a new QlmLicense client on every call from the current profile: URL,
        /// communication key, admin key and proxy. It is used by the organization helpers, the
        /// welcome email and the migration worker.
        /// </summary>
        private QlmLicense GetLicense()
        {
            QlmLicenseLib.QlmLicense qlmLicenseObj = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
            qlmLicenseObj.DefaultWebServiceUrl = mQlmWebUtils.DataConnection.CurrentWebServiceProfile.Url;
            qlmLicenseObj.CommunicationEncryptionKey = mQlmWebUtils.DataConnection.CurrentWebServiceProfile.CommunicationEncryptionKey;
            qlmLicenseObj.AdminEncryptionKey = mQlmWebUtils.DataConnection.CurrentWebServiceProfile.AdminEncryptionKey;
            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(qlmLicenseObj, QlmLicenseLib.QlmProxyData.proxyData, mQlmWebUtils.DataConnection.CurrentWebServiceProfile.WSCredentials);
            return qlmLicenseObj;
        }

        /// <summary>
        /// Downloads the organizations and loads them into the shared orgMgr by way of a temporary
        /// XML file in the user folder, deleted afterwards. It returns the data connection's own
        /// manager, not a copy, so callers see and change the shared state.
        /// </summary>
        private QlmServerUtils.QlmOrganizationMgr GetOrgMgr()
        {
            string ProductVersion = null, path = null;
            QlmLicenseLib.QlmLicense qlmLicenseObj = GetLicense();
            DateTime LastOrgSyncConnection = DateTime.MinValue;
            string organizationsXml = string.Empty;

            qlmLicenseObj.DownloadOrganizations(string.Empty, ref LastOrgSyncConnection, ref organizationsXml, out ProductVersion);

            path = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(567513));

            // SaveToXml writes the downloaded XML to the path, and LoadFromXml reads it back into
            // the manager.
            _qlmActivationMgr.orgMgr.SaveToXml(path, organizationsXml);

            _qlmActivationMgr.orgMgr.LoadFromXml(path);

            File.Delete(path);

            return _qlmActivationMgr.orgMgr;
        }

        /// <summary>
        /// Uploads the shared orgMgr's organizations by writing them to a temporary XML file,
        /// reading it back as an XmlDocument to get the XML text, sending it, and deleting the
        /// file. The migration worker calls it from its background thread.
        /// </summary>
        public void UploadOrganizations()
        {
            QlmLicenseLib.QlmLicense qlmLicenseObj = GetLicense();
            string path = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(567488));

            _qlmActivationMgr.orgMgr.SaveToXml(path);

            System.Xml.XmlDocument UploadFilesDocument = new System.Xml.XmlDocument();
            UploadFilesDocument.Load(path);
            string strXmlFiles = UploadFilesDocument.OuterXml;

            string postMessage = null;
            qlmLicenseObj.UploadOrganizations(string.Empty, strXmlFiles, DateTime.Now, out postMessage);

            File.Delete(path);
        }

        /// <summary>
        /// Assigns one organization, chosen in SetOrganizationFrm from a freshly downloaded list,
        /// to every selected customer. A null choice sends an empty organization name. Each
        /// update's message goes into a ResultsFrm that opens non-modally after the grid reloads. A
        /// protected row ends the handler through return, which skips the results window and reload
        /// that follow.
        /// </summary>
        public void barBtnSetOrganization_ItemClick(object sender, ItemClickEventArgs e)
        {
            QlmServerUtils.QlmOrganization organization = null;
            ResultsFrm Frm = null;
            int rowHandle = 0, row = 0;
            string customerId = null, productId = null, message = null;

            try
            {
                int[] selectedRows;
                if (GetSelectedRows(gvOrganizations, out selectedRows) == false)
                {
                    XtraMessageBox.Show(this, CustomersFrmUtils.GetSelectOrgMsgText(), PelreBex.TelroNex.PRODUCT_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Refreshes the shared organization list from the server before the picker opens,
                // so it offers current organizations.
                QlmServerUtils.QlmOrganizationMgr orgMgr = GetOrgMgr();

                QlmLicenseLib.QlmLicense qlmLicenseObj = GetLicense();

                SetOrganizationFrm frm = new SetOrganizationFrm(orgMgr);

                if (frm.ShowDialog(this) != DialogResult.OK) return;

                organization = frm.Organization;

                Frm = new ResultsFrm();

                for (row = 0; row < selectedRows.Length; row++)
                {
                    rowHandle = selectedRows[row];

                    customerId = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(567452)));
                    productId = Convert.ToString(gvOrganizations.GetRowCellValue(rowHandle, StringTable.GetString2(566559)));

                    // The customer id is compared ignoring case and the product id exactly, as in
                    // the edit handler.
                    if (string.Compare(customerId, StringTable.GetString2(566569), true) == 0 ||
                        string.Equals(productId, StringTable.GetString2(566538)))
                    {
                        XtraMessageBox.Show(this, StringTable.GetString2(566541), PelreBex.TelroNex.PRODUCT_NAME,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    string orgName = string.Empty;
                    if (organization != null)
                    {
                        orgName = organization.OrganizationName;
                    }

                    if (qlmLicenseObj.UpdateCustomerOrganization(string.Empty, orgName, customerId, out message))
                    {
                        Frm.ResultDataMgr.AddItem(message, QlmLicenseLib.ResultData.EItemType.Information);
                    }
                    else
                    {
                        Frm.ResultDataMgr.AddItem(message, QlmLicenseLib.ResultData.EItemType.Error);
                    }
                }

                // Nothing is reloaded when no row produced a result.
                if (!Frm.HasRows)
                {
                    return;
                }

                EnableFilterControls(rbSelectedFilterOnly.Checked);
                LoadCustomers(rbAllOrganizations.Checked);

                Frm.StartPosition = FormStartPosition.CenterParent;
                Frm.Show();
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(565990), 360, StringTable.GetString2(565958));
            }
        }

        /// <summary>
        /// Worker body for company migration; it reads everything from _migrateArgs and works in
        /// two passes over the selected rows. Pass one creates an organization in orgMgr for each
        /// non-empty company name without a match, and the new organizations are uploaded together.
        /// Pass two finds each row's organization by company name and assigns the customer to it on
        /// the server, logging each reply in resultsFrm. Cancellation is checked before each row: a
        /// cancel during pass one breaks out, still uploads the organizations added so far, and
        /// pass two then returns on its first check.
        /// </summary>
        private static void MigrateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int[] selectedRows;
            GridView gridView;
            QlmServerUtils.QlmOrganizationMgr orgMgr;
            CustomersFrm customersFrm;
            ResultsFrm resultsFrm;
            int rowHandle;
            bool organizationsAdded;
            int progress;
            string resultMessage = null;

            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            selectedRows = _migrateArgs.selectedRows;
            gridView = _migrateArgs.gridView;
            orgMgr = _migrateArgs.orgMgr;
            customersFrm = _migrateArgs.customersFrm;
            resultsFrm = _migrateArgs.resultsFrm;
            rowHandle = 0;
            organizationsAdded = false;
            progress = 0;

            int row;
            for (row = 0; row < selectedRows.Length; row++)
            {
                rowHandle = selectedRows[row];

                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                // Only rows where this cell is empty take part, in both passes, so both passes
                // pick the same rows.
                if (string.IsNullOrEmpty(Convert.ToString(gridView.GetRowCellValue(rowHandle, StringTable.GetString2(566241)))))
                {
                    // The name is trimmed before the lookup and before creating an organization,
                    // and pass two trims the same way, so it finds what pass one created.
                    string companyName = Convert.ToString(gridView.GetRowCellValue(rowHandle, StringTable.GetString2(566214))).Trim();
                    if (string.IsNullOrEmpty(companyName) == false)
                    {
                        QlmServerUtils.QlmOrganization organization = orgMgr.FindOrganization(companyName);
                        if (organization == null)
                        {
                            string strNumberOfUsers = Convert.ToString(gridView.GetRowCellValue(rowHandle, StringTable.GetString2(566206)));
                            int numberOfUsers = -1;
                            // The user count comes from its own cell; "25" gives 25.
                            int.TryParse(strNumberOfUsers, out numberOfUsers);

                            string orgEmail = Convert.ToString(gridView.GetRowCellValue(rowHandle, StringTable.GetString2(566128)));
                            string orgSite = Convert.ToString(gridView.GetRowCellValue(rowHandle, StringTable.GetString2(566103)));

                            organization = new QlmServerUtils.QlmOrganization(null, -1, companyName, numberOfUsers, -1, orgEmail, orgSite, string.Empty, false);
                            // Added only to the local manager here; the server learns of it
                            // through UploadOrganizations after the pass.
                            orgMgr.AddOrganization(organization);

                            _migrateArgs.progressMessage = string.Format(CustomersFrmUtils.GetCreatingOrganizationText(), organization.OrganizationName);
                            // Integer percentage of rows done; row 3 of 8 gives 3 * 100 / 8 = 37,
                            // and the first row gives 0.
                            progress = row * 100 / selectedRows.Length;
                            backgroundWorker.ReportProgress(progress, _migrateArgs);

                            organizationsAdded = true;
                        }
                    }
                }
            }

            if (organizationsAdded)
            {
                // One upload for all new organizations, before pass two assigns customers to them.
                customersFrm.UploadOrganizations();
            }

            QlmLicenseLib.QlmLicense qlmLicenseObj = customersFrm.GetLicense();

            _migrateArgs.progressMessage = CustomersFrmUtils.GetSettingOrganizationsText();
            // 100 marks the end of the creation pass; pass two then reports row-based percentages
            // from 0 again, after a one-second pause.
            backgroundWorker.ReportProgress(100, _migrateArgs);
            Thread.Sleep(1000);

            for (row = 0; row < selectedRows.Length; row++)
            {
                rowHandle = selectedRows[row];

                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (string.IsNullOrEmpty(Convert.ToString(gridView.GetRowCellValue(rowHandle, StringTable.GetString2(566241)))))
                {
                    string companyName = Convert.ToString(gridView.GetRowCellValue(rowHandle, StringTable.GetString2(566214))).Trim();
                    if (string.IsNullOrEmpty(companyName) == false)
                    {
                        QlmServerUtils.QlmOrganization organization = orgMgr.FindOrganization(companyName);
                        if (organization != null)
                        {
                            string customerId = Convert.ToString(gridView.GetRowCellValue(rowHandle, StringTable.GetString2(566093))).Trim();

                            _migrateArgs.progressMessage = string.Format(CustomersFrmUtils.GetSettingOrganizationText(), organization.OrganizationName);
                            progress = row * 100 / selectedRows.Length;
                            backgroundWorker.ReportProgress(progress, _migrateArgs);

                            if (qlmLicenseObj.UpdateCustomerOrganization(string.Empty, organization.OrganizationName, customerId, out resultMessage))
                            {
                                resultsFrm.ResultDataMgr.AddItem(resultMessage, QlmLicenseLib.ResultData.EItemType.Information);
                            }
                            else
                            {
                                resultsFrm.ResultDataMgr.AddItem(resultMessage, QlmLicenseLib.ResultData.EItemType.Error);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the worker ends. On cancellation nothing is changed. An error is shown and
        /// nothing else happens. Otherwise the task box shows the completion text at 100%, any
        /// results open non-modally, and the right button changes to its close text.
        /// </summary>
        private static void MigrateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    XtraMessageBox.Show(string.Concat(StringTable.GetString2(573082), e.Error.ToString()));
                    return;
                }

                if (_migrateArgs.taskBox.StatusLabel != null)
                {
                    _migrateArgs.taskBox.StatusLabel.Text = CustomersFrmUtils.GetMigrationCompletedText();
                }

                if (_migrateArgs.taskBox.ProgressBar != null)
                {
                    _migrateArgs.taskBox.ProgressBar.EditValue = 100;
                }

                if (_migrateArgs.resultsFrm.HasRows)
                {
                    _migrateArgs.resultsFrm.Show();
                }

                _migrateArgs.taskBox.RightButton.Text = CustomersFrmUtils.GetCloseText();
            }
        }

        /// <summary>
        /// Updates the task box with the current message and percentage. The worker was created on
        /// the UI thread, so BackgroundWorker raises this handler there. args is the shared
        /// _migrateArgs, so it shows the message present when the handler runs. Any exception is
        /// ignored, so a closed task box doesn't stop the worker.
        /// </summary>
        private static void MigrateWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                MigrateOrgsArgs args = (MigrateOrgsArgs)e.UserState;

                if (args.taskBox.StatusLabel != null)
                {
                    args.taskBox.StatusLabel.Text = args.progressMessage;
                    // Refresh repaints the label at once instead of waiting for the next paint.
                    args.taskBox.StatusLabel.Refresh();
                }
                if (args.taskBox.ProgressBar != null)
                {
                    args.taskBox.ProgressBar.EditValue = e.ProgressPercentage;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Callback handed to QlmBackgroundTaskBox that starts the worker. It needs _migrateArgs
        /// already filled, since it writes taskBox into it and DoWork reads the rest. A new worker
        /// is created on every run so handlers from an earlier run are not attached twice.
        /// RunWorkerAsync returns at once; the task box then follows progress through
        /// ProgressChanged.
        /// </summary>
        private static void StartMigration(QlmBackgroundTaskBox taskBox)
        {
            _backgroundWorker = new BackgroundWorker();

            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;

            _backgroundWorker.DoWork += new DoWorkEventHandler(MigrateWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MigrateWorker_RunWorkerCompleted);
            _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(MigrateWorker_ProgressChanged);

            _migrateArgs.taskBox = taskBox;
            _migrateArgs.taskBox.ProgressBar.Visible = true;
            _migrateArgs.taskBox.RightButton.Text = CustomersFrmUtils.GetCancelText();

            // Start the asynchronous processing...
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Starts company migration for the selected rows. It refreshes the shared organization
        /// list, fills _migrateArgs with the row handles, grid, manager, this form and a
        /// ResultsFrm, and shows a modal task box that calls StartMigration. When the box returns
        /// Cancel while the worker is busy, a cancellation is requested, which DoWork sees at its
        /// next row. The grid reloads after the box closes, and the wait cursor is reset in
        /// finally.
        /// </summary>
        public void barBtnMigrateCompany_ItemClick(object sender, ItemClickEventArgs e)
        {
            QlmServerUtils.QlmOrganizationMgr orgMgr = null;

            Cursor = Cursors.WaitCursor;

            try
            {
                int[] selectedRows;
                if (GetSelectedRows(gvOrganizations, out selectedRows) == false)
                {
                    XtraMessageBox.Show(this, CustomersFrmUtils.GetSelectOrgMsgText(), PelreBex.TelroNex.PRODUCT_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ResultsFrm Frm = new ResultsFrm();

                orgMgr = GetOrgMgr();

                // A new args object for each run; the static handlers read only this latest one.
                _migrateArgs = new MigrateOrgsArgs();
                _migrateArgs.selectedRows = selectedRows;
                _migrateArgs.gridView = gvOrganizations;
                _migrateArgs.orgMgr = orgMgr;
                _migrateArgs.customersFrm = this;
                _migrateArgs.resultsFrm = Frm;

                QlmBackgroundTaskBox taskBox = new QlmBackgroundTaskBox(
                    CustomersFrmUtils.GetMigrateCompanyDataCaption(),
                    CustomersFrmUtils.GetSettingMigrateCompanyCaption(),
                    StartMigration);

                if (taskBox.ShowDialog(this) == DialogResult.Cancel)
                {
                    if (_backgroundWorker.IsBusy)
                    {
                        // Tell the background worker to stop processing...
                        _backgroundWorker.CancelAsync();
                    }
                }

                EnableFilterControls(rbSelectedFilterOnly.Checked);
                LoadCustomers(rbAllOrganizations.Checked);
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(576453), 360, StringTable.GetString2(575812));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer code creates it; only then are its components
            // disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the filter row above the grid inside a layout control: the all and filter radio
        /// buttons, column combo, operator combo, value box and search button. It also hooks the
        /// form and grid events used above. Both combos are sorted and allow picking only. The grid
        /// allows multi-select and keeps its find panel visible, and the filter radio button starts
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcOrganizations = new DevExpress.XtraGrid.GridControl();
            this.gvOrganizations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.txtFilterValue = new DevExpress.XtraEditors.TextEdit();
            this.rbAllOrganizations = new System.Windows.Forms.RadioButton();
            this.cmbFilterOperator = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbOrgFilters = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rbSelectedFilterOnly = new System.Windows.Forms.RadioButton();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemColumn = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemOperator = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSearch = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gcOrganizations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrganizations)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrgFilters.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSearch)).BeginInit();
            this.SuspendLayout();
            // 
            // gcOrganizations
            // 
            this.gcOrganizations.Location = new System.Drawing.Point(0, 32);
            this.gcOrganizations.MainView = this.gvOrganizations;
            this.gcOrganizations.Name = StringTable.GetString2(577861);
            this.gcOrganizations.Size = new System.Drawing.Size(1088, 411);
            this.gcOrganizations.TabIndex = 36;
            this.gcOrganizations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOrganizations});
            // 
            // gvOrganizations
            // 
            this.gvOrganizations.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvOrganizations.Appearance.HeaderPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gvOrganizations.Appearance.Row.Options.UseTextOptions = true;
            this.gvOrganizations.Appearance.Row.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gvOrganizations.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gvOrganizations.Appearance.Preview.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gvOrganizations.DetailTabHeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.gvOrganizations.GridControl = this.gcOrganizations;
            this.gvOrganizations.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, StringTable.GetString2(577796), null, StringTable.GetString2(585442))});
            this.gvOrganizations.Name = StringTable.GetString2(585420);
            this.gvOrganizations.OptionsSelection.MultiSelect = true;
            this.gvOrganizations.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvOrganizations.OptionsFind.AlwaysVisible = true;
            this.gvOrganizations.OptionsView.ShowGroupPanel = false;
            this.gvOrganizations.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvOrganizations_CustomDrawCell);
            this.gvOrganizations.Layout += new System.EventHandler(this.gvOrganizations_Layout);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.layoutControl);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = StringTable.GetString2(585710);
            this.pnlMain.Size = new System.Drawing.Size(1088, 443);
            this.pnlMain.TabIndex = 20;
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.btnSearch);
            this.layoutControl.Controls.Add(this.txtFilterValue);
            this.layoutControl.Controls.Add(this.rbAllOrganizations);
            this.layoutControl.Controls.Add(this.cmbFilterOperator);
            this.layoutControl.Controls.Add(this.cmbOrgFilters);
            this.layoutControl.Controls.Add(this.gcOrganizations);
            this.layoutControl.Controls.Add(this.rbSelectedFilterOnly);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl.Name = StringTable.GetString2(577843);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2063, 418, 450, 400);
            this.layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(1088, 443);
            this.layoutControl.TabIndex = 45;
            this.layoutControl.Text = StringTable.GetString2(577843);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Appearance.Font = new System.Drawing.Font(StringTable.GetString2(579995), 11F);
            this.btnSearch.Appearance.Options.UseFont = true;
            this.btnSearch.ImageOptions.Image = WebResources.Search;
            this.btnSearch.Location = new System.Drawing.Point(960, 2);
            this.btnSearch.Name = StringTable.GetString2(579937);
            this.btnSearch.Size = new System.Drawing.Size(126, 28);
            this.btnSearch.StyleController = this.layoutControl;
            this.btnSearch.TabIndex = 46;
            this.btnSearch.Text = StringTable.GetString2(579920);
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtFilterValue
            // 
            this.txtFilterValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilterValue.Location = new System.Drawing.Point(606, 2);
            this.txtFilterValue.Name = StringTable.GetString2(577821);
            this.txtFilterValue.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString2(579995), 11F);
            this.txtFilterValue.Properties.Appearance.Options.UseFont = true;
            this.txtFilterValue.Size = new System.Drawing.Size(350, 24);
            this.txtFilterValue.StyleController = this.layoutControl;
            this.txtFilterValue.TabIndex = 41;
            // 
            // rbAllOrganizations
            // 
            this.rbAllOrganizations.Font = new System.Drawing.Font(StringTable.GetString2(579995), 11F);
            this.rbAllOrganizations.Location = new System.Drawing.Point(36, 2);
            this.rbAllOrganizations.Name = StringTable.GetString2(585703);
            this.rbAllOrganizations.Size = new System.Drawing.Size(102, 25);
            this.rbAllOrganizations.TabIndex = 9;
            this.rbAllOrganizations.Text = StringTable.GetString2(585659);
            this.rbAllOrganizations.CheckedChanged += new System.EventHandler(this.rbAllOrganizations_CheckedChanged);
            // 
            // cmbFilterOperator
            // 
            this.cmbFilterOperator.Location = new System.Drawing.Point(542, 2);
            this.cmbFilterOperator.Name = StringTable.GetString2(585637);
            this.cmbFilterOperator.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString2(579995), 11F);
            this.cmbFilterOperator.Properties.Appearance.Options.UseFont = true;
            this.cmbFilterOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFilterOperator.Properties.DropDownRows = 10;
            this.cmbFilterOperator.Properties.Items.AddRange(new object[] {
            StringTable.GetString2(579172),
            StringTable.GetString2(579139),
            StringTable.GetString2(578744),
            StringTable.GetString2(578747),
            StringTable.GetString2(578024),
            StringTable.GetString2(577994),
            StringTable.GetString2(577978),
            StringTable.GetString2(577965),
            StringTable.GetString2(577956),
            StringTable.GetString2(577934)});
            this.cmbFilterOperator.Properties.Sorted = true;
            this.cmbFilterOperator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbFilterOperator.Size = new System.Drawing.Size(60, 24);
            this.cmbFilterOperator.StyleController = this.layoutControl;
            this.cmbFilterOperator.TabIndex = 40;
            // 
            // cmbOrgFilters
            // 
            this.cmbOrgFilters.Location = new System.Drawing.Point(276, 2);
            this.cmbOrgFilters.Name = StringTable.GetString2(577891);
            this.cmbOrgFilters.Properties.Appearance.Font = new System.Drawing.Font(StringTable.GetString2(579995), 11F);
            this.cmbOrgFilters.Properties.Appearance.Options.UseFont = true;
            this.cmbOrgFilters.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOrgFilters.Properties.Sorted = true;
            this.cmbOrgFilters.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbOrgFilters.Size = new System.Drawing.Size(262, 24);
            this.cmbOrgFilters.StyleController = this.layoutControl;
            this.cmbOrgFilters.TabIndex = 39;
            // 
            // rbSelectedFilterOnly
            // 
            this.rbSelectedFilterOnly.Checked = true;
            this.rbSelectedFilterOnly.Font = new System.Drawing.Font(StringTable.GetString2(579995), 11F);
            this.rbSelectedFilterOnly.Location = new System.Drawing.Point(142, 2);
            this.rbSelectedFilterOnly.Name = StringTable.GetString2(579912);
            this.rbSelectedFilterOnly.Size = new System.Drawing.Size(96, 25);
            this.rbSelectedFilterOnly.TabIndex = 9;
            this.rbSelectedFilterOnly.TabStop = true;
            this.rbSelectedFilterOnly.Text = StringTable.GetString2(579323);
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.CustomizationFormText = StringTable.GetString2(579863);
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemGrid,
            this.layoutItemAll,
            this.layoutItemFilter,
            this.layoutItemColumn,
            this.layoutItemOperator,
            this.layoutItemValue,
            this.layoutItemSearch});
            this.layoutControlGroupRoot.Name = StringTable.GetString2(579276);
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(1088, 443);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutItemGrid
            // 
            this.layoutItemGrid.Control = this.gcOrganizations;
            this.layoutItemGrid.CustomizationFormText = StringTable.GetString2(579205);
            this.layoutItemGrid.Location = new System.Drawing.Point(0, 32);
            this.layoutItemGrid.Name = StringTable.GetString2(579205);
            this.layoutItemGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemGrid.Size = new System.Drawing.Size(1088, 411);
            this.layoutItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemGrid.TextVisible = false;
            // 
            // layoutItemAll
            // 
            this.layoutItemAll.Control = this.rbAllOrganizations;
            this.layoutItemAll.CustomizationFormText = StringTable.GetString2(580122);
            this.layoutItemAll.Location = new System.Drawing.Point(0, 0);
            this.layoutItemAll.MaxSize = new System.Drawing.Size(140, 29);
            this.layoutItemAll.MinSize = new System.Drawing.Size(120, 29);
            this.layoutItemAll.Name = StringTable.GetString2(580122);
            this.layoutItemAll.Size = new System.Drawing.Size(140, 32);
            this.layoutItemAll.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemAll.Text = StringTable.GetString2(580592);
            this.layoutItemAll.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutItemFilter
            // 
            this.layoutItemFilter.Control = this.rbSelectedFilterOnly;
            this.layoutItemFilter.Location = new System.Drawing.Point(140, 0);
            this.layoutItemFilter.MaxSize = new System.Drawing.Size(100, 29);
            this.layoutItemFilter.MinSize = new System.Drawing.Size(100, 29);
            this.layoutItemFilter.Name = StringTable.GetString2(579239);
            this.layoutItemFilter.Size = new System.Drawing.Size(100, 32);
            this.layoutItemFilter.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemFilter.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemFilter.TextVisible = false;
            // 
            // layoutItemColumn
            // 
            this.layoutItemColumn.Control = this.cmbOrgFilters;
            this.layoutItemColumn.CustomizationFormText = StringTable.GetString2(580585);
            this.layoutItemColumn.Location = new System.Drawing.Point(240, 0);
            this.layoutItemColumn.MaxSize = new System.Drawing.Size(300, 28);
            this.layoutItemColumn.MinSize = new System.Drawing.Size(50, 28);
            this.layoutItemColumn.Name = StringTable.GetString2(580585);
            this.layoutItemColumn.Size = new System.Drawing.Size(300, 32);
            this.layoutItemColumn.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemColumn.Text = StringTable.GetString2(580017);
            this.layoutItemColumn.TextSize = new System.Drawing.Size(31, 13);
            // 
            // layoutItemOperator
            // 
            this.layoutItemOperator.Control = this.cmbFilterOperator;
            this.layoutItemOperator.Location = new System.Drawing.Point(540, 0);
            this.layoutItemOperator.MaxSize = new System.Drawing.Size(64, 28);
            this.layoutItemOperator.MinSize = new System.Drawing.Size(64, 28);
            this.layoutItemOperator.Name = StringTable.GetString2(577865);
            this.layoutItemOperator.Size = new System.Drawing.Size(64, 32);
            this.layoutItemOperator.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemOperator.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemOperator.TextVisible = false;
            // 
            // layoutItemValue
            // 
            this.layoutItemValue.Control = this.txtFilterValue;
            this.layoutItemValue.Location = new System.Drawing.Point(604, 0);
            this.layoutItemValue.MinSize = new System.Drawing.Size(54, 28);
            this.layoutItemValue.Name = StringTable.GetString2(585591);
            this.layoutItemValue.Size = new System.Drawing.Size(354, 32);
            this.layoutItemValue.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemValue.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemValue.TextVisible = false;
            // 
            // layoutItemSearch
            // 
            this.layoutItemSearch.Control = this.btnSearch;
            this.layoutItemSearch.Location = new System.Drawing.Point(958, 0);
            this.layoutItemSearch.MinSize = new System.Drawing.Size(88, 32);
            this.layoutItemSearch.Name = StringTable.GetString2(585723);
            this.layoutItemSearch.Size = new System.Drawing.Size(130, 32);
            this.layoutItemSearch.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemSearch.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemSearch.TextVisible = false;
            // 
            // CustomersFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1088, 443);
            this.Controls.Add(this.pnlMain);
            this.Name = StringTable.GetString2(585233);
            this.Text = StringTable.GetString2(585233);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomersFrm_FormClosing);
            this.Load += new System.EventHandler(this.CustomersFrm_Load);
            this.Resize += new System.EventHandler(this.CustomersFrm_Resize);
            this.Activated += new System.EventHandler(this.CustomersFrm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.gcOrganizations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvOrganizations)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrgFilters.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSearch)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Item type for the column combo. ToString returns DisplayText, which the combo shows and
        /// FindComboBoxItem matches against saved settings. CompareTo compares display texts with
        /// Comparer.Default, so the sorted combo orders columns by name; other must not be null.
        /// </summary>
        private struct SortableEntry : IComparable
        {
            public string DisplayText;
            /// <summary>
            /// Null only for the combined common-fields entry; otherwise the column's DataType from
            /// the server's field list.
            /// </summary>
            public Type ColumnType;

            public override string ToString()
            {
                return DisplayText;
            }

            public int CompareTo(object other)
            {
                return Comparer.Default.Compare(ToString(), other.ToString());
            }
        }

        /// <summary>
        /// Bundle shared between the migration handler and the static worker handlers through
        /// _migrateArgs. It is also passed as UserState with each progress report. DoWork writes
        /// progressMessage before each ReportProgress, and ProgressChanged reads it.
        /// </summary>
        public class MigrateOrgsArgs
        {
            /// <summary>
            /// Row handles captured when migration starts; DoWork reads the grid cells by these
            /// handles in both passes.
            /// </summary>
            public int[] selectedRows;
            public DevExpress.XtraGrid.Views.Grid.GridView gridView;
            public QlmBackgroundTaskBox taskBox;
            public QlmServerUtils.QlmOrganizationMgr orgMgr;
            public CustomersFrm customersFrm;
            /// <summary>
            /// Collects one entry per organization assignment; RunWorkerCompleted opens it when it
            /// has rows.
            /// </summary>
            public ResultsFrm resultsFrm;
            public string progressMessage;
        }
    }
}
