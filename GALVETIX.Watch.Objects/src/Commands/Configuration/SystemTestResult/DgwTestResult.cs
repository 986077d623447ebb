/*
 * Test result for the Dgw test type, carrying a firmware version and a list of name/value
 * parameters after the base TestResult data. The parameter list goes as a count followed by a name
 * string and then a value string for each entry.
 */
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult
{
    public class DgwTestResult : TestResult
    {
        public System.Version FirmwareVersion;
        public List<(string name, string value)> Parameters;

        protected override SystemTestType TestType => SystemTestType.Dgw;

        public DgwTestResult()
        {

        }

        public DgwTestResult(BinaryReader reader) : base(reader)
        {
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            FirmwareVersion = reader.ExReadVersion();
            if (reader.ExReadCount(out int count))
            {
                Parameters = new List<(string name, string value)>(count);
                for (int i = 0; i < count; i++)
                {
                    Parameters.Add((reader.ExReadString(), reader.ExReadString()));
                }
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.ExWrite(FirmwareVersion);
            // Entries follow only when ExWriteCount returns true for the count; the reader mirrors
            // this with ExReadCount and leaves Parameters unassigned when that call returns false.
            if (writer.ExWriteCount(Parameters?.Count))
            {
                foreach (var parameter in Parameters)
                {
                    writer.ExWrite(parameter.name);
                    writer.ExWrite(parameter.value);
                }
            }
        }
    }
}
