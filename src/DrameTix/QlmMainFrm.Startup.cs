using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using PelreBex;
using QlmLicenseLib;

namespace DrameTix
{
    /// <summary>The steps OnMainFormLoad runs, made of the members the other pieces hold.</summary>
    public partial class QlmMainFrm
    {
        /// <summary>After an upgrade: the user folder gets its own copy of the licence files.</summary>
        void MigrateUserFiles()
        {
            PrepareUserLicenseFile();
        }

        /// <summary>A configuration file path that has no invalid characters.</summary>
        static bool IsValidPath(string path)
        {
            return !string.IsNullOrEmpty(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0;
        }

        /// <summary>The default configuration is the product list of the user folder.</summary>
        void InitializeDefaultConfiguration()
        {
            QlmServerUtils.QlmApp.UpdateConfig();
        }

        /// <summary>Fonts, skin and ribbon images from the settings.</summary>
        void InitializeViews()
        {
            ApplyLookAndFeelFonts();
            ApplyLookAndFeel();
            ApplyThemeImages();
        }

        /// <summary>The window title names the product and its version.</summary>
        void InitializeCommands()
        {
            ShowAboutDialog(TelroNex.SOFTWARE_VERSION);
        }

        /// <summary>Watches the user folder for the files the status-bar indicators report on.</summary>
        void AttachEventHandlers()
        {
            InitPrimaryWatcher();
            InitSecondaryWatcher();
        }

        /// <summary>Shows the page the licence state allows and the commands of the selected page.</summary>
        void UpdateRibbonState()
        {
            if (RibbonControl.SelectedPage != null)
                OpenPageForm(RibbonControl, RibbonControl.SelectedPage);
        }

        /// <summary>The status bar shows the version and the console's licence state.</summary>
        void UpdateStatusBar()
        {
            StatusBarVersion.Caption = TelroNex.SOFTWARE_VERSION;
            StatusBarLicense.Caption = TelroNex.LicenseStatus.ToString();
        }

        /// <summary>The first-run dialogs: the skin choice and the startup wizard.</summary>
        void CompleteLoading()
        {
            ApplySkinSelection();
            ShowStartupWizardIfNecessary(this, EventArgs.Empty);
        }

        /// <summary>
        /// The status-bar error items of the load: failed scheduled tasks, event-log errors, backup errors. Kept out of
        /// OnMainFormLoad because PopulateEventLogErrors names System.Diagnostics.Eventing.Reader.EventRecord, which Mono
        /// does not have: a method naming it cannot be compiled there, and the load handler must run.
        /// </summary>
        void PopulateStatusErrors()
        {
            qlmWebUtils.PopulateFailedScheduledTasks(WebPanelItem);
            qlmWebUtils.PopulateEventLogErrors(WebRefreshItem, 10);
            qlmWebUtils.PopulateBackupErrors(barBtnInstallCertificateIIS);
        }

        /// <summary>The colour-scheme command: the skin dialog of the first run, offered again on demand.</summary>
        void OnChooseColorSchemeClick(object sender, ItemClickEventArgs e)
        {
            using (QlmSkinSelection skinSelection = new QlmSkinSelection(this, Properties.Settings.Default.colorTheme, Properties.Settings.Default.SkinPalette))
            {
                if (skinSelection.ShowDialog(this) == DialogResult.OK)
                {
                    RefreshDisplay();
                }
            }
        }

        /// <summary>A skin the user picks is kept in the settings and the ribbon images follow it.</summary>
        internal void OnSkinChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.colorTheme = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
            ApplyThemeImages();
        }

        /// <summary>The status-bar items every page shows (print, select, the record count).</summary>
        void ShowCommonBarItems(RibbonControl ribbon)
        {
            barBtnStatusPrint.Visibility = BarItemVisibility.Always;
            barBtnStatusSelectAll.Visibility = BarItemVisibility.Always;
            barBtnStatusUnselectAll.Visibility = BarItemVisibility.Always;
            staticInfoItem.Visibility = BarItemVisibility.Always;
            barEditStatusViews.Visibility = BarItemVisibility.Never;
            barEditStatusViewType.Visibility = BarItemVisibility.Never;
            barEditStatusProgress.Visibility = BarItemVisibility.Never;
            barBtnStatusSaveView.Visibility = BarItemVisibility.Never;
            barBtnStatusSaveAsView.Visibility = BarItemVisibility.Never;
            barButtonCompanyUrl.Visibility = BarItemVisibility.Never;
        }
    }

    /// <summary>The console's own product registration, read from its licence.</summary>
    internal static class IsProduct
    {
        /// <summary>Activated when the console's licence check left it licensed.</summary>
        internal static bool IsLicenseActivated(QlmLicense license, string version)
        {
            return TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseOK;
        }

        /// <summary>The licence type the console's licence carries (Undefined when none is set).</summary>
        internal static ELicenseType GetNewActType(QlmLicense license)
        {
            return license.LicenseType;
        }
    }
}
