/*
 * Client-side calls that fetch or update organizations, saved queries, vendors and product data on
 * a license web service. Each public method follows the same path: it shows the nag dialog,
 * refreshes the online license, encrypts a request key with the shared utilities, then either
 * calls a .NET Core helper or builds a SOAP client and blocks on its async call. Encrypted
 * datasets that come back are decrypted into the caller's dataSet, and status strings are parsed
 * into a result. Web errors are not rethrown; they are turned into an error response string
 * instead.
 */
using System;
using System.Net;
using System.Text;
using System.ComponentModel.Design;
using System.Security.Cryptography;

using QlmLicenseLib.QlmWebService;
using ASPNET = QlmAspService;

namespace QlmLicenseLib
{
    #region QlmLicense

    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Supplies the encryption helpers and the communication and public keys that every method
        /// here uses to build its request key and decrypt returned datasets.
        /// </summary>
        protected QlmWebServiceUtils wsUtils;
        string productName = string.Empty;
        /// <summary>
        /// Passed to CreateServiceClient on each SOAP call; the flag is applied per client, so
        /// changing it affects every later request.
        /// </summary>
        protected bool enableSoapExtension = true;
        /// <summary>
        /// UTF-8 is used for both encryption and decryption, so the server has to use the same
        /// encoding or keys and datasets will not round-trip.
        /// </summary>
        protected Encoding encryptionEncoding = new UTF8Encoding();

        #region methods

        /// <summary>
        /// lastUpdate is sent to the server and overwritten with the server's value on success, so
        /// the caller can pass it back on the next call. dataSet is only written through the
        /// decryption step at the end.
        /// </summary>
        public void DownloadOrganizations(string webServiceUrl, ref DateTime lastUpdate, ref string dataSet, out string response)
        {
            response = string.Empty;

            string dsOrganizations, remoteDataset, key;
            QlmService service;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            dsOrganizations = string.Empty;

            try
            {
                // The key is the encrypted operation name rather than caller data, so the server
                // can check that the request came from a client holding the same communication
                // key.
                key = wsUtils.EncryptData("DownloadOrganizations", wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.DownloadOrganizations(this, GetWebServiceUrl(webServiceUrl), key, ref lastUpdate, ref dsOrganizations);
                }
                else
                {
                    service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    ASPNET.DownloadOrganizationsRequest request = new ASPNET.DownloadOrganizationsRequest(QlmWebServiceUtils.soapExtension, key, lastUpdate, dsOrganizations);
                    // .Result waits synchronously for the SOAP call, which makes this method block
                    // the calling thread.
                    ASPNET.DownloadOrganizationsResponse downloadOrganizationsResponse = service.DownloadOrganizationsAsync(request).Result;

                    lastUpdate = downloadOrganizationsResponse.lastUpdate;
                    dsOrganizations = downloadOrganizationsResponse.eDataSet;
                    response = downloadOrganizationsResponse.result;
                }
            }
            catch (WebException e)
            {
                // Both catch blocks build the same error string; this is the only method here that
                // also catches non-web exceptions.
                response = ConstructErrorResponse(System.Reflection.MethodInfo.GetCurrentMethod().Name, e, webServiceUrl);
            }
            catch (Exception e)
            {
                response = ConstructErrorResponse(System.Reflection.MethodInfo.GetCurrentMethod().Name, e, webServiceUrl);
            }

            // remoteDataset only receives the decryption helper's second output and is not used
            // afterwards.
            remoteDataset = string.Empty;

            // Runs even after an error. In that case dsOrganizations is still empty, so whether
            // dataSet changes depends on how TryDecryptData handles empty input.
            wsUtils.TryDecryptData(dsOrganizations, wsUtils.CommunicationEncryptionKey, encryptionEncoding, ref dataSet, ref remoteDataset);
        }

