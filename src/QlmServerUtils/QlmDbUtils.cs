/*
 * Runs database work for the license server: ad-hoc queries and stored procedures on a connection
 * the caller supplies, typed table-adapter reads and writes that use the context's connection
 * string, and event-log inserts through LogEvent, which filters by the static loggingLevel bit
 * mask and swallows its own failures. Product rows are loaded into a QlmProductMgr while holding
 * its ProductsLock. Each FindProduct call loads them into a fresh manager, while the feature-name
 * methods fill the shared QlmApp.productMgr on first use. Release limits combine license values,
 * where -2 means unset, with server options, and then count recent releases in the key history.
 * Many methods log a failure and return a sentinel such as false, -1, -2 or null, while GetDataSet
 * and ExecuteStoredProcedure log and rethrow. The remaining helpers merge, check, clean and
 * serialize DataTables.
 */
using QlmLicenseLib;
using QlmSvcLib;
using QlmSvcLib.CustomersDsTableAdapters;
using QlmSvcLib.EventLogDsTableAdapters;
using QlmSvcLib.IllegalComputersDsTableAdapters;
using QlmSvcLib.LicenseInfoDsTableAdapters;
using QlmSvcLib.LicenseKeysHistoryDsTableAdapters;
using QlmSvcLib.ProductsDsTableAdapters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

#nullable disable warnings

namespace QlmServerUtils
{
    public partial class QlmDbUtils
    {
        private const string ClassName = "QlmDbUtils";

        /// <summary>
        /// Bit mask passed as currentLoggingLevel by every LogEvent call in this class; an event is
        /// written only when all bits of its QlmEventType value are set here. With the default 3,
        /// event types whose numeric value is 1, 2 or 3 pass and a value of 4 is dropped. The field
        /// is static and mutable, so a change affects all callers and threads at once.
        /// </summary>
        public static int loggingLevel = 3;

        /// <summary>
        /// Returned by FindUserByEmail when no customer row matches or the lookup fails;
        /// BuildWhereClause then puts this -2 into the filter as the user ID.
        /// </summary>
        public const int CUSTOMER_NOT_FOUND = -2;
        /// <summary>
        /// Returned by FindUserIDByEmail on no match or error, and used as the starting user ID in
        /// ResolveIllegalComputer, so -1 there means no customer was found for the keys.
        /// </summary>
        public const int CUSTOMER_NONE = -1;

        /// <summary>
        /// Per-engine pieces of SQL text. Each field starts from a string-table default;
        /// InitializeSqlSettings overwrites dbEngine, sqlDateQuote and sqlWildCard and leaves the
        /// three format fields at their defaults.
        /// </summary>
        public class SqlSettings
        {
            public string sqlDateQuote = StringTable.GetString2(162573);
            public string sqlDateFieldFormat = StringTable.GetString2(162562);
            public string dbEngine = StringTable.GetString2(162028);
            public string sqlDateTimeFormat = StringTable.GetString2(162016);
            public string sqlDateValueFormat = StringTable.GetString2(161941);
            public string sqlWildCard = StringTable.GetString2(161869);
        }

        /// <summary>
        /// Records a computer in the illegal-computers table through its typed adapter, using the
        /// context's connection string. Returns true when the insert reports at least one row. On
        /// any exception it returns false after logging event 15 with the keys, name, version,
        /// address and reason.
        /// </summary>
        public static bool InsertIllegalComputer(QlmServerHelper.QlmContext qlmContext, int userID, string activationKey, string computerKey, string computerID, string computerName, DateTime lastAccessedDate, string qlmVersion, string ipAddress, string reason, EComputerType computerType, string clientVersion)
        {
            bool bRetVal = false;

            try
            {
                IllegalComputersTableAdapter illegalComputersTableAdapter = new IllegalComputersTableAdapter();
                illegalComputersTableAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                // The stored access time is DateTime.Now at the moment of insert; the
                // lastAccessedDate argument appears only in the error text below. computerType is
                // stored as its integer enum value.
                int rowsAdded = illegalComputersTableAdapter.Insert(userID,
                                                                    activationKey,
                                                                    computerKey,
                                                                    computerID,
                                                                    computerName,
                                                                    DateTime.Now,
                                                                    qlmVersion,
                                                                    ipAddress,
                                                                    reason,
                                                                    (int)computerType,
                                                                    clientVersion);
                bRetVal = (rowsAdded > 0);
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString2(196338);
                string dsInsertRow = string.Format(message, activationKey, computerKey, computerName, lastAccessedDate, qlmVersion, ipAddress, reason, ex.Message);

                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(196141), QlmDbUtils.loggingLevel, 15, QlmEventType.Error, StringTable.GetString2(195040), string.Empty, dsInsertRow);
            }
            return bRetVal;
        }

