using System;

namespace GALVETIX.Shared.Network
{
	/// <summary>
	/// Reads and writes integers in a byte buffer, little-endian (lowest byte first), whatever the
	/// byte order of the machine.
	/// </summary>
	public static class ConverterBinaryLE
	{
		public static UInt16 ReadUInt16(byte[] buffer, int offset)
		{
			return (UInt16)(buffer[offset] | (buffer[offset + 1] << 8));
		}

		public static UInt32 ReadUInt32(byte[] buffer, int offset)
		{
			return (UInt32)buffer[offset]
				| ((UInt32)buffer[offset + 1] << 8)
				| ((UInt32)buffer[offset + 2] << 16)
				| ((UInt32)buffer[offset + 3] << 24);
		}

		public static Int32 ReadInt32(byte[] buffer, int offset)
		{
			return (Int32)ReadUInt32(buffer, offset);
		}

		public static void WriteUInt16(byte[] buffer, int offset, UInt16 value)
		{
			buffer[offset] = (byte)value;
			buffer[offset + 1] = (byte)(value >> 8);
		}

		public static void WriteUInt32(byte[] buffer, int offset, UInt32 value)
		{
			buffer[offset] = (byte)value;
			buffer[offset + 1] = (byte)(value >> 8);
			buffer[offset + 2] = (byte)(value >> 16);
			buffer[offset + 3] = (byte)(value >> 24);
		}

		public static void WriteInt32(byte[] buffer, int offset, Int32 value)
		{
			WriteUInt32(buffer, offset, (UInt32)value);
		}

		/// <summary>
		/// The same four bytes as for an Int32; callers pass flag words and lengths as uint.
		/// </summary>
		public static void WriteInt32(byte[] buffer, int offset, UInt32 value)
		{
			WriteUInt32(buffer, offset, value);
		}
	}
}
