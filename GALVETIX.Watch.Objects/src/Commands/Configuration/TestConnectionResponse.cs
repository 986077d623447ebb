/*
 * Reports whether a connection test succeeded and can carry a detailed TestResult. A presence flag
 * precedes the result; on reading, TestResult.Create rebuilds it from the bytes that follow.
 */
using System.IO;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult;

namespace GALVETIX.Watch.Objects.Commands.Configuration
{
    public class TestConnectionResponse : ResponseBase
    {
        public bool IsSuccess;
        public TestResult TestResult;

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(IsSuccess);
            writer.Write(TestResult != null);
            TestResult?.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            IsSuccess = reader.ReadBoolean();
            if (reader.ReadBoolean())
                TestResult = TestResult.Create(reader);
        }
    }
}
