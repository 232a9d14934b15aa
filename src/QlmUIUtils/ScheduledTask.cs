/*
 * Holds one scheduled job's settings and its list of actions, and decides from the clock and its
 * logger whether the job should run. Each task owns a ScheduledTaskLogger, created in either
 * constructor, which holds LastRun, NextRunDate and ForceRunNow and the ActionLoggers that
 * AddAction registers. CheckForceStartTimeCriteria wraps ComputeNextRunDate, which uses one of two
 * schedules and writes the next run time back to the logger. With ForceStartTime and Days it runs
 * at startingAt's time of day every RunEvery calendar days; otherwise it runs after a plain
 * interval since LastRun. CheckStartCriteria is a separate gate on StartingOn and the start hour
 * and minute, and it also consumes a pending ForceRunNow.
 */
using QlmControls;
using QlmUIUtils;
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace QlmUIUtils
{
    public class ScheduledTask
    {
        /// <summary>
        /// Unit for RunEvery; ComputeNextRunDate switches on it, and Days is the only unit for
        /// which ForceStartTime takes effect.
        /// </summary>
        public enum RunUnits
        {
            Days = 0,
            Hours = 1,
            Minutes = 2,
        }

        /// <summary>
        /// Bit flags: UI and Background are separate bits, so All, their union, equals 3.
        /// </summary>
        public enum ActionType
        {
            None = 0,
            UI = 1,
            Background = 1 << 1,
            All = UI | Background
        }

        #region Private Members

        private string name;
        private bool enabled;
        private int runEvery;
        private RunUnits runTimeUnit;
        /// <summary>
        /// Only the Hour and Minute of startingAt are read by the scheduling code here; its date
        /// part is not used.
        /// </summary>
        private DateTime startingAt = DateTime.Now;
        /// <summary>
        /// Acts as a date gate in CheckStartCriteria; DateTime.MinValue turns that gate off.
        /// </summary>
        private DateTime startingOn = DateTime.Now;
        private string webServiceProfile;
        private int sendMailTo = 1;
        private int aggregateEmails;
        private string webHookUrl = string.Empty;

        /// <summary>
        /// Change this through AddAction and RemoveAction so the logger's ActionLogger list stays
        /// in step; the Actions setter swaps the list without touching the loggers.
        /// </summary>
        private ArrayList actions = new ArrayList();
        private string query;
        /// <summary>
        /// Set only by the short constructor; the full constructor leaves it null and the property
        /// has no setter.
        /// </summary>
        private Form parentControl;
        /// <summary>
        /// When true and the unit is Days, runs are tied to startingAt's time of day rather than to
        /// the interval since the last run.
        /// </summary>
        private bool forceStartTime;
        /// <summary>
        /// Holds the run history and next run date that the scheduling methods read and write.
        /// </summary>
        private ScheduledTaskLogger logger;
        private string notes = string.Empty;

        #endregion

        #region Public Properties

        public string WebServiceProfile
        {
            get { return webServiceProfile; }
            set { webServiceProfile = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Query
        {
            get { return query; }
            set { query = value; }
        }
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        public DateTime StartingAt
        {
            get { return startingAt; }
            set { startingAt = value; }
        }
        public DateTime StartingOn
        {
            get { return startingOn; }
            set { startingOn = value; }
        }
        public int RunEvery
        {
            get { return runEvery; }
            set { runEvery = value; }
        }
        public RunUnits RunTimeUnit
        {
            get { return runTimeUnit; }
            set { runTimeUnit = value; }
        }
        public ArrayList Actions
        {
            get { return actions; }
            set { actions = value; }
        }
        public Form ParentControl
        {
            get { return parentControl; }
        }
        public int SendMailTo
        {
            get { return sendMailTo; }
            set { sendMailTo = value; }
        }
        public int AggregateEmails
        {
            get { return aggregateEmails; }
            set { aggregateEmails = value; }
        }
        public bool ForceStartTime
        {
            get { return forceStartTime; }
            set { forceStartTime = value; }
        }
        public ScheduledTaskLogger ScheduledTaskLogger
        {
            get { return logger; }
            set { logger = value; }
        }
        public string WebHookUrl
        {
            get { return webHookUrl; }
            set { webHookUrl = value; }
        }
        /// <summary>The task was changed since it was loaded (the manager logs a missed run only for an unchanged task).</summary>
        public bool Modified { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Starts a task enabled with ForceStartTime on; runEvery stays 0, the unit stays Days and
        /// query stays null until set through the properties.
        /// </summary>
        public ScheduledTask(string name, Form parentControl)
        {
            this.name = name;
            this.parentControl = parentControl;
            this.logger = new ScheduledTaskLogger(this, true);

            this.enabled = true;
            this.forceStartTime = true;
        }

        /// <summary>
        /// Takes every setting directly but adds no actions, so actions and their loggers must be
        /// attached afterwards with AddAction; ParentControl stays null.
        /// </summary>
        public ScheduledTask(
              string name
            , string query
            , bool enabled
            , int runEvery
            , RunUnits runTimeUnit
            , DateTime startingAt
            , DateTime startingOn
            , string webServiceProfile
            , int sendMailTo
            , int aggregateEmails
            , string webHookUrl
            , bool forceStartTime
            , string notes
            )
        {
            this.name = name;
            this.query = query;
            this.notes = notes;
            this.webServiceProfile = webServiceProfile;

            this.enabled = enabled;
            this.runEvery = runEvery;
            this.runTimeUnit = runTimeUnit;
            this.startingAt = startingAt;
            this.startingOn = startingOn;

            this.sendMailTo = sendMailTo;
            this.aggregateEmails = aggregateEmails;
            this.webHookUrl = webHookUrl;

            this.forceStartTime = forceStartTime;
            this.logger = new ScheduledTaskLogger(this, true);
        }

        /// <summary>
        /// Appends the action and, for the four known kinds, adds an ActionLogger only when the
        /// logger's matching property is null. The test uses the exact runtime type, so a subclass
        /// of these kinds gets no ActionLogger, and any other type is only added to the list.
        /// </summary>
        public void AddAction(Action action)
        {
            actions.Add(action);

            if (action.GetType() == typeof(ActionEmail))
            {
                if (this.logger.EmailLogger == null)
                {
                    this.logger.ActionLoggers.Add(new ActionLogger(action));
                }
            }
            if (action.GetType() == typeof(ActionAlert))
            {
                if (this.logger.AlertLogger == null)
                {
                    this.logger.ActionLoggers.Add(new ActionLogger(action));
                }
            }
            if (action.GetType() == typeof(ActionClearMaintenancePlan))
            {
                if (this.logger.ClearMaintenancePlanLogger == null)
                {
                    this.logger.ActionLoggers.Add(new ActionLogger(action));
                }
            }
            if (action.GetType() == typeof(ActionWebhook))
            {
                if (this.logger.WebhookLogger == null)
                {
                    this.logger.ActionLoggers.Add(new ActionLogger(action));
                }
            }
        }

        public void RemoveAction(Action action)
        {
            actions.Remove(action);
            // The local variable named logger hides the field here, so the field is reached
            // through this.logger.
            ActionLogger logger = this.FindActionLogger(action);
            if (logger != null)
                this.logger.ActionLoggers.Remove(logger);
        }

        /// <summary>
        /// Compares each LoggerAction with the given action using == and returns the first match,
        /// or null when no logger holds it.
        /// </summary>
        public ActionLogger FindActionLogger(Action action)
        {
            foreach (ActionLogger log in this.logger.ActionLoggers)
            {
                if (log.LoggerAction == action)
                    return log;
            }

            return null;
        }

        /// <summary>
        /// Returns the first ActionEmail in list order, or null. Unlike AddAction, the is test also
        /// accepts subclasses.
        /// </summary>
        public ActionEmail GetEmailAction()
        {
            foreach (Action action in actions)
            {
                if (action is ActionEmail)
                {
                    return (ActionEmail)action;
                }
            }
            return null;
        }

        public ActionClearMaintenancePlan GetClearMPAction()
        {
            foreach (Action action in actions)
            {
                if (action is ActionClearMaintenancePlan)
                {
                    return (ActionClearMaintenancePlan)action;
                }
            }
            return null;
        }

        public ActionAlert GetAlertAction()
        {
            foreach (Action action in actions)
            {
                if (action is ActionAlert)
                {
                    return (ActionAlert)action;
                }
            }
            return null;
        }

        /// <summary>
        /// An empty action list returns true, since no action fails the test.
        /// </summary>
        public bool IsAlertActionOnly()
        {
            foreach (Action action in actions)
            {
                if (action is ActionAlert == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Skips webhook actions whose IsValid is false and keeps looking, so a later valid one can
        /// still be returned; null when none is valid.
        /// </summary>
        public ActionWebhook GetWebhookAction()
        {
            foreach (Action action in actions)
            {
                if (action is ActionWebhook)
                {
                    var webhookAction = (ActionWebhook)action;
                    if (webhookAction.IsValid() == true)
                    {
                        return webhookAction;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// True when at least one ActionAlert is present; a null list counts as none.
        /// </summary>
        public bool ContainsUIActions
        {
            get
            {
                if (actions != null)
                {
                    foreach (Action action in actions)
                    {
                        if (action is ActionAlert)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True on the first email or clear-maintenance-plan action, or on a webhook action that
        /// passes IsValid; an invalid webhook on its own leaves the result false.
        /// </summary>
        public bool ContainsBackgroundActions
        {
            get
            {
                if (actions != null)
                {
                    foreach (Action action in actions)
                    {
                        if (action is ActionEmail == true || action is ActionClearMaintenancePlan)
                        {
                            return true;
                        }

                        if (action is ActionWebhook)
                        {
                            var webhookAction = (ActionWebhook)action;
                            if (webhookAction.IsValid() == true)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true only when at least RunEvery calendar days separate today from LastRun and
        /// the clock has reached startingAt's hour and minute today. It sets logger.NextRunDate to
        /// that time either today or on a later day.
        /// </summary>
        bool ComputeNextStartDate(DateTime now, StringBuilder sb)
        {
            // Becomes true once now's hour and minute are at or past startingAt's, ignoring
            // seconds. For startingAt 09:30, both 09:30 and 10:05 set it, while 09:29 does not.
            var preventMissedStart = false;
            this.logger.NextRunDate = DateTime.MaxValue;

            if (now.Hour == this.startingAt.Hour)
            {
                if (now.Minute >= this.startingAt.Minute)
                {
                    preventMissedStart = true;
                    sb.AppendFormat("Now {0}:{1} is at or after startingAt {2}:{3}"
                        , now.Hour
                        , now.Minute
                        , this.startingAt.Hour
                        , this.startingAt.Minute
                        );
                    sb.AppendLine();
                }
            }
            else if (now.Hour > this.startingAt.Hour)
            {
                sb.AppendFormat("Now hour is {0}"
                    , now.Hour
                    );
                sb.AppendLine();
                sb.AppendFormat("Now {0} is past startingAt {1}"
                    , now.Hour
                    , this.startingAt.Hour
                    );
                sb.AppendLine();
                preventMissedStart = true;
            }
            else
            {
                sb.AppendFormat("Now {0}:{1} is before startingAt {2}:{3}"
                    , now.Hour
                    , now.Minute
                    , this.startingAt.Hour
                    , this.startingAt.Minute
                    );
                sb.AppendLine();
            }

            // Elapsed days come from the calendar dates, so only the calendar days count, not
            // the hours between the two starts.
            DateTime todayStart = new DateTime(now.Year, now.Month, now.Day, this.startingAt.Hour, this.startingAt.Minute, 0);
            int today = todayStart.DayOfYear;
            DateTime lastStart = this.logger.LastRun;
            int lastDay = lastStart.DayOfYear;
            // Example: LastRun yesterday at 23:50 and now today at 00:10 give 1 elapsed day,
            // although only 20 minutes passed.
            int elapsedDays = (todayStart.Date - lastStart.Date).Days;

            sb.AppendFormat("Last start day {0}, today {1}, elapsed days {2}, run every {3}, last start {4}"
                , lastDay
                , today
                , elapsedDays
                , this.RunEvery
                , this.logger.LastRun.ToString("yyyy-MM-dd HH:mm")
                );
            sb.AppendLine();

            // A LastRun dated after today gives a negative count; the absolute value treats it as
            // that many days elapsed.
            elapsedDays = Math.Abs(elapsedDays);

            // Too soon, so the next run is RunEvery minus the elapsed days from now, at
            // startingAt's time. RunEvery 3 with 1 elapsed day gives two days from now; RunEvery 1
            // after a run earlier today gives 0 elapsed and moves the run to tomorrow.
            if (elapsedDays < this.runEvery)
            {
                DateTime nextDay = now.AddDays(this.RunEvery - elapsedDays);
                this.logger.NextRunDate = new DateTime(nextDay.Year, nextDay.Month, nextDay.Day, this.startingAt.Hour, this.startingAt.Minute, 0);
                sb.AppendFormat("Next start {0}"
                    , this.logger.NextRunDate.ToString("yyyy-MM-dd HH:mm")
                    );
                return false;
            }

            // Enough days have passed, so today's startingAt time becomes the next run whether or
            // not it has been reached yet.
            this.logger.NextRunDate = new DateTime(now.Year, now.Month, now.Day, this.startingAt.Hour, this.startingAt.Minute, 0);

            // The day condition holds here, so the result depends only on the time of day found
            // above.
            if (preventMissedStart)
            {
                sb.Append("Start time reached.");
                return true;
            }

            sb.AppendFormat("Waiting for startingAt {0}:{1}"
                , this.startingAt.Hour
                , this.startingAt.Minute
                );
            return false;
        }

        /// <summary>
        /// Returns true when the job should run now, and always leaves logger.NextRunDate updated. A
        /// disabled task returns early and keeps its previous NextRunDate.
        /// </summary>
        public bool ComputeNextRunDate(DateTime now, StringBuilder sb)
        {
            bool ready = false;

            if (this.Enabled == false)
            {
                sb.Append("Task is disabled.");
                return false;
            }

            sb.AppendFormat("Previous next start {0}"
                , this.logger.NextRunDate.ToString("yyyy-MM-dd HH:mm:ss")
                );
            sb.AppendLine();

            // Reset before the branches; each branch sets it again, so only a RunUnits value
            // outside the three cases leaves it at DateTime.MaxValue.
            this.logger.NextRunDate = DateTime.MaxValue;
            ready = false;

            // Fixed-time scheduling applies only to day units; with Hours or Minutes,
            // ForceStartTime is ignored and the interval rules below are used. ForceRunNow is not
            // read on this path.
            if (this.ForceStartTime == true && this.runTimeUnit == RunUnits.Days)
            {
                sb.AppendFormat("Force start time is enabled.");
                sb.AppendLine();
                ready = this.ComputeNextStartDate(now, sb);
            }
            else
            {
                // Interval mode measures the full time since LastRun. Example: Hours, RunEvery 6,
                // LastRun at 08:00 and now 12:30 give 4.5 hours, so the task is not ready and
                // NextRunDate becomes 14:00.
                TimeSpan diff = now - this.logger.LastRun;
                switch (this.runTimeUnit)
                {
                    case RunUnits.Days:
                        // ForceRunNow makes the task ready regardless of the interval; it is read
                        // but not cleared here, while CheckStartCriteria clears it.
                        if (diff.TotalDays >= this.RunEvery || this.logger.ForceRunNow)
                        {
                            ready = true;
                            this.logger.NextRunDate = now;
                        }
                        else
                        {
                            this.logger.NextRunDate = this.logger.LastRun.AddDays(this.RunEvery);
                        }
                        break;

                    case RunUnits.Hours:
                        if (diff.TotalHours >= this.RunEvery || this.logger.ForceRunNow)
                        {
                            ready = true;
                            this.logger.NextRunDate = now;
                        }
                        else
                        {
                            this.logger.NextRunDate = this.logger.LastRun.AddHours(this.RunEvery);
                        }
                        break;

                    case RunUnits.Minutes:
                        if (diff.TotalMinutes >= this.RunEvery || this.logger.ForceRunNow)
                        {
                            ready = true;
                            this.logger.NextRunDate = now;
                        }
                        else
                        {
                            this.logger.NextRunDate = this.logger.LastRun.AddMinutes(this.RunEvery);
                        }
                        break;
                }
            }

            sb.AppendFormat("Next start {0}"
                , this.logger.NextRunDate.ToString("yyyy-MM-dd HH:mm:ss")
                );
            sb.AppendLine();

            // The label reads PreventMissedStartup, but the value logged is the ready result.
            sb.AppendFormat("PreventMissedStartup={0}"
                , ready
                );
            sb.AppendLine();

            return ready;
        }

        /// <summary>
        /// Returns ComputeNextRunDate's result along with the log text it built. An exception is
        /// caught, its message is added to the log and false is returned; logMessage is filled in
        /// the finally block, so it is set on both paths.
        /// </summary>
        public bool CheckForceStartTimeCriteria(DateTime now, out string logMessage)
        {
            bool ready = false;
            StringBuilder sb = new StringBuilder();
            logMessage= string.Empty;

            try
            {
                sb.AppendFormat("Actions are going to start {0} after",
                    ToString());
                sb.AppendLine();

                ready = this.ComputeNextRunDate(now, sb);
            }
            catch(Exception ex)
            {
                sb.Append(ex.Message);
                sb.AppendLine();
            }
            finally
            {
                logMessage = sb.ToString();
            }

            return ready;
        }

        /// <summary>
        /// Returns true unless a gate fails: StartingOn not yet reached, an hour before
        /// startingAt's hour when enforceHour is set, or an earlier minute within startingAt's hour
        /// when enforceMinute is set.
        /// </summary>
        public bool CheckStartCriteria(DateTime now, bool enforceHour, bool enforceMinute)
        {
            bool ready = true;

            // A pending forced run bypasses every other gate and is consumed, so only the first
            // call after ForceRunNow is set returns early.
            if (this.logger.ForceRunNow == true)
            {
                this.logger.ForceRunNow = false;
                return true;
            }

            TimeSpan remaining = new TimeSpan();

            if (this.startingOn != DateTime.MinValue)
            {
                // The date gate compares today's date from the system clock with startingOn, while
                // the hour and minute gates below use the now argument.
                DateTime justTime = DateTime.Now;

                remaining = justTime.Date - this.startingOn;

                if (remaining.TotalSeconds < 0)
                {
                    ready = false;
                }
            }

            if (ready && enforceHour)
            {
                if (now.Hour < this.startingAt.Hour)
                {
                    ready = false;
                }
            }

            if (ready && enforceMinute)
            {
                // The minute is checked only inside the start hour. With startingAt 09:30, 09:15
                // fails but 10:05 passes, and without enforceHour 08:50 also passes.
                if (now.Hour == this.startingAt.Hour && now.Minute < this.startingAt.Minute)
                {
                    ready = false;
                }
            }

            return ready;
        }

        #endregion

        /// <summary>
        /// Serves as the task's label, for example at the start of the log text built in
        /// CheckForceStartTimeCriteria.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
