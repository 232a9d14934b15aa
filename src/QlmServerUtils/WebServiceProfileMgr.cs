/*
 * Keeps the web service profiles in memory and moves them to and from an XML file under
 * TelroNex.UserDir. Load reads each profile element into a new list: it fills defaults, decrypts
 * stored secrets and repairs paths through the three path repair methods. It then swaps that list
 * in under m_cs and calls Save when an id was generated or a path changed. Save first copies any
 * existing file to a .bak. It then writes each profile as child elements, encrypting secrets and
 * replacing the application data folder prefix with a token that ExpandAppDataToken expands again
 * on load. Add, Remove and Find work on the same list under m_cs, and WebServiceProfileUpdated
 * raises a static event for subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using QlmLicenseLib;
using PelreBex;


namespace QlmServerUtils
{
    /// <summary>
    /// Contains all web services profiles for a desktop user
    /// </summary>
    public class WebServiceProfileMgr
    {
        /// <summary>
        /// Passed as the source argument of the TelroNex logging calls in Load, so its messages
        /// carry this name.
        /// </summary>
        private const string THIS_FILE = "WebServiceProfileMgr";

        // Key used to protect the database password of the profiles
        private static string m_profileCryptKey = "<PROFILE_CRYPT_KEY>";

        // WebServices Profiles collection
        private ArrayList m_wsps = new ArrayList();
        /// <summary>
        /// Every read and write of the m_wsps field in this class happens inside this lock,
        /// including Load's swap of the whole list for the one it has just built.
        /// </summary>
        private readonly object m_cs = new object();


        /// <summary>
        /// Constructor
        /// </summary>
        public WebServiceProfileMgr()
        {
        }

        public delegate void WebServiceProfileUpdatedEventHandler(WebServiceProfile profile);
        /// <summary>
        /// Static backing field, so handlers are shared by every WebServiceProfileMgr instance and
        /// stay attached until removed; the accessors below update it without taking a lock.
        /// </summary>
        private static WebServiceProfileUpdatedEventHandler WebServiceProfileUpdatedEvent;
        public static event WebServiceProfileUpdatedEventHandler OnWebServiceProfileUpdated
        {
            // Lock-free subscribe: read the current delegate, build a combined copy, and publish
            // it only if the field still holds what was read; otherwise retry with the value
            // CompareExchange returned. For example, if another thread adds handler B while this
            // one adds A, the first CompareExchange fails, event2 now holds B, and the next pass
            // publishes B+A, so no handler is lost.
            add
            {
                WebServiceProfileUpdatedEventHandler comparand, value2;
                WebServiceProfileUpdatedEventHandler event2 = WebServiceProfileUpdatedEvent;
                do
                {
                    comparand = event2;
                    // Delegate.Combine returns a new delegate and leaves comparand as it was,
                    // which lets the retry start again from the freshly read value.
                    value2 = (WebServiceProfileUpdatedEventHandler)Delegate.Combine(comparand, value);
                    event2 = System.Threading.Interlocked.CompareExchange<WebServiceProfileUpdatedEventHandler>(ref WebServiceProfileUpdatedEvent, value2, comparand);
                }
                while (event2 != comparand);
            }
            // Same retry loop as add, using Delegate.Remove, which drops the last occurrence of
            // the handler and returns the list unchanged when the handler is not attached.
            remove
            {
                WebServiceProfileUpdatedEventHandler comparand, value2;
                WebServiceProfileUpdatedEventHandler event2 = WebServiceProfileUpdatedEvent;
                do
                {
                    comparand = event2;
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
            // Returns a synchronized wrapper, not a copy: changes made through it land in m_wsps.
            // After Load swaps in a new list, a wrapper fetched earlier still points at the old
            // one.
            get
            {
                lock (m_cs)
                {
                    // The lock covers only reading the field; calls made through the wrapper
                    // afterwards lock on the list's SyncRoot, not on m_cs.
                    return ArrayList.Synchronized(m_wsps);
                }
            }
        }


        /// <summary>
        /// Raises the static event for every subscriber, on the calling thread and in subscription
        /// order; an exception from one handler reaches the caller and the handlers after it do not
        /// run.
        /// </summary>
        public static void WebServiceProfileUpdated(WebServiceProfile profile)
        {
            // With no subscribers the field is null, so the call is skipped.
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
            lock (m_cs)
            {
                // No check for duplicate names: with two profiles named alike, Find returns the
                // earlier one in the list and Remove deletes the later one.
                m_wsps.Add(wsp);
            }
        }


        /// <summary>
        /// Remove a web services profile
        /// </summary>
        /// <param name="profileName">WebServiceProfile.Name</param>
        public void Remove(string profileName)
        {
            // Null or empty names do nothing. A name of only spaces passes this test and is
            // trimmed to an empty string, so it removes the last profile whose Name compares equal
            // to empty.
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
                        // Case-insensitive match in the current culture, so "sales" removes
                        // "Sales". The loop runs from the end and breaks on the first hit, so only
                        // the last matching profile goes; removing at i cannot shift entries still
                        // to be visited, since the index only moves toward 0.
                        if (String.Compare(((WebServiceProfile)this.m_wsps[i]).Name, profileName, true) == 0)
                        {
                            // profile found, delete it.
                            this.m_wsps.RemoveAt(i);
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
            // Stays null when the name is null or empty, when nothing matches, or when the search
            // throws.
            WebServiceProfile wsp = null;

            try
            {
                if (!string.IsNullOrEmpty(profileName))
                {
                    // Trimmed before the compare, so " Sales " finds a profile named "Sales";
                    // stored names are not trimmed, so a stored "Sales " would not match.
                    profileName = profileName.Trim();

                    lock (m_cs)
                    {
                        // iterate
                        foreach (WebServiceProfile w in this.m_wsps)
                        {
                            // Case-insensitive compare; the loop runs forward and stops at the
                            // first match, the opposite end from the one Remove starts at.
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
                // Failures are logged and swallowed; the caller gets null, the same as for a name
                // that is not found.
                TelroNex.WriteException(e, "Find Exception[profileName:" + profileName, 15, "Find");
            }

            // SUCCESS
            return wsp;
        }

        /// <summary>
        /// Moves a profile's email templates folder into TelroNex.UserDir when the stored one is
        /// empty, sits on a root that does not exist, or is missing, and creates it there. Returns
        /// true only when the folder was moved, which Load uses to decide to rewrite the file.
        /// </summary>
        public bool FixEmailTemplatesPath(WebServiceProfile wsp)
        {
            bool fixedPath = false;

            try
            {
                // The empty test runs first so the root lookup never sees an empty string. A
                // relative path has an empty root and Directory.Exists of that is false, so a
                // relative folder always takes this branch.
                if (
                    (string.IsNullOrEmpty(wsp.EmailTemplatesFolder) == true)
                    || (Directory.Exists(Path.GetPathRoot(wsp.EmailTemplatesFolder)) == false)
                    || (Directory.Exists(wsp.EmailTemplatesFolder) == false)
                )
                {
                    // Keeps only the last path segment; a path ending in a separator yields an
                    // empty name here.
                    string emailTemplateFolderPath = Path.GetFileName(wsp.EmailTemplatesFolder);

                    // The default folder name in any letter case is treated the same as no name at
                    // all.
                    if (
                        (string.IsNullOrEmpty(emailTemplateFolderPath) == true)
                        || (String.Compare(emailTemplateFolderPath, WebServiceProfile.DEFAULT_EMAIL_TEMPLATE_FOLDER, true) == 0)
                    )
                    {
                        // The result is one folder per profile: for a profile named Sales, the
                        // default folder name followed by ".Sales". Two profiles that both used
                        // the default therefore get different relocated folders.
                        emailTemplateFolderPath = WebServiceProfile.DEFAULT_EMAIL_TEMPLATE_FOLDER + "." + wsp.Name;
                    }

                    // Set the email templates path in the user folder
                    wsp.EmailTemplatesFolder = Path.Combine(TelroNex.UserDir, emailTemplateFolderPath);

                    // Create the profile's email templates folder
                    Directory.CreateDirectory(wsp.EmailTemplatesFolder);

                    // Directory.CreateDirectory does nothing when the folder already exists, so
                    // relocating onto an existing folder still returns true.
                    return (true);
                }

            }
            catch (Exception ex)
            {
                // A failure to create the folder is logged and reported as false, while
                // wsp.EmailTemplatesFolder keeps the new path set just before.
                TelroNex.WriteException(ex, "FixEmailTemplatesPath: Error on WSP=" + wsp.Name + ex.Message, 35, "FixEmailTemplatesPath");
            }

            // Reached when the folder needed no change or the relocation threw.
            return (fixedPath);
        }

        /// <summary>
        /// Moves the products file into TelroNex.UserDir, keeping its file name, when the path is
        /// empty or its root does not exist. For example E:\Data\products.xml with no E: drive
        /// becomes products.xml under TelroNex.UserDir and the method returns true.
        /// </summary>
        public bool FixProductsFilePath(WebServiceProfile wsp)
        {
            bool fixedPath = false;

            try
            {
                // Only the root is checked, not the file: a missing file on an existing drive is
                // left alone and the method returns false, so Load keeps that path.
                if (
                    (string.IsNullOrEmpty(wsp.ProductsFile) == true)
                    || (Directory.Exists(Path.GetPathRoot(wsp.ProductsFile)) == false)
                )
                {
                    // Set the default products file path in the user folder
                    wsp.ProductsFile = Path.Combine(TelroNex.UserDir, Path.GetFileName(wsp.ProductsFile));
                    // True tells Load to rewrite the profile file with the new path.
                    return (true);
                }

            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "FixProductsFilePath: Error on WSP=" + wsp.Name + ex.Message, 36, "FixProductsFilePath");
            }

            return (fixedPath);
        }

        /// <summary>
        /// Same relocation as FixProductsFilePath for the queries file, except that an empty file
        /// name is replaced by a name built from the profile.
        /// </summary>
        public bool FixQueriesFilePath(WebServiceProfile wsp)
        {
            bool fixedPath = false;

            try
            {
                if (
                    (string.IsNullOrEmpty(wsp.QueriesFile) == true)
                    || (Directory.Exists(Path.GetPathRoot(wsp.QueriesFile)) == false)
                )
                {
                    string queriesFilePath = Path.GetFileName(wsp.QueriesFile);

                    // Use a queries file named after the profile when no file name is defined
                    if (string.IsNullOrEmpty(queriesFilePath) == true)
                    {
                        // For a profile named Sales the file name is DEFAULT_QUERIES_FILE_PREFIX
                        // followed directly by Sales, with no separator.
                        queriesFilePath = WebServiceProfile.DEFAULT_QUERIES_FILE_PREFIX + wsp.Name;
                    }

                    // Fix the queries file path
                    wsp.QueriesFile = Path.Combine(TelroNex.UserDir, queriesFilePath);

                    // Reported as true so Load saves the corrected path.
                    return (true);
                }

            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "FixQueriesFilePath: Error on WSP=" + wsp.Name + ex.Message, 37, "FixQueriesFilePath");
            }

            return (fixedPath);
        }

        /// <summary>
        /// Load WebServiceProfileMgr from the default file in the user folder
        /// </summary>
        public bool Load()
        {
            // The default file name joined to TelroNex.UserDir; passing true lets Load create
            // missing email templates folders.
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
            // Stays false on a missing file or when the XML cannot be read; a bad single profile
            // does not make it false.
            bool success = false;

            TelroNex.WriteInformation("Load WebServiceProfileMgr from: " + filename, 25, THIS_FILE);

            // A missing file is logged and returns false without touching m_wsps, so the profiles
            // held before stay in place.
            if (File.Exists(filename) == false)
            {
                //Webservice connector file doesn't exist
                TelroNex.WriteError("Webservice connector file doesn't exist: " + filename, 30, THIS_FILE);
                return (success);
            }

            try
            {
                // Profiles are collected in a separate list and swapped in at the end, so a
                // failure in reading the document leaves m_wsps as it was.
                ArrayList tmp = new ArrayList();

                // Set when a profile gets a new Guid or one of the path repair methods changes a
                // path; it triggers a Save back to the same file after loading.
                bool regenerate = false;

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // XmlDocument.Load throws on a malformed file; the outer catch logs it and the
                // method returns false.
                doc.Load(filename);

                // WSCONNECTORS_XPATH selects the profile elements; a file with none loads as an
                // empty list and still returns true.
                foreach (System.Xml.XmlNode child in doc.SelectNodes(WebServiceProfile.WSCONNECTORS_XPATH))
                {
                    try
                    {
                        // Save writes each field as a child element of the profile; they are read below as its attributes.
                        foreach (System.Xml.XmlNode field in child.SelectNodes("*"))
                        {
                            // An attribute already present on the element wins over a child
                            // element of the same name: a profile with both a Name attribute of A
                            // and a Name child element holding B loads with the name A.
                            if (child.Attributes[field.Name] == null)
                                ((System.Xml.XmlElement)child).SetAttribute(field.Name, field.InnerText);
                        }

                        // Fields missing from the file keep whatever the new WebServiceProfile
                        // holds unless a line below sets a default.
                        WebServiceProfile wsp = new WebServiceProfile();
                        wsp.Name = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_NAME, string.Empty);
                        wsp.Guid = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_PROFILEID, string.Empty);

                        // A profile without an id gets a fresh Guid, and regenerate makes Save
                        // write it so the id stays the same across later loads.
                        if (string.IsNullOrEmpty(wsp.Guid) == true)
                        {
                            wsp.Guid = Guid.NewGuid().ToString();
                            regenerate = true;
                        }

                        wsp.Url = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_BASEURL, string.Empty);
                        wsp.EWSBaseURL = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_EWSBASEURL, string.Empty);

                        string hideRetailID = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_HIDERETAILID, string.Empty);
                        if (string.IsNullOrEmpty(hideRetailID) == false)
                        {
                            try
                            {
                                // A value Boolean.Parse rejects is ignored and the property keeps
                                // its value from construction.
                                wsp.HideRetailID = Boolean.Parse(hideRetailID);
                            }
                            catch
                            {
                            }
                        }

                        wsp.DBConnectionString = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_DBCONNSTRING, string.Empty);
                        wsp.DBProviderType = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_DBPROVIDERTYPE, string.Empty);

                        string sDBLofiTable = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_DBLOFITABLE, string.Empty);
                        if (string.IsNullOrEmpty(sDBLofiTable) == true)
                        {
                            // An empty table name keeps the table name the new profile already
                            // holds, so the value written back is that default.
                            sDBLofiTable = wsp.DbLofiTable;
                        }
                        wsp.DbLofiTable = sDBLofiTable;

                        string dbPassword = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_DBPASSWORD, string.Empty);
                        // Decrypted even when the stored value is empty; an exception here drops
                        // the whole profile through the per-profile catch.
                        wsp.DbPassword = IsCrypt.Decrypt(dbPassword, m_profileCryptKey);

                        wsp.TableImageFeature = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_TABLE_IMAGE_FEATURE, string.Empty);
                        wsp.TableImageFeatureValue = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_TABLE_IMAGE_FEATURE_VALUE, string.Empty);

                        wsp.ProductsFile = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTOR_FIELD_PRODUCTSFILEPATH, string.Empty);
                        // The token Save writes is expanded first, then an empty path takes the
                        // default products path.
                        wsp.ProductsFile = ExpandAppDataToken(wsp.ProductsFile);
                        if (string.IsNullOrEmpty(wsp.ProductsFile))
                        {
                            wsp.ProductsFile = WebServiceProfile.DEFAULT_PRODUCTS_FILEPATH;
                        }

                        // A path with no root is joined to TelroNex.UserDir without any existence
                        // check; a rooted one is normalised and, when the file is missing, handed
                        // to FixProductsFilePath, which changes it only when the root itself is
                        // gone.
                        if (string.IsNullOrEmpty(Path.GetPathRoot(wsp.ProductsFile)) == true)
                        {
                            wsp.ProductsFile = Path.Combine(TelroNex.UserDir, wsp.ProductsFile);
                        }
                        else
                        {
                            wsp.ProductsFile = Path.GetFullPath(wsp.ProductsFile);
                            if (File.Exists(wsp.ProductsFile) == false)
                            {
                                // Update the profile because products file path updated
                                regenerate |= FixProductsFilePath(wsp);
                            }
                        }

                        // Same order of steps as the products file: expand the token, apply the
                        // default, then join relative paths to TelroNex.UserDir or normalise and
                        // repair rooted ones.
                        wsp.QueriesFile = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTOR_FIELD_QUERIESFILEPATH, string.Empty);
                        wsp.QueriesFile = ExpandAppDataToken(wsp.QueriesFile);
                        if (string.IsNullOrEmpty(wsp.QueriesFile) == true)
                        {
                            wsp.QueriesFile = WebServiceProfile.DEFAULT_EMBEDED_QUERIES_FILEPATH;
                        }

                        if (string.IsNullOrEmpty(Path.GetPathRoot(wsp.QueriesFile)) == true)
                        {
                            wsp.QueriesFile = Path.Combine(TelroNex.UserDir, wsp.QueriesFile);
                        }
                        else
                        {
                            wsp.QueriesFile = Path.GetFullPath(wsp.QueriesFile);
                            if (File.Exists(wsp.QueriesFile) == false)
                            {
                                // Update the profile because queries file path updated
                                regenerate |= FixQueriesFilePath(wsp);
                            }
                        }

                        wsp.WSCredentials.UserName = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_WAUSERNAME, string.Empty);

                        string defSecretKey = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_WASECRETKEY, string.Empty);
                        // The secret key is decrypted only when both it and TelroNex.ISGUIDE are
                        // non-empty; otherwise SecretKey is left unset.
                        if ((string.IsNullOrEmpty(defSecretKey) == false) && (string.IsNullOrEmpty(TelroNex.ISGUIDE) == false))
                        {
                            wsp.WSCredentials.SecretKey = IsCrypt.Decrypt(defSecretKey, TelroNex.ISGUIDE);
                        }

                        // Read as stored, with no decryption; Save writes it back in the same
                        // form.
                        wsp.WSCredentials.Password = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_WAPASSWORD, string.Empty);

                        // Each of the three SQL formats overrides the SQLSettings value only when
                        // the file holds a non-empty one.
                        string sqlDateFieldFormat = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_DBDATEFIELDFORMAT, string.Empty);
                        if (string.IsNullOrEmpty(sqlDateFieldFormat) == false)
                        {
                            wsp.SQLSettings.sqlDateFieldFormat = sqlDateFieldFormat;
                        }

                        string sqlDateTimeFormat = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_DBDATETIMEFORMAT, string.Empty);
                        if (string.IsNullOrEmpty(sqlDateTimeFormat) == false)
                        {
                            wsp.SQLSettings.sqlDateTimeFormat = sqlDateTimeFormat;
                        }

                        string sqlDateValueFormat = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_DBDATEVALUEFORMAT, string.Empty);
                        if (string.IsNullOrEmpty(sqlDateValueFormat) == false)
                        {
                            wsp.SQLSettings.sqlDateValueFormat = sqlDateValueFormat;
                        }

                        // The engine is copied both into SQLSettings and into the profile's own
                        // DbEngine; Save writes only the SQLSettings copy.
                        string dbEngine = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_DBENGINE, string.Empty);
                        if (string.IsNullOrEmpty(dbEngine) == false)
                        {
                            wsp.SQLSettings.dbEngine = dbEngine;
                            wsp.DbEngine = dbEngine;
                        }

                        string webAuthentication = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_WEBAUTHENTICATION, string.Empty);

                        // Int32.Parse throws on a non-numeric value, which sends the whole profile
                        // to the catch below so it is left out of the list. An absent value means
                        // anonymous authentication.
                        if (string.IsNullOrEmpty(webAuthentication) == false)
                        {
                            // Web authentication is stored as its numeric value
                            EWebAuthentication securityEntry = (EWebAuthentication)Int32.Parse(webAuthentication);
                            wsp.WSCredentials.Authentication = securityEntry;
                        }
                        else
                        {
                            wsp.WSCredentials.Authentication = EWebAuthentication.EAnonymous;
                        }

                        wsp.SmtpServer = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_SMTPSERVER, string.Empty);
                        wsp.SmtpFrom = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_SMTPFROM, string.Empty);
                        wsp.SmtpUsername = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_SMTPUSERNAME, string.Empty);

                        // Like the secret key, the SMTP password is decrypted with
                        // TelroNex.ISGUIDE and only when both strings are non-empty.
                        string smtpPassword = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_SMTPPASSWORD, string.Empty);
                        if ((string.IsNullOrEmpty(smtpPassword) == false) && (string.IsNullOrEmpty(TelroNex.ISGUIDE) == false))
                        {
                            wsp.SmtpPassword = IsCrypt.Decrypt(smtpPassword, TelroNex.ISGUIDE);
                        }

                        wsp.ProfilePath = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_PROFILEPATH, string.Empty);
                        wsp.CompanyName = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_COMPANYNAME, string.Empty);
                        wsp.CompanyEmail = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_COMPANYEMAIL, string.Empty);
                        wsp.CompanyURL = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_COMPANYURL, string.Empty);
                        wsp.SupportEmail = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_SUPPORTEMAIL, string.Empty);
                        wsp.SalesEmail = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_SALESEMAIL, string.Empty);

                        // The SMTP port, login window, ticket timeout and command timeout all
                        // follow one rule: empty or unparsable text leaves the constructor's
                        // value.
                        string sSmtpPort = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_SMTPPORT, string.Empty);
                        if (string.IsNullOrEmpty(sSmtpPort) == false)
                        {
                            try
                            {
                                wsp.SmtpPort = Int32.Parse(sSmtpPort);
                            }
                            catch
                            {
                            }
                        }

                        string sSmtpUseSSL = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_SMTPUSESSL, string.Empty);
                        if (string.IsNullOrEmpty(sSmtpUseSSL) == false)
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
                            // SSL defaults to on when the file has no value; an unparsable value
                            // instead keeps the constructor's value.
                            wsp.SmtpUseSSL = true;
                        }

                        string sWALoginTimeWindowInMinutes = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_WALOGIN_TIME_WINDOW_IN_MINUTES, string.Empty);
                        if (string.IsNullOrEmpty(sWALoginTimeWindowInMinutes) == false)
                        {
                            try
                            {
                                wsp.WALoginTimeWindowInMinutes = Int32.Parse(sWALoginTimeWindowInMinutes);
                            }
                            catch
                            {
                            }
                        }

                        string sAuthTimeoutInSeconds = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_WAAUTH_TICKET_TIMEOUT_IN_SECONDS, string.Empty);
                        if (string.IsNullOrEmpty(sAuthTimeoutInSeconds) == false)
                        {
                            try
                            {
                                wsp.WAAuthTicketTimeOutInSeconds = Int32.Parse(sAuthTimeoutInSeconds);
                            }
                            catch
                            {
                            }
                        }

                        string sDBCommandTimeout = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_DBCOMMANDTIMEOUT, string.Empty);
                        if (string.IsNullOrEmpty(sDBCommandTimeout) == false)
                        {
                            try
                            {
                                wsp.DBCommandTimeout = Int32.Parse(sDBCommandTimeout);
                            }
                            catch
                            {
                            }
                        }

                        // Expanded and defaulted like the file paths, but a missing rooted folder
                        // is relocated only when createEmailTemplateFolder is true; with false the
                        // path is kept as read and nothing is rewritten.
                        wsp.EmailTemplatesFolder = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_EMAILTEMPLATE_FOLDER, string.Empty);
                        wsp.EmailTemplatesFolder = ExpandAppDataToken(wsp.EmailTemplatesFolder);

                        if (string.IsNullOrEmpty(wsp.EmailTemplatesFolder) == true)
                        {
                            wsp.EmailTemplatesFolder = WebServiceProfile.EmbeddedEmailTemplateFolder;
                        }

                        if (string.IsNullOrEmpty(Path.GetPathRoot(wsp.EmailTemplatesFolder)) == true)
                        {
                            wsp.EmailTemplatesFolder = Path.Combine(TelroNex.UserDir, wsp.EmailTemplatesFolder);
                        }
                        else
                        {
                            wsp.EmailTemplatesFolder = Path.GetFullPath(wsp.EmailTemplatesFolder);

                            // Create the email templates folder when the folder does not exist
                            if (
                                (createEmailTemplateFolder == true)
                                && (Directory.Exists(wsp.EmailTemplatesFolder) == false)
                            )
                            {
                                // Update the profile because email templates folder updated
                                regenerate |= FixEmailTemplatesPath(wsp);
                            }
                        }

                        // Decryption failures for this folder and the next are swallowed, leaving
                        // the property as constructed.
                        string globalImagesFolder = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_GLOBAL_FOLDER, string.Empty);
                        if (string.IsNullOrEmpty(globalImagesFolder) == false)
                        {
                            try
                            {
                                wsp.GlobalImagesFolder = IsCrypt.Decrypt(globalImagesFolder, TelroNex.ISGUIDE);
                            }
                            catch
                            {
                            }
                        }

                        string tableEmbeddedResourcesFolder = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_TABLE_EMBEDDED_RESOURCES_FOLDER, string.Empty);
                        if (string.IsNullOrEmpty(tableEmbeddedResourcesFolder) == false)
                        {
                            try
                            {
                                wsp.TableEmbeddedResourcesFolder = IsCrypt.Decrypt(tableEmbeddedResourcesFolder, TelroNex.ISGUIDE);
                            }
                            catch
                            {
                            }
                        }

                        wsp.Category = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_CATEGORY, string.Empty);
                        // IsMain is true only for the text True in any letter case, which matches
                        // what bool.ToString writes in Save; anything else, including an absent
                        // value, gives false.
                        wsp.IsMain = string.Compare(IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_ISMAIN, string.Empty), bool.TrueString, true) == 0;
                        wsp.CustomerGroup = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_CUSTOMERGROUP, string.Empty);
                        wsp.HostName = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_HOSTNAME, string.Empty);
                        wsp.InstallDir = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_INSTALLDIR, string.Empty);
                        wsp.ConfigFolder = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_CONFIGFOLDER, string.Empty);
                        wsp.ProductVersion = IsXmlUtils.GetStringAttribute(child, WebServiceProfile.WSCONNECTORS_FIELD_PRODUCTVERSION, string.Empty);

                        if (wsp == null)
                            Console.WriteLine("WS Connector taken is null");

                        // Reached only when every step above succeeded for this profile.
                        tmp.Add(wsp);
                    }
                    catch (Exception ex)
                    {
                        // One bad profile is logged and skipped while the others still load. If
                        // regenerate is set, the Save below writes only the profiles that loaded,
                        // so a skipped one is no longer in the file.
                        TelroNex.WriteException(ex, "WebServiceProfileMgr.Load: Error occurred in file", 20, THIS_FILE);
                    }
                }

                // The new list replaces m_wsps whole; wrappers from WebServiceProfiles taken
                // earlier keep the old list.
                lock (m_cs)
                {
                    m_wsps = tmp;
                }

                // Writes the repaired or newly identified profiles back to the file just read;
                // Save's result is not checked, so success stays true even if that write fails.
                if (regenerate == true)
                {
                    // Save the profile that need to be regenerate
                    this.Save(filename);
                }

                // Set once the list is swapped in, regardless of how many profiles were skipped.
                success = true;
            }
            catch (Exception e)
            {
                // Outer failures, such as unreadable XML, are logged and leave m_wsps untouched.
                TelroNex.WriteException(e, "WebServiceProfileMgr: Failed to load " + filename, 5, THIS_FILE);
            }

            return (success);
        }


        // A path Save wrote under the application data folder token, back to the folder it stands for (the folder
        // Save computes: the product's folder under the user's application data).
        private static string ExpandAppDataToken(string path)
        {
            // Returns null, empty and paths without the token unchanged; the token match ignores
            // letter case.
            if (string.IsNullOrEmpty(path) || !path.StartsWith(WebServiceProfile.APPDATA_FOLDER_TOKEN, StringComparison.OrdinalIgnoreCase))
                return path;
            // Must match the folder Save computes, or a saved path would expand to a different
            // place than it was written from.
            string appDataDir = Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quick Software"));
            // Everything after the token is appended as is: a stored token followed by \Templates
            // becomes the full application data folder followed by \Templates, since Save keeps
            // the separator that came after the folder.
            return appDataDir + path.Substring(WebServiceProfile.APPDATA_FOLDER_TOKEN.Length);
        }

        /// <summary>
        /// Save WebServiceProfileMgr to the given file, by default the file in the user folder
        /// </summary>
        public bool Save(string file = null)
        {
            bool success = false;
            string fileName;

            // A null file means the default file in TelroNex.UserDir, the same one the
            // parameterless Load reads.
            fileName = file ?? Path.Combine(TelroNex.UserDir, WebServiceProfile.WSCONNECTORFILENAME);
            string backupFile = null;

            // The existing file is copied to a .bak beside it, overwriting any older backup,
            // before the writer below truncates the original.
            if (File.Exists(fileName)) File.Copy(fileName, backupFile = fileName + ".bak", true);

            string appDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Same folder ExpandAppDataToken uses; paths under it are stored with the token
            // instead.
            appDataDir = Path.GetFullPath(Path.Combine(appDataDir, "Quick Software"));

            ArrayList wsps = null;

            lock (m_cs)
            {
                // The wrapper shares m_wsps rather than copying it, so the loop below walks the
                // live list.
                wsps = ArrayList.Synchronized(m_wsps);
            }

            try
            {
                // The file is truncated as soon as the writer opens it; if writing stops partway,
                // the .bak made above still holds the previous contents.
                System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(fileName, System.Text.Encoding.UTF8);
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteProcessingInstruction(WebServiceProfile.WSCONNECTOR_XML_DECLARATION_NAME, WebServiceProfile.WSCONNECTOR_XML_DECLARATION_TEXT);
                writer.WriteStartElement(WebServiceProfile.WSCONNECTOR_ELEMENT);
                // The root element carries the UTC time of this save, formatted with
                // WSCONNECTOR_UDATE_FORMAT.
                writer.WriteAttributeString(WebServiceProfile.WSCONNECTOR_UDATE_FIELD, DateTime.UtcNow.ToString(WebServiceProfile.WSCONNECTOR_UDATE_FORMAT, null));
                
                // Fields are written in a fixed order, but Load looks each one up by name, so the
                // order carries no meaning.
                foreach (WebServiceProfile wsp in wsps)
                {
                    // Element: one web service profile
                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_NAME);

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_NAME);
                    writer.WriteString(wsp.Name);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_PROFILEID);

                    // A profile still without an id gets one here, and the Guid is stored back on
                    // the profile so later saves repeat it.
                    if (string.IsNullOrEmpty(wsp.Guid) == true)
                    {
                        wsp.Guid = Guid.NewGuid().ToString();
                    }

                    writer.WriteString(wsp.Guid);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_BASEURL);
                    writer.WriteString(wsp.Url);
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
                    string encryptedDBPassword = IsCrypt.Encrypt(wsp.DbPassword, m_profileCryptKey);
                    if (encryptedDBPassword != null)
                    {
                        writer.WriteString(encryptedDBPassword);
                    }
                    else
                    {
                        writer.WriteString(wsp.DbPassword);
                    }
                    writer.WriteEndElement();

                    string fullProductsFilePath = Path.GetFullPath(wsp.ProductsFile);

                    // Prefix test on the first appDataDir.Length characters, ignoring case: the
                    // application data folder followed by \Products.xml is stored as the token
                    // followed by \Products.xml.
                    if (String.Compare(fullProductsFilePath, 0, appDataDir, 0, appDataDir.Length, true) == 0)
                    {
                        // The application data folder part of the path is replaced by the folder
                        // token (Load expands it again).
                        fullProductsFilePath = fullProductsFilePath.Substring(appDataDir.Length);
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


                    // The queries file and, further down, the email templates folder get the same
                    // token substitution as the products file.
                    string embeddedQueriesFilePath = Path.GetFullPath(wsp.QueriesFile);

                    if (String.Compare(embeddedQueriesFilePath, 0, appDataDir, 0, appDataDir.Length, true) == 0)
                    {
                        embeddedQueriesFilePath = embeddedQueriesFilePath.Substring(appDataDir.Length);
                        embeddedQueriesFilePath = embeddedQueriesFilePath.Insert(0, WebServiceProfile.APPDATA_FOLDER_TOKEN);
                    }

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTOR_FIELD_QUERIESFILEPATH);
                    writer.WriteString(embeddedQueriesFilePath);
                    writer.WriteEndElement();

                    // With no WSCredentials object, none of its four fields is written, and Load
                    // then reads the authentication as anonymous.
                    if (wsp.WSCredentials != null)
                    {
                        if (string.IsNullOrEmpty(wsp.WSCredentials.UserName) == false)
                        {
                            writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WAUSERNAME);
                            writer.WriteString(wsp.WSCredentials.UserName);
                            writer.WriteEndElement();
                        }

                        // Without TelroNex.ISGUIDE the secret key element is left out, so the next
                        // Load leaves SecretKey unset.
                        if ((string.IsNullOrEmpty(wsp.WSCredentials.SecretKey) == false) && (string.IsNullOrEmpty(TelroNex.ISGUIDE) == false))
                        {
                            writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WASECRETKEY);
                            writer.WriteString(IsCrypt.Encrypt(wsp.WSCredentials.SecretKey, TelroNex.ISGUIDE));
                            writer.WriteEndElement();
                        }

                        // Written only when non-empty, in the same form Load reads it back.
                        if (string.IsNullOrEmpty(wsp.WSCredentials.Password) == false)
                        {
                            writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WAPASSWORD);
                            writer.WriteString(wsp.WSCredentials.Password);
                            writer.WriteEndElement();
                        }

                        // Stored as the enum's numeric value, which Load casts back after
                        // Int32.Parse.
                        writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_WEBAUTHENTICATION);
                        writer.WriteString(Convert.ToInt32(wsp.WSCredentials.Authentication).ToString());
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

                    // Same rule as the secret key: without TelroNex.ISGUIDE the SMTP password is
                    // not written at all.
                    if ((string.IsNullOrEmpty(wsp.SmtpPassword) == false) && (string.IsNullOrEmpty(TelroNex.ISGUIDE) == false))
                    {
                        writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_SMTPPASSWORD);
                        writer.WriteString(IsCrypt.Encrypt(wsp.SmtpPassword, TelroNex.ISGUIDE));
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
                    writer.WriteString(wsp.SQLSettings.sqlDateFieldFormat);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBDATETIMEFORMAT);
                    writer.WriteString(wsp.SQLSettings.sqlDateTimeFormat);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBDATEVALUEFORMAT);
                    writer.WriteString(wsp.SQLSettings.sqlDateValueFormat);
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_DBENGINE);
                    writer.WriteString(wsp.SQLSettings.dbEngine);
                    writer.WriteEndElement();

                    // Numbers and flags are written with ToString; Load reads them back with
                    // Int32.Parse and Boolean.Parse, and Boolean.Parse accepts the True and False
                    // that bool.ToString produces.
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


                    string emailTemplatesFolderPath = Path.GetFullPath(wsp.EmailTemplatesFolder);
                    if (String.Compare(emailTemplatesFolderPath, 0, appDataDir, 0, appDataDir.Length, true) == 0)
                    {
                        emailTemplatesFolderPath = emailTemplatesFolderPath.Substring(appDataDir.Length);
                        emailTemplatesFolderPath = emailTemplatesFolderPath.Insert(0, WebServiceProfile.APPDATA_FOLDER_TOKEN);
                    }

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_FIELD_EMAILTEMPLATE_FOLDER);
                    writer.WriteString(emailTemplatesFolderPath);
                    writer.WriteEndElement();

                    // The element is always written, empty when the folder is unset or encryption
                    // throws; Load skips an empty value.
                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_GLOBAL_FOLDER);
                    if (string.IsNullOrEmpty(wsp.GlobalImagesFolder) == false)
                    {
                        try
                        {
                            writer.WriteString(IsCrypt.Encrypt(wsp.GlobalImagesFolder, TelroNex.ISGUIDE));
                        }
                        catch
                        {
                        }
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement(WebServiceProfile.WSCONNECTORS_TABLE_EMBEDDED_RESOURCES_FOLDER);
                    if (string.IsNullOrEmpty(wsp.TableEmbeddedResourcesFolder) == false)
                    {
                        try
                        {
                            writer.WriteString(IsCrypt.Encrypt(wsp.TableEmbeddedResourcesFolder, TelroNex.ISGUIDE));
                        }
                        catch
                        {
                        }
                    }
                    writer.WriteEndElement();

                    writer.WriteElementString(WebServiceProfile.WSCONNECTORS_FIELD_CATEGORY, wsp.Category);
                    writer.WriteElementString(WebServiceProfile.WSCONNECTORS_FIELD_ISMAIN, wsp.IsMain.ToString());
                    writer.WriteElementString(WebServiceProfile.WSCONNECTORS_FIELD_CUSTOMERGROUP, wsp.CustomerGroup);
                    writer.WriteElementString(WebServiceProfile.WSCONNECTORS_FIELD_HOSTNAME, wsp.HostName);
                    writer.WriteElementString(WebServiceProfile.WSCONNECTORS_FIELD_INSTALLDIR, wsp.InstallDir);
                    writer.WriteElementString(WebServiceProfile.WSCONNECTORS_FIELD_CONFIGFOLDER, wsp.ConfigFolder);
                    writer.WriteElementString(WebServiceProfile.WSCONNECTORS_FIELD_PRODUCTVERSION, wsp.ProductVersion);

                    // Closes this profile's element; the call after the loop closes the root.
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                // Close flushes and releases the file; until it runs, the file on disk may be
                // incomplete.
                writer.Close();

                success = true;
            }
            catch (Exception e)
            {
                // Failures are logged with the file name and give false; the .bak copy from the
                // start of the method remains.
                TelroNex.WriteException(e, "WebServiceProfileMgr.Save: Failed to save " + fileName, 10, "Save");
            }

            return (success);
        }
    }

}
