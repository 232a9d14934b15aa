/*
 * Reads and writes customer, order, user-data and product-property records for a license through a
 * remote license service. Each call is sent either to a .NET Core endpoint through
 * QlmLicenseWebServiceExtensions or to a SOAP client built by CreateServiceClient, as
 * UseNetCoreServer decides. Every method except GetCustomersInfoEx first runs DisplayNagDialog and
 * ValidateWithWebService. It then encrypts the activation key or a query condition with
 * wsUtils.CommunicationEncryptionKey and this.encryptionEncoding and receives a status string, a
 * value, or a DataSet serialized as XML. Readers load that XML with QlmXmlUtils.LoadDataSetFromXml
 * and either copy rows into QlmCustomerInfo objects or return single columns. The two writers and
 * GetOrder pass the reply text to ParseResults to decide success.
 */
using System;
using Microsoft.Win32;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Wraps GetCustomersInfo, which returns the rows matching fieldName, fieldOperator and
        /// fieldValue, and maps each row of its first table to a QlmCustomerInfo. It returns null,
        /// not an empty array, when the DataSet is null, has no tables, or its first table has no
        /// rows. The soapResponse produced by the lower call is not passed on.
        /// </summary>
        public IQlmCustomerInfo[] GetCustomersInfoEx(string webServiceUrl, string fieldName, string fieldOperator, string fieldValue)
        {
            string soapResponse = string.Empty;
            IQlmCustomerInfo[] ciInfo = null;
            System.Data.DataSet ds = GetCustomersInfo(webServiceUrl, fieldName, fieldOperator, fieldValue, out soapResponse);
            if ((ds != null) && (ds.Tables.Count > 0))
            {
                int count = ds.Tables[0].Rows.Count;

                if (count > 0)
                {
                    // The array has one slot per row, and i advances even when a row fails, so a
                    // row that throws leaves null at its index. With three rows where the second
                    // lacks a FullName column, the result is [customer, null, customer], and
                    // callers must expect null entries.
                    ciInfo = new QlmCustomerInfo[count];
                    int i = 0;
                    foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                    {
                        try
                        {
                            // Convert.ToBoolean on a string accepts only "True" or "False" in any
                            // letter case. A DBNull value (which ToString turns into ""), a value
                            // such as "1", or a missing column throws, and the catch leaves the
                            // flag false.
                            bool patFlag = false;
                            try
                            { patFlag = System.Convert.ToBoolean(dr["IncludeInMailList"].ToString()); }
                            catch { }

                            bool privacyConsent = false;
                            try
                            { privacyConsent = Convert.ToBoolean(dr["PrivacyConsent"].ToString()); }
                            catch { }

                            // Each optional column gets its own try block. A column absent from
                            // the returned schema makes the DataRow indexer throw, and this way it
                            // only leaves the default value instead of dropping the whole
                            // customer.
                            string OrganizationName = string.Empty;
                            try
                            {
                                if (!dr.IsNull("OrganizationName"))
                                {
                                    OrganizationName = dr["OrganizationName"].ToString();
                                }
                            }
                            catch { }

                            string OrganizationNotes = string.Empty;
                            try
                            {
                                if (!dr.IsNull("OrganizationNotes"))
                                {
                                    OrganizationNotes = dr["OrganizationNotes"].ToString();
                                }
                            }
                            catch { }

                            // -1 survives only when the column is null or missing. A present but
                            // non-numeric value makes TryParse write 0 into the variable, so "abc"
                            // yields 0, not -1, and "42" yields 42.
                            int OrganizationID = -1;
                            try
                            {
                                if (!dr.IsNull("OrganizationID"))
                                {
                                    System.Int32.TryParse(dr["OrganizationID"].ToString(), out OrganizationID);
                                }
                            }
                            catch { }

                            string loginName = string.Empty;
                            try
                            {
                                if (!dr.IsNull("LoginName"))
                                {
                                    loginName = dr["LoginName"].ToString();
                                }
                            }
                            catch { }

                            string userData1 = string.Empty;
                            try
                            {
                                if (!dr.IsNull("UserData1"))
                                {
                                    userData1 = dr["UserData1"].ToString();
                                }
                            }
                            catch { }

                            string externalID = string.Empty;
                            try
                            {
                                if (!dr.IsNull("ExternalID"))
                                {
                                    externalID = dr["ExternalID"].ToString();
                                }
                            }
                            catch { }

                            string emailDistributionList = string.Empty;
                            try
                            {
                                if (!dr.IsNull("EmailDistributionList"))
                                {
                                    emailDistributionList = dr["EmailDistributionList"].ToString();
                                }
                            }
                            catch { }

                            // These columns are read without their own guards. If any of them is
                            // missing, the outer catch skips this customer entirely and its slot
                            // stays null. DBNull values in these columns become empty strings
                            // through ToString.
                            QlmCustomerInfo tCustomerInfo = new QlmCustomerInfo(dr["FullName"].ToString(),
                                dr["Email"].ToString(),
                                dr["Phone"].ToString(),
                                dr["Fax"].ToString(),
                                dr["Mobile"].ToString(),
                                dr["Company"].ToString(),
                                dr["Address1"].ToString(),
                                dr["Address2"].ToString(),
                                dr["State"].ToString(),
                                dr["Country"].ToString(),
                                dr["IPAddress"].ToString(),
                                dr["Zip"].ToString(),
                                dr["City"].ToString(),
                                dr["Notes"].ToString(),
                                dr["CreatedByAffiliate"].ToString(),
                                dr["CustomerID"].ToString(),
                                patFlag,
                                privacyConsent,
                                OrganizationID,
                                loginName,
                                userData1,
                                externalID,
                                emailDistributionList);
                            // The entry is stored before the organization fields and dates are
                            // set. A failure in the steps below therefore still leaves a partly
                            // filled customer in the array rather than null.
                            ciInfo[i] = tCustomerInfo;

                            ciInfo[i].OrganizationInfo.OrganizationNotes = OrganizationNotes;
                            ciInfo[i].OrganizationInfo.OrganizationName = OrganizationName;


                            // All three dates share the outer try block. An invalid cast on
                            // CreationDate also leaves ModifiedDate and PrivacyConsentLastUpdate
                            // unset. The direct cast works only when the column already holds a
                            // DateTime, not a date string.
                            if (!dr.IsNull("CreationDate"))
                                ciInfo[i].CreationDate = (System.DateTime)(dr["CreationDate"]);

                            if (!dr.IsNull("ModifiedDate"))
                                ciInfo[i].ModifiedDate = (System.DateTime)(dr["ModifiedDate"]);

                            if (!dr.IsNull("PrivacyConsentLastUpdate"))
                                ciInfo[i].PrivacyConsentLastUpdate = (System.DateTime)(dr["PrivacyConsentLastUpdate"]);
                        }
                        catch { }
                        i++;
                    }
                }
            }
            return ciInfo;
        }

        /// <summary>
        /// Looks up a single customer by activation key and returns the first matching row as a
        /// QlmCustomerInfo, or null when no row comes back. A null activationKey throws at the
        /// Replace call below, before any request is made.
        /// </summary>
        public IQlmCustomerInfo GetCustomerInfo(string webServiceUrl, string activationKey)
        {
            string result = string.Empty;
            IQlmCustomerInfo ciInfo = null;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            System.Data.DataSet ds = null;
            string dataSet = string.Empty;

            // Only dashes are removed here, so "ABCD-EFGH" becomes "ABCDEFGH". Unlike GetUserData,
            // other non-alphanumeric characters are kept.
            activationKey = activationKey.Replace("-", "");

            try
            {
                string e_activationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);

                // Only the key and the field name are encrypted; the operator and the value travel
                // as plain text. The value is wrapped in single quotes with inner quotes doubled,
                // so O'Key is sent as 'O''Key'.
                string e_targetFields = wsUtils.EncryptData("ActivationKey", wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);
                string e_fieldOperator = "=";
                string e_fieldValue = "'" + activationKey.Replace("'", "''") + "'";

                // The .NET Core path goes straight to the field-based query. Its return value is
                // not stored, so only dataSet carries the outcome, and result stays empty.
                if (UseNetCoreServer(webServiceUrl))
                {
                    QlmLicenseWebServiceExtensions.GetCustomerInfo(this,
                       GetWebServiceUrl(webServiceUrl),
                       e_targetFields,
                       e_fieldOperator,
                       e_fieldValue,
                       ref dataSet
                    );
                }
                else
                {
                    QlmWebService.QlmService ws = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
                    QlmAspService.GetCustomerInfoFromActivationKeyRequest request = new QlmAspService.GetCustomerInfoFromActivationKeyRequest(QlmWebServiceUtils.soapExtension, e_activationKey, dataSet);
                    try
                    {
                        // Blocking on .Result wraps any service failure in an AggregateException.
                        // This first attempt sends only the encrypted activation key to the
                        // dedicated lookup operation.
                        var response = ws.GetCustomerInfoFromActivationKeyAsync(request).Result;
                        result = response.result;
                        dataSet = response.dataSet;
                    }
                    catch (System.AggregateException ex)
                    {
                        // The fallback to the generic field query runs only when the exception's
                        // HRESULT equals this exact value. It uses the same encrypted field name,
                        // operator and quoted value. Any other AggregateException is swallowed,
                        // and dataSet keeps its empty initial value.
                        if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == unchecked((int)0x80131500))
                        {
                            try
                            {
                                QlmAspService.GetCustomerInfoRequest request2 = new QlmAspService.GetCustomerInfoRequest(
                                    QlmWebServiceUtils.soapExtension,
                                    e_targetFields,
                                    e_fieldOperator,
                                    e_fieldValue,
                                    dataSet);
                                var response = ws.GetCustomerInfoAsync(request2).Result;

                                result = response.result;
                                dataSet = response.dataSet;
                            }
                            catch (Exception ex2)
                            {
                                // The error text built here is discarded and nothing is rethrown.
                                // dataSet stays empty and is still parsed below.
                                BuildConnectionErrorResponse(Resources.CustomerInfoRetrievalFailed, ex2, webServiceUrl);
                            }
                        }
                    }
                }
            }
            catch (System.Net.WebException ex1)
            {
                // As in the fallback, the error response is not returned. The method still goes on
                // to parse whatever dataSet holds.
                ConstructErrorResponse(Resources.CustomerInfoRetrievalFailed, ex1, webServiceUrl);
            }

            // Only the first row is used, even when the reply holds several rows.
            ds = QlmXmlUtils.LoadDataSetFromXml(dataSet);
            if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                System.Data.DataRow dr = ds.Tables[0].Rows[0];

                bool patFlag = false;
                try
                { patFlag = System.Convert.ToBoolean(dr["IncludeInMailList"].ToString()); }
                catch { }

                bool privacyConsent = false;
                try
                { privacyConsent = Convert.ToBoolean(dr["PrivacyConsent"].ToString()); }
                catch { }

                string OrganizationName = string.Empty;
                try
                {
                    if (!dr.IsNull("OrganizationName"))
                    {
                        OrganizationName = dr["OrganizationName"].ToString();
                    }
                }
                catch { }

                string OrganizationNotes = string.Empty;
                try
                {
                    if (!dr.IsNull("OrganizationNotes"))
                    {
                        OrganizationNotes = dr["OrganizationNotes"].ToString();
                    }
                }
                catch { }

                // Same rule as in GetCustomersInfoEx: a null or missing column keeps -1, and a
                // present non-numeric value gives 0.
                int OrganizationID = -1;
                try
                {
                    if (!dr.IsNull("OrganizationID"))
                    {
                        System.Int32.TryParse(dr["OrganizationID"].ToString(), out OrganizationID);
                    }
                }
                catch { }

                string loginName = string.Empty;
                try
                {
                    if (!dr.IsNull("LoginName"))
                    {
                        loginName = dr["LoginName"].ToString();
                    }
                }
                catch { }

                string userData1 = string.Empty;
                try
                {
                    if (!dr.IsNull("UserData1"))
                    {
                        userData1 = dr["UserData1"].ToString();
                    }
                }
                catch { }

                string externalID = string.Empty;
                try
                {
                    if (!dr.IsNull("ExternalID"))
                    {
                        externalID = dr["ExternalID"].ToString();
                    }
                }
                catch { }
                string emailDistributionList = string.Empty;
                try
                {
                    if (!dr.IsNull("EmailDistributionList"))
                    {
                        emailDistributionList = dr["EmailDistributionList"].ToString();
                    }
                }
                catch { }

                // Unlike GetCustomersInfoEx, this has no surrounding catch. A missing required
                // column throws out of this method to the caller.
                ciInfo = new QlmCustomerInfo(dr["FullName"].ToString(),
                    dr["Email"].ToString(),
                    dr["Phone"].ToString(),
                    dr["Fax"].ToString(),
                    dr["Mobile"].ToString(),
                    dr["Company"].ToString(),
                    dr["Address1"].ToString(),
                    dr["Address2"].ToString(),
                    dr["State"].ToString(),
                    dr["Country"].ToString(),
                    dr["IPAddress"].ToString(),
                    dr["Zip"].ToString(),
                    dr["City"].ToString(),
                    dr["Notes"].ToString(),
                    dr["CreatedByAffiliate"].ToString(),
                    dr["CustomerID"].ToString(),
                    patFlag,
                    privacyConsent,
                    OrganizationID,
                    loginName,
                    userData1,
                    externalID,
                    emailDistributionList);

                ciInfo.OrganizationInfo.OrganizationNotes = OrganizationNotes;
                ciInfo.OrganizationInfo.OrganizationName = OrganizationName;

                // Each date has its own try block, so a bad CreationDate does not stop
                // ModifiedDate or PrivacyConsentLastUpdate from being read.
                try { if (!dr.IsNull("CreationDate")) ciInfo.CreationDate = (System.DateTime)(dr["CreationDate"]); } catch { }
                try { if (!dr.IsNull("ModifiedDate")) ciInfo.ModifiedDate = (System.DateTime)(dr["ModifiedDate"]); } catch { }
                try { if (!dr.IsNull("PrivacyConsentLastUpdate")) ciInfo.PrivacyConsentLastUpdate = (System.DateTime)(dr["PrivacyConsentLastUpdate"]); } catch { }
            }
            return ciInfo;
        }

        /// <summary>
        /// Function to return an order
        /// </summary>
        public System.Data.DataRowCollection GetOrder(string webServiceUrl, string orderID, out string response)
        {
            // row stays null unless ParseResults accepts the reply and the first table holds at
            // least one row. Either way response goes back to the caller, holding the service
            // reply or the error text.
            System.Data.DataRowCollection row = null;
            response = string.Empty;

            DisplayNagDialog();

            ValidateWithWebService(webServiceUrl);

            System.Data.DataSet orderDataSet = null;
            string dataSet = string.Empty;
            try
            {
                // A null orderID becomes an empty string, and single quotes are doubled before the
                // whole condition is encrypted. For example, "A'1" gives OrderID='A''1'.
                string condition = "OrderID='" + (orderID ?? string.Empty).Replace("'", "''") + "'";
                string e_condition = wsUtils.EncryptData(condition, wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetOrder(this,
                        GetWebServiceUrl(webServiceUrl),
                        e_condition,
                        ref dataSet);
                }
                else
                {
                    QlmWebService.QlmService ws = CreateServiceClient(webServiceUrl,
                        this.GUID,
                        this.enableSoapExtension);
                    // This request is built without QlmWebServiceUtils.soapExtension, unlike the
                    // requests in GetUserData and the two writers.
                    QlmAspService.GetOrderRequest request = new QlmAspService.GetOrderRequest(e_condition, dataSet);
                    var response2 = ws.GetOrderAsync(request).Result;
                    response = response2.result;
                    dataSet = response2.dataSet;
                }
            }
            catch (System.Net.WebException ex)
            {
                // Here the error text is stored in response. ParseResults below then judges that
                // text instead of a service reply, and the caller receives it through the out
                // parameter.
                response = ConstructErrorResponse(Resources.OrderRetrievalFailed, ex, webServiceUrl);
            }

            ILicenseInfo lInfo = new LicenseInfo();
            string errorMessage = string.Empty;
            // lInfo and errorMessage are not read after this call. The order rows are loaded only
            // when ParseResults returns true.
            if (ParseResults(response, ref lInfo, ref errorMessage))
            {
                orderDataSet = QlmXmlUtils.LoadDataSetFromXml(dataSet);
                if (orderDataSet != null)
                {
                    if (orderDataSet.Tables[0].Rows.Count > 0)
                    {
                        row = orderDataSet.Tables[0].Rows;
                    }
                }
            }

            return row;
        }

        /// <summary>
        /// Returns the raw UserData column of the first row stored for an activation key, or an
        /// empty string when no value is found. The service reply is passed out in response and is
        /// not checked with ParseResults here.
        /// </summary>
        public string GetUserData(string webServiceUrl, string activationKey, out string response)
        {
            string userDataXml = string.Empty;

            response = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            activationKey = activationKey.Replace("-", "");
            // After the dashes are removed, every character outside A–Z, a–z and 0–9 is stripped
            // as well, so " ab-c'd 1" becomes "abcd1".
            activationKey = System.Text.RegularExpressions.Regex.Replace(activationKey, "[^A-Za-z0-9]", string.Empty);

            System.Data.DataSet userDataSet = null;
            string dataSet = string.Empty;
            try
            {
                // The key is placed in a condition string, and the whole condition is encrypted.
                // GetCustomerInfo instead encrypts only the field name and sends the value in
                // plain text.
                string condition = string.Format("ActivationKey='{0}'", (activationKey ?? string.Empty).Replace("'", "''"));
                string e_condition = wsUtils.EncryptData(condition, wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetUserData(this,
                        GetWebServiceUrl(webServiceUrl),
                        e_condition,
                        ref dataSet);
                }
                else
                {
                    QlmWebService.QlmService ws = CreateServiceClient(webServiceUrl,
                        this.GUID,
                        this.enableSoapExtension);
                    QlmAspService.GetUserDataRequest request = new QlmAspService.GetUserDataRequest(QlmWebServiceUtils.soapExtension, e_condition, dataSet);
                    var response2 = ws.GetUserDataAsync(request).Result;

                    response = response2.result;
                    dataSet = response2.dataSet;
                }

            }
            catch (System.Net.WebException ex)
            {
                // On a WebException, response holds the error text and dataSet stays empty before
                // it is parsed below.
                response = ConstructErrorResponse(Resources.UserDataRetrievalFailed, ex, webServiceUrl);
            }

            userDataSet = QlmXmlUtils.LoadDataSetFromXml(dataSet);
            if (userDataSet != null)
            {
                if (userDataSet.Tables.Count > 0)
                {
                    if (userDataSet.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow userDataRow = userDataSet.Tables[0].Rows[0];
                        if (userDataRow != null)
                        {
                            try
                            {
                                // A reply without a UserData column makes the indexer throw, and
                                // the catch keeps the empty string. A DBNull value also becomes
                                // "".
                                userDataXml = userDataRow["UserData"].ToString();
                            }
                            catch { }
                        }
                    }
                }
            }

            return userDataXml;
        }

        /// <summary>
        /// Stores userData against an activation key and returns true only when ParseResults
        /// accepts the service reply; on failure errorMessage comes back from ParseResults. The key
        /// is encrypted as given, without the dash and character stripping the readers apply.
        /// userData is sent unencrypted.
        /// </summary>
        public bool SetUserData(string webServiceUrl, string activationKey, string userData, out string errorMessage)
        {
            errorMessage = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = string.Empty;
            try
            {
                string e_activationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.SetUserData(this,
                        GetWebServiceUrl(webServiceUrl),
                        e_activationKey,
                        userData);
                }
                else
                {
                    QlmWebService.QlmService ws = CreateServiceClient(webServiceUrl,
                        this.GUID,
                        this.enableSoapExtension);
                    QlmAspService.SetUserDataRequest request = new QlmAspService.SetUserDataRequest(QlmWebServiceUtils.soapExtension, e_activationKey, userData);
                    // The call goes through the QlmServiceSoap interface, and .Result blocks until
                    // the reply arrives. Only the response text of the reply is kept.
                    response = ((QlmAspService.QlmServiceSoap)ws).SetUserDataAsync(request).Result.response;
                }

            }
            catch (System.Net.WebException ex)
            {
                // The error text becomes the response, so ParseResults then reports through
                // errorMessage on that text.
                response = ConstructErrorResponse(Resources.UserDataSaveFailed, ex, webServiceUrl);
            }

            ILicenseInfo lInfo = new LicenseInfo();
            if (ParseResults(response, ref lInfo, ref errorMessage))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works like SetUserData, but the data is tied to one computer's activation record. Only
        /// the activation key is encrypted; computerID and userData travel as plain text. Success
        /// again depends solely on ParseResults.
        /// </summary>
        public bool SetUserDataInActivationLog(string webServiceUrl, string activationKey, string computerID, string userData, out string errorMessage)
        {
            errorMessage = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = string.Empty;
            try
            {
                string e_activationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.SetUserDataInActivationLog(this,
                        GetWebServiceUrl(webServiceUrl), 
                        e_activationKey, 
                        computerID, 
                        userData);
                }
                else
                {
                    QlmWebService.QlmService ws = CreateServiceClient(webServiceUrl,
                        this.GUID,
                        this.enableSoapExtension);
                    QlmAspService.SetUserDataInActivationLogRequest request = new QlmAspService.SetUserDataInActivationLogRequest(QlmWebServiceUtils.soapExtension, e_activationKey, computerID, userData);
                    response = ((QlmAspService.QlmServiceSoap)ws).SetUserDataInActivationLogAsync(request).Result.response;
                }

            }
            catch (System.Net.WebException ex)
            {
                response = ConstructErrorResponse(Resources.UserDataSaveFailed, ex, webServiceUrl);
            }

            ILicenseInfo lInfo = new LicenseInfo();
            if (ParseResults(response, ref lInfo, ref errorMessage))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the UserData column of the first activation-log row that matches both the key
        /// and the computer, or an empty string otherwise. response carries the service reply or
        /// error text and is not parsed here.
        /// </summary>
        public string GetUserDataFromActivationLog(string webServiceUrl, string activationKey, string computerID, out string response)
        {
            string userDataXml = string.Empty;

            response = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            activationKey = activationKey.Replace("-", "");
            activationKey = System.Text.RegularExpressions.Regex.Replace(activationKey, "[^A-Za-z0-9]", string.Empty);

            System.Data.DataSet userDataSet = null;
            string dataSet = string.Empty;
            try
            {
                // Both values are quoted with inner quotes doubled and joined by AND before the
                // whole condition is encrypted. Key "AB-12" with computer "PC'1" gives
                // ActivationKey='AB12' AND ComputerID='PC''1'.
                string condition = string.Format("ActivationKey='{0}' AND ComputerID='{1}'",
                    (activationKey ?? string.Empty).Replace("'", "''"),
                    (computerID ?? string.Empty).Replace("'", "''"));
                string e_condition = wsUtils.EncryptData(condition, wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);
                
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetUserDataFromActivationLog(this,
                        GetWebServiceUrl(webServiceUrl),
                        e_condition,
                        ref dataSet);
                }
                else
                {
                    QlmWebService.QlmService ws = CreateServiceClient(webServiceUrl,
                        this.GUID,
                        this.enableSoapExtension);
                    // As in GetOrder, this request is built without the soapExtension argument.
                    QlmAspService.GetUserDataFromActivationLogRequest request = new QlmAspService.GetUserDataFromActivationLogRequest(e_condition, dataSet);
                    var response2 = ws.GetUserDataFromActivationLogAsync(request).Result;
                    response = response2.result;
                    dataSet = response2.dataSet;
                }
            }
            catch (System.Net.WebException ex)
            {
                response = ConstructErrorResponse(Resources.UserDataRetrievalFailed, ex, webServiceUrl);
            }

            userDataSet = QlmXmlUtils.LoadDataSetFromXml(dataSet);
            if (userDataSet != null)
            {
                if (userDataSet.Tables.Count > 0)
                {
                    if (userDataSet.Tables[0].Rows.Count > 0)
                    {
                        System.Data.DataRow userDataRow = userDataSet.Tables[0].Rows[0];
                        if (userDataRow != null)
                        {
                            try
                            {
                                userDataXml = userDataRow["UserData"].ToString();
                            }
                            catch { }
                        }
                    }
                }
            }

            return userDataXml;
        }
        
        /// <summary>
        /// Returns the product properties text attached to an activation key, or an empty string
        /// when nothing comes back. response carries the service status or the error text and is
        /// not checked with ParseResults.
        /// </summary>
        public string GetProductProperties(string webServiceUrl, string activationKey, out string response)
        {
            response = string.Empty;

            string productProperties = string.Empty;

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            // Remove dashes characters from Activation Key
            activationKey = activationKey.Replace("-", "");
            // Beyond dashes, all other non-alphanumeric characters are removed too, so "ab-c d!"
            // becomes "abcd".
            activationKey = System.Text.RegularExpressions.Regex.Replace(activationKey, "[^A-Za-z0-9]", string.Empty);

            try
            {
                string e_activationKey = wsUtils.EncryptData(activationKey, this.wsUtils.CommunicationEncryptionKey,
                    this.encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    // The .NET Core helper returns the status and fills productProperties through
                    // ref. The SOAP reply carries the status and the properties as two separate
                    // fields.
                    response = QlmLicenseWebServiceExtensions.GetProductProperties(this,
                        GetWebServiceUrl(webServiceUrl), 
                        e_activationKey, 
                        ref productProperties);
                }
                else
                {
                    QlmWebService.QlmService ws = CreateServiceClient(webServiceUrl,
                        this.GUID,
                        this.enableSoapExtension);
                    QlmAspService.GetProductPropertiesRequest request = new QlmAspService.GetProductPropertiesRequest(QlmWebServiceUtils.soapExtension, e_activationKey);
                    var response2 = ws.GetProductPropertiesAsync(request).Result;
                    response = response2.response;
                    productProperties = response2.productProperties;
                }

            }
            catch (System.Net.WebException ex)
            {
                // On failure productProperties keeps its empty initial value, so callers must tell
                // an error from an empty result by reading response.
                response = ConstructErrorResponse(Resources.ProductPropertiesRetrievalFailed, ex, webServiceUrl);
            }

            return productProperties;
        }
    }
}
