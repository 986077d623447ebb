/*
 * Holds one CapMax data gateway entry, copied from the health model's DataGW and written and read
 * as an ISerializableObject inside CapMax.DataGws.
 */
using System.IO;
using GALVETIX.Health.Model.Config.CapMax;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax
{
  public class DataGw : ISerializableObject
  {
    public string Name;
    public string HostName;
    public int Port;
    public bool Used;

    public DataGw()
    {
    }

    public DataGw(GALVETIX.Health.Model.Config.CapMax.DataGW src)
    {
      Name = src.Name;
      HostName = src.HostName;
      Port = src.Port;
      Used = src.Used;
    }

    public void Serialize(BinaryWriter writer)
    {
      writer.ExWrite(Name);
      writer.ExWrite(HostName);
      // Port goes out as a raw Int32 and Used as one byte, read back by ReadInt32 and ReadBoolean;
      // the four fields must keep this order on both sides.
      writer.Write(Port);
      writer.Write(Used);
    }

    public void Deserialize(BinaryReader reader)
    {
      Name = reader.ExReadString();
      HostName = reader.ExReadString();
      Port = reader.ReadInt32();
      Used = reader.ReadBoolean();
    }

    public override bool Equals(object obj)
    {
      // Any object that is not a DataGw, including null, is unequal.
      DataGw o = obj as DataGw;
      if (o == null)
        return false;
      if (Name != o.Name)
        return false;
      if (HostName != o.HostName)
        return false;
      if (Port != o.Port)
        return false;
      if (Used != o.Used)
        return false;
      return true;
    }
  }
}
