/*
 * Draws a topmost, borderless overlay across all screens that frames the region being recorded and
 * keeps its companion windows beside that region: a toolbar, a 45×45 move gripper, a webcam
 * preview box and a countdown form. The region is held in this form's client coordinates, and
 * every assignment through RecRegion runs OnRecRegionSet, which moves the toolbar, gripper and
 * camera box and reshapes the window. OnShown can run a three-tick countdown on a one-second
 * timer, then raise CountdownFinished and place the toolbar. The handlers bound to the static Rec
 * events are removed on close, stop or error, and stop or error also closes the form. While
 * recording, a mouse drag on the overlay or on the gripper moves the region, and each new screen
 * position is sent to Rec.MoveRegionLocation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.OnlineRecorder.BaseForms;
using Zenvitor.Utils.Record;
using log4net;
using System.Threading;
using Zenvitor.OnlineRecorder.Controls;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// 录制遮罩、工具条等展示形式的窗体
    /// </summary>
    internal class RecBackgroundForm : BaseForm
    {
        #region fields
        /// <summary>
        /// Owns countDownTimer, so Dispose releases the timer through this container.
        /// </summary>
        private IContainer components;

        private ILog log = log4net.LogManager.GetLogger(typeof(RecBackgroundForm));

        /// <summary>
        /// Set by OnRecStart and cleared on stop, error or closing; mouse dragging of the region
        /// works only while it is true.
        /// </summary>
        private bool recording = false;
        /// <summary>
        /// True from OnShown until the last countdown tick; while it is set, OnRecResume does not
        /// restart the border animation.
        /// </summary>
        private bool countingDown = false;

        private RecCountdownForm countDownForm;

        private System.Windows.Forms.Timer countDownTimer;
        /// <summary>
        /// Seconds left, lowered once per tick; from 3 it goes 2, 1, 0, so the countdown ends on
        /// the third tick.
        /// </summary>
        private int countDown = 3;

        /// <summary>
        /// Held in this form's client coordinates; the code adds Left/Top or Location to get screen
        /// coordinates for the toolbar, countdown form and recorder.
        /// </summary>
        private Rectangle recRegion = Rectangle.Empty;
        /// <summary>
        /// Must be true before the first region assignment, because OnRecRegionSet creates
        /// animateRect only then; it also gates region dragging in OnMouseDown.
        /// </summary>
        public bool ShowAnimatingBorder { get; set; }

        /// <summary>
        /// Created lazily in OnRecRegionSet; while null, no border is painted and every Start/Stop
        /// call is skipped.
        /// </summary>
        private AnimateRectangle animateRect;

        private CameraShowBox cameraShowBox;
        private RecordControlForm toolBar;
        private SizingGripperForm movingGripper;
        /// <summary>
        /// True between a mouse-down and a mouse-up on the gripper.
        /// </summary>
        private bool gripperMoving = false;
        /// <summary>
        /// The region in screen coordinates at gripper mouse-down; each gripper move computes the
        /// new region from this snapshot rather than from the current region.
        /// </summary>
        private Rectangle gripperStartBounds = Rectangle.Empty;
        private bool mouseIsDown = false;
        /// <summary>
        /// Screen position of the press that began an overlay drag.
        /// </summary>
        private Point mouseDownPos = Point.Empty;
        /// <summary>
        /// Region snapshot, in client coordinates, taken at the press; MoveRecRegion adds the mouse
        /// delta to it.
        /// </summary>
        private Rectangle mouseDownRecRegion = Rectangle.Empty;

        #endregion fields

        #region Public properties & methods

        /// <summary>
        /// 是否开启开始录制的计时器
        /// </summary>
        public bool ShowCountdown { get; set; }

        /// <summary>
        /// 是否将倒计时显示在屏幕中心（否则与录制区域的中心重合）
        /// </summary>
        public bool CountDownCenterScreen { get; set; }

        /// <summary>
        /// Decides whether the toolbar is made visible after the countdown, or at once when no
        /// countdown is shown.
        /// </summary>
        public bool AutoShowToolbar { get; set; }

        /// <summary>
        /// Writing through the setter runs OnRecRegionSet, so assign the property rather than
        /// recRegion to keep the toolbar, gripper, camera box and window shape in line.
        /// </summary>
        public Rectangle RecRegion
        {
            get { return recRegion; }
            private set
            {
                recRegion = value;
                OnRecRegionSet();
            }
        }

        public bool ToolbarVisible
        {
            // False when the form was built without a toolbar or after OnClosed has cleared it.
            get { return toolBar != null && toolBar.Visible; }
        }

        /// <summary>
        /// Only toggles visibility and z-order; it does nothing when no toolbar exists and does not
        /// move it.
        /// </summary>
        public void ShowToolbar(bool show = true)
        {
            if (toolBar != null)
            {
                if (show)
                {
                    toolBar.Visible = true;
                    toolBar.BringToFront();
                }
                else
                {
                    toolBar.Visible = false;
                }
            }
        }

        /// <summary>
        /// Hides the gripper and re-centres it on the region.
        /// </summary>
        public void HideMovingGripper()
        {
            ReLocateGrippoer(false);
        }

        /// <summary>
        /// Expects a rectangle in screen coordinates; only its location is turned into client
        /// coordinates before it is stored.
        /// </summary>
        public void SetRecRegion(Rectangle rect)
        {
            rect.Location = this.PointToClient(rect.Location);
            RecRegion = rect;
        }

        /// <summary>
        /// Takes a location in client coordinates; the recorder gets it in screen coordinates.
        /// </summary>
        public void MoveRecRegionToLocation(Point dstLocation)
        {
            // The local region is set first, which moves the companion windows; the recorder then
            // gets the same point offset by the form's Location, and Refresh repaints the border
            // at once.
            RecRegion = new Rectangle(dstLocation, RecRegion.Size);
            Zenvitor.Utils.Record.Rec.MoveRegionLocation(dstLocation.X + this.Location.X, dstLocation.Y + this.Location.Y);
            this.Refresh();
        }

        /// <summary>
        /// The empty delegate lets the event be raised without a null check.
        /// </summary>
        public event EventHandler CountdownFinished = delegate { };

        #endregion Public properties & methods

        /// <summary>
        /// hasToolbar and hasGripper decide whether those forms exist at all; every later use
        /// null-checks them.
        /// </summary>
        public RecBackgroundForm(bool hasToolbar, bool hasGripper)
        {
            InitializeComponent();

            //不能响应ESCkey事件，因为最近显示在最前面的是隐藏区域
            this.DisableUserClose = true;
            Control.CheckForIllegalCrossThreadCalls = false;

            this.DoubleBuffered = !SystemOperation.IsXPorOlder();
            // The form spans the bounds of every screen, so client coordinates are measured from
            // that combined rectangle's top-left.
            this.Bounds = ScreenHelper.GetAllScreenBounds();
            this.TopMost = true;

            this.ShowCountdown = true;
            this.AutoShowToolbar = true;

            CreateCameraBox();
            // The camera box is bounded by the whole form until a region is set, after which
            // OnRecRegionSet narrows the bounds to RecRegion.
            cameraShowBox.ParentBounds = this.Bounds;

            if (hasToolbar)
            {
                CreateToolbar();
            }

            if (hasGripper)
            {
                CreateMovingGripper();
            }

            // Unbinding happens in OnFormClosing, OnRecStopped and OnRecError; removing a handler
            // that is already gone does nothing in C#, so repeated unbinding is harmless.
            BindRecEvents();
        }

        #region Override methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Each channel is one step away from LimeGreen; used as TransparencyKey, every pixel
            // painted in this colour is see-through, so only the border and the child controls
            // show.
            this.BackColor = Color.FromArgb(Color.LimeGreen.R - 1, Color.LimeGreen.G + 1, Color.LimeGreen.B - 1);
            TransparencyKey = this.BackColor;

            // Hooked here so the window shape follows every move, resize or show/hide of the
            // camera box.
            this.cameraShowBox.VisibleChanged += OnCameraShowBoxChanged;
            this.cameraShowBox.LocationChanged += (s, a) => ShapeOverlay();
            this.cameraShowBox.SizeChanged += (s, a) => ShapeOverlay();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // With a countdown, the toolbar is placed by the last timer tick; without one, it is
            // placed right away.
            if (ShowCountdown)
            {
                countingDown = true;
                ShowCountdownForm();

                countDownTimer.Start();
            }
            else
            {
                ReLocateToolbar(AutoShowToolbar);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Cleanup runs only when the close was not cancelled: unbind the recorder, clear both
            // flags, stop any webcam preview and stop the border animation.
            if (!e.Cancel)
            {
                UnBindRecEvents();

                this.recording = false;
                this.countingDown = false;

                if (toolBar != null && toolBar.SelectedWebcam!= null)
                {
                    RecordHelper.StopWebcamDevicePreview(toolBar.SelectedWebcam);
                }

                if (this.animateRect != null)
                {
                    this.animateRect.Stop();
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Runs after the form is gone; clearing toolBar makes ToolbarVisible return false from
            // then on.
            if (toolBar != null)
            {
                this.toolBar.DoClose();
                toolBar = null;
            }

            if (movingGripper != null)
            {
                this.movingGripper.DoClose();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // A drag starts only while recording, with the border shown and region moving enabled
            // in AppConfig; toolbar buttons are unchecked so no tool stays active during the drag.
            if (recording && ShowAnimatingBorder && AppConfig.RecEnableMoveRegion)
            {
                this.mouseIsDown = true;
                this.mouseDownPos = this.PointToScreen(e.Location);

                mouseDownRecRegion = RecRegion;

                if (toolBar != null)
                {
                    this.toolBar.UncheckButtons();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (recording && mouseIsDown && AppConfig.RecEnableMoveRegion)
            {
                MoveRecRegion(this.PointToScreen(e.Location));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The toolbar's editing display is refreshed only when a drag begun here ends;
            // Invalidate repaints the border in its non-drag style.
            if (this.mouseIsDown && toolBar != null)
            {
                this.toolBar.UpdateEditingShow();
            }
            this.mouseIsDown = false;

            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.animateRect != null)
            {
                // The third argument is true only during an overlay drag, so the border is drawn
                // differently while it is being moved.
                animateRect.Draw(e.Graphics, this.RecRegion, recording && this.mouseIsDown);
            }
        }

        #endregion Override methods

        #region Private methods

        /// <summary>
        /// With countDown at 3 the ticks show 2, 1 and then 0, which the countdown form draws as
        /// "GO!"; at 0 the timer stops and the countdown ends.
        /// </summary>
        private void countDownTimer_Tick(object sender, EventArgs e)
        {
            countDown--;
            if (countDownForm != null)
            {
                countDownForm.UpdateCountdown(countDown);
            }

            if (countDown <= 0)
            {
                countDownTimer.Stop();
                
                // Blocks for 300 ms with the "GO!" frame still on screen before the toolbar
                // appears and the countdown form closes.
                Thread.Sleep(300);

                if (toolBar != null)
                {
                    ReLocateToolbar(AutoShowToolbar);
                }
                countingDown = false;

                if (countDownForm != null)
                {
                    countDownForm.DoClose();
                    countDownForm = null;
                }

                // Raised last, after countingDown is cleared and the countdown form is closed.
                this.CountdownFinished(this, EventArgs.Empty);
            }
        }

        private void ShowCountdownForm()
        {
            countDownForm = new RecCountdownForm();
            countDownForm.Owner = this;
            countDownForm.TopMost = true;

            // The countdown covers either the screen holding this form (the primary screen before
            // the handle exists) or the region in screen coordinates, so the region should be set
            // before the form is shown.
            if (this.CountDownCenterScreen)
            {
                countDownForm.Bounds = this.IsHandleCreated ? Screen.FromHandle(this.Handle).Bounds : Screen.PrimaryScreen.Bounds;
            }
            else
            {
                countDownForm.Bounds = new Rectangle(this.Left +recRegion.Left, this.Top+recRegion.Top, recRegion.Width, recRegion.Height);
            }

            countDownForm.Show();
            // The starting number is drawn at once, because the first tick only comes one second
            // later.
            countDownForm.UpdateCountdown(countDown);
        }

        /// <summary>
        /// Creates the border if needed, then gives the toolbar the region in screen coordinates
        /// and moves it and the gripper while keeping their current visibility, then bounds the
        /// camera box and reshapes the window.
        /// </summary>
        private void OnRecRegionSet()
        {
            if (this.ShowAnimatingBorder && this.animateRect == null)
            {
                this.animateRect = new AnimateRectangle(this);
            }

            if (toolBar != null)
            {
                this.toolBar.EditRegion = new Rectangle(this.Left + this.recRegion.Left, this.Top + this.recRegion.Top, this.RecRegion.Width, this.RecRegion.Height);
                ReLocateToolbar(this.toolBar.Visible);
            }

            if (movingGripper != null)
            {
                ReLocateGrippoer(this.movingGripper.Visible);
            }

            this.cameraShowBox.ParentBounds = this.RecRegion;
            ShapeOverlay();
        }

        /// <summary>
        /// The transparency key has no effect under Mono on X11, where the overlay would cover the
        /// region and be recorded: there the window is cut to the border strips just outside the
        /// region and the camera box.
        /// </summary>
        private void ShapeOverlay()
        {
            // Strip width is the DPI-scaled 2 plus 1; inflating the region by that width on each
            // side keeps the strips outside the pixels being recorded.
            int w = DpiHelper.GetScaledValue(2, ScaleXY.X) + 1;
            var parts = new System.Collections.Generic.List<Rectangle>(RegionSelectForm.FrameStrips(Rectangle.Inflate(recRegion, w, w), w));
            // The camera box is added to the shape only while it is visible; otherwise only the
            // frame strips remain.
            if (cameraShowBox.Visible)
            {
                parts.Add(cameraShowBox.Bounds);
            }
            RegionSelectForm.ShapeWindow(this, parts.ToArray());
        }

        private void CreateToolbar()
        {
            #region tool bar
            // Created hidden at the bottom centre of the form; ReLocateToolbar later moves it next
            // to the region.
            this.toolBar = new RecordControlForm();
            this.toolBar.Location = new Point(this.Bounds.Left + this.Bounds.Width / 2 - this.toolBar.Width / 2,this.Bounds.Bottom - this.toolBar.Height * 2);
            this.toolBar.Visible = false;
            this.toolBar.Owner = this;
            this.toolBar.StartPosition = FormStartPosition.Manual;
            // At construction recRegion is still Empty, so this first EditRegion is only the
            // form's top-left corner with zero size.
            this.toolBar.EditRegion = new Rectangle(this.Left +this.recRegion.Left, this.Top + recRegion.Top, this.RecRegion.Width, this.RecRegion.Height);
            this.toolBar.SelectedWebcamChanged += this.OnToolbarSelectedCamChanged;
            // A resized toolbar is placed again with its visibility unchanged.
            this.toolBar.SizeChanged += (s, e) => 
            {
                ReLocateToolbar(toolBar.Visible);
            };

            #endregion
        }

        private void CreateCameraBox()
        {
            #region camera show box

            // A hidden black 200×150 child; it is shown only while a webcam is selected, and its
            // window handle receives the preview.
            this.cameraShowBox = new Zenvitor.OnlineRecorder.Controls.CameraShowBox();
            this.cameraShowBox.BackColor = System.Drawing.Color.Black;
            this.cameraShowBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cameraShowBox.Location = new System.Drawing.Point(436, 88);
            this.cameraShowBox.Name = "cameraShowBox";
            this.cameraShowBox.ParentBounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.cameraShowBox.Size = new System.Drawing.Size(200, 150);
            this.cameraShowBox.TabIndex = 0;
            this.cameraShowBox.TabStop = false;
            this.cameraShowBox.Visible = false;
            this.Controls.Add(this.cameraShowBox);

            #endregion
        }

        private void OnToolbarSelectedCamChanged(object sender, RecordControlForm.SelectedWebcamChangedEventArgs args)
        {
            // The old preview is stopped before the new one starts, and the box is visible only
            // while a device is selected.
            if (args.OldDevice != null)
            {
                RecordHelper.StopWebcamDevicePreview(args.OldDevice);
            }

            if (args.NewDevice != null)
            {
                RecordHelper.StartWebcamDevicePreview(args.NewDevice, this.cameraShowBox.Handle);
            }
            cameraShowBox.Visible = args.NewDevice != null;
        }

        private void OnCameraShowBoxChanged(object sender, EventArgs e)
        {
            // Reshaping here adds the box to the window shape, or removes it, as its visibility
            // changes.
            ShapeOverlay();
            if (cameraShowBox.Visible)
            {
                this.log.InfoFormat("Camera box shown at {0}, {1}; {2}, {3}.", this.cameraShowBox.Left, this.cameraShowBox.Top, cameraShowBox.Width, this.cameraShowBox.Height);
            }
            else
            {
                this.log.Info("Camera box hided.");
            }
        }

        /// <summary>
        /// Tries below the region, centred, with a DPI-scaled 12-pixel gap, then above it, then
        /// screenRect.Bottom minus three toolbar heights, and then clamps X to the current screen.
        /// With the screen running from 0 to 1080, form Top 0, toolbar height 40 and region Bottom
        /// 1040, the toolbar would sit at 1052–1092 below the region, which does not fit, so it
        /// goes to region Top − 52.
        /// </summary>
        private void ReLocateToolbar(bool visible)
        {
            if (toolBar == null)
            {
                return;
            }
            
            Rectangle screenRect = ScreenHelper.GetCurrentScreenBounds(this);
            Point expectedLocation = Point.Empty;

            int left = recRegion.Left + (recRegion.Width - toolBar.Width) / 2;
            int top = recRegion.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            if (top + toolBar.Height + this.Top <= screenRect.Bottom)
            {
                expectedLocation = new Point(left + this.Left, top + this.Top);
                toolBar.Visible = visible;
            }
            else
            {
                top = recRegion.Top - 12 - toolBar.Height;
                if (top + this.Top >= screenRect.Top)
                {
                    expectedLocation = new Point(left + this.Left, top + this.Top);
                }
                else
                {
                    expectedLocation.X = left + this.Left;
                    expectedLocation.Y = screenRect.Bottom - toolBar.Height * 3;
                }
            }

            // For example, a region near the left edge that gives X = −30 is pulled back to
            // screenRect.X, and a toolbar running past the right edge is aligned to that edge.
            if (expectedLocation.X < screenRect.X)
            {
                expectedLocation.X = screenRect.X;
            }
            else if (expectedLocation.X + toolBar.Width > screenRect.Right)
            {
                expectedLocation.X = screenRect.Right - toolBar.Width;
            }

            toolBar.Location = expectedLocation;
            toolBar.Visible = visible;
        }

        private void CreateMovingGripper()
        {
            // A 45×45 handle at 75% opacity that stays hidden until recording pauses; OnRecPaused
            // shows it.
            movingGripper = new SizingGripperForm(SizingPosition.MiddleCenter);
            movingGripper.Owner = this;
            movingGripper.TopMost = true;
            movingGripper.Visible = false;
            movingGripper.Size = new Size(45, 45);
            movingGripper.Opacity = 0.75;

            movingGripper.MouseDown += OnGripperMouseDown;
            movingGripper.MouseUp += OnGripperMouseUp;
            movingGripper.MouseDownMoving += OnGripperMouseDownMoving;
        }

        private void ReLocateGrippoer(bool visible)
        {
            if (movingGripper == null)
            {
                return;
            }

            movingGripper.Visible = visible;
            // The size is reset before centring, so the centre point is always computed for a
            // 45×45 gripper.
            movingGripper.Size = new Size(45, 45);

            Point location = new Point((this.recRegion.Left + (recRegion.Width - movingGripper.Width) / 2), (this.recRegion.Top + (recRegion.Height - movingGripper.Height) / 2));
            movingGripper.Location = this.PointToScreen(location);
        }

        private void OnGripperMouseDown(object sender, MouseEventArgs e)
        {
            if (movingGripper == null)
            {
                return;
            }

            this.gripperMoving = true;
            // The start bounds are the region shifted into screen coordinates by the form's
            // Location.
            this.gripperStartBounds = this.RecRegion;
            this.gripperStartBounds.Offset(this.Location);
            this.Invalidate();
        }

        private void OnGripperMouseUp(object sender, MouseEventArgs e)
        {
            if (this.gripperMoving && toolBar!= null)
            {
                this.toolBar.UpdateEditingShow();
            }
            this.gripperMoving = false;
            this.Invalidate();
        }

        private void OnGripperMouseDownMoving(object sender, EventArgs e)
        {
            if (movingGripper == null)
            {
                return;
            }

            // The new region comes back in screen coordinates; it is shifted back to client
            // coordinates for RecRegion, while the recorder gets the screen position.
            Rectangle rect = movingGripper.CalculateNewRegion(gripperStartBounds);
            rect.Offset(-this.Location.X, -this.Location.Y);

            RecRegion = rect;
            Rec.MoveRegionLocation(rect.X + this.Location.X, rect.Y + this.Location.Y);
            this.Refresh();
        }

        /// <summary>
        /// The region's screen position at the press plus the mouse movement gives the new
        /// top-left, which is clamped so the region stays inside the union of all screens. With
        /// screens 1920 wide and a region 800 wide, a computed X of 1300 becomes 1120.
        /// </summary>
        private void MoveRecRegion(Point curMousePos)
        {
            Rectangle allScreenRect = ScreenHelper.GetAllScreenBounds();

            Point newLocation = this.PointToScreen(mouseDownRecRegion.Location);
            newLocation.Offset(curMousePos.X - mouseDownPos.X, curMousePos.Y - mouseDownPos.Y);

            if (newLocation.X < allScreenRect.Left)
            {
                newLocation.X = allScreenRect.Left;
            }

            if (newLocation.X + this.RecRegion.Width > allScreenRect.Right)
            {
                newLocation.X = allScreenRect.Right - this.RecRegion.Width;
            }

            if (newLocation.Y < allScreenRect.Top)
            {
                newLocation.Y = allScreenRect.Top;
            }

            if (newLocation.Y + this.RecRegion.Height > allScreenRect.Bottom)
            {
                newLocation.Y = allScreenRect.Bottom - this.RecRegion.Height;
            }

            // Converted back to client coordinates for RecRegion; the recorder is given the screen
            // point.
            Point clientPoint = this.PointToClient(newLocation);

            this.RecRegion = new Rectangle(clientPoint, recRegion.Size);

            Rec.MoveRegionLocation(newLocation.X, newLocation.Y);

            this.Refresh();
        }


        #region Recorder event
        /// <summary>
        /// Rec's events are static, so these handlers stay attached until UnBindRecEvents removes
        /// them.
        /// </summary>
        private void BindRecEvents()
        {
            Zenvitor.Utils.Record.Rec.onStart += OnRecStart;
            Zenvitor.Utils.Record.Rec.onError += OnRecError;
            Zenvitor.Utils.Record.Rec.onPaused += OnRecPaused;
            Zenvitor.Utils.Record.Rec.onResume += OnRecResume;
            Zenvitor.Utils.Record.Rec.onStopped += OnRecStopped;
        }

        private void UnBindRecEvents()
        {
            Zenvitor.Utils.Record.Rec.onStart -= OnRecStart;
            Zenvitor.Utils.Record.Rec.onError -= OnRecError;
            Zenvitor.Utils.Record.Rec.onPaused -= OnRecPaused;
            Zenvitor.Utils.Record.Rec.onResume -= OnRecResume;
            Zenvitor.Utils.Record.Rec.onStopped -= OnRecStopped;
        }

        private void OnRecStopped(string sessionID, enumRecStopType stopType, string outputFile)
        {
            log.InfoFormat("OnRecStopped {0}, {1}, {2}.", sessionID, stopType, outputFile);
            // The same teardown as OnRecError: clear recording, stop the border, unbind and close
            // the form.
            this.SafeInvokeCallback(() =>
            {
                this.recording = false;
                if (this.animateRect != null)
                {
                    this.animateRect.Stop();
                }
                UnBindRecEvents();
                this.DoClose();
            });
            
        }

        private void OnRecResume(string identify)
        {
            log.DebugFormat("OnRecResume: {0}", identify);
            this.SafeInvokeCallback(() =>
            {
                // The border restarts only after the countdown has finished.
                if (!this.countingDown && this.animateRect != null)
                {
                    this.animateRect.Start();
                }
            });
        }

        private void OnRecPaused(string identify, long millisecond)
        {
            log.DebugFormat("OnRecPaused: {0}, {1}.", identify, millisecond);
            this.SafeInvokeCallback(() =>
            {
                // Pausing stops the border and shows the gripper, so the region can be moved while
                // recording is paused.
                if (this.animateRect != null)
                {
                    this.animateRect.Stop();
                }
                ReLocateGrippoer(true);
            });
        }

        private void OnRecError(string identify, enumErrorCode erroCode, string message)
        {
            log.ErrorFormat("OnRecError: {0}, {1}, {2}.", identify, erroCode.ToString(), message);
            this.SafeInvokeCallback(() =>
            {
                this.recording = false;
                if (this.animateRect != null)
                {
                    this.animateRect.Stop();
                }
                UnBindRecEvents();
                this.DoClose();
            });
        }

        private void OnRecStart(string identify)
        {
            log.InfoFormat("OnRecStart {0}.", identify);

            this.SafeInvokeCallback(() =>
            {
                // Setting recording enables the overlay drag, and the SizeAll cursor appears only
                // when region moving is enabled.
                this.recording = true;
                this.Cursor = AppConfig.RecEnableMoveRegion ? Cursors.SizeAll : Cursors.Default;
                if (this.animateRect != null)
                {
                    this.animateRect.Start();
                }
            });
        }

        #endregion

        #endregion Private methods

        #region Dispose & InitializeComponent 

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container owns countDownTimer, so disposing it stops and frees the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.countDownTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // countDownTimer
            // 
            this.countDownTimer.Interval = 1000;
            this.countDownTimer.Tick += new System.EventHandler(this.countDownTimer_Tick);
            // 
            // RecBackgroundForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(719, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RecBackgroundForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RecordingForm";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion Dispose & InitializeComponent

    }
}
