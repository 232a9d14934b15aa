using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrameTix;
using PelreBex;
using QlmServerUtils;
using QuickLicenseMgr;
using Xunit;

namespace Qlm.Tests
{
    // Defining a product (NewProductFrm, saved to the products file) as the console runs
    // without a key: the licence state the start gives (LicenseInvalid) refuses both the new-product and the
    // save command before anything is defined or written. The test does not change that state.
    [Collection("WinForms")]
    public class DefineProductTests
    {
        [Fact]
        public void AnUnlicensedConsoleRefusesToDefineAndSaveAProduct()
        {
            if (TelroNex.m_evtLog == null)
                ConsoleStart.Initialize();
            string folder = Path.Combine(Path.GetTempPath(), "qlm-products-" + Guid.NewGuid().ToString("N"));
            string productsFile = Path.Combine(folder, "products.xml");
            string savedProductsFile = QlmApp.ProductsFile;
            QlmApp.ProductsFile = productsFile;
            int productsBefore = QlmApp.productMgr.Products.Count;
            List<string> messages = new List<string>();
            bool newProductFormOpened = false;

            // The refusals are message boxes: a timer closes every window the commands open.
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (open is NewProductFrm)
                    {
                        newProductFormOpened = true;
                        open.Close();
                    }
                    else if (!(open is DefineProductsFrm))
                    {
                        messages.Add(open.Text);
                        open.Close();
                    }
                }
            };
            try
            {
                Assert.Equal(TelroNex.ELicenseState.LicenseInvalid, TelroNex.LicenseStatus);
                using (DefineProductsFrm form = new DefineProductsFrm(null))
                {
                    form.Shown += (s, e) =>
                    {
                        closer.Start();
                        form.barBtnNew_ItemClick(form, null);
                        form.barBtnSave_ItemClick(form, null);
                        closer.Stop();
                        form.Close();
                    };
                    form.ShowDialog();
                }

                Assert.False(newProductFormOpened);
                Assert.Equal(2, messages.Count(m => m == TelroNex.PRODUCT_NAME));
                Assert.Equal(productsBefore, QlmApp.productMgr.Products.Count);
                Assert.False(File.Exists(productsFile));
            }
            finally
            {
                closer.Dispose();
                QlmApp.ProductsFile = savedProductsFile;
            }
        }

        [Fact]
        public void AProductIdThatIsNotANumberFailsValidationWithAMessage()
        {
            if (TelroNex.m_evtLog == null)
                ConsoleStart.Initialize();
            object[] args = { true, null };
            Exception failure = null;
            bool valid = true;
            using (DefineProductsFrm form = new DefineProductsFrm(null))
            {
                form.Shown += (s, e) =>
                {
                    FormFields.Field<DevExpress.XtraEditors.TextEdit>(form, "nameEdit").Text = "Demo";
                    FormFields.Field<DevExpress.XtraEditors.TextEdit>(form, "htmlEdit2").Text = "1";
                    FormFields.Field<DevExpress.XtraEditors.TextEdit>(form, "htmlEdit1").Text = "0";
                    FormFields.Field<DevExpress.XtraEditors.TextEdit>(form, "buildNumberEdit").Text = "";
                    try
                    {
                        valid = (bool)typeof(DefineProductsFrm).GetMethod("ValidateAndSave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, args);
                    }
                    catch (Exception ex) { failure = ex.InnerException ?? ex; }
                    form.Close();
                };
                form.ShowDialog();
            }

            Assert.Null(failure);
            Assert.False(valid);
            Assert.False(string.IsNullOrEmpty((string)args[1]));
        }
    }
}
