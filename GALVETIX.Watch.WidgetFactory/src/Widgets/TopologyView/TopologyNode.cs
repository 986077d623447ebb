/*
 * Wraps one tree node as a view model for the topology diagram. It mirrors the node's IsChecked
 * state into visibility and notifies a callback when that changes. It records whether the node is
 * a site, holds parent, child and peer links, and gives each node a slot count for sizing the
 * tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Mvvm;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects;

namespace GALVETIX.Watch.WidgetFactory.Widgets.TopologyView
{
	public class TopologyNode : BindableBase
	{
		bool? _isVisible = true;

		public bool? IsVisible
		{
			get => _isVisible;
			set
			{
				// Visibility is computed from IsVisible, so a bindable change to it must also be
				// announced.
				if (SetValue(ref _isVisible, value))
					RaisePropertyChanged("Visibility");
			}
		}

		public Visibility Visibility
		{
			get
			{
				if (_isVisible == false)
				{
					// Hidden keeps the element's layout space and Collapsed removes it. A hidden
					// node with no Site therefore still occupies its place, while one attached to
					// a site collapses.
					return Site == null ? Visibility.Hidden : Visibility.Collapsed;
				}

				return Visibility.Visible;
			}
		}

		public Action NodeVisibilityCallback { get; set; }
		double _zoom = 1;

		public double Zoom
		{
			get => _zoom;
			set => SetValue(ref _zoom, value);
		}

		INode<IMonitoringObject> item;

		public INode<IMonitoringObject> Item
		{
			get => item;
			set
			{
				item = value;
				// IsSite is set once from the component type when Item is assigned. Later changes
				// to the data do not update it.
				IsSite = Component is SiteLE || Component is CapMaxRfSite;
				((INotifyPropertyChanged) Item).PropertyChanged += NodePropertyChanged;
			}
		}

		private void NodePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsChecked")
			{
				// Copies the tree checkbox into IsVisible, then lets the owner react, for example
				// by relaying out the diagram.
				IsVisible = Item.IsChecked;
				NodeVisibilityCallback?.Invoke();
			}
		}

		public IData Component => Item.Data.Data;

		public bool IsSite { get; private set; }
		public WatchKey ItemKey { get; set; }
		public IList<TopologyNode> ChildNodes { get; } = new List<TopologyNode>();
		public TopologyConnector ParentLink { get; set; }

		public TopologyNode Parent => ParentLink?.Parent;

		public IList<TopologyNode> Peers { get; set; } = new System.Collections.ObjectModel.ObservableCollection<TopologyNode>();

		public TopologyNode Site { get; set; }

		public bool ContainsMonitoringObject(IMonitoringObject mo)
		{
			if (Item.Data == mo)
			{
				return true;
			}

			// Only site nodes look through their peers; other nodes match only their own data.
			return IsSite && Peers.Any(p => p.Item.Data == mo);
		}

		public void RemovePeer(IMonitoringObject mo)
		{
			for (int i = 0; i < Peers.Count; i++)
			{
				if (Peers[i].Item.Data == mo)
				{
					// Only the first matching peer is removed.
					Peers.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// A leaf uses one slot. A parent uses its children's slots plus one gap between each pair,
		/// so children with 1, 1 and 2 slots give 4 + 2 = 6.
		/// </summary>
		public int SlotCount => ChildNodes.Count == 0 ? 1 : ChildNodes.Sum(c => c.SlotCount) + ChildNodes.Count - 1;
		public Point Position { get => _position; set => SetValue(ref _position, value); }
		public bool IsNew { get => _isNew;
			set => SetValue(ref _isNew, value); }
		public bool IsFocused { get => _isFocused;
			set => SetValue(ref _isFocused, value); }
		public bool IsDeleted { get; set; }

		private bool _isNew;
		private bool _isFocused;
		private Point _position;
	}
}
