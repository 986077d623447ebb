/*
 * Subscription tokens: UnsubscriberAction runs its callback on every Dispose, while
 * UnsubscriberConcurrentDict removes a key from a shared concurrent dictionary and passes the
 * removed value to its callback.
 */
using System;
using System.Collections.Concurrent;

namespace GALVETIX.Watch.Materials.Unsubscriber
{
  public class UnsubscriberAction<T> : IDisposable
  {
    private readonly T m_item;
    private readonly Action<T> m_doUnsubscribe;

    public UnsubscriberAction(T item, Action<T> doUnsubscribe = null)
    {
      m_item = item;
      m_doUnsubscribe = doUnsubscribe;
    }

    public void Dispose()
    {
      m_doUnsubscribe?.Invoke(m_item);
    }
  }

  public class UnsubscriberConcurrentDict<TK, TV> : IDisposable
  {
    private readonly ConcurrentDictionary<TK, TV> m_observersDict;
    private readonly TK m_key;
    private readonly Action<TV> m_doUnsubscribe;

    public UnsubscriberConcurrentDict(ConcurrentDictionary<TK, TV> observersDict, TK key, Action<TV> doUnsubscribe = null)
    {
      m_observersDict = observersDict;
      m_key = key;
      m_doUnsubscribe = doUnsubscribe;
    }

    public void Dispose()
    {
      // TryRemove succeeds for only one caller, so the callback runs once even if Dispose is
      // repeated or called concurrently. A missing key is ignored.
      if (m_observersDict.TryRemove(m_key, out TV observer))
      {
        m_doUnsubscribe?.Invoke(observer);
      }
    }
  }
}
