/*
 * Device event reporting a new equipment state. It adds no fields, so its binary layout is exactly
 * that of DeviceStatusEvent.
 */
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents
{
	public class StateOfEquipmentHasChangedEvent : DeviceStatusEvent
    {
        public sealed override StatusEventTypesEnum EventType { get; protected set; } = StatusEventTypesEnum.TheStateEquipmentHasChanged;

        public StateOfEquipmentHasChangedEvent()
        {
        }
        
        /// <summary>
        /// create event
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="wid">WATCH ID</param>
        /// <param name="dataState">State type</param>
        public StateOfEquipmentHasChangedEvent(DateTimeEx dateTime, WatchKey wid, WatchEventType dataState)
            :base(dateTime, wid, dataState)
        {
        }

        public override int GetHashForParams()
        {
            // The device key's JSON text is hashed, so state changes of one device hash alike.
            return GetHash(JsonSerializer.Write(Wid));
        }

        public override string GetTextForParams()
        {
            // Blank aliases are dropped, and the state shows its NameFullAttribute name when
            // present, otherwise the enum name.
            return "Device: " + (string.IsNullOrWhiteSpace(SystemAlias) ? "" : SystemAlias + " ") + (string.IsNullOrWhiteSpace(DeviceAlias) ? "" : DeviceAlias ?? "") + ", State: " + GetDataStateName();
        }
    }
}
