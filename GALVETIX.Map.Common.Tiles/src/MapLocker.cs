using System;
using System.Threading;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Reentrant lock of a render or a tile: Lock returns a latch that frees it on Dispose, and
    /// IsLocked tells another thread that it would have to wait.
    /// </summary>
    public class MapLocker
    {
        readonly object m_syncRoot = new object();
        int m_ownerThreadId;
        int m_depth;

        /// <summary>
        /// True while another thread holds the lock.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                int owner = Volatile.Read(ref m_ownerThreadId);
                return owner != 0 && owner != Thread.CurrentThread.ManagedThreadId;
            }
        }

        public IDisposable Lock()
        {
            Monitor.Enter(m_syncRoot);
            m_ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            m_depth++;
            return new Latch(this);
        }

        void release()
        {
            if (--m_depth == 0)
                m_ownerThreadId = 0;
            Monitor.Exit(m_syncRoot);
        }

        sealed class Latch : IDisposable
        {
            MapLocker m_locker;

            public Latch(MapLocker locker)
            {
                m_locker = locker;
            }

            public void Dispose()
            {
                MapLocker locker = Interlocked.Exchange(ref m_locker, null);
                if (locker != null)
                    locker.release();
            }
        }
    }
}
