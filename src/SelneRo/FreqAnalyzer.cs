using System;
using System.Numerics;

namespace SelneRo
{
    public class FreqAnalyzer
    {
        /// <summary>
        /// Transforms a copy of data with TWFFT; invert selects the inverse transform. As in TWFFT,
        /// only the largest power of two not above the length is transformed.
        /// </summary>
        public static Complex[] FFT(Complex[] data, bool invert)
        {
            double[] real = new double[data.Length];
            double[] img = new double[data.Length];
            for (int i = 0; i < data.Length; ++i)
            {
                real[i] = data[i].Real;
                img[i] = data[i].Imaginary;
            }
            if (invert)
            {
                TWFFT.IFFT(real, img);
            }
            else
            {
                TWFFT.FFT(real, img);
            }
            Complex[] ret = new Complex[data.Length];
            for (int i = 0; i < data.Length; ++i)
            {
                ret[i] = new Complex(real[i], img[i]);
            }
            return ret;
        }
    }
}
