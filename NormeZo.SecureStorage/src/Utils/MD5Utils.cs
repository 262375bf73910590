/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as 32 lowercase hex
 * characters.
 */
using System.Security.Cryptography;
using System.Text;

namespace NormeZo.SecureStorage.Utils
{
    public static class MD5Utils
    {
        public static string GetMD5Hash(string key)
        {
            var md5Hashed = new StringBuilder();
            using (var md5 = new MD5CryptoServiceProvider())
            {
                byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                for (int i = 0; i < data.Length; ++i)
                {
                    // "x2" pads each byte to two digits, so 0x0A becomes "0a".
                    md5Hashed.Append(data[i].ToString("x2"));
                }
            }

            return md5Hashed.ToString();
        }
    }
}
