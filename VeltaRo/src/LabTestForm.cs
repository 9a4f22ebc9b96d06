/*
 * Connects a laboratory window to an AnalysisManager. The constructor uses reflection to build one
 * text box per public instance field of RadBarAlgorithmParams. DisplayAnalysisParams copies the
 * manager's values into the controls, and UpdateAnalysisParams parses them back and then
 * redisplays what was accepted. The Apply button and the plot mode list only raise events, so the
 * owner chooses when to call UpdateAnalysisParams and how to redraw the plot. AnalysisManager must
 * be set before any Display or Update method runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using USBSpect;
using VeltaRo.Controls;

namespace VeltaRo
{
    /// <summary>
    /// The laboratory form: plots the detector's spectrum or one of the analysis' arrays, shows and
    /// edits the analysis parameters, shows the running results, and says whether a cancelled scan
    /// is kept. Edited parameters are applied by the owner when AnalysisParameterChanged is raised.
    /// </summary>
    public partial class LabTestForm : Form
    {
        public enum PlotModes
        {
            Raw,
            Rebinned,
            Fluence,
            DoseRate,
            Errors
        }

        public event EventHandler PlotModeChanged;
        public event EventHandler AnalysisParameterChanged;

        /// <summary>
        /// Formatting and parsing both use the invariant culture, so a value such as 0.25 is shown
        /// and read back as "0.25" whatever the user's regional settings are.
        /// </summary>
        private static readonly CultureInfo Culture = CultureInfo.InvariantCulture;
        /// <summary>
        /// Each row reads and writes only its own field, so the order in which the dictionary is
        /// walked does not matter.
        /// </summary>
        private readonly Dictionary<FieldInfo, TextBox> _algorithmParamBoxes = new Dictionary<FieldInfo, TextBox>();

        public LabTestForm()
        {
            InitializeComponent();

            // Binding to Enum.GetValues makes SelectedItem a boxed enum value, which PlotMode
            // casts back directly.
            comboBoxPlotMode.DataSource = Enum.GetValues(typeof(PlotModes));
            comboBoxPeakDetection.DataSource = Enum.GetValues(typeof(AnalysisManager.PeakDetectionSpectrumTypes));

            // One row for each of the RadBar algorithm's parameters.
            foreach (FieldInfo field in typeof(RadBarAlgorithmParams).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // The label is added before the box, so the two-column table puts each field's
                // name on the left and its box on the right, one row per field.
                TextBox box = new TextBox { Name = "textBox" + field.Name, Width = 100 };
                tableLayoutPanelAlgorithm.Controls.Add(new Label { Text = field.Name, AutoSize = true, Anchor = AnchorStyles.Left });
                tableLayoutPanelAlgorithm.Controls.Add(box);
                // GetFields yields each field once, so Add never meets a duplicate key.
                _algorithmParamBoxes.Add(field, box);
            }
        }

        public AppSettings AppSettings { get; set; }

        public AnalysisManager AnalysisManager { get; set; }

        public Detector Detector { get; set; }

        public RadBar RadBar { get; set; }

        public SpectrumPlot SpectrumPlot
        {
            get { return spectrumPlot; }
        }

        public PlotModes PlotMode
        {
            get { return (PlotModes)comboBoxPlotMode.SelectedItem; }
        }

        public string TraceName
        {
            set { labelTraceName.Text = value; }
        }

        public string XRangeText
        {
            set { labelXRange.Text = "Points: " + value; }
        }

        public string YRangeText
        {
            set { labelYRange.Text = "Max: " + value; }
        }

        /// <summary>A cancelled scan still gives a result, marked cancelled.</summary>
        public bool SaveCancelled
        {
            get { return checkBoxSaveCancelled.Checked; }
        }

        /// <summary>That result goes into the history.</summary>
        public bool CancelledToHistory
        {
            get { return checkBoxCancelledToHistory.Checked; }
        }

        /// <summary>
        /// Shows the analysis manager's current parameters.
        /// </summary>
        public void DisplayAnalysisParams()
        {
            RadBarAlgorithmParams algorithmParams = AnalysisManager.AlgorithmParams;
            foreach (KeyValuePair<FieldInfo, TextBox> row in _algorithmParamBoxes)
                row.Value.Text = Convert.ToString(row.Key.GetValue(algorithmParams), Culture);
            textBoxEnergyInterval.Text = AnalysisManager.EnergyInterval.ToString(Culture);
            textBoxEnergyOffset.Text = AnalysisManager.EnergyOffset.ToString(Culture);
            comboBoxPeakDetection.SelectedItem = AnalysisManager.PeakDetectionSpectrum;
            checkBoxHighEnergyTotal.Checked = AnalysisManager.ThreatBandsIncludeHighEnergyTotal;
            checkBoxSaveLoadParams.Checked = AnalysisManager.SaveLoadParams;
            checkBoxAutoRestart.Checked = AnalysisManager.AutoRestart;
            textBoxExportDirectory.Text = AnalysisManager.ExportDirectory;
            checkBoxSaveAnalysis.Checked = AnalysisManager.SaveAnalysis;
            textBoxExportAnalysisDirectory.Text = AnalysisManager.ExportAnalysisDirectory;
        }

        /// <summary>
        /// Applies the shown parameters to the analysis manager. New algorithm parameters restart the
        /// algorithm, so they are set only when one of them changed; a value that does not parse is
        /// left as it was.
        /// </summary>
        public void UpdateAnalysisParams()
        {
            AnalysisManager.SaveLoadParams = checkBoxSaveLoadParams.Checked;

            RadBarAlgorithmParams current = AnalysisManager.AlgorithmParams;
            // Edits go into a clone, so the manager's own object stays untouched, and current
            // remains available to compare each parsed value against.
            RadBarAlgorithmParams edited = (RadBarAlgorithmParams)current.Clone();
            bool changed = false;
            foreach (KeyValuePair<FieldInfo, TextBox> row in _algorithmParamBoxes)
            {
                object value;
                // Equals compares the boxed values. For an int field holding 10, the text "10"
                // parses to 10 and matches, so nothing is marked changed. Text such as "abc" fails
                // to parse, so the clone keeps the field's current value.
                if (TryParse(row.Value.Text, row.Key.FieldType, out value) && !value.Equals(row.Key.GetValue(current)))
                {
                    row.Key.SetValue(edited, value);
                    changed = true;
                }
            }
            if (changed)
                AnalysisManager.AlgorithmParams = edited;

            object number;
            // When parsing fails, the property keeps its value.
            if (TryParse(textBoxEnergyInterval.Text, typeof(double), out number))
                AnalysisManager.EnergyInterval = (double)number;
            if (TryParse(textBoxEnergyOffset.Text, typeof(double), out number))
                AnalysisManager.EnergyOffset = (double)number;
            AnalysisManager.PeakDetectionSpectrum = (AnalysisManager.PeakDetectionSpectrumTypes)comboBoxPeakDetection.SelectedItem;
            AnalysisManager.ThreatBandsIncludeHighEnergyTotal = checkBoxHighEnergyTotal.Checked;
            AnalysisManager.ExportDirectory = textBoxExportDirectory.Text;
            AnalysisManager.AutoRestart = checkBoxAutoRestart.Checked;
            AnalysisManager.ExportAnalysisDirectory = textBoxExportAnalysisDirectory.Text;
            AnalysisManager.SaveAnalysis = checkBoxSaveAnalysis.Checked;

            // Redisplaying replaces rejected text with the value that was kept, so the boxes
            // always show the state actually in force.
            DisplayAnalysisParams();
        }

        /// <summary>
        /// Shows the running analysis' results.
        /// </summary>
        public void DisplayAcquisitionResults()
        {
            RadBarAlgorithm algorithm = AnalysisManager.RadBarAlgorithm;
            // F3 gives three decimals, so a rate of 0.12345 shows as "0.123".
            labelDoseRate.Text = string.Format(Culture, "Dose rate: {0:F3} µSv/h", algorithm.DoseRate);
            labelValidBins.Text = string.Format(Culture, "Valid bins: {0}", algorithm.ValidBins);
            labelDoseRateError.Text = string.Format(Culture, "Total dose rate error: {0:F1}%", algorithm.TotalDoseRateErrorPercentage);
            labelIterations.Text = string.Format(Culture, "Iterations: {0}", algorithm.Iterations);
            labelCaesium.Text = string.Format(Culture, "Cs-137 net fluence: {0:F1}{1}", AnalysisManager.CaesiumNetFluence,
                AnalysisManager.CaesiumPeakDetected ? " (detected)" : "");
        }

        private static bool TryParse(string text, Type type, out object value)
        {
            try
            {
                // An empty string for a double raises FormatException, and "300" for a byte raises
                // OverflowException; both cases return false. Any other exception is not caught
                // here and passes to the caller.
                value = Convert.ChangeType(text, type, Culture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                value = null;
                return false;
            }
        }

        private void comboBoxPlotMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting DataSource in the constructor can fire this handler before any subscriber
            // exists, which is why the null check is needed.
            if (PlotModeChanged != null)
                PlotModeChanged(this, EventArgs.Empty);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (AnalysisParameterChanged != null)
                AnalysisParameterChanged(this, EventArgs.Empty);
        }
    }
}
