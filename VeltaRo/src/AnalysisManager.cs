/*
 * Runs a detector spectrum through a RadBarAlgorithm analysis and watches each update for the
 * Cs-137 line. The constructor loads a square response matrix and dose conversion factors from
 * embedded CSV resources, finds the Cs-137 source and its strongest energy line, and works out the
 * k-alpha thresholds that DetectPeak uses. Each UpdateAnalysis call feeds the spectrum counts to
 * the algorithm, runs peak detection on raw counts or fluence, and tracks the Cs warning state; it
 * may also write CsOn and interim CSV files, and at completion it snapshots Result and raises
 * AnalysisCompleted. Enabling the algorithm resets the counters and clears the detector spectrum.
 * The algorithm's own completion event disables it and, with AutoRestart and an export directory,
 * exports the result and enables it again. ExportAsCsv and ImportFromCsv share one fixed order of
 * captioned lines, written and read with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using USBSpect;
using VeltaRo.Controls;
using System.Diagnostics;
using System.Linq;

namespace VeltaRo
{
    public partial class AnalysisManager
    {
        /// <summary>
        /// Chooses the data DetectPeak is given. RawSpectrum uses the spectrum counts converted to
        /// doubles, and FluenceSpectrum uses RadBarAlgorithm.Fluence. On import they are the file's
        /// Counts or Fluence arrays instead.
        /// </summary>
        public enum PeakDetectionSpectrumTypes
        {
            FluenceSpectrum,
            RawSpectrum
        }

        /// <summary>
        /// Raised from UpdateAnalysis only after Result has been regenerated, so handlers can read
        /// Result straight away.
        /// </summary>
        public event EventHandler AnalysisCompleted;
        /// <summary>
        /// Raised on each real change of RadBarAlgorithmEnabled, in either direction, after the
        /// reset or stop work is done.
        /// </summary>
        public event EventHandler RadBarAlgorithmEnabledChanged;
        /// <summary>
        /// Raised by AddToHistory and ClearHistory after the list has been changed.
        /// </summary>
        public event EventHandler HistoryChanged;

        private AppSettings _appSettings;
        private AnalysisHistory _analysisHistory;
        private Detector _detector;
        private bool _analysisDirty;
        private bool _autoRestart;
        private bool _saveAnalysis;
        /// <summary>
        /// Filled by ReadResponseMatrix before anything else in the constructor. Its row count
        /// gives the first TransformIntervalCount, and it is passed to RadBarAlgorithm.Init.
        /// </summary>
        private double[,] _responseMatrix;
        /// <summary>
        /// One factor per non-empty comma-separated field of the DoseConversion resource. It is
        /// handed to RadBarAlgorithm.Init together with the response matrix.
        /// </summary>
        private double[] _doseConversionFactors;
        private PelbeTixAnalysisParams _analysisParams = new PelbeTixAnalysisParams();
        /// <summary>
        /// Given to TransformConfig once, in the constructor.
        /// </summary>
        private bool _transformIntegersOnly = true;
        private RadBarAlgorithm _radBarAlgorithm;
        private bool _radBarAlgorithmEnabled;
        private RadBarAlgorithmParams _algorithmsParams = new RadBarAlgorithmParams();
        private TransformConfig _transformConfig;
        private Spectrum _spectrum;
        /// <summary>
        /// Copied into each result snapshot by GetResult.
        /// </summary>
        private TargetType _target = TargetType.Environment;
        private RadiationSource _caesiumRadiationSource;
        private EnergyLine _caesiumEnergyLine;
        /// <summary>
        /// The three k-alpha values are set in the constructor and again by
        /// InitialiseRadBarAlgorithm. DetectPeak reads them for every update, so changed confidence
        /// levels take effect only after re-initialising.
        /// </summary>
        private double _kAlphaCritical;
        private double _kAlphaUpper;
        private double _kAlphaConfidence;
        /// <summary>
        /// This is a fraction, not a percent. The error text in Get1TailedKAlpha multiplies by 100,
        /// so 0.95 is reported as 95%.
        /// </summary>
        private readonly double _upperLimitConfidenceLevel = 0.95;
        /// <summary>
        /// The Cs warning needs a detected peak whose net fluence is at or above this value.
        /// </summary>
        private double _caesiumWarningNetFluence;
        private double _caesiumNetFluence;
        private bool _caesiumPeakDetected;
        private bool _caesiumWarning;
        private PelbeTixAnalysis _result;
        /// <summary>
        /// When true, ThreatBandCount reports one band more than Params.D. The setter mirrors the
        /// value into AppSettings.
        /// </summary>
        private bool _threatBandsIncludeHighEnergyTotal;
        private string _lastErrorMessage;
        /// <summary>
        /// These are reset at the start of each import, and _importCaptions is set back to null
        /// afterwards, so nothing from one file reaches the next.
        /// </summary>
        private string _lastCsvLine;
        private List<string> _importCaptions;
        /// <summary>
        /// Both cultures are invariant, so exported numbers and dates parse back the same way
        /// whatever the machine locale.
        /// </summary>
        private CultureInfo _importExportCulture;
        private CultureInfo _resourceCulture;
        /// <summary>
        /// Decides whether AlgorithmParams is read from and written to
        /// AppSettings.RadBarAlgorithmParams or the local _algorithmsParams. It starts from
        /// AppSettings.PersistAlgorithmParameters.
        /// </summary>
        private bool _storeRadBarAlgorithmParamsInAppSettings;
        /// <summary>
        /// Adds up the time the Cs warning is on. It starts when the warning turns on and stops
        /// when it turns off, at completion or on disable. It is reset only when the algorithm is
        /// enabled, and it is exported as whole seconds.
        /// </summary>
        private Stopwatch _caesiumOnStopwatch = new Stopwatch();
        /// <summary>
        /// A one-shot override that the completion branch of UpdateAnalysis reads and then clears.
        /// </summary>
        private bool _forceCaesiumWarning;

        /// <summary>
        /// The order matters here. The matrix and factors must be loaded before
        /// TransformIntervalCount is set and before InitialiseRadBarAlgorithm passes them to Init.
        /// An ApplicationException is thrown when no Cs-137 source exists, and a confidence level
        /// with no k-alpha throws an ArgumentException.
        /// </summary>
        public AnalysisManager(AppSettings appSettings, AnalysisHistory analysisHistory)
        {
            _appSettings = appSettings;
            _analysisHistory = analysisHistory;
            _resourceCulture = CultureInfo.InvariantCulture;
            _importExportCulture = CultureInfo.InvariantCulture;
            ReadResponseMatrix();
            ReadDoseConversionFactors();
            // Example: a resource with 128 lines of 128 values gives 128 transform intervals.
            // UpdateAnalysis later replaces this with AlgorithmParams.Bmax when the two differ.
            _analysisParams.TransformIntervalCount = _responseMatrix.GetLength(0);
            // Created only once. EnergyInterval, EnergyOffset and UpdateAnalysis then change its
            // fields rather than build a new config.
            _transformConfig = new TransformConfig(_analysisParams.TransformOffset, _analysisParams.TransformEnergyInterval, _analysisParams.TransformIntervalCount, _transformIntegersOnly);
            _threatBandsIncludeHighEnergyTotal = AppSettings.ThreatBandsIncludeHighEnergyTotal;
            _storeRadBarAlgorithmParamsInAppSettings = AppSettings.PersistAlgorithmParameters;
            InitialiseRadBarAlgorithm();
            // The element must match "Cs" ignoring case and the atomic mass must be exactly 137.0.
            // The first match wins.
            foreach (RadiationSource rs in AppResources.Resources.RadiationSources)
            {
                if (string.Compare(rs.Element, "Cs", true) == 0 && rs.AtomicMass == 137.0)
                {
                    _caesiumRadiationSource = rs;
                    break;
                }
            }
            if (_caesiumRadiationSource == null)
                throw new ApplicationException("Couldn't find Cs-137 radiation source");
            // The comparison is strict, so the earlier of two equally strong lines is kept. A
            // source whose lines all have an intensity of 0 or less leaves _caesiumEnergyLine
            // null.
            double strongestIntensity = 0.0;
            foreach (EnergyLine el in _caesiumRadiationSource.EnergyLines)
            {
                if (el.RelativeIntensity > strongestIntensity)
                {
                    _caesiumEnergyLine = el;
                    strongestIntensity = el.RelativeIntensity;
                }
            }
            _kAlphaCritical = Get1TailedKAlpha(_analysisParams.CaesiumCriticalLimitConfidenceLevel);
            _kAlphaUpper = Get1TailedKAlpha(_upperLimitConfidenceLevel);
            _kAlphaConfidence = Get2TailedKAlpha(_analysisParams.CaesiumConfidenceLimitConfidenceLevel);
            // Copies the configured function into Spectrum.SignificantNetCountFunction. The
            // SignificantNetCountFunction setter keeps the two in step after this.
            Spectrum.SignificantNetCountFunction = AnalysisParams.SignificantNetCountFunction;
        }

        public bool AnalysisDirty
        {
            get { return _analysisDirty; }
            set
            {
                if (AnalysisDirty != value)
                {
                    _analysisDirty = value;
                }
            }
        }


        public TargetType Target
        {
            get { return _target; }
            set
            {
                if (Target != value)
                {
                    _target = value;
                }
            }
        }

        /// <summary>
        /// Set only by GenerateResult, so it is null until the first completion or an explicit
        /// GenerateResult call.
        /// </summary>
        public PelbeTixAnalysis Result
        {
            get { return _result; }
        }


        /// <summary>
        /// Set by a failed ExportAsCsv or ImportFromCsv. A later success does not clear it.
        /// </summary>
        public string LastErrorMessage
        {
            get { return _lastErrorMessage; }
        }

        public double[,] ResponseMatrix
        {
            get { return _responseMatrix; }
        }

        public double[] DoseConversionFactors
        {
            get { return _doseConversionFactors; }
        }

        public bool ForceCaesiumWarning
        {
            get { return _forceCaesiumWarning; }
            set
            {
                if (ForceCaesiumWarning != value)
                {
                    _forceCaesiumWarning = value;
                }
            }
        }

        /// <summary>
        /// The getter reads whichever store _storeRadBarAlgorithmParamsInAppSettings selects at
        /// that moment. Assigning a different value stops any running analysis and re-initialises
        /// the algorithm with the new parameters.
        /// </summary>
        public RadBarAlgorithmParams AlgorithmParams
        {
            get
            {
                if (!_storeRadBarAlgorithmParamsInAppSettings)
                    return _algorithmsParams;
                else
                    return AppSettings.RadBarAlgorithmParams;
            }
            set
            {
                if (AlgorithmParams != value)
                {
                    if (_storeRadBarAlgorithmParamsInAppSettings)
                        AppSettings.RadBarAlgorithmParams = value;
                    else
                        _algorithmsParams = value;
                    RadBarAlgorithmEnabled = false;
                    InitialiseRadBarAlgorithm();
                }
            }
        }

        /// <summary>
        /// Recomputes the thresholds from the current AnalysisParams before Init, so confidence
        /// level changes take effect here. It throws ArgumentException when a level has no k-alpha.
        /// </summary>
        public void InitialiseRadBarAlgorithm()
        {
            _kAlphaCritical = Get1TailedKAlpha(_analysisParams.CaesiumCriticalLimitConfidenceLevel);
            _kAlphaUpper = Get1TailedKAlpha(_upperLimitConfidenceLevel);
            _kAlphaConfidence = Get2TailedKAlpha(_analysisParams.CaesiumConfidenceLimitConfidenceLevel);
            RadBarAlgorithm.Init(AlgorithmParams, ResponseMatrix, DoseConversionFactors);
        }

        public string ExportDirectory { get; set; }

        public string ExportAnalysisDirectory { get; set; }

        /// <summary>
        /// With AutoRestart set, a CsOn file is exported each time the warning comes on. On
        /// completion the result is also exported and the algorithm is enabled again.
        /// </summary>
        public bool AutoRestart
        {
            get { return _autoRestart; }
            set { _autoRestart = value; }
        }

        /// <summary>
        /// With SaveAnalysis set, every UpdateAnalysis call that has a valid analysis writes a
        /// numbered interim CSV.
        /// </summary>
        public bool SaveAnalysis
        {
            get { return _saveAnalysis; }
            set { _saveAnalysis = value; }
        }

        /// <summary>
        /// Replacing the object does not touch _transformConfig or the k-alpha values. Those are
        /// taken from it only by the constructor, the property setters below and
        /// InitialiseRadBarAlgorithm.
        /// </summary>
        public PelbeTixAnalysisParams AnalysisParams
        {
            get { return _analysisParams; }
            set { _analysisParams = value; }
        }

        /// <summary>
        /// Writes the new interval to both the analysis parameters and the shared transform config,
        /// so later spectrum transforms use it.
        /// </summary>
        public double EnergyInterval
        {
            get { return _analysisParams.TransformEnergyInterval; }
            set
            {
                if (EnergyInterval != value)
                {
                    _analysisParams.TransformEnergyInterval = value;
                    _transformConfig.Interval = _analysisParams.TransformEnergyInterval;
                }
            }
        }

        public double EnergyOffset
        {
            get { return _analysisParams.TransformOffset; }
            set
            {
                if (EnergyOffset != value)
                {
                    _analysisParams.TransformOffset = value;
                    _transformConfig.Offset = _analysisParams.TransformOffset;
                }
            }
        }

        /// <summary>
        /// Keeps Spectrum.SignificantNetCountFunction equal to the stored parameter, as the
        /// constructor first set it.
        /// </summary>
        public Spectrum.SignificantNetCountFunctions SignificantNetCountFunction
        {
            get { return _analysisParams.SignificantNetCountFunction; }
            set
            {
                if (SignificantNetCountFunction != value)
                {
                    _analysisParams.SignificantNetCountFunction = value;
                    Spectrum.SignificantNetCountFunction = value;
                }
            }
        }

        public PeakDetectionSpectrumTypes PeakDetectionSpectrum
        {
            get { return _analysisParams.PeakDetectionSpectrum; }
            set
            {
                if (PeakDetectionSpectrum != value)
                {
                    _analysisParams.PeakDetectionSpectrum = value;
                }
            }
        }

        /// <summary>
        /// The change is persisted to AppSettings immediately.
        /// </summary>
        public bool ThreatBandsIncludeHighEnergyTotal
        {
            get { return _threatBandsIncludeHighEnergyTotal; }
            set
            {
                if (ThreatBandsIncludeHighEnergyTotal != value)
                {
                    _threatBandsIncludeHighEnergyTotal = value;
                    AppSettings.ThreatBandsIncludeHighEnergyTotal = _threatBandsIncludeHighEnergyTotal;
                }
            }
        }

        /// <summary>
        /// This counts transform intervals, not raw detector channels. It follows
        /// AlgorithmParams.Bmax once UpdateAnalysis has run.
        /// </summary>
        public int ChannelCount
        {
            get { return _analysisParams.TransformIntervalCount; }
        }

        public USBSpect.EnergyLine CaesiumEnergyLine
        {
            get { return _caesiumEnergyLine; }
        }

        public USBSpect.Spectrum Spectrum
        {
            get { return _spectrum; }
        }

        public double AnalysisStartTime
        {
            get { return RadBarAlgorithm.AnalysisStartTime; }
        }

        public DateTime AnalysisStartDateTime
        {
            get { return RadBarAlgorithm.AnalysisStartDateTime; }
        }

        public bool AnalysisComplete
        {
            get { return RadBarAlgorithm.AnalysisComplete; }
        }

        public bool CaesiumWarning
        {
            get { return _caesiumWarning; }
        }

        public double CaesiumNetFluence
        {
            get { return _caesiumNetFluence; }
        }

        public bool CaesiumPeakDetected
        {
            get { return _caesiumPeakDetected; }
        }

        /// <summary>
        /// Example: D = 8 with ThreatBandsIncludeHighEnergyTotal set gives 9 bands.
        /// </summary>
        public int ThreatBandCount
        {
            get 
            {
                int bands = RadBarAlgorithm.Params.D;
                if (ThreatBandsIncludeHighEnergyTotal)
                    bands++;
                return bands;
            }
        }

        /// <summary>
        /// Example: an energy line at 662 keV with offset 0 and an interval of 10 gives round(66.2)
        /// = 66 for caesiumBand. A 60 keV width gives ceil(6.0) = 6 for peakBands. Math.Round
        /// rounds halves to even, so 66.5 becomes 66.
        /// </summary>
        public void GetCaesiumPeakBounds(out int caesiumBand, out int peakBands)
        {
            PelbeTixAnalysisParams analysisParams = AnalysisParams;
            double energyLine = CaesiumEnergyLine.Energy;
            double peakWidth = analysisParams.CaesiumPeakWidthKeV;
            caesiumBand = (int)Math.Round((energyLine - analysisParams.TransformOffset) / analysisParams.TransformEnergyInterval);
            peakBands = (int)Math.Ceiling(peakWidth / analysisParams.TransformEnergyInterval);
        }

        /// <summary>
        /// Does nothing without a spectrum. Algorithm processing, peak detection and exports happen
        /// only while the algorithm is enabled and not yet complete.
        /// </summary>
        public void UpdateAnalysis()
        {
            Spectrum spectrum = Spectrum;
            if (spectrum != null)
            {
                // Sets the transform's interval count to Bmax whenever the two differ, so
                // parameter changes reach the transform on the next update.
                if (_analysisParams.TransformIntervalCount != AlgorithmParams.Bmax)
                {
                    _analysisParams.TransformIntervalCount = AlgorithmParams.Bmax;
                    _transformConfig.IntervalCount = _analysisParams.TransformIntervalCount;
                }

                // A transformation is attached only when the spectrum has none. A spectrum that
                // already has one keeps it.
                if (spectrum.Transformation == null)
                    spectrum.Transformation = _transformConfig;
                if (RadBarAlgorithmEnabled && !RadBarAlgorithm.AnalysisComplete)
                {
                    // Runs before peak detection, so in fluence mode DetectPeak reads the Fluence
                    // left by this update's processing.
                    RadBarAlgorithm.ProcessSpectrum(spectrum.counts);
                    IList<double> spectrumData;
                    if (PeakDetectionSpectrum == PeakDetectionSpectrumTypes.RawSpectrum)
                        spectrumData = spectrum.counts.Select((i) => (double)i).ToList<double>();
                    else
                        spectrumData = RadBarAlgorithm.Fluence;
                    EnergyLineAnalysis elis = DetectPeak(spectrum, spectrumData);
                    _caesiumNetFluence = elis.NetCount;
                    _caesiumPeakDetected = elis.PeakDetected;
                    // _caesiumWarning follows the peak during a run, so each time the warning comes
                    // on CaesiumOnCount is incremented and, with AutoRestart, a CsOn file numbered
                    // by that count is written. The run's final warning is set when it completes.
                    if (_caesiumPeakDetected && _caesiumNetFluence >= _caesiumWarningNetFluence && RadBarAlgorithm.AnalysisValid)
                    {
                        // Acts only on the off-to-on transition. The export happens before
                        // CaesiumOnCount is incremented, so the first CsOn file of a run is
                        // numbered 0.
                        if (!_caesiumWarning)
                        {
                            if (AutoRestart)
                            {
                                RadBarAlgorithm.GenerateResult();
                                PelbeTixAnalysis csOnAnalysis = GetResult();
                                // Example: with CaesiumOnCount 2 the name is "CsOn2 " followed by
                                // the start year, then month and day, then hour and minute. Month,
                                // day, hour and minute are zero-padded to two digits.
                                string csOnFilename = string.Format("{0}\\CsOn{6} {1}-{2}-{3} {4}-{5}.csv", ExportDirectory, csOnAnalysis.RadBarAnalysis.StartTime.Year, csOnAnalysis.RadBarAnalysis.StartTime.Month.ToString("D2"), csOnAnalysis.RadBarAnalysis.StartTime.Day.ToString("D2"), csOnAnalysis.RadBarAnalysis.StartTime.Hour.ToString("D2"), csOnAnalysis.RadBarAnalysis.StartTime.Minute.ToString("D2"), CaesiumOnCount);
                                ExportAsCsv(csOnAnalysis, csOnFilename);
                            }
                            // Start resumes the stopwatch without resetting it, so its total
                            // covers every warning period of the run.
                            _caesiumOnStopwatch.Start();
                            CaesiumOnCount++;
                            _caesiumWarning = true;
                        }

                    }
                    else
                    {
                        // Any update that fails the test turns the warning off and pauses the
                        // stopwatch. This covers a lost peak, a net fluence below the threshold
                        // and an invalid analysis. A later return counts as a new transition.
                        _caesiumOnStopwatch.Stop();
                        _caesiumWarning = false;
                    }
                    if (SaveAnalysis && RadBarAlgorithm.AnalysisValid)
                    {
                        RadBarAlgorithm.GenerateResult();
                        var analysis = GetResult();
                        if (analysis.RadBarAnalysis != null)
                        {
                            string interimAnalysisTag = string.Format("InterimAnalysis {0}-{1}-{2} {3}-{4}", analysis.RadBarAnalysis.StartTime.Year, analysis.RadBarAnalysis.StartTime.Month.ToString("D2"), analysis.RadBarAnalysis.StartTime.Day.ToString("D2"), analysis.RadBarAnalysis.StartTime.Hour.ToString("D2"), analysis.RadBarAnalysis.StartTime.Minute.ToString("D2"));
                            // The folder is named after the run's start time and is created only
                            // for file 0. Enabling resets InterimAnalysisCount, so each run gets
                            // its own folder. Example: the fourth file is "<tag> 3.csv" inside
                            // "<ExportAnalysisDirectory>\<tag>".
                            if (InterimAnalysisCount == 0)
                            {
                                Directory.CreateDirectory(ExportAnalysisDirectory + "\\" + interimAnalysisTag);
                            }
                            string filename = string.Format("{0}\\{1}\\{2} {3}.csv", ExportAnalysisDirectory, interimAnalysisTag, interimAnalysisTag, InterimAnalysisCount);
                            InterimAnalysisCount++;
                            ExportAsCsv(analysis, filename);
                        }
                    }
                    // At completion the warning is recomputed from the last peak result without
                    // the AnalysisValid check. ForceCaesiumWarning then overrides the peak and
                    // warning flags and clears itself before the snapshot is taken and the event
                    // is raised.
                    if (RadBarAlgorithm.AnalysisComplete)
                    {
                        _caesiumWarning = _caesiumPeakDetected && _caesiumNetFluence >= _caesiumWarningNetFluence;
                        _caesiumOnStopwatch.Stop();
                        if (ForceCaesiumWarning)
                        {
                            ForceCaesiumWarning = false;
                            _caesiumPeakDetected = true;
                            _caesiumWarning = true;
                        }
                        GenerateResult();
                        OnAnalysisCompleted();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a region of interest around the Cs line from the configured peak and background
        /// windows. It takes the matching slice of data, zeroes small values, and lets the
        /// spectrum's ROI analysis fill in the returned EnergyLineAnalysis, including NetCount and
        /// PeakDetected.
        /// </summary>
        public EnergyLineAnalysis DetectPeak(Spectrum spectrum, IList<double> data)
        {
            EnergyLineAnalysis elis = new EnergyLineAnalysis(_caesiumEnergyLine);
            // get detection threshold for critical limit function
            double critLimit1T = _kAlphaCritical;
            // get detection threshold for upper limit function
            double ulimit1T = _kAlphaUpper;
            // get detection threshold for 2T confidence limit calculation
            double criticalLimit2T = _kAlphaConfidence;
            int peakStartChannel, peakEndChannel;
            BackgroundBins bins;
            int channelCount = spectrum.ChannelCount;
            // Example: a 60 keV peak width with a 10 keV interval passes 40 keV, two intervals
            // narrower than configured.
            double peakWidth = _analysisParams.CaesiumPeakWidthKeV - 2 * AnalysisParams.TransformEnergyInterval;
            double startBackgroundWidth = _analysisParams.CaesiumStartRoiBackgroundWindowKeV;
            double endBackgroundWidth = _analysisParams.CaesiumStopRoiBackgroundWindowKeV;
            double analysisStartChannel = 0.0;
            double analysisEndChannel = 0.0;
            double minBackgroundValue = 0.1;
            spectrum.GetROIBounds(elis, peakWidth, startBackgroundWidth, endBackgroundWidth, analysisStartChannel, analysisEndChannel, channelCount, out bins, out peakStartChannel, out peakEndChannel);
            // GetROI takes the channel bounds by ref, so the peak start and end channels may be
            // adjusted before they are used.
            Point2D[] rs = spectrum.GetROI(data, ref peakStartChannel, ref peakEndChannel);
            // Values below 1 are set to 0, so 0.7 becomes 0 while 1.0 is kept. This matters mainly
            // for fluence data, which can be fractional.
            for (int i = 0; i < rs.Length; i++)
                if (rs[i].Y < 1)
                    rs[i].Y = 0.0;
            // The state is PEAK_SEARCH when the ROI analysis returns true and FAILED otherwise.
            // Callers read NetCount and PeakDetected whatever the state.
            if (spectrum.spectrumROIAnalysis(elis, rs, bins, minBackgroundValue, critLimit1T, ulimit1T, criticalLimit2T))
                elis.State = AnalysisState.PEAK_SEARCH;
            else
                elis.State = AnalysisState.FAILED;
            return elis;
        }

        private AppSettings AppSettings
        {
            get { return _appSettings; }
        }

        private AnalysisHistory AnalysisHistory
        {
            get { return _analysisHistory; }
        }

        /// <summary>
        /// Changing the detector first stops any running analysis. UpdateAnalysis then only
        /// attaches the transform, since the algorithm is disabled, and the LLD is pushed to the
        /// new detector. Setting null drops the spectrum.
        /// </summary>
        public Detector Detector
        {
            get { return _detector; }
            set
            {
                if (Detector != value)
                {
                    if (RadBarAlgorithmEnabled)
                        RadBarAlgorithmEnabled = false;
                    _detector = value;
                    if (_detector == null)
                        _spectrum = null;
                    else
                    {
                        _spectrum = _detector.Spectrum;
                        UpdateAnalysis();
                        SetDetectorLLD();
                    }
                }
            }
        }

        /// <summary>
        /// The LLD is stored in the algorithm parameters and converted to a detector channel
        /// whenever it changes.
        /// </summary>
        public int LLD
        {
            get { return AlgorithmParams.LLD; }
            set
            {
                if (LLD != value)
                {
                    AlgorithmParams.LLD = value;
                    SetDetectorLLD();
                }
            }
        }

        private void SetDetectorLLD()
        {
            if (Detector != null && Spectrum != null)
            {
                // The interval-based LLD is turned into an energy and then into a detector
                // channel, rounding up. Example: LLD 3, interval 10, offset 0, zeroEnergy 0 and
                // ratio 4 give ceil(7.5) = 8.
                int channel = (int)Math.Ceiling((AlgorithmParams.LLD * EnergyInterval + EnergyOffset - Spectrum.energyCalib.zeroEnergy) / Spectrum.energyCalib.energyChannelRatio);
                Detector.LLD = channel;
            }
        }

        /// <summary>
        /// Enabling resets the stopwatch, both counters and all Cs state, clears the detector
        /// spectrum and starts a new analysis, so a Detector must be set. Disabling only pauses the
        /// stopwatch and keeps the counters for a later export.
        /// </summary>
        public bool RadBarAlgorithmEnabled
        {
            get { return _radBarAlgorithmEnabled; }
            set
            {
                if (RadBarAlgorithmEnabled != value)
                {
                    _radBarAlgorithmEnabled = value;
                    if (_radBarAlgorithmEnabled)
                    {
                        _caesiumOnStopwatch.Reset();
                        CaesiumOnCount = 0;
                        InterimAnalysisCount = 0;
                        Detector.ClearSpectrum();
                        _caesiumWarning = false;
                        _caesiumNetFluence = 0;
                        _caesiumPeakDetected = false;
                        _forceCaesiumWarning = false;
                        RadBarAlgorithm.StartAnalysis();
                    }
                    else
                    {
                        _caesiumOnStopwatch.Stop();
                    }

                    OnRadBarAlgorithmEnabledChanged();
                }
            }
        }

        /// <summary>
        /// Created on first access, and the completion handler is subscribed only at that point, so
        /// it is subscribed once.
        /// </summary>
        public RadBarAlgorithm RadBarAlgorithm
        {
            get
            {
                if (_radBarAlgorithm == null)
                {
                    _radBarAlgorithm = new RadBarAlgorithm();
                    _radBarAlgorithm.AnalysisCompleted += OnRadBarAnalysisCompleted;
                }
                return _radBarAlgorithm;
            }
        }

        /// <summary>
        /// Returns null when no AnalysisHistory was supplied. AddToHistory and ClearHistory use the
        /// list without checking for that.
        /// </summary>
        public List<PelbeTixAnalysis> History
        {
            get { return AnalysisHistory == null ? null : AnalysisHistory.History; }
        }
        
        public void AddToHistory(PelbeTixAnalysis analysis)
        {
            History.Add(analysis);
            OnHistoryChanged();
        }

        public void ClearHistory()
        {
            History.Clear();
            OnHistoryChanged();
        }

        /// <summary>
        /// Writes captioned lines in a fixed order that ImportFromCsv reads back in the same order,
        /// so both must change together. Any exception is caught, its message is stored in
        /// LastErrorMessage, and false is returned.
        /// </summary>
        public bool ExportAsCsv(PelbeTixAnalysis analysis, string path)
        {
            bool success = false;
            try
            {
                using (StreamWriter sw = new StreamWriter(path))
                {
                    WriteCaptionedCsvValueLine(sw, "Date", analysis.RadBarAnalysis.StartTime.ToString("d", _importExportCulture));
                    WriteCaptionedCsvValueLine(sw, "Start time", analysis.RadBarAnalysis.StartTime.ToString("T", _importExportCulture));
                    WriteCaptionedCsvValueLine(sw, "Time s", analysis.RadBarAnalysis.AcquisitionTimeSeconds);
                    WriteCaptionedCsvValueLine(sw, "A %", analysis.RadBarAnalysis.Params.A);
                    WriteCaptionedCsvValueLine(sw, "BMax bins", analysis.RadBarAnalysis.Params.Bmax);
                    // C is held as a fraction and written as a percent, so 0.25 is written as 25.
                    // Import divides by 100 again.
                    WriteCaptionedCsvValueLine(sw, "C %", analysis.RadBarAnalysis.Params.CFactor * 100.0);
                    WriteCaptionedCsvValueLine(sw, "D bins", analysis.RadBarAnalysis.Params.D);
                    WriteCaptionedCsvValueLine(sw, "N", analysis.RadBarAnalysis.Params.N);
                    WriteCaptionedCsvValueLine(sw, "DDMin", analysis.RadBarAnalysis.Params.DDMin);
                    WriteCaptionedCsvValueLine(sw, "LLD", analysis.RadBarAnalysis.Params.LLD);
                    WriteCaptionedCsvValueLine(sw, "ULD", analysis.RadBarAnalysis.Params.ULD);
                    WriteCaptionedCsvValueLine(sw, "TDRE %", analysis.RadBarAnalysis.Params.TDRErrorThreshold);
                    WriteCaptionedCsvValueLine(sw, "TDRMin", analysis.RadBarAnalysis.Params.TDRMin);
                    WriteCaptionedCsvValueLine(sw, "MinCount", analysis.RadBarAnalysis.Params.MinCount);
                    WriteCaptionedCsvValueLine(sw, "MinFluenceIterations", analysis.RadBarAnalysis.Params.MinFluenceIterations);
                    WriteCaptionedCsvValueLine(sw, "Energy interval keV", analysis.Params.TransformEnergyInterval);
                    WriteCaptionedCsvValueLine(sw, "Cs-137 peak width keV", analysis.Params.CaesiumPeakWidthKeV);
                    WriteCaptionedCsvValueLine(sw, "Cs-137 start background window keV", analysis.Params.CaesiumStartRoiBackgroundWindowKeV);
                    WriteCaptionedCsvValueLine(sw, "Cs-137 stop background window keV", analysis.Params.CaesiumStopRoiBackgroundWindowKeV);
                    WriteCaptionedCsvValueLine(sw, "Cs-137 critical limit confidence level %", analysis.Params.CaesiumCriticalLimitConfidenceLevel);
                    WriteCaptionedCsvValueLine(sw, "Total dose rate", analysis.RadBarAnalysis.TotalDoseRate);
                    WriteCaptionedCsvValueLine(sw, "Highest bin dose rate", analysis.RadBarAnalysis.HighestBinDoseRate);
                    WriteCaptionedCsvValueLine(sw, "Analysis cancelled", analysis.AnalysisCancelled);
                    WriteCaptionedCsvValueLine(sw, "Cs-137 detected", analysis.Cs137Detected);
                    WriteCaptionedCsvValueLine(sw, "Cs-137 net fluence", analysis.Cs137NetFluence);
                    WriteCaptionedCsvValueLine(sw, "Cs-137 warning", analysis.Cs137Warning);
                    // Whole seconds are taken by truncation, so 90.9 s is written as 90.
                    WriteCaptionedCsvValueLine(sw, "Cs-137 On Time", (int)_caesiumOnStopwatch.Elapsed.TotalSeconds);
                    WriteCaptionedCsvValueLine(sw, "Cs-137 On Count", CaesiumOnCount);
                    WriteCaptionedCsvValuesLine<long>(sw, "Events counts", analysis.RadBarAnalysis.Counts);
                    WriteCaptionedCsvValuesLine<double>(sw, "Fluence", analysis.RadBarAnalysis.Fluence);
                    WriteCaptionedCsvValuesLine<double>(sw, "Dose rates", analysis.RadBarAnalysis.DoseRates);
                    WriteCaptionedCsvValuesLine<double>(sw, "Errors", analysis.RadBarAnalysis.Errors);
                }
                success = true;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Writes one "caption,value" line, with the value formatted by GetString and quoted for
        /// CSV.
        /// </summary>
        private void WriteCaptionedCsvValueLine(StreamWriter streamWriter, string caption, object val)
        {
            streamWriter.WriteLine(string.Format("{0},{1}", caption, StringHelper.QuoteForCsv(GetString(val))));
        }

        /// <summary>
        /// Writes the caption followed by one comma-separated field per value. An empty array gives
        /// a line with only the caption.
        /// </summary>
        private void WriteCaptionedCsvValuesLine<T>(StreamWriter streamWriter, string caption, T[] vals)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(caption);
            foreach (T val in vals)
            {
                sb.Append(",");
                sb.Append(StringHelper.QuoteForCsv(GetString(val)));
            }
            streamWriter.WriteLine(sb.ToString());
        }

        /// <summary>
        /// Formats the value with the export culture, picking the type at run time. bool.ToString
        /// ignores the provider and always writes True or False. A null value throws from GetType,
        /// and ExportAsCsv turns that into a false return.
        /// </summary>
        private string GetString(object val)
        {
            string valueString = null;
            Type type = val.GetType();
            if (type == typeof(double))
                valueString = ((double)val).ToString(_importExportCulture.NumberFormat);
            else if (type == typeof(long))
                valueString = ((long)val).ToString(_importExportCulture.NumberFormat);
            else if (type == typeof(int))
                valueString = ((int)val).ToString(_importExportCulture.NumberFormat);
            else if (type == typeof(byte))
                valueString = ((byte)val).ToString(_importExportCulture.NumberFormat);
            else if (type == typeof(bool))
                valueString = ((bool)val).ToString(_importExportCulture.NumberFormat);
            else if (type == typeof(DateTime))
                valueString = ((DateTime)val).ToString(_importExportCulture.DateTimeFormat);
            else
                valueString = val.ToString();
            return valueString;
        }

        /// <summary>
        /// Starts from freshly constructed objects, so each scalar line that fails to read keeps
        /// that default. The value arrays have no default, so a failure there, or any other
        /// unexpected exception, makes the method return null.
        /// </summary>
        public PelbeTixAnalysis ImportFromCsv(string path)
        {
            PelbeTixAnalysis analysis = new PelbeTixAnalysis();
            analysis.RadBarAnalysis = new RadBarAnalysis();
            analysis.RadBarAnalysis.Params = new RadBarAlgorithmParams();
            analysis.Params = new PelbeTixAnalysisParams();
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    _lastCsvLine = null;
                    _importCaptions = new List<string>();
                    // The "Date" line gives the day of StartTime and the "Start time" line its time
                    // of day. A line that fails keeps the previous value.
                    analysis.RadBarAnalysis.StartTime = ReadCaptionedCsvValueLine<DateTime>(sr, "Date", analysis.RadBarAnalysis.StartTime);
                    analysis.RadBarAnalysis.StartTime = analysis.RadBarAnalysis.StartTime.Date + ReadCaptionedCsvValueLine<DateTime>(sr, "Start time", analysis.RadBarAnalysis.StartTime).TimeOfDay;
                    analysis.RadBarAnalysis.AcquisitionTimeSeconds = ReadCaptionedCsvValueLine<double>(sr, "Time s", analysis.RadBarAnalysis.AcquisitionTimeSeconds);
                    analysis.RadBarAnalysis.Params.A = ReadCaptionedCsvValueLine<int>(sr, "A %", analysis.RadBarAnalysis.Params.A);
                    analysis.RadBarAnalysis.Params.Bmax = ReadCaptionedCsvValueLine<int>(sr, "BMax bins", analysis.RadBarAnalysis.Params.Bmax);
                    // The default is turned into a percent before reading and everything is
                    // divided by 100 afterwards. A file value of 25 therefore gives 0.25, and a
                    // failed read leaves the default unchanged.
                    analysis.RadBarAnalysis.Params.CFactor = ReadCaptionedCsvValueLine<double>(sr, "C %", analysis.RadBarAnalysis.Params.CFactor * 100.0) / 100.0;
                    analysis.RadBarAnalysis.Params.D = ReadCaptionedCsvValueLine<int>(sr, "D bins", analysis.RadBarAnalysis.Params.D);
                    analysis.RadBarAnalysis.Params.N = ReadCaptionedCsvValueLine<int>(sr, "N", analysis.RadBarAnalysis.Params.N);
                    analysis.RadBarAnalysis.Params.DDMin = ReadCaptionedCsvValueLine<double>(sr, "DDMin", analysis.RadBarAnalysis.Params.DDMin);
                    analysis.RadBarAnalysis.Params.LLD = ReadCaptionedCsvValueLine<int>(sr, "LLD", analysis.RadBarAnalysis.Params.LLD);
                    analysis.RadBarAnalysis.Params.ULD = ReadCaptionedCsvValueLine<int>(sr, "ULD", analysis.RadBarAnalysis.Params.ULD);
                    analysis.RadBarAnalysis.Params.TDRErrorThreshold = ReadCaptionedCsvValueLine<byte>(sr, "TDRE %", analysis.RadBarAnalysis.Params.TDRErrorThreshold);
                    analysis.RadBarAnalysis.Params.TDRMin = ReadCaptionedCsvValueLine<double>(sr, "TDRMin", analysis.RadBarAnalysis.Params.TDRMin);
                    analysis.RadBarAnalysis.Params.MinCount = ReadCaptionedCsvValueLine<double>(sr, "MinCount", analysis.RadBarAnalysis.Params.MinCount);
                    analysis.RadBarAnalysis.Params.MinFluenceIterations = ReadCaptionedCsvValueLine<int>(sr, "MinFluenceIterations", analysis.RadBarAnalysis.Params.MinFluenceIterations);
                    analysis.Params.TransformEnergyInterval = ReadCaptionedCsvValueLine<double>(sr, "Energy interval keV", analysis.Params.TransformEnergyInterval);
                    analysis.Params.CaesiumPeakWidthKeV = ReadCaptionedCsvValueLine<double>(sr, "Cs-137 peak width keV", analysis.Params.CaesiumPeakWidthKeV);
                    analysis.Params.CaesiumStartRoiBackgroundWindowKeV = ReadCaptionedCsvValueLine<double>(sr, "Cs-137 start background window keV", analysis.Params.CaesiumStartRoiBackgroundWindowKeV);
                    analysis.Params.CaesiumStopRoiBackgroundWindowKeV = ReadCaptionedCsvValueLine<double>(sr, "Cs-137 stop background window keV", analysis.Params.CaesiumStopRoiBackgroundWindowKeV);
                    analysis.Params.CaesiumCriticalLimitConfidenceLevel = ReadCaptionedCsvValueLine<double>(sr, "Cs-137 critical limit confidence level %", analysis.Params.CaesiumCriticalLimitConfidenceLevel);
                    analysis.RadBarAnalysis.TotalDoseRate = ReadCaptionedCsvValueLine<double>(sr, "Total dose rate", analysis.RadBarAnalysis.TotalDoseRate);
                    analysis.RadBarAnalysis.HighestBinDoseRate = ReadCaptionedCsvValueLine<double>(sr, "Highest bin dose rate", analysis.RadBarAnalysis.HighestBinDoseRate);
                    analysis.AnalysisCancelled = ReadCaptionedCsvValueLine<bool>(sr, "Analysis cancelled", analysis.AnalysisCancelled);
                    analysis.Cs137Detected = ReadCaptionedCsvValueLine<bool>(sr, "Cs-137 detected", analysis.Cs137Detected);
                    analysis.Cs137NetFluence = ReadCaptionedCsvValueLine<double>(sr, "Cs-137 net fluence", analysis.Cs137NetFluence);
                    analysis.Cs137Warning = ReadCaptionedCsvValueLine<bool>(sr, "Cs-137 warning", analysis.Cs137Warning);
                    // The two Cs-137 On lines are read so the reader moves past them, and any
                    // exception from these reads is swallowed. Their values don't go into the
                    // analysis.
                    try
                    {
                        int CsOnTime = 0, CsOnCount = 0;

                        ReadCaptionedCsvValueLine<int>(sr, "Cs-137 On Time", CsOnTime);
                        ReadCaptionedCsvValueLine<int>(sr, "Cs-137 On Count", CsOnCount);
                    }
                    catch(Exception)
                    { }
                    // There is no fallback for these reads, so a missing or malformed value line
                    // ends the import through the outer catch.
                    analysis.RadBarAnalysis.Counts = ReadCaptionedCsvValuesLine<long>(sr, "Events counts").ToArray();
                    analysis.RadBarAnalysis.Fluence = ReadCaptionedCsvValuesLine<double>(sr, "Fluence").ToArray();
                    analysis.RadBarAnalysis.DoseRates = ReadCaptionedCsvValuesLine<double>(sr, "Dose rates").ToArray();
                    analysis.RadBarAnalysis.Errors = ReadCaptionedCsvValuesLine<double>(sr, "Errors").ToArray();
                }

                // Peak detection runs with the current PeakDetectionSpectrum setting against the
                // live Spectrum, and is skipped when there is none. An exception here also makes
                // the import return null.
                IList<double> spectrumData;
                if (PeakDetectionSpectrum == PeakDetectionSpectrumTypes.RawSpectrum)
                    spectrumData = analysis.RadBarAnalysis.Counts.Select((i) => (double)i).ToList<double>();
                else
                    spectrumData = analysis.RadBarAnalysis.Fluence;
                EnergyLineAnalysis elis = Spectrum == null ? null : DetectPeak(Spectrum, spectrumData);
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                analysis = null;
            }
            // Cleared on both success and failure paths.
            _importCaptions = null;
            return analysis;
        }

        /// <summary>
        /// Wraps the strict reader so that any exception gives back defaultValue instead.
        /// </summary>
        private T ReadCaptionedCsvValueLine<T>(StreamReader streamReader, string caption, T defaultValue)
            where T : struct
        {
            try
            {
                return ReadCaptionedCsvValueLine<T>(streamReader, caption);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Stores a snapshot in Result. UpdateAnalysis calls this at completion, just before
        /// raising AnalysisCompleted.
        /// </summary>
        public void GenerateResult()
        {
            _result = GetResult();
        }

        /// <summary>
        /// The analysis parameters are cloned, so later parameter changes do not alter a stored or
        /// exported snapshot. The Cs fields and Target are copied from their values at the time of
        /// the call.
        /// </summary>
        private PelbeTixAnalysis GetResult()
        {
            return new PelbeTixAnalysis()
            {
                RadBarAnalysis = RadBarAlgorithm.Result,
                Params = (PelbeTixAnalysisParams)_analysisParams.Clone(),
                Cs137Detected = CaesiumPeakDetected,
                Cs137NetFluence = CaesiumNetFluence,
                Cs137Warning = CaesiumWarning,
                Target = Target
            };
        }

        /// <summary>
        /// Lines are split on Environment.NewLine with empty lines dropped. Every line must have
        /// exactly as many comma fields as there are lines, or an ApplicationException is thrown.
        /// Example: 3 lines of 3 numbers fill a 3x3 matrix, with line y as row y.
        /// </summary>
        private void ReadResponseMatrix()
        {
            string csv = ResourceHelper.LoadEmbeddedStringResource("VeltaRo.Resources.ResponseMatrix.csv");
            string[] lines = csv.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            int size = lines.Length;
            double[,] values = new double[size, size];
            for (int y = 0; y < size; y++)
            {
                string[] fields = lines[y].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length != size)
                    throw new ApplicationException("Response matrix text is not square");
                for (int x = 0; x < size; x++)
                {
                    values[y, x] = double.Parse(fields[x], _resourceCulture.NumberFormat);
                }
            }
            _responseMatrix = values;
        }

        /// <summary>
        /// The whole resource is split on commas alone, and each non-empty field becomes one factor
        /// parsed with the invariant culture.
        /// </summary>
        private void ReadDoseConversionFactors()
        {
            string csv = ResourceHelper.LoadEmbeddedStringResource("VeltaRo.Resources.DoseConversion.csv");
            string[] fields = csv.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int size = fields.Length;
            double[] values = new double[size];
            for (int x = 0; x < size; x++)
            {
                values[x] = double.Parse(fields[x], _resourceCulture.NumberFormat);
            }
            _doseConversionFactors = values;
        }

        /// <summary>
        /// Maths reports an unusable level as NaN, and that is turned into an ArgumentException.
        /// The level is shown as a percent, so 0.95 appears as 95%.
        /// </summary>
        public double Get1TailedKAlpha(double confidenceLevel)
        {
            double kAlpha = Maths.Get1TailedKAlpha(confidenceLevel);
            if (double.IsNaN(kAlpha))
                throw new ArgumentException(string.Format("Can't get 1-tailed k-alpha for confidence level of {0}%", confidenceLevel * 100.0));
            return kAlpha;
        }

        /// <summary>
        /// Uses the same NaN check as the 1-tailed version, but with the two-tailed confidence
        /// value.
        /// </summary>
        public double Get2TailedKAlpha(double confidenceLevel)
        {
            double kAlpha = Maths.Get2TailedKAlphaConfidence(confidenceLevel);
            if (double.IsNaN(kAlpha))
                throw new ArgumentException(string.Format("Can't get 2-tailed k-alpha for confidence level of {0}%", confidenceLevel * 100.0));
            return kAlpha;
        }

        /// <summary>
        /// Each raiser checks for subscribers before invoking, so an event with no handlers is
        /// skipped.
        /// </summary>
        private void OnAnalysisCompleted()
        {
            if (AnalysisCompleted != null)
            {
                AnalysisCompleted(this, EventArgs.Empty);
            }
        }

        private void OnRadBarAlgorithmEnabledChanged()
        {
            if (RadBarAlgorithmEnabledChanged != null)
            {
                RadBarAlgorithmEnabledChanged(this, EventArgs.Empty);
            }
        }

        private void OnHistoryChanged()
        {
            if (HistoryChanged != null)
            {
                HistoryChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Incremented on each off-to-on transition of the Cs warning and reset when the algorithm
        /// is enabled. It also numbers the CsOn files and is exported as "Cs-137 On Count".
        /// </summary>
        public int CaesiumOnCount { get; set; }

        /// <summary>
        /// Numbers the interim files of a run. Value 0 triggers creation of the run's folder.
        /// </summary>
        public int InterimAnalysisCount { get; set; }

        /// <summary>
        /// Switches where AlgorithmParams is read from and written to, and persists the choice to
        /// AppSettings. It neither copies parameters between the two stores nor re-initialises the
        /// algorithm.
        /// </summary>
        public bool SaveLoadParams
        {
            get { return _storeRadBarAlgorithmParamsInAppSettings; }
            set
            {
                if (value != _storeRadBarAlgorithmParamsInAppSettings)
                {
                    _storeRadBarAlgorithmParamsInAppSettings = value;
                    AppSettings.PersistAlgorithmParameters = _storeRadBarAlgorithmParamsInAppSettings;
                }
            }
        }

        /// <summary>
        /// Handles the algorithm's own completion event. Without AutoRestart or with an empty
        /// ExportDirectory, the algorithm simply stays disabled.
        /// </summary>
        private void OnRadBarAnalysisCompleted(object sender, EventArgs e)
        {
            // Disabling first raises the enabled-changed event. The export must come before
            // re-enabling, because enabling resets CaesiumOnCount and the stopwatch that the CSV
            // reports.
            RadBarAlgorithmEnabled = false;
            if (AutoRestart && !string.IsNullOrEmpty(ExportDirectory))
            {
                PelbeTixAnalysis analysis = GetResult();
                // Example: "<ExportDirectory>\Analysis " followed by the start year, then
                // zero-padded month and day, then zero-padded hour and minute.
                string filename = string.Format("{0}\\Analysis {1}-{2}-{3} {4}-{5}.csv", ExportDirectory, analysis.RadBarAnalysis.StartTime.Year, analysis.RadBarAnalysis.StartTime.Month.ToString("D2"), analysis.RadBarAnalysis.StartTime.Day.ToString("D2"), analysis.RadBarAnalysis.StartTime.Hour.ToString("D2"), analysis.RadBarAnalysis.StartTime.Minute.ToString("D2"));
                ExportAsCsv(analysis, filename);
                RadBarAlgorithmEnabled = true;
            }
        }
    }
}
