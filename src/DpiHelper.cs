/*
 * Computes scale factors from the DPI of the screen's device context, read on first use and cached
 * for the run. Every scaling member calls LoadDpi first, and the factors stay 1 if the read fails.
 * Because of the caching, SetDpiAware needs to run before any scaled value is requested. Otherwise
 * a process that is not DPI aware can read the virtualised 96 DPI for the whole run. Integer
 * results are rounded with Math.Round.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder
{
    /// <summary>
    /// Scales sizes laid out at 96 DPI to the screen's DPI, read once at first use.
    /// </summary>
    public static class DpiHelper
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(DpiHelper));

        private static float scaleX = 1f;
        private static float scaleY = 1f;
        private static bool loaded;

        /// <summary>
        /// True from 144 DPI (150%) on, where the double-size images look better.
        /// </summary>
        public static bool Scaled
        {
            get
            {
                LoadDpi();
                // Example: 120 DPI gives 1.25, which is false, while 144 DPI gives 1.5, which is
                // true.
                return scaleX >= 1.5f || scaleY >= 1.5f;
            }
        }

        /// <summary>
        /// Tells Windows (Vista and later) that the program scales itself, so its windows are not
        /// stretched. Other systems have no such switch.
        /// </summary>
        public static void SetDpiAware()
        {
            // On other platforms and on NT versions below 6 the user32 call is never attempted.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6)
            {
                return;
            }
            try
            {
                // A failure is only logged, and scaling continues with whatever DPI is reported.
                SetProcessDPIAware();
            }
            catch (Exception ex)
            {
                log.Warn("SetProcessDPIAware failed: " + ex.Message);
            }
        }

        public static int GetScaledValue(int value, ScaleXY xy)
        {
            LoadDpi();
            // Math.Round rounds halves to even, so at 150% a value of 3 becomes 4.5 and rounds to
            // 4, while 5 becomes 7.5 and rounds to 8.
            return (int)Math.Round(value * (xy == ScaleXY.X ? scaleX : scaleY));
        }

        public static float GetScaledValue(float value, ScaleXY xy)
        {
            LoadDpi();
            // The float overload does not round.
            return value * (xy == ScaleXY.X ? scaleX : scaleY);
        }

        public static Size GetScaledSize(int width, int height)
        {
            // Widths scale by the X factor and heights by the Y factor, which matters when DpiX
            // and DpiY differ.
            return new Size(GetScaledValue(width, ScaleXY.X), GetScaledValue(height, ScaleXY.Y));
        }

        public static Point GetScaledPoint(int x, int y)
        {
            return new Point(GetScaledValue(x, ScaleXY.X), GetScaledValue(y, ScaleXY.Y));
        }

        public static Padding GetScaledPadding(int left, int top, int right, int bottom)
        {
            return new Padding(GetScaledValue(left, ScaleXY.X), GetScaledValue(top, ScaleXY.Y),
                GetScaledValue(right, ScaleXY.X), GetScaledValue(bottom, ScaleXY.Y));
        }

        private static void LoadDpi()
        {
            if (loaded)
            {
                return;
            }
            // The flag is set before the read, so a failed read is not retried and both factors
            // stay 1.
            loaded = true;
            try
            {
                // IntPtr.Zero gives a Graphics for the whole screen, so the DPI is the desktop's.
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    scaleX = g.DpiX / 96f;
                    scaleY = g.DpiY / 96f;
                }
            }
            catch (Exception ex)
            {
                log.Warn("Reading the screen DPI failed: " + ex.Message);
            }
        }

        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();
    }
}
