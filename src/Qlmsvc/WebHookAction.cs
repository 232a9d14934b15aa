using System.Collections.Generic;
using System.Collections.Specialized;

namespace Qlmsvc
{
    /// <summary>
    /// One thing a store's webhook asks for (create keys, renew, update a customer...), which the
    /// caller of WebHookHandler runs: name says what, urlArgs and nvc carry its arguments, keys
    /// the keys it made, and sendMail/emailTemplate the mail to the customer.
    /// </summary>
    public class WebHookAction
    {
        public string name = string.Empty;
        public string urlArgs = string.Empty;
        public NameValueCollection nvc = new NameValueCollection();
        public string emailTemplate = string.Empty;
        public bool sendMail;
        public string keys = string.Empty;
        public string email = string.Empty;
        public string company = string.Empty;
        public List<WebHookAction> relatedActions = new List<WebHookAction>();

        public override string ToString()
        {
            return name;
        }
    }
}
