using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using IsClientAPI;
using IsClientAPI.Markdown;
using PelreBex;
using Microsoft.Win32;
using QlmDataIO;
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
            _FileWatcher = new FileSystemWatcher();
            _FileWatcher.Filter = "*.*";

            _FileWatcher.Path = TelroNex.UserDir;
            _FileWatcher.Changed += OnPrimaryFileChanged;
            _FileWatcher.IncludeSubdirectories = false;
            _FileWatcher.EnableRaisingEvents = true;
        }


        /// <summary>
        /// Second watcher on the same folder, kept separate so the help-status indicator has its
        /// own change time.
        /// </summary>
        private void InitSecondaryWatcher()
        {
            _SupportFileWatcher = new FileSystemWatcher();
            _SupportFileWatcher.Filter = "*.*";

            _SupportFileWatcher.Path = TelroNex.UserDir;
            _SupportFileWatcher.Changed += OnSecondaryFileChanged;
            _SupportFileWatcher.IncludeSubdirectories = false;
            _SupportFileWatcher.EnableRaisingEvents = true;
        }

        // If any file in the same folder changes check to see if the last write time has changed.
        private void OnPrimaryFileChanged(object sender, FileSystemEventArgs e)
        {
            try
            {
                // Combining the folder with the "*.*" filter gives a wildcard path, not the name
                // of the file that raised the event.
                string fpath = Path.Combine(_FileWatcher.Path, _FileWatcher.Filter);
                DateTime dfile = File.GetLastWriteTime(fpath);

                // The cached time lets repeated Changed events for one write refresh the indicator
                // only once.
                if (dfile != _FileChanged)
                {
                    _FileChanged = dfile;
                    _QlmWebUtils.OnFilechanged(WebPanelItem);
                }
            }
            catch { }
        }

        // If any file in the same folder changes check to see if the last write time has changed.
        private void OnSecondaryFileChanged(object sender, FileSystemEventArgs e)
        {
            try
            {
                // The path is built from the primary watcher's folder; both watchers are given the
                // same folder at setup.
                string fpath = Path.Combine(_FileWatcher.Path, _SupportFileWatcher.Filter);
                DateTime dfile = File.GetLastWriteTime(fpath);

                if (dfile != _SupportFileChanged)
                {
                    _SupportFileChanged = dfile;
                    _QlmWebUtils.OnSupportFilechanged(barButtonHelpStatus);
                }
            }
            catch { }
        }

        private void OnItemClick(object sender, ItemClickEventArgs e)
        {
            // Ribbon clicks are handed to the key-management view, which must exist before any
            // click arrives.
            _ManageKeysFrm.barItem_Click(sender, e);
        }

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
