/*
 * Builds template trees of TagBase node types that describe how a monitored network nests: server,
 * system kinds, sites, peers and repeater slots. Three static factories build the view, IM and
 * filter shapes; each creates the top nodes and then calls one Append helper per system kind, and
 * the ApplicationType level decides how deep each branch goes. The view factory uses the plain
 * Append helpers, while the IM and filter factories use the ForFilter helpers, which mostly swap
 * in WithSlots tag variants at channel depth. A process-wide instance, created in the static
 * constructor, holds one view tree built at ChannelLevel.
 */
using System;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.UI.WPF.Network.XTree.Generator;

namespace GALVETIX.Watch.UI.WPF.Network.LogicTree
{
    public class LogicTree
    {
        /// <summary>
        /// Built once in the constructor and never replaced, so every reader of DefaultTreeForView
        /// on one instance shares the same tree object.
        /// </summary>
        private readonly ITree<TagBase> m_defaultTreeForView;

        private static LogicTree s_instance;

        public LogicTree()
        {
            // ChannelLevel is one of the two levels, with Objects, that reach repeater slots, so
            // each branch goes as deep as it can; for example: server watch, Galdezo system, peer,
            // repeater slot.
            m_defaultTreeForView = CreateLtForView(ApplicationType.ChannelLevel);
        }

        static LogicTree()
        {
            // The static constructor runs before the type is first used, so Default is set before
            // any caller can read it.
            s_instance = new();
        }

        public static LogicTree Default => s_instance;

        public ITree<TagBase> DefaultTreeForView => m_defaultTreeForView;

        /// <summary>
        /// The tree's own data is the network tag, and the server watch is its one child; every
        /// other node hangs below that server node. Under it come a folder with a user beneath it,
        /// the RoIP agent, the five system branches in call order, and then the two PM tags. A
        /// level other than SystemLevel, PeerLevel, SystemAndPeerLevel, ChannelLevel or Objects
        /// makes AppendGaldezo throw InvalidOperationException, so no tree is returned.
        /// </summary>
        public static ITree<TagBase> CreateLtForView(ApplicationType lvl)
        {
            ITree<TagBase> tree = NodeTree<TagBase>.NewTree();
            tree.Data = new TagMonitoringNetwork();

            var root = tree.AddChild(new TagServerWatch());
            // The folder and user pair is added outside the level logic, so it has the same shape
            // at every level.
            var other = root.AddChild(new TagFolder()).AddChild(new TagUser());
            root.AddChild(new TagRoipSwiftAgent());

            // Each Append call adds one system branch under the server node, in the order of these
            // calls.
            AppendGaldezo(root, lvl);
            AppendLcp(root, lvl);
            AppendCapacityPlus(root, lvl);
            AppendErdm(root, lvl);

            AppendCapacityMax(root, lvl);

            root.AddChild(new TagEnterprisePM());
            root.AddChild(new TagWatchPM());

            return tree;
        }

        /// <summary>
        /// Unlike the view tree, the server watch tag is set as the tree's data and tree.Root is
        /// used as the parent of every child, so there is no network tag above it. The RoIP agent
        /// is always added; with useOnlySwiftAgent set, the tree stops there and has that one
        /// child. Otherwise the ForFilter helpers add the five system branches, and no folder, user
        /// or PM nodes are added.
        /// </summary>
        public static ITree<TagBase> CreateLtForIM(ApplicationType lvl, bool useOnlySwiftAgent = false)
        {
            ITree<TagBase> tree = NodeTree<TagBase>.NewTree();
            tree.Data = new TagServerWatch();

            var root = tree.Root;
            root.AddChild(new TagRoipSwiftAgent());
            if (useOnlySwiftAgent)
                return tree;

            AppendGaldezoForFilter(root, lvl);
            AppendLcpForFilter(root, lvl);
            AppendCapacityPlusForFilter(root, lvl);
            AppendErdmForFilter(root, lvl);

            AppendCapacityMaxForFilter(root, lvl);

            return tree;
        }

