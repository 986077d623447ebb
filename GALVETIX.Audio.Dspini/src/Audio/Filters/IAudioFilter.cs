using System;

namespace GALVETIX.Audio.Filters
{
    /// <summary>
    /// Фильтр 16-bit mono PCM, applied in place.
    /// </summary>
    public interface IAudioFilter : IDisposable
    {
        /// <summary>
        /// Sets the strength, 0 to 100.
        /// </summary>
        void Initialize(short level);

        void Filter(int sampleRate, byte[] data);

        void Reset();
    }
}
