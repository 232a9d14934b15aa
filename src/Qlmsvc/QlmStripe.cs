/*
 * Connects Stripe payments to the licensing base class ECommerceProvider, and serves two paths. In
 * the webhook path, WebHookHandler parses the event JSON and ParseOrderType classifies it.
 * Checkout sessions go through ParseRegularProduct and ProcessItem. Subscription invoices and
 * cancellations go through GetSubscriptionIDFromRawJson and DoLinkedSubscriptionUpdates. Each path
 * produces a list of WebHookAction entries whose name-value data comes mostly from Stripe product
 * metadata. In the form path, property getters read HttpContext form fields whenever the matching
 * cached field is empty, and the Write* methods send responses and record results as Stripe
 * metadata. Stripe.StripeConfiguration.ApiKey is a process-wide static, so it must be set before
 * any Stripe service call, and paymentIntentID is filled by ParseRegularProduct before the
 * payment-intent metadata writers can reach a real intent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Stripe;

using QlmLicenseLib;
using QlmServerHelper;

using StripeProject;
using Microsoft.AspNetCore.Http;
using StripeProject.Model;
using Stripe.Checkout;
using System.Linq;
using System.Net.Sockets;
using System.Dynamic;

namespace Qlmsvc
{
    public class QlmStripe : ECommerceProvider
    {
        /// <summary>
        /// Set only from the checkout session's payment_intent in ParseRegularProduct.
        /// WriteUpdatePaymentIntentMetadataField reads it to choose which payment intent gets its
        /// metadata updated.
        /// </summary>
        string paymentIntentID = string.Empty;
        /// <summary>
        /// Target of the metadata updates in WriteUpgradeLicenseResponse and
        /// WriteRenewSubscriptionResponse. The parameters and locals named subscriptionID in the
        /// webhook methods shadow this field; they do not assign it.
        /// </summary>
        string subscriptionID = string.Empty;

        /// <summary>
        /// Optional keys that SetPropertiesFromHashtable looks up in the argument table after the
        /// base class has applied its own values.
        /// </summary>
        const string OrderIDParam = "orderid";
        const string ReceiptIDParam = "receiptid";

        /// <summary>
        /// Result of ParseOrderType. WebHookHandler returns null for Ignore, treats Unknown as a
        /// one-off checkout purchase, and sends the three subscription values to
        /// DoLinkedSubscriptionUpdates.
        /// </summary>
        internal enum OrderType
        {
            Ignore = 0,
            Unknown = 1,
            SubscriptionCreate = 2,
            SubscriptionRenewal = 3,
            SubscriptionCancel = 4
        }

        /// <summary>
        /// Both constructors call ReadSecrets, so provider settings are the same whether or not an
        /// HttpContext is supplied.
        /// </summary>
        public QlmStripe(QlmContext qlmContext) : base(qlmContext)
        {
            ReadSecrets();
        }

        /// <summary>
        /// The supplied context backs the form-field getters and the response writers below, which
        /// read m_context.
        /// </summary>
        public QlmStripe(QlmContext qlmContext, HttpContext m_context) : base(qlmContext, m_context)
        {
            ReadSecrets();
        }

        /// <summary>
        /// Fixes the provider settings: InitializeProvider(19), a 20 request timeout, no retries,
        /// the name "Stripe", and event firing switched on.
        /// </summary>
        void ReadSecrets()
        {
            InitializeProvider(19);
            RequestTimeout = 20;
            RetryCount = 0;
            ProviderName = "Stripe";
            ShouldFireEvent = true;
        }

        /// <summary>
        /// Copies the posted "referrer" form value into the "is_avkey" entry, but only when the
        /// table has no "referrer" key and the form value is non-empty. Any exception becomes text
        /// in errorMessage instead of propagating to the caller.
        /// </summary>
        public override void ParseUrl(HttpContext context, Hashtable hashArguments, ref string errorMessage)
        {
            try
            {
                if (!hashArguments.Contains("referrer"))
                {
                    string referrer = RequestForm(context.Request, "referrer");
                    if (!string.IsNullOrEmpty(referrer))
                    {
                        // The value is stored under "is_avkey", not "referrer", so the Contains
                        // check above stays false on later calls and the form value is re-read
                        // each time.
                        hashArguments["is_avkey"] = referrer;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error extracting referrer. " + ex.Message;
            }
        }

        /// <summary>
        /// Applies the base mapping first, then lets the optional orderid and receiptid entries
        /// override it. A null table returns at once, and any exception is swallowed, so the
        /// properties the base already set before a failure stay set.
        /// </summary>
        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            if (hashArguments == null)
                return;

            try
            {
                base.SetPropertiesFromHashtable(hashArguments);

                // order ID is optional 
                if (!!hashArguments.ContainsKey(OrderIDParam))
                {
                    // Convert.ToString on a null entry yields an empty string, so the OrderID
                    // getter then falls back to the "order_id" form field.
                    orderID = Convert.ToString(hashArguments[OrderIDParam]);
                }

                // receipt ID is optional 
                if (!!hashArguments.ContainsKey(ReceiptIDParam))
                {
                    receiptID = Convert.ToString(hashArguments[ReceiptIDParam]);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Intentionally empty: keys are accumulated one at a time in WriteKey instead.
        /// </summary>
        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
        }

        /// <summary>
        /// Accumulates keys with a "&lt;KEY&gt;" separator; writing "A" and then "B" leaves
        /// "A&lt;KEY&gt;B". Each call pushes the whole accumulated string to the payment intent's
        /// license_keys metadata, replacing the previous value.
        /// </summary>
        public override void WriteKey(string strKey)
        {
            // we're just storing it on this class here to send in the response back to the client
            if (!string.IsNullOrEmpty(m_strKeys))
            {
                m_strKeys = m_strKeys + "<KEY>" + strKey;
            }
            else
            {
                m_strKeys = strKey;
            }
            WriteUpdatePaymentIntentMetadataField("license_keys", m_strKeys);
        }

        /// <summary>
        /// With a non-empty callback form field during an upgrade, this returns an empty string and
        /// writes nothing. Otherwise, when a context exists, it writes all accumulated keys to the
        /// response and returns them.
        /// </summary>
        public override string WriteKeyEnd()
        {
            string strKeys = string.Empty;

            if (!string.IsNullOrEmpty(RequestForm(m_context.Request, "callback")) && writeType == EWriteType.UpgradeLicense)
            {
                return string.Empty;
            }

            if (m_context != null)
            {
                strKeys = m_strKeys;
                WriteResponse(m_strKeys);
            }

            return strKeys;
        }

        /// <summary>
        /// The response depends on the callback field. With a callback, the result XML is written
        /// only on success; without one, only on failure. A null isResult writes nothing on either
        /// path.
        /// </summary>
        public override void WriteEnd()
        {
            if (!string.IsNullOrEmpty(RequestForm(m_context.Request, "callback")))
            {
                if (isResult != null)
                {
                    if (isResult.Success)
                    {
                        WriteResponse(isResult.XmlString);
                    }
                }
            }
            else
            {
                if (isResult != null)
                {
                    if (!isResult.Success)
                    {
                        WriteResponse(isResult.XmlString);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the API key and then always throws, so any caller that reaches this method gets the
        /// exception message instead of an upgrade.
        /// </summary>
        void ProcessUpgradeLicenseOrder(string orderID)
        {
            Stripe.StripeConfiguration.ApiKey = ApiKey;
            throw new Exception("Upgrade licenses not supported. Please recreate this product.");
        }

        /// <summary>
        /// Builds a "CustomerCommonData" action with cc_* fields and mail switched off. The address
        /// fields are added only when the customer has an Address object; a cancelled customer may
        /// have none. The two StringBuilder arguments are not written.
        /// </summary>
        private WebHookAction AddCustomerAction(Stripe.Customer customer, StringBuilder sbError, StringBuilder sbLog)
        {
            NameValueCollection nvc = new NameValueCollection();
            WebHookAction webHook = new WebHookAction();

            webHook.name = "CustomerCommonData";
            nvc.Add("cc_name", customer.Name);
            nvc.Add("cc_email", customer.Email);
            nvc.Add("cc_phone", customer.Phone);

            // if cancelled there might not be an address
            if (customer.Address != null)
            {
                nvc.Add("cc_address1", customer.Address.Line1);
                nvc.Add("cc_address2", customer.Address.Line2);
                nvc.Add("cc_city", customer.Address.City);
                nvc.Add("cc_state", customer.Address.State);
                nvc.Add("cc_zip", customer.Address.PostalCode);
                nvc.Add("cc_country", customer.Address.Country);
            }

            webHook.nvc = nvc;
            webHook.sendMail = false;

            return webHook;
        }

        /// <summary>
        /// Handles one display item from a checkout session. It loads the Stripe product named by
        /// the item's price, copies all product metadata, and adds the session id as OrderID and
        /// the item's quantity. The action joins the list only if every step succeeds; after an
        /// exception the partly filled action is returned but never added. It relies on
        /// ParseRegularProduct having already set the API key.
        /// </summary>
        public WebHookAction ProcessItem(StripeProject.Model.CheckoutSession rawData, StripeProject.Model.DisplayItem item, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            WebHookAction webHook = new WebHookAction();
            try
            {
                sbLog.AppendFormat("Beginning processing for payload item");
                sbLog.AppendLine();

                NameValueCollection nvc = new NameValueCollection();
                string productID = item.price.product;

                // A network call per item; a missing product or bad key throws into the catch
                // below.
                Stripe.Product product = new Stripe.ProductService().Get(productID, null, null);

                sbLog.AppendFormat("Retrieved product with lookup key from payload");
                sbLog.AppendLine();

                foreach (var pair in product.Metadata)
                {
                    sbLog.AppendFormat("Metadata {0} added to csv payload: {1}", pair.Key, pair.Value);
                    sbLog.AppendLine();
                    // Keys and values are trimmed. NameValueCollection.Add joins repeated keys
                    // with commas, so metadata keys "x" and " x" with values a and b both land
                    // under "x" as "a,b". Likewise, a product metadata key "OrderID" makes the
                    // OrderID entry "meta-value,session-id".
                    nvc.Add(pair.Key.Trim(), pair.Value.Trim());
                }

                // Every purchase item uses the same action name; the contents of the name-value
                // data are what tell the handler what to activate.
                webHook.name = "CompletedActivation";

                nvc.Add("OrderID", rawData.id);
                nvc.Add("Quantity", item.quantity.ToString());

                webHook.nvc = nvc;
                webHook.sendMail = true;

                // the nvc may have a send mail flag
                if (nvc["sendMail"] != null)
                {
                    try
                    {
                        webHook.sendMail = Convert.ToBoolean(nvc["sendMail"]);
                    }
                    catch
                    {
                    }
                }

                actions.Add(webHook);
            }
            catch (Exception ex)
            {
                // Convert.ToString(item) gives the item object's ToString text, not necessarily an
                // id.
                sbError.AppendFormat("Error processing item id {0}. Exception: {1}", Convert.ToString(item), ex.Message);
                sbError.AppendLine();
            }

            return webHook;
        }
         
        /// <summary>
        /// Same steps as the display-item overload, for the Stripe.LineItem entries listed from the
        /// session when display_items is absent.
        /// </summary>
        public WebHookAction ProcessItem(StripeProject.Model.CheckoutSession rawData, Stripe.LineItem item, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            WebHookAction webHook = new WebHookAction();
            try
            {
                sbLog.AppendFormat("Beginning processing for payload item");
                sbLog.AppendLine();

                NameValueCollection nvc = new NameValueCollection();
                string productID = item.Price.ProductId;

                Stripe.Product product = new Stripe.ProductService().Get(productID, null, null);

                sbLog.AppendFormat("Retrieved product with lookup key from payload");
                sbLog.AppendLine();

                foreach (var pair in product.Metadata)
                {
                    sbLog.AppendFormat("Metadata {0} added to csv payload: {1}", pair.Key, pair.Value);
                    sbLog.AppendLine();
                    nvc.Add(pair.Key.Trim(), pair.Value.Trim());
                }

                webHook.name = "CompletedActivation";

                nvc.Add("OrderID", rawData.id);
                nvc.Add("Quantity", item.Quantity.ToString());

                webHook.nvc = nvc;
                webHook.sendMail = true;

                // the nvc may have a send mail flag
                if (nvc["sendMail"] != null)
                {
                    try
                    {
                        webHook.sendMail = Convert.ToBoolean(nvc["sendMail"]);
                    }
                    catch
                    {
                    }
                }

                actions.Add(webHook);
            }
            catch (Exception ex)
            {
                // The error names the item by its ToString text, as in the other overload.
                sbError.AppendFormat("Error processing item id {0}. Exception: {1}", Convert.ToString(item), ex.Message);
                sbError.AppendLine();
            }

            return webHook;
        }

        /// <summary>
        /// Builds the activation for one item of a newly created subscription. The order id is the
        /// subscription id, and the invoice id is the invoice Id or, when that is empty, its
        /// Number. There is no try/catch here, so a failing product lookup propagates to
        /// DoLinkedSubscriptionUpdates and stops the remaining items. rawData must be non-null;
        /// ParseOrderType returns SubscriptionCreate only for an invoice payload.
        /// </summary>
        public WebHookAction ProcessSubscriptionItem(string subscriptionID, Stripe.Invoice rawData, Stripe.Subscription subscription, Stripe.SubscriptionItem item, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            NameValueCollection nvc = new NameValueCollection();

            WebHookAction webHook = new WebHookAction();
            string productID = item.Price.ProductId;

            // Loads the product so that its metadata supplies the activation fields; the API key
            // was set by WebHookHandler before this chain began.
            Stripe.Product product = new Stripe.ProductService().Get(productID, null, null);

            foreach (var pair in product.Metadata)
            {
                nvc.Add(pair.Key.Trim(), pair.Value.Trim());
            }

            webHook.name = "CompletedActivation";

            // Falls back to the invoice Number only when Id is null or empty.
            nvc.Add("InvoiceID", string.IsNullOrEmpty(rawData.Id) ? rawData.Number : rawData.Id);
            nvc.Add("OrderID", subscriptionID);
            nvc.Add("Quantity", item.Quantity.ToString());

            // DateTime.MinValue is taken as "no period end on the item", so the invoice's
            // PeriodEnd is used instead. Both dates are formatted with the license library's
            // DATE_FORMAT.
            if (item.CurrentPeriodEnd != DateTime.MinValue)
            {
                nvc.Add("purchase_date", item.CurrentPeriodEnd.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT));
            }
            else
            {
                nvc.Add("purchase_date", rawData.PeriodEnd.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT));
            }

            webHook.nvc = nvc;
            webHook.sendMail = true;

            // the nvc may have a send mail flag
            if (nvc["sendMail"] != null)
            {
                try
                {
                    webHook.sendMail = Convert.ToBoolean(nvc["sendMail"]);
                }
                catch
                {
                }
            }

            actions.Add(webHook);

            return webHook;
        }

        /// <summary>
        /// Builds the renewal action for one subscription item. Unlike creation, it sends
        /// SubscriptionID instead of OrderID, and a metadata "ERPT" value becomes the action's
        /// email template. The subscription id comes from the invoice parent's subscription
        /// details, else from the subscription object. A failure while reading either id is only
        /// logged, and the action is still built without SubscriptionID.
        /// </summary>
        public WebHookAction ProcessSubscriptionRenewalItem(Stripe.Invoice rawData, Stripe.Subscription subscription, Stripe.SubscriptionItem item, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            NameValueCollection nvc = new NameValueCollection();

            WebHookAction webHook = new WebHookAction(); 
            string productID = item.Price.ProductId;

            Stripe.Product product = new Stripe.ProductService().Get(productID, null, null);

            foreach (var pair in product.Metadata)
            {
                nvc.Add(pair.Key.Trim(), pair.Value.Trim());
            }

            webHook.name = "CompletedActivation";

            try
            {
                // Null-conditional access leaves soid null when the invoice has no parent or
                // subscription details, which moves the lookup to the subscription's own Id.
                string soid = rawData.Parent?.SubscriptionDetails?.SubscriptionId;

                if (!string.IsNullOrEmpty(soid))
                {
                    nvc.Add("SubscriptionID", soid);
                }
                else if (!string.IsNullOrEmpty(subscription.Id))
                {
                    nvc.Add("SubscriptionID", subscription.Id);
                }
            }
            catch (Exception ex)
            {
                // This message is appended without a trailing newline, so the next error text
                // follows on the same line.
                sbError.AppendFormat("Error reading subscription id: {0}", ex.Message);
            }

            nvc.Add("Quantity", item.Quantity.ToString());

            if (item.CurrentPeriodEnd != DateTime.MinValue)
            {
                nvc.Add("purchase_date", item.CurrentPeriodEnd.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT));
            }
            else
            {
                nvc.Add("purchase_date", rawData.PeriodEnd.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT));
            }

            // ERPT comes only from product metadata; when the product has no such entry,
            // emailTemplate is left as the action's default.
            if (nvc["ERPT"] != null)
            {
                webHook.emailTemplate = nvc["ERPT"];
            }

            webHook.sendMail = true;

            // the nvc may have a send mail flag
            if (nvc["sendMail"] != null)
            {
                try
                {
                    webHook.sendMail = Convert.ToBoolean(nvc["sendMail"]);
                }
                catch
                {
                }
            }

            // Assigning the collection after the sendMail check changes nothing, because the same
            // collection object is used throughout.
            webHook.nvc = nvc;

            actions.Add(webHook);

            return webHook;
        }

        /// <summary>
        /// Builds the cancellation action for one subscription item. It carries only OrderID, set
        /// to the subscription id, and CancelCode 3; no product metadata is copied, so no sendMail
        /// override applies and mail is always requested. rawData is not dereferenced, so this
        /// method works when the payload was a subscription object and the invoice is null.
        /// </summary>
        public WebHookAction ProcessSubscriptionCancelItem(string subscriptionID, Stripe.Invoice rawData, Stripe.SubscriptionItem item, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            NameValueCollection nvc = new NameValueCollection();

            WebHookAction webHook = new WebHookAction();
            string productID = item.Price.ProductId;

            // A product that cannot be fetched throws here and ends the caller's loop over the
            // remaining items.
            new Stripe.ProductService().Get(productID, null, null);

            webHook.name = "CompletedActivation";

            nvc.Add("OrderID", subscriptionID);

            nvc.Add("CancelCode", "3"); // 3 = subscription ended

            webHook.nvc = nvc;
            webHook.sendMail = true;

            actions.Add(webHook);

            return webHook;
        }

        /// <summary>
        /// Finds the subscription id by trying four places in order, stopping at the first
        /// non-empty result, and returns null if none is found. For a payload whose data.object has
        /// "object":"subscription" and "id":"S" and no lines, steps 1 and 2 find nothing and step 3
        /// returns "S". A JSON null value gives an empty string from ToString, so it counts as
        /// missing.
        /// </summary>
        string GetSubscriptionIDFromRawJson(string json, Stripe.Invoice a, StringBuilder sbError)
        {
            string subscriptionID = null;

            try
            {
                // If any indexer meets a token of the wrong shape it throws; the empty catch then
                // skips the remaining JSON steps and goes straight to step 4.
                JObject jRoot = JsonConvert.DeserializeObject<JObject>(json);

                // 1. subscription id from the parent of the first invoice line item
                subscriptionID = jRoot?["data"]?["object"]?["lines"]?["data"]?[0]?["parent"]?["subscription_item_details"]?["subscription"]?.ToString();

                // 2. subscription id on the data object
                if (string.IsNullOrEmpty(subscriptionID))
                {
                    subscriptionID = jRoot?["data"]?["object"]?["subscription"]?.ToString();
                }

                // 3. the data object is the subscription itself
                if (string.IsNullOrEmpty(subscriptionID))
                {
                    string objectType = jRoot?["data"]?["object"]?["object"]?.ToString();
                    if (string.Equals(objectType, "subscription", StringComparison.OrdinalIgnoreCase))
                    {
                        subscriptionID = jRoot?["data"]?["object"]?["id"]?.ToString();
                    }
                }
            }
            catch
            {
            }

            // 4. use the invoice parent and get the subscription details from there.
            if (string.IsNullOrEmpty(subscriptionID))
            {
                // Step 4 uses the typed invoice; it is null when the payload was not an invoice.
                if (a != null)
                {
                    try
                    {
                        subscriptionID = a.Parent?.SubscriptionDetails?.SubscriptionId;

                        if (string.IsNullOrEmpty(subscriptionID))
                        {
                            subscriptionID = a.Lines?.Data?.FirstOrDefault()?.Parent?.SubscriptionItemDetails?.Subscription;
                        }
                    }
                    catch
                    {
                        // This message is appended without a newline, so any error text that
                        // follows shares its line.
                        sbError.AppendFormat("GetSubscriptionIDFromRawJson - invoice.Parent or invoice.Lines structure changed");
                    }
                }
            }

            return subscriptionID;
        }

        /// <summary>
        /// Dispatches on the order type; Unknown and Ignore do nothing. Each branch fetches the
        /// subscription and adds one action per subscription item. Creation also fetches the
        /// invoice's customer and adds its CustomerCommonData action first, so that action comes
        /// before the item actions. All items share one try, so an exception in any item ends
        /// processing of the rest. The method returns true on every path.
        /// </summary>
        private bool DoLinkedSubscriptionUpdates(string subscriptionID, string key, OrderType orderType, Stripe.Invoice rawData, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            try
            {
                if (orderType == OrderType.SubscriptionCreate)
                {
                    sbLog.AppendFormat("Checking if subscription is linked to an upgrade subscription: {0}", subscriptionID);

                    // rawData must be an invoice here; a null invoice throws into the catch and no
                    // actions are added for this event.
                    Stripe.Customer customer1 = new Stripe.CustomerService().Get(rawData.CustomerId, null, null);

                    if (customer1 != null)
                    {
                        WebHookAction customerAction1 = AddCustomerAction(customer1, sbError, sbLog);
                        actions.Add(customerAction1);

                        sbLog.AppendFormat("Getting the subscription for: {0}", customer1.Email);
                    }

                    Stripe.Subscription s = new Stripe.SubscriptionService().Get(subscriptionID, null, null);

                    foreach (var item in s.Items)
                    {
                        sbLog.AppendFormat("Parsing subscription item {0} for : {1}", item.Id, subscriptionID);
                        ProcessSubscriptionItem(subscriptionID, rawData, s, item, actions, sbError, sbLog);
                    }
                }
                else if (orderType == OrderType.SubscriptionRenewal)
                {
                    sbLog.AppendFormat("Processing renewal for subscription id: {0}", subscriptionID);

                    Stripe.Subscription subscription = new Stripe.SubscriptionService().Get(subscriptionID, null, null);

                    foreach (var item in subscription.Items)
                    {
                        sbLog.AppendFormat("Parsing subscription item {0} for : {1}", item.Id, subscriptionID);
                        ProcessSubscriptionRenewalItem(rawData, subscription, item, actions, sbError, sbLog);
                    }
                }
                else if (orderType == OrderType.SubscriptionCancel)
                {
                    // Falls back to the invoice's own Id when no subscription id was found.
                    // rawData is null for a non-invoice payload, and that case throws into the
                    // catch.
                    if (string.IsNullOrEmpty(subscriptionID))
                    {
                        subscriptionID = rawData.Id;
                    }

                    sbLog.AppendFormat("Processing subscription cancellation for subscription id: {0}", subscriptionID);

                    Stripe.Subscription subscription = new Stripe.SubscriptionService().Get(subscriptionID, null, null);

                    foreach (var item in subscription.Items)
                    {
                        sbLog.AppendFormat("Parsing subscription item {0} for : {1}", item.Id, subscriptionID);
                        ProcessSubscriptionCancelItem(subscriptionID, rawData, item, actions, sbError, sbLog);
                    }
                }
            }
            catch (Exception ex)
            {
                sbError.AppendFormat("Unhandled exception while processing items in payment intent succeded payload: {0}", ex.Message);
                sbError.AppendLine();
                // Errors are reported only through sbError; callers cannot tell success from
                // failure by the return value.
                return true;
            }

            return true;
        }

        // Process the payload for standard purchases
        public bool ParseRegularProduct(string key, Stripe.Event sevent, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            JToken rawObject = sevent?.Data?.Object as JToken;

            if (rawObject == null)
            {
                sbError.AppendFormat("Invalid Payload. Event was empty.");
                sbError.AppendLine();

                return true;
            }

            return ParseRegularProduct(key, rawObject, actions, sbError, sbLog);
        }

        // Process the payload for standard purchases
        public bool ParseRegularProduct(string key, JToken rawObject, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            try
            {
                // Sets the process-wide Stripe key; every service call below and in ProcessItem
                // uses it.
                Stripe.StripeConfiguration.ApiKey = key;

                CheckoutSession sessionData = JsonConvert.DeserializeObject<StripeProject.Model.CheckoutSession>(rawObject.ToString());

                var customerService = new Stripe.CustomerService();

                Stripe.Customer customer = null;
                if (sessionData.customer != null)
                {
                    // A failing lookup throws into the outer catch, which ends the whole parse. So
                    // the email search below runs only when the session has no customer id at all.
                    customer = customerService.Get(sessionData.customer, null, null);
                }

                if(sessionData.customer_details != null)
                {
                    sbLog.AppendFormat("Customer email in json customer_details: {0}", sessionData.customer_details.email);
                    sbLog.AppendLine();
                }

                if (customer == null)
                {
                    if (sessionData.customer_details != null && !string.IsNullOrEmpty(sessionData.customer_details.email))
                    {
                        // cannot get the customer from rawdata. 
                        // search by email
                        sbLog.AppendFormat("Could not retrieve customer. Searching for customer by email: {0}", sessionData.customer_details.email);
                        sbLog.AppendLine();

                        Stripe.CustomerSearchOptions options = new CustomerSearchOptions
                        {
                            Query = $"email:'{sessionData.customer_details.email.Replace("\\", "\\\\").Replace("'", "\\'")}'"
                        };
                        StripeSearchResult<Stripe.Customer> response = customerService.Search(options, null);
                        
                        // If several customers share the email, the first search result is used.
                        if(response.Count() > 0)
                        {
                            customer = response.First();
                        }

                        if (customer == null)
                        {
                            sbLog.AppendFormat("Could not find customer by email {0}. Creating customer from payload data.", sessionData.customer_details.email);
                            sbLog.AppendLine();

                            // just create one from the payload data
                            customer = new Stripe.Customer();

                            customer.Email = sessionData.customer_details.email;
                            customer.Name = sessionData.customer_details.name;
                            customer.Phone = sessionData.customer_details.phone;

                            customer.Address = new Stripe.Address();

                            customer.Address.Line1 = sessionData.customer_details.address.line1;
                            customer.Address.Line2 = sessionData.customer_details.address.line2;
                            customer.Address.Country = sessionData.customer_details.address.country;
                            customer.Address.City = sessionData.customer_details.address.city;
                            customer.Address.PostalCode = sessionData.customer_details.address.postal_code;
                            customer.Address.State = sessionData.customer_details.address.state;
                        }
                    }
                    else
                    {
                        sbLog.AppendFormat("Customer information not found.");
                        sbLog.AppendLine();
                    }
                }

                if (customer != null)
                {
                    // fill in missing customer data from the checkout session
                    UpdateCustomerAddressFromCheckoutSessionData(customer, sessionData);

                    sbLog.AppendFormat("Retrieved customer {0}: Name: {1}, Address: {2}", customer.Id, customer.Name, customer.Address);
                    sbLog.AppendLine();

                    sbLog.AppendFormat("Adding customer action...");
                    sbLog.AppendLine();

                    WebHookAction customerAction = AddCustomerAction(customer, sbError, sbLog);
                    actions.Add(customerAction);

                    sbLog.AppendFormat("Added customer action...");
                    sbLog.AppendLine();
                }
                else
                {
                    // Reached when there is no customer id and no email; the item actions are
                    // still built below.
                    sbError.AppendFormat("Error retrieving customer {0}.", sessionData.customer);
                    sbError.AppendLine();
                }

                // Stored before the items are processed, so WriteKey and
                // WriteMaintenanceRenewalResponse can later update this payment intent's metadata.
                paymentIntentID = sessionData.payment_intent;

                // display items only exist if the checkout is created with a manually specified pricing structure
                if (sessionData.display_items == null)
                {
                    // Display items are absent, so the line items are fetched from Stripe by the
                    // session id.
                    IEnumerable<Stripe.LineItem> lineItems = new SessionService().ListLineItems(sessionData.id, null, null);

                    foreach (var item in lineItems)
                    {
                        try
                        {
                            // ProcessItem catches its own errors; this catch is a second guard, so
                            // one bad item does not stop the loop.
                            ProcessItem(sessionData, item, actions, sbError, sbLog);
                        }
                        catch(Exception ex_pi)
                        {
                            sbError.AppendFormat("Exception parsing payload item. Error: {0}", ex_pi.Message);
                            sbError.AppendLine();
                        }
                    }
                }
                else
                {
                    foreach (var item in sessionData.display_items)
                    {
                        try
                        {
                            // Same per-item guard as above, applied to the items that came inline
                            // in the session.
                            ProcessItem(sessionData, item, actions, sbError, sbLog);
                        } 
                        catch (Exception ex_pi)
                        {
                            sbError.AppendFormat("Exception parsing payload item. Error: {0}", ex_pi.Message);
                            sbError.AppendLine();
                        }
                    }
                }
            } catch (Exception ex)
            {
                sbError.AppendFormat("Exception parsing payload. Error: {0}", ex.Message);
                sbError.AppendLine();
            }

            return true;
        }

        /// <summary>
        /// Fills only the customer fields that are empty, creating an Address object when there is
        /// none. A customer with City "Paris" and no postal code keeps Paris and takes the postal
        /// code from the session. It returns early when the session has no customer_details. When
        /// any address field is empty, customer_details.address must be non-null, otherwise the
        /// exception reaches the caller's catch.
        /// </summary>
        void UpdateCustomerAddressFromCheckoutSessionData(Stripe.Customer customer, CheckoutSession sessionData)
        {
            if (sessionData?.customer_details == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(customer.Phone))
            {
                customer.Phone = sessionData.customer_details.phone;
            }

            if (customer.Address == null)
            {
                customer.Address = new Stripe.Address();
            }

            if (string.IsNullOrEmpty(customer.Address.Line1))
            {
                customer.Address.Line1 = sessionData.customer_details.address.line1;
            }

            if (string.IsNullOrEmpty(customer.Address.Line2))
            {
                customer.Address.Line2 = sessionData.customer_details.address.line2;
            }

            if (string.IsNullOrEmpty(customer.Address.Country))
            {
                customer.Address.Country = sessionData.customer_details.address.country;
            }

            if (string.IsNullOrEmpty(customer.Address.City))
            {
                customer.Address.City = sessionData.customer_details.address.city;
            }

            if (string.IsNullOrEmpty(customer.Address.PostalCode))
            {
                customer.Address.PostalCode = sessionData.customer_details.address.postal_code;
            }

            if (string.IsNullOrEmpty(customer.Address.State))
            {
                customer.Address.State = sessionData.customer_details.address.state;
            }

            if (string.IsNullOrEmpty(customer.Phone))
            {
                customer.Phone = sessionData.customer_details.phone;
            }
        }

        /// <summary>
        /// Classifies the event. A subscription-deleted event is Cancel, and it is checked before
        /// the data object, so it applies even with no data object. An invoice with billing_reason
        /// "subscription_create" is Create; "subscription_cycle" or "subscription_update" is
        /// Renewal. A checkout session that belongs to a subscription is Ignore. Everything else is
        /// Unknown, including invoices with any other billing reason, and Unknown sends them to
        /// checkout-session parsing.
        /// </summary>
        private OrderType ParseOrderType(JObject jRoot, StringBuilder sbError, StringBuilder sbLog)
        {
            string eventType = jRoot?["type"]?.ToString();
            // the data property on the payment intent will lack product info, so use checkout sessions + invoices.
            JToken dataObject = jRoot?["data"]?["object"];

            // subscription cancelled events
            if (string.Equals(eventType, "customer.subscription.deleted", StringComparison.OrdinalIgnoreCase))
            {
                return OrderType.SubscriptionCancel;
            }

            if (dataObject != null)
            {
                // The object type and event type comparisons ignore case, while the BillingReason
                // comparisons below use exact, case-sensitive matching.
                if (string.Equals((dataObject["object"])?.ToString(), "invoice", StringComparison.OrdinalIgnoreCase))
                {
                    Stripe.Invoice invoiceData = JsonConvert.DeserializeObject<Stripe.Invoice>(dataObject.ToString());

                    if (invoiceData != null)
                    {
                        if (!string.IsNullOrEmpty(invoiceData.BillingReason))
                        {
                            sbLog.AppendFormat("Stripe WebhookHandler - ParseOrderType - Billing Reason: {0}", invoiceData.BillingReason);
                            sbLog.AppendLine();

                            // first payment of a subscription
                            if (invoiceData.BillingReason == "subscription_create")
                            {
                                return OrderType.SubscriptionCreate;
                            }
                            else if (invoiceData.BillingReason == "subscription_cycle" || invoiceData.BillingReason == "subscription_update")
                            {
                                return OrderType.SubscriptionRenewal;
                            }
                        }
                        else
                        {
                            if (!string.Equals(eventType, "customer.subscription.deleted", StringComparison.OrdinalIgnoreCase))
                            {
                                sbError.AppendFormat("Stripe WebhookHandler - ParseOrderType - No billing reason specified. Event Type: {0}", eventType);
                                sbLog.AppendLine();
                            }
                        }

                    }
                    else
                    {
                        sbError.Append("Stripe WebhookHandler - ParseOrderType - Invoice data is null.");
                        sbLog.AppendLine();
                    }
                }
                else if (string.Equals(eventType, "checkout.session.completed", StringComparison.OrdinalIgnoreCase))
                {
                    // A non-empty "subscription" property marks the session as a subscription
                    // purchase, which is activated from its invoice event.
                    if (!string.IsNullOrEmpty((dataObject["subscription"])?.ToString()))
                    {
                        // a checkout session has completed, but it is part of a subscription purchase
                        // activation happens on the invoice event, so it is skipped here
                        sbLog.AppendFormat("Stripe WebhookHandler - ParseOrderType - ignore this request, listening to invoice.payment_succeeded instead. Event Type: {0}", eventType);
                        sbLog.AppendLine();

                        return OrderType.Ignore;
                    }
                }
            }
            else
            {
                sbError.Append("Stripe WebhookHandler - ParseOrderType - Could not parse order type");
                sbLog.AppendLine();
            }

            return OrderType.Unknown;
        }

        /// <summary>
        /// Entry point for Stripe webhooks. It returns null for ignored events, so callers must
        /// tell null apart from an empty list. The finally block fills both out strings on every
        /// path, including the early null return and exceptions.
        /// </summary>
        public override List<WebHookAction> WebHookHandler(string json, QlmLicenseLib.QlmLicense qlmLicense, out string errorMessage, out string logMessage)
        {
            List<WebHookAction> actions = new List<WebHookAction>();

            errorMessage = string.Empty;
            logMessage = string.Empty;

            StringBuilder sbError = new StringBuilder();
            StringBuilder sbLog = new StringBuilder();

            Stripe.Invoice invoiceData = null;

            try
            {
                sbLog.Append("Stripe WebhookHandler");
                sbLog.AppendLine();

                // Invalid JSON throws into the catch below, which returns an empty action list
                // with the error text.
                JObject jRoot = JsonConvert.DeserializeObject<JObject>(json);

                JToken dataObject = jRoot?["data"]?["object"];

                string objectType = dataObject?["object"]?.ToString();

                OrderType orderType = ParseOrderType(jRoot, sbError, sbLog);

                // skip this pass
                if (orderType == OrderType.Ignore)
                {
                    return null;
                }

                if (orderType == OrderType.Unknown)
                {
                    sbLog.Append("Stripe WebhookHandler - Processing request.");
                    sbLog.AppendLine();

                    if (dataObject != null)
                    {
                        // The parse uses this provider's ApiKey, which ParseRegularProduct
                        // installs as the static key.
                        ParseRegularProduct(ApiKey, dataObject, actions, sbError, sbLog);
                    }
                    else
                    {
                        sbError.Append("Stripe WebhookHandler - ParseRegularProduct - Unable to parse as a regular product purchase. Error: Unable to deserialize json.");
                        sbError.AppendLine();
                    }
                }
                else
                {
                    string key = null;
                    invoiceData = null;

                    // The subscription path does not set the key itself, so it is installed here
                    // before any Stripe service call.
                    Stripe.StripeConfiguration.ApiKey = ApiKey;

                    // Only an invoice payload is converted to a typed invoice; for a deleted
                    // subscription, invoiceData stays null and the id comes from the raw JSON.
                    if (dataObject != null && string.Equals(objectType, "invoice", StringComparison.OrdinalIgnoreCase))
                    {
                        invoiceData = JsonConvert.DeserializeObject<Stripe.Invoice>(dataObject.ToString());
                    }
                    else
                    {
                        sbLog.AppendFormat("Stripe WebhookHandler - Payload object is not an invoice: {0}", objectType);
                        sbLog.AppendLine();
                    }

                    // key receives the subscription id found, or null.
                    key = GetSubscriptionIDFromRawJson(json, invoiceData, sbError);

                    sbLog.Append("Stripe WebhookHandler - Processing subscription updates.");

                    DoLinkedSubscriptionUpdates(key, ApiKey, orderType, invoiceData, actions, sbError, sbLog);
                }
                
                sbLog.AppendFormat("Stripe WebhookHandler - Exiting with actions count: {0}", actions.Count);
            }
            catch (Exception ex)
            {
                sbError.AppendFormat("QlmStripe WebhookHandler exception: {0}", ex.Message);
                sbError.AppendLine();
            }
            finally
            {
                logMessage = Convert.ToString(sbLog);
                // Any error text is appended after the initial empty value.
                errorMessage = string.Concat(errorMessage, Convert.ToString(sbError));
            }

            return actions;
        }

        /// <summary>
        /// Returns the cached order id, else reads "order_id" from the form. An empty form value is
        /// stored but not treated as cached, so the form is read again on the next access.
        /// </summary>
        public override string OrderID
        {
            get
            {
                if (!string.IsNullOrEmpty(orderID))
                {
                    return orderID;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    orderID = RequestForm(m_context.Request, "order_id");
                }

                return orderID;
            }
        }

        /// <summary>
        /// Same lookup pattern as OrderID, using the "receipt_id" form field.
        /// </summary>
        public override string ReceiptID
        {
            get
            {
                if (!string.IsNullOrEmpty(receiptID))
                {
                    return receiptID;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    receiptID = RequestForm(m_context.Request, "receipt_id");
                }

                return receiptID;
            }
        }

        /// <summary>
        /// Tries "customer_email" and then "email". The result is stored, so a non-empty value is
        /// not read from the form again.
        /// </summary>
        public override string CustomerEmail
        {
            get
            {
                if (!string.IsNullOrEmpty(customerEmail))
                {
                    return customerEmail;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    customerEmail = RequestForm(m_context.Request, "customer_email");
                    if( string.IsNullOrEmpty(customerEmail))
                    {
                        customerEmail = RequestForm(m_context.Request, "email");
                    }
                }

                return customerEmail;
            }
        }

        /// <summary>
        /// When "customer_fname" is present it is returned alone. Otherwise the result is last
        /// name, a space, then middle name: "Smith" and "J" give "Smith J", and two empty fields
        /// give a single space. Neither result is stored in customerName.
        /// </summary>
        public override string CustomerName
        {
            get
            {
                if (!string.IsNullOrEmpty(customerName))
                {
                    return customerName;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    string firstName = RequestForm(m_context.Request, "customer_fname");
                    if (string.IsNullOrEmpty(firstName))
                    {
                        string lastName = RequestForm(m_context.Request, "customer_lname");
                        string middleName = RequestForm(m_context.Request, "customer_mname");

                        firstName = lastName + " " + middleName;
                    }

                    return firstName;
                }

                return customerName;
            }
        }

        /// <summary>
        /// This and the following address and phone getters return the cached field when it is set.
        /// Otherwise they read their form field on every access without storing it, and they return
        /// the field as is when there is no context.
        /// </summary>
        public override string CustomerCompany
        {
            get
            {
                if (!string.IsNullOrEmpty(customerCompany))
                {
                    return customerCompany;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    return RequestForm(m_context.Request, "customer_company");
                }

                return customerCompany;
            }
        }

        /// <summary>
        /// Same pattern, using "customer_address1".
        /// </summary>
        public override string CustomerAddress1
        {
            get
            {
                if (!string.IsNullOrEmpty(customerAddress1))
                {
                    return customerAddress1;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    return RequestForm(m_context.Request, "customer_address1");
                }

                return customerAddress1;
            }
        }

        /// <summary>
        /// Same pattern, using "customer_address2".
        /// </summary>
        public override string CustomerAddress2
        {
            get
            {
                if (!string.IsNullOrEmpty(customerAddress2))
                {
                    return customerAddress2;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    return RequestForm(m_context.Request, "customer_address2");
                }

                return customerAddress2;
            }
        }

        /// <summary>
        /// Same pattern, using "customer_city".
        /// </summary>
        public override string CustomerCity
        {
            get
            {
                if (!string.IsNullOrEmpty(customerCity))
                {
                    return customerCity;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    return RequestForm(m_context.Request, "customer_city");
                }

                return customerCity;
            }
        }

        /// <summary>
        /// Same pattern, using "customer_state".
        /// </summary>
        public override string CustomerState
        {
            get
            {
                if (!string.IsNullOrEmpty(customerState))
                {
                    return customerState;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    return RequestForm(m_context.Request, "customer_state");
                }

                return customerState;
            }
        }

        /// <summary>
        /// Same pattern, using "customer_zip".
        /// </summary>
        public override string CustomerZip
        {
            get
            {
                if (!string.IsNullOrEmpty(customerZip))
                {
                    return customerZip;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    return RequestForm(m_context.Request, "customer_zip");
                }

                return customerZip;
            }
        }

        /// <summary>
        /// Same pattern, using "customer_country".
        /// </summary>
        public override string CustomerCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(customerCountry))
                {
                    return customerCountry;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    return RequestForm(m_context.Request, "customer_country");
                }

                return customerCountry;
            }
        }

        /// <summary>
        /// Same pattern, using "customer_phone".
        /// </summary>
        public override string CustomerPhone
        {
            get
            {
                if (!string.IsNullOrEmpty(customerPhone))
                {
                    return customerPhone;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    return RequestForm(m_context.Request, "customer_phone");
                }

                return customerPhone;
            }
        }

        /// <summary>
        /// Always an empty string; no client address is taken from Stripe or from the form.
        /// </summary>
        public override string CustomerIP
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Always an empty string.
        /// </summary>
        public override string CustomerNotes
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Maps the "not set" value -1 to 1, and also stores that 1 in the field. After the first
        /// read, RawQuantity therefore returns 1 instead of -1. A posted 0 stays 0.
        /// </summary>
        public override int Quantity
        {
            get
            {
                quantity = RawQuantity;

                if (quantity == -1)
                {
                    quantity = 1;
                }

                return quantity;
            }
        }

        /// <summary>
        /// -1 means not yet read. The "count" form field is parsed as an integer: "3" is stored and
        /// returned. An empty value or text such as "abc" leaves -1, so the form is read again on
        /// the next access. Without a context the current field value is returned.
        /// </summary>
        public override int RawQuantity
        {
            get
            {
                if (quantity != -1)
                {
                    return quantity;
                }

                if (m_context != null) // will be null when posting web hook
                {
                    int nTempQuantity = quantity; // will be -1 typically
                    string strQuantity = string.Empty;

                    try
                    {
                        strQuantity = RequestForm(m_context.Request, "count");
                    }
                    catch { }

                    // if not found, try again for CMS   
                    try
                    {
                        if (string.IsNullOrEmpty(strQuantity))
                        {
                            strQuantity = RequestForm(m_context.Request, "count");
                        }

                        if (!string.IsNullOrEmpty(strQuantity))
                        {
                            nTempQuantity = Convert.ToInt32(strQuantity);
                        }
                    }
                    catch { }

                    quantity = nTempQuantity;
                    return quantity;
                }
                else
                {
                    return quantity;
                }
            }
        }

        /// <summary>
        /// Looks up a property in the "vendorvar" form field, which holds key=value pairs separated
        /// by '|'; the key match ignores case. For "AVMAINT=12|X=3", the split gives
        /// AVMAINT,12,X,3, and AVMAINT yields "12". Empty pieces are dropped, so "A=|B=2" becomes
        /// A,B,2, and looking up A returns "B". When vendorvar is empty, the property is read as
        /// its own form field. Otherwise, no match gives an empty string.
        /// </summary>
        string GetCheckoutSessionCustomerDetail(string property)
        {
            if (m_context != null)
            {
                string strFormValues = RequestForm(m_context.Request, "vendorvar");

                if (string.IsNullOrEmpty(strFormValues))
                {
                    strFormValues = RequestForm(m_context.Request, "vendorvar");
                }

                if (!string.IsNullOrEmpty(strFormValues))
                {
                    // parse 'key'='value' pairings from vendor var form field 
                    // where delimiter is the pipe operator '|'
                    string[] strValues = strFormValues.Split(new char[] { '=', '|' }, StringSplitOptions.RemoveEmptyEntries);

                    // Steps two entries at a time; a final unpaired entry is ignored.
                    for (int n = 0; n + 1 < strValues.Length; n = n + 2)
                    {
                        if (string.Compare(strValues[n], property, true) == 0)
                        {
                            return strValues[n + 1];
                        }
                    }
                }
                else
                {
                    // CMS will send individual fields
                    return RequestForm(m_context.Request, property);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the AVMAINT value. An empty or non-integer value becomes 0. Without a context, the
        /// stored field is returned unchanged.
        /// </summary>
        public override int MaintenancePlan
        {
            get
            {
                if (m_context != null) // will be null when posting web hook
                {
                    string strMaintenancePlan = GetCheckoutSessionCustomerDetail("AVMAINT");

                    try
                    {
                        if (string.IsNullOrEmpty(strMaintenancePlan))
                        {
                            maintenancePlan = 0;
                        }
                        else
                        {
                            maintenancePlan = Convert.ToInt32(strMaintenancePlan);
                        }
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
        /// Calls the base response writer only when a callback field is posted, then writes the
        /// message to subscription metadata under a key containing the formatted current date. Two
        /// responses whose dates format to the same text write the same key. Every exception is
        /// swallowed, including a failed form read or an update of a subscription that no longer
        /// exists.
        /// </summary>
        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            try
            {
                if (!string.IsNullOrEmpty(RequestForm(m_context.Request, "callback")))
                {
                    base.WriteUpgradeLicenseResponse(activationKey, msg, success);
                }

                var service = new Stripe.SubscriptionService();

                var options = new Stripe.SubscriptionUpdateOptions();
                Dictionary<string, string> metadata = new Dictionary<string, string>();

                metadata.Add("upgrade_license_" + DateTime.Now.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT) + "_response", msg);

                options.Metadata = metadata;

                service.Update(subscriptionID, options, null);
            }
            catch
            {
                // subscription was deleted already
            }
        }

        /// <summary>
        /// Same as the upgrade writer, except that the base response is always written and the
        /// metadata key starts with renew_subscription_.
        /// </summary>
        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            try
            {
                base.WriteRenewSubscriptionResponse(activationKey, msg, success);

                var service = new Stripe.SubscriptionService();

                var options = new Stripe.SubscriptionUpdateOptions();
                Dictionary<string, string> metadata = new Dictionary<string, string>();

                metadata.Add("renew_subscription_" + DateTime.Now.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT) + "_response", msg);

                options.Metadata = metadata;

                service.Update(subscriptionID, options, null);
            }
            catch
            {
                // subscription was deleted already
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void WriteReleaseLicenseResponse(string msg)
        {
            base.WriteReleaseLicenseResponse(msg);
        }

        /// <summary>
        /// Sends the message to the client and also records it on the payment intent saved by
        /// ParseRegularProduct.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse(msg);
            WriteUpdatePaymentIntentMetadataField("maintenance_renewal_response", msg);
        }

        /// <summary>
        /// Fetches the payment intent and then updates it with the single metadata entry. The fetch
        /// is not otherwise used, but it makes an unknown id fail before the update is sent. It
        /// relies on the static API key set earlier. Every failure is discarded, so callers cannot
        /// tell whether the metadata was written.
        /// </summary>
        private void WriteUpdatePaymentIntentMetadataField(string field, string value)
        {
            try
            {
                Stripe.PaymentIntentService service = new Stripe.PaymentIntentService();

                service.Get(paymentIntentID, null, null);

                PaymentIntentUpdateOptions options = new PaymentIntentUpdateOptions();
                Dictionary<string, string> metadata = new Dictionary<string, string>();

                metadata.Add(field, value);

                options.Metadata = metadata;

                PaymentIntentUpdateOptions updateOptions = options;
                service.Update(paymentIntentID, updateOptions, null);
            }
            catch (Exception)
            {

            } 
        }
    }
}
