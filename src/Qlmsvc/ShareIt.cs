/*
 * Adapts a storefront's order callbacks to the licensing provider base: order and customer fields
 * are read from the request query string, or from the form for a few fields, and keys and results
 * are written back only for POST requests. Each customer or order property first returns a value
 * already stored in its backing field, set by SetPropertiesFromHashtable or by the webhook
 * helpers. Otherwise it looks the name up in the query string, and the lookup is not cached except
 * for Quantity and ReceiptID. WebHookHandler turns a JSON payload into flat key lookups and builds
 * an optional subscription-renewal action plus an action to send license keys. WriteKey collects
 * keys until WriteKeyEnd emits them as one string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;

using Newtonsoft.Json;

using QlmLicenseLib;
using QlmServerHelper;
using PelreBex;
using QlmServerUtils;

using Microsoft.AspNetCore.Http;


namespace Qlmsvc
{
    public partial class ShareIt : ECommerceProvider
    {


        /// <summary>
        /// Property manager built from the same QlmContext in both constructors, so every instance
        /// has one before any member runs.
        /// </summary>
        QlmServerPropertyMgr qlmServerPropertyMgr = null;

        /// <summary>
        /// Constructor.
        /// </summary>

        public ShareIt(QlmContext qlmContext) : base(qlmContext)
        {

            this.qlmServerPropertyMgr = new QlmServerPropertyMgr(qlmContext);

        }

        public ShareIt(QlmContext qlmContext, HttpContext m_context) : base(qlmContext, m_context)
        {

            this.qlmServerPropertyMgr = new QlmServerPropertyMgr(qlmContext);

        }

        /// <summary>
        /// Values stored here take precedence over the query string in OrderID and, through the
        /// field, ReceiptID. Convert.ToString turns a null entry into an empty string, which those
        /// getters treat as unset. Any exception is swallowed, so a bad table leaves the fields
        /// unchanged.
        /// </summary>
        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {

            if (hashArguments == null)
                return;

            try
            {

                System.Diagnostics.Debug.WriteLine(hashArguments);

                if (hashArguments.ContainsKey("orderId"))
                    this.orderID = Convert.ToString(hashArguments["orderId"]);

                if (hashArguments.ContainsKey("receiptId"))
                    this.receiptID = Convert.ToString(hashArguments["receiptId"]);

            }
            catch
            {
            }

        }


        protected override bool WriteEndResponse
        {
            set
            {
                this.writeEndResponse = value;
            }
            get
            {

                // On POST the stored flag is ignored: the end response is written only when a
                // result exists and reports success. Other methods use the value last set.
                if (this.m_context.Request.Method == "POST")
                {

                    if (this.isResult != null)
                    {

                        if (this.isResult.Success)
                        {
                            return true;
                        }

                    }

                    return false;

                }

                return writeEndResponse;
            }

        }

        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {

        }

        public override void WriteKey(string strKey)
        {

            // Keys are joined with a comma and an HTML line break, so writing "A" then "B" yields
            // "A,<br>B".
            if (m_strKeys.Length > 0)
                m_strKeys = m_strKeys + ",<br>" + strKey;
            else
                m_strKeys = strKey;

        }

        public override string WriteKeyEnd()
        {

            // Keys are written to the response only on POST, but the joined string is returned
            // either way for the caller.
            if (this.m_context.Request.Method == "POST")
            {
                System.Diagnostics.Debug.WriteLine("action=InstantDelivery response with key = " + m_strKeys);
                this.WriteLine(m_strKeys);
            }

            return m_strKeys;

        }

        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {

            // Non-POST requests get no upgrade response body at all.
            if (this.m_context.Request.Method == "POST")
            {

               base.WriteUpgradeLicenseResponse(activationKey, msg, success);
                
            }

        }

        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            base.WriteRenewSubscriptionResponse(activationKey, msg, success);
        }

        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            // Writes the message alone, whatever the request method, with no key or success flag.
            this.WriteLine(msg);
        }

        public override string OrderID
        {
            get
            {

                if (!String.IsNullOrEmpty(this.orderID))
                    return this.orderID;

                // A missing query-string key yields null from the NameValueCollection indexer, so
                // callers can receive null rather than an empty string.
                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "orderId");
            }
        }

        public override string CustomerEmail
        {
            get
            {

                if (!String.IsNullOrEmpty(this.customerEmail))
                    return this.customerEmail;

                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerEmail");
            }
        }

        public override string CustomerName
        {
            get
            {

                if (!String.IsNullOrEmpty(this.customerName))
                    return this.customerName;

                // First and last names are looked up separately; the full "buyerName" field is
                // used only when both are empty.
                string sFirstName = this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerFirstName");
                string sFirstSurname = this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerLastName");

                string str = string.Empty;

                // Example: "Ann" and "Lee" give "Ann Lee"; a last name alone gives "Lee"; neither
                // gives the buyerName value, which may be null.
                if (string.IsNullOrEmpty(sFirstName))
                {
                    str = sFirstSurname;
                }
                else
                {
                    str = sFirstName;

                    if (!string.IsNullOrEmpty(sFirstSurname))
                    {
                        str = str + " " + sFirstSurname;
                    }

                }

                if (String.IsNullOrEmpty(str))
                {
                    str = this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerName");
                }


                return str;

            }
        }

        public override string CustomerCompany
        {
            get
            {

                if (!String.IsNullOrEmpty(this.customerCompany))
                    return this.customerCompany;

                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerCompany");
            }
        }

        public override string CustomerAddress1
        {
            get
            {

                if (!String.IsNullOrEmpty(this.customerAddress1))
                    return this.customerAddress1;

                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerAddress");
            }
        }

        public override string CustomerAddress2
        {
            get
            {

                if (!String.IsNullOrEmpty(this.customerAddress2))
                    return this.customerAddress2;

                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "address2");

            }
        }

        public override string CustomerCity
        {

            get
            {

                if (!String.IsNullOrEmpty(this.customerCity))
                    return this.customerCity;

                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerCity");

            }
        }

        public override string CustomerState
        {
            get
            {

                if (!String.IsNullOrEmpty(this.customerState))
                    return this.customerState;


                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerState");
            }
        }

        public override string CustomerZip
        {
            get
            {

                if (!String.IsNullOrEmpty(this.customerZip))
                    return this.customerZip;

                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerZip");
            }
        }

        public override string CustomerCountry
        {
            get
            {

                if (!String.IsNullOrEmpty(this.customerCountry))
                    return this.customerCountry;

                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerCountry");
            }
        }

        public override string CustomerPhone
        {
            get
            {

                if (!String.IsNullOrEmpty(this.customerPhone))
                    return this.customerPhone;

                return this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "buyerPhone");

            }
        }

        public override string CustomerIP
        {
            get
            {

                // Always empty; no IP address is taken from the request.
                return "";
            }
        }

        public override string CustomerNotes
        {
            get
            {

                return "";

            }
        }

        public override int Quantity
        {
            get
            {


                // -1 marks the quantity as not yet read; any other value is returned as cached.
                if (this.quantity != -1)
                    return this.quantity;

                int nValue = this.quantity;

                try
                {
                    // A missing key makes Int32.Parse receive null and throw, as does non-numeric
                    // text; the catch keeps nValue at -1.
                    nValue = Int32.Parse(this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "licenseQuantity"));
                }
                catch
                {

                }

                this.quantity = nValue;

                // Caches the result, defaulting to 1: "3" gives 3, a missing or bad value gives 1.
                // A parsed -1 also becomes 1.
                if (this.quantity == -1)
                    this.quantity = 1;

                return this.quantity;

            }
            
        }

        public override int MaintenancePlan
        {

            get
            {

                // Not cached; each read repeats the query-string then form lookup.
                int nMaintenancePlan = 0;
                string str = string.Empty;

                try
                {

                    str = this.FindJsonValue(QlmContext.HttpContextGetQueryString(this.m_context), "maintenanceLicense");

                }
                catch
                {

                }

                try
                {

                    // The form is consulted only when the query string lacks the value or has it
                    // empty.
                    if (string.IsNullOrEmpty(str))
                    {
                        str = RequestForm(this.m_context.Request, "maintenanceLicense");
                    }

                    if (!String.IsNullOrEmpty(str))
                    {
                        nMaintenancePlan = Int32.Parse(str);
                    }

                }
                catch
                {
                    // Unparseable text yields plan 0, the same as no plan.
                    nMaintenancePlan = 0;
                }

                return nMaintenancePlan;

            }
        }

        public override string ReceiptID
        {
            get
            {

                if (!String.IsNullOrEmpty(this.receiptID))
                    return this.receiptID;

                // Unlike the other fields, the receipt comes from the posted form, not the query
                // string, and the result is cached in the field even if empty.
                if (this.m_context != null)
                {
                    this.receiptID = RequestForm(this.m_context.Request, "receiptId");
                }

                return this.receiptID;

            }
        }

        public override List<WebHookAction> WebHookHandler(string json, QlmLicense qlmLicense, out string errorMessage, out string logMessage)
        {

            logMessage = "";


            errorMessage = "";

            StringBuilder debugLogMsg = new StringBuilder();
            StringBuilder sbErr = new StringBuilder();

            List<WebHookAction> _whactions = new List<WebHookAction>();


            try
            {

                // The payload is treated as flat name/value pairs; nested objects are not
                // searched.
                NameValueCollection coll = JsonConvert.DeserializeObject<NameValueCollection>(json);

                string subscriptionID = this.FindJsonValue(coll, "subscriptionId");

                // A subscription id adds a renewal action ahead of the key-delivery action, and it
                // also sets the order id that ManageProduct1 falls back to.
                if ((!String.IsNullOrEmpty(subscriptionID)))
                {

                    WebHookAction whAction = this.ManageSubscription1(coll, subscriptionID, ref debugLogMsg);

                    if (whAction != null)
                    {
                        _whactions.Add(whAction);
                    }
                }

                WebHookAction mainAction = this.ManageProduct1(coll, ref debugLogMsg);
                if (mainAction != null)
                {
                    _whactions.Add(mainAction);
                }

                System.Diagnostics.Debug.WriteLine("exit WebHookHandler");


            }
            catch (Exception ex)
            {
                // Any exception ends processing but still returns the actions built so far, with
                // the exception text in the log message.
                debugLogMsg.Append(Convert.ToString(ex));
            }
            finally
            {
                logMessage = Convert.ToString(debugLogMsg);
                errorMessage += Convert.ToString(sbErr);
            }

            return _whactions;

        }

        WebHookAction ManageSubscription1(NameValueCollection coll, String subscriptionID, ref StringBuilder sbLog)
        {

            NameValueCollection nvc = new NameValueCollection();
            WebHookAction whAction = ECommerceProvider.CreateNewWebHookAction();


            try
            {

                whAction.name = "RenewMaintenance1";

                // Both ids take the subscription id, so a payload with a subscriptionId but no
                // orderId still has an order id when ManageProduct1 runs.
                this.receiptID = subscriptionID;
                this.orderID = subscriptionID;

                // The action's name/value collection carries the ids the renewal action reads,
                // with a fixed "Provider" entry.
                nvc.Add("sOrderID", this.orderID);
                nvc.Add("sReceiptID", this.receiptID);
                nvc.Add("Provider", "Provider");


                whAction.nvc = nvc;

                sbLog.AppendFormat("Get license for subscription = {0}", subscriptionID);

            }
            catch (Exception ex)
            {
                sbLog.Append(ex.Message);
            }


            return whAction;

        }


        /// <summary>
        /// Builds the key-delivery action from the payload's orderId and email. Example: with
        /// subscriptionId "S1" and orderId "O9", this action gets "O9"; without an orderId it
        /// reuses "S1" from ManageSubscription1, or the earlier field value.
        /// </summary>
        WebHookAction ManageProduct1(NameValueCollection coll, ref StringBuilder sbLog)
        {
            WebHookAction whAction = ECommerceProvider.CreateNewWebHookAction();
            whAction.name = "SendLicenseKeys";
            // The ?? keeps the existing order id only when the key is absent, because the indexer
            // returns null; an empty string present in the payload still replaces it.
            this.orderID = this.FindJsonValue(coll, "orderId") ?? this.orderID;
            // Empty email rather than null when the payload lacks one.
            whAction.email = this.FindJsonValue(coll, "email") ?? string.Empty;
            whAction.nvc.Add("sOrderID", this.orderID);
            whAction.nvc.Add("Provider", "Provider");
            sbLog.AppendFormat("Get license for order = {0}", this.orderID);
            return whAction;
        }

        /// <summary>
        /// Plain indexer lookup: null for a missing key and, per NameValueCollection, comma-joined
        /// text when a key has several values.
        /// </summary>
        string FindJsonValue(NameValueCollection coll, string key)
        {


            return coll[key];
        }

        string FindPostValue(NameValueCollection coll, string key)
        {
            return coll[key];
        }


        /// <summary>
        /// Recomputes an HMAC-SHA256 of the raw message with the provider shared key and compares
        /// it with the signature header. The comparison is exact and case-sensitive string
        /// equality, so the helper's encoding must match the sender's. Any exception, such as a
        /// missing key, logs the message and returns false.
        /// </summary>
        bool ValidateHash(HttpContext context, string message, ref StringBuilder sbLog)
        {


            bool bRetVal = false;

            try
            {

                var req = context.Request;
                string sig = req.Headers["X-Chargify-Webhook-Signature-Hmac-Sha-256"];

                string hash = CalcHMACSHA256Hash(message, ProviderSharedKey);

                // Both signatures are logged so a mismatch can be compared by eye.
                sbLog.AppendFormat("Signature: {0}, CalculatedSignature: {1}", sig, hash);

                if (hash == sig)
                {
                    return true;
                }

            }
            catch (Exception ee)
            {
                sbLog.AppendFormat("Exception: {0}", ee.Message);
            }


            return bRetVal;

        }




    }

}
