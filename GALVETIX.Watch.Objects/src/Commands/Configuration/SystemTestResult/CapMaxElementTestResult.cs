/*
 * Test result for the CapMaxElement test type; it has no fields of its own, so OnSerialize and
 * OnDeserialize are empty and only what the base TestResult handles travels.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult
{
    public class CapMaxElementTestResult : TestResult
    {
        protected override SystemTestType TestType => SystemTestType.CapMaxElement;

        public CapMaxElementTestResult()
        {
        }

        internal CapMaxElementTestResult(BinaryReader reader) : base(reader)
        {
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
        }
    }
}
