namespace VeltaRo
{
    partial class TargetSelectionForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelPrompt = new System.Windows.Forms.Label();
            this.targetTypeSelector = new VeltaRo.Controls.TargetTypeSelector();
            this.buttonOK = new VeltaRo.Controls.RoundedButton();
            this.panelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBody
            // 
            this.panelBody.Controls.Add(this.buttonOK);
            this.panelBody.Controls.Add(this.targetTypeSelector);
            this.panelBody.Controls.Add(this.labelPrompt);
            // 
            // labelPrompt
            // 
            this.labelPrompt.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPrompt.Location = new System.Drawing.Point(20, 16);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(520, 28);
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.Text = "What are you scanning?";
            this.labelPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // targetTypeSelector
            // 
            this.targetTypeSelector.Location = new System.Drawing.Point(20, 52);
            this.targetTypeSelector.Name = "targetTypeSelector";
            this.targetTypeSelector.Size = new System.Drawing.Size(520, 180);
            this.targetTypeSelector.TabIndex = 1;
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
            this.buttonOK.Location = new System.Drawing.Point(174, 244);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(211, 49);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(194)))), ((int)(((byte)(249)))));
            // 
            // TargetSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 360);
            this.FormTitle = "Start scan";
            this.Name = "TargetSelectionForm";
            this.panelBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelPrompt;
        private VeltaRo.Controls.TargetTypeSelector targetTypeSelector;
        private VeltaRo.Controls.RoundedButton buttonOK;
    }
}
