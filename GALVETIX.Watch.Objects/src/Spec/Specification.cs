/*
 * Keeps the live tree of monitored objects built from a validated configuration tree. Each node
 * pairs its configuration with a data object made by the static Factory, and messages are routed
 * to nodes by key. All access goes through one non-recursive reader/writer lock. The plain
 * accessors call CheckAccess and expect the caller to already hold the lock, while the Safe
 * variants take a read lock themselves. Handled messages queue change items on a TimeBunchedQueue,
 * whose callback raises ObjectDataChangedEvent. A WidsCache, filled in the constructor and by the
 * Add…InCache methods, answers key and name lookups by system, site, peer and slot numbers.
 */
using GALVETIX.Logger;
using GALVETIX.Shared;
using GALVETIX.Shared.Status;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Properties;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.Spec.Base;
using GALVETIX.Watch.Objects.SwiftAgent;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using StateInfo = GALVETIX.Watch.Objects.Rest.Data.Parts.StateInfo;

namespace GALVETIX.Watch.Objects.Spec
{
    public class Specification : IMessageRouter, IEditorConfig<SpecificationItem>
    {
        #region Constructor and Fields

        // Идентификатор сервера
        private static Guid s_instanceId;
        // Имя сервера
        private static string s_instanceName;

        /// <summary>
        /// When false, every Debug* lock helper returns at once and the two tracking dictionaries
        /// stay empty.
        /// </summary>
        private readonly bool m_debugLocks;
        private readonly ILogger m_logger;
        private readonly ITree<SpecificationItem> m_tree; // Дерево спецификации объектов
        private readonly WatchKeyConverter<SpecificationItem> m_converter; // Конвертер WatchKey - SpecificationItem
        private readonly ReaderWriterLockSlim m_rwLock;     // Объект для синхронизации доступа
        /// <summary>
        /// Threshold for the debug lock warnings: a wait or a hold longer than 100 ms is logged.
        /// </summary>
        private readonly TimeSpan m_AllowedDelay = TimeSpan.FromMilliseconds(100);
        /// <summary>
        /// Keyed by managed thread id. Each entry holds when the thread asked for the read lock,
        /// when it got it (null while still waiting) and the stack trace of the request. One entry
        /// per thread is enough because the lock forbids recursion.
        /// </summary>
        private readonly ConcurrentDictionary<int, (DateTime started, DateTime? entered, string stackTrace)> m_readLocks = new ConcurrentDictionary<int, (DateTime started, DateTime? entered, string stackTrace)>();
        private readonly ConcurrentDictionary<int, (DateTime started, DateTime? entered, string stackTrace)> m_writeLocks = new ConcurrentDictionary<int, (DateTime started, DateTime? entered, string stackTrace)>();
        /// <summary>
        /// Change items queued by OnMessage; the queue is built with OnObjectDataChanged as its
        /// handler and a one-second span.
        /// </summary>
        private readonly TimeBunchedQueue<ObjectChangeItem> m_eq;
        private ConfigSystemTree m_cfg;  // Конфигурация
        /// <summary>
        /// Lookup cache from system/site/peer/slot numbers to keys and names; it is filled from the
        /// tree and is not refreshed automatically when the tree changes.
        /// </summary>
        private WidsCache m_cache;

        public Specification(ConfigSystemTree cfg, ILogger logger, Guid instanceId = new Guid(), string instanceName = null, bool debugLocks = false)
        {
            m_cfg = cfg;
            s_instanceId = instanceId;
            s_instanceName = instanceName;
            m_debugLocks = debugLocks;
            m_logger = logger;

            // An invalid configuration stops construction before any tree, queue or lock exists.
            if (!cfg.IsValid())
                throw new InvalidOperationException();

            m_eq = new TimeBunchedQueue<ObjectChangeItem>(
                OnObjectDataChanged,
                TimeSpan.FromMilliseconds(1000));
            // NoRecursion means a thread that already holds the lock and calls BeginRead or
            // BeginWrite again gets a LockRecursionException. For this reason the Safe wrappers
            // must not be called from code that already holds the lock.
            m_rwLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

            // note [delta-cfg]
            // конвертим для каждого обЪекта стабильные параметры в одностороннее свойство
            // считаем. что в рантайме оно уже не должно меняться
            var config = cfg.Tree;
            // Each configuration node becomes a SpecificationItem. Its data object comes from
            // Factory, so the shape of the new tree mirrors the configuration tree exactly.
            m_tree = config.Translate(x => SpecificationItem.FromConfig(x, Factory));
            m_converter = new WatchKeyConverter<SpecificationItem>(m_tree, x => x.Config);

            m_cache = new WidsCache();
            // FindKeys calls CheckAccess, so the read lock is taken here only to let the cache be
            // filled from every node, including the root.
            BeginRead();
            foreach (var s in m_tree.Nodes)
                m_cache.AddWid(FindKeys(s), s.Data);
            EndRead();
        }

