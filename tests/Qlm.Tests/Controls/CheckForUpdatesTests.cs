using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QlmControls.v10;
using Xunit;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class CheckForUpdatesTests
    {
        private static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // The update's download source is a file on this machine (the form accepts file and https addresses only).
        [Fact]
        public void DownloadFetchesTheUpdateAndOffersToInstallIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), "qlm-update-" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(folder, "source");
            string target = Path.Combine(folder, "target");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(target);
            string setup = Path.Combine(source, "DemoSetup.msi");
            File.WriteAllText(setup, "setup bytes 2.0");
            string previous = Environment.CurrentDirectory;
            bool installOffered = false;
            try
            {
                // No download folder is configured on this machine, so the file lands in the current folder.
                Environment.CurrentDirectory = target;
                using (QlmCheckForUpdatesFrm form = new QlmCheckForUpdatesFrm(null, "2.0", new Uri(setup).AbsoluteUri, "<p>2.0</p>", false))
                using (System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    DateTime deadline = DateTime.Now.AddSeconds(20);
                    poll.Tick += (s, e) =>
                    {
                        installOffered = Field<Control>(form, "btnInstall").Visible;
                        if (installOffered || DateTime.Now > deadline)
                        {
                            poll.Stop();
                            form.Close();
                        }
                    };
                    form.Shown += (s, e) =>
                    {
                        Field<Button>(form, "btnDownload").PerformClick();
                        poll.Start();
                    };
                    form.ShowDialog();
                }

                Assert.True(installOffered);
                Assert.Equal("setup bytes 2.0", File.ReadAllText(Path.Combine(target, "DemoSetup.msi")));
            }
            finally
            {
                Environment.CurrentDirectory = previous;
                Directory.Delete(folder, true);
            }
        }
    }
}
