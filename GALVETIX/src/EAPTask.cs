/*
 * Awaits one event-based completion: Start subscribes a handler, runs the action that starts the
 * operation, awaits a shared TaskCompletionSource, then unsubscribes even on failure.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

public sealed class EAPTask<TEventArgs, TEventHandler>
  where TEventHandler : class
{
  private readonly TaskCompletionSource<TEventArgs> _completionSource;
  private readonly TEventHandler _eventHandler;

  public EAPTask(TaskCompletionSource<TEventArgs> completionSource, TEventHandler eventHandler)
  {
    _completionSource = completionSource;
    _eventHandler = eventHandler;
  }

  /// <summary>
  /// The new instance shares the same completion source, so completing it through either handler
  /// finishes both.
  /// </summary>
  public EAPTask<TEventArgs, TOtherEventHandler> WithHandlerConversion<TOtherEventHandler>(Converter<TEventHandler, TOtherEventHandler> converter) where TOtherEventHandler : class
  {
    return new EAPTask<TEventArgs, TOtherEventHandler>(_completionSource, converter(_eventHandler));
  }

  public async Task<TEventArgs> Start(Action<TEventHandler> subscribe, Action action, Action<TEventHandler> unsubscribe, CancellationToken cancellationToken)
  {
    // Subscribing before action() runs means an event raised synchronously inside the action is
    // still seen. A token that is already cancelled cancels the source at registration. A source
    // completes only once, so a second Start returns the first result.
    subscribe(_eventHandler);
    try
    {
      using (cancellationToken.Register(() =>
      {
        // TrySetCanceled leaves an already completed source untouched, so a cancel racing the
        // handler's completion is ignored.
        _completionSource.TrySetCanceled();
      }))
      {
        action();
        return await _completionSource.Task;
      }
    }
    finally
    {
      unsubscribe(_eventHandler);
    }
  }
}
