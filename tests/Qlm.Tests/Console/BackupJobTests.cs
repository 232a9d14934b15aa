using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using QlmServerUtils;
using QlmUIUtils;
using QlmWeb;
using Xunit;

namespace Qlm.Tests
{
  [Collection("WinForms")]
  public class BackupJobTests
  {
    [Fact]
    public void BackupSetsAreReadFromTheJobFolderAndRemoved()
    {
      string root = Path.Combine(Path.GetTempPath(), "qlm-backup-" + Guid.NewGuid().ToString("N"));
      try
      {
        string setFolder = Path.Combine(root, "Nightly", "2026-01-02 03-04-05");
        Directory.CreateDirectory(setFolder);
        File.WriteAllText(Path.Combine(setFolder, "Licenses.xml"), "<NewDataSet />");
        File.WriteAllText(Path.Combine(setFolder, "BackupLog.xml"), "<Logs />");

        var job = new BackupJob("Nightly", root);
        var sets = job.GetBackupSets(true);

        Assert.Single(sets);
        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), sets[0].BackupTime);
        Assert.Equal(sets[0].BackupTime, job.LastRun);

        // The set's files are the table backups; the job's log file is left out.
        sets[0].LoadFiles();
        Assert.Single(sets[0].BackupFiles);
        Assert.Equal("Licenses", sets[0].BackupFiles[0].TableName);
        Assert.True(sets[0].BackupFiles[0].IsBackupFile);

        Assert.True(job.RemoveBackupSet(sets[0].BackupLocation));
        Assert.False(Directory.Exists(setFolder));
        Assert.Empty(job.GetBackupSets(true));
      }
      finally
      {
        if (Directory.Exists(root)) Directory.Delete(root, true);
      }
    }

    [Fact]
    public void AJobCreatedOnTheBackupPageIsSavedWhenThePageIsLeft()
    {
      ConsoleStart.Initialize();
      using (TempUserFolder userFolder = new TempUserFolder("qlm-jobs-"))
      {
        string dir = userFolder.Path;
        using (var form = new BackupRestoreFrm(new WebServiceProfileMgr()))
        {
          // The user creates a job, which takes the focus, and leaves the page: hiding it saves the pending edits.
          form.Shown += (s, e) => { form.barBtnCreateBackup_ItemClick(form, EventArgs.Empty); form.Hide(); form.Close(); };
          Application.Run(form);
        }
        Assert.Contains(StringTable.GetString2(458462) + "1", File.ReadAllText(Path.Combine(dir, StringTable.GetString2(412918))));
      }
    }

    [Fact]
    public void ABackupThatDoesNotRunLeavesTheRunningBackupsFile()
    {
      using (TempUserFolder userFolder = new TempUserFolder("qlm-backup-"))
      {
        string dir = userFolder.Path;
        var mgr = new BackupJobMgr(dir, string.Empty, string.Empty, false, true, PelreBex.EmailAccountProvider.Smtp, 15000);
        // Another backup is running: its running-file stands in the user folder.
        string runningFile = FormFields.Field<string>(mgr, "m_backupRunningFilePath");
        File.WriteAllLines(runningFile, new[] { "Nightly", DateTime.Now.ToString() });

        // A new job has no web service profile, so it does not run.
        BackupJob job = mgr.AddBackupJob();
        Assert.False(mgr.PerformBackup(job, mgr.TableBackupTimeout, new List<BackupResult>()));
        Assert.True(File.Exists(runningFile));
      }
    }
  }
}
