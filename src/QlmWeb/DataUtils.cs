using System.Data;
using System.IO;
using System.Linq;

namespace QlmWeb
{
    /// <summary>
    /// Table helpers of the key list's advanced filter: results of two searches are combined on a
    /// key column.
    /// </summary>
    internal static class DataUtils
    {
        /// <summary>
        /// The title of a licence's edit dialog: its vendor, ID, activation key and computer key,
        /// the ones that are known, joined by " - ".
        /// </summary>
        internal static string GetLicenseDescription(int licenseID, string computerKey, string activationKey, string vendorName)
        {
            string id = licenseID >= 0 ? licenseID.ToString() : string.Empty;
            return string.Join(" - ", new[] { vendorName, id, activationKey, computerKey }.Where(part => !string.IsNullOrEmpty(part)));
        }

        /// <summary>
        /// The rows of the first table whose key value also stands in the second.
        /// </summary>
        internal static DataTable IntersectTables(DataTable first, DataTable second, string keyColumn)
        {
            var keys = new System.Collections.Generic.HashSet<string>(second.AsEnumerable().Select(r => System.Convert.ToString(r[keyColumn])));
            DataTable result = first.Clone();
            foreach (DataRow row in first.Rows)
            {
                if (keys.Contains(System.Convert.ToString(row[keyColumn])))
                    result.ImportRow(row);
            }
            return result;
        }

        /// <summary>
        /// The rows of both tables, each key value once (the first table's row wins).
        /// </summary>
        internal static DataTable MergeTables(DataTable first, DataTable second, string keyColumn)
        {
            DataTable result = first.Copy();
            var keys = new System.Collections.Generic.HashSet<string>(first.AsEnumerable().Select(r => System.Convert.ToString(r[keyColumn])));
            result.Merge(second.Clone(), false, MissingSchemaAction.Add);
            foreach (DataRow row in second.Rows)
            {
                if (keys.Add(System.Convert.ToString(row[keyColumn])))
                    result.ImportRow(row);
            }
            return result;
        }

        /// <summary>
        /// The table as DataSet XML with its schema, the form the key grid loads.
        /// </summary>
        internal static string DataTableToXml(DataTable table)
        {
            if (table == null)
                return string.Empty;
            DataSet dataSet = table.DataSet ?? new DataSet();
            if (table.DataSet == null)
                dataSet.Tables.Add(table);
            using (StringWriter writer = new StringWriter())
            {
                dataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }
    }
}
