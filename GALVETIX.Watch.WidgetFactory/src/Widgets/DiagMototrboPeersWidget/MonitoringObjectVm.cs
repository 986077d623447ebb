/*
 * Presents radio-network devices as bindable grid rows: a MonitoringObjectVm wraps one repeater,
 * MOTOTRBO peer or RoIP gateway agent and copies its data into change-notifying properties. Each
 * public constructor chains to a private one that ties the alarm Status to the device's connection
 * state, then fills every field once and subscribes to the device and its Data object so that any
 * later change refetches the whole set. The static Convert ranks the device's condition into a
 * single alarm value. SwiftAgentInputsOutputsConverter lets XAML bind an agent's inputs or outputs
 * list by passing a string parameter.
 */
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Shared.Status;
using DevExpress.Mvvm;


using DevExpress.Xpf.Grid;
using GALVETIX.Controls;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.UI.WPF;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.WidgetFactory.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget
{
    /// <summary>
    /// Вью мотифельный класс для репитера, мототбо пира и агента.
    /// </summary>
    public class MonitoringObjectVm : INotifyPropertyChanged
    {
        private RdacAlarmStatus m_status;
        private string m_name;
        private string m_nameForSorting;

        /// <summary>
        /// The watch object wrapped by this view model.
        /// </summary>
        public IMonitoringObject MonitoringObject { get; }

        /// <summary>
        /// The DeviceRepeater watch object related to this object.
        /// </summary>
        public DeviceRepeater DeviceRepeater => (DeviceRepeater)MonitoringObject;

        /// <summary>
        /// The DeviceRoIPGatewaySwiftAgent watch object related to this object.
        /// </summary>
        public DeviceRoIPGatewaySwiftAgent DeviceRoIPGatewaySwiftAgent => (DeviceRoIPGatewaySwiftAgent)MonitoringObject;

        /// <summary>
        /// The DeviceMototrboPeer watch object related to this object.
        /// </summary>
        public DeviceMototrboPeer DeviceMototrboPeer => (DeviceMototrboPeer)MonitoringObject;

        /// <summary>
        /// Get-only flags set by the matching public constructor, so exactly one of the three is
        /// true; they tell which of the casting properties above can be read without an invalid
        /// cast.
        /// </summary>
        public bool IsDeviceRepeater { get; }
        public bool IsDeviceRoIPGatewaySwiftAgent { get; }
        public bool IsDeviceMototrboPeer { get; }

        /// <summary>
        /// Аларм
        /// </summary>
        public RdacAlarmStatus Status
        {
            get => m_status;
            set
            {
                // Skipping equal values matters because the update methods reassign every property
                // on each device change; only real changes reach the bound grid.
                if (value != m_status)
                {
                    m_status = value;
                    OnPropertyChanged(nameof(Status));
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get => m_name;
            set
            {
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Gets or sets the name for sorting.
        /// </summary>
        public string NameForSorting
        {
            get => m_nameForSorting;
            set
            {
                if (value != m_nameForSorting)
                {
                    m_nameForSorting = value;
                    OnPropertyChanged(nameof(NameForSorting));
                }
            }
        }

        /// <summary>
        /// Версия прошивки
        /// </summary>
        public string Firmware
        {
            get => m_firmware;
            set
            {
                if (value != m_firmware)
                {
                    m_firmware = value;
                    OnPropertyChanged(nameof(Firmware));
                }
            }
        }

        /// <summary>
        /// Ip адрес
        /// </summary>
        public string IPAddress { get => m_ipAddress; 
            set 
            { 
                if (value != m_ipAddress) 
                { 
                    m_ipAddress = value; 
                    OnPropertyChanged(nameof(IPAddress)); 
                } 
            } 
        }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description
        {
            get => m_description; set { if (value != m_description) { m_description = value; OnPropertyChanged(nameof(Description)); } }
        }

        /// <summary>
        /// Порт
        /// </summary>
        public int? Port
        {
            get => m_port; set { if (value != m_port) { m_port = value; OnPropertyChanged(nameof(Port)); } }
        }

        /// <summary>
        /// Наименование системы
        /// </summary>
        public string SystemCaption
        {
            get => m_systemCaption; set { if (value != m_systemCaption) { m_systemCaption = value; OnPropertyChanged(nameof(SystemCaption)); } }
        }

        /// <summary>
        /// Сайт
        /// </summary>
        public int? Site
        {
            get => m_site; set { if (value != m_site) { m_site = value; OnPropertyChanged(nameof(Site)); } }
        }

        /// <summary>
        /// Идентификатор пира
        /// </summary>
        public int? PeerId
        {
            get => m_peerId; set { if (value != m_peerId) { m_peerId = value; OnPropertyChanged(nameof(PeerId)); } }
        }

        /// <summary>
        /// Rssi полезной нагрузки
        /// </summary>
        public string Slot1Rssi
        {
            get => m_slot1Rssi; set { if (value != m_slot1Rssi) { m_slot1Rssi = value; OnPropertyChanged(nameof(Slot1Rssi)); } }
        }

        /// <summary>
        /// Rssi пустой нагрузки
        /// </summary>
        public string Slot2Rssi
        {
            get => m_slot2Rssi; set { if (value != m_slot2Rssi) { m_slot2Rssi = value; OnPropertyChanged(nameof(Slot2Rssi)); } }
        }

        /// <summary>
        /// Серийный номер
        /// </summary>
        public string SerialNumber { get => m_serialNumber; set { if (value != m_serialNumber) { m_serialNumber = value; OnPropertyChanged(nameof(SerialNumber)); } } }

        /// <summary>
        /// Сервер
        /// </summary>
        public string Server { get => m_server; set { if (value != m_server) { m_server = value; OnPropertyChanged(nameof(Server)); } } }

        /// <summary>
        /// Имя репитера из CPS
        /// </summary>
        public string CPSName { get => m_cPSName; set { if (value != m_cPSName) { m_cPSName = value; OnPropertyChanged(nameof(CPSName)); } } }
        /// <summary>
        /// Set only for repeaters; UpdateIMonitoringObject resets both to null on every refresh, so
        /// peers and agents always show them as null.
        /// </summary>
        public bool? IsMaster { get => m_isMaster; set { if (value != m_isMaster) { m_isMaster = value; OnPropertyChanged(nameof(IsMaster)); } } }
        public bool? IsPeer { get => m_isPeer; set { if (value != m_isPeer) { m_isPeer = value; OnPropertyChanged(nameof(IsPeer)); } } }

        /// <summary>
        /// Состояние репитера
        /// </summary>
        public RepeaterOperationStates RepeaterState { get => m_repeaterState; set { if (value != m_repeaterState) { m_repeaterState = value; OnPropertyChanged(nameof(RepeaterState)); } } }

        /// <summary>
        /// Канал
        /// </summary>
        public string Channel { get => m_channel; set { if (value != m_channel) { m_channel = value; OnPropertyChanged(nameof(Channel)); } } }

        /// <summary>
        /// Тип канала
        /// </summary>
        public string ChType { get => m_chType; set { if (value != m_chType) { m_chType = value; OnPropertyChanged(nameof(ChType)); } } }

        /// <summary>
        /// Сообщение
        /// </summary>
        public string Message { get => m_message; set { if (value != m_message) { m_message = value; OnPropertyChanged(nameof(Message)); } } }

        /// <summary>
        /// Модель
        /// </summary>
        public string Model { get => m_model; set { if (value != m_model) { m_model = value; OnPropertyChanged(nameof(Model)); } } }

        /// <summary>
        /// КСВ
        /// </summary>
        public string Vswr { get => m_vswr; set { if (value != m_vswr) { m_vswr = value; OnPropertyChanged(nameof(Vswr)); } } }

        /// <summary>
        /// Мошность питания в В
        /// </summary>
        public string AcVoltageInVolt { get => m_acVoltageInVolt; set { if (value != m_acVoltageInVolt) { m_acVoltageInVolt = value; OnPropertyChanged(nameof(AcVoltageInVolt)); } } }

        /// <summary>
        /// Выходная мошность в дбм
        /// </summary>
        public string OutputPowerInDbm { get => m_outputPowerInDbm; set { if (value != m_outputPowerInDbm) { m_outputPowerInDbm = value; OnPropertyChanged(nameof(OutputPowerInDbm)); } } }

        /// <summary>
        /// Время работы
        /// </summary>
        public string Uptime { get => m_uptime; set { if (value != m_uptime) { m_uptime = value; OnPropertyChanged(nameof(Uptime)); } } }

        /// <summary>
        /// Температура модема
        /// </summary>
        public string ModemTemperature { get => m_modemTemperature; set { if (value != m_modemTemperature) { m_modemTemperature = value; OnPropertyChanged(nameof(ModemTemperature)); } } }

        /// <summary>
        /// Температура усилетеля мощности
        /// </summary>
        public string PATemperature { get => m_pATemperature; set { if (value != m_pATemperature) { m_pATemperature = value; OnPropertyChanged(nameof(PATemperature)); } } }
        /// <summary>
        /// Each update method sets the role again on every refresh: Master or Peer for repeaters,
        /// Peer, Watch, MNIS or a health-derived role for peers, SwiftAgent for agents.
        /// </summary>
        public DeviceRole Role { get => m_role; set { if (value != m_role) { m_role = value; OnPropertyChanged(nameof(Role)); } } }
        /// <summary>
        /// Filled only from health peer data; all three stay null unless that data reports the peer
        /// as redundant.
        /// </summary>
        public bool? IsRedundant { get => m_isRedundant; set { if (value != m_isRedundant) { m_isRedundant = value; OnPropertyChanged(nameof(IsRedundant)); } } }
        public bool? RedundantIsActive { get => m_redundantIsActive; set { if (value != m_redundantIsActive) { m_redundantIsActive = value; OnPropertyChanged(nameof(RedundantIsActive)); } } }
        public bool? RedundantIsWorking { get => m_redundantIsWorking; set { if (value != m_redundantIsWorking) { m_redundantIsWorking = value; OnPropertyChanged(nameof(RedundantIsWorking)); } } }

        private string m_firmware;
        private string m_ipAddress;
        private string m_description;
        private int? m_port;
        private string m_systemCaption;

        private int? m_site;
        private int? m_peerId;
        private string m_slot1Rssi;
        private string m_slot2Rssi;
        /// <summary>
        /// Serial number, CPS name and channel type start as " - ", so rows that never assign them
        /// (peers, or agents without RoIPSwiftAgent data) show a dash rather than a blank.
        /// </summary>
        private string m_serialNumber = " - ";
        private string m_server;
        private string m_cPSName = " - ";
        private bool? m_isMaster;
        private bool? m_isPeer;
        private RepeaterOperationStates m_repeaterState;
        private string m_channel;
        private string m_chType = " - ";
        private string m_message;
        private string m_model;
        private string m_vswr;
        private string m_acVoltageInVolt;
        private string m_outputPowerInDbm;
        private string m_uptime;
        private string m_modemTemperature;
        private string m_pATemperature;
        private DeviceRole m_role;
        private bool? m_isRedundant;
        private bool? m_redundantIsActive;
        private bool? m_redundantIsWorking;

        private MonitoringObjectVm(IMonitoringObject obj)
        {
            // A null object throws before any subscription is made, so a half-built instance never
            // stays attached to device events.
            MonitoringObject = obj ?? throw new NullReferenceException();

             // Следим за измнением статуса
             MonitoringObject.State.PropertyChanged += (sender, args) =>
             {
                 UpdateStatus(obj);
             };
        }

        public MonitoringObjectVm(DeviceRepeater repeater) : this((IMonitoringObject) repeater)
        {
            // Fields are filled before the flag is set and before subscribing, so the first values
            // are in place before any change event arrives.
            UpdateDeviceRepeater(repeater);
            IsDeviceRepeater = true;

            // The same full refresh runs for changes on the repeater, its Diagnostic object and
            // its MototrboRepeater data; the last two subscriptions are made on whatever objects
            // are present at construction.
            repeater.PropertyChanged += (sender, args) =>
            {
                UpdateDeviceRepeater(repeater);
            };

            if (repeater.Diagnostic != null)
            {
                repeater.Diagnostic.PropertyChanged += (sender, args) =>
                {
                    UpdateDeviceRepeater(repeater);
                };
            }

            if (repeater.Data is MototrboRepeater rep)
            {
                rep.PropertyChanged += (sender, args) =>
                {
                    UpdateDeviceRepeater(repeater);
                };
            }
        }

        public MonitoringObjectVm(DeviceMototrboPeer peer) : this((IMonitoringObject) peer)
        {
            UpdateDeviceMototrboPeer(peer);
            IsDeviceMototrboPeer = true;

            peer.PropertyChanged += (sender, args) =>
            {
                UpdateDeviceMototrboPeer(peer);
            };

            if (peer.Data is MototrboPeer mPeer)
            {
                mPeer.PropertyChanged += (sender, args) =>
                {
                    UpdateDeviceMototrboPeer(peer);
                };

                // Health data present now is watched at once; the handler below moves the
                // subscription to each new value when health data is replaced at runtime.
                if (mPeer.Health != null)
                {
                    // HealthPeerDataChanged is a named method, not a lambda, so it can be detached
                    // from a replaced health object in the handler below.
                    mPeer.Health.PropertyChanged += HealthPeerDataChanged;
                }

                mPeer.HealthPeerDataChangedEvent += (sender, tuple) =>
                {
                    if (tuple.oldValue != null)
                    {
                        tuple.oldValue.PropertyChanged -= HealthPeerDataChanged;
                    }

                    if (tuple.newValue != null)
                    {
                        // Removing before adding keeps a single subscription; if the new value is
                        // the object already attached above, without this it would be attached
                        // twice and the handler would run twice per change.
                        tuple.newValue.PropertyChanged -= HealthPeerDataChanged;
                        tuple.newValue.PropertyChanged += HealthPeerDataChanged;
                    }
                };
            }
        }

        public MonitoringObjectVm(DeviceRoIPGatewaySwiftAgent agent) : this((IMonitoringObject)agent)
        {
            // Agent refreshes come from the agent itself and its RoIPSwiftAgent data; the status
            // still follows the State subscription set up in the private constructor.
            UpdateDeviceRoIPGatewaySwiftAgent(agent);
            IsDeviceRoIPGatewaySwiftAgent = true;

            agent.PropertyChanged += (sender, args) =>
            {
                UpdateDeviceRoIPGatewaySwiftAgent(agent);
            };

            if (agent.Data is RoIPSwiftAgent swiftAgent)
            {
                swiftAgent.PropertyChanged += (sender, args) =>
                {
                    UpdateDeviceRoIPGatewaySwiftAgent(agent);
                };
            }
        }

        private void UpdateStatus(IMonitoringObject obj)
        {
            // Reads the wrapped MonitoringObject rather than the argument; the setter raises
            // PropertyChanged only when the computed value differs.
            Status = Convert(MonitoringObject);
        }

        /// <summary>
        /// Checks run in priority order and the first match wins: a disconnected client beats every
        /// repeater check, and for a connected repeater it goes NotAvailable, then Disabled, then
        /// Unlicensed, then alarm severity, then Normal. Peers and agents that are connected stay
        /// Normal. A hidden view state is tested last and overrides everything, including
        /// Disconnected.
        /// </summary>
        public static RdacAlarmStatus Convert(IMonitoringObject val)
        {
            RdacAlarmStatus status = RdacAlarmStatus.Normal;

            if (val.State.ClientStatus != ConnectionStatus.Connected)
            {
                status = RdacAlarmStatus.Disconnected;
            }
            else if (val is DeviceRepeater repeater)
            {
                // SystemData.Info is dereferenced without a null check, while a missing
                // ControlInfo is caught here and reported as NotAvailable.
                if (repeater.SystemData.Info.Level == MonitoringLevel.Off ||
                    repeater.ControlInfo == null ||
                    repeater.ControlInfo.State == RepeaterOperationStates.Unset)
                {
                    status = RdacAlarmStatus.NotAvailable;
                }
                else if (repeater.ControlInfo != null &&
                         repeater.ControlInfo.State.HasFlag(RepeaterOperationStates.Disabled))
                {
                    status = RdacAlarmStatus.Disabled;
                }
                else if (!repeater.State.IsLicensed)
                {
                    status = RdacAlarmStatus.Unlicensed;
                }
                else if (repeater.State.Alarms != null && repeater.State.Alarms.Count > 0)
                {
                    // Only the first alarm in the list decides the severity; a severity outside
                    // these three cases leaves the Normal value set at the start.
                    switch (repeater.State.Alarms[0].Severity)
                    {
                        case SeverityType.Major:
                            status = RdacAlarmStatus.Major;
                            break;
                        case SeverityType.Information:
                            status = RdacAlarmStatus.Information;
                            break;
                        case SeverityType.Minor:
                            status = RdacAlarmStatus.Minor;
                            break;
                    }
                }
                else
                {
                    status = RdacAlarmStatus.Normal;
                }
            }

            // Either the current view state or any entry in the ViewStates collection being Hidden
            // forces Major.
            if (val.ViewState == ViewState.Hidden || val.ViewStates.Contains(ViewState.Hidden))
            {
                status = RdacAlarmStatus.Major;
            }

            return status;
        }

        /// <summary>
        /// Shared baseline for all three kinds: Description starts as the plain name and is
        /// replaced by each type-specific update. The nullable role flags are cleared here so that
        /// only the code path for the current device kind can set them again.
        /// </summary>
        private void UpdateIMonitoringObject(IMonitoringObject obj)
        {
            Name = obj.Name;
            Description = obj.Name;
            NameForSorting = obj.NameForSorting;
            IsMaster = null;
            IsPeer = null;
            IsRedundant = null;
            RedundantIsActive = null;
            RedundantIsWorking = null;
        }

        /// <summary>
        /// Runs on construction and on every change event; status and the shared baseline come
        /// first so the repeater-specific assignments below overwrite Description and the role
        /// flags.
        /// </summary>
        private void UpdateDeviceRepeater(DeviceRepeater repeater)
        {
            UpdateStatus(repeater);
            UpdateIMonitoringObject(repeater);

            // SystemData.State and ServerData.Info are read without null checks, so a repeater
            // must carry both before it is wrapped.
            SystemCaption = repeater.SystemData.State.Name;
            Server = repeater.ServerData.Info.Name;
            Role = repeater.IsMaster ? DeviceRole.Master : DeviceRole.Peer;
            IsMaster = repeater.IsMaster;
            IsPeer = !repeater.IsMaster;
            RepeaterState = repeater.RepeaterState;
            Channel = repeater.ControlInfo?.GetChannelName();
            // PeerDescr is a composite format string filled with peer id, current channel name and
            // system name in that order; the same text is built again in the loaded-diagnostics
            // branch.
            Description = string.Format(GALVETIX.Watch.UI.WPF.Properties.Resources.PeerDescr,
                repeater.PeerId,
                repeater.GetCurrentChannelName(),
                repeater.SystemData.State.Name);

            // Diagnostic values are shown only once Diagnostic exists and reports IsLoaded;
            // otherwise every diagnostic field falls back to the NA2 placeholder and Firmware to
            // an empty string.
            if (repeater.Diagnostic != null && repeater.Diagnostic.IsLoaded)
            {
                // F4 gives four decimals in the current culture, for example -72.5 becomes
                // "-72.5000"; a missing value shows NA2 instead.
                Slot1Rssi = repeater.Diagnostic.Slot1Rssi != null ? repeater.Diagnostic.Slot1Rssi.Value.ToString("F4") : Resources.NA2;
                Slot2Rssi = repeater.Diagnostic.Slot2Rssi != null ? repeater.Diagnostic.Slot2Rssi.Value.ToString("F4") : Resources.NA2;
                Firmware = repeater.Diagnostic.FWVer?.ToString();
                SerialNumber = repeater.Diagnostic.Serial;
                CPSName = repeater.Diagnostic.CPSName;
                Vswr = repeater.Diagnostic.Vswr != null ? repeater.Diagnostic.Vswr.Value.ToString("F4") : Resources.NA2;
                OutputPowerInDbm = repeater.Diagnostic.OutputPowerInDbm != null ? repeater.Diagnostic.OutputPowerInDbm.Value.ToString("F4") : Resources.NA2;
                AcVoltageInVolt = repeater.Diagnostic.AcVoltageInVolt != null ? repeater.Diagnostic.AcVoltageInVolt.Value.ToString("F4") : Resources.NA2;
                Uptime = repeater.Diagnostic?.Uptime != null ? ToReadableString(repeater.Diagnostic.Uptime) : Resources.NA2;
                Description = string.Format(GALVETIX.Watch.UI.WPF.Properties.Resources.PeerDescr,
                repeater.PeerId,
                repeater.GetCurrentChannelName(),
                repeater.SystemData.State.Name);
                ChType = repeater.Diagnostic.ChType.ToString();
                // Temperatures use the invariant culture, so the decimal separator is always a
                // dot, unlike the F4 values above; a null temperature gives null.
                ModemTemperature = repeater.Diagnostic.ModemTemperature?.ToString(CultureInfo.InvariantCulture);
                PATemperature = repeater.Diagnostic.PATemperature?.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                Slot1Rssi = Resources.NA2;
                Slot2Rssi = Resources.NA2;
                Firmware = string.Empty;
                SerialNumber = Resources.NA2;
                CPSName = Resources.NA2;
                Vswr = Resources.NA2;
                OutputPowerInDbm = Resources.NA2;
                AcVoltageInVolt = Resources.NA2;
                Uptime = Resources.NA2;
                ChType = Resources.NA2;
                ModemTemperature = Resources.NA2;
                PATemperature = Resources.NA2;
            }


            // Address, port, site and peer id come only from MototrboRepeater data; with other
            // data these fields keep whatever they held before.
            if (repeater.Data is MototrboRepeater rep)
            {
                IPAddress = !string.IsNullOrWhiteSpace(rep.Hostname) ? rep.Hostname : Resources.NA2;
                Port = rep.Port;
                // A site id of 0 is shown as no site (null) rather than as site 0.
                Site = rep.SiteId != 0 ? (int?)rep.SiteId : null;
                PeerId = rep.PeerId;
            }
        }

        /// <summary>
        /// Unlike the repeater path, system and server names are read through null-conditionals, so
        /// a peer with no system or server data shows null there.
        /// </summary>
        private void UpdateDeviceMototrboPeer(DeviceMototrboPeer peer)
        {
            UpdateStatus(peer);
            UpdateIMonitoringObject(peer);

            Role = DeviceRole.Peer;
            SystemCaption = peer.SystemData?.State?.Name;
            Server = peer.ServerData?.Info?.Name;
            Site = peer.SiteId != 0 ? (int?)peer.SiteId : null;
            PeerId = peer.PeerId;
            // Description becomes the peer name plus the server name in parentheses when server
            // info exists, for example "Peer A (Server1)"; a null name starts from an empty
            // string.
            Description = peer.Name ?? "";

            if (peer.ServerData?.Info != null)
            {
                Description += " (" + peer.ServerData.Info.Name + ")";
            }

            if (peer.Data is MototrboPeer data)
            {
                Port = data.Port;
                // A blank or whitespace-only hostname is shown as the NA2 placeholder.
                IPAddress = !string.IsNullOrWhiteSpace(data.Hostname) ? data.Hostname : Resources.NA2;

                if (data.Subtype == PeerType.Watch)
                {
                    Role = DeviceRole.Watch;
                }

                // This test runs after the Watch test and can overwrite its Watch role. A peer
                // with an MNIS status set is treated as MNIS whatever its subtype; only
                // other peers read health data, whose product type may replace the role again.
                if (data.Subtype == PeerType.Mnis ||
                    data.MnisStatus != MnisStatusTypes.UnsetValue)
                {
                    Role = DeviceRole.MNIS;
                }
                else
                {
                    if (data.Health != null)
                    {
                        // Calls the health handler directly with the health object as sender; the
                        // handler reads only the sender, so the null event arguments are harmless.
                        HealthPeerDataChanged(data.Health, null);
                    }
                }
            }
        }

        private void HealthPeerDataChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events whose sender is not HealthPeerData are ignored, leaving redundancy and role
            // untouched.
            var peerData = sender as HealthPeerData;

            if (peerData == null)
            {
                return;
            }

            // Inside this branch IsRedundant is true, so RedundantIsActive equals IsActive and
            // RedundantIsWorking equals IsWorking; for example a redundant, inactive but working
            // peer gives true, false, true. A non-redundant peer clears all three to null.
            if (peerData.IsRedundant)
            {
                IsRedundant = peerData.IsRedundant;
                RedundantIsActive = peerData.IsRedundant && peerData.IsActive;
                RedundantIsWorking = peerData.IsRedundant && peerData.IsWorking;
            }
            else
            {
                IsRedundant = null;
                RedundantIsActive = null;
                RedundantIsWorking = null;
            }

            // Only these three product types change the role; any other product keeps the role the
            // peer update already assigned.
            switch (peerData.Product)
            {
                case GALVETIX.Health.Model.Config.ProductType.TENT:
                    Role = DeviceRole.RalrenexEnterprise;
                    break;

                case GALVETIX.Health.Model.Config.ProductType.TENT_Web:
                    Role = DeviceRole.RalrenexEnterpriseAgent;
                    break;

                case GALVETIX.Health.Model.Config.ProductType.NG_Watch:
                    Role = DeviceRole.Watch;
                    break;
            }
        }

        private void UpdateDeviceRoIPGatewaySwiftAgent(DeviceRoIPGatewaySwiftAgent agent)
        {
            UpdateStatus(agent);
            UpdateIMonitoringObject(agent);

            // Server name and state message go through null-conditionals, so missing server data
            // or state leaves them null.
            Server = agent.ServerData?.Info?.Name;
            Message = agent.State?.Message;
            Role = DeviceRole.SwiftAgent;
            // Same name-plus-server description pattern as peers, using interpolation, for example
            // "Agent 1 (Server1)".
            Description = agent.Name ?? "";

            if (agent.ServerData?.Info != null)
            {
                Description += $" ({agent.ServerData.Info.Name})";
            }

            if (agent.Data is RoIPSwiftAgent data)
            {
                Model = data.Info?.Model;
                // With Info null the lifted comparison is false, so a missing Info and an analog
                // channel both show NA2; only a digital channel shows "Digital".
                ChType = data.Info?.IsChannelDigital != null && data.Info.IsChannelDigital ? "Digital" : Resources.NA2;
                Channel = agent.GetChannelName();
                IPAddress = !string.IsNullOrWhiteSpace(data.Info?.Host) ? data.Info.Host : Resources.NA2;
                Firmware = data.Info?.Firmware;
                Port = data.Info?.Port;
                SerialNumber = data.Info?.SerialNumber;
            }
        }

        /// <summary>
        /// Formats as days.hours:minutes with two-digit hours and minutes and drops seconds; for
        /// example 1 day, 2 hours, 5 minutes, 40 seconds gives "1.02:05".
        /// </summary>
        public static string ToReadableString(TimeSpan span)
        {
            return string.Format("{0}.{1:00}:{2:00}", span.Days, span.Hours, span.Minutes);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event with the given property name; each setter passes nameof of its own
        /// property, so the names always match what bindings look up.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// Converter to extract the list of outputs or inputs to a swiftagent object
    /// </summary>
    public class SwiftAgentInputsOutputsConverter : MarkupExtension, System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter is read only after the value is confirmed to be an agent, and the
            // match against "inputs" or "outputs" is exact and case-sensitive.
            if (value is DeviceRoIPGatewaySwiftAgent deviceRoIpGatewaySwiftAgent && parameter.ToString() == "inputs")
            {
                return deviceRoIpGatewaySwiftAgent.Inputs;
            }
            if (value is DeviceRoIPGatewaySwiftAgent deviceRoIpGatewaySwiftAgent2 && parameter.ToString() == "outputs")
            {
                return deviceRoIpGatewaySwiftAgent2.Outputs;
            }

            // Values that are not agents, or agents with any other parameter, pass through
            // unchanged.
            return value;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way; pushing a value back from the view always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// When implemented in a derived class, returns an object that is provided as the value of the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">A service provider helper that can provide services for the markup extension.</param>
        /// <returns>The object value to set on the property where the extension is applied.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning the converter itself lets XAML use it inline as a markup extension, with
            // no separate resource declaration.
            return this;
        }
    }
}
