using System;
using System.Net;
using QlmLicenseLib.QlmWebService;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace QlmLicenseLib
{
    /// <summary>
    /// Provides an interface used to demonstrate how to communicate server.
    /// </summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Updates the order status in QLM's License Manager.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="orderID">The order identifier.</param>
        /// <param name="orderStatus">The new order status. 0 for active, 1 for inactive.</param>
        /// <param name="response">A string containing XML error response. Null if successful.</param>
        /// <returns>
        /// true if operation was successful, otherwise false.
        /// </returns>
        public bool UpdateOrderStatus(string webServiceUrl, string orderID, int orderStatus, out string response)
        {
            response = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            try
            {
                // The order ID is encrypted with the shared communication key before it goes to
                // either server kind; the plain value is never sent.
                string encryptedOrderID = wsUtils.EncryptData(orderID, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                // Two transports: .NET Core servers use the REST helper with a normalised URL,
                // older servers use the SOAP client. Both must produce the same XML response text
                // for ParseResults.
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions
                                            .UpdateOrderStatus(this, GetWebServiceUrl(webServiceUrl), encryptedOrderID, orderStatus);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    {
                        var request = new QlmAspService.UpdateOrderStatusRequest(QlmWebServiceUtils.soapExtension, encryptedOrderID, orderStatus);
                        // Blocking on .Result turns a failed call into an AggregateException,
                        // which the WebException handler below does not catch, so it propagates to
                        // the caller.
                        var serverResponse = ((QlmAspService.QlmServiceSoap)qlmService).UpdateOrderStatusAsync(request).Result;
                        response = serverResponse.response;
                    }
                }
            }
            catch (WebException ex)
            {
                // A WebException is turned into an error XML response so that ParseResults reports
                // failure the same way as a server-side error.
                response = ConstructErrorResponse(Resources.ILUOS_00020, ex, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string result = string.Empty;

            // Success is decided only by parsing the response; the LicenseInfo and reason filled
            // in here are discarded.
            return ParseResults(response, ref licenseInfo, ref result);
        }

        /// <summary>
        /// Upgrades a license (activation key) in QLM's License Manager web service.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="activationKey">Customer license activation key.</param>
        /// <param name="productID">The product identifier of the upgraded license.</param>
        /// <param name="majorVersion">The major version of the upgraded license. Pass -1 to leave the license version unchanged.</param>
        /// <param name="minorVersion">The minor version of the upgraded license. Pass -1 to leave the license version unchanged.</param>
        /// <param name="qlmVersion">The QLM version of the upgraded license. Pass empty string to leave the license version unchanged.</param>
        /// <param name="features">A collection of product features to include with the upgraded license. Pass null to leave the license feature set unchanged.</param>
        /// <param name="dtExpiry">The expiry date. Pass Nothing to leave the license expiry date unchanged.</param>
        /// <param name="expiryDuration">The expiry duration in days. Pass -1 to leave the license expiry date unchanged.</param>
        /// <param name="comment">Optional comment for new license</param>
        /// <param name="newActivationKey">An activation key.</param>
        /// <param name="response">A string containing XML error response. Null if successful.</param>
        /// <returns>
        /// true if operation was successful, otherwise false.
        /// </returns>
        public bool UpgradeLicense(string webServiceUrl, string activationKey, int productID, int majorVersion, int minorVersion, string qlmVersion, int[] features, DateTime dtExpiry, int expiryDuration, string comment, out string newActivationKey, out string response)
        {
            response = string.Empty;
            bool success = false;
            newActivationKey = string.Empty;

            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);

                try
                {
                    string encryptedCK = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                    if (UseNetCoreServer(webServiceUrl))
                    {
                        response = QlmLicenseWebServiceExtensions
                                                .UpgradeLicense(this, GetWebServiceUrl(webServiceUrl), encryptedCK, productID, majorVersion, minorVersion, qlmVersion,
                                                    features, dtExpiry, expiryDuration, comment);
                    }
                    else
                    {
                        QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                        {
                            var request = new QlmAspService.UpgradeLicenseExRequest(QlmWebServiceUtils.soapExtension, encryptedCK, productID, majorVersion, minorVersion, qlmVersion, features, dtExpiry, expiryDuration, comment);
                            var serverResponse = ((QlmAspService.QlmServiceSoap)qlmService).UpgradeLicenseExAsync(request).Result;
                            response = serverResponse.response;
                        }
                    }
                }
                catch (WebException ex)
                {
                    response = ConstructErrorResponse(Resources.ILUL_00021, ex, webServiceUrl);
                }

                ILicenseInfo licenseInfo = new LicenseInfo();
                string result = string.Empty;

                // The parse reason is written back into response, so on failure response holds the
                // reason rather than the raw server reply.
                if (ParseResults(response, ref licenseInfo, ref response))
                {
                    // The upgraded key comes from the parsed reply; if parsing fails,
                    // newActivationKey stays empty and the method returns false.
                    newActivationKey = licenseInfo.ActivationKey;
                    success = true;
                }
            }
            catch (Exception ex)
            {
                response = string.Format(Resources.license_upgrade_failed_with_erno, activationKey, Utils.GetExMessage(ex));
            }
            return success;
        }

        /// <summary>
        /// Upgrades a license (activation key) in QLM with custom options enabled through the ActivationOptionsEx.TreatMissingSettingsAsUnlimited property.
        /// This method also accepts maintenance plan days which can be used to automatically upgrade maintenance plans.
		/// </summary>
		/// <param name="webServiceUrl">The QLM web service address.</param>
        /// <param name="activationKey">Customer license activation key.</param>
        /// <param name="productID">The product identifier of the upgraded license.</param>
        /// <param name="majorVersion">The major version of the upgraded license. Pass -1 to leave the license version unchanged.</param>
        /// <param name="minorVersion">The minor version of the upgraded license. Pass -1 to leave the license version unchanged.</param>
        /// <param name="qlmVersion">The QLM version of the upgraded license. Pass empty string to leave the license version unchanged.</param>
        /// <param name="features">A collection of product features to include with the upgraded license. Pass empty string to leave the license feature set unchanged.</param>
        /// <param name="dtExpiry">The expiry date. Pass Nothing to leave the license expiry date unchanged.</param>
        /// <param name="expiryDuration">The expiry duration in days. Pass -1 to leave the license expiry date unchanged.</param>
        /// <param name="comment">Optional comment for new license</param>
        /// <param name="newActivationKey">An activation key.</param>
        /// <param name="response">A string containing XML error response. Null if successful.</param>
        /// <returns>
        /// true if operation was successful, otherwise false.
        /// </returns>
        public bool UpgradeLicenseEx(string webServiceUrl, string activationKey, int productID, int majorVersion, int minorVersion, string qlmVersion, string features, DateTime dtExpiry, int expiryDuration, string comment, out string newActivationKey, out string response)
        {
            response = string.Empty;
            bool success = false;
            newActivationKey = string.Empty;

            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);

                try
                {
                    // The feature selection arrives as a bitmask string and is turned into the
                    // same int array that UpgradeLicense accepts, so both overloads send the same
                    // request shape.
                    int[] featureArr = ConvertFeaturesToArray(features);

                    string encryptedCK = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                    if (UseNetCoreServer(webServiceUrl))
                    {
                        response = QlmLicenseWebServiceExtensions
                                                .UpgradeLicenseEx(this, GetWebServiceUrl(webServiceUrl), encryptedCK, productID, majorVersion, minorVersion, qlmVersion,
                                                        featureArr, dtExpiry, expiryDuration, comment);
                    }
                    else
                    {
                        QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                        {
                            var request = new QlmAspService.UpgradeLicenseExRequest(QlmWebServiceUtils.soapExtension, encryptedCK, productID, majorVersion, minorVersion, qlmVersion, featureArr, dtExpiry, expiryDuration, comment);
                            var serverResponse = ((QlmAspService.QlmServiceSoap)qlmService).UpgradeLicenseExAsync(request).Result;
                            response = serverResponse.response;
                        }
                    }
                }
                catch (WebException ex)
                {
                    response = ConstructErrorResponse(Resources.ILUL_00021, ex, webServiceUrl);
                }

                ILicenseInfo licenseInfo = new LicenseInfo();
                string result = string.Empty;

                // Same rule as UpgradeLicense: the parse reason replaces response, and a new key
                // is set only on success.
                if (ParseResults(response, ref licenseInfo, ref response))
                {
                    newActivationKey = licenseInfo.ActivationKey;
                    success = true;
                }
            }
            catch (Exception ex)
            {
                response = string.Format(Resources.license_upgrade_failed_with_erno, activationKey, Utils.GetExMessage(ex));
            }
            return success;
        }

        /// <summary>
        /// Cancels the maintenance plan by filter based on filter <see cref="Filter">value</see>
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="filter">The filter to use when cancelling maintenance. This can be any of the following:
        /// <list type="bullet">
        /// <item>
        /// <description><b>All</b> - Apply to all active maintenance plans (this will not cancel perpetual licenses with no maintenance plans) </description>
        /// </item>
        /// <item>
        /// <description><b>YYYYMMDD (e.g. 20120108)</b> - Apply to maintenance plans with start date on specified date.</description>
        /// </item>
        /// <item>
        /// <description><b>Activation Key or License Key</b> - Cancel the maintenance plan for the specified source license key.</description>
        /// </item>
        /// <item>
        /// <description><b>Customer Email</b> - Cancel all maintenance plans for specified customer</description>
        /// </item>
        /// <item>
        /// <description><b>Computer Key</b> - Cancel all maintenance plans associated with the specified computer key</description>
        /// </item>
        /// </list></param>
        /// <param name="response">A string containing XML error response. Null if successful.</param>
        /// <returns>
        /// true if operation was successful, otherwise false.
        /// </returns>
        public bool CancelMaintenancePlanByFilter(string webServiceUrl, string filter, out string response)
        {
            response = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            try
            {
                // The filter text is encrypted whatever form it takes, whether All, a date, a key,
                // an email or a computer key, and the server interprets it.
                string encryptedFilter = wsUtils.EncryptData(filter, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions
                                            .CancelMaintenancePlanByFilter(this, GetWebServiceUrl(webServiceUrl), encryptedFilter);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    {
                        var request = new QlmAspService.CancelMaintenancePlanByFilterRequest(QlmWebServiceUtils.soapExtension, encryptedFilter);
                        var serverResponse = ((QlmAspService.QlmServiceSoap)qlmService).CancelMaintenancePlanByFilterAsync(request).Result;
                        // The SOAP reply carries this value in its result member, not response as
                        // in the order-status call.
                        response = serverResponse.result;
                    }
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.ILCMP_0020, ex, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string result = string.Empty;

            return ParseResults(response, ref licenseInfo, ref result);
        }

        /// <summary>
        /// Retrieves QLM license key information from the license server.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="activationKey">The activation key of the license to query.</param>
        /// <param name="historyTable">Indicates whether you wish to to query the information from the license key from the License Key Manager archive. For a non-existing activation key / license key look up with historical data, checkout the implementation of <see cref="GetActivationLogLicenseInfo"/> </param>
        /// <param name="dataSet">The data set returned. Contains license key information.</param>
        /// <param name="response">A string containing XML response.</param>
        public ILicenseInfo GetLicenseInfo(string webServiceUrl, string activationKey, bool historyTable, out string dataSet, out string response)
        {
            return GetLicenseInfoEx(webServiceUrl, activationKey, string.Empty, historyTable, ExtendedLicenseInformation.Basic, out dataSet, out response);
        }

        /// <summary>
        /// Retrieves QLM license key information from the license server.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="activationKey">The activation key of the license to query.</param>
        /// <param name="computerID">The computer to look up.</param>
        /// <param name="historyTable">Indicates whether you wish to to query the information from the license key from the License Key Manager archive. For a non-existing activation key / license key look up with historical data, checkout the implementation of <see cref="GetActivationLogLicenseInfo"/> </param>
        /// <param name="exLicenseInfo">Extended license information to include with License Info</param>
        /// <param name="dataSet">The data set returned. Contains license key information.</param>
        /// <param name="response">A string containing XML response.</param>
        public ILicenseInfo GetLicenseInfoEx(string webServiceUrl, string activationKey, string computerID, bool historyTable, ExtendedLicenseInformation exLicenseInfo, out string dataSet, out string response)
        {
            response = string.Empty;
            dataSet = string.Empty;

            DisplayNagDialog();

            ValidateWithWebService(webServiceUrl);

            try
            {
                string filterColumn = "ActivationKey";
                string oper = "=";

                // An empty key is rejected before any server call; response holds the error and
                // the return value is null.
                if (string.IsNullOrEmpty(activationKey))
                {
                    response = ConstructErrorResponse(Resources.ILGLI_00072, null, webServiceUrl);
                    return null;
                }

                // Dashes are removed before the key is encrypted or embedded in a filter, so keys
                // with and without separators look up the same license.
                activationKey = activationKey.Replace("-", "");
                string filterValue = string.Format(" '{0}' ", activationKey.Replace("'", "''"));

                if (UseNetCoreServer(webServiceUrl))
                {
                    // On the .NET Core server path a history-table request only computes the
                    // encrypted column and sends nothing, so response and dataSet stay empty and
                    // the method returns null.
                    if (historyTable)
                    {
                        var encryptionColumn = wsUtils.EncryptData(filterColumn, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    }
                    else
                    {
                        var encryptionActivationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                        response = QlmLicenseWebServiceExtensions
                                                .GetLicenseKeyInformationEx(this, GetWebServiceUrl(webServiceUrl), encryptionActivationKey, computerID, exLicenseInfo, ref dataSet);
                    }
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    {
                        // History lookups go through GetLicenseInfo with the plain, unencrypted
                        // filter column, operator and value; the encrypted column computed below
                        // is not sent.
                        if (historyTable)
                        {
                            var encryptionColumn = wsUtils.EncryptData(filterColumn, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                            var request = new QlmAspService.GetLicenseInfoRequest(QlmWebServiceUtils.soapExtension, filterColumn, oper, filterValue, historyTable, dataSet);
                            var serverResponse = qlmService.GetLicenseInfoAsync(request).Result;
                            response = serverResponse.result;
                            dataSet = serverResponse.dataSet;
                        }
                        else
                        {
                            /* Normal License Check */
                            try
                            {
                                var encryptionActivationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                                var request = new QlmAspService.GetLicenseKeyInformationExRequest(QlmWebServiceUtils.soapExtension, encryptionActivationKey, computerID, (int)exLicenseInfo, dataSet);
                                var serverResponse = qlmService.GetLicenseKeyInformationExAsync(request).Result;

                                response = serverResponse.result;
                                dataSet = serverResponse.dataSet;
                            }
                            catch (AggregateException ex)
                            {
                                // The HRESULT compared here is the one .NET assigns to plain
                                // System.Exception and types that reuse it, so any
                                // AggregateException that maps to it takes the fallback path;
                                // other AggregateExceptions leave response and dataSet empty.
                                if (Marshal.GetHRForException(ex) == -2146233088)
                                {
                                    LogEvent((int)System.Diagnostics.EventLogEntryType.Information,
                                        745,
                                        THIS_MODULE, string.Format("GetLicenseKeyInformation method not found on server. Trying GetLicenseInfo..."));

                                    // Luckily the two methods return the same data structure that we can use. Lets try getting the data using the old method.
                                    var request = new QlmAspService.GetLicenseInfoRequest(QlmWebServiceUtils.soapExtension, filterColumn, oper, filterValue, historyTable, dataSet);
                                    var serverResponse = qlmService.GetLicenseInfoAsync(request).Result;

                                    response = serverResponse.result;
                                    dataSet = serverResponse.dataSet;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogEvent((int)System.Diagnostics.EventLogEntryType.Error,
                                    760,
                                    THIS_MODULE, string.Format("Exception in GetLicenseKeyInformation: {0},", ex.Message));
                            }
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                //Could not communicate with server LKM server
                response = ConstructErrorResponse(Resources.ILGLI_00075, ex, webServiceUrl);
                LogEvent((int)System.Diagnostics.EventLogEntryType.Error,
                    750,
                    THIS_MODULE, string.Format("Exception in GetLicenseKeyInformation: {0},", ex.Message));
            }
            catch (Exception ex)
            {
                LogEvent((int)System.Diagnostics.EventLogEntryType.Error,
                    755,
                    THIS_MODULE, string.Format("Exception in GetLicenseKeyInformation: {0},", ex.Message));
                // Non-web exceptions, including any rethrown from the nested handlers, become a
                // connection error response instead of escaping to the caller.
                response = BuildConnectionErrorResponse(Resources.ILGLI_00075, ex, webServiceUrl);
            }

            // The response string is passed along only so extended fields can be parsed from it;
            // whether a LicenseInfo is returned depends solely on the data set.
            return ConvertDataSetToLicenseInfo(activationKey, response, dataSet, exLicenseInfo);
        }

        /// <summary>
        /// Builds a LicenseInfo from the XML data set returned by the server. Returns null when the
        /// data set is empty, has no tables or no rows, or cannot be loaded; failures are logged,
        /// never thrown.
        /// </summary>
        private ILicenseInfo ConvertDataSetToLicenseInfo(string activationKey, string response, string dataSet, ExtendedLicenseInformation exLicenseInfo)
        {
            ILicenseInfo licenseInfo = null;

            // An empty data set yields null with no log entry, which is also what every failed or
            // fallback-less call in GetLicenseInfoEx produces.
            if (string.IsNullOrEmpty(dataSet))
            {
                return licenseInfo;
            }

            try
            {
                var qlmDataSet = QlmXmlUtils.LoadDataSetFromXml(dataSet);

                if ((qlmDataSet != null) && (qlmDataSet.Tables.Count > 0))
                {
                    if (qlmDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row of the first table is used; any further rows are
                        // ignored.
                        var licenseInfoRow = qlmDataSet.Tables[0].Rows[0];
                        licenseInfo = new LicenseInfo();

                        licenseInfo.Initialize(licenseInfoRow);

                        // Bit 1 of exLicenseInfo asks for extended data; RemainingDeactivations
                        // comes from parsing the response text, not from the data set row, so it
                        // is copied across only when that parse succeeds.
                        if (MatchesFlagMask(1, (int)exLicenseInfo))
                        {
                            ILicenseInfo newLicenseInfo = new LicenseInfo();
                            var reason = string.Empty;
                            if (ParseResults(response, ref newLicenseInfo, ref reason))
                            {
                                licenseInfo.RemainingDeactivations = newLicenseInfo.RemainingDeactivations;
                            }
                        }
                    }
                    else
                    {
                        LogEvent((int)System.Diagnostics.EventLogEntryType.Warning,
                            775,
                            THIS_MODULE, "No license found for activation key: " + activationKey + ". Dataset: " + dataSet);
                    }
                }
                else
                {
                    LogEvent((int)System.Diagnostics.EventLogEntryType.Warning,
                        770,
                        THIS_MODULE, "No license found for activation key: " + activationKey + ". Dataset: " + dataSet);
                }
            }
            catch (Exception ex)
            {
                LogEvent((int)System.Diagnostics.EventLogEntryType.Error,
                    765,
                    THIS_MODULE, string.Format("Exception in ConvertDataSetToLicenseInfo: {0},", ex.Message));
            }

            return licenseInfo;
        }

        /// <summary>
		/// Retrieves QLM license key information from the license server.
		/// </summary>
		/// <param name="webServiceUrl">The License Key Manager web service address.</param>
		/// <param name="activationKey">The activation key of the license to query.</param>
		/// <param name="computerID">ID of computer for computer specific activation keys.</param>
		/// <param name="dataSet">The data set returned. Contains license key information.</param>
		/// <param name="response">A string containing XML response.</param>
		public ILicenseInfo GetActivationLogLicenseInfo(string webServiceUrl, string activationKey, string computerID, out string dataSet, out string response)
        {
            response = string.Empty;
            dataSet = string.Empty;
            ILicenseInfo licenseInfo = null;

            DisplayNagDialog();

            ValidateWithWebService(webServiceUrl);

            try
            {
                // Both the activation key and the computer ID are required; either one missing
                // returns null with an error in response and no server call is made.
                if (string.IsNullOrEmpty(activationKey))
                {
                    response = ConstructErrorResponse(Resources.ILGALLI_00091, null, webServiceUrl);
                    return null;
                }

                if (string.IsNullOrEmpty(computerID))
                {
                    response = ConstructErrorResponse(Resources.ILGALLI_00092, null, webServiceUrl);
                    return null;
                }

                activationKey = activationKey.Replace("-", "");

                var encryptedActivationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions
                                                .GetActivationLogLicenseInfo(this, GetWebServiceUrl(webServiceUrl), encryptedActivationKey, computerID, ref dataSet);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    {
                        var request = new QlmAspService.GetActivationLogLicenseInfoRequest(QlmWebServiceUtils.soapExtension, encryptedActivationKey, computerID, dataSet);
                        var serverResponse = qlmService.GetActivationLogLicenseInfoAsync(request).Result;

                        response = serverResponse.result;
                        dataSet = serverResponse.dataSet;
                    }
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.ILGLI_00075, ex, webServiceUrl);
            }

            //Convert dataset to record
            var dataSetResult = QlmXmlUtils.LoadDataSetFromXml(dataSet);

            if (dataSetResult != null &&
                dataSetResult.Tables.Count > 0 &&
                dataSetResult.Tables[0].Rows.Count > 0)
            {
                var turKeyInfo = dataSetResult.Tables[0].Rows[0];
                licenseInfo = new LicenseInfo();

                // Rows from the activation log have a different layout from license rows, so this
                // uses InitializeFromActivationLog rather than Initialize.
                licenseInfo.InitializeFromActivationLog(turKeyInfo);
            }

            return licenseInfo;
        }

        /// <summary>
        /// Gets the maintenance plan renewal date for the specified activation key.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="activationKey">Customer license activation key.</param>
        /// <returns>
        /// The renewal date. Returns <see cref="DateTime.MinValue"></see> on failure.
        /// </returns>
        public DateTime GetMaintenancePlanRenewalDate(string webServiceUrl, string activationKey)
        {
            DateTime renewalDate = DateTime.MinValue;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = string.Empty;
            try
            {
                string encryptedCK = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    // On this path only the renewal date is read back; response is never filled,
                    // and a failure leaves the date at DateTime.MinValue.
                    QlmLicenseWebServiceExtensions
                                    .GetMaintenancePlanRenewalDate(this, GetWebServiceUrl(webServiceUrl), encryptedCK, ref renewalDate);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    {
                        var request = new QlmAspService.GetMaintenancePlanRenewalDateRequest(QlmWebServiceUtils.soapExtension, encryptedCK);
                        var serverResponse = qlmService.GetMaintenancePlanRenewalDateAsync(request).Result;

                        response = serverResponse.response;
                        renewalDate = serverResponse.maintenanceRenewalDate;
                    }
                }
            }
            catch (WebException ex)
            {
                // The built error text is discarded; callers can detect failure only by the
                // DateTime.MinValue result.
                ConstructErrorResponse(Resources.ILGMPRD_0020, ex, webServiceUrl);
            }

            return renewalDate;
        }

        /// <summary>
        /// Gets the maintenance plan renewal date for the specified computer key
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="computerKey">The computer key of the license.</param>
        /// <returns>
        /// The renewal date. Returns <see cref="DateTime.MinValue"></see> on failure.
        /// </returns>
        public DateTime GetMaintenancePlanRenewalDateByComputerKey(string webServiceUrl, string computerKey)
        {
            DateTime renewalDate = DateTime.MinValue;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = string.Empty;
            try
            {
                string encryptedCompKey = wsUtils.EncryptData(computerKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    QlmLicenseWebServiceExtensions
                                    .GetMaintenancePlanRenewalDateByComputerKey(this, GetWebServiceUrl(webServiceUrl), encryptedCompKey, ref renewalDate);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    {
                        var request = new QlmAspService.GetMaintenancePlanRenewalDateByComputerKeyRequest(QlmWebServiceUtils.soapExtension, encryptedCompKey);
                        var serverResponse = qlmService.GetMaintenancePlanRenewalDateByComputerKeyAsync(request).Result;

                        response = serverResponse.response;
                        renewalDate = serverResponse.maintenanceRenewalDate;
                    }
                }
            }
            catch (WebException ex)
            {
                // As in GetMaintenancePlanRenewalDate, the error text is discarded and
                // DateTime.MinValue signals failure.
                ConstructErrorResponse(Resources.ILGMPRDBCK_0020, ex, webServiceUrl);
            }

            return renewalDate;
        }

        /// <summary>
        /// Sets the maintenance plan renewal date on the License Key Manager server.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="activationKey">Customer license activation key.</param>
        /// <param name="maintenancePlanRenewalDate">The new maintenance plan renewal date.</param>
        /// <param name="errorMessage">A string containing XML error response. Null if successful.</param>
        /// <returns>
        /// true if operation was successful, otherwise false.
        /// </returns>
        public bool SetMaintenancePlanRenewalDate(string webServiceUrl, string activationKey, DateTime maintenancePlanRenewalDate, out string errorMessage)
        {
            errorMessage = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = string.Empty;

            try
            {
                string encryptedCK = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions
                                            .SetMaintenancePlanRenewalDate(this, GetWebServiceUrl(webServiceUrl), encryptedCK, maintenancePlanRenewalDate);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    {
                        var request = new QlmAspService.SetMaintenancePlanRenewalDateRequest(QlmWebServiceUtils.soapExtension, encryptedCK, maintenancePlanRenewalDate);
                        var serverResponse = ((QlmAspService.QlmServiceSoap)qlmService).SetMaintenancePlanRenewalDateAsync(request).Result;
                        response = serverResponse.response;
                    }
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.ILSMPRD_0020, ex, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string result = string.Empty;

            // The parse reason is written straight into errorMessage, so on failure the caller
            // receives the server's reason or the text built from the WebException.
            return ParseResults(response, ref licenseInfo, ref errorMessage);
        }

        /// <summary>
        /// Renews a license (key) in QLM's License Manager server.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="activationKey">License activation key.</param>
        /// <param name="expiryDate">The new expiry date. </param>
        /// <param name="errorMessage">An error message if renewal failed.</param>
        /// <returns>
        /// true if operation was successful, otherwise false
        /// </returns>
        public bool RenewSubscription(string webServiceUrl, string activationKey, DateTime expiryDate, out string errorMessage)
        {
            // Passes -1 for quantity so the server leaves the quantity unchanged, false for
            // floating, and an empty product-properties string.
            return RenewSubscriptionEx(webServiceUrl, activationKey, expiryDate, -1, false, string.Empty, out errorMessage);
        }

        /// <summary>
        /// Renews a license (key) in QLM's License Manager server.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="activationKey">License activation key.</param>
        /// <param name="expiryDate">The new expiry date. </param>
        /// <param name="quantity">The new license quantity for named concurrent or floating licenses. Pass -1 to ignore.</param>
        /// <param name="floating">Floating license or not</param>
        /// <param name="productProperties">Determines the composition of the ProductProperties field. See QLM online help for more details</param>
        /// <param name="errorMessage">An error message if renewal failed.</param>
        /// <returns>
        /// true if operation was successful, otherwise false
        /// </returns>
        public bool RenewSubscriptionEx(string webServiceUrl, string activationKey, DateTime expiryDate, int quantity, bool floating, string productProperties, out string errorMessage)
        {
            errorMessage = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = string.Empty;

            try
            {
                string encryptedCK = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions
                                            .RenewSubscriptionEx(this, GetWebServiceUrl(webServiceUrl), encryptedCK, expiryDate, quantity, floating, productProperties);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    try
                    {
                        var request = new QlmAspService.RenewSubscriptionExRequest(QlmWebServiceUtils.soapExtension, encryptedCK, expiryDate, quantity, floating, productProperties);
                        var serverResponse = ((QlmAspService.QlmServiceSoap)qlmService).RenewSubscriptionExAsync(request).Result;
                        response = serverResponse.response;
                    }
                    catch (AggregateException ex)
                    {
                        // Same HRESULT test as in GetLicenseInfoEx: on a match the request is sent
                        // again without ConcurrentUsageOverageProtection, using the shorter
                        // constructor; any other AggregateException leaves response empty and
                        // ParseResults then decides the result.
                        if (Marshal.GetHRForException(ex) == -2146233088)
                        {
                            var request = new QlmAspService.RenewSubscriptionExRequest(QlmWebServiceUtils.soapExtension, encryptedCK, expiryDate, quantity, floating, productProperties);
                            var serverResponse = ((QlmAspService.QlmServiceSoap)qlmService).RenewSubscriptionExAsync(request).Result;
                            response = serverResponse.response;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.ILRMPEND_0032, ex, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string result = string.Empty;

            return ParseResults(response, ref licenseInfo, ref errorMessage);
        }

        /// <summary>
        /// Renews a maintenance plan (key) in QLM's License Manager server.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address.</param>
        /// <param name="activationKey">Maintenance plan activation key.</param>
        /// <param name="renewalDate">The new renewal date.</param>
        /// <param name="errorMessage">An error message if renewal failed.</param>
        /// <returns>
        /// true if operation was successful, otherwise false.
        /// </returns>
        public bool RenewMaintenancePlanEx(string webServiceUrl, string activationKey, DateTime renewalDate, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool success = false;
            var response = string.Empty;
            try
            {
                // The URL is normalised before the UseNetCoreServer check, unlike the other
                // methods, which test the raw URL and normalise it only for the .NET Core call.
                // This method also skips the nag dialog and web service validation.
                webServiceUrl = GetWebServiceUrl(webServiceUrl);
                var encryptedActivationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions
                                                .RenewMaintenancePlanEx(this, webServiceUrl, encryptedActivationKey, renewalDate);
                }
                else
                {
                    response = CreateWebService(webServiceUrl, guid)
                                        .RenewMaintenancePlanExAsync(QlmWebServiceUtils.soapExtension, encryptedActivationKey, renewalDate).Result.response;
                }


                // ParseResults is given a null LicenseInfo reference here, whereas the other
                // methods always pass a new instance.
                ILicenseInfo licenseInfo = null;
                success = ParseResults(response, ref licenseInfo, ref errorMessage);
            }
            catch (WebException ex)
            {
                errorMessage = ConstructErrorResponse(Resources.ILRMPENDTS_0032, ex, webServiceUrl);
            }
            catch (Exception ex)
            {
                errorMessage = ConstructErrorResponse(Resources.ILRMPENDTS_0032, ex, webServiceUrl);
            }
            return success;
        }

        /// <summary>
        /// Checks if a computer is illegal.
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address. </param>
        /// <param name="activationKey">The activation key of the license to query.</param>
        /// <param name="computerKey">The computer key of a system to check for illegal computer use. Pass Nothing to ignore computer key check.</param>
        /// <param name="computerID">Optional. The unique computer identifier for a system to check for illegal computer use. Pass Nothing to ignore computer id check.</param>
        /// <param name="computerName">Optional. The computer name for a system to check for illegal computer use. Pass Nothing to ignore computer name check.</param>
        /// <param name="qlmVersion">Optional. The QLM version to check for illegal use of license. Pass Nothing to ignore license version.</param>
        /// <param name="response">A string containing XML response.</param>
        /// <returns>True if in violation of license agreement, otherwise false</returns>
        public bool IsIllegalComputer(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, out string response)
        {
            response = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            try
            {
                var encryptedActivationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions
                                            .IsIllegalComputer(this, GetWebServiceUrl(webServiceUrl), encryptedActivationKey, computerKey, computerID, computerName, qlmVersion);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    {
                        var request = new QlmAspService.IsIllegalComputerRequest(QlmWebServiceUtils.soapExtension, encryptedActivationKey, computerKey, computerID, computerName, qlmVersion);
                        var serverResponse = ((QlmAspService.QlmServiceSoap)qlmService).IsIllegalComputerAsync(request).Result;
                        response = serverResponse.results;
                    }
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.ILIC_00062, ex, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string result = string.Empty;

            if (ParseResults(response, ref licenseInfo, ref result))
            {
                // ParseResults succeeding only means the reply could be parsed; a parsed reply
                // whose status is Error still counts as illegal, so this method returns false only
                // when parsing succeeds and the status is not Error.
                if (licenseInfo.Status == ReturnStatus.Error)
                {
                    return true; //this is actual error
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A reply that cannot be parsed, including the error text built from a
                // WebException, is reported as illegal use rather than as a pass.
                return true;
            }
        }

        /// <summary>
        /// <para>Checks if a computer is illegal.</para>
        /// This method extends the <see cref="IsIllegalComputer">IsIllegalComputer</see> method with the addition of an autoactivate option.
        /// <para>When autoactivate is activated, a non-existing computer key can be regenerated by the QLM server 
        /// if the COM, MAC or IP address is
        /// found in the QLM Activation Logfile for the ActivationKey passed. That means that if you are using MachinePlus or MachineLock in
        /// QLM license server, you can run this method to ensure that there is no issue with a computer key that the provider just thinks does not exist.</para>
        /// <para>Using this method increases the detection of illegal computer usage. The downside is that when a computer key is provided that should
        /// be validated on the server it may actually not exist and also not passes the validation on the server.</para>
        /// </summary>
        /// <param name="webServiceUrl">The License Key Manager web service address. </param>
        /// <param name="activationKey">The activation key of the license to query.</param>
        /// <param name="computerKey">The computer key of a system to check for illegal computer use. Pass Nothing to ignore computer key check.</param>
        /// <param name="computerID">Optional. The unique computer identifier for a system to check for illegal computer use. Pass Nothing to ignore computer id check.</param>
        /// <param name="computerName">Optional. The computer name for a system to check for illegal computer use. Pass Nothing to ignore computer name check.</param>
        /// <param name="qlmVersion">Optional. The QLM version to check for illegal use of license. Pass Nothing to ignore license version.</param>
        /// <param name="autoActivate">Enable or disable the automatic reactivation and regeneration of an existing computer key.</param>
        /// <param name="response">A string containing XML response.</param>
        /// <returns>True if in violation of license agreement, otherwise false</returns>
        public bool IsIllegalComputerEx(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, out string response)
        {
            response = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            try
            {
                string encryptedCK = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions
                                            .IsIllegalComputerEx(this, GetWebServiceUrl(webServiceUrl), encryptedCK, computerKey, computerID, computerName, qlmVersion, autoActivate);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    {
                        var request = new QlmAspService.IsIllegalComputerExRequest(QlmWebServiceUtils.soapExtension, encryptedCK, computerKey, computerID, computerName, qlmVersion, autoActivate);
                        var serverResponse = ((QlmAspService.QlmServiceSoap)qlmService).IsIllegalComputerExAsync(request).Result;
                        response = serverResponse.results;
                    }
                }
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.ILIC_00062, ex, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string result = string.Empty;

            if (ParseResults(response, ref licenseInfo, ref result))
            {
                // Same rule as IsIllegalComputer: only a parsed reply with a non-Error status
                // returns false; every other outcome returns true.
                if (licenseInfo.Status == ReturnStatus.Error)
                {
                    return true; //this is actual error
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Unparseable or failed replies count as illegal here too.
                return true;
            }
        }

    }
}
