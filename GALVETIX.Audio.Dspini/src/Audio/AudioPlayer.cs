/*
 * Calls go Open, then WriteMono for each block, then Close or Dispose, all under m_syncRoot. Each
 * block is copied to unmanaged memory with its own unmanaged header, prepared and written to the
 * device, and its header pointer is kept in m_headers. No callback is registered, so each later
 * write frees the blocks whose done flag is set. A block at another sample rate closes and reopens
 * the device, dropping what was still queued. Volume is clamped and reapplied whenever the device
 * opens.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GALVETIX.Audio
{
    /// <summary>
    /// Вывод 16-bit PCM на устройство воспроизведения Windows (waveOut), chosen by its name; an empty
    /// or unknown name plays on the default device. Blocks are queued as they come and freed once
    /// played.
    /// </summary>
    public class AudioPlayer : IDisposable
    {
        #region winmm

        /// <summary>
        /// Lets the system pick the default device; used for an empty name or when no device
        /// matches.
        /// </summary>
        const uint WAVE_MAPPER = 0xFFFFFFFF;
        /// <summary>
        /// With no completion notice, finished blocks are found by polling WHDR_DONE in dwFlags.
        /// </summary>
        const uint CALLBACK_NULL = 0;
        const uint WHDR_DONE = 1;
        const ushort WAVE_FORMAT_PCM = 1;

        /// <summary>
        /// Pack = 2 keeps the struct at 18 bytes, with no padding after cbSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        struct WAVEFORMATEX
        {
            public ushort wFormatTag;
            public ushort nChannels;
            public uint nSamplesPerSec;
            public uint nAvgBytesPerSec;
            public ushort nBlockAlign;
            public ushort wBitsPerSample;
            public ushort cbSize;
        }

        /// <summary>
        /// Stays in unmanaged memory while queued, since the driver reads it and sets dwFlags after
        /// waveOutWrite returns.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct WAVEHDR
        {
            public IntPtr lpData;
            public uint dwBufferLength;
            public uint dwBytesRecorded;
            public IntPtr dwUser;
            public uint dwFlags;
            public uint dwLoops;
            public IntPtr lpNext;
            public IntPtr reserved;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct WAVEOUTCAPS
        {
            public ushort wMid;
            public ushort wPid;
            public uint vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
            public uint dwFormats;
            public ushort wChannels;
            public ushort wReserved1;
            public uint dwSupport;
        }

        [DllImport("winmm.dll")]
        static extern uint waveOutGetNumDevs();

        [DllImport("winmm.dll", CharSet = CharSet.Unicode, EntryPoint = "waveOutGetDevCapsW")]
        static extern uint waveOutGetDevCaps(UIntPtr deviceId, ref WAVEOUTCAPS caps, uint size);

        [DllImport("winmm.dll")]
        static extern uint waveOutOpen(out IntPtr handle, uint deviceId, ref WAVEFORMATEX format, IntPtr callback, IntPtr instance, uint flags);

        [DllImport("winmm.dll")]
        static extern uint waveOutPrepareHeader(IntPtr handle, IntPtr header, uint size);

        [DllImport("winmm.dll")]
        static extern uint waveOutUnprepareHeader(IntPtr handle, IntPtr header, uint size);

        [DllImport("winmm.dll")]
        static extern uint waveOutWrite(IntPtr handle, IntPtr header, uint size);

        [DllImport("winmm.dll")]
        static extern uint waveOutReset(IntPtr handle);

        [DllImport("winmm.dll")]
        static extern uint waveOutClose(IntPtr handle);

        [DllImport("winmm.dll")]
        static extern uint waveOutSetVolume(IntPtr handle, uint volume);

        #endregion winmm

        static readonly uint s_headerSize = (uint)Marshal.SizeOf(typeof(WAVEHDR));

        readonly object m_syncRoot = new object();
        readonly string m_deviceName;
        /// <summary>
        /// Headers handed to the driver and not yet freed; each owns its data buffer, which is
        /// freed with it.
        /// </summary>
        readonly List<IntPtr> m_headers = new List<IntPtr>();
        /// <summary>
        /// Zero while closed; WriteMono then drops blocks.
        /// </summary>
        IntPtr m_handle = IntPtr.Zero;
        /// <summary>
        /// Rate the device is open at; a block of another rate makes WriteMono reopen it.
        /// </summary>
        int m_sampleRate;
        int m_volume = 100;

        public AudioPlayer(string deviceName)
        {
            m_deviceName = deviceName;
        }

        /// <summary>
        /// Громкость 0..100.
        /// </summary>
        public int Volume
        {
            get { return m_volume; }
            set
            {
                lock (m_syncRoot)
                {
                    // 150 becomes 100 and -5 becomes 0.
                    m_volume = Math.Max(0, Math.Min(100, value));
                    // Takes effect now if the device is open, otherwise when open next runs.
                    applyVolume();
                }
            }
        }

        /// <summary>
        /// Opens the device for 8 kHz until a block of another rate comes.
        /// </summary>
        public void Open()
        {
            lock (m_syncRoot)
            {
                // Calling Open while already open keeps the current rate.
                if (m_handle == IntPtr.Zero)
                    open(AudioCodecInfo.PCM8k.SampleRate);
            }
        }

        /// <summary>
        /// Queues 16-bit mono PCM of the codec's sample rate; does nothing while closed or for an
        /// empty block.
        /// </summary>
        public void WriteMono(AudioCodecInfo codec, byte[] pcm)
        {
            if (pcm == null || pcm.Length == 0)
                return;
            lock (m_syncRoot)
            {
                // WriteMono never opens the device itself; Open must come first.
                if (m_handle == IntPtr.Zero)
                    return;
                if (codec.SampleRate != m_sampleRate)
                {
                    // Closing resets the device, so blocks still queued at the old rate are cut
                    // off.
                    closeDevice();
                    open(codec.SampleRate);
                }

                // Freeing finished blocks first keeps m_headers from growing during a long stream.
                freePlayed(false);

                // The driver reads the buffer after the call returns, so it is copied where the
                // garbage collector cannot move it.
                IntPtr data = Marshal.AllocHGlobal(pcm.Length);
                Marshal.Copy(pcm, 0, data, pcm.Length);
                var header = new WAVEHDR { lpData = data, dwBufferLength = (uint)pcm.Length };
                IntPtr headerPtr = Marshal.AllocHGlobal((int)s_headerSize);
                Marshal.StructureToPtr(header, headerPtr, false);

                uint result = waveOutPrepareHeader(m_handle, headerPtr, s_headerSize);
                if (result == 0)
                    result = waveOutWrite(m_handle, headerPtr, s_headerSize);
                // On failure the header and buffer are freed here, as they never reach m_headers.
                if (result != 0)
                {
                    waveOutUnprepareHeader(m_handle, headerPtr, s_headerSize);
                    Marshal.FreeHGlobal(data);
                    Marshal.FreeHGlobal(headerPtr);
                    throw new InvalidOperationException("waveOutWrite: error " + result);
                }
                // Freed later by freePlayed once done, or by closeDevice.
                m_headers.Add(headerPtr);
            }
        }

        /// <summary>
        /// Stops playing and frees the device.
        /// </summary>
        public void Close()
        {
            lock (m_syncRoot)
            {
                closeDevice();
            }
        }

        public void Dispose()
        {
            Close();
        }

        void open(int sampleRate)
        {
            var format = new WAVEFORMATEX
            {
                wFormatTag = WAVE_FORMAT_PCM,
                nChannels = 1,
                nSamplesPerSec = (uint)sampleRate,
                nAvgBytesPerSec = (uint)sampleRate * 2,
                nBlockAlign = 2,
                wBitsPerSample = 16,
            };
            // Failure leaves the player closed and m_sampleRate unchanged, since it is set only on
            // success.
            uint result = waveOutOpen(out m_handle, findDevice(), ref format, IntPtr.Zero, IntPtr.Zero, CALLBACK_NULL);
            if (result != 0)
            {
                m_handle = IntPtr.Zero;
                throw new InvalidOperationException("waveOutOpen: error " + result);
            }
            m_sampleRate = sampleRate;
            applyVolume();
        }

        uint findDevice()
        {
            if (string.IsNullOrEmpty(m_deviceName))
                return WAVE_MAPPER;
            uint count = waveOutGetNumDevs();
            for (uint i = 0; i < count; i++)
            {
                var caps = new WAVEOUTCAPS();
                // The first device in index order whose reported name starts m_deviceName wins; a
                // failed query skips that device.
                if (waveOutGetDevCaps(new UIntPtr(i), ref caps, (uint)Marshal.SizeOf(typeof(WAVEOUTCAPS))) == 0 &&
                    // the driver cuts names to 31 characters
                    m_deviceName.StartsWith(caps.szPname, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return WAVE_MAPPER;
        }

        void applyVolume()
        {
            if (m_handle == IntPtr.Zero)
                return;
            // Volume 50 gives 50*65535/100 = 32767; the level goes in both 16-bit halves, one for
            // each channel.
            uint level = (uint)(m_volume * 0xFFFF / 100);
            waveOutSetVolume(m_handle, (level << 16) | level);
        }

        /// <summary>
        /// Frees the blocks already played, or all of them after a reset.
        /// </summary>
        void freePlayed(bool all)
        {
            // Walking backward lets RemoveAt run without skipping entries.
            for (int i = m_headers.Count - 1; i >= 0; i--)
            {
                IntPtr headerPtr = m_headers[i];
                // Reads the header afresh to see the flags the driver has set.
                var header = (WAVEHDR)Marshal.PtrToStructure(headerPtr, typeof(WAVEHDR));
                if (!all && (header.dwFlags & WHDR_DONE) == 0)
                    continue;
                // Unprepared before its memory is freed.
                waveOutUnprepareHeader(m_handle, headerPtr, s_headerSize);
                Marshal.FreeHGlobal(header.lpData);
                Marshal.FreeHGlobal(headerPtr);
                m_headers.RemoveAt(i);
            }
        }

        void closeDevice()
        {
            if (m_handle == IntPtr.Zero)
                return;
            // Reset stops playback and marks every queued block done, so all can be freed.
            waveOutReset(m_handle);
            freePlayed(true);
            waveOutClose(m_handle);
            // Later Close or Dispose calls then do nothing.
            m_handle = IntPtr.Zero;
        }
    }
}
