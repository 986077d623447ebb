/*
 * Describes one user connection as a data node identified by its Guid, with login, endpoint,
 * device, session, transport and role. It travels two ways. As JSON, the computed properties and
 * ThisConnection are skipped. As binary, Serialize and Deserialize must write and read the fields
 * in the same order. Update merges a newer snapshot of the same Guid into this instance, and
 * Comparer identifies users by Guid alone.
 */
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using static GALVETIX.Watch.Objects.Properties.Resources;
using Newtonsoft.Json;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Common
{
  public class UserDto : Data<UserDto>
  {

    public Guid Guid { get; set; }

    public int SessionId { get; set; }

    public string Login { get; set; }

    public DateTimeEx? ConnectionTime { get; set; }

    public string HostName { get; set; }

    public int Port { get; set; }

    public Device Device { get; set; }

    public TransportType TransportType { get; set; }

    public UserRole Role { get; set; }

    /// <summary>
    /// Arguable. Means session establishment and operations according role, may be not set. But there some functions which require administrator now,
    /// so is calculated property
    /// </summary>
    [JsonIgnore]
    public bool IsAdmin => Role.HasFlag(UserRole.Administrator);

    /// <summary>
    /// Builds the display label from Login and Device.Name, then adds the txtYou resource in
    /// parentheses when ThisConnection is set; for example Login "op1" with device name "Desk"
    /// gives "op1 (Desk)". Device must be non-null here, whereas DumpFull guards it with ?.
    /// </summary>
    [JsonIgnore]
    public string Name => Login + " (" + Device.Name + ")" + (ThisConnection ? " (" + txtYou + ")" : "");

    // not serializable while sending, included in client peers
    [JsonIgnore]
    public bool ThisConnection { get; set; }

    [JsonConstructor]
    public UserDto() { }

    public UserDto(BinaryReader reader)
    {
      Deserialize(reader);
    }

    public UserDto(Guid guid, string login, DateTimeEx? connectionTime, string hostName, int port,
      Device device, int sessionId, TransportType transport, UserRole role)
    {
      Guid = guid;
      SessionId = sessionId;
      Login = login;
      ConnectionTime = connectionTime;
      HostName = hostName;
      Port = port;
      Device = device;
      TransportType = transport;
      Role = role;
    }

    /// <summary>
    /// Reads in exactly the order Serialize writes: 16 Guid bytes, login, host, port, a presence
    /// flag with an optional time, device, session id, then transport and role as Int32 values.
    /// Changing one method without the other misreads every later field.
    /// </summary>
    public void Deserialize(BinaryReader reader)
    {
      Guid = new Guid(reader.ReadBytes(16));
      Login = reader.ReadString();
      HostName = reader.ReadString();
      Port = reader.ReadInt32();
      // When the flag is false, ConnectionTime keeps its current value, so on a fresh instance it
      // stays null.
      if (reader.ReadBoolean())
        ConnectionTime = DateTimeEx.Deserialize(reader, false);
      Device = new Device(reader);
      SessionId = reader.ReadInt32();
      TransportType = (TransportType)reader.ReadInt32();
      Role = (UserRole)reader.ReadInt32();
    }

    public void Serialize(BinaryWriter writer)
    {
      writer.Write(Guid.ToByteArray());
      writer.Write(Login);
      writer.Write(HostName);
      writer.Write(Port);
      // A null ConnectionTime is written as a single false flag with no time payload, which lets
      // it round-trip as null.
      writer.Write(ConnectionTime.HasValue);
      if (ConnectionTime.HasValue)
        ConnectionTime.Value.Serialize(writer);
      Device.Serialize(writer);
      writer.Write(SessionId);
      writer.Write((int)TransportType);
      writer.Write((int)Role);
    }

    public override DataType Type => DataType.User;

    public override IData GetKeyPart() => new KeyUser(Guid);

    public override void Accept(Func<IDataVisitor> f) => f().Visit(this);

    /// <summary>
    /// Merges a newer snapshot of the same user; a different Guid throws InvalidOperationException.
    /// Device is merged in place through Device.Update rather than replaced, so existing references
    /// to it see the new values, and ThisConnection is left untouched.
    /// </summary>
    public override void Update(UserDto other)
    {
      if (Guid != other.Guid)
        throw new InvalidOperationException();
      ConnectionTime = other.ConnectionTime;
      Device.Update(other.Device);
      HostName = other.HostName;
      Login = other.Login;
      Port = other.Port;
      SessionId = other.SessionId;
      TransportType = other.TransportType;
      Role = other.Role;
    }

    public string DumpFull()
    {
      StringBuilder str = new StringBuilder();
      str.AppendLine($@"Guid = {Guid.ToString()}");
      str.AppendLine($@"Login = {Login}");
      str.AppendLine($@"Hostname = {HostName}");
      str.AppendLine($@"Port = {Port.ToString()}");
      str.AppendLine($@"ConnectionTime = {ConnectionTime.ToString()}");
      str.AppendLine($@"Device = {Device?.ToString()}");
      str.AppendLine($@"SessionId = {SessionId.ToString()}");
      str.AppendLine($@"Transport = {TransportType.ToString()}");
      str.AppendLine($@"Role = {Role.ToString()}");
      return str.ToString();
    }

    public override string Dump() => $@"User <{Login}> ({Guid.ToString()})";

    /// <summary>
    /// Two users are equal when both are non-null, have the same runtime type and share a Guid. The
    /// hash uses only Guid, so equal users always hash alike.
    /// </summary>
    public static IEqualityComparer<UserDto> Comparer { get; } = new GuidEqualityComparer();

    private sealed class GuidEqualityComparer : IEqualityComparer<UserDto>
    {
      public bool Equals(UserDto x, UserDto y)
      {
        if (ReferenceEquals(x, y)) return true;
        if (ReferenceEquals(x, null)) return false;
        if (ReferenceEquals(y, null)) return false;
        if (x.GetType() != y.GetType()) return false;
        return x.Guid.Equals(y.Guid);
      }

      public int GetHashCode(UserDto obj)
      {
        return obj.Guid.GetHashCode();
      }
    }
  }
}
