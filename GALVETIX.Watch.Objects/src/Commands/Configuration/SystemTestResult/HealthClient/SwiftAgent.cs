/*
 * Represents a Swift system entry as a System subclass with host, port, optional radio id and a
 * list of redundant Swift agents. Nested agents are written with the full System.Serialize,
 * including their type tag, and read back through System.Create, so the structure recurses to any
 * depth.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Health.Model.Config;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient
{
  public class SwiftAgent : System
  {
    public string Hostname;
    public int Port;
    public int? RadioId;
    public List<SwiftAgent> Redundant;

    public SwiftAgent()
    {
      // The copy constructor chains here, so Type is Swift on both construction paths.
      Type = SystemType.Swift;
    }

    public SwiftAgent(GALVETIX.Health.Model.Config.SwiftAgent src)
      : this()
    {
      Name = src.Name;
      Used = src.Used;
      Guid = src.Guid;
      Hostname = src.HostName;
      Port = src.Port;
      RadioId = src.RadioId;
      Redundant = src.Redundant?.Select(x => new SwiftAgent(x)).ToList();
    }

    protected override void OnSerialize(BinaryWriter writer)
    {
      writer.ExWrite(Hostname);
      writer.Write(Port);
      writer.ExWrite(RadioId);
      writer.ExWrite(Redundant, (bw, r) => r.Serialize(bw));
    }

    protected override void OnDeserialize(BinaryReader reader)
    {
      Hostname = reader.ExReadString();
      Port = reader.ReadInt32();
      RadioId = reader.ExReadNullableInt();
      // Create reads the tag and builds whatever class it names; the cast throws
      // InvalidCastException if a nested entry is not a SwiftAgent.
      Redundant = reader.ExReadList(br => (SwiftAgent) Create(br));
    }

    public override bool Equals(object obj)
    {
      if (!base.Equals(obj))
        return false;

      SwiftAgent o = obj as SwiftAgent;
      if (o == null)
        return false;

      if (Hostname != o.Hostname)
        return false;
      if (Port != o.Port)
        return false;
      if (RadioId != o.RadioId)
        return false;
      if (!ConfigBase.EqualsList(Redundant, o.Redundant))
        return false;

      return true;
    }
  }
}
