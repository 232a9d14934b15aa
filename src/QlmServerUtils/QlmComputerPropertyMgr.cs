using System;
using System.Data;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.IO;
using QlmSvcLib;
using QlmSvcLib.ComputerPropertiesDsTableAdapters;
using QlmSvcLib.EventLogDsTableAdapters;

using QlmLicenseLib;
using PelreBex;

namespace QlmServerUtils
{
	/// <summary>
	/// Holds an in-memory list of per-computer records (activation key, computer ID, blocked value)
	/// and moves it to and from the database, XML files, XML text and serialized data sets. Every
	/// database call builds its own table adapter and points it at the context's connection string
	/// when one is set.
	/// </summary>
	public class QlmComputerPropertyMgr
	{
		private const string unitName = "QlmComputerPropertyMgr";

		#region Private Member Variables

		/// <summary>
		/// Events stay on so bound views see each add and remove. The load methods append to this
		/// list, and only LoadFromXmlDocument clears it first.
		/// </summary>
		private BindingList<QlmComputerProperty> computerProperties = new BindingList<QlmComputerProperty>();

        /// <summary>
        /// May be null. Then every adapter keeps the connection string it was created with.
        /// </summary>
        private QlmServerHelper.QlmContext qlmContext;

		/// <summary>
		/// Stays at DateTime.MinValue until a load succeeds, so a caller can tell the list was
		/// never filled.
		/// </summary>
		private DateTime lastUpdate = DateTime.MinValue;

        #endregion
        #region Class Constructors

        public QlmComputerPropertyMgr(QlmServerHelper.QlmContext qlmContext)
        {
            this.qlmContext = qlmContext;
            InitializeBindingList();
        }

		#endregion
		#region Private Methods

        private void InitializeBindingList()
        {
            computerProperties.RaiseListChangedEvents = true;
            computerProperties.AllowNew = true;
            computerProperties.AllowRemove = true;
        }

        #endregion
        #region Public Properties

        public DateTime LastUpdate
		{
			get { return lastUpdate; }
			set { lastUpdate = value; }
		}

		#endregion
		#region Public Methods

