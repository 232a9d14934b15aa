/*
 * Reports software installations to a license web service and queries them back, using the wrapped
 * license object for the server address, GUID, encryption keys and transport. Each remote method
 * refreshes the online license settings, encrypts one key argument, and then calls either a SOAP
 * client from CreateWebService or a static extension method, depending on UseNetCoreServer. The
 * SOAP path blocks on its async call with .Result. Replies arrive as XML strings and go to
 * ParseResults, which fills an AnalyticsInfo and decides success. Transport exceptions are first
 * turned into an XML string by ConstructErrorResponse so that the same parsing step runs. Query
 * methods also receive dataset XML and load it into a DataSet only when parsing succeeds, while a
 * separate pair of methods stores and reads an install ID locally through the license's cookie
 * methods.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Xml;

namespace QlmLicenseLib
{
    /// <summary>
    /// QlmAnalytics implements the IQlmAnalytics interface.
    /// </summary>
    [ProgId("Bratelor.QlmAnalytics")]
    [Guid("BF1CF9E9-1E58-4F52-A903-CD09966F73A0")]
    [ComVisible(true)]
    [ToolboxItem(false)]
    public class QlmAnalytics : IQlmAnalytics
    {
        /// <summary>
        /// Minute-precision, culture-invariant format used both to send a date in DeleteInstalls
        /// and to parse the expiryDate reply node in ParseResults. Seconds are dropped, so two
        /// times within the same minute produce the same string.
        /// </summary>
        private const string DateTimeFormat = "yyyy-MM-dd HH:mm";
        /// <summary>Columns of the installs table (AnalyticsInstalls) the install data sets carry.</summary>
        public const string column_name_productName = "ProductName";
        public const string column_name_version = "SoftwareVersion";
        /// <summary>
        /// The single license every method reads: server URL, GUID, communication and admin keys,
        /// encryption helpers and the web service factory. It is replaced only by the constructors
        /// and the QlmLicenseObject setter.
        /// </summary>
        private QlmLicense qlmLicense;
        /// <summary>
        /// Text encoding passed to every EncryptData call in this class (UTF-16 little-endian by
        /// default). A subclass that changes it changes the bytes encrypted for every request.
        /// </summary>
        protected Encoding encryptionEncoding = Encoding.Unicode;

        /// <summary>
        /// Creates a new license but sets no URL, key or GUID on it; those must be set through
        /// QlmLicenseObject or the license itself before any remote call has anything to read.
        /// </summary>
        public QlmAnalytics()
        {
            qlmLicense = new QlmLicense();
        }

        /// <summary>
        /// Copies the three connection settings onto a fresh license; these are the values every
        /// remote method later reads through qlmLicense.
        /// </summary>
        public QlmAnalytics(string webServiceUrl, string communicationEncryptionKey, string guid)
        {
            qlmLicense = new QlmLicense();
            qlmLicense.DefaultWebServiceUrl = webServiceUrl;
            qlmLicense.CommunicationEncryptionKey = communicationEncryptionKey;
            qlmLicense.GUID = guid;
        }

        /// <summary>
        /// Keeps a reference to the caller's license rather than a copy, so later changes to that
        /// object are seen by this instance.
        /// </summary>
        public QlmAnalytics(QlmLicense _license)
        {
            qlmLicense = _license;
        }

        /// <summary>
        /// Gets or sets the license object.
        /// </summary>
        /// <value>The license object.</value>
        public IQlmLicense QlmLicenseObject
        {
            get { return qlmLicense; }
            // The 'as' cast stores null when the assigned object implements IQlmLicense but is not
            // a QlmLicense, and every later method then dereferences that null field.
            set { qlmLicense = value as QlmLicense; }
        }

        #region IQlmAnalytics Members

        /// <summary>
        /// Same as AddInstallEx with all three custom data values passed as null.
        /// </summary>
        public bool AddInstall(string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion, ref string installID)
        {
            return AddInstallEx(softwareVersion, osVersion, computerName, computerID, activationKey, computerKey, trial, productName, majorVersion, minorVersion, null, null, null, ref installID);
        }

        /// <summary>
        /// Registers a new install and returns its server-assigned ID through installID. Only
        /// softwareVersion is encrypted, with the communication key; every other argument is sent
        /// as given. It returns true only when ParseResults succeeds and the parsed info carries a
        /// non-empty InstallID, so a successful reply without an ID still yields false.
        /// </summary>
        public bool AddInstallEx(string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion, string customData1, string customData2, string customData3, ref string installID)
        {
            string errorMessage = string.Empty;
            bool result = false;
            string results = String.Empty;

            // Cleared before any work, so a caller always sees an empty ID on failure rather than
            // the value it passed in.
            installID = string.Empty;

            // Refreshes license settings first because the URL and keys read on the following
            // lines come from that license.
            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            IAnalyticsInfo analyticsInfo;

            try
            {
                // Despite its name, enc_key holds the encrypted software version, which the server
                // receives in place of the plain value.
                string enc_key = qlmLicense.WebServiceUtils.EncryptData(softwareVersion, qlmLicense.WebServiceUtils.CommunicationEncryptionKey, encryptionEncoding);

                // An empty argument asks the license to decide the server type from its own
                // settings; the two branches send the same values and both yield an XML reply
                // string.
                if (!qlmLicense.UseNetCoreServer(String.Empty))
                {
                    // Task.Result blocks the calling thread; a failure inside the task arrives
                    // wrapped in AggregateException and is handled by the general catch below, not
                    // the WebException one.
                    results = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID).AnalyticsAddInstallExAsync(QlmWebServiceUtils.soapExtension, enc_key,
                        osVersion, computerName, computerID, activationKey, computerKey, trial, productName, majorVersion,
                        minorVersion, customData1, customData2, customData3).Result.response;
                }
                else
                {
                    results = QlmAnalyticsWebServiceExtensions.AnalyticsAddInstallEx(qlmLicense, qlmLicense.DefaultWebServiceUrl, enc_key,
                        osVersion, computerName, computerID, activationKey, computerKey, trial, productName, majorVersion,
                        minorVersion, customData1, customData2, customData3);
                }
            }
            catch (System.Net.WebException e)
            {
                // Both catch blocks build the same synthetic XML reply, so the parsing step below
                // runs whether or not the call reached the server.
                results = ConstructErrorResponse(Resources.Web_Service_Error, e);
            }
            catch (Exception e)
            {
                results = ConstructErrorResponse(Resources.Web_Service_Error, e);
            }

            // A fresh info object receives whatever ParseResults extracts; InstallID comes from an
            // installid node or from a short result node.
            analyticsInfo = new AnalyticsInfo();
            if (ParseResults(results, analyticsInfo, ref errorMessage))
            {
                if (!string.IsNullOrEmpty(analyticsInfo.InstallID))
                {
                    installID = analyticsInfo.InstallID;
                    result = true;
                }
            }
            return result;
        }

        public bool UpdateInstall(string installID, string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion)
        {
            return UpdateInstallEx(installID, softwareVersion, osVersion, computerName, computerID, activationKey, computerKey, trial, productName, majorVersion, minorVersion, null, null, null);
        }

        /// <summary>
        /// Updates an existing install record. Unlike AddInstallEx, the install ID is the encrypted
        /// value here and softwareVersion is sent unencrypted along with the rest. Success depends
        /// only on ParseResults, not on an ID being present in the reply.
        /// </summary>
        public bool UpdateInstallEx(string installID, string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion, string customData1, string customData2, string customData3)
        {
            string errorMessage = string.Empty;
            bool result = false;
            string results = string.Empty;

            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            IAnalyticsInfo analyticsInfo;

            try
            {
                string enc_key = qlmLicense.WebServiceUtils.EncryptData(installID, qlmLicense.WebServiceUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (!qlmLicense.UseNetCoreServer(String.Empty))
                {
                    results = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID).AnalyticsUpdateInstallExAsync(QlmWebServiceUtils.soapExtension, enc_key,
                    softwareVersion, osVersion, computerName, computerID, activationKey, computerKey, trial, productName, majorVersion,
                    minorVersion, customData1, customData2, customData3).Result.response;
                }
                else
                {
                    results = QlmAnalyticsWebServiceExtensions.AnalyticsUpdateInstallEx(qlmLicense, qlmLicense.DefaultWebServiceUrl, enc_key,
                    softwareVersion, osVersion, computerName, computerID, activationKey, computerKey, trial, productName, majorVersion,
                    minorVersion, customData1, customData2, customData3);
                }
            }
            catch (System.Net.WebException e)
            {
                results = ConstructErrorResponse(Resources.Web_Service_Error, e);
            }
            catch (Exception e)
            {
                results = ConstructErrorResponse(Resources.Web_Service_Error, e);
            }

            analyticsInfo = new AnalyticsInfo();
            if (ParseResults(results, analyticsInfo, ref errorMessage))
            {
                installID = analyticsInfo.InstallID;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Sends only the encrypted install ID; the return value is exactly the ParseResults
        /// outcome, with any message discarded.
        /// </summary>
        public bool UpdateLastAccessedDate(string installID)
        {
            string errorMessage = string.Empty;
            bool result = false;
            string results = string.Empty;

            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            IAnalyticsInfo analyticsInfo;

            try
            {
                string enc_key = qlmLicense.WebServiceUtils.EncryptData(installID, qlmLicense.WebServiceUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (!qlmLicense.UseNetCoreServer(String.Empty))
                {
                    results = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID).AnalyticsUpdateLastAccessedDateAsync(QlmWebServiceUtils.soapExtension, enc_key).Result.response;
                }
                else
                {
                    results = QlmAnalyticsWebServiceExtensions.AnalyticsUpdateLastAccessedDate(qlmLicense, qlmLicense.DefaultWebServiceUrl, enc_key);
                }
            }
            catch (System.Net.WebException e)
            {
                results = ConstructErrorResponse(Resources.Web_Service_Error, e);
            }
            catch (Exception e)
            {
                results = ConstructErrorResponse(Resources.Web_Service_Error, e);
            }

            analyticsInfo = new AnalyticsInfo();
            if (ParseResults(results, analyticsInfo, ref errorMessage))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Removes an install by ID and reports a failure text through errorMessage. An empty or
        /// null ID returns false with an empty errorMessage, but only after the license refresh has
        /// already run.
        /// </summary>
        public bool RemoveInstall(string installID, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string results = string.Empty;

            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            try
            {
                if (string.IsNullOrEmpty(installID))
                {
                    return false;
                }

                // The inner try converts call failures into an XML reply; the outer try catches
                // anything else, such as an exception from building the request.
                IAnalyticsInfo analyticsInfo;

                try
                {
                    string enc_key = qlmLicense.WebServiceUtils.EncryptData(installID, qlmLicense.WebServiceUtils.CommunicationEncryptionKey, encryptionEncoding);

                    if (!qlmLicense.UseNetCoreServer(String.Empty))
                    {
                        results = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID).RemoveInstallAsync(QlmWebServiceUtils.soapExtension, enc_key).Result.response;
                    }
                    else
                    {
                        results = QlmAnalyticsWebServiceExtensions.AnalyticsRemoveInstall(qlmLicense, qlmLicense.DefaultWebServiceUrl, enc_key);
                    }
                }
                catch (System.Net.WebException e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }
                catch (Exception e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }

                analyticsInfo = new AnalyticsInfo();

                // The parsed message is copied out only on failure, so a successful call leaves
                // errorMessage empty even if the server sent informational text.
                string message = string.Empty;
                if (ParseResults(results, analyticsInfo, ref message))
                {
                    result = true;
                }
                if (!result)
                {
                    errorMessage = message;
                }
            }
            catch (Exception e)
            {
                // Any exception escaping the inner steps leaves result false and exposes only the
                // exception's message.
                errorMessage = e.Message;
            }
            return result;
        }
        /// <summary>
        /// Returns all installs matching a filter as a DataSet, or null on any failure with the
        /// reason in errorMessage. The filter is not encrypted with a stored key.
        /// EncryptEnumerations first builds a key string from the InstallID field name, the ASC
        /// order value and the communication key, and the filter is then encrypted with that
        /// string.
        /// </summary>
        public System.Data.DataSet GetInstalls(string filter, out string errorMessage)
        {
            System.Data.DataSet ds = null;
            errorMessage = string.Empty;
            string results = string.Empty;
            string dataSetXml = string.Empty;

            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            try
            {
                IAnalyticsInfo analyticsInfo;

                try
                {
                    // The returned string serves as the encryption key for the filter on the next
                    // line, so both calls must use the same field and order values that the server
                    // expects for this request.
                    string encrypted_enum_str = QlmAnalyticsWebServiceExtensions.EncryptEnumerations(qlmLicense, qlmLicense.DefaultWebServiceUrl, QlmLicense.InstallFields.InstallID.ToString(), QlmLicense.OrderByValues.ASC.ToString(), qlmLicense.CommunicationEncryptionKey);

                    string encrypted_filter_str = qlmLicense.WebServiceUtils.EncryptData(filter, encrypted_enum_str, encryptionEncoding);

                    if (!qlmLicense.UseNetCoreServer(String.Empty))
                    {
                        QlmLicenseLib.QlmWebService.QlmService ws = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID);
                        // The request object is built explicitly because this response carries two
                        // strings: the XML status reply and the dataset XML.
                        QlmAspService.AnalyticsGetAllInstallsRequest analyticsGetAllInstallsRequest = new QlmAspService.AnalyticsGetAllInstallsRequest(QlmWebServiceUtils.soapExtension, encrypted_filter_str);
                        QlmAspService.AnalyticsGetAllInstallsResponse analyticsGetAllInstallsResponse = ws.AnalyticsGetAllInstallsAsync(analyticsGetAllInstallsRequest).Result;
                        results = analyticsGetAllInstallsResponse.response;
                        dataSetXml = analyticsGetAllInstallsResponse.dataSet;
                    }
                    else
                    {
                        // The extension path returns the status reply and passes the dataset XML
                        // back through the out parameter.
                        results = QlmAnalyticsWebServiceExtensions.AnalyticsGetAllInstalls(qlmLicense, qlmLicense.DefaultWebServiceUrl, encrypted_filter_str, out dataSetXml);
                    }
                }
                catch (System.Net.WebException e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }
                catch (Exception e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }

                analyticsInfo = new AnalyticsInfo();

                string message = string.Empty;
                if (ParseResults(results, analyticsInfo, ref message))
                {
                    // Dataset XML is loaded only after the status reply parses as success. If the
                    // call threw, dataSetXml is still the empty string from initialisation.
                    ds = QlmXmlUtils.LoadDataSetFromXml(dataSetXml);
                }
                else
                {
                    errorMessage = message;
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            // Still null unless parsing succeeded and LoadDataSetFromXml produced a DataSet.
            return ds;

        }

        /// <summary>
        /// Same flow as GetInstalls but returns per-day install figures. The key for encrypting the
        /// filter is derived from the pair "COUNT" and "InstallDate", and dateField is sent
        /// unencrypted beside the filter.
        /// </summary>
        public System.Data.DataSet GetInstallsByDay(string filter, string dateField, out string errorMessage)
        {
            System.Data.DataSet ds = null;
            errorMessage = string.Empty;
            string results = string.Empty;
            string dataSetXml = string.Empty;

            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            try
            {
                IAnalyticsInfo analyticsInfo;

                try
                {
                    // The two strings differ from GetInstalls, so the derived key, and with it the
                    // encrypted filter, differs for this request.
                    string encrypted_enum_str = QlmAnalyticsWebServiceExtensions.EncryptEnumerations(qlmLicense, qlmLicense.DefaultWebServiceUrl, "COUNT", "InstallDate", qlmLicense.CommunicationEncryptionKey);

                    string encrypted_filter_str = qlmLicense.WebServiceUtils.EncryptData(filter, encrypted_enum_str, encryptionEncoding);

                    if (!qlmLicense.UseNetCoreServer(String.Empty))
                    {
                        QlmLicenseLib.QlmWebService.QlmService ws = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID);
                        QlmAspService.AnalyticsGetInstallsByDayRequest analyticsGetInstallsByDayRequest = new QlmAspService.AnalyticsGetInstallsByDayRequest(QlmWebServiceUtils.soapExtension, encrypted_filter_str, dateField);
                        QlmAspService.AnalyticsGetInstallsByDayResponse analyticsGetInstallsByDayResponse = ws.AnalyticsGetInstallsByDayAsync(analyticsGetInstallsByDayRequest).Result;
                        // Both response fields are copied before parsing, in the same way as
                        // GetInstalls.
                        dataSetXml = analyticsGetInstallsByDayResponse.dataSet;
                        results = analyticsGetInstallsByDayResponse.response;
                    }
                    else
                    {
                        results = QlmAnalyticsWebServiceExtensions.AnalyticsGetInstallsByDay(qlmLicense, qlmLicense.DefaultWebServiceUrl, encrypted_filter_str, dateField, out dataSetXml);
                    }
                }
                catch (System.Net.WebException e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }
                catch (Exception e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }

                analyticsInfo = new AnalyticsInfo();

                string message = string.Empty;
                if (ParseResults(results, analyticsInfo, ref message))
                {
                    ds = QlmXmlUtils.LoadDataSetFromXml(dataSetXml);
                }
                else
                {
                    errorMessage = message;
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return ds;

        }

        /// <summary>
        /// Same flow as GetInstallsByDay with a different enumeration pair: the InstallDate field
        /// name and "InstallDate". This produces another derived key for the filter, and dateField
        /// again travels unencrypted.
        /// </summary>
        public System.Data.DataSet GetUsersPerDay(string filter, string dateField, out string errorMessage)
        {
            System.Data.DataSet ds = null;
            errorMessage = string.Empty;
            string results = string.Empty;
            string dataSetXml = string.Empty;

            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            try
            {
                IAnalyticsInfo analyticsInfo;

                try
                {
                    // InstallFields.InstallDate.ToString() yields the enum member's name, so both
                    // arguments here are the same field name unless that enum member has been
                    // renamed.
                    string encrypted_enum_str = QlmAnalyticsWebServiceExtensions.EncryptEnumerations(qlmLicense, qlmLicense.DefaultWebServiceUrl, QlmLicense.InstallFields.InstallDate.ToString(), "InstallDate", qlmLicense.CommunicationEncryptionKey);

                    string encrypted_filter_str = qlmLicense.WebServiceUtils.EncryptData(filter, encrypted_enum_str, encryptionEncoding);

                    if (!qlmLicense.UseNetCoreServer(String.Empty))
                    {
                        QlmLicenseLib.QlmWebService.QlmService ws = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID);
                        QlmAspService.AnalyticsGetUsersPerDayRequest analyticsGetUsersPerDayRequest = new QlmAspService.AnalyticsGetUsersPerDayRequest(QlmWebServiceUtils.soapExtension, encrypted_filter_str, dateField);
                        QlmAspService.AnalyticsGetUsersPerDayResponse analyticsGetUsersPerDayResponse = ws.AnalyticsGetUsersPerDayAsync(analyticsGetUsersPerDayRequest).Result;
                        dataSetXml = analyticsGetUsersPerDayResponse.dataSet;
                        results = analyticsGetUsersPerDayResponse.response;
                    }
                    else
                    {
                        results = QlmAnalyticsWebServiceExtensions.AnalyticsGetUsersPerDay(qlmLicense, qlmLicense.DefaultWebServiceUrl, encrypted_filter_str, dateField, out dataSetXml);
                    }
                }
                catch (System.Net.WebException e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }
                catch (Exception e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }

                analyticsInfo = new AnalyticsInfo();

                string message = string.Empty;
                if (ParseResults(results, analyticsInfo, ref message))
                {
                    ds = QlmXmlUtils.LoadDataSetFromXml(dataSetXml);
                }
                else
                {
                    errorMessage = message;
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }

            return ds;

        }
        /// <summary>
        /// Deletes one install record. It mirrors RemoveInstall, including the early false on an
        /// empty ID after the refresh, but encrypts the ID with the admin key instead of the
        /// communication key.
        /// </summary>
        public bool DeleteInstall(string installID, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string results = string.Empty;

            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            try
            {
                if (string.IsNullOrEmpty(installID))
                {
                    return false;
                }

                IAnalyticsInfo analyticsInfo;

                try
                {
                    // AdminEncryptionKey is used here, as in DeleteInstalls and AnalyticsGetInfo,
                    // while the other calls use the communication key.
                    string enc_key = qlmLicense.WebServiceUtils.EncryptData(installID, qlmLicense.WebServiceUtils.AdminEncryptionKey, encryptionEncoding);

                    if (!qlmLicense.UseNetCoreServer(String.Empty))
                    {
                        results = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID).AnalyticsDeleteInstallAsync(QlmWebServiceUtils.soapExtension, enc_key).Result.response;
                    }
                    else
                    {
                        results = QlmAnalyticsWebServiceExtensions.AnalyticsDeleteInstall(qlmLicense, qlmLicense.DefaultWebServiceUrl, enc_key);
                    }
                }
                catch (System.Net.WebException e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }
                catch (Exception e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }

                analyticsInfo = new AnalyticsInfo();

                string message = string.Empty;
                if (ParseResults(results, analyticsInfo, ref message))
                {
                    result = true;
                }
                if (!result)
                {
                    errorMessage = message;
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Sends a single date, formatted and encrypted with the admin key, as the only argument of
        /// a bulk delete. Success and errorMessage follow the same pattern as DeleteInstall.
        /// </summary>
        public bool DeleteInstalls(DateTime installedDate, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string results = string.Empty;

            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            try
            {
                IAnalyticsInfo analyticsInfo;

                try
                {
                    // Example: a DateTime at 14:07:59 is formatted as its date followed by
                    // "14:07", dropping the seconds. The invariant culture keeps the digits and
                    // separators fixed whatever the thread culture is, and the same pattern is
                    // used to parse dates in ParseResults.
                    string enc_key = qlmLicense.WebServiceUtils.EncryptData(installedDate.ToString(DateTimeFormat, CultureInfo.InvariantCulture), qlmLicense.WebServiceUtils.AdminEncryptionKey, encryptionEncoding);
                    if (!qlmLicense.UseNetCoreServer(String.Empty))
                    {
                        results = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID).AnalyticsDeleteInstallsAsync(QlmWebServiceUtils.soapExtension, enc_key).Result.response;
                    }
                    else
                    {
                        results = QlmAnalyticsWebServiceExtensions.AnalyticsDeleteInstalls(qlmLicense, qlmLicense.DefaultWebServiceUrl, enc_key);
                    }
                }
                catch (System.Net.WebException e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }
                catch (Exception e)
                {
                    results = ConstructErrorResponse(Resources.Web_Service_Error, e);
                }

                analyticsInfo = new AnalyticsInfo();

                string message = string.Empty;
                if (ParseResults(results, analyticsInfo, ref message))
                {
                    result = true;
                }
                if (!result)
                {
                    errorMessage = message;
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Converts QlmAnalyticsInfo object into a type exposable to COM.
        /// </summary>
        /// <param name="asp_ai">QlmAspService.AnalyticsInfo object</param>
        private AnalyticsInfo ConvertQlmAnalyticsInfo(QlmAspService.AnalyticsInfo asp_ai)
        {
            // Copies each field one to one and converts the nested license info with
            // QlmLicense.ConvertLicenseInfo. In this class only AnalyticsGetInfo calls it.
            return new AnalyticsInfo()
            {
                ActivationKey = asp_ai.ActivationKey,
                ComputerID = asp_ai.ComputerID,
                ComputerKey = asp_ai.ComputerKey,
                ComputerName = asp_ai.ComputerName,
                CustomData1 = asp_ai.CustomData1,
                CustomData2 = asp_ai.CustomData2,
                CustomData3 = asp_ai.CustomData3,
                DaysInstalled = asp_ai.DaysInstalled,
                DaysUsed = asp_ai.DaysUsed,
                ExpiryDate = asp_ai.ExpiryDate,
                InstallDate = asp_ai.InstallDate,
                InstallID = asp_ai.InstallID,
                LastAccessedDate = asp_ai.LastAccessedDate,
                UninstallDate = asp_ai.UninstallDate,
                ErrorMessage = asp_ai.ErrorMessage,
                InfoMessage = asp_ai.InfoMessage,
                WarningMessage = asp_ai.WarningMessage,
                SwVersion = asp_ai.SwVersion,
                OsVersion = asp_ai.OsVersion,
                MajorVersion = asp_ai.MajorVersion,
                MinorVersion = asp_ai.MinorVersion,
                LicenseInfo = QlmLicense.ConvertLicenseInfo(asp_ai.LicenseInfo)
            };
        }

        /// <summary>
        /// Fetches the install details for an activation key and computer ID. The server returns a
        /// typed object rather than an XML string, so ParseResults is not used. Errors come from an
        /// exception's message or from the object's ErrorMessage, and ai is never null on return:
        /// it is an empty AnalyticsInfo whenever no object came back.
        /// </summary>
        public bool AnalyticsGetInfo(string activationKey, string computerID, out AnalyticsInfo ai, out string errorMessage)
        {
            bool result = false;
            ai = new AnalyticsInfo();
            string results = string.Empty;
            errorMessage = string.Empty;
            qlmLicense.RefreshOnlineLicense(qlmLicense.DefaultWebServiceUrl);

            try
            {
                QlmAspService.AnalyticsInfo qlamAnalyticsInfo = null;
                try
                {
                    // Only the activation key is encrypted, with the admin key; computerID is
                    // passed as given.
                    string enc_key = qlmLicense.WebServiceUtils.EncryptData(activationKey, qlmLicense.WebServiceUtils.AdminEncryptionKey, encryptionEncoding);
                    if (!qlmLicense.UseNetCoreServer(String.Empty))
                    {
                        qlamAnalyticsInfo = qlmLicense.CreateWebService(qlmLicense.DefaultWebServiceUrl, qlmLicense.GUID).GetAnalyticsInfoAsync(QlmWebServiceUtils.soapExtension, enc_key, computerID).Result.AnalyticsInfo;
                    }
                    else
                    {
                        qlamAnalyticsInfo = QlmAnalyticsWebServiceExtensions.GetAnalyticsInfo(qlmLicense, qlmLicense.DefaultWebServiceUrl, enc_key, computerID);
                    }
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = e.Message;
                }
                catch (Exception e)
                {
                    errorMessage = e.Message;
                }

                // Stays null when the call threw, leaving ai as the empty object created at the
                // start and result false.
                if (qlamAnalyticsInfo != null)
                {
                    ai = ConvertQlmAnalyticsInfo(qlamAnalyticsInfo);
                    // A server-reported error still fills ai with the converted data but makes the
                    // method return false with that text in errorMessage.
                    if (!string.IsNullOrEmpty(ai.ErrorMessage))
                    {
                        errorMessage = ai.ErrorMessage;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Interprets an XML reply string, copying recognised child nodes of the root element into
        /// analyticsInfo and building a message. Success starts true and becomes false only for
        /// empty input, an error child of the root, or an exception while loading the XML.
        /// Well-formed XML with no matching root element therefore returns true with nothing filled
        /// in.
        /// </summary>
        public bool ParseResults(string results, IAnalyticsInfo analyticsInfo, ref string message)
        {
            bool success = true;

            // Reset first so callers never see a stale message, even on the early return for empty
            // input.
            message = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(results))
                {
                    success = false;
                    return success;
                }

                XmlDocument doc = new XmlDocument();

                // A null resolver stops the document from fetching external DTDs or entities
                // referenced by the reply.
                doc.XmlResolver = null;

                doc.LoadXml(results);

                // A bare name in SelectSingleNode matches only the document element with that
                // name; each lookup below likewise matches only direct children of the root.
                XmlNode root = doc.SelectSingleNode("QuickLicenseManager");

                if (root != null)
                {
                    XmlNode result = root.SelectSingleNode("result");
                    if (result != null)
                    {
                        // Result text becomes the install ID only when it is 50 characters or
                        // fewer. Example: a 36-character GUID string qualifies, while a long
                        // status sentence is kept only as the message.
                        if (analyticsInfo != null && result.InnerText.Length <= 50)
                        {
                            analyticsInfo.InstallID = result.InnerText;
                        }
                        message = result.InnerText;
                    }

                    // A message node overwrites the message taken from the result node, because it
                    // is read afterwards.
                    XmlNode msg = root.SelectSingleNode("message");
                    if (msg != null)
                    {
                        if (analyticsInfo != null)
                        {
                            analyticsInfo.InfoMessage = msg.InnerText;
                        }
                        message = msg.InnerText;
                    }

                    // Read after the result node, so an explicit installid node wins over a short
                    // result text.
                    XmlNode id = root.SelectSingleNode("installid");
                    if (id != null)
                    {
                        if (analyticsInfo != null)
                        {
                            analyticsInfo.InstallID = id.InnerText;
                        }
                    }

                    XmlNode warning = root.SelectSingleNode("warning");
                    if (warning != null)
                    {
                        if (analyticsInfo != null)
                        {
                            analyticsInfo.WarningMessage = warning.InnerText;
                        }
                    }

                    XmlNode error = root.SelectSingleNode("error");
                    if (error != null)
                    {
                        // The error text is appended after a space. Example: result "OK" and error
                        // "X" give "OK X"; with neither result nor message present the message
                        // becomes " X".
                        message += " ";
                        message += error.InnerText;

                        success = false;
                        if (analyticsInfo != null)
                        {
                            analyticsInfo.ErrorMessage = error.InnerText;
                        }
                    }

                    XmlNode pc = root.SelectSingleNode("pckey");
                    if (pc != null)
                    {
                        if (analyticsInfo != null)
                        {
                            analyticsInfo.ComputerKey = pc.InnerText;
                        }
                    }
                    // Parsed only in the exact DateTimeFormat pattern. If analyticsInfo is null or
                    // the text does not match, the exception is swallowed and ExpiryDate stays
                    // unchanged.
                    XmlNode expiryDate = root.SelectSingleNode("expiryDate");
                    if (expiryDate != null)
                    {
                        try
                        {
                            string expDate = expiryDate.InnerText;
                            
                            analyticsInfo.ExpiryDate = DateTime.ParseExact(expDate, DateTimeFormat, CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure loading or querying the XML replaces the message with this text and
                // marks the reply as failed.
                message = string.Format("Error parsing results: {0}.", e.Message, results);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Case-insensitive test for a URL ending in ".asmx"; a null URL throws on the ToLower
        /// call.
        /// </summary>
        protected bool IsAspNet(string webServiceUrl)
        {
            return webServiceUrl.ToLower().EndsWith(".asmx");
        }
        #endregion

        #region IQlmAnalytics Members

        /// <summary>
        /// Stores the install ID locally through the license's cookie mechanism under a name taken
        /// from the string table. The requirements and directory flags it returns are discarded.
        /// The return value is StoreCookie's own result, or false if it throws.
        /// </summary>
        public bool WriteInstallID(string installID, out string errorMsg)
        {
            errorMsg = string.Empty;
            bool result = false;
            bool requirements_met = false;
            bool directory_created = false;
            try
            {
                result = qlmLicense.StoreCookie(installID, StringTable.GetString2(628406), 0, out requirements_met, out directory_created, out errorMsg);
            }
            catch (Exception e)
            {
                // Appends to whatever errorMsg already holds, so text that StoreCookie set before
                // throwing is kept ahead of the exception text.
                errorMsg = errorMsg + string.Format(StringTable.GetString2(628394), e.Message);
            }
            return result;
        }

        /// <summary>
        /// Reads the locally stored install ID using two string-table values as lookup names. It
        /// returns the empty string when nothing is read, and on an exception it puts the formatted
        /// exception text in errorMsg.
        /// </summary>
        public string ReadInstallID(out string errorMsg)
        {
            errorMsg = string.Empty;
            string value = string.Empty;
            try
            {
                qlmLicense.ReadCookie(StringTable.GetString2(628337), StringTable.GetString2(628321), 0, out value);
            }
            catch (Exception e)
            {
                errorMsg = errorMsg + string.Format(StringTable.GetString2(627889), e.Message);
            }
            return value;
        }

        /// <summary>
        /// Non-NT platforms get an empty string without touching hardware code; only Windows
        /// NT–family systems query QlmHardware.
        /// </summary>
        public string GetOperatingSystem()
        {
            if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                return string.Empty;
            }
            return new QlmHardware().GetOperatingSystem();
        }

        #endregion

        /// <summary>
        /// Builds a synthetic reply in the same root-element form the server uses, with an error
        /// element nested inside a result element of type "internal". The resource text and the
        /// exception message are joined directly with no separator added. Because the error element
        /// is not a direct child of the root, ParseResults reads the whole text through its
        /// result-node lookup rather than its error-node lookup.
        /// </summary>
        protected string ConstructErrorResponse(string message, Exception ex)
        {
            StringBuilder sb = new StringBuilder(128);
            sb.Append("<QuickLicenseManager>");
            sb.Append("<result type=\"internal\"><error>");
            sb.Append(message);
            sb.Append(ex.Message);
            sb.Append("</error></result>");
            return sb.ToString();
        }
    }
}
