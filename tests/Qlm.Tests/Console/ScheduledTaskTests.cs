using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using QlmServerUtils;
using QlmUIUtils;
using QlmWeb;
using Xunit;

namespace Qlm.Tests
{
  [Collection("WinForms")]
  public class ScheduledTaskTests
  {
    [Fact]
    public void TaskWithItsAlertIsSavedAndLoadedBack()
    {
      string file = Path.Combine(Path.GetTempPath(), "qlm-tasks-" + Guid.NewGuid().ToString("N") + ".xml");
      try
      {
        var mgr = new ScheduledTasksMgr(null);
        ScheduledTask task = mgr.AddScheduledTask("Expiring", "Expiring soon", "true", "4", "1", "", "", "Main", 1, "", "", 0, false, "");
        task.AddAction(new ActionAlert("alert", "Key %ActivationKey% expires"));
        Assert.True(mgr.Save(file, false));

        var loaded = new ScheduledTasksMgr(null);
        Assert.True(loaded.Load(file, ScheduledTask.ActionType.UI));
        ScheduledTask back = loaded.FindScheduledTask("expiring");
        Assert.NotNull(back);
        Assert.Equal(4, back.RunEvery);
        Assert.Equal(ScheduledTask.RunUnits.Hours, back.RunTimeUnit);
        Assert.Equal("Key %ActivationKey% expires", back.GetAlertAction().Message);
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void WeeklyTaskAtAFixedTimeIsNotDueThreeDaysAfterTheYearEnd()
    {
      var mgr = new ScheduledTasksMgr(null);
      ScheduledTask task = mgr.AddScheduledTask("Weekly", "Expiring soon", "true", "7", "0", "2026-01-01T09:00:00", "", "Main", 1, "", "", 0, true, "");
      task.ScheduledTaskLogger.LastRun = new DateTime(2026, 12, 30, 9, 0, 0);

      Assert.False(task.ComputeNextRunDate(new DateTime(2027, 1, 2, 10, 0, 0), new StringBuilder()));
      Assert.Equal(new DateTime(2027, 1, 6, 9, 0, 0), task.ScheduledTaskLogger.NextRunDate);
    }

    [Fact]
    public void AlertActionAgainstAProfileWithoutServerMarksTheTaskFailed()
    {
      var mgr = new ScheduledTasksMgr(null);
      ScheduledTask task = mgr.AddScheduledTask("Expiring", "Expiring soon", "true", "1", "0", "", "", "Main", 1, "", "", 0, false, "");
      var alert = new ActionAlert("alert", "Key %ActivationKey% expires");
      task.AddAction(alert);
      var worker = new BackgroundWorker { WorkerReportsProgress = true };
      var query = new IsQuery("Expiring soon", "<Default>", "ExpiryDate < %CurrentDateTime%", "", false, false, "", "", "");

      Assert.False(alert.Execute(worker, task, new WebServiceProfile { Name = "Main" }, query, DateTime.UtcNow));
      Assert.Equal(ActionLogger.TaskStatus.Failed, task.ScheduledTaskLogger.LastRunStatus);
      Assert.Equal(ActionLogger.TaskStatus.Failed, task.ScheduledTaskLogger.AlertLogger.LastRunStatus);
    }

    [Fact]
    public void ADailyTaskWhoseTimeHasNotComeYetRunsNextToday()
    {
      ConsoleStart.Initialize();
      var mgr = new ScheduledTasksMgr(null);
      ScheduledTask task = mgr.AddScheduledTask("Daily", "Expiring soon", "true", "1", "0", "", "", "Main", 1, "", "", 0, false, "");
      using (var form = new ScheduledTasksFrm(mgr, new IsQueriesMgr(), null))
      {
        // The schedule is taken from the time box; 23:59 has not come yet today.
        FormFields.Field<TextEdit>(form, "dateText").Text = "23:59";
        typeof(ScheduledTasksFrm).GetMethod("ApplyTaskSchedule", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { task });
      }

      Assert.Equal(DateTime.Today.AddHours(23).AddMinutes(59), task.ScheduledTaskLogger.NextRunDate);
    }

    [Fact]
    public void TheEmailAccountListNamesAMailAccountWhoseOutgoingServerIsAHostName()
    {
      ConsoleStart.Initialize();
      string path = @"Software\Microsoft\Internet Account Manager\Accounts\qlm-test-account";
      using (RegistryKey account = Registry.CurrentUser.CreateSubKey(path))
      {
        account.SetValue("Account Name", "Work");
        account.SetValue("SMTP Server", "smtp.example.com");
      }
      try
      {
        using (var form = new ScheduledTasksFrm(new ScheduledTasksMgr(null), null, null))
        {
          typeof(ScheduledTasksFrm).GetMethod("PopulateEmailAccounts", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
          Assert.Contains("Work", FormFields.Field<ComboBoxEdit>(form, "emailProviderCombo").Properties.Items.Cast<object>());
        }
      }
      finally
      {
        Registry.CurrentUser.DeleteSubKeyTree(path);
      }
    }

    [Fact]
    public void ADailyTaskWhoseNextRunLiesDaysBackRunsNextToday()
    {
      ConsoleStart.Initialize();
      var mgr = new ScheduledTasksMgr(null);
      ScheduledTask task = mgr.AddScheduledTask("Daily", "Expiring soon", "true", "1", "0", "", "", "Main", 1, "", "", 0, false, "");
      // The last next run was three days ago; the daily run time (00:00) has passed today.
      task.ScheduledTaskLogger.NextRunDate = DateTime.Now.AddDays(-3);
      using (var form = new ScheduledTasksFrm(mgr, new IsQueriesMgr(), null))
      {
        FormFields.Field<TextEdit>(form, "dateText").Text = "00:00";
        typeof(ScheduledTasksFrm).GetMethod("ApplyTaskSchedule", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { task });
      }

      Assert.Equal(DateTime.Today, task.ScheduledTaskLogger.NextRunDate);
    }
  }
}
