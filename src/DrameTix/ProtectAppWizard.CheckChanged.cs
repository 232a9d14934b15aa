/*
 * Reacts to the CheckChanged events of the wizard's option check boxes, and most handlers act only
 * when their box becomes ticked. A ticked option allows the current wizard page to advance and
 * passes the other groups to EnableGroup. It then calls UncheckGroupExcept with its own group,
 * keeping itself as the excepted box. The handlers fall into two families by the group they give
 * UncheckGroupExcept, OptionsGroup or ActionGroup, and most then call LayoutControls. Two handlers
 * go further: the checkEdit1 handler asks a Yes/No question, can open StartupWizardFrm and copies
 * its choices into the application settings, and the checkEdit7 handler swaps captions from
 * resources and restacks the credentials and advanced groups.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;

namespace DrameTix
{
    public partial class ProtectAppWizard : DevExpress.XtraEditors.XtraForm
    {
        private void HandleServerCheckChanged(object sender, System.EventArgs e)
        {
            // An untick returns at once, so group state is changed only by whichever option is
            // being ticked.
            if (!checkEdit2.Checked)
            {
                return;
            }

            // AllowNext is set on SelectedPage, the page showing when the box changes, not on a
            // fixed page.
            wizardControl.SelectedPage.AllowNext = true;
            // Options tied to OptionsGroup first hide ActionGroup, groupControl2 and groupControl6, so at most one
            // detail group stays visible after the switch.
            EnableGroup(ActionGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            // checkEdit2 is passed as the exception so UncheckGroupExcept leaves the box just
            // ticked in place; the checkEdit4 and checkEdit3 handlers make the same OptionsGroup
            // call with their own box.
            UncheckGroupExcept(OptionsGroup, checkEdit2);
            LayoutControls();
        }

        private void HandleUpgradeCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEdit4.Checked)
            {
                return;
            }

            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(ActionGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            UncheckGroupExcept(OptionsGroup, checkEdit4);
            LayoutControls();
        }

        private void HandleTrialCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEdit3.Checked)
            {
                return;
            }

            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(ActionGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            UncheckGroupExcept(OptionsGroup, checkEdit3);
            LayoutControls();
        }

        private void HandleLicenseCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEdit6.Checked)
            {
                return;
            }

            // From here the handlers pass ActionGroup to UncheckGroupExcept and OptionsGroup to
            // EnableGroup, the reverse of the three above. This one, like the
            // checkEditParialCGEUpdate and checkEditUpload handlers, makes no LayoutControls call
            // afterwards.
            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(OptionsGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            UncheckGroupExcept(ActionGroup, checkEdit6);
        }

        private void HandleSilentCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEditParialCGEUpdate.Checked)
            {
                return;
            }

            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(OptionsGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            UncheckGroupExcept(ActionGroup, checkEditParialCGEUpdate);
        }

        private void HandleDemoCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEditUpload.Checked)
            {
                return;
            }

            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(OptionsGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            UncheckGroupExcept(ActionGroup, checkEditUpload);
        }

        private void HandleReportCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEdit5.Checked)
            {
                return;
            }

            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(OptionsGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            UncheckGroupExcept(ActionGroup, checkEdit5);
            LayoutControls();
        }

        private void HandleRegisterCheckChanged(object sender, System.EventArgs e)
        {
            if (!pterm.Checked)
            {
                return;
            }

            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(OptionsGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            UncheckGroupExcept(ActionGroup, pterm);
            LayoutControls();
        }

        private void HandleAutoStartCheckChanged(object sender, System.EventArgs e)
        {
            if (!lexp.Checked)
            {
                return;
            }

            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(OptionsGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            UncheckGroupExcept(ActionGroup, lexp);
            LayoutControls();
        }

        private void HandleShortcutCheckChanged(object sender, System.EventArgs e)
        {
            // Runs before the early return so cbCodeGenTargetUpdateLang is disabled on untick as well as enabled on
            // tick; moving it below the return would leave cbCodeGenTargetUpdateLang enabled after unticking.
            cbCodeGenTargetUpdateLang.Enabled = mdev.Checked;

            if (!mdev.Checked)
            {
                return;
            }

            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(OptionsGroup);
            EnableGroup(groupControl2);
            EnableGroup(groupControl6);
            UncheckGroupExcept(ActionGroup, mdev);
            LayoutControls();
        }

        private void HandleAgreeCheckChanged(object sender, System.EventArgs e)
        {
            // Unlike the other option handlers, unticking here still sets AllowNext on the
            // selected page before returning, so the page can advance in either state.
            if (!checkEdit1.Checked)
            {
                wizardControl.SelectedPage.AllowNext = true;
                return;
            }

            // Hides every detail group, groupControl6 included only by omission: groupControl6 is left in whatever
            // state an earlier handler put it.
            EnableGroup(OptionsGroup);
            EnableGroup(groupControl2);
            EnableGroup(ActionGroup);
            LayoutControls();

            // Falls back to the first entry when targetDotNetFrameworkVersion has no selection, so later steps always find
            // an item; with an empty list index 0 would have nothing to select.
            if (targetDotNetFrameworkVersion.SelectedItem == null)
            {
                targetDotNetFrameworkVersion.SelectedIndex = 0;
            }

            wizardControl.SelectedPage.AllowNext = true;

            // string.Format gets a StringTable format string and three arguments: three
            // StringTable texts joined by blank lines, a blank-line separator, and one more
            // StringTable text; where each lands depends on the placeholders in the format string.
            string message = string.Format(StringTable.GetString2(121616),
                string.Concat(new string[]
                {
                    StringTable.GetString2(121610), Environment.NewLine, Environment.NewLine,
                    StringTable.GetString2(120864), Environment.NewLine, Environment.NewLine,
                    StringTable.GetString2(121167)
                }),
                string.Concat(Environment.NewLine, Environment.NewLine),
                StringTable.GetString2(119211));

            // Any result other than Yes ends the handler after the groups and AllowNext have
            // already been updated, so declining only skips the startup wizard.
            if (new QlmWeb.SoXtraMessageBox(false).ShowMessage(this,
                    DialogSizer.Fit(DrameTix.Properties.Settings.Default.DisplayScale, new Size(500, 300)),
                    message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.Yes, DialogResult.No) != DialogResult.Yes)
            {
                return;
            }

            // The startup wizard is seeded from four stored settings, with the stored numbers cast
            // to its QlmLanguage, QlmAppType and QlmLicenseModel enums.
            StartupWizardFrm startupWizardFrm = new StartupWizardFrm(
                (StartupWizardFrm.QlmLanguage) DrameTix.Properties.Settings.Default.startupWizardLanguage,
                (StartupWizardFrm.QlmAppType) DrameTix.Properties.Settings.Default.starupWizardAppType,
                (StartupWizardFrm.QlmLicenseModel) DrameTix.Properties.Settings.Default.startupWizardLicenseModel,
                DrameTix.Properties.Settings.Default.showStartupWizard);

            startupWizardFrm.ShowDialog(this);

            // Once the modal dialog closes, its four values are copied back however it was closed;
            // each enum is converted through int and narrowed to short for the setting, so a later
            // opening in this session starts from these choices.
            DrameTix.Properties.Settings.Default.startupWizardLanguage = (short) (int) startupWizardFrm.Language;
            DrameTix.Properties.Settings.Default.starupWizardAppType = (short) (int) startupWizardFrm.AppType;
            DrameTix.Properties.Settings.Default.startupWizardLicenseModel = (short) (int) startupWizardFrm.LicenseModel;
            DrameTix.Properties.Settings.Default.showStartupWizard = startupWizardFrm.ShowAtStartup;
        }

        private void HandleFinishCheckChanged(object sender, System.EventArgs e)
        {
            // Unticking restores descLabelCodeGen's text, undoing the caption this handler sets when ticked.
            if (!checkEdit7.Checked)
            {
                descLabelCodeGen.Text = DrameTix.Properties.Resources.CodeGenDescription;
                return;
            }

            // LayoutControls runs here before the groups change, whereas the other handlers call
            // it after UncheckGroupExcept.
            LayoutControls();
            wizardControl.SelectedPage.AllowNext = true;
            EnableGroup(OptionsGroup);
            EnableGroup(ActionGroup);
            EnableGroup(groupControl6);
            // This is the only option that reveals groupControl2, using checkEdit7 as the anchor, as other
            // options reveal their own group.
            UncheckGroupExcept(groupControl2, checkEdit7);

            // Ticking swaps five captions to their Finish resources. Only descLabelCodeGen is put
            // back on untick, so the other four keep the Finish text until something else sets
            // them.
            ReviewLabel.Text = DrameTix.Properties.Resources.FinishReviewText;
            CredentialsGroup.Text = DrameTix.Properties.Resources.FinishCredentialsText;
            HeaderLabel.Text = DrameTix.Properties.Resources.FinishHeaderText;
            ConfigPage.Text = DrameTix.Properties.Resources.FinishConfigPageText;
            descLabelCodeGen.Text = DrameTix.Properties.Resources.FinishCodeGenText;

            // Hiding the advanced controls and the restacking below are also left in place by the
            // untick branch.
            AdvancedLabel.Visible = false;
            AdvancedCombo.Visible = false;
            // Height is set before the Top values because Bottom is Top plus Height. With
            // ReviewLabel.Bottom at 60, CredentialsGroup.Top becomes 75 and its Bottom 215, so
            // AdvancedGroup.Top is 230, leaving a 15-pixel gap above each group.
            CredentialsGroup.Height = 140;
            CredentialsGroup.Top = ReviewLabel.Bottom + 15;
            AdvancedGroup.Top = CredentialsGroup.Bottom + 15;
        }
    }
}
