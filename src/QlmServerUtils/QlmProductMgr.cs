/*
 * Keeps an in-memory catalogue of license products, keyed by each product's UniqueName(), and
 * moves it between an XML products file, ADO.NET data sets and license validation. Load fills the
 * list from the file, decrypting stored private keys and adding missing unique IDs, dates and key
 * pairs; when it had to add anything, it writes the file back through Save. LoadFromDataSet and
 * DownloadProduct merge server rows into the same list without clearing it. The lookup methods
 * scan that list, and GetProduct tries each product's current and previous key pairs against a
 * license key. GetLicenseDetails turns the matched license into label/value text in one of three
 * display formats. Instances share the static OnProductsUpdated event, which Save(filename,
 * initiator) raises after every successful write.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using PelreBex;

namespace QlmServerUtils
{
    /// <summary>
    /// Holds the product catalogue keyed by each product's UniqueName(). Every method that reads or
    /// changes the list through an enumerator or indexer takes ProductsLock, except
    /// FindLatestProductVersion, ProductExists, RemoveProduct and GetModifiedProducts.
    /// </summary>
    public class QlmProductMgr
    {

        #region Constants

        private const string THIS = "QlmProductMgr";

        #region Product XML Strings

        // Product xml keys
        public const string XML_PRODUCT = "PRODUCT";
        public const string XML_PRODUCTS = "PRODUCTS";
        public const string XML_ATT_ID = "ID";
        public const string XML_ATT_NAME = "Name";
        public const string XML_ATT_MAJOR = "Major";
        public const string XML_ATT_MINOR = "Minor";
        public const string XML_ATT_LATEST_VERSION = "LatestVersion";
        public const string XML_ATT_LATEST_VERSION_URL = "LatestVersionUrl";
        public const string XML_ATT_LATEST_VERSION_NOTES = "LatestVersionNotes";
        public const string XML_ATT_VENDOR_ID = "VendorID";
        public const string XML_ATT_VENDOR_PRODUCT_ID = "VendorProductID";
        public const string XML_ATT_KEY = "Key";
        public const string XML_ATT_GUID = "GUID";
        public const string XML_ATT_FEATURES = "Features";
        public const string XML_ATT_RELEASEDATE = "ReleaseDate";
        public const string XML_ATT_MODIFIEDDATE = "ModifiedDate";
        public const string XML_ATT_PRODUCTDATA = "ProductData";
        public const string XML_ATT_PRODUCTPROPERTIES = "ProductProperties";
        public const string XML_ATT_PRIVATE_KEY = "PrivateKey";
        public const string XML_ATT_EPRIVATE_KEY = "EPrivateKey";
        public const string XML_ATT_PUBLIC_KEY = "PublicKey";
        public const string XML_ATT_MOBILE_PRIVATE_KEY = "MobilePrivateKey";
        public const string XML_ATT_MOBILE_EPRIVATE_KEY = "MobileEPrivateKey";
        public const string XML_ATT_MOBILE_PUBLIC_KEY = "MobilePublicKey";
        public const string XML_ATT_AVAILABLE_TO_CUSTOMERS = "IncludeInCheckForUpdates";
        public const string XML_ATT_INCLUDE_ON_CUSTOMER_SITE = "IncludeOnCustomerSite";
        public const string XML_ATT_PREVIOUS_ENCRYPTIONKEYS = "PreviousEncryptionKeys";
        public const string XML_ATT_PREVIOUS_MENCRYPTIONKEYS = "PreviousMEncryptionKeys";
        public const string XML_ATT_UNIQUE_ID = "UniqueID";
        public const string XML_ATT_STATUS = "Status";
        public const string XML_ATT_UPLOADED_DATE = "UploadedDate";
        #endregion
        #endregion

        #region Fields
        private string m_productVersion = "20.1.26";
        /// <summary>
        /// An empty value means SqlDateValueFormat falls back to the QlmDbUtils.SqlSettings
        /// default.
        /// </summary>
        private string m_defaultSqlValueDate = string.Empty;
        /// <summary>
        /// Set by Load only after a file has been read without error, so it stays empty for
        /// managers built in memory or copied.
        /// </summary>
        private string m_filename = string.Empty;
        /// <summary>
        /// Read by Load as an unsigned integer attribute of the products node and cast to the
        /// status enum; it is 0 when the attribute is absent.
        /// </summary>
        private QlmProduct.EProductStatus m_status;
        /// <summary>
        /// Date read by Load from the products node; IsProductOutOfDate compares a deleted
        /// product's modification date against it.
        /// </summary>
        private DateTime m_dtFileLastModifiedUtc = DateTime.MinValue;

        /// <summary>
        /// Keyed by QlmProduct.UniqueName(), so adding a product whose key is already present replaces
        /// the earlier entry rather than adding a second one.
        /// </summary>
        private SortedList<string, QlmProduct> m_htProducts = new SortedList<string, QlmProduct>();

        /**
         * Synchronization lock.
         */
        public readonly object ProductsLock = new();

        /// <summary>
        /// Key pairs generated when a loaded product lacks one. They are static, so every manager
        /// in the process hands the same generated pair to every product that needs one. The Rsa
        /// pair is 1024-bit RSA parameters in XML, and the other pair comes from EvmeVia.IsCrypto.
        /// </summary>
        private static string m_generatedRsaPrivateKey = string.Empty;
        private static string m_generatedRsaPublicKey = string.Empty;
        private static string m_generatedPrivateKey = string.Empty;
        private static string m_generatedPublicKey = string.Empty;

        /// <summary>
        /// Chooses how ProcessProductKeys makes a missing pair: Primary uses EvmeVia.IsCrypto and
        /// Rsa uses RSACryptoServiceProvider. Load passes Rsa for the second, mobile key pass over
        /// each product node.
        /// </summary>
        internal enum KeySource
        {
            Primary = 0,
            Rsa = 1,
        }

        /// <summary>
        /// Selects the layout GetHtmlBold and GetHtmlPair produce. SimplifiedHtml and Html share
        /// the same format strings except for how label-less rows are padded.
        /// </summary>
        public enum DisplayFormat
        {
            PlainText = 0,
            SimplifiedHtml = 1,
            Html = 2,
        }
        #endregion

        #region Events

        // Event for tracking updates to the returned Product
        public delegate void ProductsUpdatedEventHandler(
               string productsFilename,
               string queriesFilename,
               string vendorID,
               string initiator);

        /// <summary>
        /// Static, so one subscription hears about saves from every manager instance.
        /// ProductsUpdated raises it with the file name and an initiator string that identifies who
        /// caused the change.
        /// </summary>
        public static event ProductsUpdatedEventHandler? OnProductsUpdated;
        #endregion
        #region Constructors

        /// <summary>
        /// Starts with an empty list, no file name and the built-in file version; nothing is read
        /// until Load, SetDataPath or LoadFromDataSet is called.
        /// </summary>
        public QlmProductMgr()
        {
        }

        #region CopyConstructors
        #region QlmProductMgr

        /// <summary>
        /// Creates a new instance of this class using another product manager as a model.
        /// </summary>
        /// <param name="productMgr"></param>
        public QlmProductMgr(QlmProductMgr productMgr, bool deselectFeatures)
        {
            this.m_productVersion = "20.1.26";
            this.m_defaultSqlValueDate = string.Empty;
            this.m_filename = string.Empty;
            this.m_dtFileLastModifiedUtc = DateTime.MinValue;
            this.m_htProducts = new SortedList<string, QlmProduct>();
            this.ProductsLock = new();
            // The source's lock is held for the whole copy, so the source list cannot change
            // mid-enumeration; this instance's own lock is a new and separate object.
            lock (productMgr.ProductsLock)
            {
                foreach (QlmProduct product in productMgr.Products.Values)
                {
                    QlmProduct fromProduct = new(product, deselectFeatures);
                    // The copy is stored under the source product's UniqueName(), so the new list
                    // keeps the same keys and order as the source.
                    this.m_htProducts[product.UniqueName()] = fromProduct;
                }
            }
        }
        #endregion QlmProductMgr
        #endregion CopyConstructors
        #endregion Constructors

        #region Properties
        /// <summary>
        /// True only when the list holds exactly four entries and all four fixed keys below are
        /// among them. An extra product or a missing key gives false, and an exception is swallowed
        /// as false. It reads Products without taking ProductsLock.
        /// </summary>
        public bool DefaultProducts
        {
            get
            {
                bool now = false;
                try
                {
                    if (this.Products.Count == 4 && this.Products.ContainsKey("809da23e-fde9-4e84-8fa5-53f11bf85546") && this.Products.ContainsKey("f8eaf02f-8e50-484e-a812-25e4d3ce9280") && this.Products.ContainsKey("e13abdea-6fcd-44e0-8077-a87ec7856122") && this.Products.ContainsKey("556c621b-a87d-42b4-887e-cd8420050aa0"))
                    {
                        now = true;
                    }
                }
                catch (Exception)
                {
                }
                return now;
            }
        }

        /// <summary>
        /// A null or empty stored value falls back to a fresh QlmDbUtils.SqlSettings default on
        /// every read, so assigning an empty string restores the default.
        /// </summary>
        public string SqlDateValueFormat
        {
            get
            {
                if (string.IsNullOrEmpty(this.m_defaultSqlValueDate))
                {
                    return new QlmDbUtils.SqlSettings().sqlDateValueFormat;
                }
                return this.m_defaultSqlValueDate;
            }
            set
            {
                this.m_defaultSqlValueDate = value;
            }
        }
        #region Products
        /**
         * Gets all the products this site can interact with
         */
        public SortedList<string, QlmProduct> Products
        {
            // Returns the live list itself, so callers that enumerate or change it outside this
            // class should hold ProductsLock just as the methods here do.
            get
            {
                return this.m_htProducts;
            }
        }
        #region ProductVersion

        public string ProductVersion
        {
            get
            {
                return this.m_productVersion;
            }
        }

        #endregion ProductVersion

        #region Filename

        /// <summary>
        /// Setting it neither loads nor saves anything; Load overwrites it with the full path of
        /// the file it read.
        /// </summary>
        public string Filename
        {
            get
            {
                return this.m_filename;
            }
            set
            {
                this.m_filename = value;
            }
        }

        #endregion Filename
        #endregion Products
        #endregion

        #region Functions
        #region Loading
        #region Private

        //--------------------------------------------------------------------
        private void ProcessGenerateKeys(XmlDocument doc,
                                         ref bool mustSave)
        {
            // Does nothing when the document has no GeneratedKeyValues element at any depth.
            // mustSave is only ever set to true here and never cleared, so a caller can combine
            // several such steps before deciding to save.
            XmlNode nodeKeys = doc.SelectSingleNode("//GeneratedKeyValues");
            if (nodeKeys != null)
            {
                string s = IsXmlUtils.GetStringAttribute(nodeKeys, "GenerateKeys", string.Empty);

                // When the plain attribute is empty, the value comes from a second attribute and
                // is decrypted twice when the major part of ProductVersion is 2 or more, once
                // otherwise. With the built-in "20.1.26" the major part is 20, so two decryptions
                // run. A ProductVersion that System.Version cannot parse throws to the caller,
                // since this method has no try block.
                if (s.Length == 0)
                {
                    s = IsXmlUtils.GetStringAttribute(nodeKeys, StringTable.GetString2(232067), string.Empty);
                    if (new Version(this.ProductVersion).Major >= 2)
                    {
                        s = IsCrypt.Decrypt(s, TelroNex.ISGUIDE);
                    }
                    s = IsCrypt.Decrypt(s, TelroNex.ISGUIDE);
                }

                IsXmlUtils.GetStringAttribute(nodeKeys, "GenerateEncryptionKey", string.Empty);

                // Looks for product ID 1, version 1.0, including deleted entries; FindProduct
                // takes the lock itself and returns null when there is no such product.
                QlmProduct product = this.FindProduct(1, 1, 0);

                if (product != null)
                {
                    // Name, GUID and encryption key must all equal the stored table values before
                    // the product's key pair is replaced and the caller is told to save. A match
                    // on only some of them leaves the product untouched.
                    if (string.Compare(product.Name, StringTable.GetString2(231984), false) == 0 &&
                        product.GUID == StringTable.GetString2(231989) &&
                        product.EncryptionKey == StringTable.GetString2(231948))
                    {
                        product.PublicKey = StringTable.GetString2(232419);
                        product.PrivateKey = IsCrypt.Decrypt(StringTable.GetString2(232404), TelroNex.ISGUIDE);
                        mustSave = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads one private/public pair from a product node for Load, which calls it once with
        /// Primary tags and once with Rsa tags. The private key comes from the encrypted attribute,
        /// decrypted, when that is present, and otherwise from the plain attribute. Reading a plain
        /// key, shortening a key or generating a pair all set mustSave so Load can rewrite the
        /// file. Both outputs start empty, and an exception is logged and leaves whatever had
        /// already been assigned.
        /// </summary>
        private void ProcessProductKeys(XmlNode productNode,
                                        string privateKeyxmlTag,
                                        string ePrivateKeyXmlTag,
                                        string publicKeyXmlTag,
                                        KeySource productType,
                                        out string prk,
                                        out string puk,
                                        ref bool mustSave)
        {
            prk = string.Empty;
            puk = string.Empty;

            try
            {
                prk = IsXmlUtils.GetStringAttribute(productNode, ePrivateKeyXmlTag, "");
                // Only a plain-text private key was found, so mustSave is set; Save(filename,
                // initiator) writes private keys back through IsCrypt.Encrypt.
                if (string.IsNullOrEmpty(prk))
                {
                    prk = IsXmlUtils.GetStringAttribute(productNode, privateKeyxmlTag, "");
                    if (!string.IsNullOrEmpty(prk))
                    {
                        mustSave = true;
                    }
                }
                else
                {
                    TelroNex.WriteInformation("Product has encrypted private key", 85, "_VendorProcessKeyPair");
                    prk = IsCrypt.Decrypt(prk, TelroNex.ISGUIDE);
                    TelroNex.WriteInformation("Incorrect password too long", 90, "_VendorProcessKeyPair");
                    // A decrypted value longer than 12 and at most 14 characters is cut to its
                    // first 12. For example, a 14-character value keeps characters 0 to 11 and
                    // flags the file for saving. A value of 12 or fewer characters, or of 15 or
                    // more, is left as it is.
                    if (prk.Length > 12 && prk.Length <= 14)
                    {
                        prk = prk.Substring(0, 12);
                        mustSave = true;
                    }
                }

                puk = IsXmlUtils.GetStringAttribute(productNode, publicKeyXmlTag, "");
                // If either half is missing, both are replaced by the shared generated pair, so an
                // existing private key without a public key, or the reverse, is discarded.
                if (string.IsNullOrEmpty(prk) || string.IsNullOrEmpty(puk))
                {
                    mustSave = true;
                    TelroNex.WriteInformation(string.Format("Product does not have a private key, an new pair will be generated"), 95, "_VendorProcessKeyPair");

                    if (productType == KeySource.Primary)
                    {
                        // Generation happens once per process: the first missing pair is generated
                        // and every later product without a pair gets the same one.
                        if (string.IsNullOrEmpty(m_generatedPrivateKey))
                        {
                            TelroNex.WriteInformation(string.Format(StringTable.GetString2(236462)), 100, "_VendorProcessKeyPair");
                            new EvmeVia.IsCrypto().GenerateKeyPair(out m_generatedPrivateKey, out m_generatedPublicKey);
                            TelroNex.WriteInformation(string.Format(StringTable.GetString2(234099)), 105, "_VendorProcessKeyPair");
                        }

                        prk = m_generatedPrivateKey;
                        puk = m_generatedPublicKey;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(m_generatedRsaPrivateKey))
                        {
                            TelroNex.WriteInformation(string.Format(StringTable.GetString2(236462)), 110, "_VendorProcessKeyPair");
                            // ToXmlString(true) includes the private RSA parameters and
                            // ToXmlString(false) only the public ones, so the private string also
                            // carries the public key.
                            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
                            m_generatedRsaPrivateKey = rsa.ToXmlString(true);
                            m_generatedRsaPublicKey = rsa.ToXmlString(false);
                            TelroNex.WriteInformation(string.Format(StringTable.GetString2(234099)), 115, "_VendorProcessKeyPair");
                        }

                        prk = m_generatedRsaPrivateKey;
                        puk = m_generatedRsaPublicKey;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, so Load keeps going with whatever keys
                // were assigned before the exception.
                TelroNex.WriteException(ex, "Processing Product Keys", 60, "_VendorProcessKeyPair");
            }
        }
        #endregion Private 
        #region Public

        /// <summary>
        /// Merges rows into the existing list without clearing it, overwriting entries with the
        /// same UniqueName(). Returns true when the data set is empty or has no tables.
        /// </summary>
        /// <summary>
        /// Keeps the file about to be overwritten as filename + extension.
        /// </summary>
        private static void BackupFile(string filename, string extension, ref string backupPath)
        {
            // Overwrites any earlier backup of the same name. When the file does not exist yet, no
            // copy is made and backupPath keeps the value it had.
            if (File.Exists(filename))
            {
                backupPath = filename + extension;
                File.Copy(filename, backupPath, true);
            }
        }

        /// <summary>
        /// Reads the first table of the serialized data set through
        /// QlmServerPropertyMgr.ReadDataSet and turns each row into a QlmProduct. Columns read
        /// outside a try must exist, or the exception is logged and rethrown: ProductName,
        /// productData, ProductProperties, VendorID and the three LatestVersion columns. Every
        /// other column is optional and keeps its default when missing or unconvertible. Unlike
        /// Load, a row whose ProductID cannot be read is still added, with ID -1.
        /// </summary>
        public bool LoadFromDataSet(string dataSet)
        {
            bool flag = false;
            try
            {
                DataSet dataSet2 = QlmServerPropertyMgr.ReadDataSet(dataSet);
                if (dataSet2 != null && dataSet2.Tables.Count > 0)
                {
                    foreach (DataRow dataRow in dataSet2.Tables[0].Rows)
                    {
                        // A DBNull or non-date cell makes the cast throw, leaving
                        // DateTime.MinValue.
                        DateTime releaseDate = DateTime.MinValue;
                        try
                        {
                            releaseDate = (DateTime)dataRow["ReleaseDate"];
                        }
                        catch
                        {
                        }

                        DateTime modifiedDate = DateTime.MinValue;
                        try
                        {
                            modifiedDate = (DateTime)dataRow["ModifiedDate"];
                        }
                        catch
                        {
                        }

                        int productId = -1;
                        try
                        {
                            productId = Convert.ToInt32(Convert.ToString(dataRow["ProductID"]).Trim());
                        }
                        catch
                        {
                        }

                        // A missing or unreadable major or minor version becomes 1 here, while
                        // Load uses 1 for major but 0 for minor.
                        int majorVersion = 1;
                        try
                        {
                            majorVersion = Convert.ToInt32(Convert.ToString(dataRow["MajorVersion"]).Trim());
                        }
                        catch
                        {
                        }

                        int minorVersion = 1;
                        try
                        {
                            minorVersion = Convert.ToInt32(Convert.ToString(dataRow["MinorVersion"]).Trim());
                        }
                        catch
                        {
                        }

                        string availableToCustomers = string.Empty;
                        try
                        {
                            availableToCustomers = Convert.ToString(dataRow["AvailableToCustomers"]).Trim();
                        }
                        catch
                        {
                        }

                        // Convert.ToString turns a DBNull cell into an empty string, so null
                        // database values arrive as empty strings instead of throwing.
                        QlmProduct qlmProduct = new QlmProduct(Convert.ToString(dataRow["ProductName"]),
                                                               productId,
                                                               majorVersion,
                                                               minorVersion,
                                                               Convert.ToString(dataRow["productData"]).Trim(),
                                                               Convert.ToString(dataRow["ProductProperties"]).Trim(),
                                                               Convert.ToString(dataRow["VendorID"]).Trim(),
                                                               releaseDate,
                                                               modifiedDate,
                                                               availableToCustomers);

                        qlmProduct.LatestVersion = Convert.ToString(dataRow["LatestVersion"]).Trim();
                        qlmProduct.LatestVersionNotes = Convert.ToString(dataRow["LatestVersionNotes"]).Trim();
                        qlmProduct.LatestVersionUrl = Convert.ToString(dataRow["LatestVersionUrl"]).Trim();
                        qlmProduct.LatestVersionUrl = qlmProduct.LatestVersionUrl.Replace(StringTable.GetString2(241622), StringTable.GetString2(241604));

                        try
                        {
                            qlmProduct.NewestOfflineInstallerFile = Convert.ToString(dataRow["NewestOfflineInstallerFile"]).Trim();
                            qlmProduct.NewestOfflineInstallerFile = qlmProduct.NewestOfflineInstallerFile.Replace(StringTable.GetString2(241622), StringTable.GetString2(241604));
                        }
                        catch
                        {
                        }

                        try
                        {
                            qlmProduct.IncludeOnCustomerSite = Convert.ToBoolean(Convert.ToString(dataRow["IncludeOnCustomerSite"]).Trim());
                        }
                        catch
                        {
                        }

                        try
                        {
                            qlmProduct.PublicKey = Convert.ToString(dataRow[StringTable.GetString2(240934)]).Trim();
                            qlmProduct.PrivateKey = Convert.ToString(dataRow[StringTable.GetString2(240922)]).Trim();
                        }
                        catch
                        {
                        }

                        try
                        {
                            qlmProduct.VendorProductID = Convert.ToString(dataRow[StringTable.GetString2(240926)]).Trim();
                        }
                        catch
                        {
                        }

                        try
                        {
                            // When this column can be read, its raw value replaces the
                            // LatestVersionUrl set above, and the text substitution applied there
                            // is lost.
                            qlmProduct.LatestVersionUrl = Convert.ToString(dataRow[StringTable.GetString2(240902)]).Trim();
                        }
                        catch
                        {
                        }

                        try
                        {
                            qlmProduct.MobilePublicKey = Convert.ToString(dataRow[StringTable.GetString2(240340)]).Trim();
                            qlmProduct.MobilePrivateKey = Convert.ToString(dataRow[StringTable.GetString2(240333)]).Trim();
                        }
                        catch
                        {
                        }

                        try
                        {
                            // IncludeOnCustomerSite is read twice, and when both columns convert
                            // this later read wins. It converts the cell directly, so a boolean
                            // column type works here, while the earlier read needs text that
                            // Convert.ToBoolean accepts, such as "True" or "False".
                            qlmProduct.IncludeOnCustomerSite = Convert.ToBoolean(dataRow[StringTable.GetString2(240291)]);
                        }
                        catch
                        {
                        }

                        try
                        {
                            qlmProduct.Enabled = Convert.ToBoolean(dataRow[StringTable.GetString2(238643)]);
                        }
                        catch
                        {
                        }

                        try
                        {
                            // Set after construction so the row's own UniqueID replaces the
                            // constructor's value; a missing column keeps whatever the constructor
                            // assigned.
                            qlmProduct.UniqueID = Convert.ToString(dataRow["UniqueID"]);
                        }
                        catch
                        {
                        }

                        // The lock is taken per row, so another thread can read the list between
                        // rows and see a partly merged catalogue. An existing product with the
                        // same UniqueName() is overwritten.
                        object @lock = ProductsLock;
                        bool lockTaken = false;
                        try
                        {
                            Monitor.Enter(@lock, ref lockTaken);
                            m_htProducts[qlmProduct.UniqueName()] = qlmProduct;
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(@lock);
                            }
                        }
                    }
                }

                flag = true;
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so a caller such as DownloadProduct
                // receives it in its own catch.
                TelroNex.WriteException(ex, string.Format("Failed to load products"), 25, "LoadFromDataSet");

                throw ex;
            }
            return flag;
        }
        //--------------------------------------------------------------------
        // Returns the value of XmlAttribute attribute in the passed in node
        // OR Empty on failure.
        private string GetXmlAttributeValue(XmlNode node,
                                            string attribute)
        {
            // A missing attribute and a node with no attribute collection both give an empty
            // string; the second case throws inside the try and is swallowed.
            string val = "";

            try
            {
                XmlAttribute att = node.Attributes[attribute];

                if (att != null)
                    val = att.Value;
            }
            catch
            {
            }

            return val;
        }

        //--------------------------------------------------------------------
        // Returns True if the product is deleted and its modification date
        // differs from the file's last modification date.
        private bool IsProductOutOfDate(DateTime dtModified,
                                        QlmProduct.EProductStatus eProductStatus)
        {
            // For example, a Deleted product modified at exactly m_dtFileLastModifiedUtc gives
            // false and one modified a second later gives true. Any other status gives false
            // whatever its date.
            if (eProductStatus == QlmProduct.EProductStatus.Deleted)
            {
                if (this.m_dtFileLastModifiedUtc != dtModified)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion Public
        #endregion

        //--------------------------------------------------------------------
        //
        // Extracts the FileVersion from the file.
        // 
        public Version GetProductFileVersion(string filename)
        {
            XmlNode node = null;
            // Returned unchanged when the path is invalid, the file is missing or is not loadable
            // XML, or there is no root PRODUCTS element, since versionFileString then stays empty.
            Version versionFile = new Version(1, 0);
            string versionFileString = string.Empty;

            try
            {
                filename = Path.GetFullPath(filename);

                if (!File.Exists(filename))
                {
                    return versionFile;
                }

                XmlDocument doc = new XmlDocument();

                doc.Load(filename);

                // Only a root-level PRODUCTS element counts here, while Load searches for one at
                // any depth.
                node = doc.SelectSingleNode("/PRODUCTS");

                if (node != null)
                {
                    try
                    {
                        XmlAttribute att = node.Attributes["FileVersion"];
                        if (att != null)
                        {
                            versionFileString = att.Value;

                        }
                        else
                        {
                            versionFileString = "0.0.0.0";
                        }
                    }
                    catch
                    {
                        versionFileString = "0.0.0.0";
                    }
                }
            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(versionFileString))
            {
                // Parsed outside the try, so a FileVersion attribute that System.Version cannot
                // parse throws to the caller instead of falling back.
                versionFile = new Version(versionFileString);
            }

            return versionFile;
        }

        //--------------------------------------------------------------------
        public bool Load(string filename)
        {
            // Upgrading is on, so a file that lacked unique IDs, modification dates, or key pairs
            // is rewritten in place.
            return this.Load(filename, true);
        }

        //--------------------------------------------------------------------
        public bool Load(string filename,
                         bool upgradeIfNeeded)
        {
            // Replaces the list with the products of the XML file and returns true once every
            // product node has been processed. A missing file returns false and keeps the current
            // list and file name. Any later exception is logged and returns false; because the
            // list was cleared first, it then holds only the products read so far.
            bool flag = false;

            try
            {
                filename = Path.GetFullPath(filename);
                if (!File.Exists(filename))
                {
                    return false;
                }

                // Taken before any rewrite, so it is the date of the file as found; when
                // upgrading, products without a modification date get it.
                DateTime dtFileLastModifiedUtc = File.GetLastWriteTimeUtc(filename);
                XmlDocument doc = new XmlDocument();
                doc.Load(filename);
                // The list is cleared only after the file has parsed as XML, so malformed XML
                // leaves the old products in place.
                this.m_htProducts.Clear();
                bool mustSave = false;

                XmlNode node = doc.SelectSingleNode("//PRODUCTS");
                // If no PRODUCTS element exists at any depth, m_productVersion keeps its previous
                // value.
                if (node != null)
                {
                    try
                    {
                        XmlAttribute att = node.Attributes["FileVersion"];
                        if (att != null)
                        {
                            this.m_productVersion = att.Value;
                        }
                        else
                        {
                            this.m_productVersion = "3.0.0.0";
                        }
                    }
                    catch
                    {
                        this.m_productVersion = "3.0.0.0";
                    }
                }

                XmlNode productsNode = doc.SelectSingleNode(StringTable.GetString2(242280));
                // m_status becomes 0 when the status attribute is absent.
                this.m_status = (QlmProduct.EProductStatus)(int)IsXmlUtils.GetUInt32Attribute(productsNode, StringTable.GetString2(242560), 0u);
                this.m_dtFileLastModifiedUtc = IsXmlUtils.GetDateAttribute(productsNode, StringTable.GetString2(242266), StringTable.GetString2(242263));

                foreach (XmlNode productNode in doc.SelectNodes(StringTable.GetString2(242503)))
                {
                    QlmProduct.EProductStatus status = QlmProduct.EProductStatus.Valid;
                    string statusText = IsXmlUtils.GetStringAttribute(productNode, StringTable.GetString2(242560), "");
                    // Status text must name an EProductStatus member in a form Enum.Parse accepts.
                    // Anything else throws out of the loop to the outer catch, ending the load
                    // with false.
                    if (!string.IsNullOrEmpty(statusText))
                    {
                        status = (QlmProduct.EProductStatus)Enum.Parse(typeof(QlmProduct.EProductStatus), statusText);
                    }

                    DateTime modifiedDate = DateTime.MinValue;
                    string modifiedText = IsXmlUtils.GetStringAttribute(productNode, StringTable.GetString2(242465), string.Empty);
                    // For example, a product with no modification attribute read with
                    // upgradeIfNeeded true gets the file's last write time, and the rewrite saves
                    // it. With upgradeIfNeeded false it stays DateTime.MinValue, as does a present
                    // but unparseable value.
                    if (modifiedText.Length > 0)
                    {
                        try
                        {
                            modifiedDate = DateTime.ParseExact(modifiedText, StringTable.GetString2(242263), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (upgradeIfNeeded)
                    {
                        modifiedDate = dtFileLastModifiedUtc;
                    }

                    // These attributes are read through the indexer without a null check, so a
                    // product node lacking any of them throws and aborts the rest of the load.
                    string productProperties = productNode.Attributes[StringTable.GetString2(242462)].Value;
                    string productIdText = productNode.Attributes[StringTable.GetString2(242451)].Value;
                    int productId = -1;
                    try
                    {
                        productId = int.Parse(productIdText);
                    }
                    catch
                    {
                    }

                    // A product whose ID text is not an integer is skipped entirely rather than
                    // added with a placeholder ID.
                    if (productId == -1)
                    {
                        continue;
                    }

                    string productName = productNode.Attributes[StringTable.GetString2(242454)].Value;
                    string productData = productNode.Attributes[StringTable.GetString2(242443)].Value;
                    string majorText = productNode.Attributes[StringTable.GetString2(242447)].Value;
                    // Unparseable major and minor values fall back to 1 and 0, so a broken version
                    // reads as 1.0.
                    int majorVersion = 1;
                    try
                    {
                        majorVersion = int.Parse(majorText);
                    }
                    catch
                    {
                    }

                    string minorText = productNode.Attributes[StringTable.GetString2(242437)].Value;
                    int minorVersion = 0;
                    try
                    {
                        minorVersion = int.Parse(minorText);
                    }
                    catch
                    {
                    }

                    // A missing release date, or one not in the expected format, becomes the
                    // current UTC time, which the next save then writes back.
                    DateTime releaseDate = DateTime.UtcNow;
                    string releaseText = IsXmlUtils.GetStringAttribute(productNode, StringTable.GetString2(241878), string.Empty);
                    if (releaseText.Length > 0)
                    {
                        try
                        {
                            releaseDate = DateTime.ParseExact(releaseText, StringTable.GetString2(241763), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }

                    string uniqueId = this.GetXmlAttributeValue(productNode, StringTable.GetString2(241758));
                    // A missing unique ID is replaced by a new GUID and the file is flagged for
                    // saving, so the ID stays stable from then on. Without upgradeIfNeeded it is
                    // never written, and a new GUID appears on every load.
                    if (string.IsNullOrEmpty(uniqueId))
                    {
                        uniqueId = Guid.NewGuid().ToString();
                        mustSave = true;
                    }

                    string vendorId = string.Empty;
                    XmlAttribute attVendor = productNode.Attributes[StringTable.GetString2(241694)];
                    if (attVendor != null)
                    {
                        vendorId = attVendor.Value;
                    }

                    QlmProduct qlmProduct = new QlmProduct(productName, productId, majorVersion, minorVersion, productData, productProperties, vendorId, releaseDate, modifiedDate, uniqueId);
                    qlmProduct.Status = status;

                    // The optional attributes below replace the constructor's values only when
                    // they are present.
                    XmlAttribute att = productNode.Attributes[StringTable.GetString2(241687)];
                    if (att != null)
                    {
                        qlmProduct.LatestVersion = att.Value;
                    }

                    att = productNode.Attributes[StringTable.GetString2(242113)];
                    if (att != null)
                    {
                        qlmProduct.LatestVersionNotes = att.Value;
                    }

                    att = productNode.Attributes[StringTable.GetString2(247846)];
                    if (att != null)
                    {
                        qlmProduct.LatestVersionUrl = att.Value;
                        qlmProduct.LatestVersionUrl = qlmProduct.LatestVersionUrl.Replace(StringTable.GetString2(248242), StringTable.GetString2(246297));
                    }

                    try
                    {
                        att = productNode.Attributes[StringTable.GetString2(246288)];
                        if (att != null)
                        {
                            qlmProduct.NewestOfflineInstallerFile = att.Value;
                            qlmProduct.NewestOfflineInstallerFile = qlmProduct.NewestOfflineInstallerFile.Replace(StringTable.GetString2(248242), StringTable.GetString2(246297));
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        att = productNode.Attributes[StringTable.GetString2(253750)];
                        if (att != null)
                        {
                            qlmProduct.IncludeOnCustomerSite = Convert.ToBoolean(att.Value);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        att = productNode.Attributes[StringTable.GetString2(253172)];
                        if (att != null)
                        {
                            qlmProduct.VendorProductID = att.Value;
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        // If this second URL attribute exists, its raw value replaces the
                        // substituted LatestVersionUrl set above.
                        att = productNode.Attributes[StringTable.GetString2(253081)];
                        if (att != null)
                        {
                            qlmProduct.LatestVersionUrl = att.Value;
                        }
                    }
                    catch
                    {
                    }

                    string privateKey;
                    string publicKey;
                    // Two passes over the same node: the first fills PublicKey and PrivateKey with
                    // a Primary pair, and the second fills the mobile pair with an RSA pair.
                    // Either pass may set mustSave.
                    this.ProcessProductKeys(productNode, StringTable.GetString2(252165), StringTable.GetString2(251621), StringTable.GetString2(251599), KeySource.Primary, out privateKey, out publicKey, ref mustSave);
                    qlmProduct.PublicKey = publicKey;
                    qlmProduct.PrivateKey = privateKey;

                    this.ProcessProductKeys(productNode, StringTable.GetString2(252328), StringTable.GetString2(252313), StringTable.GetString2(252282), KeySource.Rsa, out privateKey, out publicKey, ref mustSave);
                    qlmProduct.MobilePublicKey = publicKey;
                    qlmProduct.MobilePrivateKey = privateKey;

                    // IncludeOnCustomerSite is read a second time from a different attribute; when
                    // both exist and convert, this one decides the value.
                    att = productNode.Attributes[StringTable.GetString2(251577)];
                    if (att != null && att.Value != null && !string.IsNullOrEmpty(att.Value))
                    {
                        try
                        {
                            qlmProduct.IncludeOnCustomerSite = Convert.ToBoolean(att.Value);
                        }
                        catch
                        {
                        }
                    }

                    att = productNode.Attributes[StringTable.GetString2(251458)];
                    if (att != null && att.Value != null && !string.IsNullOrEmpty(att.Value))
                    {
                        try
                        {
                            qlmProduct.Enabled = Convert.ToBoolean(att.Value);
                        }
                        catch
                        {
                        }
                    }

                    // Feature parsing errors are swallowed, leaving the product with whatever
                    // features its constructor set up.
                    att = productNode.Attributes[StringTable.GetString2(251864)];
                    if (att != null && att.Value != null && !string.IsNullOrEmpty(att.Value))
                    {
                        try
                        {
                            qlmProduct.InitializeFeatures(att.Value);
                        }
                        catch
                        {
                        }
                    }

                    att = productNode.Attributes[StringTable.GetString2(251826)];
                    if (att != null && att.Value != null && !string.IsNullOrEmpty(att.Value))
                    {
                        try
                        {
                            qlmProduct.OptionalFeatures = QlmLicenseLib.QlmFeatureInfo.ParseFeatureString(att.Value);
                        }
                        catch
                        {
                        }
                    }

                    try
                    {
                        // Stored under UniqueName(), so a later node with the same key replaces an
                        // earlier one.
                        lock (ProductsLock)
                        {
                            m_htProducts[qlmProduct.UniqueName()] = qlmProduct;
                        }
                    }
                    catch (Exception ex)
                    {
                        TelroNex.WriteException(ex, qlmProduct.UniqueName(), 70, "Load");
                    }
                }

                // The rewrite goes through Save, which backs up the file first and raises
                // OnProductsUpdated with an empty initiator.
                if (mustSave & upgradeIfNeeded)
                {
                    this.Save(filename, string.Empty);
                }

                flag = true;
                // Recorded only after any rewrite has succeeded; if Save throws, the outer catch
                // returns false and the old file name stays.
                this.m_filename = filename;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 15, "Load");
            }
            return flag;
        }

        //--------------------------------------------------------------------
        // Removes the deleted products and saves the file when anything was removed.
        //
        public bool UpdateLocalProducts(string filename,
                                        QlmApp.EProductOverwriteOptions overwrite,
                                        DateTime dtFileLastModifiedUtc
            )
        {
            // Drops every product whose status is Deleted or DeletedUploaded, then saves and sets
            // the file's last write time to the given value. If the file is missing, nothing is
            // removed; if an exception is thrown it is logged and the remaining steps, including
            // the save, are skipped.
            bool flag = false;

            try
            {
                filename = Path.GetFullPath(filename);
                if (!File.Exists(filename))
                {
                    return false;
                }

                bool anythingUpdated = false;
                // Products are collected first and removed after the scan, because removing from a
                // SortedList while enumerating its Values invalidates the enumerator.
                List<QlmProduct> productsToRemove = new List<QlmProduct>();

                object @lock = ProductsLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(@lock, ref lockTaken);

                    foreach (QlmProduct current in this.Products.Values)
                    {
                        if (current.Status == QlmProduct.EProductStatus.DeletedUploaded)
                        {
                            productsToRemove.Add(current);
                            anythingUpdated = true;
                        }
                        else
                        {
                            if (current.Status == QlmProduct.EProductStatus.Deleted)
                            {
                                productsToRemove.Add(current);
                                anythingUpdated = true;
                            }
                        }
                    }

                    foreach (QlmProduct current in productsToRemove)
                    {
                        this.Products.Remove(current.UniqueName());
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(@lock);
                    }
                }

                if (anythingUpdated)
                {
                    // Save raises OnProductsUpdated itself with this initiator, so subscribers get
                    // one notification from Save and another from the explicit ProductsUpdated
                    // call that follows.
                    this.Save(filename, "*internal code*");
                    // Setting the write time after Save makes the file report the caller's
                    // timestamp instead of the moment it was rewritten.
                    File.SetLastWriteTimeUtc(filename, dtFileLastModifiedUtc);
                    QlmProductMgr.ProductsUpdated(filename, string.Empty, string.Empty, "*internal code*");
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 15, "UpdateLocalProducts");
            }

            return flag;
        }

        //--------------------------------------------------------------------
        public bool Save(string filename,
                         string initiator)
        {
            // Writes every product in the list to filename as XML after copying the existing file
            // to a backup. On success it returns true and raises OnProductsUpdated with the given
            // initiator. On failure the exception is logged and rethrown; the file may be left
            // partly written, while the backup keeps the previous content.
            string backupPath = null;

            XmlWriterSettings settings = null;

            XmlWriter writer = null;

            bool result = false;

            try
            {
                TelroNex.WriteInformation(string.Format("Entering QlmProductMgr.Save()", filename), 140, "Save");

                BackupFile(filename, StringTable.GetString2(249922), ref backupPath);
                settings = new XmlWriterSettings();
                // Entitize turns line breaks inside attribute values into character references, so
                // multi-line fields such as notes survive in attribute form.
                settings.NewLineHandling = NewLineHandling.Entitize;
                settings.Indent = true;
                // UTF8Encoding(false) writes no byte order mark.
                settings.Encoding = new System.Text.UTF8Encoding(false);
                writer = XmlWriter.Create(filename, settings);
                writer.WriteProcessingInstruction(StringTable.GetString2(249989), StringTable.GetString2(249961));
                writer.WriteStartElement(StringTable.GetString2(249900));
                writer.WriteAttributeString(StringTable.GetString2(250039), StringTable.GetString2(250031));
                writer.WriteStartElement(StringTable.GetString2(250356));

                // The lock covers only the product loop. The file is already open with its header
                // written, so another thread holding ProductsLock delays the write while the file
                // sits half written.
                lock (ProductsLock)
                {
                    foreach (QlmProduct qlmProduct in this.m_htProducts.Values)
                    {
                        writer.WriteStartElement(StringTable.GetString2(250121));
                        writer.WriteAttributeString(StringTable.GetString2(257782), qlmProduct.Name);
                        writer.WriteAttributeString(StringTable.GetString2(200487), qlmProduct.ID.ToString());
                        writer.WriteAttributeString(StringTable.GetString2(200474), qlmProduct.MajorVersion.ToString());
                        writer.WriteAttributeString(StringTable.GetString2(200464), qlmProduct.MinorVersion.ToString());
                        writer.WriteAttributeString(StringTable.GetString2(199823), qlmProduct.EncryptionKey);
                        writer.WriteAttributeString(StringTable.GetString2(257705), qlmProduct.GUID);
                        writer.WriteAttributeString(StringTable.GetString2(257845), qlmProduct.UniqueID);

                        // Dates are formatted with the invariant culture, so the text does not
                        // depend on the machine's regional settings.
                        string modifiedDate = qlmProduct.ModifiedDate.ToString(StringTable.GetString2(259622), System.Globalization.CultureInfo.InvariantCulture);
                        writer.WriteAttributeString(StringTable.GetString2(200517), modifiedDate);
                        string releaseDate = qlmProduct.ReleaseDate.ToString(StringTable.GetString2(256173), System.Globalization.CultureInfo.InvariantCulture);
                        writer.WriteAttributeString(StringTable.GetString2(256149), releaseDate);

                        writer.WriteAttributeString(StringTable.GetString2(250185), qlmProduct.ProductData);
                        writer.WriteAttributeString(StringTable.GetString2(250152), qlmProduct.ProductProperties.Serialize());
                        writer.WriteAttributeString(StringTable.GetString2(257808), qlmProduct.LatestVersion);
                        writer.WriteAttributeString(StringTable.GetString2(256250), qlmProduct.LatestVersionUrl);
                        writer.WriteAttributeString(StringTable.GetString2(256266), qlmProduct.NewestOfflineInstallerFile);
                        // IncludeOnCustomerSite is written under two different attribute names
                        // with the same value.
                        writer.WriteAttributeString(StringTable.GetString2(253988), qlmProduct.IncludeOnCustomerSite.ToString());

                        // A null private key is stored as the encryption of an empty string, so
                        // the attribute is always written.
                        string encryptedKey = IsCrypt.Encrypt(qlmProduct.PrivateKey ?? string.Empty, TelroNex.ISGUIDE);
                        writer.WriteAttributeString(StringTable.GetString2(261541), encryptedKey);
                        writer.WriteAttributeString(StringTable.GetString2(250349), qlmProduct.PublicKey);
                        writer.WriteAttributeString(StringTable.GetString2(250343), qlmProduct.VendorID);
                        writer.WriteAttributeString(StringTable.GetString2(250278), qlmProduct.VendorProductID);

                        encryptedKey = IsCrypt.Encrypt(qlmProduct.MobilePrivateKey ?? string.Empty, TelroNex.ISGUIDE);
                        writer.WriteAttributeString(StringTable.GetString2(253953), encryptedKey);
                        writer.WriteAttributeString(StringTable.GetString2(261571), qlmProduct.MobilePublicKey);

                        writer.WriteAttributeString(StringTable.GetString2(256231), qlmProduct.IncludeOnCustomerSite.ToString());
                        writer.WriteAttributeString(StringTable.GetString2(256199), qlmProduct.Enabled.ToString());
                        // Status is written as the enum member's name, a form Enum.Parse in Load
                        // accepts.
                        writer.WriteAttributeString(StringTable.GetString2(250296), qlmProduct.Status.ToString());
                        writer.WriteAttributeString(StringTable.GetString2(250303), qlmProduct.GetFeatureList());
                        writer.WriteAttributeString(StringTable.GetString2(199811), qlmProduct.GetOptionalFeatures());
                        writer.WriteEndElement();
                    }
                }

                // Closes the inner element; Close then ends the still-open root element and
                // flushes the file.
                writer.WriteEndElement();
                writer.Close();
                result = true;
                QlmProductMgr.ProductsUpdated(filename, string.Empty, string.Empty, initiator);
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Failed to save file: '{0}'", filename), 10, "Save");
                throw ex;
            }
            return result;
        }

        //--------------------------------------------------------------------
        // Save product file from data set
        //
        public bool Save(string filename, string dataSet, string initiator)
        {
            // Writes the file directly from the rows of a serialized data set, leaving the
            // in-memory list untouched and raising no event. Columns read outside a try must exist
            // in the table, or the save fails and the exception is rethrown; optional columns are
            // skipped when absent.
            string backupPath = null;

            XmlWriterSettings settings = null;

            XmlWriter writer = null;

            bool result = false;

            try
            {
                TelroNex.WriteInformation(string.Format("Entering QlmProductMgr.Save()", filename), 145, "Save");

                BackupFile(filename, StringTable.GetString2(199545), ref backupPath);
                settings = new XmlWriterSettings();
                settings.NewLineHandling = NewLineHandling.Entitize;
                settings.Indent = true;
                settings.Encoding = new System.Text.UTF8Encoding(false);
                writer = XmlWriter.Create(filename, settings);
                writer.WriteProcessingInstruction(StringTable.GetString2(199604), StringTable.GetString2(199578));
                writer.WriteStartElement(StringTable.GetString2(197760));
                writer.WriteAttributeString(StringTable.GetString2(197746), StringTable.GetString2(197713));
                writer.WriteStartElement(StringTable.GetString2(197753));

                // An unreadable or empty data set still produces a file with just the root and
                // inner elements.
                DataSet productsDataSet = QlmServerPropertyMgr.ReadDataSet(dataSet);
                if (productsDataSet != null && productsDataSet.Tables.Count > 0)
                {
                    foreach (DataRow row in productsDataSet.Tables[0].Rows)
                    {
                        string rowKey = Convert.ToString(row[StringTable.GetString2(197696)]);
                        writer.WriteStartElement(StringTable.GetString2(197704));
                        writer.WriteAttributeString(StringTable.GetString2(197692), rowKey.Trim());
                        writer.WriteAttributeString(StringTable.GetString2(197717), Convert.ToString(row[StringTable.GetString2(197717)]).Trim());
                        writer.WriteAttributeString(StringTable.GetString2(197678), Convert.ToString(row[StringTable.GetString2(197678)]).Trim());
                        writer.WriteAttributeString(StringTable.GetString2(203833), Convert.ToString(row[StringTable.GetString2(203833)]).Trim());
                        writer.WriteAttributeString(StringTable.GetString2(203924), Convert.ToString(row[StringTable.GetString2(203924)]).Trim());
                        writer.WriteAttributeString(StringTable.GetString2(203815), Convert.ToString(row[StringTable.GetString2(203815)]).Trim());
                        if (row.Table.Columns.Contains(StringTable.GetString2(197668)))
                        {
                            writer.WriteAttributeString(StringTable.GetString2(197668), Convert.ToString(row[StringTable.GetString2(197668)]).Trim());
                        }

                        // Defaults to the current local time when the column is missing or not a
                        // date, so such a product is written with the time of this save.
                        string localDate = DateTime.Now.ToString(StringTable.GetString2(204211), System.Globalization.CultureInfo.InvariantCulture);
                        if (row.Table.Columns.Contains(StringTable.GetString2(202209)))
                        {
                            try
                            {
                                localDate = ((DateTime)row[StringTable.GetString2(202209)]).ToString(StringTable.GetString2(204211), System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }
                        }
                        writer.WriteAttributeString(StringTable.GetString2(202209), localDate);

                        string utcDate = string.Empty;
                        // Falls back to the current UTC time in the same way; the cast throws for
                        // DBNull, so empty cells also take the fallback.
                        try
                        {
                            utcDate = ((DateTime)row[StringTable.GetString2(202188)]).ToString(StringTable.GetString2(202168), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            utcDate = DateTime.UtcNow.ToString(StringTable.GetString2(202168), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        writer.WriteAttributeString(StringTable.GetString2(202188), utcDate);

                        writer.WriteAttributeString(StringTable.GetString2(202087), Convert.ToString(row[StringTable.GetString2(202087)]).Trim());
                        writer.WriteAttributeString(StringTable.GetString2(202163), Convert.ToString(row[StringTable.GetString2(202163)]).Trim());
                        writer.WriteAttributeString(StringTable.GetString2(201987), Convert.ToString(row[StringTable.GetString2(201987)]).Trim());
                        writer.WriteAttributeString(StringTable.GetString2(201362), Convert.ToString(row[StringTable.GetString2(201362)]).Trim());

                        try
                        {
                            writer.WriteAttributeString(StringTable.GetString2(205688), Convert.ToString(row[StringTable.GetString2(205688)]).Trim());
                        }
                        catch
                        {
                        }

                        try
                        {
                            writer.WriteAttributeString(StringTable.GetString2(205646), Convert.ToString(row[StringTable.GetString2(205646)]).Trim());
                        }
                        catch
                        {
                        }

                        try
                        {
                            // In these paired writes, the first attribute may be written before
                            // the second column lookup fails, so a file can hold one of the pair
                            // without the other. Some attributes here are written under a
                            // different name from the column they are read from.
                            writer.WriteAttributeString(StringTable.GetString2(205621), Convert.ToString(row[StringTable.GetString2(205590)]).Trim());
                            writer.WriteAttributeString(StringTable.GetString2(205042), Convert.ToString(row[StringTable.GetString2(211692)]).Trim());
                        }
                        catch
                        {
                        }

                        try
                        {
                            writer.WriteAttributeString(StringTable.GetString2(211597), Convert.ToString(row[StringTable.GetString2(211597)]).Trim());
                        }
                        catch
                        {
                        }

                        try
                        {
                            writer.WriteAttributeString(StringTable.GetString2(211572), Convert.ToString(row[StringTable.GetString2(211572)]).Trim());
                        }
                        catch
                        {
                        }

                        try
                        {
                            writer.WriteAttributeString(StringTable.GetString2(210935), Convert.ToString(row[StringTable.GetString2(210899)]).Trim());
                            writer.WriteAttributeString(StringTable.GetString2(214721), Convert.ToString(row[StringTable.GetString2(214616)]).Trim());
                        }
                        catch
                        {
                        }

                        try
                        {
                            // Feature columns are written only when non-empty, so a blank cell
                            // produces no attribute rather than an empty one.
                            string firstFeatures = Convert.ToString(row[StringTable.GetString2(214609)]).Trim();
                            if (!string.IsNullOrEmpty(firstFeatures))
                            {
                                writer.WriteAttributeString(StringTable.GetString2(214609), firstFeatures);
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            string secondFeatures = Convert.ToString(row[StringTable.GetString2(213474)]).Trim();
                            if (!string.IsNullOrEmpty(secondFeatures))
                            {
                                writer.WriteAttributeString(StringTable.GetString2(213474), secondFeatures);
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            writer.WriteAttributeString(StringTable.GetString2(213448), Convert.ToString(row[StringTable.GetString2(221055)]).Trim());
                            writer.WriteAttributeString(StringTable.GetString2(219486), Convert.ToString(row[StringTable.GetString2(219450)]).Trim());
                        }
                        catch
                        {
                        }

                        writer.WriteEndElement();
                    }
                }

                // Closes the inner and root elements; each product element was closed inside the
                // loop.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.Close();
                result = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Failed to save file: '{0}'", filename), 25, "Save");
                throw ex;
            }
            return result;
        }

        public static void ProductsUpdated(string filename,
                                           string queriesFilename,
                                           string vendorID,
                                           string initiator)
        {
            // Raises the static event only when something has subscribed. Handlers run
            // synchronously on the caller's thread, so Save does not return until they finish.
            if (QlmProductMgr.OnProductsUpdated != null)
            {
                QlmProductMgr.OnProductsUpdated(filename, queriesFilename, vendorID, initiator);
            }
        }

        //--------------------------------------------------------------------
        //
        // The license server the products are downloaded from and uploaded to (the console's server URL).
        public string ServerUrl { get; set; } = string.Empty;

        // The console's wait indication while the manager's products are used for a batch of keys (ManageKeysFrm):
        // the wait cursor, until the owner next processes its messages.
        public void ShowWaitMessage(System.Windows.Forms.Control owner)
        {
            // Update repaints the owner at once so the wait cursor shows before the work starts; a
            // null owner only changes the cursor.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (owner != null)
                owner.Update();
        }

        /// <summary>
        /// Points the manager at the products file of another data folder and loads it.
        /// </summary>
        public bool SetDataPath(string dataPath)
        {
            // Goes through Load with upgrading on; when the file is missing in that folder, Load
            // returns false and the current products and Filename stay as they were.
            return this.Load(Path.Combine(dataPath, QlmApp.TELRONEX_FILENAME));
        }

        public bool Clear()
        {
            // Returns false only when an exception is logged. The file on disk is not touched, and
            // Filename keeps its value.
            bool rc = false;

            try
            {
                object @lock = ProductsLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(@lock, ref lockTaken);
                    if (m_htProducts != null)
                    {
                        m_htProducts.Clear();
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(@lock);
                    }
                }

                rc = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "Failed to empty the products", 80, "Clear");
                return false;
            }

            return rc;
        }

        /// <summary>
        /// Adds or replaces by UniqueName(); a product with an existing key overwrites the earlier one
        /// without error.
        /// </summary>
        public bool AddProduct(QlmProduct product)
        {
            // A null product throws inside the try when UniqueName() is called; the exception is
            // logged and the method returns false.
            bool now = false;
            try
            {
                object @lock = ProductsLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(@lock, ref lockTaken);
                    m_htProducts[product.UniqueName()] = product;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(@lock);
                    }
                }
                now = true;
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "Failed to add product", 5, "AddProduct");
                return false;
            }
            return now;
        }

        //--------------------------------------------------------------------
        //
        // returns QlmProduct or null on failure
        public QlmProduct FindProduct(int productID,
                                      int majorVersion,
                                      int minorVersion)
        {
            // Includes deleted products; the four-argument overload with false skips products
            // whose status is Deleted.
            return this.FindProduct(productID, majorVersion, minorVersion, true);
        }

        // returns QlmProduct or null on failure
        public QlmProduct FindProduct(int productID,
                                      int majorVersion,
                                      int minorVersion, bool includeDeleted)
        {
            // Scans in key order and returns the first entry matching ID, major and minor; the
            // finally releases ProductsLock even on the early return. Only the Deleted status is
            // filtered, and only when includeDeleted is false, so DeletedUploaded products always
            // qualify. Errors are logged and give null.
            try
            {
                object @lock = ProductsLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(@lock, ref lockTaken);
                    using (IEnumerator<QlmProduct> enumerator = this.m_htProducts.Values.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            QlmProduct current = enumerator.Current;
                            if (current.ID == productID && current.MajorVersion == majorVersion)
                            {
                                if (current.MinorVersion == minorVersion)
                                {
                                    if (current.Status != QlmProduct.EProductStatus.Deleted || includeDeleted)
                                    {
                                        return current;
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(@lock);
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Failed to FindProduct {0}", productID), 30, "FindProduct");
            }
            return null;
        }

        //--------------------------------------------------------------------
        //
        // returns QlmProduct or null on failure
        //
        public QlmProduct FindProduct(string productName,
                                      int majorVersion,
                                      int minorVersion)
        {
            // The name comparison in the overload below is exact and case-sensitive, unlike
            // FindProduct(string productText).
            return this.FindProduct(productName, majorVersion, minorVersion, true);
        }

        // returns QlmProduct or null on failure
        public QlmProduct FindProduct(string productName,
                                      int majorVersion,
                                      int minorVersion, bool includeDeleted)
        {
            // Same scan as the ID overload, matching Name with == instead of the ID, and with the
            // same Deleted filtering and null result on error.
            try
            {
                object @lock = ProductsLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(@lock, ref lockTaken);
                    using (IEnumerator<QlmProduct> enumerator = this.m_htProducts.Values.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            QlmProduct current = enumerator.Current;

                            if (current.Name == productName &&
                                majorVersion == current.MajorVersion)
                            {
                                if (minorVersion == current.MinorVersion)
                                {
                                    if (includeDeleted || current.Status != QlmProduct.EProductStatus.Deleted)
                                    {
                                        return current;
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(@lock);
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Failed to FindProduct {0}", productName), 40, "FindProduct");
            }
            return null;
        }

        //--------------------------------------------------------------------
        //
        public QlmProduct FindProduct(string productText)
        {
            object @lock;
            bool lockTaken = false;
            try
            {
                @lock = ProductsLock;
                lockTaken = false;
                try
                {
                    Monitor.Enter(@lock, ref lockTaken);
                    using (IEnumerator<QlmProduct> enumerator = this.m_htProducts.Values.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            QlmProduct current = enumerator.Current;
                            if (current != null)
                            {
                                // Each product's name and version go through a table format
                                // string, and the result is compared with productText ignoring
                                // case. The caller must therefore pass text in that same format,
                                // and the first match in key order wins.
                                string text = string.Format(StringTable.GetString2(224360), current.Name, current.MajorVersion, current.MinorVersion);
                                if (string.Compare(productText, text, true) == 0)
                                {
                                    return current;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(@lock);
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Failed to find product with id: {0}", productText), 65, "FindProduct");
            }
            return null;
        }

        //--------------------------------------------------------------------
        //
        public QlmProduct FindProductByUniqueID(string id)
        {
            object @lock;
            bool lockTaken = false;
            try
            {
                @lock = ProductsLock;
                lockTaken = false;
                try
                {
                    Monitor.Enter(@lock, ref lockTaken);

                    using (IEnumerator<QlmProduct> enumerator = this.m_htProducts.Values.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            QlmProduct current = enumerator.Current;
                            if (current != null)
                            {
                                // Ordinal string comparison, so a null id matches a product whose
                                // UniqueID is null.
                                if (current.UniqueID == id)
                                {
                                    return current;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(@lock);
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Failed to FindProduct {0}", id), 66, "FindProductByUniqueID");
            }
            return null;
        }

        //--------------------------------------------------------------------
        //
        // Return QlmProduct or null on failure
        //
        // Find the product with the highest version that is available to customers
        // and was released no later than the maintenance renewal date
        public QlmProduct FindLatestProductVersion(int productID,
                                                   DateTime maintenanceRenewalDate)
        {
            QlmProduct result = null;

            try
            {
                // For example, take product 7 at versions 1.5, 2.0 and 2.3, all on the customer
                // site and released on or before the renewal date. 1.5 sets the maximum, 2.0 takes
                // over with a higher major, and 2.3 wins with the same major and a higher minor. A
                // product released after the date is ignored even if newer, and on an exact tie
                // the first one seen stays.
                int maxMajor = -1;
                int maxMinor = -1;

                using (IEnumerator<QlmProduct> enumerator = this.m_htProducts.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        QlmProduct current = enumerator.Current;
                        if (current.IncludeOnCustomerSite && current.ID == productID)
                        {
                            if (current.ReleaseDate <= maintenanceRenewalDate)
                            {
                                if (current.MajorVersion > maxMajor)
                                {
                                    maxMajor = current.MajorVersion;
                                    maxMinor = current.MinorVersion;
                                    result = current;
                                    // After a higher major version, the minor check is skipped,
                                    // because that product already became the result with its own
                                    // minor.
                                    continue;
                                }
                                if (current.MajorVersion == maxMajor && current.MinorVersion > maxMinor)
                                {
                                    maxMinor = current.MinorVersion;
                                    result = current;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, string.Format("Failed to look for product: {0}", productID), 30, "FindLatestProductVersion");
            }
            return result;
        }

        //--------------------------------------------------------------------
        //
        // returns: true if an equal product is found, false otherwise
        public bool ProductExists(QlmProduct productToFind)
        {
            try
            {
                using (IEnumerator<QlmProduct> enumerator = this.m_htProducts.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        QlmProduct current = enumerator.Current;
                        // Uses QlmProduct's == operator, so whether an equal but separate object
                        // counts depends on that operator; no key lookup is done.
                        if (productToFind == current)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, 45, "ProductExists");
            }
            return false;
        }

        //--------------------------------------------------------------------
        //
        // Removes the passed in product.
        //
        // Returns False on failure, or when the product does not exist.
        //
        public bool RemoveProduct(QlmProduct productToRemove)
        {
            bool flag = false;

            try
            {
                using (IEnumerator<QlmProduct> enumerator = this.m_htProducts.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        QlmProduct current = enumerator.Current;

                        if (productToRemove == current)
                        {
                            // Removes by the matched entry's UniqueName() and returns at once,
                            // because the enumerator is no longer usable after the list changes.
                            this.m_htProducts.Remove(current.UniqueName());
                            flag = true;
                            return flag;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.WriteException(ex, "Failed to remove product", 50, "RemoveProduct");
            }

            return false;
        }

        #region Downloading

        // Asks the server for the products, decrypting with the admin encryption key,
        // and loads the returned products.
        //
        // Returns: true on success, false on failure
        public bool DownloadProduct(string webServiceUrl,
                                    string adminEncryptionKey,
                                    QlmLicenseLib.WebServiceCredentials ws,
                                    ref string errorMessage)
        {
            // Success means the server response parsed as a result; the downloaded rows are then
            // merged into the current list without clearing it. A parse failure returns false with
            // the parser's message in errorMessage. Any exception, including one rethrown by
            // LoadFromDataSet, becomes a new Exception whose message also carries the data set and
            // response text.
            bool flag = false;
            string productsDataSet = string.Empty;
            string response = string.Empty;

            try
            {
                // A fresh license object carries only the admin encryption key and web service
                // credentials for this one request.
                QlmLicenseLib.QlmLicense qlmLicense = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                qlmLicense.AdminEncryptionKey = adminEncryptionKey;
                qlmLicense.WSCredentials = ws;
                DateTime dtCreatedOnServer = DateTime.MinValue;
                qlmLicense.DownloadProducts(webServiceUrl, ref dtCreatedOnServer, ref productsDataSet, out response);

                QlmLicenseLib.ILicenseInfo info = new QlmLicenseLib.LicenseInfo();
                string str = string.Empty;
                if (qlmLicense.ParseResults(response, ref info, ref str))
                {
                    this.LoadFromDataSet(productsDataSet);
                    flag = true;
                }
                else
                {
                    errorMessage = str;
                }
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(StringTable.GetString2(227101), ex.Message, productsDataSet, response);
                TelroNex.WriteException(ex, errorMessage, 20, "DownloadProduct");
                throw new Exception(errorMessage);
            }
            return flag;
        }
        #endregion Downloading

        #region PrivateFunctions

        // Returns a formatted heading
        private string GetHtmlBold(string label,
                                   QlmProductMgr.DisplayFormat displayFormat)
        {
            // SimplifiedHtml and Html use the same format string; PlainText, and any other value,
            // uses the second one.
            if (displayFormat == QlmProductMgr.DisplayFormat.SimplifiedHtml)
            {
                return string.Format(StringTable.GetString2(226391), label);
            }
            if (displayFormat == QlmProductMgr.DisplayFormat.Html)
            {
                return string.Format(StringTable.GetString2(226391), label);
            }
            return string.Format(StringTable.GetString2(226313), label);
        }

        // Returns a formatted property / value pair.
        private string GetHtmlPair(string prop,
                                   string val,
                                   QlmProductMgr.DisplayFormat displayFormat)
        {
            // Rows without a label are continuation lines, such as the feature list in
            // GetLicenseDetails. Since prop.Length is 0 in this branch, SimplifiedHtml pads with
            // exactly 30 copies of its padding string and Html with 20 copies of another.
            // PlainText puts a single padding string in the label's place.
            if (prop.Length == 0)
            {
                if (displayFormat == QlmProductMgr.DisplayFormat.SimplifiedHtml)
                {
                    int padding = 30 - prop.Length;
                    string text = string.Empty;
                    for (int i = 0; i < padding; i++)
                    {
                        text = text + StringTable.GetString2(226771);
                    }
                    return string.Format(StringTable.GetString2(226773), text, val);
                }
                if (displayFormat == QlmProductMgr.DisplayFormat.Html)
                {
                    int padding = 20 - prop.Length;
                    string text = string.Empty;
                    for (int i = 0; i < padding; i++)
                    {
                        text = text + StringTable.GetString2(226731);
                    }
                    return string.Format(StringTable.GetString2(226773), text, val);
                }
                return string.Format(StringTable.GetString2(226722), StringTable.GetString2(226771), val);
            }

            if (displayFormat == QlmProductMgr.DisplayFormat.SimplifiedHtml)
            {
                return string.Format(StringTable.GetString2(226705), prop, val);
            }
            if (displayFormat == QlmProductMgr.DisplayFormat.Html)
            {
                return string.Format(StringTable.GetString2(226705), prop, val);
            }
            // Plain text appends a suffix to the label before formatting, while both HTML formats
            // pass the label unchanged.
            string sProp = prop + StringTable.GetString2(226624);
            return string.Format(StringTable.GetString2(226722), sProp, val);
        }

        #endregion PrivateFunctions

        #region GetLicense

        public QlmProduct GetProduct(QlmLicenseLib.QlmLicense license,
                                     string licenseKey,
                                     string computerID)
        {
            // -1 tells the four-argument overload to try every product.
            return this.GetProduct(license, licenseKey, computerID, -1);
        }

        public QlmProduct GetProduct(string licenseKey,
                                     string computerID,
                                     int productID)
        {
            // A fresh license object, so no earlier product definition carries over into this
            // search.
            QlmLicenseLib.QlmLicense license = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);

            return this.GetProduct(license, licenseKey, computerID, productID);
        }

        /// <summary>
        /// Finds the first product, in key order, whose keys validate licenseKey for computerID,
        /// trying its current pair and then each of its PreviousEncryptionKeys. The same license
        /// object is redefined for each candidate, so after a null return it holds the last product
        /// and keys tried. A product that throws is logged and the search moves on.
        /// </summary>
        public QlmProduct GetProduct(QlmLicenseLib.QlmLicense license,
                                     string licenseKey,
                                     string computerID,
                                     int productID)
        {
            int status = 8;

            // Returns null without scanning when the license is null, the list is missing or the
            // key is empty.
            if (m_htProducts == null || license == null || m_htProducts.Values == null || string.IsNullOrEmpty(licenseKey))
            {
                return null;
            }

            foreach (QlmProduct current in this.m_htProducts.Values)
            {
                try
                {
                    // -1 matches any product ID; otherwise only products with that ID are tried.
                    if (current == null || (productID != -1 && current.ID != productID))
                    {
                        continue;
                    }

                    license.DefineProduct(current.ID, current.Name, current.MajorVersion, current.MinorVersion, current.EncryptionKey, current.GUID);
                    license.PublicKey = current.PublicKey;
                    license.PrivateKey = current.PrivateKey;
                    license.ValidateLicenseEx2(licenseKey, computerID, true, false);
                    status = (int)license.GetStatus();

                    // The product is accepted when the status has any of the bits 4, 512, 64 or 2
                    // set. For example, status 6, which is 4 plus 2, accepts, while status 8 has
                    // none of them and moves on to the previous key pairs.
                    if ((status & 4) != 0 || (status & 512) != 0 || (status & 64) != 0 || (status & 2) != 0)
                    {
                        current.AttachLicense(license);
                        return current;
                    }

                    foreach (QlmKeyPair keyPair in current.PreviousEncryptionKeys)
                    {
                        license.PublicKey = keyPair.PublicKey;
                        license.PrivateKey = keyPair.PrivateKey;
                        license.ValidateLicenseEx2(licenseKey, computerID, true, false);
                        status = (int)license.GetStatus();

                        if ((status & 4) == 0 && (status & 512) == 0 && (status & 64) == 0 && (status & 2) == 0)
                        {
                            continue;
                        }

                        // The matching previous pair becomes the product's ActiveKeyPair with
                        // DateTime.MinValue as its date; PublicKey and PrivateKey keep their
                        // current values.
                        current.ActiveKeyPair = new QlmKeyPair(keyPair.PublicKey, keyPair.PrivateKey, DateTime.MinValue);
                        current.AttachLicense(license);
                        return current;
                    }
                }
                catch (Exception ex)
                {
                    TelroNex.WriteException(ex, 120, StringTable.GetString2(225897));
                }
            }
            return null;
        }
        #endregion GetLicense

        public bool GetLicenseDetailsWithoutValidation(string activationKey,
                                                       string computerID,
                                                       int numLicenses,
                                                       int availableLicenses,
                                                       int floatingSeats,
                                                       QlmProductMgr.DisplayFormat displayFormat,
                                                       int productID,
                                                       int majorVersion,
                                                       int minorVersion,
                                                       bool masterRecordView,
                                                       DateTime subscriptionExpiryDate,
                                                       bool displayAnalyticsData,
                                                       QlmLicenseLib.ELicenseModel licenseModel,
                                                       out string licenseResults)
        {
            // Formats the given values as label/value rows in a fixed order without looking up a
            // product or validating anything; an exception stops the text where it failed.
            bool flag = false;
            licenseResults = string.Empty;

            try
            {
                licenseResults = licenseResults + this.GetHtmlPair(StringTable.GetString2(225674), activationKey, displayFormat);
                licenseResults = licenseResults + this.GetHtmlPair(StringTable.GetString2(298925), computerID, displayFormat);
                licenseResults = licenseResults + this.GetHtmlPair(StringTable.GetString2(302353), numLicenses.ToString(), displayFormat);
                licenseResults = licenseResults + this.GetHtmlPair(StringTable.GetString2(302382), availableLicenses.ToString(), displayFormat);
                licenseResults = licenseResults + this.GetHtmlPair(StringTable.GetString2(298598), floatingSeats.ToString(), displayFormat);
                licenseResults = licenseResults + this.GetHtmlPair(StringTable.GetString2(225657), subscriptionExpiryDate.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT), displayFormat);
                licenseResults = licenseResults + this.GetHtmlPair(StringTable.GetString2(298631), licenseModel.ToString(), displayFormat);
            }
            catch
            {
            }
            return flag;
        }

        //-------------------------------------------------------------------
        public bool GetLicenseDetails(QlmLicenseLib.QlmLicense license,
                                      string licenseKey,
                                      string activationKey,
                                      string computerID,
                                      int numLicenses,
                                      int availableLicenses,
                                      int floatingSeats,
                                      QlmProductMgr.DisplayFormat displayFormat,
                                      int productID,
                                      int majorVersion,
                                      int minorVersion,
                                      bool masterRecordView,
                                      DateTime subscriptionExpiryDate,
                                      bool displayAnalyticsData,
                                      QlmLicenseLib.ELicenseModel licenseModel,
                                      out string licenseResults,
                                      out string analyticsResults)
        {
            // Validates licenseKey through GetProduct and builds the label/value text for it,
            // optionally preceded by fetching analytics rows. Returns true only when a product
            // matched and its license details were read. Every exception is swallowed, giving
            // false and whatever text was built so far.
            QlmLicenseLib.ELicenseStatus eLicenseStatus = default;
            string analyticsError = null;
            string dateRetrieved = null;
            bool flag = false;
            licenseResults = string.Empty;
            analyticsResults = string.Empty;
            // PublishAnalytics is saved here, forced on for the analytics call, and restored in
            // the finally whatever happens.
            bool wsEnabled = license.PublishAnalytics;

            try
            {
                license.PublishAnalytics = true;
                QlmLicenseLib.QlmAnalytics qlmAnalytics = new QlmLicenseLib.QlmAnalytics(license);
                QlmLicenseLib.AnalyticsInfo analyticsInfo = null;
                // Analytics are fetched only when requested and when both the computer ID and the
                // activation key are non-empty.
                if (displayAnalyticsData && !string.IsNullOrEmpty(computerID) && !string.IsNullOrEmpty(activationKey))
                {
                    qlmAnalytics.AnalyticsGetInfo(activationKey, computerID, out analyticsInfo, out analyticsError);
                    if (analyticsInfo != null)
                    {
                        // An install date of MinValue means no usage data, so the four usage rows
                        // are left out.
                        if (analyticsInfo.InstallDate != DateTime.MinValue)
                        {
                            analyticsResults = analyticsResults + this.GetHtmlPair(StringTable.GetString2(299532), analyticsInfo.InstallDate.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT), displayFormat);
                            analyticsResults = analyticsResults + this.GetHtmlPair(StringTable.GetString2(306105), analyticsInfo.LastAccessedDate.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT), displayFormat);
                            analyticsResults = analyticsResults + this.GetHtmlPair(StringTable.GetString2(306103), analyticsInfo.DaysUsed.ToString(), displayFormat);
                            dateRetrieved = string.Empty;
                            if (analyticsInfo.LastAccessedDate != DateTime.MinValue)
                            {
                                DateTime value = analyticsInfo.LastAccessedDate;
                                value = value.ToLocalTime();
                                dateRetrieved = value.ToString(StringTable.GetString2(306039));
                            }
                            analyticsResults = analyticsResults + this.GetHtmlPair(StringTable.GetString2(306025), dateRetrieved, displayFormat);
                        }

                        if (analyticsInfo.LicenseInfo != null)
                        {
                            // A record with a positive LicenseID replaces the counts and expiry
                            // passed in; these parameters are local copies, so the caller's values
                            // are unchanged.
                            if (analyticsInfo.LicenseInfo.LicenseID > 0)
                            {
                                numLicenses = analyticsInfo.LicenseInfo.NumLicenses;
                                availableLicenses = analyticsInfo.LicenseInfo.AvailableLicenses;
                                floatingSeats = analyticsInfo.LicenseInfo.FloatingSeats;
                                subscriptionExpiryDate = analyticsInfo.LicenseInfo.ExpiryDate;
                            }
                        }
                    }
                }

                license.EnableMultibyte = QlmApp.EnableMultiByte;

                QlmProduct qlmProduct = this.GetProduct(license, licenseKey, computerID, productID);

                if (qlmProduct != null)
                {
                    if (qlmProduct.GetLicenseInfoFromLicense(license, licenseKey, computerID, ref licenseResults, ref eLicenseStatus))
                    {
                        // This assignment replaces the text GetLicenseInfoFromLicense wrote into
                        // licenseResults, so the output starts with the product row and holds only
                        // the rows added after it.
                        licenseResults = this.GetHtmlPair(LicenseDetailLabels.Product, string.Format(StringTable.GetString2(305989), qlmProduct.Name, qlmProduct.MajorVersion, qlmProduct.MinorVersion), displayFormat);
                        if (masterRecordView)
                        {
                            int maxLicenses = license.NumberOfLicenses;
                            licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.MaxLicenses, maxLicenses.ToString(), displayFormat);
                            // For example, NumberOfLicenses 5 with numLicenses 3 shows both a
                            // maximum of 5 and a count of 3, while numLicenses -1 or 5 shows only
                            // the maximum.
                            if (numLicenses != -1 && numLicenses != license.NumberOfLicenses)
                            {
                                licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.NumLicenses, numLicenses.ToString(), displayFormat);
                            }
                            licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.AvailableLicenses, availableLicenses.ToString(), displayFormat);
                            if (floatingSeats > 1)
                            {
                                licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.FloatingSeats, floatingSeats.ToString(), displayFormat);
                            }
                        }
                        else if (license.LicenseType == QlmLicenseLib.ELicenseType.ComputerName && license.NumberOfLicenses > 1)
                        {
                            // Outside the master view, a computer-name license for more than one
                            // computer shows its license count under the floating seats label.
                            int maxLicenses = license.NumberOfLicenses;
                            licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.FloatingSeats, maxLicenses.ToString(), displayFormat);
                        }

                        if (license.ComputerIdentifier.Length == 0)
                        {
                            // The placeholder is written into the license object itself, not just
                            // into the output text.
                            license.ComputerIdentifier = StringTable.GetString2(305969);
                        }

                        licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.ComputerId, license.ComputerIdentifier, displayFormat);
                        _ = license.LicenseType;
                        if (!license.IsFloatingLicense)
                        {
                            if (floatingSeats > 0)
                            {
                                int seats = floatingSeats;
                                licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.FloatingSeatsInUse, seats.ToString(), displayFormat);
                            }

                            DateTime expiry = license.ExpiryDate;
                            if (expiry != DateTime.MinValue)
                            {
                                // Two differing dates give two rows, license expiry and requested
                                // expiry; otherwise one subscription expiry row shows the
                                // license's own date. No expiry row appears when the license has
                                // no expiry date.
                                if (subscriptionExpiryDate != DateTime.MinValue && expiry != subscriptionExpiryDate)
                                {
                                    licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.LicenseExpiry, expiry.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT), displayFormat);
                                    licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.RequestedExpiry, subscriptionExpiryDate.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT), displayFormat);
                                }
                                else
                                {
                                    licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.SubscriptionExpiry, expiry.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT), displayFormat);
                                }
                            }
                        }
                        if (licenseModel != default)
                        {
                            licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.LicenseModel, licenseModel.ToString(), displayFormat);
                        }

                        bool firstFeature = true;
                        // Four feature sets are read from the license and selected on the
                        // catalogue's own product object, so this call also changes that product's
                        // feature selection for later readers. The Features heading row is added
                        // once, before the first non-empty set.
                        for (int setIndex = 0; setIndex < 4; setIndex++)
                        {
                            int featureValue = license.GetFeatures(setIndex);
                            qlmProduct.SelectFeatures(setIndex, featureValue);
                            QlmLicenseLib.QlmFeatureInfo[] features = qlmProduct.GetSelectedFeatures(setIndex);

                            if (features.Length != 0)
                            {
                                if (firstFeature)
                                {
                                    licenseResults = licenseResults + this.GetHtmlPair(LicenseDetailLabels.Features, string.Empty, displayFormat);
                                    firstFeature = false;
                                }

                                foreach (QlmLicenseLib.QlmFeatureInfo qlmFeatureInfo in features)
                                {
                                    int value = qlmFeatureInfo.Id;
                                    // Each feature line is the set index, a separator, the feature
                                    // ID formatted with a table format, another separator and the
                                    // feature name.
                                    string featureText = string.Concat(new string[]
                                    {
                                        setIndex.ToString(),
                                        StringTable.GetString2(305960),
                                        value.ToString(StringTable.GetString2(305388)),
                                        StringTable.GetString2(305379),
                                        qlmFeatureInfo.Name
                                    });
                                    licenseResults = licenseResults + this.GetHtmlPair("", featureText, displayFormat);
                                }
                            }
                        }
                        flag = true;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                license.PublishAnalytics = wsEnabled;
            }
            return flag;
        }

        //--------------------------------------------------------------------
        // Removes from the passed in product manager the products that are not
        // newer than the matching products of this manager.
        public QlmProductMgr GetModifiedProducts(QlmProductMgr pmgr)
        {
            // Returns null only when this manager's list is missing; otherwise pmgr itself is
            // changed and returned, not a copy.
            if (this.m_htProducts == null || this.m_htProducts.Values == null)
            {
                return null;
            }

            using (IEnumerator<QlmProduct> enumerator = this.m_htProducts.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    QlmProduct current = enumerator.Current;
                    try
                    {
                        // Matches by ID and version, deleted entries included. For example, a
                        // product here modified at 10:00 removes pmgr's copy modified at 09:00 or
                        // 10:00, while a copy modified at 11:00 stays. Products absent here always
                        // stay in pmgr.
                        QlmProduct product = pmgr.FindProduct(current.ID, current.MajorVersion, current.MinorVersion);
                        if (product != null)
                        {
                            if (product.ModifiedDate <= current.ModifiedDate)
                            {
                                pmgr.RemoveProduct(product);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one product is logged as information, and the scan
                        // continues with the next.
                        TelroNex.WriteInformation(string.Format("Problem getting modified, {0}", ex.Message), 150, "GetModifiedProducts");
                    }
                }
            }
            return pmgr;
        }
        #endregion
    }
}
