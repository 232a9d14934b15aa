/*
 * Holds an in-memory list of QlmProvider records and moves it between XML text, a license web
 * service reached through QlmLicense, and a CommerceProviders database table. Every XML load,
 * whether from a string, a file or a downloaded response, funnels through LoadFromXmlDocument,
 * which replaces the list contents. SaveToXml writes the list back in the same attribute layout,
 * and UploadToServer sends that output. The two database initializers fill the list only when it
 * is empty or a full reload is requested, and catch their errors into a caller-supplied
 * StringBuilder log. Loads, lookups, edits and GetDifferences all work on the single oProviders
 * list, which Providers exposes directly.
 */
using QlmLicenseLib;
using PelreBex;
using QlmSvcLib;
using QlmSvcLib.CommerceProvidersDsTableAdapters;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using static QlmLicenseLib.QlmLicense;

namespace QlmServerUtils
{
    public partial class QlmProvidersMgr
    {
        private const string csModuleName = "QlmProvidersMgr";
        /// <summary>
        /// Used only by the two database initializers. It stays empty after the parameterless
        /// constructor, and then those initializers fail when opening a connection and report the
        /// error in the log.
        /// </summary>
        private string sConnectionString = string.Empty;
        /// <summary>
        /// Loads clear and refill this list in place and never assign a new one, so a reference
        /// obtained through Providers stays current.
        /// </summary>
        private List<QlmProvider> oProviders = new List<QlmProvider>();

        public QlmProvidersMgr()
        {
        }

        public QlmProvidersMgr(string connectionString)
        {
            sConnectionString = connectionString;
        }

        public bool LoadFromXmlContent(string xmlContent)
        {
            bool rc = false;
            try
            {
                // An empty string returns false without calling TelroNex.WriteException. A null
                // string throws here, is caught, and also returns false.
                if (xmlContent.Length == 0)
                    return false;
                XmlDocument xd = new XmlDocument();
                // Disables resolution of external DTDs and entities while parsing the supplied
                // text.
                xd.XmlResolver = null;
                xd.LoadXml(xmlContent);
                rc = LoadFromXmlDocument(xd);
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 25, "QlmProvidersMgr.LoadFromXmlContent()");
            }
            return rc;
        }