        /// <summary>
        /// Get ComputerProperties DataSet containing all ComputerProperties in the
        /// ComputerProperties table in SQL Database.
        /// </summary>
        /// <returns> DataSet of all ComputerProperties in database or null if none found.</returns>
        public DataSet DbGetAllComputerProperties()
        {
            // The adapter's connection is replaced only when the context yields a non-empty
            // string. Otherwise it keeps its default.
            var computerPropertiesTableAdapter = new ComputerPropertiesTableAdapter();
            if (qlmContext != null)
            {
                if (!string.IsNullOrEmpty(qlmContext?.ConnectionString))
                {
                    computerPropertiesTableAdapter.Connection.ConnectionString = qlmContext?.ConnectionString;
                }
            }
            // AcceptChanges marks the fetched rows Unchanged before they are merged, so the
            // returned set carries no pending changes.
            var dt = computerPropertiesTableAdapter.GetComputerPropertiesData();
            if (dt.Rows.Count > 0)
            {
                dt.AcceptChanges();
                DataSet ds = new DataSet();
                // Merging an array of rows gives the new DataSet its own copy of the schema and
                // data, detached from the adapter's table.
                DataRow[] rows = new DataRow[dt.Rows.Count];
                int i = 0;
                foreach (var row in dt)
                {
                    rows[i] = row;
                    i++;
                }
                ds.Merge(rows);
                return ds;
            }
            else
            {
                LogEvent(unitName, 80, QlmApp.EventType.Information, "0", "", "Empty DataSet returned calling QlmDataMgr.GetAllComputerProperties()");
                // An empty table gives null, not an empty DataSet, so callers must check for null.
                return null;
            }
        }
		/// <summary>
		/// Get ComputerProperties DataSet containing search result of query of ComputerProperties table in SQL Database
		/// where ActivationKey = activationKey param.
		/// </summary>
		/// <param name="activationKey"> Activation key code associated with computers.</param>
		/// <returns> DataSet of ComputerProperties containing rows that match query ActivationKey = activationKey or null if none found.</returns>
		public DataSet DbGetComputerProperties(string activationKey)
		{
			var computerPropertiesTableAdapter = new ComputerPropertiesTableAdapter();
            if (qlmContext != null)
            {
                if (!string.IsNullOrEmpty(qlmContext?.ConnectionString))
                {
                    computerPropertiesTableAdapter.Connection.ConnectionString = qlmContext?.ConnectionString;
                }
            }
            var dt = computerPropertiesTableAdapter.GetComputerPropertiesByActivationKey(activationKey);
			if (dt.Rows.Count > 0)
			{
				dt.AcceptChanges();
				DataSet ds = new DataSet();
				DataRow[] rows = new DataRow[dt.Rows.Count];
				int i = 0;
				foreach (var row in dt)
				{
					rows[i] = row;
					i++;
				}
				ds.Merge(rows);
				return ds;
			}
			else
			{
				// The log text ends with "for " and leaves out the key. The key is not written to
				// the log.
				LogEvent(unitName, 90, QlmApp.EventType.Information, "ActivationKey", "", "Empty ComputerPropertiesTable DataSet returned for ");
				return null;
			}
		}
		/// <summary>
		/// Add, delete or update computer properties in qlmComputerProperties table based
		/// on activationKey and computerID key
		/// </summary>
		/// <remarks> Adds the record when no row was updated for the unique activationKey and computerID.
		/// </remarks>
		public void TransferComputerPropertiesToDb()
		{
			// Each record gets a fresh adapter, so a failure part way through leaves the earlier
			// records already written.
			foreach (var computerProperty in computerProperties)
			{
				var computerPropertiesTableAdapter = new ComputerPropertiesTableAdapter();
                if (qlmContext != null)
                {
                    if (!string.IsNullOrEmpty(qlmContext?.ConnectionString))
                    {
                        computerPropertiesTableAdapter.Connection.ConnectionString = qlmContext?.ConnectionString;
                    }
                }
                // The returned count decides the branch. If it is zero the record is inserted. If
                // a row matched and the record is flagged IsNew, that row is deleted. Otherwise
                // Blocked and the timestamp are rewritten.
                int? rowsUpdated = computerPropertiesTableAdapter.UpdateQuery(
					computerProperty.ActivationKey,
					computerProperty.ComputerID);
				if (rowsUpdated == 0)
					DbAddComputerProperty(computerProperty);
								else if (computerProperty.IsNew)
					computerPropertiesTableAdapter.DeleteQuery(
						computerProperty.ActivationKey, computerProperty.ComputerID);
                else
                    computerPropertiesTableAdapter.UpdateDataQuery(
                        computerProperty.Permissions, DateTime.Now, computerProperty.ActivationKey,
						computerProperty.ComputerID);
			}
		}
		/// <summary>
		/// Add new row to database table given new ComputerProperty object
		/// </summary>
		/// <param name="cp">ComputerProperty computer property with a ActivationKey and ComputerID.</param>
		public void DbAddComputerProperty(QlmComputerProperty cp)
		{
			var computerPropertiesTableAdapter = new ComputerPropertiesTableAdapter();
			if (qlmContext != null)
			{
				if (!string.IsNullOrEmpty(qlmContext?.ConnectionString))
				{
					computerPropertiesTableAdapter.Connection.ConnectionString = qlmContext?.ConnectionString;
				}
			}
			// The insert time comes from the local clock, not from the database server.
			computerPropertiesTableAdapter.InsertQuery(
				cp.ActivationKey, cp.ComputerID, cp.Permissions, DateTime.Now);
		}

