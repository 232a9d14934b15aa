/*
 * Sends signed GET and POST requests to a REST API and returns each response body as a string.
 * CreateRequest builds every request and attaches an authentication header from GenerateHMAC,
 * which signs the merchant code and the current UTC time with HMAC-SHA256 keyed by the secret.
 * Post writes its JSON body before it reads the response.
 */
using System;
using System.Globalization;
using System.Net;
using System.IO;
using System.Text.Json;
using System.Security.Cryptography;

namespace Qlmsvc
{
    public class TwoCheckout
    {
        private readonly string _merchantCode;
        private readonly string _secretKey;
        private readonly string _baseUrl = "https://api.2checkout.com/rest/6.0";

        public TwoCheckout(string merchantCode, string secretKey)
        {
            _merchantCode = merchantCode;
            _secretKey = secretKey;
        }

        private string GenerateHMAC()
        {
            string date = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Each part is prefixed by its length: code "ABC" gives "3ABC", then "19" and the
            // 19-character timestamp.
            string message = $"{_merchantCode.Length}{_merchantCode}{date.Length}{date}";
            string hash = HmacSignature(message, _secretKey);
            return $"code=\"{_merchantCode}\" date=\"{date}\" hash=\"{hash}\"";
        }

        private string HmacSignature(string data, string key)
        {
            using (var hmacshA256 = new HMACSHA256(System.Text.Encoding.UTF8.GetBytes(key)))
            {
                // BitConverter yields dash-separated uppercase pairs, so stripping dashes and
                // lowercasing turns the 32-byte hash into 64 lowercase hex characters.
                return BitConverter.ToString(hmacshA256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(data)))
                    .Replace("-", "")
                    .ToLower();
            }
        }

        private WebRequest CreateRequest(string endpoint, string method)
        {
            var request = WebRequest.Create($"{_baseUrl}/{endpoint}");
            request.Method = method;
            // The header is signed anew for each request, so its timestamp matches the moment the
            // request is built.
            request.Headers.Add("X-Avangate-Authentication", GenerateHMAC());
            request.ContentType = "application/json";
            return request;
        }

        public string Get(string endpoint)
        {
            using (var webResponse = CreateRequest(endpoint, "GET").GetResponse())
            using (var webStream = webResponse.GetResponseStream())
            using (var reader = new StreamReader(webStream))
            {
                return reader.ReadToEnd();
            }
        }

        public string Post(string endpoint, string jsonContent)
        {
            var request = CreateRequest(endpoint, "POST");
            // The body must be written and the stream closed before GetResponse, or the request is
            // not complete when it is sent.
            using (var writer = new StreamWriter(request.GetRequestStream()))
            {
                writer.Write(jsonContent);
                writer.Flush();
                writer.Close();
            }
            
            using (var webResponse = request.GetResponse())
            using (var webStream = webResponse.GetResponseStream())
            using (var reader = new StreamReader(webStream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
