/*
 * Stand-in for USBSpect's USB HID spectrometer access (the real library and device are not
 * available). It simulates one detector: when the environment variable USBSPECT_SPECTRUM names a
 * text file of counts per second per channel (one number a line, channel 0 first),
 * getHIDDeviceList reports a GR1 detector, and its report thread adds rate x elapsed time to
 * each channel while acquiring. Without the variable no detector is attached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace USBSpect
{
    public enum DetectorPolarity
    {
        Unknown,
        Positive,
        Negative
    }

    public class HIDDevice
    {
        public class HID_DEVICE_TYPE
        {
            public int VendorId;
            public int ProductId;
            public string Name;

            public HID_DEVICE_TYPE()
            {
            }

            public HID_DEVICE_TYPE(int vendorId, int productId, string name)
            {
                VendorId = vendorId;
                ProductId = productId;
                Name = name;
            }

            public override bool Equals(object obj)
            {
                HID_DEVICE_TYPE other = obj as HID_DEVICE_TYPE;
                return other != null && other.VendorId == VendorId && other.ProductId == ProductId;
            }

            public override int GetHashCode()
            {
                return (VendorId << 16) ^ ProductId;
            }
        }

        /// <summary>The type the simulated detector reports itself as.</summary>
        private static readonly HID_DEVICE_TYPE SimulatedType = new HID_DEVICE_TYPE(0x04D8, 0x0000, "GR1");
        private const string SimulatedPath = "sim:USBSPECT_SPECTRUM";

        private readonly HIDDeviceInformation _deviceInfo;
        private bool _connected;

        public HIDDevice(HIDDeviceInformation deviceInfo)
        {
            _deviceInfo = deviceInfo;
        }

        /// <summary>0 once connected, 1 when the device is no longer there.</summary>
        public int connect()
        {
            _connected = _deviceInfo.DevicePath == SimulatedPath && File.Exists(Environment.GetEnvironmentVariable("USBSPECT_SPECTRUM"));
            return _connected ? 0 : 1;
        }

        /// <summary>Sends a control report (report number first); 0 on success. The device keeps it.</summary>
        public int setReport_Control(byte[] report, int length)
        {
            if (!_connected)
                return 1;
            byte[] copy = new byte[length];
            Array.Copy(report, copy, length);
            lock (_deviceInfo.ControlReports)
                _deviceInfo.ControlReports.Add(copy);
            return 0;
        }

        public void disconnect()
        {
            _connected = false;
        }

        /// <summary>
        /// Fills deviceList with the attached detectors of the wanted types whose type is known.
        /// </summary>
        public static void getHIDDeviceList(HID_DEVICE_TYPE[] wantedTypes, List<HIDDetectorType> detectorTypes, ref List<HIDDeviceInformation> deviceList)
        {
            List<HIDDeviceInformation> found = new List<HIDDeviceInformation>();
            string path = Environment.GetEnvironmentVariable("USBSPECT_SPECTRUM");
            HIDDetectorType type = detectorTypes.Find(t => SimulatedType.Equals(t.DeviceType));
            if (!string.IsNullOrEmpty(path) && File.Exists(path) && type != null && Array.IndexOf(wantedTypes, SimulatedType) >= 0)
            {
                double[] rates = new double[type.Channels];
                string[] lines = File.ReadAllLines(path);
                for (int i = 0; i < rates.Length && i < lines.Length; i++)
                    rates[i] = double.Parse(lines[i], CultureInfo.InvariantCulture);

                HIDDetector detector = new HIDDetector();
                detector.DetectorType = type;
                detector.InstanceId = "HID\\VID_04D8&PID_0000\\SIM0001";
                detector.DeviceInstanceId = detector.InstanceId;
                detector.SerialNumber = "SIM0001";
                found.Add(new HIDDeviceInformation(detector, SimulatedPath, rates));
            }
            deviceList = found;
        }

        /// <summary>
        /// Asks for device arrival and removal messages to the window; the simulated device is
        /// never plugged in or out, so there are none to register for.
        /// </summary>
        public static void registerForUsbEvents(IntPtr hwnd)
        {
        }
    }

    public class HIDDeviceInformation
    {
        public SharedSpectrumData.ACQUIRE_DATA AcquireData;
        public bool Acquiring;
        public bool Enabled;
        public int ID = -1;
        public SharedSpectrumData SpectrumData;
        public Thread ReportThread;
        public HIDDeviceTypeDefinition DeviceTypeDefinition;
        /// <summary>The control reports the device has received.</summary>
        public readonly List<byte[]> ControlReports = new List<byte[]>();
        internal readonly double[] CountsPerSecond;

        public HIDDeviceInformation(HIDDetector detector, string devicePath, double[] countsPerSecond)
        {
            Detector = detector;
            DevicePath = devicePath;
            CountsPerSecond = countsPerSecond;
        }

        public HIDDetector Detector { get; private set; }
        public string DevicePath { get; private set; }
        public string PortName { get; set; }
        public bool HasNewData { get; set; }
        public DateTime ConnectedAtTime { get; set; }

        public TimeSpan ConnectedForTime
        {
            get { return DateTime.Now - ConnectedAtTime; }
        }

        public int WarmUpTimeS
        {
            get { return Detector.WarmUpTimeS; }
        }

        public bool IsWarmedUp
        {
            get { return ConnectedForTime.TotalSeconds >= WarmUpTimeS; }
        }
    }

    public class HIDDeviceTypeDefinition
    {
        public delegate void HIDDeviceTypeInitialize(HIDDeviceInformation deviceInfo);

        public HIDDevice.HID_DEVICE_TYPE deviceType;
        public int defaultLLD;
        public int defaultGain;
        public int defaultDiffGain;
        public DetectorPolarity defaultPolarity;
        public int defaultSoftwareLLDMargin;
        public List<ToolStripItem> setupMenuItems = new List<ToolStripItem>();
        public HIDDeviceTypeInitialize deviceTypeInitialize;

        public HIDDeviceTypeDefinition(HIDDevice.HID_DEVICE_TYPE deviceType, int defaultLLD, int defaultGain, int defaultDiffGain, int defaultEPW,
            int maxEnableLLD, DetectorPolarity defaultPolarity, int defaultSoftwareLLDMargin, int updateRate)
        {
            this.deviceType = deviceType;
            this.defaultLLD = defaultLLD;
            this.defaultGain = defaultGain;
            this.defaultDiffGain = defaultDiffGain;
            this.defaultPolarity = defaultPolarity;
            this.defaultSoftwareLLDMargin = defaultSoftwareLLDMargin;
        }
    }

    /// <summary>A kind of detector, as DetectorTypes.xml lists them.</summary>
    public class HIDDetectorType
    {
        public HIDDevice.HID_DEVICE_TYPE DeviceType { get; set; }
        public DetectorPolarity Polarity { get; set; }
        public int Channels { get; set; }
    }

    /// <summary>One detector's settings, kept in the program's settings file.</summary>
    public class HIDDetector
    {
        private int _lld, _softwareLLDMargin, _gain, _diffGain;
        private bool _configurationPropertyHasChanged;

        public HIDDetectorType DetectorType { get; set; }
        public string InstanceId { get; set; }
        public string DeviceInstanceId { get; set; }
        public string SerialNumber { get; set; }
        public int WarmUpTimeS { get; set; }
        public EnergyCalibration EnergyCalibration { get; set; }

        public int LLD
        {
            get { return _lld; }
            set { _configurationPropertyHasChanged |= _lld != value; _lld = value; }
        }

        public int SoftwareLLDMargin
        {
            get { return _softwareLLDMargin; }
            set { _configurationPropertyHasChanged |= _softwareLLDMargin != value; _softwareLLDMargin = value; }
        }

        public int Gain
        {
            get { return _gain; }
            set { _configurationPropertyHasChanged |= _gain != value; _gain = value; }
        }

        public int DiffGain
        {
            get { return _diffGain; }
            set { _configurationPropertyHasChanged |= _diffGain != value; _diffGain = value; }
        }

        /// <summary>The threshold sent to the device: the LLD less the software margin above it.</summary>
        public int DetectorLLD
        {
            get { return LLD - SoftwareLLDMargin; }
        }

        public void ResetConfigurationPropertyHasChanged()
        {
            _configurationPropertyHasChanged = false;
        }
    }
}
