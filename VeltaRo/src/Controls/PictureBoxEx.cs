/*
 * Keeps a picture box centred in its parent, horizontally, vertically or both, according to two
 * flags that are both off by default. When the control joins a parent it subscribes to that
 * parent's Resize event, and it unsubscribes when it moves to another parent. The position is
 * recomputed on joining a parent, on parent resizes, on the control's own moves and size changes, and when either flag
 * changes. Nothing is repositioned at design time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VeltaRo.Controls
{
    ///<summary>
    /// A picture box that can be automatically positioned in the
    /// centre of its parent vertically and/or horizontally.
    ///</summary>
    public class PictureBoxEx : PictureBox
    {
        #region fields
        private bool _autoHCentreInParent;
        private bool _autoVCentreInParent;
        /// <summary>
        /// The current parent is cached so that its Resize handler can be removed from the same
        /// control it was added to when Parent changes.
        /// </summary>
        private Control _parent;
        #endregion

        #region properties
        ///<summary>
        /// If true, the control positions itself vertically in the centre of its parent
        ///</summary>
        [DefaultValue(false)]
        [Category("Layout"), Description("If true, the control positions itself vertically in the centre of its parent")]
        public bool AutoVCentreInParent
        {
            get { return _autoVCentreInParent; }
            set
            {
                if (AutoVCentreInParent != value)
                {
                    _autoVCentreInParent = value;
                    RepositionInParent();
                }
            }
        }
        ///<summary>
        /// If true, the control positions itself horizontally in the centre of its parent
        ///</summary>
        [DefaultValue(false)]
        [Category("Layout"), Description("If true, the control positions itself horizontally in the centre of its parent")]
        public bool AutoHCentreInParent
        {
            get { return _autoHCentreInParent; }
            set
            {
                if (AutoHCentreInParent != value)
                {
                    _autoHCentreInParent = value;
                    RepositionInParent();
                }
            }
        }

        #endregion
        #region overiddens
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Comparing with the cached parent stops the Resize handler from being added twice if
            // this runs again for the same parent. Joining a parent hooks its Resize event and
            // centres the control in it at once.
            if (!ReferenceEquals(_parent, Parent))
            {
                if (_parent != null)
                {
                    HookParent(false);
                }
                _parent = Parent;
                if (_parent != null)
                {
                    HookParent(true);
                }
                RepositionInParent();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // A move made from outside is snapped back while centring is on. The Location
            // assignment in RepositionInParent raises this event again, but the second pass finds
            // the location unchanged and stops.
            RepositionInParent();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RepositionInParent();
        }
        #endregion

        #region privates
        private void HookParent(bool hook)
        {
            if (hook)
            {
                _parent.Resize += _parent_Resize;
            }
            else
            {
                _parent.Resize -= _parent_Resize;
            }
        }

        private void RepositionInParent()
        {
            if (!DesignMode)
            {
                // neither of these are on by default
                if (AutoHCentreInParent || AutoVCentreInParent)
                {
                    if (_parent != null)
                    {
                        int parentWidth = _parent.Width;
                        int parentHeight = _parent.Height;

                        // The parent's full Width and Height are used, and integer division
                        // truncates. For example, a parent 540 wide and a control 101 wide give x
                        // = 219. A control wider than its parent gets a negative offset. An axis
                        // that is not centred keeps its current Left or Top.
                        int x = AutoHCentreInParent ? (parentWidth - Width)/2 : Left;
                        int y = AutoVCentreInParent ? (parentHeight - Height)/2 : Top;
                        Point newLocation = new Point(x, y);
                        // Assigning only when the point differs is what ends the recursion through
                        // OnLocationChanged.
                        if (Location != newLocation)
                        {
                            Location = newLocation;
                        }
                    }
                }
            }
        }
        void _parent_Resize(object sender, EventArgs e)
        {
            RepositionInParent();
        }
        #endregion
    }
}
