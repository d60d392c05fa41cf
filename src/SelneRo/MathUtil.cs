/*
 * Element-wise helpers for double arrays and for ComplexArray, a pair of parallel real and
 * imaginary arrays, plus wrappers that zero-pad or truncate data before a forward or inverse
 * transform. The two-array helpers size their result from the first argument, so the second must
 * be at least as long or an IndexOutOfRangeException is thrown. All helpers return new arrays
 * except array_indexs_change, which writes into its first argument.
 */
using System;
using System.Numerics;
namespace SelneRo 
{
	/// <summary>
	/// Stores the given array references as they are; real and img are read in parallel, index by
	/// index.
	/// </summary>
	public class ComplexArray 
	{
		public double[] real;
		public double[] img;
		public ComplexArray(double[] r, double[] i) 
		{
			this.real = r;
			this.img = i;
		}
	}

	class MathUtil 
	{
		public static double PI = Math.PI;
		public MathUtil()
		{
		}
		
		/// <summary>
		/// Magnitude sqrt(re² + im²), e.g. 3 + 4i gives 5; the length comes from real, so img must
		/// be at least as long.
		/// </summary>
		public static double[] array_abs(ComplexArray x)
		{
			double[] ret = new double[x.real.Length];
			int i = 0;
			double[] img = x.img;
			foreach(double real in x.real)
			{
				ret[i] = Math.Sqrt(real * real + img[i] * img[i]);
				++i;
			}
			return ret;
		}
		
		/// <summary>
		/// Atan2(im, re) gives the phase in (-π, π], e.g. -1 + 0i gives π.
		/// </summary>
		public static double[] angle(ComplexArray input)
		{
			double[] ret = new double[input.real.Length];
			int i = 0;
			foreach(double real in input.real)
			{
				ret[i] = Math.Atan2(input.img[i], real);
				++i;
			}
			return ret;
		}
		
		public static double[] flipud(double[] input)
		{
			double[] ret = new double[input.Length];
			int i = 0;
			for(int j=input.Length-1; j >= 0; --j)
			{
				ret[i] = input[j];
				++i;
			}	
			return ret;			
		}
		
		public static double linalg_norm(double[] input)
		{
			double sum_val = 0;
			foreach(double x in input)
			{
				sum_val += x*x;
			}
			sum_val = Math.Sqrt(sum_val);
			return sum_val;
		}
		
		/// <summary>
		/// Returns the exponent, not the power: for x = 5, p goes 1, 2, 4, 8 and the result is 3;
		/// any x ≤ 1 returns 0.
		/// </summary>
		public static double next_p2(double x) 
		{
			int p = 1;
			int i = 0;
			while (p < x)
			{
				p <<= 1;
				++i;
			}
			return i;
		}
		
		public static double array_sum(double[] input)
		{
			double ret = 0;
			foreach(double x in input)
			{
				ret += x;
			}
			return ret;
		}
		
		/// <summary>
		/// Values are 0.54 - 0.46·cos(2πi/(wl-1)): both ends are 0.08 and the middle of an
		/// odd-length window is 1.0. With wl = 1 the single value is NaN, because 0/0 is computed
		/// in double.
		/// </summary>
		public static double[] hamming(int wl) 
		{
			double[] hamm = new double[wl];
			
			for (int i = 0; i < wl; i++) 
			{
				double t = (2 * Math.PI * i) / (wl - 1);
				hamm[i] = (0.54 - 0.46 * Math.Cos(t));
			}
			
			return hamm;        
		}
		
		/// <summary>
		/// Adds the real array to the real part only; the imaginary part is copied unchanged.
		/// </summary>
		public static ComplexArray array_array_add(double[] array1, ComplexArray ar)
		{
			double[] real = new double[array1.Length];
			double[] img = new double[array1.Length];
			double[] ar_real = ar.real;
			double[] ar_img = ar.img;
			
			for(int i=0; i<array1.Length; ++i)
			{
				real[i] = array1[i] + ar_real[i];
				img[i] = ar_img[i];
			}			
			ComplexArray ret = new ComplexArray(real, img);
			return ret;
		}
		
