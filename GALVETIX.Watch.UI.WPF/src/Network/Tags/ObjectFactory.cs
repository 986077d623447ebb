/*
 * Computes the set of tag objects for a tree node from the node's DataType, its parents and its
 * children. A public GetTags extension call goes to the generic GetTags, which asks every provider
 * in s_tagsProviders whether it handles the node and collects the tags from each one that does
 * into a HashSet. TagProvider unwraps either node kind (INode<IData> or INode<IMonitoringObject>)
 * into the same three inputs: the data, a parent sequence and a child sequence. Each concrete
 * provider's Invoke then yields its tags lazily, so its checks and any exceptions happen while
 * GetTags enumerates the result. GetTags throws when no provider matches the node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{   

    public static class ObjectFactory
    {
        /// <summary>
        /// Shared, static list of providers. Each provider matches a different set of DataType
        /// values, so at most one provider applies to a node, and the order of the list does not
        /// change the result.
        /// </summary>
        private static readonly List<TagProvider> s_tagsProviders =
            new List<TagProvider> {
                                    new EnterprisePMProvider(),
                                    new WatchPMProvider(),
                                    new RepeaterSlotProvider(),
                                    new RootProvider(),
                                    new UserProvider(),
                                    new FolderProvider(),
                                    new PeerProvider(),
                                    new SiteProvider(),
                                    new RoipGatewaySwiftProvider(),
                                    new ServerWatchProvider(),
                                    new SystemWatchProvider(),
                                    new CapMaxElementProvider(),
                                    new CapMaxRfSiteProvider(),
                                    new UnsetProvider(),
                                  };

        /// <summary>
        /// Returns false only when the item carries state whose ClientStatus is DisabledRepeater.
        /// Items without state count as on the server.
        /// </summary>
        private static bool IsItemOnServer(IData item)
        {
            IDataWithState ddd = item as IDataWithState;
            if (ddd != null)
            {
                return ddd.State.ClientStatus != GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus.DisabledRepeater;
            }
            return true;
        }

        /// <summary>
        /// Unions the tags of every matching provider. Repeated tags are merged by TagBase's
        /// equality in the HashSet. Enumerating each provider's iterator here runs its body, so
        /// exceptions thrown inside Invoke surface from this method. If no provider matches, or the
        /// node is neither supported node kind, the call throws InvalidOperationException. A
        /// matching provider that yields nothing still counts as found, and in that case an empty
        /// set is returned.
        /// </summary>
        private static HashSet<TagBase> GetTags<T>(INode<T> node)
        {
            bool found = false;
            HashSet<TagBase> res = new HashSet<TagBase>();
            foreach (var tagsProvider in s_tagsProviders)
            {
                if (tagsProvider.IsFor(node))
                {
                    foreach (var item in tagsProvider.Invoke(node))
                    {
                        res.Add(item);
                    }
                    found = true;
                }
            }
            if (!found)
            {
                throw new InvalidOperationException();
            }
            return res;
        }
        /// <summary>
        /// Extension entry point for monitoring-object trees. It forwards to the generic overload.
        /// </summary>
        public static HashSet<TagBase> GetTags(this INode<IMonitoringObject> node)
        {
            return GetTags<IMonitoringObject>(node);
        }

        /// <summary>
        /// Extension entry point for plain data trees. It forwards to the generic overload.
        /// </summary>
        public static HashSet<TagBase> GetTags(this INode<IData> node)
        {
            return GetTags<IData>(node);
        }

        /// <summary>
        /// Scans the node's direct children and stops at the first RepeaterSlot. It returns false
        /// when there are no children.
        /// </summary>
        private static bool HasChannelInChildren(INode<IData> node)
        {
            foreach (var item in node.AllChildren.Values)
            {
                if (item is RepeaterSlot)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same RepeaterSlot test over an already unwrapped child sequence. The providers use this
        /// overload on the children passed to Invoke.
        /// </summary>
        private static bool HasChannelInChildren(IEnumerable<IData> children)
        {
            foreach (var item in children)
            {
                if (item is RepeaterSlot)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unwraps each child's monitoring object to its IData, so providers see the same element
        /// type for both tree kinds.
        /// </summary>
        private static IEnumerable<IData> EnumerateChildren(this INode<IMonitoringObject> node)
        {
            return node
                .AllChildren
                .Values
                .Select(x => x.Data);
        }

        /// <summary>
        /// For plain data trees the child values are already IData and are returned without
        /// mapping.
        /// </summary>
        private static IEnumerable<IData> EnumerateChildren(this INode<IData> node)
        {
            return node.AllChildren.Values;
        }

        /// <summary>
        /// Parent nodes come from Helper.EnumParents and are unwrapped twice, first the node data
        /// and then the monitoring object's IData. EnterprisePMProvider depends on the order this
        /// yields, because it reads only the first parent.
        /// </summary>
        private static IEnumerable<IData> EnumerateParents(this INode<IMonitoringObject> node)
        {
            return GALVETIX.Tree.Model.Helper
                .EnumParents(node)
                .Select(x => x.Data.Data);
        }

        /// <summary>
        /// Parent IData values in the order Helper.EnumParents yields them.
        /// </summary>
        private static IEnumerable<IData> EnumerateParents(this INode<IData> node)
        {
            return GALVETIX.Tree.Model.Helper
                .EnumParents(node)
                .Select(x => x.Data);
        }
        /// <summary>
        /// Copies a tag sequence into a new HashSet, so repeated tags are merged by TagBase
        /// equality.
        /// </summary>
        private static HashSet<TagBase> ToHs(this IEnumerable<TagBase> items)
        {
            var res = new HashSet<TagBase>();
            foreach (var item in items)
            {
                res.Add(item);
            }
            return res;
        }

        /// <summary>
        /// Base class for all providers. Subclasses supply only a DataType test and a tag generator
        /// over the data, parents and children. This base class converts a node of either supported
        /// kind into those inputs.
        /// </summary>
        private abstract class TagProvider
        {
            public abstract bool IsFor(DataType type);
            public abstract IEnumerable<TagBase> Invoke(IData data, IEnumerable<IData> enumParents, IEnumerable<IData> enumChildren);

            /// <summary>
            /// Dispatches on the node's runtime type, trying INode&lt;IData&gt; first and then
            /// INode&lt;IMonitoringObject&gt;. Any other node kind returns false, and GetTags then
            /// throws because nothing matched.
            /// </summary>
            public bool IsFor<T>(INode<T> node)
            {
                INode<IData> aa = node as INode<IData>;
                if (aa != null)
                {
                    return IsFor(aa);
                }

                INode<IMonitoringObject> bb = node as INode<IMonitoringObject>;
                if (bb != null)
                {
                    return IsFor(bb);
                }
                return false;
            }

            private bool IsFor(INode<IData> node)
            {
                return IsFor(node.Data.Type);
            }

            private bool IsFor(INode<IMonitoringObject> node)
            {
                return IsFor(node.Data.Data.Type);
            }

            /// <summary>
            /// Uses the same dispatch order as IsFor&lt;T&gt;. An unsupported node kind throws
            /// here, but GetTags only calls this after IsFor&lt;T&gt; returned true.
            /// </summary>
            public IEnumerable<TagBase> Invoke<T>(INode<T> node)
            {
                INode<IData> aa = node as INode<IData>;
                if (aa != null)
                {
                    return Invoke(aa);
                }

                INode<IMonitoringObject> bb = node as INode<IMonitoringObject>;
                if (bb != null)
                {
                    return Invoke(bb);
                }
                throw new InvalidOperationException();
            }

            private IEnumerable<TagBase> Invoke(INode<IData> node)
            {
                return Invoke(node.Data, node.EnumerateParents(), node.EnumerateChildren());
            }

            private IEnumerable<TagBase> Invoke(INode<IMonitoringObject> node)
            {
                return Invoke(node.Data.Data, node.EnumerateParents(), node.EnumerateChildren());
            }
        }

        /// <summary>
        /// Chooses one of two EnterprisePM tags, depending on whether the first parent is a CapMax.
        /// </summary>
        private class EnterprisePMProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.EnterprisePM;
            }

            public override IEnumerable<TagBase> Invoke(IData obj, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                // Uses only the first parent from EnumerateParents. If there are no parents, the
                // result is null and the plain TagEnterprisePM tag is yielded.
                var first = parents.FirstOrDefault();

                if (first != null && first is CapMax)
                {
                    yield return new TagEnterprisePMLinkedWithCapMax();
                }
                else
                {
                    yield return new TagEnterprisePM();
                }
            }
        }

        private class WatchPMProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.WatchPM;
            }

            public override IEnumerable<TagBase> Invoke(IData obj, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                yield return new TagWatchPM();
            }
        }

        /// <summary>
        /// Always yields a single TagRepeaterSlot, whatever the node's parents and children are.
        /// </summary>
        private class RepeaterSlotProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.RepeaterSlot;
            }

            public override IEnumerable<TagBase> Invoke(IData obj, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                yield return new TagRepeaterSlot();
            }
        }

        private class RootProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.Root;
            }

            public override IEnumerable<TagBase> Invoke(IData obj, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                yield return new TagMonitoringNetwork();
            }
        }


        private class UserProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.User;
            }

            public override IEnumerable<TagBase> Invoke(IData obj, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                yield return new TagUser();
            }
        }

        private class FolderProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.Folder;
            }

            public override IEnumerable<TagBase> Invoke(IData obj, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                yield return new TagFolder();
            }
        }

        /// <summary>
        /// Covers peers, repeaters and virtual repeaters.
        /// </summary>
        private class PeerProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.RepeaterVirtual ||
                    type == DataType.Repeater ||
                    type == DataType.Peer;
            }

            /// <summary>
            /// If Wid is null, nothing is yielded at all. Because this is an iterator, that check
            /// only runs when GetTags enumerates the result.
            /// </summary>
            public override IEnumerable<TagBase> Invoke(IData data, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                var wid = data.Wid;
                if (wid.IsNull)
                {
                    yield break;
                }
                yield return new TagPeer();

                // The channel key is resolved from the node itself followed by its parent chain.
                // The node comes first in that sequence.
                var result = ChannelKeyVisitor.Get(new[] { data }.Concat(parents)).Result;

                // Only a SiteId of exactly 0 counts as site 0. A null SiteId falls into the else
                // branch, so for example SiteId null gives TagPeerFromSite1toN.
                if (result.SiteId != null && result.SiteId == 0)
                {
                    yield return new TagPeerFromSite0();
                }
                else
                {
                    yield return new TagPeerFromSite1toN();
                }
                // Any child at all adds TagPeerWithSlots. The child's type is not checked.
                if (children.Any())
                {
                    yield return new TagPeerWithSlots();
                }


            }
        }

        private class SiteProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.SiteLE;
            }

            /// <summary>
            /// Tags a site that has a non-null Wid. Every such site gets TagSiteAny, and the extra
            /// tags need a positive SiteId.
            /// </summary>
            public override IEnumerable<TagBase> Invoke(IData data, IEnumerable<IData> parents, IEnumerable<IData> children)
            {
                var wid = data.Wid;
                if (wid.IsNull)
                {
                    yield break;
                }
                yield return new TagSiteAny();

                var key = ChannelKeyVisitor.Get(new[] { data }.Concat(parents)).Result;

                if (key.SiteId != null && key.SiteId > 0)
                {
                    yield return new TagLinkEstablishSite();
                }

                // With a nullable SiteId, the lifted comparison null > 0 is false. So both extra
                // tags need a positive SiteId. For example, SiteId 0 with slot children yields
                // only TagSiteAny.
                if (HasChannelInChildren(children) && key.SiteId > 0)
                {
                    yield return new TagSiteWithSlots();
                }

            }
        }

        private class RoipGatewaySwiftProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.RoipGatewaySwift;
            }

            /// <summary>
            /// Yields two fixed tags in a fixed order. The parents and children are not used.
            /// </summary>
            public override IEnumerable<TagBase> Invoke(IData data, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                yield return new TagRoipSwiftAgent();
                yield return new TagRoipAny();
            }
        }

        private class ServerWatchProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.ServerWatch;
            }

            /// <summary>
            /// TagServerWatch is always yielded first. The tags that describe the children follow
            /// only if the server is in the DataItem client status.
            /// </summary>
            public override IEnumerable<TagBase> Invoke(IData data, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                yield return new TagServerWatch();
                {
                    // When data is not a ServerWatch, the status check is skipped and the children
                    // are still examined.
                    ServerWatch casted = data as ServerWatch;

                    if (casted != null)
                    {
                        if (casted.State.ClientStatus != GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus.DataItem)
                        {
                            yield break;
                        }
                    }

                }

                bool foundSlot = false;
                bool foundPeer = false;
                bool foundSystem = false;
                bool agentSwift = false;
                bool foundCapMaxSystem = false;

                // Children in the DisabledRepeater status are ignored. A CapMax child sets both
                // foundCapMaxSystem and foundSystem.
                foreach (var item in children)
                {
                    IDataWithState ddd = item as IDataWithState;
                    if (ddd == null || ddd.State.ClientStatus != GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionStatus.DisabledRepeater)
                    {
                        if (!foundCapMaxSystem)
                        {
                            if (item is CapMax)
                            {
                                foundCapMaxSystem = true;
                            }
                        }
                        if (!foundSlot)
                        {
                            if (item is RepeaterSlot && IsItemOnServer(item))
                            {
                                foundSlot = true;
                            }

                        }
                        if (!foundPeer)
                        {
                            if (item is MototrboPeer
                                || item is MototrboRepeater
                                || item is RepeaterVirtual)
                            {
                                if (IsItemOnServer(item))
                                {
                                    foundPeer = true;
                                }
                            }
                        }
                        if (!foundSystem)
                        {
                            if (item is SystemGeneric
                              || item is CapMax)
                            {
                                if (IsItemOnServer(item))
                                {
                                    foundSystem = true;
                                }
                            }
                        }
                        if (!agentSwift)
                        {
                            if (item is RoIPSwiftAgent)
                            {
                                if (IsItemOnServer(item))
                                {
                                    agentSwift = true;
                                }
                            }
                        }
                        // Stops scanning early once the four flags tested here are all set.
                        if (foundSlot && foundPeer && foundSystem && foundCapMaxSystem)
                        {
                            break;
                        }
                    }
                }

                // Tags are emitted in a fixed order. For example, an enabled repeater child plus
                // an enabled CapMax child yield WithPeers, SystemsOrPeers, WithSystems,
                // SystemsOrPeers again, and WithOnlyCapMaxSystems. The repeated tag is then merged
                // according to TagBase equality.
                if (foundSlot)
                {
                    yield return new TagServerWatchWithSlots();
                }
                if (foundPeer)
                {
                    yield return new TagServerWatchWithPeers();
                    yield return new TagServerWatchWithSystemsOrPeers();
                }
                if (foundSystem)
                {
                    yield return new TagServerWatchWithSystems();
                    yield return new TagServerWatchWithSystemsOrPeers();
                }
                if (agentSwift)
                {
                    yield return new TagServerWatchWithSystemsOrPeers();
                }
                // Emitted whenever at least one enabled CapMax child was seen, whatever other
                // children exist.
                if (foundCapMaxSystem)
                {
                    yield return new TagServerWatchWithOnlyCapMaxSystems();
                }
            }
        }

        /// <summary>
        /// Handles both CapMax and generic systems. The tag family is chosen from the system type in
        /// Info rather than from DataType.
        /// </summary>
        private class SystemWatchProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.CapMax || type == DataType.SystemGeneric;
            }

            /// <summary>
            /// TagSystemAny is always yielded first. The system-specific tag and its WithSlots
            /// variant then depend on Info.Type.
            /// </summary>
            public override IEnumerable<TagBase> Invoke(IData data, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                yield return new TagSystemAny();

                // If data is neither a SystemGeneric nor a CapMax, metadata keeps the enum's zero
                // value and goes through the same switch.
                GALVETIX.Watch.Objects.Rest.Data.Parts.WatchSystemType metadata = 0;
                {
                    SystemGeneric casted = data as SystemGeneric;

                    if (casted != null)
                    {
                        metadata = casted.Info.Type;
                    }
                    else
                    {
                        CapMax casted2 = data as CapMax;

                        if (casted2 != null)
                        {
                            metadata = casted2.Info.Type;
                        }
                    }
                }

                // Each known system type yields its own tag, and a WithSlots variant when any
                // child is a RepeaterSlot. Any other value throws while GetTags is enumerating,
                // after TagSystemAny has already been yielded, so GetTags returns no set for that
                // node.
                switch (metadata)
                {
                    case GALVETIX.Watch.Objects.Rest.Data.Parts.WatchSystemType.CapacityMax:
                        yield return new TagSystemCapacityMax();
                        if (HasChannelInChildren(children))
                        {
                            yield return new TagSystemCapacityMaxWithSlots();
                        }
                        break;
                    case GALVETIX.Watch.Objects.Rest.Data.Parts.WatchSystemType.CapacityPlus:
                        yield return new TagSystemCapacityPlus();
                        if (HasChannelInChildren(children))
                        {
                            yield return new TagSystemCapacityPlusWithSlots();
                        }
                        break;
                    case GALVETIX.Watch.Objects.Rest.Data.Parts.WatchSystemType.ConnectPlus:
                        yield return new TagSystemConnectPlus();
                        if (HasChannelInChildren(children))
                        {
                            yield return new TagSystemConnectPlusWithSlots();
                        }
                        break;
                    case GALVETIX.Watch.Objects.Rest.Data.Parts.WatchSystemType.ERDM:
                        yield return new TagSystemErdm();
                        if (HasChannelInChildren(children))
                        {
                            yield return new TagSystemErdmWithSlots();
                        }
                        break;
                    case GALVETIX.Watch.Objects.Rest.Data.Parts.WatchSystemType.IPSite:
                        yield return new TagSystemGaldezo();
                        if (HasChannelInChildren(children))
                        {
                            yield return new TagSystemGaldezoWithSlots();
                        }
                        break;
                    case GALVETIX.Watch.Objects.Rest.Data.Parts.WatchSystemType.LinkedCapacityPlus:
                        yield return new TagSystemLcp();
                        if (HasChannelInChildren(children))
                        {
                            yield return new TagSystemLcpWithSlots();
                        }
                        break;
                    default:
                        throw new InvalidEnumArgumentException();
                }
            }
        }

        private class CapMaxRfSiteProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.CapMaxRfSite;
            }

            /// <summary>
            /// A null Wid yields nothing. Otherwise TagRfSiteMax is yielded, with
            /// TagRfSiteMaxWithSlots added when a RepeaterSlot child exists.
            /// </summary>
            public override IEnumerable<TagBase> Invoke(IData data, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                var wid = data.Wid;
                if (wid.IsNull)
                {
                    yield break;
                }
                yield return new TagRfSiteMax();

                if (HasChannelInChildren(children))
                {
                    yield return new TagRfSiteMaxWithSlots();
                }

            }
        }


        private class CapMaxElementProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.CapMaxElement;
            }

            public override IEnumerable<TagBase> Invoke(IData data, IEnumerable<IData> parents, IEnumerable<IData> children)
            {

                // Data of type CapMaxElement is expected to be a CapMaxElement, and anything else
                // throws when the tags are enumerated.
                var element = data as CapMaxElement;
                if (element == null)
                {
                    throw new InvalidOperationException();
                }

                // Element types other than the three listed yield no tags. Because the provider
                // still matched, GetTags returns an empty set for such a node rather than
                // throwing.
                switch (element.CapMaxType)
                {
                    case CapMaxElementType.CapMaxDgw:
                        yield return new TagDataGatewayMax();
                        break;
                    case CapMaxElementType.CapMaxTc:
                        yield return new TagControllerTrunking();
                        break;
                    case CapMaxElementType.CapMaxVgw:
                        yield return new TagVrcGateway();
                        break;
                    default:
                        break;
                }


            }
        }

        private class UnsetProvider : TagProvider
        {
            public override bool IsFor(DataType type)
            {
                return type == DataType.Unset;
            }

            /// <summary>
            /// This method is not an iterator, so it throws as soon as GetTags calls it. Any Unset
            /// node therefore makes GetTags fail.
            /// </summary>
            public override IEnumerable<TagBase> Invoke(IData data, IEnumerable<IData> parents, IEnumerable<IData> children)
            {
                throw new InvalidOperationException();
            }
        }
    }
}
