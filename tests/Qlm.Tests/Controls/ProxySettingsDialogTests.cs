using System.Windows.Forms;
using QlmControls;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class ProxySettingsDialogTests
    {
        [Fact]
        public void EnablingTheProxyUnlocksTheCredentialsAndOkReturnsTheEditedSettings()
        {
            bool userEnabledAtLoad = true, userEnabledAfterCheck = false;
            // Proxy starts disabled. Domain, host and port are not edited and must come back
            // unchanged.
            using (QlmProxySettingsFrm form = new QlmProxySettingsFrm(false, "olduser", "corp", new System.Net.NetworkCredential(string.Empty, "pw1").SecurePassword, "proxy.local", 8080))
            {
                form.Shown += (s, e) =>
                {
                    TextBox user = Field<TextBox>(form, "txtProxyUser");
                    // Read before ticking the box: with the proxy off, the user field is disabled.
                    userEnabledAtLoad = user.Enabled;
                    Field<CheckBox>(form, "chkProxyEnabled").Checked = true;
                    userEnabledAfterCheck = user.Enabled;
                    user.Text = "newuser";
                    Field<TextBox>(form, "txtProxyPassword").Text = "pw2";
                    Field<Button>(form, "btnOk").PerformClick();
                };

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.False(userEnabledAtLoad);
                Assert.True(userEnabledAfterCheck);
                Assert.True(form.ProxyEnabled);
                Assert.Equal("newuser", form.ProxyUser);
                Assert.Equal("corp", form.ProxyDomain);
                // The password comes back as a SecureString; NetworkCredential turns it into text
                // for the compare.
                Assert.Equal("pw2", new System.Net.NetworkCredential(string.Empty, form.ProxyPwd).Password);
                Assert.Equal("proxy.local", form.ProxyHost);
                Assert.Equal(8080, form.ProxyPort);
            }
        }
    }
}
