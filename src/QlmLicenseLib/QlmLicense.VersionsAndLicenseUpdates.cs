using System;
using System.Net;
using System.Runtime.InteropServices;
using QlmLicenseLib.QlmWebService;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Sets custom properties for the product license.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="activationKey">The license activation key.</param>
        /// <param name="customProperties">Custom properties to set.</param>
        /// <param name="errorMessage">An error message will be returned if there is an error.</param>
        /// <returns><c>true</c> if the product properties were successfully set; otherwise, <c>false</c>.</returns>
        public bool SetProductProperties(string webServiceUrl, string activationKey, string customProperties, out string errorMessage)
        {
            errorMessage = String.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = String.Empty;

            try
            {
                // The activation key is encrypted with this server-supplied version timestamp
                // rather than the fixed admin key used by the other admin calls. The timestamp
                // request itself uses the admin key.
                string versionTimeStamp = GetServerProperty(webServiceUrl, StringTable.GetString2(764483), StringTable.GetString2(764458), out string timeStampResponse);

                string adminKeyEncrypted = wsUtils.EncryptData(activationKey, versionTimeStamp, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.SetProductProperties(this, GetWebServiceUrl(webServiceUrl), adminKeyEncrypted, customProperties);
                }
                else
                {
                    // Older server: the call goes over the generated SOAP client. .Result blocks
                    // the calling thread until the reply arrives.
                    QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                    response = service.SetProductPropertiesAsync(QlmWebServiceUtils.soapExtension, adminKeyEncrypted, customProperties).Result.response;
                }
            }
            catch (WebException e)
            {
                // A transport failure is turned into an error response, so it is reported through
                // ParseResults and errorMessage instead of being thrown. Other exception types are
                // not caught here and do propagate.
                response = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            if (ParseResults(response, ref licenseInfo, ref errorMessage))
                return true;

            return false;
        }

        /// <summary>
        /// Upgrades the product properties.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="filter">A filter consisting of one or more expressions that can be joined using AND and OR operators.</param>
        /// <param name="errorMessage">An error message will be returned if there is an error.</param>
        /// <returns><c>true</c> if the product properties were successfully upgraded; otherwise, <c>false</c>.</returns>
        public bool UpgradeProductProperties(string webServiceUrl, string filter, out string errorMessage)
        {
            errorMessage = String.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = String.Empty;

            try
            {
                // Unlike SetProductProperties, this encrypts the filter itself with the admin key,
                // not an activation key.
                string adminKeyEncrypted = wsUtils.EncryptData(filter, wsUtils.AdminEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UpgradeProductProperties(this, GetWebServiceUrl(webServiceUrl), adminKeyEncrypted);
                }
                else
                {
                    QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                    response = service.UpgradeProductPropertiesAsync(QlmWebServiceUtils.soapExtension, adminKeyEncrypted).Result.response;
                }
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            if (ParseResults(response, ref licenseInfo, ref errorMessage))
                return true;

            return false;
        }

        /// <summary>
        /// Gets the latest version of the product.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="productID">The id of the product to check.</param>
        /// <param name="majorVersion">The major version of the product to check on.</param>
        /// <param name="minorVersion">The minor version of the product to check on.</param>
        /// <param name="downloadUrl">Returns the product download URL.</param>
        /// <param name="notes">Returns any notes associated with the product release.</param>
        /// <param name="response">Returns the response received when the web service call was made.</param>
        /// <returns></returns>
        public string GetLatestVersion(string webServiceUrl, int productID, int majorVersion, int minorVersion, out string downloadUrl, out string notes, out string response)
        {
            string latestVersion = String.Empty;
            notes = String.Empty;
            response = String.Empty;
            downloadUrl = String.Empty;

            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);

                // first set any defaults
                if (productID == -1)
                    productID = ProductID;
                if (majorVersion == -1)
                    majorVersion = MajorVersion;
                if (minorVersion == -1)
                    minorVersion = MinorVersion;

                try
                {
                    // The .NET Core path also fills latestVersion, downloadUrl and notes by
                    // reference. The ParseResults step below may overwrite them again.
                    if (UseNetCoreServer(webServiceUrl))
                    {
                        // web service
                        response = QlmLicenseWebServiceExtensions.GetLatestVersion(this, GetWebServiceUrl(webServiceUrl), productID, majorVersion, minorVersion, ref latestVersion, ref downloadUrl, ref notes);
                    }
                    else
                    {
                        QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                        response = service.GetLatestVersionAsync(QlmWebServiceUtils.soapExtension, productID, majorVersion, minorVersion).Result.result;
                    }
                }
                catch (WebException webEx)
                {
                    response = ConstructErrorResponse(Resources.dabi, webEx, webServiceUrl);
                }

                ILicenseInfo licenseInfo = new LicenseInfo();
                string errorMessage = String.Empty;
                // On a failed parse, the out values keep whatever the call set, or stay empty. The
                // caller reads the reason from response.
                if (ParseResults(response, ref licenseInfo, ref errorMessage))
                {
                    latestVersion = licenseInfo.LatestVersion;
                    downloadUrl = licenseInfo.LatestVersionUrl;
                    notes = licenseInfo.LatestVersionNotes;
                }
            }
            catch (Exception ex)
            {
                response = ex.Message;
            }

            return latestVersion;
        }

        /// <summary>
        /// Gets the latest eligible version of the product.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="computerKey">The computer key.</param>
        /// <param name="productID">The id of the product to check.</param>
        /// <param name="majorVersion">The major version of the product to check on.</param>
        /// <param name="minorVersion">The minor version of the product to check on.</param>
        /// <param name="downloadUrl">Returns the product download URL.</param>
        /// <param name="notes">Returns any notes associated with the product release.</param>
        /// <param name="response">Returns the response received when the web service call was made.</param>
        /// <returns></returns>
        public string GetLatestEligibleVersion(string webServiceUrl, string activationKey, string computerKey, int productID, int majorVersion, int minorVersion, out string downloadUrl, out string notes, out string response)
        {
            string latestVersion = String.Empty;
            notes = String.Empty;
            response = String.Empty;
            downloadUrl = String.Empty;

            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);

                // first set any defaults
                if (productID == -1)
                    productID = ProductID;
                if (majorVersion == -1)
                    majorVersion = MajorVersion;
                if (minorVersion == -1)
                    minorVersion = MinorVersion;

                try
                {
                    if (UseNetCoreServer(webServiceUrl))
                    {
                        // web service
                        response = QlmLicenseWebServiceExtensions.GetLatestEligibleVersion(this, GetWebServiceUrl(webServiceUrl), activationKey, computerKey, productID, majorVersion, minorVersion, ref latestVersion, ref downloadUrl, ref notes);
                    }
                    else
                    {
                        QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        response = service.GetLatestEligibleVersionAsync(QlmWebServiceUtils.soapExtension, activationKey, computerKey, productID, majorVersion, minorVersion).Result.result;
                    }
                }
                catch (WebException webEx)
                {
                    response = ConstructErrorResponse(Resources.dabi, webEx, webServiceUrl);
                }

                ILicenseInfo licenseInfo = new LicenseInfo();
                string errorMessage = String.Empty;
                if (ParseResults(response, ref licenseInfo, ref errorMessage))
                {
                    latestVersion = licenseInfo.LatestVersion;
                    downloadUrl = licenseInfo.LatestVersionUrl;
                    notes = licenseInfo.LatestVersionNotes;
                }
            }
            catch (Exception ex)
            {
                response = ex.Message;
            }

            return latestVersion;
        }

        /// <summary>
        /// Gets the eligible version.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="computerKey">The computer key.</param>
        /// <param name="productID">The id of the product to check.</param>
        /// <param name="majorVersion">The major version of the product to check on.</param>
        /// <param name="minorVersion">The minor version of the product to check on.</param>
        /// <param name="latestVersion">Returns the latest version number.</param>
        /// <param name="downloadUrl">Returns the product download URL.</param>
        /// <param name="notes">Returns any notes associated with the product release.</param>
        /// <param name="response">Returns the response received when the web service call was made.</param>
        /// <returns></returns>
        public string GetEligibleVersion(string webServiceUrl, string activationKey, string computerKey, int productID, int majorVersion, int minorVersion, out string latestVersion, out string downloadUrl, out string notes, out string response)
        {
            string allowedVersion = String.Empty;
            latestVersion = String.Empty;
            notes = String.Empty;
            response = String.Empty;
            downloadUrl = String.Empty;

            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);

                // Unlike the other version queries, no -1 defaults are applied here.
                try
                {
                    if (UseNetCoreServer(webServiceUrl))
                    {
                        // web service
                        response = QlmLicenseWebServiceExtensions.GetLatestEligibleVersion(this, GetWebServiceUrl(webServiceUrl), activationKey, computerKey, productID, majorVersion, minorVersion, ref latestVersion, ref downloadUrl, ref notes);
                    }
                    else
                    {
                        QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                        // The SOAP path sends this object's ProductID, MajorVersion and
                        // MinorVersion. It ignores the productID, majorVersion and minorVersion
                        // arguments, which only the .NET Core path uses.
                        response = service.GetLatestEligibleVersionAsync(QlmWebServiceUtils.soapExtension, activationKey, computerKey, ProductID, MajorVersion, MinorVersion).Result.result;
                    }
                }
                catch (WebException webEx)
                {
                    response = ConstructErrorResponse(Resources.dabi, webEx, webServiceUrl);
                }

                ILicenseInfo licenseInfo = new LicenseInfo();
                string errorMessage = String.Empty;
                if (ParseResults(response, ref licenseInfo, ref errorMessage))
                {
                    allowedVersion = licenseInfo.EligibleVersion;
                    latestVersion = licenseInfo.LatestVersion;
                    downloadUrl = licenseInfo.LatestVersionUrl;
                    notes = licenseInfo.LatestVersionNotes;
                }
            }
            catch (Exception ex)
            {
                response = ex.Message;
            }

            // The return value is the allowed version. The latest version is returned separately
            // through the out parameter.
            return allowedVersion;
        }

        /// <summary>
        /// Adds the customer's email address to the global email subscription list.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="customerEmail">The customer's email address to add/remove from the contact list.</param>
        /// <param name="includeInMailList">if set to <c>true</c> [include in mail list]; else if <c>false</c> [remove from mail list].</param>
        /// <param name="response">Returns the response received when the web service call was made.</param>
        /// <returns><c>true</c> if [include in mail list] was completed successfully; otherwise, <c>false</c>.</returns>
        public bool SubscribeToMailList(string webServiceUrl, string customerEmail, bool includeInMailList, out string response)
        {
            response = String.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            // Only WebException is converted into an error response. The nag dialog and validation
            // above run outside the try, so any exception they throw reaches the caller.
            try
            {
                // The email is encrypted with the regular encryption key, not the admin key,
                // before it is sent over either service.
                string encryptedCustomerEmail = wsUtils.EncryptData(customerEmail, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.SubscribeToMailList(this, GetWebServiceUrl(webServiceUrl), encryptedCustomerEmail, includeInMailList);
                }
                else
                {
                    // web service
                    QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                    response = service.SubscribeToMailListAsync(QlmWebServiceUtils.soapExtension, encryptedCustomerEmail, includeInMailList).Result.response;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.dabi, webEx, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string errorMessage = String.Empty;
            if (ParseResults(response, ref licenseInfo, ref errorMessage))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used by a license administrator to update the contents of a license.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="activationKey">The license activation key.</param>
        /// <param name="licenseData">The license data to update.</param>
        /// <param name="response">Returns the response received when the web service call was made.</param>
        /// <returns><c>true</c> if the update was successful; otherwise, <c>false</c>.</returns>
        public bool UpdateLicenseInfo(string webServiceUrl, string activationKey, string licenseData, out string response)
        {
            // Writes to the main license table with no filter.
            return UpdateLicenseInfoEx(webServiceUrl, activationKey, licenseData, false, string.Empty, out response);
        }

        /// <summary>
        /// Update one or more licenses.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="activationKey">The license activation key.</param>
        /// <param name="licenseData">The license data to update.</param>
        /// <param name="historyTable">Returns the license data from the license history table</param>
        /// <param name="filter">A filter consisting of one or more expressions that can be joined using AND and OR operators.</param>
        /// <param name="response">Returns the response received when the web service call was made.</param>
        /// <returns><c>true</c> if the update was successful; otherwise, <c>false</c>.</returns>
        public bool UpdateLicenseInfoEx(string webServiceUrl, string activationKey, string licenseData, bool historyTable, string filter, out string response)
        {
            response = String.Empty;

            DisplayNagDialog();

            ValidateWithWebService(webServiceUrl);

            try
            {
                string adminKeyEncrypted = wsUtils.EncryptData(activationKey, wsUtils.AdminEncryptionKey, encryptionEncoding);

                // Only the SOAP path uses this table name. The .NET Core path receives the
                // historyTable flag instead.
                string tableName = historyTable ? "LicenseKeysHistory" : "LicenseKeys";
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UpdateLicenseInfoEx(this, GetWebServiceUrl(webServiceUrl), adminKeyEncrypted, licenseData, historyTable, filter);
                }
                else
                {
                    // web service
                    QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                    try
                    {
                        // The .Result on the SOAP task wraps server faults in an
                        // AggregateException, not a WebException. So these faults skip the outer
                        // WebException handler and are caught by the inner catch below.
                        response = service.UpdateLicenseInfoExAsync(QlmWebServiceUtils.soapExtension, adminKeyEncrypted, licenseData, tableName, filter, Version).Result.response;
                    }
                    catch (AggregateException ex)
                    {
                        // fallback to use UpdateLicenseInfo since the server is likely using the prior web service specification
                        if (Marshal.GetHRForException(ex) == -2146233088)
                            response = service.UpdateLicenseInfoAsync(QlmWebServiceUtils.soapExtension, adminKeyEncrypted, licenseData, tableName, filter).Result.response;
                    }
                }
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(QlmLicenseLib.Resources.dabi, e, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string errMsg = String.Empty;
            if (ParseResults(response, ref licenseInfo, ref errMsg))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Update one or more licenses returning an ILicenseInfo interface.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="activationKey">The license activation key.</param>
        /// <param name="licenseData">The license data to update.</param>
        /// <param name="historyTable">Returns the license data from the license history table</param>
        /// <param name="filter">A filter consisting of one or more expressions that can be joined using AND and OR operators.</param>
        /// <param name="errorMessage">An error message will be returned if there is an error.</param>
        /// <returns>Returns an ILicenseInfo interface if successful; otherwise, <c>null</c>.</returns>
        public ILicenseInfo UpdateLicenseInfoEx2(string webServiceUrl, string activationKey, string licenseData, bool historyTable, string filter, out string errorMessage)
        {
            errorMessage = String.Empty;
            string ds = string.Empty;
            string response = String.Empty;

            DisplayNagDialog();

            ValidateWithWebService(webServiceUrl);

            try
            {
                string adminKeyEncrypted = wsUtils.EncryptData(activationKey, wsUtils.AdminEncryptionKey, encryptionEncoding);

                string tableName = historyTable ? "LicenseKeysHistory" : "LicenseKeys";
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UpdateLicenseInfoEx2(this, GetWebServiceUrl(webServiceUrl), adminKeyEncrypted, licenseData, historyTable, filter, out ds);
                }
                else
                {
                    // web service
                    QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                    try
                    {
                        // ds is passed in the request while it is still empty. The server's data
                        // set comes back in the result.
                        QlmAspService.UpdateLicenseInfoEx2Request request = new QlmAspService.UpdateLicenseInfoEx2Request(QlmWebServiceUtils.soapExtension, adminKeyEncrypted, licenseData, tableName, filter, Version, ds);
                        QlmAspService.UpdateLicenseInfoEx2Response result = service.UpdateLicenseInfoEx2Async(request).Result;

                        response = result.response;
                        ds = result.dataSet;
                    }
                    catch (AggregateException ex)
                    {
                        // fallback to use UpdateLicenseInfoEx since the server is likely using the prior web service specification
                        if (Marshal.GetHRForException(ex) == -2146233088)
                            response = service.UpdateLicenseInfoExAsync(QlmWebServiceUtils.soapExtension, adminKeyEncrypted, licenseData, tableName, filter, Version).Result.response;
                    }
                }
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            if (ParseResults(response, ref licenseInfo, ref errorMessage))
            {
                // The license info is rebuilt from the raw response and the data set, replacing
                // what ParseResults filled in. ParseResults serves only as the success test here.
                licenseInfo = ConvertDataSetToLicenseInfo(activationKey, response, ds, ExtendedLicenseInformation.Basic);
            }
            else
            {
                // Null rather than an empty LicenseInfo, so callers can tell a failed update
                // apart. The reason for the failure is in errorMessage.
                licenseInfo = null;
            }

            return licenseInfo;
        }

        /// <summary>
        /// Updates the activation log information.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="activationKey">The license activation key.</param>
        /// <param name="computerID">Computer ID of the licensed PC.</param>
        /// <param name="computerKey">Computer key of the licensed PC.</param>
        /// <param name="computerName">Computer name of the licensed PC.</param>
        /// <param name="licenseData">The license data to log with this activation.</param>
        /// <param name="response">Returns the response received when the web service call was made.</param>
        /// <returns><c>true</c> if [update activation log info] completed successfully; otherwise, <c>false</c>.</returns>
        public bool UpdateActivationLogInfo(string webServiceUrl, string activationKey, string computerID, string computerKey, string computerName, string licenseData, out string response)
        {
            response = String.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string adminKeyEncrypted;
            string tableFilter = String.Empty;
            try
            {
                if (!String.IsNullOrEmpty(computerKey))
                {
                    // Single quotes are doubled so a key containing ' stays inside the SQL-style
                    // string literal. For example, ab'c becomes ab''c.
                    tableFilter = String.Format("{0}='{1}'", QlmLicenseSchema.ActivationLog.COMPUTERKEY, computerKey.Replace("'", "''"));
                }

                if (!String.IsNullOrEmpty(computerID))
                {
                    // Every clause after the first begins with " AND ". When computerKey is empty
                    // and computerID is set, the filter therefore starts with " AND ...". The
                    // emptiness check further down still treats that as a usable filter.
                    tableFilter = tableFilter + (String.Format(" AND {0}='{1}'", QlmLicenseSchema.ActivationLog.COMPUTERID, computerID.Replace("'", "''")));
                }
                if (!String.IsNullOrEmpty(computerName))
                {
                    tableFilter = tableFilter + (String.Format(" AND {0}='{1}'", QlmLicenseSchema.ActivationLog.COMPUTERNAME, computerName.Replace("'", "''")));
                }

                // When computer key, ID and name are all empty, no service call is made. The
                // method then returns false without calling ParseResults.
                if (!String.IsNullOrEmpty(tableFilter))
                {
                    adminKeyEncrypted = wsUtils.EncryptData(activationKey, wsUtils.AdminEncryptionKey, encryptionEncoding);

                    if (UseNetCoreServer(webServiceUrl))
                    {
                        response = QlmLicenseWebServiceExtensions.UpdateActivationLogInfo(this, GetWebServiceUrl(webServiceUrl), adminKeyEncrypted, computerID, computerKey, computerName, licenseData);
                    }
                    else
                    {
                        // web service
                        QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                        // The SOAP path passes the filter built above and the activation log table
                        // name. The .NET Core path is given the raw computer fields instead.
                        response = service.UpdateLicenseInfoAsync(QlmWebServiceUtils.soapExtension, adminKeyEncrypted, licenseData, QlmLicenseSchema.ActivationLog.TABLENAME, tableFilter).Result.response;
                    }
                }
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
            }

            // Repeats the check from inside the try, because a WebException may have set response
            // even though tableFilter is still empty.
            if (!String.IsNullOrEmpty(tableFilter))
            {
                ILicenseInfo licenseInfo = new LicenseInfo();
                string errorMessage = String.Empty;
                if (ParseResults(response, ref licenseInfo, ref errorMessage))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Used by license administrators to change a license key
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="currentKey">Is the current license key.</param>
        /// <param name="newKey">Is the new license key to change to.</param>
        /// <param name="response">Returns the response received when the web service call was made.</param>
        /// <returns><c>true</c> if the update of license key completed successfully; otherwise, <c>false</c>.</returns>
        public bool UpdateLicenseKey(string webServiceUrl, string currentKey, string newKey, out string response)
        {
            response = String.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string licenseData;
            try
            {
                IsXmlArgument argFilter = new IsXmlArgument();
                argFilter.AddFullElement(LicenseField.LicenseKey.ID);
                // The filter element carries the new key as a quoted assignment, with single
                // quotes doubled. A null newKey yields an empty value through the ?. operator.
                argFilter.AddElement(LicenseField.LicenseKey.ValueID, String.Format("{0}='{1}'", QlmLicenseSchema.LicenseKey.LICENSEKEY, newKey?.Replace("'", "''")));
                argFilter.EndFullElement();

                licenseData = argFilter.GetStringFragment();

                // The current key is encrypted with the admin key and identifies the license whose
                // key is replaced.
                string currentKeyEncrypted = wsUtils.EncryptData(currentKey, wsUtils.AdminEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    // Uses the Ex2 endpoint with no filter and no history table. The returned data
                    // set is discarded, since success depends only on the response.
                    response = QlmLicenseWebServiceExtensions.UpdateLicenseInfoEx2(this, GetWebServiceUrl(webServiceUrl), currentKeyEncrypted, licenseData, false, String.Empty, out var dataSet);
                }
                else
                {
                    // web service
                    QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                    response = service.UpdateLicenseInfoAsync(QlmWebServiceUtils.soapExtension, currentKeyEncrypted, licenseData, QlmLicenseSchema.LicenseKey.TABLENAME, String.Empty).Result.response;
                }
            }
            catch (WebException webEx)
            {
                response = ConstructErrorResponse(Resources.dabi, webEx, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string errorMessage = String.Empty;
            if (ParseResults(response, ref licenseInfo, ref errorMessage))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the logging level for all new licenses issued after this call.
        /// </summary>
        /// <param name="webServiceUrl">The web service URL.</param>
        /// <param name="loggingLevel">Supported values are: 0-No logging 1-Basic logging.</param>
        /// <returns><c>true</c> if the logging level was successfully updated; otherwise, <c>false</c>.</returns>
        public bool UpdateLoggingLevel(string webServiceUrl, int loggingLevel)
        {
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = String.Empty;

            try
            {
                // This value is computed but neither path sends it. The logging level is sent
                // without encryption.
                string adminKeyEncrypted = wsUtils.EncryptData(productName, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UpdateLoggingLevel(this, GetWebServiceUrl(webServiceUrl), loggingLevel);
                }
                else
                {
                    // web service
                    QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                    // This SOAP reply field is "result", not "response".
                    response = service.UpdateLoggingLevelAsync(QlmWebServiceUtils.soapExtension, loggingLevel).Result.result;
                }
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string errorMessage = String.Empty;
            if (ParseResults(response, ref licenseInfo, ref errorMessage))
            {
                return true;
            }

            return false;
        }
    }
}
