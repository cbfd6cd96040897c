namespace Dranefen.General.Threading
{
    /// <summary>
    /// The task of a thread of a <see cref="ThreadQueueManager"/>.
    /// </summary>
    /// <param name="state">The state of the thread, with the parameters it was queued with.</param>
    public delegate void QueuedThreadStart(QueuedThreadState state);
}