		/// <summary>
		/// Multiplying by a real factor scales both the real and imaginary parts.
		/// </summary>
		public static ComplexArray array_array_multi(double[] array1, ComplexArray array2)
		{
			double[] real = new double[array1.Length];
			double[] img = new double[array1.Length];			
			double[] array2_real = array2.real;
			double[] array2_img = array2.img;
			for(int i=0; i<array1.Length; ++i)
			{
				real[i] = array1[i] * array2_real[i];
				img[i] = (array1[i] * array2_img[i]);
			}	
			ComplexArray ret = new ComplexArray(real, img);
			return ret;
		}
		
		public static double[] array_multi(double[] array1, double[] array2)
		{
			double[] ret = new double[array1.Length];
			for(int i=0; i<array1.Length; ++i)
			{
				ret[i] = array1[i] * array2[i];	
			}
			return ret;
		}
		
		public static double[] array_add(double[] array1, double[] array2)
		{
			double[] ret = new double[array1.Length];
			for(int i=0; i<array1.Length; ++i)
			{
				ret[i] = array1[i] + array2[i];	
			}
			return ret;
		}
		
		public static double[] array_divide(double[] array1, double[] array2)
		{
			double[] ret = new double[array1.Length];
			for(int i=0; i<array1.Length; ++i)
			{
				ret[i] = array1[i] / array2[i];	
			}
			return ret;		
		}
		
		public static double[] array_sub(double[] array1, double[] array2)
		{
			double[] ret = new double[array1.Length];
			for(int i=0; i<array1.Length; ++i)
			{
				ret[i] = array1[i] - array2[i];	
			}
			return ret;			
		}
		
		public static double[] array_power(double[] array1, double[] array2)
		{
			double[] ret = new double[array1.Length];
			for(int i=0; i<array1.Length; ++i)
			{
				ret[i] = Math.Pow(array1[i], array2[i]);	
			}
			return ret;					
		}
		
		
		public static double[] array_multi(double[] array1, double num)
		{
			double[] array2 = new double[array1.Length];			
			for(int i=0; i < array1.Length; ++i)
			{
				array2[i] = array1[i]*num;
			}
			return array2;				
		}

		public static double[] array_add(double[] array1, double num)
		{
			double[] array2 = new double[array1.Length];			
			for(int i=0; i < array1.Length; ++i)
			{
				array2[i] = array1[i]+num;
			}
			return array2;						
		}		
		
		public static double[] array_divide(double[] array1, double num)
		{
			double[] array2 = new double[array1.Length];			
			for(int i=0; i < array1.Length; ++i)
			{
				array2[i] = array1[i]/num;
			}
			return array2;						
		}		

		public static double[] array_sub(double[] array1, double num)
		{
			double[] array2 = new double[array1.Length];			
			for(int i=0; i < array1.Length; ++i)
			{
				array2[i] = array1[i]-num;
			}
			return array2;						
		}			

		public static double[] array_power(double[] array1, double num)
		{
			double[] array2 = new double[array1.Length];	
			// Exponents 2, 1 and 0.5 use a multiply, a copy or Math.Sqrt instead of Math.Pow.
			if(num == 2)
			{
				for(int i=0; i < array1.Length; ++i)
				{
					array2[i] = array1[i] * array1[i];
				}
			}
			else if(num == 1)
			{
				for(int i=0; i < array1.Length; ++i)
				{
					array2[i] = array1[i];
				}	
			}
			else if(num == 0.5)
			{
				for(int i=0; i < array1.Length; ++i)
				{
					array2[i] = Math.Sqrt(array1[i]);
				}		
			}			
			else
			{
				for(int i=0; i < array1.Length; ++i)
				{
					array2[i] = Math.Pow(array1[i], num);
				}			
			}

			return array2;						
		}			
		
		public static double[] get_array_by_indexs(double[] array, int[] indexs)
		{
			double[] ret = new double[indexs.Length];
			int i = 0;
			foreach(int index in indexs)
			{
				ret[i] = array[index];
				++i;
			}
			return ret;
		}
		
