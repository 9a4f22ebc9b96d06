using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VeltaRo.Controls;

namespace VeltaRo.Controls
{
    /// <summary>
    /// <para>A button with one or more rounded corners and gradient fills that change when the button is selected.</para> 
    /// <para>Supports an image (e.g. an icon) which can appear beside the text.</para>
    /// <para>A shadow, gradient background and border highlight are available, and a flare is shown when the button is pressed.</para>
    /// <para>It is recommended that the Font property be set for buttons to produce a consistent UI.</para>
    /// </summary>
    /// <example>
    /// RoundedButton b = new RoundedButton();
    /// b.Text = "My Button";
    /// </example>
    public class RoundedButton : Control, IButtonControl
    {
        #region Fields

        // corners
        private float _cornerRadius = 4.0f;
        private bool _topLeft = true;
        private bool _topRight = true;
        private bool _bottomLeft = true;
        private bool _bottomRight = true;

        // solid border
        private Color _borderColor = Color.FromArgb(131, 138, 156);
        private float _borderWidth = 1.0f;
        private BorderStyle _borderStyle = BorderStyle.FixedSingle;

        // highlight border
        private float _highLightWidth = 0.0f;
        private float _highLightAngle = 0.0f;
        private int _highLightOpacity = 96;

        // background
        private Color _topColor = Color.FromArgb(244, 245, 247);
        private Color _bottomColor = Color.FromArgb(171, 174, 189);
        private Brush _backgroundBrush = null;

        // selection state
        private bool _selected = false;
        private Color _selectedTopColor = Color.FromArgb(0, 143, 247);
        private Color _selectedBottomColor = Color.FromArgb(0, 107, 233);
        private Color _selectedForeColor = Color.White;
        private Image _image = null;
        private Image _selectedImage = null;

        // shadows
        private PointF _shadowOffset = new PointF(2.0f, 2.0f);
        private Color _shadowColor = Color.FromArgb(128, Color.Black);
        private Color _selectedShadowColor = Color.FromArgb(128, Color.Black);

        // button image and text
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        private float _imageMargin = 10.0f;

        // button animation
        private bool _showButtonFlare = true;
        private bool _showButtonTextShift = false;
        private Timer _timer = new Timer();
        private int _timerSteps = 0;
        private double _startTime = Timing.TotalSeconds;
        private bool _isButtonAnimating = false;

        // button events
        private GraphicsPath _buttonPath = null;
        private Region _buttonRegion = null;
        private bool _isButtonDown = false;

        // button location within parent
        private bool _autoCentreInParent = false;
        private Control _parent = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RoundedButton()
        {
            // initialise timer
            _timer.Interval = 50;
            _timer.Tick += new EventHandler(_timer_Tick);

            // set styles
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            DoubleBuffered = true;
        }

        #endregion

        #region Behaviour

        #region Design-Time Properties

