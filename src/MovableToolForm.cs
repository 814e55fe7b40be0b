/*
 * A borderless tool window that the user drags by holding the left mouse button in it. The
 * left-edge gripper strip only changes the cursor. The drag is tracked in screen coordinates from
 * the position captured on mouse-down, and MovingEnding fires when the left button is released
 * after a drag. Subclasses can react to a drag starting or stopping by overriding
 * OnMouseDownMovingChanged, and can draw the gripper with DrawGripper.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Zenvitor.OnlineRecorder
{
    public class MovableToolForm : BaseForms.ShadowedForm
    {
        /// <summary>
        /// Width of the gripper strip: 12 pixels at 96 DPI, scaled horizontally with DPI.
        /// </summary>
        private readonly int gripperWidth = DpiHelper.GetScaledValue(12, ScaleXY.X);
        private bool mouseOnGripper;
        protected bool MouseOnGripper
        {
            get { return mouseOnGripper; }
            set
            {
                if (mouseOnGripper != value)
                {
                    mouseOnGripper = value;
                    // Setting the cursor only on a real change avoids resetting it on every mouse
                    // move.
                    Cursor = mouseOnGripper ? Cursors.SizeAll : Cursors.Default;
                }
            }
        }
        private bool mouseDownMoving;
        protected bool MouseDownMoving
        {
            get { return mouseDownMoving; }
            set
            {
                if (mouseDownMoving != value)
                {
                    mouseDownMoving = value;
                    // Calls the subclass hook only when dragging actually starts or stops.
                    OnMouseDownMovingChanged();
                }
            }
        }
        public event System.EventHandler MovingEnding = (o, e) => { };
        private Point mouseDownPos = Point.Empty;
        private Point movingStartPos = Point.Empty;
        public MovableToolForm()
        {
            InitializeComponent();
        }
        protected virtual void DrawGripper(System.Drawing.Graphics graphics)
        {
            var gripperImage = ResMgr.Table.ToolFormGripper;
            var size = DpiHelper.GetScaledSize(8, 7);
            var rect = GripperRect;
            // Centers the DPI-scaled 8x7 gripper image inside the strip.
            graphics.DrawImage(gripperImage, rect.Left + (rect.Width - size.Width) / 2, rect.Top + (rect.Height - size.Height) / 2,
                size.Width, size.Height);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (MouseDownMoving)
            {
                // Uses screen coordinates because the form moves under the cursor. Client
                // coordinates would shift with each move and make the window jump. Location is the
                // start position plus the cursor's screen offset since mouse-down.
                var p = PointToScreen(e.Location);
                Location = new Point(movingStartPos.X + (p.X - mouseDownPos.X), movingStartPos.Y + (p.Y - mouseDownPos.Y));
            }
            MouseOnGripper = GripperRect.Contains(e.Location);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // Any left press in the client area starts a drag, not only a press on the gripper
                // strip.
                MouseDownMoving = true;
                movingStartPos = Location;
                mouseDownPos = PointToScreen(e.Location);
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                if (MouseDownMoving)
                {
                    MovingEnding.Invoke(this, System.EventArgs.Empty);
                }
                MouseDownMoving = false;
            }
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // While dragging, the cursor can leave the form; keeping the gripper state then keeps
            // the move cursor until release.
            if (!MouseDownMoving)
            {
                MouseOnGripper = false;
            }
        }
        private Rectangle GripperRect
        {
            get { return new Rectangle(0, 0, gripperWidth, Height); }
        }
        protected virtual void OnMouseDownMovingChanged()
        {
        }

        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            // 
            // MovableToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "MovableToolForm";
            this.Text = "MovableToolForm";
            this.ResumeLayout(false);
        }
    }
}
