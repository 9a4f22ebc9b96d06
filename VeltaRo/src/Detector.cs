using System;
using System.Collections.Generic;
using USBSpect;

namespace VeltaRo {
    public class Detector {
        /// <summary>
        /// Event fires when detector is warmed up (will not fire if detector is already warmed up)
        /// </summary>
        public event EventHandler WarmedUp;

        /// <summary>
        /// Used to access low level data about the device
        /// </summary>
        public readonly HIDDeviceInformation DeviceInfo;

        /// <summary>
        /// Used to access spectrum related functions of the device
        /// </summary>
        public readonly Spectrum Spectrum;


        #region Count Rate

        /// <summary>
        /// Most recently received count reading
        /// </summary>
        private long _previousCumulativeCount;

        /// <summary>
        /// The time at which the last reading for <see cref="CountDeltaReadings"/> was recorded.
        /// </summary>
        private double _lastReadingAtTime;

        /// <summary>
        /// The count in the currently considered time window. Calculated when new
        /// readings are added, and available as a convenience to avoid iteration
        /// </summary>
        private long _countsInWindow;

        /// <summary>
        /// The readings of the count rate. Contains tuples of a count reading and the
        /// time at which that reading was recorded
        /// </summary>
        private List<TimedReading<long>> _countDeltaReadings = new List<TimedReading<long>>();

        /// <summary>
        /// Width of the rolling count window, in seconds. Readings whose end time is older than
        /// this are dropped from the count rate.
        /// </summary>
        private double _countOverTimeWindow = 60.0;

        /// <summary>
        /// Time between count rate readings, in seconds
        /// </summary>
        private double _countInterval = 1.0;

        #endregion

        #region Dose Rate

        /// <summary>
        /// The cumulative dose spectrum of the previous reading from the detector.
        /// This is used so we can calculate a dose rate spectrum by subtracting
        /// the previous reading from each value is the cumulative spectrum.
        /// </summary>
        private IList<long> _previousCumulativeDoseSpectrum;

        /// <summary>
        /// The readings of the delta dose live rate
        /// </summary>
        private List<TimedReading<IList<long>>> _liveDoseSpectrumDeltaReadings =
                                        new List<TimedReading<IList<long>>>();

        /// <summary>
        /// Total of live dose spectrum delta readings within the time window
        /// </summary>
        private IList<long> _spectrumInWindow;

        /// <summary>
        /// Width of the live dose window, in seconds. LiveDoseRateSpectrum stays null until
        /// readings span at least this long, 300 s here.
        /// </summary>
        private double _liveDoseOverTimeWindow = 300.0;



        #endregion


        /// <summary>
        /// Whether the detector has reached warmup stage
        /// </summary>
        private bool _detectorIsWarmedUp;

        /// <summary>
        /// The currently active detector. For now there is only one detector per app instance.
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <param name="spectrum"></param>
        public Detector(HIDDeviceInformation deviceInfo, Spectrum spectrum) {
            this.DeviceInfo = deviceInfo;
            this.Spectrum = spectrum;
        }

        /// <summary>
        /// Readings of the count rate. Contains tuples of a count reading and the time at which that reading was recorded
        /// </summary>
        public List<TimedReading<long>> CountDeltaReadings {
            get { return _countDeltaReadings; }
        }

        /// <summary>
        /// The readings of the delta dose live rate
        /// </summary>
        public List<TimedReading<IList<long>>> LiveDoseSpectrumDeltaReadings {
            get { return _liveDoseSpectrumDeltaReadings; }
        }

        /// <summary>
        /// Time at which the last reading was recorded.
        /// </summary>
        public double LastReadingAtTime {
            get { return _lastReadingAtTime; }
        }

        /// <summary>
        /// Resets all count rate readings
        /// </summary>
        public void ResetCountRate(double timeSeconds) {
            _previousCumulativeCount = 0;
            _lastReadingAtTime = timeSeconds;
            _countsInWindow = 0;

            CountDeltaReadings.Clear();
        }

        /// <summary>
        /// Gets the most current CPS count rate reading on the detector
        /// </summary>
        public TimedReading<long> CurrentCountReading {
            get {
                var num = CountDeltaReadings.Count;
                if (num == 0) {
                    return null;
                }
                return CountDeltaReadings[num - 1];
            }
        }

        /// <summary>
        /// Gets the most recent live dose spectrum reading
        /// </summary>
        public TimedReading<IList<long>> CurrentLiveDoseRateReading {
            get {
                var num = LiveDoseSpectrumDeltaReadings.Count;
                if (num == 0) {
                    return null;
                }
                return LiveDoseSpectrumDeltaReadings[num - 1];
            }
        }

