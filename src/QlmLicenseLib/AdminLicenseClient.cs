/*
 * Gives an administration tool blocking calls to a license server: schema and data-set queries,
 * record filters and deletes, email template transfer, portal key and CAL activation, extension
 * license checks and license settings templates. Most request methods share one shape.
 * DisplayNagDialog runs first, then ValidateWithWebService, and then UseNetCoreServer picks either
 * an inherited extension method called with GetWebServiceUrl or a SOAP QlmService client from
 * CreateServiceClient. The raw response string then goes through ParseResults, which gives the
 * boolean result and error message. Sensitive arguments are encrypted through wsUtils with either
 * the communication key or the admin key before they are sent. Failures are caught rather than
 * thrown: they become an error message and are logged under the QlmAdminLicense source with a
 * fixed event number.
 */
using QlmControls;
using QlmLicenseLib.QlmWebService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace QlmLicenseLib
{
    class AdminLicenseClient : QlmLicense
    {
        /// <summary>
        /// Event source name passed to every LogEvent call in this class. All failures land under
        /// this one source whatever method raised them, so only the event number tells the methods
        /// apart.
        /// </summary>
        private const string QlmAdminLicenseEventSource = "QlmAdminLicense";

        /// <summary>
        /// The query names of the license and customer tables.
        /// </summary>
        private const string Licenses = "qryLicenseInfo";
        /// <summary>
        /// QueryTableDataSet compares both names in its length switch. qryLicenseInfo has 14
        /// characters and qryCustomerInfo has 15, which is how they reach cases 14 and 15.
        /// </summary>
        private const string Customers = "qryCustomerInfo";

        #region Constructors
        /// <summary>
        ///  Default constructor 
        /// </summary>
        public AdminLicenseClient()
        {
            // Intentionally left blank
        }

        /// <summary>
        /// Copies the key material and storage path from an existing license object so this admin
        /// client can talk to the same server with the same encryption settings.
        /// </summary>
        public AdminLicenseClient(QlmLicense qlmLicense)
        {
            // Only these three keys are taken from qlmLicense. Any other state it holds, such as
            // the GUID passed to CreateServiceClient, is not copied by this constructor.
            this.AdminEncryptionKey = qlmLicense.AdminEncryptionKey;
            this.CommunicationEncryptionKey = qlmLicense.CommunicationEncryptionKey;
            this.EncryptionKey = qlmLicense.EncryptionKey;
        }
        #endregion

        /// <summary>
        /// Gets the Activation Server Table schema for the license info table.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="dataSet">data set</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool GetLicenseInfoSchema(string webServiceUrl, out string dataSet, out string errorMessage)
        {            
            // Passes the literal table name rather than the Licenses constant. Both spell
            // qryLicenseInfo, so the call reaches case 14 of QueryTableDataSet's switch on the
            // SOAP path.
            return QueryTableDataSet(webServiceUrl, "qryLicenseInfo", out dataSet, out errorMessage);
        }        
        
        /// <summary>
        /// Fetches the schema data set of a named server query as a string in dataSet and reports
        /// success through ParseResults. On the .NET Core path the name goes straight to the
        /// extension GetLicenseInfoSchema. On the SOAP path the name is matched first by length and
        /// then by exact name to one of the typed schema requests. A null table, or a name that
        /// matches no case, sends no request, so ParseResults sees an empty response. Both out
        /// values start empty, so they hold a value on every exit, including the exception paths.
        /// </summary>
        public bool QueryTableDataSet(string webServiceUrl, string table, out string dataSet, out string errorMessage)
        {            
            dataSet = string.Empty;
            errorMessage = string.Empty;
            // result stays false unless ParseResults runs and approves the response. Neither catch
            // block changes it, so any exception means a false return.
            bool result = false;
            string response = string.Empty;
            try
            {
                // The nag dialog and the web service validation run inside the outer try. An
                // exception from either becomes errorMessage and is logged as event 10 instead of
                // reaching the caller.
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The .NET Core branch needs no table dispatch. The extension method takes the
                    // query name itself and fills dataSet directly through its out parameter.
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.GetLicenseInfoSchema(this.GetWebServiceUrl(webServiceUrl), table, out dataSet);
                    else
                    {
                        // The SOAP client is built before the table is checked. It is therefore
                        // created even when no case below ends up sending a request.
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // A null table skips the switch because reading table.Length would throw.
                        // In that case nothing is sent and the method goes on to parse the still
                        // empty response.
                        if (table != null)
                        {
                            // Switching on the length narrows the name to at most two candidates
                            // before any string comparison. Each case still compares the full
                            // name, so another name of the same length sends nothing and leaves
                            // response empty.
                            switch (table.Length)
                            {
                                // Length 21 is shared by qryActivationAttempts and
                                // qryLicenseHistoryInfo. Both are three characters of qry plus
                                // eighteen, so the character right after the prefix decides
                                // between them: A for the first, L for the second.
                                case 21:
                                    // Substring(3, 1) cannot run past the end because the case
                                    // guarantees 21 characters. For qryActivationAttempts it
                                    // yields "A", and for qryLicenseHistoryInfo it yields "L".
                                    if (table.Substring(3, 1) == "A")
                                    {
                                        // Even after the A test the full name must match. Another
                                        // 21-character name whose fourth character is A falls
                                        // through with response still empty.
                                        if (table == ActivationAttemptsDB.QueryActivations)
                                        {
                                            // Add SOAP extension
                                            QlmAspService.GetActivationAttemptsSchemaRequest request2 = new QlmAspService.GetActivationAttemptsSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                                            // Result blocks until the SOAP call ends. A failure
                                            // that faults the task reaches this caller as an
                                            // AggregateException, which is not a WebException, so
                                            // the outer catch handles it.
                                            QlmAspService.GetActivationAttemptsSchemaResponse response_2 = service.GetActivationAttemptsSchemaAsync(request2).Result;

                                            {
                                                // The server's dataSet replaces the empty string
                                                // that was sent in the request and becomes the
                                                // caller's out value. result is the text that
                                                // ParseResults judges below.
                                                dataSet = response_2.dataSet;
                                                response = response_2.result;
                                            }
                                        }
                                    }
                                    else if (table.Substring(3, 1) == "L")
                                        if (table == LicenseHistoryDB.QueryLicenseHistory)
                                        {
                                            // Add SOAP extension 
                                            QlmAspService.GetLicenseHistoryInfoSchemaRequest request5 = new QlmAspService.GetLicenseHistoryInfoSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                                            // dataSet is still empty when the request is sent. The
                                            // history schema comes back in the response object,
                                            // not through the request.
                                            QlmAspService.GetLicenseHistoryInfoSchemaResponse response_5 = service.GetLicenseHistoryInfoSchemaAsync(request5).Result;

                                            dataSet = response_5.dataSet;
                                            response = response_5.result;
                                        }
                                    break;
                                case 14:
                                    // qryLicenseInfo, through the Licenses constant, is the only
                                    // 14-character name this case handles. Any other name of that
                                    // length sends nothing.
                                    if (table == Licenses)
                                    {
                                        // Add SOAP extension 
                                        QlmAspService.GetLicenseInfoSchemaRequest request = new QlmAspService.GetLicenseInfoSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                                        QlmAspService.GetLicenseInfoSchemaResponse response_ = service.GetLicenseInfoSchemaAsync(request).Result;
                                        {
                                            response = response_.result;
                                            dataSet = response_.dataSet;
                                        }
                                    }
                                    break;
                                // Length 9 is the IP access query name qryIpInfo, which is three
                                // characters of qry plus six.
                                case 9:
                                    if (table == IpAccessRestrictionsDB.QueryIpAccessRestriction)
                                    {
                                        // Add SOAP extension 
                                        QlmAspService.GetLicenseInfoSchemaRequest request = new QlmAspService.GetLicenseInfoSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                                        QlmAspService.GetLicenseInfoSchemaResponse response_ = service.GetLicenseInfoSchemaAsync(request).Result;
                                        {
                                            response = response_.result;
                                            dataSet = response_.dataSet;
                                        }
                                    }
                                    break;
                                // Length 15 matches qryCustomerInfo through the Customers
                                // constant. GetCustomersDataSet sends this same customers schema
                                // request directly, without going through the switch.
                                case 15:
                                    if (table == Customers)
                                    {
                                        // Add SOAP extension
                                        QlmAspService.GetCustomersSchemaRequest request1 = new QlmAspService.GetCustomersSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                                        QlmAspService.GetCustomersSchemaResponse response_1 = service.GetCustomersSchemaAsync(request1).Result;

                                        {
                                            response = response_1.result;
                                            dataSet = response_1.dataSet;
                                        }
                                    }
                                    break;
                                // qryAnalyticsInstalls is 20 characters, three for qry plus
                                // seventeen, and it is the only name handled at that length.
                                case 20:
                                    if (table == AnalyticsInstallsDB.QueryAnalyticsInstalls)
                                    {
                                        // Add SOAP extension
                                        QlmAspService.GetAnalyticsInstallsSchemaRequest request3 = new QlmAspService.GetAnalyticsInstallsSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                                        QlmAspService.GetAnalyticsInstallsSchemaResponse response_3 = service.GetAnalyticsInstallsSchemaAsync(request3).Result;

                                        {
                                            dataSet = response_3.dataSet;
                                            response = response_3.result;
                                        }
                                    }
                                    break;
                                // AuditTrail has no qry prefix, and its ten characters put it
                                // alone in this case.
                                case 10:
                                    if (table == AuditTrailsDB.QueryAuditTrail)
                                    {
                                        // Add SOAP extension
                                        QlmAspService.GetAuditTrailSchemaRequest request4 = new QlmAspService.GetAuditTrailSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                                        QlmAspService.GetAuditTrailSchemaResponse response_4 = service.GetAuditTrailSchemaAsync(request4).Result;

                                        {
                                            dataSet = response_4.dataSet;
                                            response = response_4.result;
                                        }
                                    }
                                    break;
                                // qryIllegalComputers has 19 characters. GetIllegalComputers sends
                                // the same schema request with an empty data set but keeps only
                                // the result text.
                                case 19:
                                    if (table == IllegalComputersDB.QueryIllegalComputers)
                                    {
                                        // Add SOAP extension
                                        QlmAspService.GetIllegalComputersSchemaRequest request6 = new QlmAspService.GetIllegalComputersSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                                        QlmAspService.GetIllegalComputersSchemaResponse response_6 = service.GetIllegalComputersSchemaAsync(request6).Result;

                                        dataSet = response_6.dataSet;
                                        response = response_6.result;
                                    }
                                    break;
                                // qryActivationLog is 16 characters, three for qry plus thirteen.
                                case 16:
                                    if (table == ActivationLogDB.QueryActivationLog)
                                    {
                                        // Add SOAP extension 
                                        QlmAspService.GetActivationLogSchemaRequest request7 = new QlmAspService.GetActivationLogSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                                        QlmAspService.GetActivationLogSchemaResponse response_7 = service.GetActivationLogSchemaAsync(request7).Result;

                                        dataSet = response_7.dataSet;
                                        response = response_7.result;
                                    }
                                    break;
                            }
                        }
                    }
                    // Whatever branch ran, the response is parsed into a fresh LicenseInfo that is
                    // not returned. Only the boolean and errorMessage matter to the caller.
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string additionalResponse = string.Empty;
                    // ParseResults decides success from the response text and writes any server
                    // error into errorMessage through ref. dataSet is returned as received,
                    // whatever ParseResults decides.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    // A WebException gets a fuller message built by ConstructErrorResponse from
                    // the Resources.dabi text, the exception and the URL, and is logged as event
                    // 5. Other exceptions keep their bare message and are logged as event 10.
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 5, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 10, QlmAdminLicenseEventSource, errorMessage);
            }
            // result is still false on both exception paths, and dataSet is then empty or whatever
            // the server had returned before the failure.
            return result;
        }

        /// <summary>
        /// Gets the Activation Server Table schema for the Portal CALs.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="dataSet">data set</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool GetDataSetByName(string webServiceUrl, out string dataSet, out string errorMessage)
        {
            // qryPortalCALs is 13 characters long. On the .NET Core path it goes to the server as
            // it is. On the SOAP path no case of QueryTableDataSet's switch has that length, so no
            // schema request is sent there.
            return QueryTableDataSet(webServiceUrl, PortalCALsEx.QueryPortalCALs, out dataSet, out errorMessage);
        }

        /// <summary>
        /// Gets the Activation Server Table schema for the customers.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="dataSet">data set</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool GetCustomersDataSet(string webServiceUrl, out string dataSet, out string errorMessage)
        {
            ILicenseInfo licenseInfo;
            dataSet = string.Empty;
            errorMessage = string.Empty;
            // result becomes true only when ParseResults approves a response. Both catch blocks
            // return it as false.
            bool result = false;
            try
            {
                string response = string.Empty;
                // The nag dialog and the validation run inside the outer try, so their failures
                // are reported as event 20 rather than thrown.
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // Unlike most methods here, there is no UseNetCoreServer branch. A SOAP client
                    // is always built and the GetCustomersSchema request is always sent.
                    QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                    // Add SOAP extension 
                    QlmAspService.GetCustomersSchemaRequest request = new QlmAspService.GetCustomersSchemaRequest(QlmWebServiceUtils.soapExtension, dataSet);
                    // Result blocks on the SOAP task. A fault in it surfaces as an
                    // AggregateException and is therefore handled by the outer catch, with event
                    // 20.
                    QlmAspService.GetCustomersSchemaResponse response_ = service.GetCustomersSchemaAsync(request).Result;
                    {
                        // dataSet is replaced by the server's schema string. It is handed back
                        // even if ParseResults later reports failure.
                        dataSet = response_.dataSet;
                        response = response_.result;
                    }

                    licenseInfo = new LicenseInfo();
                    // licenseInfo is only a target for ParseResults. The caller sees just the
                    // boolean and the message written into errorMessage.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    // Network failures use ConstructErrorResponse and event 15. Any other
                    // exception keeps its own message under event 20.
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 15, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 20, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Gets the LicenseAdmin.DataSetRequest schema for the specified query.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="dataSet">data set</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool QueryDataSetBySql(string webServiceUrl, string sql, out string dataSet, out string errorMessage)
        {
            bool result = false;
            dataSet = string.Empty;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {

                    // The SQL text travels encrypted with the communication key, using the
                    // encoding held in encryptionEncoding. The server has to decrypt it with the
                    // matching key before it can run it.
                    string encryptedQueryString = wsUtils.EncryptData(sql, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                    // On the .NET Core path the encrypted text goes to GetDataSetSchema, which
                    // fills dataSet through out. The SOAP path sends the same text and takes
                    // dataSet from the response.
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.GetDataSetSchema(this.GetWebServiceUrl(webServiceUrl), encryptedQueryString, out dataSet);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                        // Add SOAP extension 
                        QlmAspService.GetDataSetSchemaRequest request_ = new QlmAspService.GetDataSetSchemaRequest(QlmWebServiceUtils.soapExtension, encryptedQueryString, dataSet);
                        // Result blocks for the reply. A faulted task reaches the outer catch as
                        // an AggregateException and is logged as event 182.
                        QlmAspService.GetDataSetSchemaResponse response_ = service.GetDataSetSchemaAsync(request_).Result;

                        {
                            dataSet = response_.dataSet;
                            response = response_.result;
                        }
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // The returned value follows ParseResults alone. dataSet is returned as the
                    // server sent it even when errorMessage reports a problem.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    // Event 181 marks a WebException and event 182 any other exception for this
                    // query.
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 181, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 182, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Looks up license records by IP address. It builds a SQL where clause and fetches
        /// qryLicenseInfo rows through GetDataSetEx2. liList is filled only when ParseResults
        /// accepts the response. Otherwise liList stays null.
        /// </summary>
        public bool FindLicensesByIpAddress(string webServiceUrl, string ipAddress, out List<ILicenseInfo> liList, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            liList = null;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    string dataSet = string.Empty;
                    string whereClause = " IP_Address='" + (ipAddress ?? string.Empty).Replace("'", "''") + "' ";
                    // GetDataSetEx2 is called with no sorting, which is SortNone cast to int (0),
                    // and two empty strings. It fills dataSet by ref and hands back the raw server
                    // reply through response, which is judged below.
                    GetDataSetEx2(webServiceUrl, "qryLicenseInfo", whereClause, 
                        (int)ESortDirection.SortNone, string.Empty, string.Empty, ref dataSet, out response);

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string additionalResponse = string.Empty;
                    if (ParseResults(response, ref licenseInfo, ref errorMessage))
                    {
                        // LoadLicenseInfoListFromDataset turns the data set string into the list.
                        // Its out errorMessage replaces whatever ParseResults wrote, so the caller
                        // sees the loader's message.
                        liList = LicenseInfo.LoadLicenseInfoListFromDataset(dataSet, out errorMessage);
                    }

                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // A WebException here is logged as event 175, and any other exception as event
                    // 180.
                    LogEvent((int)EventLogEntryType.Error, 175, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                // Like the other methods here, this one stores the exception message
                // (e.Message).
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 180, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }


        /// <summary>
        /// Uploads the email templates.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="emailTemplates">email templates</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns></returns>
        public bool SetEmailTemplates(string webServiceUrl, byte[] emailTemplates, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The fixed name EmailTemplates.config is the only encrypted argument. The
                    // template bytes go to the server as given.
                    string encryptedString = wsUtils.EncryptData("EmailTemplates.config", wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                    // Both paths send the same encrypted name and byte array. Only the reply's
                    // result text is read.
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.UploadEmailTemplates(this.GetWebServiceUrl(webServiceUrl), encryptedString, emailTemplates);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                        // Add SOAP extension 
                        response = service.UploadEmailTemplatesAsync(QlmWebServiceUtils.soapExtension, encryptedString, emailTemplates).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // Success follows ParseResults alone. Nothing else from the server is kept by
                    // this method.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 25 and 30 are also used by RemoveUserAccount, so the event number
                    // alone does not tell the two methods apart.
                    LogEvent((int)EventLogEntryType.Error, 25, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 30, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// DownloadEmailTemplates
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="emailTemplates">email templates</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns></returns>
        public bool DownloadEmailTemplates(string webServiceUrl, ref byte[] emailTemplates, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // Uses the same encrypted file name as SetEmailTemplates. Here the byte array
                    // travels the other way, from the server into emailTemplates.
                    string encryptedString = wsUtils.EncryptData("EmailTemplates.config", wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    // The .NET Core path fills emailTemplates through ref. The SOAP path sends the
                    // caller's current array in the request and replaces it with the one in the
                    // response.
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.DownloadEmailTemplates(this.GetWebServiceUrl(webServiceUrl), encryptedString, ref emailTemplates);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // Add SOAP extension 
                        QlmAspService.DownloadEmailTemplatesRequest request = new QlmAspService.DownloadEmailTemplatesRequest(QlmWebServiceUtils.soapExtension, encryptedString, emailTemplates);
                        QlmAspService.DownloadEmailTemplatesResponse response_ = service.DownloadEmailTemplatesAsync(request).Result;

                        {
                            // The caller's array is overwritten with the server's bytes before
                            // ParseResults runs. The array changes even when the call is later
                            // judged a failure.
                            emailTemplates = response_.emailTemplates;
                            response = response_.result;
                        }
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // The boolean says whether the server accepted the download. emailTemplates
                    // already holds whatever came back.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 35 and 40 are shared with DownloadEmailTemplatesNames,
                    // SendActivationEmail and the settings template methods.
                    LogEvent((int)EventLogEntryType.Error, 35, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 40, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }


        public bool DownloadEmailTemplatesNames(string webServiceUrl, ref string emailTemplatesNames, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The literal GetEmailTemplatesNames is the only encrypted argument. It is
                    // encrypted with the communication key, like the file name in the two template
                    // transfer methods.
                    string encryptedString = wsUtils.EncryptData("GetEmailTemplatesNames", wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    // The .NET Core path fills emailTemplatesNames through ref. The SOAP path
                    // sends the current string and takes the names back from the response.
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.DownloadEmailTemplatesNames(this.GetWebServiceUrl(webServiceUrl), encryptedString, ref emailTemplatesNames);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // Add SOAP extension 
                        QlmAspService.DownloadEmailTemplatesNamesRequest request = new QlmAspService.DownloadEmailTemplatesNamesRequest(QlmWebServiceUtils.soapExtension, encryptedString, emailTemplatesNames);
                        QlmAspService.DownloadEmailTemplatesNamesResponse response_ = service.DownloadEmailTemplatesNamesAsync(request).Result;

                        {
                            // The names string is replaced before ParseResults decides, so it can
                            // change even on a reported failure.
                            emailTemplatesNames = response_.emailTemplatesNames;
                            response = response_.result;
                        }
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // These are the same event numbers as DownloadEmailTemplates, 35 for network
                    // errors and 40 for the rest.
                    LogEvent((int)EventLogEntryType.Error, 35, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 40, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        public bool SendActivationEmail(string webServiceUrl, string email, string emailTemplateName, string activationKey, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // Only the address is encrypted. The template name and the activation key go
                    // to the server as given, on both paths.
                    string encryptedEmail = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.SendMail(this.GetWebServiceUrl(webServiceUrl), encryptedEmail, emailTemplateName, activationKey);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // Add SOAP extension 
                        response = service.SendMailAsync(QlmWebServiceUtils.soapExtension, encryptedEmail, emailTemplateName, activationKey).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // A false result comes from ParseResults when the server reports a problem
                    // with the mail request, with the reason left in errorMessage.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 35, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 40, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        public bool RemoveUserAccount(string webServiceUrl, string username, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // username is encrypted with the communication key and is the only argument of
                    // DeleteUserAccount on both paths.
                    string encryptedEmail = wsUtils.EncryptData(username, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.DeleteUserAccount(this.GetWebServiceUrl(webServiceUrl), encryptedEmail);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // The SOAP reply's result field holds the text that ParseResults judges
                        // below.
                        response = service.DeleteUserAccountAsync(QlmWebServiceUtils.soapExtension, encryptedEmail).Result.result;
                    }
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 25 and 30 are shared with SetEmailTemplates.
                    LogEvent((int)EventLogEntryType.Error, 25, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 30, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Repairs the licenses of the specified version.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="version">version</param>
        /// <param name="repairOption">repair option</param>
        /// <param name="response">server response</param>
        /// <returns>Error message, empty if successful</returns>
        public string RepairLicense(string webServiceUrl, string version, ERepairOptions repairOption, out string response)
        {
            // The raw server reply comes back through response even when the returned message
            // reports an error.
            response = string.Empty;
            string errorMessage = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The .NET Core path always calls UpgradeDatabaseEx with the repair option
                    // cast to int. Only the SOAP path has a fallback.
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.UpgradeDatabaseEx(this.GetWebServiceUrl(webServiceUrl), version, (int)repairOption);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                        try
                        {
                            // Result wraps a failure of the task in an AggregateException, which
                            // is why the catch below looks at InnerException rather than at the
                            // exception itself.
                            response = service.UpgradeDatabaseExAsync(QlmWebServiceUtils.soapExtension, version, (int)repairOption).Result.response;
                        }
                        catch (AggregateException e)
                        {
                            // Only an inner exception with exactly this HResult triggers the retry
                            // through UpgradeDatabaseAsync, which takes the version but no repair
                            // option. Any other AggregateException is caught here too, leaving
                            // response empty for ParseResults.
                            if (e.InnerException.HResult == -2146233088)
                            {
                                // The fallback's reply also arrives in a field named response, so
                                // both SOAP calls feed the same variable.
                                response = service.UpgradeDatabaseAsync(QlmWebServiceUtils.soapExtension, version).Result.response;
                            }
                        }

                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // ParseResults writes its message into errorMessage. On success that message
                    // is cleared, so a non-empty return always means failure. For example, an
                    // approved reply returns "".
                    if (ParseResults(response, ref licenseInfo, ref errorMessage))
                        errorMessage = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    // Unlike the other methods, a WebException here yields its bare message rather
                    // than ConstructErrorResponse's text. It is logged as event 45, and other
                    // exceptions as event 50.
                    errorMessage = e.Message;
                    LogEvent((int)EventLogEntryType.Error, 45, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 50, QlmAdminLicenseEventSource, errorMessage);
            }
            return errorMessage;
        }


        /// <summary>
        /// Gets the license records matching the specified filter.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="filter">filter</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool FilterLicenses(string webServiceUrl, string filter, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The server's GetDataSet takes the table encrypted with the admin key and the filter as it is.
                    string dataSet = string.Empty;
                    // The filled dataSet is a local and is not returned. The caller learns only
                    // whether the server accepted the filter, plus any error text.
                    if (UseNetCoreServer(webServiceUrl))
                        response = QlmLicenseWebServiceExtensions.GetDataSet(this, this.GetWebServiceUrl(webServiceUrl), wsUtils.EncryptData("LicenseInfo", wsUtils.AdminEncryptionKey, encryptionEncoding), filter, ref dataSet);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // The request carries the empty local dataSet and the admin-key encrypted
                        // table name LicenseInfo. Only result is read from the reply.
                        response = service.GetDataSetAsync(new QlmAspService.GetDataSetRequest(QlmWebServiceUtils.soapExtension, wsUtils.EncryptData("LicenseInfo", wsUtils.AdminEncryptionKey, encryptionEncoding), filter, dataSet)).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // The boolean follows ParseResults. Events 55 and 60 on the catch paths are
                    // also used by DeleteLicenseById.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 55, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 60, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Deletes the license record with the specified ID.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="ID">record ID</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool DeleteLicenseById(string webServiceUrl, int ID, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The ID is turned into its decimal string before encryption. For example, 42
                    // is sent as the encrypted form of "42".
                    string encryptedID = wsUtils.EncryptData(ID.ToString(), wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    // The field name ID goes in clear beside the encrypted value, with false as
                    // the last argument on both paths.
                    if (UseNetCoreServer(webServiceUrl))
                        response = QlmLicenseWebServiceExtensions.DeleteLicense(this, this.GetWebServiceUrl(webServiceUrl), "ID", encryptedID, false);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        response = service.DeleteLicenseAsync(QlmWebServiceUtils.soapExtension, "ID", encryptedID, false).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // Success depends only on ParseResults' reading of the server's reply to the
                    // delete.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 55 and 60 are shared with FilterLicenses.
                    LogEvent((int)EventLogEntryType.Error, 55, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 60, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Gets the customer records matching the specified filter.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="filter">filter</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool FilterCustomers(string webServiceUrl, string filter, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The server's GetDataSet takes the table encrypted with the admin key and the filter as it is.
                    string dataSet = string.Empty;
                    // Customers is the table name, encrypted with the admin key. The filter text
                    // is sent as it is, and the resulting rows stay in the local dataSet.
                    if (UseNetCoreServer(webServiceUrl))
                        response = QlmLicenseWebServiceExtensions.GetDataSet(this, this.GetWebServiceUrl(webServiceUrl), wsUtils.EncryptData("Customers", wsUtils.AdminEncryptionKey, encryptionEncoding), filter, ref dataSet);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // Same request type as FilterLicenses. Only the encrypted table name
                        // differs.
                        response = service.GetDataSetAsync(new QlmAspService.GetDataSetRequest(QlmWebServiceUtils.soapExtension, wsUtils.EncryptData("Customers", wsUtils.AdminEncryptionKey, encryptionEncoding), filter, dataSet)).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 65 and 70 are also used by FilterActivationAttempts.
                    LogEvent((int)EventLogEntryType.Error, 65, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 70, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Gets the activation attempt records matching the specified filter.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="filter">filter</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool FilterActivationAttempts(string webServiceUrl, string filter, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The server's GetDataSet takes the table encrypted with the admin key and the filter as it is.
                    string dataSet = string.Empty;
                    // ActivationAttempts is the table name, encrypted with the admin key. As in
                    // the other filters, the rows are not passed back to the caller.
                    if (UseNetCoreServer(webServiceUrl))
                        response = QlmLicenseWebServiceExtensions.GetDataSet(this, this.GetWebServiceUrl(webServiceUrl), wsUtils.EncryptData("ActivationAttempts", wsUtils.AdminEncryptionKey, encryptionEncoding), filter, ref dataSet);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // Only result is read from the reply. The data set in the response is not
                        // kept.
                        response = service.GetDataSetAsync(new QlmAspService.GetDataSetRequest(QlmWebServiceUtils.soapExtension, wsUtils.EncryptData("ActivationAttempts", wsUtils.AdminEncryptionKey, encryptionEncoding), filter, dataSet)).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string additionalResponse = string.Empty;
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // These are the same event numbers as FilterCustomers, 65 and 70.
                    LogEvent((int)EventLogEntryType.Error, 65, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 70, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Logs an event on the server.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="eventCategory">event category</param>
        /// <param name="eventDescription">event description</param>
        /// <param name="eventOwner">event owner</param>
        /// <param name="eventID">event ID</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool LogServerEvent(string webServiceUrl, string eventCategory, string eventDescription, string eventOwner, int eventID, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // Only the category is encrypted. The description, the owner and the numeric
                    // event ID pass as given, on both paths.
                    string encryptedCategory = wsUtils.EncryptData(eventCategory, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.LogToAuditTrail(this.GetWebServiceUrl(webServiceUrl), encryptedCategory, eventDescription, eventOwner, eventID);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // The SOAP reply carries its text in a field named response rather than
                        // result.
                        response = service.LogToAuditTrailAsync(QlmWebServiceUtils.soapExtension, encryptedCategory, eventDescription, eventOwner, eventID).Result.response;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // A WebException is logged as event 165 and any other exception as event 170.
                    LogEvent((int)EventLogEntryType.Error, 165, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 170, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Gets the license history information.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool GetLicenseHistoryInfo(string webServiceUrl, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // Reuses the .NET Core schema call with the license history query name. The
                    // schema lands in a local that is not returned, so the method reports only
                    // success.
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.GetLicenseInfoSchema(this.GetWebServiceUrl(webServiceUrl), LicenseHistoryDB.QueryLicenseHistory, out string schema);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // The SOAP path sends an empty data set and reads only result, matching
                        // the .NET Core branch, which also drops the schema.
                        response = service.GetLicenseHistoryInfoSchemaAsync(new QlmAspService.GetLicenseHistoryInfoSchemaRequest(QlmWebServiceUtils.soapExtension, string.Empty)).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string additionalResponse = string.Empty;
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 75 and 80 belong to this method alone in this class.
                    LogEvent((int)EventLogEntryType.Error, 75, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 80, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Gets the illegal computers.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool GetIllegalComputers(string webServiceUrl, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // Same pattern as GetLicenseHistoryInfo, with the illegal computers query. The
                    // schema is fetched but not kept.
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.GetLicenseInfoSchema(this.GetWebServiceUrl(webServiceUrl), IllegalComputersDB.QueryIllegalComputers, out string schema);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // Sends an empty data set and keeps only result from the illegal computers
                        // schema reply.
                        response = service.GetIllegalComputersSchemaAsync(new QlmAspService.GetIllegalComputersSchemaRequest(QlmWebServiceUtils.soapExtension, string.Empty)).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string additionalResponse = string.Empty;
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 85 and 90 mark failures of this method.
                    LogEvent((int)EventLogEntryType.Error, 85, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 90, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Gets the activation log.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool GetActivationLog2(string webServiceUrl, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // An empty activation key asks for the whole log; the log itself is not kept here.
                    string dataSet = string.Empty;
                    // The .NET Core path passes an empty string as the activation key and fills
                    // the local dataSet by ref. The local is dropped when the method ends.
                    if (UseNetCoreServer(webServiceUrl))
                        response = QlmLicenseWebServiceExtensions.GetActivationLog(this, this.GetWebServiceUrl(webServiceUrl), string.Empty, ref dataSet);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // The SOAP request takes two empty strings, matching the empty key and
                        // empty data set of the other path.
                        response = service.GetActivationLogAsync(new QlmAspService.GetActivationLogRequest(QlmWebServiceUtils.soapExtension, string.Empty, string.Empty)).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string additionalResponse = string.Empty;
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 95 and 100 mark network and other failures of this call.
                    LogEvent((int)EventLogEntryType.Error, 95, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 100, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Checks the customer encryption keys against the server's (each key is sent encrypted
        /// with itself, as the server's ValidateEncryption takes them).
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="cek">communication encryption key</param>
        /// <param name="aek">admin encryption key</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool SetCustomerKeys(string webServiceUrl, string cek, string aek, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // wsUtils' own keys are not used here, so the outcome does not depend on the
                    // keys set on this client. Only cek and aek are involved.
                    string encryptedCek = wsUtils.EncryptData(cek, cek, encryptionEncoding);
                    string encryptedAek = wsUtils.EncryptData(aek, aek, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.ValidateEncryption(this.GetWebServiceUrl(webServiceUrl), encryptedCek, encryptedAek);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // The SOAP reply names its field results, not result.
                        response = service.ValidateEncryptionAsync(QlmWebServiceUtils.soapExtension, encryptedCek, encryptedAek).Result.results;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // True means ParseResults accepted the server's reply to the two encrypted
                    // keys. Otherwise errorMessage holds the server's reason.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 105, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 110, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Gets number of Portal CALs.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>Number of Portal CALs if successful, -1 otherwise</returns>

        public int GetNumberOfPortalCALs(string webServiceUrl, out string errorMessage)
        {
            errorMessage = string.Empty;
            string response = string.Empty;
            // -1 marks failure. It is returned when an exception occurs before the server answers,
            // because nothing else assigns the count.
            int numberOfPortalCALs = -1;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The machine name, from Environment.MachineName, is the encrypted argument,
                    // encrypted with the communication key.
                    string encryptedKey = wsUtils.EncryptData(Environment.MachineName, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.GetNumberOfPortalCALs(this.GetWebServiceUrl(webServiceUrl), encryptedKey, ref numberOfPortalCALs);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                        // Call the web service
                        QlmAspService.GetNumberOfPortalCALsRequest request = new QlmAspService.GetNumberOfPortalCALsRequest(QlmWebServiceUtils.soapExtension, encryptedKey, numberOfPortalCALs);
                        QlmAspService.GetNumberOfPortalCALsResponse response_ = service.GetNumberOfPortalCALsAsync(request).Result;
                        {
                            numberOfPortalCALs = response_.numberOfPortalCALs;
                            response = response_.result;
                        }
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string additionalResponse = string.Empty;
                    // ParseResults' verdict does not decide the return value and only fills
                    // errorMessage. A count read from the server is returned even when
                    // errorMessage is set.
                    ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 115 and 120 mark failures of this method.
                    LogEvent((int)EventLogEntryType.Error, 115, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 120, QlmAdminLicenseEventSource, errorMessage);
            }
            return numberOfPortalCALs;
        }

        /// <summary>
        /// Deletes the Portal License Key.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="portalLicenseKey">License key</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool DeletePortalLicenseKey(string webServiceUrl, string portalLicenseKey, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The portal license key is encrypted with the communication key and is the
                    // only argument sent.
                    string encryptedKey = wsUtils.EncryptData(portalLicenseKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.ReleasePortalLicenseKey(this.GetWebServiceUrl(webServiceUrl), encryptedKey);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        response = service.ReleasePortalLicenseKeyAsync(QlmWebServiceUtils.soapExtension, encryptedKey).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 125 and 130 mark network and other failures of this call.
                    LogEvent((int)EventLogEntryType.Error, 125, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 130, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Removes the Portal CAL.
        /// </summary>
        /// <param name="webServiceUrl">URL to server</param>
        /// <param name="portalCAL">Portal CAL</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>

        public bool RemovePortalCAL(string webServiceUrl, string portalCAL, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The CAL string is encrypted with the communication key, unlike
                    // ActivatePortalCALs, which uses the admin key.
                    string encryptedCAL = wsUtils.EncryptData(portalCAL, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.ReleasePortalCAL(this.GetWebServiceUrl(webServiceUrl), encryptedCAL);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // Only result is read from the SOAP reply.
                        response = service.ReleasePortalCALAsync(QlmWebServiceUtils.soapExtension, encryptedCAL).Result.result;
                    }

                    ILicenseInfo licenseInfo = new LicenseInfo();
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 135 and 140 mark failures of this method.
                    LogEvent((int)EventLogEntryType.Error, 135, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 140, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Activates the Portal License Key.
        /// </summary>
        /// <param name="webServiceUrl">URL to activation server</param>
        /// <param name="portalLicenseKey">License key</param>
        /// <param name="licenseInfo">License information</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        public bool ActivatePortalLicenseKey(string webServiceUrl, string portalLicenseKey, ref ILicenseInfo licenseInfo)
        {
            bool result = false;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // Encrypted with the admin key, while the release path for portal keys uses
                    // the communication key.
                    string encryptedKey = wsUtils.EncryptData(portalLicenseKey, wsUtils.AdminEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = QlmLicenseWebServiceExtensions.ActivatePortalLicenseKey(this, this.GetWebServiceUrl(webServiceUrl), encryptedKey);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                        response = service.ActivatePortalLicenseKeyAsync(QlmWebServiceUtils.soapExtension, encryptedKey).Result.result;
                    }
                    string additionalResponse = string.Empty;
                    // ParseResults fills the caller's licenseInfo by ref. Its message goes to a
                    // local, so the caller has only licenseInfo and the boolean to go on.
                    result = ParseResults(response, ref licenseInfo, ref additionalResponse);
                }
                catch (System.Net.WebException e)
                {
                    // Errors are only logged here, because there is no out message. licenseInfo is
                    // left as ParseResults or the caller left it.
                    string errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 145, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                // Other exceptions are logged as event 150, which the two extension license
                // methods also use.
                LogEvent((int)EventLogEntryType.Error, 150, QlmAdminLicenseEventSource, e.Message);
            }
            return result;
        }

        /// <summary>
        /// Activates the Portal CALs.
        /// </summary>
        /// <param name="webServiceUrl">URL to activation server</param>
        /// <param name="portalCAL">Portal CAL</param>
        /// <param name="licenseInfo">License information</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        public bool ActivatePortalCALs(string webServiceUrl, string portalCAL, ref ILicenseInfo licenseInfo)
        {
            bool result = false;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The CAL string is encrypted with the admin key before it is sent to the
                    // server.
                    string encryptedCAL = wsUtils.EncryptData(portalCAL, wsUtils.AdminEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = QlmLicenseWebServiceExtensions.ActivatePortalCALs(this, this.GetWebServiceUrl(webServiceUrl), encryptedCAL);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                        response = service.ActivatePortalCALsAsync(QlmWebServiceUtils.soapExtension, encryptedCAL).Result.result;
                    }
                    string additionalResponse = string.Empty;
                    // ParseResults fills the caller's licenseInfo. Its message goes to a local
                    // that is not returned.
                    result = ParseResults(response, ref licenseInfo, ref additionalResponse);
                }
                catch (System.Net.WebException e)
                {
                    // Failures are written into licenseInfo.ErrorMessage, so the caller's
                    // licenseInfo must not be null for these catch blocks to complete.
                    licenseInfo.ErrorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 155, QlmAdminLicenseEventSource, licenseInfo.ErrorMessage);
                }
            }
            catch (System.Exception e)
            {
                licenseInfo.ErrorMessage = e.Message;
                // Other exceptions are logged as event 160 with the same text that is stored in
                // ErrorMessage.
                LogEvent((int)EventLogEntryType.Error, 160, QlmAdminLicenseEventSource, licenseInfo.ErrorMessage);
            }
            return result;
        }

        /// <summary>
        /// Activates the extension license key.
        /// </summary>
        /// <param name="webServiceUrl">URL to activation server</param>        
        /// <param name="licenseKey">Extension License Key</param>
        /// <param name="extensionName">Extension name</param>
        /// <param name="productID">Product ID</param>
        /// <param name="majorVersion">Major version</param>
        /// <param name="minorVersion">Minor version</param>
        /// <param name="publicKey">Public key</param>
        /// <param name="licenseInfo">License information</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        public bool ActivateExtensionLicenseKey(string webServiceUrl, string licenseKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey, out ILicenseInfo licenseInfo)
        {
            bool result = false;
            string additionalResponse = string.Empty;
            string response = string.Empty;
            // licenseInfo stays null until a response arrives. Both failure paths leave it null
            // and only log the message.
            licenseInfo = null;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The license key is encrypted with the admin key. The extension name, product
                    // ID, versions and public key go as given.
                    string encryptedKey = wsUtils.EncryptData(licenseKey, wsUtils.AdminEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = QlmLicenseWebServiceExtensions.ActivateExtensionLicense(this, this.GetWebServiceUrl(webServiceUrl), encryptedKey, extensionName, productID, majorVersion, minorVersion, publicKey);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);

                        response = service.ActivateExtensionLicenseAsync(QlmWebServiceUtils.soapExtension, encryptedKey, extensionName, productID, majorVersion, minorVersion, publicKey).Result.result;

                    }
                    // licenseInfo is created only after the server replies, so ParseResults always
                    // has a fresh object to fill.
                    licenseInfo = new LicenseInfo();
                    result = ParseResults(response, ref licenseInfo, ref additionalResponse);
                }
                catch (System.Net.WebException e)
                {
                    additionalResponse = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 145 and 150 are shared with ActivatePortalLicenseKey.
                    LogEvent((int)EventLogEntryType.Error, 145, QlmAdminLicenseEventSource, additionalResponse);
                }
            }
            catch (System.Exception e)
            {
                additionalResponse = e.Message;
                LogEvent((int)EventLogEntryType.Error, 150, QlmAdminLicenseEventSource, additionalResponse);
            }
            return result;
        }

        /// <summary>
        /// ValidateExtensionLicenseKey
        /// </summary>
        /// <param name="webServiceUrl">web service url (from Admin)</param>        
        /// <param name="licenseKey">Registration Key</param>
        /// <param name="extensionName">Extension name</param>
        /// <param name="productID">Product ID</param>
        /// <param name="majorVersion">Major version</param>
        /// <param name="minorVersion">Minor version</param>
        /// <param name="publicKey">Public key</param>
        /// <param name="licenseInfo">License information</param>
        /// <returns>TRUE if successful, FALSE otherwise</returns>
        public bool ValidateExtensionLicenseKey(string webServiceUrl, string licenseKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey, out ILicenseInfo licenseInfo)
        {
            bool result = false;
            string additionalResponse = string.Empty;
            string response = string.Empty;
            // licenseInfo is created before the try so both catch blocks can record the failure in
            // it. The caller always gets a non-null object.
            licenseInfo = new LicenseInfo();
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    // The key is encrypted with the communication key, while
                    // ActivateExtensionLicenseKey uses the admin key for the same kind of
                    // argument.
                    string encryptedKey = wsUtils.EncryptData(licenseKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = QlmLicenseWebServiceExtensions.ValidateExtensionLicense(this, this.GetWebServiceUrl(webServiceUrl), encryptedKey, extensionName, productID, majorVersion, minorVersion, publicKey);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        response = service.ValidateExtensionLicenseAsync(QlmWebServiceUtils.soapExtension, encryptedKey, extensionName, productID, majorVersion, minorVersion, publicKey).Result.result;

                    }
                    // The server's verdict and details go into licenseInfo. additionalResponse
                    // receives ParseResults' message but is not returned.
                    result = ParseResults(response, ref licenseInfo, ref additionalResponse);
                }
                catch (System.Net.WebException e)
                {
                    // Event 146 is unique to this path. The outer catch shares event 150 with the
                    // activation methods.
                    LogEvent((int)EventLogEntryType.Error, 146, QlmAdminLicenseEventSource, e.Message);
                    licenseInfo.ErrorMessage = e.Message;
                    // Both failure kinds set ConnectionToServer_Error, so the error code alone
                    // does not separate a network fault from another exception. ErrorMessage keeps
                    // the text.
                    licenseInfo.ServerErrorCode = EServerErrorCode.ConnectionToServer_Error;
                }
            }
            catch (System.Exception e)
            {
                licenseInfo.ErrorMessage = e.Message;
                licenseInfo.ServerErrorCode = EServerErrorCode.ConnectionToServer_Error;
                LogEvent((int)EventLogEntryType.Error, 150, QlmAdminLicenseEventSource, e.Message);
            }
            return result;
        }

        /// <summary>
        /// Reads the license settings templates from the server into objects. It fetches the
        /// LicenseSettingsTemplates data as XML, and once ParseResults accepts the response, each
        /// row of the first table becomes one QlmLicenseSettingsTemplate.
        /// </summary>
        public List<QlmLicenseSettingsTemplate> GetLicenseSettingsTemplates(string webServiceUrl, out string errorMessage)
        {
            errorMessage = string.Empty;
            string response = string.Empty;

            // The list is created up front and never reassigned, so the caller gets a non-null
            // list on every path, empty when nothing was read.
            List<QlmLicenseSettingsTemplate> templateList = new List<QlmLicenseSettingsTemplate>();
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    string dataSet = string.Empty;
                    // GetDataSetEx fills dataSet by ref and returns the raw server reply through
                    // response. There is no UseNetCoreServer branch in this method.
                    GetDataSetEx(webServiceUrl, SqlTablesDB.QueryLicenseSettingsTemplates, string.Empty, ref dataSet, out response);
                    
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    if (ParseResults(response, ref licenseInfo, ref errorMessage))
                    {
                        // An empty data set string after an accepted response simply yields an
                        // empty list.
                        if (!string.IsNullOrEmpty(dataSet))
                        {
                            // LoadDataSetFromXml can return null, which the next check turns into
                            // an empty list rather than an exception.
                            System.Data.DataSet ds = QlmXmlUtils.LoadDataSetFromXml(dataSet);
                            if (ds != null)
                            {
                                // Only the first table is read, and a table with no rows adds
                                // nothing.
                                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                {
                                    DataRowCollection drc = ds.Tables[0].Rows;
                                    if (drc != null)
                                    {
                                        foreach (DataRow dr in drc)
                                        {
                                            QlmLicenseSettingsTemplate template = new QlmLicenseSettingsTemplate();                                          
                                            // The text columns use ToString, so a DBNull value
                                            // there becomes an empty string instead of throwing.
                                            template.TemplateName = dr[SqlTableQueryLicenseSettingsTemplate.ColumnTemplateName].ToString();
                                            template.Description = dr[SqlTableQueryLicenseSettingsTemplate.ColumnDescription].ToString();
                                            template.Notes = dr[SqlTableQueryLicenseSettingsTemplate.ColumnNotes].ToString();
                                            template.TemplateCategory = dr[SqlTableQueryLicenseSettingsTemplate.ColumnTemplateCategory].ToString();
                                            // TemplateID is unboxed with a cast, so a DBNull or
                                            // non-int value throws InvalidCastException. The outer
                                            // catch then returns the templates added so far, with
                                            // errorMessage set.
                                            template.TemplateID = (int)dr[SqlTableQueryLicenseSettingsTemplate.ColumnTemplateID];
                                            // LicenseInfo holds the template's settings string as
                                            // stored by the server. Add and update send this same
                                            // string back.
                                            template.LicenseInfo = dr[SqlTableQueryLicenseSettingsTemplate.ColumnLicenseInfo].ToString();
                                            templateList.Add(template);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 35, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 40, QlmAdminLicenseEventSource, errorMessage);
            }
            return templateList;

        }

        /// <summary>
        /// Adds a template: its name encrypted, its category and its settings XML.
        /// </summary>
        public bool AddLicenseSettingsTemplate(string webServiceUrl, QlmLicenseSettingsTemplate template, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    string xml = template.ToXml();
                    // Only the template name is encrypted. The category and the settings string
                    // are sent as given, on both paths.
                    string encryptedString = wsUtils.EncryptData(template.TemplateName, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                    if (UseNetCoreServer(webServiceUrl))
                        response = this.AddLicenseSettingsTemplate(this.GetWebServiceUrl(webServiceUrl), encryptedString, template.TemplateCategory, template.LicenseInfo);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // The SOAP reply carries its text in response. The server assigns the new
                        // template's ID, since none is sent.
                        response = service.AddLicenseSettingsTemplateAsync(QlmWebServiceUtils.soapExtension, encryptedString, template.TemplateCategory, template.LicenseInfo).Result.response;
                    }
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                    string additionalResponse = string.Empty;
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    // Events 35 and 40 are shared with the email template methods and the other
                    // settings template methods.
                    LogEvent((int)EventLogEntryType.Error, 35, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 40, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Updates a template, found by its ID: its name encrypted, its category and its settings XML.
        /// </summary>
        public bool UpdateLicenseSettingsTemplate(string webServiceUrl, QlmLicenseSettingsTemplate template, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    string xml = template.ToXml();
                    // The name is encrypted with the communication key exactly as in
                    // AddLicenseSettingsTemplate.
                    string encryptedString = wsUtils.EncryptData(template.TemplateName, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.UpdateLicenseSettingsTemplate(this.GetWebServiceUrl(webServiceUrl), encryptedString, template.TemplateID, template.TemplateCategory, template.LicenseInfo);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // Add SOAP extension 
                        response = service.UpdateLicenseSettingsTemplateAsync(QlmWebServiceUtils.soapExtension, encryptedString, template.TemplateID, template.TemplateCategory, template.LicenseInfo).Result.response;

                    }
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string additionalResponse = string.Empty;
                    // The boolean follows ParseResults' reading of the reply. The caller's
                    // template object is not changed by this method.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 35, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 40, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Deletes a template: its name encrypted and its ID.
        /// </summary>
        public bool DeleteLicenseSettingsTemplate(string webServiceUrl, QlmLicenseSettingsTemplate template, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            string response = string.Empty;
            try
            {
                DisplayNagDialog();
                ValidateWithWebService(webServiceUrl);
                try
                {
                    string xml = template.ToXml();
                    // The template name is encrypted as in the add and update methods.
                    string encryptedString = wsUtils.EncryptData(template.TemplateName, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                    if (UseNetCoreServer(webServiceUrl))
                        response = this.DeleteLicenseSettingsTemplate(this.GetWebServiceUrl(webServiceUrl), encryptedString, template.TemplateID);
                    else
                    {
                        QlmWebService.QlmService service = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                        // Add SOAP extension 
                        response = service.DeleteLicenseSettingsTemplateAsync(QlmWebServiceUtils.soapExtension, encryptedString, template.TemplateID).Result.response;

                    }
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    string additionalResponse = string.Empty;
                    // True means the server's reply to the delete passed ParseResults.
                    result = ParseResults(response, ref licenseInfo, ref errorMessage);
                }
                catch (System.Net.WebException e)
                {
                    errorMessage = ConstructErrorResponse(Resources.dabi, e, webServiceUrl);
                    LogEvent((int)EventLogEntryType.Error, 35, QlmAdminLicenseEventSource, errorMessage);
                }
            }
            catch (System.Exception e)
            {
                errorMessage = e.Message;
                LogEvent((int)EventLogEntryType.Error, 40, QlmAdminLicenseEventSource, errorMessage);
            }
            return result;
        }
    }


    /// <summary>
    /// Names of the server's tables and queries that the admin client asks for. The query names
    /// follow the server's "qry" + name (+ "Info") form of qryLicenseInfo, qryLicenseHistoryInfo and
    /// qryActivationLog, with the lengths QueryTableDataSet tells them apart by.
    /// </summary>
    internal static class ActivationAttemptsDB { internal const string QueryActivations = "qryActivationAttempts"; }
    /// <summary>
    /// Shares length 21 with qryActivationAttempts and is told apart by the L right after the qry
    /// prefix.
    /// </summary>
    internal static class LicenseHistoryDB { internal const string QueryLicenseHistory = "qryLicenseHistoryInfo"; }
    /// <summary>
    /// qryIpInfo is 9 characters and is matched by case 9 in QueryTableDataSet.
    /// </summary>
    internal static class IpAccessRestrictionsDB { internal const string QueryIpAccessRestriction = "qryIpInfo"; }
    internal static class AnalyticsInstallsDB { internal const string QueryAnalyticsInstalls = "qryAnalyticsInstalls"; }
    /// <summary>
    /// Has no qry prefix, and its 10 characters put it in case 10.
    /// </summary>
    internal static class AuditTrailsDB { internal const string QueryAuditTrail = "AuditTrail"; }
    internal static class IllegalComputersDB { internal const string QueryIllegalComputers = "qryIllegalComputers"; }
    internal static class ActivationLogDB { internal const string QueryActivationLog = "qryActivationLog"; }
    /// <summary>
    /// qryPortalCALs is 13 characters, a length QueryTableDataSet's switch has no case for.
    /// GetDataSetByName passes it there.
    /// </summary>
    internal static class PortalCALsEx { internal const string QueryPortalCALs = "qryPortalCALs"; }
    /// <summary>
    /// Used by GetLicenseSettingsTemplates as the name given to GetDataSetEx, not by the schema
    /// switch.
    /// </summary>
    internal static class SqlTablesDB { internal const string QueryLicenseSettingsTemplates = "LicenseSettingsTemplates"; }

    /// <summary>
    /// Columns of the LicenseSettingsTemplates table (the fields the server's template operations take).
    /// </summary>
    internal static class SqlTableQueryLicenseSettingsTemplate
    {
        /// <summary>
        /// Read with an int cast in GetLicenseSettingsTemplates. The other columns go through
        /// ToString.
        /// </summary>
        internal const string ColumnTemplateID = "TemplateID";
        internal const string ColumnTemplateName = "TemplateName";
        internal const string ColumnTemplateCategory = "TemplateCategory";
        /// <summary>
        /// Copied into QlmLicenseSettingsTemplate.LicenseInfo when reading, and the same field is
        /// sent when adding or updating a template.
        /// </summary>
        internal const string ColumnLicenseInfo = "LicenseInfo";
        internal const string ColumnDescription = "Description";
        internal const string ColumnNotes = "Notes";
    }

    /// <summary>
    /// Sort direction of a data set request; none leaves the server's order.
    /// </summary>
    internal enum ESortDirection
    {
        /// <summary>
        /// SortNone is the only member. FindLicensesByIpAddress passes it cast to int, which gives
        /// 0.
        /// </summary>
        SortNone = 0
    }
}
