/*
 * Keeps the display and bookkeeping state for a single Action. It wraps the action and exposes its
 * name and short type name. It also stores when the action last ran, with the outcome and message,
 * and the time and message of its last error. DisplayAttribute flags choose which properties a
 * generated grid shows as columns. ScheduledTaskLogger creates one of these per action and reuses
 * the nested TaskStatus enum.
 */
using DevExpress.XtraEditors;
using QlmLicenseLib;
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QlmUIUtils
{
    public class ActionLogger
    {
        /// <summary>
        /// The wrapped action, assigned once in the constructor and read by Name, ActionType and
        /// LoggerAction.
        /// </summary>
        private Action action;
        /// <summary>
        /// Not initialized, so it starts at the enum's zero value, NeverRun.
        /// </summary>
        private TaskStatus lastRunStatus;
        /// <summary>
        /// DateTime.MinValue is the starting value and is also what ScheduledTaskLogger.Reset
        /// writes back.
        /// </summary>
        private DateTime lastRun = DateTime.MinValue;
        private string lastRunMessage = string.Empty;
        private DateTime lastError = DateTime.MinValue;
        private string lastErrorMessage = string.Empty;

        // Initializes a new instance of the ActionLogger class
        public ActionLogger(Action action)
        {
            this.action = action;
        }

        // Logger Action
        [Display(AutoGenerateField = false)]
        public Action LoggerAction { get { return action; } }

        // Readonly name to show in the grid
        [Display(AutoGenerateField = false)] 
        public string Name
        {
            get
            {
                if (this.action != null)
                    return this.action.Name;
                else
                    return "Can't load the action!";
            }
            set
            {
                // Writes through to the wrapped action, so editing the name here renames the
                // action itself.
                this.action.Name = value;
            }
        }
      
        // Returns the action name
        public override string ToString()
        {
            return this.Name;
        }

        // Readonly action type to show in the grid
        [Display(AutoGenerateField = true, Name = "Type")]
        public string ActionType
        {
            get
            {
                // Takes the second dot-separated segment of the full type name. For a type named
                // Lib.ActionEmail the result is ActionEmail, but for a deeper name such as A.B.C
                // it is B. A name with no dot has no second segment.
                string[] tmpName = this.action.GetType().ToString().Split('.');
                return tmpName[1];
            }
        }
            
        #region "Last Run and last error properties"

        // Date+Time of the last run
        public DateTime LastRun
        {
            get
            {
                return this.lastRun;
            }
            set
            {
                this.lastRun = value;
            }
        }
        // Status of the last run
        public TaskStatus LastRunStatus
        {
            get
            {
                return this.lastRunStatus;
            }
            set
            {
                this.lastRunStatus = value;
            }
        }
        // Message of the last run
        public string LastRunMessage
        {
            get
            {
                return this.lastRunMessage;
            }
            set
            {
                this.lastRunMessage = value;
            }
        }
               
        // Date+Time of the last error
        public DateTime LastError
        {
            get
            {
                return this.lastError;
            }
            set
            {
                this.lastError = value;
            }
        }

        // Message of the last error
        public string LastErrorMessage
        {
            get
            {
                return this.lastErrorMessage;
            }
            set
            {
                this.lastErrorMessage = value;
            }
        }

        #endregion 

        public enum TaskStatus
        {
            NeverRun,
            Succeeded,
            Failed,
            PartiallySucceeded
        }
    }
}
