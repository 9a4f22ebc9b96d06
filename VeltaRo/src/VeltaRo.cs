using System;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using USBSpect;
using VeltaRo.Controls;

using VeltaRo.Properties;

namespace VeltaRo
{
    /// <summary>
    /// Class encapsulating the PelbeTix analysis results
    /// </summary>
    [Serializable]
    public class PelbeTixAnalysis
    {
        /// <summary>
        /// Caches the upload ID string
        /// </summary>
        private string _uploadID;

        /// <summary>
        /// Default constructor
        /// </summary>
        public PelbeTixAnalysis()
        {
            AnalysisCancelled = false;
            Cs137Detected = false;
            Cs137Warning = false;
            Cs137NetFluence = 0d;
            Notes = string.Empty;
            Target = TargetType.Environment;
            MapLocation = GeoLocation.Empty;
            UploadID = string.Empty;
        }

        /// <summary>
        /// Flags that the analysis was cancelled
        /// </summary>
        public bool AnalysisCancelled { get; set; }

        /// <summary>
        /// The results of the RadBar dose rate calculation and other relevant information (e.g. settings used in algorithm)
        /// </summary>
        public RadBarAnalysis RadBarAnalysis { get; set; }

        /// <summary>
        /// Caches the PelbeTixAnalysisParams in use
        /// </summary>
        public PelbeTixAnalysisParams Params { get; set; }

        /// <summary>
        /// Flags whether Caesium 137 was detected
        /// </summary>
        public bool Cs137Detected { get; set; }

        /// <summary>
        /// Flags whether a Caesium 137 warning (Cs-137 or Stapleton method) was flagged
        /// </summary>
        public bool Cs137Warning { get; set; }

        /// <summary>
        /// Caches the Caesium 137 net counts
        /// </summary>
        public double Cs137NetFluence { get; set; }

        /// <summary>
        /// Caches any free textual notes added by the user for this analysis
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// Caches the target type
        /// </summary>
        public TargetType Target { get; set; }

        /// <summary>
        /// Caches the map location
        /// </summary>
        public GeoLocation MapLocation { get; set; }

