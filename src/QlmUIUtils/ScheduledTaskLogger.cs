/*
 * Tracks the run history of one ScheduledTask together with an ActionLogger for each of its
 * actions. The constructor can build the action loggers from the task's Actions, or leave the list
 * empty to be assigned later through ActionLoggers. The typed accessors such as EmailLogger look
 * up a logger by the exact runtime type of its action through FindActionLogger, and
 * DeleteActionLogger removes one the same way. Reset returns the task-level fields and every
 * action logger's fields to their never-run defaults.
 */
using DevExpress.XtraEditors;
using QlmLicenseLib;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QlmUIUtils
{
    public class ScheduledTaskLogger
    {
        public override string ToString()
        {
            // Falls back to a fixed text when no task is set; otherwise the task's own ToString
            // decides the display text.
            if (this.scheduledTask != null)
                return this.scheduledTask.ToString();
            else
                return "Can't load the scheduled task!";
        }

        #region "Private vars"

        private const string KeyName = "ScheduledTaskLogger";
        private ScheduledTask scheduledTask;
        private List<ActionLogger> actionLoggers = new List<ActionLogger>(2);
        private DateTime lastRun = DateTime.MinValue;
        /// <summary>
        /// Starts at DateTime.MaxValue, the same value Reset restores.
        /// </summary>
        private DateTime nextRun = DateTime.MaxValue;
        private bool forceRunNow = false;
        private string lastRunMessage = string.Empty;
        private DateTime lastError = DateTime.MinValue;
        private string lastErrorMessage = string.Empty;
        /// <summary>
        /// Left at its default, which is NeverRun, the first member of ActionLogger.TaskStatus.
        /// </summary>
        private ActionLogger.TaskStatus lastRunStatus;

        #endregion

        // Constructor
        public ScheduledTaskLogger(ScheduledTask scheduledTask, bool createActions)
        {
            this.scheduledTask = scheduledTask;
            // Fill the list with a logger for each action
            if (createActions)
            {
                foreach (Action action in scheduledTask.Actions)
                {
                    this.actionLoggers.Add(new ActionLogger(action));
                }
            }
        }

        #region "Actions"

        // Specific alert action
        [Display(AutoGenerateField = false)]
        public ActionLogger AlertLogger
        {
            get
            {
                // Returns null when no logger wraps an ActionAlert; the other typed accessors
                // behave the same way for their own types.
                return this.FindActionLogger(typeof(ActionAlert));
            }
          
        }

        // Specific email action
        [Display(AutoGenerateField = false)]
        public ActionLogger EmailLogger
        {
            get
            {
                return this.FindActionLogger(typeof(ActionEmail));
            }
        }

        // Specific maintenance plan action
        [Display(AutoGenerateField = false)]
        public ActionLogger ClearMaintenancePlanLogger
        {
            get
            {
                return this.FindActionLogger(typeof(ActionClearMaintenancePlan));
            }
        }

        // Specific webhook action
        [Display(AutoGenerateField = false)]
        public ActionLogger WebhookLogger
        {
            get
            {
                return this.FindActionLogger(typeof(ActionWebhook));
            }
        }

        #endregion

        // Reset the logger
        public void Reset()
        {
            try
            { 
                this.lastRun = DateTime.MinValue;
                this.lastRunStatus = ActionLogger.TaskStatus.NeverRun;
                this.lastRunMessage = string.Empty;
                this.lastError = DateTime.MinValue;
                this.lastErrorMessage = string.Empty;
                this.nextRun = DateTime.MaxValue;
                // Clears each action logger's state too, so the task and all its actions read as
                // never run; ForceRunNow and the logger list itself are left unchanged.
                foreach (ActionLogger logger in this.actionLoggers)
                {
                    logger.LastRun = DateTime.MinValue;
                    logger.LastError = DateTime.MinValue;
                    logger.LastRunMessage = string.Empty;
                    logger.LastErrorMessage = string.Empty;
                    logger.LastRunStatus = ActionLogger.TaskStatus.NeverRun; ;             
                }
            }
            catch
            {
            }
        }

        // Find an action in the list with its type
        public ActionLogger FindActionLogger(Type tp)
        {
            foreach (ActionLogger logger in this.ActionLoggers)
            {
                // Compares exact runtime types, so an action of a type derived from tp does not
                // match. With several matches, the first in list order is returned.
                if (logger.LoggerAction.GetType() == (tp))
                {
                    return logger;
                }
            }
            return null;
        }

        // Delete an action in the list from its type
        public void DeleteActionLogger(Type tp)
        {
            try
            {
                ActionLogger logger = null;
                // The loop does not stop at a match, so with duplicates the last matching logger
                // is the one removed. Given two ActionEmail loggers, the second is removed and
                // FindActionLogger then still finds the first.
                foreach (ActionLogger aLogger in this.ActionLoggers)
                {
                    if (aLogger.LoggerAction.GetType() == tp)
                    {
                        logger = aLogger;
                    }
                }
                if (logger != null)
                    this.actionLoggers.Remove(logger);
            }
            catch
            {
            }
        }

        #region "Getter & setter"

        // List of action logger
        public List<ActionLogger> ActionLoggers
        {
            get
            {
                return this.actionLoggers;
            }
            set
            {
                // Replaces the whole list; FindActionLogger, the typed accessors and Reset all
                // read the current list, so they follow the new one at once.
                this.actionLoggers = value;
            }
        }

        // Associated task
        public ScheduledTask ScheduledTask
        {
            get
            {
                return this.scheduledTask;
            }
            set
            {
                // Only swaps the task reference; the existing action loggers are kept and are not
                // rebuilt from the new task's actions.
                this.scheduledTask = value;
            }
        }

        #region "Last Run logger properties"

        public ActionLogger.TaskStatus LastRunStatus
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
        // Last run mesage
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

        // Date+Time of next run
        public DateTime NextRunDate
        {
            get
            {
                return this.nextRun;
            }
            set
            {
                this.nextRun = value;
            }
        }

        // Force run of the task
        public bool ForceRunNow
        {
            get
            {
                return this.forceRunNow;
            }
            set
            {
                // Stored here only; nothing in this class reads it, and Reset does not clear it.
                this.forceRunNow = value;
            }
        }

        #endregion

        #endregion
    }
}
