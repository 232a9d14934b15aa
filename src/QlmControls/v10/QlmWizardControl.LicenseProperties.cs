/*
 * Exposes the wizard control's license settings as designer-visible properties. Each keeps its
 * value in a private backing field and, once the license object exists, usually passes the value
 * straight on to it. Properties that describe the product, its keys or what the license is bound
 * to also raise licenseDefinitionDirty, so code that reads that flag can tell the definition has
 * changed. The rest either forward their value without raising the flag or only store it on the
 * control. The attributes set the grouping and visibility in the property grid and how
 * XmlSerializer and designer code generation treat each property.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Xml.XPath;
using DevExpress.XtraWizard;
using DevExpress.XtraRichEdit.API.Native;

namespace QlmControls.v10
{
    public partial class QlmWizardControl : System.Windows.Forms.UserControl, ISupportInitialize
    {
        /// <summary>
        /// The setter always updates the field but reaches the license only when license is not
        /// null, and the getter always reads the field, never the license. DefaultValue only tells
        /// the designer and property grid which value counts as the default and need not be
        /// serialized; it does not assign enableAnalytics.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Enables publishing Analytics Data to the License Server. Requires QLM Enterprise."), DefaultValue(typeof(bool), "true")]
        public bool QlmEnableAnalytics
        {
            get { return enableAnalytics; }
            set
            {
                enableAnalytics = value;
                if (license != null)
                    license.PublishAnalytics = value;
            }
        }

        /// <summary>
        /// Stores the group size only: it raises no dirty flag and passes nothing to the license
        /// object, so the value matters only where this control formats keys. XmlAttribute makes
        /// XmlSerializer write it as an XML attribute rather than a child element.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties"), Description("Size of group of characters in a formatted license. The QlmFormatLicenseKey property must be true."), XmlAttribute, DefaultValue(typeof(int), "5")]
        public int QlmFormatLicenseKeyGroupSize
        {
            get { return formatLicenseKeyGroupSize; }
            set { if (formatLicenseKeyGroupSize != value) formatLicenseKeyGroupSize = value; }
        }

        /// <summary>
        /// Follows the same store-only pattern as QlmFormatLicenseKeyGroupSize, with its own
        /// backing field and its own designer default.
        /// </summary>
        [Category("1. QLM License Wizard - GUI Properties"), Description("Max size of group of characters in a formatted license. The QlmFormatLicenseKey property must be true."), XmlAttribute, DefaultValue(typeof(int), "5")]
        public int QlmFormatLicenseKeyMaxGroupSize
        {
            get { return formatLicenseKeyMaxGroupSize; }
            set { if (formatLicenseKeyMaxGroupSize != value) formatLicenseKeyMaxGroupSize = value; }
        }

        /// <summary>
        /// string.Compare with ignoreCase false is case-sensitive, so changing "Demo" to "demo"
        /// counts as a change and raises licenseDefinitionDirty. Two nulls compare equal, while
        /// null against any string does not. The flag is set whether or not the license object
        /// exists yet, and the name itself is not pushed to license here.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Name of the product."), XmlAttribute, DefaultValue(typeof(string), "Demo")]
        public string QlmProductName
        {
            get { return productName; }
            set
            {
                if (string.Compare(productName, value, false) != 0)
                {
                    productName = value;
                    licenseDefinitionDirty = true;
                }
            }
        }

        /// <summary>
        /// XmlIgnore keeps the ID out of XmlSerializer output, though the designer can still
        /// persist it. Assigning the value it already holds leaves licenseDefinitionDirty
        /// untouched. Any other value, for example 1 to 7, stores 7 and raises the flag without
        /// touching the license object.
        /// </summary>
        [Category("5. QLM License Properties"), Description("ID associated to the product. The product ID can be found in the Define Products page in the QLM Console."), XmlIgnore, DefaultValue(typeof(int), "1")]
        public int QlmProductID
        {
            get { return productID; }
            set
            {
                if (productID != value)
                {
                    productID = value;
                    licenseDefinitionDirty = true;
                }
            }
        }

        /// <summary>
        /// Same change-guarded pattern as QlmProductID. Setting 1 to 2 marks the definition dirty;
        /// setting 2 again is a no-op.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Major version of the product. The major version can be found in the Define Products page in the QLM Console."), DefaultValue(typeof(int), "1")]
        public int QlmMajorVersion
        {
            get { return majorVersion; }
            set
            {
                if (majorVersion != value)
                {
                    majorVersion = value;
                    licenseDefinitionDirty = true;
                }
            }
        }

        /// <summary>
        /// Mirrors QlmMajorVersion for the minor part. Each part has its own guard, so changing
        /// both raises the same flag twice with no further effect.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Minor version of the product. The minor version can be found in the Define Products page in the QLM Console."), DefaultValue(typeof(int), "0")]
        public int QlmMinorVersion
        {
            get { return minorVersion; }
            set
            {
                if (minorVersion != value)
                {
                    minorVersion = value;
                    licenseDefinitionDirty = true;
                }
            }
        }

        /// <summary>
        /// The version string reaches the license through SingletonHolder0062.SetQlmVersion instead
        /// of a property assignment. Unlike the other product-identity settings, it does not raise
        /// licenseDefinitionDirty.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Version of QLM Engine used to create license keys. The latest version of the QLM Engine is 6.0.00."), DefaultValue(typeof(string), "6.0.00")]
        public string QlmVersion
        {
            get { return qlmVersion; }
            set
            {
                // Static string.Equals compares ordinally and treats two nulls as equal, so null
                // to null, or "6.0.00" to "6.0.00", skips both the store and the call.
                if (!string.Equals(qlmVersion, value))
                {
                    qlmVersion = value;
                    if (license != null)
                        SingletonHolder0062.SetQlmVersion(license, value);
                }
            }
        }

        /// <summary>
        /// licenseDefinitionDirty is raised only inside the license != null branch. Changing the
        /// key before the license exists updates publicKey alone, unlike QlmProductName, which
        /// flags the change either way. The key is handled as an opaque string and XmlIgnore keeps
        /// it out of XmlSerializer output.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Public Key. The public key can be found in the Keys tab on the Define Products page in the QLM Console."), DefaultValue(typeof(string), "A59Jip0lt73Xig=="), XmlIgnore]
        public string QlmPublicKey
        {
            get { return publicKey; }
            set
            {
                if (!string.Equals(publicKey, value))
                {
                    publicKey = value;
                    if (license != null)
                    {
                        license.PublicKey = value;
                        licenseDefinitionDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same ordinal, change-guarded pattern as QlmPublicKey. The value is forwarded to
        /// license.PreviousPublicKeys and flagged dirty only when the license object exists. An
        /// empty string, the designer default, is stored and forwarded like any other value.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Previous Public Keys."), DefaultValue(typeof(string), ""), XmlIgnore]
        public string QlmPreviousPublicKeys
        {
            get { return previousPublicKeys; }
            set
            {
                if (!string.Equals(previousPublicKeys, value))
                {
                    previousPublicKeys = value;
                    if (license != null)
                    {
                        license.PreviousPublicKeys = value;
                        licenseDefinitionDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// The default is an XML key string that the setter treats as opaque text compared with
        /// string.Equals. Unlike QlmPublicKey this property has no XmlIgnore, so XmlSerializer
        /// includes it. The dirty flag again depends on license being present.
        /// </summary>
        [Category("5. QLM License Properties"), Description("RSA Public Key. The RSA public key can be found in the Keys tab on the Define Products page in the QLM Console."), DefaultValue(typeof(string), "<RSAKeyValue><Modulus>uZsys/30c2wfP4ywq/Paxmztc/+p8vCgMzxHpguP3AMOtbUFMWC8RDhjdzQE5AuNXChVnp9IAs4MNKWMoVwfVLyDXVlVPaFKTPIbDmUMtz/8t0C4TOXcOTMMEPmvKvg8nolHWfdxJeF5jfOdDl/3TNtgATkSUDiT1ltLR6MaG9s=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>")]
        public string QlmRSAPublicKey
        {
            get { return rsaPublicKey; }
            set
            {
                if (!string.Equals(rsaPublicKey, value))
                {
                    rsaPublicKey = value;
                    if (license != null)
                    {
                        license.RsaPublicKey = value;
                        licenseDefinitionDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart of QlmPreviousPublicKeys for the RSA keys, forwarded to
        /// license.PreviousRsaPublicKeys under the same conditions.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Previous RSA Public Keys."), DefaultValue(typeof(string), "")]
        public string QlmPreviousRSAPublicKeys
        {
            get { return previousRsaPublicKeys; }
            set
            {
                if (!string.Equals(previousRsaPublicKeys, value))
                {
                    previousRsaPublicKeys = value;
                    if (license != null)
                    {
                        license.PreviousRsaPublicKeys = value;
                        licenseDefinitionDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// The GUID is kept in persistenceKey. The setter has no equality check, so every
        /// assignment, even of the current value, sets licenseDefinitionDirty. The value is not
        /// forwarded to license here.
        /// </summary>
        [Category("5. QLM License Properties"), Description("GUID associated to the product. The GUID can be found in the Define Products page in the QLM Console."), XmlIgnore, DefaultValue(typeof(string), "{24EAA3C1-3DD7-40E0-AEA3-D20AA17A6005}")]
        public string QlmGUID
        {
            get { return persistenceKey; }
            set
            {
                persistenceKey = value;
                licenseDefinitionDirty = true;
            }
        }

        /// <summary>
        /// Hidden from the property grid and from designer-generated code, so only run-time code
        /// sets it. It is virtual, so a derived control can override the getter or setter. As with
        /// QlmProductName, the comparison is case-sensitive and a real change raises
        /// licenseDefinitionDirty without touching the license object.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string QlmComputerID
        {
            get { return computerID; }
            set
            {
                if (string.Compare(computerID, value, false) != 0)
                {
                    computerID = value;
                    licenseDefinitionDirty = true;
                }
            }
        }

        /// <summary>
        /// Shares the licenseType field with QlmLicenseType, so a change through either one is seen
        /// by both getters. A real change stores the binding, forwards it to the license if present
        /// and, when the offline activation page and its response box exist, rebuilds the response
        /// box text. Only then does it mark the definition dirty.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Defines what unique identifier a license is bound to."), DefaultValue(typeof(QlmLicenseLib.ELicenseBinding), "ComputerName")]
        public QlmLicenseLib.ELicenseBinding QlmLicenseBinding
        {
            get { return licenseType; }
            set
            {
                if (licenseType != value)
                {
                    licenseType = value;
                    if (license != null) license.LicenseBinding = value;

                    if (offlineActivationPage != null && offlineActivationPage.ResponseBox != null)
                    {
                        // The identifier comes from the activation key box, falling back to the
                        // response box's own text when the first is null or empty. Example: with
                        // the activation key box holding "ABC" the factory gets "ABC". With it
                        // empty and the response box holding "XYZ", "XYZ" is fed back into
                        // CreateComputerId and its result replaces it.
                        string identifier = offlineActivationPage.ActivationKeyBox.Text;
                        if (string.IsNullOrEmpty(identifier))
                            identifier = offlineActivationPage.ResponseBox.Text;
                        offlineActivationPage.ResponseBox.Text = ComputerIdFactory.CreateComputerId(this, identifier);
                    }
                    licenseDefinitionDirty = true;
                }
            }
        }

        /// <summary>
        /// A plain int rather than an enum, so any value is accepted unchecked, stored, forwarded
        /// to license.CommunicationProtocolType and flagged dirty. Setting the current value does
        /// nothing.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Defines the communication protocol type to use when connecting to the license server."), DefaultValue(typeof(int), "0")]
        public int QlmCommunicationProtocolType
        {
            get { return communicationProtocolType; }
            set
            {
                if (communicationProtocolType != value)
                {
                    communicationProtocolType = value;
                    if (license != null) license.CommunicationProtocolType = value;

                    licenseDefinitionDirty = true;
                }
            }
        }

        /// <summary>
        /// A hidden second way to set licenseType. It only stores the value and raises
        /// licenseDefinitionDirty: it neither forwards the binding to license nor refreshes the
        /// offline activation page as QlmLicenseBinding does.
        /// </summary>
        [Browsable(false), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public QlmLicenseLib.ELicenseBinding QlmLicenseType
        {
            get { return licenseType; }
            set
            {
                if (licenseType != value)
                {
                    try
                    {
                        licenseType = value;
                        licenseDefinitionDirty = true;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// This setter and the other simple forwarding setters below have no equality check: every
        /// assignment stores the field and, when license exists, reassigns the license property.
        /// None of them raise licenseDefinitionDirty.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Location where to store the license keys. Keys can be stored in a file on the end user system or in the registry. EFileCommonData stores the keys in the Windows CommonData folder (C:\\ProgramData) where the keys will be accessible to any user on the system."), DefaultValue(typeof(QlmLicenseLib.EStoreKeysTo), "EFileCommonData")]
        public QlmLicenseLib.EStoreKeysTo QlmStoreKeysLocation
        {
            get { return storeKeysTo; }
            set { storeKeysTo = value; if (license != null) license.StoreKeysLocation = value; }
        }

        /// <summary>
        /// The getter prefers the license: once license exists, the value comes from
        /// LicenseSimulatedDateReader and simulatedDate is ignored. The field answers only while
        /// license is null. Example: set a date before the license is created and the getter
        /// returns it; afterwards it returns whatever the reader reports for the license.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Set the siumulated date time, for testing purposes"), XmlIgnore, Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.DateTime QlmSimulatedDate
        {
            get { if (license != null) return LicenseSimulatedDateReader.GetSimulatedDate(license); return simulatedDate; }
            set { simulatedDate = value; if (license != null) LicenseSimulatedDateWriter.SetSimulatedDate(license, value); }
        }

        /// <summary>
        /// Same read-through pattern as QlmSimulatedDate, but using license.SimulateNoConnectivity
        /// directly. Writes always update the field and reach the license only when it exists.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Simulates no internet connectivity, for testing purposes"), XmlIgnore, Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool QlmSimulateNoConnectivity
        {
            get { if (license != null) return license.SimulateNoConnectivity; return simulateNoConnectivity; }
            set { simulateNoConnectivity = value; if (license != null) license.SimulateNoConnectivity = value; }
        }
        
        /// <summary>
        /// Stored and forwarded as given. The designer default is an empty string, which is passed
        /// to license.OverrideKeyStoreRegistry like any other value.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Change the default registry key where QLM stores license key information. This is strictly for permanent licenses and does not affect trial licenses."), DefaultValue(typeof(string), "")]
        public string QlmOverrideKeyStoreRegistry
        {
            get { return overrideKeyStoreRegistry; }
            set { overrideKeyStoreRegistry = value; if (license != null) license.OverrideKeyStoreRegistry = value; }
        }

        /// <summary>
        /// Forwarded unchanged to license.StoreKeysOptions, which is read alongside
        /// QlmFavorMachineLevelLicenseKey when a key exists at both levels.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Option to specify whether the keys will be stored per user, per machine or both."), DefaultValue(typeof(QlmLicenseLib.EStoreKeysOptions), "EStoreKeysPerUser")]
        public QlmLicenseLib.EStoreKeysOptions QlmStoreKeysOptions
        {
            get { return storeKeysOption; }
            set { storeKeysOption = value; if (license != null) license.StoreKeysOptions = value; }
        }

        /// <summary>
        /// A plain store-and-forward of a bool, with no effect on the dirty flag.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Option to specify whether evaluation information will be stored per user or per machine."), DefaultValue(typeof(bool), "True")]
        public bool QlmEvaluationPerUser
        {
            get { return evaluationPerUser; }
            set { evaluationPerUser = value; if (license != null) license.EvaluationPerUser = value; }
        }

        /// <summary>
        /// Forwarded as is. The getter returns the field, not the license's value.
        /// </summary>
        [Category("5. QLM License Properties"), Description("If a license key is stored both at the user level and the machine level, set this property to true to favor the key stored at the machine level."), DefaultValue(typeof(bool), "False")]
        public bool QlmFavorMachineLevelLicenseKey
        {
            get { return favorMachineLevelLicenseKey; }
            set { favorMachineLevelLicenseKey = value; if (license != null) license.FavorMachineLevelLicenseKey = value; }
        }
        
        /// <summary>
        /// The field enableMultiByte is forwarded to license.EnableMultibyte, so the two names
        /// differ only in casing.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Option to support computer IDs with multibyte strings."), DefaultValue(typeof(bool), "True")]
        public bool QlmEnableMultiByte
        {
            get { return enableMultiByte; }
            set { enableMultiByte = value; if (license != null) license.EnableMultibyte = value; }
        }

        /// <summary>
        /// Stored and forwarded as given; the seat limit itself lives in the license key, not here.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Limits the number of instances of your app running on a Terminal Server to the number of floating seats defined in the license key."), DefaultValue(typeof(bool), "False")]
        public bool QlmLimitTerminalServerInstances
        {
            get { return limitTerminalServerInstances; }
            set { limitTerminalServerInstances = value; if (license != null) license.LimitTerminalServerInstances = value; }
        }

        /// <summary>
        /// The value reaches the license through LicenseServerValidationWriter rather than a
        /// property. The getter reads only the field and never reads the setting back from the
        /// license.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Validate the license on the server to check if it was revoked or if it's an illegal license."), DefaultValue(typeof(bool), "False")]
        public bool QlmValidateLicenseOnServer
        {
            get { return validateLicenseOnServer; }
            set { validateLicenseOnServer = value; if (license != null) LicenseServerValidationWriter.SetValidateLicenseOnServer(license, value); }
        }

        /// <summary>
        /// The value is in minutes, so the default 720 spaces validation requests at least 12 hours
        /// apart. No range check is made; the value is stored and forwarded as given.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Limit the number of server-side validation requests to once every maxServerSideValidationFrequency minutes."), DefaultValue(typeof(int), "720")]
        public int QlmMaxServerSideValidationFrequency
        {
            get { return maxServerSideValidationFrequency; }
            set { maxServerSideValidationFrequency = value; if (license != null) license.MaxServerSideValidationFrequency = value; }
        }

        /// <summary>
        /// Store-and-forward bool; changing it does not mark the license definition dirty.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Option to enable the QLM SOAP Extension."), DefaultValue(typeof(bool), "True")]
        public bool QlmEnableSoapExtension
        {
            get { return enableSoapExtension; }
            set { enableSoapExtension = value; if (license != null) license.EnableSoapExtension = value; }
        }

        /// <summary>
        /// Forwarded unchanged to license.EnableClientLanguageDetection.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Option to enable the detection of the client locale to send it to the server. This will enable the server to respond in the client language."), DefaultValue(typeof(bool), "True")]
        public bool QlmEnableClientLanguageDetection
        {
            get { return enableClientLanguageDetection; }
            set { enableClientLanguageDetection = value; if (license != null) license.EnableClientLanguageDetection = value; }
        }

        /// <summary>
        /// Milliseconds, passed through unchanged, including the default -1. No validation is done
        /// here.
        /// </summary>
        [Category("5. QLM License Properties"), Description("The period to wait before timing out a call to the License Server (in milliseconds)."), DefaultValue(typeof(int), "-1")]
        public int QlmTimeout
        {
            get { return timeout; }
            set { timeout = value; if (license != null) license.Timeout = value; }
        }

        [Category("5. QLM License Properties"), Description("Allows validation of generic license keys."), DefaultValue(typeof(bool), "False")]
        public bool QlmAllowGenericKeys
        {
            get { return qlmAllowGenericKeys; }
            set { qlmAllowGenericKeys = value; if (license != null) license.AllowGenericKeys = value; }
        }

        /// <summary>
        /// Forwarded to license.MaxDaysOffline; the default -1 is passed on as is.
        /// </summary>
        [Category("5. QLM License Properties"), Description("The maximum number of days a user can go without contacting the License Server."), DefaultValue(typeof(int), "-1")]
        public int QlmMaxDaysOffline
        {
            get { return maxDaysOffline; }
            set { maxDaysOffline = value; if (license != null) license.MaxDaysOffline = value; }
        }

        /// <summary>
        /// Kept only in the control's field: this setter does not forward the value to the license
        /// object.
        /// </summary>
        [Category("5. QLM License Properties"), Description("The maximum number of days a user with a trial license can go without contacting the License Server ."), DefaultValue(typeof(int), "-1")]
        public int QlmMaxDaysOfflineDuringTrial
        {
            get { return maxDaysOfflineDuringTrial; }
            set { maxDaysOfflineDuringTrial = value; }
        }

        [Category("5. QLM License Properties"), Description("Enable a timer that runs once per day and checks the maxDaysOffline property. If the timer detects that the maxDaysOffline was exceeded, it will throw an exception. You should enable this option only if your code can handle exceptions. If you do not handle the exception, the application will crash."), DefaultValue(typeof(bool), "false"), XmlIgnore, Browsable(false)]
        public bool QlmMaxDaysOfflineTimerEnabled
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// The chosen action is stored and forwarded to license.OfflinePeriodExceededAction. The
        /// default is DoNothing.
        /// </summary>
        [Category("5. QLM License Properties"), Description("Enable a timer that runs once per day and checks the maxDaysOffline property. If the timer detects that the maxDaysOffline was exceeded, it will trigger the selected action. You should enable the ThrowException option only if your code can handle exceptions. If you do not handle the exception, the application will crash."), DefaultValue(typeof(QlmLicenseLib.EOfflinePeriodExceededAction), "DoNothing")]
        public QlmLicenseLib.EOfflinePeriodExceededAction QlmOfflinePeriodExceededAction
        {
            get { return offlinePeriodExceededAction; }
            set { offlinePeriodExceededAction = value; if (license != null) license.OfflinePeriodExceededAction = value; }
        }

        /// <summary>
        /// Forwarded to license.ExpiryDateRoundHoursUp; the getter reads the field.
        /// </summary>
        [Category("5. QLM License Properties"), Description("When evaluating the number of days left for a license, any time that is less than a day can either be rounded up to a day or ignored. The default is to round up to a day."), DefaultValue(typeof(bool), "true")]
        public bool QlmExpiryDateRoundHoursUp
        {
            get { return expiryDateRoundHoursUp; }
            set { expiryDateRoundHoursUp = value; if (license != null) license.ExpiryDateRoundHoursUp = value; }
        }

        /// <summary>
        /// Generating and emailing a trial key after registration are kept mutually exclusive.
        /// Setting either one to true clears the other, while setting one to false leaves the other
        /// as it was. Example: Generate=true then Email=true leaves Generate false and Email true;
        /// then Email=false leaves both false.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("When the user registration page is enabled, the wizard can automatically generate a trial key after the user is successfully registered on the server."), DefaultValue(typeof(bool), "false")]
        public bool QlmGenerateTrialKeyAfterUserRegistration
        {
            get { return generateTrialKeyAfterUserRegistration; }
            set { generateTrialKeyAfterUserRegistration = value; if (generateTrialKeyAfterUserRegistration) emailTrialKeyAfterUserRegistration = false; }
        }

        /// <summary>
        /// Counterpart of QlmGenerateTrialKeyAfterUserRegistration. Turning this on switches
        /// generateTrialKeyAfterUserRegistration off in the same setter.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("When the user registration page is enabled, the wizard can automatically send a request to the server to email a trial key after the user is successfully registered on the server."), DefaultValue(typeof(bool), "false")]
        public bool QlmEmailTrialKeyAfterUserRegistration
        {
            get { return emailTrialKeyAfterUserRegistration; }
            set { emailTrialKeyAfterUserRegistration = value; if (emailTrialKeyAfterUserRegistration) generateTrialKeyAfterUserRegistration = false; }
        }

        /// <summary>
        /// From here on, the trial and registration settings are only stored in fields on the
        /// control. None of them touch the license object or licenseDefinitionDirty.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("When the user clicks the Try button, if either QlmGenerateTrialKeyAfterUserRegistration or QlmEmailTrialKeyAfterUserRegistration is true, the wizard will generate a trial key after the user enters his contact information."), DefaultValue(typeof(bool), "false")]
        public bool QlmUseTryButtonToCreateTrialKey
        {
            get { return useTryButtonToCreateTrialKey; }
            set { useTryButtonToCreateTrialKey = value; }
        }

        /// <summary>
        /// A plain stored flag; nothing in this setter checks or records earlier trial requests.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("Allow the user to request another trial key even if he/she has already requested and activated a trial key once."), DefaultValue(typeof(bool), "false")]
        public bool QlmAllowMultipleTrialKeyRequests
        {
            get { return allowMultipleTrialKeyRequests; }
            set { allowMultipleTrialKeyRequests = value; }
        }

        /// <summary>
        /// The feature string is stored verbatim. It is not parsed or checked for the semicolon and
        /// colon format here, so a malformed list is kept as given.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("Select which features are enabled for the automatically generated trial key. Enter a semicolon separated list of feature sets and their corresponding values. Example: 0:1;1:2;2:3;3:7 enables feature 1 in feature set 0, feature 2 in feature set 1, feature  1 + 2(3) in feature set 4 and features 1 + 2 + 4(7) in feature set 3."), DefaultValue(typeof(string), "")]
        public string QlmTrialKeyFeatures
        {
            get { return trialKeyFeatures; }
            set { trialKeyFeatures = value; }
        }

        /// <summary>
        /// Stored as given, with no encoding or validation in this setter; any leading ampersand is
        /// kept as part of the text.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("Specify additional custom arguments to send to the server when generating a key on the server. Example: &is_maintplan=true"), DefaultValue(typeof(string), "")]
        public string QlmTrialKeyArgs
        {
            get { return trialKeyArgs; }
            set { trialKeyArgs = value; }
        }

        /// <summary>
        /// The user group string is stored verbatim; an empty string is the designer default.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("Specify the User Group to set when generating a trial license key."), DefaultValue(typeof(string), "")]
        public string QlmTrialKeyUserGroup
        {
            get { return trialKeyUserGroup; }
            set { trialKeyUserGroup = value; }
        }

        /// <summary>
        /// The user data string is stored verbatim, like QlmTrialKeyUserGroup.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("Specify the User Data to set when generating a trial license key."), DefaultValue(typeof(string), "")]
        public string QlmTrialKeyUserData
        {
            get { return trialKeyUserData; }
            set { trialKeyUserData = value; }
        }

        /// <summary>
        /// An int stored without a range check, so zero or negative durations are accepted here.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("Set the duration of the trial in days. This property controls the duration of the trial when using QlmEmailTrialKeyAfterUserRegistration. When using QlmGenerateTrialKeyAfterUserRegistration, the duration is controlled via the server property trialDuration."), DefaultValue(typeof(int), "30")]
        public int QlmTrialKeyDuration
        {
            get { return trialKeyDuration; }
            set { trialKeyDuration = value; }
        }

        /// <summary>
        /// The template name is stored as given; the designer default is "Customer.TrialRequest".
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("Set the email template to use when emailing the trial key to the user"), DefaultValue(typeof(string), "Customer.TrialRequest")]
        public string QlmTrialKeyEmailTemplate
        {
            get { return trialKeyEmailTemplate; }
            set { trialKeyEmailTemplate = value; }
        }

        /// <summary>
        /// This and the following required-field flags are stored independently, with no
        /// cross-checks between them.
        /// </summary>
        [Category("4. QLM License Wizard - User Registration"), Description("Specify whether the Fullname is required when registering a user."), DefaultValue(typeof(bool), "false")]
        public bool QlmUserRegistrationFullNameRequired
        {
            get { return userRegistrationFullNameRequired; }
            set { userRegistrationFullNameRequired = value; }
        }

        [Category("4. QLM License Wizard - User Registration"), Description("Specify whether the Email is required when registering a user."), DefaultValue(typeof(bool), "false")]
        public bool QlmUserRegistrationEmailRequired
        {
            get { return userRegistrationEmailRequired; }
            set { userRegistrationEmailRequired = value; }
        }

        [Category("4. QLM License Wizard - User Registration"), Description("Specify whether the Company is required when registering a user."), DefaultValue(typeof(bool), "false")]
        public bool QlmUserRegistrationCompanyRequired
        {
            get { return userRegistrationCompanyRequired; }
            set { userRegistrationCompanyRequired = value; }
        }

        [Category("4. QLM License Wizard - User Registration"), Description("Specify whether the Phone is required when registering a user."), DefaultValue(typeof(bool), "false")]
        public bool QlmUserRegistrationPhoneRequired
        {
            get { return userRegistrationPhoneRequired; }
            set { userRegistrationPhoneRequired = value; }
        }

        [Category("4. QLM License Wizard - User Registration"), Description("Specify whether the Country is required when registering a user."), DefaultValue(typeof(bool), "false")]
        public bool QlmUserRegistrationCountryRequired
        {
            get { return userRegistrationCountryRequired; }
            set { userRegistrationCountryRequired = value; }
        }
    }
}
