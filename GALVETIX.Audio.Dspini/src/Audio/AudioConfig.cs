namespace GALVETIX.Audio
{
    /// <summary>
    /// Настройки кодера голоса, read when an encoder is created.
    /// </summary>
    public static class AudioConfig
    {
        /// <summary>
        /// Gain control of the encoder: 0 off, 1..5 from 20 dB down to 6 dB.
        /// </summary>
        public static short AGC { get; set; }

        /// <summary>
        /// Noise suppression of the encoder: 0 off, 1..5 from 20 dB down to 7 dB of residual noise.
        /// </summary>
        public static short NCSE { get; set; }
    }
}
