/*
 * Encodes 320-byte PCM frames into packed 7-byte voice frames through the native encoder. Under a
 * per-instance lock, Encode copies each frame into a pinned short buffer, runs the encoder into a
 * pinned 49-entry bit array and packs those bits into the output. The AGC and noise-suppression
 * options come from AudioConfig when the encoder is constructed, which happens under the shared
 * DspiniManager lock. A result that is all zeros is returned as null.
 */
using System;
using System.Runtime.InteropServices;

namespace GALVETIX.Audio.Dspini
{
	class AudioEncoderDspini : AudioEncoder
	{
		// member data
		object m_syncRoot = new Object();

		byte[] m_encstate = null;
		GCHandle m_encstate_pin;
		/// <summary>
		/// A bool array uses one byte per element, so the native encoder writes one byte per bit
		/// into it.
		/// </summary>
		bool[] m_bitstream = null;
		GCHandle m_bitstream_pin;
		short[] m_pcmstream = null;
		GCHandle m_pcmstream_pin;

		// marcos
		const int DSPINI_DMR_ENCSTATE_LEN = 7924;
		const int DSPINI_DMR_BITFRAME_VOC = 49;
		const int DSPINI_DMR_FRAME = 160;
		const int PCM_FRAME = 320;
		const int DMR_FRAME = 7;

		const short DSPINI_DMR_AGC_Disabled = 0;
		const short DSPINI_DMR_AGC_Enabled_Scale20 = 1;
		const short DSPINI_DMR_AGC_Enabled_Scale16 = 2;
		const short DSPINI_DMR_AGC_Enabled_Scale12 = 3;
		const short DSPINI_DMR_AGC_Enabled_Scale10 = 4;
		const short DSPINI_DMR_AGC_Enabled_Scale6 = 5;

		const short DSPINI_DMR_NCSE_Disabled = 0;
		const short DSPINI_DMR_NCSE_Enabled_ResNoise20 = 1;
		const short DSPINI_DMR_NCSE_Enabled_ResNoise17 = 2;
		const short DSPINI_DMR_NCSE_Enabled_ResNoise14 = 3;
		const short DSPINI_DMR_NCSE_Enabled_ResNoise11 = 4;
		const short DSPINI_DMR_NCSE_Enabled_ResNoise7 = 5;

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
		static extern short DSPINI_DMR_Voc_Enc(
			IntPtr encstate,				//	persistent state (7924 words)
			IntPtr speechframe_input,	//	input speech frame
			IntPtr bitstreamframe_output	//	output dmr bit frame
			);
		#endregion

		static AudioEncoderDspini()
		{
			DspiniManager.Initialize();
		}

		public AudioEncoderDspini():
            base(AudioCodecInfo.Ambe)
        {
			try
			{
				// Waits up to one second for the shared DspiniManager lock while allocating and
				// initializing the native state.
				using (GALVETIX.Lock.LockManager.LockItem _ = GALVETIX.Lock.LockManager.Lock(DspiniManager.SyncRoot, new TimeSpan(0, 0, 1), "Create AudioEncoderDspini"))
				{
					m_encstate = new byte[DSPINI_DMR_ENCSTATE_LEN];
					m_encstate_pin = GCHandle.Alloc(m_encstate, GCHandleType.Pinned);
					m_bitstream = new bool[DSPINI_DMR_BITFRAME_VOC];
					m_bitstream_pin = GCHandle.Alloc(m_bitstream, GCHandleType.Pinned);
					m_pcmstream = new short[DSPINI_DMR_FRAME];
					m_pcmstream_pin = GCHandle.Alloc(m_pcmstream, GCHandleType.Pinned);

					// The AudioConfig values are read only here, so later changes to them do not
					// affect an existing encoder.
					DSPINI_DMR_Encoder_Init(
						Marshal.UnsafeAddrOfPinnedArrayElement(m_encstate, 0),
						AudioConfig.AGC, 
						AudioConfig.NCSE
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
			m_bitstream_pin.Free();
			m_pcmstream_pin.Free();
		}

		public override byte [] Encode(byte[] data)
		{
			// The encoder state and scratch buffers are shared by all calls on this instance, so
			// each Encode runs alone.
			lock (m_syncRoot)
			{
				// Only whole frames are encoded. For example, 1000 bytes give 3 frames and 21
				// output bytes, and the last 40 input bytes are ignored.
				int fcnt = data.Length / PCM_FRAME;
				byte[] encoded = new byte[fcnt * DMR_FRAME];
				for (int fi = 0; fi < fcnt; ++fi)
				{
					// Moves 320 bytes, which fill all 160 shorts of the pinned input buffer.
					Buffer.BlockCopy(data, PCM_FRAME * fi, m_pcmstream, 0, PCM_FRAME);

					// The returned short is ignored; the result is read from the bit buffer.
					DSPINI_DMR_Voc_Enc(
						Marshal.UnsafeAddrOfPinnedArrayElement(m_encstate, 0),
						Marshal.UnsafeAddrOfPinnedArrayElement(m_pcmstream, 0),
						Marshal.UnsafeAddrOfPinnedArrayElement(m_bitstream, 0));

					// Each frame's 7 packed bytes go at offset 7 times the frame index.
					saveBitstream(encoded, DMR_FRAME * fi);
				}
				// Returns null when every output byte is zero. This includes input shorter than
				// one frame, where encoded is empty and Array.Exists finds nothing.
				if (!Array.Exists(encoded, delegate(byte b) { return b != 0; }))
				{
					return null;
				}
				return encoded;
			}
		}

		/// <summary>
		/// Packs the 49 native bits MSB first into 7 output bytes.
		/// </summary>
		private void saveBitstream(byte[] data, int offset)
		{
			int bits = 0;
			for (int i = 0; i < DMR_FRAME; ++i)
			{
				byte ndata = 0;
				// The bits limit stops the last byte after one bit, so byte 6 carries only bit 48
				// in its top position and its low 7 bits stay zero.
				for (int j = 0; j < 8 && bits < DSPINI_DMR_BITFRAME_VOC; ++j, ++bits)
				{
					if (m_bitstream[bits])
					{
						ndata |= (byte)(1 << (7 - j));
					}
				}
				data[offset + i] = ndata;
			}
		}

	}
}
