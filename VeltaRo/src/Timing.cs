/*
 * Measures elapsed seconds from the first use of Timing with the high-resolution Stopwatch, and
 * pairs a reading with its start time and duration.
 */
using System.Diagnostics;

namespace VeltaRo
{
    public class Timing
    {
        static Timing()
        {
            _startStamp = Stopwatch.GetTimestamp();
        }

        public static double TotalSeconds
        {
            get
            {
                // Divides ticks by ticks per second; for example, 3,000,000 ticks at a frequency
                // of 1,000,000 give 3.0 seconds.
                long totalStamp = Stopwatch.GetTimestamp() - _startStamp;
                return (double)totalStamp / (double)Stopwatch.Frequency;
            }
        }

        private static long _startStamp;

    }

    public class TimedReading<T>
    {
        public T Reading;
        public double AtTime;
        public double OverTime;

        public TimedReading(T reading, double atTime, double overTime)
        {
            Reading = reading;
            AtTime = atTime;
            OverTime = overTime;
        }

        /// <summary>
        /// The start time plus the duration, in whatever units the caller used for both.
        /// </summary>
        public double EndTime
        {
            get { return AtTime + OverTime; }
        }
    }
}
