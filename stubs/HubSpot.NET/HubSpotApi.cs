// Stand-in for HubSpot.NET, the client of the HubSpot CRM web service: only the members src/QlmHubSpot calls.
// The HubSpot service cannot be reached from here, so every call that would go to it throws
// HubSpotException (service unavailable), the error path QlmHubSpot's callers handle.
using System;
using System.Net;
using HubSpot.NET.Api.Associations;
using HubSpot.NET.Api.Contact;
using HubSpot.NET.Api.Deal;
using HubSpot.NET.Api.OAuth.Dto;
using HubSpot.NET.Core.Requests;

namespace HubSpot.NET.Core
{
    /// <summary>The entry point: one client for each HubSpot object kind, all signed in the same way.</summary>
    public class HubSpotApi
    {
        internal HubSpotApi(string apiKey, HubSpotToken token)
        {
            var client = new HubSpotClient(apiKey, token);
            Contact = new HubSpotContactApi(client);
            Deal = new HubSpotDealApi(client);
            Associations = new HubSpotAssociationsApi(client);
        }

        public HubSpotContactApi Contact { get; }
        public HubSpotDealApi Deal { get; }
        public HubSpotAssociationsApi Associations { get; }
    }

    public static class AccessTokenExtensions
    {
        /// <summary>A client signed in with an OAuth access token; null when the token holds none.</summary>
        public static HubSpotApi FromAccessToken(string clientId, string clientSecret, string appId, HubSpotToken token)
        {
            if (token == null || string.IsNullOrEmpty(token.AccessToken))
                return null;
            return new HubSpotApi(null, token);
        }
    }

    public static class ManualApiKeyExtensions
    {
        /// <summary>A client signed in with an API key.</summary>
        public static HubSpotApi FromApiKey(string apiKey)
        {
            return new HubSpotApi(apiKey, null);
        }
    }

    /// <summary>An error answered by (or on the way to) the HubSpot service.</summary>
    public class HubSpotException : Exception
    {
        public HubSpotException(string message, HttpStatusCode statusCode) : base(message)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}

namespace HubSpot.NET.Core.Interfaces
{
    /// <summary>A HubSpot object whose properties are sent to the service.</summary>
    public interface IHubSpotModel
    {
    }
}

namespace HubSpot.NET.Core.Requests
{
    /// <summary>Holds the sign-in of a HubSpotApi and sends its requests.</summary>
    internal class HubSpotClient
    {
        private readonly string apiKey;
        private readonly HubSpotToken token;

        internal HubSpotClient(string apiKey, HubSpotToken token)
        {
            this.apiKey = apiKey;
            this.token = token;
        }

        /// <summary>The service cannot be reached from here: every request fails as unavailable.</summary>
        internal T Send<T>(string method, string path, object body)
        {
            throw new HubSpotException(string.Format("{0} {1}: the HubSpot service is not available.", method, path), HttpStatusCode.ServiceUnavailable);
        }
    }
}
