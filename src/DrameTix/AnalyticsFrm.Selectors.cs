/*
 * Turns analytics DataRows into chart values: a per-day average of an integer column, and helpers
 * that pull keys from rows and turn each group into a label and count. DelegateCache has a
 * singleton Instance whose methods match the signatures of its static delegate fields, so they can
 * serve as LINQ key and result selectors. Each Count method replaces a null or empty key with a
 * fixed label from StringTable. ChartDataBuilder reads whichever string column its ColumnName
 * field names, so ColumnName must be set before ReadColumn is called.
 */
using System;
using System.Data;
using System.Linq;
using PelreBex;

namespace DrameTix;

public partial class AnalyticsFrm : DevExpress.XtraEditors.XtraForm
{
    /// <summary>
    /// Averages RowDayValue over every row in one day's group and pairs the result with the group's
    /// date key; the int values average to a double, so rows parsing to 3, 0 (non-numeric) and 6
    /// give 3.0.
    /// </summary>
    private DateValuePair<DateTime, double> AverageUsageByDay(IGrouping<DateTime, DataRow> daysUsed)
    {
        return new DateValuePair<DateTime, double>(daysUsed.Key, daysUsed.Average(new Func<DataRow, int>(RowDayValue)));
    }

    private int RowDayValue(DataRow x)
    {
        // The cell goes through Convert.ToString first, so a DBNull or null cell becomes an empty
        // string and then parses to 0 rather than throwing.
        return ParseDayValue(Convert.ToString(x[StringTable.GetString2(210870)]));
    }

    /// <summary>The whole number of days in the text; text that is not a number counts as 0.</summary>
    private static int ParseDayValue(string text)
    {
        int days;
        // TryParse fails on decimals and on values outside int range, so "2.5" and "9999999999"
        // both count as 0.
        return int.TryParse(text, out days) ? days : 0;
    }

    [Serializable]
    internal sealed class DelegateCache
    {
        public static Func<DataRow, DateTime> DateSelector;
        public static Func<DataRow, string> OperatingSystemSelector;
        public static Func<IGrouping<string, DataRow>, string> OperatingSystemKeySelector;
        public static Func<IGrouping<string, DataRow>, LabelCount<string, int>> OperatingSystemCountSelector;
        public static Func<DataRow, string> CustomDataSelector;
        public static Func<IGrouping<string, DataRow>, string> CustomDataKeySelector;
        public static Func<IGrouping<string, DataRow>, NamedCount<string, int>> CustomDataCountSelector;
        public static Func<IGrouping<string, DataRow>, string> CustomDataGroupKey;
        public static Func<IGrouping<string, DataRow>, NamedCount<string, int>> CustomDataGroupCount;
        public static Func<DataRow, string> ProductSelector;
        public static Func<IGrouping<string, DataRow>, string> ProductKeySelector;
        public static Func<IGrouping<string, DataRow>, ProductCount<string, int>> ProductCountSelector;
        public static Func<DataRow, string> LicenseModelSelector;
        public static Func<IGrouping<string, DataRow>, string> LicenseModelKeySelector;
        public static Func<IGrouping<string, DataRow>, LicenseCount<string, int>> LicenseModelCountSelector;
        public static Func<DataRow, ProductVersionKey<string, string>> ProductVersionSelector;
        public static Func<IGrouping<ProductVersionKey<string, string>, DataRow>, ProductVersionCount<string, string, int>> ProductVersionCountSelector;
        public static Func<DataRow, GroupKey<string, string>> ProductEditionSelector;
        public static Func<IGrouping<GroupKey<string, string>, DataRow>, GroupSummary<string, string, int>> ProductEditionCountSelector;

        /// <summary>
        /// Shared instance that supplies the selector methods; none of them read instance state.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

        internal DateTime GetDate(DataRow row)
        {
            // Field<DateTime> throws on a DBNull cell, whereas the string getters below return
            // null for one.
            return row.Field<DateTime>(StringTable.GetString2(36413));
        }

        internal string GetOperatingSystem(DataRow row)
        {
            return row.Field<string>(StringTable.GetString2(35848));
        }

        internal string GetOperatingSystemKey(IGrouping<string, DataRow> operatingSystems)
        {
            return operatingSystems.Key;
        }

        internal LabelCount<string, int> CountOperatingSystems(IGrouping<string, DataRow> operatingSystems)
        {
            // Trimming happens after grouping, so keys "Linux" and "Linux " form two groups that
            // both carry the label "Linux"; a whitespace-only key is not empty, so it trims to an
            // empty label instead of getting the fallback.
            return new LabelCount<string, int>(
                string.IsNullOrEmpty(operatingSystems.Key) ? StringTable.GetString2(35851) : operatingSystems.Key.Trim(),
                operatingSystems.Count());
        }

