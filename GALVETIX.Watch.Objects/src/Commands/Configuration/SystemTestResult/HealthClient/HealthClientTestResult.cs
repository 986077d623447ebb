/*
 * Carries the outcome of a health-client test: supported and selected versions, product and
 * instance data, redundancy state and main servers, plus the configured systems and agents.
 * TestResult.Create reads the type tag and hands the reader to the stream constructor, whose base
 * call fills the common result fields and then runs OnDeserialize here. Both overrides must
 * process the fields in the same order, since the stream carries no field names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALVETIX.Health.Model.Config;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient
{
  public class HealthClientTestResult : TestResult
  {
    public Version MinSupportedVersion;
    public Version MaxSupportedVersion;
    public Version SelectedVersion;
    public Version BuildVersion;
    public ProductType? ProductType;
    public string AppName;
    public string InstanceName;
    public bool SupportsRedundancy;
    public bool RedIsRedundant;
    public bool RedIsActive;
    public bool RedIsWorking;
    /// <summary>
    /// Each entry is written as an Int32 id, a string name and an Int32 port.
    /// </summary>
    public List<(int id, string name, int port)> RedMainServers;

    public List<System> Systems;
    public List<Agent> Agents;

    protected override SystemTestType TestType => SystemTestType.HealthClient;

    public HealthClientTestResult()
    {
    }

    public HealthClientTestResult(BinaryReader reader)
      : base(reader)
    {
    }

    protected override void OnSerialize(BinaryWriter writer)
    {
      writer.ExWrite(MinSupportedVersion);
      writer.ExWrite(MaxSupportedVersion);
      writer.ExWrite(SelectedVersion);
      writer.ExWrite(BuildVersion);
      writer.ExWrite(ProductType);
      writer.ExWrite(AppName);
      writer.ExWrite(InstanceName);
      writer.Write(SupportsRedundancy);
      writer.Write(RedIsRedundant);
      writer.Write(RedIsActive);
      writer.Write(RedIsWorking);
      // A null list gives a null count; the loop runs only when ExWriteCount returns true, and
      // OnDeserialize relies on ExReadCount giving the same answer.
      if (writer.ExWriteCount(RedMainServers?.Count))
        foreach ((int id, string name, int port) redMainServer in RedMainServers)
        {
          writer.Write(redMainServer.id);
          writer.ExWrite(redMainServer.name);
          writer.Write(redMainServer.port);
        }

      // Each System.Serialize writes its own type tag first, which System.Create reads to pick the
      // class.
      if (writer.ExWriteCount(Systems?.Count))
        foreach (System system in Systems)
          system.Serialize(writer);
      writer.ExWrite((IList<ISerializableObject>)Agents?.Cast<ISerializableObject>().ToList());
    }

    protected override void OnDeserialize(BinaryReader reader)
    {
      MinSupportedVersion = reader.ExReadVersion();
      MaxSupportedVersion = reader.ExReadVersion();
      SelectedVersion = reader.ExReadVersion();
      BuildVersion = reader.ExReadVersion();
      ProductType = reader.ExReadEnum<ProductType>();
      AppName = reader.ExReadString();
      InstanceName = reader.ExReadString();
      SupportsRedundancy = reader.ReadBoolean();
      RedIsRedundant = reader.ReadBoolean();
      RedIsActive = reader.ReadBoolean();
      RedIsWorking = reader.ReadBoolean();
      if (reader.ExReadCount(out var count1))
      {
        RedMainServers = new List<(int, string, int)>(count1);
        for (int index = 0; index < count1; ++index)
          RedMainServers.Add((reader.ReadInt32(), reader.ExReadString(), reader.ReadInt32()));
      }

      // When no count follows, Systems keeps its prior value, which is null on a fresh instance.
      if (reader.ExReadCount(out int count2))
      {
        Systems = new List<System>(count1);
        for (int index = 0; index < count2; ++index)
          Systems.Add(System.Create(reader));
      }

      Agents = reader.ExReadList<Agent>();
    }
  }
}
