using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QlmServerUtils;
using QlmUIUtils;

namespace QlmWeb
{
    public partial class BackupRestoreFrm
    {
        /// <summary>
        /// Backs up one job through the manager; the messages of the results that did not
        /// succeed are added to warnings.
        /// </summary>
        private bool BackupJobNow(BackupJob job, ref string warnings)
        {
            // PerformBackup fills this list. It is local, so only this call's results are
            // reported.
            List<BackupResult> results = new List<BackupResult>();
            bool ok = m_Mgr.PerformBackup(job, m_Mgr.TableBackupTimeout, results);
            // Information results are left out. Every other result appends its message and a line
            // break, and any text already in warnings is kept.
            foreach (BackupResult result in results.Where(r => r.ResultType != BackupResult.BackupResultType.Information))
                warnings += result.Message + Environment.NewLine;
            // The manager's result is returned as is, so a successful backup can still have added
            // warnings.
            return ok;
        }

        /// <summary>
        /// Restores the job's most recent backup set to the job's own profile (the manager's
        /// default destination); false when the job has no backup set.
        /// </summary>
        private bool RestoreLatestBackupSet(BackupJob job, List<BackupResult> results)
        {
            // The newest BackupTime comes first. When two sets share a time, the earlier one in
            // the returned order wins, because OrderByDescending is stable.
            BackupSet latest = job.GetBackupSets(true).OrderByDescending(set => set.BackupTime).FirstOrDefault();
            if (latest == null)
                return false;
            return m_Mgr.RestoreBackup(job, null, false, latest, m_Mgr.TableBackupTimeout, m_Mgr.BatchSize, results);
        }

        /// <summary>
        /// The job that ran last and when; false when no job has run yet.
        /// </summary>
        private bool GetLastBackup(ref string description, ref DateTime timestamp)
        {
            // DateTime.MinValue marks a job that has never run, so such jobs are skipped. On equal
            // times, the first job in BackupJobs wins.
            BackupJob last = m_Mgr.BackupJobs.Where(job => job.LastRun != DateTime.MinValue).OrderByDescending(job => job.LastRun).FirstOrDefault();
            // Both ref arguments keep their values when this returns false.
            if (last == null)
                return false;
            description = last.Name;
            timestamp = last.LastRun;
            return true;
        }
    }

    /// <summary>
    /// Asks where a backup set is restored: one of the console's web service profiles.
    /// </summary>
    public class RestoreDestinationFrm : XtraForm
    {
        private readonly ComboBoxEdit profileCombo = new ComboBoxEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public RestoreDestinationFrm(string title, string profileName)
        {
            Text = title;
            ClientSize = new Size(320, 90);
            StartPosition = FormStartPosition.CenterParent;
            profileCombo.Name = "profileCombo";
            profileCombo.Bounds = new Rectangle(12, 12, 296, 22);
            // The text part is read-only, so only a listed profile can be picked.
            profileCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // Profiles are loaded each time the dialog is built, so one added elsewhere shows up
            // the next time it opens.
            WebServiceProfileMgr profileMgr = new WebServiceProfileMgr();
            profileMgr.Load();
            foreach (WebServiceProfile profile in profileMgr.WebServiceProfiles)
            {
                profileCombo.Properties.Items.Add(profile);
                // The name match is exact and case-sensitive. With no match nothing is selected
                // and GetWebServiceProfile returns null; with duplicate names the last one stays
                // selected.
                if (profile.Name == profileName)
                    profileCombo.SelectedItem = profile;
            }
            okButton.Name = "okButton";
            okButton.Bounds = new Rectangle(122, 54, 90, 24);
            // The OK button answers Yes, not OK, so callers must compare ShowDialog's result with
            // DialogResult.Yes.
            okButton.DialogResult = DialogResult.Yes;
            cancelButton.Name = "cancelButton";
            cancelButton.Bounds = new Rectangle(218, 54, 90, 24);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(profileCombo);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>The chosen profile, or null.</summary>
        public WebServiceProfile GetWebServiceProfile()
        {
            return profileCombo.SelectedItem as WebServiceProfile;
        }
    }

