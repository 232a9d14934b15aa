using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using QlmLicenseLib;
using QlmSrvMgrProxy;
using MyQlmForms;
using PelreBex;
using QlmWebServiceConnector;


namespace QlmServerUtils
{
    /// <summary>
    /// Contains all web services profiles for a desktop user
    /// </summary>
    public class WebServiceProfileMgr
    {
        private const string THIS_FILE = "WebServiceProfileMgr";

        // Key used to protect the database password of the profiles
        private static string m_profileCryptKey = "<PROFILE_CRYPT_KEY>";

        // WebServices Profiles collection
        private ArrayList m_wsps = new ArrayList();
        /// <summary>
        /// Guards m_wsps. Load swaps the whole list under this lock.
        /// </summary>
        private readonly object m_cs = new object();


        /// <summary>
        /// Constructor
        /// </summary>
        public WebServiceProfileMgr()
        {
        }

        public delegate void WebServiceProfileUpdatedEventHandler(WebServiceProfile profile);
        private static WebServiceProfileUpdatedEventHandler WebServiceProfileUpdatedEvent;
        /// <summary>
        /// The add and remove accessors swap the shared delegate without a lock. CompareExchange
        /// retries until no other thread has changed the field between the read and the write.
        /// </summary>
        public static event WebServiceProfileUpdatedEventHandler OnWebServiceProfileUpdated
        {
            add
            {
                WebServiceProfileUpdatedEventHandler comparand, value2;
                WebServiceProfileUpdatedEventHandler event2 = WebServiceProfileUpdatedEvent;
                do
                {
                    comparand = event2;
                    value2 = (WebServiceProfileUpdatedEventHandler)Delegate.Combine(comparand, value);
                    // If another thread changed the delegate since it was read, event2 differs
                    // from comparand and the combine is done again on the new value.
                    event2 = System.Threading.Interlocked.CompareExchange<WebServiceProfileUpdatedEventHandler>(ref WebServiceProfileUpdatedEvent, value2, comparand);
                }
                while (event2 != comparand);
            }
            remove
            {
                WebServiceProfileUpdatedEventHandler comparand, value2;
                WebServiceProfileUpdatedEventHandler event2 = WebServiceProfileUpdatedEvent;
                do
                {
                    comparand = event2;
                    // Removing a handler that is not subscribed leaves the delegate unchanged.
                    value2 = (WebServiceProfileUpdatedEventHandler)Delegate.Remove(comparand, value);
                    event2 = System.Threading.Interlocked.CompareExchange<WebServiceProfileUpdatedEventHandler>(ref WebServiceProfileUpdatedEvent, value2, comparand);
                }
                while (event2 != comparand);
            }
        }

        /// <summary>
        /// ArrayList of WebServiceProfiles
        /// </summary>
        /// 
        public ArrayList WebServiceProfiles
        {
            get
            {
                lock (m_cs)
                {
                    // The returned wrapper shares m_wsps, so changes through it change the
                    // manager's list. After a Load, a wrapper taken earlier still points at the
                    // old list.
                    return ArrayList.Synchronized(m_wsps);
                }
            }
        }


        /// <summary>
        /// Static, so subscribers are notified of an update from any manager instance.
        /// </summary>
        public static void WebServiceProfileUpdated(WebServiceProfile profile)
        {
            // The field is read twice, so a handler removed between the check and the call can
            // still leave it null.
            if (WebServiceProfileUpdatedEvent != null)
            {
                WebServiceProfileUpdatedEvent(profile);
            }
        }

        /// <summary>
        /// Add a WebServiceProfile
        /// </summary>
        /// <param name="wsp">WebServiceProfile</param>
        public void Add(WebServiceProfile wsp)
        {
            // Duplicates are not checked. Find and Remove act only on the first match when names
            // are equal ignoring case.
            lock (m_cs)
            {
                m_wsps.Add(wsp);
            }
        }


        /// <summary>
        /// Remove a web services profile
        /// </summary>
        /// <param name="profileName">WebServiceProfile.Name</param>
        public void Remove(string profileName)
        {
            // Null or empty names do nothing. A name that is only spaces trims to empty and
            // matches only a profile whose name is empty.
            if (
                (profileName != null)
                && (profileName.Equals(String.Empty) == false)
            )
            {
                // fix value to process
                profileName = profileName.Trim();

                lock (m_cs)
                {
                    // iterate the profiles backwards using an index for use to delete in the same loop if need be
                    for (
                        int i = (m_wsps.Count - 1); 
                        i >= 0; 
                        i--
                    )
                    {
                        // Names are matched ignoring case, so "Prod" removes "PROD".
                        if (String.Compare(((WebServiceProfile)this.m_wsps[i]).Name, profileName, true) == 0)
                        {
                            // profile found, delete it.
                            this.m_wsps.RemoveAt(i);
                            // Only the last matching profile is removed, even when several names
                            // match.
                            break;
                        }
                    }
                }
            }
            return;
        }


