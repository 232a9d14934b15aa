using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;
using QlmWeb;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    // Editing a licence and the e-commerce providers: the forms as the key list opens them;
    // nothing here reaches a licence server (the profile has no address, the provider none).
    [Collection("WinForms")]
    public class LicenceFormsTests
    {
        /// <summary>
        /// Invokes a private instance method by name. Out arguments come back in the args array. A
        /// renamed method makes GetMethod return null and the call throw.
        /// </summary>
        private static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        [Fact]
        public void EditingALicenceRefusesAMissingActivationKey()
        {
            ConsoleStart.Initialize();
            // The key list's connection once the server's lists are in (here: no organisations).
            QlmDataConnection connection = new QlmDataConnection(new WebServiceProfile(), null);
            // An empty organisation manager stands for a server that has no organisations.
            connection.orgMgr = new QlmOrganizationMgr(null);
            LicenseInfo licence = new LicenseInfo { ActivationKey = string.Empty, ProductName = "Demo", NumLicenses = 1, AvailableLicenses = 1 };
            string missing = null, accepted = null;
            bool missingOk = true, acceptedOk = false;
            using (EditLicenseFrm form = new EditLicenseFrm(connection, licence, QlmApp.DefaultEngineVersion))
            {
                form.Shown += (s, e) =>
                {
                    // ValidateData writes its message into args[0]. A new array is used for each
                    // call.
                    object[] args = { null };
                    missingOk = (bool)Call(form, "ValidateData", args);
                    missing = (string)args[0];
                    // A key in five dashed groups must be accepted; if not, the returned message
                    // becomes the assert text.
                    Field<TextEdit>(form, "txtActivationKey").Text = "A1B2C-D3E4F-G5H6J-K7L8M";
                    args = new object[] { null };
                    acceptedOk = (bool)Call(form, "ValidateData", args);
                    accepted = (string)args[0];
                    form.Close();
                };
                form.ShowDialog();
            }

            Assert.False(missingOk);
            Assert.Equal("The Activation Key is required.", missing);
            Assert.True(acceptedOk, accepted);
        }

        [Fact]
        public void AProviderEditedInTheFormChangesAndAnAddressWithAReservedCharacterIsRefused()
        {
            ConsoleStart.Initialize();
            QlmWebUtils webUtils = new QlmWebUtils(null, string.Empty, null, null, false, false);
            QlmProvidersMgr providers = new QlmProvidersMgr();
            QlmProvider provider = new QlmProvider("Store", string.Empty, string.Empty, "user", "secret", false, true,
                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            providers.Providers.Add(provider);
            bool refusedCancel = false, plainCancel = true;
            using (EditProvidersFrm form = new EditProvidersFrm(providers, webUtils))
            {
                form.Shown += (s, e) =>
                {
                    Field<TextEdit>(form, "edName").Text = "Store 2";
                    // The '&' in the query is the reserved character that must make validation
                    // cancel.
                    Field<TextEdit>(form, "edUrl").Text = "https://store.example/callback?a=1&b=2";
                    CancelEventArgs check = new CancelEventArgs();
                    // The handler is called directly with a fresh CancelEventArgs, as the test
                    // never moves focus to trigger validation.
                    Call(form, "OnTxtUrlValidating", form, check);
                    refusedCancel = check.Cancel;
                    // The last text set is the accepted one, and it is the one expected on the
                    // provider after closing.
                    Field<TextEdit>(form, "edUrl").Text = "https://store.example/callback";
                    check = new CancelEventArgs();
                    Call(form, "OnTxtUrlValidating", form, check);
                    plainCancel = check.Cancel;
                    form.Close();
                };
                form.ShowDialog();
            }

            // The edits land on the provider object itself, read after the form has closed.
            Assert.Equal("Store 2", provider.ProviderName);
            Assert.Equal("https://store.example/callback", provider.Url);
            Assert.True(refusedCancel);
            Assert.False(plainCancel);
        }
    }
}
