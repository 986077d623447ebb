/*
 * Lets a caller stop waiting on a task when a token is cancelled; the wrapped task itself keeps
 * running.
 */
namespace GALVETIX.Watch.ClientAPI
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public static partial class Helpers
    {
        public static async Task<TResult> WithCancel<TResult>(this Task<TResult> orignalTask, CancellationToken ct)
        {
            var cancelTask = new TaskCompletionSource<Void>();
            // The registration is disposed on leaving the block, so a later cancel cannot touch
            // this wait.
            using (ct.Register(t => ((TaskCompletionSource<Void>)t).TrySetResult(new Void()), cancelTask))
            {
                var originalResult = await Task.WhenAny(orignalTask, cancelTask.Task);
                // A cancel throws OperationCanceledException; otherwise the result or exception
                // comes from the original task.
                if (originalResult == cancelTask.Task)
                    ct.ThrowIfCancellationRequested();
            }
            return await orignalTask;
        }
    }
}
