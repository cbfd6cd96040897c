using System;
using System.Threading;

namespace Dranefen.General.Threading
{
    /// <summary>
    /// One task of a <see cref="ThreadQueueManager"/> and the thread that runs it.
    /// </summary>
    public class QueuedThread
    {
        private const int Waiting = 0;
        private const int Running = 1;
        private const int Ended = 2;
        private const int Aborting = 3;

        private readonly ThreadQueueManager m_Manager;
        private readonly QueuedThreadStart m_Start;
        private readonly QueuedThreadState m_State;
        private readonly Thread m_Thread;
        private int m_RunState = Waiting;
        private bool m_AbortRequested;

        internal QueuedThread(ThreadQueueManager manager, QueuedThreadStart start, QueuedThreadState state, ThreadPriority priority, bool isBackground)
        {
            m_Manager = manager;
            m_Start = start;
            m_State = state;
            m_Thread = new Thread(Run);
            m_Thread.Priority = priority;
            m_Thread.IsBackground = isBackground;
        }

        /// <summary>The state the task was started with.</summary>
        public QueuedThreadState State
        {
            get { return m_State; }
        }

        internal Thread SystemThread
        {
            get { return m_Thread; }
        }

        /// <summary>Set, under the lock of the manager, once the thread was told to stop.</summary>
        internal bool AbortRequested
        {
            get { return m_AbortRequested; }
            set { m_AbortRequested = value; }
        }

        internal void Start()
        {
            m_Thread.Start();
        }

        /// <summary>
        /// Aborts the task: a task not yet begun is skipped, a running one gets a <see cref="ThreadAbortException"/>,
        /// an ended one is left alone.
        /// </summary>
        internal void AbortTask()
        {
            while (true)
            {
                int state = Volatile.Read(ref m_RunState);
                if (state == Waiting)
                {
                    if (Interlocked.CompareExchange(ref m_RunState, Aborting, Waiting) == Waiting)
                        return;
                }
                else if (state == Running)
                {
                    if (Interlocked.CompareExchange(ref m_RunState, Aborting, Running) == Running)
                    {
                        m_Thread.Abort();
                        return;
                    }
                }
                else
                    return;
            }
        }

        private void Run()
        {
            bool aborted = false;
            Exception error = null;
            try
            {
                if (Interlocked.CompareExchange(ref m_RunState, Running, Waiting) == Waiting)
                {
                    try
                    {
                        m_Start(m_State);
                    }
                    catch (ThreadAbortException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }

                    // Once AbortTask has claimed the thread its abort is on the way: wait for it here, so that it
                    // never lands in the bookkeeping below.
                    if (Interlocked.CompareExchange(ref m_RunState, Ended, Running) != Running)
                        Thread.Sleep(Timeout.Infinite);
                }
                else
                    aborted = true;
            }
            catch (ThreadAbortException)
            {
                aborted = true;
                Thread.ResetAbort();
            }
            m_Manager.OnThreadEnded(this, aborted, error);
        }
    }
}
