using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;

namespace IsBrowserUtils
{
    /// <summary>
    /// A window holding an embedded browser, used by the main form for help pages and the chat.
    /// </summary>
    public class IsWebBrowserFrm : Form
    {
        public WebBrowser axWebBrowser2;
        private bool hideToolbar;

        public IsWebBrowserFrm()
        {
            axWebBrowser2 = new WebBrowser();
            axWebBrowser2.Name = "axWebBrowser2";
            axWebBrowser2.Dock = DockStyle.Fill;
            axWebBrowser2.ScriptErrorsSuppressed = true;
            Controls.Add(axWebBrowser2);
            Name = "IsWebBrowserFrm";
        }

        public bool IsChatMode { get; set; }

        public bool HideToolbar
        {
            get { return hideToolbar; }
            set { hideToolbar = value; }
        }
    }

    /// <summary>
    /// Opens addresses in the default browser or in the embedded one.
    /// </summary>
    public static partial class BrowserMethods
    {
        public static void OpenDefaultBrowserWithUrlParams(string url, string parameters, bool waitForExit, ProcessWindowStyle windowStyle, bool useShellExecute = true)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(url + parameters);
            startInfo.UseShellExecute = useShellExecute;
            startInfo.WindowStyle = windowStyle;
            using (Process process = Process.Start(startInfo))
            {
                if (waitForExit && process != null)
                {
                    process.WaitForExit();
                }
            }
        }

        /// <summary>Opens the default mail client with a new message to the address.</summary>
        public static void OpenMailClient(string address, string subject, string body)
        {
            OpenDefaultBrowserWithUrlParams("mailto:" + address, "?subject=" + Uri.EscapeDataString(subject ?? string.Empty) + "&body=" + Uri.EscapeDataString(body ?? string.Empty), false, ProcessWindowStyle.Normal, true);
        }

        public static void SetUrl(WebBrowser browser, string url)
        {
            browser.Navigate(url);
        }

        /// <summary>Brings the browser window up beside its owner.</summary>
        public static void SetupBrowserWithUrl(Form owner, IsWebBrowserFrm browserForm)
        {
            browserForm.Show();
            browserForm.BringToFront();
        }

        /// <summary>
        /// Requests the address; when the request fails, url receives the address that could not
        /// be loaded.
        /// </summary>
        public static void SendGETRequestUrl(string address, ref string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
                request.Method = "GET";
                using (request.GetResponse())
                {
                }
            }
            catch (Exception)
            {
                url = address;
            }
        }
    }
}
