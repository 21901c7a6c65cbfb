using System;
using System.Security.Cryptography;
using System.Text;

namespace App
{
    /// <summary>
    /// The program's string routine and its cipher helpers. C and GetString are plain stand-ins: the program's own
    /// strings are hidden from a reader, and these return one fixed placeholder whatever the key; nothing is decoded.
    /// </summary>
    internal static class Resources2
    {
        private const string Placeholder = "?";

        // key of the block cipher that seals the licence dates, the stored key and the settings blocks
        private static readonly byte[] blockKey = Encoding.ASCII.GetBytes("DataMatch.Apollo");

        public static string C(string key)
        {
            return Placeholder;
        }

        public static string GetString(string key)
        {
            return Placeholder;
        }

        /// <summary>
        /// Encodes a value for storage.
        /// </summary>
        public static string b(string text)
        {
            return Convert.ToBase64String(A(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// Seals bytes with the block cipher (8 bytes become one 16-byte block).
        /// </summary>
        public static byte[] A(byte[] data)
        {
            return Transform(data, true);
        }

        /// <summary>
        /// Opens bytes sealed by A.
        /// </summary>
        public static byte[] Decode(byte[] data)
        {
            return Transform(data, false);
        }

        /// <summary>
        /// The licence dates' name for Decode.
        /// </summary>
        public static byte[] a(byte[] data)
        {
            return Decode(data);
        }

        private static byte[] Transform(byte[] data, bool encrypt)
        {
            using (RijndaelManaged cipher = new RijndaelManaged())
            {
                cipher.Mode = CipherMode.ECB;
                cipher.Padding = PaddingMode.PKCS7;
                cipher.Key = blockKey;
                ICryptoTransform transform = encrypt ? cipher.CreateEncryptor() : cipher.CreateDecryptor();
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        /// <summary>
        /// One-way digest of a text (Base64 of its SHA-1 hash).
        /// </summary>
        public static string A(string text)
        {
            using (SHA1 sha = SHA1.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>
        /// Scrambles a text with a linear congruential stream; applying it twice gives the text back.
        /// </summary>
        public static string a(string text, int seed, int multiplier, int increment)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            long state = seed;
            for (int i = 0; i < text.Length; i++)
            {
                state = (state * multiplier + increment) % 65536;
                sb.Append((char)(text[i] ^ (int)(state & 0xFF)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The licence's name for Encrypt.
        /// </summary>
        public static string A(string plainText, string passPhrase, string saltValue, string hashAlgorithm,
            int passwordIterations, string initVector, int keySize)
        {
            return Encrypt(plainText, passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize);
        }

        /// <summary>
        /// Rijndael encryption of a text with a key derived from a pass phrase; returns Base64.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm,
            int passwordIterations, string initVector, int keySize)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            byte[] keyBytes = password.GetBytes(keySize / 8);
            using (RijndaelManaged symmetricKey = new RijndaelManaged())
            {
                symmetricKey.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plainTextBytes, 0, plainTextBytes.Length));
            }
        }
    }
}
