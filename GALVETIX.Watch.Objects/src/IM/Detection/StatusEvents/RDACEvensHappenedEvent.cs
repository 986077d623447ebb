/*
 * Device event carrying one alarm record. The alarm's type becomes the inherited state, the params
 * hash comes from the device key's JSON, and the alarm is written after the device fields behind a
 * presence flag.
 */
using System.IO;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
    public class RDACEvensHappenedEvent : DeviceStatusEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.RDACEvensHappened;

        public AlarmData AlarmData { get; set; } = AlarmData.Empty;

        public RDACEvensHappenedEvent()
        {
        }
        
        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="wid">WATCH ID</param>
        /// <param name="alarmData">AlarmData</param>
        public RDACEvensHappenedEvent(DateTimeEx dateTime, WatchKey wid, AlarmData alarmData)
            :base(dateTime, wid, alarmData == null ? 0 : alarmData.Type)
        {
            // A null alarm gives state 0 through the base call and is replaced by AlarmData.Empty
            // here, so AlarmData is not null after construction.
            AlarmData = alarmData ?? AlarmData.Empty;
        }
        
        public override int GetHashForParams()
        {
            // Hashing the key's JSON text makes all alarms of one device hash alike.
            return GetHash(JsonSerializer.Write(Wid));
        }

        public override string GetTextForParams()
        {
            // The system alias and a space come first only when the alias is non-blank, so system
            // "S1" with device "Cam" gives "Device: S1 Cam".
            return "Device: " + (string.IsNullOrWhiteSpace(SystemAlias) ? "" : SystemAlias + " ") + DeviceAlias + $", Alarm: {AlarmData.Name}, {AlarmData.Description}, State: {AlarmData.State}";
        }

        /// <inheritdoc />
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            writer.Write(AlarmData != null);
            if (AlarmData != null)
                AlarmData.Serialize(writer);
        }

        /// <inheritdoc />
        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);
            // When the flag is false no alarm is read, and AlarmData keeps its AlarmData.Empty
            // initializer.
            if (reader.ReadBoolean())
            {
                AlarmData = new AlarmData();
                AlarmData.Deserialize(reader);
            }
        }
    }
}
