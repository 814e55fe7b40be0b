using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// The webcam's picture in webcam mode, above the prepare toolbar. The preview runs in
    /// PlayerWindow (started by RecordHelper.StartWebcamDevicePreview); the form takes the aspect
    /// of the selected frame size and keeps OperRegionHeight free below itself for the toolbar.
    /// It can be dragged by its picture.
    /// </summary>
    public class WebcamPreviewForm : Form
    {
        private static ILog log = LogManager.GetLogger(typeof(WebcamPreviewForm));

        private WebCamDevice selectedWebCamDevice;
        private WebCamDevice.DeviceProperty selectedDeviceProperty;
        private int operRegionHeight;
        private Panel pnlPlayer;
        private bool mouseIsDown = false;
        private Point mouseDownPos = Point.Empty;
        private Point mouseDownLocation = Point.Empty;

        /// <summary>
        /// Raised (with the device as sender) when a device is selected while the form shows, or
        /// when the form is shown with a device selected.
        /// </summary>
        public event EventHandler WebcamDeviceReady = delegate { };

        public WebcamPreviewForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Text = "WebcamPreviewForm";
            BackColor = ResMgr.Table.SelectedRegionBorderColor;

            pnlPlayer = new Panel();
            pnlPlayer.BackColor = Color.Black;
            pnlPlayer.Dock = DockStyle.Fill;
            pnlPlayer.Cursor = Cursors.SizeAll;
            pnlPlayer.Paint += OnPlayerPaint;
            pnlPlayer.MouseDown += OnPlayerMouseDown;
            pnlPlayer.MouseMove += OnPlayerMouseMove;
            pnlPlayer.MouseUp += (s, e) => mouseIsDown = false;
            Padding = new Padding(1);
            Controls.Add(pnlPlayer);

            UpdateFrameBounds();
        }

        /// <summary>
        /// The camera shown and recorded. Changing it while the form shows moves the preview to the
        /// new camera.
        /// </summary>
        public WebCamDevice SelectedWebCamDevice
        {
            get { return selectedWebCamDevice; }
            set
            {
                if (selectedWebCamDevice == value)
                {
                    return;
                }

                if (selectedWebCamDevice != null)
                {
                    RecordHelper.StopWebcamDevicePreview(selectedWebCamDevice);
                }
                selectedWebCamDevice = value;
                log.InfoFormat("Webcam: {0}", value == null ? "none" : value.Name);
                selectedDeviceProperty = value != null ? value.SelectedProperty : null;
                UpdateFrameBounds();

                if (Visible && value != null)
                {
                    RecordHelper.StartWebcamDevicePreview(value, PlayerWindow);
                    WebcamDeviceReady(value, EventArgs.Empty);
                }
                pnlPlayer.Invalidate();
            }
        }

        /// <summary>
        /// The frame size to record, set on the device too. The form takes its aspect.
        /// </summary>
        public WebCamDevice.DeviceProperty SelectedDevicePropterty
        {
            get { return selectedDeviceProperty; }
            set
            {
                if (selectedDeviceProperty == value)
                {
                    return;
                }

                selectedDeviceProperty = value;
                UpdateFrameBounds();
                if (selectedWebCamDevice != null && value != null)
                {
                    selectedWebCamDevice.SelectedProperty = value;
                }
                if (Visible && selectedWebCamDevice != null)
                {
                    RecordHelper.StartWebcamDevicePreview(selectedWebCamDevice, PlayerWindow);
                }
            }
        }

        /// <summary>
        /// The window the preview is drawn in.
        /// </summary>
        public IntPtr PlayerWindow
        {
            get { return pnlPlayer.Handle; }
        }

        /// <summary>
        /// Height kept free below the form (for the prepare toolbar) when it is placed.
        /// </summary>
        public int OperRegionHeight
        {
            get { return operRegionHeight; }
            set
            {
                operRegionHeight = value;
                UpdateFrameBounds();
            }
        }

        /// <summary>
        /// Makes sure a camera and a frame size are chosen before the recording reads them: the
        /// first camera and its current frame size when none is.
        /// </summary>
        public void PrepareForRecord()
        {
            if (SelectedWebCamDevice == null && RecordEnv.WebCamDevices.Length > 0)
            {
                SelectedWebCamDevice = RecordEnv.WebCamDevices[0];
            }
            if (SelectedDevicePropterty == null && SelectedWebCamDevice != null && SelectedWebCamDevice.DeviceProperties.Length > 0)
            {
                SelectedDevicePropterty = SelectedWebCamDevice.SelectedProperty ?? SelectedWebCamDevice.DeviceProperties[0];
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && selectedWebCamDevice != null)
            {
                WebcamDeviceReady(selectedWebCamDevice, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The picture is 640 pixels wide (scaled, at most two thirds of the screen) with the frame
        /// size's aspect (4:3 without one); the form and the free height below it are centred on
        /// the screen it is on.
        /// </summary>
        private void UpdateFrameBounds()
        {
            Rectangle screen = ScreenHelper.GetCurrentScreenWorkingArea(this);
            Size frame = selectedDeviceProperty != null ? selectedDeviceProperty.FrameSize : new Size(640, 480);
            if (frame.Width <= 0 || frame.Height <= 0)
            {
                frame = new Size(640, 480);
            }

            int width = Math.Min(DpiHelper.GetScaledValue(640, ScaleXY.X), screen.Width * 2 / 3);
            int height = width * frame.Height / frame.Width;
            int maxHeight = (screen.Height - operRegionHeight) * 2 / 3;
            if (height > maxHeight)
            {
                height = maxHeight;
                width = height * frame.Width / frame.Height;
            }

            Size size = new Size(width + Padding.Horizontal, height + Padding.Vertical);
            Bounds = new Rectangle(screen.Left + (screen.Width - size.Width) / 2,
                screen.Top + (screen.Height - size.Height - operRegionHeight) / 2, size.Width, size.Height);
        }

        private void OnPlayerPaint(object sender, PaintEventArgs e)
        {
            // Without a picture the "connect a webcam" image shows.
            Image image = ResMgr.Table.ConnectWebcam;
            if (pnlPlayer.BackgroundImage == null && image != null)
            {
                e.Graphics.DrawImage(image, (pnlPlayer.Width - image.Width) / 2, (pnlPlayer.Height - image.Height) / 2, image.Width, image.Height);
            }
        }

        private void OnPlayerMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseIsDown = true;
                mouseDownPos = Control.MousePosition;
                mouseDownLocation = Location;
            }
        }

        private void OnPlayerMouseMove(object sender, MouseEventArgs e)
        {
            if (mouseIsDown)
            {
                Point pos = Control.MousePosition;
                Location = new Point(mouseDownLocation.X + pos.X - mouseDownPos.X, mouseDownLocation.Y + pos.Y - mouseDownPos.Y);
            }
        }
    }
}
