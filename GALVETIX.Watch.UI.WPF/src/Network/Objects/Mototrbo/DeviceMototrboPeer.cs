/*
 * Wraps a MOTOTRBO peer record as a monitoring-map object, reading its identifiers from the peer
 * and its system data. The constructor subscribes to the peer state's property changes and turns
 * each one into the StateChangedEvent routed message. The same message is sent once after the load
 * send, and a disconnect marks any health record as disconnected. Visitors see the object twice:
 * first as a region holder, then as a peer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using static GALVETIX.Watch.UI.WPF.Network.Objects.Network.RouteStrategy;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo
{
	using ServerWatch = GALVETIX.Watch.Objects.Rest.Data.ServerWatch;

	public class DeviceMototrboPeer : MonitoringObject, IRegionsHolder
	{
		/// <summary>
		/// Routed to all children; raised on every peer state property change and after the load
		/// send.
		/// </summary>
		public static readonly RoutedMessage StateChangedEvent = new RoutedMessage("DeviceMototrboPeerStateChanged", AllChildren, typeof(RoutedMessageHandler), typeof(DeviceMototrboPeer));

		#region fields

		protected internal readonly MototrboPeer m_peer;

		#endregion

		#region public properties

		public ServerWatch ServerData { get; }
		public SystemGeneric SystemData { get; }
		public int SiteId => m_peer.SiteId;
		public int PeerId => m_peer.PeerId;
		public WatchSystemType SystemType => SystemData.Info.Type;
		public PeerType Type => m_peer.Subtype;
		public string Owner => SystemData.State.Name;
		public int Protocol => m_peer.Protocol;

		public ObservableCollection<IRegion> InboundRegions { get; } = new ObservableCollection<IRegion>();

		public ObservableCollection<IRegion> OutboundRegions { get; } = new ObservableCollection<IRegion>();

		#endregion

		#region construction

		/// <summary>
		/// The data object supplies both the base object's state and the peer fields, and
		/// parentsNames feeds into the sorting name.
		/// </summary>
		public DeviceMototrboPeer(MototrboPeer data, SystemGeneric system, ServerWatch server, IEnumerable<string> parentsNames, MonitoringNetwork network)
			: base(data, data.State, network)
		{
			m_peer = data;
			SystemData = system;
			ServerData = server;
			NameForSorting = GetSortingName(State.Name, parentsNames);

			m_peer.State.PropertyChanged += state_PropertyChanged;
		}

		#endregion

		#region public methods

		public override void Accept(Func<IMonObjectVisitor> factory)
		{
			// Each visit gets a fresh visitor from the factory, so the region-holder pass and the
			// peer pass do not share visitor state.
			factory.Invoke().Visit((IRegionsHolder)this);
			factory.Invoke().Visit(this);
		}

		protected override void OnLoad(object sender, EventArgs e)
		{
			base.OnLoad(sender, e);
		}

		protected override void OnLoadSend(object sender,EventArgs e)
		{
			base.OnLoadSend(sender, e);
			// Sends a state notification after loading even when no state property has changed.
			RaiseStateChanged();
		}

		public override void Dispose()
		{
			base.Dispose();
		}


		#endregion

		#region non public methods

		private void state_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			RaiseStateChanged();
		}

		public override void OnDisconnect()
		{
			base.OnDisconnect();

			// Health can be null, so the status is set only when a health record exists.
			if (m_peer.Health != null)
				m_peer.Health.HealthClientConnectionStatus = ConnectionStatus.Disconnected;
		}

		private void RaiseStateChanged()
		{
			RaiseEvent(new RoutedMessageArgs(StateChangedEvent));
		}

		public override string ToString()
		{
			// For site 3 and peer 12, the text ends with "3.12".
			return nameof(DeviceMototrboPeer) + $": {SystemType}.{Type} {Owner} {SiteId}.{PeerId}";
		}

		#endregion
	}
}
