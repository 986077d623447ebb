/*
 * Builds a partial MOTOTRBO key and a RetrCallKey from ids that the typed Visit overrides copy out
 * of parent items. The walker passed to the constructor drives the visits. Each key property runs
 * the walker on its first read, then builds its key from the collected fields and caches it. Get
 * supplies a walker that makes every parent accept this visitor in sequence.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.Rest.Helper;
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    /// <summary>
    /// Collects the system, site, peer and slot ids from a chain of parent items. A later visit
    /// overwrites the value set by an earlier one, so the order of the parents decides which id
    /// wins.
    /// </summary>
    public class ChannelKeyVisitor : DataVisitor
    {
        private Guid? m_sysId;
        private int? m_siteId;
        private int? m_peerId;
        private int? m_slotId;
        private bool m_isRoipSwift;
        private Guid? m_pmId;

        /// <summary>
        /// Result and RetrKey call this with the visitor itself. If it is null, the keys are built
        /// from whatever fields are already set.
        /// </summary>
        private Action<ChannelKeyVisitor> m_walker;
        private PartialMototrboKey m_result;
        private RetrCallKey m_retrKey;

        public ChannelKeyVisitor(Action<ChannelKeyVisitor> walker)
        {
            m_walker = walker;
        }

        /// <summary>
        /// The lambda captures the parents sequence, so the sequence is only enumerated when a key
        /// property is first read, not when Get is called.
        /// </summary>
        public static ChannelKeyVisitor Get(IEnumerable<IData> parents) => new ChannelKeyVisitor(x =>
        {
            foreach (var d in parents)
            {
                d.Accept(() => x);
            }
        });

        public PartialMototrboKey Result
        {
            get
            {
                if (m_result == null)
                {
                    m_walker?.Invoke(this);
                    // Ids that were never visited stay null in the key, and present ids are cast
                    // from int to uint, so a site id of 5 becomes 5u.
                    m_result = new PartialMototrboKey(m_sysId,
                        m_siteId == null ? default(uint?) : (uint)m_siteId,
                        m_peerId == null ? default(uint?) : (uint)m_peerId,
                        m_slotId == null ? default(uint?) : (uint)m_slotId,
                        m_isRoipSwift, m_pmId);
                }

                return m_result;
            }
        }

        public RetrCallKey RetrKey
        {
            get
            {
                if (m_retrKey == null)
                {
                    m_walker?.Invoke(this);
                    // A RoIP Swift agent is keyed by its system id alone, with zeros for site,
                    // peer and slot. Otherwise all four ids must have been visited, because
                    // reading .Value on a null id throws InvalidOperationException.
                    m_retrKey = m_isRoipSwift ?
                        new RetrCallKey(m_sysId.Value, 0, 0, 0) :
                        new RetrCallKey(m_sysId.Value, (uint)m_siteId.Value, (uint)m_peerId.Value, (byte)m_slotId.Value);
                }

                return m_retrKey;
            }
        }

        #region Visitor Implementation

        public override void Visit(MototrboPeer obj)
        {
            base.Visit(obj);

            m_peerId = obj.PeerId;
            m_siteId = obj.SiteId;
        }

        public override void Visit(MototrboRepeater obj)
        {
            base.Visit(obj);

            m_peerId = obj.PeerId;
            m_siteId = obj.SiteId;
        }

        public override void Visit(RepeaterSlot obj)
        {
            base.Visit(obj);

            m_slotId = obj.Id;
        }

        public override void Visit(SiteLE obj)
        {
            base.Visit(obj);

            m_siteId = obj.Id;
        }

        public override void Visit(SystemGeneric obj)
        {
            base.Visit(obj);

            m_sysId = obj.Info.Id;
        }

        public override void Visit(CapMax obj)
        {
            base.Visit(obj);

            m_sysId = obj.Info.Id;
        }

        public override void Visit(CapMaxElement obj)
        {
            base.Visit(obj);

            m_siteId = obj.Id;
        }

        public override void Visit(RepeaterVirtual obj)
        {
            base.Visit(obj);

            m_siteId = obj.SiteId;
            m_peerId = obj.PeerId;
        }
        
        public override void Visit(RoIPSwiftAgent obj)
        {
            base.Visit(obj);

            m_sysId = obj.Id;
            // Marks the chain as RoIP Swift, which switches RetrKey to its system-id-only form.
            m_isRoipSwift = true;
        }
        #endregion
    }
}
