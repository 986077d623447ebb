/*
 * Builds the UI-side monitoring object for one data node, choosing the concrete class from the
 * node's DataType and, for CapMax elements, from its CapMaxType. Every object receives the shared
 * MonitoringNetwork. Many also receive context drawn from the parents list: a ServerWatch,
 * SystemGeneric or CapMax of exact type, the state names of parents, or values gathered by
 * visitors.
 */
using GALVETIX.Watch.Materials.Infrastructure.Logs;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;
using System;
using System.Collections.Generic;
using System.Linq; 

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
	public class UiFactory
	{
		private readonly MonitoringNetwork m_network;
		private readonly ILogService m_logger;

		public UiFactory(MonitoringNetwork network, ILogService logger)
		{
			m_network = network;
			m_logger = logger;
		}



		/// <summary>
		/// The casts rely on each DataType value matching the data's concrete class; a mismatch
		/// throws InvalidCastException. Unset and unlisted types throw InvalidOperationException.
		/// </summary>
		public IMonitoringObject CreateObject(IData data, IList<IData> parents)
		{
			var network = m_network;
			var logger = m_logger;
			switch (data.Type)
			{
				case DataType.ServerWatch:
					// ServerWatch is the only branch that goes through a builder, with a new
					// ServerWatchCommFactory, and the only one that passes the logger.
					return
						ServerWatchBuilderFromData.Init.With((GALVETIX.Watch.Objects.Rest.Data.ServerWatch)data)
							.With(network).
							With(new ServerWatchCommFactory()).
							With(logger)
							.Build();
				case DataType.Folder:
					return new FolderObject((Folder)data, network);
				case DataType.Repeater:
					// State names come from every parent that carries a state, in list order.
					// Select is lazy, so the names are read only when the receiving object
					// enumerates them.
					return new DeviceRepeater((MototrboRepeater)data, Get<SystemGeneric>(parents), Get<GALVETIX.Watch.Objects.Rest.Data.ServerWatch>(parents), parents.OfType<IDataWithState>().Select(x => x.State.Name), network);
				case DataType.RepeaterVirtual:
					return new DeviceRepeaterVirtual((RepeaterVirtual)data, Get<GALVETIX.Watch.Objects.Rest.Data.ServerWatch>(parents), Get<GALVETIX.Watch.Objects.Rest.Data.CapMax>(parents), network);
				case DataType.Peer:
					return new DeviceMototrboPeer((MototrboPeer)data, Get<SystemGeneric>(parents), Get<GALVETIX.Watch.Objects.Rest.Data.ServerWatch>(parents), parents.OfType<IDataWithState>().Select(x => x.State.Name), network);
				case DataType.SiteLE:
					return new SiteLEObject((SiteLE)data, network);
				case DataType.SystemGeneric:
					return new SystemObject((SystemGeneric)data, Get<GALVETIX.Watch.Objects.Rest.Data.ServerWatch>(parents), network);
				case DataType.User:
					return new UserObject((UserDto)data, network);
				case DataType.CapMax:
					return new DeviceCapMax((GALVETIX.Watch.Objects.Rest.Data.CapMax)data, Get<GALVETIX.Watch.Objects.Rest.Data.ServerWatch>(parents), network);
				// An element whose CapMaxType is not one of the four listed values throws instead
				// of getting a generic object.
				case DataType.CapMaxElement:
					{
						var elem = (CapMaxElement)data;
						switch(elem.CapMaxType)
						{ 
							case CapMaxElementType.CapMaxTc:
								return new DeviceCapMaxTc(elem, Get<GALVETIX.Watch.Objects.Rest.Data.CapMax>(parents), network);
							case CapMaxElementType.CapMaxDgw:
								return new DeviceCapMaxDgw(elem, Get<GALVETIX.Watch.Objects.Rest.Data.CapMax>(parents), network);
							case CapMaxElementType.CapMaxVgw:
								return new DeviceCapMaxVrc(elem, Get<GALVETIX.Watch.Objects.Rest.Data.CapMax>(parents), network);
							case CapMaxElementType.CapMaxRf:
								return new DeviceCapMaxElement(elem, Get<GALVETIX.Watch.Objects.Rest.Data.CapMax>(parents), network);
							default:
								throw new InvalidOperationException();
						} 
					}
				case DataType.CapMaxRfSite:
					return new DeviceCapMaxRfSite((CapMaxRfSite)data, Get<GALVETIX.Watch.Objects.Rest.Data.CapMax>(parents), network);
				case DataType.RoipGatewaySwift:
					return new DeviceRoIPGatewaySwiftAgent((RoIPSwiftAgent)data, Get<GALVETIX.Watch.Objects.Rest.Data.ServerWatch>(parents), network);
				case DataType.RepeaterSlot:
					// A channel key derived from the parents supplies the system, site and peer
					// ids, and the site and peer ids are converted to int by explicit cast. The
					// control-channel flag and the system and peer names are gathered from the
					// same parents.
					var key = ChannelKeyVisitor.Get(parents).Result;
					return new RepeaterSlotObj((RepeaterSlot)data, key.SysId.Value, GetShowControllChannel(parents), GetSysName(parents), GetPeerName(parents), (int)key.SiteId.Value, (int)key.PeerId.Value, parents.OfType<IDataWithState>().Select(x => x.State.Name), network);
				case DataType.EnterprisePM:
					return new DeviceEnterprisePM((EnterprisePM)data, network);
				case DataType.WatchPM:
					return new DeviceWatchPM((WatchPM)data, network);
				case DataType.Unset:
				default:
					throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Matches on the exact runtime type, so a parent whose class derives from T is not picked.
		/// When no parent matches, the cast of the missing value is what the constructors receive.
		/// </summary>
		private static T Get<T> (IEnumerable<IData> parents) where T : IData
		{ 
			return (T)parents.FirstOrDefault( x => x.GetType() == typeof(T));
		}

		/// <summary>
		/// Like GetPeerName below, hands the parents to a visitor and returns the name it
		/// collected.
		/// </summary>
		private static string GetSysName(IEnumerable<IData> parents)
		{
			var v = new SystemNameVisitor();
			v.Run(parents);
			return v.Name;
		}

		private static string GetPeerName(IEnumerable<IData> parents)
		{
			var v = new PeerNameVisitor();
			v.Run(parents);
			return v.Name;
		}

		/// <summary>
		/// One visitor instance is passed to every parent in turn, and Has is read only after all
		/// of them have been visited.
		/// </summary>
		private static bool GetShowControllChannel(IEnumerable<IData> parents)
		{
			var v = new HasControlChannelVisitor();
			foreach (var d in parents)
			{
				d.Accept(() => v);
			}
			return v.Has;
		}
	}
}
