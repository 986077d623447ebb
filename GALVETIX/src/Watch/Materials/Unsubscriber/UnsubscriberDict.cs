/*
 * Subscription token for a plain Dictionary: Dispose removes one key, optionally only if a
 * predicate on its value allows it, and runs a callback first.
 */
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.Materials.Unsubscriber
{
  public class UnsubscriberDict<TK, TV> : IDisposable
  {
    private readonly Dictionary<TK, TV> m_observersDict;
    private readonly TK m_key;
    private readonly Predicate<TV> m_canUnsubscribe;
    private readonly Action<TV> m_doUnsubscribe;

    public UnsubscriberDict(Dictionary<TK, TV> observersDict, TK key, Predicate<TV> canUnsubscribe = null, Action<TV> doUnsubscribe = null)
    {
      m_observersDict = observersDict;
      m_key = key;
      m_canUnsubscribe = canUnsubscribe;
      m_doUnsubscribe = doUnsubscribe;
    }

    public void Dispose()
    {
      if (m_observersDict.ContainsKey(m_key))
      {
        var observer = m_observersDict[m_key];
        // A null predicate always allows removal. If the predicate returns false, the entry stays
        // and a later Dispose can try again. The callback runs before removal, so it can still
        // find the entry.
        if (m_canUnsubscribe == null || m_canUnsubscribe(observer))
        {
          m_doUnsubscribe?.Invoke(observer);
          m_observersDict.Remove(m_key);
        }
      }
    }
  }
}
