using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GolfStatPro
{
    /// <summary>
    /// Symmetric encryption of the licence file, keyed from a GUID string. Encrypted text is
    /// written as Base64 so that it can be stored as a text file.
    /// </summary>
    public class Encryption
    {
        public static string Encrypt(string key, string text)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string key, string text)
        {
            return Decrypt(key, Convert.FromBase64String(text));
        }

        public static string Decrypt(string key, byte[] data)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes CreateAes(string key)
        {
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(keyBytes);
            using (MD5 md5 = MD5.Create())
                aes.IV = md5.ComputeHash(keyBytes);
            return aes;
        }
    }
}
