/*
 * Checks four kinds of bounded queue. One queue has a fixed capacity and passes each evicted item
 * to a callback. A time-limited concurrent queue has an item index that outlives drops. Two
 * indexed queues have a lookup that follows indexer writes. A two-worker queue has a Wait that
 * blocks on work still running.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Time;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using Xunit;

namespace GALVETIX.Tests.Base
{
    public class LimitedQueueTests
    {
        [Fact]
        public void Enqueue_PastTheLimit_DropsTheOldestAndReportsIt()
        {
            var dropped = new List<int>();
            // The callback receives each evicted item in order: with a limit of 3 and five items,
            // 1 and then 2 are pushed out.
            var queue = new LimitedQueue<int>(3, dropped.Add);

            queue.EnqueueItems(new[] { 1, 2, 3, 4, 5 });

            Assert.Equal(new[] { 3, 4, 5 }, queue.ToArray());
            Assert.Equal(new[] { 1, 2 }, dropped);
        }

        [Fact]
        public void TimeLimitedQueue_GetItem_AfterADrop_ReturnsTheItemAtThatAbsoluteIndex()
        {
            var queue = new TimeLimitedConcurrentQueue<int>(TimeSpan.FromHours(1), _ => DateTimeEx.Now, 2);

            foreach (var item in new[] { 0, 10, 20, 30 })
                queue.Enqueue(item);

            Assert.Equal(new[] { 10, 20, 30 }, queue.ToArray());
            // Item 0 is gone, yet index 1 still gives 10 and index 3 gives 30, so indexes count
            // from the first item ever added, not from the current head.
            Assert.Equal(10, queue.GetItem(1));
            Assert.Equal(30, queue.GetItem(3));
        }

        [Fact]
        public void IndexedQueue_SetThroughIndexer_UpdatesLookup()
        {
            var queue = new IndexedQueue<int>(4, true);
            queue.Enqueue(1);
            queue.Enqueue(2);

            // Writing through the indexer replaces 2 at position 1, and the lookup must follow: 2
            // is no longer found, and 5 sits at 1.
            queue[1] = 5;

            Assert.False(queue.Contains(2));
            Assert.Equal(1, queue.IndexOf(5));
        }

        [Fact]
        public void IndexedQueueInv_IndexOfMissingItem_ReturnsMinusOne()
        {
            var queue = new IndexedQueueInv<int>(4, true);
            queue.Enqueue(1);

            // An absent item gives -1 rather than an exception.
            Assert.Equal(-1, queue.IndexOf(7));
        }

        [Fact]
        public void PCQueue_Wait_WithTwoWorkers_WaitsForAnEarlierTaskStillRunning()
        {
            // The gated task holds one of the two workers, so Wait must block even while the other
            // worker is idle.
            var queue = new PCQueue(2);
            var gate = new ManualResetEventSlim();
            try
            {
                queue.Enqueue(() => gate.Wait());
                var waiting = Task.Run(() => queue.Wait());

                // Wait is still blocked after 500 ms with the gate closed, and it must return
                // within 5 s once the gate opens.
                Assert.False(waiting.Wait(500));
                gate.Set();
                Assert.True(waiting.Wait(5000));
            }
            finally
            {
                // Opening the gate again releases the gated worker even when an assertion failed
                // before the gate was set.
                gate.Set();
                queue.Dispose();
            }
        }
    }
}
