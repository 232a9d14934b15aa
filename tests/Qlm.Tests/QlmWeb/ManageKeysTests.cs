using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PelreBex;
using QlmServerUtils;
using QlmWeb;
using Xunit;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class ManageKeysTests
    {
        [Fact]
        public void KeySearchAsksTheLicenceServerAtTheProfilesAddress()
        {
            TelroNex.Initialize();
            string error = string.Empty;
            QlmApp.Initialize(0, ref error);

            // The licence server is not in this code: a listener on this machine takes the
            // requests and refuses them.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var requests = new List<string>();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var serving = new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context = listener.GetContext();
                        lock (requests) requests.Add(context.Request.Url.AbsolutePath);
                        context.Response.StatusCode = 503;
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (System.ObjectDisposedException) { }
            }) { IsBackground = true };
            serving.Start();
            try
            {
                using (var owner = new Form())
                {
                    // As the main window connects: the console's web utilities (connectivity not
                    // validated), then the profile whose address names this machine (REST path).
                    var statusItems = new StatusBarItems { statusBarStaticTotal = new BarStaticItem(), statusBarProgress = new BarEditItem() };
                    var webUtils = new QlmWebUtils(owner, string.Empty, null, statusItems, false, false);
                    var profile = new WebServiceProfile { Name = "local", Url = "http://127.0.0.1:" + port + "/" + StringTable.GetString2(679398) + "/" };
                    webUtils.DataConnection = new global::QlmUIUtils.QlmDataConnection(profile, QlmLicenseLib.QlmProxyData.proxyData);
                    webUtils.CurrentWebServiceProfile = profile;

                    using (var form = new ManageKeysFrm(owner, webUtils, statusItems))
                    {
                        string status = null;
                        form.Search(ref status);
                        Assert.False(string.IsNullOrEmpty(status));
                    }
                }
            }
            finally
            {
                listener.Stop();
            }

            // The search ran online and, finding no key, once more on the offline activations.
            lock (requests)
            {
                Assert.True(requests.Count >= 2);
                Assert.All(requests, path => Assert.Contains(StringTable.GetString2(679398), path));
            }
        }
    }
}
