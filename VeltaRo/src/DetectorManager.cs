/*
 * Discovers attached USB HID spectrometers, pairs each one with a Detector and Spectrum, and
 * drives acquisition by giving every enabled device its own background report-reading thread. A
 * caller polls Update, which can rescan devices, then refreshes the acquiring flags, warm-up state
 * and spectra. Acquisition state and counts pass between this class and the reader threads only
 * through each device's SharedSpectrumData. For that reason, the cached Acquiring flags are
 * refreshed by UpdateAcquisitionState before they are read. Control reports open a new HIDDevice
 * connection for each send, and events report connection, enable, acquisition-active and new-data
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using USBSpect;

namespace VeltaRo
{
    public class DetectorManager
    {
        /// <summary>
        /// Copied into each device's AcquireData.passcountsinterval when it connects and at every
        /// start; ShutDown also sleeps this long between its polling passes.
        /// </summary>
        public const int PassCountsInterval = 100; // msecs
        /// <summary>
        /// Copied into AcquireData.countrateinterval when a device connects and again at every
        /// acquisition start.
        /// </summary>
        public const int CountRateInterval = 1000; // msecs

        /// <summary>
        /// Threshold on a device's largestnumreports: UpdateDetectorSpectra only tracks values at
        /// or above it, so 499 is ignored and 620 is kept.
        /// </summary>
        public const int NumberReportLimit = 500;

        /// <summary>
        /// Report numbers go into the first byte of every output report built by
        /// SendLLDControlReport and the two-argument sendControlReport overload.
        /// </summary>
        private const byte HIDREPORTNUMBER_SETLLD = 1;
        private const byte HIDREPORTNUMBER_SETGAIN = 2;
        private const byte HIDREPORTNUMBER_SETDIFFGAIN = 3;
        private const byte HIDREPORTNUMBER_SETPOLARITY = 3;
        private const byte HIDREPORTNUMBER_SETHIGHVOLTAGE = 6;
        private const byte HIDREPORTNUMBER_GETSETTINGS = 5;
        /// <summary>
        /// Single data byte that follows the polarity report number.
        /// </summary>
        private const byte HIDREPORTDATA_SETPOLARITY_POSITIVE = 0;
        private const byte HIDREPORTDATA_SETPOLARITY_NEGATIVE = 1;

        #region Custom Events

        /// <summary>
        /// All events are raised synchronously on whichever thread calls the manager method that
        /// changed the state.
        /// </summary>
        public event EventHandler DeviceEnabledChanged;
        /// <summary>
        /// Raised with Connected false for each lost device before its detector is removed, and
        /// with true for each new device once its shared data is built and its enable state is set.
        /// </summary>
        public event EventHandler<DeviceConnectedEventArgs> DeviceConnected;
        /// <summary>
        /// Raised only when IsAcquisitionActive actually flips.
        /// </summary>
        public event EventHandler AcquisitionActiveChanged;
        /// <summary>
        /// Raised at most once per UpdateDetectorSpectra pass, and only if at least one acquiring
        /// device flagged new data.
        /// </summary>
        public event EventHandler NewDataReceived;

        #endregion Custom Events

        #region Fields

        #region Device Info

        /// <summary>
        /// Parallel to _targetUSBDevices in the same order; passed to getHIDDeviceList as the
        /// filter for device types.
        /// </summary>
        private HIDDevice.HID_DEVICE_TYPE[] _targetUSBDeviceTypes;
        private HIDDeviceTypeDefinition[] _targetUSBDevices;

        #endregion Device Info

        #region Detector Management

        /// <summary>
        /// Replaced by getHIDDeviceList on every rescan. Entries that match a previous device are
        /// then swapped back to the earlier object, so object identity is stable for the dictionary
        /// keys and Contains checks.
        /// </summary>
        private List<HIDDeviceInformation> _attachedDeviceInfo = new List<HIDDeviceInformation>();
        /// <summary>
        /// Kept in step with _deviceDetectors: both gain an entry for each new device and lose it
        /// when the device disappears.
        /// </summary>
        private List<Detector> _detectors = new List<Detector>();
        private Dictionary<HIDDeviceInformation, Detector> _deviceDetectors = new Dictionary<HIDDeviceInformation, Detector>();
        /// <summary>
        /// Assigned to every Spectrum created for a newly connected device.
        /// </summary>
        private EnergyCalibration _detectorCalibration = new EnergyCalibration();

        #endregion Detector Management

        #region Acquisition State

        /// <summary>
        /// Supplies detector types, warm-up and integration times, and named ports; GetPortName
        /// adds ports to it and advances LastUsedPortNumber.
        /// </summary>
        private AppSettings _appSettings;
        private double _acquireTimeSeconds;
        private bool _isAcquisitionActive;
        /// <summary>
        /// The enum-wise largest error code seen in the latest UpdateDetectorSpectra pass, or Okay
        /// if there was none.
        /// </summary>
        private GetInterruptInReportsThread.StatusCode _lastAcquisitionStatus;

        #endregion Acquisition State

        #region Emulation

        private bool _emulateEvents;
        private string _emulationSpectrumPath = @"C:\Users\sample.user\Documents\Received\KSpect spectra\GR14minsAm241Cs137Co60.spe";
        private double _emulationFraction = 0.00005;

        #endregion Emulation

        #endregion Fields

        /// <summary>
        /// Builds the device table before any scan can use it. It then sets a two-point calibration
        /// pairing channel 370 with 0 keV and channel 1050 with 662 keV, and derives the conversion
        /// from those points.
        /// </summary>
        public DetectorManager(AppSettings appSettings)
        {
            _appSettings = appSettings;

            InitializeTargetDeviceDefinitions();

            _detectorCalibration.channel = new double[] { 370.0, 1050.0 };
            _detectorCalibration.energy = new double[] { 0.0f, 662.0 };
            _detectorCalibration.determineChToKeVConversion();
        }

        #region Emulation Properties

        /// <summary>
        /// A real change stops any running acquisition, stores the value and restarts acquisition
        /// if it had been running. Setting the same value does nothing.
        /// </summary>
        public bool EmulateEvents
        {
            get { return _emulateEvents; }
            set
            {
                if (EmulateEvents != value)
                {
                    bool wasActive = IsAcquisitionActive;
                    StopAcquisitionIfActive();
                    _emulateEvents = value;
                    if (wasActive)
                    {
                        StartStopAcquire(true);
                    }
                }
            }
        }

        public string EmulationSpectrumPath
        {
            get { return _emulationSpectrumPath; }
            set
            {
                if (EmulationSpectrumPath != value)
                {
                    _emulationSpectrumPath = value;
                }
            }
        }

        public double EmulationFraction
        {
            get { return _emulationFraction; }
            set
            {
                if (EmulationFraction != value)
                {
                    _emulationFraction = value;
                }
            }
        }

        #endregion Emulation Properties

        /// <summary>
        /// The private setter raises AcquisitionActiveChanged only on change;
        /// UpdateAcquisitionActive keeps it in step with the devices.
        /// </summary>
        public bool IsAcquisitionActive
        {
            get { return _isAcquisitionActive; }
            private set
            {
                if (IsAcquisitionActive != value)
                {
                    _isAcquisitionActive = value;
                    OnAcquisitionActiveChanged();
                }
            }
        }

        /// <summary>
        /// Read only at start, as the real-time preset, so a change affects the next acquisition
        /// and not the running one.
        /// </summary>
        public double AcquireTimeSeconds
        {
            get { return _acquireTimeSeconds; }
            set
            {
                if (AcquireTimeSeconds != value)
                {
                    _acquireTimeSeconds = value;
                }
            }
        }

        /// <summary>
        /// Returns the internal list itself, so callers see later additions and removals.
        /// </summary>
        public IList<Detector> AttachedDetectors
        {
            get { return _detectors; }
        }

        public IList<HIDDeviceInformation> AttachedDevices
        {
            get { return _attachedDeviceInfo; }
        }

        public bool IsAnyDeviceAttached
        {
            get { return AttachedDevices.Count > 0; }
        }

        /// <summary>
        /// False for an empty device list; stops at the first enabled device.
        /// </summary>
        public bool IsAnyDeviceEnabled
        {
            get
            {
                bool result = false;
                foreach (HIDDeviceInformation deviceInfo in AttachedDevices)
                {
                    if (deviceInfo.Enabled)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Reads only the cached Acquiring flags, which are as fresh as the last
        /// UpdateAcquisitionState call; every caller here refreshes them first.
        /// </summary>
        public bool IsAnyDeviceAcquiring
        {
            get
            {
                bool result = false;
                foreach (HIDDeviceInformation deviceInfo in AttachedDevices)
                {
                    if (deviceInfo.Acquiring)
                    {
                        result = true;
                        break;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Start does anything only when no device is acquiring and at least one is enabled, so a
        /// second start while running is ignored. Stop does anything only when some device is
        /// acquiring. Both paths end by recomputing IsAcquisitionActive.
        /// </summary>
        public void StartStopAcquire(bool start)
        {
            // Refreshes the flags so that devices whose reader thread cleared the shared state are
            // not counted as acquiring.
            UpdateAcquisitionState();

            bool acquiring = IsAnyDeviceAcquiring;

            if (start)
            {
                if (!acquiring && IsAnyDeviceEnabled)
                {
                    // One timestamp for all detectors, so their count-rate windows all begin at
                    // the same moment.
                    double timeNow = Timing.TotalSeconds;

                    foreach (Detector detector in AttachedDetectors)
                    {
                        HIDDeviceInformation deviceInfo = detector.DeviceInfo;

                        if (deviceInfo.Enabled)
                        {
                            // Sets the local flag and the shared state together, because
                            // UpdateAcquisitionState later overwrites the local flag from the
                            // shared one.
                            deviceInfo.Acquiring = true;
                            deviceInfo.SpectrumData.setAcquireDataState(true);
                            // Clears the new-data and clear-spectrum requests before the thread
                            // starts, so it begins with neither pending.
                            deviceInfo.SpectrumData.setDataNewState(false);
                            deviceInfo.SpectrumData.setClearSpectrumRequest(false);
                            // Resets the statistics, takes the real-time preset from
                            // AcquireTimeSeconds and a zero live-time preset, then pushes the
                            // whole block with setSharedData.
                            SharedSpectrumData.ACQUIRE_DATA acquireData = deviceInfo.AcquireData;
                            acquireData.countrate = 0.0f;
                            acquireData.numbytesreturned = 0;
                            acquireData.nonzeropoints = 0;
                            acquireData.largestnumreports = 0;
                            acquireData.realtimepreset = AcquireTimeSeconds;
                            acquireData.livetimepreset = 0.0f;
                            // Seeds the shared counts with the spectrum's current per-channel
                            // counts; a detector without a spectrum gets an empty counts array.
                            Spectrum spectrum = detector.Spectrum;
                            if (spectrum != null)
                            {
                                int nChannels = spectrum.spectrumSize;
                                acquireData.counts = new long[nChannels];
                                for (int i = 0; i < nChannels; i++)
                                {
                                    acquireData.counts[i] = spectrum.eventCounts[i];
                                }
                            }
                            else
                            {
                                acquireData.counts = new long[0];
                            }
                            acquireData.countrateinterval = CountRateInterval;
                            acquireData.passcountsinterval = PassCountsInterval;
                            deviceInfo.SpectrumData.setSharedData(acquireData);

                            detector.ResetCountRate(timeNow);

                            // One reader object and thread per enabled device. The thread is a
                            // background thread, so it does not keep the process alive, and it
                            // runs at highest priority.
                            GetInterruptInReportsThread getInterruptReports = new GetInterruptInReportsThread(deviceInfo.SpectrumData, deviceInfo);

                            deviceInfo.ReportThread = new Thread(new ThreadStart(getInterruptReports.getInterruptInReports));
                            deviceInfo.ReportThread.IsBackground = true;

                            deviceInfo.ReportThread.Priority = ThreadPriority.Highest;
                            deviceInfo.ReportThread.Start();
                        }
                    }

                }
            }
            else
            {
                // Calls StopAcquire for every detector; detectors that are not acquiring are
                // skipped inside it.
                if (acquiring)
                {
                    foreach (Detector detector in AttachedDetectors)
                    {
                        StopAcquire(detector);
                    }
                }
            }

            UpdateAcquisitionActive();
        }

        /// <summary>
        /// Clears both acquiring flags, and stamps the spectrum with a stop time: timeOfStop starts
        /// as now and is passed by ref to getEndDateTime.
        /// </summary>
        private void StopAcquire(Detector detector)
        {
            HIDDeviceInformation deviceInfo = detector.DeviceInfo;

            if (deviceInfo.Acquiring)
            {
                DateTime timeOfStop = DateTime.Now;

                deviceInfo.Acquiring = false;
                deviceInfo.SpectrumData.setAcquireDataState(false);
                deviceInfo.SpectrumData.getEndDateTime(ref timeOfStop);

                detector.Spectrum.setSpectrumDateTime(timeOfStop);
            }
        }

        /// <summary>
        /// Keeps asking every detector with a live report thread to stop, sleeping 100 ms between
        /// passes, and returns only once a pass finds no live thread.
        /// </summary>
        public void ShutDown()
        {
            bool waitForShut = false;

            do
            {
                waitForShut = false;

                foreach (Detector detector in AttachedDetectors)
                {
                    if (detector.IsReportThreadAlive)
                    {
                        detector.RequestThreadStop();
                        waitForShut = true;
                    }
                }

                if (waitForShut)
                {
                    Thread.Sleep(PassCountsInterval);
                }
            }
            while (waitForShut);
        }

        /// <summary>
        /// Order matters: a rescan first creates detectors for new devices, and only then are
        /// acquisition state, warm-up and spectra updated across the full set.
        /// </summary>
        public void Update(bool updateConnectedDevices)
        {
            if (updateConnectedDevices)
            {
                UpdateConnectedDevices();
            }

            UpdateAcquisitionActive();
            UpdateDetectorsWarmedUp();
            UpdateDetectorSpectra();
        }

        private void UpdateDetectorsWarmedUp()
        {
            foreach (Detector detector in AttachedDetectors)
            {
                detector.UpdateWarmedUp();
            }
        }

        private void UpdateAcquisitionActive()
        {
            UpdateAcquisitionState();

            IsAcquisitionActive = IsAnyDeviceAcquiring;
        }

        public void UpdateConnectedDevices()
        {
            // Refreshes the flags so that wasAcquiring below reflects the threads' current state.
            UpdateAcquisitionState();

            // Snapshot of the previous devices, taken before getHIDDeviceList replaces the list
            // through its ref argument.
            List<HIDDeviceInformation> deviceInfoList = new List<HIDDeviceInformation>();

            deviceInfoList.AddRange(_attachedDeviceInfo);

            bool wasAcquiring = IsAnyDeviceAcquiring;

            HIDDevice.getHIDDeviceList(
                _targetUSBDeviceTypes,
                AppSettings.DetectorTypes,
                ref _attachedDeviceInfo);

            bool didNotFind = true;

            // A fresh entry that has the same device type and path as a previous one is replaced
            // by the previous object. This keeps its ID, enable state, SpectrumData and dictionary
            // key.
            for (int i = 0; i < _attachedDeviceInfo.Count; i++)
            {
                HIDDeviceInformation deviceInfo = _attachedDeviceInfo[i];

                didNotFind = true;

                foreach (HIDDeviceInformation tempDeviceInfo in deviceInfoList)
                {
                    if (deviceInfo.Detector.DetectorType.DeviceType.Equals(tempDeviceInfo.Detector.DetectorType.DeviceType)
                        && _attachedDeviceInfo[i].DevicePath == tempDeviceInfo.DevicePath)
                    {
                        _attachedDeviceInfo[i] =
                            deviceInfo =
                                tempDeviceInfo;

                        didNotFind = false;

                        break;
                    }
                }

                // Unmatched entries are new devices and take LLD, margin, gain, diff gain and
                // polarity defaults from the first definition with their type. If no definition
                // matches, they get none.
                if (didNotFind)
                {
                    foreach (HIDDeviceTypeDefinition deviceDef in _targetUSBDevices)
                    {
                        if (deviceInfo.Detector.DetectorType.DeviceType.Equals(deviceDef.deviceType))
                        {
                            deviceInfo.DeviceTypeDefinition = deviceDef;
                            deviceInfo.Detector.LLD = deviceDef.defaultLLD;
                            deviceInfo.Detector.SoftwareLLDMargin = deviceDef.defaultSoftwareLLDMargin;
                            deviceInfo.Detector.Gain = deviceDef.defaultGain;
                            deviceInfo.Detector.DiffGain = deviceDef.defaultDiffGain;

                            deviceInfo.Detector.DetectorType.Polarity = deviceDef.defaultPolarity;
                            break;
                        }
                    }
                }
            }

            // An ID of -1 marks an entry with no ID yet; it receives the lowest unused one.
            foreach (HIDDeviceInformation deviceInfo in _attachedDeviceInfo)
            {
                if (deviceInfo.ID == -1)
                {
                    deviceInfo.ID = GetFreeDeviceId();
                }
            }

            // Contains compares the entries; after the swap above, devices present in both scans
            // are the same objects.
            List<HIDDeviceInformation> lostDevices = new List<HIDDeviceInformation>();
            List<HIDDeviceInformation> newDevices = new List<HIDDeviceInformation>();

            foreach (HIDDeviceInformation oldInfo in deviceInfoList)
            {
                if (!_attachedDeviceInfo.Contains(oldInfo))
                {
                    lostDevices.Add(oldInfo);
                }
            }

            foreach (HIDDeviceInformation deviceInfo in _attachedDeviceInfo)
            {
                if (!deviceInfoList.Contains(deviceInfo))
                {
                    newDevices.Add(deviceInfo);
                }
            }

            // A lost enabled device first stops all acquisition, on every device, if any was
            // running, and is then disabled. Listeners are told of the loss before its detector is
            // stopped and removed from both collections.
            foreach (HIDDeviceInformation deviceInfo in lostDevices)
            {
                if (deviceInfo.Enabled)
                {
                    if (wasAcquiring)
                    {
                        StartStopAcquire(false);
                    }

                    EnableDevice(deviceInfo, false);
                }

                OnDeviceConnected(deviceInfo, false);

                Detector detector = GetDeviceDetector(deviceInfo);
                if (detector != null)
                {
                    StopAcquire(detector);
                    _detectors.Remove(detector);
                }
                _deviceDetectors.Remove(deviceInfo);
            }

            // Each new device gets a Spectrum sized to its type's channel count, a Detector
            // registered in both collections, a port name, and warm-up and integration settings
            // from AppSettings.
            foreach (HIDDeviceInformation deviceInfo in newDevices)
            {
                Spectrum spectrum = new Spectrum(0, deviceInfo.Detector.DetectorType.Channels);
                spectrum.energyCalib = _detectorCalibration;
                spectrum.IsTransforming = true;
                spectrum.SetDirty();

                Detector detector = new Detector(deviceInfo, spectrum);
                _detectors.Add(detector);
                _deviceDetectors.Add(deviceInfo, detector);

                bool isNewPort;
                deviceInfo.PortName = GetPortName(deviceInfo.Detector.InstanceId, out isNewPort);

                deviceInfo.Detector.WarmUpTimeS = AppSettings.DetectorWarmUpTimeS;
                detector.LiveDoseRatePeriod = AppSettings.DetectorIntegrationTime;
                deviceInfo.ConnectedAtTime = DateTime.Now;

                // Shared data and AcquireData start idle and zeroed, with an Okay status and the
                // connection time as end time, so the first UpdateAcquisitionState sees the device
                // as not acquiring.
                deviceInfo.SpectrumData = new SharedSpectrumData(deviceInfo.Detector.DetectorType.Channels);
                deviceInfo.SpectrumData.setAcquireDataState(false);
                deviceInfo.SpectrumData.setClearSpectrumRequest(false);
                deviceInfo.SpectrumData.setDataNewState(false);
                deviceInfo.SpectrumData.setErrorStatus((int)GetInterruptInReportsThread.StatusCode.Okay);
                deviceInfo.SpectrumData.setEndDateTime(DateTime.Now);

                deviceInfo.AcquireData = new SharedSpectrumData.ACQUIRE_DATA();
                deviceInfo.AcquireData.counts = new long[deviceInfo.Detector.DetectorType.Channels];
                deviceInfo.AcquireData.countrate = 0.0f;
                deviceInfo.AcquireData.realtime = 0.0f;
                deviceInfo.AcquireData.livetime = 0.0f;
                deviceInfo.AcquireData.realtimepreset = 0.0f;
                deviceInfo.AcquireData.livetimepreset = 0.0f;
                deviceInfo.AcquireData.countrateinterval = CountRateInterval;
                deviceInfo.AcquireData.passcountsinterval = PassCountsInterval;
                deviceInfo.AcquireData.largestnumreports = 0;
                deviceInfo.AcquireData.nonzeropoints = 0;
                deviceInfo.AcquireData.numbytesreturned = 0;

                // New devices are enabled only if nothing was acquiring before the scan, because
                // enabling a device stops any active acquisition.
                bool enable = false;

                if (!wasAcquiring)
                {
                    enable = true;
                }
                EnableDevice(deviceInfo, enable);

                OnDeviceConnected(deviceInfo, true);
            }
        }

        /// <summary>
        /// For each acquiring device it reads the new-data flag and pulls the shared block, then
        /// copies its counts into the spectrum. It also tracks the worst error and clears the
        /// flags, feeds readings to the detector, and stops everything if the reader thread has
        /// ended. For devices that are not acquiring, it only zeroes the count rate.
        /// </summary>
        private void UpdateDetectorSpectra()
        {
            GetInterruptInReportsThread.StatusCode lastAcquisitionError = GetInterruptInReportsThread.StatusCode.Okay;
            bool newData = false;
            int numberReportMax = 0;

            foreach (Detector detector in AttachedDetectors)
            {
                HIDDeviceInformation deviceInfo = detector.DeviceInfo;

                if (deviceInfo != null)
                {
                    Spectrum spectrum = detector.Spectrum;

                    SharedSpectrumData specData = null;
                    bool dataIsNew = false;
                    double timeNow = Timing.TotalSeconds;

                    specData = deviceInfo.SpectrumData;
                    if (deviceInfo.Acquiring)
                    {
                        specData.getDataNewState(ref dataIsNew);

                        deviceInfo.HasNewData = dataIsNew;

                        if (dataIsNew)
                        {
                            newData = true;
                        }

                        int nChannels = spectrum.spectrumSize;

                        // Fills deviceInfo.AcquireData through its ref argument with the reader
                        // thread's latest data.
                        specData.getSharedData(ref deviceInfo.AcquireData);

                        // Copies spectrumSize channels; both this spectrum and the AcquireData
                        // counts array are sized from the detector type's channel count.
                        for (int i = 0; i < nChannels; i++)
                        {
                            spectrum.eventCounts[i] = deviceInfo.AcquireData.counts[i];
                        }

                        spectrum.SetDirty();

                        // Math.Round uses banker's rounding by default, so 12.5 s becomes 12 and
                        // 13.5 s becomes 14.
                        spectrum.realTime = (int)Math.Round(deviceInfo.AcquireData.realtime);
                        spectrum.liveTime = (int)Math.Round(deviceInfo.AcquireData.livetime);
                        if (deviceInfo.AcquireData.largestnumreports >= NumberReportLimit)
                        {
                            if (deviceInfo.AcquireData.largestnumreports > numberReportMax)
                            {
                                numberReportMax = deviceInfo.AcquireData.largestnumreports;
                            }
                        }

                        // Each error is reset to Okay after it is read, so it is counted only
                        // once. Across devices, the error with the larger enum value wins; for
                        // example, codes 2 and 3 leave 3.
                        int ie = 0;
                        specData.getErrorStatus(ref ie);
                        GetInterruptInReportsThread.StatusCode error = (GetInterruptInReportsThread.StatusCode)ie;
                        if (error != GetInterruptInReportsThread.StatusCode.Okay)
                        {
                            specData.setErrorStatus((int)GetInterruptInReportsThread.StatusCode.Okay);
                            if (lastAcquisitionError < error)
                            {
                                lastAcquisitionError = error;
                            }
                        }

                        // Cleared after reading, so the next pass reports new data only if the
                        // thread sets the flag again.
                        specData.setDataNewState(false);

                        if (dataIsNew)
                        {
                            spectrum.DataHasChanged();
                        }

                        // Spectrum readings are added only after warm-up, but count readings are
                        // added on every pass.
                        if (detector.IsWarmedUp)
                        {
                            detector.AddSpectrumReading(spectrum.counts, timeNow);

                        }

                        long count = SumCounts(spectrum);

                        detector.AddCountReading(count, timeNow);

                        // A finished reader thread stops acquisition on all devices, not just this
                        // one.
                        if (!deviceInfo.ReportThread.IsAlive)
                        {
                            StartStopAcquire(false);
                        }
                    }
                    else // deviceInfo.Acquiring == false
                    {
                        deviceInfo.AcquireData.countrate = 0.0f;
                    }
                }
            }

            _lastAcquisitionStatus = lastAcquisitionError;

            if (newData)
            {
                OnNewDataReceived();
            }
        }

        /// <summary>
        /// Returns null for a device that has no registered detector.
        /// </summary>
        public Detector GetDeviceDetector(HIDDeviceInformation deviceInfo)
        {
            Detector result;

            if (!_deviceDetectors.TryGetValue(deviceInfo, out result))
            {
                result = null;
            }

            return result;
        }

        #region AppSettings Properties

        private AppSettings AppSettings
        {
            get { return _appSettings; }
        }
        #endregion AppSettings Properties

        #region Private Methods

        /// <summary>
        /// Builds six device definitions and the matching array of device types. Each definition's
        /// menu items are cleared, and its initializer defaults to InitializeDefault unless the
        /// switch picks another.
        /// </summary>
        private void InitializeTargetDeviceDefinitions()
        {
            _targetUSBDevices = new HIDDeviceTypeDefinition[]
            {
                new HIDDeviceTypeDefinition(
                    new HIDDevice.HID_DEVICE_TYPE(0x04D8, 0x0000, "GR1"),      // deviceType
                    4,      // defaultLLD
                    32,     // defaultGain
                    10,     // defaultDiffGain
                    0,      // defaultEPW
                    0xf0,   // maxEnableLLD
                    DetectorPolarity.Unknown,      // defaultPolarity
                    0,      // defaultSoftwareLLDMargin
                    60),    // updateRate
                new HIDDeviceTypeDefinition(
                    new HIDDevice.HID_DEVICE_TYPE(0x04D8, 0x0001, "GR2"),      // deviceType
                    4,      // defaultLLD
                    32,     // defaultGain
                    10,     // defaultDiffGain
                    0,      // defaultEPW
                    0xf0,   // maxEnableLLD
                    DetectorPolarity.Unknown,      // defaultPolarity
                    0,      // defaultSoftwareLLDMargin
                    60),    // updateRate
                new HIDDeviceTypeDefinition(
                    new HIDDevice.HID_DEVICE_TYPE(0x04D8, 0x0010, "HEMI"),      // deviceType
                    4,      // defaultLLD
                    32,     // defaultGain
                    10,     // defaultDiffGain
                    0,      // defaultEPW
                    0xf0,   // maxEnableLLD
                    DetectorPolarity.Unknown,      // defaultPolarity
                    0,      // defaultSoftwareLLDMargin
                    60),    // updateRate
                new HIDDeviceTypeDefinition(
                    new HIDDevice.HID_DEVICE_TYPE(0x04D8, 0x0011, "K102"),      // deviceType
                    4,      // defaultLLD
                    32,     // defaultGain
                    10,     // defaultDiffGain
                    0,      // defaultEPW
                    0xf0,   // maxEnableLLD
                    DetectorPolarity.Positive,      // defaultPolarity
                    0,      // defaultSoftwareLLDMargin
                    60),    // updateRate
                new HIDDeviceTypeDefinition(
                    new HIDDevice.HID_DEVICE_TYPE(0x10C4, 0x82CD, "Silicon Labs Dev Kit"),      // deviceType
                    4,      // defaultLLD
                    32,     // defaultGain
                    10,     // defaultDiffGain
                    0,      // defaultEPW
                    0xf0,   // maxEnableLLD
                    DetectorPolarity.Unknown,      // defaultPolarity
                    0,      // defaultSoftwareLLDMargin
                    60),    // updateRate
                new HIDDeviceTypeDefinition(
                    new HIDDevice.HID_DEVICE_TYPE(0x04D8, 0x0100, "LCS"),      // deviceType
                    4,      // defaultLLD
                    402,     // defaultGain
                    10,     // defaultDiffGain
                    0,      // defaultEPW
                    0xf0,   // maxEnableLLD
                    DetectorPolarity.Unknown,      // defaultPolarity
                    0,      // defaultSoftwareLLDMargin
                    60),    // updateRate
            };

            // Same length and order as _targetUSBDevices.
            _targetUSBDeviceTypes = new HIDDevice.HID_DEVICE_TYPE[_targetUSBDevices.Length];

            for (int i = 0; i < _targetUSBDevices.Length; i++)
            {
                _targetUSBDeviceTypes[i] = _targetUSBDevices[i].deviceType;

                // Deliberately indexed by position in _targetUSBDevices: index 3 is K102 and 5 is
                // LCS, so reordering the array changes which initializer each type gets.
                _targetUSBDevices[i].setupMenuItems.Clear();

                // Assigned first, so any index the switch does not name keeps the default
                // initializer.
                _targetUSBDevices[i].deviceTypeInitialize = new HIDDeviceTypeDefinition.HIDDeviceTypeInitialize(InitializeDefault);

                switch (i)
                {
                    case 3: // K102
                        _targetUSBDevices[i].deviceTypeInitialize = new HIDDeviceTypeDefinition.HIDDeviceTypeInitialize(InitializePMA1);
                        break;
                    case 5: // LCS
                        _targetUSBDevices[i].deviceTypeInitialize = new HIDDeviceTypeDefinition.HIDDeviceTypeInitialize(InitializeLCS);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sends the detector's current LLD to the device.
        /// </summary>
        private void InitializeDefault(HIDDeviceInformation deviceInfo)
        {
            SetDetectorLLD(deviceInfo);
        }
        
        private void InitializeLCS(HIDDeviceInformation deviceInfo)
        {
        }

        /// <summary>
        /// Sends a polarity report only for Positive or Negative, so Unknown sends none; the LLD is
        /// sent in every case.
        /// </summary>
        private void InitializePMA1(HIDDeviceInformation deviceInfo)
        {
            switch (deviceInfo.Detector.DetectorType.Polarity)
            {
                case DetectorPolarity.Positive:
                    setPolarityPositive(deviceInfo);
                    break;

                case DetectorPolarity.Negative:
                    setPolarityNegative(deviceInfo);
                    break;
            }
            SetDetectorLLD(deviceInfo);
        }

        /// <summary>
        /// Sends the value from Detector.DetectorLLD through the overload below.
        /// </summary>
        public int SetDetectorLLD(HIDDeviceInformation deviceInfo)
        {
            return SetDetectorLLD(deviceInfo, deviceInfo.Detector.DetectorLLD);
        }

        /// <summary>
        /// Shifts the LLD left by four bits, so 4 becomes 64 (0x040) and 0xF0 becomes 0xF00.
        /// </summary>
        public int SetDetectorLLD(HIDDeviceInformation deviceInfo, int lld)
        {
            int value = lld << 4;

            return SendLLDControlReport(deviceInfo, value);
        }

        /// <summary>
        /// Builds a 3-byte report: report number, then the value's high byte, then its low byte.
        /// For 0xF00 that is {1, 0x0F, 0x00}; bits above 16 are dropped.
        /// </summary>
        public int SendLLDControlReport(HIDDeviceInformation deviceInfo, int lld)
        {
            int result = 0;

            byte[] array = new byte[3];
            array[0] = HIDREPORTNUMBER_SETLLD;
            array[2] = (byte)(lld & 0xFF);
            array[1] = (byte)(lld >> 8 & 0xFF);

            result = sendControlReport(deviceInfo, array);

            return result;
        }

        /// <summary>
        /// Sends the 2-byte report {3, 0}.
        /// </summary>
        private int setPolarityPositive(HIDDeviceInformation deviceInfo)
        {
            byte[] array = new byte[1] { HIDREPORTDATA_SETPOLARITY_POSITIVE };

            int result = sendControlReport(deviceInfo, HIDREPORTNUMBER_SETPOLARITY, array);

            return result;
        }

        /// <summary>
        /// Sends the 2-byte report {3, 1}.
        /// </summary>
        private int setPolarityNegative(HIDDeviceInformation deviceInfo)
        {
            byte[] array = new byte[1] { HIDREPORTDATA_SETPOLARITY_NEGATIVE };

            int result = sendControlReport(deviceInfo, HIDREPORTNUMBER_SETPOLARITY, array);

            return result;
        }

        /// <summary>
        /// Prepends the report number to the data, so two data bytes become a 3-byte report.
        /// </summary>
        private int sendControlReport(HIDDeviceInformation deviceInfo, byte reportnumber, byte[] reportdata)
        {
            int result = 0;

            int length = reportdata.Length;
            byte[] array = new byte[length + 1];
            array[0] = reportnumber;
            for (int i = 0; i < length; i++)
            {
                array[i + 1] = reportdata[i];
            }

            result = sendControlReport(deviceInfo, array);

            return result;
        }

        /// <summary>
        /// Opens a new HIDDevice for each call, connects, sends and disconnects. It returns 0 on
        /// success, 2 if construction throws, 3 if connect fails and 4 if the send fails.
        /// Disconnect runs only after a successful connect.
        /// </summary>
        public int sendControlReport(HIDDeviceInformation deviceInfo, byte[] outreport)
        {
            int result = 0;

            HIDDevice tempDevice = null;
            int length = outreport.GetLength(0);

            try
            {
                tempDevice = new HIDDevice(deviceInfo);
            }
            catch
            {
                ReportError("Spectrometer connection failure");
                result = 2;
                return result;
            }

            result = tempDevice.connect();

            if (0 != result)
            {
                ReportError("Spectrometer connection failure: " + result.ToString());
                result = 3;
            }
            else
            {
                result = tempDevice.setReport_Control(outreport, length);
                if (result != 0)
                {
                    ReportError("Send control report failure: " + result.ToString());
                    result = 4;
                }
                tempDevice.disconnect();
            }

            return result;
        }

        private void ReportError(string message)
        {
        }

        /// <summary>
        /// Copies each device's shared acquire state into its Acquiring field. Devices without
        /// SpectrumData are skipped, which covers new entries during a rescan.
        /// </summary>
        private void UpdateAcquisitionState()
        {
            foreach (HIDDeviceInformation deviceInfo in _attachedDeviceInfo)
            {
                if (deviceInfo.SpectrumData != null)
                {
                    deviceInfo.SpectrumData.getAcquireDataState(ref deviceInfo.Acquiring);
                }
            }
        }

        private void StopAcquisitionIfActive()
        {
            UpdateAcquisitionState();
            if (IsAnyDeviceAcquiring)
            {
                StartStopAcquire(false);
            }
        }

        /// <summary>
        /// Does nothing if the state is unchanged. Otherwise it stops any active acquisition on all
        /// devices, and on enabling runs the type's initializer, which sends control reports,
        /// before raising DeviceEnabledChanged.
        /// </summary>
        private void EnableDevice(HIDDeviceInformation deviceInfo, bool enable)
        {
            if (deviceInfo.Enabled != enable)
            {
                StopAcquisitionIfActive();
                deviceInfo.Enabled = enable;
                if (enable)
                {
                    HIDDeviceTypeDefinition deviceTypeDef = deviceInfo.DeviceTypeDefinition;
                    if (deviceTypeDef.deviceTypeInitialize != null)
                    {
                        deviceTypeDef.deviceTypeInitialize(deviceInfo);
                    }
                }
                OnDeviceEnabledChanged();
            }
        }

        /// <summary>
        /// Returns the smallest non-negative ID no device holds. For IDs {0, 1, 3} in that order,
        /// the first pass moves from 0 to 1 to 2 and so rescans; the second pass finds nothing at 2
        /// and returns 2.
        /// </summary>
        private int GetFreeDeviceId()
        {
            int id = 0;
            bool idIsTaken;
            do
            {
                idIsTaken = false;

                foreach (HIDDeviceInformation deviceInfo in _attachedDeviceInfo)
                {
                    if (deviceInfo.ID == id)
                    {
                        id++;
                        idIsTaken = true;
                    }
                }
            }
            while (idIsTaken);
            return id;
        }

        /// <summary>
        /// Reuses the name stored for this instance ID. Otherwise it builds a name from
        /// LastUsedPortNumber and then increments it, so 3 gives "Port #3" and leaves 4. isNew is
        /// true only in that case.
        /// </summary>
        private string GetPortName(string instanceId, out bool isNew)
        {
            isNew = false;
            string portname = null;

            List<NamedPort> ports = AppSettings.Ports;
            foreach (NamedPort port in ports)
            {
                if (port.InstanceId == instanceId)
                {
                    portname = port.PortName;
                    break;
                }
            }

            if (portname == null)
            {
                portname = string.Format("Port #{0}", AppSettings.LastUsedPortNumber++);
                AppSettings.Ports.Add(new NamedPort(instanceId, portname));
                isNew = true;
            }

            return portname;
        }

        /// <summary>
        /// Sums the first ChannelCount values of counts into a long.
        /// </summary>
        private long SumCounts(Spectrum spectrum)
        {
            long result = 0;

            int count = spectrum.ChannelCount;
            var counts = spectrum.counts;
            for (int i = 0; i < count; i++)
            {
                result += counts[i];
            }

            return result;
        }


        #endregion Private Methods

        #region Event Dispatch

        /// <summary>
        /// Each On method raises its event only if it has subscribers.
        /// </summary>
        private void OnDeviceEnabledChanged()
        {
            if (DeviceEnabledChanged != null)
            {
                DeviceEnabledChanged(this, EventArgs.Empty);
            }
        }
        private void OnDeviceConnected(HIDDeviceInformation deviceInfo, bool connected)
        {
            if (DeviceConnected != null)
            {
                DeviceConnected(this, new DeviceConnectedEventArgs(deviceInfo, connected));
            }
        }

        private void OnAcquisitionActiveChanged()
        {
            if (AcquisitionActiveChanged != null)
            {
                AcquisitionActiveChanged(this, EventArgs.Empty);
            }
        }

        private void OnNewDataReceived()
        {
            if (NewDataReceived != null)
            {
                NewDataReceived(this, EventArgs.Empty);
            }
        }

        #endregion Event Dispatch
    }

    /// <summary>
    /// Carries the affected device and whether it was connected (true) or lost (false).
    /// </summary>
    public class DeviceConnectedEventArgs : EventArgs
    {
        public readonly HIDDeviceInformation DeviceInfo;
        public readonly bool Connected;

        public DeviceConnectedEventArgs(HIDDeviceInformation deviceInfo, bool connected)
        {
            this.DeviceInfo = deviceInfo;
            this.Connected = connected;
        }
    }
}
