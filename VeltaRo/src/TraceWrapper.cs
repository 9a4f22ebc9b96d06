/*
 * Wraps a plot Trace together with its source points, which are either longs used as given or
 * doubles converted to scaled longs. For doubles, Update refills the long list from the current
 * values, using the fixed scale or, when the scale is 0, a scale that maps the largest value to
 * 10000. It also records the largest raw value. For longs, Update records only the maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using USBSpect;
using System.Drawing;

namespace VeltaRo
{
    public class TraceWrapper
    {
        public TraceWrapper(string name, Color color, IList<double> points, double scale)
        {
            _doubles = points;
            _scale = scale;
            _effectiveScale = scale;
            _longs = new List<long>();
            // Update must run before CreateTrace so the Trace is built from the filled long list
            // and its count.
            Update();
            _trace = CreateTrace(name, color, _longs);
        }

        public TraceWrapper(string name, Color color, IList<long> points)
        {
            // Update is not called here, so Max stays 0 until Update runs.
            _doubles = null;
            _longs = points;
            _trace = CreateTrace(name, color, _longs);
        }

        public Trace Trace
        {
            get { return _trace; }
        }

        public double EffectiveScale
        {
            get { return _effectiveScale; }
        }

        public double Max
        {
            get { return _max; }
        }

        public int PointsCount
        {
            get
            {
                if (_doubles != null)
                    return _doubles.Count;
                return _longs.Count;
            }
        }

        private Trace CreateTrace(string name, Color color, IList<long> points)
        {
            Trace trace = new Trace(name, points.Count, points, true);
            trace.IsSeries = true;
            trace.DrawMode = Trace.DrawModeType.Lines;
            trace.LinePen = new Pen(color);
            return trace;
        }

        public void Update()
        {
            if (_doubles != null)
            {
                // The cast holds because the double constructor always creates _longs as a List.
                List<long> longs = (List<long>)_longs;
                longs.Clear();
                double effectiveScale = _scale;
                if (effectiveScale == 0.0)
                {
                    // Determine auto scale
                    double max = 0.0;
                    foreach (double value in _doubles)
                        if (value > max)
                            max = value;
                    // For example, a largest value of 2.5 gives a scale of 4000, so 2.5 maps to
                    // 10000; data that is all zero or all negative gives a scale of 1.
                    effectiveScale = (max == 0.0 ? 1.0 : (10000.0 / max));
                }

                _effectiveScale = effectiveScale;
                _max = 0.0;

                // Get scaled values
                foreach (double value in _doubles)
                {
                    // The cast truncates towards zero.
                    longs.Add((long)(value * effectiveScale) );
                    if (value > _max)
                        _max = value;
                }
            }
            else
            {
                // Determine scale
                long max = 0;
                foreach (long value in _longs)
                    if (value > max)
                        max = value;
                _max = max;
            }
        }

        private readonly Trace _trace;
        private IList<double> _doubles;
        private IList<long> _longs;
        private double _effectiveScale;
        private double _max;
        private double _scale = 1.0;
    }
}
