/*
 * Collects a connection entry for each DeviceServerWatch reached by a visit, pairing its
 * connection info with the object and a connect delegate for the caller to run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Visitors
{
	public class ConnectionVisitor : MonObjectVisitor
	{
		public IEnumerable<Item> Run(ITree<IMonitoringObject> tree)
		{
			// Only the tree's direct children receive Accept.
			foreach (var node in tree.DirectChildren.Nodes)
			{
				node.Data.Accept(() => this);
			}

			// m_items is never cleared, so a second Run on the same instance returns entries from
			// both runs; AsReadOnly wraps the live list rather than copying it.
			return m_items.AsReadOnly();
		}

		public IEnumerable<Item> Run(IMonitoringObject obj)
		{
			obj.Accept(() => this);

			return m_items.AsReadOnly();
		}

		public override void Visit(DeviceServerWatch obj)
		{
			// CreateConnectTask is called here, but the delegate it returns is only stored, for
			// whoever runs Item.Connect.
			m_items.Add(new Item(obj.ConnectionInfo, obj, obj.CreateConnectTask()));
		}

		private readonly List<Item> m_items = new List<Item>();

		public class Item
		{
			public ConnectionInfo Connection { get; }

			public IMonitoringObject Element { get; }

			public Func<Task> Connect { get; }

			public Item(ConnectionInfo connection, IMonitoringObject element, Func<Task> connect)
			{
				Connection = connection;
				Element = element;
				Connect = connect;
			}
		}
	}
}
