/*
 * Collects identifiers, names and Wids for the system, site, peer and slot levels of one data
 * object and its ancestors, and turns them into keys. Each Visit override writes only its own
 * level's fields, so the object of a level that is visited last wins. IsSys, IsSite, IsPeer and
 * IsSlot classify depth by which ids are set. RetrCallKey and PartialMototrboKey are built on
 * first read and then cached, so every Visit must happen before either one is read.
 */
using System;

using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    public class KeyVisitor : DataVisitor
    {
        private Guid? m_sysId;
        private int? m_siteId;
        private int? m_peerId;
        private int? m_slotId;

        private bool m_isRoipSwift;
        private Guid? m_pmId; // MNIS part of Partial Subscription only
       
        private WatchKey m_sysWid;
        private WatchKey m_siteWid;
        private WatchKey m_peerWid;
        private WatchKey m_slotWid;
        private string m_sysName;
        private string m_siteName;
        private string m_peerName;
        private string m_slotName;

        private RetrCallKey m_retrKey;
        private PartialMototrboKey m_result;

        public WatchKey SysWid => m_sysWid;

        public WatchKey SiteWid => m_siteWid;

        public WatchKey PeerWid => m_peerWid;

        public WatchKey SlotWid => m_slotWid;

        public Guid? SysId => m_sysId;

        public int? SiteId => m_siteId;

        public int? PeerId => m_peerId;

        public int? SlotId => m_slotId;

        /// <summary>
        /// Each level needs every id above it. A peer visit sets both the peer id and the site id,
        /// so visiting only a system and a peer already gives IsPeer.
        /// </summary>
        public bool IsSys => m_sysId is not null && m_siteId is null && m_peerId is null && m_slotId is null;
        public bool IsSite => m_sysId is not null && m_siteId is not null && m_peerId is null && m_slotId is null;
        public bool IsPeer => m_sysId is not null && m_siteId is not null && m_peerId is not null && m_slotId is null;
        public bool IsSlot => m_sysId is not null && m_siteId is not null && m_peerId is not null && m_slotId is not null;

        public bool IsRoipSwift => m_isRoipSwift;
        public string SysName => m_sysName;

        public string SiteName => m_siteName;

        public string PeerName => m_peerName;
        public string SlotName => m_slotName;

        /// <summary>
        /// A RoIP Swift system is keyed by its system id alone, so system G gives (G, 0, 0, 0).
        /// Otherwise all four ids are needed: G, site 2, peer 101 and slot 1 give (G, 2, 101, 1),
        /// and any missing id gives RetrCallKey.Empty. Site and peer are cast to uint, and slot is
        /// cast to byte.
        /// </summary>
        public RetrCallKey RetrCallKey => m_retrKey ??=
                                              m_isRoipSwift
                                                ? m_sysId is not null
                                                     ? new(m_sysId.Value, 0, 0, 0)
                                                     : RetrCallKey.Empty
                                                : m_sysId is not null && m_siteId is not null && m_peerId is not null && m_slotId is not null
                                                    ? new(m_sysId.Value, (uint)m_siteId.Value, (uint)m_peerId.Value, (byte)m_slotId.Value)
                                                    : RetrCallKey.Empty;

        public KeyVisitor()
        {
        }

        /// <summary>
        /// Unlike RetrCallKey, passes each id as it is and leaves missing levels null, so it can
        /// describe a key at any depth.
        /// </summary>
        public PartialMototrboKey PartialMototrboKey =>
            m_result ??= new
                            (m_sysId,
                             m_siteId is null ? null : (uint)m_siteId,
                             m_peerId is null ? null : (uint)m_peerId,
                             m_slotId is null ? null : (uint)m_slotId,
                             m_isRoipSwift,
                             m_pmId);

        public override void Visit(SystemGeneric obj)
        {
            base.Visit(obj);
            m_sysName = obj.State.Name;
            m_sysId = obj.Info.Id;
            m_sysWid = obj.Wid;
        }

        public override void Visit(CapMax obj)
        {
            base.Visit(obj);
            m_sysName = obj.State.Name;
            m_sysId = obj.Info.Id;
            m_sysWid = obj.Wid;
         }

        public override void Visit(RoIPSwiftAgent obj)
        {
            base.Visit(obj);
            m_sysName = obj.State.Name;
            m_sysId = obj.Id;
            m_sysWid = obj.Wid;
            // Marks the system as RoIP Swift, which switches RetrCallKey to its system-only form.
            m_isRoipSwift = true;
        }

        /// <summary>
        /// Also takes the site id from the peer, so the peer's site is known even when no site
        /// object is visited.
        /// </summary>
        public override void Visit(MototrboPeer obj)
        {
            base.Visit(obj);
            m_peerName = obj.State.Name;
            m_peerId = obj.PeerId;
            m_peerWid = obj.Wid;
            m_siteId = obj.SiteId;
        }

        public override void Visit(MototrboRepeater obj)
        {
            base.Visit(obj);
            m_peerName = obj.State.Name;
            m_peerId = obj.PeerId;
            m_peerWid = obj.Wid;
            m_siteId = obj.SiteId;
        }

        public override void Visit(SiteLE obj)
        {
            base.Visit(obj);
            m_siteName = obj.State.Name;
            m_siteId = obj.Id;
            m_siteWid = obj.Wid;
        }

        public override void Visit(CapMaxRfSite obj)
        {
            base.Visit(obj);
            m_siteName = obj.State.Name;
            m_siteId = obj.Id;
            m_siteWid = obj.Wid;
        }

        public override void Visit(RepeaterSlot obj)
        {
            base.Visit(obj);
            m_slotId = obj.Id;
            m_slotWid = obj.Wid;
        }

        /// <summary>
        /// Treated as the site level: its id, name and Wid fill the site fields.
        /// </summary>
        public override void Visit(CapMaxElement obj)
        {
            base.Visit(obj);
            m_siteName = obj.State.Name;
            m_siteId = obj.Id;
            m_siteWid = obj.Wid;
        }

        public override void Visit(RepeaterVirtual obj)
        {
            base.Visit(obj);
            m_peerName = obj.State.Name;
            m_siteId = obj.SiteId;
            m_peerId = obj.PeerId;
            m_peerWid = obj.Wid;
        }
    }
}
