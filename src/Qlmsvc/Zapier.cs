/*
 * Connects an e-commerce order source to the license server through the ECommerceProvider
 * contract, both by posted forms and by JSON webhooks. For form posts, the order and customer
 * properties read named fields from the stored request, and some of them keep the value they read.
 * Generated keys are collected one at a time by WriteKey, then written to the response by
 * WriteKeyEnd. WebHookHandler turns a webhook's JSON body into a list of WebHookAction items, each
 * carrying a name and a NameValueCollection. Several response methods branch on editionCode,
 * comparing it with "RFP".
 */
using QlmLicenseLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.AspNetCore.Http;
using System.Web;
using HttpContext = Microsoft.AspNetCore.Http.HttpContext;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Qlmsvc
{
    public class Zapier : ECommerceProvider
    {
        /// <summary>
        /// Compared with "RFP" in WriteKeyEnd, WriteEnd and WriteUpgradeLicenseResponse to choose
        /// what gets written back.
        /// </summary>
        private string editionCode = string.Empty;

        /// <summary>
        /// Builds the provider without a request, so every property that checks m_context falls
        /// back to its stored field.
        /// </summary>
        public Zapier( QlmServerHelper.QlmContext qlmContext ) : base( qlmContext )
        {
        }

        public Zapier( QlmServerHelper.QlmContext qlmContext, HttpContext m_context ) : base( qlmContext, m_context )
        {
        }

        /// <summary>
        /// Copies the posted "referrer" field into hashArguments under "is_avkey". This happens
        /// only when the table has no "referrer" entry and the field is non-empty. A failure is
        /// reported through errorMessage and not thrown.
        /// </summary>
        public override void ParseUrl( HttpContext context, Hashtable hashArguments, ref string errorMessage )
        {
            try
            {
                if ( hashArguments.Contains( "referrer" ) == false )
                {
                    string avKey = RequestForm( context.Request, "referrer" );
                    if ( string.IsNullOrEmpty( avKey ) == false )
                    {
                        hashArguments["is_avkey"] = avKey;
                    }
                }
            }
            catch ( Exception ex )
            {
                errorMessage = "Error extracting referrer. " + ex.Message;
            }
        }

        /// <summary>
        /// Writes no header, because the key list needs nothing before its first entry.
        /// </summary>
        public override void WriteKeyStart( int nProductID, int nMajorVersion, int nMinorVersion )
        {
        }

        /// <summary>
        /// Appends to m_strKeys with a comma separator: "K1" followed by "K2" gives "K1, K2". The
        /// check on Length means m_strKeys must hold a non-null string before the first call.
        /// </summary>
        public override void WriteKey( string strKey )
        {
            if ( m_strKeys.Length > 0 ){ m_strKeys = m_strKeys + ", " + strKey; }
            else{m_strKeys = strKey;}
        }

        /// <summary>
        /// Sends the accumulated key list as the response body and also returns it. Without a
        /// request context nothing is written and an empty string is returned. When editionCode is
        /// "RFP" during an upgrade, it returns early without writing.
        /// </summary>
        public override string WriteKeyEnd()
        {
            string jsonResult = string.Empty;
            
            if( editionCode == "RFP" && writeType == EWriteType.UpgradeLicense ){ return string.Empty; }
            
            if ( m_context != null )
            {
                jsonResult = m_strKeys;
                WriteResponse( m_strKeys );
            }
            return jsonResult;
        }

        /// <summary>
        /// When editionCode is not "RFP", the ErrorMessage of isResult is written only if the
        /// operation failed. When it is "RFP", that message is written only on success. A null
        /// isResult writes nothing.
        /// </summary>
        public override void WriteEnd()
        {
            if( editionCode == "RFP" )
            {
                if ( isResult != null )
                {
                    if ( isResult.Success )
                    {
                        WriteResponse( isResult.ErrorMessage );
                    }
                }
            }
            else
            {
                if ( isResult != null )
                {
                    if ( !isResult.Success )
                    {
                        WriteResponse( isResult.ErrorMessage );
                    }
                }
            }
        }

        /// <summary>
        /// Writes only msg; the activation key is not part of this response.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse( string activationKey, string msg )
        {
            WriteResponse( msg );
        }

        /// <summary>
        /// Forwards to the base response only when editionCode is "RFP"; otherwise the upgrade
        /// result is not written at all.
        /// </summary>
        public override void WriteUpgradeLicenseResponse( string activationKey, string msg, bool success )
        {
            if( editionCode == "RFP" )
            {
                base.WriteUpgradeLicenseResponse( activationKey, msg, success );
            }   
        }

        public override void WriteRenewSubscriptionResponse( string activationKey, string msg, bool success )
        {
            base.WriteRenewSubscriptionResponse( activationKey, msg, success );
        }

        /// <summary>
        /// The JSON root must be an object whose property values are arrays. The first element of
        /// each array is an object with "type" and "value". Entries whose type is not "string"
        /// (case-insensitive) are skipped. Any exception stops parsing, puts its message in
        /// errorMessage and returns the actions collected so far.
        /// </summary>
        public override List<WebHookAction> WebHookHandler( string json, QlmLicense qlmLicense, out string errorMessage, out string logMessage )
        {
            errorMessage = string.Empty;
            logMessage = string.Empty;
            List<WebHookAction> list = new List<WebHookAction>();

            try
            {
                // ToPlain turns objects into Dictionary<string, object> and arrays into object[];
                // the casts below depend on that shape. Iterating the dynamic dictionary yields
                // its KeyValuePair entries.
                dynamic dynObj = ToPlain( JsonConvert.DeserializeObject<JToken>( json ) );
                foreach ( KeyValuePair<string, object> obj in dynObj )
                {
                    string baseDir = Path.GetFullPath( Directory.GetCurrentDirectory() ).TrimEnd( Path.DirectorySeparatorChar );
                    string dirPath = Path.GetFullPath( Path.Combine( baseDir, Convert.ToString( obj.Key ) ) );
                    if ( dirPath.StartsWith( baseDir + Path.DirectorySeparatorChar, StringComparison.Ordinal ) )
                    {
                        Directory.CreateDirectory( dirPath );
                    }
                    Dictionary<string, object> field = (Dictionary<string, object>)((object[])obj.Value)[0];
                    if ( string.Compare( Convert.ToString( field["type"] ), "string", true ) != 0 )
                    {
                        continue;
                    }

                    Dictionary<string, object> value = (Dictionary<string, object>)field["value"];
                    string value_id = Convert.ToString( value["id"] );
                    Dictionary<string, object> value2 = null;
                    Dictionary<string, object> value3 = null;
                    // A missing "input_fields" key leaves both value2 and value3 null. If
                    // "input_fields" exists but "result" does not, only value3 stays null. The
                    // GetValue and AddPropertyIfPresent calls below treat a null dictionary as
                    // holding no keys.
                    try
                    {
                        value2 = (Dictionary<string, object>)value["input_fields"];
                        value3 = (Dictionary<string, object>)value["result"];
                    }
                    catch
                    {
                    }
                    object[] fields = (object[])value["fields"];
                    foreach ( Dictionary<string, object> field2 in fields )
                    {
                        string key = Convert.ToString( field2["key"] );

                        // Each field must have a "value" object with a "type" key; fields without
                        // one are skipped rather than failing the whole body.
                        if ( field2.ContainsKey( "value" ) == false ) { continue; }
                        
                        Dictionary<string, object> field3 = (Dictionary<string, object>)field2["value"];

                        if ( field3 == null ) { continue; }

                        if ( field3.ContainsKey( "type" ) == false ) { continue; }
                        
                        string type = Convert.ToString( field3["type"] );
                        // An "updated" field becomes an action carrying the outer id, the inner
                        // value and the field's receipt_url. A missing "receipt_url" key throws,
                        // which ends the whole parse through the outer catch.
                        if ( type == "updated" )
                        {
                            string strValue = string.Empty;

                            strValue = GetValue( field3, "value" );
                            string receiptUrl = Convert.ToString( field2["receipt_url"] );

                            WebHookAction qlmqueuedItem = new WebHookAction();
                            qlmqueuedItem.name = type;

                            NameValueCollection nvc = new NameValueCollection();
                            nvc.Add( "id", value_id );
                            nvc.Add( "VALUE", strValue );
                            nvc.Add( "receipt_url", receiptUrl );

                            qlmqueuedItem.nvc = nvc;
                            list.Add( qlmqueuedItem );
                        }
                        else if ( type == "created" )
                        {
                            WebHookAction qlmqueuedItem2 = new WebHookAction();
                            qlmqueuedItem2.name = type;
                            NameValueCollection nVCollection = new NameValueCollection();
                            AddPropertyIfPresent( nVCollection, value2, "email", "email" );
                            string to = GetValue( value2, "to" );
                            string activationKey = GetValue( value2, "activation_key" );
                            string strTo = string.Empty;
                            if ( string.IsNullOrEmpty( to ) == false )
                            {
                                strTo = to;
                            }

                            if ( string.IsNullOrEmpty( activationKey ) == false )
                            {
                                if ( string.IsNullOrEmpty( strTo ) == false )
                                {
                                    strTo = strTo + ";";
                                }
                                strTo = strTo + activationKey;
                            }
                            nVCollection.Add( "TO", strTo );

                            AddPropertyIfPresent( nVCollection, value2, "ORDER_ID", "order_id" );
                            AddPropertyIfPresent( nVCollection, value2, "PRODUCT_ID", "product_id" );
                            AddPropertyIfPresent( nVCollection, value3, "RECEIPT_URL", "url" );
                            AddPropertyIfPresent( nVCollection, value3, "LICENSE_GEN", "kak" );
                            AddPropertyIfPresent( nVCollection, value3, "QUANTITY", "quantity" );
                            AddPropertyIfPresent( nVCollection, value3, "PRICE", "price" );
                            AddPropertyIfPresent( nVCollection, value3, "CURRENCY", "currency" );
                            AddPropertyIfPresent( nVCollection, value3, "EDITION", "edition" );

                            qlmqueuedItem2.nvc = nVCollection;
                            list.Add( qlmqueuedItem2 );
                        }
                    }
                }
            }
            catch( Exception ex ){ errorMessage = ex.Message; }
            return list;
        }

        /// <summary>
        /// Recursively converts a JToken into plain .NET values: objects become dictionaries keyed
        /// by property name, arrays become object arrays, and primitives become their underlying
        /// value. A JSON null gives null.
        /// </summary>
        private static object ToPlain( JToken token )
        {
            if ( token is JObject jo ) { return jo.Properties().ToDictionary( p => p.Name, p => ToPlain( p.Value ) ); }
            if ( token is JArray ja ) { return ja.Select( t => ToPlain( t ) ).ToArray(); }
            return ( token as JValue )?.Value;
        }

        /// <summary>
        /// Reads the "order_id" form field once and keeps it in orderID. Later calls return the
        /// stored value, unless that value is empty, in which case the form is read again.
        /// </summary>
        public override string OrderID
        {
            get
            {
                if ( string.IsNullOrEmpty( orderID ) == false ){ return orderID; }
                if ( m_context != null )
                {
                    orderID = RequestForm( m_context.Request, "order_id" );
                }
                return orderID;
            }
        }

        /// <summary>
        /// Keeps the "url" form field in receiptID, so the receipt identifier is the receipt URL
        /// the source posts.
        /// </summary>
        public override string ReceiptID
        {
            get
            {
                if ( string.IsNullOrEmpty( receiptID ) == false ){ return receiptID; }
                if ( m_context != null )
                {
                    receiptID = RequestForm( m_context.Request, "url" );
                }
                return receiptID;
            }
        }

        public override string CustomerEmail
        {
            get
            {
                if ( string.IsNullOrEmpty( customerEmail ) == false ){ return customerEmail; }
                if ( m_context != null )
                {
                    customerEmail = RequestForm( m_context.Request, "email" );
                }
                return customerEmail;
            }
        }

        /// <summary>
        /// Unlike OrderID, this and the other customer properties below return the form field
        /// without storing it, so each call reads the request again.
        /// </summary>
        public override string CustomerName
        {
            get
            {
                if ( string.IsNullOrEmpty( customerName ) == false ){ return customerName; }
                if ( m_context != null )
                {
                    return RequestForm( m_context.Request, "cname" );
                }
                return customerName;
            }
        }

        public override string CustomerCompany
        {
            get
            {
                if ( string.IsNullOrEmpty( customerCompany ) == false ){ return customerCompany; }
                if ( m_context != null )
                {
                    return RequestForm( m_context.Request, "company" );
                }
                return customerCompany;
            }
        }

        public override string CustomerAddress1
        {
            get
            {
                if ( string.IsNullOrEmpty( customerAddress1 ) == false ){ return customerAddress1; }
                if ( m_context != null )
                {
                    return RequestForm( m_context.Request, "address" );
                }
                return customerAddress1;
            }
        }

        public override string CustomerAddress2
        {
            get
            {
                if ( string.IsNullOrEmpty( customerAddress2 ) == false ){ return customerAddress2; }
                if ( m_context != null )
                {
                    return RequestForm( m_context.Request, "address2" );
                }
                return customerAddress2;
            }
        }

        public override string CustomerCity
        {
            get
            {
                if ( string.IsNullOrEmpty( customerCity ) == false ){ return customerCity; }
                if ( m_context != null )
                {
                    return RequestForm( m_context.Request, "city" );
                }
                return customerCity;
            }
        }

        public override string CustomerState
        {
            get
            {
                if ( string.IsNullOrEmpty( customerState ) == false ){ return customerState; }
                if ( m_context != null )
                {
                    return RequestForm( m_context.Request, "state" );
                }
                return customerState;
            }
        }

        public override string CustomerZip
        {
            get
            {
                if ( string.IsNullOrEmpty( customerZip ) == false ){ return customerZip; }
                if ( m_context != null )
                {
                    return RequestForm( m_context.Request, "zip" );
                }
                return customerZip;
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if ( string.IsNullOrEmpty( customerCountry ) == false ){ return customerCountry; }
                if ( m_context != null )
                {
                    return RequestForm( m_context.Request, "country" );
                }
                return customerCountry;
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if ( string.IsNullOrEmpty( customerPhone ) == false ){ return customerPhone; }
                if ( m_context != null )
                {
                    return RequestForm( m_context.Request, "phone" );
                }
                return customerPhone;
            }
        }

        /// <summary>
        /// Returns an empty IP address and empty notes, because no source field is read for them.
        /// </summary>
        public override string CustomerIP{get { return "";}}
        public override string CustomerNotes {get { return ""; } }

        /// <summary>
        /// Maps the -1 "not found" quantity to 1 and stores it. Later reads of RawQuantity
        /// therefore return 1 as well.
        /// </summary>
        public override int Quantity
        {
            get
            {
                quantity = RawQuantity;
                if(quantity==-1)
                {
                    quantity = 1;
                }
                 
                return quantity;
            }
        }

        /// <summary>
        /// Treats -1 as "not yet read". It looks for "units" in the query string first, then in the
        /// form. For example, "units=3" stores 3. A missing or non-numeric value leaves qty at its
        /// earlier value, and the result is stored so the request is read only once.
        /// </summary>
        public override int RawQuantity
        {
            get
            {
                if ( quantity != -1 ){ return quantity; }
                if ( m_context != null )
                {
                    int qty = quantity;
                    string productSurname = string.Empty;
                    try
                    {
                        productSurname = RequestQueryString( m_context.Request, "units" );

                    }
                    catch{}
                    try
                    {
                        if ( string.IsNullOrEmpty( productSurname ) )
                        {                        
                            productSurname = RequestForm( m_context.Request, "units" );
                        }
                        if( !string.IsNullOrEmpty( productSurname ) ) 
                        {
                            qty = Convert.ToInt32( productSurname );   
                        }
                    }
                    catch {}
                    quantity = qty;
                    return quantity;
                }
                return quantity;
            }
        }

        /// <summary>
        /// Returns an empty string for a null dictionary or a missing key, so callers can test the
        /// result with IsNullOrEmpty.
        /// </summary>
        private static string GetValue( Dictionary<string, object> values, string key )
        {
            if ( values == null || values.ContainsKey( key ) == false ) { return string.Empty; }
            return Convert.ToString( values[key] );
        }

        private static void AddPropertyIfPresent( NameValueCollection nvc, Dictionary<string, object> values, string name, string key )
        {
            if ( values != null && values.ContainsKey( key ) ) { nvc.Add( name, Convert.ToString( values[key] ) ); }
        }

        /// <summary>
        /// If a "surename" parameter is present (query string first, then form), it is read as
        /// alternating name and value pieces split on '='. For example, "maintenance_plan=12"
        /// returns "12" for "maintenance_plan". The name match ignores case, and a trailing piece
        /// with no partner is ignored. Without "surename", the property is read straight from the
        /// form.
        /// </summary>
        string PropertyValue( string property )
        {
            if ( m_context != null )
            {
                string surname = RequestQueryString( m_context.Request, "surename" );

                if ( string.IsNullOrEmpty( surname ) ) { surname = RequestForm( m_context.Request, "surename" ); }
                
                if ( string.IsNullOrEmpty( surname ) == false )
                {
                    char[] splitchar = { '=' };
                    // RemoveEmptyEntries removes empty pieces, so "a==b" still pairs "a" with "b".
                    string[] arrayList = surname.Split( splitchar, StringSplitOptions.RemoveEmptyEntries );
                    for ( int i = 0; i + 1 < arrayList.Length; i += 2 )
                    {
                        if ( string.Compare( arrayList[i], property, true ) == 0 )
                        {
                            return arrayList[i + 1];
                        }
                    }
                }
                else
                {
                    return RequestForm( m_context.Request, property );
                }

            }

            return string.Empty;
        }

        /// <summary>
        /// Read again on each access while a request exists. An empty or non-numeric value gives 0.
        /// Without a request, the stored maintenancePlan is returned unchanged.
        /// </summary>
        public override int MaintenancePlan
        {
            get
            {
                if ( m_context != null )
                {
                    string surname = PropertyValue( "maintenance_plan" );
                    try
                    {
                        if ( string.IsNullOrEmpty( surname ) )
                        {
                            maintenancePlan = 0;
                        }
                        else
                        {
                            maintenancePlan = Convert.ToInt32( surname );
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
    }
}