        public ConfigSystemTree Cfg => m_cfg;

        /// <summary>
        /// Rebuilds the stored configuration from the Config of every current tree node, so edits
        /// made through the editors are reflected. No lock is taken here.
        /// </summary>
        public ConfigSystemTree SetConfigSystemTree()
        {
            m_cfg = new ConfigSystemTree(m_tree.Translate(x => x.Data.Config));
            return m_cfg;
        }

        /// <summary>
        /// Caller must hold the lock. A null delegate yields WatchKey.Null; otherwise the
        /// delegate's result is returned unchanged.
        /// </summary>
        public WatchKey Convert(Func<WatchKeyConverter<SpecificationItem>, WatchKey> convert)
        {
            CheckAccess();
            var result = WatchKey.Null;
            if (convert != null)
            {
                return convert(m_converter);
            }
            return result;
        }

        public WatchKey ConvertSafe(Func<WatchKeyConverter<SpecificationItem>, WatchKey> convert)
        {
            BeginRead();
            try
            {
                return Convert(convert);
            }
            finally
            {
                EndRead();
            }
        }

        /// <summary>
        /// ReaderWriterLockSlim reports lock ownership for the calling thread only. A lock held by
        /// another thread does not satisfy this check.
        /// </summary>
        private void CheckAccess()
        {
            // Check that there was lock established.
            if (!m_rwLock.IsReadLockHeld && !m_rwLock.IsWriteLockHeld)
                throw new InvalidOperationException("Invalid lock state detected!");
        }

        #endregion
        #region MessageRouter

        /// <summary>
        /// Applies up to three optional parts of the message to the node found by key. V1 is
        /// accepted by the node's data object, V2 by its configuration, and V3 is invoked with this
        /// router, the node and Factory. The caller must hold the lock. The returned value is the
        /// same Result object carried by the message.
        /// </summary>
        MessageProcessResult IMessageRouter.OnMessage(WatchKey wid, ProcBase v)
        {
            CheckAccess();

            // A null key and an unknown key both produce the same not-found error text, and no
            // part of the message is applied.
            if (wid.IsNull)
            {
                v.Result.HasErrors = true;
                v.Result.Error = GetErrorTextObjectNotFound(wid);
                return v.Result;
            }

            // ищем точку обработки сообщения
            var node = m_converter.FindNode(wid);
            if (node == null)
            {
                v.Result.HasErrors = true;
                v.Result.Error = GetErrorTextObjectNotFound(wid);
                return v.Result;
            }
            // обработка сообщения
            try
            {
                var changed = false;
                // Only the V1 and V3 parts mark the node as changed. A message that carries only
                // V2 updates the configuration without queuing a change notification.
                if (v.V1 != null)
                {
                    node.Data.Dto.Accept(() => v.V1);
                    changed = true;
                }
                if (v.V2 != null)
                {
                    node.Data.Config.Accept(() => v.V2);
                }
                if (v.V3 != null)
                {
                    v.V3(this, node, Factory);
                    changed = true;
                }

                // The queued item references the node's current data object together with the key
                // used for routing.
                if (changed)
                    m_eq.Queue(new ObjectChangeItem(wid, node.Data.Dto));
            }
            catch (Exception e)
            {
                v.Result.HasErrors = true;
                v.Result.Error = e.Message;
            }
            return v.Result;
        }

        /// <summary>
        /// Sends one message object to a start node and then to its children, so every call writes
        /// into the same Result. When ignoreErrorsOnWalk is false, the walk returns at the first
        /// call that leaves HasErrors set. doNext is asked before each child and can stop the walk
        /// early.
        /// </summary>
        MessageProcessResult IMessageRouter.OnMessageBroadcast(
            ProcBase v,
            WatchKey? startNode,
            bool walkOnlyDirectChildren,
            Func<bool> doNext,
            bool ignoreErrorsOnWalk)
        {
            CheckAccess();
            if (doNext == null)
                doNext = () => true;

            // Without an explicit start node, the broadcast starts at the server node returned by
            // the converter.
            startNode = startNode ?? m_converter.GetServerId();
            ((IMessageRouter)this).OnMessage(startNode.Value, v);
            if (!ignoreErrorsOnWalk && v.Result.HasErrors)
                return v.Result;

            var parent = m_converter.FindNode(startNode.Value);
            // Direct children cover one level below the start node. All children cover every
            // descendant.
            var branch = walkOnlyDirectChildren ? parent.DirectChildren.Values : parent.AllChildren.Values;
            foreach (var wid in branch.Select(x => x.Config.Id))
            {
                // Because doNext is checked before each child, returning false stops the walk
                // without affecting the start node, which was already handled.
                if (!doNext())
                    break;
                ((IMessageRouter)this).OnMessage(wid, v);
                if (!ignoreErrorsOnWalk && v.Result.HasErrors)
                    return v.Result;
            }
            return v.Result;
        }

