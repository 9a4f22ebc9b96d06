/*
 * Builds formatted release notes for every update newer than the installed version, up to the
 * chosen target, and changes the buttons when that target needs a newer licence. The constructor
 * sets the licence flag once. The update button's click handler reads that flag later: it either
 * closes the dialog with Yes or opens a contact page and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace AutoUpdate
{
  /// <summary>
  /// Dialog for displaying the release notes for the new update.
  /// </summary>
  /// <remarks>
  /// Dialog will only return DialogResult.Yes if the user wishes to install the update.  Any other response will
  /// return DialogResult.No.
  /// </remarks>
  public partial class UpdateDetailsDialog : Form
  {
    #region Constructors

    public UpdateDetailsDialog(AutoUpdateManager mgr, string appDisplayName, UpdateDesc upgradeTo)
    {
      InitializeComponent();

      Font boldFontSmall = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);
      Font notBoldFontSmall = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Regular);

      // Formatting applies only to text appended after it is set, so each font and indent is set
      // just before the text it styles.
      releaseNotesText.SelectionFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
      releaseNotesText.SelectionIndent = 6;
      releaseNotesText.AppendText("Release Notes");
      releaseNotesText.SelectionFont = notBoldFontSmall;
      releaseNotesText.AppendText("\n\n");

      m_requiresNewLicence = upgradeTo.LicenceVersion > Settings.LicenceVersion;

      // Search through the update desciptions backwards looking for 'upgradeTo'
      int startIndex = mgr.Updates.IndexOf(upgradeTo);

      // Walks from the target's index down to 0, so entries after the target in the list are never
      // shown; if the target is absent, IndexOf gives -1 and only the heading appears.
      for (int i = startIndex; i >= 0; i--)
      {
        // Extract the description from the list
        UpdateDesc desc = mgr.Updates[i];

        if (desc.UpdateVersion > Settings.CurrentVersion)
        {
          // New release
          releaseNotesText.SelectionIndent = 6;
          releaseNotesText.SelectionFont = boldFontSmall;
          // The star follows the target's licence need, not each entry's own, so when set it marks
          // every listed release.
          releaseNotesText.AppendText(string.Format("{1} v{2} - {0}{3}\n", desc.ReleaseDate.ToString("dd MMM yyyy"),
            appDisplayName, desc.UpdateVersion, m_requiresNewLicence ? " *" : ""));

          releaseNotesText.SelectionFont = notBoldFontSmall;
          releaseNotesText.SelectionIndent = 12;

          if (string.IsNullOrEmpty(desc.ChangesText))
          {
            releaseNotesText.AppendText("No Release Notes\n\n");
          }
          else
          {
            releaseNotesText.AppendText(string.Format("{0}\n\n", desc.ChangesText));
          }
        }
      }

      needLicenceLabel.Visible = m_requiresNewLicence;
      doNotShowCheck.Visible = m_requiresNewLicence;
      // Setting Checked to true here raises CheckedChanged, which saves the same value back to the
      // settings.
      doNotShowCheck.Checked = Settings.IgnoreLastCheckedVersion;

      if (m_requiresNewLicence)
      {
        updateButton.Text = "Contact Bellevex";
      }

      if (m_requiresNewLicence)
      {
        newVersionLabel.Text = upgradeTo.UpdateVersion.ToString() + " *";
        noButton.Text = "&Close";
      }
      else
      {
        newVersionLabel.Text = upgradeTo.UpdateVersion.ToString();
        // With the licence label and checkbox hidden, the box grows from 258 to 294 pixels, so its
        // bottom moves from 345 to 381 over their space.
        releaseNotesText.Height = 294;
      }

      // Moves the caret to the start so the box opens at the heading.
      releaseNotesText.SelectionStart = 0;
      currentVersionLabel.Text = Settings.CurrentVersion.ToString();
    }
    #endregion

    #region Methods

    private void doNotShowCheck_CheckedChanged(object sender, EventArgs e)
    {
      Settings.IgnoreLastCheckedVersion = doNotShowCheck.Checked;
      Settings.SaveSettings();
    }

    private void updateButton_Click(object sender, EventArgs e)
    {
      if (m_requiresNewLicence)
      {
        Process.Start("http://www.bellevex.com/contact.asp");
      }
      else
      {
        DialogResult = System.Windows.Forms.DialogResult.Yes;
        Close();
      }
    }
    #endregion

    #region Fields

    private bool m_requiresNewLicence = false;
    #endregion
  }
}
