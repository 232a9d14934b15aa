/*
 * Turns Shopify webhook order XML into license actions and answers the provider's key and response
 * calls. WebHookHandler checks the request's HMAC-SHA256 signature against the configured secret
 * and then reads orderList. It stops early when the order's key already exists in LicenseKeys.
 * Otherwise it returns one customer action plus one GetActivationKey action for each line item
 * that maps to product arguments. Customer, order and quantity getters return a cached field
 * first, then fall back to LookupCustomAttribute. That lookup reads a "properties" form value or
 * the Hashtable given to SetPropertiesFromHashtable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

using Microsoft.AspNetCore.Http;

using QlmServerHelper;
using QlmServerUtils;


using QlmSvcLib.LicenseKeysDsTableAdapters;

namespace Qlmsvc
{
	public class Shopify : ECommerceProvider
	{
		/// <summary>
		/// Maps sku, variant and product ids to stored URL-argument strings through "external"
		/// server properties; created in Init and recreated in WebHookHandler if null.
		/// </summary>
		private QlmServerPropertyMgr qlmMgr;
		/// <summary>
		/// Set only by SetPropertiesFromHashtable; until then it is null, and every lookup guards
		/// it with the null-conditional operator.
		/// </summary>
		private Hashtable customAttributes;

		public Shopify(QlmContext qlmContext)
			:base(qlmContext)
		{
			Init(qlmContext);
		}

		public Shopify(QlmContext qlmContext, HttpContext m_context)
			:base(qlmContext, m_context)
		{
			Init(qlmContext);
		}

		private void Init(QlmContext qlmContext)
		{
			ProviderType = "shopify";
			RequestTimeout = 20;
			ProviderFlags = 0;
			// When this setting is missing or empty, both ValidateHash overloads return true for
			// any message.
			ProviderSharedKey = ConfigurationManager.AppSettings["ShopifyApplicationSecret"];
			SupportsWebHooks = true;
			qlmMgr = new QlmServerPropertyMgr(qlmContext);
		}

		/// <summary>
		/// Runs only when hashArguments has no "referrer" entry; the form field "referrer" is then
		/// stored under "is_avkey", and any exception becomes errorMessage.
		/// </summary>
		public override void ParseUrl(HttpContext context, Hashtable hashArguments, ref string errorMessage)
		{
			try
			{ 
				if (!hashArguments.Contains("referrer"))
				{
					string email = RequestForm(context.Request, "referrer");
					if (!string.IsNullOrEmpty(email))
						hashArguments["is_avkey"] = email;
				}
			}
			catch (Exception ex)
			{
				errorMessage = "Error extracting referrer. " + ex.Message;
			}
		}

		/// <summary>
		/// shop_id feeds orderID and order_id feeds receiptID; a conversion exception is swallowed
		/// and keeps whatever was already assigned.
		/// </summary>
		public override void SetPropertiesFromHashtable(Hashtable hashArguments)
		{
			if (hashArguments == null)
				return;

			try
			{
				customAttributes = hashArguments;

				if (hashArguments.ContainsKey("shop_id"))
					orderID = Convert.ToString(hashArguments["shop_id"]);

				if (hashArguments.ContainsKey("order_id"))
					receiptID = Convert.ToString(hashArguments["order_id"]);
			}
			catch { }
		}

		public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
		{
		}

		/// <summary>
		/// Builds a comma-joined list, e.g. writing "A" then "B" leaves m_strKeys as "A,B".
		/// </summary>
		public override void WriteKey(string strKey)
		{
			if (m_strKeys.Length > 0)
				m_strKeys = m_strKeys + "," + strKey;
			else
				m_strKeys = strKey;
		}

		public override string WriteKeyEnd()
		{
			string errorMessage = string.Empty;
			// In maintenance-email upgrade mode nothing is written and an empty string is
			// returned.
			if (EmailIsMaintenance
				&& writeType == EWriteType.UpgradeLicense)
				return string.Empty;

			// The joined keys are written and returned through the variable named errorMessage;
			// without an HTTP context the result is empty.
			if (m_context != null)
			{
				errorMessage = m_strKeys;
				WriteResponse(m_strKeys);
			}

			return errorMessage;
		}

		public override void WriteEnd()
		{
			// The maintenance path reads success from the "success" entry, the other path from the
			// Success property; both write the "message" entry only on success.
			if (EmailIsMaintenance)
			{
				if (isResult != null)
				{
					if (Convert.ToBoolean(isResult["success"]))
						WriteResponse(Convert.ToString(isResult["message"]));
				}
			}
			else
			{
				if (isResult != null)
				{
					if (isResult.Success)
						WriteResponse(Convert.ToString(isResult["message"]));
				}
			}
		}

		public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
		{
			WriteResponse(msg);
		}

		/// <summary>
		/// Outside maintenance-email mode this override writes nothing.
		/// </summary>
		public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
		{
			if (EmailIsMaintenance)
				base.WriteUpgradeLicenseResponse(activationKey, msg, success);
		}

		public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
		{
			base.WriteRenewSubscriptionResponse(activationKey, msg, success);
		}

		/// <summary>
		/// Looks up the key "sku=&lt;sku&gt;"; a missing sku element gives the key "sku=", and any
		/// exception returns an empty string.
		/// </summary>
		private string GetProductCode(XmlNode node, StringBuilder sbLog)
		{
			string strProductCode = string.Empty;
			try
			{
				string externalID = node["sku"]?.InnerText;
				strProductCode = qlmMgr.GetServerProperty(m_context, "external", "sku=" + externalID, "");

				if (!string.IsNullOrEmpty(strProductCode))
				{
					sbLog.AppendFormat("{0}: {1} {2}", "External product reference number", externalID, strProductCode);
					sbLog.AppendLine();
				}
			}
			catch { }

			return strProductCode;
		}

		/// <summary>
		/// Looks up "variant=&lt;reference&gt;" only when variant_reference is present, logging
		/// both a hit and a miss.
		/// </summary>
		private string GetProductCodeFromVariant(XmlNode node, StringBuilder sbLog)
		{
			string strProductCode = string.Empty;
			try
			{
				string externalID = node["variant_reference"]?.InnerText;
				if (!string.IsNullOrEmpty(externalID))
				{
					strProductCode = qlmMgr.GetServerProperty(m_context, "external", "variant=" + externalID, "");

					if (!string.IsNullOrEmpty(strProductCode))
					{
						sbLog.AppendFormat("{0}: {1} {2}", "External variant reference number", externalID, strProductCode);
						sbLog.AppendLine();
					}
					else
					{
						sbLog.AppendFormat("{0}: {1}", "External variant reference number not found", externalID);
						sbLog.AppendLine();
					}
				}
			}
			catch { }

			return strProductCode;
		}

		/// <summary>
		/// Every return path yields the list built so far, and the finally block copies both
		/// builders into the out parameters, including on signature failure or exception.
		/// </summary>
		public override List<WebHookAction> WebHookHandler(string xml, QlmLicenseLib.QlmLicense qlmLicense, out string errorMessage, out string logMessage)
		{
			errorMessage = string.Empty;
			logMessage = string.Empty;

			StringBuilder sbError = new StringBuilder();
			StringBuilder sbLog = new StringBuilder();

			List<WebHookAction> actions = new List<WebHookAction>();

			if (qlmMgr == null)
				qlmMgr = new QlmServerPropertyMgr(qlmContext);

			// Server properties are loaded before any sku, variant or product lookup below.
			qlmMgr.InitServerProperties();

			XmlDocument doc = new XmlDocument();
			try
			{
				// The raw body is checked before it is parsed, so a bad signature returns an empty
				// list with an error message.
				if (!ValidateHash(m_context, xml, ref sbLog))
				{
					sbError.Append("Invalid request - invalid signature");
					return actions;
				}

				// A null resolver keeps LoadXml from fetching external DTDs or entities.
				doc.XmlResolver = null;
				doc.LoadXml(xml);
				sbLog.Append("Processing order");
				sbLog.AppendLine();

				string activationKey = string.Empty;

				// If orderList is missing this throws, and the catch records it as an exception;
				// InnerText joins all text under the order element and becomes the activation key.
				XmlNode orderNode = doc["orderList"]["order"];
				if (orderNode != null)
				{
					activationKey = orderNode.InnerText;
					sbLog.AppendFormat("{0}: {1}", "found license key", activationKey);
					sbLog.AppendLine();

					LicenseKeysTableAdapter licenseKeysTA = new LicenseKeysTableAdapter();
					licenseKeysTA.Connection.ConnectionString = QlmContext.ConnectionString;
					// A key already in LicenseKeys ends processing with an empty list, so a
					// repeated webhook for that key yields no actions.
					if (licenseKeysTA.GetDataByActivationKey(activationKey).Count > 0)
					{
						sbLog.AppendFormat("{0}: {1}", "Found in LicenseKeys table", activationKey);
						sbLog.AppendLine();
						return actions;
					}
				}
				else
				{
					sbError.Append("order node not found");
					sbLog.AppendLine();
				}

				// The customer action is added before any line-item action, so it comes first in
				// the list.
				XmlNode customerNode = doc["orderList"]["customer"];
				if (customerNode != null)
				{
					WebHookAction customerAction = GetAction(customerNode, sbError, sbLog);
					actions.Add(customerAction);
				}

				foreach (XmlNode node in doc.SelectNodes("orderList/order/line_items"))
				{
					sbLog.Append("Processing line item");
					sbLog.AppendLine();

					// Resolution order: sku mapping first, then the raw product_id. A product_id
					// starting with & or ? is itself taken as the argument string; otherwise it is
					// mapped through the "external" property.
					string urlArgs = GetProductCode(node, sbLog);
					if (string.IsNullOrEmpty(urlArgs))
					{
						urlArgs = node["product_id"]?.InnerText;
						if (urlArgs.StartsWith("&") || urlArgs.StartsWith("?"))
						{
							urlArgs = urlArgs.Substring(1);
						}
						else
						{
							string productCode = qlmMgr.GetServerProperty(m_context, "external", urlArgs, "");
							if (!string.IsNullOrEmpty(productCode))
							{
								urlArgs = productCode;
								if (urlArgs.StartsWith("&") || urlArgs.StartsWith("?"))
									urlArgs = urlArgs.Substring(1);
							}
						}
					}

					// Only arguments containing is_productid (any case) produce an action. For
					// example "is_productid=5" plus variant "is_features=2" becomes
					// "is_productid=5&is_features=2".
					if (!string.IsNullOrEmpty(urlArgs) && urlArgs.ToLower().Contains("is_productid"))
					{
						string variantArgs = GetProductCodeFromVariant(node, sbLog);
						if (!string.IsNullOrEmpty(variantArgs))
						{
							if (!variantArgs.StartsWith("&"))
								urlArgs = urlArgs + "&";
							urlArgs = urlArgs + variantArgs;
						}

						NameValueCollection urlValues = System.Web.HttpUtility.ParseQueryString(urlArgs);
						sbLog.AppendFormat("{0}: {1} {2}", "url args", urlArgs, urlValues.Count);
						sbLog.AppendLine();

						string itemOrderID = node["order_id"]?.InnerText;
						sbLog.AppendFormat("{0}: {1}", "order id", itemOrderID);
						sbLog.AppendLine();

						NameValueCollection nvc = new NameValueCollection();
						WebHookAction action = new WebHookAction();
						action.name = "GetActivationKey";
						action.urlArgs = urlArgs;
						try 
						{
							// emailTemplate is empty on a new action, so it takes the
							// email_template argument when one exists.
							if (string.IsNullOrEmpty(action.emailTemplate))
								action.emailTemplate = urlValues["email_template"];
						}
						catch { }

						// is_avkey and order_id go in first and the parsed arguments follow;
						// NameValueCollection.Add merges the values of duplicate keys.
						nvc.Add("is_avkey", activationKey);
						nvc.Add("order_id", itemOrderID);
						nvc.Add(urlValues);
						action.nvc = nvc;
						action.sendMail = true;
						actions.Add(action);
					}
				}
			}
			catch (Exception ex)
			{
				// An exception ends the loop, but actions already added are still returned.
				sbError.AppendFormat("{0}: {1}", "Exception", ex.Message);
			}
			finally
			{
				errorMessage = Convert.ToString(sbError);
				logMessage = Convert.ToString(sbLog);
			}

			return actions;
		}

		/// <summary>
		/// Builds a non-mailing action whose avic_email joins the email and
		/// accepts_marketing_updated_at texts with a comma. customerEmail comes from the email
		/// element alone.
		/// </summary>
		private WebHookAction GetAction(XmlNode customerNode, StringBuilder sbError, StringBuilder sbLog)
		{
			// building up a email message
			NameValueCollection url_args = new NameValueCollection();
			WebHookAction action = new WebHookAction();
			action.name = "avwebhandle_mp.aspx";

			string email1 = customerNode.SelectSingleNode("email")?.InnerText;
			string email2 = customerNode.SelectSingleNode("accepts_marketing_updated_at")?.InnerText;
			string email = String.Empty;
			if (!string.IsNullOrEmpty(email1))
				email = email1;

			if (!string.IsNullOrEmpty(email2))
			{
				if (!string.IsNullOrEmpty(email))
					email = email + ",";
				email = email + email2;
			}

			customerEmail = AddNodeValue(url_args, customerNode, "email");

			url_args.Add("avic_email", email);

			// Each listed element under properties is copied only when it is present and
			// non-empty.
			XmlNode businessNode = customerNode["properties"];
			if (businessNode != null)
			{
				AddNodeValue(url_args, businessNode, "httppath_dealer");
				AddNodeValue(url_args, businessNode, "clientlocationid");

				AddNodeValue(url_args, businessNode, "httppath_contact");
				AddNodeValue(url_args, businessNode, "httppath_custom");

				AddNodeValue(url_args, businessNode, "webcatalogpath");
				AddNodeValue(url_args, businessNode, "targetfile");
				AddNodeValue(url_args, businessNode, "udg");
				AddNodeValue(url_args, businessNode, "webdataview");
			}

			action.nvc = url_args;
			action.sendMail = false;
			return action;
		}

		/// <summary>
		/// With a shared key set but no HTTP context, validation fails.
		/// </summary>
		public bool ValidateHash(HttpContext context, string message, ref StringBuilder sbLog)
		{
			if (string.IsNullOrEmpty(ProviderSharedKey))
				return true;

			if (context != null)
			{
				string signature = (string)context.Request.Headers["X-Shopify-Hmac-Sha256"];
				return ValidateHash(signature, message, ref sbLog);
			}

			return false;
		}

		/// <summary>
		/// Compares two Base64 strings: the HMAC-SHA256 of the UTF-8 message, keyed with the ASCII
		/// bytes of the secret, and the supplied signature. A null signature compares as empty and
		/// fails. Exceptions return false.
		/// </summary>
		public bool ValidateHash(string signature, string message, ref StringBuilder sbLog)
		{
			bool success = false;
			try
			{
				if (string.IsNullOrEmpty(ProviderSharedKey))
					return true;

				HMACSHA256 hmac = new HMACSHA256(System.Text.Encoding.ASCII.GetBytes(ProviderSharedKey));
				string calculatedHash = Convert.ToBase64String(hmac.ComputeHash(System.Text.Encoding.UTF8.GetBytes(message)));
				byte[] expectedBytes = System.Text.Encoding.UTF8.GetBytes(calculatedHash);
				byte[] actualBytes = System.Text.Encoding.UTF8.GetBytes(signature ?? string.Empty);
				if (!CryptographicOperations.FixedTimeEquals(actualBytes, expectedBytes))
				{
					sbLog.AppendFormat("{0}: {1} {2}", "hashes not matching", signature, calculatedHash);
				}
				else
				{
					sbLog.AppendFormat("{0}: {1} {2}", "hashes matching", signature, calculatedHash);
					success = true;
				}
			}
			catch (Exception ex)
			{
				sbLog.AppendFormat("{0}: {1}", "Exception", ex.Message);
			}

			return success;
		}

		/// <summary>
		/// Caches the order_id attribute on first use; without a context the stored field is
		/// returned unchanged.
		/// </summary>
		public override string OrderID
		{
			get
			{
				if (!string.IsNullOrEmpty(orderID))
					return orderID;

				if (m_context != null)
				{
					orderID = LookupCustomAttribute("order_id");
				}

				return orderID;
			}
		}

		/// <summary>
		/// transactionID is tried before receiptID, and the result is cached.
		/// </summary>
		public override string ReceiptID
		{
			get
			{
				if (!string.IsNullOrEmpty(receiptID))
					return receiptID;

				if (m_context != null)
				{
					receiptID = LookupCustomAttribute("transactionID");
					if (string.IsNullOrEmpty(receiptID))
						receiptID = LookupCustomAttribute("receiptID");
				}

				return receiptID;
			}
		}

		/// <summary>
		/// customer_email is tried before email, and the result is cached.
		/// </summary>
		public override string CustomerEmail
		{
			get
			{
				if (!string.IsNullOrEmpty(customerEmail))
					return customerEmail;

				if (m_context != null)
				{
					customerEmail = LookupCustomAttribute("customer_email");

					if (string.IsNullOrEmpty(customerEmail))
						customerEmail = LookupCustomAttribute("email");
				}

				return customerEmail;
			}
		}

		/// <summary>
		/// Returns first_name when present; otherwise "last_name:name". For example, last_name
		/// "Doe" and name "Jane" give "Doe:Jane", and both empty give ":". The result is never
		/// cached.
		/// </summary>
		public override string CustomerName 
		{ 
			get
			{
				if ( !string.IsNullOrEmpty(customerName))
					return customerName;

				if (m_context != null)
				{
					string name = LookupCustomAttribute("first_name");
					if (string.IsNullOrEmpty(name))
					{
						string surname = LookupCustomAttribute("last_name");
						string name1 = LookupCustomAttribute("name");

						name = surname + ":" + name1;
					}

					return name;
				}

				return customerName;
			}
		}
		/// <summary>
		/// This getter and the address, city, state, zip, country and phone getters below return
		/// the attribute directly without caching it.
		/// </summary>
		public override string CustomerCompany
		{
			get
			{
				if (!string.IsNullOrEmpty(customerCompany))
					return customerCompany;

				if (m_context != null)
				{
					return LookupCustomAttribute("company");
				}

				return customerCompany;
			}
		}
		public override string CustomerAddress1
		{
			get
			{
				if (!string.IsNullOrEmpty(customerAddress1))
					return customerAddress1;

				if (m_context != null)
				{
					return LookupCustomAttribute("address1");
				}

				return customerAddress1;
			}
		}
		public override string CustomerAddress2
		{
			get
			{
				if (!string.IsNullOrEmpty(customerAddress2))
					return customerAddress2;

				if (m_context != null)
				{
					return LookupCustomAttribute("address2");
				}

				return customerAddress2;
			}
		}
		public override string CustomerCity
		{
			get
			{
				if (!string.IsNullOrEmpty(customerCity))
					return customerCity;

				if (m_context != null)
				{
					return LookupCustomAttribute("city");
				}

				return customerCity;
			}
		}
		public override string CustomerState
		{
			get
			{
				if (!string.IsNullOrEmpty(customerState))
					return customerState;

				if (m_context != null)
				{
					return LookupCustomAttribute("state");
				}

				return customerState;
			}
		}
		public override string CustomerZip
		{
			get
			{
				if (!string.IsNullOrEmpty(customerZip))
					return customerZip;

				if (m_context != null)
				{
					return LookupCustomAttribute("postalcode");
				}

				return customerZip;
			}
		}
		public override string CustomerCountry
		{
			get
			{
				if (!string.IsNullOrEmpty(customerCountry))
					return customerCountry;

				if (m_context != null)
				{
					return LookupCustomAttribute("country");
				}

				return customerCountry;
			}
		}
		public override string CustomerPhone
		{
			get
			{
				if (!string.IsNullOrEmpty(customerPhone))
					return customerPhone;

				if (m_context != null)
				{
					return LookupCustomAttribute("phone");
				}

				return customerPhone;
			}
		}
		public override string CustomerIP { get { return string.Empty; } }
		public override string CustomerNotes { get { return string.Empty; } }

		/// <summary>
		/// -1 marks an unset quantity and becomes 1. That 1 is also written back, so later
		/// RawQuantity calls return 1.
		/// </summary>
		public override int Quantity
		{
			get
			{
				quantity = RawQuantity;

				if (quantity == -1)
					quantity = 1;

				return quantity;
			}
		}

		/// <summary>
		/// The qlm_quantity form field is tried before the qlm_quantity attribute. A missing or
		/// unparsable value leaves -1, and the result is cached.
		/// </summary>
		public override int RawQuantity
		{
			get
			{
				if (quantity != -1)
					return quantity;

				if (m_context != null)
				{
					int nQuantity = quantity;
					string strQuantity = string.Empty;
					try
					{
						strQuantity = RequestForm(m_context.Request, "qlm_quantity");
					}
					catch { }

					try
					{
						if (string.IsNullOrEmpty(strQuantity))
						{
							strQuantity = LookupCustomAttribute("qlm_quantity");
						}

						if (!string.IsNullOrEmpty(strQuantity))
							nQuantity = Convert.ToInt32(strQuantity);
					}
					catch { }

					quantity = nQuantity;
					return quantity;
				}

				return quantity;
			}
		}

		/// <summary>
		/// Splits the properties string on '=' into alternating name/value entries and compares
		/// names case-insensitively. For example, "a=1=b=2" gives a,1,b,2, so looking up "b"
		/// returns "2".
		/// </summary>
		private string LookupCustomAttribute(string property)
		{
			if (m_context != null)
			{
				string properties = RequestForm(m_context.Request, "properties");
				// The form value wins; the "properties" hashtable entry is used only when the form
				// has none.
				if (string.IsNullOrEmpty(properties))
					properties = Convert.ToString(customAttributes?["properties"]);

				if (!string.IsNullOrEmpty(properties))
				{
					string[] vals = properties.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
					for (int index = 0; index < vals.Length; index += 2)
					{
						if (index + 1 < vals.Length && string.Compare(vals[index], property, true) == 0)
							return vals[index + 1];
					}
				}
				else
				{
					// This per-name hashtable lookup is reached only when no properties string
					// exists. When one exists but lacks the name, the result is empty.
					return Convert.ToString(customAttributes?[property]);
				}
			}

			return String.Empty;
		}

		/// <summary>
		/// Recomputed on every call when a context exists; a missing or non-numeric
		/// qlm_maintenanceplan gives 0.
		/// </summary>
		public override int MaintenancePlan
		{ 
			get
			{
				if (m_context != null)
				{
					string strMaintenancePlan = LookupCustomAttribute("qlm_maintenanceplan");
					try
					{
						if (string.IsNullOrEmpty(strMaintenancePlan))
							maintenancePlan = 0;
						else
							maintenancePlan = Convert.ToInt32(strMaintenancePlan);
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
        /// Adds the text of the named child element to the collection and returns it.
        /// </summary>
        private static string AddNodeValue(NameValueCollection nvc, XmlNode node, string name)
        {
            // A null node or missing element returns null and leaves the collection untouched; the
            // indexer replaces an existing entry of the same name.
            string value = node?.SelectSingleNode(name)?.InnerText;
            if (!string.IsNullOrEmpty(value))
                nvc[name] = value;
            return value;
        }
	}
}
