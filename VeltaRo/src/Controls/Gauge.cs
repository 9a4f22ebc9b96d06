/*
 * Draws a semicircular dial gauge as a Windows Forms control: a coloured band with tick markers
 * and labels, a rotating triangular pointer, a two-tone centre disc with a caption, and the
 * current count as text. OnPaint moves the origin to the dial centre and then draws in a fixed
 * order (band, centre image, markers, scale text, pointer, centre disc, caption, count), so each
 * later element covers the earlier ones. The pointer reading is Counts divided by GaugeScale,
 * mapped linearly from the GaugeMin..GaugeMax range onto an angle that starts at GaugeStartAngle
 * and spans GaugeSweepAngle. Every public setter invalidates only when the new value differs from
 * the stored one. The band's colour table and its gradient brush are built on first paint and then
 * cached in fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using USBSpect;

namespace VeltaRo.Controls
{
    /// <summary>
    /// Geometry comes from fixed pixel constants in the fields below, measured from a dial centre
    /// at half the control width and _centreY down.
    /// </summary>
    public class Gauge : Control
	{
		#region Constructors & Enums

		public Gauge ()
			: base ()
		{
			// Field initialisers have already run here, so _centreY, _circleTop and the other
			// constants hold their default values.
			_dialCentreBackgroundImage = VeltaRo.Properties.Resources.Dial_centre_background;
			this.BackgroundImageLayout = ImageLayout.None;
			// With the default fields this is 227 - 156 = 71.
			_circleRadius = _centreY - _circleTop;
			this.SetStyle (ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle (ControlStyles.SupportsTransparentBackColor, true);
			// ResizeRedraw matters because the dial centre's X is taken from Width on every paint.
			this.SetStyle (ControlStyles.ResizeRedraw, true);
			this.SetStyle (ControlStyles.FixedWidth, true);
			this.SetStyle (ControlStyles.FixedHeight, true);
			// Painting redraws the whole dial each time, so double buffering keeps Counts updates
			// from flickering.
			this.DoubleBuffered = true;
			// This Font is what OnPaint uses for the large count text, and ForeColor is its
			// colour.
			this.Font = new Font ("Arial", 43, FontStyle.Bold, GraphicsUnit.Pixel);
			this.ForeColor = Color.White;

			// Width is read once here, so _centreRect does not follow later changes to the
			// control's size.
			float centreX = (float)this.Width / 2;
			float centreY = (float)_centreY;

			_centreGraphicsPath = new GraphicsPath ();
			_centreRect = new RectangleF (centreX - _centreRadius, centreY - _centreRadius, 2 * _centreRadius, 2 * _centreRadius);
			_centreGraphicsPath.AddEllipse (_centreRect);

			_centreTextFont = new Font ("Arial", 11, FontStyle.Bold, GraphicsUnit.Pixel);

			// Applies the initial Strong theme so _centreTextColor matches _gaugeTheme from the
			// start.
			SetTheme (_gaugeTheme);
		}

		public enum GaugeThemes
		{
			Pastel,
			Strong
		}
		#endregion
		#region Properties

		[Category ("Appearance"), Description ("The visual theme of the gauge")]
		public GaugeThemes GaugeTheme
		{
			get { return _gaugeTheme; }

			set
			{
				// SetTheme stores the new theme and invalidates, so nothing else is needed here.
				if (this.GaugeTheme != value)
				{
					SetTheme (value);
				}
			}
		}
		[Browsable(false)]
		public double Counts
		{
			// Raw count; the pointer uses it divided by GaugeScale, while the text shows it
			// unscaled with no decimals.
			get { return _counts; }
			set
			{
				if (this.Counts != value)
				{
					_counts = value;
					Invalidate ();
				}
			}
		}
		[Browsable (false)]
		public bool CountsVisible
		{
			// When false, the count text is skipped and the pointer is drawn as if the reading
			// were 0.
			get { return _countsVisible; }
			set
			{
				if (this.CountsVisible != value)
				{
					_countsVisible = value;
					Invalidate ();
				}
			}
		}
		[Category ("Behavior"), Description ("The scale to divide the counts by to calculate the gauge reading")]
		public double GaugeScale
		{
			// Divisor from raw counts to dial units; any value above 1 also adds a caption such as
			// "x100" to the dial.
			get { return _gaugeScale; }
			set
			{
				if (this.GaugeScale != value)
				{
					_gaugeScale = value;
					Invalidate ();
				}
			}
		}
		[Category ("Behavior"), Description ("The minimum value on the gauge in scaled units")]
		public double GaugeMin
		{
			get { return _gaugeMin; }
			set
			{
				if (this.GaugeMin != value)
				{
					_gaugeMin = value;
					Invalidate ();
				}
			}
		}
		[Category ("Behavior"), Description ("The maximum value on the gauge in scaled units")]
		public double GaugeMax
		{
			get { return _gaugeMax; }
			set
			{
				if (this.GaugeMax != value)
				{
					_gaugeMax = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The total number of major and minor markers")]
		public int MarkerCount
		{
			// Counts both end markers, so markers are spaced by sweep / (MarkerCount - 1); 10
			// markers over 170 degrees gives about 18.9 degrees apart.
			get { return _markerCount; }
			set
			{
				if (this.MarkerCount != value)
				{
					_markerCount = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The count of markers to each major marker")]
		public int MajorMarkerEvery
		{
			// After a major marker the next one comes this many markers later; with 3 and a first
			// major at 0, markers 0, 3, 6 and 9 are major.
			get { return _majorMarkerEvery; }
			set
			{
				if (this.MajorMarkerEvery != value)
				{
					_majorMarkerEvery = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The marker index of the first major marker")]
		public int FirstMajorMarkerAt
		{
			get { return _firstMajorMarkerAt; }
			set
			{
				if (this.FirstMajorMarkerAt != value)
				{
					_firstMajorMarkerAt = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The start angle of the gauge in degrees (0 is horizontal to the left)")]
		public float GaugeStartAngle
		{
			// Angle 0 points left from the centre and angles increase clockwise over the top, so
			// 90 points straight up.
			get { return _gaugeStartAngle; }
			set
			{
				if (this.GaugeStartAngle != value)
				{
					_gaugeStartAngle = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The sweep angle of the gauge in degrees")]
		public float GaugeSweepAngle
		{
			get { return _gaugeSweepAngle; }
			set
			{
				if (this.GaugeSweepAngle != value)
				{
					_gaugeSweepAngle = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The format string for the major marker text or blank for no major marker text")]
		public string MajorMarkerFormat
		{
			// Used as a numeric format string for double.ToString on each major marker's value;
			// null or empty draws no text.
			get { return _majorMarkerFormat; }
			set
			{
				if (this.MajorMarkerFormat != value)
				{
					_majorMarkerFormat = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The format string for the minor marker text or blank for no minor marker text")]
		public string MinorMarkerFormat
		{
			get { return _minorMarkerFormat; }
			set
			{
				if (this.MinorMarkerFormat != value)
				{
					_minorMarkerFormat = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The font for the major marker text")]
		public Font MajorMarkerFont
		{
			get { return _majorMarkerFont; }
			set
			{
				if (this.MajorMarkerFont != value)
				{
					_majorMarkerFont = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The colour of the major marker text")]
		public Color MajorMarkerTextColor
		{
			get { return _majorMarkerTextColor; }
			set
			{
				if (this.MajorMarkerTextColor != value)
				{
					_majorMarkerTextColor = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The font for the minor marker text")]
		public Font MinorMarkerFont
		{
			get { return _minorMarkerFont; }
			set
			{
				if (this.MinorMarkerFont != value)
				{
					_minorMarkerFont = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The colour of the minor marker text")]
		public Color MinorMarkerTextColor
		{
			get { return _minorMarkerTextColor; }
			set
			{
				if (this.MinorMarkerTextColor != value)
				{
					_minorMarkerTextColor = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The colour of the major markers")]
		public Color MajorMarkerColor
		{
			get { return _majorMarkerColor; }
			set
			{
				if (this.MajorMarkerColor != value)
				{
					_majorMarkerColor = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The colour of the minor markers")]
		public Color MinorMarkerColor
		{
			get { return _minorMarkerColor; }
			set
			{
				if (this.MinorMarkerColor != value)
				{
					_minorMarkerColor = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The position offset from an element to its shadow")]
		[TypeConverter (typeof (TypeConverterPointF))]
		public PointF ShadowOffset
		{
			// Added to the pointer, centre caption and count positions to place their
			// half-transparent black shadows.
			get { return _shadowOffset; }
			set
			{
				if (this.ShadowOffset != value)
				{
					_shadowOffset = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("The colour of the pointer")]
		public Color PointerColor
		{
			get { return _pointerColor; }
			set
			{
				if (this.PointerColor != value)
				{
					_pointerColor = value;
					Invalidate ();
				}
			}
		}
		[Category ("Appearance"), Description ("Whether to show a shadow for the pointer")]
		public bool ShowPointerShadow
		{
			get { return _showPointerShadow; }
			set
			{
				if (this.ShowPointerShadow != value)
				{
					_showPointerShadow = value;
					Invalidate ();
				}
			}
		}

        /// <summary>
        /// Built on first access by sampling a rendered gradient, then reused; nothing shown here
        /// clears it.
        /// </summary>
        private IList<Color> DialGradientColors
        {
            get
            {
                if (_colors == null)
                {
                    CalculateColorGradient ();
                }

                return _colors;
            }
        }

        /// <summary>
        /// Created once from DialGradientColors and kept for every later paint.
        /// </summary>
        private PathGradientBrush DialBackgroundBrush
        {
            get
            {
                if (_dialBackgroundBrush == null)
                {
                    CreateDialBackgroundBrush ();
                }

                return _dialBackgroundBrush;
            }
        }
        #endregion

        #region Painting

        protected override void  OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // One shared half-transparent black brush for the pointer, caption and count shadows.
            Brush shadowBrush = new SolidBrush (Color.FromArgb (128, Color.Black));
            PointF shadowOffset = this.ShadowOffset;


			base.OnPaint (e);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

			// Width / 2 is integer division before the cast, so an odd width such as 365 gives a
			// centre X of 182.
			PointF centre = new PointF((float)(Width / 2), (float)_centreY);


            // From here on all coordinates are relative to the dial centre, with negative Y above
            // it.
            graphics.TranslateTransform(centre.X, centre.Y);

            {
                float dialRadius = _dialOuterRadius;

                DrawDialBackground (graphics);
                // The image is centred horizontally and hangs below the centre line, starting at Y
                // = 0.
                graphics.DrawImageUnscaled(_dialCentreBackgroundImage, -_dialCentreBackgroundImage.Width / 2, 0);


			    // Marker values run from GaugeMin upward in equal steps of the range divided by
			    // (MarkerCount - 1).
			    double markerValueStart = this.GaugeMin;
			    double markerValueRange = this.GaugeMax - this.GaugeMin;

			    // Major ticks are longer than minor ones but both end at the same radius inside
			    // the dial edge.
			    float majorMarkerLength = 15f;
			    Pen majorMarkerPen = new Pen (this.MajorMarkerColor);
			    Font majorMarkerFont = this.MajorMarkerFont;
			    Brush majorMarkerTextBrush = new SolidBrush (this.MajorMarkerTextColor);
			    majorMarkerPen.Width = 2;

			    float minorMarkerLength = 8;
			    Pen minorMarkerPen = new Pen (this.MinorMarkerColor);
			    Font minorMarkerFont = this.MinorMarkerFont;
			    Brush minorMarkerTextBrush = new SolidBrush (this.MinorMarkerTextColor);
			    minorMarkerPen.Width = 2;

				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				{
				    DrawDialMarkers (
					    graphics,
					    dialRadius,
					    markerValueStart,
					    markerValueRange,
					    this.GaugeStartAngle,
					    this.GaugeSweepAngle,
					    this.MarkerCount,
					    FirstMajorMarkerAt,
					    MajorMarkerEvery,
					    majorMarkerLength,
					    majorMarkerPen,
					    majorMarkerFont,
					    majorMarkerTextBrush,
					    this.MajorMarkerFormat,
					    minorMarkerLength,
					    minorMarkerPen,
					    minorMarkerFont,
					    minorMarkerTextBrush,
					    this.MinorMarkerFormat
					    );
				}

                if (_gaugeScale > 1)
                {
                    string text = FormatScaleText (_gaugeScale);
                    // With the default outer radius of 182 this puts the top of the caption 112
                    // pixels above the centre.
                    PointF position = new PointF (0, -(dialRadius - 70));
                    Brush brush = new SolidBrush (Color.White);
                    Font font = new Font ("Arial", 19, FontStyle.Regular, GraphicsUnit.Pixel);

                    StringFormat format = new StringFormat ();
                    format.SetAlignment (ContentAlignment.TopCenter);
                    graphics.DrawString (text, font, brush, position, format);
                }
			}

			// The pointer
			{
				// Example with defaults: 250 counts / 100 = 2.5 dial units, passed to
				// Maths.Constrain with GaugeMin 0 and GaugeMax 4.5 as bounds.
				double gaugePercent = Maths.Constrain (_counts / _gaugeScale, _gaugeMin, _gaugeMax);
				if (!_countsVisible)
				{
					// Parks the pointer at the value 0, which is the start angle only when
					// GaugeMin is 0.
					gaugePercent = 0;
				}

				// For 2.5 units: 2.5 * (170 / 4.5) + 5 = about 99.4 degrees, just past straight
				// up.
				double gaugeAngle = (gaugePercent - _gaugeMin) * (_gaugeSweepAngle / (_gaugeMax - _gaugeMin)) + _gaugeStartAngle;
				double gaugeAngleRadians = Maths.DegreesToRadians (gaugeAngle - 180);

                float halfWidth = _pointerWidth / 2f;

				// The triangle is built along the +X axis, starting at the centre disc's edge (71)
				// with its tip 96 pixels further out at 167, 11 pixels wide at the base.
				PointF topCorner = new PointF (_centreRadius, -halfWidth);
				PointF bottomCorner = new PointF (_centreRadius, halfWidth);
                PointF tip = new PointF (_centreRadius + _pointerLength, 0f);

				// Saving the state lets the pointer rotation be undone before the centre disc and
				// text are drawn.
				GraphicsState graphicsState = graphics.Save ();

                // Subtracting 180 turns the +X axis to the left, matching the convention that
                // angle 0 points left.
                graphics.RotateTransform((float)gaugeAngle - 180f);

                // The shadow offset is added in the rotated frame, so the shadow's direction turns
                // with the pointer.
                FillPolygonWithShadow (
                    graphics,
                    new PointF[] { topCorner, tip, bottomCorner},
                    shadowOffset,
                    new SolidBrush (this.PointerColor),
                    shadowBrush,
                    this.ShowPointerShadow
                    );

				graphics.Restore (graphicsState);
            }


            // Drawn after the pointer so the disc covers the pointer's inner end.
            DrawDialCentre (graphics);
            {
                float smallOffset = 35;
                float smallWidth = _dialCentreRadius * 2 - 40;
                // With the default radius 71 this is a box 102 wide, from 35 to 71 below the
                // centre, in the lower part of the disc.
                RectangleF smallRectangle = new RectangleF (-smallWidth / 2, smallOffset, smallWidth, _dialCentreRadius - smallOffset);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;

                graphics.DrawStringWithShadow (this._centreText, _centreTextFont, new SolidBrush(_centreTextColor), smallRectangle, format, shadowBrush, shadowOffset, true);
            }


			if (this.CountsVisible)
			{
                // The count is rounded to a whole number for display and is not divided by
                // GaugeScale.
                string text = _counts.ToString ("f0");
				Font font = this.Font;
				Brush brush = new SolidBrush (this.ForeColor);

				StringFormat format = new StringFormat ();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Far;

				// Far line alignment puts the bottom of the text at Y = 30, so the number sits
				// just below the centre line and centred on it.
				PointF position = new PointF (0, 30);
				graphics.DrawStringWithShadow (text, font, brush, position, format, shadowBrush, shadowOffset, true);
			}

			// Clears the centre translation so the transform does not carry into later drawing on
			// this Graphics.
			graphics.ResetTransform ();
		}

        /// <summary>
        /// Builds the centre disc in clipped layers: a blue vertical gradient on top, a white shine
        /// line, a dark lower fill with a darker band just under the line, and a thin ring round
        /// the edge.
        /// </summary>
        private void DrawDialCentre (Graphics graphics)
        {
            // Each layer replaces Clip, so the incoming clip is kept to be restored before the
            // ring is drawn.
            Region originalClip = graphics.Clip;

            GraphicsPath fullCircle = new GraphicsPath ();
            {
                RectangleF fullRectangle = new RectangleF (
                    -_dialCentreRadius,
                    -_dialCentreRadius,
                    2f * _dialCentreRadius,
                    2f * _dialCentreRadius);
                fullCircle.AddArc (fullRectangle, 0, 360);
            }

            // Draw the horizontally gradiented background
            {
                // Clips to the top _dialCentreLineY pixels of the disc; with defaults, from 71
                // above the centre to 29 below it.
                RectangleF rectangle = new RectangleF (
                    -_dialCentreRadius,
                    -_dialCentreRadius,
                    2 * _dialCentreRadius,
                    _dialCentreLineY);

                RectangleF gradientRectangle = new RectangleF (
                    0,
                    -_dialCentreRadius,
                    1,
                    _dialCentreLineY);

                // A one-pixel-wide rectangle is enough because a vertical gradient only changes
                // with Y.
                LinearGradientBrush brush = new LinearGradientBrush (gradientRectangle, _dialCentreColor1, _dialCentreColor2, LinearGradientMode.Vertical);
                graphics.Clip = new Region (rectangle);
                graphics.FillPath (brush, fullCircle);
            }

            // Draw the shiny shine line
            {
                Pen pen = new Pen (Color.FromArgb (160, 255, 255, 255));
                float width = 2f;
                pen.Width = width;

                // With defaults, -71 + 100 - 1 = 28, so the 2-pixel line is centred one pixel
                // above the split at 29.
                float y = -_dialCentreRadius + _dialCentreLineY - width / 2f;

                graphics.Clip = new Region (fullCircle);
                graphics.DrawLine (pen, -_dialCentreRadius, y, _dialCentreRadius, y);
            }

            // Draw the bottom colour fill
            {
                // Covers the rest of the disc below the split, 142 - 100 = 42 pixels tall.
                RectangleF rectangle = new RectangleF (
                    -_dialCentreRadius,
                    -_dialCentreRadius + _dialCentreLineY,
                    2 * _dialCentreRadius,
                    2 * _dialCentreRadius - _dialCentreLineY
                    );
                graphics.Clip = new Region (rectangle);
                graphics.FillPath (new SolidBrush (_dialCentreBottomColor), fullCircle);
            }

            // Draw the low light (shadowed) underline
            {
                // An 8-pixel band just below the split fades from the low-light colour into the
                // bottom colour.
                RectangleF rectangle = new RectangleF (
                    -_dialCentreRadius,
                    -_dialCentreRadius + _dialCentreLineY,
                    2 * _dialCentreRadius,
                    _dialCentreLowLightWidth
                    );
                RectangleF gradientRectangle = new RectangleF (
                    0,
                    -_dialCentreRadius + _dialCentreLineY,
                    2 * _dialCentreRadius,
                    _dialCentreLowLightWidth
                    );
                graphics.Clip = new Region (rectangle);
                LinearGradientBrush brush = new LinearGradientBrush (gradientRectangle, _dialCentreLowLight, _dialCentreBottomColor, LinearGradientMode.Vertical);
                graphics.FillPath (brush, fullCircle);
            }

            // The ring is drawn under the incoming clip rather than any layer's clip.
            graphics.Clip = originalClip;
            // Draw outer 2 pixel line
            {
                RectangleF outerRectangle = new RectangleF (
                    -_dialCentreRadius,
                    -_dialCentreRadius,
                    2f * _dialCentreRadius,
                    2f * _dialCentreRadius);
                // Shrinks to radius 69, so the ring is 2 pixels thick.
                outerRectangle.Inflate (-2, -2);

                // With two circles in one path, the default alternate fill mode paints only the
                // ring between radius 69 and 71.
                fullCircle.AddArc(outerRectangle, 0, 360);
                LinearGradientBrush brush = new LinearGradientBrush (new RectangleF(
                    0,
                    -_dialCentreRadius,
                    1,
                    2f * _dialCentreRadius
                    ), Color.FromArgb (160, 255, 255, 255), _dialCentreBottomColor, LinearGradientMode.Vertical);
                graphics.FillPath (brush, fullCircle);
            }
        }

        /// <summary>
        /// Draws the upper half-ring band between radius 135 and 182 (with defaults) with a small
        /// triangular notch cut into its inner edge at the top, fills it with the cached gradient
        /// brush, and adds a faint border and a brighter arc along its middle.
        /// </summary>
        private void DrawDialBackground (Graphics graphics)
        {
            Region originalClip = graphics.Clip;

            float radiusOuter = _dialOuterRadius;
            float dialArc = _dialArcWidth;
            // Inner radius of the band: 182 - 47 = 135 with defaults.
            float radiusNormal = radiusOuter - dialArc;

            RectangleF arcBoundsOuter = new RectangleF (
                -radiusOuter,
                -radiusOuter,
                2f * radiusOuter,
                2f * radiusOuter
                );

            RectangleF arcBoundsNormal = new RectangleF (
                -radiusNormal,
                -radiusNormal,
                2f * radiusNormal,
                2f * radiusNormal
                );

            GraphicsPath path = new GraphicsPath ();
            // The outer edge runs clockwise from the left end over the top to the right end.
            path.AddArc (arcBoundsOuter, -180, 180);
            // Steps in along the right end of the band to the inner edge.
            path.AddLine (radiusOuter, 0, radiusNormal, 0);
            float gap = 2;
            double gapRadians = Maths.DegreesToRadians (gap);
            // Comes back along the inner edge, stopping 2 degrees short of the top to leave room
            // for the notch.
            path.AddArc (arcBoundsNormal, 0, -(90 - gap));
            // These are the sine and cosine offsets of that 2-degree point: about 4.7 and 134.9
            // for radius 135.
            float normalY = (float)radiusNormal * (float)Math.Sin (gapRadians);
            float normalX = (float)radiusNormal * (float)Math.Cos (gapRadians);
            // The notch height is its 9.4-pixel base times sin 60, about 8.2, making an
            // equilateral triangle pointing outward.
            float projectedSide = 2 * normalY * (float)Math.Sin (Maths.DegreesToRadians (60));
            path.AddLine (normalY, -normalX, 0, -(normalX + projectedSide));
            path.AddLine (0, -(normalX + projectedSide), -normalY, -normalX);
            // Resumes the inner edge 2 degrees past the top and runs on to the left end;
            // CloseFigure then joins it back to the outer edge.
            path.AddArc (arcBoundsNormal, -(90 + gap), -(90 - gap));
            path.CloseFigure ();

            graphics.FillPath (this.DialBackgroundBrush, path);

            {
                Pen pen = new Pen (Color.FromArgb (80, 255, 255, 255));
                pen.Width = 2;
                // Inset alignment keeps the border stroke inside the filled shape.
                pen.Alignment = PenAlignment.Inset;
                graphics.DrawPath (pen, path);
                pen.Dispose ();
            }
            {
                Pen pen = new Pen (Color.FromArgb (160, 255, 255, 255));
                pen.Width = 2;

                // Middle of the band: 135 + 23.5 = 158.5 with defaults.
                float outsideRadius = radiusNormal + dialArc / 2;
                RectangleF rectangle = new RectangleF (
                    -outsideRadius,
                    -outsideRadius,
                    2 * outsideRadius,
                    2 * outsideRadius
                    );

                // Starts half a degree after the left end and sweeps 179 degrees, so it stops half
                // a degree short of each end.
                graphics.DrawArc (pen, rectangle, -180 + 0.5f, 179);
                pen.Dispose ();
            }

            graphics.Clip = originalClip;
            originalClip.Dispose ();
            path.Dispose ();
        }

        /// <summary>
        /// Draws MarkerCount ticks by rotating the whole Graphics one step per marker and always
        /// drawing along the +X axis, labelling each tick with its value when that marker's format
        /// is not empty.
        /// </summary>
        private void DrawDialMarkers (Graphics graphics, float dialOuterRadius, double markerValueStart, double markerValueRange, double markerAngleStart, double markerAngleSweep, int markerCount, int majorMarkerOffset, int majorMarkerEvery, float majorMarkerLength, Pen majorMarkerPen, Font majorMarkerFont, Brush majorMarkerTextBrush, string majorMarkerFormat, float minorMarkerLength, Pen minorMarkerPen, Font minorMarkerFont, Brush minorMarkerTextBrush, string minorMarkerFormat)
        {
            GraphicsState originalState = graphics.Save ();
            // With the defaults, 170 / 9 = about 18.9 degrees and 4.5 / 9 = 0.5 per step, giving
            // values 0, 0.5 ... 4.5.
            double subdivisionAngle = markerAngleSweep / (markerCount - 1);
            double subdivisionValue = markerValueRange / (markerCount - 1);

            // Major ticks span radius 165 to 180 and minor ones 172 to 180, so both stop 2 pixels
            // inside the outer radius.
            float majorEndRadius = dialOuterRadius - majorMarkerLength - 2;
            float minorEndRadius = dialOuterRadius - minorMarkerLength - 2;

            float majorMarkerTextAngle = 90;

            float markerTextRadius = dialOuterRadius;

            // Turns +X to point at the first marker, using the same minus-180 convention as the
            // pointer.
            graphics.RotateTransform ((float)(-180 + markerAngleStart));
            double value = markerValueStart;

            // Only the marker whose index equals nextMajor is major; with a MajorMarkerEvery of 0
            // only the first match is.
            int nextMajor = majorMarkerOffset;
            StringFormat format = new StringFormat ();
            format.Alignment = StringAlignment.Center;
            // Far line alignment puts the bottom of the text on the drawing point, so labels sit
            // outside the dial's outer edge.
            format.LineAlignment = StringAlignment.Far;

            for (int i = 0; i < markerCount; i++)
            {
                bool isMajor = (i == nextMajor);
                Pen pen = isMajor ? majorMarkerPen : minorMarkerPen;
                float startRadius = isMajor ? majorEndRadius : minorEndRadius;
                float length = isMajor ? majorMarkerLength : minorMarkerLength;
                string markerText = isMajor ? majorMarkerFormat : minorMarkerFormat;
                Font font = isMajor ? majorMarkerFont : minorMarkerFont;
                Brush brush = isMajor ? majorMarkerTextBrush : minorMarkerTextBrush;
                graphics.DrawLine (pen, startRadius, 0, startRadius + length, 0);

                if (!string.IsNullOrEmpty (markerText))
                {
                    string line = value.ToString (markerText);
                    float markerRadius = markerTextRadius;

                    // Moves to the outer radius and turns 90 degrees so each label reads along the
                    // arc with its top facing away from the centre.
                    graphics.TranslateTransform (markerRadius, 0);
                    graphics.RotateTransform (majorMarkerTextAngle);

                    PointF point = new PointF (0, 0);
                    graphics.DrawString (line, font, brush, point, format);

                    // Undoes both steps in reverse order so the next rotation is again about the
                    // dial centre.
                    graphics.RotateTransform (-majorMarkerTextAngle);
                    graphics.TranslateTransform (-markerRadius, 0);
                }

                // Advances to the next marker; the value goes up by one step whether or not a
                // label was drawn.
                graphics.RotateTransform ((float)subdivisionAngle);
                value += subdivisionValue;
                if (isMajor)
                {
                    nextMajor += majorMarkerEvery;
                }
            }

            // Removes the accumulated rotations so the caller's transform is back to the plain
            // centre translation.
            graphics.Restore (originalState);
        }

        private string FormatScaleText (double scale)
        {
            // A scale of 100 becomes "x100"; fractional scales are rounded by F0.
            string text = String.Format ("{0}{1:F0}", _multiplierText, scale);
            return text;
        }

        /// <summary>
        /// Fills the shadow copy first, shifted by shadowOffset, so the polygon itself is painted
        /// on top of it.
        /// </summary>
        private void FillPolygonWithShadow (Graphics graphics, PointF[] points, PointF shadowOffset, Brush brush, Brush shadowBrush, bool showShadow)
        {
            if (showShadow)
            {
                PointF[] clonedPoints = new PointF[points.Length];
                for (int i = 0; i < points.Length; ++i)
                {
                    clonedPoints[i] = new PointF (points[i].X + shadowOffset.X, points[i].Y + shadowOffset.Y);
                }
                graphics.FillPolygon (shadowBrush, clonedPoints);
            }

            graphics.FillPolygon (brush, points);
        }

        /// <summary>
        /// Stores the theme and sets the centre caption colour; a value outside the two cases
        /// leaves the colour unchanged.
        /// </summary>
        private void SetTheme (GaugeThemes gaugeTheme)
        {
            _gaugeTheme = gaugeTheme;
            switch (gaugeTheme)
            {
                case GaugeThemes.Pastel:
                    _centreTextColor = Color.White;
                    break;
                case GaugeThemes.Strong:
                    _centreTextColor = Color.FromArgb (163, 222, 254);
                    break;
            }
            Invalidate ();
        }

        /// <summary>
        /// Builds a path gradient over the upper half-circle of radius 185, with one edge point and
        /// one sampled colour per _resolution step, so green sits at the left end and red at the
        /// right.
        /// </summary>
        private void CreateDialBackgroundBrush ()
        {
            // Three pixels beyond the outer radius, so the whole band lies inside the gradient's
            // path.
            float dialArcHalfCircleRadius = _dialOuterRadius + 3;
            Color [] dialSurroundColors = new Color[_resolution];
            PointF [] dialSurroudPoints = new PointF[_resolution];
            for (int i = 0; i < _resolution; ++i)
            {
                dialSurroundColors[i] = DialGradientColors[i];

                // Angles run from -180 to 0 in _resolution - 1 equal steps; with 100 points each
                // step is 180 / 99 degrees.
                double x = -180 + (180.0 / (_resolution - 1)) * i;
                double r = Maths.DegreesToRadians (x);
                float cosr = (float)Math.Cos (r) * dialArcHalfCircleRadius;
                float sinr = (float)Math.Sin (r) * dialArcHalfCircleRadius;
                dialSurroudPoints[i] = new PointF (cosr, sinr);
            }

            _dialBackgroundBrush = new PathGradientBrush (dialSurroudPoints);
            _dialBackgroundBrush.SurroundColors = dialSurroundColors;
            _dialBackgroundBrush.CenterColor = Color.White;
            // The white centre colour is placed 185 pixels below the dial centre.
            _dialBackgroundBrush.CenterPoint = new PointF (0, dialArcHalfCircleRadius);
        }

        /// <summary>
        /// Produces a _resolution-entry colour table by painting a green-yellow-red path gradient
        /// into a one-pixel-tall bitmap and reading each pixel back.
        /// </summary>
        private void CalculateColorGradient ()
        {
            int resolution = _resolution;

            Color [] gaugeColors = new Color[resolution];

            // The bitmap is exactly _resolution pixels wide, so each pixel becomes one table
            // entry.
            Bitmap bitmap = new Bitmap (resolution, 1);
            Graphics graphics = Graphics.FromImage (bitmap);

            float height = 1;
            RectangleF gradientRectangle = new RectangleF (0, 0, resolution, height);

            Color startColor = _color1;
            Color middleColor = _color2;
            Color endColor = _color3;

            PointF [] gradientPoints = new PointF []{
                new PointF(0, 0),
                new PointF(resolution, 0),
                new PointF(resolution, height),
                new PointF(0, height)
            };

            PathGradientBrush gradientBrush = new PathGradientBrush (gradientPoints);
            gradientBrush.SurroundColors = new Color[] { startColor, endColor };
            gradientBrush.CenterColor = middleColor;
            // Yellow peaks at X = 100 / 3, about 33, on the top edge, so the yellow zone sits
            // toward the green end.
            gradientBrush.CenterPoint = new PointF ((float)_resolution / 3, 0);

            if (_useSigmaBell)
            {
                // A bell-shaped falloff from the centre colour, instead of a linear one, controls
                // how wide the yellow zone looks.
                gradientBrush.SetSigmaBellShape (1f, 0.9f);
            }

            gradientBrush.WrapMode = WrapMode.Tile;
            graphics.FillRectangle (gradientBrush, gradientRectangle);

            // Row 0 is read left to right, so entry 0 is the left edge colour that becomes the
            // band's left end.
            for (int i = 0; i < resolution; ++i)
            {
                gaugeColors[i] = bitmap.GetPixel (i, 0);
            }

            gradientBrush.Dispose ();
            graphics.Dispose ();
            bitmap.Dispose ();
            // Stored last, after the drawing objects are disposed; DialGradientColors returns it
            // from then on.
            _colors = gaugeColors;
        }
        #endregion

        private int _circleRadius;
		/// <summary>
		/// Y of the dial centre from the top of the control, in pixels.
		/// </summary>
		private int _centreY = 227;
		private int _circleTop = 156;
		/// <summary>
		/// Pointer length measured outward from the centre disc's radius, not from the centre.
		/// </summary>
		private int _pointerLength = 96;
		private int _pointerWidth = 11;
		private float _centreRadius = 71;
		/// <summary>
		/// Default scale of 100 shows the "x100" caption and divides counts by 100.
		/// </summary>
		private double _gaugeScale = 100;
		private double _counts;
		private double _gaugeMin;
		/// <summary>
		/// Maximum dial reading in scaled units; with scale 100 it corresponds to 450 counts.
		/// </summary>
		private double _gaugeMax = 4.500;
		private int _markerCount = 10;
		private int _majorMarkerEvery = 3;
		private int _firstMajorMarkerAt = 0;
		/// <summary>
		/// Starts 5 degrees above the left horizontal and sweeps 170 degrees, ending 5 degrees
		/// above the right horizontal.
		/// </summary>
		private float _gaugeStartAngle = 5;
		private float _gaugeSweepAngle = 170;
		private GraphicsPath _centreGraphicsPath;
		private Font _majorMarkerFont = new Font ("Arial", 27, FontStyle.Bold, GraphicsUnit.Pixel);
		private Color _majorMarkerTextColor = Color.White;
		private Font _minorMarkerFont = new Font ("Arial", 19, FontStyle.Bold, GraphicsUnit.Pixel);
		private Color _minorMarkerTextColor = Color.White;
		private Color _majorMarkerColor = Color.FromArgb (192, Color.White);
		private Color _minorMarkerColor = Color.FromArgb (192, Color.White);
		private PointF _shadowOffset = new PointF (2, 2);
		private Color _pointerColor = Color.White;
		private bool _showPointerShadow = true;
        private RectangleF _centreRect = RectangleF.Empty;
		/// <summary>
		/// "f1" labels each marker with one decimal place, such as 1.5.
		/// </summary>
		private string _majorMarkerFormat = "f1";
		private string _minorMarkerFormat = "f1";

        private string _centreText = "COUNTS PER MINUTE";
		private Font _centreTextFont;
		private Color _centreTextColor = Color.White;
		private bool _countsVisible = true;
		private GaugeThemes _gaugeTheme = GaugeThemes.Strong;

		private Color _color1 = Color.Green;
		private Color _color2 = Color.Yellow;
		private Color _color3 = Color.Red;
		/// <summary>
		/// Number of colour samples and of edge points in the band's gradient; both methods that
		/// use it rely on the same value.
		/// </summary>
		private int _resolution = 100;
		private bool _useSigmaBell = true;
        private Image _dialCentreBackgroundImage;
        /// <summary>
        /// Null until the first paint asks for DialGradientColors.
        /// </summary>
        private IList<Color> _colors = null;
        private PathGradientBrush _dialBackgroundBrush = null;

        /// <summary>
        /// Radial thickness of the coloured band; outer radius minus this gives its inner radius.
        /// </summary>
        private float _dialArcWidth = 47;
        private float _dialOuterRadius = 182;
        private float _dialCentreRadius = 71;

        private Color _dialCentreColor1 = Color.FromArgb (122, 195, 238);
        private Color _dialCentreColor2 = Color.FromArgb (2, 140, 202);
        private Color _dialCentreBottomColor = Color.FromArgb (40, 50, 51);
        private Color _dialCentreLowLight = Color.FromArgb (22, 28, 28);
        private float _dialCentreLowLightWidth = 8;
        /// <summary>
        /// Distance from the top of the centre disc down to the split between its upper gradient
        /// and its dark lower part.
        /// </summary>
        private float _dialCentreLineY = 100;

        private string _multiplierText = "x";
    }
}
