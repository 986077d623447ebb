/*
 * Computes a set of tags for every node of a tree in two recursive passes. CollectSubtreeInfo
 * walks the tree children-first and stores, per node reference, a SubtreeInfo that totals
 * on-server slots and flags peers, systems, Swift agents and CapMax systems found in that node's
 * subtree. AssignTags then walks the tree again and picks tags from each node's data type, reading
 * that stored info to add the "with slots/peers/systems" variants. The static ChannelKeyCache is
 * shared by both passes and kept between calls, and AssignTagsToAllNodes clears it before
 * starting. GetTags reads the resulting dictionary afterwards.
 */
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.Rest.Helper;
using GALVETIX.Watch.UI.WPF.Network.Objects;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Быстрая версия GetTags с предварительным вычислением информации по поддеревьям
    /// </summary>
    public static class GetTagsFast
    {
        /// <summary>
        /// Получить сохраненные теги для узла (из словаря, заполненного через AssignTagsToAllNodes)
        /// </summary>
        /// <typeparam name="T">Тип узла</typeparam>
        /// <param name="d">Словарь тегов для узлов</param>
        /// <param name="node">Узел</param>
        /// <returns>Набор тегов</returns>
        public static HashSet<TagBase> GetTags<T>(
            this Dictionary<INode<T>, HashSet<TagBase>> d,
            INode<T> node)
        {
            // Nodes missing from the dictionary, such as nodes whose data could not be extracted,
            // all receive the same shared empty set instance rather than a new one.
            return d.TryGetValue(node, out HashSet<TagBase> tags) ? tags : s_emptyTags;
        }

        /// <summary>
        /// Оптимизированная версия AssignTagsToAllNodes с предварительным вычислением информации по поддеревьям
        /// </summary>
        /// <typeparam name="T">Тип данных узла</typeparam>
        /// <param name="root">Корневой узел дерева</param>
        /// <returns>Словарь с тегами для всех узлов</returns>
        public static Dictionary<INode<T>, HashSet<TagBase>> AssignTagsToAllNodes<T>(
            INode<T> root)
        {
            // Clear cache before new calculation
            ChannelKeyCache.Clear();
            
            // Сначала собираем информацию по всем поддеревьям (один проход)
            var subtreeInfos = new Dictionary<object, SubtreeInfo>(new ReferenceEqualityComparer());
            // This must run before AssignTags, which reads subtreeInfos and reuses the channel
            // keys this pass puts into ChannelKeyCache.
            CollectSubtreeInfo(root, subtreeInfos);
            
            // Затем присваиваем теги (теперь быстрее за счет предварительной информации)
            return AssignTags(root, subtreeInfos);
        }
        
        /// <summary>
        /// Сравнение по ссылке для словаря
        /// </summary>
        private class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            /// <summary>
            /// Keys are compared by identity, so two distinct nodes are never merged into one entry
            /// even if their own Equals says they are equal; `new` hides the static
            /// object.Equals(object, object).
            /// </summary>
            public new bool Equals(object x, object y) => ReferenceEquals(x, y);
            /// <summary>
            /// Uses the identity hash, ignoring any GetHashCode override on the node, to stay
            /// consistent with Equals above.
            /// </summary>
            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
        
        /// <summary>
        /// Информация о поддереве
        /// </summary>
        private class SubtreeInfo
        {
            /// <summary>
            /// Number of RepeaterSlot nodes that are on the server, counted over the node itself
            /// and all its descendants.
            /// </summary>
            public int SlotCount;
            public bool HasPeer;
            public bool HasSystem;
            public bool HasSwiftAgent;
            public bool HasCapMaxSystem;
            /// <summary>
            /// The node's own key when one is computed, otherwise the key taken from the last child
            /// merged that had one.
            /// </summary>
            public PartialMototrboKey SiteChannelKey;
        }
        
        /// <summary>
        /// Кэш для ChannelKeyVisitor по узлам (для оптимизации)
        /// </summary>
        private static readonly Dictionary<object, PartialMototrboKey> ChannelKeyCache = 
            new Dictionary<object, PartialMototrboKey>(new ReferenceEqualityComparer());
        
        /// <summary>
        /// Единая пустая коллекция для узлов без тегов (оптимизация памяти).
        /// </summary>
        private static readonly HashSet<TagBase> s_emptyTags = new HashSet<TagBase>();

        /// <summary>
        /// Рекурсивно собирает информацию по поддеревьям (один проход)
        /// </summary>
        private static SubtreeInfo CollectSubtreeInfo<T>(
            INode<T> node,
            Dictionary<object, SubtreeInfo> cache)
        {
            // Starts with zero slots, all flags false and no key, so nodes of other types
            // contribute only what their children bring.
            var info = new SubtreeInfo();
            var data = TryExtractData(node);
                
            // Обрабатываем текущий узел
            if (data != null)
            {
                switch (data.Type)
                {
                    case DataType.RepeaterSlot:
                        // Items without state count as on the server; only a NotOnServer status
                        // keeps the slot out of the count.
                        if (IsItemOnServer(data))
                        {
                            info.SlotCount = 1;
                        }
                        break;
                        
                    case DataType.Repeater:
                    case DataType.Peer:
                    case DataType.RepeaterVirtual:
                        if (IsItemOnServer(data))
                        {
                            info.HasPeer = true;
                        }
                        break;
                        
                    case DataType.SystemGeneric:
                    case DataType.CapMax:
                        if (IsItemOnServer(data))
                        {
                            info.HasSystem = true;
                            // Set only when the object's class is CapMax, so a SystemGeneric entry
                            // marks HasSystem without HasCapMaxSystem.
                            if (data is CapMax)
                            {
                                info.HasCapMaxSystem = true;
                            }
                        }
                        break;
                        
                    case DataType.RoipGatewaySwift:
                        if (IsItemOnServer(data))
                        {
                            info.HasSwiftAgent = true;
                        }
                        break;
                }
            }
                
            // Рекурсивно обрабатываем дочерние узлы
            foreach (var child in node.AllChildren.Nodes)
            {
                // Children are fully processed and cached before the parent finishes, so recursion
                // depth equals tree depth.
                var childInfo = CollectSubtreeInfo(child, cache);
                    
                // Объединяем информацию
                MergeInfo(info, childInfo);
            }
                
            // Вычисляем SiteChannelKey один раз для узла (если нужно)
            if (info.HasPeer || info.HasSystem)
            {
                // A key merged up from a child blocks computing the node's own key. For example, a
                // folder holding a peer whose key has SiteId 2 keeps that peer's key, and a peer
                // node with keyed descendants uses the descendant's key instead of its own.
                if (data != null && info.SiteChannelKey == null)
                {
                    info.SiteChannelKey = TryComputeChannelKey(node, data);
                }
            }
                
            // Indexer assignment overwrites, so a node reached twice keeps the info from the last
            // visit.
            cache[node] = info;
            return info;
        }
        
        /// <summary>
        /// Присваивает теги узлам с использованием предварительно вычисленной информации
        /// </summary>
        private static Dictionary<INode<T>, HashSet<TagBase>> AssignTags<T>(
            INode<T> node,
            Dictionary<object, SubtreeInfo> subtreeInfos)
        {
            // Each recursive call builds its own dictionary, and the caller copies the children's
            // entries into it.
            var result = new Dictionary<INode<T>, HashSet<TagBase>>();
            var data = TryExtractData(node);
                
            if (data != null)
            {
                var tags = new HashSet<TagBase>();
                // A node absent from subtreeInfos is treated as having an empty subtree: zero
                // slots, no flags and no key.
                var info = subtreeInfos.TryGetValue(node, out var subtreeInfo) ? subtreeInfo : new SubtreeInfo();

                switch (data.Type)
                {
                    case DataType.EnterprisePM:
                        // Only the first element of EnumParents is checked; with no parent the
                        // result is null and the plain Enterprise PM tag is used.
                        var firstParentData = TryGetFirstParentData(node);
                        if (firstParentData is CapMax)
                        {
                            tags.Add(new TagEnterprisePMLinkedWithCapMax());
                        }
                        else
                        {
                            tags.Add(new TagEnterprisePM());
                        }
                        break;
                        
                    case DataType.WatchPM:
                        tags.Add(new TagWatchPM());
                        break;
                        
                    case DataType.RepeaterSlot:
                        tags.Add(new TagRepeaterSlot());
                        break;
                        
                    case DataType.Root:
                        tags.Add(new TagMonitoringNetwork());
                        break;
                        
                    case DataType.User:
                        tags.Add(new TagUser());
                        break;
                        
                    case DataType.Folder:
                        tags.Add(new TagFolder());
                        break;
                        
                    case DataType.Repeater:
                    case DataType.Peer:
                    case DataType.RepeaterVirtual:
                        // A node without an id still gets an entry, but with an empty tag set.
                        if (!data.Wid.IsNull)
                        {
                            tags.Add(new TagPeer());
                            
                            // Используем предварительно вычисленный ключ
                            var partialKey = info.SiteChannelKey ?? TryComputeChannelKey(node, data);
                            // If no key can be found, neither site tag is added; the slot tag
                            // below does not depend on the key.
                            if (partialKey != null)
                            {
                                // SiteId 0 and SiteId above 0 are exclusive, and a negative SiteId
                                // adds neither tag.
                                if (partialKey.SiteId == 0)
                                {
                                    tags.Add(new TagPeerFromSite0());
                                }
                                if (partialKey.SiteId > 0)
                                {
                                    tags.Add(new TagPeerFromSite1toN());
                                }
                            }
                            
                            // Counts slots anywhere below the peer, not only its direct children.
                            if (info.SlotCount > 0)
                            {
                                tags.Add(new TagPeerWithSlots());
                            }
                        }
                        break;
                        
                    case DataType.SiteLE:
                        if (!data.Wid.IsNull)
                        {
                            tags.Add(new TagSiteAny());
                            
                            // Falls back to computing the key directly when the first pass stored
                            // none for this node.
                            var siteKey = info.SiteChannelKey ?? TryComputeChannelKey(node, data);
                            if (siteKey != null && siteKey.SiteId > 0)
                            {
                                tags.Add(new TagLinkEstablishSite());
                            }
                            
                            // Requires the same SiteId > 0 condition as the link tag, so a site
                            // with slots but SiteId 0 gets only TagSiteAny.
                            if (info.SlotCount > 0 && siteKey != null && siteKey.SiteId > 0)
                            {
                                tags.Add(new TagSiteWithSlots());
                            }
                        }
                        break;
                        
                    case DataType.RoipGatewaySwift:
                        tags.Add(new TagRoipSwiftAgent());
                        tags.Add(new TagRoipAny());
                        break;
                        
                    case DataType.ServerWatch:
                        tags.Add(new TagServerWatch());
                        
                        // Data that is not a ServerWatch instance passes this check. A real
                        // ServerWatch gets the aggregate tags only while its client status is
                        // Connected, and otherwise keeps only TagServerWatch.
                        if (!(data is ServerWatch sw) || sw.State.ClientStatus == ConnectionStatus.Connected)
                        {
                            if (info.SlotCount > 0)
                            {
                                tags.Add(new TagServerWatchWithSlots());
                            }
                            
                            if (info.HasPeer)
                            {
                                tags.Add(new TagServerWatchWithPeers());
                                tags.Add(new TagServerWatchWithSystemsOrPeers());
                            }
                            
                            if (info.HasSystem)
                            {
                                tags.Add(new TagServerWatchWithSystems());
                                tags.Add(new TagServerWatchWithSystemsOrPeers());
                            }
                            
                            if (info.HasSwiftAgent)
                            {
                                // Swift agents alone are enough for the combined "systems or
                                // peers" tag, but they add no tag of their own here.
                                tags.Add(new TagServerWatchWithSystemsOrPeers());
                            }
                            
                            if (info.HasCapMaxSystem)
                            {
                                tags.Add(new TagServerWatchWithOnlyCapMaxSystems());
                            }
                        }
                        break;
                        
                    case DataType.SystemGeneric:
                    case DataType.CapMax:
                        tags.Add(new TagSystemAny());
                        
                        // Unknown and any type not listed below add nothing beyond TagSystemAny.
                        switch (GetSystemType(data))
                        {
                            case WatchSystemType.CapacityMax:
                                tags.Add(new TagSystemCapacityMax());
                                if (info.SlotCount > 0)
                                {
                                    tags.Add(new TagSystemCapacityMaxWithSlots());
                                }
                                break;
                                
                            case WatchSystemType.CapacityPlus:
                                tags.Add(new TagSystemCapacityPlus());
                                if (info.SlotCount > 0)
                                {
                                    tags.Add(new TagSystemCapacityPlusWithSlots());
                                }
                                break;
                                
                            case WatchSystemType.ConnectPlus:
                                tags.Add(new TagSystemConnectPlus());
                                if (info.SlotCount > 0)
                                {
                                    tags.Add(new TagSystemConnectPlusWithSlots());
                                }
                                break;
                                
                            case WatchSystemType.ERDM:
                                tags.Add(new TagSystemErdm());
                                if (info.SlotCount > 0)
                                {
                                    tags.Add(new TagSystemErdmWithSlots());
                                }
                                break;
                                
                            case WatchSystemType.IPSite:
                                tags.Add(new TagSystemGaldezo());
                                if (info.SlotCount > 0)
                                {
                                    tags.Add(new TagSystemGaldezoWithSlots());
                                }
                                break;
                                
                            case WatchSystemType.LinkedCapacityPlus:
                                tags.Add(new TagSystemLcp());
                                if (info.SlotCount > 0)
                                {
                                    tags.Add(new TagSystemLcpWithSlots());
                                }
                                break;
                        }
                        break;
                        
                    case DataType.CapMaxRfSite:
                        if (!data.Wid.IsNull)
                        {
                            tags.Add(new TagRfSiteMax());
                            if (info.SlotCount > 0)
                            {
                                tags.Add(new TagRfSiteMaxWithSlots());
                            }
                        }
                        break;
                        
                    case DataType.CapMaxElement:
                        // Element types other than the three handled below leave the set empty.
                        if (data is CapMaxElement element)
                        {
                            switch (element.CapMaxType)
                            {
                                case CapMaxElementType.CapMaxDgw:
                                    tags.Add(new TagDataGatewayMax());
                                    break;
                                    
                                case CapMaxElementType.CapMaxTc:
                                    tags.Add(new TagControllerTrunking());
                                    break;
                                    
                                case CapMaxElementType.CapMaxVgw:
                                    tags.Add(new TagVrcGateway());
                                    break;
                            }
                        }
                        break;
                }

                // Every node with extractable data gets an entry, even one with an empty set;
                // nodes without data get no entry.
                result.Add(node, tags);
            }

            foreach (var child in node.AllChildren.Nodes)
            {
                foreach (var kv in AssignTags(child, subtreeInfos))
                {
                    // If a node appears more than once, the first entry found is kept and later
                    // ones are dropped.
                    if (!result.ContainsKey(kv.Key))
                    {
                        result.Add(kv.Key, kv.Value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Попытка извлечь данные из узла (поддерживает разные типы узлов)
        /// </summary>
        private static IData TryExtractData<T>(INode<T> node)
        {
            // INode<IData> is tested first. A monitoring node yields its wrapped object's Data,
            // and any other node type yields null, so it is skipped by both passes.
            if (node is INode<IData> dataNode)
            {
                return dataNode.Data;
            }
            else if (node is INode<IMonitoringObject> monitoringNode && monitoringNode.Data != null)
            {
                return monitoringNode.Data.Data;
            }
            return null;
        }

        /// <summary>
        /// Получить данные первого родителя узла
        /// </summary>
        private static IData TryGetFirstParentData<T>(INode<T> node)
        {
            // The first element of EnumParents is taken as the parent; an empty sequence gives
            // null.
            var firstParent = node.EnumParents().FirstOrDefault();
            return firstParent == null ? null : TryExtractData(firstParent);
        }

        /// <summary>
        /// Попытка вычислить ChannelKey по цепочке родителей (с кэшированием)
        /// </summary>
        private static PartialMototrboKey TryComputeChannelKey<T>(INode<T> node, IData data)
        {
            // Check cache
            if (ChannelKeyCache.TryGetValue(node, out var cachedKey))
            {
                // Only non-null keys are cached, so nodes whose key could not be found are
                // computed again on every call. The cache is keyed by node alone, so the data
                // argument is ignored on a hit.
                return cachedKey;
            }

            try
            {
                // The query runs lazily inside Get, so errors raised while enumerating parents are
                // also caught below.
                var parentsData = node.EnumParents()
                    .Select(parent => TryExtractData(parent))
                    .Where(d => d != null);

                // The node's own data comes first, followed by each ancestor's data in EnumParents
                // order, with nulls skipped.
                var result = ChannelKeyVisitor.Get(new[] { data }.Concat(parentsData));
                if (result != null && result.Result != null)
                {
                    var key = result.Result;
                    if (key != null)
                    {
                        ChannelKeyCache[node] = key;
                        return key;
                    }
                }
            }
            catch
            {
                // Игнорируем ошибки
            }
            // Null is returned both when no key was found and when any exception was thrown.
            return null;
        }

        /// <summary>
        /// Получить тип системы из данных
        /// </summary>
        private static WatchSystemType GetSystemType(IData data)
        {
            // Only SystemGeneric and CapMax carry an Info.Type; anything else maps to Unknown.
            if (data is SystemGeneric sysGen)
            {
                return sysGen.Info.Type;
            }
            else if (data is CapMax capMax)
            {
                return capMax.Info.Type;
            }
            return WatchSystemType.Unknown;
        }

        /// <summary>
        /// Проверка, что элемент есть на сервере
        /// </summary>
        private static bool IsItemOnServer(IData item)
        {
            // Objects without state, or with any status other than NotOnServer, count as present.
            return !(item is IDataWithState dataWithState) || dataWithState.State.ClientStatus != ConnectionStatus.NotOnServer;
        }

        /// <summary>
        /// Объединяет информацию из source в target
        /// </summary>
        private static void MergeInfo(SubtreeInfo target, SubtreeInfo source)
        {
            // A null source leaves target unchanged.
            if (source == null) return;
            
            // Slot counts are summed and flags OR-ed, so a parent's flag is true if any node below
            // it set it.
            target.SlotCount += source.SlotCount;
            target.HasPeer |= source.HasPeer;
            target.HasSystem |= source.HasSystem;
            target.HasSwiftAgent |= source.HasSwiftAgent;
            target.HasCapMaxSystem |= source.HasCapMaxSystem;
            
            // Используем последний ненулевой SiteChannelKey
            if (source.SiteChannelKey != null)
            {
                // Later children overwrite earlier ones. For example, if children report SiteId 1
                // and then SiteId 3, the target ends with the SiteId 3 key.
                target.SiteChannelKey = source.SiteChannelKey;
            }
        }
    }
}
