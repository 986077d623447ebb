using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GALVETIX.Common.Helpers
{
  /// <summary>
  /// The keyed crypter of the old configuration files, which kept a saved password as Base64 text:
  /// the AES initialization vector followed by the cipher bytes of the UTF-8 password, under a key
  /// taken from the SHA-256 hash of the key text. An empty or null value stays as it is.
  /// </summary>
  public static class DefaultCrypter
  {
    public static string Decrypt(string key, string value)
    {
      if (string.IsNullOrEmpty(value))
        return value;
      byte[] data = Convert.FromBase64String(value);
      using (var sha = SHA256.Create())
      using (var aes = Aes.Create())
      {
        aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
        var iv = new byte[aes.BlockSize / 8];
        Array.Copy(data, iv, iv.Length);
        aes.IV = iv;
        using (var decryptor = aes.CreateDecryptor())
        using (var stream = new MemoryStream())
        {
          using (var crypto = new CryptoStream(stream, decryptor, CryptoStreamMode.Write))
            crypto.Write(data, iv.Length, data.Length - iv.Length);
          return Encoding.UTF8.GetString(stream.ToArray());
        }
      }
    }
  }
}
