using System;
using System.Collections;
using QlmServerHelper;

namespace Qlmsvc;

/// <summary>
/// Reads X-Cart order fields posted by the storefront, falling back to values set from the
/// command-line hashtable when there is no HTTP context.
/// </summary>
public class Xcart : ECommerceProvider
{
    public Xcart(QlmContext qlmContext) : base(qlmContext)
    {
    }

    public Xcart(QlmContext qlmContext, Microsoft.AspNetCore.Http.HttpContext m_context) : base(qlmContext, m_context)
    {
    }

    /// <summary>
    ///     Set properties from hashtable sent on commandline
    /// </summary>
    /// <param name="hashArguments"></param>
    public override void SetPropertiesFromHashtable(Hashtable hashArguments)
    {
        if (hashArguments == null)
        {
            return;
        }

        // Any failure, including one from the base call, is swallowed, so properties set before it
        // keep their values and later ones stay at their defaults.
        try
        {
            base.SetPropertiesFromHashtable(hashArguments);

            // For Xcart, OrderID and ReceiptID are set in store_Xcart.aspx
            if (hashArguments.ContainsKey("ORDERID"))
            {
                orderID = Convert.ToString(hashArguments["ORDERID"]);
            }

            if (hashArguments.ContainsKey("RECEIPTID"))
            {
                receiptID = Convert.ToString(hashArguments["RECEIPTID"]);
            }
        }
        catch
        {
            // Ignore if some values were not set
        }
    }

    /// <summary>
    ///     Write start of key
    /// </summary>
    /// <param name="nProductID"></param>
    /// <param name="nMajorVersion"></param>
    /// <param name="nMinorVersion"></param>
    public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
    {
        // Xcart only uses one registration key per license. Multiple licenses must be specified using Quantity parameter.
    }

    /// <summary>
    ///     Write single lines of key
    /// </summary>
    /// <param name="strKey"></param>
    public override void WriteKey(string strKey)
    {
        if (m_strKeys.Length > 0)
        {
            // Keys are joined with a bare ";" with no spaces, so three keys become "K1;K2;K3";
            // this differs from the WooCommerce separator.
            m_strKeys = m_strKeys + ";" + strKey;
        }
        else
        {
            m_strKeys = strKey;
        }
    }

    /// <summary>
    ///     End writing registration keys
    /// </summary>
    /// <returns></returns>
    public override string WriteKeyEnd()
    {
        var result = string.Empty;
        // Upgrade requests return nothing here; their outcome goes out through
        // WriteUpgradeLicenseResponse instead.
        if (writeType == EWriteType.UpgradeLicense)
        {
            return string.Empty;
        }

        // Without an HTTP context the keys are neither written nor returned, so command-line
        // callers get an empty string.
        if (m_context != null)
        {
            result = m_strKeys;
            WriteResponse(m_strKeys);
        }

        return result;
    }

    /// <summary>
    ///     End writing result - Fulfillment  complete.
    /// </summary>
    public override void WriteEnd()
    {
        // For key generation the XML result is written only when keys exist; a result without keys
        // writes nothing.
        if (writeType == EWriteType.GenerateKey)
        {
            if (isResult != null)
            {
                if (isResult.ActivationKeys != null)
                {
                    WriteResponse(isResult.ToXML());
                    return;
                }
            }
        }
        else if (isResult != null)
        {
            // For other request types the result is written only when a response stream exists.
            if (m_context != null)
            {
                WriteResponse(isResult.ToXML());
            }
        }
    }

    /// <summary>
    ///     These methods are used to write the result back to the Storefront.
    /// </summary>
    public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
    {
        WriteResponse(msg);
    }

    public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
    {
        // The upgrade response is sent only while this provider is handling an upgrade request;
        // for other request types the call does nothing.
        if (writeType == EWriteType.UpgradeLicense)
        {
            base.WriteUpgradeLicenseResponse(activationKey, msg, success);
        }
    }

    public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
    {
        // Unlike the upgrade response, this is sent whatever the current request type.
        base.WriteRenewSubscriptionResponse(activationKey, msg, success);
    }

