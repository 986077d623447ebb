/*
 * Holds one server watch entry: connection info, instance name, health data, and boot and shutdown
 * flags, over the shared state. Health changes are reported through HealthPeerDataChangedEvent.
 * The static UpdateComputedProperties builds the view states from the flags and State. Update
 * copies selected State fields and merges health data in place where one already exists.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class ServerWatch : DataWithState<ServerWatch>
    {
        private ConnectionInfo m_info;
        private string m_instanceName;
        private HealthPeerData m_health;
        private Guid m_id;
        private bool m_isBooting;
        private bool m_isShutdown;

        public ConnectionInfo Info
        {
            get => m_info;
            set => SetField(ref m_info, value);
        }

        public string InstanceName
        {
            get => m_instanceName;
            set => SetField(ref m_instanceName, value);
        }

        public HealthPeerData Health
        {
            get => m_health;
            set
            {
                // The old value is captured first so the event can carry the (old, new) pair. The
                // event fires only when SetField reports a change.
                var old = m_health;
                if (SetField(ref m_health, value))
                    HealthPeerDataChangedEvent?.Invoke(this, (old, m_health));
            }
        }

        /// <summary>
        /// Excluded from JSON, so subscribers are not serialized with the data.
        /// </summary>
        [JsonIgnore]
        public EventHandler<(HealthPeerData, HealthPeerData)> HealthPeerDataChangedEvent;

        public Guid Id
        {
            get => m_id;
            set => SetField(ref m_id, value);
        }

        public bool IsBooting
        {
            get => m_isBooting;
            set => SetField(ref m_isBooting, value);
        }

        public bool IsShutdown
        {
            get => m_isShutdown;
            set => SetField(ref m_isShutdown, value);
        }

        [JsonConstructor]
        public ServerWatch()
        {
            Wid = WatchKey.ServerWatch;
        }

        public ServerWatch(ConnectionInfo info, StateInfo state, HealthPeerData health, Guid id, bool isBooting,
                           string instanceName)
            : base(state)
        {
            Wid = WatchKey.ServerWatch;
            Info = info;
            // A null info leaves State.Name null.
            State.Name = info?.Name;
            Health = health;
            Id = id;
            InstanceName = instanceName;
            IconType = IconType.Watch;
            IsBooting = isBooting;
            UpdateComputedProperties(this);
        }

        /// <summary>
        /// Rebuilds the list from empty: Booting, Shutdown and MaintenanceMode as they apply, then
        /// Connected in every case. Maintenance here does not depend on licensing. Example: booting
        /// with a maintenance end time in the future gives [Booting, MaintenanceMode, Connected].
        /// </summary>
        public static void UpdateComputedProperties(ServerWatch watch)
        {
            watch.ViewStates.Clear();
            if (watch.IsBooting) watch.ViewStates.Add(ViewState.Booting);
            if (watch.IsShutdown) watch.ViewStates.Add(ViewState.Shutdown);
            if (watch.State.MaintenanceModeEndTime > DateTimeEx.Now)
                watch.ViewStates.Add(ViewState.MaintenanceMode);
            watch.ViewStates.Add(ViewState.Connected);
        }

        public override DataType Type => DataType.ServerWatch;

        public override IData GetKeyPart() => new KeyServer(Id);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(ServerWatch other)
        {
            // Copies chosen State fields one by one instead of calling base.Update.
            OnUpdate(other);
            State.Latitude = other.State.Latitude;
            State.Longitude = other.State.Longitude;
            State.Color = other.State.Color;
            State.IsLicensed = other.State.IsLicensed;
            State.Message = other.State.Message;

            // A null source clears Health. A missing local Health gets a copy of the source.
            // Otherwise the existing object is updated in place. Only the first two cases go
            // through the setter and can raise HealthPeerDataChangedEvent.
            if (other.Health == null) Health = null;
            else if (Health == null) Health = new HealthPeerData(other.Health);
            else Health.Update(other.Health);

            Id = other.Id;
            InstanceName = other.InstanceName;

            State.MaintenanceModeEndTime = other.State.MaintenanceModeEndTime;
        }

        public override string Dump()
        {
            return $"Watch Server {Id}";
        }
    }
}
