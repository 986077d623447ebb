using System;

namespace GALVETIX.Audio
{
    /// <summary>
    /// Декодер: frames of its codec into 16-bit PCM (or frames of a lower layer).
    /// </summary>
    public abstract class AudioDecoder : IDisposable
    {
        private bool m_released;

        protected AudioDecoder(AudioCodecInfo codec)
        {
            Codec = codec;
        }

        public AudioCodecInfo Codec { get; private set; }

        /// <summary>
        /// Decodes whole frames; null when the decoder failed.
        /// </summary>
        public abstract byte[] Decode(byte[] data);

        /// <summary>
        /// Frees the decoder once; later calls do nothing.
        /// </summary>
        public void Release()
        {
            if (m_released)
                return;
            m_released = true;
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }
}
