/*
 * Serves an e-commerce provider whose order and customer details come from the request's form
 * fields, and which also handles XML webhook notifications. The customer and order properties read
 * form fields on demand, and some of them cache the value they read. Issued keys build up in
 * m_strKeys. GetOutboundMessageResponse wraps them in an XML acknowledgement, which WriteEnd sends
 * unless the result carries its own additional text. WebHookHandler pulls an order id from the
 * notification and fetches that order's details through DataFunction in GetCallResultAsync.
 * ParseResponse then turns those details into WebHookAction entries, and it relies on the property
 * manager that WebHookHandler initializes first.
 */
using System;
using System.Web;
using System.Text;
using System.Linq;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Threading.Tasks;
using QlmLicenseLib;
using QlmControls;
using DevExpress.XtraEditors;
using QlmServerHelper;
using QlmServerUtils;
using Microsoft.AspNetCore.Http;
using HttpContext = Microsoft.AspNetCore.Http.HttpContext;


namespace Qlmsvc
{
	public class Salesforce : ECommerceProvider
	{
		/// <summary>
		/// Set by WebHookHandler to the same builder it logs into, so text appended to that builder
		/// afterwards also shows up here.
		/// </summary>
		private StringBuilder logBuilder;
		/// <summary>
		/// Created by each constructor from the same context. Its server properties are loaded at
		/// the start of WebHookHandler, before ParseResponse looks up webhook arguments.
		/// </summary>
		private QlmServerPropertyMgr qlmServerPropertyMgr;

		public Salesforce(QlmContext qlmContext) : base(qlmContext)
		{
			writeEndResponse = true;
			this.qlmServerPropertyMgr = new QlmServerPropertyMgr(qlmContext);
		}

		public Salesforce(QlmContext qlmContext, HttpContext m_context) : base(qlmContext, m_context)
		{
			writeEndResponse = true;
			this.qlmServerPropertyMgr = new QlmServerPropertyMgr(qlmContext);
		}

		/// <summary>
		/// Runs only when the caller has not already supplied a referrer. The form's referrer value
		/// is stored under the is_avkey key, not under referrer, and an empty form value adds
		/// nothing.
		/// </summary>
		public override void ParseUrl(HttpContext context, Hashtable hashArguments, ref string errorMessage)
		{
			// get referrer from context.Request.Form["referrer"]
			try
			{
				if (!hashArguments.Contains("referrer"))
				{
					string referrer = RequestForm(context.Request, "referrer");
					if (!string.IsNullOrEmpty(referrer))
						hashArguments["is_avkey"] = referrer;
				}
			}
			catch (Exception ex)
			{
				// Any failure is reported through errorMessage and not thrown, so hashArguments is
				// left as it was.
				errorMessage = "Error extracting referrer. " + ex.Message;
			}
		}

		/// <summary>
		/// A null table returns before the base class sees it. Inside the try, a present key with a
		/// null value throws on ToString, and the swallowed exception skips the rest: with order_id
		/// null, orderID keeps its old value and receipt_id is never read.
		/// </summary>
		public override void SetPropertiesFromHashtable(Hashtable hashArguments)
		{
			if (hashArguments == null)
				return;
			base.SetPropertiesFromHashtable(hashArguments);
			try
			{
				if (hashArguments.ContainsKey("order_id"))
					orderID = hashArguments["order_id"].ToString();
				if (hashArguments.ContainsKey("receipt_id"))
					receiptID = hashArguments["receipt_id"].ToString();
			}
			catch
			{ }
		}

		public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
		{
		}

		/// <summary>
		/// Keys are joined with newlines, so writing "A" and then "B" leaves "A\nB", which later
		/// becomes the CDATA data element of the outbound response.
		/// </summary>
		public override void WriteKey(string strKey)
		{
			if (m_strKeys.Length > 0)
				m_strKeys += "\n" + strKey;
			else
				m_strKeys = strKey;
		}

		/// <summary>
		/// Returns the collected keys only when an HTTP context exists, and an empty string
		/// otherwise.
		/// </summary>
		public override string WriteKeyEnd()
		{
			string xml = string.Empty;
			if (m_context != null)
				xml = this.m_strKeys;
			return xml;
		}

