using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace GALVETIX.Controls
{
    /// <summary>
    /// The sound devices of the computer (players and recorders) and the ones chosen, with their
    /// volumes (-100 is muted). A change of the choice or of a volume is announced once.
    /// </summary>
    public class DefaultAudioSchemeProvider
    {
        public delegate void AudioPlayersCollcetionsChangedDel(Collection<string> audioPlayers);

        public delegate void SoundSchemePropertiesChangedDel(string name);

        public delegate void VolumePropertiesChangedDel(short volume);

        public delegate void RecorderSchemePropertiesChangedDel(short volume, string name);

        private const int c_nameLength = 32;

        private static DefaultAudioSchemeProvider s_instance;

        private string m_name;
        private short m_volume;
        private string m_recorderName;
        private short m_recorderVolume;

        private DefaultAudioSchemeProvider()
        {
            AudioPlayers = new ObservableCollection<string>();
            AudioRecorders = new ObservableCollection<string>();
            for (uint i = 0, count = waveOutGetNumDevs(); i < count; i++)
            {
                WAVEOUTCAPS caps;
                if (waveOutGetDevCaps(i, out caps, (uint)Marshal.SizeOf(typeof(WAVEOUTCAPS))) == 0)
                    AudioPlayers.Add(caps.szPname);
            }
            for (uint i = 0, count = waveInGetNumDevs(); i < count; i++)
            {
                WAVEINCAPS caps;
                if (waveInGetDevCaps(i, out caps, (uint)Marshal.SizeOf(typeof(WAVEINCAPS))) == 0)
                    AudioRecorders.Add(caps.szPname);
            }
            m_name = AudioPlayers.Count > 0 ? AudioPlayers[0] : null;
            m_recorderName = AudioRecorders.Count > 0 ? AudioRecorders[0] : null;
        }

        public static DefaultAudioSchemeProvider Instance => s_instance ?? (s_instance = new DefaultAudioSchemeProvider());

        public event AudioPlayersCollcetionsChangedDel AudioPlayersCollcetionsChanged;

        public event SoundSchemePropertiesChangedDel SoundSchemePropertiesChanged;

        public event VolumePropertiesChangedDel VolumePropertiesChanged;

        public event RecorderSchemePropertiesChangedDel RecorderSchemePropertiesChanged;

        public ObservableCollection<string> AudioPlayers { get; }

        public ObservableCollection<string> AudioRecorders { get; }

        /// <summary>
        /// The player chosen.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set
            {
                if (m_name == value)
                    return;
                m_name = value;
                SoundSchemePropertiesChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// Volume of the player; -100 is muted.
        /// </summary>
        public short Volume
        {
            get { return m_volume; }
            set
            {
                if (m_volume == value)
                    return;
                m_volume = value;
                VolumePropertiesChanged?.Invoke(value);
            }
        }

        public string RecorderName => m_recorderName;

        public short RecorderVolume => m_recorderVolume;

        /// <summary>
        /// Chooses the recorder.
        /// </summary>
        public void SetRecorder(string name)
        {
            if (m_recorderName == name)
                return;
            m_recorderName = name;
            RecorderSchemePropertiesChanged?.Invoke(m_recorderVolume, name);
        }

        /// <summary>
        /// Sets the volume of the recorder; -100 is muted.
        /// </summary>
        public void SetRecorderAction(short volume)
        {
            if (m_recorderVolume == volume)
                return;
            m_recorderVolume = volume;
            RecorderSchemePropertiesChanged?.Invoke(volume, m_recorderName);
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct WAVEOUTCAPS
        {
            public ushort wMid;
            public ushort wPid;
            public uint vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = c_nameLength)]
            public string szPname;
            public uint dwFormats;
            public ushort wChannels;
            public ushort wReserved1;
            public uint dwSupport;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct WAVEINCAPS
        {
            public ushort wMid;
            public ushort wPid;
            public uint vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = c_nameLength)]
            public string szPname;
            public uint dwFormats;
            public ushort wChannels;
            public ushort wReserved1;
        }

        [DllImport("winmm.dll")]
        private static extern uint waveOutGetNumDevs();

        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        private static extern uint waveOutGetDevCaps(uint deviceId, out WAVEOUTCAPS caps, uint size);

        [DllImport("winmm.dll")]
        private static extern uint waveInGetNumDevs();

        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        private static extern uint waveInGetDevCaps(uint deviceId, out WAVEINCAPS caps, uint size);
    }
}