    public override string OrderID
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (orderID.Length > 0)
            {
                return orderID;
            }

            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: CART_ORDER_ID
                return RequestForm(m_context.Request, "CART_ORDER_ID");
            }

            return orderID;
        }
    }

    public override string CustomerEmail
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerEmail.Length > 0)
            {
                return customerEmail;
            }

            // A failed form read is ignored and the value stays empty.
            try
            {
                if (m_context != null)
                {
                    // This is sent from the Storefront as a hidden field: CUSTOMER_EMAIL
                    customerEmail = RequestForm(m_context.Request, "CUSTOMER_EMAIL");
                }
            }
            catch
            {
            }

            // The form read may return null, so it is turned into an empty string; callers always
            // get a non-null string.
            if (customerEmail == null)
            {
                customerEmail = string.Empty;
            }

            return customerEmail;
        }
    }

    public override string CustomerName
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerName.Length > 0)
            {
                return customerName;
            }

            if (m_context != null)
            {
                // X-cart allows the customer to fill firstname and lastname separately

                // This is sent from the Storefront as a hidden field: BILL_FIRSTNAME
                var name = RequestForm(m_context.Request, "BILL_FIRSTNAME");
                // When BILL_FIRSTNAME is empty or BILL_LASTNAME is set the name is built from first and
                // last name, so with both fields empty the result is a single space.
                if (name.Length == 0 || RequestForm(m_context.Request, "BILL_LASTNAME").Length > 0)
                {
                    var firstName = RequestForm(m_context.Request, "BILL_FIRSTNAME");
                    var lastName = RequestForm(m_context.Request, "BILL_LASTNAME");
                    name = firstName + " " + lastName;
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
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerCompany.Length > 0)
            {
                return customerCompany;
            }

            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: BILL_COMPANY
                return RequestForm(m_context.Request, "BILL_COMPANY");
            }

            return customerCompany;
        }
    }

    public override string CustomerAddress1
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerAddress1.Length > 0)
            {
                return customerAddress1;
            }

            if (m_context != null)
            {
                return RequestForm(m_context.Request, "BILL_ADDRESS");
            }

            return customerAddress1;
        }
    }

    public override string CustomerAddress2
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerAddress2.Length > 0)
            {
                return customerAddress2;
            }

            if (m_context != null)
            {
                return RequestForm(m_context.Request, "BILL_ADDRESS_2");
            }

            return customerAddress2;
        }
    }

    public override string CustomerCity
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerCity.Length > 0)
            {
                return customerCity;
            }

            if (m_context != null)
            {
                return RequestForm(m_context.Request, "BILL_CITY");
            }

            return customerCity;
        }
    }

    public override string CustomerState
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerState.Length > 0)
            {
                return customerState;
            }

            if (m_context != null)
            {
                return RequestForm(m_context.Request, "BILL_STATE");
            }

            return customerState;
        }
    }

    public override string CustomerZip
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerZip.Length > 0)
            {
                return customerZip;
            }

            if (m_context != null)
            {
                return RequestForm(m_context.Request, "BILL_ZIP");
            }

            return customerZip;
        }
    }

    public override string CustomerCountry
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerCountry.Length > 0)
            {
                return customerCountry;
            }

            if (m_context != null)
            {
                return RequestForm(m_context.Request, "BILL_COUNTRY");
            }

            return customerCountry;
        }
    }

    public override string CustomerPhone
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (customerPhone.Length > 0)
            {
                return customerPhone;
            }

            if (m_context != null)
            {
                return RequestForm(m_context.Request, "BILL_PHONE");
            }

            return customerPhone;
        }
    }

    public override string CustomerIP
    {
        get
        {
            // Not sent in X-Cart callback
            return "";
        }
    }

    public override string CustomerNotes
    {
        get
        {
            // Not sent in X-Cart callback
            return "";
        }
    }

    public override int Quantity
    {
        get
        {
            quantity = base.Quantity;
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
            if (quantity == -1)
            {
                if (m_context != null)
                {
                    // Starts from the current -1, so a value that is missing or fails to parse
                    // leaves quantity at -1 and Quantity turns that into 1.
                    var value = quantity;
                    var strQuantity = string.Empty;
                    try
                    {
                        // The query string is tried first, and the form's QUANTITY field is used
                        // only when the query string gives nothing.
                        strQuantity = RequestQueryString(m_context.Request, "QUANTITY");
                    }
                    catch
                    {
                    }

                    try
                    {
                        if (string.IsNullOrEmpty(strQuantity))
                        {
                            strQuantity = RequestForm(m_context.Request, "QUANTITY");
                        }

                        if (!string.IsNullOrEmpty(strQuantity))
                        {
                            value = int.Parse(strQuantity);
                        }
                    }
                    catch
                    {
                    }

                    // Written back even when unchanged, so a later read with quantity still -1
                    // tries the request again.
                    quantity = value;
                }
            }

            return quantity;
        }
    }
}
