/*
 * Flags a generic system whose privacy type is All but whose key list is null or empty, setting
 * SystemGenericPrivacyEmpty on the existing Result. After SetSelf runs, m_validated stops any
 * later visit from checking.
 */
using System.Linq;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationSystemGenericPrivacyEmpty : ValidationConfigVisitor
    {
        private bool m_validated = false;

        public override void Visit(ConfigSystemGeneric c)
        {
            if (!Check(c) || m_validated)
            {
                return;
            }

            base.Visit(c);

            if (c.Config.Privacy.PrivacyType == PrivacyTypes.All &&
                (c.Config.Privacy.PrivacyKeys == null || !c.Config.Privacy.PrivacyKeys.Any()))
            {
                Result.Error = ValidationErrorCode.SystemGenericPrivacyEmpty;
            }
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            m_validated = true;
        }
    }
}
