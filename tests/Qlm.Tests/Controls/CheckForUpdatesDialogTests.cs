using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QlmControls.v10;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class CheckForUpdatesDialogTests
    {
        // Clicks the button on the shown dialog, closes each message box the click opens (recording its
        // caption and text: Mono's message box keeps the text in a field of its form), then closes the dialog.
        private static List<string> ClickAndCollectMessages(QlmCheckForUpdatesFrm form, string buttonName)
        {
            List<string> messages = new List<string>();
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    messages.Add(open.Text);
                    messages.AddRange(open.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(open)).Where(t => !string.IsNullOrEmpty(t)));
                    open.Close();
                }
            };
            form.Shown += (s, e) =>
            {
                closer.Start();
                Field<Button>(form, buttonName).PerformClick();
                closer.Stop();
                form.Close();
            };
            form.ShowDialog();
            closer.Dispose();
            return messages;
        }

        [Fact]
        public void AnUpdateOfferedOverPlainHttpIsRefusedAndNoDownloadStarts()
        {
            using (QlmCheckForUpdatesFrm form = new QlmCheckForUpdatesFrm(null, "2.0", "http://localhost/setup.exe", "<p>notes</p>", false))
            {
                List<string> messages = ClickAndCollectMessages(form, "btnDownload");

                // The form's own refusal: caption and text are hidden strings, read here as their placeholders.
                Assert.Equal("InstanceHolder476", messages.First());
                Assert.Contains("InstanceHolder498", messages);
                Assert.True(Field<Button>(form, "btnDownload").Enabled);
                Assert.False(Field<Control>(form, "progressBar").Visible);
                Assert.False(Field<Button>(form, "btnInstall").Visible);
            }
        }
    }
}
