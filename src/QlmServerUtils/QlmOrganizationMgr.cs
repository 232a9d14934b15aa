/*
 * Manages customer organizations for the server. It reads and writes the CustomerOrganizations
 * table through typed table adapters, and keeps an in-memory list that can be loaded from the
 * organizations view, a serialized data set or XML, and written back out as XML. Each database
 * method creates its own adapter and points it at the context's connection string when one is set.
 * The cached list is shared state: LoadFromDb and LoadFromXmlDocument clear it first,
 * LoadFromDataSet appends to it, the Find methods search it, and TransferOrganizationToDb pushes
 * each entry to the database while adding audit trail records. Most failures are caught and either
 * written to the event log table through LogEvent, gated by the static loggingLevel bitmask, or
 * reported through TelroNex.WriteException; callers then see null, false, 0 or -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.IO;
using System.Text;
using QlmSvcLib;
using QlmLicenseLib;
using PelreBex;
using QlmServerHelper;
using QlmServerUtils;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using System.Xml.Linq;
namespace QlmServerUtils
{
    /// <summary>
    /// Instance state is the context used for connection strings and calling users, the cached
    /// organization list and its load time; loggingLevel is static and shared by all instances.
    /// </summary>
    public class QlmOrganizationMgr
    {
        /// <summary>
        /// Used as the event source name by most LogEvent calls in this class.
        /// </summary>
        const string THIS = "QlmOrganizationMgr";
        /// <summary>
        /// Passing this as the ID to FindOrganization(int, string) skips the ID lookup, so only the
        /// name is searched.
        /// </summary>
        public const int FIND_EXISTING_ORGANIZATION = -1;
        public const int AUTO_CREATE_ORGANIZATION = -2;
        public const int UNLINK_ORGANIZATION = -3;
        /// <summary>
        /// Bitmask checked by both LogEvent overloads: an event is written only when every bit of
        /// its type value is also set here.
        /// </summary>
        public static int loggingLevel = 3;
        
        /// <summary>
        /// May be null; the adapters then keep their built-in connection strings, and no calling
        /// user can be taken from it for audit records.
        /// </summary>
        QlmContext _qlmContext;
        /// <summary>
        /// Cache searched by the Find methods, serialized by the XML writers and pushed to the
        /// database by TransferOrganizationToDb; it is also exposed directly through Organizations.
        /// </summary>
        List<QlmOrganization> m_organizationList = new List<QlmOrganization>();
        /// <summary>
        /// Time of the last successful load into the list; it stays DateTime.MinValue until one
        /// succeeds and can be overwritten through LastUpdate.
        /// </summary>
        DateTime lastUpdate = DateTime.MinValue;
        
        public QlmOrganizationMgr(QlmContext qlmContext)
        {
            _qlmContext = qlmContext;
        }
        /// <summary>
        /// Get all organizations from the table
        /// </summary>
        /// <returns></returns>
        public DataSet DbGetAllAOrganizations()
        {
            DataSet ds = new DataSet();
            QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter da = new QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter();
			// When the context has a non-empty connection string, it replaces the adapter's
			// built-in one before any query runs; the same override precedes the adapter calls in
			// the other Db methods.
			if (_qlmContext != null)
			{
				if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
					da.Connection.ConnectionString = _qlmContext.ConnectionString;
			}
			CustomerOrganizationsDS.CustomerOrganizationsDataTable dt = da.GetData();
			if (dt.Rows.Count > 0)
            {
                // The rows are copied into an array because DataSet.Merge takes a DataRow[];
                // merging into the empty data set creates a matching table and copies the rows
                // into it.
                DataRow[] drs = new DataRow[dt.Rows.Count];

                int i = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    drs[i] = dr;
                    i++;
                }
                ds.Merge(drs);
                return ds;
            }
            // An empty table is logged as information and reported as null rather than as an empty
            // data set, so callers must check for null.
            LogEvent(_qlmContext, null, "DbGetAllAOrganizations", 80, QlmApp.EventType.Information, "DbGetAllAOrganizations", "", "No organization data found");
            return null;
        }
        /// <summary>
        /// Find an organization by name
        /// </summary>
        /// <param name="organizationName"></param>
        /// <returns></returns>
        public QlmOrganization DbFindOrganization(string organizationName)
        {
            QlmOrganization organization = null;
			QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter da = new QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter();
			if (_qlmContext != null)
			{
				if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
					da.Connection.ConnectionString = _qlmContext.ConnectionString;
			}
			// Trimming makes a name with surrounding spaces find the same row as the bare name; a
			// null name throws here, before any query runs.
			organizationName = organizationName.Trim();
			CustomerOrganizationsDS.CustomerOrganizationsDataTable dt = da.GetDataByName(organizationName);
			if (dt.Rows.Count > 0)
			{
				// Only the first row is used if the query returns several.
				CustomerOrganizationsDS.CustomerOrganizationsRow dr = (CustomerOrganizationsDS.CustomerOrganizationsRow)(dt.Rows[0]);
				organization = new QlmOrganization(_qlmContext);
				LoadFromDataRow(dr, organization);
			}
            return organization;
        }
        /// <summary>
        /// Find an organization by ID
        /// </summary>
        /// <param name="organizationID"></param>
        /// <returns></returns>
        public QlmOrganization DbFindOrganization(int organizationID)
        {
            QlmOrganization organization = null;
			QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter da = new QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter();
			if (_qlmContext != null)
			{
				if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
					da.Connection.ConnectionString = _qlmContext.ConnectionString;
			}
			CustomerOrganizationsDS.CustomerOrganizationsDataTable dt = da.GetDataByID(organizationID);
			if (dt.Rows.Count > 0)
			{
				CustomerOrganizationsDS.CustomerOrganizationsRow dr = (CustomerOrganizationsDS.CustomerOrganizationsRow)(dt.Rows[0]);
                organization = new QlmOrganization(_qlmContext);
				LoadFromDataRow(dr, organization);
            }
            return organization;
        }
		/// <summary>
		/// Copies a typed table row into an existing organization; nullable columns are copied only
		/// when they are not DBNull, so the matching properties keep the values the new
		/// QlmOrganization started with.
		/// </summary>
		void LoadFromDataRow(CustomerOrganizationsDS.CustomerOrganizationsRow dr, QlmOrganization organization)
		{
			organization.OrganizationID = (int)dr.OrganizationID;
			organization.OrganizationName = dr.OrganizationName;
			if (!dr.IsPrimaryContactIDNull())
				organization.PrimaryContactID = dr.PrimaryContactID;
			if (!dr.IsSecondaryContactIDNull())
				organization.SecondaryContactID = dr.SecondaryContactID;
			if (!dr.IsUserGroupIDNull())
				organization.UserGroupID = dr.UserGroupID;
			if (!dr.IsOrganizationNotesNull())
				organization.OrganizationNotes = dr.OrganizationNotes;
			if (!dr.IsDomainsNull())
				organization.Domains = dr.Domains;
			if (!dr.IsAllowOrganizationUsersToAcquireLicensesNull())
				organization.AllowOrganizationUsersToAcquireLicenses = dr.AllowOrganizationUsersToAcquireLicenses;
		}
		/// <summary>
		/// Find an organization by ID
		/// </summary>
		/// <param name="organizationID"></param>
		/// <returns></returns>
		public QlmOrganization DbFindOrganizationFromView(int organizationID)
		{
			QlmOrganization organization = null;
			// Reads the organizations query view, which supplies contact email columns
			// (PrimaryContact, SecondaryContact) in place of the contact ID columns used by
			// DbFindOrganization(int); the contact IDs are not set here.
			QlmSvcLib.qryOrganizationsDsTableAdapters.qryOrganizationsTableAdapter da = new QlmSvcLib.qryOrganizationsDsTableAdapters.qryOrganizationsTableAdapter();
			if (_qlmContext != null)
			{
				if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
					da.Connection.ConnectionString = _qlmContext.ConnectionString;
			}
			qryOrganizationsDs.qryOrganizationsDataTable dt = da.GetDataByOrganizationID(organizationID);
			if (dt.Rows.Count > 0)
			{
				// Only the first row is used if several share the ID.
				qryOrganizationsDs.qryOrganizationsRow dr = (qryOrganizationsDs.qryOrganizationsRow)(dt.Rows[0]);
				organization = new QlmOrganization(_qlmContext);
				organization.OrganizationID = (int)dr.OrganizationID;
				organization.OrganizationName = dr.OrganizationName;
				if (!dr.IsPrimaryContactNull())
					organization.PrimaryContactEmail = dr.PrimaryContact;
				if (!dr.IsSecondaryContactNull())
					organization.SecondaryContactEmail = dr.SecondaryContact;
				if (!dr.IsUserGroupIDNull())
					organization.UserGroupID = dr.UserGroupID;
				if (!dr.IsOrganizationNotesNull())
					organization.OrganizationNotes = dr.OrganizationNotes;
				if (!dr.IsDomainsNull())
					organization.Domains = dr.Domains;
				if (!dr.IsAllowOrganizationUsersToAcquireLicensesNull())
					organization.AllowOrganizationUsersToAcquireLicenses = dr.AllowOrganizationUsersToAcquireLicenses;
			}
			return organization;
		}
		/// <summary>
		/// Delete all organizations
		/// </summary>
		public void DbDeleteAllOrganizations()
        {
			QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter da = new QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter();
			if (_qlmContext != null)
			{
				if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
					da.Connection.ConnectionString = _qlmContext.ConnectionString;
			}
			// Removes every organization row through the adapter's DeleteAllOrganizations query;
			// the cached list is left as it is.
			da.DeleteAllOrganizations();
        }
        /// <summary>
        /// Delete an organization by ID
        /// </summary>
        /// <param name="org"></param>
        public void DbDeleteOrganization(IQlmOrganizationInfo org)
        {
            QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter da = new QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter();
			if (_qlmContext != null)
			{
				if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
					da.Connection.ConnectionString = _qlmContext.ConnectionString;
			}
			// Only the ID of org is used, so org must not be null; the cached list is left as it
			// is.
			da.DeleteOrganization(org.OrganizationID);
        }
        /// <summary>
        /// Add a new organization
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        public int DbAddOrganization(IQlmOrganizationInfo org)
        {
            if (org != null && !string.IsNullOrEmpty(org.OrganizationName))
			{
                try
                {
                    // A name match short-circuits the insert: the existing row's ID is returned
                    // and none of org's other fields are written.
                    QlmOrganization organization = DbFindOrganization(org.OrganizationName);
                    if (organization != null)
                    {
                        LogEvent(_qlmContext, null, THIS, 115, QlmApp.EventType.Information, "QlmOrganizationMgr.DbAddOrganization", "", string.Format("Organization {0} exists already.", org.OrganizationName));                        
                        return organization.OrganizationID;
                    }
                    QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter da = new QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter();
					if (_qlmContext != null)
					{
						if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
							da.Connection.ConnectionString = _qlmContext.ConnectionString;
					}
					
					// The new ID is computed here rather than by the database: the last ID plus
					// one, or 0 when the query gives null or a negative value. Example: a last ID
					// of 41 gives 42; a null result gives 0.
					int orgID = 0;
                    try
                    {
                        Object obj = da.GetLastOrganizationID();
                        if (obj != null)
                        {
                            // The scalar is unboxed as Int64 first, so the query must return a
                            // 64-bit value; any other type throws before orgID is assigned, and
                            // the catch below leaves it at 0.
                            orgID = (int)(Int64)obj;
                            if (orgID < 0)
                                orgID = 0;
                            else
                                orgID++;
                        }
                    }
                    catch (Exception ex)
					{
						// A failure to read the last ID is logged, but the insert still goes ahead
						// with orgID as it stood.
						LogEvent(_qlmContext, null, THIS, 106, QlmApp.EventType.Error, "QlmOrganizationMgr.DbAddOrganization", "", string.Format("Exception adding organization name: {0}, ID:{1} to table. Error: {2}", org.OrganizationName, orgID, ex.Message));
                    }

                    LogEvent(_qlmContext, null, "QlmOrganizationMgr", 105, QlmApp.EventType.Information, "QlmOrganizationMgr.DbAddOrganization", "", string.Format("Adding organization name: {0}, ID:{1} to table", org.OrganizationName, orgID));

                    // Success means exactly one inserted row, and then the computed ID is
                    // returned; any other count is logged and falls through to -1.
                    if (da.AddOrganization(orgID, org.OrganizationName, org.PrimaryContactID, org.SecondaryContactID, org.UserGroupID, org.OrganizationNotes, org.Domains, org.AllowOrganizationUsersToAcquireLicenses) == 1)
                        return orgID;
                    else
                        LogEvent(_qlmContext, null, THIS, 100, QlmApp.EventType.Error, "QlmOrganizationMgr.DbAddOrganization", "", string.Format("Failed to add organization {0} to table", org.OrganizationName));
                }
                catch (Exception ex)
                {
                    // Exceptions from the lookup or the insert are logged with type Information
                    // and lead to -1.
                    LogEvent(_qlmContext, null, THIS, 95, QlmApp.EventType.Information, "QlmOrganizationMgr.DbAddOrganization", "", ex.Message);
                }
            }
			else
				LogEvent(_qlmContext, null, THIS, 110, QlmApp.EventType.Error, "QlmOrganizationMgr.DbAddOrganization", "", string.Format("Cannot add a null or empty organization."));
			// -1 is the result for a null organization, an empty name, a failed insert or an
			// exception.
			return -1;
        }
        /// <summary>
        /// Update an existing organization
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        public int DbUpdateOrganization(IQlmOrganizationInfo org)
        {
            // Stays 0 when an exception occurs; otherwise it becomes the adapter's affected row
            // count, which is also 0 when no row has org.OrganizationID.
            int ret = 0;
            try
            {
                QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter da = new QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter();
				if (_qlmContext != null)
				{
					if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
						da.Connection.ConnectionString = _qlmContext.ConnectionString;
				}
				// Every field is overwritten from org, and the row is chosen by OrganizationID,
				// the last argument.
				ret = da.UpdateOrganization(org.OrganizationName, org.PrimaryContactID, org.SecondaryContactID, org.UserGroupID, org.OrganizationNotes, org.Domains, org.AllowOrganizationUsersToAcquireLicenses, org.OrganizationID);
			}
			catch (Exception ex)
			{
				LogEvent(_qlmContext, null, THIS, 85, QlmApp.EventType.Information, "QlmOrganizationMgr.DbUpdateOrganization", "", ex.Message);
			}
			return ret;
		}
		// Returns true and a message when an existing organization has changes
		public bool GetOrganizationChanges(IQlmOrganizationInfo newOrg, QlmOrganization existingOrg, out string auditMessage)
		{
			List<string> changes = new List<string>();
			// Set before the null check, so the out parameter is empty whenever false is returned.
			auditMessage = string.Empty;
			if (newOrg == null || existingOrg == null)
				return false;
			string orgDesc = $"Organization={existingOrg.OrganizationName} (ID: {existingOrg.OrganizationID})";
			// Strings compare ordinally, so case differences count, and null against empty counts
			// as a change, shown as "(null)".
			if (!string.Equals(newOrg.OrganizationName, existingOrg.OrganizationName, StringComparison.Ordinal))
				changes.Add($"OrganizationName: {existingOrg.OrganizationName ?? "(null)"} -> {newOrg.OrganizationName ?? "(null)"}");
			if (newOrg.PrimaryContactID != existingOrg.PrimaryContactID)
				changes.Add($"PrimaryContactID: {existingOrg.PrimaryContactID} -> {newOrg.PrimaryContactID}");
			if (newOrg.SecondaryContactID != existingOrg.SecondaryContactID)
				changes.Add($"SecondaryContactID: {existingOrg.SecondaryContactID} -> {newOrg.SecondaryContactID}");
			if (!string.Equals(newOrg.UserGroupID, existingOrg.UserGroupID, StringComparison.Ordinal))
				changes.Add($"UserGroupID: {existingOrg.UserGroupID ?? "(null)"} -> {newOrg.UserGroupID ?? "(null)"}");
			if (!string.Equals(newOrg.OrganizationNotes, existingOrg.OrganizationNotes, StringComparison.Ordinal))
				changes.Add($"OrganizationNotes: {existingOrg.OrganizationNotes ?? "(null)"} -> {newOrg.OrganizationNotes ?? "(null)"}");
			if (!string.Equals(newOrg.Domains, existingOrg.Domains, StringComparison.Ordinal))
				changes.Add($"Domains: {existingOrg.Domains ?? "(null)"} -> {newOrg.Domains ?? "(null)"}");
			if (newOrg.AllowOrganizationUsersToAcquireLicenses != existingOrg.AllowOrganizationUsersToAcquireLicenses)
				changes.Add($"AllowOrganizationUsersToAcquireLicenses: {existingOrg.AllowOrganizationUsersToAcquireLicenses} -> {newOrg.AllowOrganizationUsersToAcquireLicenses}");
			if (changes.Count > 0)
			{
				// Example: existing name A with ID 5, new name B and nothing else changed gives
				// "Organization=A (ID: 5); OrganizationName: A -> B".
				auditMessage = $"{orgDesc}; {string.Join("; ", changes)}";
				return true;
			}
			return false;
		}
		/// <summary>
		/// Transfer organizations
		/// </summary>
		/// <param name="auditTrailMgr"></param>
		public void TransferOrganizationToDb(QlmAuditTrailMgr auditTrailMgr)
        {
            // For each cached organization, chooses between insert, rename with customer
            // relinking, and full update; auditTrailMgr is used on every path that writes, so it
            // must not be null when the list has entries.
            foreach (QlmOrganization org in m_organizationList)
            {
                QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter da = new QlmSvcLib.CustomerOrganizationsDSTableAdapters.CustomerOrganizationsTableAdapter();
				if (_qlmContext != null)
				{
					if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
						da.Connection.ConnectionString = _qlmContext.ConnectionString;
				}
				// Check for name/ID conflict first
				int? id = da.GetOrganizationIDByName(org.OrganizationName);
                // An entry counts as new when the name lookup returns 0 or its cached ID is
                // negative; a null lookup result is not equal to 0, so it takes the else branch
                // unless the ID is negative.
                if ((id == 0) || (org.OrganizationID < 0))
                {
                    // New organization
                    auditTrailMgr.AddAuditTrailRecord(381, "Organization Added", $"{org.OrganizationName} ({org.OrganizationID}) added", QlmServerHelper.QlmContext.GetCallingUser(_qlmContext));
                    // The audit record is added before the insert, whatever its outcome;
                    // DbAddOrganization returns the existing row's ID without changes when the
                    // name is already present, and that ID is not stored back into org.
                    DbAddOrganization(org);
                }
				else
				{
					// Any non-empty name takes this branch, so the field-by-field comparison and
					// full update below run only for entries with an empty name.
					if (!string.IsNullOrEmpty(org.OrganizationName))
					{
						// Existing customer? change org
						QlmSvcLib.CustomersDsTableAdapters.CustomersTableAdapter customerDa = new QlmSvcLib.CustomersDsTableAdapters.CustomersTableAdapter();
						if (_qlmContext != null)
						{
							if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
								customerDa.Connection.ConnectionString = _qlmContext.ConnectionString;
						}
						// Customers are linked using this organization's ID and name before the
						// organization row's name is updated by ID; only the name is written to
						// the organization row here.
						customerDa.LinkCustomerToOrganization(org.OrganizationID, org.OrganizationName);                        
						da.UpdateOrganizationNameByID(org.OrganizationName, org.OrganizationID);
						auditTrailMgr.AddAuditTrailRecord(382, "Organization Updated", $"{org.OrganizationName} ({org.OrganizationID}) modified (Linked Customers)", QlmServerHelper.QlmContext.GetCallingUser(_qlmContext));
                    }
                    else
                    {
                        // check database for change in parameters
                        QlmOrganization existingOrg = DbFindOrganization(org.OrganizationID);
                        // A missing row skips the audit, but DbUpdateOrganization still runs and
                        // then affects no rows.
                        if (existingOrg != null)
                        {
                            string audit;
                            // An audit record is added only when at least one field differs.
                            if (GetOrganizationChanges(org, existingOrg, out audit))
                            {
                                auditTrailMgr.AddAuditTrailRecord(383, "Organization Updated", audit, QlmServerHelper.QlmContext.GetCallingUser(_qlmContext));
                            }
                        }
                        DbUpdateOrganization(org);
                    }
                }
            }
        }
        /// <summary>
        /// Searches the cached list by ID only; the database is not consulted.
        /// </summary>
        public bool OrganizationIDExistsInXml(int orgID)
        {
            return m_organizationList != null && FindOrganization(orgID) != null;
        }
        public void AddOrganization(QlmOrganization org)
        {
            // Appends without checking for an existing ID or name; with duplicates, the Find
            // methods return the first in list order.
            m_organizationList.Add(org);
        }
        public void DeleteOrganization(QlmOrganization org)
        {
            // Removes the first entry equal to org, does nothing if none is found, and leaves the
            // database as it is.
            m_organizationList.Remove(org);
        }
        /// <summary>
        /// List of organizations
        /// </summary>
        public List<QlmOrganization> Organizations
        {
            // Returns the live list, so changes made by callers affect the Find methods and the
            // XML output.
            get { return m_organizationList; }
        }
        public DateTime LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }
        /// <summary>
        /// True when a local copy updated at localLastUpdate is as recent as the server's data (updated at
        /// serverLastUpdate), so the caller keeps its cache (QlmDataConnection).
        /// </summary>
        public static bool isOutOfDate(DateTime localLastUpdate, DateTime serverLastUpdate)
        {
            // Equal timestamps count as current: local 10:00 against server 10:00 returns true,
            // while local 09:00 against server 10:00 returns false.
            return localLastUpdate >= serverLastUpdate;
        }
        public bool LoadFromXmlContent(string xmlContent)
        {
            bool ret = false;

            try
            {
                if (!string.IsNullOrEmpty(xmlContent))
                {
                    XmlDocument doc = new XmlDocument();
					// A null resolver stops XmlDocument from fetching external DTDs or entities
					// referenced by the content.
					doc.XmlResolver = null;
					doc.LoadXml(xmlContent);
					// Parse errors are caught below and give false; the cached list is cleared
					// only once parsing has succeeded, because LoadFromXmlDocument does the
					// clearing.
					ret = LoadFromXmlDocument(doc);
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 25, "Exception loading organization xml");
            }
            return ret;
        }
        public bool LoadFromXml(string filename)
        {
            bool ret = false;

            try
            {
                // A missing file returns false without logging; an unreadable or malformed file is
                // logged and also gives false.
                if (File.Exists(filename))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(filename);
                    ret = LoadFromXmlDocument(doc);
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 30, "Exception loading organization xml file");
            }
            return ret;
        }
        public bool LoadFromDb()
        {
            bool ret = false;
            try
            {
                // Cleared first, so a failed or empty query leaves the list empty; lastUpdate
                // changes only when at least one row was read.
                m_organizationList.Clear();
                QlmSvcLib.qryOrganizationsDsTableAdapters.qryOrganizationsTableAdapter da = new QlmSvcLib.qryOrganizationsDsTableAdapters.qryOrganizationsTableAdapter();
				if (_qlmContext != null)
				{
					if (!string.IsNullOrEmpty(_qlmContext.ConnectionString))
						da.Connection.ConnectionString = _qlmContext.ConnectionString;
				}
				qryOrganizationsDs.qryOrganizationsDataTable dt = da.GetData();
				if (dt.Rows.Count > 0)
				{
					foreach (DataRow dr in dt.Rows)
        			{
						// Uses the untyped LoadFromDataRow overload, which looks columns up by
						// name; rows it cannot convert come back as null and are skipped.
						QlmOrganization organization = LoadFromDataRow(dr);
        				if (organization != null)
							m_organizationList.Add(organization);
        			}
        			// True is returned only when the view had rows; an empty result gives false.
        			ret = true;
                    lastUpdate = DateTime.Now;
                }
                else
                {
                    LogEvent(_qlmContext, null, "LoadFromDb", 80, QlmApp.EventType.Information, "LoadFromDb", "", "No organization data found");
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Error trying to get organization information"), 70, "LoadFromDb");
            }
            return ret;
        }
        public bool LoadFromDataSet(string dataset)
        {
            bool ret = false;
            try
            {
                // The string is parsed by QlmServerPropertyMgr.ReadDataSet, and only the first
                // table is read; the list is not cleared, so the rows are appended to whatever is
                // cached.
                DataSet ds = QlmServerPropertyMgr.ReadDataSet(dataset);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
            		{
						foreach (DataRow dr in ds.Tables[0].Rows)
            			{
                            QlmOrganization organization = LoadFromDataRow(dr);
            				if (organization != null)
								m_organizationList.Add(organization);
            			}
                    }
                }
                // True is returned and lastUpdate set even when the data set is null or has no
                // tables; only an exception gives false.
                ret = true;
                lastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Exceptionending organization dataset=[{0}]...", dataset), 60, @"QlmOrganizationMgr.LoadFromDataSet");
            }
            return ret;
        }
        /// <summary>
        /// Returns the column's value, or null when the column is missing or DBNull, so callers can
        /// apply their own defaults; any exception also gives null.
        /// </summary>
        private object CheckDbValue(DataRow dr, string field)
        {
            object val = null;
            try
            {
				if (dr.Table.Columns.Contains(field) && !dr.IsNull(field))
					val = dr[field];
			}
            catch
            {
            }
            return val;
        }
        /// <summary>
        /// Builds an organization from any DataRow by column name, so it serves both view rows and
        /// data sets whose columns may differ; absent columns get defaults of -1 for IDs, empty
        /// strings and false.
        /// </summary>
        QlmOrganization LoadFromDataRow(DataRow dr)
        {
            QlmOrganization org = null;
            try
            {
                int orgID = -1;
                object obj = CheckDbValue(dr, "OrganizationID");
                if (obj != null)
                    orgID = Convert.ToInt32(obj);

                string orgName = string.Empty;
                obj = CheckDbValue(dr, "OrganizationName");
                if (obj != null)
                    orgName = Convert.ToString(obj);

                int primaryContactID = -1;
                obj = CheckDbValue(dr, "PrimaryContactID");
                if (obj != null)
                    primaryContactID = (int)obj;

                int secondaryContactID = -1;
                obj = CheckDbValue(dr, "SecondaryContactID");
                if (obj != null)
                    secondaryContactID = (int)obj;

                string primaryContact = string.Empty;
                obj = CheckDbValue(dr, "PrimaryContact");
                if (obj != null)
                    primaryContact = Convert.ToString(obj);

                string secondaryContact = string.Empty;
                obj = CheckDbValue(dr, "SecondaryContact");
                if (obj != null)
                    secondaryContact = Convert.ToString(obj);

                string userGroupID = string.Empty;
                obj = CheckDbValue(dr, "UserGroupID");
                if (obj != null)
                    userGroupID = Convert.ToString(obj);

                string notes = string.Empty;
                obj = CheckDbValue(dr, "OrganizationNotes");
                if (obj != null)
                    notes = Convert.ToString(obj);

				string domains = string.Empty;
				obj = CheckDbValue(dr, "Domains");
				if (obj != null)
					domains = Convert.ToString(obj);

				bool allow = false;
				obj = CheckDbValue(dr, "AllowOrganizationUsersToAcquireLicenses");
				if (obj != null)
					allow = (bool)obj;

				org = new QlmOrganization(_qlmContext, orgID, orgName, primaryContactID, secondaryContactID, userGroupID, notes, domains, allow);
				// Contact emails come only from the view's PrimaryContact and SecondaryContact
				// columns; for other sources they stay empty.
				org.PrimaryContactEmail = primaryContact;
				org.SecondaryContactEmail = secondaryContact;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Exception loading organization"), 65, "QlmOrganizationMgr.LoadFromDataRow");
            }            
            return org;
        }
        public bool LoadFromXmlDocument(XmlDocument doc)
        {
            bool ret = false;
            try
            {
                // Replaces the cached list; if an element throws partway through, the entries read
                // so far remain and false is returned.
                m_organizationList.Clear();
                // Only Organization elements directly under a root Organizations element are read;
                // a document of any other shape gives an empty list and true.
                foreach (XmlNode node in doc.SelectNodes("/Organizations/Organization"))
                {
                    int orgID = node.GetInt32("OrgID");
                    // The Name attribute is required: when it is missing, Attributes["Name"] is
                    // null and the exception ends the load.
                    string orgName = node.Attributes["Name"].Value;
                    string email = node.GetString("Email");
                    bool allow = false;
                    bool allowOtherContacts = node.GetBool("CanLinkToOtherOrgContacts");
                    string primaryContact = node.GetString("ContactPrimary");
                    string secondaryContact = node.GetString("ContactSecondary");
                    int primaryContactID = node.GetInt32("ContactPrimaryID");
                    int secondaryContactID = node.GetInt32("ContactSecondaryID");
                    string notes = node.GetString("Notes");
					allow = node.GetBool("AllowOrgUsersAcquireLicenses");

					// No user group or domains are read from the XML, so both are set empty.
					QlmOrganization org = new QlmOrganization(_qlmContext, orgID, orgName, primaryContactID, secondaryContactID, string.Empty, notes, string.Empty, allow);
					// Email and CanLinkToOtherOrgContacts are set only on this path; the database
					// loaders leave them at their defaults.
					org.Email = email;
					org.CanLinkToOtherOrgContacts = allowOtherContacts;

					m_organizationList.Add(org);
                }
                ret = true;
                lastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 35, "Exception loading organization");
            }
            return ret;
		}

		/// <summary>
		/// Shared by SaveToXml(string) and CreateXml: writes an indented document with one element
		/// per cached organization and flushes, but leaves closing the writer to the caller.
		/// </summary>
		void XmlToXmlTextWriter(XmlTextWriter xwriter, bool selectedOnly, out bool hasData)
		{
			hasData = false;
			xwriter.Formatting = Formatting.Indented;
			xwriter.WriteStartDocument();

			xwriter.WriteStartElement("Organizations");
			foreach (QlmOrganization org in m_organizationList)
			{
				try
				{
					// Null entries are skipped, and so are unselected ones when selectedOnly is
					// set; hasData becomes true once at least one element is started.
					if (org == null || (selectedOnly && !org.Selected))
						continue;
					hasData = true;
					xwriter.WriteStartElement(XmlHelpers.XML_EL_ORGANIZATION);
					xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_ID, org.OrganizationID.ToString());
					xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_NAME, org.OrganizationName);
					if (!string.IsNullOrEmpty(org.Domains))
						xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_DOMAINS, org.Domains);
					xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_ALLOW_ALL_USERS, org.AllowOrganizationUsersToAcquireLicenses.ToString());
					xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_PRIMARY_CONTACT_ID, org.PrimaryContactID.ToString());
					xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_SECONDARY_CONTACT_ID, org.SecondaryContactID.ToString());
					xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_USERGROUP_ID, org.UserGroupID);
					xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_EMAIL, org.Email);
					xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_NOTES, org.OrganizationNotes);
					xwriter.WriteAttributeString(XmlHelpers.XML_ATTR_NOTEWORTHY, org.NoteWorthy.ToString());
					xwriter.WriteEndElement();
				}
				catch (Exception ex)
				{
					// A failure on one organization goes to the console and the loop moves on to
					// the next entry.
					Console.WriteLine(ex.Message);
				}
			}
			xwriter.WriteEndDocument();
			xwriter.Flush();
		}

		public bool SaveToXml(string filename)
        {
            bool ret = false;
            try
            {
				XmlTextWriter xwriter = new XmlTextWriter(filename, Encoding.UTF8);
				bool hasData;
				// Writes the whole list, ignoring Selected; the result is true once the writer
				// closes without an exception.
				XmlToXmlTextWriter(xwriter, false, out hasData);
				xwriter.Close();
				ret = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Exception creating xml file ({0})", filename), 10, @"QlmOrganizationMgr.SaveToXml");
            }
            return ret;
        }
		/// <summary>
		/// Returns the XML as a string, or an empty string on failure; hasData tells the caller
		/// whether any organization was written.
		/// </summary>
		public string CreateXml(bool selectedOnly, out bool hasData)
		{
			string contents = string.Empty;
			hasData = false;
			try
			{
				MemoryStream stream = new MemoryStream();
				XmlTextWriter xwriter = new XmlTextWriter(stream, Encoding.UTF8);
				XmlToXmlTextWriter(xwriter, selectedOnly, out hasData);
				// The helper has already flushed the writer, so rewinding the stream lets the
				// reader see the whole document.
				stream.Position = 0;
				contents = new StreamReader(stream).ReadToEnd();
				xwriter.Close();
			}
			catch (Exception ex)
			{
				TelroNex.WriteException(ex, string.Format("Exception creating xml file"), 90, @"QlmOrganizationMgr.CreateXml");
			}
			return contents;
		}

        /// <summary>
        /// Converts a serialized data set straight to XML whose element and attribute names match
        /// those LoadFromXmlDocument asks for, without touching the cached list.
        /// </summary>
        public bool SaveToXml(string filename, string dataSet)
        {
            bool ret = false;

            try
            {
                XmlTextWriter xwriter = new XmlTextWriter(filename, Encoding.UTF8);
                xwriter.Formatting = Formatting.Indented;
                xwriter.WriteStartDocument();

                xwriter.WriteStartElement("Organizations");

                // Rows come from the first table only; a null or table-less data set gives a
                // document with an empty Organizations element.
                DataSet ds = QlmServerPropertyMgr.ReadDataSet(dataSet);
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
						xwriter.WriteStartElement("Organization");
						// Missing columns give empty strings through GetDbString, so every
						// attribute is always present.
						xwriter.WriteAttributeString("Name", GetDbString(dr, "OrganizationName").Trim());
						xwriter.WriteAttributeString("Email", GetDbString(dr, "Email").Trim());
						xwriter.WriteAttributeString("OrgID", GetDbString(dr, "OrganizationID"));
						xwriter.WriteAttributeString("Notes", GetDbString(dr, "Notes"));
						xwriter.WriteAttributeString("ContactPrimary", GetDbString(dr, "ContactPrimary"));
						xwriter.WriteAttributeString("ContactPrimaryID", GetDbString(dr, "ContactPrimaryID"));
						xwriter.WriteAttributeString("ContactSecondary", GetDbString(dr, "ContactSecondary"));
						xwriter.WriteAttributeString("ContactSecondaryID", GetDbString(dr, "ContactSecondaryID"));

						xwriter.WriteEndElement();
                    }
                }
                xwriter.WriteEndDocument();
                xwriter.Close();

                ret = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Exception creating xml file({0})", filename), 40, @"QlmOrganizationMgr.SaveToXml");
            }
            return ret;
        }
        /// <summary>
        /// Returns the column's text, or an empty string when the column is missing; a DBNull value
        /// also turns into an empty string.
        /// </summary>
        private string GetDbString(DataRow dr, string property)
        {
            try
            {
                return dr[property].ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Tries the ID first unless it is FIND_EXISTING_ORGANIZATION, then falls back to the loose
        /// name match when nothing was found and a name is given.
        /// </summary>
        public QlmOrganization FindOrganization(int orgID, string orgName)
        {
            QlmOrganization org = null;
            // try by id first
            if (orgID != FIND_EXISTING_ORGANIZATION)
                org = FindOrganization(orgID);

            if (org == null && !string.IsNullOrEmpty(orgName))
                org = FindOrganization(orgName);
            return org;
        }
		public QlmOrganization FindOrganization(int orgID)
		{
			// Linear search that returns the first entry with the ID, or null.
			foreach (QlmOrganization org in m_organizationList)
                if (orgID == org.OrganizationID)
                    return org;
            return null;
        }
        /// <summary>
        /// Name matching is loose: the trimmed, lowercased input is accepted as a prefix of each
        /// lowercased name in list order. Example: with "Alphabet Ltd" cached before "Alpha", the
        /// input "Alpha" returns "Alphabet Ltd". A null or empty input, no match, or any exception
        /// gives null.
        /// </summary>
        public QlmOrganization FindOrganization(string orgName)
        {
            const int MAX_LEVENSHTEIN_DISTANCE = 8;
            if (!string.IsNullOrEmpty(orgName))
            {
				try
				{
					orgName = orgName.Trim().ToLowerInvariant();
					foreach (QlmOrganization org in m_organizationList)
					{
						// For inputs shorter than 8 characters, an exact case-insensitive match is
						// checked first; the prefix test below also accepts any exact match, so
						// both paths reach the same entry.
						if (orgName.Length < MAX_LEVENSHTEIN_DISTANCE && String.Compare(orgName, org.OrganizationName, true) == 0)
							return org;
						var stringB = org.OrganizationName.ToLowerInvariant();
						if (stringB.StartsWith(orgName))
						{
							return org;
						}
					}
				}
				catch { }
			}
            return null;
        }
        /// <summary>
        /// Find an organization using the provided organizaiton or email address which contains a domain
        /// </summary>
        /// <param name="company">The company name</param>
        /// <param name="email">Email address to find domain. May also be just an internet domain name</param>
        /// <param name="tryAllOrgs">If no domaom matches, try other contacts in other organizations</param>
        /// <returns></returns>
        public QlmOrganization FindMatchingDomain(string company, string email, bool tryAllOrgs, bool useContactsToMatchDomain)
        {
            // A null or empty cache returns null before any matching is tried.
            if (m_organizationList == null || m_organizationList.Count == 0)
                return null;

            QlmOrganization org = null;
            if (!string.IsNullOrEmpty(company))
            {
                // A company name match takes priority over any domain check and uses the prefix
                // match of FindOrganization(string).
                org = FindOrganization(company);
                if (org != null)
                    return org;
            }

            // Without tryAllOrgs the email is never consulted; with it, each organization's
            // CheckDomainMatch decides, and the first match in list order wins.
            if (tryAllOrgs)
            {
                foreach (QlmOrganization o in m_organizationList)
                {
                    if (o.CheckDomainMatch(email, useContactsToMatchDomain))
                        return o;
                }
            }
            return null;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="qlmContext"></param>
        /// <param name="context"></param>
        /// <param name="source"></param>
        /// <param name="eventID"></param>
        /// <param name="type"></param>
        /// <param name="category"></param>
        /// <param name="user"></param>
        /// <param name="details"></param>
        public void LogEvent(QlmContext qlmContext, HttpContext context, string source, int eventID, QlmApp.EventType type, string category, string user, string details)
        {
            // Every failure is swallowed, including a null details argument, so logging never
            // throws to the caller.
            try
            {
                int typeFlag = (int)type;
                // Example: with loggingLevel 3, a type value of 2 gives 3 & 2 = 2 and is logged,
                // while a value of 4 gives 3 & 4 = 0 and is skipped.
                if ((loggingLevel & typeFlag) == typeFlag)
                {
                    QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter da = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();
                    if (qlmContext != null && !string.IsNullOrEmpty(qlmContext.ConnectionString))
                        da.Connection.ConnectionString = qlmContext.ConnectionString;
                    if (string.IsNullOrEmpty(user))
                        user = GetCallingUser(context);
                    // The time is stored in UTC and the event type as a short.
                    da.Insert(source, eventID, (short)type, DateTime.UtcNow, category, user, details.Trim());
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sqlConnectionString"></param>
        /// <param name="source"></param>
        /// <param name="eventID"></param>
        /// <param name="type"></param>
        /// <param name="category"></param>
        /// <param name="user"></param>
        /// <param name="details"></param>
        public static void LogEvent(HttpContext context, string sqlConnectionString, string source, int eventID, QlmApp.EventType type, string category, string user, string details)
        {
            try
            {
                int typeFlag = (int)type;
                if ((loggingLevel & typeFlag) == typeFlag)
                {
                    QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter da = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();
                    // Unlike the instance overload, the given string always replaces the adapter's
                    // built-in one, even when it is empty.
                    da.Connection.ConnectionString = sqlConnectionString;
                    if (string.IsNullOrEmpty(user))
                        user = GetCallingUser(context);
                    da.Insert(source, eventID, (short)type, DateTime.UtcNow, category, user, details.Trim());
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds "ip / name", where either part may be missing: only the IP when the identity has
        /// no name, or " / name" when the connection feature is absent.
        /// </summary>
        private static string GetCallingUser(HttpContext context)
        {
            string user = string.Empty;
            if (context != null)
            {
                try
				{
					// A missing connection feature gives null through the null-conditional; a null
					// RemoteIpAddress throws and is caught, leaving user empty.
					user = context.Features.Get<IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
				}
				catch
				{
				}
				if (!string.IsNullOrEmpty(context.User.Identity.Name))
				{
					user = user + " / " + context.User.Identity.Name;
				}
			}
			return user;
		}
		public static string GetDomainFromEmail(string email)
		{
			string domain = string.Empty;
			if (!string.IsNullOrEmpty(email))
			{
                try
                {
                    // get domain
                    int i = email.IndexOf('@');
                    if (i != -1)
                    {
                        domain = email.Substring(i + 1);
                        domain = "www." + domain;
                    }
                }
                catch { }
            }
            return domain;
        }
    }
}
