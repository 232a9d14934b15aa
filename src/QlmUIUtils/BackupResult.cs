/*
 * Records the outcome of a backup job for one table: a message, a severity, the job name and the
 * local time the result was created. GetAllErrors joins the messages of the warnings and errors in
 * a list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelreBex;

namespace QlmUIUtils
{
    public class BackupResult
    {
        private string message;
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public enum BackupResultType
        {
            Information, 
            Warning,
            Error
        }

        private BackupResultType resultType;
        public BackupResultType ResultType
        {
            get { return resultType; }
            set { resultType = value; }
        }
        private string backupJob;
        public string BackupJob
        {
            get { return backupJob; }
            set { backupJob = value; }
        }
        private DateTime backupTime;
        public DateTime BackupTime
        {
            get { return backupTime; }
            set { backupTime = value; }
        }

        private string table;
        public string Table
        {
            get { return table; }
            set { table = value; }
        }

        /// <summary>
        /// BackupTime is not passed in; it is read from the local clock when the result is built.
        /// </summary>
        public BackupResult(string backupJob, string table, string message, BackupResultType resultType)
        {
            this.backupJob = backupJob;
            this.message = message;
            this.backupTime = DateTime.Now;

            this.Table = table;
            this.resultType = resultType;
        }

        /// <summary>
        /// Concatenates Warning and Error messages in list order with no separator and skips
        /// Information. For example, Information "a", Warning "b" and Error "c" give "bc", and an
        /// empty list gives an empty string.
        /// </summary>
        public static string GetAllErrors(List<BackupResult> results)
        {
            string rc = string.Empty;

            foreach (BackupResult result in results)
            {
                if (result.ResultType == BackupResultType.Warning || result.ResultType == BackupResultType.Error)
                {
                    rc += result.message;
                }
            }

            return rc;
        }

    }
}
