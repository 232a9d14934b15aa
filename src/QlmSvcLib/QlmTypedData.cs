using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.OleDb;

namespace QlmSvcLib
{
    /// <summary>
    /// Base of the plain typed DataTables: the columns are given as "Name type" pairs
    /// (type string when left out, a leading * marks the primary key).
    /// </summary>
    public class QlmDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> createRow;

        /// <summary>
        /// Columns are added in the order listed, which also sets their ordinals. Name and type are
        /// split on a single space, and a duplicate name makes Columns.Add throw. Example: "*ID
        /// int, Name" gives an int key column ID and a string column Name.
        /// </summary>
        protected QlmDataTable(string tableName, Func<DataRowBuilder, TRow> createRow, string columns)
        {
            this.TableName = tableName;
            this.createRow = createRow;
            var key = new List<DataColumn>();
            foreach (string spec in columns.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = spec.Trim().Split(' ');
                string name = parts[0].TrimStart('*');
                DataColumn column = this.Columns.Add(name, ColumnType(parts.Length > 1 ? parts[1] : "string"));
                if (parts[0].StartsWith("*"))
                    key.Add(column);
            }
            // Several starred columns form a composite key in the listed order. With none, the
            // table has no primary key.
            if (key.Count > 0)
                this.PrimaryKey = key.ToArray();
        }

        /// <summary>
        /// Names are matched exactly and case-sensitively. Any other name, a misspelled one
        /// included, yields string.
        /// </summary>
        private static Type ColumnType(string name)
        {
            switch (name)
            {
                case "int": return typeof(int);
                case "long": return typeof(long);
                case "bool": return typeof(bool);
                case "DateTime": return typeof(DateTime);
                case "double": return typeof(double);
                case "decimal": return typeof(decimal);
                case "byte[]": return typeof(byte[]);
                default: return typeof(string);
            }
        }

        public int Count => this.Rows.Count;

        public TRow this[int index] => (TRow)this.Rows[index];

        protected override Type GetRowType() => typeof(TRow);

        /// <summary>
        /// Row creation goes through the factory so that every row is the TRow that GetRowType
        /// reports.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => this.createRow(builder);

