// Stand-in for QlmPublicSvcProxy, the client of the maker's public site service (a sign-in service): only the members
// src/QlmUtils/QlmMultiFactorAuthentication calls. The service cannot be reached from here, so the call that would go to it
// throws WebException (HTTP 503, service unavailable), the error path its caller handles: no site is found, no code is sent.
using System;
using System.Net;

namespace QlmPublicSvcProxy
{
    public static class QlmPublicProxyAuth
    {
        /// <summary>The address of the site service: this machine.</summary>
        public static Uri GetQlmSiteUri() => new Uri("http://localhost/");

        /// <summary>The site signed in with the access token at the address; the provider is the caller's sign-in provider (an enum).</summary>
        public static ProxyQlmSite GetSingleSiteWithUri(Uri siteUri, string accessToken, Enum authProvider)
        {
            if (siteUri == null) throw new ArgumentNullException(nameof(siteUri));
            throw new WebException("The remote server returned an error: (503) Server Unavailable. " + siteUri, WebExceptionStatus.ProtocolError);
        }

        /// <summary>A site of the public service.</summary>
        public class ProxyQlmSite
        {
            public string ContactEmail { get; set; }
        }
    }
}
