using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DrameTix;
using PelreBex;
using QlmServerUtils;
using Xunit;

namespace Qlm.Tests
{
    [Collection("WinForms")]
    public class MainWindowCommandsTests
    {
        /// <summary>Clicks the ribbon item held in the main window's field as a user would: through the button the ribbon shows for it.</summary>
        private static bool ClickRibbonItem(QlmMainFrm form, string fieldName)
        {
            BarItem item = (BarItem)typeof(QlmMainFrm).GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            IEnumerable shown = (IEnumerable)typeof(BarItem).GetField("shown", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            ToolStripItem button = shown.OfType<ToolStripItem>().FirstOrDefault();
            if (button == null) return false;
            button.PerformClick();
            return true;
        }

        [Fact]
        public void PreferencesAndColourSchemeCommandsOpenTheirDialogsInTheUnlicensedConsole()
        {
            TelroNex.ELicenseState stateBefore = TelroNex.LicenseStatus;
            TelroNex.Initialize();
            string error = string.Empty;
            QlmApp.Initialize(0, ref error);
            Program.MachineId = new QlmLicenseLib.QlmHardware().GetMachineName();
            string key = string.Empty, mac = string.Empty, message = string.Empty;
            var type = QlmLicenseLib.ELicenseType.Evaluation;
            QlmApp.CheckLicenseEx(ref key, Program.MachineId, ref mac, ref type, ref message);

            bool commandsStarted = false, preferencesClicked = false, schemeClicked = false;
            var opened = new List<Type>();
            // Any dialog the window opens is closed once it shows (a message box, such as the start's licence-import
            // question, is answered No: the console then goes on unlicensed); only those the commands open are counted.
            EventHandler closeDialogs = (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (commandsStarted) opened.Add(dialog.GetType());
                    if (dialog.GetType().Name.Contains("MessageBox")) dialog.DialogResult = DialogResult.No;
                    else dialog.Close();
                }
            };
            Application.Idle += closeDialogs;
            try
            {
                using (QlmMainFrm form = new QlmMainFrm())
                {
                    form.Shown += (s, e) =>
                    {
                        Application.DoEvents();
                        commandsStarted = true;
                        preferencesClicked = ClickRibbonItem(form, "barBtnPreferencesAction");
                        schemeClicked = ClickRibbonItem(form, "barBtnChooseColorScheme");
                        form.Close();
                    };
                    Application.Run(form);
                }
            }
            finally
            {
                Application.Idle -= closeDialogs;
                TelroNex.LicenseStatus = stateBefore;
            }

            Assert.True(preferencesClicked);
            Assert.True(schemeClicked);
            Assert.Contains(typeof(QuickLicenseMgr.PreferencesFrm), opened);
            Assert.Contains(typeof(QlmSkinSelection), opened);
        }
    }
}
