using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrameTix;
using PelreBex;
using QlmServerUtils;
using QlmUIUtils;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    // The protect-application wizard (it writes the licensing code for a chosen language through
    // QlmUIUtils.CodeGenerator) as the console runs without a key: the wizard offers its languages, but code
    // generation needs an edition of the console's licence (codeGenEdition stays Express), so the generate
    // command writes nothing, though a product, a language, an output folder and the language's template are
    // all there. The test does not change the licence state.
    [Collection("WinForms")]
    public class ProtectAppWizardTests
    {
        [Fact]
        public void AnUnlicensedConsoleOffersTheLanguagesButGeneratesNoCode()
        {
            if (TelroNex.m_evtLog == null)
                ConsoleStart.Initialize();
            string root = Path.Combine(Path.GetTempPath(), "qlm-protect-" + Guid.NewGuid().ToString("N"));
            string output = Path.Combine(root, "out");
            Directory.CreateDirectory(output);
            string installDir = TelroNex.InstallDir;
            TelroNex.InstallDir = root;
            QlmProduct product = new QlmProduct("Demo", 7, 1, 0, "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}",
                Guid.NewGuid().ToString("B"), string.Empty, DateTime.Now, DateTime.Now, Guid.NewGuid().ToString());
            Assert.True(QlmApp.productMgr.AddProduct(product));
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is ProtectAppWizard)).ToArray())
                    open.Close();
            };
            try
            {
                // The C# template the wizard's first language reads (the wizard's templates lie under the install folder).
                var settings = new CodeGenerator.DotNetSettings { dotNetLanguage = CodeGenerator.DotNetLanguage.CSharp, dotNetTarget = CodeGenerator.DotNetTarget.All, dotNetVersion = StringTable.GetString2(48941) };
                string folder = null, template = null;
                Assert.True(new CodeGenerator(Path.Combine(root, StringTable.GetString2(34520))).GetTemplateData(CodeGenerator.CodeGenTarget.DotNet, settings, ref folder, ref template));
                Directory.CreateDirectory(folder);
                File.WriteAllText(template, "template");

                Assert.Equal(TelroNex.ELicenseState.LicenseInvalid, TelroNex.LicenseStatus);
                int languages = 0;
                bool generateEnabled = true;
                using (ProtectAppWizard wizard = new ProtectAppWizard(null, null))
                {
                    wizard.Shown += (s, e) =>
                    {
                        closer.Start();
                        ComboBoxEdit targets = Field<ComboBoxEdit>(wizard, "cbCodeGenTargetLang");
                        languages = targets.Properties.Items.Count;
                        targets.SelectedIndex = 0;
                        Field<ComboBoxEdit>(wizard, "productCombo").SelectedItem = product;
                        Field<TextEdit>(wizard, "dataPathTbox").Text = output;
                        // The generate command sits on the code-generation page.
                        Field<DevExpress.XtraWizard.WizardControl>(wizard, "wizardControl").SelectedPage = Field<DevExpress.XtraWizard.WizardPage>(wizard, "Wiz_RedistMode");
                        SimpleButton generate = Field<SimpleButton>(wizard, "generateButton");
                        generateEnabled = generate.Enabled;
                        // The command itself, as the button would run it.
                        typeof(ProtectAppWizard).GetMethod("OnGenerateClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, new object[] { generate, EventArgs.Empty });
                        closer.Stop();
                        wizard.Close();
                    };
                    wizard.ShowDialog();
                }

                // C# and VB.NET twice each (two .NET versions), VB6 and VC (the wizard's AddCodeGenTargets).
                Assert.Equal(6, languages);
                Assert.False(generateEnabled);
                Assert.Empty(Directory.GetFiles(output, "*", SearchOption.AllDirectories));
            }
            finally
            {
                closer.Dispose();
                QlmApp.productMgr.RemoveProduct(product);
                TelroNex.InstallDir = installDir;
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ResetPutsTheSelectedPropertyOfTheWizardControlBackToItsDefault()
        {
            if (TelroNex.m_evtLog == null)
                ConsoleStart.Initialize();
            int after = 0;
            Exception failure = null;
            using (ProtectAppWizard wizard = new ProtectAppWizard(null, null))
            {
                wizard.Shown += (s, e) =>
                {
                    try
                    {
                        // The grid shows the wizard control, as the wizard puts it there; one property is edited and selected.
                        typeof(ProtectAppWizard).GetMethod("SyncPropertyGridWithWizard", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, null);
                        var grid = Field<DevExpress.XtraVerticalGrid.PropertyGridControl>(wizard, "qlmProductProperties");
                        var control = Field<QlmControls.v10.QlmWizardControl>(wizard, "wizardControl2");
                        control.QlmFloatingLicenseMaxOfflineDuration = 48;
                        GridItem root = grid.SelectedGridItem;
                        while (root.Parent != null) root = root.Parent;
                        grid.SelectedGridItem = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>())
                            .First(i => i.PropertyDescriptor?.Name == "QlmFloatingLicenseMaxOfflineDuration");
                        typeof(ProtectAppWizard).GetMethod("OnResetPropertyClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard, new object[] { Field<SimpleButton>(wizard, "ResetButton"), EventArgs.Empty });
                        after = control.QlmFloatingLicenseMaxOfflineDuration;
                    }
                    catch (Exception ex) { failure = ex; }
                    wizard.Close();
                };
                wizard.ShowDialog();
            }

            Assert.Null(failure);
            Assert.Equal(24, after);
        }
    }
}
