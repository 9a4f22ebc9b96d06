namespace VeltaRo.Controls
{
	partial class SettingsPane
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RichTextBox richTextBoxAbout;
		private System.Windows.Forms.Panel panel1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.richTextBoxAbout = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// richTextBoxAbout
			// 
			this.richTextBoxAbout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxAbout.Location = new System.Drawing.Point(0, 0);
			this.richTextBoxAbout.Name = "richTextBoxAbout";
			this.richTextBoxAbout.ReadOnly = true;
			this.richTextBoxAbout.Size = new System.Drawing.Size(284, 243);
			this.richTextBoxAbout.TabIndex = 0;
			this.richTextBoxAbout.Text = "";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.richTextBoxAbout);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(284, 243);
			this.panel1.TabIndex = 1;
			// 
			// SettingsPane
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panel1);
			this.Name = "SettingsPane";
			this.Size = new System.Drawing.Size(284, 243);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
