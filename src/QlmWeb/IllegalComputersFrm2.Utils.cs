using System;
using System.Data;
using QlmLicenseLib;

namespace QlmWeb
{
    /// <summary>
    /// Helpers of the illegal computers grid: the row key column and the licence behind a row.
    /// </summary>
    internal static class IllegalComputersUtils
    {
        /// <summary>
        /// Fills the given column of every row from the row's "id" (the grid's row key). The
        /// licence is not needed for that and may be null.
        /// </summary>
        internal static bool AddColumnValues(QlmLicense license, DataTable table, string column, ref string error)
        {
            try
            {
                foreach (DataRow row in table.Rows)
                    row[column] = Convert.ToString(row["id"]);
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the activation key of a licence id from the server's licence table; true when
        /// the server returned that licence.
        /// </summary>
        internal static bool GetLicenseDetails(QlmLicense license, long licenseId, ref string activationKey)
        {
            string dataSet = string.Empty;
            ZallaTra.IsSqlStatementBuilder filter = new ZallaTra.IsSqlStatementBuilder(ZallaTra.ZallaTraFactory.SqlSyntax.Sql);
            filter.AddWhereEntry("LicenseID", licenseId.ToString(), "AND", ZallaTra.IsSqlStatementBuilder.SqlType.SqlInt);
            license.GetDataSetEx(string.Empty, "qryLicenseInfo", filter.GetWhereClause(), ref dataSet, out string response);
            DataSet ds = QlmXmlUtils.LoadDataSetFromXml(dataSet);
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return false;
            activationKey = Convert.ToString(ds.Tables[0].Rows[0]["ActivationKey"]);
            return true;
        }
    }
}
