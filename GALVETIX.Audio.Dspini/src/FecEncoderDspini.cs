/*
 * Converts 7-byte voice frames (49 bits) into 9-byte FEC frames (72 bits) with the native FEC
 * encoder. It reverses FecDecoderDspini: Encode locks per instance, and each frame is unpacked MSB
 * first into one byte per bit, encoded into a 72-entry buffer and packed back MSB first.
 * Construction runs under the shared DspiniManager lock.
 */
using System;
using System.Runtime.InteropServices;

namespace GALVETIX.Audio.Dspini
{
    class FecEncoderDspini : AudioEncoder
    {
		// member data
		object m_syncRoot = new Object();

		byte[] m_encstate = null;
		GCHandle m_encstate_pin;
		byte[] m_fecstream = null;
		GCHandle m_fecstream_pin;
		byte[] m_dmrstream = null;
		GCHandle m_dmrstream_pin;

		// marcos
		const int DSPINI_DMR_ENCSTATE_LEN = 7924;
		const short DSPINI_DMR_HARD_DECISION = 0;
		const short DSPINI_DMR_SOFT_DECISION = 1;
		/// <summary>
		/// 72 output bits fill 9 bytes exactly. The 49 input bits occupy 7 bytes, and the low 7
		/// bits of the last byte are ignored.
		/// </summary>
		const int DSPINI_BITFRAME_FEC = 72;
		const int DSPINI_BITFRAME_DMR = 49;
		const int FEC_FRAME = 9;
		const int DMR_FRAME = 7;

		// DSPINI lib static imports
		#region Init & Reset

		[DllImport("res1033", CallingConvention = CallingConvention.Cdecl)]
		static extern void DSPINI_DMR_Encoder_Init(
            IntPtr encstate,		//	persistent state
			short agc,				//	DSPINI_DMR_AGC_Disabled
									//	DSPINI_DMR_AGC_Enabled_Scale20
									//	DSPINI_DMR_AGC_Enabled_Scale16
									//	DSPINI_DMR_AGC_Enabled_Scale12
									//	DSPINI_DMR_AGC_Enabled_Scale10
									//	DSPINI_DMR_AGC_Enabled_Scale6
									//
            short ncse              //	DSPINI_DMR_NCSE_Disabled
                                    //	DSPINI_DMR_NCSE_Enabled_ResNoise20
                                    //	DSPINI_DMR_NCSE_Enabled_ResNoise17
                                    //	DSPINI_DMR_NCSE_Enabled_ResNoise14
                                    //	DSPINI_DMR_NCSE_Enabled_ResNoise11
                                    //	DSPINI_DMR_NCSE_Enabled_ResNoise7
		    );

		#endregion

		#region Encode & Decode

		[DllImport("res1033", CallingConvention = CallingConvention.Cdecl)]
		static extern short DSPINI_DMR_FEC_Enc(
			IntPtr decstate,				// persistent state
			IntPtr bitstreamframe_input,	// input dmr bit frame (49 16-bit words)
			IntPtr bitstreamframe_output	// ouptut fec bit frame (72 16-bit words)
			);
		#endregion

		static FecEncoderDspini()
		{
			DspiniManager.Initialize();
		}

