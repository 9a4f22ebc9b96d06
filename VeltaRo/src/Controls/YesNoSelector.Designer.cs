namespace VeltaRo.Controls
{
    partial class YesNoSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YesNoSelector));
            this.flowLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pelbeTixButtonFrame1 = new VeltaRo.Controls.PelbeTixButtonFrame();
            this.buttonYes = new VeltaRo.Controls.RoundedButton();
            this.pelbeTixButtonFrame4 = new VeltaRo.Controls.PelbeTixButtonFrame();
            this.buttonNo = new VeltaRo.Controls.RoundedButton();
            this.flowLayoutPanel.SuspendLayout();
            this.pelbeTixButtonFrame1.SuspendLayout();
            this.pelbeTixButtonFrame4.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.ColumnCount = 2;
            this.flowLayoutPanel.Controls.Add(this.pelbeTixButtonFrame1);
            this.flowLayoutPanel.Controls.Add(this.pelbeTixButtonFrame4);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(212, 90);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // pelbeTixButtonFrame1
            // 
            this.pelbeTixButtonFrame1.AutoSize = true;
            this.pelbeTixButtonFrame1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pelbeTixButtonFrame1.BackgroundBrush = null;
            this.pelbeTixButtonFrame1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(96)))), ((int)(((byte)(130)))));
            this.pelbeTixButtonFrame1.BorderWidth = 1F;
            this.pelbeTixButtonFrame1.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.pelbeTixButtonFrame1.Controls.Add(this.buttonYes);
            this.pelbeTixButtonFrame1.CornerBottomRight = false;
            this.pelbeTixButtonFrame1.CornerRadius = 20F;
            this.pelbeTixButtonFrame1.CornerTopRight = false;
            this.pelbeTixButtonFrame1.HighLightAngle = 0F;
            this.pelbeTixButtonFrame1.HighLightOpacity = 96;
            this.pelbeTixButtonFrame1.HighLightWidth = 0F;
            this.pelbeTixButtonFrame1.Location = new System.Drawing.Point(0, 0);
            this.pelbeTixButtonFrame1.Margin = new System.Windows.Forms.Padding(0);
            this.pelbeTixButtonFrame1.Name = "pelbeTixButtonFrame1";
            this.pelbeTixButtonFrame1.Padding = new System.Windows.Forms.Padding(23);
            this.pelbeTixButtonFrame1.RoundedBackColor = System.Drawing.Color.Empty;
            this.pelbeTixButtonFrame1.RoundedBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pelbeTixButtonFrame1.Size = new System.Drawing.Size(106, 90);
            this.pelbeTixButtonFrame1.TabIndex = 13;
            this.pelbeTixButtonFrame1.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            // 
            // buttonYes
            // 
            this.buttonYes.AutoCentreInParent = false;
            this.buttonYes.BackgroundBrush = null;
            this.buttonYes.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(204)))), ((int)(((byte)(245)))));
            this.buttonYes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.buttonYes.BorderWidth = 1F;
            this.buttonYes.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(137)))));
            this.buttonYes.CornerBottomLeft = true;
            this.buttonYes.CornerBottomRight = false;
            this.buttonYes.CornerRadius = 8F;
            this.buttonYes.CornerTopLeft = true;
            this.buttonYes.CornerTopRight = false;
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonYes.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.buttonYes.ForeColor = System.Drawing.Color.White;
            this.buttonYes.HighLightAngle = 0F;
            this.buttonYes.HighLightOpacity = 96;
            this.buttonYes.HighLightWidth = 0F;
            this.buttonYes.Image = null;
            this.buttonYes.ImageMargin = 10F;
            this.buttonYes.IsDefault = false;
            this.buttonYes.Location = new System.Drawing.Point(23, 23);
            this.buttonYes.Margin = new System.Windows.Forms.Padding(0);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Selected = false;
            this.buttonYes.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonYes.SelectedForeColor = System.Drawing.Color.Black;
            this.buttonYes.SelectedImage = null;
            this.buttonYes.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.buttonYes.SelectedTopColor = System.Drawing.Color.PaleTurquoise;
            this.buttonYes.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.buttonYes.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("buttonYes.ShadowOffset")));
            this.buttonYes.ShowButtonFlare = true;
            this.buttonYes.ShowButtonTextShift = false;
            this.buttonYes.Size = new System.Drawing.Size(60, 44);
            this.buttonYes.TabIndex = 7;
            this.buttonYes.Text = "Yes";
            this.buttonYes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonYes.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(194)))), ((int)(((byte)(249)))));
            // 
            // pelbeTixButtonFrame4
            // 
            this.pelbeTixButtonFrame4.AutoSize = true;
            this.pelbeTixButtonFrame4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pelbeTixButtonFrame4.BackgroundBrush = null;
            this.pelbeTixButtonFrame4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(96)))), ((int)(((byte)(130)))));
            this.pelbeTixButtonFrame4.BorderWidth = 1F;
            this.pelbeTixButtonFrame4.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(174)))), ((int)(((byte)(189)))));
            this.pelbeTixButtonFrame4.Controls.Add(this.buttonNo);
            this.pelbeTixButtonFrame4.CornerBottomLeft = false;
            this.pelbeTixButtonFrame4.CornerRadius = 20F;
            this.pelbeTixButtonFrame4.CornerTopLeft = false;
            this.pelbeTixButtonFrame4.HighLightAngle = 0F;
            this.pelbeTixButtonFrame4.HighLightOpacity = 96;
            this.pelbeTixButtonFrame4.HighLightWidth = 0F;
            this.pelbeTixButtonFrame4.Location = new System.Drawing.Point(106, 0);
            this.pelbeTixButtonFrame4.Margin = new System.Windows.Forms.Padding(0);
            this.pelbeTixButtonFrame4.Name = "pelbeTixButtonFrame4";
            this.pelbeTixButtonFrame4.Padding = new System.Windows.Forms.Padding(23);
            this.pelbeTixButtonFrame4.RoundedBackColor = System.Drawing.Color.Empty;
            this.pelbeTixButtonFrame4.RoundedBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pelbeTixButtonFrame4.Size = new System.Drawing.Size(106, 90);
            this.pelbeTixButtonFrame4.TabIndex = 14;
            this.pelbeTixButtonFrame4.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(247)))));
            // 
            // buttonNo
            // 
            this.buttonNo.AutoCentreInParent = false;
            this.buttonNo.BackgroundBrush = null;
            this.buttonNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(204)))), ((int)(((byte)(245)))));
            this.buttonNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.buttonNo.BorderWidth = 1F;
            this.buttonNo.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(137)))));
            this.buttonNo.CornerBottomLeft = false;
            this.buttonNo.CornerBottomRight = true;
            this.buttonNo.CornerRadius = 8F;
            this.buttonNo.CornerTopLeft = false;
            this.buttonNo.CornerTopRight = true;
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonNo.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.buttonNo.ForeColor = System.Drawing.Color.White;
            this.buttonNo.HighLightAngle = 0F;
            this.buttonNo.HighLightOpacity = 96;
            this.buttonNo.HighLightWidth = 0F;
            this.buttonNo.Image = null;
            this.buttonNo.ImageMargin = 10F;
            this.buttonNo.IsDefault = false;
            this.buttonNo.Location = new System.Drawing.Point(23, 23);
            this.buttonNo.Margin = new System.Windows.Forms.Padding(0);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Selected = true;
            this.buttonNo.SelectedBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonNo.SelectedForeColor = System.Drawing.Color.Black;
            this.buttonNo.SelectedImage = null;
            this.buttonNo.SelectedShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.buttonNo.SelectedTopColor = System.Drawing.Color.PaleTurquoise;
            this.buttonNo.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.buttonNo.ShadowOffset = ((System.Drawing.PointF)(resources.GetObject("buttonNo.ShadowOffset")));
            this.buttonNo.ShowButtonFlare = true;
            this.buttonNo.ShowButtonTextShift = false;
            this.buttonNo.Size = new System.Drawing.Size(60, 44);
            this.buttonNo.TabIndex = 7;
            this.buttonNo.Text = "No";
            this.buttonNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonNo.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(194)))), ((int)(((byte)(249)))));
            // 
            // YesNoSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "YesNoSelector";
            this.Size = new System.Drawing.Size(212, 90);
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            this.pelbeTixButtonFrame1.ResumeLayout(false);
            this.pelbeTixButtonFrame4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel flowLayoutPanel;
        private PelbeTixButtonFrame pelbeTixButtonFrame1;
        private RoundedButton buttonYes;
        private PelbeTixButtonFrame pelbeTixButtonFrame4;
        private RoundedButton buttonNo;

    }
}
