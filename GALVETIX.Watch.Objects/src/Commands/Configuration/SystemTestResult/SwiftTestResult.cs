/*
 * Carries the outcome of a Swift test: a message, an optional radio id, a serial number, a
 * firmware version and a list of string pairs. These are written after the common TestResult
 * fields and read back through the stream constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult
{
  public class SwiftTestResult : TestResult
  {
    public string RedMessage;
    public int? RadioId;
    public string SerialNumber;
    public Version FirmwareVersion;
    public List<(string, string)> Parameters;

    protected override SystemTestType TestType => SystemTestType.Swift;

    public SwiftTestResult()
    {
    }

    public SwiftTestResult(BinaryReader reader)
      : base(reader)
    {
    }

    protected override void OnSerialize(BinaryWriter writer)
    {
      writer.ExWrite(RedMessage);
      writer.ExWrite(RadioId);
      writer.ExWrite(SerialNumber);
      writer.ExWrite(FirmwareVersion);
      // Returns early when no pairs follow, so any field added later must be written before this
      // check and read before the matching one in OnDeserialize.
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
      RedMessage = reader.ExReadString();
      RadioId = reader.ExReadNullableInt();
      SerialNumber = reader.ExReadString();
      FirmwareVersion = reader.ExReadVersion();
      if (!reader.ExReadCount(out int count))
        return;
      Parameters = new List<(string, string)>(count);
      for (int index = 0; index < count; ++index)
        Parameters.Add((reader.ExReadString(), reader.ExReadString()));
    }
  }
}
