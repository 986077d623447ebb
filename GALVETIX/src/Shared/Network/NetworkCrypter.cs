/*
 * Encrypts and decrypts byte arrays with the TEA block cipher, using four 32-bit key words held in
 * fields and ignoring the id argument. Encrypted output is a 4-byte original length followed by
 * 8-byte blocks, which lets Decrypt cut the zero padding away again. The string methods and the
 * key-exchange members are not supported and throw.
 */
using System;
using GALVETIX.Shared.Common;

namespace GALVETIX.Shared.Network
{
	public class NetworkCrypter : ICrypter
	{
		private uint k0 = 0xED890564;
		private uint k1 = 0xFE2578AC;
		private uint k2 = 0x764398C1;
		private uint k3 = 0x3F4079E2;
		public String Encrypt(string value, int? id = null)
		{
			throw new NotSupportedException();
		}

		public String Decrypt(string value, int? id = null)
		{
			throw new NotSupportedException();
		}

		public byte[] Encrypt(byte[] data, int? id = null)
		{
            // Rounds the length up to whole 8-byte blocks and adds 4 for the length prefix, e.g.
            // 10 bytes become 16, then 20 bytes of output.
            int len = data.Length / 8 * 8;
            if (len < data.Length)
                len += 8;
            len += 4;

            byte[] outBuffer = new byte[len];
            ConverterBinaryLE.WriteInt32(outBuffer, 0, (uint)data.Length);
		    const uint delta = 0x9e3779b9;
		    uint v0, v1, sum;
			// Each block is read from data as two big-endian words, zero-padded past the end of
			// the input, and written 4 bytes further on in the output to leave room for the
			// prefix.
			for (int i = 0; i < len-4; i += 8)
			{
			    v0 = readInt(data, i);
			    v1 = readInt(data, i + 4);
			
				sum = 0;
				for (int j = 0; j < 32; j++)
				{
				    sum += delta;
					v0 += (((v1 << 4) + k0) ^ (v1 + sum) ^ ((v1 >> 5) + k1));
					v1 += (((v0 << 4) + k2) ^ (v0 + sum) ^ ((v0 >> 5) + k3));			
				}

                writeInt(outBuffer, i + 4, v0);
                writeInt(outBuffer, i + 8, v1);
			}
			return outBuffer;
		}

		/// <summary>
		/// The output size comes from the stored prefix, not from the input length.
		/// </summary>
		public byte[] Decrypt(byte[] data, int? id = null)
		{
			var length = ConverterBinaryLE.ReadInt32(data, 0);
			var len = data.Length;

            byte[] outBuffer = new byte[length];
			const uint delta = 0x9e3779b9;
			// The sum starts at delta times 32, which is its value after the last encryption
			// round. The rounds then run backwards, undoing v1 before v0.
			const uint delta2 = unchecked(delta * 32);
			for (int i = 4; i < len; i += 8)
			{
				var v0 = readInt(data, i);
				var v1 = readInt(data, i + 4);

				var sum = delta2;

				for (int j = 0; j < 32; j++)
				{
					v1 -= (((v0 << 4) + k2) ^ (v0 + sum) ^ ((v0 >> 5) + k3));
					v0 -= (((v1 << 4) + k0) ^ (v1 + sum) ^ ((v1 >> 5) + k1));
					sum -= delta;
				}

                // writeInt drops bytes beyond the output length, which removes the padding. With
                // length 10, the second block keeps only 2 of its 8 bytes.
                writeInt(outBuffer, i - 4, v0);
                writeInt(outBuffer, i, v1);	
			}

			return outBuffer;
		}

		/// <summary>
		/// Reads big-endian, and bytes past the end count as zero; e.g. an offset at a final byte
		/// 0xAB gives 0xAB000000.
		/// </summary>
		uint readInt(byte[] data, int offset)
		{
			uint result = 0;
			var count = 4;
			for (int i = 0; i < count; i++)
			{
				result <<= 8;
			    if (offset + i < data.Length)
                    result |= data[offset + i];
			}
			return result;
		}

        /// <summary>
        /// Writes big-endian and silently skips any byte that falls outside the array.
        /// </summary>
        void writeInt(byte[] data, int offset, uint value)
        {
            for (int i = 0; i < 4; i++)
            {
                if (offset+3-i < data.Length)
                    data[offset+3-i] = (byte) (value & 0xFF);
                value >>= 8;
            }
        }

		public byte[] AddClient(int clientId)
		{
			throw new NotSupportedException();
		}

		public byte[] AddServer(byte[] data)
		{
			throw new NotSupportedException();
		}

		public void SetClientsKey(int clientId, byte[] data)
		{
			throw new NotSupportedException();
		}
	}
}
