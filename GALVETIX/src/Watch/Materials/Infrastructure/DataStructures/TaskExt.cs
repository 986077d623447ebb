/*
 * Turns one raising of an event into an awaitable task. FromEvent creates a completion source and
 * a handler that completes it, and EAPTask.Start subscribes that handler, runs the action that
 * should raise the event, awaits the result and unsubscribes. EventAsync does the same for an
 * event named by a string, attaching its handler through reflection.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.Materials.Infrastructure.DataStructures
{
    public static class TaskExt
    {
        /// <summary>
        /// The returned object holds a completion source that completes only once, so each wait
        /// needs a new call; the handler keeps the first arguments it receives.
        /// </summary>
        public static EAPTask<TEventArgs, EventHandler<TEventArgs>> FromEvent<TEventArgs>()
        {
            TaskCompletionSource<TEventArgs> tcs = new TaskCompletionSource<TEventArgs>();
            void EventHandler(object s, TEventArgs e) => tcs.TrySetResult(e);

            return new EAPTask<TEventArgs, EventHandler<TEventArgs>>(tcs, EventHandler);
        }

        public static async Task<TEventArgs> EventAsync<TEventArgs>(this object objectWithEvent, Action trigger, string eventName, CancellationToken ct = default)
            where TEventArgs : EventArgs
        {
            // The token is passed here as the task's creation state; the registration below is what
            // cancels the wait.
            TaskCompletionSource<TEventArgs> completionSource = new TaskCompletionSource<TEventArgs>(ct);

            // Looks up a public event by name on the runtime type; if there is none, GetEvent
            // returns null and the next access throws.
            var eventInfo = objectWithEvent.GetType().GetEvent(eventName);

            // TrySetResult ignores the event if it fires a second time before the handler is removed.
            UniversalEventDelegate<TEventArgs> eventHandlerWrapper = (sender, e) => completionSource.TrySetResult(e);

            // Binds the wrapper's target and method to the event's own handler type; this throws
            // if that type's signature cannot bind to (object, TEventArgs).
            var handlerAsDelegate = Delegate.CreateDelegate(eventInfo.EventHandlerType, eventHandlerWrapper.Target, eventHandlerWrapper.Method);
            eventInfo.AddEventHandler(objectWithEvent, handlerAsDelegate);

            // The handler is attached before trigger runs, so an event raised synchronously inside
            // trigger is still caught.
            trigger?.Invoke();

            TEventArgs eventArgs;
            try
            {
                // If ct is already cancelled, the callback runs at once and the await throws
                // TaskCanceledException; the handler is still removed in finally.
                using (ct.Register(() => completionSource.TrySetCanceled()))
                {
                    eventArgs = await completionSource.Task;
                }
            }
            finally
            {
                eventInfo.RemoveEventHandler(objectWithEvent, handlerAsDelegate);
            }

            return eventArgs;
        }

        public static Task<TEventArgs> EventAsync<TEventArgs>(this object objectWithEvent, string eventName, CancellationToken ct = default)
            where TEventArgs : EventArgs => EventAsync<TEventArgs>(objectWithEvent, null, eventName, ct);

        private delegate void UniversalEventDelegate<in TEventArgs>(object sender, TEventArgs e)
            where TEventArgs : EventArgs;
    }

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
        /// The converted handler completes the same completion source, so both EAPTask instances
        /// share one result.
        /// </summary>
        public EAPTask<TEventArgs, TOtherEventHandler> WithHandlerConversion<TOtherEventHandler>(Converter<TEventHandler, TOtherEventHandler> converter)
            where TOtherEventHandler : class =>
            new EAPTask<TEventArgs, TOtherEventHandler>(_completionSource, converter(_eventHandler));

        public async Task<TEventArgs> Start(Action<TEventHandler> subscribe, Action action, Action<TEventHandler> unsubscribe, CancellationToken cancellationToken)
        {
            // Subscribing before action runs means an event raised synchronously inside action is
            // still caught.
            subscribe(_eventHandler);

            try
            {
                // TrySetCanceled ignores a cancel that races the handler's completion; disposing the
                // registration when the block ends stops a later cancellation from running at all.
                using (cancellationToken.Register(() => _completionSource.TrySetCanceled()))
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
}
