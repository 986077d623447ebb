/*
 * Extension methods that choose a wrapper: a plain DisposableWrapper, or a ClientWrapper for WCF
 * proxies.
 */
using System;

namespace GALVETIX.Infrastucture.Helpers
{
  public static class DisposeHelper
  {
    public static IDisposableWrapper<T> Wrap<T>(this T baseObject) where T : class, IDisposable
    {
      // An object that is already a wrapper is returned as is, not wrapped twice.
      if (baseObject is IDisposableWrapper<T>)
        return (IDisposableWrapper<T>)baseObject;

      return new DisposableWrapper<T>(baseObject);
    }

    /// <summary>
    /// TService can't be inferred from constraints, so callers must give both type arguments.
    /// </summary>
    public static IDisposableWrapper<TProxy> Wrap<TProxy, TService>(this TProxy proxy) where TProxy : System.ServiceModel.ClientBase<TService> where TService : class
    {
      return new ClientWrapper<TProxy, TService>(proxy);
    }
  }
}
