// Stand-in of the SigTest analysis tools: eye and jitter figures of a differential NRZ waveform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SigTest
{
    internal class EyeMeasurement
    {
        public int Transitions;
        public double EyeHeight;
        public double EyeWidth;
        public double TotalJitter;
        public double RmsJitter;

        /// <summary>
        /// Finds the zero crossings (interpolated between samples), takes their time interval error
        /// against the unit interval grid that fits them best, and samples the eye in the middle between
        /// the mean crossing points. Times are in seconds, levels in volts.
        /// </summary>
        public static EyeMeasurement Measure(float[] data, double sampleInterval, double unitInterval)
        {
            var crossings = new List<double>();
            for (int i = 0; i + 1 < data.Length; i++)
            {
                if ((data[i] < 0) != (data[i + 1] < 0))
                {
                    crossings.Add((i + data[i] / (data[i] - data[i + 1])) * sampleInterval);
                }
            }
            if (crossings.Count < 2)
            {
                throw new InvalidDataException("The waveform has fewer than two transitions.");
            }

            // The grid's phase is the circular mean of the crossing times on the unit interval.
            double sin = crossings.Sum(t => Math.Sin(2 * Math.PI * t / unitInterval));
            double cos = crossings.Sum(t => Math.Cos(2 * Math.PI * t / unitInterval));
            double phase = Math.Atan2(sin, cos) / (2 * Math.PI) * unitInterval;
            var timeIntervalErrors = crossings.Select(t => t - phase - Math.Round((t - phase) / unitInterval) * unitInterval).ToArray();
            double meanError = timeIntervalErrors.Average();

            var eye = new EyeMeasurement();
            eye.Transitions = crossings.Count;
            eye.TotalJitter = timeIntervalErrors.Max() - timeIntervalErrors.Min();
            eye.RmsJitter = Math.Sqrt(timeIntervalErrors.Average(e => (e - meanError) * (e - meanError)));
            eye.EyeWidth = unitInterval - eye.TotalJitter;

            double lowestHigh = double.PositiveInfinity;
            double highestLow = double.NegativeInfinity;
            double center = phase + meanError + unitInterval / 2;
            for (double t = center - Math.Floor(center / unitInterval) * unitInterval; t / sampleInterval < data.Length - 1; t += unitInterval)
            {
                int i = (int)(t / sampleInterval);
                double level = data[i] + (data[i + 1] - data[i]) * (t / sampleInterval - i);
                if (level >= 0)
                {
                    lowestHigh = Math.Min(lowestHigh, level);
                }
                else
                {
                    highestLow = Math.Max(highestLow, level);
                }
            }
            // A waveform without both levels shows no eye.
            eye.EyeHeight = double.IsInfinity(lowestHigh) || double.IsInfinity(highestLow) ? 0 : lowestHigh - highestLow;
            return eye;
        }
    }
}