        public bool LoadFromXml(string filename)
        {
            bool rc = false;
            try
            {
                // A missing file returns false with nothing passed to TelroNex.WriteException.
                // Parse errors in an existing file are caught below and also return false.
                if (!File.Exists(filename))
                    return false;
                XmlDocument xd = new XmlDocument();
                xd.Load(filename);
                rc = LoadFromXmlDocument(xd);
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 30, "QlmProvidersMgr.LoadFromXml()");
            }
            return rc;
        }

        public bool LoadFromXmlDocument(XmlDocument doc)
        {
            bool rc = false;
            try
            {
                // The list is cleared before parsing, so a failure partway through keeps only the
                // providers read so far and returns false. A document with no matching nodes gives
                // an empty list and true.
                oProviders.Clear();
                foreach (XmlNode xn in doc.SelectNodes("//QlmCommerceProviders/QlmCommerceProvider"))
                {
                    // These nine attributes are required. A missing one makes Attributes[...]
                    // null, the .Value access throws, and the whole load stops.
                    // Prov_UseSerialNumbersRepository must parse as a boolean such as "True" or
                    // "false", or Convert.ToBoolean throws with the same effect.
                    string sProv_Name = xn.Attributes["Prov_Name"].Value;
                    string sProv_FriendlyName = xn.Attributes["Prov_FriendlyName"].Value;
                    string sProv_Qlm_Shortcut = xn.Attributes["Prov_Qlm_Shortcut"].Value;
                    string sProv_Qlm_Url = xn.Attributes["Prov_Qlm_Url"].Value;
                    string sProv_Secret = xn.Attributes["Prov_Secret"].Value;
                    bool bProv_UseSerialNumbersRepository = Convert.ToBoolean(xn.Attributes["Prov_UseSerialNumbersRepository"].Value);
                    string sProv_ProductIdReplacement = xn.Attributes["Prov_ProductIdReplacement"].Value;
                    string sProv_ConnString = xn.Attributes["Prov_ConnString"].Value;
                    string sProv_SpParams1 = xn.Attributes["Prov_SpParams1"].Value;
                    // Prov_StoredProc and Prov_XmlParams1 are optional. A missing attribute throws
                    // inside the empty catch and leaves the value empty.
                    string sProv_StoredProc = string.Empty;
                    try
                    {
                        sProv_StoredProc = xn.Attributes["Prov_StoredProc"].Value;
                    }
                    catch
                    {
                    }
                    string sProv_XmlParams1 = string.Empty;
                    try
                    {
                        sProv_XmlParams1 = xn.Attributes["Prov_XmlParams1"].Value;
                    }
                    catch
                    {
                    }
                    // A missing Prov_IsEnabled attribute means disabled.
                    bool bProv_IsEnabled = false;
                    if (xn.Attributes["Prov_IsEnabled"] != null)
                    {
                        bProv_IsEnabled = Convert.ToBoolean(xn.Attributes["Prov_IsEnabled"].Value);
                    }

                    QlmProvider qlmProvider = new QlmProvider(
                            sProv_Name,
                            sProv_FriendlyName,
                            sProv_Qlm_Shortcut,
                            sProv_Qlm_Url,
                            sProv_Secret,
                            bProv_UseSerialNumbersRepository,
                            bProv_IsEnabled,
                            sProv_ProductIdReplacement,
                            sProv_ConnString,
                            sProv_SpParams1,
                            sProv_StoredProc,
                            sProv_XmlParams1
                        );
                    oProviders.Add(qlmProvider);
                }
                rc = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 35, "QlmProvidersMgr.LoadFromXmlDocument()");
            }
            return rc;
        }

        public string SaveToXml()
        {
            XmlTextWriter xw = null;
            string xmlContent = string.Empty;
            try
            {
                // build the doc
                StringWriter sw = new StringWriter();
                xw = new XmlTextWriter(sw);
                xw.Formatting = Formatting.Indented;
                xw.WriteComment("Qlm Commerce Providers (Pay Pal, Direct2Pay, Plimus, etc.)");
                xw.WriteStartElement("QlmCommerceProviders");
                foreach (QlmProvider qlmProvider in oProviders)
                {
                    xw.WriteStartElement("QlmCommerceProvider");
                    // These attribute names must match the ones LoadFromXmlDocument reads.
                    // Renaming one makes a later reload throw on the missing attribute and fail.
                    xw.WriteAttributeString("Prov_Name", qlmProvider.ProviderName);
                    xw.WriteAttributeString("Prov_FriendlyName", qlmProvider.ProviderClass);
                    xw.WriteAttributeString("Prov_Qlm_Shortcut", qlmProvider.ProviderDll);
                    xw.WriteAttributeString("Prov_Qlm_Url", qlmProvider.User);
                    xw.WriteAttributeString("Prov_Secret", qlmProvider.Password);
                    xw.WriteAttributeString("Prov_UseSerialNumbersRepository", qlmProvider.PwdEncrypted.ToString());
                    xw.WriteAttributeString("Prov_IsEnabled", qlmProvider.Enabled.ToString());
                    xw.WriteAttributeString("Prov_ProductIdReplacement", qlmProvider.Url);
                    xw.WriteAttributeString("Prov_ConnString", qlmProvider.ApiKey);
                    xw.WriteAttributeString("Prov_SpParams1", qlmProvider.SharedKey);
                    xw.WriteAttributeString("Prov_StoredProc", qlmProvider.QlmActivationKey);
                    xw.WriteAttributeString("Prov_XmlParams1", qlmProvider.QlmComputerKey);
                    xw.WriteEndElement();
                }
                // WriteEndDocument closes the still-open root element. With no providers, the
                // output is the comment plus an empty QlmCommerceProviders element.
                xw.WriteEndDocument();
                xw.Flush();
                // xmlContent is assigned only after a complete write, so any exception makes the
                // method return an empty string.
                xmlContent = sw.ToString();
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, String.Format("Cannot build the list of Commerce Providers."), 45, "QlmProvidersMgr.SaveToXml()");
            }
            return xmlContent;
        }

        public bool DownloadFromServer(string webServiceUrl, string adminEncryptionKey, ref string response)
        {
            bool rc = false;
            response = String.Empty;
            try
            {
                // The list is emptied before the download, so a failed download or an unparseable
                // response leaves no providers loaded.
                if (oProviders != null)
                    oProviders.Clear();

                QlmLicense qprod = new QlmLicense();
                qprod.AdminEncryptionKey = adminEncryptionKey;
                string xmlContent = string.Empty;
                // xmlContent and response are filled through the ref and out parameters. An empty
                // xmlContent makes the following load return false.
                qprod.DownloadECommerceProviders(webServiceUrl, ref xmlContent, out response);
                rc = LoadFromXmlContent(xmlContent);
            }
            catch (Exception ex)
            {
                // response may already hold text from the service call. The HTML-formatted hint is
                // appended to it, and the combined text is passed to TelroNex.WriteException.
                response += String.Format("<br/>Cannot download the list of Commerce Providers.<br/>Check that the specified web service URL is valid and is available (for example, try to ping it or type its URL in your web browser).<br/>Current URL: {0}", webServiceUrl);
                TelroNex.WriteException(ex, response, 50, "QlmProvidersMgr.DownloadFromServer()");
            }
            return rc;
        }

        public bool UploadToServer(string webServiceUrl, string adminEncryptionKey, out string errorMessage)
        {
            bool rc = false;
            errorMessage = string.Empty;
            try
            {
                // If SaveToXml fails, it returns an empty string, and that string is still sent.
                string xmlContent = SaveToXml();
                string response = string.Empty;
                QlmLicense qprod = new QlmLicense();
                qprod.AdminEncryptionKey = adminEncryptionKey;
                // rc first takes the upload call's own result.
                rc = qprod.UploadECommerceProviders(webServiceUrl, xmlContent, out response);
                ILicenseInfo ifo = new LicenseInfo();
                // A successful parse of the service reply forces true. A failed parse keeps the
                // upload result and fills errorMessage through the ref parameter.
                if (qprod.ParseResults(response, ref ifo, ref errorMessage))
                    rc = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, String.Format("<br/>Cannot upload the list of Commerce Providers.<br/>Check that the specified web service URL is valid and is available (for example, try to ping it or type its URL in your web browser).<br/>Current URL: {0}", webServiceUrl), 55, "QlmProvidersMgr.UploadToServer()");
            }
            return rc;
        }

        public QlmProvider FindProvider(string providerName)
        {
            // Both names are trimmed and compared ignoring case under the current culture, so "
            // store " finds "Store". A null argument matches a provider whose name is null, empty
            // or blank. The first match in list order wins.
            providerName = (providerName ?? string.Empty).Trim();
            foreach (QlmProvider prov in oProviders)
                if (string.Compare(providerName, (prov.ProviderName ?? string.Empty).Trim(), true) == 0)
                    return prov;
            return null;
        }

        // return the list of commerce providers.
        public List<QlmProvider> Providers
        {
            // Returns the live list, not a copy, so changes made by callers change the manager's
            // state.
            get { return oProviders; }
        }

        public void AddProvider(QlmProvider provider)
        {
            // No duplicate check is made. Call ContainsProviderByName first when names must stay
            // unique, since FindProvider returns only the first match and GetDifferences throws on
            // duplicates.
            oProviders.Add(provider);
        }

        public QlmProvider GetProvider(string provName)
        {
            return FindProvider(provName);
        }

        public bool DeleteProvider(QlmProvider provider)
        {
            // List.Remove drops the first element equal under QlmProvider.Equals and returns false
            // when none matches.
            return oProviders.Remove(provider);
        }

        public void InitializeCommerceProviders(bool initializeAllProviders, ref StringBuilder sbLog)
        {
            // This entry point always takes the SqlClient path.
            // InitializeCommerceProvidersWithOleDb runs only when called directly.
            InitializeCommerceProvidersWithSqlClient(initializeAllProviders, ref sbLog);
        }

        public void InitializeCommerceProvidersWithSqlClient(bool initializeAllProviders, ref StringBuilder sbLog)
        {
            // A null sbLog throws here, before any try block, so the exception reaches the caller.
            sbLog.AppendLine("Initializing Commerce field mappings...");
            // The list is reloaded only when it is empty or initializeAllProviders is true.
            // Otherwise the existing entries are kept and only the count is logged.
            if (Providers.Count == 0 || initializeAllProviders)
            {
                try
                {
                    // Clearing happens before the connection opens. A connection or query failure
                    // leaves an empty list.
                    oProviders.Clear();
                    using (SqlConnection dbConn = new SqlConnection(sConnectionString))
                    {
                        dbConn.Open();

                        // Columns are read by name from SELECT *. A missing column throws for
                        // every row; each failure is caught and logged below, leaving the list
                        // empty.
                        using (SqlCommand dbCmd = new SqlCommand("SELECT * FROM CommerceProviders", dbConn))
                        using (SqlDataReader dbRead = dbCmd.ExecuteReader())
                        {
                            sbLog.AppendLine("      |");
                            sbLog.AppendLine("+-----+");
                            while (dbRead.Read())
                            {
                                // Each row has its own try block. A row that fails conversion is
                                // logged and skipped, and the remaining rows still load.
                                try
                                {
                                    // Name, friendly name, shortcut, URL and secret are trimmed,
                                    // while the other text columns keep their whitespace. NULL
                                    // becomes an empty string throughout.
                                    string provName = (dbRead["Prov_Name"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_Name"]) ?? string.Empty).Trim();
                                    // A NULL Prov_IsEnabled counts as disabled.
                                    bool provIsEnabled = dbRead["Prov_IsEnabled"] != DBNull.Value && Convert.ToBoolean(dbRead["Prov_IsEnabled"]);
                                    string provFriendlyName = (dbRead["Prov_FriendlyName"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_FriendlyName"]) ?? string.Empty).Trim();
                                    string provShortcut = (dbRead["Prov_Qlm_Shortcut"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_Qlm_Shortcut"]) ?? string.Empty).Trim();
                                    string provUrl = (dbRead["Prov_Qlm_Url"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_Qlm_Url"]) ?? string.Empty).Trim();
                                    string provProdIdReplace = dbRead["Prov_ProductIdReplacement"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_ProductIdReplacement"]);
                                    string provConnString = dbRead["Prov_ConnString"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_ConnString"]);
                                    string provSpParams1 = dbRead["Prov_SpParams1"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_SpParams1"]);
                                    string provStoredProc = dbRead["Prov_StoredProc"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_StoredProc"]);
                                    string provXmlParams1 = dbRead["Prov_XmlParams1"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_XmlParams1"]);
                                    string provSecret = (dbRead["Prov_Secret"] == DBNull.Value ? string.Empty : Convert.ToString(dbRead["Prov_Secret"]) ?? string.Empty).Trim();

                                    // Only a value that converts to 1 counts as set, such as a
                                    // true bit or the integer 1. A 2 or a NULL gives false.
                                    bool provUseSnRepository = dbRead["Prov_UseSerialNumbersRepository"] != DBNull.Value && Convert.ToInt32(dbRead["Prov_UseSerialNumbersRepository"]) == 1;

                                    if (provUseSnRepository)
                                    {
                                        try
                                        {
                                            provSecret = provSecret.Trim();
                                        }
                                        catch (Exception ex)
                                        {
                                            sbLog.Append($"Provider name: {provName}; Error: {ex.Message}");
                                            Trace.WriteLine(sbLog);
                                        }
                                        // Whatever the column holds, the flag passed to the
                                        // QlmProvider constructor ends up false.
                                        provUseSnRepository = false;
                                    }

                                    QlmProvider newCommerceProvider = new QlmProvider(provName, provFriendlyName, provShortcut, provUrl, provSecret, provUseSnRepository,
                                        provIsEnabled, provProdIdReplace, provConnString, provSpParams1, provStoredProc, provXmlParams1);
                                    AddProvider(newCommerceProvider);
                                }
                                catch (Exception ex)
                                {
                                    sbLog.AppendLine("Error: " + ex.Message);
                                }
                            }
                            sbLog.AppendLine("      | End.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    sbLog.AppendLine("Cannot load Commerce providers: " + ex.Message);
                }
            }
            // The count is logged whether or not a reload happened.
            sbLog.AppendLine(String.Format("Number of loaded providers: {0}", Providers.Count));
        }

        public void InitializeCommerceProvidersWithOleDb(bool initializeAllProviders, ref StringBuilder sbLog)
        {
            string provName = null;
            sbLog.Append("Initializing Commerce providers...");
            // Trace.WriteLine receives the whole StringBuilder. Each call therefore writes
            // everything accumulated so far, including text the caller put there earlier.
            Trace.WriteLine(sbLog);
            if (Providers.Count == 0 || initializeAllProviders)
            {
                try
                {
                    CommerceProvidersDs.CommerceProvidersDataTable tbl;
                    CommerceProvidersTableAdapter adp = new CommerceProvidersTableAdapter();
                    // The typed adapter's connection string is replaced with this manager's one
                    // before GetData opens it.
                    adp.Connection.ConnectionString = sConnectionString;
                    tbl = adp.GetData();
                    sbLog.Append("Commerce provider records NOT found!");
                    Trace.WriteLine(sbLog);
                    if (tbl != null && tbl.Rows != null)
                    {
                        sbLog.Append("Importing Commerce provider records from database...");
                        Trace.WriteLine(sbLog);
                        provName = string.Empty;
                        foreach (CommerceProvidersDs.CommerceProvidersRow dr in tbl.Rows)
                        {
                            try
                            {
                                // Prov_Name has no null check. Reading a NULL name through the
                                // typed row throws, and the row is skipped with the error logged.
                                provName = (dr.Prov_Name ?? string.Empty).Trim();
                                // Here a NULL or unreadable Prov_IsEnabled counts as enabled, the
                                // opposite default to the SqlClient loader.
                                bool provIsEnabled = true;
                                try
                                {
                                    if (!dr.IsProv_IsEnabledNull())
                                        provIsEnabled = dr.Prov_IsEnabled;
                                }
                                catch
                                {
                                }
                                string provFriendlyName = string.Empty;
                                if (!dr.IsProv_FriendlyNameNull())
                                    provFriendlyName = (dr.Prov_FriendlyName ?? string.Empty).Trim();
                                string provShortcut = string.Empty;
                                if (!dr.IsProv_Qlm_ShortcutNull())
                                    provShortcut = (dr.Prov_Qlm_Shortcut ?? string.Empty).Trim();
                                string provUrl = string.Empty;
                                if (!dr.IsProv_Qlm_UrlNull())
                                    provUrl = (dr.Prov_Qlm_Url ?? string.Empty).Trim();
                                string provSecret = string.Empty;
                                if (!dr.IsProv_SecretNull())
                                    provSecret = (dr.Prov_Secret ?? string.Empty).Trim();
                                bool provUseSnRepository = false;
                                // This accepts any value Convert.ToBoolean treats as true, unlike
                                // the SqlClient loader's test for exactly 1. As there, the flag is
                                // forced to false just below.
                                if (!dr.IsProv_UseSerialNumbersRepositoryNull())
                                    provUseSnRepository = Convert.ToBoolean(dr.Prov_UseSerialNumbersRepository);
                                if (provUseSnRepository)
                                {
                                    try
                                    {
                                        provSecret = provSecret.Trim();
                                    }
                                    catch (Exception ex)
                                    {
                                        sbLog.Append($"Provider name: {provName}; Error: {ex.Message}");
                                        Trace.WriteLine(sbLog);
                                    }
                                    provUseSnRepository = false;
                                }
                                // These five columns are passed through untrimmed.
                                string provProdIdReplace = string.Empty;
                                if (!dr.IsProv_ProductIdReplacementNull())
                                    provProdIdReplace = dr.Prov_ProductIdReplacement;
                                string provConnString = string.Empty;
                                if (!dr.IsProv_ConnStringNull())
                                    provConnString = dr.Prov_ConnString;
                                string provSpParams1 = string.Empty;
                                if (!dr.IsProv_SpParams1Null())
                                    provSpParams1 = dr.Prov_SpParams1;
                                string provStoredProc = string.Empty;
                                if (!dr.IsProv_StoredProcNull())
                                    provStoredProc = dr.Prov_StoredProc;
                                string provXmlParams1 = string.Empty;
                                if (!dr.IsProv_XmlParams1Null())
                                    provXmlParams1 = dr.Prov_XmlParams1;
                                QlmProvider newCommerceProvider = new QlmProvider(provName, provFriendlyName, provShortcut, provUrl, provSecret, provUseSnRepository,
                                    provIsEnabled, provProdIdReplace, provConnString, provSpParams1, provStoredProc, provXmlParams1);
                                AddProvider(newCommerceProvider);
                            }
                            catch (Exception ex)
                            {
                                sbLog.Append($"Cannot import provider: {provName}; Error: {ex.Message}");
                                Trace.WriteLine(sbLog);
                            }
                        }
                        sbLog.Append("Commerce provider records successfully imported from database records.");
                        Trace.WriteLine(sbLog);
                    }
                }
                catch (Exception ex2)
                {
                    sbLog.Append(ex2.Message);
                    Trace.WriteLine(sbLog);
                }
            }
            // The count is logged whether or not a reload happened.
            sbLog.AppendFormat("Number of loaded providers: {0}", Providers.Count);
            Trace.WriteLine(sbLog);
        }

        // check if a provider profile has been already defined with the same name
        public bool ContainsProviderByName(string providerName)
        {
            // Names match ignoring case ordinally and without trimming. So " Store" and "Store"
            // count as different here, though FindProvider treats them as the same.
            return Providers.Any(rec => string.Equals(rec.ProviderName, providerName, StringComparison.OrdinalIgnoreCase));
        }

        // compare this object with the "other" objects (can be different than "this" object) and export all new/modified providers
        public List<QlmProvider> GetDifferences(QlmProvidersMgr other)
        {
            QlmProvider o;
            List<QlmProvider> lstResult = new List<QlmProvider>();
            // ToDictionary uses the default case-sensitive comparer. It throws if either list
            // holds two providers with the same name, or one with a null name, so names must be
            // unique in both managers.
            var dicCurrentProviders = Providers.ToDictionary(p => p.ProviderName);
            var dicOtherProviders = other.Providers.ToDictionary(p => p.ProviderName);
            // 1. update/insert changed records
            foreach (QlmProvider current in Providers)
            {
                // Example: this manager holds A and B2, and other holds B and C, where B2 differs
                // from B under Equals. The result is A (new), B2 (changed) and C (present only in
                // other), in that order.
                if (dicOtherProviders.TryGetValue(current.ProviderName, out o))
                {
                    // record exists, compare it
                    if (current.Equals(o))
                        continue;
                    // The text from DifferentProperties goes in as the category argument of
                    // Trace.WriteLine(object, string).
                    Trace.WriteLine(current, DifferentProperties(current, o)); // for debug purposes
                    // add to list
                    lstResult.Add(current);
                }
                else
                    lstResult.Add(current);
            }
            // 2. delete records
            foreach (var otherProvider in other.Providers)
            {
                // Entries added here are other's own objects. The result mixes them with this
                // manager's new or changed entries and does not mark which is which.
                if (!dicCurrentProviders.ContainsKey(otherProvider.ProviderName))
                    lstResult.Add(otherProvider);
            }
            return lstResult;
        }

        private string DifferentProperties(QlmProvider first, QlmProvider second)
        {
            StringBuilder sb = new StringBuilder();
            // Every public property of QlmProvider is compared by reflection. GetProperties does
            // not guarantee an order, so the line order of the report can vary.
            var props = typeof(QlmProvider).GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo prop = props[i];
                object vala = prop.GetValue(first);
                object valb = prop.GetValue(second);
                // Two nulls count as equal. A null on only one side counts as different, since
                // vala.Equals(null) is false.
                if (vala == null && valb == null)
                {
                    continue;
                }
                // The value from second is printed first. ProviderName "A" on first and "B" on
                // second gives "ProviderName is different: B <> A".
                if (vala == null || !vala.Equals(valb))
                    sb.AppendLine($"{prop.Name} is different: {valb} <> {vala}");
            }
            return sb.ToString();
        }
    }
}
