using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

using Microsoft.AspNetCore.Http;
using QlmLicenseLib;

namespace Qlmsvc
{
    /// <summary>
    /// Base class of the e-commerce provider handlers. A handler reads the store's request
    /// (callback style: ParseUrl, SetPropertiesFromHashtable, then the keys written through
    /// WriteStart/WriteKeyStart/WriteKey/WriteKeyEnd/WriteEnd; webhook style: WebHookHandler,
    /// which validates the request and returns the actions to run) and writes the answer.
    /// </summary>
    public class ECommerceProvider
    {
        public enum EWriteType
        {
            GenerateKey,
            UpgradeLicense,
            UpdateLicense
        }

        protected HttpContext m_context;
        protected QlmServerHelper.QlmContext qlmContext;
        public IsResult isResult;
        protected EWriteType writeType = EWriteType.GenerateKey;
        protected bool writeEndResponse = true;

        protected string m_strKeys = string.Empty;
        protected string orderID = string.Empty;
        protected string receiptID = string.Empty;
        protected string customerEmail = string.Empty;
        protected string customerName = string.Empty;
        protected string customerCompany = string.Empty;
        protected string customerAddress1 = string.Empty;
        protected string customerAddress2 = string.Empty;
        protected string customerCity = string.Empty;
        protected string customerState = string.Empty;
        protected string customerZip = string.Empty;
        protected string customerCountry = string.Empty;
        protected string customerPhone = string.Empty;
        protected string customerIP = string.Empty;
        protected string customerNotes = string.Empty;
        protected int quantity = -1;
        protected int maintenancePlan;
        protected string expiryDate = string.Empty;

        private readonly StringBuilder response = new StringBuilder();

        public ECommerceProvider()
        {
        }

        public ECommerceProvider(QlmServerHelper.QlmContext qlmContext)
        {
            this.qlmContext = qlmContext;
            if (qlmContext != null)
                m_context = qlmContext.HttpContext;
        }

        public ECommerceProvider(QlmServerHelper.QlmContext qlmContext, HttpContext context) : this(qlmContext)
        {
            m_context = context;
        }

        #region Settings

