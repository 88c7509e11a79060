using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace SelreLix.MindBody.HRV.Process
{
    /// <summary>
    /// Time- and frequency-domain heart-rate variability of a series of NN intervals.
    /// </summary>
    public static class HRVCalculator
    {
        /// <summary>
        /// Resampling rate (Hz) of the interval series for the spectrum.
        /// </summary>
        public const double ResampleRate = 4;

        /// <summary>
        /// Shortest window (s) whose spectrum is used; shorter windows give NaN.
        /// </summary>
        public const double MinSpectrumSeconds = 60;

        /// <summary>
        /// Sample standard deviation of the intervals (ms); 0 for fewer than two.
        /// </summary>
        public static double SDNN(IList<double> intervals)
        {
            if (intervals == null || intervals.Count < 2)
            {
                return 0;
            }
            var avg = intervals.Average();
            return Math.Sqrt(intervals.Sum(d => (d - avg) * (d - avg)) / (intervals.Count - 1));
        }

        /// <summary>
        /// LF/HF power ratio. beatTimes (ms) are the times of the beats that end each interval
        /// (ms); the series is resampled at 4 Hz by linear interpolation, the mean removed, a Hann
        /// window applied, and the power summed over 0.04-0.15 Hz (LF) and 0.15-0.4 Hz (HF).
        /// </summary>
        public static float LFDivideHF(IList<double> beatTimes, IList<double> intervals)
        {
            if (beatTimes == null || intervals == null || beatTimes.Count < 3 || beatTimes.Count != intervals.Count)
            {
                return float.NaN;
            }
            var start = beatTimes[0];
            var span = (beatTimes[beatTimes.Count - 1] - start) / 1000;
            if (span < MinSpectrumSeconds)
            {
                return float.NaN;
            }
            int count = (int)(span * ResampleRate) + 1;
            var samples = new double[count];
            int k = 0;
            for (int i = 0; i < count; i++)
            {
                var t = start + i * 1000 / ResampleRate;
                while (k < beatTimes.Count - 2 && beatTimes[k + 1] < t)
                {
                    k++;
                }
                var t0 = beatTimes[k];
                var t1 = beatTimes[k + 1];
                var f = t1 > t0 ? (t - t0) / (t1 - t0) : 0;
                samples[i] = intervals[k] + (intervals[k + 1] - intervals[k]) * f;
            }
            var mean = samples.Average();
            var spectrum = new Complex[count];
            for (int i = 0; i < count; i++)
            {
                var hann = count > 1 ? 0.5 - 0.5 * Math.Cos(2 * Math.PI * i / (count - 1)) : 1;
                spectrum[i] = new Complex((samples[i] - mean) * hann, 0);
            }
            Fourier.Forward(spectrum, FourierOptions.Matlab);
            double lf = 0, hf = 0;
            for (int i = 1; i <= count / 2; i++)
            {
                var freq = i * ResampleRate / count;
                var power = spectrum[i].Magnitude * spectrum[i].Magnitude;
                if (freq >= 0.04 && freq < 0.15)
                {
                    lf += power;
                }
                else if (freq >= 0.15 && freq < 0.4)
                {
                    hf += power;
                }
            }
            return hf > 0 ? (float)(lf / hf) : float.NaN;
        }
    }
}
