/*
 * Radix-2, in-place fast Fourier transform on separate real and imaginary arrays. FFT and IFFT
 * each reorder the data with bitrp, build a table of n/2 twiddle factors by repeated complex
 * multiplication, then run butterfly stages of span 2, 4, … n. IFFT differs only in the sign of
 * the angle and a final division by n. Both work on the largest power of two not above the array
 * length, return that count, and leave later elements unchanged. IFFT2 instead forms the inverse
 * around adjust_fft by conjugating before and after.
 */
using System;

namespace SelneRo
{
    public class TWFFT
    {
        /// <summary>
        /// The private constructor leaves the class usable only through its static methods.
        /// </summary>
        private TWFFT()
        {
        }

        /// <summary>
        /// Finds p = log2(n) by doubling, then reverses the low p bits of each index and swaps each
        /// pair once, when the reversed index is larger. Example with n = 8: 1 (001) swaps with 4
        /// (100), and 3 (011) with 6 (110). n must be a power of two.
        /// </summary>
        private static void bitrp(double[] xreal, double[] ximag, int n) // 位反转置换 Bit reversal placement
        {
            int i, j, a, b, p;
            for (i = 1, p = 0; i < n; i *= 2)
            {
                p++;
            }
            for (i = 0; i < n; i++)
            {
                a = i;
                b = 0;
                for (j = 0; j < p; j++)
                {
                    b = (b << 1) + (a & 1);   // b = b * 2 + a % 2;
                    a >>= 1;        // a = a / 2;
                }
                if (b > i)
                {
                    double t = xreal[i];
                    xreal[i] = xreal[b];
                    xreal[b] = t;
                    t = ximag[i];
                    ximag[i] = ximag[b];
                    ximag[b] = t;
                }
            }
        }

        // 快速傅里叶变换
        public static int FFT(double[] xreal, double[] ximag) // 傅里叶正变换 real[]为输入的实虚部 ,里面装的是整个序列的采样数据
        {                                                           // 长度为n向量
            // n ends as the largest power of two not above the length: for 1000 samples it doubles
            // to 1024, exits the loop, and halves to 512, so only the first 512 samples are
            // transformed. A length below 2 gives n = 1 and an empty twiddle table, and wreal[0]
            // then throws IndexOutOfRangeException.
            int n = 2;
            //求2的幂次方数,也就是说它的幂次方数要小于xreal.Length;
            for (; n <= xreal.Length; n <<= 1) ;

            n >>= 1;
            // 实质就是n /= 2;位运算就是提高运算效率

            double[] wreal = new double[n / 2];
            double[] wimag = new double[n / 2];
            bitrp(xreal, ximag, n);  // 位反转置换 

            double treal, timag, ureal, uimag, arg;
            int k, j, t, index1, index2, step;

            //计算step 带入公式
            arg = -2 * Math.PI / n;
            // This is a rotation of one step, e^{-2πi/n}; each table entry is the previous one
            // multiplied by it, so entry j is e^{-2πij/n} plus accumulated rounding.
            treal = Math.Cos(arg);
            timag = Math.Sin(arg);

            wreal[0] = 1.0;
            wimag[0] = 0.0;

            for (j = 1; j < n / 2; j++)
            {
                wreal[j] = wreal[j - 1] * treal - wimag[j - 1] * timag;
                wimag[j] = wreal[j - 1] * timag + wimag[j - 1] * treal;
            }

            // j is the butterfly span: inside the block starting at k, element k+t pairs with
            // k+t+j/2 and uses twiddle entry t·n/j, so one table serves every stage.
            for (j = 2; j <= n; j <<= 1)
            {
                for (k = 0; k < n; k += j)
                {
                    step = n / j;
                    for (t = 0; t < j / 2; t++)
                    {
                        index1 = step * t;
                        index2 = k + t + j / 2;

                        treal = wreal[index1] * xreal[index2] - wimag[index1] * ximag[index2];
                        timag = wreal[index1] * ximag[index2] + wimag[index1] * xreal[index2];
                        ureal = xreal[k + t];
                        uimag = ximag[k + t];
                        xreal[k + t] = ureal + treal;
                        ximag[k + t] = uimag + timag;
                        xreal[index2] = ureal - treal;
                        ximag[index2] = uimag - timag;
                    }
                }
            }
            return n;
        }

        // 快速傅里叶逆变换 和fft类似
        public static int IFFT(double[] xreal, double[] ximag) // 傅里叶逆变换 real[]为输入的实虚部 ,里面装的是整个序列的采样数据
        {                                                           // 长度为n向量
            int n = 2;
            //求2的幂次方数,也就是说它的幂次方数要小于xreal.Length;
            while (n <= xreal.Length) n <<= 1; // n = n * 2;

            n >>= 1;
            // 实质就是n /= 2;位运算就是提高运算效率

            double[] wreal = new double[n / 2];
            double[] wimag = new double[n / 2];
            bitrp(xreal, ximag, n);  // 位反转置换 

            double treal, timag, ureal, uimag, arg;
            int k, j, t, index1, index2, step;

            //计算step 带入公式
            arg = 2 * Math.PI / n;
            treal = Math.Cos(arg);
            timag = Math.Sin(arg);

            wreal[0] = 1.0;
            wimag[0] = 0.0;

            for (j = 1; j < n / 2; j++)
            {
                wreal[j] = wreal[j - 1] * treal - wimag[j - 1] * timag;
                wimag[j] = wreal[j - 1] * timag + wimag[j - 1] * treal;
            }

            for (j = 2; j <= n; j <<= 1)
            {
                for (k = 0; k < n; k += j)
                {
                    step = n / j;
                    for (t = 0; t < j / 2; t++)
                    {
                        index1 = step * t;
                        index2 = k + t + j / 2;

                        treal = wreal[index1] * xreal[index2] - wimag[index1] * ximag[index2];
                        timag = wreal[index1] * ximag[index2] + wimag[index1] * xreal[index2];
                        ureal = xreal[k + t];
                        uimag = ximag[k + t];
                        xreal[k + t] = ureal + treal;
                        ximag[k + t] = uimag + timag;
                        xreal[index2] = ureal - treal;
                        ximag[index2] = uimag - timag;
                    }
                }
            }

            // Dividing by n makes IFFT after FFT return the original samples.
            for (t = 0; t < n; t++)
            {
                xreal[t] /= n;
                ximag[t] /= n;
            }

            return n;
        }
        /// <summary>
        /// Follows ifft(X) = conj(fft(conj(X))) / N: the imaginary part is negated before and after
        /// adjust_fft, then both parts are divided by the result length.
        /// </summary>
        public static ComplexArray IFFT2(double[] xreal, double[] ximag) // 傅里叶逆变换 real[]为输入的实虚部 ,里面装的是整个序列的采样数据
        {                                                           // 长度为n向量
            double[] temp1 = MathUtil.array_multi(xreal, 1);
            double[] temp2 = MathUtil.array_multi(ximag, -1);
            ComplexArray complexArray = MathUtil.adjust_fft(temp1, temp2, 0);
            complexArray.real = MathUtil.array_multi(complexArray.real, 1);
            complexArray.img = MathUtil.array_multi(complexArray.img, -1);
            complexArray.real = MathUtil.array_divide(complexArray.real, complexArray.real.Length);
            complexArray.img = MathUtil.array_divide(complexArray.img, complexArray.real.Length);

            return complexArray;
        }
    }
}
