/*
 * Checks RF site routers only: SetSelf flags a router whose host name equals its own base IP text,
 * and each visited router in the same system is flagged if it repeats the self router's host name
 * or base IP.
 */
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.EngineMirroredObjects;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationCapMaxIp : ValidationConfigVisitor
    {
        private ConfigCapMaxElement m_self;

        public override void VisitCapMaxRfSite(ConfigCapMaxElement c)
        {
            if (!Check(c))
                return;

            if (c.SystemType != ApplicationTypes.MAX_RFSiteRouter)
                return;

            // This is null during the self visit and when the self config is not a router, so
            // nothing is compared then.
            if (m_self == null)
                return;

            if (m_self.SystemName == c.SystemName && m_self.HostName == c.HostName)
                Result = new ValidationResult(ValidationErrorCode.CapMaxRFSiteRouterIPDuplicated, c);

            // This runs after the host name check, so when both values match, this error replaces
            // the first one.
            if (m_self.SystemName == c.SystemName && m_self.BaseIP.Equals(c.BaseIP))
                Result = new ValidationResult(ValidationErrorCode.CapMaxRFSiteBaseIpDuplicated, c);
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            if (ConfigCapMaxElement == null || ConfigCapMaxElement.SystemType != ApplicationTypes.MAX_RFSiteRouter)
                return;

            m_self = ConfigCapMaxElement;

            // Host name is compared with the base IP's text form; when they are equal,
            // CapMaxRFSiteIpEqual is set with no duplicate config.
            if (m_self.HostName == m_self.BaseIP.ToString())
                Result = new ValidationResult(ValidationErrorCode.CapMaxRFSiteIpEqual);
        }
    }
}
