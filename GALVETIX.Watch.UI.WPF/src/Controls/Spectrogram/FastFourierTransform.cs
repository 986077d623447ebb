/*
 * Performs an in-place radix-2 complex FFT on the first 2^m elements of the array. It first
 * reorders the elements into bit-reversed index order. It then combines them in m passes of
 * butterflies whose span doubles each pass, deriving each pass's twiddle step by halving the angle
 * of the previous one. The forward result is divided by n, while the inverse is left unscaled.
 */
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.Spectrogram
{
    public class FastFourierTransform
    {
        // Forward or inverse fast Fourier transform.
        // forward = true is for the forward transform, and
        // forward = false is for the inverse.
        public static void FFT(bool forward, int m, Complex[] data)
        {
            // Number of points
            int n;
            // Temporaries
            int i, j, k, l, le, ip;
            float t_re, t_im, u_re, u_im, w_re, w_im;
            // n = 2^m, so m = 3 gives 8; the array must hold at least n elements.
            n = 1;

            for (i = 0; i < m; i++)
                n *= 2;

            // Do the bit reversal
            j = 0;

            // j tracks the bit-reversed value of i: for n = 8, index 1 (001) swaps with 4 (100)
            // and 3 (011) with 6 (110). The i < j test keeps each pair from swapping twice.
            for (i = 0; i < n - 1; i++)
            {
                if (i < j)
                {
                    t_re = data[i].X;
                    t_im = data[i].Y;
                    data[i].X = data[j].X;
                    data[i].Y = data[j].Y;
                    data[j].X = t_re;
                    data[j].Y = t_im;
                }

                k = n >> 1;

                while (k <= j)
                {
                    j -= k;
                    k >>= 1;
                }

                j += k;
            }

            // Compute the FFT
            u_re = -1;
            // u starts at -1, the unit root for the first, two-point butterflies.
            u_im = 0;
            l = 1;

            for (k = 0; k < m; k++)
            {
                le = l;
                l <<= 1;
                w_re = 1;
                w_im = 0;

                for (j = 0; j < le; j++)
                {
                    i = j;

                    while (i < n)
                    {
                        ip = i + le;
                        t_re = w_re * data[ip].X - w_im * data[ip].Y;
                        t_im = w_re * data[ip].Y + w_im * data[ip].X;
                        data[ip].X = data[i].X - t_re;
                        data[ip].Y = data[i].Y - t_im;
                        data[i].X += t_re;
                        data[i].Y += t_im;
                        i += l;
                    }

                    t_re = w_re * u_re - w_im * u_im;
                    w_im = w_re * u_im + w_im * u_re;
                    w_re = t_re;
                }

                // Half-angle formulas turn u into the root for the doubled span. From -1 they give
                // (0, 1), which is negated to (0, -1) for the forward transform, so the forward
                // direction uses the negative-exponent root.
                u_im = (float)Math.Sqrt((1.0f - u_re) / 2.0f);

                if (forward)
                    u_im = -u_im;

                u_re = (float)Math.Sqrt((1.0f + u_re) / 2.0f);
            }

            // Scaling for forward transform
            if (forward)
            {
                for (i = 0; i < n; i++)
                {
                    data[i].X /= n;
                    data[i].Y /= n;
                }
            }
        }
    }
}
