/*
 * Panel that draws a rounded, gradient-filled background with a border and an optional highlight,
 * and can keep itself centred horizontally, vertically or both within its parent. Each appearance
 * property stores its value and calls Invalidate only on a real change. OnPaint passes the whole
 * set, together with the inherited BackgroundImage and its layout, to DrawRoundedBackground. For
 * centring, the current parent's Resize event is hooked, and changes to the parent, the panel's
 * location or its size all rerun RepositionInParent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace VeltaRo.Controls
{
    public class RoundedPanel : Panel
    {
        private float _cornerRadius = 4.0f;
        private Color _borderColor = Color.FromArgb(131, 138, 156);
        private float _borderWidth = 1.0f;
        private Color _topColor = Color.FromArgb(244, 245, 247);   // Top of the gradient
        private Color _bottomColor = Color.FromArgb(171, 174, 189);   // Bottom of the gradient
        private Color _roundedBackColor = Color.Empty;
        private BorderStyle _roundedBorderStyle;
        /// <summary>
        /// Held by reference only; nothing in this class disposes it, so whoever supplies the brush
        /// keeps ownership of it.
        /// </summary>
        private Brush _backgroundBrush;
        private bool _topLeft = true;
        private bool _topRight = true;
        private bool _bottomLeft = true;
        private bool _bottomRight = true;
        private float _highLightWidth = 0.0f;
        private int _highLightOpacity = 96;
        private float _highLightAngle = 0f;
        private bool _autoHCentreInParent;
        private bool _autoVCentreInParent;
        /// <summary>
        /// The parent whose Resize event is hooked, kept so the handler can be removed after Parent
        /// has changed.
        /// </summary>
        private Control _parent;

        public RoundedPanel()
        {
            // The Panel's own rectangular border is turned off; the visible outline is the one
            // passed to DrawRoundedBackground from RoundedBorderStyle, BorderColor and
            // BorderWidth.
            BorderStyle = BorderStyle.None;
            // ResizeRedraw repaints the whole surface on every resize, so shapes drawn from the
            // bounds are redrawn in full rather than only in newly exposed areas. Double buffering
            // draws off-screen first to avoid flicker.
            SetStyle(ControlStyles.ResizeRedraw, true);
			DoubleBuffered = true;
        }

		[DefaultValue(false)]
        [Category("Layout")]
        [Description("If true, the control positions itself vertically in the centre of its parent")]
        public bool AutoVCentreInParent {
            get { return _autoVCentreInParent; }
            set {
                // Turning a flag on recentres at once. Turning it off leaves the panel where it is
                // on that axis.
                if (AutoVCentreInParent != value) {
                    _autoVCentreInParent = value;
                    RepositionInParent();
                }
            }
        }


		[DefaultValue(false)]
        [Category("Layout")]
        [Description("If true, the control positions itself horizontally in the centre of its parent")]
        public bool AutoHCentreInParent {
            get { return _autoHCentreInParent; }
            set {
                if (AutoHCentreInParent != value) {
                    _autoHCentreInParent = value;
                    RepositionInParent();
                }
            }
        }

		[DefaultValue(true)]
		[Category("Appearance"), Description("Whether to round the top-left corner")]
        public bool CornerTopLeft {
            get { return _topLeft; }
            set {
                // The corner flags, radius, colours and highlight settings only trigger a repaint;
                // none of them change layout.
                if (CornerTopLeft != value) {
                    _topLeft = value;
                    Invalidate();
                }
            }
        }

		[DefaultValue(true)]
		[Category("Appearance"), Description("Whether to round the top-right corner")]
        public bool CornerTopRight {
            get { return _topRight; }
            set {
                if (CornerTopRight != value) {
                    _topRight = value;
                    Invalidate();
                }
            }
        }


		[DefaultValue(true)]
		[Category("Appearance"), Description("Whether to round the bottom-left corner")]
        public bool CornerBottomLeft {
            get { return _bottomLeft; }
            set {
                if (CornerBottomLeft != value) {
                    _bottomLeft = value;
                    Invalidate();
                }
            }
        }

		[DefaultValue(true)]
		[Category("Appearance"), Description("Whether to round the bottom-right corner")]
        public bool CornerBottomRight {
            get { return _bottomRight; }
            set {
                if (CornerBottomRight != value) {
                    _bottomRight = value;
                    Invalidate();
                }
            }
        }


        [DefaultValue(4.0f)]
		[Category("Appearance"), Description("The radius of the rounded corners")]
        public float CornerRadius {
            get { return _cornerRadius; }
            set {
                if (CornerRadius != value) {
                    _cornerRadius = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The rounded panel background colour")]
		public Color RoundedBackColor {
            get { return _roundedBackColor; }
            set {
                // Color equality compares name state as well as ARGB, so a named colour and the
                // same ARGB value count as different and still invalidate.
                if (RoundedBackColor != value) {
                    _roundedBackColor = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The border colour")]
        public Color BorderColor {
            get { return _borderColor; }
            set {
                if (BorderColor != value) {
                    _borderColor = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The border thickness")]
        public float BorderWidth {
            get { return _borderWidth; }
            set {
                if (BorderWidth != value) {
                    _borderWidth = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The border style")]
        public BorderStyle RoundedBorderStyle {
            get { return _roundedBorderStyle; }
            set {
                if (RoundedBorderStyle != value) {
                    _roundedBorderStyle = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The width of the highlight at the border or zero for no highlight")]
        public float HighLightWidth {
            get { return _highLightWidth; }
            set {
                if (HighLightWidth != value) {
                    _highLightWidth = value;
                    Invalidate();
                }
            }
        }


		[Category("Appearance"), Description("The angle of the highlight at the border")]
        public float HighLightAngle {
            get { return _highLightAngle; }
            set {
                if (HighLightAngle != value) {
                    _highLightAngle = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The opacity of the highlight at the border - 255 is maximum")]
        public int HighLightOpacity {
            get { return _highLightOpacity; }
            set {
                if (HighLightOpacity != value) {
                    _highLightOpacity = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The colour at the top of the background gradient")]
        public Color TopColor {
            get { return _topColor; }
            set {
                if (TopColor != value) {
                    _topColor = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The colour at the bottom of the background gradient")]
        public Color BottomColor {
            get { return _bottomColor; }
            set {
                if (BottomColor != value) {
                    _bottomColor = value;
                    Invalidate();
                }
            }
        }

		[Category("Appearance"), Description("The brush to use for the background - overrides TopColor and BottomColor, if not null")]
        public Brush BackgroundBrush {
            get { return _backgroundBrush; }
            set {
                // Brush has no value equality, so any different instance counts as a change, even
                // with identical settings.
                if (BackgroundBrush != value) {
                    _backgroundBrush = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Anti-aliasing is set before drawing so the curved corners and border edges come out
            // smooth.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            this.DrawRoundedBackground(
                g, CornerRadius, CornerTopLeft, CornerTopRight, CornerBottomLeft, CornerBottomRight,
                RoundedBackColor, BackgroundBrush, TopColor, BottomColor, BackgroundImage, BackgroundImageLayout,
                BorderColor, RoundedBorderStyle, BorderWidth, HighLightWidth, HighLightOpacity, HighLightAngle);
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
            // Any move or resize snaps the panel back to the centre on the enabled axes, so manual
            // Location changes do not stick while centring is on.
            RepositionInParent();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RepositionInParent();
        }

        private void HookParent(bool hook) {
            if (hook) {
                // A new delegate for the same method and instance compares equal, so the removal
                // matches the handler added earlier.
                _parent.Resize += new EventHandler(_parent_Resize);
            } else {
                _parent.Resize -= new EventHandler(_parent_Resize);
            }
        }

        private void RepositionInParent() {
            // Reposition in parent, if requested
            if (!DesignMode && (AutoHCentreInParent || AutoVCentreInParent)) {
                if (_parent != null) {
                    int parentWidth = _parent.Width;
                    int parentHeight = _parent.Height;
                    // Each enabled axis is centred and the other keeps its current value. A 200 x
                    // 100 panel in a 600 x 400 parent goes to (200, 150) with both flags, or to
                    // (Left, 150) with only vertical centring. A panel wider than its parent gets
                    // a negative offset, for example -50 for 200 in 100.
                    int l = AutoHCentreInParent ? (parentWidth - Width) / 2 : Left;
                    int t = AutoVCentreInParent ? (parentHeight - Height) / 2 : Top;
                    Point location = new Point(l, t);
                    // Setting Location re-enters through OnLocationChanged; this check stops the
                    // second pass, which finds the panel already in place.
                    if (Location != location) {
                        Location = location;
                    }
                }
            }
        }

        /// <summary>
        /// Only the hooked parent raises this, so resizing that parent recentres the panel.
        /// </summary>
        private void _parent_Resize(object sender, EventArgs e) {
            RepositionInParent();
        }
    }
}
