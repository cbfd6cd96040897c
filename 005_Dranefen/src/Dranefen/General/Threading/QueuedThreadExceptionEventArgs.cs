using System;

namespace Dranefen.General.Threading
{
    /// <summary>
    /// Handles <see cref="ThreadQueueManager.ThreadThrewException"/>.
    /// </summary>
    public delegate void QueuedThreadExceptionHandler(object sender, QueuedThreadExceptionEventArgs e);

    /// <summary>
    /// Tells which thread of a <see cref="ThreadQueueManager"/> threw which exception.
    /// </summary>
    public class QueuedThreadExceptionEventArgs : QueuedThreadEventArgs
    {
        private readonly Exception m_Exception;

        internal QueuedThreadExceptionEventArgs(QueuedThread thread, Exception exception)
            : base(thread)
        {
            m_Exception = exception;
        }

        /// <summary>The exception the task threw.</summary>
        public Exception Exception
        {
            get { return m_Exception; }
        }
    }
}
