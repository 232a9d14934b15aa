/*
 * Sends license-server requests for data sets, backup table data, maintenance-plan cancellation,
 * generic enable flags, activation logs, activated systems and server details, and returns what
 * the server answers. Each public method follows the same path: it calls DisplayNagDialog and
 * ValidateWithWebService, encrypts the key value with wsUtils and the communication key, then
 * either calls QlmLicenseWebServiceExtensions when UseNetCoreServer is true for the URL or builds
 * a SOAP client with CreateServiceClient. Several SOAP calls retry an older operation when the
 * AggregateException carries one specific HResult. The server-info methods stack: GetServerInfo
 * and GetServerInfoEx wrap GetServerInfoEx2, and GetServerInfoEx2 and GetServerInfoEx5 call each
 * other on opposite branches.
 */
using System;
using System.Collections.Generic;
using QlmLicenseLib.QlmWebService;

namespace QlmLicenseLib
{
    /// <summary>
    /// This object manages interactions with Quick License manager to do the following: 1) register users, and 2) retrieves license information from the server.
    /// </summary>
    public partial class QlmLicense
    {
        /// <summary>
        /// Retrieves a compressed DataSet residing on the License Server.
        /// </summary>
        /// <param name="webServiceUrl">The URI to the License Server web service.</param>
        /// <param name="table">The table to retrieve</param>
        /// <param name="filter">The filter to apply to the table (for example: CustomField1 = 'Test')</param>
        /// <param name="maxRecords">The maximum number of records to retrieve</param>
        /// <param name="compressedDataSet">The DataSet serialized as a binary object.</param>
        /// <param name="response">The response received from the License Server.</param>
        public void GetCompressedDataSetEx2(string webServiceUrl, string table, string filter, int maxRecords, out byte[] compressedDataSet, out string response)
        {
            // These calls sit outside the try block, so anything thrown by DisplayNagDialog or
            // ValidateWithWebService reaches the caller unchanged, including a WebException.
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            compressedDataSet = null;
            try
            {
                // The filter is lower-cased only for the comparison, so the resource prefixes
                // match only if they are stored in lower case. A non-empty filter that starts with
                // neither prefix, for example "CustomField1 = 'Test'", gets Resources.dbej put in
                // front of it. A null or empty filter is sent unchanged.
                if (!string.IsNullOrEmpty(filter))
                {
                    if (!filter.ToLower().StartsWith(Resources.dbeh))
                    {
                        if (!filter.ToLower().StartsWith(Resources.dbei))
                        {
                            filter = Resources.dbej + filter;
                        }
                    }
                }
               
                // Only the table name is encrypted. The filter and maxRecords go to the server as
                // given.
                var xactKey = wsUtils.EncryptData(table, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                string instanceGUID = string.Empty;
                if (UseNetCoreServer(webServiceUrl) == true)
                {
                    // On the .NET Core path the extension method fills compressedDataSet through
                    // its out parameter and returns the response string.
                    response = QlmLicenseWebServiceExtensions.GetCompressedDataSetEx(this, GetWebServiceUrl(webServiceUrl), xactKey, filter, maxRecords, out compressedDataSet);
                }
                else
                {
                    QlmLicenseLib.QlmWebService.QlmService svc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    // The request also carries compressedDataSet, which is still null at this
                    // point.
                    QlmAspService.GetCompressedDataSetExRequest request = new QlmAspService.GetCompressedDataSetExRequest(QlmWebServiceUtils.soapExtension, xactKey, filter, maxRecords, compressedDataSet);
                    try
                    {
                        // Result blocks until the call finishes and wraps any failure of the task
                        // in an AggregateException, so such failures are handled by the catch
                        // below and not by the WebException handler.
                        QlmAspService.GetCompressedDataSetExResponse result = svc.GetCompressedDataSetExAsync(request).Result;
                        compressedDataSet = result.compressedDataSet;
                        response = result.result;
                    }
                    catch (AggregateException ex)
                    {
                        // Only for this one HResult does the method retry the older
                        // GetCompressedDataSet operation, which takes no maxRecords. Any other
                        // AggregateException is swallowed here, leaving response empty and
                        // compressedDataSet null.
                        if (ex.HResult == -2146233088)
                        {
                            var request2 = new QlmAspService.GetCompressedDataSetRequest(QlmWebServiceUtils.soapExtension, xactKey, filter, compressedDataSet);
                            var result2 = svc.GetCompressedDataSetAsync(request2).Result;
                            response = result2.result;
                            compressedDataSet = result2.compressedDataSet;
                        }
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                // Handles a WebException thrown synchronously inside the try, for example while
                // the client is being created, and turns it into an error response string.
                // compressedDataSet stays null.
                response = ConstructErrorResponse(Resources.dbek, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Same shape as GetCompressedDataSetEx2, but it calls the GetTableDataForBackup operation
        /// on both server paths and uses its own three resource strings to normalise the filter.
        /// </summary>
        public void GetTableDataForBackup(string webServiceUrl, string table, string filter, int maxRecords, out byte[] compressedDataSet, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            compressedDataSet = null;
            try
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    // The filter gets the same normalisation as above, with Resources.dbel and
                    // Resources.dbem as the accepted prefixes and Resources.dben as the prefix
                    // that is added.
                    if (!filter.ToLower().StartsWith(Resources.dbel))
                    {
                        if (!filter.ToLower().StartsWith(Resources.dbem))
                        {
                            filter = Resources.dben + filter;
                        }
                    }
                }

                var xactKey = wsUtils.EncryptData(table, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                string instanceGUID = string.Empty;
                if (UseNetCoreServer(webServiceUrl) == true)
                {
                    response = QlmLicenseWebServiceExtensions.GetTableDataForBackup(this, GetWebServiceUrl(webServiceUrl), xactKey, filter, maxRecords, out compressedDataSet);
                }
                else
                {
                    QlmLicenseLib.QlmWebService.QlmService svc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    QlmAspService.GetTableDataForBackupRequest request = new QlmAspService.GetTableDataForBackupRequest(QlmWebServiceUtils.soapExtension, xactKey, filter, maxRecords, compressedDataSet);
                    try
                    {
                        // The primary SOAP call passes maxRecords and returns the data set through
                        // the response object.
                        QlmAspService.GetTableDataForBackupResponse result = svc.GetTableDataForBackupAsync(request).Result;
                        response = result.result;
                        compressedDataSet = result.compressedDataSet;
                    }
                    catch (AggregateException ex)
                    {
                        if (ex.HResult == -2146233088)
                        {
                            // The fallback calls GetCompressedDataSet, not a backup-specific
                            // operation, and passes no maxRecords. Any other AggregateException is
                            // swallowed, leaving response empty and compressedDataSet null.
                            var request2 = new QlmAspService.GetCompressedDataSetRequest(QlmWebServiceUtils.soapExtension, xactKey, filter, compressedDataSet);
                            var result2 = svc.GetCompressedDataSetAsync(request2).Result;
                            response = result2.result;
                            compressedDataSet = result2.compressedDataSet;
                        }
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                response = ConstructErrorResponse(Resources.dbek, ex, webServiceUrl);
            }
        }
        /// <summary>
        /// Cancels the maintenance plan tied to the specified product key.
        /// </summary>
        /// <param name="webServiceUrl">The URI to the License Server web service.</param>
        /// <param name="activationKey">The product key.</param>
        /// <param name="response">The response received from the License Server.</param>
        /// <returns>True if successfull otherwise false</returns>
        public bool CancelMaintenancePlan(string webServiceUrl, string activationKey, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                // The product key is encrypted with the communication key before either path sends
                // it.
                var xactProductKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl) == true)
                {
                    response = QlmLicenseWebServiceExtensions.CancelMaintenancePlan(this, GetWebServiceUrl(webServiceUrl), xactProductKey);
                }
                else
                {
                    var svc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    // The SOAP response is only waited on, never read, so response stays empty on
                    // this path. Wait wraps failures in an AggregateException, which is not caught
                    // here and propagates to the caller.
                    QlmAspService.CancelMaintenancePlanRequest request = new QlmAspService.CancelMaintenancePlanRequest(QlmWebServiceUtils.soapExtension, xactProductKey);
                    ((QlmAspService.QlmServiceSoap)svc).CancelMaintenancePlanAsync(request).Wait();
                }
            }
            catch (System.Net.WebException ex)
            {
                response = ConstructErrorResponse(Resources.dbek, ex, webServiceUrl);
            }
            return true;
        }
        /// <summary>
        /// Sends fieldName as plain text and fieldValue encrypted, together with the enable flag.
        /// The boolean result comes from ParseResults on the server's response string.
        /// </summary>
        public bool EnableGeneric(string webServiceUrl, string fieldName, string fieldValue, bool enable, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                var xactFieldValue = wsUtils.EncryptData(fieldValue, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl) == true)
                {
                    // The .NET Core path returns the response string directly.
                    response = QlmLicenseWebServiceExtensions.EnableGeneric(this, GetWebServiceUrl(webServiceUrl), fieldName, xactFieldValue, enable);
                }
                else
                {
                    var svc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    QlmAspService.EnableGenericRequest request = new QlmAspService.EnableGenericRequest(QlmWebServiceUtils.soapExtension, fieldName, xactFieldValue, enable);
                    // Blocks on the SOAP task and takes its result string. A task failure surfaces
                    // as an AggregateException that this method does not catch.
                    response = ((QlmAspService.QlmServiceSoap)svc).EnableGenericAsync(request).Result.result;
                }
            }
            catch (System.Net.WebException ex)
            {
                response = ConstructErrorResponse(Resources.dbek, ex, webServiceUrl);
            }

            // The LicenseInfo and the message are throwaway targets for ParseResults, so only its
            // true or false reaches the caller. After a WebException the constructed error
            // response is parsed instead.
            ILicenseInfo info = new LicenseInfo();
            string message = string.Empty;
            return ParseResults(response, ref info, ref message);
        }

        /// <summary>
        /// Gets the activation log for the specified order. Information is returned in the form of a DataSet.
        /// </summary>
        /// <param name="webServiceUrl">The URI to the License Server web service.</param>
        /// <param name="activationKey">The product key.</param>
        /// <param name="dataSet">The DataSet returned with connection log information.</param>
        /// <param name="response">The response received from the License Server.</param>
        public void GetActivationLog(string webServiceUrl, string activationKey, ref string dataSet, out string response)
        {
            // dataSet is passed by ref: its incoming value goes into the request, and on success
            // it is replaced by the data set the server returns.
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                var xactKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                // perform call
                string instanceGUID = string.Empty;
                if (UseNetCoreServer(webServiceUrl) == true)
                {
                    response = QlmLicenseWebServiceExtensions.GetActivationLog(this, GetWebServiceUrl(webServiceUrl), xactKey, ref dataSet);
                }
                else
                {
                    var svc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    // The current dataSet value is placed in the request as the starting value of
                    // the in/out slot.
                    QlmAspService.GetActivationLogRequest request = new QlmAspService.GetActivationLogRequest(QlmWebServiceUtils.soapExtension, xactKey, dataSet);

                    // Blocking on Result means a task failure arrives as an AggregateException,
                    // which is not caught here.
                    QlmAspService.GetActivationLogResponse result = svc.GetActivationLogAsync(request).Result;
                    response = result.result;
                    dataSet = result.dataSet;
                }
            }
            catch (System.Net.WebException ex)
            {
                response = ConstructErrorResponse(Resources.dbek, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Gets an array of ILicenseInfo objects that represent the activated systems of the product key specified.
        /// </summary>
        /// <param name="webServiceUrl">The URL for the Quick License Manager (QLM) web service.</param>
        /// <param name="activationKey">The product key.</param>
        /// <param name="message">A string value indicating success or failure.</param>
        public ILicenseInfo[] GetActivatedSystems(string webServiceUrl, string activationKey, out string message)
        {
            // Both response and dataSet start empty. The empty dataSet is sent as the initial
            // value of the in/out slot on both paths.
            var response = string.Empty;
            var dataSet = string.Empty;
            message = string.Empty;
            List<ILicenseInfo> licenseList = null;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                string xactKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl) == true)
                {
                    response = QlmLicenseWebServiceExtensions.GetActivatedSystems(this, GetWebServiceUrl(webServiceUrl), xactKey, ref dataSet);
                }
                else
                {
                    var svc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    QlmAspService.GetActivatedSystemsRequest request = new QlmAspService.GetActivatedSystemsRequest(QlmWebServiceUtils.soapExtension, xactKey, dataSet);
                    var result = svc.GetActivatedSystemsAsync(request).Result;
                    response = result.result;
                    dataSet = result.dataSet;
                }
                // The LicenseInfo only receives ParseResults output and is not returned.
                // ParseResults also fills message, which becomes the caller's out value.
                ILicenseInfo li = new LicenseInfo();
                if (ParseResults(response, ref li, ref message))
                {
                    // Systems are loaded only when ParseResults reports success and the server
                    // returned a non-empty data set. Otherwise licenseList stays null.
                    if (!string.IsNullOrEmpty(dataSet))
                    {
                        string ignore;
                        // The second output of LoadLicenseInfoListFromDataset is discarded.
                        licenseList = QlmLicenseLib.LicenseInfo.LoadLicenseInfoListFromDataset(dataSet, out ignore);
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                // The error response is built into a local that the method never returns. After a
                // WebException the caller gets null, and message keeps whatever value it had,
                // empty unless ParseResults ran.
                response = ConstructErrorResponse(Resources.dabi, ex, webServiceUrl);
            }
            // Returns null, not an empty array, when no list was loaded, so callers must check for
            // null.
            return licenseList != null ? licenseList.ToArray() : default(ILicenseInfo[]);
        }

        /// <summary>
        /// Gets the QLM server details.
        /// </summary>
        /// <param name="webServiceUrl">The URI to the License Server web service.</param>
        /// <param name="qlmVersion">The Quick License Manager (QLM) version installed,</param>
        /// <param name="productVersion">The product's version.</param>
        /// <param name="productLastUpdate">The date of the most recent product update.</param>
        /// <param name="affiliatesLastUpdate">The date of the most recent partners update.</param>
        /// <returns>True on success; false otherwise</returns>
        public bool GetServerInfo(string webServiceUrl, out string qlmVersion, out string productVersion, out DateTime productLastUpdate, out DateTime affiliatesLastUpdate)
        {
            // These locals only receive the extra GetServerInfoEx2 outputs, which this four-value
            // overload throws away.
            string serverLicenseKey;
            string portalLicenseKey;
            string webServiceVersion;
            string portalLicenseKeys;
            DateTime dateLastCustomersUpdate;
            DateTime dateLastOrganizationsUpdate;
            DateTime dateLastEmailTemplatesUpdate;
            return GetServerInfoEx2(webServiceUrl, out qlmVersion, out productVersion, out productLastUpdate, out affiliatesLastUpdate, out serverLicenseKey, out portalLicenseKey, out webServiceVersion, out portalLicenseKeys, out dateLastCustomersUpdate, out dateLastOrganizationsUpdate, out dateLastEmailTemplatesUpdate);
        }

        /// <summary>
        /// Fetches the four basic server values through the GetServerInfoEx operation without
        /// sending the encrypted date value used by the newer calls. Every failure, including those
        /// from DisplayNagDialog and ValidateWithWebService, is swallowed and gives false with the
        /// default outputs.
        /// </summary>
        private bool FetchServerInfo(string webServiceUrl, out string qlmVersion, out string productVersion, out DateTime productLastUpdate, out DateTime affiliatesLastUpdate)
        {
            // The defaults are set first so that every out parameter has a value on the false
            // path.
            qlmVersion = string.Empty;
            productVersion = string.Empty;
            productLastUpdate = DateTime.MinValue;
            affiliatesLastUpdate = DateTime.MinValue;

            try
            {
                // Unlike the data methods, these two calls sit inside the outer catch-all, so
                // their exceptions become a false return instead of propagating.
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    if (UseNetCoreServer(webServiceUrl) == true)
                    {
                        QlmLicenseWebServiceExtensions.GetServerInfoEx(this, GetWebServiceUrl(webServiceUrl), ref qlmVersion, ref productVersion, ref productLastUpdate, ref affiliatesLastUpdate);
                        return true;
                    }
                    else
                    {
                        var svc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                        // The request is seeded with the empty and MinValue defaults in its in/out
                        // slots.
                        var request = new QlmAspService.GetServerInfoExRequest(QlmWebServiceUtils.soapExtension, qlmVersion, productVersion, productLastUpdate, affiliatesLastUpdate);
                        QlmAspService.GetServerInfoExResponse response = svc.GetServerInfoExAsync(request).Result;
                        qlmVersion = response.dbVersion;
                        productVersion = response.productVersion;
                        productLastUpdate = response.dateLastProductUpdate;
                        affiliatesLastUpdate = response.dateLastAffiliatesUpdate;
                        return true;
                    }
                }
                catch (System.Net.WebException)
                {
                }
            }
            catch
            {
            }
            // Reached only when an exception was swallowed. The outputs then keep the defaults set
            // above.
            return false;
        }

        /// <summary>
        /// Gets extended QLM server details.
        /// </summary>
        /// <param name="webServiceUrl">The URI to the License Server web service.</param>
        /// <param name="qlmVersion">The Quick License Manager (QLM) version installed,</param>
        /// <param name="productVersion">The product's version.</param>
        /// <param name="productLastUpdate">The date of the most recent product update.</param>
        /// <param name="affiliatesLastUpdate">The date of the most recent partners update.</param>
        /// <returns>True on success; false otherwise</returns>
        public bool GetServerInfoEx(string webServiceUrl, out string qlmVersion, out string productVersion, out DateTime productLastUpdate, out DateTime affiliatesLastUpdate, out string serverLicenseKey, out string portalLicenseKey, out string webServiceVersion, out string portalLicenseKeys)
        {
            // This initialiser has no effect because GetServerInfoEx2 assigns every out parameter.
            // The three date values are dropped after the call.
            DateTime dateLastCustomersUpdate = DateTime.MinValue;
            DateTime dateLastOrganizationsUpdate;
            DateTime dateLastEmailTemplatesUpdate;
            return GetServerInfoEx2(webServiceUrl,
                out qlmVersion,
                out productVersion,
                out productLastUpdate,
                out affiliatesLastUpdate,
                out serverLicenseKey,
                out portalLicenseKey,
                out webServiceVersion,
                out portalLicenseKeys,
                out dateLastCustomersUpdate,
                out dateLastOrganizationsUpdate,
                out dateLastEmailTemplatesUpdate);
        }

        /// <summary>
        /// Returns up to eleven server values. The .NET Core branch gets them from
        /// GetServerInfoEx5, and the SOAP branch calls GetServerInfoEx3 and falls back to
        /// GetServerInfoEx2 for one HResult. Any exception ends in false with the defaults below.
        /// </summary>
        public bool GetServerInfoEx2(string webServiceUrl,
                                        out string qlmVersion,
                                        out string productVersion,
                                        out DateTime productLastUpdate,
                                        out DateTime affiliatesLastUpdate,
                                        out string serverLicenseKey,
                                        out string portalLicenseKey,
                                        out string webServiceVersion,
                                        out string portalLicenseKeys,
                                        out DateTime dateLastCustomersUpdate,
                                        out DateTime dateLastOrganizationsUpdate,
                                        out DateTime dateLastEmailTemplatesUpdate)
        {
            // Every output starts at string.Empty or DateTime.MinValue. Fields that a given path
            // does not supply keep these values, even when the method returns true.
            qlmVersion = string.Empty;
            productVersion = string.Empty;
            productLastUpdate = DateTime.MinValue;
            affiliatesLastUpdate = DateTime.MinValue;
            serverLicenseKey = string.Empty;
            portalLicenseKey = string.Empty;
            webServiceVersion = string.Empty;
            dateLastCustomersUpdate = DateTime.MinValue;
            dateLastOrganizationsUpdate = DateTime.MinValue;
            portalLicenseKeys = string.Empty;
            dateLastEmailTemplatesUpdate = DateTime.MinValue;

            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The value from LicenseCheckFactory.GetClosestDate is serialised to XML and
                    // encrypted, and only the SOAP branch sends it. GetServerInfoEx5 builds its
                    // own copy.
                    var xact = LicenseCheckFactory.GetClosestDate();
                    var valueToSend = wsUtils.EncryptData(EntityConverter.ToXml(xact), wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                    if (UseNetCoreServer(webServiceUrl) == true)
                    {
                        // If GetServerInfoEx5 returns null, control leaves the try blocks without
                        // returning and the method returns false.
                        var dto = GetServerInfoEx5(webServiceUrl);
                        if (dto != null)
                        {
                            qlmVersion = dto.DbVersion;
                            productVersion = dto.ProductVersion;
                            productLastUpdate = dto.LastProductUpdate;
                            affiliatesLastUpdate = dto.LastAffiliatesUpdate;
                            serverLicenseKey = dto.LicenseKey;
                            portalLicenseKey = dto.PortalLicenseKey;
                            webServiceVersion = dto.WebServiceVersion;
                            dateLastCustomersUpdate = dto.LastCustomersUpdate;
                            dateLastOrganizationsUpdate = dto.LastOrganizationsUpdate;
                            portalLicenseKeys = dto.PortalLicenseKeys;
                            dateLastEmailTemplatesUpdate = dto.LastEmailTemplatesUpdate;
                            return true;
                        }
                    }
                    else
                    {
                        var svc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                        try
                        {
                            // The Ex3 response carries no customer, organisation or email-template
                            // dates, so on this path those three outputs remain DateTime.MinValue.
                            var request = new QlmAspService.GetServerInfoEx3Request(QlmWebServiceUtils.soapExtension, valueToSend, qlmVersion, productVersion, productLastUpdate, affiliatesLastUpdate, serverLicenseKey, portalLicenseKey, webServiceVersion, portalLicenseKeys);
                            QlmAspService.GetServerInfoEx3Response response = svc.GetServerInfoEx3Async(request).Result;
                            qlmVersion = response.dbVersion;
                            productVersion = response.productVersion;
                            productLastUpdate = response.dateLastProductUpdate;
                            affiliatesLastUpdate = response.dateLastAffiliatesUpdate;
                            serverLicenseKey = response.serverLicenseKey;
                            portalLicenseKey = response.portalLicenseKey;
                            webServiceVersion = response.webServiceVersion;
                            portalLicenseKeys = response.portalLicenseKeys;
                            return true;
                        }
                        catch(AggregateException ex)
                        {
                            // In the older GetServerInfoEx2 fallback, portalLicenseKeys is not
                            // returned either, so it stays empty together with the three dates
                            // above.
                            if (ex.HResult == -2146233088)
                            {
                                var request2 = new QlmAspService.GetServerInfoEx2Request(QlmWebServiceUtils.soapExtension, valueToSend, qlmVersion, productVersion, productLastUpdate, affiliatesLastUpdate, serverLicenseKey, portalLicenseKey, webServiceVersion);
                                var result2 = svc.GetServerInfoEx2Async(request2).Result;
                                affiliatesLastUpdate = result2.dateLastAffiliatesUpdate;
                                productLastUpdate = result2.dateLastProductUpdate;
                                qlmVersion = result2.dbVersion;
                                serverLicenseKey = result2.serverLicenseKey;
                                webServiceVersion = result2.webServiceVersion;
                                productVersion = result2.productVersion;
                                portalLicenseKey = result2.portalLicenseKey;                                
                                return true;
                            }
                        }
                        return true;
                    }
                }
                catch (System.Net.WebException)
                {
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns a DbInfo with the server details, or null when nothing could be read, because
        /// every exception is swallowed by the outer catch. It falls back to GetServerInfoEx2 only
        /// in its SOAP branch, while GetServerInfoEx2 calls this method only in its .NET Core
        /// branch. That split keeps the two from calling each other in a loop, as long as
        /// UseNetCoreServer answers the same way for the same URL.
        /// </summary>
        public DbInfo GetServerInfoEx5(string webServiceUrl)
        {
            DbInfo retVal = null;
            var serverInfoXml = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    var xact = LicenseCheckFactory.GetClosestDate();
                    var valueToSend = wsUtils.EncryptData(EntityConverter.ToXml(xact), wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl) == true)
                    {
                        // The extension call fills serverInfoXml by ref. If it leaves the string
                        // empty, the method returns null.
                        QlmLicenseWebServiceExtensions.GetServerInfoEx5(this, GetWebServiceUrl(webServiceUrl), valueToSend, ref serverInfoXml);
                    }
                    else
                    {
                        var svc = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                        try
                        {
                            // The request sends the encrypted date value and the empty
                            // serverInfoXml slot, which the response replaces.
                            var request = new QlmAspService.GetServerInfoEx5Request(QlmWebServiceUtils.soapExtension, valueToSend, serverInfoXml);
                            QlmAspService.GetServerInfoEx5Response response = svc.GetServerInfoEx5Async(request).Result;
                            serverInfoXml = response.serverInfoXml;
                        }
                        catch (AggregateException ex)
                        {
                            // For this HResult the DbInfo is filled directly from
                            // GetServerInfoEx2, passing its members as out targets, and
                            // serverInfoXml stays empty. Any other AggregateException is
                            // swallowed, leaving retVal null.
                            if (ex.HResult == -2146233088)
                            {
                                retVal = new DbInfo();
                                GetServerInfoEx2(webServiceUrl,
                                                out retVal.DbVersion,
                                                out retVal.ProductVersion,
                                                out retVal.LastProductUpdate,
                                                out retVal.LastAffiliatesUpdate,
                                                out retVal.LicenseKey,
                                                out retVal.PortalLicenseKey,
                                                out retVal.WebServiceVersion,
                                                out retVal.PortalLicenseKeys,
                                                out retVal.LastCustomersUpdate,
                                                out retVal.LastOrganizationsUpdate,
                                                out retVal.LastEmailTemplatesUpdate);
                            }
                        }
                    }
                }
                catch (System.Net.WebException)
                {
                }
                // Parsing happens only when XML came back. After the fallback above the XML is
                // still empty, so the DbInfo filled by GetServerInfoEx2 is kept rather than
                // replaced.
                if (!string.IsNullOrEmpty(serverInfoXml))
                {
                    retVal = new DbInfo();
                    retVal.InitFromXml(serverInfoXml);
                }
            }
            catch
            {
            }
            // The result is null if the outer catch swallowed an exception before any DbInfo was
            // created, or if no XML and no fallback produced one.
            return retVal;
        }
    }
}
