/*
 * Adapts the generic e-commerce provider to RegNow order notifications. Order and invoice numbers
 * come from an argument hashtable, and customer details come from form fields of the current HTTP
 * request whenever the matching base field is still empty. Keys handed to WriteKey build up in
 * m_strKeys, and WriteKeyEnd writes them out as one response, so every key has to be written
 * before WriteKeyEnd is called. The IsEC50Email flag decides which result, upgrade and renewal
 * messages WriteEnd and the Write...Response overrides pass on to the response.
 */
#region Using directives

using System.Collections;

using Microsoft.AspNetCore.Http;

#endregion

namespace Qlmsvc
{
    /// <summary>
    /// RegNow - electronic software distribution and sales
    /// </summary>
    public class RegNow : ECommerceProvider
    {
        // The EC50 email mode of the store; off unless set.
        private bool IsEC50Email = false;

        /// <summary>
        /// Construct this class
        /// </summary>
        /// <param name="qlmContext"></param>
        public RegNow(QlmServerHelper.QlmContext qlmContext) : base(qlmContext)
        {
        }

        /// <summary>
        /// Construct this class
        /// </summary>
        /// <param name="qlmContext"></param>
        /// <param name="m_context"></param>
        public RegNow(QlmServerHelper.QlmContext qlmContext, HttpContext m_context)
            : base(qlmContext, m_context)
        {
        }

