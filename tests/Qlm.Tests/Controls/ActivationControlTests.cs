using System;
using System.IO;
using System.Windows.Forms;
using QlmControls;
using QlmLicenseLib;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class ActivationControlTests
    {
        // The console's licence form (DrameTix.LicenseActivationFrm) hosts the control with computer-bound keys kept in a file
        // and takes a report as licensed only when its status is EKeyPermanent, or EKeyDemo with at most EKeyExpired.
        [Fact]
        public void OfflineActivationRefusesAMissingOrForeignKeyAndStoresNothing()
        {
            // A unique folder per run holds any keys the control would store. It is deleted with
            // its contents in the finally.
            string folder = Path.Combine(Path.GetTempPath(), "qlm-activation-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string missing = null, foreign = null;
            bool stored = false, reportedLicensed = false;
            try
            {
                using (Form form = new Form())
                using (QlmActivationControl control = new QlmActivationControl())
                {
                    control.QlmLicenseType = QlmBaseControl.LicenseType.ComputerDefined;
                    control.QlmStoreKeysLocation = EStoreKeysTo.EFileCommonData;
                    control.QlmStoreKeysOptions = EStoreKeysOptions.EStoreKeysPerUser;
                    control.QlmStoreKeysCommonDataFolder = folder;
                    control.QlmProductName = "Demo";
                    control.QlmMajorVersion = 5;
                    // Any attempt to write keys sets the flag, and the test requires it to stay
                    // false.
                    control.QlmWriteKeys += (s, e) => stored = true;
                    // Same rule as the console's form: permanent, or demo with at most the expired
                    // bit. OR-ing means one licensed report from either attempt fails the test.
                    control.QlmActivate += (s, e) => reportedLicensed |= e.status == ELicenseStatus.EKeyPermanent
                        || (e.status & ~ELicenseStatus.EKeyExpired) == ELicenseStatus.EKeyDemo;
                    form.Controls.Add(control);
                    form.Shown += (s, e) =>
                    {
                        Label result = Field<Label>(control, "labelResult");
                        // Offline mode, so activation does not contact a server.
                        Field<RadioButton>(control, "radioOffline").Checked = true;
                        // First attempt with both key fields empty.
                        control.Activate(control, EventArgs.Empty);
                        missing = result.Text;
                        // Keys not made for product "Demo" version 5, so validation must refuse
                        // them.
                        Field<TextBox>(control, "keyLicenseKey").Text = "A0B1C2-D3E4F5-G6H7I8-J9K0L1";
                        Field<TextBox>(control, "keyComputerKey").Text = "M2N3O4-P5Q6R7-S8T9U0";
                        control.Activate(control, EventArgs.Empty);
                        foreign = result.Text;
                        form.Close();
                    };
                    form.ShowDialog();
                }

                Assert.Equal("LicenseKeyRequired", missing);
                Assert.NotNull(foreign);
                Assert.NotEqual("LicenseValid", foreign);
                Assert.False(stored);
                Assert.False(reportedLicensed);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
