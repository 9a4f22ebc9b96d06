using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VeltaRo.Controls
{
    /// <summary>
    /// A toolstrip with a custom renderer, defined in position.
    /// </summary>
    public class ToolStripApp : ToolStrip
    {

#region Instance members

        /// <summary>
        /// Zero draws no border, because the renderer only draws when the width is above zero.
        /// </summary>
        private float _borderWidth = 0.0f;
        private Color _borderColor = Color.Black;

        private Color _separatorDark = Color.Gray;
        private Color _separatorLight = Color.Silver;
        private bool _fullSizeSeparators = true;

        private Color _backgroundColorStart = Color.White;
        /// <summary>
        /// Color.Empty means there is no middle band, so the background is one continuous gradient
        /// from start to end.
        /// </summary>
        private Color _backgroundColorMiddle = Color.Empty;
        private Color _backgroundColorEnd = Color.Silver;

#endregion

#region Constructors

        /// <summary>
        /// Initializes a new instance of the ToolStripApp class.
        /// </summary>
        public ToolStripApp()
        {
            // The renderer throws when it is attached to any other ToolStrip type. It reads these
            // properties on every paint, so each setter only needs to invalidate.
            Renderer = new ToolStripAppRenderer(this);
        }

#endregion

#region Properties

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        [Category("Appearance"), Description("Border colour")]
        public Color BorderColor
        {
            get { return _borderColor; }
            // This and the other setters repaint only when the value actually changes, so setting
            // the same value repeatedly costs nothing.
            set { if (BorderColor != value) { _borderColor = value; Invalidate(); } }
        }

        /// <summary>
        /// Gets or sets the border width.
        /// </summary>
        [Category("Appearance"), Description("Border thickness - a value of zero means no border")]
        public float BorderWidth
        {
            get { return _borderWidth; }
            set { if (BorderWidth != value) { _borderWidth = value; Invalidate(); } }
        }

        /// <summary>
        /// Gets or sets the separator dark colour.
        /// </summary>
        [Category("Appearance"), Description("Separator dark colour")]
        public Color SeparatorDark
        {
            get { return _separatorDark; }
            set { if (SeparatorDark != value) { _separatorDark = value; Invalidate(); } }
        }

        /// <summary>
        /// Gets or sets the separator light colour.
        /// </summary>
        [Category("Appearance"), Description("Separator light colour")]
        public Color SeparatorLight
        {
            get { return _separatorLight; }
            set { if (SeparatorLight != value) { _separatorLight = value; Invalidate(); } }
        }

        /// <summary>
        /// Gets or sets whether separators are the full depth of the toolstrip
        /// or restricted to inside the borders (true for the former).
        /// </summary>
        [Category("Appearance"), Description("True for the separators to go right up to the toolstrip borders")]
        public bool FullSizeSeparators
        {
            get { return _fullSizeSeparators; }
            set { if (FullSizeSeparators != value) { _fullSizeSeparators = value; Invalidate(); } }
        }

        /// <summary>
        /// Gets or sets the start colour of the background gradient.
        /// </summary>
        [Category("Appearance"), Description("Start colour of background gradient")]
        public Color BackgroundColorStart
        {
            get { return _backgroundColorStart; }
            set { if (BackgroundColorStart != value) { _backgroundColorStart = value; Invalidate(); } }
        }

        /// <summary>
        /// Gets or sets the middle of the background gradient.
        /// </summary>
        [Category("Appearance"), Description("Middle (solid) colour of background gradient - if Color.Empty, gradient is continuous")]
        public Color BackgroundColorMiddle
        {
            get { return _backgroundColorMiddle; }
            set { if (BackgroundColorMiddle != value) { _backgroundColorMiddle = value; Invalidate(); } }
        }

        /// <summary>
        /// Gets or sets the end colour of the background gradient.
        /// </summary>
        [Category("Appearance"), Description("End colour of background gradient")]
        public Color BackgroundColorEnd
        {
            get { return _backgroundColorEnd; }
            set { if (BackgroundColorEnd != value) { _backgroundColorEnd = value; Invalidate(); } }
        }

#endregion

    }
}
