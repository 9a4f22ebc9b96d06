/*
 * Drives a simulated detector through DetectorManager and AnalysisManager, mostly by way of
 * SimulatedScan. SimulatedScan writes a spectrum file, attaches the first detector, starts
 * acquisition and runs an analysis update on each batch of new data. The tests check the attached
 * detector's configuration and its growing spectrum, and the separate timing of live-dose and
 * count windows on a bare Detector. They also check detaching when the simulated device goes away,
 * scans run to completion with and without a caesium peak, and a CSV export read back under
 * another culture. Disposing each SimulatedScan stops acquisition, shuts the manager down and
 * clears the spectrum variable.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using VeltaRo;
using Xunit;

namespace Tests.VeltaRo
{
    public class DetectorAnalysisTests
    {
        /// <summary>
        /// Checks the state that SimulatedScan's DeviceConnected handler leaves behind, then checks
        /// that counts keep arriving while RunUntil polls the manager.
        /// </summary>
        [Fact]
        public void SimulatedDetectorIsAttachedConfiguredAndAccumulates()
        {
            using (var scan = new SimulatedScan(1.0, 0.0))
            {
                Assert.NotNull(scan.Detector);
                // The detector's port name must match the settings entry with the same instance
                // id, so attaching records the port in the settings.
                Assert.Equal(scan.Settings.Ports.Single(p => p.InstanceId == scan.Detector.DeviceInfo.Detector.InstanceId).PortName,
                    scan.Detector.DeviceInfo.PortName);
                // The GR1's default LLD 4 went to the device as report 1, value 4 << 4, big-endian.
                Assert.Contains(scan.Detector.DeviceInfo.ControlReports, r => r.SequenceEqual(new byte[] { 1, 0, 0x40 }));
                // True because SimulatedScan's connect handler called StartStopAcquire(true).
                Assert.True(scan.DetectorManager.IsAcquisitionActive);

                // RunUntil sleeps 100 ms and calls Update(false) until the condition holds or 20 s
                // pass, then returns the condition, so a false here means a timeout.
                Assert.True(scan.RunUntil(() => scan.Detector.CountRate > 0));
                // The total is taken once counts are flowing, and the next wait only ends when a
                // later update has added to it, so the spectrum is shown to grow rather than be
                // filled once.
                long first = scan.Detector.Spectrum.eventCounts.Sum();
                Assert.True(scan.RunUntil(() => scan.Detector.Spectrum.eventCounts.Sum() > first));
                // About 2700 channels at 1 count per second each.
                Assert.InRange(scan.Detector.CountRate, 1000, 5000);
                // WriteSpectrum gives zero rate to every channel at or below 40 keV. With channel
                // 370 at 0 keV and 662/680 keV per channel, that covers channels 0 to 411, so the
                // first 400 hold no counts.
                Assert.Equal(0, scan.Detector.Spectrum.eventCounts.Take(400).Sum());
            }
        }

        /// <summary>
        /// Feeds a Detector with no device by hand to show that ResetCountRate starts a new count
        /// window but leaves the live-dose window, bounded by LiveDoseRatePeriod, running on.
        /// </summary>
        [Fact]
        public void LiveDoseAndCountWindowsKeepTheirOwnTimesAcrossACountRateReset()
        {
            // Readings as the detector manager makes them: the spectrum, then the count, every half second.
            Detector detector = new Detector(null, null) { LiveDoseRatePeriod = 1.5 };
            detector.ResetCountRate(0);
            foreach (double t in new[] { 0.5, 1.0, 1.5 })
            {
                // Each value is ten times its time, giving 5, 10 and 15 at 0.5, 1.0 and 1.5 s.
                detector.AddSpectrumReading(new long[] { (long)(t * 10) }, t);
                detector.AddCountReading((long)(t * 10), t);
            }
            // Acquisition restarts; the next spectrum reading joins the live-dose bucket begun at 1.0 s.
            detector.ResetCountRate(1.7);
            detector.AddSpectrumReading(new long[] { 19 }, 1.9);
            // The count restarts from the reset: 0.2 s after 1.7 gives 2 here, and 0.9 s gives 9
            // at 2.6. The spectrum values 19 and 26 keep rising from before the reset.
            detector.AddCountReading(2, 1.9);
            // The live-dose reading now ends at this reading's time, so the count-rate reset did
            // not close it.
            Assert.Equal(1.9, detector.CurrentLiveDoseRateReading.EndTime, 9);
            Assert.NotNull(detector.LiveDoseRateSpectrum);

            // A new live-dose bucket, while the count bucket begun at the reset takes this reading in.
            detector.AddSpectrumReading(new long[] { 26 }, 2.6);
            detector.AddCountReading(9, 2.6);
            // The count reading starts at the reset time 1.7, not at its first reading at 1.9, and
            // it now ends at 2.6.
            Assert.Equal(1.7, detector.CurrentCountReading.AtTime, 9);
            Assert.Equal(2.6, detector.CurrentCountReading.EndTime, 9);
        }

        /// <summary>
        /// Removing the spectrum variable takes the simulated device away, and the forced
        /// Update(true) then finds it gone.
        /// </summary>
        [Fact]
        public void DeviceLeavingDetachesItsDetector()
        {
            using (var scan = new SimulatedScan(1.0, 0.0))
            {
                Environment.SetEnvironmentVariable("USBSPECT_SPECTRUM", null);
                // Passing true makes the manager look for devices again, as the first call in
                // SimulatedScan's constructor does.
                scan.DetectorManager.Update(true);
                Assert.Empty(scan.DetectorManager.AttachedDetectors);
                Assert.False(scan.DetectorManager.IsAcquisitionActive);
            }
        }

        /// <summary>
        /// Uses a flat continuum of 5 counts per second per channel with no peak.
        /// SimulatedScan.Scan enables the algorithm and waits up to 20 s for AnalysisCompleted.
        /// </summary>
        [Fact]
        public void ScanOfContinuumCompletesWithDoseRatesAndNoCaesium()
        {
            using (var scan = new SimulatedScan(5.0, 0.0))
            {
                PelbeTixAnalysis result = scan.Scan();
                Assert.NotNull(result);
                // Completion switches the algorithm off again, although Scan switched it on.
                Assert.False(scan.AnalysisManager.RadBarAlgorithmEnabled);
                Assert.True(result.RadBarAnalysis.TotalDoseRate > 0);
                // Only the middle of the arrays is checked: dose rates from index 5 for 90
                // entries, and errors from index 20 for 75 entries.
                Assert.True(result.RadBarAnalysis.DoseRates.Skip(5).Take(90).All(d => d > 0));
                Assert.True(result.RadBarAnalysis.Errors.Skip(20).Take(75).All(e => e < 100));
                Assert.False(result.Cs137Detected);
                Assert.False(result.Cs137Warning);
            }
        }

        /// <summary>
        /// Adds 3000 counts per second, spread as a Gaussian with sigma 20 keV around 661.7 keV, on
        /// top of the continuum.
        /// </summary>
        [Fact]
        public void ScanWithCaesiumPeakDetectsIt()
        {
            using (var scan = new SimulatedScan(5.0, 3000.0))
            {
                PelbeTixAnalysis result = scan.Scan();
                Assert.NotNull(result);
                Assert.True(result.Cs137Detected);
                Assert.True(result.Cs137NetFluence > 0);
            }
        }

        /// <summary>
        /// Exports a caesium scan under en-GB and reads it back under the test's own culture,
        /// comparing every field the CSV carries. It then shows which lines the reader can do
        /// without and which it cannot.
        /// </summary>
        [Fact]
        public void ExportedCsvImportsWithTheSameValues()
        {
            using (var scan = new SimulatedScan(5.0, 3000.0))
            {
                PelbeTixAnalysis result = scan.Scan();
                // A scan of another day, exported where dates are written day first.
                result.RadBarAnalysis.StartTime = new DateTime(2026, 11, 20, 9, 30, 15);
                string path = Path.GetTempFileName();
                // The culture is saved so that the finally block can put it back even when an
                // assertion throws.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                    Assert.True(scan.AnalysisManager.ExportAsCsv(result, path));
                    // Restored before reading, so export and import run under different cultures.
                    Thread.CurrentThread.CurrentCulture = culture;
                    // Read back where no detector is attached.
                    PelbeTixAnalysis read = new AnalysisManager(scan.Settings, scan.History).ImportFromCsv(path);
                    Assert.NotNull(read);
                    Assert.Equal(result.RadBarAnalysis.StartTime, read.RadBarAnalysis.StartTime);
                    // Doubles are written with 15 significant digits.
                    AssertClose(new[] { result.RadBarAnalysis.TotalDoseRate, result.Cs137NetFluence, result.RadBarAnalysis.Params.CFactor },
                        new[] { read.RadBarAnalysis.TotalDoseRate, read.Cs137NetFluence, read.RadBarAnalysis.Params.CFactor });
                    // Counts are compared exactly, while doubles are compared only to the relative
                    // tolerance of AssertClose.
                    Assert.Equal(result.RadBarAnalysis.Counts, read.RadBarAnalysis.Counts);
                    AssertClose(result.RadBarAnalysis.DoseRates, read.RadBarAnalysis.DoseRates);
                    AssertClose(result.RadBarAnalysis.Errors, read.RadBarAnalysis.Errors);
                    Assert.Equal(result.RadBarAnalysis.Params.TDRErrorThreshold, read.RadBarAnalysis.Params.TDRErrorThreshold);
                    Assert.Equal(result.Cs137Detected, read.Cs137Detected);

                    // Without the optional "Cs-137 On" lines the arrays still follow.
                    File.WriteAllLines(path, File.ReadAllLines(path).Where(l => !l.StartsWith("Cs-137 On")));
                    // Read with the scan's own manager, which has the detector attached.
                    AssertClose(result.RadBarAnalysis.Fluence, scan.AnalysisManager.ImportFromCsv(path).RadBarAnalysis.Fluence);

                    // A missing array line fails the import.
                    File.WriteAllLines(path, File.ReadAllLines(path).Where(l => !l.StartsWith("Dose rates")));
                    // The import reports a malformed file by returning null, not by throwing.
                    Assert.Null(scan.AnalysisManager.ImportFromCsv(path));
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    File.Delete(path);
                }
            }
        }
    
        /// <summary>
        /// Passes when each element lies within 1e-13 of its expected value's magnitude. For an
        /// expected 2.5, a difference up to 2.5e-13 passes, while an expected 0 needs an exact 0.
        /// Rounding to fifteen significant digits gives a relative error of at most 5e-15, well
        /// inside this bound.
        /// </summary>
        private static void AssertClose(double[] expected, double[] actual)
        {
            Assert.Equal(expected.Length, actual.Length);
            for (int i = 0; i < expected.Length; i++)
                Assert.True(Math.Abs(expected[i] - actual[i]) <= 1e-13 * Math.Abs(expected[i]), string.Format("[{0}] {1} != {2}", i, expected[i], actual[i]));
        }
    }
}
