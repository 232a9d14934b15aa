/*
 * Turns an incoming order notification into license data and writes the generated keys back as the
 * response. ParseUrl and SetPropertiesFromHashtable first copy values from the argument table into
 * the inherited fields. The order and customer getters then return those fields when set, or else
 * read form or query fields from m_context's request. WriteKey collects keys into m_strKeys, and
 * WriteKeyEnd sends them as plain text. The private bIsV6Response flag decides whether
 * upgrade-license output is written at all.
 */
using System;
using System.Collections;

namespace Qlmsvc
{
	public class Cleverbridge : ECommerceProvider 
	{
		// The V6.2 response mode of the store; off unless set.
		private bool bIsV6Response = false;

		public Cleverbridge(QlmServerHelper.QlmContext qlmContext) : base(qlmContext)
		{
		}

		/// <summary>
		/// Passes the request context to the base; every getter below reads the request only while
		/// m_context is non-null.
		/// </summary>
		public Cleverbridge(QlmServerHelper.QlmContext qlmContext, Microsoft.AspNetCore.Http.HttpContext m_context) : base(qlmContext, m_context)
		{
		}

		public override void ParseUrl(Microsoft.AspNetCore.Http.HttpContext context, Hashtable hashArguments, ref string errorMessage)
		{
            try
            {
                // An explicit "referrer" argument is left untouched; only when it is absent is the
                // posted "referrer" form field copied, and it is stored under "is_avkey", not
                // under "referrer".
                if (hashArguments.Contains("referrer"))
                {
                    //do nothing - referrer takes precedence
                }
                else
                {
                    string avkeyFromForm = RequestForm(context.Request, "referrer");
                    if (!string.IsNullOrEmpty(avkeyFromForm))
                    {
                        hashArguments["is_avkey"] = avkeyFromForm;

                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through errorMessage instead of being thrown, so the
                // caller must check it after the call.
                errorMessage = "Error extracting referrer. " + ex.Message;
            }
		}
        

		public override void SetPropertiesFromHashtable(Hashtable hashArguments)
		{
			if (hashArguments == null) return;
			
			try
			{
                // The base copy runs first, so the order_number and receipt_number values below
                // overwrite anything it set for orderID and receiptID.
                base.SetPropertiesFromHashtable(hashArguments);
                if (hashArguments.ContainsKey("order_number"))
				{
					orderID = Convert.ToString(hashArguments["order_number"]);
				}
                if (hashArguments.ContainsKey("receipt_number"))
                {
                    receiptID = Convert.ToString(hashArguments["receipt_number"]);
                }
			}
			catch
			{
				//no logging here
			}
		}

		public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
		{
			//not used here		
		}

		public override void WriteKey(string strKey)
		{
			// Keys are joined by a URL-encoded backslash followed by "n"; writing "A" then "B"
			// gives "A%5CnB".
			if (m_strKeys.Length > 0)
			{
				m_strKeys = m_strKeys + "%5C" + "n" + strKey;
			}
			else
			{
				m_strKeys = strKey;
			}
		}

		public override string WriteKeyEnd() 
		{
            // In V6 mode an upgrade writes nothing here and returns an empty string.
            if (bIsV6Response == true && writeType == EWriteType.UpgradeLicense)
            {
                return string.Empty;
            }

            if (m_context != null)
            {
                m_context.Response.ContentType = "text/plain";
                // The joined keys go out through WriteError as the plain-text body; the same
                // string is also returned to the caller.
                WriteError(m_strKeys);
                return m_strKeys;
            }

            return string.Empty;
        }

		public override void WriteEnd()
		{
            // Both modes do the same thing: the result's XML is written only when a result exists
            // and reports failure.
            if (bIsV6Response == true) //support Cleverbridge history::support.cleverbridge.com/customer/en/portal/articles/2918341-v6-2-response-mode
            {
                if (isResult != null)
                {
                    if (!isResult.Success)
                    {
                        WriteError(isResult.XmlString);
                    }
                }
            }
            else
            {
                if (isResult != null)
                {
                    if (!isResult.Success)
                    {
                        WriteError(isResult.XmlString);
                    }
                }
            }
		}

		public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
		{
			// The message is written whatever the activation key is.
			WriteError(msg);
		}

		public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
		{
			// Outside V6 mode no upgrade response is written.
			if (bIsV6Response == true) //support Cleverbridge history::support.cleverbridge.com/customer/en/portal/articles/2918341-v6-2-response-mode
			{
				base.WriteUpgradeLicenseResponse(activationKey, msg, success);
			}
		}        

        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            base.WriteRenewSubscriptionResponse(activationKey, msg, success);
        }

        #region Order, Customer, and Product methods

        /// <summary>
        /// OrderID and ReceiptID are loaded lazily from the form and cached in their fields. An
        /// empty form value is not treated as cached, so the form is read again on the next call.
        /// </summary>
        public override string OrderID
        {
            get
            {
                if (string.IsNullOrEmpty(orderID) == false)
                {
                    return orderID;
                }

                if (m_context != null)
                {
                    orderID = RequestForm(m_context.Request, "order_number");
                }

                return orderID;
            }
        }

        public override string ReceiptID
        {
            get
            {
                if (string.IsNullOrEmpty(receiptID) == false)
                {
                    return receiptID;
                }

                if (m_context != null)
                {
                    receiptID = RequestForm(m_context.Request, "receipt_number");
                }

                return receiptID;
            }
        }

        public override string CustomerEmail
        {
            get
            {
                if (string.IsNullOrEmpty(customerEmail) == false)
                {
                    return customerEmail;
                }

                if (m_context != null)
                {
                    customerEmail = RequestForm(m_context.Request, "email");
                }

                return customerEmail;
            }
        }

        /// <summary>
        /// The form value goes into a local that shadows the field, so the name is never cached.
        /// Each read goes back to the request.
        /// </summary>
        public override string CustomerName
        {
            get
            {
                if (string.IsNullOrEmpty(customerName) == false)
                {
                    return customerName;
                }
                if (m_context != null)
                {
                    string customerName = RequestForm(m_context.Request, "first_name");

                    // When first_name is empty, the name is built from first_name, a space and
                    // last_name. An empty first name and "Smith" give " Smith".
                    if (string.IsNullOrEmpty(customerName))
                    {
                        string firstName = string.Empty;
                        firstName = RequestForm(m_context.Request, "first_name");
                        string lastName = string.Empty;
                        lastName = RequestForm(m_context.Request, "last_name");
                        customerName = firstName + " " + lastName;
                    }
                    return customerName;
                }

                return customerName;
            }
        }

        /// <summary>
        /// The address and contact getters from here on return the form value directly without
        /// storing it in their fields. An empty field therefore means a fresh request read on every
        /// call.
        /// </summary>
        public override string CustomerCompany
        {
            get
            {
                if (string.IsNullOrEmpty(customerCompany) == false)
                {
                    return customerCompany;
                }

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "company");
                }

                return customerCompany;
            }
        }

