/*
 * Shows the History pane on a real form, set up as the main form sets it up, over an in-memory
 * AnalysisHistory. The tests drive the pane's month view, calendar and toolbar through the Ui
 * helpers, which find controls, raise their protected On... handlers and answer dialogs as they
 * open. Scan builds a minimal completed analysis that MainFormTests and PersistenceTests also use.
 * The tests cover which scans a selected day shows, requests to edit them, refusal of the
 * calendar's Delete key, side-by-side layout of close scans, and deletion that reaches the saved
 * history only after confirmation.
 */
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
            // Only the start time and total dose rate vary. The 101-element arrays hold zero dose
            // rates and errors of 100, and both parameter objects are defaults.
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

        /// <summary>The History pane on a form, joined to the history as MainForm joins it.</summary>
        internal static HistoryPane Show(Form form, AnalysisHistory history)
        {
            // The pane is added to the form first and then given its settings, colours and
            // analysis manager, with the history last. Show and DoEvents then create the handles
            // and process pending messages before the test queries any control.
            HistoryPane pane = new HistoryPane { Dock = DockStyle.Fill };
            form.Controls.Add(pane);
            // Loaded from disk, so the pane sees whatever earlier tests saved.
            pane.AppSettings = AppSettings.Load();
            pane.ColorManager = new ColorManager();
            pane.AnalysisManager = new AnalysisManager(pane.AppSettings, history);
            pane.AnalysisHistory = history;
            form.Show();
            Application.DoEvents();
            return pane;
        }

        private static ToolStripButton ToolButton(HistoryPane pane, string name)
        {
            // Single throws if no button, or more than one, on the pane's tool strips has this
            // name.
            return Ui.All(pane).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>()).Single(b => b.Name == name);
        }

        /// <summary>
        /// Uses two scans on different days, and each selected day must show only its own scan.
        /// </summary>
        [Fact]
        public void DayShowsItsScanWhichOpensForEditAndIsNotDeletedByTheCalendar()
        {
            AnalysisHistory history = new AnalysisHistory();
            PelbeTixAnalysis earlier = Scan(new DateTime(2026, 12, 3, 10, 30, 0), 0.12);
            PelbeTixAnalysis later = Scan(new DateTime(2026, 12, 9, 15, 0, 0), 0.48);
            history.History.AddRange(new[] { earlier, later });

            using (Form form = new Form { Size = new Size(900, 700) })
            {
                HistoryPane pane = Show(form, history);
                var requests = new List<PelbeTixAnalysis>();
                // Records each request and sets Cancelled, so the edit goes no further and the
                // list counts the requests each action raised.
                pane.EditAnalysisRequested += (s, e) => { requests.Add(e.Analysis); e.Cancelled = true; };

                MonthView month = Ui.All(pane).OfType<MonthView>().Single();
                Calendar calendar = Ui.All(pane).OfType<Calendar>().Single();
                // Selecting the date fills the calendar, and DoEvents lets queued messages run
                // before the items are read.
                month.SelectDate(new DateTime(2026, 12, 9));
                Application.DoEvents();
                CalendarItem item = calendar.Items.Single();
                Assert.Same(later, item.Tag);
                // The item's text is the scan's total dose rate with its unit.
                Assert.Equal("0.48µSv/h", item.Text);

                // Click selects it, which enables Details; Details and a double-click ask to edit it.
                Point at = Ui.Locate(calendar, item);
                // OnMouseDown is raised directly at a point inside the item, which selects it
                // without a real mouse.
                Ui.Raise(calendar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
                ToolStripButton details = ToolButton(pane, "toolStripButtonEdit");
                Assert.True(details.Enabled);
                details.PerformClick();
                Ui.Raise(calendar, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0));
                // There are two requests for the same scan, one from Details and one from the
                // double-click.
                Assert.Equal(new[] { later, later }, requests);

                // The calendar's own Delete key is refused, so the scan stays in the history.
                Ui.Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                // The same item object is still there, and the history still holds both scans.
                Assert.Same(item, calendar.Items.Single());
                Assert.Equal(2, history.History.Count);

                month.SelectDate(new DateTime(2026, 12, 3));
                Assert.Same(earlier, calendar.Items.Single().Tag);
                month.SelectDate(new DateTime(2026, 12, 4));
                // A day with no scan leaves the calendar empty.
                Assert.Empty(calendar.Items);
            }
        }

        /// <summary>
        /// Scans 0, 3 and 6 minutes apart fall within the same half hour, and each must get a
        /// visible place that can be clicked on its own.
        /// </summary>
        [Fact]
        public void ScansWithinHalfAnHourStandSideBySideAndEachIsReached()
        {
            AnalysisHistory history = new AnalysisHistory();
            DateTime start = new DateTime(2026, 12, 9, 15, 0, 0);
            history.History.AddRange(new[] { 0, 3, 6 }.Select(minutes => Scan(start.AddMinutes(minutes), 0.1)));

            using (Form form = new Form { Size = new Size(900, 700) })
            {
                HistoryPane pane = Show(form, history);
                Calendar calendar = Ui.All(pane).OfType<Calendar>().Single();
                Ui.All(pane).OfType<MonthView>().Single().SelectDate(start.Date);
                Application.DoEvents();

                Assert.Equal(3, calendar.Items.Count);
                // Each item's rectangle is in calendar coordinates, and an empty one would mean
                // the item was not laid out.
                var bounds = calendar.Items.Select(item => Ui.Bounds(calendar, item)).ToList();
                Assert.All(bounds, b => Assert.False(b.IsEmpty));
                // Side by side: every two share rows of the day, and neither covers the other.
                for (int i = 0; i < 3; i++)
                    for (int j = i + 1; j < 3; j++)
                    {
                        // Vertical ranges that overlap while the areas do not overlap leave only a
                        // horizontal split, so each pair sits side by side.
                        Assert.True(bounds[i].Top < bounds[j].Bottom && bounds[j].Top < bounds[i].Bottom);
                        Assert.False(bounds[i].IntersectsWith(bounds[j]));
                    }
                foreach (CalendarItem item in calendar.Items)
                    Assert.Same(item, calendar.ItemAt(Ui.Locate(calendar, item)));
            }
        }

        /// <summary>
        /// Works on a saved history, because AnalysisHistory.Load reads the file that the pane's
        /// deletions must update.
        /// </summary>
        [Fact]
        public void DeleteButtonAndContextMenuRemoveAScanFromHistoryOnlyWhenConfirmed()
        {
            AnalysisHistory history = new AnalysisHistory();
            DateTime start = new DateTime(2026, 12, 9, 9, 0, 0);
            PelbeTixAnalysis kept = Scan(start, 0.1), deleted = Scan(start.AddHours(2), 0.2);
            history.History.AddRange(new[] { kept, deleted });
            history.Save();

            using (Form form = new Form { Size = new Size(900, 700) })
            {
                HistoryPane pane = Show(form, history);
                Calendar calendar = Ui.All(pane).OfType<Calendar>().Single();
                Ui.All(pane).OfType<MonthView>().Single().SelectDate(start.Date);
                // Selects the later scan, two hours after the kept one.
                Point at = Ui.Locate(calendar, calendar.Items.Single(i => i.Tag == deleted));
                Ui.Raise(calendar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));

                // The confirmation is answered as a user would, Cancel first and then OK.
                foreach (string answer in new[] { "Cancel", "OK" })
                {
                    // The answer is registered before the click so the confirmation box is
                    // answered as soon as it opens, with the button found by its caption.
                    Ui.WhenShown<Form>(box => Ui.All(box).OfType<Button>().Single(b => b.Text == answer).PerformClick());
                    ToolButton(pane, "toolStripButtonDelete").PerformClick();
                    // After Cancel both scans remain on disk and in the calendar; after OK one of
                    // each is left.
                    Assert.Equal(answer == "OK" ? 1 : 2, AnalysisHistory.Load().History.Count);
                    Assert.Equal(answer == "OK" ? 1 : 2, calendar.Items.Count);
                }
                Assert.Equal(kept.RadBarAnalysis.StartTime, AnalysisHistory.Load().History.Single().RadBarAnalysis.StartTime);
                Assert.Same(kept, calendar.Items.Single().Tag);

                // The context menu deletes the scan it opens on, also at the foot of the screen,
                // where the menu opens upwards over the row above.
                at = Ui.Locate(calendar, calendar.Items.Single());
                // Moves the form down so the item lies 10 pixels above the bottom edge of the
                // primary screen.
                form.Top += Screen.PrimaryScreen.Bounds.Bottom - 10 - calendar.PointToScreen(at).Y;
                Application.DoEvents();
                // The pointer is put on the item, as it would be after a right-click there.
                Cursor.Position = calendar.PointToScreen(at);
                Ui.WhenShown<Form>(box => Ui.All(box).OfType<Button>().Single(b => b.Text == "OK").PerformClick());
                calendar.ContextMenuStrip.Show(calendar, at);
                // Clicks the menu's Delete item while the queued answer confirms with OK.
                calendar.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Delete").PerformClick();
                calendar.ContextMenuStrip.Close();
                // Both the saved history and the calendar are now empty.
                Assert.Empty(AnalysisHistory.Load().History);
                Assert.Empty(calendar.Items);
            }
        }
    }
}
