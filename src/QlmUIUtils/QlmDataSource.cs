namespace QlmUIUtils
{
    /// <summary>
    /// Names of the server's tables QlmDataConnection reads: the licence keys and customers tables,
    /// the licence view (keys with their customers) and its history view, as the typed data sets,
    /// BackupJob and ActionEmail name them.
    /// </summary>
    public static class QlmDataSource
    {
        public static class QlmDatabase
        {
            public const string LICENSES_TABLE_NAME = "LicenseKeys";
            public const string CUSTOMERS_TABLE_NAME = "Customers";
            public const string ACTIVATEDPRODUCTS_TABLE_NAME = "qryLicenseInfo";
            public const string ACTIVATIONDATA_TABLE_NAME = "qryLicenseHistoryInfo";
        }
    }

    /// <summary>
    /// Filter pieces of the paged download (GetDataSetInBatches), in the SQL form QlmWeb.DataBatching
    /// pages with: the joiner after a query, the first page (keys above the value) and the next
    /// pages (keys from the previous page's last key up to the last key).
    /// </summary>
    public static class ConstDefinitions
    {
        public const string PAR_GETSTARTINDEX = " and ";
        public const string PAR_EXTRAFILTER = "{0} > {1}";
        public const string PAR_EXTRAFILTERCONTINUE = "{0} >= {1} and {0} <= {2}";
    }

    /// <summary>
    /// Key columns the paged download orders by: the licence keys table's ID, and the licence
    /// views' LicenseID (both int, as the paging reads them).
    /// </summary>
    public static class CustomerDisplayInfo
    {
        public const string MiscData1 = "LicenseID";
        public const string MiscData2 = "ID";
    }
}
