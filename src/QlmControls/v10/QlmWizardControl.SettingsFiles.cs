/*
 * Loads, saves and localizes the wizard control's settings as XML. The full settings go through an
 * XmlSerializer for QlmWizardProperties2, read from a string (LoadSettingsXml) or a file
 * (LoadSettings) and applied with CopyFromClone, and then Initialize runs. SaveSettings writes
 * that serialized clone to the main file. It then writes a second, hand-built XML file of display
 * texts into a per-language subfolder whose path GetLocalizedFilename derives, and
 * ReadSettingsFile reads that same element layout back. Most errors end in a message box rather
 * than an exception, except deserialization in LoadSettings, which reaches the caller.
 */
using DevExpress.XtraEditors;
using MimeKit;
using QlmLicenseLib;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Management;
using System.Net.Mail;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Principal;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Qlmsvc;
using PelreBex;

namespace QlmControls.v10
{
    public partial class QlmWizardControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Applies settings from an XML string instead of a file. A null or empty string does
        /// nothing beyond setting and clearing isInitializing. Unlike LoadSettings, it does not
        /// save the current keys or display flags before the copy, so the string's values replace
        /// them.
        /// </summary>
        public void LoadSettingsXml(string settingsXml)
        {
            try
            {
                // isInitializing is true for the whole load and is cleared in finally, even when loading
                // throws.
                isInitializing = true;

                if (!string.IsNullOrEmpty(settingsXml))
                {
                    // The UTF-8 preamble decoded as text is the single character U+FEFF. A string
                    // read from a file saved with a BOM can still begin with it, so it is removed
                    // before the text reaches the XML reader.
                    string BOM = Encoding.UTF8.GetString(Encoding.UTF8.GetPreamble());

                    if (settingsXml.StartsWith(BOM))
                        settingsXml = settingsXml.Substring(BOM.Length);

                    using (XmlReader xmlReader = XmlReader.Create(new StringReader(settingsXml)))
                    {
                        using (QlmWizardProperties2 clone = (QlmWizardProperties2)(new XmlSerializer(typeof(QlmWizardProperties2)).Deserialize(xmlReader)))
                        {
                            xmlReader.Close();
                            this.CopyFromClone(clone, this);
                        }
                    }

                    // The product key is read after the copy and written back through
                    // SetProductKey only after isSubscriptionLicense has been refreshed from the
                    // current license.
                    string productKey = GetProductKey();

                    if (license != null)
                        isSubscriptionLicense = license.IsLicenseTypeASubscriptionLicense(license.LicenseType);

                    SetProductKey(productKey);

                    // licenseModel is reset to ELicenseModel.none after every load, in both this method
                    // and LoadSettings.
                    licenseModel = ELicenseModel.none;

                    // The dirty flag is raised before Initialize so that call sees the definition
                    // as changed.
                    licenseDefinitionDirty = true;
                    Initialize();
                }
            }
            catch (XmlException exception)
            {
                MessageBox.Show(exception.ToString(), "XML Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InvalidOperationException exception)
            {
                // XmlSerializer reports malformed or mismatched content as an
                // InvalidOperationException that wraps the underlying error, so the inner
                // exception is the one shown.
                MessageBox.Show(exception.InnerException.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                isInitializing = false;
            }
        }

        public bool LoadSettings(string filename)
        {
            return LoadSettings(filename, "", false);
        }

        public bool LoadSettings(string filename, string locale)
        {
            return LoadSettings(filename, locale, false);
        }

        /// <summary>
        /// Loads a settings file in two phases: it deserializes the file, then applies it while
        /// keeping the keys and flags the control already held. It returns true only when the
        /// second phase completes. A file that does not exist returns false without resetting
        /// anything.
        /// </summary>
        public bool LoadSettings(string filename, string locale, bool delayInitialization)
        {
            bool found = false;

            filename = filename.Trim();
            if (File.Exists(filename))
            {
                ResetControlPanels();

                QlmWizardProperties2 clone = null;

                // Errors from this first phase are rethrown to the caller rather than shown. The
                // finally block still resets panel options and clears isInitializing before the
                // exception leaves.
                try
                {
                    isInitializing = true;
                    // translationFilePath keeps the last loaded path. ProcessLocaleFiles uses it to find language
                    // files.
                    translationFilePath = filename;

                    using (TextReader textReader = new StreamReader(filename))
                    {
                        clone = (QlmWizardProperties2)(new XmlSerializer(typeof(QlmWizardProperties2)).Deserialize(textReader));
                        textReader.Close();
                    }
                }
                catch (System.Xml.XmlException)
                {
                    throw;
                }
                catch (System.InvalidOperationException)
                {
                    throw;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    ResetControlPanelOptions();
                    isInitializing = false;
                }

                try
                {
                    isInitializing = true;

                    // The panels are reset a second time because the first phase's finally block
                    // ran ResetControlPanelOptions after the first reset.
                    ResetControlPanels();

                    // These values are captured before CopyFromClone overwrites them, so that the
                    // activation key, computer key, product key and OEM setting survive loading a
                    // file. They are restored below in a fixed order once the copy and any locale
                    // file are applied.
                    string productKey = GetProductKey();
                    string activationKeyValue = QlmActivationKey;
                    string computerKeyValue = ComputerKey;
                    bool oemActivation = GetOemActivation();
                    bool exceptionEnabled = GetExceptionEnabled();
                    bool userConsentRequired = GetUserConsentRequired();
                    bool showCopyrightNotice = GetShowCopyrightNotice();
                    bool showLicenseLabel = GetShowLicenseLabel();
                    bool showProductVersion = GetShowProductVersion();
                    string productName = GetProductName();

                    // The clone is disposed right after copying, so nothing later in this method
                    // may read from it.
                    CopyFromClone(clone, this);

                    if (clone != null)
                    {
                        clone.Dispose();
                    }

                    // The locale must be an ESupportedLocales name. Enum.Parse throws on any other
                    // value, and that exception is swallowed here, leaving the main settings
                    // applied but no translated texts.
                    if (!string.IsNullOrEmpty(locale))
                    {
                        try
                        {
                            QlmLanguageCode = (ESupportedLocales)Enum.Parse(typeof(ESupportedLocales), locale);
                            // Example: for C:\cfg\app.xml and locale xx the path is
                            // C:\cfg\xx\app.wizard.xx.xml. Because no folder is created here, a
                            // missing folder yields an empty path, which ReadSettingsFile ignores.
                            string path = GetLocalizedFilename(filename, locale, false);
                            ReadSettingsFile(path, this);
                        }
                        catch
                        { }
                    }

                    if (license != null)
                        isSubscriptionLicense = license.IsLicenseTypeASubscriptionLicense(license.LicenseType);

                    QlmActivationKey = activationKeyValue;

                    ComputerKey = computerKeyValue;

                    SetProductKey(productKey);

                    licenseModel = ELicenseModel.none;

                    SetOemActivation(oemActivation);

                    SetDelayInitialization(delayInitialization);

                    // The five display flags are put back only when a product name was already set
                    // before loading. With an empty product name, the flags come from the file.
                    if (!string.IsNullOrEmpty(productName))
                    {
                        SetExceptionEnabled(exceptionEnabled);
                        SetUserConsentRequired(userConsentRequired);
                        SetShowCopyrightNotice(showCopyrightNotice);
                        SetShowLicenseLabel(showLicenseLabel);
                        SetShowProductVersion(showProductVersion);
                    }

                    licenseDefinitionDirty = true;
                    // With delayed initialization, Initialize is given UNSETVALUE instead of
                    // running its parameterless form.
                    if (delayInitialization)
                        Initialize(UNSETVALUE);
                    else
                        Initialize();

                    // found is set only after every step above succeeds. An exception here is
                    // shown in a message box, and the method then returns false.
                    found = true;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.ToString(), "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    ResetControlPanelOptions();
                    isInitializing = false;
                }
            }

            return found;
        }

        /// <summary>
        /// Writes the main settings file and then the localized text file. errorMessage is assigned
        /// only on failure and keeps its incoming value on success. WriteSettingsFile reports its
        /// own errors, so a failure there still returns true.
        /// </summary>
        public bool SaveSettings(string filename, string featuresDefinition, ref string errorMessage)
        {
            bool success = false;
            try
            {
                XmlWriterSettings writerSet = new XmlWriterSettings();
                writerSet.Indent = true;
                writerSet.IndentChars = "\t";
                // UTF8Encoding(false) writes no byte order mark, and CloseOutput makes Close
                // release the file handle the writer opened.
                writerSet.Encoding = new UTF8Encoding(false);
                writerSet.CloseOutput = true;

                QlmWizardProperties2 clone = this.MakeClone();
                // LastSaved and FeaturesDefinition are set only on the serialized clone, not on
                // the control itself.
                clone.LastSaved = DateTime.Now;
                clone.FeaturesDefinition = featuresDefinition;

                XmlWriter xmlWriter = XmlWriter.Create(filename, writerSet);
                (new XmlSerializer(typeof(QlmWizardProperties2))).Serialize(xmlWriter, clone);

                xmlWriter.Close();

                // Passing true creates the language folder when needed. For en-GB the path is
                // empty, so no localized file is written.
                string t = GetLocalizedFilename(filename, clone.LocaleID.ToString(), true);

                WriteSettingsFile(t, this);

                success = true;
            }
            catch (XmlException e)
            {
                errorMessage = e.ToString();
                MessageBox.Show(e.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (InvalidOperationException e)
            {
                errorMessage = e.ToString();
                MessageBox.Show(e.InnerException.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                errorMessage = exception.ToString();
                MessageBox.Show(exception.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return success;
        }

        /// <summary>
        /// Builds the path of a language's text file: a subfolder named after the language code,
        /// next to filename, holding name.wizard.code.ext. Example: D:\s\prod.xml with fr-FR gives
        /// D:\s\fr-FR\prod.wizard.fr-FR.xml. It returns an empty string for en-GB in any letter
        /// case, on any error, and when the folder neither exists nor gets created.
        /// </summary>
        internal string GetLocalizedFilename(string filename, string languageCode, bool createLanguageFolder)
        {
            string LangResources = string.Empty;
            try
            {
                if (string.Compare(languageCode, "en-GB", true) == 0)
                    return string.Empty;

                // A null or empty code falls back to en-US. The en-GB check above runs first and
                // is never true for an empty code.
                if (string.IsNullOrEmpty(languageCode))
                    languageCode = "en-US";

                string extension = Path.GetExtension(filename);

                string folder = Path.Combine(Path.GetDirectoryName(filename), languageCode);
                if (!Directory.Exists(folder))
                {
                    if (createLanguageFolder)
                    {
                        try
                        {
                            Directory.CreateDirectory(folder);
                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(exception.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // This is checked again after the create attempt, so a failed CreateDirectory
                // leads to an empty result rather than a path into a missing folder.
                if (Directory.Exists(folder))
                {
                    LangResources = Path.Combine(folder, Path.GetFileNameWithoutExtension(filename));

                    LangResources = string.Concat(LangResources, ".wizard.", languageCode, extension);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return LangResources;
        }

        /// <summary>
        /// Writes a WizardProperties root element with a Version attribute and one child element
        /// per display text. The element names must match those that ReadSettingsFile looks up. An
        /// empty filename writes nothing.
        /// </summary>
        private void WriteSettingsFile(string filename, QlmWizardControl control)
        {
            try
            {
                if (!string.IsNullOrEmpty(filename))
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    XmlNode xmlNode = xmlDocument.AppendChild(xmlDocument.CreateElement("WizardProperties"));
                    XmlAttribute versionAttribute = xmlDocument.CreateAttribute("Version");
                    versionAttribute.Value = control.Version.ToString();
                    xmlNode.Attributes.Append(versionAttribute);
                    SetChildValue(xmlNode, "Icon", control.GetImage());
                    SetChildValue(xmlNode, "ProductName", control.GetProductNameText());
                    SetChildValue(xmlNode, "ActivationKey", control.GetActivationKeyText());
                    SetChildValue(xmlNode, "ComputerKey", control.GetComputerKeyText());
                    SetChildValue(xmlNode, "ProductID", control.GetProductIDText());
                    SetChildValue(xmlNode, "ActivationPageUrl", control.GetActivationPageUrlText());
                    SetChildValue(xmlNode, "OrderNo", control.GetOrderNoText());
                    SetChildValue(xmlNode, "LastName", control.GetLastNameText());
                    SetChildValue(xmlNode, "FirstName", control.GetFirstNameText());
                    SetChildValue(xmlNode, "CompanyName", control.GetCompanyNameText());
                    SetChildValue(xmlNode, "EmailAddress", control.GetEmailAddressText());
                    SetChildValue(xmlNode, "Username", control.GetUsernameText());
                    SetChildValue(xmlNode, "BusinessPhone", control.GetBusinessPhoneText());
                    SetChildValue(xmlNode, "MobilePhone", control.GetMobilePhoneText());
                    SetChildValue(xmlNode, "AddressLine1", control.GetAddressLine1Text());
                    SetChildValue(xmlNode, "AddressLine2", control.GetAddressLine2Text());
                    SetChildValue(xmlNode, "AddressLine3", control.GetAddressLine3Text());
                    SetChildValue(xmlNode, "AddressLine4", control.GetAddressLine4Text());
                    SetChildValue(xmlNode, "AddressLine5", control.GetAddressLine5Text());
                    SetChildValue(xmlNode, "AddressLine6", control.GetAddressLine6Text());
                    SetChildValue(xmlNode, "AddressLine7", control.GetAddressLine7Text());
                    SetChildValue(xmlNode, "AddressLine8", control.GetAddressLine8Text());
                    SetChildValue(xmlNode, "AddressLine9", control.GetAddressLine9Text());
                    SetChildValue(xmlNode, "AddressLine10", control.GetAddressLine10Text());
                    SetChildValue(xmlNode, "AddressLine11", control.GetAddressLine11Text());
                    SetChildValue(xmlNode, "AddressLine12", control.GetAddressLine12Text());
                    SetChildValue(xmlNode, "ActivateLicenseButtonText", control.GetActivateLicenseButtonText());
                    SetChildValue(xmlNode, "LicenseRequestButtonText", control.GetLicenseRequestButtonText());
                    SetChildValue(xmlNode, "GotoPurchaseUrlButtonText", control.GetGotoPurchaseUrlButtonText());
                    SetChildValue(xmlNode, "ManualActivationButtonText", control.GetManualActivationButtonText());
                    SetChildValue(xmlNode, "CheckActivationStatusButtonText", control.GetCheckActivationStatusButtonText());
                    SetChildValue(xmlNode, "PrimaryButtonLabel", control.GetPrimaryButtonLabel());
                    // Save replaces any existing file at this path.
                    xmlDocument.Save(filename);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the per-language text file and pushes each element's text into the matching setter
        /// of control. A blank name or a missing file returns without changing anything. Any
        /// element absent from the file reaches its setter as string.Empty, because GetChildValue
        /// returns that for a missing node.
        /// </summary>
        internal void ReadSettingsFile(string filename, QlmWizardControl control)
        {
            XmlDocument xmlDocument = null;
            XmlNode xmlNode = null;

            try
            {
                if (string.IsNullOrWhiteSpace(filename))
                    return;

                if (!File.Exists(filename))
                    return;

                xmlDocument = new XmlDocument();
                xmlDocument.Load(filename);
                // SelectSingleNode on the document matches only a root element named
                // WizardProperties, the name WriteSettingsFile uses.
                xmlNode = xmlDocument.SelectSingleNode("WizardProperties");

                control.SetImage(GetChildValue(xmlNode, "Icon"));
                control.SetProductNameText(GetChildValue(xmlNode, "ProductName"));
                control.SetActivationKeyText(GetChildValue(xmlNode, "ActivationKey"));
                control.SetComputerKeyText(GetChildValue(xmlNode, "ComputerKey"));
                control.SetProductIDText(GetChildValue(xmlNode, "ProductID"));
                control.SetActivationPageUrlText(GetChildValue(xmlNode, "ActivationPageUrl"));
                control.SetOrderNoText(GetChildValue(xmlNode, "OrderNo"));
                control.SetLastNameText(GetChildValue(xmlNode, "LastName"));
                control.SetFirstNameText(GetChildValue(xmlNode, "FirstName"));
                control.SetCompanyNameText(GetChildValue(xmlNode, "CompanyName"));
                control.SetEmailAddressText(GetChildValue(xmlNode, "EmailAddress"));
                control.SetUsernameText(GetChildValue(xmlNode, "Username"));
                control.SetBusinessPhoneText(GetChildValue(xmlNode, "BusinessPhone"));
                control.SetMobilePhoneText(GetChildValue(xmlNode, "MobilePhone"));
                control.SetAddressLine1Text(GetChildValue(xmlNode, "AddressLine1"));
                control.SetAddressLine2Text(GetChildValue(xmlNode, "AddressLine2"));
                control.SetAddressLine3Text(GetChildValue(xmlNode, "AddressLine3"));
                control.SetAddressLine4Text(GetChildValue(xmlNode, "AddressLine4"));
                control.SetAddressLine5Text(GetChildValue(xmlNode, "AddressLine5"));
                control.SetAddressLine6Text(GetChildValue(xmlNode, "AddressLine6"));
                control.SetAddressLine7Text(GetChildValue(xmlNode, "AddressLine7"));
                control.SetAddressLine8Text(GetChildValue(xmlNode, "AddressLine8"));
                control.SetAddressLine9Text(GetChildValue(xmlNode, "AddressLine9"));
                control.SetAddressLine10Text(GetChildValue(xmlNode, "AddressLine10"));
                control.SetAddressLine11Text(GetChildValue(xmlNode, "AddressLine11"));
                control.SetAddressLine12Text(GetChildValue(xmlNode, "AddressLine12"));
                control.SetActivateLicenseButtonText(GetChildValue(xmlNode, "ActivateLicenseButtonText"));
                control.SetLicenseRequestButtonText(GetChildValue(xmlNode, "LicenseRequestButtonText"));
                control.SetGotoPurchaseUrlButtonText(GetChildValue(xmlNode, "GotoPurchaseUrlButtonText"));
                control.SetManualActivationButtonText(GetChildValue(xmlNode, "ManualActivationButtonText"));
                control.SetCheckActivationStatusButtonText(GetChildValue(xmlNode, "CheckActivationStatusButtonText"));
                control.SetPrimaryButtonLabel(GetChildValue(xmlNode, "PrimaryButtonLabel"));
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For each ESupportedLocales name except the case-sensitive "default", this looks for that
        /// language's text file beside the last loaded settings file. It backs up each file found
        /// through IsFile.Backup and then deletes it. Nothing happens until LoadSettings has set
        /// translationFilePath.
        /// </summary>
        private void ProcessLocaleFiles()
        {
            string backupFilename = string.Empty;
            string[] supportedLocales = Enum.GetNames(typeof(ESupportedLocales));
            if (!string.IsNullOrEmpty(translationFilePath))
            {
                foreach (string locale in supportedLocales)
                {
                    if (string.Equals(locale, "default"))
                        continue;

                    // For en-GB the path is empty, and File.Exists returns false for an empty
                    // path, so that entry is skipped.
                    string filename = GetLocalizedFilename(translationFilePath, locale, false);
                    if (File.Exists(filename))
                    {
                        // backupFilename is overwritten on each iteration and not used afterwards
                        // in this method.
                        IsFile.Backup(filename, "backup", ref backupFilename);
                        File.Delete(filename);
                    }
                }
            }
        }

        /// <summary>
        /// Always appends a new element, so writing the same property twice leaves two elements.
        /// GetChildValue then returns only the first.
        /// </summary>
        private void SetChildValue(XmlNode parentNode, string property, string value)
        {
            try
            {
                parentNode.AppendChild(parentNode.OwnerDocument.CreateElement(property)).InnerText = value;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The property name is evaluated as an XPath relative to parentNode, so plain element
        /// names select direct children only. It returns string.Empty when no child matches or when
        /// the lookup throws.
        /// </summary>
        private string GetChildValue(XmlNode parentNode, string property)
        {
            try
            {
                XmlNode childNode = parentNode.SelectSingleNode(property);
                if (childNode != null)
                    return childNode.InnerText;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return string.Empty;
        }

        /// <summary>
        /// Forwards to the three-argument overload with an empty third argument.
        /// </summary>
        public void SetAndLoadKeys(string activationKey, string computerKey)
        {
            SetAndLoadKeys(activationKey, computerKey, string.Empty);
        }
    }
}