		/// <summary>
		/// Text already in isResult.additional takes priority. Without it, or without any result,
		/// the XML acknowledgement built from m_strKeys is written.
		/// </summary>
		public override void WriteEnd()
		{
			if (isResult != null)
			{
                if (!string.IsNullOrEmpty(isResult.additional))
                    WriteResponse(isResult.additional);
                else
                    WriteResponse(GetOutboundMessageResponse());
            }
			else
				WriteResponse(GetOutboundMessageResponse());
		}

		/// <summary>
		/// A callback form value containing "v5" (an ordinal, case-sensitive match) uses the base
		/// response. Otherwise the key replaces m_strKeys, so WriteEnd's acknowledgement carries it
		/// as data.
		/// </summary>
		public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
		{
            string callbackUrl = RequestForm(m_context.Request, "callback");
            if (!string.IsNullOrEmpty(callbackUrl) && callbackUrl.Contains("v5"))
                base.WriteUpgradeLicenseResponse(activationKey, msg, success);
            else
                this.m_strKeys = activationKey;
		}

		/// <summary>
		/// Same callback rule as the upgrade response: "v5" callbacks use the base format, and all
		/// others store the key for the acknowledgement.
		/// </summary>
		public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
		{
            string callbackUrl = RequestForm(m_context.Request, "callback");
            if (!string.IsNullOrEmpty(callbackUrl) && callbackUrl.Contains("v5"))
				base.WriteRenewSubscriptionResponse(activationKey, msg, success);
			else
                this.m_strKeys = activationKey;
		}

