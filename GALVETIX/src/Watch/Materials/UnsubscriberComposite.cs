/*
 * Groups disposables so that one Dispose releases them all. Items can be added, removed or
 * enumerated like a collection, and the list given to the constructor is used directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.Materials
{
  public class UnsubscriberComposite : IDisposable, IEnumerable<IDisposable>
  {
    private readonly List<IDisposable> m_items;

    public UnsubscriberComposite()
      : this(new List<IDisposable>())
    {

    }

    public UnsubscriberComposite(List<IDisposable> items)
    {
      m_items = items;
    }

    public void Add(IDisposable disposer)
    {
      m_items.Add(disposer);
    }

    public void Remove(IDisposable disposer)
    {
      m_items.Remove(disposer);
    }

    public bool Any
    {
      get { return m_items.Any(); }
    }

    public void Dispose()
    {
      // Items are disposed in the order they were added and stay in the list, so a second Dispose
      // calls each one again; an exception stops the loop.
      foreach (var item in m_items)
        item.Dispose();
    }

    public IEnumerator<IDisposable> GetEnumerator()
    {
      return m_items.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