        #endregion
        #region Locks

        /// <summary>
        /// The Debug* calls around EnterReadLock split the timing into waiting time (request to
        /// entry) and holding time (entry to exit). The same pattern is used for the write lock.
        /// </summary>
        public void BeginRead()
        {
            DebugEnterRead();
            m_rwLock.EnterReadLock();
            DebugEnteredRead();
        }

        /// <summary>
        /// Every BeginRead must be paired with EndRead on the same thread; exiting a lock the
        /// thread does not hold makes ReaderWriterLockSlim throw.
        /// </summary>
        public void EndRead()
        {
            DebugExitRead();
            m_rwLock.ExitReadLock();
        }

        public void BeginWrite()
        {
            DebugEnterWrite();
            m_rwLock.EnterWriteLock();
            DebugEnteredWrite();
        }

        public void EndWrite()
        {
            DebugExitWrite();
            m_rwLock.ExitWriteLock();
        }

        /// <summary>
        /// A node is a watch slot when its parent's data object is a MototrboPeer whose subtype is
        /// Watch.
        /// </summary>
        private bool IsWatchSlot(INode<SpecificationItem> node)
        {
            return (node?.Parent?.Data.Dto is MototrboPeer peer) && peer.Subtype == PeerType.Watch;
        }

        /// <summary>
        /// Caller must hold the lock. Works on a copy, so the live tree is not affected when
        /// disabled nodes and watch slots are truncated away. The copy is then mapped to data
        /// objects, and the DTO is built from the root's Child, so the root level itself is not
        /// part of the result.
        /// </summary>
        public DtoNode<IData> CreateDeviceTree()
        {
            CheckAccess();
            var tree = m_tree.Copy();
            tree.Truncate(x => !x.Data.Config.IsEnabled || IsWatchSlot(x));

            return tree.Translate(x => x.Data.Dto)
                .Root.Child.ToDto();
        }

        public DtoNode<IData> CreateDeviceTreeSafe()
        {
            // ReSharper disable once InconsistentlySynchronizedField
            BeginRead();
            try
            {
                return CreateDeviceTree();
            }

            finally
            {
                EndRead();
            }
        }

        #endregion
        #region Accessors

        /// <summary>
        /// A null key returns null before the lock check. Otherwise the root is compared first,
        /// then all descendants are scanned in order, so a lookup costs time proportional to the
        /// tree size.
        /// </summary>
        public SpecificationItem FindItem(WatchKey k)
        {
            if (k.IsNull)
                return null;
            CheckAccess();
            if (m_tree.Root.Data.Config.Id.Equals(k))
                return m_tree.Root.Data;
            return m_tree.AllChildren.Values.FirstOrDefault(x => x.Config.Id.Equals(k));
        }


        public SpecificationItem FindItemSafe(WatchKey k)
        {
            BeginRead();
            try
            {
                return FindItem(k);
            }

            finally
            {
                EndRead();
            }
        }

        /// <summary>
        /// Caller must hold the lock (through FindItem). Returns null when the key is missing or
        /// the item has no data object.
        /// </summary>
        public DataType? GetItemType(WatchKey k)
        {
            var item = FindItem(k);
            return item?.Dto?.Type;
        }

        public DataType? GetItemTypeSafe(WatchKey k)
        {
            BeginRead();
            try
            {
                return FindItem(k)?.Dto?.Type;
            }

            finally
            {
                EndRead();
            }
        }

        /// <summary>
        /// Find node in tree 
        /// </summary>
        public INode<SpecificationItem> FindSpecificationNode(WatchKey wid)
        {
            return FindNode(wid);
        }

        /// <summary>
        /// Проверяет, является ли узел дочерним узлом репитера (слотом)
        /// </summary>
        /// <param name="k">Ключ слота</param>
        /// <returns></returns>
        public bool IsRepeaterSlot(WatchKey k)
        {
            return m_tree.AllChildren.Nodes.FirstOrDefault(x => x.Data.Config.Id == k)?.Data.Config is Config.Mototrbo.ConfigSlot;
        }

