// Stand-in for ChargifyNET, the client of the Chargify billing web service: only the members src/Qlmsvc/Chargify.cs calls.
// The billing service cannot be reached from here, so every call that would go to it throws
// ChargifyException (service unavailable), the error path Chargify.cs handles.
using System;
using System.Collections.Generic;
using System.Net;

namespace ChargifyNET
{
    /// <summary>A connection to one Chargify site, signed in with the site's API key.</summary>
    public class ChargifyConnect
    {
        public ChargifyConnect(string url, string apiKey, string password)
        {
            URL = url;
        }

        public string URL { get; }

        /// <summary>The security protocol used for the connection.</summary>
        public SecurityProtocolType ProtocolType { get; set; }

        /// <summary>The site's shared key, which signs its webhooks.</summary>
        public string SharedKey { get; set; }

        /// <summary>The components of a subscription, by component id.</summary>
        public IDictionary<int, IComponentAttributes> GetComponentsForSubscription(int subscriptionID)
        {
            throw new ChargifyException(string.Format("subscriptions/{0}/components: the Chargify service at {1} is not available.", subscriptionID, URL), HttpStatusCode.ServiceUnavailable);
        }
    }

    /// <summary>One component of a subscription: a quantity-based or an on/off one.</summary>
    public interface IComponentAttributes
    {
        int ComponentID { get; }
        string Name { get; }
        string Kind { get; }
        decimal AllocatedQuantity { get; }
        bool Enabled { get; }
    }

    /// <summary>An error answered by (or on the way to) the Chargify service.</summary>
    public class ChargifyException : Exception
    {
        public ChargifyException(string message, HttpStatusCode statusCode) : base(message)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
