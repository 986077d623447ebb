/*
 * Holds usage counters for one radio: its total and busy slot counts and its total and daily
 * blackout counts. It serializes them behind a version number.
 */
namespace GALVETIX.Watch.Objects.TrboSystem.Usage
{
    using System;
    using System.IO;
    using GALVETIX.Shared.Common;

    public class RadioUsageState : EventArgs, ISerializableObject
    {
        const int N_VERSION = 1;
        public Guid RadioId { get; set; }
        public UInt32 AllCount { get; set; }
        public UInt32 BusyCount { get; set; }
        public int TotalBlackouts { get; set; }
        public int DailyBlackouts { get; set; }
        /// <summary>
        /// currentSlotCount becomes AllCount and busySlotCount becomes BusyCount.
        /// </summary>
        public RadioUsageState(Guid RadioId, UInt32 currentSlotCount, UInt32 busySlotCount, int TotalBlackouts, int dailyBlackouts)
        {
            this.RadioId = RadioId;
            this.AllCount = currentSlotCount;
            this.BusyCount = busySlotCount;
            this.TotalBlackouts = TotalBlackouts;
            this.DailyBlackouts = dailyBlackouts;
        }
        public RadioUsageState(RadioUsageState source)
        {
            this.RadioId = source.RadioId;
            this.AllCount = source.AllCount;
            this.BusyCount = source.BusyCount;
            this.TotalBlackouts = source.TotalBlackouts;
            this.DailyBlackouts = source.DailyBlackouts;
        }
        public RadioUsageState(BinaryReader reader)
        {
            this.Deserialize(reader);
        }
        /// <summary>
        /// Layout: N_VERSION as an Int32, the 16-byte RadioId, AllCount and BusyCount as UInt32,
        /// then both blackout counts as Int32, 36 bytes in all. Deserialize reads the version first
        /// and then the fields in this same order.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(N_VERSION);
            writer.Write(RadioId.ToByteArray());
            writer.Write(AllCount);
            writer.Write(BusyCount);
            writer.Write(TotalBlackouts);
            writer.Write(DailyBlackouts);
        }
        public void Deserialize(BinaryReader reader)
        {
            int version = reader.ReadInt32();
            this.RadioId = new Guid(reader.ReadBytes(16));
            this.AllCount = reader.ReadUInt32();
            this.BusyCount = reader.ReadUInt32();
            this.TotalBlackouts = reader.ReadInt32();
            this.DailyBlackouts = reader.ReadInt32();
        }
    }
}
