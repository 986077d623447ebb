/*
 * Provides the shared base for nodes in the monitoring tree, each wrapping an IData record and a
 * StateInfo, plus a placeholder object exposed through Null. Data arrives through the constructor
 * and later through OnDataChanging; both copy the icon and, for records that carry a state, the
 * name and view states into observable properties that raise PropertyChanged via SetField.
 * RaiseLoaded subscribes once to server-disconnect messages through the network's MessageManager,
 * Dispose unsubscribes, and a disconnect resets the state to offline. Location, color and address
 * work goes to the nearest DeviceServerWatch found in the network tree, and static helpers build
 * pulse graph render data and tree sorting names.
 */
using DevExpress.Mvvm;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Materials.Infrastructure.Tasks;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Converters;
using GALVETIX.Watch.UI.WPF.Helpers;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network.Pulse;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Network.Services.Data;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Tooltips;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Network.Objects
{
    /// <summary>
    /// Network must be set before the message helpers, GetNode, GetDataNode or CanExecuteCommands
    /// are used, since each dereferences it; only the parameterized constructor assigns it here.
    /// </summary>
    public abstract class MonitoringObject : IMonitoringObject
    {
        /// <summary>
        /// Queries return fixed defaults: a disconnected state, the Online view state, and false
        /// from SearchTest and every Can… check. Operations that need a real node or server throw
        /// NotSupportedException. PropertyChanged accepts subscribers but never raises, and Name
        /// stays null because nothing sets it.
        /// </summary>
        private class MonitoringObjectNull : IMonitoringObject
        {
            private readonly StateInfo m_state = new StateInfo
            {
                ClientStatus = ConnectionStatus.Disconnected,
                Name = "Generic Device",
                Message = "Not initialized device"
            };

            public StateInfo State { get { return m_state; } }
            public string NameForSorting { get { return State.Name; } }

            public IconType IconType { get { return IconType.Generic; } }
            /// <summary>
            /// Returns a new collection on every get, so changes made to it are not kept.
            /// </summary>
            public ObservableCollection<ViewState> ViewStates { get { return new ObservableCollection<ViewState>() { ViewState.Online }; } }
            public ViewState ViewState { get { return ViewState.Online; } }
            public MonitoringNetwork Network { get; set; }
            public bool NotOnServer { get; set; } = false;
            public string Name { get; }
            public Color Color { get; set; } = Colors.White;
            public bool SearchTest(string searh)
            {
                return false;
            }
            public IData Data { get; set; }
            public IData GetKeyFull()
            {
                throw new NotSupportedException();
            }
            public IData GetKeyPart()
            {
                throw new NotSupportedException();
            }
            public INode<IMonitoringObject> GetNode()
            {
                throw new NotSupportedException();
            }
            public INode<IData> GetDataNode()
            {
                throw new NotSupportedException();
            }
            public bool IsLoaded { get; private set; } = false;
            public event EventHandler Loaded;
            /// <summary>
            /// Raises Loaded at most once until Dispose clears IsLoaded.
            /// </summary>
            public void RaiseLoaded()
            {
                if (!IsLoaded)
                {
                    Loaded?.Invoke(this, EventArgs.Empty);
                    IsLoaded = true;
                }
            }

            public void RaiseLoadedSend()
            {
                
            }
            public bool CanExecuteCommands()
            {
                return false;
            }

            public void OnDataChanging(IData newData)
            {
            }

            public bool CanSetLocation()
            {
                return false;
            }

            public Task SetLocation(double? latitude, double? longitude, CancellationToken ct)
            {
                throw new NotSupportedException();
            }

            public ObservableList<ActionInfo> Actions { get; } = new ObservableList<ActionInfo>();
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { }
                remove { }
            }

            public bool CanSetRegion()
            {
                return false;
            }

            public Task SetRegion(IRegion region, CancellationToken cancellationToken)
            {
                throw new NotSupportedException();
            }

            public void OnDisconnect()
            {
                throw new NotSupportedException();
            }

            public void Accept(Func<IMonObjectVisitor> factory)
            {
            }

            public void Ready(INode<IMonitoringObject> node)
            {
            }

            public bool IsDisposed { get; private set; } = false;
            public void Dispose()
            {
                IsDisposed = true;
                IsLoaded = false;
            }

            public string SerializeXml(string title)
            {
                throw new NotSupportedException();
            }

            public void DeserializeXml(string xml)
            {
                throw new NotSupportedException();
            }
        }

        private IconType m_iconType;
        /// <summary>
        /// Holds an explicit name; when it is null, empty or whitespace, Name falls back to
        /// State.Name.
        /// </summary>
        public string m_name;
        /// <summary>
        /// These three helpers route through Network.MessageManager, so they fail while Network is
        /// still null, as it is after the parameterless constructor alone.
        /// </summary>
        protected void AddHandler(RoutedMessage source, RoutedMessageHandler handler)
        {
            Network.MessageManager.AddHandler(source, handler);
        }
        protected void RemoveHandler(RoutedMessage source, RoutedMessageHandler handler)
        {
            Network.MessageManager.RemoveHandler(source, handler);
        }
        protected void RaiseEvent(RoutedMessageArgs args)
        {
            Network.MessageManager.RaiseEvent(this, args);
        }
        #region IMonitoringObject
        public IconType IconType
        {
            get
            {
                return m_iconType;
            }
            set
            {
                SetField(ref m_iconType, value);
            }
        }

        /// <summary>
        /// Kept as one collection instance that SetViewStates edits in place; it is only replaced
        /// when null or empty.
        /// </summary>
        private ObservableCollection<ViewState> m_viewStates;
        public ObservableCollection<ViewState> ViewStates
        {
            get
            {
                return m_viewStates;
            }
            private set
            {
                SetField(ref m_viewStates, value);
            }
        }

        private ViewState m_viewState;
        public ViewState ViewState
        {
            get
            {
                return m_viewState;
            }
            private set
            {
                SetField(ref m_viewState, value);
            }
        }

        /// <summary>
        /// The parameterized constructor replaces the initializer's empty StateInfo with the
        /// record's own state, so in the derived classes shown the object and its data share one
        /// StateInfo instance.
        /// </summary>
        public StateInfo State { get; } = new StateInfo();

        private bool m_isMaster = false;
        public bool IsMaster
        {
            get
            {
                return m_isMaster;
            }
            set
            {
                SetField(ref m_isMaster, value);
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor first so Actions exists, then takes the sort
        /// name from the state and applies the data. It calls the private handler directly rather
        /// than the virtual OnDataChanging, so derived overrides do not run before their own
        /// constructors.
        /// </summary>
        protected MonitoringObject(IData data, StateInfo state, MonitoringNetwork network):this()
        {
            Data = data;
            State = state;
            Network = network;
            NameForSorting = State.Name;

            OnBaseDataChanging(data);
        }

        protected MonitoringObject()
        {
            Actions = new ObservableList<ActionInfo>();
        }

        /// <summary>
        /// Subscribes to server disconnect messages so that OnDisconnect runs; an override needs
        /// the base call to keep this reaction, and Dispose removes the same handler.
        /// </summary>
        protected virtual void OnLoad(object sender, EventArgs e)
        {
            AddHandler(DeviceServerWatch.DisconnectedEvent, OnServerDisconnected);
        }

        protected virtual void OnLoadSend(object sender, EventArgs e)
        {
        }

        public IData Data { get; protected set; }

        public MonitoringNetwork Network { get; protected set; }

        public string NameForSorting { get; set; }

        /// <summary>
        /// Reading falls back to State.Name whenever no explicit name is set. Setting whitespace
        /// restores that fallback, and PropertyChanged fires only when the stored value changes.
        /// </summary>
        public string Name
        {
            get
            {
                if(string.IsNullOrWhiteSpace(m_name))
                {
                    return State.Name;
                }
                else
                {
                    return m_name;
                }
            }
            set
            {
                SetField(ref m_name, value);
            }
        }

        /// <summary>
        /// Case-insensitive substring match on the effective Name; an empty search string matches
        /// every object because IndexOf returns 0 for it.
        /// </summary>
        public bool SearchTest(string searh)
        {
            return Name.IndexOf(searh, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private ICommand m_tooltipOpenedCmd;
        public ICommand TooltipOpenedCmd
        {
            get
            {
                // Created on first access and reused, so bindings always get the same command
                // instance.
                if (m_tooltipOpenedCmd == null)
                    m_tooltipOpenedCmd = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(OnTooltipOpened);
                return m_tooltipOpenedCmd;
            }
        }
        protected virtual void OnTooltipOpened(object x)
        {
            // Starts the address lookup without awaiting it, so opening the tooltip does not block
            // while the server is queried.
            LoadAddressAction().NoWarning();
        }

        private ICommand m_tooltipClosedCmd;
        public ICommand TooltipClosedCmd
        {
            get
            {
                if (m_tooltipClosedCmd == null)
                    m_tooltipClosedCmd = GALVETIX.Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd((_) => OnTooltipClosed());
                return m_tooltipClosedCmd;
            }
        }
        protected virtual void OnTooltipClosed()
        {
        }

        /// <summary>
        /// Coordinates of the last successful address lookup; LoadAddressAction skips the request
        /// while State still has these same values.
        /// </summary>
        private double? m_loadedAddressLatitude;
        private double? m_loadedAddressLongitude;
        public async Task LoadAddressAction()
        {
            if (State == null)
            {
                return;
            }

            // Nullable comparison treats two nulls as equal, so with no coordinates set and
            // nothing loaded yet this returns before the next check can clear Address.
            if (State.Latitude == m_loadedAddressLatitude && State.Longitude == m_loadedAddressLongitude)
            {
                return;
            }

            if (!State.Latitude.HasValue || !State.Longitude.HasValue)
            {
                State.Address = null;
                return;
            }

            // The object itself may be the server; otherwise the nearest DeviceServerWatch above
            // it is used. FindAncestor goes through GetNode, which throws if the network has no
            // node for this object.
            var server = this as DeviceServerWatch ?? this.FindAncestor<DeviceServerWatch>(false);

            if (server == null || server.Client.Status != ClientStatus.Connected)
            {
                return;
            }

            var cmd = new UpdateElementLocationRequest()
            {
                Latitude = State.Latitude,
                Longitude = State.Longitude
            };

            try
            {
                // The flag stays set only while the request runs; finally resets it on success, on
                // failure and on exception.
                State.IsLoadingAddress = true;

                UpdateElementLocationResponse response = await server.ExecuteAsync<UpdateElementLocationRequest, UpdateElementLocationResponse>(cmd);
                // Coordinates are cached only when the server reports success, so an unsuccessful
                // reply leaves the old Address and lets the next tooltip try again.
                if (response.Success)
                {
                    m_loadedAddressLatitude = State.Latitude;
                    m_loadedAddressLongitude = State.Longitude;

                    State.Address = response.Address;
                }
            }
            catch
            {
                // Any exception from the request replaces the address text with the current time
                // from DateTimeEx.
                State.Address = DateTimeEx.Now.ToString();
            }
            finally
            {
                State.IsLoadingAddress = false;
            }
        }


        public ObservableList<ActionInfo> Actions { get; }

        public virtual bool CanSetColor()
        {
            // True only when the object is not disposed, its connection status has been set, a
            // DeviceServerWatch exists at or above it, and that server allows color changes; each
            // check short-circuits the next.
            return
                !IsDisposed
                && State.ClientStatus != ConnectionStatus.Unset
                && this.TryGetServer(out DeviceServerWatch serverWatch)
                && serverWatch.CanSetColor();
        }
        /// <summary>
        /// Same gate as CanSetColor, ending with the server's location permission;
        /// RegionsHolderExtension.CanSetRegion applies the same checks.
        /// </summary>
        public virtual bool CanSetLocation()
        {
            return
                !IsDisposed
                && State.ClientStatus != ConnectionStatus.Unset
                && this.TryGetServer(out DeviceServerWatch serverWatch)
                && serverWatch.CanSetLocation();
        }

        /// <summary>
        /// Depends only on the network's ability to add connections, not on this object's state.
        /// </summary>
        public bool CanExecuteCommands()
        {
            return Network.CanAddNewConnection;
        }

        public virtual Task SetLocation(double? latitude, double? longitude, CancellationToken ct)
        {
            // Sends the change keyed by the record's Wid and returns an already completed task, so
            // awaiting callers do not wait for the server to apply the location.
            new DataManager2(Network).Send(Data.Wid, TopicType.SetLocation, latitude, longitude);
            return Task.CompletedTask;
        }

        public virtual void OnDisconnect()
        {
            // A data record that carries its own state is reset too. OnDataChanging first copies
            // its name and its old view states onto this object, then its view states are replaced
            // by Offline; the final SetViewStates below leaves this object Offline either way.
            if (Data is IDataWithState ds)
            {
                ds.State.ClientStatus = ConnectionStatus.Disconnected;
                ds.State.Message = "";
                ds.State.Alarms.Clear();
                OnDataChanging(ds);
                ds.ViewStates.Clear();
                ds.ViewStates.Add(ViewState.Offline);
            }
            State.ClientStatus = ConnectionStatus.Disconnected;
            if (State.Alarms.Count > 0)
            {
                State.Alarms.Clear();
            }
            // Disconnection resets the licence flag to true along with clearing the message and
            // alarms.
            State.IsLicensed = true;
            State.Message = "";
            SetViewStates(ViewState.Offline);
        }

        public virtual void OnDataChanging(IData newData)
        {
            // если наследник этот метод не реализовал, то базовый обязательно надо вызвать.
            OnBaseDataChanging(newData);
        }

        #endregion
        #region Methods

        public void SetViewStates(ViewState newState)
        {
            SetViewStates(new List<ViewState>() { newState });
        }
        /// <summary>
        /// Example: with current [Online] and new [Offline], the list is cleared, Offline is added
        /// and ViewState becomes Offline. Passing [Offline] again returns at the SequenceEqual
        /// check with no notifications. A null or empty list always resets to [Online].
        /// </summary>
        public void SetViewStates(List<ViewState> newStates)
        {
            // Guarantees a non-empty collection before the comparisons below; this replaces the
            // instance and raises PropertyChanged for ViewStates.
            if (ViewStates == null || ViewStates.Count == 0)
            {
                ViewStates = new ObservableCollection<ViewState>() { ViewState.Online };
                ViewState = ViewState.Online;
            }

            if (newStates == null || newStates.Count == 0)
            {
                ViewStates.Clear();
                ViewStates.Add(ViewState.Online);
                ViewState = ViewState.Online;
                return;
            }

            if (ViewStates.SequenceEqual(newStates))
                return;

            ViewStates.Clear();
            foreach (var v in newStates)
                ViewStates.Add(v);

            // The first entry becomes the primary ViewState, so the order of newStates matters.
            ViewState = ViewStates.First();
        }
        /// <summary>
        /// The icon is always taken from the new data, but name and view states only when it
        /// carries a state; otherwise the earlier values stay.
        /// </summary>
        private void OnBaseDataChanging(IData newData)
        {
            IconType = newData.IconType;

            var iDataWithState = newData as IDataWithState;
            if (iDataWithState == null)
                return;

            // Writes into the explicit name, so later changes to State.Name are not seen through
            // Name until the next data change.
            Name = iDataWithState.State.Name;
            SetViewStates(iDataWithState.ViewStates);
        }
        #endregion
        #region Accept
        public abstract void Accept(Func<IMonObjectVisitor> factory);
        #endregion
        #region PulseGraph
        /// <summary>
        /// Builds render input for a pulse graph over a one-minute window, sized to the graph's
        /// MyCanvas child. An inactive feed yields an empty record list, so nothing is plotted.
        /// Records are colored by protocol through ProtocolToColorConverter, and the second
        /// predicate is false for Voice records.
        /// </summary>
        public static IRenderItem PrepareRenderItem(
            PulseGraph pg,
            IMessageFeed<LogRecord> feed,
            DateTimeEx now)
        {
            Size rs = pg.FindChild<MyCanvas>().RenderSize;
            GraphInfo graphInfo = new GraphInfo(pg, feed, rs, TimeSpan.FromMinutes(1));

            IList<LogRecord> pages = graphInfo.Feed.State.IsActive == false
                ? new List<LogRecord>()
                : graphInfo.Feed.Items;

            TimeWindow2 window = new TimeWindow2(graphInfo.Window);
            window.Now = now.UtcDateTime.Ticks;

            UiInfoForCalc<LogRecord> uiInfo = new UiInfoForCalc<LogRecord>(
                pages,
                graphInfo.RenderSize,
                LogRecord.MinimumRSSI,
                LogRecord.MaximumRSSI,
                window,
                DateTimeEx.MinValue,
                p => true,
                p => p.Protocol != NotifyClass.Voice,
                p => (Brush)ProtocolToColorConverter.Instance.Convert(p.Protocol, null, null, null));

            return new RenderData(graphInfo, uiInfo, true);
        }
        
        /// <summary>
        /// Looks up a SlotGraphBlock under the object with FindChild. A Popup hosts its content
        /// outside its own visual tree, so its Child is searched as a fallback. Returns null for
        /// objects that are not DependencyObjects or when nothing is found.
        /// </summary>
        public static SlotGraphBlock FindPulseGraphBlock(object obj)
        {
            SlotGraphBlock Retval = null;
            DependencyObject dependencyObject = obj as DependencyObject;
            if (dependencyObject != null)
            {
                Retval = dependencyObject.FindChild<SlotGraphBlock>();
                if (Retval == null)
                {
                    if (dependencyObject is Popup popup)
                        Retval = popup.Child.FindChild<SlotGraphBlock>();
                }
            }

            return Retval;
        }


        /// <summary>
        /// Same lookup as FindPulseGraphBlock, restricted to a block with the given name.
        /// </summary>
        public static SlotGraphBlock FindPulseGraphBlockByName(object obj, string name)
        {
            SlotGraphBlock Retval = null;
            DependencyObject dependencyObject = obj as DependencyObject;
            if (dependencyObject != null)
            {
                Retval = dependencyObject.FindChild<SlotGraphBlock>(name);
                if (Retval == null)
                {
                    if (dependencyObject is Popup popup)
                        Retval = popup.Child.FindChild<SlotGraphBlock>(name);
                }
            }

            return Retval;
        }

        #endregion
        #region IDisposable Support

        /// <summary>
        /// One shared placeholder instance for all callers, so disposing it marks it disposed for
        /// every user.
        /// </summary>
        public static IMonitoringObject Null { get; } = new MonitoringObjectNull();

        /// <summary>
        /// MonitoringObject does not override Equals or GetHashCode, so for its instances this
        /// compares references.
        /// </summary>
        public static IEqualityComparer<IMonitoringObject> DefaultComparer { get; } = EqualityComparer<IMonitoringObject>.Default;

        public bool IsDisposed { get; protected set; }
        /// <summary>
        /// Undoes the OnLoad subscription and clears IsLoaded, so a later RaiseLoaded would run
        /// OnLoad again.
        /// </summary>
        public virtual void Dispose()
        {
            RemoveHandler(DeviceServerWatch.DisconnectedEvent, OnServerDisconnected);
            IsDisposed = true;
            IsLoaded = false;
        }


        /// <summary>
        /// Builds the path name from a node and its ancestors, skipping the root and server records
        /// and using each State.Name. Example: device "D" under site "S" under a server gives names
        /// [D, S] and the result "S\ D".
        /// </summary>
        public static string GetSortingName(IEnumerable<IMonitoringObject> thisAndParents)
        {
            List<string> names = new List<string>();
            foreach (var x in thisAndParents)
            {
                if (x.Data is RootObject)
                {
                    continue;
                }

                if (x.Data is Watch.Objects.Rest.Data.ServerWatch)
                {
                    continue;
                }

                names.Add(x.State.Name);
            }

            return GetSortingName(names);
        }
        /// <summary>
        /// Puts the object's own name first, so the reversal below places it last.
        /// </summary>
        public static string GetSortingName(string name, IEnumerable<string> parentsNames)
        {
            return GetSortingName(new[] { name }.Concat(parentsNames));
        }
        /// <summary>
        /// Names are reversed so the outermost parent comes first; for ["dev", "site"] the result
        /// is "site\ dev". An empty sequence gives an empty string.
        /// </summary>
        public static string GetSortingName(IEnumerable<string> thisAndParentsNames)
        {
            const string PARENT_SEPARATOR = "\\ ";
            StringBuilder retval = new StringBuilder();
            foreach (string p in thisAndParentsNames.Reverse())
            {
                retval.Append(p + PARENT_SEPARATOR);
            }

            string s = retval.ToString();
            if (s.Length == 0)
            {
                return s;
            }
            // Each name was appended with a trailing separator, so only the final one is cut; for
            // [a] the builder holds "a\ " and the result is "a".
            return s.Remove(s.Length - PARENT_SEPARATOR.Length, PARENT_SEPARATOR.Length);
        }

        private void OnServerDisconnected(object sender, RoutedMessageArgs e)
        {
            OnDisconnect();
        }

        /// <summary>
        /// Throws InvalidOperationException when the network has no node for this object.
        /// </summary>
        public INode<IMonitoringObject> GetNode()
        {
            if (Network.TryGetNode(this, out INode<IMonitoringObject> retval))
            {
                return retval;
            }

            throw new InvalidOperationException();
        }

        public INode<IData> GetDataNode()
        {
            return Network.GetDataNode(Data);
        }

        public bool IsLoaded { get; private set; }
        /// <summary>
        /// OnLoad runs at most once per load cycle. IsLoaded is set only after it returns, so if
        /// OnLoad throws, the next call runs it again.
        /// </summary>
        public void RaiseLoaded()
        {
            if (!IsLoaded)
            {
                OnLoad(this, EventArgs.Empty);
                IsLoaded = true;
            }
        }
        /// <summary>
        /// Unlike RaiseLoaded, this has no guard and runs OnLoadSend on every call.
        /// </summary>
        public void RaiseLoadedSend()
        {
            OnLoadSend(this, EventArgs.Empty);
        }

        /// <summary>
        /// Base objects do not support XML; derived classes that need it override both methods.
        /// </summary>
        public virtual string SerializeXml(string title)
        {
            throw new NotSupportedException();
        }
        public virtual void DeserializeXml(string xml)
        {
            throw new NotSupportedException();
        }
        #endregion
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the value is equal by the type's default comparer;
        /// the property name comes from the calling setter.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }

    public static class MonitoringObjectExtensions
    {
        /// <summary>
        /// Goes through GetNode, so it throws when the object has no node in its network.
        /// </summary>
        public static T FindAncestor<T>(this IMonitoringObject obj, bool includeDirectNode = false) where T : IMonitoringObject
        {
            return FindAncestor<T>(obj.GetNode(), includeDirectNode);
        }

        /// <summary>
        /// The node itself matches only on exact type, while ancestors match T or any subtype. The
        /// first match that Helper.EnumParents yields is returned, or default when none match.
        /// </summary>
        public static T FindAncestor<T>(this INode<IMonitoringObject> node, bool includeDirectNode = false) where T : IMonitoringObject
        {
            if (includeDirectNode && node.Data.GetType() == typeof(T))
            {
                return (T)node.Data;
            }

            return Helper.EnumParents(node).Select(x => x.Data).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Checks the object itself as well as its ancestors. Any exception during the lookup,
        /// including GetNode's InvalidOperationException, yields false with server set to null.
        /// </summary>
        public static bool TryGetServer(this IMonitoringObject obj, out DeviceServerWatch server)
        {
            try
            {
                server = obj.FindAncestor<DeviceServerWatch>(true);
                return server != null;
            }
            catch
            {
                server = null;
                return false;
            }
        }
    }
}
