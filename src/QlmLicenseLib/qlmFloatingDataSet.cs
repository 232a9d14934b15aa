using System;
using System.Data;
using System.Data.OleDb;

namespace QlmLicenseLib
{
    /// <summary>
    /// The floating licence database of QlmFloatingLicenseMgrDb: DbInfo holds the registration
    /// (one row), ActivationLog one row for each activated node.
    /// </summary>
    public partial class qlmFloatingDataSet : DataSet
    {
        public qlmFloatingDataSet()
        {
            DataSetName = "qlmFloatingDataSet";
            Tables.Add(new DbInfoDataTable());
            Tables.Add(new ActivationLogDataTable());
        }

        public class DbInfoDataTable : DataTable
        {
            public DbInfoDataTable() : base("DbInfo")
            {
                Columns.Add("ID", typeof(int));
                Columns.Add("userData1", typeof(string));
                Columns.Add("lastUpdate", typeof(DateTime));
                Columns.Add("activationKey", typeof(string));
                Columns.Add("computerKey", typeof(string));
                Columns.Add("computerID", typeof(string));
                Columns.Add("dbPath", typeof(string));
                Columns.Add("majorVersion", typeof(int));
                Columns.Add("minorVersion", typeof(int));
            }

            public int Count { get { return Rows.Count; } }

            protected override Type GetRowType() { return typeof(DbInfoRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DbInfoRow(builder); }
        }

        public class DbInfoRow : DataRow
        {
            internal DbInfoRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Typed accessors cast directly, so a DBNull column throws InvalidCastException; call
            /// the matching Is...Null method first.
            /// </summary>
            public string userData1 { get { return (string)this["userData1"]; } set { this["userData1"] = value; } }
            public int majorVersion { get { return (int)this["majorVersion"]; } set { this["majorVersion"] = value; } }
            public int minorVersion { get { return (int)this["minorVersion"]; } set { this["minorVersion"] = value; } }

            public bool IsuserData1Null() { return IsNull("userData1"); }
            public bool IsmajorVersionNull() { return IsNull("majorVersion"); }
            public bool IsminorVersionNull() { return IsNull("minorVersion"); }
        }

        public class ActivationLogDataTable : DataTable
        {
            public ActivationLogDataTable() : base("ActivationLog")
            {
                Columns.Add("computerName", typeof(string));
                Columns.Add("nodeName", typeof(string));
                Columns.Add("entryDate", typeof(DateTime));
                Columns.Add("expireDate", typeof(DateTime));
                Columns.Add("activated", typeof(int));
                Columns.Add("userData1", typeof(string));
                Columns.Add("hasOffline", typeof(bool));
                Columns.Add("offlineExpireDate", typeof(DateTime));
                Columns.Add("offlineDuration", typeof(int));
            }

            public int Count { get { return Rows.Count; } }

            protected override Type GetRowType() { return typeof(ActivationLogRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ActivationLogRow(builder); }
        }

        public class ActivationLogRow : DataRow
        {
            internal ActivationLogRow(DataRowBuilder builder) : base(builder) { }

            public string nodeName { get { return (string)this["nodeName"]; } set { this["nodeName"] = value; } }
            public DateTime entryDate { get { return (DateTime)this["entryDate"]; } set { this["entryDate"] = value; } }
            public DateTime expireDate { get { return (DateTime)this["expireDate"]; } set { this["expireDate"] = value; } }
            public string userData1 { get { return (string)this["userData1"]; } set { this["userData1"] = value; } }
            public bool hasOffline { get { return (bool)this["hasOffline"]; } set { this["hasOffline"] = value; } }
            public DateTime offlineExpireDate { get { return (DateTime)this["offlineExpireDate"]; } set { this["offlineExpireDate"] = value; } }
            public int offlineDuration { get { return (int)this["offlineDuration"]; } set { this["offlineDuration"] = value; } }

            public bool IsentryDateNull() { return IsNull("entryDate"); }
            public bool IsexpireDateNull() { return IsNull("expireDate"); }
            public bool IsuserData1Null() { return IsNull("userData1"); }
            public bool IshasOfflineNull() { return IsNull("hasOffline"); }
            public bool IsofflineExpireDateNull() { return IsNull("offlineExpireDate"); }
            public bool IsofflineDurationNull() { return IsNull("offlineDuration"); }
        }
    }
}

namespace QlmLicenseLib.qlmFloatingDataSetTableAdapters
{
    /// <summary>
    /// Shared plumbing of the two adapters: parameterised OLE DB commands on the given connection.
    /// </summary>
    public abstract class QlmFloatingTableAdapter : IDisposable
    {
        public OleDbConnection Connection { get; set; }

        /// <summary>
        /// OLE DB parameters are positional "?", so values must come in placeholder order. A null
        /// value is sent as DBNull.
        /// </summary>
        protected OleDbCommand Command(string sql, params object[] values)
        {
            OleDbCommand command = new OleDbCommand(sql, Connection);
            foreach (object value in values)
                command.Parameters.AddWithValue("?", value ?? DBNull.Value);
            return command;
        }

        protected int Execute(string sql, params object[] values)
        {
            using (OleDbCommand command = Command(sql, values))
            {
                // Opens the connection only if it was closed, and restores that state afterwards;
                // a caller's open connection stays open.
                bool open = Connection.State == ConnectionState.Open;
                if (!open)
                    Connection.Open();
                try
                {
                    return command.ExecuteNonQuery();
                }
                finally
                {
                    if (!open)
                        Connection.Close();
                }
            }
        }

