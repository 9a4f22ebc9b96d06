using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using VeltaRo;

namespace Tests.VeltaRo
{
    /// <summary>
    /// The detector side of the program joined as MainForm joins it: a DetectorManager on the
    /// simulated device (USBSPECT_SPECTRUM), its first detector attached to an AnalysisManager,
    /// and the analysis updated on each batch of new data.
    /// </summary>
    public sealed class SimulatedScan : IDisposable
    {
        public readonly AppSettings Settings = AppSettings.Load();
        public readonly AnalysisHistory History = new AnalysisHistory();
        public readonly DetectorManager DetectorManager;
        public readonly AnalysisManager AnalysisManager;
        public Detector Detector;
        private readonly string _spectrumPath = Path.GetTempFileName();

        /// <summary>
        /// A flat continuum of continuumRate counts per second per channel from 40 keV up, plus a
        /// Gaussian 661.7 keV peak of peakRate counts per second in all.
        /// </summary>
        public SimulatedScan(double continuumRate, double peakRate)
        {
            WriteSpectrum(_spectrumPath, continuumRate, peakRate);

            DetectorManager = new DetectorManager(Settings);
            AnalysisManager = new AnalysisManager(Settings, History);
            DetectorManager.DeviceConnected += (s, e) =>
            {
                Detector = DetectorManager.AttachedDetectors[0];
                Detector.DeviceInfo.Enabled = true;
                DetectorManager.StartStopAcquire(true);
                AnalysisManager.Detector = Detector;
            };
            DetectorManager.NewDataReceived += (s, e) =>
            {
                if (DetectorManager.IsAcquisitionActive)
                    AnalysisManager.UpdateAnalysis();
            };
            DetectorManager.Update(true);
        }

        /// <summary>
        /// Writes the simulated detector's spectrum file and points USBSPECT_SPECTRUM at it.
        /// </summary>
        public static void WriteSpectrum(string path, double continuumRate, double peakRate)
        {
            // The simulated GR1: 4096 channels, channel 370 = 0 keV, channel 1050 = 662 keV.
            double keVPerChannel = 662.0 / 680.0, sigma = 20.0;
            File.WriteAllLines(path, Enumerable.Range(0, 4096).Select(ch =>
            {
                double e = (ch - 370) * keVPerChannel;
                double rate = e > 40 ? continuumRate : 0.0;
                rate += peakRate * keVPerChannel / (sigma * Math.Sqrt(2 * Math.PI)) * Math.Exp(-0.5 * Math.Pow((e - 661.7) / sigma, 2));
                return rate.ToString(CultureInfo.InvariantCulture);
            }));
            Environment.SetEnvironmentVariable("USBSPECT_SPECTRUM", path);
        }

        /// <summary>Runs the manager's update loop, as MainForm's timer does, until done or timeout.</summary>
        public bool RunUntil(Func<bool> done, double seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Thread.Sleep(100);
                DetectorManager.Update(false);
            }
            return done();
        }

        /// <summary>Starts a scan and runs it to completion.</summary>
        public PelbeTixAnalysis Scan()
        {
            PelbeTixAnalysis result = null;
            AnalysisManager.AnalysisCompleted += (s, e) => result = AnalysisManager.Result;
            AnalysisManager.RadBarAlgorithmEnabled = true;
            RunUntil(() => result != null);
            return result;
        }

        public void Dispose()
        {
            DetectorManager.StartStopAcquire(false);
            DetectorManager.ShutDown();
            Environment.SetEnvironmentVariable("USBSPECT_SPECTRUM", null);
            File.Delete(_spectrumPath);
        }
    }
}
