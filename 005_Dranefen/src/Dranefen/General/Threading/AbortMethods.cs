namespace Dranefen.General.Threading
{
    /// <summary>
    /// How <see cref="ThreadQueueManager.Abort(AbortMethods, bool)"/> stops the work of a queue. Every method drops
    /// the threads waiting in the queue; they differ in what happens to the threads already running. After any of
    /// them the queue takes new threads as before.
    /// </summary>
    public enum AbortMethods
    {
        /// <summary>The running threads are aborted at once.</summary>
        Abort,

        /// <summary>The running threads are aborted at once.</summary>
        Immediate,

        /// <summary>The running threads are aborted at once.</summary>
        Force,

        /// <summary>The threads running now are aborted at once.</summary>
        CurrentThreadNow,

        /// <summary>The running threads finish their task; no queued thread is started any more.</summary>
        GracefulAfterTask,

        /// <summary>The running threads finish their task; no queued thread is started any more.</summary>
        DisableNewThreads
    }
}
