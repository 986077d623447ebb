/*
 * Abstract base for the configured systems in a health-client test result, holding type, name, use
 * flag and Guid. Serialize writes the type as an Int32 tag, then the common fields, then the
 * subclass fields via OnSerialize. Create mirrors that order: it reads the tag, builds Generic,
 * CapMax or SwiftAgent, sets Type and reads the rest. Convert builds the same subclasses from
 * health-model objects.
 */
using System;
using System.IO;
using GALVETIX.Health.Model.Config;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient
{
  public abstract class System
  {
    public bool Used;
    public Guid Guid;

    public SystemType Type { get; set; }

    public string Name { get; set; }

    protected abstract void OnSerialize(BinaryWriter writer);

    protected abstract void OnDeserialize(BinaryReader reader);

    public static System Create(BinaryReader reader)
    {
      SystemType systemType = (SystemType) reader.ReadInt32();
      System system = System.Create(systemType);
      // Needed because Generic's parameterless constructor does not set Type, as that class serves
      // four types.
      system.Type = systemType;
      system.Deserialize(reader);
      return system;
    }

    private static System Create(SystemType type)
    {
      switch (type)
      {
        case SystemType.Galdezo:
        case SystemType.Cp:
        case SystemType.Lcp:
        case SystemType.Erdm:
          return new Generic();
        case SystemType.CapMax:
          return new GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax.CapMax();
        case SystemType.Swift:
          return new SwiftAgent();
        default:
          // Unknown or any other unlisted value throws, so a stream carrying such a tag cannot be
          // read.
          throw new ArgumentOutOfRangeException(nameof(type), type, null);
      }
    }

    public static System Convert(GALVETIX.Health.Model.Config.System src)
    {
      // Cases are tested in order and the first matching type wins; any other source type throws.
      switch (src)
      {
        case GALVETIX.Health.Model.Config.CapMax.SystemCapMax system:
          return new GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax.CapMax(system);
        case GALVETIX.Health.Model.Config.SwiftAgent src1:
          return new SwiftAgent(src1);
        case SystemGeneric generic:
          return new Generic(generic);
        default:
          throw new ArgumentOutOfRangeException(nameof(src));
      }
    }

    public void Serialize(BinaryWriter writer)
    {
      writer.Write((int) Type);
      writer.ExWrite(Name);
      writer.Write(Used);
      writer.ExWrite(Guid);
      OnSerialize(writer);
    }

    /// <summary>
    /// Private, so objects are rebuilt from a stream only through Create, after the tag has been
    /// consumed.
    /// </summary>
    private void Deserialize(BinaryReader reader)
    {
      Name = reader.ExReadString();
      Used = reader.ReadBoolean();
      Guid = reader.ExReadGuid();
      OnDeserialize(reader);
    }

    public override bool Equals(object obj)
    {
      System o = obj as System;
      if (o == null)
        return false;

      if (Type != o.Type)
        return false;
      if (Name != o.Name)
        return false;
      if (Used != o.Used)
        return false;
      if (Guid != o.Guid)
        return false;
      return true;
    }
  }
}
