/*
 * Static helpers for DevExpress grid views. Typed readers fetch a cell by field name and fall back
 * to a default when the view, cell or conversion fails. GetNumberOfChildren counts the data rows
 * under a group row. A set of unbound "ProductProperty" columns takes its text from each row's
 * PropertiesXml. AddGenericProductPropertyColumns creates those columns and hooks
 * GenericPropertyColumns_Data, which parses the XML for every requested cell through
 * GetProductPropertyByIndex. OptimizeProductPropertyColumns samples rows with
 * GetAllProductProperties to choose how many columns stay visible, and
 * RemoveProductPropertyColumns deletes them and unhooks the handler. These columns are recognised
 * by the field-name prefix plus a non-null Tag holding the 1-based property index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace QlmDataSheets
{
    /// <summary>
    /// Provides helper methods for DevExpress XtraGrid components
    /// </summary>
    public partial class XtraGridUtils
    {
        

        /// <summary>
        /// Gets the total number of child rows under a group row, recursing through nested groups.
        /// </summary>
        public static void GetNumberOfChildren(GridView view, int groupRowHandle, ref int count)
        {
            // count is accumulated rather than reset, so callers start it at 0. Any exception is
            // swallowed, which leaves count at whatever was added before the failure.
            try
            {
                // For a handle that is not a group row, count is overwritten (not added to) with
                // what GetChildRowCount reports for it, discarding any earlier total.
                if (!view.IsGroupRow(groupRowHandle))
                {
                    count = view.GetChildRowCount(groupRowHandle);
                    return;
                }
                var childCount = view.GetChildRowCount(groupRowHandle);
                // Nested groups recurse and add their own leaf rows, and each data row adds one.
                // Example: a group holding subgroups of 3 and 4 rows gives 7 when count starts at
                // 0.
                for (int index = 0; index < childCount; index++)
                {
                    var handle = view.GetChildRowHandle(groupRowHandle, index);
                    if (view.IsGroupRow(handle))
                        GetNumberOfChildren(view, handle, ref count);
                    else
                        count++;
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Retrieves the integer value of a field at the specified row
        /// </summary>
        public static int GetIntValue(BaseView baseView, int rowIndex, string field, int def)
        {
            ColumnView gridView;
            object val;
            // ret starts as def, so def comes back when the view is not a ColumnView or when the
            // cell is null or DBNull.
            int ret = def;
            try
            {
                    if (baseView is ColumnView)
                {
                    gridView = (ColumnView)baseView;
                    // An unknown field name gives a null column from ColumnByFieldName; if reading
                    // the cell then throws, the catch returns def.
                    val = gridView.GetRowCellValue(rowIndex, gridView.Columns.ColumnByFieldName(field));
                    if (val != null && val != DBNull.Value)
                    {
                        // Convert.ToInt32 parses numeric strings ("12" gives 12) and rounds
                        // doubles half to even (2.5 gives 2). A non-numeric string or an
                        // out-of-range value throws, and def is returned.
                        ret = Convert.ToInt32(val);
                    }
                }
            }
            catch
            {
                ret = def;
            }
            return ret;
        }



        /// <summary>
        /// Retrieves the boolean value of a field at the specified row
        /// </summary>
        public static bool GetBoolValue(BaseView baseView, int rowIndex, string field, bool def)
        {
            ColumnView gridView;
            object val;
            bool ret = def;
            try
            {
                    if (baseView is ColumnView)
                {
                    gridView = (ColumnView)baseView;
                    val = gridView.GetRowCellValue(rowIndex, gridView.Columns.ColumnByFieldName(field));
                    if (val != null && val != DBNull.Value)
                    {
                        // Convert.ToBoolean accepts "True"/"false" strings and numbers, where any
                        // non-zero number is true. Text such as "yes" throws, and def is returned
                        // instead.
                        ret = Convert.ToBoolean(val);
                    }
                }
            }
            catch
            {
                ret = def;
            }
            return ret;
        }



        /// <summary>
        /// Retrieves the string value of a field at the specified row
        /// </summary>
        public static string GetStringValue(BaseView baseView, int rowIndex, string field)
        {
            ColumnView gridView;
            object val;
            // Missing, null, DBNull or failing cells all yield an empty string, never null.
            string ret = string.Empty;
            try
            {
                    if (baseView is ColumnView)
                {
                    gridView = (ColumnView)baseView;
                    val = gridView.GetRowCellValue(rowIndex, gridView.Columns.ColumnByFieldName(field));
                    if (val != null && val != DBNull.Value)
                    {
                        ret = Convert.ToString(val);
                    }
                }
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }



        /// <summary>
        /// Retrieves the DateTime value of a field at the specified row
        /// </summary>
        public static DateTime GetDateValue(BaseView baseView, int rowIndex, string field)
        {
            ColumnView gridView;
            object val;
            // DateTime.MinValue is the only "no value" signal, since this reader takes no default
            // parameter.
            DateTime ret = DateTime.MinValue;
            try
            {
                    if (baseView is ColumnView)
                {
                    gridView = (ColumnView)baseView;
                    val = gridView.GetRowCellValue(rowIndex, gridView.Columns.ColumnByFieldName(field));
                    if (val != null && val != DBNull.Value)
                    {
                        // This is an unboxing cast, so only a boxed DateTime succeeds. A date
                        // stored as a string throws InvalidCastException, which is swallowed, and
                        // MinValue is returned.
                        ret = (DateTime)val;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Auto-adds generic product property columns (ProductProperty1 through ProductPropertyN) to the grid view.
        /// Columns are unbound text columns.
        /// Should be called once when the ProductsView is initialized.
        /// </summary>
        /// <param name="gridView">The ProductsView grid view</param>
        /// <param name="maxPropertyColumns">Maximum number of generic property columns to add (default 5)</param>
        public static void AddGenericProductPropertyColumns(GridView gridView, int maxPropertyColumns = 5)
        {
            if (gridView == null)
                return;

            // Removing first means repeated calls leave only one subscription. Removing a handler
            // that is not attached does nothing.
            gridView.CustomUnboundColumnData -= GenericPropertyColumns_Data;
            gridView.CustomUnboundColumnData += GenericPropertyColumns_Data;

            
			// BeginDataUpdate and EndDataUpdate bracket the loop so the grid refreshes once rather
			// than per added column.
			gridView.BeginDataUpdate();

            // Indices run from 1 to maxPropertyColumns. A value of 0 or less adds no columns but
            // still hooks the handler.
            for (int propertyIndex = 1; propertyIndex <= maxPropertyColumns; propertyIndex++)
            {
                string fieldName = $"ProductProperty{propertyIndex}";
                string displayName = $"Property {propertyIndex}";

                // Skip if column already exists
                if (gridView.Columns.ColumnByFieldName(fieldName) != null)
                    continue;

                // Create unbound text column
                var col = gridView.Columns.AddVisible(fieldName);
                col.Caption = displayName;
                col.FieldName = fieldName;
                // The String unbound type makes the grid ask CustomUnboundColumnData for every
                // cell of the column. The Tag set below is what removal and visibility adjustment
                // later match on.
                col.UnboundType = UnboundColumnType.String;
                col.Visible = true;
                // Count - 1 places the new column last among visible columns, keeping Property
                // 1..N in order.
                col.VisibleIndex = gridView.Columns.Count - 1;
                col.Width = 150;

                // Store property index
                col.Tag = propertyIndex.ToString();
            }

            
			gridView.EndDataUpdate();
        }

        /// <summary>
        /// Only get requests are answered; set requests are ignored, so edits to these cells are
        /// not stored anywhere.
        /// </summary>
        private static void GenericPropertyColumns_Data(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                // Check if this is one of our generic property columns
                if (e.Column.FieldName.StartsWith("ProductProperty"))
                {
                    // Get PropertiesXml from the data row
                    object propertiesXmlObj = e.Row?.GetType().GetProperty("PropertiesXml")?.GetValue(e.Row);
                    
                    // PropertiesXml is found by reflection on the row object's type. A row type
                    // without a public property of that name yields null, and the cell stays
                    // blank.
                    if (propertiesXmlObj != null)
                    {
                        // Stripping the prefix leaves the index, e.g. "ProductProperty3" gives 3.
                        // A prefixed field whose remainder is not an integer is skipped.
                        string propertyIndexStr = e.Column.FieldName.Replace("ProductProperty", "");
                        if (int.TryParse(propertyIndexStr, out int propertyIndex))
                        {
                            string propertiesXml = propertiesXmlObj.ToString();
                            string value = GetProductPropertyByIndex(propertiesXml, propertyIndex);
                            
                            // An empty result leaves e.Value unset, so the cell shows nothing.
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                e.Value = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses PropertiesXml and returns the property name and value at the specified index.
        /// </summary>
        public static string GetProductPropertyByIndex(string propertiesXml, int propertyIndex)
        {
            string result = string.Empty;
            try
            {
                // propertyIndex is 1-based; 0 or negative returns empty without parsing.
                if (string.IsNullOrWhiteSpace(propertiesXml) || propertyIndex < 1)
                {
                    return string.Empty;
                }

                // Clean up XML if needed
                if (propertiesXml.Contains("</PropertiesXml>"))
                {
                    int startIndex = propertiesXml.IndexOf("</PropertiesXml>") + "</PropertiesXml>".Length;
                    if (startIndex > 1)
                    {
                        propertiesXml = propertiesXml.Substring(startIndex);
                    }
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities.
                doc.XmlResolver = null;
                // Malformed text, or several root elements left after trimming, makes LoadXml
                // throw, and the catch returns empty.
                doc.LoadXml(propertiesXml);

                // The XPath matches Property elements that are direct children of any
                // IsPropertyList at any depth, in document order. The index picks the nth match.
                XmlNodeList nodeList = doc.SelectNodes("//IsPropertyList/Property");
                if (nodeList != null && nodeList.Count >= propertyIndex)
                {
                    XmlNode node = nodeList[propertyIndex - 1];
                    string name = node.Attributes["Name"]?.Value ?? "";
                    string displayValue = node.Attributes["DisplayValue"]?.Value ?? "";
                    string value = node.Attributes["Value"]?.Value ?? "";
                    
                    if (!string.IsNullOrWhiteSpace(name))
                    {
                        // Example: Name="Color", DisplayValue="Red", Value="1" gives "Color: Red
                        // (1)". Missing attributes become empty text, but a node without a Name
                        // yields an empty result even when the index is in range.
                        result = $"{name}: {displayValue} ({value})";
                    }
                }
                else
                {
                    result = string.Empty;
                }
            }
            catch
            {
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Gets all available product property names from the PropertiesXml.
        /// </summary>
        public static List<string> GetAllProductProperties(string propertiesXml)
        {
            // The same trimming and XPath as GetProductPropertyByIndex apply, so entry n here
            // matches index n+1 there only while every node has a Name.
            var properties = new List<string>();
            try
            {
                if (string.IsNullOrWhiteSpace(propertiesXml))
                {
                    return properties;
                }

                // Clean up XML if needed
                if (propertiesXml.Contains("</PropertiesXml>"))
                {
                    int startIndex = propertiesXml.IndexOf("</PropertiesXml>") + "</PropertiesXml>".Length;
                    if (startIndex > 1)
                    {
                        propertiesXml = propertiesXml.Substring(startIndex);
                    }
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(propertiesXml);

                XmlNodeList nodeList = doc.SelectNodes("//IsPropertyList/Property");
                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        string name = node.Attributes["Name"]?.Value ?? "";
                        string displayValue = node.Attributes["DisplayValue"]?.Value ?? "";
                        string value = node.Attributes["Value"]?.Value ?? "";
                        
                        // Nameless Property nodes are skipped, so the list can be shorter than the
                        // node count. A parse failure returns whatever was collected, which is
                        // empty when LoadXml throws.
                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            properties.Add($"{name}: {displayValue} ({value})");
                        }
                    }
                }
            }
            catch
            {
            }

            return properties;
        }

        /// <summary>
        /// Removes all generic property columns from the grid view.
        /// </summary>
        public static void RemoveProductPropertyColumns(GridView gridView)
        {
            if (gridView == null)
                return;

            // Iterating backwards keeps RemoveAt from shifting columns that have not been visited
            // yet.
            for (int i = gridView.Columns.Count - 1; i >= 0; i--)
            {
                // The non-null Tag requirement spares a column that only shares the prefix, for
                // example a bound field added elsewhere without a Tag.
                if (gridView.Columns[i].FieldName.StartsWith("ProductProperty") && 
                    gridView.Columns[i].Tag != null)
                {
                    gridView.Columns.RemoveAt(i);
                }
            }

            // Unhook event handler if no property columns remain
            if (!gridView.Columns.Cast<GridColumn>().Any(c => c.FieldName.StartsWith("ProductProperty") && c.Tag != null))
            {
                // The handler is detached only when no tagged property columns remain. Calling
                // AddGenericProductPropertyColumns again re-attaches it.
                gridView.CustomUnboundColumnData -= GenericPropertyColumns_Data;
            }
        }

        /// <summary>
        /// Optimizes product property columns by finding the max number of properties
        /// in the current dataset and showing only that many columns.
        /// </summary>
        public static void OptimizeProductPropertyColumns(GridView gridView, int minColumns = 3, int maxColumns = 10)
        {
            if (gridView == null)
                return;

            // Find max number of properties in any product
            int maxProperties = 0;
            // Only row handles 0 to 99, capped by RowCount, are sampled, so a product with more
            // properties further down is not counted.
            for (int i = 0; i < gridView.RowCount && i < 100; i++) // Check first 100 rows for performance
            {
                string propertiesXml = gridView.GetRowCellValue(i, "PropertiesXml")?.ToString();
                if (!string.IsNullOrWhiteSpace(propertiesXml))
                {
                    List<string> properties = GetAllProductProperties(propertiesXml);
                    // The maximum is then clamped between minColumns and maxColumns. Examples with
                    // the defaults: 0 properties gives 3 columns, 7 gives 7, and 14 gives 10. If
                    // minColumns exceeds maxColumns, minColumns wins. No columns are created here,
                    // so showing 8 when only 5 exist shows all 5.
                    maxProperties = Math.Max(maxProperties, properties.Count);
                }
            }

            // Clamp to reasonable bounds
            int columnsToShow = Math.Max(minColumns, Math.Min(maxProperties, maxColumns));

            // Show only the needed columns
            AdjustProductPropertyColumnVisibility(gridView, columnsToShow);
        }

        /// <summary>
        /// Shows the generic property columns ProductProperty1..columnsToShow and hides the rest.
        /// </summary>
        static void AdjustProductPropertyColumnVisibility(GridView gridView, int columnsToShow)
        {
            // Columns are matched by prefix plus a Tag that parses as an integer. Their visibility
            // is set from that Tag, not from the field name.
            foreach (GridColumn column in gridView.Columns)
            {
                int propertyIndex;
                if (column.FieldName.StartsWith("ProductProperty") && column.Tag != null
                    && int.TryParse(column.Tag.ToString(), out propertyIndex))
                {
                    // Example: with columnsToShow = 3, Properties 1 to 3 become visible and 4 and
                    // 5 are hidden. Hidden columns keep their Tag, so a later call can show them
                    // again.
                    column.Visible = propertyIndex <= columnsToShow;
                }
            }
        }

        /// <summary>
        /// The members above are static, so an instance carries no state of its own.
        /// </summary>
        public XtraGridUtils()
        {
        }
    }
}