        /// <summary>
        /// Deletes the illegal-computer row with this id and returns the adapter's affected-row
        /// count. That count is 0 when no row has the id, and -1 when the delete throws, in which
        /// case the failure is logged as event 15.
        /// </summary>
        public static int DeletetIllegalComputer(QlmServerHelper.QlmContext qlmContext, long id)
        {
            int nRowsAffected = -1;
            try
            {
                IllegalComputersTableAdapter illegalComputersTableAdapter = new IllegalComputersTableAdapter();
                illegalComputersTableAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                nRowsAffected = illegalComputersTableAdapter.Delete(id);
            }
            catch (Exception ex)
            {
                string message = string.Format(StringTable.GetString2(194962), id, ex.Message);

                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(194903), QlmDbUtils.loggingLevel, 15, QlmEventType.Error, StringTable.GetString2(194882), string.Empty, message);
            }
            return nRowsAffected;
        }

        /// <summary>
        /// Marks illegal-computer entries as resolved for the customer tied to the keys.
        /// GetRegisteredComputers first supplies the user ID. If it returns false, because both
        /// keys are empty or a lookup threw, nothing is updated and -1 comes back. Any exception
        /// here is discarded without logging and also yields -1.
        /// </summary>
        public static int ResolveIllegalComputer(QlmServerHelper.QlmContext qlmContext, DbConnection qlmConn, string activationKey, string computerKey)
        {
            int nRowsAffected = -1;
            try
            {
                DataSet ds = null;
                // Stays -1 when no customer row is found, and the update below then runs with -1
                // as the user ID.
                int userID = QlmDbUtils.CUSTOMER_NONE;
                // activationKey goes by ref, so when only computerKey was given the lookup may
                // fill it in; that change stays local to this method.
                if (QlmDbUtils.GetRegisteredComputers(qlmContext, qlmConn, ref activationKey, computerKey, ref ds, ref userID))
                {
                    IllegalComputersTableAdapter illegalComputersTableAdapter = new IllegalComputersTableAdapter();
                    illegalComputersTableAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                    // Returns the count the adapter's ResolveIllegalComputer query reports for
                    // this user and computer key.
                    nRowsAffected = illegalComputersTableAdapter.ResolveIllegalComputer(userID, computerKey);
                }
            }
            catch (Exception)
            {
            }

            return nRowsAffected;
        }

        /// <summary>
        /// Looks up registered-computer rows for an activation key, or for a computer key when no
        /// activation key is given. The rows come back in ds and the owning customer's ID in
        /// userID. Up to three sources, named by string-table entries, are tried in turn with the
        /// same filter. Returns false when both keys are empty or an exception occurs, and true
        /// otherwise even if nothing was found. In that case ds holds the last, row-less result and
        /// userID keeps the caller's value.
        /// </summary>
        public static bool GetRegisteredComputers(QlmServerHelper.QlmContext qlmContext, DbConnection qlmConn, ref string activationKey, string computerKey, ref DataSet ds, ref int userID)
        {
            string dsCommandText = null;
            bool bReturn = false;
            string whereClause;
            try
            {
                whereClause = string.Empty;

                // With neither key there is nothing to filter on; ds and userID are left
                // untouched.
                if (string.IsNullOrEmpty(activationKey) && string.IsNullOrEmpty(computerKey))
                    return false;

                // The activation key takes priority: computerKey enters the filter only when
                // activationKey is empty, so the two are never combined.
                if (!string.IsNullOrEmpty(activationKey))
                {
                    if (whereClause.Length > 0)
                        whereClause += StringTable.GetString2(194856);

                    // Single quotes are doubled before the key is spliced into the SQL text, so a
                    // key ab'c is written as ab''c.
                    whereClause += string.Format(StringTable.GetString2(194862), activationKey.Replace("'", "''"));
                }
                else if (!string.IsNullOrEmpty(computerKey))
                {
                    if (whereClause.Length > 0)
                        whereClause += StringTable.GetString2(194856);

                    whereClause += string.Format(StringTable.GetString2(194836), computerKey.Replace("'", "''"));
                }
                // The prefix string is prepended after the condition is built, and the result is
                // handed to GetDataSet as its filter.
                whereClause = StringTable.GetString2(194258) + whereClause;

                dsCommandText = StringTable.GetString2(194250);
                // GetDataSet rethrows on failure, which the outer catch turns into a false return.
                ds = QlmDbUtils.GetDataSet(qlmContext, qlmConn, dsCommandText, whereClause);

                // When the first source has no rows, the second is tried and, failing that, the
                // third; ds ends up holding whichever query ran last.
                if (!QlmDbUtils.DataSetHasRows(ds))
                {
                    dsCommandText = StringTable.GetString2(194232);
                    ds = QlmDbUtils.GetDataSet(qlmContext, qlmConn, dsCommandText, whereClause);

                    if (QlmDbUtils.DataSetHasRows(ds))
                    {
                        try
                        {
                            // The user ID column must hold a boxed Int32; any other type or a
                            // DBNull throws, and the empty catch leaves userID unchanged.
                            userID = (int)ds.Tables[0].Rows[0][StringTable.GetString2(194210)];
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        dsCommandText = StringTable.GetString2(193544);
                        ds = QlmDbUtils.GetDataSet(qlmContext, qlmConn, dsCommandText, whereClause);

                        if (QlmDbUtils.DataSetHasRows(ds))
                        {
                            try
                            {
                                userID = (int)ds.Tables[0].Rows[0][StringTable.GetString2(194210)];
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else
                {
                    // The first source found rows, so ds keeps them, and the second source is
                    // queried separately only to read the user ID from its first row.
                    DataSet userDs = QlmDbUtils.GetDataSet(qlmContext, qlmConn, StringTable.GetString2(194232), whereClause);

                    if (QlmDbUtils.DataSetHasRows(userDs))
                    {
                        try
                        {
                            userID = (int)userDs.Tables[0].Rows[0][StringTable.GetString2(194210)];
                        }
                        catch
                        {
                        }
                    }
                }

                // When the search used only the computer key, the activation key is read from the
                // first row of ds and the whole lookup repeats by that key. The repeat takes the
                // activationKey branch, so it does not recurse again. Its ds and userID replace
                // the ones found here, and the caller's activationKey receives the key.
                if (string.IsNullOrEmpty(activationKey))
                {
                    if (QlmDbUtils.DataSetHasRows(ds))
                    {
                        try
                        {
                            activationKey = ds.Tables[0].Rows[0][StringTable.GetString2(193858)].ToString();
                            if (!string.IsNullOrEmpty(activationKey))
                            {
                                QlmDbUtils.GetRegisteredComputers(qlmContext, qlmConn, ref activationKey, computerKey, ref ds, ref userID);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Reached once all queries ran without an exception, whether or not any rows were
                // found.
                bReturn = true;
            }
            catch (Exception ex)
            {
                // The failure is only traced, not written to the event log.
                Trace.WriteLine(ex.Message);
            }
            return bReturn;
        }

        /// <summary>
        /// Convenience overload with no row limit and no distinct projection.
        /// </summary>
        public static DataSet GetDataSet(QlmServerHelper.QlmContext qlmContext, DbConnection qlmConn, string table, string filter)
        {
            return QlmDbUtils.GetDataSet(qlmContext, qlmConn, table, filter, -1, string.Empty, string.Empty);
        }

        /// <summary>
        /// Builds a query from string-table formats, runs it on qlmConn through a data adapter from
        /// ZallaTra.ZallaTraFactory and returns the filled DataSet. A maxRecords of -1 means no row
        /// limit. The distinct formats are used only when both distinctFieldValue and uniqueIDField
        /// are non-empty. Errors are logged and rethrown, so callers must catch.
        /// </summary>
        public static DataSet GetDataSet(QlmServerHelper.QlmContext qlmContext, DbConnection qlmConn, string table, string filter, int maxRecords, string distinctFieldValue, string uniqueIDField)
        {
            string commandText = string.Empty;
            DataSet ds = null;
            try
            {
                // The command is created from the caller's connection, so the query runs there
                // rather than on the context's connection string.
                DbCommand command = qlmConn.CreateCommand();

                if (string.IsNullOrEmpty(distinctFieldValue) || string.IsNullOrEmpty(uniqueIDField))
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        // The limited format is skipped when no limit is requested, or when the
                        // upper-cased filter contains both marker strings. In the second case the
                        // filter is used unchanged and maxRecords is ignored.
                        if (maxRecords == -1 ||
                            (filter.ToUpperInvariant().Contains(StringTable.GetString2(193426)) && filter.ToUpperInvariant().Contains(StringTable.GetString2(192710))))
                            commandText = string.Format(StringTable.GetString2(193452), table, filter);
                        else
                            commandText = string.Format(StringTable.GetString2(192598), maxRecords, table, filter);
                    }
                    else
                    {
                        // Without a filter, only the table name goes into the format, plus the
                        // limit when one is given.
                        if (maxRecords == -1)
                            commandText = string.Format(StringTable.GetString2(192564), table);
                        else
                            commandText = string.Format(StringTable.GetString2(192520), maxRecords, table);
                    }
                }
                else
                {
                    // Distinct path: the format receives table, uniqueIDField, filter and
                    // distinctFieldValue, with maxRecords appended last only when a limit is set.
                    if (!string.IsNullOrEmpty(filter))
                    {
                        if (maxRecords == -1)
                            commandText = string.Format(StringTable.GetString2(193010), table, uniqueIDField, filter, distinctFieldValue);
                        else
                            commandText = string.Format(StringTable.GetString2(192941), table, uniqueIDField, filter, distinctFieldValue, maxRecords);
                    }
                    else
                    {
                        if (maxRecords == -1)
                            commandText = string.Format(StringTable.GetString2(192848), table, uniqueIDField, distinctFieldValue);
                        else
                            commandText = string.Format(StringTable.GetString2(134884), table, uniqueIDField, distinctFieldValue, maxRecords);
                    }
                }

                // The full command text is logged at verbose level as event 20 before it runs.
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(134803), QlmDbUtils.loggingLevel, 20, QlmEventType.Verbose, StringTable.GetString2(134798), string.Empty, commandText);

                command.CommandText = commandText;
                DbDataAdapter adapter = ZallaTra.ZallaTraFactory.CreateDataAdapter();

                // DbDataAdapter.Fill opens the connection when it is closed and restores its prior
                // state afterwards, so callers may pass an open or a closed connection.
                adapter.SelectCommand = command;
                ds = new DataSet();
                try
                {
                    adapter.Fill(ds);

                    // Only the first table's row count is logged, as event 70; a result with no
                    // tables logs event 75 instead.
                    if (ds.Tables.Count > 0)
                    {
                        int rowCount = ds.Tables[0].Rows.Count;
                        string result = string.Format(StringTable.GetString2(134777), rowCount, command.CommandText);
                        QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(134803), QlmDbUtils.loggingLevel, 70, QlmEventType.Information, StringTable.GetString2(134798), string.Empty, result);
                    }
                    else
                    {
                        string result = string.Format(StringTable.GetString2(135049));
                        QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(134803), QlmDbUtils.loggingLevel, 75, QlmEventType.Information, StringTable.GetString2(134798), string.Empty, result);
                    }
                }
                catch (Exception ex)
                {
                    // A failed Fill is logged here as event 25 and rethrown, and the outer catch
                    // logs it again as event 30, so one failure yields two event rows.
                    string message = string.Format("Error executing {0}: {1}", commandText, ex.Message);
                    QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(134803), QlmDbUtils.loggingLevel, 25, QlmEventType.Error, StringTable.GetString2(134798), string.Empty, message);
                    throw;
                }
            }
            catch (Exception ex)
            {
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(134803), QlmDbUtils.loggingLevel, 30, QlmEventType.Error, StringTable.GetString2(134798), string.Empty, ex.Message);
                throw;
            }
            return ds;
        }

        /// <summary>
        /// Runs a stored procedure on qlmConn, building one typed parameter per QlmField, and
        /// returns the filled DataSet. Logging mirrors GetDataSet: row count as event 70, no tables
        /// as event 75, and failures logged and then rethrown.
        /// </summary>
        public static DataSet ExecuteStoredProcedure(QlmServerHelper.QlmContext qlmContext, DbConnection qlmConn, string storedProcedureName, List<QlmField> args)
        {
            DataSet ds = null;

            try
            {
                DbCommand command = qlmConn.CreateCommand();

                command.CommandText = storedProcedureName;
                command.CommandType = CommandType.StoredProcedure;

                // A null list runs the procedure with no parameters.
                if (args != null)
                {
                    foreach (QlmField qf in args)
                    {
                        DbParameter param = command.CreateParameter();
                        string name = qf.Name;
                        // Names lacking the parameter prefix get it added, so a name given with or
                        // without the prefix ends up the same; a null or empty name is passed as
                        // is.
                        if (!string.IsNullOrEmpty(name))
                        {
                            if (!name.StartsWith(StringTable.GetString2(134415)))
                                name = StringTable.GetString2(134415) + name;
                        }

                        param.ParameterName = name;

                        string type = qf.Type;
                        // Type names are matched with case-sensitive equality, and any type that
                        // matches no branch, null included, falls through to the string branch.
                        // The Convert calls throw on values they cannot parse, which aborts the
                        // whole call through the outer catch.
                        if (type == StringTable.GetString2(133875))
                        {
                            param.DbType = DbType.Int32;
                            param.Value = Convert.ToInt32(qf.Value);
                        }
                        else if (type == StringTable.GetString2(133879) || type == StringTable.GetString2(133855))
                        {
                            param.DbType = DbType.Int64;
                            param.Value = Convert.ToInt64(qf.Value);
                        }
                        else if (type == StringTable.GetString2(133830) || type == StringTable.GetString2(133808))
                        {
                            param.DbType = DbType.Boolean;
                            param.Value = Convert.ToBoolean(qf.Value);
                        }
                        else if (type == StringTable.GetString2(133792) || type == StringTable.GetString2(133819))
                        {
                            param.DbType = DbType.DateTime;
                            param.Value = Convert.ToDateTime(qf.Value);
                        }
                        else if (type == StringTable.GetString2(133800))
                        {
                            param.DbType = DbType.Decimal;
                            param.Value = Convert.ToDecimal(qf.Value);
                        }
                        else
                        {
                            // A null string value is sent as DBNull.Value so the provider passes
                            // SQL NULL.
                            param.DbType = DbType.String;
                            param.Value = (object)qf.Value ?? DBNull.Value;
                        }

                        command.Parameters.Add(param);
                    }
                }

                DbDataAdapter adapter = ZallaTra.ZallaTraFactory.CreateDataAdapter();
                adapter.SelectCommand = command;
                ds = new DataSet();
                try
                {
                    adapter.Fill(ds);

                    if (ds.Tables.Count > 0)
                    {
                        int rowCount = ds.Tables[0].Rows.Count;
                        string strCommand = string.Format(StringTable.GetString2(133772), rowCount, command.CommandText);
                        QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(133661), QlmDbUtils.loggingLevel, 70, QlmEventType.Information, StringTable.GetString2(139066), string.Empty, strCommand);
                    }
                    else
                    {
                        string strCommand = string.Format(StringTable.GetString2(137629));
                        QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(133661), QlmDbUtils.loggingLevel, 75, QlmEventType.Information, StringTable.GetString2(139066), string.Empty, strCommand);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged under the procedure name as event 25 and rethrown; the
                    // outer catch logs event 30 and rethrows again.
                    string message = string.Format("Error executing {0}: {1}", storedProcedureName, ex.Message);
                    QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(133661), QlmDbUtils.loggingLevel, 25, QlmEventType.Error, StringTable.GetString2(139066), string.Empty, message);
                    throw;
                }
            }
            catch (Exception ex)
            {
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(133661), QlmDbUtils.loggingLevel, 30, QlmEventType.Error, StringTable.GetString2(139066), string.Empty, string.Concat(StringTable.GetString2(136956), storedProcedureName, StringTable.GetString2(136820), ex.Message));
                throw;
            }
            return ds;
        }

