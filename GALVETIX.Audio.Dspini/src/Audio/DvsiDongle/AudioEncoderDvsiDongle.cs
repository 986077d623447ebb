namespace GALVETIX.Audio.DvsiDongle
{
    /// <summary>
    /// Кодер на внешнем устройстве кодека. Its silence frame is the 49-bit frame (7 bytes, MSB
    /// first) the vocoder gives for digital silence: zero gain, unvoiced, flat spectrum.
    /// </summary>
    public class AudioEncoderDvsiDongle
    {
        public static readonly byte[] SilenceFrame = { 0x00, 0x02, 0x10, 0x84, 0x21, 0x08, 0x00 };
    }
}
