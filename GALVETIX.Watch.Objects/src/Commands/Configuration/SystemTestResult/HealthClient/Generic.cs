/*
 * Copies a health-model SystemGeneric into a System subclass and adds host, port, peer id, GPS
 * flag and auth key to the common System fields. System.Serialize and System.Create handle the
 * type tag and the common fields; OnSerialize and OnDeserialize handle only the five fields added
 * here, in the same order.
 */
using System.IO;
using GALVETIX.Health.Model.Config;

namespace GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient
{
  /// <summary>
  /// Configuration shared by Galdezo, Cp, Lcp and Erdm systems. System.Create maps all four to this
  /// class, and only Type tells them apart.
  /// </summary>
  public class Generic : System
  {
    public bool CanReceiveGps;
    public string Hostname;
    public int PeerId;
    public int Port;
    public string AuthKey;

    /// <summary>
    /// Leaves Type unset; System.Create assigns it after construction from the tag it read.
    /// </summary>
    public Generic()
    {
    }

    public Generic(SystemGeneric generic)
    {
      // Converts through an Extensions.Convert overload; an unmapped value becomes Unknown, which
      // System.Create throws on when such an object is read back.
      Type = generic.Type.Convert();
      Name = generic.Name;
      Used = generic.Used;
      Guid = generic.Guid;
      CanReceiveGps = generic.CanReceiveGps;
      Hostname = generic.HostName;
      PeerId = (int) generic.PeerId;
      Port = generic.Port;
      AuthKey = generic.AuthKey;
    }

    protected override void OnSerialize(BinaryWriter writer)
    {
      writer.Write(CanReceiveGps);
      writer.ExWrite(Hostname);
      writer.Write(PeerId);
      writer.Write(Port);
      writer.ExWrite(AuthKey);
    }

    protected override void OnDeserialize(BinaryReader reader)
    {
      CanReceiveGps = reader.ReadBoolean();
      Hostname = reader.ExReadString();
      PeerId = reader.ReadInt32();
      Port = reader.ReadInt32();
      AuthKey = reader.ExReadString();
    }

    public override bool Equals(object obj)
    {
      if (!base.Equals(obj))
        return false;

      Generic o = obj as Generic;
      if (o == null)
        return false;

      if (CanReceiveGps != o.CanReceiveGps)
        return false;
      if (Hostname != o.Hostname)
        return false;
      if (PeerId != o.PeerId)
        return false;
      if (Port != o.Port)
        return false;
      if (AuthKey != o.AuthKey)
        return false;

      return true;
    }
  }
}