        /// <summary>
        /// Caches the ID of this analysis upon upload (e.g. used for job setup when the upload follows an investigation)
        /// </summary>
        public string UploadID
        {
            get
            {
                return _uploadID;
            }
            set
            {
                if (value != _uploadID)
                {
                    _uploadID = value;
                    if (Uploaded != null && HasBeenUploaded)
                    {
                        Uploaded(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether this analysis has been uploaded
        /// </summary>
        public bool HasBeenUploaded
        {
            get
            {
                return !string.IsNullOrEmpty(UploadID);
            }
        }

        /// <summary>
        /// Event that triggers after this analysis has been succesfully uploaded
        /// </summary>
        public event EventHandler Uploaded;

        /// <summary>
        /// Tells whether this analysis has been given a map location
        /// </summary>
        public bool HasMapLocation
        {
            get
            {
                return MapLocation != GeoLocation.Empty;
            }
        }

        /// <summary>
        /// Tells whether this analysis can be uploaded (e.g. it has a valid map location)
        /// </summary>
        public bool ValidForUpload
        {
            get
            {
                return HasMapLocation;
            }
        }
    }

    /// <summary>
    /// Class encapsulating the PelbeTix analysis parameters
    /// </summary>
    [Serializable]
    public class PelbeTixAnalysisParams : ICloneable
    {
        /// <summary>
        /// Energy transform: offset of calculated spectrum from 0keV (keV)
        /// </summary>
        public double TransformOffset = 0d;
        
        /// <summary>
        /// Energy transform: energy interval of each bin (keV)
        /// </summary>
        public double TransformEnergyInterval = 10d;

        /// <summary>
        /// Energy transform: number of bins in the final spectrum
        /// </summary>
        public int TransformIntervalCount = 300;

        /// <summary>
        /// Caesium 137 algorithm: caesium 137 spectrum peak width (keV) for region of interest (ROI)
        /// </summary>
        public double CaesiumPeakWidthKeV = 50d;

        /// <summary>
        /// Caesium 137 algorithm: caesium 137 energy window start (keV) for ROI before 662keV
        /// </summary>
        public double CaesiumStartRoiBackgroundWindowKeV = 10d;
        
        /// <summary>
        /// Caesium 137 algorithm: caesium 137 energy window stop (keV) for ROI after 662keV
        /// </summary>
        public double CaesiumStopRoiBackgroundWindowKeV = 30d;

        /// <summary>
        /// Caesium 137 algorithms: critical limit calculation confidence level
        /// </summary>
        public double CaesiumCriticalLimitConfidenceLevel = 0.995;

        /// <summary>
        /// Caesium 137 algorithms: confience limit calculation confidence level
        /// </summary>
        public double CaesiumConfidenceLimitConfidenceLevel = 0.95;

        /// <summary>
        /// Caesium 137 algorithm: Which significant net count function to use
        /// </summary>
        public Spectrum.SignificantNetCountFunctions SignificantNetCountFunction = Spectrum.SignificantNetCountFunctions.Poisson_ML_Sig;

        /// <summary>
        /// Caesium 137 algorithm: Factor in Stapleton equation for net count extimation
        /// </summary>
        public double StapletonLimitDFactor = 0.4d;

        /// <summary>
        /// Detection algorithms (caesium and others): Peak detection spectrum type
        /// </summary>
        public AnalysisManager.PeakDetectionSpectrumTypes PeakDetectionSpectrum = AnalysisManager.PeakDetectionSpectrumTypes.RawSpectrum;

        /// <summary>
        /// Clone method to make a copy of this class
        /// </summary>
        /// <returns>Copy of this class</returns>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Class encapsulating the RadBar algorithm parameters
    /// </summary>
    [Serializable]
    public class RadBarAlgorithmParams : ICloneable
    {
        #region Member variables

        /// <summary>
        /// Algorithm "C" factor.
        /// Defines the threshold for number of valid bins required for the analysis to be flagged as being complete.
        /// </summary>
        public double CFactor;

        /// <summary>
        /// The algorithm constant used in iteration fluence calculation.
        /// Upper maximum number of allowed iterations in the fluence calculation.
        /// </summary>
        public int N;

        /// <summary>
        /// The algorithm constant used in iteration fluence calculation.
        /// Used to multiply rounded second-iteration fluence value in first bin case.
        /// </summary>
        public int Bmax;
        
        /// <summary>
        /// The algorithm constant used in iteration fluence calculation.
        /// Number of the previous step used for comparison in the iteration fluence calculation.
        /// </summary>
        public int D;
        
        /// <summary>
        /// The algorithm constant used in iteration fluence calculation.
        /// Lower acceptable limit in the iteration fluence calculation.
        /// Used to avoid minimum stopping at a false minimum.
        /// </summary>
        public int A;

        /// <summary>
        /// The algorithm constant used in iteration fluence calculation.
        /// Smallest acceptable increment in the iteration fluence calculation.
        /// </summary>
        public double DDMin;

        /// <summary>
        /// The algorithm constant used in iteration fluence calculation.
        /// Energy bin lower boundary of an effective part of a spectrum.
        /// Bin number that is used as the lower limit for the total dose rate calculations.
        /// </summary>
        public int LLD;

        /// <summary>
        /// The algorithm constant used in iteration fluence calculation.
        /// Energy bin upper boundary of an effective part of a spectrum.
        /// Bin number that is used as the upper limit for the total dose rate calculations.
        /// </summary>
        public int ULD;

        /// <summary>
        /// The algorithm constant used in iteration fluence calculation.
        /// Defines percentage of total dose rate error, that triggers accomplishment of a measurement cycle.
        /// </summary>
        public byte TDRErrorThreshold;

        /// <summary>
        /// The algorithm constant used in iteration fluence calculation.
        /// Minimum measured total dose rate that is possible to observe in the spectrum.
        /// </summary>
        public double TDRMin;

        /// <summary>
        /// Stop acquiring when we have acquired this many counts
        /// </summary>
        public double MinCount;

        /// <summary>
        /// Minimum number of iterations for fluence calculation, passed to RadBarAlgorithm
        /// </summary>
        public int MinFluenceIterations;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public RadBarAlgorithmParams()
        {
            N = 175;
            Bmax = 300;
            A = 50;
            CFactor = 0.5f;
            D = 100;
            DDMin = -0.00001;
            LLD = 4;
            ULD = 150;
            TDRErrorThreshold = 3;
            TDRMin = 0.01;
            MinCount = 30;
            MinFluenceIterations = 5;
        }
        
        #endregion Constructors

        /// <summary>
        /// Clone method to make a copy of this class
        /// </summary>
        /// <returns>Copy of this class</returns>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
