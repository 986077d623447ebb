/*
 * Carries the engineering view of the system overview report as a binary stream. The stream holds
 * a time window, a channel count, intervals, repeater disconnect sessions, two time-and-integer
 * series, named call-control sessions and call records. OnSerialize and OnDeserialize walk these
 * fields in the same fixed order, and each collection is prefixed by a 32-bit count. Repeater
 * sessions and call records go through the generic SerializeList and DeSerializeList helpers,
 * which call each element's own Serialize and Deserialize. Null collections are written with count
 * 0 and read back as empty lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.TrboSystem.Messages.Rcm.CallControlNotification;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView
{
    public class AnalyticsSystemOverviewEngineeringResponse : ResponseBase
    {
        public DateTimeEx Start { get; set; }
        public DateTimeEx Stop { get; set; }
        public int ChannelsCount { get; set; }
        public List<Tuple<DateTimeEx, DateTimeEx>> WatchDown { get; set; }
        public List<RepeaterDisconnectSession> RepeatersSessions { get; set; }
        public List<Tuple<DateTimeEx, int>> DisconnectedSerie { get; set; }
        public List<Tuple<string, string, CcnRepeatSession>> Sessions { get; set; }
        public List<CallRecord> Calls { get; set; }
        public List<Tuple<DateTimeEx, int>> UsageSerie { get; set; }


        protected override void OnSerialize(BinaryWriter writer)
        {
            Start.Serialize(writer);
            Stop.Serialize(writer);
            writer.Write(ChannelsCount);

            // WatchDown is encoded inline here rather than through a helper: each entry is its two
            // DateTimeEx values back to back.
            writer.Write(WatchDown?.Count ?? 0);
            if (WatchDown != null)
            {
                foreach (var value in WatchDown)
                {
                    value.Item1.Serialize(writer);
                    value.Item2.Serialize(writer);
                }
            }

            // The cast turns the typed list into a list of ISerializableObject, so one writer
            // helper serves both this list and Calls. The null-conditional keeps a null list as
            // null, which SerializeList writes as count 0.
            SerializeList(RepeatersSessions?.Cast<ISerializableObject>().ToList(), writer);

            SerializeListOfDateTimeIntTuple(DisconnectedSerie, writer);
            // Each session entry is two length-prefixed strings followed by the session's own
            // encoding; the reader rebuilds the session through its constructor that takes the
            // reader.
            writer.Write(Sessions?.Count ?? 0);
            if (Sessions != null)
            {
                foreach (var session in Sessions)
                {
                    writer.Write(session.Item1);
                    writer.Write(session.Item2);
                    session.Item3.Serialize(writer);
                }
            }

            SerializeList(Calls?.Cast<ISerializableObject>().ToList(), writer);
            SerializeListOfDateTimeIntTuple(UsageSerie, writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Start = DateTimeEx.Deserialize(reader, false);
            Stop = DateTimeEx.Deserialize(reader, false);
            ChannelsCount = reader.ReadInt32();

            // ReadCount rejects a negative count with InvalidDataException; the same variable is
            // reused below for the session count.
            var count = ReadCount(reader);
            WatchDown = new List<Tuple<DateTimeEx, DateTimeEx>>();
            for (int i = 0; i < count; i++)
            {
                // C# evaluates arguments left to right, so the first value read becomes Item1, in
                // the same order OnSerialize wrote them.
                WatchDown.Add(Tuple.Create(DateTimeEx.Deserialize(reader, false), DateTimeEx.Deserialize(reader, false)));
            }

            RepeatersSessions = DeSerializeList<RepeaterDisconnectSession>(reader);
            DisconnectedSerie = DeSerializeListOfDateTimeIntTuple(reader);
            count = ReadCount(reader);
            Sessions = new List<Tuple<string, string, CcnRepeatSession>>();
            for (int i = 0; i < count; i++)
            {
                var s1 = reader.ReadString();
                var s2 = reader.ReadString();
                var session = new CcnRepeatSession(reader);
                Sessions.Add(Tuple.Create(s1, s2, session));
            }

            Calls = DeSerializeList<CallRecord>(reader);
            UsageSerie = DeSerializeListOfDateTimeIntTuple(reader);
        }

        private void SerializeList(List<ISerializableObject> data, BinaryWriter writer)
        {
            writer.Write(data?.Count ?? 0);
            if (data != null)
            {
                foreach (var element in data)
                {
                    element.Serialize(writer);
                }
            }
        }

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
        /// Builds each element with the parameterless constructor and then lets it read its own
        /// fields, which is why RepeaterDisconnectSession and CallRecord keep an empty constructor.
        /// </summary>
        private List<T> DeSerializeList<T>(BinaryReader reader) where T : ISerializableObject, new()
        {
            var count = ReadCount(reader);
            var result = new List<T>();
            for (int i = 0; i < count; i++)
            {
                T element = new T();
                element.Deserialize(reader);
                result.Add(element);
            }

            return result;
        }

        private void SerializeListOfDateTimeIntTuple(List<Tuple<DateTimeEx, int>> data, BinaryWriter writer)
        {
            writer.Write(data?.Count ?? 0);
            if (data != null)
            {
                foreach (var value in data)
                {
                    value.Item1.Serialize(writer);
                    writer.Write(value.Item2);
                }
            }
        }

        /// <summary>
        /// Reads each entry as a DateTimeEx and then a 32-bit integer; because Tuple.Create's
        /// arguments evaluate left to right, the time is read before the integer, matching the
        /// writer.
        /// </summary>
        private List<Tuple<DateTimeEx, int>> DeSerializeListOfDateTimeIntTuple(BinaryReader reader)
        {
            var count = ReadCount(reader);
            var data = new List<Tuple<DateTimeEx, int>>();
            for (int i = 0; i < count; i++)
            {
                data.Add(Tuple.Create(DateTimeEx.Deserialize(reader, false), reader.ReadInt32()));
            }

            return data;
        }
    }
}
