using System;
using System.Windows.Forms;

namespace VeltaRo.Controls
{
    /// <summary>
    /// A borderless overlay form that can take its owner's size and follow it as it moves.
    /// Blur and BlurAll ask for the glass blur behind the form, which only Windows' desktop
    /// composition draws; elsewhere the overlay shows plain.
    /// </summary>
    public class AeroForm : Form
    {
        private Form _trackedOwner;

        public AeroForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public bool Blur { get; set; }

        public bool BlurAll { get; set; }

        /// <summary>On showing, the form covers its owner.</summary>
        public bool SizeToOwner { get; set; }

        /// <summary>The form keeps covering its owner as the owner moves or resizes.</summary>
        public bool TrackOwner { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Owner != null)
            {
                if (SizeToOwner)
                    Bounds = Owner.Bounds;
                if (TrackOwner)
                {
                    _trackedOwner = Owner;
                    _trackedOwner.LocationChanged += Owner_BoundsChanged;
                    _trackedOwner.SizeChanged += Owner_BoundsChanged;
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_trackedOwner != null)
            {
                _trackedOwner.LocationChanged -= Owner_BoundsChanged;
                _trackedOwner.SizeChanged -= Owner_BoundsChanged;
                _trackedOwner = null;
            }
            base.OnFormClosed(e);
        }

        private void Owner_BoundsChanged(object sender, EventArgs e)
        {
            if (SizeToOwner)
                Bounds = _trackedOwner.Bounds;
            else
                Location = _trackedOwner.Location;
        }
    }

    /// <summary>
    /// An overlay that shows the busy animation in its centre while work is in progress.
    /// </summary>
    public class AeroInProgressForm : AeroForm
    {
        public AeroInProgressForm()
        {
            PictureBox pictureBox = new PictureBox();
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Image = Properties.Resources.ajax_loader;
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            Controls.Add(pictureBox);
        }
    }
}
