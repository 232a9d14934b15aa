using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using QlmServerUtils;
using QlmWeb;

namespace Qlm.Tests
{
    // The licence server is not in this code: a listener on this machine takes the requests and
    // refuses them, and the console's web utilities are joined to it as the main window does.
    internal sealed class LocalLicenceServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<string> requests = new List<string>();

        public LocalLicenceServer(int statusCode = 503)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context = listener.GetContext();
                        lock (requests) requests.Add(context.Request.Url.AbsolutePath);
                        context.Response.StatusCode = statusCode;
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public int Port { get; }

        public string[] Requests
        {
            get { lock (requests) return requests.ToArray(); }
        }

        /// <summary>
        /// As the main window connects: the console's web utilities (connectivity not validated),
        /// then the profile whose address names this machine (REST path).
        /// </summary>
        public QlmWebUtils Connect(Form owner, StatusBarItems statusItems)
        {
            ConsoleStart.Initialize();
            var webUtils = new QlmWebUtils(owner, string.Empty, null, statusItems, false, false);
            var profile = new WebServiceProfile { Name = "local", Url = "http://127.0.0.1:" + Port + "/" + StringTable.GetString2(679398) + "/" };
            webUtils.DataConnection = new global::QlmUIUtils.QlmDataConnection(profile, QlmLicenseLib.QlmProxyData.proxyData);
            webUtils.CurrentWebServiceProfile = profile;
            return webUtils;
        }

        public static StatusBarItems NewStatusItems()
        {
            return new StatusBarItems { statusBarStaticTotal = new BarStaticItem(), statusBarProgress = new BarEditItem() };
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
