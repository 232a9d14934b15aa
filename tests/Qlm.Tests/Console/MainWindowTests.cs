using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DrameTix;
using PelreBex;
using QlmServerUtils;
using Xunit;
using static Qlm.Tests.FormFields;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class MainWindowTests
    {
        private static Control Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) return c;
                Control inner = Find<T>(c);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>True when a click at the target's centre lands on it: no sibling above it covers it.</summary>
        private static bool Reaches(Control root, Control target)
        {
            Point point = root.PointToClient(target.PointToScreen(new Point(target.Width / 2, target.Height / 2)));
            Control hit = root;
            for (Control next; (next = hit.GetChildAtPoint(point)) != null; hit = next)
                point = next.PointToClient(hit.PointToScreen(point));
            return hit == target;
        }

        /// <summary>The start Program.Main runs, with no key stored: the console's own check refuses.</summary>
        internal static bool RunStart()
        {
            ConsoleStart.Initialize();
            Program.MachineId = new QlmLicenseLib.QlmHardware().GetMachineName();
            string key = string.Empty, mac = string.Empty, message = string.Empty;
            var type = QlmLicenseLib.ELicenseType.Evaluation;
            return QlmApp.CheckLicenseEx(ref key, Program.MachineId, ref mac, ref type, ref message);
        }

        [Fact]
        public void UnlicensedConsoleOpensOnItsLicencePageWithTheLicenceForm()
        {
            // The check below changes the process's licence state: the other console tests find it as it was.
            TelroNex.ELicenseState stateBefore = TelroNex.LicenseStatus;
            Assert.False(RunStart());

            RibbonPage selected = null, licencePage = null;
            bool keysPageVisible = true, licenceFormShown = false, keyAndActivateReached = false;
            string result = null;
            int pages = 0;
            // The start's modal questions are answered as a user without a key would: the licence-import message box
            // No (the console goes on unlicensed), the first-run dialogs (skin choice, startup wizard) closed.
            EventHandler answerDialogs = (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (dialog.GetType().Name.Contains("MessageBox")) dialog.DialogResult = DialogResult.No;
                    else dialog.Close();
                }
            };
            Application.Idle += answerDialogs;
            using (QlmMainFrm form = new QlmMainFrm())
            {
                form.Shown += (s, e) =>
                {
                    Application.DoEvents();
                    RibbonControl ribbon = form.Ribbon;
                    pages = ribbon.Pages.Count;
                    selected = ribbon.SelectedPage;
                    licencePage = ribbon.Pages[StringTable.GetString2(52585)];
                    keysPageVisible = ribbon.Pages[StringTable.GetString2(53204)].Visible;
                    Control licenceForm = Find<LicenseActivationFrm>(form);
                    licenceFormShown = licenceForm != null && licenceForm.Visible;
                    // As a user would: an empty key, then the control's Activate button.
                    var activation = Field<QlmControls.QlmActivationControl>(licenceForm, "robinActivation");
                    TextBox key = Field<TextBox>(activation, "keyLicenseKey");
                    Button activate = Field<Button>(activation, "buttonActivate");
                    keyAndActivateReached = Reaches(activation, key) && Reaches(activation, activate);
                    key.Text = string.Empty;
                    activate.PerformClick();
                    result = Field<Label>(activation, "labelResult").Text;
                    form.Close();
                };
                Application.Run(form);
            }
            Application.Idle -= answerDialogs;
            TelroNex.LicenseStatus = stateBefore;

            Assert.True(pages > 1);
            Assert.NotNull(licencePage);
            Assert.Same(licencePage, selected);
            Assert.False(keysPageVisible);
            Assert.True(licenceFormShown);
            Assert.True(keyAndActivateReached);
            Assert.Equal("LicenseKeyRequired", result);
        }
    }
}
