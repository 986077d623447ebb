/*
 * Exercises the vocoder path from PCM to voice frames, through FEC frames and back to PCM, using
 * generated test audio whose level is measured per frame with a root-mean-square helper. The
 * encoder classes are used in using blocks, and the decoders come from AudioCodecInfo and are
 * released once they are done. Two further tests cover digital silence and input shorter than a
 * frame, and one covers the codec lookup by payload type.
 */
using System;
using System.Linq;
using GALVETIX.Audio;
using GALVETIX.Audio.Dspini;
using GALVETIX.Audio.DvsiDongle;
using Xunit;

namespace GALVETIX.Tests.Audio
{
    public class DspiniCodecTests
    {
        /// <summary>
        /// 16-bit PCM at 8 kHz: a 200 Hz tone with some noise.
        /// </summary>
        static byte[] pcm(int frames)
        {
            // The fixed seed makes the noise, and so each encoded frame, the same on every run.
            var random = new Random(7);
            // Each frame is 160 samples of 2 bytes, so 320 bytes or 20 ms at 8 kHz.
            var data = new byte[frames * 320];
            for (int i = 0; i < frames * 160; i++)
            {
                // The peak is at most 6000 + 299, which stays well inside the short range, so the
                // cast never wraps.
                short v = (short)(6000 * Math.Sin(2 * Math.PI * 200 * i / 8000.0) + random.Next(-300, 300));
                // The low byte is written first, which is the order BitConverter.ToInt16 in rms
                // reads back on a little-endian machine.
                data[2 * i] = (byte)v;
                data[2 * i + 1] = (byte)(v >> 8);
            }
            return data;
        }

        /// <summary>
        /// Returns the RMS level of the 16-bit samples in data[offset .. offset+count), so count
        /// must be even and above zero; for example, 320 bytes gives 160 samples.
        /// </summary>
        static double rms(byte[] data, int offset, int count)
        {
            double sum = 0;
            for (int i = offset; i < offset + count; i += 2)
            {
                short v = BitConverter.ToInt16(data, i);
                sum += (double)v * v;
            }
            return Math.Sqrt(sum / (count / 2));
        }

        [Fact]
        public void PcmFrames_GoThroughVoiceAndFecFrames_AndBackToPcm()
        {
            byte[] input = pcm(5);
            byte[] voice, fec, corrected, output;

            // 1700 bytes in is 5 whole frames plus 100 bytes, so only 5 frames come out.
            using (var encoder = new AudioEncoderDspini())
                voice = encoder.Encode(input.Concat(new byte[100]).ToArray()); // the partial frame is dropped
            using (var fecEncoder = new FecEncoderDspini())
                fec = fecEncoder.Encode(voice);

            // two bit errors in the first Golay word of frame 2 and one in the second
            fec[9] ^= 0x81;
            fec[12] ^= 0x10;
            // The FEC decoder has to undo all three flipped bits for the corrected frames to equal
            // voice byte for byte.
            var fecDecoder = AudioCodecInfo.AmbeFec.GetDecoder();
            corrected = fecDecoder.Decode(fec);
            fecDecoder.Release();

            var decoder = AudioCodecInfo.Ambe.GetDecoder();
            output = decoder.Decode(corrected);
            decoder.Release();

            Assert.Equal(5 * 7, voice.Length);
            Assert.Equal(5 * 9, fec.Length);
            Assert.Equal(voice, corrected);
            Assert.Equal(5 * 320, output.Length);
            // The level of each frame survives the vocoder within 2 dB.
            for (int f = 0; f < 5; f++)
            {
                double ratio = rms(output, f * 320, 320) / rms(input, f * 320, 320);
                // The bounds 0.8 and 1.25 are about −1.94 dB and +1.94 dB, as 20·log10 shows.
                Assert.InRange(ratio, 0.8, 1.25);
            }
        }

        [Fact]
        public void DigitalSilence_EncodesToSilenceFrame_WhichDecodesToZeros()
        {
            byte[] voice;
            using (var encoder = new AudioEncoderDspini())
                voice = encoder.Encode(new byte[2 * 320]);

            // Two all-zero PCM frames give two copies of the dongle encoder's silence frame, so
            // both encoders share that frame.
            Assert.Equal(AudioEncoderDvsiDongle.SilenceFrame.Concat(AudioEncoderDvsiDongle.SilenceFrame), voice);

            // A speech frame after the silence frame is decoded; the silence frame is not.
            byte[] speech;
            using (var encoder = new AudioEncoderDspini())
                speech = encoder.Encode(pcm(1));
            var decoder = AudioCodecInfo.Ambe.GetDecoder();
            // The first 320 output bytes come from the silence frame and the next 320 from the
            // speech frame.
            byte[] output = decoder.Decode(AudioEncoderDvsiDongle.SilenceFrame.Concat(speech).ToArray());
            decoder.Release();

            Assert.All(output.Take(320), b => Assert.Equal(0, b));
            // A 6000-peak tone has an RMS of about 4240, so 1000 only shows that the speech frame
            // is not silent.
            Assert.True(rms(output, 320, 320) > 1000);
        }

        [Fact]
        public void LessThanOneFrame_EncodesToNull()
        {
            using (var encoder = new AudioEncoderDspini())
                Assert.Null(encoder.Encode(new byte[319]));
        }

        [Fact]
        public void CodecByPayloadType()
        {
            // Payload type 120 maps to the Ambe codec instance itself, while type 0 maps to no
            // codec.
            Assert.Same(AudioCodecInfo.Ambe, AudioCodecInfo.GetCodec(120));
            Assert.Null(AudioCodecInfo.GetCodec(0));
            // PCM8k is a codec with no decoder, so GetDecoder returns null for it.
            Assert.Null(AudioCodecInfo.PCM8k.GetDecoder());
        }
    }
}
