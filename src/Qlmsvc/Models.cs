/*
 * Plain data holders: a request with two endpoint strings and an order number, a result bundling a
 * success flag, error text, raw response text and an order, a token result, an XML-mapped order
 * record, and a one-field order request. Every member is a get/set property over a private backing
 * field with no validation, so nulls and empty strings pass through unchanged. Only OrderResult
 * carries XmlSerializer attributes; the other classes set no serialization names of their own. The
 * types are linked only by CallResponseResult holding an OrderResult, and none of them calls
 * another.
 */
namespace Qlmsvc
{
    /// <summary>
    /// Three independent strings with no checks, so whether either endpoint is present or well
    /// formed is left to the code that reads them.
    /// </summary>
    public class CallResponseRequest
    {
        private string _tokenEndPoint;
        public string tokenEndPoint
        {
            get { return _tokenEndPoint; }
            set { _tokenEndPoint = value; }
        }
        private string _callEndPoint;
        public string callEndPoint
        {
            get { return _callEndPoint; }
            set { _callEndPoint = value; }
        }
        private string _orderNumber;
        public string orderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }
    }


    /// <summary>
    /// success and error are stored separately and nothing here ties them together, so an instance
    /// can hold success true with an error set, or false with none. responseText and orderResult
    /// are likewise independent, so raw text can be kept even when no order object is attached.
    /// </summary>
    public class CallResponseResult
    {
        private string _error;
        public string error
        {
            get { return _error; }
            set { _error = value; }
        }
        private bool _success;
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private OrderResult _orderResult;
        public OrderResult orderResult
        {
            get { return _orderResult; }
            set { _orderResult = value; }
        }
        private string _responseText;
        public string responseText
        { 
            get { return _responseText; } 
            set { _responseText = value; } 
        }
    }


    /// <summary>
    /// All six values, issued_at included, are held as raw strings with no parsing or conversion.
    /// error sits beside the token fields, so one instance can describe either an issued token or a
    /// failure.
    /// </summary>
    public class AccessTokenResult
    {
        
        private string _access_token;
        public string access_token
        {
            get { return _access_token; }
            set { _access_token = value; }
        }

        private string _instance_url;
        public string instance_url
        {
            get { return _instance_url; }
            set { _instance_url = value; }
        }
        private string _token_type;
        public string token_type
        {
            get { return _token_type; }
            set { _token_type = value; }
        }
        private string _issued_at;
       public string issued_at
        {
            get { return _issued_at; }
            set { _issued_at = value; }
        }
        private string _signature;
        public string signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        private string _error;
        public string error
        {
            get { return _error; }
            set { _error = value; }
        }
    }

    /// <summary>
    /// XmlRoot makes XmlSerializer read and write this type as an element named Order rather than
    /// by its class name. Each property's ElementName fixes its XML name, so renaming a property in
    /// code leaves the XML form unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "Order")]
    public class OrderResult
    {
        
        private string _orderid;
        [System.Xml.Serialization.XmlElement(ElementName = "OrderId")]
        public string OrderId
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        private string _ordernumber;
         [System.Xml.Serialization.XmlElement(ElementName = "OrderNumber")]
        public string OrderNumber
        {
            get { return _ordernumber; }
            set { _ordernumber = value; }
        }

         private string _customerid;
         [System.Xml.Serialization.XmlElement(ElementName = "CustomerId")]
         public string CustomerId
         {
             get { return _customerid; }
             set { _customerid = value; }
         }

        
         private string _CustomerName;
         [System.Xml.Serialization.XmlElement(ElementName = "CustomerName")]
         public string CustomerName
         {
             get { return _CustomerName; }
             set { _CustomerName = value; }
         }

         private string _CustomerEmail;
         [System.Xml.Serialization.XmlElement(ElementName = "CustomerEmail")]
         public string CustomerEmail
         {
             get { return _CustomerEmail; }
             set { _CustomerEmail = value; }
         }

         private string _MailingStreet;
         [System.Xml.Serialization.XmlElement(ElementName = "MailingStreet")]
         public string MailingStreet
         {
             get { return _MailingStreet; }
             set { _MailingStreet = value; }
         }

         private string _MailingCity;
         [System.Xml.Serialization.XmlElement(ElementName = "MailingCity")]
         public string MailingCity
         {
             get { return _MailingCity; }
             set { _MailingCity = value; }
         }

         private string _MailingState;
         [System.Xml.Serialization.XmlElement(ElementName = "MailingState")]
         public string MailingState
         {
             get { return _MailingState; }
             set { _MailingState = value; }
         }

         private string _MailingPostalCode;
         [System.Xml.Serialization.XmlElement(ElementName = "MailingPostalCode")]
         public string MailingPostalCode
         {
             get { return _MailingPostalCode; }
             set { _MailingPostalCode = value; }
         }

         private string _MailingCountry;
         [System.Xml.Serialization.XmlElement(ElementName = "MailingCountry")]
         public string MailingCountry
         {
             get { return _MailingCountry; }
             set { _MailingCountry = value; }
         }

         /// <summary>
         /// With XmlElement on an array, XmlSerializer writes and reads each item as a repeated
         /// OrderItems element directly under Order, with no wrapping container element.
         /// </summary>
         private OrderItems [] _OrderItems;
         [System.Xml.Serialization.XmlElement(ElementName = "OrderItems")]
         public OrderItems[] OrderItems
         {
             get { return _OrderItems; }
             set { _OrderItems = value; }
         }

         /// <summary>
         /// Even without an XML attribute, XmlSerializer maps this public property by its own name,
         /// so the lowercase element name error is part of the XML form of Order.
         /// </summary>
         private string _error;
         public string error
         {
             get { return _error; }
             set { _error = value; }
         }
    }

    public class OrderItems
    {
    }

    /// <summary>
    /// Holds only an order number, kept as a separate type from the orderNumber on
    /// CallResponseRequest.
    /// </summary>
    public class orderRequest
    {
        private string _ordernumber;
        public string orderNumber
        {
            get { return _ordernumber; }
            set { _ordernumber = value; }
        }
    }
}
