/*
 * Holds the host, port and user of a server, with value equality over all three fields and a
 * host:port(user) text form. Its binary layout puts a flag before each string to say whether that
 * string is present.
 */
using System;
using System.IO;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Rest.Data.Parts
{
    public class ServerInfo : IEquatable<ServerInfo>, ISerializableObject
    {
        public string HostName { get; set; }
        public int Port { get; set; }
        public string User { get; set; }

        public ServerInfo()
        {
            HostName = "";
            Port = 0;
            User = "";
        }

        public ServerInfo(string hostName, int port, string user)
        {
            HostName = hostName;
            Port = port;
            User = user;
        }

        /// <summary>
        /// This constructor does not run the parameterless one, so a string whose flag was false in
        /// the stream stays null.
        /// </summary>
        public ServerInfo(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public static ServerInfo Empty => new ServerInfo("", 0, "");

        /// <summary>
        /// Gives the same result as Equals(ServerInfo), comparing all three properties.
        /// </summary>
        public bool IsPropertiesEquals(ServerInfo other)
        {
            return HostName == other.HostName &&
                   Port == other.Port &&
                   User == other.User;
        }

        public void Update(ServerInfo other)
        {
            HostName = other.HostName;
            Port = other.Port;
            User = other.User;
        }

        public bool Equals(ServerInfo other)
        {
            return string.Equals(HostName, other.HostName) && Port == other.Port && string.Equals(User, other.User);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is ServerInfo && Equals((ServerInfo)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null HostName or User, as after reading a stream that held null for
                // them, hashes as zero.
                int hashCode = HostName?.GetHashCode() ?? 0;
                hashCode = (hashCode * 397) ^ Port;
                hashCode = (hashCode * 397) ^ (User?.GetHashCode() ?? 0);
                return hashCode;
            }
        }

        public string Dump()
        {
            // For example, host srv, port 8080 and user admin give srv:8080(admin).
            return $"{HostName}:{Port}({User})";
        }

        public override string ToString()
        {
            return Dump();
        }

        public void Serialize(BinaryWriter writer)
        {
            // For example, a null HostName, Port 80 and User admin are written as false, the
            // integer 80, true and the length-prefixed text admin.
            writer.Write(HostName != null);
            if(HostName!=null)writer.Write(HostName);
            writer.Write(Port);
            writer.Write(User != null);
            if (User != null) writer.Write(User);
        }

        /// <summary>
        /// Reads in the order Serialize wrote. When a flag is false, the matching property keeps
        /// its current value instead of being cleared.
        /// </summary>
        public void Deserialize(BinaryReader reader)
        {
            if (reader.ReadBoolean()) HostName = reader.ReadString();
            Port = reader.ReadInt32();
            if (reader.ReadBoolean()) User = reader.ReadString();
        }
    }
}