        /// <summary>
        /// Used when the table is cloned or copied. The derived type needs a public parameterless
        /// constructor, or Activator throws.
        /// </summary>
        protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(this.GetType());
    }

    /// <summary>Base of the plain typed DataRows.</summary>
    public class QlmDataRow : DataRow
    {
        protected QlmDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        protected T Get<T>(string column)
        {
            object value = this[column];
            // The unboxing cast needs T to be the column's exact type: Get<long> on an int column
            // throws InvalidCastException.
            if (value is DBNull)
                throw new StrongTypingException("The value for column '" + column + "' in table '" + this.Table.TableName + "' is DBNull.", null);
            return (T)value;
        }

        /// <summary>
        /// Null is stored as DBNull, so a null string clears the column just as the Set...Null
        /// methods do.
        /// </summary>
        protected void Set(string column, object value) => this[column] = value ?? DBNull.Value;
    }

    /// <summary>
    /// Base of the plain TableAdapters: one OleDb command per SQL text, its parameters taken by
    /// position from the ? marks; command 0 is the adapter's select command.
    /// </summary>
    public class QlmTableAdapter<TTable> : Component where TTable : DataTable, new()
    {
        private readonly string[] commandTexts;
        private OleDbDataAdapter _adapter;
        private OleDbConnection _connection;
        private OleDbCommand[] _commandCollection;

        protected QlmTableAdapter(params string[] commandTexts)
        {
            this.commandTexts = commandTexts;
            this.ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        protected internal OleDbDataAdapter Adapter
        {
            get
            {
                if (this._adapter == null)
                {
                    this._adapter = new OleDbDataAdapter(this.CommandCollection[0]);
                    // The builder attaches itself to the adapter and generates Insert, Update and
                    // Delete from SelectCommand when Update runs.
                    new OleDbCommandBuilder(this._adapter);
                }
                return this._adapter;
            }
        }

        public OleDbConnection Connection
        {
            get => this._connection ?? (this._connection = TableAdapterHelper.NewConnection());
            set
            {
                // Assigned first so that CommandCollection, if not yet built, is created on the
                // new connection.
                this._connection = value;
                foreach (OleDbCommand command in this.CommandCollection)
                    command.Connection = value;
            }
        }

        protected OleDbCommand[] CommandCollection => this._commandCollection ?? (this._commandCollection = TableAdapterHelper.Commands(this.Connection, this.commandTexts));

        public virtual int Fill(TTable dataTable) => this.FillBy(dataTable, 0);

        public virtual TTable GetData() => this.GetBy(0);

        public virtual int Update(TTable dataTable)
        {
            // FillBy may have left another query as SelectCommand. The builder derives its
            // statements from SelectCommand, so the full select is restored first.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            return this.Adapter.Update(dataTable);
        }

        public virtual int Update(DataRow dataRow)
        {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            return this.Adapter.Update(new[] { dataRow });
        }

        protected int FillBy(TTable dataTable, int command, params object[] values)
        {
            this.Adapter.SelectCommand = TableAdapterHelper.SetValues(this.CommandCollection[command], values);
            // With ClearBeforeFill off, Fill merges: rows whose primary key already exists are
            // refreshed and the others are added.
            if (this.ClearBeforeFill)
                dataTable.Clear();
            return this.Adapter.Fill(dataTable);
        }

        protected TTable GetBy(int command, params object[] values)
        {
            var dataTable = new TTable();
            this.FillBy(dataTable, command, values);
            return dataTable;
        }

        protected int Execute(int command, params object[] values) => (int)TableAdapterHelper.Run(this.CommandCollection[command], values, false);

        protected object Scalar(int command, params object[] values) => TableAdapterHelper.Run(this.CommandCollection[command], values, true);
    }

    /// <summary>Command plumbing shared by the TableAdapters.</summary>
    internal static class TableAdapterHelper
    {
        internal static OleDbConnection NewConnection() => new OleDbConnection(global::API_LicenseServer.Properties.Settings.Default.QLMConnectionString);

        internal static OleDbCommand[] Commands(OleDbConnection connection, string[] commandTexts)
        {
            var commands = new OleDbCommand[commandTexts.Length];
            for (int i = 0; i < commandTexts.Length; i++)
            {
                commands[i] = new OleDbCommand(commandTexts[i], connection);
                // Every ? counts, including one inside a quoted literal. OleDb parameters are
                // positional and unnamed, so their order follows the text.
                foreach (char c in commandTexts[i])
                {
                    if (c == '?')
                        commands[i].Parameters.Add(new OleDbParameter());
                }
            }
            return commands;
        }

        /// <summary>
        /// Example: Insert("T", "A, B") gives "INSERT INTO T (A, B) VALUES (?, ?)".
        /// </summary>
        internal static string Insert(string table, string columns) =>
            "INSERT INTO " + table + " (" + columns + ") VALUES (" + string.Join(", ", columns.Split(',').Select(c => "?")) + ")";

        /// <summary>
        /// Example: Update("T", "A", "ID, A") gives "UPDATE T SET A = ? WHERE (ID = ?) AND ((? = 1
        /// AND A IS NULL) OR (A = ?))". The SET values are bound before the WHERE ones.
        /// </summary>
        internal static string Update(string table, string columns, string originals) =>
            "UPDATE " + table + " SET " + string.Join(", ", columns.Split(',').Select(c => c.Trim() + " = ?")) + " WHERE " + Originals(originals);

        internal static string Delete(string table, string originals) => "DELETE FROM " + table + " WHERE " + Originals(originals);

        // The key (first column) is compared as is, each other column by an "is null" flag and a value.
        private static string Originals(string originals)
        {
            // "ID, A, B" yields 5 parameters: the ID, then a flag and a value for A, then the same
            // for B. The flag is needed because "A = ?" is never true when the original was NULL.
            string[] columns = originals.Split(',').Select(c => c.Trim()).ToArray();
            return "(" + columns[0] + " = ?)" + string.Concat(columns.Skip(1).Select(c => " AND ((? = 1 AND " + c + " IS NULL) OR (" + c + " = ?))"));
        }

        internal static OleDbCommand SetValues(OleDbCommand command, object[] values)
        {
            // Values are bound by position. More values than parameters throws, and parameters
            // beyond values.Length keep what they held from the last call.
            for (int i = 0; i < values.Length; i++)
                command.Parameters[i].Value = values[i] ?? DBNull.Value;
            return command;
        }

        /// <summary>Runs a non-query (or scalar) command, opening its connection only for the call.</summary>
        internal static object Run(OleDbCommand command, object[] values, bool scalar)
        {
            SetValues(command, values);
            // The connection is opened only when needed and closed again only if it started
            // Closed, so a caller that holds it open keeps it open.
            ConnectionState previousState = command.Connection.State;
            if ((previousState & ConnectionState.Open) != ConnectionState.Open)
                command.Connection.Open();
            try
            {
                if (!scalar)
                    return command.ExecuteNonQuery();
                object value = command.ExecuteScalar();
                // A DBNull result and an empty result both come back as null.
                return value is DBNull ? null : value;
            }
            finally
            {
                if (previousState == ConnectionState.Closed)
                    command.Connection.Close();
            }
        }
    }

    public static class QQlmUtils
    {
        /// <summary>
        /// An open OleDbConnection refuses a new connection string, so call this while the
        /// connection is closed.
        /// </summary>
        public static void SetConnectionString(OleDbConnection connection, string connectionString)
        {
            connection.ConnectionString = connectionString;
        }
    }
}

namespace API_LicenseServer.Properties
{
    /// <summary>The TableAdapters' default connection string (app.config), empty when none is set.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance so it can be used across threads.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        [DefaultSettingValue("")]
        public string QLMConnectionString => (string)this["QLMConnectionString"];
    }
}
