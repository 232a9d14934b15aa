/*
 * Handles Chargify for the license server's e-commerce layer. It checks each webhook post against
 * an HMAC-SHA256 signature, parses its form-encoded payload and turns it into WebHookAction
 * records for a charge, a created subscription, a subscription state change or a new license.
 * WebHookHandler is the entry point: an invoice_issued event yields one charge action, and any
 * other event runs HandleSubscriptionCreated and then HandleSubscriptionState. Those handlers
 * share the instance's orderID, receiptID and SubscriptionID fields. Plan settings come from
 * payload keys prefixed with the license type, and from custom server properties keyed by "pid_"
 * and "cid_" ids. The Write methods send output through WriteResponse, and most properties fall
 * back to request form fields when their cached value is empty.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Http;

using QlmServerUtils;
using QlmLicenseLib;

namespace Qlmsvc
{
    /// <summary>
    /// Chargify provider that sets its own ProviderType and defaults in Init, then overrides the
    /// webhook, response-writing and order/customer property members of ECommerceProvider.
    /// </summary>
    public class Chargify : ECommerceProvider
    {
        // Fields
        QlmServerPropertyMgr qlmServerPropertyMgr = null;

        // Constructor
        public Chargify(QlmServerHelper.QlmContext qlmContext)
            : base(qlmContext)
        {
            Init();
        }
        /// <summary>
        /// Use this overload when output must be written or request fields read: WriteKeyEnd and
        /// the request-backed properties do nothing with the request when m_context is null.
        /// </summary>
        public Chargify(QlmServerHelper.QlmContext qlmContext, HttpContext m_context)
            : base(qlmContext, m_context)
        {
            Init();
        }

        /// <summary>
        /// Separator that WriteKey puts between successive keys in m_strKeys.
        /// </summary>
        string ResponseDelimiter;
        bool IsLowerCaseParameterName;
        int MaximumActivations;
        bool SupportsPersistInitial;
        /// <summary>
        /// Set by HandleSubscriptionState to the numeric subscription id parsed from the payload.
        /// </summary>
        string SubscriptionID;

        /// <summary>
        /// Both constructors call this after the base constructor runs, so qlmContext is already
        /// available to the property manager created here.
        /// </summary>
        void Init()
        {
            this.ProviderType = PROVIDER_TYPE_CHARGIFY;
            this.qlmServerPropertyMgr = new QlmServerPropertyMgr(this.qlmContext);
            this.ResponseDelimiter = @"&";
            this.IsLowerCaseParameterName = false;
            this.MaximumActivations = 20;
            this.SupportsPersistInitial = true;
        }

        /// <summary>
        /// Copies the request's "referrer" value into hashArguments under "is_avkey". Nothing is
        /// stored when hashArguments already has a "referrer" entry or the value is empty.
        /// Exceptions are reported through errorMessage, not rethrown.
        /// </summary>
        public override void ParseUrl(HttpContext context, Hashtable hashArguments, ref string errorMessage)
        {
            try
            {
                if (!hashArguments.Contains("referrer"))
                {
                    string avkey = RequestForm(context.Request, "referrer");
                    if (!String.IsNullOrEmpty(avkey))
                    {
                        hashArguments["is_avkey"] = avkey;
                    }
                }
            }
            catch (Exception e)
            {
                errorMessage = @"Error extracting referrer. " + e.Message;
            }
        }

        // Processes any information bridged by the calling program.
        // If any of the given values are also set by the SetProperties function,
        // or the Get function, they are overridden.
        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            // A null table is ignored and the base properties are left untouched.
            if (hashArguments == null)
            {
                return;
            }

            try
            {
                base.SetPropertiesFromHashtable(hashArguments);
                // Read as (!Contains) == false, so both blocks run exactly when
                // "chargify_subscription_id" is present, and orderID and receiptID get the same
                // value.
                if (!hashArguments.Contains("chargify_subscription_id") == false)
                {
                    this.orderID = Convert.ToString(hashArguments["chargify_subscription_id"]);
                }
                if (!hashArguments.Contains("chargify_subscription_id") == false)
                {
                    this.receiptID = Convert.ToString(hashArguments["chargify_subscription_id"]);
                }
            }
            catch
            {
                // ignore this error
            }
        }

        #region URL Generation Methods

        /// <summary>
        /// Nothing is written at the start, because WriteKey builds m_strKeys directly.
        /// </summary>
        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
        }

        /// <summary>
        /// Joins keys with ResponseDelimiter, so writing "A" then "B" leaves m_strKeys as
        /// "A&amp;B". m_strKeys must be non-null, since its Length is read first.
        /// </summary>
        public override void WriteKey(string strKey)
        {
            if (this.m_strKeys.Length > 0)
            {
                this.m_strKeys += this.ResponseDelimiter + strKey;
                return;
            }

            this.m_strKeys = strKey;
        }

        /// <summary>
        /// Returns and writes the accumulated keys only when an HttpContext exists. Otherwise it
        /// returns an empty string.
        /// </summary>
        public override string WriteKeyEnd()
        {
            string result = String.Empty;

            // Matches only when ProviderType was changed from the Chargify value set in Init. An
            // upgrade in that mode returns empty and writes nothing.
            if (0 == this.ProviderType.CompareTo(ECommerceProvider.PROVIDER_TYPE_CLICKBANK_ONDEMAND))
            {
                if (base.writeType == ECommerceProvider.EWriteType.UpgradeLicense)
                {
                    return String.Empty;
                }
            }

            if (this.m_context != null)
            {
                result = this.m_strKeys;
                WriteResponse(this.m_strKeys);
            }

            return result;
        }

        #endregion URL Generation Methods

        /// <summary>
        /// In either branch, the result XML is written only when isResult exists and reports
        /// Success. A failed or missing result writes nothing.
        /// </summary>
        public override void WriteEnd()
        {
            if (0 == this.ProviderType.CompareTo(ECommerceProvider.PROVIDER_TYPE_CLICKBANK_ONDEMAND))
            {
                if (this.isResult != null)
                {
                    if (this.isResult.Success)
                    {
                        WriteResponse(this.isResult.XmlString);
                    }
                }
            }
            else
            {
                if (this.isResult != null)
                {
                    if (this.isResult.Success)
                    {
                        WriteResponse(this.isResult.XmlString);
                    }
                }
            }
        }

        /// <summary>
        /// Only the message is written. The activation key is not part of the response.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse(msg);
        }

        // upgrade license. | message: always returned | success: true if the license upgrade was success, false otherwise
        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            // Delegates to the base response only when ProviderType equals the Avangate type.
            // Otherwise nothing is written.
            if (0 == this.ProviderType.CompareTo(ECommerceProvider.PROVIDER_TYPE_AVANGATE))
            {
                base.WriteUpgradeLicenseResponse(activationKey, msg, success);
            }
        }

        //	renew subscription. | message: always returned | success: true if the renewel was successfull, false otherwise
        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            base.WriteRenewSubscriptionResponse(activationKey, msg, success);
        }

        #region ECommerce Implementation Methods

        /// <summary>
        /// Builds a lookup key such as "Chargify_ProductPlan_ProductID" from licenseType "Chargify"
        /// and key "ProductID". NameValueCollection returns null for a missing key.
        /// </summary>
        private string GetItemIdPlan(NameValueCollection coll, string licenseType, string key)
        {
            string item_plan = licenseType + "_ProductPlan_" + key;
            return coll[item_plan];
        }

        private string GetItemPlanFeatures(NameValueCollection coll, string licenseType, string key)
        {
            string item_features = licenseType + "_Features_" + key;
            return coll[item_features];
        }

        /// <summary>
        /// Reads custom fields as "field_" plus key, e.g. "field_quantity_source".
        /// </summary>
        private string GetItemCustField(NameValueCollection coll, string key)
        {
            string item_enabled = "field_" + key;
            return coll[item_enabled];
        }

        /// <summary>
        /// Reads "cid_" plus key, with no license-type prefix.
        /// </summary>
        private string GetItemPlanQuantities(NameValueCollection coll, string key)
        {
            return coll["cid_" + key];
        }

        /// <summary>
        /// Builds licenseType + "_ProductDeployments_" + key, e.g.
        /// "Chargify_ProductDeployments_ExpiryDate".
        /// </summary>
        private string GetItemPlanDeployments(NameValueCollection coll, string licenseType, string key)
        {
            string item_deployments = licenseType + "_ProductDeployments_" + key;
            return coll[item_deployments];
        }

        /// <summary>
        /// Builds the subscription_created action from plan values in the payload. It returns null,
        /// so the caller adds nothing, when the plan id entry for this license type is missing. If
        /// an exception is thrown, the log records it and a partly filled action is still returned.
        /// </summary>
        private WebHookAction HandleSubscriptionCreated(NameValueCollection coll, string licenseType, ref StringBuilder sbLog)
        {
            WebHookAction rv = new WebHookAction();
            NameValueCollection nvc = new NameValueCollection();

            try
            {
                // The plan id is looked up under the type-prefixed key
                // "Chargify_ProductPlan_payload[subscription][product][id]", not the raw payload
                // field.
                string item_planID = this.GetItemIdPlan(coll, licenseType, "payload[subscription][product][id]");
                if (String.IsNullOrEmpty(item_planID))
                {
                    return null;
                }

                rv.name = "subscription_created";
                string features = this.GetItemIdPlan(coll, licenseType, "QlmFeatures");
                string qlmFeatureLimit = this.GetItemIdPlan(coll, licenseType, "QlmFeatureLimit");
                string item_features = string.Empty;
                // Joins features and the feature limit with ";": "1;2" and "3" give "1;2;3". With
                // no features, only the limit is used, which may be null.
                if (String.IsNullOrEmpty(features))
                {
                    item_features = qlmFeatureLimit;
                }
                else
                {
                    item_features = features;
                    if (!String.IsNullOrEmpty(qlmFeatureLimit))
                    {
                        item_features = item_features + ";" + qlmFeatureLimit;
                    }
                }

                // Each plan value is added even when it is missing, so absent keys become null
                // entries in the action.
                nvc.Add("QlmFeatures", item_features);
                nvc.Add("ProductPlan", item_planID);
                nvc.Add("ProductID", this.GetItemIdPlan(coll, licenseType, "ProductID"));
                nvc.Add("MajorVersion", this.GetItemIdPlan(coll, licenseType, "MajorVersion"));
                nvc.Add("MinorVersion", this.GetItemIdPlan(coll, licenseType, "MinorVersion"));
                nvc.Add("LicenseModel", this.GetItemIdPlan(coll, licenseType, "LicenseModel"));
                nvc.Add("ExpiryDuration", this.GetItemIdPlan(coll, licenseType, "ExpiryDuration"));
                nvc.Add("ActKeyTemplateName", this.GetItemIdPlan(coll, licenseType, "ActKeyTemplateName"));
                nvc.Add("ActKeyTemplateText", this.GetItemIdPlan(coll, licenseType, "ActKeyTemplateText"));
                nvc.Add("QlmQuantity_Features_Plans", this.GetItemIdPlan(coll, licenseType, "QlmQuantity_Features_Plans"));
                rv.nvc = nvc;
            }
            catch (Exception e)
            {
                sbLog.Append(e.ToString());
            }

            return rv;
        }

        /// <summary>
        /// Builds the action for a subscription's current state. The action is named
        /// subscription_updated when a license already has this subscription id as its order id,
        /// and license_created otherwise. It returns null when no license exists and the payload
        /// carried a quantity. An exception is logged, and the action built so far is returned.
        /// </summary>
        private WebHookAction HandleSubscriptionState(NameValueCollection coll, string licenseType, ref StringBuilder sbLog)
        {
            WebHookAction rv = new WebHookAction();
            NameValueCollection nvc = new NameValueCollection();

            try
            {
                // Server properties must be loaded before the GetServerProperty calls below and in
                // GetLicenseInfo.
                this.qlmServerPropertyMgr.InitServerProperties();
                // Convert.ToInt32 gives 0 for a missing id, and a non-numeric id throws into the
                // outer catch.
                int subscriptionID = Convert.ToInt32(coll["payload[subscription][id]"]);
                int quantity = 1;
                string features = string.Empty;
                string productKey = string.Empty;
                bool hasQuantity = false;

                // The custom field "field_quantity_source" equal to "payload" selects quantity
                // from the webhook itself. Any other value queries the subscription's components
                // through the API.
                if (0 == String.Compare(this.GetItemCustField(coll, "quantity_source"), "payload"))
                {
                    try
                    {
                        string qlmQuantity = coll["payload[subscription][quantity]"];
                        if (!String.IsNullOrEmpty(qlmQuantity))
                        {
                            // hasQuantity is set only when a quantity was present and parsed. That
                            // later prevents creating a new license from such an event.
                            quantity = Convert.ToInt32(qlmQuantity);
                            hasQuantity = true;
                        }
                    }
                    catch
                    {
                    }

                    // In this branch the product id comes from payload[product][id] and the order
                    // id from the subscription id.
                    productKey = "pid_" + coll["payload[product][id]"];
                    this.orderID = coll["payload[subscription][id]"];
                    this.SubscriptionID = subscriptionID.ToString();
                    sbLog.AppendFormat("Product: {0}", productKey);
                    sbLog.AppendLine();
                }
                else
                {
                    // GetLicenseInfo resets quantity to 1 and features to empty, then fills them
                    // from the subscription's components.
                    this.GetLicenseInfo(coll, licenseType, ref quantity, ref features, ref sbLog);
                    productKey = "pid_" + coll["payload[subscription][product][id]"];
                    // The order id here is read from the "cid_subscription_id" entry, not the
                    // payload subscription id.
                    this.orderID = this.GetItemPlanQuantities(coll, "subscription_id");
                    this.SubscriptionID = subscriptionID.ToString();
                    sbLog.AppendFormat("Product (components): {0}", productKey);
                    sbLog.AppendLine();
                }

                // A zero or negative payload quantity adds no Quantity entry.
                if (quantity > 0)
                {
                    nvc.Add("Quantity", quantity.ToString());
                }
                nvc.Add("OrderID", this.orderID);
                // receiptID is not set in this method, so it carries whatever an earlier call left
                // in the field.
                nvc.Add("ReceiptID", this.receiptID);
                if (!String.IsNullOrEmpty(features))
                {
                    nvc.Add("Features", features);
                }

                // Only the exact, case-sensitive state "active" enables the license. Every other
                // state, including a missing one, gives "false".
                string state = coll["payload[subscription][state]"];
                if (0 == String.Compare(state, "active"))
                {
                    nvc.Add("Enabled", "true");
                }
                else
                {
                    nvc.Add("Enabled", "false");
                }

                string periodEnd = this.GetItemPlanDeployments(coll, licenseType, "ExpiryDate");
                if (!String.IsNullOrEmpty(periodEnd))
                {
                    string dateFormat = "yyyy-MM-dd";
                    // The expiry must be in the yyyy-MM-dd form or ParseExact throws into the
                    // outer catch. The result is re-formatted with the server's
                    // "options/dateFormat" property, e.g. to MM/dd/yyyy if that is configured.
                    DateTime expiryDate = DateTime.ParseExact(periodEnd, dateFormat, CultureInfo.InvariantCulture);
                    string serverDateFormat = this.qlmServerPropertyMgr.GetServerProperty(this.m_context, "options", "dateFormat", "yyyy-MM-dd");
                    nvc.Add("ExpiryDate", expiryDate.ToString(serverDateFormat, CultureInfo.InvariantCulture));
                    sbLog.AppendFormat("Expiry date: {0}", expiryDate.ToString(serverDateFormat));
                    sbLog.AppendLine();
                }

                rv.nvc = nvc;
                // Per-product arguments are stored as the custom server property named by
                // productKey, e.g. "pid_123", and default to empty.
                string urlArgs = this.qlmServerPropertyMgr.GetServerProperty(this.m_context, "custom", productKey, "");
                sbLog.AppendFormat("Product: {0}, Arguments: {1}", productKey, urlArgs);
                sbLog.AppendLine();
                rv.urlArgs = urlArgs;

                // The adapter's default connection is replaced only when the context supplies a
                // connection string.
                QlmSvcLib.LicenseKeysDsTableAdapters.LicenseKeysTableAdapter ta = new QlmSvcLib.LicenseKeysDsTableAdapters.LicenseKeysTableAdapter();
                if (!String.IsNullOrEmpty(this.qlmContext.ConnectionString))
                {
                    ta.Connection.ConnectionString = this.qlmContext.ConnectionString;
                }

                // An existing license is found by using the subscription id as its order id.
                if (ta.GetDataByOrderID(subscriptionID.ToString()).Count > 0)
                {
                    rv.name = "subscription_updated";
                    sbLog.Append("License found for subscription: " + subscriptionID.ToString());
                    // Reactivated is added only for a past_due to active transition.
                    string previousState = coll["payload[previous_subscription_state]"];
                    if (previousState != null)
                    {
                        if (0 == String.Compare(previousState, "past_due"))
                        {
                            if (0 == String.Compare(state, "active"))
                            {
                                nvc.Add("Reactivated", "true");
                            }
                        }
                    }
                }
                else
                {
                    // A payload-quantity event for an unknown subscription creates nothing, and
                    // the null is skipped by WebHookHandler.
                    if (hasQuantity)
                    {
                        sbLog.AppendFormat("No license found for subscription: {0}", subscriptionID);
                        sbLog.AppendLine();
                        return null;
                    }

                    rv.name = "license_created";
                    try
                    {
                        // urlArgs is read as a query string, so an "emailTemplate=..." argument
                        // selects the mail template and turns on sendMail.
                        NameValueCollection urlColl = System.Web.HttpUtility.ParseQueryString(urlArgs);
                        if (String.IsNullOrEmpty(rv.emailTemplate))
                        {
                            rv.emailTemplate = urlColl["emailTemplate"];
                            if (!String.IsNullOrEmpty(rv.emailTemplate))
                            {
                                rv.sendMail = true;
                                sbLog.AppendFormat("Email template: {0}", rv.emailTemplate);
                                sbLog.AppendLine();
                            }
                        }
                    }
                    catch
                    {
                    }
                    rv.nvc = nvc;
                }
            }
            catch (Exception e)
            {
                sbLog.Append(e.ToString());
            }

            return rv;
        }

        /// <summary>
        /// Compares the X-Chargify-Webhook-Signature-Hmac-Sha-256 header with an HMAC-SHA256 of the
        /// raw body keyed by ProviderSharedKey. A missing header or any exception gives false.
        /// </summary>
        private bool ValidateHash(HttpContext context, String message, ref StringBuilder sbLog)
        {
            bool bResult = false;
            try
            {
                string signature = (string)context.Request.Headers["X-Chargify-Webhook-Signature-Hmac-Sha-256"];
                string generatedSignature = ECommerceProvider.CalcHMACSHA256Hash(message, this.ProviderSharedKey);
                sbLog.AppendFormat("Signature: {0}, CalculatedSignature: {1}", signature, generatedSignature);
                // The comparison is an exact string match, so case or encoding differences in the
                // header make it fail.
                if (generatedSignature == signature)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                sbLog.AppendFormat("Exception: {0}", e.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Queries the Chargify API for the subscription's components. Quantity comes from
        /// quantity-based components, and features from enabled on/off components. On an exception,
        /// the message is logged and whatever quantity and features were gathered so far are kept.
        /// </summary>
        private void GetLicenseInfo(NameValueCollection coll, string licenseType, ref int quantity, ref string features, ref StringBuilder sbLog)
        {
            features = string.Empty;
            quantity = 1;
            try
            {
                // The connection uses the provider's Url, ApiKey and ProviderSharedKey, and is
                // limited to TLS 1.2.
                var chargify = new ChargifyNET.ChargifyConnect(this.Url, this.ApiKey, "X");
                chargify.ProtocolType = System.Net.SecurityProtocolType.Tls12;
                chargify.SharedKey = this.ProviderSharedKey;

                Int32 subscriptionID = Convert.ToInt32(coll["payload[subscription][id]"]);
                var dPlans = chargify.GetComponentsForSubscription(subscriptionID);
                foreach (KeyValuePair<int, ChargifyNET.IComponentAttributes> dcomp in dPlans)
                {
                    int compID = dcomp.Value.ComponentID;

                    if (dcomp.Value.Kind == "quantity_based_component")
                    {
                        // A zero allocation leaves quantity at its current value. When several
                        // quantity components exist, the last positive one wins.
                        if (dcomp.Value.AllocatedQuantity > 0)
                        {
                            quantity = (int)dcomp.Value.AllocatedQuantity;
                        }
                    }
                    else
                    {
                        // Each enabled on/off component maps to the custom server property "cid_"
                        // plus its id. Components without such a property add nothing.
                        if (dcomp.Value.Kind == "on_off_component" &&
                            dcomp.Value.Enabled == true)
                        {
                            string qlmFeatures = "cid_" + compID.ToString();
                            string qlmValue = qlmServerPropertyMgr.GetServerProperty(this.m_context, "custom", qlmFeatures, "");
                            if (!String.IsNullOrEmpty(qlmValue))
                            {
                                // Every value gets a trailing ";", so values "F1" and "F2" produce
                                // "F1;F2;".
                                features = features + qlmValue + ";";
                            }
                        }
                    }
                    sbLog.AppendFormat("Component Info: Key={0}, Kind={1}, Name={2}, Quantity={3}, Enabled={4};QlmFeatures: {5}", dcomp.Key, dcomp.Value.Kind, dcomp.Value.Name, dcomp.Value.AllocatedQuantity, dcomp.Value.Enabled, features);
                    sbLog.AppendLine();
                }
            }
            catch (Exception e)
            {
                sbLog.Append(e.Message);
            }
        }

        /// <summary>
        /// Builds the charge_create action. It also sets both orderID and receiptID on the instance
        /// to the subscription id, which may be null.
        /// </summary>
        private WebHookAction HandleChargeCreated(NameValueCollection coll, string subscriptionID, ref StringBuilder sbLog)
        {
            WebHookAction rv = new WebHookAction();
            NameValueCollection nvc = null;

            try
            {
                rv.name = "charge_create";
                nvc = new NameValueCollection();
                this.receiptID = subscriptionID;
                this.orderID = subscriptionID;
                nvc.Add("OrderID", this.orderID);
                nvc.Add("ReceiptID", this.receiptID);
                nvc.Add("Vendor", "Chargify");
                rv.nvc = nvc;
                sbLog.AppendFormat("SubscriptionId: {0}", subscriptionID);
            }
            catch (Exception e)
            {
                sbLog.Append(e.ToString());
            }

            return rv;
        }

        /// <summary>
        /// Entry point for Chargify webhooks. It returns null when the signature fails, and a list
        /// of zero to two actions otherwise. The body is read as form-encoded key/value pairs.
        /// </summary>
        public override List<WebHookAction> WebHookHandler(string json, QlmLicenseLib.QlmLicense qlmLicense, out string errorMessage, out string logMessage)
        {
            errorMessage = "";
            logMessage = "";
            StringBuilder sb = new StringBuilder();
            StringBuilder sbLog = new StringBuilder();

            // The signature is checked over the raw body before parsing. On failure, logMessage
            // stays empty and the validation log is dropped.
            if (!this.ValidateHash(this.m_context, json, ref sbLog))
            {
                errorMessage = "Hash does not validate!";
                return null;
            }

            List<WebHookAction> ret = new List<WebHookAction>();

            try
            {
                NameValueCollection coll = System.Web.HttpUtility.ParseQueryString(json);
                string licenseType = "Chargify";
                // A missing subscription id is only logged. Processing continues, and the handlers
                // see null or 0.
                string subscriptionID = coll["payload[subscription][id]"];
                if (String.IsNullOrEmpty(subscriptionID))
                {
                    sbLog.Append("Subscription ID not found.");
                    sbLog.AppendLine();
                }

                string activity = "payload[event]";
                // invoice_issued yields just the charge action, and the finally block still fills
                // logMessage on this early return.
                if (0 == String.Compare(coll[activity], "invoice_issued"))
                {
                    WebHookAction wha = this.HandleChargeCreated(coll, subscriptionID, ref sbLog);
                    if (wha != null)
                    {
                        ret.Add(wha);
                    }
                    return ret;
                }

                // For any other event, both handlers run in this order, so the created action,
                // when present, comes before the state action.
                WebHookAction whaSubscription = this.HandleSubscriptionCreated(coll, licenseType, ref sbLog);
                if (whaSubscription != null)
                {
                    ret.Add(whaSubscription);
                }

                WebHookAction whaState = this.HandleSubscriptionState(coll, licenseType, ref sbLog);
                if (whaState != null)
                {
                    ret.Add(whaState);
                }

                sbLog.AppendFormat("Handled subscription event: {0}", String.Join(";", ret));
                sbLog.AppendLine();
            }
            catch
            {
            }
            finally
            {
                // Runs on every path after validation, including swallowed exceptions, so the
                // caller always gets the log.
                logMessage = sbLog.ToString();
                errorMessage = errorMessage + sb.ToString();
            }

            return ret;
        }

        #endregion ECommerce Implementation Methods

        #region ECommerce Properties

        // unique identifier of the specific purchase from the ECommerce vendor
        public override string OrderID
        {
            // Lazy: it reads "chargify_subscription_id" from the request only while orderID is
            // empty, then caches it in orderID.
            get
            {
                if (!String.IsNullOrEmpty(this.orderID))
                {
                    return this.orderID;
                }

                if (this.m_context != null)
                {
                    this.orderID = RequestForm(this.m_context.Request, "chargify_subscription_id");
                }

                return this.orderID;
            }
        }

        // unique identifier of the specific purchase from the ECommerce vendor
        public override string ReceiptID
        {
            get
            {
                if (!String.IsNullOrEmpty(this.receiptID))
                {
                    return this.receiptID;
                }

                if (this.m_context != null)
                {
                    this.receiptID = RequestForm(this.m_context.Request, "chargify_subscription_id");
                }

                return this.receiptID;
            }
        }

        /// <summary>
        /// Same lazy pattern as OrderID, caching the request's "email" value in customerEmail.
        /// </summary>
        public override string CustomerEmail
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerEmail))
                {
                    return this.customerEmail;
                }

                if (this.m_context != null)
                {
                    this.customerEmail = RequestForm(this.m_context.Request, "email");
                }

                return this.customerEmail;
            }
        }

        /// <summary>
        /// Unlike the properties above, this one and the other customer properties below return the
        /// request value without storing it, so each call reads the request again.
        /// </summary>
        public override string CustomerName
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerName))
                {
                    return this.customerName;
                }

                if (this.m_context != null)
                {
                    return RequestForm(this.m_context.Request, "customer_name");
                }

                return this.customerName;
            }
        }

        public override string CustomerCompany
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerCompany))
                {
                    return this.customerCompany;
                }

                if (this.m_context != null)
                {
                    return RequestForm(this.m_context.Request, "company");
                }

                return this.customerCompany;
            }
        }

        public override string CustomerAddress1
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerAddress1))
                {
                    return this.customerAddress1;
                }

                if (this.m_context != null)
                {
                    return RequestForm(this.m_context.Request, "customer_address");
                }

                return this.customerAddress1;
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerAddress2))
                {
                    return this.customerAddress2;
                }

                if (this.m_context != null)
                {
                    return RequestForm(this.m_context.Request, "address2");
                }

                return this.customerAddress2;
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerCity))
                {
                    return this.customerCity;
                }

                if (this.m_context != null)
                {
                    return RequestForm(this.m_context.Request, "customer_city");
                }

                return this.customerCity;
            }
        }

        public override string CustomerState
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerState))
                {
                    return this.customerState;
                }

                if (this.m_context != null)
                {
                    return RequestForm(this.m_context.Request, "customer_state");
                }

                return this.customerState;
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerZip))
                {
                    return this.customerZip;
                }

                if (this.m_context != null)
                {
                    return RequestForm(this.m_context.Request, "customer_zip");
                }

                return this.customerZip;
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerCountry))
                {
                    return this.customerCountry;
                }

                if (this.m_context != null)
                {
                    return RequestForm(this.m_context.Request, "customer_country");
                }

                return this.customerCountry;
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (!String.IsNullOrEmpty(this.customerPhone))
                {
                    return this.customerPhone;
                }

                if (this.m_context != null)
                {
                    return RequestForm(this.m_context.Request, "customer_phone");
                }

                return this.customerPhone;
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

        /// <summary>
        /// Maps the unread marker -1 to 1 and stores it. After this call RawQuantity returns the
        /// stored value without reading the request, e.g. 1 when no qlm_quantity was posted.
        /// </summary>
        public override int Quantity
        {
            get
            {
                this.quantity = this.RawQuantity;

                if (this.quantity == -1)
                {
                    this.quantity = 1;
                }
                return this.quantity;
            }
        }

        // number of seats the customer purchased
        public override int RawQuantity
        {
            // -1 means not read yet. Any other stored value is returned as is. With no
            // HttpContext, the stored value, possibly -1, is returned.
            get
            {
                if (this.quantity != -1)
                {
                    return this.quantity;
                }

                if (this.m_context != null)
                {
                    int rawQuantity = this.quantity;
                    string qlmQuantity = string.Empty;

                    try
                    {
                        qlmQuantity = RequestForm(this.m_context.Request, "qlm_quantity");
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (String.IsNullOrEmpty(qlmQuantity))
                        {
                            qlmQuantity = RequestForm(this.m_context.Request, "qlm_quantity");
                        }
                        if (!String.IsNullOrEmpty(qlmQuantity))
                        {
                            // A missing or non-numeric qlm_quantity leaves rawQuantity at -1, so
                            // the next call tries the request again.
                            rawQuantity = Convert.ToInt32(qlmQuantity);
                        }
                    }
                    catch
                    {
                    }

                    this.quantity = rawQuantity;
                    return this.quantity;
                }

                return this.quantity;
            }
        }

        // try optional custom fields
        private string FindCustomField(string property)
        {
            // Looks up property in the "custom_fields" value, read as alternating name=value parts
            // compared without case. It falls back to a form field named property only when
            // custom_fields is empty. A present but non-matching custom_fields returns empty.
            string res = string.Empty;

            if (this.m_context != null)
            {
                string custom_fields = RequestForm(this.m_context.Request, "custom_fields");
                if (String.IsNullOrEmpty(custom_fields))
                {
                    custom_fields = RequestForm(this.m_context.Request, "custom_fields");
                }
                if (!String.IsNullOrEmpty(custom_fields))
                {
                    // Splitting on '=' and dropping empty parts turns "maintenance_plan=2" into
                    // ["maintenance_plan","2"], so even indexes are names and the next index is
                    // the value.
                    string[] items = custom_fields.Split(new Char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i + 1 < items.Length; i += 2)
                    {
                        if (String.Compare(items[i], property, true) == 0)
                        {
                            return items[i + 1];
                        }
                    }
                }
                else
                {
                    return RequestForm(this.m_context.Request, property);
                }
            }
            return res;
        }

        // returns selected maintenance plan
        public override int MaintenancePlan
        {
            get
            {
                // Without an HttpContext, the stored maintenancePlan is returned unchanged.
                if (this.m_context != null)
                {
                    string value = this.FindCustomField("maintenance_plan");

                    try
                    {
                        // An empty or non-numeric value gives plan 0, since Convert.ToInt32
                        // failures are caught.
                        if (String.IsNullOrEmpty(value))
                        {
                            this.maintenancePlan = 0;
                        }
                        else
                        {
                            this.maintenancePlan = Convert.ToInt32(value);
                        }
                    }
                    catch
                    {
                        this.maintenancePlan = 0;
                    }
                }

                return this.maintenancePlan;
            }
        }

        #endregion ECommerce Properties
    }
}