        /// <summary>
        /// Возвращает ключ репитера, на котором расположен слот
        /// </summary>
        /// <param name="repeaterSlotKey">Ключ слота репитера</param>
        /// <returns></returns>
        public WatchKey GetRepeaterKey(WatchKey repeaterSlotKey)
        {
            var node = m_tree.AllChildren.Nodes.FirstOrDefault(x => x.Data.Config.Id == repeaterSlotKey);
            if (node?.Data.Config is Config.Mototrbo.ConfigSlot)
            {
                return node.Parent.Data.Config.Id;
            }
            return WatchKey.Null;
        }


        /// <summary>
        /// Вовзращает таупл <see cref="GALVETIX.Common.Wids.SystemWatchKey"/> с непустыми полями для системного элемента, сайта и т.д.
        /// </summary>
        /// <param name="id">Ключ нужного элемента.</param>
        public KeyVisitor FindKeysSafe(WatchKey id)
        {
            BeginRead();
            try
            {
                return FindKeys(id);
            }
            finally
            {
                EndRead();
            }
        }

        /// <summary>
        /// Вовзращает таупл <see cref="GALVETIX.Common.Wids.SystemWatchKey"/> с непустыми полями для системного элемента, сайта и т.д.
        /// </summary>
        /// <param name="id">Ключ нужного элемента.</param>
        public KeyVisitor FindKeys(WatchKey id)
        {
            CheckAccess();
            var v = new KeyVisitor();

            for (var node = FindNode(id); node != null; node = node.Parent)
                node.Data.Dto.Accept(() => v);
            return v;
        }

        /// <summary>
        /// Uses the node overload of FindKeys, which calls CheckAccess, so the caller must hold the
        /// lock.
        /// </summary>
        public void AddSiteInCache(INode<SpecificationItem> node)
        {
            m_cache.AddWid(FindKeys(node), node.Data);
        }

        /// <summary>
        /// Registers the peer itself and then every descendant below it, such as its slots. Each
        /// entry gets the full key chain from that node up to the root.
        /// </summary>
        public void AddPeerInCache(INode<SpecificationItem> node)
        {
            m_cache.AddWid(FindKeys(node), node.Data);
            foreach (var peerNode in node.AllChildren.Nodes)
            {
                m_cache.AddWid(FindKeys(peerNode), peerNode.Data);
            }
        }

        /// <summary>
        /// Answered from the cache alone, without the lock. Keys added to the tree after
        /// construction are found only if they were registered with AddSiteInCache or
        /// AddPeerInCache.
        /// </summary>
        public WatchKey FindWid(Guid systemId, int? siteId = null, int? peerId = null, int? slotId = null) => m_cache.GetWidFor(systemId, siteId, peerId, slotId);
        public (Guid guid, int? rootId, int? siteId, int? peerId) GetKeys(WatchKey id) => m_cache.GetKeysFor(id);

        public Dictionary<WatchKey, ConfigSystemGeneric> GetAllSysGeneric() => m_cache.GetAllSysGeneric();

        /// <summary>
        /// When the cache has no name for the site, falls back to the localized site word plus the
        /// number; for example, site 5 gives the resource text followed by " 5".
        /// </summary>
        public string GetSiteName(WatchKey systemWid, int siteId)
        {
            if (!m_cache.GetSitesForSystem(systemWid).TryGetValue(siteId, out var siteName))
                return Resources.Site + string.Format(" {0}", siteId);
            return siteName;
        }

        /// <summary>
        /// Resolves the key through the cache first. An empty or whitespace name falls back the
        /// same way as the other overload.
        /// </summary>
        public string GetSiteName(Guid systemId, int siteId)
        {
            var wid = m_cache.GetWidFor(systemId, siteId);
            var result = m_cache.GetNameForWid(wid);
            if (string.IsNullOrWhiteSpace(result))
                return Resources.Site + string.Format(" {0}", siteId);
            return result;
        }

        /// <summary>
        /// Without a site number to append, the fallback is the bare localized site text.
        /// </summary>
        public string GetSiteName(WatchKey siteWid)
        {
            var result = m_cache.GetNameForWid(siteWid);
            if (string.IsNullOrWhiteSpace(result))
                return Resources.Site;
            return result;
        }

