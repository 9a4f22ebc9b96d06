using VeltaRo.Controls;

namespace VeltaRo
{
    /// <summary>
    /// The details of one analysis: its RadBar, when it was made and its dose rate, and the notes,
    /// target and map location that the user can edit. The analysis itself is not changed here;
    /// the caller reads the edited values after OK.
    /// </summary>
    public partial class PelbeTixAnalysisForm : DialogBase
    {
        public PelbeTixAnalysisForm(PelbeTixAnalysis analysis)
        {
            InitializeComponent();

            labelSummary.Text = string.Format("{0:g}    {1:F2}µSv/h{2}", analysis.RadBarAnalysis.StartTime,
                analysis.RadBarAnalysis.TotalDoseRate, analysis.Cs137Warning ? "    Cs-137" : "");
            textBoxNotes.Text = analysis.Notes;
            targetTypeSelector.SelectedTarget = analysis.Target;
            mapLocater.MapLocation = analysis.MapLocation;
            mapLocater.IsLocationSelected = analysis.HasMapLocation;
        }

        /// <summary>
        /// The bar that the caller colours to match the analysis.
        /// </summary>
        public RadBar RadBar
        {
            get { return radBar; }
        }

        public string Notes
        {
            get { return textBoxNotes.Text; }
        }

        public TargetType TargetType
        {
            get { return targetTypeSelector.SelectedTarget; }
        }

        public GeoLocation MapLocation
        {
            get { return mapLocater.IsLocationSelected ? mapLocater.MapLocation : GeoLocation.Empty; }
        }
    }
}
