/*
 * Keeps a thread-safe tree of network items and mirrors it into two UI-facing trees, one of IData
 * and one of IMonitoringObject. Add, Remove and Update change the internal tree and its two lookup
 * maps under a ReaderWriterLockSlim. They do not touch monitoring objects directly; they queue
 * UiActionBase steps and pass them to the constructor's dispatch delegate after the lock is
 * released. Inside that delegate each step creates, replaces, disposes or refreshes monitoring
 * objects and copies the change into TreeData and TreeObject, after which Changed is raised with
 * the collected changes. Monitoring objects exist only once a dispatched batch has run, so
 * Configure must supply the factory before nodes are added, and Wait and WaitForObjects let
 * callers block until that work has caught up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Helper;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
    using Helper = GALVETIX.Tree.Model.Helper;

    /// <summary>
    /// Implements ITreeManager on top of m_tree, with every mutation and query of m_tree and its
    /// maps guarded by m_rwLock.
    /// </summary>
    public class DataCollectionTs: ITreeManager, IDisposable
    {
        /// <summary>
        /// Authoritative tree; each Item pairs the IData with its monitoring object, which stays
        /// null until a dispatched UiObjectNew runs.
        /// </summary>
        private readonly ITree<Item> m_tree;
        /// <summary>
        /// Index by Wid; RegisterNode overwrites on a duplicate Wid, so the last registered item
        /// wins.
        /// </summary>
        private Dictionary<WatchKey, Item> m_dict = new Dictionary<WatchKey, Item>();
        /// <summary>
        /// Index by IData instance, used by TryGetNode, Contains and GetObject; RegisterNode adds
        /// with Dictionary.Add, so registering the same IData twice throws.
        /// </summary>
        private Dictionary<IData, INode<Item>> m_data2NodeMap = new Dictionary<IData, INode<Item>>();
        /// <summary>
        /// Created with the default policy, which forbids recursive entry, so no method may take
        /// the lock again while already holding it on the same thread.
        /// </summary>
        private readonly ReaderWriterLockSlim m_rwLock = new ReaderWriterLockSlim();
        /// <summary>
        /// May be null, in which case DispatchToUi drops every queued step and the mirror trees and
        /// monitoring objects are never updated.
        /// </summary>
        private readonly Action<Action> _dispatchToUi;

        public DataCollectionTs(Action<Action> dispatchToUi)
        {
            // Item.Empty builds a new Item on each access, so the root owns its own instance.
            m_tree = Helper.NewTree(Item.Empty);
            RegisterNode(m_tree.Root);
            // The mirror roots start from the placeholder root's data and object; Configure
            // replaces both.
            TreeData = Helper.NewTree(m_tree.Root.Data.Data);
            TreeObject = Helper.NewTree(m_tree.Root.Data.Object);
            _dispatchToUi = dispatchToUi;
        }

        /// <summary>
        /// Raised from inside the dispatched closure, and only when at least one step recorded a
        /// change in the event args.
        /// </summary>
        public event EventHandler<NetworkChangedEventArgs> Changed;

        /// <summary>
        /// Mirror of m_tree's data, changed only by Build2 inside dispatched closures and never
        /// under m_rwLock.
        /// </summary>
        public ITree<IData> TreeData { get; }
        public ITree<IMonitoringObject> TreeObject { get; }

        private class Item
        {
            /// <summary>
            /// Computed property, so each read yields a fresh placeholder rather than a shared
            /// mutable one.
            /// </summary>
            public static Item Empty => new Item
            {
                ID = Guid.Empty,
                Data = new RootObject(),
                Object = MonitoringObject.Null,
                FullKey = WatchKey.Null
            };

            public Guid ID;
            public WatchKey FullKey;
            public IData Data;
            public IMonitoringObject Object;
            
            /// <summary>
            /// Builds the monitoring object from this item's data and the data of the given
            /// ancestors, in the order the caller supplies them.
            /// </summary>
            public void SetObject(Func<IData, IList<IData>, IMonitoringObject> factory, IList<Item> parents)
            {
                Object = factory.Invoke(Data, parents.Select(x => x.Data).ToList());
            }

            public override string ToString()
            {
                return Data.ToString();
            }
        }
        
        /// <summary>
        /// Set only by Configure; UiObjectNew and UiObjectUpdate capture the value current when
        /// they are queued.
        /// </summary>
        private Func<IData, IList<IData>, IMonitoringObject> Factory { get; set; }

        /// <summary>
        /// Replaces the root with obj and drops every existing registration, including descendants,
        /// before the root is registered again under its new data. Unregistering first keeps
        /// RegisterNode's Dictionary.Add from failing on data already in the map.
        /// </summary>
        public void Configure(IMonitoringObject obj, WatchKey key, Func<IData, IList<IData>, IMonitoringObject> factory)
        {
            UnRegisterNodeWithChildren(m_tree.Root);
            m_tree.Root.Data.Object = obj;
            m_tree.Root.Data.Data = obj.Data;
            m_tree.Root.Data.FullKey = key;
            RegisterNode(m_tree.Root);
            TreeData.Root.Data = obj.Data;
            TreeObject.Root.Data = obj;
            Factory = factory;
        }
        /// <summary>
        /// Queues a UiWait whose Notify completes the task, so the task finishes only once the
        /// dispatch delegate has run that closure; with no delegate set the task never completes.
        /// </summary>
        public Task Wait()
        {
            var task = new TaskCompletionSource<int>();
            DispatchToUi(new UiWait(task));
            return task.Task;
        }

        /// <summary>
        /// Adds dataObj once; a second call with an already registered IData changes nothing and
        /// dispatches nothing.
        /// </summary>
        public void Add(IData dataObj)
        {
            var uiUpdates = new List<UiActionBase>();
            // The upgradeable read lock keeps the lookup and the later upgrade atomic, since only
            // one thread at a time can hold it and no writer can enter between the check and the
            // insert.
            m_rwLock.EnterUpgradeableReadLock();
            try
            {
                if (!TryGetNode(dataObj, out _))
                {
                    m_rwLock.EnterWriteLock();
                    try
                    {
                        var added = m_tree.AddChild(new Item()
                        {
                            Data = dataObj,
                            ID = Guid.NewGuid()
                        });
                        RegisterNode(added);
                        // Parents are captured now, while the lock is held, so the factory later
                        // sees the ancestry at insert time.
                        uiUpdates.Add(new UiObjectNew(added.EnumParents().Select(x => x.Data).ToList(), added, Factory));
                    }
                    finally
                    {
                        m_rwLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                m_rwLock.ExitUpgradeableReadLock();
            }
            // Dispatching outside the lock means handlers that call back into the read methods on
            // this thread do not hit the lock's no-recursion rule.
            DispatchToUi(uiUpdates.ToArray());
        }

        /// <summary>
        /// Removes the node holding dataObj together with its whole subtree; an unknown dataObj
        /// does nothing.
        /// </summary>
        public void Remove(IData dataObj)
        {
            var uiUpdates = new List<UiActionBase>();
            m_rwLock.EnterWriteLock();
            try
            {
                if (TryGetNode(dataObj, out var toRemove))
                {
                    RemoveNode(toRemove.Data, uiUpdates);
                }
            }
            finally
            {
                m_rwLock.ExitWriteLock();
            }
            DispatchToUi(uiUpdates.ToArray());
        }

        /// <summary>
        /// Merges a DTO subtree into the node registered for entryPoint; a DTO without data or an
        /// unregistered entryPoint produces no changes.
        /// </summary>
        public void Update(IData entryPoint, DtoNode<IData> dto)
        {
            if (dto.Data == null)
            {
                return;
            }
            var uiInites = new List<UiActionBase>();
            var uiUpdates = new List<UiActionBase>();
            var uiDeletes = new List<UiActionBase>();
            m_rwLock.EnterUpgradeableReadLock();
            try
            {
                if (TryGetNode(entryPoint, out var node))
                {
                    // Queued first so the entry node's own data is refreshed from dto.Data on the
                    // dispatching side.
                    uiUpdates.Add(new DataUpdate(dto.Data, node.Data.Data, node.Data.Object));
                    // Children are matched by Wid: unmatched DTO children become new Items, and
                    // matched ones are handed to the second callback.
                    node.MergeWith(dto,
                        x => x.Items, 
                        (a,b) => a.Data.Wid == b.Data.Wid,
                        x => new Item { ID = Guid.NewGuid(), Data = x.Data},
                        added =>
                        {
                            // The write lock is entered from inside the upgradeable read lock,
                            // which ReaderWriterLockSlim allows as an upgrade.
                            m_rwLock.EnterWriteLock();
                            try
                            {
                                RegisterNode(added);
                                uiInites.Add(new UiObjectNew(GetParents(added), added, Factory));
                            }
                            finally
                            {
                                m_rwLock.ExitWriteLock();
                            }
                
                        }, (old, @new) =>
                        {
                            // A changed Type means the existing monitoring object no longer fits,
                            // so the data is swapped and a new object is built by UiObjectUpdate;
                            // the same Type only copies the data.
                            if (old.Data.Data.Type != @new.Data.Type)
                            {
                                m_rwLock.EnterWriteLock();
                                try
                                {
                                    // Unregistering before the swap removes the old IData key;
                                    // registering afterwards indexes the new IData and its Wid.
                                    UnRegisterNode(old.Data);
                                    old.Data.Data = @new.Data;
                                    RegisterNode(old);
                                    // Goes into the init list rather than the update list, so the
                                    // replacement runs before plain data updates are applied.
                                    uiInites.Add(new UiObjectUpdate(old.Data, GetParents(old), Factory));
                                }
                                finally
                                {
                                    m_rwLock.ExitWriteLock();
                                }
                            }
                            else
                            {
                                // Uses the Item overload so the monitoring object is read when the
                                // step runs, not when it is queued.
                                uiUpdates.Add(new DataUpdate(@new.Data, old.Data.Data, old.Data));
                            }
                            
                        },
                        null, x =>
                        {
                            
                        });
                    var notFound = new List<INode<Item>>();
                    // Collects existing children whose Wid is absent from the DTO.
                    node.FindNotInSource2(dto,x=>x.Items,(a,b) => a.Data.Wid.Equals(b.Data.Wid), notFound);
                    var toRemove = new List<Item>();

                    foreach (var item in notFound)
                    {
                        // Data users and repeater slots are really removed; any other missing node
                        // stays in the tree and is only flagged as not on the server.
                        if (Predicates.IsDataUser(item.Data.Data) || Predicates.IsRepeaterSlot(item.Data.Data))
                        {
                           toRemove.Add(item.Data); 
                        }
                        else
                        {
                            uiDeletes.Add(new UiObjectMarkedAsRemoved(item.Data.Data,item.Data,null));
                        }
                    }

                    if (toRemove.Any())
                    {
                        m_rwLock.EnterWriteLock();
                        try
                        {
                            foreach (var item in toRemove)
                            {
                                RemoveNode(item, uiDeletes);
                            }
                        }
                        finally
                        {
                            m_rwLock.ExitWriteLock();
                        }
                    }
                }
            }
            finally
            {
                m_rwLock.ExitUpgradeableReadLock();
            }

            // Deletes go first, then new or replaced objects, then data updates, each as its own
            // dispatched batch and its own Changed event.
            DispatchToUi(uiDeletes.ToArray());
            DispatchToUi(uiInites.ToArray());
            DispatchToUi(uiUpdates.ToArray());
        }

        /// <summary>
        /// Returns a detached IData tree built under the read lock, so later mutations do not
        /// change it.
        /// </summary>
        public ITree<IData> GetDateTreeCopy()
        {
            m_rwLock.EnterReadLock();
            try
            {
                return m_tree.Translate((Item x) => x.Data);
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }
        public ITree<IMonitoringObject> GetObjectTreeCopy()
        {
            m_rwLock.EnterReadLock();
            try
            {
                return m_tree.Translate(x => x.Object);
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }
        /// <summary>
        /// Ancestors in EnumParents order; an unregistered obj gives an empty list rather than an
        /// error.
        /// </summary>
        public IList<IMonitoringObject> GetParents(IData obj)
        {
            m_rwLock.EnterReadLock();
            try
            {
                return TryGetNode(obj, out var node) ? GetNodes(node,x=>x.EnumParents(), x => x.Object) : new List<IMonitoringObject>();
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }

        public IList<IMonitoringObject> GetDirectChildren(IData obj)
        {
            m_rwLock.EnterReadLock();
            try
            {
                return TryGetNode(obj, out var node) ? GetNodes(node,x=>x.Children, x => x.Object) : new List<IMonitoringObject>();
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }


        public IList<IMonitoringObject> GetAllChildren(IData obj)
        {
            m_rwLock.EnterReadLock();
            try
            {
                return TryGetNode(obj, out var node) ? GetNodes(node,x=>x.AllChildren.Nodes, x => x.Object) : new List<IMonitoringObject>();
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }


        /// <summary>
        /// Matches the exact runtime type via GetType, so an ancestor whose type only derives from
        /// T is skipped; the first match in EnumParents order wins.
        /// </summary>
        public bool TryGetParent<T>(IData obj, out T parent) where T : IMonitoringObject
        {
            parent = default;
            m_rwLock.EnterReadLock();
            try
            {
                if (TryGetNode(obj, out var node))
                {
                    foreach (var parentNode in node.EnumParents())
                    {
                        if (parentNode.Data.Object?.GetType() == typeof(T))
                        {
                            parent = (T) parentNode.Data.Object;
                            return true;
                        }
                    }
                }

                return false;
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }

        public bool Contains(IData obj)
        {
            m_rwLock.EnterReadLock();
            try
            {
                return m_data2NodeMap.ContainsKey(obj);
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Uses the indexer, so an unregistered obj throws KeyNotFoundException, and a registered
        /// one whose object is not built yet returns null.
        /// </summary>
        public IMonitoringObject GetObject(IData obj)
        {
            m_rwLock.EnterReadLock();
            try
            {
                return m_data2NodeMap[obj].Data.Object;
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Returns the data for a Wid even when its monitoring object has not been created yet.
        /// </summary>
        public bool TryGetByKey(WatchKey key, out IData data)
        {
            m_rwLock.EnterReadLock();
            try
            {
                if (m_dict.ContainsKey(key))
                {
                    data = m_dict[key].Data;
                    return true;
                }

                data = null;
                return false;
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }

        public bool TryGetByKey(WatchKey key, out IMonitoringObject obj)
        {
            m_rwLock.EnterReadLock();
            try
            {
                if (m_dict.TryGetValue(key, out var item))
                {
                    obj = item.Object;
                    // An entry whose object has not yet been built on the dispatching side counts
                    // as not found.
                    return obj != null;
                }

                obj = null;
                return false;
            }
            finally
            {
                m_rwLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Blocks for up to 3000 ms until every item in m_tree has a monitoring object; on timeout
        /// Wait throws OperationCanceledException.
        /// </summary>
        public void WaitForObjects()
        {
            var cts = new CancellationTokenSource(3000);
            // The read lock is held by this thread for the whole wait, keeping writers out while
            // the worker task polls m_tree without taking the lock itself.
            m_rwLock.EnterReadLock();
            try
            {
                Task.Run(()=>WaitForObjectsInternal(cts.Token), cts.Token).Wait(cts.Token);
            }
            finally
            {
                m_rwLock.ExitReadLock();
                cts.Dispose();
            }
        }

        /// <summary>
        /// One queued change, driven by DispatchToUi in three passes: Run, Build and Build2 per
        /// step in order, then every Notify, then every NotifySend.
        /// </summary>
        private abstract class UiActionBase
        {
            public abstract void Run();
            public abstract void Build(NetworkChangedEventArgs ea);
            public abstract void Notify();
            public abstract void NotifySend();

            public abstract void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree);
        }
        
        /// <summary>
        /// Marker step whose only effect is completing its TaskCompletionSource in the Notify pass.
        /// </summary>
        private class UiWait : UiActionBase
        {
            private TaskCompletionSource<int> Tcs { get; }

            public UiWait(TaskCompletionSource<int> tcs)
            {
                Tcs = tcs;
            }

            public override void Run()
            {
                
            }

            public override void Build(NetworkChangedEventArgs ea)
            {

            }

            public override void Notify()
            {
                Tcs.TrySetResult(0);
            }

            public override void NotifySend()
            {
                
            }

            public override void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree)
            {
                
            }
        }
        /// <summary>
        /// Creates the monitoring object for a newly added node and inserts it into both mirror
        /// trees.
        /// </summary>
        private class UiObjectNew : UiActionBase
        {
            private readonly List<Item> m_parents;
            private readonly Func<IData, IList<IData>, IMonitoringObject> _factory;
            private readonly INode<Item> m_added;

            public UiObjectNew(List<Item> parents, INode<Item> added, Func<IData, IList<IData>, IMonitoringObject> factory)
            {
                m_added = added;
                _factory = factory;
                m_parents = parents;
            }

            /// <summary>
            /// Reads the object Run has just built, which is why DispatchToUi calls Run before
            /// Build.
            /// </summary>
            public override void Build(NetworkChangedEventArgs ea)
            {
                ea.Added.Add(m_added.Data.Object);
                ea.AddedParents.Add(m_added.Parent.Data.Object);
            }

            public override void Run()
            {
                m_added.Data.SetObject(_factory, m_parents);
            }

            public override void Notify()
            {
                m_added.Data.Object.RaiseLoaded();
            }

            public override void NotifySend()
            {
                m_added.Data.Object.RaiseLoadedSend();
            }

            /// <summary>
            /// Looks up the first captured ancestor in each mirror tree and adds the new node under
            /// it; Single throws unless exactly one mirror node holds that ancestor.
            /// </summary>
            public override void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree)
            {
                tree.FindNodesWith(m_parents.First().Data).Single().AddChild(m_added.Data.Data);
                objTree.FindNodesWith(m_parents.First().Object).Single().AddChild(m_added.Data.Object);
            }
        }

        /// <summary>
        /// Rebuilds the monitoring object of an item whose data changed Type, swapping it in place
        /// in both mirror trees.
        /// </summary>
        private class UiObjectUpdate : UiActionBase
        {
            private readonly Item m_old;
            private readonly List<Item> m_parents;
            private readonly Func<IData, IList<IData>, IMonitoringObject> _factory;
            private IMonitoringObject m_oldObj;
            private IData m_oldData;

            public UiObjectUpdate(Item old, List<Item> parents, Func<IData, IList<IData>, IMonitoringObject> factory)
            {
                m_old = old;
                _factory = factory;
                m_parents = parents;
            }

            public override void Build(NetworkChangedEventArgs ea)
            {
                ea.OldNewPairs.Add(Tuple.Create(m_oldObj, m_old.Object));
            }

            /// <summary>
            /// Keeps the old object and its data before rebuilding, since Build and Build2 still
            /// need them to find and pair the old entries; the old object is disposed only after
            /// the new one exists.
            /// </summary>
            public override void Run()
            {
                var old = m_old.Object;
                m_oldObj = old;
                m_oldData = old.Data;
                m_old.SetObject(_factory, m_parents);
                old.Dispose();
            }

            public override void Notify()
            {
                m_old.Object.RaiseLoaded();
            }

            public override void NotifySend()
            {
                m_old.Object.RaiseLoadedSend();
            }

            public override void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree)
            {
                tree.FindNodesWith(m_oldData).Single().Data = m_old.Object.Data;
                objTree.FindNodesWith(m_oldObj).Single().Data = m_old.Object;
            }
        }


        /// <summary>
        /// Disposes the monitoring objects of a removed node and, with withChildren, of its whole
        /// subtree.
        /// </summary>
        private class UiObjectDelete : UiActionBase
        {
            private readonly INode<Item> m_old;
            private readonly bool m_withChildren;
            private IMonitoringObject m_removedObj;
            private List<IMonitoringObject> m_removedObjChildren = new List<IMonitoringObject>();

            public UiObjectDelete(INode<Item> old, bool withChildren)
            {
                m_old = old;
                m_withChildren = withChildren;
            }

            /// <summary>
            /// Collects the objects for the event args first, because the loop below nulls the Item
            /// fields.
            /// </summary>
            public override void Run()
            {
                m_removedObj = m_old.Data.Object;
                if (m_withChildren)
                {
                    m_removedObjChildren = m_old.EnumAllChildren().Select(x => x.Data.Object).ToList();
                }

                if (m_withChildren)
                {
                    foreach (var node in m_old.EnumNodeAndAllChildren())
                    {
                        node.Data.Object.Dispose();
                        node.Data.Object = null;
                        node.Data.Data = null;
                    }
                }
                else
                {
                    m_old.Data.Object.Dispose();
                    m_old.Data.Object = null;
                    m_old.Data.Data = null;
                }
            }

            public override void Build(NetworkChangedEventArgs ea)
            {
                ea.Removed.Add(m_removedObj);
                ea.Removed.AddRange(m_removedObjChildren);
                
            }

            public override void Notify()
            {
            }

            public override void NotifySend()
            {
            }

            /// <summary>
            /// Removes every mirror node holding the removed object or its data; ToList copies the
            /// matches before any removal.
            /// </summary>
            public override void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree)
            {
                foreach (var node in tree.FindNodesWith(m_removedObj.Data).ToList())
                {
                    node.Remove();
                }

                foreach (var node in objTree.FindNodesWith(m_removedObj).ToList())
                {
                    node.Remove();
                }
            }
        }
        /// <summary>
        /// Flags an item that disappeared from the server while keeping it in the tree, and tells
        /// its object that its data is changing.
        /// </summary>
        private class UiObjectMarkedAsRemoved : UiActionBase
        {
            private readonly Item m_item;
            private readonly IData _source;
            private readonly IMonitoringObject m_dataObject;

            public UiObjectMarkedAsRemoved(IData source, Item item, IMonitoringObject dataObject)
            {
                _source = source;
                m_item = item;
                m_dataObject = dataObject;
            }

            public override void Build(NetworkChangedEventArgs ea)
            {
            }

            public override void Notify()
            {
            }

            public override void NotifySend()
            {
            }
            
            public override void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree)
            {
            }

            public override void Run()
            {
                m_item.Data.TrySetStatus(ConnectionStatus.NotOnServer, Resources.ObjectNotOnServer);
                (m_dataObject ?? m_item.Object).OnDataChanging(_source);
            }
        }

        /// <summary>
        /// Copies freshly received data into the existing IData, notifying the monitoring object
        /// just before the copy.
        /// </summary>
        private class DataUpdate : UiActionBase
        {
            private readonly IData _source;
            private readonly IData _target;
            private readonly IMonitoringObject _sourceObj;
            private readonly Item _item;

            public DataUpdate(IData source, IData target, IMonitoringObject sourceObj)
            {
                _source = source;
                _target = target;
                _sourceObj = sourceObj;
            }

            /// <summary>
            /// Leaves the object unset so Run falls back to the item's object as it is at run time.
            /// </summary>
            public DataUpdate(IData source, IData target, Item item) : this(source, target, (IMonitoringObject)null)
            {
                _item = item;
            }

            public override void Build(NetworkChangedEventArgs ea)
            {
                
            }

            public override void Notify()
            {

            }

            public override void NotifySend()
            {
                
            }

            public override void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree)
            {
            }

            public override void Run()
            {
                (_sourceObj ?? _item.Object).OnDataChanging(_source);
                _target.Update(_source);
            }
        }

        /// <summary>
        /// Wraps all steps in one closure for the dispatch delegate; an empty batch is never
        /// dispatched.
        /// </summary>
        private void DispatchToUi(params UiActionBase[] items)
        {
            if (_dispatchToUi != null && items.Any())
            {
                _dispatchToUi.Invoke(() =>
                {
                    var eventArgs = new NetworkChangedEventArgs();
                    // Each step finishes Run, Build and Build2 before the next starts, so a later
                    // step can find mirror nodes an earlier one inserted.
                    foreach (var item in items)
                    {
                        item.Run();
                        item.Build(eventArgs);
                        item.Build2(TreeData, TreeObject);
                    }
                    // Notifications come only after all steps in the batch are applied, so
                    // listeners see the mirror trees already complete.
                    foreach (var item in items)
                    {
                        item.Notify();
                    }
                    foreach (var item in items)
                    {
                        item.NotifySend();
                    }
                    if (Changed != null && eventArgs.HasChanges)
                    {
                        Changed.Invoke(this, eventArgs);
                    }
                });
            }
        }

        /// <summary>
        /// Does nothing when item is not in m_tree; otherwise it removes it and unregisters the
        /// whole subtree. It queues one delete step covering the children.
        /// </summary>
        private void RemoveNode(Item item, List<UiActionBase> uiUpdates)
        {
            var old = m_tree.FindNodesWith(item).FirstOrDefault();
            if (old == null)
            {
                return;
            }

            m_tree.Remove(item);
            UnRegisterNodeWithChildren(old);
            uiUpdates.Add(new UiObjectDelete(old, true));
        }

        private void RegisterNode(INode<Item> node)
        {
            // An item with a null Wid is never indexed, so TryGetNode, Contains and TryGetByKey
            // cannot find it afterwards.
            if (node.Data.Data.Wid.IsNull)
            {
                Console.WriteLine("Error: Wid is null");
                return;
            }
            m_dict[node.Data.Data.Wid] = node.Data;
            m_data2NodeMap.Add(node.Data.Data, node);
        }

        /// <summary>
        /// Mirrors RegisterNode: a null Wid skips removal from both maps.
        /// </summary>
        private void UnRegisterNode(Item item)
        {
            if (item.Data.Wid.IsNull)
            {
                Console.WriteLine("Error: Wid is null");
                return;
            }
            m_dict.Remove(item.Data.Wid);
            m_data2NodeMap.Remove(item.Data);
        }
        
        private void UnRegisterNodeWithChildren(INode<Item> node)
        {
            foreach (var n in node.EnumNodeAndAllChildren())
            {
                UnRegisterNode(n.Data);
            }
        }

        /// <summary>
        /// Also reports false when the map holds the key with a null node.
        /// </summary>
        private bool TryGetNode(IData d, out INode<Item> value)
        {
            value = null;
            if (m_data2NodeMap.ContainsKey(d))
            {
                value = m_data2NodeMap[d];
            }
            return value != null;
        }

        /// <summary>
        /// Same as GetParents but projects each ancestor to its IData.
        /// </summary>
        private static List<IData> GetDataParents(INode<Item> node)
        {
            return GetNodes(node,x=>x.EnumParents(), x=>x.Data);
        }
        private static List<Item> GetParents(INode<Item> node)
        {
            return GetNodes(node,x=>x.EnumParents(), x=>x);
        }

        /// <summary>
        /// Applies nodesSelector to pick nodes, then selector to each node's Item, and materialises
        /// the result so it stays valid after the lock is released.
        /// </summary>
        private static List<T> GetNodes<T>(INode<Item> node, Func<INode<Item>,IEnumerable<INode<Item>>> nodesSelector, Func<Item,T> selector)
        {
            return nodesSelector.Invoke(node).Select(x => selector.Invoke(x.Data)).ToList();
        }
        /// <summary>
        /// Scans all items for a missing monitoring object; if one is missing it sleeps 30 ms and
        /// recurses, so up to about 100 rounds fit in the 3000 ms window. Each round checks the
        /// token and throws once it is cancelled.
        /// </summary>
        private void WaitForObjectsInternal(CancellationToken ct)
        {
            if (ct.IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }
            var allInited = true;
            foreach (var item in m_tree.AllChildren.Values)
            {
                if (ct.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }
                if (item.Object == null)
                {
                    allInited = false;
                    break;
                }
            }
            if (!allInited)
            {
                Thread.Sleep(30);
                WaitForObjectsInternal(ct);
            }
        }

        public void Dispose()
        {

        }
    }
}
