/*
 * Collects incoming bytes for spectrum analysis in a buffer of 2^n bytes. Write fills a fixed
 * array used as a ring, and the indexer reads it back starting at the next write position.
 * WriteToList keeps a separate locked list instead and drops its oldest bytes to stay within the
 * capacity. Both set IsReady when a full capacity of bytes is held.
 */
using GALVETIX.Lock;
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Controls.Spectrogram
{
    public class FFTDataBuffer
    {
        private List<byte> m_buffer = new List<byte>(1024);
        private int capacity;

        private int offset;
        private int count;

        public int Capacity
        {
            get { return capacity; }
        }

        public bool IsReady { get; private set;}

        public byte[] buffer = new byte[0];
        public FFTDataBuffer(int fftSampleRate)
        {
            // The argument is an exponent: 9 gives a capacity of 512 bytes.
            capacity = (int) Math.Pow(2, fftSampleRate);
            buffer = new byte[capacity];
        }

        public byte this[int i]
        {
            // Once the ring is full, offset is both the next slot to write and the oldest byte, so
            // index 0 is the oldest. With capacity 4 and six bytes written, offset is 2 and [0]
            // reads slot 2.
            get { return buffer[(offset + i) % capacity]; }
        }

        public int Count
        {
            get { return count; }
        }

        public void Write(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                buffer[offset % capacity] = data[i];
                offset++;

                if (offset%capacity == 0)
                {
                    offset = 0;
                }

                // Count saturates at capacity, so IsReady stays true once the ring has filled.
                if(count<capacity)
                {
                    count++;
                }
            }
            IsReady = count == capacity;
        }

        public void WriteToList(byte[] data)
        {
            using (LockManager.Lock(m_buffer))
            {
                // A negative result is how many bytes too many the list would hold. With capacity
                // 512, 500 stored and 20 arriving, it is -8, so the 8 oldest bytes are removed
                // from the front.
                int unused = capacity - m_buffer.Count - data.Length;

                if (unused >= 0)
                {
                    m_buffer.AddRange(data);
                    IsReady = false;
                    return;
                }

                IsReady = true;
                var overSize = -unused;

                var dataSize = data.Length;
                var clipdata = new List<byte>();

                // Takes all bytes of data in order; the oldest stored bytes are dropped below.
                for (var bi = dataSize; bi > 0; bi--)
                    clipdata.Add((byte)data.GetValue(dataSize - bi));

                // When the new data alone is longer than capacity, only its last capacity bytes
                // are kept and the previous contents are discarded.
                if (clipdata.Count > capacity)
                {
                    var arr = new byte[capacity];
                    clipdata.CopyTo(clipdata.Count - capacity, arr, 0, capacity);

                    m_buffer.Clear();
                    m_buffer.AddRange(arr);
                    return;
                }

                m_buffer.RemoveRange(0, overSize);
                for (int i = 0; i < clipdata.Count; i++)
                {
                    m_buffer.Add(clipdata[i]);
                }
            }
        }

        private void updateBufferLength(int length)
        {
            int newLen = FindPowerOf2(length);
            var newBuffer = new byte[newLen];
            for (int i = 0; i < buffer.Length; i++)
            {
                newBuffer[i] = buffer[i];
            }
            capacity = newLen;
            buffer = newBuffer;
        }

        /// <summary>
        /// Returns the smallest power of two not below count: 600 gives 1024, and a count of 1 or
        /// less gives 1.
        /// </summary>
        private int FindPowerOf2(int count)
        {
            int res = 1;
            while (res < count)
            {
                res *= 2;
            }
            return res;
        }
    }
}
