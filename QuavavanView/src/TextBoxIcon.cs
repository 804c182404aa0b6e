/*
 * A text box with a find image docked on its left and a clickable clear image docked on its right,
 * each hosted in a child PictureBox. The clear image is visible only while the box holds text, and
 * that state is updated on every text change. On resize, both images are stretched to the client
 * height plus two and the native edit margins are widened, so typed text does not run under them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quavavan.Win32.PInvoke;

namespace Quavavan.View
{
    public class TextBoxIcon : TextBox
    {
        #region Win32 APIs, structs and constants
        internal const int EM_SETMARGINS = 0x00D3;
        internal const uint EC_LEFTMARGIN = 0x0001u;
        internal const uint EC_RIGHTMARGIN = 0x0002u;
        #endregion

        private IContainer components = null;
        private readonly PictureBox _FindIcon = new PictureBox();
        private readonly PictureBox _ClearIcon = new PictureBox();

        public TextBoxIcon()
        {
            InitializeComponent();

            _FindIcon.Image = ViewResources.Find;
            // The box width follows the image, so later margin math depends on the resource image
            // size.
            _FindIcon.Width = _FindIcon.Image.Width;
            _FindIcon.Dock = DockStyle.Left;
            _FindIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            _FindIcon.Cursor = Cursors.Default;

            _ClearIcon.Image = ViewResources.Remove;
            _ClearIcon.Width = _ClearIcon.Image.Width;
            _ClearIcon.Dock = DockStyle.Right;
            _ClearIcon.Location = new Point(this.Right - _ClearIcon.Width, 0);
            _ClearIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            _ClearIcon.Cursor = Cursors.Hand;
            _ClearIcon.MouseClick += new MouseEventHandler(ClearIcon_MouseClick);

            this.Controls.Add(_FindIcon);
            this.Controls.Add(_ClearIcon);

            // This sets the starting state; OnTextChanged keeps it in step afterwards.
            _ClearIcon.Visible = (this.Text.Length > 0);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            _ClearIcon.Visible = (this.Text.Length > 0);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            _FindIcon.Size = new Size(_FindIcon.Width, this.ClientSize.Height + 2);
            _FindIcon.Location = new Point(this.ClientSize.Width - _FindIcon.Width, -1);
            _ClearIcon.Size = new Size(_ClearIcon.Width, this.ClientSize.Height + 2);
            _ClearIcon.Location = new Point(this.ClientSize.Width - _ClearIcon.Width, -1);

            // EM_SETMARGINS takes the right margin in the high word of lParam: a 16-pixel icon
            // gives (16+1)<<16 = 1114112.
            PInvoke.SendMessage(this.Handle, EM_SETMARGINS, (IntPtr)EC_RIGHTMARGIN, (IntPtr)(((_ClearIcon.Width + 1) << 16)));
            // The left margin goes in the low word, so the value is the plain width plus one.
            PInvoke.SendMessage(this.Handle, EM_SETMARGINS, (IntPtr)EC_LEFTMARGIN, (IntPtr)(_FindIcon.Width + 1));
        }

        private void ClearIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // Clearing raises OnTextChanged, which hides this icon again.
            this.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextBoxIcon));
            this.SuspendLayout();
            // $this
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
    }
}