		/// <summary>
		/// Scatter into array1 in place: array2[i] goes to array1[indexs[i]], and a repeated index
		/// keeps the last value written.
		/// </summary>
		public static void array_indexs_change(double[] array1, double[] array2, int[] indexs)
		{
			int i = 0;
			foreach(int index in indexs)
			{
				array1[index] = array2[i];
				++i;
			}
		}
		
		public static int[] get_indexs(int start_index, int end_index)
		{
			// Inclusive range, e.g. (2, 5) gives [2, 3, 4, 5]; end_index = start_index - 1 gives
			// an empty array, and anything lower throws on the negative size.
			int[] indexs = new int[end_index-start_index+1];
			int i = 0;
			for(int index=start_index; index<=end_index;++index)
			{
				indexs[i] = index;
				++i;
			}
			return indexs;
		}
		
		public static double[] get_array_cos(double[] array)
		{
			double[] ret = new double[array.Length];
			int i = 0;
			foreach(double element in array)
			{
				ret[i] = Math.Cos(element);
				++i;
			}
			return ret;
		}
		
		public static double[] get_array_sin(double[] array)
		{
			double[] ret = new double[array.Length];
			int i = 0;
			foreach(double element in array)
			{
				ret[i] = Math.Sin(element);
				++i;
			}			
			return ret;		
		}
		
		public static ComplexArray get_complex_array(double[] array1, int n=0)
		{
			// A null imaginary input leaves img all zeros.
			return get_complex_array(array1, null, n);
		}
		
		public static ComplexArray get_complex_array(double[] array1, double[] array2, int n=0)
		{
			// n = 0 keeps the input length; a larger n zero-pads and a smaller one truncates, e.g.
			// 3 values with n = 8 give 3 values then 5 zeros.
			int N = n == 0 ? array1.Length : n;
			double[] real = new double[N];
			double[] img = new double[N];
			int copy_size = Math.Min(array1.Length, N);
			Array.Copy(array1, 0, real, 0, copy_size);
			if(array2 != null)
			{
				copy_size = Math.Min(array2.Length, N);
				Array.Copy(array2, 0, img, 0, copy_size);
			}
			ComplexArray ret = new ComplexArray(real, img);
			return ret;
		}
		
		public static ComplexArray adjust_fft(double[] array, int n)
		{
			return adjust_fft(array, null, n);			
		}
		
		public static ComplexArray adjust_fft(double[] array1, double[] array2, int n=0)
		{
			ComplexArray complex_array = get_complex_array(array1, array2, n);
			// The same arrays passed to TWFFT.FFT are returned, so the result is whatever that
			// call leaves in them.
			TWFFT.FFT(complex_array.real, complex_array.img);
			return complex_array;
		}
		
		public static ComplexArray ifft(double[] array)
		{
			return ifft(array, null);
		}
		
		public static ComplexArray ifft(double[] array1, double[] array2)
		{
			// The inverse transform always uses the input length, with no padding.
			ComplexArray complex_array = get_complex_array(array1, array2, 0);
			TWFFT.IFFT(complex_array.real, complex_array.img);
			return complex_array;
		}
		
		
		/// <summary>
		/// array2 must be at least as long as array1. The data is truncated or zero-padded to n
		/// points before the transform; n = 0 keeps the input length.
		/// </summary>
		public static Complex[] adjust_fft2(double[] array1, double[] array2, int n=0)
		{	
			int size = array1.Length;
			n = n == 0 ? size : n;
			// array3 has the input length, so only the first n values are used when n is smaller,
			// and zeros fill the rest when n is larger.
			Complex[] array3 = new Complex[size];			
			Complex[] array4 = new Complex[n];	
			int i = 0;		
			foreach(double val1 in array1)
			{
				array3[i] = new Complex(val1, array2[i]);
				++i; 
			}
			
			for(i = 0; i < n; ++i)
			{
				array4[i] = i < size ? array3[i] : new Complex(0, 0);
			}
			
			Complex[] res_fft = FreqAnalyzer.FFT(array4, false);
			
			return res_fft;
		}
	}
}
