using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using VeltaRo;
using VeltaRo.Controls;
using Xunit;

namespace Tests.VeltaRo
{
    public class HistoryPaneTests
    {
        /// <summary>A completed scan, as the history holds it.</summary>
        internal static PelbeTixAnalysis Scan(DateTime start, double doseRate)
        {
            return new PelbeTixAnalysis
            {
                RadBarAnalysis = new RadBarAnalysis
                {
                    Params = new RadBarAlgorithmParams(),
                    StartTime = start,
                    TotalDoseRate = doseRate,
                    DoseRates = new double[101],
                    Errors = Enumerable.Repeat(100.0, 101).ToArray()
                },
                Params = new PelbeTixAnalysisParams()
            };
        }

        [Fact]
        public void DayShowsItsScanWhichOpensForEditAndIsNotDeletedByTheCalendar()
        {
            AnalysisHistory history = new AnalysisHistory();
            PelbeTixAnalysis earlier = Scan(new DateTime(2026, 12, 3, 10, 30, 0), 0.12);
            PelbeTixAnalysis later = Scan(new DateTime(2026, 12, 9, 15, 0, 0), 0.48);
            history.History.AddRange(new[] { earlier, later });

            using (Form form = new Form { Size = new Size(900, 700) })
            {
                HistoryPane pane = new HistoryPane { Dock = DockStyle.Fill };
                form.Controls.Add(pane);
                pane.AppSettings = AppSettings.Load();
                pane.ColorManager = new ColorManager();
                pane.AnalysisManager = new AnalysisManager(pane.AppSettings, history);
                pane.AnalysisHistory = history;
                var requests = new List<PelbeTixAnalysis>();
                pane.EditAnalysisRequested += (s, e) => { requests.Add(e.Analysis); e.Cancelled = true; };
                form.Show();
                Application.DoEvents();

                MonthView month = Ui.All(pane).OfType<MonthView>().Single();
                Calendar calendar = Ui.All(pane).OfType<Calendar>().Single();
                month.SelectDate(new DateTime(2026, 12, 9));
                Application.DoEvents();
                CalendarItem item = calendar.Items.Single();
                Assert.Same(later, item.Tag);
                Assert.Equal("0.48µSv/h", item.Text);

                // Click selects it, which enables Details; Details and a double-click ask to edit it.
                Point at = Ui.Locate(calendar, item);
                Ui.Raise(calendar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                ToolStripButton details = Ui.All(pane).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>())
                    .Single(b => b.Name == "toolStripButtonEdit");
                Assert.True(details.Enabled);
                details.PerformClick();
                Ui.Raise(calendar, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0));
                Assert.Equal(new[] { later, later }, requests);

                // The calendar's own Delete key is refused, so the scan stays in the history.
                Ui.Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Same(item, calendar.Items.Single());
                Assert.Equal(2, history.History.Count);

                month.SelectDate(new DateTime(2026, 12, 3));
                Assert.Same(earlier, calendar.Items.Single().Tag);
                month.SelectDate(new DateTime(2026, 12, 4));
                Assert.Empty(calendar.Items);
            }
        }
    }
}
