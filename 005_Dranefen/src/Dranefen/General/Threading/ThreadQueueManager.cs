using System;
using System.Collections.Generic;
using System.Threading;

namespace Dranefen.General.Threading
{
    /// <summary>
    /// Runs queued tasks, each on a thread of its own, with at most a given number of them at a time.
    /// All its events are raised on the thread of the task they are about (or on the thread that calls
    /// <see cref="Abort(AbortMethods, bool)"/> when no thread was running): handlers that touch controls marshal
    /// themselves to the UI thread.
    /// </summary>
    public class ThreadQueueManager
    {
        private readonly object m_SyncRoot = new object();
        private readonly Queue<QueuedThread> m_Queue = new Queue<QueuedThread>();
        private readonly List<QueuedThread> m_Running = new List<QueuedThread>();
        private readonly int m_MaximumRunningThreads;
        private readonly int m_MaximumQueuedThreads;
        private int m_AbortedRunning;
        private int m_EndingThreads;

        /// <summary>
        /// Creates a queue that runs at most <paramref name="maximumRunningThreads"/> threads at a time.
        /// </summary>
        public ThreadQueueManager(int maximumRunningThreads)
            : this(maximumRunningThreads, 0)
        {
        }

        /// <summary>
        /// Creates a queue that runs at most <paramref name="maximumRunningThreads"/> threads at a time and keeps at
        /// most <paramref name="maximumQueuedThreads"/> waiting (0: no limit); past that the oldest waiting thread is
        /// dropped.
        /// </summary>
        public ThreadQueueManager(int maximumRunningThreads, int maximumQueuedThreads)
        {
            m_MaximumRunningThreads = Math.Max(1, maximumRunningThreads);
            m_MaximumQueuedThreads = maximumQueuedThreads;
        }

        /// <summary>Raised when a task returned, on its thread.</summary>
        public event QueuedThreadHandler ThreadCompleted;

        /// <summary>Raised when a task threw an exception, on its thread.</summary>
        public event QueuedThreadExceptionHandler ThreadThrewException;

        /// <summary>Raised when the last running task ended and no task waits any more.</summary>
        public event EventHandler AllThreadsCompleted;

        /// <summary>Raised once the threads stopped by <see cref="Abort(AbortMethods, bool)"/> have all ended.</summary>
        public event EventHandler AllThreadsAborted;

        /// <summary>Whether a task runs or waits in the queue.</summary>
        public bool IsThreadsRunning
        {
            get
            {
                lock (m_SyncRoot)
                    return m_Running.Count > 0 || m_Queue.Count > 0;
            }
        }

        /// <summary>
        /// Queues a task to run on a background thread of normal priority.
        /// </summary>
        /// <param name="start">The task.</param>
        /// <param name="parameters">The parameters the task finds in <see cref="QueuedThreadState.Parameters"/>.</param>
        public void EnqueueThread(QueuedThreadStart start, object[] parameters)
        {
            EnqueueThread(start, ThreadPriority.Normal, true, parameters);
        }

        /// <summary>
        /// Queues a task to run on a background thread of the given priority.
        /// </summary>
        public void EnqueueThread(QueuedThreadStart start, ThreadPriority priority, object[] parameters)
        {
            EnqueueThread(start, priority, true, parameters);
        }

        /// <summary>
        /// Queues a task to run on a thread of the given priority.
        /// </summary>
        /// <param name="start">The task.</param>
        /// <param name="priority">The priority of its thread.</param>
        /// <param name="isBackground">Whether its thread is a background thread, which does not keep the program running.</param>
        /// <param name="parameters">The parameters the task finds in <see cref="QueuedThreadState.Parameters"/>.</param>
        public void EnqueueThread(QueuedThreadStart start, ThreadPriority priority, bool isBackground, object[] parameters)
        {
            QueuedThread thread = new QueuedThread(this, start, new QueuedThreadState(parameters), priority, isBackground);
            lock (m_SyncRoot)
            {
                if (m_MaximumQueuedThreads > 0 && m_Queue.Count >= m_MaximumQueuedThreads)
                    m_Queue.Dequeue();
                m_Queue.Enqueue(thread);
                StartQueuedThreads();
            }
        }

