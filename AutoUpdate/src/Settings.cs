/*
 * Holds the update settings as static properties shared by the manager and its worker thread, and
 * persists them as UpdateSettings.xml in a per-application folder under local application data.
 * LoadSettings reads each element when it is present, uses a default when it is missing, and then
 * writes the file straight back; SaveSettings rebuilds the whole file from the current values.
 * ApplicationName must be set first, since both methods build the folder path from it.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;


namespace AutoUpdate
{
    public static class Settings
    {
        /// <summary>
        /// These three are set by the caller at run time and are not written to the file.
        /// </summary>
        public static String ApplicationName { get; set; }
        public static VersionNumber CurrentVersion { get; set; }
        public static int LicenceVersion { get; set; }

        public static String UpdateUrl { get; set; }
        /// <summary>
        /// Days between unforced checks; 7 when the element is absent.
        /// </summary>
        public static int UpdateFrequency { get; set; }
        /// <summary>
        /// Midnight of the day of the last answered check; MinValue makes a check due at once.
        /// </summary>
        public static DateTime LastCheckTime { get; set; }
        public static VersionNumber LastCheckedVersion { get; set; }
        /// <summary>
        /// When true, an unforced check that finds only a licence-blocked update equal to
        /// LastCheckedVersion reports no update instead of offering it.
        /// </summary>
        public static bool IgnoreLastCheckedVersion { get; set; }
        public static VersionNumber LastInstalledVersion { get; set; }

        private static String FilePath
        {
            get
            {
                String localData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return localData + "UpdateSettings.xml";
            }
        }

        /// <summary>
        /// Returns false and applies defaults when the file is missing or unreadable, or has no
        /// Settings root (the null node then throws); in that case IgnoreLastCheckedVersion keeps
        /// its current value.
        /// </summary>
        public static bool LoadSettings()
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                doc.Load(String.Format("{0}\\Bellevex\\{1}\\UpdateSettings.xml",
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    ApplicationName));

                XmlNode node = doc.SelectSingleNode("Settings");

                XmlNode child;

                child = node.SelectSingleNode("UpdateUrl");
                if (child != null)
                    UpdateUrl = child.InnerText;
                else
                    UpdateUrl = "http://www.updates.example/updates/";

                // TryParse sets freq to 0 when the text is not a number, so an unparsable element
                // gives a frequency of 0 and every check is due; only a missing element keeps 7.
                int freq = 7;
                child = node.SelectSingleNode("UpdateFrequency");
                if (child != null)
                    int.TryParse(child.InnerText, out freq);
                UpdateFrequency = freq;

                DateTime dt = DateTime.MinValue;
                child = node.SelectSingleNode("LastCheckTime");
                if (child != null)
                    DateTime.TryParse(child.InnerText, out dt);
                LastCheckTime = dt;

                child = node.SelectSingleNode("LastInstalledVersion");
                if (child != null)
                    LastInstalledVersion = new VersionNumber(child.InnerText);
                else
                    LastInstalledVersion = new VersionNumber(0, 0, 0, 0);

                child = node.SelectSingleNode("LastCheckedVersion");
                if (child != null)
                    LastCheckedVersion = new VersionNumber(child.InnerText);
                else
                    LastCheckedVersion = new VersionNumber(0, 0, 0, 0);

                bool ignore = false;
                child = node.SelectSingleNode("IgnoreLastCheckedVersion");
                if (child != null)
                    bool.TryParse(child.InnerText, out ignore);
                IgnoreLastCheckedVersion = ignore;

                // Writing back straight away puts any defaults used above into the file.
                SaveSettings();

                return true;
            }
            catch
            {
                UpdateFrequency = 7;
                UpdateUrl = "http://www.updates.example/updates/";
                LastCheckTime = DateTime.MinValue;
                LastInstalledVersion = new VersionNumber(0, 0, 0, 0);
                LastCheckedVersion = new VersionNumber(0, 0, 0, 0);
                return false;
            }
        }

        /// <summary>
        /// Returns false rather than throwing if the folder or file cannot be written.
        /// LastCheckTime is written in the current culture's format, which LoadSettings parses back
        /// with the same culture.
        /// </summary>
        public static bool SaveSettings()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement node;
                XmlElement root = doc.CreateElement("Settings");
                doc.AppendChild(root);

                node = doc.CreateElement("UpdateUrl");
                node.InnerText = UpdateUrl;
                root.AppendChild(node);

                node = doc.CreateElement("UpdateFrequency");
                node.InnerText = UpdateFrequency.ToString();
                root.AppendChild(node);

                node = doc.CreateElement("LastCheckTime");
                node.InnerText = LastCheckTime.ToString();
                root.AppendChild(node);

                node = doc.CreateElement("LastInstalledVersion");
                node.InnerText = LastInstalledVersion.ToString();
                root.AppendChild(node);

                node = doc.CreateElement("LastCheckedVersion");
                node.InnerText = LastCheckedVersion.ToString();
                root.AppendChild(node);

                node = doc.CreateElement("IgnoreLastCheckedVersion");
                node.InnerText = IgnoreLastCheckedVersion.ToString();
                root.AppendChild(node);

                String localData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The same folder that LoadSettings reads from and that the worker's
                // DownloadedFilePath points into.
                String path = String.Format("{0}\\Bellevex\\{1}", localData, ApplicationName);
                if (System.IO.Directory.Exists(path) == false)
                    System.IO.Directory.CreateDirectory(path);

                doc.Save(String.Format("{0}\\UpdateSettings.xml", path));
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

    }
}