        /// <summary>
        /// Fallback text depends on the site number. With siteId 0 and peerId 7, "7" is formatted
        /// into Info_Peer; with siteId 2 and peerId 7, "2.7" is used.
        /// </summary>
        public string GetPeerName(WatchKey systemWid, int siteId, int peerId)
        {
            if (!m_cache.GetPeersForSystem(systemWid).TryGetValue((siteId, peerId), out var peerName))
                return siteId == 0 ?
                    string.Format(Resources.Info_Peer, $"{peerId}") :
                    string.Format(Resources.Info_Peer, $"{siteId}.{peerId}");
            return peerName;
        }

        /// <summary>
        /// Same fallback rule as the key-based overload above; here the key is first looked up in
        /// the cache by system GUID, site and peer.
        /// </summary>
        public string GetPeerName(Guid systemId, int siteId, int peerId)
        {
            var wid = m_cache.GetWidFor(systemId, siteId, peerId);
            var result = m_cache.GetNameForWid(wid);
            if (string.IsNullOrWhiteSpace(result))
                return siteId == 0 ?
                    string.Format(Resources.Info_Peer, $"{peerId}") :
                    string.Format(Resources.Info_Peer, $"{siteId}.{peerId}");
            return result;
        }

        public string GetPeerName(WatchKey peerWid)
        {
            var result = m_cache.GetNameForWid(peerWid);
            if (string.IsNullOrWhiteSpace(result))
                return Resources.Info_Peer;
            return result;
        }
        #endregion

        #region ObjectDataChangedEvent

        public event EventHandler<ObjectDataChangedEventArgs> ObjectDataChangedEvent;

        /// <summary>
        /// Called by the change queue with a batch of items. If no handler is subscribed, the batch
        /// is dropped.
        /// </summary>
        private void OnObjectDataChanged(params ObjectChangeItem[] items)
        {
            if (ObjectDataChangedEvent != null)
            {
                ObjectDataChangedEvent(this, new ObjectDataChangedEventArgs(items));
            }
        }

        #endregion



        #region Static members

        public static string GetErrorTextObjectNotFound(object obj)
        {
            return string.Format("Specification has no item with id = {0}", obj);
        }

        public static string GetErrorTextInvalidParameters(object requestInfo)
        {
            return string.Format("Invalid parameters for {0} request", requestInfo);
        }
        #endregion

        public void WriteLog(LogSeverity error, string resError)
        {
            m_logger.WriteLog(error, resError);
        }

        /// <summary>
        /// Вовзращает таупл <see cref="GALVETIX.Common.Wids.SystemWatchKey"/> с непустыми полями для системного элемента, сайта и т.д.
        /// </summary>
        /// <param name="node">Ключ нужного элемента.</param>
        public KeyVisitor FindKeys(INode<SpecificationItem> node)
        {
            CheckAccess();
            var v = new KeyVisitor();
            while (node != null)
            {
                node.Data.Dto.Accept(() => v);
                node = node.Parent;
            }
            return v;
        }

        private INode<SpecificationItem> FindNode(WatchKey wid)
        {
            // Finds the first node whose data object's Wid equals the key, or null if none
            // matches.
            return m_tree.Find(x => x.Dto.Wid == wid);
        }

        #region Debug Read Operations

        private void DebugEnterRead()
        {
            if (!m_debugLocks) return;
            // Overwrites any earlier entry for this thread, recording the request time, no entry
            // time yet, and the call stack of the request.
            m_readLocks[Thread.CurrentThread.ManagedThreadId] = (DateTime.Now, null, new System.Diagnostics.StackTrace().ToString());
        }

        private void DebugEnterWrite()
        {
            if (!m_debugLocks) return;
            m_writeLocks[Thread.CurrentThread.ManagedThreadId] = (DateTime.Now, null, new System.Diagnostics.StackTrace().ToString());
        }

        private void DebugEnteredRead()
        {
            if (!m_debugLocks) return;
            var entered = DateTime.Now;
            // Throws KeyNotFoundException if DebugEnterRead did not run first on this thread, so
            // the Enter/Entered order is required.
            var lockTuple = m_readLocks[Thread.CurrentThread.ManagedThreadId];
            m_readLocks[Thread.CurrentThread.ManagedThreadId] = (lockTuple.started, entered, lockTuple.stackTrace);
        }

        private void DebugEnteredWrite()
        {
            if (!m_debugLocks) return;
            var entered = DateTime.Now;
            var lockTuple = m_writeLocks[Thread.CurrentThread.ManagedThreadId];
            m_writeLocks[Thread.CurrentThread.ManagedThreadId] = (lockTuple.started, entered, lockTuple.stackTrace);
        }

