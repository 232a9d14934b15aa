using System;
using System.Collections.Generic;

namespace QlmUIUtils
{
    /// <summary>
    /// Delegate class for sorting BackupJobs.
    /// </summary>
    public class BackupJobComparer : IComparer<BackupJob>
    {
        /// <summary>
        /// Compares the the Backupping Job logger's RunTime for sorting the grid
        /// </summary>
        /// <param name="x">BackupJob x</param>
        /// <param name="y">BackupJob y</param>
        /// <returns> an integer</returns>
        public int Compare(BackupJob? x, BackupJob? y)
        {
            // A null job or a failing BackupLogger read lands in the catch and compares as equal,
            // so sorting never throws.
            try
            {
                BackupLogger? bfX = x.BackupLogger;
                BackupLogger? bfY = y.BackupLogger;
                if (bfX != null && bfY != null)
                {
                    return DateTime.Compare(bfX.LastRun, bfY.LastRun);
                }
                // Jobs with no last logger sort before jobs that have one; when both lack one they
                // compare as equal.
                if (bfX == null && bfY == null)
                {
                    return 0;
                }
                if (bfX == null)
                {
                    return -1;
                }
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
