/*
 * Test result for the MototrboRepeater test type: serial number, firmware version and a
 * parameter/value list, written and read in that order. Each list entry is a Parameter string
 * followed by its Value string, so two entries produce four strings after the count.
 */
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult
{
    public class MototrboRepeaterTestResult : TestResult
	{
		public string SerialNumber;
		public System.Version FirmwareVersion;
		public List<(string Parameter, string Value)> Parameters;

		protected override SystemTestType TestType => SystemTestType.MototrboRepeater;

		public MototrboRepeaterTestResult()
		{
		}

		internal MototrboRepeaterTestResult(BinaryReader reader) : base(reader)
		{
		}

		protected override void OnSerialize(BinaryWriter writer)
		{
			writer.ExWrite(SerialNumber);
			writer.ExWrite(FirmwareVersion);
			if (writer.ExWriteCount(Parameters?.Count))
			{
				foreach (var parameter in Parameters)
				{
                    writer.ExWrite(parameter.Parameter);
                    writer.ExWrite(parameter.Value);
				}
			}
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			SerialNumber = reader.ExReadString();
			FirmwareVersion = reader.ExReadVersion();
			// When ExReadCount reports no list, Parameters keeps its prior value, which is null on
			// a fresh instance.
			if (reader.ExReadCount(out int count))
			{
				Parameters = new List<(string Parameter, string Value)>(count);
				for (int i = 0; i < count; i++)
				{
					Parameters.Add((reader.ExReadString(), reader.ExReadString()));
				}
			}
		}
	}
}
