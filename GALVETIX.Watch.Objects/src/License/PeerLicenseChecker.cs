/*
 * Checks licensing for a peer repeater. Each TestCount call invokes IncrementSystemCount on the
 * token and passes the result to LicenseChecker.CanAddRepeater, while TestSerial uses the
 * peer-repeater serial check.
 */
using System;
using GALVETIX.Shared.Monitoring.License;

namespace GALVETIX.Watch.Objects.License
{
    public class PeerLicenseChecker : ILicenseChecker
    {
        VisitResult m_token;

        public PeerLicenseChecker(VisitResult token)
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
            // Two calls invoke IncrementSystemCount twice on the same token.
            return LicenseChecker.CanAddRepeater(m_token.IncrementSystemCount());
        }


        public bool TestSerial(string serial)
        {
            return LicenseChecker.IsSerialValidForPeerRepeater(serial);
        }
    }
}
