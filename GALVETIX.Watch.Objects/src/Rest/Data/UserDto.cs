/*
 * Describes one connected user session: its identity, login, remote endpoint, device, transport,
 * role and connection time. It is observable data keyed by the user Guid. It can be filled from
 * JSON, from a constructor or from a BinaryReader. Serialize and Deserialize share one field order
 * and must be changed together. Update merges another copy of the same Guid, and Comparer gives
 * equality by Guid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Auth.Users;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class UserDto: Data<UserDto>
    {
        #region Fields
        private Guid m_guid;
        private int m_sessionId;
        private string m_login;
        private DateTimeEx? m_connectionTime;
        private string m_hostName;
        private int m_port;
        private Device m_device;
        private TransportType m_transportType;
        private UserRole m_role;

        #endregion Fields

        #region Properties

        public Guid Guid
        {
            get { return m_guid; }
            set { SetField(ref m_guid, value); }
        }

        public int SessionId
        {
            get { return m_sessionId; }
            set { SetField(ref m_sessionId, value); }
        }

        public string Login
        {
            get { return m_login; }
            set
            {
                if (SetField(ref m_login, value))
                {
                    OnPropertyChanged();
                }
            }
        }

        public DateTimeEx? ConnectionTime
        {
            get { return m_connectionTime; }
            set { SetField(ref m_connectionTime, value); }
        }

        public string HostName
        {
            get { return m_hostName; }
            set { SetField(ref m_hostName, value); }
        }

        public int Port
        {
            get { return m_port; }
            set { SetField(ref m_port, value); }
        }

        public Device Device
        {
            get { return m_device; }
            set
            {
                if (SetField(ref m_device, value))
                {
                    OnPropertyChanged();
                }
            }
        }

        public TransportType TransportType
        {
            get { return m_transportType; }
            set { SetField(ref m_transportType, value); }
        }

        public UserRole Role
        {
            get { return m_role; }
            set
            {
                if (SetField(ref m_role, value))
                {
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Some functions require an administrator, so this is computed from Role.
        /// </summary>
        [JsonIgnore]
        public bool IsAdmin => Role.HasFlag(UserRole.Administrator);
        #endregion Properties

        #region Constructors
        [JsonConstructor]
        public UserDto()
        {
        }

        /// <summary>
        /// Reads every field from the stream through Deserialize, so the reader must be positioned
        /// at data written by Serialize.
        /// </summary>
        public UserDto(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public UserDto(Guid guid, string login, DateTimeEx? connectionTime, string hostName, int port, Device device, int sessionId, TransportType transport, UserRole role)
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
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Reads in this order: 16 Guid bytes, then Login and HostName as length-prefixed strings,
        /// then Port as Int32, then a flag with an optional ConnectionTime. After that come the
        /// Device, then SessionId, TransportType and Role as Int32 values.
        /// </summary>
        public void Deserialize(BinaryReader reader)
        {
            Guid = new Guid(reader.ReadBytes(16));
            Login = reader.ReadString();
            HostName = reader.ReadString();
            Port = reader.ReadInt32();
            // When the flag is false ConnectionTime is not assigned, so it keeps whatever value
            // the instance already had.
            if (reader.ReadBoolean()) ConnectionTime = DateTimeEx.Deserialize(reader);
            Device = new Device(reader);
            SessionId = reader.ReadInt32();
            TransportType = (TransportType)reader.ReadInt32();
            Role = (UserRole) reader.ReadInt32();
        }

        /// <summary>
        /// Login and HostName must be non-null, because BinaryWriter.Write(string) throws on null,
        /// and Device must be non-null for its Serialize call.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write(Guid.ToByteArray());
            writer.Write(Login);
            writer.Write(HostName);
            writer.Write(Port);
            // This flag comes before the optional ConnectionTime so the reader knows whether to
            // read it; without it the rest of the stream would be misaligned.
            writer.Write(ConnectionTime.HasValue);
            if (ConnectionTime.HasValue)
            {
                ConnectionTime.Value.Serialize(writer);
            }
            Device.Serialize(writer);
            writer.Write(SessionId);
            writer.Write((int)TransportType);
            writer.Write((int)Role);
        }
        #endregion Methods
        public override DataType Type => DataType.User;

        public override IData GetKeyPart() => new KeyUser(Guid);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(UserDto other)
        {
            // Only a copy with the same Guid may be merged; otherwise InvalidOperationException is
            // thrown before any field changes.
            if (Guid != other.Guid) throw new InvalidOperationException();
            base.Update(other);
            SessionId = other.SessionId;
            Login = other.Login;
            ConnectionTime = other.ConnectionTime;
            HostName = other.HostName;
            Port = other.Port;
            // Device is updated in place rather than replaced, so this instance's Device must
            // already be non-null.
            Device.Update(other.Device);
            TransportType = other.TransportType;
            Role = other.Role;
        }

        public string DumpFull()
        {
            var s = new StringBuilder();
            s.AppendLine("Guid = " + Guid.ToString());
            s.AppendLine("Login = " + Login);
            s.AppendLine("Hostname = " + HostName);
            s.AppendLine("Port = " + Port);
            s.AppendLine("ConnectionTime = " + ConnectionTime);
            s.AppendLine("Device = " + Device);
            s.AppendLine("SessionId = " + SessionId);
            s.AppendLine("Transport = " + TransportType);
            s.AppendLine("Role = " + Role);
            return s.ToString();

        }

        public override string Dump()
        {
            return $"User <{Login}> ({Guid})";
        }

        /// <summary>
        /// Two users are equal when they have the same runtime type and the same Guid, whatever
        /// their other fields hold.
        /// </summary>
        public static IEqualityComparer<UserDto> Comparer { get; } = new GuidEqualityComparer();

        private sealed class GuidEqualityComparer : IEqualityComparer<UserDto>
        {
            #region Public methods

            public bool Equals(UserDto x, UserDto y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null)) return false;
                if (ReferenceEquals(y, null)) return false;
                // An object of a derived type is never equal to a base UserDto even when the Guids
                // match.
                if (x.GetType() != y.GetType()) return false;
                return x.Guid.Equals(y.Guid);
            }

            public int GetHashCode(UserDto obj)
            {
                return obj.Guid.GetHashCode();
            }
            #endregion Public methods
        }
    }
}
