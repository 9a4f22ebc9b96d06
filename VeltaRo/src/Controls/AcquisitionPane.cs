/*
 * A WinForms user control that shows an acquisition screen: a counts gauge, a RadBar or a warm-up
 * bar, dose-rate readouts, status and percentage text, and a start button. Host code pushes values
 * in through properties. The dose-rate and caesium setters re-render through UpdateDoseRate and
 * UpdateCaesiumWarning, while the text and enabled setters write straight to child controls. With
 * AutoCentreInParent on, the pane hooks its parent's Resize event and recentres after parent,
 * location and size changes. Clicks on the button and on the background panel are raised as
 * StartButtonClick and BackgroundClick, the latter carrying grid-square coordinates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VeltaRo.Controls
{
	public class AcquisitionPane : UserControl
	{
		[Description("Occurs when the Start button is clicked"), Category("Action")]
		public event EventHandler StartButtonClick;

		public event EventHandler<BackgroundClickEventArgs> BackgroundClick;

		#region Private data

		/// <summary>
		/// Both formats are read by UpdateDoseRate. "f2" is fixed-point with two decimals, so 1.234
		/// displays as "1.23".
		/// </summary>
		string _doseRateFormat = "f2";
		string _liveDoseRateFormat = "f2";
		double _doseRate;
		double _liveDoseRate;
		/// <summary>
		/// Starts true to match the white ForeColor the designer gives labelDoseRate, so the first
		/// real change is to false, which greys the label.
		/// </summary>
		bool _doseRateProminent = true;
		bool _caesiumWarning;
		bool _autoCentreInParent;
		System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the parent whose Resize event is currently hooked. It is kept apart from Parent so
		/// that OnParentChanged can still reach the old parent to unhook it.
		/// </summary>
		Control _parent;
		#endregion
		#region Controls

		Gauge gaugeCounts;
		RadBar radBar1;
		RoundedPanel panelDoseRate;
		ShadowedLabel labelDoseRateCaption;
		ShadowedLabel labelDoseRate;
		RoundedButton buttonStart;
		Label labelStatus;
		RoundedPanel roundedPanel1;
		Panel panel1;
		PictureBox pictureBox1;
		Label labelDoseRateUnits;
		ProgressBarEx progressBarWarmUp;
		IsotopeIndicator isotopeIndicator;
		Label label1;
		RoundedPanel roundedPanel2;
		ShadowedLabel shadowedLabel2;
		ShadowedLabel labelLiveDoseRate;
		Label labelComplete;
		#endregion

		#region Constructor

		/// <summary>
		/// Builds the acquisition panel, then overwrites the designer's placeholder label text and
		/// isotope state with the current field values.
		/// </summary>
		public AcquisitionPane()
		{
			SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
			DoubleBuffered = true;

			InitializeComponent();

			// These two calls need the child controls, so they must come after
			// InitializeComponent.
			UpdateDoseRate();
			UpdateCaesiumWarning();
		}

		#endregion

		#region Public properties

		[Description("If true, the control positions itself in the centre of its parent"), Category("Layout")]
		public bool AutoCentreInParent
		{
			get { return _autoCentreInParent; }
			set
			{
				// Setting the same value again does not trigger a recentre.
				if (AutoCentreInParent != value)
				{
					_autoCentreInParent = value;
					RepositionInParent();
				}
			}
		}

		[Browsable(false)]
		public double DoseRate
		{
			get { return _doseRate; }
			set
			{
				// The comparison is exact, so any difference in the double reformats the label.
				// Because NaN != NaN is true, assigning NaN reformats every time.
				if (DoseRate != value)
				{
					_doseRate = value;
					UpdateDoseRate();
				}
			}
		}

		[Browsable(false)]
		public double LiveDoseRate
		{
			get { return _liveDoseRate; }
			set
			{
				if (LiveDoseRate != value)
				{
					_liveDoseRate = value;
					UpdateDoseRate();
				}
			}
		}

		/// <summary>
		/// No field backs this property; it reads and writes the label's own Visible flag.
		/// </summary>
		[Browsable(false)]
		public bool DoseRateVisible
		{
			get { return labelDoseRate.Visible; }
			set { labelDoseRate.Visible = value; }
		}

		[Browsable(false)]
		public bool DoseRateProminent
		{
			get { return _doseRateProminent; }
			set
			{
				// Only a real change recolours the label; setting the same value again does
				// nothing.
				if (value != _doseRateProminent)
				{
					_doseRateProminent = value;
					if (_doseRateProminent)
						labelDoseRate.ForeColor = Color.FromArgb(255, 255, 255, 255);
					else
						labelDoseRate.ForeColor = Color.FromArgb(255, 152, 152, 152);
				}
			}
		}

		[Browsable(false)]
		public bool LiveDoseRateVisible
		{
			get { return labelLiveDoseRate.Visible; }
			set { labelLiveDoseRate.Visible = value; }
		}

		[Category("Appearance")]
		[Description("The status message text at the top-left of the RadBar")]
		public string StatusText
		{
			get { return labelStatus.Text; }
			set 
			{ 
				// Assigning identical text is skipped, so the label is not touched for repeats.
				if (StatusText != value)
					labelStatus.Text = value; 
			}
		}

		[Category("Appearance")]
		[Description("The % message text at the top-middle of the RadBar")]
		public string PercentageText
		{
			get { return labelComplete.Text; }
			set
			{
				if (PercentageText != value)
					labelComplete.Text = value;
			}
		}

		[Category("Appearance")]
		[Description("The text on the button")]
		public string ButtonText
		{
			get { return buttonStart.Text; }
			set
			{
				if (ButtonText != value)
					buttonStart.Text = value;
			}
		}

		[Category("Behavior")]
		[Description("Whether the button is enabled")]
		public bool ButtonEnabled
		{
			get { return buttonStart.Enabled; }
			set
			{
				if (ButtonEnabled != value)
				{
					buttonStart.Enabled = value;
					// The whole pane is repainted so that any drawing that depends on the button
					// state updates as well.
					Invalidate();
				}
			}
		}

		[Description("Whether to show a caesium warning"), Category("Behavior")]
		public bool CaesiumWarning
		{
			get { return _caesiumWarning; }
			set
			{
				if (CaesiumWarning != value)
				{
					_caesiumWarning = value;
					UpdateCaesiumWarning();
				}
			}
		}

		/// <summary>
		/// Callers get the child controls themselves and configure them directly, not through this
		/// pane.
		/// </summary>
		public RadBar RadBar { get { return radBar1; } }
		public Gauge Gauge { get { return gaugeCounts; } }

		// whether we take the displayed dose rate from Live Dose Rate (true) or RadBar Dose Rate (false)
		public bool LiveMode { get; set; }
		#endregion

		#region Public methods

		/// <summary>
		/// Shows either the warm-up bar or the RadBar, never both at once.
		/// </summary>
		public void ShowWarmUpProgress(bool showWarmUp, int warmUpTimeS, int connectedTimeS)
		{
			// Maximum is set before Value so that Value is checked against the new limit rather
			// than the old one.
			progressBarWarmUp.Maximum = warmUpTimeS;
			// Value is capped at the warm-up time, so connecting for longer leaves the bar full.
			// For example, warmUpTimeS = 60 and connectedTimeS = 75 give Value = 60.
			progressBarWarmUp.Value = Math.Min(connectedTimeS, warmUpTimeS);

			RadBar.Visible = !showWarmUp;
			progressBarWarmUp.Visible = showWarmUp;
		}

		#endregion

		#region Overrides
		/// <summary>
		/// The old parent is unhooked before _parent is replaced, so a resize of a former parent no
		/// longer moves this control.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			// parent has changed
			if (_parent != this.Parent)
			{
				// unhook old events
				if (_parent != null)
					HookParent(false);

				_parent = this.Parent;

				// hook new events
				if (_parent != null)
					HookParent(true);
				// Recentres at once, because the new parent may differ in size from the old one.
				RepositionInParent();
			}
		}
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);

			// When auto-centring is on, any move of the pane, including one made by host code, is
			// snapped back to the centre.
			RepositionInParent();
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// A size change shifts the centred position, so it is recomputed here.
			RepositionInParent();
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Removing with a fresh delegate still detaches the handler, because delegates compare
		/// equal by target and method.
		/// </summary>
		void HookParent(bool hook)
		{
			if (hook)
				_parent.Resize += new EventHandler(_parent_Resize);
			else
				_parent.Resize -= new EventHandler(_parent_Resize);
		}

		/// <summary>
		/// In LiveMode only the live label is written and labelDoseRate keeps its last text.
		/// Otherwise the live label is blanked. Changing LiveMode alone does not refresh either
		/// label; that waits for the next DoseRate or LiveDoseRate change.
		/// </summary>
		void UpdateDoseRate()
		{
			if (LiveMode)
			{
				var liveDoseRateStr = _liveDoseRate.ToString(_liveDoseRateFormat);
				labelLiveDoseRate.Text = liveDoseRateStr;
			}
			else
			{
				var doseRateStr = _doseRate.ToString(_doseRateFormat);
				labelDoseRate.Text = doseRateStr;
				labelLiveDoseRate.Text = "";
			}
		}
		/// <summary>
		/// The indicator's designer default is false, which matches the initial field value.
		/// </summary>
		void UpdateCaesiumWarning()
		{
			isotopeIndicator.IsotopeWarning = _caesiumWarning;
		}

		/// <summary>
		/// Centres the pane using integer division. A parent 800 wide holding this 559-wide pane
		/// gives x = (800 - 559) / 2 = 120. A parent smaller than the pane gives a negative offset.
		/// </summary>
		void RepositionInParent()
		{
			if (!this.DesignMode)
				if (_autoCentreInParent)
					if (_parent != null)
					{
						var parentWidth = _parent.Width;
						var parentHeight = _parent.Height;
						var newLocation = new Point((parentWidth - this.Width) / 2, (parentHeight - this.Height) / 2);
						// Setting Location raises OnLocationChanged, which calls back into this
						// method. This check ends that loop once the pane is centred.
						if (this.Location != newLocation)
							Location = newLocation;
					}
			// if we're not autocentring, do nothing
		}
		/// <summary>
		/// The grid square is worked out from the cursor position when the click is handled, scaled
		/// by the tile size of the background image. With a 20x20 tile, a click at (45, 70) reports
		/// square (2, 3).
		/// </summary>
		void HandleBackgroundClick()
		{
			// Cursor.Position is in screen coordinates and is read when the handler runs.
			// Converting it to roundedPanel1 client coordinates makes (0, 0) the panel's top-left
			// corner.
			var clickPosition = roundedPanel1.PointToClient(Cursor.Position);
			var squareSize = roundedPanel1.BackgroundImage.Size;

			var squareX = clickPosition.X / squareSize.Width;
			var squareY = clickPosition.Y / squareSize.Height;

			OnBackgroundClick(squareX, squareY);
		}
		void OnBackgroundClick(int squareX, int squareY)
		{
			// The event arguments are only created when at least one handler is subscribed.
			if (BackgroundClick != null)
				BackgroundClick(this, new BackgroundClickEventArgs(squareX, squareY));
		}
		void OnStartButtonClick()
		{
			if (StartButtonClick != null)
				StartButtonClick(this, EventArgs.Empty);
		}
		#endregion

		#region Event handlers

		void buttonStart_Click(object sender, EventArgs e)
		{
			OnStartButtonClick();
		}
		void _parent_Resize(object sender, EventArgs e)
		{
			RepositionInParent();
		}
		void roundedPanel1_Click(object sender, EventArgs e)
		{
			HandleBackgroundClick();
		}
		#endregion

		#region Dispose implementations

		/// <summary>
		/// The components container is disposed only on an explicit Dispose, not from a finalizer.
		/// The base call then disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Generated code

		/// <summary>
		/// roundedPanel1 holds every visible child, and its grid_square background image sets the
		/// tile size used by HandleBackgroundClick. progressBarWarmUp, at (3, 374) and 547x50, sits
		/// inside radBar1's area, at (3, 362) and 547x94. That overlap is why ShowWarmUpProgress
		/// makes only one of them visible.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcquisitionPane));
			this.roundedPanel1 = new RoundedPanel();
			this.labelComplete = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.isotopeIndicator = new IsotopeIndicator();
			this.progressBarWarmUp = new ProgressBarEx();
			this.labelDoseRateUnits = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonStart = new RoundedButton();
			this.roundedPanel2 = new RoundedPanel();
			this.shadowedLabel2 = new ShadowedLabel();
			this.labelLiveDoseRate = new ShadowedLabel();
			this.panelDoseRate = new RoundedPanel();
			this.labelDoseRateCaption = new ShadowedLabel();
			this.labelDoseRate = new ShadowedLabel();
			this.labelStatus = new System.Windows.Forms.Label();
			this.gaugeCounts = new Gauge();
			this.radBar1 = new RadBar();
			this.roundedPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel1.SuspendLayout();
			this.roundedPanel2.SuspendLayout();
			this.panelDoseRate.SuspendLayout();
			this.SuspendLayout();
			// 
			// roundedPanel1
			// 
			this.roundedPanel1.BackgroundBrush = null;
			this.roundedPanel1.BackgroundImage = global::VeltaRo.Properties.Resources.grid_square;
			this.roundedPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
			this.roundedPanel1.BorderWidth = 1F;
			this.roundedPanel1.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.roundedPanel1.Controls.Add(this.labelComplete);
			this.roundedPanel1.Controls.Add(this.label1);
			this.roundedPanel1.Controls.Add(this.isotopeIndicator);
			this.roundedPanel1.Controls.Add(this.progressBarWarmUp);
			this.roundedPanel1.Controls.Add(this.labelDoseRateUnits);
			this.roundedPanel1.Controls.Add(this.pictureBox1);
			this.roundedPanel1.Controls.Add(this.panel1);
			this.roundedPanel1.Controls.Add(this.roundedPanel2);
			this.roundedPanel1.Controls.Add(this.panelDoseRate);
			this.roundedPanel1.Controls.Add(this.labelStatus);
			this.roundedPanel1.Controls.Add(this.gaugeCounts);
			this.roundedPanel1.Controls.Add(this.radBar1);
			this.roundedPanel1.CornerRadius = 8F;
			this.roundedPanel1.HighLightAngle = 0F;
			this.roundedPanel1.HighLightOpacity = 96;
			this.roundedPanel1.HighLightWidth = 0F;
			this.roundedPanel1.Location = new System.Drawing.Point(3, 3);
			this.roundedPanel1.Name = "roundedPanel1";
			this.roundedPanel1.RoundedBackColor = System.Drawing.Color.Empty;
			this.roundedPanel1.RoundedBorderStyle = System.Windows.Forms.BorderStyle.None;
			this.roundedPanel1.Size = new System.Drawing.Size(553, 578);
			this.roundedPanel1.TabIndex = 23;
			this.roundedPanel1.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(48)))), ((int)(((byte)(51)))));
			this.roundedPanel1.Click += new System.EventHandler(this.roundedPanel1_Click);
			// 
			// labelComplete
			// 
			this.labelComplete.AutoSize = true;
			this.labelComplete.BackColor = System.Drawing.Color.Transparent;
			this.labelComplete.Font = new System.Drawing.Font("Arial", 21F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelComplete.ForeColor = System.Drawing.Color.White;
			this.labelComplete.Location = new System.Drawing.Point(224, 328);
			this.labelComplete.MaximumSize = new System.Drawing.Size(100, 24);
			this.labelComplete.MinimumSize = new System.Drawing.Size(100, 24);
			this.labelComplete.Name = "labelComplete";
			this.labelComplete.Size = new System.Drawing.Size(100, 24);
			this.labelComplete.TabIndex = 28;
			this.labelComplete.Text = "100%";
			this.labelComplete.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Gainsboro;
			this.label1.Location = new System.Drawing.Point(20, 84);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 23);
			this.label1.TabIndex = 27;
			this.label1.Text = "µSv/h";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// isotopeIndicator
			// 
			this.isotopeIndicator.AutoSize = true;
			this.isotopeIndicator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.isotopeIndicator.BackColor = System.Drawing.Color.Transparent;
			this.isotopeIndicator.IsotopeText = "Cs";
			this.isotopeIndicator.IsotopeWarning = false;
			this.isotopeIndicator.Location = new System.Drawing.Point(445, 472);
			this.isotopeIndicator.Name = "isotopeIndicator";
			this.isotopeIndicator.Size = new System.Drawing.Size(90, 66);
			this.isotopeIndicator.SizeScale = 1F;
			this.isotopeIndicator.TabIndex = 27;
			// 
			// progressBarWarmUp
			// 
			this.progressBarWarmUp.Location = new System.Drawing.Point(3, 374);
			this.progressBarWarmUp.Name = "progressBarWarmUp";
			this.progressBarWarmUp.Size = new System.Drawing.Size(547, 50);
			this.progressBarWarmUp.Step = 1;
			this.progressBarWarmUp.TabIndex = 26;
			this.progressBarWarmUp.Value = 30;
			// 
			// labelDoseRateUnits
			// 
			this.labelDoseRateUnits.BackColor = System.Drawing.Color.Transparent;
			this.labelDoseRateUnits.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelDoseRateUnits.ForeColor = System.Drawing.Color.Gainsboro;
			this.labelDoseRateUnits.Location = new System.Drawing.Point(9, 549);
			this.labelDoseRateUnits.Name = "labelDoseRateUnits";
			this.labelDoseRateUnits.Size = new System.Drawing.Size(109, 23);
			this.labelDoseRateUnits.TabIndex = 25;
			this.labelDoseRateUnits.Text = "µSv/h";
			this.labelDoseRateUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::VeltaRo.Properties.Resources.RadBar_Logo___light;
			this.pictureBox1.Location = new System.Drawing.Point(470, 331);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(80, 25);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 24;
			this.pictureBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.BackgroundImage = global::VeltaRo.Properties.Resources.Button_behind;
			this.panel1.Controls.Add(this.buttonStart);
			this.panel1.Location = new System.Drawing.Point(129, 472);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(296, 92);
			this.panel1.TabIndex = 23;
			// 
			// buttonStart
			// 
			this.buttonStart.AutoCentreInParent = false;
			this.buttonStart.BackColor = System.Drawing.Color.Transparent;
			this.buttonStart.BackgroundBrush = null;
			this.buttonStart.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(204)))), ((int)(((byte)(245)))));
			this.buttonStart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.buttonStart.BorderWidth = 1F;
			this.buttonStart.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(137)))));
			this.buttonStart.CornerBottomLeft = true;
			this.buttonStart.CornerBottomRight = true;
			this.buttonStart.CornerRadius = 12F;
			this.buttonStart.CornerTopLeft = true;
			this.buttonStart.CornerTopRight = true;
			this.buttonStart.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonStart.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.buttonStart.ForeColor = System.Drawing.Color.White;
			this.buttonStart.HighLightAngle = 90F;
			this.buttonStart.HighLightOpacity = 32;
			this.buttonStart.HighLightWidth = 1.5F;
			this.buttonStart.Image = null;
			this.buttonStart.ImageMargin = 10F;
			this.buttonStart.IsDefault = false;
			this.buttonStart.Location = new System.Drawing.Point(17, 6);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Selected = false;
			this.buttonStart.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(107)))), ((int)(((byte)(233)))));
			this.buttonStart.SelectedForeColor = System.Drawing.Color.White;
			this.buttonStart.SelectedImage = null;
			this.buttonStart.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.buttonStart.SelectedTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(143)))), ((int)(((byte)(247)))));
			this.buttonStart.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.buttonStart.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("buttonStart.ShadowOffset")));
			this.buttonStart.ShowButtonFlare = true;
			this.buttonStart.ShowButtonTextShift = false;
			this.buttonStart.Size = new System.Drawing.Size(262, 70);
			this.buttonStart.TabIndex = 20;
			this.buttonStart.Text = "START";
			this.buttonStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.buttonStart.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(194)))), ((int)(((byte)(249)))));
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// roundedPanel2
			// 
			this.roundedPanel2.BackColor = System.Drawing.Color.Transparent;
			this.roundedPanel2.BackgroundBrush = null;
			this.roundedPanel2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
			this.roundedPanel2.BorderWidth = 1F;
			this.roundedPanel2.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
			this.roundedPanel2.Controls.Add(this.shadowedLabel2);
			this.roundedPanel2.Controls.Add(this.labelLiveDoseRate);
			this.roundedPanel2.HighLightAngle = 90F;
			this.roundedPanel2.HighLightOpacity = 96;
			this.roundedPanel2.HighLightWidth = 1.5F;
			this.roundedPanel2.Location = new System.Drawing.Point(9, 15);
			this.roundedPanel2.Name = "roundedPanel2";
			this.roundedPanel2.RoundedBackColor = System.Drawing.Color.Empty;
			this.roundedPanel2.RoundedBorderStyle = System.Windows.Forms.BorderStyle.None;
			this.roundedPanel2.Size = new System.Drawing.Size(109, 66);
			this.roundedPanel2.TabIndex = 14;
			this.roundedPanel2.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
			// 
			// shadowedLabel2
			// 
			this.shadowedLabel2.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.shadowedLabel2.ForeColor = System.Drawing.Color.DarkGray;
			this.shadowedLabel2.Location = new System.Drawing.Point(2, 43);
			this.shadowedLabel2.Name = "shadowedLabel2";
			this.shadowedLabel2.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.shadowedLabel2.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("shadowedLabel2.ShadowOffset")));
			this.shadowedLabel2.Size = new System.Drawing.Size(106, 21);
			this.shadowedLabel2.TabIndex = 14;
			this.shadowedLabel2.Text = "LIVE DOSE RATE";
			this.shadowedLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelLiveDoseRate
			// 
			this.labelLiveDoseRate.AutoFitText = true;
			this.labelLiveDoseRate.Font = new System.Drawing.Font("Arial", 46F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelLiveDoseRate.ForeColor = System.Drawing.Color.White;
			this.labelLiveDoseRate.Location = new System.Drawing.Point(6, 0);
			this.labelLiveDoseRate.Margin = new System.Windows.Forms.Padding(0);
			this.labelLiveDoseRate.Name = "labelLiveDoseRate";
			this.labelLiveDoseRate.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelLiveDoseRate.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("labelLiveDoseRate.ShadowOffset")));
			this.labelLiveDoseRate.Size = new System.Drawing.Size(94, 55);
			this.labelLiveDoseRate.TabIndex = 15;
			this.labelLiveDoseRate.Text = "0.01";
			this.labelLiveDoseRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelDoseRate
			// 
			this.panelDoseRate.BackColor = System.Drawing.Color.Transparent;
			this.panelDoseRate.BackgroundBrush = null;
			this.panelDoseRate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(138)))), ((int)(((byte)(156)))));
			this.panelDoseRate.BorderWidth = 1F;
			this.panelDoseRate.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
			this.panelDoseRate.Controls.Add(this.labelDoseRateCaption);
			this.panelDoseRate.Controls.Add(this.labelDoseRate);
			this.panelDoseRate.HighLightAngle = 90F;
			this.panelDoseRate.HighLightOpacity = 96;
			this.panelDoseRate.HighLightWidth = 1.5F;
			this.panelDoseRate.Location = new System.Drawing.Point(9, 472);
			this.panelDoseRate.Name = "panelDoseRate";
			this.panelDoseRate.RoundedBackColor = System.Drawing.Color.Empty;
			this.panelDoseRate.RoundedBorderStyle = System.Windows.Forms.BorderStyle.None;
			this.panelDoseRate.Size = new System.Drawing.Size(109, 74);
			this.panelDoseRate.TabIndex = 14;
			this.panelDoseRate.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(95)))), ((int)(((byte)(95)))));
			// 
			// labelDoseRateCaption
			// 
			this.labelDoseRateCaption.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelDoseRateCaption.ForeColor = System.Drawing.Color.DarkGray;
			this.labelDoseRateCaption.Location = new System.Drawing.Point(-2, 42);
			this.labelDoseRateCaption.Name = "labelDoseRateCaption";
			this.labelDoseRateCaption.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.labelDoseRateCaption.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("labelDoseRateCaption.ShadowOffset")));
			this.labelDoseRateCaption.Size = new System.Drawing.Size(114, 29);
			this.labelDoseRateCaption.TabIndex = 14;
			this.labelDoseRateCaption.Text = "RADBAR DOSE RATE";
			this.labelDoseRateCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelDoseRate
			// 
			this.labelDoseRate.AutoFitText = true;
			this.labelDoseRate.Font = new System.Drawing.Font("Arial", 46F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelDoseRate.ForeColor = System.Drawing.Color.White;
			this.labelDoseRate.Location = new System.Drawing.Point(5, -2);
			this.labelDoseRate.Margin = new System.Windows.Forms.Padding(0);
			this.labelDoseRate.Name = "labelDoseRate";
			this.labelDoseRate.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelDoseRate.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("labelDoseRate.ShadowOffset")));
			this.labelDoseRate.Size = new System.Drawing.Size(96, 55);
			this.labelDoseRate.TabIndex = 15;
			this.labelDoseRate.Text = "0.00";
			this.labelDoseRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = true;
			this.labelStatus.BackColor = System.Drawing.Color.Transparent;
			this.labelStatus.Font = new System.Drawing.Font("Arial", 21F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelStatus.ForeColor = System.Drawing.Color.White;
			this.labelStatus.Location = new System.Drawing.Point(12, 328);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(106, 24);
			this.labelStatus.TabIndex = 21;
			this.labelStatus.Text = "Complete";
			// 
			// gaugeCounts
			// 
			this.gaugeCounts.BackColor = System.Drawing.Color.Transparent;
			this.gaugeCounts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.gaugeCounts.Counts = 0D;
			this.gaugeCounts.CountsVisible = true;
			this.gaugeCounts.FirstMajorMarkerAt = 0;
			this.gaugeCounts.Font = new System.Drawing.Font("Arial", 44F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.gaugeCounts.ForeColor = System.Drawing.Color.White;
			this.gaugeCounts.GaugeMax = 2D;
			this.gaugeCounts.GaugeMin = 0D;
			this.gaugeCounts.GaugeScale = 1000D;
			this.gaugeCounts.GaugeStartAngle = 5F;
			this.gaugeCounts.GaugeSweepAngle = 170F;
			this.gaugeCounts.GaugeTheme = VeltaRo.Controls.Gauge.GaugeThemes.Strong;
			this.gaugeCounts.Location = new System.Drawing.Point(49, 3);
			this.gaugeCounts.MajorMarkerColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.gaugeCounts.MajorMarkerEvery = 3;
			this.gaugeCounts.MajorMarkerFont = new System.Drawing.Font("Arial", 27F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.gaugeCounts.MajorMarkerFormat = "f1";
			this.gaugeCounts.MajorMarkerTextColor = System.Drawing.Color.White;
			this.gaugeCounts.MarkerCount = 7;
			this.gaugeCounts.MinorMarkerColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.gaugeCounts.MinorMarkerFont = new System.Drawing.Font("Arial", 19F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.gaugeCounts.MinorMarkerFormat = "f1";
			this.gaugeCounts.MinorMarkerTextColor = System.Drawing.Color.White;
			this.gaugeCounts.Name = "gaugeCounts";
			this.gaugeCounts.PointerColor = System.Drawing.Color.White;
			this.gaugeCounts.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("gaugeCounts.ShadowOffset")));
			this.gaugeCounts.ShowPointerShadow = true;
			this.gaugeCounts.Size = new System.Drawing.Size(452, 322);
			this.gaugeCounts.TabIndex = 0;
			this.gaugeCounts.Text = "gauge1";
			// 
			// radBar1
			// 
			this.radBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
			this.radBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.radBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.radBar1.ForeColor = System.Drawing.Color.White;
			this.radBar1.HighLightBandCount = 4;
			this.radBar1.HighLightLineColor = System.Drawing.Color.Gray;
			this.radBar1.HighLightLineDashPattern = new float[] {
        3F,
        3F};
			this.radBar1.HighLightLineWidth = 1F;
			this.radBar1.HighLightStartBand = 66;
			this.radBar1.HighLightText = "Cesium";
			this.radBar1.Location = new System.Drawing.Point(3, 362);
			this.radBar1.Name = "radBar1";
			this.radBar1.RadBarTheme = VeltaRo.Controls.RadBar.RadBarThemes.Pale;
			this.radBar1.Size = new System.Drawing.Size(547, 94);
			this.radBar1.TabIndex = 1;
			this.radBar1.Text = "radBar1";
			this.radBar1.ThreatBandCount = 0;
			this.radBar1.ThreatBandsBackColor = System.Drawing.Color.Gainsboro;
			// 
			// AcquisitionPane
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.roundedPanel1);
			this.Name = "AcquisitionPane";
			this.Size = new System.Drawing.Size(559, 584);
			this.roundedPanel1.ResumeLayout(false);
			this.roundedPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.roundedPanel2.ResumeLayout(false);
			this.panelDoseRate.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
