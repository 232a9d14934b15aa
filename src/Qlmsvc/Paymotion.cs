/*
 * Adapts the base e-commerce provider to a payment service that both posts form fields to the
 * server and sends signed XML webhooks. Request-driven members read order, customer and quantity
 * values from the current HTTP request's form or query string, and some of them cache what they
 * read in base-class fields. Webhook handling first checks an HMAC-SHA256 signature of the raw
 * request body against the Process-Signature header. It then parses the XML event and turns
 * order_paid and customer_created events into a list of WebHookAction items for the caller to
 * carry out. License keys are gathered into one tilde-joined string by WriteKey and emitted by
 * WriteKeyEnd, while WriteEnd and the response overrides write result XML or messages depending on
 * the request's action field.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Qlmsvc
{
    public class Paymotion : ECommerceProvider
    {
        /// <summary>
        /// Property manager built from the same context as the base. It looks up per-SKU template
        /// strings, and WebHookHandler calls InitServerProperties on it before any lookup.
        /// </summary>
        QlmServerPropertyMgr qlmProperties;
        /// <summary>
        /// Both constructors create the property manager. Only the second hands an HttpContext to
        /// the base, and the request-reading members below check m_context for null before using
        /// it.
        /// </summary>
        public Paymotion(QlmServerHelper.QlmContext qlmContext) : base(qlmContext) 
        {
            qlmProperties = new QlmServerPropertyMgr(qlmContext);
        }
        public Paymotion(QlmServerHelper.QlmContext qlmContext, HttpContext m_context) : base(qlmContext, m_context)
        {
            this.qlmProperties = new QlmServerPropertyMgr(qlmContext);
        }

        /// <summary>
        /// Only the referrer is handled here. An existing "referrer" entry in hashArguments skips
        /// the form lookup, and a non-empty form value is stored under the "is_avkey" key rather
        /// than "referrer". Exceptions from reading the form become errorMessage instead of
        /// propagating.
        /// </summary>
        public override void ParseUrl(HttpContext context, Hashtable hashArguments, ref string errorMessage)
        {
            try
            {
                // capture referrer
                if (!hashArguments.Contains("referrer"))
                {
                    string referrer = RequestForm(context.Request, "referrer");
                    if (!String.IsNullOrEmpty(referrer))
                        hashArguments["is_avkey"] = referrer;
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error extracting referrer. " + ex.Message;
            }
        }

        /// <summary>
        /// The base copies the shared values first, then orderID and receiptID are overridden when
        /// present. A null value under either key makes ToString throw, and the empty catch then
        /// silently skips any later assignment.
        /// </summary>
        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            if (hashArguments == null)
                return;
            try
            {
                base.SetPropertiesFromHashtable(hashArguments);
                if (hashArguments.ContainsKey("orderID"))
                    orderID = hashArguments["orderID"].ToString();
                if (hashArguments.ContainsKey("receiptID"))
                    receiptID = hashArguments["receiptID"].ToString();
            }
            catch
            {
                // Ignore errors
            }
        }

        /// <summary>
        /// Nothing needs preparing here, because keys are accumulated in m_strKeys by WriteKey and
        /// written out by WriteKeyEnd.
        /// </summary>
        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {

        }
        /// <summary>
        /// Joins keys with "~": writing "A" and then "B" leaves "A~B". m_strKeys must be non-null
        /// before the first call, since its Length is read.
        /// </summary>
        public override void WriteKey(string strKey)
        {
            if (m_strKeys.Length > 0)
                m_strKeys = m_strKeys + "~" + strKey;
            else
                m_strKeys = strKey;
        }

        public override string WriteKeyEnd()
        {
            string result = string.Empty;
            // For a RENEW request that is upgrading a license, nothing is written and the caller
            // gets an empty string.
            if (RequestForm(m_context.Request, "action").Equals("RENEW") && writeType == EWriteType.UpgradeLicense)
                return string.Empty;
            // Otherwise the joined key string is both written to the response and returned, so
            // callers see exactly what was sent.
            if (m_context != null)
            {
                result = m_strKeys;
                WriteResponse(m_strKeys);
            }
            return result;
        }

        /// <summary>
        /// Nothing is written when isResult is null. For RENEW requests the result XML is written
        /// only on success; for any other action it is written whenever WriteEndResponse is set,
        /// whatever the outcome.
        /// </summary>
        public override void WriteEnd()
        {
            if (RequestForm(m_context.Request, "action").Equals("RENEW"))
            {
                if (isResult != null)
                {
                    if (isResult.Success)
                        WriteResponse(isResult.XmlString);
                }
            }
            else
            {
                if (isResult != null)
                {
                    if (WriteEndResponse)
                        WriteResponse(isResult.XmlString);
                }
            }
        }
        /// <summary>
        /// The response body is just the message text.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse(msg);
        }
        /// <summary>
        /// Always returns the action list, possibly empty, and never throws for payload problems:
        /// errors are collected in sbError and copied to the out parameters in the finally block.
        /// Event types other than the two handled ones yield no actions.
        /// </summary>
        public override List<WebHookAction> WebHookHandler(string xml, QlmLicense qlmLicense, out string errorMessage, out string logMessage)
        {
            StringBuilder sbError = new StringBuilder();
            StringBuilder sbLog = new StringBuilder();
            qlmProperties.InitServerProperties();
            List<WebHookAction> actions = new List<WebHookAction>();
            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // payload.
            doc.XmlResolver = null;
            errorMessage = "";
            logMessage = "";
            try
            {
                if (ValidateWebhookRequest(xml, sbError, sbLog))
                {
                    doc.LoadXml(xml);
                    // A payload without event/type makes SelectSingleNode return null, and the
                    // resulting NullReferenceException is recorded by the catch below as a webhook
                    // error.
                    string eventType = doc.SelectSingleNode("event/type").InnerXml;
                    sbLog.AppendFormat("Event Type: {0}{1}", eventType, Environment.NewLine);
                    if (eventType == "order_paid")
                        HandleOrderPaidEvent(doc, actions, sbError, sbLog);
                    else if (eventType == "customer_created")
                        HandleCustomerCreatedEvent(doc, actions, sbError, sbLog);
                }
            }
            catch (Exception ex)
            {
                sbError.AppendFormat("Webook Exception: {0}{1}", ex.Message, Environment.NewLine);
            }
            finally
            {
                // errorMessage was set to empty above, so this is just the collected error text.
                errorMessage = errorMessage + sbError.ToString();
                logMessage = sbLog.ToString();
            }
            return actions;
        }
        /// <summary>
        /// Reads the whole request body as UTF-8 text. The using blocks dispose the body stream
        /// once reading is done.
        /// </summary>
        string GetDocumentContents(HttpRequest Request)
        {
            string documentContents;
            using (Stream receiveStream = Request.Body)
            {
                using (StreamReader readStream = new StreamReader(receiveStream, Encoding.UTF8))
                {
                    documentContents = readStream.ReadToEnd();
                }
            }
            return documentContents;
        }
        /// <summary>
        /// Returns true without checking anything when there is no HttpContext or no shared key is
        /// configured. Otherwise the HMAC is computed over the raw request body, not the payload
        /// argument, whose hash is only logged. The key itself is masked as asterisks in the log.
        /// </summary>
        protected override bool ValidateWebhookRequest(string payload,StringBuilder sbError, StringBuilder sbLog)
        {
            if (m_context != null)
            {
                if (!string.IsNullOrEmpty(ProviderSharedKey))
                {
                    string payloadSignature = CalcHMACSHA256Hash(payload, ProviderSharedKey);
                    string documentContents = GetDocumentContents(m_context.Request);
                    string signature = CalcHMACSHA256Hash(documentContents, ProviderSharedKey);
                    string signatureHeader = m_context.Request.Headers["Process-Signature"].ToString();
                    sbLog.AppendFormat("Document: {0}{1}", documentContents, Environment.NewLine);
                    sbLog.AppendFormat("Calculated: '{0}' Payload: '{1}' Sent: '{2}' WebHook Key: '{3}'{4}", signature, payloadSignature, signatureHeader, "********", Environment.NewLine);
                    // Case-sensitive comparison, so the header must match the computed hash string
                    // character for character, including letter case.
                    if (string.Compare(signature, signatureHeader, false) != 0)
                    {
                        sbError.AppendLine("Invalid Signature");
                        return false;
                    }
                    sbLog.AppendFormat("Is Webhook Request{0}", Environment.NewLine);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the merchant reference as "{order id}_{subscription_id}": id "1001" with
        /// subscription "77" gives "1001_77". Missing order elements or attributes throw and are
        /// caught in WebHookHandler, and any actions added before the failure stay in the list that
        /// is returned.
        /// </summary>
        void HandleOrderPaidEvent(XmlDocument doc, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            string orderReference = string.Empty;
            XmlNode orderNode = doc.SelectSingleNode("event/data/order");
            string subscriptionID = orderNode.Attributes["subscription_id"].Value;
            string orderId = orderNode.Attributes["id"].Value;
            orderReference = String.Format("{0}_{1}", orderId, subscriptionID);
            // The customer action is added before any order-line action, so ProcessCustomer comes
            // ahead of the SendLicenseKeys actions in the list.
            XmlNode customerNode = doc.SelectSingleNode("event/data/order/customer");
            if (customerNode != null)
            {
                WebHookAction customerAction = ProcessCustomerNode(customerNode, sbError, sbLog);
                actions.Add(customerAction);
            }
            XmlNodeList orderLines = doc.SelectNodes("event/data/order/order_lines/order_line");
            char[] slash = new char[] { '/' };
            IEnumerator ieOrderLines = orderLines.GetEnumerator();
            try
            {
                while (ieOrderLines.MoveNext())
                {
                    XmlNode orderLine = (XmlNode)ieOrderLines.Current;
                    sbLog.AppendFormat("Processing order line{0}", Environment.NewLine);
                    string sku = string.Empty;
                    string template = string.Empty;
                    NameValueCollection nvcTemplate = new NameValueCollection();
                    // The mpn is split on '/' with empty segments removed, and the first segment
                    // is the SKU: "PRO/1/0" gives "PRO". An mpn of "" or "/" yields no segments,
                    // so no template is looked up and template stays empty.
                    string[] args = orderLine.Attributes["mpn"].Value.Split(slash, StringSplitOptions.RemoveEmptyEntries);
                    if (args.Length > 0)
                    {
                        sku = args[0];
                        string strTemplate = qlmProperties.GetServerProperty(m_context, "Paymotion Template", sku, "");
                        if (!string.IsNullOrEmpty(strTemplate))
                        {
                            template = strTemplate;
                            // When the template starts with either of these two fixed prefixes,
                            // its first character is dropped before it is parsed.
                            if (template.StartsWith("https://is5.oblavia.com/emailTemplates/quabeTor.xml")
                                || template.StartsWith("D://Temp//AVE8//src//Qlmsvc//emailTemplates//quabeTor.xml"))
                                template = template.Substring(1);
                            // The template is read as a query string, and only its emailTemplate
                            // value is used below.
                            nvcTemplate = System.Web.HttpUtility.ParseQueryString(template ?? string.Empty);
                        }
                    }
                    // Each order line must carry a serial_numbers attribute; a missing one throws
                    // and stops the remaining lines from being processed.
                    string serialNumbers = orderLine.Attributes["serial_numbers"].Value;
                    sbLog.AppendFormat("serial_numbers: {0}{1}", serialNumbers, Environment.NewLine);
                    NameValueCollection nvc = new NameValueCollection();
                    WebHookAction action = new WebHookAction();
                    action.name = "SendLicenseKeys";
                    // urlArgs carries the raw template string, which is empty when no template is
                    // configured for the SKU.
                    action.urlArgs = template;
                    nvc["Merchant Order ID"] = orderReference;
                    nvc["serial_numbers"] = serialNumbers;
                    // Subscription fields are added only for lines that have a subscription child
                    // element.
                    FixupSubscriptionID(orderLine, nvc, subscriptionID);
                    if (nvcTemplate["emailTemplate"] != null)
                        action.emailTemplate = nvcTemplate["emailTemplate"];
                    action.nvc = nvc;
                    action.sendMail = true;
                    actions.Add(action);
                }
            }
            finally
            {
                // Disposes the enumerator the same way a foreach loop would.
                IDisposable d = ieOrderLines as IDisposable;
                if (d != null)
                {
                    d.Dispose();
                }
            }
        }
        /// <summary>
        /// Works like HandleOrderPaidEvent with three differences: the order is read from
        /// event/data/orders/order, the SKU gets a "_Customer" suffix so it uses its own template
        /// entry, and no ProcessCustomer action is added.
        /// </summary>
        void HandleCustomerCreatedEvent(XmlDocument doc, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            string orderReference = string.Empty;
            XmlNode orderNode = doc.SelectSingleNode("event/data/orders/order");
            string subscriptionID = orderNode.Attributes["subscription_id"].Value;
            string orderId = orderNode.Attributes["id"].Value;
            orderReference = String.Format("{0}_{1}", orderId, subscriptionID);
            // Lines are collected from every order element, but the reference and subscription ID
            // were taken from the first order only.
            XmlNodeList orderLines = doc.SelectNodes("event/data/orders/order/order_lines/order_line");
            char[] slash = new char[] { '/' };
            IEnumerator ieOrderLines = orderLines.GetEnumerator();
            try
            {
                while (ieOrderLines.MoveNext())
                {
                    XmlNode orderLine = (XmlNode)ieOrderLines.Current;
                    sbLog.AppendFormat("Processing order line{0}", Environment.NewLine);
                    NameValueCollection nvcTemplate = new NameValueCollection();
                    string sku = string.Empty;
                    string template = string.Empty;
                    string[] args = orderLine.Attributes["mpn"].Value.Split(slash, StringSplitOptions.RemoveEmptyEntries);
                    if (args.Length > 0)
                    {
                        // For example, mpn "PRO/1" looks up the template stored under
                        // "PRO_Customer".
                        sku = args[0] + "_Customer";
                        string strTemplate = qlmProperties.GetServerProperty(m_context, "Paymotion Template", sku, "");
                        if (!string.IsNullOrEmpty(strTemplate))
                        {
                            template = strTemplate;
                            if (template.StartsWith("https://is5.oblavia.com/emailTemplates/quabeTor.xml")
                                || template.StartsWith("D://Temp//AVE8//src//Qlmsvc//emailTemplates//quabeTor.xml"))
                                template = template.Substring(1);
                            nvcTemplate = System.Web.HttpUtility.ParseQueryString(template ?? string.Empty);
                        }
                    }
                    string serialNumbers = orderLine.Attributes["serial_numbers"].Value;
                    sbLog.AppendFormat("serial_numbers: {0}{1}", serialNumbers, Environment.NewLine);
                    NameValueCollection nvc = new NameValueCollection();
                    WebHookAction action = new WebHookAction();
                    action.name = "SendLicenseKeys";
                    action.urlArgs = template;
                    nvc["Merchant Order ID"] = orderReference;
                    nvc["serial_numbers"] = serialNumbers;
                    FixupSubscriptionID(orderLine, nvc, subscriptionID);
                    if (nvcTemplate["emailTemplate"] != null)
                        action.emailTemplate = nvcTemplate["emailTemplate"];
                    action.nvc = nvc;
                    action.sendMail = true;
                    actions.Add(action);
                }
            }
            finally
            {
                IDisposable d = ieOrderLines as IDisposable;
                if (d != null)
                {
                    d.Dispose();
                }
            }
        }
        /// <summary>
        /// Parses expires_at from the order line itself, not from the subscription element, and it
        /// must be exactly yyyy-MM-dd. Any other format throws FormatException, which
        /// WebHookHandler records. Re-formatting with the same pattern gives back the same date
        /// text, so the step acts as a format check.
        /// </summary>
        void FixupSubscriptionID(XmlNode node, NameValueCollection nvc, string subscriptionID)
        {
            if (node.SelectSingleNode("subscription") != null)
            {
                DateTime expirationDt = DateTime.ParseExact(node.Attributes["expires_at"].Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                // The subscription ID is the order-level value passed in, shared by every line of
                // the order.
                nvc["Merchant Subscription ID"] = subscriptionID;
                nvc["SubscriptionExpiryDate"] = expirationDt.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// The id is always stored, even when empty, while email and the address fields are stored
        /// only when non-empty. Name, company and address are read only when an address element
        /// exists, and their keys are the XPath tags themselves, such as "address/city".
        /// </summary>
        WebHookAction ProcessCustomerNode(XmlNode customerNode, StringBuilder sbError, StringBuilder sbLog)
        {
            NameValueCollection nvc = new NameValueCollection();
            WebHookAction resultAction = new WebHookAction();
            resultAction.name = "ProcessCustomer";
            string id = GetInnerXML(customerNode, "id");
            string email = AddToNvc(nvc, customerNode, "email");
            // Setting the field makes the CustomerEmail property return this webhook value instead
            // of reading the request.
            this.customerEmail = email;
            nvc["id"] = id;
            if (customerNode.SelectSingleNode("address") != null)
            {
                AddToNvc(nvc, customerNode, "first_name");
                AddToNvc(nvc, customerNode, "last_name");
                AddToNvc(nvc, customerNode, "company");
                AddToNvc(nvc, customerNode, "address/line1");
                AddToNvc(nvc, customerNode, "address/line2");
                AddToNvc(nvc, customerNode, "address/city");
                AddToNvc(nvc, customerNode, "address/state");
                AddToNvc(nvc, customerNode, "address/country");
            }
            resultAction.nvc = nvc;
            resultAction.sendMail = false;
            return resultAction;
        }
        /// <summary>
        /// Returns the element's text content, or empty when the tag is absent.
        /// </summary>
        string GetInnerXML(XmlNode node, string tag)
        {
            XmlNode elem = node.SelectSingleNode(tag);
            if (elem != null)
                return elem.InnerText;
            return string.Empty;
        }
        /// <summary>
        /// Skipping empty values leaves the key absent rather than blank, but the value is still
        /// returned to the caller.
        /// </summary>
        string AddToNvc(NameValueCollection nvc, XmlNode node, string tag)
        {
            string value = GetInnerXML(node, tag);
            if (!string.IsNullOrEmpty(value))
            {
                nvc[tag] = value;
            }

            return value;
        }
        /// <summary>
        /// Cached after the first non-empty read. When the is_ORDER_ID form field is also empty,
        /// the request is read again on the next access.
        /// </summary>
        public override string OrderID
        {
            get
            {
                if (String.IsNullOrEmpty(orderID) == false)
                    return orderID;
                if (m_context != null)
                {
                    orderID = RequestForm(m_context.Request, "is_ORDER_ID");
                }
                return orderID;
            }
        }

        /// <summary>
        /// Same caching pattern as OrderID, using the is_PAYMENTREQUEST_0_TRANSACTIONID form field.
        /// </summary>
        public override string ReceiptID
        {
            get
            {
                if (String.IsNullOrEmpty(receiptID) == false)
                    return receiptID;
                if (m_context != null)
                {
                    receiptID = RequestForm(m_context.Request, "is_PAYMENTREQUEST_0_TRANSACTIONID");
                }
                return receiptID;
            }
        }

        /// <summary>
        /// Tries is_EMAIL first and falls back to is_BUYERID, caching whichever was read.
        /// </summary>
        public override string CustomerEmail
        {
            get {
                if (!string.IsNullOrEmpty(customerEmail))
                    return customerEmail;
                if (m_context != null)
                {
                    customerEmail = RequestForm(m_context.Request, "is_EMAIL");
                    if (string.IsNullOrEmpty(customerEmail))
                        customerEmail = RequestForm(m_context.Request, "is_BUYERID");
                }
                return customerEmail; 
            }
        }
        /// <summary>
        /// Not cached. When is_NAME is empty, first and last names are joined with a space, so two
        /// empty fields yield " " rather than an empty string.
        /// </summary>
        public override string CustomerName
        {
            get 
            {
                if (String.IsNullOrEmpty(customerName) == false)
                    return customerName;
                if (m_context != null)
                {
                    string strName = RequestForm(m_context.Request, "is_NAME");
                    if (String.IsNullOrEmpty(strName))
                    {
                        string strFirstName = RequestForm(m_context.Request, "is_FIRSTNAME");
                        string strLastName = RequestForm(m_context.Request, "is_LASTNAME");
                        strName = strFirstName + " " + strLastName;
                    }
                    return strName;
                }
                return customerName; 
            }
        }
        /// <summary>
        /// This and the address getters below return the stored field when set, and otherwise read
        /// a form field on every access without caching it.
        /// </summary>
        public override string CustomerCompany
        {
            get
            {
                if (string.IsNullOrEmpty(customerCompany) == false)
                    return customerCompany;
                if (m_context != null)
                    return RequestForm(m_context.Request, "BUSINESS");
                return customerCompany;
            }
        }
        public override string CustomerAddress1
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress1) == false)
                    return customerAddress1;
                if (m_context != null)
                    return RequestForm(m_context.Request, "SHIPTOSTREET");
                return customerAddress1;
            }
        }
        public override string CustomerAddress2
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress2) == false)
                    return customerAddress2;
                if (m_context != null)
                    return RequestForm(m_context.Request, "SHIPTOSTREET2");
                return customerAddress2;
            }
        }
        public override string CustomerCity
        {
            get
            {
                if (string.IsNullOrEmpty(customerCity) == false)
                    return customerCity;
                if (m_context != null)
                    return RequestForm(m_context.Request, "SHIPTOCITY");
                return customerCity;
            }
        }
        public override string CustomerState
        {
            get
            {
                if (string.IsNullOrEmpty(customerState) == false)
                    return customerState;
                if (m_context != null)
                    return RequestForm(m_context.Request, "SHIPTOSTATE");
                return customerState;
            }
        }
        public override string CustomerZip
        {
            get
            {
                if (string.IsNullOrEmpty(customerZip) == false)
                    return customerZip;
                if (m_context != null)
                    return RequestForm(m_context.Request, "SHIPTOZIP");
                return customerZip;
            }
        }
        public override string CustomerCountry
        {
            get
            {
                if (string.IsNullOrEmpty(customerCountry) == false)
                    return customerCountry;
                if (m_context != null)
                    return RequestForm(m_context.Request, "SHIPTOCOUNTRY");
                return customerCountry;
            }
        }
        /// <summary>
        /// Same pattern, reading the PHONE1 form field.
        /// </summary>
        public override string CustomerPhone
        {
            get
            {
                if (string.IsNullOrEmpty(customerPhone) == false)
                    return customerPhone;
                if (m_context != null)
                    return RequestForm(m_context.Request, "PHONE1");
                return customerPhone;
            }
        }
        /// <summary>
        /// No client IP is exposed; the getter always returns an empty string.
        /// </summary>
        public override string CustomerIP
        {
            get { return ""; }
        }
        public override string CustomerNotes
        {
            get { return ""; }
        }
        /// <summary>
        /// -1 means the quantity is unknown and is reported as 1. The result is written back to
        /// quantity, so after the first call it is no longer -1 and RawQuantity stops reading the
        /// request.
        /// </summary>
        public override int Quantity
        {
            get
            {
                this.quantity = RawQuantity;
                if (this.quantity == -1)
                    this.quantity = 1;
                return this.quantity;
            }
        }
        /// <summary>
        /// Reads item_quantity from the query string, then from the form, and reads only while
        /// quantity is -1. A non-numeric value such as "abc" fails Int32.Parse, and the catch
        /// leaves quantity at -1.
        /// </summary>
        public override int RawQuantity
        {
            get
            {
                if (quantity == -1 && m_context != null)
                {
                    string strQuantity = string.Empty;
                    try
                    {
                        strQuantity = RequestQueryString(m_context.Request, "item_quantity");
                    }
                    catch {}
                    try
                    {
                        if (String.IsNullOrEmpty(strQuantity))
                            strQuantity = RequestForm(m_context.Request, "item_quantity");
                        if (String.IsNullOrEmpty(strQuantity) == false)
                            quantity = Int32.Parse(strQuantity);
                    }
                    catch {}
                }
                return this.quantity;
            }
        }
        /// <summary>
        /// itemInformation is split on '=' and read as alternating name/value entries: "A1=12=B=3"
        /// yields A1 → "12" and B → "3", with names matched case-insensitively. Empty segments are
        /// dropped before pairing, which shifts the positions. Without itemInformation, the form
        /// field named by property is returned directly.
        /// </summary>
        private string GetProperty(string property)
        {
            if (m_context != null)
            {
                string result = RequestQueryString(m_context.Request, "itemInformation");
                if (String.IsNullOrEmpty(result))
                    result = RequestForm(m_context.Request, "itemInformation");
                if (!String.IsNullOrEmpty(result))
                {
                    char[] equal = new char[] { '=' };
                    string[] apNameValues = result.Split(equal, StringSplitOptions.RemoveEmptyEntries);
                    int i = 0;
                    while ((i < apNameValues.Length))
                    {
                        if (String.Compare(apNameValues[i], property, true) == 0 && i + 1 < apNameValues.Length)
                            return apNameValues[i + 1];
                        i += 2;
                    }
                }
                else
                    return RequestForm(m_context.Request, property);
            }
            return string.Empty;
        }
        /// <summary>
        /// Re-read on every access while a context exists. A missing, empty or non-numeric A1 value
        /// gives 0, and without a context the stored field is returned unchanged.
        /// </summary>
        public override int MaintenancePlan
        {
            get {
                if (m_context != null)
                {
                    string strMaintenancePlan = GetProperty("A1");
                    try
                    {
                        if (String.IsNullOrEmpty(strMaintenancePlan))
                            maintenancePlan = 0;
                        else
                            maintenancePlan = Int32.Parse(strMaintenancePlan);
                    }
                    catch
                    {
                        maintenancePlan = 0;
                    }
                }
                return maintenancePlan; 
            }   
        }

        /// <summary>
        /// Writes a response only for the GetUpgradeCost action; for any other action nothing is
        /// written. The message is copied into isResult after the base call.
        /// </summary>
        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            if (RequestForm(m_context.Request, "action").Equals("GetUpgradeCost"))
            {
                base.WriteUpgradeLicenseResponse(activationKey, msg, success);
                if (isResult != null)
                    isResult.Message = msg;
            }
        }
        /// <summary>
        /// Always delegates to the base, then copies the message into isResult when it exists.
        /// </summary>
        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            base.WriteRenewSubscriptionResponse(activationKey, msg, success);
            if (isResult != null)
                isResult.Message = msg;
        }
    }
}
