/*
 * Carries a system overview report as a flat binary stream: a channel count, a time window, a
 * resolution, and several time series and interval lists. OnSerialize writes the fields in one
 * fixed order, and OnDeserialize reads them back in the same order with no field tags, so the two
 * methods must change together. Each list goes through a helper pair for one of three encodings:
 * arrays of data points, pairs of times, or time-and-integer pairs. Every list starts with a
 * signed 32-bit count that ReadCount checks on the way in. A null list is written as count 0 and
 * comes back as an empty list, not null.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using System;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview
{
    public class AnalyticsSystemOverviewResponse : ResponseBase
    {
        public int ChannelsCount { get; set; }
        public DateTimeEx Start { get; set; }
        public DateTimeEx Stop { get; set; }
        public List<DateTimeDataPoint[]> Disconnected { get; set; }
        public List<DateTimeDataPoint[]> Usages { get; set; }
        public List<Tuple<DateTimeEx, DateTimeEx>> WatchDown { get; set; }
        public bool IsNatural { get; set; }
        public List<Tuple<DateTimeEx, int>> NaturalDisconnected { get; set; }
        public List<Tuple<DateTimeEx, int>> NaturalUsages { get; set; }
        public int HorizontalResolution { get; set; }
        public List<Tuple<DateTimeEx, DateTimeEx>> ListOfInterest { get; set; }
        public List<Tuple<DateTimeEx, int>> OverviewOnOverview { get; set; }

        /// <summary>
        /// HorizontalResolution is written right after Stop and ahead of the lists, even though it
        /// is declared later; the reader depends on this position, not on declaration order.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(ChannelsCount);
            Start.Serialize(writer);
            Stop.Serialize(writer);
            writer.Write(HorizontalResolution);

            SerializeListOfArrays(Disconnected, writer);
            SerializeListOfArrays(Usages, writer);
            SerializeWatchDown(WatchDown, writer);
            // The flag sits between WatchDown and the natural series, so inserting a field
            // anywhere in this sequence shifts every later read.
            writer.Write(IsNatural);
            SerializeNatural(NaturalDisconnected, writer);
            SerializeNatural(NaturalUsages, writer);
            // ListOfInterest reuses the pair-of-times encoding of WatchDown, and
            // OverviewOnOverview reuses the time-and-integer encoding of the natural series.
            SerializeWatchDown(ListOfInterest, writer);
            SerializeNatural(OverviewOnOverview, writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            ChannelsCount = reader.ReadInt32();
            Start = DateTimeEx.Deserialize(reader, false);
            Stop = DateTimeEx.Deserialize(reader, false);
            HorizontalResolution = reader.ReadInt32();

            Disconnected = DeserializeListOfArrays(reader);
            Usages = DeserializeListOfArrays(reader);
            WatchDown = DeserializeWatchDown(reader);
            IsNatural = reader.ReadBoolean();
            NaturalDisconnected = DeserializeNatural(reader);
            NaturalUsages = DeserializeNatural(reader);
            ListOfInterest = DeserializeWatchDown(reader);
            OverviewOnOverview = DeserializeNatural(reader);
        }

        /// <summary>
        /// Writes the outer count, then each array's length, then for each element a presence byte
        /// followed by the point only when it is present. For one array [p, null] the stream is 1,
        /// 2, true, p's bytes, false. A null array is written as length 0 and reads back as an
        /// empty array.
        /// </summary>
        private void SerializeListOfArrays(List<DateTimeDataPoint[]> list, BinaryWriter writer)
        {
            writer.Write(list?.Count ?? 0);
            if (list != null)
            {
                foreach (var item in list)
                {
                    writer.Write(item?.Length ?? 0);
                    if (item != null)
                    {
                        foreach (var element in item)
                        {
                            writer.Write(element != null);
                            if (element != null) element.Serialize(writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks every count read from the stream: a value such as -1 throws InvalidDataException
        /// rather than yielding an empty list, while 0 is accepted and produces an empty result.
        /// </summary>
        private static int ReadCount(BinaryReader reader)
        {
            var count = reader.ReadInt32();
            if (count < 0)
            {
                throw new InvalidDataException("Negative element count in stream.");
            }
            return count;
        }

        /// <summary>
        /// Mirrors SerializeListOfArrays: a false presence byte puts null back at that index, so
        /// each array keeps its written length and its element positions.
        /// </summary>
        private List<DateTimeDataPoint[]> DeserializeListOfArrays(BinaryReader reader)
        {
            var count = ReadCount(reader);
            var result = new List<DateTimeDataPoint[]>();
            for (int i = 0; i < count; i++)
            {
                var arrayLength = ReadCount(reader);
                var items = new List<DateTimeDataPoint>();
                for (int j = 0; j < arrayLength; j++)
                {
                    if (reader.ReadBoolean())
                    {
                        items.Add(DateTimeDataPoint.DeSerialize(reader));
                    }
                    else
                    {
                        items.Add(null);
                    }
                }
                result.Add(items.ToArray());
            }
            return result;
        }

        /// <summary>
        /// Each pair is written as two DateTimeEx values, first item then second, with nothing
        /// between them.
        /// </summary>
        private void SerializeWatchDown(List<Tuple<DateTimeEx, DateTimeEx>> watchDown, BinaryWriter writer)
        {
            writer.Write(watchDown?.Count ?? 0);
            if (watchDown != null)
            {
                foreach (var tuple in watchDown)
                {
                    tuple.Item1.Serialize(writer);
                    tuple.Item2.Serialize(writer);
                }
            }
        }

        private List<Tuple<DateTimeEx, DateTimeEx>> DeserializeWatchDown(BinaryReader reader)
        {
            var count = ReadCount(reader);
            var result = new List<Tuple<DateTimeEx, DateTimeEx>>();
            for (int i = 0; i < count; i++)
            {
                var item1 = DateTimeEx.Deserialize(reader, false);
                var item2 = DateTimeEx.Deserialize(reader, false);
                result.Add(Tuple.Create(item1, item2));
            }
            return result;
        }

        private void SerializeNatural(List<Tuple<DateTimeEx, int>> list, BinaryWriter writer)
        {
            writer.Write(list?.Count ?? 0);
            if (list != null)
            {
                foreach (var tuple in list)
                {
                    tuple.Item1.Serialize(writer);
                    writer.Write(tuple.Item2);
                }
            }
        }

        /// <summary>
        /// Reads each entry as a DateTimeEx followed by a 32-bit integer, matching
        /// SerializeNatural.
        /// </summary>
        private List<Tuple<DateTimeEx, int>> DeserializeNatural(BinaryReader reader)
        {
            var count = ReadCount(reader);
            var result = new List<Tuple<DateTimeEx, int>>();
            for (int i = 0; i < count; i++)
            {
                var item1 = DateTimeEx.Deserialize(reader, false);
                var item2 = reader.ReadInt32();
                result.Add(Tuple.Create(item1, item2));
            }
            return result;
        }
    }
}