        /// <summary>
        /// Find the web services profile for a policy
        /// Null if not found
        /// </summary>
        /// <param name="profileName">WebServiceProfile.Name</param>
        public WebServiceProfile Find(string profileName)
        {
            WebServiceProfile wsp = null;

            try
            {
                // A null name makes the call fail; the error is logged and null is returned.
                if (profileName.IsNotEmpty() == true)
                {
                    profileName = profileName.Trim();

                    lock (m_cs)
                    {
                        // iterate
                        foreach (WebServiceProfile w in this.m_wsps)
                        {
                            // Returns the first profile whose name matches, ignoring case, or
                            // null.
                            if (String.Compare(w.Name, profileName, true) == 0)
                            {
                                wsp = w;
                                //SUCCESS
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                QuickLicenseMessageMgr.GenerateErrorMessage(TelroNex.m_evtLog, e, "Find Exception[profileName:" + profileName, 15, "Find");
            }

            // SUCCESS
            return wsp;
        }

        public bool FixEmailTemplatesPath(WebServiceProfile wsp)
        {
            bool fixedPath = false;

            try
            {
                // Repairs the folder when it is empty, its root is gone or the folder does not
                // exist. The folder name is kept and moved into the user folder.
                if (
                    (wsp.EmailTemplateFolder.IsEmpty() == true)
                    || (Directory.Exists(Path.GetPathRoot(wsp.EmailTemplateFolder)) == false)
                    || (Directory.Exists(wsp.EmailTemplateFolder) == false)
                )
                {
                    string emailTemplateFolderPath = Path.GetFileName(wsp.EmailTemplateFolder);

                    // An empty name or the shared contacts templates folder name gets a folder for
                    // this profile, such as the default name followed by "." and the profile name.
                    if (
                        (emailTemplateFolderPath.IsEmpty() == true)
                        || (String.Compare(emailTemplateFolderPath, QlmGuide.CONTACTS_EMAIL_TEMPLATES_FOLDER, true) == 0)
                    )
                    {
                        emailTemplateFolderPath = WebServiceProfile.DEFAULT_EMAIL_TEMPLATE_FOLDER + "." + wsp.Name;
                    }

                    // Set the email templates path in the user folder
                    wsp.EmailTemplateFolder = Path.Combine(TelroNex.UserDir, emailTemplateFolderPath);

                    // Create the profile's email templates folder
                    Directory.CreateDirectory(wsp.EmailTemplateFolder);

                    return (true);
                }

            }
            catch (Exception ex)
            {
                QuickLicenseMessageMgr.GenerateErrorMessage(TelroNex.m_evtLog, ex, "FixEmailTemplatesPath: Error on WSP=" + wsp.Name + ex.Message, 35, "FixEmailTemplatesPath");
            }

            return (fixedPath);
        }

        /// <summary>
        /// Returns true only when the path was changed.
        /// </summary>
        public bool FixProductsFilePath(WebServiceProfile wsp)
        {
            bool fixedPath = false;

            try
            {
                // Only an empty path or a missing root is repaired. A missing file on an existing
                // drive is left as it is.
                if (
                    (wsp.ProductsFilePath.IsEmpty() == true)
                    || (Directory.Exists(Path.GetPathRoot(wsp.ProductsFilePath)) == false)
                )
                {
                    // Set the default products file path in the user folder
                    wsp.ProductsFilePath = Path.Combine(TelroNex.UserDir, Path.GetFileName(wsp.ProductsFilePath));
                    return (true);
                }

            }
            catch (Exception ex)
            {
                QuickLicenseMessageMgr.GenerateErrorMessage(TelroNex.m_evtLog, ex, "FixProductsFilePath: Error on WSP=" + wsp.Name + ex.Message, 36, "FixProductsFilePath");
            }

            return (fixedPath);
        }

        /// <summary>
        /// Returns true only when the path was changed.
        /// </summary>
        public bool FixQueriesFilePath(WebServiceProfile wsp)
        {
            bool fixedPath = false;

            try
            {
                if (
                    (wsp.QueriesFilePath.IsEmpty() == true)
                    || (Directory.Exists(Path.GetPathRoot(wsp.QueriesFilePath)) == false)
                )
                {
                    // Keeps the original file name so a queries file copied into the user folder
                    // is found again.
                    string queriesFilePath = Path.GetFileName(wsp.QueriesFilePath);

                    // Use a queries file named after the profile when no file name is defined
                    if (queriesFilePath.IsEmpty() == true)
                    {
                        // For example, a profile "Main" gets the default prefix followed by
                        // "Main".
                        queriesFilePath = WebServiceProfile.DEFAULT_QUERIES_FILE_PREFIX + wsp.Name;
                    }

                    // Fix the queries file path
                    wsp.QueriesFilePath = Path.Combine(TelroNex.UserDir, queriesFilePath);

                    return (true);
                }

            }
            catch (Exception ex)
            {
                QuickLicenseMessageMgr.GenerateErrorMessage(TelroNex.m_evtLog, ex, "FixQueriesFilePath: Error on WSP=" + wsp.Name + ex.Message, 37, "FixQueriesFilePath");
            }

            return (fixedPath);
        }

        /// <summary>
        /// Load WebServiceProfileMgr from the default file in the user folder
        /// </summary>
        public bool Load()
        {
            // The default profile file is in the user folder, and email template folders may be
            // created while loading.
            string fileName = Path.Combine(TelroNex.UserDir, WebServiceProfile.WSCONNECTORFILENAME);

            // SUCCESS
            return (Load(fileName, true));
        }

        /// <summary>
        /// Load WebServiceProfileMgr from file
        /// </summary>
        /// <param name="filename">[in] filename</param>
        /// <param name="createEmailTemplateFolder"></param>
        public bool Load(string filename, bool createEmailTemplateFolder)
        {
            // True only when the file was parsed. Individual profiles may still have been skipped.
            bool success = false;

            QuickLicenseMessageMgr.GenerateInformationMessage(TelroNex.m_evtLog, "Load WebServiceProfileMgr from: " + filename, 25, THIS_FILE);

            // A missing file returns false and leaves the current profiles as they are.
            if (FileTools.FileExists(filename) == false)
            {
                //Webservice connector file doesn't exist
                QuickLicenseMessageMgr.GenerateErrorMessage(TelroNex.m_evtLog, "Webservice connector file doesn't exist: " + filename, 30, THIS_FILE);
                return (success);
            }

            try
            {
                ArrayList tmp = new ArrayList();

                bool regenerate = false;

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // A file that is not well-formed XML throws here. The outer catch then returns
                // false and keeps the current profiles.
                doc.Load(filename);

                foreach (System.Xml.XmlNode child in doc.SelectNodes(WebServiceProfile.WSCONNECTORS_XPATH))
                {
                    try
                    {
                        WebServiceProfile wsp = new WebServiceProfile();
                        wsp.Name = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_NAME);
                        wsp.ProfileID = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_PROFILEID);

                        // A profile saved without an ID gets a new GUID. The file is then
                        // rewritten so the ID stays the same on the next load.
                        if (wsp.ProfileID.IsEmpty() == true)
                        {
                            wsp.ProfileID = Guid.NewGuid().ToString();
                            regenerate = true;
                        }

                        wsp.WSBaseURL = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_BASEURL);
                        wsp.EWSBaseURL = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_EWSBASEURL);

                        string hideRetailID = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_HIDERETAILID);
                        if (hideRetailID.IsEmpty() == false)
                        {
                            // A bad boolean value is ignored and the default of the new profile is
                            // kept. The same applies to the numeric fields below.
                            try
                            {
                                wsp.HideRetailID = Boolean.Parse(hideRetailID);
                            }
                            catch
                            {
                            }
                        }

                        wsp.DBConnectionString = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_DBCONNSTRING);
                        wsp.DBProviderType = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_DBPROVIDERTYPE);

                        string sDBLofiTable = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_DBLOFITABLE);
                        // An empty attribute keeps the table name the new WebServiceProfile
                        // already has by default.
                        if (sDBLofiTable.IsEmpty() == true)
                        {
                            sDBLofiTable = wsp.DbLofiTable;
                        }
                        wsp.DbLofiTable = sDBLofiTable;

