/*
 * Keeps site ids unique within a system across four CapMax kinds: RF site routers, VRC, TC and DGW
 * configs. SetSelf range-checks the self config's site id and stores the config in the field for
 * its kind. Each visit then compares the visited config's system name and site id against every
 * stored field and records the error code named for the kind it clashed with. The VRC, TC and DGW
 * visits compare against the other three kinds but not their own, while the RF site visit compares
 * against all four.
 */
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.EngineMirroredObjects;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationCapMaxSiteIdDuplicated : ValidationConfigVisitor
    {
        private ConfigCapMaxVrc m_vrc;
        private ConfigCapMaxTc m_tc;
        private ConfigCapMaxDgw m_dgv;
        /// <summary>
        /// Set only when the self element is an RF site router.
        /// </summary>
        private ConfigCapMaxElement m_site;

        public override void Visit(ConfigCapMaxVrc vrc)
        {
            if (!Check(vrc))
                return;

            // The fields are still null while base.SetSelf visits the self config, so nothing can
            // match it then.
            base.Visit(vrc);

            // Example: a self TC in system "A" with site 5 and a visited VRC in "A" with site 5
            // give CapMaxTcSiteIdDuplicated with the VRC as the duplicate; the same VRC in system
            // "B" passes.
            if (m_tc != null && vrc.SystemName == m_tc?.SystemName &&
                vrc.SiteId == m_tc?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxTcSiteIdDuplicated, vrc);

            if (m_dgv != null && vrc.SystemName == m_dgv?.SystemName &&
                vrc.SiteId == m_dgv?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxDgwSiteIdDuplicated, vrc);

            if (m_site != null && vrc.SystemName == m_site?.SystemName &&
                vrc.SiteId == m_site?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxRFSiteSiteIdDuplicated, vrc);
        }

        public override void Visit(ConfigCapMaxTc tc)
        {
            if (!Check(tc))
                return;

            base.Visit(tc);

            if (m_vrc != null && tc.SystemName == m_vrc?.SystemName &&
                tc.SiteId == m_vrc?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxVrcSiteIdDuplicated, tc);

            if (m_dgv != null && tc.SystemName == m_dgv?.SystemName &&
                tc.SiteId == m_dgv?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxDgwSiteIdDuplicated, tc);

            if (m_site != null && tc.SystemName == m_site?.SystemName &&
                tc.SiteId == m_site?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxRFSiteSiteIdDuplicated, tc);
        }
        public override void Visit(ConfigCapMaxDgw dgw)
        {
            if (!Check(dgw))
                return;

            base.Visit(dgw);

            if (m_vrc != null && dgw.SystemName == m_vrc?.SystemName &&
                dgw.SiteId == m_vrc?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxVrcSiteIdDuplicated, dgw);

            if (m_tc != null && dgw.SystemName == m_tc?.SystemName &&
                dgw.SiteId == m_tc?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxTcSiteIdDuplicated, dgw);

            if (m_site != null && dgw.SystemName == m_site?.SystemName &&
                dgw.SiteId == m_site?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxRFSiteSiteIdDuplicated, dgw);
        }

        /// <summary>
        /// No base call and no router type check are made here, so any element passed to this visit
        /// is compared.
        /// </summary>
        public override void VisitCapMaxRfSite(ConfigCapMaxElement rfSite)
        {
            if (!Check(rfSite))
                return;

            if (m_dgv != null && rfSite.SystemName == m_dgv?.SystemName &&
                rfSite.SiteId == m_dgv?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxDgwSiteIdDuplicated, rfSite);

            if (m_vrc != null && rfSite.SystemName == m_vrc?.SystemName &&
                rfSite.SiteId == m_vrc?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxVrcSiteIdDuplicated, rfSite);

            if (m_tc != null && rfSite.SystemName == m_tc?.SystemName &&
                rfSite.SiteId == m_tc?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxTcSiteIdDuplicated, rfSite);

            // This is the one same-kind comparison: an RF site against the self RF site.
            if (m_site != null && rfSite.SystemName == m_site?.SystemName &&
                rfSite.SiteId == m_site?.SiteId)
                Result = new ValidationResult(ValidationErrorCode.CapMaxRFSiteSiteIdDuplicated, rfSite);
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            // Each kind is tested on its own, so a self that fills more than one typed property is
            // range-checked and stored once per kind.
            if (ConfigCapMaxElement != null && ConfigCapMaxElement.SystemType == ApplicationTypes.MAX_RFSiteRouter)
            {
                // The range is checked before storing, and the error is written onto the current
                // Result; a later duplicate match replaces that Result with a new
                // ValidationResult.
                ValidateSelf(ConfigCapMaxElement);
                m_site = ConfigCapMaxElement;
            }

            if (ConfigCapMaxVrc != null)
            {
                ValidateSelf(ConfigCapMaxVrc);
                m_vrc = ConfigCapMaxVrc;
            }

            if (ConfigCapMaxDgw != null)
            {
                ValidateSelf(ConfigCapMaxDgw);
                m_dgv = ConfigCapMaxDgw;
            }
            
            if (ConfigCapMaxTc != null)
            {
                ValidateSelf(ConfigCapMaxTc);
                m_tc = ConfigCapMaxTc;
            }
        }

        public void ValidateSelf(ConfigCapMaxElement el)
        {
            // Allowed site ids are 1 to 1023 inclusive: 0 and 1024 set CapMaxSiteIdOutOfRange,
            // while 1 and 1023 pass.
            if (el.SiteId < 1 || el.SiteId > 1023) Result.Error = ValidationErrorCode.CapMaxSiteIdOutOfRange;
        }
    }
}