        /// <summary>
        /// The level picks which server watch variant becomes the single child of the network node,
        /// and that variant is the parent of all system branches. CapacityMax takes its own short
        /// path that adds only a Capacity Max system node under the server.
        /// </summary>
        public static ITree<TagBase> CreateLtForFilter(ApplicationType lvl)
        {
            ITree<TagBase> tree = NodeTree<TagBase>.NewTree();
            tree.Data = new TagMonitoringNetwork();

            INode<TagBase> root = null;

            switch (lvl)
            {
                case ApplicationType.ChannelLevel:
                    root = tree.AddChild(new TagServerWatchWithSlots());
                    break;
                case ApplicationType.PeerLevel:
                    root = tree.AddChild(new TagServerWatchWithPeers());
                    break;
                case ApplicationType.SystemLevel:
                    root = tree.AddChild(new TagServerWatchWithSystems());
                    break;
                case ApplicationType.SystemAndPeerLevel:
                    root = tree.AddChild(new TagServerWatchWithSystemsOrPeers());
                    break;
                case ApplicationType.ServerLevel:
                    root = tree.AddChild(new TagServerWatch());
                    break;
                case ApplicationType.CapacityMax:
                    root = tree.AddChild(new TagServerWatchWithOnlyCapMaxSystems());
                    break;
            }

            // Null means the level matched no case, Objects for example, so the returned tree
            // holds only the network tag.
            if (root is null) return tree;

            // Returning here keeps CapacityMax away from AppendGaldezoForFilter and the other
            // helpers, whose switches have no CapacityMax case and would throw.
            if (lvl == ApplicationType.CapacityMax)
            {
                AppendOnlyCapacityMaxForFilter(root, lvl);
                return tree;
            }

            // We need to create Roip Node only for RoipSwftAgent
            if (lvl == ApplicationType.SystemAndPeerLevel)
                root.AddChild(new TagRoipSwiftAgent());

            AppendGaldezoForFilter(root, lvl);
            AppendLcpForFilter(root, lvl);
            AppendCapacityPlusForFilter(root, lvl);
            AppendErdmForFilter(root, lvl);

            AppendCapacityMaxForFilter(root, lvl);

            return tree;
        }

