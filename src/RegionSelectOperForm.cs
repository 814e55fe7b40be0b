/*
 * Draws the nine sizing grippers as a borderless, topmost overlay over a RegionSelectForm's
 * selected region. A drag on a gripper resizes or moves that region. On load it copies the owner's
 * bounds and follows the owner's SelectedRegionChanged event to move the grippers and refresh a "W
 * X H" size label. A drag runs mouse down, then moving, then mouse up. Mouse down saves the region
 * in startBounds and shows only the dragged gripper and the label. Each move derives a new region
 * from startBounds. Mouse up shows all grippers again, hides the label and raises OperEnd.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    public class RegionSelectOperForm : Form
    {
        /// <summary>
        /// Starts with an empty delegate so OperEnd can be raised without a null check when nobody
        /// subscribes.
        /// </summary>
        public event EventHandler OperEnd = delegate { };

        private IContainer components;

        private RegionSizingGripper gripper5;

        private RegionSizingGripper gripper1;

        private RegionSizingGripper gripper2;

        private RegionSizingGripper gripper3;

        private RegionSizingGripper gripper4;

        private RegionSizingGripper gripper7;

        private RegionSizingGripper gripper8;

        private RegionSizingGripper gripper9;

        private RegionSizingGripper gripper6;

        public RegionSelectForm OwnerForm { get; private set; }

        /// <summary>
        /// The owner's region at mouse down; every move in the same drag passes this to
        /// CalculateNewRegion, not the region left by the previous move.
        /// </summary>
        private Rectangle startBounds = Rectangle.Empty;

        private SizingTextForm sizingTextFrm = new SizingTextForm();

        public RegionSelectOperForm()
        {
        }

        /// <summary>
        /// Builds the controls and sets Owner so this overlay stays above the region form. It also
        /// makes this form the size label's owner and sets the label's height from the scaled value
        /// for 22.
        /// </summary>
        public RegionSelectOperForm(RegionSelectForm ownerForm)
            : this()
        {
            this.InitializeComponent();

            this.Owner = ownerForm;
            this.OwnerForm = ownerForm;
            this.sizingTextFrm.Owner = this;
            this.sizingTextFrm.Height = DpiHelper.GetScaledValue(22, ScaleXY.Y);

            this.BindGripperEvents();
        }

        /// <summary>
        /// 显示或隐藏全部的Gripper。
        /// </summary>
        public void ShowAllGrippers(bool show)
        {
            // Unlike ShowGripper, this ignores ManualResizable and sets every gripper to the given
            // value.
            Control[] grippers = new Control[] 
            {
                gripper1, 
                gripper2, 
                gripper3, 
                gripper4, 
                gripper5, 
                gripper6, 
                gripper7, 
                gripper8, 
                gripper9 
            };

            foreach (Control g in grippers)
            {
                g.Visible = show;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.OwnerForm != null)
            {
                // Matching the owner's bounds keeps this form's client coordinates aligned with
                // the owner's, which the gripper positions rely on.
                this.Bounds = this.OwnerForm.Bounds; // 设置起始窗体大小。
                    
                // 绑定事件。
                // 显示尺寸文字窗体。
                this.sizingTextFrm.SizingText = string.Format("{0} X {1}",
                    this.OwnerForm.SelectedRegion.Width, this.OwnerForm.SelectedRegion.Height);

                // Each region change, including ones made by a drag here, moves the grippers and
                // rewrites the size text, for example "320 X 240".
                this.OwnerForm.SelectedRegionChanged += 
                    delegate(object sender, EventArgs args)
                    {
                        this.UpdateGrippersLocation();

                        this.sizingTextFrm.SizingText = string.Format("{0} X {1}",
                            this.OwnerForm.SelectedRegion.Width, this.OwnerForm.SelectedRegion.Height);
                    };
            }

            // Runs even without an owner, so the grippers get a first position in both cases.
            this.UpdateGrippersLocation();
        }

        private void BindGripperEvents()
        { 
            RegionSizingGripper[] grippers = new RegionSizingGripper[] 
            {
                this.gripper1, 
                this.gripper2, 
                this.gripper3, 
                this.gripper4, 
                this.gripper5, 
                this.gripper6, 
                this.gripper7, 
                this.gripper8, 
                this.gripper9 
            };

            foreach (RegionSizingGripper g in grippers)
            { 
                g.MouseDown += new MouseEventHandler(OnGripperMouseDown);
                g.MouseUp += new MouseEventHandler(OnGripperMouseUp);
                g.MouseDownMoving += new EventHandler(OnGripperMouseDownMoving);
            }
        }

        private void OnGripperMouseDown(object sender, MouseEventArgs e)
        {
            if (this.OwnerForm != null)
            {
                RegionSizingGripper gripper = sender as RegionSizingGripper;

                // Without this snapshot, moves in a drag would not share one starting region.
                this.startBounds = this.OwnerForm.SelectedRegion;
                this.ShowGripper(gripper);
                this.UpdateSizingTextLocation(gripper);
                this.sizingTextFrm.ShowNoActive();
            }
        }

        private void OnGripperMouseUp(object sender, MouseEventArgs e)
        {
            this.ShowGripper(null);
            this.sizingTextFrm.Hide();
            // Raised after every drag, whether or not the region changed.
            this.OperEnd(this, EventArgs.Empty);
        }

        private void OnGripperMouseDownMoving(object sender, EventArgs e)
        {
            RegionSizingGripper gripper = sender as RegionSizingGripper;


            if (gripper != null)
            {
                if (this.OwnerForm != null)
                {
                    // A drag ignores the owner check; the gripper still repaints and moves the
                    // label.
                    this.OwnerForm.SelectedRegion = gripper.CalculateNewRegion(this.startBounds);
                }
                this.Invalidate(gripper.Bounds);
                this.UpdateSizingTextLocation(gripper);
                // Update forces the invalidated area to paint now, so the gripper redraws while
                // the mouse is still held.
                this.Update();
            }
        }

        private void ShowGripper(RegionSizingGripper curGripper)
        {
            RegionSizingGripper[] grippers = new RegionSizingGripper[] 
            {
                this.gripper1, 
                this.gripper2, 
                this.gripper3, 
                this.gripper4, 
                this.gripper5, 
                this.gripper6, 
                this.gripper7, 
                this.gripper8, 
                this.gripper9 
            };

            foreach (RegionSizingGripper g in grippers)
            {
                // A gripper is visible only if it is the dragged one (or none is) and the owner
                // allows manual resizing. With no owner, resizing counts as allowed. So
                // ShowGripper(null) shows all nine, unless resizing is off, in which case all are
                // hidden.
                g.Visible = (curGripper == null || curGripper == g) && 
                    (this.OwnerForm != null ? this.OwnerForm.ManualResizable : true);
            }
        }

        private void UpdateGrippersLocation()
        { 
            if (this.OwnerForm != null)
            {
                RegionSizingGripper[] grippers = new RegionSizingGripper[] 
                {
                    this.gripper1, 
                    this.gripper2, 
                    this.gripper3, 
                    this.gripper4, 
                    this.gripper5, 
                    this.gripper6, 
                    this.gripper7, 
                    this.gripper8, 
                    this.gripper9 
                };

                foreach (RegionSizingGripper g in grippers)
                {
                    // Each gripper works out its own spot from the owner's region through its
                    // SizingPosition.
                    g.UpdateLocation(this.OwnerForm.SelectedRegion);
                }
            }
            else
            {
                // Without an owner, positions are computed here around Rectangle.Empty, so all
                // nine sit around the origin, one scaled margin outside it.
                int scaledMargins = DpiHelper.GetScaledValue(8, ScaleXY.X); // 等比缩放。
                Rectangle bounds = Screen.FromHandle(this.Handle).Bounds;

                Rectangle selRect = this.OwnerForm != null ? this.OwnerForm.SelectedRegion : Rectangle.Empty;
                // Example: with selRect.X at 100, a margin of 8 and gripper1 25 wide, midLeft is
                // 100 - 8 - 25 = 67.
                int midLeft = selRect.X - scaledMargins - this.gripper1.Width;
                int midTop = selRect.Y - scaledMargins - this.gripper1.Height;

                // 左上角。
                // 避免左上角Gripper超出屏幕左侧。
                if (midLeft < bounds.Left)
                {
                    // If the outside spot would be left of the screen, the top-left gripper moves
                    // inside the region, one margin right of its left edge.
                    this.gripper1.Location = new Point(
                        selRect.X + scaledMargins, midTop);
                }
                else
                {
                    this.gripper1.Location = new Point(midLeft, midTop);
                }

                // 中上。
                this.gripper2.Location = new Point(
                    selRect.X + (selRect.Width - this.gripper2.Width) / 2,
                    selRect.Y - scaledMargins - this.gripper2.Height);
                // 右上。
                this.gripper3.Location = new Point(
                    selRect.Right + scaledMargins,
                    selRect.Y - scaledMargins - this.gripper3.Height);

                // 中左。
                this.gripper4.Location = new Point(
                    selRect.X - scaledMargins - this.gripper4.Width,
                    selRect.Y + (selRect.Height - this.gripper4.Height) / 2);
                // 中部。
                this.gripper5.Location = new Point(
                    selRect.X + (selRect.Width - this.gripper5.Width) / 2,
                    selRect.Y + (selRect.Height - this.gripper5.Height) / 2);
                // 中右。
                this.gripper6.Location = new Point(
                    selRect.Right + scaledMargins,
                    selRect.Y + (selRect.Height - this.gripper6.Height) / 2);

                // 左下。
                this.gripper7.Location = new Point(
                    selRect.X - scaledMargins - this.gripper7.Width,
                    selRect.Bottom + scaledMargins);
                // 中下。
                this.gripper8.Location = new Point(
                    selRect.X + (selRect.Width - this.gripper8.Width) / 2,
                    selRect.Bottom + scaledMargins);
                // 右下。
                this.gripper9.Location = new Point(
                    selRect.Right + scaledMargins,
                    selRect.Bottom + scaledMargins);
            }
        }

        private void UpdateSizingTextLocation(RegionSizingGripper showingGripper)
        {
            if (showingGripper != null)
            {
                // CalculateTextLocation gives a point in this form's client area; the label is a
                // separate top-level form, so the point is converted to screen coordinates.
                this.sizingTextFrm.Location = this.PointToScreen(
                    showingGripper.CalculateTextLocation(this.sizingTextFrm.Size, 
                        this.OwnerForm != null ? this.OwnerForm.SelectedRegion : Rectangle.Empty));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the Location values here are replaced by UpdateGrippersLocation on
        /// load, and gripper5 keeps its default SizingPosition. TransparencyKey equals BackColor,
        /// so the form's background is see-through and only the grippers show.
        /// </summary>
        private void InitializeComponent()
        {
            this.gripper6 = new Zenvitor.OnlineRecorder.Controls.RegionSizingGripper();
            this.gripper9 = new Zenvitor.OnlineRecorder.Controls.RegionSizingGripper();
            this.gripper8 = new Zenvitor.OnlineRecorder.Controls.RegionSizingGripper();
            this.gripper7 = new Zenvitor.OnlineRecorder.Controls.RegionSizingGripper();
            this.gripper4 = new Zenvitor.OnlineRecorder.Controls.RegionSizingGripper();
            this.gripper3 = new Zenvitor.OnlineRecorder.Controls.RegionSizingGripper();
            this.gripper2 = new Zenvitor.OnlineRecorder.Controls.RegionSizingGripper();
            this.gripper1 = new Zenvitor.OnlineRecorder.Controls.RegionSizingGripper();
            this.gripper5 = new Zenvitor.OnlineRecorder.Controls.RegionSizingGripper();
            this.SuspendLayout();
            // 
            // gripper6
            // 
            this.gripper6.BackColor = System.Drawing.Color.Transparent;
            this.gripper6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper6.Location = new System.Drawing.Point(285, 145);
            this.gripper6.Name = "gripper6";
            this.gripper6.Size = new System.Drawing.Size(37, 17);
            this.gripper6.SizingPosition = SizingPosition.MiddleRight;
            this.gripper6.TabIndex = 8;
            // 
            // gripper9
            // 
            this.gripper9.BackColor = System.Drawing.Color.Transparent;
            this.gripper9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper9.Location = new System.Drawing.Point(285, 224);
            this.gripper9.Name = "gripper9";
            this.gripper9.Size = new System.Drawing.Size(25, 25);
            this.gripper9.SizingPosition = SizingPosition.BottomRight;
            this.gripper9.TabIndex = 7;
            // 
            // gripper8
            // 
            this.gripper8.BackColor = System.Drawing.Color.Transparent;
            this.gripper8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper8.Location = new System.Drawing.Point(192, 224);
            this.gripper8.Name = "gripper8";
            this.gripper8.Size = new System.Drawing.Size(17, 37);
            this.gripper8.SizingPosition = SizingPosition.BottomCenter;
            this.gripper8.TabIndex = 6;
            // 
            // gripper7
            // 
            this.gripper7.BackColor = System.Drawing.Color.Transparent;
            this.gripper7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper7.Location = new System.Drawing.Point(92, 224);
            this.gripper7.Name = "gripper7";
            this.gripper7.Size = new System.Drawing.Size(25, 25);
            this.gripper7.SizingPosition = SizingPosition.BottomLeft;
            this.gripper7.TabIndex = 5;
            // 
            // gripper4
            // 
            this.gripper4.BackColor = System.Drawing.Color.Transparent;
            this.gripper4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper4.Location = new System.Drawing.Point(92, 145);
            this.gripper4.Name = "gripper4";
            this.gripper4.Size = new System.Drawing.Size(37, 17);
            this.gripper4.SizingPosition = SizingPosition.MiddleLeft;
            this.gripper4.TabIndex = 4;
            // 
            // gripper3
            // 
            this.gripper3.BackColor = System.Drawing.Color.Transparent;
            this.gripper3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper3.Location = new System.Drawing.Point(285, 69);
            this.gripper3.Name = "gripper3";
            this.gripper3.Size = new System.Drawing.Size(25, 25);
            this.gripper3.SizingPosition = SizingPosition.TopRight;
            this.gripper3.TabIndex = 3;
            // 
            // gripper2
            // 
            this.gripper2.BackColor = System.Drawing.Color.Transparent;
            this.gripper2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper2.Location = new System.Drawing.Point(192, 69);
            this.gripper2.Name = "gripper2";
            this.gripper2.Size = new System.Drawing.Size(17, 37);
            this.gripper2.SizingPosition = SizingPosition.TopCenter;
            this.gripper2.TabIndex = 2;
            // 
            // gripper1
            // 
            this.gripper1.BackColor = System.Drawing.Color.Transparent;
            this.gripper1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper1.Location = new System.Drawing.Point(92, 69);
            this.gripper1.Name = "gripper1";
            this.gripper1.Size = new System.Drawing.Size(25, 25);
            this.gripper1.SizingPosition = SizingPosition.TopLeft;
            this.gripper1.TabIndex = 1;
            // 
            // gripper5
            // 
            this.gripper5.BackColor = System.Drawing.Color.Transparent;
            this.gripper5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper5.Location = new System.Drawing.Point(192, 145);
            this.gripper5.Name = "gripper5";
            this.gripper5.Size = new System.Drawing.Size(38, 37);
            this.gripper5.TabIndex = 0;
            // 
            // RegionSelectOperForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.ClientSize = new System.Drawing.Size(503, 324);
            this.Controls.Add(this.gripper6);
            this.Controls.Add(this.gripper9);
            this.Controls.Add(this.gripper8);
            this.Controls.Add(this.gripper7);
            this.Controls.Add(this.gripper4);
            this.Controls.Add(this.gripper3);
            this.Controls.Add(this.gripper2);
            this.Controls.Add(this.gripper1);
            this.Controls.Add(this.gripper5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RegionSelectOperForm";
            this.ShowInTaskbar = false;
            this.Text = "RegionSelectOperForm";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(248, 248, 248);
            this.ResumeLayout(false);

        }
    }
}
