using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;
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
            string[] requests;
            using (var server = new LocalLicenceServer())
            using (var owner = new Form())
            {
                var statusItems = LocalLicenceServer.NewStatusItems();
                QlmWebUtils webUtils = server.Connect(owner, statusItems);

                using (var form = new ManageKeysFrm(owner, webUtils, statusItems))
                {
                    string status = null;
                    form.Search(ref status);
                    Assert.False(string.IsNullOrEmpty(status));
                }
                requests = server.Requests;
            }

            // The search ran online and, finding no key, once more on the offline activations.
            Assert.True(requests.Length >= 2);
            Assert.All(requests, path => Assert.Contains(StringTable.GetString2(679398), path));
        }

        [Fact]
        public void AGridLayoutOfAHelperWithoutASaveFolderIsSavedInTheUserFolder()
        {
            using (var userFolder = new TempUserFolder("qlm-layouts-"))
            using (var grid = new GridControl())
            {
                grid.MainView = new GridView(grid);
                var helper = new QlmGridCustomizationHelper(grid, null, string.Empty, "ID", null);
                helper.SaveCustomizations("Mine");
                Assert.True(File.Exists(Path.Combine(userFolder.Path, "Mine.gr")));
            }
        }

        [Fact]
        public void APropertyTickedWithoutAValueLeavesNoEmptyGroupInTheAdvancedFilter()
        {
            ConsoleStart.Initialize();
            QlmProduct product = new QlmProduct("Demo", 7, 1, 0, "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}",
                Guid.NewGuid().ToString("B"), string.Empty, DateTime.Now, DateTime.Now, Guid.NewGuid().ToString());
            QlmProductProperty seats = QlmProductProperty.Create(Guid.NewGuid().ToString(), "Seats", "Limits", null, "int", string.Empty, EProductPropertyEnforce.None);
            product.ProductProperties.Properties.Add(seats);
            QlmProductMgr products = new QlmProductMgr();
            products.AddProduct(product);
            string filter = null;
            using (var form = new AdvancedFilterFrm(new QlmDataConnection(new WebServiceProfile(), null), products, string.Empty))
            {
                form.Shown += (s, e) =>
                {
                    // The user picks the product and ticks its property but types no value; the
                    // product and its versions stay enforced, as the form starts.
                    form.SelectedProductName = "Demo";
                    seats.Use = true;
                    filter = form.LicensesFilter;
                    form.Close();
                };
                form.ShowDialog();
            }

            Assert.Equal("ProductID = 7  AND MajorVersion = 1  AND MinorVersion = 0 ", filter);
        }

        [Fact]
        public void AUserGroupNamedAfterAnotherWithATrailingSpaceIsRefused()
        {
            ConsoleStart.Initialize();
            QlmUserGroupMgr groups = new QlmUserGroupMgr(null);
            groups.AddAffiliate(new QlmUserGroup { AffiliateID = "Gold", AffiliateName = "Gold" });
            QlmUserGroup silver = new QlmUserGroup { AffiliateID = "Silver", AffiliateName = "Silver" };
            groups.AddAffiliate(silver);
            CancelEventArgs validation = new CancelEventArgs();
            using (var form = new EditAffiliatesFrm(groups, new IsQueriesMgr(), "none", null))
            {
                // The user renames the Silver group "Gold " and leaves the name box.
                FormFields.Field<TextEdit>(form, "nameEdit").Text = "Gold ";
                typeof(EditAffiliatesFrm).GetField("m_Affiliate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, silver);
                typeof(EditAffiliatesFrm).GetMethod("ValidateName", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, validation });
            }

            Assert.True(validation.Cancel);
        }
    }
}
