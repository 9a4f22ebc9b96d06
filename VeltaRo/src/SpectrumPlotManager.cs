/*
 * Holds a list of TraceWrapper traces and mirrors it onto an optional SpectrumPlot, which can be
 * attached before or after traces are added. Attaching a plot styles its axes, sets the horizontal
 * range to 4096 and re-adds every stored trace. Each new trace takes a line colour from a shared
 * pool that gives out the least-used colour first, and clearing the traces returns all colours.
 * Update recomputes every trace's points and then redraws the plot.
 */
using System.Collections.Generic;
using USBSpect;
using System.Drawing;

namespace VeltaRo
{
    public class SpectrumPlotManager
    {
        public SpectrumPlotManager()
        {
        }

        public SpectrumPlot SpectrumPlot
        {
            get { return _spectrumPlot; }
            set
            {
                // Assigning the same plot again does nothing, so its axes and traces are not
                // reset.
                if (SpectrumPlot != value)
                {
                    _spectrumPlot = value;

                    if (_spectrumPlot != null)
                    {
                        // Initialize plot
                        initializePlot();

                        // Configure plot
                        ConfigurePlot();
                    }
                }
            }
        }

        public int HorizontalRange
        {
            get { return _xRange; }
            // The value is stored even with no plot or a non-positive value; the axis receives 0
            // to value-1, so 1024 points give an axis from 0 to 1023.
            set
            {
                _xRange = value;
                if (_spectrumPlot != null && _xRange > 0)
                    _spectrumPlot.SetXAxisRangeAndMaxRange(0, (_xRange - 1));
            }
        }

        private void initializePlot()
        {
            if (_spectrumPlot != null)
            {
                // Set colors
                _spectrumPlot.XAxis.PenColor = Color.Red;

                // Set axis visibility
                _spectrumPlot.XAxis.Visible = true;
                _spectrumPlot.YAxis.Visible = false;
                _spectrumPlot.YAxis.Log = false;

                _spectrumPlot.YAxis.Min = 0;
            }
            // Sets the default width outside the null check; ConfigurePlot reapplies it, so traces
            // stored before the plot was attached do not change the range.
            HorizontalRange = MaximumRange;
        }

        public void ConfigurePlot()
        {
            if (_spectrumPlot != null)
            {
                SpectrumPlot sp = _spectrumPlot;

                // Remove all existing traces.
                _spectrumPlot.ClearTraces();

                // Add traces that have been set up.
                foreach (TraceWrapper traceWrapper in _traces)
                    sp.AddTrace(traceWrapper.Trace);

                // Reapplies the stored range after the traces are re-added.
                HorizontalRange = _xRange;
            }
        }

        public TraceWrapper FirstTrace
        {
            get
            {
                if (_traces.Count > 0)
                    return _traces[0];
                return null;
            }
        }

        public void Update()
        {
            // Each wrapper rebuilds its points from its source data before the single redraw.
            foreach (TraceWrapper traceWrapper in _traces)
                traceWrapper.Update();

            InvalidatePlot();
        }

        public double YRange
        {
            get
            {
                double yRange = 0.0;
                if (_spectrumPlot != null)
                {
                    long objectAreaMax = _spectrumPlot.YAxis.Max;
                    if (_traces.Count > 0)
                    {
                        double objectAreaMaxScale = _traces[0].EffectiveScale;
                    }
                }
                return yRange;
            }
        }

        public void ClearTraces()
        {
            if (_spectrumPlot != null)
                _spectrumPlot.ClearTraces();
            _traces.Clear();
            // All traces are gone, so every colour's count is reset to zero instead of being freed
            // one by one.
            FreeAllSpectrumColors();
        }

        public void SetTrace(string name, IList<long> points)
        {
            // Replaces every existing trace with one trace; a null list leaves the manager empty.
            ClearTraces();
            if (points != null)
                AddTrace(name, points);
        }

        public void SetTrace(string name, IList<double> points)
        {
            ClearTraces();
            if (points != null)
                AddTrace(name, points);
        }

        public void AddTrace(string name, IList<double> points)
        {
            // A scale of 0 makes TraceWrapper pick its scale automatically from the largest value.
            AddTrace(name, points, 0);
        }

        public void AddTrace(string name, IList<double> points, double scale)
        {
            AddTrace(new TraceWrapper(name, AllocateSpectrumColor(), points, scale));
        }

        public void AddTrace(string name, IList<long> points)
        {
            AddTrace(new TraceWrapper(name, AllocateSpectrumColor(), points));
        }

        private void AddTrace(TraceWrapper traceWrapper)
        {
            Trace trace = traceWrapper.Trace;
            _traces.Add(traceWrapper);
            if (_spectrumPlot != null)
            {
                _spectrumPlot.AddTrace(trace);
                // Only the first trace added while a plot is attached sets the range to its point
                // count; later traces keep that range even if they are longer.
                if (_traces.Count == 1)
                    HorizontalRange = traceWrapper.PointsCount;
            }
        }

        private void UpdateAxisRange()
        {
            int maximum = 0;
            int length;
            foreach (TraceWrapper traceWrapper in _traces)
            {
                length = traceWrapper.Trace.X.Length;
                if (length > maximum)
                    maximum = length;
            }

            HorizontalRange = maximum;
        }

        public void InvalidatePlot()
        {
            if (_spectrumPlot != null)
                _spectrumPlot.Invalidate();
        }

        /// <summary>
        /// Built on first use and kept for the manager's lifetime, so use counts carry over between
        /// allocations.
        /// </summary>
        public List<SortableColor> SpectrumColors
        {
            get
            {
                if (_spectrumColors == null)
                    _spectrumColors = SortableColor.GetBrightColorSet(new SortableColor[0]);
                return _spectrumColors;
            }
        }

        /// <summary>
        /// Searches in rounds of rising use level: round 0 takes the first colour never used, round
        /// 1 the first used once, and so on. For example, with three colours each used once, the
        /// next trace gets the first colour, whose count becomes two.
        /// </summary>
        private Color AllocateSpectrumColor()
        {
            Color color = System.Drawing.Color.Empty;
            int useLevel = -1;
            while (color == System.Drawing.Color.Empty)
            {
                useLevel++;
                foreach (SortableColor sortableColor in SpectrumColors)
                {
                    if (sortableColor.UseCount <= useLevel)
                    {
                        color = sortableColor.Color;
                        sortableColor.UseCount++;
                        break;
                    }
                }
            }
            return color;
        }

        /// <summary>
        /// Only the first matching entry is decremented, and a count never drops below zero.
        /// </summary>
        private void FreeSpectrumColor(Color color)
        {
            foreach (SortableColor sortableColor in SpectrumColors)
            {
                if (sortableColor.Color == color)
                {
                    if (sortableColor.UseCount <= 0)
                        break;
                    sortableColor.UseCount--;
                    break;
                }
            }
        }

        private void FreeAllSpectrumColors()
        {
            foreach (SortableColor sortableColor in SpectrumColors)
                sortableColor.UseCount = 0;
        }

        /// <summary>
        /// The horizontal range applied when a plot is attached.
        /// </summary>
        private const int MaximumRange = 4096;

        private SpectrumPlot _spectrumPlot;
        private List<TraceWrapper> _traces = new List<TraceWrapper>();
        private List<SortableColor> _spectrumColors;
        private int _xRange;
    }
}
