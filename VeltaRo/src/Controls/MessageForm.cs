/*
 * Shows a modal message dialog with an icon, a read-only scrolling message, an optional help link
 * and an OK button. The static Show methods build a MessageForm, copy the title, text, icon choice
 * and centring flags onto it, and then block in ShowDialog until the OK button closes it. The icon
 * choice is mapped to a 32-pixel image from the application resources and handed to FormIcon.
 * Links clicked inside the message text go to the overridable HandleLinkClick, while the help link
 * below the message raises the HelpLinkClick event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VeltaRo.Properties;

namespace VeltaRo.Controls
{
    ///<summary>
    /// A simple message box form
    ///</summary>
    public class MessageForm : DialogBase
    {
        #region fields
        private MessageBoxIcon _iconType;
        private IContainer components;
        private LinkLabel linkLabelHelp;
        private RichTextBox textBoxMessage;
        private RoundedButton buttonOK;
        private Panel panelMessage;
        #endregion

        #region events
        ///<summary>
        /// The user has clicked the link in the bottom left hand corner of the dialog
        ///</summary>
        public event EventHandler HelpLinkClick;
        #endregion

        #region static methods
        ///<summary>
        /// Show the dialog
        ///</summary>
        ///<param name="owner">The owner form</param>
        ///<param name="title">The title of the dialog</param>
        ///<param name="message">The dialog message</param>
        ///<param name="icon">The type of message</param>
        ///<returns>The dialog result</returns>
        public static DialogResult Show(Form owner, string title, string message, MessageBoxIcon icon)
        {
            // The shorter overload always centres the dialog over its owner, both horizontally and
            // vertically.
            return Show(owner, title, message, icon, true);
        }

        ///<summary>
        /// Show the dialog
        ///</summary>
        ///<param name="owner">The owner form</param>
        ///<param name="title">The title of the dialog</param>
        ///<param name="message">The dialog message</param>
        ///<param name="icon">The type of message</param>
        ///<param name="centreInOwner">whether to centre the dialog in the owner</param>
        ///<returns>The dialog result</returns>
        public static DialogResult Show(Form owner, string title, string message, MessageBoxIcon icon, bool centreInOwner)
        {
            // The object initializer sets every property before the form is shown, so the text and
            // icon are in place when the dialog first appears.
            using (MessageForm form = new MessageForm
            {
                MessageText = message,
                FormTitle = title,
                IconType = icon,
                AutoHCentreInOwner = centreInOwner,
                AutoVCentreInOwner = centreInOwner
            })
            {
                // ShowDialog blocks until the form closes and returns the DialogResult it closed
                // with; OK when the OK button is used. The form is released once it has closed.
                return form.ShowDialog(owner);
            }
        }
        #endregion
        #region constructors
        ///<summary>
        /// Constructor
        ///</summary>
        public MessageForm()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        ///<summary>
        /// The message to be displayed
        ///</summary>
        public string MessageText
        {
            get { return textBoxMessage.Text; }
            set { textBoxMessage.Text = value; }
        }

        ///<summary>
        /// The help link text. If specified, the link label will appear in the bottom left hand corner of
        /// the dialog
        ///</summary>
        public string HelpLinkText
        {
            get { return linkLabelHelp.Text; }
            set
            {
                linkLabelHelp.Text = value;
                // The link starts hidden, so it only appears once non-empty text is set; setting
                // null or an empty string hides it again.
                linkLabelHelp.Visible = !string.IsNullOrEmpty(value);
            }
        }

        ///<summary>
        /// The type of message
        ///</summary>
        public MessageBoxIcon IconType
        {
            get { return _iconType; }
            set
            {
                // _iconType starts as MessageBoxIcon.None, so assigning None to a new form never
                // calls SetIconType and FormIcon is left as it was.
                if (IconType != value)
                {
                    SetIconType(value);
                }
            }
        }
        #endregion

        #region privates
        private void SetIconType(MessageBoxIcon iconType)
        {
            _iconType = iconType;
            Image icon = null;
            // MessageBoxIcon defines Information as Asterisk, Warning as Exclamation, and Error
            // and Stop as Hand, so those values reach these cases too. Question shares the
            // information image. Any other value leaves icon null.
            switch (_iconType)
            {
                case MessageBoxIcon.Question:
                case MessageBoxIcon.Asterisk:
                    icon = Resources.information_icon_32;
                    break;
                case MessageBoxIcon.Exclamation:
                    icon = Resources.warning_icon_32;
                    break;
                case MessageBoxIcon.Hand:
                    icon = Resources.error_icon_32;
                    break;
            }
            FormIcon = icon;
        }
        ///<summary>
        /// A hyperlink was clicked in the text box. Derived classes can handle this. Not
        /// the help link in the bottom left-hand corner
        ///</summary>
        ///<param name="linkText">The link text</param>
        protected virtual void HandleLinkClick(string linkText)
        {
        }

        /// <summary>
        /// The null check avoids invoking the event when nothing has subscribed.
        /// </summary>
        private void OnHelpLinkClick()
        {
            if (HelpLinkClick != null)
            {
                HelpLinkClick(this, EventArgs.Empty);
            }
        }

        #endregion
        #region event handlers

        private void linkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnHelpLinkClick();
        }

        /// <summary>
        /// The RichTextBox raises LinkClicked for links it detects in the message text, and the
        /// clicked text is passed on to HandleLinkClick.
        /// </summary>
        private void textBoxMessage_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            HandleLinkClick(e.LinkText);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The sender is the OK button, whose DialogResult is set to OK in the layout code.
            // Close receives it as an IButtonControl.
            Close((IButtonControl)sender);
        }
        #endregion

        #region designer
        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelMessage is docked to the top at 174 pixels high with 20-pixel padding on the left,
        /// top and right, and the message box fills it. The help link sits at y 177 and the OK
        /// button at y 206; both are anchored to the bottom. The button's ShadowOffset is read from
        /// the form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageForm));
            this.linkLabelHelp = new LinkLabel();
            this.textBoxMessage = new RichTextBox();
            this.buttonOK = new RoundedButton();
            this.panelMessage = new Panel();
            this.panelBody.SuspendLayout();
            this.panelMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBody
            // 
            this.panelBody.Controls.Add(this.panelMessage);
            this.panelBody.Controls.Add(this.buttonOK);
            this.panelBody.Controls.Add(this.linkLabelHelp);
            this.panelBody.Size = new Size(540, 267);
            // 
            // linkLabelHelp
            // 
            this.linkLabelHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.linkLabelHelp.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.linkLabelHelp.Location = new Point(25, 177);
            this.linkLabelHelp.Name = "linkLabelHelp";
            this.linkLabelHelp.Size = new Size(492, 23);
            this.linkLabelHelp.TabIndex = 2;
            this.linkLabelHelp.TabStop = true;
            this.linkLabelHelp.Text = "Link text";
            this.linkLabelHelp.TextAlign = ContentAlignment.MiddleCenter;
            this.linkLabelHelp.Visible = false;
            this.linkLabelHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelHelp_LinkClicked);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BorderStyle = BorderStyle.None;
            this.textBoxMessage.Dock = DockStyle.Fill;
            this.textBoxMessage.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBoxMessage.Location = new Point(20, 20);
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.textBoxMessage.Size = new Size(500, 154);
            this.textBoxMessage.TabIndex = 3;
            this.textBoxMessage.Text = "Text";
            this.textBoxMessage.LinkClicked += new LinkClickedEventHandler(this.textBoxMessage_LinkClicked);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.AutoCentreInParent = false;
            this.buttonOK.BackColor = Color.Transparent;
            this.buttonOK.BackgroundBrush = null;
            this.buttonOK.BorderColor = Color.FromArgb(101, 204, 245);
            this.buttonOK.BorderStyle = BorderStyle.FixedSingle;
            this.buttonOK.BorderWidth = 1F;
            this.buttonOK.BottomColor = Color.FromArgb(0, 95, 137);
            this.buttonOK.CornerBottomLeft = true;
            this.buttonOK.CornerBottomRight = true;
            this.buttonOK.CornerRadius = 8F;
            this.buttonOK.CornerTopLeft = true;
            this.buttonOK.CornerTopRight = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Font = new Font("Arial", 24F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.buttonOK.ForeColor = Color.White;
            this.buttonOK.HighLightAngle = 90F;
            this.buttonOK.HighLightOpacity = 32;
            this.buttonOK.HighLightWidth = 1.5F;
            this.buttonOK.Image = null;
            this.buttonOK.ImageMargin = 10F;
            this.buttonOK.IsDefault = true;
            this.buttonOK.Location = new Point(164, 206);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Selected = false;
            this.buttonOK.SelectedBottomColor = Color.FromArgb(0, 107, 233);
            this.buttonOK.SelectedForeColor = Color.White;
            this.buttonOK.SelectedImage = null;
            this.buttonOK.SelectedShadowColor = Color.FromArgb(128, 0, 0, 0);
            this.buttonOK.SelectedTopColor = Color.FromArgb(0, 143, 247);
            this.buttonOK.ShadowColor = Color.FromArgb(128, 0, 0, 0);
            this.buttonOK.ShadowOffset = (PointF)resources.GetObject("buttonOK.ShadowOffset");
            this.buttonOK.ShowButtonFlare = true;
            this.buttonOK.ShowButtonTextShift = false;
            this.buttonOK.Size = new Size(211, 49);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = ContentAlignment.MiddleCenter;
            this.buttonOK.TopColor = Color.FromArgb(59, 194, 249);
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // panelMessage
            // 
            this.panelMessage.Controls.Add(this.textBoxMessage);
            this.panelMessage.Dock = DockStyle.Top;
            this.panelMessage.Location = new Point(0, 0);
            this.panelMessage.Name = "panelMessage";
            this.panelMessage.Padding = new Padding(20, 20, 20, 0);
            this.panelMessage.Size = new Size(540, 174);
            this.panelMessage.TabIndex = 12;
            // 
            // MessageForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(540, 299);
            this.Name = "MessageForm";
            this.panelBody.ResumeLayout(false);
            this.panelMessage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
