/*
 * Represents a watch server node that combines connection info, state, health data and an instance
 * name, keyed by a Guid. Health changes made through its setter raise HealthPeerDataChangedEvent
 * with the old and new values, and then PropertyChanged. Update copies selected state fields and
 * reconciles the health data. It then takes the source's Id and instance name without checking
 * that the keys match.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Common
{
    public class ServerWatch : Data<ServerWatch>, IDataWithState
    {
        private HealthPeerData m_health;

        /// <summary>
        /// A plain delegate field marked JsonIgnore, so it is not serialized.
        /// </summary>
        [JsonIgnore]
        public EventHandler<(HealthPeerData oldData, HealthPeerData newData)> HealthPeerDataChangedEvent;

        public ConnectionInfo Info { get; set; }

        public StateInfo State { get; set; }

        public string InstanceName { get; set; }

        public HealthPeerData Health
        {
            get
            {
                return m_health;
            }
            set
            {
                // Static Equals treats two nulls as equal and otherwise calls value.Equals, so
                // reassigning the same or an equal object raises nothing.
                if (Equals(value, m_health))
                    return;
                var oldData = m_health;
                m_health = value;
                // The field already holds the new value when handlers run, and this event fires
                // before PropertyChanged.
                HealthPeerDataChangedEvent?.Invoke(this, (oldData, m_health));
                OnPropertyChanged(nameof(Health));
            }
        }

        public Guid Id { get; set; }

        [JsonConstructor]
        public ServerWatch()
        {
        }

        public ServerWatch(ConnectionInfo info, StateInfo state, HealthPeerData health, Guid id, string instanceName)
        {
            Info = info;
            State = state;
            State.ViewState = State.CalcViewState();

            // Set the name of the server watch
            State.Name = info?.Name;

            Health = health;
            Id = id;
            InstanceName = instanceName;
        }

        public override DataType Type => DataType.ServerWatch;
        
        public override IData GetKeyPart()
        {
            return new KeyServer(Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(ServerWatch other)
        {
            // Only these five fields are copied. Name, ViewState and the rest of the existing
            // state keep their values.
            State.Latitude = other.State.Latitude;
            State.Longitude = other.State.Longitude;
            State.Color = other.State.Color;
            State.IsLicensed = other.State.IsLicensed;
            State.Message = other.State.Message;

            // There are three cases. A null Health in the source clears Health through the setter.
            // A missing local value gets a new object built from the source's. Otherwise the
            // existing object is updated in place, which bypasses the setter, so neither of this
            // object's change notifications fires.
            if (other.Health == null)
                Health = null;
            else if (Health == null)
                Health = new HealthPeerData(other.Health);
            else
                Health.Update(other.Health);

            // Id is the key, and it is overwritten here.
            Id = other.Id;
            InstanceName = other.InstanceName;
        }

        public override string Dump()
        {
            return string.Format("Watch Server {0}", Id);
        }
    }
}
