#region Using directives
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Microsoft.AspNetCore.Http;
#endregion


namespace Qlmsvc
{
	/// <summary>
	/// This is an ECP (Electronic Commerce Provider) implementation to integrate UltraCart.
	/// </summary>
	public class UltraCart: ECommerceProvider
    {
        private XmlDocument dataPayload;
        HttpRequest m_request        = null;

        /// <summary>
        /// Result writer over memStream, installed by SetResultWriter in AuthenticateUser and, for
        /// HTTP API version 1.0, in ExtractArguments.
        /// </summary>
        protected IsResult          misResult;
        private MemoryStream        memStream;
        private XmlTextWriter       writer;
        /// <summary>
        /// Set by WriteStart and cleared only after WriteEnd reports a failure; while it is false,
        /// a failing WriteEnd prefixes its message with the duplicate-key notice.
        /// </summary>
        private bool                bWaitWriteKeyEnd    = false;
        private string              m_ccNumber          = string.Empty;
        private string              m_orderID           = string.Empty;
        /// <summary>
        /// Constructor
        /// </summary>
        public UltraCart(QlmServerHelper.QlmContext qlmContext): base(qlmContext)
        {
            // The writer writes UTF-8 into memStream, and both are handed to the IsResult, so what
            // that result writes ends up in memStream.
            memStream       = new MemoryStream();
            Encoding enc    = new UTF8Encoding( );
            writer          = new XmlTextWriter((Stream)memStream, enc );
            misResult       = new IsResult(writer, memStream);

            // Off by default; AuthenticateUser only reads and hash-checks the body when its
            // validatePayload argument is true.
            ValidatePayload = false;
        }

        /// <summary>
        /// Same setup as the constructor above; the HttpContext is passed on to the base
        /// constructor.
        /// </summary>
        public UltraCart(QlmServerHelper.QlmContext qlmContext, HttpContext m_context)
            : base(qlmContext, m_context)
        {
            memStream       = new MemoryStream();
            Encoding enc    = new UTF8Encoding( );
            writer          = new XmlTextWriter((Stream)memStream, enc );
            misResult       = new IsResult(writer, memStream);

            ValidatePayload = false;
        }

        /// <summary>
        /// Applies the base class keys first, then order number and transaction id; any exception,
        /// including one from the base call, is swallowed so a bad table never fails the caller.
        /// </summary>
        public override void SetPropertiesFromHashtable(Hashtable hashArguments)
        {
            if (hashArguments == null)
                return;

            try
            {
                base.SetPropertiesFromHashtable(hashArguments);
                // Convert.ToString turns a missing key (null) into an empty string, so only
                // non-empty entries overwrite orderID and receiptID.
                if (!string.IsNullOrEmpty(Convert.ToString(hashArguments["ORDER_NBR"])))
                     orderID = Convert.ToString(hashArguments["ORDER_NBR"]);

                if (!string.IsNullOrEmpty(Convert.ToString(hashArguments["TRANSACTION_ID"])))
                     receiptID = Convert.ToString(hashArguments["TRANSACTION_ID"]);
            }

            catch   {}
        }