        private void DebugExitRead()
        {
            if (!m_debugLocks) return;
            var exited = DateTime.Now;
            // If no entry exists for this thread, the tuple is default: its null entry time makes
            // both spans null, null comparisons are false, and nothing is logged.
            m_readLocks.TryRemove(Thread.CurrentThread.ManagedThreadId, out var lockTuple);
            // Worked example: requested at t, entered at t+30 ms and exited at t+180 ms gives a 30
            // ms wait and a 150 ms hold. The hold exceeds 100 ms, so a warning with the request
            // stack is written.
            TimeSpan? waited = lockTuple.entered - lockTuple.started;
            TimeSpan? locked = exited - lockTuple.entered;
            if (waited > m_AllowedDelay || locked > m_AllowedDelay)
            {
                m_logger.WriteLog(LogSeverity.Warning,
                    $"Read waited for {waited:G} and locked for {locked:G} from\n{lockTuple.stackTrace}");
            }
        }

        private void DebugExitWrite()
        {
            if (!m_debugLocks)
                return;

            var exited = DateTime.Now;
            // Same bookkeeping as DebugExitRead, applied to the write-lock dictionary.
            m_writeLocks.TryRemove(Thread.CurrentThread.ManagedThreadId, out var lockTuple);
            TimeSpan? waited = lockTuple.entered - lockTuple.started;
            TimeSpan? locked = exited - lockTuple.entered;
            if (waited > m_AllowedDelay || locked > m_AllowedDelay)
            {
                m_logger.WriteLog(LogSeverity.Warning,
                    $"Write waited for {waited:G} and locked for {locked:G} from\n{lockTuple.stackTrace}");
            }
        }

        public void PrintLockDebug()
        {
            if (!m_debugLocks)
                return;
            var now = DateTime.Now;
            // Threads without an entry time are still waiting for the lock; threads with one
            // currently hold it.
            var countEnteredRead = m_readLocks.Where(x => !x.Value.entered.HasValue).ToList().Count;
            var countEnteredWrite = m_writeLocks.Where(x => !x.Value.entered.HasValue).ToList().Count;
            var countHandledRead = m_readLocks.Where(x => x.Value.entered.HasValue).ToList().Count;
            var countHandledWrite = m_writeLocks.Where(x => x.Value.entered.HasValue).ToList().Count;
        }
        #endregion

        #region Factory methods

        /// <summary>
        /// Chooses the data object for one configuration node by its runtime type; C# takes the
        /// first case that matches. Any type not listed produces DataEmpty.
        /// </summary>
        private static IData Factory(ConfigBase c)
        {
            IData target = new DataEmpty();
            switch (c)
            {
                case ConfigServer root:
                    // The server object gets the static instance id and name, which were set by
                    // the most recent constructor call.
                    target = new ServerWatch(null,
                        new StateInfo
                        {
                            Latitude = root.Latitude,
                            Longitude = root.Longitude,
                            Color = root.Color,
                            MaintenanceModeEndTime = root.MaintenanceModeEndTime
                        },
                        null, s_instanceId, false, s_instanceName);
                    break;

                case ConfigServerGhost ghost:
                    // A ghost is unwrapped recursively into its inner configuration's object. The
                    // inner call stamps the inner Id, and that value is then replaced below with
                    // the ghost's own Id.
                    target = Factory(ghost.Ghost);
                    break;

                case ConfigSystemGeneric sys:
                    target = CreateSystemDto(sys);
                    break;

                case ConfigCapMax sys:
                    target = CreateCapmaxDto(sys);
                    break;

                case ConfigCapMaxElement sys:
                    target = CreateCapMaxElementDto(sys);
                    break;

                case ConfigSystemGenericSite site:
                    target = CreateLeSiteDto(site);
                    break;

                case ConfigSystemGenericPeer peer:
                    target = CreateLePeerDto(peer);
                    break;

                case ConfigSlot slot:
                    target = CreateSlotDto(slot);
                    break;

                case ConfigSwiftAgent swift:
                    target = CreateSwiftAgentDto(swift);
                    break;

                case ConfigHealthSystem health:
                    target = CreateHealthSystem(health);
                    break;


                case ConfigRootObject _:
                    target = CreateRootDto();
                    break;

            }

            // Every result, including DataEmpty, carries the configuration Id as its Wid. The
            // private FindNode relies on this Wid to locate nodes.
            target.Wid = c.Id;

            return target;
        }

        /// <summary>
        /// <see cref="RootObject"/>
        /// </summary>
        private static IData CreateRootDto()
        {
            return new RootObject();
        }

