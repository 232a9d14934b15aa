using System;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors;
using DrameTix;
using PelreBex;
using Xunit;

namespace Qlm.Tests
{
    // Job 5 (the protect-application wizard writes the licensing code for a chosen language through
    // QlmUIUtils.CodeGenerator) as the console runs without a key: the wizard offers its languages, but
    // code generation needs an edition of the console's licence (codeGenEdition stays Express), so the
    // generate command writes nothing. The test does not change the licence state.
    [Collection("WinForms")]
    public class ProtectAppWizardTests
    {
        private static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void AnUnlicensedConsoleOffersTheLanguagesButGeneratesNoCode()
        {
            string output = Path.Combine(Path.GetTempPath(), "qlm-protect-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(output);
            try
            {
                Assert.Equal(TelroNex.ELicenseState.LicenseInvalid, TelroNex.LicenseStatus);
                int languages = 0;
                using (ProtectAppWizard wizard = new ProtectAppWizard(null, null))
                {
                    wizard.Shown += (s, e) =>
                    {
                        ComboBoxEdit targets = Field<ComboBoxEdit>(wizard, "cbCodeGenTargetLang");
                        languages = targets.Properties.Items.Count;
                        targets.SelectedIndex = 0;
                        Field<TextEdit>(wizard, "dataPathTbox").Text = output;
                        Field<SimpleButton>(wizard, "generateButton").PerformClick();
                        wizard.Close();
                    };
                    wizard.ShowDialog();
                }

                // C# and VB.NET twice each (two .NET versions), VB6 and VC (AddCodeGenTargets).
                Assert.Equal(6, languages);
                Assert.Empty(Directory.GetFiles(output, "*", SearchOption.AllDirectories));
            }
            finally
            {
                Directory.Delete(output, true);
            }
        }
    }
}
