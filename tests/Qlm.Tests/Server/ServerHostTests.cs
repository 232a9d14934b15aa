using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using EvmeVia;
using QlmServerHelper;
using Xunit;

namespace Qlm.Tests
{
    public class ServerHostTests
    {
        private const string Secret = "fs-test-secret";

        private static string StartHost()
        {
            string settings = Path.Combine(Path.GetTempPath(), "qlm-providers-" + Guid.NewGuid().ToString("N") + ".xml");
            // Each provider in the format QlmProvidersMgr.SaveToXml writes; the handlers check signatures with Prov_SpParams1.
            string providers = string.Concat(new[] { "fastspring", "shopify" }.Select(name =>
                "<QlmCommerceProvider Prov_Name=\"" + name + "\" Prov_FriendlyName=\"" + name + "\" " +
                "Prov_Qlm_Shortcut=\"\" Prov_Qlm_Url=\"\" Prov_Secret=\"\" Prov_UseSerialNumbersRepository=\"false\" " +
                "Prov_ProductIdReplacement=\"\" Prov_ConnString=\"\" Prov_SpParams1=\"" + Secret + "\" Prov_IsEnabled=\"true\" />"));
            File.WriteAllText(settings, "<QlmCommerceProviders>" + providers + "</QlmCommerceProviders>");
            Environment.SetEnvironmentVariable("QLM_CONNECTION_STRING", settings);

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port;
            new Thread(() => QlmServerHost.Run(url)) { IsBackground = true }.Start();
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return url;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("The server did not start.");
        }

