namespace VeltaRo
{
    partial class LabTestForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spectrumPlot = new USBSpect.SpectrumPlot();
            this.comboBoxPlotMode = new System.Windows.Forms.ComboBox();
            this.labelTraceName = new System.Windows.Forms.Label();
            this.labelXRange = new System.Windows.Forms.Label();
            this.labelYRange = new System.Windows.Forms.Label();
            this.flowLayoutPanelParams = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanelAlgorithm = new System.Windows.Forms.TableLayoutPanel();
            this.labelEnergyInterval = new System.Windows.Forms.Label();
            this.textBoxEnergyInterval = new System.Windows.Forms.TextBox();
            this.labelEnergyOffset = new System.Windows.Forms.Label();
            this.textBoxEnergyOffset = new System.Windows.Forms.TextBox();
            this.labelPeakDetection = new System.Windows.Forms.Label();
            this.comboBoxPeakDetection = new System.Windows.Forms.ComboBox();
            this.checkBoxHighEnergyTotal = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveLoadParams = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoRestart = new System.Windows.Forms.CheckBox();
            this.textBoxExportDirectory = new System.Windows.Forms.TextBox();
            this.checkBoxSaveAnalysis = new System.Windows.Forms.CheckBox();
            this.textBoxExportAnalysisDirectory = new System.Windows.Forms.TextBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.flowLayoutPanelResults = new System.Windows.Forms.FlowLayoutPanel();
            this.labelDoseRate = new System.Windows.Forms.Label();
            this.labelValidBins = new System.Windows.Forms.Label();
            this.labelDoseRateError = new System.Windows.Forms.Label();
            this.labelIterations = new System.Windows.Forms.Label();
            this.labelCaesium = new System.Windows.Forms.Label();
            this.checkBoxSaveCancelled = new System.Windows.Forms.CheckBox();
            this.checkBoxCancelledToHistory = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelParams.SuspendLayout();
            this.flowLayoutPanelResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // spectrumPlot
            // 
            this.spectrumPlot.Name = "spectrumPlot";
            this.spectrumPlot.Location = new System.Drawing.Point(12, 44);
            this.spectrumPlot.Size = new System.Drawing.Size(600, 380);
            this.spectrumPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.spectrumPlot.TabIndex = 0;
            // 
            // comboBoxPlotMode
            // 
            this.comboBoxPlotMode.Name = "comboBoxPlotMode";
            this.comboBoxPlotMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPlotMode.Location = new System.Drawing.Point(12, 12);
            this.comboBoxPlotMode.Size = new System.Drawing.Size(120, 21);
            this.comboBoxPlotMode.TabIndex = 1;
            this.comboBoxPlotMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxPlotMode_SelectedIndexChanged);
            // 
            // labelTraceName
            // 
            this.labelTraceName.Name = "labelTraceName";
            this.labelTraceName.Location = new System.Drawing.Point(150, 15);
            this.labelTraceName.Size = new System.Drawing.Size(140, 20);
            // 
            // labelXRange
            // 
            this.labelXRange.Name = "labelXRange";
            this.labelXRange.Location = new System.Drawing.Point(300, 15);
            this.labelXRange.Size = new System.Drawing.Size(140, 20);
            // 
            // labelYRange
            // 
            this.labelYRange.Name = "labelYRange";
            this.labelYRange.Location = new System.Drawing.Point(450, 15);
            this.labelYRange.Size = new System.Drawing.Size(160, 20);
            // 
            // flowLayoutPanelParams
            // 
            this.flowLayoutPanelParams.Controls.Add(this.tableLayoutPanelAlgorithm);
            this.flowLayoutPanelParams.Controls.Add(this.labelEnergyInterval);
            this.flowLayoutPanelParams.Controls.Add(this.textBoxEnergyInterval);
            this.flowLayoutPanelParams.Controls.Add(this.labelEnergyOffset);
            this.flowLayoutPanelParams.Controls.Add(this.textBoxEnergyOffset);
            this.flowLayoutPanelParams.Controls.Add(this.labelPeakDetection);
            this.flowLayoutPanelParams.Controls.Add(this.comboBoxPeakDetection);
            this.flowLayoutPanelParams.Controls.Add(this.checkBoxHighEnergyTotal);
            this.flowLayoutPanelParams.Controls.Add(this.checkBoxSaveLoadParams);
            this.flowLayoutPanelParams.Controls.Add(this.checkBoxAutoRestart);
            this.flowLayoutPanelParams.Controls.Add(this.textBoxExportDirectory);
            this.flowLayoutPanelParams.Controls.Add(this.checkBoxSaveAnalysis);
            this.flowLayoutPanelParams.Controls.Add(this.textBoxExportAnalysisDirectory);
            this.flowLayoutPanelParams.Controls.Add(this.buttonApply);
            this.flowLayoutPanelParams.Name = "flowLayoutPanelParams";
            this.flowLayoutPanelParams.AutoScroll = true;
            this.flowLayoutPanelParams.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelParams.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelParams.WrapContents = false;
            this.flowLayoutPanelParams.Location = new System.Drawing.Point(624, 12);
            this.flowLayoutPanelParams.Size = new System.Drawing.Size(300, 560);
            this.flowLayoutPanelParams.TabIndex = 2;
            // 
            // tableLayoutPanelAlgorithm
            // 
            this.tableLayoutPanelAlgorithm.Name = "tableLayoutPanelAlgorithm";
            this.tableLayoutPanelAlgorithm.AutoSize = true;
            this.tableLayoutPanelAlgorithm.ColumnCount = 2;
            this.tableLayoutPanelAlgorithm.TabIndex = 0;
            // 
            // labelEnergyInterval
            // 
            this.labelEnergyInterval.Name = "labelEnergyInterval";
            this.labelEnergyInterval.AutoSize = true;
            this.labelEnergyInterval.Text = "Energy interval keV";
            // 
            // textBoxEnergyInterval
            // 
            this.textBoxEnergyInterval.Name = "textBoxEnergyInterval";
            this.textBoxEnergyInterval.Size = new System.Drawing.Size(100, 20);
            // 
            // labelEnergyOffset
            // 
            this.labelEnergyOffset.Name = "labelEnergyOffset";
            this.labelEnergyOffset.AutoSize = true;
            this.labelEnergyOffset.Text = "Energy offset keV";
            // 
            // textBoxEnergyOffset
            // 
            this.textBoxEnergyOffset.Name = "textBoxEnergyOffset";
            this.textBoxEnergyOffset.Size = new System.Drawing.Size(100, 20);
            // 
            // labelPeakDetection
            // 
            this.labelPeakDetection.Name = "labelPeakDetection";
            this.labelPeakDetection.AutoSize = true;
            this.labelPeakDetection.Text = "Peak detection spectrum";
            // 
            // comboBoxPeakDetection
            // 
            this.comboBoxPeakDetection.Name = "comboBoxPeakDetection";
            this.comboBoxPeakDetection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPeakDetection.Size = new System.Drawing.Size(160, 21);
            // 
            // checkBoxHighEnergyTotal
            // 
            this.checkBoxHighEnergyTotal.Name = "checkBoxHighEnergyTotal";
            this.checkBoxHighEnergyTotal.AutoSize = true;
            this.checkBoxHighEnergyTotal.Text = "Threat bands include high energy total";
            // 
            // checkBoxSaveLoadParams
            // 
            this.checkBoxSaveLoadParams.Name = "checkBoxSaveLoadParams";
            this.checkBoxSaveLoadParams.AutoSize = true;
            this.checkBoxSaveLoadParams.Text = "Save and load parameters";
            // 
            // checkBoxAutoRestart
            // 
            this.checkBoxAutoRestart.Name = "checkBoxAutoRestart";
            this.checkBoxAutoRestart.AutoSize = true;
            this.checkBoxAutoRestart.Text = "Auto restart, exporting each analysis to:";
            // 
            // textBoxExportDirectory
            // 
            this.textBoxExportDirectory.Name = "textBoxExportDirectory";
            this.textBoxExportDirectory.Size = new System.Drawing.Size(270, 20);
            // 
            // checkBoxSaveAnalysis
            // 
            this.checkBoxSaveAnalysis.Name = "checkBoxSaveAnalysis";
            this.checkBoxSaveAnalysis.AutoSize = true;
            this.checkBoxSaveAnalysis.Text = "Save interim analyses to:";
            // 
            // textBoxExportAnalysisDirectory
            // 
            this.textBoxExportAnalysisDirectory.Name = "textBoxExportAnalysisDirectory";
            this.textBoxExportAnalysisDirectory.Size = new System.Drawing.Size(270, 20);
            // 
            // buttonApply
            // 
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(100, 28);
            this.buttonApply.Text = "Apply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // flowLayoutPanelResults
            // 
            this.flowLayoutPanelResults.Controls.Add(this.labelDoseRate);
            this.flowLayoutPanelResults.Controls.Add(this.labelValidBins);
            this.flowLayoutPanelResults.Controls.Add(this.labelDoseRateError);
            this.flowLayoutPanelResults.Controls.Add(this.labelIterations);
            this.flowLayoutPanelResults.Controls.Add(this.labelCaesium);
            this.flowLayoutPanelResults.Controls.Add(this.checkBoxSaveCancelled);
            this.flowLayoutPanelResults.Controls.Add(this.checkBoxCancelledToHistory);
            this.flowLayoutPanelResults.Name = "flowLayoutPanelResults";
            this.flowLayoutPanelResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelResults.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelResults.Location = new System.Drawing.Point(12, 432);
            this.flowLayoutPanelResults.Size = new System.Drawing.Size(600, 140);
            this.flowLayoutPanelResults.TabIndex = 3;
            // 
            // labelDoseRate
            // 
            this.labelDoseRate.Name = "labelDoseRate";
            this.labelDoseRate.AutoSize = true;
            // 
            // labelValidBins
            // 
            this.labelValidBins.Name = "labelValidBins";
            this.labelValidBins.AutoSize = true;
            // 
            // labelDoseRateError
            // 
            this.labelDoseRateError.Name = "labelDoseRateError";
            this.labelDoseRateError.AutoSize = true;
            // 
            // labelIterations
            // 
            this.labelIterations.Name = "labelIterations";
            this.labelIterations.AutoSize = true;
            // 
            // labelCaesium
            // 
            this.labelCaesium.Name = "labelCaesium";
            this.labelCaesium.AutoSize = true;
            // 
            // checkBoxSaveCancelled
            // 
            this.checkBoxSaveCancelled.Name = "checkBoxSaveCancelled";
            this.checkBoxSaveCancelled.AutoSize = true;
            this.checkBoxSaveCancelled.Text = "Save a cancelled scan's result";
            // 
            // checkBoxCancelledToHistory
            // 
            this.checkBoxCancelledToHistory.Name = "checkBoxCancelledToHistory";
            this.checkBoxCancelledToHistory.AutoSize = true;
            this.checkBoxCancelledToHistory.Text = "Put a cancelled scan into the history";
            // 
            // LabTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(936, 584);
            this.Controls.Add(this.spectrumPlot);
            this.Controls.Add(this.comboBoxPlotMode);
            this.Controls.Add(this.labelTraceName);
            this.Controls.Add(this.labelXRange);
            this.Controls.Add(this.labelYRange);
            this.Controls.Add(this.flowLayoutPanelParams);
            this.Controls.Add(this.flowLayoutPanelResults);
            this.Name = "LabTestForm";
            this.ShowInTaskbar = false;
            this.Text = "Lab test";
            this.flowLayoutPanelParams.ResumeLayout(false);
            this.flowLayoutPanelParams.PerformLayout();
            this.flowLayoutPanelResults.ResumeLayout(false);
            this.flowLayoutPanelResults.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private USBSpect.SpectrumPlot spectrumPlot;
        private System.Windows.Forms.ComboBox comboBoxPlotMode;
        private System.Windows.Forms.Label labelTraceName;
        private System.Windows.Forms.Label labelXRange;
        private System.Windows.Forms.Label labelYRange;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelParams;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAlgorithm;
        private System.Windows.Forms.Label labelEnergyInterval;
        private System.Windows.Forms.TextBox textBoxEnergyInterval;
        private System.Windows.Forms.Label labelEnergyOffset;
        private System.Windows.Forms.TextBox textBoxEnergyOffset;
        private System.Windows.Forms.Label labelPeakDetection;
        private System.Windows.Forms.ComboBox comboBoxPeakDetection;
        private System.Windows.Forms.CheckBox checkBoxHighEnergyTotal;
        private System.Windows.Forms.CheckBox checkBoxSaveLoadParams;
        private System.Windows.Forms.CheckBox checkBoxAutoRestart;
        private System.Windows.Forms.TextBox textBoxExportDirectory;
        private System.Windows.Forms.CheckBox checkBoxSaveAnalysis;
        private System.Windows.Forms.TextBox textBoxExportAnalysisDirectory;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelResults;
        private System.Windows.Forms.Label labelDoseRate;
        private System.Windows.Forms.Label labelValidBins;
        private System.Windows.Forms.Label labelDoseRateError;
        private System.Windows.Forms.Label labelIterations;
        private System.Windows.Forms.Label labelCaesium;
        private System.Windows.Forms.CheckBox checkBoxSaveCancelled;
        private System.Windows.Forms.CheckBox checkBoxCancelledToHistory;
    }
}
