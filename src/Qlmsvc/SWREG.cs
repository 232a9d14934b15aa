/*
 * Adapts the shared ECommerceProvider to a storefront whose order fields arrive with names
 * beginning "OPTIONAL:". The order ID and receipt can be set from a hashtable. The customer,
 * quantity and maintenance-plan getters prefer a value already stored on the provider and
 * otherwise read the live HTTP request. Generated keys go back through the response: WriteKeyStart
 * writes a prefix, WriteKey collects each key into m_strKeys, and WriteKeyEnd writes the collected
 * list with a closing string. Request lookups and response writes happen only when an HttpContext
 * was supplied, so the single-argument constructor gives a provider that works from stored values
 * alone.
 */
using System;
using System.Collections;
using Microsoft.AspNetCore.Http;
using QlmServerHelper;

namespace Qlmsvc;

public class SWREG : ECommerceProvider
{
    public SWREG(QlmContext qlmContext) : base(qlmContext)
    {
    }

    /// <summary>
    /// Supplying the HttpContext here is what lets the getters fall back to request fields and lets
    /// the key methods write a response.
    /// </summary>
    public SWREG(QlmContext qlmContext, HttpContext m_context) : base(qlmContext, m_context)
    {
    }

    /// <summary>
    /// A null table leaves every property unchanged. The base copy runs first, so the two OPTIONAL:
    /// keys below override whatever it set for the order ID and receipt. An exception anywhere is
    /// swallowed, and values assigned before it are kept.
    /// </summary>
    public override void SetPropertiesFromHashtable(Hashtable hashArguments)
    {
        if (hashArguments == null)
        {
            return;
        }

        try
        {
            base.SetPropertiesFromHashtable(hashArguments);
            if (hashArguments.ContainsKey(
                    "OPTIONAL:ORDERID"
                ))
            {
                orderID = Convert.ToString(hashArguments["OPTIONAL:ORDERID"]);
            }

            if (hashArguments.ContainsKey(
                    "OPTIONAL:RECEIPT"
                ))
            {
                receiptID = Convert.ToString(hashArguments["OPTIONAL:RECEIPT"]);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Writes only a fixed prefix and does not use the product or version arguments. Nothing is
    /// written without an HTTP context.
    /// </summary>
    public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
    {
        if (m_context != null)
        {
            WriteResponse("_PRODUCTID=");
        }
    }

    /// <summary>
    /// Joins keys with "|" in call order; for example, "A" then "B" gives "A|B". m_strKeys must be
    /// non-null before the first call.
    /// </summary>
    public override void WriteKey(string strKey)
    {
        if (m_strKeys.Length > 0)
        {
            m_strKeys = m_strKeys + "|" + strKey;
        }
        else
        {
            m_strKeys = strKey;
        }
    }

    /// <summary>
    /// Call after all WriteKey calls. It appends a string-table suffix to the joined keys, writes
    /// the result and returns it. Without an HTTP context nothing is written and the empty string
    /// is returned.
    /// </summary>
    public override string WriteKeyEnd()
    {
        var Data = string.Empty;
        if (m_context != null)
        {
            Data = m_strKeys + StringTable.GetString2(714231);
            WriteResponse(Data);
        }

        return Data;
    }

    /// <summary>
    /// The getters from here to CustomerPhone follow one order: a non-empty stored value wins, then
    /// the request field when an HTTP context exists, and otherwise the stored value as is, which
    /// may be null or empty. Request values are not cached, so each read queries the request again.
    /// </summary>
    public override string OrderID
    {
        get
        {
            if (!string.IsNullOrEmpty(orderID))
            {
                return orderID;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:ORDERID"));
                return stringRequestValue;
            }

            return orderID;
        }
    }

    public override string CustomerEmail
    {
        get
        {
            if (!string.IsNullOrEmpty(customerEmail))
            {
                return customerEmail;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:CUSTOMEREMAIL"));
                return stringRequestValue;
            }

            return customerEmail;
        }
    }

    public override string CustomerName
    {
        get
        {
            if (!string.IsNullOrEmpty(customerName))
            {
                return customerName;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:NAME"));
                // When no full-name field is sent, the first and last names are joined with a
                // space; for example, "Ann" and "Lee" give "Ann Lee". If both are empty, the
                // result is a single space.
                if (stringRequestValue.Length == 0)
                {
                    var firstName = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                        ("OPTIONAL:FIRSTNAME"));
                    var lastName = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                        ("OPTIONAL:LASTNAME"));
                    stringRequestValue = firstName + " " + lastName;
                }

                return stringRequestValue;
            }

            return customerName;
        }
    }

    public override string CustomerCompany
    {
        get
        {
            if (!string.IsNullOrEmpty(customerCompany))
            {
                return customerCompany;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:COMPANY"));
                return stringRequestValue;
            }

            return customerCompany;
        }
    }

    public override string CustomerAddress1
    {
        get
        {
            if (!string.IsNullOrEmpty(customerAddress1))
            {
                return customerAddress1;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:ADDRESS1"));
                return stringRequestValue;
            }

            return customerAddress1;
        }
    }

    public override string CustomerAddress2
    {
        get
        {
            if (!string.IsNullOrEmpty(customerAddress2))
            {
                return customerAddress2;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:ADDRESS2"));
                return stringRequestValue;
            }

            return customerAddress2;
        }
    }

    public override string CustomerCity
    {
        get
        {
            if (!string.IsNullOrEmpty(customerCity))
            {
                return customerCity;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:CITY"));
                return stringRequestValue;
            }

            return customerCity;
        }
    }

    public override string CustomerState
    {
        get
        {
            if (!string.IsNullOrEmpty(customerState))
            {
                return customerState;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:STATE"));
                return stringRequestValue;
            }

            return customerState;
        }
    }

    public override string CustomerZip
    {
        get
        {
            if (!string.IsNullOrEmpty(customerZip))
            {
                return customerZip;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:ZIP"));
                return stringRequestValue;
            }

            return customerZip;
        }
    }

    public override string CustomerCountry
    {
        get
        {
            if (!string.IsNullOrEmpty(customerCountry))
            {
                return customerCountry;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:COUNTRY"));
                return stringRequestValue;
            }

            return customerCountry;
        }
    }

    public override string CustomerPhone
    {
        get
        {
            if (!string.IsNullOrEmpty(customerPhone))
            {
                return customerPhone;
            }

            if (m_context != null)
            {
                var stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                    ("OPTIONAL:PHONE"));
                return stringRequestValue;
            }

            return customerPhone;
        }
    }