        /// <summary>
        /// <see cref="SystemGeneric"/> 
        /// </summary>
        private static IData CreateSystemDto(ConfigSystemGeneric c)
        {
            // Every system object starts as Disconnected with a zero final argument; runtime state
            // comes later through messages.
            var state = new StateInfo(c.Name, ConnectionStatus.Disconnected, true, null, c.Latitude, c.Longitude, c.Color, c.MaintenanceModeEndTime);
            var sys = new SystemInfo(
                c.Guid,
                c.Config.SystemType,
                c.Config.MonitoringLevel,
                c.Config.HostName,
                c.Config.Port);
            return new SystemGeneric(state, sys, 0);
        }

        /// <summary>
        /// <see cref="RoIPSwiftAgent"/> 
        /// </summary>
        private static IData CreateSwiftAgentDto(ConfigSwiftAgent c)
        {
            var state = new StateInfo(c.Name, ConnectionStatus.Disconnected, true, null, c.Latitude, c.Longitude, c.Color, c.MaintenanceModeEndTime);
            var sa = new SwiftAgentState
            {
                Id = c.Guid,
                Host = c.Hostname,
                Port = c.Port,
                LocalPort = c.LocalPort,
                LocalVoicePort = c.LocalVoicePort
            };

            return new RoIPSwiftAgent(state, sa);
        }


        /// <summary>
        /// <see cref="GALVETIX.Watch.Objects.Rest.Data.CapMax"/> 
        /// </summary>
        private static IData CreateCapmaxDto(ConfigCapMax c)
        {
            var state = new StateInfo(c.Name, ConnectionStatus.Disconnected, true, null, c.Latitude, c.Longitude, c.Color, c.MaintenanceModeEndTime);
            // CapMax systems are always created with the MAX_System type, no monitoring level and
            // no host name, regardless of what the configuration holds.
            var sys = new SystemInfo(
                c.Guid,
                SystemTypes.MAX_System,
                MonitoringLevel.None,
                null,
                c.Port);
            return new Rest.Data.CapMax(state, sys);
        }

        /// <summary>
        /// <see cref="GALVETIX.Watch.Objects.Rest.Data.CapMaxElement"/> 
        /// </summary>
        private static IData CreateCapMaxElementDto(ConfigCapMaxElement c)
        {
            var stateInfo = new StateInfo(c.Name, ConnectionStatus.Disconnected, true, null, c.Latitude, c.Longitude, c.Color, c.MaintenanceModeEndTime);
            // Each element type maps to a different data class or element kind. A repeater with no
            // peer number gets peer 0. MNIS and any unlisted type produce DataEmpty.
            switch (c.SystemType)
            {
                case ApplicationTypes.MAX_VoiceGW:
                    return new CapMaxElement(
                      c.HostName,
                      (int)c.SiteId,
                      CapMaxElementType.CapMaxVgw,
                      stateInfo, c.Port);
                case ApplicationTypes.MAX_DataGW:
                    return new CapMaxElement(c.HostName,
                      (int)c.SiteId,
                      CapMaxElementType.CapMaxDgw,
                      stateInfo, c.Port);
                case ApplicationTypes.MAX_SystemTrunkController:
                    return new CapMaxElement(c.HostName,
                      (int)c.SiteId,
                      CapMaxElementType.CapMaxTc,
                      stateInfo, c.Port);
                case ApplicationTypes.MAX_RFSiteRouter:
                    return new CapMaxRfSite(c.HostName, (int)c.SiteId, stateInfo) { IconType = IconType.Site };
                case ApplicationTypes.Repeater:
                    return new RepeaterVirtual(stateInfo, (int)c.SiteId, (int)c.PeerId.GetValueOrDefault(), c.HostName);
                case ApplicationTypes.MAX_MNIS:
                    return new DataEmpty();
            }
            return new DataEmpty();
        }

        /// <summary>
        /// <see cref="SiteLE"/> 
        /// </summary>
        private static IData CreateLeSiteDto(ConfigSystemGenericSite c)
        {
            return new SiteLE((int)c.SiteId, new StateInfo(c.Name, ConnectionStatus.Disconnected, true, null, c.Latitude, c.Longitude, c.Color, c.MaintenanceModeEndTime)) { IconType = IconType.Site };
        }

        /// <summary>
        /// <see cref="MototrboPeer"/> 
        /// </summary>
        private static IDataWithState CreateLePeerDto(ConfigSystemGenericPeer c)
        {
            // Every generic peer starts with the LogicLab subtype, so IsWatchSlot does not treat
            // its slots as watch slots unless a later message changes the subtype.
            var peer = new MototrboPeer(PeerType.LogicLab, new StateInfo(c.Name, ConnectionStatus.Disconnected, true, null, c.Latitude, c.Longitude, c.Color, c.MaintenanceModeEndTime),
                0, "", 0, (int)c.SiteId, (int)c.PeerId)
            {
                IconType = IconType.Repeater
            };
            return peer;
        }