#pragma warning disable CA1822
        public void GetLicenseInfo(string filter)
        {
        }
#pragma warning restore CA1822

        /// <summary>
        /// Turns a Hashtable of column/value pairs into a filter for tableName. Each non-null entry
        /// becomes one formatted condition, and the conditions are joined by a separator. When no
        /// entry remains, a table-only fallback format is used. Hashtable enumeration order is
        /// unspecified, so the order of the conditions can vary between runs.
        /// </summary>
        public string BuildWhereClause(QlmServerHelper.QlmContext qlmContext, Hashtable conditions, string tableName)
        {
            QlmSvcLib.CustomersDs.CustomersRow userRow = null;
            int userID;
            string whereClause = string.Empty;
            try
            {
                var arlLines = new ArrayList(10);
                string key = string.Empty;
                string value = string.Empty;

                foreach (DictionaryEntry de in conditions)
                {
                    key = de.Key.ToString();
                    // Entries whose value is null are skipped and add no condition.
                    if (de.Value != null)
                    {
                        value = de.Value.ToString();

                        // For these two keys, compared case-insensitively, a fixed substring is
                        // removed from the value and the rest is trimmed.
                        if (string.Compare(key, StringTable.GetString2(136457), true) == 0 ||
                            string.Compare(key, StringTable.GetString2(135916), true) == 0)
                        {
                            value = value.Replace(StringTable.GetString2(135251), "");
                            value = value.Trim();
                        }
                        else if (string.Compare(key, StringTable.GetString2(135253), true) == 0)
                        {
                            // For this key the value is treated as an email and replaced by the
                            // matching customer's user ID, or -2 when none is found. The key is
                            // renamed to one of two column names depending on tableName.
                            try
                            {
                                string errorMessage = string.Empty;
                                userRow = null;
                                userID = QlmDbUtils.FindUserByEmail(qlmContext, value, ref userRow, ref errorMessage);
                                value = userID.ToString();

                                // Two table names, compared case-insensitively, take the first
                                // column name; every other table takes the second.
                                if (string.Compare(tableName, StringTable.GetString2(135243), true) == 0 ||
                                    string.Compare(tableName, StringTable.GetString2(135239), true) == 0)
                                {
                                    key = StringTable.GetString2(135210);
                                }
                                else
                                {
                                    key = StringTable.GetString2(135201);
                                }
                            }
                            catch (Exception ex)
                            {
                                // If the lookup throws, the condition is still added with whatever
                                // key and value were set before the failure.
                                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(135196), QlmDbUtils.loggingLevel, 980, QlmEventType.Error, StringTable.GetString2(135191), string.Empty, ex.Message);
                            }
                        }

                        // Each condition is formatted from the table name, key and value in that
                        // order.
                        arlLines.Add(string.Format(StringTable.GetString2(135673), tableName, key, value));
                    }
                }

                // The separator goes only between conditions, never after the last: three entries
                // give c1 sep c2 sep c3.
                for (int i = 0; i < arlLines.Count; i++)
                {
                    whereClause += (string)arlLines[i];
                    if (i < arlLines.Count - 1)
                        whereClause += StringTable.GetString2(135671);
                }

                if (arlLines.Count == 0)
                    whereClause = string.Format(StringTable.GetString2(135513), tableName);
            }
            catch (Exception ex)
            {
                // An exception raised while collecting conditions is logged as event 5 and leaves
                // whereClause empty, since the clause is assembled only after that loop.
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(135196), QlmDbUtils.loggingLevel, 5, QlmEventType.Error, StringTable.GetString2(142874), string.Empty, ex.Message);
            }

            return whereClause;
        }

        /// <summary>
        /// Finds the customer whose email matches, returns its UserID and puts the first matching
        /// row in userRow. Returns CUSTOMER_NOT_FOUND (-2) when nothing matches or the query fails.
        /// On no match userRow keeps the caller's value, and errorMessage is set only on failure.
        /// </summary>
        public static int FindUserByEmail(QlmServerHelper.QlmContext qlmContext, string email, ref QlmSvcLib.CustomersDs.CustomersRow userRow, ref string errorMessage)
        {
            int userID = CUSTOMER_NOT_FOUND;
            try
            {
                char[] charToRemove = new char[] { '\'' };
                email = email.Trim();
                // After trimming, all single quotes are removed rather than escaped: " a'b "
                // becomes "ab".
                email = string.Join(string.Empty, email.Split(charToRemove));

                CustomersTableAdapter customersTableAdapter = new CustomersTableAdapter();
                customersTableAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                // With several matches, only the first returned row is used.
                QlmSvcLib.CustomersDs.CustomersDataTable customers = customersTableAdapter.GetDataByEmail(email);
                if (customers != null && customers.Rows.Count > 0)
                {
                    userRow = (QlmSvcLib.CustomersDs.CustomersRow)customers.Rows[0];
                    userID = userRow.UserID;
                }
            }
            catch (Exception ex)
            {
                // A null email reaches here through the Trim call and is reported with the
                // exception text as event 1055.
                errorMessage = string.Format(StringTable.GetString2(141437), email, ex.Message);
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(140680), QlmDbUtils.loggingLevel, 1055, QlmEventType.Error, StringTable.GetString2(140204), string.Empty, errorMessage);
                userID = CUSTOMER_NOT_FOUND;
            }
            return userID;
        }

        /// <summary>
        /// Runs a string-table query with the email spliced in, single quotes doubled, and returns
        /// the fieldName column of the first row as an int. The connection must already be open,
        /// since ExecuteReader does not open it. Returns CUSTOMER_NONE (-1) when no row is read or
        /// anything fails, a different sentinel from FindUserByEmail.
        /// </summary>
        public static int FindUserIDByEmail(QlmServerHelper.QlmContext qlmContext, DbConnection qlmConn, string fieldName, string email, ref string errorMessage)
        {
            int userID = CUSTOMER_NONE;
            try
            {
                DbCommand iSqlCommand = qlmConn.CreateCommand();
                // A null email becomes null through the ?. operator, and string.Format writes it
                // as an empty string.
                string sqlQuery = string.Format(StringTable.GetString2(140117), email?.Replace("'", "''"));
                iSqlCommand.CommandText = sqlQuery;

                DbDataReader iSqlReader = iSqlCommand.ExecuteReader();
                if (iSqlReader.Read())
                {
                    // Convert.ToInt32 accepts any numeric or numeric-string column; a DBNull
                    // throws and lands in the catch.
                    userID = Convert.ToInt32(iSqlReader[fieldName]);
                }
                iSqlReader.Close();
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(StringTable.GetString2(140065), email, ex.Message);
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(139498), QlmDbUtils.loggingLevel, 440, QlmEventType.Error, StringTable.GetString2(139310), string.Empty, errorMessage);
                userID = CUSTOMER_NONE;
            }
            return userID;
        }

        /// <summary>
        /// Validates the keys with the validator's product; keyFound tells whether the key was
        /// recognised as a key of that product at all.
        /// </summary>
        public static bool CheckKeys(LicenseValidator validator, string activationKey, string computerKey, string computerID, bool ignoreExpiredLicense, bool blockOlderVersion, ref bool keyFound, ref string message, ref int status)
        {
            // ValidateLicense's needsActivation result is read into this local and discarded.
            bool needsActivation = false;
            bool valid = validator.ValidateLicense(activationKey, computerKey, computerID, ignoreExpiredLicense, blockOlderVersion, ref needsActivation, ref message, out status);
            // keyFound is false if either the invalid-key or the invalid-product bit is set in
            // status. Any other bits leave keyFound true, even when the license does not validate.
            keyFound = (status & ((int)ELicenseStatus.EKeyInvalid | (int)ELicenseStatus.EKeyProductInvalid)) == 0;
            return valid;
        }

        /// <summary>
        /// The product as name.major.minor, or an empty string without a product.
        /// </summary>
        public static string GetProductString(QlmProduct product)
        {
            return product == null ? string.Empty : QlmProduct.ConstructSimpleProductString(product.Name, product.ID, product.MajorVersion, product.MinorVersion);
        }

        /// <summary>
        /// Fills blank fields of the e-commerce record from the customer row. A field of ep that is
        /// null, empty or whitespace takes the row's value when that column is not DBNull, and a
        /// non-blank ep field is never overwritten. Only the email step logs which case applied
        /// (events 145, 150, 155). A null userRow or other failure is logged as event 120 and
        /// leaves the fields filled so far.
        /// </summary>
        public static void MergeUserData(QlmServerHelper.QlmContext qlmContext, Qlmsvc.ECommerceProvider ep, QlmSvcLib.CustomersDs.CustomersRow userRow)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(ep.Email))
                {
                    if (!userRow.IsEmailNull())
                    {
                        ep.Email = userRow.Email;
                        QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(139687), QlmDbUtils.loggingLevel, 145, QlmEventType.Verbose, StringTable.GetString2(139625), string.Empty, string.Format(StringTable.GetString2(139623), userRow.Email));
                    }
                    else
                    {
                        QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(139687), QlmDbUtils.loggingLevel, 150, QlmEventType.Verbose, StringTable.GetString2(139625), string.Empty, string.Format(StringTable.GetString2(139585)));
                    }
                }
                else
                {
                    QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(139687), QlmDbUtils.loggingLevel, 155, QlmEventType.Verbose, StringTable.GetString2(139625), string.Empty, string.Format(StringTable.GetString2(139553), ep.Email));
                }

                if (string.IsNullOrWhiteSpace(ep.FullName) && !userRow.IsFullNameNull())
                    ep.FullName = userRow.FullName;

                if (string.IsNullOrWhiteSpace(ep.FirstName) && !userRow.IsFirstNameNull())
                    ep.FirstName = userRow.FirstName;

                if (string.IsNullOrWhiteSpace(ep.LastName) && !userRow.IsLastNameNull())
                    ep.LastName = userRow.LastName;

                if (string.IsNullOrWhiteSpace(ep.CompanyName) && !userRow.IsCompanyNameNull())
                    ep.CompanyName = userRow.CompanyName;

                if (string.IsNullOrWhiteSpace(ep.Phone) && !userRow.IsPhoneNull())
                    ep.Phone = userRow.Phone;

                if (string.IsNullOrWhiteSpace(ep.Address1) && !userRow.IsAddress1Null())
                    ep.Address1 = userRow.Address1;

                if (string.IsNullOrWhiteSpace(ep.Address2) && !userRow.IsAddress2Null())
                    ep.Address2 = userRow.Address2;

                if (string.IsNullOrWhiteSpace(ep.City) && !userRow.IsCityNull())
                    ep.City = userRow.City;

                if (string.IsNullOrWhiteSpace(ep.State) && !userRow.IsStateNull())
                    ep.State = userRow.State;

                if (string.IsNullOrWhiteSpace(ep.Zip) && !userRow.IsZipNull())
                    ep.Zip = userRow.Zip;

                if (string.IsNullOrWhiteSpace(ep.Country) && !userRow.IsCountryNull())
                    ep.Country = userRow.Country;
            }
            catch (Exception ex)
            {
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(139687), QlmDbUtils.loggingLevel, 120, QlmEventType.Error, StringTable.GetString2(139625), string.Empty, ex.Message);
            }
        }

        /// <summary>
        /// Inserts one event-log row through the context's connection string, stamped with the
        /// local time. Every failure inside is swallowed, so logging can be called from catch
        /// blocks without raising a second exception.
        /// </summary>
        public static void LogEvent(QlmServerHelper.QlmContext qlmContext, string source, int currentLoggingLevel, int eventID, QlmLicenseLib.QlmEventType type, string category, string user, string details)
        {
            EventLogTableAdapter eventLogTableAdapter = null;
            try
            {
                // With no context or no connection string nothing can be written, so the call
                // returns silently; LogEvent may therefore be given a null context.
                if (qlmContext == null || string.IsNullOrEmpty(qlmContext.ConnectionString))
                    return;

                int intType = (int)(type);
                // Mask test: the event is written only when every bit of the type value is present
                // in currentLoggingLevel. With level 3, a type value of 2 gives 3 & 2 = 2 and is
                // written, while a value of 4 gives 0 and is dropped.
                if ((currentLoggingLevel & (intType)) != intType)
                    return;

                if (string.IsNullOrEmpty(user))
                {
                    // An empty user falls back to the remote user recorded in the context.
                    user = qlmContext.RemoteUser;
                }

                eventLogTableAdapter = new EventLogTableAdapter();
                if (!string.IsNullOrEmpty(qlmContext.ConnectionString))
                    eventLogTableAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                // The type is narrowed to a short for storage.
                eventLogTableAdapter.Insert(source, eventID, (short)((int)type), DateTime.Now, category, user, details);
            }
            catch
            {
            }
        }

        public static bool LoadProductsFromDB(QlmServerHelper.QlmContext qlmContext, QlmProductMgr productMgr, out string errorMessage)
        {
            return QlmDbUtils.LoadProductsFromDB(qlmContext, productMgr, false, out errorMessage); // load all (Qlm Server + Qlm Customer Site)
        }

        /// <summary>
        /// Reloads productMgr from the whole products table. The table is read first, and only
        /// then, under ProductsLock, is the manager cleared and refilled, so a failed query leaves
        /// the previous products in place. Returns true when the query succeeds, even if individual
        /// rows fail; LoadOneRow logs those. errorMessage holds the exception text on failure, and
        /// the load's start and end are logged as events 40 and 65.
        /// </summary>
        public static bool LoadProductsFromDB(QlmServerHelper.QlmContext qlmContext, QlmProductMgr productMgr, bool excludeCustomerSite, out string errorMessage)
        {
            ProductsDs.ProductsDataTable products = null;
            bool bRetVal = false;
            errorMessage = string.Empty;
            try
            {
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(147173), QlmDbUtils.loggingLevel, 40, QlmEventType.Verbose, StringTable.GetString2(147127), string.Empty, StringTable.GetString2(147077));

                ProductsTableAdapter productsTableAdapter = new ProductsTableAdapter();

                // Without a context connection string, the adapter keeps its own configured
                // connection string.
                if (qlmContext != null && !string.IsNullOrEmpty(qlmContext.ConnectionString))
                    productsTableAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                products = productsTableAdapter.GetData();

                // Holding the lock through Clear and refill means other code that takes
                // ProductsLock never sees a half-filled manager.
                lock (productMgr.ProductsLock)
                {
                    productMgr.Clear();

                    foreach (ProductsDs.ProductsRow pr in products.Rows)
                    {
                        if (excludeCustomerSite)
                        {
                            // With excludeCustomerSite, only rows whose AvailableInServer is
                            // explicitly false are skipped; a DBNull value counts as available.
                            if (!pr.IsAvailableInServerNull() && !pr.AvailableInServer)
                                continue;
                        }

                        QlmDbUtils.LoadOneRow(qlmContext, productMgr, pr);
                    }
                }

                bRetVal = true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(147173), QlmDbUtils.loggingLevel, 60, QlmEventType.Error, StringTable.GetString2(147127), string.Empty, ex.Message);
            }

            QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(147173), QlmDbUtils.loggingLevel, 65, QlmEventType.Verbose, StringTable.GetString2(147127), string.Empty, StringTable.GetString2(147039));
            return bRetVal;
        }

        /// <summary>
        /// Same as the loader above, but reads only the rows for productID, and the manager is
        /// cleared even when no row matches. A null context throws on the connection-string
        /// assignment and gives a false return. No event is written for it, because LogEvent
        /// ignores a null context.
        /// </summary>
        public static bool LoadProductsFromDB(QlmServerHelper.QlmContext qlmContext, QlmProductMgr productMgr, int productID, out string errorMessage)
        {
            ProductsDs.ProductsDataTable products = null;
            bool bRetVal = false;
            errorMessage = string.Empty;
            try
            {
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(147397), QlmDbUtils.loggingLevel, 95, QlmEventType.Verbose, StringTable.GetString2(147376), string.Empty, StringTable.GetString2(147336));

                ProductsTableAdapter productsTableAdapter = new ProductsTableAdapter();
                productsTableAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                products = productsTableAdapter.GetDataByProductID(productID);

                lock (productMgr.ProductsLock)
                {
                    productMgr.Clear();

                    foreach (ProductsDs.ProductsRow pr in products.Rows)
                    {
                        QlmDbUtils.LoadOneRow(qlmContext, productMgr, pr);
                    }
                }

                bRetVal = true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(147397), QlmDbUtils.loggingLevel, 105, QlmEventType.Error, StringTable.GetString2(147376), string.Empty, ex.Message);
            }

            QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(147397), QlmDbUtils.loggingLevel, 110, QlmEventType.Verbose, StringTable.GetString2(147376), string.Empty, StringTable.GetString2(147284));
            return bRetVal;
        }

        /// <summary>
        /// Builds one QlmProduct from a products row and adds it to productMgr; both callers run it
        /// while holding ProductsLock. Nullable columns fall back to defaults. A key column that
        /// fails to decrypt is logged as event 120 or 125, and the product is still added without
        /// that key. Any other exception is logged as event 115 and the product is left out.
        /// </summary>
        private static void LoadOneRow(QlmServerHelper.QlmContext context, QlmProductMgr productMgr, ProductsDs.ProductsRow row)
        {
            try
            {
                // Missing activation or expiry dates default to the current time.
                DateTime activationDate = DateTime.Now;
                if (!row.IsActivationDateNull())
                    activationDate = row.ActivationDate;

                DateTime expiryDate = DateTime.Now;
                if (!row.IsExpiryDateNull())
                    expiryDate = row.ExpiryDate;

                string productIcon = string.Empty;
                if (!row.IsProductIconNull())
                    productIcon = row.ProductIcon;

                string brief = string.Empty;
                // Brief is read inside its own try, so an exception reading it leaves an empty
                // brief instead of dropping the product.
                try
                {
                    if (!row.IsBriefNull())
                        brief = row.Brief;
                }
                catch
                {
                }

                QlmDbUtils.LogEvent(context, StringTable.GetString2(146489), QlmDbUtils.loggingLevel, 100, QlmEventType.Verbose, StringTable.GetString2(145669), string.Empty, string.Format(StringTable.GetString2(145128), row.ProductName, row.MajorVersion, row.MinorVersion));

                string downloadFile = string.Empty;
                string comments = string.Empty;
                if (!row.IsDownloadFileNull())
                    downloadFile = row.DownloadFile;

                if (!row.IsCommentsNull())
                    comments = row.Comments;

                // MajorVersion and MinorVersion go through Convert.ToInt32, so those columns may
                // be any numeric type that fits in an int.
                QlmProduct product = new QlmProduct(row.ProductName, row.ProductID, Convert.ToInt32(row.MajorVersion), Convert.ToInt32(row.MinorVersion), downloadFile, comments, productIcon, activationDate, expiryDate, brief);

                if (!row.IsProductGuidNull())
                {
                    product.GUID = row.ProductGuid;
                }

                if (!row.IsEncryptionKeyNull())
                {
                    try
                    {
                        // The stored encryption key and private key pass through
                        // PelreBex.IsCrypt.Decrypt with PelreBex.TelroNex.ISGUIDE, while the
                        // public key further down is copied as stored.
                        product.EncryptionKey = PelreBex.IsCrypt.Decrypt(row.EncryptionKey, PelreBex.TelroNex.ISGUIDE);
                    }
                    catch (Exception ex)
                    {
                        QlmDbUtils.LogEvent(context, StringTable.GetString2(146489), QlmDbUtils.loggingLevel, 120, QlmEventType.Error, StringTable.GetString2(145085), string.Empty, string.Format(StringTable.GetString2(145070), product.Name, ex.Message));
                    }
                }

                if (!row.IsPublicKeyNull())
                {
                    product.PublicKey = row.PublicKey;
                }

                if (!row.IsPrivateKeyNull())
                {
                    try
                    {
                        product.PrivateKey = PelreBex.IsCrypt.Decrypt(row.PrivateKey, PelreBex.TelroNex.ISGUIDE);
                    }
                    catch (Exception ex)
                    {
                        QlmDbUtils.LogEvent(context, StringTable.GetString2(146489), QlmDbUtils.loggingLevel, 125, QlmEventType.Error, StringTable.GetString2(145085), string.Empty, string.Format(StringTable.GetString2(144984), product.Name, ex.Message));
                    }
                }

                if (!row.IsLicenseModelNull())
                {
                    product.LicenseModel = row.LicenseModel;
                }

                if (!row.IsFeaturesNull())
                {
                    product.InitializeFeatures(row.Features);
                }

                if (!row.IsModulesNull())
                {
                    product.Modules = row.Modules;
                }

                if (!row.IsWebsiteNull())
                {
                    product.Website = row.Website;
                }

                if (!row.IsCultureNull())
                {
                    product.Culture = row.Culture;
                }

                if (!row.IsTemplateNull())
                {
                    // The template is set as both the current and the default template.
                    product.Settings.Template = row.Template;
                    product.Settings.DefaultTemplate = row.Template;
                }

                if (!row.IsDescriptionNull())
                {
                    product.Description = row.Description;
                }

                if (!row.IsAvailableInServerNull())
                {
                    product.AvailableInServer = row.AvailableInServer;
                }

                // The keys manager deserializes earlier activation and computer keys from the
                // trimmed column text, and the product receives the same lists the manager holds.
                QlmKeysManager keysManager = new QlmKeysManager();
                if (!row.IsActivationKeysNull())
                {
                    keysManager.PreviousEccKeys = keysManager.DeserializePreviousEncryptionKeys(row.ActivationKeys.Trim());
                    product.PreviousEncryptionKeys = keysManager.PreviousEccKeys;
                }

                if (!row.IsComputerKeysNull())
                {
                    keysManager.PreviousRSAKeys = keysManager.DeserializePreviousEncryptionKeys(row.ComputerKeys.Trim());
                    product.PreviousMEncryptionKeys = keysManager.PreviousRSAKeys;
                }

                // The product is added only after every optional column has been applied.
                productMgr.AddProduct(product);
            }
            catch (Exception ex)
            {
                QlmDbUtils.LogEvent(context, StringTable.GetString2(146489), QlmDbUtils.loggingLevel, 115, QlmEventType.Error, StringTable.GetString2(145085), string.Empty, ex.Message);
            }
        }

        /// <summary>
        /// Loads every product into a fresh manager, not the shared QlmApp.productMgr, and searches
        /// it with the keys and license, so each call re-reads the whole products table. Returns
        /// null when loading fails, which is logged as event 55, or when no product matches.
        /// </summary>
        public static QlmProduct FindProduct(QlmServerHelper.QlmContext qlmContext, string activationKey, string computerID, QlmLicense license)
        {
            QlmProduct product = null;
            QlmProductMgr productMgr = new QlmProductMgr();
            string errorMessage = string.Empty;

            if (QlmDbUtils.LoadProductsFromDB(qlmContext, productMgr, out errorMessage))
            {
                product = QlmDbUtils.FindProduct(qlmContext, productMgr, activationKey, computerID, license);
            }
            else
            {
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(151153), QlmDbUtils.loggingLevel, 55, QlmEventType.Error, StringTable.GetString2(151148), string.Empty, string.Format(StringTable.GetString2(151128), errorMessage));
            }
            return product;
        }

        /// <summary>
        /// Find a product in a productMgr given the keys.
        /// </summary>
        /// <param name="qlmContext"></param>
        /// <param name="productMgr"></param>
        /// <param name="licenseKey"></param>
        /// <param name="computerID"></param>
        /// <returns></returns>
        public static QlmProduct FindProduct(QlmServerHelper.QlmContext qlmContext, QlmProductMgr productMgr, string licenseKey, string computerID, QlmLicense license)
        {
            // Returns null with an error event both when productMgr is null (event 56) and when
            // GetProduct finds nothing (event 55); a hit is logged at verbose level as event 50.
            QlmProduct product = null;

            if (productMgr != null)
            {
                product = productMgr.GetProduct(license, licenseKey, computerID);
                if (product != null)
                {
                    QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(151053), QlmDbUtils.loggingLevel, 50, QlmEventType.Verbose, StringTable.GetString2(151438), string.Empty, string.Format(StringTable.GetString2(151339), product.Name, product.FullVersion));
                }
                else
                {
                    QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(151053), QlmDbUtils.loggingLevel, 55, QlmEventType.Error, StringTable.GetString2(151438), string.Empty, string.Format(StringTable.GetString2(150342), licenseKey, computerID));
                }
            }
            else
            {
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(151053), QlmDbUtils.loggingLevel, 56, QlmEventType.Error, StringTable.GetString2(151438), string.Empty, StringTable.GetString2(149736));
            }
            return product;
        }

        /// <summary>
        /// Loads all products into a fresh manager and returns the one with this ID and version, or
        /// null. A miss is logged as a warning (event 85) and a failed load as an error (event 90).
        /// </summary>
        public static QlmProduct FindProduct(QlmServerHelper.QlmContext qlmContext, int productID, int majorVersion, int minorVersion)
        {
            QlmProduct product = null;
            QlmProductMgr productMgr = new QlmProductMgr();
            string errorMessage = string.Empty;

            if (QlmDbUtils.LoadProductsFromDB(qlmContext, productMgr, out errorMessage))
            {
                product = productMgr.FindProduct(productID, majorVersion, minorVersion);
                if (product != null)
                {
                    QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(149657), QlmDbUtils.loggingLevel, 80, QlmEventType.Verbose, StringTable.GetString2(149641), string.Empty, string.Format(StringTable.GetString2(149637), product.Name, product.FullVersion));
                }
                else
                {
                    QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(149657), QlmDbUtils.loggingLevel, 85, QlmEventType.Warning, StringTable.GetString2(149641), string.Empty, string.Format(StringTable.GetString2(149579), productID, majorVersion, minorVersion));
                }
            }
            else
            {
                QlmDbUtils.LogEvent(qlmContext, StringTable.GetString2(149657), QlmDbUtils.loggingLevel, 90, QlmEventType.Error, StringTable.GetString2(149641), string.Empty, string.Format(StringTable.GetString2(149978), errorMessage));
            }
            return product;
        }

        /// <summary>
        /// Stores dbEngine and sets the date quote and wildcard for it. The engine name is compared
        /// case-insensitively against two string-table names. The first name gets its own date
        /// quote, while the second and every other engine share one. All three paths set the same
        /// wildcard entry.
        /// </summary>
        public static void InitializeSqlSettings(string dbEngine, QlmDbUtils.SqlSettings sqlSettings)
        {
            sqlSettings.dbEngine = dbEngine;
            if (string.Compare(dbEngine, StringTable.GetString2(149173), true) == 0)
            {
                sqlSettings.sqlDateQuote = StringTable.GetString2(149097);
                sqlSettings.sqlWildCard = StringTable.GetString2(155642);
                return;
            }
            if (string.Compare(dbEngine, StringTable.GetString2(155494), true) == 0)
            {
                sqlSettings.sqlDateQuote = StringTable.GetString2(154813);
                sqlSettings.sqlWildCard = StringTable.GetString2(155642);
                return;
            }
            sqlSettings.sqlDateQuote = StringTable.GetString2(154813);
            sqlSettings.sqlWildCard = StringTable.GetString2(155642);
        }

        /// <summary>
        /// True only when the first table exists and has rows; rows in later tables are ignored,
        /// and null or table-less sets give false.
        /// </summary>
        private static bool DataSetHasRows(DataSet ds)
        {
            bool bRetVal = false;

            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                if (dt != null)
                {
                    bRetVal = dt.Rows.Count > 0;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Checks a DataSet by reflection. An enumerator type loaded from an assembly walks its
        /// constraints. Non-public methods are invoked on each constraint, on each column that
        /// disallows DBNull and on each column with a length limit. Every hit appends one line to
        /// result and makes the return false. When the assembly is missing or anything throws, a
        /// line is added but the return stays true, so callers should inspect result as well.
        /// </summary>
        public static bool ValidateDataSet(DataSet dataSet, out string result)
        {
            bool valid = true;
            result = string.Empty;

            StringBuilder sb = new StringBuilder();

            try
            {
                string fileName = string.Empty;
                string targetAssemblyPath = StringTable.GetString2(154736);

                if (Directory.Exists(targetAssemblyPath))
                {
                    // Directories are searched recursively, and the first one that directly
                    // contains a matching file supplies the assembly path.
                    string[] directories = Directory.GetDirectories(targetAssemblyPath, StringTable.GetString2(155108), SearchOption.AllDirectories);

                    string[] files = null;
                    for (int index = 0; index < directories.Length; index++)
                    {
                        files = Directory.GetFiles(directories[index], StringTable.GetString2(155096), SearchOption.TopDirectoryOnly);
                        if (files != null && files.Length > 0)
                        {
                            fileName = files[0];
                            break;
                        }
                    }
                }

                // If the search root is missing or no file matched, a fixed file name under the
                // Windows folder is used.
                if (string.IsNullOrEmpty(fileName))
                {
                    string windowsDir = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                    fileName = Path.Combine(windowsDir, StringTable.GetString2(155069));
                }

                if (File.Exists(fileName))
                {
                    // The type is constructed with the DataSet as its only argument; a missing
                    // type or constructor produces a null reference that lands in the catch below.
                    Type enumeratorType = Assembly.LoadFile(fileName).GetType(StringTable.GetString2(155002));
                    object enumerator = enumeratorType.GetConstructor(new Type[] { typeof(DataSet) }).Invoke(new object[] { dataSet });

                    BindingFlags publicFlags = BindingFlags.Instance | BindingFlags.Public;
                    MethodInfo methodInfo = enumeratorType.GetMethod(StringTable.GetString2(154955), publicFlags);
                    // The first looked-up method serves as the loop condition and must return
                    // bool; while it returns true, the second yields the current Constraint.
                    while ((bool)methodInfo.Invoke(enumerator, null))
                    {
                        Constraint constraint = (Constraint)enumeratorType.GetMethod(StringTable.GetString2(154441), publicFlags).Invoke(enumerator, null);
                        BindingFlags nonPublicFlags = BindingFlags.Instance | BindingFlags.NonPublic;

                        // A true result from the non-public method on a constraint adds a line
                        // naming the constraint and its table.
                        if ((bool)constraint.GetType().GetMethod(StringTable.GetString2(154406), nonPublicFlags).Invoke(constraint, null))
                        {
                            DataTable constraintTable = constraint.Table;
                            sb.Append(string.Concat(StringTable.GetString2(153844), constraint.ConstraintName, StringTable.GetString2(153780), constraintTable?.ToString()));
                            sb.AppendLine();
                            valid = false;
                        }
                    }

                    foreach (DataTable table in dataSet.Tables)
                    {
                        foreach (DataColumn column in table.Columns)
                        {
                            Type columnType = column.GetType();
                            BindingFlags nonPublicFlags = BindingFlags.Instance | BindingFlags.NonPublic;

                            // DataColumn uses -1 for no length limit, so the length check runs
                            // only for columns that have a limit, and the null check only for
                            // columns with AllowDBNull false.
                            if (!column.AllowDBNull)
                            {
                                if ((bool)columnType.GetMethod(StringTable.GetString2(153767), nonPublicFlags).Invoke(column, null))
                                {
                                    sb.Append(string.Concat(StringTable.GetString2(153676), column.ColumnName, StringTable.GetString2(153780), column.Table.TableName));
                                    sb.AppendLine();
                                    valid = false;
                                }
                            }

                            if (column.MaxLength >= 0)
                            {
                                if ((bool)columnType.GetMethod(StringTable.GetString2(153635), nonPublicFlags).Invoke(column, null))
                                {
                                    sb.Append(string.Concat(StringTable.GetString2(154073), column.ColumnName, StringTable.GetString2(153780), column.Table.TableName));
                                    sb.AppendLine();
                                    valid = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A missing assembly file adds a message but leaves valid true.
                    sb.AppendFormat(StringTable.GetString2(154034), fileName);
                    sb.AppendLine();
                }
            }
            catch (Exception ex)
            {
                sb.AppendFormat(StringTable.GetString2(153994), ex.Message);
                sb.AppendLine();
            }
            finally
            {
                // result is assigned in finally, so it always carries every message gathered,
                // including one from an exception.
                result = sb.ToString();
            }

            return valid;
        }

        /// <summary>
        /// Convenience overload with the first set of product and version column names; any error
        /// text is discarded.
        /// </summary>
        public static string GetEnabledFeatures(QlmServerHelper.QlmContext qlmContext, DataRow dr)
        {
            string errorMessage = string.Empty;
            return QlmDbUtils.GetEnabledFeatures(qlmContext, dr, StringTable.GetString2(159439), StringTable.GetString2(159389), StringTable.GetString2(159355), ref errorMessage);
        }

        /// <summary>
        /// Same, but with a second set of column names and the error text returned to the caller.
        /// </summary>
        public static string GetEnabledFeatures(QlmServerHelper.QlmContext qlmContext, DataRow dr, ref string errorMessage)
        {
            return QlmDbUtils.GetEnabledFeatures(qlmContext, dr, StringTable.GetString2(159336), StringTable.GetString2(159330), StringTable.GetString2(159279), ref errorMessage);
        }

        /// <summary>
        /// Converts a row's feature codes into feature names using the shared QlmApp.productMgr
        /// cache, filled from the database on first use. Returns an empty string when the row has
        /// no features, lacks a product ID or version, names an unknown product, or when an
        /// exception occurs. Every case except the no-features one appends a message to
        /// errorMessage, which callers should initialise.
        /// </summary>
        public static string GetEnabledFeatures(QlmServerHelper.QlmContext qlmContext, DataRow dr, string productID_Field, string majorVersion_Field, string minorVersion_Field, ref string errorMessage)
        {
            int productID = -1;
            int majorVersion = -1;
            int minorVersion = -1;
            string features;
            string enabledFeatures = string.Empty;

            try
            {
                // ReadProductFields catches its own errors and leaves -1 or an empty string for
                // anything it cannot read.
                QlmDbUtils.ReadProductFields(dr, productID_Field, majorVersion_Field, minorVersion_Field, out productID, out majorVersion, out minorVersion, out features);

                if (!string.IsNullOrEmpty(features))
                {
                    if (productID != -1 && majorVersion != -1 && minorVersion != -1)
                    {
                        // Double-checked load: the count is tested outside the lock and again
                        // inside, so threads arriving together do not each reload a cache another
                        // thread just filled. Passing errorMessage as out lets the load overwrite
                        // any text gathered so far.
                        if (QlmApp.productMgr.Products.Count == 0)
                        {
                            lock (QlmApp.productMgr.ProductsLock)
                            {
                                if (QlmApp.productMgr.Products.Count == 0)
                                {
                                    QlmDbUtils.LoadProductsFromDB(qlmContext, QlmApp.productMgr, out errorMessage);
                                }
                            }
                        }

                        QlmProduct product = QlmApp.productMgr.FindProduct(productID, majorVersion, minorVersion);
                        if (product != null)
                        {
                            // A non-empty features value that converts to no names is reported as
                            // an error.
                            enabledFeatures = product.ConvertToFeatureNames(features, StringTable.GetString2(159736));
                            if (!string.IsNullOrEmpty(features) && string.IsNullOrEmpty(enabledFeatures))
                            {
                                errorMessage += string.Format(StringTable.GetString2(159691), features);
                            }
                        }
                        else
                        {
                            errorMessage += string.Format(StringTable.GetString2(159629), productID, majorVersion, minorVersion, features);
                        }
                    }
                    else
                    {
                        errorMessage += string.Format(StringTable.GetString2(159520), productID, majorVersion, minorVersion, features);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage += ex.Message;
                // Exceptions are also written through PelreBex.TelroNex.m_evtLog rather than
                // LogEvent.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 5, StringTable.GetString2(158921));
            }
            return enabledFeatures;
        }

        /// <summary>
        /// Overload with a default set of product and version column names.
        /// </summary>
        public static void PopulateEnabledFeatures(QlmServerHelper.QlmContext qlmContext, DataTable table, string enabledFeaturesColumn, ref string errorMessage)
        {
            QlmDbUtils.PopulateEnabledFeatures(qlmContext, table, enabledFeaturesColumn, StringTable.GetString2(159138), StringTable.GetString2(159062), StringTable.GetString2(159024), ref errorMessage);
        }

        /// <summary>
        /// Writes enabled-feature names for every row of table into enabledFeaturesColumn, using
        /// the shared QlmApp.productMgr cache and loading it on first use. A row gets an empty
        /// string when it has no features, lacks a product ID or version, or names an uncached
        /// product. None of those cases adds error text. Row-level exceptions are appended to
        /// errorMessage and processing continues.
        /// </summary>
        public static void PopulateEnabledFeatures(QlmServerHelper.QlmContext qlmContext, DataTable table, string enabledFeaturesColumn, string productID_Field, string majorVersion_Field, string minorVersion_Field, ref string errorMessage)
        {
            // A null or empty table returns before the product cache is touched.
            if (table == null || table.Rows.Count == 0)
                return;

            try
            {
                // Same double-checked cache fill as in GetEnabledFeatures.
                if (QlmApp.productMgr.Products.Count == 0)
                {
                    lock (QlmApp.productMgr.ProductsLock)
                    {
                        if (QlmApp.productMgr.Products.Count == 0)
                        {
                            QlmDbUtils.LoadProductsFromDB(qlmContext, QlmApp.productMgr, out errorMessage);
                        }
                    }
                }

                // The cache is copied into a dictionary keyed by (ID, major, minor) under the
                // lock, so the row loop runs without holding ProductsLock and does one hash lookup
                // per row. If two cached products share a key, the first one enumerated is kept.
                var products = new Dictionary<(int, int, int), QlmProduct>();
                lock (QlmApp.productMgr.ProductsLock)
                {
                    foreach (QlmProduct product in QlmApp.productMgr.Products.Values)
                    {
                        var key = (product.ID, product.MajorVersion, product.MinorVersion);
                        if (!products.ContainsKey(key))
                        {
                            products[key] = product;
                        }
                    }
                }

                foreach (DataRow row in table.Rows)
                {
                    string enabledFeatures = string.Empty;
                    try
                    {
                        int productID;
                        int majorVersion;
                        int minorVersion;
                        string features;
                        QlmDbUtils.ReadProductFields(row, productID_Field, majorVersion_Field, minorVersion_Field, out productID, out majorVersion, out minorVersion, out features);

                        // A row with features but a product ID of -1 stays empty, and unlike
                        // GetEnabledFeatures, an unknown product adds no message.
                        if (!string.IsNullOrEmpty(features) && productID != -1)
                        {
                            if (majorVersion != -1 && minorVersion != -1)
                            {
                                var key = (productID, majorVersion, minorVersion);
                                QlmProduct product;
                                if (products.TryGetValue(key, out product))
                                {
                                    enabledFeatures = product.ConvertToFeatureNames(features, StringTable.GetString2(158993));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage += ex.Message;
                    }

                    // The column is written for every row, even after a row-level error. If the
                    // column does not exist, this assignment throws outside the inner try, and the
                    // outer catch stops processing the remaining rows.
                    row[enabledFeaturesColumn] = enabledFeatures;
                }
            }
            catch (Exception ex)
            {
                errorMessage += ex.Message;
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 10, StringTable.GetString2(158995));
            }
        }

        /// <summary>
        /// Reads the product ID, major and minor version and the features column from a row,
        /// defaulting to -1, -1, -1 and empty, and DBNull keeps the default. The first failure
        /// stops reading, so later fields keep their defaults. For example, a product ID stored as
        /// a long fails the direct (int) cast and leaves all four values at their defaults.
        /// </summary>
        private static void ReadProductFields(DataRow dr, string productID_Field, string majorVersion_Field, string minorVersion_Field, out int productID, out int majorVersion, out int minorVersion, out string features)
        {
            productID = -1;
            majorVersion = -1;
            minorVersion = -1;
            features = string.Empty;
            try
            {
                if (!dr.IsNull(productID_Field))
                    productID = (int)dr[productID_Field];

                // The versions go through Convert.ToInt32, so short, byte or numeric-string
                // columns work here, unlike the product ID.
                if (!dr.IsNull(majorVersion_Field))
                    majorVersion = Convert.ToInt32(dr[majorVersion_Field]);

                if (!dr.IsNull(minorVersion_Field))
                    minorVersion = Convert.ToInt32(dr[minorVersion_Field]);

                // The features column name is fixed and does not come from the caller.
                if (!dr.IsNull(StringTable.GetString2(158621)))
                    features = dr[StringTable.GetString2(158621)].ToString();
            }
            catch
            {
            }
        }

        // This new version assumes that table1 and table2 have compatible field names, but do not contain necessarily the same data.
        // Data in both tables have a unique identifier, say, a string called keyColumn.
        // Return a new table containing the rows whose identifier occurs in both tables -- without duplicates.
        public static DataTable MergeIntersecting(DataTable table1, DataTable table2, string keyColumn)
        {
            // Keys are compared by their ToString text, so DBNull and an empty string count as the
            // same key, and an int 1 matches a string "1".
            var table1Items = new HashSet<string>();
            foreach (DataRow row in table1.Rows)
            {
                table1Items.Add(row[keyColumn].ToString());
            }

            var table2Items = new HashSet<string>();
            foreach (DataRow row in table2.Rows)
            {
                table2Items.Add(row[keyColumn].ToString());
            }

            var intersectingItems = new HashSet<string>();
            foreach (string key in table1Items)
            {
                if (table2Items.Contains(key))
                    intersectingItems.Add(key);
            }

            // The result takes table1's schema, and ImportRow copies each row's values and row
            // state. Example: keys A, B, B in table1 and B, C in table2 give one row, the first B
            // from table1.
            DataTable newTable = table1.Clone();
            var newTableItems = new HashSet<string>();
            foreach (DataRow row in table1.Rows)
            {
                string key = row[keyColumn].ToString();
                if (!intersectingItems.Contains(key))
                    continue;

                if (!newTableItems.Contains(key))
                {
                    newTable.ImportRow(row);

                    newTableItems.Add(key);
                }
            }

            foreach (DataRow row in table2.Rows)
            {
                string key = row[keyColumn].ToString();
                if (!intersectingItems.Contains(key))
                    continue;

                if (!newTableItems.Contains(key))
                {
                    newTable.ImportRow(row);

                    newTableItems.Add(key);
                }
            }

            return newTable;
        }

        // This new version assumes that table1 and table2 have compatible field names, but do not contain necessarily the same data.
        // Data in both tables have a unique identifier, say, a string called keyColumn.
        // Return a table that merges both tables such that if an item with the same key occurs in both tables, only the first occurrence is kept in the resulting table.
        public static DataTable MergeUnique(DataTable table1, DataTable table2, string keyColumn)
        {
            // Rows from table1 win over table2 for the same key, and later duplicates within
            // either table are dropped. Example: table1 keys A, B and table2 keys B, C give A, B
            // from table1, and C.
            DataTable newTable = table1.Clone();
            var rows = new Dictionary<string, DataRow>();
            foreach (DataRow row in table1.Rows)
            {
                var key = row[keyColumn].ToString();
                if (!rows.ContainsKey(key))
                    rows.Add(key, row);
            }

            foreach (DataRow row in table2.Rows)
            {
                var key = row[keyColumn].ToString();
                if (!rows.ContainsKey(key))
                    rows.Add(key, row);
            }

            // Rows are imported into table1's schema with their values and row state.
            foreach (DataRow dr in rows.Values)
            {
                newTable.ImportRow(dr);
            }

            return newTable;
        }

        /// <summary>
        /// Serializes the table to an XML string with its schema written inline, so column types
        /// travel with the data. DataTable.WriteXml throws when the table has no TableName.
        /// </summary>
        public static string ConvertToXml(DataTable table)
        {
            StringWriter outwriter = new StringWriter();
            try
            {
                table.WriteXml(outwriter, XmlWriteMode.WriteSchema);
                return outwriter.ToString();
            }
            finally
            {
                if (outwriter != null)
                    outwriter.Dispose();
            }
        }

        /// <summary>
        /// Works out the release limits for a license and returns how many deactivations remain for
        /// its computer. The license's own values are preferred over the server-wide options. A
        /// license value of -2 means unset and keeps the server value, and a count of -1 means
        /// unlimited.
        /// </summary>
        public static int GetRemainingDeactivations(QlmServerHelper.QlmContext qlmContext, ILicenseInfo li, QlmServerPropertyMgr spMgr)
        {
            string activationKey = li.ActivationKey;
            string computerID = li.ComputerID;
            // Server defaults come from the options group and are -1 when the property is not set.
            int maxReleaseCount = spMgr.GetServerProperty(string.Empty, "options", "maxReleaseCount", -1);
            int maxReleasePeriodInDays = spMgr.GetServerProperty(string.Empty, "options", "maxReleasePeriodInDays", -1);
            if (li.MaxReleaseCount != -2)
                maxReleaseCount = li.MaxReleaseCount;

            if (li.MaxReleasePeriodInDays != -2)
                maxReleasePeriodInDays = li.MaxReleasePeriodInDays;

            return QlmDbUtils.GetRemainingDeactivations(qlmContext, spMgr, activationKey, computerID, maxReleaseCount, maxReleasePeriodInDays, li.NumLicenses);
        }

        /// <summary>
        /// Reads whether releases are counted per client from a server property, default false, and
        /// returns the remaining count from CanReleaseLicense, where -1 means unlimited; the
        /// message is discarded.
        /// </summary>
        public static int GetRemainingDeactivations(QlmServerHelper.QlmContext qlmContext, QlmServerPropertyMgr spMgr, string activationKey, string computerID, int maxReleaseCount, int maxReleasePeriodInDays, int numLicenses)
        {
            bool maxReleasePerClient = spMgr.GetServerProperty(string.Empty, StringTable.GetString2(155739), StringTable.GetString2(162460), false);
            int remainingDeactivations;
            string message;
            QlmDbUtils.CanReleaseLicense(qlmContext, activationKey, computerID, maxReleaseCount, maxReleasePeriodInDays, maxReleasePerClient, out remainingDeactivations, out message);
            return remainingDeactivations;
        }

        /// <summary>
        /// Decides whether another release (deactivation) is allowed by counting the releases made
        /// since now minus maxReleasePeriodInDays. remainingDeactivations is maxReleaseCount minus
        /// that count, floored at 0, and the method returns true only while it is above 0. A
        /// maxReleaseCount of -1 short-circuits to unlimited, reported as -1 and true, without
        /// touching the database.
        /// </summary>
        public static bool CanReleaseLicense(QlmServerHelper.QlmContext qlmContext, string activationKey, string computerID, int maxReleaseCount, int maxReleasePeriodInDays, bool maxReleasePerClient, out int remainingDeactivations, out string message)
        {
            DateTime cutOffPoint;
            remainingDeactivations = 0;
            message = string.Empty;

            if (maxReleaseCount == -1)
            {
                remainingDeactivations = -1;
                return true;
            }

            // The period becomes a span of days subtracted from local time, so 30 days taken on
            // the 31st gives a cutoff on the 1st at the same hour. A period of -1 gives a negative
            // span, which puts the cutoff one day after now.
            TimeSpan maxReleasePeriodInDaysSpan = new TimeSpan(maxReleasePeriodInDays, 0, 0, 0);

            DateTime now = DateTime.Now;
            cutOffPoint = now.Subtract(maxReleasePeriodInDaysSpan);

            LicenseKeysHistoryTableAdapter licenseKeysHistoryAdapter = new LicenseKeysHistoryTableAdapter();
            licenseKeysHistoryAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

            int? releaseCount = 0;

            // Per-client counting asks the history adapter for a count for this key and computer;
            // a null result counts as 0 below.
            if (maxReleasePerClient)
            {
                releaseCount = licenseKeysHistoryAdapter.GetNumberOfReleasesPerClient(activationKey, cutOffPoint, computerID);
            }
            else
            {
                // Otherwise every release of the key since the cutoff is read, whatever the
                // computer.
                LicenseKeysHistoryDs.LicenseKeysHistoryDataTable licenseKeysHistoryReleases = licenseKeysHistoryAdapter.ReleasedLicensesEnum(activationKey, cutOffPoint);
                // Merging consecutive entries in license key history for the same computer and release type.
                if (licenseKeysHistoryReleases != null)
                {
                    string previousComputerID = string.Empty;
                    string previousReleaseType = string.Empty;
                    foreach (LicenseKeysHistoryDs.LicenseKeysHistoryRow row in licenseKeysHistoryReleases.Rows)
                    {
                        // Only runs of adjacent rows merge: PC1/R, PC1/R, PC2/R, PC1/R counts 3,
                        // so the count depends on the order in which the query returns rows.
                        if (string.Compare(previousComputerID, row.QlmClientComputerID, true) == 0 &&
                            string.Compare(previousReleaseType, row.QlmReleaseType, true) == 0)
                        {
                            continue;
                        }

                        releaseCount = releaseCount.HasValue ? releaseCount.GetValueOrDefault() + 1 : (int?)null;

                        previousComputerID = row.QlmClientComputerID;
                        previousReleaseType = row.QlmReleaseType;
                    }
                }
            }

            // Example: a maximum of 5 with 3 counted releases leaves 2 and returns true. A maximum
            // of 3 with 4 releases gives -1, which is floored to 0 and returns false. A maximum of
            // 0 always refuses.
            remainingDeactivations = maxReleaseCount - releaseCount.GetValueOrDefault();
            if (remainingDeactivations < 0)
                remainingDeactivations = 0;

            // The message reports the computer ID, the counted releases, the period in days and
            // the maximum.
            message = string.Format(StringTable.GetString2(158480), computerID, releaseCount, maxReleasePeriodInDaysSpan.Days, maxReleaseCount);
            return remainingDeactivations > 0;
        }

        /// <summary>
        /// Reads the license's own limits from a license-info row, mapping DBNull to -2 (unset),
        /// and resolves them against the server options.
        /// </summary>
        public static void GetMaxActivationsData(QlmServerPropertyMgr spMgr, QlmSvcLib.LicenseInfoDs.qryLicenseInfoRow drow, out int maxReleaseCount, out int maxReleasePeriodInDays)
        {
            int licenseMaxReleaseCount = -2;
            if (!drow.IsMaxReleaseCountNull())
                licenseMaxReleaseCount = drow.MaxReleaseCount;

            int licenseMaxReleasePeriodInDays = -2;
            if (!drow.IsMaxReleasePeriodInDaysNull())
                licenseMaxReleasePeriodInDays = drow.MaxReleasePeriodInDays;

            int numLicenses = drow.NumLicenses;
            QlmDbUtils.GetMaxActivationsData(spMgr, licenseMaxReleaseCount, licenseMaxReleasePeriodInDays, numLicenses, out maxReleaseCount, out maxReleasePeriodInDays);
        }

        /// <summary>
        /// Resolves the effective release count and period. An unset license count (-2) takes the
        /// server option, and -1 means unlimited. Otherwise a server flag, false by default,
        /// decides whether the count is used as is or multiplied by numLicenses. Both outputs start
        /// at -1, and an exception leaves the values assigned so far.
        /// </summary>
        public static void GetMaxActivationsData(QlmServerPropertyMgr spMgr, int licenseMaxReleaseCount, int licenseMaxReleasePeriodInDays, int numLicenses, out int maxReleaseCount, out int maxReleasePeriodInDays)
        {
            maxReleaseCount = -1;
            maxReleasePeriodInDays = -1;
            try
            {
                if (licenseMaxReleaseCount == -2)
                {
                    maxReleaseCount = spMgr.GetServerProperty(string.Empty, StringTable.GetString2(156582), StringTable.GetString2(156564), -1);

                    // Example: a server count of 3 with the flag false and 4 licenses gives 12;
                    // with the flag true it stays 3. A server count of -1 stays unlimited.
                    if (!spMgr.GetServerProperty(string.Empty, StringTable.GetString2(156582), StringTable.GetString2(156548), false))
                    {
                        if (maxReleaseCount != -1)
                            maxReleaseCount = numLicenses * maxReleaseCount;
                    }
                }
                else
                {
                    if (licenseMaxReleaseCount == -1)
                    {
                        maxReleaseCount = -1;
                    }
                    else
                    {
                        // Example: a license count of 2 with 5 licenses gives 10 when the flag is
                        // false, and 2 when it is true.
                        if (spMgr.GetServerProperty(string.Empty, StringTable.GetString2(156582), StringTable.GetString2(156548), false))
                        {
                            maxReleaseCount = licenseMaxReleaseCount;
                        }
                        else
                        {
                            maxReleaseCount = numLicenses * licenseMaxReleaseCount;
                        }
                    }

                    // When the license sets a count, its period is copied too; the check below
                    // then swaps a -2 period for the server's period option.
                    maxReleasePeriodInDays = licenseMaxReleasePeriodInDays;
                }

                if (licenseMaxReleasePeriodInDays == -2)
                {
                    maxReleasePeriodInDays = spMgr.GetServerProperty(string.Empty, StringTable.GetString2(156582), StringTable.GetString2(156504), -1);
                }
            }
            catch
            {
                // ignore errors
            }
        }

        /// <summary>
        /// Loads the license-info row for the activation key and returns the remaining
        /// deactivations for the computer. Returns -1 when no license row exists, the same value
        /// used for unlimited releases.
        /// </summary>
        public static int GetRemainingDeactivations(QlmServerHelper.QlmContext qlmContext, QlmServerPropertyMgr spMgr, string activationKey, string computerID)
        {
            qryLicenseInfoTableAdapter liAdapter = new qryLicenseInfoTableAdapter();
            liAdapter.Connection.ConnectionString = qlmContext.ConnectionString;
            QlmSvcLib.LicenseInfoDs.qryLicenseInfoDataTable liTable = liAdapter.GetLicenseInfo(activationKey);

            if (liTable != null && liTable.Rows.Count > 0)
            {
                QlmSvcLib.LicenseInfoDs.qryLicenseInfoRow drow = (QlmSvcLib.LicenseInfoDs.qryLicenseInfoRow)liTable.Rows[0];

                int maxReleaseCount;
                int maxReleasePeriodInDays;
                int numLicenses;

                numLicenses = drow.NumLicenses;
                QlmDbUtils.GetMaxActivationsData(spMgr, drow, out maxReleaseCount, out maxReleasePeriodInDays);
                return QlmDbUtils.GetRemainingDeactivations(qlmContext, spMgr, activationKey, computerID, maxReleaseCount, maxReleasePeriodInDays, numLicenses);
            }
            return -1;
        }

        /// <summary>
        /// Applies RemoveTimezoneForDataTable to every table of the set; null or empty sets are
        /// left alone.
        /// </summary>
        public static void RemoveTimezoneForDataSet(DataSet ds)
        {
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                foreach (DataTable dt in ds.Tables)
                {
                    QlmDbUtils.RemoveTimezoneForDataTable(dt);
                }
            }
        }

        /// <summary>
        /// Sets every DateTime column to DataSetDateTime.Unspecified, so its values are written
        /// without a time-zone offset when serialized. The first column that refuses the change
        /// ends the loop for this table, and the exception is ignored.
        /// </summary>
        public static void RemoveTimezoneForDataTable(DataTable dt)
        {
            try
            {
                if (dt != null && dt.Columns != null && dt.Columns.Count > 0)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (dc.DataType == typeof(DateTime))
                        {
                            dc.DateTimeMode = DataSetDateTime.Unspecified;
                        }
                    }
                }
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Runs the table version over every table with the same regex pattern and returns true if
        /// any table changed; an empty pattern returns false at once.
        /// </summary>
        public static bool RemoveInvalidCharacters(DataSet ds, string patternToRemove, ref string errorMessage)
        {
            bool bChange = false;
            try
            {
                if (string.IsNullOrEmpty(patternToRemove))
                    return false;

                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    foreach (DataTable dt in ds.Tables)
                    {
                        // The |= keeps the result true once any table reports a change, while the
                        // remaining tables are still processed.
                        bChange |= QlmDbUtils.RemoveInvalidCharacters(dt, patternToRemove, ref errorMessage);
                    }
                }
            }
            catch
            {
                //ignore
            }
            return bChange;
        }

        // return true if the input table has been changed but not saved.
        public static bool RemoveInvalidCharacters(DataTable dt, string patternToRemove, ref string errorMessage)
        {
            bool changeMade = false, individualChangeMade = false;
            if (string.IsNullOrEmpty(patternToRemove))
                return false;

            try
            {
                if (dt != null)
                {
                    if (dt.Columns != null && dt.Columns.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            foreach (DataColumn dc in dt.Columns)
                            {
                                // Only string-typed columns are cleaned; DBNull values fail the
                                // as-string cast and are skipped.
                                if (dc.DataType != typeof(string))
                                    continue;

                                string value = row[dc] as string;
                                if (value == null)
                                    continue;

                                individualChangeMade = false;
                                // The cleaned value is written back to every non-null string cell,
                                // whether or not it changed.
                                row[dc] = RemovePattern(value, patternToRemove, ref individualChangeMade);
                                if (individualChangeMade)
                                {
                                    // For each changed cell, a formatted line containing the
                                    // original value is appended to errorMessage.
                                    errorMessage += string.Format(StringTable.GetString2(156437), value);
                                }
                                changeMade |= individualChangeMade;
                            }
                        }
                    }
                }
            }
            catch
            {
                //ignore
            }
            // An invalid regex throws on the first string cell and is swallowed, giving false with
            // no cell changed; an exception later keeps the changes already made to rows.
            return changeMade;
        }

        private static string RemovePattern(string input, string patternToRemove, ref bool changeMade)
        {
            string result = RemovePattern(input, patternToRemove);
            // The comparison is ordinal string equality, so a change in Unicode normalization
            // alone also counts as a change.
            changeMade = result != input;
            return result;
        }

        private static string RemovePattern(string input, string patternToRemove)
        {
            return Regex.Replace(input, patternToRemove, string.Empty).Normalize();
        }
    }
}
