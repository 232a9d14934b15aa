/*
 * Builds a license-search filter from a chosen product, its checked product properties, its
 * feature selection and the enforce and active-search check boxes. Picking a product binds that
 * product's properties and features to the two grids, and most edits then call UpdateSqlText,
 * which rebuilds the SQL text through GenerateSqlForSelectedRows and shows it in the SQL tab. The
 * SQL joins its parts with AND: a bracketed group of exists subqueries over lpa_licenses_prop,
 * then ProductID, MajorVersion and MinorVersion equalities, then the current query in brackets.
 * Selections round-trip as strings, properties as "Category.Name=Value;" entries and features as
 * "set:bits" entries. Generation returns an empty string until the Load handler clears
 * m_isLoading.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using QlmLicenseLib;
using QlmUIUtils;
using QlmServerUtils;
using PelreBex;
using System.ComponentModel;

#pragma warning disable 1591

namespace QlmWeb
{
	public partial class AdvancedFilterFrm : XtraForm
	{
		const string m_formName = "AdvancedSearchFrm";
		QlmLicenseModelMgr m_theLicenseModel;
		QlmProductMgr m_productMgr;
		global::QlmUIUtils.QlmDataConnection m_dataConnection;
		IsQueriesMgr m_queriesMgr;
		/// <summary>
		/// Index of the passed query in the connection's query list, or -1 when none has the same
		/// Sql text.
		/// </summary>
		int m_currentQueryId;
		string m_licenseInfo;
		string m_originalEmail;

		const int MATCH_COLUMN_IDX = 0;
		const int FEATURE_COLUMN_IDX = 1;

		/// <summary>
		/// Query text passed in; GenerateSqlForSelectedRows appends it in brackets when
		/// UseCurrentActiveSearch is on.
		/// </summary>
		string m_currentQueryStr;
		// The SQL text is not generated until the form has been loaded
		bool m_isLoading = true;

		/// <summary>
		/// Keyed by product ID; each set holds property names whose Use flag is set when that
		/// product's properties are loaded.
		/// </summary>
		private Dictionary<int, HashSet<string>> _internalProdFeaturesIndex = new Dictionary<int, HashSet<string>>();

		// An object that will represent the list of product properties.
		BindingList<QlmProductProperty> m_productProps = new BindingList<QlmProductProperty>();

		// An object that will represent the list of features.
		BindingList<QlmFeatureInfo> m_features;

		public AdvancedFilterFrm(global::QlmUIUtils.QlmDataConnection dataConnection, QlmProductMgr productMgr, String currentQuery)
		{
			m_theLicenseModel = new QlmLicenseModelMgr();
			m_currentQueryId = -1;
			m_licenseInfo = string.Empty;
			m_originalEmail = string.Empty;

			m_productMgr = new QlmProductMgr(productMgr, true);
			m_dataConnection = dataConnection;
			m_currentQueryStr = currentQuery;
			// The id is the index of the current query in the queries list.
			m_currentQueryId = dataConnection.queriesMgr.Queries.FindIndex(q => q.Sql == currentQuery);

			// Must run before the lines below, which fill and wire controls that
			// InitializeComponent creates.
			InitializeComponent();
			// The product box offers the console's products (SelectedProductName and SelectProduct choose among them).
			checkEditProduct.Properties.Items.AddRange(m_productMgr.Products.Values);

			gridViewProperties.CellValueChanged += GridViewProperties_CellValueChanged;
			// Check-box edits are posted at once so the row's Use flag changes while the cell is
			// still being edited.
			editorBool.CheckedChanged += View_CheckedChanged;

			foreach (var opt in Enum.GetValues(typeof(QlmProduct.FeatureMatchOptions)))
				featuresMatchOptionsComboBoxEdit.Properties.Items.Add(opt);
			// The three combos hold the enum values themselves; this display hook shows each
			// value's Description text instead of its name.
			featuresMatchOptionsComboBoxEdit.Properties.CustomDisplayText += (s, a) => { if (a.Value != null) if (a.Value is QlmProduct.FeatureMatchOptions optionValue) a.DisplayText = GetEnumDescription(optionValue); };

			foreach (var opt in Enum.GetValues(typeof(QlmProduct.ProductPropertyMatchOptions)))
				cbProductPropertiesMatch.Properties.Items.Add(opt);
			cbProductPropertiesMatch.Properties.CustomDisplayText += (s, a) => { if (a.Value != null) if (a.Value is QlmProduct.ProductPropertyMatchOptions optionValue) a.DisplayText = GetEnumDescription(optionValue); };

			foreach (var opt in Enum.GetValues(typeof(QlmProduct.MergeResultsOptions)))
				dataMergeHow.Properties.Items.Add(opt);
			dataMergeHow.Properties.CustomDisplayText += (s, a) => { if (a.Value != null) if (a.Value is QlmProduct.MergeResultsOptions optionValue) a.DisplayText = GetEnumDescription(optionValue); };
		}

		/// <summary>
		/// A null or empty ID, or one the product manager does not find, leaves the current
		/// selection unchanged.
		/// </summary>
		public void SelectProduct(string productUniqueiD) 
		{
			if (!String.IsNullOrEmpty(productUniqueiD))
			{
				QlmProduct selectedProduct = m_productMgr.FindProductByUniqueID(productUniqueiD);
				if (selectedProduct != null) checkEditProduct.SelectedItem = selectedProduct;
			}
		}

		public static string GetEnumDescription(Enum value)
		{
			// Returns the first DescriptionAttribute text on the enum field, or the plain value
			// name when it has none.
			if (value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false) is not DescriptionAttribute[] attributes || attributes.Length == 0) return value.ToString();
			return attributes[0].Description;
		}

		/// <summary>
		/// Persists the application settings; both buttons call it before closing.
		/// </summary>
		public void SaveLayout() => global::QlmWeb.Properties.Settings.Default.Save();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string SelectedFeatures
		{
			get
			{
				// Empty when no product has been chosen yet, since m_features is only created by
				// LoadFeatures.
				return ConvertFeaturesToBitmaskString(m_features);
			}
			// Setting this before a product is loaded does nothing, because the restore returns
			// early when there are no features.
			set => RestoreSelectedFeaturesFromBitmaskString(value, m_features);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public QlmProduct.FeatureMatchOptions FeatureMatchSelection
		{
			// An empty combo reads as MatchOne, which GenerateSqlForSelectedRows turns into the OR
			// connector.
			get => featuresMatchOptionsComboBoxEdit.SelectedItem == null ? QlmProduct.FeatureMatchOptions.MatchOne : (QlmProduct.FeatureMatchOptions)featuresMatchOptionsComboBoxEdit.SelectedItem;
			set => featuresMatchOptionsComboBoxEdit.SelectedItem = value;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public QlmProduct.ProductPropertyMatchOptions ProductPropertyMatchSelection
		{
			get => cbProductPropertiesMatch.SelectedItem == null ? QlmProduct.ProductPropertyMatchOptions.MatchOne : (QlmProduct.ProductPropertyMatchOptions)cbProductPropertiesMatch.SelectedItem;
			set => cbProductPropertiesMatch.SelectedItem = value;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public QlmProduct.MergeResultsOptions DataMergeResultsOptions
		{
			get => (QlmProduct.MergeResultsOptions)dataMergeHow.SelectedItem;
			set => dataMergeHow.SelectedItem = value;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool UseCurrentActiveSearch
		{
			get => checkUseActiveSearch.Checked;
			set => checkUseActiveSearch.Checked = value;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool EnforceProduct
		{
			get => checkEnforceProduct.Checked;
			set => checkEnforceProduct.Checked = value;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnforceMajorVersion
		{
			get => checkEnforceMajorVersion.Checked;
			set => checkEnforceMajorVersion.Checked = value;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnforceMinorVersion
		{
			get => checkEnforceMinorVersion.Checked;
			set => checkEnforceMinorVersion.Checked = value;
		}

		/// <summary>
		/// Null when nothing is selected, or when the selected item is not a QlmProduct.
		/// </summary>
		public QlmProduct SelectedProduct => checkEditProduct.SelectedIndex != -1 ? checkEditProduct.SelectedItem as QlmProduct : null;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedProductProperties
		{
			get => GetSelectedProductProperties();
			// Only marks matching rows of the currently loaded product; rows not named in the
			// string keep their present state.
			set => RestoreSelectedProductProperties(value, m_productProps);
		}

		/// <summary>
		/// Rebinds both grids whenever the product changes, so earlier property and feature ticks
		/// belong to the old lists.
		/// </summary>
		void ProductsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (checkEditProduct.SelectedIndex != -1)
			{
				QlmProduct product = (QlmProduct)checkEditProduct.Properties.Items[checkEditProduct.SelectedIndex];
				if (product != null)
				{
					LoadProductProperties(product);
					LoadFeatures(product);
				}
			}
		}

		void GridViewProperties_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
		}

		void LoadProductProperties(QlmProduct product)
		{
			try
			{
				// The grid is bound to a new list built from these same property objects, so Use
				// and Value edits in the grid land on the product's properties.
				BindingList<IQlmProductProperty> productProperties = product.ProductProperties.Properties;

				// Properties that are internal to the product are checked.
				if (_internalProdFeaturesIndex.TryGetValue(product.ID, out HashSet<string> internalSet))
				{
					foreach (IQlmProductProperty item in productProperties)
					{
						if (item is QlmProductProperty prop)
							prop.Use = internalSet.Contains(prop.Name);
					}
				}

				// Every property is cast to QlmProductProperty here; setting AllowNew and
				// AllowRemove to false, together with the None new-item row below, stops the grid
				// from adding or deleting rows.
				m_productProps = new BindingList<QlmProductProperty>(productProperties.Cast<QlmProductProperty>().ToList());
				m_productProps.AllowNew = false;
				m_productProps.AllowRemove = false;
				gridProperties.DataSource = m_productProps;
				// PopulateColumns rebuilds the columns from the bound type, which is why the Use
				// column and the hidden columns are set up again after it.
				gridViewProperties.PopulateColumns();
				gridProperties.RefreshDataSource();
				gridViewProperties.OptionsBehavior.Editable = true;
				gridViewProperties.OptionsBehavior.ReadOnly = false;
				gridViewProperties.OptionsView.NewItemRowPosition = NewItemRowPosition.None;

				GridColumn useColumn = gridViewProperties.Columns["Use"];
				if (useColumn != null)
				{
					useColumn.Visible = true;
					useColumn.VisibleIndex = 0;
					// Use is placed first as a narrow check column so ticking a row is the main
					// action in this grid.
					useColumn.Width = 15;
				}

				HideColumn("Id");
				HideColumn("Key");
				HideColumn("ProductId");
				HideColumn("Flags");
				HideColumn("Editable");
				HideColumn("Description");
				HideColumn("Internal");
				HideColumn("PropertyContext");
				HideColumn("DefaultValue");
				HideColumn("Options");
				HideColumn("Tag");

				foreach (GridColumn col in gridViewProperties.Columns)
				{
					// Nullable date columns show only the date, as yyyy-MM-dd.
					if (col.ColumnType == typeof(DateTime?))
					{
						col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
						col.DisplayFormat.FormatString = "yyyy-MM-dd";
					}
					if (col.FieldName == "Internal")
						col.OptionsColumn.ReadOnly = !QlmApp.qlmEntEnabled;
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed, so a failed load leaves the grid as it was and
				// the dialog stays open.
				TelroNex.m_evtLog.WriteException(ex, 20, "AdvancedFilterFrm");
			}
		}

		void HideColumn(string columnName)
		{
			GridColumn col = gridViewProperties.Columns[columnName];
			if (col != null)
				col.Visible = false;
		}

		void LoadFeatures(QlmProduct product)
		{
			// A new list per product; feature Selected flags come from the product's own feature
			// objects.
			m_features = new BindingList<QlmFeatureInfo>(product.Features);
			m_features.AllowNew = false;
			m_features.AllowRemove = false;
			gridFeatures.DataSource = m_features;
		}

		void btnOK_Click(object sender, EventArgs e)
		{
			SaveLayout();
			// The dialog result is set explicitly before Close so the caller sees OK or Cancel.
			DialogResult = DialogResult.OK;
			Close();
		}

		void btnCancel_Click(object sender, EventArgs e)
		{
			SaveLayout();
			DialogResult = DialogResult.Cancel;
			Close();
		}

		public void ApplyLicense(ILicenseInfo originalLicenseInfo)
		{
		}

		public string LicenseInfo => m_licenseInfo;

		public string OriginalEmail => m_originalEmail;

		/// <summary>
		/// Returns an empty list rather than null when no properties are loaded.
		/// </summary>
		public List<QlmProductProperty> GetCheckedProductPropertyRows() => m_productProps?.Where(a => a.Use).ToList() ?? new List<QlmProductProperty>();

		public string GetSelectedProductProperties()
		{
			StringBuilder sb = new StringBuilder();
			var selectedRows = GetCheckedProductPropertyRows();
			if (selectedRows.Count <= 0)
				return sb.ToString();
			foreach (var prop in selectedRows)
			{
				string propName = prop.Name;
				string category = prop.Category;
				string propValue = prop.Value?.ToString();
				// Rows with an empty name or a null value are skipped; for example Category
				// "Sales", Name "Region", Value "EU" gives "Sales.Region=EU;".
				if (!String.IsNullOrEmpty(propName) && propValue != null)
					sb.Append($"{category}.{propName}={propValue};");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Writes the selected features as "featureSet:bits" entries separated by ';', the form
		/// RestoreSelectedFeaturesFromBitmaskString reads.
		/// </summary>
		public static string ConvertFeaturesToBitmaskString(BindingList<QlmFeatureInfo> features)
		{
			if (features == null)
				return string.Empty;
			// Selected features are grouped by Set and their Ids are ORed; for example set 1 with
			// Ids 1 and 4 plus set 2 with Id 2 gives "1:5;2:2". Groups appear in the order their
			// first feature appears in the list.
			return string.Join(";", features.Where(f => f.Selected).GroupBy(f => f.Set).Select(g => g.Key + ":" + g.Aggregate(0, (bits, f) => bits | f.Id)));
		}

		public void RestoreSelectedFeaturesFromBitmaskString(string bitmaskString, BindingList<QlmFeatureInfo> features)
		{
			if (string.IsNullOrWhiteSpace(bitmaskString) || features == null || features.Count <= 0)
				return;

			string[] featureNameFlags = bitmaskString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

			// Parse out features onto dictionary. Seek from features bitfield later on.
			Dictionary<int, int> featuresBits = new Dictionary<int, int>();
			for (int j = 0; j < featureNameFlags.Length; j++)
			{
				string[] splitStr = featureNameFlags[j].Split(':');
				// Entries without exactly one colon, or with non-numeric parts, are ignored; a
				// repeated set number keeps the last value.
				if (splitStr.Length != 2) continue;
				else if (int.TryParse(splitStr[0], out var featureId) && Int32.TryParse(splitStr[1], out var featureFlags)) featuresBits[featureId] = featureFlags;
			}

			foreach(var f in features)
			{
				// With "1:5", a feature in set 1 with Id 4 is selected since 4 & 5 is 4, Id 2 is
				// cleared since 2 & 5 is 0, and every feature of a set not in the string is
				// cleared.
				if (featuresBits.TryGetValue(f.Set, out var option)) f.Selected = (f.Id & option) != 0;
				else f.Selected = false;
			}
		}

		public void RestoreSelectedProductProperties(string serializedSelection, BindingList<QlmProductProperty> allRows)
		{
			if (string.IsNullOrWhiteSpace(serializedSelection))
				return;
			string[] namePropPairs = serializedSelection.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < namePropPairs.Length; i++)
			{
				var nameValuePair = namePropPairs[i].Split('=');
				// A value that itself contains '=' splits into more than two parts, so that entry
				// is skipped.
				if (nameValuePair.Length != 2)
					continue;
				string gridName = nameValuePair[0];
				string value = nameValuePair[1];
				int lastDotPos = gridName.LastIndexOf('.');
				// The category is everything before the last dot, so "A.B.C=1" gives category
				// "A.B" and name "C"; no dot, or a dot at the start, skips the entry.
				if (lastDotPos <= 0)
					continue;
				string category = gridName.Substring(0, lastDotPos);
				string name = gridName.Substring(lastDotPos + 1);
				var selectedRow = allRows.FirstOrDefault(a => a.Category == category && a.Name == name);
				if (selectedRow != null)
				{
					selectedRow.Use = true;
					selectedRow.Value = value;
				}
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, for example
		/// O'Brien becomes O''Brien; null stays null.
		/// </summary>
		static string EscapeSql(string value) => value?.Replace("'", "''");

		public string GenerateSqlForSelectedRows()
		{
			// Returns empty until the Load handler has run, so events fired during construction
			// build no text.
			if (m_isLoading)
				return string.Empty;

			StringBuilder sql = new StringBuilder();

			string connectorString = "OR";
			if (ProductPropertyMatchSelection == QlmProduct.ProductPropertyMatchOptions.MatchAll)
				connectorString = "AND";

			List<QlmProductProperty> prodProps = GetCheckedProductPropertyRows();

			// Two checked rows under MatchAll give "((exists (...)) AND (exists (...)))"; each
			// exists clause ties the property row to the outer Licenses.Id by name, value and
			// category.
			if (prodProps.Count > 0)
			{
				sql.Append("(");
				string tableName = "lpa_licenses_prop";
				int count = 0;
				foreach (var prop in prodProps)
				{
					string propName = prop.Name;
					string propValue = prop.Value?.ToString();
					string category = prop.Category;
					if (!String.IsNullOrEmpty(propName) && propValue != null)
					{
						if (count > 0)
							sql.Append($" {connectorString} ");
						sql.Append("(");
						sql.Append($"exists (select * from {tableName} where ");
						sql.Append("RelatedLicId = Licenses.Id and ");
						sql.Append($"PropName = '{EscapeSql(propName)}' and PropValue = '{EscapeSql(propValue)}' and Category = '{EscapeSql(category)}'))");
						count++;
					}
				}
				// If every checked row was skipped, this group is left out entirely.
				if (count > 0)
					sql.Append(")");
				else
					sql.Clear();
			}

			if (EnforceProduct)
			{
				QlmProduct selectedProduct = checkEditProduct.SelectedItem as QlmProduct;
				if (selectedProduct != null)
				{
					// Each later part is prefixed with AND only when something is already in the
					// builder, so the text never starts with AND.
					if (sql.Length > 0) sql.Append(" AND ");
					sql.Append($"ProductID = {selectedProduct.ID} ");
				}
			}

			if (EnforceMajorVersion)
			{
				QlmProduct selectedProduct = checkEditProduct.SelectedItem as QlmProduct;
				if (selectedProduct != null)
				{
					if (sql.Length > 0) sql.Append(" AND ");
					sql.Append($"MajorVersion = {selectedProduct.MajorVersion} ");
				}
			}

			if (EnforceMinorVersion)
			{
				QlmProduct selectedProduct = checkEditProduct.SelectedItem as QlmProduct;
				if (selectedProduct != null)
				{
					if (sql.Length > 0) sql.Append(" AND ");
					sql.Append($"MinorVersion = {selectedProduct.MinorVersion} ");
				}
			}

			// The active query is wrapped in brackets so its own OR terms stay grouped under the
			// AND.
			if (UseCurrentActiveSearch)
			{
				if (!string.IsNullOrEmpty(m_currentQueryStr))
				{
					if (sql.Length > 0) sql.Append(" AND ");
					sql.AppendFormat("({0})", m_currentQueryStr);
				}
			}

			return sql.ToString();
		}

		void AdvancedFilterFrm_Load(object sender, EventArgs e)
		{
			// The flag must be cleared before generating, or GenerateSqlForSelectedRows would
			// return empty.
			m_isLoading = false;
			GenerateSqlForSelectedRows();
		}

		void View_customRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			try
			{
				if (e.Column.FieldName != "Value")
					return;

				// Negative handles are the new-item and group rows, which have no property data to
				// pick an editor from.
				if (e.RowHandle < 0)
					return;

				GridView view = sender as GridView;
				string propName = view.GetRowCellValue(e.RowHandle, view.Columns["Name"]).ToString().Trim().ToLower();
				string dataType = view.GetRowCellValue(e.RowHandle, view.Columns["Type"]).ToString().Trim().ToLower();
				// The editor is chosen from the row's Type text, compared in lower case; types not
				// listed keep the column's default editor.
				if (dataType == "bool")
					e.RepositoryItem = repositoryItemCheckEdit3;
				else if (dataType == "int")
					e.RepositoryItem = editorInt;
				else if (dataType == "istodate")
					e.RepositoryItem = editorRealIsToDate;
				else if (dataType == "istogo")
					e.RepositoryItem = editorRealIsToGo;
				else if (dataType == "extendedsql")
					e.RepositoryItem = editorButton;

				// Any property whose name contains "password" gets the masked text editor,
				// whatever its type.
				if (propName.Contains("password"))
					e.RepositoryItem = editorText;
			}
			catch (Exception ex)
			{
				TelroNex.m_evtLog.WriteException(ex, 25, "AdvancedFilterFrm");
			}
		}

		void UpdateSqlText()
		{
			// Every refresh handler below goes through here, so the SQL tab shows the text for the
			// current choices.
			memoExistingQuery.Text = GenerateSqlForSelectedRows();
		}

		void TabPageSql_VisibleChanged(object sender, EventArgs e)
		{
			// Also fires when the SQL tab is shown, so the text is current whenever it becomes
			// visible.
			UpdateSqlText();
		}

		void Selection_Changed(object sender, EventArgs e)
		{
			UpdateSqlText();
		}

		void AllowUseActiveSearch_CheckedChanged(object sender, EventArgs e)
		{
			UpdateSqlText();
		}

		void DataMergeHow_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateSqlText();
		}

		void Features_Options_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateSqlText();
		}

		/// <summary>
		/// The licences filter is the SQL the selections give; a stored filter is shown in the
		/// lower SQL box.
		/// </summary>
		public string LicensesFilter
		{
			// Reading builds the filter from the current selections; writing only fills the lower
			// SQL box and does not change the selections.
			get => GenerateSqlForSelectedRows();
			set => memoSqlQuery.Text = value ?? string.Empty;
		}

		/// <summary>
		/// The activation keys are filtered by the feature selection ("set:bits" entries).
		/// </summary>
		public string ActivationKeysFilter => SelectedFeatures;

		/// <summary>
		/// Kept for the key list's settings (the licences page with its date ranges is hidden).
		/// </summary>
		public int DateRangeIndex { get; set; }

		/// <summary>
		/// Selects the first product of that name in the product box.
		/// </summary>
		public string SelectedProductName
		{
			get => SelectedProduct?.Name ?? string.Empty;
			set
			{
				foreach (object item in checkEditProduct.Properties.Items)
				{
					// A name that matches no product leaves the current selection unchanged.
					if (item is QlmProduct product && product.Name == value)
					{
						checkEditProduct.SelectedItem = product;
						break;
					}
				}
			}
		}

		void View_CheckedChanged(object sender, EventArgs e)
		{
			// Commits the check box value to the bound row at once instead of waiting for the cell
			// to lose focus.
			gridViewProperties.PostEditor();
		}
	}
}
#pragma warning restore 1591