        /// <summary>
        /// <see cref="RepeaterSlot"/> 
        /// </summary>
        private static IData CreateSlotDto(ConfigSlot c)
        {
            return CreateSlotDto(c.SlotId, 0);
        }

        /// <summary>
        /// New slots start in mode 0 and are not marked as control channels.
        /// </summary>
        private static IData CreateSlotDto(int slotId, byte mode)
        {
            var slot = new RepeaterSlot(slotId, mode);
            slot.IconType = IconType.Slot;
            slot.IsControlChannel = false;
            return slot;
        }

        /// <summary>
        ///  <see cref="HealthPerformance"/>
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        private static IData CreateHealthSystem(ConfigHealthSystem cfg)
        {
            // Only the two listed application types produce a performance-monitor object; any
            // other type produces DataEmpty.
            switch (cfg.AppType)
            {
                case GALVETIX.Watch.Objects.Config.Health.HealthAppType.EnterprisePlus:
                    return new EnterprisePM(cfg);
                case GALVETIX.Watch.Objects.Config.Health.HealthAppType.WatchPerformanceMonitor:
                    return new WatchPM(cfg);
            }
            return new DataEmpty();
        }
        #endregion
        #region Editor
        /// <summary>
        /// Chooses whether the editor methods take the write lock or the read lock. It must not
        /// change while an edit call runs, because EndEdit reads it again to choose which lock to
        /// exit.
        /// </summary>
        public bool IsEditorNeedsWrite { get; set; }

        private void BeginEdit()
        {
            if (IsEditorNeedsWrite)
            {
                BeginWrite();
            }
            else
            {
                // ReSharper disable once InconsistentlySynchronizedField
                BeginRead();
            }
        }
        private void EndEdit()
        {
            if (IsEditorNeedsWrite)
            {
                EndWrite();
            }
            else
            {
                EndRead();
            }
        }

        /// <summary>
        /// The lock is released in the finally block before the caller receives the editor. The
        /// lock therefore covers only the editor's construction, not later edits made through it.
        /// </summary>
        public IEditorSystems EditSystems()
        {
            BeginEdit();
            try
            {
                // The editor gets the live tree, a selector for the root's child, a config-to-item
                // converter that runs through Factory, and the reverse mapping back to
                // configuration.
                return new EditorSystems<SpecificationItem>(
                            m_tree,
                            t => t.Root.Child,
                            x => SpecificationItem.FromConfig(x, Factory),
                            x => x.Config);
            }
            finally
            {
                EndEdit();
            }
        }


        /// <summary>
        /// Editors for one branch start from the first tree node holding the given item and use the
        /// same converter pair as EditSystems.
        /// </summary>
        public IEditorCollection<ConfigSystemGenericSite> EditSystemGenericSite(SpecificationItem sys)
        {
            BeginEdit();
            try
            {
                return (Editors.EditSystemGenericSite(m_tree.GetTreeDictFirstNode(sys),
                    x => SpecificationItem.FromConfig(x, Factory), x => x.Config));
            }
            finally
            {
                EndEdit();
            }
        }

        public IEditorCollection<ConfigSystemGenericPeer> EditSystemGenericPeer(SpecificationItem sysOrSite)
        {
            BeginEdit();
            try
            {
                return (Editors.EditSystemGenericPeer(m_tree.GetTreeDictFirstNode(sysOrSite), x => SpecificationItem.FromConfig(x, Factory), x => x.Config));
            }
            finally
            {
                EndEdit();
            }
        }

        /// <summary>
        /// The application type is passed on to the editor, so that it works with elements of that
        /// type only.
        /// </summary>
        public IEditorCollection<ConfigCapMaxElement> EditCapMaxElement(SpecificationItem max, ApplicationTypes type)
        {
            BeginEdit();
            try
            {
                return (Editors.EditCapMaxElement(m_tree.GetTreeDictFirstNode(max), x => SpecificationItem.FromConfig(x, Factory), x => x.Config, type));
            }
            finally
            {
                EndEdit();
            }
        }

        public IEditorCollection<ConfigCapMaxPeer> EditCapMaxPeer(SpecificationItem site)
        {
            BeginEdit();
            try
            {
                return (Editors.EditCapMaxPeer(m_tree.GetTreeDictFirstNode(site), x => SpecificationItem.FromConfig(x, Factory), x => x.Config));
            }
            finally
            {
                EndEdit();
            }
        }
        #endregion
    }
}
