/*
 * Adapts the shared e-commerce order flow to QuickBooks payment webhooks and request fields.
 * WebHookHandler parses a JSON body and turns each "payment.received" or "payment.refunded" event
 * into a getLicenseKeys action, built by QuickBooksCreateAction from the customer object, followed
 * by one updateLicense or updatenotes action per listed product. Keys written by the licensing
 * flow collect in the inherited m_strKeys and go to the response in WriteKeyEnd. Most customer and
 * order properties return their inherited backing field and fall back to the request's query
 * string when that field is empty. Several response writers answer only when the form's referrer
 * matches a string table entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QlmLicenseLib;
using QlmServerHelper;
using QlmServerUtils;

namespace Qlmsvc
{
    /// <summary>
    /// Overrides ECommerceProvider's request parsing, response writers and order accessors; the
    /// fields it reads, such as m_strKeys, isResult, m_context and the customer values, are
    /// inherited from the base.
    /// </summary>
    public class QuickBooks : ECommerceProvider
    {
        /// <summary>
        /// Reads the QuickBooks settings, which are only logged, and maps a product SKU to the URL
        /// arguments of each per-product action.
        /// </summary>
        private QlmServerPropertyMgr _propertyMgr;

        /// <summary>
        /// Builds the provider without an HttpContext argument; both constructors create the
        /// property manager from the same QlmContext.
        /// </summary>
        public QuickBooks(QlmContext qlmContext)
            : base(qlmContext)
        {
            _propertyMgr = new QlmServerPropertyMgr(qlmContext);
        }

        /// <summary>
        /// Passes the HttpContext on to the base, which gives m_context for the request reads done
        /// by the properties and response writers below.
        /// </summary>
        public QuickBooks(QlmContext qlmContext, HttpContext m_context) : base(qlmContext, m_context)
        {
            _propertyMgr = new QlmServerPropertyMgr(qlmContext);
        }

        /// <summary>
        /// Copies the form's "referrer" into hashArguments under "is_avkey", but only when the
        /// table has no "referrer" entry and the form value is non-empty. For example, an empty
        /// table and referrer=abc leave is_avkey=abc. An exception goes into errorMessage instead
        /// of being thrown.
        /// </summary>
        public override void ParseUrl(
          HttpContext context,
          Hashtable hashArguments,
          ref string errorMessage)
        {
            try
            {
                if (hashArguments.Contains("referrer"))
                    return;
                string referrer = RequestForm(context.Request, "referrer");
                if (string.IsNullOrEmpty(referrer))
                    return;
                hashArguments["is_avkey"] = referrer;
            }
            catch (Exception ex)
            {
                errorMessage = "Error extracting referrer. " + ex.Message;
            }
        }

        /// <summary>
        /// Writes no header; keys are only collected by WriteKey and emitted by WriteKeyEnd.
        /// </summary>
        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
        }

        /// <summary>
        /// Builds a comma-separated list. Calls with K1 and then K2 leave "K1,K2"; the first key
        /// has no leading comma because the list is still empty.
        /// </summary>
        public override void WriteKey(string strKey)
        {
            if (!string.IsNullOrEmpty(this.m_strKeys))
                this.m_strKeys = this.m_strKeys + "," + strKey;
            else
                this.m_strKeys = strKey;
        }

        /// <summary>
        /// The list is written and returned only when there is an HTTP context; without one, an
        /// empty string is returned even if keys were collected.
        /// </summary>
        public override string WriteKeyEnd()
        {
            string keys = string.Empty;
            if (this.m_context != null)
            {
                keys = this.m_strKeys;
                WriteResponse(this.m_strKeys);
            }
            return keys;
        }

        /// <summary>
        /// For the matching referrer, the result message is written only on success. For any other
        /// referrer it is written whenever WriteEndResponse is set, whether or not the result
        /// succeeded. m_context must be set, because its Request is read without a check.
        /// </summary>
        public override void WriteEnd()
        {
            if (string.Equals(RequestForm(this.m_context.Request, "referrer"), StringTable.GetString2(673792)))
            {
                if (this.isResult != null && this.isResult.Success)
                    WriteResponse(this.isResult.ErrorMessage);
            }
            else if (this.isResult != null && this.WriteEndResponse)
            {
                WriteResponse(this.isResult.ErrorMessage);
            }
        }

        /// <summary>
        /// Only the message is written; the activation key is not part of the response.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse(msg);
        }

        /// <summary>
        /// Delegates to the base writer only when the form's referrer equals the string table
        /// entry; otherwise nothing is written.
        /// </summary>
        public override void WriteUpgradeLicenseResponse(
          string activationKey,
          string msg,
          bool success)
        {
            if (!string.Equals(RequestForm(this.m_context.Request, "referrer"), StringTable.GetString2(673799)))
                return;
            base.WriteUpgradeLicenseResponse(activationKey, msg, success);
        }

        /// <summary>
        /// Same referrer gate as the upgrade response, against a different string table entry.
        /// </summary>
        public override void WriteRenewSubscriptionResponse(
          string activationKey,
          string msg,
          bool success)
        {
            if (!string.Equals(RequestForm(this.m_context.Request, "referrer"), StringTable.GetString2(674173)))
                return;
            base.WriteRenewSubscriptionResponse(activationKey, msg, success);
        }

        /// <summary>
        /// Returns the value as text, or an empty string when the key is missing, the value is
        /// null, or conversion throws. For example, {"key": 123} gives "123".
        /// </summary>
        private string GetVal(Dictionary<string, object> item, string property)
        {
            try
            {
                if (item.ContainsKey(property) && item[property] != null)
                    return Convert.ToString(item[property]);
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// The body must be a JSON object. Each property whose value is an array contributes only
        /// its first element as an event. Log and error text are set in the finally block, so when
        /// an exception stops the loop the caller still gets the partial log and every action added
        /// before the failure.
        /// </summary>
        public override List<WebHookAction> WebHookHandler(
      string jsonString,
      QlmLicense qlmLicense,
      out string errorMessage,
      out string logMessage)
        {
            errorMessage = string.Empty;
            logMessage = string.Empty;
            StringBuilder sbError = new StringBuilder();
            StringBuilder sbLog = new StringBuilder();
            sbLog.AppendFormat(StringTable.GetString2(674086));
            sbLog.AppendLine();
            List<WebHookAction> webHookActions = new List<WebHookAction>();
            string settings = null;
            // The settings are read only so they can be written into the log; nothing else here
            // uses them.
            _propertyMgr.ReadQuickBooksSettings(false, ref settings);
            sbLog.AppendFormat(StringTable.GetString2(674048), settings);
            sbLog.AppendLine();
            try
            {
                // Properties whose values are not arrays are skipped without a log entry.
                foreach (KeyValuePair<string, JToken> keyValuePair in JsonConvert.DeserializeObject<JObject>(jsonString))
                {
                    Debug.WriteLine(Convert.ToString(keyValuePair.Key));
                    JArray jarray = keyValuePair.Value as JArray;
                    if (jarray != null)
                    {
                        // Only element 0 is read. An empty array, or an entity without "name" or
                        // "id", throws, and the catch below then abandons all remaining
                        // properties.
                        Dictionary<string, object> entity = jarray[0].ToObject<Dictionary<string, object>>();
                        string eventName = Convert.ToString(entity["name"]);
                        string entityId = Convert.ToString(entity["id"]);
                        sbLog.AppendFormat(StringTable.GetString2(676452), entityId, eventName);
                        sbLog.AppendLine();

                        // The event name is compared case-insensitively. Other events only add a
                        // log line.
                        if (string.Compare(eventName, "payment.received", true) == 0 || string.Compare(eventName, "payment.refunded", true) == 0)
                        {
                            // The customer action is added before the product actions, so a
                            // payment yields getLicenseKeys first and then one action per product.
                            WebHookAction webHookAction = this.QuickBooksCreateAction(entity, sbError, sbLog);
                            if (webHookAction != null)
                                webHookActions.Add(webHookAction);
                            // "products" must be present and be an array; otherwise the cast or
                            // lookup throws and processing stops.
                            foreach (JToken jtoken in (JArray)entity["products"])
                            {
                                Dictionary<string, object> product = jtoken.ToObject<Dictionary<string, object>>();
                                this.GetVal(product, "productId");
                                string productCode = this.GetVal(product, "productCode");
                                string productKey = this.GetVal(product, "key");
                                if (!string.IsNullOrEmpty(productKey))
                                {
                                    // Normalises a decimal key, so "00042" becomes "42". A
                                    // non-numeric or out-of-range key throws and ends processing
                                    // of the body.
                                    ulong keyValue = Convert.ToUInt64(productKey);
                                    productKey = keyValue.ToString();
                                }
                                else
                                {
                                    // An empty key is replaced by a fixed string table value, so
                                    // the "key" argument below is never empty.
                                    productKey = StringTable.GetString2(683148);
                                }
                                // The SKU comes from a string-table-named field and falls back to
                                // productCode. It selects the server property that becomes the
                                // action's urlArgs.
                                string sku = this.GetVal(product, StringTable.GetString2(683150));
                                if (!string.IsNullOrEmpty(sku))
                                {
                                    sbLog.AppendFormat(StringTable.GetString2(683138), sku);
                                    sbLog.AppendLine();
                                }
                                else
                                {
                                    sku = productCode;
                                    sbLog.AppendFormat(StringTable.GetString2(680260), sku);
                                    sbLog.AppendLine();
                                }
                                string variantId = this.GetVal(product, "variantId");
                                sbLog.AppendFormat(StringTable.GetString2(680215), variantId);
                                sbLog.AppendLine();
                                string options = this.GetVal(product, "options");
                                if (!string.IsNullOrEmpty(options))
                                {
                                    // Options are HTML-decoded before the comparison below, so
                                    // "&amp;" arrives as "&".
                                    options = WebUtility.HtmlDecode(options);
                                    sbLog.AppendFormat(StringTable.GetString2(687819), options);
                                    sbLog.AppendLine();
                                }
                                // updateLicense is chosen only when variantId is non-empty and the
                                // decoded options exactly match the string table value
                                // (case-sensitive). Anything else, including missing options,
                                // leads to updatenotes.
                                if (!string.IsNullOrEmpty(variantId) && string.Compare(options, StringTable.GetString2(687799)) == 0)
                                {
                                    sbLog.AppendFormat("Payment");
                                    sbLog.AppendLine();
                                    NameValueCollection nameValueCollection = new NameValueCollection();
                                    WebHookAction licenseAction = new WebHookAction();
                                    licenseAction.name = "updateLicense";
                                    // Looks up the "products" server property for this SKU; the
                                    // result is logged and passed as the action's URL arguments.
                                    licenseAction.urlArgs = this._propertyMgr.GetServerProperty(this.m_context, "products", sku, "");
                                    sbLog.AppendFormat(StringTable.GetString2(688016), licenseAction.urlArgs);
                                    sbLog.AppendLine();
                                    // Both actions carry the event id and key; only the license
                                    // action also carries the variant id.
                                    nameValueCollection.Add(StringTable.GetString2(685413), entityId);
                                    nameValueCollection.Add("key", productKey);
                                    nameValueCollection.Add(StringTable.GetString2(755633), variantId);
                                    licenseAction.nvc = nameValueCollection;
                                    // License updates never send mail.
                                    licenseAction.sendMail = false;
                                    webHookActions.Add(licenseAction);
                                }
                                else
                                {
                                    sbLog.AppendFormat(StringTable.GetString2(687764));
                                    sbLog.AppendLine();
                                    NameValueCollection nameValueCollection = new NameValueCollection();
                                    WebHookAction notesAction = new WebHookAction();
                                    notesAction.name = "updatenotes";
                                    notesAction.urlArgs = this._propertyMgr.GetServerProperty(this.m_context, "products", sku, "");
                                    sbLog.AppendFormat(StringTable.GetString2(688016), notesAction.urlArgs);
                                    sbLog.AppendLine();
                                    nameValueCollection.Add(StringTable.GetString2(685413), entityId);
                                    nameValueCollection.Add("key", productKey);
                                    notesAction.nvc = nameValueCollection;
                                    // Mail defaults to on. WEBHOOK_SEND_MAIL overrides it only
                                    // when it parses as a bool: "false" turns mail off, while "no"
                                    // is ignored and leaves mail on.
                                    bool flag = true;
                                    if (this.m_context != null)
                                    {
                                        string strWebhookSendMail = RequestQueryString(this.m_context.Request, "WEBHOOK_SEND_MAIL");
                                        if (!string.IsNullOrEmpty(strWebhookSendMail) && bool.TryParse(strWebhookSendMail, out bool result))
                                            flag = result;
                                    }
                                    notesAction.sendMail = flag;
                                    webHookActions.Add(notesAction);
                                }
                            }
                        }
                        else
                        {
                            sbLog.AppendFormat(StringTable.GetString2(755586), eventName);
                            sbLog.AppendLine();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only exceptions caught here reach the error text; QuickBooksCreateAction logs
                // its own exceptions to sbLog.
                sbError.Append($"Exception in Qlmsvc.QuickBooks.WebHookHandler: {ex.Message}");
            }
            finally
            {
                logMessage = sbLog.ToString();
                errorMessage = sbError.ToString();
            }
            return webHookActions;
        }

        /// <summary>
        /// When first_name has a value, it is added under both first_name and firstname. Otherwise
        /// a firstname value, if present, is added under firstname. For example,
        /// {"first_name":"Ann"} gives first_name=Ann and firstname=Ann.
        /// </summary>
        private void AddToNvc(
          NameValueCollection nvc,
          Dictionary<string, object> billingAddress)
        {
            string firstName = this.GetDictVal(billingAddress, "first_name");
            if (!string.IsNullOrEmpty(firstName))
            {
                nvc.Add("first_name", firstName);
                string billingFirstName = this.GetDictVal(billingAddress, "first_name");
                if (!string.IsNullOrEmpty(billingFirstName))
                    nvc.Add("firstname", billingFirstName);
                else
                    this.AddToNvc(nvc, billingAddress, "firstname");
            }
            else
            {
                this.AddToNvc(nvc, billingAddress, "firstname");
                this.AddToNvc(nvc, billingAddress, "first_name");
            }
        }

        /// <summary>
        /// Always returns an action named getLicenseKeys. Its nvc and sendMail are set only when
        /// the customer is present and every step succeeds; a missing "customer" key or a bad cast
        /// is logged and the bare action is still returned.
        /// </summary>
        private WebHookAction QuickBooksCreateAction(
          Dictionary<string, object> qb_orders,
          StringBuilder sbError,
          StringBuilder sbLog)
        {
            NameValueCollection nameValueCollection = new NameValueCollection();
            WebHookAction webHookAction = new WebHookAction();
            webHookAction.name = "getLicenseKeys";
            try
            {
                object customer = qb_orders["customer"];
                if (customer != null)
                {
                    // The customer value must be a JObject; any other type makes the cast throw
                    // into the catch below.
                    Dictionary<string, object> customerData = ((JObject)customer).ToObject<Dictionary<string, object>>();
                    string customerName = this.GetDictVal(customerData, "displayName");
                    // displayName takes precedence. Otherwise the name is built from givenName and
                    // familyName, either of which may be absent.
                    if (string.IsNullOrEmpty(customerName))
                    {
                        string givenName = this.GetDictVal(customerData, "givenName");
                        string familyName = this.GetDictVal(customerData, "familyName");
                        if (!string.IsNullOrEmpty(givenName))
                            customerName = givenName;
                        if (!string.IsNullOrEmpty(familyName))
                        {
                            if (!string.IsNullOrEmpty(customerName))
                                customerName += "";
                            customerName += familyName;
                        }
                    }
                    // The email is added only when non-empty. It is also stored in customerEmail,
                    // so the CustomerEmail getter returns it without reading the request.
                    string email = this.AddToNvc(nameValueCollection, customerData, "email");
                    this.customerEmail = email;
                    // The name is added even when it is empty.
                    nameValueCollection.Add(StringTable.GetString2(765843), customerName);
                    // Each of these fields is added under its string table key, and only when it
                    // has a value.
                    this.AddToNvc(nameValueCollection, customerData, StringTable.GetString2(765863));
                    this.AddToNvc(nameValueCollection, customerData, StringTable.GetString2(765778));
                    this.AddToNvc(nameValueCollection, customerData, StringTable.GetString2(765806));
                    this.AddToNvc(nameValueCollection, customerData, StringTable.GetString2(765179));
                    this.AddToNvc(nameValueCollection, customerData, StringTable.GetString2(765868));
                    this.AddToNvc(nameValueCollection, customerData, StringTable.GetString2(765174));
                    // First-name keys are handled by the two-argument overload.
                    this.AddToNvc(nameValueCollection, customerData);
                    webHookAction.nvc = nameValueCollection;
                    webHookAction.sendMail = false;
                }
            }
            catch (Exception ex)
            {
                sbLog.Append($"Exception in Qlmsvc.QuickBooks.QuickBooksCreateAction: {ex.Message}");
            }
            return webHookAction;
        }

        /// <summary>
        /// A missing key makes the indexer throw; the empty catch turns that, a null value or a
        /// failed conversion into an empty string.
        /// </summary>
        private string GetDictVal(Dictionary<string, object> dict, string property)
        {
            try
            {
                if (dict[property] != null)
                    return Convert.ToString(dict[property]);
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Adds the tag only when it has a value and returns the value either way, so callers such
        /// as the email step can reuse it.
        /// </summary>
        private string AddToNvc(
          NameValueCollection nvc,
          Dictionary<string, object> billingAddress,
          string tag)
        {
            string val = this.GetDictVal(billingAddress, tag);
            if (!string.IsNullOrEmpty(val))
                nvc.Add(tag, val);
            return val;
        }

        /// <summary>
        /// Read lazily from the query string and cached once it is non-empty; while it stays empty,
        /// each read queries again.
        /// </summary>
        public override string OrderID
        {
            get
            {
                if (string.IsNullOrEmpty(orderID) && m_context != null)
                    orderID = RequestQueryString(m_context.Request, "OrderClass.id");
                return orderID;
            }
        }

        /// <summary>
        /// Tries OrderClass.id, then id, then DocNumber. A request with only ?DocNumber=1001 gives
        /// "1001", which is cached; if all are empty, the next read tries again.
        /// </summary>
        public override string ReceiptID
        {
            get
            {
                if (string.IsNullOrEmpty(receiptID) && m_context != null)
                {
                    receiptID = RequestQueryString(m_context.Request, "OrderClass.id");
                    if (string.IsNullOrEmpty(receiptID))
                        receiptID = RequestQueryString(m_context.Request, "id");
                    if (string.IsNullOrEmpty(receiptID))
                        receiptID = RequestQueryString(m_context.Request, "DocNumber");
                }
                return receiptID;
            }
        }

        /// <summary>
        /// A value set by QuickBooksCreateAction wins; the query string is read only while
        /// customerEmail is empty.
        /// </summary>
        public override string CustomerEmail
        {
            get
            {
                if (string.IsNullOrEmpty(customerEmail) && m_context != null)
                    customerEmail = RequestQueryString(m_context.Request, "OrderClass.email");
                return customerEmail;
            }
        }

        /// <summary>
        /// The value from the request is returned but not stored, so each read queries again.
        /// Without a customer name, first and last names are joined with a space; when both are
        /// missing, the result is " ".
        /// </summary>
        public override string CustomerName
        {
            get
            {
                if (string.IsNullOrEmpty(customerName) && m_context != null)
                {
                    string name = RequestQueryString(m_context.Request, "OrderClass.customer.name");
                    if (string.IsNullOrEmpty(name))
                    {
                        string firstName = RequestQueryString(m_context.Request, "OrderClass.billingAddress.first_name");
                        string lastName = RequestQueryString(m_context.Request, "OrderClass.billingAddress.last_name");
                        name = firstName + " " + lastName;
                    }
                    return name;
                }
                return customerName;
            }
        }

        /// <summary>
        /// This getter and the address, city, state, zip, country and phone getters below share one
        /// pattern: the inherited field if set, otherwise the matching OrderClass.billingAddress
        /// query value, which is not cached.
        /// </summary>
        public override string CustomerCompany
        {
            get
            {
                if (string.IsNullOrEmpty(customerCompany) && m_context != null)
                    return RequestQueryString(m_context.Request, "OrderClass.billingAddress.company");
                return customerCompany;
            }
        }

        /// <summary>
        /// Reads the first street line.
        /// </summary>
        public override string CustomerAddress1
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress1) && m_context != null)
                    return RequestQueryString(m_context.Request, "OrderClass.billingAddress.street1");
                return customerAddress1;
            }
        }

        /// <summary>
        /// Reads the second street line.
        /// </summary>
        public override string CustomerAddress2
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress2) && m_context != null)
                    return RequestQueryString(m_context.Request, "OrderClass.billingAddress.street2");
                return customerAddress2;
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (string.IsNullOrEmpty(customerCity) && m_context != null)
                    return RequestQueryString(m_context.Request, "OrderClass.billingAddress.city");
                return customerCity;
            }
        }

        public override string CustomerState
        {
            get
            {
                if (string.IsNullOrEmpty(customerState) && m_context != null)
                    return RequestQueryString(m_context.Request, "OrderClass.billingAddress.state");
                return customerState;
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (string.IsNullOrEmpty(customerZip) && m_context != null)
                    return RequestQueryString(m_context.Request, "OrderClass.billingAddress.zip");
                return customerZip;
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (string.IsNullOrEmpty(customerCountry) && m_context != null)
                    return RequestQueryString(m_context.Request, "OrderClass.billingAddress.country");
                return customerCountry;
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (string.IsNullOrEmpty(customerPhone) && m_context != null)
                    return RequestQueryString(m_context.Request, "OrderClass.billingAddress.phone");
                return customerPhone;
            }
        }

        /// <summary>
        /// Always empty; neither the IP nor the notes are taken from QuickBooks requests.
        /// </summary>
        public override string CustomerIP => "";

        public override string CustomerNotes => "";

        /// <summary>
        /// Maps the base value -1 to 1, so a missing quantity counts as one unit; the mapped value
        /// is also stored in the quantity field.
        /// </summary>
        public override int Quantity
        {
            get
            {
                quantity = base.Quantity;
                if (quantity == -1)
                    quantity = 1;
                return quantity;
            }
        }

        /// <summary>
        /// -1 marks an unread quantity. The form is tried first, then the query string.
        /// OrderClass.qty=3 gives 3; a missing or non-numeric value leaves -1, so the next read
        /// tries again.
        /// </summary>
        public override int RawQuantity
        {
            get
            {
                if (this.quantity == -1 && m_context != null)
                {
                    int num = this.quantity;
                    string str = string.Empty;
                    // Any exception from the form read is ignored, so the query string is still
                    // tried.
                    try
                    {
                        str = RequestForm(this.m_context.Request, "OrderClass.qty");
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (string.IsNullOrEmpty(str))
                            str = RequestQueryString(this.m_context.Request, "OrderClass.qty");
                        if (!string.IsNullOrEmpty(str))
                            num = Convert.ToInt32(str);
                    }
                    catch
                    {
                    }
                    this.quantity = num;
                }
                return this.quantity;
            }
        }

        /// <summary>
        /// Reads a string-table-named field from the form, then from the query. The field is split
        /// on '=' into name/value pairs, and names are matched case-insensitively: "plan=2" returns
        /// "2" for "plan". Empty entries are dropped, which shifts the pairing. When the field
        /// exists but has no match, the result is empty.
        /// </summary>
        private string QueryChannelCustomProperty(string property)
        {
            if (m_context != null)
            {
                string strCustomProperty = RequestForm(m_context.Request, StringTable.GetString2(764771));
                if (string.IsNullOrEmpty(strCustomProperty))
                    strCustomProperty = RequestQueryString(m_context.Request, StringTable.GetString2(764771));

                if (!string.IsNullOrEmpty(strCustomProperty))
                {
                    string[] qlmCustomProperty = strCustomProperty.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int index = 0; index + 1 < qlmCustomProperty.Length; index += 2)
                    {
                        if (string.Equals(qlmCustomProperty[index], property, StringComparison.OrdinalIgnoreCase))
                            return qlmCustomProperty[index + 1];
                    }
                }
                else
                {
                    // Without the combined field, the property is read directly as its own query
                    // string parameter.
                    return RequestQueryString(m_context.Request, property);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// An empty or non-integer value gives 0. Without an HTTP context, the stored
        /// maintenancePlan is returned unchanged.
        /// </summary>
        public override int MaintenancePlan
        {
            get
            {
                if (m_context != null)
                {
                    string val = QueryChannelCustomProperty("pmodetailqlmmaintenanceplan");
                    try
                    {
                        if (string.IsNullOrEmpty(val))
                            maintenancePlan = 0;
                        else
                            maintenancePlan = Convert.ToInt32(val);
                    }
                    catch
                    {
                        maintenancePlan = 0;
                    }
                }
                return maintenancePlan;
            }
        }
    }
}
