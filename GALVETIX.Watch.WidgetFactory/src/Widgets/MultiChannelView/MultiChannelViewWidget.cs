/*
 * A widget that shows message feeds for the filtered channels in a feed list and a live grid, with
 * a filter panel and a voice player beside them. OnApplyTemplate finds these parts, restores any
 * saved grid layout and creates the filter view model once. OnShow2 subscribes to the context
 * filter, grid routed events and mediator messages, and OnHide2 removes them again. Filter changes
 * become one predicate group shared by the grid and the list. Changes to the filtered objects
 * rebuild the feed set. Selecting a feed is broadcast under a widget-scoped key and also switches
 * the audio feed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Time;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.ShowRCM;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF;
using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.WidgetFactory.Controls;
using GALVETIX.Watch.WidgetFactory.Controls.FeedListBox;
using GALVETIX.Watch.WidgetFactory.Controls.LiveGrid;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
using SortType = GALVETIX.Watch.UI.WPF.Controls.SortType;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MultiChannelView
{
	public class MultiChannelViewWidget : WatchWidgetWithConnection
	{
		private FeedListBoxControl m_feedList;
		private LiveGridControl m_feedTable;
		/// <summary>
		/// Saved grid layout element from DeserializeProperties. OnApplyTemplate applies it once
		/// the grid exists, and SerializeProperties writes it back while no grid is present.
		/// </summary>
		private XmlElement m_gridLayout;
		private ContentPresenter m_filterControl;
		/// <summary>
		/// Created on the first template application and reused afterwards, so reapplying the
		/// template keeps the same filter state.
		/// </summary>
		private FilterRealTimeViewModel m_filterVm;
		private OnlineVoiceControl m_voice;
		
		/// <summary>
		/// Radio aliases loaded when a server connects and replaced by an empty list when it is
		/// removed; it stays null until the first load. The subscriber predicates built in
		/// FilterChanged read this field whenever they run, so a new value takes effect without
		/// rebuilding the filter.
		/// </summary>
		private List<RadioAlias> m_radios;
		
		/// <summary>
		/// Makes the initial push of filter, objects and window length in OnShow2 happen only on
		/// the first show.
		/// </summary>
		private bool m_windowLengthIinitialized;

		/// <summary>
		/// The default is None, which means no custom sort; each change runs the callback that sets
		/// or clears the comparer.
		/// </summary>
		public static readonly DependencyProperty SortingProperty = DependencyProperty.Register("Sorting", typeof(SortType), typeof(MultiChannelViewWidget), 
			new PropertyMetadata(SortType.None, OnSortingChanged));

		public static readonly DependencyProperty TestCmdProperty
			= DependencyProperty.Register("TestCmd", typeof(ICommand), typeof(MultiChannelViewWidget), new PropertyMetadata(null));

		public static readonly DependencyProperty DurationFormatProperty 
			= DependencyProperty.Register("DurationFormat", typeof(DurationFormat), typeof(MultiChannelViewWidget), new PropertyMetadata(DurationFormat.None));

		/// <summary>
		/// Registers the widget in the shared repository and limits its size to 500–8192 wide and
		/// 430–8192 high.
		/// </summary>
		public MultiChannelViewWidget()
		{
			TestCmd = CommandHelper.Instance.NewCmd(TestCmdExec);
            WidgetRepository.Default.Items.Add(this);
			
			MinWidth = 500;
			MaxWidth = 8192;

			MinHeight = 430;
			MaxHeight = 8192;
		}

		/// <summary>
		/// Any part not found by name stays null, and the wiring that needs it is skipped.
		/// Subscribe and the filter handlers later use m_feedList and m_feedTable, so this must run
		/// before OnShow2.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			m_feedList = Template.FindName("feedList", this) as FeedListBoxControl;
			m_feedTable = Template.FindName("feedTable", this) as LiveGridControl;
			// The voice control plays the selected slot's audio; the feed of the slot left is released,
			// and so is the feed a former template's voice control held.
			m_voice?.Feed?.Dispose();
			m_voice = Template.FindName("voice", this) as OnlineVoiceControl;
			if (m_feedList != null && m_voice is OnlineVoiceControl voice)
			{
				m_feedList.SelectionChanged += (s, e) =>
				{
					voice.Feed?.Dispose();
					// The previous audio feed is disposed before the feed for the newly selected
					// channel's node is fetched; when nothing is selected, the player gets no
					// feed.
					voice.Feed = m_feedList.SelectedFeed == null ? null : Envr.DefaultNetwork.GetOrAddAudioFeed(m_feedList.SelectedFeed.Owner.GetNode());
				};
			}
			// The layout is restored only when both a grid and a saved layout exist.
			if (m_feedTable != null && m_gridLayout != null)
			{
				m_feedTable.RestoreLayoutFromXml(m_gridLayout);
			}

			m_filterControl = Template.FindName("feedFilter", this) as ContentPresenter;
			if (m_filterControl != null)
			{
				// The view model is bound to the context filter as it stands at creation time.
				if (m_filterVm == null)
				{
					m_filterVm = new FilterRealTimeViewModel(GetContextFilter())
					{
						ApplyText = Properties.Resources.Apply,
						ApplyHideText = Properties.Resources.ApplyForAllTabs,
					};
				}
				m_filterControl.Content = m_filterVm;
			}
		}

		/// <summary>
		/// Drops the filter and grid subscriptions and releases the audio feed held by the voice
		/// control.
		/// </summary>
		protected override void OnWidgetDeleted()
		{
			base.OnWidgetDeleted();
			Unsubscribe(GetContextFilter());
			m_voice?.Feed?.Dispose();
		}

		public override void OnShow2()
		{
			base.OnShow2();
			
			
			// Напрямую на свойства фильтра нужно подписаться здесь, 
			// потому что при загрузке расширения фильтр вздается позже, чем вызывается OnApplyTemplate.
			
			FilterModel filter = GetContextFilter();
			// Any non-preset time mode is forced to the last-24-hours preset,
			// because the window length and caption below are read from Preset.
			if (filter.TimeParams.Type != TimeParamsType.Presets)
			{
				filter.TimeParams.Preset = new TimePresetsParams(RelativeTimePreset.Last24Hours, DateTimeEx.Now);
				filter.TimeParams.Type = TimeParamsType.Presets;
			}

			// Duration format comes from the first server's client, falling back to Milliseconds1
			// when the client gives none.
			DeviceServerWatch server = Envr.DefaultNetwork.FirstServer;
			if (server?.Client != null)
			{
				SetCurrentValue(DurationFormatProperty, server.Client.DurationFormat ?? DurationFormat.Milliseconds1);
			}
			
			// Subscribe unsubscribes first, so showing the widget again does not attach handlers
			// twice.
			Subscribe(filter);
			
			// On first show, the three handlers are called directly so the predicates, the feeds
			// and the window length are in place without waiting for a Changed event.
			if (!m_windowLengthIinitialized)
			{
				FilterChanged(this, EventArgs.Empty);
				OnFilteredObjectsChanged(filter.ObjectParams, SeKeysChangedEventArgs.Empty);
				FilterTimeParamsOnChanged(filter.TimeParams, EventArgs.Empty);
				m_windowLengthIinitialized = true;
			}

			// Registered on every show and unregistered in OnHide2, so a hidden widget ignores
			// server and tag messages.
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
			Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
			Mediator.Instance.RegisterHandler<RadioTagsChangedEventArgs>(EventNames.RadioTagsChanged, ClientOnRadioTagsChanged);

			// На случай, если мы вдруг пропустили Connected
			if (server != null && server.State.ClientStatus == ConnectionStatus.Connected)
			{
				OnServerConnected(Envr.DefaultNetwork.FirstServer);
			}
		}

		/// <summary>
		/// Mirrors OnShow2: filter, grid and mediator handlers are removed, and Unsubscribe resets
		/// the feed list.
		/// </summary>
		public override void OnHide2()
		{
			base.OnHide2();

			Unsubscribe(GetContextFilter());
			Mediator.Instance.UnregisterHandler<RadioTagsChangedEventArgs>(EventNames.RadioTagsChanged, ClientOnRadioTagsChanged);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
			Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
		}

		/// <summary>
		/// The visitor fills ChannelKeys and Parts as parallel lists, so the i-th key is paired
		/// with the i-th part when its feed is fetched or created.
		/// </summary>
		public override void OnFilteredObjectsChanged(StructureModel model, SeKeysChangedEventArgs ea)
		{
			base.OnFilteredObjectsChanged(model, ea);

			MessageFeedVisitor visitor = new MessageFeedVisitor();
			IterateFilteredObjects(()=> visitor );

			// The grid gets the same channel keys as its selected nodes, so grid and list cover
			// the same channels.
			m_feedTable.SetSelectedNodes(visitor.ChannelKeys);

			var newFeeds = new List<IMessageFeed<LogRecord>>();
			for (int i = 0; i < visitor.ChannelKeys.Count; i++)
			{
				IMessageFeed<LogRecord> feed = Envr.DefaultNetwork.GetOrAddMessageFeed(visitor.ChannelKeys[i], visitor.Parts[i]);
				newFeeds.Add(feed);
			}
			
			// Feeds are matched by default equality. Feeds the merge reports as old are removed,
			// and new ones are added. Matched pairs are left untouched, because the update
			// callback does nothing.
			Helper.MergeLists(m_feedList.Feeds, newFeeds, 
				EqualityComparer<IMessageFeed<LogRecord>>.Default,
				old => m_feedList.Feeds.Remove(old),
				add => m_feedList.Feeds.Add(add),
				(old, @new) => { });
			
			// выбираем первый, чтобы фэйслист обновился.
			if (m_feedList.SelectedFeed == null)
			{
				SelectFeed(m_feedList.Feeds.FirstOrDefault());
			}
			
			m_feedList.InvalidateFeeds();
		}

		/// <summary>
		/// Selects the first feed whose Owner is the same object as the tree node's data. A null
		/// node, or a node with no matching feed, leaves the selection unchanged.
		/// </summary>
		public override void OnLeftTreeSelectionChanged(INode<IMonitoringObject> node)
		{
			if (node == null)
			{
				return;
			}

			foreach (IMessageFeed<LogRecord> feed in m_feedList.Feeds)
			{
				if (node.Data == feed.Owner)
				{
					// SelectFeed keeps this selection from being broadcast back as a right-widget
					// selection.
					SelectFeed(feed);
					return;
				}
			}

			// не выбираем ничего, потому что эта фича задумана для подсвечивания выбранного канала, если он открыт в представлении.
			// например, если сервер известен спаю, при начилии только одного представления, то с выделением по умолчанию, не будет подсвечивания и пользователь будет в замешательстве
			// Тоже актуально для представлений разных типов, для которых дерево пуступает
		}

		private void Subscribe(FilterModel filter)
		{
			Unsubscribe(filter);

			// The sorting message key is scoped to this widget, so sort changes meant for other
			// widgets are not received.
			Mediator.Instance.RegisterHandler<SortType>(GetWidgetEventKey(EventNames.SortingChanged), SortChanged);

			// These grid routed events reach the widget through AddHandler and drive the feed
			// list, as handled in the Grid Events region.
			AddHandler(LiveGridControl.RunEvent, new RoutedEventHandler(OnRunEvent));
			AddHandler(LiveGridControl.PauseEvent, new RoutedEventHandler(OnPauseEvent));
			AddHandler(LiveGridControl.ClearEvent, new RoutedEventHandler(OnClearEvent));
			AddHandler(LiveGridControl.ReloadEvent, new RoutedEventHandler(OnReloadEvent));
			AddHandler(LiveGridControl.ShowLegendEvent, new RoutedEventHandler(OnShowLegendEvent));

			if (filter != null)
			{
				if (filter.TimeParams != null)
				{
					filter.TimeParams.Changed += FilterTimeParamsOnChanged;
				}

				if (filter.MessagesParams != null)
				{
					filter.MessagesParams.Changed += FilterChanged;
				}

				if (filter.SubscribersTargetParams != null)
				{
					filter.SubscribersTargetParams.Changed += FilterChanged;
				}

				if (filter.SubscribersSourceParams != null)
				{
					filter.SubscribersSourceParams.Changed += FilterChanged;
				}

				if (filter.OptionsCallSourceParams != null)
				{
					filter.OptionsCallSourceParams.Changed += FilterChanged;
				}

				if (filter.ShowRcmParams != null)
				{
					filter.ShowRcmParams.Changed += FilterChanged;
				}
			}

			// m_feedList must already be set here, so OnApplyTemplate has to run first.
			m_feedList.SelectionChanged += feedList_SelectionChanged;
			m_feedList?.Activate();
		}

		/// <summary>
		/// Removing handlers that were never added has no effect, so Subscribe can call this first
		/// and OnHide2 can call it again.
		/// </summary>
		private void Unsubscribe(FilterModel filter)
		{
			Mediator.Instance.UnregisterHandler<SortType>(GetWidgetEventKey(EventNames.SortingChanged), SortChanged);

			// New delegate instances still remove the handlers added in Subscribe, because
			// delegates compare equal by target and method.
			RemoveHandler(LiveGridControl.RunEvent, new RoutedEventHandler(OnRunEvent));
			RemoveHandler(LiveGridControl.PauseEvent, new RoutedEventHandler(OnPauseEvent));
			RemoveHandler(LiveGridControl.ClearEvent, new RoutedEventHandler(OnClearEvent));
			RemoveHandler(LiveGridControl.ReloadEvent, new RoutedEventHandler(OnReloadEvent));
			RemoveHandler(LiveGridControl.ShowLegendEvent, new RoutedEventHandler(OnShowLegendEvent));

			if (filter != null)
			{
				if (filter.TimeParams != null)
				{
					filter.TimeParams.Changed -= FilterTimeParamsOnChanged;
				}

				if (filter.MessagesParams != null)
				{
					filter.MessagesParams.Changed -= FilterChanged;
				}

				if (filter.SubscribersTargetParams != null)
				{
					filter.SubscribersTargetParams.Changed -= FilterChanged;
				}

				if (filter.SubscribersSourceParams != null)
				{
					filter.SubscribersSourceParams.Changed -= FilterChanged;
				}

				if (filter.OptionsCallSourceParams != null)
				{
					filter.OptionsCallSourceParams.Changed -= FilterChanged;
				}

				if (filter.ShowRcmParams != null)
				{
					filter.ShowRcmParams.Changed -= FilterChanged;
				}
			}

			if (m_feedList != null)
			{
				m_feedList.SelectionChanged -= feedList_SelectionChanged;
			}

			m_feedList?.Reset();
		}

		/// <summary>
		/// Handles only a DeviceServerWatch that is currently connected. It updates the duration
		/// format and the tag filter, then replaces m_radios when the alias load completes; until
		/// then, the predicates see the previous list.
		/// </summary>
		private async void OnServerConnected(IMonitoringObject obj)
		{
			DeviceServerWatch server = obj as DeviceServerWatch;
			if (server == null || server.State.ClientStatus != ConnectionStatus.Connected)
			{
				return;
			}

			SetCurrentValue(DurationFormatProperty, server.Client?.DurationFormat ?? DurationFormat.Milliseconds1);
			m_filterVm.SetTagsFilter(server);
			m_radios = await server.ServerApi.LoadRadioAliases(System.Threading.CancellationToken.None);
		}

		private void OnServerRemoved(IMonitoringObject obj)
		{
			// An empty list rather than null, so the subscriber predicates get a list after a
			// server goes away.
			m_radios = new List<RadioAlias>();
		}

		private void ClientOnRadioTagsChanged(RadioTagsChangedEventArgs e)
		{
			// Даже если фильтр не менялся, то может поьмениться детализация и нужно обновить результат
			m_filterVm.SetTagsFilter(e.Tags);
		}

		/// <summary>
		/// Only a TimeParams sender is handled. The preset's Interval sets the window length of
		/// both views, and its text becomes the list caption.
		/// </summary>
		private void FilterTimeParamsOnChanged(object sender, EventArgs e)
		{
			var timeParams = sender as TimeParams;
			if (timeParams == null)
			{
				return;
			}
			m_feedTable.WindowLength = timeParams.Preset.Interval;
			m_feedList.WindowLength = timeParams.Preset.Interval;
			m_feedList.WindowCaption = timeParams.Preset.ToString();
		}

		/// <summary>
		/// A ShowRcmParams change only syncs the view model's checkbox and returns without
		/// rebuilding predicates. A MessageTypesParams change hides the RCM panel when RCM messages
		/// are not selected and then rebuilds.
		/// </summary>
		private void FilterChanged(object sender, EventArgs e)
		{
			// update rcm filter
			var showRcmParams = sender as ShowRcmParams;
			if (showRcmParams != null && m_filterVm != null)
			{
				m_filterVm.MessagesVm.ShowRcmSelected = showRcmParams.Show;
				return;
			}
			else if (sender is MessageTypesParams)
			{	
				m_filterVm.RcmShowVm.Hide = !m_filterVm.MessagesVm.ShowRcmSelected;
			}

			FilterModel filter = GetContextFilter();
			var filters = new GroupFilter<LogRecord>();

			// The filter reference and m_radios are read each time a predicate runs, so later
			// changes inside filter parts or the alias list apply to the existing delegate.
			filters.AddPredicate(x => filter.MessagesParams.Passed(x.Protocol, x.ProtocolSubType));
			filters.AddPredicate(x => filter.SubscribersTargetParams.Passed(m_radios, new[] {x.TargetId}));
			filters.AddPredicate(x => filter.SubscribersSourceParams.Passed(m_radios, new[] {x.SourceId}));

			// Whether to restrict calls to those received from the radio is decided when the group
			// is built. Toggling the option therefore relies on OptionsCallSourceParams raising
			// Changed, which Subscribe wires to this method.
			if (filter.OptionsCallSourceParams.ShowOnlyCallsReceivedFromRadio)
			{
				filters.AddPredicate(x => x.RcmSource == RCMCallSources.Radio);
			}

			// The same delegate goes to both views, so the grid and the list filter records the
			// same way.
			m_feedTable.AdditionalFilter = filters.Filter;
			m_feedList.FilterForFeedMessages = filters.Filter;
		}

		#region Grid Events

		private void OnRunEvent(object sender, RoutedEventArgs ea)
		{
			m_feedList.IsPaused = false;
		}

		private void OnPauseEvent(object sender, RoutedEventArgs ea)
		{
			m_feedList.IsPaused = true;
		}

		private void OnClearEvent(object sender, RoutedEventArgs ea)
		{
			m_feedList.Clear();
		}

		private void OnReloadEvent(object sender, RoutedEventArgs ea)
		{
			m_feedList.Reload();
		}

		private void OnShowLegendEvent(object sender, RoutedEventArgs ea)
		{
			// The list copies the grid's legend flag at the moment the grid raises the event.
			m_feedList.ShowLegend = m_feedTable.ShowLegend;
		}

		#endregion

		/// <summary>
		/// Only the first added item is broadcast, as its owning monitoring object, under the
		/// widget-scoped key. A change that only removes items, such as clearing the selection, is
		/// ignored.
		/// </summary>
		private void feedList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.AddedItems.Count < 1)
			{
				return;
			}
			var watchMessageFeed = (IMessageFeed<LogRecord>)e.AddedItems[0];
			var monitoringObject = watchMessageFeed.Owner;
			Mediator.Instance.NotifyColleagues(GetWidgetEventKey(EventNames.RightWidgetSelectionChanged), monitoringObject);
		}

		/// <summary>
		/// Setting the dependency property runs OnSortingChanged, which applies the comparer.
		/// </summary>
		private void SortChanged(SortType obj)
		{
			Sorting = obj;
		}

		public SortType Sorting
		{
			get { return (SortType)GetValue(SortingProperty); }
			set { SetValue(SortingProperty, value); }
		}

		private static void OnSortingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var sender = d as MultiChannelViewWidget;
			if (sender != null)
			{
				sender.OnSortingChanged((SortType) e.NewValue);
			}
		}

		/// <summary>
		/// Does nothing when the list or its sorted view is absent. A–Z and Z–A set a comparer; any
		/// other value clears the custom sort.
		/// </summary>
		private void OnSortingChanged(SortType @new)
		{
			if (m_feedList?.FeedsSorted == null)
			{
				return;
			}

			switch (@new)
			{
				case SortType.sAZ:
					m_feedList.FeedsSorted.CustomSort = new ListBoxFeedsAzComparer();
					break;

				case SortType.sZA:
					m_feedList.FeedsSorted.CustomSort = new ListBoxFeedsZaComparer();
					break;

				default:
					// None, the default value, drops the custom sort so the feeds return to their
					// unsorted order.
					m_feedList.FeedsSorted.CustomSort = null;
					break;
			}
		}

		public ICommand TestCmd
		{
			get { return (ICommand)GetValue(TestCmdProperty); }
			set { SetValue(TestCmdProperty, value); }
		}

		private void TestCmdExec(object obj)
		{
		}

		public DurationFormat DurationFormat
		{
			get { return (DurationFormat)GetValue(DurationFormatProperty); }
			set { SetValue(DurationFormatProperty, value); }
		}

		#region Implementation of IWatchWidget

		/// <summary>
		/// The broadcast handler is detached around the assignment, so a selection made in code is
		/// not sent to other widgets. The voice control's own SelectionChanged handler still
		/// switches the audio feed.
		/// </summary>
		private void SelectFeed(IMessageFeed<LogRecord> feed)
		{
			m_feedList.SelectionChanged -= feedList_SelectionChanged;
			m_feedList.SelectedFeed = feed;
			m_feedList.SelectionChanged += feedList_SelectionChanged;
		}

		/// <summary>
		/// A live grid writes its current layout. Without a grid, the stored element is
		/// deep-imported into the target document, because a node from another document cannot be
		/// appended directly.
		/// </summary>
		public override void SerializeProperties(XmlNode propertiesNode)
		{
			base.SerializeProperties(propertiesNode);
			if (m_feedTable != null)
			{
				m_feedTable.SaveLayoutToXml(propertiesNode);
			}
			else if (m_gridLayout != null && propertiesNode != null && propertiesNode.OwnerDocument != null)
			{
				propertiesNode.AppendChild(
					propertiesNode.OwnerDocument.ImportNode(m_gridLayout, true));
			}
		}

		/// <summary>
		/// Every XtraSerializer element child replaces the stored layout, so the last one wins;
		/// non-element children are skipped.
		/// </summary>
		public override void DeserializeProperties(XmlNode propertiesNode)
		{
			base.DeserializeProperties(propertiesNode);

			foreach (XmlNode node in propertiesNode.ChildNodes)
			{
				XmlElement el = node as XmlElement;
				if (el == null || !el.Name.Equals("XtraSerializer"))
				{
					continue;
				}
				m_gridLayout = el;
				// is applied in OnApplyTemplate
			}
		}

		public override void SerializeLogic(XmlNode propertiesNode)
		{
			base.SerializeLogic(propertiesNode);
			if (m_feedList != null)
			{
				// The right-part width is written only when the feed list exists.
				propertiesNode.AddValue("RightPartWidth", m_feedList.RightPartWidth);
			}
		}

		public override bool DeserializeLogic(XmlNode propertiesNode)
		{
			bool isFilterEmpty = base.DeserializeLogic(propertiesNode);
			if (m_feedList != null)
			{
				// 800.0 is passed as the fallback when no saved width is found. The base result is
				// returned unchanged.
				m_feedList.RightPartWidth = propertiesNode.GetSimpleValueDouble("RightPartWidth", 800.0);
			}
			return isFilterEmpty;
		}
		#endregion
	}
}
