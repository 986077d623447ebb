/*
 * SetSelf keeps the site under validation and flags a SiteId above 20 as out of range. Each
 * visited site that passes Check and has the same application and site ID then replaces Result
 * with a duplicate error naming that site. Without a stored site, visits report nothing.
 */
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationSystemGenericSiteDuplication : ValidationConfigVisitor
    {
        private ConfigSystemGenericSite m_self;

        public ValidationSystemGenericSiteDuplication()
        {
            // Enabled so that sites marked deleted also take part in the comparison below.
            CheckDeleted = true;
        }

        public override void Visit(ConfigSystemGenericSite c)
        {
            if (!Check(c))
            {
                return;
            }

            base.Visit(c);

            if (m_self == null)
            {
                return;
            }

            if (m_self.ApplicationId == c.ApplicationId && m_self.SiteId == c.SiteId)
            {
                // If either site is marked deleted, the deleted variant is chosen, so a clash with
                // a removed site is reported separately from a clash with a live one.
                Result = new(
                    m_self.MarkedAsDeleted || c.MarkedAsDeleted
                        ? ValidationErrorCode.SystemGenericSiteIdDuplicatedDeleted
                        : ValidationErrorCode.SystemGenericSiteIdDuplicated, c);
            }
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            if (ConfigSystemGenericSite == null)
            {
                return;
            }

            m_self = ConfigSystemGenericSite;

            if (ConfigSystemGenericSite.SiteId > 20)
            {
                Result.Error = ValidationErrorCode.SystemGenericSiteIdOutOfRange;
            }
        }
    }
}
