using System;
using System.Windows.Forms;


namespace VeltaRo.Controls
{
    /// <summary>
    /// Values a TargetTypeSelector can report. None is never bound to a button; it is what
    /// SelectedTarget returns when nothing is selected.
    /// </summary>
    public enum TargetType
    {
        None,
        Environment,
        Source,
        Soil
    }

    /// <summary>
    /// A selection control for target type.
    /// </summary>
    public partial class TargetTypeSelector : MultiWaySelector
    {
        /// <summary>
        /// Initializes a new default instance of TargetTypeSelector.
        /// </summary>
        public TargetTypeSelector()
        {
            InitializeComponent();
            // The two arrays are paired by index, so each button's position must match its
            // TargetType. buttonLaboratory maps to Source, not to a laboratory value.
            ConfigureButtons(new RoundedButton[] { 
                buttonEnvironment, 
                buttonLaboratory,
                buttonSoil
            }, new object[] {
                TargetType.Environment, 
                TargetType.Source,
                TargetType.Soil
            });
        }

        /// <summary>
        /// Gets or sets the target the selector is showing.
        /// </summary>
        [System.ComponentModel.Description("The current selection")]
        [System.ComponentModel.Category("Behavior")]
        public TargetType SelectedTarget
        {
            get
            {
                object item = SelectedItem;
                // SelectedItem holds only the TargetType values registered above, so the cast is
                // expected to succeed. A null item maps to None instead of throwing.
                return (item != null) ? (TargetType)item : TargetType.None;
            }
            set { SelectedItem = value; }
        }

        /// <summary>
        /// Gets the layout panel of the control.
        /// </summary>
        protected override TableLayoutPanel FlowLayoutPanel { get { return this.flowLayoutPanel; } }
    }
}
