using System;

namespace GALVETIX.Audio
{
    /// <summary>
    /// Кодер: 16-bit PCM (or frames of a lower layer) into frames of its codec.
    /// </summary>
    public abstract class AudioEncoder : IDisposable
    {
        protected AudioEncoder(AudioCodecInfo codec)
        {
            Codec = codec;
        }

        public AudioCodecInfo Codec { get; private set; }

        /// <summary>
        /// Encodes whole frames; null when nothing could be encoded.
        /// </summary>
        public abstract byte[] Encode(byte[] data);

        public virtual void Dispose()
        {
        }
    }
}
