/*
 * Checks a peer ID against an upper limit of 16777215, for both a generic system's own config and
 * generic peers, writing PeerIdOutOfRange into the existing Result. Once SetSelf has run,
 * m_validated makes every later visit return early, so only visits made before SetSelf are
 * checked.
 */
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationSystemGenericPeerRange : ValidationConfigVisitor
    {
        private bool m_validated = false;

        public override void Visit(ConfigSystemGeneric c)
        {
            if (!Check(c) || m_validated)
            {
                return;
            }

            base.Visit(c);

            DoValidate(c.Config.PeerId);
        }

        public override void Visit(ConfigSystemGenericPeer c)
        {
            if (!Check(c) || m_validated)
            {
                return;
            }

            base.Visit(c);

            DoValidate(c.PeerId);
        }

        private void DoValidate(uint peerId)
        {
            if (peerId > 16777215u)
            {
                Result.Error = ValidationErrorCode.PeerIdOutOfRange;
            }
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            m_validated = true;
        }
    }
}
