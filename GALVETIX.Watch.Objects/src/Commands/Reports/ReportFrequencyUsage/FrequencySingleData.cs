/*
 * Holds two durations for one frequency table cell and writes them to a binary stream, with
 * Deserialize reading them back in the same order.
 */
using System;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage
{
    /// <summary>
    /// Durations for one cell, written as tick counts (Int64) so they round-trip exactly.
    /// </summary>
    public class FrequencySingleData : ISerializableObject
    {
        public TimeSpan UsageDuration
        {
            get; 
            set;
        }

        public TimeSpan ConnectDuration
        {
            get;
            set;
        }

        public void Serialize(BinaryWriter writer)
        {
            writer.Write(UsageDuration.Ticks);
            writer.Write(ConnectDuration.Ticks);
        }

        public void Deserialize(BinaryReader reader)
        {
            // Usage is read before connect to match Serialize, so reordering either method swaps
            // the two values.
            UsageDuration = TimeSpan.FromTicks(reader.ReadInt64());
            ConnectDuration = TimeSpan.FromTicks(reader.ReadInt64());
        }

        public override string ToString()
        {
            // Connect is printed before usage, the reverse of the stream order.
            return string.Format("Connection: {0}. Activity: {1}.", ConnectDuration, UsageDuration);
        }
    }
}