        /// <summary>
        /// Gets the average count rate of the detector CPS
        /// </summary>
        public double CountRate {
            get {
                double cps = 0;

                TimedReading<long> current = CurrentCountReading;

                if (current != null) {
                    var countsInWindow = _countsInWindow;
                    // Divides by the span from the oldest kept reading to the end of the newest.
                    // With a single reading, the span is that reading's own OverTime. If that
                    // OverTime is zero, the result is infinity or NaN.
                    var time = current.EndTime - CountDeltaReadings[0].AtTime;

                    // For example, 120 counts over readings spanning 60 s gives 2.0 cps.
                    cps = countsInWindow / time;
                }

                return cps;
            }
        }

        /// <summary>
        /// Gets the live dose rate spectrum of the detector over the live dose time window
        /// </summary>
        public IList<long> LiveDoseRateSpectrum {
            get {
                var current = CurrentLiveDoseRateReading;

                if (current != null) {
                    // Only once readings span the whole time window is the spectrum returned
                    var timeDiff = current.EndTime - LiveDoseSpectrumDeltaReadings[0].AtTime;

                    if (timeDiff >= _liveDoseOverTimeWindow) {
                        // This is the live list that later readings keep updating, not a copy.
                        return _spectrumInWindow;
                    }

                }

                return null;
            }
        }

        /// <summary>
        /// The live dose spectrum averaged rate period as a number of hours
        /// </summary>
        public double LiveDoseRatePeriodHours {
            get { return _liveDoseOverTimeWindow / 3600.0; }
        }

        /// <summary>
        /// The live dose spectrum averaged rate period in seconds
        /// </summary>
        public double LiveDoseRatePeriod {
            get {
                return _liveDoseOverTimeWindow;
            }
            set {
                _liveDoseOverTimeWindow = value;
            }
        }
        
        /// <summary>
        /// True if the device is warmed up, that is, it will return useful readings.
        /// </summary>
        public bool IsWarmedUp {
            get {
                return _detectorIsWarmedUp;
            }
        }

        /// <summary>
        /// The low level discriminator which specifies the low cutoff threshold of recordings
        /// </summary>
        public int LLD {
            get {
                return DeviceInfo.Detector.LLD;
            }
            set {
                // Skips the device write when the value is unchanged.
                if (LLD != value) {
                    DeviceInfo.Detector.LLD = value;
                }
            }
        }

        /// <summary>
        /// True if the thread reading from the detector has been started and
        /// has not finished
        /// </summary>
        public bool IsReportThreadAlive {
            get {
                return (DeviceInfo.ReportThread != null && DeviceInfo.ReportThread.IsAlive);
            }
        }

        /// <summary>
        /// Sets the spectrum acquisition flag to false to request that the
        /// comms thread with the detector finishes acquiring data
        /// </summary>
        public void RequestThreadStop() {
            DeviceInfo.Acquiring = false;
            DeviceInfo.SpectrumData.setAcquireDataState(false);
        }

        /// <summary>
        /// Clears the spectrum of the detector and sets all fields to zero. If
        /// the spectrum is also being accumulated by a 'report thread' this
        /// will instead set a flag such that the spectrum is cleared on the
        /// next reading. Otherwise clears immediately.
        /// </summary>
        public void ClearSpectrum() {
            // Zeroes the count baseline, so the next AddCountReading treats its whole cumulative
            // value as new counts.
            _previousCumulativeCount = 0;


            ResetCumulativeSpectrum();
                        
            Spectrum spectrum = Spectrum;

            if (spectrum == null) {
                return;
            }

            bool sentShared = false;

            HIDDeviceInformation deviceInfo = this.DeviceInfo;   

                // If a report thread is running: Try to get it to clear itself for us
                // instead of doing it ourselves (avoids problems over MT reads)
                if (deviceInfo != null && deviceInfo.ReportThread != null && deviceInfo.ReportThread.IsAlive) {
                    // Active
                    deviceInfo.SpectrumData.setClearSpectrumRequest(true);
                    sentShared = true;
                }

            if (!sentShared) {
                //No data handler thread to do for us, do it ourselves

                spectrum.saved = true;

                if (deviceInfo != null) {
                    var acquireData = deviceInfo.AcquireData;

                    acquireData.realtime = 0;
                    acquireData.livetime = 0;
                    acquireData.countrate = 0;
                    acquireData.numbytesreturned = 0;
                    acquireData.nonzeropoints = 0;
                    acquireData.largestnumreports = 0;

                    // acquireData is only copied into the shared data after the counts are zeroed,
                    // so the shared data never holds a half-cleared spectrum.
                    for (var j = 0; j < acquireData.counts.Length; j++) {
                        acquireData.counts[j] = 0;
                    }

                    spectrum.ClearSpectrum();

                    deviceInfo.SpectrumData.setSharedData(acquireData);

                    deviceInfo.SpectrumData.setClearSpectrumRequest(false);

                    // Zeroed again after setSharedData, in case AcquireData returns a separate
                    // copy rather than the object changed above.
                    deviceInfo.AcquireData.realtime = 0;
                    deviceInfo.AcquireData.livetime = 0;
                    deviceInfo.AcquireData.countrate = 0;
                }
            }
        }

