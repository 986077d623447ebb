using System;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.Materials.Infrastructure.Tasks
{
    /// <summary>
    /// Runs an action again and again on the thread pool: first after the delay, then each interval
    /// after the previous run has ended, until the token is cancelled.
    /// </summary>
    public static class PeriodicTaskFactory
    {
        /// <summary>
        /// The returned task ends (as cancelled) once the token is cancelled; an exception of the
        /// action ends it as faulted.
        /// </summary>
        public static Task Start(Action action, int intervalInMilliseconds, int delayInMilliseconds = 0,
                                 CancellationToken cancelToken = default(CancellationToken))
        {
            return Task.Run(async () =>
            {
                await Task.Delay(delayInMilliseconds, cancelToken).ConfigureAwait(false);
                while (true)
                {
                    cancelToken.ThrowIfCancellationRequested();
                    action();
                    await Task.Delay(intervalInMilliseconds, cancelToken).ConfigureAwait(false);
                }
            }, cancelToken);
        }
    }
}
