/*
 * Fetches an order's details from a remote service in two HTTP steps. It first gets an access
 * token with a password-grant request, then posts the order number as JSON with that token as a
 * Bearer header. GetOrderDetails drives the flow, builds both endpoints from the constructor's
 * base URL and credentials, and writes progress and failures to the two builders the caller
 * supplies. A token failure stops the flow before the order call. Both POST helpers turn
 * exceptions into an empty string, so failures show up as empty bodies rather than throws.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Qlmsvc
{
    public class DataFunction
    {
        string testStatus = "-test_order_";
        /// <summary>
        /// Both builders belong to the caller and are only appended to here, so their text builds
        /// up across calls on the same instance.
        /// </summary>
        StringBuilder sbError;
        StringBuilder sbLog;
        /// <summary>
        /// Client credentials and user credentials, placed into the token request's fields in
        /// GetOrderDetails.
        /// </summary>
        string key;
        string secret;
        string user;
        string password;
        /// <summary>
        /// Root of both endpoints: a base of X gives the token target X/token and the order target
        /// X/api.
        /// </summary>
        string baseUrl;

        public DataFunction(string key, string secret, string user, string password, string url, StringBuilder sbError, StringBuilder sbLog)
        {
            this.key = key;
            this.secret = secret;
            this.user = user;
            this.password = password;
            this.sbError = sbError;
            this.sbLog = sbLog;
            

            this.baseUrl = url;
        }

        /// <summary>
        /// Any exception inside the try is caught, and its message goes into CallRes.error and both
        /// builders. The partly filled result is still returned, so the caller must check error and
        /// responseText rather than expect a throw.
        /// </summary>
        public async Task<CallResponseResult> GetOrderDetails(string orderNumber)
        {
            var CallRes = new CallResponseResult();

            try
            {
                var CallReq = new CallResponseRequest();
                sbLog.AppendLine();
                sbLog.Append("-Step 1: Create Token ");
                sbLog.AppendLine();
                // The endpoint is built only when the request object carries none, so a preset
                // value is kept as is.
                if (CallReq.tokenEndPoint == null || CallReq.tokenEndPoint == "")
                {
                    CallReq.tokenEndPoint = string.Format("{0}/token?grant_type=password&client_id={1}&client_secret={2}&username={3}&password={4}", this.baseUrl, this.key, this.secret, this.user, this.password);
                }
                // Only the part before '?' is logged, so the client secret and password, which
                // GetAccessTokenAsync posts as the form body, never reach the log.
                sbLog.AppendFormat("-Step 2:Get Token {0}", CallReq.tokenEndPoint.Split('?')[0]);
                sbLog.AppendLine();
                if (CallReq.callEndPoint == null || CallReq.callEndPoint == "")
                {
                    CallReq.callEndPoint = string.Format("{0}/api", this.baseUrl);
                }
                sbLog.AppendFormat("-Token endpoint {0}", CallReq.tokenEndPoint.Split('?')[0]);
                sbLog.AppendLine();
                // Step 3 runs only if this returns a token with no error text.
                var tokenResult = await GetAccessTokenAsync(CallReq.tokenEndPoint);
                sbLog.Append("-Token request done");
                sbLog.AppendLine();
                // A null token result leaves CallRes.error null through the ?. operator, so the
                // caller gets neither error nor responseText. An error text in the token response
                // is copied across.
                if (tokenResult == null || (tokenResult.error != null && tokenResult.error != ""))
                {
                    sbLog.Append("-Token error got from client!");
                    sbLog.AppendLine();
                    sbError.Append("-Token error got from client!");
                    sbError.AppendLine();
                    CallRes.error = tokenResult?.error;
                }
                else
                {
                    sbLog.Append("-Step 3:Get Order Detail");
                    sbLog.AppendLine();
                    CallReq.orderNumber = orderNumber;
                    // The text is whatever QlmSubmitOrderDetailAsync returns: the response body,
                    // an empty string when the POST helper fails, or an exception message.
                    CallRes.responseText = await QlmSubmitOrderDetailAsync(CallReq.callEndPoint, tokenResult.access_token, CallReq.orderNumber);
                    sbLog.AppendFormat("-Returing getdetail result ....{0}", CallRes.responseText);
                    sbLog.AppendLine();
                }
                return CallRes;
            }
            catch (Exception ex)
            {
                CallRes.error = ex.Message;
                sbLog.AppendFormat("-Error: {0}", ex.Message);
                sbLog.AppendLine();
                sbError.AppendFormat("-Error: {0}", ex.Message);
                sbError.AppendLine();
                return CallRes;
            }

        }

        /// <summary>
        /// Splits the built URL at the first '?', using the left side as the POST target and the
        /// right side as the form body. Any exception is caught into the error field, including a
        /// URL with no '?', where index 1 is out of range.
        /// </summary>
        private async Task<AccessTokenResult> GetAccessTokenAsync(string tokenEndPoint)
        {
            AccessTokenResult atResutl = new AccessTokenResult();
            try
            {
                atResutl.error = "";
                string[] urlAndFields = tokenEndPoint.Split(new[] { '?' }, 2);
                // The query's fields are posted as the form body, so the client secret and
                // password travel in the body and not in the URL.
                var response = await PostHttpClientAsync(urlAndFields[0], "", new StringContent(urlAndFields[1], Encoding.UTF8, "application/x-www-form-urlencoded"));
                // This replaces the object whose error was set to "". If the body yields null, the
                // caller's null check handles it.
                atResutl = JsonConvert.DeserializeObject<AccessTokenResult>(response);
            }
            catch (Exception ex)
            {
                atResutl.error = ex.Message;
            }
            return atResutl;

        }
        /// <summary>
        /// Wraps the order number in an orderRequest, which PostHttpClientWithHeaderAsync
        /// serializes to JSON, and returns the raw response text unparsed.
        /// </summary>
        private async Task<string> QlmSubmitOrderDetailAsync(string requestEndPoint, string accessToken, string orderNumber)
        {
            OrderResult orderRes = new OrderResult();
            string submitRequestResult = "";
            try
            {
                orderRes.error = "";

                orderRequest orderReq = new orderRequest();
                orderReq.orderNumber = orderNumber;

                var result = await PostHttpClientWithHeaderAsync(requestEndPoint, "", orderReq, accessToken);
                submitRequestResult = result;
            }
            catch (Exception ex)
            {
                orderRes.error = ex.Message;
                // The message is returned in the body's place, so it ends up in
                // CallRes.responseText rather than CallRes.error.
                submitRequestResult = ex.Message;
            }
            return submitRequestResult;
        }
       
        /// <summary>
        /// Sends a GET and parses the reply as a JSON object. Any network or parse failure yields
        /// null.
        /// </summary>
        private async Task<JObject> GetHttpClientResponseAsync(string resourceURL, int delayTime)
        {
            JObject response = null;
            try
            {
                var client = new HttpClient();
                string responseString = await client.GetStringAsync(resourceURL);
                response = JObject.Parse(responseString);
            }
            catch (Exception)
            {
            }
            return response;
        }
        private async Task<string> PostHttpClientAsync(string resourceURL, string methodPart, object data)
        {
            try
            {
                // Content that is already HttpContent, such as the form body from
                // GetAccessTokenAsync, is sent unchanged; any other object is serialized to JSON.
                HttpContent content = data as HttpContent ?? new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(resourceURL);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // TimeSpan(1, 5, 0) is one hour and five minutes.
                    client.Timeout = new TimeSpan(1, 5, 0);
                    // With methodPart empty, the relative URI resolves to BaseAddress itself, so
                    // the POST goes to resourceURL. The body is read whatever the status code,
                    // since PostAsync does not throw on non-success replies.
                    var response = await client.PostAsync(methodPart, content);
                    string responseString = await response.Content.ReadAsStringAsync();
                    return responseString;
                }
            }
            catch (Exception)
            {
                // Any failure, including an invalid URI, becomes an empty string.
                return "";
            }
        }
        /// <summary>
        /// Same flow as PostHttpClientAsync, but data is always serialized to JSON and headersAuth
        /// is sent as a Bearer token.
        /// </summary>
        public async Task<string> PostHttpClientWithHeaderAsync(string resourceURL, string methodPart, object data, string headersAuth)
        {
            try
            {
                StringContent content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(resourceURL);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", headersAuth);
                    client.Timeout = new TimeSpan(1, 5, 0);
                    var response = await client.PostAsync(methodPart, content);
                    string responseString = await response.Content.ReadAsStringAsync();
                    return responseString;
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

    }
}
