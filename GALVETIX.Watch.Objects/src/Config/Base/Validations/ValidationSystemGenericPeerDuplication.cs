/*
 * Detects generic-system peers that share the application, site and peer ID of the peer given to
 * SetSelf. The constructor enables CheckDeleted, and the result code separates matches where
 * either peer is marked deleted.
 */
using System;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationSystemGenericPeerDuplication : ValidationConfigVisitor
    {
        private uint? m_peerId;
        private Guid? m_applicationId;
        private int? m_siteId;
        private bool? m_deleted;

        public ValidationSystemGenericPeerDuplication()
        {
            CheckDeleted = true;
        }

        public override void Visit(ConfigSystemGenericPeer c)
        {
            if (!Check(c))
            {
                return;
            }

            base.Visit(c);

            // m_peerId stays null until SetSelf has found a generic peer, so no comparison happens
            // before then.
            if (!m_peerId.HasValue)
            {
                return;
            }

            if (m_applicationId == c.ApplicationId && m_siteId == c.SiteId && m_peerId == c.PeerId)
            {
                // If either the own peer or the visited one is marked deleted, the
                // deleted-duplicate code is used; for example, own peer deleted and visited peer
                // live gives SystemGenericPeerIdDuplicatedDeleted.
                Result = new(
                    m_deleted == true || c.MarkedAsDeleted
                        ? ValidationErrorCode.SystemGenericPeerIdDuplicatedDeleted
                        : ValidationErrorCode.SystemGenericPeerIdDuplicated, c);
            }
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            if (ConfigSystemGenericPeer == null)
            {
                return;
            }

            // An ID above 16777215 sets the range error, but its values are still recorded for the
            // duplicate check.
            if (ConfigSystemGenericPeer.PeerId > 16777215u)
            {
                Result = new(ValidationErrorCode.PeerIdOutOfRange);
            }

            m_peerId = ConfigSystemGenericPeer.PeerId;
            m_siteId = ConfigSystemGenericPeer.SiteId;
            m_applicationId = ConfigSystemGenericPeer.ApplicationId;
            m_deleted = ConfigSystemGenericPeer.MarkedAsDeleted;
        }
    }
}
