using System;
using System.IO;
using System.Numerics;
using System.Reflection;
using SelneRo;
using Xunit;

/// <summary>
/// Spectral subtraction (Program.ReduceNoise over MathUtil and TWFFT) with the harness's values:
/// 16000 Hz, 20 ms frames, 50 % overlap, the first 5 frames taken as noise.
/// </summary>
public class NoiseTests
{
    const int Rate = 16000;

    // A 440 Hz tone of the given amplitude from sample `from` on, plus Gaussian noise.
    static double[] Signal(int length, int from, double amplitude, double noise)
    {
        Random random = new Random(1);
        double[] x = new double[length];
        for (int i = 0; i < length; i++)
        {
            double gauss = Math.Sqrt(-2 * Math.Log(1 - random.NextDouble())) * Math.Cos(2 * Math.PI * random.NextDouble());
            x[i] = noise * gauss + (i >= from ? amplitude * Math.Sin(2 * Math.PI * 440 * i / Rate) : 0);
        }
        return x;
    }

    static double[] Reduce(double[] x)
    {
        return Program.ReduceNoise(x, Rate, x.Length, 5, 20, 50, 3, 2, 0.002, 0.9);
    }

    static double Rms(double[] x, int from, int to)
    {
        double sum = 0;
        for (int i = from; i < to; i++)
        {
            sum += x[i] * x[i];
        }
        return Math.Sqrt(sum / (to - from));
    }

    [Fact]
    public void HarnessWritesTheReducedSamplesOfTheDataFile()
    {
        // Main's paths are relative here, so it runs from a folder holding them.
        string dir = Path.Combine(Path.GetTempPath(), "selnero-tests", Guid.NewGuid().ToString("N"));
        string folder = Path.Combine(dir, "C:/Users/devuser/AppData/LocalLow/obbelia/minigame");
        Directory.CreateDirectory(folder);
        double[] x = Signal(8000, 4000, 0.1, 0.01);
        File.WriteAllLines(folder + "/voise_data_or", Array.ConvertAll(x, v => v.ToString("R")));
        string cwd = Directory.GetCurrentDirectory();
        TextReader stdin = Console.In;
        try
        {
            Directory.SetCurrentDirectory(dir);
            Console.SetIn(new StringReader(""));
            typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            Directory.SetCurrentDirectory(cwd);
            Console.SetIn(stdin);
        }

        // ReadData scales the samples by 22500; one output sample per line, whole hops minus one.
        double[] y = Array.ConvertAll(File.ReadAllLines(folder + "/vs_out_log.txt"), double.Parse);
        Assert.Equal((8000 / 160 - 1) * 160, y.Length);
        Assert.True(Rms(y, 1600, 3800) < Rms(x, 1600, 3800) * 22500 / 3);
        Assert.InRange(Rms(y, 5000, 7000), 0.9 * 0.1 * 22500 / Math.Sqrt(2), 1.1 * 0.1 * 22500 / Math.Sqrt(2));
    }

    [Fact]
    public void CleanToneKeepsItsShapeAndAmplitude()
    {
        // Five silent frames for the noise estimate, then a clean tone of amplitude 50.
        double[] x = Signal(8000, 1600, 50, 0);
        double[] y = Reduce(x);
        Assert.Equal(7840, y.Length);
        for (int i = 2000; i < y.Length; i++)
        {
            Assert.InRange(y[i] - x[i], -1.0, 1.0);
        }
    }

    [Fact]
    public void OverSubtractionFallsWithSnrIntoItsClamps()
    {
        Assert.Equal(1, Program.berouti(20));
        Assert.Equal(1, Program.berouti1(20));
        Assert.Equal(5, Program.berouti(-6));
        Assert.Equal(4, Program.berouti1(-6));
        for (double snr = -10; snr < 30; snr += 0.5)
        {
            Assert.True(Program.berouti(snr + 0.5) <= Program.berouti(snr));
            Assert.True(Program.berouti1(snr + 0.5) <= Program.berouti1(snr));
        }
    }

    [Fact]
    public void FftThenInverseGivesTheInputBack()
    {
        Complex[] x = new Complex[16];
        Complex sum = Complex.Zero;
        for (int i = 0; i < x.Length; i++)
        {
            x[i] = new Complex(Math.Sin(i), Math.Cos(3 * i));
            sum += x[i];
        }
        Complex[] spectrum = FreqAnalyzer.FFT(x, false);
        Assert.InRange((spectrum[0] - sum).Magnitude, 0, 1e-9);
        // Without n, adjust_fft2 transforms all the input.
        Complex[] adjusted = MathUtil.adjust_fft2(Array.ConvertAll(x, v => v.Real), Array.ConvertAll(x, v => v.Imaginary));
        Assert.Equal(spectrum, adjusted);
        Complex[] back = FreqAnalyzer.FFT(spectrum, true);
        for (int i = 0; i < x.Length; i++)
        {
            Assert.InRange((back[i] - x[i]).Magnitude, 0, 1e-9);
        }
    }
}
