/*
 * Event carrying a CPU usage percentage, which is written after the common binary fields and shown
 * rounded in the text.
 */
using System;
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
	public class HighCpuUsageEvent : StatusEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.HighCPUUsage;

        public double CpuUsage;


        public HighCpuUsageEvent()
        {
        }

        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="cpuUsage">value</param>
        public HighCpuUsageEvent(DateTimeEx dateTime, double cpuUsage)
            : base(dateTime)
        {
            CpuUsage = cpuUsage;
        }

        public override int GetHashForParams()
        {
            // A constant hash makes every CPU event equal for params hashing, unlike the events
            // that hash a name.
            return 0;
        }

        public override string GetTextForParams()
        {
            // Rounds to two decimals, so a usage of 91.237 gives "Cpu Usage: 91.24%".
            return $"Cpu Usage: {Math.Round(CpuUsage, 2)}%";
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // The usage is a public field, which Json.NET also serializes by default.
            writer.Write(CpuUsage);
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            CpuUsage = reader.ReadDouble();
        }
    }
}