        private static HttpResponseMessage PostWebhook(string url, string payload, string signature,
            string provider = "fastspring", string mediaType = "application/json", string header = "X-FS-Signature")
        {
            using (HttpClient client = new HttpClient())
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url + "/" + provider);
                request.Content = new StringContent(payload, Encoding.UTF8, mediaType);
                request.Headers.Add(header, signature);
                return client.SendAsync(request).Result;
            }
        }

        private static HttpResponseMessage PostOrder(string url, string hash)
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("reference", "FS-1"),
                new KeyValuePair<string, string>("email", "buyer@example.com"),
                new KeyValuePair<string, string>("is_productid", "1"),
                new KeyValuePair<string, string>("is_majorversion", "1"),
                new KeyValuePair<string, string>("is_minorversion", "0"),
            };
            if (hash == null)
            {
                // FastSpring signs the values of the form sorted by name, followed by the shared key.
                StringBuilder payload = new StringBuilder();
                foreach (KeyValuePair<string, string> field in fields.OrderBy(f => f.Key, StringComparer.Ordinal))
                    payload.Append(field.Value);
                using (MD5 md5 = MD5.Create())
                    hash = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(payload + Secret)).Select(b => b.ToString("x2")));
            }
            fields.Add(new KeyValuePair<string, string>("security_request_hash", hash));
            using (HttpClient client = new HttpClient())
                return client.PostAsync(url + "/fastspring", new FormUrlEncodedContent(fields)).Result;
        }

        [Fact]
        public void FastSpringOrderIsAnsweredWithAKeyOfTheProductAndAWrongHashIsRefused()
        {
            // The product the order names, in products.xml as QlmProductMgr.Load reads it (its element and
            // attribute names are the program's own StringTable names): ID, name, version, encryption key, GUID, key pair.
            new IsCrypto().GenerateKeyPair(out string privateKey, out string publicKey);
            string encryptionKey = "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}", guid = "{5E3F0C2A-1B7D-4C2E-9A11-0D6F3B8E7C21}";
            string products = Path.Combine(Path.GetTempPath(), "qlm-products-" + Guid.NewGuid().ToString("N") + ".xml");
            new XElement(StringTable.GetString2(242503),
                new XAttribute(StringTable.GetString2(242451), "1"),
                new XAttribute(StringTable.GetString2(242454), "Demo"),
                new XAttribute(StringTable.GetString2(242447), "1"),
                new XAttribute(StringTable.GetString2(242437), "0"),
                new XAttribute(StringTable.GetString2(242443), encryptionKey),
                new XAttribute(StringTable.GetString2(242462), guid),
                new XAttribute(StringTable.GetString2(252165), privateKey),
                new XAttribute(StringTable.GetString2(251599), publicKey)).Save(products);
            Environment.SetEnvironmentVariable("QLM_PRODUCTS", products);
            string url = StartHost();

            HttpResponseMessage refused = PostOrder(url, "00000000000000000000000000000000");
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Contains("Computed Payload Hash", refused.Content.ReadAsStringAsync().Result);

            HttpResponseMessage answered = PostOrder(url, null);
            string key = answered.Content.ReadAsStringAsync().Result;
            Assert.True(answered.StatusCode == HttpStatusCode.OK, key);
            // An activation key of the product: its fields carry the signature of the product's private key.
            Assert.StartsWith("A", key);
            Assert.True(new IsCrypto().VerifyMessage(key.Substring(key.Length - 16), key.Substring(0, key.Length - 16), publicKey), key);
        }

        [Fact]
        public void FastSpringWebhookIsCheckedBySignatureAndTurnedIntoActions()
        {
            string url = StartHost();
            string payload = "{\"events\":[{\"type\":\"fulfillment\",\"data\":{\"id\":\"R100\"," +
                "\"customer\":{\"email\":\"buyer@example.com\",\"first\":\"Ann\",\"last\":\"Lee\"},\"address\":{\"country\":\"US\"}," +
                "\"items\":[{\"product\":\"app\",\"tags\":{\"path\":\"app-activate\",\"is_productid\":\"1\"}}]}}]}";
            string signature;
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(Secret)))
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(payload)));

            HttpResponseMessage refused = PostWebhook(url, payload, "bad" + signature);
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);

            HttpResponseMessage accepted = PostWebhook(url, payload, signature);
            string answer = accepted.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, accepted.StatusCode);
            Assert.Contains("app-activate", answer);
            Assert.Contains("email=buyer@example.com", answer);
        }

        [Fact]
        public void ZapierWebhookIsTurnedIntoActions()
        {
            string payload = "{\".\":[{\"type\":\"string\",\"value\":{\"id\":\"Z1\",\"fields\":[{\"key\":\"k\"," +
                "\"value\":{\"type\":\"updated\",\"value\":\"v1\"},\"receipt_url\":\"u1\"}]}}]}";
            HttpResponseMessage answered = PostWebhook(StartHost(), payload, "", "zapier");
            string answer = answered.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, answered.StatusCode);
            Assert.Contains("updated;id=Z1;VALUE=v1;receipt_url=u1", answer);
        }

        [Fact]
        public void SalesforceOrderLookupAsksTheProvidersUrlForItsToken()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var tokenRequest = listener.AcceptTcpClientAsync();
            new Qlmsvc.DataFunction("key", "secret", "user", "password", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port,
                new StringBuilder(), new StringBuilder()).GetOrderDetails("O1");
            Assert.True(tokenRequest.Wait(10000), "no token request reached the provider's URL");
            using (TcpClient client = tokenRequest.Result)
                Assert.Equal("POST /token HTTP/1.1", new StreamReader(client.GetStream()).ReadLine()); // the credentials are in the body
            listener.Stop();
        }

        [Fact]
        public void QuickBooksPaymentKeepsTheProductKey()
        {
            string payload = "{\"eventNotifications\":[{\"name\":\"payment.received\",\"id\":\"P1\"," +
                "\"customer\":{\"displayName\":\"Ann Lee\",\"email\":\"buyer@example.com\"},\"products\":[{\"productCode\":\"app\"," +
                "\"key\":\"3000000000\",\"variantId\":\"V1\",\"options\":\"" + StringTable.GetString2(687799) + "\"}]}]}";
            HttpResponseMessage answered = PostWebhook(StartHost(), payload, "", "quickbooks");
            string answer = answered.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, answered.StatusCode);
            Assert.Contains("updateLicense", answer);
            Assert.Contains(";key=3000000000", answer);
        }

        [Fact]
        public void ShopifyWebhookSignedOverItsUtf8BodyTurnsTheOrderListsCustomerIntoAnAction()
        {
            // Shopify signs the webhook's body as sent, in UTF-8, with the application secret; the order list's customer becomes an action.
            string payload = "<orderList><customer><first_name>Ren\u00e9e</first_name><email>buyer@example.com</email></customer></orderList>";
            string signature;
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(Secret)))
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(payload)));

            HttpResponseMessage answered = PostWebhook(StartHost(), payload, signature, "shopify", "application/xml", "X-Shopify-Hmac-Sha256");
            Assert.Equal(HttpStatusCode.OK, answered.StatusCode);
            Assert.Contains("avwebhandle_mp.aspx;email=buyer@example.com", answered.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void WebhookRefusedWithoutActionsAnswersTheHandlersMessage()
        {
            // Shopify refuses by returning an empty action list and its reason in errorMessage.
            HttpResponseMessage refused = PostWebhook(StartHost(), "<orderList><order><line_items><product_id>7</product_id>" +
                "</line_items></order></orderList>", "bad", "shopify", "application/xml", "X-Shopify-Hmac-Sha256");
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Equal("Invalid request - invalid signature", refused.Content.ReadAsStringAsync().Result);
        }
    }
}
