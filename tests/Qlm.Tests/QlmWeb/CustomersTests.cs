using System;
using System.Reflection;
using System.Windows.Forms;
using QlmWeb;
using Xunit;

namespace Qlm.Tests
{
    // The customers page as the main window creates it, its search run from the ribbon.
    [Collection("WinForms")]
    public class CustomersTests
    {
        [Fact]
        public void CustomerSearchAsksTheLicenceServerAtTheProfilesAddress()
        {
            string[] requests;
            using (var server = new LocalLicenceServer())
            using (var owner = new Form())
            {
                var statusItems = LocalLicenceServer.NewStatusItems();
                QlmWebUtils webUtils = server.Connect(owner, statusItems);
                // As after the main window's connection check.
                webUtils.ConnectionOk = true;

                using (var form = new CustomersFrm(owner, webUtils, statusItems))
                using (var closer = new Timer { Interval = 200 })
                {
                    // The error path's message box is answered, as a user would.
                    closer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms)
                            if (open != owner && open != form) { open.Close(); break; }
                    };
                    closer.Start();
                    // The ribbon's search (HandleCustomersSearchClick); no filter column chosen, so
                    // it loads every customer.
                    typeof(CustomersFrm).GetMethod("btnSearch_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { form, EventArgs.Empty });
                }
                requests = server.Requests;
            }

            Assert.NotEmpty(requests);
            Assert.All(requests, path => Assert.Contains(StringTable.GetString2(679398), path));
        }
    }
}
