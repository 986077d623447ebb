/*
 * Keeps a dashboard for the system picked in the navigator. It shows two tree maps, one counting
 * radios per site and one per group, plus a radio grid, live counters with history series, and
 * child devices sorted into severity lists. Selecting a system subscribes this control to that
 * system's dashboard feeds on the network's first server. Replies and pushed updates pass through
 * the same handlers, which marshal onto the UI thread and drop data for any system that is no
 * longer selected. SetData rebuilds both tree maps and merges them into the view model so existing
 * items and the selection survive. SetLiveData refreshes the counters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.TreeMap;
using DevExpress.Xpf.WindowsUI;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using GALVETIX.Common;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Controls;
using GALVETIX.Grid.WPF;
using GALVETIX.Time;
using GALVETIX.Watch.Materials;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Dashboard;
using GALVETIX.Watch.Objects.Config.Ranges;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Reports;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Controls.TreeMap;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView;
using ComboBox = DevExpress.Xpf.Editors.ComboBoxEdit;
using ProgressBar = DevExpress.Xpf.Editors.ProgressBarEdit;
using TreeMapControl = GALVETIX.Watch.UI.WPF.Controls.TreeMap.TreeMapControl;
using RadioInfo = GALVETIX.Watch.UI.WPF.Controls.TreeMap.RadioInfo;
using System.Windows.Forms;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Dashboard
{
	/// <summary>
	/// Дашбоард
	/// </summary>
	public class DashboardWidget : WatchWidgetWithConnection
	{
		/// <summary>
		/// The Vm whose PropertyChanged this control is subscribed to, kept so the Vm callback can
		/// unsubscribe it when Vm is replaced.
		/// </summary>
		private DashboardWidgetVm m_privVm;

		/// <summary>
		/// Template rows and columns, and below them the template parts, are looked up in
		/// OnApplyTemplate. Any of them may be null when the template lacks that part, so every use
		/// goes through a null check.
		/// </summary>
		private RowDefinition m_firstRow;
		private RowDefinition m_bottomRow;

		private ColumnDefinition m_firstColumn;
		private ColumnDefinition m_rightColumn;

		private TreeMapControl m_perSitesTreeMap;
		private TreeMapControl m_perGroupsTreeMap;

		private XGridControl m_grid;
		private FilterTextBox m_searchTb;
		private ToggleButton m_searchButton;

		/// <summary>
		/// Id-to-name maps filled from each DataSlice. Entries are added or overwritten and never
		/// removed, so a name sent once keeps applying to later slices that omit it.
		/// </summary>
		private Dictionary<int, string> m_radioAliases = new Dictionary<int, string>();
		private Dictionary<int, string> m_groupAliases = new Dictionary<int, string>();
		private Dictionary<int, string> m_siteAliases = new Dictionary<int, string>();

		/// <summary>
		/// Generation time of the last DataSlice applied. It is null until the first one arrives,
		/// and CanReload and LastUpdateDelta are both measured from it.
		/// </summary>
		private DateTimeEx? m_lastUpdateTime;

		/// <summary>
		/// Count per site id and per group id shown in the previous update. SetData subtracts these
		/// from the new counts to get each tile's Diff, then replaces them with the counts it just
		/// showed.
		/// </summary>
		private Dictionary<int, int> m_privSites;
		private Dictionary<int, int> m_privGroups;
		/// <summary>
		/// How many sites and groups were folded into the catch-all tile last time; this feeds that
		/// tile's Diff.
		/// </summary>
		private int m_privOtherSites;
		private int m_privOtherGroups;

		/// <summary>
		/// The default DashboardWidgetVm in this metadata is a single instance shared by every
		/// widget that never sets Vm. WPF does not run the callback for a default value, so
		/// PrivVmOnPropertyChanged is wired only once Vm is assigned. The callback moves the
		/// subscription from the previous Vm to the new one and resets its tree map selection.
		/// </summary>
		public static readonly DependencyProperty VmProperty = DependencyProperty.Register(
			nameof(Vm), typeof(DashboardWidgetVm), typeof(DashboardWidget), new PropertyMetadata(new DashboardWidgetVm(),
				(o, args) =>
				{
					var map = (DashboardWidget) o;
					if (map.m_privVm != null) map.m_privVm.PropertyChanged -= map.PrivVmOnPropertyChanged;
					if (map.Vm != null) map.Vm.PropertyChanged += map.PrivVmOnPropertyChanged;
					map.Vm?.ResetSelectedItem();
					map.m_privVm = map.Vm;
				}));
		public DashboardWidgetVm Vm
		{
			get { return (DashboardWidgetVm)GetValue(VmProperty); }
			set { SetValue(VmProperty, value); }
		}

		/// <summary>
		/// Reacts to view-model changes. A layout or visibility toggle resets the grid sizes, a new
		/// search pattern runs the search, and a replaced tree map collection drops a selection
		/// that is no longer part of it.
		/// </summary>
		private void PrivVmOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (nameof(DashboardWidgetVm.IsVerticalTreeMapsLayout).Equals(e.PropertyName)
				|| nameof(DashboardWidgetVm.ShowRadiosPerSite).Equals(e.PropertyName)
				|| nameof(DashboardWidgetVm.ShowRadiosPerGroup).Equals(e.PropertyName))
			{
				// ClearValue removes any local height or width, for example one left by resizing,
				// so the sizes from the template apply again after the layout changes.
				m_firstRow?.ClearValue(RowDefinition.HeightProperty);
				m_bottomRow?.ClearValue(RowDefinition.HeightProperty);

				m_firstColumn?.ClearValue(ColumnDefinition.WidthProperty);
				m_rightColumn?.ClearValue(ColumnDefinition.WidthProperty);
			}
			else if (nameof(DashboardWidgetVm.SearchPattern).Equals(e.PropertyName))
				ExecuteSearch();
			else if (nameof(DashboardWidgetVm.RadiosPerSitesData).Equals(e.PropertyName))
			{
				// For the sites data the selection is reset when it is null or missing from the
				// new collection. So a null selection is reset too.
				var selected = Vm.SelectedTreeMapItem;
				if (selected == null || !Vm.RadiosPerSitesData.Contains(selected))
					Vm.ResetSelectedItem();
			}
			else if (nameof(DashboardWidgetVm.RadiosPerGroupsData).Equals(e.PropertyName))
			{
				// For the groups data only a group item (IsSite false) can be dropped. A null
				// selection makes the test false and is left alone, and so is a site item.
				var selected = Vm.SelectedTreeMapItem;
				if (selected?.IsSite == false && !Vm.RadiosPerGroupsData.Contains(selected))
					Vm.ResetSelectedItem();
			}
		}

		/// <summary>
		/// Список систем
		/// </summary>
		public ObservableCollection<IMonitoringObject> Systems
		{
			get { return (ObservableCollection<IMonitoringObject>)GetValue(SystemsProperty); }
			set { SetValue(SystemsProperty, value); }
		}
		/// <summary>
		/// Устройство, выбранное в Навигаторе
		/// </summary>
		public IMonitoringObject SelectedSystem
		{
			get { return (IMonitoringObject) GetValue(SelectedSystemProperty); }
			set { SetValue(SelectedSystemProperty, value); }
		}

		/// <summary>
		/// Обработчик вызывается при переподключении клиента к серверу
		/// </summary>
		private async void ClientOnClientConnected(object sender, GALVETIX.Shared.Network.ConnectionEventArgs e)
		{
			// Also runs directly from the SelectedSystem callback when the client is already
			// connected. It loads ranges, then dashboard data, then live data, and pushes each
			// result through the same handler the server events use. Any exception is logged
			// rather than thrown, because an async void handler has no caller that could catch it.
			try
			{
				// SelectedSystem is a dependency property, so it is read on the UI thread. This
				// handler may be raised from a network thread.
				WatchKey? wid = null;
				Dispatcher.Invoke(() => { wid = SelectedSystem?.Data?.Wid; });

				if (wid == null) return;

				var client = (GALVETIX.Watch.ClientAPI.Client) sender;

				var rangeSet = client.LoadPnRangeSet();
				ClientOnPnRangesChanged(client, rangeSet);

				// Passes false here, while the SelectedSystem callback passes true for the system
				// being left. The returned snapshot is applied at once instead of waiting for a
				// push.
				var disSystemRes = await client.ChangeDashboardSubscription(wid.Value, false, CancellationToken.None);
				ClientOnDashboardDataReceived(client, new ValueTuple<WatchKey, DataSlice>(disSystemRes.System, disSystemRes.Data));

				var disSystemLdRes = await client.ChangeDashboardLiveDataSubscription(wid.Value, false, CancellationToken.None);
				ClientOnDashboardLiveDataReceived(client, new ValueTuple<WatchKey, LiveData>(disSystemLdRes.System, disSystemLdRes.Data));
			}
			catch (Exception ex)
			{
				Envr.Logger.LogException(ex);
			}
		}
		/// <summary>
		/// Обработчик вызывается при получении из сервера данных дашбоарда
		/// </summary>
		private void ClientOnDashboardDataReceived(object sender, (WatchKey System, DataSlice data) e)
		{
			// Both data handlers check the key on the UI thread against the current selection. A
			// late reply for a system the user has already left is discarded, and so is any data
			// when nothing is selected.
			Dispatcher.Invoke(() =>
			{
				var system = e.System;
				var wid = SelectedSystem?.Data?.Wid;
				if (wid != null && system == wid)
					SetData(e.data);
			});
		}
		/// <summary>
		/// Обработчик вызывается при получении из сервера данных live-части дашбоарда
		/// </summary>
		private void ClientOnDashboardLiveDataReceived(object sender, (WatchKey System, LiveData data) e)
		{
			Dispatcher.Invoke(() =>
			{
				var system = e.System;
				var wid = SelectedSystem?.Data?.Wid;
				if (wid != null && system == wid)
					SetLiveData(e.data);
			});
		}
		/// <summary>
		/// Обработчик вызывается при получении из сервера диапазонов TN и PN
		/// </summary>
		private void ClientOnPnRangesChanged(object sender, RangeSet e)
		{
			// Replaces the whole RangeSet view model on the UI thread each time the server sends
			// TN and PN ranges.
			Dispatcher.Invoke(() => RangeSet = new RangeSetVm(e));
		}
		public ObservableCollection<IMonitoringObject> SelectedMonObjChildren
		{
			get { return (ObservableCollection<IMonitoringObject>)GetValue(SelectedMonObjChildrenProperty); }
			set { SetValue(SelectedMonObjChildrenProperty, value); }
		}
		public ObservableCollection<IMonitoringObject> NormalItems
		{
			get { return (ObservableCollection<IMonitoringObject>)GetValue(NormalItemsProperty); }
			set { SetValue(NormalItemsProperty, value); }
		}
		public ObservableCollection<IMonitoringObject> OfflineItems
		{
			get { return (ObservableCollection<IMonitoringObject>)GetValue(OfflineItemsProperty); }
			set { SetValue(OfflineItemsProperty, value); }
		}
		public ObservableCollection<IMonitoringObject> InformationItems
		{
			get { return (ObservableCollection<IMonitoringObject>)GetValue(InformationItemsProperty); }
			set { SetValue(InformationItemsProperty, value); }
		}
		public ObservableCollection<IMonitoringObject> MinorItems
		{
			get { return (ObservableCollection<IMonitoringObject>)GetValue(MinorItemsProperty); }
			set { SetValue(MinorItemsProperty, value); }
		}
		public ObservableCollection<IMonitoringObject> MajorItems
		{
			get { return (ObservableCollection<IMonitoringObject>)GetValue(MajorItemsProperty); }
			set { SetValue(MajorItemsProperty, value); }
		}
		public ObservableCollection<IMonitoringObject> RedundantItems
		{
			get { return (ObservableCollection<IMonitoringObject>)GetValue(RedundantItemsProperty); }
			set { SetValue(RedundantItemsProperty, value); }
		}
		public ObservableCollection<IMonitoringObject> UnlicensedItems
		{
			get { return (ObservableCollection<IMonitoringObject>)GetValue(UnlicensedItemsProperty); }
			set { SetValue(UnlicensedItemsProperty, value); }
		}
		public SeverityType WorstSelectedMonObjChildrenAlarm
		{
			get { return (SeverityType)GetValue(WorstSelectedMonObjChildrenAlarmProperty); }
			set { SetValue(WorstSelectedMonObjChildrenAlarmProperty, value); }
		}
		/// <summary>
		/// Whole seconds between the two latest slice generation times, or null when that gap is
		/// one second or less or when there was no earlier slice.
		/// </summary>
		public int? LastUpdateDelta
		{
			get { return (int?)GetValue(LastUpdateDeltaProperty); }
			set { SetValue(LastUpdateDeltaProperty, value); }
		}
		/// <summary>
		/// Set true by SetData and back to false by a background task after _updateLockTimeout has
		/// passed.
		/// </summary>
		public bool ReloadingDelayActive
		{
			get { return (bool) GetValue(ReloadingDelayActiveProperty); }
			set { SetValue(ReloadingDelayActiveProperty, value); }
		}

		/// <summary>
		/// One second, shared by all instances. It is both the minimum age of the last update
		/// before CanReload allows a reload and the length of the ReloadingDelayActive window.
		/// </summary>
		private static TimeSpan _updateLockTimeout = TimeSpan.FromSeconds(1);

		public RangeSetVm RangeSet
		{
			get => (RangeSetVm) GetValue(RangeSetProperty);
			set => SetValue(RangeSetProperty, value);
		}


		/// <summary>
		/// Raised by each system in Systems. When one turns to ViewState.Deleted it is removed, and
		/// if it was selected the first remaining system is selected instead, or null if none
		/// remain.
		/// </summary>
		private void ObjOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(IMonitoringObject.ViewState))
			{
				var obj = (IMonitoringObject) sender;
				if (obj.ViewState == ViewState.Deleted)
				{
					var selected = SelectedSystem;
					Systems.Remove(obj);

					if (selected == obj)
						SelectedSystem = Systems.FirstOrDefault();
				}
			}
		}
		/// <summary>
		/// Any ViewState change of a child of the selected system rebuilds all severity lists.
		/// </summary>
		private void ChildMonObjPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (nameof(IMonitoringObject.ViewState).Equals(e.PropertyName))
				UpdateSelectedMonObjCollections();
		}
		/// <summary>
		/// Changing the selection first detaches and clears the old children. It then collects the
		/// new system's devices through a MapMonObjVisitor over every node under it and watches
		/// each one. Next it moves the dashboard subscription on the server and recomputes the
		/// severity lists.
		/// </summary>
		public static readonly DependencyProperty SelectedSystemProperty = DependencyProperty.Register(
			nameof(SelectedSystem), typeof(IMonitoringObject), typeof(DashboardWidget),
			new PropertyMetadata(
				new PropertyChangedCallback((o, args) =>
				{
					var map = (DashboardWidget) o;
					foreach (var monObj in map.SelectedMonObjChildren)
						monObj.PropertyChanged -= map.ChildMonObjPropertyChanged;
					map.SelectedMonObjChildren.Clear();

					// A null selection returns here, after the children are cleared but before the
					// severity lists are rebuilt, so those lists keep their last contents.
					if (map.SelectedSystem == null) return;

					var network = Envr.DefaultNetwork;
					var collector = new MapMonObjVisitor();

					// TryGetNode's result is not checked; selectedNode is used directly.
					network.TryGetNode(map.SelectedSystem, out var selectedNode);
					foreach (var child in selectedNode.AllChildren.Nodes)
					{
						child.Data.Accept(() => collector);
					}

					foreach (var obj in collector.Objects)
					{
						map.SelectedMonObjChildren.Add(obj);
						obj.PropertyChanged += map.ChildMonObjPropertyChanged;
					}

					// The system being left is unsubscribed in a background task that does not
					// block the UI, and any failure there is ignored.
					var server = map.FindServer(map.SelectedSystem);
					if (server != null)
					{
						if (args.OldValue is IMonitoringObject oldObj)
						{
							Task.Run(async () =>
							{
								try
								{
									await server.Client.ChangeDashboardSubscription(oldObj.Data.Wid, true, CancellationToken.None);
									await server.Client.ChangeDashboardLiveDataSubscription(oldObj.Data.Wid, true, CancellationToken.None);
								}
								catch
								{
								}
							});
						}

						// Each handler is removed before it is added, so picking systems on the
						// same server over and over leaves exactly one subscription per event.
						server.Client.DashboardDataReceived -= map.ClientOnDashboardDataReceived;
						server.Client.DashboardDataReceived += map.ClientOnDashboardDataReceived;
						server.Client.DashboardLiveDataReceived -= map.ClientOnDashboardLiveDataReceived;
						server.Client.DashboardLiveDataReceived += map.ClientOnDashboardLiveDataReceived;

						server.Client.PnRangesChanged -= map.ClientOnPnRangesChanged;
						server.Client.PnRangesChanged += map.ClientOnPnRangesChanged;

						// When already connected no ClientConnected event will come, so the
						// initial load is run now. Later reconnects reload through the
						// subscription below.
						if (server.Client.Status == GALVETIX.Shared.Network.ClientStatus.Connected)
							map.ClientOnClientConnected(server.Client, null);

						server.Client.ClientConnected -= map.ClientOnClientConnected;
						server.Client.ClientConnected += map.ClientOnClientConnected;
					}

					map.UpdateSelectedMonObjCollections();
				})));

		/// <summary>
		/// Like the other collection properties below, the default ObservableCollection is one
		/// instance held by the metadata. It is shared by every widget that does not assign its
		/// own.
		/// </summary>
		public static readonly DependencyProperty SystemsProperty = DependencyProperty.Register(
			nameof(Systems), typeof(ObservableCollection<IMonitoringObject>), typeof(DashboardWidget),
			new PropertyMetadata(new ObservableCollection<IMonitoringObject>()));
		public static readonly DependencyProperty SelectedMonObjChildrenProperty = DependencyProperty.Register(
			nameof(SelectedMonObjChildren), typeof(ObservableCollection<IMonitoringObject>), typeof(DashboardWidget),
			new PropertyMetadata(new ObservableCollection<IMonitoringObject>()));
		public static readonly DependencyProperty NormalItemsProperty = DependencyProperty.Register(
			nameof(NormalItems), typeof(ObservableCollection<IMonitoringObject>), typeof(DashboardWidget),
			new PropertyMetadata(new ObservableCollection<IMonitoringObject>()));
		public static readonly DependencyProperty OfflineItemsProperty = DependencyProperty.Register(
			nameof(OfflineItems), typeof(ObservableCollection<IMonitoringObject>), typeof(DashboardWidget),
			new PropertyMetadata(new ObservableCollection<IMonitoringObject>()));
		public static readonly DependencyProperty InformationItemsProperty = DependencyProperty.Register(
			nameof(InformationItems), typeof(ObservableCollection<IMonitoringObject>), typeof(DashboardWidget),
			new PropertyMetadata(new ObservableCollection<IMonitoringObject>()));
		public static readonly DependencyProperty MinorItemsProperty = DependencyProperty.Register(
			nameof(MinorItems), typeof(ObservableCollection<IMonitoringObject>), typeof(DashboardWidget),
			new PropertyMetadata(new ObservableCollection<IMonitoringObject>()));
		public static readonly DependencyProperty MajorItemsProperty = DependencyProperty.Register(
			nameof(MajorItems), typeof(ObservableCollection<IMonitoringObject>), typeof(DashboardWidget),
			new PropertyMetadata(new ObservableCollection<IMonitoringObject>()));
		public static readonly DependencyProperty RedundantItemsProperty = DependencyProperty.Register(
			nameof(RedundantItems), typeof(ObservableCollection<IMonitoringObject>), typeof(DashboardWidget),
			new PropertyMetadata(new ObservableCollection<IMonitoringObject>()));
		public static readonly DependencyProperty UnlicensedItemsProperty = DependencyProperty.Register(
			nameof(UnlicensedItems), typeof(ObservableCollection<IMonitoringObject>), typeof(DashboardWidget),
			new PropertyMetadata(new ObservableCollection<IMonitoringObject>()));
		public static readonly DependencyProperty WorstSelectedMonObjChildrenAlarmProperty = DependencyProperty.Register(
			nameof(WorstSelectedMonObjChildrenAlarm), typeof(SeverityType), typeof(DashboardWidget), new PropertyMetadata(SeverityType.Unset));
		public static readonly DependencyProperty LastUpdateDeltaProperty = DependencyProperty.Register(
			nameof(LastUpdateDelta), typeof(int?), typeof(DashboardWidget), new PropertyMetadata());
		public static readonly DependencyProperty ReloadingDelayActiveProperty = DependencyProperty.Register(
			nameof(ReloadingDelayActive), typeof(bool), typeof(DashboardWidget), new PropertyMetadata(false));

		public static readonly DependencyProperty RangeSetProperty = DependencyProperty.Register(
			nameof(RangeSet), typeof(RangeSetVm), typeof(DashboardWidget), new PropertyMetadata());

		// КОМАНДЫ

		public ICommand FilterCmd { get; private set; }

		private bool CanFilterCmd(object obj)
		{
			return true;
		}

		/// <summary>
		/// Clears the grid's filter string. An argument that is not a GridControl, or a grid whose
		/// filter is already empty, leaves things unchanged.
		/// </summary>
		private void OnFilterCmd(object obj)
		{
			if (obj is GridControl target)
			{
				if (!string.IsNullOrEmpty(target.FilterString))
				{
					target.FilterString = "";
				}
			}
		}

		public ICommand RestoreDefaultsCmd { get; private set; }

		private bool CanRestoreDefaultsCmd(object obj)
		{
			return true;
		}

		/// <summary>
		/// Delegates to the grid's own RestoreDefaultsCmd and does nothing for any other argument.
		/// </summary>
		private void OnRestoreDefaultsCmd(object obj)
		{
			if (!(obj is XGridControl gridControl))
				return;
			gridControl.RestoreDefaultsCmd.Execute(null);
		}

		public ICommand SearchToggle { get; private set; }
		/// <summary>
		/// Clears the search pattern, which through PrivVmOnPropertyChanged runs an empty search,
		/// and focuses the search box.
		/// </summary>
		private void OnSearchToggle(object obj)
		{
			Vm.SearchPattern = null;
			m_searchTb?.Focus();
		}
		public ICommand OpenSearch { get; private set; }
		/// <summary>
		/// Bound to Ctrl+F. It flips the search toggle only while the button is visible, and on
		/// opening it also clears the pattern and focuses the box.
		/// </summary>
		private void OnOpenSearch(object obj)
		{
			if (m_searchButton?.IsVisible != true)
				return;

			m_searchButton.IsChecked = !m_searchButton.IsChecked;
			if (m_searchButton.IsChecked == true)
				SearchToggle?.Execute(obj);
		}

		public ICommand ReloadCmd { get; private set; }

		/// <summary>
		/// Allows a reload only for a monitoring object, and only when no slice has arrived yet or
		/// the last one is older than _updateLockTimeout. For example, 0.4 s after an update the
		/// result is false and 1.2 s after it is true.
		/// </summary>
		public bool CanReload(object obj)
		{
			if (obj is IMonitoringObject == false)
				return false;

			if (m_lastUpdateTime != null)
			{
				// DateTimeEx subtraction yields a nullable value here. A null difference is
				// treated as not yet reloadable.
				var delta = DateTimeEx.Now - m_lastUpdateTime;
				var timeout = _updateLockTimeout;
				if (delta == null)
					return false;

				return delta > timeout;
			}

			return true;
		}

		/// <summary>
		/// Asks the server to rebuild the dashboard and applies the reply through the normal data
		/// handler. The sender is null there, and the key check against SelectedSystem still
		/// applies. Exceptions are logged.
		/// </summary>
		private async void OnReload(object obj)
		{
			try
			{
				var monObj = (IMonitoringObject) obj;
				var server = FindServer(monObj);
				if (server != null)
				{
					var dashRes = await server.Client.ReloadDashboardData(monObj.Data.Wid, CancellationToken.None);
					if (dashRes != null)
						ClientOnDashboardDataReceived(null, new ValueTuple<WatchKey, DataSlice>(dashRes.System, dashRes.Data));
				}
			}
			catch (Exception ex)
			{
				Envr.Logger.LogException(ex);
			}
		}

		public ICommand OpenSettingsCmd { get; private set; }
		/// <summary>
		/// Opens the shared server settings window for the server of the selected system, switches
		/// to its ranges page, and then opens the PN tab. If the page is not loaded yet, that step
		/// is deferred to ShowRangesControl.
		/// </summary>
		private void OnOpenSettings(object obj)
		{
			GALVETIX.Watch.UI.WPF.Services.Windows.ShowServerSettingsWindow(ServerSettingsControl.Instance,
				GALVETIX.Watch.UI.WPF.Services.Windows.WindowType.SERVER_SETTINGS,
				ServerSettingsControl.Instance, Window.GetWindow(this));

			ServerSettingsControl.Instance.DataContext = FindServer(SelectedSystem);
			ServerSettingsControl.Instance.SelectItem(ServerSettingsControl.Instance.RangesItem);

			// With the hamburger menu already created, the tab can be chosen now. Otherwise the
			// work waits for the settings control's Loaded event.
			if (ServerSettingsControl.Instance.Hamburger != null)
				ShowRangesControl(null, null);
			else
				ServerSettingsControl.Instance.Loaded += ShowRangesControl;
		}

		/// <summary>
		/// Walks down settings control, hamburger, navigation frame and ranges control, waiting on
		/// Loaded or ContentRendered at whichever level is not ready. It detaches itself from every
		/// event first, so each wait fires only once, and it ends by selecting the PN tab.
		/// </summary>
		private static void ShowRangesControl(object sender, RoutedEventArgs e)
		{
			ServerSettingsControl.Instance.Loaded -= ShowRangesControl;
			if (ServerSettingsControl.Instance.Hamburger != null)
				ServerSettingsControl.Instance.Hamburger.Loaded -= ShowRangesControl;

			if (ServerSettingsControl.Instance.Hamburger?.Content != null)
			{
				if (ServerSettingsControl.Instance.Hamburger.Content is NavigationFrame frame)
				{
					frame.Loaded -= ShowRangesControl;
					if (frame.Content != null)
					{
						if (frame.Content is RangesControl settings)
							settings.SelectPnTab();
					}
					else
					{
						// The lambda holds a reference to itself so it can remove itself on the
						// first ContentRendered and then retry the whole walk.
						EventHandler onContentRendered = null;
						onContentRendered = (o, eventArgs) =>
						{
							frame.ContentRendered -= onContentRendered;
							ShowRangesControl(null, null);
						};
						frame.ContentRendered += onContentRendered;
					}
				}
			}
			else if (ServerSettingsControl.Instance.Hamburger != null)
				ServerSettingsControl.Instance.Hamburger.Loaded += ShowRangesControl;
		}

		public ICommand ExportCmd { get; private set; }
		/// <summary>
		/// Document formats need the grid or the per-sites tree map to be visible, CSV needs the
		/// grid and PNG needs the tree map. Any argument that is not an ExportExtensionType gives
		/// false.
		/// </summary>
		private bool CanExportCmd(object obj)
		{
			if (obj is ExportExtensionType type)
			{
				switch (type)
				{
					case ExportExtensionType.pdf:
					case ExportExtensionType.html:
					case ExportExtensionType.rtf:
					case ExportExtensionType.xlsx:
						return (m_grid?.IsVisible ?? false) || (m_perSitesTreeMap?.IsVisible ?? false);

					case ExportExtensionType.csv:
						return m_grid?.IsVisible ?? false;

					case ExportExtensionType.png:
						return m_perSitesTreeMap?.IsVisible ?? false;

					// Any enum value not listed above throws instead of returning false.
					default: throw new ArgumentOutOfRangeException();
				}
			}

			return false;
		}
		/// <summary>
		/// Asks for a target path, builds a report from whichever parts are visible and writes it
		/// in the chosen format, then offers to open the file. Any failure, including one from the
		/// report library, is shown in an error message box with the innermost exception's message.
		/// </summary>
		private void OnExportCmd(object obj)
		{
			try
			{
				ExportExtensionType type;
				if (obj is ExportExtensionType)
					type = (ExportExtensionType)obj;
				else return;

				var baseFileName = Properties.Resources.Dashboard_fileName;
				// Format names come from the enum value itself, so pdf gives the file name
				// Dashboard_fileName.pdf and a matching single-entry filter.
				var ofd = new SaveFileDialog
				{
					Filter = $"{type} files (*.{type})|*.{type}",
					FilterIndex = 2,
					RestoreDirectory = true,
					FileName = $"{baseFileName}.{type}",
				};
				if (ofd.ShowDialog() != DialogResult.OK)
					return;

				var fileName = ofd.FileName;

				var res = new WatchReportBuilder
				{
					Title = Properties.Resources.Dashboard_fileName,
					ReportSettings = new WatchReportSettings(),
				};

				// PNG holds only the per-sites tree map and CSV only the grid. The other formats
				// add the tree map and then the grid, each only while it is visible.
				switch (type)
				{
					case ExportExtensionType.png:
					{
						res.AddFe(true, null, true, null, false, m_perSitesTreeMap);
						res.Report.ExportToImage(fileName, System.Drawing.Imaging.ImageFormat.Png);
						break;
					}
					case ExportExtensionType.csv:
					{
						res.AddGrid(m_grid, null, null, true, null, false, true);
						res.Report.ExportToCsv(fileName, new CsvExportOptions(",", Encoding.UTF8));
						break;
					}
					case ExportExtensionType.pdf:
					{
						if (m_perSitesTreeMap?.IsVisible ?? false)
							res.AddFe(true, null, true, null, false, m_perSitesTreeMap);
						if (m_grid?.IsVisible ?? false)
							res.AddGrid(m_grid, null, null, true, null, false, true);
						res.Report.ExportToPdf(fileName);
						break;
					}
					case ExportExtensionType.html:
					{
						if (m_perSitesTreeMap?.IsVisible ?? false)
							res.AddFe(true, null, true, null, false, m_perSitesTreeMap);
						if (m_grid?.IsVisible ?? false)
							res.AddGrid(m_grid, null, null, true, null, false, true);
						res.Report.ExportToHtml(fileName);
						break;
					}
					case ExportExtensionType.rtf:
					{
						if (m_perSitesTreeMap?.IsVisible ?? false)
							res.AddFe(true, null, true, null, false, m_perSitesTreeMap);
						if (m_grid?.IsVisible ?? false)
							res.AddGrid(m_grid, null, null, true, null, false, true);
						res.Report.ExportToRtf(fileName);
						break;
					}
					case ExportExtensionType.xlsx:
					{
						if (m_perSitesTreeMap?.IsVisible ?? false)
							res.AddFe(true, null, true, null, false, m_perSitesTreeMap);
						if (m_grid?.IsVisible ?? false)
							res.AddGrid(m_grid, null, null, true, null, false, true);
						// The XLSX sheet takes the report title, and SingleFile mode writes all
						// pages to one sheet.
						res.Report.ExportOptions.Xlsx.SheetName = res.Report.Title;
						res.Report.ExportOptions.Xlsx.ExportMode = XlsxExportMode.SingleFile;
						res.Report.ExportToXlsx(fileName);
						break;
					}
				}

				// Reached only after a successful export, because an exception skips to the catch
				// block.
				OpenSaveFileDialog(fileName);
			}
			catch (Exception ex)
			{
				// The message box is shown on the application's dispatcher with the main window as
				// its owner.
				System.Windows.Application.Current.Dispatcher.Invoke(() =>
				{
					MessageBoxCustomWindow.ShowCompositeConsoleDialog(System.Windows.Application.Current.MainWindow,
						GALVETIX.Watch.UI.WPF.Properties.Resources.Error, ex.GetBaseException().Message, MessageBoxWindowType.Error);
				});
			}
		}

		/// <summary>
		/// Opens the file with its associated program only when the user answers Yes.
		/// </summary>
		private void OpenSaveFileDialog(string filename)
		{
			if (System.Windows.Forms.MessageBox.Show(GALVETIX.Watch.UI.WPF.Properties.Resources.DocCreatedOpen, string.Empty,
				System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				System.Diagnostics.Process.Start(filename);
		}

		/// <summary>
		/// Builds every command. Filter and restore-defaults always run, reload is gated by
		/// CanReload, and export is gated by the visibility rules in CanExportCmd.
		/// </summary>
		public DashboardWidget()
		{
			FilterCmd = CommandHelper.Instance.NewCmd(OnFilterCmd, CanFilterCmd, Properties.Resources.LiveGrid_Filter);

			SearchToggle = CommandHelper.Instance.NewCmd(OnSearchToggle);
			OpenSearch = CommandHelper.Instance.NewCmd(OnOpenSearch);
			ReloadCmd = CommandHelper.Instance.NewCmd(OnReload, CanReload);

			OpenSettingsCmd = CommandHelper.Instance.NewCmd(OnOpenSettings);

			ExportCmd = CommandHelper.Instance.NewCmd(OnExportCmd, CanExportCmd);
			RestoreDefaultsCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsCmd, CanRestoreDefaultsCmd);
		}

		/// <summary>
		/// Picks up the named template parts and wires search and tree map events. Parts missing
		/// from the template stay null and their features are skipped.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			m_firstRow = Template?.FindName("PART_firstRow", this) as RowDefinition;
			m_bottomRow = Template?.FindName("PART_bottomRow", this) as RowDefinition;

			m_firstColumn = Template?.FindName("PART_firstColumn", this) as ColumnDefinition;
			m_rightColumn = Template?.FindName("PART_rightColumn", this) as ColumnDefinition;

			m_perSitesTreeMap = Template?.FindName("PART_perSitesTreeMap", this) as TreeMapControl;
			m_perGroupsTreeMap = Template?.FindName("PART_perGroupsTreeMap", this) as TreeMapControl;

			m_grid = Template?.FindName("PART_grid", this) as XGridControl;
			m_searchButton = Template?.FindName("PART_SearchButton", this) as ToggleButton;
			m_searchTb = Template?.FindName("PART_searchTb", this) as FilterTextBox;
			// Each key press in the search box runs ExecuteSearch with the view model's current
			// SearchPattern.
			if (m_searchTb != null)
				m_searchTb.KeyDown += (s, e) => { ExecuteSearch(); };

			// The Ctrl+F binding is added to the hosting window, if there is one yet, and not to
			// this control.
			Window.GetWindow(this)?.InputBindings.Add(new KeyBinding(OpenSearch, Key.F, ModifierKeys.Control));

			// Selection handlers are removed before they are added, so applying the template again
			// does not attach them twice.
			if (m_perSitesTreeMap != null && m_perGroupsTreeMap != null)
			{
				m_perSitesTreeMap.SelectedItemChanged -= TreeMapSelectedItemChanged;
				m_perGroupsTreeMap.SelectedItemChanged  -= TreeMapSelectedItemChanged;
				m_perSitesTreeMap.SelectedItemChanged += TreeMapSelectedItemChanged;
				m_perGroupsTreeMap.SelectedItemChanged += TreeMapSelectedItemChanged;
			}
		}

		/// <summary>
		/// Subscribes to network changes once, then runs the handler directly so Systems is filled
		/// right away instead of at the first change.
		/// </summary>
		public override void OnShow2()
		{
			base.OnShow2();

			Envr.DefaultNetwork.Changed -= DefaultNetworkChanged2;
			Envr.DefaultNetwork.Changed += DefaultNetworkChanged2;

			DefaultNetworkChanged2(null, null);
		}
		/// <summary>
		/// Rebuilds Systems from a DashboardSystemObjectsVisitor pass over the network. It merges
		/// by reference, so objects still present keep their subscription. Removed ones are
		/// unsubscribed and new ones subscribed.
		/// </summary>
		private void DefaultNetworkChanged2(object sender, NetworkChangedEventArgs e)
		{
			var collector = new DashboardSystemObjectsVisitor();
			IterateObjects(() => collector);
			Systems.MergeLists(collector.Objects, (old, @new) => ReferenceEquals(old, @new),
				(IMonitoringObject old) =>
				{
					old.PropertyChanged -= ObjOnPropertyChanged;
					Systems.Remove(old);
				},
				(@new) =>
				{
					Systems.Add(@new);
					@new.PropertyChanged += ObjOnPropertyChanged;
				},
				(old, @new) => { });

			// A selection that vanished from the network falls back to the first system. With an
			// empty list this gives null, which clears the dashboard.
			if (!Systems.Contains(SelectedSystem))
				SelectedSystem = Systems.FirstOrDefault();
		}

		/// <summary>
		/// Keeps at most one tree map selected: choosing in one clears the other. The clear raises
		/// this handler again with null, which returns at once and so stops the loop.
		/// </summary>
		private void TreeMapSelectedItemChanged(object sender, object e)
		{
			if (e == null)
				return;

			if (sender == m_perSitesTreeMap && m_perGroupsTreeMap != null)
				m_perGroupsTreeMap.SelectedItem = null;
			if (sender == m_perGroupsTreeMap && m_perSitesTreeMap != null)
				m_perSitesTreeMap.SelectedItem = null;
		}

		/// <summary>
		/// Finds the first site tile holding a radio whose RadioId equals the search pattern and
		/// selects that tile. It then finds the matching radio in Vm.SelectedTreeMapItem and
		/// selects it in the grid. Does nothing when no tile holds the radio.
		/// </summary>
		private void ExecuteSearch()
		{
			var find = Vm?.RadiosPerSitesData?.FirstOrDefault(x => x.Radios.Any(y => y.RadioId == Vm.SearchPattern));
			if (find == null)
				return;

			// Находим элемент в левом tree map
			if (m_perSitesTreeMap != null)
				m_perSitesTreeMap.SelectedItem = find;

			// Находим RadioInfo в выбранном элементе
			var ri = Vm.SelectedTreeMapItem.Radios.FirstOrDefault(x => x.RadioId == Vm.SearchPattern);
			if (ri == null)
				return;

			// The grid scrolls to its CurrentItem after SelectedItem is set.
			if (m_grid != null)
			{
				m_grid.SelectedItem = ri;
				m_grid.View?.ScrollIntoView(m_grid.CurrentItem);
			}
		}

		/// <summary>
		/// Applies one DataSlice. It records timing and updates aliases, then builds site tiles and
		/// group tiles, each limited to TopCount with the rest folded into one catch-all tile. Both
		/// tile lists are merged into the view model and the reload lock is released a second
		/// later.
		/// </summary>
		private void SetData(DataSlice resData)
		{
			// Время
			if (m_lastUpdateTime != null)
			{
				// For example, with the previous slice generated at second 12.0 and this one at
				// second 17.7, the gap is 5.7 s and LastUpdateDelta becomes 5. A gap of 0.8 s
				// gives null.
				var delta = resData.GenerationTime - m_lastUpdateTime.Value;
				if (delta.TotalSeconds > 1)
				{
					delta = resData.GenerationTime - m_lastUpdateTime.Value;
					LastUpdateDelta = (int) delta.TotalSeconds;
				}
				else
					LastUpdateDelta = null;
			}
			else
				LastUpdateDelta = null;

			// Stored before the tiles are built. ReloadingDelayActive stays true until the delayed
			// task at the end clears it.
			m_lastUpdateTime = resData.GenerationTime;
			ReloadingDelayActive = true;

			// Количество секторов в левом tree map
			int perSitesCount = resData.TopCount;
			// Количество групп в правом tree map
			int perGroupsCount = resData.TopCount;

			// Bootstrap
			if (resData.RadioAliases != null)
				foreach (var alias in resData.RadioAliases)
					m_radioAliases[alias.Item1] = alias.Item2;
			if (resData.GroupAliases != null)
				foreach (var alias in resData.GroupAliases)
					m_groupAliases[alias.Item1] = alias.Item2;
			if (resData.SiteAliases != null)
				foreach (var alias in resData.SiteAliases)
					m_siteAliases[alias.Item1] = alias.Item2;

			// Each radio becomes a RadioInfo built with the alias maps as they stand after this
			// slice's aliases were applied. A null radio list gives empty tile lists.
			var radios = resData.Radios?.Select(x => new RadioInfo(x, m_radioAliases, m_siteAliases)).ToList() ?? new List<RadioInfo>();

			#region PerSites

			// Only on the first slice are the previous counts seeded from the server's
			// LastSitesDiff and LastGroupsDiff, so the first diffs are taken against the server's
			// baseline instead of zero.
			if (m_privSites == null)
			{
				if (resData.LastSitesDiff != null)
					m_privSites = resData.LastSitesDiff.ToDictionary(x => x.SiteId, x => x.Count);
				else
					m_privSites = new Dictionary<int, int>();
			}
			if (m_privGroups == null)
			{
				if (resData.LastGroupsDiff != null)
					m_privGroups = resData.LastGroupsDiff.ToDictionary(x => x.GroupId, x => x.Count);
				else
					m_privGroups = new Dictionary<int, int>();
			}

			// Sites are ordered by radio count, largest first. The range shown is the lowest and
			// highest site id present, not a count.
			var sitesGroups = radios
				.GroupBy(x => x.SiteId)
				.OrderByDescending(x => x.Count())
				.ToList();
			if (sitesGroups.Count > 0)
			{
				Vm.RadiosPerSiteRangeStart = sitesGroups.Min(x => x.Key);
				Vm.RadiosPerSitesRangeEnd  = sitesGroups.Max(x => x.Key);
			}
			else
			{
				Vm.RadiosPerSiteRangeStart = null;
				Vm.RadiosPerSitesRangeEnd  = null;
			}

			var tmitd = new Dictionary<int, int>();
			var tmitds = new List<MyTreeMapItemData>();

			// Добавление записей в левый tree map
			foreach (var g in sitesGroups.Take(perSitesCount))
			{
				// A site with no alias is named from the Site resource followed by its id.
				if (!m_siteAliases.TryGetValue(g.Key, out var siteAlias))
					siteAlias = Properties.Resources.Site + " " + g.Key;
				var diff = 0;
				// A site absent from the previous top list gets Diff 0. For example, 7 radios now
				// against 4 before gives Diff 3.
				if (m_privSites.TryGetValue(g.Key, out var oldValue))
				{
					diff = g.Count() - oldValue;
				}
				// The tile's DeviceType is the most common type among its radios.
				var type = g.GroupBy(x => x.DeviceType)
					.OrderByDescending(x => x.Count())
					.FirstOrDefault()?.Key;
				tmitds.Add(new MyTreeMapItemData(true, g.Key, siteAlias, g.Count(), diff, 
					type.GetValueOrDefault(),
					g.ToList()));

				tmitd.Add(g.Key, g.Count());
			}
			// The previous counts now hold only the tiles just shown. A site that drops out of the
			// top list and later returns gets Diff 0 again.
			m_privSites = tmitd;
			// Добавление записи из остатка
			var groupsRest = sitesGroups.Skip(perSitesCount).ToList();
			// The catch-all tile has Id 0 and a null label. Its value is the number of sites
			// folded into it, not the number of radios. For example, TopCount 3 with 5 sites gives
			// three site tiles and a catch-all of 2. If the previous update folded 1, its Diff is
			// 1.
			if (groupsRest.Count > 0)
			{
				var selectedRadios = groupsRest.SelectMany(x => x.ToList()).ToList();
				var type = selectedRadios.GroupBy(x => x.DeviceType)
					.OrderByDescending(x => x.Count())
					.FirstOrDefault()?.Key;

				tmitds.Add(new MyTreeMapItemData(true, 0, null, groupsRest.Count, groupsRest.Count - m_privOtherSites,
					type.GetValueOrDefault(),
					selectedRadios.OrderBy(x => x.SiteId).ToList()));
			}

			// Set to 0 when everything fit, so a later catch-all measures its Diff from zero.
			m_privOtherSites = groupsRest.Count;

			#endregion

			#region PerGroups

			// A radio in several groups counts once in each. For example, radio A in groups 1 and
			// 2 and radio B in group 2 give group 2 a count of 2 and group 1 a count of 1. Radios
			// with no groups are left out.
			var sitesForGroups = radios.Where(x => x.Groups?.Count > 0)
				.SelectMany(x => x.Groups.Select(y => (x, y))).GroupBy(x => x.y)
				.OrderByDescending(x => x.Count())
				.ToList(); // Создаем промежуточный лист, который будет разбирать
			if (sitesForGroups.Any())
			{
				Vm.RadiosPerGroupRangeStart = sitesForGroups.Min(x => x.Key);
				Vm.RadiosPerGroupsRangeEnd = sitesForGroups.Max(x => x.Key);
			}
			else
			{
				Vm.RadiosPerGroupRangeStart = null;
				Vm.RadiosPerGroupsRangeEnd = null;
			}

			var tmitdg = new Dictionary<int, int>();
			var tmitdsg = new List<MyTreeMapItemData>();

			// Добавление записей в правый tree map
			foreach (var g in sitesForGroups.Take(perGroupsCount))
			{
				// A group with no alias is named by formatting Dashboard_groupDetails with its id.
				if (!m_groupAliases.TryGetValue(g.Key, out var groupAlias))
					groupAlias = string.Format(Properties.Resources.Dashboard_groupDetails, g.Key);
				// The radios are rebuilt per group, each carrying this group's id and name, so the
				// same radio can appear with different group data in different tiles.
				var filtered = radios.Where(x => x.Groups != null && x.Groups.Contains(g.Key))
					.Select(x => new RadioInfo(x, g.Key, groupAlias)).ToList();
				var diff = 0;
				// Diff works as for sites: the count minus the previous count for the same group,
				// or 0 for a group that was not shown before.
				if (m_privGroups.TryGetValue(g.Key, out var oldValue))
				{
					diff = g.Count() - oldValue;
				}
				var type = filtered.GroupBy(x => x.DeviceType)
					.OrderByDescending(x => x.Count())
					.FirstOrDefault()?.Key;
				tmitdsg.Add(new MyTreeMapItemData(false, g.Key, groupAlias, g.Count(), diff,
					type.GetValueOrDefault(), filtered));

				tmitdg.Add(g.Key, g.Count());
			}
			m_privGroups = tmitdg;
			// Добавление записи из остатка
			var groupsForGroupsRest = sitesForGroups.Skip(perGroupsCount).ToList();
			// Radios of the groups outside the top list are gathered with their own group names
			// and ordered by group id. A radio in two of those groups appears twice.
			if (groupsForGroupsRest.Count > 0)
			{
				var rest = groupsForGroupsRest
					.SelectMany(x =>
					{
						return x.Select(y =>
						{
							if (!m_groupAliases.TryGetValue(y.Item2, out var alias))
								alias = string.Format(Properties.Resources.Dashboard_groupDetails, y.Item2);
							return new RadioInfo(y.Item1, y.Item2, alias);
						});
					})
					.OrderBy(x => x.GroupFrom)
					.ToList();
				var type = rest.GroupBy(x => x.DeviceType)
					.OrderByDescending(x => x.Count())
					.FirstOrDefault()?.Key;

				// As for sites, the group catch-all counts folded groups, and its Diff is taken
				// against the previous number folded.
				tmitdsg.Add(new MyTreeMapItemData(false, 0, null, groupsForGroupsRest.Count,
					groupsForGroupsRest.Count - m_privOtherGroups,
					type.GetValueOrDefault(),
					rest));
			}

			m_privOtherGroups = groupsForGroupsRest.Count;

			#endregion

			// Copies fresh values into an existing tile instead of replacing it, so the tile
			// object and any selection or binding to it survive. Its radios are merged by RadioId,
			// and matching entries get every field updated in place.
			void OnBoth(MyTreeMapItem old, MyTreeMapItemData @new)
			{
				old.Diff = @new.Diff;
				old.Value = @new.Value;
				old.Label = @new.Label;
				old.DeviceType = @new.DeviceType;
				old.Radios.MergeLists(@new.Radios,
					(RadioInfo oldRi, RadioInfo newRi) => oldRi.RadioId == newRi.RadioId,
					(RadioInfo oldRi) => old.Radios.Remove(oldRi),
					(RadioInfo newRi) => old.Radios.Add(newRi),
					(RadioInfo oldRi, RadioInfo newRi) =>
					{
						oldRi.GroupFrom = newRi.GroupFrom;
						oldRi.GroupFromAlias = newRi.GroupFromAlias;
						oldRi.Groups = newRi.Groups;
						oldRi.SiteId = newRi.SiteId;
						oldRi.SiteAlias = newRi.SiteAlias;
						oldRi.RadioAlias = newRi.RadioAlias;
						oldRi.DeviceType = newRi.DeviceType;
					});
			}

			// Tiles are matched by Id, with the site or group id for normal tiles and 0 for the
			// catch-all. Unmatched old tiles are removed, and the selection is reset if it was one
			// of them.
			Vm.RadiosPerSitesData.MergeLists(tmitds,
				(MyTreeMapItemData old, MyTreeMapItem @new) => old.Id == @new.Id,
				(MyTreeMapItem old) =>
				{
					Vm.RadiosPerSitesData.Remove(old);

					if (Vm.SelectedTreeMapItem == old)
						Vm.ResetSelectedItem();
				},
				(MyTreeMapItemData @new) =>
				{
					Vm.RadiosPerSitesData.Add(new MyTreeMapItem(@new));
				},
				OnBoth);

			// Group tiles are merged the same way as the site tiles above.
			Vm.RadiosPerGroupsData.MergeLists(tmitdsg,
				(MyTreeMapItemData old, MyTreeMapItem @new) => old.Id == @new.Id,
				(MyTreeMapItem old) =>
				{
					Vm.RadiosPerGroupsData.Remove(old);

					if (Vm.SelectedTreeMapItem == old)
						Vm.ResetSelectedItem();
				},
				(MyTreeMapItemData @new) =>
				{
					Vm.RadiosPerGroupsData.Add(new MyTreeMapItem(@new));
				},
				OnBoth);

			// Fire-and-forget task: after _updateLockTimeout it clears ReloadingDelayActive on the
			// UI thread and calls the reload command's CanExecute with the current selection. Its
			// exceptions are ignored.
			_ = Task.Run(async () =>
			{
				try
				{
					await Task.Delay(_updateLockTimeout);
					Dispatcher.Invoke(() =>
					{
						ReloadingDelayActive = false;
						((DelegateCommand) ReloadCmd).CanExecute(SelectedSystem);
					});
				}
				catch
				{
				}
			});
		}

		/// <summary>
		/// Copies the live counters into the view model. For each chart, a history in the message
		/// replaces the whole series, while its absence appends the current value as a single new
		/// point.
		/// </summary>
		private void SetLiveData(LiveData data)
		{
			Vm.TcCount = data.Controllers;
			Vm.TotalSitesCount = data.Sites;
			Vm.TotalRepeatersCount = data.Repeaters;
			Vm.TotalRadiosCount = data.Radios;
			Vm.OnlineRadiosCount = data.OnlineRadios;
			Vm.ActiveCallsCount = data.ActiveCalls;
			Vm.QueuedCallsCount = data.QueuedCalls;

			if (data.OnlineRadiosHistory != null)
				Vm.OnlineLiveData.InitFrom(data.OnlineRadiosHistory);
			else
				Vm.OnlineLiveData.AddNew(data.OnlineRadios);

			if (data.ActiveCallsHistory != null)
				Vm.ActiveCallsLiveData.InitFrom(data.ActiveCallsHistory);
			else
				Vm.ActiveCallsLiveData.AddNew(data.ActiveCalls);

			if (data.QueuedCallsHistory != null)
				Vm.QueuedCallsLiveData.InitFrom(data.QueuedCallsHistory);
			else
				Vm.QueuedCallsLiveData.AddNew(data.QueuedCalls);
		}

		/// <summary>
		/// Sorts the selected system's children into severity lists by ViewState. It then sets
		/// WorstSelectedMonObjChildrenAlarm: any unlicensed or major item gives Critical, then any
		/// redundant or minor item gives Minor, then any information item gives Information,
		/// otherwise Unset.
		/// </summary>
		private void UpdateSelectedMonObjCollections()
		{
			var normalItems = new List<IMonitoringObject>();
			var offlineItems = new List<IMonitoringObject>();
			var minorItems = new List<IMonitoringObject>();
			var majorItems = new List<IMonitoringObject>();
			var redundantItems = new List<IMonitoringObject>();
			var unlicensedItems = new List<IMonitoringObject>();

			// Children are sorted only when the selected system is a DeviceCapMax. For any other
			// system all six lists come out empty.
			if (SelectedSystem is DeviceCapMax captimux)
				foreach (var monObj in SelectedMonObjChildren)
				{
					// Any ViewState not listed here lands in no list.
					switch (monObj.ViewState)
					{
						case ViewState.Offline:
						case ViewState.LogoutForRbrReason:
						case ViewState.AsDeviceHasNoDataYet:
						case ViewState.EasConnecting:
						case ViewState.BootstrapError:
						case ViewState.VersionIsNotSupported:
							offlineItems.Add(monObj);
							break;
						case ViewState.EasDisconnected:
						case ViewState.SyncFailed:
							majorItems.Add(monObj);
							break;
						case ViewState.DoesntMatchWithServerDB:
						case ViewState.DoesntMatchWithClientDB:
						case ViewState.AutomaticTimeBinding:
						case ViewState.AutomaticGpsSync:
						case ViewState.TechnicalWork:
						case ViewState.ComparisonInProcess:
							normalItems.Add(monObj);
							break;
						case ViewState.ForRebootRadioRbrReason:
						case ViewState.HasSwdlException:
							minorItems.Add(monObj);
							break;
						case ViewState.DbOutOfSync:
						case ViewState.DbIsNotSynced:
							redundantItems.Add(monObj);
							break;
						case ViewState.LicensedTimeOver:
							unlicensedItems.Add(monObj);
							break;
					}
				}

			// Переносим все списки, заменяя элементы только при необходимости
			NormalItems.MergeLists(normalItems,
				(old, @new) => ReferenceEquals(old, @new),
				(IMonitoringObject old) => { NormalItems.Remove(old); },
				(IMonitoringObject @new) => { NormalItems.Add(@new); },
				(old, @new) => { });
			// Each list is merged by reference instead of replaced, so bound views see only the
			// real additions and removals. InformationItems is not rebuilt here, and its current
			// contents still count in the severity.
			OfflineItems.MergeLists(offlineItems,
				(old, @new) => ReferenceEquals(old, @new),
				(IMonitoringObject old) => { OfflineItems.Remove(old); },
				(IMonitoringObject @new) => { OfflineItems.Add(@new); },
				(old, @new) => { });
			MinorItems.MergeLists(minorItems,
				(old, @new) => ReferenceEquals(old, @new),
				(IMonitoringObject old) => { MinorItems.Remove(old); },
				(IMonitoringObject @new) => { MinorItems.Add(@new); },
				(old, @new) => { });
			MajorItems.MergeLists(majorItems,
				(old, @new) => ReferenceEquals(old, @new),
				(IMonitoringObject old) => { MajorItems.Remove(old); },
				(IMonitoringObject @new) => { MajorItems.Add(@new); },
				(old, @new) => { });
			UnlicensedItems.MergeLists(unlicensedItems,
				(old, @new) => ReferenceEquals(old, @new),
				(IMonitoringObject old) => { UnlicensedItems.Remove(old); },
				(IMonitoringObject @new) => { UnlicensedItems.Add(@new); },
				(old, @new) => { });
			RedundantItems.MergeLists(redundantItems,
				(old, @new) => ReferenceEquals(old, @new),
				(IMonitoringObject old) => { RedundantItems.Remove(old); },
				(IMonitoringObject @new) => { RedundantItems.Add(@new); },
				(old, @new) => { });

			// Расчитываем тревогу для вывода в навигаторе
			WorstSelectedMonObjChildrenAlarm =
				UnlicensedItems.Any() ? SeverityType.Critical // red, ocurred critical
				: MajorItems.Any() ? SeverityType.Critical // red, ocurred crititcal
				: RedundantItems.Any() ? SeverityType.Minor // yellow, ocurred warning
				: MinorItems.Any() ? SeverityType.Minor // yellow, ocurred warning
				: InformationItems.Any() ? SeverityType.Information // light blue
				: SeverityType.Unset;
		}

		/// <summary>
		/// Returns Envr.DefaultNetwork.FirstServer whatever the argument, so every system is taken
		/// to live on that server. It is null when the network has none, and callers check for
		/// that.
		/// </summary>
		private DeviceServerWatch FindServer(IMonitoringObject monObj)
		{
			return Envr.DefaultNetwork.FirstServer;
		}
	}
}
