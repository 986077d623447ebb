/*
 * Checks licensing for a maximum-capacity system. TestSerial hands the serial to
 * LicenseChecker.IsSerialValidForCapMax, and TestCount accepts every call without touching the
 * token. Result returns the token given at construction.
 */
using System;
using GALVETIX.Shared.Monitoring.License;

namespace GALVETIX.Watch.Objects.License
{
    public class MaxSystemLicenseChecker : ILicenseChecker
    {
        private VisitResult m_token;

        public MaxSystemLicenseChecker(VisitResult token)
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
            return true;
        }

        public bool TestSerial(string serial)
        {
            return LicenseChecker.IsSerialValidForCapMax(serial);
        }
    }
}
