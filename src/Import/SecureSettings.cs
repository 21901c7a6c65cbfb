/*
 * Holds a user name and a secret in a key-value store, and checks files whose end carries an
 * encoded settings block. VerifyFile reads the last 16 bytes as an encoded length, decodes the
 * settings block of that length stored just before them, and loads it into the store. It then
 * hashes everything before that block with SHA-512. The file counts as verified only when that
 * hash, turned into text, equals the user name now in the store.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using App;
using Analysis;

namespace Import
{
    internal class SecureSettings
    {
        private string first;

        private string second;

        private string third;

        private KeyValueStore abs = new KeyValueStore();

        public SecureSettings()
        {
        }

        public SecureSettings(string first, string second, string third)
        {
            this.first = first;
            this.second = second;
            this.third = third;
        }

        private static string UserNameKey()
        {
            return Resources2.GetString("");
        }

        private static string SecretKey()
        {
            return Resources2.GetString("");
        }

        public KeyValueStore Store()
        {
            return abs;
        }

        public void Store(KeyValueStore value)
        {
            abs = value;
        }

        /// <summary>
        /// Reads from the store, so after VerifyFile this returns the value loaded from the file.
        /// </summary>
        public string UserName()
        {
            return abs.GetValue(UserNameKey());
        }

        public void UserName(string value)
        {
            abs.SetValue(UserNameKey(), value);
        }

        public string Secret()
        {
            return abs.GetValue(SecretKey());
        }

        public void Secret(string value)
        {
            abs.SetValue(SecretKey(), value);
        }

        /// <summary>
        /// Any failure, such as a file shorter than 16 bytes, an impossible length or a decode
        /// error, is swallowed and returns false. By then the store may already hold the file's
        /// settings.
        /// </summary>
        public bool VerifyFile(string path)
        {
            bool verified = false;
            try
            {
                byte[] content = File.ReadAllBytes(path);
                byte[] lengthBlock = new byte[16];
                Array.Copy(content, content.Length - 16, lengthBlock, 0, 16);
                byte[] decodedLength = Resources2.Decode(lengthBlock);
                long length = BitConverter.ToInt64(decodedLength, 0);
                byte[] settingsBlock = new byte[length];
                // File layout is body, then the settings block, then the 16-byte length block. A
                // 1000-byte file with decoded length 84 has the body in bytes 0 to 899, the
                // settings in 900 to 983 and the length in 984 to 999.
                Array.Copy(content, content.Length - 16 - length, settingsBlock, 0L, length);
                byte[] decodedSettings = Resources2.Decode(settingsBlock);
                string settingsText = TextHelpers.FromBytes(decodedSettings);
                abs.Load(settingsText);
                byte[] body = new byte[content.Length - 16 - length];
                Array.Copy(content, 0L, body, 0L, content.Length - 16 - length);
                SHA512Managed sha512 = new SHA512Managed();
                byte[] hash = sha512.ComputeHash(body);
                string hashText = TextHelpers.FromBytes(hash);
                // The comparison is ordinal, so the text must match exactly, case included.
                verified = string.CompareOrdinal(UserName(), hashText) == 0;
            }
            catch
            {
            }
            return verified;
        }
    }
}
