/*
 * Static extension helpers for painting controls and placing forms. The rounded background is
 * built by AddRoundedRectangle, which also gives the border and highlight their shape. For each, a
 * clone of the outer path gets a second figure inset by GetInnerRect, so that only the band
 * between the two figures is filled. Text helpers turn a ContentAlignment into StringFormat
 * alignments and always draw the shadow before the main text, so the text covers it. The form
 * helpers apply a saved size before clamping the location into the working area, and apply a saved
 * window state unless it is minimized.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VeltaRo.Controls
{
    /// <summary>
    /// Provides helper methods for drawing
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Adds a rounded rectangle path to a graphics path
        /// </summary>
        /// <param name="graphicsPath">Graphics path to add the rounded rectangle to</param>
        /// <param name="rect">Rectangle coordinates</param>
        /// <param name="cornerRadius">Radius of a corner</param>
        public static void AddRoundedRectangle(this GraphicsPath graphicsPath, RectangleF rect, float cornerRadius)
        {
            // Delegates with all four corner flags set, so every corner gets an arc of the given
            // radius.
            AddRoundedRectangle(graphicsPath, rect, cornerRadius, true, true, true, true);
        }

        /// <summary>
        /// Adds a rounded rectangle path to a graphics path
        /// </summary>
        /// <param name="graphicsPath">Graphics path to add the rounded rectangle to</param>
        /// <param name="rect">Rectangle coordinates</param>
        /// <param name="cornerRadius">Radius of a corner</param>
        /// <param name="topLeft">Whether to round the top left or not</param>
        /// <param name="topRight">Whether to round the top right or not</param>
        /// <param name="bottomLeft">Whether to round the bottom left or not</param>
        /// <param name="bottomRight">Whether to round the bottom right or not</param>
        public static void AddRoundedRectangle(this GraphicsPath graphicsPath, RectangleF rect, float cornerRadius, bool topLeft, bool topRight, bool bottomLeft, bool bottomRight)
        {
            // Start the new figure
            graphicsPath.StartFigure();
            // Top left corner
            if (topLeft)
                graphicsPath.AddArc(rect.Left, rect.Top, cornerRadius * 2, cornerRadius * 2, -180, 90);
            // Top right corner
            if (topRight)
            {
                // Each arc sits in a square whose side is twice the radius. GraphicsPath joins
                // consecutive segments of one figure with a straight line, so the side between two
                // rounded corners needs no explicit AddLine. Only a square top-left corner needs
                // the top edge drawn from that sharp corner to where the top-right arc begins, at
                // Right minus the radius.
                if (!topLeft)
                    // Top side
                    graphicsPath.AddLine(new PointF(rect.Left, rect.Top), new PointF(rect.Right - cornerRadius, rect.Top));
                // Sweeping 90 degrees from -90 runs from the top of the arc to its right side.
                // With rect (0,0,99,39) and radius 5, the box is (89,0,10,10), so the arc starts
                // at (94,0) and ends at (99,5).
                graphicsPath.AddArc(rect.Right - cornerRadius * 2, rect.Top, cornerRadius * 2, cornerRadius * 2, -90, 90);
            }
            else if (topLeft)
                // Top side
                graphicsPath.AddLine(new PointF(rect.Left + cornerRadius, rect.Top), new PointF(rect.Right, rect.Top));
            else
                // Top side (no rounded corners)
                graphicsPath.AddLine(new PointF(rect.Left, rect.Top), new PointF(rect.Right, rect.Top));
            // Bottom right corner
            if (bottomRight)
            {
                // A square top-right corner leaves the path at (Right, Top), so the right side
                // runs down to where the bottom-right arc begins.
                if (!topRight)
                    // Right side
                    graphicsPath.AddLine(new PointF(rect.Right, rect.Top), new PointF(rect.Right, rect.Bottom - cornerRadius));
                // Starting at 0 degrees and sweeping 90 goes from the right middle of the box to
                // its bottom. That leaves the path at (Right minus radius, Bottom), where the
                // bottom side continues.
                graphicsPath.AddArc(rect.Right - cornerRadius * 2, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            }
            else if (topRight)
                // Right side
                graphicsPath.AddLine(new PointF(rect.Right, rect.Top + cornerRadius), new PointF(rect.Right, rect.Bottom));
            else
                // Right side (no rounded corners)
                graphicsPath.AddLine(new PointF(rect.Right, rect.Top), new PointF(rect.Right, rect.Bottom));
            // Bottom left corner
            if (bottomLeft)
            {
                // A square bottom-right corner leaves the path at (Right, Bottom), so the bottom
                // side runs left to where the bottom-left arc begins.
                if (!bottomRight)
                    // Bottom side
                    graphicsPath.AddLine(new PointF(rect.Right, rect.Bottom), new PointF(rect.Left + cornerRadius, rect.Bottom));
                // The arc from 90 to 180 degrees ends at (Left, Bottom minus radius). No left side
                // is added, because CloseFigure draws the line back to the figure's first point:
                // (Left, Top plus radius) when the top-left is rounded, or (Left, Top) when it is
                // not.
                graphicsPath.AddArc(rect.Left, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            }
            else if (bottomRight)
                // Bottom side
                graphicsPath.AddLine(new PointF(rect.Right - cornerRadius, rect.Bottom), new PointF(rect.Left, rect.Bottom));
            else
                // Bottom side (no rounded corners)
                graphicsPath.AddLine(new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Bottom));

            // Close the figure
            graphicsPath.CloseFigure();
        }

        /// <summary>
        /// Draws a string with shadow
        /// </summary>
        /// <param name="graphics">Graphics context to draw onto</param>
        /// <param name="text">Text to draw</param>
        /// <param name="font">Font to use</param>
        /// <param name="brush">Brush to use</param>
        /// <param name="location">Location to draw</param>
        /// <param name="shadowBrush">Shadow brush</param>
        /// <param name="shadowOffset">Shadow offset</param>
        /// <param name="showShadow">Whether to show the shadow</param>
        public static void DrawStringWithShadow(this Graphics graphics, string text, Font font, Brush brush, PointF location, Brush shadowBrush, PointF shadowOffset, bool showShadow)
        {
            // Passes a fresh default StringFormat, so the text is laid out from the point with
            // near alignment. Unlike the rectangle overload, this path draws the shadow even when
            // the offset is zero.
            using (StringFormat stringFormat = new StringFormat())
                DrawStringWithShadow(graphics, text, font, brush, location, stringFormat, shadowBrush, shadowOffset, showShadow);
        }

        /// <summary>
        /// Draws a string with shadow
        /// </summary>
        /// <param name="graphics">Graphics context to draw onto</param>
        /// <param name="text">Text to draw</param>
        /// <param name="font">Font to use</param>
        /// <param name="brush">Brush to use</param>
        /// <param name="location">Location to draw</param>
        /// <param name="stringFormat">Format to draw string with</param>
        /// <param name="shadowBrush">Shadow brush</param>
        /// <param name="shadowOffset">Shadow offset</param>
        /// <param name="showShadow">Whether to show the shadow</param>
        public static void DrawStringWithShadow(this Graphics graphics, string text, Font font, Brush brush, PointF location, StringFormat stringFormat, Brush shadowBrush, PointF shadowOffset, bool showShadow)
        {
            // First draw the text shadow
            if (showShadow)
            {
                // The shadow is the same text shifted by the offset. Text at (10,5) with offset
                // (1,1) casts its shadow at (11,6).
                PointF shadowPosition = new PointF(location.X + shadowOffset.X, location.Y + shadowOffset.Y);
                graphics.DrawString(text, font, shadowBrush, shadowPosition, stringFormat);
            }
            // Now draw the text
            graphics.DrawString(text, font, brush, location, stringFormat);
        }

        /// <summary>
        /// Draws a string with shadow
        /// </summary>
        /// <param name="graphics">Graphics context to draw onto</param>
        /// <param name="text">Text to draw</param>
        /// <param name="font">Font to use</param>
        /// <param name="brush">Brush to use</param>
        /// <param name="rect">Rectangle to draw within</param>
        /// <param name="stringFormat">Format to draw string with</param>
        /// <param name="shadowBrush">Shadow brush</param>
        /// <param name="shadowOffset">Shadow offset</param>
        /// <param name="showShadow">Whether to show the shadow</param>
        public static void DrawStringWithShadow(this Graphics graphics, string text, Font font, Brush brush, RectangleF rect, StringFormat stringFormat, Brush shadowBrush, PointF shadowOffset, bool showShadow)
        {
            // First draw the text shadow
            if (showShadow)
            {
                // A zero offset would put the shadow exactly under the text, where the main draw
                // would cover it completely, so that draw is skipped.
                if (shadowOffset.X != 0 || shadowOffset.Y != 0)
                {
                    RectangleF shadowRect = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height);
                    // Offset moves only the local copy, which leaves rect in place for the main
                    // text.
                    shadowRect.Offset(shadowOffset);
                    graphics.DrawString(text, font, shadowBrush, shadowRect, stringFormat);
                }
            }
            // Now draw the text
            graphics.DrawString(text, font, brush, rect, stringFormat);
        }

        /// <summary>
        /// Draws round rect background
        /// </summary>
        /// <param name="control">Control to draw the background</param>
        /// <param name="graphics">Graphics object to draw onto</param>
        /// <param name="cornerRadius">The size of the corner radius</param>
        /// <param name="cornerTopLeft">Show the top left corner rounded</param>
        /// <param name="cornerTopRight">Show the top right corner rounded</param>
        /// <param name="cornerBottomLeft">Show the bottom left corner rounded</param>
        /// <param name="cornerBottomRight">Show the bottom right corner rounded</param>
        /// <param name="backColor">The background color</param>
        /// <param name="backgroundBrush">The background brush (null otherwise)</param>
        /// <param name="topColor">The color at the top end of the background</param>
        /// <param name="bottomColor">The color at the bottom end of the background</param>
        /// <param name="backgroundImage">The background image</param>
        /// <param name="backgroundImageLayout">How the background image should be fitted to the button</param>
        /// <param name="borderColor">The border color</param>
        /// <param name="borderStyle">The border style</param>
        /// <param name="borderWidth">The border width</param>
        /// <param name="highLightWidth">The height of the highlight part</param>
        /// <param name="highLightOpacity">The opacity of the highlight</param>
        /// <param name="highLightAngle">The angle of the highlight</param>
        public static GraphicsPath DrawRoundedBackground(this Control control, Graphics graphics, float cornerRadius, bool cornerTopLeft, bool cornerTopRight, bool cornerBottomLeft, bool cornerBottomRight, Color backColor, Brush backgroundBrush, Color topColor, Color bottomColor, Image backgroundImage, ImageLayout backgroundImageLayout, Color borderColor, BorderStyle borderStyle, float borderWidth, float highLightWidth, int highLightOpacity, float highLightAngle)
        {
            // The rectangle starts at the origin and uses the control's Width and Height. The
            // caller gets the outer path built by the Graphics overload.
            return DrawRoundedBackground(graphics, new RectangleF(0, 0, control.Width, control.Height), cornerRadius, cornerTopLeft, cornerTopRight, cornerBottomLeft, cornerBottomRight, backColor, backgroundBrush, topColor, bottomColor, backgroundImage, backgroundImageLayout, borderColor, borderStyle, borderWidth, highLightWidth, highLightOpacity, highLightAngle);
        }

        /// <summary>
        /// Draws round rect background
        /// </summary>
        /// <param name="graphics">Graphics object to draw onto</param>
        /// <param name="rect">Rectangle to bind</param>
        /// <param name="cornerRadius">The size of the corner radius</param>
        /// <param name="cornerTopLeft">Show the top left corner rounded</param>
        /// <param name="cornerTopRight">Show the top right corner rounded</param>
        /// <param name="cornerBottomLeft">Show the bottom left corner rounded</param>
        /// <param name="cornerBottomRight">Show the bottom right corner rounded</param>
        /// <param name="backColor">The background color</param>
        /// <param name="backgroundBrush">The background brush (null otherwise)</param>
        /// <param name="topColor">The color at the top end of the background</param>
        /// <param name="bottomColor">The color at the bottom end of the background</param>
        /// <param name="backgroundImage">The background image</param>
        /// <param name="backgroundImageLayout">How the background image should be fitted to the button</param>
        /// <param name="borderColor">The border color</param>
        /// <param name="borderStyle">The border style</param>
        /// <param name="borderWidth">The border width</param>
        /// <param name="highLightWidth">The height of the highlight part</param>
        /// <param name="highLightOpacity">The opacity of the highlight</param>
        /// <param name="highLightAngle">The angle of the highlight</param>
        public static GraphicsPath DrawRoundedBackground(this Graphics graphics, RectangleF rect, float cornerRadius, bool cornerTopLeft, bool cornerTopRight, bool cornerBottomLeft, bool cornerBottomRight, Color backColor, Brush backgroundBrush, Color topColor, Color bottomColor, Image backgroundImage, ImageLayout backgroundImageLayout, Color borderColor, BorderStyle borderStyle, float borderWidth, float highLightWidth, int highLightOpacity, float highLightAngle)
        {
            // Create graphics path for rounded rect background
            GraphicsPath graphicsPath = new GraphicsPath();

            // Setup fill rect
            RectangleF fillRectangle = new RectangleF(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

            // Add round rect to the back path
            graphicsPath.AddRoundedRectangle(fillRectangle, cornerRadius, cornerTopLeft, cornerTopRight, cornerBottomLeft, cornerBottomRight);

            // Get the control dimensions
            float width = rect.Width;
            // The fill rectangle above is one pixel narrower and shorter than rect, so a path edge
            // at Right or Bottom lands on the last pixel column and row; a 100 by 40 rect gives
            // (0,0,99,39). Width and height here keep the full size and drive the image layout and
            // the highlight span.
            float height = rect.Height;

            // Draw the background
            Brush background = backgroundBrush;
            // A supplied brush takes precedence over both the gradient colours and backColor.
            if (background == null)
            {
                // A gradient is chosen when either end colour is neither Transparent nor Empty, so
                // one set colour fades towards whatever the other end holds. backColor is used
                // only when both ends are unset.
                if ((topColor != Color.Transparent && topColor != Color.Empty) || (bottomColor != Color.Transparent && bottomColor != Color.Empty))
                {
                    // Setup the gradient brush
                    LinearGradientBrush linearGradientBrush = new LinearGradientBrush(fillRectangle, topColor, bottomColor, 90f);
                    // At 90 degrees the gradient runs from topColor along the top of the fill
                    // rectangle to bottomColor along its bottom.
                    background = linearGradientBrush;
                }
                else if (backColor != Color.Empty)
                    background = new SolidBrush(backColor);
            }
            // With no brush, no gradient colours and an Empty backColor, nothing is filled, and
            // whatever is already on the surface shows through.
            if (background != null)
                graphics.FillPath(background, graphicsPath);
            // A brush made here is released here; a supplied one stays the caller's.
            if (background != null && background != backgroundBrush)
                background.Dispose();

            // Draw background image
            if (backgroundImage != null)
            {
                // Draw the background image
                if (backgroundImageLayout == ImageLayout.Tile)
                {
                    // Draw a tiled image
                    TextureBrush textureBrush = new TextureBrush(backgroundImage, System.Drawing.Drawing2D.WrapMode.Tile);
                    // The tiling TextureBrush repeats the image from the surface origin, and
                    // FillPath clips it to the rounded shape.
                    graphics.FillPath(textureBrush, graphicsPath);
                    textureBrush.Dispose();
                }
                else
                {
                    // Get the background image dimensions
                    int bgWidth = backgroundImage.Width;
                    // The remaining layouts compute bgRect from these pixel sizes and the full
                    // width and height, then draw with DrawImage rather than through the path.
                    int bgHeight = backgroundImage.Height;
                    // Setup background image display rect
                    RectangleF bgRect = RectangleF.Empty;
                    // bgRect starts Empty only to satisfy definite assignment, since every
                    // ImageLayout other than Tile has a case below.
                    switch (backgroundImageLayout)
                    {
                        case ImageLayout.Center:
                            // A 20 by 20 image in a 100 by 40 area lands at (40,10). An image
                            // larger than the area gets negative offsets, so it overhangs evenly
                            // on both sides.
                            bgRect = new RectangleF((width - bgWidth) / 2, (height - bgHeight) / 2, bgWidth, bgHeight);
                            break;
                        case ImageLayout.None:
                            // The image keeps its own size at the origin, and any part beyond the
                            // area is simply drawn past it.
                            bgRect = new RectangleF(0, 0, bgWidth, bgHeight);
                            break;
                        case ImageLayout.Stretch:
                            // The image is scaled to the full area, ignoring its aspect ratio.
                            bgRect = new RectangleF(0, 0, width, height);
                            break;
                        case ImageLayout.Zoom:
                            // Zoom compares aspect ratios. An area proportionally wider than the
                            // image fits the image to the full height; otherwise it fits the full
                            // width. Either way the image is centred on the other axis.
                            float widthRatio = (float)width / (float)height;
                            float bgRatio = (float)bgWidth / (float)bgHeight;
                            if (widthRatio >= bgRatio)
                            {
                                float bgImageWidth = height * bgRatio;
                                // For a 100 by 40 area and a 50 by 50 image, the ratios are 2.5
                                // and 1. The image width becomes 40 * 1 = 40, and x = (100 - 40) /
                                // 2 = 30, giving (30,0,40,40).
                                bgRect = new RectangleF((width - bgImageWidth) / 2, 0, bgImageWidth, height);
                            }
                            else
                            {
                                float bgImageHeight = width / bgRatio;
                                // For a 40 by 100 area and a 100 by 50 image, 0.4 is below 2. The
                                // image height becomes 40 / 2 = 20, and y = (100 - 20) / 2 = 40,
                                // giving (0,40,40,20).
                                bgRect = new RectangleF(0, (height - bgImageHeight) / 2, width, bgImageHeight);
                            }
                            break;
                    }

                    // Draw the background image    
                    graphics.DrawImage(backgroundImage, bgRect);
                }
            }

            // Draw border
            if (borderColor != Color.Transparent && borderStyle != BorderStyle.None && borderWidth > 0)
            {
                // The clone holds the outer figure and receives a second, inset figure. A new
                // GraphicsPath fills with the alternate rule, so the area covered by both figures
                // is left out and only the ring between them is painted.
                GraphicsPath borderPath = (GraphicsPath)graphicsPath.Clone();
                // GetInnerRect insets by the width plus one pixel per side. A (0,0,99,39) fill
                // rectangle with width 2 gives (3,3,93,33), which leaves a 3-pixel ring.
                RectangleF borderRect = fillRectangle.GetInnerRect(borderWidth);
                // The inner figure reuses the same radius and corner flags, so its corners are
                // rounded on the same sides as the outer figure.
                borderPath.AddRoundedRectangle(borderRect, cornerRadius, cornerTopLeft, cornerTopRight, cornerBottomLeft, cornerBottomRight);
                // Every BorderStyle other than None gets this same solid ring.
                Brush borderBrush = new SolidBrush(borderColor);
                graphics.FillPath(borderBrush, borderPath);
                borderBrush.Dispose();
                borderPath.Dispose();
            }

            // Draw the highlight
            if (highLightWidth > 0 && highLightOpacity > 0)
            {
                // The highlight uses the same two-figure band, inset by highLightWidth, so the
                // gradient covers only a rim of highLightWidth plus one pixel around the edge.
                GraphicsPath highlightPath = (GraphicsPath)graphicsPath.Clone();
                RectangleF ellipseRect = fillRectangle.GetInnerRect(highLightWidth);
                highlightPath.AddRoundedRectangle(ellipseRect, cornerRadius, cornerTopLeft, cornerTopRight, cornerBottomLeft, cornerBottomRight);
                // Make sure highlight gets across the entire button
                float gradientWidth = width - 1;
                // Unrotated, the gradient spans width minus one, the width of the fill rectangle.
                // When rotated, the span is lengthened so the ramp still reaches across the shape
                // along the tilted axis.
                if (highLightAngle != 0)
                {
                    // Find the angle opposite the widthRatio
                    float widthRatio = (float)System.Math.Atan((double)height / (double)width);
                    // Convert highlightAngle to radians
                    float highLightRads = (float)USBSpect.Maths.DegreesToRadians(System.Math.Abs(USBSpect.Maths.Constrain((double)highLightAngle, -90d, 90d)));
                    // The atan value is the diagonal's angle from the horizontal. The angle is
                    // passed through Constrain with -90 and 90 and made absolute before
                    // conversion, so its sign matters only for the rotation below. For 100 by 40,
                    // atan(0.4) is about 0.381. At 10 degrees (0.175) the width branch gives 99 /
                    // cos(0.175), about 100.5. At 45 degrees (0.785) the height branch gives 39 /
                    // cos(pi/2 - 0.785), about 55.2.
                    if (highLightRads <= widthRatio)
                        // Use the width of the button
                        gradientWidth = (float)((width - 1) / System.Math.Cos(highLightRads));
                    else
                        // Use the height of the button
                        gradientWidth = (float)((height - 1) / System.Math.Cos((System.Math.PI / 2) - highLightRads));
                }
                // The ramp runs from the fill rectangle's location to (gradientWidth, 0), from
                // white to black at the same alpha. The brush repeats the ramp beyond that span.
                var hlBrush = new LinearGradientBrush(fillRectangle.Location, new PointF(gradientWidth, 0), Color.FromArgb(highLightOpacity, Color.White), Color.FromArgb(highLightOpacity, Color.Black));
                // RotateTransform turns the brush's gradient about the surface origin by the
                // signed angle, so negative angles tilt the ramp the other way.
                if (highLightAngle != 0)
                    hlBrush.RotateTransform(highLightAngle);
                graphics.FillPath(hlBrush, highlightPath);
                hlBrush.Dispose();
                highlightPath.Dispose();
            }

            // Returns only the outer rounded figure, without the border or highlight bands. Each
            // call creates a new path, which the caller then owns.
            return graphicsPath;
        }

        /// <summary>
        /// Gets the rect inside another rect based on a thickness
        /// </summary>
        /// <param name="rect">Outer rect</param>
        /// <param name="thickness">Thickness</param>
        /// <returns>An inner rectangle</returns>
        public static RectangleF GetInnerRect(this RectangleF rect, float thickness)
        {
            // Each side moves in by thickness plus one, so width and height shrink by twice that.
            // A thickness of 0 still trims one pixel per side: (0,0,99,39) becomes (1,1,97,37).
            return new RectangleF(rect.X + thickness + 1, rect.Y + thickness + 1, rect.Width - 2 * thickness - 2, rect.Height - 2 * thickness - 2);
        }

        /// <summary>
        /// Draws shadowed text
        /// </summary>
        /// <param name="control">Control to draw the text for</param>
        /// <param name="graphics">Graphics object to draw onto</param>
        /// <param name="textAlign">Alignment of the text</param>
        /// <param name="autoSize">Whether AutoSize mode is on</param>
        /// <param name="text">The text to draw</param>
        /// <param name="font">The label font</param>
        /// <param name="brush">Brush for the text</param>
        /// <param name="shadowBrush">Brush for the text shadow</param>
        /// <param name="shadowOffset">Text shadow offset</param>
        /// <param name="showShadow">Whether to display the text shadow</param>
        public static void DrawShadowedText(this Control control, Graphics graphics, ContentAlignment textAlign, bool autoSize, string text, Font font, Brush brush, Brush shadowBrush, PointF shadowOffset, bool showShadow)
        {
            // Use suitable alignment
            StringFormat stringFormat = new StringFormat();
            // In AutoSize mode the format keeps its defaults, because the text is drawn from the
            // origin rather than placed within the control's bounds.
            if (!autoSize)
                stringFormat.SetAlignment(textAlign);

            int width = control.Width;
            int height = control.Height;

            // Handle autosize
            if (autoSize)
            {
                // The point overload draws the shadow whenever showShadow is set, even with a zero
                // offset.
                graphics.DrawStringWithShadow(text, font, brush, new PointF(0, 0), stringFormat, shadowBrush, shadowOffset, showShadow);
            }
            else
            {
                RectangleF rect = new RectangleF(0, 0, width, height);
                // Within this rectangle the text wraps and aligns over the control's full Width
                // and Height, and a zero shadow offset draws no shadow.
                graphics.DrawStringWithShadow(text, font, brush, rect, stringFormat, shadowBrush, shadowOffset, showShadow);
            }
            stringFormat.Dispose();
        }

        /// <summary>
        /// Sets the StringFormat alignment based on the textAlign
        /// </summary>
        /// <param name="stringFormat">StringFormat to set the alignment of</param>
        /// <param name="textAlign">Alignment of the text</param>
        public static void SetAlignment(this StringFormat stringFormat, ContentAlignment textAlign)
        {
            // Each axis is mapped separately. BottomCenter gives Alignment Center and
            // LineAlignment Far.
            stringFormat.Alignment = textAlign.HorizontalAlignment();
            stringFormat.LineAlignment = textAlign.VerticalAlignment();
        }

        /// <summary>
        /// Gets the horizontal alignment for a ContentAlignment value
        /// </summary>
        /// <param name="textAlign">Specifies the content alignment to convert</param>
        /// <returns>The HorizontalAlignment value</returns>
        public static StringAlignment HorizontalAlignment(this ContentAlignment textAlign)
        {
            // Near is the default, which covers the three Left values and any value that is not
            // one of the nine single members.
            StringAlignment horizontalAlignment = StringAlignment.Near;
            switch (textAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.MiddleCenter:
                    // The Center column maps to Center regardless of row.
                    horizontalAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                case ContentAlignment.BottomRight:
                    // The Right column maps to Far regardless of row.
                    horizontalAlignment = StringAlignment.Far;
                    break;
            }

            return horizontalAlignment;
        }

        /// <summary>
        /// Gets the vertical alignment for a ContentAlignment value
        /// </summary>
        /// <param name="textAlign">Specifies the content alignment to convert</param>
        /// <returns>The VerticalAlignment value</returns>
        public static StringAlignment VerticalAlignment(this ContentAlignment textAlign)
        {
            // Near is both the default and the explicit Top result, so unmatched values also read
            // as top.
            StringAlignment verticalAlignment = StringAlignment.Near;
            switch (textAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    verticalAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.MiddleCenter:
                    // The Middle row maps to Center regardless of column.
                    verticalAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    // The Bottom row maps to Far regardless of column.
                    verticalAlignment = StringAlignment.Far;
                    break;
            }

            return verticalAlignment;
        }

        /// <summary>
        /// Sets the position of the form and makes sure it's within the current screen
        /// </summary>
        /// <param name="form">Form to set the position of</param>
        /// <param name="position">Position to move the form to</param>
        public static void InitialisePosition(this Form form, Rectangle position)
        {
            // Only set the position if the saved position is valid
            if (position != Rectangle.Empty)
            {
                // Rectangle.Empty means nothing was saved, and the form is left untouched. The
                // size is applied first because the bounds checks below read form.Width and
                // form.Height.
                form.Size = position.Size;
                // Keep the form to within the screen area
                // Get the position and screen location
                Point point = position.Location;
                // The working area excludes taskbars. It is taken for the screen holding the
                // largest part of the form where it currently is, not at the saved location.
                Rectangle screenRect = Screen.GetWorkingArea(form);
                // See if the form is too far right
                if (point.X + form.Width > screenRect.Left + screenRect.Width)
                    point.X = screenRect.Left + screenRect.Width - form.Width;
                // See if the form is too far left
                if (point.X < screenRect.Left)
                    point.X = screenRect.Left;
                // See if the form is too far down
                if (point.Y + form.Height > screenRect.Top + screenRect.Height)
                    point.Y = screenRect.Top + screenRect.Height - form.Height;
                // See if the form is too far up
                if (point.Y < screenRect.Top)
                    point.Y = screenRect.Top;
                // Right and bottom are corrected before left and top, so a form larger than the
                // working area keeps its left and top edges visible. With an area of
                // (0,0,1920,1040), an 800 by 600 form saved at (1500,900) moves to (1120,440).
                form.Location = point;
            }
        }

        /// <summary>
        /// Sets the window state for a form
        /// </summary>
        /// <param name="form">Form to set the window state of</param>
        /// <param name="windowState">Window state of the form</param>
        public static void InitialiseWindowState(this Form form, FormWindowState windowState)
        {
            // A saved Minimized state is ignored, so the form never opens minimized from it.
            // Normal and Maximized are applied as given.
            if (windowState != FormWindowState.Minimized) form.WindowState = windowState;
        }

    }
}
