/*
 * Holds one MOTOTRBO repeater, satellite receiver or voting repeater as observable data and
 * derives its icon and view states. These come from connection state, licensing, maintenance time,
 * lock status, alarms, control channel info and the monitoring level passed in at construction.
 * The full constructor checks the peer kind, assigns the properties and calls
 * UpdateComputedProperties. Update copies another repeater's values, keeps its own
 * RepeaterControlInfo instance and changes it in place. Every setter goes through SetField.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using StateInfo = GALVETIX.Watch.Objects.Rest.Data.Parts.StateInfo;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class MototrboRepeater : DataWithState<MototrboRepeater>
    {

        /// <summary>
        /// Set only by the full constructor; it is readonly, Update does not copy it, and an
        /// instance built by the JSON constructor keeps the enum's default value.
        /// </summary>
        private readonly MonitoringLevel m_ml;
        /// <summary>
        /// type of the peer
        /// </summary>
        private PeerType m_subtype;

        /// <summary>
        /// service (OLAS, XMP, PM, etc.) available on the peer
        /// </summary>
        private int m_services;

        /// <summary>
        /// host name of the peer
        /// </summary>
        private string m_hostname;
        
        /// <summary>
        /// TCP port of Peer Manager on the peer
        /// </summary>
        private int m_port;

        /// <summary>
        /// site identifier in MNIS
        /// </summary>
        private int m_siteId;

        /// <summary>
        /// peer identifier in MNIS
        /// </summary>
        private int m_peerId;

        /// <summary>
        /// protocol version
        /// </summary>
        private int m_protocol;

        /// <summary>
        /// indicators of whether peer is master or not
        /// </summary>
        private bool m_isMaster;

        /// <summary>
        /// operating mode of phy slot 1
        /// </summary>
        private byte m_slot1Mode;

        /// <summary>
        /// operating mode of phy slot 2
        /// </summary>
        private byte m_slot2Mode;
        
        /// <summary>
        /// control channel info
        /// </summary>
        private RepeaterControlInfo m_controlInfo;

        /// <summary>
        /// status of the peer
        /// </summary>
        private PeerStatuses m_peerStatus;

        public PeerType Subtype
        {
            get { return m_subtype; }
            set { SetField(ref m_subtype, value);}
        }

        public int Services
        {
            get { return m_services; }
            set { SetField(ref m_services, value);}
        }

        public string Hostname
        {
            get { return m_hostname; }
            set { SetField(ref m_hostname, value);}
        }

        public int Port
        {
            get { return m_port; }
            set { SetField(ref m_port, value); }
        }
        
        public int SiteId
        {
            get { return m_siteId; }
            set { SetField(ref m_siteId, value);}
        }

        public int PeerId
        {
            get { return m_peerId; }
            set { SetField(ref m_peerId, value);}
        }

        public int Protocol
        {
            get { return m_protocol; }
            set { SetField(ref m_protocol, value);}
        }

        public bool IsMaster
        {
            get { return m_isMaster; }
            set { SetField(ref m_isMaster, value);}
        }

        public byte Slot1Mode
        {
            get { return m_slot1Mode; }
            set { SetField(ref m_slot1Mode, value);}
        }

        public byte Slot2Mode
        {
            get { return m_slot2Mode; }
            set { SetField(ref m_slot2Mode, value);}
        }
        
        public RepeaterControlInfo ControlInfo
        {
            get { return m_controlInfo; }
            set { SetField(ref m_controlInfo, value);}
        }

        public PeerStatuses PeerStatus
        {
            get { return m_peerStatus; }
            set { SetField(ref m_peerStatus, value);}
        }

        /// <summary>
        /// constructns a newobject
        /// </summary>
        [JsonConstructor]
        public MototrboRepeater()
        {
            
        }

        /// <summary>
        /// The monitoring level is stored before the subtype check, and the remaining properties
        /// are assigned only after the check passes.
        /// </summary>
        public MototrboRepeater(PeerType type, StateInfo state, int services, string host, int port,
            int siteId, int peerId, int protocol, bool isMaster, byte slot1Mode, byte slot2Mode, RepeaterControlInfo rci,
             MonitoringLevel ml, PeerStatuses peerStatus) :
            base(state)
        {
            m_ml = ml;

            // Only Repeater, DigitalSatelliteReceiver and DigitalVotingRepeater are accepted; the
            // JSON constructor and Update do not check the kind.
            if (type != PeerType.Repeater && type != PeerType.DigitalSatelliteReceiver && type != PeerType.DigitalVotingRepeater)
            {
                throw new InvalidOperationException();
            }

            IsMaster = isMaster;
            Subtype = type;
            Services = services;
            Hostname= host;
            Port = port;
            SiteId = siteId;
            PeerId = peerId;
            Protocol = protocol;
            Slot1Mode = slot1Mode;
            Slot2Mode = slot2Mode;
            ControlInfo = rci;
            PeerStatus = peerStatus;
            // Runs last so icon and view states reflect the assigned values, including the stored
            // monitoring level.
            UpdateComputedProperties();
        }

        public override DataType Type => DataType.Repeater;


        /// <summary>
        /// The key uses PeerId alone, the same key type that MototrboPeer uses.
        /// </summary>
        public override IData GetKeyPart() => new KeyPeer(PeerId);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }


        /// <summary>
        /// Copies base data and fields from other but leaves the monitoring level untouched. After
        /// this call ControlInfo is never null, and its instance is reused rather than replaced.
        /// </summary>
        public override void Update(MototrboRepeater other)
        {
            base.Update(other);
            Subtype = other.Subtype;
            Services = other.Services;
            Hostname = other.Hostname;
            Port = other.Port;
            SiteId = other.SiteId;
            PeerId = other.PeerId;
            Protocol = other.Protocol;
            IsMaster = other.IsMaster;
            Slot1Mode = other.Slot1Mode;
            Slot2Mode = other.Slot2Mode;
            // An empty RepeaterControlInfo is created first, so the clear or update below always
            // has an object to work on.
            if (ControlInfo == null)
            {
                ControlInfo = new RepeaterControlInfo();
                OnPropertyChanged(nameof(ControlInfo));
            }
            // A null source clears the existing info. A source that differs under PropertyComparer
            // is copied in with Update. An equal source leaves it alone. OnPropertyChanged is
            // called by hand because these in-place edits do not go through the setter.
            if (other.ControlInfo == null)
            {
                ControlInfo.Clear();
                OnPropertyChanged(nameof(ControlInfo));
            }
            else if(!RepeaterControlInfo.PropertyComparer.Equals(ControlInfo, other.ControlInfo))
            {
                ControlInfo.Update(other.ControlInfo);
                OnPropertyChanged(nameof(ControlInfo));
            }

            PeerStatus = other.PeerStatus;


        }

        public override string Dump()
        {
            // Unlike MototrboPeer, the suffix shows Subtype rather than Type, for example
            // "[3.12]A:Connected (Repeater)".
            return $"[{SiteId}.{PeerId}]{State.Name}:{State.ClientStatus} ({Subtype})";
        }

        /// <summary>
        /// Rebuilds ViewStates from scratch. Unlike MototrboPeer, each matching condition adds its
        /// own entry, so several can appear together. The connection state is always added last.
        /// </summary>
        public override void UpdateComputedProperties()
        {
            ViewStates.Clear();
            IconType = IconType.RepeaterVirtual;
            // Only the two digital subtypes change the icon; Repeater keeps RepeaterVirtual.
            if (Subtype == PeerType.DigitalVotingRepeater)
            {
                IconType = IconType.Dvr;
            }

            if (Subtype == PeerType.DigitalSatelliteReceiver)
            {
                IconType = IconType.Dsr;
            }
            // A connected but unlicensed repeater gets Unlicensed, and alarm entries can still be
            // added after it.
            if (State.ClientStatus == ConnectionStatus.Connected && !State.IsLicensed)
            {
                ViewStates.Add(ViewState.Unlicensed);
            }

            var maintenanceModeEndTime = State.MaintenanceModeEndTime;
            if (maintenanceModeEndTime != null && maintenanceModeEndTime > DateTimeEx.Now && State.IsLicensed)
            {
                ViewStates.Add(ViewState.MaintenanceMode);
            }

            // Locked and KnockedDown are checked separately, and each adds its own entry when
            // PeerStatus matches.
            if (PeerStatus == PeerStatuses.Locked)
            {
                ViewStates.Add(ViewState.Locked);
            }

            if (PeerStatus == PeerStatuses.KnockedDown)
            {
                ViewStates.Add(ViewState.KnockedDown);
            }

            // A detected worst alarm on a connected repeater adds one entry for its severity;
            // other severities add none.
            if (State.ClientStatus == ConnectionStatus.Connected && State.WorstAlarm != null &&
                State.WorstAlarm.State == StateType.Detected)
            {
                if (State.WorstAlarm.Severity == SeverityType.Minor)
                {
                    ViewStates.Add(ViewState.Minor);
                }

                if (State.WorstAlarm.Severity == SeverityType.Major)
                {
                    ViewStates.Add(ViewState.Major);
                }

                if (State.WorstAlarm.Severity == SeverityType.Information)
                {
                    ViewStates.Add(ViewState.Info);
                }
            }

            if (State.ClientStatus == ConnectionStatus.Connected)
            {
                // Adds RdacOrange for a connected repeater when the monitoring level is None. It
                // also adds it for any other level when control info is missing, empty or has a
                // zero state.
                if (m_ml == MonitoringLevel.None || (m_ml != MonitoringLevel.None && (ControlInfo == null || ControlInfo.IsEmpty || ControlInfo.State == 0)))
                {
                    ViewStates.Add(ViewState.RdacOrange);
                }
            }
            
            // Disabled is shown only when the alarm list exists and is empty; a null Alarms gives
            // a null count, which does not equal 0, so this block is skipped.
            if (State.ClientStatus == ConnectionStatus.Connected && State.Alarms?.Count == 0)
            {
                if (ControlInfo?.State != null && ControlInfo.State.HasFlag(RepeaterOperationStates.Disabled))
                {
                    ViewStates.Add(ViewState.Disabled);
                }
            }



            // Starts as Connected, so a ClientStatus with no case below still adds Connected as
            // the last entry.
            ViewState planned = ViewState.Connected;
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

            ViewStates.Add(planned);
        }
    }
}
