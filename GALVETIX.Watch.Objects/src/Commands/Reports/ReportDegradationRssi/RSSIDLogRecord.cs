/*
 * RSSI log record that extends RSSILogRecord with a WatchKey and a source id. Both are written
 * after the base fields, in the same order in both directions.
 */
using System;
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportDegradationRssi
{
    [Serializable]
    public class RSSIDLogRecord : RSSILogRecord
    {
        public WatchKey Wid { get; set; }

        public uint SourceId { get; set; }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            // No presence flag is written, so Wid must be set before serializing.
            Wid.Serialize(writer);
            writer.Write(SourceId);
        }
             
        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            Wid = WatchKey.FromBinary(reader);
            SourceId = reader.ReadUInt32();
        }
    }
}
