/*
 * Checks LogRecord and its RSSI subtype. Update takes the finish state from another record, and a
 * later open record ends it again. A call key read without a slot shows as such in ToString. An
 * RSSID record keeps its SourceId through a binary round trip made through its base type.
 */
using System;
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Reports;
using GALVETIX.Watch.Objects.Commands.Reports.ReportDegradationRssi;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class LogRecordTests
    {
        [Fact]
        public void Update_TakesTheSourcesEnd_AndAnOpenCallReopensTheRecord()
        {
            var begin = new DateTimeEx(2024, 3, 1, 10, 0, 0, DateTimeExKind.Utc);
            // A start of 10:00:00 UTC with a 5-second duration gives a finish of 10:00:05, which
            // the asserts expect.
            var finished = new LogRecord(RetrCallKey.Empty, WatchKey.New()) { Start = begin, Duration = TimeSpan.FromSeconds(5) };

            var record = new LogRecord().Update(finished);
            Assert.True(record.IsEnded);
            Assert.Equal(begin.AddSeconds(5), record.Finish);

            // An update from a record with the same Wid and no Duration leaves the record not
            // ended, with Finish null.
            record.Update(new LogRecord(RetrCallKey.Empty, finished.Wid) { Start = begin });
            Assert.False(record.IsEnded);
            Assert.Null(record.Finish);
        }

        [Fact]
        public void Dump_OfACallWithoutSlot_SaysSo()
        {
            var mem = new MemoryStream();
            var writer = new BinaryWriter(mem);
            new ChannelKey(Guid.NewGuid(), 1, 2).Serialize(writer);
            // These values follow the channel key in the order RetrCallKey's reader constructor
            // reads them. With this input the record's dump shows no slot.
            writer.Write(0UL);
            writer.Write(0u);
            writer.Write(0u);
            mem.Position = 0;

            var record = new LogRecord(new RetrCallKey(new BinaryReader(mem)), WatchKey.New());

            Assert.Contains("SlotId: Null", record.ToString());
        }

        [Fact]
        public void RssidRecord_WrittenThroughItsBaseType_KeepsItsSourceId()
        {
            var mem = new MemoryStream();
            // The variable has the base type, so Serialize and Deserialize run through
            // RSSILogRecord. Getting 7 back shows the subtype's SourceId is written and read.
            RSSILogRecord record = new RSSIDLogRecord { Wid = WatchKey.New(), SourceId = 7 };
            record.Serialize(new BinaryWriter(mem));
            mem.Position = 0;

            RSSILogRecord copy = new RSSIDLogRecord();
            copy.Deserialize(new BinaryReader(mem));

            Assert.Equal(7u, ((RSSIDLogRecord)copy).SourceId);
        }
    }
}
