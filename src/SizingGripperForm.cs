using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.BaseForms;
using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// A region handle as a small window of its own (RecBackgroundForm's moving gripper). It works
    /// as RegionSizingGripper does: while the left button is down each mouse move raises
    /// MouseDownMoving, and CalculateNewRegion gives the region the drag makes of the start region.
    /// </summary>
    public class SizingGripperForm : BaseForm
    {
        private bool mouseIsDown = false;
        private Point mouseDownPos = Point.Empty;

        public event EventHandler MouseDownMoving = delegate { };

        private readonly SizingPosition sizingPosition;

        public SizingGripperForm(SizingPosition position)
        {
            sizingPosition = position;

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = ResMgr.Table.SelectedRegionBorderColor;
            Cursor = position == SizingPosition.MiddleCenter ? Cursors.SizeAll : Cursors.Hand;
            DoubleBuffered = true;
        }

        /// <summary>
        /// The region the drag so far makes of startBounds (screen coordinates).
        /// </summary>
        public Rectangle CalculateNewRegion(Rectangle startBounds)
        {
            Point pos = Control.MousePosition;
            return RegionSizingGripper.CalculateNewRegion(sizingPosition, startBounds,
                new Size(pos.X - mouseDownPos.X, pos.Y - mouseDownPos.Y), ScreenHelper.GetAllScreenBounds());
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseIsDown = true;
                mouseDownPos = Control.MousePosition;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseIsDown)
            {
                MouseDownMoving(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mouseIsDown = false;
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image back = ResMgr.Table.RegionMoveBack;
            if (back != null)
            {
                e.Graphics.DrawImage(back, ClientRectangle);
            }
            Image image = RegionSizingGripper.GetGripperImage(sizingPosition);
            if (image != null)
            {
                e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            }
        }
    }
}
