/*
 * Wraps any IDisposable in a wrapper whose Dispose releases it once and never throws; subclasses
 * override OnDispose to change how it is released.
 */
using System;

namespace GALVETIX.Infrastucture.Helpers
{
  public interface IDisposableWrapper<T> : IDisposable
  {
    T BaseObject { get; }
  }

  public class DisposableWrapper<T> : IDisposableWrapper<T> where T : class, IDisposable
  {
    public T BaseObject { get; private set; }

    public DisposableWrapper(T baseObject)
    {
      BaseObject = baseObject;
    }

    protected virtual void OnDispose()
    {
      BaseObject.Dispose();
    }

    public void Dispose()
    {
      if (BaseObject != null)
      {
        try
        {
          OnDispose();
        }
        catch { }
      }

      // Nulling afterwards turns later calls into no-ops.
      BaseObject = null;
    }
  }
}
