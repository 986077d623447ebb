using System;
using System.Threading;

namespace GALVETIX.Lock
{
  /// <summary>
  /// Takes the monitor of an object and hands back a LockItem that frees it on Dispose, so a lock
  /// is held by a using block. A lock with a timeout that cannot be taken in time throws a
  /// TimeoutException that names the lock.
  /// </summary>
  public static class LockManager
  {
    /// <summary>
    /// The held monitor of one object; Dispose frees it once.
    /// </summary>
    public sealed class LockItem : IDisposable
    {
      private object m_syncObject;

      internal LockItem(object syncObject)
      {
        m_syncObject = syncObject;
      }

      public void Dispose()
      {
        object syncObject = Interlocked.Exchange(ref m_syncObject, null);
        if (syncObject != null)
          Monitor.Exit(syncObject);
      }
    }

    /// <summary>
    /// Waits for the monitor without a limit.
    /// </summary>
    public static LockItem Lock(this object syncObject)
    {
      if (syncObject == null)
        throw new ArgumentNullException(nameof(syncObject));
      Monitor.Enter(syncObject);
      return new LockItem(syncObject);
    }

    public static LockItem Lock(object syncObject, TimeSpan timeout, string name)
    {
      if (syncObject == null)
        throw new ArgumentNullException(nameof(syncObject));
      if (!Monitor.TryEnter(syncObject, timeout))
        throw new TimeoutException(string.Format("Lock \"{0}\" was not taken within {1}", name, timeout));
      return new LockItem(syncObject);
    }
  }
}
