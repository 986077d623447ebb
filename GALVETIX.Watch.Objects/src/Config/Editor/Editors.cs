/*
 * Builds the editor collections for several node kinds: CapMax elements and peers, generic system
 * sites and peers, and slots, plus the systems editor. Each method hands EditorCollection a
 * factory, a license check, a no-op remove callback, the caller's converters f and getC, and a
 * defaults callback. The factories read the parent node's config and the collection's current
 * items when an item is created, not when the editor is built. Every method passes a non-null
 * defaults callback, so SetDefaults on these collections never builds a fresh item through the
 * factory.
 */
using System;
using System.Linq;
using GALVETIX.Common.Interfaces;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Rest;

namespace GALVETIX.Watch.Objects.Config.Editor
{
    public static class Editors
    {
        public static IEditorCollection<ConfigCapMaxElement> EditCapMaxElement<Tn>(
            ITree<Tn> configTree,
            Func<ITree<Tn>, INode<Tn>> getParentNode,
            Func<ConfigBase, Tn> f,
            Func<Tn, ConfigBase> getC,
            ApplicationTypes type)
        {
            // getParentNode picks the node under which the elements live, and the node-based
            // overload does the rest.
            return EditCapMaxElement(getParentNode(configTree), f, getC, type);
        }
        
        public static IEditorCollection<ConfigCapMaxElement> EditCapMaxElement<Tn>(
            INode<Tn> maxNode,
            Func<ConfigBase, Tn> f,
            Func<Tn, ConfigBase> getC,
            ApplicationTypes type)
        {
            return new EditorCollection<Tn, ConfigCapMaxElement>(
                maxNode,
                (e, o) =>
                {
                    // The type is captured when the editor is built. Only four application types
                    // have creators, and any other type makes the factory return null. The parent
                    // node's config must be a ConfigCapMax, or the cast throws
                    // InvalidCastException.
                    switch (type)
                    {
                        case ApplicationTypes.MAX_SystemTrunkController: return FactoryDefault.CreateCapMaxTc(e.Enum(), (ConfigCapMax)getC(maxNode.Data));
                        case ApplicationTypes.MAX_VoiceGW: return FactoryDefault.CreateCapMaxVrc(e.Enum(), (ConfigCapMax)getC(maxNode.Data));
                        case ApplicationTypes.MAX_DataGW: return FactoryDefault.CreateCapMaxDgw(e.Enum(), (ConfigCapMax)getC(maxNode.Data));
                        case ApplicationTypes.MAX_RFSiteRouter: return FactoryDefault.CreateCapMaxRfSite(e.Enum(), (ConfigCapMax)getC(maxNode.Data));
                        default: return null;
                    }
                },
                x =>
                {
                    switch (type)
                    {
                        case ApplicationTypes.MAX_SystemTrunkController: return FactoryDefault.LicenseCheckCapMaxTc(x);
                        case ApplicationTypes.MAX_VoiceGW: return FactoryDefault.LicenseCheckCapMaxVrc(x);
                        case ApplicationTypes.MAX_DataGW: return FactoryDefault.LicenseCheckCapMaxDgw(x);
                        case ApplicationTypes.MAX_RFSiteRouter: return FactoryDefault.LicenseCheckCapMaxRfSite(x);
                        // A type without its own check falls back to the trunk controller license
                        // check.
                        default: return FactoryDefault.LicenseCheckCapMaxTc(x);
                    }
                },
                r => { },
                f,
                getC,
                x =>
                {
                    // For any other type, SetDefaults leaves the element unchanged.
                    switch (type)
                    {
                        case ApplicationTypes.MAX_SystemTrunkController: { FactoryDefault.SetDefaultsCapMaxTc(x); break; }
                        case ApplicationTypes.MAX_VoiceGW: { FactoryDefault.SetDefaultsCapMaxVrc(x); break; }
                        case ApplicationTypes.MAX_DataGW: { FactoryDefault.SetDefaultsCapMaxDgw(x); break; }
                        case ApplicationTypes.MAX_RFSiteRouter: { FactoryDefault.SetDefaultsCapMaxRfSite(x); break; }
                    }
                });
        }

