using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace VeltaRo
{
    /// <summary>
    /// Class encapsulating the RadBar algorithm
    /// </summary>
    public class RadBarAlgorithm
    {
        #region Events

        /// <summary>
        /// Fires when the calculation is complete
        /// </summary>
        public event EventHandler AnalysisCompleted;

        #endregion Events

        #region MemberVariables

        /// <summary>
        /// The minimum time to spend acquiring data before reporting results
        /// in seconds
        /// </summary>
        private double MinTimeAcquiringSeconds = 0.2;

        /// <summary>
        /// Cached algorithm parameters
        /// </summary>
        private RadBarAlgorithmParams params_;

        /// <summary>
        /// The response matrix to use
        /// </summary>
        private double[,] responseMatrix_;

        /// <summary>
        /// Squared elements of responseMatrix_
        /// </summary>
        private double[,] responseMatrix2_;

        /// <summary>
        /// Starting index for responseMatrix to speed up fluence calculation and starting evaluation from the first non-zero value in responseMatrix2 or responseMatrix
        /// for each i-th row 
        /// </summary>
        private int[] responseMatrixStart_;
        
        /// <summary>
        /// The dose conversion matrix to use
        /// </summary>
        private double[] doseConversionMatrix_;

        /// <summary>
        /// The spectrum to operate on (count per bin)
        /// </summary>
        private IList<long> _spectrum;

        /// <summary>
        /// Working area of algorithm fluence calculation
        /// </summary>
        private List<double> OSb1_ = new List<double>();
        
        /// <summary>
        /// Working area of algorithm dose rate calculation
        /// </summary>
        private List<double> DRb1_ = new List<double>();
        
        /// <summary>
        /// Working area of algorithm error calculation
        /// </summary>
        private List<double> deltaRBb1_ = new List<double>();

        /// <summary>
        /// Sum of all element-wise multiplications of fluence with dose coefficient array elements
        /// </summary>
        private double sumRBb1_;

        /// <summary>
        /// Sum of all element-wise multiplications of fluence with spectrum elements
        /// Total fluence
        /// </summary>
        private double sumSpectrum_;

        /// <summary>
        /// Number of iterations in fluence calculation 
        /// </summary>
        private int iterations_;

        /// <summary>
        /// Most recently calculated dose rate
        /// </summary>
        private double TDR_;

        /// <summary>
        /// Number of valid energy bins utilised in the dose rate calculations
        /// </summary>
        private int _validBins;

        /// <summary>
        /// Total Dose rate error in percent
        /// </summary>
        private double _totalDoseRatePercentage;

        /// <summary>
        /// True when the analysis is complete (algorithm cannot help anymore)
        /// </summary>
        private bool _analysisComplete;

        /// <summary>
        /// Time of the most recent spectrum
        /// </summary>
        private double _lastProcessTime;

        /// <summary>
        /// Start time of the analysis
        /// </summary>
        private double _analysisStartTime;

        /// <summary>
        /// Start wall time of the analysis
        /// </summary>
        private DateTime _analysisStartDateTime = DateTime.MinValue;

        /// <summary>
        /// Highest dose rate of any individual bin
        /// </summary>
        private double _highestDoseRate;

        /// <summary>
        /// Flags whether the results of this analysis are valid (e.g. none of the conversion procedures failed)
        /// </summary>
        private bool _analysisValid;

        /// <summary>
        /// Caches the resulting analysis once it is complete
        /// </summary>
        private RadBarAnalysis _result;

        /// <summary>
        /// Forces the analysis to complete
        /// </summary>
        private bool _forceComplete;

        /// <summary>
        /// Number of bins in the spectrum (Bmax)
        /// </summary>
        private int _maxBins;

        /// <summary>
        /// Width of the response matrix
        /// </summary>
        private int _matrixWidth;

        /// <summary>
        /// Height of the response matrix
        /// </summary>
        private int _matrixHeight;

        #endregion MemberVariables

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public RadBarAlgorithm()
        { }

        #endregion Constructors

        #region Publics
        
        /// <summary>
        /// Initialise with some constants.
        /// Needs to be called once
        /// </summary>
        /// <param name="algorithmParams">Settings to use in the algorithm</param>
        /// <param name="responseMatrix">The response matrix</param>
        /// <param name="doseConversionMatrix">The dose conversion array</param>
        public void Init(RadBarAlgorithmParams algorithmParams, double[,] responseMatrix, double[] doseConversionMatrix)
        {
            params_ = algorithmParams;

            _maxBins = params_.Bmax;

            // response matrix
            responseMatrix_ = responseMatrix;
            _matrixWidth = responseMatrix_.GetLength(1);
            _matrixHeight = responseMatrix_.GetLength(0);
            if (_matrixHeight != _matrixWidth)
            {
                throw new ApplicationException(string.Format("Expected matrix to be square, but width = {0} and height = {1}", _matrixWidth, _matrixHeight));
            }

            if (_maxBins != _matrixWidth)
            {
                throw new ApplicationException(string.Format("_maxBins ({0}) is not the same as the matrix width and height ({1})", _maxBins, _matrixWidth));
            }

            // Check that the dose conversion matrix width is the same as _maxBins
            if (doseConversionMatrix.Length != _maxBins)
            {
                throw new ApplicationException(string.Format("Dose conversion array length ({0}) is not the same as Bmax", doseConversionMatrix.Length, _maxBins));
            }

            /// It can be found in some literature that low energy bins, where the spectrum starts from zero, responseMatrix_[i, LLD-1]=0.0, are further accounted in the calculations and
            /// therefore produce a contribution to the total dose. This leads to "blowing-up" of the dose rate telling that we have high dose rate measured in the measurement
            /// box during the 2nd iteration. In reality, gamma-ray photons, that produce responseMatrix_[i, LLD-1]=0.0, are not registered due to the detection threshold of 56 keV
            /// not being reached and are within dark noise contribution which is already excluded from the spectrum acquired and displayed by the experiment software.
            /// Therefore, the calculated results in no response and the fluence for the lower energy bins above zero kev is considered as zero value.
            /// This is significant because when duscussing the lower energy boundary LLD bin we have a diagonal matrix just in bins starting from and above LLD+1 and these bins
            /// are at higher energies. Therefore, the lower energy bins are excluded from the RadBar calculations and the method applied from radbarengine.cpp
            /// is following. This is in fact further enhanced by initialisation loop from LLD (which is 4), not 0 (which could have been a case for full responseMatrix_ 300x300 size)          
            for (int j=0; j<params_.LLD; j++)
            {
                for (int i=j+1; i<_matrixWidth; i++)
                {
                  responseMatrix_[j,i] = 0.0;
                }
            }
            
            // Pre-square response matrix
            responseMatrix2_ = new double[_matrixHeight, _matrixWidth];
            responseMatrixStart_ = new int[_matrixHeight];

            for (int x = 0; x < _matrixWidth; x++)
            {
                for (int y = 0; y < _matrixHeight; y++)
                {
                    for (int z = 0; z < _matrixWidth; z++)
                    {
                        responseMatrix2_[y, x] += responseMatrix_[y, z] * responseMatrix_[z, x];
                    }
                }
            }

            // Determine where to start iterating from in fluence calculation for each row i piecewise constructed from _maxBins*_maxBins matrices
            for (int i = 0; i < _matrixHeight; i++)
            {
                for (int j = 0; j < _matrixWidth; j++)  
                {
                    if ((responseMatrix2_[i, j] > 0.0) | (responseMatrix_[i, j] > 0.0))
                    {
                        responseMatrixStart_[i] = j;
                        break;
                    }
                }
            }

            doseConversionMatrix_ = doseConversionMatrix;
        }

        /// <summary>
        /// Start a new dose rate analysis
        /// </summary>
        public void StartAnalysis()
        {
            _spectrum = new long[_maxBins];

            OSb1_.Clear();
            OSb1_.AddRange(new double[_maxBins]);

            DRb1_.Clear();
            DRb1_.AddRange(new double[_maxBins]);

            deltaRBb1_.Clear();
            deltaRBb1_.AddRange(new double[_maxBins]);

            _analysisComplete = false;
            _validBins = 0;
            TDR_ = 0f;

            _lastProcessTime = 0;
            _analysisStartTime = Timing.TotalSeconds;
            _analysisStartDateTime = DateTime.Now;

            _analysisValid = false;
            _forceComplete = false;
        }

        /// <summary>
        /// Tells the wall time analysis started
        /// </summary>
        public DateTime AnalysisStartDateTime
        {
            get
            {
                return _analysisStartDateTime;
            }
        }

        /// <summary>
        /// Tells the time elapsed since the start of the analysis
        /// </summary>
        public double AnalysisStartTime
        {
            get
            {
                return _analysisStartTime;
            }
        }

        /// <summary>
        /// Tells the last time data was processed
        /// </summary>
        public double LastProcessTime
        {
            get
            {
                return _lastProcessTime;
            }
        }

        /// <summary>
        /// Tells the highest individual bin dose rate
        /// </summary>
        public double HighestDoseRate
        {
            get
            {
                return _highestDoseRate;
            }
        }

        /// <summary>
        /// Tells whether the analysis is valid for the last processed spectrum
        /// </summary>
        public bool AnalysisValid
        {
            get
            {
                return _analysisValid;
            }
        }

        /// <summary>
        /// Tells the result of the analysis.  The analysis must be complete before this will return a sensible value
        /// </summary>
        public RadBarAnalysis Result
        {
            get
            {
                return _result;
            }
        }

        /// <summary>
        /// Gets or sets whether the analysis should be forced complete
        /// </summary>
        public bool ForceComplete
        {
            get
            {
                return _forceComplete;
            }
            set
            {
                if (ForceComplete != value)
                {
                    _forceComplete = value;
                }
            }
        }

        /// <summary>
        /// Process a spectrum in order to calculate the dose rate
        /// </summary>
        /// <param name="spectrum">The spectrum to process</param>
        /// <returns><c>True</c> if the analysis could proceed.  If <c>False</c> then something is wrong with the algorithm processing for some reason</returns>
        public bool ProcessSpectrum(IList<long> spectrum)
        {
            bool valid = false;

            if (!_analysisComplete)
            {
                // Calculate the time acquiring
                double timingTime = Timing.TotalSeconds;
                double elapsedSeconds = timingTime - _analysisStartTime;
                if (elapsedSeconds >= MinTimeAcquiringSeconds)
                {
                    // Cache time
                    _lastProcessTime = timingTime;

                    // Calculate the dose rate
                    double elapsedHours = elapsedSeconds / 3600d;
                    valid = ProcessSpectrum(spectrum, elapsedHours);

                    if (_analysisComplete)
                    {
                        OnAnalysisCompleted();
                    }
                }
                else
                {
                    valid = true;
                    _analysisValid = false;
                }
            }
            else
            {
                valid = true;
            }
            
            return valid;
        }

        /// <summary>
        /// Process a spectrum in order to update the dose rate
        /// </summary>
        /// <param name="spectrum">The spectrum to process</param>
        /// <param name="elapsedHours">Elapsed acquisition time in hours</param>
        /// <returns><c>True</c> if the analysis could proceed.  If <c>False</c> then something is wrong with the algorithm processing for some reason</returns>
        public bool ProcessSpectrum(IList<long> spectrum, double elapsedHours)
        {
            // Cache spectrum
            _spectrum = spectrum;

            // Convert to cumulative fluence spectrum
            bool convert_result = ConvertToCumulativeFluenceSpectrum(spectrum);
            if (convert_result)
            {
                convert_result = CalculateDoseRate(elapsedHours);
            }
            if (convert_result)
            {
                convert_result = CalculateErrors();
            }

            _analysisValid = convert_result;

            if (_forceComplete)
            {
                _forceComplete = false;
                _analysisComplete = true;
            }

            if (_analysisComplete)
            {
                GenerateResult();
            }

            return convert_result;
        }

        /// <summary>
        /// Tells the most currently calculated dose rate
        /// </summary>
        public double DoseRate
        {
            get
            {
                return Math.Max(params_.TDRMin, TDR_);
            }
        }

        /// <summary>
        /// Tells the total count on valid bins
        /// </summary>
        public int ValidBins
        {
            get
            {
                return _validBins;
            }
        }

        /// <summary>
        /// Tells the total dose rate error in percent
        /// </summary>
        public double TotalDoseRateErrorPercentage
        {
            get
            {
                return _totalDoseRatePercentage;
            }
        }

        /// <summary>
        /// Tells whether the analysis is complete (e.g. the algorithm cannot help any more) and a final determination has been made
        /// </summary>
        public bool AnalysisComplete
        {
            get
            {
                return _analysisComplete;
            }
        }

        /// <summary>
        /// Tells the resulting fluence
        /// </summary>
        public IList<double> Fluence
        {
            get
            {
                return OSb1_;
            }
        }

        /// <summary>
        /// Tells the resulting dose rates
        /// </summary>
        public IList<double> DoseRates
        {
            get
            {
                return DRb1_;
            }
        }

        /// <summary>
        /// Tells the resulting errors
        /// </summary>
        public IList<double> Errors
        {
            get
            {
                return deltaRBb1_;
            }
        }

        /// <summary>
        /// Tells the sum of the measured spectrum
        /// </summary>
        public double SpectrumSum
        {
            get
            {
                return sumSpectrum_;
            }
        }

        /// <summary>
        /// Tells the number of iterations in fluence calculation
        /// </summary>
        public int Iterations
        {
            get
            {
                return iterations_;
            }
        }

        /// <summary>
        /// Tells the algorithm parameters used
        /// </summary>
        public RadBarAlgorithmParams Params
        {
            get
            {
                return params_;
            }
        }

        #endregion Publics

        #region Privates

        /// <summary>
        /// Calculate the result and cache it
        /// </summary>
        public void GenerateResult()
        {
            _result = GetResult();
        }

        /// <summary>
        /// 1.	Step “Dose rate calculations”.
        //- The first cycle of measurements considers the range of bins from low level discrimination to total spectrum (D=100)
        //- The second range includes the bins from low level discrimination (LLD) to ULD.
        //After each measurement cycle for each of the considered spectrum intervals (ranges) one calculates gamma (γ-quanta) dose and total dose rates.
        /// </summary>
        /// <param name="cumulative_time_h">Accumulated acquisition time in hours</param>
        private bool CalculateDoseRate(double cumulative_time_h)
        {
            bool result = false;

            TDR_ = 0.0;
            sumRBb1_ = 0.0;
            _highestDoseRate = 0.0;

            if (cumulative_time_h > 0.0)
            {
                double ULDDoseRate = 0.0;

                // Total dose rate calculation for both range serie considering both cases of low level bins discrimination concept
                //
                for (int x = 0; x < _maxBins; x++)
                {
                    double bin_dose = OSb1_[x] * doseConversionMatrix_[x];
                    sumRBb1_ += bin_dose;

                    if (x < params_.D)
                    {          
                        double doseRate = bin_dose / cumulative_time_h;
                        DRb1_[x] = doseRate;
                        if (doseRate > _highestDoseRate) _highestDoseRate = doseRate;
                    }
                    else
                    {
                        ULDDoseRate += bin_dose;
                    } 
                }

                // calculate total dose rate
                TDR_ = sumRBb1_ / cumulative_time_h;

                // store for ULD as the last in the DRb1_ array
                // e.g. total dose rate calculations considering only ULD, for the range (200..300),  we have single integral dose rate value at position [D], that is the 101st one
                DRb1_[params_.D] = ULDDoseRate / cumulative_time_h;

                result = true;      
            }

            return result;
        }

        /// <summary>
        /// 2.	Step “Dose rate error calculations” (per cent).
       /// </summary>
        /// <param name="RBb1">Dose</param>
        /// <returns></returns>
        private double calculate_deltaRBb1(double RBb1)
        {
            const double deltaRBb1Max = 100.0;

            if (RBb1 != 0.0)
            {
                return Math.Min(deltaRBb1Max, deltaRBb1Max * sumRBb1_ * Math.Sqrt((RBb1 * sumSpectrum_)/sumRBb1_) / (RBb1 * sumSpectrum_));
            }

            return 0.0;
        }

        /// <summary>
        /// 2.	Step “Dose rate error calculations” (per cent).
        /// </summary>
        private bool CalculateErrors()
        {
            bool result = false;

            System.Diagnostics.Debug.Assert(params_.LLD < params_.D);

            _validBins = 0;

            if (sumRBb1_ > 0.0)
            {
                if (sumSpectrum_ >= params_.MinCount)
                {
                    int x;
                    for (x = 0; x < params_.D; x++)
                    {
                        double RBb1 = OSb1_[x] < 1 ? 0 : OSb1_[x] * doseConversionMatrix_[x];
                        double deltaRBb1 = calculate_deltaRBb1(RBb1);

                        deltaRBb1_[x] = OSb1_[x] < 1 ? 100 : Math.Min(deltaRBb1 * 1.25, 100);

                        if ((x >= params_.LLD) && (deltaRBb1 < params_.A))
                        {
                            _validBins++;
                        }
                    }

                    {
                        double fullTotalRB = 0;
                        double sumOSb1 = 0;
                        for (x = params_.D; x < _maxBins; x++)
                        {
                            fullTotalRB += OSb1_[x] < 1 ? 0 : OSb1_[x] * doseConversionMatrix_[x];
                            sumOSb1 += OSb1_[x];
                        }
                        deltaRBb1_[params_.D] = sumOSb1 < 1 ? 100 : calculate_deltaRBb1(fullTotalRB);
                    }

                    byte tdrErrorPercentage = (byte)(100.0 * Math.Sqrt(sumSpectrum_)/sumSpectrum_);
                    _totalDoseRatePercentage = tdrErrorPercentage;

                    bool analysis_complete = ((_validBins >= params_.CFactor * (params_.D - params_.LLD)) && (tdrErrorPercentage < params_.TDRErrorThreshold)) ;

                    if (analysis_complete)
                    {
                        _analysisComplete = true;
                    }

                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Convert spectrum into cumulative fluence spectrum (OSb1 in TDR.py)
        /// </summary>
        /// <param name="spectrumData">The spectrum to process</param>
        private bool ConvertToCumulativeFluenceSpectrum(IList<long> spectrumData)
        {
            if (spectrumData.Count != params_.Bmax)
            {
                throw new ApplicationException(string.Format("Spectrum length ({0}) is not equal to Bmax ({1})", spectrumData.Count, params_.Bmax));
            }

            // Part 1
            List<long> spectrum = new List<long>(_maxBins);
            for (int x = 0; x < params_.LLD; x++)
            {
                // All bins upto LLD are zero
                spectrum.Add(0);
            }
            int minULDandBmax = Math.Min(params_.Bmax, params_.ULD);
            for (int x = params_.LLD; x < minULDandBmax; x++)
            {
                // Bins between LLD and ULD are source counts
                spectrum.Add(spectrumData[x]);
            }
            for (int x = minULDandBmax; x < _maxBins; x++)
            {
                spectrum.Add(0);
            }

            if (spectrum.Count != _maxBins)
            {
                throw new ApplicationException(string.Format("Spectrum length ({0}) is not equal to maxBins ({1})", spectrum.Count, _maxBins));
            }

            // Part 2
            double[] y = new double[_maxBins];              // y
            double[] OSb1 = new double[_maxBins];           // OSb1 - new fluence
            sumSpectrum_ = 0.0;
            for (int x = 0; x < _maxBins; x++)              // bins in interval [0,_maxBins)
            {
                OSb1[x] = spectrum[x] + 1;
                sumSpectrum_ += spectrum[x];

                for (int z = responseMatrixStart_[x]; z < _maxBins; z++)
                {
                    y[x] += responseMatrix_[x, z] * spectrum[z];
                }
            }

            {
                //// Part iteration begins

                double[] rb1_prev = new double[_maxBins];
                double previousAverageError = 0.0;
                double dif = -1;                             // Just to start the loop
                double[] TDF_p = null;
                iterations_ = 1;
                for (int iterations = 1; ((iterations < params_.N) && ((dif < params_.DDMin) || (iterations < params_.MinFluenceIterations))); iterations++)
                {
                    iterations_++;

                    double[] xx = new double[_maxBins];
                    double[] rb1 = new double[_maxBins];    
                    rb1.Initialize();
                    double averageError = 0.0;

                    //calculate new RB1
                    for (int i = 0; i < _maxBins; i++)
                    {
                        if ((y[i] > 0) && (OSb1[i] > 0))
                        {
                            double resp_RB1 = 0.0;
                            for (int k = responseMatrixStart_[i]; k < _maxBins; k++)
                            {
                                resp_RB1 += OSb1[k] * responseMatrix2_[i, k];
                            }

                            if (resp_RB1 != 0)
                            {
                                rb1[i] = y[i] / resp_RB1;
                                xx[i] = OSb1[i] * rb1[i];
                            }
                        }

                        averageError += Math.Abs(rb1[i] - rb1_prev[i]);
                    }

                    averageError /= _maxBins;
                    dif = averageError - previousAverageError;
                    TDF_p = OSb1;
                    OSb1 = xx;
                    rb1_prev = rb1;
                    previousAverageError = averageError;
                }

                // Part iteration ends

                if (dif > 0)
                {
                    OSb1 = TDF_p;
                }

                OSb1_.Clear();
                OSb1_.AddRange(OSb1);

                return true;
            }            
        }

        /// <summary>
        /// Tells the result of the current analysis
        /// </summary>
        private RadBarAnalysis GetResult()
        {
            // Calculate the spectrum
            RadBarAnalysis result = new RadBarAnalysis
            {
                Params = (RadBarAlgorithmParams)Params.Clone(),
                StartTime = _analysisStartDateTime,
                AcquisitionTimeSeconds = (LastProcessTime - AnalysisStartTime),
                Counts = _spectrum.ToArray(),
                Fluence = Fluence.ToArray(),
                DoseRates = DoseRates.ToArray(),
                Errors = Errors.ToArray(),
                TotalDoseRate = DoseRate,
                HighestBinDoseRate = HighestDoseRate
            };

            return result;
        }

        /// <summary>
        /// Algorithm has completed - inform interested parties
        /// </summary>
        private void OnAnalysisCompleted()
        {
            if (AnalysisCompleted != null)
            {
                AnalysisCompleted(this, EventArgs.Empty);
            }
        }

        /// <returns>
        /// Percentage complete
        /// </returns>
        public int PercentageComplete()
        {
            int percentageComplete = (int)sumSpectrum_ * params_.TDRErrorThreshold * params_.TDRErrorThreshold / 100;

            if (percentageComplete > 100)
            {
                percentageComplete = 100;
            }

            return percentageComplete;
        }

        #endregion Privates
    }

    /// <summary>
    /// Class encapsulating the RadBar analysis results
    /// </summary>
    [Serializable]
    public class RadBarAnalysis
    {
        /// <summary>
        /// Algorithm parameters used
        /// </summary>
        public RadBarAlgorithmParams Params { get; set; }

        /// <summary>
        /// Analysis start time
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Acquisition time in seconds
        /// </summary>
        public double AcquisitionTimeSeconds { get; set; }

        /// <summary>
        /// Raw counts transformed into fluence
        /// </summary>
        public long[] Counts { get; set; }

        /// <summary>
        /// Reconstructed fluence
        /// </summary>
        public double[] Fluence { get; set; }

        /// <summary>
        /// Dose rates per bin
        /// </summary>
        public double[] DoseRates { get; set; }

        /// <summary>
        /// Errors per bin
        /// </summary>
        public double[] Errors { get; set; }

        /// <summary>
        /// Total dose rate
        /// </summary>
        public double TotalDoseRate { get; set; }

        /// <summary>
        /// Highest dose rate of any individual bin
        /// </summary>
        public double HighestBinDoseRate { get; set; }
    }
}
