/*
 * Adapts order data from one kind of store request into the licensing server's provider model.
 * Order and customer values arrive through SetPropertiesFromHashtable or an XML document with an
 * ecommerce root, and land in fields shared with the base provider. The property getters return
 * those fields when they are non-empty and otherwise fall back to HTTP request headers or form
 * fields, but only when m_context is set. Generated keys build up in m_strKeys through WriteKey
 * and are sent back by WriteKeyEnd or WriteEnd. Webhook XML is turned into a list of
 * update_customer and change_license actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Xml;

using QlmLicenseLib;
using QlmServerHelper;

namespace Qlmsvc
{
    public class Magento : ECommerceProvider
    {
        public Magento(QlmContext qlmContext) : base(qlmContext)
        {
            // quantity starts at -1, the marker that RawQuantity reads as "not yet read" and that
            // Quantity turns into 1.
            quantity = -1;
        }

        /// <summary>
        /// The getters below look at request headers and form fields only when m_context is
        /// non-null.
        /// </summary>
        public Magento(QlmContext qlmContext, Microsoft.AspNetCore.Http.HttpContext m_context) : base(qlmContext, m_context)
        {
            quantity = -1;
        }

        /// <summary>
        /// Errors are reported through errorMessage rather than thrown, and errorMessage is left as
        /// it was on success.
        /// </summary>
        public override void ParseUrl(Microsoft.AspNetCore.Http.HttpContext context, Hashtable hashArguments, ref string errorMessage)
        {
            try {
                // An existing "referrer" key blocks the copy. An empty or missing form value adds
                // nothing, so "is_avkey" is set only from a non-empty posted referrer.
                if (!hashArguments.Contains("referrer")) {
                    string referrer = RequestForm(context.Request, "referrer");
                    if (!String.IsNullOrEmpty(referrer)) {
                        hashArguments["is_avkey"] = referrer;
                    }
                }
            }
            catch (Exception e) {
                errorMessage = "Error extracting referrer. " + e.Message;
            }

            return;
        }

        /// <summary>
        /// A null table leaves all state unchanged.
        /// </summary>
        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            if (hashArguments == null) {
                return;
            }

            try {
                // The base handles the shared keys first, so the OrderId and ReceiptId values
                // below are written after it. Any exception is swallowed, and fields already
                // assigned keep their new values.
                base.SetPropertiesFromHashtable(hashArguments);
                if (hashArguments.ContainsKey("OrderId")) {
                    orderID = Convert.ToString(hashArguments["OrderId"]);
                }
                if (hashArguments.ContainsKey("ReceiptId")) {
                    receiptID = Convert.ToString(hashArguments["ReceiptId"]);
                }
            }
            catch {
                // Ignore all exceptions
            }

            return;
        }

        /// <summary>
        /// An XML string passed in always wins. The "xmlRequest" form field is used only when that
        /// string is null or empty and a context exists. The method returns false when there is no
        /// XML at all or when loading or reading throws.
        /// </summary>
        public override bool ParseXmlRequest(Microsoft.AspNetCore.Http.HttpContext context, string xmlRequest, out string errorMessage, out string logMessage)
        {
            bool success = false;
            errorMessage = string.Empty;
            logMessage = string.Empty;
            if (string.IsNullOrEmpty(xmlRequest) && context != null)
            {
                xmlRequest = RequestForm(context.Request, "xmlRequest");
            }

            if (!String.IsNullOrEmpty(xmlRequest)) {
                StringBuilder sbLog = new StringBuilder();
                StringBuilder sbError = new StringBuilder();
                XmlDocument xmlRequestDocument = new XmlDocument();
                xmlRequestDocument.XmlResolver = null;    // PARSER-1: disable external entity resolution (XXE)

                try {
                    xmlRequestDocument.LoadXml(xmlRequest);
                    sbLog.AppendFormat("Loaded XML document");
                    sbLog.AppendLine();

                    // SelectSingleNode on the document matches only a root element named
                    // ecommerce. If the root has another name, ecommerceNode is null, the first
                    // ParseNode call throws into the catch below, and success stays false.
                    XmlNode ecommerceNode = xmlRequestDocument.SelectSingleNode("ecommerce");
                    // A missing child does not stop parsing. It yields an empty string, which
                    // overwrites the field, and adds an error line. For example, XML without
                    // Customer_Phone still returns true, with "Error finding node Customer_Phone"
                    // in errorMessage.
                    orderID = ParseNode(ecommerceNode, "OrderId", sbLog, sbError);
                    receiptID = ParseNode(ecommerceNode, "ReceiptId", sbLog, sbError);
                    customerName = ParseNode(ecommerceNode, "Customer_Name", sbLog, sbError);
                    customerEmail = ParseNode(ecommerceNode, "Customer_Email", sbLog, sbError);
                    customerCompany = ParseNode(ecommerceNode, "Customer_Company", sbLog, sbError);
                    customerAddress1 = ParseNode(ecommerceNode, "Customer_Address1", sbLog, sbError);
                    customerAddress2 = ParseNode(ecommerceNode, "Customer_Address2", sbLog, sbError);
                    customerCity = ParseNode(ecommerceNode, "Customer_City", sbLog, sbError);
                    customerState = ParseNode(ecommerceNode, "Customer_State", sbLog, sbError);
                    customerZip = ParseNode(ecommerceNode, "Customer_Zip", sbLog, sbError);
                    customerPhone = ParseNode(ecommerceNode, "Customer_Phone", sbLog, sbError);

                    // Only text that Convert.ToInt32 accepts replaces quantity. "abc" leaves
                    // quantity at its previous value (-1 at first) and adds no error line.
                    string s = ParseNode(ecommerceNode, "is_quantity", sbLog, sbError);
                    if (!String.IsNullOrEmpty(s)) {
                        try {
                            quantity = Convert.ToInt32(s);
                            sbLog.AppendFormat("Set quantity to {0}", quantity);
                            sbLog.AppendLine();
                        }
                        catch {
                            // Ignore conversion errors
                        }
                    }

                    success = true;
                }
                catch (Exception e) {
                    sbError.AppendFormat("Exception in Magento ParseXmlRequest: {0}\n", e.Message);
                } // end catch
                finally {
                    // Both out strings are filled from whatever was gathered, even when LoadXml
                    // throws part way.
                    errorMessage = sbError.ToString();
                    logMessage = sbLog.ToString();
                }
            } // end if xmlRequest
            return success;
        }

        /// <summary>
        /// Returns the InnerText of the first direct child with that exact, case-sensitive name. If
        /// there is none, it returns an empty string and logs the miss to sbError. parentNode must
        /// be non-null.
        /// </summary>
        private string ParseNode(XmlNode parentNode, string property, StringBuilder sbLog, StringBuilder sbError)
        {
            XmlNode node = parentNode.SelectSingleNode(property);
            if (node != null) {
                sbLog.AppendFormat("Node:{0}, Value:{1}", property, node.InnerText);
                sbLog.AppendLine();
                return node.InnerText;
            } else {
                sbError.AppendFormat("Error finding node {0}\n", property);
                sbLog.AppendLine();
                return string.Empty;
            }
        }

        /// <summary>
        /// Does nothing; keys are gathered only by WriteKey.
        /// </summary>
        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
        }

        /// <summary>
        /// m_strKeys must be non-null before the first call, because its Length is read. Keys "A"
        /// then "B" give "A,B".
        /// </summary>
        public override void WriteKey(string strKey)
        {
            if (m_strKeys.Length > 0) {
                m_strKeys = string.Concat(m_strKeys, ",", strKey);
            } else {
                m_strKeys = strKey;
            }
        }

        /// <summary>
        /// Nothing is written or returned for an upgrade in maintenance-email mode. Otherwise the
        /// joined keys are written and returned only when a context exists; without one the result
        /// is empty.
        /// </summary>
        public override string WriteKeyEnd()
        {
            string output = string.Empty;
            if (EmailIsMaintenance && writeType == EWriteType.UpgradeLicense) {
                return string.Empty;
            }
            if (m_context != null) {
                output = m_strKeys;
                WriteResponse(m_strKeys);
            }
            return output;
        }

        /// <summary>
        /// Nothing is written when isResult is null. In maintenance-email mode the keys go out only
        /// on a successful result. Otherwise IncludeConfirmation decides.
        /// </summary>
        public override void WriteEnd()
        {
            if (EmailIsMaintenance) {
                if (isResult != null) {
                    if (isResult.Success) {
                        WriteResponse(isResult.ActivationKeys);
                    }
                }
            } else {
                if (isResult != null) {
                    if (ECommerceProvider.IncludeConfirmation(this)) {
                        WriteResponse(isResult.ActivationKeys);
                    }
                }
            }
        }

        /// <summary>
        /// Only the message is written; activationKey is not used here.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse(msg);
        }

        /// <summary>
        /// Outside maintenance-email mode no upgrade response is written by this provider.
        /// </summary>
        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            if (EmailIsMaintenance) {
                base.WriteUpgradeLicenseResponse(activationKey, msg, success);
            }
        }

        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            base.WriteRenewSubscriptionResponse(activationKey, msg, success);
        }

        /// <summary>
        /// The returned list holds an optional update_customer action first, then one
        /// change_license action per ecommerce/orders/item node in document order. If parsing
        /// throws, the actions added before the failure are still returned, and the HTML-encoded
        /// message goes into errorMessage.
        /// </summary>
        public override List<WebHookAction> WebHookHandler(string xml, QlmLicense qlmLicense, out string errorMessage, out string logMessage)
        {
            StringBuilder sbError = new StringBuilder();
            StringBuilder sbLog = new StringBuilder();
            List<WebHookAction> actions = new List<WebHookAction>();
            errorMessage = string.Empty;
            logMessage = string.Empty;

            XmlDocument xmlRequestDocument = new XmlDocument();
            xmlRequestDocument.XmlResolver = null;    // PARSER-1: disable external entity resolution (XXE)
            try {
                xmlRequestDocument.LoadXml(xml);
                // Stays empty when there is no ApiKey node. Every order action still carries an
                // "api_key" entry with that empty value.
                string apiKeyValue = String.Empty;
                XmlNode apiKeyNode = xmlRequestDocument.SelectSingleNode("ecommerce/ApiKey");
                if (apiKeyNode != null) {
                    apiKeyValue = apiKeyNode.InnerText;
                    sbLog.AppendFormat("Found api_key");
                    sbLog.AppendLine();
                }

                XmlNode customerNode = xmlRequestDocument.SelectSingleNode("ecommerce/Customer");
                if (customerNode != null) {
                    WebHookAction updateCustomerAction = ParseCustomerNode(customerNode, sbError, sbLog);
                    actions.Add(updateCustomerAction);
                }

                XmlNodeList orderNodes = xmlRequestDocument.SelectNodes("ecommerce/orders/item");
                foreach (XmlNode orderNode in orderNodes) {
                    sbLog.AppendFormat("Select order node");
                    sbLog.AppendLine();

                    NameValueCollection nvc = new NameValueCollection();
                    sbLog.AppendFormat("Added key");
                    sbLog.AppendLine();
                    nvc.Add("api_key", apiKeyValue);
                    // When change_url is missing, avf_url is null. Parsing then uses an empty
                    // string, which gives an empty collection, while action.urlArgs keeps the
                    // null.
                    string avf_url = orderNode.SelectSingleNode("change_url")?.InnerText;
                    // For example, "id=5&key=X" gives id=5 and key=X, which are merged into nvc
                    // after api_key.
                    NameValueCollection urlArgs = System.Web.HttpUtility.ParseQueryString(avf_url ?? string.Empty);
                    sbLog.AppendFormat("change_url:{0}", avf_url);
                    sbLog.AppendLine();

                    WebHookAction action = new WebHookAction();
                    action.name = "change_license";
                    action.urlArgs = avf_url;
                    // action.nvc is the same instance as nvc, so the "status" entry added below
                    // also lands in the action. The entry order is api_key, the URL arguments,
                    // then status.
                    action.nvc = nvc;
                    action.nvc.Add(urlArgs);

                    // status is null when changed_action is absent, and it is still added as a key
                    // with a null value.
                    string status = orderNode.SelectSingleNode("changed_action")?.InnerText;
                    sbLog.AppendFormat("status:{0}", status);
                    sbLog.AppendLine();
                    nvc.Add("status", status);

                    actions.Add(action);
                } // end foreach
            }
            catch (Exception e) {
                // The exception message is HTML-encoded before it enters errorMessage.
                sbError.AppendFormat("Error parsing XML:{0}\n", System.Net.WebUtility.HtmlEncode(e.Message));
            }
            finally {
                errorMessage = sbError.ToString();
                logMessage = sbLog.ToString();
            }
            return actions;
        }

        /// <summary>
        /// The joined name follows this rule: fname "Ann" and lname "Lee" give "Ann Lee". Only
        /// lname gives "Lee". Neither gives "", and "firstlast" is still added.
        /// </summary>
        private WebHookAction ParseCustomerNode(XmlNode customerNode, StringBuilder sbError, StringBuilder sbLog)
        {
            NameValueCollection nvc = new NameValueCollection();

            // Customer body
            string first_name = ParseNodeValue(customerNode, "fname");
            string last_name = ParseNodeValue(customerNode, "lname");
            string name = string.Empty;
            if (!String.IsNullOrEmpty(first_name)) {
                name = first_name;
            }
            if (!String.IsNullOrEmpty(last_name)) {
                if (!String.IsNullOrEmpty(name)) {
                    name += " ";
                }
                name += last_name;
            }
            string email = AddToNvc(nvc, customerNode, "email");
            // The email is also stored in customerEmail. When non-empty, a later CustomerEmail
            // read returns it without a header lookup.
            customerEmail = email;
            nvc.Add("firstlast", name);
            
            // customer address
            XmlNode addressNode = customerNode.SelectSingleNode("address");
            // Both capitalised and lower-case tag names are tried, because XPath name matching is
            // case-sensitive. Each value is stored under the tag as written, so "Street" and
            // "street" remain separate keys. postcode is looked up only in lower case.
            if (addressNode != null) {
                AddToNvc(nvc, addressNode, "Street");
                AddToNvc(nvc, addressNode, "City");
                AddToNvc(nvc, addressNode, "Country");
                AddToNvc(nvc, addressNode, "State");
                // alt:
                AddToNvc(nvc, addressNode, "street");
                AddToNvc(nvc, addressNode, "city");
                AddToNvc(nvc, addressNode, "country");
                AddToNvc(nvc, addressNode, "postcode");
            }

            WebHookAction action = new WebHookAction();
            action.name = "update_customer";
            action.nvc = nvc;
            return action;
        }

        /// <summary>
        /// Returns null for a missing child, unlike ParseNode, which returns an empty string.
        /// </summary>
        private string ParseNodeValue(XmlNode node, string tag)
        {
            return node.SelectSingleNode(tag)?.InnerText;
        }

        /// <summary>
        /// Adds only non-empty values but returns the value either way, null included.
        /// </summary>
        private string AddToNvc(NameValueCollection nvc, XmlNode node, string tag)
        {
            string value = ParseNodeValue(node, tag);
            if (!String.IsNullOrEmpty(value)) {
                nvc.Add(tag, value);
            }
            return value;
        }
        /// <summary>
        /// A non-empty stored value wins. Otherwise the "OrderId" header is read and stored. An
        /// empty header is read again on every call because only non-empty values short-circuit.
        /// </summary>
        public override string OrderID
        {
            get
            {
                if (!String.IsNullOrEmpty(orderID)) {
                    return orderID;
                }
                if (m_context != null) {
                    orderID = RequestHeader(m_context, "OrderId");
                }
                return orderID;
            }
        }

        /// <summary>
        /// Same caching rule as OrderID, using the "ReceiptId" header.
        /// </summary>
        public override string ReceiptID
        {
            get
            {
                if (!String.IsNullOrEmpty(receiptID)) {
                    return receiptID;
                }
                if (m_context != null) {
                    receiptID = RequestHeader(m_context, "ReceiptId");
                }
                return receiptID;
            }
        }

        /// <summary>
        /// Same caching rule, using the "Customer_Email" header. ParseCustomerNode can fill this
        /// field first.
        /// </summary>
        public override string CustomerEmail
        {
            get
            {
                if (!String.IsNullOrEmpty(customerEmail)) {
                    return customerEmail;
                }
                if (m_context != null) {
                    customerEmail = RequestHeader(m_context, "Customer_Email");
                }
                return customerEmail;
            }
        }

        /// <summary>
        /// The header result is not stored back. When Customer_Name is empty, the name is built as
        /// "last, middle": "Lee" and "J" give "Lee, J", and two empty headers give ", ".
        /// </summary>
        public override string CustomerName
        {
            get
            {
                if (!String.IsNullOrEmpty(customerName)) {
                    return customerName;
                }
                if (m_context != null) {
                    string first = RequestHeader(m_context, "Customer_Name");
                    if (String.IsNullOrEmpty(first)) {
                        string last = RequestHeader(m_context, "Customer_Lastname");
                        string middle = RequestHeader(m_context, "Customer_Middlename");
                        first = string.Concat(last, ", ", middle);
                    }
                    return first;
                } else {
                    return customerName;
                }
            }
        }

        /// <summary>
        /// This and the address, city, state, zip, country and phone getters read their header on
        /// every call and do not store it, unlike OrderID.
        /// </summary>
        public override string CustomerCompany
        {
            get
            {
                if (!String.IsNullOrEmpty(customerCompany)) {
                    return customerCompany;
                }
                if (m_context != null) {
                    return RequestHeader(m_context, "Customer_Company");
                } else {
                    return customerCompany;
                }
            }
        }

        public override string CustomerAddress1
        {
            get
            {
                if (!String.IsNullOrEmpty(customerAddress1)) {
                    return customerAddress1;
                }
                if (m_context != null) {
                    return RequestHeader(m_context, "Customer_Address1");
                } else {
                    return customerAddress1;
                }
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if (!String.IsNullOrEmpty(customerAddress2)) {
                    return customerAddress2;
                }
                if (m_context != null) {
                    return RequestHeader(m_context, "Customer_Address2");
                } else {
                    return customerAddress2;
                }
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (!String.IsNullOrEmpty(customerCity)) {
                    return customerCity;
                }
                if (m_context != null) {
                    return RequestHeader(m_context, "Customer_City");
                } else {
                    return customerCity;
                }
            }
        }

        public override string CustomerState
        {
            get
            {
                if (!String.IsNullOrEmpty(customerState)) {
                    return customerState;
                }
                if (m_context != null) {
                    return RequestHeader(m_context, "Customer_State");
                } else {
                    return customerState;
                }
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (!String.IsNullOrEmpty(customerZip)) {
                    return customerZip;
                }
                if (m_context != null) {
                    return RequestHeader(m_context, "Customer_Zip");
                } else {
                    return customerZip;
                }
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (!String.IsNullOrEmpty(customerCountry)) {
                    return customerCountry;
                }
                if (m_context != null) {
                    return RequestHeader(m_context, "Customer_Country");
                } else {
                    return customerCountry;
                }
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (!String.IsNullOrEmpty(customerPhone)) {
                    return customerPhone;
                }
                if (m_context != null) {
                    return RequestHeader(m_context, "Customer_Phone");
                } else {
                    return customerPhone;
                }
            }
        }

        /// <summary>
        /// Always empty for this provider.
        /// </summary>
        public override string CustomerIP
        {
            get
            {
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
                // base.Quantity's result is written back into quantity. The -1 marker becomes 1,
                // so callers of this getter never see -1.
                quantity = base.Quantity;
                if (quantity == -1) {
                    quantity = 1;
                }
                return quantity;
            }
        }

        /// <summary>
        /// Reads the request only while quantity is still -1 and a context exists. The form field
        /// "is_quantity" is tried first, then the header of the same name. Form "3" gives 3, and
        /// that value is kept for later calls.
        /// </summary>
        public override int RawQuantity
        {
            get
            { 
                if (quantity == -1) {
                    if (m_context != null) {
                        // v starts at -1, so a missing or non-numeric value leaves the marker in
                        // place and the next read tries the request again.
                        int v = quantity;
                        string @field = string.Empty;
                        try {
                            @field = RequestForm(m_context.Request, "is_quantity");
                        }
                        catch {
                            // Ignore, lots of failure opportunities
                        }

                        try {
                            if (String.IsNullOrEmpty(@field)) {
                                @field = RequestHeader(m_context, "is_quantity");
                            }

                            if (!String.IsNullOrEmpty(@field)) {
                                v = Convert.ToInt32(@field);
                            }
                        }
                        catch {
                            // Ignore, Convert.Int32 can throw multpile exceptions.
                        }
                        quantity = v;
                    }
                }
                return quantity;
            }
        }

        /// <summary>
        /// is_avsepformat comes from the form first, then the header. It is split on '=' into
        /// alternating name/value terms, and names are compared without regard to case. For
        /// example, "is_pay_period=12=mode=x" gives "12" for is_pay_period. Empty entries are
        /// dropped, so "a==b" pairs a with b. A trailing name with no value is ignored.
        /// </summary>
        private string ParseProperty(string property)
        {
            if (m_context != null) {
                string formSeparator = RequestForm(m_context.Request, "is_avsepformat");
                if (String.IsNullOrEmpty(formSeparator)) {
                    formSeparator = RequestHeader(m_context, "is_avsepformat");
                }
                // When a separator string exists but lacks the property, the result is empty and
                // no header lookup follows. Only when is_avsepformat is absent is the header named
                // by property read directly.
                if (!String.IsNullOrEmpty(formSeparator)) {
                    char[] separators = { '=' };
                    string[] terms = formSeparator.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    int i = 0;
                    while (i + 1 < terms.Length) {
                        if (String.Compare(terms[i], property, true) == 0) {
                            return terms[i + 1];
                        }
                        i += 2;
                    }
                } else {
                    return RequestHeader(m_context, property);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Parsed again on every read while a context exists. An empty or non-numeric value gives
        /// 0 (no plan). Without a context, the last stored value is returned.
        /// </summary>
        public override int MaintenancePlan
        {
            get
            {
                if (m_context != null) {
                    // For example, is_pay_period "12" gives 12, while "twelve" throws in
                    // Convert.ToInt32 and gives 0 through the catch.
                    string mode = ParseProperty("is_pay_period");
                    try {

                        if (String.IsNullOrEmpty(mode)) {
                            maintenancePlan = 0;
                        }
                        else {
                            maintenancePlan = Convert.ToInt32(mode);
                        }
                    }
                    catch {
                        maintenancePlan = 0;
                    }
                }
                return maintenancePlan;
            }
        }
    }

}
