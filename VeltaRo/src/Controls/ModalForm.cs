/*
 * Dialog base form that can keep itself centred over the form that owns it, horizontally,
 * vertically or both, with an optional offset on each axis. Once it has loaded with an owner, it
 * subscribes to the owner's Resize and LocationChanged events until it closes. Every change then
 * ends in RepositionInOwner, which recomputes the location from the owner's bounds: the owner moving
 * or resizing, this form moving or resizing, or a centring property changing. It also adds Close
 * overloads that set DialogResult before closing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace VeltaRo.Controls
{
    public class ModalForm : Form
    {
        // Members
        bool _autoHCentreInOwner;
        /// <summary>
        /// Offsets are in pixels from the owner's left or top edge; the dialog is centred within
        /// the rest of the owner's width or height.
        /// </summary>
        int _autoHCentreOffset;
        bool _autoVCentreInOwner;
        int _autoVCentreOffset;

        // Constructor
        public ModalForm()
        {
        }

        // Properties and Access Methods

        [Category("Layout")]
        [DefaultValue(false)]
        [Description("If true, the control positions itself vertically in the centre of its owner")]
        public bool AutoVCentreInOwner
        {
            get
            {
                return _autoVCentreInOwner;
            }
            set
            {
                // Repositions only on a real change; turning centring off leaves the form where it
                // is, because RepositionInOwner does nothing when neither axis is centred.
                if (AutoVCentreInOwner != value)
                {
                    _autoVCentreInOwner = value;
                    RepositionInOwner();
                }
            }
        }

        [Category("Layout")]
        [DefaultValue(false)]
        [Description(
            "If true, the control positions itself horizontally in the centre of its owner"
            )]
        public bool AutoHCentreInOwner
        {
            get
            {
                return _autoHCentreInOwner;
            }
            set
            {
                if (AutoHCentreInOwner != value)
                {
                    _autoHCentreInOwner = value;
                    RepositionInOwner();
                }
            }
        }

        [Category("Layout")]
        [DefaultValue(0)]
        [Description(
            "If AutoHCentreInOwner = true the form will be offset by this amount."
            )]
        public int AutoHCentreOffset
        {
            get
            {
                return _autoHCentreOffset;
            }
            set
            {
                if (AutoHCentreOffset != value)
                {
                    _autoHCentreOffset = value;
                    RepositionInOwner();
                }
            }

        }

        [Category("Layout")]
        [Description(
            "If AutoVCentreInOwner = true the form will be offset by this amount."
            )]
        [DefaultValue(0)]
        public int AutoVCentreOffset
        {
            get
            {
                return _autoVCentreOffset;
            }
            set
            {
                if (AutoVCentreOffset != value)
                {
                    _autoVCentreOffset = value;
                    RepositionInOwner();
                }
            }
        }

        // Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without an owner there is nothing to hook or centre against, so the form keeps its
            // current position.
            if (Owner != null)
            {
                // Hooks before the first reposition so later owner moves and resizes are followed
                // too.
                HookOwner(true);
                RepositionInOwner();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // A closed dialog stops following its owner, which would otherwise keep it alive.
            if (Owner != null)
                HookOwner(false);
            base.OnFormClosed(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // While centring is on, any move of this form is undone at once by recomputing the
            // location.
            RepositionInOwner();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RepositionInOwner();
        }

        // Private Methods

        private void HookOwner(bool hook)
        {
            if (hook)
            {
                Owner.Resize +=
                    new EventHandler(Owner_Resize);
                Owner.LocationChanged +=
                    new EventHandler(Owner_LocationChanged);
            }
            else
            {
                Owner.Resize -=
                    new EventHandler(Owner_Resize);
                Owner.LocationChanged -=
                    new EventHandler(Owner_LocationChanged);
            }
        }

        private void RepositionInOwner()
        {
            if (!DesignMode)
            {
                if (AutoHCentreInOwner ||
                    AutoVCentreInOwner)
                {
                    if (Owner != null)
                    {
                        // Example: owner X 100, width 800, AutoHCentreOffset 40 and dialog width
                        // 300 give x = 100 + 40 + (800 - 40 - 300) / 2 = 370. Integer division
                        // drops an odd pixel, and an axis that is not centred keeps its current
                        // Left or Top.
                        int w = Owner.Width;
                        int h = Owner.Height;

                        int x = AutoHCentreInOwner ?
                            (Owner.Location.X +
                             AutoHCentreOffset +
                             ((w -
                               AutoHCentreOffset -
                               this.Width) / 2)) :
                            this.Left;

                        int y = AutoVCentreInOwner ?
                            (Owner.Location.Y +
                             AutoVCentreOffset +
                             ((h -
                               AutoVCentreOffset -
                               this.Height) / 2)) :
                             this.Top;

                        Point p = new Point(x, y);

                        // Setting Location raises OnLocationChanged, which calls this method
                        // again; skipping an unchanged point ends that loop on the second pass.
                        if (Location.Equals(p) == false)
                        {
                            Location = p;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DialogResult is set first so the caller of ShowDialog receives it.
        /// </summary>
        protected void Close(DialogResult dialogResult)
        {
            DialogResult = dialogResult;
            Close();
        }

        /// <summary>
        /// Uses the button's own DialogResult; a null button throws NullReferenceException.
        /// </summary>
        protected void Close(IButtonControl button)
        {
            Close(button.DialogResult);
        }

        // Event Handlers
        void Owner_Resize(object sender, EventArgs e)
        {
            RepositionInOwner();
        }

        void Owner_LocationChanged(object sender, EventArgs e)
        {
            RepositionInOwner();
        }
    }
}
