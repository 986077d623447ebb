/*
 * Drives a RecordProcessor subclass over a simple record type. Records pushed for known keys raise
 * Up, and records that time out or are cleared raise Down. Items added after Up fill the grid
 * collections. Each test registers a channel first, subscribes to the events and then pushes
 * records, because the processor accepts records only for registered keys or for key "tc".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Time;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using Xunit;

namespace GALVETIX.Tests.Base
{
    public class RecordProcessorTests
    {
        private class Rec
        {
            public string Key;
            public DateTimeEx Start;
            public DateTimeEx? Finish;
        }

        private class Processor : RecordProcessor<string, Rec>
        {
            /// <summary>
            /// Records are keyed by Key and ordered by Start, and a record counts as finished once
            /// Finish has a value. Two records are the same call when their starts are equal. The
            /// 30 s given here matches when the tests see calls closed by TryCloseByTOT.
            /// </summary>
            public Processor()
                : base(EqualityComparer<string>.Default, x => x.Key, x => x.Key == "tc",
                       new TOperations(_ => true, x => x.Start, x => x.Finish.HasValue, x => x.Finish.Value, (a, b) => a.Start == b.Start),
                       TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(5), x => x.Start, null, 100, 60)
            {
            }

            /// <summary>
            /// Opens the protected GetOrAddHandler to the tests; a key never added this way, such
            /// as "unknown", gets no Up.
            /// </summary>
            public void AddChannel(string key) => GetOrAddHandler(key);
        }

        [Fact]
        public void OpenRecord_GoesUp_FillsNewGrid_AndIsClosedByTot()
        {
            var processor = new Processor();
            processor.AddChannel("ch1");
            var up = new List<Rec>();
            var down = new List<Rec>();
            processor.Up += (s, e) => up.Add(e.Item.Value);
            processor.Down += (s, e) => down.Add(e.Up.Value);

            var call = new Rec { Key = "ch1", Start = DateTimeEx.Now.AddSeconds(-1) };
            var tc = new Rec { Key = "tc", Start = DateTimeEx.Now.AddSeconds(-1) };
            var lost = new Rec { Key = "unknown", Start = DateTimeEx.Now.AddSeconds(-1) };
            processor.Push(new[] { call, tc, lost });
            // Up alone does not fill the grids; the Up records are added here as items.
            processor.AddItems(up.ToArray());

            Assert.Equal(new[] { call, tc }, up);
            // The grid's filter keeps only the ch1 call, although tc is stored too.
            Assert.Equal(new[] { call }, processor.CreateGridCollection(10, 10, TimeSpan.FromMinutes(5), x => x.Key == "ch1").ToArray());
            // The empty variant starts with no rows even though items are already stored.
            Assert.Empty(processor.CreateGridCollectionEmpty(10, 10, TimeSpan.FromMinutes(5), _ => true));

            // The call started 1 s ago, so now is too soon to close it, while now + 31 s is 32 s
            // after its start.
            processor.TryCloseByTOT(DateTimeEx.Now);
            Assert.Empty(down);
            processor.TryCloseByTOT(DateTimeEx.Now.AddSeconds(31));
            Assert.Equal(new[] { call }, down);
        }

        [Fact]
        public void ClearFeedsAndRecords_ClosesOpenRecords_AndEmptiesGrids()
        {
            var processor = new Processor();
            processor.AddChannel("ch1");
            var down = new List<Rec>();
            processor.Down += (s, e) => down.Add(e.Up.Value);
            var grid = processor.CreateGridCollectionEmpty(10, 10, TimeSpan.FromMinutes(5), _ => true);
            var call = new Rec { Key = "ch1", Start = DateTimeEx.Now.AddSeconds(-1) };
            processor.Push(new[] { call });
            processor.AddItems(new[] { call });

            // Clearing raises Down for the open call and empties the grid created before it.
            processor.ClearFeedsAndRecords();
            // A new call on the same channel after clearing must not raise Down for the cleared
            // call a second time.
            processor.Push(new[] { new Rec { Key = "ch1", Start = DateTimeEx.Now } });

            Assert.Equal(new[] { call }, down);
            Assert.Empty(grid);
            Assert.Empty(processor.CreateGridCollection(10, 10, TimeSpan.FromMinutes(5), _ => true));
        }

        [Fact]
        public void EarlierOpen_IsIgnored_AndTheCurrentCallStaysUp()
        {
            var processor = new Processor();
            processor.AddChannel("ch1");
            var down = new List<Rec>();
            processor.Down += (s, e) => down.Add(e.Up.Value);
            var call = new Rec { Key = "ch1", Start = DateTimeEx.Now.AddSeconds(-2) };
            var late = new Rec { Key = "ch1", Start = DateTimeEx.Now.AddSeconds(-5) };

            // late starts 3 s before call and arrives after it, so it is ignored: call stays up
            // and nothing goes down.
            processor.Push(new[] { call, late });
            Assert.Empty(down);

            processor.TryCloseByTOT(DateTimeEx.Now.AddSeconds(31));
            Assert.Equal(new[] { call }, down);
        }
    }
}