        /// <summary>
        /// In this class
        /// Required properties and values when used as cgi-bin application via Web site
        /// </summary>
        /// <param name="hashArguments">Hashtable containing name/value properties</param>
        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            // A null hashtable returns at once, so not even the base settings are applied.
            if (hashArguments == null)
            {
                return;
            }
            // Any exception from the base call or the conversions is swallowed, and fields
            // assigned before the failure keep their new values.
            try
            {
                // Generic settings
                base.SetPropertiesFromHashtable(hashArguments);
                // RegNow specific settings
                if (hashArguments.ContainsKey("AC_REORDER_NUMBER"))
                {
                    // Runs after the base call, so the reorder number takes precedence over any
                    // orderID the base may have stored.
                    orderID = Convert.ToString(hashArguments["AC_REORDER_NUMBER"]);
                }
                if (hashArguments.ContainsKey("AC_INVOICE_NUMBER"))
                {
                    // Also runs after the base call, so the invoice number becomes the receipt ID.
                    receiptID = Convert.ToString(hashArguments["AC_INVOICE_NUMBER"]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Write Key start processing.
        /// </summary>
        /// <param name="nProductID"></param>
        /// <param name="nMajorVersion"></param>
        /// <param name="nMinorVersion"></param>
        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
        }

        /// <summary>
        /// Write one key to the response
        /// </summary>
        /// <param name="strKey"></param>
        public override void WriteKey(string strKey)
        {
            // If we already have one key, make this one a second one
            if (m_strKeys.Length > 0)
            {
                m_strKeys += "\u001F" + strKey;
            }
            else
            {
                // The first key is stored without a leading separator.
                m_strKeys = strKey;
            }
        }

        /// <summary>
        /// ECKey raw string wrote
        /// </summary>
        public override string WriteKeyEnd()
        {
            // Without an HTTP context nothing is written and an empty string is returned, but the
            // accumulated keys stay in m_strKeys.
            string strAuthorization = string.Empty;
            if (m_context != null)
            {
                strAuthorization = m_strKeys;
                // The same joined key string is written to the response and returned to the
                // caller.
                WriteResponse(m_strKeys);
            }
            return (strAuthorization);
        }

        /// <summary>
        /// Write what we did
        /// </summary>
        public override void WriteEnd()
        {
            // In EC50 email mode any non-empty result message is written, whether or not the
            // operation succeeded.
            if (IsEC50Email)
            {
                if (isResult != null)
                {
                    if (!string.IsNullOrEmpty(isResult.Message))
                    {
                        WriteResponse(isResult.Message);
                    }
                }
            }
            else
            {
                if (isResult != null)
                {
                    // Outside EC50 mode only a successful result's message is written, so failure
                    // messages produce no response text.
                    if (isResult.Success)
                    {
                        WriteResponse(isResult.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Write maintenance/renewal response message
        /// </summary>
        /// <param name="activationKey"></param>
        /// <param name="msg"></param>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            // Writes the message in every mode, without checking IsEC50Email.
            WriteResponse(msg);
        }

        /// <summary>
        /// Write upgrade license response message
        /// </summary>
        /// <param name="activationKey"></param>
        /// <param name="msg"></param>
        /// <param name="success"></param>
        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            // Outside EC50 mode the upgrade response is suppressed entirely, and the base
            // implementation is not called.
            if (IsEC50Email)
            {
                base.WriteUpgradeLicenseResponse(activationKey, msg, success);
            }
        }

        /// <summary>
        /// Write renewal subscription response message
        /// </summary>
        /// <param name="activationKey"></param>
        /// <param name="msg"></param>
        /// <param name="success"></param>
        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            // Same rule as the upgrade response: the base renewal response runs only in EC50 email
            // mode.
            if (IsEC50Email)
            {
                base.WriteRenewSubscriptionResponse(activationKey, msg, success);
            }
        }

        /// <summary>
        /// The order ID
        /// </summary>
        public override string OrderID
        {
            get
            {
                // A value already stored, for example from AC_REORDER_NUMBER, wins over the
                // request form.
                if (!string.IsNullOrEmpty(orderID))
                {
                    return (orderID);
                }
                if (m_context != null)
                {
                    // Falls back to the patron_id form field of the current request.
                    return (RequestForm(m_context.Request, "patron_id"));
                }
                // Without a context the stored value is returned as is, which may be null or
                // empty.
                return (orderID);
            }
        }

        /// <summary>
        /// Customer email
        /// </summary>
        public override string CustomerEmail
        {
            get
            {
                if (!string.IsNullOrEmpty(customerEmail))
                {
                    return (customerEmail);
                }
                if (m_context != null)
                {
                    // Every customer property below follows the same order: the stored field
                    // first, then its own form field, then the stored field again when there is no
                    // context.
                    return (RequestForm(m_context.Request, "CU_EMAIL"));
                }
                return (customerEmail);
            }
        }

        /// <summary>
        /// Customer name
        /// </summary>
        public override string CustomerName
        {
            get
            {
                if (!string.IsNullOrEmpty(customerName))
                {
                    return (customerName);
                }
                if (m_context != null)
                {
                    // The cardholder name is preferred over the billing name fields.
                    string strFullName = RequestForm(m_context.Request, "CU_CARDNAME");
                    if (string.IsNullOrEmpty(strFullName))
                    {
                        string strFirstName = RequestForm(m_context.Request, "CU_BILL_FIRSTNAME");
                        string strLastName = RequestForm(m_context.Request, "CU_BILL_LASTNAME");
                        // Builds the name from billing first and last names, so "Ann" and "Lee"
                        // give "Ann Lee"; if both are empty the result is a single space, not an
                        // empty string.
                        strFullName = strFirstName + " " + strLastName;
                    }
                    return (strFullName);
                }
                return (customerName);
            }
        }

        /// <summary>
        /// Customer Company
        /// </summary>
        public override string CustomerCompany
        {
            get
            {
                if (!string.IsNullOrEmpty(customerCompany))
                {
                    return (customerCompany);
                }
                if (m_context != null)
                {
                    // The company comes from the CU_COMPANY form field.
                    return (RequestForm(m_context.Request, "CU_COMPANY"));
                }
                return (customerCompany);
            }
        }

        /// <summary>
        /// Customer Address1
        /// </summary>
        public override string CustomerAddress1
        {
            get
            {
                if (!string.IsNullOrEmpty(customerAddress1))
                {
                    return (customerAddress1);
                }
                if (m_context != null)
                {
                    // The first address line comes from CU_ADDRESS, and the second line below
                    // comes from CU_ADDRESS2.
                    return (RequestForm(m_context.Request, "CU_ADDRESS"));
                }
                return (customerAddress1);
            }
        }

        /// <summary>
        /// Customer Address2
        /// </summary>
        public override string CustomerAddress2
        {
            get
            {
                if (!string.IsNullOrEmpty(customerAddress2))
                {
                    return (customerAddress2);
                }
                if (m_context != null)
                {
                    return (RequestForm(m_context.Request, "CU_ADDRESS2"));
                }
                return (customerAddress2);
            }
        }

        /// <summary>
        /// Customer City
        /// </summary>
        public override string CustomerCity
        {
            get
            {
                if (!string.IsNullOrEmpty(customerCity))
                {
                    return (customerCity);
                }
                if (m_context != null)
                {
                    return (RequestForm(m_context.Request, "CU_CITY"));
                }
                return (customerCity);
            }
        }

        /// <summary>
        /// Customer State
        /// </summary>
        public override string CustomerState
        {
            get
            {
                if (!string.IsNullOrEmpty(customerState))
                {
                    return (customerState);
                }
                if (m_context != null)
                {
                    return (RequestForm(m_context.Request, "CU_STATE"));
                }
                return (customerState);
            }
        }

        /// <summary>
        /// Customer Zip
        /// </summary>
        public override string CustomerZip
        {
            get
            {
                if (!string.IsNullOrEmpty(customerZip))
                {
                    return (customerZip);
                }
                if (m_context != null)
                {
                    // The zip code comes from CU_ZIP.
                    return (RequestForm(m_context.Request, "CU_ZIP"));
                }
                return (customerZip);
            }
        }

        /// <summary>
        /// Customer Country
        /// </summary>
        public override string CustomerCountry
        {
            get
            {
                if (!string.IsNullOrEmpty(customerCountry))
                {
                    return (customerCountry);
                }
                if (m_context != null)
                {
                    return (RequestForm(m_context.Request, "CU_COUNTRY"));
                }
                return (customerCountry);
            }
        }

        /// <summary>
        /// Customer Phone
        /// </summary>
        public override string CustomerPhone
        {
            get
            {
                if (!string.IsNullOrEmpty(customerPhone))
                {
                    return (customerPhone);
                }
                if (m_context != null)
                {
                    // The phone number comes from CU_PHONE.
                    return (RequestForm(m_context.Request, "CU_PHONE"));
                }
                return (customerPhone);
            }
        }

        /// <summary>
        /// Customer IP
        /// </summary>
        public override string CustomerIP
        {
            get
            {
                // Always empty, whether or not a request is available.
                return ("");
            }
        }

        /// <summary>
        /// Customer Notes
        /// </summary>
        public override string CustomerNotes
        {
            get
            {
                // Always empty; no stored field or form field is consulted.
                return ("");
            }
        }

        /// <summary>
        /// Product Quantity
        /// </summary>
        public override int Quantity
        {
            get
            {
                // Calls RawQuantity and writes the normalized value back into the shared quantity
                // field, so RawQuantity returns 1 after this property has been read.
                quantity = RawQuantity;
                // -1 means no usable quantity was found, so a default of one unit is used.
                if (quantity == -1)
                {
                    quantity = 1;
                }
                return (quantity);
            }
        }

        /// <summary>
        /// Product Quantity
        /// </summary>
        public override int RawQuantity
        {
            get
            {
                // -1 marks a quantity that has not been read yet; any other value, even zero, is
                // returned from the cache.
                if (quantity != -1)
                {
                    return (quantity);
                }
                if (m_context != null)
                {
                    // val starts at -1, so a failed conversion leaves the sentinel in place and
                    // the next call reads the form again.
                    int val = quantity;
                    try
                    {
                        // For example, a form value of "3" becomes 3 and is cached, while "abc"
                        // throws, the exception is caught, and -1 is kept.
                        val = Convert.ToInt32(RequestForm(m_context.Request, "quantity"));
                    }
                    catch
                    {
                    }
                    quantity = val;
                    return (quantity);
                }
                // Without a context the sentinel -1 is returned unless the field was set some
                // other way.
                return (quantity);
            }
        }

        /// <summary>
        /// The Maintenance Plan number of months
        /// </summary>
        public override int MaintenancePlan
        {
            get
            {
                // Nothing is cached here: every call with a context reads the form again and
                // ignores the maintenancePlan field.
                if (m_context != null)
                {
                    int val = 0;
                    string strMaint = string.Empty;
                    try
                    {
                        // An exception while reading the form is caught and leaves strMaint empty.
                        strMaint = RequestForm(m_context.Request, "maintenance_length");
                    }
                    catch
                    {
                    }
                    try
                    {
                        // An empty or null first read triggers a second read of the same
                        // maintenance_length field.
                        if ((strMaint == null) || (strMaint == string.Empty))
                        {
                            strMaint = RequestForm(m_context.Request, "maintenance_length");
                        }
                        // For example, "12" gives 12 months, while a non-numeric or out-of-range
                        // value throws and falls back to 0.
                        val = Convert.ToInt32(strMaint);
                    }
                    catch
                    {
                        val = 0;
                    }
                    return (val);
                }
                // Only without an HTTP context is the stored maintenancePlan value returned.
                return (maintenancePlan);
            }
        }
    }
}
