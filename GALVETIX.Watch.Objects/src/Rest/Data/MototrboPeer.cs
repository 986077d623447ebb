/*
 * Holds one MOTOTRBO network peer of the enterprise or engine kinds as observable data with a
 * connection state, and turns that state, health data and alarms into an icon and a list of view
 * states. The full constructor checks the peer kind, assigns every property and then calls
 * UpdateComputedProperties. JSON deserialization goes through the empty constructor and the
 * setters, so it skips that check. Update copies another peer's values into this instance while
 * keeping its existing HealthPeerData object where it can. Every setter goes through SetField, and
 * Health also raises HealthPeerDataChangedEvent when its reference changes.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Health.Model.Config;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    /// <summary>
    /// Represents MOTOTRBO peer.
    /// </summary>
    public class MototrboPeer : DataWithState<MototrboPeer>
    {

        /// <summary>
        /// peer kind
        /// </summary>
        private PeerType m_subtype;

        /// <summary>
        /// site identifier in MNIS
        /// </summary>
        private int m_siteId;

        /// <summary>
        /// peer identifier in MNIS
        /// </summary>
        private int m_peerId;

        /// <summary>
        /// host name of the peer
        /// </summary>
        private string m_hostname;

        /// <summary>
        /// TCP port of Peer Manager on the peer
        /// </summary>
        private int m_port;

        /// <summary>
        /// service (OLAS, XMP, PM, etc.) available on the peer
        /// </summary>
        private int m_services;

        /// <summary>
        /// protocol version
        /// </summary>
        private int m_protocol;

        /// <summary>
        /// health data
        /// </summary>
        private HealthPeerData m_health;

        /// <summary>
        /// Starts as UnsetValue, which only survives on the JSON path; the full constructor always
        /// overwrites it with its mnis argument, which defaults to default(MnisStatusTypes).
        /// </summary>
        private MnisStatusTypes m_mnisStatus = MnisStatusTypes.UnsetValue;

        /// <summary>
        /// Used by JSON deserialization: no subtype check runs here and UpdateComputedProperties is
        /// not called, so icon and view states are left as the base class sets them.
        /// </summary>
        [JsonConstructor]
        public MototrboPeer()
        {
            
        }
        public MototrboPeer(PeerType type, StateInfo state, int services, string host, int port, int siteId, int peerId, int protocol = 0, HealthPeerData health = null, MnisStatusTypes mnis = default(MnisStatusTypes)) : base(state)
        {
            // Only Enterprise and the three Engine kinds pass; Watch, Mnis,
            // DigitalSatelliteReceiver or DigitalVotingRepeater subtypes, which
            // UpdateComputedProperties also handles, can only arrive through JSON or Update, since
            // neither checks the kind.
            if (type != PeerType.Enterprise && type != PeerType.EngineStandalone && type != PeerType.EngineRedundant &&
                type != PeerType.EngineRemoteRedundant)
            {
                throw new InvalidOperationException();
            }

            Subtype = type;
            Services = services;
            Hostname= host;
            Port = port;
            SiteId = siteId;
            PeerId = peerId;
            Protocol = protocol;
            Health = health;
            MnisStatus = mnis;
            // Runs after every field is assigned, because the icon and view states are derived
            // from Subtype, Health and State.
            UpdateComputedProperties();
        }

        /// <summary>
        /// type of the peer
        /// </summary>
        public PeerType Subtype
        {
            get { return m_subtype; }
            set { SetField(ref m_subtype, value);}
        }

        /// <summary>
        /// site identifier in MNIS
        /// </summary>
        public int SiteId
        {
            get { return m_siteId; }
            set { SetField(ref m_siteId, value);}
        }

        /// <summary>
        /// peer identifier in MNIS
        /// </summary>
        public int PeerId
        {
            get { return m_peerId; }
            set { SetField(ref m_peerId, value);}
        }

        /// <summary>
        /// host name of the peer
        /// </summary>
        public string Hostname
        {
            get { return m_hostname; }
            set { SetField(ref m_hostname, value);}
        }

        /// <summary>
        /// TCP port of Peer Manager on the peer
        /// </summary>
        public int Port
        {
            get { return m_port; }
            set { SetField(ref m_port, value); }
        }

        /// <summary>
        /// service (OLAS, XMP, PM, etc.) available on the peer
        /// </summary>
        public int Services
        {
            get { return m_services; }
            set { SetField(ref m_services, value);}
        }

        /// <summary>
        /// protocol version
        /// </summary>
        public int Protocol
        {
            get { return m_protocol; }
            set { SetField(ref m_protocol, value);}
        }

        public MnisStatusTypes MnisStatus
        {
            get { return m_mnisStatus; }
            set { SetField(ref m_mnisStatus, value); }
        }

        /// <summary>
        /// Kept out of JSON; handlers receive the previous and the new HealthPeerData reference as
        /// a tuple.
        /// </summary>
        [JsonIgnore]
        public EventHandler<(HealthPeerData oldValue, HealthPeerData newValue)> HealthPeerDataChangedEvent;
        /// <summary>
        /// peer health data
        /// </summary>
        public HealthPeerData Health
        {
            get { return m_health; }
            set
            {
                var old = m_health;
                // The event is raised only when SetField reports a change, so assigning the same
                // value raises nothing, and edits made inside the existing HealthPeerData object
                // never raise it.
                if (SetField(ref m_health, value))
                {
                    HealthPeerDataChangedEvent?.Invoke(this, (old, m_health));
                }
            }
        }

        public override DataType Type => DataType.Peer;


        /// <summary>
        /// Copies the base data and every scalar field from other, with Health last; it does not
        /// recompute icon or view states itself.
        /// </summary>
        public override void Update(MototrboPeer other)
        {
            base.Update(other);
            Subtype = other.Subtype;
            SiteId = other.SiteId;
            PeerId = other.PeerId;
            Hostname = other.Hostname;
            Port = other.Port;
            Services = other.Services;
            Protocol = other.Protocol;
            MnisStatus = other.MnisStatus;

            // A null source clears Health and raises the change event. A first non-null value is
            // wrapped in a new HealthPeerData built from other.Health, so the two peers do not
            // share that reference. Otherwise the existing object is updated in place, which keeps
            // the reference and so raises no HealthPeerDataChangedEvent.
            if (other.Health == null)
            {
                Health = null;
            }
            else
            {
                if (Health == null)
                {
                    Health = new HealthPeerData(other.Health);
                }
                else
                {
                    Health.Update(other.Health);
                }
            }
        }

        /// <summary>
        /// The key holds PeerId only, so two peers with the same PeerId but different SiteId
        /// produce the same key.
        /// </summary>
        public override IData GetKeyPart() => new KeyPeer(PeerId);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        /// <summary>
        /// Rebuilds ViewStates from scratch. Entries are added in this order: maintenance mode, the
        /// redundancy state, the planned state, and one extra Connected entry for a working
        /// redundant peer in Minor. Example: the peer is connected and licensed, its worst alarm is
        /// a detected Major, and its health client is connected, redundant and working; ViewStates
        /// then becomes Connected followed by Major.
        /// </summary>
        public sealed override void UpdateComputedProperties()
        {
            ViewStates.Clear();
            // The ifs run in sequence and each match overwrites the icon; a subtype with no branch
            // of its own keeps RepeaterVirtual.
            IconType = IconType.RepeaterVirtual;
            if (Subtype == PeerType.Watch)
            {
                IconType = IconType.Watch;
            }

            if (Subtype == PeerType.Enterprise)
            {
                IconType = IconType.PeerEnterprise;
            }

            if (Subtype == PeerType.Mnis)
            {
                IconType = IconType.Gateway;
            }

            if (Subtype == PeerType.DigitalSatelliteReceiver)
            {
                IconType = IconType.Dsr;
            }

            if (Subtype == PeerType.DigitalVotingRepeater)
            {
                IconType = IconType.Dvr;
            }

            // Runs after the Enterprise branch, so an Enterprise peer whose health reports the
            // LicenseKeyServer product shows Agent instead of PeerEnterprise; with Health null it
            // stays PeerEnterprise.
            if (Subtype == PeerType.Enterprise && Health?.Product == ProductType.LicenseKeyServer)
            {
                IconType = IconType.Agent;
            }

            // Stays null for a ClientStatus value with no case here, and then no main state is
            // added below.
            ViewState? planned = null;
            switch (State.ClientStatus)
            {
                case ConnectionStatus.Disconnected:
                    planned = ViewState.Disconnected;
                    break;
                case ConnectionStatus.Disconnecting:
                    planned = ViewState.Connecting;
                    break;
                case ConnectionStatus.Connecting:
                    planned = ViewState.Connecting;
                    break;
                case ConnectionStatus.Connected:
                    planned = ViewState.Connected;
                    break;
            }

            // When the main client is disconnected but the health client is still connected, the
            // peer is shown as reachable only through its health connection.
            if (State.ClientStatus == ConnectionStatus.Disconnected)
            {
                if (Health != null && Health.HealthClientConnectionStatus == ConnectionStatus.Connected)
                {
                    planned = ViewState.PmOnly;
                }
            }

            // Added only for a licensed peer whose maintenance end time is still in the future; a
            // null end time or a past one adds nothing.
            var maintenanceModeEndTime = State.MaintenanceModeEndTime;
            if (maintenanceModeEndTime != null && maintenanceModeEndTime > DateTimeEx.Now && State.IsLicensed)
            {
                ViewStates.Add(ViewState.MaintenanceMode);
            }

            // Redundant peers with a connected health client get a separate entry: Connected when
            // IsWorking is true, Disconnected otherwise.
            if (Health != null && Health.HealthClientConnectionStatus == ConnectionStatus.Connected &&
                Health.IsRedundant)
            {
                ViewStates.Add(Health.IsWorking ? ViewState.Connected : ViewState.Disconnected);
            }

            // Only a detected worst alarm on a connected peer replaces the planned Connected
            // state, and the entry depends on its severity; other severities leave it unchanged.
            if (State.ClientStatus == ConnectionStatus.Connected && State.WorstAlarm != null &&
                State.WorstAlarm.State == StateType.Detected)
            {
                if (State.WorstAlarm.Severity == SeverityType.Minor)
                {
                    planned = ViewState.Minor;
                }

                if (State.WorstAlarm.Severity == SeverityType.Major)
                {
                    planned = ViewState.Major;
                }

                if (State.WorstAlarm.Severity == SeverityType.Information)
                {
                    planned = ViewState.Info;
                }
            }


            // Checked after the alarm branch, so a connected but unlicensed peer shows Unlicensed
            // whatever its worst alarm is.
            if (State.ClientStatus == ConnectionStatus.Connected && !State.IsLicensed)
            {
                planned = ViewState.Unlicensed;
            }

            if (planned != null)
            {
                ViewStates.Add(planned.Value);
            }

            // A Minor state on a redundant peer whose health client is connected and working also
            // gets a Connected entry after Minor.
            if (planned == ViewState.Minor)
            {
                if (Health?.HealthClientConnectionStatus == ConnectionStatus.Connected)
                {
                    if ((Health?.IsRedundant ?? false) && Health.IsWorking)
                    {
                        ViewStates.Add(ViewState.Connected);
                    }
                }
            }
        }

        public override string Dump()
        {
            // For example, SiteId 3, PeerId 12, state name A and Connected give "[3.12]A:Connected
            // (Peer)".
            return $"[{SiteId}.{PeerId}]{State.Name}:{State.ClientStatus} ({Type})";
        }
    }
}