        public static IEditorCollection<ConfigCapMaxPeer> EditCapMaxPeer<Tn>(
            INode<Tn> siteNode,
            Func<ConfigBase, Tn> f,
            Func<Tn, ConfigBase> getC)
        {
            // The system id, site id and existing peers are read on each creation, so peers added
            // through this collection earlier are in the list handed to CreateCapMaxPeer.
            return new EditorCollection<Tn, ConfigCapMaxPeer>(
                siteNode,
                (e, o) =>
                {
                    MototrboTree.GetAllPeers(
                        siteNode,
                        x => (getC(x) as ConfigCapMax)?.Guid,
                        x => (int?)(getC(x) as ConfigCapMaxElement)?.SiteId,
                        x => getC(x) is ConfigCapMaxPeer,
                        out var sysId,
                        out var siteId,
                        out var peersNodes);

                    // Only nodes whose config is a ConfigCapMaxPeer are kept, and OfType drops any
                    // other kind that GetAllPeers reports.
                    var peers = peersNodes.Select(getC).OfType<ConfigCapMaxPeer>().ToList();

                    // The site node's data must be a ConfigCapMaxElement. The new peer is built
                    // from that element and the peers collected above.
                    return FactoryDefault.CreateCapMaxPeer((ConfigCapMaxElement)getC(siteNode.Data), peers);
                },
                FactoryDefault.LicenseCheckCapMaxPeer,
                r => { },
                f,
                getC,
                FactoryDefault.SetDefaultsCapMaxPeer);
        }

        public static IEditorSystems EditSystems<Tn>(
            ITree<Tn> configTree,
            Func<ITree<Tn>, INode<Tn>> getParentNode,
            Func<ConfigBase, Tn> f,
            Func<Tn, ConfigBase> getC)
        {
            // Systems are edited through EditorSystems, which takes the tree and the parent lookup
            // rather than a resolved node.
            return new EditorSystems<Tn>(configTree, getParentNode, f, getC);
        }

        public static IEditorCollection<ConfigSystemGenericSite> EditSystemGenericSite<Tn>(
            INode<Tn> parentNode,
            Func<ConfigBase, Tn> f,
            Func<Tn, ConfigBase> getC)
        {
            return new EditorCollection<Tn, ConfigSystemGenericSite>(
                parentNode,
                (e, o) => { return FactoryDefault.CreateSysGenSite(((ConfigSystemGeneric)getC(parentNode.Data)).Guid, e.Enum()); },
                FactoryDefault.LicenseCheckSysGenSite,
                r => { },
                f,
                getC,
                FactoryDefault.SetDefaultsSysGenSite);
        }

        public static IEditorCollection<ConfigSystemGenericPeer> EditSystemGenericPeer<Tn>(
            INode<Tn> systemOrSiteNode,
            Func<ConfigBase, Tn> f,
            Func<Tn, ConfigBase> getC)
        {
            // The node may be a system or a site; the site id comes back null when no site entry
            // is found on the path. The peers are read on each creation, so peers added through
            // this collection earlier are in the list handed to CreateSysGenPeer.
            return new EditorCollection<Tn, ConfigSystemGenericPeer>(
                systemOrSiteNode,
                (e, o) =>
                {
                    MototrboTree.GetAllPeers(
                        systemOrSiteNode,
                        x => (getC(x) as ConfigSystemGeneric)?.Guid,
                        x => (int?)(getC(x) as ConfigSystemGenericSite)?.SiteId,
                        x => getC(x) is ConfigSystemGenericPeer,
                        out var sysId,
                        out var siteId,
                        out var peersNodes);

                    var peers = peersNodes.Select(getC).OfType<ConfigSystemGenericPeer>().ToList();

                    // Unlike the CapMax peer factory, this one passes on the system and site ids
                    // reported by GetAllPeers instead of the parent config.
                    return FactoryDefault.CreateSysGenPeer(sysId, siteId, peers);
                },
                FactoryDefault.LicenseCheckSysGenSite,
                r => { },
                f,
                getC,
                FactoryDefault.SetDefaultsSysGenPeer);
        }

        public static IEditorCollection<ConfigSlot> EditSlot<Tn>(
            INode<Tn> peerNode,
            Func<ConfigBase, Tn> f,
            Func<Tn, ConfigBase> getC,
            int slotId)
        {
            return new EditorCollection<Tn, ConfigSlot>(
                peerNode,
                (e, o) => { return FactoryDefault.CreateSlot(slotId); },
                FactoryDefault.LicenseCheckSysGenSite,
                r => { },
                f,
                getC,
                slot => {});
        }

    }
}
