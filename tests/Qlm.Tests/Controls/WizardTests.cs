using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QlmControls.v10;
using QlmLicenseLib;
using Xunit;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class WizardTests
    {
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        private static Control Page(QlmWizardControl wizard, string page, string control)
        {
            return (Control)Field(Field(wizard, page), control);
        }

        // The wizard hosted in a protected application's form, its keys kept in a folder of its own and its licence server
        // address taken from a setting of this machine (here a listener on 127.0.0.1 that answers with a server error).
        private static void RunWizard(string serverUrl, string folder, Action<QlmWizardControl> steps)
        {
            using (Form form = new Form { Width = 780, Height = 600 })
            using (QlmWizardControl wizard = new QlmWizardControl { Dock = DockStyle.Fill })
            {
                // As a host form's designer code does: the settings between BeginInit and EndInit, then the keys loaded.
                ((System.ComponentModel.ISupportInitialize)wizard).BeginInit();
                wizard.QlmProductID = 1;
                wizard.QlmProductName = "Demo";
                wizard.QlmMajorVersion = 1;
                wizard.QlmStoreKeysLocation = EStoreKeysTo.EFileCommonData;
                wizard.QlmStoreKeysCommonDataFolder = folder;
                wizard.QlmWebServiceUrl = serverUrl;
                form.Controls.Add(wizard);
                ((System.ComponentModel.ISupportInitialize)wizard).EndInit();
                Exception failure = null;
                form.Shown += (s, e) =>
                {
                    try { wizard.LoadData(); steps(wizard); } catch (Exception ex) { failure = ex; }
                    // Mono raises Shown here before its modal loop takes the form's handle: the form closes from the loop.
                    var closer = new System.Windows.Forms.Timer { Interval = 1 };
                    closer.Tick += (t, a) => { closer.Stop(); closer.Dispose(); form.Close(); };
                    closer.Start();
                };
                form.ShowDialog();
                if (failure != null) throw failure;
            }
        }

        // A missing key is refused, and an offline pair (activation key and computer key) that QlmLicense does not
        // validate is refused: the activation is not completed, nothing is reported as licensed and nothing is stored.
        [Fact]
        public void TheWizardRefusesAMissingKeyAndAnOfflinePairTheLicenceDoesNotValidate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "qlm-wizard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string missing = null, offline = null, storedKey = "x", storedComputerKey = "x";
            bool completed = true, reportedLicensed = false;
            try
            {
                RunWizard("http://127.0.0.1:9/" + StringTable.GetString2(679398) + "/", folder, wizard =>
                {
                    // The attempt is reported with its status; licensed is a permanent key, or a demo one at most expired.
                    wizard.QlmActivate += (s, e) => reportedLicensed |= e.status == ELicenseStatus.EKeyPermanent
                        || (e.status & ~ELicenseStatus.EKeyExpired) == ELicenseStatus.EKeyDemo;
                    Page(wizard, "onlineActivationPage", "emailTextBox").Text = string.Empty;
                    wizard.ActivateOnline();
                    missing = Page(wizard, "onlineActivationPage", "lblPasswordMessage").Text;

                    Page(wizard, "offlineActivationPage", "ActivationKeyBox").Text = "A0B1C2-D3E4F5-G6H7I8-J9K0L1";
                    Page(wizard, "offlineActivationPage", "SecondaryCodeBox").Text = "M2N3O4-P5Q6R7-S8T9U0";
                    wizard.ActivateOffline(wizard, EventArgs.Empty);
                    offline = Page(wizard, "offlineActivationPage", "StatusLabel").Text;
                    completed = (bool)Field(wizard, "activationCompleted");
                    wizard.license.ReadKeys(ref storedKey, ref storedComputerKey);
                });

                Assert.Equal("LicenseKeyRequired", missing);
                Assert.False(string.IsNullOrEmpty(offline));
                Assert.NotEqual(missing, offline);
                Assert.False(completed);
                Assert.False(reportedLicensed);
                Assert.True(string.IsNullOrEmpty(storedKey) && string.IsNullOrEmpty(storedComputerKey));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // The online activation goes to the address of the setting (the library's REST path) and, when the server answers
        // with an error, ends in the wizard's error path: the failure page shows the server's error, nothing is completed.
        [Fact]
        public void OnlineActivationCallsTheSettingsAddressAndEndsInTheErrorPathWhenTheServerFails()
        {
            var server = new LocalLicenceServer(500);
            string folder = Path.Combine(Path.GetTempPath(), "qlm-wizard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string result = null, heading = null;
            bool completed = true;
            try
            {
                RunWizard("http://127.0.0.1:" + server.Port + "/" + StringTable.GetString2(679398) + "/", folder, wizard =>
                {
                    Page(wizard, "onlineActivationPage", "emailTextBox").Text = "A0B1C2-D3E4F5-G6H7I8-J9K0L1";
                    wizard.ActivateOnline();
                    result = Page(wizard, "onlineActivationPage", "lblPasswordMessage").Text;
                    heading = Page(wizard, "onlineActivationPage", "lblActivationHeading").Text;
                    completed = (bool)Field(wizard, "activationCompleted");
                });

                Assert.NotEmpty(server.Requests);
                Assert.All(server.Requests, path => Assert.Contains(StringTable.GetString2(679398), path));
                Assert.False(completed);
                Assert.Equal("ActivationFailed", heading);
                Assert.Contains("500", result);
            }
            finally
            {
                server.Dispose();
                Directory.Delete(folder, true);
            }
        }

        // A host whose close callback closes the host again, which tells the wizard to close while the callback runs:
        // the callback runs once.
        [Fact]
        public void TheCloseCallbackRunsOnceWhenItClosesTheHostAgain()
        {
            using (QlmWizardControl wizard = new QlmWizardControl())
            {
                int calls = 0;
                wizard.QlmClose += () => { if (++calls < 3) wizard.OnQlmClose(wizard, EventArgs.Empty); };
                wizard.OnQlmClose(wizard, EventArgs.Empty);
                Assert.Equal(1, calls);
            }
        }

        // The wizard in a panel of a form, pressed at (10, 5) and dragged to (12, 9): it moves by (2, 4) within the panel.
        [Fact]
        public void DraggingTheWizardInsideAPanelMovesItByTheCursorsStep()
        {
            using (Form form = new Form { Width = 900, Height = 700 })
            using (Panel panel = new Panel { Left = 100, Top = 80, Width = 800, Height = 600 })
            using (QlmWizardControl wizard = new QlmWizardControl { Left = 40, Top = 30 })
            {
                panel.Controls.Add(wizard);
                form.Controls.Add(panel);
                System.Drawing.Point moved = System.Drawing.Point.Empty;
                form.Shown += (s, e) =>
                {
                    MethodInfo begin = wizard.GetType().GetMethod("BeginDrag", BindingFlags.Instance | BindingFlags.NonPublic);
                    MethodInfo drag = wizard.GetType().GetMethod("DragWindow", BindingFlags.Instance | BindingFlags.NonPublic);
                    begin.Invoke(wizard, new object[] { wizard, new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0) });
                    drag.Invoke(wizard, new object[] { wizard, new MouseEventArgs(MouseButtons.Left, 0, 12, 9, 0) });
                    moved = wizard.Location;
                    var closer = new System.Windows.Forms.Timer { Interval = 1 };
                    closer.Tick += (t, a) => { closer.Stop(); closer.Dispose(); form.Close(); };
                    closer.Start();
                };
                form.ShowDialog();

                Assert.Equal(new System.Drawing.Point(42, 34), moved);
            }
        }

        // After three pages, going back shows the second of them.
        [Fact]
        public void GoingBackFromTheThirdVisitedPageShowsTheSecond()
        {
            string folder = Path.Combine(Path.GetTempPath(), "qlm-wizard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            object second = null, shown = null;
            try
            {
                RunWizard("http://127.0.0.1:9/" + StringTable.GetString2(679398) + "/", folder, wizard =>
                {
                    MethodInfo goToPage = wizard.GetType().GetMethod("GoToPage", BindingFlags.Instance | BindingFlags.NonPublic);
                    foreach (int page in new[] { 1, 2, 3 }) goToPage.Invoke(wizard, new object[] { page });
                    second = ((System.Collections.IList)Field(wizard, "wizardPages"))[2];
                    wizard.GetType().GetMethod("GoToPreviousPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null);
                    shown = Field(wizard, "currentPage");
                });

                Assert.Same(second, shown);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
