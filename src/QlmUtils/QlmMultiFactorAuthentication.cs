/*
 * Issues one-time authorization codes for multi-factor sign-in. SendAuthorizationCode creates a
 * random code, unless a QR code image is supplied. It stores or refreshes that code with an expiry
 * in the auth temp code table and can first check the caller's email against the site contact
 * email. It then delivers the code by SMS or email, falling back to email when SMS fails. The two
 * private senders read their credentials from plugin settings through the shared
 * QlmServerPropertyMgr and report success or errors into the caller's IsResult log.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using QlmLicenseLib;
using QlmPublicSvcProxy;
using QlmServerUtils;
using QlmSvcLib.AuthTempCodeDsTableAdapters;
using QlmTwilio;
using PelreBex;


namespace QlmUtils
{

    public class QlmMultiFactorAuthentication
    {
        /// <summary>
        /// Server settings source used for the code expiry and for the SMTP and SMS plugin values;
        /// set once in the constructor.
        /// </summary>
        private QlmServerUtils.QlmServerPropertyMgr QlmServerPropertyMgr;
        private string communicationEncryptionKey;
        /// <summary>
        /// When not empty, this overrides the table adapter's connection and is also passed to the
        /// email templates manager.
        /// </summary>
        private string connectionString;
        private int loggingLevel;
        private QlmServerHelper.QlmContext QlmContext;
        public QlmMultiFactorAuthentication(QlmServerHelper.QlmContext qlmContext, QlmServerPropertyMgr serverPropertyMgr, string communicationEncryptionKey, string connectionString, int loggingLevel)
        {
            this.QlmServerPropertyMgr = serverPropertyMgr;
            this.communicationEncryptionKey = communicationEncryptionKey;
            this.connectionString = connectionString;
            this.loggingLevel = loggingLevel;
            this.QlmContext = qlmContext;
        }

        /// <summary>
        /// Returns true only when the code was delivered by SMS or email; sentBySms is true only on
        /// the SMS path. encryptedKey is stored with the record, and QRCodeimage switches to the
        /// authenticator-app flow, where no numeric code is generated.
        /// </summary>
        public bool SendAuthorizationCode(string uniqueCustomerIdentifier, string customerMobile, string email, string emailTemplate, string accessToken, EAuthProvider authProvider, Qlmsvc.IsResult isResult, out bool sentBySms, string QRCodeimage,string encryptedKey)
        {
            sentBySms = false;
            bool result = false;
            bool addedNewTempCode = false;
            try
            {
                // Opens method logging on isResult; the finally block closes it with ExitMethod on
                // every path.
                PelreBex.IsMethodLog.SetupMethodLogging(isResult, "SendAuthorizationCode()");
                if (!String.IsNullOrEmpty(uniqueCustomerIdentifier))
                {
                    // Spaces are stripped so lookups and inserts use the same key form, e.g. "AB
                    // 12" becomes "AB12".
                    uniqueCustomerIdentifier = uniqueCustomerIdentifier.Replace(" ", "");
                    string authorizationCode = string.Empty;
                    // With a QR image the code stays empty, and only the image is emailed.
                    if (String.IsNullOrEmpty(QRCodeimage))
                    {
                        authorizationCode = QlmMultiFactorAuthentication.GetAuthorizationCode();
                    }
                    AuthTempCodesTableAdapter adapter = new AuthTempCodesTableAdapter();
                    if (!String.IsNullOrEmpty(connectionString))
                    {
                        adapter.Connection.ConnectionString = connectionString;
                    }

                    bool existingAuthenticator = false;
                    // An existing authenticator record is the first row for this customer whose
                    // AuthValue contains "QlmLM"; it decides between insert and update below.
                    DataRow tempCodeData = adapter.GetDataByUniqueCustomerIdentifier(uniqueCustomerIdentifier).AsEnumerable()
                        .FirstOrDefault(row => row.Field<string>("AuthValue").Contains("QlmLM"));
                    string existingEncryptedKey = string.Empty;
                    if (tempCodeData != null)
                    {
                        existingAuthenticator = true;
                        // Read so that a stored encrypted key is only written when none exists
                        // yet.
                        existingEncryptedKey = Convert.ToString(tempCodeData["EncryptedKey"]);
                    }

                    if (existingAuthenticator)
                    {
                        if (String.IsNullOrEmpty(QRCodeimage))
                        {
                            // new DateTime() is DateTime.MinValue, so the old code is cleared and
                            // marked expired before a fresh code and expiry are written further
                            // down.
                            DateTime minDateTime = new DateTime();
                            adapter.UpdateExpireTime("", minDateTime, uniqueCustomerIdentifier, IsServerConstants.AuthProviderTypes.QLM_Authenticator);
                        }
                    }

                    int expireMinutes = QlmOptionsMgr.GetAuthTempCodeExpireMinutes(QlmServerPropertyMgr, IsServerConstants.AuthProviderTypes.QLM_Authenticator);

                    // QR image takes priority, then email when no mobile is given, else SMS; the
                    // chosen value is stored with the record.
                    AuthMethod authMethod = AuthMethod.None;
                    // to provide option for different method of authorization 
                    if (!String.IsNullOrEmpty(QRCodeimage))
                        authMethod = AuthMethod.Microsoft_Authenticator;
                    else if (String.IsNullOrEmpty(customerMobile))
                        authMethod = AuthMethod.Email;
                    else
                        authMethod = AuthMethod.SMS;

                    if (!existingAuthenticator)
                    {
                        // New customers get a row holding the code, its expiry time (now plus
                        // expireMinutes), the provider type, the method and the encrypted key.
                        adapter.InsertAuthCode(uniqueCustomerIdentifier, authorizationCode, DateTime.Now.AddMinutes(expireMinutes),
                                               0, IsServerConstants.AuthProviderTypes.QLM_Authenticator, (int)authMethod, encryptedKey);
                        addedNewTempCode = true;
                    }
                    else
                    {
                        // Update existing data
                        if (tempCodeData != null && String.IsNullOrEmpty(existingEncryptedKey) && !String.IsNullOrEmpty(encryptedKey))
                        {
                            adapter.UpdateEncryptedKey(authorizationCode, DateTime.Now.AddMinutes(expireMinutes),
                                (int)authMethod, encryptedKey, uniqueCustomerIdentifier, IsServerConstants.AuthProviderTypes.QLM_Authenticator);
                        }
                        else
                        {
                            adapter.UpdateExpireTime(authorizationCode, DateTime.Now.AddMinutes(expireMinutes),
                                uniqueCustomerIdentifier, IsServerConstants.AuthProviderTypes.QLM_Authenticator);
                        }
                        // Both insert and update set this flag, so it is true whenever this point
                        // is reached.
                        addedNewTempCode = true;
                    }

                    bool sentOk = true;
                    // With an access token, the site's contact email must match the given email,
                    // ignoring case; on mismatch nothing is sent and the result stays false,
                    // although the code is already stored.
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        Uri siteUri = QlmPublicSvcProxy.QlmPublicProxyAuth.GetQlmSiteUri();
                        QlmPublicSvcProxy.QlmPublicProxyAuth.ProxyQlmSite site = QlmPublicSvcProxy.QlmPublicProxyAuth.GetSingleSiteWithUri(siteUri, accessToken, authProvider);
                        if (String.Compare(site.ContactEmail, email, true) != 0)
                        {
                            PelreBex.IsMethodLog.LogMethodError(isResult, "Emails don't match for the site");
                            sentOk = false;
                        }
                    }
                    if (sentOk)
                    {
                        // Email is used when there is no mobile number, or when
                        // AuthMethod_GetFlagSet reports flag 4 on the chosen method.
                        if (String.IsNullOrEmpty(customerMobile) || PelreBex.IsTypes.AuthMethod_GetFlagSet((int)authMethod, 4))
                        {
                            result = SendCodeByEmail(email, emailTemplate, uniqueCustomerIdentifier, authorizationCode, isResult, QRCodeimage).result;

                        }
                        else
                        {
                            string errorMessage;
                            EServerErrorCode serverErrorCode;
                            // SMS is tried first; if it fails, email is attempted. The SMS error
                            // is logged only when email also fails.
                            if (!SendCodeBySmS(customerMobile, uniqueCustomerIdentifier, authorizationCode, out errorMessage, out serverErrorCode))
                            {
                                if (SendCodeByEmail(email, emailTemplate, uniqueCustomerIdentifier, authorizationCode, isResult, QRCodeimage).result)
                                {
                                    // SMS failed but sent via email OK
                                    result = true;
                                }
                                else
                                {
                                    // Failed to send by any method
                                    IsMethodLog.LogMethodError(isResult, errorMessage, (int)serverErrorCode);
                                }
                            }
                            else
                            {
                                // Records the mobile number the code went to in the result log.
                                PelreBex.IsMethodLog.AddResultsString(isResult, String.Format("{0}", customerMobile));
                                sentBySms = true;
                                result = true;
                            }
                        }
                    }

                    // In the QR flow the stored code is blanked and expired again after sending,
                    // so no temporary code remains usable.
                    if (addedNewTempCode && !String.IsNullOrEmpty(QRCodeimage))
                    {
                        DateTime minDateTime = new DateTime();
                        adapter.UpdateExpireTime("", minDateTime, uniqueCustomerIdentifier, IsServerConstants.AuthProviderTypes.QLM_Authenticator);
                    }
                }
                else
                {
                    PelreBex.IsMethodLog.LogMethodError(isResult, "Customer unique identifier not provided");
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                PelreBex.IsMethodLog.ExitMethod(isResult);
            }
            // Stays false if the identifier was missing, the email check failed, delivery failed
            // or an exception was thrown.
            return result;
        }

        /// <summary>
        /// Produces a number from 1000 to 999998 from four random bytes. For example, 2,000,000 %
        /// 998,999 = 2,002, which gives the code "3002".
        /// </summary>
        private static string GetAuthorizationCode()
        {
            int code;
            using (var rng = RandomNumberGenerator.Create()) { var b = new byte[4]; rng.GetBytes(b); code = 1000 + (int)(BitConverter.ToUInt32(b, 0) % (999999 - 1000)); }
            return code.ToString();
        }


        /// <summary>
        /// The activationKey parameter receives the customer identifier from SendAuthorizationCode.
        /// Returns the mail result; result.result is false on any failure.
        /// </summary>
        private PelreBex.SoSendMailResult SendCodeByEmail(string email, string emailTemplate, string activationKey, string authorizationCode, Qlmsvc.IsResult isResult, string QRCodeImage)
        {
            PelreBex.SoSendMailResult result = new PelreBex.SoSendMailResult();
            result.result = false;
            try
            {
                // The SMTP password comes from the ADMIN_HOOK plugin's LicServer value and is
                // handed to the templates manager.
                string smtpPassword = QlmOptionsMgr.GetPluginValueString(QlmServerPropertyMgr, "", "ADMIN_HOOK", "LicServer", "");

                // Setup mail server with password
                QlmEmailTemplatesMgr emailTemplatesMgr = new QlmEmailTemplatesMgr(new QlmServerHelper.QlmContext(connectionString), communicationEncryptionKey, smtpPassword);
                emailTemplatesMgr.ConnectionString = connectionString;

                // Send email confirmation key
                result = emailTemplatesMgr.EmailAuthorizationCode(emailTemplate, email, activationKey, authorizationCode, loggingLevel, QRCodeImage);

                if (result.result)
                {
                    PelreBex.IsMethodLog.AddResultsString(isResult, String.Format("{0}", email));
                }
                else
                {
                    // Failures reported by the mailer are logged with its own error message under
                    // code 2100.
                    IsMethodLog.LogMethodError(isResult, result.errorMessage, 2100);
                }
            }
            catch (Exception exc)
            {
                // On an exception, the message is prefixed with the recipient address, and the
                // returned result keeps result false.
                string errorMessage = String.Format("{0}: {1}", email, exc.Message);
                IsMethodLog.LogMethodError(isResult, errorMessage, 2100);
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the SMS provider accepts the message. On failure, errorMessage
        /// and errorCode tell apart missing configuration from a send error.
        /// </summary>
        private bool SendCodeBySmS(string mobile, string activationKey, string authorizationCode, out string errorMessage, out EServerErrorCode errorCode)
        {
            bool result = false;

            errorMessage = string.Empty;
            errorCode = EServerErrorCode.NoError;

            try
            {
                string accountSID = QlmOptionsMgr.GetPluginValueString(QlmServerPropertyMgr, "", "Twillio", "ACCOUNT_SID", "");
                string authToken = QlmOptionsMgr.GetPluginValueString(QlmServerPropertyMgr, "", "Twillio", "AUTH_TOKEN", "");
                string trialPhoneNumber = QlmOptionsMgr.GetPluginValueString(QlmServerPropertyMgr, "", "Twillio", "TOPHONENUMBER", "");

                // All three plugin settings must be non-empty; otherwise no send is attempted and
                // a not-configured error is returned.
                if (!String.IsNullOrEmpty(accountSID) && (!String.IsNullOrEmpty(authToken)) && (!String.IsNullOrEmpty(trialPhoneNumber)))
                {
                    QlmSms sms = new QlmSms(accountSID, authToken);
                    sms.TrialPhoneNumber = trialPhoneNumber;

                    string sSid = string.Empty;
                    // The message body is the text "authorizationCode = " followed by the code;
                    // the provider's error message passes straight to the caller.
                    if (sms.SendSms(mobile, String.Format("authorizationCode = {0}", authorizationCode), out sSid, out errorMessage)) result = true;
                    else errorCode = EServerErrorCode.Sms_Error_Sending;
                }
                else
                {
                    // The enum name itself serves as the error text.
                    errorMessage = EServerErrorCode.Sms_Error_NotConfigured.ToString();
                    errorCode = EServerErrorCode.Sms_Error_NotConfigured;
                }
            }
            catch (Exception e)
            {
                // Exceptions are reported as send errors with the exception message.
                errorMessage = e.Message;
                errorCode = EServerErrorCode.Sms_Error_Sending;
            }

            return result;
        }
    }
}
