/*
 * Raises the wizard's callbacks to host code and exposes settings that are mirrored into the
 * QlmLicense object held in license. The On... methods invoke their delegate only when one is
 * attached, and the activation, deactivation and floating-registration raisers first copy the
 * current keys, computer ID, message and status into a new event-args object. Most property
 * setters store the value in a backing field and, when license is not null, push the same value
 * into the license object, so a value set before license exists is kept only in the field. Some
 * setters also update labels or combo boxes on wizard pages, and two bool setters set
 * licenseDefinitionDirty when their value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using DevExpress.XtraEditors;
using PelreBex;
using DevExpress.XtraVerticalGrid;
using QlmLicenseLib;
using System.Net.Security;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraWizard;
using static PelreBex.IsRegistry;
using System.Resources;
using System.Text.Json;
using System.Xml.Serialization;

 namespace QlmControls.v10
{
    /// <summary>
    /// Quick License Manager Wizard Control
    /// </summary>
    public partial class QlmWizardControl : System.Windows.Forms.UserControl, ISupportInitialize
    {
        /// <summary>
        /// Keeps the subscriber list in registerFloatingLicenseHandler, so OnQlmRegisterFloatingLicense raises this event and
        /// nothing is raised while no handler is attached.
        /// </summary>
        public event QlmRegisterFloatingLicenseHandler? QlmRegisterFloatingLicense
        {
            // Delegate.Combine builds a new delegate instead of changing the stored one, so the
            // field is replaced on each subscription; combining with a null field yields just the
            // new handler.
            add => registerFloatingLicenseHandler = (QlmRegisterFloatingLicenseHandler?)System.Delegate.Combine(registerFloatingLicenseHandler, value);
            // Delegate.Remove takes out the last matching occurrence of value, and removing the
            // only handler leaves the field null, which is the case OnQlmRegisterFloatingLicense
            // checks for.
            remove => registerFloatingLicenseHandler = (QlmRegisterFloatingLicenseHandler?)System.Delegate.Remove(registerFloatingLicenseHandler, value);
        }

        /// <summary>
        /// Has the EventHandler signature so it can be wired to a control event; sender and e are
        /// not passed on, because QlmCancel takes no arguments.
        /// </summary>
        public void OnQlmCancel(object sender, System.EventArgs e)
        {
            if (QlmCancel != null)
            {
                QlmCancel();
            }
        }

        /// <summary>
        /// Raises the close callback at most once: the delegate is cleared before the call, so later
        /// close requests do nothing until a handler is assigned again.
        /// </summary>
        public void OnQlmClose(object sender, System.EventArgs e)
        {
            if (closeHandler != null)
            {
                // The local copy keeps the delegate callable after the field is cleared on the
                // next line.
                QlmCloseHandler handler = closeHandler;
                // Cleared before the callback runs, so a handler that closes the host again
                // while it runs finds closeHandler empty and is not called again.
                closeHandler = null;
                handler();
            }
        }

        /// <summary>
        /// Same pattern as OnQlmCancel: QlmTry is called with no arguments only when a handler is
        /// attached.
        /// </summary>
        public void OnQlmTry(object sender, System.EventArgs e)
        {
            if (QlmTry != null)
            {
                QlmTry();
            }
        }

        /// <summary>
        /// Calls QlmHowToGetComputerKey with no arguments when a handler is attached; sender and e
        /// are not forwarded.
        /// </summary>
        public void OnQlmHowToGetComputerKey(object sender, System.EventArgs e)
        {
            if (QlmHowToGetComputerKey != null)
            {
                QlmHowToGetComputerKey();
            }
        }

        /// <summary>
        /// Raises QlmEULAEvent with no arguments when a handler is attached.
        /// </summary>
        public void OnQlmEULA(object sender, System.EventArgs e)
        {
            if (QlmEULAEvent != null)
            {
                QlmEULAEvent();
            }
        }

        /// <summary>
        /// Uses the buyNowHandler field directly; unlike OnQlmClose it is not cleared, so every
        /// call invokes the handler again.
        /// </summary>
        public void OnQlmBuyNow(object sender, System.EventArgs e)
        {
            if (buyNowHandler != null)
            {
                buyNowHandler();
            }
        }

        /// <summary>
        /// Builds an ActivateEventArgs from the control's current state at the moment of the call,
        /// so later changes to the keys do not reach a handler that keeps the args.
        /// </summary>
        public void OnQlmActivate(object sender, System.EventArgs e)
        {
            if (QlmActivate != null)
            {
                ActivateEventArgs e2 = new ActivateEventArgs();
                e2.activationKey = QlmActivationKey;
                e2.computerKey = QlmComputerKey;
                e2.computerID = computerID;
                // The message is whatever text the online activation page's password label shows
                // when the event is raised.
                e2.message = onlineActivationPage.lblPasswordMessage.Text;
                // The stored licenseStatus value 1 is resolved through license.GetStatus(); if
                // license is null in that case e2.status keeps its default. Any other value is
                // cast straight to ELicenseStatus, for example a stored value of 5 becomes
                // (ELicenseStatus)5.
                if (licenseStatus == 1)
                {
                    if (license != null)
                    {
                        e2.status = license.GetStatus();
                    }
                }
                else
                {
                    e2.status = (ELicenseStatus)licenseStatus;
                }
                // The original sender is passed through, not this control.
                QlmActivate(sender, e2);
            }
        }

        /// <summary>
        /// Builds DeactivateEventArgs from deactivationMessage and the current keys and computer
        /// ID, then raises QlmDeactivate only if a handler is attached.
        /// </summary>
        public void OnQlmDeactivate(object sender, System.EventArgs e)
        {
            if (QlmDeactivate != null)
            {
                DeactivateEventArgs e2 = new DeactivateEventArgs();
                e2.message = deactivationMessage;
                e2.computerID = computerID;
                e2.computerKey = QlmComputerKey;
                e2.activationKey = QlmActivationKey;
                // Here status is taken from IsEulaAccepted, not from licenseStatus or the license
                // object.
                e2.status = IsEulaAccepted;
                QlmDeactivate(sender, e2);
            }
        }

        /// <summary>
        /// Floating-registration counterpart of OnQlmDeactivate, using floatingLicenseMessage and
        /// floatingLicenseStatus and raising through the registerFloatingLicenseHandler field.
        /// </summary>
        public void OnQlmRegisterFloatingLicense(object sender, System.EventArgs e)
        {
            if (registerFloatingLicenseHandler != null)
            {
                RegisterFloatingLicenseEventArgs e2 = new RegisterFloatingLicenseEventArgs();
                e2.message = floatingLicenseMessage;
                e2.activationKey = QlmActivationKey;
                e2.computerID = computerID;
                e2.computerKey = QlmComputerKey;
                // Status comes from floatingLicenseStatus as it stands at the time of the call.
                e2.status = floatingLicenseStatus;
                registerFloatingLicenseHandler(sender, e2);
            }
        }

        /// <summary>
        /// Visible serialization lets the designer write this value into the form's initialization
        /// code; the setter only stores it and does not reach the license object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmUserData {
            get => qlmUserData;
            set
            {
                qlmUserData = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so it is set only at run
        /// time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string QlmActivationKey {
            get => activationKey;
            set
            {
                // The field is assigned before the call below, so any read of QlmActivationKey
                // from inside ActivationKeySetter.brck returns the new key.
                activationKey = value;
                ActivationKeySetter.brck(this, activationKey);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string QlmComputerKey {
            get => computerKey;
            set
            {
                computerKey = value;
            }
        }

        /// <summary>
        /// Returns the license field as is, which is null until a license object has been created;
        /// XmlIgnore keeps it out of XML serialization.
        /// </summary>
        [Browsable(false)]
        [XmlIgnoreAttribute()]
        public QlmLicense QlmLicenseObject {
            get => license;
        }

        /// <summary>
        /// Asks the license object for a fresh status on every read, unlike QlmIsLicenseValid,
        /// which reads the stored licenseStatus field.
        /// </summary>
        [Browsable(false)]
        public ELicenseStatus QlmLicenseStatus {
            get
            {
                if (license != null)
                {
                    return license.GetStatus();
                }
                // With no license object the status reported is EKeyInvalid.
                return ELicenseStatus.EKeyInvalid;
            }
        }

        /// <summary>
        /// Valid only if the status matches none of the five invalid states checked here. A demo
        /// key that has also expired is rejected, and so is any case license.IsFloatingLicense
        /// flags for the license type.
        /// </summary>
        [Browsable(false)]
        public bool QlmIsLicenseValid {
            get
            {
                // Uses the cached licenseStatus field rather than license.GetStatus(), so this can
                // disagree with QlmLicenseStatus until the field is updated; statuses are tested
                // as bit flags through HasFlags.
                ELicenseStatus licenseStatus = (ELicenseStatus)this.licenseStatus;
                if (!HasFlags(licenseStatus, ELicenseStatus.EKeyInvalid) && !HasFlags(licenseStatus, ELicenseStatus.EKeyProductInvalid) && !HasFlags(licenseStatus, ELicenseStatus.EKeyVersionInvalid) && !HasFlags(licenseStatus, ELicenseStatus.EKeyMachineInvalid) && !HasFlags(licenseStatus, ELicenseStatus.EKeyTampered))
                {
                    // Example: a status of EKeyDemo combined with EKeyExpired passes the five
                    // invalid checks above but is rejected here.
                    if (HasFlags(licenseStatus, ELicenseStatus.EKeyDemo) && HasFlags(licenseStatus, ELicenseStatus.EKeyExpired))
                    {
                        return false;
                    }
                    // When license is null the type stays PermanentGeneric and the floating check
                    // below is skipped, so validity then depends only on the cached status flags.
                    ELicenseType qlmType = ELicenseType.PermanentGeneric;
                    if (license != null)
                    {
                        qlmType = license.LicenseType;
                    }
                    if (license != null && license.IsLicenseTypeAFloatingLicense(qlmType))
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Shares the webServiceUrl field with QlmLicenseServerUrl; this one is hidden from the
        /// designer, the other is shown, and both push the value to license.DefaultWebServiceUrl.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string QlmWebServiceUrl {
            get => webServiceUrl;
            set
            {
                webServiceUrl = value;
                if (license != null)
                {
                    license.DefaultWebServiceUrl = value;
                }
            }
        }

        /// <summary>
        /// DefaultValue only tells the designer which value counts as unchanged for reset and
        /// serialization; it does not initialize webServiceUrl.
        /// </summary>
        [Category("5. QLM License Properties")]
        [Description("URL to the QLM License Server.")]
        [DefaultValue(typeof(string), "https://licensing.example/qlmdemo/QlmLicenseServerNetCore/api/v1/QlmApi")]
        public string QlmLicenseServerUrl {
            get => webServiceUrl;
            set
            {
                webServiceUrl = value;
                if (license != null)
                {
                    license.DefaultWebServiceUrl = value;
                }
            }
        }

        [Category("5. QLM License Properties")]
        [Description("URL to the redirector xml file for Disaster Recovery.")]
        [DefaultValue(typeof(string), "")]
        public string QlmRedirectorUrl {
            get => redirectorUrl;
            set
            {
                redirectorUrl = value;
                if (license != null)
                {
                    license.RedirectorUrl = value;
                    // EnableDRSite is switched on for any non-empty redirector URL and off for
                    // null or an empty string.
                    license.EnableDRSite = !string.IsNullOrEmpty(value);
                }
            }
        }

        [Category("5. QLM License Properties")]
        [Description("Name of the folder in the CommonData folder where license keys will be stored.")]
        [DefaultValue(typeof(string), "")]
        public string QlmStoreKeysCommonDataFolder {
            // Stored in the field and copied to license.StoreKeysCommonDataFolder when a license
            // object exists.
            get => storeKeysCommonDataFolder;
            set
            {
                storeKeysCommonDataFolder = value;
                if (license != null)
                {
                    license.StoreKeysCommonDataFolder = value;
                }
            }
        }

        [Category("5. QLM License Properties")]
        [Description("Name of the file in the CommonData folder where license keys will be stored.")]
        [DefaultValue(typeof(string), "")]
        public string QlmStoreKeysCommonDataFilename {
            // Same as the folder property, but for the file name inside that folder.
            get => storeKeysCommonDataFilename;
            set
            {
                storeKeysCommonDataFilename = value;
                if (license != null)
                {
                    license.StoreKeysCommonDataFilename = value;
                }
            }
        }

        [Category("5. QLM License Properties")]
        [Description("URL to the QLM Customer Site. Do not include the index.html suffix. Example: https://licensing.example/qlmdemo/QlmCustomerSiteNetCore")]
        [DefaultValue(typeof(string), "https://licensing.example/qlmdemo/QlmCustomerSiteNetCore")]
        public string QlmCustomerSiteUrl {
            // Shares customerSiteUrl with QlmLicenseSiteUrl, and neither setter passes the value
            // to the license object.
            get => customerSiteUrl;
            set
            {
                customerSiteUrl = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string QlmLicenseSiteUrl {
            get => customerSiteUrl;
            set
            {
                customerSiteUrl = value;
            }
        }

        [Category("5. QLM License Properties")]
        [Description("Comma separated list of exceptions to exclude when extracting a unique system identifier. The exception must use regular expressions syntax.")]
        [DefaultValue(typeof(string), "")]
        public string QlmUniqueSystemIdentifierExceptions {
            // Only stored in the field; this setter does not forward it to the license object.
            get => uniqueSystemIdentifierExceptions;
            set
            {
                uniqueSystemIdentifierExceptions = value;
            }
        }

        [Category("5. QLM License Properties")]
        [Description("Version of your application. Example: 2.1.3. Upon activation, the License Wizard publishes the ApplicationVersion to the License Server where it will be stored in a field called ClientVersion.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string QlmApplicationVersion {
            // Besides the license object, updates the welcome page's version label when both the
            // page and the label already exist.
            get => applicationVersion;
            set
            {
                applicationVersion = value;
                if (welcomePage != null && welcomePage.lblCurrentVersionValue != null)
                {
                    welcomePage.lblCurrentVersionValue.Text = value;
                }
                if (license != null)
                {
                    license.ApplicationVersion = value;
                }
            }
        }

        [Category("5. QLM License Properties")]
        [Description("License Bindind per feature")]
        [DefaultValue(typeof(string), "")]
        public string QlmLicenseBindingPerFeature {
            // Stored and forwarded to license.LicenseBindingPerFeature when a license object
            // exists.
            get => licenseBindingPerFeature;
            set
            {
                licenseBindingPerFeature = value;
                if (license != null)
                {
                    license.LicenseBindingPerFeature = value;
                }
            }
        }

        [Category("5. QLM License Properties")]
        [Description("Key used to encrypt communication with the QLM License Server. The communication encryption key can be found in the Manage Keys tab in the Sites options.")]
        [XmlIgnoreAttribute()]
        [DefaultValue(typeof(string), "<communication-encryption-key>")]
        public string QlmCommunicationEncryptionKey {
            // XmlIgnore keeps this key out of XML serialization; the value is otherwise forwarded
            // to license.CommunicationEncryptionKey.
            get => communicationEncryptionKey;
            set
            {
                communicationEncryptionKey = value;
                if (license != null)
                {
                    license.CommunicationEncryptionKey = value;
                }
            }
        }

        [Category("6. QLM License Properties - On Premise Floating Licenses")]
        [Description("Password to the floating license database.")]
        [PasswordPropertyText(true)]
        [DefaultValue(typeof(string), "<floating-db-password>")]
        [XmlIgnore]
        public string QlmFloatingDbPassword {
            // PasswordPropertyText masks the value in the property grid; it is kept out of XML
            // serialization and forwarded to the license object.
            get => floatingDbPassword;
            set
            {
                floatingDbPassword = value;
                if (license != null)
                {
                    license.FloatingDbPassword = value;
                }
            }
        }

        [Category("6. QLM License Properties - On Premise Floating Licenses")]
        [Description("Maximum duration of an offline floating license, in hours.")]
        [XmlIgnore]
        [DefaultValue(typeof(int), "24")]
        public int QlmFloatingLicenseMaxOfflineDuration {
            // Passed to the license object unchanged, with no range check on the number of hours.
            get => floatingLicenseMaxOfflineDuration;
            set
            {
                floatingLicenseMaxOfflineDuration = value;
                if (license != null)
                {
                    license.FloatingLicenseMaxOfflineDuration = value;
                }
            }
        }

        [Category("6. QLM License Properties - On Premise Floating Licenses")]
        [Description("Path to the QLM Floating License database.")]
        [XmlIgnore]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string QlmFloatingLicenseDbPath {
            get => floatingLicenseDbPath;
            set
            {
                floatingLicenseDbPath = value;
                // Unlike the other setters, this writes to floatingLicensePage._dbNameLabel without a null check, so floatingLicensePage
                // must already exist when the property is set.
                floatingLicensePage._dbNameLabel.Text = value;
                if (license != null)
                {
                    license.FloatingLicenseDbPath = value;
                }
            }
        }

        [Category("6. QLM License Properties - On Premise Floating Licenses")]
        [Description("Format of the QLM Floating License database.")]
        [XmlIgnore]
        [DefaultValue(typeof(FloatingDbFormat), "Xml")]
        public FloatingDbFormat QlmFloatingLicenseDbFormat {
            get => floatingDbFormat;
            set
            {
                floatingDbFormat = value;
                try
                {
                    string format;
                    // Values ordered above Xml go through the switch; MS_Access and MS_SQL get
                    // their own resource strings, and any other value, including Xml and values
                    // ordered below it, shows XmlFormat.
                    if (floatingDbFormat > FloatingDbFormat.Xml)
                    {
                        switch (floatingDbFormat)
                        {
                            case FloatingDbFormat.MS_Access:
                                format = QlmLicenseResources.Format_1;
                                break;
                            case FloatingDbFormat.MS_SQL:
                                format = QlmLicenseResources.SqlServerFormat;
                                break;
                            default:
                                format = QlmLicenseResources.XmlFormat;
                                break;
                        }
                    }
                    else
                    {
                        format = QlmLicenseResources.XmlFormat;
                    }
                    // Only the combo box is checked for null here, not floatingLicensePage; any
                    // exception in this block is swallowed, so floatingDbFormat keeps the new
                    // value even when the combo text is not updated.
                    if (floatingLicensePage._dbTypeComboBox != null)
                    {
                        floatingLicensePage._dbTypeComboBox.Text = format;
                    }
                }
                catch
                {
                }
            }
        }

        [Category("5. QLM License Properties")]
        [Description("Validate the digital certificate of the QLM DLL.")]
        [DefaultValue(typeof(bool), "True")]
        public bool QlmValidateCertificate {
            get => validateCertificate;
            set
            {
                // The dirty flag is raised only on a real change; assigning the same value leaves
                // licenseDefinitionDirty as it was.
                if (validateCertificate != value)
                {
                    validateCertificate = value;
                    licenseDefinitionDirty = true;
                }
            }
        }

        [Category("5. QLM License Properties")]
        [Description("Store the license keys encrypted in the registry")]
        [DefaultValue(typeof(bool), "True")]
        public bool QlmEncryptLicenseKeysInStore {
            get => encryptLicenseKeysInStore;
            set
            {
                // As with QlmValidateCertificate, licenseDefinitionDirty is set only when the
                // value changes.
                if (encryptLicenseKeysInStore != value)
                {
                    encryptLicenseKeysInStore = value;
                    licenseDefinitionDirty = true;
                }
                // The algorithm is pushed on every set, even an unchanged one, and follows the
                // field: true selects QlmAes_256, false selects ENone.
                if (license != null)
                {
                    if (encryptLicenseKeysInStore)
                    {
                        license.EncryptionAlgorithm = QlmEncryptionAlgorigthm.QlmAes_256;
                    }
                    else
                    {
                        license.EncryptionAlgorithm = QlmEncryptionAlgorigthm.ENone;
                    }
                }
            }
        }

        [Category("1. QLM License Wizard - GUI Properties")]
        [Description("Formats the license key by adding dash separators")]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(typeof(bool), "true")]
        public bool QlmFormatLicenseKey {
            // XmlAttribute makes XmlSerializer write this as an attribute; the setter only updates
            // the field and has no other effect.
            get => formatLicenseKey;
            set
            {
                if (formatLicenseKey != value)
                {
                    formatLicenseKey = value;
                }
            }
        }
    }
}
