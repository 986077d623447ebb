using System;
using System.Security.Cryptography;
using System.Text;
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Materials.Infrastructure
{
    /// <summary>
    /// Protects stored passwords with the data protection of the system for the current user:
    /// what one user encrypts on one machine only that user decrypts there. Strings travel as
    /// Base64 text of the protected UTF-8 bytes; an empty or null string stays as it is.
    /// </summary>
    public class Crypter : ICrypter
    {
        public static Crypter Instance { get; } = new Crypter();

        public string Encrypt(string value, int? id = null)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(value), id));
        }

        public string Decrypt(string value, int? id = null)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(value), id));
        }

        public byte[] Encrypt(byte[] data, int? id = null)
        {
            return ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
        }

        public byte[] Decrypt(byte[] data, int? id = null)
        {
            return ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser);
        }

        public byte[] AddClient(int clientId)
        {
            throw new NotSupportedException();
        }

        public byte[] AddServer(byte[] data)
        {
            throw new NotSupportedException();
        }

        public void SetClientsKey(int clientId, byte[] data)
        {
            throw new NotSupportedException();
        }
    }
}
