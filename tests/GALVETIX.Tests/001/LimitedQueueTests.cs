using System.Collections.Generic;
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
            var queue = new LimitedQueue<int>(3, dropped.Add);

            queue.EnqueueItems(new[] { 1, 2, 3, 4, 5 });

            Assert.Equal(new[] { 3, 4, 5 }, queue.ToArray());
            Assert.Equal(new[] { 1, 2 }, dropped);
        }
    }
}
