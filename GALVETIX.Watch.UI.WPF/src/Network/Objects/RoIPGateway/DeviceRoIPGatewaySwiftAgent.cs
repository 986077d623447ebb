/*
 * Represents a RoIP gateway Swift agent on the monitoring map, mirroring its input and output pins
 * into bindable lists and on/off counts. The pin lists are rebuilt from the agent's IO state at
 * construction and on each data change, and cleared on disconnect. While a tooltip that contains a
 * pulse graph is open, the object subscribes to the network's pulse tick and, on each tick, adds a
 * render item built from the graph and the agent's message feed. It can also send a reset request
 * through its DeviceServerWatch ancestor and look up the name of its current channel.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Commands.StationProxy;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.UI.WPF.Tooltips;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway
{
    public class DeviceRoIPGatewaySwiftAgent : MonitoringObject, IRegionsHolder
    {
        private readonly RoIPSwiftAgent m_data;
        private string m_stationName;

        public ObservableCollection<IRegion> InboundRegions { get; } = new ObservableCollection<IRegion>();
        public ObservableCollection<IRegion> OutboundRegions { get; } = new ObservableCollection<IRegion>();
        public ObservableCollection<SwiftAgentChannel> Channels { get; } = new ObservableCollection<SwiftAgentChannel>();
        public Guid Id => m_data.Id;
        public ObservableCollection<PinListRecord> Inputs = new ObservableCollection<PinListRecord>();
        public ObservableCollection<PinListRecord> Outputs = new ObservableCollection<PinListRecord>();
        public GALVETIX.Watch.Objects.Rest.Data.ServerWatch ServerData { get; }

        /// <summary>
        /// StationName, OffPinsCount and OnPinsCount raise PropertyChanged only when the value
        /// actually changes.
        /// </summary>
        public string StationName
        {
            get { return m_stationName; }
            set
            {
                if (value != m_stationName)
                {
                    m_stationName = value;
                    OnPropertyChanged();
                }
            }
        }

        private int m_offPinsCount;
        public int OffPinsCount
        {
            get { return m_offPinsCount; }
            set
            {
                if (value != m_offPinsCount)
                {
                    m_offPinsCount = value;
                    OnPropertyChanged();
                }
            }
        }

        private int m_onPinsCount;
        public int OnPinsCount
        {
	        get { return m_onPinsCount; }
	        set
	        {
                if(value != m_onPinsCount)
                {
                    m_onPinsCount = value;
                    OnPropertyChanged();
                }
	        }
        }

		/// <summary>
		/// UpdateIo fills the pin lists before ServerData is set; the sort name combines the
		/// agent's state name with the owning server's state name.
		/// </summary>
		public DeviceRoIPGatewaySwiftAgent(RoIPSwiftAgent data, GALVETIX.Watch.Objects.Rest.Data.ServerWatch server, MonitoringNetwork network) : base(data, data.State, network)
        {
            m_data = data;
            UpdateIo(data.Info.IO);
            ServerData = server;
            NameForSorting = GetSortingName(State.Name, new[] { server.State.Name });
        }

        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }

        public override void Dispose()
        {
            // Dropping the graph and feed makes any later pulse tick return early instead of
            // rendering.
            m_graph = null;
            m_feed = null;
            base.Dispose();
        }

        public override void OnDisconnect()
        {
	        // After the base disconnect, the info is reset and all pin and channel data cleared,
	        // so bound views show empty lists and zero counts until new data arrives.
	        base.OnDisconnect();
            m_data.Info?.Reset();
            Channels.Clear();
            Inputs.Clear();
            Outputs.Clear();
            OnPinsCount = 0;
            OffPinsCount = 0;
        }

        public override void OnDataChanging(IData newData)
        {
	        base.OnDataChanging(newData);
            // The cast throws InvalidCastException if the new data is not a RoIPSwiftAgent.
            UpdateIo(((RoIPSwiftAgent)newData).Info.IO);
        }

        protected override void OnTooltipOpened(object x)
        {
	        base.OnTooltipOpened(x);
			var graphBlock = FindPulseGraphBlock(x);
	        // Nothing is subscribed if the tooltip content holds no pulse graph.
	        if (graphBlock != null)
            {
                m_graph = graphBlock.Graph;
				// Removing the handler before adding it keeps exactly one subscription even if the
				// tooltip opens again without closing.
				Network.PulseTimerTick -= Network_PulseTimerTick;
	            Network.PulseTimerTick += Network_PulseTimerTick;
	            
				// Running the feed visitor on this object alone yields at most one key, (agent Id,
				// 0, 0, 0); there is none if the agent's client status is NoLicense, and then no
				// feed is fetched.
				var visitor = new MessageFeedVisitor();
				visitor.Run(new[] { this }, null);
				if (visitor.ChannelKeys.Any())
				{
					m_feed = Network.GetMessageFeed(visitor.ChannelKeys[0]);
				}
			}
        }

        protected override void OnTooltipClosed()
        {
	        base.OnTooltipClosed();
			Network.PulseTimerTick -= Network_PulseTimerTick;

			m_graph = null;
			m_feed = null;
        }

        private void Network_PulseTimerTick(object sender, NetworkPulseEventArgs e)
        {
			// Skips the tick unless both a graph and a feed are present, that is, between a
			// tooltip open that found both and the next close or dispose.
			if (m_graph == null || m_feed == null)
			{
				return;
			}

			e.Items.Add(PrepareRenderItem(m_graph, m_feed, e.Now));
		}

		public async Task<ResponseSwiftResetCommand> DoResetCommand()
        {
            var responseCommand = new ResponseSwiftResetCommand();
            try
            {
                // FindAncestor locates the owning server object, which executes the request
                // carrying this agent's Id.
                responseCommand = await this.FindAncestor<DeviceServerWatch>().ExecuteAsync<RequestSwiftResetCommand, ResponseSwiftResetCommand>(new RequestSwiftResetCommand() { SwiftId = m_data.Id });
            }
            catch (Exception e)
            {
                // Any failure is reported through ErrorText on the response created up front,
                // using the innermost exception's message, so callers get a response instead of an
                // exception.
                responseCommand.ErrorText = e.GetBaseException().Message;
            }

            return responseCommand;
        }

        public string GetChannelName()
        {
            var data = Data as RoIPSwiftAgent;
            if (data == null || data.Info == null)
                return GALVETIX.Watch.Objects.Properties.Resources.NoData;
            // A channel matches only if its Id equals Info.ChannelNo and its ZoneId equals
            // Info.ZoneNo; ChannelNo 3 with ZoneNo 1 picks the channel with Id 3 in zone 1. No
            // match, or a null name, falls back to NoData.
            var channel = Channels.FirstOrDefault(x => x.Id == data.Info.ChannelNo && x.ZoneId == data.Info.ZoneNo);
            return channel?.Name ?? GALVETIX.Watch.Objects.Properties.Resources.NoData;
        }

		/// <summary>
		/// Set while a tooltip with a pulse graph is open and cleared on close and dispose; the
		/// pulse handler reads both.
		/// </summary>
		private PulseGraph m_graph;
		private IMessageFeed<LogRecord> m_feed;

		private void UpdateIo(StationIOState source)
        {
            // The lists are cleared first, so a null source leaves them empty; the counts are
            // recomputed only when a source exists.
            Inputs.Clear();
            Outputs.Clear();
            if (source == null) return;
            foreach (var rec in source.Input)
            {
                // Each pin becomes a record named after its key, with ValueName ON or OFF taken
                // from its boolean value.
                Inputs.Add(new PinListRecord()
                {
                    Id = rec.Key,
                    Name = $"{rec.Key}",
                    Value = rec.Value,
                    ValueName = (rec.Value ? "ON" : "OFF")
                });
            }
            foreach (var rec in source.Output)
            {
                Outputs.Add(new PinListRecord()
                {
                    Id = rec.Key,
                    Name = $"{rec.Key}",
                    Value = rec.Value,
                    ValueName = (rec.Value ? "ON" : "OFF")
                });
            }
            //Status
            OnPinsCount = source.Input.Count(el => el.Value) + source.Output.Count(el => el.Value);
            // Counts span both directions: inputs {1: on, 2: off} and outputs {1: on} give
            // OnPinsCount 2 and OffPinsCount 1.
            OffPinsCount = source.Input.Count(el => !el.Value) + source.Output.Count(el => !el.Value);
        }
    }
}
