using System;
using System.Windows.Forms;
using DrameTix;
using QlmLicenseLib;
using QlmServerUtils;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    // Key generation itself cannot run here: the generate command parses two hidden strings as
    // version numbers (StringTable 40130, 40105) before it checks any field, and the placeholder
    // table makes that parse fail. What runs is the form's side of the required field.
    [Collection("WinForms")]
    public class GenerateKeysTests
    {
        /// <summary>
        /// Selects the entry whose LicenseType field, read by reflection, equals type; if none
        /// matches, the test fails naming the type instead of keeping the earlier choice.
        /// </summary>
        private static void Choose(ComboBox licenseTypes, ELicenseType type)
        {
            for (int i = 0; i < licenseTypes.Items.Count; i++)
            {
                object choice = licenseTypes.Items[i];
                if ((ELicenseType)choice.GetType().GetField("LicenseType").GetValue(choice) == type)
                {
                    licenseTypes.SelectedIndex = i;
                    return;
                }
            }
            Assert.Fail("no licence type " + type);
        }

        [Fact]
        public void OnlyDefinedProductsAreOfferedAndTheComputerFieldOpensForTheTypesThatNeedIt()
        {
            // Both products go into the shared QlmApp.productMgr with distinct IDs and GUIDs, and
            // the finally removes them so later tests do not see them.
            QlmProduct product = new QlmProduct("Demo", 7, 1, 0, "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}",
                Guid.NewGuid().ToString("B"), string.Empty, DateTime.Now, DateTime.Now, Guid.NewGuid().ToString());
            QlmProduct deleted = new QlmProduct("Gone", 8, 1, 0, "{5E3F0C2A-1B7D-4C2E-9A11-0D6F3B8E7C21}",
                Guid.NewGuid().ToString("B"), string.Empty, DateTime.Now, DateTime.Now, Guid.NewGuid().ToString());
            deleted.Status = QlmProduct.EProductStatus.Deleted;
            Assert.True(QlmApp.productMgr.AddProduct(product));
            Assert.True(QlmApp.productMgr.AddProduct(deleted));
            try
            {
                // Each flag starts at the opposite of its expected value, so the asserts fail if
                // the Shown handler never runs.
                bool listsProduct = false, listsDeleted = true;
                bool forComputerName = false, forComputerKey = false, forGeneric = true, forActivation = true;
                using (GenerateKeysFrm form = new GenerateKeysFrm())
                {
                    // The checks run in Shown, after the form has loaded; Close ends the modal
                    // loop so ShowDialog returns.
                    form.Shown += (s, e) =>
                    {
                        ComboBox products = Field<ComboBox>(form, "cmbProduct");
                        listsProduct = products.Items.Contains(product);
                        listsDeleted = products.Items.Contains(deleted);
                        products.SelectedItem = product;

                        ComboBox types = Field<ComboBox>(form, "cmbLicenseType");
                        Control computer = Field<Control>(form, "txtEditInfo");
                        Choose(types, ELicenseType.ComputerName);
                        forComputerName = computer.Enabled;
                        Choose(types, ELicenseType.PermanentGeneric);
                        forGeneric = computer.Enabled;
                        Choose(types, ELicenseType.PermanentComputerKey);
                        forComputerKey = computer.Enabled;
                        Choose(types, ELicenseType.Activation);
                        forActivation = computer.Enabled;
                        form.Close();
                    };
                    form.ShowDialog();
                }

                Assert.True(listsProduct);
                Assert.False(listsDeleted);
                Assert.True(forComputerName);
                Assert.True(forComputerKey);
                Assert.False(forGeneric);
                Assert.False(forActivation);
            }
            finally
            {
                QlmApp.productMgr.RemoveProduct(product);
                QlmApp.productMgr.RemoveProduct(deleted);
            }
        }
    }
}
