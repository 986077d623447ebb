/*
 * Hosts analytics reports in a WPF widget, with a report tree, a shared filter view model and a
 * content host that shows the selected report control. Selecting a tree node creates that node's
 * report control once and wires start, complete and error callbacks into it. Those callbacks drive
 * IsFinished, NoEmptyData and the flyout alert. The filter's start button validates the time range
 * and runs the selected report against the first server's client. While the widget is shown,
 * mediator handlers keep the user and tag filters, and a license-gated report node, in step with
 * the server connection state.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Printing;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.WPF.Controls;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Localization;
using GALVETIX.Logger;
using GALVETIX.Time;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Services;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsRSSILevelsAllData;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.WidgetFactory.Controls.Reports;
using GALVETIX.Watch.WidgetFactory.Properties;
using GALVETIX.Watch.WidgetFactory.Properties.Bindings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xaml;
using ConnectionStatus = GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus;
using DateRangeParams = GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.DateRange.DateRangeParams;
using EventNames = GALVETIX.Watch.UI.WPF.Network.EventNames;
using IMonitoringObject = GALVETIX.Watch.UI.WPF.Network.Objects.IMonitoringObject;
using LicenseFeaturesV2 = GALVETIX.Watch.Objects.License.LicenseFeaturesV2;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Analysis
{
	public class AnalyticsWidget : WatchWidgetWithConnection
	{
		public static readonly DependencyProperty NoEmptyDataProperty = DependencyProperty.Register("NoEmptyData",
			typeof(bool), typeof(AnalyticsWidget), new PropertyMetadata(default(bool)));

		/// <summary>
		/// Changing this property goes through OnSelectedItemChanged, which switches the displayed
		/// report.
		/// </summary>
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
			"SelectedItem", typeof(INode<ReportItem>), typeof(AnalyticsWidget), new PropertyMetadata(null, OnSelectedItemChanged));

		public static readonly DependencyProperty FilterProperty = DependencyProperty.Register(
			"Filter", typeof(FilterAnalyticsViewModel), typeof(AnalyticsWidget), new PropertyMetadata(default(FilterAnalyticsViewModel)));

		public static readonly DependencyProperty TestDateProperty = DependencyProperty.Register(
			"TestDate", typeof(DateTimeEx), typeof(AnalyticsWidget), new PropertyMetadata(default(DateTimeEx)));

		public static readonly DependencyProperty ShowTestDateProperty = DependencyProperty.Register(
			"ShowTestDate", typeof(bool), typeof(AnalyticsWidget), new PropertyMetadata(default(bool)));

		public static readonly DependencyProperty ShowTestTimeProperty = DependencyProperty.Register(
			"ShowTestTime", typeof(bool), typeof(AnalyticsWidget), new PropertyMetadata(default(bool)));

		private AnalyticsTreeControl m_xtree;
		private ContentControl m_content;

		private ITree<ReportItem> m_tree;
		/// <summary>
		/// Holds the reports whose run has started but not yet completed or failed. OnStart adds an
		/// entry, and OnComplete and OnError remove it, so a report that is reselected mid-run
		/// still shows as unfinished.
		/// </summary>
		private readonly Dictionary<BaseStatisticsControl, bool> m_isLoadedDict;

		/// <summary>
		/// The three alert bindings are built once and passed to AddAlert whenever their alert
		/// applies.
		/// </summary>
		private readonly Binding m_isItemsLimitExceeded =
			new Reporting_MaxRowLimitExceeded().ProvideBinding();

		private readonly Binding m_isIrrelevantDataAlert =
			new AnalyticsWidget_DataMissFilter().ProvideBinding();

		private readonly Binding m_noResults = new Info_No_Results().ProvideBinding();

		/// <summary>
		/// Guards SetTree so that repeated Loaded events do not rebuild the tree or reset the
		/// selection.
		/// </summary>
		private bool m_isLoadedTree;
		private BaseStatisticsControl m_selectedItemValue;
		private bool m_selectedItemIsEmpty;
		private bool m_isFinished;

		public AnalyticsWidget()
		{
			m_isLoadedDict = new Dictionary<BaseStatisticsControl, bool>();
			// The tree exists before Loaded so that OnShow2 and the server handlers can add or
			// remove nodes early.
			m_tree = Trees.CreateAnalyticsTreeNew();
			Loaded += LoadReportsWidget;

			// Defaults to six days before now; a Now of the 10th gives the 4th at the same time.
			TestDate = DateTimeEx.Now.AddDays(-6);
			ShowTestDate = true;
			ShowTestTime = true;

			// Opens the server settings window and tries to land on the RSSI tab of its ranges
			// page, which may not be loaded yet.
			CommandBindings.Add(new CommandBinding(ToolbarChartControl.OpenRssiSettingsRoutedCmd,
				(s, args) =>
				{
					GALVETIX.Watch.UI.WPF.Services.Windows.ShowServerSettingsWindow(
						ServerSettingsControl.Instance,
						GALVETIX.Watch.UI.WPF.Services.Windows.WindowType.SERVER_SETTINGS,
						ServerSettingsControl.Instance,
						Window.GetWindow(this));
					ServerSettingsControl.Instance.DataContext = Envr.DefaultNetwork.FirstServer;
					// Picks the settings entry that navigates to RangesControl; FirstOrDefault
					// gives null if no such entry exists.
					ServerSettingsControl.Instance.SelectedSetting = ServerSettingsControl.Instance.SettingsCollection.FirstOrDefault(x => x.NavigationTargetType == typeof(RangesControl));

					// If the hamburger already exists, the tab is selected at once; otherwise the
					// selection waits for the settings control's Loaded event.
					if (ServerSettingsControl.Instance.Hamburger != null)
					{
						SelectRssiTabWhenLoaded(null, null);
					}
					else
					{
						ServerSettingsControl.Instance.Loaded += SelectRssiTabWhenLoaded;
					}

					// First detaches itself from every event it may be attached to, so each
					// trigger runs it once and no handlers pile up. It then walks hamburger,
					// navigation frame and RangesControl, and where one level is not ready it
					// subscribes to that level's load or render event and retries from there.
					void SelectRssiTabWhenLoaded(object o, RoutedEventArgs routedEventArgs)
					{
						ServerSettingsControl.Instance.Loaded -= SelectRssiTabWhenLoaded;
						ServerSettingsControl.Instance.HamburgerLoaded -= SelectRssiTabWhenLoaded;

						if (ServerSettingsControl.Instance.Hamburger != null)
						{
							ServerSettingsControl.Instance.Hamburger.Loaded -= SelectRssiTabWhenLoaded;
						}

						if (ServerSettingsControl.Instance.Hamburger?.Content != null)
						{
							if (ServerSettingsControl.Instance.Hamburger?.Content is DevExpress.Xpf.WindowsUI.NavigationFrame frame)
							{
								frame.Loaded -= SelectRssiTabWhenLoaded;
								if (frame.Content != null)
								{
									if (frame.Content is RangesControl ranges)
									{
										ranges.SelectRssiTab();
									}
								}
								else
								{
									// The handler is declared as null first so the lambda can
									// refer to itself and unsubscribe after one call.
									EventHandler onContentRendered = null;
									onContentRendered = (sender, eventArgs) =>
									{
										frame.ContentRendered -= onContentRendered;
										SelectRssiTabWhenLoaded(null, null);
									};
									frame.ContentRendered += onContentRendered;
								}

							}
						}
						else
						{
#pragma warning disable 618
							if (ServerSettingsControl.Instance.Hamburger != null)
							{
								ServerSettingsControl.Instance.Hamburger.Loaded += SelectRssiTabWhenLoaded;
							}
							else
							{
								ServerSettingsControl.Instance.HamburgerLoaded += SelectRssiTabWhenLoaded;
							}
#pragma warning restore 618
						}
					}
				}));
		}

		/// <summary>
		/// Runs on every Loaded event, but the Filter null check and m_isLoadedTree make the setup
		/// happen once. The template parts are looked up by name on each call.
		/// </summary>
		private void LoadReportsWidget(object sender, RoutedEventArgs args)
		{
			m_xtree = Template.FindName("mainTree", this) as AnalyticsTreeControl;
			m_content = Template.FindName("repotHost", this) as ContentControl;

			if (Filter == null)
			{
				Filter = new FilterAnalyticsViewModel(GetContextFilter(), Envr.DefaultNetwork.TreeData);
				// Applies the connection state that exists now, since mediator events raised
				// before loading were not seen.
				if (Envr.DefaultNetwork.FirstServer != null && Envr.DefaultNetwork.FirstServer.State.ClientStatus == ConnectionStatus.Connected)
				{
					OnServerConnected(Envr.DefaultNetwork.FirstServer);
				}
				else
				{
					OnServerRemoved(null);
				}
				Filter.StartButtonClick += FilterControlOnStartButtonClick;
				Filter.FilterChanged += FilterOnFilterChanged;

				// At first load no report may be selected yet, hence the null-conditional call.
				SelectedItemValue?.SetFilter(Filter);

				// Start stays enabled only while the first server exists and is connected; the
				// check runs against the current state each time.
				Filter.CanExecuteStart = x =>
				{
					var c = FindFirstServer();
					return c != null
					   && c.State.ClientStatus == ConnectionStatus.Connected;
				};

				if (Template.FindName("filter", this) is ContentControl filterControl)
				{
					filterControl.Content = Filter;
				}
			}

			if (!m_isLoadedTree)
			{
				// SetTree selects the first report itself. Its returned task is not awaited.
				SetTree(m_tree);

				m_xtree.Expand();

				// SetTree bypasses the SelectedItem property, so the empty flag is set here
				// explicitly.
				SelectedItemIsEmpty = true;
			}
		}

		/// <summary>
		/// Does nothing unless the first server is connected. Each call replaces the flyout text
		/// binding, so the last alert added is the one shown.
		/// </summary>
		public void AddAlert(Binding text)
		{
			var server = Envr.DefaultNetwork.FirstServer;
			if (server == null || server.State.ClientStatus != ConnectionStatus.Connected)
			{
				return;
			}

			SetCurrentValue(FlyoutTextProperty, null);
			SetBinding(FlyoutTextProperty, text);
			SetCurrentValue(ShowFlyoutLinkProperty, false);
		}

		/// <summary>
		/// Replaces the text binding with an empty one and then clears the value. Like AddAlert, it
		/// does nothing while disconnected, so any existing alert stays.
		/// </summary>
		public void RemoveAlert()
		{
			var server = Envr.DefaultNetwork.FirstServer;
			if (server == null || server.State.ClientStatus != ConnectionStatus.Connected)
			{
				return;
			}

			SetBinding(FlyoutTextProperty, new Binding());
			SetCurrentValue(FlyoutTextProperty, null);
			SetCurrentValue(ShowFlyoutLinkProperty, false);
		}

		protected override void DefaultNetworkChanged(object sender, NetworkChangedEventArgs e)
		{
			base.DefaultNetworkChanged(sender, e);

			// Refreshes every filter sub-view-model from its model for the new network before the
			// filter comparison below.
			Filter?.ChannelsVm?.UpdateUiFromModel();
			Filter?.PeersVm?.UpdateUiFromModel();
			Filter?.SystemVm?.UpdateUiFromModel();
			Filter?.SystemAndPeersVm?.UpdateUiFromModel();
			Filter?.CapacityMaxVm?.UpdateUiFromModel();

			var mainServer = Envr.DefaultNetwork.FirstServer;
			// The irrelevant-data alert appears only when shown data exists and the current filter
			// differs from the one that data was produced with.
			if (mainServer != null && mainServer.State.ClientStatus == ConnectionStatus.Connected
				&& NoEmptyData
				&& Filter != null
				 && Filter.GetActualFilterChanged(SelectedItemValue.ActualFilter))
			{
				AddAlert(m_isIrrelevantDataAlert);
			}
		}

		public override bool CanEnterEditMode()
		{
			return false;
		}

		/// <summary>
		/// Ignores objects that are not a connected DeviceServerWatch. It loads the user and tag
		/// filters from the server and adds the degradation RSSI node when the license feature is
		/// present.
		/// </summary>
		private void OnServerConnected(IMonitoringObject obj)
		{
			if (!(obj is DeviceServerWatch server)
				|| server.State.ClientStatus != ConnectionStatus.Connected)
			{
				return;
			}
			Filter?.SetUsersFilter(server);
			Filter?.SetTagsFilter(server);
			if (server.License.Instance != null && Envr.TestFeature(Envr.DefaultNetwork.FirstServer.License.Instance, LicenseFeaturesV2.OnlyForDevelopers_DebugMode))
			{
				// debug
				if (!m_tree.Contains(Trees.ReportItemDegradationRssi))
				{
					m_tree.AddChild(Trees.ReportItemDegradationRssi);
				}
			}
		}

		private void ClientOnRadioTagsChanged(RadioTagsChangedEventArgs e)
		{
			Filter?.SetTagsFilter(e.Tags);
		}

		/// <summary>
		/// Removes the license-gated node when any device server disconnects.
		/// </summary>
		private void OnServerDisconnected(IMonitoringObject obj)
		{
			if (!(obj is DeviceServerWatch))
			{
				return;
			}

			if (m_tree.Contains(Trees.ReportItemDegradationRssi))
			{
				m_tree.Remove(Trees.ReportItemDegradationRssi);
			}
		}

		/// <summary>
		/// Clears the users filter. LoadReportsWidget also calls it with null when no connected
		/// server exists at load.
		/// </summary>
		private void OnServerRemoved(IMonitoringObject obj)
		{
			Filter?.SetUsersFilter(null);
		}

		/// <summary>
		/// Unregister before registering so that repeated shows never leave duplicate handlers on
		/// the mediator.
		/// </summary>
		public override void OnShow2()
		{
			base.OnShow2();
			Mediator.Instance.UnregisterHandler<RadioTagsChangedEventArgs>(EventNames.RadioTagsChanged, ClientOnRadioTagsChanged);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);

			Mediator.Instance.RegisterHandler<RadioTagsChangedEventArgs>(EventNames.RadioTagsChanged, ClientOnRadioTagsChanged);
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
			// Catches up on the connection state, since events raised while the widget was hidden
			// were not received.
			var server = Envr.DefaultNetwork.FirstServer;
			if (server != null && server.State.ClientStatus == ConnectionStatus.Connected)
			{
				OnServerConnected(Envr.DefaultNetwork.FirstServer);
			}
			else
			{
				if (m_tree.Contains(Trees.ReportItemDegradationRssi))
				{
					m_tree.Remove(Trees.ReportItemDegradationRssi);
				}
			}
		}

		/// <summary>
		/// Detaches the handlers so a hidden widget gets no updates; OnShow2 resynchronizes.
		/// </summary>
		public override void OnHide2()
		{
			base.OnHide2();
			Mediator.Instance.UnregisterHandler<RadioTagsChangedEventArgs>(EventNames.RadioTagsChanged, ClientOnRadioTagsChanged);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
		}

		public bool NoEmptyData
		{
			get { return (bool)GetValue(NoEmptyDataProperty); }
			set { SetValue(NoEmptyDataProperty, value); }
		}

		/// <summary>
		/// A plain property. Each new value is pushed into the content host when that host has been
		/// found, and the equality check skips redundant notifications.
		/// </summary>
		public BaseStatisticsControl SelectedItemValue
		{
			get { return m_selectedItemValue; }
			set
			{
				if (m_selectedItemValue == value)
				{
					return;
				}

				m_selectedItemValue = value;

				if (m_content != null)
				{
					m_content.Content = value;
				}

				OnPropertyChanged(nameof(SelectedItemValue));
			}
		}

		/// <summary>
		/// Raised on every SelectedItem change, before the report switch happens.
		/// </summary>
		public event EventHandler SelectedItemChaned;

		public INode<ReportItem> SelectedItem
		{
			get { return (INode<ReportItem>)GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}

		private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is AnalyticsWidget widget))
			{
				return;
			}

			var newValue = (e.NewValue as INode<ReportItem>)?.Data;
			var oldValue = (e.OldValue as INode<ReportItem>)?.Data;
			// The flag is true when no node is selected or when the node has no report type.
			widget.SelectedItemIsEmpty = newValue?.ReportType == null;
			widget.SelectedItemChaned?.Invoke(widget, EventArgs.Empty);
			SelectedItemChanged(widget, oldValue, newValue);
		}

		/// <summary>
		/// Items without a report type leave the current report on screen. The control is created
		/// once per ReportItem and cached in Control, so its callbacks are wired only once. An
		/// instance that is not a BaseStatisticsControl stays cached, and later selections of it
		/// return at the type check below.
		/// </summary>
		private static void SelectedItemChanged(AnalyticsWidget widget, ReportItem old, ReportItem @new)
		{
			if (@new == null
				|| @new.ReportType == null)
			{
				return;
			}

			if (@new.Control == null)
			{
				@new.Control = Activator.CreateInstance(@new.ReportType);
				if (!(@new.Control is BaseStatisticsControl report))
				{
					return;
				}
				report.OnStart = () =>
				{
					widget.IsFinished = false;
					widget.Filter.CommandIsFinished = false;

					if (widget.m_isLoadedDict.ContainsKey(report))
					{
						widget.m_isLoadedDict[report] = true;
					}
					else
					{
						widget.m_isLoadedDict.Add(report, true);
					}
				};
				// The dictionary entry is always removed, but widget state changes only if this
				// report is still the one displayed. NoEmptyData ORs the two flags, while the
				// alert fires if either one is false. For example, IsDataAvailable true and
				// dataAny false gives NoEmptyData true and a no-results alert. If the row limit
				// was also exceeded, that second AddAlert replaces the no-results text.
				report.OnComplete = (dataAny, isItemsLimitExceeded) =>
				{
					widget.m_isLoadedDict.Remove(report);
					if (!Equals(report, widget.m_selectedItemValue))
					{
						return;
					}
					widget.IsFinished = true;
					widget.Filter.CommandIsFinished = true;

					widget.NoEmptyData = report.IsDataAvailable | dataAny;

					if (!report.IsDataAvailable
						|| !dataAny)
					{
						widget.AddAlert(widget.m_noResults);
					}

					if (isItemsLimitExceeded)
					{
						widget.AddAlert(widget.m_isItemsLimitExceeded);
					}
				};
				// Shows the error dialog only for the displayed report, then clears the data flag
				// and the alert.
				report.OnError = errorText =>
				{
					widget.m_isLoadedDict.Remove(report);
					if (!Equals(report, widget.m_selectedItemValue))
					{
						return;
					}
					widget.IsFinished = true;
					widget.Filter.CommandIsFinished = true;

					MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow, GALVETIX.Watch.WidgetFactory.Properties.Resources.Error2, new Exception(errorText));
					widget.NoEmptyData = false;
					widget.RemoveAlert();
				};
			}

			if (!(@new.Control is BaseStatisticsControl report2))
			{
				return;
			}

			report2.Title = @new;

			report2.SetFilter(widget.Filter);

			widget.Filter.SetCanReset();
			// The flag reflects whatever data this report already holds from an earlier run.
			widget.NoEmptyData = report2.IsDataAvailable;

			if (report2.IsDataAvailable
				&& widget.Filter.GetActualFilterChanged(report2.ActualFilter))
			{
				widget.AddAlert(widget.m_isIrrelevantDataAlert);
			}
			else
			{
				widget.RemoveAlert();
			}

			// A report with a run in flight shows as unfinished. A report never run, or one whose
			// run has ended, has no entry and shows as finished.
			widget.IsFinished = !widget.m_isLoadedDict.ContainsKey(report2);
			widget.Filter.CommandIsFinished = widget.IsFinished;

			// Assigned last, so the content host switches only after the state above is set.
			widget.SelectedItemValue = report2;
		}

		public FilterAnalyticsViewModel Filter
		{
			get { return (FilterAnalyticsViewModel)GetValue(FilterProperty); }
			set { SetValue(FilterProperty, value); }
		}

		/// <summary>
		/// An invalid time range shows an error naming DateRangeParams.MinDateTime and stops.
		/// Otherwise the data flag and alert are cleared before the run, and OnStart and OnComplete
		/// then take over.
		/// </summary>
		private void FilterControlOnStartButtonClick(object sender, EventArgs e)
		{
			if (!Filter.Model.TimeParams.ValidateRange())
			{
				var msg = string.Format(GALVETIX.Watch.WidgetFactory.Properties.Resources.excInvalidTimeFilterStart, DateRangeParams
					.MinDateTime);
				MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow, GALVETIX.Watch.WidgetFactory.Properties.Resources.Error2, new Exception(msg));
				return;
			}

			SetValue(NoEmptyDataProperty, false);
			RemoveAlert();

			var server = FindFirstServer();
			if (server == null)
			{
				return;
			}

			SelectedItemValue.RunCommand(server.Client);
		}

		/// <summary>
		/// Forwards only when the selected report is a BaseAnalysisControl; otherwise it does
		/// nothing.
		/// </summary>
		private void FilterControlOnSettingsClick(object sender, EventArgs e)
		{
			var report = SelectedItemValue as BaseAnalysisControl;
			report?.SettingsCommand();
		}

		private void FilterControlOnHelpClick(object sender, EventArgs e)
		{
			var report = SelectedItemValue as BaseAnalysisControl;
			report?.HelpCommand();
		}
		/// <summary>
		/// Shows the alert as soon as the filter is edited away from the filter the displayed data
		/// used. Editing it back removes the alert, and so does any no-results alert.
		/// </summary>
		private void FilterOnFilterChanged(object sender, EventArgs e)
		{
			if (SelectedItemValue != null
				&& Filter != null
				&& SelectedItemValue.IsDataAvailable
				 && Filter.GetActualFilterChanged(SelectedItemValue.ActualFilter))
			{
				AddAlert(m_isIrrelevantDataAlert);
			}
			else
			{
				RemoveAlert();
			}
		}

		/// <summary>
		/// Raises a change notification only on a real change, as IsFinished does.
		/// </summary>
		public bool SelectedItemIsEmpty
		{
			get { return m_selectedItemIsEmpty; }
			set
			{
				if (m_selectedItemIsEmpty != value)
				{
					m_selectedItemIsEmpty = value;
					OnPropertyChanged(nameof(SelectedItemIsEmpty));
				}
			}
		}

		public bool IsFinished
		{
			get { return m_isFinished; }
			set
			{
				if (m_isFinished != value)
				{
					m_isFinished = value;
					OnPropertyChanged(nameof(IsFinished));
				}
			}
		}

		/// <summary>
		/// Selects the first entry of AllChildren.Values directly, so SelectedItemChaned is not
		/// raised, and First throws on an empty tree. It then hands the tree to the tree control.
		/// </summary>
		private Task SetTree(ITree<ReportItem> tree)
		{
			m_tree = tree;
			SelectedItemChanged(this, null, m_tree.AllChildren.Values.First());

			m_isLoadedTree = true;
			return m_xtree.SetTree(tree, null, null, CancellationToken.None, true);
		}

		/// <summary>
		/// May return null when the default network has no server.
		/// </summary>
		private DeviceServerWatch FindFirstServer()
		{
			return Envr.DefaultNetwork.FirstServer;
		}

		/// <summary>
		/// Defaults are set in the constructor, and ShowTestDate and ShowTestTime both start true.
		/// </summary>
		public DateTimeEx TestDate
		{
			get { return (DateTimeEx)GetValue(TestDateProperty); }
			set { SetValue(TestDateProperty, value); }
		}

		public bool ShowTestDate
		{
			get { return (bool)GetValue(ShowTestDateProperty); }
			set { SetValue(ShowTestDateProperty, value); }
		}

		public bool ShowTestTime
		{
			get { return (bool)GetValue(ShowTestTimeProperty); }
			set { SetValue(ShowTestTimeProperty, value); }
		}
	}
}