        public override string CustomerAddress1
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress1) == false)
                {
                    return customerAddress1;
                }

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "address1");
                }

                return customerAddress1;
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress2) == false)
                {
                    return customerAddress2;
                }

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "address2");
                }

                return customerAddress2;
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (string.IsNullOrEmpty(customerCity) == false)
                {
                    return customerCity;
                }

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "city");
                }

                return customerCity;
            }
        }

        public override string CustomerState
        {
            get
            {
                if (string.IsNullOrEmpty(customerState) == false)
                {
                    return customerState;
                }

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "state");
                }

                return customerState;
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (string.IsNullOrEmpty(customerZip) == false)
                {
                    return customerZip;
                }

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "zip");
                }

                return customerZip;
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (string.IsNullOrEmpty(customerCountry) == false)
                {
                    return customerCountry;
                }

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "country");
                }

                return customerCountry;                
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (string.IsNullOrEmpty(customerPhone) == false)
                {
                    return customerPhone;
                }

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "telephone");
                }

                return customerPhone;
            }
        }

        /// <summary>
        /// No value is taken from the request for IP or notes; both always return an empty string.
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
        /// -1 marks "not yet known". A missing or unparsable quantity becomes 1, and that 1 is
        /// written back to quantity, so later RawQuantity calls also return 1.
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

        public override int RawQuantity
        {
            get
            {
                // Once quantity holds anything other than -1, it is returned without touching the
                // request.
                if (quantity != -1)
                {
                    return quantity;
                }

                if (m_context != null)
                {
                    // temp starts at the current quantity (-1 here), so an absent or non-numeric
                    // value leaves the -1 sentinel in place. For example, "3" stores 3, while
                    // "abc" throws inside the try and keeps -1.
                    int temp = quantity;
                    string strQuantity = string.Empty;
                    try
                    {
                        // The query string is tried first and the form only when the query yields
                        // nothing. Failures in either lookup are swallowed.
                        strQuantity = RequestQueryString(m_context.Request, "$unit_qty_idprod");
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (string.IsNullOrEmpty(strQuantity))
                        {
                            strQuantity = RequestForm(m_context.Request, "$unit_qty_idprod");
                        }
                        if (string.IsNullOrEmpty(strQuantity) == false)
                        {
                            temp = Convert.ToInt32(strQuantity);
                        }
                    }
                    catch
                    {
                    }
                    quantity = temp;
                    return quantity;
                }

                return quantity;
            }
        }

        /// <summary>
        /// Looks a property up in a single "PostData" value, taken from the query string or else
        /// the form. Only when PostData is empty does it fall back to a form field of the
        /// property's own name.
        /// </summary>
        private string GetFormValue(string property)
        {
            if (m_context != null)
            {
                string m_strArguments = RequestQueryString(m_context.Request, "PostData");
                if (string.IsNullOrEmpty(m_strArguments))
                {
                    m_strArguments = RequestForm(m_context.Request, "PostData");
                }

                if (string.IsNullOrEmpty(m_strArguments) == false)
                {
                    // The data is split only on '=' and read as alternating name/value pairs.
                    // "a=1=maintenancePlanId=5" gives ("a","1") and ("maintenancePlanId","5").
                    // Removing empty entries shifts the pairing after an empty value: "a==b=2"
                    // pairs "a" with "b".
                    string[] args = m_strArguments.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i + 1 < args.Length; i += 2)
                    {
                        // Names are compared case-insensitively. If PostData is present but holds
                        // no match, the result is an empty string, not the form field.
                        if (string.Compare(args[i], property, true) == 0)
                        {
                            // A matching name in the last element has no value and is not
                            // matched, so the result is an empty string.
                            return args[i + 1];
                        }
                    }
                }
                else
                {
                    return RequestForm(m_context.Request, property);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The plan is re-read from the request on every access while m_context is set. Without a
        /// context, the last stored value is returned.
        /// </summary>
        public override int MaintenancePlan
        {
            get
            {
                if (m_context != null)
                {
                    string mnp = GetFormValue("maintenancePlanId");
                    try
                    {
                        if (string.IsNullOrEmpty(mnp))
                        {
                            // A missing value and a non-numeric one both give plan 0. For example,
                            // "12" gives 12 and "x" gives 0.
                            maintenancePlan = 0;
                        }
                        else
                        {
                            maintenancePlan = Convert.ToInt32(mnp);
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

        #endregion

    }
}
