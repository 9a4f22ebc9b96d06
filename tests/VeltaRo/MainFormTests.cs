/*
 * Runs the whole main form against the simulated detector. xUnit builds a new MainFormTests for
 * each test, so the constructor writes the update settings and a weak spectrum before every test,
 * and Dispose clears the spectrum variable and deletes the file afterwards. Start reaches the
 * form's non-public AppSettings by reflection to cut the warm-up before showing the form, then
 * waits for START, and StartScan answers the target dialog. The tests cover detector attachment
 * and the saved port, tab switching, hidden completion shortcuts, the live dose rate, saving a
 * cancelled scan through the lab form, and editing a scan's notes from the history.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using Microsoft.Win32;
using VeltaRo;
using VeltaRo.Controls;
using Xunit;

namespace Tests.VeltaRo
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary file for the simulated spectrum.
        /// </summary>
        private readonly string _spectrum = Path.GetTempFileName();

        public MainFormTests()
        {
            // The update check at start goes to this machine, where nothing answers.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Bellevex", "PelbeTixWindows");
            // Creates the settings folder if it is missing and leaves an existing one as it is.
            Directory.CreateDirectory(dir);
            // Overwrites any update settings already there.
            File.WriteAllText(Path.Combine(dir, "UpdateSettings.xml"), "<Settings><UpdateUrl>http://127.0.0.1:9/</UpdateUrl></Settings>");
            // A weak continuum: a scan takes minutes to complete by itself.
            SimulatedScan.WriteSpectrum(_spectrum, 0.01, 0.0);
        }

        public void Dispose()
        {
            // Cleared so that later tests do not find the simulated device pointing at a deleted
            // file.
            Environment.SetEnvironmentVariable("USBSPECT_SPECTRUM", null);
            File.Delete(_spectrum);
        }

        /// <summary>
        /// Shows MainForm with the warm-up of its settings cut to nothing, once the detector is
        /// attached and START is enabled.
        /// </summary>
        private static MainForm Start(int integrationTimeS = 300)
        {
            MainForm form = new MainForm();
            // AppSettings is a non-public instance property, so it is read by reflection. It is
            // changed before Show, and the integration time is 300 s unless a test passes another
            // value.
            AppSettings settings = (AppSettings)typeof(MainForm).GetProperty("AppSettings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            settings.DetectorWarmUpTimeS = 0;
            settings.DetectorIntegrationTime = integrationTimeS;
            form.Show();
            // Ui.WaitFor returns false if START is not enabled in time, which fails the test here.
            Assert.True(Ui.WaitFor(() => StartButton(form).Enabled));
            return form;
        }

        private static RoundedButton StartButton(MainForm form)
        {
            return Ui.Find<RoundedButton>(form, "buttonStart");
        }

        /// <summary>START, and OK in the target dialog.</summary>
        private static void StartScan(MainForm form)
        {
            // Registered before the click, because the target dialog opens during it.
            Ui.WhenShown<TargetSelectionForm>(target => Ui.Find<RoundedButton>(target, "buttonOK").PerformClick());
            StartButton(form).PerformClick();
            // The start button reads CANCEL while a scan runs and returns to START when the scan
            // ends.
            Assert.Equal("CANCEL", StartButton(form).Text);
        }

        private static AnalysisHistory History(MainForm form)
        {
            // This is the History pane's own history, which is where the tests look for finished
            // scans.
            return Ui.All(form).OfType<HistoryPane>().Single().AnalysisHistory;
        }

        [Fact]
        public void StartsAttachesTheDetectorCountsAndKeepsItsPortOnClose()
        {
            // Shows the form with its settings as loaded, warm-up included, and waits only for the
            // gauge to count.
            using (MainForm form = new MainForm())
            {
                form.Show();
                Gauge gauge = Ui.All(form).OfType<AcquisitionPane>().Single().Gauge;
                Assert.True(Ui.WaitFor(() => gauge.Counts > 0));
                form.Close();
            }
            // Closing the form saved the simulated device's port in the settings file.
            Assert.Contains(AppSettings.Load().Ports, p => p.InstanceId == "HID\\VID_04D8&PID_0000\\SIM0001");
        }

        [Fact]
        public void TabButtonsShowTheirPaneAndTitleAndAboutShowsTheVersion()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                Ui.Find<RoundedButton>(form, "tabButtonHistory").PerformClick();
                Assert.Equal("History", Ui.Find<ShadowedLabel>(form, "shadowedLabelTabTitle").Text);
                Assert.True(Ui.Find<HistoryPane>(form, "historyPane").Visible);
                Assert.False(Ui.Find<AcquisitionPane>(form, "acquisitionPane").Visible);

                Ui.Find<RoundedButton>(form, "tabButtonSettings").PerformClick();
                Assert.Equal("About", Ui.Find<ShadowedLabel>(form, "shadowedLabelTabTitle").Text);
                Assert.False(Ui.Find<HistoryPane>(form, "historyPane").Visible);
                Assert.Contains("Version " + ResourceHelper.ProgramVersionString, Ui.Find<RichTextBox>(form, "richTextBoxAbout").Text);

                Ui.Find<RoundedButton>(form, "tabButtonScan").PerformClick();
                Assert.Equal("Scan", Ui.Find<ShadowedLabel>(form, "shadowedLabelTabTitle").Text);
                Assert.True(Ui.Find<AcquisitionPane>(form, "acquisitionPane").Visible);
                form.Close();
            }
        }

        [Fact]
        public void HiddenShortcutsCompleteTheRunningScanTheSecondWithTheCaesiumWarning()
        {
            // Ctrl+Shift+C and Ctrl+Shift+W each end the running scan as completed, although the
            // weak spectrum would not finish it this soon. Only W sets the caesium warning.
            using (MainForm form = Start())
            {
                foreach (Keys key in new[] { Keys.C, Keys.W })
                {
                    StartScan(form);
                    // Counted before the key press, so the wait below ends only when this scan is
                    // added.
                    int before = History(form).History.Count;
                    Ui.Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Shift | key));
                    // Waits up to 10 s.
                    Assert.True(Ui.WaitFor(() => History(form).History.Count > before, 10));
                    Assert.Equal("START", StartButton(form).Text);
                    // Read back from disk, so the finished scan was also saved.
                    PelbeTixAnalysis saved = AnalysisHistory.Load().History.Last();
                    Assert.Equal(key == Keys.W, saved.Cs137Warning);
                    Assert.False(saved.AnalysisCancelled);
                    // The finished scan's dose rate stays readable, dimmed, as does the Cs badge without a warning.
                    foreach (string label in new[] { "labelDoseRate", "labelIsotopeIndicator1", "labelIsotopeIndicator2" })
                        Assert.NotEqual(0, Ui.Find<ShadowedLabel>(form, label).ForeColor.A);
                }
                form.Close();
            }
        }

        [Fact]
        public void LiveDoseRateIsShownOnceTheLiveWindowIsFull()
        {
            // With an integration time of 2 s, the live dose rate appears within the default wait.
            using (MainForm form = Start(2))
            {
                AcquisitionPane pane = Ui.All(form).OfType<AcquisitionPane>().Single();
                Assert.True(Ui.WaitFor(() => pane.LiveDoseRate > 0));
                Assert.True(pane.LiveDoseRateVisible);
                // The label shows the value with two decimals, as ToString("f2") formats it in the
                // current culture.
                Assert.Equal(pane.LiveDoseRate.ToString("f2"), Ui.Find<ShadowedLabel>(pane, "labelLiveDoseRate").Text);
                form.Close();
            }
        }

        [Fact]
        public void CancelledScanGoesIntoHistoryOnlyWhenTheLabFormAsks()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Bellevex\PelbeTix");
            // A DWORD of 1 enables the lab form here, and the finally block removes the value even
            // when an assertion fails.
            key.SetValue("EnableLabForm", 1, RegistryValueKind.DWord);
            try
            {
                using (MainForm form = Start())
                {
                    Ui.Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Shift | Keys.L));
                    // Single fails unless the shortcut opened exactly one lab form.
                    LabTestForm lab = Application.OpenForms.OfType<LabTestForm>().Single();
                    var history = History(form).History;
                    int before = history.Count;

                    StartScan(form);
                    // Pressing the button again, now labelled CANCEL, cancels the running scan.
                    StartButton(form).PerformClick();
                    Assert.Equal("START", StartButton(form).Text);
                    Assert.Equal(before, history.Count);

                    Ui.Find<CheckBox>(lab, "checkBoxSaveCancelled").Checked = true;
                    Ui.Find<CheckBox>(lab, "checkBoxCancelledToHistory").Checked = true;
                    StartScan(form);
                    StartButton(form).PerformClick();
                    Assert.Equal(before + 1, history.Count);
                    Assert.True(history.Last().AnalysisCancelled);
                    form.Close();
                }
            }
            finally
            {
                key.DeleteValue("EnableLabForm");
                key.Close();
            }
        }
        [Fact]
        public void DetailsEditedAndConfirmedAreSavedToHistory()
        {
            DateTime start = new DateTime(2026, 11, 20, 9, 0, 0);
            AnalysisHistory history = new AnalysisHistory();
            PelbeTixAnalysis scan = HistoryPaneTests.Scan(start, 0.2);
            scan.Notes = "before";
            history.History.Add(scan);
            history.Save();

            using (MainForm form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                // Selecting the scan's day fills the main form's calendar with its single item.
                Ui.All(form).OfType<MonthView>().Single().SelectDate(start);
                Calendar calendar = Ui.All(form).OfType<Calendar>().Single();
                var at = Ui.Locate(calendar, calendar.Items.Single());

                // The details form's only text box holds the notes; when the form opens they are
                // checked, changed and confirmed with OK.
                Ui.WhenShown<PelbeTixAnalysisForm>(details =>
                {
                    Assert.Equal("before", details.Notes);
                    Ui.All(details).OfType<TextBox>().Single().Text = "after";
                    Ui.All(details).OfType<RoundedButton>().Single(b => b.Text == "OK").PerformClick();
                });
                Ui.Raise(calendar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                // The double-click, after a mouse-down that selects the item, opens the details.
                Ui.Raise(calendar, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0));

                Assert.Equal("after", AnalysisHistory.Load().History.Single().Notes);
                // The calendar item's additional text now shows the new notes.
                Assert.Equal("after", calendar.Items.Single().AdditionalText);
                form.Close();
            }
        }
    }
}
