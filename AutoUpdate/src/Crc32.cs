/*
 * The standard CRC-32 (polynomial 0xEDB88320, initial and final value 0xFFFFFFFF) as a
 * HashAlgorithm, so a file can be fed to it block by block. CrcValue is the result once
 * TransformFinalBlock has been called.
 */
using System;
using System.Security.Cryptography;

namespace AutoUpdate
{
    public class Crc32 : HashAlgorithm
    {
        private static readonly UInt32[] s_table = BuildTable();
        private UInt32 m_crc;

        public UInt32 CrcValue { get; private set; }

        public Crc32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        public override void Initialize()
        {
            m_crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
                m_crc = s_table[(m_crc ^ array[i]) & 0xFF] ^ (m_crc >> 8);
        }

        protected override byte[] HashFinal()
        {
            CrcValue = ~m_crc;
            Initialize();
            return BitConverter.GetBytes(CrcValue);
        }

        private static UInt32[] BuildTable()
        {
            UInt32[] table = new UInt32[256];
            for (UInt32 i = 0; i < 256; i++)
            {
                UInt32 c = i;
                for (int k = 0; k < 8; k++)
                    c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
                table[i] = c;
            }
            return table;
        }
    }
}