        internal string GetCustomData(DataRow row)
        {
            return row.Field<string>(StringTable.GetString2(35847));
        }

        internal string GetCustomDataKey(IGrouping<string, DataRow> customData)
        {
            return customData.Key;
        }

        internal NamedCount<string, int> CountCustomData(IGrouping<string, DataRow> customData)
        {
            // Unlike CountOperatingSystems, the key is kept untrimmed; null and empty both map to
            // the StringTable fallback.
            return new NamedCount<string, int>(
                string.IsNullOrEmpty(customData.Key) ? StringTable.GetString2(36274) : customData.Key,
                customData.Count());
        }

        internal string GetCustomDataGroupKey(IGrouping<string, DataRow> customData)
        {
            return customData.Key;
        }

        internal NamedCount<string, int> CountCustomDataGroup(IGrouping<string, DataRow> customData)
        {
            // Same as CountCustomData except for the StringTable label used for a null or empty
            // key.
            return new NamedCount<string, int>(
                string.IsNullOrEmpty(customData.Key) ? StringTable.GetString2(36264) : customData.Key,
                customData.Count());
        }

        internal string GetProduct(DataRow row)
        {
            return row.Field<string>(StringTable.GetString2(36270));
        }

        internal string GetProductKey(IGrouping<string, DataRow> products)
        {
            return products.Key;
        }

        internal ProductCount<string, int> CountProducts(IGrouping<string, DataRow> products)
        {
            // Trims like CountOperatingSystems, so variants that differ only in surrounding spaces
            // stay separate groups with identical labels.
            return new ProductCount<string, int>(
                string.IsNullOrEmpty(products.Key) ? StringTable.GetString2(36250) : products.Key.Trim(),
                products.Count());
        }

        internal string GetLicenseModel(DataRow row)
        {
            return row.Field<string>(StringTable.GetString2(36233));
        }

        internal string GetLicenseModelKey(IGrouping<string, DataRow> licenseModel)
        {
            return licenseModel.Key;
        }

        internal LicenseCount<string, int> CountLicenseModels(IGrouping<string, DataRow> licenseModel)
        {
            // The key is not trimmed here.
            return new LicenseCount<string, int>(
                string.IsNullOrEmpty(licenseModel.Key) ? StringTable.GetString2(36220) : licenseModel.Key,
                licenseModel.Count());
        }

        internal ProductVersionKey<string, string> GetProductVersion(DataRow row)
        {
            // Pairs two string columns into one key; either part is null when its cell is DBNull.
            return new ProductVersionKey<string, string>(
                row.Field<string>(StringTable.GetString2(36211)),
                row.Field<string>(StringTable.GetString2(36185)));
        }

        internal ProductVersionCount<string, string, int> CountProductVersions(IGrouping<ProductVersionKey<string, string>, DataRow> products)
        {
            // Each half of the key gets its own fallback and trim, e.g. key (null, " 2.1 ") yields
            // the product fallback label with version "2.1".
            return new ProductVersionCount<string, string, int>(
                string.IsNullOrEmpty(products.Key.Product) ? StringTable.GetString2(36169) : products.Key.Product.Trim(),
                string.IsNullOrEmpty(products.Key.Version) ? StringTable.GetString2(36160) : products.Key.Version.Trim(),
                products.Count());
        }

        internal GroupKey<string, string> GetProductEdition(DataRow row)
        {
            return new GroupKey<string, string>(
                row.Field<string>(StringTable.GetString2(36162)),
                row.Field<string>(StringTable.GetString2(36158)));
        }

        internal GroupSummary<string, string, int> CountProductEditions(IGrouping<GroupKey<string, string>, DataRow> products)
        {
            // Same per-part fallback and trimming as CountProductVersions, with its own pair of
            // StringTable labels.
            return new GroupSummary<string, string, int>(
                string.IsNullOrEmpty(products.Key.Product) ? StringTable.GetString2(35573) : products.Key.Product.Trim(),
                string.IsNullOrEmpty(products.Key.Edition) ? StringTable.GetString2(35555) : products.Key.Edition.Trim(),
                products.Count());
        }
    }

    /// <summary>
    /// Holds a column name so that ReadColumn can act as a Func&lt;DataRow, string&gt; selector
    /// over a column chosen at run time.
    /// </summary>
    internal sealed class ChartDataBuilder
    {
        public string ColumnName;

        internal string ReadColumn(DataRow row)
        {
            return row.Field<string>(ColumnName);
        }
    }
}
