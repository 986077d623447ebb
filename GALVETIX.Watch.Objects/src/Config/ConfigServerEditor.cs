/*
 * Changes a ConfigServer snapshot in place: each method reads or alters the collections of the
 * instance given to the constructor. Radio and group aliases sit in RadioNames and GroupNames
 * under an AliasKey whose OwnerId ties the alias to a system, so removing a system also removes
 * the aliases it owns. Each Add method for CapMax systems and elements, repeaters, remote agents
 * and health clients first runs its CanAdd check and throws InvalidOperationException if that
 * check fails. It then fills in defaults from ConfigServer helpers and appends the new entry.
 * GetNextRadio and GetNextGroup only build a proposed alias, and the caller passes its values to
 * AddRadio or AddGroup to store it.
 */
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Aliasing;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace GALVETIX.Watch.Objects.Config
{
    /// <summary>
    /// Helper class for modifying a snapshot of the configuration server.
    /// </summary>
    public class ConfigServerEditor
    {
        /// <summary>
        /// The snapshot that every method edits. The editor holds this reference, so each change is
        /// visible through the caller's ConfigServer.
        /// </summary>
        private readonly ConfigServer m_config;

        /// <summary>
        /// A null config is rejected at once, so no other member needs to check m_config.
        /// </summary>
        public ConfigServerEditor(ConfigServer config)
        {
            if (config == null) throw new ArgumentNullException("config");
            m_config = config;
        }

        #region Radios

        /// <summary>
        /// True when no radio alias uses this key yet. AddRadio does not check for this itself, so
        /// callers test here first.
        /// </summary>
        public bool CanAddRadio(AliasKey key)
        {
            return !m_config.RadioNames.ContainsKey(key);
        }

        /// <summary>
        /// Proposes the next number as the highest Id among all radio keys, of any owner, plus one,
        /// or 1 when there are none. With Ids 3 and 7 present the result is 8, and the name is
        /// Resources.Cfg_Info_Radio formatted with 8. The key's owner is Guid.Empty, and nothing is
        /// added to the config.
        /// </summary>
        public ConfigRadioAlias GetNextRadio()
        {
            uint id = (uint)(m_config.RadioNames.Any() ? m_config.RadioNames.Keys.Max(x => x.Id) : 0);
            ++id;
            string name = string.Format(Resources.Cfg_Info_Radio, id);
            return new ConfigRadioAlias(new AliasKey(Guid.Empty,id), name, "");
        }

        /// <summary>
        /// Builds the key from guid and id and stores the new alias under it. The guid becomes the
        /// key's OwnerId, which RemoveAliases later matches on.
        /// </summary>
        public ConfigRadioAlias AddRadio(Guid guid, uint id, string name, string details)
        {
            AliasKey key = new AliasKey(guid, id);
            ConfigRadioAlias alias = new ConfigRadioAlias(key, name, details);
            m_config.RadioNames.Add(key, alias);
            return alias;
        }

        public void RemoveRadio(AliasKey key)
        {
            m_config.RadioNames.Remove(key);
        }

        #endregion

        #region Groups

        /// <summary>
        /// Same test as CanAddRadio, applied to GroupNames.
        /// </summary>
        public bool CanAddGroup(AliasKey key)
        {
            return !m_config.GroupNames.ContainsKey(key);
        }

        /// <summary>
        /// Uses the same numbering as GetNextRadio but over GroupNames, so Ids 1, 2 and 5 give 6.
        /// The alias is built from Guid.Empty and the id, and it is not stored.
        /// </summary>
        public ConfigGroupAlias GetNextGroup()
        {
            uint id = (uint)(m_config.GroupNames.Any() ? m_config.GroupNames.Keys.Max(x => x.Id) : 0);
            ++id;
            string name = string.Format(Resources.Cfg_Info_Group, id);
            return new ConfigGroupAlias(Guid.Empty, id, name, "");
        }

        public ConfigGroupAlias AddGroup(Guid guid, uint id, string name, string details)
        {
            AliasKey key = new AliasKey(guid, id);
            ConfigGroupAlias alias = new ConfigGroupAlias(key, name, details);
            m_config.GroupNames.Add(key, alias);
            return alias;
        }

        public void RemoveGroup(AliasKey key)
        {
            m_config.GroupNames.Remove(key);
        }

        #endregion

        #region Systems

        /// <summary>
        /// Removes every group and radio alias whose key has OwnerId equal to id. Matching keys are
        /// gathered into a list and removed in a second pass, so neither collection changes while
        /// it is being enumerated. Aliases with any other owner, Guid.Empty included, stay in
        /// place.
        /// </summary>
        private void RemoveAliases(Guid id)
        {
            //Delete all aliases
            var groups = new List<AliasKey>();
            foreach (var kv in m_config.GroupNames)
            {
                if (id.Equals(kv.Key.OwnerId))
                {
                    groups.Add(kv.Key);
                }
            }
            foreach (var key in groups)
            {
                m_config.GroupNames.Remove(key);
            }

            var radios = new List<AliasKey>();
            foreach (var kv in m_config.RadioNames)
            {
                if (id.Equals(kv.Key.OwnerId))
                {
                    radios.Add(kv.Key);
                }
            }
            foreach (var key in radios)
            {
                m_config.RadioNames.Remove(key);
            }
        }

        /// <summary>
        /// Removes the aliases owned by a specific system. Aliases whose owner is Guid.Empty, which
        /// is the owner that GetNextRadio and GetNextGroup give, are left in place.
        /// </summary>
        private void RemoveAllNotSystemWideAliases()
        {
            var groups = new List<AliasKey>();

            foreach (var kv in m_config.GroupNames)
            {
                if (!Guid.Empty.Equals(kv.Key.OwnerId))
                {
                    groups.Add(kv.Key);
                }
            }
            foreach (var key in groups)
            {
                m_config.GroupNames.Remove(key);
            }

            var radios = new List<AliasKey>();
            foreach (var kv in m_config.RadioNames)
            {
                if (!Guid.Empty.Equals(kv.Key.OwnerId))
                {
                    radios.Add(kv.Key);
                }
            }
            foreach (var key in radios)
            {
                m_config.RadioNames.Remove(key);
            }
        }

        /// <summary>
        /// Clears the generic systems, CapMax systems and remote agents together, then drops the
        /// aliases owned by a specific system.
        /// </summary>
        public void RemoveAllSystems()
        {
            // Health clients are left as they are here; RemoveAllHealthClients clears those.
            m_config.SystemsGeneric.Clear();
            m_config.CapMaxs.Clear();
            m_config.SwiftAgents.Clear();
            RemoveAllNotSystemWideAliases();
        }

        #endregion

        #region CapMax

        /// <summary>
        /// Always succeeds with an empty message, so the check in AddMax never fails.
        /// </summary>
        public bool CanAddMax(out string errorText)
        {
            errorText = string.Empty;
            return true;
        }

        public ConfigCapMax AddMax()
        {
            string error;
            if (!CanAddMax(out error))
            {
                throw new InvalidOperationException(error);
            }

            return DoAddMax();
        }

        /// <summary>
        /// Public method that skips CanAddMax. The name comes from NextDefaultSystemName, given the
        /// default CapMax name and the names already in CapMaxs. The system is stamped with
        /// DateTimeEx.Now and then appended.
        /// </summary>
        public ConfigCapMax DoAddMax()
        {
            ConfigCapMax system =
                new ConfigCapMax(
                    ConfigServer.NextDefaultSystemName(Resources.Cfg_Default_MAXName,
                                                          m_config.CapMaxs.Select(x => x.Name)),
                                                          DateTimeEx.Now);
            m_config.CapMaxs.Add(system);
            return system;
        }

        /// <summary>
        /// Removes every CapMax with a matching Guid, then the aliases owned by that id. An id that
        /// matches no system removes nothing from CapMaxs but still clears aliases it owns.
        /// </summary>
        public void RemoveCapMax(Guid id)
        {
            m_config.CapMaxs.RemoveAll(x => x.Guid == id);
            RemoveAliases(id);
        }

        public bool CanAddMAXElement(out string errorText)
        {
            errorText = string.Empty;
            return true;
        }

        /// <summary>
        /// Builds an element of the given type for max. The element shares max's Guid, which is
        /// later used to find its parent through GetCapMax, and uses that Guid's text as
        /// SystemName. SiteId and HostName are chosen by type, BaseIP comes from HostName, and the
        /// name is generated only after those fields are set. The element is appended to the CapMax
        /// that m_config returns for max.Guid.
        /// </summary>
        public ConfigCapMaxElement AddMAXElement(ConfigCapMax max, ApplicationTypes type)
        {
            string error;
            if (!CanAddMAXElement(out error))
            {
                throw new InvalidOperationException(error);
            }

            ConfigCapMaxElement element = new ConfigCapMaxElement();
            element.Guid = max.Guid;
            element.SystemName = max.Guid.ToString();
            element.SystemType = type;
            // RF site routers get the next RF site id. The two gateway types each call
            // NextMaxSiteVRCorDGW with their own type and a fixed number, 256 or 277. Every other
            // type uses NextMaxSiteOrApp.
            if (type == ApplicationTypes.MAX_RFSiteRouter)
            {
                element.SiteId = m_config.NextMaxRFSiteId(max);
            }
            else if (type == ApplicationTypes.MAX_SystemTrunkController)
            {
                // Fixed ID for the STC
                element.SiteId = 250;
            }
            else if (type == ApplicationTypes.MAX_VoiceGW)
            {
                element.SiteId = m_config.NextMaxSiteVRCorDGW(max, ApplicationTypes.MAX_VoiceGW, 256);
            }
            else if (type == ApplicationTypes.MAX_DataGW)
            {
                element.SiteId = m_config.NextMaxSiteVRCorDGW(max, ApplicationTypes.MAX_DataGW, 277);
            }
            else
            {
                element.SiteId = m_config.NextMaxSiteOrApp(max);
            }

            // Fixed address for the STC
            if (type == ApplicationTypes.MAX_SystemTrunkController)
            {
                element.HostName = "172.20.36.1";
            }
            else if (type == ApplicationTypes.MAX_VoiceGW || type == ApplicationTypes.MAX_DataGW)
            {
                // Voice and data gateways take their address from the same NextMaxVRCorDGWAddr
                // sequence.
                element.HostName = m_config.NextMaxVRCorDGWAddr(max).ToString();
            }
            else
            {
                // Every other type, RF site routers included, uses the RF site address sequence.
                element.HostName = m_config.NextMaxRFSiteAddr(max).ToString();
            }
            // IPAddress.Parse succeeds here because every branch above sets HostName to an IP
            // literal, either the fixed STC address or the ToString of an IPAddress.
            element.BaseIP = ConfigServer.GetMaxRFSiteMask(IPAddress.Parse(element.HostName));
            element.Name = m_config.GenerateMAXElementName(element);

            m_config.GetCapMax(max.Guid).Elements.Add(element);
            return element;
        }

        public void RemoveMaxElement(ConfigCapMaxElement element)
        {
            // Removes every element and every peer of the owning CapMax whose SiteId matches. Any
            // entry that shares this SiteId goes too, not only this instance. The owner is looked
            // up by element.Guid for each of the two lists.
            m_config.GetCapMax(element.Guid)
                    .Elements.RemoveAll(x => x.SiteId == element.SiteId);
            m_config.GetCapMax(element.Guid)
                    .Peers.RemoveAll(x => x.SiteId == element.SiteId);
        }

        #endregion

        #region Repeater

        public bool CanAddRepeater(out string errorText)
        {
            errorText = string.Empty;
            return true;
        }

        public ConfigSystemGeneric AddRepeater()
        {
            string error;
            if (!CanAddRepeater(out error))
            {
                throw new InvalidOperationException(error);
            }

            return DoAddRepeater();
        }

        /// <summary>
        /// Wraps a repeater station whose port and IP come from m_config's next defaults. It has a
        /// fixed PeerId of 110, Remote monitoring and a name unique among the existing generic
        /// system names. Like DoAddMax, it skips the CanAdd check.
        /// </summary>
        public ConfigSystemGeneric DoAddRepeater()
        {
            // Create generic system
            ConfigSystemGeneric system =
                new ConfigSystemGeneric(
                    new StationInfoMototrboRepeater
                        {
                            LocalPort = m_config.NextDefaultRepeaterPort(),
                            PeerId = 110,
                            HostName = m_config.NextDefaultRepeaterIP().ToString(),
                            Name = ConfigServer.NextDefaultSystemName(Resources.Cfg_Default_RepeaterName,
                                                                      m_config.SystemsGeneric.Select(x => x.Config.Name)),
                            MonitoringLevel = MonitoringLevel.Remote
                        },
                    DateTimeEx.Now);
            m_config.SystemsGeneric.Add(system);
            return system;
        }

        /// <summary>
        /// Follows the same steps as RemoveCapMax: first the system list, then the aliases owned by
        /// the id.
        /// </summary>
        public void RemoveRepeater(Guid id)
        {
            m_config.SystemsGeneric.RemoveAll(x => x.Guid == id);
            RemoveAliases(id);
        }

        #endregion

        #region Swift

        public bool CanAddSwift(out string errorText)
        {
            errorText = string.Empty;
            return true;
        }

        public ConfigSwiftAgent AddSwift()
        {
            string error;
            if (!CanAddSwift(out error))
            {
                throw new InvalidOperationException(error);
            }

            return DoAddSwift();
        }

        /// <summary>
        /// Chooses a name that is unique among the agents, then an address one step past the
        /// highest existing agent address.
        /// </summary>
        public ConfigSwiftAgent DoAddSwift()
        {
            string newName = ConfigServer.NextDefaultSystemName(Resources.Cfg_Default_RemoteStationName,
                                                                m_config.SwiftAgents.Select(x => x.Name));

            // Starts from the address with value 0 and replaces it with each agent Hostname that
            // parses as an IP and for which CompareIPAddress(ip, max) is true. Hostnames that are
            // not IP literals are skipped.
            IPAddress max = new IPAddress(0);
            // Use the next IP from the highest ip address
            foreach (var agent in m_config.SwiftAgents)
            {
                IPAddress ip;
                if (IPAddress.TryParse(agent.Hostname, out ip))
                {
                    if (m_config.CompareIPAddress(ip, max))
                    {
                        max = ip;
                    }
                }
            }

            string newIp;
            if (m_config.CompareIPAddress(new IPAddress(1), max))
            {
                newIp = IPAddress.Parse("192.168.0.100").ToString();
            }
            else
            {
                newIp = ConfigServer.IncrementIPAddress(max).ToString();
            }

            // A new random Guid identifies the agent, and RemoveSwift and RemoveAliases match on
            // it. Port 8002 and the Monitored level are fixed defaults.
            ConfigSwiftAgent system =
                new ConfigSwiftAgent(
                    Guid.NewGuid(),
                    newName,
                    newIp,
                    8002,
                    MonitoringLevel.Monitored,
                    null,
                    null,
                    null,
                    DateTimeEx.Now);

            m_config.SwiftAgents.Add(system);
            return system;
        }

        public void RemoveSwift(Guid id)
        {
            m_config.SwiftAgents.RemoveAll(x => x.Guid == id);
            RemoveAliases(id);
        }

        #endregion

        #region Health

        /// <summary>
        /// Always true. The message is null here, while the CapMax, repeater and remote agent
        /// checks give an empty string.
        /// </summary>
        public bool CanAddHealthEnterprisePlus(out string errorText)
        {
            errorText = null;
            return true;
        }

        public ConfigHealthSystem AddHealthEnterprisePlus()
        {
            string error;
            if (!CanAddHealthEnterprisePlus(out error))
            {
                throw new InvalidOperationException(error);
            }

            // The name is unique only among EnterprisePlus clients. The address comes from NextIp
            // over the addresses of enabled clients of every type, so addresses of disabled
            // clients are not taken into account. The port is fixed at 4017.
            ConfigHealthSystem client = new ConfigHealthSystem();
            client.AppType = HealthAppType.EnterprisePlus;
            client.EnterpriseName = ConfigServer.NextDefaultSystemName(Properties.Resources.Cfg_Default_HealthEnterprisePlusName,
                m_config.Health.ClientsConfig.Where(x => x.AppType == HealthAppType.EnterprisePlus).Select(x=> x.EnterpriseName));
            client.ClientConfig.Address =
                ConfigServer.NextIp(m_config.Health.ClientsConfig.Where(x => x.ClientConfig.Enabled).Select(x => x.ClientConfig.Address).ToList()).ToString();
            client.ClientConfig.Port = 4017;
            
            m_config.Health.ClientsConfig.Add(client);
            return client;
        }

        public bool CanAddHealthWPM(out string errorText)
        {
            errorText = null;
            return true;
        }

        public ConfigHealthSystem AddHealthWPM()
        {
            string error;
            if (!CanAddHealthWPM(out error))
            {
                throw new InvalidOperationException(error);
            }

            // Same steps as AddHealthEnterprisePlus for the performance monitor type: names are
            // unique among those clients, and the port is 4018.
            ConfigHealthSystem client = new ConfigHealthSystem();
            client.AppType = HealthAppType.WatchPerformanceMonitor;
            client.EnterpriseName = ConfigServer.NextDefaultSystemName(Properties.Resources.Cfg_Default_HealthWPMName,
                m_config.Health.ClientsConfig.Where(x => x.AppType == HealthAppType.WatchPerformanceMonitor).Select(x => x.EnterpriseName));
            client.ClientConfig.Address =
                ConfigServer.NextIp(m_config.Health.ClientsConfig.Where(x => x.ClientConfig.Enabled).Select(x => x.ClientConfig.Address).ToList()).ToString();
            client.ClientConfig.Port = 4018;
            
            m_config.Health.ClientsConfig.Add(client);
            return client;
        }

        /// <summary>
        /// Passes the call to the check for the client's type. Any other AppType returns false with
        /// an "Invalid app type" message instead of throwing.
        /// </summary>
        public bool CanAddHealthClient(ConfigHealthSystem obj, out string error)
        {
            switch (obj.AppType)
            {
                case HealthAppType.EnterprisePlus:
                    return CanAddHealthEnterprisePlus(out error);
                case HealthAppType.WatchPerformanceMonitor:
                    return CanAddHealthWPM(out error);

                default:
                    error = string.Format("Invalid app type {0}", obj.AppType);
                    return false;
            }
        }

        /// <summary>
        /// Unlike CanAddHealthClient, an unsupported type throws a plain Exception here.
        /// </summary>
        public ConfigHealthSystem AddHealthClient(HealthAppType type)
        {
            switch (type)
            {
                case HealthAppType.EnterprisePlus:
                    return AddHealthEnterprisePlus();
                case HealthAppType.WatchPerformanceMonitor:
                    return AddHealthWPM();

                default:
                    throw new Exception(string.Format("Invalid app type {0}", type));
            }
        }

        public void RemoveHealthClient(ConfigHealthSystem health)
        {
            // Removes the first entry in ClientsConfig equal to health under that list's equality.
            m_config.Health.ClientsConfig.Remove(health);
        }

        public void RemoveAllHealthClients()
        {
            m_config.Health.ClientsConfig.Clear();
        }

        #endregion
    }
}
