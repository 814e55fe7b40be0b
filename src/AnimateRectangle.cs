using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The moving dashed border drawn around the recorded region by its owner's OnPaint. Start
    /// sets the dashes moving (the owner's border strip is repainted on each tick), Stop holds
    /// them still. The border lies just outside the region, so it is not recorded.
    /// </summary>
    class AnimateRectangle
    {
        private Control owner;
        private Timer timer = new Timer();
        private float dashOffset = 0;
        private Rectangle lastRect = Rectangle.Empty;
        private int penWidth = DpiHelper.GetScaledValue(2, ScaleXY.X);

        public AnimateRectangle(Control owner)
        {
            this.owner = owner;
            timer.Interval = 100;
            timer.Tick += OnTimerTick;
        }

        public void Start()
        {
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        /// <summary>
        /// Draws the border around rect (owner's client coordinates): moving dashes over white, or a
        /// plain line while the region is being dragged.
        /// </summary>
        public void Draw(Graphics g, Rectangle rect, bool dragging)
        {
            lastRect = rect;
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            Rectangle border = rect;
            border.Inflate(penWidth / 2 + 1, penWidth / 2 + 1);

            using (Pen back = new Pen(dragging ? ResMgr.Table.SelectedRegionBorderColor : Color.White, penWidth))
            {
                g.DrawRectangle(back, border);
            }
            if (!dragging)
            {
                using (Pen dash = new Pen(ResMgr.Table.SelectedRegionBorderColor, penWidth))
                {
                    dash.DashStyle = DashStyle.Dash;
                    dash.DashOffset = dashOffset;
                    g.DrawRectangle(dash, border);
                }
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            dashOffset = (dashOffset + 1) % 8;
            if (owner == null || owner.IsDisposed || lastRect.IsEmpty)
            {
                return;
            }

            // Only the four strips under the border are repainted.
            int w = penWidth + 2;
            foreach (Rectangle strip in RegionSelectForm.FrameStrips(Rectangle.Inflate(lastRect, w, w), w * 2))
            {
                owner.Invalidate(strip);
            }
        }
    }
}
