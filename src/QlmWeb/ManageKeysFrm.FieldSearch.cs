/*
 * Runs key searches and single-condition filters for the keys form, and reads license figures back
 * out of grid rows and data rows. The search methods read the selected organization item, the key
 * text box and the bundle box, and build SQL through the data connection's query manager. Each run
 * then hands GetQueryText's text to ExecuteKeysQuery and passes the returned XML and response to
 * ProcessSearchResults. ApplyFilter first replaces the shared pendingQuery field with a new query,
 * while SearchSelectedField restores the field afterwards. Failures are shown in a message box and
 * written to the event log instead of being thrown.
 */
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraSplashScreen;
using HtmlAgilityPack;
using PelreBex;
using MimeKit;
using MimeKit.Text;
using Newtonsoft.Json;
using QlmControls;
using QlmLicenseLib;
using QlmServerUtils;
using Qlmsvc;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace QlmWeb
{
  public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
  {
    /// <summary>
    /// Returns -1 when no organization item is selected, when ParseResults reports failure, or when
    /// an exception is caught; otherwise it returns ProcessSearchResults' value with its fourth
    /// argument true.
    /// </summary>
    private int SearchSelectedField(ref string activationKey)
    {
      string keysXml = null;
      string response = null;
      string idValue = string.Empty;
      string qry = string.Empty;
      if (this.OrganizationComboBox.SelectedItem == null)
        return -1;
      // The cast sits outside the try block, so an item that is not a ComboItem throws
      // InvalidCastException straight to the caller.
      ManageKeysFrm.ComboItem selectedItem = (ManageKeysFrm.ComboItem) this.OrganizationComboBox.SelectedItem;
      string itemType = string.Empty;
      if (selectedItem.ItemType != null)
        itemType = Convert.ToString(selectedItem.ItemType);
      qry = selectedItem.DisplayName;
      idValue = this.KeyTextBox.Text;
      // For the "FullCusts" item type the key text is ignored and the CaseSensitive state is sent
      // instead, as "True" or "False".
      if (itemType == "FullCusts")
      {
        bool historicalData = this.CaseSensitive.Checked;
        idValue = historicalData.ToString();
      }
      // The finally block puts this reference back even after an early return, undoing any
      // reassignment of pendingQuery during the search; changes made to the object itself are not
      // undone.
      QlmServerUtils.IsQuery savedQuery = this.pendingQuery;
      try
      {
        string selectSqlStatement = this.webUtils.DataConnection.queriesMgr.FormatSql(itemType, qry, this.BundleComboBox.Text, idValue);
        // The built statement is only displayed, and only when a pending query exists;
        // ExecuteKeysQuery runs whatever GetQueryText returns.
        if (this.pendingQuery != null)
          this.ShowInfoPanel(StringTable.GetString2(591498), selectSqlStatement, true);
        this.ExecuteKeysQuery(this.GetQueryText(), string.Empty, this.ActivateOnline, this.ActivateOffline, ref keysXml, ref response);
        string errorCode = string.Empty;
        string errorMessage = string.Empty;
        bool failed = false;
        // Only the failed flag decides between returning -1 and processing the XML; errorCode and
        // errorMessage are not read afterwards.
        QlmServerUtils.QlmApp.ParseResults(response, string.Empty, false, out errorCode, out errorMessage, ref failed);
        if (failed)
          return -1;
        return this.ProcessSearchResults(keysXml, response, this.ActivateOnline, true);
      }
      catch (Exception ex)
      {
        string message = string.Format(StringTable.GetString2(591480), qry, this.BundleComboBox.Text, idValue, ex.Message);
        XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        TelroNex.m_evtLog.WriteInformation(message, 40, "ManageKeysFrm::Search");
      }
      finally
      {
        this.pendingQuery = savedQuery;
      }
      return -1;
    }

    /// <summary>
    /// This mapping and GetValueFieldName are inverses: "ActivationKey" is shown as "KeyWhCode",
    /// and every other name passes through unchanged.
    /// </summary>
    private string GetFieldDisplayName(string fieldName)
    {
      return fieldName == "ActivationKey" ? "KeyWhCode" : fieldName;
    }

    private string GetValueFieldName(string fieldName)
    {
      return fieldName == "KeyWhCode" ? "ActivationKey" : fieldName;
    }

    /// <summary>
    /// Unlike SearchSelectedField, this maps the display name back to its value field and appends
    /// statements to pendingQuery. It returns -1 when nothing is selected or an exception is
    /// caught, and otherwise returns ProcessSearchResults with its fourth argument false.
    /// </summary>
    private int RunKeySearch()
    {
      string response = null;
      string keysXml = null;
      string idValue = string.Empty;
      int result = -1;
      string qry = string.Empty;
      if (this.OrganizationComboBox.SelectedItem == null)
        return result;
      string itemType = string.Empty;
      ManageKeysFrm.ComboItem selectedItem = (ManageKeysFrm.ComboItem) this.OrganizationComboBox.SelectedItem;
      if (selectedItem.ItemType != null)
        itemType = Convert.ToString(selectedItem.ItemType);
      qry = this.GetValueFieldName(selectedItem.DisplayName);
      idValue = this.KeyTextBox.Text;
      if (itemType == "FullCusts")
      {
        bool historicalData = this.CaseSensitive.Checked;
        idValue = historicalData.ToString();
      }
      try
      {
        string selectSqlStatement = string.Empty;
        // When the selected field matches this string-table entry, the search fans out over the
        // configured filterCommonFields. The first field's statement is titled with the
        // FieldSelector text, and each later field gets a fixed string-table title. For example,
        // three configured fields give one selector-titled statement and two fixed-titled ones.
        if (qry == StringTable.GetString2(590839))
        {
          string queryTitle = this.GetValueFieldName(Properties.Settings.Default.filterCommonFields[0]);
          selectSqlStatement = this.webUtils.DataConnection.queriesMgr.FormatSql(itemType, queryTitle, this.BundleComboBox.Text, idValue);
          // InputControlValidation runs first. The statement is queued only if validation passes
          // and pendingQuery exists; otherwise it is shown in the info panel with a message
          // instead.
          if (this.InputControlValidation() && this.pendingQuery != null)
            this.pendingQuery.AddQuery(this.FieldSelector.Text, selectSqlStatement);
          else
            this.ShowInfoPanel("Web Console setting is empty - unable to change the query title!", selectSqlStatement, false);
          for (int index = 1; index < Properties.Settings.Default.filterCommonFields.Count; index++)
          {
            string statement = this.webUtils.DataConnection.queriesMgr.FormatSql(itemType, this.GetValueFieldName(Properties.Settings.Default.filterCommonFields[index]), this.BundleComboBox.Text, idValue);
            this.pendingQuery.AddQuery(StringTable.GetString2(590783), statement);
          }
        }
        else
        {
          selectSqlStatement = this.webUtils.DataConnection.queriesMgr.FormatSql(itemType, qry, this.BundleComboBox.Text, idValue);
          if (this.InputControlValidation() && this.pendingQuery != null)
            this.pendingQuery.AddQuery(this.FieldSelector.Text, selectSqlStatement);
          else
            this.ShowInfoPanel("Web Console setting is empty - unable to change the query title!", selectSqlStatement, false);
        }
        this.ExecuteKeysQuery(this.GetQueryText(), string.Empty, this.ActivateOnline, this.ActivateOffline, ref keysXml, ref response);
        result = this.ProcessSearchResults(keysXml, response, this.ActivateOnline, false);
      }
      catch (Exception ex)
      {
        string message = string.Format(StringTable.GetString2(590620), qry, this.BundleComboBox.Text, idValue, ex.Message);
        XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        TelroNex.m_evtLog.WriteInformation(message, 40, "ManageKeysFrm::Sort");
      }
      return result;
    }

    /// <summary>
    /// Replaces pendingQuery with a new query holding one condition, then executes and processes it
    /// like the searches, discarding the returned count. The wait cursor is reset in finally even
    /// when the query fails, and historicalData only appears in the error message.
    /// </summary>
    private void ApplyFilter(string fieldName, string op, string fieldValue, bool historicalData)
    {
      string response = null;
      string keysXml = null;
      this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      try
      {
        // Single quotes in the value are doubled so it stays one SQL string literal; for example,
        // O'Neil becomes 'O''Neil', and a null value becomes ''. The field name and operator are
        // inserted as given.
        string condition = string.Format("[{0}] {1} '{2}'", fieldName, op, fieldValue?.Replace("'", "''"));
        this.pendingQuery = new QlmServerUtils.IsQuery(StringTable.GetString2(597645), StringTable.GetString2(597633), condition, string.Empty, false, false, string.Empty, string.Empty, string.Empty);
        this.ExecuteKeysQuery(this.GetQueryText(), string.Empty, this.ActivateOnline, this.ActivateOffline, ref keysXml, ref response);
        this.ProcessSearchResults(keysXml, response, this.ActivateOnline, false);
      }
      catch (Exception ex)
      {
        object[] objArray = new object[5]
        {
          (object) fieldName,
          (object) op,
          (object) fieldValue,
          (object) historicalData.ToString(),
          (object) ex.Message
        };
        string message = string.Format(StringTable.GetString2(597600), objArray);
        XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        TelroNex.m_evtLog.WriteInformation(message, 45, "ManageKeysFrm::MakeQuery");
      }
      finally
      {
        this.Cursor = System.Windows.Forms.Cursors.Default;
      }
    }

    /// <summary>
    /// Reads one row from a GridView, or otherwise treats the view as a LayoutView. All outputs
    /// keep their defaults when the NumLicenses cell is null. Any exception is swallowed, such as a
    /// failed cast or a view of neither kind. Outputs assigned before the failure keep their
    /// values, and the rest stay at their defaults.
    /// </summary>
    internal static void ReadLicenseFromView(BaseView aView, int rowIndex, out int numLicenses, out int availableLicenses, out bool genericLicense, out bool disabledLicense, out string activationKey, out string computerID)
    {
      numLicenses = 0;
      availableLicenses = 0;
      genericLicense = false;
      disabledLicense = false;
      activationKey = string.Empty;
      computerID = string.Empty;
      try
      {
        if (aView is GridView)
        {
          GridView gridView = aView as GridView;
          object rowCellValue = gridView.GetRowCellValue(rowIndex, gridView.Columns["NumLicenses"]);
          if (rowCellValue != null)
          {
            numLicenses = (int) rowCellValue;
            availableLicenses = (int) gridView.GetRowCellValue(rowIndex, gridView.Columns["AvailableLicenses"]);
            genericLicense = (bool) gridView.GetRowCellValue(rowIndex, gridView.Columns["GenericLicense"]);
            disabledLicense = (bool) gridView.GetRowCellValue(rowIndex, gridView.Columns["DisabledLicense"]);
            // Key and computer ID come from the cells' display text, so column formatting applies;
            // computerID is read from the "KeyWhCode" column.
            activationKey = gridView.GetRowCellDisplayText(rowIndex, "ActivationKey");
            computerID = gridView.GetRowCellDisplayText(rowIndex, "KeyWhCode");
          }
        }
        else
        {
          LayoutView view = aView as LayoutView;
          object rowCellValue = view.GetRowCellValue(rowIndex, view.Columns["NumLicenses"]);
          if (rowCellValue != null)
          {
            numLicenses = (int) rowCellValue;
            availableLicenses = (int) view.GetRowCellValue(rowIndex, view.Columns["AvailableLicenses"]);
            genericLicense = (bool) view.GetRowCellValue(rowIndex, view.Columns["GenericLicense"]);
            disabledLicense = (bool) view.GetRowCellValue(rowIndex, view.Columns["DisabledLicense"]);
            activationKey = view.GetRowCellDisplayText(rowIndex, "ActivationKey");
            computerID = view.GetRowCellDisplayText(rowIndex, "KeyWhCode");
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Each column is checked for DBNull separately, so a null value leaves only that output at its
    /// default. A missing column or a wrong type throws, and the empty catch leaves the later
    /// outputs at their defaults.
    /// </summary>
    private void ReadLicenseFromDataRow(DataRow dr, out int numLicenses, out int availableLicenses, out bool genericLicense, out bool disabledLicense, out string activationKey)
    {
      numLicenses = 0;
      availableLicenses = 0;
      genericLicense = false;
      disabledLicense = false;
      activationKey = string.Empty;
      try
      {
        if (!dr.IsNull("NumLicenses"))
          numLicenses = (int) dr["NumLicenses"];
        if (!dr.IsNull("AvailableLicenses"))
          availableLicenses = (int) dr["AvailableLicenses"];
        if (!dr.IsNull("GenericLicense"))
          genericLicense = (bool) dr["GenericLicense"];
        if (!dr.IsNull("DisabledLicense"))
          disabledLicense = (bool) dr["DisabledLicense"];
        if (dr.IsNull("ActivationKey"))
          return;
        activationKey = Convert.ToString(dr["ActivationKey"]);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Returns qry unchanged at 48 characters or fewer. Longer text is replaced by the four control
    /// texts joined with ", ", for example "Field, Org, Bundle, Key". A null qry fails the length
    /// check, is logged, and null is returned.
    /// </summary>
    private string BuildQuery(string qry)
    {
      string displayValue = qry;
      try
      {
        if (qry.Length > 48)
        {
          string format = "{0}, {1}, {2}, {3}";
          object[] objArray = new object[4]
          {
            (object) this.FieldSelector.Text,
            (object) this.OrganizationComboBox.Text,
            (object) this.BundleComboBox.Text,
            (object) this.KeyTextBox.Text
          };
          displayValue = string.Format(format, objArray);
        }
      }
      catch (Exception ex)
      {
        TelroNex.m_evtLog.WriteException(ex, "Invalid query values!", 255, "ManageKeysFrm::truncateDisplayValue");
      }
      return displayValue;
    }

    /// <summary>
    /// Column best-fit is applied only to a GridView main view; a LayoutView is left unchanged.
    /// </summary>
    private void ConfigureGridView()
    {
      BaseView mainView = this.gridControl.MainView;
      if (mainView is GridView)
        ((GridView) mainView).BestFitColumns();
    }
  }
}
