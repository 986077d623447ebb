/*
 * Login exchange: the request carries device details and a username and password, normally
 * RSA-encrypted, and the response returns a session id, status, optional ban details and the
 * account profile. The sender sets the provider first, and the UserName and Password setters
 * encrypt at assignment. The receiver's Deserialize keeps only ciphertext, which the getters
 * decrypt lazily once CryptoServiceProvider is set.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Auth.Accounts;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class LoginRequest : RequestBase
    {
        /// <summary>
        /// Encrypts in the setters and decrypts in Decode; decryption needs a provider that holds
        /// the private key.
        /// </summary>
        private RSACryptoServiceProvider m_csp;

        private string m_userName;
        private string m_password;
        private byte[] m_userNameBytes;
        private byte[] m_passwordBytes;
        /// <summary>
        /// Starts true, and the constructor and provider setter keep it true; only a stream with a
        /// false flag turns it off, which makes the request carry plain strings instead.
        /// </summary>
        private bool m_useEncryption = true;
        public Guid DeviceId;
        public DeviceType DeviceType;
        public string DeviceName;

        public string UserName
        {
            get
            {
                // A null plain value means only the ciphertext is known, as after Deserialize, so
                // both fields are decrypted on first read.
                if (m_userName == null)
                {
                    Decode();
                }
                return m_userName;
            }
            set
            {
                m_userName = value;
                if (m_useEncryption)
                {
                    // Encrypt with false uses PKCS#1 v1.5 padding, and Encoding.Unicode turns the
                    // text into UTF-16 bytes first; the provider must already be set, because
                    // assignment encrypts at once.
                    m_userNameBytes = m_csp.Encrypt(Encoding.Unicode.GetBytes(m_userName), false);
                }
            }
        }

        public string Password
        {
            get
            {
                if (m_password == null)
                {
                    Decode();
                }
                return m_password;
            }
            set
            {
                m_password = value;
                if (m_useEncryption)
                {
                    // A null password is encrypted as an empty string, so ciphertext is always
                    // produced.
                    m_passwordBytes = m_csp.Encrypt(Encoding.Unicode.GetBytes(m_password != null ? m_password : String.Empty), false);
                }
            }
        }

        public RSACryptoServiceProvider CryptoServiceProvider
        {
            get { return m_csp; }
            set
            {
                m_csp = value;
                // Setting a provider switches encryption back on, but values assigned earlier are
                // not re-encrypted.
                m_useEncryption = true;
            }
        }

        private void Decode()
        {
            // Throws when no provider is set, for example when UserName is read on a deserialized
            // request before CryptoServiceProvider is assigned.
            if (m_csp == null)
            {
                throw new InvalidOperationException("Can't decode userName/password without crypto service provider");
            }
            m_userName = Encoding.Unicode.GetString(m_csp.Decrypt(m_userNameBytes, false));
            m_password = Encoding.Unicode.GetString(m_csp.Decrypt(m_passwordBytes, false));
        }

        public LoginRequest(string userName, string password, Guid deviceId, DeviceType deviceType, string deviceName, RSACryptoServiceProvider csp)
        {
            // The provider is stored before UserName and Password are assigned, because their
            // setters encrypt with it.
            m_csp = csp;
            m_useEncryption = true;
            UserName = userName;
            Password = password;
            DeviceId = deviceId;
            DeviceType = deviceType;
            DeviceName = deviceName;
        }

        public LoginRequest()
        {
 
        }

        /// <summary>
        /// Reading UserName here may call Decode; the password is always masked.
        /// </summary>
        public override string Dump()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Username: " + UserName);
            sb.AppendLine("Password: ********");
            sb.AppendLine("Device: ");
            sb.AppendLine(" Id: " + DeviceId.ToString());
            sb.AppendLine(" Type: " + DeviceType.ToString());
            sb.AppendLine(" Name: " + DeviceName);
            return sb.ToString();
        }

        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_LOGIN; }
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(DeviceId.ToByteArray());
            writer.Write((int)DeviceType);
            writer.Write(DeviceName);
            // BinaryWriter.Write(byte[]) writes no length, so each ciphertext is preceded by its
            // Int32 length; the bool flag tells the reader which of the two layouts follows.
            writer.Write(m_useEncryption);
            if (m_useEncryption)
            {
                writer.Write(m_userNameBytes.Length);
                writer.Write(m_userNameBytes);
                writer.Write(m_passwordBytes.Length);
                writer.Write(m_passwordBytes);
            }
            else
            {
                writer.Write(m_userName);
                writer.Write(m_password);
            }
        }

        public override void Deserialize(BinaryReader reader)
        {
            // Fields are read in the order Serialize writes them: 16 Guid bytes, an Int32 device
            // type, a length-prefixed name, the flag, then the credentials.
            DeviceId = new Guid(reader.ReadBytes(16));
            DeviceType = (DeviceType)reader.ReadInt32();
            DeviceName = reader.ReadString();
            m_useEncryption = reader.ReadBoolean();
            if (m_useEncryption)
            {
                int len = reader.ReadInt32();
                m_userNameBytes = reader.ReadBytes(len);
                len = reader.ReadInt32();
                m_passwordBytes = reader.ReadBytes(len);
            }
            else
            {
                m_userName = reader.ReadString();
                m_password = reader.ReadString();
            }
        }
    }

    public class LoginResponse : ResponseBase
    {
        public int SessionID { get; set; }
        public LoginStatus Status { get; set; }
        public Account Profile { get; set; } = Account.Null;

        public string BanReason { get; set; }
        public string BanSource { get; set; }
        public DateTimeEx BanIssueDate { get; set; }
        public DateTimeEx BanExpireDate { get; set; }

        protected override void OnDeserialize(BinaryReader reader)
        {
            SessionID = reader.ReadInt32();
            // Status travels as one byte, so only the low eight bits of the enum value survive a
            // round trip.
            Status = (LoginStatus)reader.ReadByte();
            if (reader.ReadBoolean())
            {
                BanReason = reader.ReadString();
            }
            // Each date is rebuilt from an Int64 with DateTime.FromBinary, so the value written by
            // DateTimeEx.ToBinary has to be in that encoding.
            BanIssueDate = new DateTimeEx(DateTime.FromBinary(reader.ReadInt64()));
            BanExpireDate = new DateTimeEx(DateTime.FromBinary(reader.ReadInt64()));
            if (reader.ReadBoolean())
            {
                BanSource = reader.ReadString();
            }
            // The profile uses the login-specific DeserializeForLogin form, matching
            // SerializeForLogin on the writer, not the full Account layout.
            Profile = new Account();
            Profile.DeserializeForLogin(reader);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(SessionID);
            writer.Write((byte)Status);
            // A null or empty reason is sent as absent and reads back as null; BanSource is
            // handled the same way.
            writer.Write(!string.IsNullOrEmpty(BanReason));
            if (!string.IsNullOrEmpty(BanReason))
            {
                writer.Write(BanReason);
            }
            writer.Write(BanIssueDate.ToBinary());
            writer.Write(BanExpireDate.ToBinary());
            writer.Write(!string.IsNullOrEmpty(BanSource));
            if (!string.IsNullOrEmpty(BanSource))
            {
                writer.Write(BanSource);
            }
            Profile.SerializeForLogin(writer);
        }

        public override string Dump()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SessionID: " + SessionID.ToString());
            sb.AppendLine("Profile: ");
            sb.AppendLine("~~~~~~~~~");
            sb.AppendLine(Profile.Dump());
            sb.AppendLine("~~~~~~~~~");
            sb.AppendLine("Status: " + Status.ToString());
            sb.AppendLine("BanReason: " + BanReason);
            sb.AppendLine("BanSource: " + BanSource);
            sb.AppendLine("BanIssueDate: " + BanIssueDate.ToString());
            sb.AppendLine("BanExpireDate: " + BanExpireDate.ToString());
            return sb.ToString();
        }
    }
}
