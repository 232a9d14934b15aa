using System.Windows.Forms;
using QlmServerUtils;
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
    }
}
