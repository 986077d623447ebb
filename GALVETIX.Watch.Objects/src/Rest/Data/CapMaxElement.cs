/*
 * Holds one CapMax network element: its identity, redundancy role, firmware and network settings,
 * on top of the shared connection state from DataWithState. Values arrive through the constructor
 * or through Update, which copies them from another instance. UpdateComputedProperties turns the
 * type, the role and State into an icon and an ordered list of view states. That list is rebuilt
 * from empty on every call, so the call must come after the fields and State it reads are set.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using GALVETIX.Shared;
using GALVETIX.Health;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class CapMaxElement : DataWithState<CapMaxElement>
    {
        private int          m_id;
        private string       m_hostname;
        private bool?        m_isPrimary;
        private bool?        m_isActive;
        /// <summary>
        /// Port is a plain public field, so unlike Id or Hostname its writes do not pass through
        /// SetField.
        /// </summary>
        public  int?         Port;
        private Version      m_fwVersion;

        public int Id
        {
            get => m_id;
            set => SetField(ref m_id, value);
        }

        public CapMaxElementType CapMaxType { get; set; }

        public string Hostname
        {
            get => m_hostname;
            set => SetField(ref m_hostname, value);
        }

        public bool? IsPrimary
        {
            get => m_isPrimary;
            set => SetField(ref m_isPrimary, value);
        }

        public bool? IsActive
        {
            get => m_isActive;
            set => SetField(ref m_isActive, value);
        }

        public Version FwVersion
        {
            get => m_fwVersion;
            set
            {
                // A version equal to Constants.C_EMPTY_VERSION is stored as null, so readers see
                // no firmware version. This setter does not go through SetField.
                if (value == Constants.C_EMPTY_VERSION) value = null;

                m_fwVersion = value;
            }
        }

        public string                          Serial        { get; set; }
        public int?                            NetworkId     { get; set; }
        public string                          SystemType    { get; set; }
        public int?                            CaiNetworkId  { get; set; }
        public int?                            CaiGroup      { get; set; }
        public int?                            ApplicationId { get; set; }
        public int?                            RealSiteId    { get; set; }

        [JsonConstructor]
        public CapMaxElement()
        {
        }

        public CapMaxElement(string host, int id, CapMaxElementType type, StateInfo state,
                             int?   port,
                             bool?  isPrimary = null,   bool? isActive = null,  Version    fwVersion = null, string serial = null,
                             int?   networkId = null,   string systemType = null,
                             int?   caiNetworkId = null, int?  caiGroup = null, int?       applicationId = null, int? realSiteId = null)
            : base(state)
        {
            Id            = id;
            Hostname      = host;
            CapMaxType    = type;
            Port          = port;
            IsPrimary     = isPrimary;
            IsActive      = isActive;
            FwVersion     = fwVersion;
            Serial        = serial;
            NetworkId     = networkId;
            SystemType    = systemType;
            CaiNetworkId  = caiNetworkId;
            CaiGroup      = caiGroup;
            ApplicationId = applicationId;
            RealSiteId    = realSiteId;
            // Runs last because it reads CapMaxType, IsPrimary and IsActive, and the State passed
            // to the base constructor.
            UpdateComputedProperties();
        }

        public override DataType Type => DataType.CapMaxElement;

        /// <summary>
        /// The key is built from Id alone, using KeySite in the same way as CapMaxRfSite and
        /// SiteLE.
        /// </summary>
        public override IData GetKeyPart() => new KeySite(Id);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        /// <summary>
        /// Copies every field from source after the base update. Update itself does not call
        /// UpdateComputedProperties.
        /// </summary>
        public override void Update(CapMaxElement source)
        {
            base.Update(source);
            Id            = source.Id;
            CapMaxType    = source.CapMaxType;
            Hostname      = source.Hostname;
            Port          = source.Port;
            IsPrimary     = source.IsPrimary;
            IsActive      = source.IsActive;
            FwVersion     = source.FwVersion;
            Serial        = source.Serial;
            NetworkId     = source.NetworkId;
            SystemType    = source.SystemType;
            CaiNetworkId  = source.CaiNetworkId;
            CaiGroup      = source.CaiGroup;
            ApplicationId = source.ApplicationId;
            RealSiteId    = source.RealSiteId;
        }

        public override string Dump()
        {
            return $"{CapMaxType} {Id}";
        }

        public sealed override void UpdateComputedProperties()
        {
            // Dgw elements get the gateway icon. Tc, Vgw and any other type get the server icon.
            switch (CapMaxType)
            {
                case CapMaxElementType.CapMaxTc:
                    IconType = IconType.Server;
                    break;
                case CapMaxElementType.CapMaxDgw:
                    IconType = IconType.Gateway;
                    break;
                case CapMaxElementType.CapMaxVgw:
                    IconType = IconType.Server;
                    break;
                default:
                    IconType = IconType.Server;
                    break;
            }

            ViewStates.Clear();

            ViewState? viewState = null;

            // Unlicensed and MaintenanceMode come first in the list. Maintenance shows only for a
            // licensed element whose end time is still in the future.
            if (State.ClientStatus == ConnectionStatus.Connected && State.IsLicensed == false)
                ViewStates.Add(ViewState.Unlicensed);

            if (State.MaintenanceModeEndTime > DateTimeEx.Now && State.IsLicensed)
                ViewStates.Add(ViewState.MaintenanceMode);

            switch (State.ClientStatus)
            {
                case ConnectionStatus.Unset:
                case ConnectionStatus.Disconnected:
                    viewState = ViewState.Disconnected;
                    break;

                case ConnectionStatus.Disconnecting:
                case ConnectionStatus.Connecting:
                    viewState = ViewState.Connecting;
                    break;

                case ConnectionStatus.Connected:
                {
                    var hasAlarms = false;
                    // AddAlarms runs exactly once in this case. It runs before the role states
                    // when some alarm other than SecondaryActive or PrimaryInactive exists, and
                    // after them otherwise. Example: licensed, IsPrimary false, IsActive true,
                    // worst alarm Major and detected, and only a SecondaryActive alarm gives
                    // [SecondaryActive, Major, Connected]. Adding any other alarm gives [Major,
                    // SecondaryActive, Connected].
                    if (State.Alarms.Any(x => x.Type != WatchEventType.SecondaryActive &&
                                              x.Type != WatchEventType.PrimaryInactive))
                    {
                        AddAlarms();
                        hasAlarms = true;
                    }

                    // A null IsPrimary or IsActive matches none of these checks, and an active
                    // primary adds no role state.
                    if (IsPrimary == true && IsActive == false)
                        ViewStates.Add(ViewState.PrimaryInactive);

                    if (IsPrimary == false && IsActive == false)
                        ViewStates.Add(ViewState.SecondaryInactive);
                    else if (IsPrimary == false && IsActive == true)
                        ViewStates.Add(ViewState.SecondaryActive);

                    if (!hasAlarms)
                        AddAlarms();

                    viewState = ViewState.Connected;
                }
                    break;
            }


            if (viewState.HasValue)
            {
                // Connected is dropped for an unlicensed element, so a connected unlicensed one
                // ends as Unlicensed plus any alarm and role states. Disconnected and Connecting
                // are added whatever the licence.
                if (viewState.Value != ViewState.Connected || State.IsLicensed)
                    ViewStates.Add(viewState.Value);
            }
        }


        /// <summary>
        /// Adds one severity state taken from State.WorstAlarm, only while connected and only when
        /// that alarm is in the Detected state. Any severity other than Minor, Major or Information
        /// adds nothing.
        /// </summary>
        private void AddAlarms()
        {
            if (State.ClientStatus == ConnectionStatus.Connected &&
                State.WorstAlarm != null &&
                State.WorstAlarm.State == StateType.Detected)
            {
                if (State.WorstAlarm.Severity == SeverityType.Minor)
                    ViewStates.Add(ViewState.Minor);

                if (State.WorstAlarm.Severity == SeverityType.Major)
                    ViewStates.Add(ViewState.Major);

                if (State.WorstAlarm.Severity == SeverityType.Information)
                    ViewStates.Add(ViewState.Info);
            }
        }
    }
}
