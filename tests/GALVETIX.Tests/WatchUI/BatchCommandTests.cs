/*
 * Drives a BatchCommand holding one Child through Execute, Cancel and the child's own finish,
 * counting the batch's CommandFinished and CommandCancelled events.
 */
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    /// <summary>
    /// A batch cancelled while its child still finishes reports cancelled, and its next run reports finished.
    /// </summary>
    public class BatchCommandTests
    {
        /// <summary>
        /// Finishes only when the test calls Finish. Its Cancel does nothing, so a cancelled batch
        /// still sees the child finish later.
        /// </summary>
        private class Child : UndoableCommand
        {
            public override void Cancel() { }
            public void Finish() => FireCommandFinishedEvent();
            public override bool Combine(UndoableCommand command) => false;
            public override bool CanCombine(UndoableCommand command) => false;
        }

        [Fact]
        public void Batch_CancelledWhileTheChildFinishes_ReportsCancelledThenFinishesTheNextRun()
        {
            var child = new Child();
            var batch = new BatchCommand();
            batch.AddCommand(child);
            int finished = 0, cancelled = 0;
            batch.CommandFinished += (s, e) => finished++;
            batch.CommandCancelled += (s, e) => cancelled++;

            batch.Execute();
            batch.Cancel();
            // This late finish belongs to the cancelled run and must not count as the batch
            // finishing.
            child.Finish();
            Assert.Equal((0, 1), (finished, cancelled));

            batch.Execute();
            child.Finish();
            Assert.Equal((1, 1), (finished, cancelled));
        }
    }
}
