using System.ComponentModel;

namespace VeltaRo.Controls
{
    /// <summary>
    /// A simple <see cref="YesNoSelector"/> UI element that represent the current value
    /// as a graphic.
    /// </summary>
    public partial class YesNoSelector : MultiWaySelector
    {
        #region Constructor

        /// <summary>
        /// Initialises a new instance of the <see cref="YesNoSelector"/> UI element.
        /// </summary>
        public YesNoSelector()
        {
            InitializeComponent();

            // Order maps to values: Yes reports true and No reports false, so reordering either
            // array swaps the meaning.
            RoundedButton[] buttons = new RoundedButton[] { buttonYes, buttonNo };
            ConfigureButtons(buttons, new object[] { true, false });
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the selected target.
        /// </summary>
        [Description("The current selection")]
        [Category("Behavior")]
        public bool SelectedTarget
        {
            // With nothing selected, this reads as false, the same as an explicit No.
            get
            {
                object selected = SelectedItem;
                return selected != null && (bool)selected;
            }

            set
            {
                SelectedItem = value;
            }
        }

        #endregion

        protected override System.Windows.Forms.TableLayoutPanel FlowLayoutPanel
        {
            get { return flowLayoutPanel; }
        }
    }
}
