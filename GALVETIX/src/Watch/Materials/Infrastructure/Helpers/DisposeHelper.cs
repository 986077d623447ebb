/*
 * Wraps disposable objects so that disposing never throws and runs at most once: DisposableWrapper
 * calls OnDispose, swallows any exception and clears BaseObject, and ClientWrapper overrides
 * OnDispose to close a WCF client and abort it if closing fails.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.ServiceModel;

namespace GALVETIX.Watch.Materials.Infrastructure.Helpers
{
    public static class DisposeHelper
    {
        public static IDisposableWrapper<T> Wrap<T>(this T baseObject)
            where T : class, IDisposable
        {
            // An object that already is a wrapper is returned as it is rather than wrapped twice.
            if (baseObject is IDisposableWrapper<T>)
                return (IDisposableWrapper<T>)baseObject;

            return new DisposableWrapper<T>(baseObject);
        }
        /// <summary>
        /// TService cannot be inferred from the constraint, so callers give both type arguments.
        /// </summary>
        public static IDisposableWrapper<TProxy> Wrap<TProxy, TService>(this TProxy proxy)
            where TProxy : ClientBase<TService>
            where TService : class
        {
            return new ClientWrapper<TProxy, TService>(proxy);
        }
    }

    public class DisposableWrapper<T> : IDisposableWrapper<T>
        where T : class, IDisposable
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
                try
                {
                    OnDispose();
                }
                catch
                {
                }
            // Clearing BaseObject makes any later Dispose call skip OnDispose.
            BaseObject = null;
        }
    }

    public class ClientWrapper<TProxy, TService> : DisposableWrapper<TProxy>
       where TProxy : ClientBase<TService>
       where TService : class
    {
        public ClientWrapper(TProxy proxy) : base(proxy)
        {
        }

        protected override void OnDispose()
        {
            try
            {
                // Close throws on a faulted channel; Abort then tears it down, and anything Abort
                // throws is swallowed by Dispose.
                BaseObject.Close();
            }
            catch (CommunicationException)
            {
                BaseObject.Abort();
            }
            catch (TimeoutException)
            {
                BaseObject.Abort();
            }
            catch (Exception)
            {
                BaseObject.Abort();
            }
        }
    }
}
