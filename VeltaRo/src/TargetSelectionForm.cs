using VeltaRo.Controls;

namespace VeltaRo
{
    /// <summary>
    /// Asks for the target of a scan before it starts.
    /// </summary>
    public partial class TargetSelectionForm : DialogBase
    {
        public TargetSelectionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The target shown on opening and chosen on closing.
        /// </summary>
        public TargetType Target
        {
            get { return targetTypeSelector.SelectedTarget; }
            set { targetTypeSelector.SelectedTarget = value; }
        }
    }
}
