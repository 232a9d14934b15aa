/*
 * Describes one backup set held in a folder and builds its file list from that folder's contents.
 * LoadFiles rescans BackupLocation, so BackupLocation must be set first. Each call replaces the
 * previous list, and the BackupJob property is hidden from property grids by Browsable(false).
 */
using System.ComponentModel;

#nullable disable
namespace QlmUIUtils;

//Groups list of backup files using BACKUP LOCATION containing backups
public class BackupSet
{
    #region Fields
    bool selected;
    List<BackupFile> backupFiles = [];
    string backupLocation;
    string backupsetName;
    DateTime backupTime;
    BackupJob backupJob;
    #endregion


    #region Properties	
    public bool Selected
    {
        set { selected = value; }
        get { return selected; }
    }

    public List<BackupFile> BackupFiles
    {
        get { return backupFiles; }
        set { backupFiles = value; }
    }

    public string BackupLocation
    {
        get { return backupLocation; }
        set { backupLocation = value; }
    }

    public string BackupsetName
    {
        get { return backupsetName; }
        set { backupsetName = value; }
    }

    public DateTime BackupTime
    {
        get { return backupTime; }
        set { backupTime = value; }
    }

    [Browsable(false)]
    public BackupJob BackupJob
    {
        get { return backupJob; }
        set { backupJob = value; }
    }
    #endregion

    public void LoadFiles()
    {
        backupFiles.Clear();

        // A missing or unset folder leaves the list empty instead of throwing.
        if (!Directory.Exists(backupLocation))
            return;

        String[] files = Directory.GetFiles(backupLocation);
        for (int i = 0; i < files.Length; i++)
        {
            string file = files[i];
            // Any exception for one file skips just that file, and the loop goes on to the next.
            try
            {
                // Skips log files whose name starts with backuplog in any letter case, e.g.
                // BackupLog.txt.
                if (Path.GetFileNameWithoutExtension(file).ToLower().StartsWith("backuplog"))
                    continue;

                BackupFile backupFile = new BackupFile();
                backupFile.Filename = file;
                FileInfo fileInfo = new FileInfo(file);
                backupFile.CreationTime = fileInfo.CreationTime;
                backupFiles.Add(backupFile);
                // Every file that is added starts out selected.
                backupFile.Selected = true;
            }
            catch { }
        }
    }
}
