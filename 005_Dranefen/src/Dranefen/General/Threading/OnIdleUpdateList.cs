using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Dranefen.General
{
    /// <summary>
    /// Collects items that need an update, from any thread, and raises <see cref="Update"/> once
    /// <see cref="Interval"/> milliseconds passed since the last item was added. The event is raised on the UI
    /// thread that created the list (or first used it), and while it runs the list enumerates the items of that
    /// update; they are then forgotten.
    /// </summary>
    public class OnIdleUpdateList<T> : IEnumerable<T>
    {
        private readonly object m_SyncRoot = new object();
        private readonly List<T> m_Pending = new List<T>();
        private T[] m_Updating;
        private SynchronizationContext m_Context;
        private EventHandler m_Update;
        private int m_Interval = 200;
        private Timer m_Timer;
        private int m_Generation;

        /// <summary>
        /// Creates an empty list that raises its updates on the calling thread, when that is a UI thread.
        /// </summary>
        public OnIdleUpdateList()
        {
            CaptureContext();
        }

        /// <summary>Raised with the collected items, on the UI thread.</summary>
        public event EventHandler Update
        {
            add
            {
                CaptureContext();
                m_Update += value;
            }
            remove
            {
                m_Update -= value;
            }
        }

        /// <summary>The time, in milliseconds, that must pass without a new item (200 by default).</summary>
        public int Interval
        {
            get { return m_Interval; }
            set
            {
                CaptureContext();
                m_Interval = value;
            }
        }

        /// <summary>
        /// Adds an item to the next update, unless it is already waiting, and starts the interval again.
        /// </summary>
        public void Add(T item)
        {
            CaptureContext();
            lock (m_SyncRoot)
            {
                if (!m_Pending.Contains(item))
                    m_Pending.Add(item);
                m_Generation++;
                if (m_Timer != null)
                    m_Timer.Dispose();
                m_Timer = new Timer(OnTimer, m_Generation, Math.Max(0, m_Interval), Timeout.Infinite);
            }
        }

        /// <summary>Whether the item waits for the next update.</summary>
        public bool Contains(T item)
        {
            lock (m_SyncRoot)
                return m_Pending.Contains(item);
        }

        /// <summary>
        /// Forgets the waiting items: no update is raised for them.
        /// </summary>
        public void Cancel()
        {
            lock (m_SyncRoot)
            {
                m_Pending.Clear();
                m_Generation++;
                if (m_Timer != null)
                    m_Timer.Dispose();
                m_Timer = null;
            }
        }

        /// <summary>
        /// Enumerates the items of the update being raised, or else a copy of the waiting items.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            T[] items = m_Updating;
            if (items == null)
            {
                lock (m_SyncRoot)
                    items = m_Pending.ToArray();
            }
            return ((IEnumerable<T>)items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void CaptureContext()
        {
            if (m_Context == null)
                m_Context = SynchronizationContext.Current;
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

            if (m_Context != null)
                m_Context.Post(RaiseUpdate, null);
            else
                RaiseUpdate(null);
        }

        private void RaiseUpdate(object state)
        {
            T[] items;
            lock (m_SyncRoot)
            {
                items = m_Pending.ToArray();
                m_Pending.Clear();
            }
            EventHandler handler = m_Update;
            if (items.Length == 0 || handler == null)
                return;

            m_Updating = items;
            try
            {
                handler(this, EventArgs.Empty);
            }
            finally
            {
                m_Updating = null;
            }
        }
    }
}
