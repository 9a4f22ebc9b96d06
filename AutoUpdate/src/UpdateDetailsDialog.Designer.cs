namespace AutoUpdate
{
  partial class UpdateDetailsDialog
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.currentVersionTitleLabel = new System.Windows.Forms.Label();
      this.newVersionTitleLabel = new System.Windows.Forms.Label();
      this.TitleLabel = new System.Windows.Forms.Label();
      this.releaseNotesText = new System.Windows.Forms.RichTextBox();
      this.updateButton = new System.Windows.Forms.Button();
      this.noButton = new System.Windows.Forms.Button();
      this.currentVersionLabel = new System.Windows.Forms.Label();
      this.newVersionLabel = new System.Windows.Forms.Label();
      this.doNotShowCheck = new System.Windows.Forms.CheckBox();
      this.needLicenceLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // currentVersionTitleLabel
      // 
      this.currentVersionTitleLabel.AutoSize = true;
      this.currentVersionTitleLabel.Location = new System.Drawing.Point(13, 43);
      this.currentVersionTitleLabel.Name = "currentVersionTitleLabel";
      this.currentVersionTitleLabel.Size = new System.Drawing.Size(105, 13);
      this.currentVersionTitleLabel.TabIndex = 0;
      this.currentVersionTitleLabel.Text = "Your current version:";
      // 
      // newVersionTitleLabel
      // 
      this.newVersionTitleLabel.AutoSize = true;
      this.newVersionTitleLabel.Location = new System.Drawing.Point(13, 64);
      this.newVersionTitleLabel.Name = "newVersionTitleLabel";
      this.newVersionTitleLabel.Size = new System.Drawing.Size(70, 13);
      this.newVersionTitleLabel.TabIndex = 1;
      this.newVersionTitleLabel.Text = "New Version:";
      // 
      // TitleLabel
      // 
      this.TitleLabel.AutoSize = true;
      this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TitleLabel.Location = new System.Drawing.Point(12, 9);
      this.TitleLabel.Name = "TitleLabel";
      this.TitleLabel.Size = new System.Drawing.Size(220, 24);
      this.TitleLabel.TabIndex = 2;
      this.TitleLabel.Text = "An Update Is Available";
      // 
      // releaseNotesText
      // 
      this.releaseNotesText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.releaseNotesText.Location = new System.Drawing.Point(12, 87);
      this.releaseNotesText.Margin = new System.Windows.Forms.Padding(10);
      this.releaseNotesText.Name = "releaseNotesText";
      this.releaseNotesText.ReadOnly = true;
      this.releaseNotesText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
      this.releaseNotesText.Size = new System.Drawing.Size(394, 258);
      this.releaseNotesText.TabIndex = 3;
      this.releaseNotesText.Text = "";
      // 
      // updateButton
      // 
      this.updateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.updateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.updateButton.Location = new System.Drawing.Point(71, 394);
      this.updateButton.Name = "updateButton";
      this.updateButton.Size = new System.Drawing.Size(135, 25);
      this.updateButton.TabIndex = 4;
      this.updateButton.Text = "&Download Update";
      this.updateButton.UseVisualStyleBackColor = true;
      this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
      // 
      // noButton
      // 
      this.noButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
      this.noButton.Location = new System.Drawing.Point(212, 394);
      this.noButton.Name = "noButton";
      this.noButton.Size = new System.Drawing.Size(135, 25);
      this.noButton.TabIndex = 5;
      this.noButton.Text = "&Not Now";
      this.noButton.UseVisualStyleBackColor = true;
      // 
      // currentVersionLabel
      // 
      this.currentVersionLabel.AutoSize = true;
      this.currentVersionLabel.Location = new System.Drawing.Point(123, 43);
      this.currentVersionLabel.Name = "currentVersionLabel";
      this.currentVersionLabel.Size = new System.Drawing.Size(40, 13);
      this.currentVersionLabel.TabIndex = 6;
      this.currentVersionLabel.Text = "0.0.0.0";
      // 
      // newVersionLabel
      // 
      this.newVersionLabel.AutoSize = true;
      this.newVersionLabel.Location = new System.Drawing.Point(123, 64);
      this.newVersionLabel.Name = "newVersionLabel";
      this.newVersionLabel.Size = new System.Drawing.Size(47, 13);
      this.newVersionLabel.TabIndex = 7;
      this.newVersionLabel.Text = "0.0.0.0 *";
      // 
      // doNotShowCheck
      // 
      this.doNotShowCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.doNotShowCheck.AutoSize = true;
      this.doNotShowCheck.Location = new System.Drawing.Point(16, 371);
      this.doNotShowCheck.Name = "doNotShowCheck";
      this.doNotShowCheck.Size = new System.Drawing.Size(318, 17);
      this.doNotShowCheck.TabIndex = 8;
      this.doNotShowCheck.Text = "Only inform me of versions compatable with my current licence";
      this.doNotShowCheck.UseVisualStyleBackColor = true;
      this.doNotShowCheck.Visible = false;
      this.doNotShowCheck.CheckedChanged += new System.EventHandler(this.doNotShowCheck_CheckedChanged);
      // 
      // needLicenceLabel
      // 
      this.needLicenceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.needLicenceLabel.AutoSize = true;
      this.needLicenceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.needLicenceLabel.Location = new System.Drawing.Point(13, 355);
      this.needLicenceLabel.Name = "needLicenceLabel";
      this.needLicenceLabel.Size = new System.Drawing.Size(294, 13);
      this.needLicenceLabel.TabIndex = 9;
      this.needLicenceLabel.Text = "* You will need a new licence to install this update";
      this.needLicenceLabel.Visible = false;
      // 
      // UpdateDetailsDialog
      // 
      this.AcceptButton = this.updateButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.noButton;
      this.ClientSize = new System.Drawing.Size(418, 431);
      this.Controls.Add(this.needLicenceLabel);
      this.Controls.Add(this.doNotShowCheck);
      this.Controls.Add(this.newVersionLabel);
      this.Controls.Add(this.currentVersionLabel);
      this.Controls.Add(this.noButton);
      this.Controls.Add(this.updateButton);
      this.Controls.Add(this.releaseNotesText);
      this.Controls.Add(this.TitleLabel);
      this.Controls.Add(this.newVersionTitleLabel);
      this.Controls.Add(this.currentVersionTitleLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UpdateDetailsDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Program Update";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label currentVersionTitleLabel;
    private System.Windows.Forms.Label newVersionTitleLabel;
    private System.Windows.Forms.Label TitleLabel;
    private System.Windows.Forms.RichTextBox releaseNotesText;
    private System.Windows.Forms.Button updateButton;
    private System.Windows.Forms.Button noButton;
    private System.Windows.Forms.Label currentVersionLabel;
    private System.Windows.Forms.Label newVersionLabel;
    private System.Windows.Forms.CheckBox doNotShowCheck;
    private System.Windows.Forms.Label needLicenceLabel;
  }
}