		/// <summary>
		/// Updates the database row for given CP
		/// </summary>
		/// <param name="cp">ComputerProperty computer property with a ActivationKey and ComputerID.</param>
		public void DbUpdateUserGroup(QlmComputerProperty cp)
		{
			// Failures are logged at level 85 as Information and swallowed, so the caller gets no
			// sign that the update failed.
			try
			{
				var computerPropertiesTableAdapter = new ComputerPropertiesTableAdapter();
				{
					if (qlmContext != null)
					{
						if (!string.IsNullOrEmpty(qlmContext?.ConnectionString))
						{
							computerPropertiesTableAdapter.Connection.ConnectionString = qlmContext?.ConnectionString;
						}
					}
					computerPropertiesTableAdapter.UpdateDataQuery(
						cp.Permissions, DateTime.Now, cp.ActivationKey, cp.ComputerID);
				}
			}
			catch (Exception ex)
			{
				LogEvent(unitName, 85, QlmApp.EventType.Information, "", "", ex.ToString());
			}
		}

	    /// <summary>
		/// Add new ComputerProperty based on ComputerProperty object passed
		/// </summary>
		/// <param name="computerProperty"> ComputerProperty to add to collection</param>
		public void AddComputerProperty(QlmComputerProperty computerProperty)
		{
			computerProperties.Add(computerProperty);
		}

