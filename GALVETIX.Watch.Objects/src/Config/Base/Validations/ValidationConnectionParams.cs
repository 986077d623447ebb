/*
 * Detects another connection config that uses the same host and port as the self config, across
 * generic systems, Swift agents, health systems and CapMax TC, VRC and DGW elements. SetSelf reads
 * the self host and port from whichever typed property is set and range-checks them. Each Visit
 * reads the visited config's pair, and DoValidate compares it with the stored one.
 */
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public class ValidationConnectionParams : ValidationConfigVisitor
    {
        private string m_host;
        private int? m_port;

        public override void Visit(ConfigSystemGeneric c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            DoValidate(c, c.Config.HostName, c.Config.Port);
        }

        public override void Visit(ConfigSwiftAgent c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            DoValidate(c, c.Hostname, c.Port);
        }

        public override void Visit(ConfigHealthSystem c)
        {
            if (!Check(c)) return;

            base.Visit(c);
            DoValidate(c, c.ClientConfig.Address, c.ClientConfig.Port);
        }

        public override void Visit(ConfigCapMaxTc c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            DoValidate(c, c.HostName, c.Port);
        }

        public override void Visit(ConfigCapMaxVrc c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            DoValidate(c, c.HostName, c.Port);
        }

        public override void Visit(ConfigCapMaxDgw c)
        {
            if (!Check(c))
                return;

            base.Visit(c);
            DoValidate(c, c.HostName, c.Port);
        }

        private void DoValidate(ConfigBase config, string hostName, int port)
        {
            // m_port stays null until SetSelf has found a supported self type, which also covers
            // the self visit made inside base.SetSelf.
            if (!m_port.HasValue)
                return;

            // The host comparison is ordinal and case-sensitive, so "srv" and "SRV" on the same
            // port do not match.
            if (hostName == m_host && port == m_port)
                Result = new ValidationResult(ValidationErrorCode.ConnectionParametersDuplicated, config);
        }

        public override void SetSelf(ConfigBase c)
        {
            base.SetSelf(c);

            if (ConfigSystemGeneric != null)
            {
                m_host = ConfigSystemGeneric.Config.HostName;
                m_port = ConfigSystemGeneric.Config.Port;
            }

            if (ConfigSwiftAgent != null)
            {
                m_host = ConfigSwiftAgent.Hostname;
                m_port = ConfigSwiftAgent.Port;
            }

            if (ConfigHealthSystem != null)
            {
                m_host = ConfigHealthSystem.ClientConfig.Address;
                m_port = ConfigHealthSystem.ClientConfig.Port;
            }

            // Later blocks overwrite earlier ones, so if several typed properties are set, the
            // last one here decides the stored pair.
            if (ConfigCapMaxTc != null)
            {
                m_host = ConfigCapMaxTc.HostName;
                m_port = ConfigCapMaxTc.Port;
            }

            if (ConfigCapMaxVrc != null)
            {
                m_host = ConfigCapMaxVrc.HostName;
                m_port = ConfigCapMaxVrc.Port;
            }

            if (ConfigCapMaxDgw != null)
            {
                m_host = ConfigCapMaxDgw.HostName;
                m_port = ConfigCapMaxDgw.Port;
            }

            if (!m_port.HasValue)
                return;

            // Valid ports are 1 to 65535: 0 or 70000 sets PortOutOfRange.
            if (m_port < 1 || m_port > 65535)
                Result.Error = ValidationErrorCode.PortOutOfRange;

            // This is checked after the port, so a self with both a bad port and an empty host
            // ends with HostEmpty.
            if (string.IsNullOrWhiteSpace(m_host))
                Result.Error = ValidationErrorCode.HostEmpty;
        }
    }
}
