/*
 * Keeps an ordered in-memory list of named saved queries, each with WHERE, ORDER, JOIN and FROM
 * clauses plus flags, and builds the SQL fragments those queries use. The list is filled from an
 * XML query file, from the Queries table through a table adapter, or from an XML-serialized
 * DataSet, and it is written back to XML files in the same Query element layout that LoadQueries
 * reads. Clause building reads the shared sqlSettings: its date quote, wildcard, date-time format
 * and engine name decide how FormatSql, FormatSqlValue and ParseSql quote and format values.
 * InitializeSqlSettings or a settings constructor should therefore run before any clause is built.
 * ParseSql expands bracketed date variables into quoted dates taken from the local clock.
 */
namespace QlmServerUtils
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using QlmLicenseLib;
    using static QlmServerUtils.QlmDbUtils;
    using PelreBex;
    using QlmSvcLib;
    using QlmSvcLib.QueriesDsTableAdapters;

    public class IsQueriesMgr
    {
        /// <summary>
        /// Passed as the source name with each log entry this class writes through TelroNex, next
        /// to a per-call numeric code.
        /// </summary>
        private const string ClassName = nameof(IsQueriesMgr);
        #region Fields
        /// <summary>
        /// Read only by LoadQueriesFromDb, for its connection string. It stays null after the
        /// parameterless constructor, which is the one MergeQueries uses.
        /// </summary>
        private QlmServerHelper.QlmContext qlmContext;
        /// <summary>
        /// Order is meaningful: SetQueryOrder moves entries within it, and SaveQueries writes them
        /// in list order. Each loader clears it before filling, so a load replaces the previous
        /// contents rather than appending.
        /// </summary>
        private List<IsQuery> queryList = new List<IsQuery>();
        /// <summary>
        /// Holds the date quote, wildcard, date-time format and engine name. The clause builders
        /// read it, and it is also reachable through SQLSettings and the per-value properties near
        /// the end of the class.
        /// </summary>
        public SqlSettings sqlSettings = new SqlSettings();
        /// <summary>
        /// Set by LoadQueries only when the file exists, and read by Reload. Saving to a file does
        /// not change it.
        /// </summary>
        private string queryFile = string.Empty;
        #endregion
        private Hashtable htFieldNames;
        #region Constructors
        /// <summary>
        /// Leaves qlmContext null and sqlSettings at its defaults. With no context,
        /// LoadQueriesFromDb keeps whatever connection the table adapter was created with.
        /// </summary>
        public IsQueriesMgr()
        { }

        public IsQueriesMgr(QlmServerHelper.QlmContext qlmContext)
        {
            this.qlmContext = qlmContext;
        }

        /// <summary>
        /// Copies each setting into the default sqlSettings object. sqlWildCard is not set here;
        /// only InitializeSqlSettings assigns it, so LIKE clauses get the SqlSettings default
        /// unless that method runs.
        /// </summary>
        public IsQueriesMgr(QlmServerHelper.QlmContext qlmContext, 
                            string sqlDateQuote, 
                            string sqlDateFieldFormat, 
                            string sqlDateTimeFormat, 
                            string sqlDateValueFormat, 
                            string dbEngine)
        {
            this.sqlSettings.sqlDateQuote       = sqlDateQuote;
            this.sqlSettings.sqlDateFieldFormat = sqlDateFieldFormat;
            this.sqlSettings.sqlDateTimeFormat  = sqlDateTimeFormat;
            this.sqlSettings.sqlDateValueFormat = sqlDateValueFormat;
            this.sqlSettings.dbEngine           = dbEngine;
            this.qlmContext                     = qlmContext;
        }

        public IsQueriesMgr(QlmServerHelper.QlmContext qlmContext, 
                            SqlSettings _sqlSettings)
        {
            // Stores the passed settings object itself, so later assignments through this
            // manager's properties go to that same object.
            this.sqlSettings = _sqlSettings;
            this.qlmContext  = qlmContext;
        }

        /// <summary>
        /// Builds a new IsQuery for each source entry and copies the two default-sort fields, which
        /// the IsQuery constructor does not take. The source's sqlSettings and file name are not
        /// copied, so this instance starts with default settings and an empty Filename.
        /// </summary>
        public IsQueriesMgr(QlmServerHelper.QlmContext qlmContext, IsQueriesMgr src)
        {
            IsQuery query;
            this.qlmContext = qlmContext;

            foreach (IsQuery srcQuery in src.queryList)
            { 
                query = new IsQuery(srcQuery.queryName,
                                    srcQuery.queryDesc,
                                    srcQuery.sqlWhere,
                                    srcQuery.sqlOrder, 
                                    srcQuery.caseSensitive, 
                                    srcQuery.showGross,
                                    srcQuery.kindOfQry,
                                    srcQuery.sqlJoin,
                                    srcQuery.sqlFrom);
                query.defaultSort = srcQuery.defaultSort;
                query.defaultSortOrder = srcQuery.defaultSortOrder;
                this.AddQuery(query);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The getter hands out the live list, so callers can change it directly. The setter
        /// accepts null, and QueryExists and GetQuery then return false and null.
        /// </summary>
        public List<IsQuery> Queries
        {
            get 
            {
                return this.queryList; 
            }
            set 
            {
                this.queryList = value; 
            }
        }

        public string Filename
        {
            get
            {
                return this.queryFile;
            }
            set
            {
                this.queryFile = value;
            }
        }
        #endregion

        #region Methods
        #region Public
        /***********************************************************************/
        /// <summary>
        /// Check if the given query name already exists
        /// </summary>
        /***********************************************************************/
        public bool QueryExists(string queryName)
        {
            if (this.queryList == null)
            {
                return false;
            }
            foreach (IsQuery query in this.queryList)
            {
                // The third argument makes the match case-insensitive under the current culture,
                // so "Expired" and "expired" count as the same name. GetQuery matches names the
                // same way.
                if (string.Compare(query.queryName, queryName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /***********************************************************************/
        /// <summary>
        /// Reload the queries from the last file
        /// </summary>
        /***********************************************************************/
        public bool Reload()
        {
            // If no file was remembered (the name is empty) or the file has since been deleted,
            // this returns false and leaves the current list untouched. Otherwise LoadQueries
            // clears the list and re-reads the file.
            return (System.IO.File.Exists(this.queryFile) == false ? 
                    false : 
                    this.LoadQueries(this.queryFile));
        }

        /***********************************************************************/
        /// <summary>
        /// Load the queries settings From the database.
        /// </summary>
        /// <param name="errorMessage">
        /// Returns the error message if the process failed at some point.
        /// </param>
        /// <returns>True if the operation was successful. False otherwise.</returns>
        /***********************************************************************/
        public bool LoadQueriesFromDb(out string errorMessage)
        {
            // A fresh adapter is created on each call. Its connection is overridden only when a
            // context with a non-empty connection string is present.
            var tableAdapter = new QlmSvcLib.QueriesDsTableAdapters.QueriesTableAdapter();
            var retVal = true;

            // The list is cleared before any database access. If GetData throws, the exception is
            // not caught here, and the list is left empty.
            this.queryList.Clear();
            errorMessage = string.Empty;
            if (this.qlmContext != null)
            {
                if (!string.IsNullOrEmpty(this.qlmContext.SqlConnectionString))
                {
                    QlmSvcLib.QQlmUtils.SetConnectionString(tableAdapter.Connection, this.qlmContext.SqlConnectionString);
                }
            }
            var queries = tableAdapter.GetData();
            // A row that fails to convert is skipped and the load continues. Its message is
            // appended to errorMessage with no separator, and the overall result becomes false.
            // Rows loaded this way keep the IsQuery default sort values, because DefaultSort is
            // not read from the table.
            foreach (QueriesDs.QueriesRow row in queries)
            {
                try
                {
                    this.queryList.Add(new IsQuery(row.ItemName,
                                                   row.ItemDesc,
                                                   row.SqlWhere,
                                                   row.SqlOrder,
                                                   row.CaseSensitive,
                                                   row.ShowGross,
                                                   row.QueryKind.ToString(),
                                                   row.SqlJoin,
                                                   row.SqlFrom));
                }
                catch (Exception ex)
                {
                    retVal = false;
                    errorMessage += ex.Message;
                }
            }
            return retVal;
        }

        /***********************************************************************/
        /// <summary>
        /// Load the queries settings from the given file
        /// </summary>
        /// <param name="filename">
        /// Path the the file to load the queries from.
        /// </param>
        /// <returns>True is successful. False otherwise.</returns>
        /***********************************************************************/
        public bool LoadQueries(string filename)
        {
            var retVal = false;

            // Clearing comes before the existence check, so a missing file leaves the manager with
            // an empty list and a false result.
            this.queryList.Clear();
            if (System.IO.File.Exists(filename) == false)
            {
                TelroNex.WriteWarning(string.Format("Missing file {0}", filename), 40, ClassName);
                return false;
            }
            // The name is remembered before parsing, so Reload retries this same file even when
            // the XML turns out to be unreadable.
            this.queryFile = filename;

            try
            {
                var doc = new XmlDocument();
                doc.Load(filename);
                // Only Query elements directly under a root named Queries are read; this matches
                // the layout SaveQueries writes.
                foreach (XmlNode node in doc.SelectNodes("/Queries/Query"))
                {
                    var name = string.Empty;
                    // Each Query element is handled on its own: a bad element, such as
                    // CaseSensitive holding text other than True or False, is logged under its
                    // name and skipped. The file still counts as loaded.
                    try
                    {
                        name = IsXmlUtils.GetNodeInnerText(node, "Name");

                        // A missing or empty CaseSensitive element means case-sensitive (true),
                        // while a missing ShowGross element means false. When present, both go
                        // through bool.Parse, which accepts "True" and "False" in any letter case.
                        var caseSensitive = true;
                        var strCaseSensitive = IsXmlUtils.GetNodeInnerText(node, "CaseSensitive");
                        if (strCaseSensitive.Length > 0)
                        {
                            caseSensitive = bool.Parse(strCaseSensitive);
                        }

                        var showGross = false;
                        var strShowGross = IsXmlUtils.GetNodeInnerText(node, "ShowGross");
                        if (strShowGross.Length > 0)
                        {
                            showGross = bool.Parse(strShowGross);
                        }
                        var kindOfQry = IsXmlUtils.GetNodeInnerText(node, "KindOfQuery");

                        var filterSource = IsXmlUtils.GetNodeInnerText(node, "FilterSource");
                        if (string.IsNullOrEmpty(filterSource))
                        {
                            filterSource = IsQuery.QrySrc_Reg;
                        }

                        var query = new IsQuery(name, 
                                                IsXmlUtils.GetNodeInnerText(node, "Description"),
                                                IsXmlUtils.GetNodeInnerText(node, "SqlWHERE"),
                                                IsXmlUtils.GetNodeInnerText(node, "SqlORDER"),
                                                caseSensitive,
                                                showGross,
                                                kindOfQry,
                                                IsXmlUtils.GetNodeInnerText(node, "SqlJOIN"),
                                                IsXmlUtils.GetNodeInnerText(node, "SqlFROM"));

                        // Empty DefaultSort and DefaultSortOrder elements keep whatever default
                        // IsQuery gives, instead of overwriting it with an empty string.
                        var defaultSort = IsXmlUtils.GetNodeInnerText(node, "DefaultSort");
                        if (string.IsNullOrEmpty(defaultSort) == false)
                        {
                            query.defaultSort = defaultSort;
                        }
                        var defaultSortOrder = IsXmlUtils.GetNodeInnerText(node, "DefaultSortOrder");
                        if (string.IsNullOrEmpty(defaultSortOrder) == false)
                        {
                            query.defaultSortOrder = defaultSortOrder;
                        }
                        this.queryList.Add(query);
                    }
                    catch (Exception ex)
                    {
                        TelroNex.WriteException(ex, string.Format("Exception loading query {0} from {1}", name, filename), 60, ClassName);
                    }
                }
                // True means the document opened and was walked, even if some Query elements were
                // skipped. Only a failure in XmlDocument.Load or in SelectNodes leads to the false
                // result.
                retVal = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, $"Exception opening query file {filename}", 5, ClassName);
            }
            return retVal;
        }

        /***********************************************************************/
        /// <summary>
        /// Load the queries from the XML serialized data set.
        /// </summary>
        /// <param name="dataSet">
        /// XML content of the data set holding the queries.
        /// </param>
        /// <returns>True if successful. False otherwise.</returns>
        /***********************************************************************/
        public bool LoadFromDataSet(string dataSet)
        {
            bool retVal;
            DataTable dt;

            try
            {
                // Unlike the other loaders, this one tolerates a null list; the null check only
                // guards the Clear call.
                if (this.queryList != null)
                {
                    this.queryList.Clear();
                }
                if (string.IsNullOrEmpty(dataSet))
                {
                    return false;
                }
                // ReadXml infers the tables from the XML itself. Only the first table is used, and
                // an input with no table returns false.
                var ds = new DataSet();
                using (System.IO.StringReader reader = new System.IO.StringReader(dataSet))
                {
                    using (XmlReader rd = XmlReader.Create(reader))
                    {
                        ds.ReadXml(rd);
                    }
                }
                if (ds.Tables.Count <= 0)
                {
                    return false;
                }
                dt = ds.Tables[0];
               
                foreach (DataRow row in dt.Rows)
                {
                    try
                    {
                        // Column names here follow the Queries table (ItemName, ItemDesc,
                        // QueryKind), not the QueryName and QueryDesc names that the DataSet
                        // overload of SaveQueries reads.
                        var query = new IsQuery(this.GetValue(row, "ItemName"),
                                                this.GetValue(row, "ItemDesc"),
                                                this.GetValue(row, "SqlWhere"),
                                                this.GetValue(row, "SqlOrder"),
                                                this.GetBoolValue(row, "CaseSensitive"),
                                                this.GetBoolValue(row, "ShowGross"),
                                                this.GetValue(row, "QueryKind"),
                                                this.GetValue(row, "SqlJoin"),
                                                this.GetValue(row, "SqlFrom"));
                        
                        // Default-sort columns are optional: when the table lacks them, the
                        // IsQuery defaults stay. If the column exists but is DBNull, GetValue
                        // returns an empty string, which then overwrites the default.
                        if (dt.Columns.Contains("DefaultSort"))
                        { 
                            query.defaultSort = this.GetValue(row, "DefaultSort");
                        }
                        
                        if (dt.Columns.Contains("DefaultSortOrder"))
                        {
                            query.defaultSortOrder = this.GetValue(row, "DefaultSortOrder");
                        }
                        this.queryList.Add(query);
                    }
                    catch (Exception)
                    {
                    }
                }
                retVal = true;
            }
            catch(Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns an empty string for a missing column or DBNull, so callers always get a non-null
        /// string for the IsQuery constructor.
        /// </summary>
        private string GetValue(DataRow row, string columnName)
        {
            if(row.Table.Columns.Contains(columnName) == false
               || 
               row[columnName] == System.DBNull.Value)
            {
                return string.Empty;
            }

            string retVal = row[columnName].ToString();
            if (retVal == null)
            {
                retVal = string.Empty;
            }
            return retVal;
        }

        /// <summary>
        /// A missing column, DBNull, or text that bool.TryParse rejects all give false. For
        /// example, "1" and "yes" read as false, while "True" reads as true.
        /// </summary>
        private bool GetBoolValue(DataRow row, string columnName)
        {
            if (row.Table.Columns.Contains(columnName) == false
               ||
               row[columnName] == System.DBNull.Value)
            {
                return false;
            }
            if(bool.TryParse(row[columnName].ToString(), out bool retVal) == false)
            {
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// The whole engine name must match, ignoring case. "sqlserver" and "Azure" match, but
        /// "sqlserver 2019" does not; a null name matches nothing.
        /// </summary>
        private bool IsSqlServerEngine(string dbEngine)
        {            
            if(string.Compare(dbEngine, "sqlserver", true) == 0
               ||
               string.Compare(dbEngine, "azure", true) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same exact, case-insensitive matching, for the two Oracle names.
        /// </summary>
        private bool IsOracleEngine(string dbEngine)
        {
            if (string.Compare(dbEngine, "oracle", true) == 0
               ||
               string.Compare(dbEngine, "oracle 12", true) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Oracle and any unrecognised engine get '#' as the date quote; SQL Server and Azure get a
        /// single quote. The LIKE wildcard is '%' for all three branches. sqlDateTimeFormat is left
        /// alone; the two-argument overload sets it.
        /// </summary>
        public void InitializeSqlSettings(string dbEngine)
        {
            if (this.IsOracleEngine(dbEngine))
            {
                this.sqlSettings.sqlDateQuote = "#";
                this.sqlSettings.sqlWildCard  = "%";
            }
            else if (this.IsSqlServerEngine(dbEngine))
            {
                this.sqlSettings.sqlDateQuote = "'";
                this.sqlSettings.sqlWildCard  = "%";

            }
            else
            {
                this.sqlSettings.sqlDateQuote = "#";
                this.sqlSettings.sqlWildCard  = "%";
            }
            this.sqlSettings.dbEngine = dbEngine;            
        }

        /// <summary>
        /// A ':' in a .NET custom format is replaced by the culture's time separator. Quoting it as
        /// "':'" makes it a literal colon: "yyyy-MM-dd HH:mm:ss" becomes "yyyy-MM-dd HH':'mm':'ss".
        /// The whole format is left as is when the first colon is at position 0 or already follows
        /// a quote. Every colon is replaced, based only on the first one's position.
        /// </summary>
        public string FixTimeFormat(string format)
        {
            var index = format.IndexOf(':');
            if (index != -1)
            {
                if (index != 0)
                { 
                    if( format[index -1] != '\'')
                    {
                        return format.Replace(":", "':'");
                    }
                }
            }
            return format;
        }

        public void InitializeSqlSettings(string dbEngine, string sqlDateTimeFormat)
        {
            // The engine-based defaults are applied first, and the date-time format is set only
            // afterwards, with colons quoted.
            this.InitializeSqlSettings(dbEngine);
            this.sqlSettings.sqlDateTimeFormat = this.FixTimeFormat(sqlDateTimeFormat);
        }

        /// <summary>
        /// No duplicate-name check is made here; MergeQueries calls QueryExists before adding.
        /// </summary>
        public bool AddQuery(IsQuery query)
        {
            var retVal = false;
            try
            {
                this.queryList.Add(query);
                retVal = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "Exception adding a query", 10, ClassName);
            }
            return retVal;
        }

        /// <summary>
        /// List.Remove drops the first entry equal to the query, and Insert then places it at
        /// index. index is counted in the list after removal, so it must be from 0 to Count after
        /// removal. A query not yet in the list is simply inserted.
        /// </summary>
        public bool SetQueryOrder(int index, IsQuery query)
        {
            var retVal = false;
            try
            {
                this.queryList.Remove(query);
                this.queryList.Insert(index, query);
                retVal = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "Exception setting query order", 25, ClassName);
            }
            return retVal;
        }

        public bool Clear()
        {
            var retVal = false;
            try
            {
                this.queryList.Clear();
                retVal = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "Exception clearing queries", 30, ClassName);
            }
            return retVal;
        }

        /// <summary>
        /// Returns true whether or not the query was in the list. Matching uses the query's Equals,
        /// so a different IsQuery object with the same name is not removed.
        /// </summary>
        public bool RemoveQuery(IsQuery queryToRemove)
        {
            var retVal = false;
            try
            {
                if (this.queryList.Contains(queryToRemove))
                {
                    this.queryList.Remove(queryToRemove);
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "Exception removing query", 15, ClassName);
            }
            return retVal;
        }

        /***********************************************************************/
        /// <summary>
        /// Save the queries settings to the givent file
        /// </summary>
        /// <param name="filename">
        /// Full path to the file to save the queries to
        /// </param>
        /***********************************************************************/
        public bool SaveQueries(string filename)
        {
            var retVal = false;
            try
            {
                // The whole document is built in memory and written with File.WriteAllText only at
                // the end. An exception while building leaves any existing file as it was. The XML
                // declaration is written by hand as a processing instruction, and WriteAllText
                // writes the text as UTF-8.
                using (var sw = new StringWriter())
                {
                    using (var xtw = new XmlTextWriter(sw))
                    {
                        xtw.Formatting = System.Xml.Formatting.Indented;
                        xtw.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                        xtw.WriteStartElement("Queries");
                        foreach (IsQuery query in this.queryList)
                        {
                            xtw.WriteStartElement("Query");

                            // Element names and order mirror what LoadQueries reads back. Booleans
                            // are written through ToString as "True" or "False", which bool.Parse
                            // accepts on reload.
                            xtw.WriteElementString("Name", query.queryName);

                            xtw.WriteElementString("Description", query.queryDesc);

                            xtw.WriteElementString("SqlWHERE", query.sqlWhere);

                            xtw.WriteElementString("SqlORDER", query.sqlOrder);

                            xtw.WriteElementString("CaseSensitive", query.caseSensitive.ToString());

                            xtw.WriteElementString("ShowGross", query.showGross.ToString());

                            xtw.WriteElementString("KindOfQuery", query.kindOfQry.ToString());

                            xtw.WriteElementString("SqlJOIN", query.sqlJoin.ToString());

                            xtw.WriteElementString("SqlFROM", query.sqlFrom.ToString());

                            xtw.WriteElementString("DefaultSort", query.defaultSort);

                            xtw.WriteElementString("DefaultSortOrder", query.defaultSortOrder);

                            xtw.WriteEndElement();
                        }
                        xtw.WriteEndElement();
                        xtw.Flush();
                    }
                    System.IO.File.WriteAllText(filename, sw.ToString());
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, $"Exception in SaveQueries for {filename}", 20, ClassName);
            }
            return retVal;
        }

        public bool SaveQueries(string filename, DataSet ds)
        {
            XmlTextWriter xtw = null;
            var retVal = false;
            try
            {
                string dir = System.IO.Path.GetDirectoryName(filename), fileName = System.IO.Path.GetFileName(filename);
                // Unlike the other overload, this writes straight into the file, with a UTF-8
                // encoding that emits a byte-order mark. The file is created or truncated as soon
                // as the writer opens.
                using (xtw = new XmlTextWriter(filename, new System.Text.UTF8Encoding(true)))
                {
                    xtw.Formatting = System.Xml.Formatting.Indented;
                    xtw.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                    xtw.WriteStartElement("Queries");
                    // Only the first table is written; a DataSet with no tables produces an empty
                    // Queries element.
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            xtw.WriteStartElement("Query");

                            // These columns are required: any missing one throws, and the method
                            // logs and returns false, leaving a partial file. DefaultSort and
                            // DefaultSortOrder are not written by this overload.
                            xtw.WriteElementString("Name", row["QueryName"].ToString());

                            xtw.WriteElementString("Description", row["QueryDesc"].ToString());

                            xtw.WriteElementString("SqlWHERE", row["SqlWhere"].ToString());

                            xtw.WriteElementString("SqlORDER", row["SqlOrder"].ToString());

                            xtw.WriteElementString("CaseSensitive", row["CaseSensitive"].ToString());

                            xtw.WriteElementString("ShowGross", row["ShowGross"].ToString());

                            xtw.WriteElementString("KindOfQuery", row["QueryKind"].ToString());

                            xtw.WriteElementString("SqlJOIN", row["SqlJoin"].ToString());

                            xtw.WriteElementString("SqlFROM", row["SqlFrom"].ToString());
                            //Check if we have custom columns to save
                            try
                            {
                                // TypesCol and TitleCol are written only when the table has them,
                                // and a failure here is ignored so the rest of the query element
                                // is still closed and written.
                                if (row.Table.Columns["TypesCol"] != null)
                                {
                                    xtw.WriteElementString("TypesCol", row["TypesCol"].ToString());
                                }
                                //Check if we have custom cols title to save
                                if (row.Table.Columns["TitleCol"] != null)
                                {
                                    xtw.WriteElementString("TitleCol", row["TitleCol"].ToString());
                                }
                            }
                            catch
                            { 
                            }

                            xtw.WriteEndElement();
                        }
                    }
                    xtw.WriteEndElement();
                    xtw.Flush();

                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, $"Exception in SaveQueries for {filename}", 45, ClassName);
            }
            return retVal;
        }
        #endregion
        #region Misc Methods

        /***********************************************************************/
        /// <summary>
        /// Format a SQL clause given the passed dataType and operator.
        /// This method "calls" FormatSql(dataType, fieldName, op, fieldValue, bool smartProcessing, bool useDataViewFormat)
        /// with 'smartProcessing' = true and 'useDataViewFormat' = false.
        /// </summary>
        /// <param name="dataType">Data type of the field the operator will be applied to (date, string, bool).</param>
        /// <param name="fieldName">Field name in the table associated with the query.</param>
        /// <param name="op">The operator to apply (=, >, <, >=, <=).</param>
        /// <param name="fieldValue">User's value entered in the query right portion.</param>
        /// <returns></returns>
        /***********************************************************************/
        public string FormatSql(string dataType, string fieldName, string op, string fieldValue)
        {
            // Uses smartProcessing true and useDataViewFormat false, so a date value covers its
            // whole day.
            return FormatSql(dataType, fieldName, op, fieldValue, true);
        }

        /***********************************************************************/
        /// <summary>
        /// Format a SQL clause given the passed dataType and operator.
        /// This method "calls" FormatSql(dataType, fieldName, op, fieldValue, bool smartProcessing, bool useDataViewFormat)
        /// with 'useDataViewFormat' = false.
        /// </summary>
        /// <param name="dataType">Data type of the field the operator will be applied to (date, string, bool).</param>
        /// <param name="fieldName">Field name in the table associated with the query.</param>
        /// <param name="op">The operator to apply (=, >, <, >=, <=).</param>
        /// <param name="fieldValue">User's value entered in the query right portion.</param>
        /// <param name="smartProcessing">
        /// When processing dates, if true the date is expanded to the whole day it falls in.
        /// If false, the value is compared as entered.
        /// </param>
        /// <returns></returns>
        /***********************************************************************/
        public string FormatSql(string dataType, string fieldName, string op, string fieldValue, bool smartProcessing)
        {
            // useDataViewFormat is false, so date bounds are written with sqlDateTimeFormat
            // instead of through CONVERT.
            return FormatSql(dataType, fieldName, op, fieldValue, smartProcessing, false);
        }

        // DrameTix.AnalyticsFrm builds its date filters under these names (a clause, and a date clause with
        // the whole-day and data-view options): they are FormatSql.
        public string Expression(string dataType, string fieldName, string op, string fieldValue)
        {
            return FormatSql(dataType, fieldName, op, fieldValue);
        }

        public string ExpressionDate(string dataType, string fieldName, string op, string fieldValue, bool smartProcessing, bool useDataViewFormat)
        {
            // Passes all six arguments through unchanged.
            return FormatSql(dataType, fieldName, op, fieldValue, smartProcessing, useDataViewFormat);
        }

        /***********************************************************************/
        /// <summary>
        /// Format a SQL clause given the passed dataType and operator.
        /// </summary>
        /// <param name="dataType">Data type of the field the operator will be applied to (date, string, bool).</param>
        /// <param name="fieldName">Field name in the table associated with the query.</param>
        /// <param name="op">The operator to apply (=, >, <, >=, <=).</param>
        /// <param name="fieldValue">User's value entered in the query right portion.</param>
        /// <param name="smartProcessing">
        /// When processing dates, if true the date is expanded to the whole day it falls in.
        /// If false, the value is compared as entered.
        /// </param>
        /// <param name="useDataViewFormat">
        /// Indicates if the date field is compared through 'CONVERT(datetime, fieldName, 121)' with invariant
        /// date values, or directly with values formatted using the SQL date time format (only concerned with date fields).
        /// </param>
        /// <returns></returns>
        /***********************************************************************/
        public string FormatSql(string dataType, string fieldName, string op, string fieldValue, bool smartProcessing, bool useDataViewFormat)
        {
            DateTime dt1;
            DateTime dt2;
            DateTime parsedDate;


            string retVal = string.Empty;


            // A null value is left null, so the branches below that call methods on fieldValue
            // need a value; the string branch uses ?. and turns null into ''.
            if (string.IsNullOrEmpty(fieldValue) == false)
            {
                fieldValue = fieldValue.Trim();
            }
            // The name match is case-sensitive. For these two fields every single quote is removed
            // from the value before date parsing, so a quoted date such as '…' parses as a bare
            // date.
            if (string.Compare(fieldName, "CreationDate") == 0
               ||
               string.Compare(fieldName, "LastUpdate") == 0)
            {
                fieldValue = fieldValue.Replace("'", "");
            }

            // A value equal to "IsAgent." (any case) is emitted as is, unquoted, whatever the data
            // type, giving "field op IsAgent.".
            if (string.Compare(fieldValue, "IsAgent.", true) == 0)
            {
                retVal = string.Format("{0} {1} {2}", fieldName, op, fieldValue);
            }
            else
            {
                
                if (dataType == DbUtils.SqlDateType)
                {
                    // The current culture's format is cloned so that setting ShortDatePattern
                    // changes a writable copy and never the thread's culture. DateTime.Parse then
                    // reads the value with sqlDateTimeFormat as its short-date pattern and throws
                    // FormatException on text it cannot read; this method does not catch it.
                    var dateFormat = (DateTimeFormatInfo)CultureInfo.CurrentCulture.DateTimeFormat.Clone();
                    dateFormat.ShortDatePattern = this.sqlSettings.sqlDateTimeFormat;
                    parsedDate = DateTime.Parse(fieldValue, dateFormat);

                    if (smartProcessing)
                    {
                        // dt1 is midnight at the start of the parsed day and dt2 the next
                        // midnight, so a value with any time of day stands for that whole day.
                        this.GetStartEndDate(parsedDate, out dt1, out dt2);

                        // "=" becomes a half-open range for the day: field >= start AND field <
                        // next midnight. It is wrapped in CONVERT(datetime, field, 121) when
                        // useDataViewFormat is set.
                        if (op == "=")
                        {
                            if (useDataViewFormat)
                            {
                                // Passing the invariant DateTimeFormat makes the bare {2} and {3}
                                // DateTime items format with the invariant general pattern, not
                                // with sqlDateTimeFormat.
                                retVal = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "(CONVERT(datetime, {0}, 121) >= {1}{2 }{1}) AND (CONVERT(datetime, {0}, 121) < {1}{3}{1})",
                                    fieldName,
                                    this.sqlSettings.sqlDateQuote,
                                    dt1,
                                    dt2);
                            }
                            else 
                            {
                                retVal = string.Format("{0} >= {1}{2}{1} AND {0} < {1}{3}{1}",
                                    fieldName,
                                    this.sqlSettings.sqlDateQuote,
                                    dt1.ToString(this.sqlSettings.sqlDateTimeFormat),
                                    dt2.ToString(this.sqlSettings.sqlDateTimeFormat));
                            }
                        }
                        else if (op == ">" || op == ">=")
                        {
                            if (useDataViewFormat)
                            {
                                retVal = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "(CONVERT(datetime, {0}, 121) {1} {2}{3}{2})",
                                    fieldName,
                                    op,
                                    this.sqlSettings.sqlDateQuote,
                                    op == ">=" ? dt1 : dt2);
                            }
                            else
                            {
                                retVal = string.Format("{0} {1} {2}{3}{2}",
                                    fieldName,
                                    op,
                                    this.sqlSettings.sqlDateQuote,
                                    (op == ">=" ? dt1 : dt2).ToString(this.sqlSettings.sqlDateTimeFormat));
                            }
                        }
                        else if (op == "<" || op == "<=")
                        {
                            if (useDataViewFormat)
                            {
                                retVal = string.Format(CultureInfo.InvariantCulture.DateTimeFormat, "(CONVERT(datetime, {0}, 121) {1} {2}{3}{2})",
                                    fieldName,
                                    op == "<=" ? "<" : op,
                                    this.sqlSettings.sqlDateQuote,
                                    op == "<=" ? dt2 : dt1);
                            }
                            else
                            {
                                retVal = string.Format("{0} {1} {2}{3}{2}",
                                    fieldName,
                                    op == "<=" ? "<" : op,
                                    this.sqlSettings.sqlDateQuote,
                                    (op == "<=" ? dt2 : dt1).ToString(this.sqlSettings.sqlDateTimeFormat));
                            }
                        }
                    }
                    else
                    {
                        // Without smart processing the parsed date is not used in the output: the
                        // trimmed text goes out between date quotes exactly as entered, after the
                        // parse above has checked it.
                        retVal = string.Format("{0} {1} {2}{3}{2}",
                                    fieldName, 
                                    op,
                                    this.sqlSettings.sqlDateQuote,
                                    fieldValue);
                    }
                }
                else
                {
                    if (dataType == DbUtils.SqlStrType)
                    {
                        // Single quotes are doubled and the result is wrapped in quotes, so O'Neil
                        // becomes 'O''Neil'.
                        fieldValue = $"'{fieldValue?.Replace("'", "''")}'";
                        retVal     = string.Format("{0} {1} {2}", fieldName, op, fieldValue);
                    }
                    else if (dataType == DbUtils.SqlBooleanType)
                    {
                        // bool.Parse accepts only "true" or "false" (any case) and throws
                        // otherwise. True maps to -1 on Oracle engines and 1 elsewhere; false maps
                        // to 0. The number is written quoted, as '1' or '-1'.
                        var  boolValue  = bool.Parse(fieldValue);
                        var  convertVal = 0;
                        if (this.IsOracleEngine(this.sqlSettings.dbEngine))
                        {
                            convertVal = (boolValue ? -1 : 0);
                        }
                        else
                        {
                            convertVal = boolValue ? 1 : 0;
                        }

                        fieldValue = $"'{convertVal}'";
                        retVal = string.Format("{0} {1} {2}", fieldName, op, fieldValue);
                    }
                    else
                    {
                        // Any other data type is handled as text. LIKE wraps the escaped value in
                        // the wildcard on both sides: abc becomes '%abc%' when the wildcard is
                        // '%'. Any other operator gets plain quoting.
                        if (string.Compare(op, "LIKE", true) == 0)
                        {
                            if (fieldValue.Contains("'"))
                            {
                                fieldValue = fieldValue.Replace("'", "''");
                            }
                            fieldValue = string.Format("'{0}{1}{0}'", this.sqlSettings.sqlWildCard, fieldValue);
                            retVal = string.Format("{0} {1} {2}", fieldName, op, fieldValue);
                        }
                        else
                        {
                            if (fieldValue.Contains("'"))
                            {
                                fieldValue = fieldValue.Replace("'", "''");
                            }

                            fieldValue = $"'{fieldValue}'";

                            retVal = string.Format("{0} {1} {2}", fieldName, op, fieldValue);
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Process a field value and add the quotes and escape character if needed depending on users field format.
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="fieldValue"></param>
        public string FormatSqlValue(string dataType, string fieldValue)
        {
            // Builds only a value with no field or operator, and errors are logged rather than
            // thrown: a null value, an unparsable boolean and similar cases return an empty
            // string.
            bool boolValue;
           
            var    retVal  = string.Empty;
            
            try
            {
                var t = fieldValue.Length;
                // A date is wrapped in sqlDateQuote but not parsed or reformatted, and an int is
                // passed through with no check that it is numeric.
                if (dataType == DbUtils.SqlDateType)
                {
                    retVal = string.Format("{0}{1}{0}", this.sqlSettings.sqlDateQuote, fieldValue);
                }
                else if (dataType == DbUtils.SqlIntType)
                {
                    retVal = string.Format("{0}", fieldValue);
                }
                else if (dataType == DbUtils.SqlBooleanType)
                {
                    // The boolean becomes -1/0 on Oracle and 1/0 elsewhere, and is written
                    // unquoted here, unlike FormatSql which quotes it.
                    boolValue = bool.Parse(fieldValue);
                    var  convertVal = 0;
                    if (this.IsOracleEngine(this.sqlSettings.dbEngine))
                    {
                        convertVal = (boolValue ? -1 : 0);
                    }
                    else
                    {
                        convertVal = boolValue ? 1 : 0;
                    }
                    retVal = string.Format("{0}", convertVal);
                }
                else
                {
                    // Text values have single quotes doubled and are wrapped in single quotes;
                    // both engine branches produce the same result.
                    fieldValue = fieldValue.Replace("'", "''");
                    if (DbUtils.GetDbEngineString(this.DbEngine).Contains("sqlserver"))
                    {
                        retVal = string.Format("'{0}'", fieldValue);
                    }
                    else
                    {
                        retVal = string.Format("'{0}'", fieldValue);
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, $"Exception in FormatSqlValue for {dataType} :: {fieldValue}", 55, ClassName);
            }
            return retVal;
        }

        /// <summary>
        /// Allows to easily escape SQL operators and functions from the specified clause.
        /// </summary>
        /// <param name="sql">Sql string to escape.</param>
        /// <returns>string</returns>
        public static string EscapeSqlClause(string sql)
        {
            // Every double quote becomes a single quote, so Name = "abc" turns into Name = 'abc'.
            // Null and empty input come back unchanged.
            if(!string.IsNullOrEmpty(sql))
            {
                return sql.Replace("\"", "'");
            }
            return sql;
        }

        /// <summary>
        /// This macro allows to parse a passed clause (can be tables relations, where, order by, etc) and replace
        /// known date variables with the equivalent SQL formatted dates.
        /// This version of the method (without a date argument) will assume that the current date and time will be used
        /// for the current date time variable.
        /// The other version of this method allows to pass a datetime, in this case, passing this date makes sense when users
        /// want to receive messages or run containment query alerts in a specific time grid (like an email report).
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string ParseSql(string sql)
        {
            // DateTime.MinValue tells the other overload to use DateTime.Now for CurrentDateTime.
            return ParseSql(sql, DateTime.MinValue);
        }

        public string ParseSql(string sql, DateTime dtDateArgument)
        {
            DateTime localDate;
            DateTime refDateStart;
            DateTime refDateEnd;
            DateTime diffDate;

            // The Today and Yesterday ranges come from the local clock at call time. Only
            // CurrentDateTime follows dtDateArgument. The month ranges come from DateTime.Now
            // inside GetLastMonth, so a passed date does not move them.
            localDate = DateTime.UtcNow.ToLocalTime();
            GetStartEndDate(localDate, out refDateStart, out refDateEnd);

            sql = this.ReplaceDateVariable(sql, refDateStart, "TodayStartTime");
            // TodayEndTime is the next midnight, not 23:59:59 of today; used with "<" it gives an
            // exclusive end.
            sql = this.ReplaceDateVariable(sql, refDateEnd, "TodayEndTime");

            if (dtDateArgument == DateTime.MinValue)
            {
                dtDateArgument = DateTime.Now;
            }
            sql = this.ReplaceDateVariable(sql, dtDateArgument, "CurrentDateTime");

            // YesterdayDateTime is midnight at the start of yesterday, and YesterdayEndTime is the
            // midnight that starts today.
            diffDate = localDate.AddDays(-1);
            GetStartEndDate(diffDate, out refDateStart, out refDateEnd);
            sql = this.ReplaceDateVariable(sql, refDateStart, "YesterdayDateTime");
            sql = this.ReplaceDateVariable(sql, refDateEnd, "YesterdayEndTime");

            // Offset 1 gives the previous calendar month and 0 the current one. Both end at
            // 23:59:59 on the month's last day.
            GetLastMonth(1, out refDateStart, out refDateEnd);
            sql = this.ReplaceDateVariable(sql, refDateStart, "LastMonthDateTime");
            sql = this.ReplaceDateVariable(sql, refDateEnd, "LastMonthEndTime");

            GetLastMonth(0, out refDateStart, out refDateEnd);
            sql = this.ReplaceDateVariable(sql, refDateStart, "ThisMonthDateTime");
            sql = this.ReplaceDateVariable(sql, refDateEnd, "ThisMonthEndTime");

            return sql;
        }

        /***********************************************************************/
        /// <summary>
        /// Get the start time and end time given a particular localDate
        /// </summary>
        /***********************************************************************/
        public void GetStartEndDate(DateTime localDate, out DateTime dtStart, out DateTime dtEnd)
        {
            // get the begining o f the day.
            DateTime dteEndDate;
            // The time left until the next midnight is added to the input, which yields that
            // midnight; the start is 24 hours earlier. For 14:30, the span is 9:30, dtEnd is 00:00
            // the next day and dtStart is 00:00 the same day. An input already at midnight gives
            // that midnight and the one 24 hours later.
            TimeSpan timeTillEndOfDay = localDate.Date.AddHours(24) - localDate;
            dteEndDate = localDate + timeTillEndOfDay;
            dtStart = dteEndDate.AddHours(-24);
            dtEnd = dteEndDate;
        }

        /***********************************************************************/
        /// <summary>
        /// Get begining and ending dates of the month X months before the current month.
        /// If X is set to zero, the current month is used.
        /// </summary>
        /// <param name="numberOfMonths"></param>
        /// <param name="dtStart">The calculated begining of the period.</param>
        /// <param name="dtEnd">The end of the calculated period.</param>
        /***********************************************************************/
        public void GetLastMonth(int numberOfMonths, out DateTime dtStart, out DateTime dtEnd)
        {
            // The month is taken from DateTime.Now, and numberOfMonths counts back from it; a
            // negative value moves forward.
            DateTime linesLicenseDateTime = DateTime.Now;
            //Last month calculation
            DateTime monthStart = new DateTime(linesLicenseDateTime.Year, linesLicenseDateTime.Month, 1);
            if (numberOfMonths != 0)
            {
                dtStart = monthStart.AddMonths(-1 * numberOfMonths);
            }
            else
            {
                dtStart = monthStart;
            }
            // One month after the start, minus one day, plus 23:59:59 lands on the last second of
            // the month for 28-, 29-, 30- and 31-day months alike. With numberOfMonths 1 this is
            // the last day of the previous month at 23:59:59.
            var monthEnd = dtStart.AddMonths(1);
            monthEnd = monthEnd.AddDays(-1);
            monthEnd = monthEnd.AddHours(23);
            monthEnd = monthEnd.AddMinutes(59);
            dtEnd = monthEnd.AddSeconds(59);
        }

        public string GetFormattedDate()
        {
            // Format "d" uses ShortDatePattern, so today's date is written in sqlDateTimeFormat.
            // The clone keeps the change away from the thread's culture.
            var dateFormat = (DateTimeFormatInfo)CultureInfo.CurrentCulture.DateTimeFormat.Clone();
            dateFormat.ShortDatePattern = this.sqlSettings.sqlDateTimeFormat;
            var licenseDateTime = DateTime.Now;
            return licenseDateTime.ToString("d", dateFormat);
        }

        public string GetFormattedDate(DateTime dt)
        {
            var dateFormat = (DateTimeFormatInfo)CultureInfo.CurrentCulture.DateTimeFormat.Clone();
            dateFormat.ShortDatePattern = this.sqlSettings.sqlDateTimeFormat;
            // The time of day is dropped first, so a time part in sqlDateTimeFormat always shows
            // midnight.
            var licenseDateTime = dt.Date;
            return licenseDateTime.ToString("d", dateFormat);
        }

        public static bool IsLocalQueryFileMoreRecentThanServer(string localQueryFile, 
                                                                DateTime serverLastUpdate)
        {
            // A missing local file gives false. Otherwise true only when the local write time is
            // more than 3 seconds later than serverLastUpdate; a gap of 3 seconds or less counts
            // as not newer. GetLastWriteTime returns local time, so serverLastUpdate has to be in
            // local time for the comparison to line up.
            if(System.IO.File.Exists(localQueryFile))
            {
                //Get local file last write time
                var localFileLastWriteTime = System.IO.File.GetLastWriteTime(localQueryFile);
                if (DateTime.Compare(localFileLastWriteTime, serverLastUpdate) == 0)
                {
                    return false;
                }

                //Get the date difference between the two dates
                TimeSpan difference = localFileLastWriteTime - serverLastUpdate;

                //If local query is more recent than server query
                if (difference.TotalSeconds > 3)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsServerMoreRecentThanLocalQueryFile(string localQueryFile, 
                                                                DateTime serverLastUpdate)
        {
            // The mirror of the check above: true only when serverLastUpdate is more than 3
            // seconds after the local file's write time, and false when the file is missing.
            if (System.IO.File.Exists(localQueryFile))
            {
                //Get local file last write time
                var localFileLastWriteTime = System.IO.File.GetLastWriteTime(localQueryFile);
                if (DateTime.Compare(localFileLastWriteTime, serverLastUpdate) == 0)
                {
                    return false;
                }
               
                //Get the date difference between the two dates
                TimeSpan difference = serverLastUpdate - localFileLastWriteTime;

                //If server query is more recent than local query
                if (difference.TotalSeconds > 3)
                {
                    return true;
                }
            }
            return false;
        }

        private string ReplaceDateVariable(string sql, 
                                           DateTime dt, 
                                           string varName)
        {
            // The search is for "[" plus the name, and each match must be closed by a later ']'.
            // Without one, endPos is -1 and Substring throws, and ParseSql does not catch the
            // exception.
            var pos = sql.IndexOf("[" + varName);
            while (pos != -1)
            {
                DateTime date = dt;
                var endPos   = sql.IndexOf(']', pos);
                var variable = sql.Substring(pos, endPos - pos + 1);

                //Check if we have a +/- offset, ex: [TodayStartTime+2d]
                var signPos = variable.IndexOfAny(new char[] { '+', '-' });
                if (signPos != -1)
                {
                    var sign   = variable[signPos];
                    // The text between the sign and the closing bracket is the offset. For
                    // "[TodayStartTime+2d]" the sign is at 15 and the length is 19, so
                    // Substring(16, 2) yields "2d": unit 'd', amount 2, two days later.
                    var amount = variable.Substring(signPos + 1, variable.Length - signPos - 2);
                    amount = amount.Trim();
                    // With no trailing letter the amount counts days. Units are case-sensitive:
                    // 'm' is minutes and 'M' is months. Any other letter is stripped but leaves
                    // the date unchanged. int.Parse throws on a non-numeric amount.
                    var unit = 'd';
                    if (char.IsLetter(amount[amount.Length - 1]))
                    {
                        unit   = amount[amount.Length - 1];
                        amount = amount.Remove(amount.Length - 1, 1);
                    }
                    var offset = int.Parse(amount);
                    if (sign == '-')
                    {
                        offset = -offset;
                    }
                    if (unit == 'd')
                    {
                        date = dt.AddDays(offset);
                    }
                    else if (unit == 'h')
                    {
                        date = dt.AddHours(offset);
                    }
                    else if (unit == 'm')
                    {
                        date = dt.AddMinutes(offset);
                    }
                    else if (unit == 's')
                    {
                        date = dt.AddSeconds(offset);
                    }
                    else if (unit == 'M')
                    {
                        date = dt.AddMonths(offset);
                    }
                }
                // string.Replace swaps every copy of this exact variable text, such as every
                // "[TodayEndTime-1h]", in one pass. The date is written with the colon-quoted
                // sqlDateTimeFormat under the invariant culture, between date quotes. Each pass
                // removes at least the matched text, so the search loop ends once no "[name" is
                // left.
                sql = sql.Replace(variable, string.Format("{0}{1}{2}",
                                                          this.sqlSettings.sqlDateQuote,
                                                          date.ToString(this.FixTimeFormat(this.sqlSettings.sqlDateTimeFormat), CultureInfo.InvariantCulture),
                                                          this.sqlSettings.sqlDateQuote));

                pos = sql.IndexOf("[" + varName);
            }
            return sql;
        }

        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// These properties read and write fields of sqlSettings directly, so a change here is seen
        /// by FormatSql, FormatSqlValue and ParseSql on their next call.
        /// </summary>
        public string SqlDateQuote
        {
            get
            {
                return this.sqlSettings.sqlDateQuote;
            }
            set
            {
                this.sqlSettings.sqlDateQuote = value;
            }
        }

        public string SqlDateFieldFormat
        {
            get
            {
                return this.sqlSettings.sqlDateFieldFormat;
            }
            set
            {
                this.sqlSettings.sqlDateFieldFormat = value;
            }
        }

        public string DbEngine
        {
            get
            {
                return this.sqlSettings.dbEngine;
            }
            set
            {
                this.sqlSettings.dbEngine = value;
            }
        }

        public string SqlDateValueFormat
        {
            get
            {
                return this.sqlSettings.sqlDateValueFormat;
            }
            set
            {
                this.sqlSettings.sqlDateValueFormat = value;
            }
        }

        /// <summary>
        /// Replacing the settings object here affects all later clause building, like the
        /// SqlSettings constructor overload does.
        /// </summary>
        public SqlSettings SQLSettings
        {
            get
            {
                return this.sqlSettings;
            }
            set
            {
                this.sqlSettings = value;
            }
        }
        #endregion
        #region Misc Properties
        /// <summary>
        /// Stored and returned as given; no other member of this class reads or fills it.
        /// </summary>
        public Hashtable HtFieldNames
        {
            get 
            {
                return this.htFieldNames; 
            }
            set 
            {
                this.htFieldNames = value; 
            }
        }
        #endregion
        #region util methods

        /// <summary>
        /// Merge the queries contained in the src file into the target query file
        /// </summary>
        /// <param name="srcFile"></param>
        /// <param name="tgtFile"></param>
        /// <param name="queryNames"></param>
        /// <returns></returns>
        public static bool MergeQueries(string srcFile, 
                                        string tgtFile, 
                                        string[] queryNames)
        {
            var retVal = false;
            try
            {
                // Both files must already exist; otherwise nothing is read or written and the
                // result is false.
                if (System.IO.File.Exists(srcFile) == false 
                    || 
                    System.IO.File.Exists(tgtFile) == false)
                {
                    return false;
                }

                var srcMgr = new IsQueriesMgr();
                srcMgr.LoadQueries(srcFile);

                var tgtMgr = new IsQueriesMgr();
                tgtMgr.LoadQueries(tgtFile);

                // A source query is added only when the target has no query of that name, ignoring
                // case. The check runs against the growing target list, so a second same-named
                // query in the source is skipped too. The source IsQuery objects are added
                // directly, not copied.
                foreach (var query in srcMgr.Queries)
                {
                    // If query is in the file do NOT insert it
                    if (tgtMgr.QueryExists(query.queryName) == false)
                    {
                        tgtMgr.AddQuery(query);
                    }
                }
                // Save the query file
                retVal = tgtMgr.SaveQueries(tgtFile);

            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, $"Exception while merging query file {srcFile} into {tgtFile}", 35, ClassName);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the first query whose name matches ignoring case, or null when none matches or
        /// the list is null.
        /// </summary>
        public IsQuery GetQuery(string queryName)
        {
            if (this.queryList == null)
            {
                return null;
            }
            foreach (var query in this.queryList)
            {
                if (string.Compare(query.queryName, queryName, true) == 0)
                {
                    return query;
                }
            }
            return null;
        }

        #endregion
    }
}
