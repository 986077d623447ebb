/*
 * Decodes packed 7-byte voice frames into 320-byte PCM frames (160 16-bit samples) with the native
 * soft-decision decoder. Decode serializes calls per instance. decodePlain walks the frames and
 * skips any that match the reference silence frame, whose output then stays zero. It unpacks each
 * remaining frame into one byte per bit, decodes it into a pinned short buffer and copies the
 * result out. When a frame decodes to all zeros, the silence frame is decoded as a check, and if
 * that also gives zeros the whole call returns null. Construction runs under the shared
 * DspiniManager lock, and the pinned buffers live until Dispose.
 */
using System;
using System.Runtime.InteropServices;

using GALVETIX.Audio;
using GALVETIX.Audio.DvsiDongle;

using System.Threading;

namespace GALVETIX.Audio.Dspini
{
	class AudioDecoderDspini : AudioDecoder
	{
		// member data
		object m_syncRoot = new Object();

		/// <summary>
		/// Decoder state and scratch buffers are pinned once and reused for every frame, which is
		/// why Decode has to serialize access.
		/// </summary>
		byte[] m_decstate = null;
		GCHandle m_decstate_pin;
		byte[] m_bitstream = null;
		GCHandle m_bitstream_pin;
		short[] m_pcmstream = null;
		GCHandle m_pcmstream_pin;

		// macros
		const int DSPINI_DMR_DECSTATE_LEN = 3608;
		const short DSPINI_DMR_HARD_DECISION = 0;
		const short DSPINI_DMR_SOFT_DECISION = 1;
		/// <summary>
		/// Each voice frame holds 49 bits. Seven bytes hold 56 bits, so the low 7 bits of the last
		/// byte carry no data.
		/// </summary>
		const int DSPINI_DMR_BITFRAME_VOC = 49;
		const int DSPINI_DMR_FRAME = 160;
		const int PCM_FRAME = 320;
		const int DMR_FRAME = 7;

		// DSPINI lib static imports
		#region Init & Reset

		[DllImport("res1033", CallingConvention = CallingConvention.Cdecl)]
		static extern void DSPINI_DMR_Decoder_Init(
            IntPtr decstate,		//	persistent state
									//
            short sd				//	dispini_dmr_hard_decision
									//	dispini_dmr_soft_decision
		    );
		#endregion

		#region Encode & Decode

		[DllImport("res1033", CallingConvention = CallingConvention.Cdecl)]
		static extern short DSPINI_DMR_Voc_Dec(
			IntPtr decstate,				//	persistent state (3608 words)
			IntPtr bitstreamframe_input,	//	input dmr bit frame
			IntPtr speechframe_output		//	output speech frame
			);
		#endregion

		static AudioDecoderDspini()
		{
			DspiniManager.Initialize();
		}

		public AudioDecoderDspini():
            base(AudioCodecInfo.Ambe)
        {
			try
			{
				// Waits up to one second for the shared DspiniManager lock and holds it across
				// allocation and native initialization.
				using (GALVETIX.Lock.LockManager.LockItem _ = GALVETIX.Lock.LockManager.Lock(DspiniManager.SyncRoot, new TimeSpan(0, 0, 1), "Create AudioDecoderDspini"))
				{
					m_decstate = new byte[DSPINI_DMR_DECSTATE_LEN];
					m_decstate_pin = GCHandle.Alloc(m_decstate, GCHandleType.Pinned);
					m_bitstream = new byte[DSPINI_DMR_BITFRAME_VOC];
					m_bitstream_pin = GCHandle.Alloc(m_bitstream, GCHandleType.Pinned);
					m_pcmstream = new short[DSPINI_DMR_FRAME];
					m_pcmstream_pin = GCHandle.Alloc(m_pcmstream, GCHandleType.Pinned);

					DSPINI_DMR_Decoder_Init(
						Marshal.UnsafeAddrOfPinnedArrayElement(m_decstate, 0),
						DSPINI_DMR_SOFT_DECISION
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
			m_bitstream_pin.Free();
			m_pcmstream_pin.Free();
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
			// Trailing bytes that do not fill a whole frame are dropped. For example, 20 bytes
			// give 2 frames and 640 output bytes.
			int frames = data.Length / DMR_FRAME;
			byte[] decoded = new byte[frames * PCM_FRAME];
			for (int fi = 0; fi < frames; ++fi)
			{
				// Silent frames are never passed to the decoder. Their output slot keeps the zeros
				// from allocation, and the decoder state does not advance for them.
				if (!testSilence(data, DMR_FRAME * fi))
				{
					decodeFrame(data, DMR_FRAME * fi, decoded, PCM_FRAME * fi);

					// An all-zero PCM frame counts as a failed decode. Decoding the silence frame
					// checks whether the decoder still produces output. If it does, the failed
					// frame stays zero and the loop continues; if not, null is returned. That
					// check also advances the decoder state.
					if (!testDecoded(decoded, PCM_FRAME * fi))
					{
						byte[] silenceFrame = new byte[PCM_FRAME];
						decodeFrame(AudioEncoderDvsiDongle.SilenceFrame, 0, silenceFrame, 0);
						if (!testDecoded(silenceFrame, 0))
						{
							return null;
						}
					}
				}
			}
			return decoded;
		}

		private void decodeFrame(byte[] dataIn, int offsetIn, byte[] dataOut, int offsetOut)
		{
			loadBitstream(dataIn, offsetIn);

			DSPINI_DMR_Voc_Dec(
				Marshal.UnsafeAddrOfPinnedArrayElement(m_decstate, 0),
				Marshal.UnsafeAddrOfPinnedArrayElement(m_bitstream, 0),
				Marshal.UnsafeAddrOfPinnedArrayElement(m_pcmstream, 0));

			// BlockCopy counts bytes, so 320 bytes move all 160 shorts.
			Buffer.BlockCopy(m_pcmstream, 0, dataOut, offsetOut, PCM_FRAME);
		}

		/// <summary>
		/// Returns true at the first nonzero byte; only a frame that is all zeros gives false.
		/// </summary>
		private bool testDecoded(byte[] data, int offset)
		{
			// non-filled means failed
			for (int i = 0; i < PCM_FRAME; ++i)
			{
				if (data[offset + i] != 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The first five bytes must match exactly, the sixth byte is compared only on its top four
		/// bits, and the seventh byte is not compared at all.
		/// </summary>
		private bool testSilence(byte[] data, int offset)
		{
			for (int i = 0; i < DMR_FRAME - 2; ++i)
			{
				if (AudioEncoderDvsiDongle.SilenceFrame[i] != data[offset + i])
				{
					return false;
				}
			}
			if ((AudioEncoderDvsiDongle.SilenceFrame[DMR_FRAME - 2] & 0xF0) !=
				(data[offset + DMR_FRAME - 2] & 0xF0))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Unpacks MSB first into one byte per bit. Bytes 0 to 5 give bits 0 to 47, and byte 6
		/// gives only its top bit as bit 48. For example, 0x80 unpacks to 1 followed by seven 0s.
		/// </summary>
		private void loadBitstream(byte[] data, int offset)
		{
			int bits = 0;
			for (int i = 0; i < DMR_FRAME; ++i)
			{
				byte d = data[i + offset];
				for (int j = 0; j < 8 && bits < DSPINI_DMR_BITFRAME_VOC; ++j, ++bits)
				{
					m_bitstream[bits] = ((d & 128) == 0) ? (byte)0 : (byte)1;
					d <<= 1;
				}
			}
		}
	}
}
