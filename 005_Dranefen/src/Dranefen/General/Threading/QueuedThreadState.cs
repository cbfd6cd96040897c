namespace Dranefen.General.Threading
{
    /// <summary>
    /// What a <see cref="QueuedThreadStart"/> task receives: the parameters it was queued with.
    /// </summary>
    public class QueuedThreadState
    {
        private readonly object[] m_Parameters;

        /// <summary>
        /// Creates the state of a task run with the given parameters.
        /// </summary>
        public QueuedThreadState(object[] parameters)
        {
            m_Parameters = parameters;
        }

        /// <summary>
        /// The parameters of the task. The task may store its results in it for the handlers of
        /// <see cref="ThreadQueueManager.ThreadCompleted"/>.
        /// </summary>
        public object[] Parameters
        {
            get { return m_Parameters; }
        }
    }
}
