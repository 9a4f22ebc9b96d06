/*
 * Shows read-only About text loaded from an embedded RTF resource, with its xxxxxxx placeholder
 * replaced by the program version, and opens any clicked link through Process.Start.
 */
using System;
using System.Windows.Forms;

namespace VeltaRo.Controls
{
	public partial class SettingsPane : UserControl
	{
		public SettingsPane()
		{
			InitializeComponent();
			richTextBoxAbout.LinkClicked += new LinkClickedEventHandler(aboutRichTextBox_LinkClicked);
		}

		protected override void OnLoad(EventArgs e)
		{
			string s = ResourceHelper.LoadEmbeddedStringResource("VeltaRo.Resources.About.rtf");
            richTextBoxAbout.Rtf = s.Replace("xxxxxxx", ResourceHelper.ProgramVersionString);
		}

		private void aboutRichTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(e.LinkText);
		}
	}
}
