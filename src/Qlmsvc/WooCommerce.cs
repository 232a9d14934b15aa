using System;
using System.Collections;
using QlmServerHelper;

namespace Qlmsvc;

/// <summary>
/// Reads WooCommerce order fields posted by the storefront, falling back to values set from the
/// command-line hashtable when there is no HTTP context.
/// </summary>
public class WooCommerce : ECommerceProvider
{
    public WooCommerce(QlmContext qlmContext) : base(qlmContext)
    {
    }

    public WooCommerce(QlmContext qlmContext, Microsoft.AspNetCore.Http.HttpContext m_context) : base(qlmContext, m_context)
    {
    }

    /// <summary>
    ///     Set properties from hashtable sent on commandline
    /// </summary>
    /// <param name="hashArguments"></param>
    public override void SetPropertiesFromHashtable(Hashtable hashArguments)
    {
        // A null hashtable leaves every property unchanged.
        if (hashArguments == null)
        {
            return;
        }

        // Any failure, including one from the base call, is swallowed, so properties set before
        // the failure keep their values and later ones stay at their defaults.
        try
        {
            // The base call runs first so the ORDERID and RECEIPTID entries read here overwrite
            // anything it set for those fields.
            base.SetPropertiesFromHashtable(hashArguments);

            // For WooCommerce, OrderID and ReceiptID are set in store_WooCommerce.aspx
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
        // WooCommerce only uses one registration key per license. Multiple licenses must be specified using Quantity parameter.
    }

    /// <summary>
    ///     Write single lines of key
    /// </summary>
    /// <param name="strKey"></param>
    public override void WriteKey(string strKey)
    {
        // Keys are joined with " ; " (spaces included), so three keys become "K1 ; K2 ; K3"; the
        // storefront must split on that exact separator.
        if (m_strKeys.Length > 0)
        {
            m_strKeys = m_strKeys + " ; " + strKey;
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

    public override string ReceiptID
    {
        get
        {
            // If it was set as a property in the hashtable, return that. This is deprecated but included for backward compatibility
            if (!string.IsNullOrEmpty(receiptID))
            {
                return receiptID;
            }

            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Receipt_ID
                receiptID = RequestForm(m_context.Request, "WooCommerce.Receipt_ID");
            }

            return receiptID;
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

            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_Mail
                return RequestForm(m_context.Request, "WooCommerce.Customer_Mail");
            }

            return customerEmail;
        }
    }

    public override string CustomerName
    {
        get
        {
            // With an HTTP context the form value always wins, even when customerName was set from
            // the hashtable.
            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_Name
                return RequestForm(m_context.Request, "WooCommerce.Customer_Name");
            }
            else
            {
                return customerName;
            }
        }
    }

    public override string CustomerCompany
    {
        get
        {
            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_Company
                return RequestForm(m_context.Request, "WooCommerce.Customer_Company");
            }
            else
            {
                return customerCompany;
            }
        }
    }

    public override string CustomerAddress1
    {
        get
        {
            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_Address1
                return RequestForm(m_context.Request, "WooCommerce.Customer_Address1");
            }
            else
            {
                return customerAddress1;
            }
        }
    }

    public override string CustomerAddress2
    {
        get
        {
            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_Address2
                return RequestForm(m_context.Request, "WooCommerce.Customer_Address2");
            }
            else
            {
                return customerAddress2;
            }
        }
    }

    public override string CustomerCity
    {
        get
        {
            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_City
                return RequestForm(m_context.Request, "WooCommerce.Customer_City");
            }
            else
            {
                return customerCity;
            }
        }
    }

    public override string CustomerState
    {
        get
        {
            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_State
                return RequestForm(m_context.Request, "WooCommerce.Customer_State");
            }
            else
            {
                return customerState;
            }
        }
    }

    public override string CustomerZip
    {
        get
        {
            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_Zip
                return RequestForm(m_context.Request, "WooCommerce.Customer_Zip");
            }
            else
            {
                return customerZip;
            }
        }
    }

    public override string CustomerCountry
    {
        get
        {
            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_Country
                return RequestForm(m_context.Request, "WooCommerce.Customer_Country");
            }
            else
            {
                return customerCountry;
            }
        }
    }

    public override string CustomerPhone
    {
        get
        {
            if (m_context != null)
            {
                // This is sent from the Storefront as a hidden field: WooCommerce.Customer_Phone
                return RequestForm(m_context.Request, "WooCommerce.Customer_Phone");
            }
            else
            {
                return customerPhone;
            }
        }
    }

    public override string CustomerIP
    {
        get
        {
            // Not sent in WooCommerce callback
            return "";
        }
    }

    public override string CustomerNotes
    {
        get
        {
            // Not sent in WooCommerce callback
            return "";
        }
    }

    public override int Quantity
    {
        get
        {
            // A RawQuantity of -1 means no quantity was supplied; it is treated as a single
            // license.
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
            // The form is read only while quantity is still -1, so once a value is parsed it is
            // reused on later reads.
            if (quantity == -1)
            {
                if (m_context != null)
                {
                    // If the field is missing or not a number, quantity stays at -1 and Quantity
                    // turns that into 1.
                    try
                    {
                        quantity = int.Parse(RequestForm(m_context.Request, "WooCommerce.QTY"));
                    }
                    catch
                    {
                        // Keep the current quantity if the value cannot be read
                    }
                }
            }

            return quantity;
        }
    }

    public override int MaintenancePlan
    {
        get
        {
            if (m_context != null)
            {
                var nResult = 0;

                var strPlan = string.Empty;
                try
                {
                    // Reads the form field directly because going through the MaintenancePlan
                    // property here would call this getter again.
                    strPlan = RequestForm(m_context.Request, "WooCommerce.MaintenancePlan"); // This is within the "if Context != null" so don't use Mainenance_Plan or it'll recurse
                }
                catch
                {
                }

                try
                {
                    // An empty first read triggers one more read of the same field before giving
                    // up.
                    if (strPlan.Length == 0)
                    {
                        strPlan = RequestForm(m_context.Request, "WooCommerce.MaintenancePlan");
                    }

                    if (strPlan.Length > 0)
                    {
                        nResult = int.Parse(strPlan);
                    }
                }
                catch
                {
                    // A plan value that fails to parse counts as 0.
                    nResult = 0;
                }

                return nResult;
            }

            return maintenancePlan;
        }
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
                // This is sent from the Storefront as a hidden field: WooCommerce.OrderID
                return RequestForm(m_context.Request, "WooCommerce.OrderID");
            }

            return orderID;
        }
    }

    public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
    {
        // Only the message goes back to the storefront; the activation key is not written.
        WriteResponse(msg);
    }

    public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
    {
        // This is an optional feature.
    }
}