        /// <summary>
        /// Fails at once if the base check fails, and succeeds without reading the body when
        /// validatePayload is false. Otherwise it loads the webhook XML, compares hashes, and on
        /// each failure logs to the event log and puts a short message in strResponse.
        /// </summary>
        public override bool AuthenticateUser(bool validatePayload, ref string strResponse)
        {
            bool bResult = false;
            strResponse = string.Empty;


            if (!base.AuthenticateUser(validatePayload, ref strResponse))
                return false;

            if (validatePayload)
            {
                QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter adapter = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();
                adapter.Connection.ConnectionString = this.QlmContext.ConnectionString;

                // A new document on each call, so no payload from an earlier call is reused; if
                // the body is empty it stays empty and every getter falls back to its default.
                dataPayload = new XmlDocument();
                this.SetResultWriter(misResult);

                try
                {
                    string       strDataPayload;


                    // This is the only assignment of m_request in this class; while it is null the
                    // payload getters and HttpQueryToString return stored or default values.
                    if (this.m_context != null)
                        this.m_request = this.m_context.Request;


                    strDataPayload = ReadWebHookInput();

                    if (!string.IsNullOrEmpty(strDataPayload))
                    {
                        // Clearing the resolver keeps LoadXml from fetching external DTDs or
                        // entities that the posted XML refers to.
                        dataPayload.XmlResolver = null;
                        dataPayload.LoadXml(strDataPayload);
                    }
                }

                catch (Exception ex)
                {
                    string strTemp              = "An error has occured while retrieving POST data. " + ex.ToString();
                    strResponse = "An error has occured while retrieving POST data.";
                    // A body that cannot be read or parsed ends authentication here, before any
                    // hash check.
                    adapter.Insert("UltraCart", 5, 8, DateTime.Now, "AuthenticateUser", string.Empty, strTemp);
                    return false;
                }

                try
                {
                    string strPassword = ProviderSharedKey;
                    string strHashSource = ccNumber + strPassword + ccNumber;
                    string strMD5Hash = ConvertToHex(strHashSource);
                    // The expected hash comes from the query string, not the body; if m_context is
                    // null this line throws, and the catch below logs the error and fails
                    // authentication.
                    string strQlmHash = this.m_context.Request.Query["qlmhash"].ToString();

                    // ValidateMD5 ignores case, so a lowercase hex qlmhash still matches the
                    // uppercase digest.
                    if (ValidateMD5(strQlmHash, strMD5Hash))
                    {
                        bResult = true;
                        return bResult;
                    }

                    // In this format, placeholder {1} is the computed digest and {2} is the
                    // received qlmhash.
                    string strTemp = string.Format("Hash codes do not match.contactID:{0} ultracartkey: {2} md5:{1}", ccNumber, strMD5Hash, strQlmHash);
                    strResponse = "Authentication failed.";
                    adapter.Insert("UltraCart", 50, 8, DateTime.Now, "AuthenticateUser", string.Empty, strTemp);

                    bResult = false;
                }
                catch (Exception ex)
                {
                    string strTemp              = "An error has occured while retrieving data password. " + ex.ToString();
                    strResponse = "An error has occured while retrieving data password";
                    adapter.Insert("UltraCart", 55, 8, DateTime.Now, "AuthenticateUser", string.Empty, strTemp);

                    bResult = false;
                }
            }
            else
            {
                // Passing the base check is enough here; neither dataPayload nor m_request is
                // loaded.
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Fills the ref arguments from custom fields named is_productid, is_majorversion,
        /// is_minorversion and is_features; an absent field leaves the caller's value unchanged. A
        /// value Convert.ToInt32 rejects, or an exception escaping HttpQueryToString, lands in the
        /// catch. Fields parsed before the failure keep their new values.
        /// </summary>
        public override void ExtractArguments(
                HttpContext context,
                string dateTimeFormat,
                ref int productID, ref int majorVersion, ref int minorVersion,
                ref string vendor, ref string qlmVersion, ref int[] features,
                ref string userData1,
                ref string affiliateID,
                ref bool  useSingleActivationKey)
        {
            QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter adapter = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();
            adapter.Connection.ConnectionString = this.QlmContext.ConnectionString;

            // Only HTTP API version 1.0 switches output to this class's own result writer here.
            if (this.HttpApiVersion == "1.0")
                this.SetResultWriter(misResult);

            try
            {
                string strTemp = HttpQueryToString("is_productid");
                if (!string.IsNullOrEmpty(strTemp))
                    productID = Convert.ToInt32(strTemp);

                strTemp = HttpQueryToString("is_majorversion");
                if (!string.IsNullOrEmpty(strTemp))
                    majorVersion = Convert.ToInt32(strTemp);
                strTemp = HttpQueryToString("is_minorversion");
                if (!string.IsNullOrEmpty(strTemp))
                    minorVersion = Convert.ToInt32(strTemp);

                strTemp = HttpQueryToString("is_features");
                if (!string.IsNullOrEmpty(strTemp))
                    features = GetSelectedFeatures(strTemp);
            }
            catch
            {
                // The caller gets only this generic text through WriteError; the current values go
                // to the event log as code 20.
                string strError = string.Format("Product not properly defined. Contact the vendor.");

                string strLogError = string.Format("ExtractArguments: Product not properly defined. product id: {0} majorversion: {1} minorversion: {2} features: {3}", productID, majorVersion, minorVersion, features);

                adapter.Insert("UltraCart", 20, 8, DateTime.UtcNow, "ExtractArguments", string.Empty, strLogError);

                WriteError(strError);
            }
        }

        /// <summary>
        /// Adds the error-type marker used by WriteEnd; for example, Invalid key becomes Invalid
        /// key|ErrType=WEB.
        /// </summary>
        private string CreateNativeError(string errorMessage)
        {
            return errorMessage + "|ErrType=WEB";
        }

        /// <summary>
        /// Resets the result writer before the base starts the response, then arms bWaitWriteKeyEnd
        /// and writes the literal line result.
        /// </summary>
        public override void WriteStart(ECommerceProvider.EWriteType writeType)
        {
            this.ResetResultWriter();
            base.WriteStart(writeType);
            
            bWaitWriteKeyEnd = true;
            
            WriteResponse("result");
        }

        /// <summary>
        /// Ignores the product and version numbers and writes only the keyRenewal marker.
        /// </summary>
        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {
            WriteResponse("keyRenewal");
        }

        /// <summary>
        /// Each key is appended as ,key; and both branches produce the same format, so keys A then
        /// B give ,A;,B;.
        /// </summary>
        public override void WriteKey(string strKey)
        {
            if ((this.m_strKeys ?? string.Empty).Length > 0)
                this.m_strKeys += "," + strKey + ";";
            else
                this.m_strKeys = "," + strKey + ";";
        }

        /// <summary>
        /// Writes the gathered keys followed by an empty response and returns them; without an
        /// HttpContext nothing is written and the result is empty. m_strKeys is not cleared here.
        /// </summary>
        public override string WriteKeyEnd()
        {
            string strResult = string.Empty;

            if (m_context != null)
            {
                WriteResponse(this.m_strKeys);
                strResult       = this.m_strKeys;

                WriteResponse("");
            }

            return strResult;
        }

        /// <summary>
        /// Requests whose qlmhash contains renewal write the error message on failure and then an
        /// empty line. Otherwise a failure writes the message with its ErrType marker and success
        /// writes an empty line; with no isResult nothing is written.
        /// </summary>
        public override void WriteEnd()
        {
            string strNativeError;

            // With no HttpContext the && stops early and the non-renewal path runs.
            if (this.m_context != null && this.m_context.Request.Query["qlmhash"].ToString().Contains("renewal"))
            {
                if (this.isResult != null)
                {
                    if (!this.isResult.Success)
                        WriteResponse(this.isResult.ErrorMessage);
                }

                WriteResponse("");

                return;
            }

    
            if (this.isResult != null)
            {
                if (!this.isResult.Success)
                {
                    // Example: the first failure after WriteStart writes msg|ErrType=WEB; a second
                    // failing WriteEnd with no WriteStart in between writes a line break, Key
                    // Duplicate!, then msg|ErrType=WEB.
                    string          strDuplicateMsg = (this.bWaitWriteKeyEnd == true) ? "" : " \r\nKey Duplicate!";

                    strNativeError          = this.CreateNativeError(this.isResult.ErrorMessage);
                    strDuplicateMsg         = strDuplicateMsg + strNativeError + "";
                    WriteResponse(strDuplicateMsg);

                    // Clearing the flag is what makes the next failure carry the duplicate notice.
                    this.bWaitWriteKeyEnd   = false;
                }
                else
                    WriteResponse("");
            }
		}
        
        /// <summary>
        /// Only requests whose qlmhash contains orderExpress get the base upgrade response; all
        /// other requests, and calls without an HttpContext, write nothing.
        /// </summary>
        public override void WriteUpgradeLicenseResponse(string activationKey, string msg, bool success)
        {
            if (this.m_context != null && this.m_context.Request.Query["qlmhash"].ToString().Contains("orderExpress"))
            {
                base.WriteUpgradeLicenseResponse(activationKey, msg, success);
            }
        }

        public override void WriteRenewSubscriptionResponse(string activationKey, string msg, bool success)
        {
            base.WriteRenewSubscriptionResponse(activationKey, msg, success);
        }

        /// <summary>
        /// Writes only the message; the activation key argument is not written.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse(msg);
        }

        /// <summary>
        /// Reads customer/Id on every call, with no stored-value shortcut and no m_request check; a
        /// missing node or a null payload gives an empty string.
        /// </summary>
        private  string ContactID
        {
            get
            {
                string          strResult   = string.Empty;


                try
                {
                    // Reading DocumentElement throws when dataPayload is null, and the catch turns
                    // that into an empty result.
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/Id");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult = string.Empty; }

                return strResult;
            }
        }

        /// <summary>
        /// Source of the email used in the AuthenticateUser hash. Returns m_ccNumber when it is
        /// non-empty or no request is set, otherwise the customer/Email text, or empty if that node
        /// is missing.
        /// </summary>
        private  string   ccNumber
        {
            get
            {
                if ((this.m_ccNumber ?? string.Empty).Length > 0 || m_request == null)
                    return this.m_ccNumber;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/Email");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        /// <summary>
        /// A stored orderID, such as one set from ORDER_NBR in SetPropertiesFromHashtable, wins;
        /// otherwise the fallback reads the same customer/Email node as CustomerEmail and ccNumber.
        /// </summary>
        public override string OrderID
        {
            get
            {
                if ((this.orderID ?? string.Empty).Length > 0 || m_request == null)
                    return this.orderID;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/Email");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        /// <summary>
        /// Same pattern as the customer getters below: a non-empty base value, or a null m_request,
        /// returns before the payload is read.
        /// </summary>
        public override string CustomerEmail
        {
            get
            {
                if ((this.customerEmail ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerEmail;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/Email");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        /// <summary>
        /// Joins first and last name with one space even when either is missing: FirstName Ann
        /// alone gives "Ann ", and neither name gives a single space rather than an empty string.
        /// </summary>
        public override string CustomerName
        {
            get
            {
                XmlNode lastNameNode, firstNameNode;
                string   strName, strLastName;

                if ((this.customerName ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerName;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;

                    firstNameNode        = this.dataPayload.SelectSingleNode("customer/FirstName");
                    lastNameNode         = this.dataPayload.SelectSingleNode("customer/LastName");   

                    strLastName          = string.Empty;
                    
                    
                    if (lastNameNode != null)
                      strLastName          = lastNameNode.InnerText;

                    strName              = string.Empty;

                    if (firstNameNode != null)
                        strName          = firstNameNode.InnerText;

                    strResult            = strName + " " + strLastName;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        public override string CustomerCompany
        {
            get
            {
                if ((this.customerCompany ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerCompany;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/Company");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        /// <summary>
        /// Address, city, state, zip and country all read the Billing* elements under customer.
        /// </summary>
        public override string CustomerAddress1
        {
            get
            {
                if ((this.customerAddress1 ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerAddress1;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/BillingAddress1");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if ((this.customerAddress2 ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerAddress2;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/BillingAddress2");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        public override string CustomerCity
        {
            get
            {
                if ((this.customerCity ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerCity;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/BillingCity");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        public override string CustomerState
        {
            get
            {
                if ((this.customerState ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerState;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/BillingState");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        public override string CustomerZip
        {
            get
            {
                if ((this.customerZip ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerZip;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/BillingZip");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if ((this.customerCountry ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerCountry;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/BillingCountry");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if ((this.customerPhone ?? string.Empty).Length > 0 || m_request == null)
                    return this.customerPhone;

                string          strResult   = string.Empty;


                try
                {
                    _ = this.dataPayload.DocumentElement;
                    XmlNode      node        = this.dataPayload.SelectSingleNode("customer/Phone");

                    if (node != null)
                        strResult       = node.InnerText;
                }

                catch   { strResult     = string.Empty; }

                return strResult;
            }
        }

        /// <summary>
        /// Always empty; the payload is never read for IP or notes.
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
        /// Maps the base value -1 to 1 and stores the result in quantity, which RawQuantity checks
        /// before reading the payload.
        /// </summary>
        public override int Quantity
        {
            get
            {
                quantity = base.Quantity;
                if (quantity == -1)
                    quantity = 1;

                return quantity;
            }
        }

        /// <summary>
        /// -1 in quantity means not yet read. Otherwise the cached value is returned. On first read
        /// it parses items/Quantity once, and a missing payload, root or node, or text int.Parse
        /// rejects such as 2.5, gives 1.
        /// </summary>
        public override int RawQuantity
        {
            get
            {
                if (quantity != -1)
                    return quantity;

                quantity = 1;

                if (this.dataPayload != null)
                {
                    if (this.dataPayload.DocumentElement != null)
                    {
                        int     qty     = 1;

                        try
                        {
                            XmlNode      node       = this.dataPayload.SelectSingleNode("items/Quantity");

                            if (node != null)
                                qty   = int.Parse(node.InnerText);
                        }

                        catch   { qty = 1; }

                        quantity    = qty;
                    }
                }

                return quantity;
            }
        }

        /// <summary>
        /// Returns 0 without a request, and the base value when it is non-zero. Otherwise the first
        /// custom field named maintenance_plan (any case) decides: maintenance_plan or true give 1,
        /// pro_plus or any other value gives 0, and no such field gives 0.
        /// </summary>
        public override int MaintenancePlan
        {
            get
            {
                QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter adapter = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();
                adapter.Connection.ConnectionString = this.QlmContext.ConnectionString;

                int nMaintenancePlan = 0;

                if (this.m_request == null)
                    return 0;

                nMaintenancePlan = base.MaintenancePlan;
                if (nMaintenancePlan != 0)
                    return nMaintenancePlan;
                try
                {
                    XmlNodeList custom_fields = this.dataPayload.SelectNodes("items/CustomFields");

                    // The custom field count is logged as code 25 on every evaluation that reaches
                    // the payload.
                    adapter.Insert("UltraCart", 25, 8, DateTime.UtcNow, "MaintenancePlan", string.Empty, custom_fields.Count.ToString());

                    foreach (XmlNode @field in custom_fields)
                    {
                        XmlNode name        = @field.SelectSingleNode("Name");
                        XmlNode value       = @field.SelectSingleNode("Value");
                        string t_name       = (name?.InnerText ?? string.Empty);
                        string t_value      = (value?.InnerText ?? string.Empty);


                        if (string.Compare(t_name.ToLower(), "maintenance_plan") == 0)
                        {
                            if (string.Compare(t_value.ToLower(), "maintenance_plan") == 0)
                            {
                                nMaintenancePlan    = 1;
                                break;
                            }

                            if (string.Compare(t_value.ToLower(), "pro_plus") == 0)
                            {
                                nMaintenancePlan = 0;
                                break;
                            }

                            if (string.Compare(t_value.ToLower(), "true") == 0)
                            {
                                nMaintenancePlan = 1;
                                break;
                            }

                            // Any other value also ends the scan, so later fields with the same
                            // name are ignored.
                            nMaintenancePlan = 0;
                            break;
                        }
                    }
                }
                catch (XPathException ex)
                {
                    // Only XPath errors are caught here; they reset the plan to 0 and log both the
                    // exception and the whole payload.
                    nMaintenancePlan = 0;

                    adapter.Insert("UltraCart", 30, 8, DateTime.UtcNow, "MaintenancePlan", string.Empty, Convert.ToString(ex));
                    adapter.Insert("UltraCart", 35, 8, DateTime.UtcNow, "MaintenancePlan", string.Empty, this.dataPayload?.OuterXml);
                }
                return nMaintenancePlan;
            }
        }

        /// <summary>
        /// Reads no query string: it scans items/CustomFields for a Value of the form name=value
        /// whose lowercased name equals optionId, and returns the part after the =. Example:
        /// IS_ProductId=12 matches is_productid and gives 12. It returns empty with no request or
        /// no match, and catches only XPath errors.
        /// </summary>
        private string HttpQueryToString(string optionId)
        {
            QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter adapter = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();
            adapter.Connection.ConnectionString = this.QlmContext.ConnectionString;

            string strResult = string.Empty;

            if (m_request == null)
                return "";

            try
            {
                XmlNodeList custom_fields = this.dataPayload.SelectNodes("items/CustomFields");

                foreach (XmlNode         node in custom_fields)
                {
                    // The whole Value is lowercased, so the returned part is lowercase too, and
                    // optionId must be passed in lowercase to match.
                    string  nodeText    =  (node.SelectSingleNode("Value")?.InnerText ?? string.Empty).ToLower();
                    string[] parts      =  nodeText.Split("=".ToCharArray());

                    if (parts.Length != 0)
                        nodeText        = parts[0];

                    // Split breaks at every =, so is_features=1:2=x returns only 1:2.
                    if (string.Compare(nodeText, optionId) == 0)
                    {
                        strResult       = parts[1];
                        break;
                    }
                }
            }
            catch (XPathException ex)
            {
                // The exception and the full payload are both logged, and the result then reports
                // no match.
                adapter.Insert("UltraCart", 40, 8, DateTime.UtcNow, "HttpQueryToString", string.Empty, Convert.ToString(ex));
                adapter.Insert("UltraCart", 45, 8, DateTime.UtcNow, "HttpQueryToString", string.Empty, this.dataPayload?.OuterXml);

                strResult = "";
            }
            return strResult;
        }

        /// <summary>
        /// Two nulls count as a match and one null as a mismatch. Otherwise both strings are
        /// upper-cased and compared byte by byte, so ab12 equals AB12. FixedTimeEquals returns
        /// false for inputs of different lengths.
        /// </summary>
        private  bool      ValidateMD5(string input, string hash)
        {
            if (input == null || hash == null)
                return input == hash;

            // Compare the hashes case-insensitively in constant time.
            byte[] inputBytes = Encoding.UTF8.GetBytes(input.ToUpperInvariant());
            byte[] hashBytes  = Encoding.UTF8.GetBytes(hash.ToUpperInvariant());

            return CryptographicOperations.FixedTimeEquals(inputBytes, hashBytes);
        }

        /// <summary>
        /// Returns the MD5 digest of input as 32 uppercase hex digits, two per byte through X2, so
        /// byte 0x0A becomes 0A.
        /// </summary>
        private string ConvertToHex(string input)
        {
            StringBuilder   strBuilder  = new StringBuilder();
            // The bytes come from Encoding.Default, so for non-ASCII input the digest depends on
            // that encoding.
            byte[] data                 = MD5.Create().ComputeHash(System.Text.Encoding.Default.GetBytes(input));
            int      j;


            for (j = 0; j < data.Length; j++)
            {
                strBuilder.Append(data[j].ToString("X2"));
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Builds a four-slot array from entries split on , or ;. Each entry is an index and a
        /// value split on : or |, and the value is ORed into that slot. Example: 0:3;2|8,2:1 gives
        /// [3,0,9,0]. Entries that are not numeric, lack a value or have an index outside 0–3 are
        /// skipped, and null or empty input gives all zeros.
        /// </summary>
        public static int[] GetSelectedFeatures(string featureList)
        {
            int     length      = 4;
            int[]   aFeatures   = new int[length];


            if (!string.IsNullOrEmpty(featureList))
            {
                string[] splitFeatures = featureList.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                for (int j = 0; j < splitFeatures.Length; j++)
                {
                    string  features    = splitFeatures[j];
                    int       index;

                    try
                    {
                        // RemoveEmptyEntries means 1::4 still parses as index 1 and value 4.
                        string[] rg = features.Split(new char[] { ':', '|' }, StringSplitOptions.RemoveEmptyEntries);

                                            index       = int.Parse(rg[0]);
                        int     value       = int.Parse(rg[1]);
                        // OR rather than assignment, so repeated indexes combine: 1:1,1:4 leaves
                        // slot 1 at 5.
                        aFeatures[index]           |= value;
                    }
                    catch   { }
                } // end for j
            }

            return aFeatures;
        }
    } // end class
}
