using System;
using System.Text;
using System.IO;
using System.Reflection;
using QlmLicenseLib.QlmWebService;
using Microsoft.Win32;
using System.Security.Principal;
using System.Windows.Forms;
using System.Net;


using DevExpress.XtraEditors;
using System.ComponentModel;

namespace QlmLicenseLib
{
    /// <summary>
    /// This class contains the methods required to communicate with the License Server Web Services.
    /// </summary>    
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Downloads the products the user has permission to administer.
        ///
        /// Call this method to download a list of product(s) you have permission to administer. 
        /// The process obtains the list of products from the server.
        /// </summary> 
        /// <param name="webServiceUrl">The Web Service Url to contact, for example: http://localhost/Simpleserver/Service.asmx</param>
        /// <param name="serverDate">The date and time of the last product update on the server</param>
        /// <param name="dataSet">The downloaded products</param> 
        /// <param name="response">A value returned from the Web Service. A non empty string signifies failure 
        /// because of certain conditions which are returned in the property. Empty string signifies success.
        /// </param> 
        public void DownloadProducts(string webServiceUrl, ref DateTime serverDate,
            ref string dataSet, out string response)
        {
            string encryptedDataSet = "";
            response = "";

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            // serverDate is reset before the call, so the caller's incoming value never reaches
            // the server. The request always carries DateTime.MinValue, and the caller gets back
            // the server's last product update time.
            serverDate = DateTime.MinValue;

            try
            {
                // The session value is a fixed table string encrypted with the session key, unlike
                // UploadProducts, which encrypts the assembly name.
                string encryptedSessionKey = wsUtils.EncryptData(StringTable.GetString2(685288), wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                // A .NET Core server is called through GetService. Otherwise the SOAP service
                // client is built and the async result is waited on with .Result, which blocks the
                // calling thread.
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.DownloadProducts(this, GetWebServiceUrl(webServiceUrl), encryptedSessionKey, ref serverDate, ref encryptedDataSet);
                }
                else
                {
                    QlmLicenseLib.QlmWebService.QlmService qlmSvc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    QlmAspService.DownloadProductsRequest request =
                        QlmAspService.QlmSimpleService.BuildDownloadProductsRequest(QlmWebServiceUtils.soapExtension, encryptedSessionKey, serverDate, encryptedDataSet);
                    QlmAspService.DownloadProductsResponse wsResponse =
                        QlmAspService.QlmSimpleService.DownloadProducts(qlmSvc, request).Result;

                    // On the SOAP path, all three outputs are taken from the response object. On
                    // the .NET Core path they are filled through the ref arguments.
                    serverDate = wsResponse.lastProductUpdate; 
                    response = wsResponse.result;  
                    encryptedDataSet = wsResponse.eDataSet;
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
            }

            // Decryption runs even when the call failed. In that case encryptedDataSet is still
            // "", and the error stays in response.
            try
            {
                string errorMessage = "";

                dataSet = string.Empty; wsUtils.TryDecryptData(encryptedDataSet, wsUtils.CommunicationEncryptionKey, encryptionEncoding,
                    ref dataSet, ref errorMessage);

                // If decryption gives nothing, the raw received text is passed back instead, so
                // dataSet is never left empty while the server sent data.
                if (String.IsNullOrEmpty(dataSet))
                    dataSet = encryptedDataSet;
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Upload products using this method. 
        /// Overwrite of products in server is set to true. Products in the server are overwritten if they exist.
        /// </summary>
        /// <param name="webServiceUrl">The Web Service Url to contact, for example: http://localhost/Simpleserver/Service.asmx</param>
        /// <param name="productsXml">The xml string that contains the list of products to be uploaded.</param> 
        /// <param name="updatedUtcDate">The last Utc time the product list was downloaded from the server</param>
        /// <param name="response">A value returned from the Web Service. A non empty string signifies failure 
        /// because of certain conditions which are returned in the property. Empty string signifies success.
        /// </param> 
        public bool UploadProducts(string webServiceUrl, string productsXml, DateTime updatedUtcDate, out string response)
        {
            // This overload always overwrites existing products on the server.
            return UploadProducts(webServiceUrl, productsXml, updatedUtcDate, true, out response);
        }

        /// <summary>
        /// Upload products using this method.
        /// </summary>
        /// <param name="webServiceUrl">The Web Service Url to contact, for example: http://localhost/Simpleserver/Service.asmx</param>
        /// <param name="productsXml">The xml string that contains the list of products to be uploaded.</param>
        /// <param name="updatedUtcDate">The last Utc time the product list was downloaded from the server</param>
        /// <param name="overwrite">Flag to overwrite the product. Products are overwritten if this flag is set to true</param>
        /// <param name="response">A value returned from the Web Service. A non empty string signifies failure
        /// because of certain conditions which are returned in the property. Empty string signifies success.
        /// </param>  
        public bool UploadProducts(string webServiceUrl, string productsXml, DateTime updatedUtcDate,
            bool overwrite, out string response)
        {
            response = "";

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            ILicenseInfo result;
            string responseMessage = null;

            try
            {
                // The executing assembly's name is the session value encrypted for this call.
                string session = Assembly.GetExecutingAssembly().GetName().Name;
                string encryptedSessionKey = wsUtils.EncryptData(session, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                // Same split between .NET Core and SOAP servers as in the download methods.
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UploadProductsEx2(this, GetWebServiceUrl(webServiceUrl), encryptedSessionKey, productsXml, updatedUtcDate, overwrite);
                }
                else
                {
                    QlmLicenseLib.QlmWebService.QlmService qlmSvc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    try
                    {
                        response = QlmAspService.QlmSimpleService.UploadProducts(qlmSvc, QlmWebServiceUtils.soapExtension,
                            encryptedSessionKey, productsXml, updatedUtcDate, overwrite).Result.result;
                    }
                    catch (System.AggregateException aex)
                    {
                        // Only an AggregateException with this HResult leads to a second call,
                        // made without the overwrite argument. Any other AggregateException is
                        // swallowed, leaving response empty, which HandleResponse then receives.
                        if (aex.HResult == unchecked((int)0x80131500))
                            response = QlmAspService.QlmSimpleService.UploadProducts(qlmSvc, QlmWebServiceUtils.soapExtension,
                                encryptedSessionKey, productsXml, updatedUtcDate).Result.result;
                    }
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
            }

            // A fresh license info is created only to satisfy HandleResponse; its content is not
            // returned.
            result = new LicenseInfo();

            responseMessage = "";

            // The result depends only on HandleResponse. A transport failure has already been
            // turned into response text above, so it also yields false.
            if (!ParseResults(response, ref result, ref responseMessage))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Updates a product's latest version information.
        /// 
        /// This method updates the latest version information
        /// of the specified product in the license server.
        /// </summary>
        /// <param name="webServiceUrl">The Web Service Url to contact, for example: http://localhost/Simpleserver/Service.asmx</param>
        /// <param name="xmlVersionInformation">The product version information in xml format</param> 
        /// <param name="productID">The ID of the product</param> 
        /// <param name="majorVersion">The product major version</param> 
        /// <param name="minorVersion">The product minor version</param>
        /// <param name="errorMessage">If the operation fails, errorMessage will contain error messages</param>
        /// <returns>True:sucess, False: Operation failed. errorMessage will contain error messages</returns>
        public bool UpdateProductLatestVersionInformation(string webServiceUrl,
            string xmlVersionInformation, int productID, int majorVersion, int minorVersion, out string errorMessage)
        {
            ILicenseInfo result;
            string response = "";

            errorMessage = "";

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                // Only the version XML is encrypted; product ID and version numbers are sent as
                // they are.
                string encryptedVersionInformation = wsUtils.EncryptData(xmlVersionInformation, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UpdateProductLatestVersionInformation(this, GetWebServiceUrl(webServiceUrl), encryptedVersionInformation,
                        productID, majorVersion, minorVersion);
                }
                else
                {
                    response = QlmAspService.QlmSimpleService.UpdateProductLatestVersionInformation(CreateServiceClient(webServiceUrl, GUID, enableSoapExtension),
                        QlmWebServiceUtils.soapExtension, encryptedVersionInformation, productID, majorVersion, minorVersion).Result.result;
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
            }

            result = new LicenseInfo();

            // errorMessage is filled by HandleResponse when the server reports a failure.
            if (!ParseResults(response, ref result, ref errorMessage))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Use this method to download new or updated affiliates from the server.
        /// </summary>
        /// <param name="webServiceUrl">The Web Service Url to contact, for example: http://localhost/Simpleserver/Service.asmx</param>
        /// <param name="lastAffiliateUpdate">The last affiliate update time kept by the client. This parameter has 
        /// a date and time of last affiliate updated was checked and downloaded</param>
        /// <param name="dataSet">The downloaded affiliates</param>
        /// <param name="response">A value returned from the Web Service. A non empty string signifies failure 
        /// because of certain conditions which are returned in the property. Empty string signifies success.
        /// </param> 
        public void DownloadAffiliates(string webServiceUrl, ref DateTime lastAffiliateUpdate, ref string dataSet, out string response)
        {
            response = "";

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            string encryptedDataSet = "";

            try
            {
                string encryptedSessionKey = wsUtils.EncryptData(StringTable.GetString2(685474), wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    // lastAffiliateUpdate is passed by ref, so the server's update time is written
                    // straight back to the caller.
                    response = QlmLicenseWebServiceExtensions.DownloadAffiliates(this, GetWebServiceUrl(webServiceUrl), encryptedSessionKey, ref lastAffiliateUpdate, ref encryptedDataSet);
                }
                else
                {
                    QlmLicenseLib.QlmWebService.QlmService qlmSvc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    QlmAspService.DownloadAffiliatesRequest request =
                        QlmAspService.QlmSimpleService.BuildDownloadAffiliatesRequest(QlmWebServiceUtils.soapExtension, encryptedSessionKey, lastAffiliateUpdate, encryptedDataSet);
                    QlmAspService.DownloadAffiliatesResponse wsResponse = QlmAspService.QlmSimpleService.DownloadAffiliates(qlmSvc, request).Result;

                    response = wsResponse.result;
                    encryptedDataSet = wsResponse.eDataSet;
                    // The returned update time replaces the caller's value, so the next call asks
                    // only for affiliates changed since then.
                    lastAffiliateUpdate = wsResponse.lastAffiliateUpdate;
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
            }

            string errorMessage = "";

            // Runs after a failed call as well, with an empty input. Any decryption error goes to
            // errorMessage, which is then discarded, so callers should check response.
            dataSet = string.Empty; wsUtils.TryDecryptData(encryptedDataSet, wsUtils.CommunicationEncryptionKey, encryptionEncoding,
                ref dataSet, ref errorMessage);
        }

        /// <summary>
        /// Download a user group.
        ///
        /// Call this method to download a user group.
        /// </summary>
        /// <param name="webServiceUrl">The Web Service Url to contact, for example: http://localhost/Simpleserver/Service.asmx</param>
        /// <param name="userGroup">The user group name.</param>
        /// <param name="dataSet">The downloaded user group</param>
        /// <param name="response">A value returned from the Web Service. A non empty string signifies failure 
        /// because of certain conditions which are returned in the property. Empty string signifies success.
        /// </param> 
        public void GetUserGroup(string webServiceUrl, string userGroup, ref string dataSet, out string response)
        {
            response = "";

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            string encryptedDataSet = "";

            try
            {
                // The group name is encrypted with the session key before it is sent.
                string encryptedUserGroup = wsUtils.EncryptData(userGroup, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetUserGroup(this, GetWebServiceUrl(webServiceUrl), encryptedUserGroup, ref encryptedDataSet);
                }
                else
                {
                    QlmLicenseLib.QlmWebService.QlmService qlmSvc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    QlmAspService.GetUserGroupRequest request =
                        QlmAspService.QlmSimpleService.BuildGetUserGroupRequest(QlmWebServiceUtils.soapExtension, encryptedUserGroup, encryptedDataSet);
                    QlmAspService.GetUserGroupResponse wsResponse =
                        QlmAspService.QlmSimpleService.GetUserGroup(qlmSvc, request).Result;

                    response = wsResponse.result; 
                    encryptedDataSet = wsResponse.eDataSet;
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
            }

            string errorMessage = "";

            // As in DownloadAffiliates, decryption errors are not reported back; response carries
            // only the web service outcome.
            dataSet = string.Empty; wsUtils.TryDecryptData(encryptedDataSet, wsUtils.CommunicationEncryptionKey, encryptionEncoding,
                ref dataSet, ref errorMessage);
        }


        /// <summary>
        /// This function retrieves the computer properties from License Server based on an activation key or Computer ID in the
        /// license server.
        /// </summary>
        /// <param name="webServiceUrl">The Web Service Url to contact, for example: http://localhost/Simpleserver/Service.asmx</param>
        /// <param name="activationKey">Activation Key or the Computer ID configured in the license server that identifies the target computer</param>
        /// <param name="dataSet">The downloaded computer properties</param> 
        /// <param name="response">A value returned from the Web Service. A non empty string signifies failure 
        /// because of certain conditions which are returned in the property. Empty string signifies success.
        /// </param> 
        public void DownloadComputerProperties(string webServiceUrl, string activationKey, ref string dataSet, out string response)
        {
            response = "";

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            string encryptedDataSet = "";

            try
            {
                // The activation key or computer ID is encrypted before it is sent.
                string encryptedActivationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.DownloadComputerProperties(this, GetWebServiceUrl(webServiceUrl), encryptedActivationKey, ref encryptedDataSet);
                }
                else
                {
                    QlmLicenseLib.QlmWebService.QlmService qlmSvc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    QlmAspService.DownloadComputerPropertiesRequest request =
                        QlmAspService.QlmSimpleService.BuildDownloadComputerPropertiesRequest(QlmWebServiceUtils.soapExtension, encryptedActivationKey, encryptedDataSet);
                    try
                    {
                        QlmAspService.DownloadComputerPropertiesResponse wsResponse =
                            QlmAspService.QlmSimpleService.DownloadComputerProperties(qlmSvc, request).Result;
                        encryptedDataSet = wsResponse.eDataSet;
                        response = wsResponse.result;
                    }
                    catch (AggregateException aex)
                    {
                        // Only this HResult is turned into a response text. Any other
                        // AggregateException is rethrown and leaves the method, because the outer
                        // handler only catches WebException.
                        if (aex.HResult == unchecked((int)0x80131500))
                        {
                            response = Utils.GetExceptionString(aex);
                        }
                        else
                            throw aex;
                    }
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, ex, webServiceUrl);
            }

            string errorMessage = "";

            // Runs even when response holds a formatted exception, in which case encryptedDataSet
            // is still "".
            dataSet = string.Empty; wsUtils.TryDecryptData(encryptedDataSet, wsUtils.CommunicationEncryptionKey, encryptionEncoding,
                ref dataSet, ref errorMessage);
        }

        /// <summary>
        /// Expands the given path. A path without a folder is placed in the folder of this assembly.
        /// Optionally creates the folder.
        /// </summary>
        private string ResolveDataFolder(string path, bool createFolder)
        {
            // Environment variables are expanded first, so "%APPDATA%\x.lic" resolves before the
            // folder check.
            string fullPath = Environment.ExpandEnvironmentVariables(path);
            string folder = Path.GetDirectoryName(fullPath);

            // A bare file name has no directory part. Example: "license.lic" becomes "<assembly
            // folder>\license.lic".
            if (String.IsNullOrEmpty(folder))
            {
                folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                fullPath = Path.Combine(folder, fullPath);
            }

            // A failure to create the folder is only logged. The path is still returned, so the
            // later write reports the error.
            if (createFolder)
            {
                if (!Directory.Exists(folder))
                {
                    try
                    {
                        Directory.CreateDirectory(folder);
                    }
                    catch (Exception ex)
                    {
                        string message = string.Format(StringTable.GetString2(685371), folder, Utils.GetExceptionString(ex));
                        QlmLicense.LogEvent(1, 730, StringTable.GetString2(756924), message);
                    }
                }
            }

            return fullPath;
        }

        #region License Support  // File focused

        /// <summary>
        /// Downloads a license file from the licensing server and stores it.
        /// </summary>
        public bool DownloadLicenseFileFromServer(string webServiceUrl, string ak, string computerID, out string errorMessage)
        {
            bool exported = false;
            errorMessage = "";

            string activationKey;
            // Nothing is written unless the activation key download succeeds. In that case the
            // method returns false and errorMessage stays "".
            if (GetLicenseFile(webServiceUrl, ak, "", computerID, out activationKey))
            {
                bool userLevelResult, machineLevelResult;

                try
                {
                    // Without a configured LicenseFilePath, the key goes to the default store
                    // through ExportLicenseToStringFile. Otherwise it is written to that path.
                    if (String.IsNullOrEmpty(LicenseFilePath))
                        exported = StoreCookie(activationKey, StringTable.GetString2(756859), 0, out userLevelResult, out machineLevelResult, out errorMessage);
                    else
                    {
                        string location = ResolveDataFolder(LicenseFilePath, true);
                        try
                        {
                            // UTF-8 without a byte order mark. Any existing file is replaced.
                            File.WriteAllText(location, activationKey, new UTF8Encoding(false));
                            exported = true;
                        }
                        catch (Exception ex)
                        {
                            errorMessage = string.Format(StringTable.GetString2(756855), location, Utils.GetExceptionString(ex));
                        }
                    }
                }
                catch
                {
                }
            }
            return exported;
        }

        /// <summary>
        /// Downloads the product properties from the licensing server and stores them.
        /// </summary>
        public bool DownloadProductPropertiesFromServer(string webServiceUrl, string ak, out string errorMessage)
        {
            bool exported = false;
            errorMessage = "";

            string response;
            string cacheFileContent = GetProductProperties(webServiceUrl, ak, out response);

            ILicenseInfo result = new LicenseInfo();
            string responseMessage = "";

            // The file is saved only when the server response passes HandleResponse.
            // responseMessage is not copied to errorMessage, so a server-side failure returns
            // false with an empty errorMessage.
            if (ParseResults(response, ref result, ref responseMessage))
            {
                bool userLevelResult, machineLevelResult;

                try
                {
                    // Same rule as the license file: the default store is used when no path is
                    // configured, otherwise the given file.
                    if (String.IsNullOrEmpty(ProductPropertiesFilePath))
                        exported = StoreCookie(cacheFileContent, StringTable.GetString2(757141), 0, out userLevelResult, out machineLevelResult, out errorMessage);
                    else
                    {
                        string location = ResolveDataFolder(ProductPropertiesFilePath, true);
                        try
                        {
                            // Written as UTF-8 without a byte order mark, replacing any existing
                            // file.
                            File.WriteAllText(location, cacheFileContent, new UTF8Encoding(false));
                            exported = true;
                        }
                        catch (Exception ex)
                        {
                            errorMessage = string.Format(StringTable.GetString2(757126), location, Utils.GetExceptionString(ex));
                        }
                    }
                }
                catch
                {
                }
            }
            return exported;
        }

        #endregion License Support  // File focused

        /// <summary>
        /// Removes the characters that are not allowed in xml text, and the ampersand.
        /// </summary>
        internal static string RemoveInvalidXmlChars(string textIn)
        {
            StringBuilder textOut = new StringBuilder();

            try
            {
                // Null and empty input both give an empty string, never null.
                if (textIn == null || textIn == string.Empty)
                    return string.Empty;

                for (int i = 0; i < textIn.Length; i++)
                {
                    char current = textIn[i];

                    // The ampersand is dropped rather than escaped, so "A&B" comes out as "AB".
                    if (current == '&')
                        continue;

                    if ((current == '\t') || (current == '\n') || (current == '\r') ||
                        ((current >= 0x20) && (current <= 0xD7FF)) ||
                        ((current >= 0xE000) && (current <= 0xFFFD)))
                    {
                        textOut.Append(current);
                    }
                }
            }
            catch
            {
            }

            return textOut.ToString();
        }

        private string FormatXmlText(string xmlText)
        {
            // The document is parsed and written back indented.
            return System.Xml.Linq.XDocument.Parse(xmlText).ToString();
        }
    }
}
