/*
 * Stand-in for USBSpect's maths and string helpers (the real library is not available):
 * the normal quantiles (from Math.NET Numerics) for confidence factors, clamping, angles and
 * CSV quoting.
 */
using System;
using MathNet.Numerics.Distributions;

namespace USBSpect
{
    public static class Maths
    {
        public static double Constrain(double value, double min, double max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        public static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        /// <summary>
        /// k such that a standard normal variable stays below k with the given confidence
        /// (0.95 gives 1.645).
        /// </summary>
        public static double Get1TailedKAlpha(double confidence)
        {
            return Normal.InvCDF(0.0, 1.0, confidence);
        }

        /// <summary>
        /// k such that a standard normal variable lies within ±k with the given confidence
        /// (0.95 gives 1.960).
        /// </summary>
        public static double Get2TailedKAlphaConfidence(double confidence)
        {
            return Normal.InvCDF(0.0, 1.0, (1.0 + confidence) / 2.0);
        }
    }

    public static class StringHelper
    {
        /// <summary>
        /// Wraps the text in double quotes, doubling any quote inside it, as CSV fields are written.
        /// </summary>
        public static string QuoteForCsv(string text)
        {
            return "\"" + (text ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }
}
