/*
 * Sends the diagnostic events of the call interruptions report as a stream that ends with a marker
 * rather than starting with a count. The sender sets Source, which is enumerated once during
 * writing, and the receiver finds the records in Items.
 */
using GALVETIX.Shared.Network;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportCallInterruptions
{
    public class ReportCallInterruptionsResponse : ResponseBase
    {
        public IEnumerable<DiagEventRecord> Source { private get; set; }
        public List<DiagEventRecord> Items { get; private set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Each record is preceded by true and the list ends with false, so no count is needed
            // up front. For example, two records are written as true, record, true, record, false.
            foreach (var item in Source)
            {
                writer.Write(true);
                item.Serialize(writer);
            }
            writer.Write(false);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Items = new List<DiagEventRecord>();
            // Reads until the false marker, building each record directly from the stream.
            while (reader.ReadBoolean())
            {
                var item = new DiagEventRecord(reader);
                Items.Add(item);
            }
        }
    }
}
