/*
 * Chooses the ADO.NET provider classes (SqlClient, OleDb or Odbc) from a process-wide engine
 * setting, and offers helpers that create connections, commands, adapters and command builders and
 * run commands through them. Two static fields, the engine and the SQL dialect, are set by
 * Initialize and InitializeSyntax and read by every later call, so those should run first; until
 * then OleDb and the Access dialect apply. On SqlClient paths, any Provider= segment is stripped
 * from connection strings before SqlClient sees them. OleDb paths work only when the platform is
 * Win32NT and otherwise return null or -1. The schema helpers build DDL text, run it through these
 * methods, and report execution failures through an out error message.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using PelreBex;

namespace ZallaTra
{
    /// <summary>
    ///     Database access strategy Factory.
    /// </summary>
    public class ZallaTraFactory
    {
        /// <summary>
        /// Shared by every method below and switched on in each factory call; it stays OleDb until
        /// one of the Initialize overloads runs.
        /// </summary>
        private static DbEngine _dbEngine = DbEngine.OleDb;
        /// <summary>
        /// Chooses the DDL dialect used by AddColumn and ProcessType; it stays MsAccess until
        /// InitializeSyntax runs.
        /// </summary>
        private static SqlSyntax _syntax = SqlSyntax.MsAccess;

        /// <summary>
        ///     Initializes ZallaTraFactory with specified the database engine.
        /// </summary>
        /// <param name="engine">Validate engines are "OleDb", "SQL" and "Odbc".</param>
        /// <remarks>This method should be called at the assembly load event.</remarks>
        public static void Initialize(DbEngine engine)
        {
            // Only replaces the engine for later calls; objects already created keep their
            // provider type.
            _dbEngine = engine;
        }

        /// <summary>
        ///     Initializes ZallaTraFactory with specified the database engine.
        /// </summary>
        /// <param name="engine">Validate engines are "OleDb", "SQL" and "Odbc".</param>
        /// <remarks>This method should be called at the assembly load event.</remarks>
        public static void Initialize(string engine)
        {
            // Trim throws on a null argument, so callers must pass a string.
            engine = engine.Trim();

            // The match is case-sensitive and order matters: "MsSQL" selects Sql, while "odbc" in
            // lower case matches neither check and falls to OleDb.
            if (engine.IndexOf("SQL") != -1)
            {
                _dbEngine = DbEngine.Sql;
            }
            else if (engine.IndexOf("Odbc") != -1)
            {
                _dbEngine = DbEngine.Odbc;
            }
            else
            {
                _dbEngine = DbEngine.OleDb;
            }
        }

        /// <summary>
        /// Lower-cases the input, so matching is case-insensitive; "sql" is tested first and
        /// anything unmatched becomes Sql, so "MS Access" (with a space) also yields Sql.
        /// </summary>
        public static void InitializeSyntax(string syntax)
        {
            syntax = syntax.Trim().ToLower();

            if (syntax.IndexOf("sql") != -1)
                _syntax = SqlSyntax.Sql;
            else if (syntax.IndexOf("msaccess") != -1)
                _syntax = SqlSyntax.MsAccess;
            else
                _syntax = SqlSyntax.Sql;
        }

        /// <summary>
        /// Exposes the dialect only; the engine setting has no public getter.
        /// </summary>
        public static SqlSyntax Syntax => _syntax;

        public static string StripProviderFromConnectionString(string connectionString)
        {
            // Removes each "Provider=...;" segment including its semicolon, so "Provider=X;Data
            // Source=y;" becomes "Data Source=y;".
            return Regex.Replace(connectionString, "Provider=[^;]*;", "", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Does nothing for a null or open connection, because a connection string can only be
        /// replaced while the connection is closed.
        /// </summary>
        public static void StripProviderFromSqlConnection(SqlConnection connection)
        {
            if (connection != null)
                if (connection.State == ConnectionState.Closed)
                {
                    string newConnectionString = StripProviderFromConnectionString(connection.ConnectionString);
                    // Assigns only when something was removed, leaving an unchanged connection
                    // untouched.
                    if (newConnectionString != connection.ConnectionString)
                        connection.ConnectionString = newConnectionString;
                }
        }

        public static DbConnection CreateConnection(string connectionString)
        {
            switch (_dbEngine)
            {
                case DbEngine.Sql:
                    // SqlConnection rejects the Provider keyword, so a shared OleDb-style string
                    // has that segment removed first.
                    connectionString = StripProviderFromConnectionString(connectionString);
                    return new SqlConnection(connectionString);

                case DbEngine.OleDb:

                    // OleDb exists only on Windows, so other platforms get null and callers must
                    // check for it.
                    if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
                        return new OleDbConnection(connectionString);
                    
                    return null;

                case DbEngine.Odbc:
                // Any engine value without its own case is treated as Odbc.
                default:
                    return new OdbcConnection(connectionString);
            }
        }

        /// <summary>
        /// The connection must be of the engine's type; otherwise the as cast yields null and the
        /// command is created without a connection.
        /// </summary>
        public static DbCommand CreateCommand(DbConnection connection)
        {
            switch (_dbEngine)
            {
                case DbEngine.Sql:
                    var sqlConn = connection as SqlConnection;
                    // Cleans the Sql connection string here as well, so a connection built
                    // elsewhere with a Provider segment still works.
                    StripProviderFromSqlConnection(sqlConn);
                    return new SqlCommand(null, sqlConn);

                case DbEngine.OleDb:

                    if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
                        return new OleDbCommand(null, connection as OleDbConnection);
                    
                    return null;

                case DbEngine.Odbc:
                default:
                    return new OdbcCommand(null, connection as OdbcConnection);
            }
        }

        /// <summary>
        /// Opens a closed connection before reading and leaves it open afterwards; closing the
        /// reader does not close the connection.
        /// </summary>
        public static DbDataReader ExecuteReader(DbCommand command)
        {
            switch (_dbEngine)
            {
                case DbEngine.Sql:
                    var sqlCommand = command as SqlCommand;
                    // Stripping happens before Open, while the connection is still closed and its
                    // string can be changed.
                    StripProviderFromSqlConnection(sqlCommand.Connection);
                    if (sqlCommand.Connection.State == ConnectionState.Closed) sqlCommand.Connection.Open();
                    return sqlCommand.ExecuteReader();

                case DbEngine.OleDb:

                    if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
                    {
                        var oleDbCommand = command as OleDbCommand;
                        if (oleDbCommand.Connection.State == ConnectionState.Closed) oleDbCommand.Connection.Open();
                        return oleDbCommand.ExecuteReader();
                    }
                    
                    // Non-Windows OleDb returns null rather than a reader.
                    return null;                    

                case DbEngine.Odbc:
                default:
                    var odbcCommand = command as OdbcCommand;
                    if (odbcCommand.Connection.State == ConnectionState.Closed) odbcCommand.Connection.Open();
                    return odbcCommand.ExecuteReader();
            }
        }

        /// <summary>
        /// Unlike ExecuteReader, nothing here opens the connection, so the caller must open it
        /// before calling.
        /// </summary>
        public static int ExecuteNonQuery(DbCommand command)
        {
            switch (_dbEngine)
            {
                case DbEngine.Sql:
                    var sqlCommand = command as SqlCommand;
                    StripProviderFromSqlConnection(sqlCommand.Connection);
                    return sqlCommand.ExecuteNonQuery();

                case DbEngine.OleDb:

                    if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
                        return (command as OleDbCommand).ExecuteNonQuery();
                    
                    // On non-Windows OleDb, -1 is returned with nothing executed.
                    return -1;                    

                case DbEngine.Odbc:
                default:
                    return (command as OdbcCommand).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// As with ExecuteNonQuery, the connection must already be open.
        /// </summary>
        public static object ExecuteScalar(DbCommand command)
        {
            switch (_dbEngine)
            {
                case DbEngine.Sql:
                    var sqlCommand = command as SqlCommand;
                    StripProviderFromSqlConnection(sqlCommand.Connection);
                    return sqlCommand.ExecuteScalar();

                case DbEngine.OleDb:

                    if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
                        return (command as OleDbCommand).ExecuteScalar();
                    
                    return null;                    

                case DbEngine.Odbc:
                default:
                    return (command as OdbcCommand).ExecuteScalar();
            }
        }

        /// <summary>
        /// Returns an adapter with no commands; the caller assigns SelectCommand and the rest.
        /// </summary>
        public static DbDataAdapter CreateDataAdapter()
        {
            switch (_dbEngine)
            {
                case DbEngine.Sql:
                    return new SqlDataAdapter();

                case DbEngine.OleDb:
                    if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
                        return new OleDbDataAdapter();
                    
                    return null; 

                case DbEngine.Odbc:
                default:
                    return new OdbcDataAdapter();
            }
        }

        /// <summary>
        /// The adapter manages its own connection from the string; for Sql the Provider segment is
        /// removed first.
        /// </summary>
        public static DbDataAdapter CreateDataAdapter(string command, string connectionString)
        {
            switch (_dbEngine)
            {
                case DbEngine.Sql:
                    connectionString = StripProviderFromConnectionString(connectionString);
                    return new SqlDataAdapter(command, connectionString);

                case DbEngine.OleDb:

                    if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
                        return new OleDbDataAdapter(command, connectionString);
                    
                    return null;                    

                case DbEngine.Odbc:
                default:
                    return new OdbcDataAdapter(command, connectionString);
            }
        }

        /// <summary>
        /// The adapter must match the engine: the OleDb and Odbc paths cast directly and throw
        /// InvalidCastException on a mismatch.
        /// </summary>
        public static DbCommandBuilder CreateCommandBuilder(DbDataAdapter dataAdapter)
        {
            switch (_dbEngine)
            {
                case DbEngine.Sql:
                    var sqlDataAdapter = dataAdapter as SqlDataAdapter;
                    // Only an existing select command's connection is cleaned, since the builder
                    // derives its commands from that select command.
                    if (sqlDataAdapter.SelectCommand != null &&
                        sqlDataAdapter.SelectCommand.Connection != null)
                        StripProviderFromSqlConnection(sqlDataAdapter.SelectCommand.Connection);
                    return new SqlCommandBuilder(sqlDataAdapter);

                case DbEngine.OleDb:

                    if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
                        return new OleDbCommandBuilder((OleDbDataAdapter)dataAdapter);
                    
                    return null;                    

                case DbEngine.Odbc:
                default:
                    return new OdbcCommandBuilder((OdbcDataAdapter)dataAdapter);
            }
        }

        /// <summary>
        /// Lower-cases and trims the type, then for Sql syntax applies only the first matching
        /// rewrite; the longer phrases are tested before "bigint", so "BigInt Identity" becomes
        /// "IDENTITY" instead of "integer identity". For MsAccess the type is returned just
        /// lower-cased and trimmed.
        /// </summary>
        private static string ProcessType(SqlSyntax syntax, string type)
        {
            type = type.ToLower().Trim();
            if (syntax == SqlSyntax.Sql)
            {
                if (type.IndexOf("bigint identity") != -1)
                    return type.Replace("bigint identity", "IDENTITY");
                if (type.IndexOf("bigint integer derive from identity") != -1)
                    return type.Replace("bigint integer derive from identity", "INTEGER");
                if (type.IndexOf("bigint") != -1)
                    return type.Replace("bigint", "integer");
                if (type.IndexOf("integer derive from identity") != -1)
                    return type.Replace("integer derive from identity", "INTEGER");
                if (type.IndexOf("integer") != -1)
                    return type.Replace("integer", "integer");
                // Example: "DateTime" is lower-cased to "datetime" and returned as "DATETIME".
                if (type.IndexOf("datetime") != -1)
                    return type.Replace("datetime", "DATETIME");
            }

            return type;
        }

        /// <summary>
        /// Builds " alter table T add primary key(a, b); " from the column list and runs it; the
        /// connection must already be open because ExecuteNonQuery does not open it.
        /// </summary>
        public static bool AddPrimaryKeys(DbConnection connection, string table, string[] columns,
            out string errorMessage)
        {
            var result = false;

            switch (_dbEngine)
            {
                case DbEngine.Sql:
                    StripProviderFromSqlConnection(connection as SqlConnection);
                    break;
            }

            // CreateCommand is outside the try, so an exception from it reaches the caller instead
            // of errorMessage.
            var command = CreateCommand(connection);

            var builder = new StringBuilder(string.Format(" alter table {0} add primary key(", table));
            var j = 0;
            // Joins column names with ", "; an empty array gives "primary key()".
            foreach (var column in columns)
            {
                if (j > 0)
                    builder.Append(", ");
                builder.Append(column);
                j++;
            }

            builder.Append("); ");

            command.CommandText = builder.ToString();

            // Stays empty on success; on failure it holds the exception message and false is
            // returned.
            errorMessage = string.Empty;
            try
            {
                ExecuteNonQuery(command);
                result = true;
            }
            catch (Exception x)
            {
                errorMessage = x.Message;
            }

            return result;
        }

        /// <summary>
        /// Uses an empty constraint and allowNull false.
        /// </summary>
        public static bool AddColumn(DbConnection connection, string table, string column, string type,
            string defaultValue, out string errorMessage)
        {
            return AddColumn(connection, table, column, type, defaultValue, string.Empty, out errorMessage);
        }

        public static bool AddColumn(DbConnection connection, string table, string column, string type,
            string defaultValue, string constraint, out string errorMessage)
        {
            // Forwards with allowNull false, so a non-empty default is written into the column
            // definition under Sql syntax.
            return AddColumn(connection, table, column, type, defaultValue, constraint, false, out errorMessage);
        }

        /// <summary>
        /// Adds one column and returns true on success; any exception is caught and returned as
        /// errorMessage together with the SQL text of the failing step.
        /// </summary>
        public static bool AddColumn(DbConnection connection, string table, string column, string type,
            string defaultValue, string constraint, bool allowNull, out string errorMessage)
        {
            DbDataReader reader = null;
            var result = false;
            errorMessage = string.Empty;
            var commandText = string.Empty;

            try
            {
                if (_dbEngine == DbEngine.Sql) StripProviderFromSqlConnection(connection as SqlConnection);
                var command = CreateCommand(connection);

                if (_syntax == SqlSyntax.Sql)
                {
                    type = ProcessType(_syntax, type);
                    // A Default clause is added only when a default exists and nulls are not
                    // allowed; quotes are doubled, so "O'Neil" becomes Default 'O''Neil'.
                    if (string.IsNullOrEmpty(defaultValue) || allowNull)
                        commandText = string.Format(" Alter Table {0} Add {1} {2}", table, column, type);
                    else
                        commandText = string.Format(" Alter Table {0} Add {1} {2} Default '{3}'", table, column, type,
                            defaultValue.Replace("'", "''"));
                }
                else
                {
                    // The Access dialect brackets both names and always adds NOT NULL; the default
                    // is filled in by a separate update below.
                    commandText = string.Format(" Alter Table [{0}] Add [{1}] {2} NOT NULL", table, column, type);
                }

                command.CommandText = commandText;
                try
                {
                    // ExecuteReader is used because it opens a closed connection; the reader is
                    // closed in finally so the connection can take the next command.
                    reader = ExecuteReader(command);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }

                // Access syntax gives every existing row the default value with an update on the
                // same command.
                if (_syntax == SqlSyntax.MsAccess)
                    if (!string.IsNullOrEmpty(defaultValue))
                    {
                        commandText = string.Format(" Update [{0}] Set [{1}] = '{2}';", table, column,
                            defaultValue.Replace("'", "''"));

                        command.CommandText = commandText;
                        try
                        {
                            reader = ExecuteReader(command);
                        }
                        finally
                        {
                            if (reader != null)
                                reader.Close();
                        }
                    }

                result = true;
            }
            catch (Exception x)
            {
                // commandText holds the statement that was being built or run when the failure
                // happened.
                errorMessage = string.Format("Report this error - {0} on {1}", x.Message, commandText);

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Issues "Truncate table" with the given name; the connection must already be open, since
        /// ExecuteNonQuery does not open it.
        /// </summary>
        public static bool TruncateTable(DbConnection connection, string tableName, out string errorMessage)
        {
            var result = false;

            var command = CreateCommand(connection);
            if (_dbEngine == DbEngine.Sql) StripProviderFromSqlConnection(connection as SqlConnection);
            command.CommandText = "Truncate table " + tableName;

            errorMessage = string.Empty;
            try
            {
                ExecuteNonQuery(command);
                result = true;
            }
            catch (Exception x)
            {
                // As in AddPrimaryKeys, failure returns false with the exception message.
                errorMessage = x.Message;
            }

            return result;
        }

        /// <summary>
        ///     Specifies the current database engine.
        /// </summary>
        public enum DbEngine
        {
            /// <summary>
            /// Default engine, and the fallback for any engine string without "SQL" or "Odbc".
            /// </summary>
            OleDb,
            Sql,
            Odbc
        }

        /// <summary>
        ///     Specifies the current database syntax.
        /// </summary>
        public enum SqlSyntax
        {
            /// <summary>
            /// Also the fallback for a syntax string matching neither keyword.
            /// </summary>
            Sql,
            MsAccess
        }
    }
}
