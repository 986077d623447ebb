/*
 * Common base for status events: it holds the timestamp, identity and maintenance flag shared by
 * every event and offers binary and JSON round trips. Serialize writes the type number and the
 * base fields, and each subclass appends its own fields after calling the base, so Deserialize
 * must read them in that same order. GenerateFromBinary and GenerateFromJson map a type number to
 * a concrete class through GetType and then fill the instance. Copy relies on the same binary
 * layout.
 */
using System;
using System.IO;
using GALVETIX.Time;
using Newtonsoft.Json;
using GALVETIX.Watch.Objects.Config;

namespace GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base
{
    /// <summary>
    /// Root of all status events. The binary layout begins with the type number, which
    /// GenerateFromBinary and Copy read; each Deserialize starts after it.
    /// </summary>
    public abstract class StatusEvent
    {
        public abstract StatusEventTypesEnum EventType { get; protected set; }
        public int VersionNumber { get; set; }
        /// <summary>
        /// Each new instance gets a fresh Guid, and deserializing replaces it with the stored one.
        /// </summary>
        public Guid Guid { get; set; } = Guid.NewGuid();
        public DateTimeEx DateTime { get; set; }
        public bool InMaintenanceMode { get; set; }

        [JsonConstructor]
        protected StatusEvent()
        {
        }

        protected StatusEvent(DateTimeEx dateTime)
        {
            DateTime = dateTime;
        }

        public abstract string GetTextForParams();

        public virtual int GetHashForParams()
        {
            // The default hashes an empty joined list, so every event that does not override this
            // shares one hash value.
            return GetHash("");
        }

