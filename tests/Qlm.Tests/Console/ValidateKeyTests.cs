using System;
using System.Windows.Forms;
using DrameTix;
using EvmeVia;
using QlmLicenseLib;
using QlmServerUtils;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so the forms and the shared
    /// QlmApp.productMgr are not used concurrently.
    /// </summary>
    [Collection("WinForms")]
    public class ValidateKeyTests
    {
        [Fact]
        public void AlteredOrEmptyKeyIsRefusedWithTheLibrarysMessageOnThePage()
        {
            // The product as the console defines it, with its key pair, and a key made for it.
            new IsCrypto().GenerateKeyPair(out string privateKey, out string publicKey);
            QlmProduct product = new QlmProduct("Demo", 7, 1, 0, "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}",
                Guid.NewGuid().ToString("B"), string.Empty, DateTime.Now, DateTime.Now, Guid.NewGuid().ToString());
            product.PrivateKey = privateKey;
            product.PublicKey = publicKey;
            QlmLicense maker = new QlmLicense { PrivateKey = privateKey, PublicKey = publicKey };
            Assert.True(maker.DefineProduct(product.ID, product.Name, product.MajorVersion, product.MinorVersion, product.EncryptionKey, product.GUID));
            string key = maker.CreateLicenseKeyEx(ELicenseType.PermanentActivation, string.Empty);
            // Swapping 'B' and 'C' guarantees the first character differs from the made key while
            // the rest stays the same.
            string altered = (key[0] == 'B' ? "C" : "B") + key.Substring(1);

            // The product goes into the shared product manager so the form's list offers it. The
            // finally removes it again so other tests don't see it.
            Assert.True(QlmApp.productMgr.AddProduct(product));
            try
            {
                string alteredStatus = null, emptyStatus = null, alteredShown = null, emptyShown = null;
                object selected = null;
                using (ValidateKeyFrm form = new ValidateKeyFrm())
                {
                    // The work runs in Shown so the controls exist and are loaded. Closing the
                    // form from there lets ShowDialog return.
                    form.Shown += (s, e) =>
                    {
                        // Checked below with Assert.Same: the form must select the product just
                        // added without being told to.
                        selected = Field<ComboBox>(form, "cboProducts").SelectedItem;
                        TextBox keyBox = Field<TextBox>(form, "txtLicenseKey");
                        Label status = Field<Label>(form, "lblStatus");
                        Field<TextBox>(form, "txtComputerID").Text = "PC-01";
                        keyBox.Text = altered;
                        // ValidateKey both returns its text and writes it to the status label, and
                        // the test compares both.
                        alteredStatus = form.ValidateKey();
                        alteredShown = status.Text;
                        keyBox.Text = string.Empty;
                        emptyStatus = form.ValidateKey();
                        emptyShown = status.Text;
                        form.Close();
                    };
                    form.ShowDialog();
                }

                // The page shows what the licence library answers for this product's key: a refusal.
                string refused = maker.ValidateLicenseEx2(altered, "PC-01", true, false);
                // Only the EKeyInvalid bit is tested; other status bits may be set with it.
                Assert.Equal(ELicenseStatus.EKeyInvalid, maker.GetStatus() & ELicenseStatus.EKeyInvalid);
                string refusedEmpty = maker.ValidateLicenseEx2(string.Empty, "PC-01", true, false);
                Assert.Same(product, selected);
                Assert.NotEmpty(refused);
                Assert.Equal(refused, alteredShown);
                Assert.Equal(alteredShown, alteredStatus);
                Assert.Equal(refusedEmpty, emptyShown);
                Assert.Equal(emptyShown, emptyStatus);
                // The two refusals differ, so the page shows each answer rather than one fixed
                // message.
                Assert.NotEqual(alteredShown, emptyShown);
            }
            finally
            {
                QlmApp.productMgr.RemoveProduct(product);
            }
        }
    }
}
