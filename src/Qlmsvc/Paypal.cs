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
                    DEUtil.PrintLine(this, "<CompanyName>" + CompanyName + "</CompanyName>");
                    DEUtil.PrintLine(this, "<ProviderName>" + ProviderName + "</ProviderName>");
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
                    DEUtil.PrintLine(this, buffer.ToString());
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
                    DEUtil.PrintLine(this, "<Key>" + strKey + "</Key>");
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
                    DEUtil.PrintLine(this, "</Keys>");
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
            if (HttpUtils.BaseUrl(this).Contains("getupgradelicenseresponse"))
                UpgradeLicense.WriteUpgradeLicenseResponse(this, activationKey, msg, success);
        }

        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            DEUtil.PrintLine(this, "WriteRenewSubscriptionResponse");

            if (success)
            {
                DEUtil.PrintLine(this, "success true");
                DEUtil.PrintLine(this, msg);
                DEUtil.PrintLine(this, "<RenewSubscriptionResult>");
                DEUtil.PrintLine(this, "<ActivationKey>");
                DEUtil.PrintLine(this, activationKey);
                DEUtil.PrintLine(this, "</ActivationKey>");
            }
            else
            {
                DEUtil.PrintLine(this, "<RenewSubscriptionResult><Results>Failed</Results><Reason>");
                DEUtil.PrintLine(this, msg);
                DEUtil.PrintLine(this, "</Reason>");
            }
            DEUtil.PrintLine(this, "</RenewSubscriptionResult>");
            
        }

        #region Properties

        public override string OrderID
        {
            get
            {
                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "orderid");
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
                        receiptID = HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "receiptid");

                        if (String.IsNullOrEmpty(receiptID))
                            receiptID = HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "receiptID");
                        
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

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "customeremail");
            }
        }

        public override string CustomerName
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerName))
                    return customerName;
                string l = HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "lastname");
                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "firstname") + " " + l;
            }
        }

        public override string CustomerCompany
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerCompany))
                    return customerCompany;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "customercompany");
            }
        }

        public override string CustomerAddress1
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerAddress1))
                    return customerAddress1;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "address1");
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerAddress2))
                    return customerAddress2;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "address2");
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerCity))
                    return customerCity;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "city");
            }
        }

        public override string CustomerState
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerState))
                    return customerState;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "state");
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerZip))
                    return customerZip;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "zip");
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerCountry))
                    return customerCountry;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "country");
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerPhone))
                    return customerPhone;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "phonenumber");
            }
        }

        public override string CustomerIP
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerIP))
                    return customerIP;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "ip");
            }
        }

        public override string CustomerNotes
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(customerNotes))
                    return customerNotes;

                return HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "customernotes");
            }
        }

        public override int Quantity
        {
            get
            {
                quantity = GetQuantityFromOrder();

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
                    if (HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "custom").IndexOf("AdvancedUpgrade") == 0)
                    {
                        num = Convert.ToInt32(HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "option_selection1"));
                    }
                    else
                    {
                        num = Convert.ToInt32(HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "num_cart_items"));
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
                    IFormCollection request = HttpUtils.GetFormCollection(m_context);

                    if (HttpUtils.FormValue(this, HttpUtils.CreateStringFromRequest(m_context), "custom").IndexOf("Maintenance") == 0)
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
                    nPlanSelection = Upgrade.MaintenancePlan(this);

                return nPlanSelection;
            }
        }


        #endregion
    }
}
#endif
