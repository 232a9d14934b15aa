/*
 * Pulls one table's rows from a license web service in pages and merges them, and offers a
 * borderless popup for picking a column name. DataBatching builds a condition from a day window
 * plus an extra filter and asks the server for the highest matching batch ID. It then requests
 * pages of up to 10,000 rows, where each page's last batch ID bounds the next request, and merges
 * them into one DataSet while a wait form is shown. Errors are logged and shown in message boxes
 * instead of being thrown. DbFieldListPopup lists each column's ColumnName and exposes the picked
 * name through SelectedItem once it closes.
 */
namespace QlmWeb
{
  using System;
  using System.Windows.Forms;
  using System.Data;
  using DevExpress.XtraEditors;
  using DevExpress.XtraSplashScreen;
  using PelreBex;
  using QlmServerUtils;
  using QlmLicenseLib;

  /// <summary>
  /// Downloads records up to the newest batch ID on the server and merges the pages into one
  /// DataSet behind a wait form.
  /// </summary>
  public class DataBatching
  {
    /// <summary>
    /// Section name passed to every event-log call in DataBatching.
    /// </summary>
    const string       s_dataPagingSection = "DataPaging";
    Form               m_parentForm;
    IsQueriesMgr       m_queriesMgr;
    WebServiceProfile  m_webServiceProfile;
    string             m_table;
    string             m_dateFieldName;
    string             m_batchIDFieldName;
    private string     m_filter = string.Empty;
    /// <summary>
    /// Day window used by the parameterless GetFilterSql; -1 means no date condition.
    /// </summary>
    private int        m_currentFilter = -1;
    /// <summary>
    /// Row limit for each page request in GetDataFromServer.
    /// </summary>
    private int        m_defaultMaxResults = 10000;

    public int CurrentFilter { get { return m_currentFilter; } set { m_currentFilter = value; } }
    public string Filter { get { return m_filter; } set { m_filter = value; } }

    public DataBatching(Form parentForm, WebServiceProfile webServiceProfile, IsQueriesMgr queriesMgr,
      string table, string dateFieldName, string batchIDFieldName)
    {
      m_parentForm = parentForm;
      m_queriesMgr = queriesMgr;
      m_webServiceProfile = webServiceProfile;
      m_table = table;
      m_dateFieldName = dateFieldName;
      m_batchIDFieldName = batchIDFieldName;
    }

    /// <summary>
    /// Builds the condition from the CurrentFilter day window and Filter.
    /// </summary>
    public string GetFilterSql()
    {
      return GetFilterSql(m_currentFilter);
    }

    /// <summary>
    /// With days of -1 or less, only Filter is returned, which may be empty. If building the date
    /// condition throws, the error is logged and Filter alone is returned.
    /// </summary>
    public string GetFilterSql(int days)
    {
      if (days > -1)
      {
        try
        {
          // Zero days means since midnight today. Otherwise the current time is kept, so 7 gives
          // exactly seven days before now.
          DateTime filterDate = days == 0 ? DateTime.Today : DateTime.Now;
          filterDate = filterDate.Subtract(new TimeSpan(days, 0, 0, 0));
          // The date is formatted with the SQL settings of the queries manager before the
          // date-field condition is built.
          string sqlDate = filterDate.ToString(m_queriesMgr.sqlSettings.sqlDateTimeFormat);
          string filterSql = m_queriesMgr.FormatSql(string.Empty, m_dateFieldName, " >= ", sqlDate);
          // The extra filter is ANDed after the date condition, as in "<date condition> and
          // <Filter>".
          if (!string.IsNullOrEmpty(m_filter))
          {
            filterSql = string.Concat(filterSql, " and ", m_filter);
          }
          return filterSql;
        }
        catch (Exception ex)
        {
          TelroNex.m_evtLog.WriteException(ex, "GetFilterSql. A problem occurred getting filtered results: ", 30, s_dataPagingSection);
        }
      }
      return m_filter;
    }

