/*
 * Blocking helpers for tasks: Sync waits on a Task or Task<TResult> up to a timeout, optionally
 * with a cancellation token, and ThrowIfError checks a task without waiting. Each one catches
 * AggregateException and rethrows the task's own exception, so callers catch that type rather than
 * the wrapper.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Health.Utility
{
    public static class AsyncExtentions
    {
        /// <summary>
        /// The default waitTimeout of int.MaxValue milliseconds is about 24.8 days, not an
        /// unbounded wait; if the task is still running when Wait returns, TimeoutException is
        /// thrown.
        /// </summary>
        public static TResult Sync<TResult>(this Task<TResult> task, int waitTimeout = int.MaxValue, CancellationToken? cancellation = null)
		{
#pragma warning disable CS0168 // Variable is declared but never used
			try
			{
				// If the token is canceled first, Wait throws OperationCanceledException directly,
				// which the AggregateException handler does not catch.
				if (cancellation != null)
					task.Wait(waitTimeout, cancellation.Value);
				else
					task.Wait(waitTimeout);

				if (!task.IsCompleted)
					throw new TimeoutException();

				if (task.IsFaulted)
					throw task.Exception;

				return task.Result;
			}
			catch (AggregateException exc)
			{
				// A faulted or canceled task makes Wait throw AggregateException, and its first
				// inner exception is rethrown, so a task faulted with IOException reaches the
				// caller as IOException and a canceled task as TaskCanceledException.
				if (exc.InnerException != null)
					throw exc.InnerException;
				else if (exc.InnerExceptions.Count == 1)
					throw exc.InnerExceptions[0];
				else
					throw;
			}
#pragma warning restore CS0168 // Variable is declared but never used
		}

		public static void Sync(this Task task, int waitTimeout = int.MaxValue, CancellationToken? cancellation = null)
		{
#pragma warning disable CS0168 // Variable is declared but never used
			try
			{
                if (cancellation != null)
                    task.Wait(waitTimeout, cancellation.Value);
                else
                    task.Wait(waitTimeout);

                if (!task.IsCompleted)
                    throw new TimeoutException();

                if (task.IsFaulted)
                    throw task.Exception;
            }
			catch (AggregateException exc)
			{
                if (exc.InnerException != null)
                    throw exc.InnerException;
                else if (exc.InnerExceptions.Count == 1)
                    throw exc.InnerExceptions[0];
                else
                    throw; ;
			}
#pragma warning restore CS0168 // Variable is declared but never used
		}

        /// <summary>
        /// Does not wait: a task that is still running or was canceled passes silently, and only a
        /// task already faulted throws.
        /// </summary>
        public static void ThrowIfError<TResult>(this Task<TResult> task)
        {
#pragma warning disable CS0168 // Variable is declared but never used
            try
            {
                if (task.IsFaulted)
                    throw task.Exception;
            }
            catch (AggregateException exc)
            {
                if (exc.InnerException != null)
                    throw exc.InnerException;
                else if (exc.InnerExceptions.Count == 1)
                    throw exc.InnerExceptions[0];
                else
                    throw;
            }
#pragma warning restore CS0168 // Variable is declared but never used
        }
    }
}
