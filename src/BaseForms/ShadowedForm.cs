/*
 * Clips a borderless window to a rounded outline and adds the drop-shadow class style when its
 * window is created. The clip region is rebuilt from the form's current size whenever RoundStyle
 * changes and after every resize. RoundStyle.None or a maximized window leaves the window plainly
 * rectangular.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.BaseForms
{
    /// <summary>
    /// A borderless window with rounded corners and the system's drop shadow (CS_DROPSHADOW,
    /// drawn by Windows; other systems draw none).
    /// </summary>
    public class ShadowedForm : BaseForm
    {
        private const int CS_DROPSHADOW = 0x00020000;

        private RoundStyle roundStyle = RoundStyle.None;

        public ShadowedForm()
        {
            FormBorderStyle = FormBorderStyle.None;
        }

        protected RoundStyle RoundStyle
        {
            get { return roundStyle; }
            set
            {
                if (roundStyle != value)
                {
                    roundStyle = value;
                    // The region is rebuilt only on a real change, so setting the same style again
                    // costs nothing.
                    UpdateRegion();
                }
            }
        }

        protected int Radius
        {
            get { return 8; }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }

        protected void SetDoubleBuffer(bool enable)
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, enable);
            // UpdateStyles applies the changed style bits to a window that already has its handle.
            UpdateStyles();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // The path is made from the current Size, so each resize needs a fresh region;
            // otherwise the old outline would clip the new size.
            UpdateRegion();
        }

        private void UpdateRegion()
        {
            if (roundStyle == RoundStyle.None || WindowState == FormWindowState.Maximized)
            {
                // A null Region removes any clipping left from an earlier rounded shape.
                Region = null;
                return;
            }
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(new Rectangle(Point.Empty, Size), Radius, roundStyle, false))
            {
                Region = new Region(path);
            }
        }
    }
}
