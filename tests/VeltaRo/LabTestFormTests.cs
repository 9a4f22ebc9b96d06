/*
 * Opens LabTestForm on a SimulatedScan's analysis manager and detector and edits its text boxes
 * and check boxes. The tests check what Apply hands to the analysis manager and its running
 * algorithm, and that auto restart exports completed scans into a chosen directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VeltaRo;
using Xunit;

namespace Tests.VeltaRo
{
    public class LabTestFormTests
    {
        /// <summary>The lab form on the scan's analysis, joined as MainForm joins it.</summary>
        private static LabTestForm Open(SimulatedScan scan)
        {
            // Parameter changes are sent back into the form's UpdateAnalysisParams, and
            // DisplayAnalysisParams fills the boxes with the current values before the form is
            // shown.
            LabTestForm form = new LabTestForm { AnalysisManager = scan.AnalysisManager, Detector = scan.Detector };
            form.AnalysisParameterChanged += (s, e) => form.UpdateAnalysisParams();
            form.DisplayAnalysisParams();
            form.Show();
            return form;
        }

        [Fact]
        public void AppliedParametersReachTheAlgorithmAndOnlyAChangeRestartsIt()
        {
            using (var scan = new SimulatedScan(5.0, 0.0))
            using (LabTestForm form = Open(scan))
            {
                AnalysisManager manager = scan.AnalysisManager;
                // The current A is kept to show that a bad entry leaves it alone.
                int a = manager.AlgorithmParams.A;
                Assert.Equal("175", Ui.Find<TextBox>(form, "textBoxN").Text);
                manager.RadBarAlgorithmEnabled = true;

                // Apply with nothing changed leaves the running algorithm enabled.
                Ui.Find<Button>(form, "buttonApply").PerformClick();
                Assert.True(manager.RadBarAlgorithmEnabled);

                Ui.Find<TextBox>(form, "textBoxN").Text = "200";
                // This is not a number, so A must keep its value and its box must return to the
                // old text.
                Ui.Find<TextBox>(form, "textBoxA").Text = "many";
                Ui.Find<TextBox>(form, "textBoxEnergyOffset").Text = "5";
                Ui.Find<Button>(form, "buttonApply").PerformClick();
                Assert.Equal(200, manager.AlgorithmParams.N);
                // N reaches both the manager's parameters and the algorithm's own.
                Assert.Equal(200, manager.RadBarAlgorithm.Params.N);
                Assert.Equal(a, manager.AlgorithmParams.A);
                Assert.Equal(a.ToString(), Ui.Find<TextBox>(form, "textBoxA").Text);
                Assert.Equal(5.0, manager.EnergyOffset);
                // After a real change the algorithm is no longer enabled.
                Assert.False(manager.RadBarAlgorithmEnabled);
            }
        }

        [Fact]
        public void AutoRestartExportsEachCompletedScanAndStartsTheNext()
        {
            // A fresh directory under the temp folder, so the file patterns below match only this
            // run's exports.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Uses half a count per second per channel plus a caesium peak of 500 counts per
                // second.
                using (var scan = new SimulatedScan(0.5, 500.0))
                using (LabTestForm form = Open(scan))
                {
                    Ui.Find<CheckBox>(form, "checkBoxAutoRestart").Checked = true;
                    Ui.Find<TextBox>(form, "textBoxExportDirectory").Text = dir;
                    Ui.Find<Button>(form, "buttonApply").PerformClick();

                    scan.AnalysisManager.RadBarAlgorithmEnabled = true;
                    // Waits up to 20 s for the first exported analysis file.
                    Assert.True(scan.RunUntil(() => Directory.GetFiles(dir, "Analysis *.csv").Any()));
                    // The algorithm is still enabled after the export, because the next scan has
                    // started.
                    Assert.True(scan.AnalysisManager.RadBarAlgorithmEnabled);
                    // The caesium peak turned the warning on once in the run, and it stayed on.
                    Assert.Single(Directory.GetFiles(dir, "CsOn*.csv"));
                    PelbeTixAnalysis exported = scan.AnalysisManager.ImportFromCsv(Directory.GetFiles(dir, "Analysis *.csv").Single());
                    Assert.True(exported.RadBarAnalysis.TotalDoseRate > 0);
                }
            }
            finally
            {
                // Removes the directory and everything exported into it, even when an assertion
                // fails.
                Directory.Delete(dir, true);
            }
        }
    }
}
