using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace App
{
    /// <summary>
    /// Decodes the program's string keys and holds its cipher helpers.
    /// </summary>
    internal static class Resources2
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            // start and licence
            { "011X010eXXX110X0X101X010010110X101X0X001eX0XXX", "Software\\Classes\\CLSID" },
            { "01111100X01010X01001001010X1X1100101X01010001X01X10", "HOME" },
            { "1X01XX000", "\\InprocServer32" },
            { "X00000XXt10", ".dat" },
            { "XX00XX111XX11011XX111XX_1X0X1", ".dm_" },
            { "01001X010100X1X10100X0X1X010X001010X101010101X00X1X1X11X00X0X100X0100X00X1X10X01X00101X0XX01X100101100X1X0X1X0100X1X0X1X011010X00X11X1XX1X001010111010X101X1001100011X010101000X101X10011X0X01X110XX1X10X01100X11010X011101011100X1X101X010000X101X01000X01X0001011101X010X0100100X1110X10X1X011X10010100X0X111000XX01000X1X0X0X001X1XX10X01X001XX0100100X0X10X1100X11X1XXXX010X01X0X01101X1X111011X011X0100X10001XX0XXX101X0X1011100X010X100X01X000XXX11101000X111X00101X101010X1XXX01X100X10X0XX11X0XXX01XX11X0X011110X1110001X0X1100001X0101XX011XXXX1110X1001X10XX010X0000XXX10001X11X00X1X01XXX011000X0XX10X1XX01X0000010XX000X11XXX1X10101XXX11XXXX11111XX101001X101X10000X01100110X1100XXXX10X1XX10X10010000100010X1X01X001110101X0110011X010101X1110X10XXXX0X11X0X0X1X0110X0XX0X101X100X0010X10X110X00000", "The key does not have the length of a licence key." },
            // data sources
            { "io", "Escape character:" },
            { "lt", "Comment character:" },
            { "u", "Error: " },
            { "q", "TABLE_SCHEMA" },
            { "tl", "TABLE_NAME" },
            { "w", "TABLE_NAME" },
            { "l", "SELECT * FROM " },
            { "a", "The table " },
            { "[", " already exists. Replace it?" },
            { "ig", "DROP TABLE " },
            { "k", "CREATE TABLE " },
            { "fv", "float" },
            { "0m f", "datetime" },
            { "xi ", "varchar(" },
            { "xt", "INSERT INTO [" },
            { "j", "VALUES (" },
            // results
            { "01X01X", "Group" },
            { "11XX10", "Source" },
            { "001111", "Record" },
            { "1X00X0", "Score" },
            // export and scheduled runs
            { "01X000ttt100000100110XX1X001X01XXX1X10X01X01X100X11X000011XXXX0X1XXX10X001X101100XX1XX1X10100101011XX", ".xml" },
            { "01X000", "XML files (*" },
        };

        // key of the block cipher that seals the licence dates, the stored key and the settings blocks
        private static readonly byte[] blockKey = Encoding.ASCII.GetBytes("DataMatch.Apollo");

        public static string C(string key)
        {
            string value;
            if (strings.TryGetValue(key, out value))
            {
                return value;
            }
            if (key.Length >= 24 && key.Length % 4 == 0)
            {
                try
                {
                    return Encoding.UTF8.GetString(Decode(Convert.FromBase64String(key)));
                }
                catch (FormatException)
                {
                }
                catch (CryptographicException)
                {
                }
            }
            return key;
        }

        public static string GetString(string key)
        {
            return C(key);
        }

        /// <summary>
        /// Encodes a value for storage; C decodes it again.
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