        /// <summary>
        /// Adds a raw, cumulative Geiger tube counter reading to the readings in sequence
        /// </summary>
        /// <param name="cumulativeCount">Cumulative count, from group trigger. Values before and after a packet
        ///         drop are incompatible as the time window will be based on a bad assumption (fixed size intervals)</param>
        /// <param name="timeSeconds"></param>
        public void AddCountReading(long cumulativeCount, double timeSeconds) {
            // Calculate the delta between now and the previous
            var delta = cumulativeCount - _previousCumulativeCount;
            // The baseline advances on every reading, so a counter reset on the device gives one
            // negative delta.
            _previousCumulativeCount = cumulativeCount;

            var dtWindow = timeSeconds - _countOverTimeWindow;

            // Tidy up the queue
            var numberOfReadings = CountDeltaReadings.Count;
            // Starts at Count - 2, so the newest reading is always kept even when stale. This
            // keeps CurrentCountReading and CountRate defined. The loop runs backwards so RemoveAt
            // does not shift indices still to be visited.
            for (var i = numberOfReadings - 2; i >= 0; i--) {
                var countReading = CountDeltaReadings[i];
                if (countReading.EndTime < dtWindow) {
                    // Keeps _countsInWindow equal to the sum of the kept readings, so CountRate
                    // needs no loop.
                    _countsInWindow -= countReading.Reading;
                    
                    // If it's outside the count window get rid of it
                    //A list is fine, since the number of readings should always stay reasonably
                    //small
                    CountDeltaReadings.RemoveAt(i);
                }
            }

            // If it's too soon after the last reading, merge this one with it, 
            // Otherwise add a new reading

            // Is this more than a second after the last reading?
            var current = CurrentCountReading;
            // A reading more than _countInterval after the start of the current bucket opens a new
            // bucket. Otherwise it merges in. With a 1 s interval, readings at 10.0 and 10.4
            // merge, and 11.2 opens a new bucket.
            if (current == null || current.AtTime < (timeSeconds - _countInterval)) {
                //Issue a new reading
                if (current != null) {
                    // Update the last reading here
                    _lastReadingAtTime = current.EndTime;
                }
                // For the very first reading, LastReadingAtTime is whatever ResetCountRate set, or
                // 0. The first bucket therefore stretches back to that time.
                CountDeltaReadings.Add(new TimedReading<long>(delta, LastReadingAtTime, timeSeconds - LastReadingAtTime));
            } else {
                // Otherwise add it to the previous reading
                current.Reading += delta;
                // AtTime stays fixed, so a merged bucket grows its duration rather than moving its
                // start.
                current.OverTime = timeSeconds - LastReadingAtTime;
            }

            _countsInWindow += delta;
        }

        /// <summary>
        /// If subsequent spectrum readings are cumulative over multiple readings we must reset
        /// the previous cumulative spectrum to zero, so the next delta dose rate spectrum will
        /// contain a complete first reading
        /// </summary>
        public void ResetCumulativeSpectrum() {
            // Zeroes in place and keeps the list, so later readings keep the same length.
            if (_previousCumulativeDoseSpectrum != null) {
                for (int i=0; i < _previousCumulativeDoseSpectrum.Count; i++) {
                    _previousCumulativeDoseSpectrum[i] = 0;
                }
            }
        }

