using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls
{
    /// <summary>
    /// The player's time bar: the playing position, and a selection between a start and an end
    /// gripper that marks the part to save. A click on the bar scrolls playback there; dragging a
    /// gripper moves that end of the selection. Times given to SetPlayingProgress and TotalDuration
    /// are in seconds; GetSelection answers in milliseconds.
    /// </summary>
    public class PlayerProgressBar : UserControl
    {
        public delegate void ScrollEventHandler(double scrollValue);

        public delegate void SelectionChangedEventHandler(object sender, bool isStart);

        private double selectionStartPercent;
        private double selectionEndPercent = 100;
        private double curTime;
        private int dragging; // 0 none, 1 start gripper, 2 end gripper
        private int hovering;

        public event ScrollEventHandler ProcessScroll = v => { };

        public event SelectionChangedEventHandler SelectionChanged = (s, b) => { };

        public PlayerProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Length of the video in seconds.
        /// </summary>
        [DefaultValue(0D)]
        public double TotalDuration { get; set; }

        /// <summary>
        /// Audio levels along the bar; the player sets none (null), so no wave is drawn.
        /// </summary>
        [DefaultValue(null)]
        public float[] WaveSamples { get; set; }

        [Browsable(false)]
        public double SelectionStartPercent
        {
            get { return selectionStartPercent; }
        }

        [Browsable(false)]
        public double SelectionEndPercent
        {
            get { return selectionEndPercent; }
        }

        [Browsable(false)]
        public Point LeftProgressPoint
        {
            get { return new Point(PercentToX(selectionStartPercent), Height / 2); }
        }

        [Browsable(false)]
        public Point RightProgressPoint
        {
            get { return new Point(PercentToX(selectionEndPercent), Height / 2); }
        }

        public void SelectAll()
        {
            SetSelection(0, 100);
        }

        /// <summary>
        /// The selected part in milliseconds; all, or an unknown length, gives the whole video.
        /// </summary>
        public void GetSelection(out long start, out long duration, bool all)
        {
            double total = TotalDuration * 1000;
            if (all || total <= 0)
            {
                start = 0;
                duration = (long)total;
                return;
            }

            start = (long)(selectionStartPercent / 100 * total);
            duration = (long)(selectionEndPercent / 100 * total) - start;
        }

        public void SetPlayingProgress(long curTime, long totalDuration)
        {
            this.curTime = curTime;
            TotalDuration = totalDuration;
            Invalidate();
        }

        /// <summary>
        /// Sets both ends in percent (0-100); the start never passes the end.
        /// </summary>
        internal void SetSelection(double startPercent, double endPercent)
        {
            selectionEndPercent = Math.Max(0, Math.Min(100, endPercent));
            selectionStartPercent = Math.Max(0, Math.Min(selectionEndPercent, startPercent));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var g = e.Graphics;
            var track = TrackRect;
            using (var brush = new SolidBrush(ResMgr.Table.PlayerProgressBackColor))
            {
                g.FillRectangle(brush, track);
            }

            int startX = PercentToX(selectionStartPercent);
            int endX = PercentToX(selectionEndPercent);
            using (var brush = new SolidBrush(ResMgr.Table.PlayerProgressSelectedColor))
            {
                g.FillRectangle(brush, startX, track.Top, endX - startX, track.Height);
            }

            if (TotalDuration > 0)
            {
                int curX = PercentToX(Math.Min(100, curTime / TotalDuration * 100));
                using (var brush = new SolidBrush(ResMgr.Table.PlayerProgressCurrentColor))
                {
                    g.FillRectangle(brush, track.Left, track.Top, curX - track.Left, track.Height);
                    g.FillRectangle(brush, curX - 1, track.Top - track.Height, 2, track.Height * 3);
                }
            }

            DrawGripper(g, startX, true);
            DrawGripper(g, endX, false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            dragging = HitGripper(e.X);
            if (dragging == 0 && TrackRect.Width > 0)
            {
                double value = Math.Max(0, Math.Min(1, (double)(e.X - TrackRect.Left) / TrackRect.Width));
                ProcessScroll(value);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging == 0)
            {
                int hit = HitGripper(e.X);
                if (hit != hovering)
                {
                    hovering = hit;
                    Cursor = hit != 0 ? Cursors.SizeWE : Cursors.Default;
                    Invalidate();
                }

                return;
            }

            double percent = XToPercent(e.X);
            if (dragging == 1)
            {
                SetSelection(Math.Min(percent, selectionEndPercent), selectionEndPercent);
            }
            else
            {
                SetSelection(selectionStartPercent, Math.Max(percent, selectionStartPercent));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging != 0)
            {
                bool isStart = dragging == 1;
                dragging = 0;
                SelectionChanged(this, isStart);
            }
        }

        private int GripperWidth
        {
            get { return DpiHelper.GetScaledValue(10, ScaleXY.X); }
        }

        /// <summary>
        /// The player's time labels lie over both ends of the bar, so the track leaves room for
        /// them.
        /// </summary>
        private Rectangle TrackRect
        {
            get
            {
                int h = DpiHelper.GetScaledValue(6, ScaleXY.Y);
                int margin = DpiHelper.GetScaledValue(64, ScaleXY.X);
                return new Rectangle(margin, (Height - h) / 2, Math.Max(0, Width - margin * 2), h);
            }
        }

        private int PercentToX(double percent)
        {
            var track = TrackRect;
            return track.Left + (int)(track.Width * percent / 100);
        }

        private double XToPercent(int x)
        {
            var track = TrackRect;
            return track.Width <= 0 ? 0 : Math.Max(0, Math.Min(100, (x - track.Left) * 100.0 / track.Width));
        }

        /// <summary>
        /// 1 for the start gripper, 2 for the end gripper, 0 for neither; the end wins when both are
        /// at the same place and the pointer is right of it.
        /// </summary>
        private int HitGripper(int x)
        {
            int startX = PercentToX(selectionStartPercent);
            int endX = PercentToX(selectionEndPercent);
            int half = GripperWidth / 2 + 2;
            bool onStart = Math.Abs(x - startX) <= half;
            bool onEnd = Math.Abs(x - endX) <= half;
            if (onStart && onEnd)
            {
                return x > startX ? 2 : 1;
            }

            return onStart ? 1 : onEnd ? 2 : 0;
        }

        private void DrawGripper(Graphics g, int x, bool isStart)
        {
            int w = GripperWidth;
            int h = DpiHelper.GetScaledValue(22, ScaleXY.Y);
            var rect = new Rectangle(x - w / 2, (Height - h) / 2, w, h);
            bool hover = hovering == (isStart ? 1 : 2) || dragging == (isStart ? 1 : 2);
            using (var brush = new SolidBrush(hover ? ResMgr.Table.PlayerProgressCurrentColor : ResMgr.Table.PlayerProgressSelectedColor))
            {
                g.FillRectangle(brush, rect);
            }

            Image image = isStart
                ? (hover ? ResMgr.Table.PlayerSelectGripperStartHover : ResMgr.Table.PlayerSelectGripperStartNormal)
                : (hover ? ResMgr.Table.PlayerSelectGripperEndHover : ResMgr.Table.PlayerSelectGripperEndNormal);
            if (image != null)
            {
                g.DrawImage(image, rect);
            }
        }
    }
}
