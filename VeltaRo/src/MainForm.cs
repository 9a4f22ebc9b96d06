/*
 * Runs the main window. A 200 ms timer polls the detector manager, refreshes the count gauge and
 * the live dose rate, and tracks warm-up; USB device-change messages set a flag that makes the
 * next tick refresh the connected devices and attach the first detector. Settings, history and the
 * managers are created on first read by lazy properties, so the constructor's first use of
 * AnalysisManager also loads settings and history from disk. Starting a scan asks for a target and
 * enables the rad bar algorithm, and each batch of new data then updates the analysis and the pane
 * until completion adds the result to history. A status field drives the update button through
 * checking, downloading and installing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VeltaRo.Controls;
using USBSpect;
using System.Linq;


namespace VeltaRo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// At 200 ms the timer ticks five times a second. Each tick polls the devices and refreshes
        /// the display.
        /// </summary>
        private const int TimerIntervalMs = 200;
        /// <summary>
        /// The count gauge is refreshed at most once per 1000 ms, which is about every fifth tick
        /// of the 200 ms timer.
        /// </summary>
        private const int CountUpdateIntervalMs = 1000;
       
        // if true, show the options form if a rad bar analysis was completed and we are
        // not in constant analysis mode
        private bool _showEditFormWhenAnalysisComplete;

        // if true on the next timer tick detectorManager.UpdateConnectedDevices() will be called instead
        // of the usual detectorManager.UpdateDevices()
        private bool _callUpdateConnectedDevices;

        /// <summary>
        /// Created on first read by the DetectorManager property, which also attaches its event
        /// handlers. Code reads the property, not this field.
        /// </summary>
        private DetectorManager _detectorManager;

        /// <summary>
        /// Created on first read by the AnalysisManager property. That creation loads AppSettings
        /// and AnalysisHistory first, because both are passed to the constructor.
        /// </summary>
        private AnalysisManager _analysisManager;

        private ColorManager _colorManager;

        /// <summary>
        /// Loaded from disk on first read of AppSettings. SaveConfiguration may replace it with a
        /// new default instance.
        /// </summary>
        private AppSettings _appSettings;
        
        private AnalysisHistory _analysisHistory;
        /// <summary>
        /// Changed only through the Detector property, so that the WarmedUp handler is moved to the
        /// new detector and acquisition is started.
        /// </summary>
        private Detector _detector;

        /// <summary>
        /// Value of Timing.TotalSeconds at the last gauge refresh. It starts at 0, so the first
        /// refresh happens on the first tick once the timer reads one second or more.
        /// </summary>
        private double _lastCountsUpdate;
        /// <summary>
        /// Holds the current tab. SetActiveTab writes it, and the ActiveTab setter compares against
        /// it.
        /// </summary>
        private TabPanes _activeTab;
        private RadBar _radBar;
        private Gauge _gauge;
        private SpectrumPlotManager _spectrumPlotManager;
        private LabTestForm _labTestForm;
        private bool _showLabTestFormButton;
        private TargetType _defaultTarget;
        /// <summary>
        /// Overlay form shown over this window by ShowShield. It is closed and set to null by
        /// HideShield.
        /// </summary>
        private AeroForm _shieldForm;
        /// <summary>
        /// Guards ShowShield and HideShield, so a second call to either does nothing.
        /// </summary>
        private bool _shieldOn;
        private AutoUpdate.AutoUpdateManager m_autoUpdateMgr;
        /// <summary>
        /// Drives both the text of the update button and which clicks on it are acted upon. The
        /// AutoUpdate manager's callbacks, the button and the reset timer all change it.
        /// </summary>
        private AutoUpdateStatus m_autoUpdateStatus;
        /// <summary>
        /// Kept so that a Retry after a corrupt or failed download fetches the same update that the
        /// user accepted.
        /// </summary>
        private AutoUpdate.UpdateDesc m_offeredUpdate;

        
        /// <summary>
        /// The order of steps matters here. InitializeComponent must create acquisitionPane before
        /// its RadBar and Gauge are taken, and _radBar must be set before ResetAcquisitionPane
        /// sizes its arrays from ThreatBandCount.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            this.Text = ResourceHelper.ProgramTitle;

            _radBar = acquisitionPane.RadBar;
            _gauge = acquisitionPane.Gauge;

            // Touching AnalysisManager here creates it, and that loads AppSettings and
            // AnalysisHistory from disk for the first time.
            _radBar.ThreatBandCount = this.AnalysisManager.ThreatBandCount;
            int startBand;
            int bandCount;

            // The caesium bounds give a centre band and a width, and the rad bar needs the first
            // band of the highlight. For example, startBand 20 with bandCount 6 gives 20 - 3 = 17.
            // With bandCount 5, integer division gives 20 - 2 = 18.
            AnalysisManager.GetCaesiumPeakBounds(out startBand, out bandCount);
            // base zero band
            _radBar.HighLightStartBand = startBand - (bandCount / 2);
            _radBar.HighLightBandCount = bandCount; 
            _radBar.HighLightText = "Cesium";

            ResetAcquisitionPane();
            _updateTimer.Interval = TimerIntervalMs;
            _updateTimer.Tick += _updateTimer_Tick;

            // The history pane is given the same shared settings, colour manager, analysis manager
            // and history objects that this form uses, so edits made in either place land in one
            // history.
            historyPane.AppSettings = this.AppSettings;
            historyPane.ColorManager = this.ColorManager;
            historyPane.AnalysisManager = this.AnalysisManager;
            historyPane.AnalysisHistory = this.AnalysisHistory;


            _spectrumPlotManager = new SpectrumPlotManager();

            // _showLabTestFormButton has no initializer, so here it is false and the button stays
            // hidden. The lab form can still be opened with Ctrl+Shift+L or from the background
            // grid of the acquisition pane.
            buttonLabTest.Visible = _showLabTestFormButton;
            tabButtonSettings.Visible = _showSettingsTab;
            // With KeyPreview set, OnKeyDown sees the Ctrl+Shift hot keys before the focused child
            // control does.
            this.KeyPreview = true;

            m_autoUpdateMgr = new AutoUpdate.AutoUpdateManager();
            // The update manager is told the running program's version, taken from
            // Application.ProductVersion, so that it can compare that version against the updates
            // on offer.
            m_autoUpdateMgr.Init("PelbeTixWindows", new AutoUpdate.VersionNumber(Application.ProductVersion));
            m_autoUpdateMgr.OnDownloadProgress += new AutoUpdate.AutoUpdateManager.OnDownloadProgressDelegate(m_autoUpdateMgr_OnDownloadProgress);
            m_autoUpdateMgr.OnFileDownloaded += new AutoUpdate.AutoUpdateManager.OnFileDownloadedDelegate(m_autoUpdateMgr_OnFileDownloaded);
            m_autoUpdateMgr.OnNoUpdate += new AutoUpdate.AutoUpdateManager.OnNoUpdateAvailable(m_autoUpdateMgr_OnNoUpdate);
            m_autoUpdateMgr.OnUpdateAvailable += new AutoUpdate.AutoUpdateManager.OnUpdateAvailableDelegate(m_autoUpdateMgr_OnUpdateAvailable);

            m_autoUpdateTimer.Tick += new EventHandler(m_autoUpdateTimer_Tick);
            // Used as a one-shot timer. It is started when the button shows "No New Updates" or an
            // error, and its tick returns the button to Idle about 2 seconds later.
            m_autoUpdateTimer.Interval = 2000;

            // The designer hides this button, so showing it here is what makes update checks
            // reachable.
            tabButtonAutoUpdate.Visible = true;
        }

        #region Form event handlers.
        
        /// <summary>
        /// The composited extended style makes Windows paint the form and all its children bottom
        /// to top with double buffering. That cuts flicker across the many transparent, owner-drawn
        /// panels.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams CP = base.CreateParams;
                CP.ExStyle |= 0x02000000;    // (int)Extended Windows Style.WS_EX_COMPOSITED;
                return CP;
            }
        }

        /// <summary>
        /// Restores the saved window position and state, and selects the Scan tab. It then
        /// registers for USB notifications, using the window handle that exists by this point.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.InitialisePosition(this.AppSettings.MainFormPosition);
            this.InitialiseWindowState(this.AppSettings.MainFormWindowState);

            // SetActiveTab is called directly rather than through ActiveTab. This applies the
            // button and pane visibility even when _activeTab already holds Scan.
            SetActiveTab(TabPanes.Scan);

            // The title gets "(LP)" when algorithm parameters are persisted, or otherwise "(L)"
            // when the lab form is enabled in the registry, so the two never appear together.
            if (this.AppSettings.PersistAlgorithmParameters)
            {
                this.Text += "(LP)";
            }
            else
            {
                if (RegistryHelper.EnableLabForm )
                {
                    this.Text += "(L)";
                }
            }

            // start watching for device connection and disconnection
            HIDDevice.registerForUsbEvents(this.Handle);

            // UpdateControls runs before any detector is attached, so the start button is disabled
            // and the status reads "Stopped" or "Complete".
            UpdateControls();
            UpdateEmulation();

            // These two spacer panels are hidden at run time even though the designer places them
            // under the update button.
            roundedPanel3.Visible = false;
            roundedPanel4.Visible = false;

            historyPane.EditAnalysisRequested += new EventHandler<AnalysisItemEventArgs>(historyPane_EditAnalysisRequested);
        }

        /// <summary>
        /// Work here runs only on the first show. It arms the device polling, offers to install a
        /// previously downloaded update, and then starts a background update check.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // on first show, set a timer to trigger connected device updates
            if (_firstShown)
            {
                _firstShown = false;
                // The first tick then enumerates the connected devices instead of doing a plain
                // update, so a detector that was plugged in before start-up gets attached.
                _callUpdateConnectedDevices = true;
                _updateTimer.Enabled = true;
                // If the user accepts and the installer starts, the application exits at once and
                // the update check below is skipped. If the installer fails to start, start-up
                // carries on normally.
                if (m_autoUpdateMgr.CheckForLocalUpdateFile())
                {
                    if (MessageBox.Show("An update is ready to install. Would you like to install it now?", "Update Ready", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (m_autoUpdateMgr.InstallLocalUpdateFile())
                        {
                            Application.Exit();
                            return;
                        }
                        else
                        {
                            MessageBox.Show("Failed to start Installer. Please try re-downloading the update by selecting 'Check for updates' on the 'Help' menu.", "Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // The update button makes the same call but with true as the second argument.
                m_autoUpdateMgr.CheckForUpdate(0, false);
            }
        }

        /// <summary>
        /// The position is saved before base.OnFormClosing, which raises FormClosing for any
        /// subscribers, so it is stored even if a handler cancels the close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // the form closing event is a good place to persist the form position and state
            this.AppSettings.MainFormPosition = new Rectangle(this.Location, this.Size);
            this.AppSettings.MainFormWindowState = this.WindowState;

            base.OnFormClosing(e);

            // The lab test form is closed only when the close went ahead. Its FormClosed handler
            // then clears _labTestForm and re-enables the lab button.
            if (!e.Cancel && _labTestForm != null)
            {
                _labTestForm.Close();
            }
        }

        /// <summary>
        /// Acquisition is stopped and the detector manager shut down before the settings and
        /// history are written.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.DetectorManager.StartStopAcquire(false); // Stop = false 
            this.DetectorManager.ShutDown();

            SaveConfiguration();

            base.OnFormClosed(e);
        }

        /// <summary>
        /// Each of the three Ctrl+Shift shortcuts has its own flag. The two force-complete keys do
        /// nothing unless the rad bar algorithm is running.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (_hotKeyForLabTestForm && e.Control && e.Shift && e.KeyCode == Keys.L)
            {
                e.Handled = true;
                ShowLabTestForm();
            }

            if (_hotKeyForForceComplete && e.Control && e.Shift && e.KeyCode == Keys.C)
            {
                e.Handled = true;
                ForceRadBarAlgorithmComplete(false);
            }

            if (_hotKeyForForceCompleteWithCaesiumWarning && e.Control && e.Shift && e.KeyCode == Keys.W)
            {
                e.Handled = true;
                ForceRadBarAlgorithmComplete(true);
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// If validation fails, the user is warned and the settings are replaced with defaults
        /// before saving, so the bad values are not written back. The history is saved either way.
        /// </summary>
        public void SaveConfiguration()
        {
            bool ok = _appSettings.Validate();

            if (!ok)
            {
                MessageBox.Show(this, "The application settings were corrupt and will be reset", "Application settings corrupted", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _appSettings = new AppSettings();
            }

            _appSettings.Save();
            _analysisHistory.Save();
        }

        #endregion

        /// <summary>
        /// Reads settings from disk on first access. Any exception from Load is swallowed and
        /// replaced by default settings, so this property never returns null.
        /// </summary>
        private AppSettings AppSettings
        {
            get
            {
                // Load settings from disk on demand
                if (_appSettings == null)
                {
                    try
                    {
                        _appSettings = AppSettings.Load();
                    }
                    catch
                    {
                        _appSettings = new AppSettings();
                    }
                }

                return _appSettings;
            }
        }

       
        /// <summary>
        /// Like AppSettings, this falls back to an empty history if loading throws, so callers
        /// always get an instance.
        /// </summary>
        private AnalysisHistory AnalysisHistory
        {
            get
            {
                // Load history from disk on demand
                if (_analysisHistory == null)
                {
                    try
                    {
                        _analysisHistory = VeltaRo.AnalysisHistory.Load();
                    }
                    catch
                    {
                        _analysisHistory = new AnalysisHistory();
                    }
                }

                return _analysisHistory;
            }
        }

        #region Lazy instantiation properties

        /// <summary>
        /// Event handlers are attached only once, when the manager is created. Later reads return
        /// the same instance without subscribing again.
        /// </summary>
        private DetectorManager DetectorManager
        {
            get
            {
                if (_detectorManager == null)
                {
                    _detectorManager = new DetectorManager(this.AppSettings);
                    _detectorManager.DeviceConnected += _detectorManager_DeviceConnected;
                    _detectorManager.AcquisitionActiveChanged += _detectorManager_AcquisitionActiveChanged;
                    _detectorManager.NewDataReceived += _detectorManager_NewDataReceived;
                }

                return _detectorManager;
            }
        }

        private AnalysisManager AnalysisManager
        {
            get
            {
                if (_analysisManager == null)
                {
                    _analysisManager = new AnalysisManager(this.AppSettings, this.AnalysisHistory);
                    _analysisManager.AnalysisCompleted += _analysisManager_RadBarAnalysisCompleted;
                }

                return _analysisManager;
            }
        }

        private ColorManager ColorManager
        {
            get
            {
                if (_colorManager == null)
                {
                    _colorManager = new ColorManager();
                }

                return _colorManager;
            }
        }

        #endregion

        #region Left Clicked Panel
        
        /// <summary>
        /// Disables this form and shows an overlay window owned by it. The overlay follows the
        /// owner's size and position, and its background colour is made the transparency key, so
        /// only what it draws is visible.
        /// </summary>
        private void ShowShield()
        {
            if (!_shieldOn)
            {
                _shieldOn = true;
                this.Enabled = false;
                _shieldForm = new AeroInProgressForm();
                _shieldForm.Blur = false;
                _shieldForm.BlurAll = false;
                _shieldForm.TransparencyKey = _shieldForm.BackColor;
                _shieldForm.SizeToOwner = true;
                _shieldForm.TrackOwner = true;
                _shieldForm.Show(this);
            }
        }

        /// <summary>
        /// Re-enables the form and closes and releases the overlay. It does nothing if no overlay
        /// is showing.
        /// </summary>
        private  void HideShield()
        {
            if (_shieldOn)
            {
                _shieldOn = false;
                this.Enabled = true;
                _shieldForm.Close();
                _shieldForm = null;
            }
        }

        #endregion

        #region History handling methods

        /// <summary>
        /// Returns true only when the dialog ends with OK. In that case the notes, target and map
        /// location are copied back into the analysis and its history row is refreshed. A null
        /// analysis, or any other dialog result, returns false and leaves the analysis unchanged.
        /// </summary>
        private bool EditAnalysis(PelbeTixAnalysis analysis)
        {
            bool editted = false;

            if (analysis != null)
            {
                PelbeTixAnalysisForm form = new PelbeTixAnalysisForm(analysis);

                // populate the radbar to match the analysis
                ConfigureRadBar(form.RadBar, analysis);

                DialogResult result = form.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    editted = true;
                    analysis.Notes = form.Notes;
                    analysis.Target = form.TargetType;
                    analysis.MapLocation = form.MapLocation;
                    // The history pane is told about the change, so its row shows the edited
                    // values without reloading.
                    this.historyPane.UpdateHistoryItem(analysis);
                }
                form.Dispose();
            }

            return editted;
        }

        /// <summary>
        /// Paints a dialog's rad bar from a stored analysis, using the same band count and caesium
        /// highlight as the live bar.
        /// </summary>
        private void ConfigureRadBar(RadBar radBar, PelbeTixAnalysis analysis)
        {
            // if the banding of the bar has changed then re-initialise the dose rate array
            radBar.ThreatBandCount = AnalysisManager.ThreatBandCount;
            int startBand;
            int bandCount;

            // Uses the same centre-to-start conversion as the constructor, for example start 20
            // and count 6 give first band 17.
            AnalysisManager.GetCaesiumPeakBounds(out startBand, out bandCount);
            // baes zero band
            radBar.HighLightStartBand = startBand - (bandCount / 2);
            radBar.HighLightBandCount = bandCount;

            // For a stored analysis, zero error is applied whenever the setting is on. The live
            // bar in UpdateRadBar also requires the analysis to be complete.
            var zeroErrors = AppSettings.AnalysisCompleteImpliesZeroError;

            // The loop below indexes this array up to ThreatBandCount - 1, so it must hold at
            // least one colour per band.
            Color[] colors = ColorManager.GenerateRadBarColors(analysis, zeroErrors);

            // graphically show each dose rate (directly set threat bands)
            for (int i = 0; i < radBar.ThreatBandCount; i++)
            {
                radBar.SetThreatBand(i, colors[i]);
            }

        }

        #endregion

        #region Method to handle a timer update

        // handle the timer tick - triggers background devices updates
        private void HandleTimerTick()
        {
            // disarm the timer while we do updates
            _updateTimer.Enabled = false;

            // ensure that we don't miss a one shot request to do device updates
            bool callUpdateConnectedDevices = _callUpdateConnectedDevices;
            // The flag is copied and then cleared before the update runs. A device-change message
            // that arrives during the update sets it again and is picked up on the next tick.
            if (_callUpdateConnectedDevices)
            {
                _callUpdateConnectedDevices = false;
            }

            // With true, the detector manager refreshes its list of connected devices. Otherwise
            // it does its usual update of the known devices.
            DetectorManager.Update(callUpdateConnectedDevices);
            UpdateDisplay();

            // restart the timer
            _updateTimer.Enabled = true;
        }

        // refresh the display
        private void UpdateDisplay()
        {
            // The time is read once, so the one-second check and the timestamp stored below use
            // the same value.
            double currentTime = Timing.TotalSeconds;

            // update count rate every second
            if (Detector == null)
            {
                // With no detector attached the gauge is zeroed on every tick, without waiting for
                // the one-second interval.
                _gauge.Counts = 0;
            }
            else if ((((currentTime - _lastCountsUpdate) * 1000) >= CountUpdateIntervalMs))
            {
                // For example, with the last refresh at 10.00 s, a tick at 10.95 s gives 950 ms
                // and is skipped, and a tick at 11.02 s gives 1020 ms and refreshes.
                _lastCountsUpdate = currentTime;
                // For example, a count rate of 12.5 per second shows as 750 on the gauge.
                double cpm = Detector.CountRate * 60; // counts per second -> counts per minute
                _gauge.Counts = cpm;

                // The final dose rate is shown prominently only while a scan is running.
                acquisitionPane.DoseRateProminent = AnalysisManager.RadBarAlgorithmEnabled;

                // While no scan runs, the algorithm object is reused to work out a live dose rate
                // from the detector's rolling spectrum. StartAnalysis is called first so that each
                // pass starts from a fresh state.
                if (!AnalysisManager.RadBarAlgorithmEnabled)
                {
                    AnalysisManager.RadBarAlgorithm.StartAnalysis();

                    if (Detector.LiveDoseRateSpectrum != null && !AnalysisManager.RadBarAlgorithmEnabled)
                    {
                        // The live dose rate is shown only when ProcessSpectrum returns true. A
                        // false result leaves the previous value and visibility as they were.
                        if (AnalysisManager.RadBarAlgorithm.ProcessSpectrum(Detector.LiveDoseRateSpectrum,
                                                                            Detector.LiveDoseRatePeriodHours))
                        {
                            acquisitionPane.LiveDoseRate = AnalysisManager.RadBarAlgorithm.DoseRate;
                            acquisitionPane.LiveDoseRateVisible = true;
                        }
                    }
                    else
                    {
                        // With no live spectrum available, the live dose rate is hidden.
                        acquisitionPane.LiveDoseRateVisible = false;
                    }

                }

            }

            // Runs on every tick, not just every second, so the warm-up counter moves smoothly.
            UpdateWarmUpProgress();

            _spectrumPlotManager.Update();
            // The lab form's trace labels are filled in only while that form is open and a trace
            // exists.
            TraceWrapper trace = _spectrumPlotManager.FirstTrace;
            if (trace != null && _labTestForm != null)
            {
                _labTestForm.TraceName = trace.Trace.Id;
                _labTestForm.XRangeText = trace.Trace.Y.Count.ToString();
                // Format "g4" keeps four significant digits, for example 123.456 shows as 123.5
                // and 12345.678 as 1.235E+04.
                _labTestForm.YRangeText = trace.Max.ToString("g4");
            }
        }

        /// <summary>
        /// Brings the start button, the live or final mode, the gauge visibility, the status text
        /// and the warm-up counter into line with the algorithm and detector state. It is called
        /// after every change to either.
        /// </summary>
        private void UpdateControls()
        {
            bool algorithmEnabled = AnalysisManager.RadBarAlgorithmEnabled;
            bool deviceWarmedUp = DetectorIsWarmedUp;
            string buttonText = algorithmEnabled ? "CANCEL" : "START";

            acquisitionPane.ButtonText = buttonText;
            // Start and cancel stay disabled until a detector is attached and warmed up.
            acquisitionPane.ButtonEnabled = deviceWarmedUp;
            
            // Toggle mode of acquisition pane between live/final 
            acquisitionPane.LiveMode = !algorithmEnabled;
            _gauge.CountsVisible = deviceWarmedUp;
            
            UpdateRadBarStatus();
            UpdateWarmUpProgress();
        }

        /// <summary>
        /// Both warm-up properties are false when no detector is attached, so "not warmed up" does
        /// not mean "warming up".
        /// </summary>
        private bool DetectorIsWarmedUp 
        {
            get
            {
                return IsDetectorConnected && Detector.IsWarmedUp;
            }
        }

        private bool DetectorIsWarmingUp
        {
            get
            {
                return IsDetectorConnected && !Detector.IsWarmedUp;
            }
        }

        private bool IsDetectorConnected
        {
            get
            {
                return Detector != null;
            }
        }

        /// <summary>
        /// With no detector warming up, the pane is asked to hide the counter, and 100 and 0 are
        /// passed. For example, a detector with a 120 s warm-up that has been connected for 45.7 s
        /// shows 45 of 120.
        /// </summary>
        private void UpdateWarmUpProgress()
        {
            int warmUpTimeS = 100;
            int timeS = 0;
            bool counterVisible = false;

            if (DetectorIsWarmingUp)
            {
                warmUpTimeS = Detector.DeviceInfo.WarmUpTimeS;
                TimeSpan timeConnected = Detector.DeviceInfo.ConnectedForTime;
                timeS = (int)timeConnected.TotalSeconds;
                counterVisible = true;
            }
            acquisitionPane.ShowWarmUpProgress(counterVisible, warmUpTimeS, timeS);
        }

        #endregion

        #region Tab Button Management

        /// <summary>
        /// Assigning the value that is already active does nothing, so clicking the selected tab
        /// again does not repeat the visibility changes.
        /// </summary>
        private TabPanes ActiveTab
        {
            get
            {
                return _activeTab;
            }
            set
            {
                if (ActiveTab != value)
                {
                    SetActiveTab(value);
                }
            }
        }

        /// <summary>
        /// Only the button and pane that match the tab are selected and visible, and all others are
        /// turned off. A value not handled by the switch leaves both null, which deselects every
        /// button and hides every pane. The update button is not part of this set.
        /// </summary>
        private void SetActiveTab(TabPanes tab)
        {
            _activeTab = tab;

            RoundedButton selectedButton = null;
            UserControl paneToShow = null;

            switch (_activeTab)
            {
                case TabPanes.Scan:
                    selectedButton = tabButtonScan;
                    paneToShow = acquisitionPane;
                    break;

                case TabPanes.History:
                    selectedButton = tabButtonHistory;
                    paneToShow = historyPane;
                    break;

                case TabPanes.Settings:
                    selectedButton = tabButtonSettings;
                    paneToShow = settingsPane;
                    break;
            }

            RoundedButton[] allButtons = { tabButtonScan, tabButtonHistory, tabButtonSettings };
            UserControl[] allPanes = { acquisitionPane, historyPane, settingsPane };

            foreach (RoundedButton button in allButtons)
            {
                button.Selected = button == selectedButton;
            }

            foreach (UserControl pane in allPanes)
            {
                pane.Visible = pane == paneToShow;
            }
        }

        private void UpdateTabs()
        {

        }

        #endregion Tab Button Management

        // update whether we are emulating or operationg with a real detector
        private void UpdateEmulation()
        {
            // When set, the detector manager is told to emulate events instead of using a real
            // detector. The designer hides this checkbox.
            this.DetectorManager.EmulateEvents = checkBoxEmulate.Checked;
        }

        // handle windows messages
        protected override void WndProc(ref Message m)
        {
            // The message is checked before the base class handles it, and it is always passed on
            // afterwards.
            ScreenWindowsMessages(ref m);
            base.WndProc(ref m);
        }

        // check the supplied windows messages for device connection and disconnection
        public void ScreenWindowsMessages(ref Message m)
        {
            if (m.Msg == 537) // WM_DEVICECHANGE 
            {
                // Only arrival and removal-complete notifications set the flag. Every other
                // device-change subtype is ignored here.
                switch (m.WParam.ToInt32())
                {
                    case 0x8000: //DBT_DEVICEARRIVAL 
                    case 0x8004: //DBT_DEVICEREMOVECOMPLETE 
                        // Enumerating devices is left to the next timer tick rather than done
                        // inside the message handler.
                        _callUpdateConnectedDevices = true;
                        break;
                }
            }
        }


        /// <summary>
        /// Setting a new detector moves the WarmedUp handler across, enables the device and starts
        /// acquisition. It then passes the detector to the analysis manager and the lab form, and
        /// clears the pane. Assigning the current value does nothing.
        /// </summary>
        private Detector Detector
        {
            get
            {
                return _detector;
            }
            set
            {
                if (this.Detector != value)
                {
                    if (_detector != null)
                        Hook(_detector, false);

                    _detector = value;

                    if (_detector != null)
                    {
                        Hook(_detector, true);
                        this.Detector.DeviceInfo.Enabled = true;
                        this.DetectorManager.StartStopAcquire(true);
                    }

                    // Runs for null too, so the analysis manager stops referring to a detector
                    // that has been removed.
                    this.AnalysisManager.Detector = this.Detector;

                    if (_labTestForm != null)
                    {
                        _labTestForm.Detector = this.Detector;
                    }

                    ResetAcquisitionPane();
                }
            }
        }

        private void Hook(Detector detector, bool hook)
        {
            if (hook)
            {
                detector.WarmedUp += Detector_WarmedUp;
            }
            else
            {
                detector.WarmedUp -= Detector_WarmedUp;
            }
        }

        /// <summary>
        /// Warm-up finishing is what enables the start button and switches the status away from
        /// "Warming up...".
        /// </summary>
        private void Detector_WarmedUp(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// The band's own dose rate and error are coloured against the algorithm's overall and
        /// highest dose rates.
        /// </summary>
        private Color GetThreatColor(double doseRate, double errorPercentage)
        {
           return this.ColorManager.GetThreatColor(AnalysisManager.RadBarAlgorithm.DoseRate, AnalysisManager.RadBarAlgorithm.HighestDoseRate, doseRate, errorPercentage);

        }


        #region Event handling methods

        private void _updateTimer_Tick(object sender, EventArgs e)
        {
            HandleTimerTick();
        }

        private void _detectorManager_DeviceConnected(object sender, DeviceConnectedEventArgs e)
        {
            AttachDetector();
            UpdateControls();
        }


        /// <summary>
        /// With no attached device, the detector is cleared. Otherwise the first attached detector
        /// is used and any others are ignored. The lab plot source is then reset for the new
        /// detector.
        /// </summary>
        private void AttachDetector()
        {
            if (DetectorManager.AttachedDevices.Count == 0)
            {
                AnalysisManager.Detector = null;
                Detector = null;
            }
            else
            {
                Detector = DetectorManager.AttachedDetectors[0];
            }
            SetLabTestPlotMode();
            UpdateControls();
        }

        private void ResetAcquisitionPane()
        {
            // Builds one dose rate and one error per threat band. Because errorsValid and
            // analysisComplete are passed as false, UpdateRadBar colours no band, so every band
            // becomes transparent and the dose rate is hidden.
            double[] doseRates = new double[_radBar.ThreatBandCount];
            doseRates.Initialize(0.0);

            double[] errors = new double[_radBar.ThreatBandCount];
            errors.Initialize<double>(100.0);
            
            UpdateAcquisitionPane(doseRates, errors, 0, false, false, false);
            acquisitionPane.LiveDoseRateVisible = false;
        }

        /// <summary>
        /// Updates the status and percentage text from the current state, then the dose rate, the
        /// caesium warning and the band colours from the given values.
        /// </summary>
        private void UpdateAcquisitionPane(IList<double> doseRates, IList<double> errors, double doseRate, bool errorsValid, bool analysisComplete, bool caesiumWarning)
        {
            UpdateRadBarStatus();
            UpdateRadBarPercentage();
            // When the errors are not valid, the dose rate is forced to 0 and hidden, and the
            // caesium warning is suppressed even if the analysis raised one.
            acquisitionPane.DoseRate = errorsValid ? doseRate : 0;
            acquisitionPane.DoseRateVisible = errorsValid;
            acquisitionPane.CaesiumWarning = caesiumWarning && errorsValid;
            UpdateRadBar(doseRates, errors, errorsValid, analysisComplete);
         }

        private void UpdateRadBarPercentage()
        {
            bool algorithmEnabled = AnalysisManager.RadBarAlgorithmEnabled;
            bool detectorWarmingUp = DetectorIsWarmingUp;
            string percentageText = string.Empty;

            // Warming up takes precedence, so no percentage is shown even if a scan is running.
            if (detectorWarmingUp)
            {
                percentageText = "";
            }
            else if (algorithmEnabled)
            {
                // For example, a result of 42 is shown as "42%".
                percentageText = AnalysisManager.RadBarAlgorithm.PercentageComplete() + "%";
            }
            else
            {
                percentageText = AnalysisManager.AnalysisComplete ? "100%" : "";
            }

            acquisitionPane.PercentageText = percentageText;
        }

        /// <summary>
        /// Same priority order as the percentage: warming up, then a running scan, then complete or
        /// stopped.
        /// </summary>
        private void UpdateRadBarStatus()
        {
            bool algorithmEnabled = AnalysisManager.RadBarAlgorithmEnabled;
            bool detectorWarmingUp = DetectorIsWarmingUp;
            string statusText = string.Empty;

            if (detectorWarmingUp)
            {
                statusText = "Warming up...";
            }
            else if (algorithmEnabled)
            {
                // A running scan reads "Acquiring..." until the algorithm's results become valid,
                // then "Analysing...".
                statusText = AnalysisManager.RadBarAlgorithm.AnalysisValid ? "Analysing..." : "Acquiring...";
            }
            else
            {
                statusText = AnalysisManager.AnalysisComplete ? "Complete" : "Stopped";
            }

            acquisitionPane.StatusText = statusText;
        }

        private void UpdateRadBar(IList<double> doseRates, IList<double> errors, bool errorsValid, bool analysisComplete)
        {

            // Errors are treated as zero only for a completed analysis with the setting on. During
            // a scan the real errors are used.
            bool zeroError = analysisComplete && _appSettings.AnalysisCompleteImpliesZeroError;
            Color[] colors = null;
            // A completed analysis is always coloured. Otherwise bands are coloured only when the
            // errors are valid.
            var colourBands = analysisComplete
                             ? true
                             : errorsValid;

            if (colourBands)
            {
                // Colours are worked out relative to the algorithm's current overall and highest
                // dose rates, and one colour is made per band.
                colors =
                    ColorManager.GenerateRadBarColors(doseRates, errors, AnalysisManager.RadBarAlgorithm.DoseRate, AnalysisManager.RadBarAlgorithm.HighestDoseRate, _radBar.ThreatBandCount, zeroError);
            }

            // graphically show each dose rate (directly set threat bands)
            for (int i = 0; i < _radBar.ThreatBandCount; i++)
            {
                // When no colours are generated, colors is null. It is read only when colourBands is
                // true, so every band is then cleared to transparent instead.
                _radBar.SetThreatBand(i, colourBands ? colors[i] : Color.Transparent);
            }
        }
        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Starting or stopping acquisition changes the button and status text, so all controls are
        /// refreshed.
        /// </summary>
        private void _detectorManager_AcquisitionActiveChanged(object sender, EventArgs e)
        { 
           UpdateControls();
        }

        private void _detectorManager_NewDataReceived(object sender, EventArgs e)
        {
            // Data that arrives while acquisition is inactive is ignored entirely.
            if (DetectorManager.IsAcquisitionActive)
            {
                // The enabled state is read before UpdateAnalysis. The pane is therefore refreshed
                // for this data whenever the algorithm was running when it arrived, even if the
                // state changes during the call.
                bool wasEnabled = AnalysisManager.RadBarAlgorithmEnabled;

                AnalysisManager.UpdateAnalysis();
                
                if (wasEnabled)
                {
                    // While a scan runs, the live dose rate is hidden in favour of the scan's own
                    // dose rate.
                    acquisitionPane.LiveDoseRateVisible = false;
                    UpdateAcquisitionPane( 
                        AnalysisManager.RadBarAlgorithm.DoseRates,
                        AnalysisManager.RadBarAlgorithm.Errors,
                        AnalysisManager.RadBarAlgorithm.DoseRate,
                        AnalysisManager.RadBarAlgorithm.AnalysisValid,
                        AnalysisManager.AnalysisComplete,
                        AnalysisManager.CaesiumWarning);

                    if (_labTestForm != null)
                    {
                        _labTestForm.DisplayAcquisitionResults();
                    }
                }
            }
        }

        /// <summary>
        /// The completed result is added to history and saved at once, rather than only at close.
        /// The editor opens only when that option is on and the manager is not restarting
        /// automatically.
        /// </summary>
        private void _analysisManager_RadBarAnalysisCompleted(object sender, EventArgs e)
        {
            PelbeTixAnalysis analysis = AnalysisManager.Result;

            AnalysisManager.AddToHistory(analysis);

            AnalysisHistory.Save();

            UpdateControls();

            if (_showEditFormWhenAnalysisComplete && !AnalysisManager.AutoRestart)
            {
                EditAnalysis(analysis);
            }
        }

        private void buttonLabTest_Click(object sender, EventArgs e)
        {
            ShowLabTestForm();
        }

        /// <summary>
        /// At most one lab form exists, and it opens only when enabled in the registry. The lab
        /// button stays disabled until the form closes, and while it is open its spectrum plot
        /// receives the traces.
        /// </summary>
        private void ShowLabTestForm()
        {
            if (_labTestForm == null)
            {
                bool showLabTestForm = RegistryHelper.EnableLabForm;

                if (showLabTestForm)
                {
                    _labTestForm = new LabTestForm();
                    _labTestForm.FormClosed += _labTestForm_FormClosed;
                    _labTestForm.PlotModeChanged += new EventHandler(_labTestForm_PlotModeChanged);
                    _labTestForm.AppSettings = this.AppSettings;
                    _labTestForm.AnalysisManager = this.AnalysisManager;
                    _labTestForm.Detector = this.Detector;
                    _labTestForm.RadBar = _radBar;

                    buttonLabTest.Enabled = false;

                    // Current parameters are shown before the change handler is attached, so
                    // filling in the form does not immediately write values back.
                    DisplayAnalysisParamsInLabTestForm();

                    _labTestForm.AnalysisParameterChanged += _labTestForm_AnalysisParameterChanged;

                    _labTestForm.Show(this);

                    _spectrumPlotManager.SpectrumPlot = _labTestForm.SpectrumPlot;
                }
            }
        }

        /// <summary>
        /// Works only during a scan. The caesium-warning flag is set before ForceComplete, so the
        /// completion it triggers sees the chosen warning.
        /// </summary>
        private void ForceRadBarAlgorithmComplete(bool forceCaesiumWarning)
        {
            if (AnalysisManager.RadBarAlgorithmEnabled)
            {
                AnalysisManager.ForceCaesiumWarning = forceCaesiumWarning;
                AnalysisManager.RadBarAlgorithm.ForceComplete = true;
            }
        }
        private void DisplayAnalysisParamsInLabTestForm()
        {
            _labTestForm.DisplayAnalysisParams();
        }

        private void UpdateAnalysisParamsFromLabTestForm()
        {
            _labTestForm.UpdateAnalysisParams();
        }

        private void _labTestForm_AnalysisParameterChanged(object sender, EventArgs e)
        {
            UpdateAnalysisParamsFromLabTestForm();
        }
        #endregion

        private void _labTestForm_PlotModeChanged(object sender, EventArgs e)
        {
            SetLabTestPlotMode();
        }

        /// <summary>
        /// Without a detector, every trace is cleared. Without a lab form, the raw event counts are
        /// plotted. Otherwise the form's mode picks which spectrum or algorithm array becomes the
        /// single trace.
        /// </summary>
        private void SetLabTestPlotMode()
        {
            if (Detector == null)
            {
                _spectrumPlotManager.ClearTraces();
                return;
            }

            LabTestForm.PlotModes plotMode = _labTestForm == null ? LabTestForm.PlotModes.Raw : _labTestForm.PlotMode;

            switch (plotMode)
            {
                case LabTestForm.PlotModes.Raw:
                    _spectrumPlotManager.SetTrace("raw", Detector.Spectrum.eventCounts);
                    break;
                case LabTestForm.PlotModes.Rebinned:
                    _spectrumPlotManager.SetTrace("rebinned", Detector.Spectrum.counts);
                    break;
                case LabTestForm.PlotModes.Fluence:
                    _spectrumPlotManager.SetTrace("fluence", AnalysisManager.RadBarAlgorithm.Fluence);
                    break;
                case LabTestForm.PlotModes.DoseRate:
                    _spectrumPlotManager.SetTrace("doserate", AnalysisManager.RadBarAlgorithm.DoseRates);
                    break;
                case LabTestForm.PlotModes.Errors:
                    _spectrumPlotManager.SetTrace("errors", AnalysisManager.RadBarAlgorithm.Errors);
                    break;
            }
        }

        /// <summary>
        /// Clicks in grid column 13 of the pane background act as hidden shortcuts: row 0 forces
        /// completion, row 1 forces completion with a caesium warning, and row 2 opens the lab
        /// form. Other squares do nothing.
        /// </summary>
        private void HandleAcquisitionPaneBackgroundClick(Controls.BackgroundClickEventArgs e)
        {
            if (_hotGrid)
            {
                if (e.SquareX == 13)
                {
                    switch (e.SquareY)
                    {
                        case 0:
                            ForceRadBarAlgorithmComplete(false); 
                            break;
                        case 1:
                            ForceRadBarAlgorithmComplete(true);
                            break;
                        case 2:
                            ShowLabTestForm();
                            break;
                    }
                }                
            }
        }

        /// <summary>
        /// Detaches the plot, forgets the form so that ShowLabTestForm can create a new one, and
        /// re-enables the button.
        /// </summary>
        private void _labTestForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _spectrumPlotManager.SpectrumPlot = null;
            _labTestForm = null;
            buttonLabTest.Enabled = true;
        }

        #region Form events

        private void checkBoxEmulate_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEmulation();
        }

        /// <summary>
        /// Acts as cancel during a scan and as start otherwise. Controls are refreshed in both
        /// cases.
        /// </summary>
        private void acquisitionPane_StartButtonClick(object sender, EventArgs e)
        {
            if (AnalysisManager.RadBarAlgorithmEnabled)
            {
                // A cancelled scan is turned into a result only when the lab form asks for it. It
                // is marked as cancelled, and it goes into history only if the form also asks for
                // that.
                if (_labTestForm != null && _labTestForm.SaveCancelled)
                {
                    AnalysisManager.RadBarAlgorithm.GenerateResult();
                    AnalysisManager.GenerateResult();
                    AnalysisManager.Result.AnalysisCancelled = true;

                    if (_labTestForm.CancelledToHistory)
                    {
                        AnalysisManager.AddToHistory(AnalysisManager.Result);
                    }
                }

                AnalysisManager.RadBarAlgorithmEnabled = false;
            }
            else
            {
                ResetAcquisitionPane();
                TargetSelectionForm targetForm = new TargetSelectionForm();
                targetForm.Target = _defaultTarget;
                // The dialog result is not checked, so the scan starts with whatever target the
                // form holds when it closes, initially _defaultTarget.
                targetForm.ShowDialog(this);

                StartRadBarAlgorithm(targetForm.Target);
                targetForm.Dispose();
            }
            
            UpdateControls();
        }

        /// <summary>
        /// The target is set before the algorithm is enabled, so the scan starts with that target.
        /// </summary>
        private void StartRadBarAlgorithm(TargetType target)
        {
            AnalysisManager.Target = target;
            AnalysisManager.RadBarAlgorithmEnabled = true;
            UpdateControls();
        }

        /// <summary>
        /// The title text is set here rather than in SetActiveTab, so the startup selection from
        /// OnLoad keeps the designer's "Scan" title.
        /// </summary>
        private void tabButtonScan_Click(object sender, EventArgs e)
        {
            shadowedLabelTabTitle.Text = "Scan";
            ActiveTab = TabPanes.Scan;
        }

        private void tabButtonHistory_Click(object sender, EventArgs e)
        {
            shadowedLabelTabTitle.Text = "History";
            ActiveTab = TabPanes.History;
        }

        private void tabButtonSettings_Click(object sender, EventArgs e)
        {
            shadowedLabelTabTitle.Text = "About";
            ActiveTab = TabPanes.Settings;
        }

        private void acquisitionPane_BackgroundClick(object sender, Controls.BackgroundClickEventArgs e)
        {
            HandleAcquisitionPaneBackgroundClick(e);
        }


        void historyPane_EditAnalysisRequested(object sender, AnalysisItemEventArgs e)
        {
            e.Cancelled = !EditAnalysis(e.Analysis);
        }
        #endregion

        private void tabButtonAutoUpdate_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while checking, downloading, or showing an error or "no updates".
            // The reset timer returns the last two to Idle.
            switch (m_autoUpdateStatus)
            {
                case AutoUpdateStatus.CheckingForUpdates:
                case AutoUpdateStatus.DownloadingUpdate:
                case AutoUpdateStatus.Error:
                case AutoUpdateStatus.NoUpdates:
                    return;
                case AutoUpdateStatus.Idle:
                    m_autoUpdateMgr.CheckForUpdate(0, true);
                    m_autoUpdateStatus = AutoUpdateStatus.CheckingForUpdates;
                    break;
                case AutoUpdateStatus.UpdateDownloaded:
                    if (MessageBox.Show("An update is ready to install. Would you like to install it now?", "Update Ready", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // On success the application exits so the installer can run. If the
                        // installer fails to start, the button shows an error until the reset
                        // timer clears it.
                        if (m_autoUpdateMgr.InstallLocalUpdateFile() == true)
                        {
                            Application.Exit();
                        }
                        else
                        {
                            MessageBox.Show("Failed to start Installer. Please try re-downloading the update", "Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            m_autoUpdateStatus = AutoUpdateStatus.Error;
                        }
                    }
                    break;
            }

            UpdateAutoUpdateState();
        }

        /// <summary>
        /// Stopping first makes this a one-shot, so the error or "no updates" text is cleared once,
        /// about 2 seconds after it appeared.
        /// </summary>
        private void m_autoUpdateTimer_Tick(object sender, EventArgs e)
        {
            m_autoUpdateTimer.Stop();
            m_autoUpdateStatus = AutoUpdateStatus.Idle;
            UpdateAutoUpdateState();
        }

        /// <summary>
        /// Sets the button text for the current status and resizes the button. The download state
        /// grows it to 55 pixels and resets the bar to 0, and every other state shrinks it to 43
        /// and hides the bar. Error and "no updates" start the reset timer.
        /// </summary>
        private void UpdateAutoUpdateState()
        {
            bool showUpdateIcon=false;
            bool updateStateProgress=false;

            switch (m_autoUpdateStatus)
            {
                case AutoUpdateStatus.CheckingForUpdates:
                    tabButtonAutoUpdate.Text = "Checking For Updates...";
                    break;
                case AutoUpdateStatus.DownloadingUpdate:
                    updateStatusProgress.Value = 0;
                    updateStateProgress = true;
                    tabButtonAutoUpdate.Text = "Downloading Update...";
                    break;
                case AutoUpdateStatus.Error:
                    tabButtonAutoUpdate.Text = "Downloading Update Failed!";
                    showUpdateIcon = true;
                    break;
                case AutoUpdateStatus.UpdateDownloaded:
                    tabButtonAutoUpdate.Text = "Update Ready To Install";
                    break;
                case AutoUpdateStatus.NoUpdates:
                    tabButtonAutoUpdate.Text = "No New Updates";
                    showUpdateIcon = true;
                    break;
                case AutoUpdateStatus.Idle:
                default:
                    tabButtonAutoUpdate.Text = "Check For Updates";
                    break;
            }

            if (updateStateProgress)
            {
                // The bar is not shown here. tabButtonAutoUpdate_AnimationComplete shows it once
                // the resize ends, so it appears inside the taller button. With the designer
                // layout, the button spans 129 to 184, which holds the 10-pixel bar at 167.
                tabButtonAutoUpdate.ResizeAnimated(tabButtonAutoUpdate.Width, 55);
            }
            else
            {
                tabButtonAutoUpdate.ResizeAnimated(tabButtonAutoUpdate.Width, 43);
                updateStatusProgress.Visible = false;
            }

            if (showUpdateIcon)
            {
                m_autoUpdateTimer.Start();
            }
        }

        /// <summary>
        /// A declined offer returns to Idle. An accepted one starts the download and remembers the
        /// update for retries.
        /// </summary>
        private void m_autoUpdateMgr_OnUpdateAvailable(AutoUpdate.UpdateDesc latestVersion, bool requiresNewLicence)
        {
            AutoUpdate.UpdateDetailsDialog ui = new AutoUpdate.UpdateDetailsDialog(this.m_autoUpdateMgr, "PelbeTix", latestVersion);

            if (ui.ShowDialog(this) == DialogResult.Yes)
            {
                m_autoUpdateStatus = AutoUpdateStatus.DownloadingUpdate;
                // The download fetches the update the dialog offered, which Retry fetches again.
                m_offeredUpdate = latestVersion;
                m_autoUpdateMgr.DownloadUpdate(m_offeredUpdate);
            }
            else
            {
                m_autoUpdateStatus = AutoUpdateStatus.Idle;
            }

            UpdateAutoUpdateState();
        }

        /// <summary>
        /// Any error code is treated the same way, as "no new updates".
        /// </summary>
        private void m_autoUpdateMgr_OnNoUpdate(AutoUpdate.UpdateErrorCode code)
        {
            m_autoUpdateStatus = AutoUpdateStatus.NoUpdates;
            UpdateAutoUpdateState();

        }

        /// <summary>
        /// A successful download offers to install now. Declining leaves the status at
        /// UpdateDownloaded, so the button offers to install later. A connection error returns to
        /// Idle. Corrupt or unknown failures offer a retry of the same update. Any other code
        /// leaves the status as it was.
        /// </summary>
        private void m_autoUpdateMgr_OnFileDownloaded(AutoUpdate.UpdateErrorCode errorCode, string filePath)
        {
            switch (errorCode)
            {
                case AutoUpdate.UpdateErrorCode.Success:
                    if (MessageBox.Show("An update is ready to install. Would you like to install it now?", "Update Ready", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (m_autoUpdateMgr.InstallLocalUpdateFile() == true)
                        {
                            Application.Exit();
                        }
                        else
                        {
                            MessageBox.Show("Failed to start Installer. Please try re-downloading the update", "Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            m_autoUpdateStatus = AutoUpdateStatus.Error;
                            
                        }
                    }
                    else
                    {
                        m_autoUpdateStatus = AutoUpdateStatus.UpdateDownloaded;
                    }

                    break;

                case AutoUpdate.UpdateErrorCode.ConnectionError:
                    MessageBox.Show("Unable to download update. Please try again later", "Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_autoUpdateStatus = AutoUpdateStatus.Idle;
                    break;


                case AutoUpdate.UpdateErrorCode.DataCorrupt:
                    // Retry downloads the offered update again. The status stays DownloadingUpdate,
                    // so the progress bar is kept.
                    if (MessageBox.Show("Update Failed - File corrupt", "Update Failed", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry)
                        m_autoUpdateMgr.DownloadUpdate(m_offeredUpdate);
                    else
                        m_autoUpdateStatus = AutoUpdateStatus.Idle;
                    break;

                case AutoUpdate.UpdateErrorCode.Unknown:
                    if (MessageBox.Show("Update Failed - Unknown Error", "Update Failed", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry)
                        m_autoUpdateMgr.DownloadUpdate(m_offeredUpdate);
                    else
                        m_autoUpdateStatus = AutoUpdateStatus.Idle;
                    break;
            }
            UpdateAutoUpdateState();
        }

        /// <summary>
        /// The percentage must lie between 0 and 100, the bar's default range, or setting Value
        /// throws.
        /// </summary>
        private void m_autoUpdateMgr_OnDownloadProgress(int percentage)
        {
            updateStatusProgress.Value = percentage;
        }

        /// <summary>
        /// Shows the progress bar only if the grow animation ended while still downloading. A
        /// shrink that ends in any other state leaves the bar hidden.
        /// </summary>
        private void tabButtonAutoUpdate_AnimationComplete(object sender, EventArgs e)
        {
            if (m_autoUpdateStatus == AutoUpdateStatus.DownloadingUpdate)
            {
                updateStatusProgress.Visible = true;
            }
        }
    }
}
