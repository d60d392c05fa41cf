/*
 * Reads audio samples from a text file, reduces background noise by spectral subtraction, and
 * writes the result one sample per line. Main drives the run: ReadData parses and scales the
 * input, then ReduceNoise averages the magnitude spectra of the first frames into a noise
 * estimate. It then walks the signal in overlapping windowed frames, subtracting an SNR-dependent
 * multiple of that noise spectrum (the factor comes from berouti or berouti1) and raising bins
 * that find_index reports as below the floor. Each frame is rebuilt with its original phase and
 * overlap-added into the output. The static writer is opened before processing, so failures are
 * logged to the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace SelneRo
{
    class Program
    {
        /// <summary>
        /// Opened in Main and used by both its success and failure paths, each of which closes it.
        /// </summary>
        private static StreamWriter writer;

        /// <summary>
        /// Zero marks that PrintTime has not run yet; after that it holds the Stopwatch tick count
        /// of the latest call.
        /// </summary>
        private static long start_time = 0;
        /// <summary>
        /// Set once, on the first PrintTime call, to that first timestamp.
        /// </summary>
        private static long or_start_time = 0;

        private static float[] data;
        private static int framerate;
        private static int samples;
        private static int nfr;
        private static int len_ms;
        private static int PERC1;
        private static int thres;
        private static int expnt;
        private static double beta1;
        private static double g;
        private static int max_len;
        private static AudioClip clip;

        /// <summary>
        /// Copies each argument into the static field of the same name without the _x suffix;
        /// ReduceNoise and ReadData use their own parameters and locals, so the field named data is
        /// shadowed inside them.
        /// </summary>
        public static void RecordParam(int max_len_x, float[] data_x, int framerate_x, int samples_x, int nfr_x, int len_ms_x, int PERC1_x, int thres_x, int expnt_x, double beta1_x, double g_x)
        {
            max_len = max_len_x;
            data = data_x;
            framerate = framerate_x;
            samples = samples_x;
            nfr = nfr_x;
            len_ms = len_ms_x;
            PERC1 = PERC1_x;
            thres = thres_x;
            expnt = expnt_x;
            beta1 = beta1_x;
            g = g_x;
        }

        public static void Start()
        {
           
        }

        /// <summary>
        /// The first call seeds both timestamps; every call, including the first, then moves
        /// start_time to the current tick count.
        /// </summary>
        private static void PrintTime(string tag)
        {
            if (start_time == 0)
            {

                start_time = System.Diagnostics.Stopwatch.GetTimestamp();
                or_start_time = start_time;
            }
            var ad_time = System.Diagnostics.Stopwatch.GetTimestamp();
            start_time = ad_time;
        }

        /// <summary>
        /// The output file is opened with append false, so each run replaces the previous contents.
        /// </summary>
        static void Main(string[] args)
        {
            string path = "C:/Users/devuser/AppData/LocalLow/obbelia/minigame/vs_out_log.txt";
            writer = new StreamWriter(path, false, Encoding.UTF8);

            try 
            {
                // 16000 Hz, 20 ms frames, 50 % overlap; the first 5 frames are noise, threshold 3 dB,
                // exponent 2, floor 0.002, g 0.9.
                double[] input = ReadData();
                double[] output = ReduceNoise(input, 16000, input.Length, 5, 20, 50, 3, 2, 0.002, 0.9);
                foreach (double sample in output)
                {
                    writer.WriteLine(sample);
                }
                writer.Close();
                // Waits for a line of console input before Main returns.
                Console.ReadLine();
            }
            catch (Exception e)
            {

                // Any exception from reading, parsing or processing is written as text to the same
                // file in place of the samples.
                writer.WriteLine(e);
                writer.Close();
            }
        }

        /// <summary>
        /// Parses one number per line with double.Parse in the current culture and multiplies each
        /// by 22500; a blank or non-numeric line throws FormatException, which Main logs.
        /// </summary>
        public static double[] ReadData()
        {
            string path = "C:/Users/devuser/AppData/LocalLow/obbelia/minigame/voise_data_or";
            string[] data = System.IO.File.ReadAllLines(path);
            double[] double_data = new double[data.Length];
            int index = 0;
            foreach (string item in data)
            {
                double_data[index] = double.Parse(item) * 22500;
                index = index+1;
            }
            return double_data;
        }

        /// <summary>
        /// Over-subtraction factor used when the exponent is not 1: linear from 4.75 at -5 dB down
        /// to 1 at 20 dB, fixed at 5 below and 1 above. Example: SNR 10 dB gives 4 - 1.5 = 2.5. A
        /// NaN SNR fails every comparison and returns 0.
        /// </summary>
        public static double berouti(double SNR)
        {

            double a = 0;
            if (-5.0 <= SNR && SNR <= 20.0)
            {
                a = 4 - SNR * 3 / 20.0;
            }
            else
            {
                if (SNR < -5.0)
                {
                    a = 5;
                }
                if (SNR > 20)
                {
                    a = 1;
                }
            }
            return a;
        }

        /// <summary>
        /// Companion to berouti that ReduceNoise uses when the exponent is 1; a NaN SNR likewise
        /// returns 0.
        /// </summary>
        public static double berouti1(double SNR)
        {
            double a = 0;
            if (-5.0 <= SNR && SNR <= 20.0)
            {
                // Falls linearly from 3.5 at -5 dB to 1 at 20 dB, clamped to 4 below and 1 above.
                a = 3 - SNR * 2 / 20.0;
            }
            else
            {
                if (SNR < -5.0)
                {
                    a = 4;
                }
                if (SNR > 20)
                {
                    a = 1;
                }
            }
            return a;
        }

        /// <summary>
        /// Returns, in ascending order, the positions of entries below zero; zero and NaN are not
        /// included, and an input with none gives an empty array. Example: [1, -2, 0, -0.5] gives
        /// [1, 3].
        /// </summary>
        public static int[] find_index(double[] x_list)
        {
            List<int> res = new List<int>();
            int index = 0;
            foreach (double item in x_list)
            {
                if (item < 0)
                {
                    res.Add(index);
                }
                index++;
            }

            return res.ToArray();
        }

        /// <summary>
        /// Milliseconds into the current hour, from 0 to 3,599,999, so the value goes back to zero
        /// each hour. Example: minute 2, second 3, millisecond 4 gives 123004.
        /// </summary>
        public static int GetCurTime()
        {
            return System.DateTime.Now.Minute * 60000 + System.DateTime.Now.Second * 1000 + System.DateTime.Now.Millisecond;
        }

        public static double[] ReduceNoise(double[] data, int framerate, int samples, int nfr, int len_ms, int PERC1, int thres, int expnt, double beta1, double g)

        {
            int curTime = GetCurTime();

            int fs = framerate;
            double[] xd = data;
            int wav_sample = xd.Length;
            // Frame length in samples: 20 ms at 16000 Hz gives 320, and 50 % overlap splits it
            // into len_s = 160 overlapping samples and len_n = 160 new samples per hop.
            int len_t = len_ms * fs / 1000;
            int PERC = PERC1;
            int len_s = len_t * PERC / 100;
            int len_n = len_t - len_s;
            int thres_snr = thres;
            int ns_time = nfr;
            int expnt_BS = expnt;
            double expnt_ = 1.0 / expnt;
            double beta_BS = beta1;
            double g_ = g;
            // 开窗并归一化
            double[] win = MathUtil.hamming(len_t);
          
            // Final output scale that offsets the window's gain under overlap-add: hop length
            // divided by the sum of the window.
            double win_gain = len_n /  MathUtil.array_sum(win);

            //补点数
            int N_FFT = 2 * (int)(Math.Pow(2.0, MathUtil.next_p2(len_t)));
            
            // The first ns_time frames are read back to back with no overlap, windowed,
            // transformed to N_FFT bins, and their magnitudes averaged; the input must hold at
            // least ns_time·len_t samples or Array.Copy throws. With 5 frames of 320 samples, this
            // uses the first 1600 samples.
            double[] noise_mean_n = new double[N_FFT];
            int first_index = 0;
            for (int i = 0; i < ns_time; i++)
            {
                double[] tempData = new double[len_t];
                Array.Copy(xd, first_index, tempData, 0, len_t);
                tempData = MathUtil.array_multi(tempData, win);
                ComplexArray complexArray = MathUtil.adjust_fft(tempData, N_FFT);
                tempData = MathUtil.array_abs(complexArray);
                noise_mean_n = MathUtil.array_add(noise_mean_n, tempData);
                first_index += len_t;
            }
            double[] noise_mu_n = MathUtil.array_divide(noise_mean_n, ns_time);

            // k is a 1-based frame start, so each frame is copied from index k - 1; it advances by
            // len_n per pass.
            int k = 1;
            // Holds the second part of the previous frame's resynthesis for overlap-add; it is all
            // zeros for the first frame.
            double[] oM0 = new double[len_s];
            // One hop of output per frame. Example: 16000 input samples with len_n = 160 give
            // en_index = 99 frames and 15840 output samples; with 50 % overlap the last frame ends
            // at (en_index + 1)·len_n − 1, which is inside the input.
            double[] x_outl = new double[((xd.Length / len_n) - 1) * len_n];
            int en_index = (xd.Length / len_n) - 1;
            for (int x = 0; x < en_index; ++x)
            {

                double[] tempData2 = new double[len_t];
                Array.Copy(xd, k - 1, tempData2, 0, len_t);
                double[] xdtm = MathUtil.array_multi(win, tempData2);
                ComplexArray xfft = MathUtil.adjust_fft(xdtm, N_FFT);


                double[] xft = MathUtil.array_abs(xfft);
                double[] xft0 = MathUtil.angle(xfft);


                double norm_xft = MathUtil.linalg_norm(xft);
                double norm_noise_mu_n = MathUtil.linalg_norm(noise_mu_n);
                // Frame SNR in dB, from the ratio of the squared spectral norms of the frame and
                // the current noise estimate.
                double xsnr = 10 * Math.Log10(norm_xft * norm_xft / (norm_noise_mu_n * norm_noise_mu_n));
                double alpha_BS_mb = 0.0;

                if (expnt_BS == 1)
                {
                    alpha_BS_mb = berouti1(xsnr);
                }
                else
                {
                    alpha_BS_mb = berouti(xsnr);
                }
                // Subtracts alpha times the noise spectrum, with both raised to expnt_BS, so
                // exponent 2 works on power and 1 on magnitude; low-SNR frames get a larger alpha
                // and lose more.
                double[] sub_speech = MathUtil.array_sub(MathUtil.array_power(xft, expnt_BS), MathUtil.array_multi(MathUtil.array_power(noise_mu_n, expnt_BS), alpha_BS_mb));
                // diffw is negative exactly where the subtracted value is below the floor
                // beta·noise^p; those bins are set to the floor in the branch below.
                double[] diffw = MathUtil.array_sub(sub_speech, MathUtil.array_multi(MathUtil.array_power(noise_mu_n, expnt_BS), beta_BS));


                int[] z_mb = find_index(diffw);
                // Only the floor replacement is inside this branch; every frame goes on to the
                // output and k advances by one hop.
                if (z_mb.Length > 0)
                {
                    var ret = MathUtil.get_array_by_indexs(noise_mu_n, z_mb);
                    double[] sub_speech_z_mb = MathUtil.array_multi(MathUtil.array_power(ret, expnt_BS), beta_BS);
                    MathUtil.array_indexs_change(sub_speech, sub_speech_z_mb, z_mb);
                }


                    // Frames with SNR below thres_snr are treated as noise and update the estimate
                    // as a weighted mean in the exponent domain: with g = 0.9 the old estimate
                    // keeps 90 % and this frame adds 10 %.
                    if (xsnr < thres_snr)
                    {
                        double[] noise_temp = MathUtil.array_add(MathUtil.array_multi(MathUtil.array_power(noise_mu_n, expnt_BS), g_), MathUtil.array_multi(MathUtil.array_power(xft, expnt_BS), 1.0 - g_));
                        noise_mu_n = MathUtil.array_power(noise_temp, expnt_);

                    }
                    // Copies bins 1 to N_FFT/2 − 1 in reverse order into N_FFT/2 + 1 to N_FFT − 1,
                    // so the upper half of the magnitude spectrum mirrors the lower half; bins 0
                    // and N_FFT/2 are left as computed.
                    int first_index2 = 1;
                    int NFFT2 = N_FFT / 2;
                    int last_index = NFFT2 - first_index2;
                    double[] cut_speech = new double[last_index];
                    Array.Copy(sub_speech, first_index2, cut_speech, 0, last_index);
                    cut_speech = MathUtil.flipud(cut_speech);
                    MathUtil.array_indexs_change(sub_speech, cut_speech, MathUtil.get_indexs(N_FFT / 2 + 1, N_FFT - 1));

                    // Takes the 1/expnt root to return to magnitude, then combines it with the
                    // cosine and sine of the noisy frame's phase xft0, so only the magnitude is
                    // changed before the inverse transform.
                    double[] sub_speech_end = MathUtil.array_power(sub_speech, expnt_);
                    double[] cos_array = MathUtil.get_array_cos(xft0);
                    double[] sin_array = MathUtil.get_array_sin(xft0);

                    double[] sin_array_img = new double[sin_array.Length];
                    double[] sin_array_real = new double[sin_array.Length];
                    ComplexArray sin_array_complex = new ComplexArray(sin_array_img, sin_array_real);
                    int sin_index = 0;
                    foreach (double item in sin_array)
                    {
                        sin_array_real[sin_index] = item;
                        sin_index++;
                    }
                    ComplexArray res0 = MathUtil.array_array_add(cos_array, sin_array_complex);
                    ComplexArray res1 = MathUtil.array_array_multi(sub_speech_end, res0);
                    // Only the real part of the inverse transform is kept as the time-domain
                    // frame.
                    double[] tempData3 = MathUtil.ifft(res1.real, res1.img).real;
                    // Overlap-add: the first len_s samples of this frame plus the saved tail oM0
                    // fill output positions k − 1 to k + len_n − 2, and samples len_s to len_t − 1
                    // become the tail for the next frame. The lengths match only when len_s equals
                    // len_n, as with 50 % overlap.
                    int[] first_range = MathUtil.get_indexs(k - 1, k + len_n - 2);
                    int[] second_range = MathUtil.get_indexs(0, len_s - 1);
                    int[] thr_range = MathUtil.get_indexs(len_s, len_t - 1);
                    var tempData4 = MathUtil.get_array_by_indexs(tempData3, second_range);
                    tempData4 = MathUtil.array_add(oM0, tempData4);
                    MathUtil.array_indexs_change(x_outl, tempData4, first_range);
                    oM0 = MathUtil.get_array_by_indexs(tempData3, thr_range);


                    k = k + len_n;
            }
            // The tail still held in oM0 after the last frame is not added to the output.
            return MathUtil.array_multi(x_outl, win_gain);
        }


    }


}
