/*
 * SetSelf records the CapMax peer under validation and flags a PeerId above 21 as out of range.
 * Each visited peer that passes Check and has the same system name, site and peer ID then sets a
 * duplicate result naming that peer. Before SetSelf, or without a CapMax peer, visits report
 * nothing.
 */
namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationCapMaxPeerId : ValidationConfigVisitor
    {
        private uint? m_peerId;
        private uint? m_siteId;
        private string m_applicationId;

        public override void Visit(Mototrbo.CapMax.ConfigCapMaxPeer c)
        {
            if (!Check(c))
            {
                return;
            }

            base.Visit(c);

            if (!m_peerId.HasValue || m_applicationId != c.SystemName
                || m_siteId != c.SiteId || m_peerId != c.PeerId)
            {
                return;
            }

            Result = new(ValidationErrorCode.CapMaxPeerIdDuplicated, c);
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            if (ConfigCapMaxPeer == null)
            {
                return;
            }

            // The range error is set, but the values are still stored, so the duplicate check
            // still runs for this peer.
            if (ConfigCapMaxPeer.PeerId > 21u)
            {
                Result = new(ValidationErrorCode.CapMaxPeerIdOutOfRange);
            }

            m_peerId = ConfigCapMaxPeer.PeerId;
            m_siteId = ConfigCapMaxPeer.SiteId;
            m_applicationId = ConfigCapMaxPeer.SystemName;
        }
    }
}
