using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.BaseForms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// A window drawn as a whole into a bitmap by DrawOnBitmapBuffer, each time it shows or
    /// changes size, and shown as a layered window.
    /// </summary>
    public class DirectDrawForm : LayeredForm
    {
        private bool transparent;

        public DirectDrawForm()
        {
            ShowInTaskbar = false;
        }

        /// <summary>
        /// A transparent window lets the mouse through to the windows below (on Windows).
        /// </summary>
        protected void SetTransparent(bool transparent)
        {
            if (this.transparent != transparent)
            {
                this.transparent = transparent;
                if (IsHandleCreated)
                {
                    RecreateHandle();
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (transparent)
                {
                    cp.ExStyle |= (int)ExtendedWindowStyles.Transparent;
                }
                return cp;
            }
        }

        protected virtual void DrawOnBitmapBuffer(Bitmap bitmap)
        {
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                DrawBuffer();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Visible)
            {
                DrawBuffer();
            }
        }

        private void DrawBuffer()
        {
            if (Width <= 0 || Height <= 0)
            {
                return;
            }
            using (Bitmap buffer = new Bitmap(Width, Height))
            {
                DrawOnBitmapBuffer(buffer);
                UpdateLayeredWindow(buffer);
            }
        }
    }
}