        /// <summary>
        /// filter is the only caller value sent, and it is encrypted to become the request key.
        /// dataSet is both sent and overwritten with the decrypted result.
        /// </summary>
        public void GetOrganizations(string webServiceUrl, string filter, ref string dataSet, out string response)
        {
            response = string.Empty;

            string dsOrganizations, remoteDataset, key;
            QlmService service;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            dsOrganizations = string.Empty; ;

            try
            {
                key = wsUtils.EncryptData(filter, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetOrganizations(this, GetWebServiceUrl(webServiceUrl), key, ref dsOrganizations);
                }
                else
                {
                    service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    // The SOAP request carries the caller's current dataSet as its third argument;
                    // the .NET Core path sends an empty string through dsOrganizations instead.
                    ASPNET.GetOrganizationsRequest request = new ASPNET.GetOrganizationsRequest(QlmWebServiceUtils.soapExtension, key, dataSet);
                    ASPNET.GetOrganizationsResponse getOrganizationsResponse = service.GetOrganizationsAsync(request).Result;

                    response = getOrganizationsResponse.result;
                    dsOrganizations = getOrganizationsResponse.eDataSet;
                }
            }
            catch (WebException e)
            {
                // Only WebException is caught here, so any other failure propagates to the caller
                // and the decryption below does not run.
                response = ConstructErrorResponse(System.Reflection.MethodInfo.GetCurrentMethod().Name, e, webServiceUrl);
            }

            remoteDataset = string.Empty;

            wsUtils.TryDecryptData(dsOrganizations, wsUtils.CommunicationEncryptionKey, encryptionEncoding, ref dataSet, ref remoteDataset);
        }

        /// <summary>
        /// Returns true only when ParseResults accepts the server's reply; output holds the parsed
        /// message or an error string.
        /// </summary>
        public bool UpdateCustomersOrganizationByDomain(string webServiceUrl, string organization, out string output)
        {
            bool bResult = false;

            string result, key;
            ILicenseInfo resultInfo;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            output = string.Empty;

            try
            {
                // The server receives only this encrypted operation name; the organization
                // argument is not part of either request.
                key = wsUtils.EncryptData("UpdateCustomersOrganizationByDomain", wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    result = QlmLicenseWebServiceExtensions.UpdateCustomersOrganizationByDomain(this, GetWebServiceUrl(webServiceUrl), key);
                }
                else
                {
                    result = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).UpdateCustomersOrganizationByDomainAsync(QlmWebServiceUtils.soapExtension, key).Result.result;
                }

                // ParseResults needs a LicenseInfo to fill, but only its boolean result and the
                // output text are returned to the caller.
                resultInfo = new LicenseInfo();
                bResult = ParseResults(result, ref resultInfo, ref output);
            }
            catch (WebException e)
            {
                // bResult stays false here because the exception is raised before ParseResults
                // runs.
                output = ConstructErrorResponse(System.Reflection.MethodInfo.GetCurrentMethod().Name, e, webServiceUrl);
            }

