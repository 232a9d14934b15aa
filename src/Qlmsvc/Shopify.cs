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

using static PelreBex.IsGeneric;

using QlmSvcLib.LicenseKeysDsTableAdapters;

namespace Qlmsvc
{
	public class Shopify : ECommerceProvider
	{
		private QlmServerPropertyMgr qlmMgr;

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
			ProviderType = ProviderEnums.eECommerceProvider.Shopify;
			ProviderTimeout = 20;
			ProviderFlags = 0;
			ProviderSharedKey = ConfigurationManager.AppSettings["ShopifyApplicationSecret"];
			SupportsWebHooks = true;
			qlmMgr = QlmServerUtils.QlmLicense.GetQlmServerPropertyMgr(qlmContext);
		}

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

		public override void SetPropertiesFromHashtable(Hashtable hashArguments)
		{
			if (hashArguments == null)
				return;

			try
			{
				customAttributes = hashArguments;

				if (hashArguments.ContainsKey("shop_id"))
					orderID = ObjToStr(hashArguments["shop_id"]);

				if (hashArguments.ContainsKey("order_id"))
					receiptID = ObjToStr(hashArguments["order_id"]);
			}
			catch { }
		}

		public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
		{
		}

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
			if (QlmMaintUtils.CheckEmailTemplateNameExists(QlmContext)
				&& ECommerceType == EWriteType.UpgradeLicense)
				return string.Empty;

			if (m_context != null)
			{
				errorMessage = m_strKeys;
				Response.Write(m_strKeys);
			}

