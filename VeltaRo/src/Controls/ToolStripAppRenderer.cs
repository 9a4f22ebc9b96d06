/*
 * Paints ToolStripApp strips: an outline border, two-tone separator lines and a background that is
 * either a solid fill or a gradient. Every override reads its colours, border width and
 * FullSizeSeparators flag from the ToolStripApp held in _toolStrip, which the constructor fills by
 * calling Initialize, so that must happen before any painting. Drop-downs, menu strips and status
 * strips get their background from the base renderer instead. The gradient splits the strip into a
 * begin band and an end band, with an optional solid middle colour between them; ToolStripApp's
 * property setters call Invalidate, which brings painting back here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace VeltaRo.Controls
{
    /// <summary>
    /// Renderer for the application's toolstrips. These have a continuous background gradient,
    /// a border and defined separator styling.
    /// </summary>
    public class ToolStripAppRenderer : ToolStripRenderer
    {
        #region Instance variables

        // The toolstrip we're rendering for
        protected ToolStripApp _toolStrip;

        // ==================================================

        #endregion

        #region Constructor

        // ==================================================

        /// <summary>
        /// A renderer for the given toolstrip. Mono's ToolStrip does not call Initialize when its
        /// renderer is set, so the toolstrip hands itself over here.
        /// </summary>
        internal ToolStripAppRenderer(ToolStripApp toolStrip)
        {
            // Without this call _toolStrip stays null, and every override that reads ToolStrip
            // properties would throw a NullReferenceException.
            Initialize(toolStrip);
        }

        /// <summary>
        /// Initializes the renderer with the toolstrip we're rendering for. Will check
        /// that the toolstrip is of the correct type.
        /// </summary>
        /// <param name="toolStrip">The toolstrip we're rendering for.</param>
        protected override void Initialize(ToolStrip toolStrip)
        {
            // The is test is also false for null, so a null toolstrip raises the
            // ApplicationException rather than reaching the cast.
            if (!(toolStrip is ToolStripApp))
            {
                throw new ApplicationException("ToolStripAppRenderer requires ToolStripApp");
            }

            // Keeping the cast result lets later overrides read ToolStripApp's appearance
            // properties without casting again each time.
            _toolStrip = (ToolStripApp)toolStrip;

            // The field is assigned first, so the base class is only initialized for a toolstrip
            // that passed the type check.
            base.Initialize(toolStrip);
        }

        // ==================================================

        /// <summary>
        /// Gets the toolstrip that we're rendering for.
        /// </summary>
        protected ToolStripApp ToolStrip
        {
            get { return _toolStrip; }
        }

        // ==================================================

        #endregion

        #region Border rendering

        // ==================================================

        /// <summary>
        /// Renders the border for the toolstrip.
        /// </summary>
        /// <param name="e">The ToolStrip render event arguments.</param>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            ToolStrip toolstrip = e.ToolStrip;
            Graphics graphics = e.Graphics;

            // Only draw borders if the border width is non-zero
            if (ToolStrip.BorderWidth > 0.0f)
            {
                // Bounds are in the strip's own coordinates, starting at the origin and covering
                // its full size.
                Rectangle fillRect = new Rectangle(Point.Empty, toolstrip.Size);

                using (Pen borderPen = new Pen(ToolStrip.BorderColor))
                {
                    borderPen.Width = ToolStrip.BorderWidth;
                    // With a one-pixel pen, DrawRectangle covers width plus one by height plus one
                    // pixels, so subtracting one keeps the right and bottom edges inside: a 200x25
                    // strip is outlined from (0,0) to (199,24).
                    graphics.DrawRectangle(borderPen,
                            fillRect.Left, fillRect.Top,
                            fillRect.Width - 1, fillRect.Height - 1);
                }
            }
        }

        // ==================================================

        #endregion

        #region Separator rendering

        // ==================================================

        /// <summary>
        /// Renders the separator.
        /// </summary>
        /// <param name="e">The ToolStrip render event arguments.</param>
        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            // The item is drawn in its own coordinate space, so the bounds start at Point.Empty
            // with the item's size.
            RenderSeparatorItem(e.Graphics, e.Item, new Rectangle(Point.Empty, e.Item.Size), e.Vertical);
        }

        /// <summary>
        /// Renders the separator with the given parameters.
        /// </summary>
        /// <param name="graphics">The graphics context.</param>
        /// <param name="item">The ToolStrip item.</param>
        /// <param name="bounds">The item bounds.</param>
        /// <param name="vertical">The orientation of the separator.</param>
        private void RenderSeparatorItem(Graphics graphics,
                   ToolStripItem item, Rectangle bounds, bool vertical)
        {
            Color darkColor = ToolStrip.SeparatorDark;
            Color lightColor = ToolStrip.SeparatorLight;

            // These pens are not in using blocks; the finally block at the end of this method
            // disposes both.
            Pen darkPen = new Pen(darkColor);
            Pen lightPen = new Pen(lightColor);

            // When the item is not a ToolStripSeparator, all bounds adjustments below are skipped,
            // and a horizontal line gets both the dark and the light stroke.
            bool separator = (item is ToolStripSeparator);
            // Marks a horizontal separator whose parent is not a ToolStripDropDownMenu; it decides
            // whether the ends are trimmed and whether the light line is drawn.
            bool toplevel = false;

            if (separator == true)
            {
                if (true == vertical)
                {
                    if (!(item.IsOnDropDown) && !ToolStrip.FullSizeSeparators)
                    {
                        bounds.Y += 3;
                        // Math.Max keeps the height from going negative on items shorter than six
                        // pixels, e.g. height 4 becomes 0 rather than -2.
                        bounds.Height = Math.Max(0, bounds.Height - 6);
                    }
                }
                else
                {
                    // The as cast yields null when the parent is any other kind of strip, which
                    // sends the separator to the top-level branch.
                    ToolStripDropDownMenu dropDown = item.GetCurrentParent() as ToolStripDropDownMenu;

                    // To horizontal separators
                    if (dropDown != null)
                    {
                        if (!ToolStrip.FullSizeSeparators)
                        {
                            if (dropDown.RightToLeft == RightToLeft.No)
                            {
                                // In a left-to-right menu the line starts two pixels before the
                                // left padding and runs to the menu's right edge: with
                                // Padding.Left 30 and width 150, X becomes 28 and Width 122.
                                bounds.X += dropDown.Padding.Left - 2;
                                bounds.Width = dropDown.Width - bounds.X;
                            }
                            else
                            {
                                // Right-to-left mirrors this: the line starts two pixels in and
                                // stops at the right padding.
                                bounds.X += 2;
                                bounds.Width = dropDown.Width - (bounds.X + dropDown.Padding.Right);
                            }
                        }
                    }
                    else
                    {
                        toplevel = true;
                    }
                }
            }

            try
            {
                if (vertical == true)
                {
                    if (!(ToolStrip.FullSizeSeparators))
                    {
                        // Vertical trimming stacks with the earlier one: a 25-pixel-high strip
                        // separator becomes 19 high at Y 3, then 15 high at Y 5 here.
                        if (bounds.Height >= 4)
                        {
                            bounds.Inflate(0, -2);
                        }
                    }

                    bool rightToLeft = (item.RightToLeft == RightToLeft.Yes);

                    // Swapping the pens mirrors the dark-then-light order for right-to-left items.
                    Pen pen1 = (rightToLeft) ? lightPen : darkPen;
                    Pen pen2 = (rightToLeft) ? darkPen : lightPen;

                    // The dark line sits at the horizontal centre and the light line one pixel
                    // right and one pixel lower, e.g. width 6 gives lines at x 3 and x 4.
                    int startX = bounds.Width / 2;
                    graphics.DrawLine(pen1, startX, bounds.Top, startX,
                            bounds.Bottom - 1);

                    startX += 1;
                    graphics.DrawLine(pen2, startX, bounds.Top + 1, startX,
                            bounds.Bottom);
                }
                else
                {
                    if (!(ToolStrip.FullSizeSeparators))
                    {
                        // Only top-level horizontal separators at least four pixels wide lose two
                        // pixels at each end.
                        if (toplevel && (bounds.Width >= 4))
                        {
                            bounds.Inflate(-2, 0);
                        }
                    }
                    // A 7-pixel-high item draws the dark line at y 3 and, when drawn, the light
                    // line at y 4.
                    int startY = bounds.Height / 2;

                    graphics.DrawLine(darkPen, bounds.Left, startY, bounds.Right - 1, startY);

                    // Separators inside drop-down menus get only the dark line; top-level
                    // separators and non-separator items also get the light line.
                    if (!(separator) || toplevel)
                    {
                        startY += 1;
                        graphics.DrawLine(lightPen, bounds.Left + 1, startY, bounds.Right - 1, startY);
                    }
                }
            }
            finally
            {
                // Disposing in finally frees both pens even when a draw call throws.
                if (darkPen != null) { darkPen.Dispose(); }
                if (lightPen != null) { lightPen.Dispose(); }
            }
        }

        // ==================================================

        #endregion

        #region Background rendering

        // ==================================================

        /// <summary>
        /// Renders the background for the tool strip item.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            ToolStrip toolStrip = e.ToolStrip;
            // Starts true and is cleared only for a plain strip, so every other strip type is
            // handed to the base renderer.
            bool skipRender = true;

            if (!(toolStrip is ToolStripDropDown)
                    && !(toolStrip is MenuStrip)
                    && !(toolStrip is StatusStrip))
            {
                skipRender = false;
            }

            // Drop downs, menus and status strips are drawn by the base renderer.
            if (skipRender)
            {
                base.OnRenderToolStripBackground(e);
                return;
            }

            Graphics graphics = e.Graphics;
            Rectangle bounds = new Rectangle(Point.Empty, e.ToolStrip.Size);

            Color backStart = ToolStrip.BackgroundColorStart;
            Color backMiddle = ToolStrip.BackgroundColorMiddle;
            Color backEnd = ToolStrip.BackgroundColorEnd;

            // Whole thing is a consistant colour style
            if (backStart == backMiddle && backStart == backEnd)
            {
                // When all three colours are equal and transparent nothing is filled, leaving
                // whatever is behind the strip visible.
                if (backStart != Color.Transparent)
                {
                    using (Brush brush = new SolidBrush(backStart))
                        graphics.FillRectangle(brush, bounds);
                }
            }
            else
            {
                // A horizontal strip gets a top-to-bottom gradient and a vertical strip a
                // left-to-right one, so colours always change across the strip's short side.
                LinearGradientMode mode = ((toolStrip.Orientation == Orientation.Horizontal) ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);
                // Each of the begin and end bands is 12 pixels deep when a middle colour is set.
                int gradWidth = 12;

                FillWithDoubleGradient(backStart, backMiddle, backEnd,
                        e.Graphics, bounds, gradWidth, gradWidth,
                        mode, false);
            }
        }


        /// <summary>
        /// Fills the area with a double gradient.
        /// </summary>
        /// <param name="beginColor">The start color.</param>
        /// <param name="middleColor">The middle color.</param>
        /// <param name="endColor">The end color.</param>
        /// <param name="g">The graphics context.</param>
        /// <param name="bounds">The bounds of the background.</param>
        /// <param name="firstGradientWidth">First width of the gradient.</param>
        /// <param name="secondGradientWidth">Second width of the gradient.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="flipHorizontal">if set to <c>true</c> [flip horizontal].</param>
        private void FillWithDoubleGradient(Color beginColor, Color middleColor,
            Color endColor, Graphics g, Rectangle bounds, int firstGradientWidth,
            int secondGradientWidth, LinearGradientMode mode, bool flipHorizontal)
        {
            // LinearGradientBrush throws for a rectangle with zero width or height, so empty
            // bounds return before any brush is made.
            if (bounds.Width == 0 || bounds.Height == 0)
                return;

            Rectangle endRectangle = bounds;
            Rectangle beginRectangle = bounds;
            bool useThreeColorGradient = false;
            // Only Color.Empty counts as no middle colour; Color.Transparent is treated as a real
            // middle colour.
            bool hasMiddleColor = (middleColor != Color.Empty);

            if (mode == LinearGradientMode.Horizontal)
            {
                if (flipHorizontal)
                {
                    Color temp = endColor;
                    endColor = beginColor;
                    beginColor = temp;
                }

                if (hasMiddleColor)
                {
                    beginRectangle.Width = firstGradientWidth;
                    endRectangle.Width = secondGradientWidth + 1;     // +1 to overlap with the other gradient rect in case theres a pixel gap
                    // The three-colour fill is used only if the bands fit without meeting: 30 wide
                    // with 12 and 12 gives true, while 20 wide falls back to one begin-to-end
                    // gradient and ignores the middle colour.
                    useThreeColorGradient = (bounds.Width > (firstGradientWidth + secondGradientWidth));
                }
                else
                {
                    beginRectangle.Width = bounds.Width / 2;
                    endRectangle.Width = bounds.Width - beginRectangle.Width;
                }
                // Aligns the end band to the far edge of the bounds.
                endRectangle.X = bounds.Right - endRectangle.Width;
            }
            else
            {
                if (hasMiddleColor)
                {
                    beginRectangle.Height = firstGradientWidth;
                    endRectangle.Height = secondGradientWidth + 1;
                    // A 25-pixel-high strip with 12 and 12 qualifies, since 25 exceeds 24.
                    useThreeColorGradient = (bounds.Height > (firstGradientWidth + secondGradientWidth));
                }
                else
                {
                    beginRectangle.Height = bounds.Height / 2;
                    endRectangle.Height = bounds.Height - beginRectangle.Height;
                }
                endRectangle.Y = bounds.Bottom - endRectangle.Height;

            }

            if (useThreeColorGradient)
            {
                // The solid middle fill goes first so both gradient bands paint over it.
                using (Brush b = new SolidBrush(middleColor))
                {
                    g.FillRectangle(b, bounds);
                }

                using (LinearGradientBrush
                            brush = new LinearGradientBrush(beginRectangle,
                            beginColor, middleColor, mode))
                {
                    g.FillRectangle(brush, beginRectangle);
                }

                // The brush is built on the untrimmed end band, then the fill is shifted one pixel
                // inward; for the 25-pixel strip the begin band covers rows 0 to 11, the end fill
                // rows 13 to 24, and row 12 keeps the solid middle colour.
                using (LinearGradientBrush
                            brush = new LinearGradientBrush(endRectangle,
                            middleColor, endColor, mode))
                {
                    if (mode == LinearGradientMode.Horizontal)
                    {
                        endRectangle.X += 1;
                        endRectangle.Width -= 1;
                    }
                    else
                    {
                        endRectangle.Y += 1;
                        endRectangle.Height -= 1;
                    }

                    g.FillRectangle(brush, endRectangle);
                }
            }
            else
            {
                // Used when there is no middle colour or the strip is too small for both bands:
                // one gradient from begin to end across the whole bounds.
                using (LinearGradientBrush
                            brush = new LinearGradientBrush(bounds, beginColor,
                            endColor, mode))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
        }

        // ==================================================
        
        #endregion
    }
}
