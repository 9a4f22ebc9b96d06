/*
 * Keeps a list of PelbeTixAnalysis entries and stores it as XML in a per-user local application
 * data folder. Load reads that file if it exists and returns an empty instance when the file is
 * missing or cannot be read. Save writes the whole object back, creating the folder first. The
 * _loadFailed flag links the two: a failed Load sets it, and the next Save then copies the
 * unreadable file aside before overwriting it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace VeltaRo
{
	[Serializable]
	public class AnalysisHistory
	{
		/// <summary>
		/// This is the live list, so callers edit it in place and changes persist only on the next
		/// Save; because it is get-only, XmlSerializer fills it by adding items to the existing
		/// list.
		/// </summary>
		public List<PelbeTixAnalysis> History { get { return _analysisHistory; } }

		#region Methods
		public void Save()
		{
			XmlSerializer xs = new XmlSerializer(GetType());
			string path = AnalysisHistoryPath;
			string directory = Path.GetDirectoryName(path);
			if (!Directory.Exists(directory))
				Directory.CreateDirectory(directory);
			// A file that could not be loaded is kept as History.xml.bak instead of being overwritten.
			if (_loadFailed && File.Exists(path))
				File.Copy(path, path + ".bak", true);
			// Cleared before writing, so only the first Save after a failed load makes a backup.
			_loadFailed = false;
			using (var sw = new StreamWriter(path))
			{
				xs.Serialize(sw, this);
			}
		}
        
		/// <summary>
		/// Any read or parse failure gives an empty history, and the next Save keeps the file that
		/// failed as History.xml.bak before replacing it.
		/// </summary>
		public static AnalysisHistory Load()
		{
			AnalysisHistory result = null;
			try
			{
				string path = AnalysisHistoryPath;
				if (File.Exists(path))
				{
					XmlSerializer xs = new XmlSerializer(typeof(AnalysisHistory));
					using (var sr = new StreamReader(path))
					{
						result = xs.Deserialize(sr) as AnalysisHistory;
					}
				}
			}
			catch
			{
				result = new AnalysisHistory();
				result._loadFailed = true;
			}
			// Reached when no file exists, or when Deserialize produced something that is not an
			// AnalysisHistory.
			if (result == null)
				result = new AnalysisHistory();
			return result;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The path is LocalApplicationData, then Company, then Product, then History.xml; company
		/// and product come from this assembly's attributes, and attributes[0] assumes both are
		/// declared.
		/// </summary>
		private static string AnalysisHistoryPath
		{
			get
			{
				string localAppPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				Assembly thisAssembly =  typeof(AnalysisHistory).Assembly;
				object[] attributes = thisAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				AssemblyCompanyAttribute companyAttribute = attributes[0] as AssemblyCompanyAttribute;
				attributes = thisAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				AssemblyProductAttribute productAttribute = attributes[0] as AssemblyProductAttribute;
				string path = Path.Combine(Path.Combine(Path.Combine(localAppPath, companyAttribute.Company), productAttribute.Product), filename);
				return path;
			}
		}
		#endregion

		#region Fields
		private List<PelbeTixAnalysis> _analysisHistory = new List<PelbeTixAnalysis>();
		/// <summary>
		/// XmlSerializer skips private fields, so this flag is never saved and exists only in
		/// memory between Load and Save.
		/// </summary>
		private bool _loadFailed;
		private const string filename = "History.xml";
		#endregion

	}
}
