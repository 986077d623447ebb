/*
 * Shows Mototrbo peers, repeaters and RoIP Swift agents from the widget's filtered object set as
 * grid rows, with detail panels for the selected row. OnShow2 and OnFilteredObjectsChanged gather
 * objects with an InitRepeaters2 visitor. ProcessAddedItems wraps each object in a
 * MonitoringObjectVm, hooks its state and alarm events and subscribes repeaters to diagnostic
 * data; the removal paths undo each of these steps. Changing SelectedItem runs
 * StopListenSelectedItemCommands for the old object and then StartListenSelectedItemCommands for
 * the new one, which set the flags the template binds to and subscribe to channel and alarm
 * topics. Every state or alarm change recounts the severity totals, and commands print or export
 * the grid or the selected item's details while the grid layout is kept as XML.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Diagram.Core;
using DevExpress.Diagram.Core.Layout;
using DevExpress.Diagram.Core.Native;
using DevExpress.Diagram.Core.Native.Editors;
using DevExpress.Diagram.Core.Native.Extensions;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using GALVETIX.Common.Collections;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Grid.WPF;
using GALVETIX.Shared.Status;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF;
using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.LogicTree;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using GALVETIX.Watch.UI.WPF.Services.Notification;
using GALVETIX.Watch.WidgetFactory.Controls.Rdac;
using GALVETIX.Watch.WidgetFactory.Properties;
using WF = System.Windows.Forms;

namespace GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget
{
    /// <summary>
    /// Overrides hooks of WatchWidgetWithConnection for show, hide, filter changes, tree selection,
    /// object replacement and removal, and layout serialization; the named template parts it reads
    /// are found in OnApplyTemplate.
    /// </summary>
    public class DiagMototrboPeersWidget : WatchWidgetWithConnection
    {
        #region Dependency Properties

        #region Items

        /// <summary>
        /// Created once in the constructor and then only changed in place. Each entry wraps one
        /// monitoring object, and the lookups in this class match rows by that object's reference.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("Items", typeof(ObservableCollection<MonitoringObjectVm>), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public ObservableCollection<MonitoringObjectVm> Items
        {
            get => (ObservableCollection<MonitoringObjectVm>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        #endregion Items

        #region SelectedItem

        /// <summary>
        /// Its change callback moves the per-selection subscriptions, so setting this property is
        /// what attaches the detail panels to an object.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(MonitoringObjectVm), typeof(DiagMototrboPeersWidget), new PropertyMetadata(default(MonitoringObjectVm), OnSelectedItemChanged));

        public MonitoringObjectVm SelectedItem
        {
            get => (MonitoringObjectVm)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Tears down the old object before setting up the new one, so handlers and topic
        /// subscriptions never cover two selections at once. When the new value is null only the
        /// teardown runs and no selection notice is sent; otherwise the new monitoring object is
        /// published through Mediator under this widget's own event key.
        /// </summary>
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DiagMototrboPeersWidget w)
            {
                if (e.OldValue is MonitoringObjectVm oldValue)
                {
                    w.StopListenSelectedItemCommands(oldValue.MonitoringObject);
                }

                if (e.NewValue is MonitoringObjectVm newValue)
                {
                    w.StartListenSelectedItemCommands(newValue.MonitoringObject);

                    // A selected repeater is asked to refresh its target state on every selection,
                    // before the notice goes out.
                    if (newValue.IsDeviceRepeater)
                        newValue.DeviceRepeater.RefreshTargetState();

                    if (w.SelectedItem != null)
                        Mediator.Instance.NotifyColleagues(w.GetWidgetEventKey(EventNames.RightWidgetSelectionChanged), w.SelectedItem.MonitoringObject);
                }
            }
        }

        /// <summary>
        /// Resets every panel flag first, so a panel from the previous selection is not left
        /// showing. A disconnected object keeps those defaults and is retried from
        /// SelectedItemStateOnPropertyChanged. Repeaters and Swift agents then fill in their own
        /// flags, and any other type, such as a plain peer, keeps the defaults.
        /// </summary>
        private void StartListenSelectedItemCommands(IMonitoringObject obj)
        {
            if (obj == null)
                return;

            // Defaults: no RDAC support, no pins, alarms or channels, and neither device kind.
            SetValue(NoRDACSupportProperty, true);
            SetValue(ExistsPinsDataProperty, false);
            SetValue(ExistsPinsDataProperty, false);
            SetValue(ExistsAlarmsDataProperty, false);
            SetValue(ExistsChannelsDataProperty, false);
            SetValue(IsDeviceRepeaterProperty, false);
            SetValue(IsDeviceRoIPGatewaySwiftAgentProperty, false);

            // No topic subscription is made while the client is not connected. Instead the state
            // is watched, and this method runs again once ClientStatus reaches Connected.
            if (obj.State.ClientStatus != Watch.Objects.Rest.Data.Parts.ConnectionStatus.Connected)
            {
                obj.State.PropertyChanged += SelectedItemStateOnPropertyChanged;
                return;
            }

            if (obj is DeviceRepeater repeater)
            {
                SetValue(IsDeviceRepeaterProperty, true);
                SetValue(DeviceRepeaterProperty, repeater);

                // Channels and alarms are requested as one combined flag value, and
                // StopListenSelectedItemCommands passes the same combination to Unsubscribe.
                Envr.Data2.SubscribeAndLoad(repeater.Data.Wid, this, Watch.Objects.Rest.Data.Parts.TopicType.TopicRepeaterChannels | Watch.Objects.Rest.Data.Parts.TopicType.TopicRepeaterAlarms);

                // Removing before adding keeps each handler attached at most once when the same
                // repeater is set up again, for example after a reconnect retry. Removing a
                // handler that is not attached has no effect.
                repeater.Alarms.CollectionChanged -= AlarmsOnCollectionChanged;
                repeater.Channels.CollectionChanged -= ChannelsOnCollectionChanged;

                repeater.Alarms.CollectionChanged += AlarmsOnCollectionChanged;
                repeater.Channels.CollectionChanged += ChannelsOnCollectionChanged;

                // AlarmInfo is null until the template has been applied, hence the null checks
                // before its filter and selected alarm are reset.
                AlarmInfo?.ResetFilter();

                if (AlarmInfo != null)
                    AlarmInfo.SelectedAlarm = null;

                // True when the monitoring level is anything other than Off and control
                // information is missing or its state is Unset. For example, a level other than
                // Off with ControlInfo null gives true, and a level of Off gives false whatever
                // the control state.
                NoRDACSupport = repeater.SystemData.Info.Level != MonitoringLevel.Off && (repeater.ControlInfo == null || repeater.ControlInfo.State == Watch.Objects.EngineMirroredObjects.RepeaterOperationStates.Unset);

                SetValue(ExistsChannelsDataProperty, repeater.Channels.Any());
                // ExistsAlarmsData was reset to false above, so NoData is true at this point until
                // the alarm handler below recomputes it.
                SetValue(NoDataProperty, !ExistsAlarmsData);

                // Runs the alarm handler once with null arguments, which it never reads, so the
                // alarm flags reflect the alarms the repeater already holds.
                AlarmsOnCollectionChanged(null, null);
            }
            else if (obj is DeviceRoIPGatewaySwiftAgent agent)
            {
                // A Swift agent whose Data is not a RoIPSwiftAgent gets no subscription and keeps
                // the default flags.
                if (agent.Data is Watch.Objects.Rest.Data.RoIPSwiftAgent swiftAgent)
                {
                    SetValue(IsDeviceRoIPGatewaySwiftAgentProperty, true);
                    SetValue(DeviceRoIPGatewaySwiftAgentProperty, agent);
                    Envr.Data2.SubscribeAndLoad(swiftAgent.Wid, this, Watch.Objects.Rest.Data.Parts.TopicType.TopicSwiftChannel);

                    agent.Channels.CollectionChanged += ChannelsOnCollectionChanged;

                    ExistsChannelsData = agent.Channels.Any();

                    // For Swift agents the pin view is preselected and pins count as present, so
                    // NoData ends up false.
                    ButtonSelectAllPins.IsChecked = true;
                    ExistsPinsData = true;
                    NoRDACSupport = false;

                    SetValue(NoDataProperty, !ExistsPinsData);
                }
            }
        }

        /// <summary>
        /// Reacts to any property change on the state, but checks the current selection rather than
        /// the sender. It detaches itself before retrying, so the setup runs once per reconnect.
        /// </summary>
        private void SelectedItemStateOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = SelectedItem;
            if (item != null && item.MonitoringObject.State.ClientStatus == Watch.Objects.Rest.Data.Parts.ConnectionStatus.Connected)
            {
                item.MonitoringObject.State.PropertyChanged -= SelectedItemStateOnPropertyChanged;
                StartListenSelectedItemCommands(SelectedItem.MonitoringObject);
            }
        }

        /// <summary>
        /// Mirrors StartListenSelectedItemCommands: the same topic flags are unsubscribed and the
        /// repeater's collection handlers are detached.
        /// </summary>
        private void StopListenSelectedItemCommands(IMonitoringObject obj)
        {
            if (obj == null)
                return;

            // A device deselected while still waiting to connect stops being watched.
            obj.State.PropertyChanged -= SelectedItemStateOnPropertyChanged;

            if (obj is DeviceRepeater repeater)
            {
                Envr.Data2.Unsubscribe(repeater.Data.Wid, this, Watch.Objects.Rest.Data.Parts.TopicType.TopicRepeaterChannels | Watch.Objects.Rest.Data.Parts.TopicType.TopicRepeaterAlarms);

                repeater.Alarms.CollectionChanged -= AlarmsOnCollectionChanged;
                repeater.Channels.CollectionChanged -= ChannelsOnCollectionChanged;
            }
            else if (obj is DeviceRoIPGatewaySwiftAgent agent)
            {
                // Only the channel topic was subscribed for agents, so only that topic is released
                // here.
                if (agent.Data is Watch.Objects.Rest.Data.RoIPSwiftAgent swiftAgent)
                    Envr.Data2.Unsubscribe(swiftAgent.Wid, this, Watch.Objects.Rest.Data.Parts.TopicType.TopicSwiftChannel);
            }
        }

        #endregion SelectedItem
        #region DeviceRepeater

        /// <summary>
        /// Set when a connected repeater is selected. It is not cleared when the selection moves to
        /// another type; only IsDeviceRepeater is reset.
        /// </summary>
        public static readonly DependencyProperty DeviceRepeaterProperty = DependencyProperty.Register("DeviceRepeater", typeof(DeviceRepeater), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public DeviceRepeater DeviceRepeater
        {
            get => (DeviceRepeater)GetValue(DeviceRepeaterProperty);
            set => SetValue(DeviceRepeaterProperty, value);
        }

        #endregion DeviceRepeater
        #region DeviceRoIPGatewaySwiftAgent

        /// <summary>
        /// Set when a connected Swift agent with RoIPSwiftAgent data is selected, and left as it
        /// was on later selections of other types.
        /// </summary>
        public static readonly DependencyProperty DeviceRoIPGatewaySwiftAgentProperty = DependencyProperty.Register("DeviceRoIPGatewaySwiftAgent", typeof(DeviceRoIPGatewaySwiftAgent), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public DeviceRoIPGatewaySwiftAgent DeviceRoIPGatewaySwiftAgent
        {
            get => (DeviceRoIPGatewaySwiftAgent)GetValue(DeviceRoIPGatewaySwiftAgentProperty);
            set => SetValue(DeviceRoIPGatewaySwiftAgentProperty, value);
        }

        #endregion DeviceRoIPGatewaySwiftAgent

        #region IsNoGroup

        /// <summary>
        /// IsNoGroup, IsServerGroup, IsSystemGroup and IsStatusGroup act as alternatives. Each
        /// callback acts only when its own value becomes true, so switching away from an option
        /// needs no undo step. IsNoGroup starts as true.
        /// </summary>
        public static readonly DependencyProperty IsNoGroupProperty = DependencyProperty.Register("IsNoGroup", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(true, OnIsNoGroupChanged));

        public bool IsNoGroup
        {
            get => (bool)GetValue(IsNoGroupProperty);
            set => SetValue(IsNoGroupProperty, value);
        }

        /// <summary>
        /// Only removes all grouping from the grid; nothing else changes.
        /// </summary>
        private static void OnIsNoGroupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not DiagMototrboPeersWidget widget)
                return;

            if (e.NewValue is true)
                widget.Grid.ClearGrouping();
        }

        #endregion IsNoGroup
        #region IsServerGroup

        public static readonly DependencyProperty IsServerGroupProperty = DependencyProperty.Register("IsServerGroup", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(false, OnIsServerGroupChanged));

        public bool IsServerGroup
        {
            get => (bool)GetValue(IsServerGroupProperty);
            set => SetValue(IsServerGroupProperty, value);
        }

        private static void OnIsServerGroupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not DiagMototrboPeersWidget widget)
                return;

            if (e.NewValue is true)
            {
                // SelectedItem is captured before regrouping and written back afterwards, so the
                // selection after regrouping is the one held before it. Writing the value it
                // already has raises no change callback.
                var selItem = widget.SelectedItem;
                widget.Grid.ClearGrouping();
                // Groups by the "Server" field name with the second argument false, then expands
                // every group so no row is hidden.
                widget.Grid.GroupBy("Server", false);
                widget.Grid.ExpandAllGroups();
                widget.SelectedItem = selItem;
            }
        }

        #endregion IsServerGroup
        #region IsSystemGroup

        public static readonly DependencyProperty IsSystemGroupProperty = DependencyProperty.Register("IsSystemGroup", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(false, OnIsSystemGroupChanged));

        public bool IsSystemGroup
        {
            get => (bool)GetValue(IsSystemGroupProperty);
            set => SetValue(IsSystemGroupProperty, value);
        }

        private static void OnIsSystemGroupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not DiagMototrboPeersWidget widget)
                return;

            if (e.NewValue is true)
            {
                var selItem = widget.SelectedItem;
                widget.Grid.ClearGrouping();
                // Same sequence as server grouping, keyed on the "SystemCaption" field.
                widget.Grid.GroupBy("SystemCaption", false);
                widget.Grid.ExpandAllGroups();
                widget.SelectedItem = selItem;
            }
        }

        #endregion IsSystemGroup
        #region IsStatusGroup

        /// <summary>
        /// The field is named IsAlarmGroupProperty, but the property is registered as
        /// "IsStatusGroup", which is the name bindings use.
        /// </summary>
        public static readonly DependencyProperty IsAlarmGroupProperty = DependencyProperty.Register("IsStatusGroup", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(false, OnIsAlarmGroupChanged));

        public bool IsStatusGroup
        {
            get => (bool)GetValue(IsAlarmGroupProperty);
            set => SetValue(IsAlarmGroupProperty, value);
        }

        private static void OnIsAlarmGroupChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not DiagMototrboPeersWidget widget)
                return;

            if (e.NewValue is true)
            {
                var selItem = widget.SelectedItem;
                widget.Grid.ClearGrouping();
                // Unlike the other options, this one passes a column object, found by the Name
                // "RdacAlarmStatusColumn", instead of a field name.
                widget.Grid.GroupBy(widget.Grid.Columns.FirstOrDefault(el => el.Name == "RdacAlarmStatusColumn"), false);
                widget.Grid.ExpandAllGroups();
                widget.SelectedItem = selItem;
            }
        }

        #endregion IsStatusGroup
        #region NormalCount

        /// <summary>
        /// This count and the five counts after it are written only by InvalidateCount, which reads
        /// them back to decide whether the active alarm filter has become empty.
        /// </summary>
        public static readonly DependencyProperty NormalCountProperty = DependencyProperty.Register("NormalCount", typeof(int), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public int NormalCount
        {
            get => (int)GetValue(NormalCountProperty);
            set => SetValue(NormalCountProperty, value);
        }

        #endregion NormalCount
        #region MinorCount

        public static readonly DependencyProperty MinorCountProperty = DependencyProperty.Register("MinorCount", typeof(int), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public int MinorCount
        {
            get => (int)GetValue(MinorCountProperty);
            set => SetValue(MinorCountProperty, value);
        }

        #endregion MinorCount
        #region MajorCount

        public static readonly DependencyProperty MajorCountProperty = DependencyProperty.Register("MajorCount", typeof(int), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public int MajorCount
        {
            get => (int)GetValue(MajorCountProperty);
            set => SetValue(MajorCountProperty, value);
        }

        #endregion MajorCount
        #region InformationalCount

        public static readonly DependencyProperty InformationalCountProperty = DependencyProperty.Register("InformationalCount", typeof(int), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public int InformationalCount
        {
            get => (int)GetValue(InformationalCountProperty);
            set => SetValue(InformationalCountProperty, value);
        }

        #endregion InformationalCount
        #region UnlicensedCount

        public static readonly DependencyProperty UnlicensedCountProperty = DependencyProperty.Register("UnlicensedCount", typeof(int), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public int UnlicensedCount
        {
            get => (int)GetValue(UnlicensedCountProperty);
            set => SetValue(UnlicensedCountProperty, value);
        }

        #endregion UnlicensedCount
        #region DisconnectedCount

        public static readonly DependencyProperty DisconnectedCountProperty = DependencyProperty.Register("DisconnectedCount", typeof(int), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public int DisconnectedCount
        {
            get => (int)GetValue(DisconnectedCountProperty);
            set => SetValue(DisconnectedCountProperty, value);
        }

        #endregion DisconnectedCount

        #region NoRDACSupport

        /// <summary>
        /// Written by StartListenSelectedItemCommands and by AlarmsOnCollectionChanged, which sets
        /// it to false whenever the selected repeater's alarms change.
        /// </summary>
        public static readonly DependencyProperty NoRDACSupportProperty = DependencyProperty.Register("NoRDACSupport", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public bool NoRDACSupport
        {
            get => (bool)GetValue(NoRDACSupportProperty);
            set => SetValue(NoRDACSupportProperty, value);
        }

        #endregion NoRDACSupport
        #region NoData

        /// <summary>
        /// For repeaters it becomes true when neither pins nor alarms exist; for Swift agents it
        /// follows ExistsPinsData.
        /// </summary>
        public static readonly DependencyProperty NoDataProperty = DependencyProperty.Register("NoData", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public bool NoData
        {
            get => (bool)GetValue(NoDataProperty);
            set => SetValue(NoDataProperty, value);
        }

        #endregion NoData

        #region ExistsAlarmsData

        /// <summary>
        /// True while the selected repeater has at least one alarm; recomputed on every change to
        /// that repeater's alarm collection.
        /// </summary>
        public static readonly DependencyProperty ExistsAlarmsDataProperty = DependencyProperty.Register("ExistsAlarmsData", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public bool ExistsAlarmsData
        {
            get => (bool)GetValue(ExistsAlarmsDataProperty);
            set => SetValue(ExistsAlarmsDataProperty, value);
        }

        #endregion ExistsAlarmsData
        #region ExistsPinsData

        /// <summary>
        /// Set to true only for a selected Swift agent; repeaters keep the reset value false.
        /// </summary>
        public static readonly DependencyProperty ExistsPinsDataProperty = DependencyProperty.Register("ExistsPinsData", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public bool ExistsPinsData
        {
            get => (bool)GetValue(ExistsPinsDataProperty);
            set => SetValue(ExistsPinsDataProperty, value);
        }

        #endregion ExistsPinsData
        #region ExistsChannelsData

        /// <summary>
        /// Tracks whether the selected repeater or agent has any channel, and is updated from the
        /// channel collection's change events.
        /// </summary>
        public static readonly DependencyProperty ExistsChannelsDataProperty = DependencyProperty.Register("ExistsChannelsData", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public bool ExistsChannelsData
        {
            get => (bool)GetValue(ExistsChannelsDataProperty);
            set => SetValue(ExistsChannelsDataProperty, value);
        }

        #endregion ExistsChannelsData
        #region IsDeviceRepeater

        /// <summary>
        /// Switches the repeater-specific panels; it is set only once the selected repeater is
        /// connected.
        /// </summary>
        public static readonly DependencyProperty IsDeviceRepeaterProperty = DependencyProperty.Register("IsDeviceRepeater", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public bool IsDeviceRepeater
        {
            get => (bool)GetValue(IsDeviceRepeaterProperty);
            set => SetValue(IsDeviceRepeaterProperty, value);
        }

        #endregion IsDeviceRepeater
        #region IsDeviceRoIPGatewaySwiftAgent

        /// <summary>
        /// Switches the agent-specific panels under the same connection rule as IsDeviceRepeater.
        /// </summary>
        public static readonly DependencyProperty IsDeviceRoIPGatewaySwiftAgentProperty = DependencyProperty.Register("IsDeviceRoIPGatewaySwiftAgent", typeof(bool), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public bool IsDeviceRoIPGatewaySwiftAgent
        {
            get => (bool)GetValue(IsDeviceRoIPGatewaySwiftAgentProperty);
            set => SetValue(IsDeviceRoIPGatewaySwiftAgentProperty, value);
        }
        #endregion IsDeviceRoIPGatewaySwiftAgent

        #region Sorting

        /// <summary>
        /// Defaults to None. Besides direct binding, it is also set through the Mediator sorting
        /// handler that OnShow2 registers.
        /// </summary>
        public static readonly DependencyProperty SortingProperty = DependencyProperty.Register("Sorting", typeof(SortType), typeof(DiagMototrboPeersWidget), new PropertyMetadata(SortType.None, OnSortingChanged));

        public SortType Sorting
        {
            get => (SortType)GetValue(SortingProperty);
            set => SetValue(SortingProperty, value);
        }

        private static void OnSortingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is DiagMototrboPeersWidget widget)
                widget.OnSortingChanged((SortType)e.NewValue);
        }

        /// <summary>
        /// Does nothing while Grid is null, that is, before the template has been applied.
        /// </summary>
        private void OnSortingChanged(SortType @new)
        {
            if (Grid == null)
                return;

            switch (@new)
            {
                // Sorting always targets the "NameForSorting" column: sAZ sorts ascending and sZA
                // descending.
                case SortType.sAZ:
                    Grid.Columns["NameForSorting"].SortOrder = ColumnSortOrder.Ascending;
                    break;
                case SortType.sZA:
                    Grid.Columns["NameForSorting"].SortOrder = ColumnSortOrder.Descending;
                    break;
                // None, the default value, drops the sort on the name column.
                default:
                    Grid.Columns["NameForSorting"].SortOrder = ColumnSortOrder.None;
                    break;
            }
        }

        #endregion Sorting
        #endregion

        /// <summary>
        /// Holds the "XtraSerializer" element found by DeserializeProperties. OnApplyTemplate
        /// restores the grid from it, and SerializeProperties writes it back when no grid exists
        /// yet.
        /// </summary>
        private XmlElement m_gridLayout;
        private readonly List<IMonitoringObject> m_subscriptions = new List<IMonitoringObject>();
        /// <summary>
        /// Registers the widget in WidgetRepository.Default, creates the command objects before
        /// resources are loaded, and postpones the tree setup to Loaded.
        /// </summary>
        public DiagMototrboPeersWidget()
        {
            Items = new ObservableCollection<MonitoringObjectVm>();

            WidgetRepository.Default.Items.Add(this);


            #region Commands
            // Each command pairs an execute method with a can-execute method. The two alarm fill
            // and clear commands have no can-execute method.
            ExportGridCmd = CommandHelper.Instance.NewCmd(OnExportGridCmd, CanExportGridCmd);
            PrintGridCmd = CommandHelper.Instance.NewCmd(OnPrintGridCmd, CanPrintGridCmd);

            ExportDataCmd = CommandHelper.Instance.NewCmd(OnExportDataCmd, CanExportDataCmd);
            FilterAlarmCmd = CommandHelper.Instance.NewCmd(OnFilterAlarmCmd, CanFilterAlarmCmd);

            TestFillAlarmsCmd = CommandHelper.Instance.NewCmd(OnTestFillAlarmsCmd);
            TestClearAlarmsCmd = CommandHelper.Instance.NewCmd(OnTestClearAlarmsCmd);

            RestoreDefaultsCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsCmd, CanRestoreDefaultsCmd);
            #endregion


            // Loads the widget's UI resources, together with a set specific to the peers grid,
            // into this control.
            UiResourceLoader.InitDxControl(new UiResources(), this, new UiResourcesForDiagMototrboPeersGrid());

            // Size bounds in device-independent units; the height minimum is 430 and both maxima
            // are 8192.
            MinWidth = 500;
            MaxWidth = 8192;
            MinHeight = 430;
            MaxHeight = 8192;

            Loaded += OnLoad;
        }

        private void OnLoad(object sender, RoutedEventArgs e)
        {
            // On every Loaded the left tree gets a fresh read-only standard view built down to the
            // peer level.
            GetLeftTreeWidget().LoadedBlueprint = new TreeBlueprint("<Standard View>",
                LogicTree.CreateLtForView(Watch.Objects.Filter.Conditions.Models.StructureV2.ApplicationType.PeerLevel))
            { IsReadOnly = true };
        }

        /// <summary>
        /// Finds the named template parts. If a saved grid layout exists, it is restored only once
        /// the grid first raises Loaded, and the handler detaches itself so that later Loaded
        /// events, which WPF can raise again, do not reapply it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Grid = Template?.FindName("grid", this) as XGridControl;
            if (Grid != null && m_gridLayout != null)
            {
                // The saved element is deep-imported into a fresh document, so the restore works
                // on a copy and m_gridLayout stays in its own document.
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.ImportNode(m_gridLayout, true));
                RoutedEventHandler loaded = null;
                loaded = (_, _) =>
                {
                    Grid.Loaded -= loaded;
                    Grid.RestoreLayoutFromXml(doc);
                };
                Grid.Loaded += loaded;
            }

            // Each lookup uses "as", so a part missing from the template leaves its property null.
            DataGrid = Template?.FindName("DataGrid", this) as System.Windows.Controls.Grid;
            ItemParams = Template?.FindName("ItemParams", this) as ItemsControl;
            AlarmInfo = Template?.FindName("RdacAlarms", this) as AlarmInfoControl;
            PinList = Template?.FindName("RdacPins", this) as PinListControl;
            ButtonSelectAllAlarmsBtn = Template?.FindName("ButtonSelectAllAlarms", this) as RadioButton;
            ButtonSelectAllPins = Template?.FindName("ButtonSelectAllPins", this) as RadioButton;
            ButtonSelectAllRow = Template?.FindName("ButtonSelectAllRow", this) as RadioButton;
            AlarmColumn = Template?.FindName("AlarmColumn", this) as GridColumn;
        }

        public System.Windows.Controls.Grid DataGrid { get; set; }
        public ItemsControl ItemParams { get; set; }

        public XGridControl Grid { get; set; }
        public AlarmInfoControl AlarmInfo { get; set; }
        public PinListControl PinList { get; set; }

        public RadioButton ButtonSelectAllAlarmsBtn { get; set; }
        public RadioButton ButtonSelectAllPins { get; set; }
        public RadioButton ButtonSelectAllRow { get; set; }
        public GridColumn AlarmColumn { get; set; }

        /// <summary>
        /// In the shown code the value only changes through IsCancelExport, which can set it to
        /// false.
        /// </summary>
        public bool m_isExportLoading;
        public bool IsExportLoading
        {
            get => m_isExportLoading;
            set
            {
                if (m_isExportLoading == value)
                    return;

                m_isExportLoading = value;
            }
        }

        private bool m_isCancelExport;
        /// <summary>
        /// Setting it to true also clears IsExportLoading; setting it to false leaves
        /// IsExportLoading unchanged.
        /// </summary>
        public bool IsCancelExport
        {
            get => m_isCancelExport;
            set
            {
                if (value)
                    IsExportLoading = false;

                m_isCancelExport = value;
            }
        }

        /// <summary>
        /// Clears first so that showing the widget again rebuilds the rows instead of adding them a
        /// second time. It then collects and adds objects, asks for all subscriptions to load, and
        /// starts listening for sorting changes; OnHide2 undoes the clear-and-listen part.
        /// </summary>
        public override void OnShow2()
        {
            base.OnShow2();

            Clear();

            InitRepeaters2 v = new InitRepeaters2();
            // The factory returns the same visitor for every object, so all repeaters, agents and
            // peers build up in the single v.
            IterateFilteredObjects(() => v);
            ProcessAddedItems(v);

            // Called after ProcessAddedItems has issued its per-repeater Subscribe calls.
            Envr.Data2.LoadAllSubscription();

            Mediator.Instance.RegisterHandler<SortType>(GetWidgetEventKey(EventNames.SortingChanged), SortChanged);
        }

        public override void OnHide2()
        {
            base.OnHide2();

            Clear();

            Mediator.Instance.UnregisterHandler<SortType>(GetWidgetEventKey(EventNames.SortingChanged), SortChanged);

        }
        /// <summary>
        /// Removes through ProcessRemovedItems so that each row's diagnostic subscription and state
        /// handlers are released. It works on a ToList copy because that method removes from Items
        /// while looping. Unsubscribe(this) then drops every remaining subscription of this widget,
        /// including the selected item's channel topics, and the recount brings every count to
        /// zero.
        /// </summary>
        private void Clear()
        {
            ProcessRemovedItems(Items.ToList());
            Items.Clear();

            Envr.Data2.Unsubscribe(this);
            InvalidateCount();
        }

        /// <summary>
        /// Keys that do not resolve to an object are skipped by GetObjects. Additions are processed
        /// before removals, and the recount is done here because ProcessAddedItems does not
        /// recount.
        /// </summary>
        public override void OnFilteredObjectsChanged(Watch.Objects.Filter.Conditions.Models.StructureV2.StructureModel model, Watch.Objects.Filter.SeKeysChangedEventArgs ea)
        {
            InitRepeaters2 v = new InitRepeaters2();

            foreach (var el in GetObjects(ea.Added))
                el.Accept(() => v);

            ProcessAddedItems(v);
            ProcessRemovedItems(GetObjects(ea.Removed));
            InvalidateCount();
        }

        /// <summary>
        /// Releases all rows and subscriptions when the widget itself is deleted.
        /// </summary>
        protected override void OnWidgetDeleted()
        {
            base.OnWidgetDeleted();

            Clear();
        }

        /// <summary>
        /// Selects the row whose monitoring object is the tree node's object, matched by reference.
        /// A node with no data, or one whose object is not listed, leaves the selection unchanged.
        /// </summary>
        public override void OnLeftTreeSelectionChanged(INode<IMonitoringObject> node)
        {
            if (node?.Data != null && Items.Exists(el => el.MonitoringObject == node.Data))
            {
                SelectedItem = Items.First(el => el.MonitoringObject == node.Data);
            }
        }

        /// <summary>
        /// Swaps each old object's row for one built from its replacement. The new row is appended
        /// at the end of Items rather than put in the old position. Types other than repeater,
        /// agent and peer get no row.
        /// </summary>
        public override void OnObjectsReplaced(List<Tuple<IMonitoringObject, IMonitoringObject>> oldNewPairs)
        {
            foreach (var (old, item) in oldNewPairs)
            {
                var oldVm = Items.FirstOrDefault(el => el.MonitoringObject == old);
                // Computed before the removal. If no row matched the old object and nothing was
                // selected, both sides are null, so sel is true and the selection is then filled.
                var sel = SelectedItem == oldVm;

                // The old object's state handlers are detached even when no row matched it.
                StopListenStateEvents(old);

                if (oldVm != null)
                    Items.Remove(oldVm);

                MonitoringObjectVm removed = null;
                switch (item)
                {
                    // In this method a repeater is subscribed to diagnostic data only when it
                    // replaces a peer row. For example, peer → repeater subscribes, while repeater
                    // → repeater does not subscribe again here.
                    case DeviceRepeater p:
                        {
                            removed = new MonitoringObjectVm(p);
                            if (oldVm is { IsDeviceMototrboPeer: true })
                            {
                                Envr.Data2.Subscribe(p.Data.Wid, this, Watch.Objects.Rest.Data.Parts.TopicType.TopicRepeaterDiagnosticData);
                            }
                            break;
                        }
                    case DeviceRoIPGatewaySwiftAgent sa:
                        {
                            removed = new MonitoringObjectVm(sa);
                            break;
                        }
                    case DeviceMototrboPeer peer:
                        {
                            removed = new MonitoringObjectVm(peer);
                            break;
                        }
                }
                // removed holds the row built for the replacement. When there is none and the old
                // row was selected, the selection falls back to the first remaining row, or null
                // if there is none.
                if (removed == null)
                {
                    if (sel)
                        SelectedItem = Items.FirstOrDefault();
                }
                else
                {
                    Items.Add(removed);
                    StartListenStateEvents(removed.MonitoringObject);
                    if (sel)
                        SelectedItem = removed;
                }
            }
        }

        /// <summary>
        /// The base class handles the removal first, then the rows and their subscriptions are
        /// released.
        /// </summary>
        public override void OnObjectsRemoved(List<IMonitoringObject> items)
        {
            base.OnObjectsRemoved(items);
            ProcessRemovedItems(items);
        }

        /// <summary>
        /// Any change to a listed object's alarm collection leads to a full recount.
        /// </summary>
        private void ItemAlarmsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InvalidateCount();
        }

        /// <summary>
        /// Any property change on a listed object's state, including a connection change, leads to
        /// a full recount.
        /// </summary>
        private void ItemStateOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            InvalidateCount();
        }

        private void repeater_CommandStarted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows a notification named after the sending repeater's State.Name with the command
        /// result; the sender is cast to DeviceRepeater.
        /// </summary>
        private void repeater_CommandCompleted(object sender, DeviceRepeater.CommandCompletedEventArgs e)
        {

            Notifications.Show(() => this, ((DeviceRepeater)sender).State.Name, e.Result);
        }

        /// <summary>
        /// Ignores the event unless a repeater is selected. NoData becomes true only when neither
        /// pins nor alarms exist.
        /// </summary>
        private void AlarmsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (SelectedItem is not { IsDeviceRepeater: true}) 
                return;

            SetValue(NoRDACSupportProperty, false);

            SetValue(ExistsAlarmsDataProperty, SelectedItem.DeviceRepeater.Alarms.Any());
            SetValue(NoDataProperty, !ExistsPinsData && !ExistsAlarmsData);
        }

        /// <summary>
        /// Reads the channels of the current selection rather than the sender, so one handler
        /// serves both repeaters and agents.
        /// </summary>
        private void ChannelsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (SelectedItem is { IsDeviceRepeater: true })
            {
                ExistsChannelsData = SelectedItem.DeviceRepeater.Channels.Any();
            }

            if (SelectedItem is { IsDeviceRoIPGatewaySwiftAgent: true })
            {
                ExistsChannelsData = SelectedItem.DeviceRoIPGatewaySwiftAgent.Channels.Any();
            }
        }


        /// <summary>
        /// The command parameter must be the XGridControl to reset; any other parameter is ignored.
        /// </summary>
        public ICommand RestoreDefaultsCmd { get; private set; }
        private bool CanRestoreDefaultsCmd(object obj)
        {
            return true;
        }
        private void OnRestoreDefaultsCmd(object obj)
        {
            if (obj is not XGridControl xGrid)
                return;

            // After the grid's own defaults are restored, IsNoGroup is set with SetCurrentValue,
            // which keeps any binding on it in place. If it was false, its callback also clears
            // grouping.
            xGrid.RestoreDefaultsCmd.Execute(null);
            SetCurrentValue(IsNoGroupProperty, true);
        }

        #region PrintGridCmd

        public static readonly DependencyProperty PrintGridCmdProperty = DependencyProperty.Register("PrintGridCmd", typeof(ICommand), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public ICommand PrintGridCmd
        {
            get => (ICommand)GetValue(PrintGridCmdProperty);
            set => SetValue(PrintGridCmdProperty, value);
        }

        private bool CanPrintGridCmd(object obj)
        {
            return true;
        }
        private Window m_printPreviewWindow;
        /// <summary>
        /// Allows only one preview window: while one is open, this brings it into focus instead.
        /// Any exception is reported in an error dialog on the UI thread.
        /// </summary>
        private void OnPrintGridCmd(object obj)
        {
            try
            {
                if (m_printPreviewWindow != null)
                {
                    m_printPreviewWindow.Focus();
                    return;
                }

                var filter = GetContextFilter();
                var header = GALVETIX.Watch.WidgetFactory.Properties.Resources.Print_header_HealthMonitor;

                var reportBldr = new WatchReportBuilder
                {
                    Title = header,
                    ReportSettings = BaseChartControl.ReportSettings,
                    Filter = filter,
                    ShowSubscribersSource = false,
                    ShowTimeParams = false,
                    ShowObjects = true
                };
                // Only columns offered in the column chooser are touched, and each prints only if
                // it is currently visible.
                foreach (var column in Grid.Columns.Where(el => el.ShowInColumnChooser))
                {
                    column.AllowPrinting = column.Visible;
                }

                // The on-screen Status and Role columns never print; their print counterparts
                // print exactly when the on-screen column is visible.
                var stat = Grid.Columns.GetColumnByName("StatusColumn");
                var printStatus = Grid.Columns.GetColumnByName("PrintStatusColumn");
                stat.AllowPrinting = false;
                printStatus.AllowPrinting = stat.Visible;

                var role = Grid.Columns.GetColumnByName("RoleColumn");
                var printRole = Grid.Columns.GetColumnByName("PrintRoleColumn");
                role.AllowPrinting = false;
                printRole.AllowPrinting = role.Visible;

                reportBldr.AddGrid(Grid);

                var rpt = reportBldr.Report;
                rpt.ShowPages = false;

                // The preview opens without an owner. Its Closing event clears the field, so the
                // next print builds a new preview.
                m_printPreviewWindow = PrintHelper.ShowPrintPreview(null, rpt);
                m_printPreviewWindow.Closing += PrintPreviewWindowClosed;
            }
            catch (Exception ex)
            {
                // Dispatcher.Invoke runs the dialog on the UI thread, and runs it right away when
                // already on that thread.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow,
                        GALVETIX.Watch.UI.WPF.Properties.Resources.Error,
                        ex.GetBaseException().Message, MessageBoxWindowType.Error);
                }));
            }
        }

        private void PrintPreviewWindowClosed(object sender, EventArgs e)
        {
            m_printPreviewWindow = null;
        }
        #endregion
        #region ExportGridCmd

        public static readonly DependencyProperty ExportGridCmdProperty = DependencyProperty.Register("ExportGridCmd", typeof(ICommand), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public ICommand ExportGridCmd
        {
            get => (ICommand)GetValue(ExportGridCmdProperty);
            set => SetValue(ExportGridCmdProperty, value);
        }

        private bool CanExportGridCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// The parameter must be an ExportExtensionType. Its name builds both the dialog filter and
        /// the extension; for example pdf gives "pdf files (*.pdf)|*.pdf". Cancelling the dialog
        /// ends the command without exporting.
        /// </summary>
        private void OnExportGridCmd(object obj)
        {
            try
            {
                if (obj is not ExportExtensionType extType)
                    return;

                var filter = GetContextFilter();
                var header = GALVETIX.Watch.WidgetFactory.Properties.Resources.Print_header_HealthMonitor;

                var sfd = new WF.SaveFileDialog
                {
                    Filter = $"{extType} files (*.{extType})|*.{extType}",
                    FilterIndex = 2,
                    RestoreDirectory = true,
                    FileName = Path.GetInvalidFileNameChars().
                        Aggregate(
                        header,
                        (current, c) => current.Replace(c, ' ')) + $".{extType}"
                };

                if (sfd.ShowDialog() != WF.DialogResult.OK)
                    return;

                var reportBldr = new WatchReportBuilder
                {
                    Title = header,
                    ReportSettings = BaseChartControl.ReportSettings,
                    Filter = filter,
                    ShowSubscribersSource = false,
                    ShowTimeParams = false,
                    ShowObjects = true
                };
                // The same column print rules as in printing are applied before the grid is added
                // to the report.
                foreach (var column in Grid.Columns.Where(el => el.ShowInColumnChooser))
                {
                    column.AllowPrinting = column.Visible;
                }

                var stat = Grid.Columns.GetColumnByName("StatusColumn");
                var printStatus = Grid.Columns.GetColumnByName("PrintStatusColumn");
                stat.AllowPrinting = false;
                printStatus.AllowPrinting = stat.Visible;

                var role = Grid.Columns.GetColumnByName("RoleColumn");
                var printRole = Grid.Columns.GetColumnByName("PrintRoleColumn");
                role.AllowPrinting = false;
                printRole.AllowPrinting = role.Visible;

                reportBldr.AddGrid(Grid);

                var filename = sfd.FileName;

                var rpt = reportBldr.Report;
                rpt.ShowPages = false;

                switch (extType)
                {
                    case ExportExtensionType.pdf:
                        rpt.ExportToPdf(filename);
                        break;
                    case ExportExtensionType.png:
                        rpt.ExportToImage(filename, ImageFormat.Png);
                        break;
                    case ExportExtensionType.xlsx:
                        rpt.ExportToXlsx(filename);
                        break;
                    case ExportExtensionType.rtf:
                        rpt.ExportToRtf(filename);
                        break;
                    // CSV output uses a comma separator and UTF-8 encoding.
                    case ExportExtensionType.csv:
                        rpt.ExportToCsv(filename, new CsvExportOptions(",", Encoding.UTF8));
                        break;
                }

                // After the file is written, the user is offered to open it.
                OpenSaveFileDialog(filename);
            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBoxCustomWindow.ShowCompositeConsoleDialog(Application.Current.MainWindow,
                        GALVETIX.Watch.UI.WPF.Properties.Resources.Error, ex.GetBaseException().Message, 
                        MessageBoxWindowType.Error);
                }));
            }
        }

        #endregion
        #region ExportDataCmd

        public static readonly DependencyProperty ExportDataCmdProperty = DependencyProperty.Register("ExportDataCmd", typeof(ICommand), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public ICommand ExportDataCmd
        {
            get => (ICommand)GetValue(ExportDataCmdProperty);
            set => SetValue(ExportDataCmdProperty, value);
        }

        /// <summary>
        /// Enabled only while a row is selected, because the export reads the selected item's name
        /// and flags.
        /// </summary>
        private bool CanExportDataCmd(object obj)
        {
            return SelectedItem != null;
        }

        private void OnExportDataCmd(object obj)
        {
            if (obj is not ExportExtensionType extType) return;

            var filter = GetContextFilter();
            // The title text is fixed and the selected item's name is added; this name goes into
            // the suggested file name as given.
            var header = @"Health Monitor " + SelectedItem.Name;

            var sfd = new WF.SaveFileDialog
            {
                Filter = $@"{extType} files (*.{extType})|*.{extType}",
                FilterIndex = 2,
                RestoreDirectory = true,
                FileName = $"{header}.{extType}",
            };

            if (sfd.ShowDialog() != WF.DialogResult.OK)
                return;

            var reportBldr = new WatchReportBuilder
            {
                Title = "Health Monitor",
                ReportSettings = BaseChartControl.ReportSettings,
                Filter = filter,
                ShowSubscribersSource = false,
                ShowTimeParams = false,
                ShowObjects = true,
                Channels = SelectedItem.Name,

            };
            // The ItemParams panel is always added first, so it leads the report.
            reportBldr.AddFe(true, null, true, null, false, ItemParams);

            // A repeater with alarms adds its alarm panel and the "RdacChannels" grid; each part
            // is skipped when it is absent from the template.
            if (SelectedItem.IsDeviceRepeater && ExistsAlarmsData)
            {
                if (AlarmInfo?.AlarmPanel != null)
                    reportBldr.AddFe(true, null, true, null, false, AlarmInfo.AlarmPanel); 

                var channels = Template?.FindName("RdacChannels", this) as XGridControl;

                if (channels != null)
                    reportBldr.AddGrid(channels);
            }

            // A Swift agent with pins adds its pin list and the "SwiftAgentChannels" grid under
            // the same absence rule.
            if (SelectedItem.IsDeviceRoIPGatewaySwiftAgent && ExistsPinsData)
            {
                if (PinList != null)
                    reportBldr.AddFe(true, null, true, null, false, PinList);

                var channels = Template?.FindName("SwiftAgentChannels", this) as XGridControl;

                if (channels != null)
                    reportBldr.AddGrid(channels);
            }

            var filename = sfd.FileName;

            var rpt = reportBldr.Report;
            rpt.ShowPages = false;

            // This export writes only PDF or PNG files.
            if (extType == ExportExtensionType.pdf)
                rpt.ExportToPdf(filename);
            if (extType == ExportExtensionType.png)
                rpt.ExportToImage(filename, ImageFormat.Png);

            OpenSaveFileDialog(filename);
        }


        #endregion
        #region FilterAlarmCmd

        public static readonly DependencyProperty FilterAlarmCmdProperty = DependencyProperty.Register("FilterAlarmCmd", typeof(ICommand), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        public ICommand FilterAlarmCmd
        {
            get => (ICommand)GetValue(FilterAlarmCmdProperty);
            set => SetValue(FilterAlarmCmdProperty, value);
        }

        /// <summary>
        /// The last status given to FilterAlarmCmd, or null if the argument was not an
        /// RdacAlarmStatus. InvalidateCount uses it to drop a filter that no longer matches any
        /// row.
        /// </summary>
        private RdacAlarmStatus? m_currentGridFilter;
        private bool CanFilterAlarmCmd(object obj)
        {
            return true;
        }
        private void OnFilterAlarmCmd(object obj)
        {
            if (obj is RdacAlarmStatus status && status != RdacAlarmStatus.Normal)
            {
                // The filter keeps the rows whose Status (the alarm column) is the given one, e.g.
                // Major gives Status = Major. Normal and any non-status argument clear the filter
                // instead.
                Grid.FilterCriteria = new BinaryOperator("Status", status);
            }
            else
            {
                Grid.FilterCriteria = null;
            }
            // Normal is still stored here even though it cleared the filter above.
            m_currentGridFilter = obj as RdacAlarmStatus?;
        }

        #endregion

        /// <summary>
        /// Fills an empty selection with the first row and leaves an existing selection unchanged.
        /// </summary>
        public void InvalidateSelection()
        {
            if (SelectedItem == null)
            {
                SelectedItem = Items.FirstOrDefault();
            }
        }

        public void InvalidateCount()
        {
            // Recounts every item on each call. It runs on each state or alarm event of any listed
            // object, so a burst of events causes one recount per event.
            if (Items == null) return;

            // Each item is classified by its first alarm only, so it falls into at most one of
            // Major, Minor and Informational. An item with alarms [Minor, Major] counts as Minor,
            // not Major. Items with a null State or null Alarms are left out of all three.
            MajorCount = Items.Where(el =>
                el.MonitoringObject.State?.Alarms != null &&
                el.MonitoringObject.State.Alarms.Any()).
                Count(el => el.MonitoringObject.State.Alarms.First().Severity == Watch.Objects.Rest.Data.Parts.SeverityType.Major);
            MinorCount = Items.Where(el =>
                  el.MonitoringObject.State?.Alarms != null &&
                el.MonitoringObject.State.Alarms.Any()).
                Count(el => el.MonitoringObject.State.Alarms.First().Severity == Watch.Objects.Rest.Data.Parts.SeverityType.Minor);
            InformationalCount = Items.Where(el =>
                  el.MonitoringObject.State?.Alarms != null &&
                el.MonitoringObject.State.Alarms.Any()).
                Count(el => el.MonitoringObject.State.Alarms.First().Severity == Watch.Objects.Rest.Data.Parts.SeverityType.Information);

            // An item counts as disconnected when its state is null or its client status is
            // anything other than Connected.
            DisconnectedCount = Items.Count(el => el.MonitoringObject.State == null || el.MonitoringObject.State.ClientStatus != Watch.Objects.Rest.Data.Parts.ConnectionStatus.Connected);
            // && binds tighter than ||, so this counts items with no state, plus items that are
            // both not connected and not licensed. For example, a connected unlicensed item is not
            // counted.
            UnlicensedCount = Items.Count(el => el.MonitoringObject.State == null || el.MonitoringObject.State.ClientStatus != Watch.Objects.Rest.Data.Parts.ConnectionStatus.Connected && !el.MonitoringObject.State.IsLicensed);
            // Only repeaters are counted. A repeater is normal when it has no alarms and either
            // lacks system or control information, has monitoring level Off, or has a control
            // state other than Unset.
            NormalCount = Items.
                Select(el => el.MonitoringObject).
                OfType<DeviceRepeater>().
                Count(el =>
                    (el.State.Alarms == null || !el.State.Alarms.Any())
                    && 
                    (el.SystemData?.Info == null || el.ControlInfo == null
                    || 
                    el.SystemData.Info.Level == MonitoringLevel.Off
                    ||
                    el.ControlInfo.State != Watch.Objects.EngineMirroredObjects.RepeaterOperationStates.Unset));

            // When the count for the active filter drops to zero, the filter is removed and the
            // show-all button is checked, so the grid never stays filtered down to nothing; for
            // example, clearing the last Major alarm while filtering on Major brings back every
            // row.
            if (m_currentGridFilter != null)
            {
                bool isNowEmpty = false;
                switch (m_currentGridFilter)
                {
                    case RdacAlarmStatus.Disconnected:
                        if (DisconnectedCount == 0) isNowEmpty = true;
                        break;
                    case RdacAlarmStatus.Minor:
                        if (MinorCount == 0) isNowEmpty = true;
                        break;
                    case RdacAlarmStatus.Major:
                        if (MajorCount == 0) isNowEmpty = true;
                        break;
                    case RdacAlarmStatus.Information:
                        if (InformationalCount == 0) isNowEmpty = true;
                        break;
                    case RdacAlarmStatus.Normal:
                        if (NormalCount == 0) isNowEmpty = true;
                        break;
                    case RdacAlarmStatus.Unlicensed:
                        if (UnlicensedCount == 0) isNowEmpty = true;
                        break;
                }

                if (isNowEmpty)
                {
                    Grid.FilterCriteria = null;
                    ButtonSelectAllRow.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Rows are added as agents first, then repeaters, then peers, and that is their order in
        /// Items. Only repeaters are subscribed to diagnostic data. The first row is selected if
        /// nothing was selected.
        /// </summary>
        private void ProcessAddedItems(InitRepeaters2 v)
        {
            foreach (var el in v.SwiftAgents)
            {
                Items.Add(new MonitoringObjectVm(el));
                StartListenStateEvents(el);
            }

            foreach (var el in v.Repeaters)
            {
                Items.Add(new MonitoringObjectVm(el));
                StartListenStateEvents(el);
                Envr.Data2.Subscribe(el.Data.Wid, this, Watch.Objects.Rest.Data.Parts.TopicType.TopicRepeaterDiagnosticData);
            }

            foreach (var el in v.Peers)

            {
                Items.Add(new MonitoringObjectVm(el));
                StartListenStateEvents(el);
            }

            if (SelectedItem == null && Items.Any())
            {
                SelectedItem = Items.First();
            }
        }

        /// <summary>
        /// Unsubscribes the diagnostic topic for every item, whatever its type, and detaches its
        /// handlers. The selection is refilled only if at least one row was actually removed, and
        /// InvalidateSelection then acts only when the selection is null.
        /// </summary>
        private void ProcessRemovedItems(IEnumerable<MonitoringObjectVm> items)
        {
            var invalidateSelection = false;

            foreach (var item in items)
            {
                Envr.Data2.Unsubscribe(item.MonitoringObject.Data.Wid, this, Watch.Objects.Rest.Data.Parts.TopicType.TopicRepeaterDiagnosticData);
                StopListenStateEvents(item.MonitoringObject);
                invalidateSelection |= Items.Remove(item);
            }

            if (invalidateSelection)
                InvalidateSelection();
        }

        /// <summary>
        /// Finds each object's row by reference. When there is none, Remove gets null, returns
        /// false and leaves the selection flag unchanged.
        /// </summary>
        private void ProcessRemovedItems(IEnumerable<IMonitoringObject> items)
        {
            var invalidateSelection = false;

            foreach (var item in items)
            {
                Envr.Data2.Unsubscribe(item.Data.Wid, this, Watch.Objects.Rest.Data.Parts.TopicType.TopicRepeaterDiagnosticData);
                StopListenStateEvents(item);
                invalidateSelection |= Items.Remove(Items.FirstOrDefault(el => el.MonitoringObject == item));
            }

            if (invalidateSelection)
                InvalidateSelection();
        }

        /// <summary>
        /// Detaches before attaching, so calling this twice for one object still leaves a single
        /// handler of each kind.
        /// </summary>
        private void StartListenStateEvents(IMonitoringObject obj)
        {
            StopListenStateEvents(obj);

            if (obj == null)
                return;

            if (obj is IMonitoringObject withState)
            {
                withState.State.PropertyChanged += ItemStateOnPropertyChanged;
                withState.State.Alarms.CollectionChanged += ItemAlarmsOnCollectionChanged;
            }
        }

        /// <summary>
        /// Takes an object so callers can pass either a monitoring object or nothing; null and
        /// other types are ignored.
        /// </summary>
        private void StopListenStateEvents(object obj)
        {
            if (obj == null)
                return;

            if (obj is IMonitoringObject withState)
            {
                withState.State.PropertyChanged -= ItemStateOnPropertyChanged;
                withState.State.Alarms.CollectionChanged -= ItemAlarmsOnCollectionChanged;
            }
        }

        /// <summary>
        /// Keys that TryGetObject cannot resolve are dropped, and the rest keep their input order.
        /// </summary>
        private List<IMonitoringObject> GetObjects(IEnumerable<Watch.Objects.WatchKey> seKeys)
        {
            List<IMonitoringObject> items = new List<IMonitoringObject>();

            foreach (var sqKey in seKeys)
            {
                if (TryGetObject(sqKey, out var item))
                    items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Asks a yes/no question and, on yes, starts the written file path as a process.
        /// </summary>
        private void OpenSaveFileDialog(String filename)
        {
            if (System.Windows.Forms.MessageBox.Show(GALVETIX.Watch.WidgetFactory.Properties.Resources.DocCreatedOpen2, string.Empty,
                    System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                System.Diagnostics.Process.Start(filename);
            }
        }

        private BitmapSource ExportToPng(FrameworkElement view)
        {
            // Clears the view's LayoutTransform permanently before rendering, so the capture uses
            // the untransformed size.
            view.LayoutTransform = null;

            // Size is ActualWidth and ActualHeight cut down to whole numbers at 96 DPI; for
            // example 300.7 × 200.2 gives a 300 × 200 bitmap.
            var bmpcopy = new RenderTargetBitmap((int)view.ActualWidth,
                (int)view.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bmpcopy.Render(view);

            return bmpcopy;
        }

        /// <summary>
        /// Handler registered with Mediator in OnShow2; writing Sorting runs the column sort
        /// through its change callback.
        /// </summary>
        private void SortChanged(SortType obj)
        {
            Sorting = obj;
        }


        /// <summary>
        /// Adds nothing to the base logic serialization.
        /// </summary>
        public override void SerializeLogic(XmlNode propertiesNode)
        {
            base.SerializeLogic(propertiesNode);
        }

        /// <summary>
        /// Returns the base result unchanged.
        /// </summary>
        public override bool DeserializeLogic(XmlNode propertiesNode)
        {
            return base.DeserializeLogic(propertiesNode);
        }

        /// <summary>
        /// Saves the live grid layout when a grid exists, otherwise the cached element from the
        /// last load, so a layout survives a save made before the template is applied.
        /// </summary>
        public override void SerializeProperties(XmlNode propertiesNode)
        {
            base.SerializeProperties(propertiesNode);

            if (Grid != null && propertiesNode.OwnerDocument != null)
            {
                var node = Grid.SaveLayoutToXml();
                // SaveLayoutToXml returns a document whose first child is the layout element, and
                // that element is deep-imported into the owner document.
                propertiesNode.AppendChild(propertiesNode.OwnerDocument.ImportNode(node.FirstChild, true));
            }
            else if (m_gridLayout != null && propertiesNode != null && propertiesNode.OwnerDocument != null)
            {
                propertiesNode.AppendChild(propertiesNode.OwnerDocument.ImportNode(m_gridLayout, true));
            }
        }
        /// <summary>
        /// Keeps the last child element named "XtraSerializer". If none is present, the previously
        /// cached layout is kept; the layout is only applied the next time the template is applied.
        /// </summary>
        public override void DeserializeProperties(XmlNode propertiesNode)
        {
            base.DeserializeProperties(propertiesNode);

            foreach (var el in propertiesNode.ChildNodes)
            {
                if (el is XmlElement elem && elem.Name.Equals("XtraSerializer"))
                {
                    m_gridLayout = elem;
                }
            }
        }

        public ICommand TestClearAlarmsCmd
        {
            get => (ICommand)GetValue(TestClearAlarmsCmdProperty);
            set => SetValue(TestClearAlarmsCmdProperty, value);
        }

        public static readonly DependencyProperty TestClearAlarmsCmdProperty = DependencyProperty.Register("TestClearAlarmsCmd", typeof(ICommand), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        /// <summary>
        /// Clearing the collection raises its change event, so with the repeater selected the alarm
        /// flags and counts update.
        /// </summary>
        private void OnTestClearAlarmsCmd(object obj)
        {
            if (SelectedItem.IsDeviceRepeater)
                SelectedItem.DeviceRepeater.Alarms.Clear();
        }

        public ICommand TestFillAlarmsCmd
        {
            get => (ICommand)GetValue(TestFillAlarmsCmdProperty);
            set => SetValue(TestFillAlarmsCmdProperty, value);
        }

        public static readonly DependencyProperty TestFillAlarmsCmdProperty = DependencyProperty.Register("TestFillAlarmsCmd", typeof(ICommand), typeof(DiagMototrboPeersWidget), new PropertyMetadata(null));

        /// <summary>
        /// Replaces the selected repeater's alarms with 100 detected Minor alarms. A selection must
        /// exist.
        /// </summary>
        private void OnTestFillAlarmsCmd(object obj)
        {
            if (SelectedItem.IsDeviceRepeater)
            {
                SelectedItem.DeviceRepeater.Alarms.Clear();

                // Each Add raises a collection change, so the alarm handler and the recount run
                // once per alarm, 100 times in addition to once for the Clear.
                for (int i = 0; i < 100; i++)
                    SelectedItem.DeviceRepeater.Alarms.Add(new(
                        Watch.Objects.WatchEventType.TxAlarm,
                        Watch.Objects.Rest.Data.Parts.SeverityType.Minor,
                        Watch.Objects.Rest.Data.Parts.StateType.Detected));
            }
        }
    }
}
