/*
 * Holds one CapMax Tc entry, copied from the health model's TC and written and read as an
 * ISerializableObject inside CapMax.Tcs.
 */
using System.IO;
using GALVETIX.Health.Model.Config.CapMax;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax
{
  public class Tc : ISerializableObject
  {
    public string Name;
    public string Hostname;
    /// <summary>
    /// Port and Used are nullable, so unlike DataGw they go through the nullable ExWrite overloads
    /// and come back through ExReadNullableInt and ExReadNullableBool.
    /// </summary>
    public int? Port;
    public bool? Used;

    public Tc()
    {
    }

    public Tc(GALVETIX.Health.Model.Config.CapMax.TC src)
    {
      Name = src.Name;
      Hostname = src.HostName;
      Port = src.Port;
      Used = src.Used;
    }

    public void Serialize(BinaryWriter writer)
    {
      writer.ExWrite(Name);
      writer.ExWrite(Hostname);
      writer.ExWrite(Port);
      writer.ExWrite(Used);
    }

    public void Deserialize(BinaryReader reader)
    {
      Name = reader.ExReadString();
      Hostname = reader.ExReadString();
      Port = reader.ExReadNullableInt();
      Used = reader.ExReadNullableBool();
    }

    public override bool Equals(object obj)
    {
      Tc o = obj as Tc;
      if (o == null)
        return false;

      if (Name != o.Name)
        return false;
      if (Hostname != o.Hostname)
        return false;
      // Lifted comparison: two nulls are equal, while a null and any value differ.
      if (Port != o.Port)
        return false;
      if (Used != o.Used)
        return false;
      return true;
    }
  }
}
