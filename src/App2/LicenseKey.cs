/*
 * Holds an eight-character key buffer. Its leading characters must match a prefix derived from a
 * given string, and positions 4 to 7 hold the major version, minor version, revision and signature
 * as character codes. ParseKey loads the buffer from a string, ResetBuffer writes the prefix into
 * it, and MatchesPrefix compares the buffer against the prefix.
 */
using System;
using App;


namespace App2
{
    public class LicenseKey
    {
        string prefix;
        /// <summary>
        /// ParseKey's length check keeps this at eight characters, and each numeric field fits in
        /// one char, so values range from 0 to 65535.
        /// </summary>
        char[] keyChars = new char[8];

        public LicenseKey()
        {

        }

        public void SetExpectedPrefix(string th)
        {
            string encName = Resources2.A(th);
            // Takes characters 1 to 4 of the transformed string, so Resources2.A must return at
            // least five characters. The prefix must be set before MatchesPrefix or ResetBuffer,
            // since both read its length.
            prefix = encName.Substring(1, 4);
        }

        public int GetVersionMajor()
        {
            int res = Convert.ToInt32(keyChars[4]);
            return res;
        }

        public void SetVersionMajor(int bR)
        {
            // The cast keeps only the low 16 bits, so 65536 reads back as 0.
            keyChars[4] = (char)bR;
        }

        public int GetVersionMinor()
        {
            int res = Convert.ToInt32(keyChars[5]);
            return res;
        }

        public void SetVersionMinor(int bR)
        {
            keyChars[5] = (char)bR;
        }

        public int GetRevision()
        {
            int res = Convert.ToInt32(keyChars[6]);
            return res;
        }

        public void SetRevision(int bR)
        {
            keyChars[6] = (char)bR;
        }

        public int GetSignature()
        {
            int res = Convert.ToInt32(keyChars[7]);
            return res;
        }

        public void SetSignature(int bR)
        {
            keyChars[7] = (char)bR;
        }
        

        public string ToKeyString()
        {
            return new string(keyChars);
        }

        public void ParseKey(string value)
        {
            if (value.Length == keyChars.Length)
            {
                // A string of any other length is rejected with an exception and leaves the buffer
                // unchanged.
                keyChars = value.ToCharArray();
            }
            else
            {
                throw new System.ArgumentOutOfRangeException(Resources2.C("01001X010100X1X10100X0X1X010X001010X101010101X00X1X1X11X00X0X100X0100X00X1X10X01X00101X0XX01X100101100X1X0X1X0100X1X0X1X011010X00X11X1XX1X001010111010X101X1001100011X010101000X101X10011X0X01X110XX1X10X01100X11010X011101011100X1X101X010000X101X01000X01X0001011101X010X0100100X1110X10X1X011X10010100X0X111000XX01000X1X0X0X001X1XX10X01X001XX0100100X0X10X1100X11X1XXXX010X01X0X01101X1X111011X011X0100X10001XX0XXX101X0X1011100X010X100X01X000XXX11101000X111X00101X101010X1XXX01X100X10X0XX11X0XXX01XX11X0X011110X1110001X0X1100001X0101XX011XXXX1110X1001X10XX010X0000XXX10001X11X00X1X01XXX011000X0XX10X1XX01X0000010XX000X11XXX1X10101XXX11XXXX11111XX101001X101X10000X01100110X1100XXXX10X1XX10X10010000100010X1X01X001110101X0110011X010101X1110X10XXXX0X11X0X0X1X0110X0XX0X101X100X0010X10X110X00000"));
            }
        }

        public bool MatchesPrefix()
        {
            bool bCss = true;
            // Compares only as many characters as the prefix has, which is four when it was set
            // through SetExpectedPrefix.
            for (int i = 0; i < prefix.Length; i++)
            {
                if (keyChars[i] != prefix[i])
                {
                    bCss = false;
                    break;
                }
            }
            return bCss;
        }

        public void ResetBuffer(bool sds)
        {
            for (int i = 0; i < prefix.Length; i++)
            {
                keyChars[i] = prefix[i];
            }
        }

        /// <summary>
        /// Names the same positions that the accessors above index with literal numbers.
        /// </summary>
        private enum KeyOffset
        {
            Start = 0,
            FlagA = 4,
            FlagB = 5,
            FlagC = 6,
            FlagD = 7,
            End = 8
        }
    }
}
