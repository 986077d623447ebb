/*
 * Disposes a WCF client proxy by trying a graceful Close and, on any exception, calling Abort so
 * the channel is still torn down.
 */
using System;
using System.ServiceModel;

namespace GALVETIX.Infrastucture.Helpers
{
  public class ClientWrapper<TProxy, TService> : DisposableWrapper<TProxy> where TProxy : System.ServiceModel.ClientBase<TService> where TService : class
  {
    public ClientWrapper(TProxy proxy)
      : base(proxy)
    {
    }

    /// <summary>
    /// An exception thrown by Abort leaves this method and is swallowed by
    /// DisposableWrapper.Dispose.
    /// </summary>
    protected override void OnDispose()
    {
      try
      {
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
