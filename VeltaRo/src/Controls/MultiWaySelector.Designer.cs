namespace VeltaRo.Controls
{
	partial class MultiWaySelector
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MultiWaySelector
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.MinimumSize = new System.Drawing.Size(20, 20);
			this.Name = "MultiWaySelector";
			this.Size = new System.Drawing.Size(20, 20);
			this.ResumeLayout(false);
		}
	}
}
