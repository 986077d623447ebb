/*
 * Suppresses noise in place in 16-bit mono PCM. Like the gain filter, it resamples to 8000 Hz,
 * processes whole frames under a lock and resamples back. The native routine writes each 160-byte
 * frame into a separate pinned output buffer, which is then copied over the input frame.
 * Initialize resets the native state. The level is only stored for Reset and never reaches native
 * code.
 */
using System;
using System.Runtime.InteropServices;

using GALVETIX.Audio.Filters;

namespace GALVETIX.Audio.Dspini
{
	public class AudioNoiceReductionDspini : IAudioFilter
	{
		// member data
		object m_syncRoot = new Object();

		/// <summary>
		/// Not used in processing; it is kept only so Reset can call Initialize again.
		/// </summary>
		short m_level = 50;
		byte[] m_state = null;
		GCHandle m_state_pin;

		/// <summary>
		/// One-frame output buffer, pinned for the object's lifetime and reused for every frame.
		/// </summary>
		byte[] m_speech_out = null;
		GCHandle m_speech_out_pin;

		AudioConverter m_resampler;

		// marcos
		const int DSPINI_NCSE_STATE_LEN = 14924;
		const int DSPINI_NCSE_FRAME = 80;
		/// <summary>
		/// One frame is 80 samples of two bytes each, which gives 160 bytes.
		/// </summary>
		const int DSPINI_NCSE_FRAME_LEN = 160;

		// DSPINI lib static imports
		#region Init & Reset


		[DllImport("ncse", CallingConvention = CallingConvention.Cdecl)]
		static extern void DSPINI_NCSE_Init(
			IntPtr state		//	NCSE persistent state
			);

		#endregion

		#region Encode & Decode

		[DllImport("ncse", CallingConvention = CallingConvention.Cdecl)]
		static extern short DSPINI_NCSE_Process(
			IntPtr state,				//	NCSE persistent state (14924 words)
			IntPtr speechframe_input,	//	input speech frame
			IntPtr speechframe_output	//	output speech frame
			);

		#endregion

		public AudioNoiceReductionDspini()
		{
			m_state = new byte[DSPINI_NCSE_STATE_LEN];
			m_state_pin = GCHandle.Alloc(m_state, GCHandleType.Pinned);
			m_speech_out = new byte[DSPINI_NCSE_FRAME_LEN];
			m_speech_out_pin = GCHandle.Alloc(m_speech_out, GCHandleType.Pinned);
		}

		static AudioNoiceReductionDspini()
		{
			DspiniManager.Initialize();
		}

		#region IDisposable Members

		public void Dispose()
		{
			m_state_pin.Free();
			m_speech_out_pin.Free();

			if (m_resampler != null)
			{
				m_resampler.Dispose();
				m_resampler = null;
			}
		}

		#endregion

		#region AudioFilter Members

		public void Initialize(short level)
		{
			m_level = level;
			// Initialize is the only place that sets up the native state, so it must run before
			// Filter.
			DSPINI_NCSE_Init(Marshal.UnsafeAddrOfPinnedArrayElement(m_state, 0));
		}

		public void Reset()
		{
			Initialize(m_level);
		}

		public void Filter(int sampleRate, byte [] data)
		{
			byte[] adata = data;

			if (sampleRate != 8000)
			{
				if (m_resampler == null)
				{
					m_resampler = new GALVETIX.Audio.AudioConverter();
				}
				adata = m_resampler.Resample(sampleRate, 8000, 1, data);
			}

			GCHandle pin = GCHandle.Alloc(adata, GCHandleType.Pinned);

			try
			{
				lock (m_syncRoot)
				{
					// Only whole frames are processed. With 500 bytes, offsets 0, 160 and 320 run
					// and the final 20 bytes pass through unchanged.
					for (int offset = 0; (offset + DSPINI_NCSE_FRAME_LEN) <= adata.Length; offset += DSPINI_NCSE_FRAME_LEN)
					{
						DSPINI_NCSE_Process(
							Marshal.UnsafeAddrOfPinnedArrayElement(m_state, 0),
							Marshal.UnsafeAddrOfPinnedArrayElement(adata, offset),
							Marshal.UnsafeAddrOfPinnedArrayElement(m_speech_out, 0)
							);
						// The copy has to follow the native call, because it overwrites the input
						// frame with that call's output.
						Buffer.BlockCopy(m_speech_out, 0, adata, offset, DSPINI_NCSE_FRAME_LEN);
					}
				}
			}
			catch {}
			finally
			{
				// The buffer is unpinned even if a native call throws.
				pin.Free();
			}

			if (sampleRate != 8000 && m_resampler != null)
			{
				// Converts the processed audio back to the caller's rate and copies data.Length
				// bytes into the caller's buffer.
				adata = m_resampler.Resample(8000, sampleRate, 1, adata);
				Buffer.BlockCopy(adata, 0, data, 0, data.Length);
			}
		}

		#endregion
	}
}
