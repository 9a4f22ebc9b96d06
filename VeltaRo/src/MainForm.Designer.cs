using VeltaRo.Controls;

namespace VeltaRo
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private VeltaRo.Controls.RoundedPanel roundedPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonLabTest;
        private System.Windows.Forms.CheckBox checkBoxEmulate;
        private AcquisitionPane acquisitionPane;
        private System.Windows.Forms.Panel panelRightContainer;
        private System.Windows.Forms.Panel panelLeftContainer;
        private VeltaRo.Controls.RoundedPanel roundedPanel2;
        private System.Windows.Forms.Panel panelRightBody;
        private System.Windows.Forms.Panel panelLeftBody;
        private Controls.RoundedButton tabButtonScan;
        private ShadowedLabel shadowedLabel1;
        private Controls.RoundedButton tabButtonSettings;
        private Controls.RoundedButton tabButtonHistory;
        private Controls.SettingsPane settingsPane;
        private Controls.HistoryPane historyPane;
        private System.Windows.Forms.Panel panelMain;
        private Controls.RoundedButton roundedButton1;
        private Controls.ShadowedLabel shadowedLabelTabTitle;
        private RoundedPanel roundedPanel4;
        private RoundedPanel roundedPanel3;
        private RoundedButton tabButtonAutoUpdate;
        private System.Windows.Forms.ProgressBar updateStatusProgress;


        private System.Windows.Forms.Timer _updateTimer = new System.Windows.Forms.Timer();

        // whether or not this is the first time the form has been shown. Assume the first time the form is shown
        // is the entire lifetime of the program and wrap initialisation appropriately.
        // Also we use this to determine whether or not to check for updates.
        private bool _firstShown = true;
        private bool _hotKeyForLabTestForm = true;
        private bool _hotKeyForForceComplete = true;
        private bool _hotKeyForForceCompleteWithCaesiumWarning = true;
        private bool _hotGrid = true;
        private bool _showSettingsTab = true;
        private System.Windows.Forms.Timer m_autoUpdateTimer = new System.Windows.Forms.Timer();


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panelRightContainer = new System.Windows.Forms.Panel();
            this.panelRightBody = new System.Windows.Forms.Panel();
            this.acquisitionPane = new VeltaRo.Controls.AcquisitionPane();
            this.settingsPane = new VeltaRo.Controls.SettingsPane();
            this.historyPane = new VeltaRo.Controls.HistoryPane();
            this.roundedPanel1 = new VeltaRo.Controls.RoundedPanel();
            this.shadowedLabelTabTitle = new VeltaRo.Controls.ShadowedLabel();
            this.checkBoxEmulate = new System.Windows.Forms.CheckBox();
            this.buttonLabTest = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelLeftContainer = new System.Windows.Forms.Panel();
            this.panelLeftBody = new System.Windows.Forms.Panel();
            this.updateStatusProgress = new System.Windows.Forms.ProgressBar();
            this.roundedPanel4 = new VeltaRo.Controls.RoundedPanel();
            this.roundedPanel3 = new VeltaRo.Controls.RoundedPanel();
            this.tabButtonAutoUpdate = new VeltaRo.Controls.RoundedButton();
            this.tabButtonSettings = new VeltaRo.Controls.RoundedButton();
            this.tabButtonHistory = new VeltaRo.Controls.RoundedButton();
            this.tabButtonScan = new VeltaRo.Controls.RoundedButton();
            this.roundedPanel2 = new VeltaRo.Controls.RoundedPanel();
            this.shadowedLabel1 = new VeltaRo.Controls.ShadowedLabel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.roundedButton1 = new VeltaRo.Controls.RoundedButton();
            this.panelRightContainer.SuspendLayout();
            this.panelRightBody.SuspendLayout();
            this.roundedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelLeftContainer.SuspendLayout();
            this.panelLeftBody.SuspendLayout();
            this.roundedPanel2.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRightContainer
            // 
            this.panelRightContainer.BackColor = System.Drawing.Color.Transparent;
            this.panelRightContainer.Controls.Add(this.panelRightBody);
            this.panelRightContainer.Controls.Add(this.roundedPanel1);
            this.panelRightContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRightContainer.Location = new System.Drawing.Point(300, 0);
            this.panelRightContainer.Name = "panelRightContainer";
            this.panelRightContainer.Size = new System.Drawing.Size(718, 629);
            this.panelRightContainer.TabIndex = 13;
            // 
            // panelRightBody
            // 
            this.panelRightBody.BackColor = System.Drawing.Color.Transparent;
            this.panelRightBody.Controls.Add(this.acquisitionPane);
            this.panelRightBody.Controls.Add(this.settingsPane);
            this.panelRightBody.Controls.Add(this.historyPane);
            this.panelRightBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRightBody.Location = new System.Drawing.Point(0, 45);
            this.panelRightBody.Name = "panelRightBody";
            this.panelRightBody.Size = new System.Drawing.Size(718, 584);
            this.panelRightBody.TabIndex = 13;
            // 
            // acquisitionPane
            // 
            this.acquisitionPane.AutoCentreInParent = true;
            this.acquisitionPane.AutoSize = true;
            this.acquisitionPane.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.acquisitionPane.ButtonEnabled = true;
            this.acquisitionPane.ButtonText = "START";
            this.acquisitionPane.CaesiumWarning = false;
            this.acquisitionPane.DoseRate = 0D;
            this.acquisitionPane.DoseRateProminent = true;
            this.acquisitionPane.DoseRateVisible = false;
            this.acquisitionPane.LiveDoseRate = 0D;
            this.acquisitionPane.LiveDoseRateVisible = true;
            this.acquisitionPane.LiveMode = false;
            this.acquisitionPane.Location = new System.Drawing.Point(0, 0);
            this.acquisitionPane.Name = "acquisitionPane";
            this.acquisitionPane.PercentageText = "100%";
            this.acquisitionPane.Size = new System.Drawing.Size(559, 584);
            this.acquisitionPane.StatusText = "Complete";
            this.acquisitionPane.TabIndex = 12;
            this.acquisitionPane.Visible = false;
            this.acquisitionPane.StartButtonClick += new System.EventHandler(this.acquisitionPane_StartButtonClick);
            this.acquisitionPane.BackgroundClick += new System.EventHandler<VeltaRo.Controls.BackgroundClickEventArgs>(this.acquisitionPane_BackgroundClick);
            // 
            // settingsPane
            // 
            this.settingsPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsPane.Location = new System.Drawing.Point(0, 0);
            this.settingsPane.Name = "settingsPane";
            this.settingsPane.Size = new System.Drawing.Size(718, 584);
            this.settingsPane.TabIndex = 14;
            this.settingsPane.Visible = false;
            // 
            // historyPane
            // 
            this.historyPane.AnalysisHistory = null;
            this.historyPane.AnalysisManager = null;
            this.historyPane.AppSettings = null;
            this.historyPane.BackColor = System.Drawing.Color.DimGray;
            this.historyPane.ColorManager = null;
            this.historyPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyPane.Location = new System.Drawing.Point(0, 0);
            this.historyPane.Name = "historyPane";
            this.historyPane.Size = new System.Drawing.Size(718, 584);
            this.historyPane.TabIndex = 13;
            this.historyPane.Visible = false;
            // 
            // roundedPanel1
            // 
            this.roundedPanel1.BackColor = System.Drawing.Color.Transparent;
            this.roundedPanel1.BackgroundBrush = null;
            this.roundedPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.roundedPanel1.BorderWidth = 1F;
            this.roundedPanel1.BottomColor = System.Drawing.Color.Black;
            this.roundedPanel1.Controls.Add(this.shadowedLabelTabTitle);
            this.roundedPanel1.Controls.Add(this.checkBoxEmulate);
            this.roundedPanel1.Controls.Add(this.buttonLabTest);
            this.roundedPanel1.Controls.Add(this.pictureBox1);
            this.roundedPanel1.CornerBottomLeft = false;
            this.roundedPanel1.CornerBottomRight = false;
            this.roundedPanel1.CornerRadius = 6F;
            this.roundedPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.roundedPanel1.HighLightAngle = 0F;
            this.roundedPanel1.HighLightOpacity = ((byte)(128));
            this.roundedPanel1.HighLightWidth = 0F;
            this.roundedPanel1.Location = new System.Drawing.Point(0, 0);
            this.roundedPanel1.Name = "roundedPanel1";
            this.roundedPanel1.RoundedBackColor = System.Drawing.Color.Empty;
            this.roundedPanel1.RoundedBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.roundedPanel1.Size = new System.Drawing.Size(718, 45);
            this.roundedPanel1.TabIndex = 11;
            this.roundedPanel1.TopColor = System.Drawing.Color.Silver;
            // 
            // shadowedLabelTabTitle
            // 
            this.shadowedLabelTabTitle.AutoCentreInParent = true;
            this.shadowedLabelTabTitle.AutoSize = true;
            this.shadowedLabelTabTitle.BackColor = System.Drawing.Color.Transparent;
            this.shadowedLabelTabTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shadowedLabelTabTitle.ForeColor = System.Drawing.Color.White;
            this.shadowedLabelTabTitle.Location = new System.Drawing.Point(229, 12);
            this.shadowedLabelTabTitle.Name = "shadowedLabelTabTitle";
            this.shadowedLabelTabTitle.ShadowColor = System.Drawing.Color.Black;
            this.shadowedLabelTabTitle.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("shadowedLabelTabTitle.ShadowOffset")));
            this.shadowedLabelTabTitle.Size = new System.Drawing.Size(48, 19);
            this.shadowedLabelTabTitle.TabIndex = 0;
            this.shadowedLabelTabTitle.Text = "Scan";
            // 
            // checkBoxEmulate
            // 
            this.checkBoxEmulate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxEmulate.AutoSize = true;
            this.checkBoxEmulate.Location = new System.Drawing.Point(457, 12);
            this.checkBoxEmulate.Name = "checkBoxEmulate";
            this.checkBoxEmulate.Size = new System.Drawing.Size(64, 17);
            this.checkBoxEmulate.TabIndex = 12;
            this.checkBoxEmulate.Text = "Emulate";
            this.checkBoxEmulate.UseVisualStyleBackColor = true;
            this.checkBoxEmulate.Visible = false;
            this.checkBoxEmulate.CheckedChanged += new System.EventHandler(this.checkBoxEmulate_CheckedChanged);
            // 
            // buttonLabTest
            // 
            this.buttonLabTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLabTest.Location = new System.Drawing.Point(351, 8);
            this.buttonLabTest.Name = "buttonLabTest";
            this.buttonLabTest.Size = new System.Drawing.Size(75, 23);
            this.buttonLabTest.TabIndex = 11;
            this.buttonLabTest.Text = "Lab test";
            this.buttonLabTest.UseVisualStyleBackColor = true;
            this.buttonLabTest.Visible = false;
            this.buttonLabTest.Click += new System.EventHandler(this.buttonLabTest_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::VeltaRo.Properties.Resources.PelbeTix_Logo_2_Colour_light;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Location = new System.Drawing.Point(627, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(91, 37);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panelLeftContainer
            // 
            this.panelLeftContainer.BackColor = System.Drawing.Color.Transparent;
            this.panelLeftContainer.Controls.Add(this.panelLeftBody);
            this.panelLeftContainer.Controls.Add(this.roundedPanel2);
            this.panelLeftContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftContainer.Location = new System.Drawing.Point(0, 0);
            this.panelLeftContainer.Name = "panelLeftContainer";
            this.panelLeftContainer.Size = new System.Drawing.Size(300, 629);
            this.panelLeftContainer.TabIndex = 14;
            // 
            // panelLeftBody
            // 
            this.panelLeftBody.BackColor = System.Drawing.Color.Transparent;
            this.panelLeftBody.Controls.Add(this.updateStatusProgress);
            this.panelLeftBody.Controls.Add(this.roundedPanel4);
            this.panelLeftBody.Controls.Add(this.roundedPanel3);
            this.panelLeftBody.Controls.Add(this.tabButtonAutoUpdate);
            this.panelLeftBody.Controls.Add(this.tabButtonSettings);
            this.panelLeftBody.Controls.Add(this.tabButtonHistory);
            this.panelLeftBody.Controls.Add(this.tabButtonScan);
            this.panelLeftBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeftBody.Location = new System.Drawing.Point(0, 45);
            this.panelLeftBody.Name = "panelLeftBody";
            this.panelLeftBody.Size = new System.Drawing.Size(300, 584);
            this.panelLeftBody.TabIndex = 13;
            // 
            // updateStatusProgress
            // 
            this.updateStatusProgress.Location = new System.Drawing.Point(57, 167);
            this.updateStatusProgress.Name = "updateStatusProgress";
            this.updateStatusProgress.Size = new System.Drawing.Size(207, 10);
            this.updateStatusProgress.TabIndex = 7;
            this.updateStatusProgress.Visible = false;
            // 
            // roundedPanel4
            // 
            this.roundedPanel4.BackgroundBrush = null;
            this.roundedPanel4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.roundedPanel4.BorderWidth = 1F;
            this.roundedPanel4.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.roundedPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.roundedPanel4.HighLightAngle = 0F;
            this.roundedPanel4.HighLightOpacity = ((byte)(96));
            this.roundedPanel4.HighLightWidth = 0F;
            this.roundedPanel4.Location = new System.Drawing.Point(0, 208);
            this.roundedPanel4.Name = "roundedPanel4";
            this.roundedPanel4.RoundedBackColor = System.Drawing.Color.Empty;
            this.roundedPanel4.RoundedBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.roundedPanel4.Size = new System.Drawing.Size(300, 36);
            this.roundedPanel4.TabIndex = 6;
            this.roundedPanel4.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            // 
            // roundedPanel3
            // 
            this.roundedPanel3.BackgroundBrush = null;
            this.roundedPanel3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.roundedPanel3.BorderWidth = 1F;
            this.roundedPanel3.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.roundedPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.roundedPanel3.HighLightAngle = 0F;
            this.roundedPanel3.HighLightOpacity = ((byte)(96));
            this.roundedPanel3.HighLightWidth = 0F;
            this.roundedPanel3.Location = new System.Drawing.Point(0, 172);
            this.roundedPanel3.Name = "roundedPanel3";
            this.roundedPanel3.RoundedBackColor = System.Drawing.Color.Empty;
            this.roundedPanel3.RoundedBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.roundedPanel3.Size = new System.Drawing.Size(300, 36);
            this.roundedPanel3.TabIndex = 5;
            this.roundedPanel3.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            // 
            // tabButtonAutoUpdate
            // 
            this.tabButtonAutoUpdate.AnimationSpeed = 4;
            this.tabButtonAutoUpdate.AutoCentreInParent = false;
            this.tabButtonAutoUpdate.BackgroundBrush = null;
            this.tabButtonAutoUpdate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.tabButtonAutoUpdate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabButtonAutoUpdate.BorderWidth = 0.5F;
            this.tabButtonAutoUpdate.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.tabButtonAutoUpdate.CornerBottomLeft = false;
            this.tabButtonAutoUpdate.CornerBottomRight = false;
            this.tabButtonAutoUpdate.CornerRadius = 4F;
            this.tabButtonAutoUpdate.CornerTopLeft = false;
            this.tabButtonAutoUpdate.CornerTopRight = false;
            this.tabButtonAutoUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.tabButtonAutoUpdate.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabButtonAutoUpdate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabButtonAutoUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
            this.tabButtonAutoUpdate.HighLightAngle = 0F;
            this.tabButtonAutoUpdate.HighLightOpacity = ((byte)(96));
            this.tabButtonAutoUpdate.HighLightWidth = 0F;
            this.tabButtonAutoUpdate.Image = global::VeltaRo.Properties.Resources.Settings_icon;
            this.tabButtonAutoUpdate.ImageMargin = 10F;
            this.tabButtonAutoUpdate.IsDefault = false;
            this.tabButtonAutoUpdate.Location = new System.Drawing.Point(0, 129);
            this.tabButtonAutoUpdate.Name = "tabButtonAutoUpdate";
            this.tabButtonAutoUpdate.Selected = false;
            this.tabButtonAutoUpdate.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(107)))), ((int)(((byte)(233)))));
            this.tabButtonAutoUpdate.SelectedForeColor = System.Drawing.Color.White;
            this.tabButtonAutoUpdate.SelectedImage = global::VeltaRo.Properties.Resources.Settings_selected_icon;
            this.tabButtonAutoUpdate.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tabButtonAutoUpdate.SelectedTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(143)))), ((int)(((byte)(247)))));
            this.tabButtonAutoUpdate.ShadowColor = System.Drawing.Color.Transparent;
            this.tabButtonAutoUpdate.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("tabButtonAutoUpdate.ShadowOffset")));
            this.tabButtonAutoUpdate.ShowButtonFlare = true;
            this.tabButtonAutoUpdate.ShowButtonTextShift = false;
            this.tabButtonAutoUpdate.Size = new System.Drawing.Size(300, 43);
            this.tabButtonAutoUpdate.TabIndex = 3;
            this.tabButtonAutoUpdate.Text = "Check For Updates";
            this.tabButtonAutoUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabButtonAutoUpdate.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            this.tabButtonAutoUpdate.Visible = false;
            this.tabButtonAutoUpdate.AnimationComplete += new System.EventHandler(this.tabButtonAutoUpdate_AnimationComplete);
            this.tabButtonAutoUpdate.Click += new System.EventHandler(this.tabButtonAutoUpdate_Click);
            // 
            // tabButtonSettings
            // 
            this.tabButtonSettings.AnimationSpeed = 4;
            this.tabButtonSettings.AutoCentreInParent = false;
            this.tabButtonSettings.BackgroundBrush = null;
            this.tabButtonSettings.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.tabButtonSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabButtonSettings.BorderWidth = 0.5F;
            this.tabButtonSettings.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.tabButtonSettings.CornerBottomLeft = false;
            this.tabButtonSettings.CornerBottomRight = false;
            this.tabButtonSettings.CornerRadius = 4F;
            this.tabButtonSettings.CornerTopLeft = false;
            this.tabButtonSettings.CornerTopRight = false;
            this.tabButtonSettings.DialogResult = System.Windows.Forms.DialogResult.None;
            this.tabButtonSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabButtonSettings.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabButtonSettings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
            this.tabButtonSettings.HighLightAngle = 0F;
            this.tabButtonSettings.HighLightOpacity = ((byte)(96));
            this.tabButtonSettings.HighLightWidth = 0F;
            this.tabButtonSettings.Image = global::VeltaRo.Properties.Resources.Settings_icon;
            this.tabButtonSettings.ImageMargin = 10F;
            this.tabButtonSettings.IsDefault = false;
            this.tabButtonSettings.Location = new System.Drawing.Point(0, 86);
            this.tabButtonSettings.Name = "tabButtonSettings";
            this.tabButtonSettings.Selected = false;
            this.tabButtonSettings.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(107)))), ((int)(((byte)(233)))));
            this.tabButtonSettings.SelectedForeColor = System.Drawing.Color.White;
            this.tabButtonSettings.SelectedImage = global::VeltaRo.Properties.Resources.Settings_selected_icon;
            this.tabButtonSettings.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tabButtonSettings.SelectedTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(143)))), ((int)(((byte)(247)))));
            this.tabButtonSettings.ShadowColor = System.Drawing.Color.Transparent;
            this.tabButtonSettings.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("tabButtonSettings.ShadowOffset")));
            this.tabButtonSettings.ShowButtonFlare = true;
            this.tabButtonSettings.ShowButtonTextShift = false;
            this.tabButtonSettings.Size = new System.Drawing.Size(300, 43);
            this.tabButtonSettings.TabIndex = 2;
            this.tabButtonSettings.Text = "About";
            this.tabButtonSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabButtonSettings.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            this.tabButtonSettings.Click += new System.EventHandler(this.tabButtonSettings_Click);
            // 
            // tabButtonHistory
            // 
            this.tabButtonHistory.AnimationSpeed = 4;
            this.tabButtonHistory.AutoCentreInParent = false;
            this.tabButtonHistory.BackgroundBrush = null;
            this.tabButtonHistory.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.tabButtonHistory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabButtonHistory.BorderWidth = 0.5F;
            this.tabButtonHistory.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.tabButtonHistory.CornerBottomLeft = false;
            this.tabButtonHistory.CornerBottomRight = false;
            this.tabButtonHistory.CornerRadius = 4F;
            this.tabButtonHistory.CornerTopLeft = false;
            this.tabButtonHistory.CornerTopRight = false;
            this.tabButtonHistory.DialogResult = System.Windows.Forms.DialogResult.None;
            this.tabButtonHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabButtonHistory.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabButtonHistory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
            this.tabButtonHistory.HighLightAngle = 0F;
            this.tabButtonHistory.HighLightOpacity = ((byte)(96));
            this.tabButtonHistory.HighLightWidth = 0F;
            this.tabButtonHistory.Image = global::VeltaRo.Properties.Resources.History_icon;
            this.tabButtonHistory.ImageMargin = 10F;
            this.tabButtonHistory.IsDefault = false;
            this.tabButtonHistory.Location = new System.Drawing.Point(0, 43);
            this.tabButtonHistory.Name = "tabButtonHistory";
            this.tabButtonHistory.Selected = false;
            this.tabButtonHistory.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(107)))), ((int)(((byte)(233)))));
            this.tabButtonHistory.SelectedForeColor = System.Drawing.Color.White;
            this.tabButtonHistory.SelectedImage = global::VeltaRo.Properties.Resources.History_selected_icon;
            this.tabButtonHistory.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tabButtonHistory.SelectedTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(143)))), ((int)(((byte)(247)))));
            this.tabButtonHistory.ShadowColor = System.Drawing.Color.Transparent;
            this.tabButtonHistory.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("tabButtonHistory.ShadowOffset")));
            this.tabButtonHistory.ShowButtonFlare = true;
            this.tabButtonHistory.ShowButtonTextShift = false;
            this.tabButtonHistory.Size = new System.Drawing.Size(300, 43);
            this.tabButtonHistory.TabIndex = 1;
            this.tabButtonHistory.Text = "History";
            this.tabButtonHistory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabButtonHistory.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            this.tabButtonHistory.Click += new System.EventHandler(this.tabButtonHistory_Click);
            // 
            // tabButtonScan
            // 
            this.tabButtonScan.AnimationSpeed = 4;
            this.tabButtonScan.AutoCentreInParent = false;
            this.tabButtonScan.BackgroundBrush = null;
            this.tabButtonScan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.tabButtonScan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabButtonScan.BorderWidth = 0.5F;
            this.tabButtonScan.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.tabButtonScan.CornerBottomLeft = false;
            this.tabButtonScan.CornerBottomRight = false;
            this.tabButtonScan.CornerRadius = 4F;
            this.tabButtonScan.CornerTopLeft = false;
            this.tabButtonScan.CornerTopRight = false;
            this.tabButtonScan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.tabButtonScan.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabButtonScan.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabButtonScan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
            this.tabButtonScan.HighLightAngle = 0F;
            this.tabButtonScan.HighLightOpacity = ((byte)(96));
            this.tabButtonScan.HighLightWidth = 0F;
            this.tabButtonScan.Image = global::VeltaRo.Properties.Resources.Scan_icon;
            this.tabButtonScan.ImageMargin = 10F;
            this.tabButtonScan.IsDefault = false;
            this.tabButtonScan.Location = new System.Drawing.Point(0, 0);
            this.tabButtonScan.Name = "tabButtonScan";
            this.tabButtonScan.Selected = true;
            this.tabButtonScan.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(107)))), ((int)(((byte)(233)))));
            this.tabButtonScan.SelectedForeColor = System.Drawing.Color.White;
            this.tabButtonScan.SelectedImage = global::VeltaRo.Properties.Resources.Scan_selected_icon;
            this.tabButtonScan.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tabButtonScan.SelectedTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(143)))), ((int)(((byte)(247)))));
            this.tabButtonScan.ShadowColor = System.Drawing.Color.Transparent;
            this.tabButtonScan.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("tabButtonScan.ShadowOffset")));
            this.tabButtonScan.ShowButtonFlare = true;
            this.tabButtonScan.ShowButtonTextShift = false;
            this.tabButtonScan.Size = new System.Drawing.Size(300, 43);
            this.tabButtonScan.TabIndex = 0;
            this.tabButtonScan.Text = "Scan";
            this.tabButtonScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabButtonScan.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            this.tabButtonScan.Click += new System.EventHandler(this.tabButtonScan_Click);
            // 
            // roundedPanel2
            // 
            this.roundedPanel2.BackColor = System.Drawing.Color.Transparent;
            this.roundedPanel2.BackgroundBrush = null;
            this.roundedPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.roundedPanel2.BorderWidth = 1F;
            this.roundedPanel2.BottomColor = System.Drawing.Color.Black;
            this.roundedPanel2.Controls.Add(this.shadowedLabel1);
            this.roundedPanel2.CornerBottomLeft = false;
            this.roundedPanel2.CornerBottomRight = false;
            this.roundedPanel2.CornerRadius = 6F;
            this.roundedPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.roundedPanel2.HighLightAngle = 0F;
            this.roundedPanel2.HighLightOpacity = ((byte)(128));
            this.roundedPanel2.HighLightWidth = 0F;
            this.roundedPanel2.Location = new System.Drawing.Point(0, 0);
            this.roundedPanel2.Name = "roundedPanel2";
            this.roundedPanel2.RoundedBackColor = System.Drawing.Color.Empty;
            this.roundedPanel2.RoundedBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.roundedPanel2.Size = new System.Drawing.Size(300, 45);
            this.roundedPanel2.TabIndex = 12;
            this.roundedPanel2.TopColor = System.Drawing.Color.Silver;
            // 
            // shadowedLabel1
            // 
            this.shadowedLabel1.AutoSize = true;
            this.shadowedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.shadowedLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shadowedLabel1.ForeColor = System.Drawing.Color.White;
            this.shadowedLabel1.Location = new System.Drawing.Point(93, 13);
            this.shadowedLabel1.Name = "shadowedLabel1";
            this.shadowedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.shadowedLabel1.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("shadowedLabel1.ShadowOffset")));
            this.shadowedLabel1.Size = new System.Drawing.Size(69, 19);
            this.shadowedLabel1.TabIndex = 0;
            this.shadowedLabel1.Text = "Options";
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Controls.Add(this.panelRightContainer);
            this.panelMain.Controls.Add(this.panelLeftContainer);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1018, 629);
            this.panelMain.TabIndex = 15;
            // 
            // roundedButton1
            // 
            this.roundedButton1.AnimationSpeed = 4;
            this.roundedButton1.AutoCentreInParent = false;
            this.roundedButton1.BackgroundBrush = null;
            this.roundedButton1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
            this.roundedButton1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.roundedButton1.BorderWidth = 1F;
            this.roundedButton1.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.roundedButton1.CornerBottomLeft = true;
            this.roundedButton1.CornerBottomRight = true;
            this.roundedButton1.CornerRadius = 4F;
            this.roundedButton1.CornerTopLeft = true;
            this.roundedButton1.CornerTopRight = true;
            this.roundedButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.roundedButton1.HighLightAngle = 0F;
            this.roundedButton1.HighLightOpacity = ((byte)(96));
            this.roundedButton1.HighLightWidth = 0F;
            this.roundedButton1.Image = null;
            this.roundedButton1.ImageMargin = 10F;
            this.roundedButton1.IsDefault = false;
            this.roundedButton1.Location = new System.Drawing.Point(0, 0);
            this.roundedButton1.Name = "roundedButton1";
            this.roundedButton1.Selected = false;
            this.roundedButton1.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(107)))), ((int)(((byte)(233)))));
            this.roundedButton1.SelectedForeColor = System.Drawing.Color.White;
            this.roundedButton1.SelectedImage = null;
            this.roundedButton1.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.roundedButton1.SelectedTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(143)))), ((int)(((byte)(247)))));
            this.roundedButton1.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.roundedButton1.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("roundedButton1.ShadowOffset")));
            this.roundedButton1.ShowButtonFlare = true;
            this.roundedButton1.ShowButtonTextShift = false;
            this.roundedButton1.Size = new System.Drawing.Size(0, 0);
            this.roundedButton1.TabIndex = 0;
            this.roundedButton1.Text = "roundedButton1";
            this.roundedButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.roundedButton1.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BackgroundImage = global::VeltaRo.Properties.Resources.Background_1280x800;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1018, 629);
            this.Controls.Add(this.panelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 657);
            this.Name = "MainForm";
            this.Text = "PelbeTix";
            this.panelRightContainer.ResumeLayout(false);
            this.panelRightBody.ResumeLayout(false);
            this.panelRightBody.PerformLayout();
            this.roundedPanel1.ResumeLayout(false);
            this.roundedPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelLeftContainer.ResumeLayout(false);
            this.panelLeftBody.ResumeLayout(false);
            this.roundedPanel2.ResumeLayout(false);
            this.roundedPanel2.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private enum AutoUpdateStatus
        {
            Idle,
            CheckingForUpdates,
            DownloadingUpdate,
            UpdateDownloaded,
            Error,
            NoUpdates,
        }
    }
}
