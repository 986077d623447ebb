/*
 * Checks only the self config's name. base.SetSelf hands this visitor to the config's Accept, so
 * the matching Visit runs for the self config while m_validated is still false, and DoValidate
 * flags a blank name. SetSelf then sets m_validated, after which every Visit override returns at
 * once.
 */
namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    using Mototrbo.CapMax;
    using Mototrbo.SwiftAgent;
    using Mototrbo.SystemGeneric;

    public class ValidationName : ValidationConfigVisitor
    {
        /// <summary>
        /// False only until SetSelf finishes; after that, visits of other configs are ignored.
        /// </summary>
        private bool m_validated;

        public override void Visit(ConfigSystemGeneric c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        public override void Visit(ConfigSystemGenericSite c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        public override void Visit(ConfigSystemGenericPeer c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        public override void Visit(ConfigSwiftAgent c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        public override void Visit(ConfigCapMax c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        public override void Visit(ConfigCapMaxElement c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        public override void Visit(ConfigCapMaxTc c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        public override void Visit(ConfigCapMaxVrc c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        public override void Visit(ConfigCapMaxDgw c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        /// <summary>
        /// RF sites arrive through this separate method and forward to the matching base method.
        /// </summary>
        public override void VisitCapMaxRfSite(ConfigCapMaxElement c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.VisitCapMaxRfSite(c);
            DoValidate(c.Name);
        }

        public override void Visit(ConfigCapMaxPeer c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.Name);
        }

        /// <summary>
        /// Health systems are checked by EnterpriseName instead of Name.
        /// </summary>
        public override void Visit(GALVETIX.Watch.Objects.Config.Health.ConfigHealthSystem c)
        {
            if (!Check(c)) return;
            if (m_validated) return;

            base.Visit(c);
            DoValidate(c.EnterpriseName);
        }

        private void DoValidate(string name)
        {
            // Null, empty and whitespace-only names such as "  " all set NameEmpty on the existing
            // Result.
            if (string.IsNullOrWhiteSpace(name))
                Result.Error = ValidationErrorCode.NameEmpty;
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);
            // Set after base.SetSelf so that the self visit still runs its check.
            m_validated = true;
        }
    }
}
