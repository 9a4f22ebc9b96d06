/*
 * Holds the user's settings and stores them as Settings.xml under the local application data
 * folder, in a Company\Product subfolder taken from the assembly attributes. Load reads the file
 * with XmlSerializer and then resets some values, depending on the lab-form registry flag and on
 * whether the file came from a different program version. When the file is missing or anything
 * fails while reading it, Load builds fresh defaults and seeds the detector types from the
 * embedded resources. Both paths end in Initialise, which prepares each detector's calibration.
 * Save stamps the current version and overwrites the file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using USBSpect;
using System.Drawing;

namespace VeltaRo
{
    /// <summary>
    /// XmlSerializer needs the public parameterless constructor and writes the public read/write
    /// properties, plus the getter-only list properties, which it fills by adding items.
    /// </summary>
    [Serializable]
    public class AppSettings
    {
        private const string filename = "Settings.xml";

        /// <summary>
        /// The deserializer runs this constructor first, so any value absent from the file keeps
        /// the default set here.
        /// </summary>
        public AppSettings()
        {
            InterpolateIntegersOnly = true;
            InterpolationSlopeHalfWidth = 0;
            this.ThreatBandsIncludeHighEnergyTotal = false;

            // Load applies the same 75 s and 300 values again when it resets them, so changes here
            // should be mirrored there.
            this.DetectorWarmUpTimeS = 75;
            DetectorIntegrationTime = 300;

            this.MainFormPosition = Rectangle.Empty;
            this.MainFormWindowState = FormWindowState.Normal;
            this.AnalysisCompleteImpliesZeroError = false;
            this.LastMapLocation = GeoLocation.Empty;
        }

        #region Private Fields

        /// <summary>
        /// Created when the object is built, so the lists are never null and deserialized items are
        /// appended to these empty lists.
        /// </summary>
        private List<HIDDetectorType> _detectorTypes = new List<HIDDetectorType>();
        private List<RadiationSource> _radiationSources = new List<RadiationSource>();
        private List<HIDDetector> _detectors = new List<HIDDetector>();

        private List<NamedPort> _ports = new List<NamedPort>();
        private int _lastUsedPortNumber;

        private RadBarAlgorithmParams _radBarAlgorithmParams = new RadBarAlgorithmParams();

        #endregion

        #region Public Properties

        public List<HIDDetectorType> DetectorTypes
        {
            get { return _detectorTypes; }
        }
        
        public List<RadiationSource> RadiationSources
        {
            get { return _radiationSources; }
        }

        public List<HIDDetector> Detectors
        {
            get { return _detectors; }
        }

        public List<NamedPort> Ports
        {
            get { return _ports; }
        }

        public int LastUsedPortNumber
        {
            get { return _lastUsedPortNumber; }
            set { _lastUsedPortNumber = value; }
        }

        public RadBarAlgorithmParams RadBarAlgorithmParams
        {
            get { return _radBarAlgorithmParams; }
            set { _radBarAlgorithmParams = value; }
        }

        public bool AutoScaleActiveSpectrumOnly { get; set; }
        public bool InterpolateIntegersOnly { get; set; }
        public int InterpolationSlopeHalfWidth { get; set; }

        public Rectangle MainFormPosition { get; set; }
        public FormWindowState MainFormWindowState { get; set; }
        public Rectangle AnalysisFormPosition { get; set; }
        public Rectangle AnalysisConfigFormPosition { get; set; }        

        public string AnalysisConfigPath { get; set; }
        public bool ThreatBandsIncludeHighEnergyTotal { get; set; }

        public int DetectorWarmUpTimeS { get; set; }
        public bool AnalysisCompleteImpliesZeroError { get; set; }

        /// <summary>
        /// The Device Code used to identify this tablet to the PelbeTix service.
        /// This is set in the Tablet's web portal.
        /// That device should be of type Web Service.
        /// The PelbeTix service will only receive data sent to it from a this tablet 
        /// with the device code configured in the Tablet's web portal.
        /// </summary>
        public string WebServiceDeviceCode { get; set; }

        public GeoLocation LastMapLocation { get; set; }

        public bool PersistAlgorithmParameters { get; set; }

        /// <summary>
        /// The version string corresponding to the last time
        /// this settings file was serialised.
        /// </summary>
        public string LastVersion { get; set; }

        /// <summary>
        /// Controls the duration for which the detector integrates results from its unit
        /// </summary>
        public int DetectorIntegrationTime { get; set; }

        #endregion

        public void Save()
        {
            RemoveDefaults();

            // Stamping the version lets the next Load tell whether the file was written by this
            // program version.
            LastVersion = ResourceHelper.ProgramVersionString;

            XmlSerializer serializer = new XmlSerializer(this.GetType());
            string path = AppSettingsPath;
            string dir = Path.GetDirectoryName(path);

            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // Overwrites any existing file; failures here, or a missing company or product
            // attribute in AppSettingsPath, propagate to the caller because Save catches nothing.
            using(StreamWriter writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, this);
            }
        }

        public static AppSettings Load()
        {
            AppSettings settings = null;
            try
            {
                string path = AppSettingsPath;
                if (File.Exists(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                    using (StreamReader reader = new StreamReader(path))
                    {
                        settings = serializer.Deserialize(reader) as AppSettings;

                        // Saved algorithm parameters are honoured only while
                        // RegistryHelper.EnableLabForm is set.
                        if (settings.PersistAlgorithmParameters && !RegistryHelper.EnableLabForm)
                        {
                            settings.PersistAlgorithmParameters = false;
                        }

                        // A file with no version, or with one that differs from the running
                        // program, has these three settings reset to their defaults.
                        if (
                                string.IsNullOrEmpty(settings.LastVersion) ||
                                settings.LastVersion != ResourceHelper.ProgramVersionString
                            )
                        {
                            settings.PersistAlgorithmParameters = false;
                            settings.DetectorWarmUpTimeS = 75;
                            settings.ThreatBandsIncludeHighEnergyTotal = false;
                        }

                        // Unless parameters persist, the integration time always returns to 300;
                        // for example, a saved value of 120 is kept only when
                        // PersistAlgorithmParameters survived both checks above.
                        if (!settings.PersistAlgorithmParameters)
                        {
                            settings.DetectorIntegrationTime = 300;
                        }
                    }
                }
            }
            catch
            {
                // Any failure, including malformed XML or a null result from the cast above, is
                // swallowed and replaced by the defaults below.
                settings = null;
            }

            // Only new settings get detector types from the embedded resources; a loaded file
            // keeps the types it stored.
            if (settings == null)
            {
                settings = new AppSettings();
                settings.InitializeNew();
            }

            // Runs on both the loaded and the new path.
            settings.Initialise();

            return settings;
        }
             
        /// <summary>
        /// Recomputes each detector's channel-to-keV conversion and clears its
        /// configuration-changed flag, so the freshly loaded state is the starting point for change
        /// tracking.
        /// </summary>
        private void Initialise()
        {
            foreach (HIDDetector detector in Detectors)
            {
                if (detector.EnergyCalibration != null)
                {
                    detector.EnergyCalibration.determineChToKeVConversion();
                }
                detector.ResetConfigurationPropertyHasChanged();                
            }
        }

        private void RemoveDefaults()
        {
        }

        private void InitializeNew()
        {
            AddKnownDetectorTypes();
        }

        /// <summary>
        /// Returns true if the "enrolled" detectors are valid; that is to say, 
        /// that they have a DeviceInstanceId component, and a serial number.
        /// </summary>
        public bool Validate()
        {
            // Checks every detector with no early exit; an empty Detectors list counts as valid.
            bool isValid = true;

            foreach (HIDDetector detector in this.Detectors)
            {
                if(string.IsNullOrEmpty(detector.DeviceInstanceId) || string.IsNullOrEmpty(detector.SerialNumber))
                {
                    isValid = false;
                }
            }

            return isValid;
        }

        private void AddKnownDetectorTypes()
        {
            _detectorTypes = AppResources.Resources.GetDetectorTypes(); 
        }

        private void AddKnownRadiationSources()
        {
            _radiationSources = AppResources.Resources.GetRadiationSources();
        }

        /// <summary>
        /// Indexing [0] throws when the company or product attribute is missing; for example, the
        /// result is LocalApplicationData\Company\Product\Settings.xml.
        /// </summary>
        private static string AppSettingsPath
        {
            get
            {
                string appDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                Assembly assembly = typeof(AppSettings).Assembly;
                AssemblyCompanyAttribute assemblyCompany = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false)[0] as AssemblyCompanyAttribute;
                AssemblyProductAttribute assemblyProduct = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0] as AssemblyProductAttribute;

                string path = Path.Combine(
                    Path.Combine(
                        Path.Combine(appDataPath, assemblyCompany.Company), assemblyProduct.Product), filename);

                return path;
            }
        }
    }

    /// <summary>
    /// The parameterless constructor, which XmlSerializer needs, sets both values to empty strings
    /// rather than null.
    /// </summary>
    [Serializable]
    public class NamedPort
    {
        public string InstanceId { get; set; }
        public string PortName { get; set; }

        public NamedPort()
            : this(string.Empty, string.Empty)
        { }

        public NamedPort(string instanceId, string portName)
        {
            this.InstanceId = instanceId;
            this.PortName = portName;
        }
    }
}