        /// <summary>
        /// Adds a cumulative live spectrum reading to the detector
        /// </summary>
        /// <param name="cumulativeSpectrum">The cumulative spectrum of doses seen by the detector.</param>
        /// <param name="timeSeconds">Time in seconds at which the reading was received</param>
        public void AddSpectrumReading(IList<long> cumulativeSpectrum, double timeSeconds) {
            // If we are just starting up and we have no previous cumulative spectrum,
            // create one now
            if (_previousCumulativeDoseSpectrum == null) {
                    
                // Create a blank spectrum which is the same size as the current cumulative spectrum
                _spectrumInWindow = new List<long>(cumulativeSpectrum.Count);
                // The spectrum length is fixed by the first reading. A later, longer cumulative
                // spectrum would overrun _previousCumulativeDoseSpectrum in the copy loop below.
                _previousCumulativeDoseSpectrum = new List<long>(cumulativeSpectrum.Count);
                for (int i=0; i < cumulativeSpectrum.Count; i++) {
                    _spectrumInWindow.Add(0);
                    _previousCumulativeDoseSpectrum.Add(0);
                }
            }

            // The delta spectrum between this and the previous cumulative reading is
            // added to the other spectrums in the "window", in order to obtain a dose rate
            // "averaged" over the averaging period.

            // Calculate the live dose rate spectrum
            IList<long> deltaSpectrum = (_previousCumulativeDoseSpectrum == null)
                ? cumulativeSpectrum
                : SpectrumDifference(cumulativeSpectrum, _previousCumulativeDoseSpectrum);

            // Remember this cumulative reading for the next delta
            for (var i = 0; i < cumulativeSpectrum.Count; i++) {
                // The copy is taken after the delta is computed, because the delta must use the
                // previous baseline.
                _previousCumulativeDoseSpectrum[i] = cumulativeSpectrum[i];
            }


            // Remove old readings from the dose rate spectrum buffer
            var dtWindow = timeSeconds - this._liveDoseOverTimeWindow;

            // Tidy up the queue
            var numberOfReadings = LiveDoseSpectrumDeltaReadings.Count;
            // Mirrors the count window: the newest bucket is always kept, and its values are
            // subtracted so _spectrumInWindow stays the sum of the kept buckets.
            for (var i = numberOfReadings - 2; i >= 0; i--) {
                var countReading = LiveDoseSpectrumDeltaReadings[i];
                if (countReading.EndTime < dtWindow) {
                    for (var j = 0; j < _spectrumInWindow.Count; j++) {
                        _spectrumInWindow[j] -= countReading.Reading[j];
                    }
                    // If it's outside the count window get rid of it
                    // 
                    // A list is fine, since the number of readings should always stay reasonably
                    // small
                    LiveDoseSpectrumDeltaReadings.RemoveAt(i);
                }
            }

            // If it's too soon after the last reading, merge this one with it, 
            // Otherwise add a new reading

            // Is this more than a second after the last reading?
            var current = CurrentLiveDoseRateReading;
            if (current == null || current.AtTime < (timeSeconds - _countInterval)) {
                //Issue a new reading
                // The spectrum buckets follow on from each other; LastReadingAtTime belongs to the
                // count readings and only places the first bucket.
                double atTime = LastReadingAtTime;
                if (current != null) {
                    // Update the last reading here
                    atTime = current.EndTime;
                }
                // The delta list is stored as is. The merge branch below changes it in place.
                LiveDoseSpectrumDeltaReadings.Add(new TimedReading<IList<long>>(deltaSpectrum, atTime, timeSeconds - atTime));
            } else {
                // Otherwise add it to the previous reading
                for (var i = 0; i < current.Reading.Count; i++) {
                    current.Reading[i] += deltaSpectrum[i];
                }
                current.OverTime = timeSeconds - current.AtTime;
            }

            // Add up the spectrum values over time. This is the dose rate spectrum
            for (var i = 0; i < _spectrumInWindow.Count;i++) {
                _spectrumInWindow[i] += deltaSpectrum[i];
            }
        }   

        /// <summary>
        /// Returns the element-wise difference spectrum1 - spectrum2, or null when the lengths
        /// differ. For example, {5, 9} - {2, 4} gives {3, 5}.
        /// </summary>
        public IList<long> SpectrumDifference(IList<long> spectrum1, IList<long> spectrum2) {
            if (spectrum1.Count != spectrum2.Count) {
                // Error - incompatible spectrums
                return null;
            }

            var spectrum = new List<long>(spectrum1.Count);
            for (int i = 0; i < spectrum1.Count; i++) {
                spectrum.Add(spectrum1[i] - spectrum2[i]);
            }
            return spectrum;

        }

        /// <summary>
        /// Checks the device, updating the warmed up flag if necessary and raising the
        /// <see cref="WarmedUp"/> event.
        /// </summary>
        public void UpdateWarmedUp() {
            // Fires only on the first false-to-true change. Once set, the flag is never cleared
            // here, so WarmedUp fires at most once per Detector.
            if (!IsWarmedUp && DeviceInfo.IsWarmedUp) {

                _detectorIsWarmedUp = true;
                OnWarmedUp();
            }
        }

        private void OnWarmedUp() {
            // Event handlers run on the thread that calls UpdateWarmedUp.
            if (WarmedUp != null)
                WarmedUp(this, EventArgs.Empty);
        }
    }
}
