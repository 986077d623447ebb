/*
 * A request with an empty body, and a response carrying an RSA public key as its exponent and
 * modulus, each written as an Int32 length and then the raw bytes.
 */
using GALVETIX.Shared.Network;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GALVETIX.Watch.Objects.Commands.AuthServer
{
    public class LoginPKeyRequest : RequestBase
    {
        public override CommandEnum Command
        {
            get { return CommandEnum.AUTH_LOGIN_PKEY; }
        }

        public override void Deserialize(BinaryReader reader)
        {
        }

        public override void Serialize(BinaryWriter writer)
        {
        }
    }

    public class LoginPKeyResponse : ResponseBase
    {
        private RSAParameters m_pkey;
        public RSAParameters PKey { get { return m_pkey; } set { m_pkey = value; } }

        public override string Dump()
        {
            StringBuilder sb = new StringBuilder();
            // Prints nothing unless both parts are present; BitConverter.ToString renders the
            // bytes as hyphen-separated hex pairs.
            if (m_pkey.Exponent != null && m_pkey.Modulus != null)
            {
                sb.AppendLine("Exponent: " + System.BitConverter.ToString(m_pkey.Exponent));
                sb.AppendLine("Modulus: " + System.BitConverter.ToString(m_pkey.Modulus));
            }
            return sb.ToString();
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            int len = reader.ReadInt32();
            // Only Exponent and Modulus are filled, so the resulting parameters hold a public key
            // that can encrypt but not decrypt.
            m_pkey.Exponent = reader.ReadBytes(len);
            len = reader.ReadInt32();
            m_pkey.Modulus = reader.ReadBytes(len);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Both arrays must be set, as their Length is read directly.
            writer.Write(PKey.Exponent.Length);
            writer.Write(PKey.Exponent);
            writer.Write(PKey.Modulus.Length);
            writer.Write(PKey.Modulus);
        }
    }
}
