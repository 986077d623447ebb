/*
 * Holds four lists of SourcePieResult2 records for one Period and moves them through a binary
 * stream. Serialize writes Range and then the four lists in a fixed order through Write, and
 * Deserialize reads them back in the same order through Read. The two orders must stay in step.
 * Each record's Protocol is written as an int ahead of the record's own data.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio
{
    /// <summary>
    /// Request and response counts by radio for one period, incoming and outgoing, each record
    /// tagged with its protocol.
    /// </summary>
    public class RadioTimeResult : ISerializableObject
    {
        public Period Range { get; set; }
        public List<SourcePieResult2> RadioInQuery { get; set; } = new List<SourcePieResult2>();
        public List<SourcePieResult2> RadioOutQuery { get; set; } = new List<SourcePieResult2>();
        public List<SourcePieResult2> RadioInResponses { get; set; } = new List<SourcePieResult2>();
        public List<SourcePieResult2> RadioOutResponses { get; set; } = new List<SourcePieResult2>();

        public RadioTimeResult()
        {
            // Gives Range a value so that Serialize, which calls Range.Serialize, does not meet a
            // null. The lists are already empty through their initializers.
            Range = new Period(DateTimeEx.MinValue);
        }

        /// <summary>
        /// Deserialize replaces Range and all four lists, so the initializer values are
        /// overwritten.
        /// </summary>
        public RadioTimeResult(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public void Serialize(BinaryWriter writer)
        {
            Range.Serialize(writer);
            Write(writer, RadioInQuery);
            Write(writer, RadioOutQuery);
            Write(writer, RadioInResponses);
            Write(writer, RadioOutResponses);
        }

        public void Deserialize(BinaryReader reader)
        {
            Range = new Period(reader);
            RadioInQuery = Read(reader);
            RadioOutQuery = Read(reader);
            RadioInResponses = Read(reader);
            RadioOutResponses = Read(reader);
        }

        /// <summary>
        /// Count, then each record's protocol followed by the record.
        /// </summary>
        private static void Write(BinaryWriter writer, List<SourcePieResult2> records)
        {
            // An empty list writes only the count 0, and Read then returns an empty list. A null
            // list throws when Count is read.
            writer.Write(records.Count);
            foreach (var record in records)
            {
                writer.Write((int)record.Protocol);
                record.Serialize(writer);
            }
        }

        private static List<SourcePieResult2> Read(BinaryReader reader)
        {
            int count = reader.ReadInt32();
            // The count becomes the initial capacity, so a negative count read from a damaged
            // stream makes the List constructor throw ArgumentOutOfRangeException.
            var records = new List<SourcePieResult2>(count);
            for (int i = 0; i < count; i++)
            {
                // Write puts the protocol int just before the record's own data, so it has to be
                // read and set before record.Deserialize consumes the rest. For example, a record
                // written as the int 2 followed by its fields comes back with Protocol cast from
                // 2.
                var record = new SourcePieResult2 { Protocol = (ProtocolEnum)reader.ReadInt32() };
                record.Deserialize(reader);
                records.Add(record);
            }
            return records;
        }
    }
}
