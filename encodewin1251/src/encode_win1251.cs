using System;
using System.Text;

namespace encodewin1251
{
    /// <summary>
    /// Conversions between strings and Windows-1251 bytes, the code page of the databases and the
    /// Bulgarian printers.
    /// </summary>
    public static class encode_win1251
    {
        static readonly Encoding win1251 = Encoding.GetEncoding(1251);

        public static byte[] GetByte(string text)
        {
            return win1251.GetBytes(text);
        }

        public static string GetString(byte[] bytes)
        {
            return win1251.GetString(bytes);
        }

        public static byte GetByte_one(string oneChar)
        {
            return win1251.GetBytes(oneChar)[0];
        }

        public static string GetString_one(byte oneByte)
        {
            return win1251.GetString(new byte[] { oneByte });
        }

        /// <summary>
        /// The printers' code page: Windows-1251 with the letters (192..255) moved down by 64.
        /// </summary>
        public static byte[] StrMinus(string text)
        {
            byte[] bytes = GetByte(text);
            for (int i = 0; i < bytes.Length; i++)
                if (bytes[i] > 191) bytes[i] -= 64;
            return bytes;
        }
    }
}