		public FecEncoderDspini() :
            base(AudioCodecInfo.AmbeFec)
        {
			try
			{
				// Waits up to one second for the shared DspiniManager lock during allocation and
				// native initialization.
				using (GALVETIX.Lock.LockManager.LockItem _ = GALVETIX.Lock.LockManager.Lock(DspiniManager.SyncRoot, new TimeSpan(0, 0, 1), "Create FecEncoderDspini"))
				{
					m_encstate = new byte[DSPINI_DMR_ENCSTATE_LEN];
					m_encstate_pin = GCHandle.Alloc(m_encstate, GCHandleType.Pinned);
					m_fecstream = new byte[DSPINI_BITFRAME_FEC];
					m_fecstream_pin = GCHandle.Alloc(m_fecstream, GCHandleType.Pinned);
					m_dmrstream = new byte[DSPINI_BITFRAME_DMR];
					m_dmrstream_pin = GCHandle.Alloc(m_dmrstream, GCHandleType.Pinned);

					// Uses the same native initializer as the voice encoder, but with fixed
					// options instead of AudioConfig values.
					DSPINI_DMR_Encoder_Init(
						Marshal.UnsafeAddrOfPinnedArrayElement(m_encstate, 0),
						0,	// agc disabled
						0	// ncse disabled
						);
				}
			}
			catch (System.Exception e)
			{
				// The exception is logged and then rethrown, so construction still fails for the
				// caller.
				AudioLogger.WriteLog(e);
				throw;
			}
		}

		public override void Dispose()
		{
			base.Dispose();

			m_encstate_pin.Free();
			m_fecstream_pin.Free();
			m_dmrstream_pin.Free();
		}

		public override byte[] Encode(byte[] data)
		{
			byte[] decoded = null;
			// The encoder state and scratch buffers are shared by all calls on this instance, so
			// each Encode runs alone.
			lock (m_syncRoot)
			{
				decoded = encodePlain(data);
			}
			return decoded;
		}

		private byte[] encodePlain(byte[] data)
		{
			// Trailing bytes that do not fill a 7-byte frame are dropped. For example, 14 bytes
			// give 2 frames and 18 output bytes, while 10 bytes give 1 frame and ignore 3 bytes.
			// Unlike the voice encoder, this never returns null.
			int frames = data.Length / DMR_FRAME;
			byte[] decoded = new byte[frames * FEC_FRAME];
			for (int fi = 0; fi < frames; ++fi)
			{
				encodeFrame(data, DMR_FRAME * fi, decoded, FEC_FRAME * fi);
			}
			return decoded;
		}

		private void encodeFrame(byte[] dataIn, int offsetIn, byte[] dataOut, int offsetOut)
		{
			loadBitstream(dataIn, offsetIn);

			// The DMR buffer is the input and the FEC buffer is the output, the reverse of the
			// order in FecDecoderDspini. The returned short is ignored.
			DSPINI_DMR_FEC_Enc(
				Marshal.UnsafeAddrOfPinnedArrayElement(m_encstate, 0),
				Marshal.UnsafeAddrOfPinnedArrayElement(m_dmrstream, 0),
				Marshal.UnsafeAddrOfPinnedArrayElement(m_fecstream, 0));

			saveBitstream(dataOut, offsetOut);
		}

		private void loadBitstream(byte[] data, int offset)
		{
			int bits = 0;
			for (int i = 0; i < DMR_FRAME; ++i)
			{
				byte d = data[i + offset];
				// Byte 6 supplies only its top bit as bit 48; the limit skips its remaining seven
				// bits.
				for (int j = 0; j < 8 && bits < DSPINI_BITFRAME_DMR; ++j, ++bits)
				{
					m_dmrstream[bits] = ((d & 128) == 0) ? (byte)0 : (byte)1;
					d <<= 1;
				}
			}
		}

		/// <summary>
		/// Fill the FEC encoded into the output data starting from specific offset
		/// </summary>
		/// <param name="data">Destination data</param>
		/// <param name="offset">Offset from zero position</param>
		private void saveBitstream(byte[] data, int offset)
		{
			int bits = 0;
			for (int i = 0; i < FEC_FRAME; ++i)
			{
				byte d = 0;
				for (int j = 0; j < 8 && bits < DSPINI_BITFRAME_FEC; ++j, ++bits)
				{
					// Any nonzero entry counts as a 1 bit. All 72 bits fill the 9 bytes, with none
					// to spare.
					if (m_fecstream[bits] != 0)
					{
						d |= (byte)(1 << (7 - j));
					}
				}
				data[offset + i] = d;
			}
		}
	}
}
