/*
 * Sends administrative requests to a licensing web service and reads back its replies, such as
 * user accounts, e-commerce providers, a vendor ID, activation keys, an admin-encryption flag and
 * upload results. Each method runs the nag dialog, refreshes the online license for the given URL
 * and encrypts its payload with either the admin or the communication key from wsUtils. It then
 * sends the request either through QlmLicenseWebServiceExtensions, when UseNetCoreServer says so,
 * or through a SOAP client built by CreateServiceClient. Most methods pass the reply text to
 * ParseResults, which fills a LicenseInfo from which the returned value or success flag is taken.
 * SOAP calls block on .Result, and only WebException is turned into an error response.
 */
using System;
using System.Net;
using System.Security.Cryptography.Xml;
using Qlmsvc;
using QlmLicenseLib.QlmWebService;
using PelreBex;
using QlmAspService;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Web Service Methods

        /// <summary>
        /// Returns the server reply unparsed in response, and swaps dataSet for the server's copy.
        /// On the SOAP path dataSet is replaced by the eDataSet field of the reply. On the Core
        /// path the extension method receives dataSet by ref and may write to it.
        /// </summary>
        public void DownloadUserAccounts(string webServiceUrl, ref string dataSet, out string response)
        {
            // An out parameter must be assigned on every path, so the empty string stays as the
            // result if neither branch sets it.
            response = string.Empty;

            // Every method in this region shows the dialog first, then refreshes the online
            // license, then makes its request.
            DisplayNagDialog();

            // Store the method value before using.
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                // Here the operation name itself is the encrypted payload, encrypted with the
                // communication key rather than the admin key.
                string methodName = "DownloadUserAccounts";

                string encryptedMethodName = wsUtils.EncryptData(methodName, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                // UseNetCoreServer picks the transport for this URL. The Core path gets the URL
                // rewritten by GetWebServiceUrl, while the SOAP client below is built from the raw
                // URL.
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.DownloadUserAccounts(this, GetWebServiceUrl(webServiceUrl), encryptedMethodName, ref dataSet);
                }
                else
                {
                    // A new client is created on every call, configured with GUID and the
                    // enableSoapExtension setting.
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    DownloadUserAccountsRequest req = new DownloadUserAccountsRequest(QlmWebServiceUtils.soapExtension, dataSet);

                    // .Result blocks the calling thread until the SOAP call finishes, and a
                    // failure arrives wrapped in an AggregateException rather than as a bare
                    // WebException.
                    DownloadUserAccountsResponse resp = webService.DownloadUserAccountsAsync(req).Result;

                    response = resp.result;
                    // The returned data set is handed back as received, with no decryption step
                    // here, unlike the providers download.
                    dataSet = resp.eDataSet;
                }
            }
            catch (System.Net.WebException webEx)
            {
                // A network failure becomes response text built by ConstructErrorResponse, so the
                // caller gets a message instead of an exception.
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }
        }

        #region GetVendorID

        /// <summary>
        /// Sends user in plain form and returns the VendorID that ParseResults extracts from the
        /// reply, or an empty string when parsing fails. The raw reply is still returned through
        /// response.
        /// </summary>
        public string GetVendorID(string webServiceUrl, string user, out string response)
        {
            string vendorID = System.String.Empty;
            DisplayNagDialog();
            response = string.Empty;

            // Store the method value before using.
            RefreshOnlineLicense(webServiceUrl);

            //Exceptions are caught in the client code
            try
            {
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetVendorID(this, GetWebServiceUrl(webServiceUrl), user);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    response = webService.GetVendorIDAsync(QlmWebServiceUtils.soapExtension, user).Result.result;
                }
            }
            catch (System.Net.WebException webEx)
            {
                // This error text takes the same ParseResults step below as a normal server reply.
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            // ParseResults needs a ref string for the key slot. That value is not used by this
            // method.
            ILicenseInfo licenseInfo = new LicenseInfo();
            string encryptedKey = string.Empty;

            // When ParseResults returns false, the empty vendorID set at the start is returned.
            if (ParseResults(response, ref licenseInfo, ref encryptedKey))
            {
                vendorID = licenseInfo.VendorID;
            }
            return vendorID;
        }
        #endregion

        #region Get Activation Key


        /// <summary>
        /// Encrypts the order ID with the admin key and returns the ActivationKey parsed from the
        /// reply. An empty string is returned if parsing fails, and the raw reply is kept in
        /// response.
        /// </summary>
        public string GetActivationKeyFromOrderID(string webServiceUrl, string orderID, out string response)
        {
            string activationKey = String.Empty;
            DisplayNagDialog();
            response = string.Empty;

            // Store the method value before using.
            RefreshOnlineLicense(webServiceUrl);

            //Exceptions are caught in the client code
            try
            {
                string encryptedOrderId = wsUtils.EncryptData(orderID, wsUtils.AdminEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    // The Core extension method is named GetActivationKeyFromOrder, without the
                    // trailing ID.
                    response = QlmLicenseWebServiceExtensions.GetActivationKeyFromOrder(this, GetWebServiceUrl(webServiceUrl), encryptedOrderId);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    GetActivationKeyFromOrderResponse resp = webService.GetActivationKeyFromOrderAsync(QlmWebServiceUtils.soapExtension, encryptedOrderId).Result;

                    // This SOAP reply exposes its text in a field named response, not result.
                    response = resp.response;
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string encryptedKey = string.Empty;

            if (ParseResults(response, ref licenseInfo, ref encryptedKey))
            {
                // Only a successful parse replaces the empty default.
                activationKey = licenseInfo.ActivationKey;
            }
            return activationKey;
        }

        /// <summary>
        /// Same flow as the order-ID lookup, but the payload is the user data string, encrypted
        /// with the admin key.
        /// </summary>
        public string GetActivationKeyFromUserData(string webServiceUrl, string userData, out string response)
        {
            response = string.Empty;
            string activationKey = System.String.Empty;
            DisplayNagDialog();

            // Store the method value before using.
            RefreshOnlineLicense(webServiceUrl);

            //Exceptions are caught in the client code
            try
            {
                // An exception thrown here skips the request and leaves the method, since only
                // WebException is caught below.
                string encryptedUserData = wsUtils.EncryptData(userData, wsUtils.AdminEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetActivationKeyFromUserData(this, GetWebServiceUrl(webServiceUrl), encryptedUserData);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    GetActivationKeyFromUserDataResponse resp = webService.GetActivationKeyFromUserDataAsync(QlmWebServiceUtils.soapExtension, encryptedUserData).Result;

                    response = resp.response;
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string encryptedKey = string.Empty;

            if (ParseResults(response, ref licenseInfo, ref encryptedKey))
            {
                activationKey = licenseInfo.ActivationKey;
            }
            return activationKey;
        }

        /// <summary>
        /// Same flow again, looking up the current activation key for a legacy key, which is
        /// encrypted with the admin key before sending.
        /// </summary>
        public string GetActivationKeyFromLegacyKey(string webServiceUrl, string legacyKey, out string response)
        {
            response = String.Empty;
            string activationKey = String.Empty;
            DisplayNagDialog();

            // Store the method value before using.
            RefreshOnlineLicense(webServiceUrl);

            //Exceptions are caught in the client code
            try
            {
                //encrypt the information and perform the SOAP call
                string encryptedLegacyKey = wsUtils.EncryptData(legacyKey, wsUtils.AdminEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetActivationKeyFromLegacyKey(this, GetWebServiceUrl(webServiceUrl), encryptedLegacyKey);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    GetActivationKeyFromLegacyKeyResponse resp = webService.GetActivationKeyFromLegacyKeyAsync(QlmWebServiceUtils.soapExtension, encryptedLegacyKey).Result;

                    response = resp.response;
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string encryptedKey = string.Empty;
            // If the server returns an error message that ParseResults rejects, the caller
            // receives an empty key and must inspect response.
            if (ParseResults(response, ref licenseInfo, ref encryptedKey))
            {
                activationKey = licenseInfo.ActivationKey;
            }
            return activationKey;
        }

        #endregion

        /// <summary>
        /// Asks the server whether the named method expects admin-key encryption. The method name
        /// itself is encrypted with the admin key before sending.
        /// </summary>
        public bool UsesAdminEncryption(string webServiceUrl, string methodName, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();
            // Store the method value before using.
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                string encryptedMethodName = wsUtils.EncryptData(methodName, wsUtils.AdminEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UsesAdminEncryption(this, GetWebServiceUrl(webServiceUrl), encryptedMethodName);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    UsesAdminEncryptionResponse resp = webService.UsesAdminEncryptionAsync(QlmWebServiceUtils.soapExtension, encryptedMethodName).Result;

                    // The field on this SOAP reply is named results, plural.
                    response = resp.results;
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }
            ILicenseInfo licenseInfo = new LicenseInfo();
            string encryptedKey = string.Empty;
            if (ParseResults(response, ref licenseInfo, ref encryptedKey))
            {
                // The answer comes from the UsesAdminEncryption property that ParseResults sets on
                // licenseInfo.
                return licenseInfo.UsesAdminEncryption;
            }
            // When the reply cannot be parsed, including after a web error, the method reports
            // true, meaning admin encryption is in use.
            return true;
        }


        /// <summary>
        /// Downloads the provider list into dataSet. The value passed in dataSet is not sent. A
        /// local providersXml travels to the server, receives the encrypted reply and is then
        /// decrypted into dataSet.
        /// </summary>
        public void DownloadECommerceProviders(string webServiceUrl, ref string dataSet, out string response)
        {
            response = string.Empty;

            DisplayNagDialog();

            // Store the method value before using.
            RefreshOnlineLicense(webServiceUrl);

            // Starts empty and is sent as the request's provider field, so the server always
            // receives an empty value here.
            string providersXml = string.Empty;
            //Exceptions are caught in the client code
            try
            {
                // The plaintext being encrypted is the resource string Resources.ecommmProvidres,
                // encrypted with the communication key.
                string encryptedMethodName = wsUtils.EncryptData(Resources.ecommmProvidres, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.DownloadECommerceProviders(this, GetWebServiceUrl(webServiceUrl), encryptedMethodName, ref providersXml);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    var req = new DownloadECommerceProvidersRequest(QlmWebServiceUtils.soapExtension, encryptedMethodName, providersXml);

                    var resp = webService.DownloadECommerceProvidersAsync(req).Result;
                    response = resp.result;
                    // The provider list comes back encrypted in eProvidersXml and is decoded
                    // below.
                    providersXml = resp.eProvidersXml;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            // errMsg only satisfies the ref parameter and is discarded, so a decryption failure is
            // not reported. response still holds the server status.
            string errMsg = string.Empty;
            // After a WebException, providersXml is still empty when it reaches this call.
            wsUtils.TryDecryptData(providersXml, wsUtils.CommunicationEncryptionKey, encryptionEncoding, ref dataSet, ref errMsg);
        }

        /// <summary>
        /// Encrypts the affiliates XML with the communication key and sends it along with the last
        /// update time. Returns whether ParseResults accepts the reply.
        /// </summary>
        public bool UploadAffiliates(string webServiceUrl, string affiliatesXml, DateTime lastAffiliateUpdate, out string output)
        {
            output = string.Empty;
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);
            string response = string.Empty;
            try
            {
                var encryptedAffiliatesXml = wsUtils.EncryptData(affiliatesXml, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UploadAffiliates(this, GetWebServiceUrl(webServiceUrl), encryptedAffiliatesXml, lastAffiliateUpdate);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    var response1 = webService.UploadAffiliatesAsync(QlmWebServiceUtils.soapExtension, encryptedAffiliatesXml, lastAffiliateUpdate).Result;
                    response = response1.result;
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            // output is passed in the key slot, so whatever ParseResults writes there is what the
            // caller receives.
            if (ParseResults(response, ref licenseInfo, ref output))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Uploads encrypted computer properties and returns whether the reply parses, with parser
        /// output in message. The SOAP call has its own handler for AggregateException.
        /// </summary>
        public bool UploadComputerProperties(string webServiceUrl, string propertiesXml, out string message)
        {
            message = string.Empty;
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);
            string response = string.Empty;

            try
            {
                string encryptedPropertiesXml = wsUtils.EncryptData(propertiesXml, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UploadComputerProperties(this, GetWebServiceUrl(webServiceUrl), encryptedPropertiesXml);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    try
                    {
                        response = webService.UploadComputerPropertiesAsync(QlmWebServiceUtils.soapExtension, encryptedPropertiesXml).Result.result;
                    }
                    catch (AggregateException exAgg)
                    {
                        // Only an AggregateException whose HResult equals this value becomes an
                        // error response, built with an empty message. Any other
                        // AggregateException is thrown on, and it leaves the method because the
                        // outer handler catches only WebException.
                        if (exAgg.HResult == unchecked((int)0x80131500))
                        {
                            response = ConstructErrorResponse(System.String.Empty, exAgg, webServiceUrl);
                        }
                        else
                        {
                            throw exAgg;
                        }
                    }
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            // message receives the same key-slot output described for the affiliates upload.
            if (ParseResults(response, ref licenseInfo, ref message))
            {
                return true;
            }
            return false;
        }

        #region UploadOrganizations

        /// <summary>
        /// Same pattern as the affiliates upload: the organizations XML is encrypted with the
        /// communication key and sent with lastUpdate.
        /// </summary>
        public bool UploadOrganizations(string webServiceUrl, string orgXml, DateTime lastUpdate, out string output)
        {
            output = string.Empty;
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);
            string response = string.Empty;
            try
            {
                var encryptedOrgsXml = wsUtils.EncryptData(orgXml, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UploadOrganizations(this, GetWebServiceUrl(webServiceUrl), encryptedOrgsXml, lastUpdate);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    var response1 = webService.UploadOrganizationsAsync(QlmWebServiceUtils.soapExtension, encryptedOrgsXml, lastUpdate).Result;
                    response = response1.result;
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            // Success depends only on ParseResults accepting the server text, including any error
            // text built above.
            if (ParseResults(response, ref licenseInfo, ref output))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region UploadUserAccounts
        /// <summary>
        /// Uploads user accounts. Unlike the other uploads, the raw server text is returned in
        /// response and the parser output is dropped. The bool result is the ParseResults outcome.
        /// </summary>
        public bool UploadUserAccounts(string webServiceUrl, string userAccountsXml, out string response)
        {
            response = string.Empty;

            DisplayNagDialog();

            // Store the method value before using.
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                // The XML is encrypted with the communication key before sending.
                var encryptedUserAccountsXml = wsUtils.EncryptData(userAccountsXml, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UploadUserAccounts(this, GetWebServiceUrl(webServiceUrl), encryptedUserAccountsXml);
                }
                else
                {
                    QlmWebService.QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    var response1 = webService.UploadUserAccountsAsync(QlmWebServiceUtils.soapExtension, userAccountsXml).Result;
                    response = response1.result;
                }
            }
            catch (System.Net.WebException webEx)
            {
                response = ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }
            // A local receives the ParseResults key-slot output, and it is discarded when the
            // method returns.
            string output = string.Empty;
            ILicenseInfo licenseInfo = new LicenseInfo();
            if (ParseResults(response, ref licenseInfo, ref output))
            {
                return true;
            }

            return false;
        }
        #endregion

        #endregion
    }
}
