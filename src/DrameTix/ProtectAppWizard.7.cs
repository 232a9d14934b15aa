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
        /// <summary>
        /// Runs on every checked-state change, so unticking also fires it; the early return makes
        /// an untick leave Next, group visibility and layout exactly as they were.
        /// </summary>
        private void HandleServerCheckChanged(object sender, System.EventArgs e)
        {
            // Each option handler acts only when its own box becomes checked, which suits
            // radio-style options where the newly ticked one drives the page.
            if (!checkEdit2.Checked)
            {
                return;
            }

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            // Options tied to OptionsGroup first hide ActionGroup, groupControl2 and groupControl6, so at most one
            // detail group stays visible after the switch.
            SingletonHolder4562.HideGroup(this, ActionGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            SingletonHolder4572.ShowGroup(this, OptionsGroup, checkEdit2);
            SingletonHolder4582.RefreshLayout(this);
        }

        private void HandleUpgradeCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEdit4.Checked)
            {
                return;
            }

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            SingletonHolder4562.HideGroup(this, ActionGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            SingletonHolder4572.ShowGroup(this, OptionsGroup, checkEdit4);
            SingletonHolder4582.RefreshLayout(this);
        }

        private void HandleTrialCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEdit3.Checked)
            {
                return;
            }

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            SingletonHolder4562.HideGroup(this, ActionGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            SingletonHolder4572.ShowGroup(this, OptionsGroup, checkEdit3);
            SingletonHolder4582.RefreshLayout(this);
        }

        private void HandleLicenseCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEdit6.Checked)
            {
                return;
            }

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            // Options tied to ActionGroup hide OptionsGroup instead; the same three-way hide keeps
            // only the matching group on screen.
            SingletonHolder4562.HideGroup(this, OptionsGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            // Unlike the report, register, auto-start and shortcut handlers, this one ends without
            // RefreshLayout, so the layout is only recomputed by some later call.
            SingletonHolder4572.ShowGroup(this, ActionGroup, checkEdit6);
        }

        private void HandleSilentCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEditParialCGEUpdate.Checked)
            {
                return;
            }

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            SingletonHolder4562.HideGroup(this, OptionsGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            SingletonHolder4572.ShowGroup(this, ActionGroup, checkEditParialCGEUpdate);
        }

        private void HandleDemoCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEditUpload.Checked)
            {
                return;
            }

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            SingletonHolder4562.HideGroup(this, OptionsGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            SingletonHolder4572.ShowGroup(this, ActionGroup, checkEditUpload);
        }

        private void HandleReportCheckChanged(object sender, System.EventArgs e)
        {
            if (!checkEdit5.Checked)
            {
                return;
            }

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            SingletonHolder4562.HideGroup(this, OptionsGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            SingletonHolder4572.ShowGroup(this, ActionGroup, checkEdit5);
            SingletonHolder4582.RefreshLayout(this);
        }

        private void HandleRegisterCheckChanged(object sender, System.EventArgs e)
        {
            if (!pterm.Checked)
            {
                return;
            }

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            SingletonHolder4562.HideGroup(this, OptionsGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            SingletonHolder4572.ShowGroup(this, ActionGroup, pterm);
            SingletonHolder4582.RefreshLayout(this);
        }

        private void HandleAutoStartCheckChanged(object sender, System.EventArgs e)
        {
            if (!lexp.Checked)
            {
                return;
            }

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            SingletonHolder4562.HideGroup(this, OptionsGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            SingletonHolder4572.ShowGroup(this, ActionGroup, lexp);
            SingletonHolder4582.RefreshLayout(this);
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

            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            SingletonHolder4562.HideGroup(this, OptionsGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, groupControl6);
            SingletonHolder4572.ShowGroup(this, ActionGroup, mdev);
            SingletonHolder4582.RefreshLayout(this);
        }

        private void HandleAgreeCheckChanged(object sender, System.EventArgs e)
        {
            // Unticking still enables Next, so clearing this box never blocks navigation.
            if (!checkEdit1.Checked)
            {
                SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
                return;
            }

            // Hides every detail group, groupControl6 included only by omission: groupControl6 is left in whatever
            // state an earlier handler put it.
            SingletonHolder4562.HideGroup(this, OptionsGroup);
            SingletonHolder4562.HideGroup(this, groupControl2);
            SingletonHolder4562.HideGroup(this, ActionGroup);
            SingletonHolder4582.RefreshLayout(this);

            // Falls back to the first entry when targetDotNetFrameworkVersion has no selection, so later steps always find
            // an item; with an empty list index 0 would have nothing to select.
            if (SingletonHolder203.GetSelectedItem(targetDotNetFrameworkVersion) == null)
            {
                SingletonHolder033.SetSelectedIndex(targetDotNetFrameworkVersion, 0);
            }

            // Next is enabled before the confirmation, so answering No still leaves navigation
            // available.
            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);

            // The body is three text blocks, each separated by two newlines, placed into the
            // format string along with a double-newline separator and one more string.
            string message = ErrorMessageBuilder.Format(StringTable.GetString2(121616),
                StringJoiner.Join(new string[]
                {
                    StringTable.GetString2(121610), SingletonHolder4592.GetNewLine(), SingletonHolder4592.GetNewLine(),
                    StringTable.GetString2(120864), SingletonHolder4592.GetNewLine(), SingletonHolder4592.GetNewLine(),
                    StringTable.GetString2(121167)
                }),
                StringConcatenator.Concat(SingletonHolder4592.GetNewLine(), SingletonHolder4592.GetNewLine()),
                StringTable.GetString2(119211));

            // The dialog size comes from a stored registry value with 500 x 300 as the fallback
            // size; any answer other than Yes skips the startup wizard and leaves settings
            // untouched.
            if (SingletonHolder4602.ShowMessage(AppContext2.GetInstance(), this,
                    DialogSizer.GetSize(RegistryReader.Read(DrameTix.Properties.Settings.Default), new Size(500, 300)),
                    message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxIcon.Warning, DialogResult.Yes, DialogResult.No) != DialogResult.Yes)
            {
                return;
            }

            // The wizard opens with the current saved language, app type, license model and
            // option, so closing it without changes writes the same values back.
            StartupWizardFrm startupWizardFrm = SingletonHolder4652.Create(
                (StartupWizardFrm.QlmLanguage) SingletonHolder4612.GetLanguage(DrameTix.Properties.Settings.Default),
                (StartupWizardFrm.QlmAppType) SingletonHolder4622.GetAppType(DrameTix.Properties.Settings.Default),
                (StartupWizardFrm.QlmLicenseModel) SingletonHolder4632.GetLicenseModel(DrameTix.Properties.Settings.Default),
                SingletonHolder4642.GetOption(DrameTix.Properties.Settings.Default));

            // Shown modally with this form as owner, so the settings writes below run only after
            // the wizard closes.
            startupWizardFrm.ShowDialog(this);

            // The enum is cast to int and then to short to fit the settings field; an enum value
            // outside the short range would wrap instead of failing.
            SingletonHolder4672.SetLanguage(DrameTix.Properties.Settings.Default, (short) (int) SingletonHolder4662.GetLanguage(startupWizardFrm));
            SingletonHolder4692.SetAppType(DrameTix.Properties.Settings.Default, (short) (int) SingletonHolder4682.GetAppType(startupWizardFrm));
            SingletonHolder4712.SetLicenseModel(DrameTix.Properties.Settings.Default, (short) (int) SingletonHolder4702.GetLicenseModel(startupWizardFrm));
            // Saved regardless of how the wizard was closed, since no dialog result is checked.
            SingletonHolder4732.SetOption(DrameTix.Properties.Settings.Default, SingletonHolder4722.GetOption(startupWizardFrm));
        }

        private void HandleFinishCheckChanged(object sender, System.EventArgs e)
        {
            // Unticking restores descLabelCodeGen's text, undoing the caption this handler sets when ticked.
            if (!checkEdit7.Checked)
            {
                descLabelCodeGen.Text = SingletonHolder4792.GetText();
                return;
            }

            // Here the layout refresh comes before the groups switch, unlike the other handlers,
            // where it runs last.
            SingletonHolder4582.RefreshLayout(this);
            SingletonHolder3852.SetEnabled(SingletonHolder1772.GetNextButton(wizardControl), true);
            SingletonHolder4562.HideGroup(this, OptionsGroup);
            SingletonHolder4562.HideGroup(this, ActionGroup);
            SingletonHolder4562.HideGroup(this, groupControl6);
            // This is the only option that reveals groupControl2, using checkEdit7 as the anchor, as other
            // options reveal their own group.
            SingletonHolder4572.ShowGroup(this, groupControl2, checkEdit7);

            ReviewLabel.Text = SingletonHolder4742.GetText();
            CredentialsGroup.Text = SingletonHolder4752.GetText();
            HeaderLabel.Text = SingletonHolder4762.GetText();
            ConfigPage.Text = SingletonHolder4772.GetText();
            descLabelCodeGen.Text = SingletonHolder4782.GetText();

            SingletonHolder418.SetVisible(AdvancedLabel, false);
            SingletonHolder418.SetVisible(AdvancedCombo, false);
            // CredentialsGroup is fixed at 140 pixels, then groups are stacked with 15-pixel gaps:
            // if ReviewLabel ends at 200, CredentialsGroup spans 215 to 355 and AdvancedGroup
            // starts at 370.
            SingletonHolder430.SetHeight(CredentialsGroup, 140);
            SingletonHolder396.SetTop(CredentialsGroup, SingletonHolder403.GetBottom(ReviewLabel) + 15);
            // Must follow the height and top of CredentialsGroup, because its bottom is read here
            // to place AdvancedGroup.
            SingletonHolder396.SetTop(AdvancedGroup, SingletonHolder403.GetBottom(CredentialsGroup) + 15);
        }
    }
}
