/*
 * Badge showing an isotope symbol above a second caption on a rounded gradient panel, in either a
 * normal or a warning look. The constructor records the designer's panel and label sizes and
 * positions once. SetSizeScale always rescales from those recorded values, so repeated SizeScale
 * changes do not compound. IsotopeWarning drives UpdateIsotopeWarning, which swaps the text colour
 * and, under one extra condition, the panel gradient.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VeltaRo.Controls
{
    public partial class IsotopeIndicator : UserControl
    {
        // Fields
        private bool _isotopeWarning;
        private bool _showIsotopeWarningBackColor = false;
        private Color _isotopeWarningForeColor = Color.White;
        private Color _isotopeNoWarningForeColor = Color.FromArgb(255, 152, 152, 152);
        private Color _isotopeWarningTopColor = Color.Red;
        private Color _isotopeNoWarningTopColor = Color.FromArgb(96, 96, 96);
        private Color _isotopeWarningBottomColor = Color.Firebrick;
        private Color _isotopeNoWarningBottomColor = Color.FromArgb(69, 69, 69);
        private float _sizeScale = 1.0F;
        /// <summary>
        /// Design-time sizes captured in the constructor, used as the base for every rescale.
        /// </summary>
        private int _originalPanelHeight, _originalPanelWidth;
        private int _originalLabel1Height, _originalLabel2Height;
        private int _originalLabel1Y, _originalLabel2Y;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:IsotopeIndicator"/> class.
        /// </summary>
        public IsotopeIndicator()
        {
            InitializeComponent();

            _originalPanelHeight = this.panelIsotopeIndicator.Height;
            _originalPanelWidth = this.panelIsotopeIndicator.Width;

            _originalLabel1Height = this.labelIsotopeIndicator1.Height;
            _originalLabel2Height = this.labelIsotopeIndicator2.Height;

            _originalLabel1Y = this.labelIsotopeIndicator1.Location.Y;
            _originalLabel2Y = this.labelIsotopeIndicator2.Location.Y;

            // At the default scale of 1.0 this only stretches both labels to the full panel width
            // at X 0.
            SetSizeScale();

            // Replaces the designer's red gradient and white text with the no-warning look, since
            // _isotopeWarning starts false.
            UpdateIsotopeWarning();
        }

        [Category("Layout")]
        [Description("The size of the control relative to its design size")]
        public float SizeScale
        {
            get { return _sizeScale; }
            set
            {
                if (SizeScale != value)
                {
                    _sizeScale = value;
                    SetSizeScale();
                }
            }
        }

        /// <summary>
        /// Example at SizeScale 1.5: the panel goes from 90x66 to 135x99, label1 height from 55 to
        /// 82 (82.5 truncated) at Y 3, and label2 height from 15 to 22 at Y 70. Fonts are not
        /// scaled here, and the control's GrowAndShrink auto-size follows the panel.
        /// </summary>
        private void SetSizeScale()
        {
            this.panelIsotopeIndicator.Width = (int)((float)_originalPanelWidth * _sizeScale);
            this.panelIsotopeIndicator.Height = (int)((float)_originalPanelHeight * _sizeScale);

            this.labelIsotopeIndicator1.Height = (int)((float)_originalLabel1Height * _sizeScale);
            this.labelIsotopeIndicator1.Width = panelIsotopeIndicator.Width;
            this.labelIsotopeIndicator1.Location = new Point(0, (int)((float)_originalLabel1Y * _sizeScale));

            this.labelIsotopeIndicator2.Height = (int)((float)_originalLabel2Height * _sizeScale);
            this.labelIsotopeIndicator2.Width = panelIsotopeIndicator.Width;
            this.labelIsotopeIndicator2.Location = new Point(0, (int)((float)_originalLabel2Y * _sizeScale));
        }

        [Category("Appearance")]
        [Description("The isotope caption")]
        public string IsotopeText
        {
            get { return this.labelIsotopeIndicator1.Text; }
            // Only the upper label changes; the lower caption keeps its designer text.
            set { this.labelIsotopeIndicator1.Text = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show an isotope warning.
        /// </summary>
        [Category("Behavior")]
        [Description("Whether to show an isotope warning")]
        public bool IsotopeWarning
        {
            get { return this._isotopeWarning; }
            set
            {
                if (IsotopeWarning != value)
                {
                    this._isotopeWarning = value;
                    UpdateIsotopeWarning();
                }
            }
        }

        private void UpdateIsotopeWarning()
        {
            Color foreColor = this._isotopeWarning ? _isotopeWarningForeColor : _isotopeNoWarningForeColor;
            this.labelIsotopeIndicator1.ForeColor = foreColor;
            this.labelIsotopeIndicator2.ForeColor = foreColor;

            // The panel takes the warning gradient only when the warning is on and
            // _showIsotopeWarningBackColor is true. With that field at its initial false, a
            // warning changes only the text colour.
            this.panelIsotopeIndicator.TopColor = 
                (this._isotopeWarning && _showIsotopeWarningBackColor) ? _isotopeWarningTopColor : _isotopeNoWarningTopColor;
            this.panelIsotopeIndicator.BottomColor =
                (this._isotopeWarning && _showIsotopeWarningBackColor) ? _isotopeWarningBottomColor : _isotopeNoWarningBottomColor;
        }
    }
}
