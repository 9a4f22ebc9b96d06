/*
 * Stand-in for USBSpect's spectrum and its analysis (the real library is not available): raw
 * channel counts, the linear energy calibration, rebinning into the energy bins of a
 * TransformConfig, and the region-of-interest analysis that finds a gamma line's net count over
 * the background either side of it.
 */
using System;
using System.Collections.Generic;

namespace USBSpect
{
    public class Spectrum
    {
        public enum SignificantNetCountFunctions
        {
            Poisson_ML_Sig
        }

        /// <summary>
        /// The critical-limit function used by every spectrum's peak analysis.
        /// </summary>
        public static SignificantNetCountFunctions SignificantNetCountFunction { get; set; }

        public int spectrumSize;
        /// <summary>Raw counts of each detector channel.</summary>
        public long[] eventCounts;
        public EnergyCalibration energyCalib;
        public int realTime;
        public int liveTime;
        public bool saved;

        private DateTime _dateTime;
        private readonly List<long> _counts = new List<long>();
        private bool _countsDirty = true;
        private double _countsOffset, _countsInterval;
        private int _countsIntervalCount;

        public Spectrum(int id, int channels)
        {
            spectrumSize = channels;
            eventCounts = new long[channels];
        }

        public bool IsTransforming { get; set; }

        public TransformConfig Transformation { get; set; }

        public void setSpectrumDateTime(DateTime dateTime)
        {
            _dateTime = dateTime;
        }

        public void SetDirty()
        {
            _countsDirty = true;
        }

        public void DataHasChanged()
        {
            SetDirty();
        }

        public void ClearSpectrum()
        {
            Array.Clear(eventCounts, 0, eventCounts.Length);
            realTime = 0;
            liveTime = 0;
            SetDirty();
        }

        /// <summary>
        /// The spectrum as analysed: while transforming, the raw counts summed into the energy bins of
        /// Transformation (each channel goes to the bin holding its calibrated energy); otherwise the
        /// raw counts. The list is refilled in place, so a holder of it (a plot's trace) sees each
        /// update.
        /// </summary>
        public IList<long> counts
        {
            get
            {
                TransformConfig t = Transformation;
                if (!IsTransforming || t == null || energyCalib == null)
                    return eventCounts;
                if (_countsDirty || _countsOffset != t.Offset || _countsInterval != t.Interval || _countsIntervalCount != t.IntervalCount)
                {
                    _counts.Clear();
                    _counts.AddRange(new long[t.IntervalCount]);
                    for (int ch = 0; ch < spectrumSize; ch++)
                    {
                        double bin = Math.Floor((energyCalib.ChannelToEnergy(ch) - t.Offset) / t.Interval);
                        if (bin >= 0 && bin < t.IntervalCount)
                            _counts[(int)bin] += eventCounts[ch];
                    }
                    _countsOffset = t.Offset;
                    _countsInterval = t.Interval;
                    _countsIntervalCount = t.IntervalCount;
                    _countsDirty = false;
                }
                return _counts;
            }
        }

        public int ChannelCount
        {
            get { return counts.Count; }
        }

        /// <summary>
        /// The bins of the line's region of interest in the transformed spectrum: peakStart..peakEnd
        /// spans the background window below the peak, the peak of peakWidth keV centred on the line,
        /// and the background window above it; bins says how many bins at each end are background.
        /// A zero analysis end means the end of the spectrum.
        /// </summary>
        public void GetROIBounds(EnergyLineAnalysis analysis, double peakWidth, double startBackgroundWidth, double endBackgroundWidth,
            double analysisStartChannel, double analysisEndChannel, int channelCount, out BackgroundBins bins, out int peakStart, out int peakEnd)
        {
            TransformConfig t = Transformation;
            double centre = (analysis.EnergyLine.Energy - t.Offset) / t.Interval;
            double halfWidth = peakWidth / t.Interval / 2.0;
            int first = (int)Math.Round(centre - halfWidth);
            int last = (int)Math.Round(centre + halfWidth);
            bins = new BackgroundBins();
            bins.Start = Math.Max(1, (int)Math.Round(startBackgroundWidth / t.Interval));
            bins.End = Math.Max(1, (int)Math.Round(endBackgroundWidth / t.Interval));
            int lowest = (int)Math.Max(0, analysisStartChannel);
            int highest = analysisEndChannel > 0 ? (int)Math.Min(analysisEndChannel, channelCount - 1) : channelCount - 1;
            peakStart = Math.Max(lowest, first - bins.Start);
            peakEnd = Math.Min(highest, last + bins.End);
            bins.Start = first - peakStart;
            bins.End = peakEnd - last;
        }

