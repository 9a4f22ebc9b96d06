/*
 * Loads the program's reference data (radiation sources, their categories and detector types) from
 * XML resources embedded in the assembly and reads the assembly's descriptive attributes. The
 * shared instance in Resources caches each list on first access through its property, while the
 * matching Get methods deserialize a fresh list on every call. Loading the sources pulls in the
 * categories, because each source's category ids are resolved against RadiationSourceCategories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using USBSpect;

namespace VeltaRo
{
    public class AppResources
    {
        #region Solo Instance

        /// <summary>
        /// Shared instance used by other classes; the constructor stays public, so any other
        /// instance keeps its own separate caches.
        /// </summary>
        public static AppResources Resources = new AppResources();

        public AppResources() { }

        #endregion

        #region Radiation Sources and Categories 

        private List<RadiationSource> _radiationSources;
        /// <summary>
        /// Deserialized on first read and then cached, so later changes to the list are seen by
        /// every caller of this property.
        /// </summary>
        public List<RadiationSource> RadiationSources
        {
            get
            {
                if (_radiationSources == null)
                {
                    _radiationSources = GetRadiationSources();
                }
                return _radiationSources;
            }
        }

        /// <summary>
        /// Builds a new, uncached list each time; it resolves categories through the cached
        /// RadiationSourceCategories property.
        /// </summary>
        public List<RadiationSource> GetRadiationSources()
        {
            // The resource name is built from the namespace, so moving the class to another
            // namespace changes the name that is looked up.
            List<RadiationSource> allSources = ResourceHelper.DeserializeFromEmbeddedResource<List<RadiationSource>>(string.Format(@"{0}.Resources.RadiationSources.xml", typeof(AppResources).Namespace));
            // The order comes from RadiationSource's own comparison.
            allSources.Sort();

            foreach (RadiationSource source in allSources)
            {
                // The inner join keeps FixedCategoryIds order and drops any id with no matching
                // category; an id matched by two categories yields both.
                var categories = (from code in source.FixedCategoryIds
                                  join category in RadiationSourceCategories on code equals category.AnsiCategory
                                  select category);

                source.FixedCategories = new List<RadiationSourceCategory>(categories);

                foreach (EnergyLine energyLine in source.EnergyLines)
                {
                    // Gives each energy line a link back to the source that owns it.
                    energyLine.SetRadiationSource(source);
                }
            }

            return allSources;
        }

        private List<RadiationSourceCategory> _radiationSourceCategories;
        public List<RadiationSourceCategory> RadiationSourceCategories
        {
            get
            {
                if (_radiationSourceCategories == null)
                {
                    _radiationSourceCategories = GetRadiationSourceCategories();
                }
                return _radiationSourceCategories;
            }
        }

        private RadiationSourceCategory _uncategorised;
        /// <summary>
        /// A category that is built in code rather than read from XML, created once per instance
        /// and marked as not user-editable.
        /// </summary>
        public RadiationSourceCategory UncategorisedCategory
        {
            get
            {
                if (_uncategorised == null)
                {
                    _uncategorised = new RadiationSourceCategory();
                    _uncategorised.AnsiCategory = RadiationSourceCategory.NuclideCategories.Normal;
                    _uncategorised.IsUserEditable = false;
                    _uncategorised.Name = "(Uncategorised)";
                }
                return _uncategorised;
            }
        }

        /// <summary>
        /// Returns a new list on each call; the property above caches one of them.
        /// </summary>
        public List<RadiationSourceCategory> GetRadiationSourceCategories()
        {
            List<RadiationSourceCategory> categories = ResourceHelper.DeserializeFromEmbeddedResource<List<RadiationSourceCategory>>(string.Format(@"{0}.Resources.RadiationSourceCategories.xml", typeof(AppResources).Namespace));
            return categories;
        }

        private List<HIDDetectorType> _detectorTypes;
        public List<HIDDetectorType> DetectorTypes
        {
            get
            {
                if (_detectorTypes == null)
                {
                    _detectorTypes = GetDetectorTypes();
                }
                return _detectorTypes;
            }
        }

        /// <summary>
        /// Also called by AppSettings to seed the detector types of a new settings file.
        /// </summary>
        public List<HIDDetectorType> GetDetectorTypes()
        {
            List<HIDDetectorType> detectorTypes = ResourceHelper.DeserializeFromEmbeddedResource<List<HIDDetectorType>>(string.Format(@"{0}.Resources.DetectorTypes.xml", typeof(AppResources).Namespace));
            return detectorTypes;
        }


        #endregion

        #region Assembly Attribute Accessors

        public string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// This and the accessors below return an empty string when the attribute is absent.
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }

        #endregion
    }
}
