using System;
using System.IO;
using QlmUIUtils;
using Xunit;

namespace Qlm.Tests
{
  public class BackupJobTests
  {
    [Fact]
    public void BackupSetsAreReadFromTheJobFolderAndRemoved()
    {
      // A fresh folder per run keeps other runs' sets out of the count; the finally removes it
      // even after a failed assertion.
      string root = Path.Combine(Path.GetTempPath(), "qlm-backup-" + Guid.NewGuid().ToString("N"));
      try
      {
        // The folder name is the set's time with dashes for colons; it must read back as the
        // DateTime asserted below.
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
  }
}
