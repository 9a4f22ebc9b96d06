/*
 * Derives from the WinForms ProgressBar, adding no members or behaviour of its own.
 */
using System.Windows.Forms;

namespace VeltaRo.Controls
{
    public class ProgressBarEx : ProgressBar
    {
        public ProgressBarEx()
        {
        }
    }
}
