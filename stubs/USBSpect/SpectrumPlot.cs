/*
 * Stand-in for USBSpect's spectrum plot control (the real library is not available): a plain
 * control that draws its traces as lines over the X axis range, scaled to the largest value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace USBSpect
{
    public class SpectrumPlot : Control
    {
        public class Axis
        {
            public Color PenColor = Color.Black;
            public bool Visible = true;
            public bool Log;
            public long Min;
            public long Max;
        }

        private readonly List<Trace> _traces = new List<Trace>();

        public SpectrumPlot()
        {
            XAxis = new Axis();
            YAxis = new Axis();
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public Axis XAxis { get; private set; }
        public Axis YAxis { get; private set; }

        public void SetXAxisRangeAndMaxRange(int min, int max)
        {
            XAxis.Min = min;
            XAxis.Max = max;
            Invalidate();
        }

        public void ClearTraces()
        {
            _traces.Clear();
            Invalidate();
        }

        public void AddTrace(Trace trace)
        {
            _traces.Add(trace);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            long max = 1;
            foreach (Trace trace in _traces)
                foreach (long y in trace.Y)
                    max = Math.Max(max, y);
            YAxis.Max = max;

            int height = ClientSize.Height - 1;
            double xSpan = Math.Max(1, XAxis.Max - XAxis.Min);
            foreach (Trace trace in _traces)
            {
                List<PointF> points = new List<PointF>();
                for (int i = 0; i < trace.Y.Count; i++)
                    if (i >= XAxis.Min && i <= XAxis.Max)
                        points.Add(new PointF((float)((i - XAxis.Min) / xSpan * (ClientSize.Width - 1)),
                            (float)(height - (double)(trace.Y[i] - YAxis.Min) / Math.Max(1, max - YAxis.Min) * height)));
                if (points.Count > 1)
                    e.Graphics.DrawLines(trace.LinePen, points.ToArray());
            }
            if (XAxis.Visible)
                using (Pen pen = new Pen(XAxis.PenColor))
                    e.Graphics.DrawLine(pen, 0, height, ClientSize.Width, height);
        }
    }

    public class Trace
    {
        public enum DrawModeType
        {
            Lines
        }

        /// <summary>The trace shows the points list itself, so later changes to it are drawn.</summary>
        public Trace(string name, int pointCount, IList<long> points, bool isSeries)
        {
            Id = name;
            X = new long[pointCount];
            for (int i = 0; i < pointCount; i++)
                X[i] = i;
            Y = points;
            IsSeries = isSeries;
            LinePen = Pens.Black;
        }

        public string Id { get; private set; }
        public long[] X { get; private set; }
        public IList<long> Y { get; private set; }
        public bool IsSeries { get; set; }
        public DrawModeType DrawMode { get; set; }
        public Pen LinePen { get; set; }
    }
}
