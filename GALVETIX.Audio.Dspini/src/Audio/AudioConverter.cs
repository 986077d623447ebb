/*
 * Resample makes a new buffer whose frame count scales by the rate ratio, and fills each output
 * frame by blending the two nearest source frames; Dispose has nothing to free.
 */
using System;

namespace GALVETIX.Audio
{
    /// <summary>
    /// Пересчет частоты дискретизации 16-bit PCM (little endian, interleaved channels) by linear
    /// interpolation.
    /// </summary>
    public class AudioConverter : IDisposable
    {
        public byte[] Resample(int sourceRate, int targetRate, int channels, byte[] data)
        {
            // Equal rates or empty input give back the same array, not a copy.
            if (sourceRate == targetRate || data == null || data.Length == 0)
                return data;

            int frameBytes = 2 * channels;
            int sourceFrames = data.Length / frameBytes;
            // 160 frames from 8000 to 16000 Hz give 320; long keeps the product from overflowing,
            // and bytes past the last whole frame are dropped.
            int targetFrames = (int)((long)sourceFrames * targetRate / sourceRate);
            var result = new byte[targetFrames * frameBytes];
            double step = (double)sourceRate / targetRate;

            for (int i = 0; i < targetFrames; i++)
            {
                double position = i * step;
                int index = (int)position;
                double fraction = position - index;
                // The last output frames reuse the final source frame instead of reading past the
                // end.
                int next = Math.Min(index + 1, sourceFrames - 1);
                for (int c = 0; c < channels; c++)
                {
                    short a = BitConverter.ToInt16(data, index * frameBytes + 2 * c);
                    short b = BitConverter.ToInt16(data, next * frameBytes + 2 * c);
                    short value = (short)Math.Round(a + (b - a) * fraction);
                    int offset = i * frameBytes + 2 * c;
                    result[offset] = (byte)value;
                    result[offset + 1] = (byte)(value >> 8);
                }
            }
            return result;
        }

        public void Dispose()
        {
        }
    }
}