    /// <summary>
    /// The backup and restore options: one editor for each option the backup form reads and writes.
    /// </summary>
    public class BackupOptionsFrm : XtraForm
    {
        private readonly CheckEdit showAllCheck = new CheckEdit();
        private readonly CheckEdit automaticCheck = new CheckEdit();
        private readonly CheckEdit compressCheck = new CheckEdit();
        private readonly CheckEdit silentCheck = new CheckEdit();
        private readonly TextEdit encryptionKeyText = new TextEdit();
        private readonly SpinEdit retentionDaysSpin = new SpinEdit();
        private readonly SpinEdit minFileSizeSpin = new SpinEdit();
        private readonly SpinEdit maxFileSizeSpin = new SpinEdit();
        private readonly SpinEdit backupDelaySpin = new SpinEdit();
        private readonly SpinEdit restoreDelaySpin = new SpinEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public BackupOptionsFrm(BackupJob defaultJob)
        {
            ClientSize = new Size(320, 326);
            StartPosition = FormStartPosition.CenterParent;
            // editors and names are paired by index. A new editor needs an entry in both arrays at
            // the same position, and ClientSize must grow by 28.
            Control[] editors = { showAllCheck, automaticCheck, compressCheck, silentCheck, encryptionKeyText,
                retentionDaysSpin, minFileSizeSpin, maxFileSizeSpin, backupDelaySpin, restoreDelaySpin };
            string[] names = { "showAllCheck", "automaticCheck", "compressCheck", "silentCheck", "encryptionKeyText",
                "retentionDaysSpin", "minFileSizeSpin", "maxFileSizeSpin", "backupDelaySpin", "restoreDelaySpin" };
            for (int i = 0; i < editors.Length; i++)
            {
                editors[i].Name = names[i];
                // Editors stack 28 pixels apart from y = 12: the tenth sits at 12 + 9 × 28 = 264
                // and ends at 286, just above the buttons at 292.
                editors[i].Bounds = new Rectangle(12, 12 + i * 28, 296, 22);
                Controls.Add(editors[i]);
            }
            foreach (SpinEdit spin in new[] { retentionDaysSpin, minFileSizeSpin, maxFileSizeSpin, backupDelaySpin, restoreDelaySpin })
            {
                // Only whole numbers are allowed, with an upper bound of long.MaxValue so the two
                // byte sizes fit.
                spin.Properties.IsFloatValue = false;
                spin.Properties.MaxValue = long.MaxValue;
            }
            okButton.Name = "okButton";
            okButton.Bounds = new Rectangle(122, 292, 90, 24);
            okButton.DialogResult = DialogResult.OK;
            cancelButton.Name = "cancelButton";
            cancelButton.Bounds = new Rectangle(218, 292, 90, 24);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public bool ShowAllRecentBackups { get { return showAllCheck.Checked; } set { showAllCheck.Checked = value; } }
        public bool BackupAutomatic { get { return automaticCheck.Checked; } set { automaticCheck.Checked = value; } }
        public bool BackupCompress { get { return compressCheck.Checked; } set { compressCheck.Checked = value; } }
        public bool BackupSilent { get { return silentCheck.Checked; } set { silentCheck.Checked = value; } }
        public string BackupEncryptionKey { get { return encryptionKeyText.Text; } set { encryptionKeyText.Text = value; } }
        /// <summary>
        /// A spin value outside the int range makes this decimal-to-int cast throw
        /// OverflowException. The two delay getters behave the same way.
        /// </summary>
        public int BackupRetentionDays { get { return (int)retentionDaysSpin.Value; } set { retentionDaysSpin.Value = value; } }
        public long BackupMinFileSizeBytes { get { return (long)minFileSizeSpin.Value; } set { minFileSizeSpin.Value = value; } }
        public long BackupMaxFileSizeBytes { get { return (long)maxFileSizeSpin.Value; } set { maxFileSizeSpin.Value = value; } }
        public int BackupDelaySec { get { return (int)backupDelaySpin.Value; } set { backupDelaySpin.Value = value; } }
        public int RestoreDelaySec { get { return (int)restoreDelaySpin.Value; } set { restoreDelaySpin.Value = value; } }
    }
}
