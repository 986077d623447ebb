/*
 * Checks the licence gates against the process-wide LicenseInfo. With no licence loaded every
 * check refuses. With a count-type AllowToControlAgents feature of 2, checkers sharing one
 * VisitResult token admit two systems and refuse the third.
 */
using GALVETIX.License;
using GALVETIX.Shared.Monitoring.License;
using GALVETIX.Watch.Objects.License;
using Xunit;

namespace GALVETIX.Tests.Objects
{
    public class LicenseCheckerTests
    {
        [Fact]
        public void WithoutLicence_NothingMayBeAdded()
        {
            LicenseInfo.Load(null);

            Assert.False(LicenseChecker.CanAddConsole(0));
            Assert.False(new RemoteAgentLicenseChecker().TestCount());
            Assert.False(LicenseChecker.CanAddCapMaxElement(0));
        }

        [Fact]
        public void SharedToken_CountsEverySystemItAdmits()
        {
            var info = new LicenseInfo();
            info.Features[LicenseFeaturesV2.AllowToControlAgents.Name] = new FeatureParams { Value = true, DataType = FeatureDataTypes.Count, Count = 2 };
            LicenseInfo.Load(info);
            // LicenseInfo is process-wide, so finally reloads null and leaves no licence behind
            // for the next test.
            try
            {
                var token = new VisitResult();

                Assert.True(new RemoteAgentLicenseChecker(token).TestCount());
                Assert.True(new RemoteAgentLicenseChecker(token).TestCount());
                Assert.False(new RemoteAgentLicenseChecker(token).TestCount());
                // A checker made without the shared token is counted on its own and still admits.
                Assert.True(new RemoteAgentLicenseChecker().TestCount());
            }
            finally
            {
                LicenseInfo.Load(null);
            }
        }
    }
}
