using System.Collections.Generic;
using System.Threading;
using Dranefen.General.Threading;
using Xunit;

namespace Visions.Tests
{
    public class ThreadQueueTests
    {
        [Fact]
        public void QueueRunsEveryTaskAtMostTwoAtATimeAndTellsWhenAllAreDone()
        {
            ThreadQueueManager queue = new ThreadQueueManager(2);
            List<int> done = new List<int>();
            int running = 0, mostRunning = 0;
            ManualResetEvent allDone = new ManualResetEvent(false);
            queue.AllThreadsCompleted += delegate { allDone.Set(); };

            for (int i = 0; i < 6; i++)
                queue.EnqueueThread(delegate(QueuedThreadState state)
                {
                    lock (done) mostRunning = System.Math.Max(mostRunning, ++running);
                    Thread.Sleep(30);
                    lock (done) { running--; done.Add((int)state.Parameters[0]); }
                }, new object[] { i });

            Assert.True(allDone.WaitOne(5000));
            Assert.Equal(6, done.Count);
            Assert.True(mostRunning <= 2);
        }

        [Fact]
        public void AbortedQueueStopsItsTasksAndTellsSo()
        {
            ThreadQueueManager queue = new ThreadQueueManager(1);
            int finished = 0;
            ManualResetEvent started = new ManualResetEvent(false), aborted = new ManualResetEvent(false);
            queue.AllThreadsAborted += delegate { aborted.Set(); };

            for (int i = 0; i < 3; i++)
                queue.EnqueueThread(delegate(QueuedThreadState state)
                {
                    started.Set();
                    Thread.Sleep(5000);
                    Interlocked.Increment(ref finished);
                }, new object[0]);

            Assert.True(started.WaitOne(5000));
            queue.Abort(AbortMethods.Abort, true);

            Assert.True(aborted.WaitOne(5000));
            Assert.False(queue.IsThreadsRunning);
            Assert.Equal(0, finished);
        }
    }
}
