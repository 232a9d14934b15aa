/*
 * Holds the licensing settings that a QlmBaseControl shows in the designer and saves to XML, and
 * builds the QlmLicense object from them. Most settings that define the product (ID, name,
 * versions, keys, license type, computer ID) set LicenseDirty when their value changes.
 * InitializeLicense creates a fresh QlmLicense only while that flag is set or no license exists
 * yet. Several storage and transport options are instead copied straight onto an existing license
 * as soon as they are set. Secret values live in SecureString fields and appear in the designer as
 * plain strings; they reach XML only through the hidden E-prefixed properties, which pass them
 * through QlmLicenseLib.DPAPI. License status is read through the owning control, which may hold a
 * cached value, and QlmIsLicenseValid reduces that status to a yes/no answer.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using System.Security;
using System.Windows.Forms;
using QlmLicenseLib;


namespace QlmControls
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show this object as an expandable node under
    /// the owning control, so each Qlm property can be edited in place.
    /// </summary>
    [XmlType("QlmBaseControlProperties", Namespace = "http://bratelor.co/schema/2"), XmlRoot("QlmBaseControlProperties", Namespace = "http://bratelor.co/schema/2", IsNullable = false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class QlmBaseControlProperties
    {
        /// <summary>
        /// Defaults to 1 until a designer value or a serialized EQlmProductID replaces it; the
        /// value is passed to DefineProduct when the license is rebuilt.
        /// </summary>
        protected int productID = 1;
        protected int majorVersion = 1, minorVersion = 0;
        protected string productName = "";
        /// <summary>
        /// Read and written as plain text through QlmEncryptionKey, and serialized in protected
        /// form through EQlmEncryptionKey. Its plain value is handed to DefineProduct as the fifth
        /// argument.
        /// </summary>
        protected internal SecureString encryptionKey = new SecureString();
        /// <summary>
        /// Backs QlmGUID and EQlmGUID; its plain value becomes the last argument of DefineProduct.
        /// </summary>
        protected internal SecureString persistenceKey = new SecureString();
        [XmlIgnore]
        public QlmLicenseLib.QlmLicense license;
        /// <summary>
        /// No initializer, so it starts at the enum's zero value. ResolveComputerId branches on it.
        /// </summary>
        protected QlmBaseControl.LicenseType licenseType;
        protected string webServiceUrl = "";
        /// <summary>
        /// Used by ResolveComputerId only when the license type is UserDefined.
        /// </summary>
        internal string ComputerId = string.Empty;
        protected string qlmVersion = "3.0.0000";		// 3.x by default
        protected string storeKeysCommonDataFolder = string.Empty;
        protected string storeKeysCommonDataFilename = string.Empty;
        protected string publicKey = "";
        protected bool validateCertificate = true;
        protected bool formatLicenseKey = true;
        protected int formatLicenseKeyGroupSize = 5;
        protected int formatLicenseKeyMaxGroupSize = 9;
        protected QlmLicenseLib.EStoreKeysTo storeKeysTo = QlmLicenseLib.EStoreKeysTo.ERegistry;
        protected QlmLicenseLib.EStoreKeysOptions storeKeysOption = QlmLicenseLib.EStoreKeysOptions.EStoreKeysPerUserAndMachine;
        protected bool evaluationPerUser = true;
        protected bool favorMachineLevelLicenseKey = false;
        /// <summary>
        /// Read and written through QlmCommunicationEncryptionKey and
        /// EQlmCommunicationEncryptionKey; copied onto the license in InitializeLicense and
        /// directly by both setters.
        /// </summary>
        protected internal SecureString communicationEncryptionKey = new SecureString();
        /// <summary>
        /// Starts true so that the first InitializeLicense call always builds a license. It is
        /// cleared only after a rebuild finishes without an exception.
        /// </summary>
        internal bool LicenseDirty = true;
        protected int communicationProtocolType = 0;
        protected string evaluationLicenseKey = string.Empty;
        protected string overrideKeyStoreRegistry = string.Empty;
        protected bool enableMultiByte = true;
        protected bool enableSoapExtension = true;

        /// <summary>
        /// Supplies the cached status for QlmLicenseStatus. It is null when the parameterless
        /// constructor was used, and in that case the status always reads as EKeyInvalid.
        /// </summary>
        internal QlmBaseControl OwnerControl;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Objects created this way keep
        /// the field initializer values and have no owner.
        /// </summary>
        public QlmBaseControlProperties()
        {
        }

        /// <summary>
        /// Resets the fields to the same values as their initializers and then links the owning
        /// control. minorVersion, licenseType, favorMachineLevelLicenseKey and
        /// communicationProtocolType keep their initializer values.
        /// </summary>
        public QlmBaseControlProperties(QlmBaseControl baseControl)
        {
            this.productID = 1;
            this.majorVersion = 1;
            this.productName = "";
            this.encryptionKey = new SecureString();
            this.persistenceKey = new SecureString();
            this.webServiceUrl = "";
            this.ComputerId = string.Empty;
            this.qlmVersion = "3.0.0000";		// 3.x by default
            this.storeKeysCommonDataFolder = string.Empty;
            this.storeKeysCommonDataFilename = string.Empty;
            this.publicKey = "";
            this.validateCertificate = true;
            this.formatLicenseKey = true;
            this.formatLicenseKeyGroupSize = 5;
            this.formatLicenseKeyMaxGroupSize = 9;
            this.storeKeysTo = QlmLicenseLib.EStoreKeysTo.ERegistry;
            this.storeKeysOption = QlmLicenseLib.EStoreKeysOptions.EStoreKeysPerUserAndMachine;
            this.evaluationPerUser = true;
            this.communicationEncryptionKey = new SecureString();
            this.LicenseDirty = true;
            this.evaluationLicenseKey = string.Empty;
            this.overrideKeyStoreRegistry = string.Empty;
            this.enableMultiByte = true;
            this.enableSoapExtension = true;

            this.OwnerControl = baseControl;
        }

        [Category("Quick License Manager")]
        [Description("URL to the QLM License Server.")]
        public string QlmWebServiceUrl
        {
            get { return this.webServiceUrl; }
            set { this.webServiceUrl = value; }
        }

        /// <summary>
        /// Stored locally and, if a license already exists, copied onto it at once without marking
        /// it dirty; InitializeLicense copies it again on each rebuild.
        /// </summary>
        [Category("Quick License Manager")]
        [Description("Name of the file in the CommonData folder where license keys will be stored.")]
        public string QlmStoreKeysCommonDataFilename
        {
            get
            {
                return storeKeysCommonDataFilename;
            }
            set
            {
                storeKeysCommonDataFilename = value;
                if (license != null)
                    license.StoreKeysCommonDataFilename = value;
            }
        }

        [Category("Quick License Manager")]
        [Description("Name of the file in the CommonData folder where license keys will be stored.")]
        public string QlmStoreKeysCommonDataFolder
        {
            get { return this.storeKeysCommonDataFolder; }
            set
            {
                this.storeKeysCommonDataFolder = value;
                if (license != null)
                    license.StoreKeysCommonDataFolder = value;
            }
        }

        /// <summary>
        /// Hidden from the designer but serialized in place of the XmlIgnore plain key. The getter
        /// converts the SecureString to plain text and passes it to DPAPI.ProtectData, using the
        /// type's full name as the second argument.
        /// </summary>
        [Browsable(false)]
        public string EQlmCommunicationEncryptionKey
        {
            get
            {
                string key = QlmLicenseLib.DPAPI.ProtectData(new System.Net.NetworkCredential(string.Empty, this.communicationEncryptionKey).Password, typeof(QlmBaseControlProperties).FullName);
                return key;
            }
            set
            {
                // Every value is passed to UnProtectData, with the same second argument the getter
                // uses, and the result replaces the stored key and the key on an existing license.
                // There is no empty-string check here, unlike EQlmEncryptionKey and EQlmGUID.
                string key = QlmLicenseLib.DPAPI.UnProtectData(value, typeof(QlmBaseControlProperties).FullName);
                this.communicationEncryptionKey = new System.Net.NetworkCredential(string.Empty, key).SecurePassword;

                if (license != null)
                    license.CommunicationEncryptionKey = key;
            }
        }

        [Category("Quick License Manager")]
        [Description("Key used to encrypt communication with the QLM License Server. The communication encryption key can be found in the Manage Keys tab in the Sites options.")]
        [XmlIgnore]
        public string QlmCommunicationEncryptionKey
        {
            get
            {
                // NetworkCredential's Password property turns the SecureString back into a plain
                // string for the designer.
                return new System.Net.NetworkCredential(string.Empty, this.communicationEncryptionKey).Password;
            }
            set
            {
                // The license is updated directly rather than marked dirty, so a changed key takes
                // effect without rebuilding the product definition.
                this.communicationEncryptionKey = new System.Net.NetworkCredential(string.Empty, value).SecurePassword;
                if (license != null)
                    license.CommunicationEncryptionKey = value;
            }
        }

        [Category("Quick License Manager")]
        [Description("Validate the certificate of the QLM DLL.")]
        public bool QlmValidateCertificate
        {
            get { return this.validateCertificate; }
            set
            {
                // Marks the license dirty only on a real change; InitializeLicense does not copy
                // this value onto the license.
                if (this.validateCertificate != value)
                {
                    this.validateCertificate = value;
                    this.LicenseDirty = true;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Formats the license key by adding dash separators")]
        [XmlAttribute]
        public bool QlmFormatLicenseKey
        {
            get { return this.formatLicenseKey; }
            set
            {
                // Stored only: neither this nor the two group-size properties below touch the
                // license or LicenseDirty.
                if (this.formatLicenseKey != value)
                {
                    this.formatLicenseKey = value;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Size of group of characters in a formattted license. The QlmFormatLicenseKey property must be true.")]
        [XmlAttribute]
        public int QlmFormatLicenseKeyGroupSize
        {
            get { return this.formatLicenseKeyGroupSize; }
            set
            {
                if (this.formatLicenseKeyGroupSize != value)
                {
                    this.formatLicenseKeyGroupSize = value;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Max size of group of characters in a formattted license. The QlmFormatLicenseKey property must be true.")]
        [XmlAttribute]
        public int QlmFormatLicenseKeyMaxGroupSize
        {
            get { return this.formatLicenseKeyMaxGroupSize; }
            set
            {
                if (this.formatLicenseKeyMaxGroupSize != value)
                {
                    this.formatLicenseKeyMaxGroupSize = value;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Name of the product.")]
        [XmlAttribute]
        public string QlmProductName
        {
            get { return this.productName; }
            set
            {
                if (this.productName != value)
                {
                    this.productName = value;
                    this.LicenseDirty = true;
                }
            }
        }

        /// <summary>
        /// Serialized form of the product ID. The integer is turned into text and passed through
        /// DPAPI.ProtectData, because QlmProductID itself is excluded from XML.
        /// </summary>
        [Browsable(false)]
        public string EQlmProductID
        {
            get
            {
                string id = QlmLicenseLib.DPAPI.ProtectData(productID.ToString(), typeof(QlmBaseControlProperties).FullName);

                return id;
            }
            set
            {
                // An empty or null value leaves the current ID unchanged. A non-empty value must
                // unprotect to text that int.Parse accepts, or the setter throws. Setting the
                // field directly also skips LicenseDirty.
                if (string.IsNullOrEmpty(value) == false)
                {
                    string id = QlmLicenseLib.DPAPI.UnProtectData(value, typeof(QlmBaseControlProperties).FullName);

                    this.productID = int.Parse(id);
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("ID associated with the product. The product ID can be found in the Define Products page in the QLM Console.")]
        [XmlIgnore]
        public int QlmProductID
        {
            get { return this.productID; }
            set
            {
                // A product ID change marks the license dirty so that the next InitializeLicense
                // calls DefineProduct again.
                if (this.productID != value)
                {
                    this.productID = value;
                    this.LicenseDirty = true;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Major version of the product. The major version can be found in the Define Products page in the QLM Console.")]
        public int QlmMajorVersion
        {
            get { return this.majorVersion; }
            set
            {
                if (this.majorVersion != value)
                {
                    this.majorVersion = value;
                    this.LicenseDirty = true;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Minor version of the product. The minor version can be found in the Define Products page in the QLM Console.")]
        public int QlmMinorVersion
        {
            get { return this.minorVersion; }
            set
            {
                if (this.minorVersion != value)
                {
                    this.minorVersion = value;
                    this.LicenseDirty = true;
                }
            }
        }


        /// <summary>
        /// Serialized, protected form of encryptionKey. Its setter ignores empty input and writes
        /// the field directly, so LicenseDirty is not raised on load.
        /// </summary>
        [Browsable(false)]
        public string EQlmEncryptionKey
        {
            get
            {
                string key = QlmLicenseLib.DPAPI.ProtectData(new System.Net.NetworkCredential(string.Empty, this.encryptionKey).Password, typeof(QlmBaseControlProperties).FullName);
                return key;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    string key = QlmLicenseLib.DPAPI.UnProtectData(value, typeof(QlmBaseControlProperties).FullName);

                    this.encryptionKey = new System.Net.NetworkCredential(string.Empty, key).SecurePassword;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Encryption key associated with the product. Not required for QLM version 5 or higher.")]
        [XmlIgnore]
        public string QlmEncryptionKey
        {
            get { return new System.Net.NetworkCredential(string.Empty, this.encryptionKey).Password; }
            set
            {
                // Compares plain-text forms, so assigning the same key again neither replaces the
                // SecureString nor forces a rebuild.
                if (new System.Net.NetworkCredential(string.Empty, this.encryptionKey).Password != value)
                {
                    this.encryptionKey = new System.Net.NetworkCredential(string.Empty, value).SecurePassword;
                    this.LicenseDirty = true;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Version of QLM Engine used to create license keys.")]
        public string QlmVersion
        {
            get { return this.qlmVersion; }
            set
            {
                // Pushed onto an existing license at once, without setting LicenseDirty.
                if (qlmVersion != value)
                {
                    this.qlmVersion = value;
                    if (license != null)
                        license.Version = value;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Public Key. The public key can be found in the Keys tab on the Define Products page in the QLM Console.")]
        public string QlmPublicKey
        {
            get { return this.publicKey; }
            set
            {
                // LicenseDirty is raised only when a license already exists. When none exists, the
                // key is simply stored, and InitializeLicense copies it on the first build anyway.
                if (this.publicKey != value)
                {
                    this.publicKey = value;
                    if (license != null)
                    {
                        license.PublicKey = value;
                        this.LicenseDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Serialized, protected form of the GUID kept in persistenceKey. It is handled the same
        /// way as EQlmEncryptionKey, including the skip on empty input.
        /// </summary>
        [Browsable(false)]
        public string EQlmGUID
        {
            get
            {
                string key = QlmLicenseLib.DPAPI.ProtectData(new System.Net.NetworkCredential(string.Empty, this.persistenceKey).Password, typeof(QlmBaseControlProperties).FullName);
                return key;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    string key = QlmLicenseLib.DPAPI.UnProtectData(value, typeof(QlmBaseControlProperties).FullName);

                    this.persistenceKey = new System.Net.NetworkCredential(string.Empty, key).SecurePassword;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("GUID associated with the product. The GUID can be found in the Define Products page in the QLM Console.")]
        [XmlIgnore]
        public string QlmGUID
        {
            get { return new System.Net.NetworkCredential(string.Empty, this.persistenceKey).Password; }
            set
            {
                // Compares against the current plain text before replacing persistenceKey, so only
                // a real change raises LicenseDirty.
                if (new System.Net.NetworkCredential(string.Empty, this.persistenceKey).Password != value)
                {
                    this.persistenceKey = new System.Net.NetworkCredential(string.Empty, value).SecurePassword;
                    this.LicenseDirty = true;
                }
            }
        }

        /// <summary>
        /// Hidden from the designer. The value matters only for UserDefined license types, where
        /// ResolveComputerId returns it unchanged.
        /// </summary>
        [Browsable(false)]
        public virtual string QlmComputerID
        {
            get { return this.ComputerId; }
            set
            {
                if (this.ComputerId != value)
                {
                    this.ComputerId = value;
                    this.LicenseDirty = true;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Type of license key.")]
        public QlmBaseControl.LicenseType QlmLicenseType
        {
            get { return this.licenseType; }
            set
            {
                // A license type change marks the license dirty and also changes what
                // ResolveComputerId returns.
                if (this.licenseType != value)
                {
                    this.licenseType = value;
                    this.LicenseDirty = true;
                }
            }
        }

        [Category("Quick License Manager")]
        [Description("Location where to store the license keys. Keys can be stored in a file on the end user system or in the registry.")]
        public QlmLicenseLib.EStoreKeysTo QlmStoreKeysLocation
        {
            // Setters of this kind update only the live license when one exists; they never raise
            // LicenseDirty.
            get { return this.storeKeysTo; }
            set
            {
                this.storeKeysTo = value;
                if (license != null)
                    license.StoreKeysLocation = value;
            }
        }

        [Category("Quick License Manager")]
        [Description("Change the default registry key where QLM stores license key information. This is strictly for permanent licenses and does not affect trial licenses.")]
        public string QlmOverrideKeyStoreRegistry
        {
            get { return this.overrideKeyStoreRegistry; }
            set
            {
                this.overrideKeyStoreRegistry = value;
                if (license != null)
                    license.OverrideKeyStoreRegistry = value;
            }
        }

        [Category("Quick License Manager")]
        [Description("Option to specify whether the keys will be stored per user, per machine or both.")]
        public QlmLicenseLib.EStoreKeysOptions QlmStoreKeysOptions
        {
            get { return this.storeKeysOption; }
            set
            {
                this.storeKeysOption = value;
                if (license != null)
                    license.StoreKeysOptions = value;
            }
        }

        [Category("Quick License Manager")]
        [Description("Option to specify whether evaluation information will be stored per user or per machine.")]
        public bool QlmEvaluationPerUser
        {
            get { return this.evaluationPerUser; }
            set
            {
                this.evaluationPerUser = value;
                if (license != null)
                    license.EvaluationPerUser = value;
            }
        }

        [Category("Quick License Manager")]
        [Description("If a license key is stored both at the user level and the machine level, set this property to true to favor the key stored at the machine level.")]
        public bool QlmFavorMachineLevelLicenseKey
        {
            get { return this.favorMachineLevelLicenseKey; }
            set
            {
                this.favorMachineLevelLicenseKey = value;
                if (license != null)
                    license.FavorMachineLevelLicenseKey = value;
            }
        }

        /// <summary>
        /// Plain stored value; nothing in this class copies it onto the license.
        /// </summary>
        [Category("Quick License Manager")]
        [Description("Specifies the license key to use when the evaluation option is selected")]
        public string QlmEvaluationLicenseKey
        {
            get { return this.evaluationLicenseKey; }
            set { this.evaluationLicenseKey = value; }
        }

        [Category("Quick License Manager")]
        [Description("Option to support computer IDs with multibyte strings")]
        public bool QlmEnableMultiByte
        {
            get { return this.enableMultiByte; }
            set
            {
                this.enableMultiByte = value;
                if (license != null)
                    license.EnableMultibyte = value;
            }
        }

        [Category("Quick License Manager")]
        [Description("Option to enable the QLM SOAP Extension.")]
        public bool QlmEnableSoapExtension
        {
            get { return this.enableSoapExtension; }
            set
            {
                this.enableSoapExtension = value;
                if (license != null)
                    license.EnableSoapExtension = value;
            }
        }

        [Category("Quick License Manager")]
        [Description("Defines the communication protocol type to use when connecting to the license server.")]
        [DefaultValue(0)]
        public int QlmCommunicationProtocolType
        {
            get { return this.communicationProtocolType; }
            set
            {
                // Changing the protocol both updates the live license and marks it dirty, so the
                // next InitializeLicense rebuilds it with the new value.
                if (this.communicationProtocolType != value)
                {
                    this.communicationProtocolType = value;
                    if (license != null)
                        license.CommunicationProtocolType = value;
                    this.LicenseDirty = true;
                }
            }
        }

        /// <summary>
        /// Chooses the identity that keys are bound to. ComputerDefined returns
        /// Environment.MachineName, UserDefined returns the ComputerId field as it stands, even if
        /// empty, and every other type returns String.Empty.
        /// </summary>
        internal string ResolveComputerId()
        {
            string computerGUID = String.Empty;

            switch (licenseType)
            {
                case QlmBaseControl.LicenseType.ComputerDefined:
                    {
                        computerGUID = Environment.MachineName;
                        break;
                    }
                case QlmBaseControl.LicenseType.UserDefined:
                    {
                        computerGUID = this.ComputerId;
                        break;
                    }
                default:
                    break;
            }

            return computerGUID;
        }

        /// <summary>
        /// Rebuilds the license only when LicenseDirty is set or no license exists, so repeated
        /// calls are cheap while nothing has changed. Every setting held here is copied onto a new
        /// QlmLicense, and DefineProduct receives the plain-text encryption key and GUID.
        /// </summary>
        public virtual void InitializeLicense()
        {
            try
            {
                if (LicenseDirty || license == null)
                {
                    // The new instance is assigned before it is configured. If a later step
                    // throws, license holds a partly configured object and LicenseDirty stays
                    // true, so the next call builds another one.
                    this.license = new QlmLicenseLib.QlmLicense();

                    license.EvaluationPerUser = this.QlmEvaluationPerUser;
                    license.StoreKeysOptions = this.QlmStoreKeysOptions;
                    license.Version = this.QlmVersion;
                    license.CommunicationProtocolType = this.QlmCommunicationProtocolType;
                    license.CommunicationEncryptionKey = new System.Net.NetworkCredential(string.Empty, this.communicationEncryptionKey).Password;
                    license.DefineProduct(this.productID, this.productName, this.majorVersion, this.minorVersion, new System.Net.NetworkCredential(string.Empty, this.encryptionKey).Password, new System.Net.NetworkCredential(string.Empty, this.persistenceKey).Password);
                    license.PublicKey = this.QlmPublicKey;
                    license.StoreKeysLocation = this.QlmStoreKeysLocation;
                    license.EnableMultibyte = this.QlmEnableMultiByte;
                    license.EnableSoapExtension = this.QlmEnableSoapExtension;
                    license.OverrideKeyStoreRegistry = this.QlmOverrideKeyStoreRegistry;
                    license.StoreKeysCommonDataFolder = this.storeKeysCommonDataFolder;
                    license.StoreKeysCommonDataFilename = this.storeKeysCommonDataFilename;
                    // The engine library is always set to DotNet and cannot be changed through any
                    // property in this class.
                    license.LicenseEngineLibrary = QlmLicenseLib.ELicenseEngineLibrary.DotNet;

                    license.FavorMachineLevelLicenseKey = this.QlmFavorMachineLevelLicenseKey;

                    LicenseDirty = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "License Status and Trial Analytics", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Hidden from the designer and computed on each read, never taken from a field of this
        /// class.
        /// </summary>
        [Browsable(false)]
        public QlmLicenseLib.ELicenseStatus QlmLicenseStatus
        {
            get
            {
                // Returns EKeyInvalid when either the license or the owner is missing. If the
                // owner's licenseStatus is -1, the status comes from license.GetStatus();
                // otherwise the stored integer is cast back to ELicenseStatus and returned without
                // consulting the license.
                return this.license != null && this.OwnerControl != null ? this.OwnerControl.licenseStatus == -1 ? this.license.GetStatus() : (ELicenseStatus)this.OwnerControl.licenseStatus : ELicenseStatus.EKeyInvalid;
            }
            set
            {
                // Stores the status in the owning control, where later reads of the getter return
                // it instead of calling GetStatus. Without an owner, the assignment is ignored.
                if (this.OwnerControl != null)
                {
                    this.OwnerControl.licenseStatus = (int)value;
                }
            }
        }

        [Browsable(false)]
        public bool QlmIsLicenseValid
        {
            get
            {
                // Read once, so a cached status on the owner and a live GetStatus call are both
                // evaluated only a single time.
                QlmLicenseLib.ELicenseStatus status = this.QlmLicenseStatus;

                //Key tamper is an invalid state.
                if (AreEqual(status, QlmLicenseLib.ELicenseStatus.EKeyInvalid) ||
                    AreEqual(status, QlmLicenseLib.ELicenseStatus.EKeyProductInvalid) ||
                    AreEqual(status, QlmLicenseLib.ELicenseStatus.EKeyVersionInvalid) ||
                    AreEqual(status, QlmLicenseLib.ELicenseStatus.EKeyMachineInvalid) ||
                    AreEqual(status, QlmLicenseLib.ELicenseStatus.EKeyTampered))
                    return false;

                // Returns false only when the status matches both EKeyDemo and EKeyExpired under
                // AreEqual's containment test, for example a combined value holding both flags.
                if (AreEqual(status, QlmLicenseLib.ELicenseStatus.EKeyDemo) &&
                    AreEqual(status, QlmLicenseLib.ELicenseStatus.EKeyExpired))
                    return false;

                // With no license the type falls back to PermanentGeneric and the floating check
                // below is skipped. In that case the status is already EKeyInvalid and the first
                // check has returned false.
                QlmLicenseLib.ELicenseType type = license != null ? license.LicenseType : ELicenseType.PermanentGeneric;

                // A floating license type is reported as not valid, whatever its status.
                if (license != null && license.IsLicenseTypeAFloatingLicense(type))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Treats the values as bit flags and matches when either one contains all the bits of the
        /// other. For example, with 0b0110 and 0b0100 the AND is 0b0100, which equals the second
        /// value, so the result is true. If either value is zero, the AND is zero and the check
        /// also succeeds.
        /// </summary>
        private bool AreEqual(QlmLicenseLib.ELicenseStatus baseStatus, QlmLicenseLib.ELicenseStatus andStatus)
        {
            if ((baseStatus & andStatus) == baseStatus || (baseStatus & andStatus) == andStatus)
                return true;

            return false;
        }
    }
}
