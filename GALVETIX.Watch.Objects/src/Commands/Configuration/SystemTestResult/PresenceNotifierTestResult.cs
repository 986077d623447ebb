/*
 * Test result for the PresenceNotifier test type, with the same layout as the repeater result:
 * serial number, firmware version, then a counted list in which each entry is a Parameter string
 * followed by its Value string.
 */
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult
{
    public class PresenceNotifierTestResult : TestResult
	{
		public string SerialNumber;
		public System.Version FirmwareVersion;
		public List<(string Parameter, string Value)> Parameters;

		protected override SystemTestType TestType => SystemTestType.PresenceNotifier;

		public PresenceNotifierTestResult()
		{
		}

		public PresenceNotifierTestResult(BinaryReader reader) : base(reader)
		{
		}

		protected override void OnSerialize(BinaryWriter writer)
		{
			writer.ExWrite(SerialNumber);
			writer.ExWrite(FirmwareVersion);
			// A null Parameters list passes a null count to ExWriteCount, and the loop runs only
			// when that call returns true, so no entries are written for it.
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
