using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using QlmControls.v10;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class CheckForUpdatesDialogTests
    {
        // Clicks the button on the shown dialog, closes each message box the click opens (recording its
        // caption and text: Mono's message box keeps the text in a field of its form), then closes the dialog.
        private static List<string> ClickAndCollectMessages(QlmCheckForUpdatesFrm form, string buttonName)
        {
            List<string> messages = new List<string>();
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    messages.Add(open.Text);
                    messages.AddRange(open.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(open)).Where(t => !string.IsNullOrEmpty(t)));
                    open.Close();
                }
            };
            form.Shown += (s, e) =>
            {
                closer.Start();
                Field<Button>(form, buttonName).PerformClick();
                closer.Stop();
                form.Close();
            };
            form.ShowDialog();
            closer.Dispose();
            return messages;
        }

        // Signing in to OneDrive from a form's thread (one with a synchronization context) returns instead of waiting on itself.
        [Fact]
        public void OneDriveSignInFromAFormThreadReturns()
        {
            var thread = new System.Threading.Thread(() =>
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                try { new QlmCloudDrive.QlmOneDrive(Guid.Empty.ToString(), false); }
                catch (Exception) { }
            }) { IsBackground = true };
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(30000));
        }

        [Fact]
        public void AnUpdateOfferedOverPlainHttpIsRefusedAndNoDownloadStarts()
        {
            using (QlmCheckForUpdatesFrm form = new QlmCheckForUpdatesFrm(null, "2.0", "http://localhost/setup.exe", "<p>notes</p>", false))
            {
                List<string> messages = ClickAndCollectMessages(form, "btnDownload");

                // The form's own refusal: caption and text are hidden strings, read here as their placeholders.
                Assert.Equal("InstanceHolder476", messages.First());
                Assert.Contains("InstanceHolder498", messages);
                Assert.True(Field<Button>(form, "btnDownload").Enabled);
                Assert.False(Field<Control>(form, "progressBar").Visible);
                Assert.False(Field<Button>(form, "btnInstall").Visible);
            }
        }

        // The download names an existing file and the user keeps it (No): the dialog still ends with Install shown.
        [Fact]
        public void KeepingAnExistingFileTheDownloadNamesStillOffersInstall()
        {
            string folder = Path.Combine(Path.GetTempPath(), "qlm-update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "setup.exe"), "older");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            new System.Threading.Thread(() =>
            {
                // The file name header (its name and parts are hidden strings, here their placeholders).
                HttpListenerContext context = server.GetContext();
                context.Response.Headers.Add("s92539", "s92433; s92527=setup.exe;");
                context.Response.OutputStream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                context.Response.Close();
            }) { IsBackground = true }.Start();
            bool installShown = false;
            try
            {
                using (QlmCheckForUpdatesFrm form = new QlmCheckForUpdatesFrm(null, "2.0", "https://localhost/setup.exe", "<p>notes</p>", false))
                {
                    // The form's web client fetches the file; its completion then runs as the client raises it.
                    string downloaded = Path.Combine(folder, "download.exe");
                    Field<WebClient>(form, "webClient").DownloadFile("http://127.0.0.1:" + port + "/setup.exe", downloaded);
                    form.GetType().GetField("downloadedFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, downloaded);
                    Timer answer = new Timer { Interval = 100 };
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) open.DialogResult = DialogResult.No;
                    };
                    form.Shown += (s, e) =>
                    {
                        answer.Start();
                        form.GetType().GetMethod("webClient_DownloadFileCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(form, new object[] { form, new System.ComponentModel.AsyncCompletedEventArgs(null, false, null) });
                        answer.Stop();
                        installShown = Field<Button>(form, "btnInstall").Visible;
                        form.Close();
                    };
                    form.ShowDialog();
                    answer.Dispose();
                }

                Assert.True(installShown);
                Assert.Equal("older", File.ReadAllText(Path.Combine(folder, "setup.exe")));
            }
            finally
            {
                server.Close();
                Directory.Delete(folder, true);
            }
        }
    }
}
