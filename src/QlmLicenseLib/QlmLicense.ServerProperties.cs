using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Serialization;
using QlmAspService;
using QlmLicenseLib.QlmWebService;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Server

        /// <summary>
        /// Gets a server property by key name 
        /// </summary>
        /// <param name="property">property or multiple properties separated by ";"</param>
        /// <returns>associated value</returns>
        public string GetServerPropertyEx(string webServiceUrl, string category, string property, out string response)
        {
            string value = string.Empty;
            response = string.Empty;

            // This runs before the try block, so exceptions from validating the utilities or
            // setting the security policy propagate to the caller.
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                // encrypt before network transmission
                string encryptedProp = wsUtils.EncryptData(property, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                // The URL decides the transport. The .NET Core path receives the URL after
                // ResolveWebServiceUrl, while the SOAP client gets the raw URL.
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetServerPropertyEx(this, GetWebServiceUrl(webServiceUrl), encryptedProp, category, ref value);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    // The request takes the same encrypted property and the category as the .NET
                    // Core path, so both transports query the same thing.
                    GetServerPropertyExRequest request = new GetServerPropertyExRequest(QlmWebServiceUtils.soapExtension, encryptedProp, category);
                    GetServerPropertyExResponse rsp = qlmService.GetServerPropertyExAsync(request).Result;
                    response = rsp.result;
                    value = rsp.value;
                }
            }
            catch (Exception ex)
            {
                // Every exception is caught and turned into response text. The returned value
                // stays empty unless the call had already set it.
                response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
            }

            return value;
        }

        /// <summary>
        /// Gets all server property by filter value
        /// </summary>
        /// <param name="webServiceUrl">service location url</param>
        /// <param name="filter">server property category name</param>
        /// <param name="dataSet">XML serialized property name/value output in XML string dataset format</param>
        /// <param name="response">response status from web service</param>
        public void GetServerProperties(string webServiceUrl, string filter, ref string dataSet, out string response)
        {
            response = string.Empty;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                // A non-empty filter is sent with the "LC;PUB;ST" prefix joined straight onto it,
                // with no separator after "ST". An empty or null filter is passed on unchanged, so
                // it is encrypted and sent as it stands.
                if (!string.IsNullOrEmpty(filter))
                    filter = "LC;PUB;ST" + filter;

                // encrypt before network transmission
                string encryptedFilter = wsUtils.EncryptData(filter, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    // dataSet is passed by ref, so on success the caller's string is replaced by
                    // the downloaded properties. On failure it keeps whatever value it had before.
                    response = QlmLicenseWebServiceExtensions.DownloadServerProperties(this, GetWebServiceUrl(webServiceUrl), encryptedFilter, ref dataSet);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    DownloadServerPropertiesRequest request = new DownloadServerPropertiesRequest(QlmWebServiceUtils.soapExtension, encryptedFilter, dataSet);
                    DownloadServerPropertiesResponse rsp = qlmService.DownloadServerPropertiesAsync(request).Result;
                    response = rsp.result;
                    // The response's dataSet replaces the one the caller passed in. That input
                    // value was also sent in the request.
                    dataSet = rsp.dataSet;
                }
            }
            catch (Exception ex)
            {
                response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
            }
        }

        /// <summary>
        /// Gets the subscription expiry date of activation for a specified computer.
        /// </summary>
        /// <param name="webServiceUrl">service location url</param>
        /// <param name="activationKey">activation key or Guid string that was given to subscriber/reseller</param>
        /// <param name="computerKey">generated computer registration key with this activation key</param>
        /// <param name="response">response status ("OK" if successful)</param>
        /// <returns>expiry date</returns>
        public DateTime GetSubscriptionExpiryDate(string webServiceUrl, string activationKey, string computerKey, out string response)
        {
            // If the call fails, or the server returns no date, this MinValue is returned. Callers
            // should check the response text rather than the date.
            DateTime date = DateTime.MinValue;
            response = string.Empty;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                // encrypt before network transmission
                string encryptedActivationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                // Both keys are encrypted with the same encoding before the transport is chosen,
                // so either path receives identical ciphertext.
                string encryptedComputerKey = wsUtils.EncryptData(computerKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetSubscriptionExpiryDate(this, GetWebServiceUrl(webServiceUrl), encryptedActivationKey, encryptedComputerKey, ref date);
                }
                else
                {
                    QlmService qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    GetSubscriptionExpiryDateRequest request = new GetSubscriptionExpiryDateRequest(QlmWebServiceUtils.soapExtension, encryptedActivationKey, encryptedComputerKey);
                    GetSubscriptionExpiryDateResponse rsp = qlmService.GetSubscriptionExpiryDateAsync(request).Result;
                    response = rsp.response;
                    date = rsp.subscriptionExpiryDate;
                }
            }
            catch (WebException wex)
            {
                response = ConstructErrorResponse(Resources.WebException, wex, webServiceUrl);
            }
            return date;
        }

        /// <summary>
        /// Load/upload and store server properties on server back end database (evaluates to XML serialized <see cref="QlmLicenseLib.DownloadData"/>)
        /// <para>Server properties are then included on subsequent activation responses to client-computer endpoint</para>. <br/>
        /// </summary>
        /// <param name="webServiceUrl">service location url</param>
        /// <param name="propertiesXml">server properties xml serialized dataset name/values</param>
        /// <param name="errorMessage">response status message</param>
        /// <returns>true=success;false otherwise</returns>
        public bool UploadServerProperties(string webServiceUrl, string propertiesXml, out string errorMessage)
        {
            errorMessage = string.Empty;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            ILicenseInfo qlmLic;
            string status = string.Empty;

            try
            {
                // encrypt
                string encryptedProps = wsUtils.EncryptData(propertiesXml, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                    status = QlmLicenseWebServiceExtensions.UploadServerProperties(this, GetWebServiceUrl(webServiceUrl), encryptedProps);
                else
                    status = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).UploadServerPropertiesAsync(QlmWebServiceUtils.soapExtension, encryptedProps).Result.result;
            }
            catch (WebException wex)
            {
                status = ConstructErrorResponse(Resources.WebException, wex, webServiceUrl);
            }

            // parse response
            qlmLic = new LicenseInfo();
            // The status string always goes through ParseWebServiceResponse, including one built
            // from a WebException. Success or failure comes from that parse and not from whether
            // an exception was thrown. The LicenseInfo created above is replaced by the out
            // parameter.
            bool result = ParseResults(status, ref qlmLic, ref errorMessage);
            return result;
        }

        /// <summary>
        /// Load/upload and store server properties on server back end database (Extended)
        /// </summary>
        /// <param name="webServiceUrl">service location url</param>
        /// <param name="propertiesXml">server properties xml serialized dataset name/values</param>
        /// <param name="errorMessage">response status message</param>
        /// <returns>true=success;false otherwise</returns>
        public bool UploadServerPropertiesEx(string webServiceUrl, string propertiesXml, out string errorMessage)
        {
            errorMessage = string.Empty;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            ILicenseInfo qlmLic;
            string status = string.Empty;

            try
            {
                // encrypt
                string encryptedProps = wsUtils.EncryptData(propertiesXml, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                    status = QlmLicenseWebServiceExtensions.UploadServerPropertiesEx(this, GetWebServiceUrl(webServiceUrl), encryptedProps);
                else
                    status = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).UploadServerPropertiesExAsync(QlmWebServiceUtils.soapExtension, encryptedProps).Result.result;
            }
            catch (WebException wex)
            {
                status = ConstructErrorResponse(Resources.WebException, wex, webServiceUrl);
            }
            // parse response
            qlmLic = new LicenseInfo();
            // This works the same way as UploadServerProperties: a failed call still produces a
            // status string, which is parsed here into the result and errorMessage.
            bool result = ParseResults(status, ref qlmLic, ref errorMessage);
            return result;
        }

        /// <summary>
        /// Sets the server properties.
        /// </summary>
        /// <param name="webServiceUrl">service location url</param>
        /// <param name="propertiesXml">XML serialized property name/value pairs (see <see cref="GetServerProperties(string, string, ref string, out string)"/>)</param>
        /// <param name="errorMessage">reason for error, if any</param>
        /// <returns>operation status</returns>
        public bool SetServerProperties(string webServiceUrl, string propertiesXml, out string errorMessage)
        {
            errorMessage = string.Empty;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            ILicenseInfo qlmLic;
            string status = string.Empty;

            try
            {
                // encrypt
                string encryptedProps = wsUtils.EncryptData(propertiesXml, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                    status = QlmLicenseWebServiceExtensions.SetServerProperties(this, GetWebServiceUrl(webServiceUrl), encryptedProps);
                else
                    status = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).SetServerPropertiesAsync(QlmWebServiceUtils.soapExtension, encryptedProps).Result.result;
            }
            catch (WebException wex)
            {
                status = ConstructErrorResponse(Resources.WebException, wex, webServiceUrl);
            }

            // parse response
            qlmLic = new LicenseInfo();
            // The parsed status decides the return value, and errorMessage carries the server's
            // reason or the mapped WebException text.
            bool result = ParseResults(status, ref qlmLic, ref errorMessage);
            return result;
        }

        /// <summary>
        /// Sets a given associated value (<paramref name="value"/>) of a server property name (<paramref name="name"/>).
        /// </summary>
        /// <param name="webServiceUrl">service location url</param>
        /// <param name="category">server property category name</param>
        /// <param name="name">name to set associated value for</param>
        /// <param name="value">associated value to modify</param>
        /// <returns>operation status</returns>
        public bool SetServerProperty(string webServiceUrl, string category, string name, string value)
        {
            bool retVal = false;
            string errorMessage = string.Empty;
            string responseStatus = string.Empty;

            // The outer try covers setup failures such as ValidateWSUtilities and
            // SetSecurityPolicy. The inner one covers network errors. Both only trace, so the
            // method returns false and the caller never sees errorMessage.
            try
            {
                DisplayNagDialog();
                RefreshOnlineLicense(webServiceUrl);

                // encrypt
                string encryptedVal = wsUtils.EncryptData(name, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                try
                {
                    if (UseNetCoreServer(webServiceUrl))
                        responseStatus = QlmLicenseWebServiceExtensions.SetServerProperty(this, GetWebServiceUrl(webServiceUrl), encryptedVal, category, value);
                    else
                        responseStatus = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).SetServerPropertyAsync(QlmWebServiceUtils.soapExtension, encryptedVal, category, value).Result.result;

                    ILicenseInfo qlmLic = new LicenseInfo();
                    retVal = ParseResults(responseStatus, ref qlmLic, ref errorMessage);
                }
                catch (WebException wex)
                {
                    errorMessage = ConstructErrorResponse(Resources.WebException, wex, webServiceUrl);
                    System.Diagnostics.Trace.TraceError($"{productName} SetServerProperty {errorMessage}");
                }
            }
            catch (Exception ex)
            {
                errorMessage = Utils.GetExceptionString(ex);
                System.Diagnostics.Trace.TraceError($"{productName} SetServerProperty {errorMessage}");
            }

            return retVal;
        }

        /// <summary>
        /// This is shorthand for the extended check, using the local computer name and with
        /// automatic reactivation turned on.
        /// </summary>
        public bool ValidateLicenseOnServer(string webServiceUrl, string activationKey, string computerKey, string computerID, out EServerErrorCode errorCode, out string returnMsg)
        {
            // autoReactivate is always true here, so validating through this overload may activate
            // the computer on the server.
            return ValidateLicenseOnServerEx(webServiceUrl, activationKey, computerKey, computerID, Environment.MachineName, true, out errorCode, out returnMsg);
        }

        /// <summary>
        /// Validates a computer activation on server back-end web service
        /// </summary>
        /// <param name="webServiceUrl">service location url</param>
        /// <param name="activationKey">activation key or Guid string that was given to subscriber/reseller</param>
        /// <param name="computerKey">generated computer registration key with this activation key</param>        
        /// <param name="computerID">computer unique ID</param>
        /// <param name="computerName">computer network hostname</param>
        /// <param name="autoReactivate">activate if not activated</param>
        /// <param name="errorCode">validation error code,<see cref="EServerErrorCode"/></param>
        /// <param name="returnMsg">reason for error code</param>
        /// <returns>true or false</returns>
        public bool ValidateLicenseOnServerEx(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, bool autoReactivate, out EServerErrorCode errorCode, out string returnMsg)
        {
            // The license details filled in by the validation are thrown away. Use
            // ValidateLicenseOnServerEx3 to get them back.
            ILicenseInfo qlmLic = new LicenseInfo();
            return ValidateLicenseOnServerEx2(webServiceUrl, activationKey, computerKey, computerID, computerName, autoReactivate, ref qlmLic, out errorCode, out returnMsg);
        }

        /// <summary>
        /// Validates a computer activation on server back-end web service.
        /// </summary>
        /// <param name="webServiceUrl">service location url</param>
        /// <param name="activationKey">activation key</param>
        /// <param name="computerKey">computer identifier (identical to activation response InstallationCode)</param>        
        /// <param name="computerID">computer unique ID</param>
        /// <param name="computerName">computer network hostname</param>
        /// <param name="autoReactivate">set to true to automatically activate the computer on the server if not activated</param>
        /// <param name="errorCode">validation error code,<see cref="EServerErrorCode"/></param>
        /// <param name="returnMsg">reason for error code</param>
        /// <param name="result">true is no error code is set;false otherwise</param>
        /// <returns>contents of license lifetime object information <see cref="LicenseInfo"/></returns>
        public ILicenseInfo ValidateLicenseOnServerEx3(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, bool autoReactivate, out EServerErrorCode errorCode, out string returnMsg, out bool result)
        {
            // The same validation as ValidateLicenseOnServerEx, but it returns the filled license
            // object and gives the success flag through the out parameter.
            ILicenseInfo qlmLic = new LicenseInfo();
            // qlmLic is passed by ref, so the object returned below may not be the instance
            // created above.
            result = ValidateLicenseOnServerEx2(webServiceUrl, activationKey, computerKey, computerID, computerName, autoReactivate, ref qlmLic, out errorCode, out returnMsg);
            return qlmLic;
        }

        /// <summary>
        /// Stores the number of days for which the component has not talked to the license server.
        /// </summary>
        /// <param name="daysOffline">number of days offline while not talking to the licensing server</param>
        public void StoreDaysOffline(int daysOffline)
        {
            // Any failure here is only traced and never thrown, so callers cannot tell whether the
            // two values were written.
            try
            {
                // When no sync has been recorded yet (LastSyncDate is DateTime.MinValue), the
                // current local time is stored instead. The saved date is therefore never
                // MinValue.
                DateTime syncDate = this.LastSyncDate == DateTime.MinValue ? DateTime.UtcNow.ToLocalTime() : this.LastSyncDate;
                System.Diagnostics.Trace.TraceInformation($"{productName} StoreDaysOffline syncDate({syncDate.ToString(System.Globalization.CultureInfo.InvariantCulture)})");

                bool force, overwrite;
                string val;
                // Both values go under the same setting name "LastStoredDaysOffline". The third
                // argument picks the slot: 0 holds the day count and 1 holds the sync date.
                // Readers of this setting have to use the same two indexes.
                StoreCookie(daysOffline.ToString(), "LastStoredDaysOffline", 0, out force, out overwrite, out val);
                // The date is written with the current culture's ToString, not the invariant form
                // used in the trace lines. Reading it back on a machine with a different culture
                // may parse it differently.
                StoreCookie(syncDate.ToString(), "LastStoredDaysOffline", 1, out force, out overwrite, out val);
                System.Diagnostics.Trace.TraceInformation($"{productName} StoreDaysOffline {daysOffline} ({syncDate.ToString(System.Globalization.CultureInfo.InvariantCulture)})");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError($"{productName} StoreDaysOffline {Utils.GetExceptionString(ex)}.");
            }
        }

        #endregion

    }
}
