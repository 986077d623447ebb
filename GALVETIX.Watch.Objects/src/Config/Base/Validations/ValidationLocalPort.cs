/*
 * Detects another config that reuses the self config's local port, covering generic systems, Swift
 * agents, CapMax systems and CapMax TC and VRC elements. SetSelf records the self local port and
 * range-checks it. Each Visit passes the visited config's local port to DoValidate.
 */
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationLocalPort : ValidationConfigVisitor
    {
        private int? m_localPort;

        public override void Visit(ConfigSystemGeneric c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            DoValidate(c, c.Config.LocalPort);
        }

        public override void Visit(ConfigSwiftAgent c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            DoValidate(c, c.LocalPort);
        }

        public override void Visit(ConfigCapMax c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            // A CapMax system's Port is treated as its local port here.
            DoValidate(c, c.Port);
        }

        public override void Visit(ConfigCapMaxTc c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            DoValidate(c, c.LocalPort);
        }

        public override void Visit(ConfigCapMaxVrc c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            DoValidate(c, c.LocalPort);
        }

        public void DoValidate(ConfigBase c, int localPort)
        {
            if (!m_localPort.HasValue)
                return;

            // A self local port of 0 never counts as a duplicate: self 0 against visited 0 passes,
            // while self 5060 against visited 5060 fails.
            if (m_localPort != 0 && m_localPort == localPort)
                Result = new ValidationResult(ValidationErrorCode.LocalPortDuplicated, c);
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            if (ConfigSystemGeneric != null)
                m_localPort = ConfigSystemGeneric.Config.LocalPort;

            if (ConfigSwiftAgent != null)
                m_localPort = ConfigSwiftAgent.LocalPort;

            if (ConfigCapMaxTc != null)
                m_localPort = ConfigCapMaxTc.LocalPort;

            if (ConfigCapMaxVrc != null)
                m_localPort = ConfigCapMaxVrc.LocalPort;

            // This is checked last, so it wins over any earlier assignment.
            if (ConfigCapMax != null)
                m_localPort = ConfigCapMax.Port;

            if (!m_localPort.HasValue)
                return;

            // The range is 0 to 65535, unlike connection ports, which start at 1; -1 or 65536 sets
            // LocalPortOutOfRange.
            if (m_localPort < 0 || m_localPort > 65535)
                Result.Error = ValidationErrorCode.LocalPortOutOfRange;
        }
    }
}
