/*
 * Panel that hides itself a moment after the pointer leaves it, once AutoShow(true) has shown it
 * with EnableAutoShowHide set. One timer, started by AutoShow and stopped by hiding or by
 * AutoShow(false), checks the pointer every 1.5 seconds.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.OnlineRecorder.Controls
{
    /// <summary>
    /// Panel that, while EnableAutoShowHide is on, hides itself again once the pointer has left it
    /// after AutoShow(true) brought it up.
    /// </summary>
    public class AutoHidePanel : Panel
    {
        private Timer hideTimer;

        public AutoHidePanel()
        {
            hideTimer = new Timer { Interval = 1500 };
            hideTimer.Tick += (s, e) =>
            {
                // Turning the flag off while the timer runs ends the checks without hiding the
                // panel.
                if (!EnableAutoShowHide)
                {
                    hideTimer.Stop();
                    return;
                }

                // MousePosition is in screen coordinates, so it is mapped to the client area. The
                // panel therefore hides between 0 and 1.5 seconds after the pointer leaves.
                if (!ClientRectangle.Contains(PointToClient(MousePosition)))
                {
                    hideTimer.Stop();
                    Visible = false;
                }
            };
        }

        [DefaultValue(false)]
        public bool EnableAutoShowHide { get; set; }

        public void AutoShow(bool show)
        {
            Visible = show;
            if (show && EnableAutoShowHide)
            {
                BringToFront();
                hideTimer.Start();
            }
            else
            {
                hideTimer.Stop();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                hideTimer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