			return errorMessage;
		}

		public override void WriteEnd()
		{
			if (QlmMaintUtils.CheckEmailTemplateNameExists(QlmContext))
			{
				if (isResult != null)
				{
					if (StrToBool(isResult["success"]))
						Response.Write(ObjToStr(isResult["message"]));
				}
			}
			else
			{
				if (isResult != null)
				{
					if (IsSuccess)
						Response.Write(ObjToStr(isResult["message"]));
				}
			}
		}

		public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
		{
			Response.Write(msg);
		}

		public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
		{
			if (QlmMaintUtils.CheckEmailTemplateNameExists(QlmContext))
				QlmMaintUtils.WriteUpgradeLicenseResponse(this, activationKey, msg, success);
		}

		public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
		{
			QlmMaintUtils.WriteRenewSubscriptionResponse(this, activationKey, msg, success);
		}

		private string GetProductCode(XmlNode node, StringBuilder sbLog)
		{
			string strProductCode = string.Empty;
			try
			{
				string externalID = Xml.NodeText(node["sku"]);
				strProductCode = qlmMgr.GetPropertyValue(m_context, QlmLicense.IS_EXTERNAL_PROPERTY, QlmLicense.IS_EXT_SERIAL_NUMBER + "=" + externalID);

				if (!string.IsNullOrEmpty(strProductCode))
				{
					LogError(sbLog, "External product reference number", externalID, strProductCode);
					DebugLogLine(sbLog);
				}
			}
			catch { }

			return strProductCode;
		}

		private string GetProductCodeFromVariant(XmlNode node, StringBuilder sbLog)
		{
			string strProductCode = string.Empty;
			try
			{
				string externalID = Xml.NodeText(node["variant_reference"]);
				if (!string.IsNullOrEmpty(externalID))
				{
					strProductCode = qlmMgr.GetPropertyValue(m_context, QlmLicense.IS_EXTERNAL_PROPERTY, QlmLicense.IS_EXT_BUNDLE_ID + "=" + externalID);

					if (!string.IsNullOrEmpty(strProductCode))
					{
						LogError(sbLog, "External variant reference number", externalID, strProductCode);
						DebugLogLine(sbLog);
					}
					else
					{
						Log(sbLog, "External variant reference number not found", externalID);
						DebugLogLine(sbLog);
					}
				}
			}
			catch { }

			return strProductCode;
		}

		public override List<WebHookAction> WebHookHandler(string xml, QlmLicenseLib.QlmLicense qlmLicense, out string errorMessage, out string logMessage)
		{
			errorMessage = string.Empty;
			logMessage = string.Empty;

			StringBuilder sbError = new StringBuilder();
			StringBuilder sbLog = new StringBuilder();

			List<WebHookAction> actions = new List<WebHookAction>();

			if (qlmMgr == null)
				qlmMgr = QlmServerUtils.QlmLicense.GetQlmServerPropertyMgr(qlmContext);

			qlmMgr.InitServerProperties();

			XmlDocument doc = Xml.LoadXml();
			try
			{
				if (!ValidateHash(m_context, xml, ref sbLog))
				{
					sbError.Append("Invalid request - invalid signature");
					return actions;
				}

				doc.XmlResolver = null;
				Xml.LoadXml(doc, xml);
				LogInfo(sbLog, "Processing order");
				DebugLogLine(sbLog);

				string activationKey = string.Empty;

				XmlNode orderNode = doc["orderList"]["order"];
				if (orderNode != null)
				{
					activationKey = orderNode.InnerText;
					Log(sbLog, "found license key", activationKey);
					DebugLogLine(sbLog);

					LicenseKeysTableAdapter licenseKeysTA = new LicenseKeysTableAdapter();
					licenseKeysTA.Connection.ConnectionString = DbHelper.GetConnectionString(ConnectionName);
					if (licenseKeysTA.GetDataByActivationKey(activationKey).Count > 0)
					{
						Log(sbLog, "Found in LicenseKeys table", activationKey);
						DebugLogLine(sbLog);
						return actions;
					}
				}
				else
				{
					LogInfo(sbError, "order node not found");
					DebugLogLine(sbLog);
				}

				XmlNode customerNode = doc["customer"];
				if (customerNode != null)
				{
					WebHookAction customerAction = GetAction(customerNode, sbError, sbLog);
					actions.Add(customerAction);
				}

				foreach (XmlNode node in doc.SelectNodes("orderList/order/line_items"))
				{
					LogInfo(sbLog, "Processing line item");
					DebugLogLine(sbLog);

					string urlArgs = GetProductCode(node, sbLog);
					if (string.IsNullOrEmpty(urlArgs))
					{
						urlArgs = Xml.NodeText(node["product_id"]);
						if (urlArgs.StartsWith("&") || urlArgs.StartsWith("?"))
						{
							urlArgs = urlArgs.Substring(1);
						}
						else
						{
							string productCode = qlmMgr.GetPropertyValue(m_context, QlmLicense.IS_EXTERNAL_PROPERTY, urlArgs);
							if (!string.IsNullOrEmpty(productCode))
							{
								urlArgs = productCode;
								if (urlArgs.StartsWith("&") || urlArgs.StartsWith("?"))
									urlArgs = urlArgs.Substring(1);
							}
						}
					}

					if (!string.IsNullOrEmpty(urlArgs) && urlArgs.ToLower().Contains("is_productid"))
					{
						string variantArgs = GetProductCodeFromVariant(node, sbLog);
						if (!string.IsNullOrEmpty(variantArgs))
						{
							if (!variantArgs.StartsWith("&"))
								urlArgs = urlArgs + "&";
							urlArgs = urlArgs + variantArgs;
						}

						NameValueCollection urlValues = SysUtils.ParseQueryString(urlArgs);
						LogError(sbLog, "url args", urlArgs, urlValues.Count);
						DebugLogLine(sbLog);

						string itemOrderID = Xml.NodeText(node["order_id"]);
						Log(sbLog, "order id", itemOrderID);
						DebugLogLine(sbLog);

						NameValueCollection nvc = new NameValueCollection();
						WebHookAction action = new WebHookAction();
						action.name = "GetActivationKey";
						action.urlArgs = urlArgs;
						try 
						{
							if (string.IsNullOrEmpty(action.emailTemplate))
								action.emailTemplate = urlValues["email_template"];
						}
						catch { }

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
				Log(sbError, "Exception", ex.Message);
			}
			finally
			{
				errorMessage = ObjToStr(sbError);
				logMessage = ObjToStr(sbLog);
			}

			return actions;
		}

		private WebHookAction GetAction(XmlNode customerNode, StringBuilder sbError, StringBuilder sbLog)
		{
			// building up a email message
			NameValueCollection url_args = new NameValueCollection();
			WebHookAction action = new WebHookAction();
			action.name = "avwebhandle_mp.aspx";

			string email1 = GetNodeText(customerNode, "email");
			string email2 = GetNodeText(customerNode, "accepts_marketing_updated_at");
			string email = String.Empty;
			if (!string.IsNullOrEmpty(email1))
				email = email1;

			if (!string.IsNullOrEmpty(email2))
			{
				if (!string.IsNullOrEmpty(email))
					email = email + ",";
				email = email + email2;
			}

			customerEmail = XmlUtils.AppendToNameValueCollection(this, url_args, customerNode, "email");

			url_args.Add("avic_email", email);

			XmlNode businessNode = customerNode["properties"];
			if (businessNode != null)
			{
				XmlUtils.AppendToNameValueCollection(this, url_args, businessNode, "httppath_dealer");
				XmlUtils.AppendToNameValueCollection(this, url_args, businessNode, "clientlocationid");

				XmlUtils.AppendToNameValueCollection(this, url_args, businessNode, "httppath_contact");
				XmlUtils.AppendToNameValueCollection(this, url_args, businessNode, "httppath_custom");

				XmlUtils.AppendToNameValueCollection(this, url_args, businessNode, "webcatalogpath");
				XmlUtils.AppendToNameValueCollection(this, url_args, businessNode, "targetfile");
				XmlUtils.AppendToNameValueCollection(this, url_args, businessNode, "udg");
				XmlUtils.AppendToNameValueCollection(this, url_args, businessNode, "webdataview");
			}

			action.nvc = url_args;
			action.sendMail = false;
			return action;
		}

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

		public bool ValidateHash(string signature, string message, ref StringBuilder sbLog)
		{
			bool success = false;
			try
			{
				if (string.IsNullOrEmpty(ProviderSharedKey))
					return true;

				HMACSHA256 hmac = new HMACSHA256(System.Text.Encoding.ASCII.GetBytes(ProviderSharedKey));
				string calculatedHash = Convert.ToBase64String(hmac.ComputeHash(System.Text.Encoding.ASCII.GetBytes(message)));
				byte[] expectedBytes = System.Text.Encoding.UTF8.GetBytes(calculatedHash);
				byte[] actualBytes = System.Text.Encoding.UTF8.GetBytes(signature ?? string.Empty);
				if (!CryptographicOperations.FixedTimeEquals(actualBytes, expectedBytes))
				{
					LogError(sbLog, "hashes not matching", signature, calculatedHash);
				}
				else
				{
					LogError(sbLog, "hashes matching", signature, calculatedHash);
					success = true;
				}
			}
			catch (Exception ex)
			{
				Log(sbLog, "Exception", ex.Message);
			}

			return success;
		}

		public override string OrderID
		{
			get
			{
				if (!string.IsNullOrEmpty(orderID))
					return orderID;

				if (m_context != null)
				{
					orderID = LookupCustomAttribute(GetRequestProperties(m_context), "order_id");
				}

				return orderID;
			}
		}

		public override string ReceiptID
		{
			get
			{
				if (!string.IsNullOrEmpty(receiptID))
					return receiptID;

				if (m_context != null)
				{
					receiptID = LookupCustomAttribute(GetRequestProperties(m_context), "transactionID");
					if (string.IsNullOrEmpty(receiptID))
						receiptID = LookupCustomAttribute(GetRequestProperties(m_context), "receiptID");
				}

				return receiptID;
			}
		}

		public override string CustomerEmail
		{
			get
			{
				if (!string.IsNullOrEmpty(customerEmail))
					return customerEmail;

				if (m_context != null)
				{
					customerEmail = LookupCustomAttribute(GetRequestProperties(m_context), "customer_email");

					if (string.IsNullOrEmpty(customerEmail))
						customerEmail = LookupCustomAttribute(GetRequestProperties(m_context), "email");
				}

				return customerEmail;
			}
		}

		public override string CustomerName 
		{ 
			get
			{
				if ( !string.IsNullOrEmpty(customerName))
					return customerName;

				if (m_context != null)
				{
					string name = LookupCustomAttribute(GetRequestProperties(m_context), "first_name");
					if (string.IsNullOrEmpty(name))
					{
						string surname = LookupCustomAttribute(GetRequestProperties(m_context), "last_name");
						string name1 = LookupCustomAttribute(GetRequestProperties(m_context), "name");

						name = surname + ":" + name1;
					}

					return name;
				}

				return customerName;
			}
		}
		public override string CustomerCompany
		{
			get
			{
				if (!string.IsNullOrEmpty(customerCompany))
					return customerCompany;

				if (m_context != null)
				{
					return LookupCustomAttribute(GetRequestProperties(m_context), "company");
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
					return LookupCustomAttribute(GetRequestProperties(m_context), "address1");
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
					return LookupCustomAttribute(GetRequestProperties(m_context), "address2");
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
					return LookupCustomAttribute(GetRequestProperties(m_context), "city");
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
					return LookupCustomAttribute(GetRequestProperties(m_context), "state");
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
					return LookupCustomAttribute(GetRequestProperties(m_context), "postalcode");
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
					return LookupCustomAttribute(GetRequestProperties(m_context), "country");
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
					return LookupCustomAttribute(GetRequestProperties(m_context), "phone");
				}

				return customerPhone;
			}
		}
		public override string CustomerIP { get { return string.Empty; } }
		public override string CustomerNotes { get { return string.Empty; } }

		public override int Quantity
		{
			get
			{
				quantity = GetQuantityFromPlan();

				if (quantity == -1)
					quantity = 1;

				return quantity;
			}
		}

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
						strQuantity = LookupRequestAttribute(GetRequestProperties(m_context), "qlm_quantity");
					}
					catch { }

					try
					{
						if (string.IsNullOrEmpty(strQuantity))
						{
							strQuantity = LookupCustomAttribute(GetRequestProperties(m_context), "qlm_quantity");
						}

						if (!string.IsNullOrEmpty(strQuantity))
							nQuantity = (int)Conversion.StrToAny(typeof(int), strQuantity);
					}
					catch { }

					quantity = nQuantity;
					return quantity;
				}

				return quantity;
			}
		}

		private string LookupCustomAttribute(string property)
		{
			if (m_context != null)
			{
				string properties = LookupRequestAttribute(GetRequestProperties(m_context), "properties");
				if (string.IsNullOrEmpty(properties))
					properties = LookupCustomAttribute(GetRequestProperties(m_context), "properties");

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
					return LookupCustomAttribute(GetRequestProperties(m_context), property);
				}
			}

			return String.Empty;
		}

		public override int MaintenancePlan
		{ 
			get
			{
				if (m_context != null)
				{
					string strMaintenancePlan = LookupCustomAttribute(Q.QLM_MAINTENANCEPLAN);
					try
					{
						if (string.IsNullOrEmpty(strMaintenancePlan))
							maintenancePlan = 0;
						else
							maintenancePlan = (int)Conversion.StrToAny(typeof(int), strMaintenancePlan);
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