        /// <summary>
        /// The points (bin, value) of data from peakStart to peakEnd, both kept within data.
        /// </summary>
        public Point2D[] GetROI(IList<double> data, ref int peakStart, ref int peakEnd)
        {
            peakStart = Math.Max(0, peakStart);
            peakEnd = Math.Min(data.Count - 1, peakEnd);
            Point2D[] points = new Point2D[Math.Max(0, peakEnd - peakStart + 1)];
            for (int i = 0; i < points.Length; i++)
                points[i] = new Point2D(peakStart + i, data[peakStart + i]);
            return points;
        }

        /// <summary>
        /// Net count of the peak over a background drawn in a straight line between the mean of the
        /// lower and of the upper background bins (at least minBackground a bin). The peak is
        /// detected when the net count passes the critical limit critLimit1T * sigma of the
        /// background estimate (Currie). False when the region has no background or peak bins.
        /// </summary>
        public bool spectrumROIAnalysis(EnergyLineAnalysis analysis, Point2D[] roi, BackgroundBins bins, double minBackground,
            double critLimit1T, double ulimit1T, double critLimit2T)
        {
            int peakBins = roi.Length - bins.Start - bins.End;
            if (bins.Start < 1 || bins.End < 1 || peakBins < 1)
                return false;

            double lower = 0.0, upper = 0.0;
            for (int i = 0; i < bins.Start; i++)
                lower += roi[i].Y;
            for (int i = roi.Length - bins.End; i < roi.Length; i++)
                upper += roi[i].Y;
            lower /= bins.Start;
            upper /= bins.End;

            double gross = 0.0, background = 0.0;
            for (int i = 0; i < peakBins; i++)
            {
                double fraction = (i + 0.5) / peakBins;
                gross += roi[bins.Start + i].Y;
                background += Math.Max(minBackground, lower + (upper - lower) * fraction);
            }

            // Variance of the background under the peak, scaled from the bins it was estimated on.
            double backgroundVariance = background * (1.0 + (double)peakBins / (bins.Start + bins.End));
            analysis.NetCount = gross - background;
            analysis.PeakDetected = analysis.NetCount > critLimit1T * Math.Sqrt(backgroundVariance);
            return true;
        }
    }

    /// <summary>
    /// Energy bins of a transformed spectrum. Whole channels are summed into the bins, so the counts
    /// stay integers whatever integersOnly says.
    /// </summary>
    public class TransformConfig
    {
        public TransformConfig(double offset, double interval, int intervalCount, bool integersOnly)
        {
            Offset = offset;
            Interval = interval;
            IntervalCount = intervalCount;
        }

        /// <summary>keV at the start of the first bin.</summary>
        public double Offset { get; set; }
        /// <summary>keV width of each bin.</summary>
        public double Interval { get; set; }
        public int IntervalCount { get; set; }
    }

    /// <summary>
    /// A straight-line channel to energy calibration fitted through its (channel, energy) points.
    /// </summary>
    public class EnergyCalibration
    {
        public double[] channel;
        public double[] energy;
        /// <summary>keV at channel 0.</summary>
        public double zeroEnergy;
        /// <summary>keV per channel.</summary>
        public double energyChannelRatio;

        /// <summary>
        /// Least-squares line through the points (two points give the line through both).
        /// </summary>
        public void determineChToKeVConversion()
        {
            int n = Math.Min(channel.Length, energy.Length);
            double sx = 0, sy = 0, sxx = 0, sxy = 0;
            for (int i = 0; i < n; i++)
            {
                sx += channel[i];
                sy += energy[i];
                sxx += channel[i] * channel[i];
                sxy += channel[i] * energy[i];
            }
            energyChannelRatio = (n * sxy - sx * sy) / (n * sxx - sx * sx);
            zeroEnergy = (sy - energyChannelRatio * sx) / n;
        }

        public double ChannelToEnergy(double ch)
        {
            return zeroEnergy + ch * energyChannelRatio;
        }
    }

    public enum AnalysisState
    {
        PEAK_SEARCH,
        FAILED
    }

    public class EnergyLineAnalysis
    {
        public EnergyLineAnalysis(EnergyLine energyLine)
        {
            EnergyLine = energyLine;
        }

        public EnergyLine EnergyLine { get; private set; }
        public AnalysisState State { get; set; }
        public double NetCount { get; set; }
        public bool PeakDetected { get; set; }
    }

    /// <summary>
    /// How many bins at the start and at the end of a region of interest are background.
    /// </summary>
    public class BackgroundBins
    {
        public int Start;
        public int End;
    }

    public struct Point2D
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }
}