                        string dbPassword = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_DBPASSWORD);
                        // The database password is decrypted with the class key, not ISGUIDE, so
                        // Save must encrypt it with the same key.
                        wsp.DBPassword = CryptProvider.Decrypt(dbPassword, m_profileCryptKey);

                        wsp.TableImageFeature = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_TABLE_IMAGE_FEATURE);
                        wsp.TableImageFeatureValue = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_TABLE_IMAGE_FEATURE_VALUE);

                        wsp.ProductsFilePath = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTOR_FIELD_PRODUCTSFILEPATH);
                        if (wsp.ProductsFilePath.IsEmpty())
                        {
                            wsp.ProductsFilePath = WebServiceProfile.DEFAULT_PRODUCTS_FILEPATH;
                        }

                        // A path with no root, such as a bare file name, is taken as relative to
                        // the user folder. Only rooted paths are checked on disk and may be
                        // repaired.
                        if (Path.GetPathRoot(wsp.ProductsFilePath).IsEmpty() == true)
                        {
                            wsp.ProductsFilePath = Path.Combine(TelroNex.UserDir, wsp.ProductsFilePath);
                        }
                        else
                        {
                            wsp.ProductsFilePath = Path.GetFullPath(wsp.ProductsFilePath);
                            // A rooted path whose file is missing is moved into the user folder.
                            // The file name is moved only if the drive or root no longer exists;
                            // otherwise FixProductsFilePath returns false and the path is kept.
                            if (FileTools.FileExists(wsp.ProductsFilePath) == false)
                            {
                                // Update the profile because products file path updated
                                regenerate |= FixProductsFilePath(wsp);
                            }
                        }

                        wsp.QueriesFilePath = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTOR_FIELD_QUERIESFILEPATH);
                        if (wsp.QueriesFilePath.IsEmpty() == true)
                        {
                            wsp.QueriesFilePath = WebServiceProfile.DEFAULT_EMBEDED_QUERIES_FILEPATH;
                        }

                        if (Path.GetPathRoot(wsp.QueriesFilePath).IsEmpty() == true)
                        {
                            wsp.QueriesFilePath = Path.Combine(TelroNex.UserDir, wsp.QueriesFilePath);
                        }
                        else
                        {
                            // GetFullPath turns dot segments into a canonical absolute path before
                            // the existence check.
                            wsp.QueriesFilePath = Path.GetFullPath(wsp.QueriesFilePath);
                            if (FileTools.FileExists(wsp.QueriesFilePath) == false)
                            {
                                // Update the profile because queries file path updated
                                regenerate |= FixQueriesFilePath(wsp);
                            }
                        }

                        wsp.SelectedWSAuth.Username = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_WAUSERNAME);

                        string defSecretKey = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_WASECRETKEY);
                        // The secret key can be decrypted only when the ISGUIDE key is available.
                        // Without it, the key stays at the value WebServiceProfile gives it by
                        // default.
                        if ((defSecretKey.IsEmpty() == false) && (TelroNex.ISGUIDE.IsEmpty() == false))
                        {
                            wsp.SelectedWSAuth.SecretKey = CryptProvider.Decrypt(defSecretKey, TelroNex.ISGUIDE, CryptProvider.GetDesiredKeyGuideSize());
                        }

                        // The web authentication password is read as stored, without decryption,
                        // matching how Save writes it.
                        wsp.SelectedWSAuth.Password = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_WAPASSWORD);

                        string sqlDateFieldFormat = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_DBDATEFIELDFORMAT);
                        if (sqlDateFieldFormat.IsEmpty() == false)
                        {
                            wsp.DBNativeConnector.sqlDateFieldFormat = sqlDateFieldFormat;
                        }

                        string sqlDateTimeFormat = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_DBDATETIMEFORMAT);
                        if (sqlDateTimeFormat.IsEmpty() == false)
                        {
                            wsp.DBNativeConnector.sqlDateTimeFormat = sqlDateTimeFormat;
                        }

                        string sqlDateValueFormat = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_DBDATEVALUEFORMAT);
                        if (sqlDateValueFormat.IsEmpty() == false)
                        {
                            wsp.DBNativeConnector.sqlDateValueFormat = sqlDateValueFormat;
                        }

                        string dbEngine = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_DBENGINE);
                        if (dbEngine.IsEmpty() == false)
                        {
                            wsp.DBNativeConnector.dbEngine = dbEngine;
                        }

                        string webAuthentication = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_WEBAUTHENTICATION);

                        // The authentication kind is stored as its integer value. A non-numeric
                        // value throws here and the whole profile is skipped by the catch around
                        // this node.
                        if (webAuthentication.IsEmpty() == false)
                        {
                            // Web authentication is stored as its numeric value
                            EWebAuthentication securityEntry = (EWebAuthentication)Int32.Parse(webAuthentication);
                            wsp.SelectedWSAuth.Authentication = securityEntry;
                        }
                        else
                        {
                            // No stored value means anonymous authentication.
                            wsp.SelectedWSAuth.Authentication = EWebAuthentication.EAnonymous;
                        }

                        wsp.SmtpServer = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_SMTPSERVER);
                        wsp.SmtpFrom = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_SMTPFROM);
                        wsp.SmtpUsername = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_SMTPUSERNAME);

                        string smtpPassword = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_SMTPPASSWORD);
                        if ((smtpPassword.IsEmpty() == false) && (TelroNex.ISGUIDE.IsEmpty() == false))
                        {
                            wsp.SmtpPassword = CryptProvider.Decrypt(smtpPassword, TelroNex.ISGUIDE, CryptProvider.GetDesiredKeyGuideSize());
                        }

                        wsp.ProfilePath = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_PROFILEPATH);
                        wsp.CompanyName = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_COMPANYNAME);
                        wsp.CompanyEmail = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_COMPANYEMAIL);
                        wsp.CompanyURL = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_COMPANYURL);
                        wsp.SupportEmail = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_SUPPORTEMAIL);
                        wsp.SalesEmail = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_SALESEMAIL);

                        string sSmtpPort = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_SMTPPORT);
                        if (sSmtpPort.IsEmpty() == false)
                        {
                            try
                            {
                                wsp.SmtpPort = Int32.Parse(sSmtpPort);
                            }
                            catch
                            {
                            }
                        }

                        string sSmtpUseSSL = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_SMTPUSESSL);
                        // When the attribute is absent, SSL defaults to on. A value that cannot be
                        // parsed keeps the profile default instead.
                        if (sSmtpUseSSL.IsEmpty() == false)
                        {
                            try
                            {
                                wsp.SmtpUseSSL = Boolean.Parse(sSmtpUseSSL);
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            wsp.SmtpUseSSL = true;
                        }

                        string sWALoginTimeWindowInMinutes = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_WALOGIN_TIME_WINDOW_IN_MINUTES);
                        if (sWALoginTimeWindowInMinutes.IsEmpty() == false)
                        {
                            try
                            {
                                wsp.WALoginTimeWindowInMinutes = Int32.Parse(sWALoginTimeWindowInMinutes);
                            }
                            catch
                            {
                            }
                        }

                        string sAuthTimeoutInSeconds = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_WAAUTH_TICKET_TIMEOUT_IN_SECONDS);
                        if (sAuthTimeoutInSeconds.IsEmpty() == false)
                        {
                            try
                            {
                                wsp.WAAuthTicketTimeOutInSeconds = Int32.Parse(sAuthTimeoutInSeconds);
                            }
                            catch
                            {
                            }
                        }

                        string sDBCommandTimeout = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_DBCOMMANDTIMEOUT);
                        if (sDBCommandTimeout.IsEmpty() == false)
                        {
                            try
                            {
                                wsp.DBCommandTimeout = Int32.Parse(sDBCommandTimeout);
                            }
                            catch
                            {
                            }
                        }

                        wsp.EmailTemplateFolder = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_FIELD_EMAILTEMPLATE_FOLDER);

                        if (wsp.EmailTemplateFolder.IsEmpty() == true)
                        {
                            wsp.EmailTemplateFolder = WebServiceProfile.EmbeddedEmailTemplateFolder;
                        }

                        // Email template folders follow the same rule as the file paths. Relative
                        // means under the user folder. Rooted folders are created or repaired only
                        // when createEmailTemplateFolder is true.
                        if (Path.GetPathRoot(wsp.EmailTemplateFolder).IsEmpty() == true)
                        {
                            wsp.EmailTemplateFolder = Path.Combine(TelroNex.UserDir, wsp.EmailTemplateFolder);
                        }
                        else
                        {
                            wsp.EmailTemplateFolder = Path.GetFullPath(wsp.EmailTemplateFolder);

                            // Create the email templates folder when the folder does not exist
                            if (
                                (createEmailTemplateFolder == true)
                                && (Directory.Exists(wsp.EmailTemplateFolder) == false)
                            )
                            {
                                // Update the profile because email templates folder updated
                                regenerate |= FixEmailTemplatesPath(wsp);
                            }
                        }

                        // Folder values are stored encrypted with ISGUIDE. A failed decrypt leaves
                        // the folder unset instead of failing the profile.
                        string globalImagesFolder = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_GLOBAL_FOLDER);
                        if (globalImagesFolder.IsEmpty() == false)
                        {
                            try
                            {
                                wsp.GlobalImagesFolder = CryptProvider.Decrypt(globalImagesFolder, TelroNex.ISGUIDE, CryptProvider.GetDesiredKeyGuideSize());
                            }
                            catch
                            {
                            }
                        }

                        string tableEmbeddedResourcesFolder = child.GetStrAttributeValue(WebServiceProfile.WSCONNECTORS_TABLE_EMBEDDED_RESOURCES_FOLDER);
                        if (tableEmbeddedResourcesFolder.IsEmpty() == false)
                        {
                            try
                            {
                                wsp.TableEmbeddedResourcesFolder = CryptProvider.Decrypt(tableEmbeddedResourcesFolder, TelroNex.ISGUIDE, CryptProvider.GetDesiredKeyGuideSize());
                            }
                            catch
                            {
                            }
                        }

                        if (wsp == null)
                            Console.WriteLine("WS Connector taken is null");

                        tmp.Add(wsp);
                    }
                    catch (Exception ex)
                    {
                        QuickLicenseMessageMgr.GenerateErrorMessage(TelroNex.m_evtLog, ex, "WebServiceProfileMgr.Load: Error occurred in file", 20, THIS_FILE);
                    }
                }

                // The new list replaces the old one in a single assignment under the lock. Readers
                // see either the complete previous set or the complete loaded set, never a partly
                // loaded list.
                lock (m_cs)
                {
                    // If an XML node fails to parse, only that profile is skipped. Profiles that
                    // loaded before and are missing from the file are dropped, because the whole
                    // list is replaced.
                    m_wsps = tmp;
                }

                // Saving happens only after the swap, because Save writes m_wsps. Saving earlier
                // would write the old profiles back over the repaired ones.
                if (regenerate == true)
                {
                    // Save the profile that need to be regenerate
                    this.Save();
                }

                success = true;
            }
            catch (Exception e)
            {
                QuickLicenseMessageMgr.GenerateErrorMessage(TelroNex.m_evtLog, e, "WebServiceProfileMgr: Failed to load " + filename, 5, THIS_FILE);
            }

            return (success);
        }


        /// <summary>
        /// Save WebServiceProfileMgr to the default file in the user folder
        /// </summary>
        public bool Save()
        {
            bool success = false;
            string fileName;

            fileName = Path.Combine(TelroNex.UserDir, WebServiceProfile.WSCONNECTORFILENAME);
            string backupFile = null;

            // The existing file is backed up before it is overwritten, so a failed write still
            // leaves the .bak copy.
            FileTools.BackupFile(fileName, FileTools.FILE_EXTENSION_DOT_BAK, ref backupFile);

            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Application data folder for this product, used to write paths under it with the
            // folder token.
            appDataDir = FileTools.GetAbsolutePath(Path.Combine(appDataDir, "Quick Software"));

            ArrayList wsps = null;

            // The lock covers only taking the wrapper. Enumeration below runs outside m_cs, so an
            // Add or Remove during a save can break the foreach.
            lock (m_cs)
            {
                wsps = ArrayList.Synchronized(m_wsps);
            }

            try
            {
                // The file is truncated as soon as the writer opens. An exception later can leave
                // a partial file, since the writer is closed only on success.
                System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(fileName, System.Text.Encoding.UTF8);
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteProcessingInstruction(WebServiceProfile.WSCONNECTOR_XML_DECLARATION_NAME, WebServiceProfile.WSCONNECTOR_XML_DECLARATION_TEXT);
                writer.WriteStartElement(WebServiceProfile.WSCONNECTOR_ELEMENT);
                // The update date is written in UTC using the format constant.
                writer.WriteAttributeString(WebServiceProfile.WSCONNECTOR_UDATE_FIELD, DateTimeTools.NowUTCDT.ToString(WebServiceProfile.WSCONNECTOR_UDATE_FORMAT, null));
                
                foreach (WebServiceProfile wsp in wsps)
                {
                    // Element: one web service profile
                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_NAME);

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_NAME);
                    writer.WriteString(wsp.Name);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_PROFILEID);

                    // A profile without an ID gets a GUID while it is being saved. This also
                    // changes the profile in memory.
                    if (wsp.ProfileID.IsEmpty() == true)
                    {
                        wsp.ProfileID = Guid.NewGuid().ToString();
                    }

                    writer.WriteString(wsp.ProfileID);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_BASEURL);
                    writer.WriteString(wsp.WSBaseURL);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_EWSBASEURL);
                    writer.WriteString(wsp.EWSBaseURL);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_HIDERETAILID);
                    writer.WriteString(wsp.HideRetailID.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBCONNSTRING);
                    writer.WriteString(wsp.DBConnectionString);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBLOFITABLE);
                    writer.WriteString(wsp.DbLofiTable);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBPROVIDERTYPE);
                    writer.WriteString(wsp.DBProviderType);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_TABLE_IMAGE_FEATURE);
                    writer.WriteString(wsp.TableImageFeature);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_TABLE_IMAGE_FEATURE_VALUE);
                    writer.WriteString(wsp.TableImageFeatureValue);
                    writer.WriteEndElement();

                    // Write the encrypted database password, or the value as is when it cannot be encrypted
                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBPASSWORD);
                    // The class key must match the one used in Load, or stored passwords cannot be
                    // decrypted.
                    string encryptedDBPassword = CryptProvider.Encrypt(wsp.DBPassword, m_profileCryptKey);
                    if (encryptedDBPassword != null)
                    {
                        writer.WriteString(encryptedDBPassword);
                    }
                    else
                    {
                        writer.WriteString(wsp.DBPassword);
                    }
                    writer.WriteEndElement();

                    string fullProductsFilePath = FileTools.GetAbsolutePath(wsp.ProductsFilePath);

                    // Compares only the first appDataDir.Length characters, ignoring case, so a
                    // path anywhere under the application data folder matches and is written with
                    // the folder token.
                    if (String.Compare(fullProductsFilePath, 0, appDataDir, 0, appDataDir.Length, true) == 0)
                    {
                        // Only the leading part of the stored path, as long as the application
                        // data folder path, is kept here, and the folder token is put in front of
                        // it.
                        fullProductsFilePath = wsp.ProductsFilePath.Substring(0, appDataDir.Length);
                        fullProductsFilePath = fullProductsFilePath.Insert(0, WebServiceProfile.APPDATA_FOLDER_TOKEN);
                    }
                    else
                    {
                        Console.WriteLine(appDataDir);
                    }

                    if (fullProductsFilePath.Contains(WebServiceProfile.DEFAULT_PRODUCTS_FILEPATH) == false)
                    {
                        Console.WriteLine(appDataDir);
                    }

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTOR_FIELD_PRODUCTSFILEPATH);
                    writer.WriteString(fullProductsFilePath);
                    writer.WriteEndElement();


                    string embeddedQueriesFilePath = FileTools.GetAbsolutePath(wsp.QueriesFilePath);

                    if (String.Compare(embeddedQueriesFilePath, 0, appDataDir, 0, appDataDir.Length, true) == 0)
                    {
                        embeddedQueriesFilePath = wsp.QueriesFilePath.Substring(0, appDataDir.Length);
                        embeddedQueriesFilePath = embeddedQueriesFilePath.Insert(0, WebServiceProfile.APPDATA_FOLDER_TOKEN);
                    }

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTOR_FIELD_QUERIESFILEPATH);
                    writer.WriteString(embeddedQueriesFilePath);
                    writer.WriteEndElement();

                    // Authentication elements are skipped for a profile with no SelectedWSAuth,
                    // and Load then falls back to anonymous.
                    if (wsp.SelectedWSAuth != null)
                    {
                        if (wsp.SelectedWSAuth.Username.IsEmpty() == false)
                        {
                            writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WAUSERNAME);
                            writer.WriteString(wsp.SelectedWSAuth.Username);
                            writer.WriteEndElement();
                        }

                        // The secret key and the SMTP password are written only when they can be
                        // encrypted with ISGUIDE. Otherwise the element is left out, and Load
                        // keeps the default.
                        if ((wsp.SelectedWSAuth.SecretKey.IsEmpty() == false) && (TelroNex.ISGUIDE.IsEmpty() == false))
                        {
                            writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WASECRETKEY);
                            writer.WriteString(CryptProvider.Encrypt(wsp.SelectedWSAuth.SecretKey, TelroNex.ISGUIDE, CryptProvider.GetDesiredKeyGuideSize()));
                            writer.WriteEndElement();
                        }

                        if (wsp.SelectedWSAuth.Password.IsEmpty() == false)
                        {
                            writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WAPASSWORD);
                            writer.WriteString(wsp.SelectedWSAuth.Password);
                            writer.WriteEndElement();
                        }

                        writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WEBAUTHENTICATION);
                        // Written as an integer to match Int32.Parse in Load.
                        writer.WriteString(Convert.ToInt32(wsp.SelectedWSAuth.Authentication).ToString());
                        writer.WriteEndElement();
                    }

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_SMTPSERVER);
                    writer.WriteString(wsp.SmtpServer);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_SMTPFROM);
                    writer.WriteString(wsp.SmtpFrom);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_SMTPUSERNAME);
                    writer.WriteString(wsp.SmtpUsername);
                    writer.WriteEndElement();

                    if ((wsp.SmtpPassword.IsEmpty() == false) && (TelroNex.ISGUIDE.IsEmpty() == false))
                    {
                        writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_SMTPPASSWORD);
                        writer.WriteString(CryptProvider.Encrypt(wsp.SmtpPassword, TelroNex.ISGUIDE, CryptProvider.GetDesiredKeyGuideSize()));
                        writer.WriteEndElement();
                    }

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_PROFILEPATH);
                    writer.WriteString(wsp.ProfilePath);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_COMPANYNAME);
                    writer.WriteString(wsp.CompanyName);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_COMPANYEMAIL);
                    writer.WriteString(wsp.CompanyEmail);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_COMPANYURL);
                    writer.WriteString(wsp.CompanyURL);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_SUPPORTEMAIL);
                    writer.WriteString(wsp.SupportEmail);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_SALESEMAIL);
                    writer.WriteString(wsp.SalesEmail);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBDATEFIELDFORMAT);
                    writer.WriteString(wsp.DBNativeConnector.sqlDateFieldFormat);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBDATETIMEFORMAT);
                    writer.WriteString(wsp.DBNativeConnector.sqlDateTimeFormat);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBDATEVALUEFORMAT);
                    writer.WriteString(wsp.DBNativeConnector.sqlDateValueFormat);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBENGINE);
                    writer.WriteString(wsp.DBNativeConnector.dbEngine);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_SMTPPORT);
                    writer.WriteString(wsp.SmtpPort.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_SMTPUSESSL);
                    writer.WriteString(wsp.SmtpUseSSL.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WALOGIN_TIME_WINDOW_IN_MINUTES);
                    writer.WriteString(wsp.WALoginTimeWindowInMinutes.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WAAUTH_TICKET_TIMEOUT_IN_SECONDS);
                    writer.WriteString(wsp.WAAuthTicketTimeOutInSeconds.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBCOMMANDTIMEOUT);
                    writer.WriteString(wsp.DBCommandTimeout.ToString());
                    writer.WriteEndElement();


                    string emailTemplatesFolderPath = FileTools.GetAbsolutePath(wsp.EmailTemplateFolder);
                    // The email template folder uses the same prefix test and token handling as
                    // the products path.
                    if (String.Compare(emailTemplatesFolderPath, 0, appDataDir, 0, appDataDir.Length, true) == 0)
                    {
                        emailTemplatesFolderPath = wsp.EmailTemplateFolder.Substring(0, appDataDir.Length);
                        emailTemplatesFolderPath = emailTemplatesFolderPath.Insert(0, WebServiceProfile.APPDATA_FOLDER_TOKEN);
                    }

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_EMAILTEMPLATE_FOLDER);
                    writer.WriteString(emailTemplatesFolderPath);
                    writer.WriteEndElement();

                    // The element is always written, empty when there is no folder or encryption
                    // fails, so Load sees an empty value and leaves the folder unset.
                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_GLOBAL_FOLDER);
                    if (wsp.GlobalImagesFolder.IsEmpty() == false)
                    {
                        try
                        {
                            writer.WriteString(CryptProvider.Encrypt(wsp.GlobalImagesFolder, TelroNex.ISGUIDE, CryptProvider.GetDesiredKeyGuideSize()));
                        }
                        catch
                        {
                        }
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_TABLE_EMBEDDED_RESOURCES_FOLDER);
                    if (wsp.TableEmbeddedResourcesFolder.IsEmpty() == false)
                    {
                        try
                        {
                            writer.WriteString(CryptProvider.Encrypt(wsp.TableEmbeddedResourcesFolder, TelroNex.ISGUIDE, CryptProvider.GetDesiredKeyGuideSize()));
                        }
                        catch
                        {
                        }
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                // Closing flushes the document. The closing tags above are needed for Load to
                // parse the file.
                writer.Close();

                success = true;
            }
            catch (Exception e)
            {
                QuickLicenseMessageMgr.GenerateErrorMessage(TelroNex.m_evtLog, e, "WebServiceProfileMgr.Save: Failed to save " + fileName, 10, "Save");
            }

            return (success);
        }
    }

}
