/*
 * Paints a panel as a layered, shaded frame around the padded area that holds a button. When the
 * smallest padding is no larger than BorderWidth, painting falls back to the base rounded panel.
 * Otherwise it paints, in order: a light grey gradient filling the outline inset by the outer
 * border width, which is drawn only when the padding can hold the border plus both frame widths; a
 * dark rounded frame around the padded area; the inherited rounded background and border inside
 * the padding; and a translucent white line around the outer edge. Each property setter repaints
 * only on a real change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VeltaRo.Controls
{
    ///<summary>
    /// A panel that can be used to surround a pelbetix button
    ///</summary>
    public class PelbeTixButtonFrame : RoundedPanel
    {
        #region fields

        /// <summary>
        /// These defaults match the DefaultValue attributes on the properties, so the designer
        /// treats them as unchanged.
        /// </summary>
        private float _outerBorderWidth = 2;
        private float _innerFrameWidth = 7;
        private float _insideCornerRadius = 12;
        private float _innerFrameCornerRadius = 16;
        #endregion
        #region constructors
        ///<summary>
        /// Constuctor
        ///</summary>
        public PelbeTixButtonFrame()
        {
        }
        #endregion

        #region properties
        ///<summary>
        /// The outer border width
        ///</summary>
        [Category("Appearance")]
        [Description("The outer border width")]
        [DefaultValue(2f)]
        public float OuterBorderWidth
        {
            get { return _outerBorderWidth; }
            set
            {
                if (OuterBorderWidth != value)
                {
                    _outerBorderWidth = value;
                    Invalidate();
                }
            }
        }
        ///<summary>
        /// The inner frame width
        ///</summary>
        [Category("Appearance")]
        [Description("The inner frame width")]
        [DefaultValue(7f)]
        public float InnerFrameWidth
        {
            get { return _innerFrameWidth; }
            set
            {
                if (InnerFrameWidth != value)
                {
                    _innerFrameWidth = value;
                    Invalidate();
                }
            }
        }
        ///<summary>
        /// The inside corner radius of the inner frame
        ///</summary>
        [Category("Appearance")]
        [Description("The inside corner radius of the inner frame")]
        [DefaultValue(12f)]
        public float InsideCornerRadius
        {
            get { return _insideCornerRadius; }
            set
            {
                if (InsideCornerRadius != value)
                {
                    _insideCornerRadius = value;
                    Invalidate();
                }
            }
        }
        ///<summary>
        /// The outside corner radius of the inner frame
        ///</summary>
        [Category("Appearance")]
        [Description("The outside corner radius of the inner frame")]
        [DefaultValue(16f)]
        public float InnerFrameCornerRadius
        {
            get { return _innerFrameCornerRadius; }
            set
            {
                if (InnerFrameCornerRadius != value)
                {
                    _innerFrameCornerRadius = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region overiddens
        ///<summary>
        /// Paint the control
        ///</summary>
        ///<param name="e">The paint event arguments</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            int min = MinPadding;
            float borderWidth = BorderWidth;
            // With Padding 10 on every side and BorderWidth 1 the custom frame is drawn; with
            // Padding 1 and BorderWidth 1 the base painting is used instead.
            if (min <= borderWidth)
            {
                base.OnPaint(e);
                return;
            }

            Graphics graphics = e.Graphics;
            // antialias
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            Rectangle rect = ClientRectangle;
            float cornerRadius = CornerRadius;
            // base padding
            Padding padding = Padding;

            Color topColor = Color.FromArgb(70, 73, 82);
            Color bottomColor = Color.FromArgb(20, 21, 23);

            RectangleF outlineRect = rect;

            float outerBorderWidth = _outerBorderWidth;
            float innerFrameWidth = _innerFrameWidth;

            // This is the space left once the border, inner frame and outer border are taken out
            // of the smallest padding. With the defaults and BorderWidth 1, padding 12 gives 12 −
            // (1 + 7 + 2) = 2, so the light gradient is drawn; padding 10 gives 0, so it is
            // skipped.
            float frameRectOffset = min - (borderWidth + innerFrameWidth + outerBorderWidth);

            // the outer frame, filled with a gradient towards its centre
            if (frameRectOffset > 0)
            {
                RectangleF framedRect = outlineRect;
                framedRect.Inflate(-outerBorderWidth, -outerBorderWidth);
                // The rounded path uses CornerRadius minus BorderWidth, although the rectangle is
                // inset by the outer border width.
                float innerFrameCornerRadius = cornerRadius - borderWidth;
                GraphicsPath framePath = new GraphicsPath();
                ControlExtensions.AddRoundedRectangle(framePath, framedRect, innerFrameCornerRadius, 
                    CornerTopLeft, CornerTopRight, CornerBottomLeft, CornerBottomRight);
                Color gradientColor1 = Color.FromArgb(176, 180, 181);
                Color gradientColor2 = Color.Gainsboro;
                RectangleF gradientRect = framedRect;
                {
                    PathGradientBrush brush;
                    Blend backgroundBlend;
                    var points = new System.Collections.Generic.List<PointF>();
                    var colors = new System.Collections.Generic.List<Color>();

                    points.Add(new PointF(gradientRect.Left, gradientRect.Top));
                    colors.Add(gradientColor1);

                    points.Add(new PointF(gradientRect.Right, gradientRect.Top));
                    colors.Add(gradientColor1);
                
                    points.Add(new PointF(gradientRect.Right, gradientRect.Bottom));
                    colors.Add(gradientColor1);

                    points.Add(new PointF(gradientRect.Left, gradientRect.Bottom));
                    colors.Add(gradientColor1);

                    // The brush is built on the four corners of the rectangle, but it only fills
                    // the rounded path. Gainsboro is the centre colour and the darker grey is the
                    // edge colour.
                    brush = new PathGradientBrush(points.ToArray());
                    brush.SurroundColors = colors.ToArray();
                    brush.CenterColor = gradientColor2;

                    backgroundBlend = new Blend();
                    // For a path gradient, position 0 is the edge and 1 is the centre, and each
                    // factor is the share of the centre colour. So the shade runs from the edge
                    // colour to Gainsboro over the outer fifth and stays Gainsboro inward.
                    backgroundBlend.Positions = new[] { 0.0f, 0.2f, 1.0f };
                    backgroundBlend.Factors = new[] { 0.0f, 1.0f, 1.0f };

                    brush.Blend = backgroundBlend;

                    graphics.FillPath(brush, framePath);
                    brush.Dispose();
                    framePath.Dispose();
                }
            }
            // This is the padded content area grown by BorderWidth on every side. A 200×100 client
            // with Padding 12 and BorderWidth 1 gives (11, 11, 178, 78).
            RectangleF innerRect = new RectangleF(
                outlineRect.Left + padding.Left - borderWidth,
                outlineRect.Top + padding.Top - borderWidth,
                outlineRect.Width - (padding.Left + padding.Right) + 2 * borderWidth,
                outlineRect.Height - (padding.Top + padding.Bottom) + 2 * borderWidth);
            float insideCornerRadius = _insideCornerRadius;

            RectangleF tiltedRect = innerRect;
            float framePadding = _innerFrameCornerRadius;
            // The dark frame extends InnerFrameWidth beyond the content area. In the example
            // above, a width of 7 gives (4, 4, 192, 92), rounded with InnerFrameCornerRadius.
            tiltedRect.Inflate(innerFrameWidth, innerFrameWidth);
            GraphicsPath temp = new GraphicsPath();
            ControlExtensions.AddRoundedRectangle(temp, tiltedRect, framePadding, 
                CornerTopLeft, CornerTopRight, CornerBottomLeft, CornerBottomRight);
            {
                // The gradient only varies vertically, so a one-unit-wide rectangle spanning the
                // frame's height is enough to place it. The first colour, the darker one, sits at
                // the top.
                RectangleF borderRect = new RectangleF(0, tiltedRect.Top, 1, tiltedRect.Height);
                LinearGradientBrush borderBrush = new LinearGradientBrush(borderRect, bottomColor,
                                                                          topColor, LinearGradientMode.Vertical);

                Blend brushBlend = new Blend();
                // The factor is the share of the second colour: the frame shades from dark to the
                // lighter grey over the top tenth and is the lighter grey below that.
                brushBlend.Positions = new[] { 0.0f, 0.1f, 1.0f };
                brushBlend.Factors = new[] { 0.0f, 1.0f, 1.0f };
                borderBrush.Blend = brushBlend;
                graphics.FillPath(borderBrush, temp);
                borderBrush.Dispose();
            }
            temp.Dispose();
            // now draw the background with the border
            temp = ControlExtensions.DrawRoundedBackground(graphics, innerRect, insideCornerRadius,
                                 CornerTopLeft, CornerTopRight, CornerBottomLeft, CornerBottomRight,
                                 BackColor, BackgroundBrush, TopColor, BottomColor, BackgroundImage, 
                                 BackgroundImageLayout, BorderColor, BorderStyle, BorderWidth, HighLightWidth, 
                                 HighLightOpacity, HighLightAngle);
            temp.Dispose();
            temp = new GraphicsPath();
            float cornerRadius2 = cornerRadius;
            ControlExtensions.AddRoundedRectangle(temp, outlineRect, cornerRadius2,
                CornerTopLeft, CornerTopRight, CornerBottomLeft, CornerBottomRight);

            // draw a highlight line inside the outer border line
            Pen pen = new Pen(Color.FromArgb(160, 255, 255, 255));
            pen.Width = outerBorderWidth;
            // Inset alignment keeps the stroke inside the outline rectangle, so the white line
            // lies just within the control's edge and is OuterBorderWidth wide.
            pen.Alignment = PenAlignment.Inset;
            graphics.DrawPath(pen, temp);
            pen.Dispose();
            temp.Dispose();
        }
        #endregion

        #region privates
        private int MinPadding
        {
            get
            {
                Padding padding = Padding;
                // The smallest of the four sides. Padding of 12 left, 8 top, 12 right and 10
                // bottom gives 8.
                return Math.Min(padding.Left, Math.Min(Padding.Right, Math.Min(Padding.Top, Padding.Bottom)));
            }
        }
        #endregion
    }
}
