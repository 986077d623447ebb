/*
 * Checks licensing for a remote agent. TestCount passes the token's IncrementSystemCount result to
 * LicenseChecker.CanAddAgent, and TestSerial applies the agent serial check.
 */
using System;
using GALVETIX.Shared.Monitoring.License;

namespace GALVETIX.Watch.Objects.License
{
    public class RemoteAgentLicenseChecker : ILicenseChecker
    {
        VisitResult m_token;

        /// <summary>
        /// The parameterless form counts on a VisitResult created here instead of one passed in by
        /// the caller.
        /// </summary>
        public RemoteAgentLicenseChecker()
        {
            m_token = new VisitResult();
        }

        public RemoteAgentLicenseChecker(VisitResult token)
        {
            if (token == null)
            {
                throw new ArgumentNullException(nameof(token));
            }
            m_token = token;
        }

        public VisitResult Result => m_token;

        public bool TestCount()
        {
            return LicenseChecker.CanAddAgent(m_token.IncrementSystemCount());
        }

        public bool TestSerial(string serial)
        {
            return LicenseChecker.IsSerialValidForAgent(serial);
        }
    }
}
