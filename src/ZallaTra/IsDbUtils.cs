/*
 * Static helpers that change or inspect database schema and security over a caller-supplied
 * DbConnection (columns, views, stored procedures, roles, grants), plus string helpers for SQL
 * filters and XML export. Each database method builds SQL by interpolating its arguments, runs it
 * with ExecuteReader, closes any reader in finally, and returns a bool with failure text in
 * errorMessage instead of throwing. The SQL dialect is chosen by IsClickhouse, which inspects the
 * connection string: ClickHouse gets plain statements or an early false, and other servers get
 * T-SQL. ProcessFilter chains SafeSqlLiteral and FixDateFormat to rewrite a filter string.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using PelreBex;

namespace ZallaTra;

public class IsDbUtils
{

    /// <summary>
    /// Appends a column whose type text is passed straight into ALTER TABLE. The early return
    /// inside try still runs the finally block, so the reader is closed on success too.
    /// </summary>
    public static bool AddColumn(DbConnection connection, string table, string column, string type, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string commandText = $@"ALTER TABLE {table} ADD {column} {type}";
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();

            return true;
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed adding {column} column to {table}: {ex.Message}";
            b = false;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Runs an arbitrary script as one command; the reader is only closed, never read, so any
    /// result sets are discarded.
    /// </summary>
    public static bool ExecuteScript(DbConnection connection, string script, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandText = script;
            sdr = cmd.ExecuteReader();
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed executing {script}: {ex.Message}";
            b = false;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Drops a column with ALTER TABLE ... DROP COLUMN; on any exception the method returns false
    /// and errorMessage names the table and column.
    /// </summary>
    public static bool RemoveColumn(DbConnection connection, string table, string column, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string commandText = $@"ALTER TABLE {table} DROP COLUMN {column}";
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed removing {column} column from {table}: {ex.Message}";
            b = false;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Probes for a column by selecting it: success means the query compiled, and no rows are read.
    /// On a missing column the exception is the expected path, so false comes back with
    /// errorMessage filled in.
    /// </summary>
    public static bool ColumnExists(DbConnection connection, string table, string column, ref string errorMessage)
    {
        bool exists = false;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string commandText = $@"SELECT {column} FROM {table}";
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
            exists = true;
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed checking {column} column from {table}: {ex.Message}";
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return exists;
    }
    /// <summary>
    /// Reads every srcField value from connection1 and, for each one, issues an UPDATE on
    /// connection2 that fills tgtField only where it is still NULL and the target row's srcField
    /// equals that value. Returns true when there are no source rows.
    /// </summary>
    public static bool CopyData(DbConnection connection1, string srcTable, string srcField, DbConnection connection2, string tgtTable, string tgtField, out string errorMessage)
    { 
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd1 = connection1.CreateCommand();
            cmd1.CommandText = $@"SELECT {srcField} FROM {srcTable}";
            sdr = cmd1.ExecuteReader();
            // With no rows the loop is skipped and b stays true.
            if (sdr.HasRows)
            {
                int count = 0;
                while (sdr.Read())
                {
                    // A DBNull value turns into an empty string here, so the UPDATE then matches
                    // rows whose srcField is the empty string.
                    string field = sdr[srcField].ToString()!;
                    // Doubling single quotes keeps a value such as O'Neil inside the SQL string
                    // literal as 'O''Neil'.
                    string literal = field.Replace("'", "''");

                    string cmdText = $@"
UPDATE {tgtTable} SET {tgtField} = '{literal}'
WHERE {tgtField} IS NULL AND {srcField} = '{literal}'
";
                    using (DbCommand cmd2 = connection2.CreateCommand())
                    {
                        try
                        {
                            cmd2.CommandText = cmdText;
                            cmd2.ExecuteNonQuery();
                            // count counts statements that succeeded, so the record number in the
                            // error below is the number of rows already updated before the failing
                            // one.
                            count++;
                        }
                        catch (Exception ex)
                        {
                            errorMessage = $"Failed copying data {srcTable}.{srcField} to {tgtTable}.{tgtField} ({ex.Message}), record #{count}, database {connection1.Database}";
                            // Returning from inside the nested try still runs the outer finally,
                            // so the reader and connection2 are closed on this path as well.
                            return false;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed copying data {srcTable}.{srcField} to {tgtTable}.{tgtField} ({ex.Message}), database {connection1.Database}";
            b = false;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
            // connection2 is closed on every exit path, so a caller that wants to keep using it
            // must reopen it.
            if (connection2 != null)
            {
                connection2.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// On ClickHouse a plain DROP VIEW is issued; on other servers the T-SQL OBJECT_ID check with
    /// type 'V' makes a missing view a no-op.
    /// </summary>
    public static bool DropView(DbConnection connection, string view, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string commandText = String.Empty;
            if (IsClickhouse(connection.ConnectionString))
            {
                commandText = $@"DROP VIEW {view}";
            }
            else
            { 
                commandText = $@"
IF OBJECT_ID('{view}', 'V') IS NOT NULL
    DROP VIEW {view}
";
            }
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed dropping view {view}: {ex.Message}";
            // The catch leaves b as true, so callers see success even when the drop failed and
            // must inspect errorMessage to tell the two apart.
            b = true;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Returns false without running anything on ClickHouse. Otherwise drops the procedure from the
    /// dbo schema, bracket-quoting the name.
    /// </summary>
    public static bool DropStoredProcedure(DbConnection connection, string sp, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string commandText = string.Empty;
            if (IsClickhouse(connection.ConnectionString))
            {
                return false;
            }
            commandText = $@"DROP PROCEDURE [dbo].[{sp}]";
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed dropping stored procedure {sp}: {ex.Message}";
            // As in DropView, a failed drop still returns true, with the reason in errorMessage.
            b = true;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Looks the name up in sys.procedures with type 'P'; any matching row sets exists. ClickHouse
    /// connections return false before any query runs.
    /// </summary>
    public static bool StoredProcedureExists(DbConnection connection, string sp, ref string errorMessage)
    {
        bool exists = false;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string commandText = String.Empty;
            if (IsClickhouse(connection.ConnectionString))
            {
                return false;
            }
            // The name is placed inside a quoted literal, so single quotes are doubled to keep it
            // a single string.
            string spLiteral = sp.Replace("'", "''");
            commandText = $@"
SELECT * FROM sys.procedures
WHERE type = 'P' AND name = '{spLiteral}'
";
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
            while (sdr.Read())
            {
                exists = true;
                if(exists)
                {
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed stored procedure {sp}: {ex.Message}";
            // A failed lookup reports true, so callers treat the procedure as present when the
            // check itself fails.
            exists = true;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return exists;
    }
    /// <summary>
    /// Case-sensitive substring test on the connection string; any string containing either marker
    /// counts as ClickHouse.
    /// </summary>
    static bool IsClickhouse(string connectionString)
    {
        if (connectionString.IndexOf("ClickHouse") != -1
        || connectionString.IndexOf("ClickRefresh") != -1
        )
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Creates a view from caller-supplied SELECT text. The schema prefix is applied only on
    /// non-ClickHouse servers and only when schema is non-empty.
    /// </summary>
    public static bool AddView(DbConnection connection, string schema, string viewName, string viewSql, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            string commandText = string.Empty;
            if (IsClickhouse(connection.ConnectionString))
            { 
                commandText = $@"CREATE VIEW {viewName} AS {viewSql}";
            }
            else
            {
                if(String.IsNullOrEmpty(schema))
                {
                    commandText = $@"CREATE VIEW {viewName} AS {viewSql}";
                }
                else
                { 
                    commandText = $@"CREATE VIEW {schema}.{viewName} AS {viewSql}";
                }
            }
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed adding view {viewName} {viewSql}: {ex.Message}";
            b = false;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Runs spSql as given, so it must already be a complete CREATE or ALTER PROCEDURE statement,
    /// then grants EXECUTE on spName to spRole. The schema parameter is not used when building the
    /// command.
    /// </summary>
    public static bool AddOrUpdateStoredProcedure(DbConnection connection, string schema, string spName, string spSql, string spRole, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            DbCommand cmd = connection.CreateCommand();
            if (IsClickhouse(connection.ConnectionString))
            { 
                return false;
            }
            cmd.CommandText = spSql;
            sdr = cmd.ExecuteReader();
            // The grant's bool result is ignored, but GrantPermission resets and may fill
            // errorMessage, so a true return can still carry a grant failure message.
            GrantPermission(connection, spName, spRole, ref errorMessage);
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed updating stored procedure {spName}: {ex.Message}";
            b = false;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Issues GRANT EXECUTE on the named object to the role. On non-Windows platforms it returns
    /// false at once with errorMessage left empty.
    /// </summary>
    public static bool GrantPermission(DbConnection connection, string sqlObject, string spRole, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return false;
            }
            DbCommand cmd = connection.CreateCommand();
            // Parsing the connection string with SqlConnectionStringBuilder throws on keys it does
            // not recognize, and that exception is caught below as a failure.
            string owner = new System.Data.SqlClient.SqlConnectionStringBuilder(connection.ConnectionString).UserID;
            string commandText = $@"GRANT EXECUTE ON {sqlObject} TO {spRole}";
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed granting execution permission to {sqlObject} for {spRole}: {ex.Message}";
            b = false;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Creates a database role. Failures that mean the role already exists are turned into an
    /// informational message with a true return, so the call can be repeated.
    /// </summary>
    public static bool CreateRole(DbConnection connection, string roleName, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return false;
            }
            DbCommand cmd = connection.CreateCommand();
            string owner = new System.Data.SqlClient.SqlConnectionStringBuilder(connection.ConnectionString).UserID;
            string commandText = $@"CREATE ROLE {roleName}";
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
        }
        catch (Exception ex)
        {
            // The two cases below are treated as "already exists", per their messages; any other
            // error makes the method return false.
            int errorNumber = ex.HResult;
            switch (errorNumber)
            {
                case -2147217900:
                    errorMessage = $"Role named {roleName} already exists, skipping creation step.";
                    break;
                // This case applies only when the exception is a SqlClient SqlException whose
                // Number matches; any other exception with the same HResult falls through to
                // default.
                case -2146232060 when (ex as System.Data.SqlClient.SqlException)?.Number == 15023:
                    errorMessage = $"The role or group name {roleName} already exists in the security database.";
                    break;
                default:
                    errorMessage = $"Failed creating role {roleName}: {ex.Message}";
                    b = false;
                    break;
            }
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    public static bool AddRoleToCurrentUser(DbConnection connection, string roleName, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return false;
            }
            DbCommand cmd = connection.CreateCommand();
            string owner = new System.Data.SqlClient.SqlConnectionStringBuilder(connection.ConnectionString).UserID;
            // If the User ID has no backslash, indexing [1] throws, and the catch reports it as a
            // failure to add the current user.
            string member = (owner.Split('\\')[1]);
            string commandText = $@"ALTER ROLE {roleName} ADD MEMBER {member}";
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed adding current user to role {roleName}: {ex.Message}";
            b = false;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Same as AddRoleToCurrentUser, but the member name is supplied by the caller and inserted
    /// into ALTER ROLE unchanged.
    /// </summary>
    public static bool AddRoleToUser(DbConnection connection, string user, string roleName, ref string errorMessage)
    {
        bool b = true;
        errorMessage = string.Empty;
        DbDataReader sdr = null;
        try
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return false;
            }
            DbCommand cmd = connection.CreateCommand();
            string owner = new System.Data.SqlClient.SqlConnectionStringBuilder(connection.ConnectionString).UserID;
            string commandText = $@"ALTER ROLE {roleName} ADD MEMBER {user}";
            cmd.CommandText = commandText;
            sdr = cmd.ExecuteReader();
        }
        catch (Exception ex)
        {
            errorMessage = $"Failed adding {user} to role {roleName}: {ex.Message}";
            b = false;
        }
        finally
        {
            if (sdr != null)
            {
                sdr.Close();
            }
        }
        return b;
    }
    /// <summary>
    /// Serializes a DataTable as XML with each row as one element named elementName and each column
    /// as an attribute, wrapped in a root element named dsName. A null table or empty dsName yields
    /// an empty string.
    /// </summary>
    public static string ConvertDataTableToXML(DataTable dtBuildSQL, string dsName, string elementName)
    {
        if (dtBuildSQL == null || string.IsNullOrEmpty(dsName))
        {
            return string.Empty;
        }
        DataSet ds = new DataSet(dsName);
        StringBuilder buf = new StringBuilder();
        StringWriter sw = new StringWriter(buf);
        // Merging copies the table into the new DataSet, so renaming it and remapping its columns
        // below leave the caller's table as it was.
        ds.Merge(dtBuildSQL, true, MissingSchemaAction.AddWithKey);
        ds.Tables[0].TableName = elementName;

        foreach (DataColumn column in ds.Tables[0].Columns)
        {
            column.ColumnMapping = MappingType.Attribute;
        }

        // IgnoreSchema writes only the data, with no inline XSD, so the output is just the root
        // element and its row elements.
        ds.WriteXml(sw, XmlWriteMode.IgnoreSchema);
        return buf.ToString();
    }
    /// <summary>
    /// Cuts the text just after the first semicolon that lies outside single quotes, keeping the
    /// semicolon. For example, "a=1; b" becomes "a=1;", while "a='x;y'" is returned whole.
    /// </summary>
    public static string SafeSqlLiteral(string fieldValue)
    {
        try
        {
            int quoteCounter = 0;
            int length = 0;
            int i;
            for (i = 0; i < fieldValue.Length; i++)
            {
                char currentChar = fieldValue[i];
                length++;
                // Quote tracking is a simple toggle: each single quote flips in-literal state, so
                // a doubled '' flips it twice and ends where it started.
                if (currentChar == '\'')
                {
                    if (quoteCounter == 0)
                        quoteCounter++;
                    else
                        quoteCounter--;
                }
                if (currentChar == ';')
                {
                    if (quoteCounter != 0)
                        continue;
                    // length counts characters up to and including this one, so the semicolon
                    // stays in the result.
                    return fieldValue.Substring(0, length);
                }
            }
        }
        catch {};
        return fieldValue;
    }
    /// <summary>
    /// Optionally truncates the filter with SafeSqlLiteral, then optionally rewrites quoted date
    /// values that follow one of the listed keywords into the yyyy/MM/dd HH:mm:ss form. Null or
    /// empty filters are returned as they are.
    /// </summary>
    public static string ProcessFilter(string filter, bool safeLiteral, bool fixDateFormat, out string errorMessage)
    {
        errorMessage = string.Empty;
        if (string.IsNullOrEmpty(filter))
        {
            return filter;
        }
        string filter1 = safeLiteral ? SafeSqlLiteral(filter) : filter;

        if (fixDateFormat)
        {
            try
            {
                string[] parameters = { "ProductVersion", "ProcessVersion", "SubmitDate", "RecordModifiedDate", "UpdateDate", "OrderDate", "AccountingPeriod", "SubscriptionDate", "DAY", "YEAR", "QUARTER", "MONTH", "HOUR", "WEEK" };
                // Splitting on the keywords leaves the text between them; only a segment whose
                // trimmed text starts with a quote is treated as a date candidate.
                string[] casparameters = filter1.Split(parameters, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < casparameters.Length; i++)
                {
                    string casparameter = casparameters[i].Trim();
                    if (casparameter.StartsWith("'"))
                    {
                        // All quotes in the segment are removed, so anything after the closing
                        // quote stays in the candidate and usually makes the parse fail.
                        string newDate = casparameter.Replace("'", "");
                        if (!string.IsNullOrEmpty(newDate))
                        {
                            if (char.IsDigit(newDate[0]))
                            {
                                string replacement = string.Empty;
                                if (FixDateFormat(newDate, ref replacement))
                                {
                                    // Replace rewrites every occurrence of the candidate text in
                                    // the whole filter, not only the occurrence in this segment.
                                    filter1 = filter1.Replace(newDate, replacement);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the partly rewritten filter1 is still returned, alongside the
                // message.
                errorMessage = $"Failed processing{filter}: {ex.Message}";
            }
        }
        return filter1;
    }
    /// <summary>
    /// Returns false when the date already parses as yyyy/MM/dd HH:mm:ss, leaving newDate
    /// untouched. Otherwise it tries dots as time separators (HH.mm.ss to HH:mm:ss), then also
    /// dashes as date separators, returning true at the first form that parses.
    /// </summary>
    public static bool FixDateFormat(string date, ref string newDate)
    {
        bool result;
        string stringFormat = @"yyyy/MM/dd HH:mm:ss";
        try
        {
            // In a custom format, "/" and ":" match the current culture's date and time
            // separators, so the result depends on the thread culture.
            DateTime newDateTime = DateTime.ParseExact(date, stringFormat, System.Globalization.CultureInfo.CurrentCulture);
            return false;
        }
        catch
        {
        }
        newDate = date.Replace('.', ':');
        try
        {
            DateTime newDateTime = DateTime.ParseExact(newDate, stringFormat, System.Globalization.CultureInfo.CurrentCulture);
            return true;
        }
        catch
        {
        }
        // This step keeps the dot-to-colon change, so a value such as yyyy-MM-dd HH.mm.ss is
        // converted in both parts.
        newDate = newDate.Replace('-', '/');
        try
        {
            DateTime newDateTime = DateTime.ParseExact(newDate, stringFormat, System.Globalization.CultureInfo.CurrentCulture);
            result = true;
        }
        catch
        {
            // On this final failure newDate still holds the converted text, but the false return
            // tells ProcessFilter not to use it.
            result = false;
        }
        return result;
    }
    /// <summary>
    /// Same platform test that GrantPermission, CreateRole and the role-member methods use to
    /// return early.
    /// </summary>
    public static bool IsWindows()
    {
        return RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
    }
}
