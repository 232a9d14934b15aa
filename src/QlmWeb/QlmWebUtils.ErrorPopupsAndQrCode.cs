/*
 * Builds the status-bar popups and the mobile QR image. Each Display method gets an image list box
 * from PopulateCommandPopup and fills it with two or three rows per record, or with one row when
 * there is nothing to list. It then shows the popup at the given point. PopulateBackupErrors reads
 * the configured backup jobs, sets the backup button's icon and tooltip, and returns the failed
 * jobs in the form DisplayBackupErrors takes. GenerateMobileQRCode serializes portal settings to
 * JSON, encrypts them and renders a 300 by 300 black QR bitmap.
 */
using DevExpress.XtraBars;
using DevExpress.XtraVerticalGrid;
using PelreBex;
using QlmUIUtils;
using QlmUtils;
using QlmServerUtils;
using System;
using System.Collections.Generic;
using System.Data;
using QlmControls;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace QlmWeb
{
    public partial class QlmWebUtils
    {
        public void DisplayEventLogErrors(List<EventRecord> eventLogRecords, BarButtonItem btnStatusIcon, PopupControlContainer popupControl, Point location)
        {
            ImageListBoxControl imageListBoxControl = null;
            // Both commands share the same status button and popup; PopulateCommandPopup receives
            // them and hands back the list box that the rows below fill.
            var popupCommands = new List<PopupCommand>();
            {
                var getSoftwareEnginesAndTemplatesPopupCommand = new PopupCommand("ShowLastSynchronizations", "Get Software Engines", btnStatusIcon, popupControl);
                popupCommands.Add(getSoftwareEnginesAndTemplatesPopupCommand);

                var syncErrorLogsPopupCommand = new PopupCommand("ShowErrorLogs", "View Error Logs", btnStatusIcon, popupControl);

                popupCommands.Add(syncErrorLogsPopupCommand);
                PopulateCommandPopup(popupControl, popupCommands, out imageListBoxControl);

                // A null or empty record list takes the else branch and shows a single "No sync
                // errors!" row.
                if (eventLogRecords != null && eventLogRecords.Count() > 0)
                {
                    foreach (EventRecord eventRecord in eventLogRecords)
                    {
                        // Each record yields two rows: the time plus the formatted description,
                        // then an indented short-format time.
                        string errMsg = $"{eventRecord.TimeCreated}: {eventRecord.FormatDescription()}";
                        // Messages over 256 characters keep the first 256 and gain "...", so a
                        // 300-character message shows as 259.
                        if (errMsg.Length > 256)
                        {
                            errMsg = errMsg.Substring(0, 256) + "...";
                        }

                        imageListBoxControl.Items.Add(new ImageListBoxItem()
                        {
                            Description = errMsg,
                            ImageIndex = 1,
                            Value = ""
                        });

                        imageListBoxControl.Items.Add(new ImageListBoxItem()
                        {
                            Description = $"          {eventRecord.TimeCreated:g}",
                            ImageIndex = 0,
                            Value = ""
                        });
                    }
                }
                else
                {
                    imageListBoxControl.Items.Add(new ImageListBoxItem()
                    {
                        Description = "No sync errors!",
                        ImageIndex = 3,
                        Value = ""
                    });
                }
            }
            popupControl.ShowPopup(location);
        }
        public List<BackupJob> PopulateBackupErrors(DevExpress.XtraBars.BarButtonItem barBtnBackupStatus)
        {
            var failedBackups = new List<BackupJob>();

            // Every constructor argument comes from the ApplicationMgr singleton, so the job list
            // follows the current backup settings.
            var backupJobMgr = new BackupJobMgr(ApplicationMgr.GetInstance().BackupPath,
                ApplicationMgr.GetInstance().BackupAdminEmails,
                ApplicationMgr.GetInstance().EmailDateFormat,
                ApplicationMgr.GetInstance().BackupCompress,
                ApplicationMgr.GetInstance().BackupEnableBatchBackup,
                (EmailAccountProvider)ApplicationMgr.GetInstance().BackupEmailAccountProvider,
                ApplicationMgr.GetInstance().BackupBatchSize);

            var backups = backupJobMgr.BackupJobs;
            foreach (var backup in backups)
            {
                // Disabled jobs are skipped even if their last run failed, and a job also needs a
                // BackupLogger to count as failed.
                if (!backup.Enabled) continue;

                if ((backup.BackupLogger != null) && (backup.LastRunStatus == BackupLogger.BackupStatus.Failed))
                {
                    failedBackups.Add(backup);
                }
            }

            // The button is made visible whether or not anything failed.
            barBtnBackupStatus.Visibility = BarItemVisibility.Always;
            // The tooltip is created once with HTML text allowed, then cleared on every call so
            // old lines do not pile up.
            if (barBtnBackupStatus.SuperTip == null)
            {
                barBtnBackupStatus.SuperTip = new SuperToolTip();
                barBtnBackupStatus.SuperTip.AllowHtmlText = DefaultBoolean.True;
            }
            barBtnBackupStatus.SuperTip.Items.Clear();

            if (failedBackups != null && failedBackups.Count() > 0)
            {
                // Newest failure first; three failed jobs give the tooltip line "3 backup(s)
                // failed.".
                failedBackups = failedBackups.OrderByDescending(x => x.LastRun).ToList();

                barBtnBackupStatus.ImageOptions.LargeImage = QlmWebImages.qlm_error_24();
                barBtnBackupStatus.SuperTip.Items.Add(string.Format("{0} backup(s) failed.", failedBackups.Count));

                return failedBackups;
            }

            barBtnBackupStatus.ImageOptions.LargeImage = QlmWebImages.qlm_ok_24();
            barBtnBackupStatus.SuperTip.Items.Add("No backup errors.");

            // With no failures the caller gets an empty list, not null.
            return failedBackups;
        }

        public void DisplayBackupErrors(List<BackupJob> failedBackups, BarButtonItem btnStatusIcon, PopupControlContainer popupControl, Point location)
        {
            ImageListBoxControl imageListBoxControl = null;
            // No commands are passed, so this popup holds only the backup rows.
            PopulateCommandPopup(popupControl, null, out imageListBoxControl);

            if (failedBackups != null && failedBackups.Count() > 0)
            {
                // Sorted again here so lists not built by PopulateBackupErrors also show newest
                // first.
                failedBackups = failedBackups.OrderByDescending(x => x.LastRun).ToList();

                foreach (var backup in failedBackups)
                {
                    imageListBoxControl.Items.Add(new ImageListBoxItem()
                    {
                        Description = $@"{backup.Name}",
                        ImageIndex = 1,
                        Value = ""
                    });

                    imageListBoxControl.Items.Add(new ImageListBoxItem()
                    {
                        Description = $@"{backup.LastRun:g}",
                        ImageIndex = 0,
                        Value = ""
                    });

                    // Each failed job adds three rows: its name, its short-format last run time,
                    // and this message cut at 256 characters plus "...".
                    string errMsg = $@"{backup.LastRunMessage}";
                    if (errMsg.Length > 256)
                    {
                        errMsg = errMsg.Substring(0, 256) + "...";
                    }

                    imageListBoxControl.Items.Add(new ImageListBoxItem()
                    {
                        Description = errMsg,
                        ImageIndex = 0,
                        Value = ""
                    });
                }
            }
            else
            {
                imageListBoxControl.Items.Add(new ImageListBoxItem()
                {
                    Description = "No backup errors.",
                    ImageIndex = 4,
                    Value = ""
                });
            }

            popupControl.ShowPopup(location);
        }

        public Bitmap GenerateMobileQRCode(WebServiceProfile wsp, bool secretTS)
        {
            string jsonQrCode = "";
            try
            {
                QRCodeData data = new QRCodeData();
                data.visURL = wsp.Url;
                data.accessCode = wsp.PortalLicenseKey;
                data.cvURL = wsp.CustomerPortalAppUrl;
                // The hour is 24-hour and not zero-padded, so 9 in the morning appears as
                // "9:05:07" after the date.
                data.timestamp = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss");

                // When secretTS is true, one trailing space is appended to the timestamp, which
                // changes the JSON and therefore the encrypted text.
                if (secretTS)
                {
                    data.timestamp += " ";
                }

                jsonQrCode = JsonConvert.SerializeObject(data);
                var encryptedText = IsCrypt.Encrypt(jsonQrCode, Obfuscate.GetKey(Obfuscate.getPassword()));

                return new QlmControls.v10.QrCode().GenerateAsBitmap(encryptedText, System.Drawing.Color.Black, 300, 300);
            }
            catch (Exception ex)
            {
                // Any failure, such as a null profile, is logged with event id 465, and the method
                // then returns null, so callers must check for it.
                TelroNex.m_evtLog.WriteException(ex, $@"Exception error:{ex.ToString()}", 465, "QlmLicenseMgr");
            }

            return null;
        }
    }
}