        /// <summary>
        /// Stops the work of the queue without waiting for the running threads to end.
        /// </summary>
        public void Abort(AbortMethods method)
        {
            Abort(method, false);
        }

        /// <summary>
        /// Stops the work of the queue: drops the waiting tasks and stops the running ones as
        /// <paramref name="method"/> says. <see cref="AllThreadsAborted"/> is raised once they all ended.
        /// </summary>
        /// <param name="method">What happens to the running threads.</param>
        /// <param name="waitForThreads">Whether to return only once the running threads have ended.</param>
        public void Abort(AbortMethods method, bool waitForThreads)
        {
            bool abortNow = method != AbortMethods.GracefulAfterTask && method != AbortMethods.DisableNewThreads;
            List<QueuedThread> stopped = new List<QueuedThread>();
            List<QueuedThread> running;
            bool raiseAborted;
            lock (m_SyncRoot)
            {
                bool dropped = m_Queue.Count > 0;
                m_Queue.Clear();
                foreach (QueuedThread thread in m_Running)
                {
                    if (thread.AbortRequested)
                        continue;
                    thread.AbortRequested = true;
                    m_AbortedRunning++;
                    stopped.Add(thread);
                }
                raiseAborted = dropped && m_AbortedRunning == 0;
                running = new List<QueuedThread>(m_Running);
                Monitor.PulseAll(m_SyncRoot);
            }

            if (abortNow)
            {
                foreach (QueuedThread thread in stopped)
                {
                    if (thread.SystemThread != Thread.CurrentThread)
                        thread.AbortTask();
                }
            }

            if (raiseAborted)
                OnAllThreadsAborted();

            if (waitForThreads)
            {
                foreach (QueuedThread thread in running)
                {
                    if (thread.SystemThread != Thread.CurrentThread)
                        thread.SystemThread.Join();
                }
            }
        }

        /// <summary>
        /// Blocks until no task runs or waits any more and the events of the ended ones were raised.
        /// </summary>
        public void WaitUntilAllThreadsCompleted()
        {
            lock (m_SyncRoot)
            {
                while (m_Running.Count > 0 || m_Queue.Count > 0 || m_EndingThreads > 0)
                    Monitor.Wait(m_SyncRoot);
            }
        }

        internal void OnThreadEnded(QueuedThread thread, bool aborted, Exception error)
        {
            bool allAborted = false;
            bool allCompleted = false;
            lock (m_SyncRoot)
            {
                m_Running.Remove(thread);
                m_EndingThreads++;
                if (thread.AbortRequested)
                {
                    m_AbortedRunning--;
                    allAborted = m_AbortedRunning == 0;
                }
                StartQueuedThreads();
                if (!thread.AbortRequested)
                    allCompleted = m_Running.Count == m_AbortedRunning && m_Queue.Count == 0;
            }

            try
            {
                if (!aborted)
                {
                    if (error != null)
                    {
                        QueuedThreadExceptionHandler handler = ThreadThrewException;
                        if (handler != null)
                            handler(this, new QueuedThreadExceptionEventArgs(thread, error));
                    }
                    else
                    {
                        QueuedThreadHandler handler = ThreadCompleted;
                        if (handler != null)
                            handler(this, new QueuedThreadEventArgs(thread));
                    }
                }
                if (allAborted)
                    OnAllThreadsAborted();
                if (allCompleted)
                {
                    EventHandler handler = AllThreadsCompleted;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
            }
            finally
            {
                lock (m_SyncRoot)
                {
                    m_EndingThreads--;
                    Monitor.PulseAll(m_SyncRoot);
                }
            }
        }

        private void OnAllThreadsAborted()
        {
            EventHandler handler = AllThreadsAborted;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>Starts waiting tasks while there is room. Called under the lock.</summary>
        private void StartQueuedThreads()
        {
            while (m_Queue.Count > 0 && m_Running.Count - m_AbortedRunning < m_MaximumRunningThreads)
            {
                QueuedThread thread = m_Queue.Dequeue();
                m_Running.Add(thread);
                thread.Start();
            }
        }
    }
}
