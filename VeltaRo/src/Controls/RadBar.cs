/*
 * Draws a horizontal bar split into equal-width coloured bands, with a translucent gloss over its
 * top half, a dark line near its bottom, and optionally a dashed outline around a run of bands
 * with a caption underneath. Band colours sit in a list whose length ThreatBandCount sets and
 * whose entries SetThreatBand changes. Every property setter and SetTheme call Invalidate, so
 * OnPaint reruns DrawRadBar with the new state. DrawRadBar measures the caption first and takes
 * its height off the control height, so the bands shrink to leave room for the text below them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VeltaRo.Controls
{
    public class RadBar : Control
    {
        /// <summary>
        /// Shapes from the last DrawRadBar call. All four are created together there and disposed
        /// together at the start of the next call, which is why only this one is null-checked
        /// before disposing the rest.
        /// </summary>
        private GraphicsPath _threatBandsPath = null;
        private Region _threatBandsRegion = null;
        private GraphicsPath _threatBandsTopPath = null;
        private Region _threatBandsTopRegion = null;

        /// <summary>
        /// One colour per band, left to right. Entries added by growing ThreatBandCount hold the
        /// default Color value, which has zero alpha, so they show the background until
        /// SetThreatBand sets them.
        /// </summary>
        private List<Color> _threatBands = new List<Color>();
        private RectangleF _threatBandsRect = RectangleF.Empty;
        private RectangleF _threatBandsTopRect = RectangleF.Empty;
        /// <summary>
        /// The outline's left edge is this index times the band width, so it lines up with the
        /// bands only while the index is below ThreatBandCount.
        /// </summary>
        private int _highLightStartBand = 64;
        private int _highLightBandCount = 4;
        private float _highLightLineWidth = 1f;
        private Color _highLightLineColor = Color.White;
        /// <summary>
        /// When drawn, dash and gap lengths are multiples of the pen width, so {3, 3} gives equal
        /// dashes and gaps of three line widths each.
        /// </summary>
        private float[] _highLightLineDashPattern = new float[] { 3, 3 };
        private string _highLightText = "Cesium";
        private Color _threatBandsBackColor = Color.FromArgb(49, 53, 56);
        /// <summary>
        /// The constructor passes this value to SetTheme, so the Pale colours replace the back
        /// colour and line colour initialisers above.
        /// </summary>
        private RadBarThemes _radBarTheme = RadBarThemes.Pale;

        public RadBar()
        {
            // ResizeRedraw matters because every band width and the caption position come from the
            // control size; without it a resize would repaint only the newly exposed area.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.ResizeRedraw |
                ControlStyles.FixedWidth |
                ControlStyles.FixedHeight, 
                true);

            this.DoubleBuffered = true;

            SetTheme(_radBarTheme);
        }

        #region Properties
        [Description("The number of bands in the threat bar")]
        [Category("Layout")]
        public int ThreatBandCount
        {
            get { return _threatBands.Count; }
            set
            {
                // Growing appends default colours at the end and shrinking drops bands from the
                // end, so existing bands keep their colours. Going from 10 to 6 removes indices 6
                // to 9. A negative value makes RemoveRange throw.
                if (this.ThreatBandCount != value)
                {
                    if (this.ThreatBandCount < value)
                        _threatBands.AddRange(new Color[value - this.ThreatBandCount]);
                    else
                        _threatBands.RemoveRange(value, this.ThreatBandCount - value);
                    Invalidate();
                }
            }
        }

        [Description("The visual theme of the RadBar")]
        [Category("Appearance")]
        public RadBarThemes RadBarTheme
        {
            get { return _radBarTheme; }
            set
            {
                // Choosing the theme already in use does nothing, so colours set by hand after a
                // theme are kept until a different theme is chosen.
                if (this.RadBarTheme != value)
                    SetTheme(value);
            }
        }

        [Description("The background colour of the threat bar")]
        [Category("Appearance")]
        public Color ThreatBandsBackColor
        {
            get { return _threatBandsBackColor; }
            set
            {
                if (this.ThreatBandsBackColor != value)
                {
                    _threatBandsBackColor = value;
                    Invalidate();
                }
            }
        }

        public int HighLightStartBand
        {
            get { return _highLightStartBand; }
            set
            {
                if (this.HighLightStartBand != value)
                {
                    _highLightStartBand = value;
                    Invalidate();
                }
            }
        }

        public int HighLightBandCount
        {
            get { return _highLightBandCount; }
            set
            {
                if (this.HighLightBandCount != value)
                {
                    _highLightBandCount = value;
                    Invalidate();
                }
            }
        }

        public float HighLightLineWidth
        {
            get { return _highLightLineWidth; }
            set
            {
                if (this.HighLightLineWidth != value)
                {
                    _highLightLineWidth = value;
                    Invalidate();
                }
            }
        }

        public Color HighLightLineColor
        {
            get { return _highLightLineColor; }
            set
            {
                if (this.HighLightLineColor != value)
                {
                    _highLightLineColor = value;
                    Invalidate();
                }
            }
        }

        public float[] HighLightLineDashPattern
        {
            get { return _highLightLineDashPattern; }
            set
            {
                // This compares array references, not contents, so editing the returned array in
                // place does not repaint.
                if (this.HighLightLineDashPattern != value)
                {
                    _highLightLineDashPattern = value;
                    Invalidate();
                }
            }
        }

        public string HighLightText
        {
            get { return _highLightText; }
            set
            {
                if (this.HighLightText != value)
                {
                    _highLightText = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// A zero or negative band count turns off both the outline and the caption.
        /// </summary>
        public bool HasHighLight { get { return this.HighLightBandCount > 0; } }

        /// <summary>
        /// With the highlight off, the caption is not measured and the bands take the full control
        /// height.
        /// </summary>
        public bool HasHighLightText { get { return this.HasHighLight && !string.IsNullOrEmpty(this.HighLightText); } }
        #endregion

        public void SetThreatBand(int index, Color threat)
        {
            // The index must lie within 0 to ThreatBandCount - 1, or the list indexer throws.
            if (_threatBands[index] != threat)
            {
                _threatBands[index] = threat;
                Invalidate();
            }
        }
 
        /// <summary>
        /// Paints onto any Graphics it is given, but always takes its size from this control's
        /// Width, Height and Font.
        /// </summary>
        public void DrawRadBar(Graphics graphics)
        {
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            bool hasHighLightText = this.HasHighLightText;
            
            SizeF highLightTextSize = SizeF.Empty;
            Font highLightTextFont = this.Font;
            StringFormat highLightTextFormat = new StringFormat();
            if (hasHighLightText)
                highLightTextSize = graphics.MeasureString(this.HighLightText, highLightTextFont, new PointF(), highLightTextFormat);

            float width = this.Width;
            // With Height 40 and a caption 15 high, the bands are 25 high and the caption is drawn
            // from y = 25.
            float height = this.Height - highLightTextSize.Height;
            _threatBandsRect = new RectangleF(0, 0, width, height);
            // The shapes of the previous paint are released before they are replaced.
            if (_threatBandsPath != null)
            {
                _threatBandsPath.Dispose();
                _threatBandsRegion.Dispose();
                _threatBandsTopPath.Dispose();
                _threatBandsTopRegion.Dispose();
            }
            _threatBandsPath = new GraphicsPath();
            float radius = 2f;
            _threatBandsPath.AddRoundedRectangle(_threatBandsRect, radius);
            _threatBandsRegion = new Region(_threatBandsPath);

            _threatBandsTopPath = new GraphicsPath();
            float yOffset = 2;
            // The gloss rectangle is inset 2 on each side and spans about half the band height;
            // with a band height of 24 it sits at (2, 2) and is Width - 4 wide and 8 high.
            float height2 = _threatBandsRect.Height / 2 - 2 * yOffset;
            _threatBandsTopRect = new RectangleF(_threatBandsRect.Left + yOffset, _threatBandsRect.Top + yOffset, _threatBandsRect.Width - 2 * yOffset, height2);
            radius = 2f;
            _threatBandsTopPath.AddRoundedRectangle(_threatBandsTopRect, radius);
            _threatBandsTopRegion = new Region(_threatBandsTopPath);

            Region oldClip = graphics.Clip;
            // Clipping to the rounded shape keeps the bands, gloss and bottom line inside its
            // corners; the earlier clip is put back before the outline and caption are drawn.
            graphics.Clip = _threatBandsRegion;

            using (Brush backBrush = new SolidBrush(this.ThreatBandsBackColor))
                graphics.FillRegion(backBrush, _threatBandsRegion);

            int threatCount = this.ThreatBandCount;
            // One brush is made for each distinct colour and reused for every band of that colour,
            // then all are disposed after the loop.
            Dictionary<Color, Brush> colourBrushCache = new Dictionary<Color, Brush>();
            // With Width 320 and 80 bands each band is 4 wide. With no bands the width is 0, which
            // skips both the band fills and the highlight.
            float bandWidth = threatCount == 0 ? 0 : _threatBandsRect.Width / threatCount;
            if (threatCount > 0)
            {
                for (int i = 0; i < threatCount; i++)
                {
                    Color color = _threatBands[i];
                    Brush brush = null;
                    if (!colourBrushCache.TryGetValue(color, out brush))
                    {
                        brush = new SolidBrush(color);
                        colourBrushCache.Add(color, brush);
                    }
                    // Each band is drawn one unit wider so it overlaps its neighbour; with
                    // fractional, anti-aliased edges this avoids background seams between bands.
                    graphics.FillRectangle(brush, new RectangleF(new PointF(_threatBandsRect.Left + i * bandWidth, _threatBandsRect.Top), new SizeF(bandWidth + 1, _threatBandsRect.Height)));
                }
                foreach (Brush brush in colourBrushCache.Values)
                    brush.Dispose();
            }

            // A white fill at alpha 64 over the upper inset gives the gloss, and a brighter line
            // at alpha 128 marks its top edge.
            Brush transparentWhiteBrush = new SolidBrush(Color.FromArgb(64, Color.White));
            graphics.FillRegion(transparentWhiteBrush, _threatBandsTopRegion);
            transparentWhiteBrush.Dispose();

            Pen whitePen = new Pen(Color.FromArgb(128, Color.White));
            whitePen.Width = 2;
            graphics.DrawLine(whitePen, _threatBandsTopRect.Left, _threatBandsTopRect.Top, _threatBandsTopRect.Right, _threatBandsTopRect.Top);
            whitePen.Dispose();

            Pen translucentBlackPen = new Pen(Color.FromArgb(64, Color.Black));
            float penWidth = 2f;
            translucentBlackPen.Width = penWidth;
            // The 2-wide pen is centred 2 above the bottom, so the shade covers roughly the last
            // three rows of the bar.
            graphics.DrawLine(translucentBlackPen, _threatBandsRect.Left, _threatBandsRect.Bottom - penWidth, _threatBandsRect.Right, _threatBandsRect.Bottom - penWidth);
            translucentBlackPen.Dispose();

            graphics.Clip = oldClip;


            // Drawn after the clip is restored, so the outline and caption may extend beyond the
            // rounded band shape.
            if (this.HasHighLight && bandWidth > 0)
            {
                int highLightStart = this.HighLightStartBand;
                int highLightBandCount = this.HighLightBandCount;
                // One unit comes off the width and height so the outline's right and bottom edges
                // stay on the bars. With band width 4, start 64 and count 4, the rectangle starts
                // at x = 256 and is 15 wide.
                RectangleF highLightRect = new RectangleF(new PointF(_threatBandsRect.Left + highLightStart * bandWidth, _threatBandsRect.Top), new SizeF(bandWidth * highLightBandCount - 1, _threatBandsRect.Height-1));
                if (this.HighLightLineWidth > 0)
                {
                    Pen pen = new Pen(this.HighLightLineColor, this.HighLightLineWidth);
                    pen.DashPattern = this.HighLightLineDashPattern;
                    graphics.DrawRectangle(pen, highLightRect.Left, highLightRect.Top, highLightRect.Width, highLightRect.Height);
                    pen.Dispose();
                }

                // The caption is centred under the middle of the outlined run at the top of the
                // caption strip: (64 + 4 / 2) × 4 = 264.
                PointF highLightTextPosition = new PointF((highLightStart + highLightBandCount / 2f) * bandWidth, height);
                ContentAlignment align = ContentAlignment.TopCenter;
                float highLightTextHalfWidth = highLightTextSize.Width / 2;
                // If the centred caption would overflow the left edge it is left-aligned at 0, and
                // if it would overflow the right edge it is right-aligned at width - 1. A caption
                // 40 wide centred at 264 in a 320-wide bar fits, so it stays centred.
                if (highLightTextPosition.X - highLightTextHalfWidth < 0)
                {
                    highLightTextPosition.X = 0;
                    align = ContentAlignment.TopLeft;
                }
                else if (highLightTextPosition.X + highLightTextHalfWidth >= width)
                {
                    highLightTextPosition.X = width - 1;
                    align = ContentAlignment.TopRight;
                }
                highLightTextFormat.SetAlignment(align);
                highLightTextPosition.X += _threatBandsRect.Left;
                Brush highLightTextBrush = new SolidBrush(this.ForeColor);

                graphics.DrawString(this.HighLightText, highLightTextFont, highLightTextBrush, highLightTextPosition, highLightTextFormat);
                highLightTextBrush.Dispose();
            }
            // The format is created on every call because it serves both the measurement and the
            // drawing, so it is disposed here whether or not a caption was drawn.
            highLightTextFormat.Dispose();
        }

        /// <summary>
        /// Colours are set through the property setters, so each change repaints. Only the band
        /// back colour and the outline colour change, and a value not handled by the switch still
        /// becomes the stored theme.
        /// </summary>
        private void SetTheme(RadBarThemes radBarTheme)
        {
            _radBarTheme = radBarTheme;

            switch (radBarTheme)
            {
                case RadBarThemes.Pale:
                    this.ThreatBandsBackColor = Color.Gainsboro;
                    this.HighLightLineColor = Color.Gray;
                    break;

                case RadBarThemes.Dark:
                    this.ThreatBandsBackColor = Color.FromArgb(49, 53, 56);
                    this.HighLightLineColor = Color.White;
                    break;
            }

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Base OnPaint raises the Paint event first, so anything a Paint handler draws ends up
            // under the bar.
            this.DrawRadBar(e.Graphics);
        }

        /// <summary>
        /// Nested inside RadBar, so other code refers to it as RadBar.RadBarThemes.
        /// </summary>
        public enum RadBarThemes
        { 
            Dark,
            Pale
        }
    }
}
