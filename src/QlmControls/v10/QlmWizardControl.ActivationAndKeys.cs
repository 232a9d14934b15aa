/*
 * Handles license activation and key loading for the wizard control. ActivateLicense sends a key,
 * authorization code or user credentials to the web service, parses the reply, saves the license
 * and updates the wizard pages. LoadKeys picks which stored or supplied key to show and validate,
 * checks it locally and optionally on the server, and falls back to a clean license when there is
 * no key or the server rejects it. Both methods work through shared state on the control: the
 * license object, licenseStatus, QlmActivationKey, activationKey, computerKey, licenseError,
 * activationCompleted, licenseFileSaved and the page text boxes. Helpers read proxy settings from
 * an encrypted data file and copy properties or fields between wizard controls by reflection.
 */
namespace QlmControls.v10
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using System.Security;
    using DevExpress.XtraWizard;
    using DevExpress.XtraEditors;
    using System.Reflection;
    using QlmLicenseLib;
    using System.Diagnostics;

    public partial class QlmWizardControl : UserControl, ISupportInitialize
    {

        #region Page Properties

        /// <summary>
        /// Returns true only when the server reply parses and the license file is saved. Any
        /// exception sets the status to EKeyLocked and returns false. The finally block restores
        /// the cursor on every path.
        /// </summary>
        private bool ActivateLicense(EActivationMethod activationMethod, string email, string username, SecureString pwd)
        {
            bool validLicense = false;

            string computerID = QlmComputerID;
            string onlineKey = string.Empty;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Refresh();
                // The text of the online page's emailTextBox is taken as the key. The default
                // activation path sends it to the server and uses it for the reference count
                // lookup.
                string key = onlineActivationPage.emailTextBox.Text.Trim();
                // The registration page email is used only when no email was passed in and that
                // page is shown. Otherwise email stays as passed.
                if (string.IsNullOrEmpty(email))
                {
                    if (showUserRegistrationPage) email = registerUserPage.userEmail.Text.Trim();
                }

                // Always gives true. NonCloudLicenses gives true unless the current license type
                // is a cloud license. Any other setting leaves it false.
                bool incActCount = false;
                if (incrementActivationCount == EIncrementActivationCount.Always)
                {
                    incActCount = true;
                }
                else if (incrementActivationCount == EIncrementActivationCount.NonCloudLicenses)
                {
                    incActCount = !license.IsLicenseTypeACloudLicense(license.LicenseType);
                }

                if (activationMethod == EActivationMethod.AuthorizationCode)
                {
                    // A reference count above zero for this email means an earlier successful
                    // activation was recorded, so this call does not ask the server to raise the
                    // activation count.
                    if (ReferenceCount.GetReferenceCount(referenceCount, email) > 0)
                    {
                        incActCount = false;
                    }
                    license.ActivateLicenseByAuthorizationCodeEx2(webServiceUrl, authorizationCode, computerID, System.Net.Dns.GetHostName(), qlmVersion, qlmUserData, string.Empty, email, incActCount, out onlineKey);

                }
                else if (activationMethod == EActivationMethod.BasicAuthentication)
                {
                    if (ReferenceCount.GetReferenceCount(referenceCount, username) > 0)
                    {
                        incActCount = false;
                    }

                    // The SecureString is turned into plain text through NetworkCredential so it
                    // can be passed to the web service call.
                    license.ActivateLicenseByBasicAuthentication(webServiceUrl, username, new System.Net.NetworkCredential(string.Empty, pwd).Password, computerID, System.Net.Dns.GetHostName(), qlmVersion, qlmUserData, string.Empty, incActCount, out onlineKey);


                }
                else
                {
                    if (ReferenceCount.GetReferenceCount(referenceCount, key) > 0)
                    {
                        incActCount = false;
                    }

                    // Detection of a terminal server decides which computer type is reported to
                    // the server with the activation.
                    EComputerType computerType = new QlmHardware().RunningOnTerminalServer() ? EComputerType.TerminalServer : EComputerType.PC;

                    license.ActivateLicenseForUserEx4(webServiceUrl, key, email, computerID, System.Net.Dns.GetHostName(), qlmVersion, qlmUserData, string.Empty, computerType, true, incActCount, enforcedProductProperties, out onlineKey);
                }


                ILicenseInfo licInfo = new LicenseInfo();
                string licenseFile = string.Empty;

                // ParseResults fills licInfo and licenseFile from the server reply. A false result
                // goes to the branch that marks the key invalid and disables wizard navigation.
                if (license.ParseResults(onlineKey, ref licInfo, ref licenseFile))
                {
                    // From here on, key holds the activation key returned by the server, not the
                    // text the user typed.
                    key = licInfo.ActivationKey.Trim();
                    // With QlmShowCustomerEmailInsteadOfActivationKey, the email or username is shown as the activation key
                    // instead of the server key. The server key is still the one saved and
                    // validated.
                    if (activationMethod == EActivationMethod.AuthorizationCode && showCustomerEmailInsteadOfActivationKey)
                    {
                        QlmActivationKey = email;
                    }
                    else if (activationMethod == EActivationMethod.BasicAuthentication && showCustomerEmailInsteadOfActivationKey)
                    {
                        QlmActivationKey = username;
                    }
                    else
                    {
                        QlmActivationKey = key;
                    }

                    // The server key and computer key are saved, whatever value was displayed
                    // above. licenseStatus is read back from the license after the save.
                    licenseFileSaved = license.SaveLicense(key, licInfo.ComputerKey, computerID, ref licenseFile);
                    licenseStatus = (int)license.GetStatus();

                    // The reference count is raised for the server key once parsing succeeds, even
                    // when the save below fails.
                    ReferenceCount.IncrementCount(referenceCount, key);

                    if (licenseFileSaved)
                    {
                        this.UpdateKeyValues();

                        string description = string.Empty;
                        // A demo key with a KeyDescription shows that description on the wizard
                        // bar. Every other case shows the formatted valid text with the license
                        // file.
                        if (HasFlags((ELicenseStatus)licenseStatus, ELicenseStatus.EKeyDemo) && !string.IsNullOrEmpty(KeyDescription))
                        {
                            description = KeyDescription;
                        }
                        else
                        {
                            description = string.Format(Strings.LicensedTo, Strings.Valid, licenseFile);
                        }

                        InstallWizardBar(description, true);

                        welcomePage.text.Text = string.Format(Strings.Valid);
                        ShowResultMessage(Properties.Resources.ActivationSucceeded, true);
                        SetResultImages(QlmResultSuccessImage48, true);
                        RefreshPages();
                        UpdateLicenseStatus((ELicenseStatus)licenseStatus);
                        DisplayLicenseInfo(license);
                        offlineActivationPage.SecondaryCodeBox.Text = licInfo.ComputerKey;
                        licInfo.ActivationKey = key;

                        bool isWarning = false;
                        bool silent = false;
                        string errorMessage = null;

                        // Keys are checked again after the UI is updated. If isWarning is false,
                        // the error is always shown. If isWarning is true, it is shown only when
                        // silent is false and ShowWarnings is set. The activation still returns
                        // true either way.
                        if (!license.ValidateLicenseKeys(licInfo.ActivationKey, licInfo.ComputerKey, email, ref isWarning, ref silent, ref errorMessage))
                        {
                            if (!isWarning || (!silent && license.ShowWarnings))
                            {
                                if (string.IsNullOrEmpty(errorMessage))
                                {
                                    errorMessage = Strings.ActivationFailed;
                                }
                                MessageBox.Show(this, errorMessage, Strings.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        // These fields keep the keys that LoadKeys and other members read later.
                        activationKey = licInfo.ActivationKey;
                        computerKey = licInfo.ComputerKey;
                        // licenseError is cleared only after a successful save. LoadKeys later derives
                        // activationCompleted from it.
                        licenseError = false;

                        // LicenseModified runs after the key fields and licenseError are updated,
                        // so it sees the new state.
                        LicenseModified();
                        validLicense = true;
                    }
                    else
                    {
                        string message = string.Format(Strings.LicensedTo, Strings.Invalid, licenseFile);
                        InstallWizardBar(message, true);
                        ShowResultMessage(Properties.Resources.ActivationFailed, true);
                        SetResultImages(QlmResultErrorImage48, true);
                    }

                }
                else
                {
                    // An unparsable reply sets the status to EKeyInvalid and disables navigation.
                    // The save path that fails does not disable navigation.
                    licenseStatus = (int)ELicenseStatus.EKeyInvalid;
                    string message = string.Format(Strings.LicensedTo, Strings.Invalid, licenseFile);
                    InstallWizardBar(message, true);
                    ShowResultMessage(Properties.Resources.ActivationFailed, true);
                    SetResultImages(QlmResultErrorImage48, true);

                    SetNavigationEnabled(false);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the server calls or UI updates end here. The exception message
                // replaces the license file text in the wizard bar.
                licenseStatus = (int)ELicenseStatus.EKeyLocked;
                string message = string.Format(Strings.LicensedTo, Strings.Invalid, ex.Message);
                InstallWizardBar(message, true);
                ShowResultMessage(Properties.Resources.ActivationFailed, true);
                SetResultImages(QlmResultErrorImage48, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return validLicense;

        }

        /// <summary>
        /// LoadKeys
        /// </summary>
        /// <param name="activationKey"></param>
        /// <param name="computerKey"></param>
        /// <param name="email"></param>
        protected virtual void LoadKeys(string activationKey, string computerKey, string email)
        {
            // In the designer only the demo status is shown and all key handling is skipped.
            if (DesignMode || QlmDesignMode)
            {
                UpdateLicenseStatus(ELicenseStatus.EKeyDemo);
                return;
            }

            bool storeKeys = false;

            // offlineActivationKey ends up as the key that gets validated: the computerKey if one
            // is given, else the activationKey argument, else the current QlmActivationKey.
            string offlineActivationKey = QlmActivationKey;

            // Stays true unless a computer key is supplied, in which case the key is fully
            // checked, not only validated.
            bool validateOnly = true;

            // Precedence: an email with QlmShowCustomerEmailInsteadOfActivationKey first, then the activationKey argument,
            // then the current ActivationKey. Only that last case writes the keys back to storage
            // after validation.
            if (!string.IsNullOrEmpty(email) && showCustomerEmailInsteadOfActivationKey)
            {
                // Example: an email plus the flag shows the email in the key box, while the
                // activationKey argument is still the one validated.
                QlmActivationKey = email;
                offlineActivationKey = activationKey;
            }
            else if (!string.IsNullOrEmpty(activationKey))
            {
                QlmActivationKey = FormatKey(activationKey);
                offlineActivationKey = activationKey;
            }
            else if (!string.IsNullOrEmpty(offlineActivationKey))
            {
                // Only a key taken from the current QlmActivationKey is written back to storage
                // after it validates.
                storeKeys = true;
                QlmActivationKey = FormatKey(offlineActivationKey);
            }
            else
            {
                // With no key from any source, the display is cleared and the license is marked as
                // not saved.
                QlmActivationKey = string.Empty;
                licenseFileSaved = false;
            }

            // A supplied computer key is formatted into the offline page and, unless only
            // deactivation is offered, into the deactivation page. It becomes the key validated
            // with validateOnly set to false.
            if (!string.IsNullOrEmpty(computerKey))
            {
                string ckey = FormatKey(computerKey);
                offlineActivationPage.SecondaryCodeBox.Text = ckey;
                if (!DeactivationOnly)
                {
                    deactivationPage.codeTextBox.Text = ckey;
                }
                offlineActivationKey = computerKey;
                validateOnly = false;
            }
            else
            {
                offlineActivationPage.SecondaryCodeBox.Text = string.Empty;
            }

            // The response box is filled here and filled again at the end, after validation and
            // any clean reload may have changed the state.
            offlineActivationPage.ResponseBox.Text = GetLicenseIdentifier(computerKey);

            // The Finish button serves as the buy-now button and is shown when either a caption or
            // a handler is set.
            ButtonFinish.Visible = !string.IsNullOrEmpty(this.buyNowCaption) || buyNowHandler != null;

            bool keyAgreement = true;
            string activationKeyOutput = string.Empty;
            bool activationSuccessful = false;

            if (!string.IsNullOrEmpty(offlineActivationKey))
            {
                // After a local pass, storeKeys saves the validated key with an empty second key.
                if (ValidateLicenseKey(offlineActivationKey, validateOnly, true, true, out keyAgreement, out activationKeyOutput, out activationSuccessful))
                {
                    if (storeKeys)
                    {
                        license.StoreKeys(offlineActivationKey, string.Empty);
                    }

                    // activationCompleted reflects the inverse of licenseError after a successful local validation. A
                    // server rejection below clears it.
                    activationCompleted = !licenseError;

                    // The server check uses the activationKey and computerKey arguments, not the
                    // displayed key.
                    if (license.ValidateOnServer)
                    {
                        string response = string.Empty;
                        ILicenseInfo licInfo = new LicenseInfo();
                        EServerErrorCode returnErrorCode = EServerErrorCode.NoError;

                        if (!license.ValidateLicenseOnServerEx2(string.Empty, activationKey, computerKey, GetLicenseIdentifier(computerKey), System.Net.Dns.GetHostName(), false, ref licInfo, out returnErrorCode, out response))
                        {
                            // Revoked maps to EKeyRevoked and expired to EKeyExpired. Illegal and
                            // every other error code map to EKeyLocked. Each then clears
                            // activationCompleted, reloads a clean license and puts the server
                            // response into the key boxes.
                            if (returnErrorCode == EServerErrorCode.License_Revoked)
                            {
                                licenseStatus = (int)ELicenseStatus.EKeyRevoked;
                            }
                            else if (returnErrorCode == EServerErrorCode.License_Expired)
                            {
                                licenseStatus = (int)ELicenseStatus.EKeyExpired;
                            }
                            else if (returnErrorCode == EServerErrorCode.License_Illegal)
                            {
                                licenseStatus = (int)ELicenseStatus.EKeyLocked;
                            }
                            else
                            {
                                licenseStatus = (int)ELicenseStatus.EKeyLocked;

                            }

                            activationCompleted = false;

                            LoadCleanLicense();

                            SetLicenseKey(response);
                        }

                        // The license model is taken from the server reply whenever it is not
                        // none, whether validation passed or failed.
                        if (licInfo.LicenseModel != ELicenseModel.none)
                        {
                            licenseModel = licInfo.LicenseModel;
                        }
                    }
                }
            }
            else    // license key is blank.
            {
                // A blank key reloads a clean license and empties the key boxes on every page.
                LoadCleanLicense();

                SetLicenseKey(string.Empty);
            }

            offlineActivationPage.ResponseBox.Text = GetLicenseIdentifier(computerKey);

            Invalidate();
        }

        /// <summary>
        /// Reads the proxy file from the license data folder and decrypts it with the upper-cased
        /// machine name and ProxySettingsKey. The result is split on ';'. Fewer than 4 fields
        /// changes nothing. Fields 0 to 3 set enabled, user, domain and password. The host and port
        /// are read only when there are exactly 6 fields, so a file with 5 stops after the
        /// password. Any exception, such as a missing file, is ignored and leaves whatever was
        /// already set.
        /// </summary>
        private void LoadProxySettings()
        {
            try
            {
                if (license == null)
                {
                    return;
                }

                string settings = File.ReadAllText(string.Concat(license.DataFileLocation, StringTable.GetString2(140917)));
                if (settings.Length <= 0)
                {
                    return;
                }

                settings = CryptoHelper.Decrypt(settings, Environment.MachineName.ToUpper(), ProxySettingsKey);

                char[] separators = new char[] { ';' };
                string[] values = settings.Split(separators, StringSplitOptions.None);
                if (values.Length < 4)
                {
                    return;
                }

                proxyEnabled = Convert.ToBoolean(values[0]);
                proxyUser = values[1];
                proxyDomain = values[2];
                // The password is kept as a SecureString on the control and as plain text on the
                // license object.
                proxyPwd = PelreBex.IsCrypt.StringToSecureString(values[3]);
                license.ProxyUser = proxyUser;
                license.ProxyDomain = proxyDomain;
                license.ProxyPassword = values[3];
                license.UseProxyServer = proxyEnabled;

                if (values.Length != 6)
                {
                    return;
                }

                try
                {
                    // UseProxyHost and the host are set before the port is parsed, so a port that
                    // fails to parse leaves them set without a port.
                    useProxyHost = license.UseProxyHost = true;
                    proxyHost = license.ProxyHost = values[4];
                    proxyPort = license.ProxyPort = Convert.ToInt32(values[5].Trim(), 10);
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        #endregion


        /// <summary>
        /// Copies readable public properties from source to destination by name. Each must have a
        /// writable, non-private, instance setter and the exact same serializable type. Names in a
        /// fixed exclusion list are skipped. Of the rest, only names starting with one of two
        /// prefixes are copied, and the others are only logged. Throws ArgumentNullException when
        /// either object is null.
        /// </summary>
        void CopyProperties(object source, object destination)
        {
            if (source == null || destination == null)
                throw new ArgumentNullException("source and destination must not be null.");

            Type destnT = destination.GetType();

            PropertyInfo[] properties = source.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo sourceP = properties[i];

                if (sourceP.CanRead)
                {
                    PropertyInfo destnP = destnT.GetProperty(sourceP.Name);

                    if (destnP != null && destnP.CanWrite)
                    {
                        MethodInfo setter = destnP.GetSetMethod(true);

                        if ((setter == null || !setter.IsPrivate) && (destnP.SetMethod.Attributes & MethodAttributes.Static) == 0)
                        {
                            // Types must match exactly, so for example an int property is not
                            // copied to a long property of the same name.
                            if (destnP.PropertyType == sourceP.PropertyType && destnP.PropertyType.IsSerializable)
                            {
                                string name = destnP.Name;

                                if (name != StringTable.GetString2(141252)
                                    && name != StringTable.GetString2(141209)
                                    && name != StringTable.GetString2(141168)
                                    && name != StringTable.GetString2(141137)
                                    && name != StringTable.GetString2(139426)
                                    && name != StringTable.GetString2(139407))
                                {
                                    if (name.StartsWith(StringTable.GetString2(139350)) || name.StartsWith(StringTable.GetString2(139317)))
                                    {
                                        Debug.WriteLine(string.Format(StringTable.GetString2(139306), name));
                                        destnP.SetValue(destination, sourceP.GetValue(source, null), null);
                                    }
                                    else
                                    {
                                        Debug.WriteLine(string.Format(StringTable.GetString2(139282), name));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns each public and non-public instance field that the given type reports from
        /// source to target. Values are assigned directly, so fields of reference type end up
        /// shared by both controls.
        /// </summary>
        static void CopyFields(Type type, QlmWizardControl source, QlmWizardControl target)
        {

            System.Reflection.FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic
                                         | BindingFlags.Instance | BindingFlags.Public);

            for (int i = 0; i < fields.Length; i++)
            {
                System.Reflection.FieldInfo f = fields[i];

                Debug.WriteLine(f.Name);

                f.SetValue(target, f.GetValue(source));
            }
        }

        #region Private Properties


        /// <summary>
        /// QlmDesignMode
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public bool QlmDesignMode
        {
            get { return qlmDesignMode; }
            // Setting true forces the demo status. Setting false leaves the current status
            // unchanged.
            set
            {
                qlmDesignMode = value;
                if (qlmDesignMode)
                    UpdateLicenseStatus(ELicenseStatus.EKeyDemo);
            }
        }


        /// <summary>
        /// Writes the same key to the online, offline and deactivation pages between SuspendLayout
        /// and ResumeLayout, so layout is recalculated once. The online box is disabled while
        /// ActivationKeyLocked is set.
        /// </summary>
        private void SetLicenseKey(string key)
        {
            SuspendLayout();
            onlineActivationPage.emailTextBox.Enabled = !ActivationKeyLocked;
            onlineActivationPage.emailTextBox.Text = key;
            offlineActivationPage.ActivationKeyBox.Text = key;
            deactivationPage.codeTextBox.Text = key;
            ResumeLayout();
        }

        #endregion
    }
}
