/*
 * Defines the XML shape of the remote update list as serializer types: a Document holding
 * Applications, each with an ApplicationName attribute and a list of Update entries. UpdateDesc
 * carries a version, the licence level it needs, CRC data, a release date, change text and a
 * forced flag, and orders itself for List.Sort.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace AutoUpdate
{
    [Serializable]
    [XmlType(TypeName = "Document")]
    public class UpdateDocument
    {
        [XmlArray("Applications")]
        public List<UpdateApplication> Applications { get; set; }

        public UpdateDocument()
        {
            this.Applications = new List<UpdateApplication>();
        }
    }

    [Serializable]
    [XmlType(TypeName = "Application")]
    public class UpdateApplication
    {
        [XmlAttribute("ApplicationName")]
        public String ApplicationName { get; set; }

        [XmlArray("Updates")]
        public List<UpdateDesc> Updates { get; set; }

        public UpdateApplication()
        {
            this.Updates = new List<UpdateDesc>();
        }
    }

    [Serializable]
    [XmlType(TypeName = "Update")]
    public class UpdateDesc : IComparable
    {
        public String FileName 
        {
            get
            {
                return String.Format("{0}_{1}_{2}_{3}.zip", 
                    this.UpdateVersion.Major,
                    this.UpdateVersion.Minor,
                    this.UpdateVersion.Build,
                    this.UpdateVersion.Revision);
            }
        }

        [XmlElement("UpdateVersion")]
        public VersionNumber UpdateVersion { get; set; }
        [XmlElement("LicenceVersion")]
        public int LicenceVersion { get; set; }

        /// <summary>
        /// Number of leading bytes of the zip that Crc32 covers; the worker hashes exactly this
        /// many.
        /// </summary>
        [XmlAttribute("CrcSize")]
        public int CrcSize { get; set; }
        [XmlAttribute("Crc32")]
        public UInt32 Crc32 { get; set; }

        [XmlElement("ReleaseDate")]
        public DateTime ReleaseDate { get; set; }

        [XmlAttribute("ChangesText")]
        public String ChangesText { get; set; }
        [XmlAttribute("Forced")]
        public bool ForcedUpdate { get; set; }

        /// <summary>
        /// These defaults apply when the XML omits the element: a default-constructed version and
        /// today's date.
        /// </summary>
        public UpdateDesc()
        {
            this.UpdateVersion = new VersionNumber();
            this.ReleaseDate = DateTime.Now.Date;
        }


        #region IComparable Members
        /// <summary>
        /// Orders by LicenceVersion first and only then by UpdateVersion, so a higher-licence entry
        /// sorts after every lower-licence one whatever its version; anything that is not an
        /// UpdateDesc compares as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is UpdateDesc)
            {
                UpdateDesc desc = obj as UpdateDesc;

                if (desc.LicenceVersion != LicenceVersion)
                    return (LicenceVersion.CompareTo(desc.LicenceVersion));

                return (this.UpdateVersion.CompareTo(desc.UpdateVersion));
            }

            return 0;
        }
        #endregion
    }


}
