/*
 * Encrypts strings to Base64 text and back with AES, and both sides must pass the same key text.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CommonFiles
{
    // AES with a key made from the key text; the random IV goes before the cipher text.
    public static class encryption
    {
        public static string EncryptString(string text, string key)
        {
            using (Aes aes = Aes.Create())
            {
                // SHA-256 turns key text of any length into 32 bytes, so the cipher is always
                // AES-256.
                aes.Key = keyBytes(key);
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                // Aes.Create makes a fresh IV for each call, so the same text and key give
                // different output each time.
                return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
            }
        }

        public static string DecryptString(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = Aes.Create())
            {
                aes.Key = keyBytes(key);
                // The first 16 bytes, one AES block, are the IV, and the rest is the cipher text.
                aes.IV = data.Take(16).ToArray();
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16));
            }
        }

        private static byte[] keyBytes(string key)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }
    }
}
