using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.BaseForms
{
    /// <summary>
    /// A window whose whole look is one bitmap with transparent parts, given with
    /// UpdateLayeredWindow. Windows Forms on Mono has no per-pixel transparency, so the bitmap is
    /// drawn over a copy of the screen taken where the window shows, just before it shows. Until
    /// its first bitmap the window shows nothing: it waits off the screen.
    /// </summary>
    public class LayeredForm : BaseForm
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(LayeredForm));

        private static readonly Point OffScreen = new Point(-32000, -32000);

        private Bitmap content;
        private Bitmap background;
        private Point? waitingLocation;

        public LayeredForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Shows the bitmap as the window's content, from the window's top-left corner.
        /// </summary>
        protected void UpdateLayeredWindow(Bitmap bitmap)
        {
            Bitmap old = content;
            content = new Bitmap(bitmap);
            if (old != null)
            {
                old.Dispose();
            }
            if (waitingLocation.HasValue)
            {
                Location = waitingLocation.Value;
                waitingLocation = null;
                CaptureBackground();
            }
            // As on Windows, the bitmap is on the screen when this returns.
            Invalidate();
            Update();
            RegionSelectForm.SyncDisplay();
        }

        protected override void SetVisibleCore(bool value)
        {
            if (value && !Visible && !InDesigner)
            {
                if (content == null)
                {
                    if (!waitingLocation.HasValue)
                    {
                        waitingLocation = Location;
                        StartPosition = FormStartPosition.Manual;
                        Location = OffScreen;
                    }
                }
                else
                {
                    CaptureBackground();
                }
            }
            base.SetVisibleCore(value);
            if (!value)
            {
                // As on Windows, a hidden window is off the screen before the caller goes on.
                RegionSelectForm.SyncDisplay();
            }
        }

        protected override void DestroyHandle()
        {
            base.DestroyHandle();
            // So is a closed one.
            RegionSelectForm.SyncDisplay();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (background != null)
            {
                e.Graphics.DrawImageUnscaled(background, 0, 0);
            }
            else
            {
                e.Graphics.Clear(BackColor);
            }
            if (content != null)
            {
                e.Graphics.DrawImageUnscaled(content, 0, 0);
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (content != null)
                {
                    content.Dispose();
                    content = null;
                }
                if (background != null)
                {
                    background.Dispose();
                    background = null;
                }
            }
            base.Dispose(disposing);
        }

        private void CaptureBackground()
        {
            if (background != null)
            {
                background.Dispose();
                background = null;
            }
            if (Width <= 0 || Height <= 0)
            {
                return;
            }
            // Only the part on a screen can be copied.
            Rectangle visible = Rectangle.Intersect(Bounds, ScreenHelper.GetAllScreenBounds());
            if (visible.Width <= 0 || visible.Height <= 0)
            {
                return;
            }
            try
            {
                Bitmap bmp = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(BackColor);
                    g.CopyFromScreen(visible.Location, new Point(visible.X - Left, visible.Y - Top), visible.Size);
                }
                background = bmp;
            }
            catch (Exception ex)
            {
                log.Warn("Could not copy the screen under the window: " + ex.Message);
            }
        }
    }
}
