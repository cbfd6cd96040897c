using System;

namespace Dranefen.General.Threading
{
    /// <summary>
    /// Handles an event about one thread of a <see cref="ThreadQueueManager"/>.
    /// </summary>
    public delegate void QueuedThreadHandler(object sender, QueuedThreadEventArgs e);

    /// <summary>
    /// Tells which thread of a <see cref="ThreadQueueManager"/> an event is about.
    /// </summary>
    public class QueuedThreadEventArgs : EventArgs
    {
        private readonly QueuedThread m_Thread;

        internal QueuedThreadEventArgs(QueuedThread thread)
        {
            m_Thread = thread;
        }

        /// <summary>The thread.</summary>
        public QueuedThread Thread
        {
            get { return m_Thread; }
        }
    }
}
