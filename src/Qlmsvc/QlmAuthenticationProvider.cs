/*
 * Turns incoming order requests into license-fulfilment XML and reads order and customer details
 * from the request. The Write* overrides build the response in three instance strings: WriteStart
 * resets resultStart to the XML declaration and WriteKeyStart appends the opening key-set element.
 * Keys, messages and errors go into result, and WriteKeyEnd closes the element in resultEnd.
 * WriteEnd then sends either isResult's XML or the three parts joined, and messages and errors are
 * mirrored into isResult when it exists. The order properties read form or query fields from
 * m_context, and some cache the value in base-class fields.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Qlmsvc
{
    public class QlmAuthenticationProvider : Qlmsvc.ECommerceProvider
    {        

        public QlmAuthenticationProvider(QlmServerHelper.QlmContext qlmContext) : base(qlmContext) {}
        public QlmAuthenticationProvider(QlmServerHelper.QlmContext qlmContext, Microsoft.AspNetCore.Http.HttpContext m_context) : base(qlmContext, m_context) {}

        /// <summary>
        /// The lookup runs only when the caller has not already put a "referrer" entry in
        /// hashArguments. The posted value is stored under "is_avkey" rather than "referrer", and a
        /// missing or empty form value adds nothing. Any exception is turned into errorMessage text
        /// and not rethrown.
        /// </summary>
        public override void ParseUrl(Microsoft.AspNetCore.Http.HttpContext context, Hashtable hashArguments, ref string errorMessage)
        {
            // errorMessage: A string if an error occurred.
            try
            {
                // extract referrer else is_avkey is set
                if (!hashArguments.Contains("referrer"))
                {
                    // <snippet33>
                    string referrer = RequestForm(context.Request, "referrer");

                    // add the value to the hashtable
                    if (!string.IsNullOrEmpty(referrer))
                        hashArguments["is_avkey"] = referrer;
                }
            }
            catch (Exception ex)
            {
                // set errorMessage for return by reference
                errorMessage = "Error extracting referrer. " + ex.Message;
            }
        }

        /// <summary>
        /// The XML declaration that WriteStart places at the front of every composed response.
        /// </summary>
        const string xmlstring = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

        /// <summary>
        /// WriteEnd joins these as resultStart + result + resultEnd; as instance fields they
        /// accumulate across every Write call made on one provider.
        /// </summary>
        string resultStart = string.Empty;
        string result = string.Empty;
        string resultEnd = string.Empty;

        public override void WriteStart(EWriteType writeType)
        {
            System.Diagnostics.Debug.WriteLine(this);

            // The base call runs first; the assignment after it replaces resultStart rather than
            // appending, so WriteStart must come before WriteKeyStart or the opening element is
            // lost.
            base.WriteStart(writeType);

            // <snippet70>
            resultStart = xmlstring;
            // </snippet70>
        }

        // <snippet72>
        public override void WriteKeyStart(int nProductId, int nMajorVersion, int nMinorVersion)
        {
            // The matching closing tag is added only by WriteKeyEnd, into resultEnd, so the two
            // calls are meant to be paired.
            resultStart += "<ResultKeySet xmlns=\"http://www.digitalriver.com/api/fulfilment/licensing/2006-09-01\">";
        }

        /// <summary>
        /// Write the Key to the result of execution.
        /// </summary>
        /// <param name="strKey">Key</param>
        public override void WriteKey(string strKey)
        {
            // Null or empty keys add nothing. For key "AB-12" this appends
            // <Key>AB-12</Key><KeyFormat>ASCII</KeyFormat> to result, and each further key adds
            // another such pair.
            if (!String.IsNullOrEmpty(strKey))
            {
                string temp_result = "";

                temp_result = temp_result + String.Format("<Key>{0}</Key>", strKey);
                temp_result = temp_result + "<KeyFormat>ASCII</KeyFormat>";

                result = result + temp_result;
            }
        }
        
        /// <summary>
        /// Returns an empty string on every call; its only effect is appending one closing
        /// ResultKeySet tag to resultEnd per call.
        /// </summary>
        public override string WriteKeyEnd()
        {
            string strKey = string.Empty;

            resultEnd += "</ResultKeySet>";
            return strKey;
        }

        /// <summary>
        /// The message to write.
        /// </summary>
        /// <param name="msg">Message text</param>
        public override void WriteMessage(string msg)
        {
            // The message text is inserted as given, so any markup in msg becomes part of the XML.
            string temp_result = "<Message>{0}</Message>";

            temp_result = String.Format(temp_result, msg);

            // Written both to result and, when present, raw into isResult, so the message appears
            // whichever of the two WriteEnd ends up sending.
            result = result + temp_result;

            if (isResult != null)
                isResult.WriteRaw(temp_result);
        }

        /// <summary>
        /// The error to write.
        /// </summary>
        /// <param name="msg">Message text</param>
        public override void WriteError(string msg)
        {
            // Same path as WriteMessage but wrapped in an Error element; WriteEnd's
            // not-implemented check looks for exactly this form.
            string temp_result = "<Error>{0}</Error>";

            temp_result = String.Format(temp_result, msg);

            result = result + temp_result;

            if (isResult != null)
                isResult.WriteRaw(temp_result);
        }

        /// <summary>
        /// The error to write.
        /// </summary>
        /// <param name="msg">Message text</param>
        /// <param name="errorCode">Error Code</param>
        public override void WriteError(string msg, int errorCode)
        {
            // For msg "Bad key" and errorCode 5 this builds <Error><Message>Bad
            // key</Message><Code>5</Code></Error>; the int is turned into text by string
            // concatenation.
            string temp_result = string.Empty;
            temp_result = "<Error>";
            temp_result += "<Message>";
            temp_result += msg;
            temp_result += "</Message>";
            temp_result += "<Code>";
            temp_result += errorCode;
            temp_result += "</Code>";
            temp_result += "</Error>";

            result += temp_result;

            if (isResult != null)
                isResult.WriteRaw(temp_result);
        }
        // </snippet72>

        public override void WriteEnd()
        {
            // <snippet73>
            if (RequestForm(m_context.Request, "api").Equals("add"))
            {
                // When the posted api value is "add", isResult's XML is sent only if nothing was
                // accumulated in result. In every other case the composed parts are sent, even if
                // isResult's XML is empty.
                if (isResult != null)
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        WriteResponse(isResult.XmlString);
                        return;
                    }
                }

                // The not-implemented error is appended to resultEnd unless that exact element
                // already appears in result or resultEnd. This keeps it to one copy, but it is
                // added even when result holds keys or messages.
                if (!result.Contains("<Error>Function has not implemented</Error>"))
                {
                    if (!resultEnd.Contains("<Error>Function has not implemented</Error>"))
                    {
                        resultEnd = resultEnd + "<Error>Function has not implemented</Error>";
                    }
                }

                WriteResponse(resultStart + result + resultEnd);
                return;
            }
            // </snippet73>

            if (isResult != null)
            {
                // Outside the "add" api, any non-empty isResult XML takes priority over everything
                // accumulated in result.
                if (!string.IsNullOrEmpty(isResult.XmlString))
                {
                    WriteResponse(isResult.XmlString);
                    return;
                }
            }

            // Same single-copy rule as the "add" branch before the parts are joined and sent.
            if (!result.Contains("<Error>Function has not implemented</Error>"))
            {
                if (!resultEnd.Contains("<Error>Function has not implemented</Error>"))
                {
                    resultEnd = resultEnd + "<Error>Function has not implemented</Error>";
                }
            }

            WriteResponse(resultStart + result + resultEnd);
        }

        /// <summary>
        /// No actions are ever added, so the handler returns an empty list. The finally block
        /// assigns both out strings on success and on failure, and errors are appended to
        /// errorMessage after it is reset to empty.
        /// </summary>
        public override List<WebHookAction> WebHookHandler(string json, QlmLicenseLib.QlmLicense qlmLicense, out string errorMessage, out string logMessage)
        {
            errorMessage = string.Empty;
            logMessage = string.Empty;

            List<WebHookAction> actions = new List<WebHookAction>();
            StringBuilder errors = new StringBuilder();
            StringBuilder log = new StringBuilder();

            try
            {
                log.Append("WebHookHandler");
                log.AppendLine();
                // Always logs 0, because the list is still empty at this point.
                log.AppendFormat("Actions: {0}", actions.Count);
            }
            catch (Exception ex)
            {
                errors.AppendFormat("WebHookHandler error: {0}", ex.Message);
                errors.AppendLine();
            }
            finally
            {
                logMessage = log.ToString();
                errorMessage += errors.ToString();
            }

            return actions;
        }


        #region digital_river
        // BEGIN SECTION: Digital River WebHooks Integration

        enum ProcessingState
        {
            Idle, Started, Processing, Completed, Failed
        }

        /// <summary>
        /// Looks first for a packed custom-field string in the query, then in the form. When
        /// neither has one, it falls back to the plain form field named by property. A missing
        /// context gives an empty string.
        /// </summary>
        private string GetCustomFieldValue(string property)
        {
            // Helper for reading the request payload - namely the custom fields set in the checkout
            // Custom fields should be added here if, for example, their values are required for license revocations / updates

            // <userConfigurableSecrets>

            if (m_context != null)
            {
                string customfields = RequestQueryString(m_context.Request, "DigitalRiver_license_revocation_parameter_custom_fields");

                if (string.IsNullOrEmpty(customfields))
                {
                    customfields = RequestForm(m_context.Request, "DigitalRiver_license_revocation_parameter_custom_fields");
                }

                // </userConfigurableSecrets>

                if (string.IsNullOrEmpty(customfields))
                    return RequestForm(m_context.Request, property);

                // Splitting only on '=' makes names and values alternate; for example,
                // "plan=2=region=eu" becomes [plan, 2, region, eu]. Removing empty entries turns
                // "a==b" into [a, b].
                string[] cfarray = customfields.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                // Walks the array in name/value pairs and compares names ignoring case, so
                // property "PLAN" returns "2" from the example above. A trailing unpaired name is
                // skipped by the i + 1 bound, and no match falls through to an empty string.
                for (int i = 0; i + 1 < cfarray.Length; i += 2)
                    if (string.Compare(cfarray[i], property, true) == 0)
                        return cfarray[i + 1];
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the maintenance plan of the order.
        /// </summary>
        public override int MaintenancePlan
        {
            // Without a context the getter returns whatever maintenancePlan already holds. With
            // one, it re-reads on every access and stores the result in that base field.
            get
            {
                if (m_context != null)
                {
                    string str_maintenancePlan = GetCustomFieldValue(LQOrder.S.att_maintenanceplan);

                    try
                    {
                        // A missing value or one that int.Parse rejects both become 0. For
                        // example, "12" gives 12, while "abc" throws, is caught and becomes 0.
                        if (string.IsNullOrEmpty(str_maintenancePlan) == true) // if the maintenance plan is not found then the result of the execution will be 0 "No Maintenance"
                            maintenancePlan = 0;
                        else
                            maintenancePlan = int.Parse(str_maintenancePlan);
                    }
                    catch
                    {
                        maintenancePlan = 0;
                    }
                }
                return maintenancePlan;
            }
        }
        
        public override void WriteReleaseLicenseResponse(string msg)
        {
            // A message containing the reset marker discards the accumulated start and end and
            // becomes the whole of result. WriteEnd's composed response then begins with msg
            // instead of the XML declaration. Because the method returns here, the message is
            // never mirrored into isResult.
            if (msg.Contains("__RESET__"))
            {
                resultStart = string.Empty;
                result = msg;
                resultEnd = string.Empty;
                return;
            }

            WriteMessage(msg);
        }

        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            // Maintenance renewals are written as a Message element on every call; there is no
            // error branch.
            WriteMessage(msg);
        }

        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            // The success flag alone decides between a Message and an Error element.
            if (success)
                WriteMessage(msg);
            else
                WriteError(msg);
        }

        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            if (success)
                WriteMessage(msg);
            else
                WriteError(msg);
        }

        // <snippet74>
        public override string OrderID
        {
            get
            {
                // The value is cached in orderID. Because the test is IsNullOrEmpty, an empty
                // lookup leaves the cache empty and the request is read again on the next access.
                if (string.IsNullOrEmpty(orderID) == true)
                {
                    if (m_context != null)
                    {
                        // The processing order id is preferred, and the original order id is used
                        // only when that is missing or empty.
                        orderID = RequestForm(m_context.Request, LQOrder.S.att_processingorderid);
                        if (string.IsNullOrEmpty(orderID) == true)
                        {
                            orderID = RequestForm(m_context.Request, LQOrder.S.att_originalorderid);
                        }
                    }
                }
                return orderID;
            }
        }

        public override string ReceiptID
        {
            get
            {
                if (string.IsNullOrEmpty(receiptID) == true)
                {
                    if (m_context != null)
                    {
                        // Same caching rule as OrderID: the confirmation number is tried first,
                        // then the id field.
                        receiptID = RequestForm(m_context.Request, LQOrder.S.att_confirmationnumber);
                        if (string.IsNullOrEmpty(receiptID) == true)
                        {
                            receiptID = RequestForm(m_context.Request, LQOrder.S.att_id);
                        }
                    }
                }
                return receiptID;
            }
        }
        // </snippet74>

        public override string CustomerEmail
        {
            get
            {
                if (string.IsNullOrEmpty(customerEmail) == true)
                {
                    if (m_context != null)
                    {
                        // Three fields are tried in order until one is non-empty, and the first
                        // non-empty one is cached in customerEmail.
                        customerEmail = RequestForm(m_context.Request, LQOrder.S.att_contactemail_xpath);
                        if (string.IsNullOrEmpty(customerEmail) == true)
                        {
                            customerEmail = RequestForm(m_context.Request, LQOrder.S.att_contactemail);
                            if (string.IsNullOrEmpty(customerEmail) == true)
                            {
                                customerEmail = RequestForm(m_context.Request, LQOrder.S.att_billtoemail);
                            }
                        }
                    }
                }
                return customerEmail;
            }
        }

        public override string CustomerName
        {
            get
            {
                if (string.IsNullOrEmpty(customerName) == true)
                {
                    // Unlike the email lookup, the computed name is returned without being stored
                    // in customerName, so each access reads the request again.
                    if (m_context == null) return customerName;

                    string customer = RequestForm(m_context.Request, LQOrder.S.att_billto);
                    if (string.IsNullOrEmpty(customer) == true)
                    {
                        string firstname = RequestForm(m_context.Request, LQOrder.S.att_firstname);
                        string lastname = RequestForm(m_context.Request, LQOrder.S.att_lastname);
                        // When the bill-to name is missing, first and last names are joined with a
                        // space; for example, "Ann" and "Lee" give "Ann Lee". If both are null, C#
                        // concatenation treats them as empty and the result is a single space.
                        customer = firstname + " " + lastname;
                    }
                    return customer;
                }
                return customerName;
            }
        }

        // <snippet34>
        public override string CustomerCompany
        {
            get
            {
                // This and the following address, phone and notes getters read the form on every
                // access while their field is empty and never store what they read.
                if (string.IsNullOrEmpty(customerCompany) == true)
                {      
                    if (m_context != null)
                    {
                        return RequestForm(m_context.Request, LQOrder.S.att_company);
                    }
                }
                return customerCompany;
            }
        }
        // </snippet34>

        public override string CustomerAddress1
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress1) == true)
                {
                    if (m_context != null)
                    {
                        return RequestForm(m_context.Request, LQOrder.S.att_billtoaddress1);
                    }
                }
                return customerAddress1;
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress2) == true)
                {
                    if (m_context != null)
                    {
                        return RequestForm(m_context.Request, LQOrder.S.att_billtoaddress2);
                    }
                }
                return customerAddress2;
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (string.IsNullOrEmpty(customerCity) == true)
                {
                    if (m_context != null)
                    {
                        return RequestForm(m_context.Request, LQOrder.S.att_billtocity);
                    }
                }
                return customerCity;
            }
        }

        public override string CustomerState
        {
            get
            {
                if (string.IsNullOrEmpty(customerState) == true)
                {
                    if (m_context != null)
                    {
                       return RequestForm(m_context.Request, LQOrder.S.att_billtostate);
                    }
                }
                return customerState;
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (string.IsNullOrEmpty(customerZip) == true)
                {
                    if (m_context != null)
                    {
                        return RequestForm(m_context.Request, LQOrder.S.att_billtopostalcode);
                    }
                }
                return customerZip;
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (string.IsNullOrEmpty(customerCountry) == true)
                {
                    if (m_context != null)
                    {
                        return RequestForm(m_context.Request, LQOrder.S.att_billtocountry);
                    }
                }
                return customerCountry;
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (string.IsNullOrEmpty(customerPhone) == true)
                {
                    if (m_context != null)
                    {
                        return RequestForm(m_context.Request, LQOrder.S.att_billtophone);
                    }
                }
                return customerPhone;
            }
        }

        public override string CustomerIP
        {
            get
            {
                // Always empty, whatever the request holds.
                return "";
            }
        }

        public override string CustomerNotes
        {
            get
            {
                if (string.IsNullOrEmpty(customerNotes) == true)
                {
                    if (m_context != null)
                    {
                        return RequestForm(m_context.Request, LQOrder.S.att_ordernote);
                    }
                }
                return customerNotes;
            }
        }

        /// <summary>
        /// Get the quantity to use when filling out the orders keys.
        /// 
        /// The default quantity will be 1.
        /// </summary>
        public override int Quantity
        {
            get
            {
                // Copies RawQuantity into the field and replaces the -1 sentinel with 1. Because 1
                // is then stored, later RawQuantity calls no longer see -1 and stop reading the
                // request.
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
                // -1 means the quantity has not been read yet. With no context, -1 is returned
                // unchanged.
                if (quantity == -1)
                {
                    if (m_context != null)
                    {
                        int rawprocessingqty = quantity;

                        string processingqty = String.Empty;
                        try {
                            // The processing quantity is preferred over the plain quantity field.
                            processingqty = RequestForm(m_context.Request, LQOrder.S.att_processingquantity);
                            if (string.IsNullOrEmpty(processingqty) == true)
                            {
                                processingqty = RequestForm(m_context.Request, LQOrder.S.att_quantity);
                            }

                            // If int.Parse throws, the assignment never happens, so
                            // rawprocessingqty keeps its starting value of -1. For example, "3"
                            // yields 3, while "x" or a missing field leaves -1.
                            if (!string.IsNullOrEmpty(processingqty))
                                rawprocessingqty = int.Parse(processingqty);
                        } catch { } // silently fail and don't produce an error since the value may not yet be set.

                        // A -1 result is stored as well, so the next access tries the request
                        // again.
                        quantity = rawprocessingqty;

                        return quantity;
                    }
                }

                return quantity;
            }
        }
        // END SECTION: Digital River WebHooks Integration
        #endregion
    }
}