    /// <summary>
    /// The IP and notes are never read from the request and always come back empty.
    /// </summary>
    public override string CustomerIP => "";

    public override string CustomerNotes => "";

    /// <summary>
    /// -1 marks a quantity not yet resolved. Once a value is read from the request it is cached in
    /// the field, so later reads skip the request.
    /// </summary>
    public override int Quantity
    {
        get
        {
            if (quantity != -1)
            {
                return quantity;
            }

            if (m_context != null)
            {
                var number = quantity;
                // A field that fails to parse, such as "abc", leaves number at -1, which the check
                // below turns into the default 1. A field of "3" is cached as 3.
                try
                {
                    number = Convert.ToInt32(QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                        ("OPTIONAL:QUANTITY")));
                }
                catch
                {
                }

                quantity = number;
                if (quantity == -1)
                {
                    quantity = 1;
                }

                return quantity;
            }

            return quantity;
        }
    }

    /// <summary>
    /// With an HTTP context, the request field alone decides the result and the stored
    /// maintenancePlan is ignored. Without one, the stored value is returned.
    /// </summary>
    public override int MaintenancePlan
    {
        get
        {
            if (this.m_context != null)
            {
                var result = 0;
                string stringRequestValue = string.Empty;
                try
                {
                    stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                        ("OPTIONAL:MAINTENANCEPLAN"));
                }
                catch
                {
                }

                try
                {
                    if (stringRequestValue == null || stringRequestValue == string.Empty)
                    {
                        stringRequestValue = QlmServerUtils.QlmProvider.RequestGetFieldValue(m_context.Request,
                            ("OPTIONAL:MAINTENANCEPLAN"));
                    }

                    // Any value that Convert.ToInt32 rejects, such as "abc", is caught and yields
                    // 0.
                    result = Convert.ToInt32(stringRequestValue);
                }
                catch
                {
                    result = 0;
                }

                return result;
            }

            return maintenancePlan;
        }
    }
}
