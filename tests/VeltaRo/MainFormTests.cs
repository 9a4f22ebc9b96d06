using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using VeltaRo;
using VeltaRo.Controls;
using Xunit;

namespace Tests.VeltaRo
{
    public class MainFormTests
    {
        public MainFormTests()
        {
            // The update check at start goes to this machine, where nothing answers.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Bellevex", "PelbeTixWindows");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "UpdateSettings.xml"), "<Settings><UpdateUrl>http://127.0.0.1:9/</UpdateUrl></Settings>");
        }

        [Fact]
        public void StartsAttachesTheDetectorCountsAndKeepsItsPortOnClose()
        {
            string spectrum = Path.GetTempFileName();
            SimulatedScan.WriteSpectrum(spectrum, 0.2, 0.0);
            try
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Gauge gauge = Ui.All(form).OfType<AcquisitionPane>().Single().Gauge;
                    Assert.True(Ui.WaitFor(() => gauge.Counts > 0));
                    form.Close();
                }
                Assert.Contains(AppSettings.Load().Ports, p => p.InstanceId == "HID\\VID_04D8&PID_0000\\SIM0001");
            }
            finally
            {
                Environment.SetEnvironmentVariable("USBSPECT_SPECTRUM", null);
                File.Delete(spectrum);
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
                Ui.All(form).OfType<MonthView>().Single().SelectDate(start);
                Calendar calendar = Ui.All(form).OfType<Calendar>().Single();
                var at = Ui.Locate(calendar, calendar.Items.Single());

                Ui.WhenShown<PelbeTixAnalysisForm>(details =>
                {
                    Assert.Equal("before", details.Notes);
                    Ui.All(details).OfType<TextBox>().Single().Text = "after";
                    Ui.All(details).OfType<RoundedButton>().Single(b => b.Text == "OK").PerformClick();
                });
                Ui.Raise(calendar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                Ui.Raise(calendar, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0));

                Assert.Equal("after", AnalysisHistory.Load().History.Single().Notes);
                Assert.Equal("after", calendar.Items.Single().AdditionalText);
                form.Close();
            }
        }
    }
}
