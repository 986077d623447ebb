/*
 * Caches lookups between watch keys and system, site, peer and slot identifiers, so a key can be
 * found from its ids and the ids from a key. AddWid with a KeyVisitor fans out to one overload per
 * level flag set on it. Each overload fills forward maps (ids to key), reverse maps (key to ids,
 * names and visitor) and per-system site or peer name indexes. Every insert uses TryAdd, so the
 * first registration for a key wins and later duplicates are ignored. The getters then read these
 * maps and return defaults or empty copies when nothing matches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Spec
{
    /// <summary>
    /// This class is used to speed up searching of Wid on client side when want get Wid by systemId, etc...
    /// </summary>
    /// <remarks>
    /// The responsibility of this class is store wid and systemId, siteId, peerId
    /// </remarks>
    public class WidsCache
    {
        #region Fields

        /// <summary>
        /// Stores {key, keysobj} for WID
        /// </summary>
        private readonly ConcurrentDictionary<WatchKey, KeyVisitor> m_keys =
            new ConcurrentDictionary<WatchKey, KeyVisitor>();

        /// <summary>
        /// Stores {key, name} for WID
        /// </summary>
        private readonly ConcurrentDictionary<WatchKey, string> m_names = new ConcurrentDictionary<WatchKey, string>();

        /// <summary>
        /// Per system key, the names of its sites keyed by site id; the site overload fills it and
        /// GetSitesForSystem reads it.
        /// </summary>
        private readonly ConcurrentDictionary<WatchKey, ConcurrentDictionary<int, string>> m_siteInSystem =
            new ConcurrentDictionary<WatchKey, ConcurrentDictionary<int, string>>();
        /// <summary>
        /// Per system key, the names of its peers keyed by (siteId, peerId); the peer overload
        /// fills it and GetPeersForSystem reads it.
        /// </summary>
        private readonly ConcurrentDictionary<WatchKey, ConcurrentDictionary<(int siteId, int peerId), string>>
            m_peerInSystem =
                new ConcurrentDictionary<WatchKey,
                    ConcurrentDictionary<(int siteId, int peerId), string>>();


        /// <summary>
        /// Stores {key, (system, site, peer, slot identifiers)} for WID
        /// </summary>
        private readonly ConcurrentDictionary<WatchKey, System.ValueTuple<Guid,int?,int?,int?>> m_ids =
            new ConcurrentDictionary<WatchKey, System.ValueTuple<Guid, int?, int?, int?>>();

        /// <summary>
        /// Stores {system identifier, system wid} pairs for wid
        /// </summary>
        private readonly ConcurrentDictionary<Guid, WatchKey> m_systemWids = new ConcurrentDictionary<Guid, WatchKey>();

        /// <summary>
        /// Stores {(system identifier, site identifier), site wid} pairs for wid
        /// </summary>
        private readonly ConcurrentDictionary<(Guid systemId, int siteId), WatchKey> m_siteWids =
            new ConcurrentDictionary<(Guid systemId, int siteId), WatchKey>();

        /// <summary>
        /// Stores {(system identifier, site identifier, peer identifier), peer wid} pairs for wid
        /// </summary>
        private readonly ConcurrentDictionary<(Guid systemId, int siteId, int peerId), WatchKey> m_peerWids =
            new ConcurrentDictionary<(Guid systemId, int siteId, int peerId), WatchKey>();

        /// <summary>
        /// Stores {(system identifier, site identifier, peer identifier, slot identifier), slot wid} pairs for wid
        /// </summary>
        private readonly ConcurrentDictionary<(Guid systemId, int siteId, int peerId, int slotId), WatchKey> m_slotWids =
            new ConcurrentDictionary<(Guid systemId, int siteId, int peerId, int slotId), WatchKey>();

        /// <summary>
        /// Generic system configs keyed by system key; AddWid fills it from the SpecificationItem
        /// and GetAllSysGeneric reads it.
        /// </summary>
        private readonly ConcurrentDictionary<WatchKey, ConfigSystemGeneric> m_sysGeneric =
            new ConcurrentDictionary<WatchKey, ConfigSystemGeneric>();

        #endregion

        /// <summary>
        /// Creates a new instance of Wids Cache
        /// </summary>
        public WidsCache()
        { }

        /// <summary>
        /// Empties the key, name, per-system index and id maps, so later AddWid calls can register
        /// those keys again instead of TryAdd keeping the old entries.
        /// </summary>
        public void Clear()
        {
            m_keys.Clear();
            m_names.Clear();
            m_siteInSystem.Clear();
            m_peerInSystem.Clear();
            m_ids.Clear();
            m_systemWids.Clear();
            m_siteWids.Clear();
            m_peerWids.Clear();
            m_slotWids.Clear();
        }

        /// <summary>
        /// Adds wids for every level described by the keys
        /// </summary>
        /// <param name="keys">Keys of the object</param>
        /// <param name="item">Specification item of the object</param>
        public void AddWid(KeyVisitor keys, SpecificationItem item)
        {
            // The level flags are checked independently, so one visitor can register several
            // levels; for a peer whose IsSys and IsSite flags are also set, the system, site and
            // peer keys are each added. Each .Value throws InvalidOperationException if a flag is
            // set but its matching id is null.
            if (keys.IsSys)
            {
                AddWid(keys.SysWid, keys.SysId.Value, keys);
            }
            if (keys.IsSite)
            {
                AddWid(keys.SiteWid, keys.SysId.Value, keys.SiteId.Value, keys);
            }
            if (keys.IsPeer)
            {
                AddWid(keys.PeerWid, keys.SysId.Value, keys.SiteId.Value, keys.PeerId.Value, keys);
            }
            if (keys.IsSlot)
            {
                AddWid(keys.SlotWid, keys.SysId.Value, keys.SiteId.Value, keys.PeerId.Value, keys.SlotId.Value, keys);
            }

            // Only a ConfigSystemGeneric config is recorded, under the system key; TryAdd keeps
            // the first one seen for each system.
            if (item.Config is ConfigSystemGeneric sysG)
            {
                m_sysGeneric.TryAdd(keys.SysWid, sysG);
            }
        }

        public void AddWid(WatchKey wid, Guid systemId, KeyVisitor keys)
        {
            // The system level maps the key to the system name and to ids with site, peer and slot
            // left null, and GetKeysFor returns those nulls as they are.
            m_keys.TryAdd(wid, keys);
            m_names.TryAdd(wid, keys.SysName);
            m_systemWids.TryAdd(systemId, wid);
            m_ids.TryAdd(wid, (systemId, null, null, null));
        }

        public void AddWid(WatchKey wid, Guid systemId, int siteId, KeyVisitor keys)
        {
            m_keys.TryAdd(wid, keys);
            m_siteWids.TryAdd((systemId, siteId), wid);
            m_ids.TryAdd(wid, (systemId, siteId, null, null));
            m_names.TryAdd(wid, keys.SiteName);

            // The site name also goes into the per-system index under keys.SysWid, not under the
            // wid argument; the inner dictionary is created when the first site of that system is
            // seen.
            if (m_siteInSystem.TryGetValue(keys.SysWid, out var siteInSystem))
            {
                siteInSystem.TryAdd(siteId, keys.SiteName);
            }
            else
            {
                var newSiteInSys = new ConcurrentDictionary<int, string>();
                newSiteInSys.TryAdd(siteId, keys.SiteName);
                m_siteInSystem.TryAdd(keys.SysWid, newSiteInSys);
            }
        }

        public void AddWid(WatchKey wid, Guid systemId, int siteId, int peerId, KeyVisitor keys)
        {
            m_keys.TryAdd(wid, keys);
            m_peerWids.TryAdd((systemId, siteId, peerId), wid);
            m_ids.TryAdd(wid, (systemId, siteId, peerId, null));
            m_names.TryAdd(wid, keys.PeerName);

            // Indexed per system in the same way as sites, but keyed by (siteId, peerId) so that
            // peer ids can repeat across sites.
            if (m_peerInSystem.TryGetValue(keys.SysWid, out var peerInSystem))
            {
                peerInSystem.TryAdd((siteId, peerId), keys.PeerName);
            }
            else
            {
                var newPeerInSys = new ConcurrentDictionary<(int siteId, int peerId), string>();
                newPeerInSys.TryAdd((siteId, peerId), keys.PeerName);
                m_peerInSystem.TryAdd(keys.SysWid, newPeerInSys);
            }
        }

        public void AddWid(WatchKey wid, Guid systemId, int siteId, int peerId, int slotId, KeyVisitor keys)
        {
            // Slots get no name and no per-system index, so GetNameForWid returns an empty string
            // for a slot key.
            m_keys.TryAdd(wid, keys);
            m_slotWids.TryAdd((systemId, siteId, peerId, slotId), wid);
            m_ids.TryAdd(wid, (systemId, siteId, peerId, slotId));
        }

        public WatchKey GetWidFor(Guid systemId, int? siteId = null, int? peerId = null, int? slotId = null)
        {
            WatchKey wid;

            // Picks the most specific level whose ids are all supplied; a slotId without a peerId
            // is ignored, so (sys, site 3, peer null, slot 1) looks up the site map. On a miss,
            // TryGetValue leaves wid at WatchKey's default value.
            if ((slotId.HasValue) && (peerId.HasValue) && (siteId.HasValue))
            {
                m_slotWids.TryGetValue((systemId, siteId.Value, peerId.Value, slotId.Value), out wid);

                return wid;
            }

            if ((peerId.HasValue) && (siteId.HasValue))
            {
                m_peerWids.TryGetValue((systemId, siteId.Value, peerId.Value), out wid);

                return wid;
            }

            if (siteId.HasValue)
            {
                m_siteWids.TryGetValue((systemId, siteId.Value), out wid);

                return wid;
            }

            m_systemWids.TryGetValue(systemId, out wid);

            return wid;
        }

        public (Guid, int?, int?, int?) GetKeysFor(WatchKey wid)
        {
            if (!m_ids.TryGetValue(wid, out var value))
            {
                // An unknown key returns zeros, while a known system key returns nulls for site,
                // peer and slot, so callers can tell the two apart by HasValue.
                return (Guid.Empty, 0, 0, 0);
            }

            return value;
        }

        public Dictionary<int, string> GetSitesForSystem(WatchKey systemWid)
        {
            if (m_siteInSystem.TryGetValue(systemWid, out var sitesInSy) && sitesInSy != null)
            {
                // Returns a new Dictionary copy that callers can change without touching the
                // cache; an unknown system gives an empty one.
                return sitesInSy.ToDictionary(pair => pair.Key, pair => pair.Value);
            }
            return new Dictionary<int, string>();
        }

        public Dictionary<(int siteId, int peerId), string> GetPeersForSystem(WatchKey systemWid)
        {
            if (m_peerInSystem.TryGetValue(systemWid, out var peersInSy) && peersInSy != null)
            {
                // Returns a copy, as GetSitesForSystem does, keyed by (siteId, peerId).
                return peersInSy.ToDictionary(pair => pair.Key, pair => pair.Value);
            }

            return new Dictionary<(int siteId, int peerId), string>();
        }

        /// <summary>
        /// Gets object name by its Wid
        /// </summary>
        /// <param name="wid">Wid of the object</param>
        /// <returns>Name of the object, or empty string when not found</returns>
        public string GetNameForWid(WatchKey wid)
        {
            return !m_names.TryGetValue(wid, out var value) ? string.Empty : value;
        }

        public KeyVisitor GetAllInfoWid(WatchKey wid)
        {
            // Null when the key was never registered at any level.
            if (!m_keys.TryGetValue(wid, out var value))
            {
                return null;
            }
            return value;
        }

        public Dictionary<WatchKey, ConfigSystemGeneric> GetAllSysGeneric()
        {
            // Returns a snapshot copy of the generic configs.
            return m_sysGeneric.ToDictionary(el => el.Key, el => el.Value);
        }
    }
}
