/*
 * One pie-chart slice: an integer source id, an optional alias and a numeric value, written to and
 * read from a binary stream in that order.
 */
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup
{
    public class SourcePieResult : ISerializableObject
    {
        public int SourceID { get; set; }
        public string SourceAlias { get; set; }
        public double Value { get; set; }

        public void Serialize(System.IO.BinaryWriter writer)
        {
            writer.Write(SourceID);

            // Null and empty aliases both travel as a false flag with no string after it, and
            // Deserialize then leaves SourceAlias unset.
            bool hasSourceAlias = !string.IsNullOrEmpty(SourceAlias);
            writer.Write(hasSourceAlias);
            if (hasSourceAlias)
            {
                writer.Write(SourceAlias);
            }

            writer.Write(Value);
        }

        public void Deserialize(System.IO.BinaryReader reader)
        {
            SourceID = reader.ReadInt32();

            bool hasSourceAlias = reader.ReadBoolean();
            if (hasSourceAlias)
            {
                SourceAlias = reader.ReadString();
            }

            Value = reader.ReadDouble();
        }
    }
}
