namespace VeltaRo.Controls
{
	partial class TargetTypeSelector
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TargetTypeSelector));
        this.flowLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.pelbeTixButtonFrame1 = new PelbeTixButtonFrame();
        this.buttonLaboratory = new RoundedButton();
        this.pelbeTixButtonFrame2 = new PelbeTixButtonFrame();
        this.buttonEnvironment = new RoundedButton();
        this.pelbeTixButtonFrame4 = new PelbeTixButtonFrame();
        this.buttonSoil = new RoundedButton();
        this.flowLayoutPanel.SuspendLayout();
        this.pelbeTixButtonFrame1.SuspendLayout();
        this.pelbeTixButtonFrame2.SuspendLayout();
        this.pelbeTixButtonFrame4.SuspendLayout();
        this.SuspendLayout();
        //
        // flowLayoutPanel
        //
        this.flowLayoutPanel.AutoSize = true;
        this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.flowLayoutPanel.ColumnCount = 4;
        this.flowLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.flowLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.flowLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.flowLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
        this.flowLayoutPanel.Controls.Add(this.pelbeTixButtonFrame1, 2, 0);
        this.flowLayoutPanel.Controls.Add(this.pelbeTixButtonFrame2, 0, 0);
        this.flowLayoutPanel.Controls.Add(this.pelbeTixButtonFrame4, 1, 1);
        this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.flowLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
        this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.flowLayoutPanel.Name = "flowLayoutPanel";
        this.flowLayoutPanel.RowCount = 2;
        this.flowLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.flowLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.flowLayoutPanel.Size = new System.Drawing.Size(404, 180);
        this.flowLayoutPanel.TabIndex = 10;
        //
        // pelbeTixButtonFrame1
        //
        this.pelbeTixButtonFrame1.AutoSize = true;
        this.pelbeTixButtonFrame1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.pelbeTixButtonFrame1.BackgroundBrush = null;
        this.pelbeTixButtonFrame1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(96)))), ((int)(((byte)(130)))));
        this.pelbeTixButtonFrame1.BorderWidth = 0F;
        this.pelbeTixButtonFrame1.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
        this.flowLayoutPanel.SetColumnSpan(this.pelbeTixButtonFrame1, 2);
        this.pelbeTixButtonFrame1.Controls.Add(this.buttonLaboratory);
        this.pelbeTixButtonFrame1.CornerRadius = 20F;
        this.pelbeTixButtonFrame1.HighLightAngle = 0F;
        this.pelbeTixButtonFrame1.HighLightOpacity = ((byte)(96));
        this.pelbeTixButtonFrame1.HighLightWidth = 0F;
        this.pelbeTixButtonFrame1.Location = new System.Drawing.Point(202, 0);
        this.pelbeTixButtonFrame1.Margin = new System.Windows.Forms.Padding(0);
        this.pelbeTixButtonFrame1.Name = "pelbeTixButtonFrame1";
        this.pelbeTixButtonFrame1.Padding = new System.Windows.Forms.Padding(23);
        this.pelbeTixButtonFrame1.RoundedBackColor = System.Drawing.Color.Empty;
        this.pelbeTixButtonFrame1.RoundedBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pelbeTixButtonFrame1.Size = new System.Drawing.Size(201, 90);
        this.pelbeTixButtonFrame1.TabIndex = 9;
        this.pelbeTixButtonFrame1.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
        //
        // buttonLaboratory
        //
        this.buttonLaboratory.AutoCentreInParent = false;
        this.buttonLaboratory.BackgroundBrush = null;
        this.buttonLaboratory.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(204)))), ((int)(((byte)(245)))));
        this.buttonLaboratory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.buttonLaboratory.BorderWidth = 0.25F;
        this.buttonLaboratory.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(137)))));
        this.buttonLaboratory.CornerBottomLeft = true;
        this.buttonLaboratory.CornerBottomRight = true;
        this.buttonLaboratory.CornerRadius = 8F;
        this.buttonLaboratory.CornerTopLeft = true;
        this.buttonLaboratory.CornerTopRight = true;
        this.buttonLaboratory.DialogResult = System.Windows.Forms.DialogResult.None;
        this.buttonLaboratory.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        this.buttonLaboratory.ForeColor = System.Drawing.Color.White;
        this.buttonLaboratory.HighLightAngle = 0F;
        this.buttonLaboratory.HighLightOpacity = ((byte)(96));
        this.buttonLaboratory.HighLightWidth = 0F;
        this.buttonLaboratory.Image = null;
        this.buttonLaboratory.ImageMargin = 10F;
        this.buttonLaboratory.IsDefault = false;
        this.buttonLaboratory.Location = new System.Drawing.Point(23, 23);
        this.buttonLaboratory.Margin = new System.Windows.Forms.Padding(0);
        this.buttonLaboratory.Name = "buttonLaboratory";
        this.buttonLaboratory.Selected = false;
        this.buttonLaboratory.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.buttonLaboratory.SelectedForeColor = System.Drawing.Color.Black;
        this.buttonLaboratory.SelectedImage = null;
        this.buttonLaboratory.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.buttonLaboratory.SelectedTopColor = System.Drawing.Color.PaleTurquoise;
        this.buttonLaboratory.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.buttonLaboratory.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("buttonLaboratory.ShadowOffset")));
        this.buttonLaboratory.ShowButtonFlare = true;
        this.buttonLaboratory.ShowButtonTextShift = false;
        this.buttonLaboratory.Size = new System.Drawing.Size(155, 44);
        this.buttonLaboratory.TabIndex = 7;
        this.buttonLaboratory.Text = "RADIATION SOURCE";
        this.buttonLaboratory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.buttonLaboratory.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(204)))), ((int)(((byte)(245)))));
        //
        // pelbeTixButtonFrame2
        //
        this.pelbeTixButtonFrame2.AutoSize = true;
        this.pelbeTixButtonFrame2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.pelbeTixButtonFrame2.BackgroundBrush = null;
        this.pelbeTixButtonFrame2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(96)))), ((int)(((byte)(130)))));
        this.pelbeTixButtonFrame2.BorderWidth = 0F;
        this.pelbeTixButtonFrame2.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
        this.flowLayoutPanel.SetColumnSpan(this.pelbeTixButtonFrame2, 2);
        this.pelbeTixButtonFrame2.Controls.Add(this.buttonEnvironment);
        this.pelbeTixButtonFrame2.CornerRadius = 20F;
        this.pelbeTixButtonFrame2.HighLightAngle = 0F;
        this.pelbeTixButtonFrame2.HighLightOpacity = ((byte)(96));
        this.pelbeTixButtonFrame2.HighLightWidth = 0F;
        this.pelbeTixButtonFrame2.Location = new System.Drawing.Point(0, 0);
        this.pelbeTixButtonFrame2.Margin = new System.Windows.Forms.Padding(0);
        this.pelbeTixButtonFrame2.Name = "pelbeTixButtonFrame2";
        this.pelbeTixButtonFrame2.Padding = new System.Windows.Forms.Padding(23);
        this.pelbeTixButtonFrame2.RoundedBackColor = System.Drawing.Color.Empty;
        this.pelbeTixButtonFrame2.RoundedBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pelbeTixButtonFrame2.Size = new System.Drawing.Size(201, 90);
        this.pelbeTixButtonFrame2.TabIndex = 10;
        this.pelbeTixButtonFrame2.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
        //
        // buttonEnvironment
        //
        this.buttonEnvironment.AutoCentreInParent = false;
        this.buttonEnvironment.BackgroundBrush = null;
        this.buttonEnvironment.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(204)))), ((int)(((byte)(245)))));
        this.buttonEnvironment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.buttonEnvironment.BorderWidth = 0.25F;
        this.buttonEnvironment.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(137)))));
        this.buttonEnvironment.CornerBottomLeft = true;
        this.buttonEnvironment.CornerBottomRight = true;
        this.buttonEnvironment.CornerRadius = 8F;
        this.buttonEnvironment.CornerTopLeft = true;
        this.buttonEnvironment.CornerTopRight = true;
        this.buttonEnvironment.DialogResult = System.Windows.Forms.DialogResult.None;
        this.buttonEnvironment.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        this.buttonEnvironment.ForeColor = System.Drawing.Color.White;
        this.buttonEnvironment.HighLightAngle = 0F;
        this.buttonEnvironment.HighLightOpacity = ((byte)(96));
        this.buttonEnvironment.HighLightWidth = 0F;
        this.buttonEnvironment.Image = null;
        this.buttonEnvironment.ImageMargin = 10F;
        this.buttonEnvironment.IsDefault = false;
        this.buttonEnvironment.Location = new System.Drawing.Point(23, 23);
        this.buttonEnvironment.Margin = new System.Windows.Forms.Padding(0);
        this.buttonEnvironment.Name = "buttonEnvironment";
        this.buttonEnvironment.Selected = false;
        this.buttonEnvironment.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.buttonEnvironment.SelectedForeColor = System.Drawing.Color.Black;
        this.buttonEnvironment.SelectedImage = null;
        this.buttonEnvironment.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.buttonEnvironment.SelectedTopColor = System.Drawing.Color.PaleTurquoise;
        this.buttonEnvironment.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.buttonEnvironment.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("buttonEnvironment.ShadowOffset")));
        this.buttonEnvironment.ShowButtonFlare = true;
        this.buttonEnvironment.ShowButtonTextShift = false;
        this.buttonEnvironment.Size = new System.Drawing.Size(155, 44);
        this.buttonEnvironment.TabIndex = 7;
        this.buttonEnvironment.Text = "ENVIRONMENT";
        this.buttonEnvironment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.buttonEnvironment.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(204)))), ((int)(((byte)(245)))));
        //
        // pelbeTixButtonFrame4
        //
        this.pelbeTixButtonFrame4.AutoSize = true;
        this.pelbeTixButtonFrame4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.pelbeTixButtonFrame4.BackgroundBrush = null;
        this.pelbeTixButtonFrame4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(96)))), ((int)(((byte)(130)))));
        this.pelbeTixButtonFrame4.BorderWidth = 0F;
        this.pelbeTixButtonFrame4.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
        this.flowLayoutPanel.SetColumnSpan(this.pelbeTixButtonFrame4, 2);
        this.pelbeTixButtonFrame4.Controls.Add(this.buttonSoil);
        this.pelbeTixButtonFrame4.CornerRadius = 20F;
        this.pelbeTixButtonFrame4.HighLightAngle = 0F;
        this.pelbeTixButtonFrame4.HighLightOpacity = ((byte)(96));
        this.pelbeTixButtonFrame4.HighLightWidth = 0F;
        this.pelbeTixButtonFrame4.Location = new System.Drawing.Point(101, 90);
        this.pelbeTixButtonFrame4.Margin = new System.Windows.Forms.Padding(0);
        this.pelbeTixButtonFrame4.Name = "pelbeTixButtonFrame4";
        this.pelbeTixButtonFrame4.Padding = new System.Windows.Forms.Padding(23);
        this.pelbeTixButtonFrame4.RoundedBackColor = System.Drawing.Color.Empty;
        this.pelbeTixButtonFrame4.RoundedBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pelbeTixButtonFrame4.Size = new System.Drawing.Size(201, 90);
        this.pelbeTixButtonFrame4.TabIndex = 12;
        this.pelbeTixButtonFrame4.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
        //
        // buttonSoil
        //
        this.buttonSoil.AutoCentreInParent = false;
        this.buttonSoil.BackgroundBrush = null;
        this.buttonSoil.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(204)))), ((int)(((byte)(245)))));
        this.buttonSoil.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.buttonSoil.BorderWidth = 0.25F;
        this.buttonSoil.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(137)))));
        this.buttonSoil.CornerBottomLeft = true;
        this.buttonSoil.CornerBottomRight = true;
        this.buttonSoil.CornerRadius = 8F;
        this.buttonSoil.CornerTopLeft = true;
        this.buttonSoil.CornerTopRight = true;
        this.buttonSoil.DialogResult = System.Windows.Forms.DialogResult.None;
        this.buttonSoil.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
        this.buttonSoil.ForeColor = System.Drawing.Color.White;
        this.buttonSoil.HighLightAngle = 0F;
        this.buttonSoil.HighLightOpacity = ((byte)(96));
        this.buttonSoil.HighLightWidth = 0F;
        this.buttonSoil.Image = null;
        this.buttonSoil.ImageMargin = 10F;
        this.buttonSoil.IsDefault = false;
        this.buttonSoil.Location = new System.Drawing.Point(23, 23);
        this.buttonSoil.Margin = new System.Windows.Forms.Padding(0);
        this.buttonSoil.Name = "buttonSoil";
        this.buttonSoil.Selected = true;
        this.buttonSoil.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.buttonSoil.SelectedForeColor = System.Drawing.Color.Black;
        this.buttonSoil.SelectedImage = null;
        this.buttonSoil.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.buttonSoil.SelectedTopColor = System.Drawing.Color.PaleTurquoise;
        this.buttonSoil.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
        this.buttonSoil.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("buttonSoil.ShadowOffset")));
        this.buttonSoil.ShowButtonFlare = true;
        this.buttonSoil.ShowButtonTextShift = false;
        this.buttonSoil.Size = new System.Drawing.Size(155, 44);
        this.buttonSoil.TabIndex = 7;
        this.buttonSoil.Text = "SOIL";
        this.buttonSoil.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.buttonSoil.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(194)))), ((int)(((byte)(249)))));
        //
        // TargetTypeSelector
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Transparent;
        this.ButtonSize = new System.Drawing.SizeF(144F, 44F);
        this.Controls.Add(this.flowLayoutPanel);
        this.Name = "TargetTypeSelector";
        this.Size = new System.Drawing.Size(404, 180);
        this.flowLayoutPanel.ResumeLayout(false);
        this.flowLayoutPanel.PerformLayout();
        this.pelbeTixButtonFrame1.ResumeLayout(false);
        this.pelbeTixButtonFrame2.ResumeLayout(false);
        this.pelbeTixButtonFrame4.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

		}

		#endregion

        private System.Windows.Forms.TableLayoutPanel flowLayoutPanel;
        private RoundedButton buttonLaboratory;
        private PelbeTixButtonFrame pelbeTixButtonFrame1;
        private PelbeTixButtonFrame pelbeTixButtonFrame2;
        private RoundedButton buttonEnvironment;
        private PelbeTixButtonFrame pelbeTixButtonFrame4;
        private RoundedButton buttonSoil;


	}

}
