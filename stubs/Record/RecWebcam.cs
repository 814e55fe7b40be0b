// Stand-in for RecWebcam of the maker's recording engine (Zenvitor.Utils.Record): the camera list
// (one stand-in camera showing ffmpeg's test pattern) and its preview, which shows the camera's
// still frame, made by ffmpeg, as the background of the given window.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using log4net;
using Zenvitor.CommUtilities;

namespace Zenvitor.Utils.Record
{
    public static class RecWebcam
    {
        private static ILog log = LogManager.GetLogger(typeof(RecWebcam));

        private static readonly WebCamDevice[] devices =
        {
            new WebCamDevice("Test pattern camera", "testsrc", new Size(640, 480), new Size(320, 240), new Size(1280, 720)),
        };

        private static readonly Dictionary<WebCamDevice, Control> previews = new Dictionary<WebCamDevice, Control>();

        public static WebCamDevice[] WebCamDevices
        {
            get { return (WebCamDevice[])devices.Clone(); }
        }

        /// <summary>
        /// Shows the device's picture in the window of the given handle (a control of this
        /// program): the still frame of the stand-in camera at its selected size, scaled to fit.
        /// </summary>
        public static void StartPreview(WebCamDevice device, IntPtr windowHandle)
        {
            Control window = Control.FromHandle(windowHandle);
            if (device == null || window == null)
            {
                return;
            }

            StopPreview(device);
            Image frame = GrabFrame(device, device.SelectedProperty != null ? device.SelectedProperty.FrameSize : new Size(640, 480));
            if (frame == null)
            {
                return;
            }

            window.BackgroundImageLayout = ImageLayout.Zoom;
            window.BackgroundImage = frame;
            previews[device] = window;
        }

        public static void StopPreview(WebCamDevice device)
        {
            Control window;
            if (device == null || !previews.TryGetValue(device, out window))
            {
                return;
            }

            previews.Remove(device);
            Image frame = window.BackgroundImage;
            if (!window.IsDisposed)
            {
                window.BackgroundImage = null;
            }

            if (frame != null)
            {
                frame.Dispose();
            }
        }

        private static Image GrabFrame(WebCamDevice device, Size size)
        {
            string file = Path.Combine(Path.GetTempPath(), "webcam-" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                string args = string.Format("-hide_banner -loglevel error -y -f lavfi -i {0}=size={1}x{2}:rate=1 -frames:v 1 \"{3}\"",
                    device.LavfiSource, size.Width, size.Height, file);
                string output;
                if (FFmpeg.Run("ffmpeg", args, 10000, out output) != 0 || !File.Exists(file))
                {
                    log.ErrorFormat("Failed to make the preview frame: {0}", output);
                    return null;
                }

                // Loaded into memory so the file can go at once.
                return ImageHelper.ImageFromFile(file);
            }
            finally
            {
                try { File.Delete(file); } catch (IOException) { }
            }
        }
    }
}