        public string ProviderName { get; set; } = string.Empty;
        public string CompanyName { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
        public string ApiKey { get; set; } = string.Empty;
        public string SharedKey { get; set; } = string.Empty;
        public string QlmActivationKey { get; set; } = string.Empty;
        public string QlmComputerKey { get; set; } = string.Empty;
        public string User { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string Config { get; set; } = string.Empty;
        public string ServerSettings { get; set; } = string.Empty;

        /// <summary>
        /// The key shared with the store, used to sign and check its requests.
        /// </summary>
        public string ProviderSharedKey
        {
            get => SharedKey;
            set => SharedKey = value;
        }

        public QlmServerHelper.QlmContext QlmContext => qlmContext;

        public const string PROVIDER_TYPE_CHARGIFY = "chargify";
        public const string PROVIDER_TYPE_AVANGATE = "avangate";
        public const string PROVIDER_TYPE_CLICKBANK_ONDEMAND = "clickbank_ondemand";

        /// <summary>
        /// Which store protocol the handler speaks (one of the PROVIDER_TYPE_ names).
        /// </summary>
        public string ProviderType { get; set; } = string.Empty;

        public int ProviderID { get; set; }
        public int RequestTimeout { get; set; }
        public int RetryCount { get; set; }
        public bool ShouldFireEvent { get; set; }

        /// <summary>
        /// When set, a handler also echoes what it writes into the answer.
        /// </summary>
        public bool DebugMode { get; set; }

        protected bool IsDebugMode()
        {
            return DebugMode;
        }

        protected void InitializeProvider(int providerID)
        {
            ProviderID = providerID;
        }

        /// <summary>
        /// What the handler wrote for the store, read by the host after the handler ran.
        /// </summary>
        public string ResponseText => response.ToString();

        #endregion

        public void SetContext(HttpContext context)
        {
            m_context = context;
            if (qlmContext != null && qlmContext.HttpContext == null)
                qlmContext.HttpContext = context;
        }

        /// <summary>
        /// Takes the calling user's name from the request, as the QlmContext reads it.
        /// </summary>
        public void InitializeUser()
        {
            if (qlmContext != null && string.IsNullOrEmpty(qlmContext.RemoteUser))
                qlmContext.RemoteUser = QlmServerHelper.QlmContext.GetCallingUser(qlmContext);
        }

        #region Request

        public virtual void ParseUrl(HttpContext context, Hashtable hashArguments, ref string errorMessage)
        {
        }

        /// <summary>
        /// Copies the order and customer values the request table holds into this handler.
        /// </summary>
        public virtual void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            if (hashArguments == null)
                return;
            orderID = GetString(hashArguments, "is_orderid", orderID);
            receiptID = GetString(hashArguments, "is_receiptid", receiptID);
            customerEmail = GetString(hashArguments, "is_email", customerEmail);
            customerName = GetString(hashArguments, "is_fullname", customerName);
            customerCompany = GetString(hashArguments, "is_company", customerCompany);
            if (hashArguments["is_quantity"] != null)
                quantity = Convert.ToInt32(hashArguments["is_quantity"]);
            if (hashArguments["is_maintenance_plan"] != null)
                maintenancePlan = Convert.ToInt32(hashArguments["is_maintenance_plan"]);
        }

        private static string GetString(Hashtable hashArguments, string key, string current)
        {
            object value = hashArguments[key];
            return value == null ? current : Convert.ToString(value);
        }

        public static string RequestForm(HttpRequest request, string strField)
        {
            return QlmServerUtils.QlmProvider.RequestForm(request, strField);
        }

        public static string RequestQueryString(HttpRequest request, string strField)
        {
            try
            {
                string value = request.Query[strField];
                return value ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string RequestHeader(HttpContext context, string name)
        {
            try
            {
                return context.Request.Headers[name].ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the whole body of the store's request.
        /// </summary>
        public virtual string ReadWebHookInput()
        {
            if (m_context == null)
                return string.Empty;
            using (StreamReader reader = new StreamReader(m_context.Request.Body, Encoding.UTF8))
                return reader.ReadToEnd();
        }

        protected virtual bool ValidateRequest(string payload, StringBuilder sbError, StringBuilder sbLog)
        {
            return true;
        }

        /// <summary>
        /// Checks the store's request against its signature before any key is made.
        /// </summary>
        public bool IsValidRequest(out string errorMessage)
        {
            StringBuilder sbError = new StringBuilder();
            bool isValid = ValidateRequest(string.Empty, sbError, new StringBuilder());
            errorMessage = sbError.ToString();
            return isValid;
        }

        protected virtual bool ValidateWebhookRequest(string payload, StringBuilder sbError, StringBuilder sbLog)
        {
            return true;
        }

        public virtual List<WebHookAction> WebHookHandler(string payload, QlmLicense qlmLicense, out string errorMessage, out string logMessage)
        {
            errorMessage = string.Empty;
            logMessage = string.Empty;
            return new List<WebHookAction>();
        }

        public virtual bool ParseXmlRequest(HttpContext context, string xmlRequest, out string errorMessage, out string logMessage)
        {
            errorMessage = string.Empty;
            logMessage = string.Empty;
            return true;
        }

        public virtual bool AuthenticateUser(bool validatePayload, ref string strResponse)
        {
            return true;
        }

        /// <summary>
        /// Lets a handler read the product arguments from the store's own fields; the arguments
        /// keep the values the caller gave when the request has none.
        /// </summary>
        public virtual void ExtractArguments(HttpContext context, string dateTimeFormat,
            ref int productID, ref int majorVersion, ref int minorVersion,
            ref string vendor, ref string qlmVersion, ref int[] features,
            ref string userData1, ref string affiliateID, ref bool useSingleActivationKey)
        {
        }

        public virtual bool SendResponse(string payload, out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        public virtual string GetLicenseData(QlmSvcLib.LicenseInfoDs.qryLicenseInfoDataTable dt, out string errorMessage)
        {
            errorMessage = string.Empty;
            return string.Empty;
        }

        public virtual string ConstructErrorResponse(string title, string status, string errorMessage)
        {
            return errorMessage;
        }

        public virtual string IpnKeyForActivationKey => string.Empty;

        public virtual string IpnKeyForMaintenancePlan => string.Empty;

        public static WebHookAction CreateNewWebHookAction()
        {
            return new WebHookAction();
        }

        #endregion

        #region Response

        public virtual void WriteStart(EWriteType writeType)
        {
            this.writeType = writeType;
            m_strKeys = string.Empty;
        }

        public virtual void WriteOrderInfo()
        {
        }

        public virtual void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
        }

        public virtual void WriteKey(string strKey)
        {
            if (m_strKeys.Length > 0)
                m_strKeys += ";";
            m_strKeys += strKey;
        }

        public virtual string WriteKeyEnd()
        {
            return m_strKeys;
        }

        public virtual void WriteEnd()
        {
            if (WriteEndResponse && m_strKeys.Length > 0)
                WriteResponse(m_strKeys);
        }

        protected virtual bool WriteEndResponse
        {
            get => writeEndResponse;
            set => writeEndResponse = value;
        }

        public virtual void WriteMessage(string msg)
        {
            WriteResponse(msg);
        }

        public virtual void WriteError(string msg)
        {
            WriteResponse(msg);
        }

        public virtual void WriteError(string msg, int errorCode)
        {
            WriteError(msg);
        }

        public virtual void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse(msg);
        }

        public virtual void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            WriteResponse(msg);
        }

        public virtual void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            WriteResponse(msg);
        }

        public virtual void WriteReleaseLicenseResponse(string msg)
        {
            WriteResponse(msg);
        }

        /// <summary>
        /// Adds text to the answer the host writes back to the store.
        /// </summary>
        public void WriteResponse(string text)
        {
            response.Append(text);
        }

        public void WriteLine(string text)
        {
            response.Append(text).Append("\r\n");
        }

        #endregion

        #region Order

        public virtual string OrderID => orderID;
        public virtual string ReceiptID => receiptID;
        public virtual string CustomerEmail => customerEmail;
        public virtual string CustomerName => customerName;
        public virtual string CustomerCompany => customerCompany;
        public virtual string CustomerAddress1 => customerAddress1;
        public virtual string CustomerAddress2 => customerAddress2;
        public virtual string CustomerCity => customerCity;
        public virtual string CustomerState => customerState;
        public virtual string CustomerZip => customerZip;
        public virtual string CustomerCountry => customerCountry;
        public virtual string CustomerPhone => customerPhone;
        public virtual string CustomerIP => customerIP;
        public virtual string CustomerNotes => customerNotes;
        public virtual string ExpiryDate
        {
            get => expiryDate;
            set => expiryDate = value;
        }

        /// <summary>
        /// The number of licences ordered; one when the order does not say.
        /// </summary>
        public virtual int Quantity => quantity == -1 ? 1 : quantity;

        /// <summary>
        /// The ordered quantity as the request gives it, -1 when it gives none.
        /// </summary>
        public virtual int RawQuantity => quantity;

        public virtual int MaintenancePlan => maintenancePlan;

        // The customer data under the names QlmDbUtils.MergeUserData fills in from the customer
        // record when the store sent none: each reads what the handler reads from the order and
        // stores into the same field.
        public string Email { get => CustomerEmail; set => customerEmail = value; }
        public string FullName { get => CustomerName; set => customerName = value; }
        public string FirstName { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        public string Phone { get => CustomerPhone; set => customerPhone = value; }
        public string Address1 { get => CustomerAddress1; set => customerAddress1 = value; }
        public string Address2 { get => CustomerAddress2; set => customerAddress2 = value; }
        public string City { get => CustomerCity; set => customerCity = value; }
        public string State { get => CustomerState; set => customerState = value; }
        public string Zip { get => CustomerZip; set => customerZip = value; }
        public string Country { get => CustomerCountry; set => customerCountry = value; }

        public virtual int GetQuantity(int cmdLineQuantity)
        {
            int rawQuantity = RawQuantity;
            return rawQuantity == -1 ? cmdLineQuantity : rawQuantity;
        }

        #endregion

        #region Signatures

        /// <summary>
        /// HMAC-SHA256 of a message with the given key, as lower-case hex.
        /// </summary>
        public static string CalcHMACSHA256Hash(string message, string key)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(message ?? string.Empty));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// SHA-256 of a message that already holds the shared key, as lower-case hex.
        /// </summary>
        public static string CalcHMACSHA256Hash(string message)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(message ?? string.Empty));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// HMAC-SHA256 of a message with the given key, as base64.
        /// </summary>
        public static string CalcHMACSHA256HashBase64(string message, string key)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty)))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(message ?? string.Empty)));
        }

        #endregion

        /// <summary>
        /// Maintenance handled by email: upgrades write no keys, and the end writes them only for a
        /// successful result.
        /// </summary>
        public bool EmailIsMaintenance { get; set; }

        public bool SupportsWebHooks { get; set; }

        public int ProviderFlags { get; set; }

        /// <summary>
        /// Whether AuthenticateUser checks the store's payload (a handler may turn it off).
        /// </summary>
        public bool ValidatePayload { get; set; } = true;

        /// <summary>
        /// The version of the store's HTTP API; 1.0 answers through the XML result.
        /// </summary>
        public string HttpApiVersion { get; set; } = "1.0";

        public void SetResultWriter(IsResult result)
        {
            isResult = result;
        }

        public void ResetResultWriter()
        {
            m_strKeys = string.Empty;
        }

        /// <summary>
        /// Whether the end of a callback writes the activation keys back as a confirmation.
        /// </summary>
        public static bool IncludeConfirmation(ECommerceProvider provider)
        {
            return provider.writeEndResponse;
        }

        /// <summary>
        /// Appends a message to the log file of its type in the given folder and returns the title.
        /// </summary>
        protected static string WriteLogInt(string folder, string message, string type, string title)
        {
            try
            {
                System.IO.Directory.CreateDirectory(folder);
                System.IO.File.AppendAllText(System.IO.Path.Combine(folder, type + ".log"),
                    DateTime.UtcNow.ToString("u") + " " + title + " " + message + Environment.NewLine);
            }
            catch (Exception)
            {
            }
            return title;
        }
    }
}
