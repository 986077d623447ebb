/*
 * Checks LicenseValidator against a licence read back from its binary form. The feature is refused
 * for a null licence, for an expired licence and for a feature whose own expiration has passed.
 */
using System.IO;
using GALVETIX.License;
using GALVETIX.Time;
using Xunit;

namespace GALVETIX.Tests.Base
{
    public class LicenseTests
    {
        private static readonly LicenseFeature Consoles = new LicenseFeature("NumberOfWinClients", "consoles", true, FeatureDataTypes.Count, 1, false);

        /// <summary>
        /// Writes the licence to memory and reads it into a fresh LicenseInfo, so each check runs
        /// on a deserialized object.
        /// </summary>
        private static LicenseInfo RoundTrip(LicenseInfo info)
        {
            var mem = new MemoryStream();
            info.Serialize(new BinaryWriter(mem));
            mem.Position = 0;
            var copy = new LicenseInfo();
            copy.Deserialize(new BinaryReader(mem));
            return copy;
        }

        [Fact]
        public void Validator_GrantsNothingWithoutAValidLicence()
        {
            var info = new LicenseInfo { OwnerName = "owner", ReleaseMaxDate = DateTimeEx.Now.AddDays(100) };
            info.Features[Consoles.Name] = new FeatureParams { Value = true, DataType = FeatureDataTypes.Count, Count = 5 };
            var copy = RoundTrip(info);

            Assert.False(LicenseValidator.TestFeature(null, Consoles));
            // A licence with no expiration and the feature granted with count 5 passes.
            Assert.True(LicenseValidator.TestFeature(copy, Consoles));

            // A licence-wide expiration one day ago refuses every feature, even one that is
            // granted.
            copy.ExpirationDate = DateTimeEx.Now.AddDays(-1);
            Assert.False(LicenseValidator.TestFeature(copy, Consoles));
            // With a licence-wide expiration set, CalcExpiration returns that same value.
            Assert.Equal(copy.ExpirationDate.Value, LicenseValidator.CalcExpiration(copy));

            copy.ExpirationDate = null;
            // The licence-wide limit is cleared, so only the feature's own expiration, one minute
            // ago, refuses it.
            copy.Features[Consoles.Name].ExpirationDate = DateTimeEx.Now.AddMinutes(-1);
            Assert.False(LicenseValidator.TestFeature(copy, Consoles));
        }
    }
}
