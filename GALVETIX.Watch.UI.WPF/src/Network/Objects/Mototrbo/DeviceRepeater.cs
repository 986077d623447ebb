/*
 * Presents one repeater from a MototrboRepeater data object and lets the user change its operating
 * state, transmit power and channel through RDAC requests. Changes to the data's ControlInfo flow
 * through data_PropertyChanged into IsControlInfoAvailable, a rebuilt set of menu actions and,
 * unless the user has pending edits, the Target* properties. Edits made through the bound Target*
 * and Is* properties set m_targetStateHasChanges, which enables the write and refresh commands.
 * Every command confirms in a dialog first, then DoRdacCommand sends the request through the
 * DeviceServerWatch ancestor while IsBusy blocks all commands, and CommandCompleted turns the
 * result text into a notification. While a tooltip with two slot graphs is open, each network
 * pulse tick adds render items for both graphs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Commands.RDAC;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Time;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.ViewModel;
using GALVETIX.Watch.UI.WPF.Services.Notification;
using GALVETIX.Watch.UI.WPF.Tooltips;
using GALVETIX.Common.Interfaces;
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using System.Xml.Linq;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo
{
    public class DeviceRepeater : MonitoringObject,
                                  IRegionsHolder, ISerializeXml
    {
        #region BASE

        private readonly MototrboRepeater m_data;

        /// <summary>
        /// True once the user edits the target through the Is* setters or TargetChannel, and
        /// cleared by RefreshTargetState. It enables the refresh command and stops new ControlInfo
        /// from overwriting the user's edits.
        /// </summary>
        private bool m_targetStateHasChanges;
        private MototrboChannel m_targetChannel;
        private bool m_isControlInfoAvailable;
        private TransmitPowerLevelValues m_targetPwrLevel;
        private bool m_isBusy;
        private int m_detectedSensorCount;
        private int m_detectedMinorSensorCount;
        private int m_detectedMajorSensorCount;
        private int m_detectedInformationalSensorCount;

        public GALVETIX.Watch.Objects.Rest.Data.ServerWatch ServerData { get; }
        public SystemGeneric SystemData { get; }

        public int SiteId => m_data.SiteId;
        public int PeerId => m_data.PeerId;
        public WatchSystemType SystemType => SystemData.Info.Type;
        public PeerType Type => m_data.Subtype;
        public string Owner => SystemData.State.Name;
        public int Protocol => m_data.Protocol;

        public ObservableCollection<IRegion> InboundRegions { get; } = new ObservableCollection<IRegion>();
        public ObservableCollection<IRegion> OutboundRegions { get; } = new ObservableCollection<IRegion>();

        public RepeaterDiagnosticInfo Diagnostic { get; set; } = RepeaterDiagnosticInfo.Empty;
        /// <summary>
        /// The state's alarms: what the alarms topic loads lands where the alarm panel, the status
        /// and the counters read.
        /// </summary>
        public ObservableCollection<AlarmData> Alarms => State.Alarms;

        public ObservableCollection<MototrboChannel> Channels { get; } = new ObservableCollection<MototrboChannel>();

        /// <summary>
        /// The RDAC entries currently in Actions, kept so that UpdateRdacCommands removes exactly
        /// these instances before it adds a rebuilt set.
        /// </summary>
        private List<ActionInfo> m_rdacCommands = new List<ActionInfo>();

        public DeviceRepeater(MototrboRepeater data, SystemGeneric system, GALVETIX.Watch.Objects.Rest.Data.ServerWatch server, IEnumerable<String> parentsNames, MonitoringNetwork network) : base(data, data.State, network)
        {
            // m_data is assigned before IsControlInfoAvailable is set below, because that setter
            // rebuilds the RDAC actions from m_data.ControlInfo.
            m_data = data;
            m_data.PropertyChanged += data_PropertyChanged;
            m_data.State.PropertyChanged += state_PropertyChanged;
            SystemData = system;
            ServerData = server;
            NameForSorting = GetSortingName(State.Name, parentsNames);
            // The backing field starts false, so setting true here goes through the setter and
            // fills Actions with the RDAC commands on construction.
            IsControlInfoAvailable = m_data.ControlInfo != null && !m_data.ControlInfo.IsEmpty;
            IsMaster = m_data.IsMaster;
            // The delegates read the Target* properties when the command runs rather than now.
            // checkChanges keeps its default of true, so this command is enabled only while the
            // target differs from the device's current ControlInfo.
            RdacWriteCmd = CreateWriteCmd(() => TargetState, () => TargetPwrLevel, () => TargetChannelNo);
            RdacResetCmd = CreateResetCmd();
            RdacRefreshCmd = CreateRefreshCmd();
            // Every RDAC result raised through OnCommandExecuted ends up as a notification through
            // this handler.
            CommandCompleted += OnCommandCompleted;
            Channels.CollectionChanged += ChannelsOnCollectionChanged;
        }

        /// <summary>
        /// Channel numbers here are 1-based positions in Channels: number n is Channels[n - 1].
        /// </summary>
        public MototrboChannel TargetChannel
        {
            get { return m_targetChannel; }
            set
            {
                if (m_targetChannel == value)
                    return;

                m_targetChannel = value;
                OnPropertyChanged(nameof(TargetChannel));

                // When TargetChannelNo points into Channels and the new value isn't already at
                // that position, the change counts as a user edit and the number follows the
                // value. Example: Channels [A, B, C], TargetChannelNo 1, set C: the flag is set
                // and the loop finds index 2, so TargetChannelNo becomes 3. If TargetChannelNo is
                // -1 or out of range, only the field changes.
                if (TargetChannelNo > 0 && Channels.Count != 0 && TargetChannelNo <= Channels.Count)
                {
                    if (value == Channels[TargetChannelNo - 1])
                        return;

                    m_targetStateHasChanges = true;
                    for (int i = 0; i < Channels.Count; i++)
                    {
                        if (value.Equals(Channels[i]))
                            TargetChannelNo = i + 1;
                    }
                }
            }
        }

        public RepeaterOperationStates RepeaterState => m_data.ControlInfo?.State ?? default(RepeaterOperationStates);
        public int Services => m_data.Services;
        public RepeaterControlInfo ControlInfo => m_data.ControlInfo;

        public string GetCurrentChannelName()
        {
            // Returns the NoData resource text when ControlInfo is null or GetChannelName returns
            // null.
            return ControlInfo?.GetChannelName(-1) ?? GALVETIX.Watch.Objects.Properties.Resources.NoData;
        }

        /// <summary>
        /// Copies names onto Channels by matching ChannelNo, and the first match wins. Channels
        /// with no match keep their names. ControlInfo must not be null when this is called.
        /// </summary>
        public void SetChannelsNamesFromControlInfo()
        {
            foreach (var channel in Channels)
            {
                foreach (var chInfo in ControlInfo.ChannelsList)
                {
                    if (channel.ChannelNo == chInfo.ChannelNo)
                    {
                        channel.Name = chInfo.Name;
                        break;
                    }
                }
            }
        }

        public bool IsControlInfoAvailable
        {
            get { return m_isControlInfoAvailable; }
            set
            {
                // The setter acts only on a real transition, so a ControlInfo replaced while
                // availability stays true needs the explicit UpdateRdacCommands call in
                // data_PropertyChanged.
                if (value != m_isControlInfoAvailable)
                {
                    m_isControlInfoAvailable = value;
                    OnPropertyChanged(nameof(IsControlInfoAvailable));

                    UpdateRdacCommands();
                }
            }
        }

        /// <summary>
        /// Removes the previous entries, then builds new ones. ToList runs the iterator once, so
        /// the same instances stay in m_rdacCommands for the next removal. With ControlInfo null,
        /// no entries are created and the old ones are only removed.
        /// </summary>
        private void UpdateRdacCommands()
        {
            foreach (ActionInfo a in m_rdacCommands)
                Actions.Remove(a);

            m_rdacCommands = CreateRdacCmds().ToList();

            foreach (ActionInfo a in m_rdacCommands)
                Actions.Add(a);

            Actions.Refresh();
        }

        public bool RdacUsed { get; private set; }

        public AsyncCommand<string> RdacWriteCmd { get; }
        public AsyncCommand<string> RdacResetCmd { get; }
        public AsyncCommand<string> RdacRefreshCmd { get; }
        /// <summary>
        /// This command is not assigned in the constructor.
        /// </summary>
        public IAsyncCommand RdacSelectAlarmCmd { get; }

        /// <summary>
        /// -1 means no target channel is known. data_PropertyChanged uses -1 to decide that
        /// incoming ControlInfo may overwrite the target.
        /// </summary>
        private int m_targetChannelNo = -1;
        public int TargetChannelNo
        {
            get { return m_targetChannelNo; }
            set
            {
                if (value != m_targetChannelNo)
                {
                    m_targetChannelNo = value;
                    OnPropertyChanged(nameof(TargetChannelNo));
                }
            }
        }

        private RepeaterOperationStates m_targetState = RepeaterOperationStates.Repeat;
        /// <summary>
        /// This property and IsDisabledState form a bound pair over the TargetState flags: enabled
        /// means the Disabled flag is clear. Assigning replaces the whole flags value with Repeat
        /// or Disabled, so any other flags are dropped.
        /// </summary>
        public bool IsEnabledState
        {
            get
            {
                return !TargetState.HasFlag(RepeaterOperationStates.Disabled);
            }
            set
            {
                if (IsEnabledState != value)
                {
                    m_targetStateHasChanges = true;
                    TargetState = value ? RepeaterOperationStates.Repeat : RepeaterOperationStates.Disabled;
                }
            }
        }

        public bool IsDisabledState
        {
            get
            {
                return TargetState.HasFlag(RepeaterOperationStates.Disabled);
            }
            set
            {
                if (IsDisabledState != value)
                {
                    m_targetStateHasChanges = true;
                    TargetState = value ? RepeaterOperationStates.Disabled : RepeaterOperationStates.Repeat;
                }
            }
        }

        public RepeaterOperationStates TargetState
        {
            get { return m_targetState; }
            set
            {
                if (value != m_targetState)
                {
                    m_targetState = value;
                    // Both bool views derive from TargetState, so each gets its own notification
                    // to keep the paired controls in step.
                    OnPropertyChanged(nameof(TargetState));
                    OnPropertyChanged(nameof(IsDisabledState));
                    OnPropertyChanged(nameof(IsEnabledState));
                }
            }
        }

        /// <summary>
        /// This property and IsLowPwrLevel form a bound pair over TargetPwrLevel. While
        /// TargetPwrLevel holds a value other than these two, both read false.
        /// </summary>
        public bool IsHighPwrLevel
        {
            get { return TargetPwrLevel == TransmitPowerLevelValues.PWR_LVL_HIGH; }
            set
            {
                if (value != IsHighPwrLevel)
                {
                    m_targetStateHasChanges = true;
                    TargetPwrLevel = value ? TransmitPowerLevelValues.PWR_LVL_HIGH : TransmitPowerLevelValues.PWR_LVL_LOW;
                }
            }
        }

        public bool IsLowPwrLevel
        {
            get { return TargetPwrLevel == TransmitPowerLevelValues.PWR_LVL_LOW; }
            set
            {
                if (value != IsLowPwrLevel)
                {
                    m_targetStateHasChanges = true;
                    TargetPwrLevel = value ? TransmitPowerLevelValues.PWR_LVL_LOW : TransmitPowerLevelValues.PWR_LVL_HIGH;
                }
            }
        }

        /// <summary>
        /// Unlike IsHighPwrLevel and IsLowPwrLevel, setting this directly doesn't mark a pending
        /// user edit, so RefreshTargetState can assign it without setting the flag.
        /// </summary>
        public TransmitPowerLevelValues TargetPwrLevel
        {
            get { return m_targetPwrLevel; }
            set
            {
                if (value != m_targetPwrLevel)
                {
                    m_targetPwrLevel = value;
                    OnPropertyChanged(nameof(TargetPwrLevel));
                    OnPropertyChanged(nameof(IsHighPwrLevel));
                    OnPropertyChanged(nameof(IsLowPwrLevel));
                }
            }
        }

        /// <summary>
        /// Every CanExecute predicate in this class requires IsBusy to be false, so while a request
        /// is in flight all RDAC commands are disabled.
        /// </summary>
        public bool IsBusy
        {
            get { return m_isBusy; }
            set
            {
                if (value != m_isBusy)
                {
                    m_isBusy = value;
                    OnPropertyChanged(nameof(IsBusy));
                }
            }
        }

        /// <summary>
        /// Each counter raises PropertyChanged only when its value actually changes.
        /// </summary>
        public int DetectedSensorCount
        {
            get { return m_detectedSensorCount; }
            set
            {
                if (value != m_detectedSensorCount)
                {
                    m_detectedSensorCount = value;
                    OnPropertyChanged(nameof(DetectedSensorCount));
                }
            }
        }

        public int DetectedMinorSensorCount
        {
            get { return m_detectedMinorSensorCount; }
            set
            {
                if (value != m_detectedMinorSensorCount)
                {
                    m_detectedMinorSensorCount = value;
                    OnPropertyChanged(nameof(DetectedMinorSensorCount));
                }
            }
        }

        public int DetectedMajorSensorCount
        {
            get { return m_detectedMajorSensorCount; }
            set
            {
                if (value != m_detectedMajorSensorCount)
                {
                    m_detectedMajorSensorCount = value;
                    OnPropertyChanged(nameof(DetectedMajorSensorCount));
                }
            }
        }

        public int DetectedInformationalSensorCount
        {
            get { return m_detectedInformationalSensorCount; }
            set
            {
                if (value != m_detectedInformationalSensorCount)
                {
                    m_detectedInformationalSensorCount = value;
                    OnPropertyChanged(nameof(DetectedInformationalSensorCount));
                }
            }
        }

        #region CommandCompleted

        public class CommandCompletedEventArgs : EventArgs
        {
            public string Result { get; }

            public CommandCompletedEventArgs(string result)
            {
                Result = result;
            }
        }

        public event EventHandler<CommandCompletedEventArgs> CommandCompleted;

        /// <summary>
        /// Raises CommandCompleted with the text that OnCommandCompleted shows to the user.
        /// </summary>
        private void OnCommandExecuted(String result)
        {
            if (CommandCompleted != null)
            {
                CommandCompleted.Invoke(this, new CommandCompletedEventArgs(result));
            }
        }

        #endregion CommandCompleted

        #region CommandStarted

        public event EventHandler CommandStarted;

        private void OnCommandStarted()
        {
            if (CommandStarted != null)
            {
                CommandStarted.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion CommandStarted

        /// <summary>
        /// Each pass gets a new visitor from the factory. The first pass uses the IRegionsHolder
        /// overload and the second uses the overload for this type, chosen by the static type of
        /// the argument.
        /// </summary>
        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            (factory()).Visit(this as IRegionsHolder);
            (factory()).Visit(this);
        }

        public override void OnDisconnect()
        {
            base.OnDisconnect();

            // Clearing Channels raises ChannelsOnCollectionChanged, but with Count at 0 the target
            // channel is left alone.
            Alarms?.Clear();
            Channels?.Clear();
            ControlInfo?.Clear();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
        }

        protected override void OnLoadSend(object sender, EventArgs e)
        {
            base.OnLoadSend(sender, e);
            // Tells child objects about the repeater's state once loading has been sent.
            RaiseStateChanged();
        }

        /// <summary>
        /// Drops the graph and feed references so that a pulse tick arriving later adds nothing.
        /// </summary>
        public override void Dispose()
        {
            m_graph1 = null;
            m_graph2 = null;
            m_feed1 = null;
            m_feed2 = null;
            base.Dispose();
        }

        private void data_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ControlInfo and IsMaster changes are handled; other property changes on the
            // data are ignored.
            if (e.PropertyName == nameof(m_data.ControlInfo))
            {
                IsControlInfoAvailable = m_data.ControlInfo != null && !m_data.ControlInfo.IsEmpty;
                if (IsControlInfoAvailable)
                {
                    // The setter above rebuilds the actions only when availability flips, so this
                    // call rebuilds them for a new ControlInfo while availability stays true.
                    UpdateRdacCommands();

                    // New device values replace the target unless the user has pending edits. A
                    // target channel of -1 forces the replacement even with pending edits.
                    if (!m_targetStateHasChanges || TargetChannelNo == -1)
                        RefreshTargetState();
                }
                else
                {
                    // Sets the backing field directly, so no PropertyChanged is raised for
                    // TargetChannelNo. The next ControlInfo that arrives will then always refresh
                    // the target.
                    m_targetChannelNo = -1;
                }
            }
            if (e.PropertyName == nameof(m_data.IsMaster))
            {
                IsMaster = m_data.IsMaster;
            }
        }

        /// <summary>
        /// Any change on the state object is forwarded to child objects as StateChangedEvent.
        /// </summary>
        private void state_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaiseStateChanged();
        }

        protected override void OnTooltipOpened(object x)
        {
            base.OnTooltipOpened(x);

            // References from a previous tooltip are cleared first, so a block that isn't found
            // leaves its reference null.
            m_graph1 = null;
            m_graph2 = null;
            m_feed1 = null;
            m_feed2 = null;

            SlotGraphBlock b1 = FindPulseGraphBlockByName(x, "saS1");
            if (b1 != null)
            {
                m_graph1 = b1.Graph;
            }

            SlotGraphBlock b2 = FindPulseGraphBlockByName(x, "saS2");
            if (b2 != null)
            {
                m_graph2 = b2.Graph;
            }

            // The pulse tick is wired only when both graph blocks exist. Unsubscribing before
            // subscribing keeps the handler attached once when the tooltip opens repeatedly.
            if (m_graph1 != null && m_graph2 != null)
            {
                Network.PulseTimerTick -= Network_PulseTimerTick;
                Network.PulseTimerTick += Network_PulseTimerTick;

                MessageFeedVisitor fh = new MessageFeedVisitor();
                // Collects channel keys from the direct children's data. Feeds are assigned only
                // when at least two keys are found, and the first two map to graphs 1 and 2 in
                // order.
                fh.Run(GetNode().Children.Select(n => n.Data).ToList());
                if (fh.ChannelKeys.Count > 1)
                {
                    m_feed1 = Network.GetMessageFeed(fh.ChannelKeys[0]);
                    m_feed2 = Network.GetMessageFeed(fh.ChannelKeys[1]);
                }
            }
        }

        protected override void OnTooltipClosed()
        {
            base.OnTooltipClosed();
            // Detaches from the pulse timer so a closed tooltip gets no more render items.
            Network.PulseTimerTick -= Network_PulseTimerTick;

            m_graph1 = null;
            m_graph2 = null;
            m_feed1 = null;
            m_feed2 = null;
        }

        private GALVETIX.Watch.Charts.PulseGraph2.PulseGraph m_graph1;
        private GALVETIX.Watch.Charts.PulseGraph2.PulseGraph m_graph2;
        private IMessageFeed<LogRecord> m_feed1;
        private IMessageFeed<LogRecord> m_feed2;

        /// <summary>
        /// Adds exactly two render items for each tick, or none when either graph or either feed is
        /// missing, so the two slots always render together.
        /// </summary>
        private void Network_PulseTimerTick(object sender, NetworkPulseEventArgs e)
        {
            if (m_graph1 == null || m_feed1 == null)
                return;

            if (m_graph2 == null || m_feed2 == null)
                return;

            e.Items.Add(PrepareRenderItem(m_graph1, m_feed1, e.Now));
            e.Items.Add(PrepareRenderItem(m_graph2, m_feed2, e.Now));
        }

        #endregion BASE

        #region LOGIC

        /// <summary>
        /// Routed to all children. It is raised when the state object changes and after OnLoadSend.
        /// </summary>
        public static readonly RoutedMessage StateChangedEvent = new RoutedMessage("RepeaterStateChanged", RouteStrategy.AllChildren, typeof(RoutedMessageHandler), typeof(DeviceRepeater));

        private void RaiseStateChanged()
        {
            RaiseEvent(new RoutedMessageArgs(StateChangedEvent));
        }

        public ActionInfo ResetCommand()
        {
            if (m_data.ControlInfo == null)
            {
                return null;
            }

            // Wraps a new reset command. A null return means there is no ControlInfo, so there is
            // no action to offer.
            return PrepareCmd(CreateResetCmd(), () => Properties.Resources.Instance.Cmd_Reboot, Icons.Icon_Watch_Menu_Reload);
        }
        public ActionInfo PowerHIGHCommand()
        {
            if (m_data.ControlInfo == null)
            {
                return null;
            }
            // Writes high power while keeping the current state and channel. The extra predicate
            // enables it only when the device isn't already at high power.
            return PrepareCmd(CreateWriteCmd(() => m_data.ControlInfo.State, () => TransmitPowerLevelValues.PWR_LVL_HIGH, () => m_data.ControlInfo.ChannelNo, false, () => m_data.ControlInfo.PWRLevel != TransmitPowerLevelValues.PWR_LVL_HIGH),
                              () => Properties.Resources.Instance.Cmd_SetTransmitPowerHigh,
                              Icons.Icon_Watch_Menu_power_high);
        }

        public ActionInfo PowerLOWCommand()
        {
            if (m_data.ControlInfo == null)
            {
                return null;
            }

            // Same as PowerHIGHCommand with low power, enabled only when the device isn't already
            // at low power.
            return PrepareCmd(CreateWriteCmd(() => m_data.ControlInfo.State, () => TransmitPowerLevelValues.PWR_LVL_LOW, () => m_data.ControlInfo.ChannelNo, false, () => m_data.ControlInfo.PWRLevel != TransmitPowerLevelValues.PWR_LVL_LOW),
                              () => Properties.Resources.Instance.Cmd_SetTransmitPowerLow,
                              Icons.Icon_Watch_Menu_power_low);
        }

        public ActionInfo StateEnabledCommand()
        {
            if (m_data.ControlInfo == null)
            {
                return null;
            }

            // Enabled only while the device's state carries the Disabled flag; it writes Repeat
            // with the current power and channel.
            return PrepareCmd(CreateWriteCmd(() => RepeaterOperationStates.Repeat, () => m_data.ControlInfo.PWRLevel, () => m_data.ControlInfo.ChannelNo, false, () => m_data.ControlInfo.State.HasFlag(RepeaterOperationStates.Disabled)),
                              () => Properties.Resources.Instance.Cmd_StateEnabled,
                              Icons.Icon_Watch_Menu_on);
        }

        public ActionInfo StateDisabledCommand()
        {
            if (m_data.ControlInfo == null)
            {
                return null;
            }

            // Enabled only while the Disabled flag is clear; it writes Disabled with the current
            // power and channel.
            return PrepareCmd(CreateWriteCmd(() => RepeaterOperationStates.Disabled, () => m_data.ControlInfo.PWRLevel, () => m_data.ControlInfo.ChannelNo, false, () => !m_data.ControlInfo.State.HasFlag(RepeaterOperationStates.Disabled)),
                              () => Properties.Resources.Instance.Cmd_StateDisabled,
                              Icons.Icon_Watch_Menu_off);
        }

        public IEnumerable<ActionInfo> ChannelsCommands()
        {
            if (m_data.ControlInfo == null)
            {
                yield break;
            }

            // Yields one entry for each channel other than the current one. Each entry keeps the
            // current state and power and writes its own channel.
            foreach (var chInfo in m_data.ControlInfo.ChannelsList)
            {
                // chId and name are declared inside the loop, so each lambda captures that
                // iteration's channel and not the last one.
                var chId = chInfo.ChannelNo;
                if (chId == m_data.ControlInfo.ChannelNo)
                {
                    continue;
                }

                var name = chInfo.Name;
                yield return PrepareCmd(CreateWriteCmd(() => m_data.ControlInfo.State, () => m_data.ControlInfo.PWRLevel, () => chId, false),
                                        () => Properties.Resources.Instance.Cmd_ChangeChannel + name,
                                        Icons.Icon_Watch_Menu_channel);
            }
        }

        private Task<ResponseRdacCommand> Reset()
        {
            // Only the command type matters for a reset: channel, power and state are fixed at 0,
            // low and the default state.
            return DoRdacCommand(new RdacCommandEventArgs(SystemData.Info.Id, (uint)SiteId, (uint)PeerId, 0, TransmitPowerLevelValues.PWR_LVL_LOW, default(RepeaterOperationStates), RdacCommandType.Reset));
        }

        public AsyncCommand<string> CreateResetCmd()
        {
            // Execution only opens a confirmation dialog and returns null at once. The request
            // runs in the dialog's confirm callback, and its outcome reaches the user through
            // CommandCompleted rather than through the command's own result.
            AsyncCommand< string >  cmd = new AsyncCommand<string>((arg, ct) =>
            {
                MessageBoxCustomWindow.ShowCompositeConsoleQuestion(
                    System.Windows.Application.Current.MainWindow,
                    Properties.Resources.DiagMototrboPeersWidget_ResetSettings,
                    Properties.Resources.DiagMototrboPeersWidget_SureResetSettings, 
                    async ()=>
                    {
                        OnCommandStarted();
                        var response = await Reset();
                        // Any non-blank ErrorText, including one produced from a caught exception,
                        // replaces the success text.
                        var res = string.IsNullOrWhiteSpace(response.ErrorText) ? Properties.Resources.ResetCmtToRepeater : response.ErrorText;
                        OnCommandExecuted(res);
                    },
                    false);
                
                return Task.FromResult((string)null);
            },
                arg => m_data.ControlInfo != null && !m_data.ControlInfo.IsEmpty && !IsBusy);

           return cmd;
        }

        private Task<ResponseRdacCommand> Refresh()
        {
            // Sends a Reload-type request with the same fixed channel, power and state as Reset.
            return DoRdacCommand(new RdacCommandEventArgs(SystemData.Info.Id, (uint)SiteId, (uint)PeerId, 0, TransmitPowerLevelValues.PWR_LVL_LOW, default(RepeaterOperationStates), RdacCommandType.Reload));
        }

        /// <summary>
        /// Sends nothing to the device. It discards the user's pending edits by copying the current
        /// ControlInfo back into the Target* properties, so it is enabled only while edits are
        /// pending.
        /// </summary>
        private AsyncCommand<string> CreateRefreshCmd()
        {
            return new AsyncCommand<string>((arg, ct) =>
            {
                RefreshTargetState();
                
                return Task.FromResult(Properties.Resources.RepeaterSettingsReloaded);
            },
                arg => 
                    m_data.ControlInfo != null &&
                    m_targetStateHasChanges && 
                    !m_data.ControlInfo.IsEmpty && !IsBusy);
        }

        /// <summary>
        /// The channel is narrowed to ushort by the caller before it gets here.
        /// </summary>
        private Task<ResponseRdacCommand> Write(RepeaterOperationStates state, TransmitPowerLevelValues pwrLevel, ushort channel)
        {
            return DoRdacCommand(new RdacCommandEventArgs(SystemData.Info.Id, (uint)SiteId, (uint)PeerId, channel, pwrLevel, state, RdacCommandType.Write));
        }

        /// <summary>
        /// The state, power and channel delegates run only after the user confirms, so the values
        /// written are those current at that moment. canExecute adds an extra condition, and
        /// checkChanges additionally requires the target to differ from the device.
        /// </summary>
        private AsyncCommand<string> CreateWriteCmd(Func<RepeaterOperationStates> state, Func<TransmitPowerLevelValues> power, Func<int> channel, bool checkChanges = true, Func<bool> canExecute = null)
        {
            return new AsyncCommand<string>((arg, ct) =>
            {
                MessageBoxCustomWindow.ShowCompositeConsoleQuestion(
                System.Windows.Application.Current.MainWindow,
                Properties.Resources.DiagMototrboPeersWidget_SetSettings, 
                Properties.Resources.DiagMototrboPeersWidget_SureSetSettings,
                async ()=> 
                {
                    OnCommandStarted();
                    var response = await Write(state(), power(), (ushort)channel());
                    string res = string.IsNullOrWhiteSpace(response.ErrorText) ? Properties.Resources.WriteCmdToRepeater : response.ErrorText;
                    OnCommandExecuted(res);
                    await Task.FromResult(res);
				},
                false);

                return Task.FromResult((string)null);
            },
                arg => 
                    m_data.ControlInfo != null &&
                    !m_data.ControlInfo.IsEmpty &&
                    (canExecute == null || canExecute()) &&
                    (!checkChanges || 
                    !RepeaterControlInfo.PropertyComparer.Equals(new RepeaterControlInfo(TargetChannelNo, m_data.ControlInfo.ChannelsList, TargetState, TargetPwrLevel, m_data.ControlInfo.RadioName), m_data.ControlInfo)) &&
                    !IsBusy);
        }

        /// <summary>
        /// Keeps TargetChannel pointing at the entry for TargetChannelNo after the list changes.
        /// Because that value matches the entry at the index, the setter doesn't mark a user edit.
        /// </summary>
        private void ChannelsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (TargetChannelNo > 0 && Channels.Count > 0 && Channels.Count >= TargetChannelNo)
            {
                TargetChannel = Channels[TargetChannelNo - 1];
            }
        }

        /// <summary>
        /// ControlInfo must not be null when this is called. The channel number is set before
        /// TargetChannel so that the setter's index check finds the matching entry and sets no
        /// flag.
        /// </summary>
        public void RefreshTargetState()
        {
            // Asks WPF to reevaluate CanExecute on all commands, since the pending-change state is
            // about to change.
            CommandManager.InvalidateRequerySuggested();

            TargetChannelNo = m_data.ControlInfo.ChannelNo;
            if (TargetChannelNo > 0 && Channels.Count > 0 && Channels.Count >= TargetChannelNo)
            {
                TargetChannel = Channels[TargetChannelNo - 1];
            }

            TargetPwrLevel = m_data.ControlInfo.PWRLevel;
            TargetState = m_data.ControlInfo.State;
            // Cleared last, so nothing assigned above leaves a pending edit flagged.
            m_targetStateHasChanges = false;
        }

        #endregion LOGIC

        #region RDAC Commands

        private IEnumerable<ActionInfo> CreateRdacCmds()
        {
            if (m_data.ControlInfo == null)
            {
                yield break;
            }

            yield return PrepareCmd(CreateResetCmd(), () => Properties.Resources.Instance.Cmd_Reboot, Icons.Icon_Watch_Menu_Reload);

            // At most one power entry is offered, the one opposite the current level. Unlike
            // PowerHIGHCommand and PowerLOWCommand, it carries no extra CanExecute predicate.
            if (m_data.ControlInfo.PWRLevel == TransmitPowerLevelValues.PWR_LVL_LOW)
            {
                yield return PrepareCmd(CreateWriteCmd(() => m_data.ControlInfo.State, () => TransmitPowerLevelValues.PWR_LVL_HIGH, () => m_data.ControlInfo.ChannelNo, false),
                                        () => Properties.Resources.Instance.Cmd_SetTransmitPowerHigh,
                                        Icons.Icon_Watch_Menu_power_high);
            }

            if (m_data.ControlInfo.PWRLevel == TransmitPowerLevelValues.PWR_LVL_HIGH)
            {
                yield return PrepareCmd(CreateWriteCmd(() => m_data.ControlInfo.State, () => TransmitPowerLevelValues.PWR_LVL_LOW, () => m_data.ControlInfo.ChannelNo, false),
                                        () => Properties.Resources.Instance.Cmd_SetTransmitPowerLow,
                                        Icons.Icon_Watch_Menu_power_low);
            }

            foreach (var chInfo in m_data.ControlInfo.ChannelsList)
            {
                var chId = chInfo.ChannelNo;
                if (chId == m_data.ControlInfo.ChannelNo)
                {
                    continue;
                }

                var name = chInfo.Name;
                yield return PrepareCmd(CreateWriteCmd(() => m_data.ControlInfo.State, () => m_data.ControlInfo.PWRLevel, () => chId, false),
                                        () => Properties.Resources.Instance.Cmd_ChangeChannel + name,
                                        Icons.Icon_Watch_Menu_channel);
            }
        }

        /// <summary>
        /// Failures at any step, from finding the server ancestor to executing the request, become
        /// ErrorText from the base exception's message, so callers always get a response object.
        /// IsBusy is reset in finally even on failure.
        /// </summary>
        private async Task<ResponseRdacCommand> DoRdacCommand(RdacCommandEventArgs args)
        {
            IsBusy = true;
            var result = new ResponseRdacCommand();

            try
            {
                DeviceServerWatch ds = this.FindAncestor<DeviceServerWatch>();

                result = await ds.ExecuteAsync<RequestRdacCommand, ResponseRdacCommand>(new RequestRdacCommand() { Args = args });
            }
            catch (Exception ex)
            {
                result.ErrorText = ex.GetBaseException().Message;
            }
            finally
            {
                IsBusy = false;
            }

            return result;
        }

        private ActionInfo PrepareCmd(AsyncCommand<string> cmd, Func<string> caption, DataTemplate icon)
        {
            // The caption is passed as a delegate, so ActionInfo reads the text rather than this
            // method.
            var item = new ActionInfo(
                command: cmd,
                caption: caption,
                iconTemplate: icon);
            return item;
        }

        private void OnCommandCompleted(object sender, CommandCompletedEventArgs e)
        {
            // Shows the result under the repeater's name on the main window; a null result shows
            // nothing.
            if (e.Result != null)
                Notifications.Show(()=>System.Windows.Application.Current.MainWindow, State.Name, e.Result);
        }

        #endregion RDAC Commands

        public override string ToString()
        {
            // Text for diagnostics, combining the CPS name, the site and peer ids, the master flag
            // and whether control info has loaded.
            return $"Repeater '{Diagnostic.CPSName}' {SiteId}.{PeerId} IsMaster={m_data.IsMaster} ControlInfo loaded: {IsControlInfoAvailable}";
        }
    }
}
