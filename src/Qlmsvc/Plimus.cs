/*
 * Maps an order notification's posted fields onto the ECommerceProvider base class and writes the
 * generated keys or result XML back in the HTTP response. Order and receipt IDs come from a
 * hashtable through SetPropertiesFromHashtable. Customer and quantity properties prefer a value
 * already held in the base fields and otherwise read the posted request fields. Keys build up
 * through WriteKey, and WriteKeyEnd and WriteEnd then decide what reaches the response, based on
 * the request's "referrer" field and the base writeType.
 */
using System;
using System.Security.Cryptography;
using System.Collections;
using Microsoft.AspNetCore.Http;
using QlmServerHelper;

namespace Qlmsvc
{
    public class Plimus : ECommerceProvider
    {
        /// <summary>
        /// Holds the table most recently passed to SetPropertiesFromHashtable.
        /// </summary>
        private Hashtable m_hashArgs;

        /// <summary>
        /// Used without an HTTP context, so none of the timeout, retry, name or event settings made
        /// by the other constructor are applied.
        /// </summary>
        public Plimus(QlmContext qlmContext)
            : base(qlmContext)
        {
            InitializeProvider(21);
        }

        public Plimus(QlmContext qlmContext, HttpContext m_context)
            : base(qlmContext, m_context)
        {
            // Both constructors pass the same value to InitializeProvider; the settings below then
            // replace whatever base defaults apply for a request-bound instance.
            InitializeProvider(21);
            RequestTimeout = 20;
            RetryCount = 0;
            ProviderName = StringTable.GetString2(667814);
            ShouldFireEvent = true;
        }

        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            // A null table leaves orderID and receiptID unchanged.
            if (hashArguments == null) return;

