/*
 * Holds MOTOTRBO peers, repeaters and RoIP gateways in dependency-property collections and filters
 * the peers through a default collection view over AllDevices. The view's predicate, AllFilters,
 * passes an item only if a predicate supplied through SetFilter accepts it. Unless
 * IsSoftwarePeersVisible is true, the item must also be a MonitoringPeer flagged as a hardware
 * repeater. Changes to the two visibility flags, SetFilter and UpdateTables each reinstall that
 * predicate so the view re-evaluates its items. Setting MonitoringNetwork unregisters the previous
 * network before registering the new one, and OnHide disposes the Unsubscribers entries and
 * empties all three collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Materials.Infrastructure.Tasks;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.TrboSystem;
using GALVETIX.Watch.UI.WPF.Framework.Collections;
using GALVETIX.Watch.UI.WPF.Helpers;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using Action = System.Action;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RdacView
{
	/// <summary>
	/// Interaction logic for RdacViewWidget
	/// </summary>
	public class RdacViewWidget : WatchWidget
	{
		#region Constants

		/// <summary>
		/// Period at which RefreshPeersUptime is rescheduled by PeriodicTaskFactory.
		/// </summary>
		private static readonly TimeSpan C_WORKTIME_INTERVAL = TimeSpan.FromSeconds(60);

		#endregion

		#region Fields

		/// <summary>
		/// Default view of the AllDevices collection created in the constructor. Filter is always
		/// set on this view, so if AllDevices is later replaced, the view still belongs to the
		/// first collection.
		/// </summary>
		private ICollectionView m_itemsView { get; set; }
		/// <summary>
		/// Predicate supplied by SetFilter; while it is null, AllFilters rejects every item, so the
		/// peer view stays empty until SetFilter is called.
		/// </summary>
		private Func<object, bool> m_filter;

		#endregion

		#region DependencyProperties

		/// <summary>
		/// Defaults to false, so only hardware repeaters pass HardwarePeerFilter until this is set;
		/// the change callback reinstalls the filter.
		/// </summary>
		public static readonly DependencyProperty IsSoftwarePeersVisibleProperty = DependencyProperty.Register("IsSoftwarePeersVisible", typeof(bool), typeof(RdacViewWidget),
																						new PropertyMetadata(false, OnIsSoftwarePeersVisibleProperty));

		public static readonly DependencyProperty IsPeersFromAllSystemsProperty = DependencyProperty.Register("IsPeersFromAllSystems", typeof(bool), typeof(RdacViewWidget),
																						new PropertyMetadata(false, OnIsPeersFromAllSystemsProperty));

		public static readonly DependencyProperty MonitoringNetworkProperty = DependencyProperty.Register("MonitoringNetwork", typeof(MonitoringNetwork), typeof(RdacViewWidget),
																						new PropertyMetadata(null, OnMonitoringNetworkChanged));

		public static readonly DependencyProperty ViewTypeProperty = DependencyProperty.Register("ViewType", typeof(RdacWidgetViewType), typeof(RdacViewWidget),
																						new PropertyMetadata(RdacWidgetViewType.AnyDevice));

		public static readonly DependencyProperty AllDevicesProperty = DependencyProperty.Register("AllDevices", typeof(AddRangeObservableCollection<DeviceMototrboPeer>), typeof(RdacViewWidget),
																						new PropertyMetadata(null));

		public static readonly DependencyProperty IsAllSelectedProperty = DependencyProperty.Register("IsAllSelected", typeof(bool), typeof(RdacViewWidget),
																						new PropertyMetadata(true));

		public static readonly DependencyProperty RepeatersAndAppsProperty = DependencyProperty.Register("RepeatersAndApps", typeof(AddRangeObservableCollection<DeviceRepeater>),
																						typeof(RdacViewWidget),
																						new PropertyMetadata(null));

		public static readonly DependencyProperty IsRepeatersAndAppsSelectedProperty = DependencyProperty.Register("IsRepeatersAndAppsSelected", typeof(bool), typeof(RdacViewWidget),
																						new PropertyMetadata(false));

		public static readonly DependencyProperty RoIPGatewaysProperty = DependencyProperty.Register("RoIPGateways", typeof(AddRangeObservableCollection<DeviceRoIPGatewaySwiftAgent>), typeof(RdacViewWidget),
			new PropertyMetadata(null));

		public static readonly DependencyProperty IsRoIpSelectedProperty = DependencyProperty.Register("IsRoIpSelected", typeof(bool), typeof(RdacViewWidget),
			new PropertyMetadata(false));

		#endregion

		#region Constructors

		public RdacViewWidget()
		{
			// The filtered view is over all MOTOTRBO devices; it must exist before the filter is set.
			AllDevices = new AddRangeObservableCollection<DeviceMototrboPeer>();
			// GetDefaultView returns the view shared by every binding to this same collection, so
			// the filter set here also applies to controls bound directly to AllDevices.
			m_itemsView = CollectionViewSource.GetDefaultView(AllDevices);

			// Called directly because the property keeps its default false and raises no change
			// callback; this installs AllFilters as the initial filter, and the argument values
			// are not read.
			OnIsSoftwarePeersVisibleProperty(false, true);

			// Schedules RefreshPeersUptime every 60000 ms, the 60-second constant converted to
			// whole milliseconds.
			PeriodicTaskFactory.Start(RefreshPeersUptime, (int)C_WORKTIME_INTERVAL.TotalMilliseconds);

			WidgetRepository.Default.Items.Add(this);

			// These two collections have no filtered view here; OnHide empties them together with
			// AllDevices.
			RepeatersAndApps = new AddRangeObservableCollection<DeviceRepeater>();
			RoIPGateways = new AddRangeObservableCollection<DeviceRoIPGatewaySwiftAgent>();
		}

		#endregion

		#region Properties

		public List<IDisposable> Unsubscribers { get; } = new List<IDisposable>();

		#region CopyToClipboard
		/// <summary>
		/// Static, so one command instance is shared by every widget; the command parameter is
		/// placed on the clipboard as text.
		/// </summary>
		public static ICommand CopyToClipboardCommand { get; private set; } = CommandHelper.Instance.NewCmd(obj =>
		{
			try
			{
				new SetClipboardHelper(DataFormats.Text, obj).Go();
			}
			catch (ExternalException ex)
			{
				// Only ExternalException is caught and logged, so clipboard failures of that type
				// do not reach the caller; other exceptions propagate.
				Envr.Logger.LogException(ex);
			}
		});
		#endregion

		public bool IsSoftwarePeersVisible
		{
			get { return (bool)GetValue(IsSoftwarePeersVisibleProperty); }
			set { SetValue(IsSoftwarePeersVisibleProperty, value); }
		}

		private static void OnIsSoftwarePeersVisibleProperty(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as RdacViewWidget)?.OnIsSoftwarePeersVisibleProperty((bool)e.NewValue, (bool)e.OldValue);
		}

		/// <summary>
		/// Both arguments are ignored: HardwarePeerFilter reads IsSoftwarePeersVisible directly,
		/// and reassigning Filter makes the view run AllFilters over every item again.
		/// </summary>
		private void OnIsSoftwarePeersVisibleProperty(bool newValue, bool oldValue)
		{
			m_itemsView.Filter = AllFilters;
		}

		public bool IsPeersFromAllSystems
		{
			get { return (bool)GetValue(IsPeersFromAllSystemsProperty); }
			set { SetValue(IsPeersFromAllSystemsProperty, value); }
		}

		private static void OnIsPeersFromAllSystemsProperty(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var widget = d as RdacViewWidget;
			// Reinstalls the filter so the view re-evaluates its items after the flag changes; d
			// is type-checked because the callback is static.
			if (widget != null) widget.m_itemsView.Filter = widget.AllFilters;
		}

		public MonitoringNetwork MonitoringNetwork
		{
			get { return (MonitoringNetwork)GetValue(MonitoringNetworkProperty); }
			set { SetValue(MonitoringNetworkProperty, value); }
		}

		private static void OnMonitoringNetworkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var widget = d as RdacViewWidget;
			if (widget == null)
				return;

			// The old network is unregistered before the new one is registered; a null on either
			// side skips that step, so clearing the property only unregisters.
			if (e.OldValue != null)
				widget.Unregister((MonitoringNetwork)e.OldValue);
			if (e.NewValue != null)
				widget.Register((MonitoringNetwork)e.NewValue);
		}

		public RdacWidgetViewType ViewType
		{
			get { return (RdacWidgetViewType)GetValue(ViewTypeProperty); }
			set { SetValue(ViewTypeProperty, value); }
		}


		/// <summary>
		/// Все устройства MOTOTRBO.
		/// </summary>
		public AddRangeObservableCollection<DeviceMototrboPeer> AllDevices
		{
			get { return (AddRangeObservableCollection<DeviceMototrboPeer>)GetValue(AllDevicesProperty); }
			set { SetValue(AllDevicesProperty, value); }
		}

		/// <summary>
		/// Все ли устройства MOTOTRBO нужно отображать.
		/// </summary>
		public bool IsAllSelected
		{
			get { return (bool)GetValue(IsAllSelectedProperty); }
			set { SetValue(IsAllSelectedProperty, value); }
		}

		/// <summary>
		/// Все репитеры.
		/// </summary>
		public AddRangeObservableCollection<DeviceRepeater> RepeatersAndApps
		{
			get { return (AddRangeObservableCollection<DeviceRepeater>)GetValue(RepeatersAndAppsProperty); }
			set { SetValue(RepeatersAndAppsProperty, value); }
		}

		public bool IsRepeatersAndAppsSelected
		{
			get { return (bool)GetValue(IsRepeatersAndAppsSelectedProperty); }
			set { SetValue(IsRepeatersAndAppsSelectedProperty, value); }
		}

		public AddRangeObservableCollection<DeviceRoIPGatewaySwiftAgent> RoIPGateways
		{
			get => (AddRangeObservableCollection<DeviceRoIPGatewaySwiftAgent>)GetValue(RoIPGatewaysProperty);
			set => SetValue(RoIPGatewaysProperty, value);
		}

		public bool IsRoIpSelected
		{
			get => (bool)GetValue(IsRoIpSelectedProperty);
			set => SetValue(IsRoIpSelectedProperty, value);
		}

		#endregion

		#region Methods

		public override void OnHide()
		{
			base.OnHide();

			// Each entry in Unsubscribers is disposed before the collections are emptied; clearing
			// AllDevices also empties the filtered view.
			foreach (IDisposable us in Unsubscribers)
				us.Dispose();

			AllDevices.Clear();
			RepeatersAndApps.Clear();
			RoIPGateways.Clear();
		}

		internal void UpdateTables(MonitoringPeer master, params MonitoringPeer[] activePeers)
		{
			var list = new List<MonitoringPeer> { master };
			list.AddRange(activePeers);

			// Reinstalling the filter makes the view re-evaluate all of its items.
			m_itemsView.Filter = AllFilters;
		}

		public void SetFilter(Func<object, bool> filter)
		{
			// Stores the predicate that AllFilters consults, then reinstalls the filter so the
			// view refreshes at once; passing null makes every item fail.
			m_filter = filter;

			m_itemsView.Filter = AllFilters;
		}

		#endregion

		#region Private Methods

		private void Register(MonitoringNetwork mn)
		{
		}

		private void Unregister(MonitoringNetwork mn)
		{
		}

		private void RefreshPeersUptime()
		{
		}

		private bool AllFilters(object item)
		{
			// Both the supplied predicate and HardwarePeerFilter must pass, and HardwarePeerFilter
			// is not called when m_filter rejects the item. Example: with IsSoftwarePeersVisible
			// false, an item accepted by m_filter that is not a hardware MonitoringPeer is hidden.
			if (m_filter != null && m_filter(item) && HardwarePeerFilter(item))
			{
				return true;
			}

			return false;
		}

		private bool HardwarePeerFilter(object item)
		{
			// When software peers are visible every item passes, including items that are not a
			// MonitoringPeer.
			if (IsSoftwarePeersVisible) return true;

			// Otherwise only a MonitoringPeer whose IsHardwareRepeater is true passes; any other
			// type, or null, fails.
			var itemAsMonitoringPeer = item as MonitoringPeer;
			if (itemAsMonitoringPeer != null && itemAsMonitoringPeer.IsHardwareRepeater)
			{
				return true;
			}

			return false;
		}

		#endregion

	}
}
