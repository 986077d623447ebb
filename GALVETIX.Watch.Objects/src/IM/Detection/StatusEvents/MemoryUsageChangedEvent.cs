using System;
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
    /// <summary>
    /// Threshold event for memory use; Value is the usage percentage, and MemoryType says which
    /// kind of memory the MB figures describe.
    /// </summary>
    public class MemoryUsageChangedEvent : ThresholdDetectionEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.MemoryUsageChanged;

        public MemoryTypes MemoryType;

        /// <summary>
        /// Stored as its int value, so reordering or inserting members changes how saved events
        /// read back.
        /// </summary>
        public enum MemoryTypes
        {
            Virtual,  /// Virtual - memory that has been reserved ton for use (committed) and current memory that can still be reserved (available)
            Physical  /// Physical - installed physics memory and is available physics memory
        }

        public double AvailableMemoryMb;
        public double TotalMemoryMb;

        public MemoryUsageChangedEvent()
        {
        }

        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="memoryUsage">Memory Usage</param>
        /// <param name="memoryType">Memory type</param>
        /// <param name="availableMemoryMb">Memory available</param>
        /// <param name="totalMemoryMb">All memory</param>
        public MemoryUsageChangedEvent(DateTimeEx dateTime, double memoryUsage, MemoryTypes memoryType, double availableMemoryMb, double totalMemoryMb)
            : base(dateTime, memoryUsage)
        {
            MemoryType = memoryType;
            AvailableMemoryMb = availableMemoryMb;
            TotalMemoryMb = totalMemoryMb;
        }

        public override int GetHashForParams()
        {
            // The hash key is the enum name, so Virtual and Physical events are tracked as repeats
            // separately.
            return GetHash(MemoryType.ToString());
        }

        public override string GetTextForParams()
        {
            return $"Usage Memory: {Math.Round(Value, 2)}%.  Available {MemoryType.ToString()}  Memory: {Math.Round(AvailableMemoryMb, 2)} MB;  Total {MemoryType.ToString()}  Memory: {Math.Round(TotalMemoryMb, 2)}MB";
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Written as an int; Deserialize casts it back without a range check, so an unknown
            // number yields an unnamed enum value.
            writer.Write((int)MemoryType);
            writer.Write(AvailableMemoryMb);
            writer.Write(TotalMemoryMb);
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            // Must follow the write order: type, available, then total.
            MemoryType = (MemoryTypes)reader.ReadInt32();
            AvailableMemoryMb = reader.ReadDouble();
            TotalMemoryMb = reader.ReadDouble();
        }
    }
}
