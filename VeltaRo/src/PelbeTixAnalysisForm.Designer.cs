namespace VeltaRo
{
    partial class PelbeTixAnalysisForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radBar = new VeltaRo.Controls.RadBar();
            this.labelSummary = new System.Windows.Forms.Label();
            this.labelNotes = new System.Windows.Forms.Label();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.targetTypeSelector = new VeltaRo.Controls.TargetTypeSelector();
            this.mapLocater = new VeltaRo.Controls.MapLocater();
            this.buttonOK = new VeltaRo.Controls.RoundedButton();
            this.buttonCancel = new VeltaRo.Controls.RoundedButton();
            this.panelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBody
            // 
            this.panelBody.Controls.Add(this.buttonCancel);
            this.panelBody.Controls.Add(this.buttonOK);
            this.panelBody.Controls.Add(this.mapLocater);
            this.panelBody.Controls.Add(this.targetTypeSelector);
            this.panelBody.Controls.Add(this.textBoxNotes);
            this.panelBody.Controls.Add(this.labelNotes);
            this.panelBody.Controls.Add(this.labelSummary);
            this.panelBody.Controls.Add(this.radBar);
            // 
            // radBar
            // 
            this.radBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(53)))), ((int)(((byte)(56)))));
            this.radBar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.radBar.ForeColor = System.Drawing.Color.White;
            this.radBar.HighLightLineColor = System.Drawing.Color.Gray;
            this.radBar.HighLightText = "Cesium";
            this.radBar.Location = new System.Drawing.Point(20, 12);
            this.radBar.Name = "radBar";
            this.radBar.RadBarTheme = VeltaRo.Controls.RadBar.RadBarThemes.Pale;
            this.radBar.Size = new System.Drawing.Size(660, 80);
            this.radBar.TabIndex = 0;
            // 
            // labelSummary
            // 
            this.labelSummary.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelSummary.Location = new System.Drawing.Point(20, 98);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(660, 24);
            this.labelSummary.TabIndex = 1;
            // 
            // labelNotes
            // 
            this.labelNotes.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelNotes.Location = new System.Drawing.Point(20, 128);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(320, 20);
            this.labelNotes.TabIndex = 2;
            this.labelNotes.Text = "Notes";
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textBoxNotes.Location = new System.Drawing.Point(20, 150);
            this.textBoxNotes.Multiline = true;
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNotes.Size = new System.Drawing.Size(320, 180);
            this.textBoxNotes.TabIndex = 3;
            // 
            // targetTypeSelector
            // 
            this.targetTypeSelector.Location = new System.Drawing.Point(90, 340);
            this.targetTypeSelector.Name = "targetTypeSelector";
            this.targetTypeSelector.Size = new System.Drawing.Size(520, 180);
            this.targetTypeSelector.TabIndex = 4;
            // 
            // mapLocater
            // 
            this.mapLocater.Editable = true;
            this.mapLocater.Location = new System.Drawing.Point(360, 128);
            this.mapLocater.Name = "mapLocater";
            this.mapLocater.Size = new System.Drawing.Size(320, 202);
            this.mapLocater.TabIndex = 5;
            // 
            // buttonOK
            // 
            this.buttonOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(204)))), ((int)(((byte)(245)))));
            this.buttonOK.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(137)))));
            this.buttonOK.CornerRadius = 8F;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.IsDefault = true;
            this.buttonOK.Location = new System.Drawing.Point(130, 532);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(211, 49);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(194)))), ((int)(((byte)(249)))));
            // 
            // buttonCancel
            // 
            this.buttonCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.buttonCancel.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.buttonCancel.CornerRadius = 8F;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(360, 532);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(211, 49);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            // 
            // PelbeTixAnalysisForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 650);
            this.FormTitle = "Scan details";
            this.Name = "PelbeTixAnalysisForm";
            this.panelBody.ResumeLayout(false);
            this.panelBody.PerformLayout();
            this.ResumeLayout(false);

        }

        private VeltaRo.Controls.RadBar radBar;
        private System.Windows.Forms.Label labelSummary;
        private System.Windows.Forms.Label labelNotes;
        private System.Windows.Forms.TextBox textBoxNotes;
        private VeltaRo.Controls.TargetTypeSelector targetTypeSelector;
        private VeltaRo.Controls.MapLocater mapLocater;
        private VeltaRo.Controls.RoundedButton buttonOK;
        private VeltaRo.Controls.RoundedButton buttonCancel;
    }
}
