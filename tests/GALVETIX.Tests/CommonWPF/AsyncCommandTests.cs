/*
 * Tests AsyncCommand<T> on its own, with no server: its running state, result, cancellation,
 * predicate and exceptions. Operations return a TaskCompletionSource task that stays unfinished,
 * so the command is held mid-run while CanExecute, CancelCommand and Execution are checked.
 * ExecuteAsync is awaited only after those checks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using Xunit;

namespace GALVETIX.Tests.CommonWPF
{
    public class AsyncCommandTests
    {
        [Fact]
        public async Task ExecuteAsync_KeepsTheResult_AndCannotRunAgainWhileRunning()
        {
            // The task stays unfinished until SetResult, so the command stays running meanwhile.
            var running = new TaskCompletionSource<string>();
            object received = null;
            var command = new AsyncCommand<string>((p, ct) => { received = p; return running.Task; });
            // CanExecuteChanged also follows CommandManager.RequerySuggested (PresentationCore, which Mono lacks), so it is not
            // subscribed here.
            bool startedWithExecution = false;
            // OnStart records whether Execution was already set and still running when OnStart was
            // called.
            command.OnStart = () => startedWithExecution = command.Execution != null && !command.Execution.IsCompleted;

            // This call is not awaited, so the checks below run while the operation is still in
            // progress.
            var execution = command.ExecuteAsync("arg");

            Assert.Equal("arg", received);
            Assert.True(startedWithExecution);
            // While running, the command itself cannot run again, but cancelling it can.
            Assert.False(command.CanExecute(null));
            Assert.True(command.CancelCommand.CanExecute(null));
            running.SetResult("done");
            await execution;
            Assert.True(command.Execution.TaskCompleted.IsCompleted);
            Assert.Equal("done", command.Result);
            // After completion both answers flip back: the command can run again and there is
            // nothing left to cancel.
            Assert.True(command.CanExecute(null));
            Assert.False(command.CancelCommand.CanExecute(null));
        }

        [Fact]
        public async Task CancelCommand_EndsTheRunningOperation_WithoutAnError()
        {
            // The delay never ends on its own, so the operation finishes only when its token is
            // cancelled.
            var command = new AsyncCommand<object>(async (p, ct) => { await Task.Delay(Timeout.Infinite, ct); return null; });

            var execution = command.ExecuteAsync(null);
            command.CancelCommand.Execute(null);
            // The await completes without throwing, so the cancellation does not come out of
            // ExecuteAsync as an error.
            await execution;

            Assert.True(command.CanExecute(null));
            // a later run gets a token that is not cancelled
            var second = new TaskCompletionSource<object>();
            // This starts as true, so the check also fails if the operation never runs.
            bool cancelled = true;
            var again = new AsyncCommand<object>((p, ct) => { cancelled = ct.IsCancellationRequested; return second.Task; });
            // This cancel comes while no operation is running, and the next run must still get a
            // token that is not cancelled.
            again.CancelCommand.Execute(null);
            var run = again.ExecuteAsync(null);
            second.SetResult(null);
            await run;
            Assert.False(cancelled);
        }

        [Fact]
        public async Task Predicate_And_Errors()
        {
            int runs = 0;
            var command = new AsyncCommand<object>((p, ct) => { runs++; return Task.FromResult<object>(null); }, p => p != null);

            // The predicate rejects null, so ExecuteAsync(null) must not call the operation, which
            // leaves runs at 0.
            Assert.False(command.CanExecute(null));
            await command.ExecuteAsync(null);
            Assert.Equal(0, runs);

            var failing = new AsyncCommand<object>((p, ct) => { throw new InvalidOperationException(); });
            // The operation throws before it returns a task, and that exception still comes out of
            // ExecuteAsync.
            await Assert.ThrowsAsync<InvalidOperationException>(() => failing.ExecuteAsync(null));
            Assert.True(failing.CanExecute(null));
            // After the failure, TaskCompleted must complete without rethrowing the error.
            await failing.Execution.TaskCompleted;
        }
    }
}
