using System.Drawing;

namespace VeltaRo.Controls
{
    /// <summary>
    /// A dialog with a header showing its icon and title above a body panel that derived dialogs
    /// fill. The body exists before a derived form's InitializeComponent runs.
    /// </summary>
    public partial class DialogBase : ModalForm
    {
        public DialogBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The title shown in the header and on the window.
        /// </summary>
        public string FormTitle
        {
            get { return labelTitle.Text; }
            set
            {
                labelTitle.Text = value;
                Text = value;
            }
        }

        /// <summary>
        /// The image shown at the left of the header; none hides it.
        /// </summary>
        public Image FormIcon
        {
            get { return pictureBoxIcon.Image; }
            set
            {
                pictureBoxIcon.Image = value;
                pictureBoxIcon.Visible = value != null;
            }
        }
    }
}
