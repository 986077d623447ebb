using System.Collections.Generic;

using GALVETIX.Audio.Dspini;

namespace GALVETIX.Audio
{
    /// <summary>
    /// Описание аудиокодека: its RTP payload type (Id), name and sample rate, and the decoder that
    /// turns its frames into 16-bit PCM.
    /// </summary>
    public class AudioCodecInfo
    {
        /// <summary>
        /// 16-bit mono PCM at 8 kHz (RTP L16 is dynamic; 118 is used here).
        /// </summary>
        public static readonly AudioCodecInfo PCM8k = new AudioCodecInfo(118, "PCM 8 kHz", 8000);

        /// <summary>
        /// Голос DMR: 7-byte vocoder frames, 20 ms each.
        /// </summary>
        public static readonly AudioCodecInfo Ambe = new AudioCodecInfo(120, "AMBE", 8000);

        /// <summary>
        /// Голос DMR с защитой от ошибок: 9-byte frames.
        /// </summary>
        public static readonly AudioCodecInfo AmbeFec = new AudioCodecInfo(121, "AMBE FEC", 8000);

        static readonly Dictionary<int, AudioCodecInfo> s_codecs = new Dictionary<int, AudioCodecInfo>
        {
            { PCM8k.Id, PCM8k },
            { Ambe.Id, Ambe },
            { AmbeFec.Id, AmbeFec },
        };

        AudioCodecInfo(int id, string name, int sampleRate)
        {
            Id = id;
            Name = name;
            SampleRate = sampleRate;
        }

        /// <summary>
        /// RTP payload type.
        /// </summary>
        public int Id { get; private set; }

        public string Name { get; private set; }

        public int SampleRate { get; private set; }

        /// <summary>
        /// Кодек по типу RTP; null for a type that is not known.
        /// </summary>
        public static AudioCodecInfo GetCodec(int payloadType)
        {
            AudioCodecInfo codec;
            return s_codecs.TryGetValue(payloadType, out codec) ? codec : null;
        }

        /// <summary>
        /// Новый декодер этого кодека (the caller releases it); null for PCM, which needs none.
        /// </summary>
        public AudioDecoder GetDecoder()
        {
            if (this == Ambe)
                return new AudioDecoderDspini();
            if (this == AmbeFec)
                return new FecDecoderDspini();
            return null;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
