/*
 * Periodically caps the maximum working set of a target process, which is the current process when
 * no process is given. Start builds an auto-reset timer from the stored interval, and each tick
 * launches ReduceWorkingSet on a below-normal-priority background thread. Ticks from every
 * instance pass through one static lock. ReduceWorkingSet keeps the cap above the process's
 * minimum working set and turns exceptions into warnings instead of letting them escape. Stop
 * discards the timer, so a later Start builds a fresh one.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Timers;

#nullable disable
namespace PelreBex

{
    public class WorkingSetMgr : MarshalByRefObject
    {
        /// <summary>
        /// Static, so ticks from all WorkingSetMgr instances are serialised through this single
        /// lock.
        /// </summary>
        private static readonly object m_lockObject = new object();

        private const string m_strClassName = "WorkingSetMgr";

        private int m_intProposedMax;

        private Thread m_objThread;

        private Process m_objProcess;

        private System.Timers.Timer m_objTimer;

        /// <summary>
        /// Timer interval in milliseconds, stored even when no timer exists so that Start can apply
        /// it later.
        /// </summary>
        private double m_dblInterval = 10000;

        public WorkingSetMgr(Process targetProcess, int proposedMaximum)
        {
            m_objProcess = targetProcess;
            m_intProposedMax = proposedMaximum;

        }
        public WorkingSetMgr(int proposedMaximum) : this(Process.GetCurrentProcess(), proposedMaximum)
        {

        }


        /// <summary>
        /// This occur of reaches to the specified interval.
        /// </summary>
        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            lock (m_lockObject)
            {
                // A new worker starts only when none exists or the previous one is Stopped or
                // Unstarted, so a tick that arrives while a reduction is still running is skipped.
                if (m_objThread == null || (m_objThread.ThreadState & (System.Threading.ThreadState.Stopped | System.Threading.ThreadState.Unstarted)) > 0)
                {
                    // Create thread
                    m_objThread = new Thread(ReduceWorkingSet);

                    // Lower thread piority
                    m_objThread.Priority = ThreadPriority.BelowNormal;

                    // Run as Background thread
                    m_objThread.IsBackground = true;

                    m_objThread.Start();
                }
            }
        }


        public double Interval
        {
            get
            {
                // Refreshes the cached value from the live timer, so the getter reports the
                // interval the timer is actually using.
                if (m_objTimer != null && m_dblInterval != m_objTimer.Interval)
                {
                    m_dblInterval = m_objTimer.Interval;
                }
                return m_dblInterval;
            }
            set
            {
                m_dblInterval = value;

                // Before Start there is no timer, so the value is only stored here and Start
                // applies it.
                if (m_objTimer != null && m_dblInterval != m_objTimer.Interval)
                {
                    m_objTimer.Interval = value;
                }
            }
        }

        /// <summary>
        /// This reduces working set memory to the specified maximum range.
        /// </summary>
        public void ReduceWorkingSet()
        {

            try
            {

                // A missing or exited process is left untouched.
                if (m_objProcess != null && !m_objProcess.HasExited)
                {

                    // The limit is never lowered below the process's minimum working set; in that case
                    // it becomes minimum + 1, e.g. a minimum of 50000000 gives 50000001.
                    // The stored value keeps this raised figure for later ticks.
                    if (m_intProposedMax < (int)m_objProcess.MinWorkingSet)
                        m_intProposedMax = (int)m_objProcess.MinWorkingSet + 1;

                    // Set working set

                    m_objProcess.MaxWorkingSet = (IntPtr)m_intProposedMax;

                }
            }
            catch (PlatformNotSupportedException exc) { TelroNex.WriteWarning(exc.Message, 5, m_strClassName); }
            catch (NotSupportedException exc) { TelroNex.WriteWarning(exc.Message, 10, m_strClassName); }
            catch (InvalidOperationException exc) { TelroNex.WriteWarning(exc.Message, 15, m_strClassName); }
            catch (Exception exc) { TelroNex.WriteWarning(exc.Message, 20, m_strClassName); }

        }

        public void Start()

        {
            m_objTimer = new System.Timers.Timer();

            // AutoReset makes the timer fire every interval until Stop is called.
            m_objTimer.AutoReset = true;

            if (m_dblInterval != m_objTimer.Interval)
            {
                m_objTimer.Interval = m_dblInterval;
            }

            m_objTimer.Elapsed += OnTimedEvent;

            m_objTimer.Start();

        }

        public void Stop()
        {
            if (m_objTimer != null)
            {
                m_objTimer.Stop();
                // Clearing the field makes Interval fall back to the stored value and lets Start
                // create a new timer.
                m_objTimer = null;
            }
        }

    }




}
