/*
 * Stand-in for USBSpect's nuclide data (the real library is not available): radiation sources,
 * their gamma lines and categories, read from VeltaRo's RadiationSources.xml and
 * RadiationSourceCategories.xml with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace USBSpect
{
    public class RadiationSource : IComparable
    {
        public string Element { get; set; }
        public double AtomicMass { get; set; }
        public List<EnergyLine> EnergyLines { get; set; }
        public List<RadiationSourceCategory.NuclideCategories> FixedCategoryIds { get; set; }

        [XmlIgnore]
        public List<RadiationSourceCategory> FixedCategories { get; set; }

        public RadiationSource()
        {
            EnergyLines = new List<EnergyLine>();
            FixedCategoryIds = new List<RadiationSourceCategory.NuclideCategories>();
            FixedCategories = new List<RadiationSourceCategory>();
        }

        /// <summary>
        /// Sources sort by element, then by atomic mass.
        /// </summary>
        public int CompareTo(object obj)
        {
            RadiationSource other = (RadiationSource)obj;
            int result = string.Compare(Element, other.Element, StringComparison.OrdinalIgnoreCase);
            return result != 0 ? result : AtomicMass.CompareTo(other.AtomicMass);
        }
    }

    public class EnergyLine
    {
        private RadiationSource _radiationSource;

        /// <summary>keV</summary>
        public double Energy { get; set; }
        public double RelativeIntensity { get; set; }

        public void SetRadiationSource(RadiationSource source)
        {
            _radiationSource = source;
        }
    }

    public class RadiationSourceCategory
    {
        public enum NuclideCategories
        {
            Normal
        }

        public NuclideCategories AnsiCategory { get; set; }
        public bool IsUserEditable { get; set; }
        public string Name { get; set; }
    }
}
