/*
 * Converts 9-byte FEC frames (72 bits) into 7-byte voice frames (49 bits) with the native
 * hard-decision FEC decoder. Decode serializes calls per instance. Each frame is unpacked MSB
 * first into one byte per bit, decoded into a 49-entry buffer and packed back MSB first.
 * Construction runs under the shared DspiniManager lock.
 */
using System;
using System.Runtime.InteropServices;

using GALVETIX.Audio;
using GALVETIX.Audio.DvsiDongle;

using System.Threading;

namespace GALVETIX.Audio.Dspini
{
	class FecDecoderDspini : AudioDecoder
	{
		// member data
		object m_syncRoot = new Object();

		byte[] m_decstate = null;
		GCHandle m_decstate_pin;
		byte[] m_fecstream = null;
		GCHandle m_fecstream_pin;
		byte[] m_dmrstream = null;
		GCHandle m_dmrstream_pin;

		// marcos
		const int DSPINI_DMR_DECSTATE_LEN = 3608;
		const short DSPINI_DMR_HARD_DECISION = 0;
		const short DSPINI_DMR_SOFT_DECISION = 1;
		/// <summary>
		/// 72 bits fill 9 bytes exactly. The 49 output bits use 7 bytes, leaving the low 7 bits of
		/// the last byte unused.
		/// </summary>
		const int DSPINI_BITFRAME_FEC = 72;
		const int DSPINI_BITFRAME_DMR = 49;
		const int FEC_FRAME = 9;
		const int DMR_FRAME = 7;

		// dspini lib static imports
		#region Init & Reset

		[DllImport("res1033", CallingConvention = CallingConvention.Cdecl)]
		static extern void DSPINI_DMR_Decoder_Init(
			IntPtr decstate,		// persistent state
			short sd				// dispini_dmr_hard_decision
									// dispini_dmr_soft_decision
			);
		#endregion

		#region Encode & Decode

		[DllImport("res1033", CallingConvention = CallingConvention.Cdecl)]
		static extern short DSPINI_DMR_FEC_Dec(
			IntPtr decstate,				// persistent state
			IntPtr bitstreamframe_input,	// input fec bit frame (72 16-bit words)
			IntPtr bitstreamframe_output	// ouptut dmr bit frame (49 16-bit words)
			);
		#endregion

		static FecDecoderDspini()
		{
			DspiniManager.Initialize();
		}

		public FecDecoderDspini() :
            base(AudioCodecInfo.AmbeFec)
        {
			try
			{
				// Waits up to one second for the shared DspiniManager lock during allocation and
				// native initialization.
				using (GALVETIX.Lock.LockManager.LockItem _ = GALVETIX.Lock.LockManager.Lock(DspiniManager.SyncRoot, new TimeSpan(0, 0, 1), "Create FecDecoderDspini"))
				{
					m_decstate = new byte[DSPINI_DMR_DECSTATE_LEN];
					m_decstate_pin = GCHandle.Alloc(m_decstate, GCHandleType.Pinned);
					m_fecstream = new byte[DSPINI_BITFRAME_FEC];
					m_fecstream_pin = GCHandle.Alloc(m_fecstream, GCHandleType.Pinned);
					m_dmrstream = new byte[DSPINI_BITFRAME_DMR];
					m_dmrstream_pin = GCHandle.Alloc(m_dmrstream, GCHandleType.Pinned);

					// Hard decision, unlike the soft decision used by the voice decoder.
					DSPINI_DMR_Decoder_Init(
						Marshal.UnsafeAddrOfPinnedArrayElement(m_decstate, 0),
						DSPINI_DMR_HARD_DECISION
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

			m_decstate_pin.Free();
			m_fecstream_pin.Free();
			m_dmrstream_pin.Free();
		}

		public override byte[] Decode(byte[] data)
		{
			byte[] decoded = null;
			lock (m_syncRoot)
			{
				decoded = decodePlain(data);
			}
			return decoded;
		}

		private byte[] decodePlain(byte[] data)
		{
			// Trailing bytes that do not fill a frame are dropped. For example, 20 bytes give 2
			// frames and 14 output bytes. There is no silence or failure check here.
			int frames = data.Length / FEC_FRAME;
			byte[] decoded = new byte[frames * DMR_FRAME];
			for (int fi = 0; fi < frames; ++fi)
			{
				decodeFrame(data, FEC_FRAME * fi, decoded, DMR_FRAME * fi);
			}
			return decoded;
		}

		private void decodeFrame(byte[] dataIn, int offsetIn, byte[] dataOut, int offsetOut)
		{
			loadBitstream(dataIn, offsetIn);

			// The returned short is ignored; the output comes only from the pinned buffer.
			DSPINI_DMR_FEC_Dec(
				Marshal.UnsafeAddrOfPinnedArrayElement(m_decstate, 0),
				Marshal.UnsafeAddrOfPinnedArrayElement(m_fecstream, 0),
				Marshal.UnsafeAddrOfPinnedArrayElement(m_dmrstream, 0));

			saveBitstream(dataOut, offsetOut);
		}

		private void loadBitstream(byte[] data, int offset)
		{
			int bits = 0;
			for (int i = 0; i < FEC_FRAME; ++i)
			{
				byte d = data[i + offset];
				// All 72 bits are consumed, so the bits limit never cuts a byte short.
				for (int j = 0; j < 8 && bits < DSPINI_BITFRAME_FEC; ++j, ++bits)
				{
					m_fecstream[bits] = ((d & 128) == 0) ? (byte)0 : (byte)1;
					d <<= 1;
				}
			}
		}

		private void saveBitstream(byte[] data, int offset)
		{
			int bits = 0;
			for (int i = 0; i < DMR_FRAME; ++i)
			{
				byte d = 0;
				for (int j = 0; j < 8 && bits < DSPINI_BITFRAME_DMR; ++j, ++bits)
				{
					// Any nonzero entry counts as a 1 bit. The last byte receives only bit 48 in
					// its top position.
					if (m_dmrstream[bits] != 0)
					{
						d |= (byte)(1 << (7 - j));
					}
				}
				data[offset + i] = d;
			}
		}
	}
}
