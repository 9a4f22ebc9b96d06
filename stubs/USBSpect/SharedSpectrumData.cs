/*
 * Stand-in for USBSpect's acquisition thread and the data it shares with the program (the real
 * library and device are not available). The thread simulates the detector's reports: every
 * pass interval it adds the simulated device's counts per second x elapsed time to each channel,
 * each channel from its own random fraction of a count.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace USBSpect
{
    /// <summary>
    /// State shared between the program and a report thread; every call takes the same lock.
    /// </summary>
    public class SharedSpectrumData
    {
        public struct ACQUIRE_DATA
        {
            public long[] counts;
            public double realtimepreset;
            public double livetimepreset;
            public double realtime;
            public double livetime;
            public double countrate;
            public int largestnumreports;
            public int nonzeropoints;
            public int numbytesreturned;
            public int countrateinterval;
            public int passcountsinterval;
        }

        private readonly object _lock = new object();
        private ACQUIRE_DATA _data;
        private bool _acquiring, _dataNew, _clearRequest;
        private DateTime _endDateTime;
        private int _errorStatus;

        public SharedSpectrumData(int channels)
        {
            _data.counts = new long[channels];
        }

        public void setAcquireDataState(bool acquiring) { lock (_lock) _acquiring = acquiring; }
        public void getAcquireDataState(ref bool acquiring) { lock (_lock) acquiring = _acquiring; }
        public void setDataNewState(bool dataNew) { lock (_lock) _dataNew = dataNew; }
        public void getDataNewState(ref bool dataNew) { lock (_lock) dataNew = _dataNew; }
        public void setClearSpectrumRequest(bool clear) { lock (_lock) _clearRequest = clear; }
        public void setEndDateTime(DateTime time) { lock (_lock) _endDateTime = time; }
        public void getEndDateTime(ref DateTime time) { lock (_lock) time = _endDateTime; }
        public void setErrorStatus(int status) { lock (_lock) _errorStatus = status; }
        public void getErrorStatus(ref int status) { lock (_lock) status = _errorStatus; }

        /// <summary>Copies data in, counts included.</summary>
        public void setSharedData(ACQUIRE_DATA data)
        {
            lock (_lock)
            {
                _data = data;
                _data.counts = (long[])data.counts.Clone();
            }
        }

        /// <summary>Copies the data out, counts included.</summary>
        public void getSharedData(ref ACQUIRE_DATA data)
        {
            lock (_lock)
            {
                data = _data;
                data.counts = (long[])_data.counts.Clone();
            }
        }

        /// <summary>
        /// One pass of the report thread: clears when asked, adds the counts, advances the times,
        /// stops at a preset, and flags the new data. False once acquisition has stopped.
        /// </summary>
        internal bool AddReport(double[] countsPerSecond, double[] remainders, double seconds)
        {
            lock (_lock)
            {
                if (!_acquiring)
                    return false;
                if (_clearRequest)
                {
                    Array.Clear(_data.counts, 0, _data.counts.Length);
                    _data.realtime = _data.livetime = 0.0;
                    _clearRequest = false;
                }
                long added = 0;
                int nonZero = 0;
                for (int ch = 0; ch < _data.counts.Length && ch < countsPerSecond.Length; ch++)
                {
                    remainders[ch] += countsPerSecond[ch] * seconds;
                    long whole = (long)Math.Floor(remainders[ch]);
                    remainders[ch] -= whole;
                    _data.counts[ch] += whole;
                    added += whole;
                    if (_data.counts[ch] != 0)
                        nonZero++;
                }
                _data.realtime += seconds;
                _data.livetime += seconds;
                _data.countrate = added / seconds;
                _data.nonzeropoints = nonZero;
                _data.largestnumreports = Math.Max(_data.largestnumreports, 1);
                _dataNew = true;
                _endDateTime = DateTime.Now;
                if ((_data.realtimepreset > 0 && _data.realtime >= _data.realtimepreset) ||
                    (_data.livetimepreset > 0 && _data.livetime >= _data.livetimepreset))
                    _acquiring = false;
                return _acquiring;
            }
        }

        internal int PassInterval
        {
            get { lock (_lock) return _data.passcountsinterval; }
        }
    }

    public class GetInterruptInReportsThread
    {
        /// <summary>Acquisition status; a higher value is more severe.</summary>
        public enum StatusCode
        {
            Okay
        }

        private readonly SharedSpectrumData _spectrumData;
        private readonly HIDDeviceInformation _deviceInfo;

        public GetInterruptInReportsThread(SharedSpectrumData spectrumData, HIDDeviceInformation deviceInfo)
        {
            _spectrumData = spectrumData;
            _deviceInfo = deviceInfo;
        }

        /// <summary>The thread body: runs until acquisition is stopped or a preset is reached.</summary>
        public void getInterruptInReports()
        {
            // Each channel starts at its own random fraction of a count, so that channels of equal
            // low rate do not all reach their next whole count at the same pass, as a real
            // detector's counts do not.
            Random random = new Random();
            double[] remainders = new double[_deviceInfo.CountsPerSecond.Length];
            for (int ch = 0; ch < remainders.Length; ch++)
                remainders[ch] = random.NextDouble();
            Stopwatch clock = Stopwatch.StartNew();
            double last = 0.0;
            bool acquiring = true;
            while (acquiring)
            {
                Thread.Sleep(Math.Max(1, _spectrumData.PassInterval));
                double now = clock.Elapsed.TotalSeconds;
                acquiring = _spectrumData.AddReport(_deviceInfo.CountsPerSecond, remainders, now - last);
                last = now;
            }
            _spectrumData.setEndDateTime(DateTime.Now);
        }
    }
}
