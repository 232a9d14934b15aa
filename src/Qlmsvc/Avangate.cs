/*
 * Handles order notifications from a payment provider for the licence server. An incoming payload
 * is parsed into an ordered name/value collection. It is authenticated with an HMAC-SHA256 over
 * its length-prefixed values. It is then turned into a list of WebHookAction items for the caller
 * to run: a customer action plus one licence action per product. The notification handlers also
 * store hashMessage and write a signed sig reply. The lazy properties read order, customer,
 * quantity and expiry data from the current HTTP request and cache it in base-class fields, while
 * SendResponse posts a signed confirmation form and returns its log text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using QlmLicenseLib;
using QlmSvcLib.EventLogDsTableAdapters;

namespace Qlmsvc
{
	/// <summary>
	/// Holds state for one exchange. Log collects diagnostic text across calls. hashMessage is
	/// written by the notification handlers and read by WriteIpnResponse, so that call has to come
	/// after one of them. The inherited fields such as orderID, quantity and the customer fields
	/// act as caches for the lazy properties.
	/// </summary>
	public class Avangate : ECommerceProvider
	{
		/// <summary>
		/// Length-prefixed code, name and date text built from the first product of the last
		/// processed notification; empty until ProcessInstantPaymentNotification or
		/// ProcessOrderNotification has run.
		/// </summary>
		string hashMessage;
		/// <summary>
		/// Created once in Initialize from the context; it supplies the per-product command lines
		/// read by ProcessAddLicense and ProcessAddLicenseSubscription.
		/// </summary>
		QlmServerUtils.QlmServerPropertyMgr qlmServerPropertyMgmr;
		readonly string BaseUrl = "https://api.2checkout.com/rest/6.0";
		/// <summary>
		/// Accumulates text from WriteStart, ValidateHash and WriteIpnResponse for the lifetime of
		/// this instance; it is not cleared here.
		/// </summary>
		StringBuilder Log = new StringBuilder();
		bool LicenseMode;
		bool UseXml;

		/// <summary>
		/// For a 2Checkout (not Avangate) provider, whether the end writes the final licence result.
		/// </summary>
		public bool MaintenanceResponse { get; set; }

		/// <summary>
		/// The frame of the key answer: keys and messages are written inside one response element.
		/// </summary>
		static class QlmConstants
		{
			/// <summary>
			/// QLM_SENDING is written by WriteStart right after the content type is set, before any
			/// key or message output.
			/// </summary>
			internal static class Text
			{
				internal const string QLM_SENDING = "";
			}

			/// <summary>
			/// INVALID_RESPONSE_START opens the element in WriteKeyStart; WriteMessage closes with
			/// INVALID_RESPONSE_END, while WriteKeyEnd closes with KEY_END_OF_MESSAGE.
			/// </summary>
			internal static class Xml
			{
				internal const string INVALID_RESPONSE_START = "<response>";
				internal const string INVALID_RESPONSE_END = "</response>";
				internal const string KEY_END_OF_MESSAGE = "</response>";
			}
		}

		/// <summary>
		/// An IPN without an order number is refused.
		/// </summary>
		bool IsOrderRejected(QlmLicense qlmLicense, string orderNumber, out string validationMessage)
		{
			// Null and empty are treated alike. On acceptance the message is empty, so callers
			// that log it add only a blank line.
			validationMessage = string.IsNullOrEmpty(orderNumber) ? "Missing order number." : string.Empty;
			return string.IsNullOrEmpty(orderNumber);
		}

		/// <summary>
		/// Without an HTTP context every request-reading property falls back to its stored field,
		/// and the Write methods guarded by m_context write nothing.
		/// </summary>
		public Avangate(QlmServerHelper.QlmContext qlmContext): base(qlmContext)
		{
            Initialize();
        }

        /// <summary>
        /// Used when serving a live request: m_context lets the properties read form and query
        /// values and lets the Write methods emit output.
        /// </summary>
        public Avangate(QlmServerHelper.QlmContext qlmContext, HttpContext m_context): base(qlmContext, m_context)
		{
            BaseUrl = "https://api.2checkout.com/rest/6.0";
            Initialize();
        }

        /// <summary>
        /// Sets the identity and request settings the base class uses; the property manager must
        /// exist before any ProcessAdd call reads a command line.
        /// </summary>
        void Initialize()
        {
            ProviderID = 20;
            RequestTimeout = 20;
            RetryCount = 0;
            ProviderName = StringTable.GetString2(607423);
            LicenseMode = true;
            UseXml = false;
            qlmServerPropertyMgmr = new QlmServerUtils.QlmServerPropertyMgr(qlmContext);
        }

        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            if (hashArguments == null)
                return;

            // The base class reads its own keys first, then OrderId and ReceiptId are copied into
            // the backing fields. Any exception from the base call or a conversion is swallowed,
            // and whatever was already set stays.
            try
            {
                base.SetPropertiesFromHashtable(hashArguments);
                if (hashArguments == null)
                    return;

                // OrderID reads the form only while orderID is empty, so a value given here wins.
                // ReceiptID rereads the form whenever a context exists, so a ReceiptId given here
                // holds only without a context.
                if (hashArguments.ContainsKey("OrderId"))
				    orderID = Convert.ToString(hashArguments["OrderId"]);
			    if (hashArguments.ContainsKey("ReceiptId"))
				    receiptID = Convert.ToString(hashArguments["ReceiptId"]);
				
            }
			catch
			{
			}
		}

        /// <summary>
        /// First call of the output sequence: the content type is set before anything is written,
        /// because response headers cannot change once the body has started.
        /// </summary>
        override public void WriteStart(EWriteType writeType)
		{
            _ = m_context;
            base.WriteStart(writeType);

            if (m_context != null)
            {
                m_context.Response.ContentType = "text/plain";
                WriteResponse(QlmConstants.Text.QLM_SENDING);
            }
            // Only the label is logged; the write type itself is not appended.
            Log.AppendFormat("Start: writeType=");
        }

        /// <summary>
        /// Begins a key answer, to be followed by WriteKey calls and then WriteKeyEnd, which closes
        /// the same element. The product and version arguments do not appear in the output.
        /// </summary>
        override public void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
		{
			if (m_context != null)
                WriteResponse(QlmConstants.Xml.INVALID_RESPONSE_START);
		}

        /// <summary>
        /// Wraps msg between a string-table prefix and the closing response tag, ending with a
        /// newline; msg itself is written unchanged.
        /// </summary>
        override public void WriteMessage(string msg)
		{
            if (m_context != null)
            {
                WriteResponse(StringTable.GetString2(615502));
                WriteResponse(msg);
                WriteResponse(QlmConstants.Xml.INVALID_RESPONSE_END + Environment.NewLine);
            }
        }

		/// <summary>
		/// Length-prefix encoding for hash input: "abc" gives "3abc" because the int is
		/// concatenated as text. Null or empty gives "0", so an empty field still adds one
		/// character.
		/// </summary>
		string AddField(string field)
		{
            if (string.IsNullOrEmpty(field))
                return "0";

            return (field.Length + field);
        }

		/// <summary>
		/// Concatenates the encoded values of the form fields in the order the form exposes its
		/// keys. It skips empty key names and the HASH field that carries the signature. Example:
		/// a=abc, b empty, HASH=… gives "3abc0". A key with several values contributes them
		/// comma-joined by StringValues.ToString.
		/// </summary>
		string BuildHashMessage(HttpContext context)
		{
			string message = string.Empty;

			if (context.Request.Form != null && context.Request.Form.Keys != null)
			{
				foreach (string key in context.Request.Form.Keys)
				{
					if (!string.IsNullOrEmpty(key) && key != "HASH")
					{
						string value = context.Request.Form[key].ToString();
						message += AddField(value);
					}
				}
			}

			return message;
		}

		/// <summary>
		/// Checks the form signature against the HASH query value, and skips the check entirely
		/// when no shared key is configured. The comparison ignores case, so upper or lower hex
		/// from the sender matches the lowercase computed value. A mismatch throws with the message
		/// and both hashes in its text, and the caller must handle that exception.
		/// </summary>
		void ValidateHash(HttpContext context)
		{
			if (string.IsNullOrEmpty(ProviderSharedKey))
				return;

			string message = BuildHashMessage(context);
			Log.AppendLine("Message:" + message);	
			
			string hash = ComputeHash(ProviderSharedKey, message);
			string requestHash = RequestQueryString(context.Request, "HASH");

			Log.AppendLine("Request Hash:" + requestHash);
			Log.AppendLine("Computed Hash:" + hash);

			if (String.Compare(requestHash, hash, true) != 0)
				throw new Exception(string.Format("Error validating hash for 2checkout request. Message: {0}\r\nExpected Hash: {1}\r\nComputed Hash: {2}", message, requestHash, hash));
		}

        /// <summary>
        /// Builds the signed IPN reply. It takes the first product id and name, because repeated
        /// keys come back comma-joined from the collection. Those two, the IPN date and the current
        /// UTC time are each length-prefixed and joined; id "42" and name "Pro" start the text with
        /// "242" and "3Pro". The result is signed with HMAC-SHA256 under the UTF-8 key and returned
        /// as lowercase hex inside a sig element.
        /// </summary>
        public static string GenerateSigResponse(HttpRequest request, NameValueCollection nvc, string secretKey)
        {
            try
            {
                char[] delim = new char[] { ',' };

                string productid = nvc["IPN_PID[]"].Split(delim, StringSplitOptions.RemoveEmptyEntries)[0];
                string productname = nvc["IPN_PNAME[]"].Split(delim, StringSplitOptions.RemoveEmptyEntries)[0];
                string date = nvc["IPN_DATE"]; 

                if (string.IsNullOrEmpty(productid) || string.IsNullOrEmpty(productname)
                    || string.IsNullOrEmpty(date))
                {
                    throw new Exception("Missing required IPN fields");
                }

                // yyyyMMddHHmmss is always 14 characters, so this part always starts with "14".
                // The same text goes into the date attribute, so the signed timestamp travels with
                // the hash.
                string current_date = DateTime.UtcNow.ToString("yyyyMMddHHmmss");

                string concatenatedString = productid.Length.ToString() + productid +
                                productname.Length.ToString() + productname +
                                date.Length.ToString() + date +
                                current_date.Length.ToString() + current_date;


                string hash;
                using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secretKey)))
                {
                    var hashBytes = hmac.ComputeHash(Encoding.UTF8.GetBytes(concatenatedString));
                    var sb = new System.Text.StringBuilder();
                    for (int i = 0; i < hashBytes.Length; i++)
                        sb.Append(hashBytes[i].ToString("x2"));
                    hash = sb.ToString();
                }

                return $"<sig algo=\"sha256\" date=\"{current_date}\">{hash}</sig>";
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new exception carrying only the original message.
                // That includes a missing field (null before Split) and a value made only of
                // commas (no entry at index 0).
                throw new Exception("Error generating signature response: " + ex.Message);
            }

        }

        /// <summary>
        /// Authenticates a parsed IPN. It joins every value of every key except SIGNATURE_SHA2_256,
        /// in collection order, with each value length-prefixed and empty values written as "0".
        /// The result is signed with HMAC-SHA256 under the ASCII shared key. Example: A=xy, B
        /// empty, C=7 gives "2xy017". It returns true without checking when no key is configured.
        /// Order matters, so the payload must come from ParseQueryStringPreservingOrder.
        /// </summary>
        private bool ValidateIPNHash(HttpContext context, NameValueCollection parameters, StringBuilder sbLog)
		{
			if (string.IsNullOrEmpty(ProviderSharedKey))
				return true;

            StringBuilder hasString = new StringBuilder();
            string concatenatedParams;
            string computedHash;
            string payLoadHash;

            foreach (string key in parameters.AllKeys)
            {
                if (key == "SIGNATURE_SHA2_256")
                    continue;

                var paramValues = parameters.GetValues(key);
                if (paramValues != null)
                {
                    foreach (var val in paramValues)
                    {
                        if (string.IsNullOrEmpty(val))
                        {
                            hasString.Append("0");
                        }
                        else
                        {
                            hasString.Append(val.Length);
                            hasString.Append(val);
                        }
                    }
                }
            }

            concatenatedParams = hasString.ToString();
            sbLog.AppendLine("concatenatedParams:" + concatenatedParams);
            computedHash = ComputeHashHmacSha256(concatenatedParams, ProviderSharedKey);
            payLoadHash = parameters["SIGNATURE_SHA2_256"];
            sbLog.AppendLine("Computed Hash:" + computedHash);
            sbLog.AppendLine("Payload Hash:" + payLoadHash);

            // Exact ordinal comparison: unlike ValidateHash, an uppercase hex signature does not
            // match the lowercase computed value, and a missing signature field compares as null
            // and fails.
            return computedHash == payLoadHash;
        }

        /// <summary>
        /// HMAC-SHA256 of the text under the configured shared key, returned as lowercase hex; it
        /// gives the same output as ComputeHashHmacSha256(text, ProviderSharedKey). ASCII encoding
        /// turns any non-ASCII character into '?' before hashing, and a null key makes GetBytes
        /// throw.
        /// </summary>
        public string ComputeHash(string concatenatedParams)
        {
            string hash = string.Empty;
            HMACSHA256 hmac = new HMACSHA256(Encoding.ASCII.GetBytes(ProviderSharedKey));
            try
            {
                hash = BitConverter.ToString(hmac.ComputeHash(Encoding.ASCII.GetBytes(concatenatedParams))).Replace("-", "");
            }
            finally
            {
                if (hmac != null)
                    hmac.Dispose();
            }
            return hash.ToLower();
        }

		/// <summary>
		/// Key and data are ASCII-encoded. BitConverter gives dash-separated uppercase pairs such
		/// as "0A-FF", which become "0aff". This is the form compared in ValidateIPNHash and sent
		/// by PostAsync.
		/// </summary>
		public string ComputeHashHmacSha256(string data, string key)
		{
            HMACSHA256 hmac = new HMACSHA256(Encoding.ASCII.GetBytes(key));

            try
            {
                return BitConverter.ToString(hmac.ComputeHash(Encoding.ASCII.GetBytes(data))).Replace("-", "").ToLower();
            }
            finally
            {
                if (hmac != null)
                    hmac.Dispose();
            }
        }

        /// <summary>
        /// Gives the same lowercase HMAC-SHA256 hex as the other two helpers, built byte by byte
        /// with "x2"; ValidateHash uses it.
        /// </summary>
        private string ComputeHash(string secretKey, string message)
		{
            var secretKeyBytes = Encoding.ASCII.GetBytes(secretKey);
            var hmac = new HMACSHA256(secretKeyBytes);
            var messageBytes = Encoding.ASCII.GetBytes(message);
            var hash = hmac.ComputeHash(messageBytes);

            StringBuilder hex = new StringBuilder();
            byte[] byteArray = hash;
            for (int i = 0; i < byteArray.Length; i++)
            {
                byte b = byteArray[i];
                hex.Append(b.ToString("x2"));
            }

            return hex.ToString();
        }

        /// <summary>
        /// Writes one key as CDATA inside the response element when a context exists; the base call
        /// runs in every case, so the base class sees the key even without a context.
        /// </summary>
        public override void WriteKey(string strKey)
		{
            if (m_context != null)
                WriteResponse(string.Format("<key><![CDATA[{0}]]></key>", strKey));

			base.WriteKey(strKey);
		}

		/// <summary>
		/// Closes the element opened by WriteKeyStart and returns the closing text. With no context
		/// nothing is written and an empty string is returned.
		/// </summary>
		public override string WriteKeyEnd()
        {
            string strRet = string.Empty;
            if (m_context != null)
            {
                strRet = QlmConstants.Xml.KEY_END_OF_MESSAGE;
                WriteResponse(strRet);
            }

            return strRet;
        }

        /// <summary>
        /// Writes the stored result XML at the end of the exchange. If ProviderName matches the
        /// Avangate type, ignoring case, only a successful result is written. For any other name
        /// the result is written, successful or not, only when MaintenanceResponse is set. A null
        /// result writes nothing.
        /// </summary>
        override public void WriteEnd()
		{
			if (string.Equals(ProviderName, PROVIDER_TYPE_AVANGATE, StringComparison.OrdinalIgnoreCase))
			{
				if (isResult != null && isResult.Success)
					WriteResponse(isResult.XmlString);
			}
			else
			{
				if (isResult != null && MaintenanceResponse)
				{
					WriteResponse(isResult.XmlString);
				}
			}
        }

        /// <summary>
        /// Signs and writes the reply for the last notification. The current UTC time, formatted
        /// from the string table, is combined by a string-table format with hashMessage and the
        /// time's length. That text is signed with the shared key, so hashMessage must already be
        /// set. Both the message and the reply go to Log.
        /// </summary>
        void WriteIpnResponse()
        {
            DateTime now = DateTime.UtcNow;
            string date = now.ToString(StringTable.GetString2(620081));
            string message = string.Format(StringTable.GetString2(620127), hashMessage, date.Length, date);
            string response = string.Format(StringTable.GetString2(620064), date, ComputeHashHmacSha256(message, ProviderSharedKey));

            if (m_context != null)
                WriteResponse(response);

            Log.AppendFormat(StringTable.GetString2(620036), message, response);
        }

        /// <summary>
        /// Writes a fixed element holding the message and activation key. Unlike the key writers
        /// there is no m_context check, so WriteResponse's own handling of a missing context
        /// applies.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse("<MaintenanceRenewResult>");
            WriteResponse(string.Format("<Message>{0}</Message>", msg));
            WriteResponse(string.Format("<ActivationKey>{0}</ActivationKey>", activationKey));
            WriteResponse("</MaintenanceRenewResult>");
        }

        /// <summary>
        /// Same shape as WriteMaintenanceRenewalResponse under its own element; the success flag
        /// does not change what is written.
        /// </summary>
        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            WriteResponse("<UpgradeLicenseResult>");
            WriteResponse(string.Format("<Message>{0}</Message>", msg));
            WriteResponse(string.Format("<ActivationKey>{0}</ActivationKey>", activationKey));
            WriteResponse("</UpgradeLicenseResult>");
        }

		/// <summary>
		/// Same shape again under the renew-subscription element; success is not written.
		/// </summary>
		public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
		{
			WriteResponse("<RenewSubscriptionResult>");
			WriteResponse(string.Format("<Message>{0}</Message>", msg));
			WriteResponse(string.Format("<ActivationKey>{0}</ActivationKey>", activationKey));
			WriteResponse("</RenewSubscriptionResult>");
		}

        /// <summary>
        /// Filled from the order_number form field on first read while no value is stored; after
        /// that the cached field is returned.
        /// </summary>
        override public string OrderID
        {
            get
            {
                if (string.IsNullOrEmpty(orderID))
                {
                    if (m_context != null)
                        orderID = RequestForm(m_context.Request, "order_number");

                }
                return orderID;
            }
        }

        /// <summary>
        /// Unlike the other properties, this is reread from the invoice_id form field on every
        /// access whenever a context exists, replacing any earlier value; without a context the
        /// stored value is returned.
        /// </summary>
        override public string ReceiptID
        {
            get
            {
                if (m_context != null)
                    receiptID = RequestForm(m_context.Request, "invoice_id");

                return receiptID;
            }
        }

        /// <summary>
        /// Shared lazy pattern for the customer properties below: when the backing field is empty
        /// and a request exists, the matching form field is read and cached. An empty form value
        /// leaves the field empty, so the form is read again on the next access.
        /// </summary>
        override public string CustomerEmail
        {
            get
            {
                if (string.IsNullOrEmpty(customerEmail))
                {
                    if (m_context != null)
                    {
                        customerEmail = RequestForm(m_context.Request, "customer_email");
                    }
                }
                return customerEmail;
            }
        }

		/// <summary>
		/// Joins first and last name with a space. The joined text always contains that space, so
		/// once built it is never empty and the form is not read again, even when both names were
		/// blank.
		/// </summary>
		override public string CustomerName
		{
			get
			{
				if (string.IsNullOrEmpty(customerName))
				{
					if (m_context != null)
					{
                        string fast = RequestForm(m_context.Request, "customer_first_name");
                        string last = RequestForm(m_context.Request, "customer_last_name");
                        customerName = string.Format("{0} {1}", fast, last);
                    }
                }
				return customerName;
			}
		}

		override public string CustomerCompany
		{
			get
			{
				if (string.IsNullOrEmpty(customerCompany))
				{
					if (m_context != null)
					{
                        customerCompany = RequestForm(m_context.Request, "company");
                    }
                }
				return customerCompany;
			}
		}

		override public string CustomerAddress1
		{
			get
			{
				if (string.IsNullOrEmpty(customerAddress1))
				{
					if (m_context != null)
					{
						customerAddress1 = RequestForm(m_context.Request, "address_1");
					}
				}
				return customerAddress1;
			}
		}

		override public string CustomerAddress2
		{
			get
			{
				if (string.IsNullOrEmpty(customerAddress2))
				{
					if (m_context != null)
					{
						customerAddress2 = RequestForm(m_context.Request, "address_2");
					}
				}
				return customerAddress2;
			}
		}

		override public string CustomerCity
		{
			get
			{
				if (string.IsNullOrEmpty(customerCity))
				{
					if (m_context != null)
					{
						customerCity = RequestForm(m_context.Request, "customer_city");
					}
				}
				return customerCity;
			}
		}

		override public string CustomerState
		{
			get
			{
				if (string.IsNullOrEmpty(customerState))
				{
					if (m_context != null)
					{
						customerState = RequestForm(m_context.Request, "customer_state");
					}
				}
				return customerState;
			}
		}

		override public string CustomerZip
		{
			get
			{
				if (string.IsNullOrEmpty(customerZip))
				{
					if (m_context != null)
					{
						customerZip = RequestForm(m_context.Request, "customer_zip");
					}
				}
				return customerZip;
			}
		}

		override public string CustomerCountry
		{
			get
			{
				if (string.IsNullOrEmpty(customerCountry))
				{
					if (m_context != null)
					{
						customerCountry = RequestForm(m_context.Request, "customer_country");
					}
				}
				return customerCountry;
			}
		}

		override public string CustomerPhone
		{
			get
			{
				if (string.IsNullOrEmpty(customerPhone))
				{
					if (m_context != null)
					{
						customerPhone = RequestForm(m_context.Request, "customer_phone");
					}
				}
				return customerPhone;
			}
		}

		/// <summary>
		/// Always empty for this provider; no request data is consulted.
		/// </summary>
		override public string CustomerIP
		{
			get
			{
                return string.Empty;
			}
		}

		override public string CustomerNotes
		{
			get
			{
                return string.Empty;
            }
		}

		/// <summary>
		/// Not cached: each read takes product_id from the form, or returns empty without a
		/// context.
		/// </summary>
		public string ProductID
		{
			get
			{
				if (m_context != null)
					return RequestForm(m_context.Request, "product_id");
				else
					return String.Empty;
			}
		}

		/// <summary>
		/// A -1 from RawQuantity becomes 1. The result is stored in the shared field, so after that
		/// the next RawQuantity call returns 1 from the cache without reading the request.
		/// </summary>
		override public int Quantity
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
        /// Finds the ordered quantity and caches it in the quantity field; any value other than -1
        /// is returned at once. With a request, it first tries a form field whose name is built
        /// from the webhook body by a string-table format, holding text of the form name=number.
        /// Failing that, it reads POST from the query string and then from the form.
        /// </summary>
        override public int RawQuantity
        {
            get
            {
                if (quantity != -1)
                    return quantity;

                // The table adapter uses the context's connection string. Each Insert below writes
                // one event-log row recording the body, the field name or the value found at that
                // step of the lookup.
                var ds = new EventLogTableAdapter();
                ds.Connection.ConnectionString = qlmContext.ConnectionString;

                if (m_context != null)
                {
                    string body = ReadWebHookInput();

                    ds.Insert("Avangate", 5, (short)QlmServerUtils.QlmApp.EventType.Information, DateTime.Now,
                        "QLM", string.Empty, String.Format("--> bundle_item={0}", body));

                    if (!string.IsNullOrEmpty(body))
                    {
                        string fieldName = String.Format(StringTable.GetString2(694694), body);

                        ds.Insert("Avangate", 10, (short)QlmServerUtils.QlmApp.EventType.Information, DateTime.Now,
                            "QLM", string.Empty, String.Format(StringTable.GetString2(694578), fieldName));

                        string bundle = RequestForm(m_context.Request, fieldName);

                        ds.Insert("Avangate", 15, (short)QlmServerUtils.QlmApp.EventType.Information, DateTime.Now,
                            "QLM", string.Empty, String.Format("--> {0}", bundle));

                        // Splits on '=' and drops empty parts. "x=3" gives ["x","3"] and quantity
                        // 3. "=3" gives only ["3"] and is skipped. A non-numeric second part falls
                        // through to the POST lookup.
                        char[] delim = new char[] { '=' };
                        string[] param = bundle.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        if (param.Length > 1)
                        {
                            ds.Insert("Avangate", 20, (short)QlmServerUtils.QlmApp.EventType.Information, DateTime.Now,
                                "QLM", string.Empty, $"--> bundle_count= {param[1]}");

                            if (int.TryParse(param[1], out int _qty))
                            {
                                quantity = _qty;

                                ds.Insert("Avangate", 25, (short)QlmServerUtils.QlmApp.EventType.Information, DateTime.Now,
                                    "QLM", string.Empty, $"--> posted quantiy= {quantity}");

                                return quantity;
                            }

                            ds.Insert("Avangate", 30, (short)QlmServerUtils.QlmApp.EventType.Information, DateTime.Now,
                                "QLM", string.Empty, String.Format("--> bundle_item={0}", body));
                        }
                    }
                    else
                    {
                        ds.Insert("Avangate", 35, (short)QlmServerUtils.QlmApp.EventType.Information, DateTime.Now,
                            "QLM", string.Empty, string.Format(StringTable.GetString2(692232)));
                    }

                    ds.Insert("Avangate", 40, (short)QlmServerUtils.QlmApp.EventType.Information, DateTime.Now,
                        "QLM", string.Empty, StringTable.GetString2(692706));

                    // Starts from the current field value, so when no POST value parses the field
                    // keeps its earlier value, and Quantity turns a -1 into 1.
                    int qty = quantity;
                    string postData = string.Empty;

                    // A failing query-string lookup is ignored and the form is tried next. A
                    // non-numeric or overflowing POST value makes Convert.ToInt32 throw; that is
                    // swallowed and qty stays unchanged.
                    try
                    {
                        postData = RequestQueryString(m_context.Request, "POST");
                    }
                    catch
                    {
                    }

                    try
                    {
                        if (string.IsNullOrEmpty(postData))
                        {
                            postData = RequestForm(m_context.Request, "POST");
                        }

                        if (!string.IsNullOrEmpty(postData))
                        {
                            qty = Convert.ToInt32(postData);
                        }
                    }
                    catch
                    {
                    }

                    quantity = qty;
                    return quantity;
                }

                // Without a request the stored field is returned as is, which may be -1.
                return quantity;
            }
        }

		/// <summary>
		/// Re-evaluated on every get while a request exists: is_expdate comes from the query
		/// string, else from the form. The request value replaces the stored date unless
		/// licensee_notes is exactly "N/A" in any case, and empty notes also take the request
		/// value. A request without is_expdate can therefore clear a date set through the setter.
		/// </summary>
		override public string ExpiryDate
		{
			get
			{
                string expiryDateArg = string.Empty;            

				if (m_context != null)
				{
					expiryDateArg = RequestQueryString(m_context.Request, "is_expdate");
					if (string.IsNullOrEmpty(expiryDateArg))
						expiryDateArg = RequestForm(m_context.Request, "is_expdate");

					string strNotes = RequestForm(m_context.Request, "licensee_notes");
					if (string.IsNullOrEmpty(strNotes) || string.Compare(strNotes, "N/A", true) != 0)
					{
						expiryDate = expiryDateArg;
					}
				}

				return expiryDate;
			}
            set
            {
                expiryDate = value;
            }
        }

		/// <summary>
		/// HMAC-MD5 of the ASCII message under the ASCII key, returned as uppercase hex through
		/// ByteToString.
		/// </summary>
		string ComputeHMAC(string key, string message)
		{
            ASCIIEncoding encoding = new ASCIIEncoding();
            HMACMD5 hmac = new HMACMD5(encoding.GetBytes(key));

            byte[] hash = encoding.GetBytes(message);
            return ByteToString(hmac.ComputeHash(hash));
        }

        /// <summary>
        /// Two uppercase hex digits per byte, so bytes 0x0A and 0xFF give "0AFF" and the output is
        /// twice the array length. An empty array gives an empty string, and null throws.
        /// </summary>
        public static string ByteToString(byte[] buff)
        {
            string sbinary = "";

            for (int i = 0; i < buff.Length; i++)
            {
                sbinary += buff[i].ToString("X2"); // hex format
            }
            return sbinary;
        }

        /// <summary>
        /// Splits a URL-encoded body on '&amp;' and '=' and adds the pairs in arrival order, so the
        /// hash check sees fields in the sender's order. Keys and values are URL-decoded, with '+'
        /// becoming a space. A bare name gets an empty value, and a part with more than one raw '='
        /// is dropped. Repeated names accumulate, and indexer reads return them comma-joined:
        /// "a=1&amp;b=&amp;c&amp;a=2" gives a as "1,2" and b and c empty. An empty query adds one
        /// entry with an empty name; null throws.
        /// </summary>
        public static NameValueCollection ParseQueryStringPreservingOrder(string query)
        {
            NameValueCollection nvc = new NameValueCollection();
            string[] paramList = query.Split('&');

            for (int i = 0; i < paramList.Length; i++)
            {
                string[] param = paramList[i].Split('=');
                if (param.Length == 2)
                {
                    nvc.Add(System.Web.HttpUtility.UrlDecode(param[0]), System.Web.HttpUtility.UrlDecode(param[1]));
                }
                else if (param.Length == 1)
                {
                    nvc.Add(System.Web.HttpUtility.UrlDecode(param[0]), string.Empty);
                }
            }

            return nvc;
        }
        
        /// <summary>
        /// Entry point for a notification. It returns null when the payload is empty, cannot be
        /// parsed or fails authentication. Otherwise it returns the action list, which is empty
        /// when MESSAGE_TYPE is absent. Processing errors are caught into errorMessage, and actions
        /// added before the failure are still returned. The finally block fills both outputs for
        /// the returns inside the try, but the empty-payload return comes before it and leaves both
        /// empty.
        /// </summary>
        override public List<WebHookAction> WebHookHandler(string payload, QlmLicense qlmLicense, out string errorMessage, out string logMessage)
		{
			errorMessage = string.Empty;
            logMessage = string.Empty;
			StringBuilder sbError = new StringBuilder();
            StringBuilder sbLog = new StringBuilder();

			if (string.IsNullOrEmpty(payload))
            {
                sbLog.AppendFormat(StringTable.GetString2(698370));
                sbLog.AppendLine();
				return null;
            }

			List<WebHookAction> actions = new List<WebHookAction>();


            NameValueCollection nvc = null;
            try
			{
				try
				{
					nvc = ParseQueryStringPreservingOrder(payload);
				}
				catch (Exception)
				{
					sbError.AppendFormat("Error parsing POST message. Not valid form posting data:{0}", payload);
					return null;
				}

				// Authentication runs before any action is built, so a mismatch leaves nothing
				// acted on.
				if (!ValidateIPNHash(m_context, nvc, sbLog))
				{
					sbError.AppendFormat("This message does not pass message authenthication. Webhook cannot proceed.");
					return null;
				}
				sbLog.AppendFormat("Message authenticated. Continue processing...");
				sbLog.AppendLine();
				// Any non-empty message type is handled as an instant payment notification; the
				// value itself is not distinguished.
				string msgType = (nvc["MESSAGE_TYPE"] ?? string.Empty);
				if (!string.IsNullOrEmpty(msgType))
				{
                    ProcessInstantPaymentNotification(nvc, qlmLicense, actions, sbError, sbLog);
				}
			}
            catch (Exception ex)
            {
                sbError.AppendFormat("Error occurred: {0}", ex.Message);
            }
            finally
			{
				errorMessage = errorMessage + sbError.ToString();
				logMessage = sbLog.ToString();
			}

			return actions;
		}

        /// <summary>
        /// Turns one payment notification into actions; a rejected order, one with no order number,
        /// adds an error and returns with no actions. Otherwise a customer action comes first when
        /// an email is present, then one licence action per comma-separated product code, paired by
        /// position with the quantity and expiry lists. Finally it stores hashMessage from the
        /// first product and writes the signed sig reply.
        /// </summary>
        void ProcessInstantPaymentNotification(NameValueCollection nvc, QlmLicense qlmLicense, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            // Local time in a string-table format; it goes into hashMessage, while the written
            // reply is signed over the current UTC time by GenerateSigResponse.
            string responseDate = DateTime.Now.ToString(StringTable.GetString2(698207));
            string orderNumber = (nvc[StringTable.GetString2(698226)] ?? string.Empty);

            if (IsOrderRejected(qlmLicense, orderNumber, out string validationMessage))
            {
                sbError.AppendFormat(StringTable.GetString2(702485) + orderNumber + StringTable.GetString2(702968) + validationMessage);
                return;
            }
            sbLog.AppendFormat(validationMessage);
            sbLog.AppendLine();

            string email = (nvc[StringTable.GetString2(702904)] ?? string.Empty);
            if (!string.IsNullOrEmpty(email))
            {
                WebHookAction customerAction = ProcessCustomerAction(nvc, sbError, sbLog);
                actions.Add(customerAction);
            }

            char[] delim = new char[] { ',' };
            string subscriptionID = (nvc[StringTable.GetString2(701637)] ?? string.Empty);
            string licenseType = (nvc[StringTable.GetString2(702400)] ?? string.Empty);
            string[] productCodes = (nvc[StringTable.GetString2(701618)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);
            string[] expiryDates = (nvc[StringTable.GetString2(701651)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);
            // Product codes drive the loop. quantities[x] and expiryDates[x] are indexed without a
            // length check, so each list needs an entry for every code. Otherwise the exception is
            // caught in WebHookHandler and the earlier actions are kept.
            int count = productCodes.Length;
            string[] quantities = (nvc[StringTable.GetString2(702910)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);

            sbLog.AppendFormat(StringTable.GetString2(701612), count);
            sbLog.AppendLine();

            for (int x = 0; x < count; x++)
            {
                sbLog.AppendFormat(StringTable.GetString2(702390), productCodes[x]);
                sbLog.AppendLine();

                WebHookAction action = ProcessAddLicense(nvc, orderNumber, subscriptionID, email, productCodes[x], quantities[x], licenseType, expiryDates[x], sbError, sbLog);
                actions.Add(action);

                // The first licence action is forced to send mail, overriding a command-line
                // opt-out. If its command line gave no template, it falls back to a template named
                // in the notification.
                if (x == 0)
                {
                    action.sendMail = true;
                    try
                    {
                        if (string.IsNullOrEmpty(action.emailTemplate))
                            action.emailTemplate = (nvc[StringTable.GetString2(701578)] ?? string.Empty);
                    }
                    catch
                    {
                    }
                }
            }

            // Needs at least one product code and one product name; with none, indexing at 0
            // throws after the actions were added and WebHookHandler records the error.
            string[] productNames = (nvc[StringTable.GetString2(701563)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);
            hashMessage = string.Format(StringTable.GetString2(701872),
                productCodes[0].Length, productCodes[0],
                productNames[0].Length, productNames[0],
                responseDate.Length, responseDate);

            // The signed reply is built from the raw notification fields and written only when the
            // context carries an HTTP context.
            string response = GenerateSigResponse(qlmContext.HttpContext.Request, nvc, ProviderSharedKey);
            if (qlmContext.HttpContext != null)
                WriteResponse(response);

            sbLog.AppendFormat(StringTable.GetString2(701832) + responseDate + StringTable.GetString2(701773) + hashMessage);
            sbLog.AppendFormat(StringTable.GetString2(701153) + response);
        }

        /// <summary>
        /// Handles order notifications. It accepts only the two order statuses held in the string
        /// table, compared in lower case, and reports any other status as an error. It builds a
        /// customer-update action and subscription actions. Actions whose arguments match a
        /// string-table flag are also gathered into one group action appended after the loop, while
        /// staying in the main list. hashMessage here uses the notification's IPN date rather than
        /// the current time.
        /// </summary>
        void ProcessOrderNotification(NameValueCollection nvc, QlmLicense qlmLicense, List<WebHookAction> actions, StringBuilder sbError, StringBuilder sbLog)
        {
            string ipnDate = (nvc[StringTable.GetString2(701360)] ?? string.Empty);
            string orderStatus = (nvc[StringTable.GetString2(701325)] ?? string.Empty);

            if (string.IsNullOrEmpty(orderStatus)
                || (orderStatus.ToLower() != StringTable.GetString2(701300) && orderStatus.ToLower() != StringTable.GetString2(701275)))
            {
                sbError.AppendFormat(StringTable.GetString2(701238) + orderStatus);
                return;
            }

            string orderNumber = (nvc[StringTable.GetString2(700642)] ?? string.Empty);
            if (IsOrderRejected(qlmLicense, orderNumber, out string validationMessage))
            {
                sbError.AppendFormat(StringTable.GetString2(700595) + orderNumber + StringTable.GetString2(700586) + validationMessage);
                return;
            }
            sbLog.AppendFormat(validationMessage);
            sbLog.AppendLine();

            string email = (nvc[StringTable.GetString2(700525)] ?? string.Empty);
            if (!string.IsNullOrEmpty(email))
            {
                WebHookAction customerAction = ProcessCustomerUpdateAction(nvc, sbError, sbLog);
                actions.Add(customerAction);
            }

            WebHookAction groupAction = new WebHookAction();

            char[] delim = new char[] { ',' };
            string[] subscriptionIDs = (nvc[StringTable.GetString2(700450)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);
            string[] licenseTypes = (nvc[StringTable.GetString2(700484)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);
            string[] productCodes = (nvc[StringTable.GetString2(700419)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);
            string[] expiryDates = (nvc[StringTable.GetString2(700901)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);
            int count = productCodes.Length;
            string[] quantities = (nvc[StringTable.GetString2(700490)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);

            sbLog.AppendFormat(StringTable.GetString2(708252), count);
            sbLog.AppendLine();

            for (int x = 0; x < count; x++)
            {
                sbLog.AppendFormat(StringTable.GetString2(708218), productCodes[x]);
                sbLog.AppendLine();

                // Expiry dates and subscription IDs may be shorter than the product list and
                // default to empty; quantities and licence types are indexed directly and need an
                // entry for each code.
                string expiryDate = string.Empty;
                string subscriptionID = string.Empty;
                if (expiryDates.Length > x)
                    expiryDate = expiryDates[x];
                if (subscriptionIDs.Length > x)
                    subscriptionID = subscriptionIDs[x];

                WebHookAction action = ProcessAddLicenseSubscription(nvc, orderNumber, subscriptionID, email, productCodes[x], quantities[x], licenseTypes[x], expiryDate, sbError, sbLog);
                actions.Add(action);

                if (x == 0)
                {
                    action.sendMail = true;
                    try
                    {
                        if (string.IsNullOrEmpty(action.emailTemplate))
                            action.emailTemplate = (nvc[StringTable.GetString2(708194)] ?? string.Empty);
                    }
                    catch
                    {
                    }
                }

                // The flag is read from the action's own argument collection, which came from the
                // product's command line.
                if (string.Equals((action.nvc[StringTable.GetString2(708179)] ?? string.Empty), StringTable.GetString2(708158), StringComparison.OrdinalIgnoreCase))
                {
                    sbLog.AppendLine($"{StringTable.GetString2(708109)}{productCodes[x]}{StringTable.GetString2(708561)}");
                    groupAction.name = StringTable.GetString2(708134);
                    groupAction.relatedActions.Add(action);
                }
                else
                {
                    sbLog.AppendLine($"{StringTable.GetString2(708543)}{productCodes[x]}{StringTable.GetString2(708561)}");
                }
            }

            // The group is added only when it holds at least one action, after all the individual
            // actions.
            if (groupAction.relatedActions.Count > 0)
                actions.Add(groupAction);

            string[] productNames = (nvc[StringTable.GetString2(708361)] ?? string.Empty).Split(delim, StringSplitOptions.RemoveEmptyEntries);
            hashMessage = string.Format(StringTable.GetString2(708357),
                productCodes[0].Length, productCodes[0],
                productNames[0].Length, productNames[0],
                ipnDate.Length, ipnDate);

            if (qlmContext.HttpContext != null)
            {
                string response = GenerateSigResponse(qlmContext.HttpContext.Request, nvc, ProviderSharedKey);
                WriteResponse(response);
                sbLog.AppendFormat(StringTable.GetString2(706984) + ipnDate + StringTable.GetString2(706967) + hashMessage);
                sbLog.AppendFormat(StringTable.GetString2(705895) + response);
            }
        }

        /// <summary>
        /// Posts a signed confirmation for the parsed payload and blocks until it finishes.
        /// PostAsync runs on the thread pool through Task.Run, and its log text is returned as
        /// errorMessage even on success. A parse or other exception gives a string-table prefix
        /// plus the message and returns false, since a new ProviderResult starts with Success
        /// false.
        /// </summary>
        public override bool SendResponse(string payload, out string errorMessage)
        {
            ProviderResult result = new ProviderResult();
            try
            {
                NameValueCollection nvc = ParseQueryStringPreservingOrder(payload);
                result = Task.Run(() => PostAsync(nvc)).Result;
                errorMessage = result.ResponseBody;
            }
            catch (Exception ex)
            {
                errorMessage = StringTable.GetString2(704680) + ex.Message;
            }
            return result.Success;
        }

		/// <summary>
		/// Builds one add-licence action for a product. The command line comes from a server
		/// property named by a string-table prefix plus the product code, defaulting to empty. It
		/// is parsed as a query string and kept as urlArgs. Then the order number, the quantity
		/// under two keys, the buyer email, an optional reformatted expiry and an optional
		/// subscription ID are appended. Example: "a=1&amp;email_template=t" yields a,
		/// email_template and the added keys, with emailTemplate "t".
		/// </summary>
		WebHookAction ProcessAddLicense(NameValueCollection nvc,
			string orderNumber, string subscriptionID, string email, string productCode,
			string quantity, string licenseType, string expiryDate, StringBuilder sbError, StringBuilder sbLog)
		{
			WebHookAction action;
			NameValueCollection nvcArgs = new NameValueCollection();

			action = new WebHookAction();

			string cmdLine = qlmServerPropertyMgmr.GetServerProperty(string.Empty, StringTable.GetString2(704540), StringTable.GetString2(710898) + productCode, "");
			nvcArgs = System.Web.HttpUtility.ParseQueryString(cmdLine);
			action.urlArgs = cmdLine;

			sbLog.AppendFormat($"{StringTable.GetString2(715929)}{cmdLine}{StringTable.GetString2(715906)}{nvcArgs.Count}{StringTable.GetString2(715884)}{email}{StringTable.GetString2(715867)}{quantity}{StringTable.GetString2(715845)}", cmdLine, nvcArgs.Count);
			sbLog.AppendLine();

			// Add appends rather than replaces: if the command line already holds one of these
			// keys, both values are kept and reading the key returns them comma-joined.
			nvcArgs.Add("OrderNumber", orderNumber);
			nvcArgs.Add("is_quantity", quantity);
			nvcArgs.Add(StringTable.GetString2(713840), quantity);
			nvcArgs.Add("BuyersEmail", email);

            if (!string.IsNullOrEmpty(expiryDate)) 
            {
				// ParseExact uses a string-table format and the invariant culture. A date in any
				// other layout throws FormatException, which ends processing of the whole
				// notification in WebHookHandler. The stored form is yyyy/MM/dd.
				DateTime dtExpiry = DateTime.ParseExact(expiryDate, StringTable.GetString2(713826), CultureInfo.InvariantCulture);
				nvcArgs.Add("is_expdate", dtExpiry.ToString("yyyy/MM/dd"));
			}

			// The licence type, compared ignoring case, picks the action name; the e-mail template
			// comes from the command line in both branches.
			if (string.Equals(licenseType, "Mobile App OEM", StringComparison.OrdinalIgnoreCase))
			{
				action.name = "webhook_avangate_license_subscription";
				action.emailTemplate = (nvcArgs["email_template"] ?? string.Empty);
			}
			else
			{
				action.name = "webhook_avangate_add_license";
				action.emailTemplate = (nvcArgs["email_template"] ?? string.Empty);
			}

			if (!string.IsNullOrEmpty(subscriptionID))
			{
				nvcArgs.Add("SubscriptionID", subscriptionID);
			}

			// Mail is on by default and is turned off only when a string-table key in the command
			// line equals a string-table value, ignoring case.
			action.sendMail = true;
			try
			{
				if (string.Equals((nvcArgs[StringTable.GetString2(713540)] ?? string.Empty), StringTable.GetString2(712879), StringComparison.OrdinalIgnoreCase))
					action.sendMail = false;
			}
			catch
			{
			}

			action.nvc = nvcArgs;
			return action;
		}

		/// <summary>
		/// Subscription counterpart of ProcessAddLicense, using the same command-line lookup under
		/// its own string-table property names. It adds the quantity only as is_quantity and names
		/// non-OEM actions as licence updates. It always leaves sendMail false, which
		/// ProcessOrderNotification overrides for the first product.
		/// </summary>
		WebHookAction ProcessAddLicenseSubscription(NameValueCollection nvc,
			string orderNumber, string subscriptionID, string email, string productCode,
			string quantity, string licenseType, string expiryDate, StringBuilder sbError, StringBuilder sbLog)
		{
			WebHookAction action;
			NameValueCollection nvcArgs = new NameValueCollection();

			action = new WebHookAction();

			string cmdLine = qlmServerPropertyMgmr.GetServerProperty(string.Empty, StringTable.GetString2(719079), StringTable.GetString2(719047) + productCode, "");
			nvcArgs = System.Web.HttpUtility.ParseQueryString(cmdLine);
			action.urlArgs = cmdLine;

			sbLog.AppendFormat($"{StringTable.GetString2(718114)}{cmdLine}{StringTable.GetString2(717493)}{nvcArgs.Count}{StringTable.GetString2(717484)}{email}{StringTable.GetString2(717467)}", cmdLine, nvcArgs.Count);
			sbLog.AppendLine();

			nvcArgs.Add("OrderNumber", orderNumber);
			nvcArgs.Add("is_quantity", quantity);
			nvcArgs.Add("BuyersEmail", email);

            if (!string.IsNullOrEmpty(expiryDate))
            {
                DateTime dtExpiry = DateTime.ParseExact(expiryDate, StringTable.GetString2(717427), CultureInfo.InvariantCulture);
                nvcArgs.Add("is_expdate", dtExpiry.ToString("yyyy/MM/dd"));
            }

			if (string.Equals(licenseType, "Mobile App OEM", StringComparison.OrdinalIgnoreCase))
			{
				action.name = "webhook_avangate_license_subscription";
				action.emailTemplate = (nvcArgs["email_template"] ?? string.Empty);
			}
			else
			{
				action.name = "webhook_avangate_license_update";
				action.emailTemplate = (nvcArgs["email_template"] ?? string.Empty);
			}

			if (!string.IsNullOrEmpty(subscriptionID))
			{
				nvcArgs.Add("SubscriptionID", subscriptionID);
			}

			action.nvc = nvcArgs;
            action.sendMail = false;
            return action;
		}

        /// <summary>
        /// Copies nine customer fields from the notification into an action under string-table
        /// names, using empty text where a field is absent. The second entry joins two notification
        /// fields with a string-table separator. No mail is sent.
        /// </summary>
        WebHookAction ProcessCustomerAction(NameValueCollection nvc, StringBuilder sbError, StringBuilder sbLog)
        {
            NameValueCollection nvcArgs = new NameValueCollection();
            WebHookAction action = new WebHookAction();

            action.name = StringTable.GetString2(717649);
            nvcArgs.Add(StringTable.GetString2(717620), (nvc[StringTable.GetString2(716841)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(716847), (nvc[StringTable.GetString2(716824)] ?? string.Empty) + StringTable.GetString2(717298) + (nvc[StringTable.GetString2(658067)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(658061), (nvc[StringTable.GetString2(657968)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(657962), (nvc[StringTable.GetString2(657955)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(657947), (nvc[StringTable.GetString2(657529)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(657534), (nvc[StringTable.GetString2(657505)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(657511), (nvc[StringTable.GetString2(657478)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(657451), (nvc[StringTable.GetString2(657443)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(657435), (nvc[StringTable.GetString2(657425)] ?? string.Empty));

            action.nvc = nvcArgs;
            action.sendMail = false;

            return action;
        }

        /// <summary>
        /// Same mapping as ProcessCustomerAction with ten fields and its own action name.
        /// </summary>
        WebHookAction ProcessCustomerUpdateAction(NameValueCollection nvc, StringBuilder sbError, StringBuilder sbLog)
        {
            NameValueCollection nvcArgs = new NameValueCollection();
            WebHookAction action = new WebHookAction();

            action.name = StringTable.GetString2(657899);
            nvcArgs.Add(StringTable.GetString2(657856), (nvc[StringTable.GetString2(656342)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(662071), (nvc[StringTable.GetString2(662032)] ?? string.Empty) + StringTable.GetString2(662495) + (nvc[StringTable.GetString2(662481)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(662474), (nvc[StringTable.GetString2(662466)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(662442), (nvc[StringTable.GetString2(662435)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(661276), (nvc[StringTable.GetString2(661269)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(660720), (nvc[StringTable.GetString2(660725)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(660699), (nvc[StringTable.GetString2(660683)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(660675), (nvc[StringTable.GetString2(660667)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(660661), (nvc[StringTable.GetString2(660653)] ?? string.Empty));
            nvcArgs.Add(StringTable.GetString2(660625), (nvc[StringTable.GetString2(660631)] ?? string.Empty));

            action.nvc = nvcArgs;
            action.sendMail = false;

            return action;
        }

        /// <summary>
        /// A positive command-line quantity wins. Zero or negative falls back to Quantity, which
        /// may read the request and write event-log rows.
        /// </summary>
        public override int GetQuantity(int cmdLineQuantity)
        {
            if (cmdLineQuantity > 0)
                return cmdLineQuantity;

            return Quantity;
        }

        /// <summary>
        /// Sums every value under every key that starts with a string-table prefix, parsed with
        /// NumberStyles.Any and the invariant culture. Unparsable values are skipped, and no match
        /// gives 0. Example: "10.50" and "4.50" give 15.00.
        /// </summary>
        public decimal ComputeOrderAmount(NameValueCollection parameters)
        {
            decimal amount = 0;
            string[] keys = parameters.AllKeys;

            for (int i = 0; i < keys.Length; i++)
            {
                string key = keys[i];
                if (key != null && key.StartsWith(StringTable.GetString2(660595)))
                {
                    string[] values = parameters.GetValues(key);
                    if (values != null)
                    {
                        foreach (string value in values)
                        {
                            if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal price))
                                amount += price;
                        }
                    }
                }
            }

            return amount;
        }

        /// <summary>
        /// Sends the order confirmation. It reads the reference, order number and currency,
        /// computes the amount and stamps a local request time. It signs the length-prefixed fields
        /// with HMAC-SHA256 and posts them as a form to a string-table URL. ResponseBody always
        /// carries the full log rather than just the server reply, and every exception ends in a
        /// failed result.
        /// </summary>
        async Task<ProviderResult> PostAsync(NameValueCollection nvc)
        {
            StringBuilder sbLog = new StringBuilder();
            ProviderResult result = new ProviderResult
            {
                Success = false,
                ResponseBody = string.Empty
            };

            try
            {
                string orderReference = (nvc[StringTable.GetString2(660864)] ?? string.Empty);
                string secretKey = ProviderSharedKey;
                string orderNumber = (nvc[StringTable.GetString2(660810)] ?? string.Empty);
                decimal orderAmount = ComputeOrderAmount(nvc);
                // decimal.ToString follows the current culture, so the decimal separator in the
                // signed and posted amount depends on the server's culture.
                string amount = orderAmount.ToString();
                if (string.IsNullOrEmpty(amount))
                    amount = (nvc[StringTable.GetString2(660781)] ?? string.Empty);
                string currency = (nvc[StringTable.GetString2(660764)] ?? string.Empty);

                DateTime now = DateTime.Now;
                string requestDate = now.ToString(StringTable.GetString2(666907));
                string requestType = StringTable.GetString2(666357);

                sbLog.AppendLine(StringTable.GetString2(660203));
                sbLog.AppendLine($"{StringTable.GetString2(665772)}{DateTime.Now.ToString(StringTable.GetString2(666907))}");
                sbLog.AppendLine();
                sbLog.AppendLine(StringTable.GetString2(660757));
                sbLog.AppendLine($"{StringTable.GetString2(659548)}{orderReference}");
                sbLog.AppendLine($"{StringTable.GetString2(659593)}{orderNumber}");
                sbLog.AppendLine($"{StringTable.GetString2(665680)}{amount}");
                sbLog.AppendLine($"{StringTable.GetString2(659608)}{currency}");
                sbLog.AppendLine($"{StringTable.GetString2(659629)}{requestDate}");
                sbLog.AppendLine($"{StringTable.GetString2(666895)}{requestType}");
                // The secret is logged only as asterisks of the same length.
                sbLog.AppendLine($"{StringTable.GetString2(666072)}{(string.IsNullOrEmpty(secretKey) ? StringTable.GetString2(666069) : new string('*', secretKey.Length))}");
                sbLog.AppendLine();

                // Fields are length-prefixed in a fixed order: reference ABC, order 12, amount
                // 15.00 and currency USD give "3ABC212515.003USD", followed by the date's length
                // and text. The same values go into the posted form.
                string hashSource = $"{orderReference.Length}{orderReference}{orderNumber.Length}{orderNumber}{amount.Length}{amount}{currency.Length}{currency}{requestDate.Length}{requestDate}";
                sbLog.AppendLine(StringTable.GetString2(663584));
                sbLog.AppendLine(StringTable.GetString2(671482));
                sbLog.AppendLine($"{StringTable.GetString2(663603)}{orderReference.Length}{orderReference}");
                sbLog.AppendLine($"{StringTable.GetString2(663561)}{orderNumber.Length}{orderNumber}");
                sbLog.AppendLine($"{StringTable.GetString2(663608)}{amount.Length}{amount}");
                sbLog.AppendLine($"{StringTable.GetString2(666061)}{currency.Length}{currency}");
                sbLog.AppendLine($"{StringTable.GetString2(671387)}{requestDate.Length}{requestDate}");
                sbLog.AppendLine();
                sbLog.AppendLine($"{StringTable.GetString2(671427)}{hashSource}");
                sbLog.AppendLine();

                string hash = ComputeHashHmacSha256(hashSource, ProviderSharedKey);
                sbLog.AppendLine($"{StringTable.GetString2(665096)}{hash}");
                sbLog.AppendLine();

                Dictionary<string, string> formData = new Dictionary<string, string>
                {
                    { StringTable.GetString2(666025), orderReference },
                    { StringTable.GetString2(665994), orderNumber },
                    { StringTable.GetString2(665973), amount },
                    { StringTable.GetString2(665946), currency },
                    { StringTable.GetString2(665929), requestDate },
                    { StringTable.GetString2(665893), hash },
                    { StringTable.GetString2(665218), requestType }
                };

                sbLog.AppendLine(StringTable.GetString2(671368));
                foreach (KeyValuePair<string, string> field in formData)
                {
                    sbLog.AppendLine($"{StringTable.GetString2(671354)}{field.Key}{StringTable.GetString2(671357)}{field.Value}");
                }
                sbLog.AppendLine();
                sbLog.AppendLine(StringTable.GetString2(671265));
                sbLog.AppendLine(StringTable.GetString2(671243));
                sbLog.AppendLine(StringTable.GetString2(671707));
                sbLog.AppendLine(StringTable.GetString2(671688));
                sbLog.AppendLine();

                // A new client is created per call and disposed afterwards; the string-table
                // content type replaces the one FormUrlEncodedContent sets.
                using (HttpClient client = new HttpClient())
                {
                    FormUrlEncodedContent content = new FormUrlEncodedContent(formData);
                    content.Headers.ContentType = new MediaTypeHeaderValue(StringTable.GetString2(671640));

                    HttpResponseMessage response = await client.PostAsync(StringTable.GetString2(671610), content);

                    sbLog.AppendLine(StringTable.GetString2(670962));
                    sbLog.AppendLine($"{StringTable.GetString2(669957)}{(int)response.StatusCode}{StringTable.GetString2(669427)}{response.StatusCode}{StringTable.GetString2(669389)}");
                    sbLog.AppendLine($"{StringTable.GetString2(669973)}{response.ReasonPhrase}");
                    sbLog.AppendLine();

                    string responseBody = await response.Content.ReadAsStringAsync();
                    sbLog.AppendLine(StringTable.GetString2(669372));
                    sbLog.AppendLine(responseBody);
                    sbLog.AppendLine();

                    // Success follows only the HTTP status (2xx); the body is logged but not
                    // inspected.
                    if (response.IsSuccessStatusCode)
                    {
                        sbLog.AppendLine(StringTable.GetString2(669347));
                        result.Success = true;
                        result.ResponseBody = sbLog.ToString();
                        return result;
                    }

                    sbLog.AppendLine(StringTable.GetString2(669295));
                    result.Success = false;
                    result.ResponseBody = sbLog.ToString();
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any failure, network errors included, is logged with its type, message, stack
                // trace and first inner exception, and is returned as a failed result rather than
                // thrown.
                sbLog.AppendLine();
                sbLog.AppendLine(StringTable.GetString2(675400));
                sbLog.AppendLine($"{StringTable.GetString2(675355)}{ex.GetType().Name}");
                sbLog.AppendLine($"{StringTable.GetString2(675340)}{ex.Message}");
                sbLog.AppendLine($"{StringTable.GetString2(673984)}{ex.StackTrace}");

                if (ex.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(StringTable.GetString2(673972));
                    sbLog.AppendLine($"{StringTable.GetString2(673946)}{ex.InnerException.GetType().Name}");
                    sbLog.AppendLine($"{StringTable.GetString2(673929)}{ex.InnerException.Message}");
                }

                result.Success = false;
                result.ResponseBody = sbLog.ToString();
                return result;
            }
        }

        /// <summary>
        /// Outcome of PostAsync: Success reflects a 2xx reply and ResponseBody holds the
        /// accumulated log text.
        /// </summary>
        internal class ProviderResult
        {
            public bool Success { get; set; }

            public string ResponseBody { get; set; }
        }
    }
}
