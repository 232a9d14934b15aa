using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using PelreBex;
using Microsoft.Win32;
using QlmLicenseLib;
using QlmWeb;
using System;
using System.IO;
using System.Windows.Forms;

namespace DrameTix
{
    public partial class QlmMainFrm : RibbonForm
    {
        // Start watching the folder for file changes.
        private void InitPrimaryWatcher()
        {
            recentProductsFW = new FileSystemWatcher();
            recentProductsFW.Filter = "*.*";

            recentProductsFW.Path = TelroNex.UserDir;
            recentProductsFW.Changed += OnPrimaryFileChanged;
            recentProductsFW.IncludeSubdirectories = false;
            recentProductsFW.EnableRaisingEvents = true;
        }


        /// <summary>
        /// Second watcher on the same folder, kept separate so the help-status indicator has its
        /// own change time.
        /// </summary>
        private void InitSecondaryWatcher()
        {
            recentCustomersFW = new FileSystemWatcher();
            recentCustomersFW.Filter = "*.*";

            recentCustomersFW.Path = TelroNex.UserDir;
            recentCustomersFW.Changed += OnSecondaryFileChanged;
            recentCustomersFW.IncludeSubdirectories = false;
            recentCustomersFW.EnableRaisingEvents = true;
        }

        // If any file in the same folder changes check to see if the last write time has changed.
        private void OnPrimaryFileChanged(object sender, FileSystemEventArgs e)
        {
            try
            {
                // The file that raised the event.
                string fpath = e.FullPath;
                DateTime dfile = File.GetLastWriteTime(fpath);

                // The cached time lets repeated Changed events for one write refresh the indicator
                // only once.
                if (dfile != recentProductsChanged)
                {
                    recentProductsChanged = dfile;
                    qlmWebUtils.PopulateFailedScheduledTasks(WebPanelItem);
                }
            }
            catch { }
        }

        // If any file in the same folder changes check to see if the last write time has changed.
        private void OnSecondaryFileChanged(object sender, FileSystemEventArgs e)
        {
            try
            {
                // The file that raised the event.
                string fpath = e.FullPath;
                DateTime dfile = File.GetLastWriteTime(fpath);

                if (dfile != recentCustomersChanged)
                {
                    recentCustomersChanged = dfile;
                    qlmWebUtils.PopulateBackupErrors(barButtonHelpStatus);
                }
            }
            catch { }
        }

#if KEYS_ITEM_COMMAND
        // Nothing wires this handler and ManageKeysFrm has no barItem_Click: left out of the build.
        private void OnItemClick(object sender, ItemClickEventArgs e)
        {
            // Ribbon clicks are handed to the key-management view, which must exist before any
            // click arrives.
            manageKeysFrm.barItem_Click(sender, e);
        }
#endif

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
