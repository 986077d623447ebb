/*
 * Shows the incidents of the default network's first server in a filtered, sorted tree, with a
 * details panel for the selected incident and commands to start, reject, defer, close, comment on,
 * edit, assign and archive them. OnShow2 hooks server and filter events and starts a scheduler
 * that refreshes SLA risk every 2 seconds and reloads the selected incident every 5 seconds;
 * OnHide2 removes most of this again. On connect, incidents load on a background task,
 * AddIncidents rebuilds Items on the UI thread, and live add and change events from the client are
 * merged in by ClientOnIncidentImChanged. A selection change requests the full record, and
 * LoadIncedentCallback shows it in Incident. Dialogs are tracked in m_windows by view model, and a
 * flag per dialog kind blocks a second one until its window closes.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.IM;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Health.Utility.Scheduler;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Controls.IM;
using GALVETIX.Watch.UI.WPF.Converters;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.Notification;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.UI.WPF.Services.Notification;
using static GALVETIX.Watch.UI.WPF.Services.Windows;
using GALVETIX.Watch.WidgetFactory.Controls.IM;
using GALVETIX.Watch.WidgetFactory.Controls.IM.Tree;
using GALVETIX.Watch.WidgetFactory.Controls.Notification;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
// GALVETIX.Watch.WidgetFactory holds an older IncidentIMInfoVM too; the widget uses GALVETIX.Watch.UI.WPF's fuller one
using IncidentIMInfoVM = GALVETIX.Watch.UI.WPF.Controls.IM.IncidentIMInfoVM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using CommandHelper = GALVETIX.Common.WPF.Framework.Commands.CommandHelper;
using ServerWatch = GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.WidgetFactory.Properties;


namespace GALVETIX.Watch.WidgetFactory.Widgets.IM
{
	/// <summary>
	/// The widget state is shared by UI-thread code and by callbacks from the server client, which
	/// is why most client callbacks hop back through UI.PostNormal before touching Items, m_tree or
	/// Incident.
	/// </summary>
	public class IncidentManagementWidget : WatchWidgetWithConnection
	{
		private List<SlaRecord> m_slaList;

		/// <summary>
		/// Template part named "filter"; its Content is set to the Filter view model once both
		/// exist.
		/// </summary>
		private ContentControl m_filterControl;

		/// <summary>
		/// Template part named "mainTree", found in OnApplyTemplate; it stays null until the
		/// template is applied, so several members test it first.
		/// </summary>
		private Controls.IM.Tree.IncidentTreeControl m_tree;

		/// <summary>
		/// Replaced by a new tree in AddIncidents and OnServerRemoved, so a reference kept from
		/// before a reload points at the discarded tree.
		/// </summary>
		public ITree<IncidentTreeViewItemViewModel> Items;

		/// <summary>
		/// Passed to the tree by OnSortingChanged; sAZ maps to MtePriorityComparer and sZA to
		/// MtePriorityDescComparer.
		/// </summary>
		private IComparer<IncidentTreeViewItemViewModel> m_sortComparer = new MtePriorityComparer();

		/// <summary>
		/// Cleared when the assign dialog opens and set again by that window's closed callback;
		/// CanAssignToCmd returns it.
		/// </summary>
		private bool m_canAssign = true;

		/// <summary>
		/// Shared by the Reject, Defer and Close dialogs and also checked by CanStartCmd, so while
		/// any status dialog is open none of the four status commands is enabled.
		/// </summary>
		private bool m_canWorkflow = true;

		/// <summary>
		/// Cleared while the comment dialog is open; kept apart from m_canWorkflow so a comment
		/// dialog does not block status changes.
		/// </summary>
		private bool m_canAddNote = true;

		/// <summary>
		/// Cleared while the edit dialog is open; CanEditCmd requires it.
		/// </summary>
		private bool m_canEdit = true;

		/// <summary>
		/// Maps each open dialog's view model to the ContentControl hosting it; the apply and
		/// cancel handlers receive the view model as sender and use this map to find and close the
		/// window, then remove the entry.
		/// </summary>
		private Dictionary<object, ContentControl> m_windows = new Dictionary<object, ContentControl>();

		/// <summary>
		/// Holds the two repeating tasks added in OnShow2; started there and stopped in OnHide2.
		/// </summary>
		private readonly Scheduler m_scheduler = new Scheduler();

		/// <summary>
		/// Guid asked for through the IncidentSelected message. It is assigned after any selection
		/// callback in IncidentSelectedHandler, so it survives until the next non-null selection
		/// change, and AddIncidents prefers it when picking the node to select after a reload.
		/// </summary>
		private Guid? m_selectedId;

		/// <summary>
		/// Created in OnApplyTemplate when nothing has set it earlier.
		/// </summary>
		public static readonly DependencyProperty FilterProperty = DependencyProperty.Register("Filter", typeof(FilterIncidentViewModel), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		/// <summary>
		/// Bound to the application culture in the constructor; a change forwards to
		/// Incident.UpdateCurrentCulture.
		/// </summary>
		public static readonly DependencyProperty CurrentCultureProperty = DependencyProperty.Register("CurrentCulture", typeof(CultureInfo), typeof(IncidentManagementWidget), new PropertyMetadata(null, CurrentCultureChangedCallback));

		/// <summary>
		/// Set by UpdateincidentInfo while the selected record is requested and cleared by
		/// LoadIncedentCallback; the periodic refresh does not touch it.
		/// </summary>
		public static readonly DependencyProperty LoadingSelectedItemProperty = DependencyProperty.Register("LoadingSelectedItem", typeof(bool), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		/// <summary>
		/// Defaults to sZA; the change callback swaps the comparer and re-sorts a loaded tree.
		/// </summary>
		public static readonly DependencyProperty SortingProperty = DependencyProperty.Register("Sorting", typeof(SortType), typeof(IncidentManagementWidget), new PropertyMetadata(SortType.sZA, OnSortingChanged));

		/// <summary>
		/// Tree node of the current selection; SelectedItem reads the IncidentRecord from it, and
		/// its change callback drives loading of the details panel.
		/// </summary>
		public static readonly DependencyProperty SelectedItemVmProperty = DependencyProperty.Register("SelectedItemVm", typeof(INode<IncidentTreeViewItemViewModel>), typeof(IncidentManagementWidget), new PropertyMetadata(null, OnSelectedItemVmChanged));

		/// <summary>
		/// The commands are dependency properties so the template can bind to them; the constructor
		/// assigns every one of them.
		/// </summary>
		public static readonly DependencyProperty TestCmdProperty = DependencyProperty.Register("TestCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty OpenEmailSettingsCmdProperty = DependencyProperty.Register("OpenEmailSettingsCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty StartCmdProperty = DependencyProperty.Register("StartCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty RejectCmdProperty = DependencyProperty.Register("RejectCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty DeferCmdProperty = DependencyProperty.Register("DeferCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty CloseCmdProperty = DependencyProperty.Register("CloseCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty AddCommentCmdProperty = DependencyProperty.Register("AddCommentCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty EditCmdProperty = DependencyProperty.Register("EditCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty ReloadCmdProperty = DependencyProperty.Register("ReloadCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty AssignToCmdProperty = DependencyProperty.Register("AssignToCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty AssignToMeCmdProperty = DependencyProperty.Register("AssignToMeCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty OpenSettingsCmdProperty = DependencyProperty.Register("OpenSettingsCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty ArchiveCmdProperty = DependencyProperty.Register("ArchiveCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty ArchiveAllCmdProperty = DependencyProperty.Register("ArchiveAllCmd", typeof(ICommand), typeof(IncidentManagementWidget), new PropertyMetadata(null));

		/// <summary>
		/// Details panel view model; created in the constructor, and its DeviceServerWatch follows
		/// the connected server through OnServerConnected and OnServerRemoved.
		/// </summary>
		public IncidentIMInfoVM Incident { get; set; }

		public FilterIncidentViewModel Filter
		{
			get
			{
				return (FilterIncidentViewModel)GetValue(FilterProperty);
			}
			set
			{
				SetValue(FilterProperty, value);
			}
		}

		public CultureInfo CurrentCulture
		{
			get
			{
				return (CultureInfo)GetValue(CurrentCultureProperty);
			}
			set
			{
				SetValue(CurrentCultureProperty, value);
			}
		}

		private static void CurrentCultureChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((IncidentManagementWidget)d).CurrentCultureChanged(e);
		}

		public bool LoadingSelectedItem
		{
			get
			{
				return (bool)GetValue(LoadingSelectedItemProperty);
			}
			set
			{
				SetValue(LoadingSelectedItemProperty, value);
			}
		}

		public SortType Sorting
		{
			get
			{
				return (SortType)GetValue(SortingProperty);
			}
			set
			{
				SetValue(SortingProperty, value);
			}
		}

		/// <summary>
		/// Uses an as-cast, so a call on any other object type is ignored.
		/// </summary>
		private static void OnSortingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as IncidentManagementWidget)?.OnSortingChanged((SortType)e.OldValue, (SortType)e.NewValue);
		}

		/// <summary>
		/// Any SortType other than sAZ and sZA throws. The tree is re-sorted only when it is loaded
		/// and Items has at least one direct child; otherwise the comparer is just stored.
		/// </summary>
		private async void OnSortingChanged(SortType old, SortType @new)
		{
			switch (@new)
			{
			case SortType.sAZ:
				m_sortComparer = new MtePriorityComparer();
				break;
			case SortType.sZA:
				m_sortComparer = new MtePriorityDescComparer();
				break;
			default:
				throw new InvalidOperationException();
			}
			if (m_tree != null && m_tree.IsLoaded && Items != null && Items.DirectChildCount > 0)
			{
				await m_tree.SetSorter(m_sortComparer);
			}
		}

		/// <summary>
		/// Null when there is no selected node or the node carries no data.
		/// </summary>
		private IncidentRecord SelectedItem => SelectedItemVm?.Data?.Record;

		public INode<IncidentTreeViewItemViewModel> SelectedItemVm
		{
			get
			{
				return (INode<IncidentTreeViewItemViewModel>)GetValue(SelectedItemVmProperty);
			}
			set
			{
				SetValue(SelectedItemVmProperty, value);
			}
		}

		/// <summary>
		/// Runs on every SelectedItemVm change, including those made by IncidentSelectedHandler,
		/// AddIncidents via the tree, Archive and OnServerRemoved.
		/// </summary>
		private static void OnSelectedItemVmChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is IncidentManagementWidget incidentManagementWidget))
			{
				return;
			}
			// A cleared selection empties the details panel and returns, leaving m_selectedId and
			// the flyout alert as they were.
			if (e.NewValue == null)
			{
				incidentManagementWidget.Incident.UpdateUi(null);
				return;
			}
			// Clears any load-error text left by a previous failed load before asking for the new
			// record.
			incidentManagementWidget.RemoveAlert();
			// UpdateincidentInfo sets the flag back to true at once, so the net effect is true
			// until the response arrives; this line only matters if the flag had been left in
			// another state.
			incidentManagementWidget.SetCurrentValue(LoadingSelectedItemProperty, false);
			incidentManagementWidget.UpdateincidentInfo();
			// Cleared after the request so a later reload falls back to the current selection
			// rather than an older requested guid.
			incidentManagementWidget.m_selectedId = null;
		}

		public IncidentManagementWidget()
		{
			// Takes the first server present at construction; OnServerConnected later points it at
			// the server that actually connected.
			Incident = new IncidentIMInfoVM
			{
				DeviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer
			};
			// The panel's assign-to-me button runs AssignToCmd, which opens the assign dialog, not
			// AssignToMeCmd.
			Incident.AssignToMeButtonEventHandler += delegate
			{
				AssignToCmd.Execute(null);
			};
			// Starts with an empty tree so members reading Items work before any server has loaded
			// incidents.
			Items = GALVETIX.Tree.Model.TreeCollection.NodeTree<IncidentTreeViewItemViewModel>.NewTree();
			SortAlphaAscCmd = CommandHelper.Instance.NewCmd(delegate
			{
				Sorting = SortType.sAZ;
			});
			SortAlphaDescCmd = CommandHelper.Instance.NewCmd(delegate
			{
				Sorting = SortType.sZA;
			});
			TestCmd = CommandHelper.Instance.NewCmd(TestCmdExec);
			OpenEmailSettingsCmd = CommandHelper.Instance.NewCmd(OpenEmailSettingsCmdExec, CanOpenEmailSettingsCmd);
			AssignToCmd = CommandHelper.Instance.NewCmd(AssignToCmdExec, CanAssignToCmd);
			AssignToMeCmd = CommandHelper.Instance.NewCmd(AssignToMeCmdExec, CanAssignToMeCmd);
			EditCmd = CommandHelper.Instance.NewCmd(EditCmdExec, CanEditCmd);
			ArchiveCmd = CommandHelper.Instance.NewCmd(OnArchiveCmd, CanArchiveCmd);
			ArchiveAllCmd = CommandHelper.Instance.NewCmd(OnArchiveAllCmd, CanArchiveAllCmd);
			ReloadCmd = CommandHelper.Instance.NewCmd(ReloadCmdExec, CanReloadCmd);
			OpenSettingsCmd = CommandHelper.Instance.NewCmd(OnOpenSettingsCmd, CanOpenSettingsCmd);
			StartCmd = CommandHelper.Instance.NewCmd(StartCmdExec, CanStartCmd);
			RejectCmd = CommandHelper.Instance.NewCmd(RejectCmdExec, CanRejectCmd);
			DeferCmd = CommandHelper.Instance.NewCmd(DeferCmdExec, CanDeferCmd);
			CloseCmd = CommandHelper.Instance.NewCmd(CloseCmdExec, CanCloseCmd);
			AddCommentCmd = CommandHelper.Instance.NewCmd(AddCommentCmdExec, CanAddCommentCmd);
			SetBinding(CurrentCultureProperty, LanguageResourceExtension.GetApplicationCultureBinding());
			// Registers the widget in the shared WidgetRepository.Default list.
			WidgetRepository.Default.Items.Add(this);
			base.MinWidth = 500.0;
			base.MaxWidth = 8192.0;
			base.MinHeight = 430.0;
			base.MaxHeight = 8192.0;
			// These three handlers are registered for the widget's lifetime; OnWidgetDeleted
			// removes the first two, and OnShow2 and OnHide2 also add and remove the ServerRemoved
			// handler, so after a hide it is not handled until the next show.
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerConnectedFirstTime, OnServerFirstConnect);
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
			Mediator.Instance.RegisterHandler<IncidentRecord>(EventNames.IncidentSelected, IncidentSelectedHandler);
		}

		/// <summary>
		/// Selects an incident announced through the mediator. It does nothing for a null record,
		/// an empty guid, or before the template has supplied m_tree.
		/// </summary>
		private void IncidentSelectedHandler(IncidentRecord record)
		{
			if (record == null || record.Guid == Guid.Empty || m_tree == null)
			{
				return;
			}
			// Resets the filter first so the announced incident is not hidden by the user's
			// current filter settings.
			Filter?.ResetCmd?.Execute(null);
			// A closed incident is switched into the Closed status filter so that it can be shown
			// at all.
			if (record.Status == IncidentStatus.Closed)
			{
				Filter?.StatusesIncidentVm?.SetClosed();
			}
			m_tree.AdditionalFilter = GetFilter();
			// Searches all nodes, not only direct children; if the incident is not loaded yet,
			// only m_selectedId is set and AddIncidents selects it after the next load.
			INode<IncidentTreeViewItemViewModel> node = Items.AllChildren.Nodes.FirstOrDefault((INode<IncidentTreeViewItemViewModel> el) => el.Data.Record.Guid == record.Guid);
			if (node != null)
			{
				SetValue(SelectedItemVmProperty, node);
			}
			m_selectedId = record.Guid;
		}

		/// <summary>
		/// Posted to the UI thread; runs every 2 seconds from the scheduler and once after each
		/// AddIncidents. It recomputes each record's SLA risk in place.
		/// </summary>
		private void UpdeteIncedentSlaRisk()
		{
			GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(delegate
			{
				if (Items != null)
				{
					bool anyChanged = false;
					foreach (IncidentTreeViewItemViewModel item in Items.Values)
					{
						// anyChanged stays true once any record changed, so later items matching the
						// selection also refresh the panel; earlier changes do not cause a refresh
						// of an unchanged selection before it.
						anyChanged |= item.Record.UpdateSlaRisk();
						if (anyChanged && SelectedItem != null && item.Record.Guid == SelectedItem.Guid)
						{
							Incident.UpdateUi(item.Record);
						}
					}
					// Reassigns the tree's filter only when at least one record's risk changed, so
					// an idle tick does no filter work.
					if (anyChanged)
					{
						m_tree.AdditionalFilter = GetFilter();
					}
				}
			});
		}

		/// <summary>
		/// Looks up the two template parts and makes sure Filter exists; a Filter set before the
		/// template is applied is kept and shown as it is.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			if (base.Template?.FindName("mainTree", this) is Controls.IM.Tree.IncidentTreeControl tree)
			{
				m_tree = tree;
				m_tree.EnableAutoScrollToSelection = true;
			}
			m_filterControl = (base.Template?.FindName("filter", this) as ContentControl);
			if (m_filterControl != null)
			{
				m_filterControl.Content = Filter;
			}
			// With Filter already present the content was set above, so the rest only runs the
			// first time.
			if (Filter != null)
			{
				return;
			}
			// Builds the filter view model from the widget's context filter and the default
			// network's tree data.
			FilterModel contextFilter = GetContextFilter();
			SetValue(FilterProperty, new FilterIncidentViewModel(contextFilter, GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.TreeData));
			if (m_filterControl != null)
			{
				m_filterControl.Content = Filter;
			}
		}

		/// <summary>
		/// Removes the two lifetime mediator handlers registered in the constructor.
		/// </summary>
		protected override void OnWidgetDeleted()
		{
			base.OnWidgetDeleted();
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnectedFirstTime, OnServerFirstConnect);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
			Reset();
		}

		/// <summary>
		/// Every subscription here is removed before it is added, so showing the widget again does
		/// not attach a handler twice.
		/// </summary>
		public override void OnShow2()
		{
			base.OnShow2();
			// The four filter parameter groups are hooked only when the filter model exists; each
			// change calls FilterChanged.
			if (((FilterViewModel)Filter)?.Model != null)
			{
				((FilterViewModel)Filter).Model.CategoryIMParams.Changed += FilterChanged;
				((FilterViewModel)Filter).Model.StatusesParams.Changed += FilterChanged;
				((FilterViewModel)Filter).Model.StatusesSlaParams.Changed += FilterChanged;
				((FilterViewModel)Filter).Model.SystemAndPeerLevelParams.Changed += FilterChanged;
			}
			GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.Changed -= new EventHandler<NetworkChangedEventArgs>(DefaultNetworkChanged);
			GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.Changed += new EventHandler<NetworkChangedEventArgs>(DefaultNetworkChanged);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
			// Connected first server: load its incidents now. Present but not connected:
			// OnServerDisconnected with null, which does nothing. No server: OnServerRemoved with
			// null, which empties the tree and selection.
			if (GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer != null && GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer.State.ClientStatus == ConnectionStatus.Connected)
			{
				OnServerConnected(GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer);
			}
			else if (GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer != null && GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer.State.ClientStatus != ConnectionStatus.Connected)
			{
				OnServerDisconnected(null);
			}
			else
			{
				OnServerRemoved(null);
			}
			// Two repeating tasks: SLA risk refresh every 2 seconds and reload of the selected
			// incident every 5 seconds.
			m_scheduler.AddTask(new SchedulerTask(TimeSpan.FromSeconds(2.0), repeatable: true, UpdeteIncedentSlaRisk)
			{
				Enabled = true
			});
			m_scheduler.AddTask(new SchedulerTask(TimeSpan.FromSeconds(5.0), repeatable: true, UpdateSelectedIncidentInfo)
			{
				Enabled = true
			});
			m_scheduler.Start();
			// Syncs the objects filter UI with the network right away; this dereferences Filter,
			// so it assumes OnApplyTemplate has already created it.
			DefaultNetworkChanged(null, null);
		}

		/// <summary>
		/// Undoes the network, filter and connection subscriptions made in OnShow2 and stops the
		/// scheduler.
		/// </summary>
		public override void OnHide2()
		{
			base.OnHide2();
			GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.Changed -= new EventHandler<NetworkChangedEventArgs>(DefaultNetworkChanged);
			if (((FilterViewModel)Filter)?.Model != null)
			{
				GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.Changed -= new EventHandler<NetworkChangedEventArgs>(DefaultNetworkChanged);
				((FilterViewModel)Filter).Model.CategoryIMParams.Changed -= FilterChanged;
				((FilterViewModel)Filter).Model.StatusesParams.Changed -= FilterChanged;
				((FilterViewModel)Filter).Model.StatusesSlaParams.Changed -= FilterChanged;
				((FilterViewModel)Filter).Model.SystemAndPeerLevelParams.Changed -= FilterChanged;
			}
			GALVETIX.Common.WPF.Framework.Mediator.Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
			GALVETIX.Common.WPF.Framework.Mediator.Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
			GALVETIX.Common.WPF.Framework.Mediator.Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
			m_scheduler.Stop();
		}

		private void Reset()
		{
		}

		private void OnServerFirstConnect(IMonitoringObject obj)
		{
		}

		/// <summary>
		/// Ignored until the tree is loaded and holds at least one node; otherwise rebuilds the
		/// predicate and forces a refresh.
		/// </summary>
		private void FilterChanged(object sender, EventArgs e)
		{
			if (m_tree != null && m_tree.IsLoaded && Items != null && Items.AllChildren.Values.Any())
			{
				m_tree.AdditionalFilter = GetFilter();
				m_tree.Refresh(true);
			}
		}

		/// <summary>
		/// Returns null when there is no first server or no Filter. The lambdas read Filter each
		/// time they run, so they follow later filter model changes, while the server is captured
		/// when the filter is built.
		/// </summary>
		private Predicate<INode<IncidentTreeViewItemViewModel>> GetFilter()
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (deviceServerWatch == null || Filter == null)
			{
				return null;
			}
			GroupFilter<INode<IncidentTreeViewItemViewModel>> groupFilter = new GroupFilter<INode<IncidentTreeViewItemViewModel>>();
			groupFilter.AddPredicate(delegate(INode<IncidentTreeViewItemViewModel> x)
			{
				return ((FilterViewModel)Filter).Model.CategoryIMParams.Passed(x.Data.Record.Category, x.Data.Record.SubCategory);
			});
			groupFilter.AddPredicate(delegate(INode<IncidentTreeViewItemViewModel> x)
			{
				// Status and SLA status checks get the current user's login, or an empty string
				// when there is no account, so filters that depend on the owner can compare with
				// it.
				return ((FilterViewModel)Filter).Model.StatusesParams.Passed(deviceServerWatch?.Client?.User?.Account?.Login ?? string.Empty, x.Data.Record);
			});
			groupFilter.AddPredicate(delegate(INode<IncidentTreeViewItemViewModel> x)
			{
				return ((FilterViewModel)Filter).Model.StatusesSlaParams.Passed(deviceServerWatch?.Client?.User?.Account?.Login ?? string.Empty, x.Data.Record);
			});
			groupFilter.AddPredicate(delegate(INode<IncidentTreeViewItemViewModel> x)
			{
				// Keeps only records whose Wid is among the selected systems and peer levels.
				return ((FilterViewModel)Filter).Model.SystemAndPeerLevelParams.Contains(x.Data.Record.Wid);
			});
			return groupFilter.Filter;
		}

		public ICommand SortAlphaAscCmd { get; private set; }

		public ICommand SortAlphaDescCmd { get; private set; }

		public ICommand TestCmd
		{
			get
			{
				return (ICommand)GetValue(TestCmdProperty);
			}
			set
			{
				SetValue(TestCmdProperty, value);
			}
		}

		/// <summary>
		/// Shows a notification for the incident in the details panel with a 35-second confirmation
		/// time; the close callback does nothing.
		/// </summary>
		private void TestCmdExec(object obj)
		{
			if (Incident != null)
			{
				IncidentManagementNotificationVM viewModel = new IncidentManagementNotificationVM(new NotificationRecord
				{
					ConfirmationTimeSpan = TimeSpan.FromSeconds(35.0),
					Incident = Incident.Model
				});
				Notifications.Show(() => Application.Current.MainWindow, viewModel, delegate
				{
				});
			}
		}

		public ICommand OpenEmailSettingsCmd
		{
			get
			{
				return (ICommand)GetValue(OpenEmailSettingsCmdProperty);
			}
			set
			{
				SetValue(OpenEmailSettingsCmdProperty, value);
			}
		}

		/// <summary>
		/// Opens the email settings window for the first server's data node; without a server it
		/// does nothing.
		/// </summary>
		private void OpenEmailSettingsCmdExec(object obj)
		{
			ServerWatch.DeviceServerWatch server = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (server != null)
			{
				EmailSettingsControl content = new EmailSettingsControl(server.GetDataNode());
				Windows.ShowWindow(content, WindowType.EMAIL_SETTINGS, content, Window.GetWindow(this), delegate
				{
				});
			}
		}

		private bool CanOpenEmailSettingsCmd(object obj)
		{
			return true;
		}

		public ICommand StartCmd
		{
			get
			{
				return (ICommand)GetValue(StartCmdProperty);
			}
			set
			{
				SetValue(StartCmdProperty, value);
			}
		}

		/// <summary>
		/// Takes ownership of the incident and sets it InWork locally before sending; the change is
		/// visible at once whatever the server replies.
		/// </summary>
		private void StartCmdExec(object obj)
		{
			if (SelectedItem != null)
			{
				ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
				// The state change is sent only with an account and a connected client; the
				// response callback is empty, so a server error is not reported here.
				if (((deviceServerWatch != null) ? deviceServerWatch.Client?.User?.Account : null) != null && deviceServerWatch.State.ClientStatus == ConnectionStatus.Connected)
				{
					SelectedItem.LoginOwnerUser = deviceServerWatch.Client.User.Account.Login;
					SelectedItem.Status = IncidentStatus.InWork;
					// The record carries the new owner and InWork status; the comment is null and
					// the login passed is the new owner's.
					IncidentEditRequest request = new IncidentEditRequest(SelectedItem, null, SelectedItem.LoginOwnerUser);
					deviceServerWatch.Client.ExecuteAsyncCommand<IncidentEditRequest, IncidentEditResponse>(request, delegate
					{
					});
				}
			}
		}

		/// <summary>
		/// Example: an InWork incident owned by another login returns m_canWorkflow, so the current
		/// user can take it over; InWork owned by the current login returns false.
		/// </summary>
		private bool CanStartCmd(object obj)
		{
			if (SelectedItem == null)
			{
				return false;
			}
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (((deviceServerWatch != null) ? deviceServerWatch.Client?.User?.Account : null) == null || deviceServerWatch.State.ClientStatus != ConnectionStatus.Connected)
			{
				return false;
			}
			// Start is offered for any status but Closed, except an incident already InWork and
			// owned by the current user.
			if (SelectedItem.Status != IncidentStatus.Closed)
			{
				if (SelectedItem.Status != IncidentStatus.InWork || !(SelectedItem.LoginOwnerUser == deviceServerWatch.Client.User.Account.Login))
				{
					return m_canWorkflow;
				}
				return false;
			}
			return false;
		}

		public ICommand RejectCmd
		{
			get
			{
				return (ICommand)GetValue(RejectCmdProperty);
			}
			set
			{
				SetValue(RejectCmdProperty, value);
			}
		}

		/// <summary>
		/// The flag is cleared before the dialog opens; the dialog's closed callback in Workflow
		/// sets it back.
		/// </summary>
		private void RejectCmdExec(object obj)
		{
			if (SelectedItem != null)
			{
				m_canWorkflow = false;
				// Target status New, so rejecting returns the incident to the New state through
				// the workflow dialog.
				Workflow(IncidentStatus.New, SelectedItem);
			}
		}

		private bool CanRejectCmd(object obj)
		{
			if (SelectedItem == null)
			{
				return false;
			}
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (((deviceServerWatch != null) ? deviceServerWatch.Client?.User?.Account : null) == null || deviceServerWatch.State.ClientStatus != ConnectionStatus.Connected)
			{
				return false;
			}
			Account account = deviceServerWatch.Client.User.Account;
			// Reject and close are allowed only when the current user owns the incident and it is
			// New, InWork or Pending, and no workflow dialog is open.
			if (((SelectedItem.Status != IncidentStatus.New || !(SelectedItem.LoginOwnerUser == account.Login)) && ((SelectedItem.Status != IncidentStatus.InWork || !(SelectedItem.LoginOwnerUser == account.Login)) && (SelectedItem.Status != IncidentStatus.Pending || !(SelectedItem.LoginOwnerUser == account.Login)))) || !m_canWorkflow)
			{
				return false;
			}
			return true;
		}

		public ICommand DeferCmd
		{
			get
			{
				return (ICommand)GetValue(DeferCmdProperty);
			}
			set
			{
				SetValue(DeferCmdProperty, value);
			}
		}

		private void DeferCmdExec(object obj)
		{
			if (SelectedItem != null)
			{
				m_canWorkflow = false;
				// Target status Pending.
				Workflow(IncidentStatus.Pending, SelectedItem);
			}
		}

		/// <summary>
		/// Example: a New incident with a blank owner or owned by the current login, or an InWork
		/// one owned by the current login, passes; New owned by someone else or Pending always
		/// fails.
		/// </summary>
		private bool CanDeferCmd(object obj)
		{
			if (SelectedItem == null)
			{
				return false;
			}
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (((deviceServerWatch != null) ? deviceServerWatch.Client?.User?.Account : null) == null || deviceServerWatch.State.ClientStatus != ConnectionStatus.Connected)
			{
				return false;
			}
			Account account = deviceServerWatch.Client.User.Account;
			// Defer allows a New incident that is unowned or owned by the user, or an InWork one
			// owned by the user.
			if (((SelectedItem.Status != IncidentStatus.New || (!(SelectedItem.LoginOwnerUser == account.Login) && !string.IsNullOrWhiteSpace(SelectedItem.LoginOwnerUser))) && (SelectedItem.Status != IncidentStatus.InWork || SelectedItem.LoginOwnerUser != account.Login)) || !m_canWorkflow)
			{
				return false;
			}
			return true;
		}

		public ICommand CloseCmd
		{
			get
			{
				return (ICommand)GetValue(CloseCmdProperty);
			}
			set
			{
				SetValue(CloseCmdProperty, value);
			}
		}

		private void CloseCmdExec(object obj)
		{
			if (SelectedItem != null)
			{
				m_canWorkflow = false;
				// Target status Closed.
				Workflow(IncidentStatus.Closed, SelectedItem);
			}
		}

		private bool CanCloseCmd(object obj)
		{
			if (SelectedItem == null)
			{
				return false;
			}
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (((deviceServerWatch != null) ? deviceServerWatch.Client?.User?.Account : null) == null || deviceServerWatch.State.ClientStatus != ConnectionStatus.Connected)
			{
				return false;
			}
			Account account = deviceServerWatch.Client.User.Account;
			if (((SelectedItem.Status != IncidentStatus.New || !(SelectedItem.LoginOwnerUser == account.Login)) && ((SelectedItem.Status != IncidentStatus.InWork || !(SelectedItem.LoginOwnerUser == account.Login)) && (SelectedItem.Status != IncidentStatus.Pending || !(SelectedItem.LoginOwnerUser == account.Login)))) || !m_canWorkflow)
			{
				return false;
			}
			return true;
		}

		public ICommand AddCommentCmd
		{
			get
			{
				return (ICommand)GetValue(AddCommentCmdProperty);
			}
			set
			{
				SetValue(AddCommentCmdProperty, value);
			}
		}

		/// <summary>
		/// A null status opens the workflow dialog for a note only, and the comment flag rather
		/// than the workflow flag is cleared.
		/// </summary>
		private void AddCommentCmdExec(object obj)
		{
			if (SelectedItem != null)
			{
				m_canAddNote = false;
				Workflow(null, SelectedItem);
			}
		}

		/// <summary>
		/// Unlike the status commands, adding a comment has no owner or status condition, only a
		/// connected account and no open comment dialog.
		/// </summary>
		private bool CanAddCommentCmd(object obj)
		{
			if (SelectedItem == null)
			{
				return false;
			}
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (((deviceServerWatch != null) ? deviceServerWatch.Client?.User?.Account : null) == null || deviceServerWatch.State.ClientStatus != ConnectionStatus.Connected)
			{
				return false;
			}
			if (!m_canAddNote)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Opens the workflow dialog for one incident with an optional target status. It returns
		/// quietly when there is no connected account.
		/// </summary>
		private void Workflow(IncidentStatus? status, IncidentRecord incident)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (((deviceServerWatch != null) ? deviceServerWatch.Client?.User?.Account : null) == null || deviceServerWatch.State.ClientStatus != ConnectionStatus.Connected)
			{
				return;
			}
			Account account = deviceServerWatch.Client.User.Account;
			ContentControl contentControl = new ContentControl();
			// Loads the account list synchronously from the client so the dialog can offer the
			// users; false is passed as the last constructor argument.
			IncidentIMWorkflowVM incidentIMWorkflowVM = new IncidentIMWorkflowVM(contentControl, incident, account, deviceServerWatch.Client.LoadAccounts().ToList(), status, false);
			// BeginEdit is called before the view model is shown, so edits start from the record's
			// current values.
			incidentIMWorkflowVM.BeginEdit();
			// The shared apply handler returns at its type check for this view model, since it
			// only handles assign and edit view models; the cancel handler closes the window
			// through m_windows.
			incidentIMWorkflowVM.ApplyButtonClick += EditIncedentOnApplyButtonClick;
			incidentIMWorkflowVM.Cancel += EditIncidentVmOnCancel;
			contentControl.Content = incidentIMWorkflowVM;
			m_windows.Add(incidentIMWorkflowVM, contentControl);
			// The window title comes from the txtWorkflowIncident resource formatted with the
			// incident's IdStr.
			Binding binding = new Properties.Bindings.txtWorkflowIncident().ProvideBinding();
			binding.Converter = new ResourceFormatStringConverter();
			binding.ConverterParameter = incident.IdStr;
			Windows.ShowWindow(contentControl, WindowType.WORKFLOW_INCIDENT, contentControl, Window.GetWindow(this), null, delegate(object sender, EventArgs args)
			{
				// The closed callback restores the flag that matches how the dialog was opened:
				// status dialogs free m_canWorkflow, note dialogs m_canAddNote.
				if (status.HasValue)
				{
					m_canWorkflow = true;
				}
				else
				{
					m_canAddNote = true;
				}
			}, binding);
		}

		public ICommand EditCmd
		{
			get
			{
				return (ICommand)GetValue(EditCmdProperty);
			}
			set
			{
				SetValue(EditCmdProperty, value);
			}
		}

		/// <summary>
		/// Relies on CanEditCmd for a non-null selection; SelectedItem is used without a check.
		/// </summary>
		private void EditCmdExec(object obj)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (deviceServerWatch == null)
			{
				return;
			}
			m_canEdit = false;
			// Loads accounts and SLA definitions synchronously so the edit dialog can offer both.
			IncidentIMEditVM incidentIMEditVM = new IncidentIMEditVM(SelectedItem, deviceServerWatch.Client.LoadAccounts().ToList(), deviceServerWatch.Client.LoadSLA().ToList());
			incidentIMEditVM.ApplyButtonClick += EditIncedentOnApplyButtonClick;
			incidentIMEditVM.Cancel += EditIncidentVmOnCancel;
			ContentControl contentControl = new ContentControl
			{
				Content = incidentIMEditVM
			};
			m_windows.Add(incidentIMEditVM, contentControl);
			Binding binding = new Properties.Bindings.txtEditIncident().ProvideBinding();
			binding.Converter = new ResourceFormatStringConverter();
			binding.ConverterParameter = SelectedItem.IdStr;
			Windows.ShowWindow(contentControl, WindowType.EDIT_INCIDENT, contentControl, Window.GetWindow(this), null, delegate
			{
				m_canEdit = true;
			}, binding);
		}

		/// <summary>
		/// Example: an unowned or self-owned, not closed incident on a connected client with no
		/// edit dialog open returns true; an incident owned by another login returns false.
		/// </summary>
		private bool CanEditCmd(object obj)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (((deviceServerWatch != null) ? deviceServerWatch.Client?.User?.Account : null) == null)
			{
				return false;
			}
			Account account = deviceServerWatch.Client.User.Account;
			if (SelectedItem != null && (string.IsNullOrEmpty(SelectedItem.LoginOwnerUser) || SelectedItem.LoginOwnerUser == account.Login) && deviceServerWatch.State.ClientStatus == ConnectionStatus.Connected && m_canEdit)
			{
				return SelectedItem.Status != IncidentStatus.Closed;
			}
			return false;
		}

		public ICommand ReloadCmd
		{
			get
			{
				return (ICommand)GetValue(ReloadCmdProperty);
			}
			set
			{
				SetValue(ReloadCmdProperty, value);
			}
		}

		/// <summary>
		/// Clears the load-error text and requests the selected record again, showing the loading
		/// state.
		/// </summary>
		private void ReloadCmdExec(object obj)
		{
			RemoveAlert();
			UpdateincidentInfo();
		}

		private bool CanReloadCmd(object obj)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (SelectedItem != null && deviceServerWatch != null)
			{
				return deviceServerWatch.State.ClientStatus == ConnectionStatus.Connected;
			}
			return false;
		}

		public ICommand AssignToCmd
		{
			get
			{
				return (ICommand)GetValue(AssignToCmdProperty);
			}
			set
			{
				SetValue(AssignToCmdProperty, value);
			}
		}

		/// <summary>
		/// Opens the assignment dialog with all accounts; it uses the WORKFLOW_INCIDENT window type
		/// and the generic txtWorkflow title.
		/// </summary>
		private void AssignToCmdExec(object obj)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (deviceServerWatch == null)
			{
				return;
			}
			m_canAssign = false;
			IncidentIMAssignVM incidentIMAssignVM = new IncidentIMAssignVM(SelectedItem, deviceServerWatch.Client.LoadAccounts().ToList());
			incidentIMAssignVM.ApplyButtonClick += EditIncedentOnApplyButtonClick;
			incidentIMAssignVM.Cancel += EditIncidentVmOnCancel;
			ContentControl contentControl = new ContentControl
			{
				Content = incidentIMAssignVM
			};
			m_windows.Add(incidentIMAssignVM, contentControl);
			Windows.ShowWindow(contentControl, WindowType.WORKFLOW_INCIDENT, contentControl, Window.GetWindow(this), null, delegate
			{
				m_canAssign = true;
			}, new Properties.Bindings.txtWorkflow().ProvideBinding());
		}

		/// <summary>
		/// Needs a selection, a connected server and a status other than Closed; no account is
		/// required here.
		/// </summary>
		private bool CanAssignToCmd(object obj)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (SelectedItem != null && deviceServerWatch != null && deviceServerWatch.State.ClientStatus == ConnectionStatus.Connected && SelectedItem.Status != IncidentStatus.Closed)
			{
				return m_canAssign;
			}
			return false;
		}

		public ICommand AssignToMeCmd
		{
			get
			{
				return (ICommand)GetValue(AssignToMeCmdProperty);
			}
			set
			{
				SetValue(AssignToMeCmdProperty, value);
			}
		}

		/// <summary>
		/// Sets the owner to the current login locally and sends it without changing the status;
		/// relies on CanAssignToMeCmd for a selection and an account.
		/// </summary>
		private void AssignToMeCmdExec(object obj)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (deviceServerWatch != null)
			{
				SelectedItem.LoginOwnerUser = deviceServerWatch.Client.User.Account.Login;
				IncidentEditRequest request = new IncidentEditRequest(SelectedItem, null, SelectedItem.LoginOwnerUser);
				deviceServerWatch.Client.ExecuteAsyncCommand<IncidentEditRequest, IncidentEditResponse>(request, delegate
				{
				});
			}
		}

		/// <summary>
		/// Example: an unowned or another user's open incident returns true; one already owned by
		/// the current login, or any Closed incident, returns false.
		/// </summary>
		private bool CanAssignToMeCmd(object obj)
		{
			if (SelectedItem == null)
			{
				return false;
			}
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (((deviceServerWatch != null) ? deviceServerWatch.Client?.User?.Account : null) == null || deviceServerWatch.State.ClientStatus != ConnectionStatus.Connected)
			{
				return false;
			}
			Account account = deviceServerWatch.Client.User.Account;
			if (SelectedItem.Status != IncidentStatus.Closed)
			{
				string loginOwnerUser = SelectedItem.LoginOwnerUser;
				if (loginOwnerUser != null && !string.IsNullOrWhiteSpace(loginOwnerUser))
				{
					return SelectedItem.LoginOwnerUser != account.Login;
				}
				return true;
			}
			return false;
		}

		public ICommand OpenSettingsCmd
		{
			get
			{
				return (ICommand)GetValue(OpenSettingsCmdProperty);
			}
			set
			{
				SetValue(OpenSettingsCmdProperty, value);
			}
		}

		/// <summary>
		/// Checks the server state's ClientStatus, while the command itself checks Client.Status
		/// and shows an error dialog when it is not Connected.
		/// </summary>
		private bool CanOpenSettingsCmd(object arg)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (deviceServerWatch != null)
			{
				return deviceServerWatch.State.ClientStatus == ConnectionStatus.Connected;
			}
			return false;
		}

		private void OnOpenSettingsCmd(object obj)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (deviceServerWatch == null)
			{
				MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow, Properties.Resources.Error2, new Exception(Properties.Resources.ServerNotFound));
			}
			else if (deviceServerWatch.Client.Status == GALVETIX.Shared.Network.ClientStatus.Connected)
			{
				// Runs the shared edit-settings command for this server.
				GALVETIX.Watch.UI.WPF.Network.Objects.Commands.EditSettingsAi(deviceServerWatch, true).Cmd.Execute(deviceServerWatch);
			}
			else
			{
				MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow, Properties.Resources.Error2, new Exception(Properties.Resources.ServerNotConnected));
			}
		}

		public ICommand ArchiveCmd
		{
			get
			{
				return (ICommand)GetValue(ArchiveCmdProperty);
			}
			set
			{
				SetValue(ArchiveCmdProperty, value);
			}
		}

		/// <summary>
		/// Requires a selected item, but the Closed check is made on the incident shown in the
		/// details panel, not on SelectedItem.
		/// </summary>
		private bool CanArchiveCmd(object arg)
		{
			ServerWatch.DeviceServerWatch server = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (server != null && server.State.ClientStatus == ConnectionStatus.Connected && SelectedItem != null && Incident != null)
			{
                if (!(Incident?.Model?.Status == IncidentStatus.Closed))
					return false;
                return true;
			}
			return false;
		}

		private void OnArchiveCmd(object obj)
		{
			ServerWatch.DeviceServerWatch server = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (server?.Client?.User?.Account == null || server.State.ClientStatus != ConnectionStatus.Connected)
			{
				return;
			}
			// The archive runs only when the user confirms; the incident archived is the one in
			// the details panel.
			MessageBoxCustomWindow.ShowCompositeConsoleQuestion(Window.GetWindow(this), Properties.Resources.txt_header_Archive, Properties.Resources.txt_message_Archive, delegate
			{
				Archive(server, Incident.Model.Guid);
				return Task.CompletedTask;
			}, true);
		}

		public ICommand ArchiveAllCmd
		{
			get
			{
				return (ICommand)GetValue(ArchiveAllCmdProperty);
			}
			set
			{
				SetValue(ArchiveAllCmdProperty, value);
			}
		}

		/// <summary>
		/// Enabled only when the status filter is set to Closed and at least one direct child of
		/// Items is Closed.
		/// </summary>
		private bool CanArchiveAllCmd(object arg)
		{
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (deviceServerWatch != null)
			{
				StateInfo state = deviceServerWatch.State;
				if (state != null && state.ClientStatus == ConnectionStatus.Connected && Filter != null)
				{
					FilterModel model = ((FilterViewModel)Filter).Model;
					if (model != null)
					{
						FilterIMStatuses? selectedStatus = model.StatusesParams?.SelectedStatus;
						// GetValueOrDefault alone would also match when no status is selected if
						// Closed were the enum default, so HasValue is required as well.
						if (selectedStatus.GetValueOrDefault() == FilterIMStatuses.Closed && selectedStatus.HasValue && Items != null)
						{
							return Items.Children.Any((INode<IncidentTreeViewItemViewModel> item) => item.Data.Record.Status == IncidentStatus.Closed);
						}
					}
				}
			}
			return false;
		}

		private void OnArchiveAllCmd(object obj)
		{
			ServerWatch.DeviceServerWatch server = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (server == null)
			{
				// The error dialogs cover a missing server and a client that is not connected;
				// only a connected client gets the confirmation question.
				MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow, Properties.Resources.Error2, new Exception(Properties.Resources.ServerNotFound));
			}
			else if (server.Client.Status != GALVETIX.Shared.Network.ClientStatus.Connected)
			{
				MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow, Properties.Resources.Error2, new Exception(Properties.Resources.ServerNotConnected));
			}
			else
			{
				MessageBoxCustomWindow.ShowCompositeConsoleQuestion(Window.GetWindow(this), Properties.Resources.txt_header_ArchiveAll, Properties.Resources.txt_message_ArchiveAll, delegate
				{
					Archive(server);
					return Task.CompletedTask;
				}, true);
			}
		}

		/// <summary>
		/// With a guid only that incident is archived; without one every Closed direct child of
		/// Items is collected.
		/// </summary>
		private void Archive(ServerWatch.DeviceServerWatch server, Guid? incidentGuid = null)
		{
			List<Guid> list = new List<Guid>();
			if (incidentGuid.HasValue)
			{
                list.Add(incidentGuid ?? Guid.Empty);
            }
			else
			{
				foreach (INode<IncidentTreeViewItemViewModel> item in from item in Items.Children
					where item.Data.Record.Status == IncidentStatus.Closed
					select item)
				{
					list.Add(item.Data.Record.Guid);
				}
			}
			IncidentArchiveRequest request = new IncidentArchiveRequest
			{
				Guids = list
			};
			// The response callback runs on the client's thread, so tree changes are posted to the
			// UI thread.
			server.Client.ExecuteAsyncCommand<IncidentArchiveRequest, IncidentArchiveResponse>(request, delegate(IncidentArchiveRequest editRequest, IncidentArchiveResponse response)
			{
				if (response.Result == GALVETIX.Watch.Objects.Commands.ServerResultCodes.SuccessCode)
				{
					GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(delegate
					{
						// ToList snapshots the matches before removing, so the tree is not changed
						// while being enumerated.
						foreach (INode<IncidentTreeViewItemViewModel> item2 in Items.Children.Where((INode<IncidentTreeViewItemViewModel> el) => list.Contains(el.Data.Record.Guid)).ToList())
						{
							Items.RemoveFast(item2.Data);
						}
						// If the selected node was archived, the selection is cleared, which also
						// empties the details panel.
						if (!Items.Contains(SelectedItemVm?.Data))
						{
							SetValue(SelectedItemVmProperty, null);
						}
					});
				}
				else
				{
					// A failed archive leaves the tree as it is and shows the server's error text.
					MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow, Properties.Resources.Error2, new Exception(response.ErrorText));
				}
			});
		}

		private void CurrentCultureChanged(DependencyPropertyChangedEventArgs e)
		{
			Incident?.UpdateCurrentCulture();
		}

		/// <summary>
		/// Binds the flyout text to the load-error resource; RemoveAlert undoes it.
		/// </summary>
		private void AddAlert()
		{
			SetBinding(WatchWidgetWithConnection.FlyoutTextProperty, new GALVETIX.Watch.UI.WPF.Properties.Bindings.txt_im_history_LoadError().ProvideBinding());
		}

		/// <summary>
		/// Acts only when text is blank; all callers here pass nothing, so they always clear. The
		/// empty binding drops the resource binding, and the null value clears the text.
		/// </summary>
		private void RemoveAlert(string text = null)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				SetBinding(WatchWidgetWithConnection.FlyoutTextProperty, new Binding());
				SetCurrentValue(WatchWidgetWithConnection.FlyoutTextProperty, null);
			}
		}

		/// <summary>
		/// Scheduled every 5 seconds. It is posted to the UI thread so SelectedItem is read there,
		/// and it does nothing without a selection or a connected server.
		/// </summary>
		private void UpdateSelectedIncidentInfo()
		{
			GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(delegate
			{
				if (SelectedItem != null)
				{
					ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
					if (deviceServerWatch != null && deviceServerWatch.State.ClientStatus == ConnectionStatus.Connected)
					{
						IncidentIMRequest request = new IncidentIMRequest
						{
							Guid = SelectedItem.Guid
						};
						deviceServerWatch.Client.ExecuteAsyncCommand<IncidentIMRequest, IncidentIMResponse>(request, LoadIncedentCallback);
					}
				}
			});
		}

		/// <summary>
		/// Requires a selection. Without a first server no request is sent and the loading flag
		/// stays set until the next response.
		/// </summary>
		private void UpdateincidentInfo()
		{
			SetCurrentValue(LoadingSelectedItemProperty, true);
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (deviceServerWatch != null)
			{
				IncidentIMRequest request = new IncidentIMRequest
				{
					Guid = SelectedItem.Guid
				};
				deviceServerWatch.Client.ExecuteAsyncCommand<IncidentIMRequest, IncidentIMResponse>(request, LoadIncedentCallback);
			}
		}

		/// <summary>
		/// Wraps the awaited tree load in an async void method so callers can start it without
		/// awaiting; they continue before it completes.
		/// </summary>
		private static async void SetTree(Controls.IM.Tree.IncidentTreeControl tree, ITree<IncidentTreeViewItemViewModel> value, Predicate<INode<IncidentTreeViewItemViewModel>> filter, INode<IncidentTreeViewItemViewModel> selectedNode)
		{
			await tree.SetTree(value, filter, selectedNode);
		}

		/// <summary>
		/// The sender must be a view model registered in m_windows by one of the dialog openers;
		/// its host window is closed and the entry removed.
		/// </summary>
		private void EditIncidentVmOnCancel(object sender, EventArgs e)
		{
			Window.GetWindow(m_windows[sender])?.Close();
			m_windows.Remove(sender);
		}

		/// <summary>
		/// Sends the edited or reassigned record with the dialog's comment and the current login,
		/// then closes the dialog without waiting for the response.
		/// </summary>
		private void EditIncedentOnApplyButtonClick(object sender, EventArgs e)
		{
			if (!(sender is IncidentIMAssignVM) && !(sender is IncidentIMEditVM))
			{
				return;
			}
			ServerWatch.DeviceServerWatch deviceServerWatch = GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer;
			if (deviceServerWatch == null)
			{
				return;
			}
			IncidentRecord incidentRecord = null;
			string text = null;
			if (sender is IncidentIMAssignVM incidentIMAssignVM)
			{
				incidentRecord = incidentIMAssignVM.Model;
				text = incidentIMAssignVM.Comment;
			}
			if (sender is IncidentIMEditVM incidentIMEditVM)
			{
				incidentRecord = incidentIMEditVM.Model;
				text = incidentIMEditVM.Comment;
			}
			// SLA values are recalculated from the edited record before it is sent.
			incidentRecord.UpdateSla();
			IncidentEditRequest request = new IncidentEditRequest(incidentRecord, text, deviceServerWatch.Client.User.Account.Login);
			deviceServerWatch.Client.ExecuteAsyncCommand<IncidentEditRequest, IncidentEditResponse>(request, delegate
			{
			});
			Window.GetWindow(m_windows[sender])?.Close();
			m_windows.Remove(sender);
		}

		/// <summary>
		/// Handles both the added and changed events of the client. The work is posted to the UI
		/// thread because the events come from the client.
		/// </summary>
		private void ClientOnIncidentImChanged(object sender, IncidentChangedEventArgs e)
		{
			if (GALVETIX.Watch.WidgetFactory.Envr.DefaultNetwork.FirstServer == null)
			{
				return;
			}
			GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(delegate
			{
				// Only direct children of Items are searched by guid.
				IncidentTreeViewItemViewModel incidentTreeViewItemViewModel = Items.Children.Select((INode<IncidentTreeViewItemViewModel> itemsChild) => itemsChild.Data).Where((IncidentTreeViewItemViewModel item) => item.Record.Guid == e.Item.Guid)?.FirstOrDefault();
				// Risk is recomputed on the incoming record before it is added or merged, so the
				// tree shows the current value.
				e.Item.UpdateSlaRisk();
				if (incidentTreeViewItemViewModel == null)
				{
					Items.AddChild(new IncidentTreeViewItemViewModel(e.Item));
				}
				else
				{
					// Existing records are updated in place so the tree node and its selection
					// stay the same; the details panel is refreshed only when this incident is
					// selected.
					incidentTreeViewItemViewModel.Record.Update(e.Item);
					if (SelectedItem != null && SelectedItem.Guid == e.Item.Guid)
					{
						Incident.UpdateUi(e.Item);
					}
				}
				m_tree.AdditionalFilter = GetFilter();
			});
		}

		/// <summary>
		/// Rebuilds Items from a full list, ordered by numeric priority and then by Id, and chooses
		/// the node to select. It runs on the UI thread.
		/// </summary>
		private void AddIncidents(List<IncidentRecord> records)
		{
			GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(delegate
			{
				Guid? guid = SelectedItem?.Guid;
				Items = GALVETIX.Tree.Model.TreeCollection.NodeTree<IncidentTreeViewItemViewModel>.NewTree();
				foreach (IncidentRecord item in from el in records
					orderby (int)el.Priority, el.Id
					select el)
				{
					Items.AddChild(new IncidentTreeViewItemViewModel(item));
				}
				// This posts its own work, which runs after the current posted action has
				// finished.
				UpdeteIncedentSlaRisk();
				INode<IncidentTreeViewItemViewModel> value = null;
				// Selection order: m_selectedId, then the previous selection if it is still in
				// records, then the first node. Example: previous guid no longer present and
				// m_selectedId null selects the first node; with no records the value stays null.
				if (m_selectedId.HasValue)
				{
					// FirstOrDefault here, so a requested guid that is not in the new list yields
					// no selection instead of falling back.
					value = Items.Nodes.FirstOrDefault((INode<IncidentTreeViewItemViewModel> el) => el.Data.Record.Guid == m_selectedId);
				}
				else if (guid.HasValue && records.Any((IncidentRecord el) => el.Guid == guid))
				{
					value = Items.Nodes.First((INode<IncidentTreeViewItemViewModel> el) => el.Data.Record.Guid == guid);
				}
				else if (records.Any())
				{
					value = Items.Nodes.First();
				}
				SetTree(m_tree, Items, GetFilter(), value);
				m_tree.Refresh(true);
				m_tree.AdditionalFilter = GetFilter();
			});
		}

		/// <summary>
		/// Posted to the UI thread because the response arrives on the client's thread.
		/// </summary>
		private void LoadIncedentCallback(IncidentIMRequest request, IncidentIMResponse response)
		{
			GALVETIX.Watch.UI.WPF.Framework.UI.PostNormal(delegate
			{
				SetCurrentValue(LoadingSelectedItemProperty, false);
				if (Incident != null && SelectedItem != null)
				{
					if (response.Success && response.Record != null)
					{
						// A selected record with Id 0 takes the server's Id.
						if (SelectedItem.Id == 0)
						{
							SelectedItem.Id = response.Record.Id;
						}
						// The response is shown only if it is for the incident still selected, so
						// a late reply after the user moved on is discarded.
						if (response.Record.Guid == SelectedItem.Guid)
						{
							response.Record.UpdateSlaRisk();
							Incident.UpdateUi(response.Record);
						}
					}
					else
					{
						// On failure the tree's copy of the record is shown if the panel holds
						// another incident, and the load-error alert is set.
						if (Incident.Guid != SelectedItem.Guid)
						{
							Incident.UpdateUi(SelectedItem);
						}
						AddAlert();
					}
				}
			});
		}

		/// <summary>
		/// Refreshes the objects part of the filter from its model whenever the default network
		/// changes.
		/// </summary>
		private void DefaultNetworkChanged(object sender, EventArgs e)
		{
			((ExpandableItemVm)Filter.ObjectsVm).UpdateUiFromModel();
		}

		/// <summary>
		/// Ignores objects that are not a connected DeviceServerWatch. Handlers are removed before
		/// being added, so repeated connects do not hook twice.
		/// </summary>
		private async void OnServerConnected(IMonitoringObject obj)
		{
			ServerWatch.DeviceServerWatch server = obj as ServerWatch.DeviceServerWatch;
			if (server == null || server.State.ClientStatus != ConnectionStatus.Connected)
			{
				return;
			}
			server.Client.IncidentImAdded -= ClientOnIncidentImChanged;
			server.Client.IncidentImChanged -= ClientOnIncidentImChanged;
			server.Client.IncidentImAdded += ClientOnIncidentImChanged;
			server.Client.IncidentImChanged += ClientOnIncidentImChanged;
			Incident.DeviceServerWatch = server;
			// LoadIncidents runs on the thread pool to keep the UI free; AddIncidents then posts
			// the rebuild to the UI thread.
			AddIncidents(await Task.Run(() => server.Client.LoadIncidents()));
		}

		/// <summary>
		/// Only unhooks the live incident events; the loaded incidents stay on screen.
		/// </summary>
		private void OnServerDisconnected(IMonitoringObject obj)
		{
			ServerWatch.DeviceServerWatch server = obj as ServerWatch.DeviceServerWatch;
			if (server != null)
			{
                server.Client.IncidentImAdded -= ClientOnIncidentImChanged;
                server.Client.IncidentImChanged -= ClientOnIncidentImChanged;
            }
		}

		/// <summary>
		/// Empties the tree and clears the selection for any argument, null included; a real server
		/// is also unhooked and detached from the details panel.
		/// </summary>
		private void OnServerRemoved(IMonitoringObject obj)
		{
			Items = GALVETIX.Tree.Model.TreeCollection.NodeTree<IncidentTreeViewItemViewModel>.NewTree();
			if (m_tree != null)
			{
				SetTree(m_tree, Items, GetFilter(), null);
				m_tree.Refresh(true);
			}
			SetValue(SelectedItemVmProperty, null);
			ServerWatch.DeviceServerWatch server = obj as ServerWatch.DeviceServerWatch;
			if (server != null)
			{
                server.Client.IncidentImAdded -= ClientOnIncidentImChanged;
                server.Client.IncidentImChanged -= ClientOnIncidentImChanged;
                Incident.DeviceServerWatch = null;
            }
		}
	}
}
