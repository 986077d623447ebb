/*
 * Checks licensing for a master repeater. TestCount passes the token's IncrementSystemCount result
 * to LicenseChecker.CanAddRepeater, the same count test as PeerLicenseChecker, while TestSerial
 * uses the master-repeater serial check.
 */
using System;
using GALVETIX.Shared.Monitoring.License;

namespace GALVETIX.Watch.Objects.License
{
    public class RepeaterSystemLicenseChecker : ILicenseChecker
    {
        VisitResult m_token;

        /// <summary>
        /// Rejecting null lets TestCount use m_token unchecked.
        /// </summary>
        public RepeaterSystemLicenseChecker(VisitResult token)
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
            return LicenseChecker.CanAddRepeater(m_token.IncrementSystemCount());
        }


        public bool TestSerial(string serial)
        {
            return LicenseChecker.IsSerialValidForMasterRepeater(serial);
        }
    }
}
