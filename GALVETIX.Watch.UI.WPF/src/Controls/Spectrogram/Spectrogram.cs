/*
 * Hosts a Histogram as its content and feeds it a spectrum computed from raw bytes.
 * UpdateFFTBufferPcm pushes bytes into an FFTDataBuffer. Once that buffer is full, VisualizeData
 * runs a forward FFT over it and takes the 32 bins just below the midpoint. It scales them by the
 * largest magnitude seen so far and passes them to the histogram. IsActive starts and stops the
 * histogram's animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.Spectrogram
{
    public class Spectrogram : ContentControl
    {
        public static readonly DependencyProperty HistProperty =
            DependencyProperty.Register("Hist", typeof(Histogram), typeof(Spectrogram));

          public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(Spectrogram), 
            new PropertyMetadata(new PropertyChangedCallback(OnIsActiveChanged)));

        private Histogram m_hist;
        
        private FFTDataBuffer m_fftBuffer;
        private int m_fftSampleRate;
        private double m_fCoeff;
        private int m_signalSampleRate = 8000;
        /// <summary>
        /// Running maximum used to scale magnitudes into 0..1; it only ever grows.
        /// </summary>
        private double maxAmplitude = 27.4;

        public Spectrogram()
        {
            m_hist = new Histogram();
            Content = m_hist;
            // Exponent 9 gives a 512-byte buffer.
            FFTSampleRateIsPowerOf2 = 9;
            Hist = m_hist;
        }

        public int FFTSampleRateIsPowerOf2
        {
            get { return m_fftSampleRate; }
            set
            {
                // Setting the exponent replaces the buffer and discards any buffered bytes.
                // m_fCoeff is the signal rate over the buffer length: 8000 / 512 = 15.625.
                m_fftSampleRate = value;
                m_fftBuffer = new FFTDataBuffer(m_fftSampleRate);
                m_fCoeff = m_signalSampleRate / (Math.Pow(2, m_fftSampleRate));
            }
        }

        public Histogram Hist
        {
            get { return (Histogram)GetValue(HistProperty); }
            set
            {
                SetValue(HistProperty, value);
            }
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var spectrogram = d as Spectrogram;
            if (spectrogram != null)
            {
                // Starts only on a change from false to true; any other change stops the
                // histogram.
                if ((bool)e.NewValue && !(bool)e.OldValue)
                    spectrogram.Start();
                else
                    spectrogram.Stop();
            }
        }

        public void Start()
        {
            m_hist.Start();
        }

        public void Stop()
        {
            m_hist.Stop();
        }

        public void VisualizeData()
        {
            if (!m_fftBuffer.IsReady) return;
            var data = new Complex[m_fftBuffer.Capacity];
              // Each byte becomes the real part of one sample, in the order the buffer's indexer
              // returns them.
              for (int i = 0; i < m_fftBuffer.Capacity; i++)
                        data.SetValue(new Complex {X = m_fftBuffer[i], Y = 0}, i);

                FastFourierTransform.FFT(true, m_fftSampleRate, data);

            var results = getResults(data);
            for (var i = 0; i < results.Count; i++)
            {
                results[i] /= maxAmplitude;
            }
            m_hist.SetData(results.ToArray());
        }

        List<double> getResults(Complex[] data)
        {
            if (data.Length < 1) return null;
            var results = new List<double>();
          
            // For a 512-point transform this takes bins 224 to 255. The transform size must be at
            // least 64 so that the start index is not negative.
            for(int i = data.Length/2-32; i<data.Length/2;i++)
            {
                results.Add(getAbsoluteValue(data[i]));
            }

            // The maximum is updated before the caller divides, so every scaled result is at most
            // 1.
            maxAmplitude = Math.Max(maxAmplitude, results.Max());
            return results;
        }

        private double getAbsoluteValue( Complex n)
        {
            return Math.Sqrt((n.X*n.X) + (n.Y*n.Y));
        }

        public void UpdateFFTBufferPcm(byte[] pcm)
        {
            if (pcm == null || pcm.Length == 0) return;
            if (m_fftBuffer == null)
                throw new Exception("fftBuffer cannot be null");
             m_fftBuffer.Write(pcm);
        }

       

        /// <summary>
        /// Reads the bytes as 16-bit samples and averages consecutive groups into length values:
        /// 4000 bytes are 2000 samples, so length 100 averages groups of 20. With fewer samples
        /// than length, each output takes one sample and the rest stay 0. Returns null for empty
        /// input or a length under 5.
        /// </summary>
        private short[] formatAudio(byte[] src, int length)
        {
            if (src.Length == 0 || length < 5) return null;
            var result = new short[length];
            var s = new short[src.Length / 2];
            Buffer.BlockCopy(src, 0, s, 0, src.Length);

            int devd = s.Length / result.Length;
            if (devd == 0) devd = 1;

            for (int i = 0; i < result.Length; i++)
            {
                int sum = 0;
                for (int j = i * devd, c = 0; c < devd && j < s.Length; c++, j++)
                {
                    sum += s[j];
                }

                sum /= devd;
                result[i] = (short)sum;
            }

            return result;
        }
    }
}
