/*
 * Holds a tree of ConfigBase items whose root carries a ConfigRootObject and whose root Child is a
 * ConfigServerGhost; system configs sit below that, with their sites, peers and slots.
 * Constructors either check a supplied tree or build an empty one, and XML or binary
 * deserialization can then replace it through SetTree. FindId walks down by system Guid, site,
 * peer and slot, and FindNames climbs parents with a visitor. Static helpers read and write flags
 * and user info on the root object, push disabled and deleted states down to descendants, and map
 * domain keys to WatchKeys through a private visitor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.Model.TreeCollection.Serialization;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Config.Visitors;
using GALVETIX.Watch.Objects.TrboSystem;

namespace GALVETIX.Watch.Objects.Config
{
    public class ConfigSystemTree : ConfigBase
    {
        private ITree<ConfigBase> m_tree;
        /// <summary>
        /// The only place m_tree is replaced. No validation runs here, so callers other than the
        /// checked constructor may store a tree that IsValid would reject.
        /// </summary>
        private void SetTree(ITree<ConfigBase> tree)
        {
            m_tree = tree;
        }

        public override ConfigType Type => ConfigType.SystemTree;

        /// <summary>
        /// f is called once here, after base.Accept has already received it. When f returns one
        /// shared visitor, as in FindNames and GetDomainKeys, results collect on that instance.
        /// </summary>
        public override void Accept(Func<IConfigVisitor> f)
        {
            base.Accept(f);
            f().Visit(this);
        }

        public ITree<ConfigBase> Tree => m_tree;

        /// <summary>
        /// The server ghost node that CreateEmptyConfigTree adds under the root. System configs are
        /// its direct children, which is where FindId starts its search.
        /// </summary>
        public INode<ConfigBase> ServerNode => m_tree.Root.Child;

        /// <summary>
        /// Yields null when the root has no child, when that child is not a ConfigServerGhost, or
        /// when the ghost holds no ConfigServer.
        /// </summary>
        public ConfigServer ConfigServer => (ServerNode?.Data as ConfigServerGhost)?.Ghost;

        public ConfigSystemTree(ITree<ConfigBase> tree)
        {
            // Rejects null trees and any tree whose root is not a ConfigRootObject keyed
            // WatchKey.Root, or whose root Child is not a server ghost.
            if (!IsConfigValid(tree)) throw new InvalidOperationException();
            SetTree(tree);
        }

        /// <summary>
        /// The ghost wrapping cfg gets a new WatchKey inside CreateEmptyConfigTree, and the
        /// resulting tree then goes through the validating constructor above.
        /// </summary>
        public ConfigSystemTree(ConfigServer cfg = null) : this(CreateEmptyConfigTree(new ConfigServerGhost { Ghost = cfg }))
        {
        }

        /// <summary>
        /// Chains to the empty-tree constructor so m_tree is set before Deserialize runs on the
        /// element.
        /// </summary>
        public ConfigSystemTree(XmlElement node) : this((ConfigServer)null)
        {
            Deserialize(node);
        }

        public ConfigSystemTree(string xml) : this((ConfigServer)null)
        {
            DeserializeXml(xml);
        }
        
        /// <summary>
        /// Only the base constructor runs here. m_tree stays null unless the binary OnDeserialize
        /// override sets it.
        /// </summary>
        public ConfigSystemTree(BinaryReader reader) : base(reader)
        {
        }

        /// <summary>
        /// Existing keys are kept, so calling this twice does not change any Id.
        /// </summary>
        public void GenerateIdsForAllElements()
        {
            GenerateWatchIds(m_tree.AllChildren.Values);
        }
        
        public void SetGhost(ConfigServer ghost)
        {
            // Throws InvalidOperationException when the root Child is missing or is not a
            // ConfigServerGhost.
            SetGhostConfig(m_tree, ghost);
        }

        public string ToXmlStr()
        {
            return SerializeXml("Tree");
        }

        /// <summary>
        /// Matches systems among the server node's direct children by Guid. Only
        /// ConfigSystemGeneric, ConfigCapMax and ConfigSwiftAgent provide one; other node types
        /// leave guid null, which never equals systemId. Each optional argument takes the search
        /// one level deeper, and leaving one out returns the key at that level. Example: FindId(g,
        /// 3, 7, 1) finds system g, then a site with SiteId 3, then a peer with PeerId 7, then slot
        /// 1. WatchKey.Null is returned when nothing matches.
        /// </summary>
        public WatchKey FindId(Guid systemId, int? siteId = null, int? peerId = null, int? slotId = null)
        {
            foreach (INode<ConfigBase> node in ServerNode.DirectChildren.Nodes)
            {
                Guid? guid = null;
                switch (node.Data)
                {
                    case ConfigSystemGeneric x:
                        guid = x.Guid;
                        break;
                    case ConfigCapMax capMax:
                        guid = capMax.Id.Guid;
                        break;
                    case ConfigSwiftAgent cfg:
                        guid = cfg.Guid;
                        break;
                }

                if (guid == systemId)
                {
                    // Without a siteId the system's own key is returned. Otherwise its node is
                    // looked up again by this key so that its children can be scanned.
                    WatchKey key = node.Data.Id;
                    if (siteId.HasValue)
                    {
                        foreach (INode<ConfigBase> siteNode in FindNode(key).DirectChildren.Nodes)
                        {
                            // Generic sites hold their peers as children, and peers hold their
                            // slots. If a deeper level fails to match, the loop moves on to the
                            // next sibling rather than returning.
                            if (siteNode.Data is ConfigSystemGenericSite site && site.SiteId == siteId.Value)
                            {
                                if (peerId.HasValue)
                                {
                                    foreach (INode<ConfigBase> peerNode in siteNode.DirectChildren.Nodes)
                                    {
                                        if (peerNode.Data is ConfigSystemGenericPeer peer && (long)peer.PeerId == peerId.Value)
                                        {
                                            if (slotId.HasValue)
                                            {
                                                foreach (INode<ConfigBase> slotNode in peerNode.DirectChildren.Nodes)
                                                {
                                                    if (slotNode.Data is ConfigSlot slot && slot.SlotId == slotId.Value)
                                                    {
                                                        return slot.Id;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                return peer.Id;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    return site.Id;
                                }
                            }

                            // CapMax sites are ConfigCapMaxElement items with no PeerId. Their
                            // peers are ConfigCapMaxElement children whose PeerId is set.
                            if (siteNode.Data is ConfigCapMaxElement cm &&
                                !cm.PeerId.HasValue && cm.SiteId == siteId.Value)
                            {
                                if (peerId.HasValue)
                                {
                                    foreach (var capMaxPeerNode in siteNode.DirectChildren.Nodes)
                                    {
                                        if (capMaxPeerNode.Data is ConfigCapMaxElement capMaxPeer &&
                                            (long?)capMaxPeer.PeerId == peerId.Value)
                                        {
                                            if (slotId.HasValue)
                                            {
                                                foreach (INode<ConfigBase> slotNode in capMaxPeerNode.DirectChildren.Nodes)
                                                {
                                                    if (slotNode.Data is ConfigSlot slot && slot.SlotId == slotId.Value)
                                                    {
                                                        return slot.Id;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                return capMaxPeer.Id;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    return cm.Id;
                                }
                            }

                            // With siteId 0, a peer whose own SiteId is 0 is also accepted when it
                            // sits directly under the system node with no site in between. Its
                            // slots are then read from that peer's children.
                            if (siteId == 0 && peerId.HasValue &&
                                siteNode.Data is ConfigSystemGenericPeer equipmentPeer &&
                                (long)equipmentPeer.PeerId == peerId.Value && equipmentPeer.SiteId == 0)
                            {
                                if (slotId.HasValue)
                                {
                                    foreach (INode<ConfigBase> slotNode in siteNode.DirectChildren.Nodes)
                                    {
                                        if (slotNode.Data is ConfigSlot slot && slot.SlotId == slotId.Value)
                                        {
                                            return slot.Id;
                                        }
                                    }
                                }
                                else
                                {
                                    return equipmentPeer.Id;
                                }
                            }
                        }
                    }
                    else
                    {
                        return key;
                    }
                }
            }

            return WatchKey.Null;
        }

        /// <summary>
        /// The same visitor is given to each node from the target up to the root, so it sees the
        /// deepest item first. If FindNode yields null the loop does not run, and an empty visitor
        /// is returned.
        /// </summary>
        public NameVisitor FindNames(WatchKey id)
        {
            NameVisitor v = new NameVisitor();

            for (INode<ConfigBase> node = FindNode(id); node != null; node = node.Parent)
            {
                node.Data.Accept(() => v);
            }

            return v;
        }

        /// <summary>
        /// siteId and peerId are narrowed with explicit casts to ushort and uint. The default name
        /// comes from NextHelper, and the caller supplies the key.
        /// </summary>
        public static ConfigSystemGenericPeer CreateCfg(Guid sysId, int siteId, int peerId, WatchKey wid)
        {
            return new ConfigSystemGenericPeer(sysId, (ushort)siteId, (uint)peerId, NextHelper.GetPeerDefaultName(peerId, siteId)) { Id = wid };
        }

        public static ConfigSystemGenericPeer CreateCfg(MonitoringPeer obj)
        {
            // Uses RadioId as the system Guid and Wid as the key, with site and peer ids taken
            // from the monitoring object.
            return CreateCfg(obj.RadioId, (int)obj.SiteId, (int)obj.PeerId, obj.Wid);
        }

        /// <summary>
        /// Each call creates a slot with a fresh WatchKey, so two calls with the same slotId give
        /// distinct keys.
        /// </summary>
        public static ConfigSlot CreateCfg(int slotId)
        {
            return new ConfigSlot(slotId, null)
            {
                Id = WatchKey.New()
            };
        }

        public static ConfigSystemGenericSite CreateCfg(Guid systemId, int siteId)
        {
            // The site is stamped with the current time and gets a fresh WatchKey.
            return new ConfigSystemGenericSite(systemId, (ushort)siteId, NextHelper.GetSiteDefaultName(siteId), DateTimeEx.Now, null, null, null)
            {
                Id = WatchKey.New()
            };
        }

        /// <summary>
        /// Only items without a key get a new one, so keys already set, such as WatchKey.Root on
        /// the root object, stay as they are.
        /// </summary>
        public static void GenerateWatchIds(IEnumerable<ConfigBase> items)
        {
            foreach (ConfigBase cfg in items)
            {
                if (!cfg.HasWatchKey)
                {
                    cfg.Id = WatchKey.New();
                }
            }
        }

        /// <summary>
        /// Builds a map from DomainObjectKey to WatchKey. Site and peer visits look up their parent
        /// system by Guid in a map that system visits fill, so a system must be visited before its
        /// children. Otherwise the lookup throws KeyNotFoundException. A duplicate domain key or
        /// system Guid makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private class DomainKeyCollector : ConfigVisitor
        {
            private readonly Dictionary<Guid, ConfigSystemGeneric> m_mototrboSystems =
                new Dictionary<Guid, ConfigSystemGeneric>();
            private readonly Dictionary<Guid, ConfigCapMax> m_capMaxSystems = new Dictionary<Guid, ConfigCapMax>();
            public readonly Dictionary<DomainObjectKey, WatchKey> Result = new Dictionary<DomainObjectKey, WatchKey>();

            public override void Visit(ConfigSwiftAgent c)
            {
                base.Visit(c);

                // The key is built from host name and port only, with SystemTypes.Adapter as its
                // system type.
                Result.Add(DomainObjectKey.KeySystem(SystemTypes.Adapter, c.Hostname, c.Port), c.Id);
            }

            public override void Visit(ConfigSystemGeneric c)
            {
                base.Visit(c);

                // Stored so that later site and peer visits can build their keys from this
                // system's type, host name and port.
                m_mototrboSystems.Add(c.Guid, c);

                Result.Add(DomainObjectKey.KeySystem(c.Config.SystemType, c.Config.HostName, c.Config.Port), c.Id);
            }

            public override void Visit(ConfigSystemGenericSite c)
            {
                base.Visit(c);

                ConfigSystemGeneric parent = m_mototrboSystems[c.ApplicationId];

                Result.Add(DomainObjectKey.KeyMototrboSite(parent.Config.SystemType, parent.Config.HostName,
                                                           parent.Config.Port, c.SiteId),
                           c.Id);
            }

            public override void Visit(ConfigSystemGenericPeer c)
            {
                base.Visit(c);

                ConfigSystemGeneric parent = m_mototrboSystems[c.ApplicationId];

                Result.Add(DomainObjectKey.KeyMototrboPeer(parent.Config.SystemType, parent.Config.HostName,
                                                           parent.Config.Port, c.SiteId, (int)c.PeerId),
                           c.Id);
            }

            public override void Visit(ConfigCapMax c)
            {
                base.Visit(c);

                m_capMaxSystems.Add(c.Guid, c);

                // CapMax systems are keyed by port alone, and their peers, sites and Tc items
                // reuse that port, except Tc, which carries its own host and port.
                Result.Add(DomainObjectKey.KeyCapMaxSystem(c.Port), c.Id);
            }

            public override void Visit(ConfigCapMaxPeer c)
            {
                base.Visit(c);

                ConfigCapMax parent = m_capMaxSystems[c.Guid];
                // PeerId.Value throws when the peer has no PeerId.
                Result.Add(DomainObjectKey.KeyCapMaxPeer(parent.Port, (int)c.SiteId, (int)c.PeerId.Value), c.Id);
            }

            public override void VisitCapMaxRfSite(ConfigCapMaxElement c)
            {
                base.VisitCapMaxRfSite(c);

                ConfigCapMax parent = m_capMaxSystems[c.Guid];
                Result.Add(DomainObjectKey.KeyCapMaxSite(parent.Port, (int)c.SiteId), c.Id);
            }

            public override void Visit(ConfigCapMaxTc c)
            {
                base.Visit(c);

                // The result is discarded. The lookup only enforces that the owning system was
                // visited first, and throws otherwise.
                _ = m_capMaxSystems[c.Guid];
                Result.Add(DomainObjectKey.KeyCapMaxTc(c.HostName, c.Port, (int)c.SiteId), c.Id);
            }
        }

        /// <summary>
        /// The root is tested and visited separately before the loop over AllChildren. The
        /// predicate p decides which items are visited, and filtering out a system while keeping
        /// its children makes their visits throw.
        /// </summary>
        public static Dictionary<DomainObjectKey, WatchKey> GetDomainKeys(ITree<ConfigBase> tree,
                                                                          Predicate<ConfigBase> p)
        {
            DomainKeyCollector v = new DomainKeyCollector();

            if (p(tree.Root.Data))
            {
                tree.Root.Data.Accept(() => v);
            }

            foreach (INode<ConfigBase> node in tree.AllChildren.Nodes)
            {
                if (p(node.Data))
                {
                    node.Data.Accept(() => v);
                }
            }

            return v.Result;
        }

        /// <summary>
        /// Visits the items in list order, so each system must come before its sites and peers.
        /// </summary>
        public static Dictionary<DomainObjectKey, WatchKey> GetDomainKeys(List<ConfigBase> items,
                                                                          Predicate<ConfigBase> p)
        {
            DomainKeyCollector v = new DomainKeyCollector();

            foreach (ConfigBase node in items)
            {
                if (p(node))
                {
                    node.Accept(() => v);
                }
            }

            return v.Result;
        }

        public static void SetGhostConfig(ITree<ConfigBase> cfg, ConfigServer ghost)
        {
            // The ghost is expected to be the root's Child. Any other shape ends in
            // InvalidOperationException.
            ConfigServerGhost item = cfg.Root.Child == null ? null : cfg.Root.Child.Data as ConfigServerGhost;

            if (item != null)
            {
                item.Ghost = ghost;
                return;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// A new tree gets a ConfigRootObject at the root and one server ghost below it. A supplied
        /// ghost keeps its key if it has one, and a missing ghost is replaced by a new one with a
        /// fresh key.
        /// </summary>
        public static ITree<ConfigBase> CreateEmptyConfigTree(ConfigServerGhost c = null)
        {
            ITree<ConfigBase> tree = NodeTree<ConfigBase>.NewTree();

            tree.Root.Data = new ConfigRootObject();

            if (c != null && !c.HasWatchKey)
            {
                c.Id = WatchKey.New();
            }

            tree.Root.AddChild(c ?? new ConfigServerGhost { Id = WatchKey.New() });

            return tree;
        }

        public static bool IsConfigEmpty(ITree<ConfigBase> tree)
        {
            // Counts AllChildren values, so a tree with at most one item there, such as the lone
            // server ghost, counts as empty.
            return tree.AllChildren.Values.Count() < 2;
        }

        public static bool IsConfigValid(ITree<ConfigBase> cfg)
        {
            if (cfg == null) return false;

            ConfigRootObject root = cfg.Root.Data as ConfigRootObject;

            if (root == null) return false;
            if (root.Id != WatchKey.Root) return false;

            if (!(cfg.Root.Child?.Data is ConfigServerGhost)) return false;

            return true;
        }

        public bool IsValid()
        {
            return IsConfigValid(m_tree);
        }

        /// <summary>
        /// A null action does nothing. The direct cast throws InvalidCastException when the root
        /// data is not a ConfigRootObject.
        /// </summary>
        public static void ActionOnRoot(Action<ConfigRootObject> action, ITree<ConfigBase> tree)
        {
            if (action != null)
            {
                action((ConfigRootObject)tree.Root.Data);
            }
        }

        /// <summary>
        /// Returns the root's Time, which SaveUserInfoInConfig sets.
        /// </summary>
        public static DateTimeEx? LastConfigChange(ITree<ConfigBase> tree)
        {
            DateTimeEx? res = null;
            ActionOnRoot((x) => res = x.Time, tree);
            return res;
        }

        /// <summary>
        /// Defaults to false, but since the action is never null it is always overwritten with the
        /// root's value.
        /// </summary>
        public static bool GetApplyRequestedFlagInConfig(ITree<ConfigBase> tree)
        {
            bool res = false;
            ActionOnRoot((x) => res = x.ApplyRequested, tree);
            return res;
        }

        public bool GetApplyRequestedFlagInConfig()
        {
            return GetApplyRequestedFlagInConfig(m_tree);
        }

        public static bool GetSyncedFlagInConfig(ITree<ConfigBase> tree)
        {
            bool res = false;
            ActionOnRoot((x) => res = x.Synced, tree);
            return res;
        }

        public bool GetSyncedFlagInConfig()
        {
            return GetSyncedFlagInConfig(m_tree);
        }

        public static void SetApplyRequestedFlagInConfig(bool value, ITree<ConfigBase> tree)
        {
            ActionOnRoot((x) => x.ApplyRequested = value, tree);
        }

        public void SetApplyRequestedFlagInConfig(bool value)
        {
            SetApplyRequestedFlagInConfig(value, m_tree);
        }

        public static void SetSyncedFlagInConfig(bool value, ITree<ConfigBase> tree)
        {
            ActionOnRoot((x) => x.Synced = value, tree);
        }

        public void SetSyncedFlagInConfig(bool value)
        {
            SetSyncedFlagInConfig(value, m_tree);
        }

        public static bool GetDraftDiscardedFlagInConfig(ITree<ConfigBase> tree)
        {
            bool res = false;
            ActionOnRoot((x) => res = x.DiscardRequested, tree);
            return res;
        }

        public bool GetDraftDiscardedFlagInConfig()
        {
            return GetDraftDiscardedFlagInConfig(m_tree);
        }

        public static void SetDraftDiscardedFlagInConfig(bool value, ITree<ConfigBase> tree)
        {
            ActionOnRoot((x) => x.DiscardRequested = value, tree);
        }

        public void SetDraftDiscardedFlagInConfig(bool value)
        {
            SetDraftDiscardedFlagInConfig(value, m_tree);
        }

        /// <summary>
        /// Writes the account, device name and timestamp onto the root object. sessionId is not
        /// read.
        /// </summary>
        public static void SaveUserInfoInConfig(int sessionId, ITree<ConfigBase> tree, string login, string deviceName, DateTimeEx? ts)
        {
            ActionOnRoot((root) =>
                         {
                             root.Account = login;
                             root.DeviceName = deviceName;
                             root.Time = ts;
                         }, tree);
        }

        public void SaveUserInfoInConfig(int sessionId, string login, string deviceName, DateTimeEx? ts)
        {
            SaveUserInfoInConfig(sessionId, m_tree, login, deviceName, ts);
        }

        /// <summary>
        /// Recurses up through Parent until check passes or the root is reached, returning true
        /// when the node or any ancestor matches.
        /// </summary>
        private static bool CheckSelfAndParents<T>(INode<T> child, Func<T, bool> check)
        {
            if (check(child.Data)) return true;

            return (child.Parent == null) ? check(child.Data) : CheckSelfAndParents(child.Parent, check);
        }

        /// <summary>
        /// Each node that is enabled but has a disabled ancestor is disabled together with all its
        /// descendants, and the same is done for MarkedAsDeleted. The test on the node's own state
        /// skips nodes already changed. Example: A disabled, B under A enabled, C under B enabled;
        /// visiting B clears B and C, and the later visit to C does nothing.
        /// </summary>
        public static void CoerceDisabledChildren(ITree<ConfigBase> tree)
        {
            foreach (INode<ConfigBase> node in tree.AllChildren.Nodes)
            {
                if (CheckSelfAndParents(node, (ConfigBase nd) => !nd.IsEnabled) && node.Data.IsEnabled)
                {
                    node.Data.IsEnabled = false;

                    foreach (ConfigBase v in node.AllChildren.Values)
                    {
                        v.IsEnabled = false;
                    }
                }

                if (CheckSelfAndParents(node, (ConfigBase nd) => nd.MarkedAsDeleted) && !node.Data.MarkedAsDeleted)
                {
                    node.Data.MarkedAsDeleted = true;

                    foreach (ConfigBase v in node.AllChildren.Values)
                    {
                        v.MarkedAsDeleted = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns whatever m_tree.Find gives for the first node whose Id equals id.
        /// </summary>
        private INode<ConfigBase> FindNode(WatchKey id)
        {
            return m_tree.Find(x => x.Id == id);
        }

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        /// <summary>
        /// The whole tree is written into the element, and the cast throws if node is not an
        /// XmlElement.
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            var serializer = new XmlSerializer<ConfigBase>(m_tree);
            serializer.SerializeXml((XmlElement)node);
        }

        /// <summary>
        /// Nodes are created through the ConfigBase.Create factory, and the result replaces m_tree
        /// without the IsConfigValid check that the tree constructor applies.
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            var s = new XmlSerializer<ConfigBase>(ConfigBase.Create);
            s.DeserializeXml(node);
            SetTree(s.Tree);
        }

        /// <summary>
        /// Layout is a presence flag, then the root subtree depth-first. Each node is written as
        /// its DTO followed by a child count and its children. OnDeserialize must read the fields
        /// in this same order.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(m_tree != null);

            if (m_tree != null) 
                SerializeNode(m_tree.Root, writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // When the flag is false, m_tree keeps its previous value.
            if (reader.ReadBoolean())
            {
                ITree<ConfigBase> tree = NodeTree<ConfigBase>.NewTree();

                // The root is filled in place because NewTree already creates a root node. Only
                // its descendants go through DeserializeNode, which appends them as children.
                var rootDto = DeserializeDto(reader);

                tree.Root.Data = rootDto.Item3;
                tree.Root.SetIsCheckedSilently(rootDto.Item1);
                tree.Root.IsExpanded = rootDto.Item2;

                if (reader.ExReadCount(out var nChildren))
                {
                    for (int i = 0; i < nChildren; i++)
                    {
                        DeserializeNode(tree.Root, reader);
                    }
                }
                
                SetTree(tree);
            }
        }

        private void SerializeNode(INode<ConfigBase> node, BinaryWriter writer)
        {
            SerializeDto(node, writer);

            // Children follow only when ExWriteCount returns true, matching the ExReadCount check
            // on the reading side.
            if (writer.ExWriteCount(node.Children?.Count))
            {
                for (int i = 0; i < node.Children.Count; i++)
                {
                    SerializeNode(node.Children[i], writer);
                }
            }
        }

        private void DeserializeNode(INode<ConfigBase> root, BinaryReader reader)
        {
            var dto = DeserializeDto(reader);
            var node = root.AddChild(dto.Item3);
            node.SetIsCheckedSilently(dto.Item1);
            node.IsExpanded = dto.Item2;

            if (reader.ExReadCount(out var nChildren))
            {
                for (int i = 0; i < nChildren; i++)
                {
                    DeserializeNode(node, reader);
                }
            }
        }

        /// <summary>
        /// Writes, in order, a nullable checked state, the expanded flag, a has-data flag and, if
        /// data is present, the item's own serialization.
        /// </summary>
        private void SerializeDto(INode<ConfigBase> node, BinaryWriter writer)
        {
            writer.ExWrite(node.IsChecked);
            writer.Write(node.IsExpanded);
            writer.Write(node.Data != null);
            node.Data?.Serialize(writer);
        }

        /// <summary>
        /// Reads the fields in the same order SerializeDto writes them. Data stays null when the
        /// has-data flag is false, and otherwise ConfigBase.Create builds the item.
        /// </summary>
        private (bool?, bool, ConfigBase) DeserializeDto(BinaryReader reader)
        {
            bool? isChecked = reader.ExReadNullableBool();
            bool isExpanded = reader.ReadBoolean();
            ConfigBase data = null;
            if (reader.ReadBoolean()) data = ConfigBase.Create(reader);

            return (isChecked, isExpanded, data);
        }

        /// <summary>
        /// Checks the base state first, then the tree. Two null trees are equal, and a single null
        /// tree is not equal to a non-null one. Nodes are then compared pairwise in enumeration
        /// order.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj)) return false;

            if (!(obj is ConfigSystemTree cfg))
            {
                return false;
            }
            
            if (m_tree == null && cfg.m_tree == null) return true;
            if (m_tree == null || cfg.m_tree == null) return false;
            
            // Because the counts match, both enumerators run out together, so the && in the loop
            // never stops one early.
            if (m_tree.Nodes.Count != cfg.m_tree.Nodes.Count) return false;
            
            using (var t1Iter = m_tree.Nodes.GetEnumerator())
            using (var t2Iter = cfg.m_tree.Nodes.GetEnumerator())
            {
                while (t1Iter.MoveNext() && t2Iter.MoveNext())
                {
                    // Uses static object.Equals on the two nodes, so the result depends on how the
                    // node type defines equality.
                    if (!Equals(t1Iter.Current, t2Iter.Current)) return false;
                }
            }
            
            return true;
        }
    }
}