    /// <summary>
    /// Asks for one row sorted by batch ID descending, so that row holds the highest batch ID
    /// matching the filter. Returns -1 when the call fails, the result is empty, or an exception is
    /// shown to the user.
    /// </summary>
    private long GetLocalLastBatchID(QlmLicense qlmLicense)
    {
      string dataXml = null;
      string response = null;
      ILicenseInfo licenseInfo = null;
      string message = null;
      long lastBatchID = -1;
      string filter = GetFilterSql();
      try
      {
        if (!string.IsNullOrEmpty(filter))
        {
          filter = string.Concat(filter, " order by ");
        }
        // With a non-empty filter this reads as "<filter> order by <batch> desc".
        filter = string.Concat(filter, string.Format(" {0} desc", m_batchIDFieldName, lastBatchID));

        DataSet lastDs;
        DataTable lastDt;
        dataXml = string.Empty;
        message = string.Empty;
        licenseInfo = new LicenseInfo();
        // Requests a single row; the dataset XML comes back through the ref argument.
        response = qlmLicense.GetDataSetEx(string.Empty, m_table, filter, 1, ref dataXml);
        TelroNex.m_evtLog.WriteInformation(string.Format("GetLocalLastBatchID...{0}", response), 60, s_dataPagingSection);

        if (qlmLicense.ParseResults(response, ref licenseInfo, ref message))
        {
          lastDs = QlmXmlUtils.LoadDataSetFromXml(dataXml);
          if (lastDs != null && lastDs.Tables.Count > 0)
          {
            lastDt = lastDs.Tables[0];
            if (lastDt != null && lastDt.Rows.Count > 0)
            {
              // Converted with Convert.ToInt64, so int and long columns both work here.
              lastBatchID = Convert.ToInt64(lastDs.Tables[0].Rows[0][m_batchIDFieldName]);
            }
          }
        }
      }
      catch(Exception ex)
      {
        String exMsg = String.Format("GetLocalLastBatchID: {0}\r\n{1}", filter, string.Concat(ex.Message, ex.GetBaseException().Message));
        TelroNex.m_evtLog.WriteError(exMsg, 65, s_dataPagingSection);
        XtraMessageBox.Show(m_parentForm, exMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      return lastBatchID;
    }

    /// <summary>
    /// Returns the merged pages, or null when no page had rows or setup failed. An error partway
    /// through returns the pages merged so far.
    /// </summary>
    public DataSet GetDataFromServer()
    {
      string errMsg, xml, filter;
      string response = null;
      QlmLicense qlmLicense = null;
      ILicenseInfo licenseInfo = null;
      string message = null;
      DataSet tmpDs = null;
      DataSet dataDs = null;
      long lastBatchID = 0;
      try
      {
        // Places the wait form so that a 246 by 72 area sits centered over the parent form.
        System.Drawing.Point position = new System.Drawing.Point(m_parentForm.Left + (m_parentForm.Width / 2) - (246 / 2),
          m_parentForm.Top + (m_parentForm.Height / 2) - 72 / 2);
        TelroNex.m_evtLog.WriteInformation("GetDataFromServer...", 40, s_dataPagingSection);
        SplashScreenManager splash =
          new SplashScreenManager(m_parentForm, typeof(WaitForm1), true, true,
          SplashFormStartPosition.Default, position);
        using (splash)
        {
          // The filter is computed once, so every page uses the same date cutoff.
          filter = GetFilterSql();
          errMsg = string.Empty;
          xml = filter;
          try
          {
            splash.ShowWaitForm();

            qlmLicense = new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
            qlmLicense.DefaultWebServiceUrl = m_webServiceProfile.Url;
            qlmLicense.CommunicationEncryptionKey = m_webServiceProfile.CommunicationEncryptionKey;
            qlmLicense.AdminEncryptionKey = m_webServiceProfile.AdminEncryptionKey;
            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(qlmLicense, QlmLicenseLib.QlmProxyData.proxyData, m_webServiceProfile.WSCredentials);
            TelroNex.m_evtLog.WriteInformation(string.Format("GetDataFromServer Paging...{0}", xml), 45, s_dataPagingSection);
            lastBatchID = 0;

            // This upper bound decides when paging stops. If no batch was found it is -1, and the
            // bounded pass then matches nothing.
            long localLastBatchID = GetLocalLastBatchID(qlmLicense);

            // Loop until we get all the (filtered) datasets from the server
            do
            {
              // lastBatchID is zero only on the first pass, because the bounded branch resets it
              // after using it.
              if (lastBatchID == 0)
              {
                if (!string.IsNullOrEmpty(xml))
                {
                  xml = string.Concat(xml, " and ");
                }
                // The first pass is open-ended, so the query is "<filter> and <batch> > 0"; its
                // last row's batch ID starts the bounded later passes.
                xml = string.Concat(xml, string.Format("{0} > {1}", m_batchIDFieldName, lastBatchID));
              }
              else
              {
                // Rebuilt from the base filter each time, so bounds from earlier pages do not pile
                // up.
                xml = filter;
                if (!string.IsNullOrEmpty(xml))
                {
                  xml = string.Concat(xml, " and ");
                }
                // Example: a first page ending at batch 120 with a server maximum of 250 gives
                // "<batch> >= 120 and <batch> <= 250".
                xml = string.Concat(xml, string.Format("{0} >= {1} and {0} <= {2}", m_batchIDFieldName, lastBatchID, localLastBatchID));
                lastBatchID = 0;
              }
              // Both branches leave lastBatchID at zero here. An empty page or a failed call
              // therefore ends the while loop.
              response = qlmLicense.GetDataSetEx(string.Empty, m_table, xml, m_defaultMaxResults, ref errMsg);
              message = string.Empty;
              licenseInfo = new LicenseInfo();
              TelroNex.m_evtLog.WriteInformation(string.Format("GetDataFromServer (End Paging)...{0}", response), 50, s_dataPagingSection);

              if (qlmLicense.ParseResults(response, ref licenseInfo, ref message))    // License OK?
              {
                // The page XML is read from the ref argument that GetDataSetEx filled.
                tmpDs = QlmXmlUtils.LoadDataSetFromXml(errMsg);
                if (tmpDs != null && tmpDs.Tables.Count > 0)
                {
                  DataTable tmpDt = tmpDs.Tables[0];
                  if (tmpDt != null && tmpDt.Rows.Count > 0)
                  {
                    // The last row's batch ID becomes the lower bound of the next page.
                    int index = tmpDs.Tables[0].Rows.Count - 1;
                    object valueObj = tmpDs.Tables[0].Rows[index][m_batchIDFieldName];
                    if (valueObj != null)
                    {
                      // Only int and long values are read. Any other type leaves lastBatchID at
                      // zero, which ends paging after this page is merged.
                      if (valueObj.GetType() == typeof(int))
                      {
                        lastBatchID = (int)tmpDs.Tables[0].Rows[index][m_batchIDFieldName];
                      }
                      else if (valueObj.GetType() == typeof(Int64))
                      {
                        lastBatchID = (Int64)tmpDs.Tables[0].Rows[index][m_batchIDFieldName];
                      }
                    }
                    // The first page becomes the result set, and later pages are merged into it.
                    if (dataDs == null)
                    {
                      dataDs = tmpDs;
                    }
                    else
                    {
                      dataDs.Merge(tmpDs);
                    }
                    // Reaching the server's highest batch ID ends paging without another request.
                    if (lastBatchID == localLastBatchID)
                    {
                      break;
                    }
                  }
                }
                TelroNex.m_evtLog.WriteInformation(string.Format("The dataset returned did not contain any rows!"), 55, s_dataPagingSection);
              }
              else
              {
                // The wait form is closed before the error box opens. Paging then ends because
                // lastBatchID is zero.
                splash.CloseWaitForm();
                XtraMessageBox.Show(m_parentForm, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
            }
            while (lastBatchID > 0);
          }
          catch (Exception ex)
          {
            string exMsg = string.Format("GetData: {0}\r\n{1}", xml, string.Concat(ex.Message, ex.GetBaseException().Message));
            XtraMessageBox.Show(m_parentForm, exMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            TelroNex.m_evtLog.WriteError(exMsg, 35, s_dataPagingSection);
          }
          finally
          {
            // Checked first because a failed result may already have closed the wait form.
            if (splash.IsSplashFormVisible)
            {
              splash.CloseWaitForm();
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Catches failures outside the paging try, such as creating the wait form.
        TelroNex.m_evtLog.WriteException(ex, "GetDataFromServer...", 5, s_dataPagingSection);
      }
      return dataDs;
    }
  }

  /// <summary>
  /// Borderless popup that lists column names and closes on a pick, Enter or Escape.
  /// </summary>
  public class DbFieldListPopup : Form
  {
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraGrid.GridControl m_gcList;
    private DevExpress.XtraGrid.Views.Grid.GridView m_gvList;
    string m_selection = string.Empty;

    /// <summary>
    /// Binds the column collection directly, so the grid gets one grid column per DataColumn
    /// property.
    /// </summary>
    public DbFieldListPopup(DataColumnCollection dt)
    {
      InitializeComponent();

      m_gcList.DataSource = dt;
      this.m_gvList.OptionsBehavior.AllowIncrementalSearch = true;
      this.m_gvList.OptionsCustomization.AllowGroup = false;
      this.m_gvList.OptionsBehavior.Editable = false;
      this.m_gvList.OptionsView.ShowColumnHeaders = false;

      // Only the ColumnName property stays visible, so each row shows one column name.
      foreach (DevExpress.XtraGrid.Columns.GridColumn column in m_gvList.Columns)
      {
        if (column.FieldName != "ColumnName")
        {
          column.Visible = false;
        }
      }
      // The names are sorted alphabetically by their actual values.
      m_gvList.Columns["ColumnName"].SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      m_gvList.Columns["ColumnName"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
    }

    private void Popup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      Form_KeyDown(sender, e);
    }

    /// <summary>
    /// Reads only the first selected row. If nothing is selected, the previous selection stays
    /// unchanged.
    /// </summary>
    private void GetSelection()
    {
      int[] selectedRowHandles = m_gvList.GetSelectedRows();
      if (selectedRowHandles != null && selectedRowHandles.Length > 0)
      {
        object obj = m_gvList.GetRowCellValue(selectedRowHandles[0], "ColumnName");
        if (obj != null)
          m_selection = obj.ToString();
      }
    }

    /// <summary>
    /// Empty after Escape, after losing focus without a pick, or when no row was chosen.
    /// </summary>
    public string SelectedItem
    {
      get
      {
        return m_selection;
      }
    }

    private void GridView_PreviewKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      Form_KeyDown(sender, e);
    }

    /// <summary>
    /// Shared by the form's and the grid's KeyDown handlers. Escape discards the pick, while Enter
    /// keeps the selected row; both close the popup.
    /// </summary>
    private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Escape)
      {
        m_selection = string.Empty;
        this.Close();
      }
      else if (e.KeyCode == System.Windows.Forms.Keys.Enter)
      {
        GetSelection();
        this.Close();
      }
    }

    /// <summary>
    /// Losing focus clears the selection, so SelectedItem returns an empty string unless a column
    /// was picked first: the focus lost as a pick closes the popup keeps that column.
    /// </summary>
    private void Form_Deactivate(object sender, EventArgs e)
    {
      m_gvList.ClearSelection();
      if (DialogResult == DialogResult.None)
        m_selection = string.Empty;
    }

    /// <summary>
    /// A row click picks that row and closes the popup at once.
    /// </summary>
    private void GridView_CellValueClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
    {
      GetSelection();
      this.Close();
    }

    /// <summary>
    /// Disposes the designer container before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components) != null)
      {
        components.Dispose();
      } 
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// This method is required for Windows Form Designer support.
    /// Do not change the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_gcList = new DevExpress.XtraGrid.GridControl();
      this.m_gvList = new DevExpress.XtraGrid.Views.Grid.GridView();
      ((System.ComponentModel.ISupportInitialize)(this.m_gcList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_gvList)).BeginInit();
      this.SuspendLayout();
      // 
      // m_gcList
      // 
      this.m_gcList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_gcList.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.m_gcList.Location = new System.Drawing.Point(0, 0);
      this.m_gcList.MainView = this.m_gvList;
      this.m_gcList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.m_gcList.Name = "m_gcList";
      this.m_gcList.Size = new System.Drawing.Size(230, 280);
      this.m_gcList.TabIndex = 0;
      this.m_gcList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gvList});
      this.m_gcList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView_PreviewKeyDown);
      // 
      // m_gvList
      // 
      this.m_gvList.DetailHeight = 404;
      this.m_gvList.GridControl = this.m_gcList;
      this.m_gvList.Name = "m_gvList";
      this.m_gvList.OptionsBehavior.ReadOnly = true;
      this.m_gvList.OptionsView.ShowGroupPanel = false;
      this.m_gvList.OptionsView.ShowIndicator = false;
      this.m_gvList.OptionsView.RowAutoHeight = true;
      this.m_gvList.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.m_gvList.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.GridView_CellValueClick);
      // 
      // DbFieldListPopup
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(230, 280);
      this.Controls.Add(this.m_gcList);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.Name = "ListPopup";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Select Column";
      this.Deactivate += new System.EventHandler(this.Form_Deactivate);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Popup_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.m_gcList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_gvList)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
