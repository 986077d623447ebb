/*
 * ConfigType lists configuration node kinds, each numbered by its position from Unset 0 to
 * MapLocalization_Settings 40. IConfigBaseWithRegions lets a configuration carry separate inbound
 * and outbound lists of map regions.
 */
using System.Collections.Generic;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Base
{
    public enum ConfigType
    {
        /// <summary>
        /// Position sets the number: SystemGeneric is 5, CapMax is 10 and CapMaxVrc is 17, because
        /// CapMaxVrc comes after PresenceNotifier. Inserting a member renumbers every member after
        /// it, while appending one at the end leaves existing numbers as they are.
        /// </summary>
        Unset,
        Root,
        Empty,
        Server,
        ServerGhost,
        SystemGeneric,
        SystemGenericSite,
        SystemGenericPeer,
        Slot,
        SwiftAgent,
        CapMax,
        CapMaxElement,
        CapMaxTc,
        CapMaxPeer,
        HealthSystem,
        SystemTree,
        PresenceNotifier,
        CapMaxVrc,
        CapMaxDgw,
        DbProperties,
        Health,
        MobileConfig,
        DbMaintenance,
        SnmpModel,
        StationIo,
        CallsCoerce,
        DataTypeItem,
        ConfigDataTypes,
        Email,
        EmailIncoming,
        LogicPinInfo,
        EmailGroup,
        ImPreset,
        SlaRecord,
        DetectionRuleRecord,
        GroupAlias,
        RadioAlias,
        MobileRoot,
        MobileGroup,
        /// <summary>
        /// The console's own map settings: one map setup, and the list of map setups.
        /// </summary>
        MapLocalization,
        MapLocalization_Settings
    }

    public interface IConfigBaseWithRegions
    {
        /// <summary>
        /// Both lists are typed IRegion, so circle, polyline and other region kinds can share one
        /// list.
        /// </summary>
        List<IRegion> InboundRegions { get; set; }

        List<IRegion> OutboundRegions { get; set; }
    }
}
