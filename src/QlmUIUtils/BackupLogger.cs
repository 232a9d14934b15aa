/*
 * Tracks the outcome of the most recent run of one BackupJob: when it ran, a BackupStatus and a
 * message. All three can be set freely through properties, and ToString shows the wrapped job's
 * text.
 */
namespace QlmUIUtils;


public class BackupLogger
{
    public enum BackupStatus
    {
        NeverRun,
        Succeeded,
        Failed,
        PartiallySucceeded
    }
    const string LOG_FILE = "BackupLog";
    DateTime lastRun = DateTime.MinValue;
    BackupStatus lastRunStatus;
    string lastRunMessage = string.Empty;
    BackupJob backupJob;

    public BackupLogger(BackupJob backupJob)
    {
        this.backupJob = backupJob;
        // A new logger reports NeverRun, with DateTime.MinValue as its run time, until a caller
        // sets them.
        lastRunStatus = BackupStatus.NeverRun;
        lastRun = DateTime.MinValue;
    }

    public override string ToString()
    {
        return backupJob.ToString();
    }

    public DateTime LastRun
    {
        get { return lastRun; }
        set { lastRun = value; }
    }

    public BackupStatus LastRunStatus
    {
        get { return lastRunStatus; }
        set { lastRunStatus = value; }
    }

    public string LastRunMessage
    {
        get { return lastRunMessage; }
        set { lastRunMessage = value; }
    }
}
