/*
 * Test result for the CapMax test type with no fields of its own; both serialization hooks are
 * empty, leaving the base TestResult data as its whole content.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult
{
    public class CapMaxTestResult : TestResult
    {
        protected override SystemTestType TestType => SystemTestType.CapMax;

        public CapMaxTestResult()
        {

        }

        internal CapMaxTestResult(BinaryReader reader) : base(reader)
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
