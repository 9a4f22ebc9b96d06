/*
 * Checks the program's own controls on plain forms and panels. The tests cover how selector
 * buttons are laid out and that a change event fires only for a new value. They check a
 * ModalForm's result and its position relative to its owner, and the centring of a PictureBoxEx.
 * They also paint a tiny auto-fitted ShadowedLabel, round-trip text forms under a culture that
 * uses a decimal comma, and check the size of the colour table. Forms are shown for real, and
 * Application.DoEvents processes their pending messages before any bounds are read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using VeltaRo;
using VeltaRo.Controls;
using Xunit;

namespace Tests.VeltaRo
{
    /// <summary>The program's own controls, on a form as its panes and dialogs hold them.</summary>
    public class ControlTests
    {
        [Fact]
        public void SelectorsLayTheirButtonsSideBySideAndReportOnlyANewSelection()
        {
            using (Form form = new Form())
            {
                YesNoSelector yesNo = new YesNoSelector();
                TargetTypeSelector target = new TargetTypeSelector();
                form.Controls.Add(yesNo);
                form.Controls.Add(target);
                form.Show();
                // Lets the shown form lay out its controls, so the bounds read below are final.
                Application.DoEvents();

                Rectangle yes = Ui.Find<PelbeTixButtonFrame>(yesNo, "pelbeTixButtonFrame1").Bounds;
                Rectangle no = Ui.Find<PelbeTixButtonFrame>(yesNo, "pelbeTixButtonFrame4").Bounds;
                // The yes and no frames sit on one row, with the no frame starting exactly where
                // the yes frame ends.
                Assert.Equal(yes.Top, no.Top);
                Assert.Equal(yes.Right, no.Left);

                int changes = 0;
                target.SelectedTargetChanged += (s, e) => changes++;
                target.SelectedTarget = TargetType.Environment;
                // Assigning the value the selector already holds raises no second event.
                target.SelectedTarget = TargetType.Environment;
                Assert.Equal(1, changes);
                Assert.Equal(TargetType.Environment, target.SelectedTarget);
            }
        }

        [Fact]
        public void DialogTakesItsButtonsResultAndAClosedDialogNoLongerFollowsItsOwner()
        {
            // The owner is 600 wide at x = 0, so a 200-wide dialog centred in it sits at (600 -
            // 200) / 2 = 200.
            using (Form owner = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(600, 400) })
            {
                owner.Show();
                using (ModalForm dialog = new ModalForm { AutoHCentreInOwner = true, Size = new Size(200, 100) })
                {
                    RoundedButton ok = new RoundedButton { DialogResult = DialogResult.OK };
                    dialog.Controls.Add(ok);
                    int left = 0;
                    // Close follows the click, so a dialog that the click leaves open closes as Cancel.
                    Ui.WhenShown<ModalForm>(shown => { left = shown.Left; ok.PerformClick(); shown.Close(); });
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog(owner));
                    Assert.Equal(200, left);

                    // Once closed, the dialog stays at 200 when its owner moves to 100; a dialog
                    // still following its owner would move to 300.
                    owner.Location = new Point(100, 0);
                    Application.DoEvents();
                    Assert.Equal(200, dialog.Left);
                }
            }
        }

        [Fact]
        public void CentredPictureCentresOnJoiningItsParentAndAFittedLabelPaintsWhenTiny()
        {
            using (Panel panel = new Panel { Size = new Size(540, 100) })
            {
                PictureBoxEx picture = new PictureBoxEx { Size = new Size(100, 20), AutoHCentreInParent = true };
                panel.Controls.Add(picture);
                // Centring happens when the picture is added: (540 - 100) / 2 = 220.
                Assert.Equal(220, picture.Left);

                // The label is only 6 by 4 pixels. The test asserts nothing after painting, so it
                // passes when OnPaint completes on that size without throwing.
                ShadowedLabel label = new ShadowedLabel { AutoSize = false, AutoFitText = true, Size = new Size(6, 4), Text = "Cs" };
                panel.Controls.Add(label);
                using (Bitmap bitmap = new Bitmap(6, 4))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    Ui.Raise(label, "OnPaint", new PaintEventArgs(graphics, label.ClientRectangle));
            }
        }

        [Fact]
        public void TextOfPointsAndMapLocationsReadsBackWhereTheDecimalMarkIsAComma()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 1.5 as "1,5", so each value must read back from the text it produced
            // under the same culture. The finally block restores the culture for other tests on
            // this thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // This is the converter that ShadowOffset's property descriptor supplies.
                TypeConverter converter = TypeDescriptor.GetProperties(typeof(ShadowedLabel))["ShadowOffset"].Converter;
                PointF offset = new PointF(1.5f, 2.25f);
                Assert.Equal(offset, converter.ConvertFrom(converter.ConvertTo(offset, typeof(string))));

                GeoLocation location = new GeoLocation(54.5, -1.25);
                Assert.Equal(location, GeoLocation.Parse(location.ToString()));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ThreatColourTableHoldsOneColourAStepAtAnyResolution()
        {
            // A resolution of 10 gives 10 colours.
            Assert.Equal(10, new ColorManager { Resolution = 10 }.ColorGradient.Count);
        }
    }
}
