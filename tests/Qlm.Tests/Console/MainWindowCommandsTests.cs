using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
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
        private static object Field(QlmMainFrm form, string name) => typeof(QlmMainFrm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>Clicks the ribbon item held in the main window's field as a user would: through the button the ribbon shows for it.</summary>
        private static bool ClickRibbonItem(QlmMainFrm form, string fieldName)
        {
            BarItem item = (BarItem)Field(form, fieldName);
            IEnumerable shown = (IEnumerable)typeof(BarItem).GetField("shown", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            ToolStripItem button = shown.OfType<ToolStripItem>().FirstOrDefault();
            if (button == null) return false;
            button.PerformClick();
            return true;
        }

        [Fact]
        public void PreferencesAndColourSchemeOpenTheirDialogsAndTheLicenceGatedCommandsRefuseInTheUnlicensedConsole()
        {
            TelroNex.ELicenseState stateBefore = TelroNex.LicenseStatus;
            MainWindowTests.RunStart();

            bool commandsStarted = false, preferencesClicked = false, schemeClicked = false, gatedClicked = false, analyticsOpened = true;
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
                        // Behind the licence gate: backup, restore and scheduled tasks refuse without a signed-in connection
                        // (no form, no error), and the analytics page stays hidden, so choosing it opens no analytics form.
                        gatedClicked = ClickRibbonItem(form, "barBtnBackup") & ClickRibbonItem(form, "barBtnRestore") & ClickRibbonItem(form, "ToolsBarItem");
                        form.Ribbon.SelectedPage = form.Ribbon.Pages[StringTable.GetString2(52602)];
                        analyticsOpened = Field(form, "analyticsForm") != null;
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
            Assert.True(gatedClicked);
            Assert.Equal(new[] { typeof(QuickLicenseMgr.PreferencesFrm), typeof(QlmSkinSelection) }, opened);
            Assert.False(analyticsOpened);
        }
    
        [Fact]
        public void AnalyticsRefusesToDeleteInstallsWhileTheConsoleIsUnlicensed()
        {
            TelroNex.Initialize();
            var answers = new List<string[]>();
            EventHandler answerBoxes = (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    answers.Add(box.Controls.OfType<Button>().Select(b => b.Text).ToArray());
                    box.DialogResult = DialogResult.No;
                }
            };
            Application.Idle += answerBoxes;
            try
            {
                using (AnalyticsFrm form = new AnalyticsFrm(null, new WebServiceProfile(), new QlmWeb.StatusBarItems()))
                    form.DeleteSelectedInstalls();
            }
            finally
            {
                Application.Idle -= answerBoxes;
            }

            // The not-product-owner notice (OK alone), not the delete confirmation (Yes/No).
            Assert.Equal(new[] { new[] { "OK" } }, answers);
        }

        [Fact]
        public void ThePreferencesReloadTheGmailClientIdAndSecretEachIntoItsOwnBox()
        {
            ConsoleStart.Initialize();
            QlmWeb.Properties.Settings settings = QlmWeb.Properties.Settings.Default;
            string clientId = settings.gmailApiClientID, secret = settings.GmailAccessSecret;
            SoGmailApi gmail = TelroNex.soGmail;
            settings.gmailApiClientID = "client-id";
            settings.GmailAccessSecret = IsCrypt.Encrypt("client-secret", TelroNex.ISGUIDE);
            try
            {
                using (var form = new QlmWeb.OptionsFrm(null, new QlmWeb.QlmWebUtils(null, string.Empty, null, null, false, false), "", "", "", "", "", false, 0, 0, 0,
                    null, null, null, new StringCollection(), new StringCollection(), "", false, false, false, false, false, 0, 0, false))
                {
                    // The Gmail page's button that loads the stored settings.
                    typeof(QlmWeb.OptionsFrm).GetMethod("LoadGmailSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });

                    Assert.Equal("client-id", FormFields.Field<DevExpress.XtraEditors.TextEdit>(form, "gmailClientIdText").Text);
                    Assert.Equal("client-secret", FormFields.Field<DevExpress.XtraEditors.TextEdit>(form, "gmailClientSecretText").Text);
                }
            }
            finally
            {
                settings.gmailApiClientID = clientId;
                settings.GmailAccessSecret = secret;
                TelroNex.soGmail = gmail;
            }
        }
    }
}
