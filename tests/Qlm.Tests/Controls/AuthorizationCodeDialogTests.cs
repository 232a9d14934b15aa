using System.Windows.Forms;
using QlmControls.v10;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class AuthorizationCodeDialogTests
    {
        [Fact]
        public void OkReturnsTheTypedCodeAndTheCaptionIsShown()
        {
            string caption = null;
            using (QlmAuthorizationCodeFrm form = new QlmAuthorizationCodeFrm("Enter the code sent to you"))
            {
                form.Shown += (s, e) =>
                {
                    caption = Field<Label>(form, "captionLabel").Text;
                    // Typed as Control because only Text is used, so the test does not depend on
                    // the box's exact type.
                    Field<Control>(form, "authorizationCodeBox").Text = "482913";
                    Field<Button>(form, "pnOk").PerformClick();
                };

                // Pressing OK inside Shown closes the dialog, and ShowDialog then returns OK.
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal("482913", form.AuthorizationCode);
                Assert.Equal("Enter the code sent to you", caption);
            }
        }
    }
}