        protected object Scalar(string sql, params object[] values)
        {
            using (OleDbCommand command = Command(sql, values))
            {
                bool open = Connection.State == ConnectionState.Open;
                if (!open)
                    Connection.Open();
                try
                {
                    return command.ExecuteScalar();
                }
                finally
                {
                    if (!open)
                        Connection.Close();
                }
            }
        }

        protected T Fill<T>(T table, string sql, params object[] values) where T : DataTable
        {
            using (OleDbCommand command = Command(sql, values))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
            {
                // Fill opens and closes the connection itself when it is closed.
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// Disposes the connection, so the adapter owns whatever connection it was given.
        /// </summary>
        public void Dispose()
        {
            if (Connection != null)
                Connection.Dispose();
        }
    }

    public class DbInfoTableAdapter : QlmFloatingTableAdapter
    {
        public qlmFloatingDataSet.DbInfoDataTable GetData()
        {
            return Fill(new qlmFloatingDataSet.DbInfoDataTable(), "SELECT ID, userData1, lastUpdate, activationKey, computerKey, computerID, dbPath, majorVersion, minorVersion FROM DbInfo");
        }

        public int? CountQuery()
        {
            object count = Scalar("SELECT COUNT(*) FROM DbInfo");
            // Null when the query yields no value, otherwise the row count.
            return (count == null || count == DBNull.Value) ? (int?)null : Convert.ToInt32(count);
        }

        public int InsertQuery(int id, string userData1, DateTime lastUpdate, string activationKey, string computerKey, string computerID, string dbPath, int majorVersion, int minorVersion)
        {
            return Execute("INSERT INTO DbInfo (ID, userData1, lastUpdate, activationKey, computerKey, computerID, dbPath, majorVersion, minorVersion) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                id, userData1, lastUpdate, activationKey, computerKey, computerID, dbPath, majorVersion, minorVersion);
        }

        public int UpdateDbPath(string dbPath)
        {
            // No WHERE clause: every DbInfo row is updated, which relies on the table holding a
            // single registration row.
            return Execute("UPDATE DbInfo SET dbPath = ?", dbPath);
        }

        public int UpdateLicense(string activationKey, string computerKey, string computerID, int majorVersion, int minorVersion)
        {
            return Execute("UPDATE DbInfo SET activationKey = ?, computerKey = ?, computerID = ?, majorVersion = ?, minorVersion = ?",
                activationKey, computerKey, computerID, majorVersion, minorVersion);
        }

        public int UpdateUserData1(string userData1, DateTime lastUpdate)
        {
            return Execute("UPDATE DbInfo SET userData1 = ?, lastUpdate = ?", userData1, lastUpdate);
        }
    }

    public class ActivationLogTableAdapter : QlmFloatingTableAdapter
    {
        private const string Select = "SELECT computerName, nodeName, entryDate, expireDate, activated, userData1, hasOffline, offlineExpireDate, offlineDuration FROM ActivationLog";

        public qlmFloatingDataSet.ActivationLogDataTable GetData()
        {
            return Fill(new qlmFloatingDataSet.ActivationLogDataTable(), Select);
        }

        public qlmFloatingDataSet.ActivationLogDataTable GetDataByNodeName(string nodeName)
        {
            return Fill(new qlmFloatingDataSet.ActivationLogDataTable(), Select + " WHERE nodeName = ?", nodeName);
        }

        /// <summary>
        /// Counts every ActivationLog row. The raw scalar is returned, so callers must convert it
        /// themselves.
        /// </summary>
        public object ActiveNodeCount()
        {
            return Scalar("SELECT COUNT(*) FROM ActivationLog");
        }

        /// <summary>
        /// offlineDuration is not set here and stays null until UpdateForActivate or UpdateOffline.
        /// </summary>
        public int Insert(string computerName, string nodeName, DateTime entryDate, DateTime expireDate, int activated, string userData1, bool hasOffline, DateTime offlineExpireDate)
        {
            return Execute("INSERT INTO ActivationLog (computerName, nodeName, entryDate, expireDate, activated, userData1, hasOffline, offlineExpireDate) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                computerName, nodeName, entryDate, expireDate, activated, userData1, hasOffline, offlineExpireDate);
        }

        public int DeleteQuery(string nodeName)
        {
            // Deletes every row with this nodeName and returns how many were removed; 0 when the
            // node is unknown.
            return Execute("DELETE FROM ActivationLog WHERE nodeName = ?", nodeName);
        }

        public int UpdateForActivate(DateTime expireDate, bool hasOffline, DateTime offlineExpireDate, int offlineDuration, string nodeName)
        {
            return Execute("UPDATE ActivationLog SET expireDate = ?, hasOffline = ?, offlineExpireDate = ?, offlineDuration = ? WHERE nodeName = ?",
                expireDate, hasOffline, offlineExpireDate, offlineDuration, nodeName);
        }

        public int UpdateOffline(bool hasOffline, DateTime offlineExpireDate, int offlineDuration, string nodeName)
        {
            return Execute("UPDATE ActivationLog SET hasOffline = ?, offlineExpireDate = ?, offlineDuration = ? WHERE nodeName = ?",
                hasOffline, offlineExpireDate, offlineDuration, nodeName);
        }

        public int UpdateUserData1(string userData1, string nodeName)
        {
            return Execute("UPDATE ActivationLog SET userData1 = ? WHERE nodeName = ?", userData1, nodeName);
        }
    }
}
