/*
 * Hashes the UTF-8 bytes of a string, with SHA-1 in CalcHash and SHA-512 in CalcHash2, and returns
 * the digest as uppercase hexadecimal of 40 and 128 characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace GALVETIX.Watch.Materials.Infrastructure.Helpers
{
    public static class CryptoHelper
    {
        public static string CalcHash(string text)
        {
            var result = "";
            // Null, empty or whitespace-only input yields an empty string instead of a hash.
            if (string.IsNullOrWhiteSpace(text))
                return result;

            foreach (byte b in SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(text)))
            {
                // Each byte becomes two lowercase hex digits, e.g. 10 gives 0a, and the whole
                // string is uppercased at the end.
                result += $"{b:x2}";
            }

            return result.ToUpperInvariant();
        }

        public static string CalcHash2(string text)
        {
            var result = "";
            if (string.IsNullOrWhiteSpace(text))
                return result;

            using (var sHA512 = SHA512.Create(  ))
            {
                var data = Encoding.UTF8.GetBytes(text);
                foreach (byte b in sHA512 .ComputeHash(data))
                {
                    result += $"{b:x2}";
                }
            }
            return result.ToUpperInvariant();
        }
    }
}
