/*
 * Holds one agent entry of a health-client test result, copied from the health model's RemoteAgent
 * and written and read as an ISerializableObject so HealthClientTestResult can carry a list of
 * them. Redundant nests agents of the same kind, so copying and serialization both recurse.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Health.Model.Config;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient
{
  public class Agent : ISerializableObject
  {
    public string Name;
    public string Hostname;
    public int Port;
    public bool Used;
    public List<Agent> Redundant;

    public Agent()
    {
    }

    public Agent(RemoteAgent src)
    {
      Name = src.Name;
      Hostname = src.Address;
      Port = src.Port;
      Used = src.Used;
      // A null source list stays null, and each nested entry is copied through this same
      // constructor; Hostname above comes from the source's Address.
      Redundant = src.Redundant?.Select(x => new Agent(x)).ToList();
    }

    public void Serialize(BinaryWriter writer)
    {
      writer.ExWrite(Name);
      writer.ExWrite(Hostname);
      writer.Write(Port);
      writer.Write(Used);
      writer.ExWrite((IList<ISerializableObject>)Redundant?.Cast<ISerializableObject>().ToList());
    }

    public void Deserialize(BinaryReader reader)
    {
      Name = reader.ExReadString();
      Hostname = reader.ExReadString();
      Port = reader.ReadInt32();
      Used = reader.ReadBoolean();
      Redundant = reader.ExReadList<Agent>();
    }
  }
}