            // Any exception during the copy is swallowed, so a failed key leaves the earlier
            // fields as they were.
            try
            {
                m_hashArgs = hashArguments;
                if (hashArguments.ContainsKey("info[purchase_id]"))
                    orderID = Convert.ToString(hashArguments["info[purchase_id]"]);
                if (hashArguments.ContainsKey("info[transaction_id]"))
                    receiptID = Convert.ToString(hashArguments["info[transaction_id]"]);
            }
            catch
            {
            }
        }

        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
        }

        /// <summary>
        /// Appends each key to m_strKeys with a string-table separator between keys; after
        /// WriteKey("A") and WriteKey("B") it holds "A", the separator, then "B". The Length check
        /// assumes m_strKeys is never null.
        /// </summary>
        public override void WriteKey(string strKey)
        {
            if (this.m_strKeys.Length > 0)
                this.m_strKeys = $"{this.m_strKeys}{StringTable.GetString2(668137)}{strKey}";
            else
                this.m_strKeys = strKey;
        }

        public override string WriteKeyEnd()
        {
            string sKey = string.Empty;
            // When the referrer matches a string-table value and this is a license upgrade,
            // nothing is written or returned.
            if (string.Equals(RequestForm(m_context.Request, "referrer"), StringTable.GetString2(668119)) && (this.writeType == ECommerceProvider.EWriteType.UpgradeLicense))
                return string.Empty;
            
            if (this.m_context != null)
            {
                // For a license update the keys are not written and an empty string is returned.
                if (this.writeType != ECommerceProvider.EWriteType.UpdateLicense)
                {
                    sKey = this.m_strKeys;
                    WriteResponse($"{sKey}");
                }
            }
            return sKey;
        }

        public override void WriteEnd()
        {
            // When the referrer matches this string-table value, the result XML goes out only on
            // success or for a license update. Otherwise it goes out whenever WriteEndResponse is
            // set, whether or not the result succeeded.
            if (string.Equals(RequestForm(m_context.Request, "referrer"), StringTable.GetString2(668038)))
            {
                if (this.isResult != null)
                {
                    if (this.isResult.Success || this.writeType == ECommerceProvider.EWriteType.UpdateLicense)
                    {
                        WriteResponse(this.isResult.XmlString);
                    }
                }
            }
            else
            {
                if (this.isResult != null)
                {
                    if (WriteEndResponse)
                    {
                        WriteResponse(this.isResult.XmlString);
                    }
                }
            }
        }

        /// <summary>
        /// The activation key is ignored; only the message text is written.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse(msg);
        }

        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            // Delegates to the base response only when the referrer matches and the write is not a
            // license upgrade; in every other case nothing is written.
            if (string.Equals(RequestForm(m_context.Request, "referrer"), StringTable.GetString2(667948)) && (writeType != ECommerceProvider.EWriteType.UpgradeLicense))
            {
                base.WriteUpgradeLicenseResponse(activationKey, msg, success);
            }
        }

        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            base.WriteRenewSubscriptionResponse(activationKey, msg, success);
        }

        /// <summary>
        /// Each customer getter below follows this pattern: a non-empty field wins, then the
        /// matching posted field, and with no context the field itself, which may be null or empty.
        /// </summary>
        public override string OrderID
        {
            get
            {
                if (!String.IsNullOrEmpty(orderID)) return orderID;
                if (m_context != null) return RequestForm(m_context.Request, "info[purchase_id]");
                return orderID;
            }


        }

        public override string CustomerEmail
        {
            get
            {
                if (!String.IsNullOrEmpty(customerEmail)) return customerEmail;
                if (m_context != null) return RequestForm(m_context.Request, "info[contact_email]");
                return customerEmail;
            }
        }

        public override string CustomerName
        {
            get
            {
                if (!String.IsNullOrEmpty(customerName)) return customerName;
                if (m_context != null)
                {
                    // When info[full_name] is missing, the name is joined from first and last
                    // names. With both missing the result is a single space " " rather than an
                    // empty string.
                    String str1 = RequestForm(m_context.Request, "info[full_name]");
                    if (System.String.IsNullOrEmpty(str1) == true)
                    {
                        String str2 = RequestForm(m_context.Request, "info[clients][first_name]");
                        String str3 = RequestForm(m_context.Request, "info[clients][last_name]");
                        str1 = $"{str2} {str3}";
                    }
                    return str1;
                }
                return customerName;
            }
        }

        public override string CustomerCompany
        {
            get
            {

                if (!String.IsNullOrEmpty(customerCompany)) return customerCompany;
                if (m_context != null) return RequestForm(m_context.Request, "info[clients][organization]");
                return customerCompany;
            }
        }

        public override string CustomerAddress1
        {
            get
            {

                if (!String.IsNullOrEmpty(customerAddress1)) return customerAddress1;
                if (m_context != null) return RequestForm(m_context.Request, "info[clients][street_address1]");
                return customerAddress1;
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if (!String.IsNullOrEmpty(customerAddress2)) return customerAddress2;
                if (m_context != null) return RequestForm(m_context.Request, "info[clients][street_address2]");
                return customerAddress2;
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (!String.IsNullOrEmpty(customerCity)) return customerCity;
                if (m_context != null) return RequestForm(m_context.Request, "info[clients][city]");
                return customerCity;
            }
        }

        public override string CustomerState
        {
            get
            {
                if (!String.IsNullOrEmpty(customerState)) return customerState;
                if (m_context != null) return RequestForm(m_context.Request, "info[clients][state]");
                return customerState;
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (!String.IsNullOrEmpty(customerZip)) return customerZip;
                if (m_context != null) return RequestForm(m_context.Request, "info[clients][zip]");
                return customerZip;
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (!String.IsNullOrEmpty(customerCountry)) return customerCountry;
                if (m_context != null) return RequestForm(m_context.Request, "info[clients][country]");
                return customerCountry;
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (!String.IsNullOrEmpty(customerPhone)) return customerPhone;
                if (m_context != null) return RequestForm(m_context.Request, "info[phone]");
                return customerPhone;
            }
        }

        /// <summary>
        /// Always empty; no request field is consulted for the IP.
        /// </summary>
        public override string CustomerIP
        {
        	get
        	{
                return "";
        	}
        }

        /// <summary>
        /// Always empty, like CustomerIP.
        /// </summary>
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
                // -1 marks "not yet read". Any other value is returned directly, so the request is
                // parsed at most once.
                if (quantity != -1) return quantity;
                if (m_context != null)
                {
                    int val = quantity;
                    string strQty=String.Empty;
                    
                    try
                    {
                        // The query string is checked first. An exception here is caught so the
                        // form can still be tried.
                        strQty = RequestQueryString(m_context.Request, "info[contract_params][quantity]");
                    }
                    catch { }

                    try
                    {
                        // Falls back to the posted form when the query string gives nothing.
                        if(System.String.IsNullOrEmpty(strQty) == true)
                            strQty = RequestForm(m_context.Request, "info[contract_params][quantity]");
                        
                        // A non-numeric value makes Convert.ToInt32 throw. That is caught and val
                        // stays at its earlier value.
                        if (!String.IsNullOrEmpty(strQty))
                            val = Convert.ToInt32(strQty);
                    }
                    catch { }

                    quantity = val;
                    // With no readable quantity the result defaults to 1. For example, a missing
                    // field or "abc" gives 1, and "3" gives 3; either result is cached for later
                    // calls.
                    if (quantity == -1) quantity = 1;

                    return quantity;
                }
                // Without a context, -1 is returned unchanged and nothing is cached.
                return quantity;
            }
        }

        /// <summary>
        /// The lookup names for the activation key and the maintenance plan both come from the
        /// string table; only the IDs differ.
        /// </summary>
        public override string IpnKeyForActivationKey
        {
            get { return StringTable.GetString2(673835); }
        }
        public override string IpnKeyForMaintenancePlan
        {
            get { return StringTable.GetString2(673830); }
        }

    }
}
