/*
 * Round-trips the settings and the history through their files on disk. It then shows that the
 * history loads a file cut short as empty and keeps a backup of that file when saved again.
 */
using System;
using System.IO;
using VeltaRo;
using Xunit;

namespace Tests.VeltaRo
{
    public class PersistenceTests
    {
        [Fact]
        public void SettingsAndHistorySaveAndLoad()
        {
            AppSettings settings = AppSettings.Load();
            settings.DetectorIntegrationTime = 300;
            settings.LastUsedPortNumber = 42;
            settings.Save();
            Assert.Equal(42, AppSettings.Load().LastUsedPortNumber);

            AnalysisHistory history = new AnalysisHistory();
            PelbeTixAnalysis scan = HistoryPaneTests.Scan(new DateTime(2026, 12, 1, 10, 30, 0), 0.25);
            scan.Notes = "saved note";
            scan.Cs137Detected = true;
            history.History.Add(scan);
            history.Save();
            PelbeTixAnalysis loaded = AnalysisHistory.Load().History[0];
            Assert.Equal("saved note", loaded.Notes);
            Assert.True(loaded.Cs137Detected);
            Assert.Equal(0.25, loaded.RadBarAnalysis.TotalDoseRate);
            Assert.Equal(new DateTime(2026, 12, 1, 10, 30, 0), loaded.RadBarAnalysis.StartTime);

            // A file cut short loads as an empty history, and is kept when the next save replaces it.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Bellevex", "PelbeTix", "History.xml");
            // The first 400 characters of the saved XML leave the document unterminated, so it
            // cannot be parsed.
            string cut = File.ReadAllText(path).Substring(0, 400);
            File.WriteAllText(path, cut);
            // Loading the broken file gives an empty history rather than an exception.
            history = AnalysisHistory.Load();
            Assert.Empty(history.History);
            history.Save();
            // Saving over the file first copied the broken version to a .bak beside it.
            Assert.Equal(cut, File.ReadAllText(path + ".bak"));
            // Removed so that later runs start without a backup.
            File.Delete(path + ".bak");
        }
    }
}
