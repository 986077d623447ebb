/*
 * Flags another CapMax peer whose base IP and host name both match the self peer's, reporting
 * CapMaxHostNameDuplicated.
 */
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationCapMaxHostNameUnique : ValidationConfigVisitor
    {
        private ConfigCapMaxPeer m_self;
        public override void Visit(ConfigCapMaxPeer other)
        {
            if (!Check(other))
                return;

            base.Visit(other);

            // This is still null during the self visit inside base.SetSelf, so the self peer is
            // not compared with itself.
            if (m_self == null)
                return;

            if (Equals(other.BaseIP, m_self.BaseIP) && other.HostName == m_self.HostName)
                Result = new ValidationResult(ValidationErrorCode.CapMaxHostNameDuplicated, other);
        }
        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            if (ConfigCapMaxPeer == null)
                return;

            m_self = ConfigCapMaxPeer;
        }
    }
}
