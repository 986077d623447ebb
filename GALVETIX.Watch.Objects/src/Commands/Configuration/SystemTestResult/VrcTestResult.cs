/*
 * Carries the outcome of a Vrc test: serial number, firmware version and a list of string pairs,
 * laid out as in SwiftTestResult but without its message and radio id.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult
{
  public class VrcTestResult : TestResult
  {
    public string SerialNumber;
    public Version FirmwareVersion;
    public List<(string, string)> Parameters;

    protected override SystemTestType TestType => SystemTestType.Vrc;

    public VrcTestResult()
    {
    }

    public VrcTestResult(BinaryReader reader)
      : base(reader)
    {
    }

    protected override void OnSerialize(BinaryWriter writer)
    {
      writer.ExWrite(SerialNumber);
      writer.ExWrite(FirmwareVersion);
      // Returns early when ExWriteCount reports no pairs, so Parameters must stay the last field,
      // matching the early return in OnDeserialize.
      if (!writer.ExWriteCount(Parameters?.Count))
        return;
      foreach ((string, string) parameter in Parameters)
      {
        writer.ExWrite(parameter.Item1);
        writer.ExWrite(parameter.Item2);
      }
    }

    protected override void OnDeserialize(BinaryReader reader)
    {
      SerialNumber = reader.ExReadString();
      FirmwareVersion = reader.ExReadVersion();
      if (!reader.ExReadCount(out int count))
        return;
      // When no count follows, Parameters keeps its prior value, which is null on a fresh
      // instance.
      Parameters = new List<(string, string)>(count);
      for (int index = 0; index < count; ++index)
        Parameters.Add((reader.ExReadString(), reader.ExReadString()));
    }
  }
}
