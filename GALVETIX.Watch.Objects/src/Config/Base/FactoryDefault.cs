/*
 * Builds new configuration objects with generated defaults (names, host addresses, site and peer
 * IDs, ports) for each kind of monitored system and element, and resets existing objects to fixed
 * default values. Each region pairs a Create method, a SetDefaults property and a LicenseCheck
 * property for one kind. The Create method derives non-colliding values from the items that
 * already exist, using NextHelper. SetDefaults returns a delegate that overwrites selected fields
 * in place, and LicenseCheck returns a predicate over an integer count. SetDefault at the end
 * picks the matching SetDefaults delegate by the runtime type of a ConfigBase and, for some types,
 * by its AppType or SystemType.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using GALVETIX.Shared.Status;
using GALVETIX.Health;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.License;
using GALVETIX.Watch.Objects.Properties;

#endregion

namespace GALVETIX.Watch.Objects.Config.Base
{
    /// <summary>
    /// Holds no state. Every member either builds a new object from the lists it is given or
    /// returns a delegate, so calls can be made in any order.
    /// </summary>
    public static class FactoryDefault
    {
        #region SysGen

        /// <summary>
        /// The existing list must not be null, because LINQ Select and Where throw
        /// ArgumentNullException on a null source. Peer ID 110 and local port 0 match what
        /// SetDefaultsSysGen writes. The result is wrapped in a ConfigSystemGeneric stamped with
        /// the current time.
        /// </summary>
        public static ConfigSystemGeneric CreateSysGen(List<ConfigSystemGeneric> existedItems, SystemTypes type)
        {
            var item = new StationInfoMototrboRepeater();

            item.LocalPort = 0;
            item.PeerId = 110;
            // The host name is derived from the host names of all existing items, whatever their
            // system type, so a new system does not reuse an address taken by another type.
            item.HostName = NextHelper.NextIp(existedItems.Select(x => x.Config.HostName)).ToString();
            item.SystemType = type;

            // This repeater name is the fallback for any SystemType not listed in the switch. Such
            // types also keep whatever MonitoringLevel the new object starts with.
            string name = Resources.Cfg_Default_RepeaterName;

            switch (item.SystemType)
            {
                case SystemTypes.MototrboGALDEZO:
                    item.MonitoringLevel = MonitoringLevel.Full;
                    name = Resources.Cfg_Default_Name_GALDEZO;
                    break;
                case SystemTypes.MototrboCapacityPlus:
                    item.MonitoringLevel = MonitoringLevel.Full;
                    name = Resources.Cfg_Default_Name_CP;
                    break;
                case SystemTypes.MototrboLinkedCapacityPlus:
                    item.MonitoringLevel = MonitoringLevel.Basic;
                    name = Resources.Cfg_Default_Name_LCP;
                    break;
                case SystemTypes.MototrboConventional:
                    item.MonitoringLevel = MonitoringLevel.Basic;
                    name = Resources.Cfg_Default_Name_ERDM;
                    break;
            }

            // Only the names of existing items with the same SystemType are passed in, so items of
            // other types do not affect the name chosen here.
            item.Name = NextHelper.NextDefaultSystemName(name, existedItems.Where(x => x.Config.SystemType == type).Select(x => x.Name));

            item.BlackoutThreshold = 5;
            item.AllowSaveRCM = false;
            item.AllowSyncUndetect = false;

            return new ConfigSystemGeneric(item, DateTimeEx.Now, null, null, null);
        }

        /// <summary>
        /// Resets peer ID, local port, port and monitoring level, and leaves Name and HostName
        /// unchanged. The level is first set to Full and then lowered to Basic for linked capacity
        /// and conventional systems.
        /// </summary>
        public static Action<ConfigSystemGeneric> SetDefaultsSysGen
        {
            get
            {
                return x =>
                {
                    x.Config.PeerId = 110;
                    x.Config.LocalPort = 0;
                    x.Config.Port = Constants.C_DEFAULT_REPEATER_PORT;
                    // Full stays in place for any SystemType that the switch below does not list.
                    x.Config.MonitoringLevel = MonitoringLevel.Full;

                    switch (x.Config.SystemType)
                    {
                        case SystemTypes.MototrboGALDEZO:
                        case SystemTypes.MototrboCapacityPlus:
                            x.Config.MonitoringLevel = MonitoringLevel.Full;
                            break;
                        case SystemTypes.MototrboLinkedCapacityPlus:
                        case SystemTypes.MototrboConventional:
                            x.Config.MonitoringLevel = MonitoringLevel.Basic;
                            break;
                    }
                };
            }
        }

        /// <summary>
        /// The method group is converted to Func&lt;int, bool&gt;, so the license decision is made
        /// entirely by LicenseChecker.CanAddRepeater.
        /// </summary>
        public static Func<int, bool> LicenseCheckSysGen => LicenseChecker.CanAddRepeater;

        #endregion



        #region SysGenSite

        /// <summary>
        /// ApplicationId links the site to its parent system. The default name is derived from the
        /// new site ID, so it has to be computed after SiteId is set.
        /// </summary>
        public static ConfigSystemGenericSite CreateSysGenSite(Guid systemId, List<ConfigSystemGenericSite> existedItems)
        {
            var item = new ConfigSystemGenericSite();
            item.ApplicationId = systemId;
            item.SiteId = NextHelper.NextSiteId(existedItems);

            item.Name = NextHelper.GetSiteDefaultName(item.SiteId);

            return item;
        }

        /// <summary>
        /// Sites have no resettable fields; this delegate leaves its argument unchanged, including
        /// when SetDefault calls it.
        /// </summary>
        public static Action<ConfigSystemGenericSite> SetDefaultsSysGenSite
        {
            get
            {
                return x => { };
            }
        }

        /// <summary>
        /// Returns true for every count.
        /// </summary>
        public static Func<int, bool> LicenseCheckSysGenSite => x => true;

        #endregion



        #region SysGenPeer

        /// <summary>
        /// The peer ID is chosen across the whole given list, not just one site. The cast to ushort
        /// wraps values above 65535 in the default unchecked context; for example, 65536 becomes 0.
        /// </summary>
        public static ConfigSystemGenericPeer CreateSysGenPeer(Guid systemId, int siteId, List<ConfigSystemGenericPeer> existedItems)
        {
            var item = new ConfigSystemGenericPeer();
            item.ApplicationId = systemId;
            item.PeerId = NextHelper.NextPeerId(existedItems);
            item.SiteId = (ushort)siteId;

            // The name is built from the values just assigned, so SiteId must be set before this
            // line.
            item.Name = NextHelper.GetPeerDefaultName((int)item.PeerId, item.SiteId);

            return item;
        }

        public static Action<ConfigSystemGenericPeer> SetDefaultsSysGenPeer
        {
            get
            {
                return x => { };
            }
        }

        public static Func<int, bool> LicenseCheckSysGenPeer => x => true;

        #endregion



        #region CP Slot

        /// <summary>
        /// Only sets SlotId; nothing here checks whether the ID is already used.
        /// </summary>
        public static ConfigSlot CreateSlot(int slotId)
        {
            var item = new ConfigSlot();
            item.SlotId = slotId;

            return item;
        }

        public static Action<ConfigSlot> SetDefaultsSlot
        {
            get
            {
                return x => { };
            }
        }

        public static Func<int, bool> LicenseCheckSysGenSlot => x => true;

        #endregion



        #region SwiftAgent

        /// <summary>
        /// The name and the next IP are each derived from all existing agents. Port 8002 matches
        /// the value SetDefaultsSwiftAgent writes. The monitoring level is left at the enum default
        /// and the two doubles are null.
        /// </summary>
        public static ConfigSwiftAgent CreateSwiftAgent(List<ConfigSwiftAgent> existedItems)
        {
            var name = NextHelper.NextDefaultSystemName(Resources.Cfg_Default_RemoteStationName, existedItems.Select(x => x.Name));

            var next = NextHelper.NextIp(existedItems.Select(x => x.Hostname));

            return new ConfigSwiftAgent(Guid.NewGuid(), name, next.ToString(), 8002, default(MonitoringLevel), default(double?), default(double?), null, DateTimeEx.Now, null, null);
        }

        /// <summary>
        /// Resets ports, the codec ID and the voice-data flag, and leaves Name and Hostname as they
        /// are.
        /// </summary>
        public static Action<ConfigSwiftAgent> SetDefaultsSwiftAgent
        {
            get
            {
                return x =>
                {
                    x.Port = 8002;
                    x.LocalPort = 0;
                    x.VoicePort = 4000;
                    x.AudioCodecId = 0;
                    x.IgnoreVoiceData = false;
                };
            }
        }

        public static Func<int, bool> LicenseCheckSwiftAgent => LicenseChecker.CanAddAgent;

        #endregion



        #region CapMax

        /// <summary>
        /// The port comes from NextDefaultCapMaxPort over the existing items, whereas
        /// SetDefaultsCapMax writes the fixed port 51112.
        /// </summary>
        public static ConfigCapMax CreateCapMax(List<ConfigCapMax> existedItems)
        {
            var name = NextHelper.NextDefaultSystemName(Resources.Cfg_Default_MAXName, existedItems.Select(x => x.Name));

            var result = new ConfigCapMax(name, DateTimeEx.Now);

            result.Port = NextHelper.NextDefaultCapMaxPort(existedItems);

            return result;
        }

        public static Action<ConfigCapMax> SetDefaultsCapMax
        {
            get
            {
                // Turns off both keep-alive flags and restores the interval value.
                return x =>
                {
                    x.Port = 51112;
                    x.KeepAlive = false;
                    x.KeepAliveRedundancy = false;
                    x.KeepAliveInterval = 30000;
                };
            }
        }

        public static Func<int, bool> LicenseCheckCapMax => LicenseChecker.CanAddCapMaxElement;

        #endregion



        #region CapMaxTc

        /// <summary>
        /// The controller takes its parent's Guid, and SystemName is that Guid's string form. The
        /// site ID is fixed at 250 rather than computed from existing items.
        /// </summary>
        public static ConfigCapMaxElement CreateCapMaxTc(List<ConfigCapMaxElement> existedItems, ConfigCapMax max)
        {
            var tc = new ConfigCapMaxTc();

            tc.Guid = max.Guid;
            tc.SystemName = max.Guid.ToString();
            tc.SiteId = 250;
            tc.HostName = tc.HostName = NextHelper.NextMaxTc(existedItems).ToString();
            tc.Port = 50015;
            // HostName must already be set because it is parsed here; IPAddress.Parse throws
            // FormatException if the string is not a valid address.
            tc.BaseIP = NextHelper.GetMaxRFSiteMask(IPAddress.Parse(tc.HostName));
            // Called last, after every other field of the element has been assigned.
            tc.Name = NextHelper.GenerateMAXElementName(tc);

            return tc;
        }

        /// <summary>
        /// Restores a fixed host address and port. SiteId, BaseIP and Name are not recomputed. The
        /// delegate is typed on ConfigCapMaxElement so SetDefault can use it both for
        /// ConfigCapMaxTc objects and for plain elements whose SystemType is the trunk controller.
        /// </summary>
        public static Action<ConfigCapMaxElement> SetDefaultsCapMaxTc
        {
            get
            {
                return x =>
                {
                    x.HostName = "172.21.0.1";
                    x.Port = 50015;
                };
            }
        }

        public static Func<int, bool> LicenseCheckCapMaxTc => LicenseChecker.CanAddCapMaxElement;

        #endregion



        #region CapMaxVrc

        /// <summary>
        /// The site ID is computed from all existing elements for the voice gateway type. The host
        /// name considers only existing ConfigCapMaxVrc items, which OfType filters out. BaseIP is
        /// then derived from that host name, so the order of these lines matters.
        /// </summary>
        public static ConfigCapMaxVrc CreateCapMaxVrc(List<ConfigCapMaxElement> existedItems, ConfigCapMax max)
        {
            var vrc = new ConfigCapMaxVrc();
            vrc.Guid = max.Guid;
            vrc.SystemName = max.Guid.ToString();
            vrc.SiteId = NextHelper.NextMaxSiteVRCorDGW(existedItems, ApplicationTypes.MAX_VoiceGW, 256);
            vrc.HostName = NextHelper.NextMaxVrc(existedItems.OfType<ConfigCapMaxVrc>()).ToString();
            vrc.BaseIP = NextHelper.GetMaxRFSiteMask(IPAddress.Parse(vrc.HostName));
            vrc.Port = Constants.C_PORT_VOICE_GATEWAY;
            // The display name is the resource text plus a space plus the site ID.
            vrc.Name = Resources.Cfg_VoiceGW + " " + vrc.SiteId;
            return vrc;
        }

        /// <summary>
        /// NextMaxVRCorDGWAddr takes no arguments, so the reset address does not depend on other
        /// elements. SetDefaultsCapMaxDgw uses the same helper.
        /// </summary>
        public static Action<ConfigCapMaxElement> SetDefaultsCapMaxVrc
        {
            get
            {
                return x =>
                {
                    x.HostName = NextHelper.NextMaxVRCorDGWAddr().ToString();
                    x.Port = Constants.C_PORT_VOICE_GATEWAY;
                };
            }
        }

        public static Func<int, bool> LicenseCheckCapMaxVrc => LicenseChecker.CanAddCapMaxElement;

        #endregion



        #region CapMaxDgw

        /// <summary>
        /// Follows the same steps as CreateCapMaxVrc, but passes the data gateway type to the
        /// site-ID helper and considers only existing ConfigCapMaxDgw items for the host name.
        /// </summary>
        public static ConfigCapMaxDgw CreateCapMaxDgw(List<ConfigCapMaxElement> existedItems, ConfigCapMax max)
        {
            var tc = new ConfigCapMaxDgw();

            tc.Guid = max.Guid;
            tc.SystemName = max.Guid.ToString();
            tc.SiteId = NextHelper.NextMaxSiteVRCorDGW(existedItems, ApplicationTypes.MAX_DataGW, 277);
            tc.HostName = NextHelper.NextMaxDgw(existedItems.OfType<ConfigCapMaxDgw>()).ToString();
            tc.BaseIP = NextHelper.GetMaxRFSiteMask(IPAddress.Parse(tc.HostName));
            tc.Port = Constants.C_PORT_DATA_GATEWAY;
            tc.Name = Resources.Cfg_DataGW + " " + tc.SiteId;

            return tc;
        }

        public static Action<ConfigCapMaxElement> SetDefaultsCapMaxDgw
        {
            get
            {
                return x =>
                {
                    x.HostName = NextHelper.NextMaxVRCorDGWAddr().ToString();
                    x.Port = Constants.C_PORT_DATA_GATEWAY;
                };
            }
        }

        public static Func<int, bool> LicenseCheckCapMaxDgw => LicenseChecker.CanAddCapMaxElement;

        #endregion



        #region CapMaxRFSite

        /// <summary>
        /// A plain element tagged as an RF site router. Its site ID and address both come from the
        /// full list of existing elements, and BaseIP is derived from the address, which
        /// CreateCapMaxPeer later relies on.
        /// </summary>
        public static ConfigCapMaxElement CreateCapMaxRfSite(List<ConfigCapMaxElement> existedItems, ConfigCapMax max)
        {
            var rf = new ConfigCapMaxElement();

            rf.Guid = max.Guid;
            rf.SystemName = max.Guid.ToString();
            rf.SystemType = ApplicationTypes.MAX_RFSiteRouter;
            rf.SiteId = NextHelper.NextMaxRFSiteId(existedItems);
            rf.HostName = NextHelper.NextMaxRFSiteAddr(existedItems).ToString();
            rf.BaseIP = NextHelper.GetMaxRFSiteMask(IPAddress.Parse(rf.HostName));
            rf.Name = NextHelper.GenerateMAXElementName(rf);

            return rf;
        }

        /// <summary>
        /// RF sites have nothing to reset; the delegate leaves its argument unchanged.
        /// </summary>
        public static Action<ConfigCapMaxElement> SetDefaultsCapMaxRfSite
        {
            get
            {
                return x =>
                {
                };
            }
        }

        public static Func<int, bool> LicenseCheckCapMaxRfSite => LicenseChecker.CanAddCapMaxElement;

        #endregion



        #region CapMaxPeer

        /// <summary>
        /// Peer IDs are chosen only among peers already on the same site, so the same ID can appear
        /// on different sites. The address is built from the site's BaseIP and the new peer ID, so
        /// the site must have BaseIP set, as CreateCapMaxRfSite does.
        /// </summary>
        public static ConfigCapMaxPeer CreateCapMaxPeer(ConfigCapMaxElement site, List<ConfigCapMaxPeer> existedItems)
        {
            var result = new ConfigCapMaxPeer();
            var peerId = NextHelper.NextCapMaxPeerId(existedItems.Where(x => x.SiteId == site.SiteId).ToList());
            result.Name = NextHelper.GetPeerDefaultName((int)peerId, (int)site.SiteId);
            result.PeerId = peerId;
            result.HostName = NextHelper.NextMaxPeerAddr(site.BaseIP, peerId).ToString();
            result.SiteId = site.SiteId;
            // Guid and SystemName are copied from the site, which ties the peer to the same parent
            // system.
            result.Guid = site.Guid;
            result.SystemName = site.SystemName;
            return result;
        }

        /// <summary>
        /// Leaves its argument unchanged.
        /// </summary>
        public static Action<ConfigCapMaxElement> SetDefaultsCapMaxPeer
        {
            get => x => { };
        }

        public static Func<int, bool> LicenseCheckCapMaxPeer => LicenseChecker.CanAddCapMaxElement;

        #endregion

        #region Watch

        /// <summary>
        /// The nested ClientConfig = { ... } initializer assigns into the ClientConfig object the
        /// constructor already created rather than replacing it. The name counts only
        /// EnterprisePlus items, while the address considers every item in the list.
        /// </summary>
        public static ConfigHealthSystem CreatePmEnterprise(List<ConfigHealthSystem> existedPmEnterpriseItems)
        {
            return new ConfigHealthSystem
            {
                AppType = HealthAppType.EnterprisePlus,
                EnterpriseName = NextHelper.NextDefaultSystemName(Resources.Cfg_Default_HealthEnterprisePlusName,
                                                                  existedPmEnterpriseItems
                                                                         .Where(x => x.AppType == HealthAppType.EnterprisePlus)
                                                                         .Select(x => x.EnterpriseName)),
                ClientConfig =
                    {
                        Address = NextHelper.NextIp(existedPmEnterpriseItems.Select(x => x.ClientConfig.Address)).ToString(),
                        Port = Constants.C_DEFAULT_HEALTH_PORT_ENTERPRISE,
                        SubscribeHealthData = true
                    }
            };
        }

        public static Action<ConfigHealthSystem> SetDefaultsPmEnterprise
        {
            get
            {
                return x =>
                {
                    x.ClientConfig.Port = Constants.C_DEFAULT_HEALTH_PORT_ENTERPRISE;
                };
            }
        }

        /// <summary>
        /// Returns true for every count.
        /// </summary>
        public static Func<int, bool> LicenseCheckPmWatch => count => true;

        /// <summary>
        /// Mirrors CreatePmEnterprise but uses the Watch performance monitor type, its name
        /// resource and its port.
        /// </summary>
        public static ConfigHealthSystem CreatePmWatch(List<ConfigHealthSystem> existedPmWatchItems)
        {
            return new ConfigHealthSystem
            {
                AppType = HealthAppType.WatchPerformanceMonitor,
                EnterpriseName = NextHelper.NextDefaultSystemName(Resources.Cfg_Default_HealthWPMName,
                                                                  existedPmWatchItems
                                                                         .Where(x => x.AppType == HealthAppType.WatchPerformanceMonitor)
                                                                         .Select(x => x.EnterpriseName)),
                ClientConfig =
                    {
                        Address = NextHelper.NextIp(existedPmWatchItems.Select(x => x.ClientConfig.Address)).ToString(),
                        Port = Constants.C_DEFAULT_HEALTH_PORT_WATCH,
                        SubscribeHealthData = true
                    }
            };
        }

        public static Action<ConfigHealthSystem> SetDefaultsPmWatch
        {
            get
            {
                return x =>
                {
                    x.ClientConfig.Port = Constants.C_DEFAULT_HEALTH_PORT_WATCH;
                };
            }
        }

        public static Func<int, bool> LicenseCheckPmEnterprise => count => true;

        #endregion

        /// <summary>
        /// The first matching case wins. ConfigCapMaxPeer and ConfigCapMaxTc are passed where a
        /// ConfigCapMaxElement is expected, so they are matched before the general
        /// ConfigCapMaxElement case; otherwise they would be routed by SystemType. A null argument
        /// or an unlisted type matches no case, and nothing is changed.
        /// </summary>
        public static void SetDefault(ConfigBase c)
        {
            switch (c)
            {
                case ConfigHealthSystem h:
                    // A health system whose AppType is neither of these two is left unchanged.
                    if (h.AppType == HealthAppType.WatchPerformanceMonitor)
                        SetDefaultsPmWatch(h);
                    else if (h.AppType == HealthAppType.EnterprisePlus)
                        SetDefaultsPmEnterprise(h);
                    break;
                case ConfigCapMax m:
                    SetDefaultsCapMax(m);
                    break;
                case ConfigCapMaxPeer mp:
                    SetDefaultsCapMaxPeer(mp);
                    break;
                case ConfigCapMaxTc mtc:
                    SetDefaultsCapMaxTc(mtc);
                    break;
                case ConfigCapMaxElement me:
                    // A plain element is dispatched by SystemType; any other SystemType falls
                    // through with no change.
                    switch (me.SystemType)
                    {
                        case ApplicationTypes.MAX_VoiceGW:
                            SetDefaultsCapMaxVrc(me);
                            break;
                        case ApplicationTypes.MAX_DataGW:
                            SetDefaultsCapMaxDgw(me);
                            break;
                        case ApplicationTypes.MAX_SystemTrunkController:
                            // Trunk-controller elements that are not ConfigCapMaxTc instances get
                            // the same fixed host and port.
                            SetDefaultsCapMaxTc(me);
                            break;
                        case ApplicationTypes.MAX_RFSiteRouter:
                            SetDefaultsCapMaxRfSite(me);
                            break;
                    }
                    break;
                case ConfigSwiftAgent s:
                    SetDefaultsSwiftAgent(s);
                    break;
                case ConfigSystemGeneric g:
                    SetDefaultsSysGen(g);
                    break;
                case ConfigSystemGenericPeer gp:
                    SetDefaultsSysGenPeer(gp);
                    break;
                case ConfigSystemGenericSite gs:
                    SetDefaultsSysGenSite(gs);
                    break;
            }
        }
    }
}
