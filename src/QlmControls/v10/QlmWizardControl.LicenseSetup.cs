/*
 * Builds and configures the wizard's QlmLicense from the control's own settings, loads the stored
 * activation and computer keys, and validates them. InitializeLicense rebuilds the license object
 * only when its definition is marked dirty or no license exists yet. LoadData calls
 * InitializeLicense, reads keys from storage or a license file, fills gaps from the control's key
 * properties, and then refreshes the wizard. Proxy choices made in a dialog are copied into both
 * the control's fields and the license, then written out encrypted. The two validation methods
 * take the license type from the computer key when present, otherwise from the activation key, and
 * try a hosted-activation token when plain validation fails.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using QlmLicenseLib;
using System.Security;
using System.Security.Principal;
using System.Xml.Serialization;
using PelreBex;



namespace QlmControls.v10
{
    public partial class QlmWizardControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Sets the activation key, shows the computer key and stores the email, then passes the
        /// arguments themselves, not the fields, to RefreshState so wizard state is recomputed from
        /// them.
        /// </summary>
        public void SetAndLoadKeys(string activationKey, string computerKey, string email)
        {
            SetKeys(activationKey);
            DisplaySerialKey(computerKey);
            customerEmail = email;
            RefreshState(activationKey, computerKey, email);
        }


        /// <summary>
        /// Unlike SetAndLoadKeys, this leaves customerEmail untouched and does not call
        /// RefreshState, so wizard state is not recomputed here.
        /// </summary>
        public void SetKeys(string activationKey, string computerKey)
        {
            SetKeys(activationKey);
            DisplaySerialKey(computerKey);
        }

        /// <summary>
        /// Reuses the existing license unless the definition is dirty or missing.
        /// licenseDefinitionDirty is cleared only after every setting below has been applied, so an
        /// exception part-way leaves it set.
        /// </summary>
        protected virtual void InitializeLicense()
        {
            try
            {
                if (licenseDefinitionDirty || license == null)
                {
                    license = new QlmLicense();

                    // Product identity and encryption keys are defined first; the assignments that
                    // follow copy the control's properties onto the license one to one.
                    license.DefineProduct(QlmProductID, QlmProductName, QlmMajorVersion, QlmMinorVersion, encryptionKey, persistenceKey);
                    license.CommunicationEncryptionKey = communicationEncryptionKey;
                    license.DefaultWebServiceUrl = webServiceUrl;
                    license.PublicKey = QlmPublicKey;
                    license.RsaPublicKey = rsaPublicKey;
                    license.PreviousPublicKeys = previousPublicKeys;
                    license.PreviousRsaPublicKeys = previousRsaPublicKeys;
                    license.StoreKeysLocation = storeKeysTo;
                    license.StoreKeysCommonDataFilename = storeKeysCommonDataFilename;
                    license.StoreKeysCommonDataFolder = storeKeysCommonDataFolder;
                    license.StoreKeysOptions = QlmStoreKeysOptions;
                    license.EvaluationPerUser = QlmEvaluationPerUser;
                    license.OverrideKeyStoreRegistry = overrideKeyStoreRegistry;
                    license.EnableMultibyte = MultiByteEncoding;
                    license.EnableSoapExtension = enableSoapExtension;
                    license.CultureName = Locale;
                    // license.KeyFormat = KeyFormat;  (no key-format setting in QlmLicense or the wizard)
                    license.LicenseEngineLibrary = ELicenseEngineLibrary.DotNet;
                    license.MaxDaysOffline = QlmMaxDaysOffline;
                    license.OfflinePeriodExceededAction = offlinePeriodExceededAction;
                    license.ExpiryDateRoundHoursUp = expiryDateRoundHoursUp;
                    license.RedirectorUrl = QlmRedirectorUrl;
                    // The DR site is enabled exactly when a redirector URL is given; a null or
                    // empty URL disables it.
                    license.EnableDRSite = !string.IsNullOrEmpty(QlmRedirectorUrl);
                    license.Timeout = timeout;
                    license.LimitTerminalServerInstances = limitTerminalServerInstances;
                    license.ValidateOnServer = validateLicenseOnServer;
                    license.MaxServerSideValidationFrequency = maxServerSideValidationFrequency;
                    license.UniqueSystemIdentifierExceptions = uniqueSystemIdentifierExceptions;
                    license.ApplicationVersion = QlmApplicationVersion;
                    license.CommunicationProtocolType = communicationProtocolType;
                    // The control's hardwareInfo gets the same identifier exceptions as the
                    // license so both use one list.
                    hardwareInfo.UniqueSystemIdentifierExceptions = uniqueSystemIdentifierExceptions;
                    // license.DetectVirtualMachine = DetectVirtualMachine;  (no virtual-machine detection in QlmLicense or the wizard)
                    // license.VirtualMachineAction = VirtualMachineAction;  (no virtual-machine detection in QlmLicense or the wizard)
                    license.LicenseBinding = QlmLicenseBinding;
                    license.AllowGenericKeys = QlmAllowGenericKeys;
                    license.DownloadLicenseFile = downloadLicenseFile;
                    // license.Features = Features;  (the features are the validated key's own (read-only); the wizard holds none)
                    license.LicenseBindingPerFeature = licenseBindingPerFeature;

                    // When the platform lacks encryption support, the algorithm is forced to ENone
                    // instead of the license default.
                    if (!IsEncryptionSupported)
                    {
                        license.EncryptionAlgorithm = QlmEncryptionAlgorigthm.ENone;
                    }
                    // Simulated date and simulated loss of connectivity are passed through as
                    // configured.
                    license.SimulatedDateTime = simulatedDate;
                    license.SimulateNoConnectivity = simulateNoConnectivity;
                    // license.UseLegacyDecryptionToDecryptTrialPeriodFile = false;  (QlmLicense has no legacy trial-file decryption to turn off)

                    licenseDefinitionDirty = false;
                }
            }
            catch (Exception err)
            {
                // Any failure while building the license is reported in a message box titled with
                // the application name and then swallowed.
                MessageBox.Show(err.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }       
        

        /// <summary>
        /// Does nothing in design mode. Stored keys take precedence over the QlmActivationKey and
        /// QlmComputerKey properties: for example, if storage yields an empty activation key and
        /// the property is "A", the key becomes "A"; if storage yields "B", it stays "B".
        /// </summary>
        public virtual void LoadData()
        {
            // The property values are captured in locals before the fields are overwritten by
            // reference in the read calls below.
            string activationKeyToLoad = null;
            string computerKeyToLoad = null;
            LogMessage(StringTable.GetString2(142467));

            if (!DesignMode)
            {
                InitializeLicense();
                // If InitializeLicense left no license, key reading is skipped but the refresh
                // calls below still run with the current fields.
                if (license != null)
                {
                    // license.WebServiceUseUserPasswordByDefault = isSubscriptionLicense;  (QlmLicense has no such web-service setting)

                    activationKeyToLoad = QlmActivationKey;
                    computerKeyToLoad = QlmComputerKey;

                    // The license file is used only when a path is set and downloadLicenseFile is
                    // true; if reading it returns false, the stored keys are read instead.
                    if (string.IsNullOrEmpty(licenseFilePath) || !downloadLicenseFile)
                    {
                        license.ReadKeysEx(ref activationKey, ref computerKey, ref customerEmail);
                    }
                    else if (!InitFromLicenseFile(licenseFilePath, ref activationKey, ref computerKey, ref customerEmail))
                    {
                        license.ReadKeysEx(ref activationKey, ref computerKey, ref customerEmail);
                    }

                    if (!string.IsNullOrEmpty(activationKeyToLoad) && string.IsNullOrEmpty(activationKey))
                    {
                        activationKey = activationKeyToLoad;
                    }

                    if (!string.IsNullOrEmpty(computerKeyToLoad) && string.IsNullOrEmpty(computerKey))
                    {
                        computerKey = computerKeyToLoad;
                    }
                }

                // The final keys go to RefreshState first, then proxy settings, the wizard display
                // and its state are updated in that order.
                RefreshState(activationKey, computerKey, customerEmail);
                UpdateProxySettings();
                RefreshWizard();
                UpdateWizardState();
            }
        }


        /// <summary>
        /// Hooks OnPageEnter to the email box's Enter event, falling back to GotFocus if that
        /// subscription throws, then repaints the email and offline key boxes.
        /// </summary>
        internal void SubscribeOnlineActivationEvents()
        {
            try
            {
                onlineActivationPage.emailTextBox.Enter += onlineActivationPage.OnPageEnter;
            }
            catch
            {
                onlineActivationPage.emailTextBox.GotFocus += onlineActivationPage.OnPageEnter;
            }

            onlineActivationPage.emailTextBox.Refresh();
            offlineActivationPage.ActivationKeyBox.Refresh();
            offlineActivationPage.SecondaryCodeBox.Refresh();
        }

        /// <summary>
        /// Returns true if the handler removal completed or any of the three Focus calls succeeded,
        /// so true alone does not prove the handler was removed. Each Focus call runs because the
        /// compound assignment always evaluates its right side.
        /// </summary>
        internal bool UnsubscribeOnlineActivationEvents()
        {
            bool result = false;
            try
            {
                onlineActivationPage.emailTextBox.Enter -= onlineActivationPage.OnPageEnter;
                result = true;
            }
            catch
            {
            }

            result |= onlineActivationPage.emailTextBox.Focus();
            result |= offlineActivationPage.ActivationKeyBox.Focus();
            result |= offlineActivationPage.SecondaryCodeBox.Focus();

            return result;
        }

        /// <summary>
        /// Shows the proxy dialog styled with the control's appearance; any result other than OK
        /// leaves fields, license and stored settings unchanged.
        /// </summary>
        internal void ApplyProxySettings()
        {
            QlmProxySettingsFrm proxySettingsForm = new QlmProxySettingsFrm(proxyEnabled, proxyUser, proxyDomain, proxyPwd, proxyHost, proxyPort);
            proxySettingsForm.ApplyAppearance(FormBackColor, FormForeColor, FormFont, LabelForeColor, LabelFont,
                TextBoxBackColor, TextBoxForeColor, TextBoxFont, ButtonBackColor, ButtonForeColor,
                ButtonHoverColor, ButtonFont, ButtonHoverBackColor, ButtonBorderColor, PanelBackColor,
                TitleForeColor, TitleFont, LinkColor, new Color?(BorderColor), new int?(BorderSize), new int?(CornerRadius));

            if (proxySettingsForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            proxyEnabled = proxySettingsForm.ProxyEnabled;
            proxyUser = proxySettingsForm.ProxyUser;
            proxyDomain = proxySettingsForm.ProxyDomain;
            proxyPwd = proxySettingsForm.ProxyPwd;
            useProxyHost = proxySettingsForm.ProxyHostEnabled;
            proxyHost = proxySettingsForm.ProxyHost;
            proxyPort = proxySettingsForm.ProxyPort;

            // With the proxy disabled, user, domain and password on the license are cleared and
            // proxy use is switched off.
            if (proxyEnabled)
            {
                license.ProxyUser = proxySettingsForm.ProxyUser;
                license.ProxyDomain = proxySettingsForm.ProxyDomain;
                // The dialog's password is passed through a NetworkCredential and read back as a
                // string for the license.
                license.ProxyPassword = new System.Net.NetworkCredential(string.Empty, proxySettingsForm.ProxyPwd).Password;
                license.UseProxyServer = true;
            }
            else
            {
                license.ProxyUser = string.Empty;
                license.ProxyDomain = string.Empty;
                license.ProxyPassword = string.Empty;
                license.UseProxyServer = false;
            }

            // When the host option is off, only ProxyHost is cleared; the license keeps its
            // earlier ProxyPort and UseProxyHost values.
            if (useProxyHost)
            {
                license.ProxyHost = proxyHost;
                license.ProxyPort = proxyPort;
                license.UseProxyHost = useProxyHost;
            }
            else
            {
                license.ProxyHost = string.Empty;
            }

            // The formatted settings include the password as held by the license, before the whole
            // string is encrypted below.
            string proxySettings = string.Format(StringTable.GetString2(142662),
                proxySettingsForm.ProxyEnabled, license.ProxyUser, license.ProxyDomain,
                license.ProxyPassword, license.ProxyHost, license.ProxyPort);

            // Encryption takes the current Windows account name along with CookieEncryptionKey.
            proxySettings = Base64Encoder2.Encrypt(proxySettings, WindowsIdentity.GetCurrent().Name, CookieEncryptionKey);

            bool handled = true;
            bool silent = true;
            string errorMessage = string.Empty;

            // The settings go to a file under the license's data file location. handled and silent
            // start true, and a message box appears only if the writer fails and reports the error
            // as unhandled, or as not silent while the license shows error messages.
            if (!CookieStoreWriter.Write(license.DataFileLocation + StringTable.GetString2(142054), proxySettings, QlmStoreKeysOptions, ref handled, ref silent, ref errorMessage))
            {
                if (!handled || (!silent && license.ShowErrorMessages))
                {
                    MessageBox.Show(errorMessage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Resets pages only while IsInitialized is false; otherwise it logs and returns without
        /// changes.
        /// </summary>
        private void ResetWizardPages()
        {
            if (IsInitialized)
            {
                LogMessage(StringTable.GetString2(142291));
                return;
            }

            LogMessage(StringTable.GetString2(142218));

            ResetOnlineActivationPage();
            ResetOfflineActivationPage();

            if (currentPage != null)
            {
                currentPage.Reset();
            }

            // After the pages reset, the current page is marked incomplete, the deactivation check
            // icon is cleared and the back button shows the activate text.
            SetPageCompleted(false);

            deactivationPage.checkIcon.Image = null;
            backButton.Text = Properties.Resources.ActivateButtonText;
        }

        /// <summary>
        /// Temporarily switches key storage to the common-data file so the cookie is stored there
        /// under "LF"; the finally block restores the original location even if storing throws, and
        /// any exception is swallowed.
        /// </summary>
        private void StoreCookie(string cookie)
        {
            EStoreKeysTo keyCopy = license.StoreKeysLocation;
            try
            {
                license.StoreKeysLocation = (QlmLicenseLib.EStoreKeysTo.EFileCommonData);
                license.StoreCookie(cookie, "LF", 0, out _, out _, out _);

            }
            catch
            {

            }
            finally
            {
                license.StoreKeysLocation = keyCopy;
            }
        }

        /// <summary>
        /// Online check: the license type comes from the computer key when it is non-empty,
        /// otherwise from the activation key.
        /// </summary>
        internal bool IsLicenseActivated()
        {
            ELicenseType currentType = ELicenseType.Undefined;
            if (!string.IsNullOrEmpty(computerKey))
            {
                currentType = QlmLicense.GetLicenseTypeFromKey(computerKey);
            }
            else
            {
                currentType = QlmLicense.GetLicenseTypeFromKey(activationKey);
            }

            bool isvalid = license.Validate(currentType);

            if (!isvalid)
            {
                // Only when normal validation fails and a server token exists is hosted activation
                // tried; its status and error feed FinalizeValidation, and an exception there
                // leaves the result false.
                if (!string.IsNullOrEmpty(WebServiceLicenseServerToken))
                {
                    int status = 0;
                    int error = 0;
                    if (license.ValidateHostedActivation(WebServiceLicenseServerToken, ref status, ref error))
                    {
                        try
                        {
                            isvalid = license.FinalizeValidation(status, error);
                        }
                        catch { } // do nothing: isValid already returns false.
                    }
                }
            }

            return isvalid;
        }

        /// <summary>
        /// Same flow as IsLicenseActivated, but uses ValidateOffline and the offline validation
        /// token.
        /// </summary>
        private bool IsLicenseValidOffline()
        {
            ELicenseType currentType = ELicenseType.Undefined;
            if (!string.IsNullOrEmpty(computerKey))
            {
                currentType = QlmLicense.GetLicenseTypeFromKey(computerKey);
            }
            else
            {
                currentType = QlmLicense.GetLicenseTypeFromKey(activationKey);
            }

            bool isvalid = license.ValidateOffline(currentType);

            if (!isvalid)
            {
                if (!string.IsNullOrEmpty(OfflineValidationToken))
                {
                    int status = 0;
                    int error = 0;
                    if (license.ValidateHostedActivation(OfflineValidationToken, ref status, ref error))
                    {
                        try
                        {
                            isvalid = license.FinalizeValidation(status, error);
                        }
                        catch { } // do nothing: isValid already returns false.
                    }
                }
            }

            return isvalid;
        }

        /// <summary>
        /// Returns an empty string when the license is not bound to the computer name, otherwise
        /// the machine name.
        /// </summary>
        private string GetMachineIdentifier()
        {
            if (!BindToComputerName) return string.Empty;
            return Environment.MachineName;
        }
    }
}
