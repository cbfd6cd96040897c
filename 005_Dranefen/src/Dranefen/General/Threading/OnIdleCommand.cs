using System;
using System.Threading;

namespace Dranefen.General
{
    /// <summary>
    /// Raises <see cref="Idle"/> once, when <see cref="Interval"/> milliseconds passed since the last
    /// <see cref="Touch"/>: a burst of changes ends in one command. The event is raised on a thread-pool thread;
    /// handlers that touch controls marshal themselves to the UI thread.
    /// </summary>
    public class OnIdleCommand
    {
        private readonly object m_SyncRoot = new object();
        private int m_Interval;
        private Timer m_Timer;
        private int m_Generation;

        /// <summary>
        /// Creates a command raised <paramref name="interval"/> milliseconds after the last touch.
        /// </summary>
        public OnIdleCommand(int interval)
        {
            m_Interval = interval;
        }

        /// <summary>
        /// Creates a command raised <paramref name="interval"/> milliseconds after the last touch, handled by
        /// <paramref name="idle"/>.
        /// </summary>
        public OnIdleCommand(int interval, EventHandler idle)
            : this(interval)
        {
            Idle += idle;
        }

        /// <summary>Raised once the interval passed without a touch.</summary>
        public event EventHandler Idle;

        /// <summary>The same event as <see cref="Idle"/>.</summary>
        public event EventHandler Tick
        {
            add { Idle += value; }
            remove { Idle -= value; }
        }

        /// <summary>
        /// The time, in milliseconds, that must pass without a touch; a change counts from the next touch.
        /// </summary>
        public int Interval
        {
            get { return m_Interval; }
            set { m_Interval = value; }
        }

        /// <summary>
        /// Starts the interval again: <see cref="Idle"/> is raised when it passed without another touch.
        /// </summary>
        public void Touch()
        {
            lock (m_SyncRoot)
            {
                m_Generation++;
                if (m_Timer != null)
                    m_Timer.Dispose();
                m_Timer = new Timer(OnTimer, m_Generation, Math.Max(0, m_Interval), Timeout.Infinite);
            }
        }

        /// <summary>
        /// Forgets the last touch: <see cref="Idle"/> is not raised for it.
        /// </summary>
        public void Stop()
        {
            lock (m_SyncRoot)
            {
                m_Generation++;
                if (m_Timer != null)
                    m_Timer.Dispose();
                m_Timer = null;
            }
        }

        private void OnTimer(object generation)
        {
            lock (m_SyncRoot)
            {
                if ((int)generation != m_Generation)
                    return;
                m_Timer.Dispose();
                m_Timer = null;
            }

            EventHandler handler = Idle;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
