/*
 * Records a rectangle of the screen. DoRecording refreshes options, checks that the recorder is
 * idle, clips RecordRect against all screens, and rejects a region with zero width or height. It
 * then shows a RecBackgroundForm around the region and starts recording either at once or after
 * the form's countdown. Toolbar, gripper and move requests are passed to that form while it
 * exists, and its FormClosed handler clears the reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.Utils.Record;

namespace Zenvitor.OnlineRecorder
{
    class RegionRecord : AbstractRecord
    {
        private RecBackgroundForm recBkgForm;

        public RegionRecord()
        {
            RecOptions.RecordType = enumRecType.Region;
            HasToolbar = true;
            // The toolbar flag set here is combined with AppConfig when the background form is
            // created in DoRecording.
            HasMovingGripper = true;
        }

        public override bool ToolbarVisible
        {
            get
            {
                // Reports false when no background form exists, for example before recording or
                // after the form has closed.
                return recBkgForm != null ? recBkgForm.ToolbarVisible : false;
            }
        }

        public override bool IntersectInterface
        {
            get { return true; }
        }

        public override bool NeedShowHotkeyReminder
        {
            get { return true; }
        }

        public override void ShowToolbar(bool show)
        {
            if (recBkgForm != null)
            {
                recBkgForm.ShowToolbar(show);
            }
        }

        public override void HideMovingGripper()
        {
            if (recBkgForm != null)
            {
                recBkgForm.HideMovingGripper();
            }
        }

        public override bool DoRecording()
        {
            UpdateSelfRecOptions();
            if (!CheckStatusBeforeDoRecording())
            {
                return false;
            }

            Rectangle screenBounds = ScreenHelper.GetAllScreenBounds();
            if (!screenBounds.Contains(RecOptions.RecordRect))
            {
                log.WarnFormat("Screen bounds not contains rec rect: {0}, {1}.", screenBounds.ToString(), RecOptions.RecordRect.ToString());
                RecOptions.RecordRect.Intersect(screenBounds);
                log.InfoFormat("Corped rec rect: {0}.", RecOptions.RecordRect.ToString());
            }

            //录制的区域特别小，不论是创建还是录制时都会出现问题。参考Tracker.
            if (RecOptions.RecordRect.Width == 0 || RecOptions.RecordRect.Height == 0)
            {
                log.ErrorFormat("Failed to do recording, region error: {0}", RecOptions.RecordRect.ToString());
                return false;
            }

            // A new form is created for each recording, replacing any earlier reference.
            recBkgForm = new RecBackgroundForm(true, true);
            // In background mode the animated border is never shown, whatever the configuration
            // says.
            recBkgForm.ShowAnimatingBorder = !RunInBackground && AppConfig.RecShowBoundary;
            recBkgForm.AutoShowToolbar = HasToolbar && AppConfig.RecShowRecordingToolbar;
            recBkgForm.SetRecRegion(RecOptions.RecordRect);
            // Clearing the reference on close turns the forwarding methods into no-ops and lets
            // the failure paths use ?. on the form.
            recBkgForm.FormClosed += (s, e) => { recBkgForm = null; };

            // Background runs always skip the countdown, even when the configuration enables it.
            if (!AppConfig.RecShowCountdown || RunInBackground)
            {
                return StartWithoutCountdown();
            }

            return StartWithCountdown();
        }

        public override void MoveRecRegionToLocation(int x, int y)
        {
            if (recBkgForm != null)
            {
                recBkgForm.MoveRecRegionToLocation(new Point(x, y));
            }
        }

        /// <summary>
        /// 带倒计时的启动录制。有可能以不正常的方式关闭recBkgForm，如RecOverForm被关闭，此时没有进入录制状态，做好失败处理。
        /// </summary>
        private bool StartWithCountdown()
        {
            recBkgForm.ShowCountdown = true;

            bool countdownFinished = false;
            // These flags are captured by the handlers and polled below; both are local to this
            // call.
            recBkgForm.CountdownFinished += (s, e) => { countdownFinished = true;  };
            bool countdownTerminated = false;
            recBkgForm.FormClosed += (s, e) => { countdownTerminated = true; };
            recBkgForm.Show();

            // Polls every 50 ms and pumps messages so the countdown form can run while this method
            // blocks its caller. The finished flag is checked before the closed flag, so a
            // countdown that ends and closes in the same pass still starts recording.
            while (true)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();

                if (countdownFinished)
                {
                    break;
                }
                else if (countdownTerminated)
                {
                    log.ErrorFormat("countdown terminated, it might be closed rudely.");
                    return false;
                }
            }

            if (!StartRecording())
            {
                // The shown background form goes with the failed start (an error from the
                // recorder may have closed it already).
                recBkgForm?.DoClose();
                return false;
            }

            return true;
        }

        private bool StartWithoutCountdown()
        {
            recBkgForm.ShowCountdown = false;
            // The form is shown before StartRecording, so it is already on screen when the
            // recorder starts.
            recBkgForm.Show();

            if (!StartRecording())
            {
                // The shown background form goes with the failed start (an error from the
                // recorder may have closed it already).
                recBkgForm?.DoClose();
                return false;
            }

            return true;
        }
    }
}
