/*
 * Disposable subscription token that removes one observer from a shared list and then runs an
 * optional callback.
 */
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.Materials.Unsubscriber
{
  public class Unsubscriber<T> : IDisposable
  {
    private readonly List<T> m_observers;
    private readonly T m_observer;
    private readonly Action<T> m_doUnsubscribe;

    public Unsubscriber(List<T> observers, T observer, Action<T> doUnsubscribe = null)
    {
      m_observers = observers;
      m_observer = observer;
      m_doUnsubscribe = doUnsubscribe;
    }

    public void Dispose()
    {
      // Disposing twice, or after the observer has left the list, throws
      // InvalidOperationException; Remove takes out only the first equal entry.
      if (m_observers.Contains(m_observer))
      {
        m_observers.Remove(m_observer);
        m_doUnsubscribe?.Invoke(m_observer);
      }
      else
        throw new InvalidOperationException();
    }
  }
}
