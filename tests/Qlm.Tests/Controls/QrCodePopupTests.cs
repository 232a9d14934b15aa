using System;
using System.Reflection;
using QlmControls.v10;
using QlmLicenseLib;
using Xunit;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class QrCodePopupTests
    {
        // The pop-up draws its code on Load from this link; drawing itself measures the screen through gdi32's
        // CreateDC, which Mono lacks, so the test reads the link the code is made from.
        [Fact]
        public void TheLinkIsMadeFromTheCallersDataWithOneDownloadFlagAndTheCustomersDetails()
        {
            QlmWizardControl wizard = new QlmWizardControl();
            wizard.license = new QlmLicense();
            wizard.IssuedToEmailField = "ann@example.org";
            wizard.UserLimitField = "5";
            wizard.CustomerInformation.CustomerName.Text = "Ann";
            wizard.CustomerInformation.CustomerFax.Text = "555-01";

            using (QlmScanQrCodeFrm form = new QlmScanQrCodeFrm(wizard, "Scan", "http://127.0.0.1:8080/qlm/", "reactivate.aspx", true, true))
            {
                // Private field read by reflection; renaming it in QlmScanQrCodeFrm makes GetField
                // return null and the test throw.
                string link = (string)typeof(QlmScanQrCodeFrm).GetField("qrCodeLinkedText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

                // The code is computed as the form does, from the e-mail and the licence's product
                // ID.
                string code = QwCodes.GenerateCode("", "ann@example.org", wizard.license.ProductID, DateTime.Now);
                // Expected link: the base format filled with address, page, e-mail, user limit,
                // code and machine name, then exactly one download flag, then the name and fax
                // parts.
                string expected = string.Format(StringTable.GetString2(79345), "http://127.0.0.1:8080/qlm/", "reactivate.aspx", "",
                        "ann@example.org", "", "", "5", code, Environment.MachineName)
                    + "&lic=download"
                    + string.Format(StringTable.GetString2(94204), "Ann")
                    + string.Format(StringTable.GetString2(93358), "555-01");
                Assert.Equal(expected, link);
                // The download flag must appear only in its "&lic=" form.
                Assert.DoesNotContain("&prop=download", link);
            }
        }
    }
}