            return bResult;
        }

        /// <summary>
        /// Sends customerEmail with an encrypted operation-name key and reports success through
        /// ParseResults, like the other update methods.
        /// </summary>
        public bool UpdateCustomerOrganization(string webServiceUrl, string organization, string customerEmail, out string output)
        {
            bool bResult = false;

            string result, key;
            ILicenseInfo resultInfo;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            output = string.Empty;

            try
            {
                key = wsUtils.EncryptData("UpdateCustomerOrganization", wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    result = QlmLicenseWebServiceExtensions.UpdateCustomerOrganization(this, GetWebServiceUrl(webServiceUrl), key, customerEmail);
                }
                else
                {
                    result = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).UpdateCustomerOrganizationAsync(QlmWebServiceUtils.soapExtension, key, customerEmail).Result.result;
                }

                resultInfo = new LicenseInfo();
                bResult = ParseResults(result, ref resultInfo, ref output);
            }
            catch (WebException e)
            {
                output = ConstructErrorResponse(System.Reflection.MethodInfo.GetCurrentMethod().Name, e, webServiceUrl);
            }

            return bResult;
        }

        /// <summary>
        /// Both contact IDs are sent as plain integers; only the operation name is encrypted.
        /// </summary>
        public bool UpdateOrganizationContacts(string webServiceUrl, string organization, int primaryContactID, int secondaryContactID, out string output)
        {
            bool bResult = false;

            string result, key;
            ILicenseInfo resultInfo;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            output = string.Empty;

            try
            {
                key = wsUtils.EncryptData("UpdateOrganizationContacts", wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    // The Core helper and the SOAP call take the same arguments, so the two paths
                    // should stay in step when this signature changes.
                    result = QlmLicenseWebServiceExtensions.UpdateOrganizationContacts(this, GetWebServiceUrl(webServiceUrl), key, primaryContactID, secondaryContactID);
                }
                else
                {
                    result = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).UpdateOrganizationContactsAsync(QlmWebServiceUtils.soapExtension, key, primaryContactID, secondaryContactID).Result.result;
                }

                resultInfo = new LicenseInfo();
                bResult = ParseResults(result, ref resultInfo, ref output);
            }
            catch (WebException e)
            {
                output = ConstructErrorResponse(System.Reflection.MethodInfo.GetCurrentMethod().Name, e, webServiceUrl);
            }

            return bResult;
        }
 
        /// <summary>
        /// Unlike most methods here, the payload itself (queriesXml) is encrypted to form the key,
        /// so the XML travels only in encrypted form.
        /// </summary>
        public bool UploadQueries(string webServiceUrl, string queriesXml, out string response)
        {
            string result;
            ILicenseInfo resultInfo;
            bool bResult;

            response = string.Empty;

            QlmService service;
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                var key = wsUtils.EncryptData(queriesXml, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UploadQueries(this, GetWebServiceUrl(webServiceUrl), key);
                }
                else
                {
                    service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    response = service.UploadQueriesAsync(QlmWebServiceUtils.soapExtension, key).Result.result;
                }
            }
            catch (WebException e)
            {
                // The error string is then fed to ParseResults below, which is expected to reject
                // it and make the method return false.
                response = ConstructErrorResponse(System.Reflection.MethodInfo.GetCurrentMethod().Name, e, webServiceUrl);
            }

            resultInfo = new LicenseInfo();

            result = string.Empty;

            // ParseResults runs on every path, including after an error. Its parsed message goes
            // into a local and is discarded, so callers see only the raw response and the boolean.
            bResult = ParseResults(response, ref resultInfo, ref result);

            if (bResult)
                return true;

            return false;
        }

        /// <summary>
        /// dataSet is cleared before any request, so the caller's previous value is lost even if
        /// the call fails.
        /// </summary>
        public void DownloadQueries(string webServiceUrl, ref DateTime lastQueriesUpdate, ref string dataSet, out string response)
        {
            response = string.Empty;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            dataSet = string.Empty;

            string ebDataSet;
            string remoteDataset;

            string key;

            ebDataSet = string.Empty;

            try
            {
                key = wsUtils.EncryptData("DownloadQueries", wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.DownloadQueries(this, GetWebServiceUrl(webServiceUrl), key, ref lastQueriesUpdate, ref ebDataSet);
                }
                else
                {
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    try
                    {
                        // The extended request sends lastQueriesUpdate and receives a new
                        // timestamp back.
                        ASPNET.DownloadQueriesExRequest requestEx = new ASPNET.DownloadQueriesExRequest(QlmWebServiceUtils.soapExtension, key, lastQueriesUpdate, ebDataSet);

                        ASPNET.DownloadQueriesExResponse downloadVendorsResponseEx = service.DownloadQueriesExAsync(requestEx).Result;

                        response = downloadVendorsResponseEx.result;
                        lastQueriesUpdate = downloadVendorsResponseEx.lastQueriesUpdate;
                        ebDataSet = downloadVendorsResponseEx.eDataSet;
                    }
                    catch (AggregateException e)
                    {
                        // When the blocked call fails with this specific HResult, the method
                        // retries with the plain DownloadQueries request, which has no timestamp.
                        // On that path lastQueriesUpdate keeps its incoming value. An
                        // AggregateException with any other HResult is swallowed, leaving response
                        // empty and ebDataSet empty.
                        if (Utils.GetHResult(e) == -2146233088)
                        {
                            ASPNET.DownloadQueriesRequest request = new ASPNET.DownloadQueriesRequest(QlmWebServiceUtils.soapExtension, key, ebDataSet);

                            ASPNET.DownloadQueriesResponse downloadQueriesResponse = service.DownloadQueriesAsync(request).Result;

                            response = downloadQueriesResponse.result;
                            ebDataSet = downloadQueriesResponse.eDataSet;
                        }
                    }
                }
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(System.Reflection.MethodInfo.GetCurrentMethod().Name, e, webServiceUrl);
            }

            remoteDataset = string.Empty;

            // ebDataSet holds the encrypted payload from whichever request succeeded; if none did,
            // it is still empty when it is decrypted.
            wsUtils.TryDecryptData(ebDataSet, wsUtils.CommunicationEncryptionKey, encryptionEncoding, ref dataSet, ref remoteDataset);
        }

        /// <summary>
        /// Same flow as DownloadOrganizations: lastVendorUpdate is sent and replaced by the
        /// server's value on success, and the encrypted vendor dataset is decrypted into dataSet.
        /// </summary>
        public void DownloadVendors(string webServiceUrl, ref DateTime lastVendorUpdate, ref string dataSet, out string response)
        {
            response = string.Empty;

            string dsVendors, remoteDataset, key;
            QlmService service;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            dsVendors = string.Empty;

            try
            {
                key = wsUtils.EncryptData("DownloadVendors", wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.DownloadVendors(this, GetWebServiceUrl(webServiceUrl), key, ref lastVendorUpdate, ref dsVendors);
                }
                else
                {
                    service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    ASPNET.DownloadVendorsRequest request = new ASPNET.DownloadVendorsRequest(QlmWebServiceUtils.soapExtension, key, lastVendorUpdate, dsVendors);
                    ASPNET.DownloadVendorsResponse downloadVendorsResponse = service.DownloadVendorsAsync(request).Result;

                    response = downloadVendorsResponse.result;
                    dsVendors = downloadVendorsResponse.eDataSet;
                    lastVendorUpdate = downloadVendorsResponse.lastVendorUpdate;
                }
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(System.Reflection.MethodInfo.GetCurrentMethod().Name, e, webServiceUrl);
            }

            remoteDataset = string.Empty;

            // Decryption is attempted after a WebException too, with dsVendors still empty.
            wsUtils.TryDecryptData(dsVendors, wsUtils.CommunicationEncryptionKey, encryptionEncoding, ref dataSet, ref remoteDataset);
        }

        /// <summary>
        /// The three outputs are filled either by the Core response parser or from the SOAP
        /// response fields. On a WebException all three are set to -1, which marks a failed lookup.
        /// </summary>
        public void GetProductByVendorProductID(string webServiceUrl, string vendorProductID, out int productID, out int major, out int minor)
        {
            // response receives the server's status text but is not returned to the caller.
            string response = string.Empty;
 
            string key;

            QlmService service;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                key = wsUtils.EncryptData("GetVendorAndProductByVendorProductID", wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    // The raw Core response is passed straight to the parser, which assigns
                    // productID, major, minor and response together.
                    QlmLicenseWebServiceExtensions.ParseGetProductByVendorProductIDResponse(QlmLicenseWebServiceExtensions.GetProductByVendorProductID(this, GetWebServiceUrl(webServiceUrl), vendorProductID), out productID, out major, out minor, out response);
                }
                else
                {
                    service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    // The SOAP request sends vendorProductID in plain text, with no encrypted key.
                    ASPNET.GetProductByVendorProductIDRequest request = new ASPNET.GetProductByVendorProductIDRequest(QlmWebServiceUtils.soapExtension, vendorProductID);
                    ASPNET.GetProductByVendorProductIDResponse info = service.GetProductByVendorProductIDAsync(request).Result;

                    productID = info.productID;
                    major = info.major;
                    minor = info.minor;

                    response = info.result;
                }
            }
            catch (WebException)
            {
                productID = -1;
                major = -1;
                minor = -1;
            }
        }

        /// <summary>
        /// Returns a product info object seeded with the caller's name, ID and version, then
        /// updated by ParseProductResults. It returns null when parsing fails, for example when a
        /// web error left the result empty.
        /// </summary>
        public IQlmProductInfo GetProductInfo(string webServiceUrl, string productName, int productID, int major, int minor)
        {
            string result;
            string response;

            IQlmProductInfo productInfo;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            result = string.Empty;

            try
            {
                // This key is encrypted with DefaultPublicKey, not the communication key used by
                // the other methods here.
                string key = wsUtils.EncryptData(productName, wsUtils.DefaultPublicKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    result = QlmLicenseWebServiceExtensions.GetProductInfo(this, GetWebServiceUrl(webServiceUrl), key, productID, major, minor);
                }
                else
                {
                    result = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).GetProductInfoAsync(QlmWebServiceUtils.soapExtension, key, productID, major, minor).Result.result;
                }
            }
            catch (WebException)
            {
            }

            // Receives ParseProductResults' message text, which is discarded.
            response = string.Empty;

            // Built from the input arguments so that ParseProductResults has an object to fill;
            // the caller's productName parameter is used here, not the field.
            productInfo = new QlmProductInfo(productName, productID, major, minor);

            // Example: if the call throws a WebException, result is still empty, so the outcome
            // depends on ParseProductResults accepting an empty string; if it returns false, null
            // is returned.
            return ParseProductResults(result, ref productInfo, ref response) == false ? null : productInfo;
        }

        #endregion
    }

    #endregion
}
