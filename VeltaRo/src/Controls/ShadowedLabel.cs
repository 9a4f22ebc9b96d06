/*
 * Label that paints its text over an offset, semi-transparent shadow, can resize the font so the
 * text fills its bounds, and can keep itself horizontally centred in its parent. OnPaint works out
 * the font, then hands the text, alignment, brushes and offset to DrawShadowedText. For centring,
 * the current parent's Resize event is hooked, and the label is repositioned whenever the parent,
 * its own location or its own size changes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace VeltaRo.Controls
{
    public class ShadowedLabel : Label
    {
        private PointF _shadowOffset = new PointF(2.0f, 2.0f);
        /// <summary>
        /// Black at alpha 128, about half transparent.
        /// </summary>
        private Color _shadowColor = Color.FromArgb(128, Color.Black);
		/// <summary>
		/// Auto-fit font sizes are whole multiples of this step.
		/// </summary>
		private float _resizeInterval = 4.0f;
        private bool _autoCentreInParent;
        private bool _autoFitText;
        /// <summary>
        /// Font built by auto-fit, kept across paints and replaced only when the fitted size
        /// changes, so repaints at the same size create no new Font.
        /// </summary>
        private Font _autoFitFont;
        private Control _parent;

		[DefaultValue(false), Category("Layout"), Description("If true, the control positions itself in the centre of its parent")]
        public bool AutoCentreInParent {
            get { return _autoCentreInParent; }
            set {
                if (AutoCentreInParent != value) {
                    _autoCentreInParent = value;
                    RepositionInParent();
                }
            }
        }

        [DefaultValue(false), Category("Layout"), Description("If true, the text is resized to fit the control bounds")]
        public bool AutoFitText {
            get { return _autoFitText; }
            set {
                if (AutoFitText != value) {
                    _autoFitText = value;
                    Invalidate();
                }
            }
        }

		[TypeConverter(typeof(TypeConverterPointF)), Category("Appearance"), Description("The offset of the shadow from the text")]
        public PointF ShadowOffset {
            get { return _shadowOffset; }
            set {
                if (ShadowOffset != value) {
                    _shadowOffset = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The colour of the shadow")]
        public Color ShadowColor {
            get { return _shadowColor; }
            set {
                if (ShadowColor != value) {
                    _shadowColor = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            string text = Text;
            // Empty text skips all drawing.
            if (text.Length > 0) {
                Font font = Font;

                // Auto-fit text to control
                if (!AutoSize && AutoFitText) {
                    // Calculate appropriate font size
                    int cw = Width;
                    int ch = Height;
                    // The current size is scaled by how much room the text has. With 200 x 50
                    // bounds and text measuring 100 x 20 at 12pt, the width allows 24 and the
                    // height 30, and the smaller value, 24, is kept so the text fits both ways.
                    SizeF textSize = g.MeasureString(text, font);
                    float w = (float)Math.Floor(cw / textSize.Width * font.Size);
                    float h = (float)Math.Floor(ch / textSize.Height * font.Size);
                    float newSize = w < h ? w : h;
                    // With a step of 4, a size of 39 becomes 36. If the bounds leave room for less
                    // than one step, the size is one step.
                    newSize = Math.Max(_resizeInterval, (float)Math.Floor(newSize / _resizeInterval) * _resizeInterval);
                    // A new Font is made only when the size changes, and the previous one is
                    // disposed first because it is no longer used.
                    if (_autoFitFont == null || _autoFitFont.Size != newSize) {
                        if (_autoFitFont != null) _autoFitFont.Dispose();
                        _autoFitFont = new Font(font.FontFamily, newSize, font.Style, font.Unit);
                    }
                    font = _autoFitFont;
                }

                // Brushes are created for each paint and disposed by the using blocks once drawing
                // is done.
                using (Brush textBrush = new SolidBrush(ForeColor))
                using (Brush shadowBrush = new SolidBrush(ShadowColor))
                    this.DrawShadowedText(g, TextAlign, AutoSize, text, font, textBrush, shadowBrush, ShadowOffset, true);
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Parent already holds the new value here, so _parent supplies the old one to unhook
            // before the new parent is hooked.
            if (_parent != Parent) {
                if (_parent != null) {
                    HookParent(false);
                }
                _parent = Parent;
                if (_parent != null) {
                    HookParent(true);
                }
                RepositionInParent();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            RepositionInParent();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RepositionInParent();
        }

        private void HookParent(bool hook) {
            if (hook) {
                _parent.Resize += new EventHandler(_parent_Resize);
            } else {
                _parent.Resize -= new EventHandler(_parent_Resize);
            }
        }

        private void RepositionInParent() {
            // Reposition in parent, if requested
            if (!DesignMode && _autoCentreInParent && _parent != null) {
                // Runs only outside the designer, with centring on and a known parent.
                int parentWidth = _parent.Width;
                int parentHeight = _parent.Height;
                // Only Left is centred and Top stays; a 100-pixel label in a 301-pixel parent goes
                // to Left 100, since the odd leftover rounds down.
                int l = (parentWidth - Width) / 2;
                int t = Top;
                Point location = new Point(l, t);
                // Setting Location calls back here through OnLocationChanged; this check ends that
                // loop once the label is in place.
                if (Location != location) {
                    Location = location;
                }
            }
        }

        private void _parent_Resize(object sender, EventArgs e) {
            RepositionInParent();
        }
    }
}
