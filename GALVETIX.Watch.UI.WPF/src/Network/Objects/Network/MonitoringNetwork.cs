/*
 * Acts as the root of a monitoring tree and as a facade over an injected ITreeManager, which holds
 * the data tree and its matching monitoring-object tree. From construction onward a background
 * loop pulses about once a second: it raises PulseTimerTick on the UI thread so handlers can queue
 * items, computes their render data on the thread pool, then renders them on the UI thread. Start
 * launches a periodic alive test of servers every 10 seconds and Stop cancels it and clears Data;
 * Dispose ends the pulse loop as well. Start, Stop, CheckConnections and so Dispose must be called
 * on the main thread.
 */
using GALVETIX.Common.Interfaces;
using GALVETIX.Logger;
using GALVETIX.Map.Wpf;
using GALVETIX.Shared;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Materials.Infrastructure.Logs;
using GALVETIX.Watch.Materials.Infrastructure.Tasks;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Network.Services.AudioFeed;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.UI.WPF.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Settings = GALVETIX.Watch.UI.WPF.Settings;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
	using Helper = GALVETIX.Tree.Model.Helper;

	/// <summary>
	/// Assigns itself as its own Network, so the object tree's root is this instance, while every
	/// tree query and change is forwarded to m_tm.
	/// </summary>
	public sealed class MonitoringNetwork : MonitoringObject, ITreeManager, IDisposable
    {
        public event EventHandler<NetworkPulseEventArgs> PulseTimerTick;
        /// <summary>
        /// Target period of one pulse; the loop subtracts the pulse's own work time, so 300 ms of
        /// work is followed by a 700 ms wait.
        /// </summary>
        public const int C_PULSE_REFRESH_INTERVAL_MS = 1000;       
        /// <summary>
        /// Used as both the initial delay and the period of the alive test started by Start.
        /// </summary>
        readonly TimeSpan C_KEEP_ALIVE_SERVER_INTERVAL = TimeSpan.FromSeconds(10);
        readonly GALVETIX.Watch.Materials.Infrastructure.Logs.ILogService m_logService;
        readonly Device m_deviceInfo;
        readonly AudioFeedService2 m_afs;

        CancellationTokenSource m_cts;
        /// <summary>
        /// Cancelled only by Dispose, not by Stop, so pulses keep running across Stop and Start,
        /// which use m_cts instead.
        /// </summary>
        readonly CancellationTokenSource m_pulseCts = new CancellationTokenSource();
        Stopwatch m_pulseSw = new Stopwatch();
        bool m_canAddNewConnection = true;
        ITreeManager m_tm;
        DeviceServerWatch m_FirstServer;

        /// <summary>
        /// Data must be set before Configure because Configure reads Data.Wid; the pulse loop
        /// starts here rather than in Start.
        /// </summary>
        public MonitoringNetwork(Device deviceInfo, GALVETIX.Watch.Materials.Infrastructure.Logs.ILogService logService, GALVETIX.Logger.ILogger callLogger, TimeSpan tot, TimeSpan tolerance, string playbackDeviceName, ITreeManager tm)
        {
            m_logService = logService;
            m_deviceInfo = deviceInfo;
            Network = this;
            Data = RootObject.New;
            m_tm = tm;
            m_tm.Configure(this, Data.Wid, new UiFactory(this, logService).CreateObject);

            MessageManager = new MessageManager(m_tm);
            m_afs = new AudioFeedService2(logService, playbackDeviceName);

            RecordsSource = new RecordsSource(this, callLogger, tot, tolerance);
            // Started with CancellationToken.None, so the loop ends only when m_pulseCts is
            // cancelled, checked at the top of each pass.
            TasksEx.NoWarning(Task.Run(async () =>
              {
                  // Passed to the next pulse's handlers; -1 means the previous pulse had no items,
                  // or this is the first pulse.
                  var elapsedMs = -1;
                  while (!m_pulseCts.IsCancellationRequested)
                  {
                      m_pulseSw.Restart();

                      var args = new NetworkPulseEventArgs(GALVETIX.Time.DateTimeEx.Now) { ElapsedMs = elapsedMs };
                      try
                      {
                          // Handlers fill args.Items and args.ItemsAfterItems, which are read
                          // right after, so this relies on SendToUi returning once the handlers
                          // have run.
                          SendToUi(() => PulseTimerTick?.Invoke(null, args));
                          // ItemsAfterItems are processed only when Items is non-empty.
                          if (args.Items.Any())
                          {
                              var renderTasks = new List<Task>();

                              // All Items finish CalcRenderData before any ItemsAfterItems start,
                              // so the second group can use results of the first.
                              foreach (var item in args.Items)
                                  renderTasks.Add(Task.Run(() => item.CalcRenderData()));
                              await Task.WhenAll(renderTasks.ToArray());

                              renderTasks.Clear();
                              foreach (var item in args.ItemsAfterItems)
                                  renderTasks.Add(Task.Run(() => item.CalcRenderData()));
                              await Task.WhenAll(renderTasks.ToArray());
                              // Render runs on the UI thread in one batch, in the same order as
                              // the calculation: Items first, then ItemsAfterItems.
                              SendToUi(() => 
                              {
                                  foreach (var item in args.Items)
                                      item.Render();
                                  foreach (var item in args.ItemsAfterItems)
                                      item.Render();
                              });

                              renderTasks = null;
                          }
                      }
                      catch (Exception ex)
                      {
                          Settings.Logger.WriteLog(ex);
                      }
                      finally
                      {
                          m_pulseSw.Stop();
                      }

                      // Example: 1000 ms minus 1250 ms of work gives a negative delay, so the next
                      // pulse starts at once.
                      var delay = TimeSpan.FromMilliseconds(C_PULSE_REFRESH_INTERVAL_MS) - m_pulseSw.Elapsed;
                      // Example: a pulse with items that took 300 ms reports ElapsedMs = 300 to
                      // the next pulse; a pulse without items reports -1.
                      elapsedMs = args.Items.Any() ? (int)m_pulseSw.Elapsed.TotalMilliseconds : -1;
                      // The check matters because Task.Delay throws on a negative span other than
                      // -1 ms, and -1 ms would wait forever.
                      if (delay >= TimeSpan.Zero) await Task.Delay(delay);
                  }
              }, CancellationToken.None));
        }

        public RecordsSource RecordsSource { get; }
        public MessageManager MessageManager { get; }

        public ITree<IMonitoringObject> Tree => TreeObject;
        public ITree<IData> TreeData => m_tm.TreeData;
        public ITree<IMonitoringObject> TreeObject => m_tm.TreeObject;

        public Device Device => m_deviceInfo;
        public string PlaybackDeviceName
        {
            get => m_afs.PlaybackDeviceName;
            set => m_afs.PlaybackDeviceName = value;
        }

        public bool CanAddNewConnection
        {
            get => m_canAddNewConnection;
            set
            {
                m_canAddNewConnection = value;
                // Makes WPF re-query CanExecute on commands so bound buttons reflect the new
                // value.
                System.Windows.Input.CommandManager.InvalidateRequerySuggested();
            }
        }
        /// <summary>
        /// True only while adding is allowed and the object tree holds no connections at all.
        /// </summary>
        public bool CanAddNewConnection2 => 
            CanAddNewConnection &&
            !GetConnections().Any();

        public DeviceServerWatch FirstServer
        {
            get => m_FirstServer;
            set
            {
                // Raises PropertyChanged only on a real change, so setting the same server again
                // is silent.
                if (m_FirstServer != value)
                {
                    m_FirstServer = value;
                    OnPropertyChanged(nameof(FirstServer));
                }
            }
        }

        #region ITreeManager
        /// <summary>
        /// Deliberately empty: this object is configured once in the constructor by calling
        /// m_tm.Configure, so calls through the interface change nothing.
        /// </summary>
        void ITreeManager.Configure(IMonitoringObject objRoot, WatchKey key, Func<IData, IList<IData>, IMonitoringObject> factory)
        { }
        public Task Wait()
        {
            return m_tm.Wait();
        }
        public void Add(IData dataObj)
        {
            m_tm.Add(dataObj);
        }
        public void Remove(IData dataObj)
        {
            m_tm.Remove(dataObj);
        }
        public void Update(IData entryPoint, DtoNode<IData> dto)
        {
            m_tm.Update(entryPoint, dto);
        }
        public event EventHandler<NetworkChangedEventArgs> Changed
        {
            add {m_tm.Changed += value; }
            remove { m_tm.Changed -= value; }
        }

        public IList<IMonitoringObject> GetParents(IData source) => m_tm.GetParents(source);
        public IList<IMonitoringObject> GetDirectChildren(IData source) => m_tm.GetDirectChildren(source);
        public IList<IMonitoringObject> GetAllChildren(IData source) => m_tm.GetAllChildren(source);
        public IMonitoringObject GetObject(IData data) => m_tm.GetObject(data);
        public bool TryGetByKey(WatchKey key, out IData data) => m_tm.TryGetByKey(key, out data);
        public bool TryGetByKey(WatchKey key, out IMonitoringObject obj) => m_tm.TryGetByKey(key, out obj);

        /// <summary>
        /// Replaces the tree below the root data with the config, waits for m_tm to apply it, then
        /// takes the first DeviceServerWatch among the root's direct children, or null if there is
        /// none.
        /// </summary>
        public async Task SetConfig(DataTreeDto config)
        {
            m_tm.Update(m_tm.TreeData.Root.Data, config.Tree);
            await m_tm.Wait();
            FirstServer = Tree.Root.EnumDirectChildren().Select(x => x.Data).OfType<DeviceServerWatch>().FirstOrDefault();
        }
        #endregion

        /// <summary>
        /// Helper.Truncate works on a copy with a predicate matching user and repeater-slot nodes,
        /// so whatever it trims leaves the live tree unchanged.
        /// </summary>
        public DataTreeDto GetConfig()
        {
            var treeCopy = m_tm.TreeData.Copy();
            Helper.Truncate(treeCopy, n => Predicates.IsDataNodeUser(n) || Predicates.IsDataNodeRepeaterSlot(n));
            var dto = treeCopy.ToDto();
            return new DataTreeDto(dto);
        }

        /// <summary>
        /// Duplicates are judged by ConnectionInfo.Comparer against every connection already in the
        /// object tree.
        /// </summary>
        public bool CanAddConnection(ConnectionInfo data)
        {
            return
                !GetConnections().Any(x => ConnectionInfo.Comparer.Equals(x.Connection, data));
        }

        /// <summary>
        /// A null argument falls back to ConnectionInfo.Default; the new server gets a fresh key
        /// and Open as its only view state, which is set again on the created object afterwards.
        /// </summary>
        public async Task<DeviceServerWatch> AddWatchServer(ConnectionInfo ci = null)
        {
            ci ??= ConnectionInfo.Default;

            var s = new GALVETIX.Watch.Objects.Rest.Data.ServerWatch(ci
                ,new StateInfo(ci.Name)
                ,null
                ,Guid.Empty
                ,false
                ,null) { Wid = WatchKey.New() };
            s.ViewStates.Clear();
            s.ViewStates.Add(ViewState.Open);
            var server = await AddWatchServer(s);
            server.SetViewStates(ViewState.Open);
            return server;
        }

        public async Task<DeviceServerWatch> AddWatchServer(GALVETIX.Watch.Objects.Rest.Data.ServerWatch watch)
        {
            // Throws InvalidOperationException when an equal connection already exists, so callers
            // should check CanAddConnection first.
            if (!CanAddConnection(watch.Info))
                throw new InvalidOperationException(Watch.UI.WPF.Properties.Resources.ConnectionDuplicationError);

            // The Changed subscription is made before Add so the event raised by that Add cannot
            // be missed.
            var task = m_tm.EventAsync<NetworkChangedEventArgs>(nameof(Changed));

            m_tm.Add(watch);

            var e = await task;
            // Takes the first added object as the new server; FirstServer then points at the most
            // recently added server.
            var res = (DeviceServerWatch)e.Added[0];
            FirstServer = res;
            return res;
        }

        public void Start()
        {
            ThrowIfNotMainThread();
            // Stop cancels and disposes this source, ending the periodic alive test.
            m_cts = new CancellationTokenSource();

            TasksEx.NoWarning(PeriodicTaskFactory.Start(
                TestAliveServers,
                (int)C_KEEP_ALIVE_SERVER_INTERVAL.TotalMilliseconds,
                (int)C_KEEP_ALIVE_SERVER_INTERVAL.TotalMilliseconds,
                cancelToken: m_cts.Token));            
        }

        public Task CheckConnections()
        {
            ThrowIfNotMainThread();
            return  new NetworkConnectionFixer().RunOnNetwork(this, true, true);
        }

        /// <summary>
        /// Clears Data as well as cancelling the alive test; the pulse loop keeps running.
        /// </summary>
        public void Stop()
        {
            ThrowIfNotMainThread();
            m_cts?.Cancel();
            m_cts?.Dispose();
            m_cts = null;
            this.Data = null;
        }

        /// <summary>
        /// Cancelling m_pulseCts lets the loop exit at its next check, which can come after its
        /// current delay; Stop then requires the main thread.
        /// </summary>
        public override void Dispose()
        {
            m_pulseCts.Cancel();
            Stop();
        }

        public void ProcessMessages(IList<LogRecord> items)
        {
            RecordsSource.Push(items);
        }

        /// <summary>
        /// Builds a new TestAliveServers on every tick, so no state carries over between runs.
        /// </summary>
        void TestAliveServers()
        {
            var aliveTest = new TestAliveServers(m_logService);
            aliveTest.Run(this);
        }

        static void ThrowIfNotMainThread()
        {
            Framework.UI.ThrowIfNotMainThread();
        }

        void PostToUi(Action a)
        {
            Framework.UI.PostNormal(a);
        }

        void SendToUi(Action a)
        {
            Framework.UI.SendNormal(a);
        }

        /// <summary>
        /// Returns the first object-tree node holding obj, or false with null when there is none.
        /// </summary>
        public bool TryGetNode(IMonitoringObject obj, out INode<IMonitoringObject> value)
        {
            value = TreeObject.FindNodesWith(obj).FirstOrDefault();
            return value != null;
        }
        /// <summary>
        /// Checks that data is in the data tree before asking m_tm for its monitoring object.
        /// </summary>
        public bool TryGetMonObj(IData data, out IMonitoringObject obj) 
        {
            if (TreeData.FindNodesWith(data).Any())
            {
                obj = GetObject(data);
                return true;
            }

            obj = null;
            return false;

        }
        /// <summary>
        /// Throws InvalidOperationException with no message when the data is not in the data tree.
        /// </summary>
        public INode<IData> GetDataNode(IData obj)
        {
            if (TryGetNode(obj, out var value))
                return value;
            throw new InvalidOperationException();
        }
        public bool TryGetNode(IData obj, out INode<IData> value)
        {
            value = TreeData.FindNodesWith(obj).FirstOrDefault();
            return value != null;
        }

        public bool TryGetData(WatchKey key, out IData data)
        {
            return TryGetByKey(key, out data);
        }
        /// <summary>
        /// Each node's data, from the key's node up to and including the root, accepts the same
        /// KeyVisitor; an unknown key yields an empty visitor.
        /// </summary>
        public KeyVisitor FindKeys(WatchKey id)
        {
            var v = new KeyVisitor();
            if (TryGetData(id, out var obj))
                if (TryGetNode(obj, out var n))
                    for (; n != null; n = n.Parent)
                        n.Data.Accept(() => v);
            return v;
        }
        /// <summary>
        /// Climbs the object tree from the key's node but stops before the MonitoringNetwork root,
        /// so the root adds no name.
        /// </summary>
        public NameVisitor FindNames(WatchKey id)
        {
            var v = new NameVisitor();
            if (TryGetData(id, out var obj))
                if (TryGetMonObj(obj, out var mon))
                    if (TryGetNode(mon, out var n))
                        for (; n != null && n.Data is not MonitoringNetwork; n = n.Parent)
                            n.Data.Accept(() => v);
            return v;
        }

        public IEnumerable<ConnectionVisitor.Item> GetConnections()
        {
            return new ConnectionVisitor().Run(TreeObject);
        }

        /// <summary>
        /// Yields this first only when T is exactly this runtime type, then every object in the
        /// tree that is a T.
        /// </summary>
        public IEnumerable<T> Iterate<T>() where T : class, IMonitoringObject
        {
            if (GetType() == typeof(T))
                yield return this as T;
            foreach (var item in TreeObject.AllChildren.Values.OfType<T>())
                yield return item;
        }

        /// <summary>
        /// Hands the factory to every node in AllChildren; this instance does not visit itself.
        /// </summary>
        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            foreach (var item in TreeObject.AllChildren.Nodes)
                item.Data.Accept(factory);
        }

        public IMessageFeed<LogRecord> GetOrAddMessageFeed(ChannelKey key, IMonitoringObject obj)
        {
            return RecordsSource.GetOrAddFeed(key, obj);
        }

        public IMessageFeed<LogRecord> GetMessageFeed(ChannelKey key)
        {
            return RecordsSource.GetFeed(key);
        }

        public IAudioFeed GetOrAddAudioFeed(INode<IMonitoringObject> node) => m_afs.GetOrAdd(node);

        /// <summary>
        /// Returns State.Name, which ToString also uses.
        /// </summary>
        public string Dump()
        {
            return State.Name;
        }
        public override string ToString() => Dump();
    }
}
