/*
 * Loads vendor records from XML or a data-set payload into an in-memory list, looks them up, and
 * copies them to and from a SQL vendors table through a table adapter. InitializeVendors downloads
 * the payload through the license object and rewrites it as a temporary vendor XML file with the
 * data-set overload of SaveToXml. LoadFromXml then parses that file into the list through
 * LoadFromXmlDocument, and the temporary file is deleted afterwards. The Db methods each build
 * their own VendorsTableAdapter and point it at the context's connection string when one is set. A
 * static LogEvent writes events to a log table, filtered by a bitmask level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using QlmLicenseLib;
using PelreBex;
using QlmSvcLib;
using QlmSvcLib.VendorsDSTableAdapters;
using QlmSvcLib.EventLogDsTableAdapters;

namespace QlmServerUtils
{
    public class QlmVendorsMgr
    {
        private const string THIS_FILE = "QlmVendorsMgr";
        private bool mInitialized;
        /// <summary>
        /// May be null; every Db method then leaves the adapter on its built-in connection string,
        /// and LoadFromXmlDocument passes it unchanged into each QlmVendor.
        /// </summary>
        private QlmServerHelper.QlmContext qlmContext;

        /// <summary>
        /// The working list that FindVendor, FindVendorByID, GenerateVendorID and SaveToXml read,
        /// and that LoadFromXmlDocument clears and refills.
        /// </summary>
        private List<QlmVendor> mVendors = new List<QlmVendor>();

        /// <summary>
        /// Composite format string that GenerateVendorID fills with its integer counter as argument
        /// 0; it is read once, when the type is first used.
        /// </summary>
        private static string vendorIDFormat = StringTable.GetString2(241614);
        /// <summary>
        /// Bitmask of accepted event types for the static LogEvent; 15 lets through any type whose
        /// bits all fall within the lowest four.
        /// </summary>
        public static int loggingLevel = 15;

        public QlmVendorsMgr(QlmServerHelper.QlmContext qlmContext)
        {
            this.qlmContext = qlmContext;
        }

        public bool Initialized
        {
            get { return mInitialized;}
            set {mInitialized = value;}
        }

        /// <summary>
        /// Returns true only when the download yields non-empty content and LoadFromXml succeeds.
        /// Failures are appended to response rather than thrown, so callers must check both the
        /// result and response.
        /// </summary>
        public bool InitializeVendors(QlmLicense license, string webServiceUrl, ref string response)
        {
            DateTime lastModified;
            DateTime now;
            long ticks;
            string tempFileName;
            string tempFilePath;
            string xmlContent;
            bool initialized = false;
            response = string.Empty;
            now = DateTime.UtcNow;
            ticks = now.Ticks;
            // The UTC tick count makes the name differ between calls, so concurrent
            // initializations on one machine are unlikely to share a file.
            tempFileName = string.Concat(ticks.ToString(), StringTable.GetString2(161407), StringTable.GetString2(161784));
            tempFilePath = Path.Combine(PelreBex.TelroNex.UserDir, tempFileName);
            try  
            {
                lastModified = DateTime.MinValue;
                xmlContent = string.Empty;
                // lastModified starts at DateTime.MinValue. DownloadVendors fills xmlContent and
                // sets response even when it returns no content.
                license.DownloadVendors(webServiceUrl, ref lastModified, ref xmlContent, out response);
                // The two-argument SaveToXml treats xmlContent as a serialized data set and
                // rewrites its first table as VENDOR elements. LoadFromXml then reads that file,
                // so vendors loaded this way get AesInitVector and OriginalValue only from
                // whatever GetValue returns when those attributes are absent.
                if (!string.IsNullOrEmpty(xmlContent))
                {
                    //first of all save the content to a temporary file
                    SaveToXml(tempFilePath, xmlContent);
                
                    //Now load it
                    initialized = LoadFromXml(tempFilePath);
                }
            }
            catch (Exception ex)
            {
                // Keeps any message DownloadVendors already wrote and adds the exception text
                // after it.
                response = string.Concat(response, ex.Message);
                TelroNex.WriteException(ex, "Error in InitializeVendors", 5, "InitializeVendors");
            }
            finally
            {
                // Runs whether loading succeeded or not; a failed delete is ignored, so a leftover
                // temporary file never turns a successful load into a failure.
                if (File.Exists(tempFilePath))
                {
                    try
                    {
                        File.Delete(tempFilePath);
                    }
                    catch
                    {
                    }
                }
            }
            return initialized;
        }

        /// <summary>
        /// find a vendor by its ID
        /// </summary>
        /// <param name="vendorID"></param>
        /// <returns></returns>
        public QlmVendor FindVendorByID(string vendorID)
        {
            // Exact, case-sensitive ordinal match with no trimming, unlike DbFindVendor, which
            // trims and upper-cases.
            foreach (QlmVendor vendor in mVendors)
            {
                if (string.Equals(vendor.VendorID, vendorID))
                {
                    return vendor;
                }
            }
            return null;
        }

        public DataSet DbGetAllVendors()
        {
            VendorsTableAdapter adapter = new VendorsTableAdapter();
            // The same connection override is repeated in each Db method, so a blank connection
            // string keeps the adapter's default.
            if (qlmContext != null && !string.IsNullOrEmpty(qlmContext.SqlConnectionString))
            {
                adapter.Connection.ConnectionString = qlmContext.SqlConnectionString;
            }
            VendorsDS.VendorsDataTable vendorsTable = adapter.GetData();
            if (vendorsTable.Rows.Count > 0)
            {
                DataSet dataSet = new DataSet();
                DataRow[] array = new DataRow[vendorsTable.Rows.Count];
                int num = 0;
                foreach (DataRow dataRow in vendorsTable.Rows)
                {
                    array[num++] = dataRow;
                }
                // Merge with a row array adds a copy of the vendors table, schema included, to the
                // new DataSet.
                dataSet.Merge(array);
                return dataSet;
            }
            // An empty table gives null rather than an empty DataSet, so callers must test for
            // null.
            return null;
        }

        /// <summary>
        /// once we are told by the client that they have got a hold of the license, then clear the count of the license keys issues
        /// </summary>
        public bool ResetNumKeysIssues()
        {
            VendorsTableAdapter adapter = new VendorsTableAdapter();
            if (qlmContext != null && !string.IsNullOrEmpty(qlmContext.SqlConnectionString))
            {
                adapter.Connection.ConnectionString = qlmContext.SqlConnectionString;
            }
            // True only when the reset updates at least one row; zero affected rows gives false.
            return adapter.ResetNumKeysIssued() > 0;
        }

        public QlmVendor DbFindVendor(string VendorID)
        {
            VendorsTableAdapter tbl_VendorsAdapter = new VendorsTableAdapter();
            QlmVendor vendor = null;
            // Normalizes the ID before the query, for example " ab1 " becomes "AB1". A null ID
            // throws here.
            VendorID = VendorID.Trim().ToUpper();
            if (qlmContext != null)
            {
                if(!string.IsNullOrEmpty(qlmContext.SqlConnectionString))
                {
                    tbl_VendorsAdapter.Connection.ConnectionString = qlmContext.SqlConnectionString;
                }
            }
		    VendorsDS.VendorsDataTable tblVendors = new VendorsDS.VendorsDataTable();
            tbl_VendorsAdapter.FillByVendorID(tblVendors, VendorID);
            if (tblVendors.Rows.Count > 0)
            {
                    // Only the first matching row is used; any further rows with the same ID are
                    // ignored.
                    VendorsDS.VendorsRow row = (VendorsDS.VendorsRow)tblVendors.Rows[0];
                    // The -1, -1, -1, 0 constructor arguments match the ones LoadFromXmlDocument
                    // passes for normal vendors. The package fields are then converted from the
                    // row's stored values with Convert.ToInt64.
                    vendor = new QlmVendor(qlmContext,
                    row.VEN_VendorID,
                    row.VEN_Name,
                    -1, -1, -1, 0) { PublicPackageAlgorithm = Convert.ToInt64(row.VEN_pPackageAlgorithm),
                    PackageCAPI = Convert.ToInt64(row.VEN_pPackage),
                    PublicPackageContainer = Convert.ToInt64(row.VEN_pPackageContainer),
                    AesInitVector = Convert.ToInt64(row.VEN_AesInitVector) };
            }
            return vendor;
        }

        /// <summary>
        /// Delete all vendors from the CDbase
        /// </summary>
        /// <returns></returns>
        public void DbDeleteAllVendors()
        {
            VendorsTableAdapter tbl_VendorsAdapter = new VendorsTableAdapter();
            if (qlmContext != null)
            {
                if(!string.IsNullOrEmpty(qlmContext.SqlConnectionString))
                {
                    tbl_VendorsAdapter.Connection.ConnectionString = qlmContext.SqlConnectionString;
                }
            }
            tbl_VendorsAdapter.DeleteAll();
        }

        /// <summary>
        /// determines the next vendor to use
        /// </summary>
        /// <returns></returns>
        public int DbGetNextVendorID()
        {
            VendorsTableAdapter tbl_VendorsAdapter = new VendorsTableAdapter();
            if (qlmContext != null)
            {
                if(!string.IsNullOrEmpty(qlmContext.SqlConnectionString))
                {
                    tbl_VendorsAdapter.Connection.ConnectionString = qlmContext.SqlConnectionString;
                }
            }
            // The maximum ID comes back as a string. For example "7" gives 8, while an empty
            // string gives 0.
            string str = tbl_VendorsAdapter.GetMaxVendorID();
            if (str.Length > 0)
            {
                return Convert.ToInt32(str) + 1;
            }
            return 0;
        }

        /// <summary>
        /// add a vendor to the Vendor table (=Database)
        /// </summary>
        /// <param name="Vendor"></param>
        /// <returns></returns>
        public void DbAddVendor(QlmVendor Vendor)
        {
            VendorsTableAdapter tbl_VendorsAdapter = new VendorsTableAdapter();
            if (qlmContext != null)
            {
                if(!string.IsNullOrEmpty(qlmContext.SqlConnectionString))
                {
                    tbl_VendorsAdapter.Connection.ConnectionString = qlmContext.SqlConnectionString;
                }
            }
    	    // Numeric package fields are stored as their decimal strings, and DbFindVendor parses
    	    // them back with Convert.ToInt64.
    	    tbl_VendorsAdapter.Insert(Vendor.VendorID.Trim(), Vendor.VendorName.Trim(), Vendor.PackageCAPI.ToString(), Vendor.PublicPackageAlgorithm.ToString(), Vendor.PublicPackageContainer.ToString(), Vendor.AesInitVector.ToString());
        }

        /// <summary>
        /// Save the current vendors in mVendors into the CBbase
        /// </summary>
        public void TransferVendorsToDb()
        {
            // Inserts every in-memory vendor without checking for existing rows. Replacing the
            // table therefore needs DbDeleteAllVendors first.
            foreach (QlmVendor current in mVendors)
            {
                DbAddVendor(current);
            }
        }

        /// <summary>
        /// determines if the specified vendorID exists in the memory structure we are holding [PrimaryServer]
        /// </summary>
        /// <param name="vendorID"></param>
        /// <returns></returns>
        public bool VendorIDExistsInXml(string VendorID)
        {
            if (this.mVendors != null)
            {
                if(FindVendorByID(VendorID) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Generates a new VendorID (assumes that the VendorID is a string represeting an integer)
        /// </summary>
        /// <returns></returns>
        public string GenerateVendorID()
        {
            // Counts up from 1 and returns the first formatted ID not present in the in-memory
            // list. For example, if the IDs formatted from 1 and 2 exist, the one formatted from 3
            // is returned. The database is not consulted.
            int num = 1;
            string str = "";
            while (true)
            {
                str = string.Format(vendorIDFormat, num);
                if (!VendorIDExistsInXml(str))
                {
                    break;
                }
                num++;
            }
            return str;
        }

        public void AddVendor(QlmVendor Vendor)
        {
    	    this.mVendors.Add(Vendor);
        }
        /// <summary>
        /// List.Remove removes only the first vendor equal to the argument and does nothing when
        /// there is no match.
        /// </summary>
        public void RemoveVendor(QlmVendor Vendor)
        {
            this.mVendors.Remove(Vendor);
        }
        /// <summary>
        /// Behaves the same as RemoveVendor: it changes only the in-memory list.
        /// </summary>
        public void DeleteVendor(QlmVendor Vendor)
        {
            this.mVendors.Remove(Vendor);
        }
        public List<QlmVendor> Vendors
        {
            get { return mVendors; }
        }

        /// <summary>
        /// load the vendors from the xml string provided, assumming the vendors are stored in <VENDOR> tags
        /// </summary>
        /// <param name="xmlContent"></param>
        /// <returns></returns>
        public bool LoadFromXmlContent(string xmlContent)
        {
            // Returns false for null or empty input. Parse errors are logged and also give false.
            bool success = false;
            try
            {
                XmlDocument doc;
                if (!string.IsNullOrEmpty(xmlContent))
                {
                    doc = new XmlDocument();
                    // With no resolver, external entities and DTDs referenced by the document are
                    // not fetched while parsing.
                    doc.XmlResolver = null;
                    doc.LoadXml(xmlContent);
                    success = this.LoadFromXmlDocument(doc);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 25, "LoadFromXML");
            }
            return success;
        }

        /// <summary>
        /// load the vendors from the xml file provided
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool LoadFromXml(string filename)
        {
            bool success = false;
            try
            {
                XmlDocument doc;
                // A missing file returns false before any parsing, so the current list is left as
                // it was.
                if (!File.Exists(filename))
                {
                    return false;
                }
                doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filename);
                success = LoadFromXmlDocument(doc);
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 30, "LoadFromXML");
            }
            return success;
        }

        /// <summary>
        /// load the vendors from the XmlDocument
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool LoadFromXmlDocument(XmlDocument doc)
        {
            QlmVendor vendor = null;
            bool success = false;
            try
            {
                // The list is cleared before parsing. An exception partway through leaves only the
                // vendors read so far and returns false.
                Vendors.Clear();
                foreach (XmlNode node in doc.SelectNodes("//VENDOR"))
                {
                    // VendorID and Name are required. A missing attribute throws and is caught by
                    // the outer handler, which ends the whole load.
                    string vendorID = node.Attributes["VendorID"].Value;
                    string name = node.Attributes["Name"].Value;
                    long pPackageAlgorithm = 2;
                    bool originalValue = true;
                    long pPackageContainer = 100;
                    long aesInitVector = 0;
                    // The remaining fields are optional and are read through GetValue, with 2,
                    // 100, 0 and true passed for algorithm, container, init vector and
                    // OriginalValue respectively.
                    pPackageAlgorithm = node.GetValue("Package2Algorithm", 2);
                    long defaultValue = node.GetValue("Package2Container", 2);
                    pPackageContainer = node.GetValue("Package2Container", 100);
                    aesInitVector = node.GetValue("AesInitVector", 0L);
                    originalValue = node.GetValue("OriginalValue", true);
                    vendor = new QlmVendor(qlmContext, vendorID, name, -1, -1, -1, 0) { PackageCAPI = node.GetValue("Package", 0L), PublicPackageAlgorithm = pPackageAlgorithm, PublicPackageContainer = pPackageContainer, AesInitVector = aesInitVector };
                    vendor.OriginalValue = originalValue;
                    // A failure while adding one vendor is logged and skipped, so the remaining
                    // VENDOR nodes still load.
                    try
                    {
                        Vendors.Add(vendor);
                    }
                    catch (Exception ex)
                    {
                        TelroNex.WriteException(ex, 45, "LoadFromXMLDocument");
                    }
                }
                //now make sure that we have an empty vendor
                if (FindVendor(StringTable.GetString2(159891)) == null)
                {
                    vendor = new QlmVendor(qlmContext, StringTable.GetString2(159881), StringTable.GetString2(159881), -1L, -1L, -1L, -1L);
                    vendor.OriginalValue = false;
                    Vendors.Add(vendor);
                }
                success = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 35, "LoadFromXMLDocument");
            }
            return success;
        }

        /// <summary>
        /// Saves the vendors represented by this class to the Xml file we load up from
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool SaveToXml(string filename)
        {
            bool success = false;
            try
            {
                // Writes exactly the attributes LoadFromXmlDocument reads, so saving and reloading
                // the list reproduces the vendors. This includes the placeholder, whose
                // OriginalValue is written as "False".
                XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteProcessingInstruction(StringTable.GetString2(159764), StringTable.GetString2(159752));
                writer.WriteStartElement("VENDORS_LIST");
                foreach (QlmVendor vendor in Vendors)
                {
                    writer.WriteStartElement("VENDOR");
                    writer.WriteAttributeString("VendorID", vendor.VendorID);
                    writer.WriteAttributeString("Name", vendor.VendorName);
                    long num = vendor.PackageCAPI;
                    writer.WriteAttributeString("Package", num.ToString());
                    num = vendor.PublicPackageAlgorithm;
                    writer.WriteAttributeString("Package2Algorithm", num.ToString());
                    num = vendor.PublicPackageContainer;
                    writer.WriteAttributeString("Package2Container", num.ToString());
                    writer.WriteAttributeString("AesInitVector", vendor.AesInitVector.ToString());
                    // bool.ToString writes "True" or "False".
                    writer.WriteAttributeString("OriginalValue", vendor.OriginalValue.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.Flush();
                writer.Close();
                success = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format(StringTable.GetString2(232852), filename), 10, StringTable.GetString2(232817));
            }
            return success;
        }

        /// <summary>
        /// Saves the vendors in the specified dataset to the specified file <filename>
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool SaveToXml(string filename, string dataSet)
        {
            DataSet ds = null;
            bool success = false;
            try
            {
                XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteProcessingInstruction(StringTable.GetString2(232717), StringTable.GetString2(232186));
                writer.WriteStartElement("VENDORS_LIST");
                // The dataSet string is turned into a DataSet first. A null result or one with no
                // tables still produces a valid but empty VENDORS_LIST file.
                ds = QlmServerPropertyMgr.ReadDataSet(dataSet);

                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        writer.WriteStartElement("VENDOR");
                        // Column names come from the string table. A missing column or a failed
                        // read yields an empty attribute rather than an exception. ID and Name are
                        // trimmed, and the package values are not.
                        writer.WriteAttributeString("VendorID", 
                            GetDataSetPropertyString(dr, StringTable.GetString2(230141)).Trim());
                        writer.WriteAttributeString("Name", 
                            GetDataSetPropertyString(dr, StringTable.GetString2(241402)).Trim());
                        writer.WriteAttributeString("Package", 
                            GetDataSetPropertyString(dr, StringTable.GetString2(233563)));
                        writer.WriteAttributeString("Package2Algorithm",
                            GetDataSetPropertyString(dr, StringTable.GetString2(241235)));
                        // Unlike the one-argument overload, only five attributes are written, with
                        // no AesInitVector or OriginalValue.
                        writer.WriteAttributeString("Package2Container", 
                            GetDataSetPropertyString(dr, StringTable.GetString2(233918)));
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
                writer.Flush();
                writer.Close();
                success = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format(StringTable.GetString2(241186), filename), 40, StringTable.GetString2(241167));                
            }
            return success;
        }

        /// <summary>
        /// returns the string represntation of the DataRow property (field)
        /// if the field does not exist or there is an error it will return an empty string.
        /// Usefull to get around issues relating to some datasets being type-checked datasets and other not
        /// in the case of if not being type-checked we need to be able to retrieve the value
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        private string GetDataSetPropertyString(DataRow dr, string property)
        {
            try
            {
                // Convert.ToString turns DBNull into an empty string. A column name the row lacks
                // throws and falls through to the empty return below.
                return Convert.ToString(dr[property]);
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Searches for the company name (Vendor name) that exist in the xml file
        /// </summary>
        /// <param name="Vendorname"></param>
        /// <returns></returns>
        public QlmVendor FindVendor(string VendorName)
        {
            // Trims only the argument. Vendor names in the list are compared as stored, and a null
            // argument throws.
            VendorName = VendorName.Trim();
            //case insensitive
            foreach (QlmVendor vendor in Vendors)
            {
                // Case-insensitive comparison using the current culture; the first match in list
                // order wins.
                if (string.Compare(VendorName, vendor.VendorName, true) == 0)
                {
                    return vendor;
                }
            }
            return null;
        }

        public void LogEvent(string source,int eventID, QlmApp.EventType type,string category, string user, string details)
        {
        }

        /// <summary>
        /// Log an event only if the logging level is set to accept this type of event
        /// </summary>
        public static void LogEvent(string sqlConnectionString,string source, int eventID, QlmApp.EventType type, string category, string user, string details)
        {
            try
            {
                // The event is written only when every bit of its type is set in loggingLevel. For
                // example, with level 15 a type of 4 passes, because 15 & 4 = 4, while a type of
                // 16 is dropped, because 15 & 16 = 0.
                if ((loggingLevel & (int)type) != (int)type) return;
                //now write the event into the database
                var eventLogDL = new EventLogTableAdapter();
                eventLogDL.Connection.ConnectionString = sqlConnectionString;
                // The timestamp is local time from DateTime.Now, and the type is stored as a
                // 16-bit number.
                eventLogDL.Insert(
                    source, eventID, 
                    Convert.ToInt16(type), System.DateTime.Now,
                    category, user, details.Trim());
            }
            catch
            { }
        }
    }
}
