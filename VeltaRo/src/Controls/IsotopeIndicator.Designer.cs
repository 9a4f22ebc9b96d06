namespace VeltaRo.Controls
{
    partial class IsotopeIndicator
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsotopeIndicator));
            this.panelIsotopeIndicator = new RoundedPanel();
            this.labelIsotopeIndicator2 = new ShadowedLabel();
            this.labelIsotopeIndicator1 = new ShadowedLabel();
            this.panelIsotopeIndicator.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelIsotopeIndicator
            // 
            this.panelIsotopeIndicator.BackColor = System.Drawing.Color.Transparent;
            this.panelIsotopeIndicator.BackgroundBrush = null;
            this.panelIsotopeIndicator.BorderColor = System.Drawing.Color.FromArgb(131, 138, 156);
            this.panelIsotopeIndicator.BorderWidth = 1F;
            this.panelIsotopeIndicator.BottomColor = System.Drawing.Color.Firebrick;
            this.panelIsotopeIndicator.Controls.Add(this.labelIsotopeIndicator2);
            this.panelIsotopeIndicator.Controls.Add(this.labelIsotopeIndicator1);
            this.panelIsotopeIndicator.HighLightAngle = 90F;
            this.panelIsotopeIndicator.HighLightOpacity = 96;
            this.panelIsotopeIndicator.HighLightWidth = 1.5F;
            this.panelIsotopeIndicator.Location = new System.Drawing.Point(0, 0);
            this.panelIsotopeIndicator.Margin = new System.Windows.Forms.Padding(0);
            this.panelIsotopeIndicator.Name = "panelIsotopeIndicator";
            this.panelIsotopeIndicator.RoundedBackColor = System.Drawing.Color.Empty;
            this.panelIsotopeIndicator.RoundedBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.panelIsotopeIndicator.Size = new System.Drawing.Size(90, 66);
            this.panelIsotopeIndicator.TabIndex = 23;
            this.panelIsotopeIndicator.TopColor = System.Drawing.Color.Red;
            // 
            // labelIsotopeIndicator2
            // 
            this.labelIsotopeIndicator2.AutoFitText = true;
            this.labelIsotopeIndicator2.BackColor = System.Drawing.Color.Transparent;
            this.labelIsotopeIndicator2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelIsotopeIndicator2.ForeColor = System.Drawing.Color.White;
            this.labelIsotopeIndicator2.Location = new System.Drawing.Point(0, 47);
            this.labelIsotopeIndicator2.Name = "labelIsotopeIndicator2";
            this.labelIsotopeIndicator2.ShadowColor = System.Drawing.Color.FromArgb(128, 32, 32, 32);
            this.labelIsotopeIndicator2.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("labelIsotopeIndicator2.ShadowOffset")));
            this.labelIsotopeIndicator2.Size = new System.Drawing.Size(90, 15);
            this.labelIsotopeIndicator2.TabIndex = 15;
            this.labelIsotopeIndicator2.Text = "PRESENT";
            this.labelIsotopeIndicator2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelIsotopeIndicator1
            // 
            this.labelIsotopeIndicator1.AutoFitText = true;
            this.labelIsotopeIndicator1.BackColor = System.Drawing.Color.Transparent;
            this.labelIsotopeIndicator1.Font = new System.Drawing.Font("Arial", 44F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelIsotopeIndicator1.ForeColor = System.Drawing.Color.White;
            this.labelIsotopeIndicator1.Location = new System.Drawing.Point(0, 2);
            this.labelIsotopeIndicator1.Name = "labelIsotopeIndicator1";
            this.labelIsotopeIndicator1.ShadowColor = System.Drawing.Color.FromArgb(128, 32, 32, 32);
            this.labelIsotopeIndicator1.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("labelIsotopeIndicator1.ShadowOffset")));
            this.labelIsotopeIndicator1.Size = new System.Drawing.Size(90, 55);
            this.labelIsotopeIndicator1.TabIndex = 14;
            this.labelIsotopeIndicator1.Text = "Cs";
            this.labelIsotopeIndicator1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // IsotopeIndicator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelIsotopeIndicator);
            this.Name = "IsotopeIndicator";
            this.Size = new System.Drawing.Size(90, 66);
            this.panelIsotopeIndicator.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private RoundedPanel panelIsotopeIndicator;
        private ShadowedLabel labelIsotopeIndicator2;
        private ShadowedLabel labelIsotopeIndicator1;
    }
}
