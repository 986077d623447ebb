/*
 * Keeps a synchronized list that drops items older than Expiration, reading each item's timestamp
 * through getTime. A one-shot timer prunes the list under its lock three seconds after
 * construction and re-arms itself after each pass, so passes never overlap.
 */
using GALVETIX.Lock;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using System;
using System.Linq;
using System.Threading;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
  public class TimeList<T> : SyncList<T>
  {
    private readonly Func<T, DateTimeEx> m_getTime;
    private readonly Timer m_timer;
    public TimeSpan Expiration { get; set; }

    public TimeList(Func<T, DateTimeEx> getTime, TimeSpan expiration)
    {
      m_getTime = getTime ?? throw new InvalidOperationException();
      Expiration = expiration;
      m_timer = new Timer(OnTick, null, 3000, Timeout.Infinite);
    }

    private void OnTick(object state)
    {
      m_timer.Change(Timeout.Infinite, Timeout.Infinite);

      using (LockManager.Lock(SyncObject))
      {
        if (Count > 0)
        {
          var now = DateTimeEx.Now.UtcDateTime.Ticks;
          var exp = Expiration.Ticks;
          // With Expiration at 10 s, an item stamped 12 s ago has an age of 12 s, which is not
          // below 10 s, so it is dropped.
          InnerList = InnerList.Where(x => now - m_getTime(x).UtcDateTime.Ticks < exp).ToList();
        }
      }

      m_timer.Change(3000, -1);
    }
  }
}
