/*
 * Works out a machine identifier for the license binding in effect, validates license keys against
 * it, shows license details and runs activation by email. GetLicenseIdentifier picks one
 * hardwareInfo query per binding, and ValidateLicense and DisplayLicenseDetails rely on it to
 * identify the machine. ActivateByEmail reads bit flags in QlmAllowedActivationMethods to choose
 * an authentication form, then records the outcome in the shared authorizationCode and
 * activationCompleted fields. ActivateWithCredentials is its user-and-password path. SetPageButton
 * selects a wizard page before it changes nextButton, so the change applies to the page just
 * selected.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Net.Mail;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;
using QlmLicenseLib;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraWizard;

namespace QlmControls.v10
{
    public partial class QlmWizardControl
    {
        #region Methods


        /// <summary>
        ///   Retrieves standard Machine ID.
        /// </summary>
        /// <returns>
        ///   Machine ID.
        /// </returns>
        internal string GetLicenseIdentifier(string licenseKey)
        {
            // A local copy lets a per-feature license replace the binding for this call only, and
            // the licenseType field is left unchanged.
            ELicenseBinding licenseType = this.licenseType;
            string returnValue = string.Empty;
            // These locals only receive the out values of the hardware queries below, and only
            // serve as log text when a query returns nothing.
            string lDomain="";
            string errMess="";
            string ADAppDomain="";
            string wanIpAddress="";

            // Per-feature binding is resolved only when a license object exists. With license null
            // the local stays PerFeature, matches none of the specific cases and reaches the final
            // else, which returns the machine name.
            if (this.licenseType == ELicenseBinding.PerFeature && license != null)
            {
                // An empty key argument falls back to the current activation key, so the feature
                // lookup always has a key to read the binding from.
                if (String.IsNullOrEmpty(licenseKey))
                {
                    licenseKey = QlmActivationKey;
                }

                licenseType = license.GetBindingFromFeature(licenseKey);
            }

            // Returns whatever computerID holds. The ComputerName and fallback branches below also
            // write computerID, so an earlier call through them changes what this branch returns.
            if (licenseType == ELicenseBinding.UserDefined)
            {
                returnValue = computerID;
            }
            else if (licenseType == ELicenseBinding.MacAddress)
            {
                // A MAC address stored in the macAddress field wins over the live query.
                // ValidateLicense can set that field after a failed validation.
                if (String.IsNullOrEmpty(this.macAddress))
                {
                    // The result can hold several addresses joined by ';', because ValidateLicense
                    // splits this same call's output on that character.
                    returnValue = hardwareInfo.GetMACAddresses(true);
                }
                else
                {
                    returnValue = this.macAddress;
                }
            }
            else if (licenseType == ELicenseBinding.VolumeSerialNumber)
            {
                // Drive C: is tried first, and D: only when C: yields null or an empty string.
                returnValue = hardwareInfo.GetVolumeSerialNumber("C:");

                if (String.IsNullOrEmpty(returnValue))
                    returnValue = hardwareInfo.GetVolumeSerialNumber("D:");
            }
            else if (licenseType == ELicenseBinding.SystemManagementBiosUuid)
            {
                returnValue = hardwareInfo.GetSMBiosUUID();
            }
            else if (licenseType == ELicenseBinding.MotherBoardSerialNumber)
            {
                returnValue = hardwareInfo.GetMotherBoardSerialNumber();
            }
            else if (licenseType == ELicenseBinding.QlmUniqueSystemIdentifier1)
            {
                returnValue = hardwareInfo.GetUniqueSystemIdentifier1();
            }
            else if (licenseType == ELicenseBinding.QlmUniqueSystemIdentifier2)
            {
                returnValue = hardwareInfo.GetUniqueSystemIdentifierEx2(out errMess);
                // The error text is logged whenever it is non-empty, even if an identifier was
                // also returned.
                if (!String.IsNullOrEmpty(errMess))
                {
                    // EventLogEntryType value 4 is Information. The other hardware branches log
                    // with value 2, which is Warning.
                    QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)4, 175, "errMess", errMess);
                }
            }
            else if (licenseType == ELicenseBinding.ActiveDirectoryComputerDomain)
            {
                // The out value is written to the log only when no domain is returned, as in the
                // following branches.
                returnValue = hardwareInfo.GetActiveDirectoryComputerDomain(out lDomain);

                if (String.IsNullOrEmpty(returnValue))
                {
                    QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)2, 5, "errMess", lDomain);
                }
            }
            else if (licenseType == ELicenseBinding.ActiveDirectoryAppDomain)
            {
                returnValue = hardwareInfo.GetActiveDirectoryAppDomain(out ADAppDomain);

                if (String.IsNullOrEmpty(returnValue))
                {
                    QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)2, 10, "errMess", ADAppDomain);
                }
            }
            else if (licenseType == ELicenseBinding.LoggedInUser)
            {
                returnValue = hardwareInfo.GetLoggedInUser(out wanIpAddress);

                if (String.IsNullOrEmpty(returnValue))
                {
                    QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)2, 150, "errMess", wanIpAddress);
                }
            }
            else if (licenseType == ELicenseBinding.USBKey)
            {
                returnValue = hardwareInfo.GetUSBSerialNumber();

                if (String.IsNullOrEmpty(returnValue))
                {
                    QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)2, 155, "errMess", "An error occurred when attempting to retrieve USB Identifier");
                }
            }
            else if (licenseType == ELicenseBinding.DockerContainer)
            {
                returnValue = hardwareInfo.GetDockerContainerInfo();

                if (String.IsNullOrEmpty(returnValue))
                {
                    QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)2, 160, "errMess", "An error occurred when attempting to retrieve Docker Container Info");
                }
            }
            else if (licenseType == ELicenseBinding.ComputerName)
            {
                // The machine name is also cached in computerID, which a later UserDefined call
                // then returns.
                computerID = returnValue = hardwareInfo.GetMachineName();
            }
            else
            {
                // Covers None and any binding not matched above, including an unresolved
                // PerFeature, so the result is never left at its empty initial value by binding
                // alone.
                computerID = returnValue = hardwareInfo.GetMachineName();
            }
            return returnValue;
        }


        /// <summary>
        /// Returns the library's validation result string. The license status is read after each
        /// call, because success is judged by status and not by the returned text.
        /// </summary>
        private string ValidateLicense(QlmLicense license, string licenseKey, bool skipWrites, bool skipExpiryValidation)
        {
            var status = 0;
            var licenseKeys = new char[] { ';' };
            var licenseKeyList = new string[] { };
            var index = 0;
            var retKey = string.Empty;
            var returnValue = string.Empty;

            if (license != null)
            {
                // The first pass uses the identifier from GetLicenseIdentifier for this key,
                // passes binding None and forwards both skip flags.
                returnValue = license.ValidateLicenseEx4(licenseKey, this.GetLicenseIdentifier(licenseKey), ELicenseBinding.None,skipWrites,skipExpiryValidation, true);

                status = (int)license.GetStatus();

                // The MAC retry depends on the licenseType field, not on any per-feature binding
                // GetLicenseIdentifier resolved for this key.
                if (licenseType == ELicenseBinding.MacAddress)
                {
                    // The retry runs only when no MAC address is pinned in macAddress, since a
                    // pinned address gives a single identifier.
                    if (String.IsNullOrEmpty(macAddress))
                    {
                        var licenseKeyText = hardwareInfo.GetMACAddresses(true);
                        // Empty entries are dropped, so "AA;;BB" gives two entries. An empty query
                        // result gives none, and the loop is skipped.
                        licenseKeyList = licenseKeyText.Split(licenseKeys, StringSplitOptions.RemoveEmptyEntries);
                        index = 0;
                        retKey = string.Empty;

                        // The loop continues only while status counts as success and entries
                        // remain. Each pass records the entry in retKey, validates again with
                        // ValidateLicenseEx and reads the status again. It stops at the first
                        // non-success status or when the list runs out.
                        while (IsSuccessStatus(status) && (index < licenseKeyList.Length))
                        {
                            retKey = licenseKeyList[index];
                            returnValue = license.ValidateLicenseEx(licenseKey, this.GetLicenseIdentifier(licenseKey));
                            status = (int)license.GetStatus();
                            index += 1;
                        }
                        // Only a loop that ended on a non-success status, with a license type the
                        // library rejects, stores retKey in macAddress. Later GetLicenseIdentifier
                        // calls then return that stored value.
                        if (!IsSuccessStatus(status))
                        {
                            if (!license.IsLicenseTypeValid(license.LicenseType))
                            {
                                macAddress = retKey;
                            }
                        }
                    }
                }
            }
            // The result of the last validation call made, which is the first one if no retry ran.
            return returnValue;
        }

        /// <summary>
        /// A status counts as success when IsTrue holds for either 256 or 8. One of the two is
        /// enough.
        /// </summary>
        private bool IsSuccessStatus(int nStatus)
        {
            return (IsTrue(nStatus, 256) ||
            IsTrue(nStatus, 8));
        }


        /// <summary>
        /// Display license details dialog box.
        /// </summary>
        public virtual void DisplayLicenseDetails()
        {
            // Used only in the single-license branch, where it refers to the same object as
            // license.
            QlmLicense lLicense = null;
            BundleProduct bundleProduct = new BundleProduct();

            // Without an activation key the BundleProduct keeps its defaults, but the details form
            // is still shown.
            if (!String.IsNullOrEmpty(QlmActivationKey))
            {
                var customData = this.CustomData;

                bundleProduct.activationKey = QlmActivationKey;
                bundleProduct.expiryDate = license.ExpiryDate;

                var productInfo = string.Empty;

                // Custom data replaces the formatted major and minor version text and is not
                // appended to it.
                if (String.IsNullOrEmpty(customData))
                {
                    productInfo = string.Format(StringTable.GetString2(155010), license.MajorVersion, license.MinorVersion);
                }
                else
                {
                    productInfo = customData;
                }

                bundleProduct.name = license.ProductName + " " + productInfo;

                // A count above one is taken as is. Otherwise the key is validated first, with
                // writes and expiry checks skipped, and the count is read afterwards from the same
                // license object.
                if (license.NumberOfLicenses > 1)
                {
                    bundleProduct.numLicenses = license.NumberOfLicenses;
                }
                else
                {
                    lLicense = license;

                    // Validation runs on the shared license object, so its status and properties
                    // change for every later caller as well.
                    ValidateLicense(lLicense, QlmActivationKey, true, true);

                    bundleProduct.numLicenses = lLicense.NumberOfLicenses;
                }

                bundleProduct.licenseID = this.LicenseId;
            }

            // The form gets the BundleProduct filled above and true as its second argument, and is
            // styled with the control's colors, fonts and radii.
            QlmBundleProductInfo bundleProductForm = new QlmBundleProductInfo(bundleProduct, true);
            bundleProductForm.InitSettings(
                                this.QlmFormBackColor,
                                this.QlmFormHeaderBackColor,
                                this.QlmFormHeaderForeColor,
                                this.QlmFormLeftPanelColor,
                                this.QlmFormFooterColor,
                                this.QlmForeColorControls,
                                this.QlmForeColorText,
                                this.QlmForeColorResult,
                                this.QlmBackColorButtons,
                                this.QlmForeColorButtons,
                                this.QlmHoverBackColorButtons,
                                this.QlmHoverForeColorButtons,
                                this.QlmHoverColor,
                                this.QlmBackColorText,
                                this.QlmBorderColorText,
                                this.QlmFontButtons, this.QlmFontLabels, this.QlmFontText,this.QlmBorderColorButtons, this.QlmButtonBorderRadius, this.QlmTextFieldBorderRadius);

            // The dialog is modal and is not disposed here.
            bundleProductForm.ShowDialog();
        }


        public virtual void ActivateByEmail(string email)
        {
            string response = null;
            string message = string.Empty;

            // authorizationCode is cleared first, so a code left over from an earlier attempt cannot trigger
            // the activation below.
            authorizationCode = string.Empty;

            // The machine identifier comes from the QlmComputerID property, not from
            // GetLicenseIdentifier.
            string machineID = this.QlmComputerID;
            bool success = false;
            // Stays Qlm unless an authentication form reports another provider or the credentials
            // branch sets basic authentication.
            QlmLicenseLib.EAuthProvider authProvider = QlmLicenseLib.EAuthProvider.Qlm;

            // Six server properties are read under the same section key. Each call overwrites
            // response, so only the last one's response text survives.
            string primaryClientId = license.GetServerProperty(string.Empty, StringTable.GetString2(154241), StringTable.GetString2(154607), out response);
            string secondaryClientId = license.GetServerProperty(string.Empty, StringTable.GetString2(154241), StringTable.GetString2(154580), out response);
            // The two client secrets are wrapped in SecureString before they are passed to the
            // form.
            SecureString secondaryClientSecret = PelreBex.LicenseUtils.StringToSecureString(license.GetServerProperty(string.Empty, StringTable.GetString2(154241), StringTable.GetString2(154617), out response));
            string tertiaryClientId = license.GetServerProperty(string.Empty, StringTable.GetString2(154241), StringTable.GetString2(154143), out response);
            SecureString tertiaryClientSecret = PelreBex.LicenseUtils.StringToSecureString(license.GetServerProperty(string.Empty, StringTable.GetString2(154241), StringTable.GetString2(154166), out response));
            string tenantId = license.GetServerProperty(string.Empty, StringTable.GetString2(154241), StringTable.GetString2(154198), out response);

            // Flag 8 selects the provider-login form, but only if at least one client ID is
            // non-empty. With methods 14 (8|4|2) and all three IDs empty, control falls to the
            // next branch because 14 also has bits 2 and 4.
            if (((this.QlmAllowedActivationMethods & 8) == 8) &&
                !(String.IsNullOrEmpty(primaryClientId) && String.IsNullOrEmpty(secondaryClientId) && String.IsNullOrEmpty(tertiaryClientId)))
            {
                QlmAuthenticationFrm lFrm = new QlmAuthenticationFrm(this, this.license, this.QlmWebServiceUrl, email, machineID);

                lFrm.InitSettings(
                                this.QlmFormBackColor,
                                this.QlmFormHeaderBackColor,
                                this.QlmFormHeaderForeColor,
                                this.QlmFormLeftPanelColor,
                                this.QlmFormFooterColor,
                                this.QlmForeColorControls,
                                this.QlmForeColorText,
                                this.QlmForeColorResult,
                                this.QlmBackColorButtons,
                                this.QlmForeColorButtons,
                                this.QlmHoverBackColorButtons,
                                this.QlmHoverForeColorButtons,
                                this.QlmHoverColor,
                                this.QlmBackColorText,
                                this.QlmBorderColorText,
                                this.QlmFontButtons, this.QlmFontLabels, this.QlmFontText,this.QlmBorderColorButtons, this.QlmButtonBorderRadius, this.QlmTextFieldBorderRadius);

                // The redirect URIs come from the string table. The IDs and secrets come from the
                // server properties read above.
                lFrm.PrimaryClientId = primaryClientId;
                lFrm.PrimaryRedirectUri = StringTable.GetString2(154554);
                lFrm.SecondaryClientId = secondaryClientId;
                lFrm.SecondaryClientSecret = secondaryClientSecret;
                lFrm.SecondaryRedirectUri = StringTable.GetString2(154545);
                lFrm.TertiaryClientId = tertiaryClientId;
                lFrm.TertiaryClientSecret = tertiaryClientSecret;
                lFrm.TenantId = tenantId;

                // Cancelling returns at once, so neither authorizationCode nor activationCompleted changes and the form is not
                // disposed here.
                if (lFrm.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                // Verified, the chosen provider and any authorization code are copied out before
                // the form is disposed.
                success = lFrm.Verified;
                authProvider = lFrm.AuthProvider;
                authorizationCode = lFrm.AuthorizationCode;

                lFrm.Dispose();
            }
            else if (((this.QlmAllowedActivationMethods & 2) == 2) && ((this.QlmAllowedActivationMethods & 4) == 4))
            {
                QlmAuthenticationFrm formAccountLogin = new QlmAuthenticationFrm(this, this.license, this.QlmWebServiceUrl, email, machineID);

                // This call passes null where the other forms get QlmBorderColorButtons.
                formAccountLogin.InitSettings(
                                        this.QlmFormBackColor,
                                        this.QlmFormHeaderBackColor,
                                        this.QlmFormHeaderForeColor,
                                        this.QlmFormLeftPanelColor,
                                        this.QlmFormFooterColor,
                                        this.QlmForeColorControls,
                                        this.QlmForeColorText,
                                        this.QlmForeColorResult,
                                        this.QlmBackColorButtons,
                                        this.QlmForeColorButtons,
                                        this.QlmHoverBackColorButtons,
                                        this.QlmHoverForeColorButtons,
                                        this.QlmHoverColor,
                                        this.QlmBackColorText,
                                        this.QlmBorderColorText,
                                        this.QlmFontButtons, this.QlmFontLabels, this.QlmFontText, null, this.QlmButtonBorderRadius, this.QlmTextFieldBorderRadius);
                // A Cancel result leaves authorizationCode empty and activationCompleted
                // unchanged, and skips disposal, as in the first branch.
                if (formAccountLogin.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                success = formAccountLogin.Verified;
                authProvider = formAccountLogin.AuthProvider;
                authorizationCode = formAccountLogin.AuthorizationCode;

                formAccountLogin.Dispose();
            }
            else if (((this.QlmAllowedActivationMethods & 2) == 2))
            {
                // With bit 2 set but not bit 4, the server is asked for an authorization code for
                // this email and machine. Its response is parsed before any form is shown.
                license.RequestAuthorizationCodeForActivation(this.QlmWebServiceUrl, email, "", machineID, out response);

                ILicenseInfo licenseInfo = new LicenseInfo();

                if (license.ParseResults(response, ref licenseInfo, ref message))
                {
                    // The message from the parsed response is shown in the form where the user
                    // types the code.
                    QlmAuthorizationCodeFrm formAuthorizationCode = new QlmAuthorizationCodeFrm(message);

                    formAuthorizationCode.InitSettings(
                                            this.QlmFormBackColor,
                                            this.QlmFormHeaderBackColor,
                                            this.QlmFormHeaderForeColor,
                                            this.QlmFormLeftPanelColor,
                                            this.QlmFormFooterColor,
                                            this.QlmForeColorControls,
                                            this.QlmForeColorText,
                                            this.QlmForeColorResult,
                                            this.QlmBackColorButtons,
                                            this.QlmForeColorButtons,
                                            this.QlmHoverBackColorButtons,
                                            this.QlmHoverForeColorButtons,
                                            this.QlmHoverColor,
                                            this.QlmBackColorText,
                                            this.QlmBorderColorText,
                                            this.QlmFontButtons, this.QlmFontLabels, this.QlmFontText,this.QlmBorderColorButtons, this.QlmButtonBorderRadius, this.QlmTextFieldBorderRadius);

                    if (formAuthorizationCode.ShowDialog(this) == DialogResult.OK)
                    {
                        authorizationCode = formAuthorizationCode.AuthorizationCode;
                        // Success needs both an OK result and a non-empty code. Any other dialog
                        // result leaves success false.
                        success = !String.IsNullOrEmpty(authorizationCode);
                    }
                }
                else
                {
                    // A failed parse shows the server message as an error, and success stays
                    // false, so nothing below activates.
                    Utility.ShowMessage(this, message, Utility.GetMessageBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (((this.QlmAllowedActivationMethods & 4) == 4))
            {
                success = this.ActivateWithCredentials(email, machineID);
                authProvider = QlmLicenseLib.EAuthProvider.QlmBasicAuthentication;
            }

            // A non-empty authorization code takes precedence and must still activate before activationCompleted
            // is set. Basic authentication sets activationCompleted directly, because ActivateWithCredentials has
            // already activated.
            if (success)
            {
                if (!String.IsNullOrEmpty(authorizationCode))
                {
                    // If this activation fails, activationCompleted is left unchanged and the
                    // method ends without a message from this code.
                    if (this.ActivateByAuthorizationCodeEx(QlmLicenseLib.EActivationMethod.AuthorizationCode, email, string.Empty, null))
                    {
                        this.activationCompleted = true;

                        return;
                    }
                }
                else if (authProvider == QlmLicenseLib.EAuthProvider.QlmBasicAuthentication)
                {
                    this.activationCompleted = true;
                }
            }
        }


        /// <summary>
        /// Returns true only when the user confirms the dialog and activation with the entered
        /// credentials succeeds. Cancelling returns false without trying to activate.
        /// </summary>
        internal bool ActivateWithCredentials(string email, string machineID)
        {
            QlmUserPwdFrm userPwdFrm = null;

            bool retVal = false;

            userPwdFrm = new QlmUserPwdFrm(email);

            userPwdFrm.InitSettings(
                                this.QlmFormBackColor,
                                this.QlmFormHeaderBackColor,
                                this.QlmFormHeaderForeColor,
                                this.QlmFormLeftPanelColor,
                                this.QlmFormFooterColor,
                                this.QlmForeColorControls,
                                this.QlmForeColorText,
                                this.QlmForeColorResult,
                                this.QlmBackColorButtons,
                                this.QlmForeColorButtons,
                                this.QlmHoverBackColorButtons,
                                this.QlmHoverForeColorButtons,
                                this.QlmHoverColor,
                                this.QlmBackColorText,
                                this.QlmBorderColorText,
                                this.QlmFontButtons, this.QlmFontLabels, this.QlmFontText,this.QlmBorderColorButtons, this.QlmButtonBorderRadius, this.QlmTextFieldBorderRadius);


            // Any result other than OK returns false. The form is not disposed here.
            if (userPwdFrm.ShowDialog(this) == DialogResult.OK)
            {
                // The typed user name and password go to the basic-authentication activation
                // together with the email. The machine ID parameter is not passed on.
                retVal = this.ActivateByAuthorizationCodeEx(QlmLicenseLib.EActivationMethod.BasicAuthentication, email, userPwdFrm.User, userPwdFrm.Password);
            }

            return retVal;
        }


        internal virtual void SetPageButton(QlmWizardPage pageType, string text, bool enabled)
        {
            // The page is selected first, so the text and enabled state below land on the button
            // as shown for that page.
            SelectPage(pageType);

            nextButton.Text = text;

            AdjustButtonWidth(nextButton, 1.0);

            // Enabled is set last, after the text and width are updated.
            nextButton.Enabled = enabled;
        }

        public void AdjustButtonWidth(QlmButton button, double factor)
        {
        }
        #endregion




    }
}
