/*
 * Tests the update manager against a local UpdateServer. Each test gets its own application name
 * and settings folder under local application data, with a settings file that points at the
 * server, so tests share no state. A test first publishes an AutoUpdate.xml listing, then drives a
 * check, the details dialog, a download or a local install. The manager reports results through
 * events, so the helpers subscribe, start the call and pump the message loop with Ui.WaitFor until
 * an event has fired. Dispose stops the server and deletes the folder, along with any zips and
 * installers written there. The last test runs the whole MainForm against a second folder beside
 * this one.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using AutoUpdate;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using Tests.VeltaRo;
using VeltaRo;
using VeltaRo.Controls;
using Xunit;

namespace Tests.AutoUpdate
{
    public class AutoUpdateManagerTests : IDisposable
    {
        private readonly UpdateServer m_server = new UpdateServer();
        /// <summary>
        /// The random suffix gives every test instance a distinct application name, so its settings
        /// folder and published listing are its own.
        /// </summary>
        private readonly string m_app = "UpdateTest" + Guid.NewGuid().ToString("N");
        private readonly string m_dir;
        private readonly AutoUpdateManager m_mgr = new AutoUpdateManager();

        public AutoUpdateManagerTests()
        {
            // As in the program, the manager's events and its settings writes run on this thread's
            // message loop, which the waits below pump.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            m_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Bellevex", m_app);
            Directory.CreateDirectory(m_dir);
            // The settings file is written before Init, which is given the same application name,
            // so the manager's update URL is this test's server.
            File.WriteAllText(Path.Combine(m_dir, "UpdateSettings.xml"),
                "<Settings><UpdateUrl>" + m_server.Url + "</UpdateUrl></Settings>");
            Assert.True(m_mgr.Init(m_app, new VersionNumber("1.0.0.0")));
        }

        public void Dispose()
        {
            m_server.Dispose();
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Each call replaces the whole AutoUpdate.xml, so a later Publish drops every entry of the
        /// earlier one. The listing names one application, m_app unless app is given.
        /// </summary>
        private void Publish(string updates, string app = null)
        {
            m_server.Files["AutoUpdate.xml"] = Encoding.UTF8.GetBytes(
                "<Document><Applications><Application ApplicationName=\"" + (app ?? m_app) + "\"><Updates>" +
                updates + "</Updates></Application></Applications></Document>");
        }

        private static string Update(string version, int licence, byte[] zip = null)
        {
            var crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
            if (zip != null) crc.Update(zip);
            return string.Format("<Update CrcSize=\"{0}\" Crc32=\"{1}\" ChangesText=\"Changes in {2}\">" +
                "<UpdateVersion><Major>{3}</Major><Minor>{4}</Minor><Build>{5}</Build><Revision>{6}</Revision></UpdateVersion>" +
                "<LicenceVersion>{7}</LicenceVersion></Update>",
                zip == null ? 0 : zip.Length, crc.Value, version,
                version.Split('.')[0], version.Split('.')[1], version.Split('.')[2], version.Split('.')[3], licence);
        }

        /// <summary>
        /// Starts a check and waits for whichever event comes first. It returns null when
        /// OnNoUpdate fired, and then noUpdate holds its code; when an update is offered, noUpdate
        /// stays Unknown and Item2 is the event's new-licence flag.
        /// </summary>
        private Tuple<UpdateDesc, bool> CheckForUpdate(int licence, out UpdateErrorCode noUpdate)
        {
            UpdateDesc found = null;
            bool newLicence = false;
            UpdateErrorCode code = UpdateErrorCode.Unknown;
            var done = new ManualResetEvent(false);
            m_mgr.OnUpdateAvailable += (d, n) => { found = d; newLicence = n; done.Set(); };
            m_mgr.OnNoUpdate += c => { code = c; done.Set(); };
            Assert.True(m_mgr.CheckForUpdate(licence, true));
            Assert.True(Ui.WaitFor(() => done.WaitOne(0)));
            noUpdate = code;
            return found == null ? null : Tuple.Create(found, newLicence);
        }

        [Fact]
        public void CheckReportsNewestEntitledUpdateAndLicenceLimitedOne()
        {
            Publish(Update("0.9.0.0", 1) + Update("1.1.0.0", 1) + Update("1.2.0.0", 1) + Update("2.0.0.0", 2));
            UpdateErrorCode code;
            var result = CheckForUpdate(1, out code);
            Assert.Equal("1.2.0.0", result.Item1.UpdateVersion.ToString());
            Assert.False(result.Item2);
            Assert.Equal(4, m_mgr.Updates.Count);

            // When the only newer version needs a higher licence, it is still offered, flagged as
            // needing a new licence.
            Publish(Update("2.0.0.0", 2));
            result = CheckForUpdate(1, out code);
            Assert.Equal("2.0.0.0", result.Item1.UpdateVersion.ToString());
            Assert.True(result.Item2);
        }

        [Fact]
        public void CheckWithoutNewerVersionOrServerReportsNoUpdate()
        {
            Publish(Update("1.0.0.0", 1));
            UpdateErrorCode code;
            Assert.Null(CheckForUpdate(1, out code));
            Assert.Equal(UpdateErrorCode.SuccessNoUpdates, code);

            // With no files, the server answers 404, which the manager reports as a connection
            // error.
            m_server.Files.Clear();
            Assert.Null(CheckForUpdate(1, out code));
            Assert.Equal(UpdateErrorCode.ConnectionError, code);
        }

        [Fact]
        public void DialogShowsNotesOfEveryNewerVersionAndMarksOneNeedingANewLicence()
        {
            // The loop value is the licence level of the published newer versions; the check
            // itself always runs with licence 1.
            foreach (int licence in new[] { 1, 2 })
            {
                // Licence 2 makes 2.0.0.0 the only newer version, one this licence does not cover.
                Publish(Update("0.9.0.0", 1) + (licence == 1 ? Update("1.1.0.0", 1) + Update("1.2.0.0", 1) : Update("2.0.0.0", 2)));
                UpdateErrorCode code;
                UpdateDesc found = CheckForUpdate(1, out code).Item1;
                using (var dialog = new UpdateDetailsDialog(m_mgr, "PelbeTix", found))
                {
                    dialog.Show();
                    string notes = Ui.Find<RichTextBox>(dialog, "releaseNotesText").Text;
                    foreach (string version in licence == 1 ? new[] { "1.1.0.0", "1.2.0.0" } : new[] { "2.0.0.0" })
                        Assert.Contains("PelbeTix v" + version, notes);
                    Assert.Contains("Changes in " + found.UpdateVersion, notes);
                    Assert.DoesNotContain("0.9.0.0", notes);
                    Assert.Equal(licence == 2, Ui.Find<Label>(dialog, "needLicenceLabel").Visible);
                    Assert.Equal(licence == 2 ? "Contact Bellevex" : "&Download Update", Ui.Find<Button>(dialog, "updateButton").Text);
                }
            }
        }

        /// <summary>
        /// Builds a zip holding only setup.exe with the text "installer". It is written inside
        /// m_dir so Dispose removes it; the bytes are returned so a test can serve them and compute
        /// their CRC.
        /// </summary>
        private byte[] MakeZip()
        {
            string src = Path.Combine(m_dir, "src");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "setup.exe"), "installer");
            string zipPath = Path.Combine(m_dir, "made.zip");
            new FastZip().CreateZip(zipPath, src, false, "");
            return File.ReadAllBytes(zipPath);
        }

        private UpdateErrorCode Download(string updateXml, out string path)
        {
            Publish(updateXml);
            UpdateErrorCode ignored;
            UpdateDesc desc = CheckForUpdate(1, out ignored).Item1;
            var done = new ManualResetEvent(false);
            UpdateErrorCode code = UpdateErrorCode.Unknown;
            string file = null;
            m_mgr.OnFileDownloaded += (c, p) => { code = c; file = p; done.Set(); };
            Assert.True(m_mgr.DownloadUpdate(desc));
            Assert.True(Ui.WaitFor(() => done.WaitOne(0)));
            path = file;
            return code;
        }

        [Fact]
        public void DownloadChecksCrcThenInstallsFromLocalFile()
        {
            byte[] zip = MakeZip();
            // The download is requested under the application's name, with the version's dots
            // written as underscores.
            m_server.Files[m_app + "/1_1_0_0.zip"] = zip;
            string path;
            Assert.Equal(UpdateErrorCode.Success, Download(Update("1.1.0.0", 1, zip), out path));
            Assert.Equal(zip, File.ReadAllBytes(path));
            // The connections of the check and the download are free again for the next check.
            UpdateErrorCode code;
            Assert.NotNull(CheckForUpdate(1, out code));

            // After a good download the manager finds the local update file, and installing it
            // extracts setup.exe into an installer folder under m_dir.
            Assert.True(m_mgr.CheckForLocalUpdateFile());
            m_mgr.InstallLocalUpdateFile();
            Assert.Equal("installer", File.ReadAllText(Path.Combine(m_dir, "installer", "setup.exe")));
        }

        [Fact]
        public void DownloadWithWrongCrcIsCorruptAndLeavesNoUpdateFile()
        {
            byte[] zip = MakeZip();
            byte[] other = (byte[])zip.Clone();
            // Inverting one byte makes the served bytes disagree with the CRC published for the
            // original zip.
            other[other.Length / 2] ^= 0xFF;
            m_server.Files[m_app + "/1_1_0_0.zip"] = other;
            string path;
            Assert.Equal(UpdateErrorCode.DataCorrupt, Download(Update("1.1.0.0", 1, zip), out path));
            Assert.False(File.Exists(path));
            Assert.False(m_mgr.CheckForLocalUpdateFile());
        }

        [Fact]
        public void ProgramDownloadsTheUpdateItOffersNotANewerOneNeedingANewLicence()
        {
            // The program checks at start with licence level 0; the newer version needs licence 1.
            int major = new VersionNumber(Application.ProductVersion).Major;
            // Both versions are built from the running program's major version, so both are newer
            // than it.
            string offered = (major + 1) + ".0.0.0", newer = (major + 2) + ".0.0.0";
            // These stand in for zips; they are only compared byte for byte, never extracted.
            byte[] offeredZip = Encoding.UTF8.GetBytes(offered), newerZip = Encoding.UTF8.GetBytes(newer);
            m_server.Files["PelbeTixWindows/" + (major + 1) + "_0_0_0.zip"] = offeredZip;
            m_server.Files["PelbeTixWindows/" + (major + 2) + "_0_0_0.zip"] = newerZip;
            Publish(Update(offered, 0, offeredZip) + Update(newer, 1, newerZip), "PelbeTixWindows");
            // PelbeTixWindows gets its own folder beside m_dir, with a settings file pointing at
            // the same server; the finally block removes it.
            string dir = Path.Combine(Path.GetDirectoryName(m_dir), "PelbeTixWindows");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "UpdateSettings.xml"), "<Settings><UpdateUrl>" + m_server.Url + "</UpdateUrl></Settings>");
            try
            {
                string shown = null;
                using (MainForm form = new MainForm())
                {
                    // On the details dialog: record the version it offers, answer the next form
                    // (the "Update Ready" prompt) with No, and click the update button.
                    Ui.WhenShown<UpdateDetailsDialog>(dialog =>
                    {
                        shown = Ui.Find<Label>(dialog, "newVersionLabel").Text;
                        // "Update Ready": not now, so the downloaded zip stays.
                        Ui.WhenShown<Form>(ready => ready.DialogResult = DialogResult.No);
                        Ui.Find<Button>(dialog, "updateButton").PerformClick();
                    });
                    // The program is closed once back from "Update Ready": closed within that
                    // dialog's loop, it would end only that loop.
                    RoundedButton updateTab = Ui.Find<RoundedButton>(form, "tabButtonAutoUpdate");
                    EventHandler close = null;
                    // The handler removes itself before closing, so it closes the form only once.
                    close = (s, e) => { if (updateTab.Text == "Update Ready To Install") { Application.Idle -= close; form.Close(); } };
                    Application.Idle += close;
                    // Run as Program.Main runs it (Mono raises no Idle in a dialog opened within
                    // DoEvents); should nothing be offered, the program is closed after a while.
                    using (new System.Threading.Timer(s => form.BeginInvoke((Action)form.Close), null, 20000, Timeout.Infinite))
                        Application.Run(form);
                }
                Assert.Equal(offered, shown);
                // The program's update.zip holds the offered version's bytes, not those of the
                // newer version that needs licence 1.
                Assert.Equal(offeredZip, File.ReadAllBytes(Path.Combine(dir, "update.zip")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
