/*
 * Writes unsigned integers, UTF-8 strings, byte arrays and times to a stream and reads them back
 * from a byte array at a caller-held offset that each Read advances. Fixed-length fields are
 * big-endian and zero-padded. Variable-length integers are split into 7-bit groups, most
 * significant group first, with the high bit marking that more bytes follow. Strings and arrays
 * carry such a length prefix. Readers must use the same order and field lengths as the writers.
 */
using System;
using System.Text;
using System.IO;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Rest.Helper
{
    public static class BinarySerializer
    {
        #region static methods
        /// <summary>
        /// Gives the smallest byte count that holds the value, at most 4: 0 gives 0, 0x1234 gives
        /// 2, 0x01000000 gives 4.
        /// </summary>
        public static int CalcIntLen(uint value)
        {
            int result = 0;
            while (result < 4 && (value >> 8 * result) != 0)
            {
                result++;
            }
            return result;
        }
        /// <summary>
        /// Writes big-endian, most significant byte first; bytes beyond len are dropped, so 0x1234
        /// with len 1 writes only 0x34.
        /// </summary>
        public static void WriteIntLen(Stream stream, uint value, int len)
        {
            for (int i = len - 1; i >= 0; i--)
            {
                stream.WriteByte((byte)(value >> 8 * i & 0xFF));
            }
        }
        public static void WriteIntLen(Byte[] data, uint value, int offset, int len)
        {
            for (int i = len - 1, j = offset; i >= 0; i--, j++)
            {
                data[j] = (byte)(value >> 8 * i & 0xFF);
            }
        }
        /// <summary>
        /// Shifts each byte in from the right, so with a length above 4 the earliest bytes fall off
        /// the top.
        /// </summary>
        public static uint ReadIntLen(Byte[] data, ref int offset, int length)
        {
            uint value = 0;
            for (int i = 0; i < length; i++)
            {
                value <<= 8;
                value |= data[offset++];
            }
            return value;
        }
        public static void WriteIntVar(Stream stream, uint value)
        {
            // Values up to 127 fit in one byte with the continuation bit clear.
            if (value <= 0x7F)
            {
                stream.WriteByte((Byte)value);
                return;
            }
            int len = 0;
            uint v = value;
            // Counts 7-bit groups: 300 needs 2, because 300 >> 7 is 2 and 2 >> 7 is 0.
            while (v != 0)
            {
                v = v >> 7;
                len++;
            }
            for (int i = len - 1; i >= 0; i--)
            {
                // For 300 the output is 0x82 (group 2 with the continuation bit) and then 0x2C
                // (44, the low group).
                Byte b = (Byte)(value >> 7 * i & 0x7F);
                if (i > 0)
                {
                    b |= 0x80;
                }
                stream.WriteByte(b);
            }
        }
        /// <summary>
        /// Reads at most 5 bytes and stops at the first byte with the high bit clear; 0x82 0x2C
        /// gives (2 &lt;&lt; 7) | 44 = 300.
        /// </summary>
        public static uint ReadIntVar(Byte[] data, ref int offset)
        {
            uint value = 0;
            for (int i = 0; i < 5; i++)
            {
                value <<= 7;
                Byte b = data[offset++];
                value |= (uint)(b & 0x7F);
                if ((b & 0x80) == 0)
                {
                    break;
                }

            }
            return value;
        }
        /// <summary>
        /// Minimal big-endian form; 0 becomes an empty array, which ReadInt turns back into 0.
        /// </summary>
        public static Byte[] WriteInt(uint value)
        {
            int length = CalcIntLen(value);
            Byte[] ret = new Byte[length];
            for (int i = length - 1, j = 0; i >= 0; i--, j++)
            {
                ret[j] = (Byte)(value >> 8 * i & 0xFF);
            }
            return ret;
        }
        public static uint ReadInt(Byte[] data)
        {
            uint value = 0;
            for (int i = 0; i < data.Length; i++)
            {
                value <<= 8;
                value |= data[i];
            }
            return value;
        }
        public static int CalcStrLen(string value)
        {
            return Encoding.UTF8.GetByteCount(value);
        }
        /// <summary>
        /// Writes exactly len bytes: the UTF-8 bytes are cut at len or padded with zero bytes up to
        /// it.
        /// </summary>
        public static void WriteStrLen(Stream stream, string value, int len)
        {
            var b = Encoding.UTF8.GetBytes(value);
            int n = Math.Min(b.Length, len);
            stream.Write(b, 0, n);
            for (; n < len; n++)
            {
                stream.WriteByte(0);
            }
        }
        public static string ReadStrLen(Byte[] data, ref int offset, int length)
        {
            // Trailing NUL characters are trimmed, which removes the padding from WriteStrLen
            // along with any NULs at the end of the text itself.
            string ret = Encoding.UTF8.GetString(data, offset, length).TrimEnd('\0');
            offset += length;
            return ret;
        }
        public static void WriteStrVar(Stream stream, string value)
        {
            Byte[] data = Encoding.UTF8.GetBytes(value);
            // The prefix is the UTF-8 byte count, not the character count.
            WriteIntVar(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
        public static string ReadStrVar(Byte[] data, ref int offset)
        {
            int length = (int)ReadIntVar(data, ref offset);
            return ReadStrLen(data, ref offset, length);
        }
        public static Byte[] WriteStr(string value)
        {
            // Null is written as an empty byte array.
            return Encoding.UTF8.GetBytes(value == null ? string.Empty : value);
        }
        public static string ReadStr(Byte[] data)
        {
            return Encoding.UTF8.GetString(data).TrimEnd('\0');
        }
        public static void WriteArrLen(Stream stream, Byte[] value, int len)
        {
            int n = Math.Min(value.Length, len);
            stream.Write(value, 0, n);
            for (; n < len; n++)
            {
                stream.WriteByte(0);
            }
        }
        public static Byte[] ReadArrLen(Byte[] data, ref int offset, int length)
        {
            Byte[] ret = new Byte[length];
            Buffer.BlockCopy(data, offset, ret, 0, length);
            offset += length;
            return ret;
        }
        public static void WriteArrVar(Stream stream, Byte[] value)
        {
            WriteIntVar(stream, (uint)value.Length);
            stream.Write(value, 0, value.Length);
        }
        public static Byte[] ReadArrVar(Byte[] data, ref int offset)
        {
            int length = (int)ReadIntVar(data, ref offset);
            return ReadArrLen(data, ref offset, length);
        }
        public static void WriteTime(MemoryStream stream, DateTimeEx time)
        {
            uint value = 0;
            if (time != DateTimeEx.MinValue)
            {
                // Stores whole seconds since 2000-01-01, truncating any fraction; MinValue is
                // stored as 0.
                value = (uint)(time - new DateTimeEx(2000, 1, 1)).TotalSeconds;
            }
            WriteIntVar(stream, value);
        }
        public static DateTimeEx ReadTime(Byte[] data, ref int offset)
        {
            uint value = ReadIntVar(data, ref offset);
            // A stored 0 reads back as MinValue, so the instant 2000-01-01 itself also comes back
            // as MinValue.
            return value == 0 ? DateTimeEx.MinValue : new DateTimeEx(2000, 1, 1).AddSeconds(value);
        }
        #endregion
    }
}
