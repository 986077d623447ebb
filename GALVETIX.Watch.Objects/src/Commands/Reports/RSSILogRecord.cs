/*
 * One RSSI log entry, made of a slot id, an average RSSI and a position given by latitude,
 * longitude and radius. It is written as one byte followed by four doubles, 33 bytes in all, and
 * read back in that same order.
 */
using System;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Reports
{
    [Serializable]
    public class RSSILogRecord : ISerializableObject
    {
        public byte SlotId
        {
            get;
            set;
        }

        public double AvgRSSI
        {
            get;
            set;
        }

        public double Latitude
        {
            get; 
            set;
        }

        public double Longitude
        {
            get; 
            set;
        }

        public double Radius
        {
            get; 
            set;
        }

        /// <summary>
        /// Virtual so a subclass can append fields. An override must call this first to keep the
        /// shared layout in front.
        /// </summary>
        public virtual void Serialize(BinaryWriter writer)
        {
            writer.Write(SlotId);
            writer.Write(AvgRSSI);
            writer.Write(Latitude);
            writer.Write(Longitude);
            writer.Write(Radius);
        }

        public virtual void Deserialize(BinaryReader reader)
        {
            SlotId = reader.ReadByte();
            AvgRSSI = reader.ReadDouble();
            Latitude = reader.ReadDouble();
            Longitude = reader.ReadDouble();
            Radius = reader.ReadDouble();
        }
    }
}
