/*
 * Device event marking whether an alarm state is active. Start is true only when the alarm's state
 * is Detected, and Serialize writes the alarm record after the device and Start/Stop fields on
 * every call.
 */
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
    public class RdacStateActiveEvent : DeviceDurationDetectionEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.RDACStateActive;

        public AlarmData AlarmData { get; set; } = AlarmData.Empty;

        public RdacStateActiveEvent()
        {
        }

        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="wid">WATCH ID</param>
        /// <param name="alarmData">AlarmData</param>
        public RdacStateActiveEvent(DateTimeEx dateTime, WatchKey wid, AlarmData alarmData)
            :base(dateTime, wid, alarmData == null ? 0 : alarmData.Type, alarmData != null && alarmData.State == StateType.Detected)
        {
            // A null alarm yields state 0 and Stop true through the base call, and then
            // AlarmData.Empty here.
            AlarmData = alarmData ?? AlarmData.Empty;
        }
        
        public override int GetHashForParams()
        {
            // The hash depends on the device key alone, so start and stop events for one device
            // match.
            return GetHash(JsonSerializer.Write(Wid));
        }

        public override string GetTextForParams()
        {
            return "Device: " + (string.IsNullOrWhiteSpace(SystemAlias) ? "" : SystemAlias + " ") + DeviceAlias + $", Alarm: {AlarmData.Name}, {AlarmData.Description}, State: {AlarmData.State}";
        }

        /// <inheritdoc />
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            // No presence flag is written, so AlarmData must be non-null here, and the reader
            // below expects a record every time.
            AlarmData.Serialize(writer);
        }

        /// <inheritdoc />
        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            AlarmData = new AlarmData();
            AlarmData.Deserialize(reader);
        }
    }
}
