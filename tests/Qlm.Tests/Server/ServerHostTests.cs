using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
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
            File.WriteAllText(settings,
                "<QlmCommerceProviders><QlmCommerceProvider Prov_Name=\"fastspring\" Prov_FriendlyName=\"FastSpring\" " +
                "Prov_Qlm_Shortcut=\"\" Prov_Qlm_Url=\"\" Prov_Secret=\"\" Prov_UseSerialNumbersRepository=\"false\" " +
                "Prov_ProductIdReplacement=\"\" Prov_ConnString=\"\" Prov_SpParams1=\"" + Secret + "\" Prov_IsEnabled=\"true\" />" +
                "</QlmCommerceProviders>");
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

        private static HttpResponseMessage PostWebhook(string url, string payload, string signature)
        {
            using (HttpClient client = new HttpClient())
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url + "/fastspring");
                request.Content = new StringContent(payload, Encoding.UTF8, "application/json");
                request.Headers.Add("X-FS-Signature", signature);
                return client.SendAsync(request).Result;
            }
        }

        [Fact]
        public void FastSpringOrderWithAWrongHashIsRefused()
        {
            string url = StartHost();
            using (HttpClient client = new HttpClient())
            {
                FormUrlEncodedContent order = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("reference", "FS-1"),
                    new KeyValuePair<string, string>("email", "buyer@example.com"),
                    new KeyValuePair<string, string>("is_productid", "1"),
                    new KeyValuePair<string, string>("security_request_hash", "00000000000000000000000000000000"),
                });
                HttpResponseMessage answer = client.PostAsync(url + "/fastspring", order).Result;
                Assert.Equal(HttpStatusCode.BadRequest, answer.StatusCode);
                Assert.Contains("Computed Payload Hash", answer.Content.ReadAsStringAsync().Result);
            }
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
    }
}
