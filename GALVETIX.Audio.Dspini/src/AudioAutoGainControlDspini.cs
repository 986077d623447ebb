/*
 * Applies automatic gain control in place to 16-bit mono PCM by running a native routine over
 * 320-byte frames at 8000 Hz. Initialize maps a 0 to 100 level onto one of eight modes and
 * initializes the pinned native state. Reset repeats that with the stored level. Filter resamples
 * to 8000 Hz when needed, processes whole frames under a lock, then resamples back into the
 * caller's buffer. Nothing but Initialize sets up the native state, so it has to run before
 * Filter.
 */
using System;
using System.Runtime.InteropServices;

using GALVETIX.Audio.Filters;

namespace GALVETIX.Audio.Dspini
{
	class AudioAutoGainControlDspini : IAudioFilter
	{
		// member data
		object m_syncRoot = new Object();

		/// <summary>
		/// Kept so Reset can rebuild the native state with the same mode; the default only matters
		/// if Reset runs before Initialize.
		/// </summary>
		short m_level = 50;
		byte[] m_state = null;
		/// <summary>
		/// The state array stays pinned from construction until Dispose, so the address handed to
		/// every native call stays the same.
		/// </summary>
		GCHandle m_state_pin;

		/// <summary>
		/// Created on the first call with a rate other than 8000 Hz and reused after that; Dispose
		/// releases it.
		/// </summary>
		AudioConverter m_resampler;

		// macros
		const int DSPINI_AGC_STATE_LEN = 8;
		const int DSPINI_AGC_FRAME = 160;
		/// <summary>
		/// One frame is 160 samples of two bytes each, which gives 320 bytes.
		/// </summary>
		const int DSPINI_AGC_FRAME_LEN = 320;

		const short DSPINI_AGC_DISABLE = 0;		// disable agc
		const short DSPINI_AGC_SCALE_06 = 1;		// scaling = 6dB
		const short DSPINI_AGC_SCALE_12 = 2;		// scaling = 12dB
		const short DSPINI_AGC_SCALE_18 = 3;		// scaling = 18dB
		const short DSPINI_AGC_SCALE_24 = 4;		// scaling = 24dB
		const short DSPINI_AGC_SCALE_30 = 5;		// scaling = 30dB
		const short DSPINI_AGC_SCALE_36 = 6;		// scaling = 36dB
		const short DSPINI_AGC_SCALE_42 = 7;		// scaling = 42dB
		/// <summary>
		/// Divisor that turns a 0 to 100 level into a mode index.
		/// </summary>
		const short DSPINI_AGC_SCALE = 12;

		const short DSPINI_AGC_FAST = 1;
		const short DSPINI_AGC_MEDI = 2;
		const short DSPINI_AGC_SLOW = 3;

		// DSPINI lib static imports
		#region Init & Reset

		[DllImport("agc", CallingConvention = CallingConvention.Cdecl)]
		static extern void DSPINI_AGC_Init(
            IntPtr state,           //  AGC persistent state
			short mode,				//  DSPINI_AGC_DISABLE
									//	DSPINI_AGC_SCALE_06
									//	DSPINI_AGC_SCALE_12
									//	DSPINI_AGC_SCALE_18
									//	DSPINI_AGC_SCALE_24
									//	DSPINI_AGC_SCALE_30
									//	DSPINI_AGC_SCALE_36
									//	DSPINI_AGC_SCALE_42
			short smooth			//	DSPINI_AGC_FAST
									//	DSPINI_AGC_MEDI
									//	DSPINI_AGC_SLOW
            );

		#endregion

		#region Encode & Decode

		[DllImport("agc", CallingConvention = CallingConvention.Cdecl)]
		static extern short DSPINI_AGC(
			IntPtr state,			//	AGC persistent state
			IntPtr speechframe		//	speech frame (160 16 bit words)
			);

		#endregion

		public AudioAutoGainControlDspini()
		{
			m_state = new byte[DSPINI_AGC_STATE_LEN];
			m_state_pin = GCHandle.Alloc(m_state, GCHandleType.Pinned);
		}

		static AudioAutoGainControlDspini()
		{
			DspiniManager.Initialize();
		}

		#region IDisposable Members

		public void Dispose()
		{
			m_state_pin.Free();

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
			// level ranges from 0 to 100, we use (DSPINI_AGC_DISABLE, DSPINI_AGC_SCALE_06...DSPINI_AGC_SCALE_42) = 8
			short mode = (short)Math.Min(DSPINI_AGC_SCALE_42, m_level / DSPINI_AGC_SCALE);
			// Example: level 50 gives 50 / 12 = 4, which is 24 dB scaling. Levels 0 to 11 give 0,
			// which disables AGC. Levels of 96 and above give 8, which the Math.Min clamps to 7
			// (42 dB). Smoothing is always medium.
			DSPINI_AGC_Init(
				Marshal.UnsafeAddrOfPinnedArrayElement(m_state, 0),
				mode, 
				DSPINI_AGC_MEDI
				);
		}

		public void Filter(int sampleRate, byte [] data)
		{
			// At 8000 Hz this aliases the caller's array, so the native calls change the data
			// directly and no copy-back is needed.
			byte[] adata = data;

			if (sampleRate != 8000)
			{
				if (m_resampler == null)
				{
					m_resampler = new GALVETIX.Audio.AudioConverter();
				}
				adata = m_resampler.Resample(sampleRate, 8000, 1, data);
			}


			// Pins the working buffer so the per-frame addresses stay valid while native code uses
			// them.
			GCHandle pin = GCHandle.Alloc(adata, GCHandleType.Pinned);

			try
			{
				lock (m_syncRoot)
				{
					// Only whole frames are processed. With 700 bytes, offsets 0 and 320 run and
					// the last 60 bytes are left untouched.
					for (int offset = 0; (offset + DSPINI_AGC_FRAME_LEN) <= adata.Length; offset += DSPINI_AGC_FRAME_LEN)
					{
						// No separate output buffer is passed, so the frame's result comes back
						// through adata itself. The returned short is ignored.
						DSPINI_AGC(
							Marshal.UnsafeAddrOfPinnedArrayElement(m_state, 0),
							Marshal.UnsafeAddrOfPinnedArrayElement(adata, offset)
							);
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
				// bytes over the original buffer.
				adata = m_resampler.Resample(8000, sampleRate, 1, adata);
				Buffer.BlockCopy(adata, 0, data, 0, data.Length);
			}
		}

		public void Reset()
		{
			Initialize(m_level);
		}

		#endregion
	}
}
