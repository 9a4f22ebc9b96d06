/*
 * Gives static access to localized strings, embedded manifest resources and entry-assembly
 * metadata. Strings come from a single ResourceManager that the static constructor builds once.
 * Embedded resources come from the executing assembly unless another assembly is passed, and can
 * be returned as a raw stream, read as text or deserialized from XML. The Program properties read
 * the entry assembly's version and attributes and return an empty string when an attribute is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using System.Resources;

namespace VeltaRo
{
	public static class ResourceHelper
	{
		static ResourceHelper()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			// The manager looks up resources compiled into this assembly under the given base
			// name.
			_resourceManager = new ResourceManager("USBSpect.Resources.Resources", assembly);
		}

		public static string GetString(string name)
		{
			return _resourceManager.GetString(name);
		}

		/// <summary>
		/// Builds one display entry per value of enum T and looks up each as "TypeName.ValueName",
		/// so an enum Mode with value Fast uses the key "Mode.Fast". A missing key gives a null
		/// display string. The struct constraint does not limit T to enums, and Enum.GetValues
		/// throws for a non-enum type.
		/// </summary>
		public static List<NamedObject<T>> GetNamedObjectEnumSet<T>()
			where T : struct
		{
			List<NamedObject<T>> result = new List<NamedObject<T>>();
			Type enumType = typeof(T);
			T[] values = (T[])Enum.GetValues(typeof(T));
			foreach (T value in values)
			{
				string resourceName = string.Format("{0}.{1}", enumType.Name, value.ToString());
				string displayString = _resourceManager.GetString(resourceName);
				result.Add(new NamedObject<T>(displayString, value));
			}
			return result;
		}

		/// <summary>
		/// A wrong name gives a null stream, which makes Deserialize throw.
		/// </summary>
		public static T DeserializeFromEmbeddedResource<T>(string resourceName)
		{
			XmlSerializer xs = new XmlSerializer(typeof(T));
			using (Stream s = GetEmbeddedResourceStream(resourceName))
			{
				T o = (T)xs.Deserialize(s);
				return o;
			}
		}

		public static string LoadEmbeddedStringResource(string resourceName)
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			return LoadEmbeddedStringResource(executingAssembly, resourceName);
		}

		public static string LoadEmbeddedStringResource(Assembly assembly, string resourceName)
		{
			// A wrong name gives a null stream here, which makes the StreamReader constructor
			// throw.
			Stream s = GetEmbeddedResourceStream(assembly, resourceName);
			StreamReader sr = new StreamReader(s);
			string str = sr.ReadToEnd();
			// Closing the reader also closes the resource stream it wraps.
			sr.Close();
			return str;
		}

		public static Stream GetEmbeddedResourceStream(string resourceName)
		{
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			return GetEmbeddedResourceStream(executingAssembly, resourceName);
		}

		public static Stream GetEmbeddedResourceStream(Assembly assembly, string resourceName)
		{
			return assembly.GetManifestResourceStream(resourceName);
		}

		/// <summary>
		/// Serializes with the runtime type of o rather than T, so a derived instance is written
		/// with its own members; any existing file at path is overwritten.
		/// </summary>
		public static void WriteXmlResource<T>(string path, T o)
		{
			XmlSerializer xs = new XmlSerializer(o.GetType());
			using (StreamWriter sw = new StreamWriter(path))
				xs.Serialize(sw, o);
		}

		public static Assembly EntryAssembly
		{
			get { return Assembly.GetEntryAssembly(); }
		}

		public static Version ProgramVersion
		{
			get { return EntryAssembly.GetName().Version; }
		}

		public static string ProgramVersionString
		{
			get
			{
				// With no managed entry assembly, a fixed placeholder is returned instead of
				// reading a version from null.
				if (Assembly.GetEntryAssembly() == null)
					return "0.0.0.0";
				Version ver = ProgramVersion;
				return string.Format("{0}.{1}.{2}.{3}", ver.Major, ver.Minor, ver.Build, ver.Revision);
			}
		}

		public static string ProgramTitle
		{
			get
			{
				string version = ProgramVersionString;
				return string.Format("{0} {1}", ProgramProduct, version);
			}
		}

		public static string ProgramDescription
		{
			get
			{
				object[] attrs = EntryAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				if (attrs.Length == 0)
					return "";
				return ((AssemblyDescriptionAttribute)attrs[0]).Description;
			}
		}

		public static string ProgramProduct
		{
			get
			{
				object[] attrs = EntryAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attrs.Length == 0)
					return "";
				return ((AssemblyProductAttribute)attrs[0]).Product;
			}
		}

		public static string ProgramCopyright
		{
			get
			{
				object[] attrs = EntryAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				if (attrs.Length == 0)
					return "";
				return ((AssemblyCopyrightAttribute)attrs[0]).Copyright;
			}
		}

		public static string ProgramCompany
		{
			get
			{
				object[] attrs = EntryAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				if (attrs.Length == 0)
					return "";
				return ((AssemblyCompanyAttribute)attrs[0]).Company;
			}
		}

		private static ResourceManager _resourceManager;
	}
}
