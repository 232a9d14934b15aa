/*
 * Carries the per-request state of a QLM server call: the database connection string, the ASP.NET
 * Core HttpContext, the request source, the calling user and IP address, a logging level, and a
 * QlmRequestContext read from X-QLM headers. Constructors that take an HttpContext build that
 * request context and apply its culture to the current thread straight away. The static helpers
 * read URLs, headers and query values from an HttpContext. They catch every exception and return
 * an empty string or null instead. Constructors never set RemoteIpAddress, so GetCallingUser's
 * fallback only sees a value a caller assigned, for example from GetRemoteIpAddress.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Net.Mail;
using System.Web;


using Microsoft.AspNetCore.Http;
using HttpContext = Microsoft.AspNetCore.Http.HttpContext;
using HttpRequest = Microsoft.AspNetCore.Http.HttpRequest;
using System.Net;
using System.Collections.Specialized;

namespace QlmServerHelper
{
    /// <summary>
    /// QlmContext passes connectionString and httpContext 
    /// </summary>
    public class QlmContext
    {
        private string connectionString;
        private HttpContext httpContext;
        private RequestSource source;
        private string remoteUser;
        private string remoteIpAddress;
        /// <summary>
        /// Defaults to 3 for every constructor; nothing here limits its range.
        /// </summary>
        private int loggingLevel = 3;
        /// <summary>
        /// Stays null unless InitHttpHeaders ran with a non-null HttpContext.
        /// </summary>
        private QlmRequestContext requestContext;

        public QlmRequestContext RequestContext
        {
            get { return requestContext; }
            set { requestContext = value; }
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        /// <summary>
        /// Removes every "Data Source=" occurrence from the stored string, e.g. "Data
        /// Source=db1;Initial Catalog=qlm" becomes "db1;Initial Catalog=qlm"; a null or empty
        /// string is returned unchanged.
        /// </summary>
        public string SqlConnectionString
        {
            get
            {
                if (String.IsNullOrEmpty(connectionString))
                    return connectionString;
                return connectionString.Replace("Data Source=", string.Empty);
            }
        }

        public HttpContext HttpContext
        {
            get { return httpContext; }
            set { httpContext = value; }
        }


        public RequestSource Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// Returns web user's name if applicable
        /// </summary>
        public string RemoteUser
        {
            get { return remoteUser; }
            set { remoteUser = value; }
        }

        /// <summary>
        /// Returns IP address of the remote caller
        /// </summary>
        public string RemoteIpAddress
        {
            get { return remoteIpAddress; }
            set { remoteIpAddress = value; }
        }

        /// <summary>
        /// Controls how much information is logged
        /// </summary>
        public int LoggingLevel
        {
            get { return loggingLevel; }
            set { loggingLevel = value; }
        }


        /// <summary>
        /// Leaves HttpContext and RequestContext null and Source at its default, WebMethod (0).
        /// </summary>
        public QlmContext()
        {

        }

        public QlmContext(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public QlmContext(string connectionString, HttpContext httpContext)
        {
            this.connectionString = connectionString;
            this.httpContext = httpContext;
            // The parameterless private overload returns an empty string, so RemoteUser starts
            // empty; the identity lookup is done only by the static overload.
            this.remoteUser = GetCallingUser();
            // Runs after httpContext is assigned, because InitHttpHeaders does nothing while the
            // field is null.
            this.InitHttpHeaders();
        }

        public QlmContext(string connectionString, HttpContext httpContext, RequestSource source)
        {
            this.connectionString = connectionString;
            this.httpContext = httpContext;
            this.source = source;
            this.remoteUser = GetCallingUser();
            this.InitHttpHeaders();
        }

        /// <summary>
        /// Rebuilds RequestContext from the current headers each time it is called; with no
        /// HttpContext it keeps the previous RequestContext.
        /// </summary>
        public void InitHttpHeaders()
        {
            if (this.httpContext != null)
            {
                this.RequestContext = QlmRequestContext.FromHttpContext(this.httpContext);
                // Changes the culture of the calling thread, so later formatting and parsing on
                // that thread follow the X-QLM-Culture header.
                this.RequestContext.ApplyCulture();
            }
        }


        /// <summary>
        /// Adds a QLM parameter to a collection stored in the HTTP context's items, so that later calls
        /// handling the same request can read it.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddToRequestQuery(string key, string value)
        {
            // Each call stores a new collection holding only this one pair under the item key
            // "qlmServerPath", replacing whatever an earlier call stored there; a null HttpContext
            // throws inside the try and the call does nothing.
            try
            {
                NameValueCollection queryStrings = new NameValueCollection();
                queryStrings.Add(key, value);
                this.HttpContext.Items["qlmServerPath"] = queryStrings;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prefers the authenticated identity's name. If that is null or empty, it uses the
        /// context's RemoteIpAddress property. Returns an empty string when the QlmContext or its
        /// HttpContext is null.
        /// </summary>
        public static string GetCallingUser(QlmContext qlmContext)
        {
            string remoteUser = String.Empty;
            if (qlmContext == null)
                return String.Empty;

            if (qlmContext.HttpContext == null)
                return String.Empty;

            HttpContext httpContext = qlmContext.HttpContext;

            if (httpContext != null)
            {
                if (httpContext.User != null)
                {
                    if (httpContext.User.Identity != null)
                    {
                        remoteUser = httpContext.User.Identity.Name;
                    }
                }

                if (String.IsNullOrEmpty(remoteUser))
                {
                    // May yield null or empty when no caller has assigned RemoteIpAddress.
                    remoteUser = qlmContext.RemoteIpAddress;
                }
            }

            return remoteUser;
        }

        private string GetCallingUser()
        {
            string remoteUser = String.Empty;

            return remoteUser;
        }

        /// <summary>
        /// Attempts to read client's IP address, to identify potential problem connections
        /// </summary>
        /// <param name="qlmContext"></param>
        /// <returns></returns>
        public static string GetRemoteIpAddress(QlmContext qlmContext)
        {

            // Returns an empty string for a missing context. It returns null when the connection
            // reports no remote address.
            if (qlmContext == null)
                return String.Empty;

            if (qlmContext.HttpContext == null)
                return String.Empty;

            try
            {
                IPAddress? remoteIP = qlmContext.HttpContext.Connection.RemoteIpAddress;
                return (remoteIP == null) ? null : remoteIP.ToString();
            }
            catch
            {

            }
            return String.Empty;
        }


        /// <summary>
        /// Rebuilds the request URL from scheme, host, path base, path and query string, keeping
        /// the query still percent-encoded; returns empty when the context or request is missing or
        /// reading them throws.
        /// </summary>
        public static string HttpContextGetAbsoluteUri(HttpContext context)
        {
            // Attempt to retrieve this URL, perhaps a badly formatted query string
            // but useful for debugging.
            try
            {
                if (context != null)
                {
                    if (context.Request != null)
                    {
                        HttpRequest request = context.Request;

                        return $"{request.Scheme}://{request.Host}{request.PathBase}{request.Path}{request.QueryString}";
                    }
                }
            }
            catch
            {
            }
            return String.Empty;
        }

        public static string HttpContextGetUrl(HttpContext context)
        {
            // Attempt to retrieve this URL, perhaps a badly formatted query string
            // but useful for debugging.
            try
            {
                if (context != null)
                {
                    if (context.Request != null)
                    {
                        HttpRequest request = context.Request;

                        // URL-decodes the whole rebuilt URL, so "?name=a%20b+c" comes back as
                        // "?name=a b c"; otherwise the same as HttpContextGetAbsoluteUri.
                        return HttpUtility.UrlDecode($"{request.Scheme}://{request.Host}{request.PathBase}{request.Path}{request.QueryString}");
                    }
                }
            }
            catch
            {
            }
            return String.Empty;
        }

        public static string HttpContextGetKeys(Microsoft.AspNetCore.Http.HttpContext context, int key)
        {
            try
            {
                if (context != null)
                {
                    if (context.Request != null)
                    {
                        // Picks a header name by zero-based position in the header collection; an
                        // index past the end throws, which is caught, giving null.
                        return context.Request.Headers.Keys.ElementAt(key);
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        public static string[] HttpContextGetFormKeys(Microsoft.AspNetCore.Http.HttpContext context)
        {
            try
            {
                if (context != null)
                {
                    if (context.Request != null)
                    {
                        // Returns the request header names, not form field names; null on a
                        // missing context.
                        return context.Request.Headers.Keys.ToArray();
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        public static string[] HttpContextGetQueryKeys(HttpContext context)
        {
            try
            {
                if (context != null)
                {
                    if (context.Request != null)
                    {
                        // Null, not an empty array, signals a missing context or a failure.
                        return context.Request.Query.Keys.ToArray();
                    }
                }
            }
            catch
            {
            }
            return null;
        }


        public static string HttpContextGetQueryKey(Microsoft.AspNetCore.Http.HttpContext context, string qkey)
        {
            try
            {
                if (context != null)
                {
                    if (context.Request != null)
                    {
                        // A missing key yields an empty string; a key given more than once yields
                        // its values joined with commas, e.g. "?id=1&id=2" gives "1,2".
                        return context.Request.Query[qkey].ToString();
                    }
                }
            }
            catch
            {
            }
            return String.Empty;
        }


        public static string HttpContextGetQueryKey(HttpRequest request, string qkey)
        {
            try
            {
                if (request != null)
                {
                    // Same lookup as the HttpContext overload, for callers that hold only the
                    // request.
                    return request.Query[qkey].ToString();
                }
            }
            catch
            {
            }
            return String.Empty;
        }


        public static NameValueCollection HttpContextGetQueryString(HttpContext context)
        {
            try
            {
                if (context != null)
                {
                    if (context.Request != null)
                    {
                        // HttpUtility.ParseQueryString skips the leading '?' of QueryString.Value
                        // and decodes names and values; any exception it raises ends in null.
                        return HttpUtility.ParseQueryString(context.Request.QueryString.Value);
                    }
                }
            }
            catch
            {
            }
            return null;
        }

        public static string HttpContextGet(Microsoft.AspNetCore.Http.HttpContext context, int key)
        {
            try
            {
                if ((context != null))
                {
                    if ((context.Request != null))
                    {
                        // Returns the value of the header at the given position, matching
                        // HttpContextGetKeys' indexing; an out-of-range index gives an empty
                        // string.
                        return context.Request.Headers.ElementAt(key).Value.ToString();
                    }
                }
            }
            catch
            {
            }
            return String.Empty;
        }

        /// <summary>
        /// Get the Referer's URL from the HTTP request header
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static Uri? HttpContextUrlReferrer(HttpContext context)
        {
            try
            {
                if (context != null)
                {
                    // A missing Referer header gives an empty string, and a relative or malformed
                    // value makes the Uri constructor throw; both cases end in null.
                    return new Uri(context.Request.Headers["Referer"].ToString());
                }
            }
            catch
            {
            }
            return null;
        }



        /// <summary>
        /// Gets an 'HttpContext' instance for a web application based upon context in a QLM Request
        /// </summary>
        /// <param name="qlmContext"></param>
        /// <returns></returns>
        public static HttpContext GetCurrentContext(QlmContext qlmContext)
        {
            // Has no null check, unlike the other static helpers, so a null argument throws
            // NullReferenceException.
            return qlmContext.HttpContext;
        }

        /// <summary>
        /// Nested in QlmContext, so outside code names it QlmContext.RequestSource; constructors
        /// without a source leave WebMethod (0).
        /// </summary>
        public enum RequestSource
        {
            WebMethod = 0,
            HttpMethod_Create = 1,
            HttpMethod_Update = 2,
            HttpMethod_Get = 3
        }

    }
}