		public string GetOutboundMessageResponse()
		{
			StringBuilder sbResponse = new StringBuilder();
			XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
			xmlWriterSettings.Encoding = Encoding.UTF8;
			// The using block disposes the writer, which flushes it, before sbResponse is read, so
			// the builder holds the whole document.
			using (XmlWriter xmlWriter = XmlWriter.Create(sbResponse, xmlWriterSettings))
			{
				xmlWriter.WriteProcessingInstruction("", "");
				xmlWriter.WriteStartElement("", "", "");
				xmlWriter.WriteStartElement("", "", "");
				xmlWriter.WriteStartElement("", "", "");
				// A success element of "true" is always written. The data element that follows
				// appears only when keys were collected.
				xmlWriter.WriteElementString("success", "true");
				xmlWriter.WriteEndElement();
				if (!string.IsNullOrEmpty(this.m_strKeys))
				{
					// Write as CDATA to allow multi-line text (and special characters)
					xmlWriter.WriteStartElement("data");
					xmlWriter.WriteCData(m_strKeys);
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
			}
			return sbResponse.ToString();
		}

		public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
		{
			WriteResponse(msg);
		}

		/// <summary>
		/// Errors are collected rather than thrown. Whatever happens, the finally block copies both
		/// builders into the out parameters, and the list returned holds any actions gathered
		/// before a failure.
		/// </summary>
		public override List<WebHookAction> WebHookHandler(string payload, QlmLicense qlmLicense, out string errorMessage, out string logMessage)
		{
			errorMessage = string.Empty;
			logMessage = string.Empty;
			StringBuilder sbError = new StringBuilder();
			StringBuilder sbLog = new StringBuilder();
			// Must run before ParseResponse, which reads webhook arguments through this manager.
			this.qlmServerPropertyMgr.InitServerProperties();
			List<WebHookAction> actions = new List<WebHookAction>();

			#region Parse response
			try
			{
				XmlDocument xml = new XmlDocument();
				// With no resolver, the payload's DTDs and external entities are not fetched while
				// loading.
				xml.XmlResolver = null;
				xml.LoadXml(payload);

				XmlNamespaceManager nsManager = new XmlNamespaceManager(xml.NameTable);
				nsManager.AddNamespace("", "");
				string orderId = string.Empty;
				string notificationId = string.Empty;
				XmlNode bodyNode = xml.SelectSingleNode("", nsManager);
				XmlNamespaceManager objectNsManager = new XmlNamespaceManager(xml.NameTable);
				objectNsManager.AddNamespace("", "");

				XmlNode notificationNode = FirstChildElement(bodyNode)[""];
				if (notificationNode != null)
				{
					XmlElement objectNode = notificationNode[""];
					XmlNode orderIdNode = objectNode.SelectSingleNode("", objectNsManager);
					if (orderIdNode != null)
						orderId = orderIdNode.InnerText;
					XmlNode notificationIdNode = objectNode.SelectSingleNode("", objectNsManager);
					if (notificationIdNode != null)
						notificationId = notificationIdNode.InnerText;
				}

				sbLog.AppendFormat("", orderId, notificationId);
				sbLog.AppendLine();

				// Without an order id, no order lookup is made and the list stays empty.
				if (!string.IsNullOrEmpty(orderId))
				{
					Task<List<WebHookAction>> task = GetCallResultAsync(orderId, sbError, sbLog);
					if (task != null)
					{
						// Reading Result blocks until the lookup finishes.
						foreach (WebHookAction action in task.Result)
							actions.Add(action);
					}
				}

				sbLog.AppendFormat("", actions.Count);
				sbLog.AppendLine();
				this.logBuilder = sbLog;
				sbLog.AppendFormat("", GetOutboundMessageResponse());
			}
			catch (Exception ex)
			{
				sbError.AppendFormat("Error with validation.\r\nError={0}", ex.ToString());
			}
			finally
			{
				logMessage = sbLog.ToString();
				errorMessage = sbError.ToString();
			}
			#endregion

			return actions;
		}

		/// <summary>
		/// Runs synchronously despite the Task return type: it waits on GetOrderDetails. The first
		/// action in the list is always the "Error" action, and ParseResponse fills its collection
		/// with the create_customer values from the response. One more action is added for each
		/// matching node.
		/// </summary>
		public async Task<List<WebHookAction>> GetCallResultAsync(string orderid, StringBuilder sbError, StringBuilder sbLog)
		{
			List<WebHookAction> results = new List<WebHookAction>(2);

			try
			{
				WebHookAction defaultAction = new WebHookAction();

				// Must specify a default action for results
				defaultAction.name = "Error";
				defaultAction.nvc = new NameValueCollection();
				results.Add(defaultAction);

				sbLog.AppendFormat("", this.ApiKey, this.User, this.Url);
				sbLog.AppendLine();

				Task<CallResponseResult> task = new DataFunction(this.ApiKey,
									this.SharedKey, this.User, this.Password, this.Url,
									sbError,
									sbLog).GetOrderDetails(orderid);
				task.Wait();
				CallResponseResult result = task.Result;

				string payload = string.Empty;
				if (!string.IsNullOrEmpty(result.responseText))
				{
					// For a response of "\"<r/>\"", 6 characters long, Substring(1, 4) keeps <r/>.
					payload = result.responseText.Substring(1, result.responseText.Length - 2);	// remove leading and trailing ""
					sbLog.Append(payload);
					sbLog.AppendLine();
					sbLog.AppendFormat("");
					sbLog.AppendLine();
					this.ParseResponse(payload, results, defaultAction, orderid, sbLog);
				}				
				else
				{
					// An empty reply adds no actions beyond the default one.
					sbLog.Append("Did not receive a valid response from the latest version of the QLM Cloudservice.");
					sbLog.AppendLine();
					sbError.Append("Please contact us to ensure that you are using the latest QLM Cloudservice code.");
				}

			}
			catch (Exception ex)
			{
				sbLog.AppendFormat("Error with validation.\r\nError={0}", ex.ToString());
				sbError.AppendFormat("Error with validation.\r\nError={0}", ex.ToString());
			}

			return results;

		}

		/// <summary>
		/// rootNode is the document element. The createCustomerAction passed in is the default
		/// action from GetCallResultAsync, which receives both create_customer entries, with an
		/// empty string for any that are absent.
		/// </summary>
		public void ParseResponse(string response, List<WebHookAction> actions, WebHookAction createCustomerAction, string orderid, StringBuilder sbLog)
		{
			XmlDocument xml = new XmlDocument();
			xml.XmlResolver = null;
			xml.LoadXml(response);

			XmlNode rootNode = FirstChildElement(xml);

			if (createCustomerAction != null)
			{
				string createCustomerResult = GetAdditionalDataItem(createCustomerAction.nvc, rootNode, "create_customer_result");
				sbLog.AppendFormat("create_customer_result={0}", createCustomerResult);
				createCustomerResult = GetAdditionalDataItem(createCustomerAction.nvc, rootNode, "create_customer_error");
				sbLog.AppendFormat("create_customer_error={0}", createCustomerResult);
			}

			#region send_email:create-customer
			XmlNodeList nodeList = rootNode.SelectNodes("send_email:create-customer");
			foreach (XmlNode node in nodeList)
			{
				WebHookAction webHookAction = new WebHookAction();
				webHookAction.name = "send_email:create-customer";
				webHookAction.nvc = new NameValueCollection();
				actions.Add(webHookAction);
				string name = FirstChildElement(node, "name").InnerText;
				// The node's name selects a server property, and its value becomes the action's
				// URL arguments.
				string argsText = this.qlmServerPropertyMgr.GetServerProperty(this.m_context, "webhook_name", "" + name, "");
				webHookAction.urlArgs = argsText;

				// The status is URL-decoded and then parsed. A value such as "abc" fails TryParse
				// and is recorded as 0.
				int.TryParse(HttpUtility.UrlDecode(FirstChildElement(node, "status").InnerText), out int status);
				webHookAction.nvc.Add( "webhook_status", status.ToString());
				webHookAction.nvc.Add( "", orderid);
				webHookAction.sendMail = true;
				// Uses the cached field, not the CustomerEmail property, so it holds only what an
				// earlier read or setter stored.
				webHookAction.nvc.Add( "CustomerEmail", this.customerEmail);
			}
			#endregion
		}

		/// <summary>
		/// OrderID, ReceiptID and CustomerEmail cache the form value they read. The customer
		/// properties below return the form value without storing it, so each of those reads goes
		/// back to the form.
		/// </summary>
		public override string OrderID
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.orderID))
					return this.orderID;
				if (this.m_context != null)
					this.orderID = RequestForm(this.m_context.Request, "order_id");
				return this.orderID;
			}
		}

		public override string ReceiptID
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.receiptID))
					return this.receiptID;
				if (this.m_context != null)
					this.receiptID = RequestForm(this.m_context.Request, "receipt_id");
				return this.receiptID;
			}
		}
		
		public override string CustomerEmail
		{
			get
			{
				// Checks IsNullOrEmpty rather than IsNullOrWhiteSpace, so an all-space email
				// counts as cached.
				if (!string.IsNullOrEmpty(this.customerEmail))
					return this.customerEmail;
				if (this.m_context != null)
					this.customerEmail = RequestForm(this.m_context.Request, "email");
				return this.customerEmail;
			}
		}
		
		public override string CustomerName
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.customerName))
					return this.customerName;
				if (this.m_context != null)
					return RequestForm(this.m_context.Request, "first_name");
				return this.customerName;
			}
		}
		
		public override string CustomerCompany
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.customerCompany))
					return this.customerCompany;
				if (this.m_context != null)
					return RequestForm(this.m_context.Request, "company");
				return this.customerCompany;
			}
		}

		public override string CustomerAddress1
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.customerAddress1))
					return this.customerAddress1;
				if (this.m_context != null)
					return RequestForm(this.m_context.Request, "address1");
				return this.customerAddress1;
			}
		}

		public override string CustomerAddress2
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.customerAddress2))
					return this.customerAddress2;
				if (this.m_context != null)
					return RequestForm(this.m_context.Request, "address2");
				return this.customerAddress2;
			}
		}
		
		public override string CustomerCity
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.customerCity))
					return this.customerCity;
				if (this.m_context != null)
					return RequestForm(this.m_context.Request, "city");
				return this.customerCity;
			}
		}
		
		public override string CustomerState
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.customerState))
					return this.customerState;
				if (this.m_context != null)
					return RequestForm(this.m_context.Request, "state");
				return this.customerState;
			}
		}
		
		public override string CustomerZip
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.customerZip))
					return this.customerZip;
				if (this.m_context != null)
					return RequestForm(this.m_context.Request, "zip");
				return this.customerZip;
			}
		}
		
		public override string CustomerCountry
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.customerCountry))
					return this.customerCountry;
				if (this.m_context != null)
					return RequestForm(this.m_context.Request, "country");
				return this.customerCountry;
			}
		}
		
		public override string CustomerPhone
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.customerPhone))
					return this.customerPhone;
				if (this.m_context != null)
					return RequestForm(this.m_context.Request, "phone");
				return this.customerPhone;
			}
		}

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
		/// Maps -1 (not read or unparsable) to 1 and writes the mapped value back, so a later
		/// RawQuantity returns 1 rather than reading the form again.
		/// </summary>
		public override int Quantity { get
			{
				this.quantity = this.RawQuantity;
				if (this.quantity == -1)
					this.quantity = 1;
				return this.quantity;
			}
		}

		/// <summary>
		/// -1 is treated as "not yet read". A form value of "3" is cached as 3. A missing or
		/// non-numeric value keeps -1, so the next call reads the form again.
		/// </summary>
		public override int RawQuantity { get
			{
				if (this.quantity != -1)
					return this.quantity;
				if (this.m_context != null)
				{
					int qty = this.quantity;
					string quantity = string.Empty;
					try
					{
						quantity = RequestForm(this.m_context.Request, "quantity");
					}
					catch { }
					try
					{
						if (string.IsNullOrEmpty(quantity))
							quantity = RequestForm(this.m_context.Request, "quantity");
						if (!string.IsNullOrEmpty(quantity))
							qty = Convert.ToInt32(quantity);
					}
					catch { }
					this.quantity = qty;
					return this.quantity;
				}
				return this.quantity;
			}
		}

		/// <summary>
		/// The first child element of a node, or of a node and a name.
		/// </summary>
		static XmlElement FirstChildElement(XmlNode node)
		{
			return node?.ChildNodes.OfType<XmlElement>().FirstOrDefault();
		}

		/// <summary>
		/// Compares Name exactly, prefix included and case-sensitive. Returns null for a null node
		/// or when no child matches.
		/// </summary>
		static XmlElement FirstChildElement(XmlNode node, string name)
		{
			return node?.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name == name);
		}

		/// <summary>
		/// Copies the text of a response element into the collection and returns it.
		/// </summary>
		string GetAdditionalDataItem(NameValueCollection nvc, XmlNode rootNode, string name)
		{
			// A missing element adds an empty string. NameValueCollection.Add appends, so adding
			// the same name twice gives a comma-joined value.
			string value = FirstChildElement(rootNode, name)?.InnerText ?? string.Empty;
			nvc.Add(name, value);
			return value;
		}

		/// <summary>
		/// When the custom_field form value is empty, the property is read as a form field of its
		/// own name. When the list has no matching name, or there is no context, the result is
		/// empty.
		/// </summary>
		string GetCustomFieldValue(string property)
		{
			if (this.m_context != null)
			{
				string custom_field = RequestForm(this.m_context.Request, "custom_field");
				if (string.IsNullOrEmpty(custom_field))
					custom_field = RequestForm(this.m_context.Request, "custom_field");
				if (!string.IsNullOrEmpty(custom_field))
				{
					char[] delimChar = { '=' };
					int i = 0;
					string[] items = custom_field.Split(delimChar, StringSplitOptions.RemoveEmptyEntries);
					while (i + 1 < items.Length)
					{
						// Pairs are read as name=value alternating in a single '=' split, so an
						// item list of "a=1=b=2" yields a→1, b→2. Empty entries are removed, so an
						// empty value shifts every later pair; a name in the last slot is not
						// matched.
						if (string.Compare(items[i], property, true) == 0)
							return items[i + 1];
						i += 2;
					}
				}
				else
					return RequestForm(this.m_context.Request, property);
			}
			return string.Empty;
		}

		/// <summary>
		/// Re-evaluated on each read while a context exists. "2" gives 2, while blank or
		/// non-numeric text gives 0. Without a context, the stored value is returned unchanged.
		/// </summary>
		public override int MaintenancePlan
		{
			get
			{
				if (this.m_context != null)
				{
					string maintenanceplan = this.GetCustomFieldValue("is_maintenance_plan");
					try
					{
						if (string.IsNullOrWhiteSpace(maintenanceplan))
							maintenancePlan = 0;
						else
							maintenancePlan = Convert.ToInt32(maintenanceplan);
					}
					catch
					{
						maintenancePlan = 0;
					}
				}
				return this.maintenancePlan;
			}
		}
	}
}
