/*
 * Keeps a tree of items, each pairing an IData with the IMonitoringObject built for it, and
 * mirrors it into the TreeData and TreeObject trees. Add, Remove, Update and Wait only enqueue
 * requests. A step1 worker applies each request to m_tree under m_treeLock and returns a list of
 * UI actions. A step2 worker runs each list on m_scheduler in phases: Run, Build and Build2 per
 * action, then Notify for all, then NotifySend for all, then the Changed event. Two lookup sets
 * are kept: the Q1 map follows m_tree on the step1 thread, and the Q2 maps (m_dict,
 * m_data2NodeMapQ2) are updated only when step2 runs an action. Configure must run before items
 * arrive, because queued actions capture Factory when step1 builds them.
 */
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Helper;
using GALVETIX.Watch.UI.WPF.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
    using Helper = GALVETIX.Tree.Model.Helper;

    /// <summary>
    /// Tm = tree manager. 
    /// Сложный класс манипулирующий DataObject - ами.
    /// </summary>
    public class DataCollectionTm : ITreeManager, IDisposable
    {
        /// <summary>
        /// Builds a monitoring object from an item's data and the data of its parents; set by
        /// Configure and read by step1 when it creates UiObjectNew and UiObjectUpdate actions.
        /// </summary>
        private Func<IData, IList<IData>, IMonitoringObject> Factory { get; set; }

        /// <summary>
        /// Raised on m_scheduler once per batch, after all Notify and NotifySend calls, and only
        /// when the batch recorded something in the event args.
        /// </summary>
        public event EventHandler<NetworkChangedEventArgs> Changed;

        /// <summary>
        /// Master tree. Step1 changes it under m_treeLock, while step2 fills in the objects of its
        /// items.
        /// </summary>
        private readonly ITree<Item> m_tree;
        private readonly TaskScheduler m_scheduler;
        /// <summary>
        /// Cancels both pipeline stages. Dispose sets it to null, and step2 checks for that before
        /// it schedules work.
        /// </summary>
        private CancellationTokenSource m_cts;
        /// <summary>
        /// Held by step1 for each request and by the query methods, so a query never sees the tree
        /// half changed.
        /// </summary>
        private readonly object m_treeLock = new object();

        /// <summary>
        /// Queued request. Each factory method sets exactly one flag, and step1 tests them in the
        /// order Add, Update, Remove, Wait.
        /// </summary>
        private class UpdateOp
        {
            public IData Data;
            public DtoNode<IData> Dto;

            public bool IsAdd;
            public bool IsUpdate;
            public bool IsRemove;
            public bool IsWait;
            public TaskCompletionSource<int> Tcs;

            public static UpdateOp Add(IData data) => new UpdateOp {Data = data, IsAdd = true};

            public static UpdateOp Remove(IData data) => new UpdateOp {Data = data, IsRemove = true};

            public static UpdateOp Update(IData entryPoint, DtoNode<IData> dto) => new UpdateOp {Data = entryPoint, Dto = dto, IsUpdate = true};

            public static UpdateOp Wait(TaskCompletionSource<int> tcs) => new UpdateOp {Tcs = tcs, IsWait = true};
        }

        /// <summary>
        /// Input queue of step1. Public methods only add to it, so callers never block on tree
        /// work.
        /// </summary>
        private readonly BlockingCollection<UpdateOp> m_q1 = new BlockingCollection<UpdateOp>();

        /// <summary>
        /// Tree node value. Object stays null from the moment step1 adds the node until step2 runs
        /// its UiObjectNew.
        /// </summary>
        private class Item
        {
            public Guid ID;
            public WatchKey FullKey;
            /// <summary>
            /// The getter returns a new instance on each access. It is used once, as the root value
            /// of m_tree.
            /// </summary>
            public static Item Empty => new Item
            {
                ID = Guid.Empty,
                Data = new RootObject(),
                Object = MonitoringObject.Null,
                FullKey = WatchKey.Null
            };

            public IData Data;
            public IMonitoringObject Object;

            /// <summary>
            /// Hands the factory the parents' data, in the order of the given list, not the Item
            /// wrappers.
            /// </summary>
            public void SetObject(Func<IData, IList<IData>, IMonitoringObject> factory, IList<Item> parents)
            {
                Object = factory(Data, parents.Select(x => x.Data).ToList());
            }

            public override string ToString() => Data.ToString();
        }

        /// <summary>
        /// Maps Wid to item for TryGetByKey. It is part of the Q2 set, so keys appear only once
        /// step2 has run the item's action.
        /// </summary>
        readonly Dictionary<WatchKey, Item> m_dict = new Dictionary<WatchKey, Item>();
        /// <summary>
        /// Q1 map from data to node, kept in step with m_tree by step1; TryGetNode and the query
        /// methods use it.
        /// </summary>
        readonly Dictionary<IData, INode<Item>> m_data2NodeMap = new Dictionary<IData, INode<Item>>();
        /// <summary>
        /// Q2 map from data to node, used by GetObject. It is written together with m_dict.
        /// </summary>
        readonly Dictionary<IData, INode<Item>> m_data2NodeMapQ2 = new Dictionary<IData, INode<Item>>();

        /// <summary>
        /// Wires the two pipeline stages and starts them. With no scheduler given it uses the
        /// current synchronization context, and TaskScheduler.FromCurrentSynchronizationContext
        /// throws InvalidOperationException when there is none.
        /// </summary>
        public DataCollectionTm(TaskScheduler scheduler = null)
        {
            if (scheduler == null) scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            m_scheduler = scheduler;
            m_tree = Helper.NewTree<Item>(Item.Empty);

            // The root goes into both Q1 and Q2 at once, because it gets no UiObjectNew action
            // that would register it in Q2.
            RegisterNodeQ1(m_tree.Root);
            RegisterNodeQ2(m_tree.Root);

            // The mirror trees start with the root's data and object, the values that
            // UiObjectNew.Build2 later searches for as parents.
            TreeData = Helper.NewTree(m_tree.Root.Data.Data);
            TreeObject = Helper.NewTree(m_tree.Root.Data.Object);

            m_scheduler = scheduler;
            m_cts = new CancellationTokenSource();


            // Step1 turns each request into a list of UI actions. Unknown requests give an empty
            // list, so step2 still receives one list per request.
            Watch.Materials.Infrastructure.DataStructures.PipelineFilter<UpdateOp, List<UiActionBase>> step1 = new PipelineFilter<UpdateOp, List<UiActionBase>>(m_q1, x =>
            {
                lock (m_treeLock)
                {
                    if (x.IsAdd) return AddLockFree(x.Data);
                    if (x.IsUpdate) return UpdateLockFree(x.Data, x.Dto);
                    if (x.IsRemove) return RemoveLockFree(x.Data);
                    if (x.IsWait) return Wait(x.Tcs);
                    return new List<UiActionBase>();
                }
            }, m_cts.Token, "Step1");


            // Step2 blocks its own thread until m_scheduler has run the whole batch, so batches
            // never overlap. It then pauses 250 ms, so at most about four batches run per second.
            Watch.Materials.Infrastructure.DataStructures.PipelineFilter<List<UiActionBase>, int> step2 = new PipelineFilter<List<UiActionBase>, int>(step1.Output, changes =>
            {
                // After Dispose m_cts is null, so lists still coming from step1 are dropped.
                if (m_cts == null || m_cts.IsCancellationRequested)
                    return;

                // All Run calls finish before any Notify. When Notify raises Loaded, every object
                // in the batch already exists and both mirror trees are updated.
                Task.Factory.StartNew(() =>
                {
                    var ea = new NetworkChangedEventArgs();
                    foreach (var x in changes)
                    {
                        x.Run();
                        x.Build(ea);
                        x.Build2(this.TreeData, this.TreeObject);
                    }

                    foreach (var x in changes)
                    {
                        x.Notify();
                    }

                    foreach (var x in changes)
                    {
                        x.NotifySend();
                    }

                    if (Changed != null && ea.HasChanges)
                        Changed(this, ea);
                }, this.m_cts.Token, TaskCreationOptions.None, m_scheduler).Wait();
                Task.Delay(250).Wait();
            }, m_cts.Token, "Step2");

            // Both stages run as long-running tasks on the default scheduler and stop through
            // m_cts.Token.
            Task.Factory.StartNew(() => step2.Run(), m_cts.Token,
                TaskCreationOptions.LongRunning, TaskScheduler.Default);

            Task.Factory.StartNew(() => step1.Run(), m_cts.Token,
                TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        /// <summary>
        /// Swaps the root for obj under key. The root and every registered descendant are taken out
        /// of both lookup sets first, and only the root goes back. The root is re-registered by
        /// Wid, so key is stored only until RegisterNodeQ2 overwrites FullKey with the root data's
        /// Wid.
        /// </summary>
        public void Configure(IMonitoringObject obj, WatchKey key, Func<IData, IList<IData>, IMonitoringObject> factory)
        {
            UnRegisterNodeQ1(m_tree.Root, true);
            UnRegisterNodeQ2(m_tree.Root, true);

            m_tree.Root.Data.Object = obj;
            m_tree.Root.Data.Data = obj.Data;
            m_tree.Root.Data.FullKey = key;

            RegisterNodeQ1(m_tree.Root);
            RegisterNodeQ2(m_tree.Root);

            // The mirror roots must hold the same data and object as m_tree's root, so that Build2
            // can find them as parents.
            TreeData.Root.Data = obj.Data;
            TreeObject.Root.Data = obj;

            Factory = factory;
        }

        /// <summary>
        /// The returned task completes when step2 reaches the UiWait action. By then the requests
        /// queued before this call have passed through both stages.
        /// </summary>
        public Task Wait()
        {
            var tcs = new TaskCompletionSource<int>();
            m_q1.Add(UpdateOp.Wait(tcs));
            return tcs.Task;
        }

        /// <summary>
        /// A duplicate of data already in the tree is ignored by step1 and gives no action.
        /// </summary>
        public void Add(IData dataObj)
        {
            m_q1.Add(UpdateOp.Add(dataObj));
        }

        public void Remove(IData dataObj)
        {
            m_q1.Add(UpdateOp.Remove(dataObj));
        }

        public void Update(IData entryPoint, DtoNode<IData> dto)
        {
            m_q1.Add(UpdateOp.Update(entryPoint, dto));
        }


        /// <summary>
        /// Searches the Q1 map, so a node that step1 has added but step2 has not yet run still
        /// counts. Its Object is then null. Unknown data gives an empty list.
        /// </summary>
        public IList<IMonitoringObject> GetParents(IData source)
        {
            lock (m_treeLock)
            {
                if (!TryGetNode(source, out var node))
                    return new List<IMonitoringObject>();

                // Shares GetNodes with the static helpers: the first function chooses which nodes
                // to visit, the second picks the value to return from each item.
                return GetNodes<IMonitoringObject>(
                    node,
                    x => x.EnumParents(),
                    x => x.Object);
            }
        }

        public IList<IMonitoringObject> GetDirectChildren(IData source)
        {
            lock (m_treeLock)
            {
                if (!TryGetNode(source, out var node))
                    return new List<IMonitoringObject>();

                return GetNodes<IMonitoringObject>(
                    node,
                    x => x.Children,
                    x => x.Object);
            }
        }

        public IList<IMonitoringObject> GetAllChildren(IData source)
        {
            lock (m_treeLock)
            {
                if (!TryGetNode(source, out var node))
                    return new List<IMonitoringObject>();

                return GetNodes<IMonitoringObject>(node, x => x.AllChildren.Nodes, x => x.Object);
            }
        }

        /// <summary>
        /// Uses the Q2 map without the lock. The Dictionary indexer throws KeyNotFoundException
        /// when the data's UiObjectNew has not run yet.
        /// </summary>
        public IMonitoringObject GetObject(IData data)
        {
            return m_data2NodeMapQ2[data].Data.Object;
        }

        /// <summary>
        /// Looks up the Q2 Wid map. It gives false while an item is only queued, and for keys
        /// removed by an update or delete.
        /// </summary>
        public bool TryGetByKey(WatchKey key, out IData data)
        {
            if (m_dict.ContainsKey(key))
            {
                data = m_dict[key].Data;
                return true;
            }

            data = null;
            return false;
        }

        public bool TryGetByKey(WatchKey key, out IMonitoringObject obj)
        {
            if (m_dict.ContainsKey(key))
            {
                obj = m_dict[key].Object;
                return true;
            }

            obj = null;
            return false;
        }


        /// <summary>
        /// Mirror trees kept by the Build2 phase on m_scheduler. Handlers of Changed can read them
        /// as they are after the batch.
        /// </summary>
        public ITree<IData> TreeData { get; }
        public ITree<IMonitoringObject> TreeObject { get; }


        #region Update props 

        /// <summary>
        /// Runs inside step1 under m_treeLock, so it takes no lock itself. The new node gets a
        /// fresh Guid and no object; UiObjectNew creates the object later on the scheduler.
        /// </summary>
        List<UiActionBase> AddLockFree(IData dataObj)
        {
            var changes = new List<UiActionBase>();

            if (!TryGetNode(dataObj, out _))
            {
                var added = m_tree.AddChild(
                    new Item
                    {
                        Data = dataObj,
                        ID = Guid.NewGuid()
                    });
                RegisterNodeQ1(added);

                // The parents' Items are captured now, under the lock, because the factory that
                // gets their data runs later on another thread.
                changes.Add(new UiObjectNew(
                    added.EnumParents().Select(x => x.Data).ToList(),
                    Factory, added, this));
            }

            return changes;
        }

        /// <summary>
        /// Unknown data gives an empty list, so removing twice is harmless.
        /// </summary>
        List<UiActionBase> RemoveLockFree(IData dataObj)
        {
            var changes = new List<UiActionBase>();
            if (TryGetNode(dataObj, out var node))
                RemoveNode(node.Data, changes);

            return changes;
        }

        /// <summary>
        /// Merges a server snapshot into the subtree under entryPoint. Nodes are matched by Wid:
        /// new ones are added, matches are updated, and tree nodes missing from the snapshot are
        /// retired. A null root in the snapshot, or an entry point not in the Q1 map, gives no
        /// actions.
        /// </summary>
        List<UiActionBase> UpdateLockFree(IData entryPoint, DtoNode<IData> dto)
        {
            var uiUpdates = new List<UiActionBase>();

            var serverDict = new Dictionary<WatchKey, IData>();
            if (dto.Data == null)
                return uiUpdates;

            if (TryGetNode(entryPoint, out var entryPointNow))
            {
                // MergeWith calls the first callback for each node it creates from the snapshot
                // and the second for each pair matched by Wid. The last callback records every
                // snapshot node in serverDict by Wid.
                entryPointNow.MergeWith(dto, x => x.Items, (a, b) => a.Data.Wid.Equals(b.Data.Wid),
                    x => new Item {ID = Guid.NewGuid(), Data = x.Data},
                    added =>
                    {
                        RegisterNodeQ1(added);
                        uiUpdates.Add(new UiObjectNew(GetParents(added), Factory, added, this));
                    },
                    (old, @new) =>
                    {
                        // A changed Type needs a new monitoring object, so the node is re-keyed in
                        // Q1 under the new data and UiObjectUpdate rebuilds the object. Otherwise
                        // DataUpdate copies the new values into the existing data, and the object
                        // is kept.
                        if (old.Data.Data.Type != @new.Data.Type)
                        {
                            UnRegisterNodeQ1(old, false);
                            old.Data.Data = @new.Data;
                            RegisterNodeQ1(old);
                            uiUpdates.Add(new UiObjectUpdate(old, GetParents(old), Factory, this, @new.Data));
                        }
                        else
                            uiUpdates.Add(new DataUpdate(@new.Data, old.Data));
                    }, null, x => { serverDict[x.Data.Wid] = x.Data; });

                //<<1>> если серверный объект перестал являться дочерним - то надо найти его id  и удалить
                var toRemove = new List<INode<Item>>();
                // Collects the nodes under the entry point whose Wid no longer appears in the
                // snapshot.
                entryPointNow.FindNotInSource(dto, x => x.Items, (a, b) => a.Data.Wid.Equals(b.Data.Wid), toRemove);

                var removeAll = new List<Item>();
                // PreProcessDelete splits these nodes: some are queued for real removal, the rest
                // are only marked and their children are checked in turn.
                foreach (var n in toRemove)
                {
                    PreProcessDelete(n, removeAll, uiUpdates);
                }

                if (removeAll.Any())
                {
                    foreach (var n in removeAll)
                    {
                        RemoveNode(n, uiUpdates);
                    }
                }
            }

            return uiUpdates;
        }

        /// <summary>
        /// Puts the wait marker into the action stream, so it completes in step with the other
        /// actions.
        /// </summary>
        List<UiActionBase> Wait(TaskCompletionSource<int> tcs)
        {
            return new List<UiActionBase> { new UiWait(tcs) };
        }

        /// <summary>
        /// Finds the node by its Item. If it is already gone, for example taken out as part of a
        /// removed ancestor, nothing happens. Parents are read before removal, while the node is
        /// still attached.
        /// </summary>
        void RemoveNode(Item item, List<UiActionBase> uiUpdates)
        {
            var node = m_tree.FindNodesWith(item).FirstOrDefault();
            if (node == null)
                return;

            var parents = node.EnumParents().Select(x => x.Data).ToList();
            m_tree.Remove(item);
            UnRegisterNodeQ1(node, true);
            uiUpdates.Add(new UiObjectDelete(node, parents, this));
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the Wid or the data is already registered.
        /// Any earlier entry must be removed first, as UiObjectUpdate.Run does.
        /// </summary>
        void RegisterNodeQ2(INode<Item> node)
        {
            node.Data.FullKey = node.Data.Data.Wid;
            m_dict.Add(node.Data.Data.Wid, node.Data);
            m_data2NodeMapQ2.Add(node.Data.Data, node);
        }

        /// <summary>
        /// Throws on a duplicate data key, which is why AddLockFree checks TryGetNode first.
        /// </summary>
        void RegisterNodeQ1(INode<Item> node)
        {
            m_data2NodeMap.Add(node.Data.Data, node);
        }


        /// <summary>
        /// Data-user and repeater-slot nodes are queued whole for removal, and their children are
        /// not visited. Any other node stays in the tree but is marked as not on the server, and
        /// the check goes on through its children. Example: a missing plain node with one data-user
        /// child gives one mark action and one removal.
        /// </summary>
        void PreProcessDelete(INode<Item> n, List<Item> toRemove, List<UiActionBase> uiUpdates)
        {
            var d = n.Data.Data;
            if (Predicates.IsDataUser(d) || Predicates.IsRepeaterSlot(d))
            {
                toRemove.Add(n.Data);
            }
            else
            {
                uiUpdates.Add(new UiObjectMarkedAsRemoved(n.Data));

                foreach (var ch in n.Children)
                {
                    PreProcessDelete(ch, toRemove, uiUpdates);
                }
            }
        }

        /// <summary>
        /// With includeChildren the whole subtree leaves the Q1 map; otherwise only this node does,
        /// and its children keep their entries.
        /// </summary>
        void UnRegisterNodeQ1(INode<Item> node, bool includeChildren)
        {
            if (includeChildren)
            {
                foreach (var n in node.EnumNodeAndAllChildren())
                {
                    m_data2NodeMap.Remove(n.Data.Data);
                }
            }
            else
            {
                m_data2NodeMap.Remove(node.Data.Data);
            }
        }


        /// <summary>
        /// Same as the Q1 version, but it clears both Q2 maps, by Wid and by data.
        /// </summary>
        void UnRegisterNodeQ2(INode<Item> node, bool includeChildren)
        {
            if (includeChildren)
            {
                foreach (var n in node.EnumNodeAndAllChildren())
                {
                    m_dict.Remove(n.Data.Data.Wid);
                    m_data2NodeMapQ2.Remove(n.Data.Data);
                }
            }
            else
            {
                m_dict.Remove(node.Data.Data.Wid);
                m_data2NodeMapQ2.Remove(node.Data.Data);
            }
        }

        #endregion

        #region Query

        /// <summary>
        /// Returns false when the data is not in the Q1 map. It looks up the map twice, so callers
        /// must hold m_treeLock or be step1.
        /// </summary>
        bool TryGetNode(IData d, out INode<Item> value)
        {
            value = null;
            if (m_data2NodeMap.ContainsKey(d))
                value = m_data2NodeMap[d];

            return value != null;
        }


        static List<IData> GetDataParents(INode<Item> node)
        {
            return GetNodes<IData>(node,
                x => x.EnumParents(),
                x => x.Data);
        }

        static List<Item> GetParents(INode<Item> node)
        {
            return GetNodes<Item>(node,
                x => x.EnumParents(),
                x => x);
        }

        /// <summary>
        /// Projects the nodes picked by nodesSelector through selector on their items and copies
        /// the result into a new list.
        /// </summary>
        static List<T> GetNodes<T>(INode<Item> node, Func<INode<Item>, IEnumerable<INode<Item>>> nodesSelector, Func<Item, T> selector)
        {
            return nodesSelector(node)
                .Select(x => selector(x.Data))
                .ToList();
        }

        #endregion

        /// <summary>
        /// Returns once every item in m_tree has a non-null object. Otherwise it sleeps 30 ms and
        /// calls itself again. Cancellation is checked before and during each scan and throws
        /// OperationCanceledException.
        /// </summary>
        void WaitForObjectsInternal(CancellationToken ct)
        {
            if (ct.IsCancellationRequested)
                throw new OperationCanceledException();

            bool wait = true;
            foreach (var ch in m_tree.AllChildren.Values)
            {
                if (ct.IsCancellationRequested)
                    throw new OperationCanceledException();

                if (ch.Object == null)
                {
                    wait = false;
                    break;
                }
            }

            if (!wait)
            {
                Thread.Sleep(30);
                WaitForObjectsInternal(ct);
            }
        }


        #region Update actions

        /// <summary>
        /// Unit of work for step2. All five methods run on m_scheduler, in the order Run, Build,
        /// Build2 for each action, then Notify for all actions, then NotifySend for all.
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
        /// Changes nothing and only signals. TrySetResult does not throw if the task has already
        /// completed.
        /// </summary>
        class UiWait : UiActionBase
        {
            private TaskCompletionSource<int> Tcs;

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
        /// Creates the object for a node that step1 has added, registers the node in Q2 and
        /// attaches it to both mirror trees.
        /// </summary>
        class UiObjectNew : UiActionBase
        {
            readonly List<Item> m_parents;
            readonly Func<IData, IList<IData>, IMonitoringObject> _factory;
            readonly INode<Item> m_added;
            readonly DataCollectionTm m_tc;

            public UiObjectNew(List<Item> parents,
                Func<IData, IList<IData>, IMonitoringObject> factory,
                INode<Item> added, DataCollectionTm tc)
            {
                _factory = factory;
                m_added = added;
                m_tc = tc;
                m_parents = parents;
            }

            /// <summary>
            /// Runs after Run, so the object exists. The node must have a parent, which holds for
            /// any node added under the root.
            /// </summary>
            public override void Build(NetworkChangedEventArgs ea)
            {
                ea.Added.Add(m_added.Data.Object);
                ea.AddedParents.Add(m_added.Parent.Data.Object);
            }

            /// <summary>
            /// Registration comes first, so TryGetByKey and GetObject already find the item while
            /// the factory builds its object.
            /// </summary>
            public override void Run()
            {
                m_tc.RegisterNodeQ2(m_added);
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

            public override void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree)
            {
                // The first entry of the parents list must occur exactly once in each mirror tree;
                // Single throws if it is missing or found more than once.
                var dataNode = tree.FindNodesWith(m_parents.First().Data).Single();
                dataNode.AddChild(m_added.Data.Data);

                var objNode = objTree.FindNodesWith(m_parents.First().Object).Single();
                objNode.AddChild(m_added.Data.Object);
            }
        }
        /// <summary>
        /// Replaces an item's monitoring object after its data type has changed. Step1 has already
        /// swapped the data in the master node.
        /// </summary>
        class UiObjectUpdate : UiActionBase
        {
            INode<Item> m_old;
            List<Item> m_parents;

            readonly Func<IData, IList<IData>, IMonitoringObject> _factory;
            private readonly DataCollectionTm m_tc;
            private readonly IData m_new;

            public UiObjectUpdate(INode<Item> old, List<Item> parents,
                Func<IData, IList<IData>, IMonitoringObject> factory, DataCollectionTm tc, IData @new)
            {
                m_old = old;
                _factory = factory;
                m_tc = tc;
                m_new = @new;
                m_parents = parents;
            }

            /// <summary>
            /// Saved by Run, because Build and Build2 run later and need the values from before the
            /// swap.
            /// </summary>
            private IMonitoringObject m_oldObj;
            private IData m_oldData;

            public override void Build(NetworkChangedEventArgs ea)
            {
                ea.OldNewPairs.Add(Tuple.Create(m_oldObj, m_old.Data.Object));
            }

            /// <summary>
            /// The old entries leave Q2 before the new object is built and registered again, since
            /// RegisterNodeQ2 throws on a Wid that is still present. The old object is disposed
            /// only after the new one exists.
            /// </summary>
            public override void Run()
            {
                //1. старая МО
                var oldObj = m_old.Data.Object;
                m_oldObj = oldObj;
                m_oldData = oldObj.Data;

                //1. удаление
                m_tc.UnRegisterNodeQ2(m_old, false);

                //2. замена
                m_old.Data.Data = m_new;
                m_old.Data.SetObject(_factory, m_parents);

                //3. утилизация
                oldObj.Dispose();

                //4. новая МО
                m_tc.RegisterNodeQ2(m_old);
            }

            public override void Notify()
            {
                m_old.Data.Object.RaiseLoaded();
            }

            public override void NotifySend()
            {
                m_old.Data.Object.RaiseLoadedSend();
            }

            /// <summary>
            /// Finds the mirror nodes by the old data and old object and puts the new values in
            /// place, so the mirror's shape is kept.
            /// </summary>
            public override void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree)
            {
                var dataNode = tree.FindNodesWith(m_oldData).Single();
                dataNode.Data = m_old.Data.Object.Data;

                var objNode = objTree.FindNodesWith(m_oldObj).Single();
                objNode.Data = m_old.Data.Object;
            }
        }

        /// <summary>
        /// Retires a node that step1 has already detached from m_tree. Its whole subtree leaves Q2,
        /// and every object in it is disposed.
        /// </summary>
        class UiObjectDelete : UiActionBase
        {
            readonly INode<Item> m_old;
            List<Item> m_parents;
            readonly DataCollectionTm m_dc;
            IMonitoringObject m_removedObj;
            private List<IMonitoringObject> m_removedObjChildren = new List<IMonitoringObject>();

            public UiObjectDelete(INode<Item> old, List<Item> parents,
                DataCollectionTm dc)
            {
                m_old = old;
                m_parents = parents;
                m_dc = dc;
            }

            /// <summary>
            /// The removed objects are recorded before the loop below clears them, because Build
            /// and Build2 still need them.
            /// </summary>
            public override void Run()
            {
                //1. удаление
                m_dc.UnRegisterNodeQ2(m_old, true);

                m_removedObj = m_old.Data.Object;
                m_removedObjChildren = m_old.EnumAllChildren().Select(x => x.Data.Object).ToList();

                //2. утилизация
                foreach (var n in m_old.EnumNodeAndAllChildren())
                {
                    // Data and Object are set to null, so any later code that still holds one of
                    // these items finds them empty.
                    n.Data.Object.Dispose();
                    n.Data.Object = null;
                    n.Data.Data = null;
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
            /// Removing the node under its first parent in each mirror tree also takes its children
            /// out of that tree.
            /// </summary>
            public override void Build2(ITree<IData> tree, ITree<IMonitoringObject> objTree)
            {
                var dataNode = tree.FindNodesWith(m_parents.First().Data).Single();
                dataNode.Remove(m_removedObj.Data);

                var objNode = objTree.FindNodesWith(m_parents.First().Object).Single();
                objNode.Remove(m_removedObj);
            }
        }

        /// <summary>
        /// Keeps a node that vanished from the server in the tree, only setting its status. It adds
        /// nothing to the event, so Changed is not raised for it.
        /// </summary>
        class UiObjectMarkedAsRemoved : UiActionBase
        {
            private readonly Item m_item;
            public UiObjectMarkedAsRemoved(Item item)
            {
                m_item = item;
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

            /// <summary>
            /// Sets the status on the data, using the resource message for objects not on the
            /// server.
            /// </summary>
            public override void Run()
            {
                m_item.Data.TrySetStatus(ConnectionStatus.NotOnServer, Resources.ObjectNotOnServer);
            }
        }

        /// <summary>
        /// Copies server values into existing data in place. The object is kept and the event gets
        /// no entry.
        /// </summary>
        class DataUpdate : UiActionBase
        {
            readonly IData _source, _target;
            readonly IMonitoringObject _sourceObj;
            readonly Item _item;


            public DataUpdate(IData source, IData target, IMonitoringObject sourceObj)
            {
                _source = source;
                _target = target;
                _sourceObj = sourceObj;
            }

            /// <summary>
            /// Stores the item so that Run uses the object the item holds when Run executes. Step2
            /// may have built or replaced that object after this action was created.
            /// </summary>
            public DataUpdate(IData source, Item item) : this(source, item.Data, item.Object)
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

            /// <summary>
            /// The object is told about the incoming data before the target data takes the new
            /// values.
            /// </summary>
            public override void Run()
            {
                (_item != null ? _item.Object : _sourceObj).OnDataChanging(_source);
                _target.Update(_source);
            }
        }

        #endregion

        /// <summary>
        /// Each step has its own try block, so a failure in one does not skip the rest. After this,
        /// Add on the queue throws InvalidOperationException or ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Cancelling stops both pipeline stages. The null value then makes step2 drop any
                // list that is still in flight.
                m_cts?.Cancel();
                m_cts?.Dispose();
                m_cts = null;
            }
            catch
            {

            }

            try
            {
                // Closes the queue to new requests.
                m_q1?.CompleteAdding();
            }
            catch
            {

            }

            try
            {
                m_q1?.Dispose();
            }
            catch
            {

            }
        }
    }
}
