/*
 * Base for events tied to one device key. It holds the key, the device and system aliases and the
 * reported state, writes them after the common StatusEvent fields and reads them back in that same
 * order.
 */
using System;
using System.IO;
using System.Linq;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base
{
	public abstract class DeviceStatusEvent : StatusEvent
    {
        public WatchKey Wid { get; set; }
        public string DeviceAlias { get; set; } = String.Empty;
        public string SystemAlias { get; set; } = String.Empty;
        public WatchEventType DataState { get; set; }

        protected DeviceStatusEvent()
        {

        }

        protected DeviceStatusEvent(DateTimeEx dateTime, WatchKey wid, WatchEventType dataState)
            : base(dateTime)
        {
            // Rejects a null key, so events built through this constructor carry a device.
            if (wid.IsNull)
                throw new ArgumentNullException();

            Wid = wid;
            DataState = dataState;
        }

        protected string GetDataStateName()
        {
            Type type = DataState.GetType();
            string name = Enum.GetName(type, DataState);
            // DataState must be a named enum member, because for an undefined value Enum.GetName
            // yields null and GetField then throws. Without a NameFullAttribute the plain enum
            // name is returned.
            var attr = type.GetField(name).GetCustomAttributes(false).OfType<NameFullAttribute>().SingleOrDefault();
            return attr != null ? attr.Value : DataState.ToString();
        }

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Null aliases are written as empty strings, so they read back as empty rather than
            // null.
            writer.Write(DeviceAlias ?? string.Empty);
            writer.Write(SystemAlias ?? string.Empty);
            writer.Write((int) DataState);
            // The key is written last, so WatchKey.FromBinary must stay the last read in
            // Deserialize.
            Wid.Serialize(writer);
        }

        protected override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            DeviceAlias = reader.ReadString();
            SystemAlias = reader.ReadString();
            DataState = (WatchEventType)reader.ReadInt32();
            Wid = WatchKey.FromBinary(reader);
        }
    }
}