        /// <summary>
        /// GaldezoOrLcp stops at the system node. The levels with peers add a peer, and Control and
        /// APIHost also add a repeater slot under it. Any other level throws after the system node
        /// has already been added, so the tree is left part-built.
        /// </summary>
        static void AppendGaldezo(INode<TagBase> node, ApplicationType lvl)
        {
            var tmp = node.AddChild(new TagSystemGaldezo());
            if (lvl == ApplicationType.SystemLevel)
                return;

            if (lvl is ApplicationType.PeerLevel or ApplicationType.SystemAndPeerLevel or ApplicationType.ChannelLevel or ApplicationType.Objects)
            {
                tmp = tmp.AddChild(new TagPeer());
                if (lvl is ApplicationType.ChannelLevel or ApplicationType.Objects)
                {
                    // This node is for getting RepeaterSlots bsFROfflineBitmask
                    tmp.AddChild(new TagRepeaterSlot());
                }
                return;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Same three depths as AppendGaldezo, but the level is matched in a switch, so an
        /// unmatched level throws before anything is added. ChannelLevel gives system with slots,
        /// peer with slots and repeater slot, while PeerLevel gives a plain system and a plain
        /// peer.
        /// </summary>
        static void AppendGaldezoForFilter(INode<TagBase> node, ApplicationType lvl)
        {
            switch (lvl)
            {
                case ApplicationType.SystemLevel:
                    node.AddChild(new TagSystemGaldezo());
                    break;
                case ApplicationType.PeerLevel:
                case ApplicationType.SystemAndPeerLevel:
                    node.AddChild(new TagSystemGaldezo())
                        .AddChild(new TagPeer());
                    break;
                case ApplicationType.ChannelLevel:
                case ApplicationType.Objects:
                    node.AddChild(new TagSystemGaldezoWithSlots())
                        .AddChild(new TagPeerWithSlots())
                        .AddChild(new TagRepeaterSlot());
                    break;
                default: throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The LCP system gets two children at peer depth: a site-0 peer directly under the system,
        /// and a link-establish site with a peer under it. tmp moves down to the site and then to
        /// that peer, so the repeater slot attaches there and not to the site-0 peer. An unmatched
        /// level throws with the system node already attached.
        /// </summary>
        static void AppendLcp(INode<TagBase> node, ApplicationType lvl)
        {
            var tmp = node.AddChild(new TagSystemLcp());
            if (lvl == ApplicationType.SystemLevel)
                return;

            if (lvl is ApplicationType.PeerLevel or ApplicationType.SystemAndPeerLevel or ApplicationType.ChannelLevel or ApplicationType.Objects)
            {
                tmp.AddChild(new TagPeerFromSite0());
                tmp = tmp.AddChild(new TagLinkEstablishSite());
                tmp = tmp.AddChild(new TagPeer());
                if (lvl is ApplicationType.ChannelLevel or ApplicationType.Objects)
                {
                    // This node is for getting RepeaterSlots bsFROfflineBitmask
                    tmp.AddChild(new TagRepeaterSlot());
                }
                return;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// At peer depth the site is TagSiteWithSlots rather than the link-establish site of the
        /// view tree, and the site-0 peer stays its sibling. At channel depth no site-0 peer is
        /// added, and every node in the chain is a WithSlots variant.
        /// </summary>
        static void AppendLcpForFilter(INode<TagBase> node, ApplicationType lvl)
        {
            switch (lvl)
            {
                case ApplicationType.SystemLevel:
                    node.AddChild(new TagSystemLcp());
                    break;
                case ApplicationType.PeerLevel:
                case ApplicationType.SystemAndPeerLevel:
                    var tmp = node.AddChild(new TagSystemLcp());
                    tmp.AddChild(new TagPeerFromSite0());
                    tmp.AddChild(new TagSiteWithSlots())
                        .AddChild(new TagPeer());
                    break;
                case ApplicationType.ChannelLevel:
                case ApplicationType.Objects:
                    node.AddChild(new TagSystemLcpWithSlots())
                        .AddChild(new TagSiteWithSlots())
                        .AddChild(new TagPeerWithSlots())
                        .AddChild(new TagRepeaterSlot());
                    break;
                default: throw new InvalidOperationException();
            }
        }


        /// <summary>
        /// Capacity Plus has no separate site or peer layer here: the site-0 peer sits directly
        /// under the system, and at ChannelLevel or Objects the repeater slot goes under that
        /// site-0 peer.
        /// </summary>
        static void AppendCapacityPlus(INode<TagBase> node, ApplicationType lvl)
        {
            var tmp = node.AddChild(new TagSystemCapacityPlus());
            if (lvl == ApplicationType.SystemLevel)
                return;

            if (lvl is ApplicationType.PeerLevel or ApplicationType.SystemAndPeerLevel or ApplicationType.ChannelLevel or ApplicationType.Objects)
            {
                tmp = tmp.AddChild(new TagPeerFromSite0());
                if (lvl is ApplicationType.ChannelLevel or ApplicationType.Objects)
                {
                    // This node is for getting RepeaterSlots bsFROfflineBitmask
                    tmp.AddChild(new TagRepeaterSlot());
                }
                return;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Where the view form uses the site-0 peer, this form uses TagPeer, or TagPeerWithSlots at
        /// channel depth; an unmatched level throws before any node is added.
        /// </summary>
        static void AppendCapacityPlusForFilter(INode<TagBase> node, ApplicationType lvl)
        {
            switch (lvl)
            {
                case ApplicationType.SystemLevel:
                    node.AddChild(new TagSystemCapacityPlus());
                    break;
                case ApplicationType.PeerLevel:
                case ApplicationType.SystemAndPeerLevel:
                    node.AddChild(new TagSystemCapacityPlus())
                        .AddChild(new TagPeer());
                    break;
                case ApplicationType.ChannelLevel:
                case ApplicationType.Objects:
                    node.AddChild(new TagSystemCapacityPlusWithSlots())
                        .AddChild(new TagPeerWithSlots())
                        .AddChild(new TagRepeaterSlot());
                    break;
                default: throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Same shape as AppendCapacityPlus with the Erdm system tag: system, site-0 peer, then a
        /// repeater slot only for ChannelLevel or Objects.
        /// </summary>
        static void AppendErdm(INode<TagBase> node, ApplicationType lvl)
        {
            var tmp = node.AddChild(new TagSystemErdm());
            if (lvl == ApplicationType.SystemLevel)
                return;

            if (lvl is ApplicationType.PeerLevel or ApplicationType.SystemAndPeerLevel or ApplicationType.ChannelLevel or ApplicationType.Objects)
            {
                tmp = tmp.AddChild(new TagPeerFromSite0());
                if (lvl is ApplicationType.ChannelLevel or ApplicationType.Objects)
                {
                    // This node is for getting RepeaterSlots bsFROfflineBitmask
                    tmp.AddChild(new TagRepeaterSlot());
                }
                return;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Mirrors AppendCapacityPlusForFilter with Erdm tags, so the Erdm branch of a filter tree
        /// has the same depths as its Capacity Plus branch.
        /// </summary>
        static void AppendErdmForFilter(INode<TagBase> node, ApplicationType lvl)
        {
            switch (lvl)
            {
                case ApplicationType.SystemLevel:
                    node.AddChild(new TagSystemErdm());
                    break;
                case ApplicationType.PeerLevel:
                case ApplicationType.SystemAndPeerLevel:
                    node.AddChild(new TagSystemErdm())
                        .AddChild(new TagPeer());
                    break;
                case ApplicationType.ChannelLevel:
                case ApplicationType.Objects:
                    node.AddChild(new TagSystemErdmWithSlots())
                        .AddChild(new TagPeerWithSlots())
                        .AddChild(new TagRepeaterSlot());
                    break;
                default: throw new InvalidOperationException();
            }
        }

        static void AppendCapacityMax(INode<TagBase> node, ApplicationType lvl)
        {
            // The PM link, trunking controller and gateways are added before the level check, so
            // they are present even at GaldezoOrLcp. A level that then throws still leaves them
            // attached.
            var tmp = node.AddChild(new TagSystemCapacityMax());

            var _ = tmp.AddChild(new TagEnterprisePMLinkedWithCapMax());
            
            _ = tmp.AddChild(new TagControllerTrunking()); 

            _ = tmp.AddChild(new TagVrcGateway());
            _ = tmp.AddChild(new TagDataGatewayMax());

            if (lvl == ApplicationType.SystemLevel)
                return;

            if (lvl is ApplicationType.PeerLevel or ApplicationType.SystemAndPeerLevel or ApplicationType.ChannelLevel or ApplicationType.Objects)
            {
                // At peer depth and below the chain is system, RF site, peer, with the gateways
                // and trunking controller staying siblings of the RF site.
                tmp = tmp.AddChild(new TagRfSiteMax());
                tmp = tmp.AddChild(new TagPeer());

                if (lvl is ApplicationType.ChannelLevel or ApplicationType.Objects)
                {
                    // This node is for getting RepeaterSlots bsFROfflineBitmask
                    tmp.AddChild(new TagRepeaterSlot());
                }

                return;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Compared with AppendCapacityMax, this adds no PM link, trunking controller or data
        /// gateway, and the RF site is the WithSlots variant at every depth below the system. The
        /// system node and the optional VRC gateway are added before the switch, so an unmatched
        /// level throws with them already attached.
        /// </summary>
        static void AppendCapacityMaxForFilter(INode<TagBase> node, ApplicationType lvl)
        {
            // The WithSlots system tag is used at every level here, including GaldezoOrLcp, unlike
            // the other filter methods. The VRC gateway is added only for CapMax.
            var tmp = node.AddChild(new TagSystemCapacityMaxWithSlots());
            if (lvl == ApplicationType.CapacityMax)
                tmp.AddChild(new TagVrcGateway());

            switch (lvl)
            {
                case ApplicationType.SystemLevel:
                    break;
                case ApplicationType.PeerLevel:
                case ApplicationType.ChannelLevel:
                case ApplicationType.Objects:
                case ApplicationType.SystemAndPeerLevel:
                    tmp = tmp.AddChild(new TagRfSiteMaxWithSlots());
                    tmp = tmp.AddChild(new TagPeer());
                    if (lvl is ApplicationType.ChannelLevel or ApplicationType.Objects)
                    {
                        // This node is for getting RepeaterSlots bsFROfflineBitmask
                        tmp.AddChild(new TagRepeaterSlot());
                    }
                    break;
                // CapacityMax stops at the RF site, with no peer or repeater slot below it.
                case ApplicationType.CapacityMax:
                    tmp = tmp.AddChild(new TagRfSiteMaxWithSlots());
                    break;
                default: throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Adds a single childless Capacity Max system node, which is the whole system layer of a
        /// CapacityMax filter tree.
        /// </summary>
        static void AppendOnlyCapacityMaxForFilter(INode<TagBase> node, ApplicationType lvl)
        {
            node.AddChild(new TagSystemCapacityMax());
        }
    }
}