        /// <summary>
        /// If true, the control positions itself in the horizontal centre of its parent.
        /// </summary>
        [Description("If true, the control positions itself in the centre of its parent")]
        [Category("Layout")]
        public bool AutoCentreInParent
        {
            get { return _autoCentreInParent; }
            set
            {
                if (AutoCentreInParent != value)
                {
                    _autoCentreInParent = value;
                    RepositionInParent();
                }
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the text within the control.
        /// </summary>
        [Description("The alignment of the text within the control")]
        [Category("Appearance")]
        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set
            {
                if (TextAlign != value)
                {
                    _textAlign = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to round the top-left corner.
        /// </summary>
        [Category("Appearance")]
        [Description("Whether to round the top-left corner")]
        public bool CornerTopLeft
        {
            get { return _topLeft; }
            set
            {
                if (CornerTopLeft != value)
                {
                    _topLeft = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to round the top-right corner.
        /// </summary>
        [Category("Appearance")]
        [Description("Whether to round the top-right corner")]
        public bool CornerTopRight
        {
            get { return _topRight; }
            set
            {
                if (CornerTopRight != value)
                {
                    _topRight = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to round the bottom-left corner.
        /// </summary>
        [Category("Appearance")]
        [Description("Whether to round the bottom-left corner")]
        public bool CornerBottomLeft
        {
            get { return _bottomLeft; }
            set
            {
                if (CornerBottomLeft != value)
                {
                    _bottomLeft = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to round the bottom-right corner.
        /// </summary>
        [Description("Whether to round the bottom-right corner")]
        [Category("Appearance")]
        public bool CornerBottomRight
        {
            get { return _bottomRight; }
            set
            {
                if (CornerBottomRight != value)
                {
                    _bottomRight = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the radius of the rounded corners.
        /// </summary>
        [Category("Appearance")]
        [Description("The radius of the rounded corners")]
        public float CornerRadius
        {
            get { return _cornerRadius; }
            set
            {
                if (CornerRadius != value)
                {
                    _cornerRadius = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border colour.
        /// </summary>
        [Category("Appearance")]
        [Description("The border colour")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                if (BorderColor != value)
                {
                    _borderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border thickness.
        /// </summary>
        [Category("Appearance")]
        [Description("The border thickness")]
        public float BorderWidth
        {
            get { return _borderWidth; }
            set
            {
                if (BorderWidth != value)
                {
                    _borderWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border style.
        /// </summary>
        [Description("The border style")]
        [Category("Appearance")]
        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                if (BorderStyle != value)
                {
                    _borderStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the highlight at the border or zero for no highlight.
        /// </summary>
        [Category("Appearance")]
        [Description("The width of the highlight at the border or zero for no highlight")]
        public float HighLightWidth
        {
            get { return _highLightWidth; }
            set
            {
                if (HighLightWidth != value)
                {
                    _highLightWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the angle of the highlight at the border.
        /// </summary>
        [Description("The angle of the highlight at the border")]
        [Category("Appearance")]
        public float HighLightAngle
        {
            get { return _highLightAngle; }
            set
            {
                if (HighLightAngle != value)
                {
                    _highLightAngle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the opacity of the highlight at the border - 255 is maximum.
        /// </summary>
        [Category("Appearance")]
        [Description("The opacity of the highlight at the border - 255 is maximum")]
        public int HighLightOpacity
        {
            get { return _highLightOpacity; }
            set
            {
                if (HighLightOpacity != value)
                {
                    _highLightOpacity = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the colour at the top of the background gradient.
        /// </summary>
        [Description("The colour at the top of the background gradient")]
        [Category("Appearance")]
        public Color TopColor
        {
            get { return _topColor; }
            set
            {
                if (TopColor != value)
                {
                    _topColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the colour at the bottom of the background gradient.
        /// </summary>
        [Category("Appearance")]
        [Description("The colour at the bottom of the background gradient")]
        public Color BottomColor
        {
            get { return _bottomColor; }
            set
            {
                if (BottomColor != value)
                {
                    _bottomColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the colour at the top of the background gradient when the button is selected.
        /// </summary>
        [Description("The colour at the top of the background gradient when the button is selected")]
        [Category("Appearance")]
        public Color SelectedTopColor
        {
            get { return _selectedTopColor; }
            set
            {
                if (SelectedTopColor != value)
                {
                    _selectedTopColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the colour at the bottom of the background gradient when the button is selected.
        /// </summary>
        [Description("The colour at the bottom of the background gradient when the button is selected")]
        [Category("Appearance")]
        public Color SelectedBottomColor
        {
            get { return _selectedBottomColor; }
            set
            {
                if (SelectedBottomColor != value)
                {
                    _selectedBottomColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the colour of the text when the button is selected.
        /// </summary>
        [Description("The colour of the text when the button is selected")]
        [Category("Appearance")]
        public Color SelectedForeColor
        {
            get { return _selectedForeColor; }
            set
            {
                if (SelectedForeColor != value)
                {
                    _selectedForeColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the button is in the selected state and updates the fore- back- and shadow-colors accordingly.
        /// </summary>
        [Category("Behavior")]
        [Description("Whether the button is in the selected state")]
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (Selected != value)
                {
                    _selected = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the brush to use for the background - overrides TopColor and BottomColor, if not null.
        /// </summary>
        [Category("Appearance")]
        [Description("The brush to use for the background - overrides TopColor and BottomColor, if not null")]
        public Brush BackgroundBrush
        {
            get { return _backgroundBrush; }
            set
            {
                if (BackgroundBrush != value)
                {
                    _backgroundBrush = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the offset of the shadow from the text.
        /// </summary>
        [Category("Appearance")]
        [Description("The offset of the shadow from the text")]
        [TypeConverter(typeof(TypeConverterPointF))]
        public PointF ShadowOffset
        {
            get { return _shadowOffset; }
            set
            {
                if (ShadowOffset != value)
                {
                    _shadowOffset = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the colour of the shadow.
        /// </summary>
        [Description("The colour of the shadow")]
        [Category("Appearance")]
        public Color ShadowColor
        {
            get { return _shadowColor; }
            set
            {
                if (ShadowColor != value)
                {
                    _shadowColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the colour of the shadow when the button is in the selected state.
        /// </summary>
        [Category("Appearance")]
        [Description("The colour of the shadow when the button is in the selected state")]
        public Color SelectedShadowColor
        {
            get { return _selectedShadowColor; }
            set
            {
                if (SelectedShadowColor != value)
                {
                    _selectedShadowColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to show an animated flare when the button is pressed.
        /// </summary>
        [Description("Whether to show an animated flare when the button is pressed")]
        [Category("Appearance")]
        public bool ShowButtonFlare
        {
            get { return _showButtonFlare; }
            set
            {
                if (ShowButtonFlare != value)
                {
                    _showButtonFlare = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to show a text shift when the button is pressed.
        /// </summary>
        [Category("Appearance")]
        [Description("Whether to show a text shift when the button is pressed")]
        public bool ShowButtonTextShift
        {
            get { return _showButtonTextShift; }
            set
            {
                if (ShowButtonTextShift != value)
                {
                    _showButtonTextShift = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the image to show beside the text.
        /// </summary>
        [Category("Appearance")]
        [Description("The image to show beside the text")]
        public Image Image
        {
            get { return _image; }
            set
            {
                if (Image != value)
                {
                    _image = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the image to show beside the text when the button is in the selected state.
        /// </summary>
        [Category("Appearance")]
        [Description("The image to show beside the text when the button is in the selected state")]
        public Image SelectedImage
        {
            get { return _selectedImage; }
            set
            {
                if (SelectedImage != value)
                {
                    _selectedImage = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the margin around the image.
        /// </summary>
        [Description("The margin around the image")]
        [Category("Appearance")]
        public float ImageMargin
        {
            get { return _imageMargin; }
            set
            {
                if (ImageMargin != value)
                {
                    _imageMargin = value;
                    Invalidate();
                }
            }
        }
        #endregion

        #region Overridden Properties

        /// <summary>
        /// Whether to automatically size the button. Overridden so that the property is shown in the designer.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }

            set
            {
                if (AutoSize != value)
                {
                    base.AutoSize = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Ensures the button remains as wide as its design width if AutoSize is enabled and the text is shorter.
        /// </summary>
        [Localizable(true)]
        [Category("Layout")]
        [Browsable(true)]
        [DefaultValue(AutoSizeMode.GrowOnly)]
        public AutoSizeMode AutoSizeMode
        {
            get
            {
                return GetAutoSizeMode();
            }
            set
            {
                if (AutoSizeMode != value)
                {
                    SetAutoSizeMode(value);
                    Invalidate();
                }
            }
        }

        #endregion

        #region Additional Properties

        private bool _isDefault;

        /// <summary>
        /// Gets or sets whether the button is the default button for its parent.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                if (IsDefault != value)
                {
                    _isDefault = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Computes the size of the button. Overridden to support GrowOnly.
        /// </summary>
        /// <param name="proposedSize">The proposed size for the button.</param>
        /// <returns>A Size which is the current size, if the new proposed size is smaller and AutoSizeMode is GrowOnly, otherwise the new proposed size.</returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            int preferredWidth = Width;
            int preferredHeight = Height;

            if (AutoSize)
            {
                // Measuring needs a Graphics tied to the window, so this forces the handle to be
                // created.
                Graphics g = Graphics.FromHwnd(Handle);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                SizeF size = g.MeasureString(Text, Font);
                g.Dispose();

                // Preferred size is the measured text plus padding, rounded up so text is never
                // clipped by a truncating cast.
                preferredWidth = (int)Math.Ceiling(size.Width) + Padding.Left + Padding.Right;
                preferredHeight = (int)Math.Ceiling(size.Height) + Padding.Top + Padding.Bottom;

                // With GrowOnly the current size is a floor: the button may widen for longer text
                // but never shrinks below its size.
                if (AutoSizeMode == AutoSizeMode.GrowOnly)
                {
                    // ignore a proposed size that's smaller than the design size of the control
                    if (preferredWidth < Width)
                    {
                        preferredWidth = Width;
                    }
                    if (preferredHeight < Height)
                    {
                        preferredHeight = Height;
                    }
                }
            }

            return new Size(preferredWidth, preferredHeight);
        }

        #endregion

        #region Helper Properties

        private bool IsButtonDown
        {
            get
            {
                return _isButtonDown;
            }
            set
            {
                if (IsButtonDown != value)
                {
                    _isButtonDown = value;
                    // The flare starts only on the change to pressed, so repeated down events
                    // while already pressed do not restart it.
                    if (_isButtonDown && ShowButtonFlare)
                        StartButtonAnimation();
                    Invalidate();
                }
            }
        }

        private Color CurrentTopColor
        {
            get
            {
                return (!Selected) ? TopColor : SelectedTopColor;
            }
        }

        private Color CurrentBottomColor
        {
            get
            {
                return (!Selected) ? BottomColor : SelectedBottomColor;

            }
        }

        private Color CurrentShadowColor
        {
            get
            {
                return (!Selected) ? ShadowColor : SelectedShadowColor;
            }
        }

        private Color CurrentForeColor
        {
            get
            {
                return (!Selected) ? ForeColor : SelectedForeColor;
            }
        }

        private Image CurrentImage
        {
            get
            {
                // Falls back to Image when selected but no SelectedImage is set.
                return (!Selected || SelectedImage == null) ? Image : SelectedImage;
            }
        }

        #endregion

        #endregion

        #region Event Handling

        #region Painting

        /// <summary>
        /// Draws the button with the specified label and image if present.
        /// </summary>
        /// <param name="pevent">The paint event.</param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // setup graphics
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // draw background and store background path and region for use later
            Color topColor = CurrentTopColor;
            Color bottomColor = CurrentBottomColor;
            if (!Enabled)
            {
                // Disabled look: each colour is replaced by the integer mean of its channels with
                // alpha kept, e.g. (244, 245, 247) becomes (245, 245, 245).
                int avg = (topColor.R + topColor.G + topColor.B) / 3;
                topColor = Color.FromArgb(topColor.A, avg, avg, avg);

                avg = (bottomColor.R + bottomColor.G + bottomColor.B) / 3;
                bottomColor = Color.FromArgb(bottomColor.A, avg, avg, avg);
            }
            // The path is rebuilt on every paint and kept for hit testing in the mouse handlers,
            // so mouse tests before the first paint see a null region and never register a press.
            // The previous paint's path and region are released first.
            if (_buttonPath != null)
            {
                _buttonPath.Dispose();
                _buttonRegion.Dispose();
            }
            _buttonPath = ControlExtensions.DrawRoundedBackground(this, g, CornerRadius,
                CornerTopLeft, CornerTopRight, CornerBottomLeft, CornerBottomRight,
                BackColor, BackgroundBrush, topColor, bottomColor,
                BackgroundImage, BackgroundImageLayout,
                BorderColor, BorderStyle, BorderWidth,
                HighLightWidth, HighLightOpacity, HighLightAngle);
            // The region is built from the same path that was filled, so clicks in the transparent
            // rounded-off corners fall outside it and are ignored by OnMouseDown and OnMouseMove.
            _buttonRegion = new Region(_buttonPath);

            // draw flare if button is animating
            if (_isButtonAnimating)
            {
                // The flare runs over four ticks: steps 1 to 4 give pos 0.25, 0.5, 0.75 and 1.0,
                // so the faint white band starts at the edge and widens towards the centre. At 50
                // ms per tick this is about 200 ms; the paint that sees step 4 ends the animation
                // and draws no flare.
                int maxSteps = 4;
                // The animation is stopped from the paint that follows the fourth tick, or from the
                // fifth tick if no paint came between.
                if (_timerSteps == maxSteps)
                {
                    StopButtonAnimation();
                }
                else
                {
                    // Clamps to maxSteps so pos never exceeds 1.0, which keeps the middle blend
                    // position at or above zero; ColorBlend positions must ascend from 0 to 1 or
                    // the brush throws.
                    int steps = (_timerSteps + 1 < maxSteps) ? _timerSteps + 1 : maxSteps;
                    float pos = (float)steps / (float)maxSteps;

                    ColorBlend blend = new ColorBlend(3);
                    blend.Positions[0] = 0.0f;
                    blend.Colors[0] = Color.Transparent;
                    // For a PathGradientBrush position 0 is the path boundary and 1 is the centre
                    // point. As pos grows, this middle stop moves from 0.75 towards 0, so the
                    // semi-white region spreads outward to the edge.
                    blend.Positions[1] = 1.0f - pos;
                    blend.Colors[1] = Color.FromArgb(32, Color.White);
                    blend.Positions[2] = 1.0f;
                    blend.Colors[2] = Color.FromArgb(128, Color.White);

                    PathGradientBrush brush2 = new PathGradientBrush(_buttonPath);
                    brush2.InterpolationColors = blend;
                    g.FillPath(brush2, _buttonPath);
                    brush2.Dispose();
                }
            }

            // setup clip region for text and image
            GraphicsState state = g.Save();
            // Clipping to the button shape keeps the image, text and shadow out of the rounded
            // corners; the saved state is restored afterwards so later painting by the base class
            // is not clipped.
            g.Clip = _buttonRegion;

            // setup drawing objects for text
            Brush shadowBrush = new SolidBrush(CurrentShadowColor);
            // A shadow is drawn only when the current shadow colour has some opacity.
            bool hasShadow = (CurrentShadowColor.A > 0 && CurrentShadowColor != Color.Transparent);

            Color foreColor = CurrentForeColor;
            if (!Enabled)
            {
                // Disabled text keeps its hue but halves its alpha, e.g. alpha 255 becomes 127.
                foreColor = Color.FromArgb(foreColor.A / 2, foreColor);
            }

            Brush textBrush = new SolidBrush(foreColor);
            StringFormat sf = new StringFormat();
            ControlExtensions.SetAlignment(sf, TextAlign);

            float width = Width;
            float height = Height;
            PointF textLocation = new PointF(0, 0);
            SizeF textSize = new SizeF(width, height);

            // draw image if present and resize text accordingly
            Image image = CurrentImage;

            if (image != null)
            {
                float leftMargin = ImageMargin;
                float topMargin = ImageMargin;
                float imageWidth = image.Width;
                float imageHeight = image.Height;

                float imageLeft = leftMargin;
                float imageTop = 0.0f;
                // An image taller than the control is scaled down to the full height, keeping its
                // aspect ratio, e.g. a 64x48 image in a 32-high button becomes about 42.7x32; a
                // shorter image is centred vertically at its natural size.
                if (imageHeight > Height)
                {
                    float heightScale = Height / imageHeight;
                    imageHeight = Height;
                    imageWidth *= heightScale;
                }
                else if (imageHeight < Height)
                {
                    imageTop = (Height - imageHeight) / 2;
                }

                g.DrawImage(image, new RectangleF(imageLeft, imageTop, imageWidth, imageHeight));
                // The text area starts after the image and its left margin; with near (left)
                // alignment another ImageMargin gap is added, e.g. margin 10 and image 32 give
                // text at x = 42, or 52 when left-aligned.
                float textX = imageWidth + leftMargin;
                if (ControlExtensions.HorizontalAlignment(TextAlign) == StringAlignment.Near)
                    // leave a margin between the image and left-aligned text
                    textX += topMargin;
                textLocation = new PointF(textX, 0.0f);
                // The text rectangle spans the rest of the width, so centred or right alignment is
                // measured within that space rather than the whole button.
                textSize = new SizeF(width - textX, height);
            }

            // draw text rectangle onto button
            RectangleF textRect = new RectangleF(textLocation, textSize);
            ControlExtensions.DrawStringWithShadow(g, Text, Font, textBrush, textRect, sf, shadowBrush, ShadowOffset, hasShadow);

            // restore previous graphics state
            g.Restore(state);
            shadowBrush.Dispose();
            textBrush.Dispose();
            sf.Dispose();
        }

        #endregion

        #region Properties Changed

        /// <summary>
        /// Updates the button display when the text changes.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Updates the button display when the user changes its enabled status.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Paints the background using the base class implementation.
        /// </summary>
        /// <param name="pevent">The paint event.</param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }
        #endregion

        #region Mouse Events

        /// <summary>
        /// Detects mouse down events on the control and shows a flare effect on the button for a couple of frames.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // base event notification
            base.OnMouseDown(e);

            // detect mouse down event and show animation
            IsButtonDown = Enabled && _buttonRegion != null && _buttonRegion.IsVisible(e.Location);
        }

        /// <summary>
        /// Repaints the button to show the button mouse-up state when appropriate.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // base event notification
            base.OnMouseUp(e);

            // show button up animation
            IsButtonDown = false;
        }

        /// <summary>
        /// Repaints the button to show the button mouse-up state when the user presses the mouse down on the button, 
        /// then moves the cursor outside the button bounds before releasing the mouse button. 
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // show button up animation if the cursor is no longer over the pressed button
            if (IsButtonDown)
            {
                // Dragging off the shape while pressed releases the button; moving back on does
                // not press it again because this test only runs while it is down.
                IsButtonDown = Enabled && _buttonRegion != null && _buttonRegion.IsVisible(e.Location);
            }
        }

        /// <summary>
        /// Repaints the button to show the button mouse-up state when the cursor leaves the button.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // show button up animation if mouse is no longer in the button
            IsButtonDown = false;
        }

        /// <summary>
        /// Disables the base implementation when the mouse is in the up position, to prevent surprising click events.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // MouseClick is raised only while the button is still down; OnMouseUp clears that flag
            // first in normal order, so this depends on the base control raising MouseClick before
            // OnMouseUp runs.
            if (this.IsButtonDown)
            {
                // base class implementation, raises MouseClick event
                base.OnMouseClick(e);
            }

        }

        #endregion

        #region Resizing

        /// <summary>
        /// Detects when parent has changed and sets up event handling to 
        /// support auto-positioning in the centre of the parent, if requested.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnParentChanged(EventArgs e)
        {
            // base notification
            base.OnParentChanged(e);

            // hook or unhook parent if appropriate
            if (_parent != Parent)
            {
                // unhook parent if appropriate
                if (_parent != null)
                    HookParent(false);

                // store reference, though can always call Parent property as this is now updated
                _parent = this.Parent;

                // hook parent if appropriate
                if (_parent != null)
                    HookParent(true);
                RepositionInParent();
            }
        }

        /// <summary>
        /// Detects when the location has changed and snaps back to the parent centre if required.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Moving or resizing the button snaps it back to the horizontal centre while
            // auto-centring is on; the top coordinate is left unchanged.
            RepositionInParent();
        }

        /// <summary>
        /// Detects when the size has changed and updates the display when required.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RepositionInParent();
        }

        /// <summary>
        /// Hooks or unhooks parent events for situations where the button should stay in the centre of the parent.
        /// </summary>
        /// <param name="hook">Whether to hook this button to its parent events.</param>
        private void HookParent(bool hook)
        {
            if (hook)
            {
                _parent.Resize += new EventHandler(_parent_Resize);
            }
            else
            {
                _parent.Resize -= new EventHandler(_parent_Resize);
            }
        }

        /// <summary>
        /// Stays centred in the parent's width if auto-centering is enabled and parent is not null.
        /// </summary>
        private void RepositionInParent()
        {
            // Not applied in the designer, so the button can be placed freely at design time.
            if (!DesignMode)
            {
                if (_autoCentreInParent && _parent != null)
                {
                    int w = _parent.Width;
                    int h = _parent.Height;

                    // Horizontal centre uses integer division, e.g. a parent 301 wide and button
                    // 100 wide gives left = 100. A button wider than its parent gets a negative
                    // left.
                    int left = (w - Width) / 2;
                    int top = Top;

                    Point newLocation = new Point(left, top);
                    // Only assigning when the location differs stops OnLocationChanged from
                    // re-entering this method without end.
                    if (Location != newLocation)
                        Location = newLocation;
                }
            }
        }
        #endregion

        #region Animation

        /// <summary>
        /// Starts the button animation.
        /// </summary>
        private void StartButtonAnimation()
        {
            StartTiming();

            _timerSteps = 0;
            _isButtonAnimating = true;
            _timer.Enabled = true;
        }

        /// <summary>
        /// Stops the button animation.
        /// </summary>
        private void StopButtonAnimation()
        {
            _timer.Enabled = false;
            _isButtonAnimating = false;
        }

        /// <summary>
        /// Records the start time of the animation.
        /// </summary>
        private void StartTiming()
        {
            // get the start time
            _startTime = Timing.TotalSeconds;
        }

        /// <summary>
        /// Called at intervals to generate the flare effect.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The E.</param>
        private void _timer_Tick(object sender, EventArgs e)
        {
            _timerSteps++;
            // A paint ends the animation at its fourth step; one that no paint has ended by the
            // step after, as on a form that closed on the click, ends here.
            if (_timerSteps > 4)
                StopButtonAnimation();
            Invalidate();
        }

        #endregion

        #endregion

        #region Event Handling

        /// <summary>
        /// Detects when the parent control has been resized, and updates the
        /// position of the button accordingly.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The E.</param>
        private void _parent_Resize(object sender, EventArgs e)
        {
            RepositionInParent();
        }

        #endregion

        #region IButtonControl Members

        private DialogResult _dialogResult;

        #region Animated Resizing

        /// <summary>
        /// Pixels per 50 ms tick that ResizeAnimated may change each dimension by; default 4.
        /// </summary>
        [Description("Maximum speed of animated resizes")]
        [Category("Appearance")]
        public int AnimationSpeed { get { return m_animationSpeed; } set { m_animationSpeed = value; } }

        /// <summary>Fires after a call to ResizeAnimated completes.</summary>
        public event EventHandler AnimationComplete;

        /// <summary>
        /// Resizes the button smoothly by using a timer to move towards a target size.
        /// </summary>
        /// <param name="newWidth">Target width</param>
        /// <param name="newHeight">Target height</param>
        public void ResizeAnimated(int newWidth, int newHeight)
        {
            m_targetWidth = newWidth;
            m_targetHeight = newHeight;

            // Calling again while an animation runs only moves the target; the existing timer
            // keeps going and no second timer is created.
            if (m_animateTimer == null)
            {
                // Create timer
                m_animateTimer = new Timer();
                m_animateTimer.Interval = 50;

                // Hook timer
                m_animateTimer.Tick += new EventHandler(m_animateTimer_Tick);
                m_animateTimer.Start();
            }
        }

        private int m_targetWidth;
        private int m_targetHeight;
        private Timer m_animateTimer;

        private void m_animateTimer_Tick(object sender, EventArgs e)
        {
            int dw = m_targetWidth - this.Width;
            int dh = m_targetHeight - this.Height;
            // Each tick moves width and height by at most AnimationSpeed pixels towards the
            // target, e.g. speed 4 from 100 to 110 wide takes 4, 4, then 2 pixels. With speed zero
            // or less the size never reaches the target and the timer never stops.
            dw = Math.Min(AnimationSpeed, Math.Max(-AnimationSpeed, dw));
            dh = Math.Min(AnimationSpeed, Math.Max(-AnimationSpeed, dh));

            Width = Width + dw;
            Height = Height + dh;

            // Check for end condition (we've hit the target)
            if (Width == m_targetWidth && Height == m_targetHeight)
            {
                // End
                m_animateTimer.Stop();
                m_animateTimer.Tick -= new EventHandler(m_animateTimer_Tick);
                m_animateTimer = null;
                if (AnimationComplete != null)
                    AnimationComplete(this, EventArgs.Empty);
            }

            // Update paints immediately instead of waiting for queued paint messages, so each step
            // of the resize is visible.
            this.Update();  // Force redraw
        }
        #endregion

        /// <summary>
        /// Gets or sets the value returned to parent form when the button is clicked.
        /// <para>The default value is <term>none</term>.</para>
        /// </summary>
        public DialogResult DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                _dialogResult = value;
            }
        }

        /// <summary>
        /// Notifies a control that it is the default button so that its appearance and behavior is adjusted accordingly.
        /// </summary>
        /// <param name="value"><b>true</b> if the control should behave as a default button; otherwise <b>false</b>.</param>
        public void NotifyDefault(bool value)
        {
            // Only the stored flag changes and the button repaints.
            IsDefault = value;
        }

        private int m_animationSpeed = 4;

        /// <summary>
        /// Hands this button's DialogResult to its form, which closes a modal form, then raises Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (form != null)
                form.DialogResult = DialogResult;
            base.OnClick(e);
        }

        /// <summary>
        /// Generates a Click event if the button can be selected and is enabled.
        /// </summary>
        public void PerformClick()
        {
            // PerformClick raises Click directly and bypasses the IsButtonDown check used for
            // mouse clicks, so keyboard and default/cancel use work without a press.
            if (CanSelect && Enabled)
            {
                OnClick(EventArgs.Empty);
            }
        }
        #endregion
    }
}
