/*
 * Adapts the shared e-commerce provider to FastSpring: it reads order, receipt, customer and
 * quantity values from the form and query string of the current request, checks form posts with an
 * MD5 signature, and checks webhooks with an HMAC-SHA256 header before turning "fulfillment"
 * events into WebHookAction entries. License keys are gathered in m_strKeys by WriteKey and then
 * either written to the response, when a request context exists, or stored in isResult otherwise.
 * SetPropertiesFromHashtable can fill orderID and receiptID ahead of time; the property getters
 * read the request only while their backing field is still blank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using QlmLicenseLib;
using QlmServerHelper;

namespace Qlmsvc
{
    public class FastSpring : ECommerceProvider
    {
        /// <summary>
        /// Form field holding the MD5 signature; ValidateRequest leaves it out of the signed
        /// payload.
        /// </summary>
        protected const string FORMKEY_SECURITY_REQUEST_HASH = "security_request_hash";
        /// <summary>
        /// HTTP_QUERY_ORDERID and HTTP_QUERY_REFERENCE share the value "reference". OrderID reads
        /// it from the form, while SetPropertiesFromHashtable copies the hashtable entry with this
        /// name into receiptID.
        /// </summary>
        protected const string HTTP_QUERY_ORDERID = "reference";
        protected const string HTTP_QUERY_REFERENCE = "reference";
        /// <summary>
        /// SetPropertiesFromHashtable copies the hashtable "id" entry into orderID; ReceiptID uses
        /// "id" from the form as its second choice.
        /// </summary>
        protected const string HTTP_QUERY_RECEIPTID = "id";
        protected const string HTTP_QUERY_FSID = "fsid";
        protected const string HTTP_QUERY_EMAIL = "email";
        protected const string HTTP_QUERY_FULLNAME = "name";
        protected const string HTTP_QUERY_FIRSTNAME = "first";
        protected const string HTTP_QUERY_LASTNAME = "last";
        protected const string HTTP_QUERY_COMPANY = "company";
        protected const string HTTP_QUERY_ADDRESS = "addressLine1";
        protected const string HTTP_QUERY_ADDRESS_2 = "addressLine2";
        protected const string HTTP_QUERY_CITY = "city";
        protected const string HTTP_QUERY_STATE = "region";
        protected const string HTTP_QUERY_ZIP = "postalCode";
        protected const string HTTP_QUERY_COUNTRY = "country";
        protected const string HTTP_QUERY_PHONE = "phone";
        protected const string HTTP_QUERY_MESSAGE = "message";
        protected const string HTTP_QUERY_MAINTENANCEPLANID = "maintenance_plan";
        protected const string HTTP_QUERY_FASTSPRING_QUANTITY = "quantity";
        /// <summary>
        /// The AVWORK names are the keys written into the name-value collection for "activate"
        /// webhook actions. Several of them equal the form field names above, so "name" serves both
        /// the full-name form field and the collection key.
        /// </summary>
        protected const string HTTP_QUERY_AVWORKNAME = "name";
        protected const string HTTP_QUERY_AVWORKPHONE = "phone";
        protected const string HTTP_QUERY_AVWORKCOMPANY = "company";
        protected const string HTTP_QUERY_AVWORKADDRESS = "address1";
        protected const string HTTP_QUERY_AVWORKCITY = "city";
        protected const string HTTP_QUERY_AVWORKSTATE = "state";
        protected const string HTTP_QUERY_AVWORKZIP = "zip";
        protected const string HTTP_QUERY_AVWORKCOUNTRY = "country";
        protected const string PARAM_ORDER_ID = "order_id";
        protected const string PARAM_INTERNAL_ORDER_ID = "internal_order_id";
        protected const string PARAM_EMAIL = "customer_email";
        protected const string PARAM_QUANTITY = "quantity";
        /// <summary>
        /// Default quantity string, used by AddProductSpecificFieldsToNameValueCollection when no
        /// quantity can be read.
        /// </summary>
        protected const string QTY_PROPERTY = "1";

        public FastSpring(QlmServerHelper.QlmContext qlmContext)
            : base(qlmContext)
        {
            SetDefaults();
        }

        public FastSpring(QlmServerHelper.QlmContext qlmContext, HttpContext m_context)
            : base(qlmContext, m_context)
        {
            SetDefaults();
        }

        /// <summary>
        /// Both constructors call this, so the provider name, timeout, retry count and event flag
        /// are the same whichever base constructor ran.
        /// </summary>
        private void SetDefaults()
        {
            InitializeProvider(17);
            RequestTimeout = 20;
            RetryCount = 0;
            ProviderName = "FastSpring";
            ShouldFireEvent = true;
        }

        private bool HasProperty(System.Dynamic.ExpandoObject obj, string propertyName)
        {
            // Casting to the dictionary view lets a missing member be tested without the exception
            // a dynamic member access would throw. A null object counts as having no members.
            return obj != null && ((IDictionary<string, object>)obj).ContainsKey(propertyName);
        }

        private string GetValue(System.Dynamic.ExpandoObject obj, string propertyName)
        {
            // Gives an empty string when the member is absent, and Convert.ToString turns a
            // present null value into an empty string as well.
            return HasProperty(obj, propertyName) ? Convert.ToString(((IDictionary<string, object>)obj)[propertyName]) : string.Empty;
        }

        private void AddPropertyIfPresent(NameValueCollection nvc, System.Dynamic.ExpandoObject obj, string key, string propertyName)
        {
            // Keys stay out of the collection when the JSON lacks the member, so consumers can
            // tell "not sent" apart from an empty value.
            if (HasProperty(obj, propertyName))
                nvc.Add(key, GetValue(obj, propertyName));
        }

        /// <summary>
        /// MD5 of the request values and the private key, as lower-case hex.
        /// </summary>
        private static string ComputeHash(string payload)
        {
            // Each hash byte is formatted with "x2", giving 32 lower-case hex characters.
            // ValidateRequest compares this with a case-sensitive string match, so the signature
            // must also be lower-case.
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(payload)).Select(b => b.ToString("x2")));
        }

        public override void ParseUrl(HttpContext context, Hashtable hashArguments, ref string errorMessage)
        {
            try
            {
                // The form's "referrer" is copied under the "is_avkey" key only when the hashtable
                // has no "referrer" entry and the form value is non-empty. A failure is reported
                // through errorMessage rather than thrown.
                if (!hashArguments.Contains("referrer"))
                {
                    string referrer = RequestForm(context.Request, "referrer");
                    if (!string.IsNullOrEmpty(referrer))
                        hashArguments["is_avkey"] = referrer;
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error extracting referrer. " + ex.Message;
            }
        }

        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            if (hashArguments == null)
                return;
            try
            {
                // The base mapping runs first, so the "id" and "reference" entries below overwrite
                // whatever the base set for orderID and receiptID. Any exception is swallowed,
                // which can leave only part of the values set.
                base.SetPropertiesFromHashtable(hashArguments);
                if (hashArguments.ContainsKey(HTTP_QUERY_RECEIPTID))
                    orderID = Convert.ToString(hashArguments[HTTP_QUERY_RECEIPTID]);
                if (hashArguments.ContainsKey(HTTP_QUERY_REFERENCE))
                    receiptID = Convert.ToString(hashArguments[HTTP_QUERY_REFERENCE]);
            }
            catch
            { }
        }

        /// <summary>
        /// Keys are collected only by WriteKey, so there is no header to write here.
        /// </summary>
        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
            // Nothing to do
        }

        public override void WriteKey(string strKey)
        {
            // Joins keys with ";": after WriteKey("A") and WriteKey("B"), m_strKeys is "A;B".
            // m_strKeys must be non-null before the first call, because its Length is read
            // directly.
            if (m_strKeys.Length > 0)
            {
                if (m_context != null)
                    m_strKeys += ";" + strKey;
                else
                    m_strKeys += ";" + strKey;
            }
            else
                m_strKeys = strKey;
        }

        public override string WriteKeyEnd()
        {
            string responseObj = string.Empty;
            // With a request context, the joined keys are written to the response and returned.
            // Without one, they go into isResult["licenses"] when isResult exists, and the method
            // returns an empty string.
            if (m_context != null)
            {
                if (m_context != null)
                {
                    responseObj = m_strKeys;
                    WriteResponse(m_strKeys);
                    return responseObj;
                }
            }
            if (isResult != null)
            {
                isResult["licenses"] = m_strKeys;
            }
            return responseObj;
        }

        // Send back the license key to the client
        public override void WriteEnd()
        {
            // With a context, the keys are written only once isResult carries a qlmLicense.
            // Without a context, the decision goes to WriteEndResponse, which then needs both
            // qlmContext and the stored flag.
            if (m_context != null)
            {
                if (isResult != null && isResult.qlmLicense != null)
                    WriteResponse(m_strKeys);
            }
            else
            {
                if (isResult != null && WriteEndResponse)
                    WriteResponse(m_strKeys);
            }
        }

        protected override bool WriteEndResponse
        {
            get
            {
                // The setter only stores the flag. While a request context exists, the getter
                // ignores that flag and answers from isResult.qlmLicense alone.
                if (m_context != null)
                {
                    if (isResult != null && isResult.qlmLicense != null)
                        return true;
                    return false;
                }
                else
                    return this.qlmContext != null && this.writeEndResponse;
            }
            set
            {
                this.writeEndResponse = value;
            }
        }

        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            // Only the message text is sent back to the caller.
            WriteResponse(msg);
        }

        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            // Not valid for this provider	
        }

        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            base.WriteRenewSubscriptionResponse(activationKey, msg, success);
        }

        protected override bool ValidateRequest(string payload, StringBuilder sbError, StringBuilder sbLog)
        {
            bool bIsValid = true;

            try
            {
                // With no shared key configured, the signature is not checked at all. The method
                // logs this and returns true.
                if (string.IsNullOrEmpty(ProviderSharedKey))
                {
                    sbLog.Append("Missing default product private key. Skipping request validation.");
                    sbLog.AppendLine();
                    return true;
                }

                // A signature can only be read from posted form data; a request without the hash
                // field fails validation.
                string strSignature = m_context.Request.Form[FORMKEY_SECURITY_REQUEST_HASH];
                if (string.IsNullOrEmpty(strSignature))
                {
                    sbError.Append("Missing security request hash. Request validation failed.");
                    sbError.AppendLine();
                    return false;
                }

                string[] excludedNames = new string[] { FORMKEY_SECURITY_REQUEST_HASH };
                // Every form key except the hash field is sorted with ordinal comparison, so
                // upper-case names come before lower-case ones (for example "Zip" before "city").
                // The payload argument passed in is replaced by the text built from these keys.
                string[] names = m_context.Request.Form.Keys.Where(x => !excludedNames.Contains(x)).OrderBy(x => x, StringComparer.Ordinal).ToArray();

                payload = string.Empty;
                foreach (string name in names)
                {
                    // Values are joined with no separator. For a form with id=7 and reference=R1,
                    // the keys sort as "id", "reference" and the payload becomes "7R1".
                    payload = string.Concat(payload, (string)m_context.Request.Form[name]);
                }
                string unsignedPayload = payload;
                // The key is appended after all values, so "7R1" plus the key is what gets hashed.
                // The log receives unsignedPayload, so the key never appears in it.
                payload = string.Concat(payload, ProviderSharedKey);	//append the default private product key. Mandatory.

                sbLog.AppendFormat("Payload: {0}", unsignedPayload);
                sbLog.AppendLine();

                string strHash = ComputeHash(payload);
                sbLog.AppendFormat("Computed Payload Hash: {0}", strHash);
                sbLog.AppendLine();

                sbLog.AppendFormat("Signature: {0}", strSignature);
                sbLog.AppendLine();

                // The match must be exact, character for character and in the same case.
                if (strHash != strSignature)
                {
                    bIsValid = false;
                    sbError.AppendFormat("Computed Payload Hash: {0}.\nConfigured Signature: {1}", strHash, strSignature);
                    sbError.AppendLine();
                }
                else
                {
                    sbLog.AppendFormat("Validation succeeded. Computed Payload Hash: {0} matches the signature {1}.", strHash, strSignature);
                    sbLog.AppendLine();
                }
            }
            catch (Exception ex)
            {
                sbError.Append(ex.Message);
                sbError.AppendLine();
            }

            return bIsValid;
        }

        protected override bool ValidateWebhookRequest(string payload, StringBuilder sbError, StringBuilder sbLog)
        {
            bool bIsValid = true;

            // Checks run only when a request context exists; without one, the method returns true.
            if (m_context != null)
            {
                /* privatekey */
                if (string.IsNullOrEmpty(ProviderSharedKey))
                {
                    sbLog.Append("Missing signature config value.");
                    sbLog.AppendLine();
                    return bIsValid;
                }

                /* x-fs-signature */
                string signature = RequestHeader(m_context, "x-fs-signature");
                if (string.IsNullOrEmpty(signature))
                {
                    sbError.Append("Missing http header 'x-fs-signature' value.");
                    sbError.AppendLine();
                    return false;
                }

                sbLog.AppendFormat("Signature: {0}", signature);
                sbLog.AppendLine();

                // The signature is computed over the payload string exactly as passed in. The
                // caller must therefore hand over the body text unchanged, because any
                // re-serialization changes the result.
                string computedSignature = CalcHMACSHA256HashBase64(payload, ProviderSharedKey);

                // The computed value must equal the x-fs-signature header string exactly.
                if (computedSignature != signature)
                {
                    bIsValid = false;
                    sbError.AppendFormat("Payload failed verification.\nConfigured Signature: {0}.\nComputed Payload Hash: {1}", signature, computedSignature);
                    sbError.AppendLine();
                }
                else
                {
                    sbLog.Append("Validation succeeded. Payload was secured using the xml private key.");
                    sbLog.AppendLine();
                }
            }

            return bIsValid;
        }

        public List<WebHookAction> WebHookHandler_v2(string json, out string errorMessage, out string logMessage)
        {
            // The JSON is not read: this returns a new empty list, and both messages are empty.
            errorMessage = string.Empty;
            logMessage = string.Empty;
            StringBuilder sbLog = new StringBuilder();
            StringBuilder sbError = new StringBuilder();
            List<WebHookAction> actions = new List<WebHookAction>();
            return actions;
        }

        public override List<WebHookAction> WebHookHandler(string json, QlmLicense qlmLicense, out string errorMessage, out string logMessage)
        {

            errorMessage = string.Empty;
            logMessage = string.Empty;
            StringBuilder sbLog = new StringBuilder();
            StringBuilder sbError = new StringBuilder();
            // On failed verification the method returns null rather than an empty list. Both out
            // messages stay empty in that case, because the builders are copied out only in the
            // finally block below.
            if (!ValidateWebhookRequest(json, sbError, sbLog))
                return null;
            List<WebHookAction> actions = new List<WebHookAction>();
            try
            {
                // ExpandoObjectConverter turns JSON objects into ExpandoObject instances and
                // arrays into List<object>. That is what lets HasProperty probe items and lets
                // tags be enumerated as key/value pairs.
                dynamic jsonObject = JsonConvert.DeserializeObject<System.Dynamic.ExpandoObject>(json, new ExpandoObjectConverter());
                Console.WriteLine(string.Format("FastSpring webhook: {0}", (object)jsonObject.ToString()));

                // Only events whose type equals "fulfillment", ignoring case, produce actions; all
                // other event types are skipped.
                foreach (dynamic evt in (IEnumerable<object>)jsonObject.events)
                {
                    string type = evt.type;
                    if (string.Compare(type, "fulfillment", true) != 0)
                        continue;

                    // If data, id, customer or address is missing, the dynamic access throws. The
                    // outer catch then stops all remaining events, but the actions already
                    // gathered are still returned.
                    string receiptId = evt.data.id;
                    dynamic customer = evt.data.customer;
                    dynamic address = evt.data.address;

                    foreach (var item in evt.data.items)
                    {
                        string productpath = item.product;
                        // Items with no "tags" member produce no action.
                        if (!HasProperty(item, "tags"))
                            continue;

                        // There is one action and one collection per item. Because action.nvc
                        // refers to this same collection, tags that come after the "path" tag
                        // still end up in the action's values.
                        WebHookAction action = new WebHookAction();
                        NameValueCollection nvc = new NameValueCollection();

                        foreach (var tag in item.tags)
                        {
                            if (tag.Key == "path")
                            {
                                string path = tag.Value;
                                sbLog.AppendFormat("Product path: {0}", path);
                                sbLog.AppendLine();

                                // The "renew" test runs first and is case-sensitive, so a path
                                // containing both "renew" and "activate" is handled as a renewal.
                                // A path containing neither adds no action, even though its other
                                // tags were collected.
                                if (path.Contains("renew"))
                                {
                                    string subscriptionID = string.Empty;
                                    string qty = "1";
                                    sbLog.AppendFormat("Subscription renewal:");
                                    sbLog.AppendLine();
                                    // If the item has no subscription member, the exception is
                                    // logged, subscriptionID stays empty and no quantity is added.
                                    // The renewal action is still added, with an empty
                                    // subscription value.
                                    try
                                    {
                                        subscriptionID = item.subscription;
                                        sbLog.AppendFormat("Subscription ID: {0}", subscriptionID);
                                        sbLog.AppendLine();
                                        qty = item.quantity.ToString();
                                        nvc.Add("quantity", qty);
                                        sbLog.AppendFormat("Quantity: {0}", qty);
                                        sbLog.AppendLine();
                                    }
                                    catch (Exception ex)
                                    {
                                        sbError.AppendFormat("Error: {0}", ex.Message);
                                    }
                                    action.name = path;
                                    // The receipt id comes from the event data, not from the item,
                                    // so every item in one event shares it.
                                    nvc.Add("id", receiptId);
                                    nvc.Add("subscription", subscriptionID);
                                    action.nvc = nvc;
                                    actions.Add(action);
                                }
                                else if (path.Contains("activate"))
                                {
                                    action.name = path;

                                    //customer data begin
                                    AddPropertyIfPresent(nvc, customer, "email", "email");
                                    // Names the customer lacks come back empty from GetValue, and
                                    // the full name is built from whichever parts exist.
                                    string first = GetValue(customer, "first");
                                    string last = GetValue(customer, "last");
                                    // "Ann" and "Lee" give "Ann Lee"; a last name alone gives
                                    // "Lee"; with neither, the "name" key is still added with an
                                    // empty value.
                                    string fullName = string.Empty;
                                    if (!string.IsNullOrEmpty(first))
                                        fullName = first;
                                    if (!string.IsNullOrEmpty(last))
                                    {
                                        if (!string.IsNullOrEmpty(fullName))
                                            fullName = fullName + " ";
                                        fullName = fullName + last;
                                    }
                                    nvc.Add(HTTP_QUERY_AVWORKNAME, fullName);
                                    AddPropertyIfPresent(nvc, customer, HTTP_QUERY_AVWORKPHONE, "phone");
                                    AddPropertyIfPresent(nvc, customer, HTTP_QUERY_AVWORKCOMPANY, "company");
                                    // JSON address names are mapped to the collection keys here:
                                    // addressLine1 becomes "address1" and locality becomes "city",
                                    // while addressLine2 keeps its own name.
                                    AddPropertyIfPresent(nvc, address, HTTP_QUERY_AVWORKADDRESS, "addressLine1");
                                    AddPropertyIfPresent(nvc, address, HTTP_QUERY_ADDRESS_2, "addressLine2");
                                    AddPropertyIfPresent(nvc, address, HTTP_QUERY_AVWORKCITY, "locality");
                                    AddPropertyIfPresent(nvc, address, HTTP_QUERY_AVWORKSTATE, "region");
                                    AddPropertyIfPresent(nvc, address, HTTP_QUERY_AVWORKZIP, "postalCode");
                                    AddPropertyIfPresent(nvc, address, HTTP_QUERY_AVWORKCOUNTRY, "country");
                                    //customer data end

                                    action.nvc = nvc;
                                    actions.Add(action);
                                }
                            }
                            else
                            {
                                // Any tag other than "path" is copied as a string pair. A null tag
                                // value makes ToString throw, and the outer catch then stops
                                // processing.
                                sbLog.AppendFormat("Tag: {0}={1}", tag.Key, tag.Value.ToString());
                                sbLog.AppendLine();
                                nvc.Add(tag.Key, tag.Value.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception errEx)
            {
                // An error ends processing of the remaining items and events, while the actions
                // already collected are still returned.
                sbError.AppendFormat("Error: {0}", errEx.Message);
            }
            finally
            {
                logMessage = sbLog.ToString();
                // Any error text is added after whatever errorMessage already holds.
                errorMessage = errorMessage + sbError.ToString();
            }
            return actions;
        }

        /// <summary>
        /// Reads the subscription in one of two shapes: a plain string, with the quantity taken
        /// from the item itself, or a nested dictionary holding both "subscription" and "quantity".
        /// In any other shape, the outputs stay "" and "1" and nothing is added.
        /// </summary>
        private void AddProductSpecificFieldsToNameValueCollection(Dictionary<string, object> item, NameValueCollection nvc, StringBuilder sbLog, StringBuilder sbError, out string subscriptionID, out string quantity)
        {
            subscriptionID = string.Empty;
            quantity = QTY_PROPERTY;
            // This dictionary lookup is outside the try blocks, so an item with no "subscription"
            // key makes the method throw a KeyNotFoundException to its caller.
            object subscription = item["subscription"];
            if (subscription is string)
            {
                try
                {
                    subscriptionID = (string)subscription;
                    sbLog.AppendFormat("Subscription ID: {0}", subscriptionID);
                    sbLog.AppendLine();
                    // If the quantity key is missing, the exception is logged. subscriptionID
                    // keeps the value set above, while quantity stays "1" and nothing is added to
                    // the collection.
                    quantity = Convert.ToString(item[HTTP_QUERY_FASTSPRING_QUANTITY]);
                    sbLog.AppendFormat("Quantity: {0}", quantity);
                    sbLog.AppendLine();
                    nvc.Add(HTTP_QUERY_FASTSPRING_QUANTITY, quantity);
                    return;
                }
                catch (Exception ex)
                {
                    sbError.AppendFormat("Error: {0}", ex.Message);
                    return;
                }
            }
            var itemDict = subscription as Dictionary<string, object>;
            if (itemDict != null)
            {
                try
                {
                    subscriptionID = Convert.ToString(itemDict["subscription"]);
                    sbLog.AppendFormat("Subscription ID: {0}", subscriptionID);
                    sbLog.AppendLine();
                    quantity = Convert.ToString(itemDict[HTTP_QUERY_FASTSPRING_QUANTITY]);
                    sbLog.AppendFormat("Quantity: {0}", quantity);
                    sbLog.AppendLine();
                    nvc.Add(HTTP_QUERY_FASTSPRING_QUANTITY, quantity);
                    return;
                }
                catch (Exception ex)
                {
                    sbError.AppendFormat("Error: {0}", ex.Message);
                }
            }
        }

        public override string OrderID
        {
            get
            {
                // The order id is tried from the form fields "reference", "order_id" and
                // "internal_order_id", in that order. A non-blank result is cached in orderID, so
                // the request is not read again; a blank result is looked up afresh on the next
                // read.
                if (string.IsNullOrWhiteSpace(orderID))
                {
                    if (m_context != null)
                    {
                        orderID = RequestForm(m_context.Request, HTTP_QUERY_ORDERID);
                        if (String.IsNullOrEmpty(orderID))
                            orderID = RequestForm(m_context.Request, PARAM_ORDER_ID);
                        if (String.IsNullOrEmpty(orderID))
                            orderID = RequestForm(m_context.Request, PARAM_INTERNAL_ORDER_ID);
                    }
                }
                return orderID;
            }
        }

        public override string ReceiptID
        {
            get
            {
                // The receipt id is tried from "fsid" first and then from "id", and is cached the
                // same way as OrderID.
                if (string.IsNullOrWhiteSpace(receiptID))
                {
                    if (m_context != null)
                    {
                        receiptID = RequestForm(m_context.Request, HTTP_QUERY_FSID);
                        if (String.IsNullOrEmpty(receiptID))
                            receiptID = RequestForm(m_context.Request, HTTP_QUERY_RECEIPTID);
                    }
                }
                return receiptID;
            }
        }

        public override string CustomerEmail
        {
            get
            {
                // Unlike the other getters, this one tests IsNullOrEmpty, so a cached value of
                // only spaces is returned as is. The lookup tries "email" and then
                // "customer_email".
                if (string.IsNullOrEmpty(customerEmail))
                {
                    if (m_context != null)
                    {
                        customerEmail = RequestForm(m_context.Request, HTTP_QUERY_EMAIL);
                        if (String.IsNullOrEmpty(customerEmail))
                            customerEmail = RequestForm(m_context.Request, PARAM_EMAIL);
                    }
                }
                return customerEmail;
            }
        }

        public override string CustomerName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customerName))
                {
                    if (m_context != null)
                    {
                        // The name read here is returned without being stored in customerName, so
                        // each read goes back to the request. When "name" is empty, first and last
                        // are joined with a space: "Ann" with no last name gives "Ann ", and
                        // neither part gives " ".
                        string name = RequestForm(m_context.Request, HTTP_QUERY_FULLNAME);
                        if (String.IsNullOrEmpty(name))
                        {
                            string first = RequestForm(m_context.Request, HTTP_QUERY_FIRSTNAME);
                            string last = RequestForm(m_context.Request, HTTP_QUERY_LASTNAME);
                            name = first + " " + last;
                        }
                        return name;
                    }
                }
                return customerName;
            }
        }

        public override string CustomerCompany
        {
            get
            {
                // This and the address, city, state, zip, country, phone and notes getters below
                // return the form value directly without caching it. Without a context they return
                // the backing field, even when it is blank.
                if (string.IsNullOrWhiteSpace(customerCompany))
                {
                    if (m_context != null)
                        return RequestForm(m_context.Request, HTTP_QUERY_COMPANY);
                }
                return customerCompany;
            }
        }

        public override string CustomerAddress1
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customerAddress1))
                {
                    if (m_context != null)
                        return RequestForm(m_context.Request, HTTP_QUERY_ADDRESS);
                }
                return customerAddress1;
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customerAddress2))
                {
                    if (m_context != null)
                        return RequestForm(m_context.Request, HTTP_QUERY_ADDRESS_2);
                }
                return customerAddress2;
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customerCity))
                {
                    if (m_context != null)
                        return RequestForm(m_context.Request, HTTP_QUERY_CITY);
                }
                return customerCity;
            }
        }

        public override string CustomerState
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customerState))
                {
                    if (m_context != null)
                        return RequestForm(m_context.Request, HTTP_QUERY_STATE);
                }
                return customerState;
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customerZip))
                {
                    if (m_context != null)
                        return RequestForm(m_context.Request, HTTP_QUERY_ZIP);
                }
                return customerZip;
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customerCountry))
                {
                    if (m_context != null)
                        return RequestForm(m_context.Request, HTTP_QUERY_COUNTRY);
                }
                return customerCountry;
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customerPhone))
                {
                    if (m_context != null)
                        return RequestForm(m_context.Request, HTTP_QUERY_PHONE);
                }
                return customerPhone;
            }
        }

        //no attribute in table
        public override string CustomerIP
        {
            get
            {
                // The value is always an empty string; no request field is read.
                return "";
            }
        }

        public override string CustomerNotes
        {
            get
            {
                if (string.IsNullOrWhiteSpace(customerNotes))
                {
                    if (m_context != null)
                        return RequestForm(m_context.Request, HTTP_QUERY_MESSAGE);
                }
                return customerNotes;
            }
        }

        public override int Quantity
        {
            get
            {
                // The normalized value is written back into quantity. After the first read,
                // RawQuantity therefore no longer sees -1 and stops reading the request; a missing
                // quantity settles at 1.
                quantity = RawQuantity;
                if (quantity == -1)
                    quantity = 1;
                return quantity;
            }
        }

        public override int RawQuantity
        {
            get
            {
                // A quantity of -1 means "not yet read". Any other value is returned without
                // looking at the request.
                if (quantity != -1)
                    return quantity;
                if (m_context != null)
                {
                    int qty = quantity;
                    string strqty = string.Empty;
                    try
                    {
                        // The query string takes priority, and the form is read only when it gives
                        // nothing. "3" gives 3, while "abc" or an empty value leaves -1, which is
                        // stored and retried on the next read.
                        strqty = RequestQueryString(m_context.Request, PARAM_QUANTITY);
                    }
                    catch
                    { }

                    try
                    {
                        if (String.IsNullOrEmpty(strqty))
                        {
                            strqty = RequestForm(m_context.Request, PARAM_QUANTITY);
                        }

                        if (!string.IsNullOrEmpty(strqty))
                            qty = Convert.ToInt32(strqty);
                    }
                    catch
                    { }

                    quantity = qty;
                    return quantity;
                }
                return quantity;
            }
        }

        private string GetItemParameterValue(string property)
        {
            if (m_context != null)
            {
                // The "items" value is taken from the query string first and from the form second.
                // When neither has it, the property is read as a plain form field instead.
                string itemsParamWithUrlEncoding = RequestQueryString(m_context.Request, "items");
                if (String.IsNullOrEmpty(itemsParamWithUrlEncoding))
                {
                    itemsParamWithUrlEncoding = RequestForm(m_context.Request, "items");
                }
                if (!string.IsNullOrEmpty(itemsParamWithUrlEncoding))
                {
                    char[] splitChars = { '=' };
                    // Only '=' is split on, and empty pieces are dropped. "maintenance_plan=12"
                    // yields "12", but "a=1&maintenance_plan=5" splits into "a",
                    // "1&maintenance_plan", "5" and finds nothing. A doubled "==" also shifts the
                    // name/value pairing.
                    string[] itemProperties = itemsParamWithUrlEncoding.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                    int i = 0;
                    while (i < itemProperties.Length)
                    {
                        // Names sit at even positions and are compared ignoring case. A name in
                        // the last position has no value and is skipped, so the method returns an
                        // empty string.
                        if (i + 1 < itemProperties.Length && String.Compare(itemProperties[i], property, true) == 0)
                        {
                            return itemProperties[i + 1];
                        }
                        i = i + 2;
                    }
                }
                else
                {
                    return RequestForm(m_context.Request, property);
                }
            }
            return string.Empty;
        }

        public override int MaintenancePlan
        {
            get
            {
                // With a context, the plan is read from the request on every call and never
                // cached. An empty or non-integer value gives 0; without a context, the stored
                // maintenancePlan is returned.
                if (m_context != null)
                {
                    string p = GetItemParameterValue(HTTP_QUERY_MAINTENANCEPLANID);
                    try
                    {
                        if (string.IsNullOrEmpty(p))
                            maintenancePlan = 0;
                        else
                            maintenancePlan = Convert.ToInt32(p);
                    }
                    catch { maintenancePlan = 0; }
                }
                return maintenancePlan;
            }
        }
    }
}