        /// <summary>
        /// Copies by a binary round trip, so T must be the concrete type matching this event, or
        /// its reads misalign. The type number written first is skipped before Deserialize.
        /// </summary>
        public T Copy<T>() where T: StatusEvent, new()
        {
            T result = new T();
            using (MemoryStream stream = new MemoryStream())
            {
                // leaveOpen is true, so disposing the writer flushes it without closing the
                // stream, which is then rewound and read.
                using (BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.UTF8, true))
                {
                    Serialize(writer);
                }
                stream.Position = 0;

                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Skips the type number, because Deserialize expects to start at the
                    // timestamp.
                    reader.ReadInt32();
                    result.Deserialize(reader);
                }
            }
            return result;
        }

        public virtual void Serialize(BinaryWriter writer)
        {
            // The type number comes first so that GenerateFromBinary can pick the class before any
            // field is read.
            writer.Write((int) EventType);
            writer.Write(DateTime);
            writer.Write(Guid.ToString());
            writer.Write(InMaintenanceMode);
        }

        protected virtual void Deserialize(BinaryReader reader)
        {
            DateTime = DateTimeExExtensions.ReadDateTimeEx(reader, false);
            Guid = new Guid(reader.ReadString());
            InMaintenanceMode = reader.ReadBoolean();
        }

        public static StatusEvent GenerateFromBinary(BinaryReader reader)
        {
            // A type number not mapped in GetType gives null, and Activator.CreateInstance then
            // throws. The mapped class also needs a public parameterless constructor.
            StatusEvent sevent = (StatusEvent) Activator.CreateInstance(GetType((StatusEventTypesEnum) reader.ReadInt32()));
            sevent.Deserialize(reader);
            return sevent;
        }

        public static string GetJson(StatusEvent bObj)
        {
            return JsonConvert.SerializeObject(bObj);
        }

        public static StatusEvent GenerateFromJson(string json, WatchKey? wid, ConfigSystemTree configTree, StatusEventTypesEnum eventType, int versoinNumber)
        {
            // Blank input returns null, and so does a deserialized object that is not a
            // StatusEvent.
            if (string.IsNullOrWhiteSpace(json))
                return null;

            if (!(JsonConvert.DeserializeObject(json, GetType(eventType)) is StatusEvent sEvent))
                return null;

            // The caller's event type overwrites the value set by the subclass initializer.
            sEvent.EventType = eventType;
            if (wid != null)
            {
                // The key is applied only to device events, and other event types ignore wid.
                if (sEvent is DeviceStatusEvent deviceEvent)
                {
                    deviceEvent.Wid = wid.Value;
                    // Without a config tree the key is set, but the aliases keep their
                    // deserialized values.
                    if (configTree == null)
                        return sEvent;

                    var names = configTree.FindNames(deviceEvent.Wid);
                    deviceEvent.DeviceAlias = names.PeerName;
                    deviceEvent.SystemAlias = names.SystemName;
                }
            }
            return sEvent;
        }

        protected int GetHash(params string[] list)
        {
            // Parts are joined with no separator, so ("ab", "c") and ("a", "bc") hash alike, and a
            // null part joins as empty.
            return string.Join("", list).GetHashCode();
        }
        
        /// <summary>
        /// Maps each supported type number to its class for both generators, and any number not
        /// listed gives null.
        /// </summary>
        private static Type GetType(StatusEventTypesEnum types)
        {
            switch (types)
            {
                case StatusEventTypesEnum.TryingToLogInWithWrongPassword:
                    return typeof(StatusEvents.LoginDetectedEvent);
                case StatusEventTypesEnum.LoginAttemptLimitExceeded:
                    return typeof(StatusEvents.LoginAttemptLimitExceededEvent);
                case StatusEventTypesEnum.BlockedUserTriesToLogin:
                    return typeof(StatusEvents.UserLoginBlockedEvent);
                case StatusEventTypesEnum.UserCreatedWithAdminRights:
                    return typeof(StatusEvents.UserCreatedWithAdminRightsEvent);
                case StatusEventTypesEnum.LongtermLossOfConnectionWithTheBase:
                    return typeof(StatusEvents.LongtermLossOfConnectionWithTheBaseEvent);
                case StatusEventTypesEnum.DatabaseWriteQueueOverflow:
                    return typeof(StatusEvents.DatabaseWriteQueueOverflowEvent);
                case StatusEventTypesEnum.FreeSpaceInTheDatabaseChanged:
                    return typeof(StatusEvents.ChangedFreeSpaceTheDatabaseEvent);
                case StatusEventTypesEnum.ConnectionToEquipmentEstablishedOrLost:
                    return typeof(StatusEvents.ConnectionToEquipmentEstablishedOrLostEvent);
                case StatusEventTypesEnum.TheStateEquipmentHasChanged:
                    return typeof(StatusEvents.StateOfEquipmentHasChangedEvent);
                case StatusEventTypesEnum.ChannelsAreBusy:
                    return typeof(StatusEvents.ChannelsInTheSystemAreBusyEvent);
                case StatusEventTypesEnum.RDACEvensHappened:
                    return typeof(StatusEvents.RDACEvensHappenedEvent);
                case StatusEventTypesEnum.RDACStateActive:
                    return typeof(StatusEvents.RdacStateActiveEvent);
                case StatusEventTypesEnum.DiskSpaceChanged:
                    return typeof(StatusEvents.DiskSpaceChangedEvent);
                case StatusEventTypesEnum.MemoryUsageChanged:
                    return typeof(StatusEvents.MemoryUsageChangedEvent);
                case StatusEventTypesEnum.HighCPUUsage:
                    return typeof(StatusEvents.HighCpuUsageEvent);
                case StatusEventTypesEnum.FrequentLossOfConnectionWithTheBase:
                    return typeof(StatusEvents.FrequentLossOfConnectionWithTheEvent);
                case StatusEventTypesEnum.InputOutputChanged:
                    return typeof(StatusEvents.InputOutputChangedEvent);
                case StatusEventTypesEnum.MaintenanceModeChanged:
                    return typeof(StatusEvents.MaintenanceModeChangedEvent);
                default:
                    return null;
            }
        }
    }
}
