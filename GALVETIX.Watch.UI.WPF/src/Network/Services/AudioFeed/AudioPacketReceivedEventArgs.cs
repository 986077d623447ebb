using GALVETIX.Audio;
using System;

namespace GALVETIX.Watch.UI.WPF.Network.Services.AudioFeed
{
    /// <summary>
    /// Audio holds decoded PCM for voice packets, or the raw RTP payload in the other overload.
    /// </summary>
    public class AudioPacketReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Определение кодирования голосовых данных
        /// </summary>
        public AudioCodecInfo Codec { get; private set; }
        /// <summary>
        /// Голосовые данные для транслирования
        /// </summary>
        public byte[] Audio { get; private set; }

        /// <param name="codec">Тип кодирования</param>
        /// <param name="audio">Исходные данные</param>
        public AudioPacketReceivedEventArgs(AudioCodecInfo codec, byte[] audio)
        {
            Codec = codec;
            Audio = audio;
        }
    }
}
