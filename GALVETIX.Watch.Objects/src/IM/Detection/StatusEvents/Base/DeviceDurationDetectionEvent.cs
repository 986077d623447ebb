/*
 * Base for device events that mark the start or end of an interval. It adds a Start/Stop pair to
 * the device fields and appends both flags to the binary layout after the device data.
 */
using System.IO;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base
{
	public abstract class DeviceDurationDetectionEvent : DeviceStatusEvent
    {
        public bool Start { get; set; }
        public bool Stop { get; set; }

        protected DeviceDurationDetectionEvent()
        {
        }

        protected DeviceDurationDetectionEvent(DateTimeEx dateTime, WatchKey wid, WatchEventType dataState, bool isStart)
            :base(dateTime, wid, dataState)
        {
            // The constructor sets the two flags as complements, but Deserialize restores each
            // flag as stored.
            Start = isStart;
            Stop = !isStart;
        }

        public override int GetHashForParams()
        {
            return 0;
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            writer.Write(Start);
            writer.Write(Stop);
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            Start = reader.ReadBoolean();
            Stop = reader.ReadBoolean();
        }
    }
}
