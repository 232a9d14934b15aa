#define PAYPAL
#if PAYPAL
using System;
using System.Collections;
using System.Text;
using System.Text.Encodings.Web;

using Microsoft.AspNetCore.Http;

namespace Qlmsvc
{
    /// <summary>
    /// Summary description for Paypal.
    /// </summary>
    public class Paypal : ECommerceProvider
    {
        public Paypal(QlmServerHelper.QlmContext qlmContext) : base(qlmContext)
        {
        }

        public Paypal(QlmServerHelper.QlmContext qlmContext, HttpContext m_context) : base(qlmContext, m_context)
        {
            ProviderName = "Paypal";
            CompanyName = "Paypal";
        }

        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            if (hashArguments == null)
                return;

            try
            {
                base.SetPropertiesFromHashtable(hashArguments);

                if (hashArguments.Contains("orderid"))
                    orderID = Convert.ToString(hashArguments["orderid"]);

                if (hashArguments.Contains("receiptID"))
                    receiptID = Convert.ToString(hashArguments["receiptID"]);
            }
            catch
            {
            }
        }

        public override void WriteEnd()
        {
            if (isResult != null)
            {
                WriteLine(isResult.XmlString);
            }
        }

        public override void WriteOrderInfo()
        {
            if (isResult != null)
            {
                isResult.WriteStringTag("CompanyName", CompanyName);
                isResult.WriteStringTag("ProviderName", ProviderName);
                return;
            }
            if (m_context != null)
            {
                if (IsDebugMode())
                {
                    WriteLine("<CompanyName>" + CompanyName + "</CompanyName>");
                    WriteLine("<ProviderName>" + ProviderName + "</ProviderName>");
                }
            }
        }

        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
            if (isResult != null)
            {
                isResult.WriteStartTag("Keys");
                isResult.WriteStringTag("Quantity", Convert.ToString(Quantity));
                isResult.WriteStringTag("ProductID", Convert.ToString(nProductID));
                isResult.WriteStringTag("MajorVersion", Convert.ToString(nMajorVersion));
                isResult.WriteStringTag("MinorVersion", Convert.ToString(nMinorVersion));
                return;
            }
            if (m_context != null)
            {
                if (IsDebugMode())
                {
                    StringBuilder buffer = new StringBuilder();
                    buffer.Append("<Keys>");
                    buffer.Append("<Quantity>" + Convert.ToString(Quantity) + "</Quantity>");
                    buffer.Append("<ProductID>" + Convert.ToString(nProductID) + "</ProductID>");
                    buffer.Append("<MajorVersion>" + Convert.ToString(nMajorVersion) + "</MajorVersion>");
                    buffer.Append("<MinorVersion>" + Convert.ToString(nMinorVersion) + "</MinorVersion>");
                    WriteLine(buffer.ToString());
                }
            }
        }

        public override void WriteKey(string strKey)
        {
            if (isResult != null)
            {
                isResult.WriteStringTag("Key", strKey);
            }
            else if (m_context != null)
            {
                if (IsDebugMode())
                    WriteLine("<Key>" + strKey + "</Key>");
            }
        }

        public override string WriteKeyEnd()
        {
            if (isResult != null)
            {
                isResult.WriteEndTag();
            }
            else if (m_context != null)
            {
                if (IsDebugMode())
                {
                    WriteLine("</Keys>");
                }
            }
            return "";
        }

        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteLine(msg);
        }

        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            if (QlmServerHelper.QlmContext.HttpContextGetUrl(m_context).Contains("getupgradelicenseresponse"))
                base.WriteUpgradeLicenseResponse(activationKey, msg, success);
        }

        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            WriteLine("WriteRenewSubscriptionResponse");

            if (success)
            {
                WriteLine("success true");
                WriteLine(msg);
                WriteLine("<RenewSubscriptionResult>");
                WriteLine("<ActivationKey>");
                WriteLine(activationKey);
                WriteLine("</ActivationKey>");
            }
            else
            {
                WriteLine("<RenewSubscriptionResult><Results>Failed</Results><Reason>");
                WriteLine(msg);
                WriteLine("</Reason>");
            }
            WriteLine("</RenewSubscriptionResult>");
            
        }

        #region Properties

        public override string OrderID
        {
            get
            {
                return RequestForm(m_context.Request, "orderid");
            }
        }

        public override string ReceiptID
        {
            get
            {
                if (String.IsNullOrEmpty(receiptID))
                {
                    if (m_context != null)
                    {
                        receiptID = RequestForm(m_context.Request, "receiptid");

                        if (String.IsNullOrEmpty(receiptID))
                            receiptID = RequestForm(m_context.Request, "receiptID");
                        
                    }
                }
                return receiptID;
            }
        }

        public override string CustomerEmail
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerEmail))
                    return customerEmail;

                return RequestForm(m_context.Request, "customeremail");
            }
        }

        public override string CustomerName
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerName))
                    return customerName;
                string l = RequestForm(m_context.Request, "lastname");
                return RequestForm(m_context.Request, "firstname") + " " + l;
            }
        }

        public override string CustomerCompany
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerCompany))
                    return customerCompany;

                return RequestForm(m_context.Request, "customercompany");
            }
        }

        public override string CustomerAddress1
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerAddress1))
                    return customerAddress1;

                return RequestForm(m_context.Request, "address1");
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerAddress2))
                    return customerAddress2;

                return RequestForm(m_context.Request, "address2");
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerCity))
                    return customerCity;

                return RequestForm(m_context.Request, "city");
            }
        }

        public override string CustomerState
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerState))
                    return customerState;

                return RequestForm(m_context.Request, "state");
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerZip))
                    return customerZip;

                return RequestForm(m_context.Request, "zip");
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerCountry))
                    return customerCountry;

                return RequestForm(m_context.Request, "country");
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerPhone))
                    return customerPhone;

                return RequestForm(m_context.Request, "phonenumber");
            }
        }

        public override string CustomerIP
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerIP))
                    return customerIP;

                return RequestForm(m_context.Request, "ip");
            }
        }

        public override string CustomerNotes
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerNotes))
                    return customerNotes;

                return RequestForm(m_context.Request, "customernotes");
            }
        }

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

        /// <summary>
        /// This can be -1.
        /// </summary>
        public override int RawQuantity
        {
            get
            {
                if (quantity != -1)
                    return quantity;

                int num = quantity;

                try
                {
                    if (RequestForm(m_context.Request, "custom").IndexOf("AdvancedUpgrade") == 0)
                    {
                        num = Convert.ToInt32(RequestForm(m_context.Request, "option_selection1"));
                    }
                    else
                    {
                        num = Convert.ToInt32(RequestForm(m_context.Request, "num_cart_items"));
                    }
                }
                catch
                {
                }

                quantity = num;
                return quantity;
            }
        }

        public override int MaintenancePlan
        {
            get
            {
                int nPlanSelection = 0;
                try
                {
                    IFormCollection request = m_context.Request.Form;

                    if (RequestForm(m_context.Request, "custom").IndexOf("Maintenance") == 0)
                    {
                        System.Collections.Generic.IEnumerator<String> keys = request.Keys.GetEnumerator();
                        try
                        {
                            while (keys.MoveNext())
                            {
                                string key = keys.Current;
                                if (request[key].ToString().IndexOf("amount") == 0)
                                {
                                    string lastDigit = key.Substring(key.Length - 1);
                                    nPlanSelection = Convert.ToInt32(request["option_selection_index" + lastDigit]);
                                }
                            }
                        }
                        finally
                        {
                            if (keys != null)
                            {
                                keys.Dispose();
                            }
                        }
                    }
                }
                catch
                {
                    nPlanSelection = 0;
                }

                if (nPlanSelection == 0)
                    nPlanSelection = base.MaintenancePlan;

                return nPlanSelection;
            }
        }


        #endregion
    }
}
#endif