		/// <summary>
		/// Delete ComputerProperty based on ComputerProperty object passed
		/// </summary>
		/// <param name="computerProperty"> ComputerProperty to delete from collection</param>
		public void DeleteComputerProperty(QlmComputerProperty computerProperty)
		{
			computerProperties.Remove(computerProperty);
		}
		/// <summary>
		/// BindingList of complete ComputerProperties collection
		/// </summary>
        public BindingList<QlmComputerProperty> ComputerProperties
		{
			get { return computerProperties; }
		}
		/// <summary>
		/// BindingList collection of all ComputerProperties that are not flagged IsNew
		/// </summary>
		public BindingList<QlmComputerProperty> VisibleComputerProperties
		{
            get
            {
                // Builds a new list on each read, so changes to the result do not reach the
                // managed collection.
                var visibleList = new BindingList<QlmComputerProperty>();
                foreach (var computerProperty in computerProperties)
                {
                    if (!computerProperty.IsNew)
                        visibleList.Add(computerProperty);
                }
                return visibleList;
            }
		}
        /// <summary>
        /// Load ComputerProperties binding list from XML string containing QLM/ComputerProperty nodes.
        /// </summary>
        /// <param name="xmlContent">string xmlContent containing QLM/ComputerProperty node structure.</param>
        /// <returns> True is successful</returns>
		public bool LoadFromXmlContent(string xmlContent)
		{
			bool isSuccess = false;

			try
			{
                // A null xmlContent throws here. The catch reports it and the method returns
                // false.
                if (xmlContent.Length == 0)
                    return false;
                XmlDocument doc = new XmlDocument();
				// A null resolver stops the parser from fetching external entities or DTDs named
				// in the document.
				doc.XmlResolver = null;
				doc.LoadXml(xmlContent);
				isSuccess = LoadFromXmlDocument(doc);
			}
			catch (Exception ex)
			{
                QlmApp.RaiseException(ex, eventId: 25, methodName: $"{unitName}.LoadFromXmlContent()");
            }
			return isSuccess;
		}
        /// <summary>
        /// Load ComputerProperties binding list from XML file.
        /// </summary>
        /// <param name="filename">Path string specifying location of XML file on hard drive</param>
        /// <returns>True if successful.</returns>
		public bool LoadFromXml(string filename)
		{
			bool isSuccess = false;

			try
			{
                // A missing file returns false without raising anything.
                if (!File.Exists(filename))
                    return false;
                XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(filename);
				isSuccess = LoadFromXmlDocument(doc);
			}
			catch (Exception ex)
			{
				QlmApp.RaiseException(ex, eventId: 30, methodName: $"{unitName}.LoadFromXml()");
			}
			return isSuccess;
		}
		/// <summary>
		/// Load computer properties from database.
		/// </summary>
		/// <returns>True if rows were loaded.</returns>
		public bool LoadFromDb()
		{
			bool success = false;
			try
			{
				var computerPropertiesTableAdapter = new ComputerPropertiesTableAdapter();
				if (qlmContext != null)
				{
					if (!string.IsNullOrEmpty(qlmContext?.ConnectionString))
					{
						computerPropertiesTableAdapter.Connection.ConnectionString = qlmContext?.ConnectionString;
					}
				}
				var dt = computerPropertiesTableAdapter.GetComputerPropertiesData();
				if (dt.Rows.Count > 0)
				{
					dt.AcceptChanges();
					// Rows append to the current list without clearing it. Loading twice gives
					// duplicate records.
					foreach (var dr in dt)
						CreateComputerProperty(dr);
					LastUpdate = DateTime.Now;
					success = true;
				}
				else
					LogEvent($"{unitName}.LoadFromDb()", 80, QlmApp.EventType.Information, $"{unitName}.LoadFromDb()", "", "Empty DataSet returned calling QlmDataMgr.GetAllComputerProperties()");
			}
			catch (Exception ex)
			{
				QlmApp.RaiseException(ex, $"{unitName}.LoadFromDb failed", eventId: 70, methodName: $"{unitName}.LoadFromDb()");
			}

			return success;
		}
        /// <summary>
        /// Load ComputerProperty binding list from DataSet where source is result of previous call to
        /// GetComputerProperties().
        /// </summary>
        /// <param name="dataset">XML string representation of DataSet whose first table holds the computer properties.</param>
        /// <returns> True if successful.</returns>
        public bool LoadFromDataSet(string dataset)
		{
			bool isSuccess = false;
			try
			{
                if (string.IsNullOrEmpty(dataset))
                    return false;
                // A null result or a set with no tables still counts as success. LastUpdate is
                // then moved forward even though nothing was loaded.
                DataSet ds = QlmServerPropertyMgr.ReadDataSet(dataset);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                            CreateComputerProperty(dr);
                    }
                }
				isSuccess = true;
				LastUpdate = DateTime.Now;
			}
			catch (Exception ex)
			{
				QlmApp.RaiseException(ex, $"Failed on call to LoadFromDataSet({dataset})", eventId: 60, methodName: $"{unitName}.LoadFromDataSet()");
			}
			return isSuccess;
		}

        /// <summary>
        /// Returns null if building or adding the record throws. The exception is reported and the
        /// caller's loop goes on.
        /// </summary>
        private QlmComputerProperty CreateComputerProperty(DataRow dr)
        {
            QlmComputerProperty computerProperty = null;
            try
            {
                string activationKey = Trim(GetStringFromRow(dr, "ActivationKey"));
                string computerID = Trim(GetStringFromRow(dr, "ComputerID"));
                // A missing, null or non-int Blocked column gives -1.
                int blocked = GetIntFromRow(dr, "Blocked");

                computerProperty = new QlmComputerProperty(qlmContext, activationKey, computerID, blocked);
                computerProperties.Add(computerProperty);
            }
            catch (Exception ex)
            {
                QlmApp.RaiseException(ex, $"{unitName}.CreateComputerProperty failed", eventId: 65, methodName: $"{unitName}.CreateComputerProperty()");
            }

            return computerProperty;
        }

        /// <summary>
        /// Load ComputerProperties binding list from an XML document. Clears the existing collection.
        /// </summary>
        /// <param name="doc">XmlDocument containing QLM/ComputerProperty nodes.</param>
		/// <returns>True if successful.</returns>
		public bool LoadFromXmlDocument(XmlDocument doc)
		{
            QlmComputerProperty cp = default;

            bool isSuccess = false;
			try
			{
				// Cleared before parsing. If a node is bad, the list holds only the records read
				// before the failure.
				computerProperties.Clear();
				foreach (XmlNode cpNode in doc.SelectNodes("QLM/ComputerProperty"))
				{
					// A missing ActivationKey or ComputerID attribute gives a null reference here,
					// which aborts the whole load.
					var activationKey = cpNode.Attributes["ActivationKey"].Value;
					var computerID = cpNode.Attributes["ComputerID"].Value;
					// Blocked and IsNew are read through XmlFileIO with defaults of -1 and false
					// when they are absent.
					var blocked = cpNode.GetValue("Blocked", -1);
					var isNew = cpNode.GetValue("IsNew", false);

				    cp = new QlmComputerProperty(qlmContext, activationKey, computerID, blocked);
					cp.IsNew = isNew;
					computerProperties.Add(cp);
				}

				isSuccess = true;
                LastUpdate = DateTime.Now;
            }
			catch (Exception ex)
			{
				QlmApp.RaiseException(ex, methodName: $"{unitName}.LoadFromXmlDocument()", eventId: 35);
            }
			return isSuccess;
		}
		/// <summary>
		/// Save computer properties to xml string.
		/// </summary>
		/// <param name="xmlContent">Out string that will contain XML converted to string.</param>
		/// <returns>True if successful.</returns>
		public bool SaveToXml(out string xmlContent)
		{
			var isSuccess = false;
			xmlContent = string.Empty;
			try
			{
				{
					var withBlock = new PelreBex.IsXmlArgument();
					withBlock.AddFullElement("QLM");

					foreach (var cp in computerProperties)
					{
						withBlock.AddFullElement("ComputerProperty");
						// Spaces are stripped from the key, so "AB CD" is written as "ABCD".
						// ComputerID is written as is.
						withBlock.AddAttribute("ActivationKey", cp.ActivationKey.Replace(" ", ""));
						withBlock.AddAttribute("ComputerID", cp.ComputerID);
						withBlock.AddAttribute("Blocked", cp.Permissions.ToString());
						// The IsNew attribute is written only when true, so on reload a missing
						// attribute means not new.
						if (cp.IsNew)
							withBlock.AddAttribute("IsNew", cp.IsNew.ToString());
						withBlock.EndFullElement();
					}
					withBlock.EndFullElement();

					xmlContent = withBlock.GetStringFragment();
					isSuccess = true;
				}
			}
			catch (Exception ex)
			{
				QlmApp.RaiseException(ex, $"{unitName}.SaveToXml failed", eventId: 11, methodName: $"{unitName}.SaveToXml");
			}

			return isSuccess;
		}
		/// <summary>
		/// Save computer properties to xml file.
		/// </summary>
		/// <param name="filename">Path string to XML file location on hard drive.</param>
		/// <returns>True if successful.</returns>
		public bool SaveToXmlFile(string filename)
		{
			var isSuccess = false;
			try
			{
				// The writer is closed only on the success path. If writing throws, the file
				// handle stays open until collection.
				XmlTextWriter w = new XmlTextWriter(filename, Encoding.UTF8);
				{
					w.Formatting = Formatting.Indented;
					w.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
					w.WriteStartElement("QLM");
					foreach (var computerProperty in computerProperties)
					{
						w.WriteStartElement("ComputerProperty");
						// This file format never writes IsNew. Records flagged new lose that flag
						// on a round trip through the file.
						w.WriteAttributeString("ActivationKey", computerProperty.ActivationKey.Replace(" ", ""));
						w.WriteAttributeString("ComputerID", computerProperty.ComputerID);
						w.WriteAttributeString("Blocked", computerProperty.Permissions.ToString());
						w.WriteEndElement();
					}
					// WriteFullEndElement always emits </QLM>, even with no records, so the file
					// is never a self-closed root.
					w.WriteFullEndElement();
					w.Flush();
					w.Close();
					isSuccess = true;
				}
			}
			catch (Exception ex)
			{
				QlmApp.RaiseException(ex, $"{unitName}.SaveToXmlFile?filename={filename}", eventId: 10, methodName: $"{unitName}.SaveToXmlFile");
			}
			return isSuccess;
		}
        /// <summary>
        /// Save ComputerProperty collection to XML file.
        /// </summary>
        /// <param name="filename">Path string to XML file location on hard drive.</param>
        /// <param name="dataSet">XML string containing DataSet whose first table should be the result
        /// of a previous call to GetComputerProperties().</param>
        /// <returns>True if successful.</returns>
        public bool SaveToXml(string filename, string dataSet)
		{
			DataSet ds = null;
			bool isSuccess = false;
			try
			{
				{
					// The file is created before the data set is deserialized, so bad dataset text
					// still leaves a file containing only the header.
					XmlTextWriter w = new XmlTextWriter(filename, Encoding.UTF8);
					w.Formatting = Formatting.Indented;

					w.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
					w.WriteStartElement("QLM");
					ds = QlmServerPropertyMgr.ReadDataSet(dataSet);
					if (ds != null)
					{
						if (ds.Tables.Count > 0)
						{
							foreach (DataRow dr in ds.Tables[0].Rows)
							{
								w.WriteStartElement("ComputerProperty");
								w.WriteAttributeString("ActivationKey", Trim(GetStringFromRow(dr, "ActivationKey")));
								w.WriteAttributeString("ComputerID", Trim(GetStringFromRow(dr, "ComputerID")));
								// Blocked is copied as text with no trim. A missing column writes
								// an empty attribute.
								w.WriteAttributeString("Blocked", GetStringFromRow(dr, "Blocked"));
								w.WriteEndElement();
							}
						}
					}
					w.WriteFullEndElement();
					w.Flush();
					w.Close();
					isSuccess = true;
				}
			}
			catch (Exception ex)
			{
				QlmApp.RaiseException(ex, $"{unitName}.SaveToXml(string filename = {filename}, string dataSet)", eventId: 40, methodName: $"{unitName}.SaveToXml");
			}
			return isSuccess;
		}
        #endregion
        #region Private Methods

        /// <summary>
        /// Get property from DataRow where column is property.  DataRow came from DataSet
        /// where one of the columns is property.  You would use this method to pull the value
        /// that is in the property column.
        /// </summary>
        /// <param name="dr">DataRow with column = property needed.</param>
        /// <param name="property">Name of property/column</param>
        /// <returns>String of property value or empty if not found.</returns>
        private string GetStringFromRow(DataRow dr, string property)
        {
            try
            {
                // Every getter returns its fallback value for a missing column, a DBNull, or a
                // value that fails the cast. None of them throws.
                if (!dr.Table.Columns.Contains(property))
                    return string.Empty;
                if (!dr.IsNull(property))
                    return Convert.ToString(dr[property]);
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Get property from DataRow where column is property.  DataRow came from DataSet
        /// where one of the columns is property.  You would use this method to pull the value
        /// that is in the property column.
        /// </summary>
        /// <param name="dr">DataRow with column = property needed.</param>
        /// <param name="property">Name of property/column</param>
        /// <returns>Long of property value or -1 if not found.</returns>
        private long GetLongFromRow(DataRow dr, string property)
        {
            try
            {
                if (!dr.Table.Columns.Contains(property))
                    return -1;
                if (!dr.IsNull(property))
                    return (long)dr[property];
            }
            catch (Exception)
            {
                return -1;
            }
            return -1;
        }
        /// <summary>
        /// Get property from DataRow where column is property.  DataRow came from DataSet
        /// where one of the columns is property.  You would use this method to pull the value
        /// that is in the property column.
        /// </summary>
        /// <param name="dr">DataRow with column = property needed.</param>
        /// <param name="property">Name of property/column</param>
        /// <returns>Integer of property value or -1 if not found.</returns>
        private int GetIntFromRow(DataRow dr, string property)
        {
            try
            {
                if (!dr.Table.Columns.Contains(property))
                    return -1;
                if (!dr.IsNull(property))
                    return (int)dr[property];
            }
            catch (Exception)
            {
                return -1;
            }
            return -1;
        }
        /// <summary>
        /// Get property from DataRow where column is property.  DataRow came from DataSet
        /// where one of the columns is property.  You would use this method to pull the value
        /// that is in the property column.
        /// </summary>
        /// <param name="dr">DataRow with column = property needed.</param>
        /// <param name="property">Name of property/column</param>
        /// <returns>DateTime of property value or DateTime.MinValue if not found.</returns>
        private DateTime GetDateFromRow(DataRow dr, string property)
        {
            try
            {
                if (!dr.Table.Columns.Contains(property))
                    return DateTime.MinValue;
                if (!dr.IsNull(property))
                    return (DateTime)dr[property];
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
            return DateTime.MinValue;
        }
        /// <summary>
        /// Get property from DataRow where column is property.  DataRow came from DataSet
        /// where one of the columns is property.  You would use this method to pull the value
        /// that is in the property column.
        /// </summary>
        /// <param name="dr">DataRow with column = property needed.</param>
        /// <param name="property">Name of property/column</param>
        /// <returns>Boolean of property value or false if not found.</returns>
        private bool GetBooleanFromRow(DataRow dr, string property)
        {
            try
            {
                if (!dr.Table.Columns.Contains(property))
                    return false;
                if (!dr.IsNull(property))
                    return (bool)dr[property];
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        #endregion
        #region ComputerProperty Methods

        private static string Trim(string value)
        {
            return (value ?? string.Empty).Trim();
        }

        public QlmComputerProperty FindComputerProperty(string activationKey, string computerID)
		{
			// Both arguments and stored values are compared case-insensitively. Only the arguments
			// are trimmed, so stored values with padding will not match.
			activationKey = Trim(activationKey);
			computerID = Trim(computerID);
			foreach (var computerProperty in computerProperties)
			{
                if (string.Compare(activationKey, computerProperty.ActivationKey, true) == 0)
				{
					if (string.Compare(computerID, computerProperty.ComputerID, true) == 0)
						return computerProperty;
				}
			}
			return null;
		}

        #endregion

        #region ComputerID Methods

        /// <summary>
        /// A bit mask of the event types to log. An event is written only when every bit of its
        /// type value is set here. With 3, types 1 and 2 pass and type 4 is dropped.
        /// </summary>
        public static int loggingLevel = 3;

        /// <summary>
        /// Log an event to the SQL event log
        /// </summary>
        public void LogEvent(string source, int eventID, QlmApp.EventType type, string category, string user, string details)
        {
            // Logging must never throw into the caller, so any failure, including an unreachable
            // database, is swallowed.
            EventLogTableAdapter logAdapter = default;
            try
            {
                int curEventVal = (int)type;
                if ((loggingLevel & curEventVal) != curEventVal)
                    return;
                logAdapter = new EventLogTableAdapter();
                if (qlmContext != null)
                {
                    if (!string.IsNullOrEmpty(qlmContext?.ConnectionString))
                    {
                        logAdapter.Connection.ConnectionString = qlmContext?.ConnectionString;
                    }
                }
                if (string.IsNullOrEmpty(user))
                    user = GetWindowsUserName();
                // The type is narrowed to short for the table column.
                logAdapter.Insert(source, eventID, (short)type, DateTime.Now, category, user, Trim(details));
            }
            catch
            {
            }
        }
        /// <summary>
        /// This method is used when no reference is available to an existing connection such as when a strongly typed dataset has a method
        /// to append entries to an event log table in static manner.
        /// </summary>
        /// <param name="sqlConnectionString">A string which represents a connection string to the database.</param>
        /// <param name="source">A string which represents what tool/application is logging an event.</param>
        /// <param name="eventID">An integer event ID which can be used for referencing in source code general purpose.</param>
        /// <param name="type">An enumeration determining the event type.</param>
        /// <param name="category">A string which is of zero or more length to determine a subset of a tool that the event was associated with.</param>
        /// <param name="user">A string which is of zero or more length indicating what user performed the event.</param>
        /// <param name="details">A string which may contain text/details about why the event was logged.</param>
        public static void LogEvent(string sqlConnectionString, string source, int eventID, QlmApp.EventType type, string category, string user, string details)
        {
            try
            {
                int curEventVal = (int)type;
                if ((loggingLevel & curEventVal) != curEventVal)
                    return;
                EventLogTableAdapter logAdapter = new EventLogTableAdapter();
                logAdapter.Connection.ConnectionString = sqlConnectionString;
                if (string.IsNullOrEmpty(user))
                    user = GetWindowsUserName();
                logAdapter.Insert(source, eventID, (short)type, DateTime.Now, category, user, Trim(details));
            }
            catch
            {
            }
        }

        private static string GetWindowsUserName()
        {
            // Always returns an empty string, so a missing user is stored as an empty string.
            return string.Empty;
        }

        public bool IsComputerIDBlocked(string activationKey, string computerID)
        {
            // Non-short-circuit OR, so both checks always run. Either value missing means not
            // blocked.
            if (string.IsNullOrEmpty(activationKey) | string.IsNullOrEmpty(computerID))
                return false;
            var computerPropertiesTableAdapter = new ComputerPropertiesTableAdapter();
            if (qlmContext != null)
            {
                if (!string.IsNullOrEmpty(qlmContext?.ConnectionString))
                {
                    computerPropertiesTableAdapter.Connection.ConnectionString = qlmContext?.ConnectionString;
                }
            }
            var dt = computerPropertiesTableAdapter.GetComputerPropertyDataByKeyAndIdData(activationKey, computerID);

            if (dt is object && dt.Rows.Count > 0)
            {
                // Only the first matching row is used when duplicates exist.
                var cpRow = (ComputerPropertiesDs.ComputerPropertiesRow)dt.Rows[0];
                if (cpRow is not null)
                {
                    int blockedValue = cpRow.Blocked;

                    // For an exact key and ID match, -1 and 1 mean not blocked, and every other
                    // value means blocked.
                    if (blockedValue == -1)
                        return false;
                    else if (blockedValue == 1)
                        return false;
                    else
                        return true;
                }
            }
            else
            {
                // With no exact match, the first row for the key decides, and there only 1 means
                // blocked. So 1 is read the opposite way from the exact-match branch.
                var ct2 = computerPropertiesTableAdapter.GetComputerPropertiesByActivationKey(activationKey);
                if (ct2 is object && ct2.Rows.Count > 0)
                {
                    var cpRow = (ComputerPropertiesDs.ComputerPropertiesRow)ct2.Rows[0];
                    if (cpRow is not null)
                    {
                        int blockedValue = cpRow.Blocked;

                        if (blockedValue == 1)
                            return true;
                        else
                            return false;
                    }
                }
                else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Exceptions give false, so a database failure reads as not assigned.
        /// </summary>
        public bool IsComputerIDAssigned(string activationKey, string computerID)
        {
            try
            {
                var computerPropertiesTableAdapter = new ComputerPropertiesTableAdapter();
                {
                    if (qlmContext != null)
                    {
                        if (!string.IsNullOrEmpty(qlmContext?.ConnectionString))
                        {
                            computerPropertiesTableAdapter.Connection.ConnectionString = qlmContext?.ConnectionString;
                        }
                    }
                    var dt = computerPropertiesTableAdapter.GetComputerPropertyDataByKeyAndIdData(activationKey, computerID);

                    if (dt is not null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            var cpRow = (ComputerPropertiesDs.ComputerPropertiesRow)dt.Rows[0];
                            if (cpRow is not null)
                            {
                                // Here a Blocked value of 1 on the exact key and ID row is what
                                // marks the computer as assigned.
                                if (cpRow.Blocked == 1)
                                    return true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }
        #endregion

    }
}
