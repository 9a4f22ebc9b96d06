/*
 * Lets the user pick one of several options shown as RoundedButtons, each identified by the object
 * in its Tag. A derived control supplies the hosting TableLayoutPanel through FlowLayoutPanel and
 * registers its buttons and tags with ConfigureButtons. A click routes the button's Tag through
 * SelectedItem, which marks the matching button selected, clears the others and raises
 * SelectedTargetChanged. ButtonSize, ButtonFontSize and SizeScale rerun Rescale, which resizes the
 * buttons and their frames by SizeScale. The control can also keep itself horizontally centred in
 * its parent, checking again whenever its own bounds or the parent's size change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace VeltaRo.Controls
{
	public partial class MultiWaySelector : UserControl
	{
        /// <summary>
        /// Raised after SelectedItem changes to a different value, whether it was set in code or by
        /// a button click.
        /// </summary>
        public event EventHandler SelectedTargetChanged;

		/// <summary>
		/// Multiplier that Rescale applies to every size, font and radius; 1.0 uses the base
		/// values.
		/// </summary>
		private float _sizeScale = 1.0f;
        /// <summary>
        /// Unscaled button size; at SizeScale 1.5, Rescale gives each button 207 x 66 pixels,
        /// dropping any fraction.
        /// </summary>
        private SizeF _buttonSize = new SizeF(138.0f, 44.0f);
        private float _buttonFontSize = 14.0f;
		private bool _autoCentreInParent;
        /// <summary>
        /// The parent whose Resize event is hooked, kept so the handler can be removed from it
        /// after Parent has already moved on.
        /// </summary>
        private Control _parent;
		private RoundedButton[] _buttons;

		public MultiWaySelector() {
			InitializeComponent();
		}

		[Category("Appearance"), Description("The size of the buttons (at a SizeScale of 1)")]
        public SizeF ButtonSize {
            get { return _buttonSize; }
            set {
                // Only a real change reruns Rescale, so assigning the current value does no layout
                // work.
                if (ButtonSize != value) {
                    _buttonSize = value;
                    Rescale(); }
            }
        }
		
		[Category("Appearance"), Description("The Font of the buttons (at a SizeScale of 1)")]
        public float ButtonFontSize {
            get { return _buttonFontSize; }
            set {
                if (ButtonFontSize != value) {
                    _buttonFontSize = value;
                    Rescale(); }
            }
        }

		[Category("Appearance"), Description("The scale of the size of the control")]
		public float SizeScale {
			get { return _sizeScale; }
			set {
				if (SizeScale != value) {
                    _sizeScale = value;
                    Rescale();
                }
			}
		}

		[Category("Layout"), Description("If true, the control positions itself in the centre of its parent")]
        public bool AutoCentreInParent {
            get { return _autoCentreInParent; }
            set {
                if (AutoCentreInParent != value) {
                    _autoCentreInParent = value;
                    RepositionInParent();
                }
            }
        }

        [Category("Behavior"), Description("The current selection")]
		public object SelectedItem {
			// Reads the first selected button with a Tag, found depth-first; the result is null
			// when none is selected or there is no panel.
			get {
				object target = null;
				RoundedButton button = GetSelectedButton();
				if (button != null) {
					target = button.Tag;
				}
				return target;
			}
			set {
				// Equals handles null on either side. When value matches no button's Tag, every
				// tagged button ends up deselected and the event is still raised.
				if (!Equals(SelectedItem, value)) {
					SetSelectedButton(value);
					OnSelectedTargetChanged();
				}
			}
		}

		/// <summary>
		/// Derived controls override this to expose the panel that holds the buttons. While it
		/// returns null, Rescale does nothing and SelectedItem reads null.
		/// </summary>
		protected virtual TableLayoutPanel FlowLayoutPanel {
			get { return null; }
		}

        protected RoundedButton[] Buttons {
            get { return _buttons; }
        }

        /// <summary>
        /// tags needs at least as many entries as buttons, matched by index. Each call adds another
        /// Click handler to every button passed, then rescales so the buttons take the current
        /// scale.
        /// </summary>
        protected void ConfigureButtons(RoundedButton[] buttons, object[] tags) {
            _buttons = buttons;
            for (int i = 0; i < Buttons.Length; i++) {
                RoundedButton button = Buttons[i];
                button.Tag = tags[i];
                button.Click += new EventHandler(button_Click);
            }
            Rescale();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // When this event fires, Parent already holds the new value, so the old parent comes
            // from _parent and is unhooked before the new one is hooked.
            if (_parent != Parent) {
                if (_parent != null) {
                    HookParent(false);
                }
                _parent = Parent;
                if (_parent != null) {
                    HookParent(true);
                }
                RepositionInParent();
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Moving or resizing the control snaps it back to the centre while centring is on.
            RepositionInParent();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RepositionInParent();
        }

		protected override void OnControlAdded(ControlEventArgs e)
		{
 			base.OnControlAdded(e);
            // Rescaling on every added child lets a panel added after construction pick up the
            // current scale and button size.
            Rescale();
		}

        private void HookParent(bool hook) {
            if (hook) {
                _parent.Resize += new EventHandler(_parent_Resize);
            } else {
                // A new delegate for the same method on the same instance compares equal, so this
                // removes the handler added earlier.
                _parent.Resize -= new EventHandler(_parent_Resize);
            }
        }

		private void Rescale() {
			TableLayoutPanel panel = FlowLayoutPanel;
            if (panel != null) {
                // Each value below is a base size times _sizeScale. At 1.5, a 14pt button font
                // becomes 21pt, and the 23-pixel location and padding become 34 after truncation.
                float cornerRadius = 8.0f * _sizeScale;
                float titleFontSize = ButtonFontSize * _sizeScale;
                PointF shadowOffset = new PointF(1.5f * _sizeScale, 1.5f * _sizeScale);
                Point buttonLocation = new Point((int)(23.0f * _sizeScale), (int)(23.0f * _sizeScale));
                Size buttonSize = new Size((int)(_buttonSize.Width * _sizeScale), (int)(_buttonSize.Height * _sizeScale));
                float buttonCornerRadius = 20.0f * _sizeScale;
                Padding buttonPadding = new Padding((int)(23.0f * _sizeScale));
                float outerBorderWidth = 2.0f * _sizeScale;
                float innerFrameWidth = 7.0f * _sizeScale;
                float insideCornerRadiusScale = 12.0f * _sizeScale;
                float innerFrameCornerRadiusScale = 16.0f * _sizeScale;
				// Only buttons directly inside a PelbeTixButtonFrame on the panel are scaled;
				// buttons placed elsewhere keep their size.
				foreach (Control control in panel.Controls) {
                    if (control is PelbeTixButtonFrame) {
                        PelbeTixButtonFrame pelbeTixButtonFrame = (PelbeTixButtonFrame)control;
                        foreach (Control theControl in pelbeTixButtonFrame.Controls) {
                            if (theControl is RoundedButton) {
                                RoundedButton b = (RoundedButton)theControl;
                                b.CornerRadius = cornerRadius;
                                // Font is immutable, so a new Font with the scaled size replaces
                                // the old one and keeps its family, style and unit.
                                b.Font = new Font(b.Font.FontFamily, titleFontSize, b.Font.Style, b.Font.Unit);
                                b.ShadowOffset = shadowOffset;
                                b.Location = buttonLocation;
                                b.Size = buttonSize;
                            }
                        }
                        pelbeTixButtonFrame.CornerRadius = buttonCornerRadius;
                        pelbeTixButtonFrame.Padding = buttonPadding;
                        pelbeTixButtonFrame.OuterBorderWidth = outerBorderWidth;
                        pelbeTixButtonFrame.InnerFrameWidth = innerFrameWidth;
                        pelbeTixButtonFrame.InsideCornerRadius = insideCornerRadiusScale;
                        pelbeTixButtonFrame.InnerFrameCornerRadius = innerFrameCornerRadiusScale;
                    }
                }
            }
		}

        /// <summary>
        /// Skipped in the designer so designed positions are not moved, and skipped while no parent
        /// is known.
        /// </summary>
        private void RepositionInParent() {
            // Reposition in parent, if requested
            if (!DesignMode && _autoCentreInParent && _parent != null) {
                int parentWidth = _parent.Width;
                int parentHeight = _parent.Height;
                // Only the horizontal position is centred and Top is kept. A 150-pixel control in
                // a 400-pixel parent goes to Left 125, and an odd leftover rounds down.
                int l = (parentWidth - Width) / 2;
                int t = Top;
                Point location = new Point(l, t);
                // Setting Location raises OnLocationChanged, which calls back here. This check
                // ends that loop, because the second pass finds the control already in place.
                if (Location != location) {
                    Location = location;
                }
            }
        }

		private RoundedButton TargetButton(object targetType) {
			return TargetButton(FlowLayoutPanel, targetType);
		}

		/// <summary>
		/// Depth-first search: buttons are tested by Tag, and any other control is searched
		/// recursively. The first match stops the walk.
		/// </summary>
		private RoundedButton TargetButton(Control parent, object targetType) {
			RoundedButton b = null;
            foreach (Control control in parent.Controls) {
                RoundedButton rb = control as RoundedButton;
                if (rb != null) {
                    if (rb.Tag.Equals(targetType)) {
                        b = rb;
                        break;
                    }
                } else {
                    b = TargetButton(control, targetType);
                    if (b != null) {
                        break;
                    }
                }
            }
			return b;
		}

		private RoundedButton GetSelectedButton() {
			return GetSelectedButton(FlowLayoutPanel);
		}

		/// <summary>
		/// Buttons without a Tag are ignored even when Selected. Children are searched in Controls
		/// order, and the first hit wins.
		/// </summary>
		private RoundedButton GetSelectedButton(Control parent) {
			RoundedButton b = null;
            if (parent != null) {
                foreach (Control control in parent.Controls) {
                    RoundedButton rb = control as RoundedButton;
                    if (rb != null) {
                        if (rb.Tag != null && rb.Selected) {
                            b = rb;
                            break;
                        }
                    } else {
                        b = GetSelectedButton(control);
                        if (b != null) {
                            break;
                        }
                    }
                }
            }
            return b;
		}

		private RoundedButton SetSelectedButton(object targetType) {
			return SetSelectedButton(FlowLayoutPanel, targetType);
		}

		/// <summary>
		/// Unlike the lookups, this visits every button so the others get deselected. Buttons
		/// without a Tag are left as they are, and if several Tags match, all are selected and the
		/// last one found is returned.
		/// </summary>
		private RoundedButton SetSelectedButton(Control parent, object targetType) {
			RoundedButton selectedButton = null;
            if (parent != null) {
                foreach (Control control in parent.Controls) {
                    RoundedButton rb = control as RoundedButton;
                    if (rb != null) {
                        if (rb.Tag != null) {
                            if (rb.Tag.Equals(targetType)) {
                                selectedButton = rb;
                                rb.Selected = true;
                            }
                            else {
                                rb.Selected = false;
                            }
                        }
                    } else {
                        RoundedButton b = SetSelectedButton(control, targetType);
                        if (b != null) {
                            selectedButton = b;
                        }
                    }
                }
            }
            return selectedButton;
		}

		/// <summary>
		/// The null check makes raising with no subscribers a no-op.
		/// </summary>
		private void OnSelectedTargetChanged() {
			if (SelectedTargetChanged != null) {
				SelectedTargetChanged(this, EventArgs.Empty);
			}
		}

        private void _parent_Resize(object sender, EventArgs e) {
            RepositionInParent();
        }

		/// <summary>
		/// The click goes through SelectedItem, so clicking the button that is already selected
		/// raises no event.
		/// </summary>
		private void button_Click(object sender, EventArgs e) {
			SelectedItem = ((RoundedButton)sender).Tag;
		}
	}
}
